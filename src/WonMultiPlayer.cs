/*
 * Shows the end-of-match results screen for a multiplayer battle and books its rewards. The static
 * PrintScore spawns the screen from a prefab and calls start. Either right away or once a
 * MultiPause screen closes, start turns on useOutsideTouchControl for every active UIToolkit
 * except the button toolkit. It then runs the startAnim coroutine. That coroutine first adds
 * medals, currency, experience and battle counters to GlobalScript and saves them. It then builds
 * the layout step by step, counting numbers up through scoreAnim and filling a rank bar that halts
 * for a reward popup at each promotion. Update speeds up the remaining steps on input,
 * buttonPressed handles share and continue, and OnDestroy restores the saved touch flags and
 * clears per-match enemy state.
 */
using UnityEngine;
using System.Collections;

public class WonMultiPlayer : MonoBehaviour
{
	/// <summary>
	/// The results screen currently on show. It is set at the start of startAnim and cleared in
	/// OnDestroy, and PrintScore checks it so that a second screen is never spawned.
	/// </summary>
	public static WonMultiPlayer instance;

	public UIToolkit textToolkit;
	public UIToolkit platoonKit;
	public UIToolkit buttonToolkit;
	public UIToolkit commonToolkit;

	UISprite horizontalLine;
	UISprite leaderBoardBackground;

	UISprite boxFrame;
	UISprite boxFrame1;

	UISprite rankBarBack;
	UISprite rankBarGreen;

	UISprite smallBoxFrame1;
	UISprite smallBoxFrame2;
	UISprite smallBoxFrame3;
	UISprite smallBoxFrame4;
	UISprite dp_own;
	UISprite dp_enemy;

	UIButton share;
	UIButton continued;

	/// <summary>
	/// Seconds waited before each count-up begins. Update drops this and textAnimTime to 0.01 on
	/// input, which affects only waits created after that moment.
	/// </summary>
	public float animDelayTime = 0.5f;
	/// <summary>
	/// Duration of each count-up and slide-in, and also the pause between one bonus chip and the
	/// next.
	/// </summary>
	public float textAnimTime = 0.5f;
	UIText text1;
	UIText text3;

	string tempString;

	public AudioClip sound;
	public GUISkin mySkin;

	/// <summary>
	/// Holds the player's medals for this match until the enemy's medal count-up. There it is
	/// overwritten with the enemy's figure, and every later read sees that value.
	/// </summary>
	int medalCount;
	int cashCount;
	int coinCount;
	int rocketCount;
	int expertCount;
	int deathCount;
	int deathCountEnemy;
	int killCount;
	int killCountEnemy;
	int tanksDestroyedCount;
	int tanksCapturedCount;
	int scoreCount;
	int scoreCountEnemy;
	int totalMedalShare;

	/// <summary>
	/// Set true by PrintScore when it creates the screen; nothing in this class sets it back.
	/// </summary>
	public static bool gameOverMulti;
	public static bool playerLeft;

	/// <summary>
	/// Gates the profile photos drawn in OnGUI; either button press turns it off, and nothing here
	/// turns it on again.
	/// </summary>
	private bool _showPic = true;

	private UITextInstance name_own;
	private UITextInstance score_own;
	private UITextInstance score2_own;
	private UITextInstance rank_own;
	private UITextInstance alliance_own_name;
	private UITextInstance kills_own;
	private UITextInstance deaths_own;
	private UITextInstance medals_own;
	private UITextInstance name_enemy;
	private UITextInstance score_enemy;
	private UITextInstance score2_enemy;
	private UITextInstance rank_enemy;
	private UITextInstance alliance_enemy_name;
	private UITextInstance kills_enemy;
	private UITextInstance deaths_enemy;
	private UITextInstance medals_enemy;

	/// <summary>
	/// Parallel arrays filled by disableToolkitTouches: each active UIToolkit found and the
	/// useOutsideTouchControl value it had, so enableToolkitTouches can restore them by index.
	/// </summary>
	private bool[] kitstouch;
	private Object[] toolkits;
	/// <summary>
	/// True while the screen waits for MultiPause to close before changing the touch flags; Update
	/// clears it.
	/// </summary>
	bool isPause;

	/// <summary>
	/// Restores the saved touch flags only when no MultiPause exists. It then clears the static
	/// pointer and the enemy photo, medal count and download string, so none of them carry into the
	/// next results screen.
	/// </summary>
	void OnDestroy()
	{
		if (MultiPause.instance == null) {
			enableToolkitTouches ();
		}
		instance = null;
		GlobalScript.textureFbEnemy = null;
		enemy_ji.medalsEnemy = 0;
		GlobalScript.stringEnemyDownload=string.Empty;
	}

	/// <summary>
	/// Snapshots useOutsideTouchControl for every active UIToolkit, this screen's own included,
	/// then sets it true on all of them. Callers set buttonToolkit back to false afterwards, so
	/// buttonToolkit is the one toolkit left with the flag off.
	/// </summary>
	void disableToolkitTouches()
	{
		toolkits = FindObjectsOfType (typeof(UIToolkit));
		kitstouch = new bool[toolkits.Length];
		for (int i = 0; i < toolkits.Length; i++) 
		{
			kitstouch [i] = ((UIToolkit)toolkits [i]).useOutsideTouchControl;
			((UIToolkit)toolkits [i]).useOutsideTouchControl = true;
		}
	}

	/// <summary>
	/// Writes the snapshot back by index. A toolkit destroyed since the snapshot compares equal to
	/// null under Unity's overload and is skipped.
	/// </summary>
	void enableToolkitTouches()
	{
		for (int i = 0; i < kitstouch.Length; i++) 
		{
			if (toolkits [i] != null) {
				((UIToolkit)toolkits [i]).useOutsideTouchControl = kitstouch [i];
			}
		}
	}

	/// <summary>
	/// Entry point at match end. It does nothing while a notification screen is up and removes any
	/// death screen. It creates the results screen only when none exists, so repeated calls yield
	/// at most one screen.
	/// </summary>
	public static void PrintScore()
	{
		if (NotificationScreenScript.instance != null)
			return;

		if (InGameDeath.instance != null)
			DestroyImmediate (InGameDeath.instance.gameObject);

		if (instance == null)
		{
			gameOverMulti = true;
			if(InGameDeath.instance!=null)
				DestroyImmediate (InGameDeath.instance.gameObject);
			// Loads the prefab by name from Resources; the WonMultiPlayer component on it receives
			// the start call below.
			GameObject wonMulti = Instantiate (Resources.Load ("WonSingleMulti")) as GameObject;
			// With music on, the audio source on the main camera's parent is unmuted and switched
			// to the win or loss clip, chosen by enemy_ji.winner.
			if (SettingsLanlerio.isMusic) {
				AudioSource aud = Camera.main.transform.parent.transform.GetComponent<AudioSource> ();
				aud.mute = false;
				if (enemy_ji.winner) {
					aud.clip = Resources.Load ("WinSound") as AudioClip;
				} else {
					aud.clip = Resources.Load ("LostSound") as AudioClip;
				}
				aud.Play ();
			}

			// For a bot opponent the enemy XP is rolled. Random.Range with ints excludes the upper
			// bound, so the roll is 10 to 16, capped by HUD.scoreEnemy divided by 100. Example: a
			// score of 1200 caps at 12, so a roll of 15 gives 12 and a roll of 11 stays 11.
			if (GlobalScript.isAIBot) {
				GlobalScript.enemyXp = Mathf.Min(UnityEngine.Random.Range(10,17),HUD.scoreEnemy/100);
			}

			// Arguments go in by position, so the names do not line up. ScoreMultiplayer.Coins
			// arrives as cashs and coins gets 0. enemy_ji.Total_score becomes score,
			// enemy_ji.killsPlayer becomes kills and ScoreMultiplayer.Experience becomes myXP.
			wonMulti.GetComponent<WonMultiPlayer> ().start (enemy_ji.winner, ScoreMultiplayer.Medals, ScoreMultiplayer.Coins, 0,
				enemy_ji.headshots, enemy_ji.Total_score, enemy_ji.killsPlayer, ScoreMultiplayer.head_shots, enemy_ji.deathsPlayer,
				ScoreMultiplayer.squad_kills,ScoreMultiplayer.Experience,GlobalScript.enemyXp);
		}
	}

