using UnityEngine;

/// <summary>
/// Lets a GUI style be saved as an asset and shared between components.
/// </summary>
public class GUIStyleAsset : ScriptableObject
{
    public GUIStyle guiStyle;
}
