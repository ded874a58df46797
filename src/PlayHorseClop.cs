/*
 * Plays the sibling PlayRandom on each clop call.
 */
using UnityEngine;

public class PlayHorseClop : MonoBehaviour {
	
	PlayRandom oneShot;
	
	// Use this for initialization
	public void Start () {
		oneShot = this.GetComponent<PlayRandom>();
		}
		
	public void PlayHorseClopAudio(){
		oneShot.Play();
	}
}
