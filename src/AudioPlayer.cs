/*
 * Plays an AudioAsset on this object's required AudioSource, scaling the volume by the asset's
 * volume, a caller multiplier and the shared AudioAsset.channelVolume. The PlayAsset overloads all
 * end in the four-argument form. For clips longer than one second, that form starts a coroutine
 * that calls Stop, and so destroys this GameObject, when the clip has played out. PlayDelayed
 * instead waits on a Timer, then calls the asset's own Play on a channel and can stop it after a
 * duration.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(AudioSource))]

public class AudioPlayer : MonoBehaviour {
	
	public const float playWithinRadius = 10f;
	
	AudioAsset currentAsset;
	
	/// <summary>
	/// Volume before the channel factor; OnChannelVolumeChanged, PlayAsset and SetVolume each
	/// multiply it by a channel level to get the source volume.
	/// </summary>
	public float desiredVolume;
	
	AudioSource _source;
	Transform _trans;
	
	static Transform _cameraTrans;
	
	void Awake() {
		_source = GetComponent<AudioSource>();
	}
	
	/// <summary>
	/// Rescales from the stored desiredVolume, so 0.8 with a channel level of 0.5 plays at 0.4.
	/// </summary>
	void OnChannelVolumeChanged(float channelVolume) {
		_source.volume = desiredVolume * channelVolume;
	}
	
	/// <summary>
	/// The volume the source plays at now.
	/// </summary>
	public float currentVolume {
		get { return _source.volume; }
	}
	
	public void Play(AudioAsset asset) {
		PlayAsset(asset);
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
		// Fetches the source here as well, for a call that arrives before Awake has run.
		if(_source == null)
		{
			_source = GetComponent<AudioSource>();
		}
		
		// An asset volume of 0.5 with multiplier 2 stores 1.0; with channelVolume 0.5 the source
		// then plays at 0.5.
		desiredVolume = asset.volume * volumeMultiplier;
		_source.volume = desiredVolume * AudioAsset.channelVolume;
		_source.pitch = asset.pitch * pitchMultiplier;
		_source.clip = asset.clip;
		_source.rolloffMode = asset.rolloff;
		
		if(asset.randomStart == true) {
			// The random start stops 0.01 s short of the clip's end, so the play position stays
			// inside the clip.
			_source.time = Random.Range(0,asset.clip.length-0.01f);
		} else {
			_source.time = 0;
		}
		
		_source.Play();
		
		// Shorter clips schedule no self-destruction and leave the object alive after they finish.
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
	
	/// <summary>
	/// Plays the asset on its channel after delay seconds of real time, so it also plays while the
	/// game is paused; with a duration it is stopped that many seconds later.
	/// </summary>
	public void PlayDelayed(AudioAsset asset, AudioAsset.Channel channel, float delay) {
		PlayDelayed(asset, channel, delay, 0f);
	}
	
	public void PlayDelayed(AudioAsset asset, AudioAsset.Channel channel, float delay, float duration) {
		StartCoroutine(PlayDelayedCoroutine(asset, channel, delay, duration));
	}
	
	IEnumerator PlayDelayedCoroutine(AudioAsset asset, AudioAsset.Channel channel, float delay, float duration)
	{
		Timer wait = new Timer(false, delay);
		while(wait.isNotFinished)
		{
			yield return null;
		}
		
		asset.Play(channel);
		
		// A duration of zero or less leaves the asset playing with no stop.
		if(duration <= 0f)
		{
			yield break;
		}
		
		Timer play = new Timer(false, duration);
		while(play.isNotFinished)
		{
			yield return null;
		}
		
		asset.Stop();
	}
	
	/// <summary>
	/// Drops the plays still waiting.
	/// </summary>
	public void Reset()
	{
		StopAllCoroutines();
	}
	
	public void Pause()
	{
		_source.Pause();
	}
	
	public void Stop()
	{
		_source.Stop();
		
		// A fresh WaitAndDestroy iterator is advanced to its first yield; when that succeeds, any
		// coroutine started by that name is stopped before the object is destroyed.
		IEnumerator destroyIE = WaitAndDestroy();
		if(destroyIE.MoveNext() == true)
		{
			StopCoroutine("WaitAndDestroy");
		}
		
		enabled = false;
		Destroy(gameObject);
	}
	
	IEnumerator WaitAndDestroy()
	{
		yield return new WaitForSeconds(_source.clip.length);
		// Stop destroys the GameObject, ending this player's life after one long clip.
		Stop();
	}
	
	public void SetVolume(float volume)
	{
		// Replaces the stored value, so later channel changes rescale from this one.
		desiredVolume = volume;
		_source.volume = desiredVolume * AudioAsset.channelVolume;
	}
}
