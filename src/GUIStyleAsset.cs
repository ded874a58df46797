using UnityEngine;

/// <summary>
/// Lets a GUI style be saved as an asset and shared between components.
/// </summary>
public class GUIStyleAsset : ScriptableObject
{
    public GUIStyle guiStyle;
    /// <summary>
    /// The text shown with the style, such as a button's caption.
    /// </summary>
    public string text;
    /// <summary>
    /// Seconds an animation of what is drawn with the style takes.
    /// </summary>
    public float duration;

    public GUIStyle style { get { return guiStyle; } }

    /// <summary>
    /// A copy of the style to change freely; the given style (a name finds it in the skin) is
    /// copied when the asset holds none.
    /// </summary>
    public GUIStyle Get(GUIStyle fallback = null)
    {
        return new GUIStyle(guiStyle ?? fallback ?? new GUIStyle());
    }
}
