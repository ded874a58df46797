using System;
using System.Collections.Generic;
using UnityEngine;

public partial class Rage : MonoBehaviour
{
    public const float RAGE_SPEED_MULTIPLIER = 1.3f;
    public float maxRage;
    public float rageDuration;
    public GiantMaterialFlasher matFlash;
    public List<string> rageAffectedAnimations;
    public PlayRandom rageAudio;

    private Floaters floaters;
    private AnimationProperties animationProperties;
    private List<AnimationEntry> rageAffectedEntries;
    private ScoringInfo _scoringInfo;
    private Transform _trans;

    public event Action onEaten = delegate { };
    public event Action onActivated = delegate { };
    public event Action onDeactivated = delegate { };

    public float currentRage { get; private set; }
    public bool raging { get; private set; }

    private void Start()
    {
        _trans = GetComponent<Transform>();
        _scoringInfo = GetComponent<ScoringInfo>();
        floaters = GetComponentInChildren<Floaters>();
        rageAffectedEntries = new List<AnimationEntry>();
    }

    public void ProcessFood(UnitDescriptor.UnitType unitType)
    {
        ScoringInfo.ObjectScore objectScore;
        // A unit type missing from the scoring table adds no rage but still counts as eaten.
        if (_scoringInfo != null && _scoringInfo.scoresPerType != null && _scoringInfo.scoresPerType.TryGetValue(unitType, out objectScore))
        {
            // Clamped to maxRage so repeated food cannot overfill the meter.
            currentRage = Mathf.Min(currentRage + objectScore.nutritionalValue, maxRage);
        }
        onEaten();
        // The raging flag stops a second rage from starting while one is already running.
        if (!raging && currentRage >= maxRage)
        {
            StartRage();
        }
    }

    /// <summary>
    /// The flag is set before the event so listeners already see raging as true.
    /// </summary>
    private void StartRage()
    {
        raging = true;
        onActivated();
        StartCoroutine(RageRoutine());
    }
}
