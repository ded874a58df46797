/*
 * Plays the sibling PlayRandom only when this object's parent is tagged Giant. The swoosh and
 * taunt calls behave the same way.
 */
using UnityEngine;

public class KnightAudio : MonoBehaviour {
	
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
	public void PlayTauntAudio(){
		if(transform.parent.CompareTag("Giant")){
			oneShot.Play();
		}
		else{
			return;
		}
	}
}
