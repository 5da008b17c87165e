/*
 * Builds and runs the squad selection menu. Start lays out a sliding stats window with progress
 * bars, an upgrade button and a bottom button row, then hides the screen until
 * hideGameObject(false) is called. Showing it reloads the per-item selection counts from
 * GlobalScript, waits a frame, jumps to store item 5 and slides the window in from the right.
 * Bottom and side buttons carry an EquippedGunsModes value in userData that AnimateButtons uses to
 * pick the next screen, while the upgrade button carries an int read by buttonPressed.
 * moveInDirection is the one place that changes currentItem and refills the bars, values and
 * title.
 */
using UnityEngine;
using System.Collections;


public class SquadSelectionScript : StoreItemProperties
{
	/// <summary>
	/// Set in Start and cleared in OnDestroy, so other scripts see null when no live menu exists.
	/// </summary>
	public static SquadSelectionScript instance = null;
	public UIToolkit buttonToolkit;
	public UIToolkit textToolkit;
	public UIToolkit commonToolkit;
	private UIText text1;
	private UIText text2;
	private UIText text3;
	public float timer;

	/// <summary>
	/// buttonnamesM, buttonnamesMIcon and buttonactionM are read by the same index in
	/// createButtonsMultiPlayer, so all three must keep the same order and five entries.
	/// </summary>
	private string[] buttonnamesM = { "SWITCH", "SHOP", "PROFILE", "LEADERBOARD", "NEXT" };
	private string[] buttonnamesMIcon = { "Switch", "SHOP", "Profile", "Leaderboard", "nextarrow" };
	/// <summary>
	/// The single-player trio is indexed together in createButtons; these icon names already end in
	/// .png, whereas the multiplayer icon names get it appended.
	/// </summary>
	private string[] buttonnamesS = { "SWITCH", "SHOP", "NEXT" };
	private string[] buttonnamesSIcon = { "Switch.png", "SHOP.png", "nextarrow.png" };
	private EquippedGunsModes[] buttonactionS =
	    {EquippedGunsModes.SwitchWeapon,
		EquippedGunsModes.Armoury,
		EquippedGunsModes.Next};
	private EquippedGunsModes[] buttonactionM =
	    {
			EquippedGunsModes.SwitchWeapon,
			EquippedGunsModes.Armoury,
			EquippedGunsModes.Profile,
			EquippedGunsModes.Leaderboard,
			EquippedGunsModes.Next};
	
	private UIButton leftbutton;
	private UIButton rightbutton;
	/// <summary>
	/// Sized for the five multiplayer buttons; the single-player row fills only indices 0 to 2.
	/// </summary>
	private UISprite[] ButnIcons = new UISprite[5];
	private UITextInstance[] butnLables = new UITextInstance[5];
	private UIButton[] butn = new UIButton[5];
	public AudioClip sound;

	public Transform glowPosition;

	public GameObject glowType;

 
	private UISprite alert_buttonBg;
	private UIButton fb_icon;

	private UITextInstance alert_buttonText;
	private UITextInstance gunnametext;
	private UISprite window;
	private UISprite upgradeimage;
	private UISprite cashcoinicon;
	private UISprite frame;

	/// <summary>
	/// Per-device tweaks set in Start's first device switch: barScaleFactor scales the bar
	/// background height, and the other two feed the progress bar's positionFromBottomLeft offsets.
	/// </summary>
	private float barScaleFactor = 1;
	private float barPosFactorX = 1;
	private float barPosFactorY = 0;

	/// <summary>
	/// Static, so it outlives a destroyed and rebuilt menu; buttonPressed stores the current item
	/// here and Start steps back to it when currentItem is above 2.
	/// </summary>
	public static int startShowItem = 0;
	private UITextInstance guncounttext;
	private UITextInstance guntext;
	private UITextInstance cashtext;
	private Vector3 windowPos;
	private Vector3 upgradePos;
	/// <summary>
	/// Selection per store item, stored as grid index plus one; moveInDirection subtracts one
	/// before passing it to the item showcase. Six slots match currentItem's range of 0 to 5.
	/// </summary>
	private int[] itemcount = { 1, 1, 1, 1, 1, 1 };
	private string[] itemtypes = { "ASSAULT RIFLE", "SNIPER RIFLE", "ROCKET LAUNCHER" };
	private CameraTargets[] camtargets = { CameraTargets.Gun, CameraTargets.Sniper, CameraTargets.Launcher };
	
	public GUIText whitedots;
	public GUIText greydot;
	
	public UIButton upgradebutton;
	public UIButton nextbutton;
	public Color multiplayerColor;

	/// <summary>
	/// The Weapon/Armour toggle currently chosen; it is kept disabled and highlighted so it can't
	/// be pressed again.
	/// </summary>
	private UIButton weaponButtonSelected;
	private UIButton firstButton;
	private UISprite windowWeapon;
	private UISprite windowArmour;
	private Vector3 winWeaponPos;
	private Vector3 winArmourPos;

	private GameObject BowBg;

	private UISprite bgSingle;
	private UISprite bgMulti;
	private Vector3 bgSinglePos;
	private Vector3 bgMultiPos;
	private int dotwidth;
	private int totaldotswidth;

	void OnDestroy()
	{
		instance = null;
	}


	// Use this for initialization
	void  Start()
	{

			instance = this;
		base.Start();
			// Slots 0 to 2 start from the assault, sniper and rocket grids, but
			// hideGameObject(false) overwrites them from other grids before the screen is shown.
			itemcount[0] = GlobalScript.selectionGridAssaultInt + 1;
		itemcount[1] = GlobalScript.selectionGridSniperInt + 1;
		itemcount[2] = GlobalScript.selectionGridRocketInt + 1;
		text1 = new UIText(textToolkit, "Go_24", "Go_24.png");
		text2 = new UIText(textToolkit, "Tall_24", "Tall_24.png");
		text3 = new UIText(textToolkit, "Go_32", "Go_32.png");
		text2.letterGapControl = 1.2f;
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			text3.letterGapControl = 1.07f;
			text1.letterGapControl = 1.07f;
		}

