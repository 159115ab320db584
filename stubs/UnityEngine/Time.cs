// Stand-in for UnityEngine's Time (engine, not rebuilt): Host.Step sets it; timeScale scales deltaTime and time.
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
	}
}
