// Stand-in for the engine: time, random numbers, keys, screen and level loading, set and read by the host.
namespace UnityEngine
{
	public static class Time
	{
		public static float time;	// seconds, moved on by the host each frame
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static int seed { set { generator = new System.Random(value); } }
		public static float value { get { return (float)generator.NextDouble(); } }

		// max is left out
		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}

		// both ends are taken in
		public static float Range(float min, float max)
		{
			return min + value * (max - min);
		}
	}

	public enum KeyCode
	{
		UpArrow, DownArrow, RightArrow, LeftArrow
	}

	public static class Input
	{
		public static KeyCode? pressed;	// set by the host for one frame

		public static bool GetKeyDown(KeyCode key)
		{
			return pressed == key;
		}
	}

	public static class Screen
	{
		public const int width = 800;
		public const int height = 600;
	}

	public static class Application
	{
		public static string requestedLevel;	// loaded by the host after the frame

		public static void LoadLevel(string name)
		{
			requestedLevel = name;
		}
	}
}
