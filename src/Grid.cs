using System.Collections.Generic;
using UnityEngine;

public class Grid : MonoBehaviour
{
    #region Demensions

    public enum Side { East,West };
    
    #endregion

    #region Lookup

    /// <summary>
    /// The segments the giant leaves, handed on from its curve follower.
    /// </summary>
    public event System.Action<LevelSegment> onSegmentLeave
    {
        add { FindObjectOfType<GiantFollowCurve>().onSegmentLeave += value; }
        remove
        {
            GiantFollowCurve giant = FindObjectOfType<GiantFollowCurve>();
            if (giant != null)
                giant.onSegmentLeave -= value;
        }
    }

    /// <summary>
    /// The live node nearest to a world position.
    /// </summary>
    public Node GetClosestNode(Vector3 position)
    {
        Node closest = null;
        float closestDistance = float.MaxValue;

        foreach (Node node in nodes)
        {
            float distance = (node.position - position).sqrMagnitude;
            if (!node.isNull && distance < closestDistance)
            {
                closest = node;
                closestDistance = distance;
            }
        }

        return closest;
    }

    /// <summary>
    /// The node where a danger at a position in the grid's own space is.
    /// </summary>
    public Node FindDanger(Vector3 localPosition)
    {
        return GetClosestNode(transform.TransformPoint(localPosition));
    }

    #endregion

    #region Debug Properties

    public List<Node> nodes;

    public float alpha = 0.2f;

    public float lenght;

    public int numNodesX;
    public int numNodesY;

    void OnDrawGizmos()
    {
        Gizmos.color = Godly.NewColorA(Color.white, alpha);
        foreach (Node node in nodes)
        {
            float radius = 0.2f;
            var position = node.position;

            // Nodes below -50 are not drawn.
            if (position.y >= -50f)
            {
                Gizmos.DrawSphere(position, radius);
            }
        }
    }

    #endregion
}
