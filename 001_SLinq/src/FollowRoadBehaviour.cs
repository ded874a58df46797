using UnityEngine;

public partial class FollowRoadBehaviour : GridBehaviour
{
	/// <summary>
	/// A cap of 3 on how many target nodes away from the centre this behaviour may go.
	/// </summary>
	private const int maxTargetNodesFromCenter = 3;

	private int _targetNodesFromCenter;
}
