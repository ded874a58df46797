/*
 * Plays the sibling PlayRandom only when the parent is tagged Giant.
 */
using UnityEngine;

public class PlaySwoosh : MonoBehaviour {
	
	PlayRandom oneShot;
	
	// Use this for initialization
	public void Start () {
		oneShot = this.GetComponent<PlayRandom>();
	}
	public void PlaySwooshAudio(){
		if(transform.parent.CompareTag("Giant")){
			oneShot.Play();
		}
		else{
			return;
		}
	}
}
