using UnityEngine;
using System.Collections;

public class IngameMusicManager : MonoBehaviour {
	
	PlayMusic playMusic;
	
	public void StartMusic() {
		// The null check makes StartMusic run only once; later calls do nothing.
		if(playMusic == null)
		{
			playMusic = GetComponent<PlayMusic>();
		
			playMusic.Play();
		
			StartCoroutine("FadeInMusicAfterWaiting");
		}
	}
	
	IEnumerator FadeInMusicAfterWaiting()
	{
		// After one full play of the first clip, the music is stopped, muted and faded back in to
		// that asset's volume.
		yield return new WaitForSeconds(playMusic.assets[0].clip.length);
		
		playMusic.Stop();
		
		audio.volume = 0;
		
		playMusic.FadeIn(playMusic.assets[0].volume,10);
	}
}