	// Use this for initialization
	void Start () 
	{
		// Unity calls Start only after PrintScore's direct call to start has returned. By then the
		// bookkeeping in startAnim's first, unbroken stretch is already done.
		GlobalScript.gameStartedMulti = false;
		StartingCameraMultiPlayer.instance = null;
	}

	/// <summary>
	/// Changes the touch flags now unless a MultiPause screen is open. In that case buttonToolkit
	/// also gets the flag set to true, and Update does the change once the pause is gone. The
	/// coroutine's code up to its first yield runs inside this call.
	/// </summary>
	public void start (bool isWon, int badge, int cashs, int coins, int rocketlaunchers, int score, int kills, int tanksDestroyed, 
		int deaths, int tanksCaptured,int myXP,int enemyXP)
	{
		if (MultiPause.instance == null) {
			disableToolkitTouches ();
			buttonToolkit.useOutsideTouchControl = false;
		} else {
			buttonToolkit.useOutsideTouchControl = true;
			isPause = true;
		}
		StartCoroutine (startAnim (isWon, badge, cashs, coins, rocketlaunchers, score, kills, tanksDestroyed, deaths, tanksCaptured,myXP,enemyXP));
	}

	/// <summary>
	/// Shared by every scoreAnim call; created lazily on the first count-up with sound on.
	/// </summary>
	private AudioClip animsound;
	private AudioSource animaudio;
	IEnumerator startAnim (bool isWon, int badge, int cashs, int coins, int rocketlaunchers, int score, int kills, int tanksDestroyed, 
		int deaths, int tanksCaptured,int myXP,int enemyXP)
	{
		// Everything from here to the first WaitForSeconds runs synchronously inside start.
		// Rewards and stats are therefore committed and saved even if the screen is left before
		// any animation plays.
		instance = this;
		// Enemy kills come from enemy_jiEnemy and enemy deaths from enemy_ji rather than from the
		// arguments. The bonus chips read ScoreMultiplayer fields directly.
		killCountEnemy = enemy_jiEnemy.killsOpponent;
		medalCount = badge;
		cashCount = cashs;
		coinCount = ScoreMultiplayer.winBonusInCoins;
		rocketCount = ScoreMultiplayer.accuracyBonusInCoins;
		deathCount = deaths;
		deathCountEnemy = enemy_ji.deathsEnemy;
		killCount = kills;
		tanksDestroyedCount = tanksDestroyed;
		tanksCapturedCount = tanksCaptured;
		scoreCount = score;
		scoreCountEnemy = HUD.scoreEnemy;

		// Pushes the common toolkit one unit and the text toolkit two units along negative z. This
		// shift is applied again each time startAnim runs.
		commonToolkit.gameObject.transform.localPosition -= Vector3.forward*1;
		textToolkit.gameObject.transform.localPosition -= Vector3.forward*2;

		// Both names refer to the same GlobalScript.rankNames array. rankArray feeds the rank-bar
		// lookups and rankFullNames feeds the labels and the promotion popup.
		string[] rankArray = GlobalScript.rankNames;
		string[] rankFullNames = GlobalScript.rankNames;
		// Medal thresholds per rank: entry i is the total needed for rank i. There are 15 ranks,
		// so 14 is the top rank and has no next threshold to measure against.
		int[] medalian = new int[]{0,250,1000,2000,4000,8000,15000,30000,65000,125000,250000,500000,900000,1500000,3000000};
		string[] smallBoxTextDisplay = new string[]{"KILLS  :","TANKS DESTROYED  :","DEATHS  :","TANKS CAPTURED  :"};
		UISprite[] tables = new UISprite[5];
		UISprite[] achievement = new UISprite[6];

		text1 = new UIText (textToolkit, "Go_24", "Go_24.png");
		text3 = new UIText (textToolkit, "Go_32", "Go_32.png");
		// On these four DEVICEFACTOR values, text gets wider letter spacing here and a 1.2 scale
		// throughout the screen. Every other device uses the defaults.
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			text3.letterGapControl = 1.07f;
			text1.letterGapControl = 1.07f;
		}

		// Career medal total after this match. totalMedalShare keeps it for the share message and
		// the rank bar measures from it. Example: 900 before plus a badge of 200 gives 1100.
		int totalmedals = GlobalScript.totalMedals;
		totalmedals += badge;
		Debug.Log("<color=yellow>medals added, total = </color>"+totalmedals);
		totalMedalShare = totalmedals;
		GlobalScript.totalMedals = totalmedals;
		FacebookManager.instance.postScore = true;
		FacebookManager.instance.SetScore (GlobalScript.totalMedals);
		// Cash and Coin grow by the cashs and coins arguments (from PrintScore,
		// ScoreMultiplayer.Coins and 0). Experience grows by ScoreMultiplayer.Experience read
		// directly, not by myXP.
		GlobalScript.Cash += cashs;
		GlobalScript.Coin += coins;

		GlobalScript.expCurrentValue += ScoreMultiplayer.Experience;

		// Per-player tally stored under the player id followed by "y"; it grows by this match's
		// medals.
		int _totalChangeMedals = AppPrefsNew.GetInt (GlobalScript.playerId + "y", 0);
		GlobalScript.totalKills += enemy_ji.deathsEnemy;
		GlobalScript.battles++;
		GlobalScript.tanks_destroyed += ScoreMultiplayer.head_shots;
		GlobalScript.death_Blows += ScoreMultiplayer.death_Blows;
		GlobalScript.tanks_captured += enemy_ji.killsPlayer;
		AppPrefsNew.SetInt (GlobalScript.playerId + "y", _totalChangeMedals + medalCount);
		GlobalScript.totalDeaths += enemy_ji.deathsPlayer;
		// The UMC key is set to 1 when kills are under 3, otherwise to 2 when deaths exceed 2, and
		// left unchanged when neither holds. Example: 2 kills and 5 deaths store 1.
		if (kills < 3) {
			AppPrefsNew.SetInt (GlobalScript.playerId + "UMC", 1);
		} else if (deaths > 2) {
			AppPrefsNew.SetInt (GlobalScript.playerId + "UMC", 2);
		}
		// First save, made before any yield.
		GlobalScript.savedata (false);

		float windowwidth=Screen.width*0.8f;
		float windowheight=Screen.height*0.93f;

		// Sized from 80% of the screen width and 93% of its height, scaled by 1.06 and 0.93.
		leaderBoardBackground = commonToolkit.createBackground("UI_Bar_BG.png",windowwidth*1.06f,windowheight*0.93f,2);
		leaderBoardBackground.positionCenter();

		UISprite screenBg = commonToolkit.addSprite ("shop_icon_bg.jpg",0,0);
		screenBg.setSize (Screen.width, Screen.height);
		screenBg.positionCenter ();

		UISprite headerimage = commonToolkit.addSprite ("Bar_glow.png",0,0,-2);
		headerimage.setSize(Screen.width,Screen.height*0.1f);
		headerimage.parentUIObject=screenBg;
		headerimage.positionFromTop(0.002f);

		UITextInstance screenName=text3.addTextInstance(isWon ? "YOU WIN!" : "YOU LOSE!",0,0,1,0);
		screenName.color=GlobalScript.creamColor;
		screenName.parentUIObject=headerimage;
		screenName.positionCenter();

		// Rank held before this match: the last threshold not above totalmedals minus medalCount.
		// With 1100 total and 200 earned, 0 and 250 pass and 1000 ends the loop, so rankFound is
		// 1.
		int rankFound=0;
		for(int i=0;i<15;i++)
		{
			if(medalian[i]>totalmedals-medalCount)
				break;
			rankFound=i;
		}

		// Set to 0.8 on _iphone6 and _iphone6p and left at 1 elsewhere; it is applied only to the
		// two legion emblems.
		float scaleFactor = 1.0f;
		if (SceneLoader.DEVICEFACTOR == "_iphone6") {
			scaleFactor = 0.8f;
		}

		if (SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			scaleFactor = 0.8f;
		}

