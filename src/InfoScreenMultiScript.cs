/*
 * Shows a timed pre-match screen that compares the local player with the opponent: names, rank
 * badges, legion emblems, then bow, squad and armour rows. Start launches startTheCode, which
 * builds the layout in stages separated by waits. Partway through, startTheCode launches Timer,
 * which counts down on TimerButtonName, hides the screen, reactivates the health bar and destroys
 * this object; OnDestroy then sets the camera's startCameraAnimation flag and clears the static
 * instance. OnGUI draws profile textures over the dp_own and dp_enemy placeholder sprites until
 * Timer clears _showPic. Both coroutines wait until SceneLoader's splash is gone before showing
 * players or counting.
 */
using System;
using System.Collections;
using UnityEngine;

public class InfoScreenMultiScript : MonoBehaviour
{
	/// <summary>
	/// Medal thresholds in ascending order, used only to derive the bot opponent's rank index in
	/// startTheCode; the 15 entries match the loop bound of 15 there and the rank indices 0 to 14
	/// used with rankFullNames.
	/// </summary>
	private int[] medalian = new int[]
	{
		0,
		250,
		1000,
		2000,
		4000,
		8000,
		15000,
		30000,
		65000,
		125000,
		250000,
		500000,
		900000,
		1500000,
		3000000
	};
	/// <summary>
	/// Set during Start, before the first yield of startTheCode, and set back to null in OnDestroy,
	/// so it is non-null only while this screen exists.
	/// </summary>
	public static InfoScreenMultiScript instance;

	/// <summary>
	/// Its useOutsideTouchControl is set in startTheCode from whether a MultiPause instance exists.
	/// </summary>
	public UIToolkit Toolkit1;

	/// <summary>
	/// Holds all the backgrounds, frames, tiles and icons; it is moved one unit along -z, while
	/// textToolkit is moved two, so the two layers sit at different depths.
	/// </summary>
	public UIToolkit Toolkit2;

	public UIToolkit textToolkit;

	/// <summary>
	/// Supplies the legion emblem sprites for both sides, so emblem names must exist in this
	/// toolkit's atlas.
	/// </summary>
	public UIToolkit platoonKit;

	/// <summary>
	/// Smaller font (Go_24), used for rank names, legion names and the stat names and values.
	/// </summary>
	private UIText text1;

	/// <summary>
	/// Larger font (Go_32), used for the title, the countdown, player names, "Vs", the row headers
	/// and the colon separators.
	/// </summary>
	private UIText text3;

	private float devFactor;

	private float windowwidth;

	private float windowheight;

	/// <summary>
	/// Created in startTheCode with "5" before Timer starts, because Timer writes the countdown
	/// into it.
	/// </summary>
	private UITextInstance TimerButtonName;

	private UISprite horizontalGlow;

	private UISprite horizontalLine1;

	private UISprite horizontalLine2;

	private UISprite leaderBoardBackground;

	private UISprite boxFrame;

	/// <summary>
	/// Placeholder sprite for the local profile picture; OnGUI reads its position and size to draw
	/// GlobalScript.textureFbOwn over it, and skips drawing while it is still null.
	/// </summary>
	private UISprite dp_own;

	/// <summary>
	/// Same role as dp_own for the opponent's picture, drawn with GlobalScript.textureFbEnemy.
	/// </summary>
	private UISprite dp_enemy;

	private UITextInstance name_own;

	private UITextInstance score_own;

	private UITextInstance score2_own;

	private UITextInstance rank_own;

	private UITextInstance alliance_own_name;

	/// <summary>
	/// Despite its name, holds the local player's bow name in the first stat row.
	/// </summary>
	private UITextInstance kills_own;

	private UITextInstance deaths_own;

	private UITextInstance medals_own;

	private UITextInstance name_enemy;

	private UITextInstance score_enemy;

	private UITextInstance score2_enemy;

	private UITextInstance rank_enemy;

	private UITextInstance alliance_enemy_name;

	private UITextInstance kills_enemy;

	/// <summary>
	/// Despite its name, holds the bot configuration's squad name in the second stat row.
	/// </summary>
	private UITextInstance deaths_enemy;

	private UITextInstance medals_enemy;

	private Vector3 versus_Pos;

	private Vector3 name_own_Pos;

	private Vector3 name_enemy_Pos;

	private Vector3 rankImg_own_Pos;

	private Vector3 rankImg_enemy_Pos;

	private Vector3 rank_own_Pos;

	private Vector3 rank_enemy_Pos;

	private Vector3 allianceImg_own_Pos;

	private Vector3 allianceImg_enemy_Pos;

	private Vector3 alliance_own_Pos;

	private Vector3 alliance_enemy_Pos;

	public GameObject player;

	public GameObject opponent;

	/// <summary>
	/// Copies the reference to GlobalScript.rankNames when the component is created; it is indexed
	/// with GlobalScript.RankIndex and with rankFound (0 to 14), so it needs at least as many
	/// entries as those indices reach.
	/// </summary>
	private string[] rankFullNames = GlobalScript.rankNames;

	/// <summary>
	/// Saved useOutsideTouchControl values, one per entry of toolkits at the same index; filled by
	/// disableToolkitTouches and read back by enableToolkitTouches.
	/// </summary>
	private bool[] kitstouch;

	private UnityEngine.Object[] toolkits;

	/// <summary>
	/// 1 by default and 0.8 on the iPhone device types, applied only to the two rank badge sizes.
	/// </summary>
	private float scale_factor = 1f;

	/// <summary>
	/// Cleared by Timer just before the screen is hidden, so OnGUI stops drawing the profile
	/// textures, which are not part of the toolkit UI that HideUI shrinks.
	/// </summary>
	private bool _showPic = true;

	private void Start()
	{
		// The layout runs as a coroutine because it waits for frames, for the splash to go away
		// and for fixed delays between its stages.
		base.StartCoroutine(this.startTheCode());
	}

