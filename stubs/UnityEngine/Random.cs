// Stand-in for UnityEngine.Random (System.Random underneath, seedable), own code.
namespace UnityEngine
{
	public static class Random
	{
		const int DefaultSeed = 1;
		static int seedValue = DefaultSeed;
		static System.Random rng = new System.Random(DefaultSeed);

		public static int seed
		{
			get { return seedValue; }
			set { seedValue = value; rng = new System.Random(value); }
		}

		internal static void Reseed() { seed = DefaultSeed; }

		/// <summary>A float in [0, 1].</summary>
		public static float value { get { return (float)rng.NextDouble(); } }

		/// <summary>A float in [min, max].</summary>
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }

		/// <summary>An int in [min, max) (min when max &lt;= min).</summary>
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
	}
}
