using UnityEngine;

/// <summary>
/// What the giant's feet are doing; actions set it and read it back.
/// </summary>
public class Footwork : MonoBehaviour
{
    public enum Type
    {
        Standing,
        Moving,
        Attacking
    }

    public Type currentType { get; private set; }

    public void Set(Type type)
    {
        currentType = type;
    }
}
