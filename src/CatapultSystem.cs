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
	private static List<string> ownedCatapults = new List<string>();
	private static string currentCatapult;

	public static WeaponRecomDetails weaponDetails = new WeaponRecomDetails();

	public static void WeaponContainer ()
	{
		currentCatapult = BowSystem.ReadOwned(catapult_weapons, GlobalScript.selectionGridCatapultInt, ownedCatapults);
	}

	public static void CatapultController ()
	{
		BowSystem.Recommend(weaponDetails, catapult_weapons, ownedCatapults, currentCatapult, gunconfiguration.Damage_Cat);
	}

	public static float enemiesHealth ()
	{
		return BowSystem.HealthFactor(gunconfiguration.Damage_Cat);
	}
}
