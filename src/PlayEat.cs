/*
 * Plays the sibling PlayRandom when the eat call comes in.
 */
using UnityEngine;

public class PlayEat : MonoBehaviour {
	
	PlayRandom oneShot;
	
	// Use this for initialization
	public void Start () {
		oneShot = this.GetComponent<PlayRandom>();
		}
		
	public void PlayEatAudio(){
		oneShot.Play();
	}
}
