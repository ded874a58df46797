using UnityEngine;

/// <summary>
/// Which set of camera-facing sprites a character shows.
/// </summary>
public class LookAtCameraSpriteType : MonoBehaviour
{
    public enum Type
    {
        male,
        female
    }

    public Type type = Type.male;
}
