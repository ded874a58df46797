using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class GridBehaviour : MonoBehaviour
{
    public GridNavigator navigator;

    private int _middleSize;
    /// <summary>
    /// A list of connections kept for behaviours to fall back on.
    /// </summary>
    private List<Connection> fallbacks;

    public abstract Connection ChooseNextNode(Node current, Node lastNode);

    protected void SetRandomMiddleSize(int minMiddleSize, int maxMiddleSize)
    {
        // Random.Range with ints excludes the top value, so the +1 makes the maximum reachable.
        _middleSize = UnityEngine.Random.Range(minMiddleSize, maxMiddleSize + 1);
    }
}
