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

	public enum QualityLevel
	{
		Fastest,
		Fast,
		Simple,
		Good,
		Beautiful,
		Fantastic
	}

	/// <summary>
	/// This LensFlare has no members, unlike Unity's, which has flare, brightness and color.
	/// </summary>
	public class LensFlare : Behaviour
	{
	}

	public class Light : Behaviour
	{
		public LightType type { get; set; } = LightType.Point;

		public Color color { get; set; } = Color.white;

		public float intensity { get; set; } = 1f;

		public int cullingMask { get; set; } = -1;
	}

	public static class RenderSettings
	{
		public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1f);

		public static UnityEngine.Rendering.AmbientMode ambientMode { get; set; }

		public static Color ambientSkyColor { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1f);

		public static Color ambientEquatorColor { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1f);

		public static Color ambientGroundColor { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1f);

		public static bool fog { get; set; }

		public static Color fogColor { get; set; } = new Color(0.5f, 0.5f, 0.5f, 1f);

		public static float fogDensity { get; set; } = 0.01f;
	}

	public static class QualitySettings
	{
		static int level = 5;

		public static QualityLevel currentLevel
		{
			get { return (QualityLevel)QualitySettings.level; }
			set { QualitySettings.level = (int)value; }
		}

		public static int masterTextureLimit { get; set; }

		public static float shadowDistance { get; set; } = 150f;
	}
}
