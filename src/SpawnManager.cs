/*
 * Spawns units for level segments. BeginSpawn finds the Grid and GiantFollowCurve, then collects
 * every LevelSegment, sorts them by name and initialises each. It subscribes to the grid's
 * segment-leave event and spawns for firstSegment. Leaving a segment spawns for its predecessor.
 * Clear stops all spawning and unsubscribes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnManager : MonoBehaviour {

	public LevelSegment firstSegment;
	public GiantSpawner spawner;

	private Grid grid;
	private List<LevelSegment> curves;
	private GiantFollowCurve gfc;

	public void BeginSpawn()
	{
		grid = FindObjectOfType<Grid>();
		gfc = FindObjectOfType<GiantFollowCurve>();

		InitCurveData();

		grid.onSegmentLeave += OnSegmentLeave;
		
		SetSegment(firstSegment);
	}

	/// <summary>
	/// Stops the spawning under way and stops listening for segments being left.
	/// </summary>
	public void Clear()
	{
		StopAllCoroutines();

		// grid stays null until BeginSpawn runs, so Clear may be called before it.
		if (grid != null)
			grid.onSegmentLeave -= OnSegmentLeave;
	}

	private void OnSegmentLeave(LevelSegment segment)
	{
		// the first segment doesn't have a predecessor!
		if (segment.predecessor == null) { return; }

		SetSegment(segment.predecessor);
	}

	private void SetSegment(LevelSegment segment)
	{
		// Each call starts its own coroutine, so leaving segments in quick succession runs several
		// spawn passes at once.
		StartCoroutine(SetSegmentCR(segment));
	}

	IEnumerator SetSegmentCR(LevelSegment segment)
	{
		// For the given segment, every entity of every segment in the list is spawned at that
		// segment's position, as its child, in name order. After each spawn the pass waits that
		// entity's delay.
		foreach (LevelSegment curve in curves)
		{
			foreach (SpawnEntity entity in curve.entities)
			{
				spawner.Spawn(entity.unitInfo.prefab, segment.transform.position, 0, Quaternion.identity, segment.transform);
				yield return new WaitForSeconds(entity.delay);
			}
		}
	}

	private void InitCurveData()
	{
		curves = new List<LevelSegment>(FindObjectsOfType<LevelSegment>());

		// Sorting by name fixes the spawn order, whatever order FindObjectsOfType returns.
		curves.Sort((lhs, rhs) => { return lhs.name.CompareTo(rhs.name); });

		foreach (LevelSegment c in curves)
		{
			c.Init();

			Debug.Log(c.name + " " + c.enabled);
		}
	}



	private void GetPos(ref LevelSegment seg, ref float t, float aheadDist)
	{
	}
}
