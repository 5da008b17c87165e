/*
 * Builds and runs the multiplayer arena picker. Start creates text styles and a bottom bar, then
 * CreateArena lays out three arena image buttons with glow frames, a start-battle button and a
 * friends/leaderboard button, and the screen is hidden until hideGameObject(false) shows it.
 * Tapping an arena image stores its index in currentSelection, and repositionButton then hides or
 * slides in the action buttons according to whether myMedals meets medalsToUnlockArena for that
 * arena. The start button pings the server, charges energy and passes control to a new usePhoton
 * object and a scene load chosen by currentSelection. Update polls a global flag to open the
 * friends challenge screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MultiArenaSelectionScript : MonoBehaviour {
	
	/// <summary>
	/// Set in Start and cleared in OnDestroy; _waitForFBData calls hideGameObject through it.
	/// </summary>
	public static MultiArenaSelectionScript instance;
	private UICircularScrollableHorizontalLayout hScroll1, hScrollMain2, hScrollMain3;
	private UIScrollableHorizontalLayout hs, hScrollMain;

	public UIToolkit textToolkit;
	public UIToolkit buttonToolkit;
	public UIToolkit commonToolkit;
	public AudioClip sound, slidesound;
	private UITextInstance bsValue;
	public List<FacebookMyFriend> fbFriends	= new List<FacebookMyFriend>();
	public Dictionary<string, Texture2D>profilePicture = new Dictionary<string, Texture2D>();

	private UIButton[] lowerEpisodeButtons;
	public static int currentItem=1;
	public static int currentArenaItem=1;
	private UIButton[] arenaImgButton;
	public GUIText whitedots, greydot;
	private UISprite[] glow;
	private UISprite window,upgradeimage,cashcoinicon,frame,backBg;
	private UISprite fb_icon,buttonbgsprite;
	private UIText text1,text2,text3;
	
	[HideInInspector]
	public float glowwidth,glowheight;
	
	public UIButton upgradebutton,nextbutton;
	/// <summary>
	/// Display names indexed from 1 because entry 0 is empty, so lowerPanelButtonPressed reads
	/// arenaName[userData + 1]; the second image (userData 1) shows entry 2.
	/// </summary>
	private string[] arenaName={"", "Folegandros Arena", "Ullastret Arena", "Aberdour Arena", "The Wolf's Cage", "The Temple Arena", "The Brista Lounge"};
	private string[] buttonnamesM = {"PROFILE", "LEADERBOARD", "SHOP", "NEXT"};
	private string[] buttonnamesS = {"SWITCH", "SHOP", "PROFILE", "NEXT"};
	/// <summary>
	/// Medals needed per arena, indexed by currentSelection 0 to 2. CreateArena and
	/// repositionButton count an arena as locked when myMedals is below the entry, while
	/// showGlowEffect and hideGameObject start the glow only when myMedals is strictly above it;
	/// with exactly 2000 medals arena 1 is unlocked and gets no delayed glow.
	/// </summary>
	private int[] medalsToUnlockArena = new int[]{0, 2000, 30000};
	private EquippedGunsModes[] buttonactionS = new EquippedGunsModes[]{ EquippedGunsModes.Multiplayer, EquippedGunsModes.Armoury, EquippedGunsModes.Profile, EquippedGunsModes.Next};
	private EquippedGunsModes[] buttonactionM = new EquippedGunsModes[]{ EquippedGunsModes.Profile, EquippedGunsModes.Leaderboard, EquippedGunsModes.Armoury, EquippedGunsModes.Next};

	private Vector3 windowPos,upgradePos;
	public Transform glowPosition;
	public GameObject glowType;
	/// <summary>
	/// Horizontal scale for the title bar offset in CreateArena; Start sets 0.95 for the listed
	/// device types before calling CreateArena, so that call order matters.
	/// </summary>
	private float posFactor=1f;
	/// <summary>
	/// Copy of GlobalScript.totalMedals taken once in Start; every lock check reads this copy, so
	/// medals gained later are not seen until a new instance runs Start.
	/// </summary>
	private int myMedals;
	public bool locked;
	/// <summary>
	/// Height of the bottom bar image, set in Start and read by CreateArena to size the friends
	/// button, so it must be assigned before CreateArena runs.
	/// </summary>
	float bottomht;
	UIButton _battleButton, _FriendbattleButton;
	UITextInstance _battleButtonName, _LowerbattleButtonName, _FriendbattleButtonName,_LowerFriendbattleButtonName;
	/// <summary>
	/// Resting positions captured after layout; repositionButton shifts the buttons 2000 units
	/// sideways and tweens them back to these.
	/// </summary>
	private Vector3 _battleBtnPos;
	private Vector3 _FriendbattleBtnPos;
	/// <summary>
	/// Set true when a battle starts and false once the ping completes; the loader is shown or
	/// hidden only when this flag and LoaderIndicator.instance agree.
	/// </summary>
	public bool showLoader=false;
	private string[] mapnames={"Folegandros Arena","Ullastret Arena","Aberdour Arena","The Glitz Castle","BATTLE ARENA 5","BATTLE ARENA 6"};
	private int[] mapTotalStars={90,90,75,72,76,80};
	/// <summary>
	/// Scene names picked by currentSelection in playGame; the three entries match the three arena
	/// buttons.
	/// </summary>
	private string[] levelNames = {"Combined_Multiplayer_L1", "Combined_Multiplayer_L2", "Combined_Multiplayer_L3"};
	private int currentSelectedArena;
	private UIButton  selectedArena;
	public float timer;

	public bool _fbshareHidden = false;
	/// <summary>
	/// Index 0 to 2 of the chosen arena; starts at 0, matching the first button, which CreateArena
	/// shows enlarged with its glow visible.
	/// </summary>
	private int currentSelection= 0;
	private UITextInstance currentscore;
	private UIButton selectedButton;
	private UISprite icon;
	private UIButton selectedButton1;
	private UISprite icon1;
	public bool login=false;

	/// <summary>
	/// Clears the static instance so other scripts find no live arena screen after this object is
	/// destroyed.
	/// </summary>
	private void OnDestroy(){
		this.fbFriends = null;
		instance = null;
	}

	void Start () {
		instance = this;
		myMedals = GlobalScript.totalMedals;
		string coin = string.Format("{0:N0}", myMedals);

		text1 = new UIText(textToolkit, "Go_24", "Go_24.png");
		text2 = new UIText(textToolkit, "Tall_24", "Tall_24.png");
		text3 = new UIText(textToolkit, "Go_32", "Go_32.png");
		text2.letterGapControl = 1.2f;
	
		lowerEpisodeButtons = new UIButton[5];
		arenaImgButton = new UIButton[5];
		glow = new UISprite[3];
		
		// Hidden sprite used only to measure the bar image, so the bottom bar height follows the
		// texture size.
		UISprite checkSprite = buttonToolkit.addSprite("Arena_unselected.png", 0, 0);
		checkSprite.hidden = true;
		

		// Transparent strip 1.1 times the bar height anchored to the screen bottom; the visible
		// bar is parented to it and centred.
		UISprite bottomTransBg = commonToolkit.createBackground("White.png", Screen.width, checkSprite.height * 1.1f, Color.clear, 4);
		UISprite bottombg = commonToolkit.addSprite("Bar_BG.png", 0, 0, 2);
		bottombg.setSize(Screen.width, checkSprite.height);
		bottombg.parentUIObject = bottomTransBg;
		bottombg.positionCenter();
		bottomht=checkSprite.height;
		bottomTransBg.positionFromBottom(0);

		// Spacing is 1% of the sprite width, widened 4.5 times on the listed device types; a
		// 400-unit sprite gives 4, then 18.
		int arenaSpacing = (int)(checkSprite.width*0.01f);
		switch(SceneLoader.Device_Type){
		case DeviceResolutionType.IphoneWide:
			arenaSpacing =(int)(arenaSpacing*4.5f);
			posFactor=0.95f;
			break;
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			arenaSpacing =(int)(arenaSpacing*4.5f);
			posFactor=0.95f;
			break;
		}

		// The screen is built and then hidden at once; hideGameObject(true) deactivates this
		// object, so it stays inactive until hideGameObject(false) is called.
		CreateArena(false);
		hideGameObject(true);
	}

	/// <summary>
	/// Builds every sprite and button of the picker under the full-screen transparent backBg, so
	/// moving backBg moves them together. The hide argument sets only the initial hidden state of
	/// backBg and the title text.
	/// </summary>
	private void CreateArena(bool hide) {
		backBg = commonToolkit.addSprite("Bar_BG.png", 0, 0, 5);
		backBg.color = Color.clear;
		backBg.setSize(Screen.width, Screen.height);
		backBg.positionCenter();
		backBg.hidden = hide;


		// Title bar on the left, squashed to 70% height, with an x offset of -0.355 times
		// posFactor.
		UISprite arenaSelctionbg=commonToolkit.addSprite("Bar_effect_blue_edge.png", 0,0,-1);
		arenaSelctionbg.setSize(arenaSelctionbg.width,arenaSelctionbg.height*0.7f);
		arenaSelctionbg.positionFromCenter(-0.355f*posFactor,0);
		arenaSelctionbg.parentUIObject = backBg;


			// The two listed device factors get a larger 1.2 text scale and all others use 1.0;
			// the same split is repeated for the labels below.
			if(SceneLoader.DEVICEFACTOR=="_iphone4"||SceneLoader.DEVICEFACTOR=="_iphone5"){
			bsValue = text3.addTextInstance("" + arenaName[1], 0, 0, 1.2f, -2);
			}else{
				bsValue = text3.addTextInstance("" + arenaName[1], 0, 0, 1.0f, -2);
			}
			bsValue.parentUIObject = arenaSelctionbg;
			bsValue.color = GlobalScript.creamColor;
			bsValue.positionFromCenter(0.08f, 0);
			bsValue.hidden = hide;


		// Hidden sprite whose scaled height sets the height of the transparent frame below.
		UISprite checkSprite = buttonToolkit.addSprite("Arena_1.jpg", 0, 0);
	
		checkSprite.localScale = new Vector3(1.3f, 1.3f, 1.3f);
		switch(SceneLoader.Device_Type){
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
			checkSprite.localScale = new Vector3(1.1f, 1.1f, 1.1f);
			break;
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			checkSprite.localScale = new Vector3(1.1f, 1.1f, 1.1f);
			break;
		}
		checkSprite.hidden = true;
		
		
		UISprite frame = commonToolkit.createBackground("White.png", Screen.width, checkSprite.height * 1.1f, Color.clear, 4);
		frame.hidden = true;
		
		
		int medal = 0;
		
		// Three arena buttons stacked at vertical offsets -0.32, 0 and 0.32 from centre; the first
		// starts at scale 0.8 as the selected arena, the others at 0.75.
		arenaImgButton[0] = UIButton.create(buttonToolkit, "Arena_1.jpg", "Arena_1.jpg", 0, 0, -2);

		arenaImgButton[0].parentUIObject = backBg;
		arenaImgButton[0].scale = new Vector3(0.8f, 0.8f, 0.8f);
		arenaImgButton[0].positionFromCenter(0, -0.32f);
			arenaImgButton[0].buttonScale = new Vector3(0.8f, 0.8f, 0.8f);
		
		// Glow size comes from the first button after its 0.8 scale, and each glow is drawn 4%
		// wider and 7% taller so it frames a selected button.
		glowwidth = arenaImgButton[0].width;
		glowheight = arenaImgButton[0].height;
		
		glow[0] = commonToolkit.createBackground("orange_icon.png", glowwidth * 1.04f, glowheight * 1.07f, Color.white, 1);
		glow[0].parentUIObject = backBg;
		glow[0].positionFromCenter(-0.0024f,-0.32f);
		
		arenaImgButton[1] = UIButton.create(buttonToolkit, "Arena_2.jpg", "Arena_2.jpg", 0, 0, -2);
		arenaImgButton[1].parentUIObject = backBg;
		arenaImgButton[1].scale = new Vector3(0.75f, 0.75f, 0.75f);
		arenaImgButton[1].positionFromCenter(0, 0);
		arenaImgButton[1].buttonScale = new Vector3(0.75f, 0.75f, 0.75f);
		
		glow[1] = commonToolkit.createBackground("orange_icon.png", glowwidth * 1.04f, glowheight * 1.07f, Color.white, 1);
		glow[1].parentUIObject = backBg;
		glow[1].positionFromCenter(-0.0024f,0);
		// Glows of unselected arenas are collapsed to zero scale; lowerPanelButtonPressed restores
		// scale 1 on the chosen one.
		glow[1].scale=new Vector3(0f,0f,0f);
		
		arenaImgButton[2] = UIButton.create(buttonToolkit, "Arena_3.jpg", "Arena_3.jpg", 0, 0, -2);
		arenaImgButton[2].parentUIObject = backBg;
		arenaImgButton[2].scale = new Vector3(0.75f, 0.75f, 0.75f);
		arenaImgButton[2].positionFromCenter(0,0.32f);
		arenaImgButton[2].buttonScale = new Vector3(0.75f, 0.75f, 0.75f);
		
		glow[2] = commonToolkit.createBackground("orange_icon.png", glowwidth * 1.04f, glowheight * 1.07f, Color.white, 1);
		glow[2].parentUIObject = backBg;
		glow[2].positionFromCenter(-0.0024f,0.32f);
		glow[2].scale=new Vector3(0,0,0);

		// userData holds the button index 0 to 2, which lowerPanelButtonPressed reads back. Arenas
		// 1 and 2 get a lock icon and grey tint when myMedals is below their requirement; 1500
		// medals locks both. The handler is still attached, so a locked arena can be selected and
		// shows as locked.
		for (int i = 0; i < 3; i++) {
			arenaImgButton[i].userData = i;
			if (i > 0) {
				medal = medalsToUnlockArena[i];
				if (myMedals < medal) {
					UISprite lockSprite = commonToolkit.addSprite("Lockred.png", 0, 0, -4);
					lockSprite.parentUIObject = arenaImgButton[i];
					lockSprite.positionCenter();
					arenaImgButton[i].color = Color.gray;
				}
			}
			arenaImgButton[i].onTouchUpInside += lowerPanelButtonPressed;
			arenaImgButton[i].touchDownSound = sound;
		}
		

		// Start-battle button anchored bottom right; the device switch only changes its side
		// margin from 0.01 to 0.015.
		_battleButton = UIButton.create(buttonToolkit, "profile button.png", "profile button.png", 0, 0);
		_battleButton.parentUIObject = backBg;
		_battleButton.setSize(_battleButton.width, _battleButton.height);
		_battleButton.Name = "battle";
		_battleButton.onTouchUpInside += battleButtonPressed;
		_battleButton.positionFromBottomRight(0.01f,0.025f);
		_battleButton.touchDownSound = sound;
		switch(SceneLoader.Device_Type){
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
			_battleButton.positionFromBottomRight(0.015f,0.025f);
			break;
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			_battleButton.positionFromBottomRight(0.015f,0.025f);
			break;
		}
			if(SceneLoader.DEVICEFACTOR=="_iphone4"||SceneLoader.DEVICEFACTOR=="_iphone5"){
			_battleButtonName = text3.addTextInstance("START BATTLE", 0, 0, 1.2f, -3);
		}else{
			_battleButtonName = text3.addTextInstance("START BATTLE", 0, 0, 1.0f, -3);
		}
		_battleButtonName.parentUIObject = _battleButton;
		_battleButtonName.positionCenter();
		_battleButtonName.color = GlobalScript.creamColor;
		_battleButton.showScaleAnim = true;
		// Captured after final placement so repositionButton can tween the button back to it.
		_battleBtnPos = _battleButton.localPosition;


		// Empty parent for a 3D glow prefab loaded from Resources and placed relative to
		// glowPosition. It is moved to the menu3 layer and kept inactive until an arena is
		// unlocked.
		glowType = new GameObject();
		glowType.transform.parent = gameObject.transform;
		GameObject glow1 = Instantiate(Resources.Load("GlowButtons/GlowButton1"), glowPosition.position, glowPosition.rotation) as GameObject;
		glow1.transform.parent = glowType.transform;
		glow1.transform.localPosition = new Vector3(5.531f,1.327f,24.658f);
		// The negative x scale mirrors the prefab horizontally.
		glow1.transform.localScale = new Vector3(-0.800f,0.9f,0.9f);
		glow1.transform.localRotation = Quaternion.Euler(new Vector3(0f,90f,0f));
		glowType.SetActive(false);
		locked=false;
		setLayer(glow1, LayerMask.NameToLayer("menu3"));
		
		
		// Per-device offsets and scales for the glow. A 1024 by 600 screen overrides whatever the
		// device case set, because that check runs last.
		switch(SceneLoader.Device_Type){
		case DeviceResolutionType.Iphone:
			glow1.transform.localPosition = new Vector3(5.58f,1.327f,24.605f);
			glow1.transform.localScale = new Vector3(-0.95f,1f,0.9f);
			break;
		case DeviceResolutionType.IphoneWide:
			glow1.transform.localPosition = new Vector3(5.6f,1.327f,24.493f);
			glow1.transform.localScale = new Vector3(-1.03f,1.1f,0.9f);
			if(SceneLoader.SUB_DEVICEFACTOR =="_tizen1.6"){
				glow1.transform.localPosition = new Vector3(5.6f,1.327f,24.53f);
				glow1.transform.localScale = new Vector3(-0.98f,1f,0.9f);
			}
			break;
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			glow1.transform.localPosition = new Vector3(5.6f,1.327f,24.495f);
			glow1.transform.localScale = new Vector3(-1.03f,1.1f,0.9f);
			break;
		}
		
		if(Screen.width==1024 && Screen.height==600){
			glow1.transform.localPosition = new Vector3(5.6f,1.327f,24.52f);
			glow1.transform.localScale = new Vector3(-0.98f,1f,0.9f);
		}

		// Friends/leaderboard button on the bottom left, 45% of screen width and just under the
		// bottom bar height.
		_FriendbattleButton = UIButton.create(buttonToolkit, "Arena_selection.png", "Arena_selection.png", 0, 0,0);
		_FriendbattleButton.parentUIObject = backBg;
		_FriendbattleButton.setSize(Screen.width*0.45f,bottomht*0.99f);
		_FriendbattleButton.Name = "Friend battle";
		_FriendbattleButton.onTouchUpInside += _FriendbattleButtonPressed;
		_FriendbattleButton.positionFromBottomLeft(0.01f,0.025f);
		_FriendbattleButton.userData = 5;
		_FriendbattleButton.touchDownSound = sound;
		switch(SceneLoader.Device_Type){
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
			_FriendbattleButton.positionFromBottomLeft(0.015f,0.025f);
			break;
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			_FriendbattleButton.positionFromBottomLeft(0.015f,0.025f);
			break;
		}
		 
		
		if(SceneLoader.DEVICEFACTOR=="_iphone4"||SceneLoader.DEVICEFACTOR=="_iphone5"){
			_FriendbattleButtonName = text3.addTextInstance("FRIEND'S", 0, 0, 1.1f, -3);
		}else{
			_FriendbattleButtonName = text3.addTextInstance("FRIEND'S", 0, 0, 1.0f, -3);
		}
		_FriendbattleButtonName.parentUIObject = _FriendbattleButton;
		// Two labels are stacked inside the button, the upper at 0.5 from the bottom and the lower
		// at 0.18.
		_FriendbattleButtonName.positionFromBottomLeft(0.5f, 0.1f);
		_FriendbattleButtonName.color = GlobalScript.creamColor;
		_FriendbattleButton.showScaleAnim = true;
		 
		
		_FriendbattleBtnPos = _FriendbattleButton.localPosition;
		
		if(SceneLoader.DEVICEFACTOR=="_iphone4"||SceneLoader.DEVICEFACTOR=="_iphone5"){
			_LowerFriendbattleButtonName = text3.addTextInstance("LEADERBOARD", 0, 0, 1.1f, -3);
		}else{
			_LowerFriendbattleButtonName = text3.addTextInstance("LEADERBOARD", 0, 0, 1.0f, -3);
		}
		_LowerFriendbattleButtonName.parentUIObject = _FriendbattleButton;
		_LowerFriendbattleButtonName.positionFromBottomLeft(0.18f, 0.1f);
		_LowerFriendbattleButtonName.color = GlobalScript.creamColor;

		// Background plate kept in buttonbgsprite so repositionButton can hide it together with
		// the button.
		UISprite freindbgsprite=buttonToolkit.addSprite("Arena_unselected.png",0,0,1);
		freindbgsprite.parentUIObject=_FriendbattleButton;
		freindbgsprite.setSize(Screen.width*0.45f,bottomht*0.99f);
		freindbgsprite.positionCenter();
		buttonbgsprite=freindbgsprite;


		fb_icon=commonToolkit.addSprite("facebook icon.png",0,0,-3);
		fb_icon.setSize(fb_icon.width,fb_icon.height);
		fb_icon.parentUIObject=_FriendbattleButton;
		fb_icon.positionFromBottomRight(0.35f,0.1f);
	}

	/// <summary>
	/// Waits 1.5 seconds, then shows the 3D glow only if myMedals is strictly above the requirement
	/// of the arena selected at that moment, not the one selected when the wait began.
	/// </summary>
	IEnumerator showGlowEffect()
	{
		Debug.Log("here in show glow effect******");
		yield return new WaitForSeconds(1.5f);
		int medalsReq = medalsToUnlockArena[currentSelection];
		if (myMedals > medalsReq) {
						glowType.SetActive (true);
				}
		

	}

	/// <summary>
	/// Applies the lock state of currentSelection. Below the requirement it hides both action
	/// buttons with their labels, plate and icon, turns off the glow and sets locked. Otherwise it
	/// puts each button 2000 units to the side and tweens it back over 0.25 seconds, so every
	/// unlocked selection replays the slide-in.
	/// </summary>
	void repositionButton() {
		int medal = medalsToUnlockArena[currentSelection];
		if(myMedals < medal){
			_battleButton.hidden = true;
			_battleButtonName.hidden = true;
			buttonbgsprite.hidden=true;
			_FriendbattleButton.hidden=true;
			_FriendbattleButtonName.hidden=true;
			_LowerFriendbattleButtonName.hidden=true;
			StopCoroutine (showGlowEffect());
			glowType.gameObject.SetActive(false);
			locked=true;
			fb_icon.hidden=true;

		}
		else {
			// The start button enters from the right and the friends button from the left.
			_battleButton.position = _battleButton.position + Vector3.right * 2000;
			_battleButton.positionTo(0.25f, _battleBtnPos, Easing.Exponential.easeOut);
			_battleButton.hidden = false;
			_battleButtonName.hidden = false;
			_LowerFriendbattleButtonName.hidden=false;
			glowType.gameObject.SetActive(true);
			locked=false;
			buttonbgsprite.hidden=false;
			_FriendbattleButton.position = _FriendbattleButton.position - Vector3.right * 2000;
			_FriendbattleButton.positionTo(0.25f, _FriendbattleBtnPos, Easing.Exponential.easeOut);
			_FriendbattleButton.hidden = false;
			_FriendbattleButtonName.hidden = false;
			_LowerFriendbattleButtonName.hidden=false;
			fb_icon.hidden=false;
		}
			
		
	}
	
	/// <summary>
	/// Sets useOutsideTouchControl on this screen's two toolkits and the header's three;
	/// enableAllTouches and _toggleTouchesForFB set the same five flags, so a toolkit added to one
	/// belongs in all three.
	/// </summary>
	public void disableAllTouches() {
		buttonToolkit.useOutsideTouchControl = true;
		commonToolkit.useOutsideTouchControl = true;
		UpperHeader.instance.buttonToolkit.useOutsideTouchControl = true;
		UpperHeader.instance.commonToolkit.useOutsideTouchControl = true;
		UpperHeader.instance.offersToolkit.useOutsideTouchControl = true;
	}
	
	public void enableAllTouches() {
		buttonToolkit.useOutsideTouchControl = false;
		commonToolkit.useOutsideTouchControl = false;
		UpperHeader.instance.buttonToolkit.useOutsideTouchControl = false;
		UpperHeader.instance.commonToolkit.useOutsideTouchControl = false;
		UpperHeader.instance.offersToolkit.useOutsideTouchControl = false;
	}
	
	/// <summary>
	/// Ignored while Load_chat.once is set; otherwise the animation coroutine carries out the
	/// action.
	/// </summary>
	private void ButtonPressed(UIButton sender) {
		if (Load_chat.once) {
						return;
				}
		StartCoroutine(AnimateButtons(sender));
	}
	
	/// <summary>
	/// Pops the button 0.1 larger and back over 0.3 seconds, waits 0.35 seconds, then casts
	/// userData to EquippedGunsModes. Only Leaderboard acts: it forces chat closed, spawns the
	/// leaderboard prefab and hides this screen, while any other mode just leaves buttonToolkit's
	/// outside touch control on.
	/// </summary>
	private IEnumerator AnimateButtons(UIButton sender) {
		sender.scaleFromTo(0.30f, sender.localScale + Vector3.one * 0.1f, sender.localScale, Easing.Exponential.easeOut);
		yield return new WaitForSeconds(0.35f);
		
		EquippedGunsModes selected = (EquippedGunsModes)sender.userData;
		
		// Checked again because chat may have opened during the wait.
		if (Load_chat.once) {
			yield break;
		}
		buttonToolkit.useOutsideTouchControl = true;
		
		if (selected == EquippedGunsModes.Leaderboard) {
			Load_chat.forceClose = true;
			Instantiate(Resources.Load("ShowLeaderBoard"));
			hideGameObject(true);
		}
	}
	
	/// <summary>
	/// Start battle button press
	/// </summary>
	/// <param name="sender">Sender.</param>
	private void battleButtonPressed(UIButton sender) {
		// Touches are blocked before the asynchronous ping, and each non-starting path in
		// CheckForNetworkConnectivity turns them back on. The global match setup (level 28,
		// one-on-one, bow, dust protection) is written before the ping.
		disableAllTouches();
		GlobalScript.isStartDemo = true;
		StopCoroutine (showGlowEffect());
		glowType.SetActive(false);
		GlobalScript.level = 28;
		PlayGameType.multiPlayType = MultiPlayType.OneOnOne;
		PlayGameType.singlePlayWeapon = SinglePlayWeapon.Bow;
		PlayGameType.protectionType = ProtectionType.dust;
		 
		showLoader=true;
		if (showLoader && !LoaderIndicator.instance) {
			LoaderIndicator.ShowLoader(0);
		}
		
		GlobalScript.gameStartedMulti = false;
		// Drops any leftover static camera reference before a new multiplayer match.
		if(StartingCameraMultiPlayer.instance != null) {
			StartingCameraMultiPlayer.instance = null;
		}
		StartCoroutine(CheckForNetworkConnectivity());
	}

	/// <summary>
	/// Requests the server time URL as a reachability test. On success with enough energy it
	/// deducts MuliCutEnergy, saves and starts playGame; with too little energy it restores
	/// touches, hides the loader and shows the energy popup; on a request error it shows a popup
	/// whose button restarts the game. Energy 3 against a cost of 5 takes the popup path and
	/// nothing is deducted.
	/// </summary>
	IEnumerator CheckForNetworkConnectivity() {
		WWW ping = new WWW(ServerUrls.url_GetServerTime);
		yield return ping;
		// Cleared before the checks below so the !showLoader tests can hide the loader.
		showLoader = false;
		if (string.IsNullOrEmpty(ping.error)) {
			if (GlobalScript.energy < GlobalScript.MuliCutEnergy) {
				enableAllTouches();
				if (!showLoader && LoaderIndicator.instance) {
					LoaderIndicator.HideLoader();
				}
				GameObject notif = Instantiate(Resources.Load("Notification")) as GameObject;
				notif.GetComponent<NotificationScreenScript>().energyScreen();
				yield break;
			}
			GlobalScript.energy -= GlobalScript.MuliCutEnergy;
			GlobalScript.savedata(false);
			StartCoroutine(playGame());
		} else {
			enableAllTouches();
			if (!showLoader && LoaderIndicator.instance) {
				LoaderIndicator.HideLoader();
			}
			GameObject notif = Instantiate(Resources.Load("Notification")) as GameObject;
			GlobalScript.networkConnectionFailure = true;
			notif.GetComponent<NotificationScreenScript>().infoPopup("SORRY", "Please check your internet connection. Unable to reach server", () => {
				GlobalScript.instance.RestartGame();
				Destroy(notif);
			});
		}
		ping.Dispose();
		ping = null;
	}

	/// <summary>
	/// Waits 0.5 seconds, plays the header energy animation, then waits 3.5 seconds. An existing
	/// usePhoton instance is destroyed and the coroutine polls each frame until it is gone, so the
	/// new one is spawned, named and started alone. It then loads the scene for currentSelection,
	/// restores touches and loader, logs analytics and stops the menu music.
	/// </summary>
	IEnumerator playGame() {
		yield return new WaitForSeconds(0.5f);
		UpperHeader.instance.showPowerPaneAnimation(GlobalScript.MuliCutEnergy);
		yield return new WaitForSeconds(3.5f);
		if (usePhoton.instance != null) {
			usePhoton.instance.DestroyProperly();
			while (usePhoton.instance) {
				yield return null;
			}
		}
		GameObject photon = Instantiate(Resources.Load("UsePhoton")) as GameObject;
		usePhoton.instance = photon.GetComponent<usePhoton>();
		usePhoton.instance.namePlayer = NotificationScreenScript.playername;
		usePhoton.instance.StartGame();
		// levelNames is indexed by currentSelection, which must be 0 to 2.
		SceneLoader.setParameters(true, SplashType.BackGround, FadingStatus.FadeIn, levelNames[currentSelection], 38); //BACKGROUND
		enableAllTouches();
		if (!showLoader && LoaderIndicator.instance) {
			LoaderIndicator.HideLoader();
		}

		Dictionary<string,object> parameters = new Dictionary<string, object>();
		// Analytics use 1-based numbering, so currentSelection 2 is logged as 3.
		parameters["MultiPlayerMission"]=currentSelection+1;
		FacebookManager.instance.LogEvent("MultiPlayer Played",null,parameters);

		PBFireBaseAnalytics.Instance.LogEvent("MultiPlayerPlayed","LevelNo",currentSelection+1);

		// Selections 1 and 2 both map to LevelTwo.
		if (currentSelection == 0) {
			PlayGameType.multiPlayLevel = MultiPlayLevel.LevelOne;
		} else if (currentSelection == 1) {
			PlayGameType.multiPlayLevel = MultiPlayLevel.LevelTwo;
		} else {
			PlayGameType.multiPlayLevel = MultiPlayLevel.LevelTwo;
		}
		GameObject soundanima = GameObject.Find("SoundAnima");
		if(soundanima != null) {
			AudioSource sound = soundanima.GetComponent<AudioSource>();
			if (sound.isPlaying) {
				sound.Stop();
			}
		}
	}

	/// <summary>
	/// Sets the same five flags as disableAllTouches to the argument, which defaults to blocking.
	/// </summary>
	public void _toggleTouchesForFB(bool off = true) {
		buttonToolkit.useOutsideTouchControl = off;
		commonToolkit.useOutsideTouchControl = off;
		UpperHeader.instance.buttonToolkit.useOutsideTouchControl = off;
		UpperHeader.instance.commonToolkit.useOutsideTouchControl = off;
		UpperHeader.instance.offersToolkit.useOutsideTouchControl = off;
	}

	/// <summary>
	/// Without a logged-in user it shows the loader, blocks touches, marks the share UI hidden and
	/// spawns the login prefab; Update reacts when GlobalScript._fbOnArena is raised. A logged-in
	/// user gets the challenge screen at once, and this object is deactivated directly, skipping
	/// the glow and touch handling in hideGameObject.
	/// </summary>
	void _FriendbattleButtonPressed(UIButton sender) {
		if(!BIOMenu.instance._userLoggedIn)
		{
			LoaderIndicator.ShowLoader(0);
			_toggleTouchesForFB(true);
			_fbshareHidden = true;
			Instantiate(Resources.Load("FacebookUI"));
			Load_chat.forceClose = false;
		}
		else{
			Instantiate(Resources.Load("ChallengeFriendsScreen"));
			gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Treats userData as a 1-based index: userData 2 shows arenaName[2] and sets currentSelection
	/// to 1.
	/// </summary>
	private void lowerPanelButtonPressedMain(UIButton sender) {
		int medal = (int)sender.userData;
		bsValue.text = "" + arenaName[medal];
		int indexI = (int)sender.userData;
		currentSelection = indexI-1;
	}

	/// <summary>
	/// userData 0 to 2 is the tapped index and the title shows arenaName[index + 1]. The tapped
	/// button grows to 0.8 with its glow at full scale, while the other two shrink to 0.75 with
	/// their glows hidden and zeroed.
	/// </summary>
	private void lowerPanelButtonPressed(UIButton sender) {
		if (Load_chat.once) {
						return;
				}
		int medal = (int)sender.userData;
		bsValue.text = "" + arenaName[medal+1];
		for(int i=0;i<3;i++){
			if(i!=medal){
				arenaImgButton[i].scaleTo(0.25f,new Vector3(0.75f,0.75f,0.75f), Easing.Exponential.easeOut);
				glow[i].hidden=true;
				glow[i].scale=new Vector3(0.0f,0.0f,0.0f);
			}
			else{
				arenaImgButton[i].scaleTo(0.25f,new Vector3(0.8f,0.8f,0.8f), Easing.Exponential.easeOut);
				glow[i].hidden=false;
				glow[i].scale=new Vector3(1f,1f,1f);
			}
		}
		// The middle button is nudged slightly up or down depending on which neighbour is
		// selected; glow[1] is then reset to centre whichever branch ran.
		if(medal==2){
			arenaImgButton[1].positionFromCenter(0,-0.003f);
			glow[1].positionFromCenter(-0.0024f,-0.003f);
		}else if(medal==0){
			arenaImgButton[1].positionFromCenter(0,0.003f);
			glow[1].positionFromCenter(-0.0024f,0.003f);
		}else{
			arenaImgButton[1].positionFromCenter(0,0f);
		}
		glow[1].positionFromCenter(-0.0024f,0f);
		// Adding then subtracting one leaves currentSelection equal to userData, which
		// repositionButton reads next.
		int indexI = (int)sender.userData+1;
		currentSelection = indexI-1;
		repositionButton();
	}

	/// <summary>
	/// Recursively assigns the layer to the object and all its descendants, so every child of the
	/// glow prefab shares it.
	/// </summary>
	void setLayer(GameObject obj, int layer){
		obj.layer = layer;
		int childCount = obj.transform.childCount;
		for(int i=0; i < childCount; i++){
			setLayer(obj.transform.GetChild(i).gameObject, layer);
		}
	}
	
	/// <summary>
	/// Activates or deactivates this object and turns the 3D glow off first in both cases. When
	/// showing, it queues the delayed glow if the current arena is unlocked, restores touches,
	/// records ArenaSelector as both current and previous header screen, and forces chat closed if
	/// a chat instance exists.
	/// </summary>
	public void hideGameObject(bool hide) {
		gameObject.SetActive(!hide);
		StopCoroutine (showGlowEffect());
		glowType.SetActive(false);
		if (!hide) {
			int medal = medalsToUnlockArena[currentSelection];
			if (myMedals > medal) {
					StartCoroutine (showGlowEffect());
				}
			enableAllTouches();
			UpperHeader.prevMenuFlowScreen = MenuFlowScreens.ArenaSelector;
			UpperHeader.menuFlowScreen = MenuFlowScreens.ArenaSelector;
			if (Load_chat.instance != null) {
				Load_chat.forceClose = true;
			}
		} else {
			StopCoroutine (showGlowEffect());
			glowType.SetActive (false);
		}
	}
	/// <summary>
	/// Waits one frame, clears the flag, hides this screen through the static instance and opens
	/// the challenge screen. The 1000 cash reward is granted once, because the fbcoin preference is
	/// set after the first grant and later passes skip it.
	/// </summary>
	IEnumerator _waitForFBData()
	{
		yield return null;
		GlobalScript._fbOnArena=false;
		UpperHeader.prevMenuFlowScreen = MenuFlowScreens.ArenaSelector;
		MultiArenaSelectionScript.instance.hideGameObject(true);
		Instantiate(Resources.Load("ChallengeFriendsScreen"));
		if (!AppPrefsNew.GetBool("fbcoin",false)) {
			Debug.Log (">> GOT COINS & setBOOL << MAS");
			GlobalScript.Cash += 1000;
			GlobalScript.savedata(false);
			AppPrefsNew.SetBool("fbcoin",true);
		}
	}

	/// <summary>
	/// Polls the global flag each frame, clearing it before starting the coroutine so each raised
	/// flag starts one coroutine; this runs only while the object is active.
	/// </summary>
	void Update()
	{

		if(GlobalScript._fbOnArena)
		{
			GlobalScript._fbOnArena=false;
			StartCoroutine(_waitForFBData());
		}
	}
}
