/*
 * Marks its phase as a preview shot at Start and completes it when any collider enters the
 * trigger.
 */
using UnityEngine;

public class CompleteGamePhase : MonoBehaviour {
	
	public GamePhase phase;
	
	void Start()
	{
		phase.isPreviewShot = true;
	}

	void OnTriggerEnter () {
		phase.Complete();
	}
}
