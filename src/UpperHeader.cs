/*
 * Builds and runs the header bar along the top of the menu screens. It shows cash, gems, energy,
 * medals, level and rank, and holds the back, settings, store, power and sale buttons, all laid
 * out as children of one top-bar sprite with per-device sizes and offsets. Each frame, Update
 * compares the shown cash, coin and energy against GlobalScript and animates any change through
 * scoreAnim. The progressAnimation coroutine fills the experience bar and shows level-up reward
 * popups; at most once per instance, after the tutorial, it runs the unlock checks. Those checks
 * fill the index fields, flags and a, b, c, d, e, which checkForWeaponUnlock later reads to show
 * one unlock popup. Back navigation switches on the shared static menuFlowScreen to hide and show
 * other menu singletons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Unity component for the header bar; the UI objects are built in Start, so most members assume
/// Start has already run.
/// </summary>
public class UpperHeader : MonoBehaviour
{
	/// <summary>
	/// Assigned partway through Start, not in Awake, and cleared in OnDestroy, so other scripts see
	/// null both before this header's Start and after it is destroyed.
	/// </summary>
	public static UpperHeader instance;

	/// <summary>
	/// Static and shared with the menu screens; backButtonPressed switches on it to decide which
	/// panels to hide and show.
	/// </summary>
	public static MenuFlowScreens menuFlowScreen = MenuFlowScreens.BioMenu;
	/// <summary>
	/// Read only by the Store and Upgrade back cases, to choose whether to return to the squad
	/// selector or to the equipped-items panel.
	/// </summary>
	public static MenuFlowScreens prevMenuFlowScreen;

	/// <summary>
	/// Static, so it survives scene changes; Start resets it to false on each load.
	/// </summary>
	public static bool onsalesClick;

    /// <summary>
    /// Last values written to the cash and coin texts; Update starts a count animation whenever
    /// GlobalScript.Cash or GlobalScript.Coin differs from them.
    /// </summary>
    public int currentcash = 0;
    public int currentcoin = 0;
	
	/// <summary>
	/// Mirror of GlobalScript.energy shown as "N/10"; Update refreshes it when the global value
	/// changes.
	/// </summary>
	public int currentenergy = 10;

	/// <summary>
	/// Positions in the item-name arrays of the unlock checks; -1 means nothing is recorded yet,
	/// and each check fills a slot only while it still holds -1.
	/// </summary>
	public int indexbow1 = -1;
	public int indexcat1 = -1;
	public int indexspear1 = -1;
	public int indexarmor = -1;
	public int indexsquad1 = -1;
	public int indexbow2 = -1;
	public int indexcat2 = -1;
	public int indexspear2 = -1;
	public int indexsquad2 = -1;
	/// <summary>
	/// Set to 1 or 0 by the bow, catapult, spear, armor and squad unlock checks respectively;
	/// checkForWeaponUnlock reads a, b, c and e to pick which unlock popup to show.
	/// </summary>
	public int a = 0;
	public int b = 0;
	public int c = 0;
	public int d = 0;
	public int e = 0;

	/// <summary>
	/// Per-category flags: the "1" flag becomes true when a first item of that category is recorded
	/// and the "2" flag when a second one is; they persist between calls and route later properties
	/// into the "2" tables.
	/// </summary>
	public bool bo1;
	public bool bo2;
	public bool ca1;
	public bool ca2;
	public bool sp1;
	public bool sp2;
	public bool sq1;
	public bool sq2;

	/// <summary>
	/// Item property tables returned by StoreItemProperties.getItemProperties; checkForWeaponUnlock
	/// reads their "name" entry for the popup.
	/// </summary>
	public Hashtable gunpropsbow;
	public Hashtable gunpropsbow2;
	public Hashtable gunpropscat;
	public Hashtable gunpropscat2;
	public Hashtable gunpropsspear;
	public Hashtable gunpropsspear2;
	public Hashtable gunpropsarmor;
	public Hashtable gunpropssquad;
	public Hashtable gunpropssquad2;




	public UIToolkit buttonToolkit;
	public UIToolkit textToolkit;
	public UIToolkit flagsToolkit;
	public UIToolkit commonToolkit;

	public UIToolkit offersToolkit;


	public AudioClip sound;

	public UIText text1;
	public UIText text2;
	public UIText text3;
	public UIText text4;

	public UIButton plusbutton;
	public UIButton backbutton;
	public UIButton powericon;
	public UIButton fb_icon;
	public UISprite saleSideIcon;

	public UIButton settingsButton;

	UISprite[] powerbars;
    UISprite namebar;
	UIProgressBar levelprogressbar;

	UITextInstance cashtext;
	UITextInstance cointext;
	UITextInstance leveltext;
	UITextInstance powerText;
	UISprite _powerAnimPane;
	UITextInstance powerReductionText;

    UITextInstance alert_buttonText;
    UISprite alert_buttonBg;

	UITextInstance medaltext;
	UITextInstance salesDiscount;
	UITextInstance ranktext;
	UISprite gcIcon2;
	UISprite rankicon;
	UIAnimation windowAnim;
    UIButton timererrorbar;
    UITextInstance salesText;
    UIButton gcIcon;

	bool showError = false;
	bool gcAuthenticated = false;
	bool showUnlockScreenOnce = true;

	Vector3 namebarpos;
	/// <summary>
	/// Resting local position of the energy pane, captured in Start; both slide animations move
	/// relative to it.
	/// </summary>
	Vector3 _powerPanePos;
	
	/// <summary>
	/// Per-device multipliers for the level progress bar's height and bottom offset, set in the
	/// first device switch of Start.
	/// </summary>
	private float barScaleFactor = 1f;
	private float barPosFactorY = 1f;

	/// <summary>
	/// Added as a component in Start; OnGUI draws the player name label through it.
	/// </summary>
	OSFontToTexture OFT;
	LoadingSound loadingSoundRef;


    GameObject menuEffect;

    public AudioClip energyDeductionSound;
    public GameObject energyDeductionEffect;
    GameObject energyEffectInstance;

    public Camera uiCam;

	public GameObject glowType;
	public Transform glowPosition;
	Vector3 glow_pos;
	
	Camera cam;

	GUIStyle namestyle;
	AudioClip animsound;
	AudioSource animaudio;
	/// <summary>
	/// Counts frames of the current score animation; the tick sound is only restarted while it is
	/// below 50.
	/// </summary>
	int animSoundCount = 0;
	public GUISkin inputskin;
	/// <summary>
	/// Screen rectangle for the player name label, computed in Start from the namebar's position
	/// and size.
	/// </summary>
	Rect posrect = new Rect();

	/// <summary>
	/// Maps each rank name to its sprite file; filled by fillRankToSymbol before Start creates the
	/// rank icon.
	/// </summary>
	Hashtable rankToSymbol;
	
	#region MonoBehaviour

	/// <summary>
	/// Clears the static reference so callers don't reach a destroyed header.
	/// </summary>
	void OnDestroy() {
		instance = null;
	}

	/// <summary>
	///   <para>Start is called just before any of the Update methods is called the first time.</para>
	/// </summary>
	void Start()
	{
		// Static flag reset on every header start so a value from a previous scene does not carry
		// over.
		onsalesClick = false;
		OFT = gameObject.AddComponent<OSFontToTexture> ();

		cam = gameObject.GetComponentInChildren<Camera>();
		// Depth-only clearing with depth 120 draws this camera's UI on top of cameras with a lower
		// depth, without wiping what they drew.
		cam.clearFlags = CameraClearFlags.Depth;
		cam.depth = 120;

		uiCam = transform.Find("UICamera").GetComponent<Camera>();

		// Starts the looping menu music only when music is enabled and the object exists;
		// loadingSoundRef below is later told to switch back to menu sound on some back presses.
		GameObject sound = GameObject.Find("SoundAnima");
		if (sound != null && SettingsLanlerio.isMusic){
			AudioSource temp = sound.GetComponent<AudioSource>();
			temp.mute = false;
			if (!temp.isPlaying)temp.Play();
		}

		loadingSoundRef = sound.GetComponent<LoadingSound>();
		
		// Must run before the rank icon is created further down, which looks the current rank up
		// in this table.
		fillRankToSymbol();
		updateCountryName();
	
		// Pulls the whole header 20 units toward the camera along -z so it sits in front of the
		// other menu UI.
		this.gameObject.transform.position -= Vector3.forward * 20;
		instance = this;
		
		// Four text renderers from textToolkit; text3 backs the cash, coin and energy numbers,
		// text1 the medals and rank, text2 the level and sale labels.
		text1 = new UIText(textToolkit, "Go_32", "Go_32.png");
		text2 = new UIText(textToolkit, "Go_24", "Go_24.png");
		text3 = new UIText(textToolkit, "Go_32", "Go_32.png");
		text4 = new UIText(textToolkit, "Tall_Gold_32", "Tall_Gold_32.png");
		
		text1.lineSpacing=1.0f;
		
		// The four DEVICEFACTOR values checked here recur throughout Start; for them the text uses
		// wider letter gaps, larger scales and slightly different offsets.
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			text1.letterGapControl=1.07f;
			text2.letterGapControl=1.07f;
			text3.letterGapControl=1.07f;
		}
		
		text4.letterGapControl=1.2f;
		
		// Device defaults; only barScaleFactor and barPosFactorY from this switch reach the layout
		// below, where they shape the level progress bar.
		float gcIconSize = Screen.height*0.1f;
		float top_main_pos = 0.9f;
		float icon_top_pos = 0.377f;
		
		switch (SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Ipad:
		case DeviceResolutionType.IpadRetina:
		{
			gcIconSize = Screen.height*0.09f;
			barScaleFactor = 1;
			barPosFactorY = 0.1f;
		}break;
		
		case DeviceResolutionType.Iphone:
			gcIconSize = Screen.height*0.11f;
			top_main_pos = 0.9f;
			icon_top_pos = 0.377f;
		break;
		
		case DeviceResolutionType.IphoneWide:
		{
			gcIconSize = Screen.height*0.11f;
			top_main_pos = 1f;
		}break;
		
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
		{
			gcIconSize = Screen.height*0.11f;
			top_main_pos = 1f;
			barScaleFactor = .9f;
			barPosFactorY = 1.25f;
		}break;
		}

		// Sizes scale with screen width against a 2048-wide reference: at 1024 px wide the bar is
		// 1040 × 64, a little wider than the screen, and all later elements are parented to it.
		UISprite topbar = commonToolkit.createBackground("Top bar.png", 2080f*Screen.width/2048f, 128f*Screen.width/2048f, 1);
		topbar.positionFromTop(-0.002f);
		
		
		//plusbutton
		plusbutton = UIButton.create(buttonToolkit, "Plus button.png", "Plus button pressed.png", 0, 0);
		// Plus button opens the store; it is shrunk to 90% and pinned to the bar's right edge.
		plusbutton.setSize(plusbutton.width*0.9f, plusbutton.height*0.9f);
		plusbutton.parentUIObject = topbar;
		plusbutton.positionFromRight(0.013f);
		plusbutton.onTouchUpInside += plusButtonPressed;
		plusbutton.touchDownSound =this.sound;
		
		//cash icon
		UISprite cashicon = commonToolkit.addSprite("Coins icon.png", 0, 0);
		cashicon.setSize(cashicon.width*0.45f, cashicon.height*0.45f);
		
		cashicon.parentUIObject = topbar;
		cashicon.positionFromTopRight(0.1f, 0.2f);
		
		// Seeding the cached values before the texts are built stops Update from running a
		// count-up animation on the first frame.
		currentcash = GlobalScript.Cash;
		currentcoin = GlobalScript.Coin;
		
		//cash text
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
			cashtext = text3.addTextInstance(string.Format("{0:N0}",currentcash), 0, 0, 1.0f, 0);
		else
		cashtext = text3.addTextInstance(string.Format("{0:N0}",currentcash), 0, 0, 0.8f, 0);
		
		// Cash and coin labels are centred and offset from the bar's bottom so they sit beside
		// their icons.
		cashtext.alignMode = UITextAlignMode.Center;
		cashtext.parentUIObject = topbar;
		cashtext.positionFromBottom(0.1f, 0.282f);
		cashtext.color = GlobalScript.creamColor;


        UISprite cointicon = commonToolkit.addSprite("Gems.png", 0, 0);
		cointicon.setSize(cointicon.width*0.35f, cointicon.height*0.35f);
		
		cointicon.parentUIObject = topbar;
        cointicon.positionFromTopRight(0.1f, 0.105f);
		
		//coin text
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
			cointext = text3.addTextInstance(string.Format("{0:N0}",currentcoin), 0, 0, 1.0f, 0);
		else
		cointext = text3.addTextInstance(string.Format("{0:N0}",currentcoin), 0, 0, 0.8f, 0);
		
		cointext.alignMode = UITextAlignMode.Center;
		cointext.parentUIObject = topbar;
        cointext.positionFromBottom(0.1f, 0.382f);
		cointext.color = GlobalScript.creamColor;
		//backbutton
		backbutton = UIButton.create(buttonToolkit, "Back button.png", "Back button pressed.png", 0, 0);
		backbutton.parentUIObject = topbar;
		backbutton.positionFromLeft(0.01f);
		backbutton.onTouchUpInside += backButtonPressed;

		// Pads the back button's touch area by half its height on every side; a 80 px tall button
		// gets 40 px extra each way.
		backbutton.highlightedTouchOffsets = backbutton.normalTouchOffsets = new UIEdgeOffsets((int)(backbutton.height/2),(int)(backbutton.height/2),(int)(backbutton.height/2),(int)(backbutton.height/2));

		// Builds a glow effect under a new empty child object; plusButtonPressed deactivates that
		// child to hide the glow.
		glow_pos= topbar.localPosition;
		glowType = new GameObject();
		glowType.transform.parent = this.gameObject.transform;
		glowType.transform.localPosition = new Vector3(0,0,0);
		GameObject glow_button_effect = Instantiate(Resources.Load("GlowButtons/GlowButton3"), this.glowPosition.position, glowPosition.rotation) as GameObject;
		glow_button_effect.transform.parent = glowType.transform;
		glow_button_effect.transform.localPosition = new Vector3(1.45f,1.06f,2);
		// A negative x scale mirrors the effect horizontally; setLayer then moves it and all its
		// descendants onto the UI layer.
		glow_button_effect.transform.localScale = new Vector3(-2f,2f,2f);
		setLayer(glow_button_effect, LayerMask.NameToLayer("UI"));

		// Per-device position and scale for the glow; the 1024×600 check after the switch
		// overrides the position once more.
		switch (SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Iphone:
		{
			glow_button_effect.transform.localPosition = new Vector3(1.62f,1.05f,2);
		}break;
		
		case DeviceResolutionType.IphoneWide:
		{
			glow_button_effect.transform.localPosition = new Vector3(1.94f,1.03f,2);
			glow_button_effect.transform.localScale = new Vector3(-2.1f,2.1f,2.1f);
			if (SceneLoader.SUB_DEVICEFACTOR == "_tizen1.6")
			{
				glow_button_effect.transform.localPosition = new Vector3(1.82f,1.03f,2);
				glow_button_effect.transform.localScale = new Vector3(-2.2f,2.2f,2.1f);
			}
		}break;
		
		case DeviceResolutionType.Iphone6:
		{
			glow_button_effect.transform.localPosition = new Vector3(1.94f,1.03f,2);
			glow_button_effect.transform.localScale = new Vector3(-2.2f,2.2f,2.2f);
		}break;
		
		case DeviceResolutionType.Iphone6p:
		{
			glow_button_effect.transform.localPosition = new Vector3(1.935f,1.03f,2);
			glow_button_effect.transform.localScale = new Vector3(-2.1f,2.1f,2.1f);
		}break;
		}

		if (Screen.width == 1024 && Screen.height == 600) {
			glow_button_effect.transform.localPosition = new Vector3(1.855f,1.03f,2);
		}


		//settings button
		settingsButton = UIButton.create(buttonToolkit, "setting_icon.png", "setting_icon.png", 0, 0);
		settingsButton.parentUIObject = topbar;
        settingsButton.color = GlobalScript.creamColor;
		settingsButton.positionFromLeft(.025f);
		settingsButton.onTouchUpInside += settingsButtonPressed;
		// Hidden at first; ToggleBackSettingsButton shows either the settings button or the back
		// button, never both.
		settingsButton.hidden = true;

		//namebar bar
		namebar = commonToolkit.addSprite("Top bar.png", 0, 0);
		namebar.setSize(namebar.width*6.8f, namebar.height);
		namebar.parentUIObject = topbar;
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
			namebar.positionFromTopLeft(0.12f, 0.07f);
		else
			namebar.positionFromTopLeft(0.12f, 0.07f);

		// Label rectangle starts 8.5% in and 42% down from the namebar's corner and is 90% as
		// wide; it is computed before the bar is hidden, so the name is still drawn in OnGUI.
		posrect = new Rect(namebar.position.x+namebar.width*0.085f, namebar.position.y+namebar.height*0.42f, namebar.width*0.9f, namebar.height);

		// hiding namebar for now
		namebar.hidden = true;


		//powerbar
		powericon = UIButton.create(commonToolkit, "hPower icon.png", "hPower icon.png", 0, 0);
		powericon.setSize(powericon.width*0.3f, powericon.height*0.3f);
		powericon.parentUIObject = topbar;
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
			powericon.positionFromTop(0.1f, 0.087f);
		else
			powericon.positionFromTop(0.1f, 0.11f);
		powericon.onTouchUpInside += powerButtonPressed;
		powericon.touchDownSound =this.sound;
		// Extends the power icon's touch area by its full height on each side.
		powericon.normalTouchOffsets = 
			powericon.highlightedTouchOffsets = new UIEdgeOffsets((int)(powericon.height));


		// The "/10" denominator is fixed text; updateBars rewrites the same format.
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
			powerText = text3.addTextInstance(""+currentenergy + "/10",  0, 0, 1.0f, 0);
		else
		powerText = text3.addTextInstance(""+currentenergy + "/10",  0, 0, 0.8f, 0);
		powerText.alignMode = UITextAlignMode.Center;
		powerText.parentUIObject = topbar;
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
			powerText.positionFromBottom(0.1f, 0.087f);
		else
			powerText.positionFromBottom(0.1f, 0.11f);
        powerText.color = GlobalScript.creamColor;
		
		// Pane that slides down under the energy readout to show how much energy was spent;
		// powerReductionText is its child and moves with it.
		_powerAnimPane = commonToolkit.addSprite("battery_panel_blue_border.png", 0, 0, 2);		
		_powerAnimPane.setSize(_powerAnimPane.width, _powerAnimPane.height);
		_powerAnimPane.parentUIObject = topbar;
		
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
			_powerAnimPane.positionFromCenter(-0.15f, 0.087f);
		else
			_powerAnimPane.positionFromCenter(-0.15f, 0.11f);
		
		powerReductionText = text3.addTextInstance(string.Empty, 0, 0, 1f, 1);
		powerReductionText.color = GlobalScript.creamColor;
		powerReductionText.parentUIObject = _powerAnimPane;
		powerReductionText.positionFromCenter(0, -0.05f);
		
		// Saved after positioning so the slide animations can return the pane exactly here.
		_powerPanePos = _powerAnimPane.localPosition;

		//medal
		UISprite medal = commonToolkit.addSprite("Medal.png", 0, 0);
		medal.parentUIObject = topbar;
		medal.setSize(medal.width*0.8f, medal.height*0.8f);

		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
			medal.positionFromTop(0.03f, 0.17f);
		else
			medal.positionFromTop(0.05f, 0.19f);

		Debug.Log(">> UH got medals: " + GlobalScript.totalMedals);
		string pointsString = string.Format("{0:N0}", GlobalScript.totalMedals);
		
		//points text
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
			medaltext = text1.addTextInstance(pointsString, 0, 0, 1.0f, 0, GlobalScript.creamColor);
		else
			medaltext = text1.addTextInstance(pointsString, 0, 0, 0.8f, 0, GlobalScript.creamColor);	
		
		medaltext.alignMode = UITextAlignMode.Center;
		medaltext.parentUIObject = topbar;
		
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
			medaltext.positionFromBottom(0.1f, 0.17f);
		else
			medaltext.positionFromBottom(0.1f, 0.19f);
        medaltext.color = GlobalScript.creamColor;
		
		//level text
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
			leveltext = text2.addTextInstance("Lv."+ (GlobalScript.expLevel + 1), 0, 0, 1.15f, 0);
		else
		leveltext = text2.addTextInstance("Lv."+ (GlobalScript.expLevel + 1), 0, 0, 1.0f, 0);
		leveltext.parentUIObject = topbar;
		leveltext.positionFromBottomLeft(0.08f, 0.087f);
        leveltext.color = GlobalScript.creamColor;

		//lvlbar
		UISprite lvlbarbase = commonToolkit.addSprite("Level bar.png", 0, 0);
		lvlbarbase.setSize(lvlbarbase.width*0.8f, lvlbarbase.height*0.6f);
		lvlbarbase.parentUIObject = topbar;
		
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
			lvlbarbase.positionFromBottomLeft(0.11f, 0.141f);
		else
			lvlbarbase.positionFromBottomLeft(0.11f, 0.146f);
		
		// Progress bar sized to 96% of the base sprite; resizeTextureOnChange with the original
		// width makes the fill width follow the value.
		levelprogressbar = UIProgressBar.create(commonToolkit, "Level bar base.png", 0, 0);	
		levelprogressbar.parentUIObject = lvlbarbase;
		levelprogressbar.setSize(lvlbarbase.width*0.96f, lvlbarbase.height*barScaleFactor);
		levelprogressbar.positionFromBottomLeft(0.08f*barPosFactorY, 0.009f);
		levelprogressbar.resizeTextureOnChange = true;
		levelprogressbar.setOriginalWidth(lvlbarbase.width);


		// Fills the bar from the previous experience value to the current one and handles any
		// level-ups on the way.
		StartCoroutine(progressAnimation(levelprogressbar));
	


	
		//rank text
		float ranktextupper=0.03f;
		
		
		//exception for army strength
		if( GlobalScript.rank.Length>8 ){
			// Longer rank names, such as "El. Warrior" at 11 characters, use a smaller offset for
			// both text and icon.
			ranktextupper = 0.015f;
		}
		
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
			ranktext = text1.addTextInstance(GlobalScript.rank, 0, 0, 1.0f, 0);
		else
			ranktext = text1.addTextInstance(GlobalScript.rank, 0, 0, 0.7f, 0);
		
		ranktext.parentUIObject = topbar;
		ranktext.alignMode = UITextAlignMode.Center;
		
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
			ranktext.positionFromCenter(0.28f, -0.03f);
		else
			ranktext.positionFromCenter(0.28f, ranktextupper);
        ranktext.color = GlobalScript.creamColor;


		//rank icon
		rankicon = commonToolkit.addSprite(rankToSymbol.ContainsKey(GlobalScript.rank) ? rankToSymbol[GlobalScript.rank].ToString() : "Rank symbol 1.png", 0, 0);
		rankicon.setSize(rankicon.width*0.65f, rankicon.height*0.65f);
		rankicon.parentUIObject = topbar;
		ranktext.alignMode = UITextAlignMode.Center;
		
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
			rankicon.positionFromTop(0.1f, -0.03f);
		else
			rankicon.positionFromTop(0.1f, ranktextupper);
		
		//facebook ico
		fb_icon = UIButton.create(offersToolkit, "Sale_icon.png", "Sale_icon.png", 0, 0);
		// Button id read back by buttonPressed; id 1 opens the sales panel.
		fb_icon.userData = 1/*id*/;
        fb_icon.color = GlobalScript.creamColor;

		fb_icon.setSize(fb_icon.width*0.8f, fb_icon.height*0.8f);
		fb_icon.parentUIObject = topbar;
		
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
			fb_icon.positionFromTop(0.15f, -0.17f);
		else
			fb_icon.positionFromTop(0.15f, -0.12f);
		
		fb_icon.onTouchUpInside += buttonPressed;
		
		// Side banner holding the "SALE" text; parented to fb_icon so both move and scale
		// together.
		saleSideIcon = offersToolkit.addSprite("Sale_icon_2.png", 0, 0, -2);
		saleSideIcon.setSize(saleSideIcon.width*0.5f, saleSideIcon.height);
		saleSideIcon.parentUIObject = fb_icon;
		
		saleSideIcon.positionFromTopRight(0.18f, 0);
		
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
			salesText = text2.addTextInstance("SALE", 0, 0, 1.0f, -3);
		else
		salesText = text2.addTextInstance("SALE", 0, 0, 0.7f, -3);
        salesText.color = GlobalScript.creamColor;
		salesText.alignMode = UITextAlignMode.Center;
		salesText.parentUIObject = saleSideIcon;
		salesText.positionCenter ();

        //Message alert icon
        alert_buttonBg = commonToolkit.addSprite("Message alert icon.png", 0, 0);
        // Message badge on the sale button; it and its text start hidden.
        alert_buttonBg.setSize(alert_buttonBg.width * 0.8f, alert_buttonBg.height*0.8f);
		alert_buttonBg.parentUIObject = fb_icon;
		alert_buttonBg.positionFromTopRight (-0.15f, -0.35f);
		alert_buttonBg.hidden = true;
        alert_buttonText = text2.addTextInstance(string.Empty, 0, 0, 0.8f);
        alert_buttonText.color = GlobalScript.creamColor;
        alert_buttonText.parentUIObject = alert_buttonBg;
        alert_buttonText.positionFromCenter(-0.02f,-0.043f);
		alert_buttonText.hidden = true;
		fb_icon.showScaleAnim = true;
		
		
		
		//gamecenter ico
		gcIcon = UIButton.create(commonToolkit, "orange_icon.png", "orange_icon.png", 0, 0,10);
		// Matched to the sale button's size so the two icons line up.
		gcIcon.setSize(fb_icon.width, fb_icon.height);
		gcIcon.parentUIObject = topbar;
		
		gcIcon.positionFromTop(0.2f, ranktextupper-0.15f);

		gcIcon2 = commonToolkit.addSprite("Arrow 2.png",0,0,10);
		gcIcon2.color = Color.green;
		gcIcon2.parentUIObject = gcIcon;
		gcIcon2.positionCenter();

		// Picks a GUI skin by screen width: below 2100 px the choice depends on the device suffix,
		// otherwise a fixed skin is loaded.
		if (inputskin == null)
		{
			if(Screen.width < 2100)
			{
				if (SceneLoader.SUB_DEVICEFACTOR.Equals("_tizen1.6")){
					inputskin = Resources.Load("inputskin_android small") as GUISkin;
				}
				else
				{
					inputskin = Resources.Load("inputskin" + SceneLoader.DEVICEFACTOR) as GUISkin;
				}
			}
			else
			{
				inputskin = Resources.Load("inputskin_ipad3") as GUISkin;
			}
		}
		
		// Names longer than 11 characters use custom style 7, others style 5; OnGUI re-picks the
		// style each call with a 10-character threshold.
		if (NotificationScreenScript.playername.Length > 11)
			namestyle = inputskin.customStyles[7];
		else
			namestyle = inputskin.customStyles[5];
		
		// Outside the store menu the header resets the flow to the main screen, closes the chat
		// and shows settings in place of back.
		if (!SceneLoader.isStoreMenu){
			menuFlowScreen = MenuFlowScreens.BioMenu;
			Load_chat.forceClose = true;
			ToggleBackSettingsButton(true);
		}

		Debug.Log ( ">> UH Start 2 <<");
	}

	/// <summary>
	/// Ignored while Load_chat.once is set; otherwise opens the sales panel for id 1 and always
	/// logs the click with both analytics loggers.
	/// </summary>
	void buttonPressed(UIButton sender){
		if(Load_chat.once)
			return;
		
		int id = (int)sender.userData;
		if(id == 1)
        {
            SalesIconClick.instance.hideGameObject(false);
        }
		
		FacebookManager.instance.LogEvent("Offer Pack Clicked");

		PBFireBaseAnalytics.Instance.LogEvent("OfferPackClicked");
	}

	/// <summary>
	/// Slides the energy pane down by its own height over one second, shows "-N", spawns the
	/// deduction effect and plays a sound half a second later; completion chains into
	/// holdBeforeCompletion.
	/// </summary>
	public void showPowerPaneAnimation(int CutEnergy)
    {
		Debug.Log(">> starting  anim <<" +_powerPanePos);
		windowAnim = _powerAnimPane.positionFromTo(1f, _powerPanePos, new Vector3(_powerPanePos.x, _powerPanePos.y-_powerAnimPane.height, _powerPanePos.z), Easing.Exponential.easeOut);
		powerReductionText.text = "-"+CutEnergy;

        // Effect placed right of and below the pane's rest position, at z -21 so it renders in
        // front of the header moved to -20.
        energyEffectInstance = Instantiate(energyDeductionEffect, new Vector3(_powerPanePos.x + (powericon.width * 0.7f), _powerPanePos.y-powericon.height*1.1f, -21), Quaternion.identity) as GameObject;
		// Only direct children are moved to the header's layer; deeper descendants keep their own
		// layer.
		foreach (Transform child in energyEffectInstance.transform)
        {
			child.gameObject.layer = gameObject.layer;
        }
		energyEffectInstance.transform.localScale = new Vector3(5, 5, 5);
        Invoke("EnergyDeductionSound", 0.5f);
		// Subscribed after the animation has started; the handler fires when the downward slide
		// ends.
		windowAnim.onComplete += PowerPaneAnimCompleted;
    }

    /// <summary>
    /// Runs via Invoke after a delay and reuses the header's AudioSource, replacing whatever clip
    /// it held.
    /// </summary>
    void EnergyDeductionSound()
    {
        if (SettingsLanlerio.isSound)
        {
            AudioSource soundReference = gameObject.GetComponent<AudioSource>();
            soundReference.clip = energyDeductionSound;
            soundReference.Play();
        }
    }

    void PowerPaneAnimCompleted()
    {
		StartCoroutine(holdBeforeCompletion());
    }

    /// <summary>
    /// Holds the pane down for half a second, slides it back to rest, then clears the "-N" text
    /// shortly after.
    /// </summary>
    IEnumerator holdBeforeCompletion()
    {
        yield return new WaitForSeconds(0.5f);
        _powerAnimPane.positionFromTo(1f, new Vector3(_powerPanePos.x, _powerPanePos.y-_powerAnimPane.height, _powerPanePos.z), _powerPanePos, Easing.Exponential.easeOut);
        yield return new WaitForSeconds(0.05f);
        powerReductionText.text = string.Empty;
    }
	
	/// <summary>
	/// Refreshes medal, rank and level readouts from GlobalScript and restarts the progress
	/// animation so the bar catches up to the new experience.
	/// </summary>
	public void updateMedalCount(){
		Debug.Log(">> Updating UH Values <<");
		Debug.Log (">> Medals: " + GlobalScript.totalMedals + " Rank: " + GlobalScript.rank + " Level: " + GlobalScript.expLevel);
		medaltext.text = string.Format ("{0:N0}",GlobalScript.totalMedals);
		ranktext.text = "" + GlobalScript.rank;
		rankicon.setSpriteImage(rankToSymbol[GlobalScript.rank].ToString () );
		leveltext.text = "Lv." + (GlobalScript.expLevel + 1);

		StartCoroutine(progressAnimation(levelprogressbar));
	}
	
	/// <summary>
	/// Fills the bar one step per frame. Values are normalised to the current level range: with min
	/// 100, max 200, previous 130 and current 170, the bar goes from 0.3 to 0.7 in 0.01 steps over
	/// about 40 frames.
	/// </summary>
	IEnumerator progressAnimation(UIProgressBar progressbar){
		Debug.Log("...in prog anim....");
		float _expPrevValue = GlobalScript.expPrevVal;

		float expPrevValue = (_expPrevValue - GlobalScript.expMinValue) / (GlobalScript.expMaxValue - GlobalScript.expMinValue);
		progressbar.value = expPrevValue;
		
		float expFinalValue = (GlobalScript.expCurrentValue - GlobalScript.expMinValue) / (GlobalScript.expMaxValue - GlobalScript.expMinValue);
		
		// Waits a second, then until no outside-touch lock or splash is active, so the fill is
		// visible.
		yield return new WaitForSeconds(1f);
		// Records the level seen now, before any level-up this coroutine applies.
		GlobalScript.prevExpLevel = GlobalScript.expLevel;

		while (buttonToolkit.useOutsideTouchControl || SceneLoader.Instance.splash) {
			yield return null;
		}
		
		Debug.Log("...in prog anim...."+ expPrevValue + " & " + expFinalValue);
		// Loops until the shown value reaches the target; a target above 1.0 means at least one
		// level-up is pending.
		while (expPrevValue < expFinalValue)
		{
			expPrevValue += 0.01f;
			progressbar.value = expPrevValue;
			yield return 0;
			
			// Level-ups are only processed once the starting tutorial is finished; during the
			// tutorial the bar keeps rising past 1.0 without a popup.
			if(expPrevValue >= 1.0f && !AppPrefsNew.GetBool("IsStartingTut", true)){
				
				bool collectPressed = false;
				
				// Queues the level-up until the splash and every listed popup or panel is gone, so
				// two popups never overlap.
				while(SceneLoader.Instance.splash != null || NotificationScreenScript.instance || 
				      (facebookShare.instance && facebookShare.instance.isActiveAndEnabled) ||  AboutUsScript.instance || DailyBonusScript.instance ||
				      WeaponUnlockScript.instance || OffersPopUp.instance
				      || (SalesIconClick.instance && SalesIconClick.instance.isActiveAndEnabled) 
				      || (SettingsLanlerio.instance && SettingsLanlerio.instance.isActiveAndEnabled)
				      ||  (InAppPurchases.instance && InAppPurchases.instance.isActiveAndEnabled))
				{
					Debug.Log("...LEvel UP In QUEUE...");
					yield return null;
				}
				
				yield return null;
				
				///// **** Show level up popup **** /////
				GameObject notif = Instantiate(Resources.Load("Notification")) as GameObject;
				// The reward callback adds one coin and releases the wait below; Update then
				// animates the coin text.
				notif.GetComponent<NotificationScreenScript>().rewardPopup("LEVEL UP" , "COLLECT YOUR REWARD",1, delegate(){
					
					GlobalScript.Coin += 1;
					collectPressed = true;
				});
				// Kept across scene loads so the popup survives a scene change.
				DontDestroyOnLoad(notif);
				
				// Blocks the loop until the player presses collect.
				while(!collectPressed){
					yield return null;
				}


				//////**** Show after collect, update level up exp ****//////;
				
				GlobalScript.expLevel++;

				
				// After the level increment, the target is recomputed from GlobalScript as it
				// stands after SetExperienceLevel and the bar restarts from zero.
				GlobalScript.SetExperienceLevel(GlobalScript.expLevel);
				Debug.Log(">> UH Prog XP: " + (GlobalScript.expLevel + 1));
				leveltext.text="Lv."+(GlobalScript.expLevel + 1);
				expPrevValue = 0.0f;
				expFinalValue = (GlobalScript.expCurrentValue - GlobalScript.expMinValue) / (GlobalScript.expMaxValue - GlobalScript.expMinValue);
			}
			
			
			// The previous value is stored as the current one on every step, so the next run
			// starts from where this one ends.
			progressbar.value = expPrevValue;
			GlobalScript.expPrevVal = GlobalScript.expCurrentValue;
			GlobalScript.currentExpLevel = GlobalScript.expLevel;
		}
		
		// Saving is skipped during the starting tutorial.
		if(!AppPrefsNew.GetBool("IsStartingTut", true))
		{
			GlobalScript.savedata(false);
		}
		// Resets this player's "y" key to zero each time the animation finishes.
		AppPrefsNew.SetInt(GlobalScript.playerId + "y", 0);
		// Unlock checks run at most once per header instance, and only when this player's "Q" key
		// is 0 and the tutorial is done.
		if(AppPrefsNew.GetInt(GlobalScript.playerId + "Q", 0) == 0 && !AppPrefsNew.GetBool("IsStartingTut", true) && showUnlockScreenOnce)
		{
			showUnlockScreenOnce = false;
			// Waits until no other popup is open before checking unlocks.
			while (DailyBonusScript.instance ||	
			       NotificationScreenScript.instance || 
			       (facebookShare.instance && facebookShare.instance.isActiveAndEnabled) ||  AboutUsScript.instance || OffersPopUp.instance
			       || (SalesIconClick.instance && SalesIconClick.instance.isActiveAndEnabled) 
			       || (SettingsLanlerio.instance && SettingsLanlerio.instance.isActiveAndEnabled)
			       ||  (InAppPurchases.instance && InAppPurchases.instance.isActiveAndEnabled))
				yield return null;
			// The four checks set a, b, c and e and the index fields; they only record results,
			// and checkForWeaponUnlock shows the popup.
			checkForUnlockGuns();
			checkForUnlockCatapult();
			checkForUnlockSpear();
			checkForUnlockSquad();
		}
	}

	/// <summary>
	/// Writes 1 into the equipped-weapon table before asking the server manager to upload the
	/// post-tutorial data, so the upload includes it.
	/// </summary>
	public void SaveDataToServerAfterTuT()
	{
		GlobalScript.equippedWeaponValues[3,0] = 1;
		ServerDataManage.instance.SetDataToServerAfterTut();
    }

	/// <summary>
	/// Ignored while Load_chat.once is set; otherwise shows a fixed info popup about the timer
	/// error.
	/// </summary>
	void timerErrorPressed(UIButton sender){
		if(Load_chat.once)
			return;
		GameObject notif = Instantiate(Resources.Load("Notification")) as GameObject;
		notif.GetComponent<NotificationScreenScript>().infoPopup("TIMER ERROR" , "The game has encountered a timer\nerror. Connect to a network to\nresolve the issue.",null);
	}
	
	/// <summary>
	/// useOutsideTouchControl serves as a one-shot lock: a second press is ignored until something
	/// else clears it.
	/// </summary>
	void plusButtonPressed(UIButton sender){

		if(buttonToolkit.useOutsideTouchControl)
		{
			return;
		}
		buttonToolkit.useOutsideTouchControl = true;
		
		// The store panel opens only once its data has arrived from the server; the lock, glow
		// hiding and analytics calls happen anyway.
		if(GlobalScript._gotInAppDataFromServer)
		{
			InAppPurchases.instance.hideGameObject(false);
		}
		
		FacebookManager.instance.LogEvent("InApp Store Clicked");

		glowType.SetActive (false);

		PBFireBaseAnalytics.Instance.LogEvent("InAppStoreClicked");
	}

	/// <summary>
	/// Each press instantiates a new notification and shows its energy screen.
	/// </summary>
	void powerButtonPressed(UIButton sender){
		GameObject notif = Instantiate(Resources.Load("Notification")) as GameObject;
		notif.GetComponent<NotificationScreenScript>().energyScreen();
	}

    void settingsButtonPressed(UIButton sender)
    {
        GameObject notif = Instantiate(Resources.Load("SettingsScreen")) as GameObject;
    }
	
	/// <summary>
	/// Greys out and disables the icon only if authentication reports the player as signed in right
	/// after the call.
	/// </summary>
	void gameCenterButtonPressed(UIButton sender){
		GameCenter.AuthenticateUserInGame(false);

		if(GlobalScript.isPlayerAuthenticated){
			gcAuthenticated = true;
		}
		OnAuthentication();
	}
	
	void OnAuthentication(){
		if(gcAuthenticated){
			gcIcon.color = Color.gray;
			gcIcon2.color = Color.gray;
			
			gcIcon.disable=true;
		}
	}
	
	/// <summary>
	/// Lets other scripts trigger the same navigation as a tap on the back button.
	/// </summary>
	public void forceBack()
	{
		backButtonPressed (backbutton);
	}

	/// <summary>
	/// Ignored while Load_chat.once is set; otherwise the current menuFlowScreen decides which
	/// panels are hidden and shown. Most cases leave menuFlowScreen to the panels they reopen.
	/// </summary>
	public void backButtonPressed(UIButton sender){
		
		if(Load_chat.once)
			return;

		switch (menuFlowScreen)
        {
			// In multiplayer, returns to the main menu and sets the flow state here; otherwise
			// hands over to map selection with the chat left open.
			case MenuFlowScreens.EquippedItems:
			EquippedGuns.instance.hideGameObject(true, false);
                if (BIOMenu.gameType == GameType.MultiPlayer)
                {
                    Load_chat.forceClose = true;
					if (SettingsLanlerio.isMusic)
						loadingSoundRef.ismenuSound = true;
                    BIOMenu.instance.gameObject.SetActive(true);
                    menuFlowScreen = MenuFlowScreens.BioMenu;
					BIOMenu.instance.ToggleBowVisibility(false);
					ToggleBackSettingsButton(true);
            	}
                else
                {
                    Load_chat.forceClose = false;
					BIOMenu.instance.ToggleBowVisibility(false);
					MapSelectionLanlerio.instance.hideGameObject(false);
				}
			break;

			// Returns to whichever panel opened the store; any other previous screen leaves the
			// store open.
			case MenuFlowScreens.Store:
			Load_chat.forceClose = false;
			ToggleFbIcons(true);
			
			if (prevMenuFlowScreen == MenuFlowScreens.SquadSelector)
            {
                StoreItemsLanlerio.instance.hideGameObject(true);
                SquadSelectionScript.instance.hideGameObject(false);
			}
			else if (prevMenuFlowScreen == MenuFlowScreens.EquippedItems)
            {
				StoreItemsLanlerio.instance.hideGameObject(true);
				EquippedGuns.instance.hideGameObject(false, false);
			}
			else
			{
				
			}
			break;

			case MenuFlowScreens.Upgrade:
			Load_chat.forceClose = false;
			ToggleFbIcons(true);
			// During the starting tutorial, tells the menu tutorial that back was pressed, when
			// both tutorial objects exist.
			if(AppPrefsNew.GetBool("IsStartingTut", true) && TutorialSteps.instance != null && MenuTutorial.instance!=null)
			{
				MenuTutorial.instance.backPressed = true;
			}
			if (prevMenuFlowScreen == MenuFlowScreens.SquadSelector)
			{
				UpgradeItems.instance.hideGameObject(true);
				SquadSelectionScript.instance.hideGameObject(false);
			}
			else if (prevMenuFlowScreen == MenuFlowScreens.EquippedItems)
			{
				UpgradeItems.instance.hideGameObject(true);
				EquippedGuns.instance.hideGameObject(false, false);
			}
			else
			{
				
			}
			break;
			
			// Delegates to map selection and restores menu music and the settings button.
			case MenuFlowScreens.MapSelection:
				
			if(SettingsLanlerio.isMusic)
				loadingSoundRef.ismenuSound = true;
			Load_chat.forceClose = true;
			MapSelectionLanlerio.instance.backPressed();
			ToggleBackSettingsButton(true);
			break;

			case MenuFlowScreens.MultiplayerModeSelection:
			break;
			
			case MenuFlowScreens.LevelSelection:
			GUIScrolling.instance.backPressed();
			break;

			case MenuFlowScreens.InAppPurchase:
			Load_chat.forceClose = false;
			InAppPurchases.instance.backPressed();
			break;

        case MenuFlowScreens.LeaderBoard:
			myNewLeaderBoard.instance.backPressed();
			break;

			case MenuFlowScreens.Profile:
			
			muNewProfile.instance.backPressed();
			break;
			
			case MenuFlowScreens.SquadSelector:
                Load_chat.forceClose = false;
				BIOMenu.instance.ToggleBowVisibility(false);
			BIOMenu.instance.ToggleBowVisibility(true);
                EquippedGuns.instance.hideGameObject(false, false);
                SquadSelectionScript.instance.hideGameObject(true);
			break;


			// Restores the bow view and the squad selector and hides the arena selector.
			case MenuFlowScreens.ArenaSelector:
			Load_chat.forceClose = false;
			BIOMenu.instance.ToggleBowVisibility(true, 5);
			SquadSelectionScript.instance.hideGameObject(false);
            ToggleFbIcons(true);
            MultiArenaSelectionScript.instance.hideGameObject(true);
			break;
			
			case MenuFlowScreens.FacebookMain:
            facebookShare.instance.backPressed();
			break;
		}
	}
	
	/// <summary>
	/// Null check covers calls that arrive before Start has built the text.
	/// </summary>
	public void updateBars(){
		
		if(powerText == null)return;
		powerText.text = "" + currentenergy + "/10";

		
	}
	
	/// <summary>
	///   <para>Update is called every frame, if the MonoBehaviour is enabled.</para>
	/// </summary>
	void Update()
	{
		// Energy updates instantly; cash and coin go through scoreAnim instead.
		if (GlobalScript.energy != this.currentenergy)
        {
			currentenergy = GlobalScript.energy;
			updateBars();
		}
		
		// The cached value is updated as soon as the animation starts, so one change starts only
		// one coroutine.
		if (currentcash != GlobalScript.Cash){
			if(cashtext!=null){
				StartCoroutine(scoreAnim(this.cashtext, this.currentcash, GlobalScript.Cash, 1.5f, false, 6));
				currentcash = GlobalScript.Cash;
			}
		}
		
	
		if (currentcoin != GlobalScript.Coin){
			if(cointext!=null){
				StartCoroutine(scoreAnim(this.cointext, this.currentcoin, GlobalScript.Coin, 1.5f, false, 6));
				currentcoin = GlobalScript.Coin;
			}
		}
	}
	
	
	//scoretext, from score, to score, duration, isdoller, maxdigit
	IEnumerator scoreAnim(UITextInstance scoretext, float start, float target, float duration, bool isdoller, int maxdigit, bool issound = true){
		
		// Counter reset for this animation; the sound clip is loaded lazily and an AudioSource is
		// added if the object has none.
		animSoundCount = 0;
		if(SettingsLanlerio.isSound && issound && SceneLoader.Instance.splash == null){
			
			if(animsound == null){
				animsound =  Resources.Load("animsound") as AudioClip;
			}
			if(gameObject.GetComponent<AudioSource>()==null){
				animaudio = gameObject.AddComponent<AudioSource>();
			}
			else{
				animaudio = gameObject.GetComponent<AudioSource>();
			}
			
			if(animaudio != null && animsound != null){
				
				animaudio.clip = animsound;
			}
		}
		// The increment is based on the full distance: with start 100, target 400 and duration 1.5
		// s it adds 300 × frame time / 1.5, about 200 per second.
		float start1 = start;
		int sign = (target>start)? 1:-1;
		
		// Reset every frame below, so each step uses only the time since the previous frame.
		float startTime = Time.realtimeSinceStartup;
		// Compares whole numbers so fractional drift ends the loop; an overshoot, where sign ×
		// (target − start) is no longer positive, snaps the value to target.
		while((int)target != (int)start){
			if( sign*(target-start)>0){
				start = start + ((target-start1)*(Time.realtimeSinceStartup - startTime) )/ duration;
				startTime = Time.realtimeSinceStartup;
			}
			else{
				start = target;
			}
			
			scoretext.text = string.Format("{0:N0}", (int)start);
			yield return 0;
			
			// Plays the tick again whenever it has finished, for at most the first 50 frames.
			if( SettingsLanlerio.isSound && animaudio && !animaudio.isPlaying && issound && animSoundCount < 50){
				animaudio.Play();
			}
			animSoundCount++;
		}
	}
	
	
	
	/// <summary>
	/// Stores cash and coin under player-prefixed keys, then runs the global save.
	/// </summary>
	public void savedata(){
		AppPrefsNew.SetInt(GlobalScript.playerId+"Cash", GlobalScript.Cash);
		AppPrefsNew.SetInt(GlobalScript.playerId+ "Coin", GlobalScript.Coin);

		GlobalScript.savedata(false);
	}

	/// <summary>
	/// Builds the table anew on each call; Add throws on a duplicate key, so each rank name must
	/// appear once.
	/// </summary>
	void fillRankToSymbol()
	{
		Debug.Log (">> FILLING RANKS <<<<<");
		rankToSymbol = new Hashtable ();
		rankToSymbol.Add ("Warrior", "Rank symbol 1.png" );
		rankToSymbol.Add ("El. Warrior", "Rank symbol 2.png" );
		rankToSymbol.Add ("Knight", "Rank symbol 3.png" );
		rankToSymbol.Add ("Baronet", "Rank symbol 4.png" );
		rankToSymbol.Add ("Baron", "Rank symbol 5.png" );
		rankToSymbol.Add ("Viscount", "Rank symbol 6.png" );
		rankToSymbol.Add ("Count", "Rank symbol 7.png" );
		rankToSymbol.Add ("Marquis", "Rank symbol 8.png" );
		rankToSymbol.Add ("Viceroy", "Rank symbol 9.png" );
		rankToSymbol.Add ("Prince", "Rank symbol 10.png" );
		rankToSymbol.Add ("Duke", "Rank symbol 11.png" );
		rankToSymbol.Add ("Arch Duke", "Rank symbol 12.png" );
		rankToSymbol.Add ("Grand Duke", "Rank symbol 13.png" );
		rankToSymbol.Add ("King", "Rank symbol 14.png" );
		rankToSymbol.Add ("Emperor", "Rank symbol 15.png" );
	}
	
	/// <summary>
	/// Copies the device's country into GlobalScript, which getProfileDataJson sends.
	/// </summary>
	void updateCountryName()
	{
		GlobalScript.Country = DeviceUUID.country;
	}

	#endregion
	
	#region OnGUI
	/// <summary>
	/// Draws the player name with the OSFontToTexture helper over the hidden namebar position;
	/// OnGUI can run several times per frame.
	/// </summary>
	void OnGUI()
	{
		// During the starting tutorial past step 2, the outside-touch lock is forced on during
		// every GUI pass.
		if (AppPrefsNew.GetBool("IsStartingTut", true) && AppPrefsNew.GetInt("TutStep", 1) > 2)
		{
			buttonToolkit.useOutsideTouchControl = true;
		}
		if(Load_chat.once)
			return; 
		GUI.color = GlobalScript.orangeNameColor;
		if (NotificationScreenScript.playername.Length > 10)
			namestyle = inputskin.customStyles[7];
		else
			namestyle = inputskin.customStyles[5];
		
		// With the daily bonus, about or settings screens up, nothing is drawn and GUI.color is
		// not reset below.
		if ((DailyBonusScript.instance && DailyBonusScript.instance.gameObject.activeSelf)|| (AboutUsScript.instance || SettingsLanlerio.instance))
			return;
		
		// Normal case: the name is drawn only while no outside-touch lock is active.
		if (namestyle !=null && !buttonToolkit.useOutsideTouchControl)
			OFT.Label(posrect, NotificationScreenScript.playername, namestyle);
		
		// Also draws the name while the speed-up, sales or offers panel is up with the in-app
		// panel closed, or while a notification exists, even if the lock is set.
		if (namestyle != null && ((SpeedUp.instance && SpeedUp.instance.gameObject.activeSelf && InAppPurchases.instance && !InAppPurchases.instance.gameObject.activeSelf)
		    || NotificationScreenScript.instance || (SalesIconClick.instance && SalesIconClick.instance.gameObject.activeSelf && InAppPurchases.instance && !InAppPurchases.instance.gameObject.activeSelf)
		    || (OffersPopUp.instance && OffersPopUp.instance.gameObject.activeSelf && InAppPurchases.instance && !InAppPurchases.instance.gameObject.activeSelf)))
			OFT.Label(posrect, NotificationScreenScript.playername, namestyle);
		
		GUI.color = Color.white;
	}
	#endregion
	/// <summary>
	/// Collects profile stats as strings; "level" is the raw expLevel, one less than the "Lv."
	/// number shown in the header.
	/// </summary>
	public string getProfileDataJson()
    {
        Dictionary<string, string> _data = new Dictionary<string, string>()
		{
			{ "name", NotificationScreenScript.playername },
			{ "rank", GlobalScript.rank },
			{ "level", "" + GlobalScript.expLevel },
			{ "deaths", "" + GlobalScript.totalDeaths },
			{ "kills", "" + GlobalScript.totalKills },
			{ "battles", "" + GlobalScript.battles },
			{ "country", GlobalScript.Country },
			{ "medals", "" + GlobalScript.totalMedals },
			{ "tanks_destroyed", "" + GlobalScript.tanks_destroyed },
			{ "tanks_captured", "" + GlobalScript.tanks_captured },
			{ "deathBlows", "" + GlobalScript.death_Blows }
		};
		// Serialised by the toJson extension on the dictionary.
		return _data.toJson();
	}

	/// <summary>
	/// Posts the profile JSON with the stored UID and the medal change, waits for the request, then
	/// disposes of it without reading the reply.
	/// </summary>
	public IEnumerator sendProfileDataToServer(string data, int changeMedals)
	{
		WWWForm deviceidform = new WWWForm();
        deviceidform.AddField("device_id", AppPrefsNew.GetString("UID"));
        deviceidform.AddField("json", data);
        deviceidform.AddField("change_medals", changeMedals);

		WWW serverdata = new WWW(ServerUrls.url_UpdateUserProfile, deviceidform);
		yield return serverdata;
		
		serverdata.Dispose();
		serverdata = null;
	}

	/// <summary>
	/// Scans the ten bows in order and records up to two newly unlockable ones. Items already
	/// flagged "iUL" in prefs are skipped, and items without a "lockkey" entry are neither
	/// evaluated nor flagged.
	/// </summary>
	void checkForUnlockGuns()
	{
		string[] guns_names = new string[10] { "B1","B2","B3","B4","B5","B6","B7","B8","B9","B10" };


		// An empty selection list is passed for the property lookup.
		string[] selectedguns = new string[0];


		for (int i = 0; i < guns_names.Length; i++)
		{

			if (AppPrefsNew.GetInt(GlobalScript.playerId + guns_names[i] + "iUL", 0) == 1)
			{
				
				continue;
			}

			// Until a first bow is recorded, each examined bow's properties land in gunpropsbow,
			// so after an unlock that table matches indexbow1.
			Hashtable wpnprops = StoreItemProperties.getItemProperties(guns_names[i], selectedguns);


			if(!bo1){
				gunpropsbow = wpnprops;
			}
			else{	
				gunpropsbow2 = wpnprops;
			}

			if(wpnprops.ContainsKey("lockkey"))
			{
				ItemLock itemlock = new ItemLock();
				itemlock.key = (ItemLockKeys)wpnprops["lockkey"];
				itemlock.value = wpnprops["lockvalue"];
				
				bool islocked = true;
				switch(itemlock.key)
				{
				case ItemLockKeys.Level:{
					// The lock value is a boxed double, so it has to be unboxed as double before
					// the int cast; a direct int cast of the object would throw.
					islocked = GlobalScript.playedTillEpisode < (int)(double)itemlock.value;
				}break;
				
				case ItemLockKeys.Rank:{
					islocked = GlobalScript.RankIndex < (int)(double)itemlock.value;
				}break;
				
				case ItemLockKeys.Medals:{
					islocked = GlobalScript.totalMedals < (int)(double)itemlock.value;
				}break;
				
				case ItemLockKeys.Stars:{
					islocked = AppPrefsNew.GetInt(GlobalScript.playerId+ "Y", 0) < (int)(double)itemlock.value;
				}break;
				}
				
				// Example: with B1 and B2 already flagged, B3 needing episode 5 at
				// playedTillEpisode 7 unlocks and gives indexbow1 = 2, B4 stays locked, and B5
				// unlocking gives indexbow2 = 4 and ends the loop.
				if(!islocked)
				{
					Debug.Log("bow unlocked...");
					AppPrefsNew.SetInt(GlobalScript.playerId + guns_names[i] + "iUL", 1);
					
					// Index slots are written only while they still hold -1; bo1 decides whether
					// this hit is the first or the second.
					if(indexbow1==-1 && !bo1){
						indexbow1 = i;
					}
					if(indexbow2==-1 && bo1){
						indexbow2 = i;
						bo2 = true;
					}
					
					bo1 = true;
					a = 1;
					
					if(bo2)
						break;
				}
				else
				{
					// A locked item clears a only while no bow has been recorded yet, so an
					// earlier hit keeps a at 1.
					if(!bo1)
						a = 0;
				}
			}
		}
	}
	
	/// <summary>
	/// Same scan as the bow check, over four catapults, writing indexcat1/indexcat2, ca1/ca2 and b.
	/// </summary>
	void checkForUnlockCatapult()
	{
		string[] catapult_names = new string[4] { "Ca1", "Ca2", "Ca3","Ca4" };
		string[] selectedcatapult = new string[0];
		 
		for (int j = 0; j < catapult_names.Length; j++)
		{
			if (AppPrefsNew.GetInt(GlobalScript.playerId + (string)catapult_names[j] + "iUL", 0) == 1)
			{
				continue;
			}
			Hashtable wpnprops = StoreItemProperties.getItemProperties(catapult_names[j], selectedcatapult);
			
			if(!ca1){
				gunpropscat = wpnprops;
			}
			else{	
				gunpropscat2 = wpnprops;
			}
			
			if (wpnprops.ContainsKey((object)"lockkey") )
			{
				ItemLock itemlock = new ItemLock();
				itemlock.key = (ItemLockKeys)wpnprops[(object)"lockkey"];
				itemlock.value = wpnprops[(object)"lockvalue"];
				
				bool islocked = true;
				switch(itemlock.key)
				{
				case ItemLockKeys.Level:{
					islocked = GlobalScript.playedTillEpisode < (int)(double)itemlock.value;
				}break;
				
				case ItemLockKeys.Rank:{
					islocked = GlobalScript.RankIndex < (int)(double)itemlock.value;
				}break;
				
				case ItemLockKeys.Medals:{
					islocked = GlobalScript.totalMedals < (int)(double)itemlock.value;
				}break;
				
				case ItemLockKeys.Stars:{
					islocked = AppPrefsNew.GetInt(GlobalScript.playerId+ "Y", 0) < (int)(double)itemlock.value;
				}break;
				}
				
				if(!islocked)
				{
					Debug.Log("cat unlocked...");
					AppPrefsNew.SetInt(GlobalScript.playerId + (string)catapult_names[j] + "iUL", 1);
					if(indexcat1==-1 && !ca1){
						indexcat1 = j;
					}
					if(indexcat2==-1 && ca1){
						indexcat2 = j;
						ca2 = true;
					}
					
					ca1 = true;
					
					b = 1;
					if(ca2)
						break;
				}
				else
				{
					if(!ca1)
						b = 0;
				}
			}
		}
		
	}

	/// <summary>
	/// Same scan over five spears, writing indexspear1/indexspear2, sp1/sp2 and c.
	/// </summary>
	void checkForUnlockSpear()
	{
		string[] spear_names = new string[5] { "Sp1","Sp2","Sp3","Sp4","Sp5" };


		string[] selectedspear = new string[0];
		 

		for (int k = 0; k < spear_names.Length; k++)
		{
			
			if (AppPrefsNew.GetInt(GlobalScript.playerId + (string)spear_names[k] + "iUL", 0) == 1)
			{

				continue;
			}
			Hashtable wpnprops = StoreItemProperties.getItemProperties(spear_names[k], selectedspear);

			if(!sp1){
				gunpropsspear = wpnprops;
			}
			else{	
				gunpropsspear2 = wpnprops;
			}
			
			if (wpnprops.ContainsKey((object)"lockkey") )
			{
				ItemLock itemlock = new ItemLock();
				itemlock.key = (ItemLockKeys)wpnprops[(object)"lockkey"];
				itemlock.value = wpnprops[(object)"lockvalue"];
				
				bool islocked = true;
				switch(itemlock.key)
				{
				case ItemLockKeys.Level:{
					islocked = GlobalScript.playedTillEpisode < (int)(double)itemlock.value;
				}break;
				
				case ItemLockKeys.Rank:{
					islocked = GlobalScript.RankIndex < (int)(double)itemlock.value;
				}break;
				
				case ItemLockKeys.Medals:{
					islocked = GlobalScript.totalMedals < (int)(double)itemlock.value;
				}break;
				
				case ItemLockKeys.Stars:{
					islocked = AppPrefsNew.GetInt(GlobalScript.playerId + "Y", 0) < (int)(double)itemlock.value;
				}break;
				}
				
				if(!islocked)
				{
					Debug.Log("spear unlocked...");
					AppPrefsNew.SetInt(GlobalScript.playerId + (string)spear_names[k] + "iUL", 1);
					
					if(indexspear1==-1 && !sp1){
						indexspear1 = k;
					}
					if(indexspear2==-1 && sp1){
						indexspear2 = k;
						sp2 = true;
					}
					
					sp1 = true;
					
					c = 1;
					if(sp2)
						break;
				}
				else
				{
					if(!sp1)
						c = 0;
				}
			}
		}
	}

	/// <summary>
	/// Same scan over ten squads, writing indexsquad1/indexsquad2, sq1/sq2 and e.
	/// </summary>
	void checkForUnlockSquad()
	{
		string[] squad_names = new string[10] { "Sq1", "Sq2", "Sq3", "Sq4", "Sq5", "Sq6", "Sq7", "Sq8", "Sq9", "Sq10" };


		string[] selectedsquad = new string[0];
		 

		for (int k = 0; k < squad_names.Length; k++)
		{
			
			if (AppPrefsNew.GetInt(GlobalScript.playerId + squad_names[k] + "iUL", 0) == 1)
			{
				
				continue;
			}
			Hashtable wpnprops = StoreItemProperties.getItemProperties(squad_names[k], selectedsquad);
			
			if(!sq1){
				gunpropssquad = wpnprops;
			}
			else{	
				gunpropssquad2 = wpnprops;
			}
			
			if (wpnprops.ContainsKey((object)"lockkey") )
			{
				ItemLock itemlock = new ItemLock();
				itemlock.key = (ItemLockKeys)wpnprops[(object)"lockkey"];
				itemlock.value = wpnprops[(object)"lockvalue"];
				
				bool islocked = true;
				switch(itemlock.key)
				{
				case ItemLockKeys.Level:{
					islocked = GlobalScript.playedTillEpisode < (int)(double)itemlock.value;
				}break;
				
				case ItemLockKeys.Rank:{
					islocked = GlobalScript.RankIndex < (int)(double)itemlock.value;
				}break;
				
				case ItemLockKeys.Medals:{
					islocked = GlobalScript.totalMedals < (int)(double)itemlock.value;
				}break;
				
				case ItemLockKeys.Stars:{
					islocked = AppPrefsNew.GetInt(GlobalScript.playerId+ "Y", 0) < (int)(double)itemlock.value;
				}break;
				}
				
				if(!islocked)
				{
					Debug.Log("bow unlocked...");
					AppPrefsNew.SetInt(GlobalScript.playerId + squad_names[k] + "iUL", 1);
					
					if(indexsquad1==-1 && !sq1){
						indexsquad1 = k;
					}
					if(indexsquad2==-1 && sq1){
						indexsquad2 = k;
						sq2 = true;
					}
					
					sq1 = true;
					
					e = 1;
					if(sq2)
						break;
				}
				else
				{
					if(!sq1)
						e = 0;
				}
			}
		}
	}

	/// <summary>
	/// Finds the first unflagged armor whose lock is met and stops there.
	/// </summary>
	void checkForUnlockArmor()
	{
		Debug.Log ("Unlock Armor...");
		string[] armor_names = new string[8] { "Ar1","Ar2","Ar3","Ar4","Ar5","Ar6","Ar7","Ar8" };

		string[] selectedarmor = new string[0];
		for (int i = 0; i < armor_names.Length; i++)
		{
			if (AppPrefsNew.GetInt(GlobalScript.playerId + (string)armor_names[i] + "iUL", 0) == 1)
			{
				continue;
			}
			
			Hashtable wpnprops = StoreItemProperties.getItemProperties(armor_names[i], selectedarmor);
			gunpropsarmor = wpnprops;
			
			if (wpnprops.ContainsKey((object)"lockkey") )
			{
				ItemLock itemlock = new ItemLock();
				itemlock.key = (ItemLockKeys)wpnprops[(object)"lockkey"];
				itemlock.value = wpnprops[(object)"lockvalue"];
				
				bool islocked = true;
				switch(itemlock.key)
				{
				case ItemLockKeys.Level:{
					islocked = GlobalScript.playedTillEpisode < (int)(double)itemlock.value;
				}break;
				
				case ItemLockKeys.Rank:{
					islocked = GlobalScript.RankIndex < (int)(double)itemlock.value;
				}break;
				
				case ItemLockKeys.Medals:{
					islocked = GlobalScript.totalMedals < (int)(double)itemlock.value;
				}break;
				
				case ItemLockKeys.Stars:{
					islocked = AppPrefsNew.GetInt(GlobalScript.playerId+ "Y", 0) < (int)(double)itemlock.value;
				}break;
				}
				
				if(!islocked)
				{
					// The unlock is only persisted and recorded while no notification, daily bonus
					// or weapon-unlock popup exists; otherwise d is 0 and the loop still ends.
					if (!NotificationScreenScript.instance && !DailyBonusScript.instance && !WeaponUnlockScript.instance)
					{
						Debug.Log("armor unlocked...");
						AppPrefsNew.SetInt(GlobalScript.playerId + armor_names[i] + "iUL", 1);
						indexarmor = i;
						d = 1;
					}
					else
					{
						d = 0;
					}
					break;
					
				}
				else
				{
					d = 0;
				}
			}
		}
	}
	
	/// <summary>
	/// Checks no prefs or lock values: positions 2 and 3 count as unlocked when no notification
	/// exists. Starting with nothing recorded, index 2 becomes indexspear1, index 3 becomes
	/// indexspear2, and the loop stops.
	/// </summary>
	void checkForUnlockSpear2()
	{
		Debug.Log ("Unlock spear...");
		string[] spear_names = new string[5] { "Sp1","Sp2","Sp3","Sp4","Sp5" };


		string[] selectedspear = new string[0];
		for (int i = 0; i < spear_names.Length; i++)
		{
			Hashtable wpnprops = StoreItemProperties.getItemProperties(spear_names[i], selectedspear);

			if(!sp1){
				gunpropsspear = wpnprops;
			}
			else{	
				gunpropsspear2 = wpnprops;
			}

			// Positions 0 and 1 set c to 0 before position 2 is reached.
			if (i == 2 || i == 3)
			{
				
				
				if (!NotificationScreenScript.instance)
				{
					Debug.Log("spear unlocked...");
					
					if(indexspear1==-1 && !sp1){
						indexspear1 = i;
					}
					if(indexspear2==-1 && sp1){
						indexspear2 = i;
						sp2 = true;
					}
					
					sp1 = true;
					
					c = 1;
				}
				else
				{
					c = 0;
				}
				
				if(sp2 || i == 4)
					break;
			}
			else
			{
				c = 0;
			}
		}
	}
	
	/// <summary>
	/// Always takes "Ca3" at index 2; b is 1 unless a notification is showing.
	/// </summary>
	void checkForUnlockCat2()
	{
		Debug.Log ("Unlock cat...");
		string[] selectedcat = new string[0];
		
		
		Hashtable wpnprops = StoreItemProperties.getItemProperties("Ca3", selectedcat);
		
		gunpropscat = wpnprops;
	
			
			if (!NotificationScreenScript.instance)
			{
				indexcat1 = 2; 

				b = 1;
			}
			else
			{
				b = 0;
			}
	}

	/// <summary>
	/// Like the spear variant, but positions 4 and 5 count as unlocked, and props go to
	/// gunpropsbow2 only while a second bow is still missing.
	/// </summary>
	void checkForUnlockBow2()
	{
		Debug.Log ("Unlock bow...");
		string[] guns_names = new string[10] { "B1","B2","B3","B4","B5","B6", "B7","B8","B9","B10" };


		string[] selectedguns = new string[0];
		for (int i = 0; i < guns_names.Length; i++)
		{
			Hashtable wpnprops = StoreItemProperties.getItemProperties(guns_names[i], selectedguns);

			if(!bo1){
				gunpropsbow = wpnprops;
			}
			else if(bo1 && !bo2){	
				gunpropsbow2 = wpnprops;
			}

			if (i == 4 || i == 5)
			{
				
				if (!NotificationScreenScript.instance)
				{
					Debug.Log(indexbow1 +"bow unlocked..b1..");

					Debug.Log("bow unlocked..i.."+i);
					Debug.Log("bow unlocked..b1.."+indexbow1);
					Debug.Log("bow unlocked..b2.."+indexbow2);
					
					if(indexbow1==-1 && !bo1){
						indexbow1 = i;
					}
					if(indexbow2==-1 && bo1){
						indexbow2 = i;
						bo2 = true;
					}

					Debug.Log("bow unlocked..b1.."+indexbow1);
					Debug.Log("bow unlocked..b2.."+indexbow2);

					bo1 = true;

					a = 1;
				}
				else
				{
					a = 0;
				}

				if(bo2)
					break;
			}
		}
	}
	
	/// <summary>
	/// Positions 4 and 5 count as unlocked squads when no notification exists; the loop stops once
	/// a second one is recorded.
	/// </summary>
	void checkForUnlockSquad2()
	{
		string[] squad_names = new string[10] { "Sq1", "Sq2", "Sq3", "Sq4", "Sq5", "Sq6", "Sq7", "Sq8", "Sq9", "Sq10" };


		string[] selectedsquad = new string[0];
		for (int i = 0; i < squad_names.Length; i++)
		{
			Hashtable wpnprops = StoreItemProperties.getItemProperties(squad_names[i], selectedsquad);
			if(!sq1){
				gunpropssquad = wpnprops;
			}
			else{	
				gunpropssquad2 = wpnprops;
			}

			if (i == 4 || i ==5)
			{
				if (!NotificationScreenScript.instance)
				{
					Debug.Log("sq unlocked...");
					
					if(indexsquad1==-1 && !sq1){
						indexsquad1 = i;
					}
					if(indexsquad2==-1 && sq1){
						indexsquad2 = i;
						sq2 = true;
					}
					
					sq1 = true;
					Debug.Log("sq unlocked..sq1.."+indexsquad1);
					Debug.Log("sq unlocked..sq2.."+indexsquad2);
				
					e = 1;
				}
				else
				{
					e = 0;
				}

				if(sq2)
					break;
			}
		}
	}
	
	/// <summary>
	/// Stops at position 3, recording it as indexarmor unless a notification exists.
	/// </summary>
	void checkForUnlockArmor2()
	{
		Debug.Log ("Unlock Armor...");
		string[] armor_names = new string[8] { "Ar1","Ar2","Ar3","Ar4","Ar5","Ar6","Ar7","Ar8" };


		string[] selectedarmor = new string[0];
		for (int i = 0; i < armor_names.Length; i++)
		{
			Hashtable wpnprops = StoreItemProperties.getItemProperties(armor_names[i], selectedarmor);
			gunpropsarmor = wpnprops;

			if (i == 3)
			{
				if (!NotificationScreenScript.instance)
				{
					Debug.Log("armor unlocked...");
					indexarmor = i;
					
					d = 1;
				}
				else
				{
					d = 0;
				}
				break;
			}
		}
	}

	/// <summary>
	/// Public entry that starts the popup coroutine; it relies on the unlock checks having set a,
	/// b, c and e.
	/// </summary>
	public void Unlockweapon()
	{
		StartCoroutine (checkForWeaponUnlock ());
	}

	/// <summary>
	/// Waits until no popup is open, then shows at most one unlock popup, giving priority to bow,
	/// then catapult, spear and squad, using the matching first index and property name.
	/// </summary>
	IEnumerator checkForWeaponUnlock()
	{
		while (NotificationScreenScript.instance || (facebookShare.instance && facebookShare.instance.isActiveAndEnabled) ||
		       AboutUsScript.instance || DailyBonusScript.instance || OffersPopUp.instance || (SalesIconClick.instance && SalesIconClick.instance.isActiveAndEnabled) || (SettingsLanlerio.instance && SettingsLanlerio.instance.isActiveAndEnabled) || (InAppPurchases.instance && InAppPurchases.instance.isActiveAndEnabled))
			yield return null;

		// With no marker set, the coroutine ends without creating a popup.
		if (a == 0 && b == 0 && c == 0 && e == 0)
			 yield break;

		GameObject pop = Instantiate(Resources.Load("WeaponUnlock")) as GameObject;
		
		if (a == 1)
			pop.GetComponent<WeaponUnlockScript>().UpdateWeaponDetails(0, indexbow1 , "" + gunpropsbow["name"]);
		else if (a == 0 && b == 1)
			pop.GetComponent<WeaponUnlockScript>().UpdateWeaponDetails(3, indexcat1 , "" + gunpropscat["name"]);

		else if (a == 0 && b == 0 && c == 1)
			pop.GetComponent<WeaponUnlockScript>().UpdateWeaponDetails(2, indexspear1 , "" + gunpropsspear["name"]);

		else if (a == 0 && b == 0 && c == 0 && e == 1)
			pop.GetComponent<WeaponUnlockScript>().UpdateWeaponDetails(5, indexsquad1 , "" + gunpropssquad["name"]);
	}
	/// <summary>
	/// true hides the back button and shows settings; false does the reverse.
	/// </summary>
	public void ToggleBackSettingsButton(bool value) {

		backbutton.hidden = value;
		settingsButton.hidden = !value;
	}

	/// <summary>
	/// Sets the layer on the object and, recursively, on every descendant.
	/// </summary>
	void setLayer(GameObject obj, int layer)
	{
		obj.layer = layer;
		for (int objGoodChildCount = obj.transform.childCount, objGoodChildIndex = 0; objGoodChildIndex < objGoodChildCount; objGoodChildIndex++)
		{
			setLayer(obj.transform.GetChild(objGoodChildIndex).gameObject, layer);
		}
	}

	public void ToggleFbIcons(bool value) {
    }

	/// <summary>
	/// Mirrors backButtonPressed for a given screen, but ignores Load_chat.once and handles fewer
	/// screens; map selection only goes back when its episode value does not exceed
	/// playedTillEpisode.
	/// </summary>
	public void softBackButtonPressed(MenuFlowScreens menuFlowScreen){
		
		switch (menuFlowScreen)
		{
		case MenuFlowScreens.EquippedItems:
			EquippedGuns.instance.hideGameObject(true, false);
			if (BIOMenu.gameType == GameType.MultiPlayer)
			{
				Load_chat.forceClose = true;
				if (SettingsLanlerio.isMusic)
					loadingSoundRef.ismenuSound = true;
				BIOMenu.instance.gameObject.SetActive(true);
				// Qualified with the class name because the parameter shadows the static field of
				// the same name.
				UpperHeader.menuFlowScreen = MenuFlowScreens.BioMenu;
				BIOMenu.instance.ToggleBowVisibility(false);
				ToggleBackSettingsButton(true);
			}
			else
			{
				Load_chat.forceClose = false;
				BIOMenu.instance.ToggleBowVisibility(false);
				MapSelectionLanlerio.instance.hideGameObject(false);
			}
			break;
			
		case MenuFlowScreens.Store:
			Load_chat.forceClose = false;
			ToggleFbIcons(true);
			
			if (prevMenuFlowScreen == MenuFlowScreens.SquadSelector)
			{
				StoreItemsLanlerio.instance.hideGameObject(true);
				SquadSelectionScript.instance.hideGameObject(false);
			}
			else if (prevMenuFlowScreen == MenuFlowScreens.EquippedItems)
			{
				StoreItemsLanlerio.instance.hideGameObject(true);
				EquippedGuns.instance.hideGameObject(false, false);
			}
			else
			{
				
			}
			break;
			
		case MenuFlowScreens.Upgrade:
			
			Load_chat.forceClose = false;
			ToggleFbIcons(true);
			if(AppPrefsNew.GetBool("IsStartingTut", true) && TutorialSteps.instance != null && MenuTutorial.instance!=null)
			{
				MenuTutorial.instance.backPressed = true;
			}
			if (prevMenuFlowScreen == MenuFlowScreens.SquadSelector)
			{
				UpgradeItems.instance.hideGameObject(true);
				SquadSelectionScript.instance.hideGameObject(false);
			}
			else if (prevMenuFlowScreen == MenuFlowScreens.EquippedItems)
			{
				UpgradeItems.instance.hideGameObject(true);
				EquippedGuns.instance.hideGameObject(false, false);
			}
			else
			{
				
			}
			break;
			
		case MenuFlowScreens.MapSelection:
			
			if(SettingsLanlerio.isMusic)
				loadingSoundRef.ismenuSound = true;

			// Back from map selection is only taken when the shown episode has been reached.
			if (MapSelectionLanlerio.instance._episodeVal <= GlobalScript.playedTillEpisode){
				Load_chat.forceClose = true;
				MapSelectionLanlerio.instance.backPressed();
				ToggleBackSettingsButton(true);
			}
			break;
			
		case MenuFlowScreens.SquadSelector:
			Load_chat.forceClose = false;
			BIOMenu.instance.ToggleBowVisibility(false);
			BIOMenu.instance.ToggleBowVisibility(true);
			EquippedGuns.instance.hideGameObject(false, false);
			SquadSelectionScript.instance.hideGameObject(true);
			break;
			
		case MenuFlowScreens.ArenaSelector:
			Load_chat.forceClose = false;
			BIOMenu.instance.ToggleBowVisibility(true, 5);
			SquadSelectionScript.instance.hideGameObject(false);
			ToggleFbIcons(true);
			MultiArenaSelectionScript.instance.hideGameObject(true);
			break;
			
		case MenuFlowScreens.FacebookMain:
			facebookShare.instance.backPressed();
			break;
		}
	}

}
