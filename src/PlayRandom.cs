/*
 * Plays assets through fresh clones of an AudioPlayer and throttles them with a static table of
 * per-name times shared by every instance. The same name does not start twice within 0.05 s. Play
 * sounds one random asset at once and restarts DelayPlay, which after a delay plays another random
 * asset fading in over fadeDuration. A playChanceFactor below 1 drops plays at random.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayRandom : MonoBehaviour {
	
	public static Dictionary<string, float> lastPlay = new Dictionary<string, float>();
	private const float PLAY_WAIT_TIME = 0.05f;
	
	public AudioPlayer audioPlayer;
	public AudioAsset[] audioAssets;
	public bool playAtStart;
	
	public float delay;
	
	public bool ignoreDuplicatePlayProtection;
	
	public float maxRandomOffsetSeconds;
	
	public float playChanceFactor = 1.0f;
	
	public float fadeDuration;
	
	public virtual void Play()
	{
		// Play always keys the throttle on the first asset's name; ignoreDuplicatePlayProtection
		// only affects DelayPlay.
		if(audioAssets.Length == 0 || (audioAssets[0] != null && lastPlay.ContainsKey(audioAssets[0].name) == true && Time.time - lastPlay[audioAssets[0].name] < PLAY_WAIT_TIME))
		{
			return;
		}
		
		// The time is stamped before the chance roll, so a dropped play still blocks the next 0.05
		// s.
		lastPlay[audioAssets[0].name] = Time.time;
		
		if(playChanceFactor < 1.0f && Random.value > playChanceFactor)
		{
			return;
		}
		
		int index = Random.Range(0,audioAssets.Length);
		
		// Each play gets its own clone, so overlapping sounds never share a source.
		AudioPlayer player = GameObject.Instantiate(audioPlayer);
		player.PlayAsset(audioAssets[index]);
		
		StopCoroutine("DelayPlay");
		// Restarting cancels any delayed play still pending on this object, which stays.
		StartCoroutine("DelayPlay",false);
	}
	
	public void Stop()
	{
		LevelAudio.FadeChildAudio(transform, transform, 0, 0.3f);
	}
	
	IEnumerator DelayPlay(bool destroyAtEnd)
	{
		int index = Random.Range(0,audioAssets.Length);
		AudioAsset asset = audioAssets[index];
		// A delay of 0.4 with an offset of 0.2 waits 0.4 to 0.6 s.
		yield return new WaitForSeconds(delay + Random.Range(0.0f, maxRandomOffsetSeconds));
		
		if(ignoreDuplicatePlayProtection == false && lastPlay.ContainsKey(asset.name) == true && Time.time - lastPlay[asset.name] < PLAY_WAIT_TIME)
		{
			yield break;
		}
		
		lastPlay[asset.name] = Time.time;
		
		if(playChanceFactor >= 1.0f || Random.value <= playChanceFactor)
		{
			AudioPlayer player = GameObject.Instantiate(audioPlayer);
			player.PlayAsset(asset);
			player.SetVolume(0);
			float targetValue = asset.volume;
			
			// A volume of 0.8 reaches 0.4 halfway through the fade.
			Timer fadeTimer = new Timer(fadeDuration);
			while(fadeTimer.complete == false)
			{
				player.SetVolume(Mathf.Lerp(0,targetValue,fadeTimer.normalizedValue));
				yield return null;
			}
			
			player.SetVolume(targetValue);
		}
		
		// Only a one-shot object started with destroyAtEnd is destroyed after the delayed play.
		if(destroyAtEnd == true)
		{
			Destroy(gameObject);
		}		
	}
}
