using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds a folder name and a texture map keyed by string; nothing fills or reads them here.
/// </summary>
public class LocalizedImages : MonoBehaviour
{
    const string folder = "Images";

    Dictionary<string, Texture2D> images;
}
