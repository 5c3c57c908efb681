// Stand-in for the Unity engine (UnityEngine): Random, Unity's random numbers (int max exclusive, float max inclusive).
namespace UnityEngine {
	public static class Random {
		private static readonly System.Random s_Random = new System.Random();

		public static int Range(int min, int max) {
			return max <= min ? min : s_Random.Next(min, max);
		}

		public static float Range(float min, float max) {
			return min + (float)s_Random.NextDouble() * (max - min);
		}
	}
}
