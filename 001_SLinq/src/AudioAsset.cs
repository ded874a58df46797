using UnityEngine;

/// <summary>
/// Sound settings kept as an asset so several players can share one clip and its 3D playback
/// parameters.
/// </summary>
public class AudioAsset : ScriptableObject
{
   public AudioClip    clip;
   public float        desiredVolume  = 1f;
   public float        pitch          = 1f;
   public float        minDistance    = 50f;
   public float        maxDistance    = 100f;
   public float        dopplerLevel   = 0f;
   public float        spread         = 0f;
   public int          priority       = 128; // 0-256, 0 = highest priority
   public AudioRolloffMode rolloffMode = AudioRolloffMode.Logarithmic;
}
