using System;
using System.Collections.Generic;
using System.Linq;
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

    /// <summary>
    /// The connections of current that lead on to a live, free node, without the way back to
    /// lastNode (none is left out when lastNode is null); the others that lead somewhere become the
    /// fallbacks.
    /// </summary>
    protected List<Connection> Choices(Node current, Node lastNode)
    {
        List<Connection> choices = new List<Connection>();
        fallbacks = new List<Connection>();

        foreach (Connection c in current.connections)
        {
            if (c.target < 0 || c.current.isNull)
                continue;

            if (c.available && (lastNode == null || c.target != lastNode.nodeIndex))
                choices.Add(c);
            else
                fallbacks.Add(c);
        }

        return choices;
    }

    /// <summary>
    /// Any one of the choices; with none, any one of the fallbacks.
    /// </summary>
    protected Connection AnyOf(List<Connection> choices)
    {
        return choices.Count > 0 ? choices.RandomFromList() : fallbacks.RandomFromList();
    }

    /// <summary>
    /// The choice that carries on most nearly straight from lastNode through current.
    /// </summary>
    protected Connection Straightest(List<Connection> choices, Node current, Node lastNode)
    {
        if (choices.Count == 0)
            return fallbacks.RandomFromList();

        Vector3 heading = (current.position - lastNode.position).normalized;
        return choices.OrderByDescending(c => Vector3.Dot(heading, (c.current.position - current.position).normalized)).First();
    }

    /// <summary>
    /// The choice nearest to the giant, or with away the one furthest from it; without a giant, any
    /// one.
    /// </summary>
    protected Connection ByGiant(List<Connection> choices, bool away)
    {
        GameObject giant = GameObject.FindGameObjectWithTag("Giant");
        if (choices.Count == 0 || giant == null)
            return AnyOf(choices);

        Vector3 giantPosition = giant.transform.position;
        return choices.OrderBy(c => (away ? -1f : 1f) * (c.current.position - giantPosition).sqrMagnitude).First();
    }

    protected void SetRandomMiddleSize(int minMiddleSize, int maxMiddleSize)
    {
        // Random.Range with ints excludes the top value, so the +1 makes the maximum reachable.
        _middleSize = UnityEngine.Random.Range(minMiddleSize, maxMiddleSize + 1);
    }
}
