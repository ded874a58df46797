using UnityEngine;

public partial class HorseBehaviour : GridBehaviour
{
	/// <summary>
	/// A cap of 3 on how many target nodes away from the centre this behaviour may go.
	/// </summary>
	private const int maxTargetNodesFromCenter = 3;

	private int _targetNodesFromCenter;

	private bool attacker;
	public float attackChange = 0.5f;

	void Start()
	{
		// A horse attacks when the random value is above attackChange, so 0.5 makes it a coin
		// toss.
		attacker = Random.value > attackChange;
	}

	/// <summary>
	/// An attacker rides at the giant; the others ride on along their way.
	/// </summary>
	public override Connection ChooseNextNode(Node current, Node lastNode)
	{
		var choices = Choices(current, lastNode);

		return attacker ? ByGiant(choices, false) : Straightest(choices, current, lastNode);
	}
}
