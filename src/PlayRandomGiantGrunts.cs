using UnityEngine;
using System.Collections;

public class PlayRandomGiantGrunts: MonoBehaviour {
	
	public float minInterval;
	public float maxInterval;
	
	PlayGrunt giantGrunt;
	
	void Start()
	{
		GiantSpawner spawner = GameObject.FindObjectOfType(typeof(GiantSpawner)) as GiantSpawner;
	
		if(spawner != null)
		{
			// Handles a giant spawned before this Start, as well as any later spawns.
			if(spawner.instance != null)
			{
				OnGiantSpawned(spawner.instance);
			}
			
			spawner.onSpawned += OnGiantSpawned;
		}
	}
	
	void OnGiantSpawned(GameObject giant)
	{
		giantGrunt = giant.GetComponentInChildren<PlayGrunt>();
		// Restarting keeps only one grunt loop running.
		StopCoroutine("Grunt");
		StartCoroutine("Grunt");
	}
	
	/// <summary>
	/// Any trigger entry grunts at once, then resumes the random loop after 0.5 s; a pending
	/// resume is replaced, so one loop runs.
	/// </summary>
	void OnTriggerEnter()
	{
		StopCoroutine("Grunt");
		StopCoroutine("PushbackGrunt");
		StartCoroutine("PushbackGrunt");
	}

	IEnumerator Grunt()
	{
		while(true)
		{
			yield return new WaitForSeconds(Random.Range(minInterval,maxInterval)); 
			giantGrunt.PlayGruntAudio();
		}
		
	}
	IEnumerator PushbackGrunt()
	{
		giantGrunt.PlayGruntAudio();
		yield return new WaitForSeconds(0.5f);
		StartCoroutine("Grunt");
	}
	
	
}
