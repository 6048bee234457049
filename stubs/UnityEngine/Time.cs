// Stand-in for UnityEngine.Time (frame time of the stand-in's fixed 1/30 s frames), own code.
namespace UnityEngine
{
	public static class Time
	{
		internal static double timeValue;
		internal static double realValue;
		internal static double fixedValue;
		internal static double levelStart;
		internal static int frameCountValue;
		internal static float delta;
		internal static bool inFixed;
		static float scale = 1f;

		/// <summary>Seconds the last frame took (the fixed step inside FixedUpdate), scaled by timeScale.</summary>
		public static float deltaTime { get { return inFixed ? fixedDeltaTime : delta; } }

		public static float time { get { return (float)timeValue; } }

		public static float realtimeSinceStartup { get { return (float)realValue; } }

		public static float timeSinceLevelLoad { get { return (float)(timeValue - levelStart); } }

		public static int frameCount { get { return frameCountValue; } }

		public static float fixedDeltaTime { get; set; } = 0.02f;

		public static float timeScale
		{
			get { return scale; }
			set { scale = value < 0f ? 0f : value; }
		}

		internal static void Advance()
		{
			frameCountValue++;
			delta = EngineLoop.FrameSeconds * scale;
			timeValue += delta;
			// Real time grows by the same fixed frame length here, not by the wall clock as in
			// Unity.
			realValue += EngineLoop.FrameSeconds;
		}

		internal static void Reset()
		{
			timeValue = realValue = fixedValue = levelStart = 0;
			frameCountValue = 0;
			delta = 0f;
			inFixed = false;
			scale = 1f;
			fixedDeltaTime = 0.02f;
		}
	}
}
