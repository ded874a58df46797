using UnityEngine;

public class PlayHurt : MonoBehaviour {
	
	PlayRandom oneShot;
	
	// Use this for initialization
	public void Start () {
		oneShot = this.GetComponent<PlayRandom>();
		}
		
	/// <summary>
	/// The hurt yell; the same as PlayHurtAudio.
	/// </summary>
	public void Yahling(){
		PlayHurtAudio();
	}
		
	public void PlayHurtAudio(){
		// Plays only when the grandparent is tagged Player or Giant.
		if(transform.parent.parent.CompareTag("Player") || transform.parent.parent.CompareTag("Giant")){
			oneShot.Play();
		}
		else{
			return;
		}
	}
}
