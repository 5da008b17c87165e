/*
 * Keeps the game's process-wide state in static fields: progress, currency, inventory, store
 * selections, multiplayer and event flags. Static helpers move that state between memory,
 * AppPrefsNew local storage and ServerDataManage, compute experience bounds and shorten display
 * text. The first scene instance to start registers as instance and fills per-slot weapon stat
 * tables in Start. SetGunConfig then combines those tables with StoreItemProperties to set up the
 * player's gunconfiguration and a randomized MainBotGunConfig for the bot. The energy setter keeps
 * a TimerManager timer in step with the energy value, and most stored keys are prefixed with
 * playerId, so playerId must be set before any load or save.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;

/// <summary>
/// Static members work without a scene object, but the coroutine methods, Start-filled tables and
/// SetGunConfig need a live instance, normally the one stored in instance.
/// </summary>
public class GlobalScript : MonoBehaviour
{
	public VideoRewardTypes videoRewardType = VideoRewardTypes.none;

	/// <summary>
	/// Compared in Update: values 1 and 2 switch tutorial mode on every frame.
	/// </summary>
	public static int level = 0;
	public static int _levelPrev = 0;
	public static int playedTillEpisode = 1;
	public static int missionsUnlockedUpto = 1;
	public static int _levelWon = 0;
	public static int _lastMission = 0;
	public static int episode = 0;
	public int _missionsWonYet;
	public static float buttonbgAlpha = 0.6f;

	//Multiplayer Enemy Name	
	public static string _multiplayerEnemyName = string.Empty;
	
	//Legion
	public static string legionID = string.Empty;
	public static GlobalScript instance;
	public static int shotsHit;
	public static int shotsFired;
	public static float accuracyEnd;
	public static bool accuracyFlag;
	public static int myLegionID = 0;
	public static string myLegionName = "No Legion";
	public static int myLegionMembersCount = 0;
	public static string myLegionImage = "Default";
	public static string enemyLegionName = "No Legion";
	public static string enemyLegionImage = "Default";
	public static bool isPlayerAuthenticated = false;
	public DateTime dt2;
	public static bool gameCompleted = false;
	public static bool clearWayForBonus = false;
	
	//XP
	public static float prevExpLevel = 0;
	public static float currentExpLevel = 0;
	public static int expLevel = 0;
	public static float expCurrentValue = 0;
	public static float expPrevVal;
	public static float expMaxValue = 100;
	public static float expMinValue = 0;
	
	//Cash and Coins
	public static int Cash = 10000;
	public static int Coin = 30;

	public static int rockets = 6;
	public static int grenades = 2;
	public static int medikalkits = 2;
	public static int drones = 2;
	public static int gameId = 1;

	private static int _energy = 10;
	public static int totalMedals = 0;
	public static int totalMedalsEnemy = 0;

    public static int pkId = 0;
    public static int pDisc = 0;
	public static int pEnd = 0;

    public static int itId = 0;
    public static int itDisc = 0;
	public static int itEnd = 0;
    public static int wptp = 0;
	public static int itNo = 0;
	public static int iano = 0;
	public static int g = 0;
	public static int c = 0;
	
	public static bool _downloadOtherGCData = false;
	
	public static float disprice = 0;
	public static float actualPrice = 0;
	
	public static string on = string.Empty;
	public static string wn = string.Empty;
	public static string putp = string.Empty;
	
	public static string GameVersion = "v1.0";
	
	public static int battles;
	public static int head_shots;
	public static int totalKills;
	public static int death_Blows;
	public static int totalDeaths;
	public static int tanks_destroyed;
	public static int tanks_captured;

	public static bool popUPOnlyOnce = false;
	public static bool activate = false;
	public static bool rewardactivate = false;
	public static bool rewarddestroy = false;
	public static bool onceall = false;
	public static bool onceintad = false;
	public static bool multiad = false;

	//for equipping weapons	
	public static bool purchaseSuccessful = false;
	public static bool forEq = false;
	public static bool onceadd = true;
	public static int weaponForEq = -1;
	public static int weaponPType = -1;
	public static bool networkConnectionFailure = false;
	public static int downTime;
	public static string downMessage = string.Empty;
	
	
	//for keeping track of equipped weapon and their damage value  
	public static int[,] equippedWeaponValues = new int[6, 5];
	/// <summary>
	/// Each row holds five stat values for one purchasable slot; savedata writes the row picked by
	/// the matching selectionGrid index, so those indices must stay below the row count (10 here).
	/// </summary>
	public static int[][] purchasedBowValues = new int[10][] { new int[5], new int[5], new int[5], new int[5], new int[5], new int[5], new int[5], new int[5], new int[5], new int[5] };
	public static int[][] purchasedArmorValues = new int[10][] { new int[5], new int[5], new int[5], new int[5], new int[5], new int[5], new int[5], new int[5], new int[5], new int[5] };
	public static int[][] purchasedCatValues = new int[4][] { new int[5], new int[5], new int[5], new int[5] };
	public static int[][] purchasedSpearValues = new int[5][] { new int[5], new int[5], new int[5], new int[5], new int[5] };
	public static int[][] purchasedSquadValues = new int[10][] { new int[5], new int[5], new int[5], new int[5], new int[5], new int[5], new int[5], new int[5], new int[5], new int[5] };
	/// <summary>
	/// Jagged rows of lengths 10, 10, 5, 4 and 10, each starting with 2 and the rest 0.
	/// </summary>
	public static int[][] purchasedWeaponValues = new int[5][] { new int[10] { 2, 0, 0, 0, 0, 0, 0, 0, 0, 0 }, new int[10] { 2, 0, 0, 0, 0, 0, 0, 0, 0, 0 }, new int[5] { 2, 0, 0, 0, 0 }, new int[4] { 2, 0, 0, 0 }, new int[10] { 2, 0, 0, 0, 0, 0, 0, 0, 0, 0 } };
	public static int nwp = 0;
	
	public static string[] inAppCoinsArray = new string[2] { string.Empty, string.Empty };
	public static string[] inAppGemsArray = new string[5] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
	/// <summary>
	/// All in-app string tables start as empty strings of fixed length (2, 5 and 49), so code
	/// indexing them gets an empty string rather than null before real data is filled in.
	/// </summary>
	public static string[] inAppValuesArray = new string[49] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, 
															   string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
															   string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
															   string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
															   string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
			
	public static string[] inAppGemsArrayDis = new string[5] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
	public static string[] inAppCoinsArrayDis = new string[2] { string.Empty, string.Empty };
	public static string[] inAppValuesArrayDis = new string[49] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, 
																  string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
																  string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
																  string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
																  string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
			
	
	public static bool _gotInAppDataFromServer = false;
	public static bool _gotEpiDataFromServer = false;

	/// <summary>
	/// The timer arrays below come in parallel pairs, two slots each; upgradingIDs starts both
	/// slots at -1.
	/// </summary>
	public static int[] timerCounter = new int[2];
	public static int[] timerValues = new int[2];
	public static string[] timersDataStrings = new string[2] { string.Empty, string.Empty };
	public static string[] timersUpgradeStrings = new string[2] { string.Empty, string.Empty };
	public static int[] upgradingIDs = new int[2] { -1, -1 };
	public static int[] completedTimerValues = new int[2];
	
	public static int[] timersCompletedcount = new int[2];
	
	public static bool _serverDataFetched = false;
	public static bool _serverDataFetched2 = false;
	
	public static int itemToUpgrade = -1;
	
	public static int lastSaveCallTimeInSec = 0;
	public static bool purchasedFromInapp = false;
	public static bool purchasedFromOffer = false;
	
	public static bool missionDataReached = false;
	public static bool episodeDataReached = false;
	
	public static Texture2D textureFbOwn = null;
	public static Texture2D textureFbEnemy = null;
	
	//Store Selection
	public static int selectionGridAssaultInt = 0;
	public static int selectionGridSniperInt = 0;
	public static int selectionGridRocketInt = 0;
	public static int selectionGridBowInt = 0;
	public static int selectionGridSpearInt = 0;
	public static int selectionGridCatapultInt = 0;
	public static int selectionGridArmorInt = 0;
	public static int selectionGridSquadInt = 0;
	public static string Country = "India";
	
	public static int firepowerInc = 0;
	public static int healthInc = 0;
	public static string rank = "Warrior";
	
	public static string stringToDownload = string.Empty;
	
	public static string stringEnemyDownload = string.Empty;
	
	public static int RankIndex = 0;
	public static int RankGroup = 0;
	public static int RankIndexEnemy = 0;
	public static bool ismultiplayer = false;
	public static bool gameStartedMulti = false;
	public static bool isAIBot = false;
	
	public static int mainBotWeaponLevel = 0;
	
	//Squad Values 
	public static int playerSquad = 3; // int not equal to zero
	public static int playerSquadLevel = 1;
	public static int enemySquad = 1;    // int not equal to zero
	public static int enemyXp = 0;
	public static int enemySquadLevel = 2;
	
	//Start By a Scripted Demo.
	public static bool isStartDemo = false;
	public static bool isTutorial = true;
	
	//Divine Intervention
	public static bool withDivine = false;
	
	//Camera Preferance -- for first Time
	public static bool onceBallistaFire = false;
	
	//Facebook Update
	public static bool _fbOnArena = false;
	
	//Events
	public static bool isEventOn = false;
	public static bool isEligibleForAward = false;
	
	//Conditions to win the Event
	public static string weekendAwardCondition = string.Empty;
	public static string weekendAwardValue = "0";
	public static string weekendAwardHeader = string.Empty;
	public static string weekendAwardMessage = string.Empty;
	public static string weekendAwardType = string.Empty;
	public static string weekendRewardValue = "0";
	public static bool awardCollected = false;

	private static bool once = true;
	public static bool loadedChatOnce = true;
	private int changeable;
	
	public static int type = 1;
	
	/// <summary>
	/// Energy is capped at 10 and negative assignments are ignored entirely. Below 10 it makes sure
	/// a 600-second TimerManager timer exists, with its id stored under playerId+"EF", and sets the
	/// timer value to one above the new energy. For example, assigning 7 stores 7 and gives the
	/// timer value 8. At 10 or more, any live timer is finished at once with value 10 and the
	/// stored id is reset to -1.
	/// </summary>
	public static int energy
	{
		get { return _energy; }
		set {
			if (value < 0)
				return;
			// The branch below tests the raw value, not the capped one. Assigning 15 stores 10 and
			// also takes the full-energy path.
			_energy = value > 10 ? 10 : value;
			if (value < 10)
			{
				var id = AppPrefsNew.GetInt(playerId + "EF", -1);
				Debug.Log ("GS TimerID_1: "+id);
				Debug.Log ("Timer Instance: " + TimerManager.instance);
				// A stored id can outlive its timer, so a missing timer is treated like no id and
				// a fresh one is created and stored.
				if(id == -1 || TimerManager.instance.getTimer(id) == null)
				{
					id = TimerManager.instance.createNewTimer(600,"E","F",value+1,0,0);
					AppPrefsNew.SetInt(playerId + "EF",id);
				}
				else
				{
					TimerManager.instance.getTimer(id).value = value+1;
				}
			}
			else
			{
				var id = AppPrefsNew.GetInt(playerId + "EF",-1);
				if(id > -1 && TimerManager.instance.getTimer(id) != null)
				{
					// Duration 0 and a fresh start time make the timer count as already elapsed.
					TimerManager.instance.getTimer(id).duration = 0;
					TimerManager.instance.getTimer(id).startTime = Time.realtimeSinceStartup;
					TimerManager.instance.getTimer(id).value = 10;
				}
				AppPrefsNew.SetInt(playerId+"EF",-1);
			}
		}
	}
	public static List<int> missionsPlayedAndWon = new List<int>();
	/// <summary>
	/// One inner list per episode, holding per-mission status strings; "1" marks a won mission.
	/// </summary>
	public static List<List<string>> missionStatusList = new List<List<string>>();
	public static List<string> episodeStatusList= new List<string>();
	
	/// <summary>
	/// The path depends on the "IsStartingTut" flag, which defaults to true when absent. Once the
	/// flag is false, the equipped stats are folded back into the purchased tables before the
	/// server save, so the server gets current values. Otherwise only currency, medals and XP go to
	/// local storage under player-prefixed keys.
	/// </summary>
	public static void savedata(bool getCallbackToo = false)
	{
		if(AppPrefsNew.GetBool("IsStartingTut", true) == false)
		{
			for (int i=0; i<5; i++)
			{
				// Rows 0, 1, 2, 3 and 5 of equippedWeaponValues map to bow, armor, spear, catapult
				// and squad. Each is written into the row of the currently selected item in that
				// category.
				purchasedBowValues[selectionGridBowInt][i] = equippedWeaponValues[0, i];
				purchasedArmorValues[selectionGridArmorInt][i] = equippedWeaponValues[1, i];
				purchasedSpearValues[selectionGridSpearInt][i] = equippedWeaponValues[2, i];
				purchasedCatValues[selectionGridCatapultInt][i] = equippedWeaponValues[3, i];
				purchasedSquadValues[selectionGridSquadInt][i] = equippedWeaponValues[5, i];
			}				
			// Both server calls run before the rank index is stored locally. getCallbackToo is
			// passed on unchanged.
			ServerDataManage.instance.SaveDataOnServer(getCallbackToo);
			ServerDataManage.instance.SaveProfileData();
			AppPrefsNew.SetInt(playerId + "i",RankIndex);
		}
		else
		{
			AppPrefsNew.SetInt(playerId+"_cash",Cash);
			AppPrefsNew.SetInt(playerId+"_coin",Coin);
			AppPrefsNew.SetInt(playerId + "M",totalMedals);
			
			AppPrefsNew.SetFloat(playerId + "_xpval",expCurrentValue);
			AppPrefsNew.SetInt(playerId + "_xpl",expLevel);
			AppPrefsNew.SetFloat(playerId + "_xppl",prevExpLevel);
			AppPrefsNew.SetFloat(playerId + "_xpcl",currentExpLevel);
		}
	}
	
	public static List<string> tournamentDataList = new List<string> { "1500", "1200", "500", "250", "100", "150", "100", "50" };
	
	/// <summary>
	/// Zeroes the multiplayer firepower and health bonus percentages in memory and in storage, so
	/// the next SetGunConfig applies no bonus.
	/// </summary>
	public static void ResetFirenHealth()
	{
			Debug.Log(">> Reset Bonus Values <<");
			firepowerInc = healthInc = 0;
			AppPrefsNew.SetInt(playerId+"FpInr",firepowerInc);
			AppPrefsNew.SetInt(playerId+"HInr",healthInc);
	}
	
	/// <summary>
	/// Shortens a label only when it is rendered wide. At font size 32 or above, a width over 195
	/// trims text longer than 11 characters to its first 10 plus "...". For example, a 14-character
	/// name becomes 13 characters. Smaller fonts use width 70 and keep 7 characters. Narrow labels
	/// always come back unchanged.
	/// </summary>
	public static string appendWithEllipsisX(UITextInstance reference, int fontSize = 24)
	{
		string textToShow = string.Empty;
		Debug.Log("Ref Width: " + reference.width + " length: " + reference.text.Length);
		if(fontSize >= 32)
		{
			if (reference.width > 195)
			{
				Debug.Log ("In if-32");
				if (reference.text.Length > 11)
					textToShow = reference.text.Substring(0, 10) + "...";
				else
					textToShow = reference.text;
			}
			else
			{
				Debug.Log ("In else-32");
				textToShow = reference.text;
			}
		}
		else
		{
			if (reference.width > 70)
			{
				Debug.Log ("In if-other");
				if (reference.text.Length > 7)
					textToShow = reference.text.Substring(0, 7) + "...";
				else
					textToShow = reference.text;
			}
			else
			{
				Debug.Log ("In else-other");
				textToShow = reference.text;
			}
		}
		Debug.Log ("In resultant: " + textToShow);
		return textToShow;		
	}

	/// <summary>
	/// Same rule as appendWithEllipsisX, but the large-font case uses width 90 and trims text
	/// longer than 10 characters to 9 plus "...". The small-font case is identical.
	/// </summary>
	public static string appendWithEllipsis(UITextInstance reference, int fontSize = 24)
	{
		string textToShow = string.Empty;
		Debug.Log("Ref Width: " + reference.width + " length: " + reference.text.Length);
		if(fontSize >= 32)
		{
			if (reference.width > 90)
			{
				Debug.Log ("In if-32");
				if (reference.text.Length > 10)
					textToShow = reference.text.Substring(0, 9) + "...";
				else
					textToShow = reference.text;
			}
			else
			{
				Debug.Log ("In else-32");
				textToShow = reference.text;
			}
		}
		else
		{
			if (reference.width > 70)
			{
				Debug.Log ("In if-other");
				if (reference.text.Length > 7)
					textToShow = reference.text.Substring(0, 7) + "...";
				else
					textToShow = reference.text;
			}
			else
			{
				Debug.Log ("In else-other");
				textToShow = reference.text;
			}
		}
		Debug.Log ("In resultant: " + textToShow);
		return textToShow;		
	}
	
	/// <summary>
	/// Trims by length alone, ignoring width and font size: any string over 10 characters becomes
	/// its first 9 plus "...". For example, "Constantinople" becomes "Constanti...". Exactly 10
	/// characters are kept.
	/// </summary>
	public static string appendWithEllipsis2(string reference, int fontSize = 24)
	{
		string textToShow = string.Empty;
		Debug.Log("Ref Length: " + reference.Length);
				if (reference.Length > 10)
					textToShow = reference.Substring(0, 9) + "...";
				else
					textToShow = reference;
		return textToShow;		
	}
	
	/// <summary>
	/// Restores per-player inventory, bow level and rank from local storage, and device-wide sound
	/// and drag settings from unprefixed keys. It marks _serverDataFetched2 so callers can tell the
	/// secondary data is in.
	/// </summary>
	public static void loaddata()
	{	
		medikalkits = AppPrefsNew.GetInt(playerId + "k",2);
		drones = AppPrefsNew.GetInt(playerId + "d",2);
		currentArmor = AppPrefsNew.GetInt(playerId + "a",-1);
		// -1 means no armor, and the per-armor count key is read only for a real armor index.
		if (currentArmor>-1)
		{
			currentArmorCount = AppPrefsNew.GetInt(playerId + "a" + currentArmor);
		}
		selectionGridAssaultInt = AppPrefsNew.GetInt(playerId + "A",0);
		
		// Uses selectionGridBowInt as it stands in memory, since this method does not load it. The
		// bow selection must be set before this call.
		mainBotWeaponLevel = AppPrefsNew.GetInt(playerId+"Bo"+selectionGridBowInt+"DamageLS",0);
		once = true;	
		
		SettingsLanlerio.isMusic = AppPrefsNew.GetInt("iM",1) == 0 ? false : true;
		SettingsLanlerio.isSound = AppPrefsNew.GetInt("iS",1) == 0 ? false : true;
		SettingsLanlerio.dragSensitivity = AppPrefsNew.GetFloat("dS", 0.3f);
		
		rank = AppPrefsNew.GetString(playerId + "s", "Warrior");
		RankIndex = AppPrefsNew.GetInt(playerId + "i",0);
		_serverDataFetched2 = true;
	}
	
	/// <summary>
	/// Fifteen rank titles in order. RankIndex 0 matches the "Warrior" default used for rank.
	/// </summary>
	public static string[] rankNames = new string[15] { "Warrior", "El. Warrior", "Knight", "Baronet", "Baron", "Viscount", 
														"Count", "Marquis", "Viceroy", "Prince", "Duke", "Arch Duke", 
														"Grand Duke", "King", "Emperor" };
													
	/// <summary>
	/// Counts "1" entries among the first 25 statuses of episode ep. Both the episode index and an
	/// inner list of at least 25 entries are required, or list indexing throws.
	/// </summary>
	public int MissionsWonInAnEpisode(int ep)
	{
		int won = 0;
		Debug.Log(">> Count: " + missionStatusList[ep].Count);
		
		for(int j = 0; j < 25; j++)
		{
			if(missionStatusList[ep][j].Equals("1"))
				won++;
		}
		return won;
	}
	
	//Added the result colours here for flexibility.
	public static Color beigeColor = new Color(0.807843137f, 0.792156863f, 0.525490196f);
	public static Color darkgreyColor = new Color(0.662745098f, 0.662745098f, 0.662745098f);//(169, 169, 169);
	public static Color creamColor = new Color(1f, 0.905882353f, 0.776470588f);//(255, 231, 198);
	public static Color greenColor = new Color(0.239215686f, 1f, 0.117647059f);//(61, 255, 30);
	public static Color orangeColor = new Color(1f, 0.905882353f, 0.776470588f);//(255, 231, 198);
	public static Color orangeNameColor = new Color(1f, 0.658823529f, 0f);
	public static Color orangeInApp = new Color(0.329411765f, 0.215686275f, 0f);
	/// <summary>
	/// Static initializers run in text order and buttonbgAlpha is declared earlier, so this
	/// captures 0.6. Later changes to buttonbgAlpha do not reach this colour.
	/// </summary>
	public static Color buttonBgColor = new Color(0,0,0,buttonbgAlpha);
	
	public void myFbPic()
	{		
		StartCoroutine(getMyFbPic());
	}
	
	/// <summary>
	/// Downloads the player's large profile picture from the Facebook Graph picture endpoint. It
	/// copies the result into textureFbOwn, or sets it to null when the download gave Unity's 8x8
	/// placeholder texture, which WWW returns when the data is not a valid image.
	/// </summary>
	IEnumerator getMyFbPic()
	{
		string myFbId = FacebookClientData.getInstance().myFacebookID;
		stringToDownload = "https://graph.facebook.com/" + myFbId + "/picture?type=large";
		WWW url = null; 
		url = new WWW(stringToDownload);
		yield return url;			
		Texture2D downloaded = url.texture;
		if(downloaded.width == 8 && downloaded.height == 8)
		{
			Debug.Log("INCORRECT IMAGE");
			GlobalScript.textureFbOwn = null;
		}
		else
		{
			// A new ARGB32 texture without mipmaps is filled from the response, so the temporary
			// texture read for the size check can be destroyed right after.
			GlobalScript.textureFbOwn 	= new Texture2D(downloaded.width,downloaded.height, TextureFormat.ARGB32, false);
			url.LoadImageIntoTexture(GlobalScript.textureFbOwn);
		}
		Destroy(downloaded);
		url.Dispose();
	}
	
	public void enemyFbPic()
	{	
		StartCoroutine(getEnemypic());
	}
	
	/// <summary>
	/// Same placeholder check as getMyFbPic, but for stringEnemyDownload, which must be set before
	/// enemyFbPic is called. The result goes into textureFbEnemy.
	/// </summary>
	IEnumerator getEnemypic()
	{		
		WWW url = null;
		url = new WWW(stringEnemyDownload);
		yield return url;
		if((url.texture).width == 8 && (url.texture).height == 8)
		{
			Debug.Log("INCORRECT IMAGE");
			GlobalScript.textureFbEnemy = null;
		}
		else
		{
			GlobalScript.textureFbEnemy = new Texture2D(url.texture.width,url.texture.height, TextureFormat.ARGB32, false);
			url.LoadImageIntoTexture(GlobalScript.textureFbEnemy);
		}
	}
	
	/// <summary>
	/// Stores the capped energy under playerId+"E".
	/// </summary>
	public static void saveenergy()
	{
		AppPrefsNew.SetInt(playerId+"E", energy);
	}
			
	public static void loadenergy()
	{
		// Goes through the energy setter, so loading also restarts or finishes the regeneration
		// timer. A missing key loads as full energy, 10.
		energy = AppPrefsNew.GetInt(playerId+"E",10);			
	}
	
	public static readonly int CutEnergy = 2;
	public static readonly int MuliCutEnergy = 3;

	// Use this for initialization
	void Start()
	{
		
		// Only the first instance to start becomes instance and runs the setup. Later instances
		// return early, so their stat tables stay null and they should not be used for
		// SetGunConfig.
		if(instance == null)
		{
			instance =this;			
		}
		else
		{
			return;
		}
		Constant.PopulateTextAssets();
		once = true;
		GlobalScript.popUPOnlyOnce = true;
		Debug.Log ("APP PREFS DATA: " + AppPrefsNew.GetAllData());
		
		hudEffect = Resources.Load("Particles/HudEffect") as GameObject;
		
		textureFbOwn = null;
		textureFbEnemy = null;
		
		// Squad numbers are 1-based while store selections are 0-based.
		playerSquad = selectionGridSquadInt + 1;
		enemyXp = 0;
		
		// The five tables below are parallel and indexed by weapon slot: 0-5 for the AR names,
		// 6-11 for the SR names, 12-13 for the rocket launchers, and 14-19 for the rest.
		// SetGunConfig reads fireRate and clamprange by selectionGridAssaultInt, so that index
		// must stay below 20.
		names = new string[20];
		names[0] = "name AR1";
		names[1] = "name AR2";
		names[2] = "name AR3";
		names[3] = "name AR4";
		names[4] = "name AR5";
		names[5] = "name AR6";
		
		names[6] = "name SR1";
		names[7] = "name SR2";
		names[8] = "name SR3";
		names[9] = "name SR4";
		names[10] = "name SR5";
		names[11] = "name SR6";
		
		names[12] = "name rocket launcher1";
		names[13] = "name rocket launcher2";
		
		names[14] = "name not available";
		names[15] = "name not available";
		names[16] = "name not available";
		
		names[17] = "name not available";
		names[18] = "name not available";
		names[19] = "name not available";
		
		accuracy = new string[20];
		accuracy[0] = "0.2";
		accuracy[1] = "0.2";
		accuracy[2] = "0.2";
		accuracy[3] = "0.15";
		accuracy[4] = "0.15";
		accuracy[5] = "0.1";
		
		accuracy[6] = "0.03";
		accuracy[7] = "0.03";
		accuracy[8] = "0.02";
		accuracy[9] = "0.02";
		accuracy[10] = "0.01";
		accuracy[11] = "0.01";
		
		accuracy[12] = "5";
		accuracy[13] = "5";
		
		accuracy[14] = "10";
		accuracy[15] = "10";
		accuracy[16] = "10";
		// Values are kept as strings and parsed with float.Parse when used. "08" and "10.0" parse
		// to 8 and 10.
		accuracy[17] = "08";
		accuracy[18] = "09";
		accuracy[19] = "10";
		
		clamprange=new string[20];
		clamprange[0]="1.6";
		clamprange[1]="1.2";
		clamprange[2]="1.0";
		clamprange[3]="0.8";
		clamprange[4]="0.6";
		clamprange[5]="0.5";
		
		clamprange[6]="5";
		clamprange[7]="8";
		clamprange[8]="15";
		clamprange[9]="25";
		clamprange[10]="50";
		clamprange[11]="100";
		
		clamprange[12]="5";
		clamprange[13]="5";
		
		clamprange[14]="10";
		clamprange[15]="10";
		clamprange[16]="10";
		clamprange[17]="08";
		clamprange[18]="09";
		clamprange[19]="10";
		
		damage = new string[20];
		damage[0] = "8";
		damage[1] = "10";
		damage[2] = "13";
		damage[3] = "17";
		damage[4] = "22";
		damage[5] = "27";
		
		damage[6] = "30";
		damage[7] = "50";
		damage[8] = "60";
		damage[9] = "70";
		damage[10] = "80";
		damage[11] = "120";
		
		damage[12] = "300";
		damage[13] = "500";
		
		damage[14] = "700";
		damage[15] = "90";
		damage[16] = "120";
		damage[17] = "080";
		damage[18] = "090";
		damage[19] = "100";
		
		ClipSize = new string[20];
		ClipSize[0] = "15";
		ClipSize[1] = "20";
		ClipSize[2] = "30";
		ClipSize[3] = "40";
		ClipSize[4] = "50";
		ClipSize[5] = "100";
		
		ClipSize[6] = "1";
		ClipSize[7] = "2";
		ClipSize[8] = "4";
		ClipSize[9] = "8";
		ClipSize[10] = "10";
		ClipSize[11] = "20";
		
		ClipSize[12] = "4";
		ClipSize[13] = "10";
		
		ClipSize[14] = "10.0";
		ClipSize[15] = "20";
		ClipSize[16] = "50";
		ClipSize[17] = "110";
		ClipSize[18] = "120";
		ClipSize[19] = "130";
		
		fireRate = new string[20];
		fireRate[0] = "0.14";
		fireRate[1] = "0.14";
		fireRate[2] = "0.13";
		fireRate[3] = "0.12";
		fireRate[4] = "0.11";
		fireRate[5] = "0.11";
		
		fireRate[6] = "1";
		fireRate[7] = "1";
		fireRate[8] = "1";
		fireRate[9] = "1";
		fireRate[10] = "1";
		fireRate[11] = "1";
		
		fireRate[12] = "2";
		fireRate[13] = "1";
		
		fireRate[14] = "0.8";
		fireRate[15] = "0.8";
		fireRate[16] = "0.8";
		fireRate[17]= "08";
		fireRate[18]= "09";
		fireRate[19] = "10";
	}

	// Update is called once per frame
	void Update()
	{
		// Runs every frame, so tutorial mode and the two camera flags follow level without any
		// explicit call.
		if(level == 1 || level ==2)
		{
			isTutorial = true;
			RCameraTransitions.show_crosshair = true;
			CameraTransitions.startTheGame = true;
		}
		else
		{
			isTutorial = false;
		}
		
		// Skipped while nothing has been fired, which avoids dividing by zero. The float casts
		// avoid integer division: 3 hits from 4 shots gives 0.75, not 0.
		if(shotsFired != 0)
		{
			accuracyEnd = (float)shotsHit/(float)shotsFired;
		}				
	}
	
	/// <summary>
	/// Sets the XP bounds of a level with one piecewise formula: 100 per level below 150, then 500
	/// per level from 14900, then 1000 per level from 64900. The pieces meet: level 149 gives 14900
	/// either way, and 249 gives 64900. The maximum is the same formula at level+1, so each level's
	/// max equals the next level's min. For example, level 149 spans 14900 to 15400. The parameter
	/// hides the static expLevel, which is not changed here.
	/// </summary>
	public static void SetExperienceLevel(int expLevel)
	{
		if(expLevel >= 250)
		{
			expMinValue = 1000 * ((expLevel - 249)) + 64900;
		}
		else if(expLevel >= 150 && expLevel < 250)
		{
			expMinValue = 500 * ((expLevel - 149)) + 14900;
		}
		else
		{
			expMinValue = 100 * (expLevel);
		}
		
		if((expLevel + 1) >= 250)
		{
			expMaxValue = 1000 * ((expLevel + 1 - 249)) + 64900;
		}
		else if((expLevel + 1) >= 150 && (expLevel + 1) < 250)
		{
			expMaxValue = 500 * ((expLevel + 1 - 149)) + 14900;
		}
		else
		{
			expMaxValue = 100 * (expLevel + 1);
		}				
	}
	
	/// <summary>
	/// Reads the saved bonus percentages, then fills the player's gunconfiguration from the
	/// selected store items, and finally derives a randomized bot loadout near the player's own.
	/// Start must have run on this instance, because the bot's fire rate and clamp come from its
	/// tables.
	/// </summary>
	public void SetGunConfig()
	{
		firepowerInc = AppPrefsNew.GetInt(playerId+"FpInr",0);
		healthInc  = AppPrefsNew.GetInt(playerId+"HInr",0);
		Debug.Log(">> SetGunConfig FP : " + firepowerInc);
		Debug.Log(">> SetGunConfig HH : " + healthInc);
		
		// guns holds the 1-based assault, sniper and rocket selections.
		guns.x = selectionGridAssaultInt + 1;
		guns.y = selectionGridSniperInt + 1;
		guns.z = selectionGridRocketInt + 1;
		
		// 0 is for bow parameters or the Assault rifle parameters
		Hashtable ht = StoreItemProperties.getItemProperties(0, selectionGridAssaultInt);
		// 0 is for Bow
		Hashtable ht_TempBow = StoreItemProperties.getItemProperties(0, (selectionGridBowInt));
		// 2 is for Spear
		Hashtable ht_TempSp = StoreItemProperties.getItemProperties(2, selectionGridSpearInt);
		// 3 is for Catapult
		Hashtable ht_TempCat = StoreItemProperties.getItemProperties(3, (selectionGridCatapultInt));
		// 1 is for Armor
		Hashtable ht_TempArmor = StoreItemProperties.getItemProperties(1, (selectionGridArmorInt));
		// 5 is for Squads
		Hashtable ht_Temp_Squads = StoreItemProperties.getItemProperties(5, selectionGridSquadInt);
		
		//Bow Screen
		gunconfiguration.FirePower_Bow = float.Parse((ht_TempBow[StoreItemProperties.statsSjson[0]]).ToString());
		// In multiplayer the bonus is a percentage added to the base value. For example, 40
		// firepower with firepowerInc 25 becomes 40 + 40*25/100 = 50.
		if((BIOMenu.gameType == GameType.MultiPlayer) && firepowerInc != 0)
		{
			Debug.Log("Extra Fire Power for BOW Added for Multiplayer: " + firepowerInc);
			gunconfiguration.FirePower_Bow += gunconfiguration.FirePower_Bow*firepowerInc/100.0f;
		}
		gunconfiguration.ReloadTime_Bow = float.Parse((ht_TempBow[StoreItemProperties.statsSjson[1]]).ToString());
		gunconfiguration.QuiverSize_Bow = float.Parse((ht_TempBow[StoreItemProperties.statsSjson[2]]).ToString());
		gunconfiguration.VisionTime_Bow = float.Parse((ht_TempBow[StoreItemProperties.statsSjson[3]]).ToString());					
		gunconfiguration.Name_Bow		= (ht_TempBow["name"]).ToString();
		
		//Spear Screen
		gunconfiguration.Damage_Sp = float.Parse((ht_TempSp[StoreItemProperties.statsSjson[0]]).ToString());
		if((BIOMenu.gameType == GameType.MultiPlayer) && firepowerInc != 0)
		{
			Debug.Log("Extra Fire Power for SPEAR Added for Multiplayer: " + firepowerInc);
			gunconfiguration.Damage_Sp += gunconfiguration.Damage_Sp*firepowerInc/100.0f;
		}
		gunconfiguration.FireRate_Sp = float.Parse((ht_TempSp[StoreItemProperties.statsSjson[1]]).ToString());						
		gunconfiguration.Accuracy_Sp = float.Parse((ht_TempSp[StoreItemProperties.statsSjson[2]]).ToString());
		gunconfiguration.Name_Sp		= (ht_TempSp["name"]).ToString();
		
		//Catapult Screen
		gunconfiguration.Damage_Cat = float.Parse((ht_TempCat[StoreItemProperties.statsSjson[0]]).ToString());
		if((BIOMenu.gameType == GameType.MultiPlayer) && firepowerInc != 0)
		{
			Debug.Log("Extra Fire Power for CAT Added for Multiplayer: " + firepowerInc);
			gunconfiguration.Damage_Cat += gunconfiguration.Damage_Cat*firepowerInc/100.0f;
		}
		gunconfiguration.FireRate_Cat = float.Parse((ht_TempCat[StoreItemProperties.statsSjson[1]]).ToString());						
		gunconfiguration.Accuracy_Cat = float.Parse((ht_TempCat[StoreItemProperties.statsSjson[2]]).ToString());	
		gunconfiguration.Name_Cat		= (ht_TempCat["name"]).ToString();
		
		//Armor Screen
		gunconfiguration.Health_Arm = float.Parse((ht_TempArmor[StoreItemProperties.statsSjson[4]]).ToString());
		if((BIOMenu.gameType == GameType.MultiPlayer) && healthInc != 0)
		{
			Debug.Log("Extra Health Added for Multiplayer: " + healthInc);
			gunconfiguration.Health_Arm += gunconfiguration.Health_Arm*healthInc/100.0f;
		}
		// The armor count is the bonus-adjusted health, cut to an int.
		currentArmorCount = (int)gunconfiguration.Health_Arm;
		gunconfiguration.Name_Arm = (ht_TempArmor["name"]).ToString();
		
		//Squads Screen
		gunconfiguration.Damage_Sq  = float.Parse((ht_Temp_Squads[StoreItemProperties.statsSjson[0]]).ToString());
		gunconfiguration.Health_Sq	= float.Parse((ht_Temp_Squads[StoreItemProperties.statsSjson[1]]).ToString());
		gunconfiguration.Name_Sq	= (ht_Temp_Squads["name"]).ToString();
		
		playerSquad = selectionGridSquadInt + 1;
		// Get Players Bow Extra Level as an Extra Setting.
		changeable = UnityEngine.Random.Range(-2, 3);
		changeable = mainBotWeaponLevel + changeable;
		if(changeable < 0)
		{
			changeable = 0;
		}
		else if(changeable > 5)
		{
			changeable = 5;
		}
		
		// Set the Random Squad Value ( min range -2o 2) as the bot's Squad
		var random_squad = UnityEngine.Random.Range(-2, 3);
		
		// once is a shared static flag and is cleared by every call.
		once = false;
		// Rolls of 1 or 2 (two of five outcomes) make the bot squad one above the player's. Rolls
		// of -2 to 0 make it one below.
		if(random_squad > 0)
		{
			enemySquad = playerSquad + 1;
		}
		else
		{
			enemySquad = playerSquad - 1;
		}
		
		// Clamping keeps the squad in range: an 11 becomes 9 and a 0 becomes 1.
		if(enemySquad > 10)
		{
			enemySquad = 9;
		}
		else if(enemySquad < 1)
		{
			enemySquad = 1;
		}
		
		//Avoid 2 Squad of same type
		if(enemySquad == playerSquad)
		{
			enemySquad = playerSquad + 1;
		}
		
		//Set the Random Armor Value ( min range -2 to 2) as the bot's Armor
		// and the Bot Weapon.
		var change_armor = selectionGridArmorInt + UnityEngine.Random.Range(-2, 3);
		if(change_armor < 0)
		{
			change_armor = 0;
		}
		else if(change_armor > 7)
		{
			change_armor = 7;
		}
		Debug.Log("<color=brown>change =</color>" + change_armor);
		
		MainBotGunConfig.Accuracy_AR		= float.Parse((ht[StoreItemProperties.statsSjson[0]]).ToString());
		MainBotGunConfig.fire_rate_AR 		= float.Parse(fireRate[selectionGridAssaultInt]);
		MainBotGunConfig.clip_size_AR 		= float.Parse((ht[StoreItemProperties.statsSjson[2]]).ToString());
		// This is because -1 is sent from the store, for the Armor Screen, get the actual Armor Index.
		MainBotGunConfig.ArmorIndex			= change_armor + 1;
		
		Debug.Log("<color=brown>MainBotGunConfig.ArmorIndex =</color>" + MainBotGunConfig.ArmorIndex );
		MainBotGunConfig.damage_AR	=	BowSystem.GetUpgradedDamage("B" + (selectionGridBowInt + 1), changeable);
		MainBotGunConfig.Name_AR		= StoreItemProperties.getItemProperties(0, MainBotGunConfig.ArmorIndex)["name"].ToString();
		
		// Damage Ends Here for Bot, For Player though
		MainBotGunConfig.clamp_AR		= float.Parse(clamprange[selectionGridAssaultInt]);
		MainBotGunConfig.range_AR 		= float.Parse((ht[StoreItemProperties.statsSjson[3]]).ToString());
		
		MainBotGunConfig.Damage_Sq	= BowSystem.GetSquadEnemyDamage("Sq" + enemySquad, changeable);
		MainBotGunConfig.Health_Sq	= BowSystem.GetSquadEnemyHealth("Sq" + enemySquad, changeable);
		// Store lookups are 0-based, so the 1-based squad and armor numbers are reduced by one
		// here and below.
		MainBotGunConfig.Name_Sq	= StoreItemProperties.getItemProperties(5, (enemySquad - 1 ))["name"].ToString();
		
		MainBotGunConfig.Health_Arm	= BowSystem.GetArmorOpponent("Ar" + MainBotGunConfig.ArmorIndex, changeable);
		MainBotGunConfig.Name_Arm	= StoreItemProperties.getItemProperties(1, MainBotGunConfig.ArmorIndex - 1)["name"].ToString();
	
		//Each Weapon's Player details are set in their respective class files
		BowSystem.WeaponContainer();
		SpearSystem.WeaponContainer();
		CatapultSystem.WeaponContainer();
		ArmourSystem.getPlayerArmours();
		
		//Zoom Level for Player
		if(selectionGridAssaultInt == 0)
		{
			gunconfiguration.noZoom = true;
		}
		else {
			gunconfiguration.noZoom = false;
		}
	}
	
	/// <summary>
	/// Stops this object's coroutines and clears the cached mission data and fetch flags. It then
	/// requests user data again and restarts the TimerManager before reloading the "GameStartVideo"
	/// scene, so later screens wait for fresh data.
	/// </summary>
	public void RestartGame()
	{		
		StopAllCoroutines();
		missionStatusList.Clear();
		missionDataReached = false;
		episodeDataReached = false;
		NotificationScreenScript.playername = string.Empty;
		_serverDataFetched = _serverDataFetched2 = false;
		ServerDataManage.instance.GetUserDataForGameCenter();
		TimerManager.instance.start();
						
		SceneManager.LoadScene("GameStartVideo");
	}
	
	GameObject hudEffect;
	GameObject hudEffectInstance;
	public void PlayHudEffect(Vector3 pos,int l,GameObject effctObj)
	{
		StartCoroutine(HudEffect(pos,l,effctObj));
	}
	
	/// <summary>
	/// Spawns three bursts of the HudEffect prefab loaded in Start, half a second apart. They
	/// appear up-left, up-right and below the given point, offset by integer fractions of the
	/// screen. For example, on 1920x1080 the offsets are 320 across, 216 up and 180 down. Each
	/// burst is destroyed three seconds after its wait.
	/// </summary>
	IEnumerator HudEffect(Vector3 position,int layer,GameObject obj)
	{
		int w = Screen.width;
		int h = Screen.height;
		
		for(int i = 0;i< 3;i++)
		{
			//if there is timer stop , destroy the effects
			if (obj == null && hudEffectInstance != null)
			{
				DestroyImmediate(hudEffectInstance);
				break;
			}
			Vector3 _pos;
			if (i == 0)
			_pos = new Vector3(position.x - w / 6, position.y + h / 5, position.z);
			else if (i == 1)
			_pos = new Vector3(position.x + w / 6, position.y + h / 5, position.z);
			else _pos = new Vector3(position.x, position.y - h / 6, position.z);
			
			hudEffectInstance = Instantiate(hudEffect, _pos, Quaternion.identity) as GameObject;
			// Only direct children get the layer; the root and deeper objects keep theirs.
			foreach (Transform child in hudEffectInstance.transform) child.gameObject.layer = layer;
			yield return new WaitForSeconds(0.5f);
			Destroy(hudEffectInstance,3);
		}
	}
	
	/// <summary>
	/// Splits downTime seconds into hours, minutes and seconds. It shows the coarsest non-zero
	/// form, with the OK button restarting the game. For example, 3725 gives 1 hour, 2 minutes and
	/// 5 seconds and shows "1H2min.", dropping the seconds. A downTime of zero or less gets no
	/// popup text, because no branch is taken.
	/// </summary>
	public void ShowMaintenancePopUp()
	{
		int tTime = downTime;
		int hours, minutes, seconds;

        hours = tTime / 3600;
        int remainder = tTime % 3600;
        minutes = remainder / 60;
        remainder = remainder % 60;
        seconds = remainder;
        Debug.Log("HRS :" + hours + "MIN :" + minutes + "SEC :" + seconds);

        GameObject notif1 = Instantiate(Resources.Load("Notification")) as GameObject;
		NotificationScreenScript nscript = notif1.GetComponent<NotificationScreenScript>();
		if(hours > 0)
		{
			nscript.infoPopup("SORRY",downMessage + " " + hours + "H" + minutes + "min.", "OK", delegate ()
			{	
				RestartGame();
				Destroy (notif1);
			});
		}
		else if(minutes > 0)
		{
			nscript.infoPopup("SORRY",downMessage + " " + minutes + " minutes " + seconds + " seconds.", "OK", delegate ()
			{	
				RestartGame();
				Destroy (notif1);
			});
		}
		else if(seconds > 0)
		{
			nscript.infoPopup("SORRY",downMessage + " " + seconds + " seconds.", "OK", delegate ()
			{	RestartGame();
				Destroy (notif1);
			});
		}
	}

	public static bool horsecart = true;
	
	//Multiplayer
	public static bool ismultiplayerEnemy = false;
	public static bool isTwoMain = false;
	
	private static int[] armorhealth = new int[3]{ 100 , 200, 500 };

	public static int currentArmor = -1;
	public static int currentArmorCount = 0;
	public static int currentTank = 0;	
	public static int tankMissiles = 50;
	public static int currentHealth = 0;
	
	public static float tankArmour = 0;
	public static float turretSpeed = 0;
	public static float reloadTimeTank = 0;
	public static float shellDamage = 0;
	public static float tankMaxSpeed = 0;
		
	public static bool botHealth = false;
	public static bool botName = false;
	public static string playerId = string.Empty;
	/// <summary>
	/// Three rows of six increasing health values.
	/// </summary>
	public static int[,] health = new int[3,6] { {400,436,475,518,565,615}, {523,570,622,677,738,805}, {684,746,813,886,966,1053} };
		
	private string[] names;
	private string[] accuracy;
	private string[] damage;
	private string[] Range;
	private string[] fireRate;
	private string[] ClipSize;
	private string[] clamprange;

	public static Vector3 guns = new Vector3(0,0,0);
}
