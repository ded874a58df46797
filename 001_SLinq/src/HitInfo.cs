using UnityEngine;

public partial struct HitInfo
{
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
