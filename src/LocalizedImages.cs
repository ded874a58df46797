using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds a folder name and a texture map keyed by string; COLocalizationManager fills the map.
/// </summary>
public class LocalizedImages : MonoBehaviour
{
    const string folder = "Images";

    Dictionary<string, Texture2D> images;

    /// <summary>
    /// The texture map by the name the screens use.
    /// </summary>
    public Dictionary<string, Texture2D> localizedImages { get { return images; } set { images = value; } }

    /// <summary>
    /// The Resources folder the images are loaded from.
    /// </summary>
    public string path { get { return folder; } }
}
