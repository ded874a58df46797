using UnityEngine;
using System.Collections;

[RequireComponent(typeof(AudioSource))]

public class AudioPlayer : MonoBehaviour {
	
	public const float playWithinRadius = 10f;
	
	AudioAsset currentAsset;
	
	float desiredVolume;
	
	AudioSource _source;
	Transform _trans;
	
	static Transform _cameraTrans;
	
	/// <summary>
	/// Channel volume scales the per-asset volume: an asset at 0.8 on a channel at 0.5 plays at
	/// 0.4.
	/// </summary>
	void OnChannelVolumeChanged(float channelVolume) {
		_source.volume = desiredVolume * channelVolume;
	}
	
	public void PlayAsset(AudioAsset asset) {
		PlayAsset(asset, 1f, 1f, 0.0f);
	}
	
	
	public void PlayAsset(AudioAsset asset, float volumeMultiplier) {
		PlayAsset(asset, volumeMultiplier, 1f, 0.0f);
	}
	
	public void PlayAsset(AudioAsset asset, float volumeMultiplier, float pitchMultiplier) {
		PlayAsset(asset, volumeMultiplier, pitchMultiplier, 0.0f);
	}
	
	
	public void PlayAsset(AudioAsset asset, float volumeMultiplier, float pitchMultiplier, float delay)
	{
		// The source is fetched lazily, so PlayAsset works whatever order the calls come in.
		if(_source == null)
		{
			_source = GetComponent<AudioSource>();
		}
		
		desiredVolume = asset.volume * volumeMultiplier;
		_source.volume = desiredVolume;
		_source.pitch = asset.pitch * pitchMultiplier;
		_source.clip = asset.clip;
		_source.rolloffMode = asset.rolloff;
		
		// A random start stays at least 0.01 s before the clip's end.
		if(asset.randomStart == true) {
			_source.time = Random.Range(0,asset.clip.length-0.01f);
		} else {
			_source.time = 0;
		}
		
		_source.Play();
		
		// Clips longer than one second destroy this object after their length; shorter ones are
		// left alone.
		if(asset.clip.length > 1f) {
			StartCoroutine("WaitAndDestroy");
		}
	}
	
	struct FadeInfo
	{
		public float targetValue;
		public float duration;
		
		public FadeInfo (float targetValue, float duration)
		{
			this.targetValue = targetValue;
			this.duration = duration;
		}
	}
	
	public void Pause()
	{
		_source.Pause();
	}
	
	public void Stop()
	{
		_source.Stop();
		
		IEnumerator destroyIE = WaitAndDestroy();
		if(destroyIE.MoveNext() == true)
		{
			StopCoroutine("WaitAndDestroy");
		}
		
		// Stop destroys the whole GameObject, so a player cannot be reused afterwards.
		enabled = false;
		Destroy(gameObject);
	}
	
	IEnumerator WaitAndDestroy()
	{
		yield return new WaitForSeconds(_source.clip.length);
		Stop();
	}
	
	/// <summary>
	/// Replaces desiredVolume outright, dropping the asset volume and any multiplier.
	/// </summary>
	public void SetVolume(float volume)
	{
		desiredVolume = volume;
		_source.volume = desiredVolume;
	}
}
