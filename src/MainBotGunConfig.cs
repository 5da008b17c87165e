// The weapons of the main bot (the opponent of a match against the computer): GlobalScript fills
// them from the store's tables when the match is set up, and the damage receivers and the match
// info screen read them.
public class MainBotGunConfig
{
	public static float Accuracy_AR, fire_rate_AR, clip_size_AR, clamp_AR, range_AR, damage_AR;
	public static int ArmorIndex;
	public static float Damage_Sq, Health_Sq, Health_Arm;
	public static string Name_AR, Name_Sq, Name_Arm;
}
