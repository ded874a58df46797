/*
 * Plays the sibling PlayRandom only when the grandparent is tagged Player or Giant.
 */
using UnityEngine;

public class PlayGrunt : MonoBehaviour {
	
	PlayRandom oneShot;
	
	// Use this for initialization
	public void Start () {
		oneShot = this.GetComponent<PlayRandom>();
		}
	
	public void PlayGruntAudio(){
		if(transform.parent.parent.CompareTag("Player") || transform.parent.parent.CompareTag("Giant")){
			oneShot.Play();
		}
		else{
			return;
		}
	}
}
