/*
 * Steers a spearman toward the giant. It starts from any node its first target connects to, and at
 * each node it takes the free way nearest the giant.
 */
using System.Linq;
using UnityEngine;

public partial class SpearmanBehaviour : GridBehaviour
{
    void Start()
    {
        navigator.startingTargets = navigator.target.connections.Where(c => c.target >= 0).Select(c => GridNavigator.grid.nodes[c.target]).ToList();
    }

    /// <summary>
    /// Spearmen close in on the giant.
    /// </summary>
    public override Connection ChooseNextNode(Node current, Node lastNode)
    {
        return ByGiant(Choices(current, lastNode), false);
    }
}
