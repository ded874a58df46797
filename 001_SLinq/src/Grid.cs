using System.Collections.Generic;
using UnityEngine;

public class Grid : MonoBehaviour
{
    #region Demensions

    public enum Side { East,West };
    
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