	/// <summary>
	/// Builds the screen top to bottom. Each element is given its parentUIObject before its
	/// position call, because the relative position helpers lay it out inside that parent, so
	/// swapping those two steps would misplace it. After the splash wait, the stages add up to 1 +
	/// 0.5 + 0.5 + 0.5 + 1 + 1 + 1 = 5.5 seconds. Timer hides the screen about 8 seconds after it
	/// starts, so every stage is finished before that.
	/// </summary>
	private IEnumerator startTheCode()
	{
		// With no MultiPause instance the flag is turned off, and with one it is turned on; the
		// rest of the screen does not depend on this choice.
		if (MultiPause.instance == null)
		{
			this.Toolkit1.useOutsideTouchControl = false;
		}
		else
		{
			this.Toolkit1.useOutsideTouchControl = true;
		}
		// Starts at 1 and drops to 0.8 on the four iPhone device types.
		this.devFactor = 1f;
		if (SceneLoader.Device_Type == DeviceResolutionType.Iphone || SceneLoader.Device_Type == DeviceResolutionType.IphoneWide || SceneLoader.Device_Type == DeviceResolutionType.Iphone6 || SceneLoader.Device_Type == DeviceResolutionType.Iphone6p)
		{
			this.devFactor = 0.8f;
		}
		// Published before the first yield so other scripts can find the screen from the same
		// frame as Start.
		InfoScreenMultiScript.instance = this;
		// Raises the shared pause flag as soon as the screen starts; nothing in this class lowers
		// it again.
		MultiplayerStart.GamePause = true;
		UISprite bg = this.Toolkit2.addSprite("WindowEquip.png", 0, 0, 2);
		// Sized to four times the screen and centered, which leaves 1.5 screens of overhang on
		// each side: on a 1136 x 640 screen the sprite is 4544 x 2560, so it covers the screen
		// wherever its anchor lands.
		bg.setSize(4 * Screen.width, 4 * Screen.height);
		bg.positionCenter();
		bg.color = new Color(0f, 0f, 0f, GlobalScript.buttonbgAlpha);
		// Waits one frame before the two toolkits are moved along z and the fonts are created.
		yield return 0;
		this.Toolkit2.gameObject.transform.localPosition -= Vector3.forward * 1f;
		this.textToolkit.gameObject.transform.localPosition -= Vector3.forward * 2f;
		this.text1 = new UIText(this.textToolkit, "Go_24", "Go_24.png");
		this.text3 = new UIText(this.textToolkit, "Go_32", "Go_32.png");
		// On the two smaller iPhone factors both fonts get slightly wider letter spacing (1.07).
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5")
		{
			this.text3.letterGapControl = 1.07f;
			this.text1.letterGapControl = 1.07f;
		}
		// A second full-cover layer at depth 0, dimmed to 80 percent black over the first one.
		UISprite itemContainer = this.Toolkit2.addSprite("WindowChat.png", 0, 0, 0);
		itemContainer.setSize(4 * Screen.width, 4 * Screen.height);
		itemContainer.positionCenter();
		itemContainer.color = new Color(0f, 0f, 0f, 0.8f);
		// On the _ipad2 and _ipad3 factors the window is 80 percent of the screen width and 93
		// percent of its height; elsewhere it starts as the full screen.
		if (SceneLoader.DEVICEFACTOR == "_ipad2" || SceneLoader.DEVICEFACTOR == "_ipad3")
		{
			this.windowwidth = (float)Screen.width * 0.8f;
			this.windowheight = (float)Screen.height * 0.93f;
		}
		else
		{
			this.windowwidth = (float)Screen.width;
			this.windowheight = (float)Screen.height;
		}
		float boxWidth = (float)Screen.width * 0.76f;
		float boxHeight = (float)Screen.height * 0.15f;
		// Device_Type can override the choice above: the Ipad and IpadRetina types also get the
		// 0.8 and 0.93 window even if DEVICEFACTOR is not an iPad value, and the iPhone types get
		// fixed box sizes and scale_factor 0.8. Any other type keeps the values set above and
		// scale_factor 1.
		switch (SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Ipad:
		case DeviceResolutionType.IpadRetina:
			this.windowwidth = (float)Screen.width * 0.8f;
			this.windowheight = (float)Screen.height * 0.93f;
			boxWidth = (float)Screen.width * 0.76f;
			boxHeight = (float)Screen.height * 0.15f;
			break;
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
			boxWidth = 729.6f;
			boxHeight = 96f;
			this.scale_factor = 0.8f;
			break;
		case DeviceResolutionType.Iphone6:
			boxWidth = 855f;
			boxHeight = 112.50001f;
			this.scale_factor = 0.8f;
			break;
		case DeviceResolutionType.Iphone6p:
			boxWidth = 1231.2f;
			boxHeight = 162f;
			this.scale_factor = 0.8f;
			break;
		}
		// Finds the highest medal tier reached by totalMedals minus ScoreSinglePlayer.Medals, for
		// example 3000 gives index 3, because 2000 <= 3000 but 4000 > 3000. A negative difference
		// breaks at index 0 and leaves 0, and 3000000 or more gives 14. The result is used only
		// when the opponent is an AI bot.
		int multiMedals = GlobalScript.totalMedals;
		int rankFound = 0;
		for (int i = 0; i < 15; i++)
		{
			if (this.medalian[i] > multiMedals - ScoreSinglePlayer.Medals)
			{
				break;
			}
			rankFound = i;
		}
		// On iPad factors the frame is sized from the window (1.06 x width, 0.65 x height) at
		// depth 2; elsewhere it fills the screen at depth 1. The three stat rows are later sized
		// from this frame's width and height.
		if (SceneLoader.DEVICEFACTOR == "_ipad2" || SceneLoader.DEVICEFACTOR == "_ipad3")
		{
			this.leaderBoardBackground = this.Toolkit2.createBackground("Frame Base.png", this.windowwidth * 1.06f, this.windowheight * 0.65f, 2);
		}
		else
		{
			this.leaderBoardBackground = this.Toolkit2.createBackground("Frame Base.png", (float)Screen.width, (float)Screen.height, 1);
		}
		this.leaderBoardBackground.positionCenter();
		// Picture layer behind the frame, sized to match it on each device branch so its edges
		// line up.
		UISprite FrameBG = this.Toolkit2.addSprite("shop_icon_bg.jpg", 0, 0, -1);
		if (SceneLoader.DEVICEFACTOR == "_ipad2" || SceneLoader.DEVICEFACTOR == "_ipad3")
		{
			FrameBG.setSize(this.windowwidth * 1.06f, this.windowheight * 0.65f);
		}
		else
		{
			FrameBG.setSize((float)Screen.width, (float)Screen.height);
		}
		FrameBG.parentUIObject = this.leaderBoardBackground;
		FrameBG.positionCenter();
		UISprite HeaderImage = this.Toolkit2.addSprite("Bar_glow.png", 0, 0, -1);
		if (SceneLoader.DEVICEFACTOR == "_ipad2" || SceneLoader.DEVICEFACTOR == "_ipad3")
		{
			HeaderImage.setSize(this.windowwidth * 1.09f, this.windowheight * 0.12f);
		}
		else
		{
			HeaderImage.setSize((float)Screen.width, this.windowheight * 0.12f);
		}
		HeaderImage.parentUIObject = this.leaderBoardBackground;
		HeaderImage.positionFromTop(-0.01f);
		// Only on Iphone6p is the title scaled from the header bar's height (0.009 x height); the
		// other devices use a fixed scale of 1.2 and sit 0.03 or 0.04 from the top.
		if (SceneLoader.Device_Type == DeviceResolutionType.Iphone6p)
		{
			UITextInstance textInstanceMultiplayer = this.text3.addTextInstance("KNOW YOUR OPPONENT", 0f, 0f, HeaderImage.height * 0.009f, 0, GlobalScript.creamColor);
			textInstanceMultiplayer.parentUIObject = this.leaderBoardBackground;
			textInstanceMultiplayer.positionFromTop(0.03f);
		}
		else
		{
			UITextInstance textInstanceMultiplayer2 = this.text3.addTextInstance("KNOW YOUR OPPONENT", 0f, 0f, 1.2f, 0, GlobalScript.creamColor);
			textInstanceMultiplayer2.parentUIObject = this.leaderBoardBackground;
			if (SceneLoader.Device_Type == DeviceResolutionType.Iphone || SceneLoader.Device_Type == DeviceResolutionType.IphoneWide || SceneLoader.Device_Type == DeviceResolutionType.Iphone6)
			{
				textInstanceMultiplayer2.positionFromTop(0.03f);
			}
			else
			{
				textInstanceMultiplayer2.positionFromTop(0.04f);
			}
		}
		UISprite FrameImg = this.Toolkit2.createBackground("WindowEquip.png", this.windowwidth * 1.1f, this.windowheight * 0.68f, 1);
		FrameImg.parentUIObject = this.leaderBoardBackground;
		FrameImg.positionCenter();
		// The panel that holds both player tiles, names, badges, emblems, the countdown and "Vs";
		// everything in the top half is parented to it.
		UISprite boxBGImg = this.Toolkit2.createBackground("Bar_BG.png", this.windowwidth * 1.03f, this.windowheight * 0.485f, 0);
		boxBGImg.parentUIObject = this.leaderBoardBackground;
		boxBGImg.positionFromTop(0.17f);
		// Holds the remaining layout, checking once per frame, until SceneLoader's splash
		// reference becomes null.
		while (SceneLoader.Instance.splash != null)
		{
			yield return 0;
		}
		UISprite tile_own = this.Toolkit2.addSprite("orange_icon.png", 0, 0, -1);
		// The own tile is enlarged (1.2 x width, 1.25 x height), and the enemy tile copies that
		// final size so both sides match.
		tile_own.setSize(tile_own.width * 1.2f, tile_own.height * 1.25f);
		tile_own.parentUIObject = boxBGImg;
		tile_own.positionFromTopLeft(0.05f, 0.025f);
		this.dp_own = this.Toolkit2.addSprite("Profile icon.png", 0, 0, -3);
		this.dp_own.setSize(tile_own.width * 0.95f, tile_own.height * 0.95f);
		this.dp_own.parentUIObject = tile_own;
		this.dp_own.positionCenter();
		// The picture placeholder fades from alpha 0 to 1, taking the duration passed as the first
		// argument; OnGUI draws the real picture over it at the same rectangle.
		this.dp_own.alphaFromTo(1f, 0f, 1f, new Func<float, float>(Easing.Exponential.easeIn));
		UISprite tile_enemy = this.Toolkit2.addSprite("orange_icon.png", 0, 0, -1);
		tile_enemy.setSize(tile_own.width, tile_own.height);
		tile_enemy.parentUIObject = boxBGImg;
		tile_enemy.positionFromTopRight(0.05f, 0.025f);
		this.dp_enemy = this.Toolkit2.addSprite("Profile icon.png", 0, 0, -3);
		this.dp_enemy.setSize(this.dp_own.width, this.dp_own.height);
		this.dp_enemy.parentUIObject = tile_enemy;
		this.dp_enemy.positionCenter();
		this.dp_enemy.alphaFromTo(1f, 0f, 1f, new Func<float, float>(Easing.Exponential.easeIn));
		// The countdown starts at "5", which is also the first value Timer writes, so there is no
		// jump when counting begins. The four iPhone factors use a scale of 1.1 and everything
		// else uses 1.
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			this.TimerButtonName = this.text3.addTextInstance("5", 0f, 0f, 1.1f, -2, GlobalScript.creamColor);
		}
		else
		{
			this.TimerButtonName = this.text3.addTextInstance("5", 0f, 0f, 1f, -2, GlobalScript.creamColor);
		}
		this.TimerButtonName.parentUIObject = boxBGImg;
		if (SceneLoader.DEVICEFACTOR == "_ipad2" || SceneLoader.DEVICEFACTOR == "_ipad3")
		{
			this.TimerButtonName.positionFromBottomLeft(-0.03f, 0.5f);
		}
		else
		{
			this.TimerButtonName.positionFromBottomLeft(-0.68f, 0.5f);
		}
		// Timer runs alongside the rest of this coroutine. It must start only after
		// TimerButtonName is assigned, because it writes to that label without a null check.
		base.StartCoroutine(this.Timer());
		// First of the staged delays; each later group (names, ranks, emblems, rows) appears after
		// its own wait.
		yield return new WaitForSeconds(1f);
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			this.name_own = this.text3.addTextInstance(AppPrefsNew.GetString("N"), 0f, 0f, 1.2f);
		}
		else
		{
			this.name_own = this.text3.addTextInstance(AppPrefsNew.GetString("N"), 0f, 0f);
		}
		// The name is replaced by what appendWithEllipsisX returns for this instance with a limit
		// of 32; the same call is made for the enemy name.
		this.name_own.text = GlobalScript.appendWithEllipsisX(this.name_own, 32);
		this.name_own.parentUIObject = boxBGImg;
		this.name_own.positionFromTopLeft(0.05f, 0.17f);
		this.name_own.color = GlobalScript.orangeNameColor;
		this.name_own.alphaFromTo(0.8f, 0f, 1f, new Func<float, float>(Easing.Exponential.easeIn));
		// Against a bot, the displayed enemy name comes from HealthBarRect's bot name, and when
		// playerLeft is set the HUD's opponent label is overwritten with the same value.
		if (GlobalScript.isAIBot)
		{
			GlobalScript._multiplayerEnemyName = HealthBarRect.instance._botName1;
		}
		if (WonMultiPlayer.playerLeft)
		{
			HUD.opponentname.text = GlobalScript._multiplayerEnemyName;
		}
		Debug.Log("<color=yellow>Infoscreen name=</color>" + GlobalScript._multiplayerEnemyName);
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			this.name_enemy = this.text3.addTextInstance(string.Empty + GlobalScript._multiplayerEnemyName, 0f, 0f, 1.2f);
		}
		else
		{
			this.name_enemy = this.text3.addTextInstance(string.Empty + GlobalScript._multiplayerEnemyName, 0f, 0f);
		}
		this.name_enemy.text = GlobalScript.appendWithEllipsisX(this.name_enemy, 32);
		this.name_enemy.parentUIObject = boxBGImg;
		this.name_enemy.positionFromTopRight(0.05f, 0.17f);
		this.name_enemy.color = GlobalScript.orangeNameColor;
		this.name_enemy.alphaFromTo(0.8f, 0f, 1f, new Func<float, float>(Easing.Exponential.easeIn));
		yield return new WaitForSeconds(0.5f);
		// Badge sprites are numbered from 1 while rank indices start at 0: RankIndex 0 loads "Rank
		// symbol 1.png", and the same index picks the name from rankFullNames.
		UISprite rankImg_own = this.Toolkit2.addSprite("Rank symbol " + (GlobalScript.RankIndex + 1) + ".png", 0, 0, -3);
		rankImg_own.setSize(rankImg_own.width * 0.85f * this.scale_factor, rankImg_own.height * 0.85f * this.scale_factor);
		rankImg_own.parentUIObject = boxBGImg;
		if (SceneLoader.DEVICEFACTOR == "_ipad2" || SceneLoader.DEVICEFACTOR == "_ipad3")
		{
			rankImg_own.positionFromTopLeft(0.15f, 0.17f);
		}
		else
		{
			rankImg_own.positionFromTopLeft(0.18f, 0.17f);
		}
		rankImg_own.alphaFromTo(0.8f, 0f, 1f, new Func<float, float>(Easing.Exponential.easeIn));
		UITextInstance rank_own = this.text1.addTextInstance(string.Empty + this.rankFullNames[GlobalScript.RankIndex], 0f, 0f);
		rank_own.parentUIObject = boxBGImg;
		if (SceneLoader.DEVICEFACTOR == "_ipad2" || SceneLoader.DEVICEFACTOR == "_ipad3")
		{
			rank_own.positionFromTopLeft(0.17f, 0.21f);
		}
		else
		{
			// Off iPad, rank and legion texts are scaled by 1.3 before positioning, so the
			// position call places the scaled text.
			rank_own.scale = new Vector3(1.3f, 1.3f, 1.3f);
			rank_own.positionFromTopLeft(0.2f, 0.21f);
		}
		rank_own.color = GlobalScript.creamColor;
		rank_own.alphaFromTo(0.8f, 0f, 1f, new Func<float, float>(Easing.Exponential.easeIn));
		// Against a human, the enemy rank comes from RankIndexEnemy and the medal-based rankFound
		// is discarded; against a bot, rankFound from the medal loop is kept.
		if (!GlobalScript.isAIBot)
		{
			rankFound = GlobalScript.RankIndexEnemy;
		}
		UISprite rankImg_enemy = this.Toolkit2.addSprite("Rank symbol " + (rankFound + 1) + ".png", 0, 0, -3);
		rankImg_enemy.setSize(rankImg_enemy.width * 0.85f * this.scale_factor, rankImg_enemy.height * 0.85f * this.scale_factor);
		rankImg_enemy.parentUIObject = boxBGImg;
		if (SceneLoader.DEVICEFACTOR == "_ipad2" || SceneLoader.DEVICEFACTOR == "_ipad3")
		{
			rankImg_enemy.positionFromTopRight(0.15f, 0.17f);
		}
		else
		{
			rankImg_enemy.positionFromTopRight(0.18f, 0.17f);
		}
		rankImg_enemy.alphaFromTo(0.8f, 0f, 1f, new Func<float, float>(Easing.Exponential.easeIn));
		UITextInstance rank_enemy = this.text1.addTextInstance(string.Empty + this.rankFullNames[rankFound], 0f, 0f);
		rank_enemy.parentUIObject = boxBGImg;
		if (SceneLoader.DEVICEFACTOR == "_ipad2" || SceneLoader.DEVICEFACTOR == "_ipad3")
		{
			rank_enemy.positionFromTopRight(0.17f, 0.21f);
		}
		else
		{
			rank_enemy.scale = new Vector3(1.3f, 1.3f, 1.3f);
			rank_enemy.positionFromTopRight(0.2f, 0.23f);
		}
		rank_enemy.color = GlobalScript.creamColor;
		rank_enemy.alphaFromTo(0.8f, 0f, 1f, new Func<float, float>(Easing.Exponential.easeIn));
		yield return new WaitForSeconds(0.5f);
		// A legion image of "Default" is shown as the Bear.png emblem tinted gray; any other value
		// is used as the sprite name as given.
		UISprite allianceImg_own = this.platoonKit.addSprite((!GlobalScript.myLegionImage.Equals("Default")) ? GlobalScript.myLegionImage : "Bear.png", 0, 0, -3);
		if (GlobalScript.myLegionImage.Equals("Default"))
		{
			allianceImg_own.color = Color.gray;
		}
		allianceImg_own.setSize(allianceImg_own.width * 0.7f, allianceImg_own.height * 0.7f);
		allianceImg_own.parentUIObject = boxBGImg;
		if (SceneLoader.DEVICEFACTOR == "_ipad2" || SceneLoader.DEVICEFACTOR == "_ipad3")
		{
			allianceImg_own.positionFromTopLeft(0.26f, 0.17f);
		}
		else
		{
			allianceImg_own.positionFromTopLeft(0.29f, 0.17f);
		}
		// On the iPhone types the emblem keeps its current size and is placed again at 0.29, 0.17,
		// the same offsets as the non-iPad branch above.
		switch (SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
			allianceImg_own.setSize(allianceImg_own.width, allianceImg_own.height);
			allianceImg_own.positionFromTopLeft(0.29f, 0.17f);
			break;
		case DeviceResolutionType.Iphone6p:
			allianceImg_own.setSize(allianceImg_own.width, allianceImg_own.height);
			allianceImg_own.positionFromTopLeft(0.29f, 0.17f);
			break;
		}
		allianceImg_own.alphaFromTo(0.8f, 0f, 1f, new Func<float, float>(Easing.Exponential.easeIn));
		UITextInstance alliance_own = this.text1.addTextInstance(GlobalScript.myLegionName, 0f, 0f);
		alliance_own.parentUIObject = boxBGImg;
		if (SceneLoader.DEVICEFACTOR == "_ipad2" || SceneLoader.DEVICEFACTOR == "_ipad3")
		{
			alliance_own.positionFromTopLeft(0.28f, 0.21f);
		}
		else
		{
			alliance_own.scale = new Vector3(1.3f, 1.3f, 1.3f);
			alliance_own.positionFromTopLeft(0.3f, 0.21f);
		}
		alliance_own.color = GlobalScript.creamColor;
		alliance_own.alphaFromTo(0.8f, 0f, 1f, new Func<float, float>(Easing.Exponential.easeIn));
		// The enemy emblem follows the same rule as the local one: "Default" becomes a gray
		// Bear.png.
		UISprite allianceImg_enemy = this.platoonKit.addSprite((!GlobalScript.enemyLegionImage.Equals("Default")) ? GlobalScript.enemyLegionImage : "Bear.png", 0, 0, -3);
		if (GlobalScript.enemyLegionImage.Equals("Default"))
		{
			allianceImg_enemy.color = Color.gray;
		}
		allianceImg_enemy.setSize(allianceImg_enemy.width * 0.7f, allianceImg_enemy.height * 0.7f);
		allianceImg_enemy.parentUIObject = boxBGImg;
		if (SceneLoader.DEVICEFACTOR == "_ipad2" || SceneLoader.DEVICEFACTOR == "_ipad3")
		{
			allianceImg_enemy.positionFromTopRight(0.26f, 0.17f);
		}
		else
		{
			allianceImg_enemy.positionFromTopRight(0.3f, 0.17f);
		}
		switch (SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
			allianceImg_enemy.setSize(allianceImg_enemy.width, allianceImg_enemy.height);
			allianceImg_enemy.positionFromTopRight(0.3f, 0.17f);
			break;
		case DeviceResolutionType.Iphone6p:
			allianceImg_enemy.setSize(allianceImg_enemy.width, allianceImg_enemy.height);
			allianceImg_enemy.positionFromTopRight(0.3f, 0.17f);
			break;
		}
		allianceImg_enemy.alphaFromTo(0.8f, 0f, 1f, new Func<float, float>(Easing.Exponential.easeIn));
		UITextInstance alliance_enemy = this.text1.addTextInstance(GlobalScript.enemyLegionName, 0f, 0f);
		alliance_enemy.parentUIObject = boxBGImg;
		if (SceneLoader.DEVICEFACTOR == "_ipad2" || SceneLoader.DEVICEFACTOR == "_ipad3")
		{
			alliance_enemy.positionFromTopRight(0.28f, 0.21f);
		}
		else
		{
			alliance_enemy.scale = new Vector3(1.3f, 1.3f, 1.3f);
			alliance_enemy.positionFromTopRight(0.31f, 0.23f);
		}
		alliance_enemy.color = GlobalScript.creamColor;
		alliance_enemy.alphaFromTo(0.8f, 0f, 1f, new Func<float, float>(Easing.Exponential.easeIn));
		yield return new WaitForSeconds(0.5f);
		// Placed at the center of the player panel, 0.27 of the way up, between the two player
		// columns.
		UITextInstance versus = this.text3.addTextInstance("Vs", 0f, 0f, 1.5f);
		versus.parentUIObject = boxBGImg;
		versus.positionFromCenter(-0.27f, 0f);
		versus.color = GlobalScript.creamColor;
		// First stat row (bow), 0.5 of the frame's height from the top; the squad and armour rows
		// follow at 0.62 and 0.74. On iPad each bar is 93 percent of the frame's width and 10
		// percent of its height, elsewhere 96 and 11 percent.
		UISprite tile_Kills_bg = this.Toolkit2.addSprite("Green bar 2.png", 0, 0, -3);
		tile_Kills_bg.parentUIObject = this.leaderBoardBackground;
		if (SceneLoader.DEVICEFACTOR == "_ipad2" || SceneLoader.DEVICEFACTOR == "_ipad3")
		{
			tile_Kills_bg.positionFromTopLeft(0.5f, 0.035f);
			tile_Kills_bg.setSize(this.leaderBoardBackground.width * 0.93f, this.leaderBoardBackground.height * 0.1f);
		}
		else
		{
			tile_Kills_bg.positionFromTopLeft(0.5f, 0.02f);
			tile_Kills_bg.setSize(this.leaderBoardBackground.width * 0.96f, this.leaderBoardBackground.height * 0.11f);
		}
		UISprite tile_Kills_fg = this.Toolkit2.addSprite("Bar_effect_blue_edge.png", 0, 0, 0);
		// The highlight is sized from the frame's width, not from the bar, and gets 90 percent of
		// the bar's height; every text and icon in the row is parented to this highlight.
		tile_Kills_fg.setSize(this.leaderBoardBackground.width * 0.93f, tile_Kills_bg.height * 0.9f);
		tile_Kills_fg.parentUIObject = tile_Kills_bg;
		tile_Kills_fg.positionCenter();
		// The row's bars appear first and its header, icons and values follow one second later.
		yield return new WaitForSeconds(1f);
		// The row's fields are named after kills, but it shows the bow comparison: local bow name
		// and fire power on the left, the bot configuration's AR name and damage on the right.
		UITextInstance kills = this.text3.addTextInstance("BOW", 0f, 0f, 1f, -1, GlobalScript.orangeNameColor);
		kills.parentUIObject = tile_Kills_fg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			kills.scale = new Vector3(1.2f, 1.2f, 1.2f);
		}
		kills.positionCenter();
		UISprite Img1 = this.Toolkit2.addSprite("Fire power.png", 0, 0, -5);
		Img1.color = GlobalScript.creamColor;
		Img1.parentUIObject = tile_Kills_fg;
		Img1.setSize(Img1.width * 0.65f, Img1.height * 0.65f);
		Img1.positionFromLeft(0.32f);
		UISprite Img1_1 = this.Toolkit2.addSprite("Fire power.png", 0, 0, -5);
		Img1_1.color = GlobalScript.creamColor;
		Img1_1.parentUIObject = tile_Kills_fg;
		Img1_1.setSize(Img1_1.width * 0.65f, Img1_1.height * 0.65f);
		Img1_1.positionFromRight(0.32f);
		// On the four iPhone factors the stat names are scaled by 1.3 and use slightly different
		// offsets (0.8 or 0.78 instead of 0.815) to fit the larger text.
		this.kills_own = this.text1.addTextInstance(gunconfiguration.Name_Bow, 0f, 0f, 1f, -1, GlobalScript.creamColor);
		this.kills_own.parentUIObject = tile_Kills_fg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			this.kills_own.scale = new Vector3(1.3f, 1.3f, 1.3f);
			this.kills_own.positionFromTopRight(0.35f, 0.8f);
		}
		else
		{
			this.kills_own.positionFromTopRight(0.26f, 0.815f);
		}
		UITextInstance kills_own_1_1 = this.text3.addTextInstance(":", 0f, 0f, 1f, -1, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		kills_own_1_1.parentUIObject = tile_Kills_fg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			kills_own_1_1.scale = new Vector3(1.3f, 1.3f, 1.3f);
			kills_own_1_1.positionFromTopLeft(0.15f, 0.24f);
		}
		else
		{
			kills_own_1_1.positionFromTopLeft(-0.085f, 0.22f);
		}
		// "{0:N0}" adds group separators and drops decimals, so 12500 shows as "12,500" in a
		// culture that uses commas for grouping.
		UITextInstance kills_own_1 = this.text1.addTextInstance(string.Empty + string.Format("{0:N0}", gunconfiguration.FirePower_Bow), 0f, 0f, 1f, -1, GlobalScript.creamColor);
		kills_own_1.parentUIObject = tile_Kills_fg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			kills_own_1.scale = new Vector3(1.3f, 1.3f, 1.3f);
		}
		kills_own_1.positionFromLeft(0.26f);
		// Every value on the right side of the three rows is read from MainBotGunConfig, whether
		// the opponent is a bot or a human.
		this.kills_enemy = this.text1.addTextInstance(MainBotGunConfig.Name_AR, 0f, 0f, 1f, -1, GlobalScript.creamColor);
		this.kills_enemy.parentUIObject = tile_Kills_fg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			this.kills_enemy.scale = new Vector3(1.3f, 1.3f, 1.3f);
			this.kills_enemy.positionFromTopLeft(0.35f, 0.78f);
		}
		else
		{
			this.kills_enemy.positionFromTopLeft(0.26f, 0.815f);
		}
		UITextInstance kills_own_2_1 = this.text3.addTextInstance(":", 0f, 0f, 1f, -1, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		kills_own_2_1.parentUIObject = tile_Kills_fg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			kills_own_2_1.scale = new Vector3(1.3f, 1.3f, 1.3f);
			kills_own_2_1.positionFromTopRight(0.15f, 0.24f);
		}
		else
		{
			kills_own_2_1.positionFromTopRight(-0.085f, 0.22f);
		}
		UITextInstance kills_own_2 = this.text1.addTextInstance(string.Empty + string.Format("{0:N0}", MainBotGunConfig.damage_AR), 0f, 0f, 1f, -1, GlobalScript.creamColor);
		kills_own_2.parentUIObject = tile_Kills_fg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			kills_own_2.scale = new Vector3(1.3f, 1.3f, 1.3f);
			kills_own_2.positionFromRight(0.28f);
		}
		else
		{
			kills_own_2.positionFromRight(0.26f);
		}
		// Second stat row (squad): local squad name and damage on the left, the bot
		// configuration's squad name and damage on the right.
		UISprite tile_Deaths_bg = this.Toolkit2.addSprite("Green bar 2.png", 0, 0, -3);
		tile_Deaths_bg.parentUIObject = this.leaderBoardBackground;
		if (SceneLoader.DEVICEFACTOR == "_ipad2" || SceneLoader.DEVICEFACTOR == "_ipad3")
		{
			tile_Deaths_bg.positionFromTopLeft(0.62f, 0.035f);
			tile_Deaths_bg.setSize(this.leaderBoardBackground.width * 0.93f, this.leaderBoardBackground.height * 0.1f);
		}
		else
		{
			tile_Deaths_bg.positionFromTopLeft(0.62f, 0.02f);
			tile_Deaths_bg.setSize(this.leaderBoardBackground.width * 0.96f, this.leaderBoardBackground.height * 0.11f);
		}
		UISprite tile_Deaths_fg = this.Toolkit2.addSprite("Bar_effect_blue_edge.png", 0, 0, 0);
		tile_Deaths_fg.setSize(this.leaderBoardBackground.width * 0.93f, tile_Deaths_bg.height * 0.9f);
		tile_Deaths_fg.parentUIObject = tile_Deaths_bg;
		tile_Deaths_fg.positionCenter();
		// Same one-second stagger as the first row.
		yield return new WaitForSeconds(1f);
		UITextInstance deaths = this.text3.addTextInstance("SQUAD", 0f, 0f, 1f, -1, GlobalScript.orangeNameColor);
		deaths.parentUIObject = tile_Deaths_fg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			deaths.scale = new Vector3(1.2f, 1.2f, 1.2f);
		}
		deaths.positionCenter();
		UISprite Img2 = this.Toolkit2.addSprite("Fire power.png", 0, 0, -5);
		Img2.color = GlobalScript.creamColor;
		Img2.parentUIObject = tile_Deaths_fg;
		Img2.setSize(Img2.width * 0.65f, Img2.height * 0.65f);
		Img2.positionFromLeft(0.32f);
		UISprite Img2_1 = this.Toolkit2.addSprite("Fire power.png", 0, 0, -5);
		Img2_1.color = GlobalScript.creamColor;
		Img2_1.parentUIObject = tile_Deaths_fg;
		Img2_1.setSize(Img2_1.width * 0.65f, Img2_1.height * 0.65f);
		Img2_1.positionFromRight(0.32f);
		this.deaths_own = this.text1.addTextInstance(gunconfiguration.Name_Sq, 0f, 0f, 1f, -1, GlobalScript.creamColor);
		this.deaths_own.parentUIObject = tile_Deaths_fg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			this.deaths_own.scale = new Vector3(1.3f, 1.3f, 1.3f);
			this.deaths_own.positionFromRight(0.8f);
		}
		else
		{
			this.deaths_own.positionFromRight(0.815f);
		}
		UITextInstance deaths_own_1_1 = this.text3.addTextInstance(":", 0f, 0f, 1f, -1, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		deaths_own_1_1.parentUIObject = tile_Deaths_fg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			deaths_own_1_1.scale = new Vector3(1.3f, 1.3f, 1.3f);
			deaths_own_1_1.positionFromTopLeft(0.15f, 0.24f);
		}
		else
		{
			deaths_own_1_1.positionFromTopLeft(-0.085f, 0.22f);
		}
		UITextInstance Deaths_own_1 = this.text1.addTextInstance(string.Empty + string.Format("{0:N0}", gunconfiguration.Damage_Sq), 0f, 0f, 1f, -1, GlobalScript.creamColor);
		Deaths_own_1.parentUIObject = tile_Deaths_fg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			Deaths_own_1.scale = new Vector3(1.3f, 1.3f, 1.3f);
		}
		Deaths_own_1.positionFromLeft(0.26f);
		this.deaths_enemy = this.text1.addTextInstance(MainBotGunConfig.Name_Sq, 0f, 0f, 1f, -1, GlobalScript.creamColor);
		this.deaths_enemy.parentUIObject = tile_Deaths_fg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			this.deaths_enemy.scale = new Vector3(1.3f, 1.3f, 1.3f);
			this.deaths_enemy.positionFromLeft(0.78f);
		}
		else
		{
			this.deaths_enemy.positionFromLeft(0.815f);
		}
		UITextInstance Deaths_enemy_1_1 = this.text3.addTextInstance(":", 0f, 0f, 1f, -1, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		Deaths_enemy_1_1.parentUIObject = tile_Deaths_fg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			Deaths_enemy_1_1.scale = new Vector3(1.3f, 1.3f, 1.3f);
			Deaths_enemy_1_1.positionFromTopRight(0.15f, 0.24f);
		}
		else
		{
			Deaths_enemy_1_1.positionFromTopRight(-0.085f, 0.22f);
		}
		UITextInstance Deaths_enemy_1 = this.text1.addTextInstance(string.Empty + string.Format("{0:N0}", MainBotGunConfig.Damage_Sq), 0f, 0f, 1f, -1, GlobalScript.creamColor);
		Deaths_enemy_1.parentUIObject = tile_Deaths_fg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			Deaths_enemy_1.scale = new Vector3(1.3f, 1.3f, 1.3f);
			Deaths_enemy_1.positionFromRight(0.28f);
		}
		else
		{
			Deaths_enemy_1.positionFromRight(0.26f);
		}
		// Third stat row (armour), using the health icon at 0.88 scale instead of the fire power
		// icon.
		UISprite tile_Medals_bg = this.Toolkit2.addSprite("Green bar 2.png", 0, 0, -3);
		tile_Medals_bg.parentUIObject = this.leaderBoardBackground;
		if (SceneLoader.DEVICEFACTOR == "_ipad2" || SceneLoader.DEVICEFACTOR == "_ipad3")
		{
			tile_Medals_bg.positionFromTopLeft(0.74f, 0.035f);
			tile_Medals_bg.setSize(this.leaderBoardBackground.width * 0.93f, this.leaderBoardBackground.height * 0.1f);
		}
		else
		{
			tile_Medals_bg.positionFromTopLeft(0.74f, 0.02f);
			tile_Medals_bg.setSize(this.leaderBoardBackground.width * 0.96f, this.leaderBoardBackground.height * 0.11f);
		}
		UISprite tile_Medals_fg = this.Toolkit2.addSprite("Bar_effect_blue_edge.png", 0, 0, 0);
		tile_Medals_fg.setSize(this.leaderBoardBackground.width * 0.93f, tile_Medals_bg.height * 0.9f);
		tile_Medals_fg.parentUIObject = tile_Medals_bg;
		tile_Medals_fg.positionCenter();
		// Last staged delay; after it the remaining armour texts appear with no further wait.
		yield return new WaitForSeconds(1f);
		UITextInstance medals = this.text3.addTextInstance("ARMOUR", 0f, 0f, 1f, -1, GlobalScript.orangeNameColor);
		medals.parentUIObject = tile_Medals_fg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			medals.scale = new Vector3(1.2f, 1.2f, 1.2f);
		}
		medals.positionCenter();
		UISprite Img3 = this.Toolkit2.addSprite("Health Icon.png", 0, 0, -5);
		Img3.color = GlobalScript.creamColor;
		Img3.parentUIObject = tile_Medals_fg;
		Img3.setSize(Img3.width * 0.88f, Img3.height * 0.88f);
		Img3.positionFromLeft(0.33f);
		UISprite Img3_1 = this.Toolkit2.addSprite("Health Icon.png", 0, 0, -5);
		Img3_1.color = GlobalScript.creamColor;
		Img3_1.parentUIObject = tile_Medals_fg;
		Img3_1.setSize(Img3_1.width * 0.88f, Img3_1.height * 0.88f);
		Img3_1.positionFromRight(0.33f);
		this.medals_own = this.text1.addTextInstance(gunconfiguration.Name_Arm, 0f, 0f, 1f, -1, GlobalScript.creamColor);
		this.medals_own.parentUIObject = tile_Medals_fg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			this.medals_own.scale = new Vector3(1.3f, 1.3f, 1.3f);
			this.medals_own.positionFromTopRight(0.26f, 0.8f);
		}
		else
		{
			this.medals_own.positionFromTopRight(0.26f, 0.815f);
		}
		UITextInstance medals_own_1_1 = this.text3.addTextInstance(":", 0f, 0f, 1f, -1, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		medals_own_1_1.parentUIObject = tile_Medals_fg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			medals_own_1_1.scale = new Vector3(1.3f, 1.3f, 1.3f);
			medals_own_1_1.positionFromTopLeft(0.15f, 0.24f);
		}
		else
		{
			medals_own_1_1.positionFromTopLeft(-0.085f, 0.22f);
		}
		UITextInstance medals_own_1 = this.text1.addTextInstance(string.Empty + string.Format("{0:N0}", gunconfiguration.Health_Arm), 0f, 0f, 1f, -1, GlobalScript.creamColor);
		medals_own_1.parentUIObject = tile_Medals_fg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			medals_own_1.scale = new Vector3(1.3f, 1.3f, 1.3f);
		}
		medals_own_1.positionFromLeft(0.26f);
		this.medals_enemy = this.text1.addTextInstance(MainBotGunConfig.Name_Arm, 0f, 0f, 1f, -1, GlobalScript.creamColor);
		this.medals_enemy.parentUIObject = tile_Medals_fg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			this.medals_enemy.scale = new Vector3(1.3f, 1.3f, 1.3f);
			this.medals_enemy.positionFromTopLeft(0.26f, 0.78f);
		}
		else
		{
			this.medals_enemy.positionFromTopLeft(0.26f, 0.815f);
		}
		UITextInstance medals_enemy_2_1 = this.text3.addTextInstance(":", 0f, 0f, 1f, -1, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		medals_enemy_2_1.parentUIObject = tile_Medals_fg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			medals_enemy_2_1.scale = new Vector3(1.3f, 1.3f, 1.3f);
			medals_enemy_2_1.positionFromTopRight(0.15f, 0.24f);
		}
		else
		{
			medals_enemy_2_1.positionFromTopRight(-0.085f, 0.22f);
		}
		UITextInstance medals_enemy_2 = this.text1.addTextInstance(string.Empty + string.Format("{0:N0}", MainBotGunConfig.Health_Arm), 0f, 0f, 1f, -1, GlobalScript.creamColor);
		medals_enemy_2.parentUIObject = tile_Medals_fg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			medals_enemy_2.scale = new Vector3(1.3f, 1.3f, 1.3f);
			medals_enemy_2.positionFromRight(0.28f);
		}
		else
		{
			medals_enemy_2.positionFromRight(0.26f);
		}
		// Layout ends here; Timer keeps running on its own and is what removes the screen.
		yield break;
	}

	/// <summary>
	/// Counts down and then removes the screen. Started 0.2 seconds plus five 1.5-second steps plus
	/// 0.3 seconds before the hide, it hides the screen about 8 seconds after starting and destroys
	/// the object 2 seconds later.
	/// </summary>
	private IEnumerator Timer()
	{
		yield return new WaitForSeconds(0.2f);
		// Also waits for the splash, so the countdown never runs behind it.
		while (SceneLoader.Instance.splash != null)
		{
			yield return 0;
		}
		// Shows 5, 4, 3, 2, 1, each for 1.5 seconds; 0 is never written because the loop exits
		// when count reaches 0.
		int count = 5;
		while (count > 0)
		{
			this.TimerButtonName.text = string.Empty + count;
			yield return new WaitForSeconds(1.5f);
			count--;
		}
		yield return new WaitForSeconds(0.3f);
		// Picture drawing stops before the hide starts, so the OnGUI textures do not stay on
		// screen while the toolkit UI shrinks.
		this._showPic = false;
		// The callback sets the scale to zero after HideUI has handled the transform, so nothing
		// stays visible during the 2-second wait before destruction.
		SceneLoader.Instance.HideUI(base.transform, delegate
		{
			base.transform.localScale = Vector3.zero;
		});
		// The health bar object is turned on before this screen is destroyed.
		HealthBarRect.instance.gameObject.SetActive(true);
		yield return new WaitForSeconds(2f);
		// Destroying the object stops both coroutines and triggers OnDestroy.
		UnityEngine.Object.Destroy(base.gameObject);
		yield break;
	}

	/// <summary>
	/// Runs on any destruction of this object, not only the one at the end of Timer. It requires
	/// StartingCameraMultiPlayer.instance to exist when it runs.
	/// </summary>
	private void OnDestroy()
	{
		StartingCameraMultiPlayer.instance.startCameraAnimation = true;
		InfoScreenMultiScript.instance = null;
	}

	/// <summary>
	/// Records each toolkit's useOutsideTouchControl into kitstouch at the same index and then
	/// forces it on. It must run before enableToolkitTouches, which reads both arrays.
	/// </summary>
	private void disableToolkitTouches()
	{
		// Takes a snapshot of the toolkits that exist now; toolkits created afterwards are not
		// recorded and are not restored.
		this.toolkits = UnityEngine.Object.FindObjectsOfType(typeof(UIToolkit));
		this.kitstouch = new bool[this.toolkits.Length];
		for (int i = 0; i < this.toolkits.Length; i++)
		{
			this.kitstouch[i] = ((UIToolkit)this.toolkits[i]).useOutsideTouchControl;
			((UIToolkit)this.toolkits[i]).useOutsideTouchControl = true;
		}
	}

	/// <summary>
	/// Restores each recorded flag by index. It expects kitstouch and toolkits from an earlier
	/// disableToolkitTouches call, since kitstouch is otherwise null.
	/// </summary>
	private void enableToolkitTouches()
	{
		for (int i = 0; i < this.kitstouch.Length; i++)
		{
			// Skips toolkits that were destroyed after the snapshot, because Unity's object
			// comparison reports them as null.
			if (this.toolkits[i] != null)
			{
				((UIToolkit)this.toolkits[i]).useOutsideTouchControl = this.kitstouch[i];
			}
		}
	}

	/// <summary>
	/// Draws the two profile pictures every GUI pass while _showPic is true, no notification screen
	/// exists, the texture is loaded and its placeholder sprite has been created.
	/// </summary>
	private void OnGUI()
	{
		if (GlobalScript.textureFbOwn != null && this._showPic && !NotificationScreenScript.instance && this.dp_own != null)
		{
			// The rectangle follows the placeholder's x, negated y, width and height, so the
			// texture covers the faded-in sprite; the y is negated because the GUI rectangle
			// counts downward from the top of the screen.
			GUI.DrawTexture(new Rect(this.dp_own.position.x, -this.dp_own.position.y, this.dp_own.width, this.dp_own.height), GlobalScript.textureFbOwn);
		}
		if (GlobalScript.textureFbEnemy != null && this._showPic && !NotificationScreenScript.instance && this.dp_enemy != null)
		{
			GUI.DrawTexture(new Rect(this.dp_enemy.position.x, -this.dp_enemy.position.y, this.dp_enemy.width, this.dp_enemy.height), GlobalScript.textureFbEnemy);
		}
	}
}
