using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// The catapults of the store, beside BowSystem and SpearSystem: WeaponContainer reads the
// catapults the player owns, CatapultController recommends, before a level, the catapult to
// upgrade, switch to or buy when the one in hand falls short of the level's recommended power,
// and enemiesHealth scales the enemies' health by how far it falls short.
public class CatapultSystem : StoreItemProperties
{
	private static string[] catapult_weapons = new string[] {
		"Ca1", "Ca2", "Ca3", "Ca4"
	};
	private static int totalUpgrades = 6;
	private static List<string> ownedCatapults = new List<string>();
	private static string currentCatapult;

	public static WeaponRecomDetails weaponDetails = new WeaponRecomDetails();

	public static void WeaponContainer ()
	{
		ownedCatapults.Clear();
		currentCatapult = null;
		for (int i = 0; i < catapult_weapons.Length; i++)
		{
			Hashtable value = getItemProperties(catapult_weapons[i], statsSjson);
			if ((bool)value["p"])
			{
				ownedCatapults.Add(catapult_weapons[i]);
				if (i == GlobalScript.selectionGridCatapultInt)
					currentCatapult = catapult_weapons[i];
			}
		}
	}

	static int StepsToReach (string catapult, int power)
	{
		for (int k = 0; k < totalUpgrades; k++)
		{
			if (BowSystem.GetUpgradedDamage(catapult, k) >= power)
				return k;
		}
		return -1;
	}

	public static void CatapultController ()
	{
		weaponDetails.weaponNum = -1;
		if (currentCatapult == null)
			return;
		int lvlPower = System.Convert.ToInt32(Constant.CSVConfigurationLoading[GlobalScript.level][0][5]);
		if (gunconfiguration.Damage_Cat >= lvlPower)
			return;
		string best = null;
		int bestSteps = totalUpgrades;
		foreach (string catapult in ownedCatapults)
		{
			int steps = StepsToReach(catapult, lvlPower);
			if (steps != -1 && (steps < bestSteps || (steps == bestSteps && catapult == currentCatapult)))
			{
				best = catapult;
				bestSteps = steps;
			}
		}
		if (best != null)
		{
			weaponDetails.popUpType = best == currentCatapult ? RecomType.Upgrade : RecomType.Switch;
			weaponDetails.weaponNum = System.Array.IndexOf(catapult_weapons, best);
			return;
		}
		weaponDetails.popUpType = RecomType.Purchase;
		for (int i = 0; i < catapult_weapons.Length; i++)
		{
			if (StepsToReach(catapult_weapons[i], lvlPower) != -1)
			{
				weaponDetails.weaponNum = i;
				return;
			}
		}
	}

	public static float enemiesHealth ()
	{
		float rP = System.Convert.ToInt32(Constant.CSVConfigurationLoading[GlobalScript.level][0][5]);
		float damage = gunconfiguration.Damage_Cat;
		float bottom = (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeFifteen
			|| PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSeventeen
			|| PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEighteen) ? 1f : 2f;
		if (damage >= rP)
			return bottom - (damage - rP) / damage;
		return bottom + (rP - damage) / rP;
	}
}
