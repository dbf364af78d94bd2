// Stand-in of the Unity engine: Random.
namespace UnityEngine
{
	public static class Random
	{
		static readonly System.Random rng = new System.Random();

		// max excluded; min when the range is empty.
		public static int Range(int min, int max)
		{
			if (max <= min) return min;
			lock (rng) return rng.Next(min, max);
		}

		// Both ends included.
		public static float Range(float min, float max)
		{
			double t;
			lock (rng) t = rng.Next(0, 16777217) / 16777216.0;
			return (float)(min + (max - min) * t);
		}
	}
}
