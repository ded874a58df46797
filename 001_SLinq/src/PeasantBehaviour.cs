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
}
