using UnityEngine;

/// <summary>
/// The direction whose attack sprites an object shows.
/// </summary>
public class AttackDirectionSprites : MonoBehaviour
{
    public AttackDirection direction = AttackDirection.Front;
}
