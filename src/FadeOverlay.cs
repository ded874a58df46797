using UnityEngine;

/// <summary>
/// A texture drawn over the whole screen at alpha, for fades to and from black; at alpha 0 nothing
/// is drawn.
/// </summary>
public class FadeOverlay : MonoBehaviour
{
    private static FadeOverlay _instance;

    /// <summary>
    /// The overlay in the scene, or a new one when the scene has none.
    /// </summary>
    public static FadeOverlay instance
    {
        get
        {
            if (_instance == null)
                _instance = new GameObject("FadeOverlay").AddComponent<FadeOverlay>();

            return _instance;
        }
    }

    public Texture2D texture;
    public float alpha;

    void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// Takes the overlay off the screen.
    /// </summary>
    public void Clear()
    {
        alpha = 0;
    }

    void OnGUI()
    {
        if (alpha <= 0 || texture == null)
            return;

        Color c = GUI.color;
        GUI.color = new Color(c.r, c.g, c.b, alpha);
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), texture);
        GUI.color = c;
    }
}
