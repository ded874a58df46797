using System.Collections.Generic;
using System.Collections;
using UnityEngine;

/// <summary>Singleton Music class that has a persistent instance. Since PlayMusic doesn't stop sound
/// when changing scene, Music class will continue playing the clip in the first scene it is
/// invoked. As long as both scenes use the Music class, the music clip will be played continously
/// with PlayMusic fade in and out options.
/// 
/// PlayMusic class also allows to choose between blend mode or crossfade - choose the latter
/// when dealing with two scenes that use different music (like in menu -> game scenario).
/// </summary>
public class Music : MonoBehaviour {

   private static Music                             _instance;
   private Dictionary<AudioAsset, AudioPlayer>      playing;
   private Dictionary<AudioAsset, float>            cleanupList;

   //------------------------------------------------------------
   IEnumerator FadeOut( AudioAsset asset, float duration )
   {
      // Throws if the asset is not in playing, so only fade assets that are currently tracked.
      AudioPlayer player      = playing[ asset ];
      // Setting the target to zero starts the fade; the player is expected to move currentVolume
      // toward it.
      player.desiredVolume    = 0f;

      // Loops until the player reports silence; yielding null just waits one frame.
      while( player.currentVolume != 0f ) {
         yield return null;
      }
   }
}
