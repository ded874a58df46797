/*
 * Completes the linked BalistaPhase when any collider enters this trigger.
 */
using UnityEngine;

public class CompleteBalistaPhase : MonoBehaviour {
	
	public BalistaSquad squad;
	public BalistaPhase phase;
	
	void OnTriggerEnter(Collider col)
	{
		phase.Complete();
	}
}
