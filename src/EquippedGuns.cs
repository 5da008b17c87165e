/*
 * Builds and runs the equip screen, with a sliding stats window of progress bars, Weapon and
 * Armour tabs, and a bottom row of action buttons. Start builds every widget, calls createButtons,
 * and then hides the screen. hideGameObject(false) shows it again and starts AnimateAll, which
 * picks the category and calls moveInDirection. moveInDirection updates the shared
 * StoreItemProperties.currentItem, chooses which stat rows to show, fills them from the item
 * property tables and slides the window in. Button handlers read each button's userData to decide
 * whether to open the store, the upgrade screen, the profile or leaderboard, or to start a level.
 * Most handlers do nothing while Load_chat.once is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EquippedGuns : StoreItemProperties
{
	/// <summary>
	/// Set in Start and cleared in OnDestroy. ToggleTouches reaches the toolkits through this
	/// reference.
	/// </summary>
	public static EquippedGuns instance = null;

	public float timer;

	public UIToolkit buttonToolkit;

	public UIToolkit textToolkit;

	public UIToolkit commonToolkit;

	private UIText text1;

	private UIText text2;

	private UIText text3;

	public Transform glowPosition;

	public UISprite backg;

	private UISprite alert_buttonBg;

	private UIButton fb_icon;

	private UITextInstance alert_buttonText;

	public GameObject glowType;

	private UIButton leftbutton;

	private UIButton rightbutton;

	private UITextInstance gunnametext;

	private UITextInstance guncounttext;

	private UITextInstance guntext;

	private UITextInstance cashtext;

	public UIButton playbuttonSing;

	public AudioClip sound;

	private LoadingSound loadingSoundRef;

	private UISprite window;

	private UISprite upgradeimage;

	private UISprite cashcoinicon;

	private UISprite frame;

	private UIAnimation windowAnim;

	private UITextInstance upgradetext;

	/// <summary>
	/// Records currentItem after each buttonPressed action. Start uses the gap between it and
	/// currentItem to step back to the recorded category.
	/// </summary>
	public static int startShowItem;

	private Vector3 windowPos;

	private Vector3 upgradePos;

	public GUIText whitedots;

	public GUIText greydot;

	public UIButton upgradebutton;

	public UIButton nextbutton;

	public Color multiplayerColor;

	/// <summary>
	/// buttonnamesM, buttonnamesMIcon and buttonactionM are parallel by index for the five-button
	/// multiplayer bar. The icon names get ".png" appended where they are used.
	/// </summary>
	private string[] buttonnamesM = new string[5] { "SWITCH", "SHOP", "PROFILE", "LEADERBOARD", "NEXT" };

	private string[] buttonnamesMIcon = new string[5] { "Switch", "SHOP", "Profile", "Leaderboard", "nextarrow" };

	/// <summary>
	/// buttonnamesS, buttonnamesSIconStore and buttonactionS are parallel by index for the
	/// three-button bar in createButtons. These icon names already carry ".png".
	/// </summary>
	public string[] buttonnamesS = new string[3] { "SWITCH", "SHOP", "NEXT" };

	public string[] buttonnamesSIconStore = new string[3] { "Switch.png", "SHOP.png", "nextarrow.png" };

	private EquippedGunsModes[] buttonactionS = new EquippedGunsModes[3]
	{
		EquippedGunsModes.SwitchWeapon,
		EquippedGunsModes.Armoury,
		EquippedGunsModes.Next
	};

	private EquippedGunsModes[] buttonactionM = new EquippedGunsModes[5]
	{
		EquippedGunsModes.SwitchWeapon,
		EquippedGunsModes.Armoury,
		EquippedGunsModes.Profile,
		EquippedGunsModes.Leaderboard,
		EquippedGunsModes.Next
	};

	/// <summary>
	/// Holds each category's selected grid index plus one. moveInDirection subtracts one before
	/// giving it to the showcase. Start fills entries 0 to 2, hideGameObject overwrites entries 0
	/// to 3 and 5, and entry 4 keeps its initial 1 unless set elsewhere.
	/// </summary>
	private int[] itemcount = new int[6] { 1, 1, 1, 1, 1, 1 };

	private string[] itemtypes = new string[3] { "ASSAULT RIFLE", "SNIPER RIFLE", "ROCKET LAUNCHER" };

	private CameraTargets[] camtargets = new CameraTargets[3]
	{
		CameraTargets.Gun,
		CameraTargets.Sniper,
		CameraTargets.Launcher
	};

	private UIButton weaponButtonSelected;

	private UIButton firstButton;

	private UISprite windowWeapon;

	private UISprite windowArmour;

	private Vector3 winWeaponPos;

	private Vector3 winArmourPos;

	private GameObject BowBg;

	/// <summary>
	/// Category chosen through the tabs. The value 1 means the Armour tab, and any other value
	/// comes from the single-player weapon or multiplayer type.
	/// </summary>
	private int equipCurrentItem;

	private UIVerticalLayout hStats;

	public UISprite[] frameBars;

	/// <summary>
	/// Set per device type in Start. barScaleFactor scales each progress bar's height, and the two
	/// position factors offset the bar inside its background.
	/// </summary>
	private float barScaleFactor = 1f;

	private float barPosFactorX = 1f;

	private float barPosFactorY;

	private UISprite bgSingle;

	private UISprite bgMulti;

	private Vector3 bgSinglePos;

	private Vector3 bgMultiPos;

	private UISprite[] ButnIcons = new UISprite[5];

	private UITextInstance[] butnLables = new UITextInstance[5];

	private UIButton[] butn = new UIButton[5];

	/// <summary>
	/// numberTostart and numberOfBarsToDraw give the range of stat rows currently shown.
	/// RefreshProgressBars sets them, and moveInDirection loops over that same range.
	/// </summary>
	private int numberTostart;

	private int dotwidth;

	private int totaldotswidth;

	private int numberOfBarsToDraw = 5;

	/// <summary>
	/// Clears the outside-touch flag that hideGameObject(true) sets on the button toolkit, each
	/// time the object becomes active.
	/// </summary>
	private void OnEnable()
	{
		buttonToolkit.useOutsideTouchControl = false;
	}

	private void Start()
	{
		instance = this;
		base.Start();
		// Stores the selection grid indices one-based, so moveInDirection can subtract one to get
		// the showcase index.
		itemcount[0] = GlobalScript.selectionGridAssaultInt + 1;
		itemcount[1] = GlobalScript.selectionGridSniperInt + 1;
		itemcount[2] = GlobalScript.selectionGridRocketInt + 1;
		text1 = new UIText(textToolkit, "Go_24", "Go_24.png");
		text2 = new UIText(textToolkit, "Tall_24", "Tall_24.png");
		text3 = new UIText(textToolkit, "Go_32", "Go_32.png");
		text2.letterGapControl = 1.2f;
		// Widens the letter gap for the four listed DEVICEFACTOR values, which also get larger
		// text scales further down.
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			text3.letterGapControl = 1.07f;
			text1.letterGapControl = 1.07f;
		}
		// Start needs an object named "SoundAnima" that has a LoadingSound component, or this
		// lookup throws.
		loadingSoundRef = GameObject.Find("SoundAnima").GetComponent<LoadingSound>();
		// This hidden bar sprite serves only as a size reference. For example, a width of 400
		// gives num = 400 × 0.9 × 0.724 = 260.64, and the window below is 1.4 times that, about
		// 364.9 wide.
		UISprite uISprite = commonToolkit.addSprite("UI_Bar_BG.png");
		float num = uISprite.width * 0.9f * 0.724f;
		uISprite.setSize(uISprite.width * 0.98f, uISprite.height * 1.5f);
		uISprite.hidden = true;
		// Window height defaults to 78% of screen height, so a screen 768 high gives 599.04. The
		// phone device types lower the share to 72% or 74%.
		float p_totalHeight = (float)Screen.height * 0.78f;
		switch (SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Ipad:
			barScaleFactor = 0.93f;
			barPosFactorX = 1f;
			barPosFactorY = 0.005f;
			break;
		case DeviceResolutionType.IpadRetina:
			barScaleFactor = 0.9f;
			barPosFactorX = 0.7f;
			barPosFactorY = 0.005f;
			break;
		case DeviceResolutionType.Iphone:
			p_totalHeight = (float)Screen.height * 0.74f;
			barScaleFactor = 0.9f;
			barPosFactorX = 0.65f;
			barPosFactorY = 0.008f;
			break;
		case DeviceResolutionType.IphoneWide:
			p_totalHeight = (float)Screen.height * 0.72f;
			if (SceneLoader.androidLowerDevice)
			{
				p_totalHeight = (float)Screen.height * 0.74f;
			}
			barScaleFactor = 0.9f;
			barPosFactorX = 0.65f;
			barPosFactorY = 0.009f;
			break;
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			p_totalHeight = (float)Screen.height * 0.72f;
			if (SceneLoader.androidLowerDevice)
			{
				p_totalHeight = (float)Screen.height * 0.74f;
			}
			barScaleFactor = 0.9f;
			barPosFactorX = 0.6f;
			barPosFactorY = 0.009f;
			break;
		}
		window = commonToolkit.createBackground("WindowEquip.png", num * 1.4f, p_totalHeight);
		// Row spacing for the stats layout is 10% of the reference width by default, 23% on the
		// Ipad types and 13% on the wide phone types.
		int p_padding = (int)((float)uISprite.width * 0.1f);
		switch (SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Ipad:
		case DeviceResolutionType.IpadRetina:
			p_padding = (int)((float)uISprite.width * 0.23f);
			window.positionFromTopRight(0.082f, 2f / (float)Screen.width);
			break;
		case DeviceResolutionType.Iphone:
			window.positionFromTopRight(0.1f, 2f / (float)Screen.width);
			break;
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			p_padding = (int)((float)uISprite.width * 0.13f);
			window.positionFromTopRight(0.11f, 2f / (float)Screen.width);
			break;
		default:
			window.positionFromTopRight(0.12f);
			break;
		}
		hStats = new UIVerticalLayout(p_padding);
		gunstats = new UIProgressBar[totalItems];
		statstext = new UITextInstance[totalItems];
		statsdigit = new UITextInstance[totalItems];
		frameBars = new UISprite[totalItems];
		// Builds one row per stat. A transparent frame sprite is the parent of the icon, name
		// text, value text, background bar and progress bar. Every row goes into hStats here, and
		// RefreshProgressBars later rebuilds the layout with only a subset.
		for (int i = 0; i < totalItems; i++)
		{
			UISprite sprite = commonToolkit.addSprite("UI_Bar_BG.png");
			sprite.setSize(sprite.width * 0.98f * 0.724f, sprite.height * 1.5f);
			sprite.color = new Color(0f, 0f, 0f, 0f);
			UISprite uISprite2 = commonToolkit.addSprite(statsS[i] + ".png");
			uISprite2.setSize(uISprite2.width * 0.7f, uISprite2.height * 0.7f);
			uISprite2.parentUIObject = sprite;
			uISprite2.color = GlobalScript.creamColor;
			uISprite2.positionFromLeft(1.05f);
			// Only the icons at index 1 and 2 are rotated 45 degrees.
			if (i == 1 || i == 2)
			{
				uISprite2.eulerAngles = new Vector3(0f, 0f, 45f);
			}
			// The text scale depends on DEVICEFACTOR: 0.9 for "_iphone4", 0.8 for the other three
			// listed values, and 0.7 for everything else.
			if (SceneLoader.DEVICEFACTOR == "_iphone4")
			{
				statstext[i] = text3.addTextInstance(statsSName[i], 0f, 0f, 0.9f);
			}
			else if (SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
			{
				statstext[i] = text3.addTextInstance(statsSName[i], 0f, 0f, 0.8f);
			}
			else
			{
				statstext[i] = text3.addTextInstance(statsSName[i], 0f, 0f, 0.7f);
			}
			statstext[i].parentUIObject = sprite;
			statstext[i].positionFromTopLeft(-0.5f, 0.01f);
			statstext[i].color = GlobalScript.creamColor;
			if (SceneLoader.DEVICEFACTOR == "_iphone4")
			{
				statsdigit[i] = text3.addTextInstance("0", 0f, 0f, 0.9f);
			}
			else if (SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
			{
				statsdigit[i] = text3.addTextInstance("0", 0f, 0f, 0.8f);
			}
			else
			{
				statsdigit[i] = text3.addTextInstance("0", 0f, 0f, 0.7f);
			}
			statsdigit[i].parentUIObject = sprite;
			statsdigit[i].positionFromTopRight(-0.5f);
			statsdigit[i].color = GlobalScript.creamColor;
			UISprite uISprite3 = commonToolkit.addSprite("UI_Bar_BG.png");
			uISprite3.setSize(uISprite3.width * 0.98f * 0.724f, uISprite3.height * 0.9f);
			uISprite3.parentUIObject = sprite;
			uISprite3.positionFromBottomLeft(0.05f);
			UIProgressBar uIProgressBar = UIProgressBar.create(commonToolkit, "Health.png");
			// The bar matches its background's width, and setOriginalWidth records that full width
			// so the value can scale it. The value starts at 0 until moveInDirection fills it.
			uIProgressBar.setSize(uISprite3.width, uISprite3.height * barScaleFactor);
			uIProgressBar.setOriginalWidth(uISprite3.width);
			uIProgressBar.parentUIObject = sprite;
			uIProgressBar.positionFromBottomLeft(0.11f * barPosFactorX, barPosFactorY);
			uIProgressBar.resizeTextureOnChange = true;
			uIProgressBar.value = 0f;
			gunstats[i] = uIProgressBar;
			frameBars[i] = sprite;
			hStats.addChild(frameBars[i]);
		}
		// The layout is sized to its rows before being parented to the window and placed near the
		// window top. RefreshProgressBars repeats these same three steps.
		hStats.matchSizeToContentSize();
		hStats.parentUIObject = window;
		IPositionablePositioningExtensions.positionFromTop(hStats, 0.195f, -0.075f);
		UISprite uISprite4 = commonToolkit.addSprite("Bar_glow.png");
		// Glow width is the window width × 1.008 minus 12 pixels scaled to a 1024-wide reference.
		// On a screen 2048 wide that subtracts 24.
		uISprite4.setSize((float)window.width * 1.008f - 12f * (float)Screen.width / 1024f, uISprite4.height);
		uISprite4.parentUIObject = window;
		IPositionablePositioningExtensions.positionFromTop(uISprite4, 0.01f, -0.0046f);
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			gunnametext = text3.addTextInstance("Gun Name\nSomething", 0f, 0f, 1.2f);
		}
		else
		{
			gunnametext = text3.addTextInstance("Gun Name\nSomething", 0f, 0f, 1f);
		}
		gunnametext.parentUIObject = window;
		gunnametext.positionFromTop(0.035f);
		gunnametext.color = GlobalScript.orangeColor;
		// Rest position of the window. hideGameObject parks the window one screen width to its
		// right, and moveInDirection animates it back here.
		windowPos = window.position;
		float p_yFactor = 0.16f;
		switch (SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Ipad:
		case DeviceResolutionType.IpadRetina:
			p_yFactor = 0.23f;
			break;
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			p_yFactor = 0.19f;
			break;
		}
		// userData 1 sends presses to the upgrade branch of buttonPressed; ForceUpgrade relies on
		// this value.
		upgradebutton = UIButton.create(buttonToolkit, "Upgrade button.png", "Upgrade button.png", 0, 0, -1);
		upgradebutton.showScaleAnim = true;
		upgradebutton.parentUIObject = window;
		upgradebutton.positionFromBottom(0.03f);
		upgradebutton.touchDownSound = sound;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			upgradetext = text3.addTextInstance("UPGRADE", 0f, 0f, 1.2f);
		}
		else
		{
			upgradetext = text3.addTextInstance("UPGRADE", 0f, 0f, 1f);
		}
		upgradebutton.label = upgradetext;
		// The label is centred while parented to the button and then reparented to the window.
		upgradetext.parentUIObject = upgradebutton;
		IPositionablePositioningExtensions.positionCenter(upgradetext);
		upgradetext.parentUIObject = window;
		upgradetext.color = GlobalScript.creamColor;
		upgradebutton.userData = 1;
		upgradebutton.onTouchUpInside += buttonPressed;
		createButtons();
		// The Weapon tab starts selected. The selected tab is kept disabled and highlighted so it
		// cannot be pressed again, and WeaponArmourButtonClicked moves these flags between tabs.
		UIButton uIButton = UIButton.create(buttonToolkit, "Weapon button.png", "Weapon button pressed.png");
		uIButton.positionFromTopLeft(0.09f, 0.193f);
		uIButton.Name = "Weapon";
		uIButton.touchDownSound = sound;
		uIButton.onTouchUpInside += WeaponArmourButtonClicked;
		uIButton.userData = 0;
		weaponButtonSelected = uIButton;
		firstButton = uIButton;
		weaponButtonSelected.disabled = true;
		weaponButtonSelected.highlighted = true;
		UITextInstance uITextInstance = text1.addTextInstance("WEAPON");
		uITextInstance.parentUIObject = uIButton;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			uITextInstance.scale = new Vector3(1.2f, 1.2f, 1.2f);
		}
		else
		{
			uITextInstance.scale = new Vector3(1f, 1f, 1f);
		}
		uITextInstance.positionCenter();
		uITextInstance.color = GlobalScript.creamColor;
		UIButton uIButton2 = UIButton.create(buttonToolkit, "Armour button.png", "Armour button pressed.png");
		uIButton2.positionFromTopLeft(0.09f, 0.347f);
		uIButton.userData = 1;
		uIButton2.Name = "Armour";
		uIButton2.touchDownSound = sound;
		uIButton2.onTouchUpInside += WeaponArmourButtonClicked;
		// The phone device types move both tabs slightly down and right, replacing the positions
		// set above.
		switch (SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			IPositionablePositioningExtensions.positionFromTopLeft(uIButton, 0.12f, 0.213f);
			IPositionablePositioningExtensions.positionFromTopLeft(uIButton2, 0.12f, 0.367f);
			break;
		}
		UITextInstance uITextInstance2 = text1.addTextInstance("ARMOUR");
		uITextInstance2.parentUIObject = uIButton2;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			uITextInstance2.scale = new Vector3(1.2f, 1.2f, 1.2f);
			uITextInstance2.positionFromCenter(-0.02f, -0.07f);
		}
		else
		{
			uITextInstance2.scale = new Vector3(1f, 1f, 1f);
			uITextInstance2.positionCenter();
		}
		uITextInstance2.color = GlobalScript.creamColor;
		// Steps back toward startShowItem in a single call. moveInDirection drops any move that
		// lands outside 0 to 4. For example, currentItem 3 and startShowItem 0 give a step of -3,
		// which lands on 0.
		if (currentItem > 2)
		{
			moveInDirection(startShowItem - currentItem);
		}
		// createButtons must run before this hideGameObject call, because hideGameObject uses
		// glowType, which createButtons creates. The screen stays hidden until
		// hideGameObject(false).
		UnityEngine.Object.Instantiate((GameObject)Resources.Load("UpperHeader"));
		hideGameObject(true);
	}

	/// <summary>
	/// Builds the single-player bottom bar from the hidden reference sprite backg, whose width sets
	/// each of the three buttons. It also builds the square side buttons and the glow effect on the
	/// shop button.
	/// </summary>
	public void createButtons()
	{
		backg = buttonToolkit.addSprite("profile button.png");
		backg.hidden = true;
		backg.setSize(backg.width * 1f, backg.height);
		bgSingle = commonToolkit.createBackground("White.png", Screen.width, (float)backg.height * 1.1f, GlobalScript.buttonBgColor, 2);
		bgSingle.positionFromBottom(0f);
		bgSinglePos = bgSingle.position;
		int p_padding = (int)((float)backg.width * 0.02f);
		switch (SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Ipad:
		case DeviceResolutionType.IpadRetina:
			p_padding = (int)((float)backg.width * 0.02f);
			break;
		case DeviceResolutionType.Iphone:
			p_padding = (int)((float)backg.width * 0.02f);
			break;
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			p_padding = (int)((float)backg.width * 0.2f);
			// On the wide phone types the reference is widened by 10%, which widens all three bar
			// buttons.
			backg.setSize(backg.width * 1.1f, backg.height);
			break;
		}
		// Spaces three buttons evenly across the screen, with four gaps. For example, a screen
		// 1024 wide with buttons 200 wide gives (1024 − 600) / 4 = 106.
		p_padding = (int)((float)Screen.width - (float)backg.width * 3f) / 4;
		UIHorizontalLayout uIHorizontalLayout = new UIHorizontalLayout(p_padding);
		for (int i = 0; i < 3; i++)
		{
			UIButton uIButton;
			if (i != 2)
			{
				uIButton = UIButton.create(buttonToolkit, "brown button.png", "brown button.png");
			}
			else
			{
				uIButton = UIButton.create(buttonToolkit, "profile button.png", "profile button.png");
			}
			uIButton.setSize(backg.width, uIButton.height);
			uIButton.onTouchUpInside += lowerpanelButtonPressed;
			uIButton.showScaleAnim = true;
			// The mode enum stored here is cast back in lowerpanelButtonPressed to pick the
			// action.
			uIButton.userData = buttonactionS[i];
			string text = buttonnamesSIconStore[i];
			if (i == 2)
			{
				playbuttonSing = uIButton;
			}
			// Only the shop button (index 1) gets a glow. The prefab sits under a new glowType
			// parent, its layer is set to "menu3" on every descendant, and it stays inactive until
			// shown.
			if (i == 1)
			{
				glowType = new GameObject();
				glowType.transform.parent = base.gameObject.transform;
				GameObject gameObject = UnityEngine.Object.Instantiate(Resources.Load("GlowButtons/GlowButton1"), glowPosition.position, glowPosition.rotation) as GameObject;
				gameObject.transform.parent = glowType.transform;
				gameObject.transform.localPosition = new Vector3(4.96f, 1.458f, 25f);
				gameObject.transform.localScale = new Vector3(-0.5f, 0.5f, 0.5f);
				gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0f, 90f, 0f));
				setLayer(gameObject, LayerMask.NameToLayer("menu3"));
				glowType.SetActive(false);
				switch (SceneLoader.Device_Type)
				{
				case DeviceResolutionType.Iphone:
					gameObject.transform.localPosition = new Vector3(4.96f, 1.462f, 25f);
					gameObject.transform.localScale = new Vector3(-0.58f, 0.6f, 0.5f);
					break;
				case DeviceResolutionType.IphoneWide:
					gameObject.transform.localPosition = new Vector3(4.96f, 1.465f, 25f);
					gameObject.transform.localScale = new Vector3(-0.68f, 0.66f, 0.5f);
					if (SceneLoader.SUB_DEVICEFACTOR == "_tizen1.6")
					{
						gameObject.transform.localPosition = new Vector3(4.96f, 1.464f, 25f);
						gameObject.transform.localScale = new Vector3(-0.64f, 0.62f, 0.5f);
					}
					break;
				case DeviceResolutionType.Iphone6:
				case DeviceResolutionType.Iphone6p:
					gameObject.transform.localPosition = new Vector3(4.96f, 1.465f, 25f);
					gameObject.transform.localScale = new Vector3(-0.68f, 0.66f, 0.5f);
					break;
				}
				// A 1024 × 600 screen overrides whatever the device switch set, because this check
				// runs after the switch.
				if (Screen.width == 1024 && Screen.height == 600)
				{
					gameObject.transform.localPosition = new Vector3(4.96f, 1.464f, 25f);
					gameObject.transform.localScale = new Vector3(-0.65f, 0.65f, 0.5f);
				}
			}
			UISprite uISprite = commonToolkit.addSprite(text, 0, 0, -3);
			uISprite.parentUIObject = uIButton;
			uISprite.setSize(uISprite.width * 0.9f, uISprite.height * 0.9f);
			uISprite.positionFromBottom(0.14f);
			uISprite.color = GlobalScript.creamColor;
			UITextInstance uITextInstance = text3.addTextInstance(buttonnamesS[i]);
			uITextInstance.color = GlobalScript.creamColor;
			uITextInstance.parentUIObject = uIButton;
			if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
			{
				uITextInstance.scale = new Vector3(1.2f, 1.2f, 1.2f);
				uITextInstance.positionFromTop(0.2f, -0.11f);
			}
			uITextInstance.positionFromTop(0.2f);
			uIHorizontalLayout.addChild(uIButton);
			// The third button is stored in both playbuttonSing and nextbutton.
			if (i == 2)
			{
				nextbutton = uIButton;
			}
			butn[i] = uIButton;
			ButnIcons[i] = uISprite;
			butnLables[i] = uITextInstance;
		}
		uIHorizontalLayout.matchSizeToContentSize();
		uIHorizontalLayout.parentUIObject = bgSingle;
		uIHorizontalLayout.positionCenter();
		// The profile and leaderboard square buttons use this screen's handler. The button holding
		// fb_icon sends its presses to BIOMenu.instance, so BIOMenu.instance must already exist.
		UIButton uIButton2 = UIButton.create(buttonToolkit, "square_button.png", "square_button.png");
		uIButton2.setSize(uIButton2.width * 0.85f, uIButton2.height * 0.85f);
		uIButton2.onTouchUpInside += lowerpanelButtonPressed;
		uIButton2.showScaleAnim = true;
		uIButton2.userData = EquippedGunsModes.Profile;
		uIButton2.positionFromTopLeft(0.1f, 0.015f);
		UISprite uISprite2 = commonToolkit.addSprite("Profile.png", 0, 0, -2);
		uISprite2.parentUIObject = uIButton2;
		uISprite2.setSize(uISprite2.width * 0.85f, uISprite2.height * 0.85f);
		uISprite2.positionCenter();
		uISprite2.color = GlobalScript.creamColor;
		UIButton uIButton3 = UIButton.create(buttonToolkit, "square_button.png", "square_button.png");
		uIButton3.setSize(uIButton3.width * 0.85f, uIButton3.height * 0.85f);
		uIButton3.onTouchUpInside += lowerpanelButtonPressed;
		uIButton3.showScaleAnim = true;
		uIButton3.userData = EquippedGunsModes.Leaderboard;
		uIButton3.positionFromTopLeft(0.25f, 0.015f);
		UISprite uISprite3 = commonToolkit.addSprite("Leaderboard.png", 0, 0, -2);
		uISprite3.parentUIObject = uIButton3;
		uISprite3.setSize(uISprite3.width * 0.85f, uISprite3.height * 0.85f);
		uISprite3.positionCenter();
		uISprite3.color = GlobalScript.creamColor;
		UIButton uIButton4 = UIButton.create(buttonToolkit, "square_button.png", "square_button.png");
		uIButton4.setSize(uIButton4.width * 0.85f, uIButton4.height * 0.85f);
		uIButton4.onTouchUpInside += BIOMenu.instance.lowerpanelButtonPressed;
		uIButton4.showScaleAnim = true;
		uIButton4.userData = 5;
		uIButton4.positionFromBottomLeft(0.35f, 0.015f);
		fb_icon = UIButton.create(commonToolkit, "facebook icon.png", "facebook icon.png", 0, 0, -2);
		fb_icon.userData = 5;
		fb_icon.color = GlobalScript.creamColor;
		fb_icon.setSize(fb_icon.width, fb_icon.height);
		fb_icon.parentUIObject = uIButton4;
		fb_icon.positionCenter();
		// The alert badge and its text start hidden and empty; this file never shows them.
		alert_buttonBg = commonToolkit.addSprite("Message alert icon.png");
		alert_buttonBg.setSize(alert_buttonBg.width * 0.8f, alert_buttonBg.height * 0.8f);
		alert_buttonBg.parentUIObject = fb_icon;
		alert_buttonBg.positionFromTopRight(-0.15f, -0.35f);
		alert_buttonBg.hidden = true;
		alert_buttonText = text2.addTextInstance(string.Empty, 0f, 0f, 0.8f);
		alert_buttonText.color = GlobalScript.creamColor;
		alert_buttonText.parentUIObject = alert_buttonBg;
		alert_buttonText.positionFromCenter(-0.02f, -0.043f);
		alert_buttonText.hidden = true;
		fb_icon.showScaleAnim = true;
		UIButton uIButton5 = UIButton.create(buttonToolkit, "square_button.png", "square_button.png", 0, 0, 3);
		uIButton5.showScaleAnim = true;
		uIButton5.setSize(uIButton5.width * 0.85f, uIButton5.height * 0.85f);
		uIButton5.positionFromBottomLeft(0.195f, 0.015f);
		// The chat button gets a name but no touch handler here.
		uIButton5.setName("chat");
		UISprite uISprite4 = commonToolkit.addSprite("chat.png", 0, 0, -2);
		uISprite4.setSize(uISprite4.width * 0.85f, uISprite4.height * 0.85f);
		uISprite4.parentUIObject = uIButton5;
		uISprite4.positionCenter();
		uISprite4.color = GlobalScript.creamColor;
		// On the phone device types all four square buttons are moved further down the left edge.
		switch (SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			IPositionablePositioningExtensions.positionFromTopLeft(uIButton2, 0.18f, 0.015f);
			IPositionablePositioningExtensions.positionFromTopLeft(uIButton3, 0.34f, 0.015f);
			IPositionablePositioningExtensions.positionFromBottomLeft(uIButton4, 0.39f, 0.015f);
			IPositionablePositioningExtensions.positionFromBottomLeft(uIButton5, 0.22f, 0.015f);
			break;
		}
	}

	/// <summary>
	/// Waits 1.5 s and then turns the glow on only if the recommendation screen's object is not
	/// active in the hierarchy. This requires WeaponReccomend.instance to exist.
	/// </summary>
	public IEnumerator showGlowEffect()
	{
		UnityEngine.Debug.Log("equiiped guns shine effect******");
		yield return new WaitForSeconds(1.5f);
		if (!WeaponReccomend.instance.gameObject.activeInHierarchy)
		{
			glowType.SetActive(true);
		}
	}

	/// <summary>
	/// Builds the five-button multiplayer bar, with each button at 80% of the reference width. The
	/// standalone fb_icon sends its presses to BIOMenu.instance.
	/// </summary>
	public void createButtonsMultiPlayer()
	{
		UISprite uISprite = buttonToolkit.addSprite("profile button.png");
		uISprite.setSize(uISprite.width * 0.8f, uISprite.height);
		uISprite.hidden = true;
		bgMulti = commonToolkit.createBackground("White.png", Screen.width, (float)uISprite.height * 1.1f, GlobalScript.buttonBgColor);
		bgMulti.positionFromBottom(0f);
		bgMultiPos = bgMulti.position;
		int p_padding = (int)((float)uISprite.width * 0.02f);
		switch (SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Ipad:
		case DeviceResolutionType.IpadRetina:
			p_padding = (int)((float)uISprite.width * 0.02f);
			break;
		case DeviceResolutionType.Iphone:
			p_padding = (int)((float)uISprite.width * 0.02f);
			break;
		case DeviceResolutionType.IphoneWide:
			p_padding = (int)((float)uISprite.width * 0.2f);
			break;
		case DeviceResolutionType.Iphone6:
			p_padding = (int)((float)uISprite.width * 0.2f);
			break;
		case DeviceResolutionType.Iphone6p:
			p_padding = (int)((float)uISprite.width * 0.2f);
			break;
		}
		// Spaces five buttons evenly, with six gaps. For example, a screen 1024 wide with buttons
		// 160 wide gives (1024 − 800) / 6 = 37 after integer division.
		p_padding = (int)((float)Screen.width - (float)uISprite.width * 5f) / 6;
		UIHorizontalLayout uIHorizontalLayout = new UIHorizontalLayout(p_padding);
		fb_icon = UIButton.create(commonToolkit, "facebook icon.png", "facebook icon.png");
		fb_icon.userData = 5;
		fb_icon.color = GlobalScript.creamColor;
		fb_icon.setSize(fb_icon.width, fb_icon.height);
		fb_icon.positionFromBottomLeft(0.3f, 0.015f);
		fb_icon.onTouchUpInside += BIOMenu.instance.lowerpanelButtonPressed;
		alert_buttonBg = commonToolkit.addSprite("Message alert icon.png");
		alert_buttonBg.setSize(alert_buttonBg.width * 0.8f, alert_buttonBg.height * 0.8f);
		alert_buttonBg.parentUIObject = fb_icon;
		alert_buttonBg.positionFromTopRight(-0.15f, -0.35f);
		alert_buttonBg.hidden = true;
		alert_buttonText = text2.addTextInstance(string.Empty, 0f, 0f, 0.8f);
		alert_buttonText.color = GlobalScript.creamColor;
		alert_buttonText.parentUIObject = alert_buttonBg;
		alert_buttonText.positionFromCenter(-0.02f, -0.043f);
		alert_buttonText.hidden = true;
		fb_icon.showScaleAnim = true;
		for (int i = 0; i < 5; i++)
		{
			UIButton uIButton;
			if (i != 4)
			{
				uIButton = UIButton.create(buttonToolkit, "brown button.png", "brown button.png");
			}
			else
			{
				uIButton = UIButton.create(buttonToolkit, "profile button.png", "profile button.png");
			}
			uIButton.setSize(uIButton.width * 0.8f, uIButton.height);
			uIButton.onTouchUpInside += lowerpanelButtonPressed;
			uIButton.showScaleAnim = true;
			uIButton.userData = buttonactionM[i];
			UISprite uISprite2 = commonToolkit.addSprite(buttonnamesMIcon[i] + ".png");
			uISprite2.parentUIObject = uIButton;
			uISprite2.setSize(uISprite2.width * 0.9f, uISprite2.height * 0.9f);
			uISprite2.positionFromBottom(0.12f);
			UITextInstance uITextInstance = text3.addTextInstance(buttonnamesM[i]);
			uITextInstance.color = GlobalScript.creamColor;
			uITextInstance.parentUIObject = uIButton;
			uITextInstance.positionFromTop(0.2f);
			uIHorizontalLayout.addChild(uIButton);
			if (i == 4)
			{
				nextbutton = uIButton;
			}
			butn[i] = uIButton;
			ButnIcons[i] = uISprite2;
			butnLables[i] = uITextInstance;
		}
		uIHorizontalLayout.matchSizeToContentSize();
		uIHorizontalLayout.parentUIObject = bgMulti;
		uIHorizontalLayout.positionCenter();
	}

	private void UpdateButtonlabels()
	{
	}

	/// <summary>
	/// SetActive runs before any StartCoroutine call because Unity cannot start coroutines on an
	/// inactive object. When hiding, the outside-touch flags are set on both toolkits.
	/// </summary>
	public void hideGameObject(bool hide, bool firstTime = false)
	{
		buttonToolkit.useOutsideTouchControl = hide;
		commonToolkit.useOutsideTouchControl = hide;
		base.gameObject.SetActive(!hide);
		StopCoroutine(showGlowEffect());
		glowType.SetActive(false);
		if (!hide)
		{
			StartCoroutine(showGlowEffect());
			glowType.SetActive(true);
			if (Load_chat.instance != null)
			{
				Load_chat.instance.gameObject.SetActive(true);
				Load_chat.forceClose = false;
			}
			UpperHeader.prevMenuFlowScreen = MenuFlowScreens.EquippedItems;
			UpperHeader.menuFlowScreen = MenuFlowScreens.EquippedItems;
			// Parks the window one screen width to the right so that moveInDirection can slide it
			// back in.
			window.position = windowPos + Vector3.right * Screen.width;
			// Refreshes entries 0 to 3 and 5 from the grid selections each time the screen is
			// shown.
			itemcount[0] = GlobalScript.selectionGridBowInt + 1;
			itemcount[1] = GlobalScript.selectionGridArmorInt + 1;
			itemcount[2] = GlobalScript.selectionGridSpearInt + 1;
			itemcount[3] = GlobalScript.selectionGridCatapultInt + 1;
			itemcount[5] = GlobalScript.selectionGridSquadInt + 1;
			StartCoroutine(AnimateAll(firstTime));
		}
		else
		{
			StopCoroutine(showGlowEffect());
			glowType.SetActive(false);
		}
	}

	/// <summary>
	/// Waits one frame after activation before choosing the category. Unless the Armour tab is
	/// active, it takes the category from the single-player weapon or the multiplayer type.
	/// </summary>
	private IEnumerator AnimateAll(bool firstTime)
	{
		yield return null;
		if (equipCurrentItem != 1)
		{
			equipCurrentItem = ((BIOMenu.gameType == GameType.SinglePlayer) ? (int)PlayGameType.singlePlayWeapon : (int)PlayGameType.multiPlayType);
		}
		UpdateStorePosition.instance.MoveObjectTo(equipCurrentItem);
		StoreItemProperties.currentItem = equipCurrentItem;
		BIOMenu.instance.ToggleBowVisibility(true, equipCurrentItem);
		// moveInDirection(0) redraws the current category without moving, as long as currentItem
		// is within 0 to 4.
		if (!firstTime)
		{
			moveInDirection(0);
		}
		// The tutorial flag defaults to true when no value is stored.
		if (AppPrefsNew.GetBool("IsStartingTut", true) && TutorialSteps.instance != null && MenuTutorial.instance != null)
		{
			MenuTutorial.instance.levelSelected = true;
		}
	}

	/// <summary>
	/// Moves from the current category to the chosen tab one step at a time. For the Weapon tab
	/// with equipCurrentItem 3, the sign is (3 − 1) / 2 = 1, and moveInDirection(1) runs twice,
	/// taking currentItem from 1 to 3.
	/// </summary>
	private void WeaponArmourButtonClicked(UIButton sender)
	{
		if (!Load_chat.once)
		{
			weaponButtonSelected.highlighted = false;
			weaponButtonSelected.disabled = false;
			weaponButtonSelected = sender;
			weaponButtonSelected.disabled = true;
			weaponButtonSelected.highlighted = true;
			if (sender.Name == "Weapon")
			{
				equipCurrentItem = ((BIOMenu.gameType == GameType.SinglePlayer) ? (int)PlayGameType.singlePlayWeapon : (int)PlayGameType.multiPlayType);
				int num = (equipCurrentItem - 1) / Mathf.Abs(equipCurrentItem - 1);
				UpdateStorePosition.instance.MoveObjectTo(equipCurrentItem);
				for (int i = 0; i < Mathf.Abs(equipCurrentItem - 1); i++)
				{
					moveInDirection(num);
				}
			}
			else if (sender.Name == "Armour")
			{
				// Steps back toward category 1. For example, equipCurrentItem 3 gives a sign of (1
				// − 3) / 2 = -1 and two steps.
				int num2 = (1 - equipCurrentItem) / Mathf.Abs(1 - equipCurrentItem);
				UpdateStorePosition.instance.MoveObjectTo(1);
				for (int j = 0; j < Mathf.Abs(1 - equipCurrentItem); j++)
				{
					moveInDirection(num2);
				}
				equipCurrentItem = 1;
			}
		}
	}

	/// <summary>
	/// Hides every stat row (empty text, zero scale) and removes it from the layout. It then
	/// re-adds only the rows for currentItem and restores the parent captured at the start.
	/// </summary>
	private void RefreshProgressBars()
	{
		UIObject parent = hStats.parentUIObject;
		for (int i = 0; i < totalItems; i++)
		{
			statstext[i].text = string.Empty;
			statsdigit[i].text = string.Empty;
			frameBars[i].scale = Vector3.zero;
			hStats.removeChild(frameBars[i], false);
		}
		// Row ranges by category are 0 to 3 for 0, row 4 for 1, rows 0 to 1 for 2, 3 and 5, and
		// none for 4. Any other value keeps the previous range.
		switch (currentItem)
		{
		case 0:
			numberOfBarsToDraw = 4;
			numberTostart = 0;
			break;
		case 1:
			numberOfBarsToDraw = 1;
			numberTostart = 4;
			break;
		case 2:
			numberOfBarsToDraw = 2;
			numberTostart = 0;
			break;
		case 3:
			numberOfBarsToDraw = 2;
			numberTostart = 0;
			break;
		case 4:
			numberOfBarsToDraw = 0;
			numberTostart = 0;
			break;
		case 5:
			numberOfBarsToDraw = 2;
			numberTostart = 0;
			break;
		}
		for (int j = numberTostart; j < numberTostart + numberOfBarsToDraw; j++)
		{
			frameBars[j].localScale = Vector3.one;
			hStats.addChild(frameBars[j]);
		}
		hStats.matchSizeToContentSize();
		hStats.parentUIObject = parent;
		IPositionablePositioningExtensions.positionFromTop(hStats, 0.195f, -0.075f);
	}

	private void refreshWhiteDots()
	{
	}

	private void refreshGreyDot()
	{
	}

	/// <summary>
	/// The Load_chat.once check comes after the userData cast. Before the actions run, both
	/// toolkits get the outside-touch flag.
	/// </summary>
	private void lowerpanelButtonPressed(UIButton sender)
	{
		EquippedGunsModes equippedGunsModes = (EquippedGunsModes)sender.userData;
		if (Load_chat.once)
		{
			return;
		}
		buttonToolkit.useOutsideTouchControl = true;
		commonToolkit.useOutsideTouchControl = true;
		switch (equippedGunsModes)
		{
		case EquippedGunsModes.Profile:
			UnityEngine.Object.Instantiate(Resources.Load("ShowProfile"));
			hideGameObject(true);
			break;
		case EquippedGunsModes.Leaderboard:
			UnityEngine.Object.Instantiate(Resources.Load("ShowLeaderBoard"));
			hideGameObject(true);
			break;
		// Points the store showcase for the current category at the next item to buy, opens the
		// store, hides this screen and logs analytics events.
		case EquippedGunsModes.Armoury:
		{
			Load_chat.forceClose = true;
			int nextItemToPurchase = SceneLoader.Instance.GetNextItemToPurchase(StoreItemProperties.currentItem);
			StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem = nextItemToPurchase;
			StoreItemsLanlerio.instance.hideGameObject(false);
			UpperHeader.instance.ToggleFbIcons(false);
			hideGameObject(true);
			FacebookManager.instance.LogEvent("Shop Clicked");
			PBFireBaseAnalytics.Instance.LogEvent("ShopClicked");
			break;
		}
		// In single player, play starts through showBatteryAnimationThenPlay and this screen stays
		// up. In multiplayer, model 0 is hidden, model 5 is shown and squad selection opens.
		case EquippedGunsModes.Next:
			if (MenuTutorial.instance != null)
			{
				UnityEngine.Object.Destroy(MenuTutorial.instance.gameObject);
			}
			if (BIOMenu.gameType == GameType.SinglePlayer)
			{
				StartCoroutine(showBatteryAnimationThenPlay(sender));
			}
			else
			{
				BIOMenu.instance.ToggleBowVisibility(false, 0);
				BIOMenu.instance.ToggleBowVisibility(true, 5);
				SquadSelectionScript.instance.hideGameObject(false);
				hideGameObject(true);
			}
			break;
		// Same as the Armoury case, except the showcase is set to the highest item already bought.
		case EquippedGunsModes.SwitchWeapon:
		{
			Load_chat.forceClose = true;
			int maximumItemPurchased = SceneLoader.Instance.GetMaximumItemPurchased(StoreItemProperties.currentItem);
			StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem = maximumItemPurchased;
			StoreItemsLanlerio.instance.hideGameObject(false);
			UpperHeader.instance.ToggleFbIcons(false);
			hideGameObject(true);
			Load_chat.forceClose = true;
			FacebookManager.instance.LogEvent("Shop Clicked");
			PBFireBaseAnalytics.Instance.LogEvent("ShopClicked");
			break;
		}
		}
	}

	/// <summary>
	/// Calls the map screen's play handler and then yields one frame.
	/// </summary>
	private IEnumerator showBatteryAnimationThenPlay(UIButton sender)
	{
		MapSelectionLanlerio.instance.playButtonPressed(sender);
		yield return null;
	}

	/// <summary>
	/// Runs the upgrade path as if the upgrade button had been pressed, using its userData of 1.
	/// </summary>
	public void ForceUpgrade()
	{
		buttonPressed(upgradebutton);
	}

	/// <summary>
	/// Cases 0 to 3 open the store, open the upgrade screen with a reward video, step left, or step
	/// right. startShowItem is updated after any value but not after the early return.
	/// </summary>
	private void buttonPressed(UIButton sender)
	{
		int num = (int)sender.userData;
		if (Load_chat.once)
		{
			return;
		}
		switch (num)
		{
		case 0:
			StoreItemsLanlerio.instance.hideGameObject(false);
			hideGameObject(true);
			Load_chat.forceClose = true;
			break;
		case 1:
			UpgradeItems.instance.hideGameObject(false);
			UpperHeader.instance.ToggleFbIcons(false);
			hideGameObject(true);
			Load_chat.forceClose = true;
			GlobalScript.rewardactivate = true;
			UpgradeItems.instance.showrewardvideo();
			break;
		case 2:
			moveInDirection(-1);
			break;
		case 3:
			moveInDirection(1);
			break;
		}
		startShowItem = StoreItemProperties.currentItem;
	}

	/// <summary>
	/// Allowed range is 0 to 4, so a move that would land outside it does nothing. For example,
	/// currentItem 4 with dir 1 returns with no change.
	/// </summary>
	private void moveInDirection(int dir)
	{
		if (StoreItemProperties.currentItem + dir < 0 || StoreItemProperties.currentItem + dir > 4)
		{
			return;
		}
		StoreItemProperties.currentItem += dir;
		// The showcase gets the stored one-based selection minus one.
		StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem = itemcount[StoreItemProperties.currentItem] - 1;
		RefreshProgressBars();
		for (int i = numberTostart; i < numberTostart + numberOfBarsToDraw; i++)
		{
			statstext[i].text = getItemName(i);
		}
		loadGunInfo(StoreItemProperties.currentItem);
		float[] array = new float[totalItems];
		for (int j = numberTostart; j < numberTostart + numberOfBarsToDraw; j++)
		{
			// Each shown bar is the stat value at its selected upgrade level divided by the
			// category's maximum, with a floor of 0.01 so it never looks empty. For example, 30 of
			// 120 gives 0.25, and 0 gives 0.01.
			float num = float.Parse(((Hashtable)itemPropertiesList[j][itemUpgradeLevelsSelected[j]])["value"].ToString());
			statsdigit[j].text = string.Empty + num;
			array[j] = num / StoreItemProperties.itemPropertiesMaxValues[StoreItemProperties.currentItem, j];
			array[j] = ((array[j] < 0.01f) ? 0.01f : array[j]);
			gunstats[j].value = array[j];
		}
		char[] array2 = itemname.ToCharArray();
		for (int k = 0; k < array2.Length; k++)
		{
			if (array2[k] == ' ')
			{
				array2[k] = '\n';
				break;
			}
		}
		gunnametext.text = itemname;
		// Slides in from one screen width to the right over one second, easing out, and
		// WindowAnimCompleted snaps it to windowPos at the end.
		windowAnim = window.positionFromTo(1f, windowPos + Vector3.right * Screen.width, windowPos, Easing.Exponential.easeOut);
		windowAnim.onComplete += WindowAnimCompleted;
		// The upgrade button ends up disabled only when every shown stat is at level 4. The first
		// stat below 4 enables it and stops the loop. With no rows shown, the button keeps its
		// previous state.
		for (int l = numberTostart; l < numberTostart + numberOfBarsToDraw; l++)
		{
			if (itemUpgradeLevelsSelected[l] == 4)
			{
				upgradebutton.disabled = true;
				upgradebutton.setSpriteImage("Upgrade button pressed.png");
			}
			else
			{
				upgradebutton.disabled = false;
				upgradebutton.setSpriteImage("Upgrade button.png");
				break;
			}
		}
	}

	private void refreshLeftRightButton()
	{
	}

	private void OnDestroy()
	{
		instance = null;
	}

	private void GoToSqaudSelection()
	{
	}

	public void buttonPressedForButton(int test)
	{
		StartCoroutine(buttonPressedForButton_(test));
	}

	/// <summary>
	/// test is the level number. With too little energy, this coroutine clears the touch flags,
	/// shows the energy notification and stops.
	/// </summary>
	private IEnumerator buttonPressedForButton_(int test)
	{
		if (GlobalScript.energy < GlobalScript.CutEnergy)
		{
			buttonToolkit.useOutsideTouchControl = false;
			commonToolkit.useOutsideTouchControl = false;
			GameObject gameObject = UnityEngine.Object.Instantiate(Resources.Load("Notification")) as GameObject;
			gameObject.GetComponent<NotificationScreenScript>().energyScreen();
			yield break;
		}
		GlobalScript.level = test;
		BIOMenu.gameType = GameType.SinglePlayer;
		int recommendedNo = -1;
		// The weapon system for the single-player weapon may recommend another weapon; -1 means it
		// has none.
		if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Bow)
		{
			BowSystem.BowController();
			recommendedNo = BowSystem.weaponDetails.weaponNum;
			Debug.Log("recommendedNo   " + recommendedNo);
		}
		else if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Spear)
		{
			SpearSystem.SpearController();
			recommendedNo = SpearSystem.weaponDetails.weaponNum;
		}
		else
		{
			CatapultSystem.CatapultController();
			recommendedNo = CatapultSystem.weaponDetails.weaponNum;
		}
		// With no recommendation, energy is spent and saved, and after 2.5 s the loading music
		// stops and the scene loads with 10 + level. For example, level 3 passes 13.
		if (recommendedNo == -1)
		{
			LoaderIndicator.ShowLoader();
			ToggleTouches(true);
			GlobalScript.energy -= GlobalScript.CutEnergy;
			GlobalScript.savedata();
			UpperHeader.instance.showPowerPaneAnimation(GlobalScript.CutEnergy);
			yield return new WaitForSeconds(2.5f);
			GameObject gameObject = GameObject.Find("SoundAnima");
			if (gameObject != null)
			{
				AudioSource component = gameObject.GetComponent<AudioSource>();
				if (component.isPlaying)
				{
					component.Stop();
				}
			}
			SceneLoader.setParameters(true, SplashType.BackGround, FadingStatus.FadeIn, string.Empty, 10 + GlobalScript.level);
			LoaderIndicator.HideLoader();
			ToggleTouches(false);
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary["Mission"] = GlobalScript.level;
			FacebookManager.instance.LogEvent("Singleplayer Played", null, dictionary);
			PBFireBaseAnalytics.Instance.LogEvent("SingleplayerPlayed", "LevelNo", GlobalScript.level);
			yield break;
		}
		Debug.Log("recommendedNo   " + recommendedNo);
		LoaderIndicator.HideLoader();
		ToggleTouches(false);
		// When there is a recommendation, the glow is hidden and the recommendation screen opens,
		// reused if it exists or created from the prefab. afterRecommended then finishes the
		// launch.
		if (WeaponReccomend.instance != null)
		{
			StopCoroutine(showGlowEffect());
			glowType.SetActive(false);
			WeaponReccomend.instance.hideGameObject(false);
		}
		else
		{
			StopCoroutine(showGlowEffect());
			glowType.SetActive(false);
			UnityEngine.Object.Instantiate(Resources.Load("Reccomendation"));
		}
	}

	public void afterRecommended()
	{
		StartCoroutine(_afterRecommended());
	}

	/// <summary>
	/// Spends energy and loads the level the same way as the path without a recommendation. It does
	/// not stop the loading sound, show the loader or change touch flags.
	/// </summary>
	private IEnumerator _afterRecommended()
	{
		GlobalScript.energy -= GlobalScript.CutEnergy;
		GlobalScript.savedata();
		UpperHeader.instance.showPowerPaneAnimation(GlobalScript.CutEnergy);
		yield return new WaitForSeconds(2.5f);
		SceneLoader.setParameters(true, SplashType.BackGround, FadingStatus.FadeIn, string.Empty, 10 + GlobalScript.level);
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		parameters["Mission"] = GlobalScript.level;
		FacebookManager.instance.LogEvent("Singleplayer Played", null, parameters);
		PBFireBaseAnalytics.Instance.LogEvent("SingleplayerPlayed", "LevelNo", GlobalScript.level);
	}

	/// <summary>
	/// Snaps the window to its exact rest position after the slide ends.
	/// </summary>
	private void WindowAnimCompleted()
	{
		window.position = windowPos;
	}

	/// <summary>
	/// Recursion sets the layer on every descendant as well, so the whole glow prefab renders on
	/// that layer.
	/// </summary>
	private void setLayer(GameObject obj, int layer)
	{
		obj.layer = layer;
		for (int i = 0; i < obj.transform.childCount; i++)
		{
			setLayer(obj.transform.GetChild(i).gameObject, layer);
		}
	}

	/// <summary>
	/// Sets the outside-touch flag on this screen's two toolkits and three of UpperHeader's. It
	/// goes through instance, so this screen must have run Start.
	/// </summary>
	private void ToggleTouches(bool enable)
	{
		instance.buttonToolkit.useOutsideTouchControl = enable;
		instance.commonToolkit.useOutsideTouchControl = enable;
		UpperHeader.instance.offersToolkit.useOutsideTouchControl = enable;
		UpperHeader.instance.commonToolkit.useOutsideTouchControl = enable;
		UpperHeader.instance.buttonToolkit.useOutsideTouchControl = enable;
	}
}
