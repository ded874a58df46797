/*
 * Plays the default or the alternate scream asset through the assigned AudioPlayer.
 */
using UnityEngine;

public class IntroScream : MonoBehaviour {
	
	public AudioAsset defaultScream;
	public AudioAsset alternateScream;
	
	public AudioPlayer player;
	
	public void ScreamOne()
	{
		player.PlayAsset(defaultScream);
	}
	
	public void ScreamTwo()
	{
		player.PlayAsset(alternateScream);
	}
}
