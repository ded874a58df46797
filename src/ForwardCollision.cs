/*
 * Passes each trigger entry on this collider to a KaputOnImpact, so a separate collider can drive
 * it.
 */
using UnityEngine;

public class ForwardCollision : MonoBehaviour {
	
	public KaputOnImpact forwardTo;
	
	void OnTriggerEnter(Collider other)
	{
		forwardTo.OnTriggerEnter(other);
	}
}
