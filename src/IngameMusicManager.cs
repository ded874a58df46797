/*
 * Controls music through a static instance, on top of PlayMusic and this object's AudioSource.
 * StartMusic plays once, then after the first asset's clip length stops it and fades that asset in
 * over 10 s. StartSong cancels that wait, stops playback, loads the chosen clip looping at volume
 * 0 and fades in to the asset's volume over fadeDuration.
 */
using UnityEngine;
using System.Collections;

public class IngameMusicManager : MonoBehaviour {
	
	PlayMusic playMusic;
	
	public static IngameMusicManager instance;
	
	void Awake() {
		instance = this;
	}
	
	/// <summary>
	/// Switches the music to song index of PlayMusic's assets and fades it in.
	/// </summary>
	public void StartSong(int index) {
		playMusic = GetComponent<PlayMusic>();
		
		StopCoroutine("FadeInMusicAfterWaiting");
		playMusic.Stop();
		
		audio.clip = playMusic.assets[index].clip;
		audio.loop = true;
		audio.volume = 0;
		
		playMusic.FadeIn(playMusic.assets[index].volume, playMusic.fadeDuration);
	}
	
	public void StartMusic() {
		// Only the first call does anything. A StartSong call also sets playMusic, so a StartMusic
		// call after it does nothing.
		if(playMusic == null)
		{
			playMusic = GetComponent<PlayMusic>();
		
			playMusic.Play();
		
			StartCoroutine("FadeInMusicAfterWaiting");
		}
	}
	
	IEnumerator FadeInMusicAfterWaiting()
	{
		yield return new WaitForSeconds(playMusic.assets[0].clip.length);
		
		playMusic.Stop();
		
		audio.volume = 0;
		
		playMusic.FadeIn(playMusic.assets[0].volume,10);
	}
}
