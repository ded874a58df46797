using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>Plays given audio asset as a background music with some directions for the Music singleton.
/// </summary>
public class PlayMusic : MonoBehaviour {

   public enum         Mode { CROSSFADE, BLEND }
   public Mode         mode        = Mode.CROSSFADE;
   public AudioAsset   asset;
   public float        volume      = 1f;
   public float        fadeDuration;
   public float        delay;

   //------------------------------------------------------------
   IEnumerator Play()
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
   }

}
