using UnityEngine;

public class CompleteBridgePhase : MonoBehaviour {
	
	public BridgePhase phase;

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Any collider entering the trigger completes the bridge phase.
	/// </summary>
	void OnTriggerEnter()
	{
		phase.Complete();
	}
}
