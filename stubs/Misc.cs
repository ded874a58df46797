// Stand-in for the engine's small services: Debug (nothing is logged), Gizmos (nothing is
// drawn: there is no renderer) and PlayerPrefs (kept in memory).
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { }
		public static void LogWarning(object message) { }
		public static void LogError(object message) { }
	}

	public static class Gizmos
	{
		public static Color color;

		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawRay(Vector3 from, Vector3 direction) { }
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawWireSphere(Vector3 center, float radius) { }
		public static void DrawCube(Vector3 center, Vector3 size) { }
		public static void DrawWireCube(Vector3 center, Vector3 size) { }
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> _values = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) { int v; return _values.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { _values[key] = value; }

		/// Nothing to write: the values live in memory.
		public static void Save() { }
	}
}
