// Stand-in of the Unity engine (the host): Time, advanced a fixed step per frame so runs repeat exactly.
namespace UnityEngine
{
	public static class Time
	{
		public static float frameStep = 1f / 30f;

		static float scale = 1f;

		public static float time { get; internal set; }

		public static float unscaledTime { get; internal set; }

		public static float deltaTime { get; internal set; }

		public static float unscaledDeltaTime { get; internal set; }

		/// <summary>
		/// smoothDeltaTime is plain deltaTime here, and realtimeSinceStartup below gives the
		/// fixed-step unscaledTime, unlike Unity, which smooths the first and reads the real clock
		/// for the second.
		/// </summary>
		public static float smoothDeltaTime
		{
			get { return Time.deltaTime; }
		}

		public static float fixedDeltaTime { get; set; } = 1f / 30f;

		internal static float fixedTime;

		public static float realtimeSinceStartup
		{
			get { return Time.unscaledTime; }
		}

		internal static float levelLoadTime;

		public static float timeSinceLevelLoad
		{
			get { return Time.time - Time.levelLoadTime; }
		}

		public static int frameCount { get; internal set; }

		public static float timeScale
		{
			get { return Time.scale; }
			set { Time.scale = value < 0f ? 0f : value; }
		}

		internal static void Advance()
		{
			Time.frameCount++;
			Time.unscaledDeltaTime = Time.frameStep;
			Time.unscaledTime += Time.frameStep;
			Time.deltaTime = Time.frameStep * Time.scale;
			Time.time += Time.deltaTime;
		}

		internal static void Reset()
		{
			Time.time = 0f;
			Time.unscaledTime = 0f;
			Time.deltaTime = 0f;
			Time.unscaledDeltaTime = 0f;
			Time.frameCount = 0;
			Time.scale = 1f;
			Time.fixedDeltaTime = 1f / 30f;
			Time.levelLoadTime = 0f;
			Time.fixedTime = 0f;
		}
	}
}
