/*
 * Start picks the first sibling PlayRandom whose delay is exactly 0.4, and each step call plays
 * that one.
 */
using UnityEngine;

public class PlayFootstep : MonoBehaviour {
	
	PlayRandom[] oneShots;
	int stepIndex;
	
	// Use this for initialization
	public void Start () {
		oneShots = this.GetComponents<PlayRandom>();
		for(stepIndex = 0;stepIndex<oneShots.Length;stepIndex++){
		if(oneShots[stepIndex].delay == 0.4f ){
			break;
			}
			else{
				continue;
			}
		}	
	}

	public void PlayStepAudio(){
		oneShots[stepIndex].Play();
	}
}
