// Stand-in for Unity's Time (UnityEngine): the clock of the stand-in's frame loop, which advances by
// a fixed step per frame (Engine.FrameTime, scaled by timeScale), so that runs repeat.
namespace UnityEngine
{
	public class Time
	{
		private static double s_Time, s_Unscaled;

		public static float time { get { return (float)s_Time; } }
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		internal static int frameCount;
		public static float timeScale { get; set; } = 1f;
		// The frame loop's unscaled clock: real time as the game sees it.
		public static float realtimeSinceStartup { get { return (float)s_Unscaled; } }

		// Whether a moment in scaled time has come; within a microsecond counts, so that what is due
		// on a frame's boundary is not put off to the next frame by float rounding.
		internal static bool Reached(double due) { return s_Time >= due - 1e-6; }
		internal static double Now { get { return s_Time; } }

		internal static void Advance(float step)
		{
			frameCount++;
			unscaledDeltaTime = step;
			s_Unscaled += step;
			deltaTime = step * timeScale;
			s_Time += (double)step * timeScale;
		}

		internal static void Reset()
		{
			s_Time = s_Unscaled = 0.0;
			deltaTime = unscaledDeltaTime = 0f;
			frameCount = 0;
			timeScale = 1f;
		}
	}
}
