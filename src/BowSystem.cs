using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// The bows of the store, beside SpearSystem and CatapultSystem: WeaponContainer reads the bows
// the player owns, BowController recommends, before a level, the bow to upgrade, switch to or buy
// when the one in hand falls short of the level's recommended power, and enemiesHealth scales the
// enemies' health by how far it falls short. The stat readers also serve the main bot's set-up
// (its bow, squad and armour).
public class BowSystem : StoreItemProperties
{
	private static string[] bow_weapons = new string[] {
		"B1", "B2", "B3", "B4", "B5", "B6", "B7", "B8", "B9", "B10"
	};
	private static int totalUpgrades = 6;
	private static List<string> ownedBows = new List<string>();
	private static string currentBow;

	public static WeaponRecomDetails weaponDetails = new WeaponRecomDetails();

	public static void WeaponContainer ()
	{
		currentBow = ReadOwned(bow_weapons, GlobalScript.selectionGridBowInt, ownedBows);
	}

	// Fills owned with the weapons bought and gives the one in hand (null when it is not owned).
	internal static string ReadOwned (string[] weapons, int selected, List<string> owned)
	{
		owned.Clear();
		string current = null;
		for (int i = 0; i < weapons.Length; i++)
		{
			Hashtable value = getItemProperties(weapons[i], statsSjson);
			if ((bool)value["p"])
			{
				owned.Add(weapons[i]);
				if (i == selected)
					current = weapons[i];
			}
		}
		return current;
	}

	static int GetStat (string filename, string stat, int selectedLevel)
	{
		TextAsset file = Resources.Load("TextFiles/" + filename, typeof(TextAsset)) as TextAsset;
		ArrayList steps = (ArrayList)MiniJsonExtensions.hashtableFromJson(file.text)[stat];
		return int.Parse(((Hashtable)steps[selectedLevel])["value"].ToString());
	}

	public static int GetUpgradedDamage (string filename, int selectedLevel)
	{
		return GetStat(filename, "FirePower", selectedLevel);
	}

	public static int GetSquadEnemyDamage (string filename, int selectedLevel)
	{
		return GetStat(filename, "FirePower", selectedLevel);
	}

	public static int GetSquadEnemyHealth (string filename, int selectedLevel)
	{
		return GetStat(filename, "Health", selectedLevel);
	}

	public static int GetArmorOpponent (string filename, int selectedLevel)
	{
		return GetStat(filename, "Health", selectedLevel);
	}

	static int StepsToReach (string weapon, int power)
	{
		for (int k = 0; k < totalUpgrades; k++)
		{
			if (GetUpgradedDamage(weapon, k) >= power)
				return k;
		}
		return -1;
	}

	public static void BowController ()
	{
		Recommend(weaponDetails, bow_weapons, ownedBows, currentBow, gunconfiguration.FirePower_Bow);
	}

	// Before a level: the owned weapon that reaches the level's recommended power in the fewest
	// upgrades (the one in hand on a tie), else the first one in the store that can reach it.
	internal static void Recommend (WeaponRecomDetails details, string[] weapons, List<string> owned, string current, float power)
	{
		details.weaponNum = -1;
		if (current == null)
			return;
		int lvlPower = System.Convert.ToInt32(Constant.CSVConfigurationLoading[GlobalScript.level][0][5]);
		if (power >= lvlPower)
			return;
		string best = null;
		int bestSteps = totalUpgrades;
		foreach (string weapon in owned)
		{
			int steps = StepsToReach(weapon, lvlPower);
			if (steps != -1 && (steps < bestSteps || (steps == bestSteps && weapon == current)))
			{
				best = weapon;
				bestSteps = steps;
			}
		}
		if (best != null)
		{
			details.popUpType = best == current ? RecomType.Upgrade : RecomType.Switch;
			details.weaponNum = System.Array.IndexOf(weapons, best);
			return;
		}
		details.popUpType = RecomType.Purchase;
		for (int i = 0; i < weapons.Length; i++)
		{
			if (StepsToReach(weapons[i], lvlPower) != -1)
			{
				details.weaponNum = i;
				return;
			}
		}
	}

	public static float enemiesHealth ()
	{
		return HealthFactor(gunconfiguration.FirePower_Bow);
	}

	// How much of their base health the enemies get for the weapon's damage against the level's
	// recommended power: more when it falls short, less when it exceeds it.
	internal static float HealthFactor (float damage)
	{
		float rP = System.Convert.ToInt32(Constant.CSVConfigurationLoading[GlobalScript.level][0][5]);
		float bottom = (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeFifteen
			|| PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSeventeen
			|| PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEighteen) ? 1f : 2f;
		if (damage >= rP)
			return bottom - (damage - rP) / damage;
		return bottom + (rP - damage) / rP;
	}
}
