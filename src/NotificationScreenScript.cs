/*
 * Builds and runs modal popup dialogs over the game's UIToolkit layers: name entry, feedback
 * entry, a five-star rating, confirm and info prompts, reward screens, an energy refill screen, an
 * upgrade-complete screen with a 3D model preview, and a row of arrow buttons. Each public builder
 * sets notificationType and stores an optional callback in action, then draws a backdrop through
 * createBackground1 or createBackground2. Both backdrops first call start, which saves and blocks
 * touches on other toolkits. The builder then adds text and buttons and calls setObjectPos, which
 * stacks the popup in front of earlier ones using the static popupcount. Most buttons route to
 * buttonPressed, which switches on the button's Name and then destroys, hides or keeps the popup.
 * OnGUI draws typed text for the two keyboard windows, Update closes the keyboard and ticks the
 * energy timer, and OnDestroy restores touches and the header when no button path has already done
 * so.
 */
using Facebook.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public class NotificationScreenScript: MonoBehaviour
{
	public delegate void OnDestoyAction();
	/// <summary>
	/// Typed name, static so it outlives the popup; OnGUI refills it from the keyboard each GUI
	/// pass with every non-alphanumeric character removed, and "save" stores it.
	/// </summary>
	public static string playername=string.Empty;
	/// <summary>
	/// Feedback draft, static so it survives a reopened window; OnGUI caps it at 200 characters and
	/// feedbackSaver posts it.
	/// </summary>
	public static string feedBack=string.Empty;
	public float ypos;
	public GUISkin mySkin;
	private bool once;

	/// <summary>
	/// Set in Start to the newest popup and cleared by any popup's OnDestroy.
	/// </summary>
	public static NotificationScreenScript instance;

	public UIToolkit textToolkit;

	public UIToolkit buttonToolkit;

	public UIToolkit commonToolkit;

	private UISprite horizontalLine;

	private UISprite horizontalLine1;

	private UISprite horizontalLine2;

	private UISprite leaderBoardBackground1;

	private UISprite leaderBoardBackground2;

	private UISprite enterTextField;

	private UISprite leaderBoardBackgroundNew;

	private UISprite coinsicon;

	private UISprite enterfeedBackTextField;

	private TouchScreenKeyboard keyboard;

	private TouchScreenKeyboard keyboardFeed;

	private UIButton enterButton;

	private UIButton okButton;

	private UIButton waitButton;

	private UIButton regainNowButton;

	private UIButton upgradeButton;

	private UIButton noButton;

	private UIButton inviteButton;

	private UIButton watchvideoButton;

	private UIButton nothanksButton;

	private UIButton collectButton;

	public UIButton equipNowButton;

	private UIText text1;

	private UIText text3;

	private UIButton[] star;

	private UISprite[] starShine;

	private UITextInstance timer;

	private UITextInstance inviteFbtimer;

	private UITextInstance waitForEnergy;

	/// <summary>
	/// Holds 1 from construction; nothing else in this class reads or changes it.
	/// </summary>
	private int upgradeTypeinteger=1;

	/// <summary>
	/// Energy timer id read from prefs; -1 means no refill timer is running, which makes
	/// setEnegyFull switch the screen to its full state.
	/// </summary>
	private int currentItemUpgradeID=-1;

	private string tempString;

	public NotificationScreenTypes notificationType;

	/// <summary>
	/// Callback for "ok", "yes", "submit", "equipnow" and the arrow buttons; null means those
	/// buttons only close the popup.
	/// </summary>
	private Action action;

	/// <summary>
	/// Run at the end of OnDestroy, after touches and header state are restored, whichever way the
	/// popup closed.
	/// </summary>
	public OnDestoyAction onDestoyAction;

	public AudioClip sound;

	public AudioClip popupsound;

	/// <summary>
	/// Shared count of open popups. setObjectPos multiplies it into the z offset and then
	/// increments it; buttonPressed or OnDestroy decrements it, never below 0.
	/// </summary>
	public static int popupcount;

	/// <summary>
	/// True when a rating of 3 stars or fewer, or a first zero-star submit, should open the
	/// feedback window instead of running action.
	/// </summary>
	private bool showFeedBack;

	/// <summary>
	/// Set by "submit" and "not" so buttonPressed tears the popup down at once instead of through
	/// destroyNow.
	/// </summary>
	private bool destroyquick;

	private string feedBackCounter;

	/// <summary>
	/// Characters left out of 200 in the feedback field; OnGUI recomputes it only when the length
	/// changes, tracked through prevCounter.
	/// </summary>
	private int counter;

	private int prevCounter;

	/// <summary>
	/// -1 in the feedback window, 0 in a rate popup before any star is pressed, and 1 to 5 after a
	/// star press.
	/// </summary>
	private int numberOfstars;

	/// <summary>
	/// Static, so only the first zero-star submit in the whole run opens the feedback window.
	/// </summary>
	private static bool starOnce;

	private OSFontToTexture OFT;

	/// <summary>
	/// Set by rewardingvideoPopup before createBackground2 so that the frame sprite is shifted down
	/// by 0.05 like the panels.
	/// </summary>
	private bool rewardvideo;

	/// <summary>
	/// Multiplies createBackground2's panel height; rewardingvideoPopup sets 1.1 when the video
	/// buttons need room.
	/// </summary>
	private float scalefactor=1f;

	/// <summary>
	/// Scales the reward icon's centre offset; 0 centres it in the collect layout.
	/// </summary>
	private float posfactor1=1f;

	/// <summary>
	/// Scales the reward count's top offset; 1.116 pushes it lower in the collect layout.
	/// </summary>
	private float posfactor2=1f;

	/// <summary>
	/// Offset of the feedback counter label from the text field, set per device in start; fy is its
	/// vertical part.
	/// </summary>
	public float fx;

	public float fy;

	/// <summary>
	/// Parallel to toolkits: each entry holds the useOutsideTouchControl value saved before
	/// disableToolkitTouches blocked that toolkit.
	/// </summary>
	private bool[] kitstouch;

	private UnityEngine.Object[] toolkits;

	/// <summary>
	/// Seconds since the invite cooldown was last stamped; used once when the energy screen opens
	/// and then reset to 0.
	/// </summary>
	private int _secs;

	private Vector3 effectsPos;

	private Vector3 effectsPos1;

	/// <summary>
	/// True once buttonPressed has decremented popupcount and restored touches, so OnDestroy does
	/// not repeat that work.
	/// </summary>
	public bool hasFinished;

	/// <summary>
	/// When true, buttonPressed closes the popup through destroyNow; callers may set it false to
	/// keep the popup open after a press.
	/// </summary>
	public bool isDestroyOnAction=true;

	/// <summary>
	/// When set on the popup whose "ok" or "yes" is pressed, the flag is cleared and action is
	/// skipped; only the regainNow fallback delegate sets it.
	/// </summary>
	private bool _goForInGameInapp;

	public bool destroyStarted;
	private Rect posrect;
	private string tempname=string.Empty;
	private Rect feedbackrect;

	public GUISkin inputskin;

	private float TextHeight;

	/// <summary>
	/// Time accumulated for the text cursor blink in OnGUI; it is reset when it reaches 2.
	/// </summary>
	private float blink_count;

	/// <summary>
	/// Cursor glyph drawn after typed text; OnGUI alternates it between empty and "l".
	/// </summary>
	private string blink_coursr="l";

	/// <summary>
	/// 3 on the two large device factors, else 1; it scales the feedback text's vertical nudge in
	/// OnGUI.
	/// </summary>
	private int device_int=1;

	/// <summary>
	/// 1 on the two large device factors, else 0; it adds 480 and 170 to the counter label
	/// position.
	/// </summary>
	private int counter_int;

	private static Dictionary<string, int> adq;

	/// <summary>
	/// Three arrow buttons from createButton; singleButtonPressed and NextPressed change the images
	/// of all three.
	/// </summary>
	private UIButton[] upgradebutton=new UIButton[3];

	private float cursor_y_width;

	private string resulttext1;

	/// <summary>
	/// Unity start hook. It runs on the first frame, after the builder that the creator calls right
	/// after Instantiate. It adds the OSFontToTexture that draws OnGUI labels, claims the static
	/// instance, resets the feedback counter to its 200 limit and chooses a GUI skin for the
	/// device.
	/// </summary>
	private void Start()
	{
		OFT=gameObject.AddComponent<OSFontToTexture>();
		instance=this;
		counter=200;
		prevCounter=0;
		UnityEngine.TouchScreenKeyboard.hideInput=false;
		// Large device factors get the large skin. The offset factors move OnGUI labels: the
		// feedback text nudge becomes 5*3=15 instead of 5, and the counter gains 480 in x and 170
		// in y.
		if (SceneLoader.DEVICEFACTOR=="_ipad3" || SceneLoader.DEVICEFACTOR=="_iphone6p")
		{
			device_int=3;
			counter_int=1;
			mySkin=Resources.Load("NewGuiSkin_ipad3") as UnityEngine.GUISkin;
		}
		else if (Screen.width==800)
		{
			// A screen exactly 800 wide gets the small skin; every other device keeps the skin
			// assigned in the Inspector.
			mySkin=Resources.Load("NewGuiSkin_android small") as UnityEngine.GUISkin;
		}
		// The popup sound plays only when SceneLoader.alpha is 0 or below; at any higher alpha the
		// popup opens silently.
		if (popupsound!=null && SceneLoader.alpha<=0f)
		{
			GetComponent<UI>().playSound(popupsound);
		}
	}

	/// <summary>
	/// Shared setup that both backdrop builders run first, so every dialog that has a backdrop
	/// passes through it once. It sets the counter offsets for the device. It saves and blocks
	/// every toolkit, then reopens only this popup's button and common toolkits, so touches reach
	/// only the dialog. Last it lays two dark full-screen sprites behind the panel.
	/// </summary>
	private void start()
	{
		destroyquick=false;
		if (SceneLoader.Device_Type == DeviceResolutionType.Iphone6)
		{
			fx=550f;
			fy=130f;
		}
		else if (SceneLoader.Device_Type == DeviceResolutionType.Iphone6p)
		{
			fx=800f;
			fy=220f;
		}
		else
		{
			fx=480f;
			fy=100f;
		}
		disableToolkitTouches();
		// These toolkits were already blocked in the loop above, and their previous values were
		// saved; these checks keep the header's three toolkits blocked.
		if (UpperHeader.instance!=null && !UpperHeader.instance.offersToolkit.useOutsideTouchControl)
		{
			UpperHeader.instance.offersToolkit.useOutsideTouchControl=true;
		}
		if (UpperHeader.instance!=null && !UpperHeader.instance.buttonToolkit.useOutsideTouchControl)
		{
			UpperHeader.instance.buttonToolkit.useOutsideTouchControl=true;
		}
		if (UpperHeader.instance!=null && !UpperHeader.instance.commonToolkit.useOutsideTouchControl)
		{
			UpperHeader.instance.commonToolkit.useOutsideTouchControl=true;
		}
		// This must come after disableToolkitTouches, which also blocked this popup's own
		// toolkits; without these two lines the dialog's buttons would not respond. The text
		// toolkit stays blocked.
		buttonToolkit.useOutsideTouchControl=false;
		commonToolkit.useOutsideTouchControl=false;
		text1=new UIText(textToolkit, "Go_24", "Go_24.png");
		text3=new UIText(textToolkit, "Go_32", "Go_32.png");
		UISprite uISprite=commonToolkit.addSprite("WindowEquip.png", 0, 0, -1);
		// The sprite is four times the screen size and 80% black, so it darkens everything around
		// the panel; a 95% black screen-sized background follows.
		uISprite.setSize(4*Screen.width, 4*Screen.height);
		uISprite.positionCenter();
		uISprite.color=new UnityEngine.Color(0f, 0f, 0f, 0.8f);
		UISprite uISprite2=commonToolkit.createBackground("White.png", (float)Screen.width, (float)Screen.height, new UnityEngine.Color(0f, 0f, 0f, 0.95f), 1);
		uISprite2.positionCenter();
	}

	/// <summary>
	/// Moves the popup toward negative z so that later popups draw over earlier ones, then counts
	/// it. For Gamecenter and NetworkError, and for ConfirmPopup while OffersPopUp is open, the
	/// child camera clears only depth at depth 130. In that case the layers step 6, 7 and 8 units
	/// and the root steps 10 units per open popup. Otherwise the steps are 0.5 and 1 units and 3
	/// per popup. For example, a Gamecenter popup opened with popupcount 2 moves its root by 20.
	/// </summary>
	private void setObjectPos()
	{
		if (notificationType==NotificationScreenTypes.Gamecenter || notificationType==NotificationScreenTypes.NetworkError)
		{
			UnityEngine.Camera componentInChildren=gameObject.GetComponentInChildren<UnityEngine.Camera>();
			componentInChildren.clearFlags=UnityEngine.CameraClearFlags.Depth;
			componentInChildren.depth=130f;
			commonToolkit.transform.position-=UnityEngine.Vector3.forward*6f;
			buttonToolkit.transform.position-=UnityEngine.Vector3.forward*7f;
			textToolkit.transform.position-=UnityEngine.Vector3.forward*8f;
			gameObject.transform.position-=UnityEngine.Vector3.forward*popupcount*10f;
		}
		else if (notificationType==NotificationScreenTypes.ConfirmPopup && OffersPopUp.instance!=null)
		{
			UnityEngine.Camera componentInChildren2=gameObject.GetComponentInChildren<UnityEngine.Camera>();
			componentInChildren2.clearFlags=UnityEngine.CameraClearFlags.Depth;
			componentInChildren2.depth=130f;
			commonToolkit.transform.position-=UnityEngine.Vector3.forward*6f;
			buttonToolkit.transform.position-=UnityEngine.Vector3.forward*7f;
			textToolkit.transform.position-=UnityEngine.Vector3.forward*8f;
			gameObject.transform.position-=UnityEngine.Vector3.forward*popupcount*10f;
		}
		else
		{
			buttonToolkit.transform.position-=UnityEngine.Vector3.forward*0.5f;
			textToolkit.transform.position-=UnityEngine.Vector3.forward*1f;
			gameObject.transform.position-=UnityEngine.Vector3.forward*popupcount*3f;
		}
		popupcount++;
	}

	/// <summary>
	/// Blocks touches on every UIToolkit in the scene while a dialog is open. The previous flags
	/// are saved, and enableToolkitTouches sets every flag back to its saved value.
	/// </summary>
	private void disableToolkitTouches()
	{
		toolkits=UnityEngine.Object.FindObjectsOfType(typeof(UIToolkit));
		kitstouch=new bool[toolkits.Length];
		for (int i=0; i < toolkits.Length; i++)
		{
			kitstouch[i]=((UIToolkit)toolkits[i]).useOutsideTouchControl;
			((UIToolkit)toolkits[i]).useOutsideTouchControl=true;
		}
	}

	/// <summary>
	/// Restores the flags saved by the latest disableToolkitTouches, skipping toolkits that have
	/// been destroyed since then. It returns at once when start never ran, because kitstouch is
	/// then null. Each disable overwrites the saved array, so a second disable without a restore in
	/// between records the blocked value true for every toolkit.
	/// </summary>
	private void enableToolkitTouches()
	{
		UnityEngine.Debug.Log("toolkits are enabled now*****");
		if (kitstouch==null)
		{
			return;
		}
		for (int i=0; i < kitstouch.Length; i++)
		{
			if (!(toolkits[i]==null))
			{
				((UIToolkit)toolkits[i]).useOutsideTouchControl=kitstouch[i];
			}
		}
	}

	/// <summary>
	/// The wide, short backdrop used by loginWindow and feedBackWindow. Its size comes from the
	/// device type: iPad uses 68% by 40% of the screen, Iphone and IphoneWide scale a 1024x768
	/// design by Screen.height/640, and Iphone6 uses a fixed 816x360. For example, a 640-tall
	/// Iphone gives 696.32 by 307.2. Sprites built afterwards are parented to
	/// leaderBoardBackground1.
	/// </summary>
	private void createBackground1()
	{
		start();
		float num=Screen.width*0.68f;
		float num2=Screen.height*0.4f;
		switch (SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Ipad:
		case DeviceResolutionType.IpadRetina:
			num=Screen.width*0.68f;
			num2=Screen.height*0.4f;
			break;
		case DeviceResolutionType.Iphone:
			// Iphone and IphoneWide compute the same size; only createBackground2 tells them
			// apart.
			num=1024f*(Screen.height/640f)*0.68f;
			num2=768f*(Screen.height/640f)*0.4f;
			break;
		case DeviceResolutionType.IphoneWide:
			num=1024f*(Screen.height/640f)*0.68f;
			num2=768f*(Screen.height/640f)*0.4f;
			break;
		case DeviceResolutionType.Iphone6:
			num=816f;
			num2=360f;
			break;
		case DeviceResolutionType.Iphone6p:
			num=1728f*(Screen.width/1920f)*0.68f;
			num2=1296f*(Screen.height/1080f)*0.4f;
			break;
		}
		leaderBoardBackground1=commonToolkit.createBackground("shop_icon_bg.jpg", num, num2, 2);
		// The inner panel is 98% by 97.5% of the outer one and sits 0.005 further in, so it lies
		// just inside the outer panel.
		leaderBoardBackgroundNew=commonToolkit.createBackground("shop_icon_bg.jpg", num*0.98f, num2*0.975f, -3);
		leaderBoardBackgroundNew.positionFromTopLeft(0.145f, 0.165f);
		leaderBoardBackground1.positionFromTopLeft(0.14f, 0.16f);
		UISprite uISprite=commonToolkit.createBackground("WindowEquip.png", num, num2, -2);
		uISprite.positionFromTopLeft(0.14f, 0.16f);
		// Glow bar 99% wide and 15% tall, parented to the outer panel so that positionFromTopLeft
		// is relative to it.
		UISprite uISprite2=commonToolkit.addSprite("Bar_glow.png", 0, 0, -3);
		uISprite2.setSize(num*0.99f, num2*0.15f);
		uISprite2.parentUIObject=leaderBoardBackground1;
		uISprite2.positionFromTopLeft(0.008f, 0.005f);
	}

	/// <summary>
	/// The larger backdrop used by every dialog except login and feedback. It is 54% by 62% of the
	/// screen, with height 57% for Iphone and a fixed 648x558 for Iphone6. The height is multiplied
	/// by scalefactor, so a non-collect video popup is 1.1 times taller. Text is wrapped to 93% of
	/// the panel width.
	/// </summary>
	private void createBackground2()
	{
		start();
		float num=Screen.width*0.54f;
		float num2=Screen.height*0.62f;
		switch (SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Ipad:
		case DeviceResolutionType.IpadRetina:
			num=Screen.width*0.54f;
			num2=Screen.height*0.62f;
			break;
		case DeviceResolutionType.Iphone:
			num=1024f*(Screen.height/640f)*0.54f;
			num2=768f*(Screen.height/640f)*0.57f;
			break;
		case DeviceResolutionType.IphoneWide:
			num=1024f*(Screen.height/640f)*0.54f;
			num2=768f*(Screen.height/640f)*0.62f;
			break;
		case DeviceResolutionType.Iphone6:
			num=648f;
			num2=558f;
			break;
		case DeviceResolutionType.Iphone6p:
			num=1728f*(Screen.width/1920f)*0.54f;
			num2=1296f*(Screen.height/1080f)*0.62f;
			break;
		}
		// Unity's object truth test is false once this component has been destroyed, which keeps
		// text3 from being changed on a dead popup.
		if (this)
		{
			text3.wrapMode=UITextLineWrapMode.MinimumLength;
			// Wrapping is set here, before any builder adds text, so long headers and messages
			// break within the panel; for example, a 648-wide panel wraps at 602.64.
			text3.lineWrapWidth=num*0.93f;
		}
		// leaderBoardBackground2 is not positioned here; rewardingvideoPopup moves it afterwards,
		// and other builders leave it where createBackground put it.
		leaderBoardBackground2=commonToolkit.createBackground("shop_icon_bg.jpg", num, num2*scalefactor, 2);
		leaderBoardBackgroundNew=commonToolkit.createBackground("shop_icon_bg.jpg", num*0.98f, num2*scalefactor*0.98f, -3);
		UISprite uISprite=commonToolkit.createBackground("WindowEquip.png", num, num2*scalefactor, -2);
		if (rewardvideo)
		{
			uISprite.positionFromCenter(0.05f, 0f);
		}
		UISprite uISprite2=commonToolkit.addSprite("Bar_glow.png", 0, 0, -3);
		uISprite2.setSize(num*0.984f, num2*0.15f);
		uISprite2.parentUIObject=leaderBoardBackground2;
		uISprite2.positionFromTop(0.012f, -0.0018f);
	}

	/// <summary>
	/// Name-entry window. The typed text is not a UI object: OnGUI draws playername over
	/// enterTextField. A transparent button of the same size covers the field and opens the
	/// keyboard through dummyButtonPressed. OnGUI disables the SAVE button, named "save", while the
	/// name is empty.
	/// </summary>
	public void loginWindow()
	{
		notificationType=NotificationScreenTypes.LoginWindow;
		createBackground1();
		UITextInstance uITextInstance=text3.addTextInstance("PLEASE ENTER YOUR NAME", 0f, 0f, 1f, -1, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		uITextInstance.parentUIObject=leaderBoardBackground1;
		uITextInstance.positionFromTop(0.05f);
		enterButton=UIButton.create(buttonToolkit, "Speed up button.png", "Speed up button.png", 0, 0, -3);
		enterButton.parentUIObject=leaderBoardBackground1;
		enterButton.Name="save";
		enterButton.showScaleAnim=true;
		enterButton.onTouchUpInside+=buttonPressed;
		enterButton.positionFromBottom(0.05f);
		enterButton.touchDownSound=sound;
		UITextInstance uITextInstance2=text3.addTextInstance("SAVE", 0f, 0f, 1f, -3, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		uITextInstance2.parentUIObject=enterButton;
		uITextInstance2.positionCenter();
		// The field is 60% of the panel width and 16% of its height; the dummy button and the
		// OnGUI label both take their size from it.
		enterTextField=buttonToolkit.createBackground("chat box.png", leaderBoardBackground1.width*0.6f, leaderBoardBackground1.height*0.16f, -3);
		enterTextField.parentUIObject=leaderBoardBackground1;
		enterTextField.positionFromBottom(0.4f);
		UIButton uIButton=UIButton.create(buttonToolkit, "chat box.png", "chat box.png", 0, 0, 1);
		uIButton.setSize(enterTextField.width, enterTextField.height);
		uIButton.Name="textfieldDummy";
		uIButton.onTouchUpInside+=dummyButtonPressed;
		uIButton.parentUIObject=leaderBoardBackground1;
		// Alpha 0 makes the button invisible, so it acts only as the touch area over the field.
		uIButton.color=new UnityEngine.Color(0f, 0f, 0f, 0f);
		uIButton.positionFromBottom(0.4f);
		UITextInstance uITextInstance3=text3.addTextInstance("Nickname", 0f, 0f, 1f, -2, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		uITextInstance3.parentUIObject=leaderBoardBackground1;
		uITextInstance3.positionFromTop(0.25f);
		posrect=new UnityEngine.Rect(enterTextField.position.x+enterTextField.height*0.2f, -enterTextField.position.y+5*Screen.width/2048, enterTextField.width, enterTextField.height);
		setObjectPos();
	}

	/// <summary>
	/// Feedback entry window. It is opened by buttonPressed after a low rating, with feedbackSaver
	/// as its action. Setting numberOfstars to -1 keeps its own "submit" from being read as a
	/// zero-star rating.
	/// </summary>
	public void feedBackWindow(Action action=null)
	{
		numberOfstars=-1;
		if (UpperHeader.instance!=null)
		{
			// These run before createBackground1, so disableToolkitTouches saves false for the
			// header toolkits and enableToolkitTouches later reopens them.
			UpperHeader.instance.buttonToolkit.useOutsideTouchControl=false;
			UpperHeader.instance.offersToolkit.useOutsideTouchControl=false;
			UpperHeader.instance.backbutton.disable=true;
			UpperHeader.instance.powericon.disable=true;
			UpperHeader.instance.plusbutton.disable=true;
			UpperHeader.instance.settingsButton.disable=true;
			UpperHeader.instance.fb_icon.disable=true;
			UpperHeader.instance.glowType.SetActive(false);
		}
		if (MapSelectionLanlerio.instance!=null)
		{
			// The map toolkits are set true before they are saved, so a plain restore keeps them
			// blocked; the destroyquick path in buttonPressed reopens them explicitly.
			MapSelectionLanlerio.instance.buttonToolkit.useOutsideTouchControl=true;
			MapSelectionLanlerio.instance.commonToolkit.useOutsideTouchControl=true;
			MapSelectionLanlerio.instance.glowType.SetActive(false);
		}
		// The type must be set before OnGUI runs, because OnGUI draws the feedback text and
		// counter only for this type.
		notificationType=NotificationScreenTypes.feedBackWindow;
		this.action=action;
		createBackground1();
		UITextInstance uITextInstance=text3.addTextInstance("PLEASE GIVE FEEDBACK", 0f, 0f, 1f, -1, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		uITextInstance.parentUIObject=leaderBoardBackground1;
		uITextInstance.positionFromTop(0.05f);
		enterButton=UIButton.create(buttonToolkit, "Speed up button.png", "Speed up button.png", 0, 0, -3);
		enterButton.parentUIObject=leaderBoardBackground1;
		enterButton.Name="submit";
		enterButton.showScaleAnim=true;
		enterButton.onTouchUpInside+=buttonPressed;
		enterButton.positionFromBottom(0.05f);
		enterButton.touchDownSound=sound;
		UITextInstance uITextInstance2=text3.addTextInstance("SUBMIT", 0f, 0f, 1f, -3, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		uITextInstance2.parentUIObject=enterButton;
		uITextInstance2.positionCenter();
		// The field is 90% by 50% of the panel; OnGUI places the feedback text and the COUNT label
		// relative to its position.
		enterfeedBackTextField=buttonToolkit.createBackground("chat box.png", leaderBoardBackground1.width*0.9f, leaderBoardBackground1.height*0.5f, -3);
		enterfeedBackTextField.parentUIObject=leaderBoardBackground1;
		enterfeedBackTextField.positionFromBottom(0.3f);
		UIButton uIButton=UIButton.create(buttonToolkit, "chat box.png", "chat box.png", 0, 0, 1);
		uIButton.setSize(enterfeedBackTextField.width, enterfeedBackTextField.height);
		uIButton.Name="textfieldDummy";
		uIButton.onTouchUpInside+=feedbackButtonPressed;
		uIButton.parentUIObject=leaderBoardBackground1;
		uIButton.color=new UnityEngine.Color(0f, 0f, 0f, 0f);
		uIButton.positionFromBottom(0.4f);
		UnityEngine.Debug.Log("height of rect*****"+enterfeedBackTextField.height);
		feedbackrect=new UnityEngine.Rect(enterfeedBackTextField.position.x+15f, -enterfeedBackTextField.position.y-50f, enterfeedBackTextField.width*0.95f, enterfeedBackTextField.height);
		setObjectPos();
	}

	/// <summary>
	/// Builds only the upgrade backdrop and then deactivates the GameObject, so nothing shows and
	/// no buttons exist until other code activates and fills it.
	/// </summary>
	public void CreateUpgradePopForTut()
	{
		notificationType=NotificationScreenTypes.UpgradeCompleteScreen;
		this.action=action;
		createBackground2();
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// Builds the backdrop now and defers the rest to a coroutine that spreads the work over
	/// several frames. setObjectPos runs only at the coroutine's end, so popupcount rises a few
	/// frames after this call returns.
	/// </summary>
	public void upgradeCompleteScreen(int itemtype, string itemname, string upgradename, int weaponNum, Action action=null)
	{
		notificationType=NotificationScreenTypes.UpgradeCompleteScreen;
		this.action=action;
		createBackground2();
		StartCoroutine(upgradeCompleteScreen_(itemtype, itemname, upgradename, weaponNum, action));
	}

	/// <summary>
	/// Waits one frame, then adds the 3D model and the texts and scales them for the device. The
	/// IphoneWide checks run in order and a later one overrides an earlier one. For example, an
	/// IphoneWide screen 854 wide passes through 1.2, then 1, and ends at 0.9. EQUIP NOW leads to
	/// "equipnow" in buttonPressed.
	/// </summary>
	private IEnumerator upgradeCompleteScreen_(int itemtype, string itemname, string upgradename, int weaponNum, Action action=null)
	{
		yield return null;
		AddWeapon(itemtype, weaponNum);
		UITextInstance timerErrorText=text3.addTextInstance("UPGRADE COMPLETED", 0f, 0f, 1f, 0, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		timerErrorText.parentUIObject=leaderBoardBackground2;
		timerErrorText.positionFromTop(0.06f);
		string tempString=upgradename+" UPGRADE HAS COMPLETED";
		UITextInstance typeUpgrade=text1.addTextInstance(tempString, 0f, 0f, 1f, 0, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		typeUpgrade.parentUIObject=leaderBoardBackground2;
		typeUpgrade.positionFromTop(0.32f);
		typeUpgrade.parentUIObject=leaderBoardBackground2;
		yield return null;
		UITextInstance nameGun=text3.addTextInstance(itemname, 0f, 0f, 1f, 0, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		// The item name is positioned 1.8 above typeUpgrade using it as the parent, and only then
		// parented to the panel.
		nameGun.parentUIObject=typeUpgrade;
		nameGun.positionFromTop(-1.8f);
		nameGun.parentUIObject=leaderBoardBackground2;

		UnityEngine.Debug.Log(">> SceneLoader.SUB_DEVICEFACTOR: "+SceneLoader.SUB_DEVICEFACTOR+" && (SceneLoader.Device_Type): "+SceneLoader.Device_Type);
		switch (SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Iphone:
			timerErrorText.textScale=1.2f;
			typeUpgrade.textScale=1.2f;
			break;
		case DeviceResolutionType.IphoneWide:
			if (SceneLoader.SUB_DEVICEFACTOR!="_tizen1.6")
			{
				UnityEngine.Debug.Log(">> IphoneWide_1 ");
				timerErrorText.textScale=1.2f;
				typeUpgrade.textScale=1.2f;
			}
			if (Screen.width<1000)
			{
				UnityEngine.Debug.Log(">> IphoneWide_2");
				typeUpgrade.textScale=1f;
				timerErrorText.textScale=1f;
			}
			if (Screen.width==854)
			{
				typeUpgrade.textScale=0.9f;
				timerErrorText.textScale=0.9f;
			}
			break;
		case DeviceResolutionType.Iphone6:
			timerErrorText.textScale=1.3f;
			typeUpgrade.textScale=1.3f;
			break;
		case DeviceResolutionType.Iphone6p:
			timerErrorText.textScale=1f;
			typeUpgrade.textScale=1f;
			if (Screen.width==2560)
			{
				typeUpgrade.textScale=1.25f;
				timerErrorText.textScale=1.25f;
			}
			break;
		}
		equipNowButton=UIButton.create(buttonToolkit, "Speed up button.png", "Speed up button.png", 0, 0, -3);
		equipNowButton.parentUIObject=leaderBoardBackground2;
		equipNowButton.Name="equipnow";
		equipNowButton.showScaleAnim=true;
		equipNowButton.onTouchUpInside+=buttonPressed;
		equipNowButton.setSize(equipNowButton.width, equipNowButton.height);
		equipNowButton.positionFromBottom(0.03f);
		equipNowButton.touchDownSound=sound;
		yield return 0;
		UITextInstance equipNowName=text3.addTextInstance("EQUIP NOW", 0f, 0f, 1f, -2, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		equipNowName.parentUIObject=equipNowButton;
		equipNowName.positionCenter();
		yield return 0;
		setObjectPos();
	}

	/// <summary>
	/// Adds a model preview for an upgraded item. weaponNum is zero-based and is incremented for
	/// the 1-based resource names, so item 0 with weaponNum 0 loads "finalguns/Bow1". itemType 0
	/// loads Bow, 1 Armour, 2 Spear, 3 Catapult and 5 Squad, each under its own holder transform.
	/// Any other type adds no model but still adds the camera and light.
	/// </summary>
	private void AddWeapon(int itemType, int weaponNum)
	{
		weaponNum++;
		switch (itemType)
		{
		case 0:
		{
			GameObject gameObject7=new GameObject();
			gameObject7.transform.parent=base.gameObject.transform;
			gameObject7.transform.localScale=UnityEngine.Vector3.one*100f;
			gameObject7.transform.localPosition=new UnityEngine.Vector3(0f, 6.25f, 0f);
			GameObject gameObject8=UnityEngine.Object.Instantiate(Resources.Load("finalguns/Bow"+weaponNum)) as GameObject;
			gameObject8.transform.parent=gameObject7.transform;
			gameObject8.transform.localPosition=new UnityEngine.Vector3(0f, -0.19f, 2f);
			gameObject8.transform.localScale=UnityEngine.Vector3.one;
			gameObject8.transform.localRotation=UnityEngine.Quaternion.Euler(new UnityEngine.Vector3(-90f, 180f, 0f));
			gameObject7.transform.parent=base.transform;
			// The layer is applied after the prefab is attached, so the recursive setLayer reaches
			// the model's children as well.
			setLayer(gameObject7, UnityEngine.LayerMask.NameToLayer("UI"));
			break;
		}
		case 1:
		{
			GameObject gameObject3=new GameObject();
			gameObject3.transform.parent=base.gameObject.transform;
			gameObject3.transform.localScale=UnityEngine.Vector3.one*10f;
			gameObject3.transform.localPosition=new UnityEngine.Vector3(0f, -8.3f, 71f);
			GameObject gameObject4=UnityEngine.Object.Instantiate(Resources.Load("finalguns/Armour"+weaponNum)) as GameObject;
			gameObject4.transform.parent=gameObject3.transform;
			gameObject4.transform.localPosition=new UnityEngine.Vector3(0f, -0.19f, 2f);
			gameObject4.transform.localScale=UnityEngine.Vector3.one;
			gameObject4.transform.localRotation=UnityEngine.Quaternion.Euler(new UnityEngine.Vector3(0f, 0f, 0f));
			gameObject3.transform.parent=base.transform;
			setLayer(gameObject3, UnityEngine.LayerMask.NameToLayer("UI"));
			break;
		}
		case 3:
		{
			GameObject gameObject5=new GameObject();
			gameObject5.transform.parent=base.gameObject.transform;
			gameObject5.transform.localPosition=new UnityEngine.Vector3(0f, 0.14f, 0f);
			GameObject gameObject6=UnityEngine.Object.Instantiate(Resources.Load("finaldrones/Catapult"+weaponNum)) as GameObject;
			gameObject6.transform.parent=gameObject5.transform;
			gameObject6.transform.localPosition=new UnityEngine.Vector3(0.01f, -0.235f, 2f);
			// Each catapult level has its own scale and offset. Levels 1, 2 and 4 and above sit at
			// y -0.26; level 3 keeps y -0.235 and gets a very small scale.
			if (weaponNum==1)
			{
				gameObject6.transform.localPosition=new UnityEngine.Vector3(0.01f, -0.26f, 2f);
				gameObject6.transform.localScale=UnityEngine.Vector3.one*1.5f*0.45f;
			}
			else if (weaponNum==2)
			{
				gameObject6.transform.localPosition=new UnityEngine.Vector3(0.01f, -0.26f, 2f);
				gameObject6.transform.localScale=new UnityEngine.Vector3(0.04f, 0.04f, 0.04f);
			}
			else if (weaponNum==3)
			{
				gameObject6.transform.localScale=UnityEngine.Vector3.one*0.00082f*0.45f*0.6f;
			}
			else
			{
				gameObject6.transform.localPosition=new UnityEngine.Vector3(0.01f, -0.26f, 2f);
				gameObject6.transform.localScale=new UnityEngine.Vector3(0.045f, 0.045f, 0.045f);
			}
			gameObject5.transform.parent=base.transform;
			setLayer(gameObject5, UnityEngine.LayerMask.NameToLayer("UI"));
			break;
		}
		case 2:
		{
			GameObject gameObject9=new GameObject();
			gameObject9.transform.parent=base.gameObject.transform;
			gameObject9.transform.localPosition=new UnityEngine.Vector3(0f, 0.14f, 0f);
			GameObject gameObject10=UnityEngine.Object.Instantiate(Resources.Load("finalguns/Spear"+weaponNum)) as GameObject;
			gameObject10.transform.parent=gameObject9.transform;
			gameObject10.transform.localPosition=new UnityEngine.Vector3(0f, -0.18f, 2f);
			gameObject10.transform.localScale=UnityEngine.Vector3.one*1.2f;
			gameObject9.transform.parent=base.transform;
			setLayer(gameObject9, UnityEngine.LayerMask.NameToLayer("UI"));
			break;
		}
		case 5:
		{
			GameObject gameObject=new GameObject();
			gameObject.transform.parent=base.gameObject.transform;
			gameObject.transform.localScale=UnityEngine.Vector3.one*17f;
			gameObject.transform.localPosition=new UnityEngine.Vector3(0f, 6.25f, 71f);
			GameObject gameObject2=UnityEngine.Object.Instantiate(Resources.Load("finalcombos/Squad"+weaponNum)) as GameObject;
			gameObject2.transform.parent=gameObject.transform;
			gameObject2.transform.localPosition=new UnityEngine.Vector3(0f, -0.19f, 2f);
			gameObject2.transform.localScale=UnityEngine.Vector3.one;
			gameObject.transform.parent=base.transform;
			setLayer(gameObject, UnityEngine.LayerMask.NameToLayer("UI"));
			break;
		}
		}
		// A camera at z 1 clears only depth at depth 130 and is paired with a point light; both
		// use the same culling mask, so the preview renders over the 2D panel.
		GameObject gameObject11=new GameObject();
		gameObject11.transform.parent=base.gameObject.transform;
		gameObject11.transform.localPosition=new UnityEngine.Vector3(0f, 0f, 1f);
		setLayer(gameObject11, UnityEngine.LayerMask.NameToLayer("UI"));
		UnityEngine.Camera camera=gameObject11.AddComponent<UnityEngine.Camera>();
		camera.clearFlags=UnityEngine.CameraClearFlags.Depth;
		camera.depth=130f;
		camera.cullingMask=32;
		UnityEngine.Light light=gameObject11.AddComponent<UnityEngine.Light>();
		light.type=UnityEngine.LightType.Point;
		light.cullingMask=32;
		// Armour gets a point light of intensity 1; every other item gets 1.5.
		if (itemType==1)
		{
			light.intensity=1f;
		}
		else
		{
			light.intensity=1.5f;
		}
	}

	/// <summary>
	/// Sets the layer on obj and then, depth-first, on every descendant; the recursion depth equals
	/// the hierarchy depth.
	/// </summary>
	private void setLayer(GameObject obj, int layer)
	{
		obj.layer=layer;
		int childCount=obj.transform.childCount;
		for (int i=0; i < childCount; i++)
		{
			setLayer(obj.transform.GetChild(i).gameObject, layer);
		}
	}

	/// <summary>
	/// Shortcut that labels the two buttons YES and NO.
	/// </summary>
	public NotificationScreenScript confirmPopup(string header, string message, Action action=null)
	{
		return confirmPopup(header, message, "YES", "NO", action);
	}

	/// <summary>
	/// Two-button prompt. When a caller has already set the type to Gamecenter, it is kept:
	/// setObjectPos then raises the depth and the buttons get no scale animation. Otherwise the
	/// type becomes ConfirmPopup. "yes" runs action; "no" only restores timeScale for Gamecenter.
	/// The method returns this so that callers can set fields such as onDestoyAction.
	/// </summary>
	public NotificationScreenScript confirmPopup(string header, string message, string yesName, string noName, Action action=null)
	{
		if (notificationType!=NotificationScreenTypes.Gamecenter)
		{
			notificationType=NotificationScreenTypes.ConfirmPopup;
		}
		this.action=action;
		createBackground2();
		UITextInstance uITextInstance=text3.addTextInstance(header, 0f, 0f, 1f, 0, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		uITextInstance.parentUIObject=leaderBoardBackground2;
		uITextInstance.positionFromTop(0.06f);
		UITextInstance uITextInstance2=text3.addTextInstance(message, 0f, 0f, 1f, 0, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		uITextInstance2.parentUIObject=leaderBoardBackground2;
		uITextInstance2.positionFromCenter(-0.05f, 0f);
		switch (SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Iphone:
			uITextInstance2.textScale=1.2f;
			uITextInstance.textScale=1.2f;
			break;
		case DeviceResolutionType.IphoneWide:
			if (SceneLoader.SUB_DEVICEFACTOR!="_tizen1.6")
			{
				uITextInstance2.textScale=1.2f;
				uITextInstance.textScale=1.2f;
			}
			if (Screen.width<1000)
			{
				uITextInstance2.textScale=1f;
				uITextInstance.textScale=1f;
			}
			if (Screen.width==854)
			{
				uITextInstance2.textScale=0.9f;
				uITextInstance.textScale=0.9f;
			}
			break;
		case DeviceResolutionType.Iphone6:
			uITextInstance2.textScale=1.3f;
			uITextInstance.textScale=1.3f;
			break;
		case DeviceResolutionType.Iphone6p:
			uITextInstance2.textScale=1f;
			uITextInstance.textScale=1f;
			if (Screen.width==2560)
			{
				uITextInstance2.textScale=1.25f;
				uITextInstance.textScale=1.25f;
			}
			break;
		}
		upgradeButton=UIButton.create(buttonToolkit, "Speed up button.png", "Speed up button.png", 0, 0, -3);
		upgradeButton.parentUIObject=leaderBoardBackground2;
		upgradeButton.Name="yes";
		if (notificationType!=NotificationScreenTypes.Gamecenter)
		{
			upgradeButton.showScaleAnim=true;
		}
		upgradeButton.onTouchUpInside+=buttonPressed;
		upgradeButton.setSize(upgradeButton.width, upgradeButton.height);
		// YES is anchored bottom-right and NO bottom-left, both 0.03 from the bottom and 0.07 from
		// the side; NO takes YES's height so the two match.
		upgradeButton.positionFromBottomRight(0.03f, 0.07f);
		upgradeButton.touchDownSound=sound;
		UITextInstance uITextInstance3=text3.addTextInstance(yesName, 0f, 0f, 1f, -2, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		uITextInstance3.parentUIObject=upgradeButton;
		uITextInstance3.positionCenter();
		noButton=UIButton.create(buttonToolkit, "Swap button.png", "Swap button.png", 0, 0, -3);
		noButton.parentUIObject=leaderBoardBackground2;
		noButton.Name="no";
		if (notificationType!=NotificationScreenTypes.Gamecenter)
		{
			noButton.showScaleAnim=true;
		}
		noButton.onTouchUpInside+=buttonPressed;
		noButton.setSize(noButton.width, upgradeButton.height);
		noButton.positionFromBottomLeft(0.03f, 0.07f);
		noButton.touchDownSound=sound;
		UITextInstance uITextInstance4=text3.addTextInstance(noName, 0f, 0f, 1f, -2, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		uITextInstance4.parentUIObject=noButton;
		uITextInstance4.positionCenter();
		setObjectPos();
		return this;
	}

	/// <summary>
	/// Rating prompt with five stars. It disables the header the same way feedBackWindow does.
	/// "submit" opens the feedback window for a rating of 3 stars or fewer, and for the first
	/// zero-star submit in the run; higher ratings run action. "not" closes the prompt.
	/// </summary>
	public NotificationScreenScript ratePopup(string header, string message, Action action=null)
	{
		if (UpperHeader.instance!=null)
		{
			UpperHeader.instance.buttonToolkit.useOutsideTouchControl=false;
			UpperHeader.instance.offersToolkit.useOutsideTouchControl=false;
			UnityEngine.Debug.Log("Here to disable touches******");
			UpperHeader.instance.backbutton.disable=true;
			UpperHeader.instance.powericon.disable=true;
			UpperHeader.instance.plusbutton.disable=true;
			UpperHeader.instance.settingsButton.disable=true;
			UpperHeader.instance.fb_icon.disable=true;
			UpperHeader.instance.glowType.SetActive(false);
		}
		if (MapSelectionLanlerio.instance!=null)
		{
			MapSelectionLanlerio.instance.buttonToolkit.useOutsideTouchControl=true;
			MapSelectionLanlerio.instance.commonToolkit.useOutsideTouchControl=true;
			MapSelectionLanlerio.instance.glowType.SetActive(false);
		}
		notificationType=NotificationScreenTypes.ratePopup;
		this.action=action;
		createBackground2();
		string text="SUBMIT";
		string text2="NOT NOW";
		star=new UIButton[5];
		UITextInstance uITextInstance=text3.addTextInstance(header, 0f, 0f, 1f, 0, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		uITextInstance.parentUIObject=leaderBoardBackground2;
		uITextInstance.positionFromTop(0.06f);
		UITextInstance uITextInstance2=text1.addTextInstance(message, 0f, 0f, 1f, 0, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		uITextInstance2.parentUIObject=leaderBoardBackground2;
		uITextInstance2.positionFromTopLeft(0.3f, 0.25f);
		switch (SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Ipad:
			uITextInstance2.textScale=1.33f;
			uITextInstance.textScale=1.3f;
			uITextInstance2.positionFromTopLeft(0.25f, 0.22f);
			break;
		case DeviceResolutionType.IpadRetina:
			uITextInstance2.textScale=1.33f;
			uITextInstance.textScale=1.3f;
			uITextInstance2.positionFromTopLeft(0.25f, 0.22f);
			break;
		case DeviceResolutionType.Iphone:
			uITextInstance2.textScale=1.73f;
			uITextInstance.textScale=1.3f;
			uITextInstance2.positionFromTopLeft(0.25f, 0.2f);
			break;
		case DeviceResolutionType.IphoneWide:
			// For the "_tizen1.6" sub factor the scale is 1; other IphoneWide screens get 1.73 and
			// 1.3. Any screen narrower than 1000 then drops to 1.
			if (SceneLoader.SUB_DEVICEFACTOR!="_tizen1.6")
			{
				uITextInstance2.textScale=1.73f;
				uITextInstance.textScale=1.3f;
			}
			else
			{
				uITextInstance2.textScale=1f;
				uITextInstance.textScale=1f;
			}
			if (Screen.width<1000)
			{
				uITextInstance2.textScale=1f;
				uITextInstance.textScale=1f;
			}
			uITextInstance2.positionFromTopLeft(0.25f, 0.2f);
			break;
		case DeviceResolutionType.Iphone6:
			uITextInstance2.textScale=1.73f;
			uITextInstance.textScale=1.3f;
			uITextInstance2.positionFromTopLeft(0.3f, 0.22f);
			break;
		case DeviceResolutionType.Iphone6p:
			uITextInstance2.textScale=1.6f;
			uITextInstance.textScale=1.2f;
			uITextInstance2.positionFromTopLeft(0.25f, 0.15f);
			break;
		}
		// 0 marks a rate popup in which no star has been pressed yet; buttonPressed treats that
		// value specially on submit.
		numberOfstars=0;
		float num=0f;
		// Stars step 0.2 of the panel width from 0.016, giving 0.016, 0.216, 0.416, 0.616 and
		// 0.816. userData 1 to 5 is the rating that starPressed reads.
		for (int i=0; i < 5; i++)
		{
			star[i]=UIButton.create(commonToolkit, "Star_bg.png", "Star_bg.png", 0, 0, -3);
			star[i].setSize(star[i].width*0.85f, star[i].height*0.9f);
			// Half-transparent stars mark the empty slots; starPressed lays full stars over them.
			star[i].color=new UnityEngine.Color(1f, 1f, 1f, 0.5f);
			star[i].parentUIObject=leaderBoardBackground2;
			star[i].positionFromTopLeft(0.5f, 0.016f+num);
			star[i].userData=i+1;
			star[i].onTouchUpInside+=starPressed;
			num+=0.2f;
		}
		upgradeButton=UIButton.create(buttonToolkit, "Speed up button.png", "Speed up button.png", 0, 0, -3);
		upgradeButton.parentUIObject=leaderBoardBackground2;
		upgradeButton.Name="submit";
		upgradeButton.showScaleAnim=true;
		upgradeButton.onTouchUpInside+=buttonPressed;
		upgradeButton.setSize(upgradeButton.width, upgradeButton.height);
		upgradeButton.positionFromBottomRight(0.03f, 0.07f);
		upgradeButton.touchDownSound=sound;
		UITextInstance uITextInstance3=text3.addTextInstance(text, 0f, 0f, 1f, -2, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		uITextInstance3.parentUIObject=upgradeButton;
		uITextInstance3.positionCenter();
		noButton=UIButton.create(buttonToolkit, "Swap button.png", "Swap button.png", 0, 0, -3);
		noButton.parentUIObject=leaderBoardBackground2;
		noButton.Name="not";
		noButton.showScaleAnim=true;
		noButton.onTouchUpInside+=buttonPressed;
		noButton.setSize(noButton.width, upgradeButton.height);
		noButton.positionFromBottomLeft(0.03f, 0.07f);
		noButton.touchDownSound=sound;
		UITextInstance uITextInstance4=text3.addTextInstance(text2, 0f, 0f, 1f, -2, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		uITextInstance4.parentUIObject=noButton;
		uITextInstance4.positionCenter();
		setObjectPos();
		return this;
	}

	/// <summary>
	/// Upgrade confirmation. The "upgrade" button has no case in buttonPressed, so a press only
	/// runs the shared bookkeeping and then closes the popup.
	/// </summary>
	private void upgradeScreen()
	{
		notificationType=NotificationScreenTypes.UpgradeScreen;
		createBackground2();
		UITextInstance uITextInstance=text3.addTextInstance("UPGRADE", 0f, 0f, 1f, 0, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		uITextInstance.parentUIObject=leaderBoardBackground2;
		uITextInstance.positionFromTop(0.06f);
		UITextInstance uITextInstance2=text3.addTextInstance("UPGRADE  ATTACK?", 0f, 0f, 1f, 0, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		uITextInstance2.parentUIObject=leaderBoardBackground2;
		uITextInstance2.positionFromTop(0.4f);
		switch (SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Iphone:
			uITextInstance2.textScale=1.2f;
			uITextInstance.textScale=1.2f;
			break;
		case DeviceResolutionType.IphoneWide:
			if (SceneLoader.SUB_DEVICEFACTOR!="_tizen1.6")
			{
				uITextInstance2.textScale=1.2f;
				uITextInstance.textScale=1.2f;
			}
			if (Screen.width<1000)
			{
				uITextInstance2.textScale=1f;
				uITextInstance.textScale=1f;
			}
			break;
		case DeviceResolutionType.Iphone6:
			uITextInstance2.textScale=1.3f;
			uITextInstance.textScale=1.3f;
			break;
		case DeviceResolutionType.Iphone6p:
			uITextInstance2.textScale=1f;
			uITextInstance.textScale=1f;
			break;
		}
		upgradeButton=UIButton.create(buttonToolkit, "Speed up button.png", "Speed up button.png", 0, 0, -3);
		upgradeButton.parentUIObject=leaderBoardBackground2;
		upgradeButton.Name="upgrade";
		upgradeButton.showScaleAnim=true;
		upgradeButton.onTouchUpInside+=buttonPressed;
		upgradeButton.setSize(upgradeButton.width, upgradeButton.height);
		upgradeButton.positionFromBottomRight(0.03f, 0.03f);
		upgradeButton.touchDownSound=sound;
		UITextInstance uITextInstance3=text3.addTextInstance("UPGRADE", 0f, 0f, 1f, -2);
		uITextInstance3.parentUIObject=upgradeButton;
		uITextInstance3.positionCenter();
		uITextInstance3.color=GlobalScript.creamColor;
		noButton=UIButton.create(buttonToolkit, "Swap button.png", "Swap button.png", 0, 0, -3);
		noButton.parentUIObject=leaderBoardBackground2;
		noButton.Name="no";
		noButton.showScaleAnim=true;
		noButton.onTouchUpInside+=buttonPressed;
		noButton.setSize(noButton.width, upgradeButton.height);
		noButton.positionFromBottomLeft(0.03f, 0.03f);
		noButton.touchDownSound=sound;
		UITextInstance uITextInstance4=text3.addTextInstance("NO", 0f, 0f, 1f, -2);
		uITextInstance4.parentUIObject=noButton;
		uITextInstance4.positionCenter();
		uITextInstance4.color=GlobalScript.creamColor;
		setObjectPos();
	}

	/// <summary>
	/// Disables the header power icon while the screen is open; "wait", "regainNow" and OnDestroy
	/// enable it again. The body is built over several frames.
	/// </summary>
	public void energyScreen()
	{
		if (UpperHeader.instance!=null)
		{
			UpperHeader.instance.powericon.disable=true;
		}
		notificationType=NotificationScreenTypes.EnergyScreen;
		createBackground2();
		StartCoroutine(energyScreen_());
	}

	/// <summary>
	/// Builds the energy screen. The countdown text starts at "00:00" and Update refreshes it from
	/// TimerManager. The top-right slot shows either an invite button or the invite cooldown.
	/// REGAIN NOW costs 6 gems, as its label and the check in buttonPressed show.
	/// </summary>
	private IEnumerator energyScreen_()
	{
		yield return null;
		UITextInstance timerErrorText=text3.addTextInstance("YOU NEED MORE ENERGY", 0f, 0f, 1f, 0, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		timerErrorText.parentUIObject=leaderBoardBackground2;
		timerErrorText.positionFromTop(0.06f);
		UISprite battery=commonToolkit.addSprite("hPower icon.png", 0, 0, -3);
		battery.parentUIObject=leaderBoardBackground2;
		battery.positionFromTopLeft(0.26f, 0.1f);
		yield return null;
		UITextInstance fullTextTimer=text3.addTextInstance("You will regain 1 Energy Automatically in", 0f, 0f, 1f, 0, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		fullTextTimer.parentUIObject=leaderBoardBackground2;
		fullTextTimer.positionFromTop(0.5f);
		timer=text3.addTextInstance("00:00", 0f, 0f, 1f, 0, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		timer.parentUIObject=leaderBoardBackground2;
		if (SceneLoader.DEVICEFACTOR=="_iphone4" || (SceneLoader.DEVICEFACTOR=="_iphone5" && SceneLoader.SUB_DEVICEFACTOR!="_tizen1.6") || SceneLoader.DEVICEFACTOR=="_iphone6" || SceneLoader.DEVICEFACTOR=="_iphone6p")
		{
			timer.positionFromTop(0.685f);
		}
		else
		{
			timer.positionFromTop(0.65f);
		}
		switch (SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Iphone:
			fullTextTimer.textScale=1.1f;
			timerErrorText.textScale=1.1f;
			timer.textScale=1.1f;
			break;
		case DeviceResolutionType.IphoneWide:
			if (SceneLoader.SUB_DEVICEFACTOR!="_tizen1.6")
			{
				fullTextTimer.textScale=1.2f;
				timerErrorText.textScale=1.2f;
				timer.textScale=1.2f;
			}
			if (Screen.width<1000)
			{
				fullTextTimer.textScale=1f;
				timerErrorText.textScale=1f;
				timer.textScale=1f;
				if (SceneLoader.SUB_DEVICEFACTOR=="_tizen1.6")
				{
					timer.positionFromTop(0.715f);
				}
			}
			if (Screen.width==854)
			{
				fullTextTimer.textScale=0.9f;
				timerErrorText.textScale=0.9f;
				timer.textScale=0.9f;
			}
			break;
		case DeviceResolutionType.Iphone6:
			fullTextTimer.textScale=1.3f;
			timerErrorText.textScale=1.3f;
			timer.textScale=1.3f;
			break;
		case DeviceResolutionType.Iphone6p:
			fullTextTimer.textScale=1f;
			timerErrorText.textScale=1f;
			timer.textScale=1f;
			if (Screen.width==2560)
			{
				fullTextTimer.textScale=1.25f;
				timerErrorText.textScale=1.25f;
				timer.textScale=1.2f;
				timer.positionFromTop(0.715f);
			}
			break;
		}
		yield return null;
		// With no cooldown left, the invite button is shown. Otherwise the countdown resumes minus
		// the time since the last tick. For example, 3600 stored and dt2 stamped 600 s ago starts
		// at 3000, and the first tick shows "0hrs 49mins".
		if (ServerDataParser.energyTimerFmServer<=0)
		{
			AddInviteButton();
		}
		else
		{
			inviteFbtimer=text3.addTextInstance(" ", 0f, 0f, 0.8f, 0, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
			inviteFbtimer.parentUIObject=leaderBoardBackground2;
			inviteFbtimer.positionFromTopRight(0.26f, 0.05f);
			_secs=returnSeconds(GlobalScript.instance.dt2);
			UnityEngine.Debug.Log(">> 2_OPEN With time1: "+_secs);
			StartCoroutine(updateFbinviteTime(ServerDataParser.energyTimerFmServer-_secs));
			_secs=0;
		}
		regainNowButton=UIButton.create(buttonToolkit, "Speed up button.png", "Speed up button.png", 0, 0, -3);
		regainNowButton.parentUIObject=leaderBoardBackground2;
		regainNowButton.Name="regainNow";
		regainNowButton.showScaleAnim=true;
		regainNowButton.onTouchUpInside+=buttonPressed;
		regainNowButton.setSize(regainNowButton.width, regainNowButton.height);
		regainNowButton.positionFromBottomRight(0.03f, 0.06f);
		regainNowButton.touchDownSound=sound;
		yield return 0;
		coinsicon=commonToolkit.addSprite("Gems.png", 0, 0, -4);
		coinsicon.setSize(coinsicon.width*0.4f, coinsicon.height*0.4f);
		coinsicon.parentUIObject=regainNowButton;
		coinsicon.positionFromRight(0.05f, 0.02f);
		if (SceneLoader.Device_Type == DeviceResolutionType.Iphone6)
		{
			coinsicon.positionFromRight(0.05f, 0.05f);
		}
		UITextInstance regainNowName=text3.addTextInstance("REGAIN NOW 6", 0f, 0f, 0.9f, -2, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		regainNowName.parentUIObject=regainNowButton;
		regainNowName.positionFromLeft(0.05f, 0.09f);
		if (SceneLoader.Device_Type == DeviceResolutionType.Iphone6)
		{
			regainNowName.positionFromLeft(0.05f, 0.11f);
		}
		// The label is stored on the button so that setEnegyFull can change it to ENERGY FULL.
		regainNowButton.textName=regainNowName;
		waitButton=UIButton.create(buttonToolkit, "Swap button.png", "Swap button.png", 0, 0, -3);
		waitButton.parentUIObject=leaderBoardBackground2;
		waitButton.Name="wait";
		waitButton.showScaleAnim=true;
		waitButton.onTouchUpInside+=buttonPressed;
		waitButton.setSize(waitButton.width, regainNowButton.height);
		waitButton.positionFromBottomLeft(0.03f, 0.06f);
		waitButton.touchDownSound=sound;
		yield return 0;
		waitForEnergy=text3.addTextInstance("WAIT", 0f, 0f, 1f, -2, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		waitForEnergy.parentUIObject=waitButton;
		waitForEnergy.positionCenter();
		// -1 means no refill timer is stored for this player, so setEnegyFull turns the screen
		// into its full state at once.
		currentItemUpgradeID=AppPrefsNew.GetInt(GlobalScript.playerId+"EF", -1);
		setEnegyFull();
		setObjectPos();
	}

	/// <summary>
	/// Builds the invite button in the top-right slot. It is called when the energy screen opens
	/// without a cooldown, and again when updateFbinviteTime reaches 0. A press goes to
	/// SelecetAllClicked rather than buttonPressed, so the popup stays open. The "+2" label matches
	/// the energy that invitefriends grants.
	/// </summary>
	private void AddInviteButton()
	{
		inviteButton=UIButton.create(buttonToolkit, "Upgrade icon.png", "Upgrade icon.png", 0, 0, -3);
		inviteButton.parentUIObject=leaderBoardBackground2;
		inviteButton.setSize(inviteButton.width*1.2f, inviteButton.height*1.2f);
		inviteButton.positionFromTopRight(0.26f, 0.05f);
		inviteButton.showScaleAnim=true;
		inviteButton.touchDownSound=sound;
		inviteButton.onTouchUpInside+=delegate
		{
			SelecetAllClicked();
		};
		UISprite uISprite=commonToolkit.addSprite("facebook icon.png", 0, 0, -4);
		uISprite.color=GlobalScript.creamColor;
		uISprite.parentUIObject=inviteButton;
		uISprite.setSize(uISprite.width*0.8f, uISprite.height*0.8f);
		uISprite.positionFromLeft(0.1f);
		UITextInstance uITextInstance=text3.addTextInstance("INVITE", 0f, 0f, 1f, -2, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		uITextInstance.parentUIObject=inviteButton;
		uITextInstance.positionFromCenter(0f, -0.07f);
		if (SceneLoader.Device_Type == DeviceResolutionType.Iphone6p)
		{
			uITextInstance.positionFromCenter(0f, -0.07f);
		}
		UISprite uISprite2=commonToolkit.addSprite("hPower icon.png", 0, 0, -4);
		uISprite2.parentUIObject=inviteButton;
		uISprite2.setSize(uISprite2.width*0.5f, uISprite2.height*0.5f);
		uISprite2.positionFromRight(0.2f);
		UITextInstance uITextInstance2=text3.addTextInstance(" +2", 0f, 0f, 0.8f, 0, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		uITextInstance2.parentUIObject=inviteButton;
		uITextInstance2.positionFromRight(0f, 0.07f);
	}

	/// <summary>
	/// Acts only while currentItemUpgradeID is -1. It disables REGAIN NOW and relabels WAIT as
	/// CLOSE, so closing is the only choice left. It needs waitForEnergy, regainNowButton and
	/// coinsicon; energyScreen_ creates these before calling it, and reGetTimerId runs only after
	/// that.
	/// </summary>
	private void setEnegyFull()
	{
		if (currentItemUpgradeID==-1)
		{
			waitForEnergy.text="CLOSE";
			regainNowButton.textName.text="ENERGY FULL";
			regainNowButton.textName.positionFromLeft(0.2f);
			regainNowButton.highlighted=true;
			regainNowButton.disable=true;
			coinsicon.hidden=true;
		}
	}

	/// <summary>
	/// Shortcut whose button reads CONTINUE.
	/// </summary>
	public NotificationScreenScript infoPopup(string header, string message, Action action=null)
	{
		return infoPopup(header, message, "CONTINUE", action);
	}

	/// <summary>
	/// Single-button message. A NetworkError type set beforehand is kept, which gives it the raised
	/// depth and no scale animation. The "ok" button runs action, if any, and then closes the
	/// popup.
	/// </summary>
	public NotificationScreenScript infoPopup(string header, string message, string oktext, Action action=null)
	{
		if (notificationType!=NotificationScreenTypes.NetworkError)
		{
			notificationType=NotificationScreenTypes.InfoPopup;
		}
		this.action=action;
		createBackground2();
		UITextInstance uITextInstance=text3.addTextInstance(header, 0f, 0f, 1f, 0, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		uITextInstance.parentUIObject=leaderBoardBackground2;
		uITextInstance.positionFromTop(0.06f);
		UITextInstance uITextInstance2=text3.addTextInstance(message, 0f, 0f, 1f, 0, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		uITextInstance2.parentUIObject=leaderBoardBackground2;
		uITextInstance2.positionFromCenter(-0.05f, 0f);
		UnityEngine.Debug.Log(">> Pop TYPE: <<"+notificationType);
		okButton=UIButton.create(buttonToolkit, "Speed up button.png", "Speed up button.png", 0, 0, -3);
		okButton.parentUIObject=leaderBoardBackground2;
		okButton.Name="ok";
		if (notificationType!=NotificationScreenTypes.NetworkError)
		{
			okButton.showScaleAnim=true;
		}
		okButton.onTouchUpInside+=buttonPressed;
		okButton.setSize(okButton.width*1.1f, okButton.height*1f);
		okButton.touchDownSound=sound;
		okButton.positionFromBottom(0.05f);
		switch (SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Iphone:
			uITextInstance2.textScale=1.2f;
			uITextInstance.textScale=1.2f;
			break;
		case DeviceResolutionType.IphoneWide:
			if (SceneLoader.SUB_DEVICEFACTOR!="_tizen1.6")
			{
				uITextInstance2.textScale=1.2f;
				uITextInstance.textScale=1.2f;
			}
			if (Screen.width<1000)
			{
				uITextInstance2.textScale=1f;
				uITextInstance.textScale=1f;
			}
			if (Screen.width==854)
			{
				uITextInstance2.textScale=0.9f;
				uITextInstance.textScale=0.9f;
			}
			break;
		case DeviceResolutionType.Iphone6:
			uITextInstance2.textScale=1.3f;
			uITextInstance.textScale=1.3f;
			break;
		case DeviceResolutionType.Iphone6p:
			uITextInstance2.textScale=1f;
			uITextInstance.textScale=1f;
			if (Screen.width==2560)
			{
				uITextInstance2.textScale=1.25f;
				uITextInstance.textScale=1.25f;
			}
			break;
		}
		UITextInstance uITextInstance3=text3.addTextInstance(oktext, 0f, 0f, 1f, -2, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		uITextInstance3.parentUIObject=okButton;
		uITextInstance3.positionCenter();
		setObjectPos();
		return this;
	}

	public void rewardPopup(string header, string message, int rewardcount)
	{
		rewardPopup(header, message, rewardcount, null);
	}

	public void rewardPopup(string header, string message, int rewardcount, Action action)
	{
		rewardPopup(header, message, rewardcount, null, action);
	}

	/// <summary>
	/// Gem reward screen. For each messwithcol entry, the first match of its text is recolored
	/// glyph by glyph. For example, the entry "50" in "You won 50 gems" is found at index 8, so
	/// glyphs 8 and 9 take its color. An entry that is not found leaves the text unchanged. COLLECT
	/// is an "ok" button that runs action.
	/// </summary>
	public void rewardPopup(string header, string message, int rewardcount, MessageWithColor[] messwithcol, Action action)
	{
		notificationType=NotificationScreenTypes.RewardPopup;
		this.action=action;
		createBackground2();
		UITextInstance uITextInstance=text3.addTextInstance(header, 0f, 0f, 1f, 0, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		uITextInstance.parentUIObject=leaderBoardBackground2;
		uITextInstance.positionFromTop(0.06f);
		UITextInstance uITextInstance2=text3.addTextInstance(message, 0f, 0f, 1f, 0, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		uITextInstance2.parentUIObject=leaderBoardBackground2;
		uITextInstance2.positionFromTop(0.2f);
		if (messwithcol!=null)
		{
			for (int i=0; i < messwithcol.Length; i++)
			{
				int num=uITextInstance2.text.IndexOf(messwithcol[i].message);
				int num2=messwithcol[i].message.Length;
				while (num2 > 0 && num > -1)
				{
					uITextInstance2.textSpriteAtIndex(num).color=messwithcol[i].color;
					num++;
					num2--;
				}
			}
		}
		UISprite uISprite=commonToolkit.addSprite("Bottom_glow.png", 0, 0, -3);
		uISprite.parentUIObject=leaderBoardBackground2;
		uISprite.setSize(uISprite.width, uISprite.height);
		if (SceneLoader.DEVICEFACTOR=="_iphone6p")
		{
			uISprite.positionFromCenter(0.15f, 0f);
		}
		else
		{
			uISprite.positionFromCenter(0.1f, 0f);
		}
		UISprite uISprite2=commonToolkit.addSprite("Gems.png", 0, 0, -3);
		uISprite2.setSize(uISprite2.width*1.4f, uISprite2.height*1.4f);
		uISprite2.parentUIObject=leaderBoardBackground2;
		if (SceneLoader.DEVICEFACTOR=="_iphone6p")
		{
			uISprite2.positionFromCenter(0.15f, 0f);
		}
		else
		{
			uISprite2.positionFromCenter(0.1f, 0f);
		}
		UITextInstance uITextInstance3=text3.addTextInstance("x"+rewardcount, 0f, 0f, 1f, 0);
		uITextInstance3.parentUIObject=leaderBoardBackground2;
		if (SceneLoader.DEVICEFACTOR=="_iphone6p")
		{
			uITextInstance3.positionFromTop(0.72f);
		}
		else
		{
			uITextInstance3.positionFromTop(0.67f);
		}
		switch (SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Iphone:
			uITextInstance2.textScale=1.1f;
			uITextInstance.textScale=1.1f;
			uITextInstance3.textScale=1.1f;
			break;
		case DeviceResolutionType.IphoneWide:
			if (SceneLoader.SUB_DEVICEFACTOR!="_tizen1.6")
			{
				uITextInstance2.textScale=1.1f;
				uITextInstance.textScale=1.1f;
				uITextInstance3.textScale=1.1f;
			}
			if (Screen.width<1000)
			{
				uITextInstance2.textScale=1f;
				uITextInstance.textScale=1f;
				uITextInstance3.textScale=1f;
			}
			break;
		case DeviceResolutionType.Iphone6:
			uITextInstance2.textScale=1.3f;
			uITextInstance.textScale=1.3f;
			uITextInstance3.textScale=1.3f;
			break;
		case DeviceResolutionType.Iphone6p:
			uITextInstance2.textScale=1f;
			uITextInstance.textScale=1f;
			uITextInstance3.textScale=1f;
			break;
		}
		okButton=UIButton.create(buttonToolkit, "Speed up button.png", "Speed up button.png", 0, 0, -3);
		okButton.parentUIObject=leaderBoardBackground2;
		okButton.Name="ok";
		okButton.onTouchUpInside+=buttonPressed;
		okButton.touchDownSound=sound;
		okButton.positionFromBottom(0.05f);
		UITextInstance uITextInstance4=text3.addTextInstance("COLLECT", 0f, 0f, 1f, -2, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		uITextInstance4.parentUIObject=okButton;
		uITextInstance4.positionCenter();
		setObjectPos();
		// Both halves use integer division before conversion; a screen 1334 wide gives x 667.
		effectsPos=new Vector3((float)(Screen.width/2), -Screen.height/2, -20f);
		// The coroutine is started by name so that buttonPressed can stop it with
		// StopCoroutine("playEffects").
		StartCoroutine("playEffects");
	}

	/// <summary>
	/// Waits while a splash screen exists, then 0.2 s more, then plays the HUD effect at effectsPos
	/// for this popup. StopCoroutine in buttonPressed cancels it if the player collects first.
	/// </summary>
	private IEnumerator playEffects()
	{
		if (SceneLoader.Instance.splash != null)
		{
			while (SceneLoader.Instance.splash != null)
			{
				yield return null;
			}
		}
		yield return new WaitForSeconds(0.2f);
		UnityEngine.Debug.Log("show effects.....");
		GlobalScript.instance.PlayHudEffect(effectsPos, 30, gameObject);
	}

	public void weekendRewardPopup(string header, string message, string rewardType, int rewardcount, Action action)
	{
		weekendRewardPopup(header, message, rewardType, rewardcount, null, action);
	}

	/// <summary>
	/// Like rewardPopup, with a coin or gem icon. Only the exact string "Coins" chooses coins; any
	/// other value shows gems. The count uses N0 grouping, so 12500 becomes "x12,500" with the
	/// current culture's separator.
	/// </summary>
	public void weekendRewardPopup(string header, string message, string rewardType, int rewardcount, MessageWithColor[] messwithcol, Action action)
	{
		notificationType=NotificationScreenTypes.WeekendRewardPopup;
		this.action=action;
		createBackground2();
		UITextInstance uITextInstance=text3.addTextInstance(header, 0f, 0f, 1f, 0, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		uITextInstance.parentUIObject=leaderBoardBackground2;
		uITextInstance.positionFromTop(0.06f);
		UITextInstance uITextInstance2=text3.addTextInstance(message, 0f, 0f, 1f, 0, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		uITextInstance2.parentUIObject=leaderBoardBackground2;
		uITextInstance2.positionFromTop(0.2f);
		if (rewardType.Equals("Coins"))
		{
			UISprite uISprite=commonToolkit.addSprite("Coins icon.png", 0, 0, -3);
			uISprite.setSize(uISprite.width, uISprite.height);
			uISprite.parentUIObject=leaderBoardBackground2;
			uISprite.positionFromCenter(0.1f, 0f);
		}
		else
		{
			UISprite uISprite2=commonToolkit.addSprite("Gems.png", 0, 0, -3);
			uISprite2.setSize(uISprite2.width, uISprite2.height);
			uISprite2.parentUIObject=leaderBoardBackground2;
			uISprite2.positionFromCenter(0.1f, 0f);
		}
		UITextInstance uITextInstance3=text3.addTextInstance("x"+string.Format("{0:N0}", rewardcount), 0f, 0f, 1f, 0, GlobalScript.orangeNameColor);
		uITextInstance3.parentUIObject=leaderBoardBackground2;
		uITextInstance3.positionFromTop(0.67f);
		okButton=UIButton.create(buttonToolkit, "Speed up button.png", "Speed up button.png", 0, 0, -3);
		okButton.parentUIObject=leaderBoardBackground2;
		okButton.Name="ok";
		okButton.onTouchUpInside+=buttonPressed;
		okButton.touchDownSound=sound;
		okButton.positionFromBottom(0.05f);
		UITextInstance uITextInstance4=text3.addTextInstance("COLLECT", 0f, 0f, 1f, -2, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		uITextInstance4.parentUIObject=okButton;
		uITextInstance4.positionCenter();
		setObjectPos();
		effectsPos=new Vector3((float)(Screen.width/2), -Screen.height/2, -20f);
		StartCoroutine("playEffects");
	}

	public void rewardingvideoPopup(string header, string message, int rewardcount, int cases, bool collect)
	{
		rewardingvideoPopup(header, message, rewardcount, cases, collect, null);
	}

	public void rewardingvideoPopup(string header, string message, int rewardcount, int cases, bool collect, Action action)
	{
		rewardingvideoPopup(header, message, rewardcount, cases, collect, null, action);
	}

	/// <summary>
	/// Rewarded-video offer or payout. collect=false shows WATCH VIDEO and NO THANKS on a panel 1.1
	/// times taller. collect=true shows COLLECT, with the icon centred because posfactor1 is 0, and
	/// the count pushed down from 0.43 to about 0.48. cases 1 shows coins, 2 shows energy, and any
	/// other value shows no icon. It blocks the header, and "watch", "collect" and "nothanks"
	/// unblock it.
	/// </summary>
	public void rewardingvideoPopup(string header, string message, int rewardcount, int cases, bool collect, MessageWithColor[] messwithcol, Action action)
	{
		if (UpperHeader.instance!=null)
		{
			UpperHeader.instance.backbutton.disable=true;
			UpperHeader.instance.powericon.disable=true;
			UpperHeader.instance.plusbutton.disable=true;
			UpperHeader.instance.settingsButton.disable=true;
			UpperHeader.instance.fb_icon.disable=true;
			UpperHeader.instance.glowType.SetActive(false);
			UpperHeader.instance.buttonToolkit.useOutsideTouchControl=true;
		}
		rewardvideo=true;
		notificationType=NotificationScreenTypes.RewardingVideoPopup;
		this.action=action;
		if (!collect)
		{
			scalefactor=1.1f;
			posfactor1=1f;
			posfactor2=1f;
		}
		else
		{
			scalefactor=1f;
			posfactor1=0f;
			posfactor2=1.116f;
		}
		createBackground2();
		// The panels are moved down by 0.05 after they are built; createBackground2 has already
		// shifted the frame sprite by the same amount because rewardvideo is set.
		leaderBoardBackground2.positionFromCenter(0.05f, 0f);
		leaderBoardBackgroundNew.positionFromCenter(0.05f, 0f);
		UITextInstance uITextInstance=text3.addTextInstance(header, 0f, 0f, 1.3f, 0, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		uITextInstance.parentUIObject=leaderBoardBackground2;
		uITextInstance.positionFromTop(0.05f);
		UITextInstance uITextInstance2=text3.addTextInstance(message, 0f, 0f, 1.3f, 0, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		uITextInstance2.parentUIObject=leaderBoardBackground2;
		uITextInstance2.positionFromTop(0.2f);
		if (messwithcol!=null)
		{
			for (int i=0; i < messwithcol.Length; i++)
			{
				int num=uITextInstance2.text.IndexOf(messwithcol[i].message);
				int num2=messwithcol[i].message.Length;
				while (num2 > 0 && num > -1)
				{
					uITextInstance2.textSpriteAtIndex(num).color=messwithcol[i].color;
					num++;
					num2--;
				}
			}
		}
		if (cases==1)
		{
			UISprite uISprite=commonToolkit.addSprite("Coins icon.png", 0, 0, -3);
			uISprite.setSize(uISprite.width*1.3f, uISprite.height*1.3f);
			uISprite.parentUIObject=leaderBoardBackground2;
			uISprite.positionFromCenter(-0.05f*posfactor1, 0f);
			UITextInstance uITextInstance3=text3.addTextInstance("x"+string.Format("{0:N0}", rewardcount), 0f, 0f, 1.2f, 0, GlobalScript.creamColor);
			uITextInstance3.parentUIObject=leaderBoardBackground2;
			uITextInstance3.positionFromTop(0.43f*posfactor2, 0.25f);
		}
		else if (cases==2)
		{
			UISprite uISprite2=commonToolkit.addSprite("hPower icon.png", 0, 0, -3);
			uISprite2.setSize(uISprite2.width*1.3f, uISprite2.height*1.3f);
			uISprite2.parentUIObject=leaderBoardBackground2;
			uISprite2.positionFromCenter(-0.05f*posfactor1, 0f);
			UITextInstance uITextInstance4=text3.addTextInstance("x"+string.Format("{0:N0}", rewardcount), 0f, 0f, 1.3f, 0, GlobalScript.creamColor);
			uITextInstance4.parentUIObject=leaderBoardBackground2;
			uITextInstance4.positionFromTop(0.47f*posfactor2, 0.23f);
		}
		if (!collect)
		{
			watchvideoButton=UIButton.create(buttonToolkit, "profile button.png", "profile button.png", 0, 0, -3);
			watchvideoButton.parentUIObject=leaderBoardBackground2;
			watchvideoButton.showScaleAnim=true;
			watchvideoButton.Name="watch";
			watchvideoButton.onTouchUpInside+=buttonPressed;
			watchvideoButton.setSize(watchvideoButton.width*0.9f, watchvideoButton.height*0.9f);
			watchvideoButton.touchDownSound=sound;
			watchvideoButton.positionFromBottom(0.2f);
			UISprite uISprite3=buttonToolkit.addSprite("Video_icon.png", 0, 0, -4);
			uISprite3.setSize(uISprite3.width*0.6f, uISprite3.height*0.6f);
			uISprite3.parentUIObject=watchvideoButton;
			uISprite3.positionFromLeft(0f, 0.11f);
			UITextInstance uITextInstance5=text3.addTextInstance("WATCH VIDEO", 0f, 0f, 1.1f, -2, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
			uITextInstance5.parentUIObject=watchvideoButton;
			uITextInstance5.positionFromCenter(0.04f, 0.09f);
			nothanksButton=UIButton.create(buttonToolkit, "disable_button.png", "disable_button.png", 0, 0, -3);
			nothanksButton.showScaleAnim=true;
			nothanksButton.parentUIObject=leaderBoardBackground2;
			nothanksButton.Name="nothanks";
			nothanksButton.onTouchUpInside+=buttonPressed;
			nothanksButton.positionFromBottom(0.04f);
			nothanksButton.touchDownSound=sound;
			UITextInstance uITextInstance6=text3.addTextInstance("NO THANKS", 0f, 0f, 0.95f, -2, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
			uITextInstance6.parentUIObject=nothanksButton;
			uITextInstance6.positionFromCenter(0.02f, 0f);
		}
		else
		{
			collectButton=UIButton.create(buttonToolkit, "Speed up button.png", "Speed up button.png", 0, 0, -3);
			collectButton.showScaleAnim=true;
			collectButton.parentUIObject=leaderBoardBackground2;
			collectButton.Name="collect";
			collectButton.onTouchUpInside+=buttonPressed;
			collectButton.touchDownSound=sound;
			collectButton.positionFromBottom(0.05f);
			UITextInstance uITextInstance7=text3.addTextInstance("COLLECT", 0f, 0f, 1f, -2, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
			uITextInstance7.parentUIObject=collectButton;
			uITextInstance7.positionCenter();
		}
		setObjectPos();
	}

	/// <summary>
	/// Gem purchase offer. Its "yes" goes to yesButtonPressed, which starts the purchase; "no" goes
	/// through buttonPressed. The "x100" label is fixed and does not depend on any argument.
	/// </summary>
	public NotificationScreenScript inGameInApp(string header, string message, string yesName, string noName, Action action=null)
	{
		notificationType=NotificationScreenTypes.inGameInAppPop;
		this.action=action;
		createBackground2();
		UITextInstance uITextInstance=text3.addTextInstance(header, 0f, 0f, 1f, 0, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		uITextInstance.parentUIObject=leaderBoardBackground2;
		uITextInstance.positionFromTop(0.06f);
		UITextInstance uITextInstance2=text3.addTextInstance(message, 0f, 0f, 1f, 0, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		uITextInstance2.parentUIObject=leaderBoardBackground2;
		uITextInstance2.positionFromCenter(-0.15f, 0f);
		switch (SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Iphone:
			uITextInstance2.textScale=1.2f;
			uITextInstance.textScale=1.2f;
			break;
		case DeviceResolutionType.IphoneWide:
			if (SceneLoader.SUB_DEVICEFACTOR!="_tizen1.6")
			{
				uITextInstance2.textScale=1.1f;
				uITextInstance.textScale=1.1f;
			}
			if (Screen.width<1000)
			{
				uITextInstance2.textScale=1f;
				uITextInstance.textScale=1f;
			}
			break;
		case DeviceResolutionType.Iphone6:
			uITextInstance2.textScale=1.3f;
			uITextInstance.textScale=1.3f;
			break;
		case DeviceResolutionType.Iphone6p:
			uITextInstance2.textScale=1f;
			uITextInstance.textScale=1f;
			break;
		}
		UISprite uISprite=commonToolkit.addSprite("Gem icon.png", 0, 0, -3);
		uISprite.setSize(uISprite.width, uISprite.height);
		uISprite.parentUIObject=leaderBoardBackground2;
		uISprite.positionFromCenter(0.1f, -0.15f);
		UITextInstance uITextInstance3=text3.addTextInstance("x100", 0f, 0f, 1f, 0, GlobalScript.orangeNameColor);
		uITextInstance3.parentUIObject=uISprite;
		uITextInstance3.positionFromCenter(0f, 1.6f);
		UISprite uISprite2=commonToolkit.addSprite("Gems_box_01.png", 0, 0, -3);
		uISprite2.setSize(uISprite2.width*1.8f, uISprite2.height*1.8f);
		uISprite2.parentUIObject=leaderBoardBackground2;
		uISprite2.positionFromCenter(0.15f, 0.1f);
		upgradeButton=UIButton.create(buttonToolkit, "Speed up button.png", "Speed up button.png", 0, 0, -3);
		upgradeButton.parentUIObject=leaderBoardBackground2;
		upgradeButton.Name="yes";
		upgradeButton.showScaleAnim=true;
		upgradeButton.onTouchUpInside+=yesButtonPressed;
		upgradeButton.setSize(upgradeButton.width, upgradeButton.height);
		upgradeButton.positionFromBottomRight(0.03f, 0.07f);
		upgradeButton.touchDownSound=sound;
		UITextInstance uITextInstance4=text3.addTextInstance(yesName, 0f, 0f, 1f, -2, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		uITextInstance4.parentUIObject=upgradeButton;
		uITextInstance4.positionCenter();
		noButton=UIButton.create(buttonToolkit, "Swap button.png", "Swap button.png", 0, 0, -3);
		noButton.parentUIObject=leaderBoardBackground2;
		noButton.Name="no";
		noButton.showScaleAnim=true;
		noButton.onTouchUpInside+=buttonPressed;
		noButton.setSize(noButton.width, upgradeButton.height);
		noButton.positionFromBottomLeft(0.03f, 0.07f);
		noButton.touchDownSound=sound;
		UITextInstance uITextInstance5=text3.addTextInstance(noName, 0f, 0f, 1f, -2, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		uITextInstance5.parentUIObject=noButton;
		uITextInstance5.positionCenter();
		setObjectPos();
		return this;
	}

	/// <summary>
	/// Both buttons are disabled first so the purchase cannot start twice. This press does not go
	/// through buttonPressed, so hasFinished stays false and OnDestroy does the popupcount and
	/// touch restore when destroyInGameIAP destroys the popup.
	/// </summary>
	private void yesButtonPressed(UIButton sender)
	{
		upgradeButton.disable=true;
		noButton.disable=true;
		InApp.instance.PurchaseProduct("arrowforce_gems1");
		StartCoroutine(destroyInGameIAP());
	}

	/// <summary>
	/// The purchase flag is read immediately, before the 5 s wait; only then is it cleared and the
	/// popup destroyed.
	/// </summary>
	private IEnumerator destroyInGameIAP()
	{
		if (GlobalScript.purchaseSuccessful)
		{
			SceneLoader.Instance.show_alert("Purchase successful!", commonToolkit, text3);
		}
		UnityEngine.Debug.Log(">> about to destroyInGameIAP.....");
		yield return new WaitForSeconds(5f);
		GlobalScript.purchaseSuccessful=false;
		UnityEngine.Object.Destroy(base.gameObject);
	}

	/// <summary>
	/// Opens the keyboard with empty text when there is none or when it is hidden; otherwise it
	/// writes the current playername into it. OnGUI also refills an empty keyboard from a stored
	/// name longer than one character.
	/// </summary>
	private void dummyButtonPressed(UIButton sender)
	{
		UnityEngine.TouchScreenKeyboard.hideInput = false;
		if (keyboard==null || !UnityEngine.TouchScreenKeyboard.visible)
		{
			UnityEngine.Debug.Log("here is keyboard*******");
			keyboard = UnityEngine.TouchScreenKeyboard.Open("", TouchScreenKeyboardType.Default, false, false, false, false, "ArrowForce");
		}
		else
		{
			UnityEngine.Debug.Log(">> Kb NOT NUll <<");
			keyboard.text=playername;
		}
	}

	/// <summary>
	/// Same as dummyButtonPressed, for the feedback keyboard and the stored feedBack draft.
	/// </summary>
	private void feedbackButtonPressed(UIButton sender)
	{
		UnityEngine.Debug.Log("feedbackButtonPressed..!!");
		UnityEngine.TouchScreenKeyboard.hideInput = false;
		if (keyboardFeed==null || !TouchScreenKeyboard.visible)
		{
			UnityEngine.Debug.Log("here is keyboard*******");
			keyboardFeed = UnityEngine.TouchScreenKeyboard.Open("", TouchScreenKeyboardType.Default, false, false, false, false, "Improve");
		}
		else
		{
			UnityEngine.Debug.Log(">> Kb NOT NUll <<");
			keyboardFeed.text=feedBack;
		}
	}

	private void RestHeaderlayer()
	{
	}

	/// <summary>
	/// The rating is the pressed star's userData, 1 to 5. Full stars are added over the first N
	/// slots, and those star buttons are disabled, so only higher stars remain pressable. Each
	/// press adds a fresh set of sprites: pressing 4 and then 2 leaves 6 overlays, with
	/// numberOfstars 2. A rating of 3 or fewer sets showFeedBack.
	/// </summary>
	private void starPressed(UIButton sender)
	{
		starShine=new UISprite[5];
		float num=0f;
		numberOfstars=(int)sender.userData;
		for (int i=0; i < numberOfstars; i++)
		{
			star[i].disable=true;
			starShine[i]=commonToolkit.addSprite("Star.png", 0, 0, -3);
			starShine[i].setSize(starShine[i].width*0.85f, starShine[i].height*0.9f);
			starShine[i].parentUIObject=leaderBoardBackground2;
			starShine[i].positionFromTopLeft(0.5f, 0.016f+num);
			num+=0.2f;
		}
		showFeedBack=numberOfstars <= 3;
	}

	/// <summary>
	/// Shared handler for named buttons. It first undoes this popup's count and blocking, unless a
	/// SpeedUp screen is active, and sets hasFinished so OnDestroy does not repeat that. It then
	/// acts on sender.Name. Last it closes the popup at once when destroyquick is set, animates the
	/// close when isDestroyOnAction is set, or otherwise re-registers the popup as open.
	/// </summary>
	private void buttonPressed(UIButton sender)
	{
		if (popupcount > 0)
		{
			popupcount--;
		}
		// While SpeedUp is active, the toolkit flags are left as they are rather than restored.
		if (SpeedUp.instance!=null && SpeedUp.instance.gameObject.activeInHierarchy)
		{
		}
		else
		{
			enableToolkitTouches();
		}
		hasFinished=true;

		switch (sender.Name)
		{
		case "save":
			// Stores the cleaned name under prefs key "N" and flushes it. The popup then closes
			// through destroyNow, which destroys a LoginWindow in the same call.
			AppPrefsNew.SetString("N", playername);
			AppPrefsNew.Flush();
			UnityEngine.Debug.Log(">> Name_1_set as: "+playername);
			if (keyboard!=null)
			{
				keyboard.active=false;
			}
			if (UpperHeader.instance)
			{
				UpperHeader.instance.buttonToolkit.useOutsideTouchControl=false;
			}
			if (UpperHeader.instance)
			{
				UpperHeader.instance.SaveDataToServerAfterTuT();
			}
			FacebookManager.instance.LogEvent("Tutorial Completed");
			PBFireBaseAnalytics.Instance.LogEvent("TutorialCompleted");
			UnityEngine.Object.Instantiate(Resources.Load("ShowChat"));
			break;
		case "ok":
		case "yes":
			if (_goForInGameInapp)
			{
				_goForInGameInapp=false;
			}
			else if (action!=null)
			{
				UnityEngine.Debug.Log(">> OK from POP <<");
				// Resets Time.timeScale to 1 before running the callback, which undoes any pause
				// that was set while the prompt was up.
				Time.timeScale=1f;
				StopCoroutine("playEffects");
				action();
			}
			break;
		// Used by both the rate popup and the feedback window. In the feedback window,
		// numberOfstars is -1 and showFeedBack is false, so this runs action, which is
		// feedbackSaver. In a rate popup with 2 stars, showFeedBack is true: a feedback window
		// opens and this popup is hidden instead of destroyed.
		case "submit":
			destroyquick=true;
			AppPrefsNew.SetBool("rateOnce", true);
			isDestroyOnAction=false;
			if (keyboardFeed!=null)
			{
				keyboardFeed.active=false;
			}
			UnityEngine.Debug.Log("Number of stars******"+numberOfstars);
			// Zero stars opens feedback only on the first such submit in the run, because starOnce
			// is static; later zero-star submits run action instead.
			if (numberOfstars==0 && !starOnce)
			{
				UnityEngine.Debug.Log("HERE FOR ZERO STARS*******");
				showFeedBack=true;
				starOnce=true;
			}
			UnityEngine.Debug.Log("showfeedback*****"+showFeedBack);
			if (showFeedBack)
			{
				GameObject gameObject=UnityEngine.Object.Instantiate(Resources.Load("Notification")) as GameObject;
				gameObject.GetComponent<NotificationScreenScript>().feedBackWindow(delegate
				{
					feedbackSaver();
				});
			}
			else if (action!=null)
			{
				StopCoroutine("playEffects");
				action();
			}
			break;
		case "not":
			AppPrefsNew.SetBool("rateOnce", false);
			destroyquick=true;
			isDestroyOnAction=false;
			break;
		case "no":
			if (notificationType==NotificationScreenTypes.Gamecenter)
			{
				Time.timeScale=1f;
			}
			break;
		// If at least 6 gems are left, they are spent, energy is set to 10 and the data is saved.
		// Otherwise the popup destroys itself and opens an INSUFFICIENT FUNDS prompt. That
		// prompt's yes opens the store, and also the in-game offer while WonSinglePlayer exists.
		case "regainNow":
			if (GlobalScript.Coin>=6)
			{
				GlobalScript.Coin-=6;
			}
			else
			{
				// DestroyImmediate runs OnDestroy right away. Re-counting and clearing hasFinished
				// lets OnDestroy do the single decrement and restore, so the net change to
				// popupcount is exactly -1.
				popupcount++;
				hasFinished=false;
				UnityEngine.Object.DestroyImmediate(base.gameObject);
				if (UpperHeader.instance!=null)
				{
					UpperHeader.instance.powericon.disable=false;
				}
				GameObject gameObject2=UnityEngine.Object.Instantiate(Resources.Load("Notification")) as GameObject;
				gameObject2.GetComponent<NotificationScreenScript>().confirmPopup("INSUFFICIENT FUNDS", "Not Enough Gems.\nWould you like to purchase?", delegate
				{
					InAppPurchases.inapptype=InAppPurchaseType.COIN;
					if ((bool)InAppPurchases.instance)
					{
						InAppPurchases.instance.hideGameObject(false);
					}
					if ((bool)WonSinglePlayer.instance)
					{
						_goForInGameInapp=true;
						GameObject gameObject3=UnityEngine.Object.Instantiate(Resources.Load("Notification")) as GameObject;
						gameObject3.GetComponent<NotificationScreenScript>().inGameInApp("Change of Gems!", "Make a little purchase to continue your winning streak! Do you want to buy?", "Confirm", "Deny");
					}
				});
				// The flag is set only inside the delegate, which runs later on the prompt's yes
				// press, so the method normally returns here.
				if (!_goForInGameInapp)
				{
					return;
				}
			}
			GlobalScript.energy=10;
			UnityEngine.Debug.Log("GS Savedata for ENERGY FULL!!!");
			GlobalScript.savedata();
			if (UpperHeader.instance!=null)
			{
				UpperHeader.instance.powericon.disable=false;
			}
			break;
		case "wait":
			if (UpperHeader.instance!=null)
			{
				UpperHeader.instance.powericon.disable=false;
			}
			break;
		// Runs action, unblocks the header buttons, and refreshes the upgrade list if it is
		// visible so that the finished upgrade shows.
		case "equipnow":
			if (action!=null)
			{
				action();
			}
			UpperHeader.instance.buttonToolkit.useOutsideTouchControl=false;
			if (UpgradeItems.instance!=null && UpgradeItems.instance.gameObject.activeSelf)
			{
				UpgradeItems.instance.refreshAfterTimerComplete();
			}
			break;
		// Restores the header before the rewarded video starts, then destroys the popup;
		// hasFinished is already true, so OnDestroy skips the touch restore.
		case "watch":
			if (UpperHeader.instance!=null)
			{
				UpperHeader.instance.backbutton.disable=false;
				UpperHeader.instance.powericon.disable=false;
				UpperHeader.instance.plusbutton.disable=false;
				UpperHeader.instance.settingsButton.disable=false;
				UpperHeader.instance.fb_icon.disable=false;
				UpperHeader.instance.glowType.SetActive(true);
				UpperHeader.instance.buttonToolkit.useOutsideTouchControl=false;
			}
			EvnoRenAds.Instance.ShowRewardBasedVideo();
			UnityEngine.Object.Destroy(gameObject);
			break;
		case "collect":
			// The reward depends on videoRewardType: 500 cash or 1 energy. The type is reset to
			// none, so a repeated press grants nothing more.
			if (GlobalScript.instance.videoRewardType==VideoRewardTypes.coins)
			{
				GlobalScript.Cash+=500;
				GlobalScript.savedata();
				GlobalScript.instance.videoRewardType=VideoRewardTypes.none;
			}
			else if (GlobalScript.instance.videoRewardType==VideoRewardTypes.energy)
			{
				GlobalScript.energy+=1;
				GlobalScript.instance.videoRewardType=VideoRewardTypes.none;
			}
			if (UpperHeader.instance!=null)
			{
				UpperHeader.instance.backbutton.disable=false;
				UpperHeader.instance.powericon.disable=false;
				UpperHeader.instance.plusbutton.disable=false;
				UpperHeader.instance.settingsButton.disable=false;
				UpperHeader.instance.fb_icon.disable=false;
				UpperHeader.instance.glowType.SetActive(true);
				UpperHeader.instance.buttonToolkit.useOutsideTouchControl=false;
			}
			UnityEngine.Object.Destroy(gameObject);
			break;
		case "nothanks":
			if (UpperHeader.instance!=null)
			{
				UpperHeader.instance.backbutton.disable=false;
				UpperHeader.instance.powericon.disable=false;
				UpperHeader.instance.plusbutton.disable=false;
				UpperHeader.instance.settingsButton.disable=false;
				UpperHeader.instance.fb_icon.disable=false;
				UpperHeader.instance.glowType.SetActive(true);
				UpperHeader.instance.buttonToolkit.useOutsideTouchControl=false;
			}
			UnityEngine.Object.Destroy(gameObject);
			break;
		case "singleBtn":
			if (action!=null)
			{
				action();
			}
			break;
		}
		// Immediate teardown for "submit" and "not": the map and header are reopened. Without a
		// feedback follow-up, the map's stored rate popup and this popup are destroyed. With one,
		// this popup is only deactivated and showFeedBack is cleared.
		if (destroyquick)
		{
			UnityEngine.Debug.Log("please destory fast&&&&&&&&&&");
			if (MapSelectionLanlerio.instance!=null)
			{
				MapSelectionLanlerio.instance.buttonToolkit.useOutsideTouchControl=false;
				MapSelectionLanlerio.instance.commonToolkit.useOutsideTouchControl=false;
			}
			if (UpperHeader.instance!=null)
			{
				UpperHeader.instance.buttonToolkit.useOutsideTouchControl=false;
				UpperHeader.instance.offersToolkit.useOutsideTouchControl=false;
				UpperHeader.instance.backbutton.disable=false;
				UpperHeader.instance.powericon.disable=false;
				UpperHeader.instance.plusbutton.disable=false;
				UpperHeader.instance.settingsButton.disable=false;
				UpperHeader.instance.fb_icon.disable=false;
			}
			buttonToolkit.useOutsideTouchControl=false;
			commonToolkit.useOutsideTouchControl=false;
			// This assumes MapSelectionLanlerio.instance exists, because notifRate is read without a
			// null check.
			if (!showFeedBack)
			{
				if (MapSelectionLanlerio.instance.notifRate!=null)
				{
					UnityEngine.Object.Destroy(MapSelectionLanlerio.instance.notifRate);
				}
				UnityEngine.Object.Destroy(gameObject);
			}
			else
			{
				gameObject.SetActive(false);
				showFeedBack=false;
			}
		}
		else if (isDestroyOnAction)
		{
			StartCoroutine(destroyNow());
		}
		else
		{
			popupcount++;
			disableToolkitTouches();
			hasFinished=false;
			buttonToolkit.useOutsideTouchControl=false;
			commonToolkit.useOutsideTouchControl=false;
		}
	}

	/// <summary>
	/// Closes the popup. destroyStarted is set first so other code can see the close has begun, and
	/// the header is reopened. LoginWindow and Button types are destroyed in the same call; other
	/// types wait a frame and are destroyed from SceneLoader.HideUI's callback.
	/// </summary>
	private IEnumerator destroyNow()
	{
		UnityEngine.Debug.Log(">> destroyNow <<");
		destroyStarted=true;
		if (UpperHeader.instance!=null)
		{
			UpperHeader.instance.buttonToolkit.useOutsideTouchControl=false;
			UpperHeader.instance.offersToolkit.useOutsideTouchControl=false;
			UpperHeader.instance.backbutton.disable=false;
			UpperHeader.instance.powericon.disable=false;
			UpperHeader.instance.plusbutton.disable=false;
			UpperHeader.instance.settingsButton.disable=false;
			UpperHeader.instance.fb_icon.disable=false;
		}
		if (notificationType==NotificationScreenTypes.LoginWindow || notificationType==NotificationScreenTypes.Button)
		{
			UnityEngine.Debug.Log(">> destroyNow 1<<");
			UnityEngine.Object.Destroy(base.gameObject);
			RestHeaderlayer();
		}
		else
		{
			yield return 0;
			SceneLoader.Instance.HideUI(base.transform, delegate
			{
				UnityEngine.Debug.Log(">> destroyNow 2<<");
				UnityEngine.Object.Destroy(base.gameObject);
				RestHeaderlayer();
			});
		}
	}

	/// <summary>
	/// Cleanup that runs however the popup ends. It clears instance and re-shows the map glow and
	/// the header power icon, and re-shows the header glow while the store object is inactive. When
	/// no button path finished the popup, it does the popupcount decrement and touch restore
	/// itself, for example after yesButtonPressed, NextPressed or DestroyImmediate. onDestoyAction
	/// runs last.
	/// </summary>
	public void OnDestroy()
	{
		instance=null;
		if (MapSelectionLanlerio.instance!=null)
		{
			MapSelectionLanlerio.instance.glowType.SetActive(true);
		}
		if (UpperHeader.instance!=null && UpperHeader.instance.powericon.disable)
		{
			UpperHeader.instance.powericon.disable=false;
		}
		if (UpperHeader.instance!=null && (bool)InAppPurchases.instance && !InAppPurchases.instance.gameObject.activeSelf)
		{
			UpperHeader.instance.glowType.SetActive(true);
		}
		if (!hasFinished)
		{
			UnityEngine.Debug.Log("HERE ENABLE TOUCHES*******");
			if (popupcount > 0)
			{
				popupcount--;
			}
			if (SpeedUp.instance!=null && SpeedUp.instance.gameObject.activeInHierarchy)
			{
			}
			else
			{
				enableToolkitTouches();
			}
		}
		if (onDestoyAction!=null)
		{
			onDestoyAction();
		}
	}

	/// <summary>
	/// Draws the typed text for the feedback and login windows, since neither field is a UI object.
	/// OnGUI runs for each GUI event, at least Layout and Repaint every frame, so the blink counter
	/// gains deltaTime more than once per frame.
	/// </summary>
	private void OnGUI()
	{
		if (notificationType==NotificationScreenTypes.feedBackWindow)
		{
			GUI.color=UnityEngine.Color.black;
			GUI.skin=mySkin;
			if (keyboardFeed!=null)
			{
				// Blink cycle: when the counter reaches 2 it resets and clears the cursor, and
				// once it passes 1 the cursor "l" shows again. The cursor is therefore hidden in
				// the first half of each cycle and shown in the second.
				blink_count+=Time.deltaTime;
				if (blink_count >= 2f)
				{
					blink_count=0f;
					blink_coursr=string.Empty;
				}
				else if (blink_count > 1f)
				{
					blink_coursr="l";
				}
				if (keyboardFeed!=null)
				{
					GUI.color=UnityEngine.Color.black;
					if (keyboardFeed.text.Length > 200)
					{
						keyboardFeed.text=keyboardFeed.text.Remove(200);
					}
					// A keyboard opened with empty text takes the saved draft back, but only a
					// draft longer than one character.
					if (keyboardFeed.text==string.Empty && feedBack.Length > 1)
					{
						keyboardFeed.text=feedBack;
					}
					feedBack=keyboardFeed.text;
					GUI.color=UnityEngine.Color.black;
					string arg=string.Format("<color=blue>{0}</color>", blink_coursr);
					OFT.Label(new UnityEngine.Rect(enterfeedBackTextField.position.x+15f, -enterfeedBackTextField.position.y+5*device_int, enterfeedBackTextField.width*0.95f, enterfeedBackTextField.height), keyboardFeed.text+arg, mySkin.customStyles[13]);
				}
			}
			else
			{
				GUI.color=UnityEngine.Color.black;
				OFT.Label(new UnityEngine.Rect(enterfeedBackTextField.position.x+15f, -enterfeedBackTextField.position.y+5*device_int, enterfeedBackTextField.width*0.95f, enterfeedBackTextField.height), feedBack, mySkin.customStyles[13]);
			}
			// Remaining characters are recomputed only when the length changes; 37 typed
			// characters show "COUNT :163".
			if (feedBack.Length!=prevCounter)
			{
				counter=200-feedBack.Length;
			}
			feedBackCounter="COUNT :"+counter;
			prevCounter=feedBack.Length;
			GUI.color=UnityEngine.Color.white;
			OFT.Label(new UnityEngine.Rect(enterfeedBackTextField.position.x+fx+480f*counter_int, -enterfeedBackTextField.position.y+fy+170f*counter_int, 100f, 100f), feedBackCounter, mySkin.customStyles[4]);
		}
		if (notificationType==NotificationScreenTypes.LoginWindow)
		{
			GUI.color=UnityEngine.Color.black;
			// The input skin is loaded once, by the device factor suffix, and the height of "A" in
			// style 4 sets the label height used to centre the name vertically in the field.
			if (inputskin==null)
			{
				inputskin=Resources.Load("inputskin"+SceneLoader.DEVICEFACTOR) as UnityEngine.GUISkin;
				TextHeight=inputskin.customStyles[4].CalcSize(new GUIContent("A")).y;
			}
			GUI.skin=inputskin;
			if (keyboard!=null)
			{
				blink_count+=Time.deltaTime;
				if (blink_count >= 2f)
				{
					blink_count=0f;
					blink_coursr=string.Empty;
				}
				else if (blink_count > 1f)
				{
					blink_coursr="l";
				}
				// The 15-character cap is applied before stripping, so 15 typed characters with
				// symbols yield a shorter name; "Ab c_1!" becomes "Abc1".
				if (keyboard.text.Length > 15)
				{
					keyboard.text=keyboard.text.Remove(15);
				}
				if (keyboard.text==string.Empty && playername.Length > 1)
				{
					keyboard.text=playername;
				}
				OFT.Label(new UnityEngine.Rect(enterTextField.position.x+20f, -enterTextField.position.y+enterTextField.height/2f-TextHeight/2f+3*Screen.width/2048, enterTextField.width*0.76f, TextHeight), Regex.Replace(keyboard.text, "[^a-zA-Z0-9]", string.Empty), inputskin.customStyles[4]);
				playername=Regex.Replace(keyboard.text, "[^a-zA-Z0-9]", string.Empty);
				GUI.color=UnityEngine.Color.blue;
				// The cursor is drawn just after the name, shifted right by the name's measured
				// width in style 4.
				OFT.Label(new UnityEngine.Rect(enterTextField.position.x+20f+inputskin.customStyles[4].CalcSize(new GUIContent(playername)).x, -enterTextField.position.y+enterTextField.height/2f-TextHeight/2f+3*Screen.width/2048, enterTextField.width*0.76f, TextHeight+4*Screen.width/2048), blink_coursr, inputskin.customStyles[8]);
			}
			else
			{
				OFT.Label(new UnityEngine.Rect(enterTextField.position.x+20f, -enterTextField.position.y+enterTextField.height/2f-TextHeight/2f+3*Screen.width/2048, enterTextField.width*0.76f, TextHeight+4*Screen.width/2048), playername, inputskin.customStyles[4]);
			}
			// The SAVE button state is updated only when the name changed or is empty: it is
			// disabled and highlighted while the name is empty. tempname holds the last value
			// checked.
			if (!tempname.Equals(playername) || string.IsNullOrEmpty(playername))
			{
				UIButton obj=enterButton;
				bool flag2=(enterButton.disable=string.IsNullOrEmpty(playername) || playername.Length < 1);
				obj.highlighted=flag2;
				tempname=playername;
			}
		}
	}

	private void Update()
	{
		// A tap or click closes the keyboard when it falls in the rect that starts at the
		// keyboard's height, which covers the screen above the keyboard in Input's bottom-left
		// coordinates. Dropping the reference makes OnGUI draw the stored text without a cursor.
		if (keyboard!=null && UnityEngine.TouchScreenKeyboard.visible)
		{
			if (Input.GetMouseButtonDown(0) || Input.touchCount > 0)
			{
				Vector2 position=((Input.touchCount <= 0) ? ((Vector2)Input.mousePosition) : Input.GetTouch(0).position);
				Rect position2=new Rect(0f, UnityEngine.TouchScreenKeyboard.area.height, Screen.width, Screen.height+UnityEngine.TouchScreenKeyboard.area.height);
				if (position2.Contains(position))
				{
					keyboard.active=false;
					keyboard=null;
				}
			}
		}
		if (keyboardFeed!=null && UnityEngine.TouchScreenKeyboard.visible)
		{
			if (Input.GetMouseButtonDown(0) || Input.touchCount > 0)
			{
				Vector2 mousePosition =((Input.touchCount <= 0) ? ((Vector2)Input.mousePosition) : Input.GetTouch(0).position);
				
				Rect position=new Rect(0f, UnityEngine.TouchScreenKeyboard.area.height, Screen.width, Screen.height+UnityEngine.TouchScreenKeyboard.area.height);
				if (position.Contains(mousePosition))
				{
					keyboardFeed.active=false;
					keyboardFeed=null;
				}
			}
		}
		// While a refill timer exists, its counter is shown every frame. At 0 the id is cleared
		// and re-read after a short delay, in case a new timer was stored.
		if (notificationType==NotificationScreenTypes.EnergyScreen && currentItemUpgradeID>-1 && TimerManager.instance.getTimer(currentItemUpgradeID)!=null)
		{
			settimer(TimerManager.instance.getTimer(currentItemUpgradeID).counter, timer);
			if (TimerManager.instance.getTimer(currentItemUpgradeID).counter<=0)
			{
				currentItemUpgradeID=-1;
				StartCoroutine(reGetTimerId());
			}
		}
	}

	/// <summary>
	/// Waits 0.2 s of real time, unaffected by timeScale, then re-reads the timer id; -1 switches
	/// the screen to the full state.
	/// </summary>
	private IEnumerator reGetTimerId()
	{
		float starttime=Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup < starttime+0.2f)
		{
			yield return 0;
		}
		currentItemUpgradeID=AppPrefsNew.GetInt(GlobalScript.playerId+"EF", -1);
		setEnegyFull();
	}

	/// <summary>
	/// Formats seconds as minutes and seconds: 125 gives "02:05". Minutes are not wrapped into
	/// hours, so 3725 gives "62:05".
	/// </summary>
	private void settimer(int timeInSeconds, UITextInstance textInstance)
	{
		int num=timeInSeconds/60;
		int num2=timeInSeconds%60;
		textInstance.text=string.Empty+string.Format("{0:00}:{1:00}", num, num2);
	}

	/// <summary>
	/// Three half-size arrow buttons placed right to left at 0.03 plus (width+5)*i/Screen.width. A
	/// 100-wide button on a 1000-wide screen gives 0.03, 0.135 and 0.24. No backdrop is built, so
	/// start never runs: touches are not blocked and popupcount is unchanged.
	/// </summary>
	public void createButton(string text, Action Action)
	{
		notificationType=NotificationScreenTypes.Button;
		for (int i=0; i < 3; i++)
		{
			upgradebutton[i]=UIButton.create(buttonToolkit, "right arrow button.png", "right arrow button pressed.png", 0, 0, -3);
			upgradebutton[i].setSize(upgradebutton[i].width*0.5f, upgradebutton[i].height*0.5f);
			upgradebutton[i].Name="singleBtn";
			action=Action;
			upgradebutton[i].positionFromBottomRight(0.038f, 0.03f+(upgradebutton[i].width+5f)*i/Screen.width);
			upgradebutton[i].onTouchUpInside+=singleButtonPressed;
		}
	}

	/// <summary>
	/// Shows the pressed image on all three buttons at once, whichever one was touched, then defers
	/// the callback.
	/// </summary>
	private void singleButtonPressed(UIButton sender)
	{
		for (int i=0; i < upgradebutton.Length; i++)
		{
			upgradebutton[i].setSpriteImage("right arrow button pressed.png");
		}
		StartCoroutine(NextPressed());
	}

	/// <summary>
	/// After 0.5 s in total, it runs action and destroys the popup. kitstouch is null here, so the
	/// restore in OnDestroy returns at once.
	/// </summary>
	private IEnumerator NextPressed()
	{
		yield return new WaitForSeconds(0.3f);
		for (int i=0; i < upgradebutton.Length; i++)
		{
			upgradebutton[i].setSpriteImage("right arrow button pressed.png");
		}
		yield return new WaitForSeconds(0.2f);
		if (action != null)
		{
			action();
		}
		UnityEngine.Object.Destroy(base.gameObject);
	}

	private void SelecetAllClicked()
	{
		OnLoginComplete();
	}

	/// <summary>
	/// With a valid session, it loads the player's profile and opens a request dialog with no
	/// preset recipients, and the result goes to invitefriends. Otherwise it logs in and passes
	/// itself as the callback, so the invite resumes after login.
	/// </summary>
	private void OnLoginComplete()
	{
		if (FacebookManager.instance.isSessionValid())
		{
			FacebookManager.instance.getMe(SetMyFacebookPofile);
			FacebookRequestContent facebookRequestContent=new FacebookRequestContent();
			facebookRequestContent.title="ARROW FORCE";
			facebookRequestContent.message="Hey friend, Please join my legion and let's rock together.";
			facebookRequestContent.to = null;
			FacebookManager.instance.showGameRequestDialog(facebookRequestContent, invitefriends);
		}
		else
		{
			FacebookManager.instance.CallFBLogin(OnLoginComplete);
		}
	}

	/// <summary>
	/// Only the exact result "Result_Ok" counts as sent. That grants 2 energy, hides the invite
	/// button by zero scale, starts a cooldown of 86400 s, saves the data and begins the countdown.
	/// Any other result only shows an alert.
	/// </summary>
	public void invitefriends(string resulttext)
	{
		if (resulttext=="Result_Ok")
		{
			resulttext1="Invitation sent successfully!";
			GlobalScript.energy+=2;
			SceneLoader.Instance.show_alert(resulttext1, commonToolkit, text1);
			inviteButton.scale=UnityEngine.Vector3.zero;
			ServerDataParser.energyTimer=86400;
			ServerDataParser.energyTimerFmServer=ServerDataParser.energyTimer;
			inviteFbtimer=text3.addTextInstance("You can invite more\nfriends in "+ServerDataParser.energyTimerFmServer, 0f, 0f, 0.8f, 0, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
			inviteFbtimer.parentUIObject=leaderBoardBackground2;
			inviteFbtimer.positionFromTopRight(0.26f, 0.05f);
			GlobalScript.savedata();
			StartCoroutine(updateFbinviteTime(ServerDataParser.energyTimerFmServer));
		}
		else
		{
			resulttext1="Invitation not sent!";
			SceneLoader.Instance.show_alert(resulttext1, commonToolkit, text1);
		}
	}

	/// <summary>
	/// Returns the seconds elapsed since dt, including the date. For example, from 23:59:00 to
	/// 00:01:00 on the next day the result is 120. A dt never stamped gives 0.
	/// </summary>
	private int returnSeconds(DateTime dt)
	{
		if (dt==DateTime.MinValue)
		{
			return 0;
		}
		return (int)(DateTime.Now-dt).TotalSeconds;
	}

	/// <summary>
	/// Each tick waits 1 s and decrements the time. It writes the value to both server fields and
	/// stamps dt2, so a later returnSeconds measures from this tick. For example, 86400 becomes
	/// 86399 and shows "23hrs 59mins". Ticks chain by starting a new coroutine and stop when the
	/// popup is destroyed. At 0, the invite button comes back.
	/// </summary>
	private IEnumerator updateFbinviteTime(int time)
	{
		yield return new WaitForSeconds(1f);
		time--;
		ServerDataParser.energyTimerFmServer=time;
		ServerDataParser.energyTimer=time;
		GlobalScript.instance.dt2=DateTime.Now;
		if (time > 0)
		{
			int num=time/3600;
			int num2=time%3600;
			int num3=num2/60;
			inviteFbtimer.text="You can invite more\nfriends in "+num+"hrs "+num3+"mins";
			StartCoroutine(updateFbinviteTime(time));
		}
		else
		{
			inviteFbtimer.text=string.Empty;
			AddInviteButton();
		}
	}

	/// <summary>
	/// Copies the profile's id, username and email into the shared client data after storing the
	/// whole profile.
	/// </summary>
	public void SetMyFacebookPofile(FacebookMeData user)
	{
		FacebookClientData.getInstance().SetMyFacebookPofile(user);
		FacebookClientData.getInstance().myFacebookID=user.id;
		FacebookClientData.getInstance().myFacebookName=user.username;
		FacebookClientData.getInstance().myFacebookEmail=user.email;
	}

	/// <summary>
	/// Posts the static feedBack draft under "data", with the stored "UID" under the field name in
	/// SDF.deviceId. The request is started and not waited on, and nothing here reads its result.
	/// </summary>
	public void feedbackSaver()
	{
		Debug.Log("here to open url----feedbackkkkk *****");
		Debug.Log("FEEDBACK:::" + NotificationScreenScript.feedBack);
		WWWForm wWWForm = new WWWForm();
		wWWForm.AddField("data", NotificationScreenScript.feedBack);
		wWWForm.AddField(SDF.deviceId, AppPrefsNew.GetString("UID"));
		WWW wWW = new WWW(ServerUrls.url_feedback, wWWForm);
	}

}
