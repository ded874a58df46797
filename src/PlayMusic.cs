using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>Plays given audio asset as a background music with some directions for the Music singleton.
/// </summary>
public class PlayMusic : MonoBehaviour {

   public enum         Mode { CROSSFADE, BLEND }
   public Mode         mode        = Mode.CROSSFADE;
   public AudioAsset[] assets;
   public float        volume      = 1f;
   public float        fadeDuration;
   public float        delay;

   private int         _fade;

   /// <summary>
   /// After delay, plays the first asset on this object's AudioSource, looping, and fades it in
   /// over fadeDuration to the asset's volume times volume.
   /// </summary>
   public void Play()
   {
      StartCoroutine( PlayAfterDelay() );
   }

   //------------------------------------------------------------
   IEnumerator PlayAfterDelay()
   {
      // Deadline is fixed when the coroutine starts, so later changes to delay have no effect on
      // this wait.
      float time = Time.time + delay;

      while( true ) {
         // Waits at least one frame check per loop; with delay zero or negative it breaks
         // immediately.
         if( Time.time >= time ) {
            break;   
         }
         yield return null;
      }

      AudioSource source   = GetComponent<AudioSource>();
      source.clip          = assets[0].clip;
      source.loop          = true;
      source.volume        = 0f;
      FadeIn( assets[0].volume * volume, fadeDuration );
   }

   /// <summary>
   /// Stops the music and any fade in progress.
   /// </summary>
   public void Stop()
   {
      _fade++;
      GetComponent<AudioSource>().Stop();
   }

   /// <summary>
   /// Plays the source's clip if it is not playing and fades its volume from where it is to
   /// 'to' over duration seconds; a later fade or Stop ends this one.
   /// </summary>
   public void FadeIn( float to, float duration )
   {
      StartCoroutine( FadeInCoroutine( to, duration, ++_fade ) );
   }

   //------------------------------------------------------------
   IEnumerator FadeInCoroutine( float to, float duration, int fade )
   {
      AudioSource source   = GetComponent<AudioSource>();
      float from           = source.volume;
      Timer timer          = new Timer( duration );

      if( !source.isPlaying ) {
         source.Play();
      }

      while( fade == _fade && timer.isNotFinished ) {
         source.volume = Mathf.Lerp( from, to, timer.normalized );
         yield return null;
      }

      if( fade == _fade ) {
         source.volume = to;
      }
   }

}
