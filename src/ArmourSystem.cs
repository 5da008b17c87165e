using UnityEngine;

// The player's armour, beside BowSystem, SpearSystem and CatapultSystem: getPlayerArmours keeps the
// health of the armour in hand once the gun configuration is set, and getEnemyWeaponDamage gives the
// single-player enemies' weapons their damage from it against the level's recommended armour health.
public class ArmourSystem
{
	private static float playerArmour;

	public static WeaponRecomDetails weaponDetails = new WeaponRecomDetails();

	public static void getPlayerArmours ()
	{
		playerArmour = gunconfiguration.Health_Arm;
	}

	// Column 6 of the level's first CSV row holds the recommended armour health: with that armour an
	// enemy's hit takes 10 hit points, with a stronger one less and with a weaker one more.
	public static float getEnemyWeaponDamage ()
	{
		float rA = System.Convert.ToInt32(Constant.CSVConfigurationLoading[GlobalScript.level][0][6]);
		return 10f * rA / playerArmour;
	}
}
