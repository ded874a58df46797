// Stand-in for the engine's input and screen: keys, mouse and axes that the host sets, with the
// edges (down, up) computed once a frame; the screen's size in pixels.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None, E, Q, R, Alpha1, Alpha2, Alpha5, Alpha6, Alpha9, Keypad5, Keypad6, Keypad9
	}

	public static class Input
	{
		static HashSet<KeyCode> _held = new HashSet<KeyCode>(), _now = new HashSet<KeyCode>(), _before = new HashSet<KeyCode>();
		static bool[] _mouseHeld = new bool[3], _mouseNow = new bool[3];
		static Dictionary<string, float> _axes = new Dictionary<string, float>();

		/// Screen pixels, origin bottom-left.
		public static Vector3 mousePosition;

		/// For the host: the key is held (true) or released (false) from the next frame on.
		public static void SetKey(KeyCode key, bool held)
		{
			if (held)
				_held.Add(key);
			else
				_held.Remove(key);
		}

		public static void SetMouseButton(int button, bool held)
		{
			_mouseHeld[button] = held;
		}

		public static void SetAxis(string axisName, float value)
		{
			_axes[axisName] = value;
		}

		/// For the frame loop: this frame's state, the last frame's kept for the edges.
		internal static void NextFrame()
		{
			_before = _now;
			_now = new HashSet<KeyCode>(_held);
			_mouseNow = (bool[])_mouseHeld.Clone();
		}

		internal static void Reset()
		{
			_held.Clear();
			_now.Clear();
			_before.Clear();
			_mouseHeld = new bool[3];
			_mouseNow = new bool[3];
			_axes.Clear();
			mousePosition = Vector3.zero;
		}

		public static bool GetKey(KeyCode key) { return _now.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return _now.Contains(key) && !_before.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !_now.Contains(key) && _before.Contains(key); }
		public static bool GetMouseButton(int button) { return _mouseNow[button]; }

		public static float GetAxis(string axisName)
		{
			float v;
			return _axes.TryGetValue(axisName, out v) ? v : 0f;
		}
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
	}
}
