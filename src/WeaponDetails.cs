/*
 * Static lookups that read level settings from Constant.CSVConfigurationLoading and compute enemy
 * health for the current weapon. Each level entry is read at record 0: column 1 is the weapon
 * name, column 2 a "T" type code and column 3 a count. Enemy health is computed once, cached, and
 * returned until isEnemyHealthCalculated is cleared from outside.
 */
using System.Collections.Generic;
using UnityEngine;

////This class contains the detail about the weapons used in the game.
public class WeaponDetails
{
    ////the enum is defind as, 
    // bow =0
    // Armour=1
    // Spear=2
    // Catapult=3
    // for the purpose of catalouge making in CSV file
    // so any changes to the enum WeaponEnum defind need to be reflcted in CSV file path
    private enum WeaponEnum
    {
        Bow = 0,
        Armour = 1,
        Spear = 2,
        Catapult = 3
    }

    private static Dictionary<string, int> levelTable;

    /// <summary>
    /// "Bow" gives 0 and "Spear" gives 2. Any other text, including "Armour", gives 3. The match is
    /// exact and case-sensitive.
    /// </summary>
    public static int WeaponAccToLevel(int level)
    {
        if ((Constant.CSVConfigurationLoading[level][0][1]) == "Bow")
            return (int)WeaponEnum.Bow;
        if ((Constant.CSVConfigurationLoading[level][0][1]) == "Spear")
            return (int)WeaponEnum.Spear;
        return (int)WeaponEnum.Catapult;
    }

    /// <summary>
    /// Cache flag for enemiesHealth. It is public, so other code must clear it before health can be
    /// recomputed.
    /// </summary>
    public static bool isEnemyHealthCalculated = false;
    public static int enemyHealth;

    //now health of the enim is calculated based on current equiped weapon and power
    public static int enemiesHealth()
    {
        // If the weapon is none of the three handled below, enemyHealth keeps its earlier value
        // but is still marked as calculated.
        if (isEnemyHealthCalculated)
        {
            return enemyHealth;
        }

        if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Catapult)
        {

            // The cast truncates toward zero. For example, a base of 100 times a factor of 1.25
            // gives 125, and 1.5 times 3 gives 4.
            enemyHealth = (int)(CatapultSystem.enemiesHealth() * gunconfiguration.Damage_Cat);
        }
        else if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Bow)
        {
            enemyHealth = (int)(BowSystem.enemiesHealth() * gunconfiguration.FirePower_Bow);
        }
        else if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Spear)
        {
            enemyHealth = (int)(SpearSystem.enemiesHealth() * gunconfiguration.Damage_Sp);
        }
        isEnemyHealthCalculated = true;
        return enemyHealth;
    }
    /// <summary>
    /// Returns None for every level.
    /// </summary>
    public static FogType FogTypeAccordingToLevel(int level)
    {
        return FogType.None;
    }
    public static int TypeAccToLevel(int level)
    {
        // "T1" to "T19" map to 1 to 19. Any other text, such as "t1" or "T20", gives 0.
        switch (Constant.CSVConfigurationLoading[level][0][2])
        {
            case "T1":
                {
                    return 1;
                }
            case "T2":
                {
                    return 2;
                }
            case "T3":
                {
                    return 3;
                }
            case "T4":
                {
                    return 4;
                }
            case "T5":
                {
                    return 5;
                }
            case "T6":
                {
                    return 6;
                }
            case "T7":
                {
                    return 7;
                }
            case "T8":
                {
                    return 8;
                }
            case "T9":
                {
                    return 9;
                }
            case "T10":
                {
                    return 10;
                }
            case "T11":
                {
                    return 11;
                }
            case "T12":
                {
                    return 12;
                }
            case "T13":
                {
                    return 13;
                }
            case "T14":
                {
                    return 14;
                }
            case "T15":
                {
                    return 15;
                }
            case "T16":
                {
                    return 16;
                }
            case "T17":
                {
                    return 17;
                }
            case "T18":
                {
                    return 18;
                }
            case "T19":
                {
                    return 19;
                }
        }
        return 0;
    }
    public static int TypeCountAccToLevel(int level)
    {
        // int.Parse throws if column 3 is not a plain integer.
        int count = int.Parse(Constant.CSVConfigurationLoading[level][0][3]);
        return count;
    }
}
