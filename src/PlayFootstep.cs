using UnityEngine;

public class PlayFootstep : MonoBehaviour {
	
	PlayRandom[] oneShots;
	int i;
	
	// Use this for initialization
	public void Start () {
		oneShots = this.GetComponents<PlayRandom>();
		// Picks the first PlayRandom whose delay is exactly 0.4.
		for(i = 0;i<oneShots.Length;i++){
		if(oneShots[i].delay == 0.4f ){
			break;
			}
			else{
				continue;
			}
		}	
	}

	public void PlayStepAudio(){
		oneShots[i].Play();
	}
}
