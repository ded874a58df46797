using System.Linq;
using UnityEngine;

public partial class SingleCrossHorizontalBehaviour : GridBehaviour
{
	
	/// <summary>
	/// Crosses the grid once, always on in the direction, east or west, it came along.
	/// </summary>
	public override Connection ChooseNextNode(Node current, Node lastNode)
	{
		var choices = Choices(current, lastNode);
		Connection came = lastNode.connections.FirstOrDefault(c => c.target == current.nodeIndex);
		Connection onward = came == null ? null : choices.FirstOrDefault(c => c.direction == came.direction);

		return onward ?? AnyOf(choices);
	}
}
