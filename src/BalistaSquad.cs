/*
 * Runs a timed volley from an array of balistas that mixes aimed shots at the giant with near
 * misses around it, and shakes the camera when a near miss finds ground. The giant's transform
 * comes from the "Giant" tag at Awake, from the spawner's onSpawned event, or from a new tag
 * lookup in Begin. Begin restarts FireSequence and End stops it. FireSequence walks the balistas
 * in index order and waits before each index that is not marked.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BalistaSquad : MonoBehaviour {
	
	public GiantSpawner spawner;
	public Balista[] balistas;
	public LayerMask groundLayers;
	
	Transform giant;
	GiantSpeedProperties giantProperties;
	
	List<int> toSkip;
	
	void Awake()
	{
		GameObject giantGO = GameObject.FindGameObjectWithTag("Giant");
		
		if(giantGO == null)
		{
			// Subscribes only while no giant exists yet; OnSpawned unsubscribes after the first
			// spawn.
			spawner.onSpawned += OnSpawned;
		}
		else
		{
			OnSpawned(giantGO);
		}
	}
	
	void OnSpawned(GameObject inst)
	{
		this.giant = inst.transform;
		
		spawner.onSpawned -= OnSpawned;
	}
	
	public void Begin()
	{
		if(giant == null)
		{
			GameObject giantGO = GameObject.FindGameObjectWithTag("Giant");
			
			if(giantGO != null)
			{
				giant = giantGO.transform;
			}
		}
		
		StopCoroutine("FireSequence");
		StartCoroutine("FireSequence");
	}
	
	IEnumerator FireSequence()
	{
		// The integer Range excludes its maximum, so the first marked index lies between 1 and
		// Length-1. Marked indices fire at once with no wait and are recorded in toSkip.
		int nextBalista = Random.Range(1, balistas.Length);
		int nextGiant = Random.Range(0, 2);
		toSkip = new List<int>(balistas.Length/2);
		
		for(int i = 0; i < balistas.Length; i++)
		{
			if(i == nextBalista)
			{
				toSkip.Add(i);
				
				if(i < balistas.Length-1)
				{
					// The next marked index is always later than this one; on the last index no
					// new one is drawn.
					nextBalista = Random.Range(i+1, balistas.Length);
				}
				
				FireAtGiant(i);
				continue;
			}
			
			// A short pause of 0.4 to 0.7 s before the flight wait.
			Timer wait = new Timer(Random.Range(0.4f, 0.7f));
			
			while(wait.complete == false)
			{
				wait.Update();
				yield return null;
			}
			
			// The value is Length+1-i, so earlier balistas wait longer. With 6 balistas, i=0 gives
			// 7 (5.6 to 9.8 s) and i=5 gives 2 (1.6 to 2.8 s).
			float dist = Mathf.Abs(i - balistas.Length-1);
			Timer hit = new Timer(Random.Range(0.8f* dist, 1.4f * dist));
			
			while(hit.complete == false)
			{
				hit.Update();
				yield return null;
			}
			
			// nextGiant starts at 0 or 1; after each aimed shot the next one is drawn from i+1 to
			// Length-2 (the last slot when i is Length-2).
			if(nextGiant == i)
			{
				FireAtGiant(i);
				
				if(i < balistas.Length-1)
				{
					nextGiant = Random.Range(i + 1, balistas.Length-1);
				}
			}
			else
			{
				if(giant != null)
				{	
					Vector3 position = giant.position + giant.forward*Random.Range(2.0f, 6.0f) + giant.right*Random.Range(-6, 6);
					Vector3 velocity;
					
					RaycastHit groundHit;
					bool hitSomething = false;
					
					// Looks for ground from 16 units above the chosen point down to 16 below it.
					if(Physics.Raycast(position + Vector3.up*16, Vector3.down*32, out groundHit, 32, groundLayers.value))
					{
						position = groundHit.point;
						float t = Random.Range(0.4f, 0.85f) + 0.6f * (i/(float)(balistas.Length-1));
						// The lob angle rises with the index, from 50 at the first balista to 100
						// at the last.
						velocity = FiringCalc.VelocityForLobAngle(balistas[i].firePosition.position, position, 50+50f*(i/(float)(balistas.Length-1)));
						hitSomething = true;
					}
					else
					{
						// With no ground found, the shot aims 18 units ahead of the giant and up
						// to 18 units sideways, at an angle between 50 and 90.
						position = giant.position + giant.forward*18.0f + giant.right*Random.Range(-18, 18);
						velocity = FiringCalc.VelocityForLobAngle(balistas[i].firePosition.position, position, 50+40f*(i/(float)(balistas.Length-1)));
					}
					
					
					
					FireAt(balistas[i], position, velocity);
					
					if(hitSomething == true)
					{
						// The shake is strongest for index 5. With 10 balistas, i=5 gives
						// 0.5+2=2.5 and i=0 gives 0.5+2×0.5=1.5.
						CameraShaker.instance.ShakeOnce(0.5f, 0.5f+2* (1 - Mathf.Abs(i-5)/(float)balistas.Length), 0.1f, 0.5f, false);
					}
				}
			}
		}
	}
	
	public void End()
	{
		StopCoroutine("FireSequence");
	}
	
	/// <summary>
	/// The index is passed as an offset; the balista that fires is picked at random.
	/// </summary>
	void FireAtGiant(float offset)
	{
		FireAtGiant( balistas[Random.Range(0, balistas.Length)], offset );
	}
	
	void FireAtGiant(Balista balista, float offset)
	{
		// With no giant spawned there is nothing to aim at.
		if(giant == null)
			return;
		
		Vector3 position = giant.position + giant.forward*Random.Range(4.0f, 8.0f) + giant.right*Random.Range(-5, 5);
		Vector3 velocity;
		
		RaycastHit groundHit;
		
		if(Physics.Raycast(position + Vector3.up*16, Vector3.down*32, out groundHit, 32, groundLayers.value))
		{
			position = groundHit.point;
			// The angle is 72 to 75 minus twice the offset's distance from 5; offset 2 with a roll
			// of 24 gives 50+24-6=68.
			velocity = FiringCalc.VelocityForLobAngle(balista.firePosition.position, position, 50+Random.Range(22,26)-Mathf.Abs(offset-5.0f)*2f);
		}
		else
		{
			position = giant.position;
			// Without ground, the shot aims at the giant itself, with the second angle 44 or 45
			// and the giant's onePointFive maximum speed passed in.
			velocity = FiringCalc.VelocityForAccurateLobAngle(balista.firePosition.position, position, 42, 44+Random.Range(0,2), GiantSpeedProperties.onePointFive.maxSpeed);
		}
		
		FireAt(balista, position, velocity);
		
		
	}
	
	void FireAt(Vector3 position, Vector3 velocity)
	{
		FireAt( balistas[Random.Range(0, balistas.Length)], position, velocity );
	}
	
	void FireAt(Balista balista, Vector3 position, Vector3 velocity)
	{
		balista.Fire(velocity);
	}
	
}
