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
		ownedBows.Clear();
		currentBow = null;
		for (int i = 0; i < bow_weapons.Length; i++)
		{
			Hashtable value = getItemProperties(bow_weapons[i], statsSjson);
			if ((bool)value["p"])
			{
				ownedBows.Add(bow_weapons[i]);
				if (i == GlobalScript.selectionGridBowInt)
					currentBow = bow_weapons[i];
			}
		}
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

	static int StepsToReach (string bow, int power)
	{
		for (int k = 0; k < totalUpgrades; k++)
		{
			if (GetUpgradedDamage(bow, k) >= power)
				return k;
		}
		return -1;
	}

	public static void BowController ()
	{
		weaponDetails.weaponNum = -1;
		if (currentBow == null)
			return;
		int lvlPower = System.Convert.ToInt32(Constant.CSVConfigurationLoading[GlobalScript.level][0][5]);
		if (gunconfiguration.FirePower_Bow >= lvlPower)
			return;
		string best = null;
		int bestSteps = totalUpgrades;
		foreach (string bow in ownedBows)
		{
			int steps = StepsToReach(bow, lvlPower);
			if (steps != -1 && (steps < bestSteps || (steps == bestSteps && bow == currentBow)))
			{
				best = bow;
				bestSteps = steps;
			}
		}
		if (best != null)
		{
			weaponDetails.popUpType = best == currentBow ? RecomType.Upgrade : RecomType.Switch;
			weaponDetails.weaponNum = System.Array.IndexOf(bow_weapons, best);
			return;
		}
		weaponDetails.popUpType = RecomType.Purchase;
		for (int i = 0; i < bow_weapons.Length; i++)
		{
			if (StepsToReach(bow_weapons[i], lvlPower) != -1)
			{
				weaponDetails.weaponNum = i;
				return;
			}
		}
	}

	public static float enemiesHealth ()
	{
		float rP = System.Convert.ToInt32(Constant.CSVConfigurationLoading[GlobalScript.level][0][5]);
		float damage = gunconfiguration.FirePower_Bow;
		float bottom = (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeFifteen
			|| PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSeventeen
			|| PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEighteen) ? 1f : 2f;
		if (damage >= rP)
			return bottom - (damage - rP) / damage;
		return bottom + (rP - damage) / rP;
	}
}
