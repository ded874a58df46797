using UnityEngine;

/// <summary>
/// Sound settings kept as an asset so several players can share one clip and its 3D playback
/// parameters.
/// </summary>
public class AudioAsset : ScriptableObject
{
   /// <summary>
   /// What a sound is played as: music loops, UI sounds play once.
   /// </summary>
   public enum Channel { UI, Music }

   public AudioClip    clip;
   public float        desiredVolume  = 1f;
   public float        pitch          = 1f;
   public float        minDistance    = 50f;
   public float        maxDistance    = 100f;
   public float        dopplerLevel   = 0f;
   public float        spread         = 0f;
   public int          priority       = 128; // 0-256, 0 = highest priority
   public AudioRolloffMode rolloffMode = AudioRolloffMode.Logarithmic;
   // Players start the clip at a random point instead of its beginning.
   public bool         randomStart;

   AudioSource         _source;

   /// <summary>
   /// The asset's volume, the same value as desiredVolume.
   /// </summary>
   public float volume {
      get { return desiredVolume; }
      set { desiredVolume = value; }
   }

   public AudioRolloffMode rolloff {
      get { return rolloffMode; }
      set { rolloffMode = value; }
   }

   /// <summary>
   /// The source the asset plays on by itself, made on first use with the clip set; like the
   /// asset, it outlives scene loads.
   /// </summary>
   public AudioSource source {
      get {
         if( _source == null ) {
            GameObject go = new GameObject( name );
            DontDestroyOnLoad( go );
            _source = go.AddComponent<AudioSource>();
            _source.clip = clip;
         }
         return _source;
      }
   }

   /// <summary>
   /// The volume the channels play at, scaling what plays on them: zero while the game is muted.
   /// </summary>
   public static float channelVolume {
      get { return PersistentLevelSettings.muted ? 0f : 1f; }
   }

   //------------------------------------------------------------
   public void Play( Channel channel )
   {
      AudioSource s  = source;
      s.clip         = clip;
      s.volume       = desiredVolume * channelVolume;
      s.pitch        = pitch;
      s.rolloffMode  = rolloffMode;
      s.loop         = channel == Channel.Music;
      s.time         = 0f;
      s.Play();
   }

   //------------------------------------------------------------
   public void Stop()
   {
      source.Stop();
   }
}
