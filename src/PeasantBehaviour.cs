using UnityEngine;
using System.Linq;

public partial class PeasantBehaviour : GridBehaviour
{
	public bool pickRandom = false;
	public enum PeasantBehaviourType
	{
		RunToGiant,
		RunFromGiant,
		CrossRoad,
		StandNearRoad,
		WalkNearRoad,
		Wandering,
	}

	public PeasantBehaviourType peasantBehaviourType;

	void Start()
	{
		// Only connections with a target of 0 or more are kept, since -1 means none.
		navigator.startingTargets = navigator.target.connections.Where(c => c.target >= 0).Select(c => GridNavigator.grid.nodes[c.target]).ToList();
	}

	/// <summary>
	/// Runs toward or away from the giant as its type says; the others keep on along their way,
	/// or with pickRandom take any way.
	/// </summary>
	public override Connection ChooseNextNode(Node current, Node lastNode)
	{
		var choices = Choices(current, lastNode);

		if (peasantBehaviourType == PeasantBehaviourType.RunToGiant)
			return ByGiant(choices, false);
		if (peasantBehaviourType == PeasantBehaviourType.RunFromGiant)
			return ByGiant(choices, true);

		return pickRandom ? AnyOf(choices) : Straightest(choices, current, lastNode);
	}
}
