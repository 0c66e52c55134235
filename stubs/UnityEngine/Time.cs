// Stand-in for the UnityEngine engine (not available here): the engine clock, moved on by the
// frame loop.
namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		// Real time is frame time not scaled by timeScale.
		public static float realtimeSinceStartup { get; private set; }
		public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
		public static float fixedDeltaTime = 0.02f;
		internal static int frameCount;
		internal static float levelLoadTime;

		internal static void Advance(float seconds)
		{
			realtimeSinceStartup += seconds;
			deltaTime = seconds * timeScale;
			time += deltaTime;
		}
	}
}
