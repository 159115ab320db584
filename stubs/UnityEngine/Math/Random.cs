// Stand-in for UnityEngine's Random (engine, not rebuilt).
namespace UnityEngine
{
	public static class Random
	{
		static System.Random rng = new System.Random();

		public static void InitState(int seed) { rng = new System.Random(seed); }

		// 0..1, both ends included.
		public static float value => (float)(rng.Next() / (double)(int.MaxValue - 1));

		// The int form excludes max (and gives min when they are equal; from (max, min] when max < min).
		public static int Range(int min, int max) =>
			max > min ? rng.Next(min, max) : max < min ? min - rng.Next(min - max) : min;

		// The float form includes max.
		public static float Range(float min, float max) => min + (max - min) * value;
	}
}
