using UnityEngine;

/// <summary>
/// What a hit was: carried by the giant's hit volumes for what they strike, and made for each score
/// posted.
/// </summary>
public partial class HitInfo : MonoBehaviour
{
    public UnitDescriptor.UnitType unitType;
    public bool wasAttack;
    public bool wasEaten;
    public bool wasKick;
    public Vector3 position;
    /// <summary>
    /// Set on the hit volumes of a boss, which does not devour what it strikes.
    /// </summary>
    public bool isBoss;
    /// <summary>
    /// What the struck unit scores: its eat or hit score from the giant's scoring table.
    /// </summary>
    public float nutritionalValue;

    public UnitDescriptor.UnitType type { get { return unitType; } }
    public Vector3 worldPoint { get { return position; } }
    public bool fromBossKick { get { return wasKick; } }

    public HitInfo()
    {
    }

    /// <summary>
    /// unitType comes first in the signature but is assigned last; callers pass it first.
    /// </summary>
    public HitInfo(UnitDescriptor.UnitType unitType, bool wasAttack,
        bool wasEaten, bool wasKick, Vector3 position)
    {
        this.wasAttack = wasAttack;
        this.wasEaten = wasEaten;
        this.wasKick = wasKick;
        this.position = position;
        this.unitType = unitType;
    }
}
