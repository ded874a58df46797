using UnityEngine;

[System.Serializable]
public class SpawnEntity
{
	/// <summary>
	/// Prefab spawned at an interval and distance.
	/// </summary>
	public GameObject prefab;
	public float spawnInterval;
	public float spawnDist;

	/// <summary>
	/// The entity holds its unit's prefab itself.
	/// </summary>
	public SpawnEntity unitInfo { get { return this; } }
	/// <summary>
	/// The wait after this entity is spawned.
	/// </summary>
	public float delay { get { return spawnInterval; } }
}
