using UnityEngine;

public partial class FollowRoadBehaviour : GridBehaviour
{
	/// <summary>
	/// A cap of 3 on how many target nodes away from the centre this behaviour may go.
	/// </summary>
	private const int maxTargetNodesFromCenter = 3;

	private int _targetNodesFromCenter;

	/// <summary>
	/// Keeps on along the road, as straight as the grid allows.
	/// </summary>
	public override Connection ChooseNextNode(Node current, Node lastNode)
	{
		return Straightest(Choices(current, lastNode), current, lastNode);
	}
}
