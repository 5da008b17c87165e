using UnityEngine;

// Sets the scene's fog for the level's fog type when the game camera starts.
public class FogConfiguration
{
	public static void FogConfigAccToLevelType (FogType type)
	{
		RenderSettings.fog = type != FogType.None;
		if (type == FogType.LB)
		{
			RenderSettings.fogColor = new Color(0.6f, 0.7f, 0.8f, 1f);
			RenderSettings.fogDensity = 0.007f;
		}
	}
}
