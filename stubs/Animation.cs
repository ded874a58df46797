// Stand-in for the engine's legacy animation: nothing is posed, but each state keeps its time,
// which advances every frame while the state plays.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum AnimationBlendMode
	{
		Blend, Additive
	}

	/// A clip's length (seconds, 1 by default) is set by whoever makes it.
	public class AnimationClip : Object
	{
		public float length = 1f;
	}

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float time;
		public float speed = 1f;
		public float weight;
		public bool enabled;
		public int layer;
		public AnimationBlendMode blendMode;

		public float length { get { return clip.length; } }

		public float normalizedTime
		{
			get { return time / length; }
			set { time = value * length; }
		}

		public static implicit operator bool(AnimationState state)
		{
			return state != null;
		}
	}

	public class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> _states = new List<AnimationState>();

		/// The default clip.
		public AnimationClip clip;

		/// The state of that name; one missing is made with a blank clip, as missing art is.
		public AnimationState this[string name]
		{
			get
			{
				AnimationState s = _states.Find(o => o.name == name);
				if (s == null)
				{
					AnimationClip c = new AnimationClip();
					c.name = name;
					AddClip(c, name);
					s = _states[_states.Count - 1];
				}
				return s;
			}
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			_states.RemoveAll(o => o.name == newName);
			_states.Add(new AnimationState { name = newName, clip = clip });
		}

		public int GetClipCount()
		{
			return _states.Count;
		}

		public IEnumerator GetEnumerator()
		{
			return _states.ToArray().GetEnumerator();
		}

		/// Plays the state, stopping the others of its layer; a finished state starts over.
		public bool Play(string name)
		{
			AnimationState s = this[name];
			foreach (AnimationState o in _states)
				if (o != s && o.layer == s.layer)
				{
					o.enabled = false;
					o.time = 0f;
				}
			Blend(name, 1f, 0f);
			return true;
		}

		/// As Play (the others of the layer stop at once rather than fading).
		public void CrossFade(string name, float fadeLength = 0.3f)
		{
			Play(name);
		}

		/// Plays the state towards that weight, leaving the others playing.
		public void Blend(string name, float targetWeight = 1f, float fadeLength = 0.3f)
		{
			AnimationState s = this[name];
			if (s.time >= s.length)
				s.time = 0f;
			s.enabled = true;
			s.weight = targetWeight;
		}

		/// For the frame loop: playing states advance and stop at their end.
		internal void Advance()
		{
			foreach (AnimationState s in _states)
				if (s.enabled)
				{
					s.time += Time.deltaTime * s.speed;
					if (s.time >= s.length)
					{
						s.time = s.length;
						s.enabled = false;
					}
				}
		}
	}
}
