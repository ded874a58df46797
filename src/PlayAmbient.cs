/*
 * Starts the ambient asset at zero by overwriting the asset's own volume. FadeIn sets the target
 * through SetVolume in one step.
 */
using UnityEngine;

public class PlayAmbient : MonoBehaviour {
	public AudioPlayer audioPlayer;
	public AudioAsset audioAsset;
	
	// Use this for initialization
	public void Start () {
		audioAsset.volume = 0;
		audioPlayer.PlayAsset(audioAsset);
	}
	public void FadeIn(float to, float duration) {
		audioPlayer.SetVolume(to);
	}
}
