using UnityEngine;

/// <summary>
/// Marks a giant that breathes audibly; its score floaters then come with sound.
/// </summary>
public class BreathingSoundEffects : MonoBehaviour
{
}
