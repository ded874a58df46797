using UnityEngine;

/// <summary>
/// A level piece with its curve, its spawns and a link to the next piece.
/// </summary>
public class LevelSegment : MonoBehaviour {
	
	public SpawnEntity[] entities;
	public CurveObject curve;
	public LevelSegment nextSegment;

	/// <summary>
	/// The segment the spawns go on to when this one is left; none for the first segment.
	/// </summary>
	public LevelSegment predecessor;
	/// <summary>
	/// The giant's speed on this segment.
	/// </summary>
	public float speed;
	/// <summary>
	/// Whether units here take their home side in the east of the grid rather than the west.
	/// </summary>
	public bool useEast;

	/// <summary>
	/// Builds the segment's curve ahead of its use.
	/// </summary>
	public void Init()
	{
		curve.Get();
	}
}
