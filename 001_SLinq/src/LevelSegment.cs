using UnityEngine;

/// <summary>
/// A level piece with its curve, its spawns and a link to the next piece.
/// </summary>
public class LevelSegment : MonoBehaviour {
	
	public SpawnEntity[] entities;
	public CurveObject curve;
	public LevelSegment nextSegment;
}
