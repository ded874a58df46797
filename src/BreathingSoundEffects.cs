using UnityEngine;

/// <summary>
/// Marks the giant that breathes audibly; ScoreEventListener shows the score floaters of a giant
/// with it as titles.
/// </summary>
public class BreathingSoundEffects : MonoBehaviour
{
}
