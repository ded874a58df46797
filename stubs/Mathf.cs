// Stand-in for the engine's maths: float helpers (angles in degrees where the engine uses them).
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 180f / PI;

		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Min(float a, float b) { return a < b ? a : b; }
		public static int Min(int a, int b) { return a < b ? a : b; }
		public static float Max(float a, float b) { return a > b ? a : b; }
		public static int Max(int a, int b) { return a > b ? a : b; }

		/// 1 for zero or positive, -1 for negative.
		public static float Sign(float f) { return f >= 0f ? 1f : -1f; }

		/// Rounds halves to the even neighbour, as the engine does.
		public static int RoundToInt(float f) { return (int)Math.Round(f); }

		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }

		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float Clamp01(float value) { return Clamp(value, 0f, 1f); }

		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }

		/// Where value lies between a and b, clamped to 0..1 (0 when a equals b).
		public static float InverseLerp(float a, float b, float value)
		{
			return a != b ? Clamp01((value - a) / (b - a)) : 0f;
		}

		/// Eases from from to to with zero slope at both ends.
		public static float SmoothStep(float from, float to, float t)
		{
			t = Clamp01(t);
			return Lerp(from, to, t * t * (3f - 2f * t));
		}
	}
}
