/*
 * Holds an interaction kind and turns on this object's own collider once initialTimeout seconds
 * have passed after Awake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Interactible : MonoBehaviour
{
	public enum Interaction
	{
		Edible = 0,
		Smashable,
		Pickup,
	}

	private Transform _trans;
	public GameObject parentObject;

	public Interaction interaction;

	public float initialTimeout;

	Collider parentCollider;

	private void Awake()
	{
		_trans = transform;
		if(parentObject)
		parentCollider = parentObject.GetComponent<Collider>();
		StartCoroutine(Timeout());
	}

	IEnumerator Timeout() 
	{
		Timer timer = new Timer(initialTimeout);
		// GetComponent here finds the collider on this object, not parentCollider.
		yield return timer.WaitForSeconds(initialTimeout);
		this.GetComponent<Collider>().enabled = true;
	}
}
