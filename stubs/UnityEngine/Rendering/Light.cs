// Stand-in of the Unity engine (the host): lights and the render and quality settings, plain state; nothing is lit.
namespace UnityEngine
{
	public enum LightType
	{
		Spot,
		Directional,
		Point,
		Area
	}

	public enum LightShadows
	{
		None,
		Hard,
		Soft
	}

	public enum FogMode
	{
		Linear = 1,
		Exponential = 2,
		ExponentialSquared = 3
	}

	public enum QualityLevel
	{
		Fastest,
		Fast,
		Simple,
		Good,
		Beautiful,
		Fantastic
	}

	public class Light : Behaviour
	{
		public LightType type { get; set; } = LightType.Point;

		public Color color { get; set; } = Color.white;

		public float intensity { get; set; } = 1f;

		public float range { get; set; } = 10f;

		public float spotAngle { get; set; } = 30f;

		public LightShadows shadows { get; set; }

		public float shadowStrength { get; set; } = 1f;

		public int cullingMask { get; set; } = -1;
	}

	public static class RenderSettings
	{
		public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1f);

		public static UnityEngine.Rendering.AmbientMode ambientMode { get; set; }

		public static Color ambientSkyColor { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1f);

		public static Color ambientEquatorColor { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1f);

		public static Color ambientGroundColor { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1f);

		public static float ambientIntensity { get; set; } = 1f;

		public static bool fog { get; set; }

		public static Color fogColor { get; set; } = Color.gray;

		public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;

		public static float fogDensity { get; set; } = 0.01f;

		public static float fogStartDistance { get; set; }

		public static float fogEndDistance { get; set; } = 300f;

		public static Material skybox { get; set; }
	}

	public static class QualitySettings
	{
		static int level = 5;

		public static string[] names
		{
			get { return System.Enum.GetNames(typeof(QualityLevel)); }
		}

		public static QualityLevel currentLevel
		{
			get { return (QualityLevel)QualitySettings.level; }
			set { QualitySettings.level = (int)value; }
		}

		public static int GetQualityLevel()
		{
			return QualitySettings.level;
		}

		public static void SetQualityLevel(int index)
		{
			QualitySettings.level = Mathf.Clamp(index, 0, 5);
		}

		public static void SetQualityLevel(int index, bool applyExpensiveChanges)
		{
			QualitySettings.SetQualityLevel(index);
		}

		public static int masterTextureLimit { get; set; }

		public static float shadowDistance { get; set; } = 150f;

		public static int antiAliasing { get; set; }

		public static int vSyncCount { get; set; } = 1;

		public static int pixelLightCount { get; set; } = 4;

		public static float lodBias { get; set; } = 1f;
	}
}
