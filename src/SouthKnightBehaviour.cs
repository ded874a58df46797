using UnityEngine;

public partial class SouthKnightBehaviour : GridBehaviour
{
	void Start()
	{
		// Starts from connection 0's neighbours, or connection 1's when 0 is null, then moves with
		// the horizontal-crossing behaviour.
		navigator.startingTargets = navigator.target.connections[0].current.isNull ? navigator.target.connections[1].current.connections : navigator.target.connections[0].current.connections;
		navigator.behaviour = GetComponent<SingleCrossHorizontalBehaviour>();
	}

	/// <summary>
	/// Until the crossing behaviour takes over, rides on straight.
	/// </summary>
	public override Connection ChooseNextNode(Node current, Node lastNode)
	{
		return Straightest(Choices(current, lastNode), current, lastNode);
	}
}
