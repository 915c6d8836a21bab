// Stand-in for Unity: Random (seeded generator; int Range excludes max, float Range includes it)
namespace UnityEngine
{
	public static class Random
	{
		static System.Random sGen = new System.Random();
		static int sSeed;
		public static int seed { get => sSeed; set { sSeed = value; sGen = new System.Random(value); } }
		public static int Range(int min, int max) => min < max ? sGen.Next(min, max) : min > max ? sGen.Next(max + 1, min + 1) : min;
		public static float Range(float min, float max) => min + (max - min) * (float)(sGen.Next(0x1000001) / (double)0x1000000);
	}
}
