/*
 * Builds the player's owned spear list from store data. Against the level's recommended power from
 * the configuration CSV, it decides whether to suggest upgrading the current spear, switching to
 * another owned one, or buying a new type, and writes that into weaponDetails. Damage per upgrade
 * level comes from each weapon's JSON text asset. enemiesHealth scales enemy health from the gap
 * between current spear damage and the recommendation. WeaponContainer must run first, because it
 * fills bow_types, spear_weapon and currentWeapon.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
/// <summary>
/// Spear system.
/// </summary>
public class SpearSystem : StoreItemProperties {
	/// <summary>
	/// Instances of SpearWeapon
	/// </summary>
	private static SpearWeapon currentWeapon;
	private static SpearWeapon switchedWeapon;

	private static string switchedWeaponX;
	
	/// <summary>
	/// The recommanded power.
	/// </summary>
	private static int recommandedPower;


	/// <summary>
	/// Switch flag.
	/// </summary>
	public static bool switchWeapon = false;
	/// <summary>
	/// Upgrade flag.
	/// </summary>
	public static bool upgradeWeapon = false;
	/// <summary>
	/// Purchase flag.
	/// </summary>
	public static bool purchaseWeapon = false;
	
	/// <summary>
	/// The power _current weapon.
	/// </summary>
	private static float damageOfCurrentWeapon = 0.0f;
	ArrayList upgradeRecord;
	
	private static int currentUpgradedValue;
	private static int previousUpgradedValue;
	private static int currentWeaponIndex;
	private static string switchedWeaponName;
	private static int totalUpgrades = 6;
	private	static int currentWeaponUpgradeValue = -1;
	/// <summary>
	/// Maps each owned weapon type to the lowest upgrade level whose damage meets the
	/// recommendation. ResetProperties clears it after each SpearController run, since Add throws
	/// on a key already present.
	/// </summary>
	private static Dictionary<string, int> upgradedValueAfterUpgrdation = new Dictionary<string, int>();
	private static int firstRecomFound = -1;
	/// <summary>
	/// The spear weapons.
	/// </summary>
	private static string[] spear_weapons = new string[] {
		"Sp1", "Sp2","Sp3","Sp4","Sp5"
	};
	/// <summary>
	/// File names of the spear types
	/// </summary>
	private static ArrayList bow_types = new ArrayList();
	/// <summary>
	/// Array to store objects of SpearWeapon
	/// </summary>
	private static SpearWeapon[] spear_weapon = new SpearWeapon[spear_weapons.Length];

	/// <summary>
	/// Number of owned spears stored in spear_weapon, which is filled from index 0 upward. Its
	/// indexes need not match bow_types, and slots past count stay null.
	/// </summary>
	private static int count;
	private static int currentUpgradedLevelOfWeapon;
	
	/// <summary>
	/// The r p.
	/// </summary>
	private static int rP;

	public static WeaponRecomDetails weaponDetails = new WeaponRecomDetails();
	
	/// <summary>
	/// Weapons the container.
	/// </summary>
	public static void WeaponContainer() {
		/// Initialization of local variables
		string[] store_tags = new string[] {
			"FirePower", "ReloadTime", "QuiverSize", "VisionTime", "Health"	
		};
		count = 0;
		// Cleared so repeated calls rebuild the list. bow_types receives every spear's file name
		// in spear_weapons order, owned or not.
		bow_types.Clear();
		
		
		for (int i = 0; i < spear_weapons.Length; i++) {
			Hashtable value = getItemProperties(spear_weapons[i], store_tags);
			string fileName = value ["filename"].ToString ();
			bow_types.Add (fileName);
			// Only weapons flagged p get a SpearWeapon. QuiverSize, FirePower and Health fill
			// accuracy, damage and fireRate in that order, so a weapon's damage is its FirePower
			// value.
			if(((bool)value["p"]))
			{
				int capacity = int.Parse (value [store_tags [2]].ToString ());
				int accuracy = int.Parse (value [store_tags [0]].ToString ());
				int health = int.Parse (value[store_tags[4]].ToString());

				spear_weapon[count++] = SpearWeapon.setAndCreateWeapon (capacity, accuracy, health, fileName);
				currentUpgradedLevelOfWeapon = AppPrefsNew.GetInt(GlobalScript.playerId+spear_weapons[i]+StoreItemProperties.getShortName("FirePower")+"LS",0);
				// currentWeapon is left as it was if the selected spear is not owned.
				// SpearController returns early while it is null.
				if(i == GlobalScript.selectionGridSpearInt) currentWeapon = spear_weapon[count-1];
			}
		}
	}


	public static int GetUpgradedDamage (string filename, int selectedLevel)
	{
		// Loads the weapon's JSON from Resources/TextFiles and returns the value field of entry
		// selectedLevel in its FirePower array. Levels are 0-based.
		TextAsset recomFile = Resources.Load ("TextFiles/" + filename, typeof(TextAsset)) as TextAsset;
		string jsonText = recomFile.text;
		Hashtable hashtable = MiniJsonExtensions.hashtableFromJson (jsonText);
		
		Hashtable hashtableProperties = new Hashtable ();
		ArrayList keys = (ArrayList)hashtable ["FirePower"];
		
		int upgradedAccValue = int.Parse (((Hashtable)keys [selectedLevel]) ["value"].ToString ());
		return upgradedAccValue;
	}
	
	/// <summary>
	/// Level the recommendation.
	/// </summary>
	public static void SpearController() {
		firstRecomFound = -1;
		weaponDetails.weaponNum = -1;
		if(currentWeapon==null)
			return;
		// Recommended power, read from column 5 of the first row of the level's CSV configuration.
		int lvlPower = System.Convert.ToInt32(Constant.CSVConfigurationLoading[GlobalScript.level][0][5]);
		
		damageOfCurrentWeapon = currentWeapon.damage;

		for(int j=0;j<count;j++){
			if(spear_weapon[j].damage ==  currentWeapon.damage){
				currentWeaponIndex = j;
				break;
			}
		}
		if (damageOfCurrentWeapon < lvlPower) {
			
			for(int i=0;i<count;i++) { 
				int upgradedValue;
				// For each owned weapon, k becomes the first upgrade level (0 to 5) that reaches
				// lvlPower. For example, level damages 20, 30, 45 against lvlPower 40 record k =
				// 2. A weapon with no such level adds no entry.
				for(int k=0;k<totalUpgrades;k++){

					upgradedValue = GetUpgradedDamage(spear_weapon[i].weaponType, k);
					if(upgradedValue>=lvlPower){
						upgradedValueAfterUpgrdation.Add(spear_weapon[i].weaponType, k);
						currentUpgradedValue = k;
						if(firstRecomFound==-1)
							firstRecomFound = 0;
						if(string.Compare(currentWeapon.weaponType,spear_weapon[i].weaponType)==0)
						{
							currentWeaponUpgradeValue = k;
						}
						break;
					}
				}
				// previousUpgradedValue ends holding the smallest level recorded across all owned
				// weapons.
				if(firstRecomFound==0){
					firstRecomFound=1;
					previousUpgradedValue = currentUpgradedValue;
				}
				else{
					if(currentUpgradedValue <previousUpgradedValue)
					{
						previousUpgradedValue = currentUpgradedValue;
					}	
				}
				
			}
			// No owned weapon can reach the power, so a purchase is suggested. The file list is
			// scanned at indexes 0, 2, 4 for the first type with any level reaching lvlPower.
			// weaponNum stays -1 if none does.
			if(upgradedValueAfterUpgrdation.Count==0)
			{
				purchaseWeapon = true;
				weaponDetails.popUpType = RecomType.Purchase;
				weaponDetails.weaponNum = -1;
				//Purchase a new weapon
				bool lvlFound = false;
				for(int x = 0; x < bow_types.Count; x+=2) {
					for(int l=0;l<totalUpgrades;l++){
						int upgradedAccValue = GetUpgradedDamage(bow_types[x].ToString(), l);
						if(upgradedAccValue >= lvlPower) {
							lvlFound = true;
							weaponDetails.weaponNum = x;
							break;
						}
					}
					if(lvlFound) {
						break;
					}
				}
			}
			else{
				// Picks the first weapon, in dictionary enumeration order, whose needed level
				// equals the minimum. On a tie, that order decides.
				foreach(string wName in upgradedValueAfterUpgrdation.Keys)
				{
					if(upgradedValueAfterUpgrdation[wName]==previousUpgradedValue)
					{
						switchedWeaponX = wName;
						break;
					}
				}
				// An upgrade is suggested if that weapon is the one in use, otherwise a switch.
				// weaponNum is the weapon's position in bow_types.
				if(string.Compare(currentWeapon.weaponType,switchedWeaponX)==0)
				{
					upgradeWeapon = true;
					weaponDetails.popUpType = RecomType.Upgrade;
					weaponDetails.weaponNum = bow_types.IndexOf(currentWeapon.weaponType);
				}
				else{
					switchedWeaponName = (string)switchedWeaponX;
					
					switchWeapon = true;
					weaponDetails.popUpType = RecomType.Switch;
					weaponDetails.weaponNum = bow_types.IndexOf(switchedWeaponName);
				}
				
			}
		}
		// Clears the switch, upgrade and purchase flags before returning. Callers read the outcome
		// from weaponDetails, which is not reset.
		ResetProperties();
	}

	/// <summary>
	/// Returns a health multiplier from the current spear damage d and the recommended power rP.
	/// When d &gt;= rP it is base minus (d - rP)/d; otherwise it is base plus (rP - d)/rP. The base
	/// is 2, or 3 in the last branch, and 1 lower for types Fifteen, Seventeen and Eighteen. For
	/// example, d = 50 and rP = 40 give 1.8; d = 30 and rP = 40 give 2.25, or 3.25 in the last
	/// branch.
	/// </summary>
	public static float enemiesHealth()														//static method to determine health of enemies
	{
		rP = System.Convert.ToInt32(Constant.CSVConfigurationLoading[GlobalScript.level][0][5]);
		
		Debug.Log ("recomended value "+rP);
		
		damageOfCurrentWeapon = gunconfiguration.Damage_Sp;
		
		Debug.Log ("current value "+damageOfCurrentWeapon);
		float multiplier;
		if (damageOfCurrentWeapon >= rP) {							//reduce health as player has better weapon
			multiplier = (damageOfCurrentWeapon - rP) / damageOfCurrentWeapon;
			Debug.Log("return here 2  "+multiplier);
			
			if(PlayGameType.singlePlayGameType == SinglePlayGameType.TypeFifteen || 
			   PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSeventeen || 
			   PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEighteen)
			{
				return 1.0f-multiplier;
			}
			else
			{
				return 2.0f-multiplier;
			}
		} else if ((weaponValue(rP) - weaponValue((int)damageOfCurrentWeapon))<5) {			// if very small difference
			multiplier =  (rP - damageOfCurrentWeapon) / rP;
			Debug.Log("return here 3"+multiplier);
			
			if(PlayGameType.singlePlayGameType == SinglePlayGameType.TypeFifteen || 
			   PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSeventeen || 
			   PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEighteen)
			{
				return 1.0f+multiplier;
			}
			else
			{
				return 2.0f+multiplier;
			}
		}
		else if(!minimumDamageAmongThem())											// if no recommeded weapon upgraded value is 3 less than recomended value
		{
			multiplier =  (rP - damageOfCurrentWeapon) / rP;
			Debug.Log("return here 3 new"+multiplier);
			
			if(PlayGameType.singlePlayGameType == SinglePlayGameType.TypeFifteen || 
			   PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSeventeen || 
			   PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEighteen)
			{
				return 1.0f+multiplier;
			}
			else
			{
				return 2.0f+multiplier;
			}
		}
		else {															//if greater than 3 difference between recommended 
			multiplier = (rP - damageOfCurrentWeapon) / rP;
			Debug.Log("return here 4");
			
			if(PlayGameType.singlePlayGameType == SinglePlayGameType.TypeFifteen || 
			   PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSeventeen || 
			   PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEighteen)
			{
				return 2.0f+multiplier;
			}
			else
			{
				return 3.0f+multiplier;
			}
		}
	}
	
	/// <summary>
	/// Returns false if the current damage reaches the damage at any of the 4 positions just below
	/// rP's position. When that position is above 12, it also checks position - i - 6 for i from
	/// position%6 up to 4. For example, position 14 checks 6, 5 and 4, and a multiple of 6 skips
	/// this second check. Otherwise it returns true.
	/// </summary>
	static bool minimumDamageAmongThem()
	{
		bool returnValue = false;
		for (int i=1; i<5;i++) {
				if(damageOfCurrentWeapon>=DamageValue(weaponValue(rP)-i)) {
					returnValue = true;
					break;
				}
		}
		
		if (returnValue) return false;
		
		if(weaponValue(rP)>2*totalUpgrades)
		{
			for (int i = weaponValue(rP)%totalUpgrades; i>0 && i<5; i++) {
					if(damageOfCurrentWeapon>=DamageValue(weaponValue(rP)-i-totalUpgrades)) {
						returnValue = true;
						break;
					}
			}
		}
		
		if (returnValue) return false;
		
		return true;
	}

	static int DamageValue(int number)
	{
		// Inverse of weaponValue. Position number maps to file (number-1)/6 and level
		// (number-1)%6, so 9 gives file 1, level 2. The 6 matches totalUpgrades.
		return GetUpgradedDamage(bow_types[(number-1)/6].ToString(),(number-1)%6);
	}
	
	static int weaponValue(int value)			//Weapon Value and index type change
	{
		// Returns the 1-based position of the first level whose damage equals value exactly,
		// counting 6 levels per file in bow_types order. A match at file 1, level 2 gives 9. With
		// no exact match, it returns the total number of levels.
		bool found = false;
		int upgradedAccValue = 0;
		int index = 0;
		for (int i =0; i < bow_types.Count; i++) {
			upgradedAccValue = 0;
			for (int j = 0; j < totalUpgrades; j++) {
				upgradedAccValue = GetUpgradedDamage(bow_types[i].ToString(), j);
				index++;
				if(upgradedAccValue== value) {found = true;break;}
			}
			if(found)break;
		}	
		Debug.Log("powervalue of "+value+" is "+index);
		return index;
	}

	/// <summary>
	/// Resets the properties.
	/// </summary>
	public static void ResetProperties() {
		switchedWeaponX = string.Empty;
		switchWeapon = false;
		upgradeWeapon = false;
		purchaseWeapon = false;
		damageOfCurrentWeapon = 0.0f;
		currentUpgradedValue = 0;
		previousUpgradedValue = 0;
		currentWeaponUpgradeValue = -1;
		upgradedValueAfterUpgrdation.Clear();
		currentWeaponIndex = 0;
		switchedWeaponName = string.Empty;
	}
}
/// <summary>
/// Spear weapon.
/// </summary>
public class SpearWeapon
{
	private int s_accuracy;
	private int s_damage;
	private int s_fireRate;
	private string s_weapon_type;
	/// <summary>
	/// Grabs the accuracy.
	/// </summary>
	/// <value>
	/// The accuracy.
	/// </value>
	public float accuracy
	{
		get { return s_accuracy; }
	}
	/// <summary>
	/// Grabs the damage.
	/// </summary>
	/// <value>
	/// The damage.
	/// </value>
	public float damage
	{
		get { return s_damage; }
	}
	/// <summary>
	/// Grabs the fire rate
	/// </summary>
	public float fireRate
	{
		get { return s_fireRate; }
	}
	/// <summary>
	/// Grabs the type of the weapon.
	/// </summary>
	/// <value>
	/// The type of the weapon.
	/// </value>
	public string weaponType
	{
		get { return s_weapon_type; }
	}
	
	/// <summary>
	/// Creates the weapon.
	/// </summary>
	/// <returns>
	/// The weapon.
	/// </returns>
	public static SpearWeapon setAndCreateWeapon(int accuracy, int damage, int fire_rate, string weapon_type)
	{
		// The only way to build a SpearWeapon. Its values cannot change afterwards, since the
		// properties have no setters.
		return new SpearWeapon() {
			s_accuracy = accuracy,
			s_damage = damage,
			s_fireRate = fire_rate,
			s_weapon_type = weapon_type
		};
	}
}
