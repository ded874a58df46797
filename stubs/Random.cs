// Stand-in for the engine's random numbers, over System.Random; InitState(seed) makes runs repeatable.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random _random = new System.Random();

		public static void InitState(int seed)
		{
			_random = new System.Random(seed);
		}

		/// A number in 0..1, both ends included.
		public static float value { get { return (float)(_random.Next(0x1000001) / (double)0x1000000); } }

		/// A number in min..max, both ends included.
		public static float Range(float min, float max)
		{
			return min + (max - min) * value;
		}

		/// A whole number from min up to but not including max (min when they are equal).
		public static int Range(int min, int max)
		{
			return min < max ? _random.Next(min, max) : min;
		}
	}
}