		// Upper panel holding both players' cards and the stat rows. The offsets of their children
		// are fractions of this panel.
		UISprite blackBg = commonToolkit.createBackground("Bar_BG.png",Screen.width*0.95f,Screen.height*0.6f,3);
		blackBg.parentUIObject = screenBg;
		blackBg.positionFromTop(0.095f);

		UISprite blackBgMain1 = commonToolkit.createBackground("White.png",Screen.width*0.95f,Screen.height*0.515f,new Color(0,0,0,0.2f),0);
		blackBgMain1.parentUIObject = screenBg;
		blackBgMain1.positionFromTop( 0.09f);

		// Own card on the left. dp_own is a profile-icon sprite whose rectangle OnGUI reuses to
		// draw the player's photo.
		UISprite tile_own = commonToolkit.addSprite("orange_icon.png",0,0,-1);
		tile_own.setSize(blackBg.height*0.23f,blackBg.height*0.23f);
		tile_own.parentUIObject = blackBg;
		tile_own.positionFromTopLeft(0.04f,0.025f);

		dp_own = commonToolkit.addSprite("Profile icon.png" ,0,0,-3);
		dp_own.setSize(tile_own.width*0.95f,tile_own.height*0.95f);
		dp_own.parentUIObject = tile_own;
		dp_own.positionCenter();

		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			name_own = text3.addTextInstance (AppPrefsNew.GetString ("N"), 0, 0, 1.2F);
		} else {
			name_own = text3.addTextInstance (AppPrefsNew.GetString ("N"), 0, 0);
		}
		name_own.text = GlobalScript.appendWithEllipsisX (name_own, 32);
		name_own.parentUIObject = blackBg;
		name_own.positionFromTopRight (0.05f, 0.65f);
		name_own.color = GlobalScript.orangeNameColor;

		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			// The argument is already a string, so {0:N0} leaves it unchanged. Digit grouping
			// appears once scoreAnim rewrites the text.
			score_own = text3.addTextInstance (string.Format ("{0:N0}", string.Empty + scoreCount), 0, 0, 1.2f);
		} else {
			score_own = text3.addTextInstance (string.Format ("{0:N0}", string.Empty + scoreCount), 0, 0);
		}
		score_own.parentUIObject = blackBg;
		score_own.positionFromTopRight (0.16f, 0.65f);
		score_own.color = GlobalScript.creamColor;

		// Each count-up is started but not awaited, so later steps and other count-ups run
		// alongside it. Until it starts the label shows the full value, and its first frame drops
		// the label to about zero.
		yield return new WaitForSeconds(animDelayTime);
		StartCoroutine(scoreAnim(score_own,0,scoreCount,textAnimTime));


		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			score2_own = text1.addTextInstance ("+" + myXP, 0, 0, 1.2F);
		} else {
			score2_own = text1.addTextInstance ("+" + myXP, 0, 0);
		}
		score2_own.parentUIObject = blackBg;
		score2_own.positionFromTopRight (0.38f, 0.605f);
		score2_own.color= GlobalScript.orangeNameColor;

		// The own rank icon and name use GlobalScript.RankIndex, the stored rank, not rankFound.
		// Icon files are numbered from 1, hence the +1.
		UISprite rankImg_own = commonToolkit.addSprite ("Rank symbol " +(GlobalScript.RankIndex+1) +".png",0,0,-2);
		rankImg_own.setSize (rankImg_own.width * 0.85f, rankImg_own.height * 0.85f);
		rankImg_own.parentUIObject = blackBg;
		rankImg_own.positionFromTopLeft(0.284f,0.025f);

		UITextInstance rank_own = text1.addTextInstance (string.Empty + rankFullNames [GlobalScript.RankIndex], 0, 0);
		rank_own.parentUIObject = blackBg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			rank_own.scale = new Vector3 (1.2f,1.2f,1.2f);
		}
		rank_own.positionFromTopLeft (0.3f,0.065f);
		rank_own.color = GlobalScript.creamColor;

		// A legion image of "Default" is drawn as Bear.png tinted gray; any other value is used as
		// a sprite name on platoonKit.
		UISprite allianceImg_own = platoonKit.addSprite (GlobalScript.myLegionImage.Equals("Default")?"Bear.png":GlobalScript.myLegionImage, 0, 0,-2);
		if(GlobalScript.myLegionImage.Equals("Default")){
			allianceImg_own.color = Color.gray;
		}
		allianceImg_own.setSize (allianceImg_own.width * 0.85f * scaleFactor, allianceImg_own.height * 0.85f * scaleFactor);
		allianceImg_own.parentUIObject = blackBg;
		allianceImg_own.positionFromTopLeft (0.377f,0.025f);
		UITextInstance alliance_own = text1.addTextInstance (GlobalScript.myLegionName, 0, 0);
		alliance_own.parentUIObject = blackBg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			alliance_own.scale = new Vector3 (1.2f,1.2f,1.2f);
		}
		alliance_own.positionFromTopLeft(0.39f,0.065f);
		alliance_own.color = GlobalScript.creamColor;

		alliance_own_name = text1.addTextInstance (string.Empty, 0, 0);
		alliance_own_name.parentUIObject = blackBg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			alliance_own_name.scale = new Vector3 (1.2f,1.2f,1.2f);
		}
		alliance_own_name.positionFromTopLeft(0.385f,0.65f);
		alliance_own_name.color = GlobalScript.creamColor;

		//Enemy
		UISprite tile_enemy = commonToolkit.addSprite("orange_icon.png",0,0,-1);
		// Enemy card mirrors the own card, using the same offsets measured from the right edge.
		tile_enemy.setSize(blackBg.height*0.23f,blackBg.height*0.23f);
		tile_enemy.parentUIObject = blackBg;
		tile_enemy.positionFromTopRight(0.04f,0.025f);

		dp_enemy = commonToolkit.addSprite("Profile icon.png" ,0,0,-3);
		dp_enemy.setSize(tile_enemy.width*0.95f,tile_enemy.height*0.95f);
		dp_enemy.parentUIObject = tile_enemy;
		dp_enemy.positionCenter();

		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			name_enemy = text3.addTextInstance (string.Empty + GlobalScript._multiplayerEnemyName, 0, 0, 1.2f);
		} else {
			name_enemy = text3.addTextInstance (string.Empty + GlobalScript._multiplayerEnemyName, 0, 0);
		}
		name_enemy.text = GlobalScript.appendWithEllipsisX (name_enemy, 32);
		name_enemy.parentUIObject = blackBg;
		name_enemy.positionFromTopLeft (0.05f, 0.65f);
		name_enemy.color = GlobalScript.orangeNameColor;

		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			score_enemy = text3.addTextInstance (string.Format ("{0:N0}", string.Empty + HUD.scoreEnemy), 0, 0,1.2F);
		} else {
			score_enemy = text3.addTextInstance (string.Format ("{0:N0}", string.Empty + HUD.scoreEnemy), 0, 0);
		}
		score_enemy.parentUIObject = blackBg;
		score_enemy.positionFromTopLeft (0.16f, 0.65f);
		score_enemy.color = GlobalScript.creamColor;

		yield return new WaitForSeconds(animDelayTime);
		StartCoroutine(scoreAnim(score_enemy,0,scoreCountEnemy,textAnimTime));


		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			score2_enemy = text1.addTextInstance ("+" + enemyXP, 0, 0,1.2f);
		} else {
			score2_enemy = text1.addTextInstance ("+" + enemyXP, 0, 0);
		}

		score2_enemy.parentUIObject = blackBg;
		score2_enemy.positionFromTopLeft (0.38f, 0.605f);
		score2_enemy.color = GlobalScript.orangeNameColor;

		// For a bot opponent, the enemy rank is shown as the player's own pre-match rank. For a
		// human opponent it comes from GlobalScript.RankIndexEnemy. rankFound stays the player's,
		// for the rank bar below.
		int rankEnemy = rankFound;
		if (!GlobalScript.isAIBot) {
			rankEnemy = GlobalScript.RankIndexEnemy;
		}
		UISprite rankImg_enemy = commonToolkit.addSprite ("Rank symbol "+(rankEnemy+1)+".png",0,0,-2);
		rankImg_enemy.setSize (rankImg_enemy.width * 0.85f, rankImg_enemy.height * 0.85f);
		rankImg_enemy.parentUIObject = blackBg;
		rankImg_enemy.positionFromTopRight(0.284f,0.025f);

		UITextInstance rank_enemy = text1.addTextInstance (string.Empty + rankFullNames[rankEnemy],0,0);
		rank_enemy.parentUIObject = blackBg;

		// On the four listed devices the enemy's rank text, and its legion text below, sit at
		// 0.085 from the right instead of 0.065, next to their 1.2 scale.
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			rank_enemy.scale = new Vector3 (1.2f,1.2f,1.2f);
			rank_enemy.positionFromTopRight(0.3f,0.085f);
		} else {
			rank_enemy.positionFromTopRight(0.3f,0.065f);
		}
		rank_enemy.color = GlobalScript.creamColor;

		UISprite allianceImg_enemy = platoonKit.addSprite (GlobalScript.enemyLegionImage.Equals("Default")?"Bear.png":GlobalScript.enemyLegionImage, 0, 0,-2);
		if(GlobalScript.enemyLegionImage.Equals("Default")){
			allianceImg_enemy.color = Color.gray;
		}
		allianceImg_enemy.setSize (allianceImg_enemy.width * 0.85f * scaleFactor, allianceImg_enemy.height * 0.85f * scaleFactor);
		allianceImg_enemy.parentUIObject = blackBg;
		allianceImg_enemy.positionFromTopRight (0.377f,0.025f);
		UITextInstance alliance_enemy = text1.addTextInstance (GlobalScript.enemyLegionName, 0, 0);
		alliance_enemy.parentUIObject = blackBg;

		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			alliance_enemy.scale = new Vector3 (1.2f,1.2f,1.2f);
			alliance_enemy.positionFromTopRight(0.39f,0.085f);
		} else {
			alliance_enemy.positionFromTopRight(0.39f,0.065f);
		}
		alliance_enemy.color = GlobalScript.creamColor;

		alliance_enemy_name = text1.addTextInstance (string.Empty, 0, 0);
		alliance_enemy_name.parentUIObject = blackBg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			alliance_enemy_name.scale = new Vector3 (1.2f,1.2f,1.2f);
		}
		alliance_enemy_name.positionFromTopRight(0.385f,0.65f);
		alliance_enemy_name.color = GlobalScript.creamColor;

		// The Vs label and the experience icon sit on the panel's center line, between the two
		// cards.
		UITextInstance _versuslabel = text3.addTextInstance ("Vs",0,0);
		_versuslabel.color = GlobalScript.orangeNameColor;
		_versuslabel.parentUIObject = blackBg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			_versuslabel.scale = new Vector3 (1.2f,1.2f,1.2f);
		}
		_versuslabel.positionFromCenter (-0.225f,0);

		UISprite xpImg = commonToolkit.addSprite ("Experience.png",0,0,-2);
		xpImg.setSize (xpImg.width * 0.85f, xpImg.height * 0.85f);
		xpImg.parentUIObject = blackBg;
		xpImg.positionFromCenter(-0.105f,0);

		// All three stat rows follow one pattern: a background bar at a fixed top offset of
		// blackBg (0.469, 0.594 and 0.72 for kills, deaths and medals), a foreground strip and a
		// centered label. The player's value sits 0.2 from the left and the enemy's 0.2 from the
		// right.
		UISprite tile_Kills_bg = commonToolkit.addSprite("Green bar 2.png",0,0,-3);
		tile_Kills_bg.parentUIObject = blackBg;
		tile_Kills_bg.positionFromTopLeft(0.469f,0.025f);
		tile_Kills_bg.setSize(blackBg.width*0.955f,blackBg.height*0.12f);

		UISprite tile_Kills_fg = commonToolkit.addSprite("Bar_effect_blue_edge.png",0,0,0);
		tile_Kills_fg.setSize(blackBg.width*0.955f,tile_Kills_bg.height*0.9f);
		tile_Kills_fg.parentUIObject = tile_Kills_bg;
		tile_Kills_fg.positionCenter();

		UITextInstance labelKills = text3.addTextInstance("KILLS",0,0,1,-1);
		labelKills.parentUIObject = tile_Kills_fg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			labelKills.scale = new Vector3 (1.2f,1.2f,1.2f);
		}
		labelKills.positionCenter();
		labelKills.color = GlobalScript.creamColor;

		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			kills_own = text1.addTextInstance (string.Empty + killCount, 0, 0, 1.2f, -1);
		} else {
			kills_own = text1.addTextInstance (string.Empty + killCount, 0, 0, 1, -1);
		}
		kills_own.parentUIObject = tile_Kills_fg;
		kills_own.positionFromLeft(0.2f);
		kills_own.color = GlobalScript.creamColor;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			kills_enemy = text1.addTextInstance (string.Empty + killCountEnemy, 0, 0, 1.2f, -1);
		} else {
			kills_enemy = text1.addTextInstance (string.Empty + killCountEnemy, 0, 0, 1, -1);
		}
		kills_enemy.parentUIObject = tile_Kills_fg;
		kills_enemy.positionFromRight(0.2f);
		kills_enemy.color = GlobalScript.creamColor;

		// The own and enemy counts start one delay apart, so each row fills left then right.
		yield return new WaitForSeconds(animDelayTime);
		StartCoroutine(scoreAnim(kills_own,0,killCount,textAnimTime));

		yield return new WaitForSeconds(animDelayTime);
		StartCoroutine(scoreAnim(kills_enemy,0,killCountEnemy,textAnimTime));

		UISprite tile_Deaths_bg = commonToolkit.addSprite("Green bar 2.png",0,0,-3);
		tile_Deaths_bg.parentUIObject = blackBg;
		tile_Deaths_bg.positionFromTopLeft(0.594f,0.025f);
		tile_Deaths_bg.setSize(blackBg.width*0.955f,blackBg.height*0.12f);

		UISprite tile_Deaths_fg = commonToolkit.addSprite("Bar_effect_blue_edge.png",0,0,0);
		tile_Deaths_fg.setSize(blackBg.width*0.955f,tile_Deaths_bg.height*0.9f);
		tile_Deaths_fg.parentUIObject = tile_Deaths_bg;
		tile_Deaths_fg.positionCenter();

		UITextInstance labelDeaths = text3.addTextInstance("DEATHS",0,0,1,-1);
		labelDeaths.parentUIObject = tile_Deaths_fg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			labelDeaths.scale = new Vector3 (1.2f,1.2f,1.2f);
		}
		labelDeaths.positionCenter();
		labelDeaths.color = GlobalScript.creamColor;

		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			deaths_own = text1.addTextInstance (string.Empty + deathCount, 0, 0, 1.2f, -1);
		} else {
			deaths_own = text1.addTextInstance (string.Empty + deathCount, 0, 0, 1, -1);
		}
		deaths_own.parentUIObject = tile_Deaths_fg;
		deaths_own.positionFromLeft(0.2f);
		deaths_own.color = GlobalScript.creamColor;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			deaths_enemy = text1.addTextInstance (string.Empty + deathCountEnemy, 0, 0, 1.2f, -1);
		} else {
			deaths_enemy = text1.addTextInstance (string.Empty + deathCountEnemy, 0, 0, 1, -1);
		}
		deaths_enemy.parentUIObject = tile_Deaths_fg;
		deaths_enemy.positionFromRight(0.2f);
		deaths_enemy.color = GlobalScript.creamColor;

		yield return new WaitForSeconds(animDelayTime);
		StartCoroutine(scoreAnim(deaths_own,0,deathCount,textAnimTime));

		yield return new WaitForSeconds(animDelayTime);
		StartCoroutine(scoreAnim(deaths_enemy,0,deathCountEnemy,textAnimTime));

		UISprite tile_Medals_bg = commonToolkit.addSprite("Green bar 2.png",0,0,-3);
		tile_Medals_bg.parentUIObject = blackBg;
		tile_Medals_bg.positionFromTopLeft(0.72f,0.025f);
		tile_Medals_bg.setSize(blackBg.width*0.955f,blackBg.height*0.12f);

		UISprite tile_Medals_fg = commonToolkit.addSprite("Bar_effect_blue_edge.png",0,0,0);
		tile_Medals_fg.setSize(blackBg.width*0.955f,tile_Medals_bg.height*0.9f);
		tile_Medals_fg.parentUIObject = tile_Medals_bg;
		tile_Medals_fg.positionCenter();

		UITextInstance labelMedals = text3.addTextInstance("MEDALS",0,0,1,-1);
		labelMedals.parentUIObject = tile_Medals_fg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			labelMedals.scale = new Vector3 (1.2f,1.2f,1.2f);
		}
		labelMedals.positionCenter();
		labelMedals.color = GlobalScript.creamColor;

		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			medals_own = text1.addTextInstance (string.Empty + medalCount, 0, 0, 1.2f, -1);
		} else {
			medals_own = text1.addTextInstance (string.Empty + medalCount, 0, 0, 1, -1);
		}
		medals_own.parentUIObject = tile_Medals_fg;
		medals_own.positionFromLeft(0.2f);
		medals_own.color = GlobalScript.creamColor;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			medals_enemy = text1.addTextInstance ("0", 0, 0, 1.2f, -1);
		} else {
			medals_enemy = text1.addTextInstance ("0", 0, 0, 1, -1);
		}
		medals_enemy.parentUIObject = tile_Medals_fg;
		medals_enemy.positionFromRight(0.2f);
		medals_enemy.color = GlobalScript.creamColor;

		yield return new WaitForSeconds(animDelayTime);
		Debug.Log("<color=yellow>1 medal count= </color>"+medalCount);
		StartCoroutine(scoreAnim(medals_own,0,medalCount,textAnimTime));

		yield return new WaitForSeconds(animDelayTime);
		if (GlobalScript.isAIBot) {
			// For a bot, the enemy's medals come from enemygunsconfigMainBot.scoreEnemy: one per
			// 100 points, minus 7, at least 1, truncated to int. Example: 1500 gives 8, and 500
			// gives -2, which is raised to 1. For a human opponent enemy_ji.medalsEnemy is used.
			medalCount = (int)Mathf.Max(enemygunsconfigMainBot.scoreEnemy*0.01f-7,1);
		}else
			medalCount = enemy_ji.medalsEnemy;
		Debug.Log("<color=yellow>2 medal count= </color>"+medalCount);
		StartCoroutine(scoreAnim(medals_enemy,0,medalCount,textAnimTime));

		// Bonus panel near the bottom. Each chip is built in place, moved 2000 units left and
		// tweened back over textAnimTime, after which its count starts.
		UISprite blackBgMain2 = commonToolkit.createBackground("Bar_BG.png",Screen.width*0.95f,Screen.height*0.22f,3);
		blackBgMain2.parentUIObject = screenBg;
		blackBgMain2.positionFromBottom(0.14f);

		UISprite chip1 = commonToolkit.addSprite("Bar_BG.png",0,0,-2);
		chip1.setSize(Screen.width*0.47f,Screen.height*0.06f);
		chip1.parentUIObject = blackBgMain2;
		chip1.positionFromTopLeft(-0.13f,0.012f);

		UITextInstance _Text1 = text3.addTextInstance ("Win Bonus",0,0);
		_Text1.parentUIObject = chip1;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			_Text1.scale = new Vector3 (1.2f,1.2f,1.2f);
		}
		_Text1.positionFromLeft(0.03f);
		_Text1.color=GlobalScript.creamColor;

		UISprite coin = commonToolkit.addSprite("Coins icon.png",0,0,-3);
		coin.setSize (coin.width * 0.4f, coin.height * 0.4f);
		coin.parentUIObject = chip1;
		coin.positionFromRight(0.03f);

		UITextInstance coinText = text3.addTextInstance(string.Format("{0:N0}",coinCount),0,0);
		coinText.parentUIObject = chip1;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			coinText.scale = new Vector3 (1.2f,1.2f,1.2f);
		}
		coinText.positionFromRight(0.15f);
		coinText.color=GlobalScript.creamColor;

		// Captures the laid-out spot, starts the chip off to the left, then slides it back to that
		// spot.
		Vector3 chip1Pos=chip1.localPosition;
		chip1.localPosition=chip1.localPosition+Vector3.left*2000;
		chip1.positionTo(textAnimTime,chip1Pos,Easing.Linear.easeOut);
		yield return new WaitForSeconds(animDelayTime);
		StartCoroutine(scoreAnim(coinText,0,coinCount,textAnimTime));

		// Waiting textAnimTime before the next chip lets the previous slide finish first.
		yield return new WaitForSeconds(textAnimTime);
		UISprite chip2 = commonToolkit.addSprite("Bar_BG.png",0,0,-2);
		chip2.setSize(Screen.width*0.47f,Screen.height*0.06f);
		chip2.parentUIObject = blackBgMain2;
		chip2.positionFromTopLeft(0.18f,0.012f);

		UITextInstance _Text2 = text3.addTextInstance ("Accuracy Bonus",0,0);
		_Text2.parentUIObject = chip2;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			_Text2.scale = new Vector3 (1.2f,1.2f,1.2f);
		}
		_Text2.positionFromLeft(0.03f);
		_Text2.color=GlobalScript.creamColor;

		UISprite grenade = commonToolkit.addSprite("Coins icon.png",0,0,-3);
		grenade.setSize (grenade.width * 0.4f, grenade.height * 0.4f);
		grenade.parentUIObject = chip2;
		grenade.positionFromRight(0.03f);
		UITextInstance grenadeText = text3.addTextInstance(string.Format("{0:N0}",rocketCount),0,0);
		grenadeText.parentUIObject = chip2;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			grenadeText.scale = new Vector3 (1.2f,1.2f,1.2f);
		}
		grenadeText.positionFromRight(0.15f);
		grenadeText.color=GlobalScript.creamColor;

		Vector3 chip2Pos=chip2.localPosition;
		chip2.localPosition=chip2.localPosition+Vector3.left*2000;
		chip2.positionTo(textAnimTime,chip2Pos,Easing.Linear.easeOut);
		yield return new WaitForSeconds(animDelayTime);
		StartCoroutine(scoreAnim(grenadeText,0,rocketCount,textAnimTime));

		yield return new WaitForSeconds(textAnimTime);
		UISprite chip3 = commonToolkit.addSprite("Bar_BG.png",0,0,-2);
		chip3.setSize(Screen.width*0.47f,Screen.height*0.06f);
		chip3.parentUIObject = blackBgMain2;
		chip3.positionFromTopLeft(0.49f,0.012f);

		UITextInstance _Text3 = text3.addTextInstance ("Kill Bonus",0,0);
		_Text3.parentUIObject = chip3;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			_Text3.scale = new Vector3 (1.2f,1.2f,1.2f);
		}
		_Text3.positionFromLeft(0.03f);
		_Text3.color=GlobalScript.creamColor;

		UISprite expert = commonToolkit.addSprite("Coins icon.png",0,0,-3);
		expert.setSize (expert.width * 0.4f, expert.height * 0.4f);
		expert.parentUIObject = chip3;
		expert.positionFromRight(0.03f);
		UITextInstance expertText = text3.addTextInstance(string.Format("{0:N0}",ScoreMultiplayer.killBonusInCoins),0,0);
		expertText.parentUIObject = chip3;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			expertText.scale = new Vector3 (1.2f,1.2f,1.2f);
		}
		expertText.positionFromRight(0.15f);
		expertText.color=GlobalScript.creamColor;

		Vector3 chip3Pos=chip3.localPosition;
		chip3.localPosition=chip3.localPosition+Vector3.left*2000;
		chip3.positionTo(textAnimTime,chip3Pos,Easing.Linear.easeOut);
		yield return new WaitForSeconds(animDelayTime);
		StartCoroutine(scoreAnim(expertText,0,ScoreMultiplayer.killBonusInCoins,textAnimTime));

		yield return new WaitForSeconds(textAnimTime);
		UISprite chip4 = commonToolkit.addSprite("Bar_BG.png",0,0,-2);
		chip4.setSize(Screen.width*0.47f,Screen.height*0.06f);
		chip4.parentUIObject = blackBgMain2;
		chip4.positionFromTopLeft(0.8f,0.012f);
		// Total is the sum of the three bonus values shown above. Example: 100, 40 and 60 give
		// 200.
		int _totalScore = coinCount + rocketCount + ScoreMultiplayer.killBonusInCoins;

		UITextInstance _Text4 = text3.addTextInstance ("Total",0,0);
		_Text4.parentUIObject = chip4;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			_Text4.scale = new Vector3 (1.2f,1.2f,1.2f);
		}
		_Text4.positionFromLeft(0.03f);
		_Text4.color=GlobalScript.orangeNameColor;

		UISprite cashicon = commonToolkit.addSprite("Coins icon.png",0,0,-3);
		cashicon.setSize (cashicon.width * 0.4f, cashicon.height * 0.4f);
		cashicon.parentUIObject = chip4;
		cashicon.positionFromRight(0.03f);
		UITextInstance cashText = text3.addTextInstance(string.Format("{0:N0}",string.Empty + _totalScore),0,0);
		cashText.parentUIObject = chip4;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			cashText.scale = new Vector3 (1.2f,1.2f,1.2f);
		}
		cashText.positionFromRight(0.15f);
		cashText.color=GlobalScript.orangeNameColor;

		Vector3 chip4Pos=chip4.localPosition;
		chip4.localPosition=chip4.localPosition+Vector3.left*2000;
		chip4.positionTo(textAnimTime,chip4Pos,Easing.Linear.easeOut);
		yield return new WaitForSeconds(animDelayTime);
		// The total's count-up runs to cashCount, the cashs argument, so the figure it ends on is
		// that value rather than the sum shown at first.
		StartCoroutine(scoreAnim(cashText,0,cashCount,textAnimTime));

		yield return new WaitForSeconds(textAnimTime);
		UISprite chipBar = commonToolkit.addSprite("Bar_BG.png",0,0,-2);
		chipBar.setSize(blackBgMain2.width*0.484f,blackBgMain2.height*1.2f);
		chipBar.parentUIObject = blackBgMain2;
		chipBar.positionFromTopRight(-0.125f,0);

		rankBarBack = commonToolkit.addSprite("UI_Bar_BG.png",0,0,-2);
		rankBarBack.parentUIObject = chipBar;
		rankBarBack.setSize(rankBarBack.width,rankBarBack.height);
		rankBarBack.positionFromCenter(-0.035f,0);

		// Local progress bar, separate from the rankBarGreen field. Its value is the fraction of
		// the way from the current rank's threshold to the next.
		UIProgressBar rankBarGreen =UIProgressBar.create(commonToolkit,"UI_Bar_green.png",0,0,false,-3) ;
		rankBarGreen.setSize(rankBarBack.width*0.995f,rankBarGreen.height);
		rankBarGreen.setOriginalWidth(rankBarGreen.width);
		rankBarGreen.parentUIObject = rankBarBack;
		rankBarGreen.positionFromLeft(-0.045f,0.005f);
		rankBarGreen.resizeTextureOnChange = true;

		tempString = rankArray[rankFound];
		UITextInstance textLeftToRankBar = text3.addTextInstance(string.Empty ,0,0,0.8f,0);
		textLeftToRankBar.color = GlobalScript.creamColor;
		textLeftToRankBar.parentUIObject = rankBarBack;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			textLeftToRankBar.scale = new Vector3 (1.2f,1.2f,1.2f);
		}
		textLeftToRankBar.positionFromRight(1.04f);
		textLeftToRankBar.color= GlobalScript.orangeNameColor;

		// The left icon shows the pre-match rank and the right icon the next one; from rank 13 up,
		// the right icon uses rankFound+1. Example: rankFound 1 gives symbols 2 and 3.
		tempString = "Rank symbol "+(rankFound+1)+".png";
		UISprite rankIcon1 = commonToolkit.addSprite(tempString ,0,0,-3);
		rankIcon1.parentUIObject = rankBarBack;
		rankIcon1.setSize(rankIcon1.width,rankIcon1.height);
		rankIcon1.positionFromLeft(-0.13f);

		tempString = rankFound < 13?rankArray[rankFound+1]:rankArray[rankFound];
		UITextInstance textRightToRankBar = text3.addTextInstance(string.Empty,0,0,0.8f,0);
		textRightToRankBar.color = GlobalScript.creamColor;
		textRightToRankBar.parentUIObject = rankBarBack;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			textRightToRankBar.scale = new Vector3 (1.2f,1.2f,1.2f);
		}
		textRightToRankBar.positionFromLeft(1.04f);
		textRightToRankBar.color = GlobalScript.orangeNameColor;

		tempString = "Rank symbol "+(rankFound<13?rankFound+2:rankFound+1)+".png";
		UISprite rankIcon2 = commonToolkit.addSprite(tempString,0,0,-3);
		rankIcon2.parentUIObject = rankBarBack;
		rankIcon2.setSize(rankIcon2.width,rankIcon2.height);
		rankIcon2.positionFromRight(-0.13f);

		float prevMedalValue = 0;
		float finalMedalValue = 0;
		// Only below the top rank is there a next threshold to divide by. prevMedalValue is where
		// the bar starts and finalMedalValue where it should end, and a value above 1 means at
		// least one promotion. Example: totalmedals 1100, medalCount 200, rankFound 1 give a start
		// of 650/750 ≈ 0.87 and an end of 850/750 ≈ 1.13.
		if(rankFound<14){
			prevMedalValue = (float)(totalmedals-medalCount-medalian[rankFound])/(float)(medalian[rankFound+1]-medalian[rankFound]);
			finalMedalValue = (float)(totalmedals-medalian[rankFound])/(float)(medalian[rankFound+1]-medalian[rankFound]);
			rankBarGreen.value = prevMedalValue;
		}else
		{
			textLeftToRankBar.hidden = true;
			rankIcon1.hidden = true;
			rankBarBack.hidden = true;
			rankBarGreen.hidden = true;

			UISprite textBg = commonToolkit.addSprite("UI_Bar_BG.png",0,0,-2);
			textBg.color = new Color(0,0,0,0);
			textBg.setSize(textRightToRankBar.width,rankIcon2.height);
			textRightToRankBar.parentUIObject = textBg;
			textRightToRankBar.positionCenter();

			UIHorizontalLayout layout = new UIHorizontalLayout((int)(rankIcon2.width*0.2f));
			layout.addChild(textBg);
			layout.addChild(rankIcon2);
			layout.matchSizeToContentSize();
			layout.parentUIObject = rankBarBack;
			layout.positionFromCenter(-0.5f,0);
		}

		yield return new WaitForSeconds(0.2f);

		// Fills the bar by Time.deltaTime each frame, so one full rank span takes about a second
		// of scaled time. Reaching 1 means a promotion.
		while(prevMedalValue < finalMedalValue && rankFound < 14 ){
			prevMedalValue+=Time.deltaTime;
			rankBarGreen.value = prevMedalValue;
			yield return 0;
			if(prevMedalValue >= 1){
				// The popup's collect callback grants 3 coins and releases the wait below. The
				// coroutine polls once per frame until then, so nothing after this point runs
				// while the popup is open.
				bool collectPressed=false;
				MessageWithColor[] messwithcolor=new MessageWithColor[1];
				messwithcolor[0]=new MessageWithColor(rankFullNames[rankFound+1],new Color(240.0f/255.0f,230.0f/255.0f,140.0f/255.0f,1.0f));
				GameObject notif=Instantiate(Resources.Load("Notification")) as GameObject;
				notif.GetComponent<NotificationScreenScript>().rewardPopup("CONGRATULATIONS","You have been promoted to "+rankFullNames[rankFound+1]+". Collect your reward.",3,messwithcolor,
					()=>{
						GlobalScript.Coin += 3;
						collectPressed=true;
					});
				while(!collectPressed)
				{
					yield return null;
				}

				// Below rank 13 the bar restarts from 0 toward the next span. Continuing the
				// example: rankFound becomes 2 and the target is (1100-1000)/1000 = 0.1, so the
				// bar stops at 0.1.
				if(rankFound<13){
					rankFound++;
					prevMedalValue = 0;
					finalMedalValue =  (float)(totalmedals-medalian[rankFound])/(float)(medalian[rankFound+1]-medalian[rankFound]);
					tempString = "Rank symbol "+(rankFound+1)+".png";
					rankIcon1.setSpriteImage(tempString);
					tempString = rankArray[rankFound];
					textLeftToRankBar.text = string.Empty;
					tempString = "Rank symbol "+(rankFound+2)+".png";
					rankIcon2.setSpriteImage(tempString);
					tempString = rankArray[rankFound+1];
					textRightToRankBar.text = string.Empty;	
				}else
				{
					// Promotion to 14, the top rank: the bar gives way to the same side-by-side
					// layout as above, and the loop ends.
					rankFound++;
					textLeftToRankBar.hidden = true;
					rankIcon1.hidden = true;
					rankBarBack.hidden = true;
					rankBarGreen.hidden = true;

					UISprite textBg = commonToolkit.addSprite("UI_Bar_BG.png",0,0,-2);
					textBg.color = new Color(0,0,0,0);
					textBg.setSize(textRightToRankBar.width,rankIcon2.height);
					textRightToRankBar.parentUIObject = textBg;
					textRightToRankBar.positionCenter();

					UIHorizontalLayout layout = new UIHorizontalLayout((int)(rankIcon2.width*0.2f));
					layout.addChild(textBg);
					layout.addChild(rankIcon2);
					layout.matchSizeToContentSize();
					layout.parentUIObject = rankBarBack;
					layout.positionFromCenter(-0.5f,0);
					break;
				}
			}
			rankBarGreen.value = prevMedalValue;
		}
		// The rank reached here is stored as the player's rank. It replaces the RankIndex that was
		// used for the own card.
		GlobalScript.RankIndex = rankFound;
		GlobalScript.rank = rankArray[rankFound];

		// Medals still needed for the next rank. It stays 0 at the top rank, where the text is
		// hidden. Example: 1100 total at rank 2 reads "900 more for next rank".
		long medalCountLeftForNextRank=0;
		if(rankFound < 14){
			medalCountLeftForNextRank = medalian[rankFound+1]-totalmedals;
		}
		tempString = string.Format("{0:N0}",medalCountLeftForNextRank) + " more for next rank";

		UITextInstance textAboveRankBar = text3.addTextInstance(tempString,0,0,1f,0);
		textAboveRankBar.color = GlobalScript.creamColor;
		textAboveRankBar.parentUIObject = rankBarBack;
		textAboveRankBar.positionFromTop(-1.85f);

		UISprite medal1 =  commonToolkit.addSprite("Medal.png",0,0,-2);
		medal1.parentUIObject = textAboveRankBar;
		medal1.setSize(medal1.width*0.25f,medal1.height*0.25f);
		medal1.positionFromLeft(-0.15f);
		medal1.hidden = true;
		if(rankFound >= 14){
			textAboveRankBar.hidden = true;
			medal1.hidden = true;
		}

		UISprite medal2 =  commonToolkit.addSprite("Medal.png",0,0,-2);
		medal2.setSize(medal2.width*0.85f,medal2.height*0.85f);
		medal2.parentUIObject = rankBarBack;
		medal2.positionFromTopLeft(1.55f,0.5f);

		// Career total shown under a large medal icon below the bar.
		UITextInstance medalCountBelowRankBar = text3.addTextInstance(string.Format("{0:N0}",totalmedals),0,0,1f,0);
		medalCountBelowRankBar.color = GlobalScript.creamColor;
		medalCountBelowRankBar.parentUIObject = medal2;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			medalCountBelowRankBar.scale = new Vector3 (1.2f,1.2f,1.2f);
		}
		medalCountBelowRankBar.positionFromTop(1.2f);

		yield return new WaitForSeconds(0.5f);

		horizontalLine = commonToolkit.addSprite("Line.png",0,0);
		horizontalLine.parentUIObject = leaderBoardBackground;
		horizontalLine.positionFromTopLeft(0.14f,0.0091f);
		horizontalLine.setSize(leaderBoardBackground.width*0.98f,horizontalLine.height);

		yield return new WaitForSeconds(0.2f);

		boxFrame = commonToolkit.createBackground("Big Box.png",Screen.width*0.76f,Screen.height*0.41f,4);
		boxFrame.parentUIObject = leaderBoardBackground;
		boxFrame.positionFromTopLeft(0.17f,(leaderBoardBackground.width-boxFrame.width)/2/leaderBoardBackground.width);
		boxFrame.hidden = true;

		tables[0] = commonToolkit.addSprite("Black box.png",0,0);
		tables[0].parentUIObject = boxFrame;
		tables[0].positionFromTopLeft(0.02f,0.033f);
		tables[0].setSize(boxFrame.width*0.19f,tables[0].height);

		UISprite middleLine = commonToolkit.addSprite("Separation line of box.png",0,0);
		middleLine.parentUIObject = tables[0];
		middleLine.positionFromTopLeft(0.5f,0);
		middleLine.setSize(middleLine.width*1.2f,middleLine.height);

		// Five boxes are chained left to right. Each one is a child of the previous box and sits
		// 0.98 of the way across it, so moving tables[0] moves them all.
		for(int i=1;i<5;i++)
		{
			tables[i] = commonToolkit.addSprite("Black box.png",0,0);
			tables[i].parentUIObject = tables[i-1];
			tables[i].positionFromLeft(0.98f);
			tables[i].setSize(boxFrame.width*0.19f,tables[i].height);

			UISprite separationLine1 = commonToolkit.addSprite("Separation line of box.png",0,0);
			separationLine1.parentUIObject = tables[i];
			separationLine1.positionFromTopLeft(0.5f,0);
			separationLine1.setSize(separationLine1.width*1.2f,separationLine1.height);
		}

		yield return new WaitForSeconds(0.2f);

		boxFrame1 = commonToolkit.createBackground("Big Box.png",Screen.width*0.76f,Screen.height*0.12f,2);
		boxFrame1.parentUIObject = screenBg;
		boxFrame1.positionFromBottom(0.01f);

		// After a loss the share button uses the disabled sprite and has disable set. Both buttons
		// route to buttonPressed, which tells them apart by Name.
		if (!isWon) {
			share = UIButton.create (buttonToolkit, "disable_button.png", "disable_button.png",0,0,-1);
			share.disable = true;
		} else {
			share = UIButton.create (buttonToolkit, "Upgrade icon.png", "Upgrade icon.png",0,0,-2);
		}

		share.parentUIObject = boxFrame1;
		share.setSize (share.width , share.height );
		share.Name = "share";
		share.showScaleAnim = true;
		share.onTouchUpInside += buttonPressed;
		share.positionFromLeft(0.18f);
		share.touchDownSound = sound;

		// Labels and icons start as children of boxFrame1, so they move with its slide-in; once it
		// has landed they are reattached to their buttons.
		UITextInstance shareName = text3.addTextInstance("SHARE",0,0,1,-2);
		shareName.parentUIObject = share;
		shareName.positionFromLeft(0.26f);
		shareName.color = GlobalScript.creamColor;
		shareName.parentUIObject = boxFrame1;

		UISprite shareIcon = commonToolkit.addSprite ("facebook icon.png",0,0,-2);
		shareIcon.color = GlobalScript.creamColor;
		shareIcon.parentUIObject = share;
		shareIcon.positionFromBottomRight (0.05f,0.1f);
		shareIcon.setSize (shareIcon.width * 0.8f, shareIcon.width * 0.8f );
		shareIcon.parentUIObject = boxFrame1;

		continued = UIButton.create (buttonToolkit, "Speed up button.png", "Speed up button.png", 0,0,-2);
		continued.parentUIObject = boxFrame1;
		continued.setSize (continued.width , continued.height );
		continued.Name = "continue";
		continued.showScaleAnim = true;
		continued.onTouchUpInside += buttonPressed;
		continued.positionFromRight(0.15f);
		continued.touchDownSound = sound;

		UITextInstance continuedName = text3.addTextInstance("CONTINUE",0,0,1,-2);
		continuedName.parentUIObject = continued;
		if (SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR=="_iphone5") {
			continuedName.positionFromLeft(0.15f);
		} else {
			continuedName.positionFromLeft(0.18f);
		}
		continuedName.color = GlobalScript.creamColor;
		continuedName.parentUIObject = boxFrame1;

		UISprite continueIcon = commonToolkit.addSprite ("nextarrow.png",0,0,-4);
		continueIcon.color = GlobalScript.creamColor;
		continueIcon.parentUIObject = continued;
		continueIcon.positionFromRight(0.08f);
		continueIcon.parentUIObject = boxFrame1;

		// Slides the footer up from 2000 units below into its laid-out place.
		boxFrame1.positionFrom(textAnimTime,boxFrame1.localPosition-Vector3.up*2000,Easing.Exponential.easeOut);

		yield return new WaitForSeconds(0.6f);

		// The 0.6-second wait exceeds textAnimTime at its 0.5 default, so the slide has ended
		// before the labels and icons move to their buttons.
		shareName.parentUIObject = share;
		shareIcon.parentUIObject = share;
		continuedName.parentUIObject = continued;
		continueIcon.parentUIObject = continued;
		// Saves again after the promotions, which changed Coin, RankIndex and rank, then flushes
		// AppPrefsNew.
		GlobalScript.savedata (false);
		AppPrefsNew.Flush ();
	}

	void OnLoginComplete ()
	{
		// With a valid session this does nothing. Otherwise it requests publish login again with
		// itself as the callback, so it keeps asking until a session is valid.
		if (FacebookManager.instance.isSessionValid ()) {
		
		} else {
			FacebookManager.instance.CallFBLoginForPublish (OnLoginComplete); 
		}
	}

	void buttonPressed(UIButton sender)
	{
		// Either button hides the OnGUI photos.
		_showPic = false;
		if(sender.Name == "share"){

			FacebookRequestContent content = new FacebookRequestContent();
			content.title = "ARROW FORCE";
			// totalMedalShare is the career total after this match, not the medals from the match
			// alone.
			content.message = "Got " + totalMedalShare + " medals in multiplayer!!";

			FacebookManager.instance.shareToFB (content);
			FacebookManager.instance.LogEvent ("FB Shared");
			PBFireBaseAnalytics.Instance.LogEvent ("FBShared");
		}

		if(sender.Name == "continue"){
			// Sets buttonToolkit's flag to true like the other toolkits, then asks SceneLoader to
			// fade to the Store scene.
			buttonToolkit.useOutsideTouchControl = true;
			SceneLoader.isStoreMenu = false;
			SceneLoader.setParameters(true,SplashType.Splash,FadingStatus.FadeIn,"Store",-1);
			Debug.Log("EEEEEE "+GlobalScript.battles);

			// After more than 5 battles in total the reward flags are set. multiad is set on every
			// continue.
			if (GlobalScript.battles > 5) {
				GlobalScript.rewardactivate = true;
				GlobalScript.rewarddestroy = false;
				GlobalScript.onceall = false;
			}

			GlobalScript.multiad = true;
		}
	}

	private float effecttime = .5f;
	public AudioClip medalsound;
	IEnumerator startEffect (UISprite star, string name, float delayTime,bool isFirework=false)
	{
		// Waits in real time so the delay holds even while Time.timeScale is 0. It then sets
		// timeScale back to 1 and lays a glow sprite over the given star.
		float pauseEndTime = Time.realtimeSinceStartup + delayTime;
		while (Time.realtimeSinceStartup < pauseEndTime) {
			yield return 0;
		}
		Time.timeScale = 1;
		UISprite glowstar = commonToolkit.addSprite (name, 0, 0,-3);
		glowstar.setSize (star.width, star.height);
		glowstar.parentUIObject = star;
		glowstar.positionCenter ();
		if (isFirework) {
			// The x2 fireworks prefab is picked for screens 2048 or 1920 pixels wide. It takes
			// this object's layer and is placed half a sprite right and down from the glow's
			// position, 4 units along negative z.
			GameObject fireWorks = Instantiate (Resources.Load ("Fireworks" + (Screen.width == 2048 || Screen.width == 1920? "x2" : string.Empty))) as GameObject;
			fireWorks.layer = this.gameObject.layer;
			fireWorks.transform.position = glowstar.position + Vector3.right * glowstar.width / 2 - Vector3.up * glowstar.height / 2 + Vector3.forward * -4;
		}
		if (medalsound) {
			// UI.instance is looked up first if it is empty, then used to play the medal sound.
			if (UI.instance == null) {
				UI.instance = FindObjectOfType (typeof(UI)) as UI;
			}
			UI.instance.playSound(medalsound);
		}
		// The glow shrinks from twice its size to normal over effecttime.
		glowstar.scaleFromTo (effecttime, new Vector3 (2f, 2f, 1), new Vector3 (1f, 1f, 1f), Easing.Exponential.easeIn);
	}

	int animSoundCount = 0;
	/// <summary>
	/// Counts a label from start to target over about duration seconds of real time, once per
	/// frame. Several of these run at once. Each call resets the shared animSoundCount, so the
	/// 50-tick sound limit restarts for every running count-up.
	/// </summary>
	IEnumerator scoreAnim(UITextInstance scoretext,float start,float target,float duration, bool issound = true)
	{
		animSoundCount = 0;
		if (SettingsLanlerio.isSound && issound) {
			// The clip and the AudioSource are created once and reused by every later count-up.
			if (animsound == null) {
				animsound = Resources.Load ("animsound") as AudioClip;
			}
			if (animaudio == null) {
				animaudio = gameObject.AddComponent<AudioSource> ();
				animaudio.maxDistance = 1000000f;
				animaudio.rolloffMode = AudioRolloffMode.Linear;
			}
			if (animaudio && animsound) {
				animaudio.clip = animsound;
			}
		}
		float start1 = start;
		int sign = target > start ? 1 : -1;
		float startTime = Time.realtimeSinceStartup;
		// Stops when the integer parts match; if start already equals target, the text is never
		// touched.
		while ((int)target != (int)start) {
			if (sign * (target - start) > 0) {
				// Each step is the full distance times the fraction of duration elapsed since the
				// last frame, so the steps reach target after about duration seconds. Example: 0
				// to 300 in 0.5 s at 0.1 s frames adds 60 per frame, five frames. Once start
				// passes target, the else branch sets it to target.
				start +=  (target-start1)*(Time.realtimeSinceStartup-startTime)/ duration;
				startTime=Time.realtimeSinceStartup;
			} else {
				start = target;
			}

			scoretext.text = string.Format("{0:N0}",(int)start);
			yield return 0;
			// The sound restarts only after the previous play has ended, and only within 50 frames
			// of the last reset.
			if (SettingsLanlerio.isSound && animaudio && !animaudio.isPlaying && issound && animSoundCount < 50) {
				animaudio.volume = 0.5f;
				animaudio.Play ();
			}
			animSoundCount++;
		}
	}

	void Update () 
	{
		// While waiting on a MultiPause, the touch flags are changed on the first frame it is
		// gone.
		if (isPause) {
			isPause = MultiPause.instance != null;
			if (!isPause) {
				disableToolkitTouches ();
				buttonToolkit.useOutsideTouchControl = false;
			}
		}
		// Sets MultiplayerStart.GamePause every frame while this screen exists.
		MultiplayerStart.GamePause = true;
		// Any touch, key or left click cuts later delays and count-ups to 0.01 s. Waits already
		// under way and count-ups already running keep their old times.
		if (Input.touchCount > 0 || Input.anyKeyDown || Input.GetMouseButtonDown (0)) {
			textAnimTime = 0.01f;
			animDelayTime = 0.01f;
		}
	}

	void OnGUI()
	{
		// Draws the photos over the dp_own and dp_enemy sprites, using their width, height and x,
		// with y negated to form the GUI rectangle. They are hidden while a notification is open
		// or after a button press.
		if (GlobalScript.textureFbOwn != null && _showPic && !NotificationScreenScript.instance && dp_own != null) 
		{
			GUI.DrawTexture (new Rect(dp_own.position.x,-dp_own.position.y,dp_own.width,dp_own.height), GlobalScript.textureFbOwn);
		}
		if (GlobalScript.textureFbEnemy != null && _showPic && !NotificationScreenScript.instance && dp_enemy!=null) 
		{
			GUI.DrawTexture (new Rect(dp_enemy.position.x,-dp_enemy.position.y,dp_enemy.width,dp_enemy.height), GlobalScript.textureFbEnemy);
		}
	}
}
