using System.Collections.Generic;
using UnityEngine;

#if UNITY_EDITOR
using UnityEditor;
#endif

public class GridSettings : ScriptableObject
{
    public List<int> floor;
    public List<int> obstacles;

    public int zDensity;
    public int xDensity;

    public float width;
    public float castWidth;
}
