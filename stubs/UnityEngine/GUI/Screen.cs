// Stand-in of the Unity engine (the host): the screen (size settable by the host), the cursor and gizmos.
namespace UnityEngine
{
	public enum ScreenOrientation
	{
		Unknown = 0,
		Portrait = 1,
		PortraitUpsideDown = 2,
		LandscapeLeft = 3,
		LandscapeRight = 4,
		AutoRotation = 5,
		Landscape = 3
	}

	public sealed class SleepTimeout
	{
		public const int NeverSleep = -1;

		public const int SystemSetting = -2;
	}

	public sealed class Screen
	{
		public const int DefaultWidth = 1280;

		public const int DefaultHeight = 720;

		static int screenWidth = Screen.DefaultWidth;

		static int screenHeight = Screen.DefaultHeight;

		/// <summary>
		/// This stub's width and height change only through SetSize; they start at 1280 by 720 and
		/// do not follow a real display.
		/// </summary>
		public static int width
		{
			get { return Screen.screenWidth; }
		}

		public static int height
		{
			get { return Screen.screenHeight; }
		}

		public static float dpi { get; set; } = 160f;

		public static bool fullScreen { get; set; } = true;

		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.SetSize(width, height);
			Screen.fullScreen = fullscreen;
		}

		public static void SetSize(int width, int height)
		{
			if (width > 0 && height > 0)
			{
				Screen.screenWidth = width;
				Screen.screenHeight = height;
			}
		}

		internal static void ResetState()
		{
			Screen.screenWidth = Screen.DefaultWidth;
			Screen.screenHeight = Screen.DefaultHeight;
			Screen.dpi = 160f;
			Screen.fullScreen = true;
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
			Screen.orientation = ScreenOrientation.LandscapeLeft;
		}
	}

	public sealed class Cursor
	{
		public static bool visible { get; set; } = true;
	}

	public sealed class Gizmos
	{
		public static Color color { get; set; } = Color.white;

		/// <summary>
		/// Draws nothing here, nor does DrawWireCube, whereas Unity draws these shapes in the Scene
		/// view.
		/// </summary>
		public static void DrawSphere(Vector3 center, float radius)
		{
		}

		public static void DrawWireCube(Vector3 center, Vector3 size)
		{
		}
	}
}
