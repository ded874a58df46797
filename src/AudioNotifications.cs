using UnityEngine;

/// <summary>
/// Power-up and power-down cues share one AudioPlayer, so one cuts off the other.
/// </summary>
public class AudioNotifications : MonoBehaviour {
	
	public AudioPlayer audioPlayer;
	
	public AudioAsset powerUpAsset;
	public AudioAsset powerDownAsset;
	
	public void PlayPowerUp() {
		audioPlayer.PlayAsset(powerUpAsset);
	}
	
	public void PlayPowerDown() {
		audioPlayer.PlayAsset(powerDownAsset);
	}
	
	/// <summary>
	/// The cue for a score: Positive plays the power-up, Negative the power-down, Normal none.
	/// </summary>
	public void Post(ScoreType type) {
		if(type == ScoreType.Positive) {
			PlayPowerUp();
		} else if(type == ScoreType.Negative) {
			PlayPowerDown();
		}
	}
}
