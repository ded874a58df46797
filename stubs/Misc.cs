// Stand-in for the engine's small services: Debug (log only when the host asks), Gizmos (nothing is
// drawn: there is no renderer) and PlayerPrefs (kept in memory).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			if (Host.logDebug)
				Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			if (Host.logDebug)
				Console.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			if (Host.logDebug)
				Console.Error.WriteLine("Error: " + message);
		}

		public static void DrawLine(Vector3 start, Vector3 end, Color color)
		{
		}

		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}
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
		internal static Dictionary<string, object> _values = new Dictionary<string, object>();

		public static bool HasKey(string key) { return _values.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue = 0) { object v; return _values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { _values[key] = value; }
		public static float GetFloat(string key, float defaultValue = 0f) { object v; return _values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static void SetFloat(string key, float value) { _values[key] = value; }
		public static string GetString(string key, string defaultValue = "") { object v; return _values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetString(string key, string value) { _values[key] = value; }
		public static void Save() { }
	}
}
