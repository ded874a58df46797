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
}
