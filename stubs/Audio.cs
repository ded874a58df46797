// Stand-in for the engine's audio: nothing is heard, but a source plays its clip for the clip's
// length over its pitch (in real time), so the scripts and the host see what is playing.
namespace UnityEngine
{
	public enum AudioRolloffMode
	{
		Logarithmic, Linear, Custom
	}

	/// A clip's length (seconds, 1 by default) is set by whoever makes it.
	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public float time;
		public bool loop;
		public AudioRolloffMode rolloffMode;

		bool _playing, _paused;

		public bool isPlaying { get { return _playing && !_paused; } }

		/// Plays the clip from its time (a finished clip from the start).
		public void Play()
		{
			_playing = true;
			_paused = false;
		}

		public void Stop()
		{
			_playing = _paused = false;
			time = 0f;
		}

		public void Pause()
		{
			_paused = true;
		}

		/// A new object at the position plays the clip and is destroyed when it ends.
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f)
		{
			GameObject go = new GameObject("One shot audio");
			go.transform.position = position;
			AudioSource source = go.AddComponent<AudioSource>();
			source.clip = clip;
			source.volume = volume;
			source.Play();
			Destroy(go, clip.length);
		}

		/// For the frame loop: the clip's time runs in real time times the pitch;
		/// at its end it loops or stops.
		internal void Advance()
		{
			float dt = Time.unscaledDeltaTime;
			if (!_playing || _paused)
				return;
			time += dt * pitch;
			if (clip == null || time >= clip.length)
			{
				if (clip != null && loop)
					time -= clip.length;
				else
					Stop();
			}
		}
	}
}