		// Hidden sprite used only for measuring. barwidth is taken from its original width, before
		// the resize, while the row spacing i below uses the resized width. For a 400 px sprite,
		// barwidth = 400 × 0.9 × 0.724 ≈ 260.6 and the window is about 364.9 wide.
		UISprite cupbg = commonToolkit.addSprite("UI_Bar_BG.png", 0, 0);
		float barwidth = cupbg.width * 0.9f * 0.724f;
		cupbg.setSize(cupbg.width * 0.98f , cupbg.height * 1.5f);
		cupbg.hidden = true;
		// Defaults to 78% of the screen height; the iPhone classes below use 72%, or 74% on plain
		// Iphone and on lower-end Android devices of the wider classes.
		float windowheight = ( Screen.height * 0.78f );

		switch(SceneLoader.Device_Type)
		{

			case DeviceResolutionType.Ipad 						: 
			{
				barScaleFactor = 0.93f;
				barPosFactorX = 1f;
				barPosFactorY = 0.005f;
				break;
			}
			case DeviceResolutionType.IpadRetina				 :
			{
				barScaleFactor = 0.9f;
				barPosFactorX = 0.7f;
				barPosFactorY = 0.005f;
				break;
			}
			case DeviceResolutionType.Iphone 					:
			{
				windowheight = (Screen.height * 0.74f);
				barScaleFactor = 0.9f;
				barPosFactorX = 0.65f;
				barPosFactorY = 0.008f;
				break;
			}
			case DeviceResolutionType.IphoneWide 					:
			{
				windowheight = (Screen.height * 0.72f);
				if(SceneLoader.androidLowerDevice)
				{
					windowheight = (Screen.height * 0.74f);
				}
				barScaleFactor = 0.9f;
				barPosFactorX = 0.65f;
				barPosFactorY = 0.009f;
				break;
			}
			case DeviceResolutionType.Iphone6 					: 
			case DeviceResolutionType.Iphone6p				:
			{
				windowheight = (Screen.height * 0.72f);
				if(SceneLoader.androidLowerDevice)
				{
					windowheight = (Screen.height * 0.74f);
				}

				barScaleFactor = 0.9f;
				barPosFactorX = 0.6f;
				barPosFactorY = 0.009f;
				break;
			}
		}
		window = commonToolkit.createBackground("WindowEquip.png", barwidth * 1.4f, windowheight, 1);
		// Row spacing for the stat layout: 10% of the resized measuring sprite, raised to 23% on
		// iPad and 13% on wide phones. For a sprite resized to 392 px this gives 39, 90 and 50
		// after int truncation.
		int i = (int)(cupbg.width * 0.1f);
		
		// Placement for device types missing from the switch below; the listed types replace it
		// with their own top offset.
		window.positionFromTopRight(0.12f, 0);

		switch(SceneLoader.Device_Type)
		{

			case DeviceResolutionType.Ipad 						: 
			case DeviceResolutionType.IpadRetina				 :
			{
				i = (int)(cupbg.width * 0.23f);
				window.positionFromTopRight(0.082f, 2f / Screen.width);
				break;
			}
			case DeviceResolutionType.Iphone 					:
			{
				window.positionFromTopRight(0.1f, 2f / Screen.width);
				break;
			}
			case DeviceResolutionType.IphoneWide 					:
			case DeviceResolutionType.Iphone6 					: 
			case DeviceResolutionType.Iphone6p					:
			{
				i = (int)(cupbg.width * 0.13f);
				window.positionFromTopRight(0.11f, 2f / Screen.width);
				break;
			}
		}
		UIVerticalLayout v1 = new UIVerticalLayout((int)i);
		
