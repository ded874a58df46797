using System;
using UnityEngine;

public class Scoring : MonoBehaviour
{
    public int rageMultiplier;
    public int clubbedModifier;
    public int score { get; private set; }
    private static Scoring _current;
    /// <summary>
    /// The scoring of the giant in play, so a scene that holds the giant's prefab reads the spawned one.
    /// </summary>
    public Scoring current { get { return _current != null ? _current : this; } }

    void Awake()
    {
        _current = this;
    }

    private Rage _rage;
    private GiantCombat _giantCombat;

    void Start()
    {
        _rage = GetComponent<Rage>();
        _giantCombat = GetComponent<GiantCombat>();
    }
    public void AddScore(float score, ScoreType scoreType, UnitDescriptor.UnitType unitType, Vector3 position) //expects the amount living being is destroyed for
    {
        // Fractions are cut off: 12.9 scores as 12.
        AddScore((int)score, scoreType, unitType, position);
    }
    public void AddScore(int score, ScoreType scoreType, UnitDescriptor.UnitType unitType, Vector3 position)
    {
        int sc = score;
        // Rage is fed first, so the score that fills the meter already gets the rage multiplier.
        _rage.ProcessFood(unitType); //increase rage scale
        if (_rage.raging)
            sc *= rageMultiplier; //if in rage mode: increase score/power
        if (_giantCombat.weaponMode == GiantCombat.WeaponMode.CLUB)
            sc += clubbedModifier;
        this.score += sc; // add to current score
        // Listeners get the final adjusted amount and the current rage state.
        onScoreAdded(sc, scoreType, unitType, position, _rage.raging);
    }

    /// <summary>
    /// Damage taken costs as much score; listeners get it as a negative amount.
    /// </summary>
    public void OnTakenDamage(float damage, UnitDescriptor.UnitType unitType)
    {
        int sc = -(int)damage;
        this.score += sc;
        onScoreAdded(sc, ScoreType.Negative, unitType, transform.position, _rage.raging);
    }

    public event Action<int, ScoreType, UnitDescriptor.UnitType, Vector3, bool> onScoreAdded = delegate { };
}
