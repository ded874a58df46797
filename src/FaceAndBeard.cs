using UnityEngine;

/// <summary>
/// Marks the object holding a male peasant's face and beard.
/// </summary>
public class FaceAndBeard : MonoBehaviour
{
}