		// One row per property: a transparent container holding the stat icon, name text, value
		// text, bar background and progress bar. The bars start at 0 and are filled by
		// moveInDirection, which indexes gunstats, statstext and statsdigit with the same j.
		gunstats = new UIProgressBar[totalItems];
		statstext = new UITextInstance[totalItems];
		statsdigit = new UITextInstance[totalItems];
		for (int j = 0; j < totalItems; j++)
		{
			cupbg = commonToolkit.addSprite("UI_Bar_BG.png", 0, 0);
			cupbg.setSize(cupbg.width * 0.98f * 0.724f, cupbg.height * 1.5f);
			// Fully transparent, so the container only sizes and anchors its children.
			cupbg.color = new Color(0,0,0,0);
			
			UISprite horiLay1 = commonToolkit.addSprite(statsSS[j] + ".png", 0, 0);
			horiLay1.setSize(horiLay1.width * 0.7f, horiLay1.height * 0.7f);
			horiLay1.parentUIObject = cupbg;
			horiLay1.color = GlobalScript.creamColor;
			horiLay1.positionFromLeft(1.05f);
			if (SceneLoader.DEVICEFACTOR == "_iphone4")
				statstext[j] = text3.addTextInstance(SquadSelectionScript.statsSquadName[j], 0, 0, 0.9f);
			else if (SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
				statstext[j] = text3.addTextInstance(SquadSelectionScript.statsSquadName[j], 0, 0, 0.8f);
			else
				statstext[j] = text3.addTextInstance(SquadSelectionScript.statsSquadName[j], 0, 0, 0.7f);
			statstext[j].parentUIObject = cupbg;
			statstext[j].positionFromTopLeft(-0.5f, 0.01f);
			statstext[j].color = GlobalScript.creamColor;
			
			if (SceneLoader.DEVICEFACTOR == "_iphone4")
				statsdigit[j] = text3.addTextInstance(SquadSelectionScript.statsSquadName[j], 0, 0, 0.9f);
			else if (SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
				statsdigit[j] = text3.addTextInstance("0", 0, 0, 0.8f);
			else
				statsdigit[j] = text3.addTextInstance("0", 0, 0, 0.7f);
			statsdigit[j].parentUIObject = cupbg;
			statsdigit[j].positionFromTopRight(-0.5f, 0f);
			statsdigit[j].color = GlobalScript.creamColor;

			UISprite back1 = commonToolkit.addSprite("UI_Bar_BG.png", 0, 0);
			back1.setSize(back1.width * 0.98f * 0.724f, back1.height * barScaleFactor);
			back1.parentUIObject = cupbg;
			back1.positionFromBottomLeft(0.05f, 0f);
			UIProgressBar bar = UIProgressBar.create(commonToolkit, "Health.png", 0f, 0f);
			bar.setSize(back1.width , back1.height * 0.9f);
			// The full background width is recorded so that a value from 0 to 1 can size the bar
			// against its background.
			bar.setOriginalWidth(back1.width);
			bar.parentUIObject = cupbg;
			bar.positionFromBottomLeft(0.11f * barPosFactorX, barPosFactorY);
			bar.resizeTextureOnChange = true;
			bar.value = 0f;
			gunstats[j] = bar;
			// Only the first two rows enter the vertical layout and so get placed inside the
			// window; later rows are built and updated but are not added to it.
			if (j <= 1)
				v1.addChild(cupbg);
		}
		v1.matchSizeToContentSize();
		v1.parentUIObject = window;
		v1.positionFromTop(0.195f, -0.075f);

		UISprite glow = commonToolkit.addSprite("Bar_glow.png", 0, 0);
		// The glow strip spans the window minus 12 px per 1024 px of screen width, for example 24
		// px on a 2048-wide screen.
		glow.setSize(window.width * 1.008f - (12 * Screen.width / 1024f), glow.height);
		glow.parentUIObject = window;
		glow.positionFromTop(0.01f, -0.0046f);
		// Placeholder title; moveInDirection replaces it with the item name.
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
			gunnametext = text3.addTextInstance("Gun Name\nSomething", 0, 0 , 1.2f);
		else
			gunnametext = text3.addTextInstance("Gun Name\nSomething", 0, 0);
		gunnametext.parentUIObject = window;
		gunnametext.positionFromTop(0.035f);
		gunnametext.color = GlobalScript.orangeColor;


			// The same caption at three scales: 1.15 on the listed phone factors, except Tizen 1.6
			// on _iphone5 which gets 1.1, and 1.0 everywhere else.
			if (SceneLoader.DEVICEFACTOR == "_iphone4" || (SceneLoader.DEVICEFACTOR == "_iphone5" && SceneLoader.SUB_DEVICEFACTOR != "_tizen1.6") || SceneLoader.DEVICEFACTOR == "_iphone6")
			{
				UITextInstance text5 = text1.addTextInstance(" Upgrade your Squad to \ninflict maximum damage.", 0, 0 , 1.15f , 0, GlobalScript.creamColor, UITextAlignMode.Left, UITextVerticalAlignMode.Bottom);
				text5.parentUIObject = window;
				text5.positionFromBottom(0.35f);
			}
			else if(SceneLoader.DEVICEFACTOR == "_iphone5" && SceneLoader.SUB_DEVICEFACTOR == "_tizen1.6")
			{
				UITextInstance text5 = text1.addTextInstance(" Upgrade your Squad to \ninflict maximum damage.", 0, 0 , 1.1f , 0, GlobalScript.creamColor, UITextAlignMode.Left, UITextVerticalAlignMode.Bottom);
				text5.parentUIObject = window;
				text5.positionFromBottom(0.35f);
			}
			else
			{
				UITextInstance text5 = text1.addTextInstance(" Upgrade your Squad to \n inflict maximum damage.", 0, 0 , 1f, 0, GlobalScript.creamColor, UITextAlignMode.Left, UITextVerticalAlignMode.Bottom);
				text5.parentUIObject = window;
				text5.positionFromBottom(0.35f);
			}


		// windowPos is the resting position. Every slide-in (here, in AnimateAll and in
		// moveInDirection) starts one screen width to the right of it and eases into place over 1
		// second.
		windowPos = window.position;
		window.positionFromTo(1f, windowPos + Vector3.right * Screen.width, windowPos, Easing.Exponential.easeOut);

		float barlength = 0.16f;
		
		switch(SceneLoader.Device_Type)
		{
			
			case DeviceResolutionType.Ipad 						: 
			case DeviceResolutionType.IpadRetina				 :
			{
				barlength = 0.23f;
				break;
			}
			case DeviceResolutionType.Iphone 					:
			case DeviceResolutionType.IphoneWide 					:
			case DeviceResolutionType.Iphone6 					: 
			case DeviceResolutionType.Iphone6p					:
			{
				barlength = 0.19f;
				break;
			}
		}

		upgradebutton = UIButton.create(buttonToolkit, "Upgrade button.png","Upgrade button.png" , 0, 0, -1);
		upgradebutton.showScaleAnim = true;
		upgradebutton.parentUIObject = window;
		upgradebutton.positionFromBottom(0.03f);
		upgradebutton.touchDownSound = sound;
		upgradePos = upgradebutton.position;

		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" ||  SceneLoader.DEVICEFACTOR == "_iphone6p"  || SceneLoader.DEVICEFACTOR == "_iphone6" )
		{
			UITextInstance text6 = text3.addTextInstance("UPGRADE", 0, 0, 1.2f);
			upgradebutton.label = text6;
			// The text is centred against the button first and then reparented to the window, so
			// it keeps the button-centred spot while its parent is the window.
			text6.parentUIObject = upgradebutton;
			text6.positionCenter();
			text6.parentUIObject = window;
			text6.color = GlobalScript.creamColor;
		}
		else
		{
			UITextInstance text6 = text3.addTextInstance("UPGRADE", 0, 0);
			upgradebutton.label = text6;
			text6.parentUIObject = upgradebutton;
			text6.positionCenter();
			text6.parentUIObject = window;
			text6.color = GlobalScript.creamColor;
		}
		
		// buttonPressed's case 1 opens UpgradeItems and starts its reward video, so this value
		// selects that path.
		upgradebutton.userData = 1;
		upgradebutton.onTouchUpInside += this.buttonPressed;

		// Must run before hideGameObject at the end of Start, because hideGameObject switches off
		// glowType, which createButtons creates.
		createButtons();

		// The Weapon and Armour buttons are created hidden; Weapon starts as the selected,
		// disabled toggle.
		UIButton weaponButton = UIButton.create(buttonToolkit, "Weapon button.png", "Weapon button.png", 0, 0);
		weaponButton.positionFromTopLeft(0.09f, 0.195f);
		weaponButton.Name = "Weapon";
		weaponButton.touchDownSound = sound;
		weaponButton.onTouchUpInside += this.WeaponArmourButtonClicked;
		weaponButtonSelected = weaponButton;
		firstButton = weaponButton;
		weaponButtonSelected.disabled = true;
		weaponButtonSelected.highlighted = true;
		UITextInstance weaponText = text1.addTextInstance(string.Empty, 0, 0, 1f, 0);
		weaponText.parentUIObject = weaponButton;
		weaponText.positionCenter();
		weaponText.color = GlobalScript.creamColor;
		weaponButton.hidden = true;

		UIButton armourButton = UIButton.create(buttonToolkit, "Armour button.png", "Armour button.png", 0, 0);
		armourButton.positionFromTopLeft(0.09f, 0.345f);
		armourButton.Name = "Armour";
		armourButton.touchDownSound = sound;
		armourButton.onTouchUpInside += this.WeaponArmourButtonClicked;
		UITextInstance armourText = text1.addTextInstance(string.Empty, 0, 0, 1f, 0);
		armourText.parentUIObject = armourButton;
		armourText.positionCenter();
		armourText.color = GlobalScript.creamColor;
		armourButton.hidden = true;

		// The "Your Squad" label bar is moved slightly on the wide phone classes by the switch
		// below.
		UISprite squadBar = commonToolkit.addSprite("Bar_effect_blue_edge.png", 0, 0, -1);
		squadBar.setSize(squadBar.width, squadBar.height * 0.7f);
		squadBar.positionFromCenter(-0.355f, -0.15f);
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" ||  SceneLoader.DEVICEFACTOR == "_iphone6p"  || SceneLoader.DEVICEFACTOR == "_iphone6" )
		{
			UITextInstance squadText = text3.addTextInstance("Your Squad", 0, 0, 1.2f, -2);
			squadText.color = GlobalScript.creamColor;
			squadText.parentUIObject = squadBar;
			squadText.positionFromCenter(0f, 0f);
		}
		else
		{
			UITextInstance squadText = text3.addTextInstance("Your Squad", 0, 0, 1f, -2);
			squadText.color = GlobalScript.creamColor;
			squadText.parentUIObject = squadBar;
			squadText.positionFromCenter(0f, 0f);
		}

		switch(SceneLoader.Device_Type)
		{
			case DeviceResolutionType.IphoneWide 					:
			case DeviceResolutionType.Iphone6 					: 
			case DeviceResolutionType.Iphone6p					:
			{
				squadBar.positionFromCenter(-0.335f, -0.13f);
				break;
			}
		}

		// Restores the item chosen in an earlier visit: the step startShowItem - currentItem lands
		// exactly on startShowItem. For example, from 5 with startShowItem 2 the step is -3.
		// moveInDirection ignores any target outside 0 to 5.
		if (currentItem > 2)
			moveInDirection(startShowItem - currentItem);

		// The menu starts hidden and appears only through hideGameObject(false).
		hideGameObject(true);
	}
	
	
	



	public void createButtons()
	{
		// Hidden sprite used only to measure the button width. On wide phones it is widened by
		// 10%, and the three buttons take that width.
		UISprite sprite1 = buttonToolkit.addSprite("profile button.png", 0, 0);
		sprite1.hidden = true;
		sprite1.setSize(sprite1.width * 1f, sprite1.height);

		bgSingle = commonToolkit.createBackground("White.png", Screen.width, sprite1.height * 1.1f, GlobalScript.buttonBgColor, 2);
		bgSingle.positionFromBottom(0);
		bgSinglePos = bgSingle.position;


		int dist = (int)(sprite1.width * 0.02f);
		switch(SceneLoader.Device_Type)
		{
		
			case DeviceResolutionType.Ipad 						: 
			case DeviceResolutionType.IpadRetina				 :
			{
				dist = (int)(sprite1.width * 0.02f);
				break;
			}
			case DeviceResolutionType.Iphone 					:
			{
				dist = (int)(sprite1.width * 0.02f);
				break;
			}
			case DeviceResolutionType.IphoneWide 					:
			case DeviceResolutionType.Iphone6 					: 
			case DeviceResolutionType.Iphone6p					:
			{
				dist = (int)(sprite1.width * 0.2f);
				sprite1.setSize(sprite1.width * 1.1f, sprite1.height);
				break;
			}
		}
		// Final spacing: the three buttons split the leftover width into four equal gaps. For
		// example, a 1136 px screen with 300 px buttons gives (1136 - 900) / 4 = 59.
		dist = (int)(Screen.width - sprite1.width * 3) / 4;
		UIHorizontalLayout v = new UIHorizontalLayout((int)dist);
		for (int i = 0; i < 3; i++)
		{
			UIButton button;
			// The third (NEXT) button uses the profile button artwork instead of the brown one.
			if(i != 2)
			{
				button = UIButton.create(buttonToolkit, "brown button.png", "brown button.png", 0, 0);
			}
			else
			{
				button = UIButton.create(buttonToolkit, "profile button.png", "profile button.png", 0, 0);
			}
	
			button.setSize(sprite1.width, button.height);
			button.onTouchUpInside += this.lowerpanelButtonPressed;
			button.showScaleAnim = true;
			// AnimateButtons casts this back to EquippedGunsModes to choose the action.
			button.userData = buttonactionS[i];

			UISprite ButtonIcon;
			
			string s = buttonnamesSIcon[i];
			ButtonIcon = commonToolkit.addSprite(s, 0, 0,-3);
			ButtonIcon.parentUIObject = button;
			ButtonIcon.setSize(ButtonIcon.width * 0.9f, ButtonIcon.height * 0.9f);
			ButtonIcon.positionFromBottom(0.14f);
			ButtonIcon.color = GlobalScript.creamColor;


			UITextInstance l = text3.addTextInstance(buttonnamesS[i], 0, 0 , 1);
			l.color = GlobalScript.creamColor;
			l.parentUIObject = button;
			if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p"  || SceneLoader.DEVICEFACTOR == "_iphone6" )
			{
				l.scale = new Vector3(1.2f, 1.2f, 1.2f);
				l.positionFromTop(0.2f , -0.11f);
			}
			l.positionFromTop(0.2f);
			v.addChild(button);

			// The NEXT button gets a 3D glow: an empty holder under this object owns an instance
			// of the GlowButtons/GlowButton1 prefab. The instance is moved to the menu3 layer
			// together with all its children and stays inactive until showGlowEffect turns it on.
			if(i==2)
			{
				glowType = new GameObject();
				glowType.transform.parent = base.gameObject.transform;
				GameObject typs = Instantiate (Resources.Load("GlowButtons/GlowButton1"), glowPosition.position, glowPosition.rotation) as GameObject;
				typs.transform.parent = glowType.transform;
				typs.transform.localPosition = new Vector3 (4.96f, 1.458f, 25f);
				// The negative x scale mirrors the prefab horizontally.
				typs.transform.localScale = new Vector3 (-0.5f, 0.5f, 0.5f);
				typs.transform.localRotation = Quaternion.Euler(new Vector3(0, 90, 0));
				setLayer(typs,LayerMask.NameToLayer("menu3"));
				glowType.SetActive(false);

				switch(SceneLoader.Device_Type)
				{
					case DeviceResolutionType.Iphone 					:
					{
						typs.transform.localPosition = new Vector3 (4.96f, 1.462f, 25f);
						typs.transform.localScale = new Vector3 (-0.58f, 0.6f, 0.5f);
						break;
					}
					case DeviceResolutionType.IphoneWide 					:
					{
						typs.transform.localPosition = new Vector3 (4.96f, 1.465f, 25f);
						typs.transform.localScale = new Vector3 (-0.68f, 0.66f, 0.5f);
						if(SceneLoader.SUB_DEVICEFACTOR == "_tizen1.6")
						{
							typs.transform.localPosition = new Vector3 (4.96f, 1.464f, 25f);
							typs.transform.localScale = new Vector3 (-0.64f, 0.62f, 0.5f);
						}
						break;
					}
					case DeviceResolutionType.Iphone6 					: 
					case DeviceResolutionType.Iphone6p				:
					{
						typs.transform.localPosition = new Vector3 (4.96f, 1.465f, 25f);
						typs.transform.localScale = new Vector3 (-0.68f, 0.66f, 0.5f);
						break;
					}

				}
				// Runs after the device switch, so a 1024x600 screen gets these values whatever
				// its device type.
				if(Screen.width == 1024 && Screen.height == 600)
				{
					typs.transform.localPosition = new Vector3 (4.96f, 1.464f, 25f);
					typs.transform.localScale = new Vector3 (-0.65f, 0.65f, 0.5f);
				}
				
			}

			if (i == 3)
				nextbutton = button;
			butn[i] = button;
			ButnIcons[ i ] = ButtonIcon;
			butnLables [ i ] = l;
		}
		v.matchSizeToContentSize();
		v.parentUIObject = bgSingle;
		v.positionCenter();

		// A side column of square buttons. Profile and leaderboard go through
		// lowerpanelButtonPressed with their EquippedGunsModes userData, while the Facebook button
		// is handled by BIOMenu.instance with userData 5, so BIOMenu.instance must already exist
		// when createButtons runs.
		UIButton profilebutton = UIButton.create(buttonToolkit, "square_button.png","square_button.png",0,0);
		profilebutton.setSize( profilebutton.width * 0.85f , profilebutton.height * 0.85f );
		profilebutton.onTouchUpInside += this.lowerpanelButtonPressed;
		profilebutton.showScaleAnim = true;
		profilebutton.userData = EquippedGunsModes.Profile;
		profilebutton.positionFromTopLeft (0.1f, 0.015f);
		UISprite profileicon = commonToolkit.addSprite("Profile.png",0,0);
		profileicon.parentUIObject = profilebutton;
		profileicon.setSize( profileicon.width * 0.85f , profileicon.height * 0.85f );
		profileicon.positionCenter();
		profileicon.color = GlobalScript.creamColor;

		UIButton leaderboardbutton = UIButton.create(buttonToolkit, "square_button.png","square_button.png",0,0);
		leaderboardbutton.setSize( leaderboardbutton.width * 0.85f , leaderboardbutton.height * 0.85f );
		leaderboardbutton.onTouchUpInside += this.lowerpanelButtonPressed;
		leaderboardbutton.showScaleAnim = true;
		leaderboardbutton.userData = EquippedGunsModes.Leaderboard;
		leaderboardbutton.positionFromTopLeft (0.25f, 0.015f);

		UIButton facebookbutton = UIButton.create(buttonToolkit, "square_button.png","square_button.png",0,0);
		facebookbutton.setSize( facebookbutton.width * 0.85f , facebookbutton.height * 0.85f );
		facebookbutton.onTouchUpInside += BIOMenu.instance.lowerpanelButtonPressed;
		facebookbutton.showScaleAnim = true;
		facebookbutton.userData = 5;
		facebookbutton.positionFromBottomLeft(0.35f , 0.015f);
		fb_icon = UIButton.create(commonToolkit, "facebook icon.png","facebook icon.png",0,0,-2);
		fb_icon.userData = 5;
		fb_icon.color = GlobalScript.creamColor;
		fb_icon.setSize(fb_icon.width, fb_icon.height);
		fb_icon.parentUIObject = facebookbutton;
		fb_icon.positionCenter();
		// The alert badge and its empty text are created hidden on top of the Facebook icon.
		alert_buttonBg = commonToolkit.addSprite("Message alert icon.png", 0,0);
		alert_buttonBg.setSize(alert_buttonBg.width * 0.8f, alert_buttonBg.height * 0.8f);
		alert_buttonBg.parentUIObject = fb_icon;
		alert_buttonBg.positionFromTopRight(-0.15f, -0.35f);
		alert_buttonBg.hidden = true;
		
		alert_buttonText = text2.addTextInstance(string.Empty,0,0, 0.8f);
		alert_buttonText.color = GlobalScript.creamColor;
		alert_buttonText.parentUIObject = alert_buttonBg;
		alert_buttonText.positionFromCenter(-0.02f, -0.043f);
		alert_buttonText.hidden = true;
		
		fb_icon.showScaleAnim = true;

		// The chat button gets no touch handler here; it is only given the name chat.
		UIButton chat = UIButton.create(buttonToolkit, "square_button.png","square_button.png",0,0,3);
		chat.showScaleAnim = true;
		chat.setSize( chat.width * 0.85f , chat.height * 0.85f );
		chat.positionFromBottomLeft(0.195f , 0.015f);
		chat.setName("chat");
		
		UISprite chaticon = commonToolkit.addSprite("chat.png",0,0);
		chaticon.setSize( chaticon.width * 0.85f , chaticon.height * 0.85f );
		chaticon.parentUIObject = chat;
		chaticon.positionCenter();
		chaticon.color = GlobalScript.creamColor;
		
		
		// On the iPhone classes these side buttons use different vertical offsets.
		switch(SceneLoader.Device_Type)
		{
			
			case DeviceResolutionType.Iphone 					:
			case DeviceResolutionType.IphoneWide 					:
			case DeviceResolutionType.Iphone6 					: 
			case DeviceResolutionType.Iphone6p					:
			{
				profilebutton.positionFromTopLeft (0.18f, 0.015f);
				leaderboardbutton.positionFromTopLeft (0.34f, 0.015f);
				facebookbutton.positionFromBottomLeft(0.39f , 0.015f);
				chat.positionFromBottomLeft(0.22f , 0.015f);
				break;
			}
		}
		
		UISprite leaderboardicon = commonToolkit.addSprite("Leaderboard.png",0,0);
		leaderboardicon.parentUIObject = leaderboardbutton;
		leaderboardicon.setSize( leaderboardicon.width * 0.85f , leaderboardicon.height * 0.85f );
		leaderboardicon.positionCenter();
		leaderboardicon.color = GlobalScript.creamColor;
	}

	/// <summary>
	/// Turns the NEXT-button glow on 1.5 s after the menu is shown. Deactivating this object stops
	/// the wait before it fires, and hideGameObject switches the glow off again.
	/// </summary>
	IEnumerator showGlowEffect()
	{
		Debug.Log("squad shine effect********");
		yield return new WaitForSeconds (1.5f);
		glowType.SetActive (true);
	}
	
	/// <summary>
	/// Builds the five-button bottom row on its own background, bgMulti. It reuses butn, ButnIcons,
	/// butnLables, fb_icon and the alert fields, so calling it after createButtons replaces those
	/// references. Here the Facebook handler is attached directly to fb_icon.
	/// </summary>
	public void createButtonsMultiPlayer()
	{
		UISprite sprite1 = buttonToolkit.addSprite("profile button.png", 0, 0);
		sprite1.setSize(sprite1.width * 0.8f, sprite1.height);
		sprite1.hidden = true;

		bgMulti = commonToolkit.createBackground("White.png", Screen.width, sprite1.height * 1.1f, GlobalScript.buttonBgColor, 1);
		bgMulti.positionFromBottom(0);
		bgMultiPos = bgMulti.position;
		
		
		int dist = (int)(sprite1.width * 0.02f);

		UIButton chat = UIButton.create(buttonToolkit, "square_button.png","square_button.png",0,0);
		chat.setSize( chat.width * 0.85f , chat.height * 0.85f );
		chat.showScaleAnim = true;
		chat.positionFromBottomLeft(0.3f , 0.015f);

		fb_icon = UIButton.create(commonToolkit, "facebook icon.png","facebook icon.png",0,0,-2);
		fb_icon.userData = 5;
		fb_icon.color = GlobalScript.creamColor;
		fb_icon.setSize(fb_icon.width, fb_icon.height);
		fb_icon.positionFromBottomLeft(0.3f , 0.015f);
		fb_icon.onTouchUpInside += BIOMenu.instance.lowerpanelButtonPressed;
		alert_buttonBg = commonToolkit.addSprite("Message alert icon.png", 0,0);
		alert_buttonBg.setSize(alert_buttonBg.width * 0.8f, alert_buttonBg.height * 0.8f);
		alert_buttonBg.parentUIObject = fb_icon;
		alert_buttonBg.positionFromTopRight(-0.15f, -0.35f);
		alert_buttonBg.hidden = true;
		
		alert_buttonText = text2.addTextInstance(string.Empty,0,0, 0.8f);
		alert_buttonText.color = GlobalScript.creamColor;
		alert_buttonText.parentUIObject = alert_buttonBg;
		alert_buttonText.positionFromCenter(-0.02f, -0.043f);
		alert_buttonText.hidden = true;
		
		fb_icon.showScaleAnim = true;
		
		switch(SceneLoader.Device_Type)
		{
			
			case DeviceResolutionType.Ipad 						: 
			case DeviceResolutionType.IpadRetina				 :
			{
				dist = (int)(sprite1.width * 0.02f);
				break;
			}
			case DeviceResolutionType.Iphone 					:
			{
				dist = (int)(sprite1.width * 0.02f);
				chat.positionFromBottomLeft(0.3f , 0.015f);
				break;
			}
			case DeviceResolutionType.IphoneWide 					:
			{
				dist = (int)(sprite1.width * 0.2f);
				chat.positionFromBottomLeft(0.3f , 0.015f);
				break;
			}
			case DeviceResolutionType.Iphone6 					: 
			{
				dist = (int)(sprite1.width * 0.2f);
				chat.positionFromBottomLeft(0.3f , 0.015f);
				break;
			}
			case DeviceResolutionType.Iphone6p					:
			{
				dist = (int)(sprite1.width * 0.2f);
				chat.positionFromBottomLeft(0.3f , 0.015f);
				break;
			}
				
		}
		// Six equal gaps around five buttons, with the int cast applied before the division. For
		// example, a 1136 px screen with 200 px buttons gives (1136 - 1000) / 6 = 22.
		dist = (int)(Screen.width - sprite1.width * 5) / 6;
		UIHorizontalLayout v = new UIHorizontalLayout((int)dist);
		for (int i = 0; i < 5; i++)
		{
			UIButton button;
			if(i != 4)
			{
				button = UIButton.create(buttonToolkit, "brown button.png", "brown button.png", 0, 0);
			}
			else
			{
				button = UIButton.create(buttonToolkit, "profile button.png", "profile button.png", 0, 0);
			}

			// Shrunk to 80% to match the measuring sprite used for the spacing.
			button.setSize(button.width * 0.8f , button.height);
			
			button.onTouchUpInside += this.lowerpanelButtonPressed;
			button.showScaleAnim = true;
			button.userData = buttonactionM[i];

			UISprite ButtonIcon;
			string s = buttonnamesMIcon[i];
			// These icon names lack the extension, so .png is appended here.
			ButtonIcon = commonToolkit.addSprite(s + ".png", 0, 0);
			ButtonIcon.parentUIObject = button;
			ButtonIcon.setSize(ButtonIcon.width * 0.9f, ButtonIcon.height * 0.9f);
			ButtonIcon.positionFromBottom(0.14f);
			ButtonIcon.color = GlobalScript.creamColor;
			
			UITextInstance l = text3.addTextInstance(buttonnamesM[i], 0, 0 , 1);
			l.color = GlobalScript.creamColor;
			l.parentUIObject = button;
			l.positionFromTop(0.2f);
			v.addChild(button);
			
			if (i == 4)
				nextbutton = button;
			butn[i] = button;
			ButnIcons[ i ] = ButtonIcon;
			butnLables [ i ] = l;
		}
		v.matchSizeToContentSize();
		v.parentUIObject = bgMulti;
		v.positionCenter();
	}
	
	/// <summary>
	/// Shows the menu (hide false) or hides it. Both toolkits get useOutsideTouchControl equal to
	/// hide, and the glow is switched off first so that, when showing, it returns only after
	/// showGlowEffect's delay.
	/// </summary>
	public void hideGameObject(bool hide)
	{

		
		buttonToolkit.useOutsideTouchControl = hide;
		commonToolkit.useOutsideTouchControl = hide;
		
		// Activated before the StartCoroutine calls below, since Unity does not start coroutines
		// on an inactive object.
		gameObject.SetActive(!hide);
		glowType.SetActive (false);
		if (!hide)
		{
			StartCoroutine (showGlowEffect());

			if (Load_chat.instance != null)
			{
				Load_chat.instance.gameObject.SetActive(true);
				Load_chat.forceClose = false;
                Load_chat.show_chatButton = true;

            }
			UpperHeader.prevMenuFlowScreen = MenuFlowScreens.SquadSelector;
			UpperHeader.menuFlowScreen = MenuFlowScreens.SquadSelector;
			// Puts the window one screen width off to the right at once, so AnimateAll's slide
			// starts from the same spot.
			window.position = windowPos + Vector3.right * Screen.width;
			// Reloads the selections from GlobalScript. Slot 4 is not refreshed and keeps its
			// previous value, which starts at 1, i.e. showcase index 0.
			itemcount[0] = GlobalScript.selectionGridBowInt + 1;
			itemcount[1] = GlobalScript.selectionGridArmorInt + 1;
			itemcount[2] = GlobalScript.selectionGridSpearInt + 1;
			itemcount[3] = GlobalScript.selectionGridCatapultInt + 1;
			itemcount[5] = GlobalScript.selectionGridSquadInt + 1;
			StartCoroutine (AnimateAll());
		}
		else
		{
			glowType.SetActive (false);
		}		
	}
	
	/// <summary>
	/// Waits one frame and then always opens on store item 5. It moves the store display there and
	/// repositions its squad. moveInDirection(0) then keeps currentItem at 5 but refreshes every
	/// bar, value and the title before the window slides in.
	/// </summary>
	IEnumerator AnimateAll()
	{
		yield return 0;
		currentItem = 5;
		UpdateStorePosition.instance.MoveObjectTo (5);
		StoreItemsReferences.instance.itemShowCases [currentItem].UpdateSquadPos ();
		moveInDirection(0);
		window.positionFromTo(1f, windowPos + Vector3.right * Screen.width, windowPos,Easing.Exponential.easeOut);
	}
	
	/// <summary>
	/// Moves the selection to the pressed toggle by clearing the old one's disabled and highlighted
	/// state and setting both on the sender. Weapon steps one item back and moves the store to
	/// object 5; Armour steps forward and moves it to object 1. Any other name changes only the
	/// highlight.
	/// </summary>
	void WeaponArmourButtonClicked(UIButton sender)
	{
		weaponButtonSelected.highlighted = false;
		weaponButtonSelected.disabled = false;
		weaponButtonSelected = sender;
		weaponButtonSelected.disabled = true;
		weaponButtonSelected.highlighted = true;
		
		if(sender.Name == "Weapon")
		{
			moveInDirection(-1);
			UpdateStorePosition.instance.MoveObjectTo (5);
		}
		else if(sender.Name == "Armour")
		{
			moveInDirection(1);
			UpdateStorePosition.instance.MoveObjectTo (1);
		}
	}
	
	void refreshWhiteDots()
	{
	}
	
	void refreshGreyDot()
	{
	}
	
	/// <summary>
	/// Ignored while Load_chat.once is set; otherwise the action runs in AnimateButtons.
	/// </summary>
	void lowerpanelButtonPressed (UIButton sender)
	{
		if(Load_chat.once)
			return;
		StartCoroutine (AnimateButtons(sender));
	}
	
	IEnumerator AnimateButtons(UIButton sender)
	{
		// WaitForSeconds(0) postpones the action to a later frame, which is why Load_chat.once is
		// checked again after it. A value with no case below only turns on outside touch control
		// for buttonToolkit.
		yield return new WaitForSeconds(0f);
		EquippedGunsModes selected = (EquippedGunsModes)sender.userData;
		if(Load_chat.once)
			yield break;

		buttonToolkit.useOutsideTouchControl = true;
		
		switch(selected)
		{
		// Profile and Leaderboard instantiate their prefab from Resources, force the chat closed
		// and hide this menu.
		case EquippedGunsModes.Profile:
			Load_chat.forceClose = true;
			Instantiate(Resources.Load("ShowProfile"));
			hideGameObject(true);
			break;
		case EquippedGunsModes.Leaderboard:
			Load_chat.forceClose = true;
			Instantiate(Resources.Load("ShowLeaderBoard"));
			hideGameObject(true);
			break;
		// Opens the StoreItemsLanlerio store and logs a shop click to both Facebook and Firebase
		// analytics.
		case EquippedGunsModes.Armoury:
			Load_chat.forceClose = true;
			StoreItemsLanlerio.instance.hideGameObject(false);
			hideGameObject(true);
			FacebookManager.instance.LogEvent("Shop Clicked");
			PBFireBaseAnalytics.Instance.LogEvent("ShopClicked");
			break;
		// The BIO game type goes on to map selection. Other types go to the multiplayer arena
		// screen, with chat forced closed and the header's Facebook icons hidden.
		case EquippedGunsModes.Next:
                if (BIOMenu.gameType == GameType.BIO)
                {
                    BIOMenu.instance.ToggleBowVisibility(false);
                    MapSelectionLanlerio.instance.hideGameObject(false);
                    hideGameObject(true);
                }
                else
                {
                    Load_chat.forceClose = true;
                    BIOMenu.instance.ToggleBowVisibility(false);
                    UpperHeader.instance.ToggleFbIcons(false);
                    MultiArenaSelectionScript.instance.hideGameObject(false);
                    hideGameObject(true);

                }
            this.gameObject.SetActive(false);
			break;
		// Like Armoury, but the showcase is first set to the highest item purchased for the
		// current slot, as reported by SceneLoader.
		case EquippedGunsModes.SwitchWeapon:
			Load_chat.forceClose = true;
			int maxItem = SceneLoader.Instance.GetMaximumItemPurchased (currentItem);
			StoreItemsReferences.instance.itemShowCases [currentItem].currentItem = maxItem;
 			StoreItemsLanlerio.instance.hideGameObject(false);
			hideGameObject(true);
			Load_chat.forceClose = true;
			FacebookManager.instance.LogEvent("Shop Clicked");
			PBFireBaseAnalytics.Instance.LogEvent("ShopClicked");
			break;
		}
	}	

	/// <summary>
	/// Handles the int-coded upgrade button: 0 opens the store, 1 opens UpgradeItems and its reward
	/// video, and 2 and 3 step one item back or forward. After every case the current item is saved
	/// to startShowItem; nothing runs while Load_chat.once is set.
	/// </summary>
	void buttonPressed (UIButton sender)
	{
		int userDataNo = (int)sender.userData;
		if(Load_chat.once)
			return;
		switch (userDataNo)
		{
			case 0:
			{
				StoreItemsLanlerio.instance.hideGameObject(false);
				hideGameObject(true);
                    Load_chat.forceClose = true;
                break;
			}
			case 1:
			{
				UpgradeItems.instance.hideGameObject(false);
				hideGameObject(true);
                    Load_chat.forceClose = true;
                GlobalScript.rewardactivate = true;
				UpgradeItems.instance.showrewardvideo();
				break;
			}

			case 2:			//previousPressed
			{
				moveInDirection(-1);
				break;
			}
			case 3:			//nextPressed
			{
				moveInDirection(1);
				break;
			}

			 default:
			break;
		}
		startShowItem = currentItem;
	}

	/// <summary>
	/// Steps currentItem by dir and refreshes everything shown for the new item. A target outside 0
	/// to 5, such as dir 1 at item 5, leaves everything unchanged, and dir 0 redraws the current
	/// item.
	/// </summary>
	void moveInDirection(int dir) 
	{

		if( currentItem + dir < 0 || currentItem + dir > 5)
		{
			return;
		}
		
		currentItem += dir;
		// The showcase takes a zero-based index, hence the minus one: an itemcount of 3 selects
		// showcase entry 2.
		StoreItemsReferences.instance.itemShowCases [currentItem].currentItem = itemcount [currentItem] - 1;

		for (int i = 0; i < totalItems; i++)
		{
			statstext[i].text = getItemName(i);
		}
		loadGunInfo(currentItem);
		// Sized by totalItems but filled once per itemPropertiesList entry, so that list must not
		// be longer than totalItems, statsdigit, gunstats or the second dimension of
		// itemPropertiesMaxValues.
		float[] temppropstore = new float[totalItems];
		for (int i = 0; i < itemPropertiesList.Length; i++)
		{
			// Each property's entry at its selected upgrade level is a Hashtable whose value is
			// read with float.Parse, which throws on text it cannot parse. The bar shows value
			// divided by that property's maximum for the current item, floored at 0.01 so it never
			// looks empty: 30 of 120 fills 0.25, and 0 fills 0.01.
			float valuee = float.Parse(((Hashtable)itemPropertiesList[i][ itemUpgradeLevelsSelected[i]])["value"].ToString());
			statsdigit[i].text = "" + valuee;
			temppropstore[i] = valuee / itemPropertiesMaxValues[currentItem,i];

			if (temppropstore[i] < 0.01f)
				temppropstore[i] = 0.01f; 

			gunstats[i].value = temppropstore[i];
		}
		char[] arr = itemname.ToCharArray();
		for (int x = 0; x < arr.Length; x++)
		{
			if (arr[x] == ' ')
			{
				arr[x] = '\n';
				break;
			}
		}
		gunnametext.text = itemname;
		
		window.positionFromTo(1f, windowPos + Vector3.right * Screen.width, windowPos,Easing.Exponential.easeOut);
	}

	void refreshLeftRightButton()
	{
	}
	
	/// <summary>
	/// Sets the layer on obj and, depth-first, on every descendant, so the whole glow prefab
	/// renders on one layer.
	/// </summary>
	void setLayer(GameObject obj, int layer)
	{
		obj.layer = layer;
		int count = obj.transform.childCount;
		for ( int i = 0; i < count; i++ )
			setLayer(obj.transform.GetChild(i).gameObject,layer);
	}

	/// <summary>
	/// true activates only storeItems[5]; false deactivates every entry in storeItems.
	/// </summary>
	public void ToggleBowVisibility(bool val)
	{
		if(val == true)
		{
			UpdateStorePosition.instance.storeItems[5].SetActive(val);
		}
		else
		{
                for ( int i = 0 ; i < UpdateStorePosition.instance.storeItems.Length ; i ++ )
			    UpdateStorePosition.instance.storeItems[i].SetActive(val);
		}
	}

}
