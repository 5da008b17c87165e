/*
 * Converts the player's game state to and from the JSON exchanged with the server. GetDeviceData
 * reads many GlobalScript fields into one Hashtable and serializes it, clearing a few one-shot
 * values once they are in the payload. SetDeviceData parses a reply and writes each key it finds
 * back into GlobalScript and AppPrefsNew, then calls GlobalScript.loaddata. Each get/set pair uses
 * the same text format: comma-joined stat strings, dot-joined purchase flags and "T0"/"T1" timer
 * tables. setEpisodes, setMissions and SaveProfileData handle separate payloads and raise
 * GlobalScript flags that tell other code the data has arrived.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Text;

// Class that handles data received/to be sent from/to the server
public class ServerDataParser
{
	#region Variables

	private string[] stats = { "FirePower", "ReloadTime", "QuiverSize", "VisionTime", "Health" };

	public static string showvideo = null;
	/// <summary>
	/// Energy timer value for the next upload; -1 means nothing to report, and GetDeviceData puts
	/// it back to -1 after each send.
	/// </summary>
	public static int energyTimer = -1;
    /// <summary>
    /// Last "engTm" value parsed from a server reply; it is kept apart from energyTimer so an
    /// incoming value is not sent back on the next upload.
    /// </summary>
    public static int energyTimerFmServer = -1;
	/// <summary>
	/// Energy from the server's "PlayerVal.Energy". It is stored here rather than in
	/// GlobalScript.energy; 8 is the value before any reply has been parsed.
	/// </summary>
	public static int energyOnStart = 8;

	/// <summary>
	/// Raw dot-joined episode string from the last setEpisodes call, or its built-in default when
	/// the server sent none.
	/// </summary>
	private static string epData = string.Empty;

	#endregion

	#region Public Functions

	

	/// <summary>
	/// Builds the upload payload. The engTm, nwp and awd entries are sent once: each source value
	/// is reset or cleared after being added, so a second call without new activity sends -1, 0 and
	/// no awd key.
	/// </summary>
	public static string GetDeviceData ()
	{
		Hashtable newDeviceData = new Hashtable ();
		// Power-ups in hand
		newDeviceData.Add ("IHI", getInHandItems ());
		// Experience
		newDeviceData.Add ("ExpVal", getExpValue ());
		// Player
		newDeviceData.Add ("PlayerVal", getPlayerValue ());
		// TIMERS
		newDeviceData.Add ("Timers", getTimers ());

		// ENERGY Timer
		newDeviceData.Add ("engTm", energyTimer);
		// Reset so the same timer value is not reported twice.
		energyTimer= -1;

		// N.W.P.
		newDeviceData.Add ("nwp", GlobalScript.nwp);
		// Cleared for the same reason; the server receives each accumulated count only once.
		GlobalScript.nwp = 0;
			
		// purchased state
		newDeviceData.Add ("ip", getPurchasedStatus ());


		// Weapons

		newDeviceData.Add ("w1", getBow ("B", 10));
		// Weapon type indexes are 0 bow, 1 armor, 2 spear, 3 catapult and 4 squad. The lengths
		// here (10, 5, 4, 10, 10) set how many slots each list carries, and the matching
		// purchasedWeaponValues row must have at least that many entries.
		newDeviceData.Add ("w2", getSpear ("Sp", 5));
		newDeviceData.Add ("w3", getCat ("Ca", 4));
		newDeviceData.Add ("w4", getArmor ("Ar", 10));
		newDeviceData.Add ("w5", getSquad ("Sq", 10));

		Debug.Log (">> GlobalScript.awardCollected <<" + GlobalScript.awardCollected);
		// The award flag goes out as awd=2 and is cleared at once, so it is reported in one
		// payload only.
		if (GlobalScript.awardCollected) {
			Debug.Log (">> SENDING ..AWD <<");
			newDeviceData.Add ("awd", 2);

			GlobalScript.awardCollected = false;
		}

		return MiniJsonExtensions.toJson (newDeviceData);
	}


	/// <summary>
	/// Applies a server reply. Each section runs only when its key is present, so partial replies
	/// leave the other state alone. Order matters: "IHI" sets rockets and grenades, and "PlayerVal"
	/// then overwrites them from Elixir and Lightning. "ip" refreshes purchasedWeaponValues before
	/// the weapon setters read it to find the equipped slot.
	/// </summary>
	public static void SetDeviceData (string sample)
	{
		Hashtable newDeviceData = sample.hashtableFromJson ();
		// Malformed JSON returns early, so nothing is changed and loaddata is not called.
		if (newDeviceData == null) {
			return;
		}

		// Power-ups in hand
		if (newDeviceData.ContainsKey ("IHI")) {
			setInHandItems (newDeviceData ["IHI"].ToString ());
		}
		// Experience
		if (newDeviceData.ContainsKey ("ExpVal")) {
			setExpValue ((Hashtable)newDeviceData ["ExpVal"]);
		}
		// Player
		if (newDeviceData.ContainsKey ("PlayerVal")) {
			setPlayerValue ((Hashtable)newDeviceData ["PlayerVal"]);
		}
		// TIMERS
		if (newDeviceData.ContainsKey ("Timers")) {
			setTimers ((Hashtable)newDeviceData ["Timers"]);
		}


		if (newDeviceData.ContainsKey("engTm")) {
			// Parsed through the string form, so both "12" and the number 12 are accepted; a
			// fractional value would make Int32.Parse throw.
			energyTimerFmServer = Int32.Parse (newDeviceData ["engTm"].ToString ());
		}
			
		//isShow
		if (newDeviceData.ContainsKey ("isShow")) {
			showvideo = newDeviceData ["isShow"].ToString ();

			// Only the exact lowercase string "yes" starts ad initialization, and only when the ad
			// singleton already exists.
			if (showvideo == "yes") {
				if (EvnoRenAds.Instance)
					EvnoRenAds.Instance.Initialize ();
			}
		}

		// OFFERS
		if (newDeviceData.ContainsKey ("od")) {
			setOfferValues ((Hashtable)newDeviceData ["od"]);
		}

		// IN APP VALUES
		if (newDeviceData.ContainsKey ("ia")) {
			setInAppDataValues ((ArrayList)newDeviceData ["ia"]);
		}

		// IN APP VALUES Discount
		if (newDeviceData.ContainsKey ("iad")) {
			setInAppDataValuesDiscount ((ArrayList)newDeviceData ["iad"]);
		}

		// WEEKEND REWARD
		if (newDeviceData.ContainsKey ("event")) {
			// event 1 builds the info popup text and event 0 checks for a reward to collect. Any
			// other integer only logs. A non-integer value throws.
			if (int.Parse (newDeviceData ["event"].ToString ()) == 1) {
				SetWeekendRewardInfoPopUp (newDeviceData);
			} else if (int.Parse (newDeviceData ["event"].ToString ()) == 0) {
				SetWeekendRewardCollectPopUp (newDeviceData);
			} else {
				Debug.Log ("...EVENT HAS CLOSED/REWARD COLLECTED...");
			}
		}

		//PurchasedStatus
		if (newDeviceData.ContainsKey ("ip")) {
			setPurchasedStatus ((ArrayList)newDeviceData ["ip"]);
		}

		// TOURNAMENT
		if (newDeviceData.ContainsKey ("td")) {
			setTournamentData ((ArrayList)newDeviceData ["td"]);
		}

		if (newDeviceData.ContainsKey("dt")) {
			GlobalScript.downTime = int.Parse (newDeviceData ["dt"].ToString ());
		}

		if (newDeviceData.ContainsKey("dm")) {
			GlobalScript.downMessage = newDeviceData ["dm"].ToString ();
		}
		// This check runs even when the reply had no "dt", so a positive downTime from an earlier
		// reply shows the maintenance popup again.
		if (GlobalScript.downTime > 0) {
			GlobalScript.instance.ShowMaintenancePopUp ();
		}

		// Weapons

		if (newDeviceData.ContainsKey ("w1")) {
			setBow ("B", (ArrayList)newDeviceData ["w1"]);
		}

		if (newDeviceData.ContainsKey ("w2")) {
			setSpear ("Sp", (ArrayList)newDeviceData ["w2"]);
		}

		if (newDeviceData.ContainsKey ("w3")) {
			setCat ("Ca", (ArrayList)newDeviceData ["w3"]);
		}

		if (newDeviceData.ContainsKey ("w4")) {
			setArmor ("Ar", (ArrayList)newDeviceData ["w4"]);
		}

		if (newDeviceData.ContainsKey ("w5")) {
			setSquad ("Sq", (ArrayList)newDeviceData ["w5"]);
		}

		// Runs after every section has been applied, including when the reply had none of the
		// known keys.
		GlobalScript.loaddata ();
	}

	/// <summary>
	/// The list holds coin entries in its first half and gem entries in its second half. With 6
	/// items, coins take indexes 0–2 and gems take 3–5. With 7 items, each array gets 3 entries and
	/// the seventh appears only in inAppValuesArray, which keeps the whole list in order.
	/// </summary>
	static void setInAppDataValues (ArrayList json)
	{
		GlobalScript.inAppCoinsArray = new string[json.Count / 2];
		GlobalScript.inAppGemsArray = new string[json.Count / 2];
		for (int i = 0; i < json.Count / 2; i++) {
			GlobalScript.inAppCoinsArray [i] = json [i].ToString ();
			GlobalScript.inAppGemsArray [i] = json [(json.Count / 2) + i].ToString ();
		}

		GlobalScript.inAppValuesArray = new string[json.Count];
		for (int i = 0; i < json.Count; i++) {
			GlobalScript.inAppValuesArray [i] = json [i].ToString ();
		}
	}


	/// <summary>
	/// Copies the discount list as strings and then sets the flag that marks in-app data as
	/// received. The flag is set only here, not in setInAppDataValues.
	/// </summary>
	static void setInAppDataValuesDiscount (ArrayList json)
	{
		GlobalScript.inAppValuesArrayDis = new string[json.Count];	

		for (int i = 0; i < json.Count; i++) {
			GlobalScript.inAppValuesArrayDis [i] = json [i].ToString ();
		}
		GlobalScript._gotInAppDataFromServer = true;
	}

	/// <summary>
	/// All fourteen keys must be present. A missing key makes the indexer return null and ToString
	/// throw, and that stops SetDeviceData partway. Fields assigned before the failure keep their
	/// new values.
	/// </summary>
	static void setOfferValues (Hashtable offers)
	{
		// Power-Up Pack
		GlobalScript.pkId = Int32.Parse (offers ["pkId"].ToString ());
		GlobalScript.pDisc = Int32.Parse (offers ["pDisc"].ToString ());
		GlobalScript.pEnd = Int32.Parse (offers ["pEnd"].ToString ());
		// Items
		GlobalScript.itId = Int32.Parse (offers ["itId"].ToString ());
		GlobalScript.itDisc = Int32.Parse (offers ["itDisc"].ToString ());
		GlobalScript.itEnd = Int32.Parse (offers ["itEnd"].ToString ());
		// Natinve store items
		GlobalScript.putp = offers["putp"].ToString ();
		GlobalScript.wptp = Int32.Parse (offers["wptp"].ToString ());
		GlobalScript.itNo = Int32.Parse (offers["itNo"].ToString ());

		GlobalScript.iano = Int32.Parse (offers ["iaNo"].ToString ());
		GlobalScript.actualPrice = Int32.Parse (offers ["act"].ToString ());
		GlobalScript.disprice = Int32.Parse (offers ["disp"].ToString ());
		GlobalScript.c = Int32.Parse (offers ["c"].ToString ());
		GlobalScript.g = Int32.Parse (offers ["g"].ToString ());

		GlobalScript.on = offers ["on"].ToString ();
		GlobalScript.wn = offers ["wn"].ToString ();
	}

	/// <summary>
	/// Produces seven comma-separated integers in a fixed order: rockets, grenades, then the
	/// selected slot for bow, spear, catapult, armor and squad. setInHandItems reads the same
	/// positions.
	/// </summary>
	static string getInHandItems ()
	{
		string items = string.Empty;
		items = string.Concat (
			items,
			string.Empty,
			GlobalScript.rockets,
			",",
			GlobalScript.grenades,
			",",
			GlobalScript.selectionGridBowInt,
			",",
			GlobalScript.selectionGridSpearInt,
			",",
			GlobalScript.selectionGridCatapultInt,
			",",
			GlobalScript.selectionGridArmorInt,
			",",
			GlobalScript.selectionGridSquadInt,
			string.Empty
		);
		return items;
	}

	static void setInHandItems (string item)
	{
		// There must be at least seven fields and each must be an integer. Fewer fields throw
		// IndexOutOfRangeException after the earlier fields have already been assigned.
		string[] itemSplit = item.Split (',');
		GlobalScript.rockets = Int32.Parse (itemSplit [0]);
		GlobalScript.grenades = Int32.Parse (itemSplit [1]);
		GlobalScript.selectionGridBowInt = Int32.Parse (itemSplit [2]);
		GlobalScript.selectionGridSpearInt = Int32.Parse (itemSplit [3]);
		GlobalScript.selectionGridCatapultInt = Int32.Parse (itemSplit [4]);
		GlobalScript.selectionGridArmorInt = Int32.Parse (itemSplit [5]);
		GlobalScript.selectionGridSquadInt = Int32.Parse (itemSplit [6]);
	}

	static Hashtable getExpValue ()
	{
		// The keys match the ones setExpValue reads. Values are boxed as they are, and the JSON
		// writer emits them as numbers.
		Hashtable exp = new Hashtable () {
			{ "xpl" , GlobalScript.expLevel },
			{ "xppl" , GlobalScript.prevExpLevel },
			{ "xpcl" , GlobalScript.currentExpLevel },
			{ "xpval" , GlobalScript.expCurrentValue }
		};
		return exp;
	}

	/// <summary>
	/// Every value is cast through double, as the JSON parser stores numbers. A missing key gives
	/// null and the cast throws NullReferenceException; a string value throws InvalidCastException.
	/// </summary>
	static void setExpValue (Hashtable json)
	{
		GlobalScript.prevExpLevel = 
			(float)(double)json ["xppl"];
		GlobalScript.currentExpLevel = 
			(float)(double)json ["xpcl"];

		GlobalScript.expLevel = (int)(double)json ["xpl"];
		Debug.Log ("serverr: got xp level: "+GlobalScript.expLevel);

		GlobalScript.expCurrentValue = 
			(int)(double)json ["xpval"];
		// Called after expLevel and expCurrentValue are assigned, and expPrevVal is then synced to
		// the new value. Code that compares previous and current experience therefore sees no gain
		// from a server load.
		GlobalScript.SetExperienceLevel ((int)(double)json ["xpl"]);
		GlobalScript.expPrevVal = GlobalScript.expCurrentValue;
	}

	static Hashtable getPlayerValue ()
	{
		// The same rockets and grenades counts also go out in "IHI". setPlayerValue's copy is
		// applied last on download, so these two entries decide the result.
		Hashtable player = new Hashtable ();

		player.Add ("Cash", GlobalScript.Cash);
		player.Add ("Coin", GlobalScript.Coin);
		player.Add ("TotalMedals", GlobalScript.totalMedals);
		player.Add ("Energy", GlobalScript.energy);
		// For power-ups
		player.Add ("Elixir", GlobalScript.rockets);
		player.Add ("Lightning", GlobalScript.grenades);

		player.Add ("gameId", GlobalScript.gameId);
		Debug.Log ("sending game id "+GlobalScript.gameId);
		return player;
	}

	/// <summary>
	/// Each key is required and must hold a JSON number. Energy goes to energyOnStart rather than
	/// to GlobalScript.energy.
	/// </summary>
	static void setPlayerValue (Hashtable json)
	{	
		GlobalScript.Cash  = (int)(double)json ["Cash"];
		GlobalScript.Coin = (int)(double)json ["Coin"];
		GlobalScript.totalMedals = (int)(double)json ["TotalMedals"];
		energyOnStart = (int)(double)json ["Energy"];
		GlobalScript.rockets = (int)(double)json ["Elixir"];
		GlobalScript.grenades = (int)(double)json ["Lightning"];
		GlobalScript.gameId = (int)(double)json ["gameId"];
		Debug.Log("fetching game id "+GlobalScript.gameId);
	}

	/// <summary>
	/// Builds entries "T0" and "T1", each with a counter and a four-part comma string. The parts
	/// are the data string, the upgrade string, the timer value and the start value saved in prefs,
	/// which defaults to 1 when unset. As a side effect, upgradingIDs[i] becomes i for a positive
	/// counter and -1 otherwise.
	/// </summary>
	static Hashtable getTimers ()
	{
		// Timers
		Hashtable timers = new Hashtable ();

		for (int i = 0; i < 2; i++) 
		{
			// Timer counters
			Hashtable timer = new Hashtable ();
			timer.Add ("counter", GlobalScript.timerCounter [i]);
			if (GlobalScript.timerCounter [i] > 0) {
				GlobalScript.upgradingIDs [i] = i;
				Debug.Log ("item to upgrade: " + GlobalScript.itemToUpgrade);
			} else {
				GlobalScript.upgradingIDs [i] = -1;
			}
			// Timer Values
			string timerValue = string.Concat (
				string.Empty,
				GlobalScript.timersDataStrings [i],
				",",
				GlobalScript.timersUpgradeStrings [i],
				",",
				GlobalScript.timerValues [i],
				",",
				AppPrefsNew.GetInt (GlobalScript.playerId + "T" + i + "s", 1),
				string.Empty
			);
			timer.Add ("info", timerValue);
			timers.Add ("T" + i, timer);
		}
		return timers;
	}

	/// <summary>
	/// Restores both timer slots and rebuilds builder bookkeeping in prefs. A busy slot saves its
	/// index under playerId plus the first two info parts. Each free slot is saved in order under
	/// "D0", "D1" and so on, and "f" holds the count. Example: T0 counter 3 with info "a,b,300,42"
	/// and T1 counter 0 gives key playerId+"ab" = 0, "D0" = 1 and "f" = 1.
	/// </summary>
	static void setTimers (Hashtable json)
	{
		// The "c" pref is set to 2 before any timer is parsed, so it stays set even if a later
		// entry throws.
		AppPrefsNew.SetInt (GlobalScript.playerId + "c", 2);
		int builderCounter = 0;
		for (int i = 0; i < 2; i++) {
			Hashtable timerData = (Hashtable)json ["T" + i];

			// Setting counter
			int counter = (int)(double)timerData ["counter"];
			GlobalScript.timerCounter [i] = counter;
			// Setting Data
			string timerInfo = timerData ["info"].ToString ();
			// The info string needs at least four comma parts; the third and fourth must be
			// integers.
			string[] timeInfoArray = timerInfo.Split (',');
			GlobalScript.timersDataStrings [i] = timeInfoArray [0];
			GlobalScript.timersUpgradeStrings [i] = timeInfoArray [1];
			GlobalScript.timerValues [i] = Int32.Parse (timeInfoArray [2]);
			// timer start time
			AppPrefsNew.SetInt (GlobalScript.playerId + "T" + i + "s", Int32.Parse (timeInfoArray [3]));

			if (counter > 0) 
			{
				// It is upgrading getting the ID it is upgrading
				AppPrefsNew.SetInt (
					GlobalScript.playerId + timeInfoArray [0] + timeInfoArray [1],
					i
				);
				Debug.Log ("KEY setting: " + timeInfoArray [0] + timeInfoArray [1] + ": " + i);
				GlobalScript.upgradingIDs [i] = i;
				// Only an upgrade string starting with "U" updates itemToUpgrade. Other busy slots
				// leave its previous value in place.
				if (GlobalScript.timersUpgradeStrings [i].StartsWith ("U")) 
				{
					GlobalScript.itemToUpgrade = i;
				}
			} 
			else 
			{
				// Not upgrading get the ID of builder free
				AppPrefsNew.SetInt (
					GlobalScript.playerId + "D" + builderCounter, 
					i
				);
				GlobalScript.upgradingIDs [i] = -1;
				builderCounter++;
			}
		}
		// Store the count of builders with us
		AppPrefsNew.SetInt (GlobalScript.playerId + "f", builderCounter);
	}

	// ---------- Weapons ---------- //

	private string getShortName (string name)
	{
		switch (name) {
		case "FirePower":
			return "FP";
		case "ReloadTime":
			return "RT";
		case "QuiverSize":
			return "QS";
		case "VisionTime":
			return "VT";
		case "Health":
			return "HE";
		}
		return "ZZ";
	}

	/// <summary>
	/// Returns one five-stat string per bow slot. The selected slot with status 2 sends the live
	/// equipped stats, status 1 sends the stored purchased stats, and every other slot sends
	/// "0,0,0,0,0". A status 2 slot that is not the selected one therefore also sends zeros.
	/// fileName is not read.
	/// </summary>
	static ArrayList getBow (string fileName, int length)
	{
		ArrayList bows = new ArrayList (length);

		// i in weapons
		for (int j = 1; j <= length; j++) {
			string weapons = string.Empty;
			int wepPurchase = GlobalScript.purchasedWeaponValues [0] [j - 1];
			// Checking the selection before the status means the equipped stats come only from the
			// one slot the player has selected.
			if (GlobalScript.selectionGridBowInt == j - 1 && wepPurchase == 2) {
				weapons = string.Concat (
					string.Empty,
					GlobalScript.equippedWeaponValues [0, 0],
					",",
					GlobalScript.equippedWeaponValues [0, 1],
					",",
					GlobalScript.equippedWeaponValues [0, 2],
					",",
					GlobalScript.equippedWeaponValues [0, 3],
					",",
					GlobalScript.equippedWeaponValues [0, 4]
				);
			} else if (wepPurchase == 1) {
				weapons = string.Concat (
					string.Empty,	
					GlobalScript.purchasedBowValues [j - 1] [0],
					",",
					GlobalScript.purchasedBowValues [j - 1] [1],
					",",
					GlobalScript.purchasedBowValues [j - 1] [2],
					",",
					GlobalScript.purchasedBowValues [j - 1] [3],
					",",
					GlobalScript.purchasedBowValues [j - 1] [4]
				);

			} else {
				weapons = "0,0,0,0,0";
			}
			bows.Add (weapons);
		}
		return bows;
	}

	/// <summary>
	/// Each entry is split into five integer stats and written to purchasedBowValues. A slot whose
	/// status is already 2 also becomes the selected bow and copies its stats into the equipped
	/// row. If several slots have status 2, the last one wins. The JSON list must not be longer
	/// than the status row or the stats array.
	/// </summary>
	static void setBow (string type, ArrayList json)
	{
		for (int i = 1; i <= json.Count; i++) {
			string newValue = json [i - 1].ToString ();
			string[] weaponValue = newValue.Split (',');
			int wepPurchase = GlobalScript.purchasedWeaponValues [0] [i - 1];

			if (wepPurchase == 2) {
				GlobalScript.selectionGridBowInt = i - 1;

				GlobalScript.equippedWeaponValues [0, 0] = Int32.Parse (weaponValue [0]);
				GlobalScript.equippedWeaponValues [0, 1] = Int32.Parse (weaponValue [1]);
				GlobalScript.equippedWeaponValues [0, 2] = Int32.Parse (weaponValue [2]);
				GlobalScript.equippedWeaponValues [0, 3] = Int32.Parse (weaponValue [3]);
				GlobalScript.equippedWeaponValues [0, 4] = Int32.Parse (weaponValue [4]);
			}

			// Every slot's stats are stored, including the equipped slot and slots sent as zeros,
			// so purchasedBowValues mirrors the server list.
			for (int j = 0; j < 5; j++) {
				GlobalScript.purchasedBowValues [i - 1] [j] = Int32.Parse (weaponValue [j]);
			}
		}
		Debug.Log (">> Bow in Hand: " + GlobalScript.selectionGridBowInt);
	}

	/// <summary>
	/// Same encoding as getBow, using status row 2 and equipped row 2 for spears.
	/// </summary>
	static ArrayList getSpear (string fileName, int length)
	{
		ArrayList spear = new ArrayList (length);

		for (int j = 1; j <= length; j++) {
			string weapons = string.Empty;
			int wepPurchase = GlobalScript.purchasedWeaponValues [2] [j - 1];
			if (GlobalScript.selectionGridSpearInt == j - 1 && wepPurchase == 2) {
				weapons = string.Concat (
					string.Empty,
					GlobalScript.equippedWeaponValues [2, 0],
					",",
					GlobalScript.equippedWeaponValues [2, 1],
					",",
					GlobalScript.equippedWeaponValues [2, 2],
					",",
					GlobalScript.equippedWeaponValues [2, 3],
					",",
					GlobalScript.equippedWeaponValues [2, 4]
				);
			} else if (wepPurchase == 1) {
				weapons = string.Concat (
					string.Empty,	
					GlobalScript.purchasedSpearValues [j - 1] [0],
					",",
					GlobalScript.purchasedSpearValues [j - 1] [1],
					",",
					GlobalScript.purchasedSpearValues [j - 1] [2],
					",",
					GlobalScript.purchasedSpearValues [j - 1] [3],
					",",
					GlobalScript.purchasedSpearValues [j - 1] [4]
				);

			} else {
				weapons = "0,0,0,0,0";
			}
			spear.Add (weapons);
		}
		return spear;
	}

	/// <summary>
	/// Same decoding as setBow for spears, driven by status row 2.
	/// </summary>
	static void setSpear (string type, ArrayList json)
	{
		for (int i = 1; i <= json.Count; i++) {
			string newValue = json [i - 1].ToString ();
			string[] weaponValue = newValue.Split (',');
			int wepPurchase = GlobalScript.purchasedWeaponValues [2] [i - 1];

			if (wepPurchase == 2) {
				GlobalScript.selectionGridSpearInt = i - 1;
				GlobalScript.equippedWeaponValues [2, 0] = Int32.Parse (weaponValue [0]);
				GlobalScript.equippedWeaponValues [2, 1] = Int32.Parse (weaponValue [1]);
				GlobalScript.equippedWeaponValues [2, 2] = Int32.Parse (weaponValue [2]);
				GlobalScript.equippedWeaponValues [2, 3] = Int32.Parse (weaponValue [3]);
				GlobalScript.equippedWeaponValues [2, 4] = Int32.Parse (weaponValue [4]);
			}

			for (int j = 0; j < 5; j++) {
				GlobalScript.purchasedSpearValues [i - 1] [j] = Int32.Parse (weaponValue [j]);
			}
		}
		Debug.Log (">> Spear in Hand: " + GlobalScript.selectionGridSpearInt);
	}

	/// <summary>
	/// Same encoding as getBow, using status row 3 and equipped row 3 for catapults.
	/// </summary>
	static ArrayList getCat (string fileName, int length)
	{
		ArrayList cat = new ArrayList (length);

		for (int j = 1; j <= length; j++) {
			string weapons = string.Empty;
			int wepPurchase = GlobalScript.purchasedWeaponValues [3] [j - 1];
			if (GlobalScript.selectionGridCatapultInt == j - 1 && wepPurchase == 2) {
				weapons = string.Concat (
					string.Empty,
					GlobalScript.equippedWeaponValues [3, 0],
					",",
					GlobalScript.equippedWeaponValues [3, 1],
					",",
					GlobalScript.equippedWeaponValues [3, 2],
					",",
					GlobalScript.equippedWeaponValues [3, 3],
					",",
					GlobalScript.equippedWeaponValues [3, 4]
				);
			} else if (wepPurchase == 1) {
				weapons = string.Concat (
					string.Empty,	
					GlobalScript.purchasedCatValues [j - 1] [0],
					",",
					GlobalScript.purchasedCatValues [j - 1] [1],
					",",
					GlobalScript.purchasedCatValues [j - 1] [2],
					",",
					GlobalScript.purchasedCatValues [j - 1] [3],
					",",
					GlobalScript.purchasedCatValues [j - 1] [4]
				);

			} else {
				weapons = "0,0,0,0,0";
			}
			cat.Add (weapons);
		}
		return cat;
	}

	/// <summary>
	/// Same decoding as setBow for catapults, driven by status row 3.
	/// </summary>
	static void setCat (string type, ArrayList json)
	{
		for (int i = 1; i <= json.Count; i++) {
			string newValue = json [i - 1].ToString ();
			string[] weaponValue = newValue.Split (',');
			int wepPurchase = GlobalScript.purchasedWeaponValues [3] [i - 1];

			if (wepPurchase == 2) {
				GlobalScript.selectionGridCatapultInt = i - 1;
				
				GlobalScript.equippedWeaponValues [3, 0] = Int32.Parse (weaponValue [0]);
				GlobalScript.equippedWeaponValues [3, 1] = Int32.Parse (weaponValue [1]);
				GlobalScript.equippedWeaponValues [3, 2] = Int32.Parse (weaponValue [2]);
				GlobalScript.equippedWeaponValues [3, 3] = Int32.Parse (weaponValue [3]);
				GlobalScript.equippedWeaponValues [3, 4] = Int32.Parse (weaponValue [4]);
			}

			for (int j = 0; j < 5; j++) {
				GlobalScript.purchasedCatValues [i - 1] [j] = Int32.Parse (weaponValue [j]);
			}
		}
		Debug.Log (">> Cat in Hand: " + GlobalScript.selectionGridCatapultInt);
	}

	/// <summary>
	/// Same encoding as getBow, using status row 1 and equipped row 1 for armor.
	/// </summary>
	static ArrayList getArmor (string fileName, int length)
	{
		ArrayList armor = new ArrayList (length);

		for (int j = 1; j <= length; j++) {
			string weapons = string.Empty;
			int wepPurchase = GlobalScript.purchasedWeaponValues [1] [j - 1];
			if (GlobalScript.selectionGridArmorInt == j - 1 && wepPurchase == 2) {
				weapons = string.Concat (
					string.Empty,
					GlobalScript.equippedWeaponValues [1, 0],
					",",
					GlobalScript.equippedWeaponValues [1, 1],
					",",
					GlobalScript.equippedWeaponValues [1, 2],
					",",
					GlobalScript.equippedWeaponValues [1, 3],
					",",
					GlobalScript.equippedWeaponValues [1, 4]
				);
			} else if (wepPurchase == 1) {
				weapons = string.Concat (
					string.Empty,	
					GlobalScript.purchasedArmorValues [j - 1] [0],
					",",
					GlobalScript.purchasedArmorValues [j - 1] [1],
					",",
					GlobalScript.purchasedArmorValues [j - 1] [2],
					",",
					GlobalScript.purchasedArmorValues [j - 1] [3],
					",",
					GlobalScript.purchasedArmorValues [j - 1] [4]
				);

			} else {
				weapons = "0,0,0,0,0";
			}
			armor.Add (weapons);
		}
		return armor;
	}

	/// <summary>
	/// Same decoding as setBow for armor, driven by status row 1.
	/// </summary>
	static void setArmor (string type, ArrayList json)
	{
		for (int i = 1; i <= json.Count; i++) {
			string newValue = json [i - 1].ToString ();
			string[] weaponValue = newValue.Split (',');
			int wepPurchase = GlobalScript.purchasedWeaponValues [1] [i - 1];

			if (wepPurchase == 2) {
				GlobalScript.selectionGridArmorInt = i - 1;
				
				GlobalScript.equippedWeaponValues [1, 0] = Int32.Parse (weaponValue [0]);
				GlobalScript.equippedWeaponValues [1, 1] = Int32.Parse (weaponValue [1]);
				GlobalScript.equippedWeaponValues [1, 2] = Int32.Parse (weaponValue [2]);
				GlobalScript.equippedWeaponValues [1, 3] = Int32.Parse (weaponValue [3]);
				GlobalScript.equippedWeaponValues [1, 4] = Int32.Parse (weaponValue [4]);
			}

			for (int j = 0; j < 5; j++) {
				GlobalScript.purchasedArmorValues [i - 1] [j] = Int32.Parse (weaponValue [j]);
			}
		}
		Debug.Log (">> Arm in Hand: " + GlobalScript.selectionGridArmorInt);
	}

	/// <summary>
	/// Same encoding as getBow, except the status row is 4 while the equipped stats come from
	/// equippedWeaponValues row 5.
	/// </summary>
	static ArrayList getSquad (string fileName, int length)
	{
		ArrayList squad = new ArrayList (length);

		for (int j = 1; j <= length; j++) {
			string weapons = string.Empty;
			int wepPurchase = GlobalScript.purchasedWeaponValues [4] [j - 1];
			if (GlobalScript.selectionGridSquadInt == j - 1 && wepPurchase == 2) {
				// Row 5 of the equipped table is used here; setSquad writes the same row.
				weapons = string.Concat (
					string.Empty,
					GlobalScript.equippedWeaponValues [5, 0],
					",",
					GlobalScript.equippedWeaponValues [5, 1],
					",",
					GlobalScript.equippedWeaponValues [5, 2],
					",",
					GlobalScript.equippedWeaponValues [5, 3],
					",",
					GlobalScript.equippedWeaponValues [5, 4]
				);
			} else if (wepPurchase == 1) {
				weapons = string.Concat (
					string.Empty,	
					GlobalScript.purchasedSquadValues [j - 1] [0],
					",",
					GlobalScript.purchasedSquadValues [j - 1] [1],
					",",
					GlobalScript.purchasedSquadValues [j - 1] [2],
					",",
					GlobalScript.purchasedSquadValues [j - 1] [3],
					",",
					GlobalScript.purchasedSquadValues [j - 1] [4]
				);

			} else {
				weapons = "0,0,0,0,0";
			}
			squad.Add (weapons);
		}
		return squad;
	}

	/// <summary>
	/// Same decoding as setBow for squads: status row 4, equipped row 5.
	/// </summary>
	static void setSquad (string type, ArrayList json)
	{
		for (int i = 1; i <= json.Count; i++) {
			string newValue = json [i - 1].ToString ();
			string[] weaponValue = newValue.Split (',');
			int wepPurchase = GlobalScript.purchasedWeaponValues [4] [i - 1];

			if (wepPurchase == 2) {
				GlobalScript.selectionGridSquadInt = i - 1;
				
				GlobalScript.equippedWeaponValues [5, 0] = Int32.Parse (weaponValue [0]);
				GlobalScript.equippedWeaponValues [5, 1] = Int32.Parse (weaponValue [1]);
				GlobalScript.equippedWeaponValues [5, 2] = Int32.Parse (weaponValue [2]);
				GlobalScript.equippedWeaponValues [5, 3] = Int32.Parse (weaponValue [3]);
				GlobalScript.equippedWeaponValues [5, 4] = Int32.Parse (weaponValue [4]);
			}

			for (int j = 0; j < 5; j++) {
				GlobalScript.purchasedSquadValues [i - 1] [j] = Int32.Parse (weaponValue [j]);
			}
		}
		Debug.Log (">> Squad in Hand: " + GlobalScript.selectionGridSquadInt);
		// The gun configuration is refreshed only here, after the squad, which is the last weapon
		// type SetDeviceData applies.
		GlobalScript.instance.SetGunConfig ();
	}

	/// <summary>
	/// Produces one string per weapon type, with that type's status values joined by dots. For
	/// example, the row {0,1,2} becomes "0.1.2". An empty row gives an empty string.
	/// </summary>
	static ArrayList getPurchasedStatus ()
	{
		ArrayList pStatus = new ArrayList (5);
		string weapons = string.Empty;
		for (int i = 0; i < GlobalScript.purchasedWeaponValues.Length; i++) {
			weapons = string.Empty;
			for (int j = 0; j < GlobalScript.purchasedWeaponValues [i].Length; j++) {
				if (j == 0) {
					weapons = weapons + string.Empty + GlobalScript.purchasedWeaponValues [i] [j];
				} else {
					weapons = weapons + "." + GlobalScript.purchasedWeaponValues [i] [j];
				}
			}
			pStatus.Add (weapons);
		}
		return pStatus;
	}

	/// <summary>
	/// Each parsed status is stored in purchasedWeaponValues and also saved to prefs under playerId
	/// + getFileName(i, j) + "p". Type 2, index 0 therefore writes key "Sp1p". The incoming list
	/// must not have more types or entries than the rows hold.
	/// </summary>
	static void setPurchasedStatus (ArrayList json)
	{
		for (int i = 0; i < json.Count; i++) {
			string newValue = json [i].ToString ();
			string[] newValueArray = newValue.Split ('.');
			for (int j = 0; j < newValueArray.Length; j++) {
				AppPrefsNew.SetInt (GlobalScript.playerId + getFileName (i, j) + "p", Int32.Parse (newValueArray [j]));
				GlobalScript.purchasedWeaponValues [i] [j] = Int32.Parse (newValueArray [j]);
			}
		}
	}

	/// <summary>
	/// Overwrites entries in order. tournamentDataList must already hold at least as many slots as
	/// the server sends, and any slots past the list keep their old values.
	/// </summary>
	static void setTournamentData (ArrayList json)
	{
		for (int i = 0; i < json.Count; i++) {
			GlobalScript.tournamentDataList [i] = json [i].ToString ();
		}
	}


	/// <summary>
	/// Maps a 0-based type and index to a pref key prefix with a 1-based number, for example (1, 4)
	/// becomes "Ar5". A type outside 0–4 returns an empty string.
	/// </summary>
	static string getFileName (int weaponType, int weaponIndex)
	{
		string fileName = string.Empty;
		// BOW
		switch (weaponType + 1) {
		case 1:
			fileName = "B" + (weaponIndex + 1);
			break;
		// ARMOR
		case 2:
			fileName = "Ar" + (weaponIndex + 1);
			break;
		// SPEAR
		case 3:
			fileName = "Sp" + (weaponIndex + 1);
			break;
		// CATAPULT
		case 4:
			fileName = "Ca" + (weaponIndex + 1);
			break;
		//SQUAD
		case 5:
			fileName = "Sq" + (weaponIndex + 1);
			break;
		}
		return fileName;
	}

	/// <summary>
	/// Joins the episode statuses with dots and no trailing dot. An empty list returns an empty
	/// string, and one entry returns that entry alone.
	/// </summary>
	public static string getEpisodes ()
	{
		string strstring = string.Empty;
		for (int i = 1; i <= GlobalScript.episodeStatusList.Count; i++) {
			strstring = strstring + GlobalScript.episodeStatusList [i - 1];
			if (i < GlobalScript.episodeStatusList.Count) {
				strstring += ".";
			}
		}
		return strstring;
	}

	/// <summary>
	/// A missing, unparsable or empty "epData" falls back to the built-in ten-entry default.
	/// playedTillEpisode becomes the 1-based position of the last "0"; for "0.1.1" it is 1. With no
	/// "0", it keeps its previous value. The result is saved to "mOpen" before the ready flag is
	/// raised.
	/// </summary>
	public static void setEpisodes (string data)
	{
		Debug.Log ("......setting epData_1 as we got from server: " + data);
		Hashtable newData = MiniJsonExtensions.hashtableFromJson (data);
		epData = string.Empty;
		if (newData != null) {
			if (newData.ContainsKey ("epData")) {
				epData = newData ["epData"].ToString ();
			}
		}

		// CompareTo returning 0 means epData is exactly empty.
		if (epData.CompareTo (string.Empty) == 0) {
			epData = "0.1.1.1.1.1.1.1.1.1";
		}
		GlobalScript.episode = 0;
		string[] strArray = epData.Split ('.');
		GlobalScript.episodeStatusList = new System.Collections.Generic.List<string> (strArray);
		for (int l1 = 0; l1 < GlobalScript.episodeStatusList.Count; l1++) {
			if (GlobalScript.episodeStatusList [l1].Equals ("0")) {
				GlobalScript.playedTillEpisode = l1 + 1;
			}
		}

		AppPrefsNew.SetInt ("mOpen", GlobalScript.playedTillEpisode);

		GlobalScript.episodeDataReached = true;
		
	}

	/// <summary>
	/// Holds the rows from the last setMissions call. It can end up pointing at the parsed server
	/// list, so Clear on the next call empties that list too.
	/// </summary>
	static ArrayList misData = new ArrayList ();

	/// <summary>
	/// Server mission rows are used only when the "IsStartingTut" pref exists and is false, since
	/// it defaults to true. Otherwise, or when no rows came back, a built-in table is used and its
	/// first row depends on tutorial step 2. At most ten rows are applied: new rows are appended,
	/// existing rows are replaced, and list rows beyond the incoming count stay as they were.
	/// </summary>
	public static void setMissions (string data)
	{
		Debug.Log (".....setting missData_1 as we got from Server: " + data);
		Hashtable newData = MiniJsonExtensions.hashtableFromJson (data);
		misData.Clear ();
		if (newData != null) {
			if (newData.ContainsKey ("missionStatus") && !AppPrefsNew.GetBool ("IsStartingTut", true)) {
				misData = (ArrayList)newData ["missionStatus"];
			}
		}

		if (misData.Count == 0 || AppPrefsNew.GetBool ("IsStartingTut", true)) {
			Debug.Log (">>>>>.misData.Count == 0");
			if (AppPrefsNew.GetInt ("TutStep") == 2) {
				Debug.Log (">>>>!<<<<<");
				misData.Add ("1.0.0.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2");
			} else {
				misData.Add ("0.0.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2");
			}
			misData.Add ("2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2");
			misData.Add ("2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2");
			misData.Add ("2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2");
			misData.Add ("2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2");
			misData.Add ("2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2");
			misData.Add ("2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2");
			misData.Add ("2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2");
			misData.Add ("2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2");
			misData.Add ("2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2.2");
		}

		// The clamp caps the copy at ten rows, so an eleventh server row is never read.
		for (int l1 = 0; l1 < Mathf.Clamp(misData.Count,0,10); l1++) 
		{
			if (GlobalScript.missionStatusList.Count < l1 + 1) {
				GlobalScript.missionStatusList.Add (
					MissionStringToList (misData [l1].ToString ())
				);
			} 
			else {
				GlobalScript.missionStatusList [l1] = MissionStringToList (misData [l1].ToString ());
			}
		}


		Debug.Log (">> Setting Missions <<" + GlobalScript.missionDataReached);

		GlobalScript.missionDataReached = true;
	}

	/// <summary>
	/// Splits a dot-joined mission row into its string entries, one per dot-separated part.
	/// </summary>
	static System.Collections.Generic.List<string> MissionStringToList (string missionStatus)
	{
		string[] strArray = missionStatus.Split ('.');
		return new System.Collections.Generic.List<string> (strArray);
	}

	/// <summary>
	/// Profile fields sit under a top-level "data" object. Without it, or with unparsable JSON,
	/// nothing changes. Each field updates only when its key is present, and numeric fields must be
	/// JSON numbers.
	/// </summary>
	public static void SaveProfileData (string sample)
	{
		Hashtable newData = MiniJsonExtensions.hashtableFromJson(sample);
		if (newData == null) {
			return;
		}
		if (newData.ContainsKey ("data")) {
			newData = (Hashtable)newData ["data"];
		} else {
			return;
		}

		//name
		if (newData.ContainsKey ("name")) {
			NotificationScreenScript.playername = newData ["name"].ToString ();
			AppPrefsNew.SetString ("N", NotificationScreenScript.playername);
			Debug.Log ("NAME SET AS: " + NotificationScreenScript.playername);
		}
		//Rank
		if (newData.ContainsKey ("rank")) {
			GlobalScript.rank = newData ["rank"].ToString ();
			// The rank string is saved under the "s" suffix. The index of the first matching name
			// in rankNames goes to RankIndex and the "i" suffix. A rank not in the list leaves
			// both index values unchanged.
			AppPrefsNew.SetString (GlobalScript.playerId + "s", GlobalScript.rank);
			string[] r_Names = GlobalScript.rankNames;
			for (int i = 0; i < r_Names.Length; i++) {
				if (r_Names [i].Equals (GlobalScript.rank)) {
					GlobalScript.RankIndex = i;
					AppPrefsNew.SetInt (GlobalScript.playerId + "i", i);
					break;
				}
			}
		}
		// Deaths
		if (newData.ContainsKey("deaths")) {
			GlobalScript.totalDeaths = (int)(double)newData ["deaths"];
		}
		// Kills
		if (newData.ContainsKey("kill")) {
			GlobalScript.totalKills= (int)(double)newData ["kill"];
		}

		if (newData.ContainsKey("battles")) {
			GlobalScript.battles = (int)(double)newData ["battles"];
		}

		if (newData.ContainsKey("tanks_destroyed")) {
			GlobalScript.tanks_destroyed = (int)(double)newData ["tanks_destroyed"];
		}

		if (newData.ContainsKey("tanks_captured")) {
			GlobalScript.tanks_captured = (int)(double)newData ["tanks_captured"];
		}
			
		if (newData.ContainsKey("deathBlows")) {
			GlobalScript.death_Blows = (int)(double)newData ["deathBlows"];
		}

		//Legion
		if (newData.ContainsKey ("legion")) {
			Hashtable lData = (Hashtable)newData ["legion"];
			if (lData.ContainsKey ("id")) {
				GlobalScript.myLegionID = Int32.Parse (lData ["id"].ToString ());
				Debug.Log ("GlobalScript.myLegionID: " + GlobalScript.myLegionID);
			}
			if (lData.ContainsKey ("score")) {
			}
			if (lData.ContainsKey ("members")) {
			}
				
			// Name and symbol are read only for a nonzero legion id, and then both keys must
			// exist. Without an "id" key, myLegionID keeps its earlier value and that value
			// decides this check.
			if (GlobalScript.myLegionID != 0) {
				GlobalScript.myLegionName = lData ["name"].ToString ();
				GlobalScript.myLegionImage = lData ["symbol"].ToString ();
				Debug.Log ("GlobalScript.myLegionName: " + GlobalScript.myLegionName);
				Debug.Log ("GlobalScript.myLegionImage: " + GlobalScript.myLegionImage);
			}

		} else {
			Debug.Log ("profile legion key not found!!!!");
		}
		if (UpperHeader.instance != null) {
			UpperHeader.instance.updateMedalCount ();
		}
	}

	/// <summary>
	/// Zeroes the saved "LSD" entries for this player: A1–A6 and S1–S6, R1–R3 and t1–t3, and clears
	/// the two string entries *0 and *1.
	/// </summary>
	public static void OnSaveError ()
	{
		for (int i = 1; i <= 6; i++) {
			AppPrefsNew.SetInt (GlobalScript.playerId + "A" + i + "LSD", 0);
			AppPrefsNew.SetInt (GlobalScript.playerId + "S" + i + "LSD", 0);
		}
		for (int j = 1; j <= 3; j++) {
			AppPrefsNew.SetInt (GlobalScript.playerId + "R" + j + "LSD", 0);
			AppPrefsNew.SetInt (GlobalScript.playerId + "t" + j + "LSD", 0);
		}
		for (int k = 0; k <= 1; k++) {
			AppPrefsNew.SetString (GlobalScript.playerId + "*" + k + "LSD", string.Empty);
		}
	}

	/// <summary>
	/// Loads seven values from this player's prefs, passing the current value as the default, so
	/// any key that is missing leaves its field unchanged. ClearSetDataForTutorial deletes the same
	/// keys.
	/// </summary>
	public static void SetDataForTutorial ()
	{
		GlobalScript.Cash = AppPrefsNew.GetInt (GlobalScript.playerId + "_cash", GlobalScript.Cash);
		GlobalScript.Coin = AppPrefsNew.GetInt (GlobalScript.playerId + "_coin", GlobalScript.Coin);
		GlobalScript.totalMedals = AppPrefsNew.GetInt (GlobalScript.playerId + "M", GlobalScript.totalMedals);
		GlobalScript.expCurrentValue = AppPrefsNew.GetFloat (GlobalScript.playerId + "_xpval", GlobalScript.expCurrentValue);
		GlobalScript.expLevel = AppPrefsNew.GetInt (GlobalScript.playerId + "_xpl", GlobalScript.expLevel);
		GlobalScript.prevExpLevel = AppPrefsNew.GetFloat (GlobalScript.playerId + "_xppl", GlobalScript.prevExpLevel);
		GlobalScript.currentExpLevel = AppPrefsNew.GetFloat (GlobalScript.playerId + "_xpcl", GlobalScript.currentExpLevel);

		if (UpperHeader.instance) {
			UpperHeader.instance.updateMedalCount ();
		}
	}

	/// <summary>
	/// Deleting these keys makes the next SetDataForTutorial call keep the in-memory values.
	/// </summary>
	public static void ClearSetDataForTutorial ()
	{
		AppPrefsNew.DeleteKey (GlobalScript.playerId + "_cash");
		AppPrefsNew.DeleteKey (GlobalScript.playerId + "_coin");
		AppPrefsNew.DeleteKey (GlobalScript.playerId + "M");
		AppPrefsNew.DeleteKey (GlobalScript.playerId + "_xpval");
		AppPrefsNew.DeleteKey (GlobalScript.playerId + "_xpl");
		AppPrefsNew.DeleteKey (GlobalScript.playerId + "_xppl");
		AppPrefsNew.DeleteKey (GlobalScript.playerId + "_xpcl");
	}

	/// <summary>
	/// Builds the weekend event text from the condition, the target and the reward. "etTp" and
	/// "weov" are always required, and "reward" and "rdty" are needed for the six known conditions.
	/// An unknown condition keeps the old message but still sets isEventOn.
	/// </summary>
	public static void SetWeekendRewardInfoPopUp (Hashtable json)
	{
		GlobalScript.weekendAwardCondition = json ["etTp"].ToString ();
		GlobalScript.weekendAwardValue = json ["weov"].ToString ();
		GlobalScript.weekendAwardHeader = "WEEKEND REWARDS";
		StringBuilder awardMessage = new StringBuilder ();

		switch (GlobalScript.weekendAwardCondition) {
		case "medals":
			GlobalScript.weekendAwardMessage = awardMessage.Append ("Weekend event is back! Win ")
				.Append (GlobalScript.weekendAwardValue).Append (" medals to claim a reward of ")
				.Append (json ["reward"].ToString ()).Append (" ")
				.Append (json ["rdty"].ToString ()).ToString ();
			break;
		case "kills":
			GlobalScript.weekendAwardMessage = awardMessage.Append ("Weekend event is back! Make ")
				.Append (GlobalScript.weekendAwardValue).Append (" kills to claim a reward of ")
				.Append (json ["reward"].ToString ()).Append (" ")
				.Append (json ["rdty"].ToString ()).ToString ();
			break;
		case "battles":
			GlobalScript.weekendAwardMessage = awardMessage.Append ("Weekend event is back! Fight ")
				.Append (GlobalScript.weekendAwardValue).Append (" battles to claim a reward of ")
				.Append (json ["reward"].ToString ()).Append (" ")
				.Append (json ["rdty"].ToString ()).ToString ();
			break;
		case "battlesWin":
			GlobalScript.weekendAwardMessage = awardMessage.Append ("Weekend event is back! Win ")
				.Append (GlobalScript.weekendAwardValue).Append (" battles to claim a reward of ")
				.Append (json ["reward"].ToString ()).Append (" ")
				.Append (json ["rdty"].ToString ()).ToString ();
			break;
		case "headshot":
			GlobalScript.weekendAwardMessage = awardMessage.Append ("Weekend event is back! Take ")
				.Append (GlobalScript.weekendAwardValue).Append (" headshots to claim a reward of ")
				.Append (json ["reward"].ToString ()).Append (" ")
				.Append (json ["rdty"].ToString ()).ToString ();
			break;
		case "squadKill":
			GlobalScript.weekendAwardMessage = awardMessage.Append ("Weekend event is back! Kill ")
				.Append (GlobalScript.weekendAwardValue).Append (" squad members to claim a reward of ")
				.Append (json ["reward"].ToString ()).Append (" ")
				.Append (json ["rdty"].ToString ()).ToString ();
			break;
		}
		GlobalScript.isEventOn = true;
	}

	/// <summary>
	/// Marks a reward as collectable only when "awd" is 1; the reward type and amount then come
	/// from "rdty" and "reward". Any other value, or a missing key, changes nothing.
	/// </summary>
	public static void SetWeekendRewardCollectPopUp (Hashtable json)
	{
		if (json.ContainsKey ("awd")) {
			if (1 == int.Parse (json ["awd"].ToString ())) {

				GlobalScript.weekendAwardHeader = "WEEKEND REWARDS";
				GlobalScript.weekendAwardMessage = "Your performance this weekend was outstanding and unparalleled. Here's your reward:";
				GlobalScript.weekendAwardType = json ["rdty"].ToString ();
				GlobalScript.weekendRewardValue = json ["reward"].ToString ();
				GlobalScript.isEligibleForAward = true;
			}
		}
	}

	#endregion

}
