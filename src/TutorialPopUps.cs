/*
 * Shows tutorial hint bubbles. Each static entry point makes sure one TutorialPopUps object
 * exists, loading the "TutorialPopUp" prefab from Resources when none is registered, and then lays
 * out a message on one of ten reusable panels built in Start. Builders rely on those pieces, so a
 * freshly loaded prefab gets its popup one frame later through a coroutine. Every builder hides
 * the panel held in bgParent, shows and fills its own panel, and slides it in from 3000 units
 * above. It then either pulses an arrow through showArrowAnimation and startPointing, or adds
 * nudging arrow buttons and a full-screen tap catcher. A tap then runs nextButtonPressed and
 * NextPressed, which hide the overlay, collapse or destroy the popup and finally invoke
 * nextAction.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Expects an AudioSource on the same GameObject: Start reads it once and each accepted dismiss tap
/// plays it.
/// </summary>
public class TutorialPopUps : MonoBehaviour
{
	/// <summary>
	/// Set in Start and cleared in OnDestroy. Every static Create method tests it to choose between
	/// instantiating the prefab and reusing the live popup.
	/// </summary>
	public static TutorialPopUps instance;

	/// <summary>
	/// Toolkit the arrow buttons in upgradebutton and the retry button are created in.
	/// </summary>
	public UIToolkit buttonToolkit;
	/// <summary>
	/// Toolkit behind the font renderers text1, text2, text3, text4 and textOpti.
	/// </summary>
	public UIToolkit textToolkit;
	/// <summary>
	/// Toolkit for the dim overlay, the panels, the portraits, the pulsing arrow and the
	/// full-screen button.
	/// </summary>
	public UIToolkit commonToolkit;

	/// <summary>
	/// "Go_24" renderer whose default wrap width is 455 scaled to the screen. Builders that widen
	/// it for one message set it back to that default afterwards, so later popups drawn with text1
	/// wrap as Start set them.
	/// </summary>
	private UIText text1;
	private UIText text2;
	/// <summary>
	/// "Go_32" renderer, used for the RETRY label in CreateRetryButton.
	/// </summary>
	private UIText text3;
	/// <summary>
	/// "Go_24" renderer whose default wrap width depends on level and device factor in Start. It
	/// also draws the tap-to-continue line.
	/// </summary>
	private UIText text4;
	/// <summary>
	/// "Go_24" renderer whose wrap width each builder sets from its panel's width just before
	/// adding the text.
	/// </summary>
	private UIText textOpti;

	/// <summary>
	/// True while the arrow pulse loop may continue. Builders clear it on entry, showArrowAnimation
	/// sets it again once the new arrow exists, and RemovePopUp clears it to stop the pulse.
	/// </summary>
	public bool _isPointing = false;
	/// <summary>
	/// Advanced each time a pulse loop starts, so only the latest startPointing loop keeps running.
	/// </summary>
	private int pointingId;
	private float arrowW;
	private float arrowH;
	/// <summary>
	/// The single pulsing arrow sprite. showArrowAnimation and CreateSmallHintpopUp_Arrow destroy
	/// it before making a new one, so at most one is alive through this field.
	/// </summary>
	private UISprite arrow;
	/// <summary>
	/// Callback handed in by the button popups and invoked at the end of NextPressed. A null
	/// callback lets the dismiss finish with no follow-up, and a newer button popup replaces it
	/// before the old one is tapped.
	/// </summary>
	public System.Action nextAction;

	private UISprite backGround;
	private UISprite border;
	/// <summary>
	/// Full-screen black sprite at alpha 0.8 behind the button popups, hidden again in NextPressed.
	/// _tapText is parented to it.
	/// </summary>
	private UISprite BlackBg;

	/// <summary>
	/// Played once for each tap that nextButtonPressed accepts.
	/// </summary>
	private AudioSource ads;

	/// <summary>
	/// Invisible (Color.clear) button covering the whole screen. While it is shown, a tap anywhere
	/// reaches nextButtonPressed.
	/// </summary>
	private UIButton _fullScreenButton;
	/// <summary>
	/// The panel from bgList that is currently on screen. Each builder hides it before replacing
	/// it, RemovePopUp hides it, and showArrowAnimation parents the arrow to it.
	/// </summary>
	private UISprite bgParent;

	/// <summary>
	/// "TAP ANYWHERE TO CONTINUE" line, hidden except while a button popup waits for its tap.
	/// </summary>
	UITextInstance _tapText;

	/// <summary>
	/// Extra panel height in pixels: 5% of Screen.height on the four iPhone device types and 0 on
	/// all others. A 640-pixel-tall screen gives 32.
	/// </summary>
	float heightVar;
	/// <summary>
	/// Added to the top offsets of several panels: 0.04 on the four iPhone device types, 0
	/// otherwise. positionFromTop(0.08f + posYVar) therefore places at 0.12 on those types.
	/// </summary>
	float posYVar;

	/// <summary>
	/// Seconds for each half of an arrow pulse. At 0.5 the arrow grows for half a second and
	/// shrinks for half a second, one full pulse per second.
	/// </summary>
	public float speed = 0.5f;

	public static bool isBlack = true;

	UISprite black;

	/// <summary>
	/// Three arrow buttons per button popup, recreated by every such builder. movOfFrontArrow,
	/// nextButtonPressed and NextPressed index all three, so they must exist before a tap or the
	/// nudge loop reaches them.
	/// </summary>
	UIButton[] upgradebutton=new UIButton[3];

	/// <summary>
	/// Ten panels built once in Start and reused by fixed index. Index 0 holds the second hint, 1
	/// the third, 2 the Divine and Five hints, 3 the button and lung-loss popups, 4 Four, 5 the 12
	/// popup, 6 Seven, 7 the menu popup, 8 menu 2 and 9 the starting popup.
	/// </summary>
	UISprite[] bgList=new UISprite[10];
	/// <summary>
	/// Latest grow tween of the arrow, kept so it can be stopped (running = false) before the arrow
	/// is destroyed or this object goes away.
	/// </summary>
	private UIAnimation scaleUp;
	private UIAnimation scaleDown;
	/// <summary>
	/// Multiplier for some top offsets: 0.625 on the four iPhone device types and 1 elsewhere. At
	/// 0.625, 0.43f * posLeftY places at 0.26875.
	/// </summary>
	private float posLeftY = 1f;
	/// <summary>
	/// Builds every reusable piece once: the font renderers, the overlay, the ten panels, the tap
	/// line and the full-screen button. The builders use these directly, which is why a freshly
	/// loaded prefab gets its popup only after a frame has passed.
	/// </summary>
	void Start()
	{
		// Registering here makes later static calls reuse this object instead of loading another
		// prefab. Until Start has run, instance is still null.
		TutorialPopUps.instance = this;
		text1 = new UIText(textToolkit, "Go_24", "Go_24.png");
		text1.wrapMode = UITextLineWrapMode.MinimumLength;
		// Wrap widths follow the screen width against a 1024-pixel reference. At Screen.width 2048
		// this is 455 × 2 = 910 pixels.
		text1.lineWrapWidth = 455 * (Screen.width / 1024.0f);

		text4 = new UIText(textToolkit, "Go_24", "Go_24.png");
		text4.wrapMode = UITextLineWrapMode.MinimumLength;

		// Level 5 gets a wider default wrap for text4 (500 instead of 300). On the four _iphone
		// device factors the block further down sets it back to 300.
		if(GlobalScript.level == 5)
		{
			text4.lineWrapWidth = 500 * (Screen.width / 1024.0f);
		}
		else
		{
			text4.lineWrapWidth = 300 * (Screen.width / 1024.0f);			
		}

		text2 = new UIText(textToolkit, "Tall_24","Tall_24.png");

		text3 = new UIText(textToolkit, "Go_32","Go_32.png");

		ads = GetComponent<AudioSource>(); 

		textOpti = new UIText(textToolkit, "Go_24", "Go_24.png");
		textOpti.wrapMode = UITextLineWrapMode.MinimumLength;
		// Only the four iPhone device types match. Every other type keeps heightVar 0, posYVar 0
		// and posLeftY 1. On a 1136×640 iPhone screen heightVar becomes 32.
		switch(SceneLoader.Device_Type)
		{

		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			
			heightVar = 0.05f * Screen.height;
			posYVar = 0.04f;
			posLeftY = 0.625f;
			break;

		} 

		// Overlay sized to the screen and hidden until a button popup shows it.
		BlackBg = commonToolkit.addSprite("WindowChat.png", 0, 0);
		BlackBg.setSize(Screen.width, Screen.height); 
		BlackBg.color = new Color(0, 0, 0, 0.8f);
		BlackBg.hidden = true;

		// Each panel takes a fraction of the screen width, and a fraction of the screen height
		// plus heightVar. On a 1136×640 iPhone screen bgList[0] is 1136 × 0.45 = 511.2 wide and
		// 640 × 0.125 + 32 = 112 tall.
		bgList[0] = commonToolkit.createBackground("WindowChat.png", Screen.width * 0.45f, Screen.height * 0.125f + heightVar);
		bgList[1] = commonToolkit.createBackground("WindowChat.png", Screen.width * 0.45f, Screen.height * 0.125f + heightVar);
		bgList[2] = commonToolkit.createBackground("WindowChat.png", Screen.width * 0.45f, Screen.height * 0.125f + heightVar);
		bgList[3] = commonToolkit.createBackground("WindowChat.png", Screen.width * 0.72f, Screen.height * 0.21f + heightVar);
		bgList[4] = commonToolkit.createBackground("WindowChat.png", Screen.width * 0.7f, Screen.height * 0.17f + heightVar);
		bgList[5] = commonToolkit.createBackground("WindowChat.png", Screen.width * 0.7f, Screen.height * 0.23f + heightVar);
		bgList[6] = commonToolkit.createBackground("WindowChat.png", Screen.width * 1.0f, Screen.height * 0.19f + heightVar);
		bgList[7] = commonToolkit.createBackground("WindowChat.png", Screen.width * 1, Screen.height * 0.2f + heightVar);
		bgList[8] = commonToolkit.createBackground("WindowChat.png", Screen.width * 1, Screen.height * 0.2f + heightVar);
		bgList[9] = commonToolkit.createBackground("WindowChat.png", Screen.width * 0.73f, Screen.height * 0.18f + heightVar);

		// Panels start at scale zero, so none shows until a builder gives it a scale and unhides
		// it.
		for (int i = 0; i < 10; i++) {
			
			(bgList[i] as UIObject).localScale  = new Vector3(0.0f, 0.0f, 0.0f);

		}

		// On the four _iphone factors, level 5's wider default for text4 is narrowed back to 300,
		// and text4 and text1 get a wider letter gap.
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			if(GlobalScript.level == 5)
			{
				text4.lineWrapWidth = 300 * (Screen.width / 1024.0f);
			}

			text4.letterGapControl = 1.07f;
			text1.letterGapControl = 1.07f;
		}

		// The tap line is parented to BlackBg, so positionFromBottom(0.02f) is measured against
		// the overlay. It stays hidden until a button popup shows it.
		_tapText = text4.addTextInstance("TAP ANYWHERE TO CONTINUE", 0, 0, 1, 0, GlobalScript.orangeNameColor, UITextAlignMode.Center, UITextVerticalAlignMode.Bottom);
		_tapText.hidden = true;
		_tapText.parentUIObject = BlackBg;
		_tapText.positionFromBottom(0.02f);

		// Transparent full-screen button kept hidden until a button popup. Showing it routes every
		// tap to nextButtonPressed.
		_fullScreenButton = UIButton.create(commonToolkit, "WindowChat.png", "WindowChat.png", 0, 0);
		_fullScreenButton.setSize(Screen.width, Screen.height);
		_fullScreenButton.color = Color.clear;
		_fullScreenButton.hidden = true;


	}

	/// <summary>
	/// Makes sure a popup object exists without showing anything. The new object sets instance only
	/// in its own Start, so a check made in the same frame as this Instantiate still sees null.
	/// </summary>
	public static void CreateTutPop() 
	{
		if (instance == null) 
		{
			GameObject tutPop = Instantiate(Resources.Load("TutorialPopUp")) as GameObject;
		}
	}

	/// <summary>
	/// Runs the action one frame later, after Start has built the reusable pieces.
	/// </summary>
	private IEnumerator runNextFrame(System.Action action)
	{
		yield return null;
		action();
	}

	/// <summary>
	/// Stops both pulse tweens so they stop driving the arrow, and clears instance so the next
	/// static call loads a fresh prefab.
	/// </summary>
	void OnDestroy()
	{
		if(scaleUp != null)
		{
			scaleUp.running = false;
		}
		if(scaleDown != null)
		{
			scaleDown.running = false;
		}
		instance = null;
	}

	/// <summary>
	/// While TutorialSteps reports popup 13, this puts UpperHeader's toolkit into outside-touch
	/// mode every frame. nextButtonPressed turns the mode off and clears the flag.
	/// TutorialSteps.instance must exist whenever this component is active.
	/// </summary>
	void Update()
	{
		if(TutorialSteps.instance.isPopup13 && UpperHeader.instance != null)
		{
			UpperHeader.instance.commonToolkit.useOutsideTouchControl = true;
		}
	}

	/// <summary>
	/// Both paths go through the one-frame coroutine. An existing popup is collapsed to scale 0
	/// first, so nothing of it shows during that frame, and the builder sets scale 1 again.
	/// </summary>
	public static void CreateSmallHintpopUpSecond(string message)
	{
		if(instance == null)
		{
			GameObject tutPop = Instantiate(Resources.Load("TutorialPopUp")) as GameObject;
			tutPop.GetComponent<TutorialPopUps>().startRoutineSmallSecond(message);
		}
		else
		{
			instance.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
			instance.startRoutineSmallSecond(message);
		}
	}

	public void startRoutineSmallSecond(string message) 
	{
		StartCoroutine(createSmallPopSecond(message));
	}

	IEnumerator createSmallPopSecond(string message)
	{
		yield return null;
		CreateSmallHintpopUp_Second(message);


	}

	/// <summary>
	/// Lays out the message on bgList[0] near the upper left, with the portrait and the leftanim
	/// arrow.
	/// </summary>
	public void CreateSmallHintpopUp_Second(string message)
	{
		
		// Clearing the flag here also ends any pulse loop still running from the previous popup.
		_isPointing = false;
		
		this.transform.localScale = new Vector3(1.0f,1.0f,1.0f);

		// Hiding the previous panel, both by scale 0 and by the hidden flag, keeps only one panel
		// on screen.
		if(bgParent != null)
		{
			bgParent.localScale = new Vector3(0,0,0);
			bgParent.hidden = true;
		}

		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			// On the _iphone factors the panel is stretched 15% in width only.
			bgList[0].localScale = new Vector3(1.15f,1f,1f);
		}
		else
		{
			bgList[0].localScale = new Vector3(1f,1f,1f);
		}

		bgList[0].hidden = false;
		// Level 6 places the panel lower: 0.43 × posLeftY from the top, which is 0.26875 on iPhone
		// types. Other levels use 0.18, or 0.15 when the screen is exactly 800 pixels wide.
		if(GlobalScript.level == 6)
		{
			bgList[0].positionFromTopLeft(0.43f  * posLeftY , 0.04f);
		}
		else
		{
			if(UnityEngine.Screen.width == 800)
			{
				bgList[0].positionFromTopLeft(0.15f* posLeftY, 0.01f);
			}
			else
			{
				bgList[0].positionFromTopLeft(0.18f* posLeftY, 0.01f);
			}
		}
		// Slide-in pattern shared by all builders: record the laid-out position, lift the panel
		// 3000 units, then tween it back over 1 second with exponential easing. A panel laid out
		// at y = -150 starts at 2850 and ends at -150. Lifting before positionFromTo makes the
		// raised spot the tween's start.
		Vector3 oldPos = bgList[0].localPosition;
		bgList[0].localPosition  += Vector3.up * 3000f;

		// The portrait is shrunk to 55% of its image size and pinned to the panel's bottom-left
		// corner.
		UISprite portrait = commonToolkit.addSprite("Colonel image.png",0,0);
		portrait.setSize(portrait.width * 0.55f , portrait.height * 0.55f);
		portrait.parentUIObject = bgList[0];
		portrait.positionFromBottomLeft(0.075f,0.00f);

		// Positioned while centre-aligned, then switched to left alignment further down.
		UITextInstance tutText = text4.addTextInstance(message, 0, 0, 1, 0, Color.white, UITextAlignMode.Center, UITextVerticalAlignMode.Top);
		tutText.parentUIObject = bgList[0];

		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			tutText.positionFromCenter(-0.02f, -0.05f);
		}
		else
		{
			tutText.positionFromCenter(0f, -0.1f);
		}
		tutText.color = GlobalScript.creamColor;
		tutText.alignMode = UITextAlignMode.Left;

		// On the _iphone factors the text is drawn at 1.5 scale and its shadow is cleared.
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			(tutText as UITextInstance).scale = new Vector3(1.5f,1.5f,1.5f);

			if(tutText._Shadow != null)
			{
				tutText._Shadow.clear();
			}
		}

		UIObject uiobject = bgList[0] as UIObject;
		uiobject.positionFromTo(1f, uiobject.localPosition, oldPos, Easing.Exponential.easeInOut);
		// bgParent must be set before showArrowAnimation, because the new arrow is parented to it.
		bgParent = bgList[0];

		_isPointing = false;
		showArrowAnimation(true);



	}

	/// <summary>
	/// Same flow as CreateSmallHintpopUpSecond: the existing popup is collapsed for the one-frame
	/// wait, and the builder shows bgList[1].
	/// </summary>
	public static void CreateSmallHintpopUpThree(string message)
	{
		if(instance == null)
		{
			GameObject tutPop = Instantiate(Resources.Load("TutorialPopUp")) as GameObject;
			tutPop.GetComponent<TutorialPopUps>().startRoutineSmallThree(message);
		}
		else
		{
			instance.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
			instance.startRoutineSmallThree(message);
		}
	}


	public void startRoutineSmallThree(string message) 
	{
		
		StartCoroutine(createSmallPopThree(message));
	}

	IEnumerator createSmallPopThree(string message)
	{
		yield return null;
		CreateSmallHintpopUp_Three(message);

	}

	/// <summary>
	/// Lays out the message on bgList[1] near the bottom of the screen. Level 6 gets the zoom arrow
	/// and other levels the duck arrow, and the game may be paused at the end.
	/// </summary>
	public void CreateSmallHintpopUp_Three(string message)
	{
		_isPointing = false;

		this.transform.localScale = new Vector3(1.0f,1.0f,1.0f);

		if(bgParent != null)
		{
			bgParent.localScale = new Vector3(0,0,0);
			bgParent.hidden = true;
		}

		// The panel scale depends on device factor and level. Level 5 gets the largest stretch on
		// every device, for example 1.3 by 1.4 on the _iphone factors.
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			if(GlobalScript.level == 5)
			{
				bgList[1].localScale = new Vector3(1.3f,1.4f,1.1f);
			}
			else
			{
				bgList[1].localScale = new Vector3(1.2f,1.1f,1.1f);
			}
		}
		else if(GlobalScript.level == 5)
		{
			bgList[1].localScale = new Vector3(1.2f,1.2f,1.1f);
		}
		else
		{
			bgList[1].localScale = new Vector3(1.0f,1.0f,1.0f);
		}
		bgList[1].hidden = false;

		UISprite portrait = commonToolkit.addSprite("Colonel image.png",0,0);
		portrait.setSize(portrait.width * 0.55f , portrait.height * 0.55f);

		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			// On the _iphone factors at level 5, the portrait gets the same stretch as its panel.
			if(GlobalScript.level == 5)
			{
				portrait.scale = new Vector3(1.3f, 1.4f, 1.1f);
			}
		}
		portrait.parentUIObject = bgList[1];
		portrait.positionFromBottomLeft(0.075f,0.00f);

		UITextInstance tutText = text4.addTextInstance(message, 0, 0, 1, 0, Color.white , UITextAlignMode.Center , UITextVerticalAlignMode.Top);
		tutText.parentUIObject = bgList[1];
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			if(GlobalScript.level == 5)
			{
				tutText.positionFromCenter(-0.12f, -0.05f);
			}
			else
			{
				tutText.positionFromCenter(-0.05f, 0f);
			}
		}
		else
		{
			tutText.positionFromCenter(0f, -0.1f);
		}
		tutText.color = GlobalScript.creamColor;
		tutText.alignMode = UITextAlignMode.Left;

		// _iphone4 and _iphone5 draw the text at 1.5 scale, and _iphone6 and _iphone6p at 1.4.
		// Both clear the shadow.
		if(SceneLoader.DEVICEFACTOR=="_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5") 
		{
			(tutText as UITextInstance).scale = new Vector3(1.5f,1.5f,1.5f);

			if(tutText._Shadow != null)
			{
				tutText._Shadow.clear();
			}
		}
		if(SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			(tutText as UITextInstance).scale = new Vector3(1.4f,1.4f,1.4f);

			if(tutText._Shadow != null)
			{
				tutText._Shadow.clear();
			}
		}
		// Level 6 pins the panel to the bottom-left. Otherwise it is centred at the bottom, raised
		// 0.15 at level 5 on the _iphone factors and 0.1 everywhere else.
		if(GlobalScript.level == 6)
		{
			(bgList[1] as UISprite).positionFromBottomLeft(0f, 0.01f);
		}
		else if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p")
		{
			if(GlobalScript.level == 5)
			{
				(bgList[1] as UISprite).positionFromBottom(0.02f, 0.15f);
			}
			else
			{
				(bgList[1] as UISprite).positionFromBottom(0.02f, 0.1f);
			}
		}
		else 
		{
			(bgList[1] as UISprite).positionFromBottom(0.02f, 0.1f);
		}

		Vector3 oldPos = bgList[1].localPosition;
		bgList[1].localPosition  += Vector3.up * 3000f;
		UIObject uiobject = bgList[1] as UIObject;
		uiobject.positionFromTo(1f, uiobject.localPosition, oldPos, Easing.Exponential.easeInOut);
		bgParent = bgList[1];

		// Flags run in the order leftanim, duck, fire, zoom. Level 6 sets only zoom, and other
		// levels set only duck.
		if(GlobalScript.level == 6)
		{
			showArrowAnimation(false, false, false, true);
		}
		else
		{
			showArrowAnimation(false, true, false, false);
		}


		// Setting Time.timeScale to 0 also stalls WaitForSeconds, which counts scaled time. The
		// arrow pulse loop therefore stops at its first wait until the time scale is raised again.
		if(GlobalScript.onceBallistaFire)
		{
			HUD.duck.disable = false;
			Time.timeScale = 0;

		}

	}

	/// <summary>
	/// A freshly instantiated prefab gets the popup one frame later, after its Start has run.
	/// An existing instance gets it directly.
	/// </summary>
	public static void CreateHintPopForDivine(string message)
	{
		if(instance == null)
		{
			GameObject tutPop = Instantiate(Resources.Load("TutorialPopUp")) as GameObject;
			TutorialPopUps pop = tutPop.GetComponent<TutorialPopUps>();
			pop.StartCoroutine(pop.runNextFrame(() => pop.CreateHintPopForDivine_Android(message)));
		}
		else
		{
			instance.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
			instance.CreateHintPopForDivine_Android(message);
		}
	}


	/// <summary>
	/// Lays out the message on bgList[2] at the lower left, wrapped by textOpti.
	/// </summary>
	public void CreateHintPopForDivine_Android(string message)
	{

		_isPointing = false;

		this.transform.localScale = new Vector3(1.0f,1.0f,1.0f);

		if(bgParent != null)
		{
			bgParent.localScale = new Vector3(0,0,0);
			bgParent.hidden = true;
		}

		// Only the height is stretched. _iphone6p and _iphone5 get 1.45; _iphone4 and every other
		// factor, _iphone6 included, get 1.35.
		if(SceneLoader.DEVICEFACTOR == "_iphone4")
		{
			bgList[2].localScale = new Vector3(1f,1.35f,1f);
		}
		else if(SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone5")
		{
			bgList[2].localScale = new Vector3(1f,1.45f,1f);
		}
		else
		{
			bgList[2].localScale = new Vector3(1f ,1.35f,1f);

		}
		bgList[2].hidden = false;

		// Portrait stretch follows the device factor: 1.35 on _iphone4, 1.3 on the other three
		// _iphone factors and 1 elsewhere.
		UISprite portrait = commonToolkit.addSprite("Colonel image.png",0,0);
		portrait.setSize(portrait.width * 0.55f , portrait.height * 0.55f);
		if(SceneLoader.DEVICEFACTOR == "_iphone4")
		{
			portrait.scale = new Vector3(1.35f, 1.35f, 1f);
		}
		else if(SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			portrait.scale = new Vector3(1.3f, 1.3f, 1.3f);
		}
		else
		{
			portrait.scale = new Vector3(1f, 1f, 1f);
		}
		portrait.parentUIObject = bgList[2];
		portrait.positionFromBottomLeft(0.075f,0.00f);

		UITextInstance tutText;

		// Both branches wrap at two thirds of the panel's width, for example 511.2 − 170.4 = 340.8
		// pixels. The _iphone factors draw the text at 1.4 scale and others at 1.
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			textOpti.lineWrapWidth =   	(bgList[2] as UISprite).width - (bgList[2] as UISprite).width/3;

			tutText = (textOpti as UIText).addTextInstance(message, 0, 0, 1.4f, 0 , GlobalScript.creamColor , UITextAlignMode.Left , UITextVerticalAlignMode.Middle);
		}
		else
		{
			textOpti.lineWrapWidth =   	(bgList[2] as UISprite).width - (bgList[2] as UISprite).width/3;
			tutText = (textOpti as UIText).addTextInstance(message, 0, 0, 1f, 0,GlobalScript.creamColor, UITextAlignMode.Left , UITextVerticalAlignMode.Middle);
		}
		tutText.parentUIObject = bgList[2];
		(tutText as UITextInstance).positionFromCenter(0f, 0.1f);
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			if(tutText._Shadow != null)
			{
				tutText._Shadow.clear();
			}
		}
		(bgList[2] as UISprite).positionFromBottomLeft(0.02f, 0.55f);



		// The panel is first pinned 0.02 from the bottom and 0.55 from the left, then slides in
		// from 3000 above.
		Vector3 oldPos = bgList[2].localPosition;
		bgList[2].localPosition  += Vector3.up * 3000f;
		UIObject uiobject = bgList[2] as UIObject;
		uiobject.positionFromTo(1f, uiobject.localPosition, oldPos, Easing.Exponential.easeInOut);
		bgParent = bgList[2];

		// Only the duck flag is set, so the arrow points from the panel's left side.
		showArrowAnimation(false, true, false, false);

	}


	/// <summary>
	/// Same panel and arrow as CreateHintPopForDivine_Android, but drawn with text4, with hand-set
	/// offsets for each device factor.
	/// </summary>
	public void CreateHintPopForDivine_(string message)
	{
		
		_isPointing = false;

		this.transform.localScale = new Vector3(1.0f,1.0f,1.0f);

		if(bgParent != null)
		{
			bgParent.localScale = new Vector3(0,0,0);
			bgParent.hidden = true;
		}

		if(SceneLoader.DEVICEFACTOR == "_iphone4")
		{
			bgList[2].localScale = new Vector3(1f,1.35f,1f);
		}
		else if(SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone5")
		{
			bgList[2].localScale = new Vector3(1f,1.45f,1f);
		}
		else
		{
			bgList[2].localScale = new Vector3(1.0f,1.0f,1f);
		}
		bgList[2].hidden = false;

		UISprite portrait = commonToolkit.addSprite("Colonel image.png",0,0);
		portrait.setSize(portrait.width * 0.55f , portrait.height * 0.55f);
		if(SceneLoader.DEVICEFACTOR == "_iphone4")
		{
			portrait.scale = new Vector3(1.35f, 1.35f, 1f);
		}
		else if(SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone5"  || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			portrait.scale = new Vector3(1.3f, 1.3f, 1.3f);
		}
		else
		{
			portrait.scale = new Vector3(1f, 1f, 1f);
		}
		portrait.parentUIObject = bgList[2];
		portrait.positionFromBottomLeft(0.075f,0.00f);

		UITextInstance tutText = text4.addTextInstance(message, 0, 0, 1, 0, Color.white , UITextAlignMode.Center , UITextVerticalAlignMode.Top);
		tutText.parentUIObject = bgList[2];
		// Order matters: _iphone6p on screens at least 2000 pixels wide is caught before the
		// general _iphone6p branch.
		if(SceneLoader.DEVICEFACTOR == "_iphone4")
		{
			tutText.positionFromCenter(-0.12f, 0.02f);
		}
		else if( SceneLoader.DEVICEFACTOR == "_iphone6p" && UnityEngine.Screen.width >= 2000)
		{
			tutText.positionFromCenter(-0.12f, 0.04f);
		}
		else if(SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			tutText.positionFromCenter(-0.135f, 0.03f);
		}
		else
		{
			tutText.positionFromCenter(0f, 0.1f);
		}

		tutText.color = GlobalScript.creamColor;
		tutText.alignMode = UITextAlignMode.Left;

		if(SceneLoader.DEVICEFACTOR=="_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") 
		{
			(tutText as UITextInstance).scale = new Vector3(1.5f,1.5f,1.5f);

			if(tutText._Shadow != null)
			{
				tutText._Shadow.clear();
			}
		}

		(bgList[2] as UISprite).positionFromBottomLeft(0.02f, 0.55f);
	

		Vector3 oldPos = bgList[2].localPosition;
		bgList[2].localPosition  += Vector3.up * 3000f;
		UIObject uiobject = bgList[2] as UIObject;
		uiobject.positionFromTo(1f, uiobject.localPosition, oldPos, Easing.Exponential.easeInOut);
		bgParent = bgList[2];

		showArrowAnimation(false, true, false, false);

	}




	/// <summary>
	/// Both paths wait one frame. Unlike the Second and Three entry points, an existing popup is
	/// not collapsed during that frame.
	/// </summary>
	public static void CreateSmallHintpopUpFiveAndroid(string message)
	{
		if(instance == null)
		{

			GameObject tutPop = Instantiate(Resources.Load("TutorialPopUp")) as GameObject;
			tutPop.GetComponent<TutorialPopUps>().startRoutineSmallFiveAndroid(message);
		}
		else
		{
			instance.startRoutineSmallFiveAndroid(message);		
		}

	}

	public void startRoutineSmallFiveAndroid(string message) 
	{
		StartCoroutine(createSmallPopFiveAndroid(message));
	}

	IEnumerator createSmallPopFiveAndroid(string message)
	{
		yield return null;
		CreateSmallHintpopUp_FiveAndroid(message);

	}

	/// <summary>
	/// Lays out the message on bgList[2] along the bottom edge, with the fire arrow.
	/// </summary>
	public void CreateSmallHintpopUp_FiveAndroid(string message)
	{
		_isPointing = false;
		
		this.transform.localScale = new Vector3(1.0f,1.0f,1.0f);		
		if(bgParent != null)
		{
			bgParent.localScale = new Vector3(0,0,0);
			bgParent.hidden = true;
		}

		// On the _iphone factors only levels 1 and 2 set a width stretch, and other levels keep
		// bgList[2]'s current scale. The Device_Type branch is reached only when the factor is not
		// one of the four _iphone values.
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6" )
		{
			if(GlobalScript.level == 1)
			{
				bgList[2].localScale = new Vector3(1.2f,1f,1f);

			}
			else if(GlobalScript.level == 2)
			{
				bgList[2].localScale = new Vector3(1.4f,1f,1f);

			}
		}
		else if(SceneLoader.Device_Type == DeviceResolutionType.IphoneWide || SceneLoader.Device_Type == DeviceResolutionType.Iphone6p || SceneLoader.Device_Type == DeviceResolutionType.Iphone6)
		{
			bgList[2].localScale = new Vector3(1.1f,1f,1f);
		}
		else
		{
			bgList[2].localScale = new Vector3(1.4f,1f,1f);
		}
		bgList[2].hidden = false;

		UISprite portrait = commonToolkit.addSprite("Colonel image.png",0,0);
		portrait.setSize(portrait.width * 0.55f , portrait.height * 0.55f);
		portrait.parentUIObject = bgList[2];
		portrait.positionFromBottomLeft(0.075f,0.00f);

		UITextInstance tutText;
		if(SceneLoader.DEVICEFACTOR=="_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			// Wraps at four fifths of the panel width, for example 511.2 − 102.24 = 408.96 pixels.
			textOpti.lineWrapWidth = (bgList[2] as UISprite).width - (bgList[2] as UISprite).width/5f;
			tutText = (textOpti as UIText).addTextInstance(message, 0, 0, 1.4f, 0 ,GlobalScript.creamColor , UITextAlignMode.Left , UITextVerticalAlignMode.Middle);
			tutText.parentUIObject = bgList[2];
			tutText.positionFromCenter(0f, 0.025f);

		}
		else
		{
			textOpti.lineWrapWidth = (bgList[2] as UISprite).width - (bgList[2] as UISprite).width/5f;

			// Outside the _iphone factors, _ipad3 draws the text at scale 1 and every other factor
			// at 0.8.
			if(SceneLoader.DEVICEFACTOR == "_ipad3")
			{
				tutText = (textOpti as UIText).addTextInstance(message, 0, 0, 1f, 0 , GlobalScript.creamColor, UITextAlignMode.Left , UITextVerticalAlignMode.Middle);
			}
			else
			{
				tutText = (textOpti as UIText).addTextInstance(message, 0, 0, 0.8f, 0 , GlobalScript.creamColor, UITextAlignMode.Left , UITextVerticalAlignMode.Middle);
			}
			tutText.parentUIObject = bgList[2];
			tutText.positionFromCenter(0f, 0.05f);


		}

			
		(tutText as UITextInstance).UpdateShadowPosition();

		// Bottom offsets differ by device: −0.19 on 800-pixel-wide IphoneWide screens, −0.18 on
		// other iPhone screens and −0.165 elsewhere.
		if(SceneLoader.Device_Type == DeviceResolutionType.IphoneWide)
		{
			if(UnityEngine.Screen.width == 800)
			{
				(bgList[2] as UISprite).positionFromBottom(0.05f, -0.19f);
			}
			else
			{
				(bgList[2] as UISprite).positionFromBottom(0.05f, -0.18f);
			}
		}
		else if(SceneLoader.DEVICEFACTOR == "_iphone4")
		{
			(bgList[2] as UISprite).positionFromBottom(0.05f, -0.18f);
		}
		else if(SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			(bgList[2] as UISprite).positionFromBottom(0.05f, -0.18f);

		}
		else
		{
			(bgList[2] as UISprite).positionFromBottom(0.05f, -0.165f);
		}

		Vector3 oldPos = bgList[2].localPosition;
		bgList[2].localPosition  += Vector3.up * 3000f;
		UIObject uiobject = bgList[2] as UIObject;
		uiobject.positionFromTo(1f, uiobject.localPosition, oldPos, Easing.Exponential.easeInOut);
		bgParent = bgList[2];

		// Only the fire flag is set, so the arrow is placed from the panel's centre with no
		// rotation.
		showArrowAnimation(false, false, true, false);
		
	}



	/// <summary>
	/// Same flow as CreateSmallHintpopUpFiveAndroid, ending in CreateSmallHintpopUp_Five.
	/// </summary>
	public static void CreateSmallHintpopUpFive(string message)
	{
		if(instance == null)
		{
			GameObject tutPop = Instantiate(Resources.Load("TutorialPopUp")) as GameObject;
			tutPop.GetComponent<TutorialPopUps>().startRoutineSmallFive(message);
		}
		else
		{
			instance.startRoutineSmallFive(message);		
		}

	}

	public void startRoutineSmallFive(string message) 
	{
		StartCoroutine(createSmallPopFive(message));
	}

	IEnumerator createSmallPopFive(string message)
	{
		yield return null;
		CreateSmallHintpopUp_Five(message);

	}

	/// <summary>
	/// Same panel, placement and fire arrow as CreateSmallHintpopUp_FiveAndroid, but drawn with
	/// text4. Non-iPhone devices keep scale 1 here.
	/// </summary>
	public void CreateSmallHintpopUp_Five(string message)
	{
		_isPointing = false;

		this.transform.localScale = new Vector3(1.0f,1.0f,1.0f);

		if(bgParent != null)
		{
			bgParent.localScale = new Vector3(0,0,0);
			bgParent.hidden = true;
		}

		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6" )
		{
			if(GlobalScript.level == 1)
			{
				bgList[2].localScale = new Vector3(1.2f,1f,1f);

			}
			else if(GlobalScript.level == 2)
			{
				bgList[2].localScale = new Vector3(1.4f,1f,1f);

			}
		}
		else if(SceneLoader.Device_Type == DeviceResolutionType.IphoneWide || SceneLoader.Device_Type == DeviceResolutionType.Iphone6p || SceneLoader.Device_Type == DeviceResolutionType.Iphone6)
		{
			bgList[2].localScale = new Vector3(1.1f,1f,1f);
		}
		else
		{
			bgList[2].localScale = new Vector3(1f,1f,1f);
		}
		bgList[2].hidden = false;

		UISprite portrait = commonToolkit.addSprite("Colonel image.png",0,0);
		portrait.setSize(portrait.width * 0.55f , portrait.height * 0.55f);
		portrait.parentUIObject = bgList[2];
		portrait.positionFromBottomLeft(0.075f,0.00f);
		// The wrap is widened to 400 (scaled) for this message only. It is set to 300 after the
		// text is added, whatever default Start chose.
		text4.lineWrapWidth = 400 * (Screen.width / 1024.0f);
		UITextInstance tutText = text4.addTextInstance(message, 0, 0, 1, 0 , Color.white);
		tutText.parentUIObject = bgList[2];
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			if(GlobalScript.level == 2)
			{
				tutText.positionFromCenter(-0.1f, -0.025f);
			}
			else
			{
				tutText.positionFromCenter(-0.12f, -0.042f);
			}
		}
		else
		{
			tutText.positionFromCenter(0f, 0.1f);
		}
		tutText.color = GlobalScript.creamColor;
		tutText.alignMode = UITextAlignMode.Left;
		(tutText as UITextInstance).UpdateShadowPosition();
		text4.lineWrapWidth = 300 * (Screen.width/ 1024.0f);
		if(SceneLoader.DEVICEFACTOR=="_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") 
		{
			(tutText as UITextInstance).scale = new Vector3(1.5f,1.5f,1.5f);
		}

		// Same bottom offsets as the other Five builder, except that non-iPhone factors use −0.1.
		if(SceneLoader.Device_Type == DeviceResolutionType.IphoneWide)
		{
			if(UnityEngine.Screen.width == 800)
			{
				(bgList[2] as UISprite).positionFromBottom(0.05f, -0.19f);
			}
			else
			{
				(bgList[2] as UISprite).positionFromBottom(0.05f, -0.18f);
			}
		}
		else if(SceneLoader.DEVICEFACTOR == "_iphone4")
		{
			(bgList[2] as UISprite).positionFromBottom(0.05f, -0.18f);
		}
		else if(SceneLoader.DEVICEFACTOR == "_iphone6p"  || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			(bgList[2] as UISprite).positionFromBottom(0.05f, -0.18f);
		}
		else
		{
			(bgList[2] as UISprite).positionFromBottom(0.05f, -0.1f);
		}

		Vector3 oldPos = bgList[2].localPosition;
		bgList[2].localPosition  += Vector3.up * 3000f;
		UIObject uiobject = bgList[2] as UIObject;
		uiobject.positionFromTo(1f, uiobject.localPosition, oldPos, Easing.Exponential.easeInOut);
		bgParent = bgList[2];

		showArrowAnimation(false, false, true, false);

	}


	/// <summary>
	/// Shows only a pulsing arrow on the result screen, after the usual one-frame wait.
	/// </summary>
	public static void CreateArrowOnResultScreen()
	{
		if(instance == null)
		{
			GameObject tutPop = Instantiate(Resources.Load("TutorialPopUp")) as GameObject;
			tutPop.GetComponent<TutorialPopUps>().startRoutineSmallArrow();
		}
		else
		{
			instance.startRoutineSmallArrow();		
		}
	}

	public void startRoutineSmallArrow() 
	{
		StartCoroutine(createSmallPopArrow());
	}

	IEnumerator createSmallPopArrow()
	{
		yield return null;
		CreateSmallHintpopUp_Arrow();
	}

	/// <summary>
	/// Hides the current panel and shows a stand-alone arrow with no panel parent. It stops the old
	/// tweens and destroys the old arrow itself, because it does not go through showArrowAnimation.
	/// </summary>
	public void CreateSmallHintpopUp_Arrow()
	{
		_isPointing = false;

		this.transform.localScale = new Vector3(1.0f,1.0f,1.0f);

		if(bgParent != null)
		{
			bgParent.localScale = new Vector3(0,0,0);
			bgParent.hidden = true;
		}

		if(scaleUp != null)
		{
			scaleUp.running = false;
		}
		if(scaleDown != null)
		{
			scaleDown.running = false;
		}

		if(arrow != null)
		{
			arrow.destroy();
		}

		arrow = commonToolkit.addSprite("arrow 3.png", 0, 0);
		arrow.eulerAngles = new Vector3(0, 0, -90);

		// With posLeftY at 1 this places at 0.7 from the top. The four iPhone types then override
		// it with 0.64, so posLeftY's 0.4375 on those types never takes effect here.
		arrow.positionFromTopLeft(0.7f * posLeftY, 0.77f);
		switch(SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:

			arrow.positionFromTopLeft(0.64f,0.77f);
			break;
		}
		
		// Keeps the arrow's position fixed while startPointing changes its scale.
		arrow.autoRefreshPositionOnScaling = false;

		arrowW = arrow.width * 0.8f; 
		arrowH = arrow.height;

		_isPointing = true;
		// Advancing the id before StartCoroutine makes the new loop capture the new value and ends
		// any older loop.
		pointingId++;
		StartCoroutine(startPointing(arrow, 1)); 


	}



	/// <summary>
	/// Both paths wait one frame and then build the bgList[3] button popup. buttonAction may be
	/// null.
	/// </summary>
	public static void CreateHintpopUpWithButton(string message,  System.Action buttonAction = null)
	{
		if(instance == null)
		{
			GameObject tutPop = Instantiate(Resources.Load("TutorialPopUp")) as GameObject;
			tutPop.GetComponent<TutorialPopUps>().startRoutine(message,buttonAction);
		}
		else
		{
			instance.startRoutine(message,buttonAction);			
		}
	}

	public void startRoutine(string message, System.Action buttonAction) 
	{
		StartCoroutine(createButtonPop(message, buttonAction));
	}

	IEnumerator createButtonPop(string message, System.Action buttonAction)
	{
		yield return null;
		CreateHintpopUpWithButtonAndroid(message,buttonAction);
	}

	/// <summary>
	/// Shows the message on bgList[3] at the top over the dim overlay, with three nudging arrow
	/// buttons. It waits for a tap anywhere, which then runs buttonAction.
	/// </summary>
	public void CreateHintpopUpWithButtonAndroid(string message, System.Action buttonAction)
	{

		Debug.Log(">> CreateHintpopUpWithButtonAndroid <<" + SceneLoader.DEVICEFACTOR);
		_isPointing = false;

		this.transform.localScale = new Vector3(1.0f,1.0f,1.0f);

		if(bgParent != null)
		{
			bgParent.localScale = new Vector3(0,0,0);
			bgParent.hidden = true;
		}

		// The stretch depends on device factor, and _iphone6p at level 1 gets a slightly wider
		// 1.36.
		if(SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone4")
		{
			bgList[3].localScale = new Vector3(1.3f,1.3f,1f);
		}
		else if(SceneLoader.DEVICEFACTOR == "_iphone5")
		{
			bgList[3].localScale = new Vector3(1.33f,1.3f,1f);
		}
		else if(SceneLoader.DEVICEFACTOR == "_iphone6p")
		{
			if(GlobalScript.level == 1)
			{
				bgList[3].localScale = new Vector3(1.36f,1.3f,1f);
			}
			else
			{
				bgList[3].localScale = new Vector3(1.33f,1.3f,1f);
			}
		}
		else
		{
			bgList[3].localScale = new Vector3(1f,1f,1f);

		}
		bgList[3].hidden = false;

		BlackBg.hidden = false;

		UISprite portrait = commonToolkit.addSprite("Colonel image.png",0,0);
		portrait.parentUIObject = bgList[3];
		portrait.positionFromBottomLeft(0.075f,0.00f);

		UITextInstance tutText;
		// Wraps at two thirds of the panel width. The _iphone factors draw the text at 1.4 scale
		// and others at 1.
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			textOpti.lineWrapWidth = (bgList[3] as UISprite).width - (bgList[3] as UISprite).width/3;
			tutText = (textOpti as UIText).addTextInstance(message, 0, 0, 1.4f, -2 , GlobalScript.creamColor , UITextAlignMode.Left , UITextVerticalAlignMode.Middle);
		}
		else
		{
			textOpti.lineWrapWidth = (bgList[3] as UISprite).width - (bgList[3] as UISprite).width/3;
			tutText = (textOpti as UIText).addTextInstance(message, 0, 0, 1f, -2 , GlobalScript.creamColor , UITextAlignMode.Left , UITextVerticalAlignMode.Middle);
		}
		tutText.parentUIObject = bgList[3];
		tutText.positionFromCenter(0f, 0.03f);
		(tutText as UITextInstance).UpdateShadowPosition();
		// On the _iphone factors the panel sits 0.02 in from the left; elsewhere positionFromTop
		// sets only the vertical offset. The top offset is 0.12 with posYVar at 0.04.
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			(bgList[3] as UISprite).positionFromTopLeft(0.08f + posYVar, 0.02f);
		}
		else
		{
			(bgList[3] as UISprite).positionFromTop(0.08f + posYVar);
		}

		Vector3 oldPos = bgList[3].localPosition;
		bgList[3].localPosition  += Vector3.up * 3000f;
		UIObject uiobject = bgList[3] as UIObject;
		uiobject.positionFromTo(1f, uiobject.localPosition, oldPos, Easing.Exponential.easeInOut);
		nextAction = buttonAction;

		// Button i is placed 0.04 of the panel width from the right, plus i button widths with 5
		// pixels of gap. With a 40-pixel button on a 460-pixel panel the offsets are 0.04, about
		// 0.138 and about 0.236.
		for(int i=0;i<upgradebutton.Length;i++)
		{
			upgradebutton[i] = UIButton.create(buttonToolkit, "right arrow button.png", "right arrow button pressed.png", 0, 0 , -3);
			upgradebutton[i].setSize(upgradebutton[i].width * 0.5f, upgradebutton[i].height * 0.5f);
			upgradebutton[i].parentUIObject = bgList[3];
			upgradebutton[i].positionFromRight(0.04f + (upgradebutton[i].width + 5) * i/(bgList[3] as UISprite).width);
		}
		_fullScreenButton.hidden = false;
		// The handler is added with += on each button popup and removed again by
		// nextButtonPressed, so one tap dismisses the popup once.
		_fullScreenButton.onTouchUpInside += nextButtonPressed;

		// The tap line is shown only when a HUD exists.
		if(HUD.instance)
		{
			_tapText.hidden = false;
		}


		// Starts the back-and-forth nudge of the three buttons.
		StartCoroutine(movOfFrontArrow(true));
		bgParent = bgList[3];

	}



	/// <summary>
	/// Same layout and tap handling as CreateHintpopUpWithButtonAndroid, but drawn with text1 at
	/// its current wrap width, with hand-set offsets for each device factor.
	/// </summary>
	public void CreateHintpopUpWithButton_(string message, System.Action buttonAction)
	{
		_isPointing = false;

		this.transform.localScale = new Vector3(1.0f,1.0f,1.0f);

		if(bgParent != null)
		{
			bgParent.localScale = new Vector3(0,0,0);
			bgParent.hidden = true;
		}

		if(SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone4")
		{
			bgList[3].localScale = new Vector3(1.3f,1.3f,1f);
		}
		else if(SceneLoader.DEVICEFACTOR == "_iphone5")
		{
			bgList[3].localScale = new Vector3(1.33f,1.3f,1f);
		}
		else if(SceneLoader.DEVICEFACTOR == "_iphone6p")
		{
			if(GlobalScript.level == 1)
			{
				bgList[3].localScale = new Vector3(1.36f,1.3f,1f);
			}
			else
			{
				bgList[3].localScale = new Vector3(1.33f,1.3f,1f);
			}
		}
		else
		{
			bgList[3].localScale = new Vector3(1.0f,1.0f,1f);

		}
		bgList[3].hidden = false;

		BlackBg.hidden = false;

		UISprite portrait = commonToolkit.addSprite("Colonel image.png",0,0);			
		portrait.parentUIObject = bgList[3];
		portrait.positionFromBottomLeft(0.075f,0.00f);

		UITextInstance tutText = text1.addTextInstance(message, 0, 0, 1, -2, Color.white);
		tutText.parentUIObject = bgList[3];
		tutText.alignMode = UITextAlignMode.Left;
		if(SceneLoader.DEVICEFACTOR == "_iphone4")
		{
			tutText.positionFromCenter(-0.12f, -0.07f);
		}
		else if(SceneLoader.DEVICEFACTOR == "_iphone6p")
		{
			tutText.positionFromCenter(-0.12f, -0.1f);
		}
		else if(SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			tutText.positionFromCenter(-0.12f, -0.08f);
		}
		else
		{
			tutText.positionFromCenter(0f, 0.03f);
		}
		tutText.color = GlobalScript.creamColor;
		(tutText as UITextInstance).UpdateShadowPosition();
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			(tutText as UITextInstance).scale = new Vector3(1.5f,1.5f,1.5f);

		}

		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			(bgList[3] as UISprite).positionFromTopLeft(0.08f + posYVar, 0.02f);
		}
		else
		{
			(bgList[3] as UISprite).positionFromTop(0.08f + posYVar);
		}

		Vector3 oldPos = bgList[3].localPosition;
		bgList[3].localPosition  += Vector3.up * 3000f;
		UIObject uiobject = bgList[3] as UIObject;
		uiobject.positionFromTo(1f, uiobject.localPosition, oldPos, Easing.Exponential.easeInOut);
		nextAction = buttonAction;

		for(int i=0;i<upgradebutton.Length;i++)
		{
			upgradebutton[i] = UIButton.create(buttonToolkit, "right arrow button.png", "right arrow button pressed.png", 0, 0 , -3);
			upgradebutton[i].setSize(upgradebutton[i].width * 0.5f, upgradebutton[i].height * 0.5f);
			upgradebutton[i].parentUIObject = bgList[3];
			upgradebutton[i].positionFromRight(0.04f + (upgradebutton[i].width + 5) * i/(bgList[3] as UISprite).width);
		}
		_fullScreenButton.hidden = false;
		_fullScreenButton.onTouchUpInside += nextButtonPressed;

		if(HUD.instance)
		{
			_tapText.hidden = false;
		}

		StartCoroutine(movOfFrontArrow(true));
		bgParent = bgList[3];

	}




	public static void CreateHintpopUpWithButtonFour(string message)
	{
		if(instance == null)
		{
			GameObject tutPop = Instantiate(Resources.Load("TutorialPopUp")) as GameObject;
			tutPop.GetComponent<TutorialPopUps>().startRoutineFour(message);
		}
		else
		{
			instance.startRoutineFour(message);			
		}

	}

	public void startRoutineFour(string message) 
	{
		StartCoroutine(createButtonPopFour(message));
	}

	IEnumerator createButtonPopFour(string message)
	{
		yield return null;
		CreateHintpopUpWithButton_Four(message);
	}


	/// <summary>
	/// Shows the message on bgList[4] at the top with an 80% portrait. It adds no buttons, overlay,
	/// arrow or tap handler, so it stays until another popup or RemovePopUp hides it.
	/// </summary>
	public void CreateHintpopUpWithButton_Four(string message)
	{
		_isPointing = false;

		this.transform.localScale = new Vector3(1.0f,1.0f,1.0f);

		if(bgParent != null)
		{
			bgParent.localScale = new Vector3(0,0,0);
			bgParent.hidden = true;
		}

		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			bgList[4].localScale = new Vector3(1.2f,1f,1f);

		}
		else
		{
			bgList[4].localScale = new Vector3(1f,1f,1f);
		}
		bgList[4].hidden = false;


		UISprite portrait = commonToolkit.addSprite("Colonel image.png", 0, 0);
		portrait.setSize(portrait.width * 0.8f, portrait.height * 0.8f);
		portrait.parentUIObject = bgList[4];
		portrait.positionFromBottomLeft(0.075f,0.00f);

		// The wrap is widened to 600 (scaled) for this message and set back to the 455 default
		// further down.
		text1.lineWrapWidth = 600 * (Screen.width / 1024.0f);
		UITextInstance tutText =text1.addTextInstance(message, 0, 0, 1, 0, Color.white);

		tutText.parentUIObject = bgList[4];

		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			if(GlobalScript.level == 1)
			{
				tutText.positionFromCenter(-0.07f, -0.05f);
			}
			else
			{
				tutText.positionFromCenter(-0.1f, -0.15f);
			}
		}
		else
		{
			tutText.positionFromCenter(0f, 0.08f);

		}

		tutText.color = GlobalScript.creamColor;
		tutText.alignMode = UITextAlignMode.Left;
		(tutText as UITextInstance).UpdateShadowPosition();

		text1.lineWrapWidth = 455 * (Screen.width / 1024.0f);
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			(tutText as UITextInstance).scale = new Vector3(1.5f,1.5f,1.5f);

		}

		(bgList[4] as UISprite).positionFromTop(0.07f + posYVar);
		Vector3 oldPos = bgList[4].localPosition;
		bgList[4].localPosition  += Vector3.up * 3000f;
		UIObject uiobject = bgList[4] as UIObject;
		uiobject.positionFromTo(1f, uiobject.localPosition, oldPos, Easing.Exponential.easeInOut);
		bgParent = bgList[4];

	}


	public static void CreateHintpopUpWithButton12(string message)
	{
		if(instance == null)
		{
			GameObject tutPop = Instantiate(Resources.Load("TutorialPopUp")) as GameObject;
			tutPop.GetComponent<TutorialPopUps>().startRoutine12(message);
		}
		else
		{
			instance.startRoutine12(message);			
		}

	}

	public void startRoutine12(string message) 
	{
		StartCoroutine(createButtonPop12(message));
	}

	IEnumerator createButtonPop12(string message)
	{
		yield return null;
		CreateHintpopUpWithButton_12(message);
	}

	/// <summary>
	/// Shows the message on bgList[5] at the top at fixed scale 1, with no buttons, arrow or tap
	/// handler.
	/// </summary>
	public void CreateHintpopUpWithButton_12(string message)
	{
		_isPointing = false;

		this.transform.localScale = new Vector3(1.0f,1.0f,1.0f);

		if(bgParent != null)
		{
			bgParent.localScale = new Vector3(0,0,0);
			bgParent.hidden = true;
		}

		bgList[5].localScale = new Vector3(1f,1f,1f);

		bgList[5].hidden = false;


		UISprite portrait =commonToolkit.addSprite("Colonel image.png", 0, 0);
		portrait.setSize(portrait.width * 0.8f, portrait.height * 0.8f);
		portrait.parentUIObject = bgList[5];
		portrait.positionFromBottomLeft(0.075f,0.00f);

		UITextInstance tutText =text1.addTextInstance(message, 0, 0, 1, 0, Color.white);

		tutText.parentUIObject = bgList[5];


		tutText.positionFromCenter(0, 0.06f);

		tutText.color = GlobalScript.creamColor;
		tutText.alignMode = UITextAlignMode.Left;
		(tutText as UITextInstance).UpdateShadowPosition();

		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			(tutText as UITextInstance).scale = new Vector3(1.5f,1.5f,1.5f);

		}
		(bgList[5] as UISprite).positionFromTop(0.07f + posYVar);
		Vector3 oldPos = bgList[5].localPosition;
		bgList[5].localPosition  += Vector3.up * 3000f;
		UIObject uiobject = bgList[5] as UIObject;
		uiobject.positionFromTo(1f, uiobject.localPosition, oldPos, Easing.Exponential.easeInOut);
		bgParent = bgList[5];

	}








	/// <summary>
	/// A freshly loaded prefab goes through startRoutine_Seven and gets the textOpti layout from
	/// CreateHintpopUpWithButton_SevenAndroid. A live popup gets the text1 layout from
	/// CreateHintpopUpWithButton_Seven at once. Both use bgList[6].
	/// </summary>
	public static void CreateHintpopUpWithButtonSeven(string message,  System.Action buttonAction = null)
	{

		if(instance == null)
		{
			GameObject tutPop = Instantiate(Resources.Load("TutorialPopUp")) as GameObject;
			tutPop.GetComponent<TutorialPopUps>().startRoutine_Seven(message,buttonAction);
		}
		else
		{
			instance.CreateHintpopUpWithButton_Seven(message,buttonAction);
		}
	}

	public void startRoutine_Seven(string message, System.Action buttonAction) 
	{
		StartCoroutine(createButtonPop_Seven(message, buttonAction));
	}

	IEnumerator createButtonPop_Seven(string message, System.Action buttonAction)
	{
		yield return null;

		CreateHintpopUpWithButton_SevenAndroid(message,buttonAction);
	}

	/// <summary>
	/// Shows the message on bgList[6], a full-width panel at the top, with three nudging arrow
	/// buttons and the tap-anywhere handler.
	/// </summary>
	public void CreateHintpopUpWithButton_SevenAndroid(string message, System.Action buttonAction)
	{
		Debug.Log(">> VALKYRIE 7 <<");

		// On the _iphone factors the panel is narrowed to 0.97 and stretched in height: 1.42 at
		// level 2 and 1.5 otherwise.
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			if(GlobalScript.level == 2)
			{
				bgList[6].localScale = new Vector3(0.97f,1.42f,1f);
			}
			else
			{
				bgList[6].localScale = new Vector3(0.97f,1.5f,1f);
			}
		}
		else
		{
			bgList[6].localScale = new Vector3(1f,1f,1f);
		}
		bgList[6].hidden = false;

		UISprite portrait = commonToolkit.addSprite("Colonel image.png",0,0);
		portrait.parentUIObject = bgList[6];
		portrait.positionFromBottomLeft(0.075f,0.00f);

		UITextInstance tutText;
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			// Wraps at five sevenths of the panel width, because width − width/3.5 leaves 2.5/3.5.
			// A 1136-pixel panel gives about 811.4 pixels.
			textOpti.lineWrapWidth = (bgList[6] as UISprite).width - (bgList[6] as UISprite).width/3.5f;
			tutText = (textOpti as UIText).addTextInstance(message, 0, 0, 1.4f, 0 , GlobalScript.creamColor , UITextAlignMode.Left , UITextVerticalAlignMode.Middle);
			tutText.parentUIObject = bgList[6];
			tutText.positionFromCenter(0f, 0.03f);
		}
		else
		{
			textOpti.lineWrapWidth = (bgList[6] as UISprite).width - (bgList[6] as UISprite).width/3.5f;

			if(SceneLoader.DEVICEFACTOR == "_ipad3")
			{
				tutText = (textOpti as UIText).addTextInstance(message, 0, 0, 1f, 0 , GlobalScript.creamColor , UITextAlignMode.Left , UITextVerticalAlignMode.Middle);
				tutText.parentUIObject = bgList[6];
				tutText.positionFromCenter(0f, 0f);
			}
			else
			{
				// Only this branch shrinks the portrait to 55%. It then re-parents and re-pins it,
				// so the bottom-left placement matches the new size.
				portrait.setSize(portrait.width * 0.55f , portrait.height * 0.55f);
				portrait.parentUIObject = bgList[6];
				portrait.positionFromBottomLeft(0.075f,0.00f);

				tutText = (textOpti as UIText).addTextInstance(message, 0, 0, 0.8f, 0 , GlobalScript.creamColor , UITextAlignMode.Left , UITextVerticalAlignMode.Middle);
				tutText.parentUIObject = bgList[6];
				tutText.positionFromCenter(0f, -0.02f);
			}
		}

		tutText.UpdateShadowPosition();
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			(bgList[6] as UISprite).positionFromTop(0.08f + posYVar);
		}
		else
		{
			(bgList[6] as UISprite).positionFromTop(0.09f + posYVar);
		}

		Vector3 oldPos = bgList[6].localPosition;
		bgList[6].localPosition  += Vector3.up * 3000f;
		UIObject uiobject = bgList[6] as UIObject;
		uiobject.positionFromTo(1f, uiobject.localPosition, oldPos, Easing.Exponential.easeInOut);
		nextAction = buttonAction;

		for(int i=0;i<upgradebutton.Length;i++)
		{
			upgradebutton[i] = UIButton.create(buttonToolkit, "right arrow button.png", "right arrow button pressed.png", 0, 0 , -3);
			upgradebutton[i].setSize(upgradebutton[i].width * 0.5f, upgradebutton[i].height * 0.5f);
			upgradebutton[i].parentUIObject = bgList[6];
			upgradebutton[i].positionFromRight(0.04f + (upgradebutton[i].width + 5) * i/(bgList[6] as UISprite).width);
		}
		_fullScreenButton.hidden = false;
		_fullScreenButton.onTouchUpInside += nextButtonPressed;

		if(HUD.instance)
		{
			_tapText.hidden = false;
		}

		StartCoroutine(movOfFrontArrow(true));
		bgParent = bgList[6];

	}

	/// <summary>
	/// Hides the previous bubble and resets the root scale before laying out bgList[6].
	/// </summary>
	public void CreateHintpopUpWithButton_Seven(string message, System.Action buttonAction)
	{
		this.transform.localScale = new Vector3(1.0f,1.0f,1.0f);

		if(bgParent != null)
		{
			bgParent.localScale = new Vector3(0,0,0);
			bgParent.hidden = true;
		}

		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			if(GlobalScript.level == 2)
			{
				bgList[6].localScale = new Vector3(0.97f,1.42f,1f);
			}
			else
			{
				bgList[6].localScale = new Vector3(0.97f,1.5f,1f);
			}
		}
		else
		{
			bgList[6].localScale = new Vector3(1f,1f,1f);
		}
		bgList[6].hidden = false;

		UISprite portrait =commonToolkit.addSprite("Colonel image.png",0,0);
		portrait.parentUIObject = bgList[6];
		portrait.positionFromBottomLeft(0.075f,0.00f);

		// The wrap is widened to 700 (scaled) for this message and set back to the 455 default
		// once the text is laid out.
		text1.lineWrapWidth = 700 * (Screen.width / 1024.0f);
		UITextInstance tutText =text1.addTextInstance(message, 0, 0, 1, 0, Color.white);

		tutText.parentUIObject = bgList[6];

		if(SceneLoader.DEVICEFACTOR == "_iphone4")
		{
			tutText.positionFromCenter(-0.14f, 0.02f);
		}
		else if(SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			tutText.positionFromCenter(-0.12f, 0.03f);
		}
		else
		{
			tutText.positionFromCenter(0f, 0.03f);
		}
		tutText.color = GlobalScript.creamColor;	
		tutText.alignMode = UITextAlignMode.Left;

		(tutText as UITextInstance).UpdateShadowPosition();

		text1.lineWrapWidth = 455 * (Screen.width / 1024.0f);

		// Both levels set the same 1.5 scale.
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			if(GlobalScript.level == 2)
			{
				(tutText as UITextInstance).scale = new Vector3(1.5f,1.5f,1.5f);
			}
			else
			{
				(tutText as UITextInstance).scale = new Vector3(1.5f,1.5f,1.5f);
			}
		}
		
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			(bgList[6] as UISprite).positionFromTop(0.08f + posYVar);
		}
		else
		{
			(bgList[6] as UISprite).positionFromTop(0.09f + posYVar);

		}



		Vector3 oldPos = bgList[6].localPosition;
		bgList[6].localPosition  += Vector3.up * 3000f;
		UIObject uiobject = bgList[6] as UIObject;
		uiobject.positionFromTo(1f, uiobject.localPosition, oldPos, Easing.Exponential.easeInOut);
		nextAction = buttonAction;

		for(int i=0;i<upgradebutton.Length;i++)
		{
			upgradebutton[i] = UIButton.create(buttonToolkit, "right arrow button.png", "right arrow button pressed.png", 0, 0 , -3);
			upgradebutton[i].setSize(upgradebutton[i].width * 0.5f, upgradebutton[i].height * 0.5f);
			upgradebutton[i].parentUIObject = bgList[6];
			upgradebutton[i].positionFromRight(0.04f + (upgradebutton[i].width + 5) * i/(bgList[6] as UISprite).width);
		}
		_fullScreenButton.hidden = false;
		_fullScreenButton.onTouchUpInside += nextButtonPressed;

		if(HUD.instance)
		{
			_tapText.hidden = false;
		}

		StartCoroutine(movOfFrontArrow(true));
		bgParent = bgList[6];

	}

	/// <summary>
	/// A fresh prefab gets the popup one frame later, after Start has built bgList. An existing
	/// instance gets it directly.
	/// </summary>
	public static void CreateHintpopUpInStarting(string message,  System.Action buttonAction = null)
	{

		if(instance == null)
		{
			GameObject tutPop = Instantiate(Resources.Load("TutorialPopUp")) as GameObject;
			TutorialPopUps pop = tutPop.GetComponent<TutorialPopUps>();
			pop.StartCoroutine(pop.runNextFrame(() => pop.CreateHintpopUpInStartingAndroid(message,buttonAction)));
		}
		else
		{
			instance.CreateHintpopUpInStartingAndroid(message,buttonAction);
		}

	}

	/// <summary>
	/// Shows the message on bgList[9] at the top over the dim overlay, with the nudging buttons and
	/// the tap handler.
	/// </summary>
	public void CreateHintpopUpInStartingAndroid(string message, System.Action buttonAction)
	{
		Debug.Log(">> CreateHintpopUpInStartingAndroid <<" + SceneLoader.DEVICEFACTOR);
		_isPointing = false;

		this.transform.localScale = new Vector3(1.0f,1.0f,1.0f);

		if(bgParent != null)
		{
			bgParent.localScale = new Vector3(0,0,0);
			bgParent.hidden = true;
		}


		// _iphone4 stretches only the width. The other three _iphone factors also stretch the
		// height by 1.2.
		if(SceneLoader.DEVICEFACTOR == "_iphone4")
		{
			bgList[9].localScale = new Vector3(1.18f,1f,1f);

		}
		else if(SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			bgList[9].localScale = new Vector3(1.18f,1.2f,1f);

		}
		else
		{
			bgList[9].localScale = new Vector3(1f,1f,1f);
		}
		bgList[9].hidden = false;

		UISprite portrait = commonToolkit.addSprite("Colonel image.png",0,0);
		portrait.parentUIObject = bgList[9];
		portrait.positionFromBottomLeft(0.075f,0.00f);

		BlackBg.hidden = false;

		UITextInstance tutText;

		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			textOpti.lineWrapWidth = (bgList[9] as UISprite).width - (bgList[9] as UISprite).width/3;
			tutText = (textOpti as UIText).addTextInstance(message, 0, 0, 1.4f, 0 ,GlobalScript.creamColor , UITextAlignMode.Left , UITextVerticalAlignMode.Middle);
		}
		else
		{
			textOpti.lineWrapWidth = (bgList[9] as UISprite).width - (bgList[9] as UISprite).width/3;

			tutText = (textOpti as UIText).addTextInstance(message, 0, 0, 1f, 0 ,GlobalScript.creamColor , UITextAlignMode.Left , UITextVerticalAlignMode.Middle);
		}
		tutText.parentUIObject = bgList[9];
		(tutText as UITextInstance).positionFromCenter(0f, 0.015f);

		(tutText as UITextInstance).UpdateShadowPosition();
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			(bgList[9] as UISprite).positionFromTopLeft(0.1f + posYVar, 0.05f);
		}
		else
		{
			(bgList[9] as UISprite).positionFromTop(0.1f + posYVar);
		}


		Vector3 oldPos = bgList[9].localPosition;
		bgList[9].localPosition  += Vector3.up * 3000f;
		UIObject uiobject = bgList[9] as UIObject;
		uiobject.positionFromTo(1f, uiobject.localPosition, oldPos, Easing.Exponential.easeInOut);
		nextAction = buttonAction;


		for(int i=0;i<upgradebutton.Length;i++)
		{
			upgradebutton[i] = UIButton.create(buttonToolkit, "right arrow button.png", "right arrow button pressed.png", 0, 0 , -3);
			upgradebutton[i].setSize(upgradebutton[i].width * 0.5f, upgradebutton[i].height * 0.5f);
			upgradebutton[i].parentUIObject = bgList[9];
			upgradebutton[i].positionFromRight(0.04f + (upgradebutton[i].width + 5) * i/(bgList[9] as UISprite).width);
		}
		_fullScreenButton.hidden = false;
		_fullScreenButton.onTouchUpInside += nextButtonPressed;

		// Unlike the other button popups, this one shows the tap line whether or not a HUD exists.
		_tapText.hidden = false;

		StartCoroutine(movOfFrontArrow(true));
		bgParent = bgList[9];

	}



	/// <summary>
	/// Same panel, overlay and tap handling as CreateHintpopUpInStartingAndroid, but drawn with
	/// text1, with shifted offsets on the _iphone factors.
	/// </summary>
	public void CreateHintpopUpInStarting_(string message, System.Action buttonAction)
	{
		_isPointing = false;

		this.transform.localScale = new Vector3(1.0f,1.0f,1.0f);

		if(bgParent != null)
		{
			bgParent.localScale = new Vector3(0,0,0);
			bgParent.hidden = true;
		}

		if(SceneLoader.DEVICEFACTOR == "_iphone4")
		{
			bgList[9].localScale = new Vector3(1.18f,1f,1f);
			Debug.Log("ENTERED");

		}
		else if(SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			bgList[9].localScale = new Vector3(1.18f,1.2f,1f);			

		}
		else
		{
			bgList[9].localScale = new Vector3(1f,1f,1f);
		}
		bgList[9].hidden = false;

		UISprite portrait = commonToolkit.addSprite("Colonel image.png",0,0);
		portrait.parentUIObject = bgList[9];
		portrait.positionFromBottomLeft(0.075f,0.00f);

		BlackBg.hidden = false;

		UITextInstance tutText = text1.addTextInstance(message, 0, 0, 1, 0, Color.white);
		tutText.parentUIObject = bgList[9];
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			tutText.positionFromCenter(-0.12f, -0.03f);
		}
		else
		{
			tutText.positionFromCenter(0f, 0.015f);
		}

		tutText.color = GlobalScript.creamColor;
		tutText.alignMode = UITextAlignMode.Left;

		(tutText as UITextInstance).UpdateShadowPosition();
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			(tutText as UITextInstance).scale = new Vector3(1.5f,1.5f,1.5f);
		}

		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			(bgList[9] as UISprite).positionFromTopLeft(0.1f + posYVar, 0.05f);
		}
		else
		{
			(bgList[9] as UISprite).positionFromTop(0.1f + posYVar);
		}

		Vector3 oldPos = bgList[9].localPosition;
		bgList[9].localPosition  += Vector3.up * 3000f;
		UIObject uiobject = bgList[9] as UIObject;
		uiobject.positionFromTo(1f, uiobject.localPosition, oldPos, Easing.Exponential.easeInOut);
		nextAction = buttonAction;


		for(int i=0;i<upgradebutton.Length;i++)
		{
			upgradebutton[i] = UIButton.create(buttonToolkit, "right arrow button.png", "right arrow button pressed.png", 0, 0 , -3);
			upgradebutton[i].setSize(upgradebutton[i].width * 0.5f, upgradebutton[i].height * 0.5f);
			upgradebutton[i].parentUIObject = bgList[9];
			upgradebutton[i].positionFromRight(0.04f + (upgradebutton[i].width + 5) * i/(bgList[9] as UISprite).width);
		}
		_fullScreenButton.hidden = false;
		_fullScreenButton.onTouchUpInside += nextButtonPressed;

		_tapText.hidden = false;

		StartCoroutine(movOfFrontArrow(true));
		bgParent = bgList[9];

	}




	/// <summary>
	/// A freshly loaded prefab goes through startRoutine_Seven and so gets the bgList[6] layout. A
	/// live popup gets the bgList[7] menu layout at once.
	/// </summary>
	public static void CreateHintpopUpFullForMenu(string message,  System.Action buttonAction = null)
	{
		if(instance == null)
		{
			GameObject tutPop = Instantiate(Resources.Load("TutorialPopUp")) as GameObject;
			tutPop.GetComponent<TutorialPopUps>().startRoutine_Seven(message,buttonAction);
		}
		else
		{
			instance.CreateHintpopUpFullForMenu_Android(message,buttonAction);
		}
	}

	/// <summary>
	/// Shows the message on full-width bgList[7] pinned to the bottom, with nudging buttons and the
	/// tap handler but no overlay or tap line.
	/// </summary>
	public void CreateHintpopUpFullForMenu_Android(string message, System.Action buttonAction)
	{
		Debug.Log(">> VALKYRIE <<");
		_isPointing = false;

		this.transform.localScale = new Vector3(1.0f,1.0f,1.0f);

		if(bgParent != null)
		{
			bgParent.localScale = new Vector3(0,0,0);
			bgParent.hidden = true;
		}

		// At level 6 the panel keeps scale 1 on every device; otherwise the _iphone factors get
		// 1.5 height.
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			if(GlobalScript.level == 6)
			{
				bgList[7].localScale = new Vector3(1f,1f,1f);
			}
			else
			{
				bgList[7].localScale = new Vector3(1f,1.5f,1f);
			}
		}
		else
		{
			bgList[7].localScale = new Vector3(1f,1f,1f);
		}
		bgList[7].hidden = false;

		UISprite portrait = commonToolkit.addSprite("Colonel image.png",0,0);
		portrait.parentUIObject = bgList[7];
		portrait.positionFromBottomLeft(0.075f,0.00f);


		UITextInstance tutText;

		// _iphone6p wraps at five sevenths of the panel width with text scale 1.35. Screens
		// narrower than 960 use 1.24, and the rest use two thirds of the width with scale 1.4.
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6" )
		{
			if(SceneLoader.DEVICEFACTOR == "_iphone6p")
			{
				textOpti.lineWrapWidth = (bgList[7] as UISprite).width - (bgList[7] as UISprite).width/3.5f;
				tutText = (textOpti as UIText).addTextInstance(message, 0, 0, 1.35f, -1, GlobalScript.creamColor , UITextAlignMode.Left ,  UITextVerticalAlignMode.Middle);
				tutText.parentUIObject = bgList[7];
				tutText.positionFromCenter(0f, 0.015f);
			}
			else if(UnityEngine.Screen.width < 960)
			{
				textOpti.lineWrapWidth = (bgList[7] as UISprite).width - (bgList[7] as UISprite).width/3;
				tutText = (textOpti as UIText).addTextInstance(message, 0, 0, 1.24f, -1, GlobalScript.creamColor , UITextAlignMode.Left ,  UITextVerticalAlignMode.Middle);
				tutText.parentUIObject = bgList[7];
				tutText.positionFromCenter(0f, 0.03f);
			}
			else
			{
				textOpti.lineWrapWidth = (bgList[7] as UISprite).width - (bgList[7] as UISprite).width/3;
				tutText = (textOpti as UIText).addTextInstance(message, 0, 0, 1.4f, -1, GlobalScript.creamColor , UITextAlignMode.Left ,  UITextVerticalAlignMode.Middle);
				tutText.parentUIObject = bgList[7];
				tutText.positionFromCenter(0f, 0.03f);
			}
		}
		else
		{
			textOpti.lineWrapWidth = (bgList[7] as UISprite).width - (bgList[7] as UISprite).width/3;
			tutText = (textOpti as UIText).addTextInstance(message, 0, 0, 1f, -1, GlobalScript.creamColor , UITextAlignMode.Left ,  UITextVerticalAlignMode.Middle);
			tutText.parentUIObject = bgList[7];
			tutText.positionFromCenter(0f, 0.03f);
		}

		// The shadow position is refreshed only when the instance has a shadow.
		if(tutText._Shadow != null)
		{
			(tutText as UITextInstance).UpdateShadowPosition();
		}

		(bgList[7] as UISprite).positionFromBottom(0f);

		Vector3 oldPos = bgList[7].localPosition;
		bgList[7].localPosition  += Vector3.up * 3000f;
		UIObject uiobject = bgList[7] as UIObject;
		// This panel eases out instead of in and out, so it slows only as it reaches the bottom.
		uiobject.positionFromTo(1f, uiobject.localPosition, oldPos, Easing.Exponential.easeOut);
		nextAction = buttonAction;

		// Old buttons are destroyed before new ones are created, so each of the three slots holds
		// only the current button.
		for(int i=0;i<upgradebutton.Length;i++)
		{
			if(upgradebutton[i] != null)
			{
				upgradebutton[i].destroy();
			}
			upgradebutton[i] = UIButton.create(buttonToolkit, "right arrow button.png", "right arrow button pressed.png", 0, 0 , -3);
			upgradebutton[i].setSize(upgradebutton[i].width * 0.5f, upgradebutton[i].height * 0.5f);
			upgradebutton[i].parentUIObject = bgList[7];

			// The smaller _iphone factors, and _iphone6p screens at least 2000 pixels wide, start
			// the buttons 0.02 from the right; all others start them at 0.04.
			if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5")
			{
				upgradebutton[i].positionFromRight(0.02f + (upgradebutton[i].width + 5) * i/(bgList[7] as UISprite).width);
			}
			else if(SceneLoader.DEVICEFACTOR == "_iphone6p" && UnityEngine.Screen.width >= 2000)
			{
				upgradebutton[i].positionFromRight(0.02f + (upgradebutton[i].width + 5) * i/(bgList[7] as UISprite).width);
			}
			else
			{
				upgradebutton[i].positionFromRight(0.04f + (upgradebutton[i].width + 5) * i/(bgList[7] as UISprite).width);

			}	
		}
		_fullScreenButton.hidden = false;
		_fullScreenButton.onTouchUpInside += nextButtonPressed;
	
		StartCoroutine(movOfFrontArrow(true));
		bgParent = bgList[7];

	}

	/// <summary>
	/// Same panel and button handling as CreateHintpopUpFullForMenu_Android, but drawn with text1
	/// and a temporary 700 wrap.
	/// </summary>
	public void CreateHintpopUpFullForMenu_(string message, System.Action buttonAction)
	{
		_isPointing = false;

		this.transform.localScale = new Vector3(1.0f,1.0f,1.0f);

		if(bgParent != null)
		{
			bgParent.localScale = new Vector3(0,0,0);
			bgParent.hidden = true;
		}

		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{			
			if(GlobalScript.level == 6)
			{
				bgList[7].localScale = new Vector3(1f,1f,1f);
			}
			else
			{
				bgList[7].localScale = new Vector3(1f,1.5f,1f);
			}
		}
		else
		{
			bgList[7].localScale = new Vector3(1f,1f,1f);

		}
		bgList[7].hidden = false;

		UISprite portrait = commonToolkit.addSprite("Colonel image.png",0,0);
		portrait.parentUIObject = bgList[7];
		portrait.positionFromBottomLeft(0.075f,0.00f);

		text1.lineWrapWidth = 700 * (Screen.width / 1024.0f);
		UITextInstance tutText = text1.addTextInstance(message, 0, 0, 1, -1);

		tutText.parentUIObject = bgList[7];
		// && binds tighter than ||, so this reads _iphone4 or _iphone5 or (_iphone6p narrower than
		// 2000). Every iPhone branch gives −0.06 at level 6 and −0.13 otherwise.
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" && UnityEngine.Screen.width < 2000)
		{
			if(GlobalScript.level == 6)
			{
				tutText.positionFromCenter(-0.06f, 0.01f);
			}
			else
			{
				tutText.positionFromCenter(-0.13f, 0.01f);
			}
		}
		else if(SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			if(GlobalScript.level == 6)
			{
				tutText.positionFromCenter(-0.06f, 0.01f);
			}
			else
			{
				tutText.positionFromCenter(-0.13f, 0.01f);
			}
		}
		else if(SceneLoader.DEVICEFACTOR == "_iphone6p" && UnityEngine.Screen.width >= 2000)
		{
			if(GlobalScript.level == 6)
			{
				tutText.positionFromCenter(-0.06f, 0.01f);
			}
			else
			{
				tutText.positionFromCenter(-0.13f, 0.01f);
			}
		}
		else
		{
			tutText.positionFromCenter(0f, 0.015f);
		}
		tutText.color = GlobalScript.creamColor;
		tutText.alignMode = UITextAlignMode.Left;
		if((tutText as UITextInstance)._Shadow != null)
		{
			(tutText as UITextInstance).UpdateShadowPosition();
		}

		// _iphone4 and _iphone5 draw the text at 1.5 scale, and _iphone6p and _iphone6 at 1.4.
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" )
		{			
			(tutText as UITextInstance).scale = new Vector3(1.5f,1.5f,1.5f);
		}
		else if(SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			(tutText as UITextInstance).scale = new Vector3(1.4f,1.4f,1.4f);
		}
	
		text1.lineWrapWidth = 455 * (Screen.width / 1024.0f);

		(bgList[7] as UISprite).positionFromBottom(0f);

		Vector3 oldPos = bgList[7].localPosition;
		bgList[7].localPosition  += Vector3.up * 3000f;
		UIObject uiobject = bgList[7] as UIObject;
		uiobject.positionFromTo(1f, uiobject.localPosition, oldPos, Easing.Exponential.easeOut);
		nextAction = buttonAction;

		for(int i=0;i<upgradebutton.Length;i++)
		{
			if(upgradebutton[i] != null)
			{
				upgradebutton[i].destroy();
			}
			upgradebutton[i] = UIButton.create(buttonToolkit, "right arrow button.png", "right arrow button pressed.png", 0, 0 , -3);
			upgradebutton[i].setSize(upgradebutton[i].width * 0.5f, upgradebutton[i].height * 0.5f);
			upgradebutton[i].parentUIObject = bgList[7];

			if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5")
			{
				upgradebutton[i].positionFromRight(0.02f + (upgradebutton[i].width + 5) * i/(bgList[7] as UISprite).width);
			}
			else if(SceneLoader.DEVICEFACTOR == "_iphone6p" && UnityEngine.Screen.width >= 2000)
			{
				upgradebutton[i].positionFromRight(0.02f + (upgradebutton[i].width + 5) * i/(bgList[7] as UISprite).width);
			}
			else
			{
				upgradebutton[i].positionFromRight(0.04f + (upgradebutton[i].width + 5) * i/(bgList[7] as UISprite).width);

			}	
		}
		_fullScreenButton.hidden = false;
		_fullScreenButton.onTouchUpInside += nextButtonPressed;

		StartCoroutine(movOfFrontArrow(true));
		bgParent = bgList[7];

	}




	/// <summary>
	/// A fresh prefab is routed through startRoutine_Seven, as in CreateHintpopUpFullForMenu. A
	/// live popup gets the bgList[8] layout.
	/// </summary>
	public static void CreateHintpopUpFullForMenu2(string message,  System.Action buttonAction = null)
	{
		if(instance == null)
		{
			GameObject tutPop = Instantiate(Resources.Load("TutorialPopUp")) as GameObject;
			tutPop.GetComponent<TutorialPopUps>().startRoutine_Seven(message,buttonAction);
		}
		else
		{
			instance.CreateHintpopUpFullForMenu2_Android(message,buttonAction);
		}
	}

	/// <summary>
	/// Shows the message on bgList[8] at fixed scale 1, pinned to the bottom, with text wrapped at
	/// two thirds of the panel width plus the nudging buttons and tap handler.
	/// </summary>
	public void CreateHintpopUpFullForMenu2_Android(string message, System.Action buttonAction)
	{
		_isPointing = false;

		this.transform.localScale = new Vector3(1.0f,1.0f,1.0f);

		if(bgParent != null)
		{
			bgParent.localScale = new Vector3(0,0,0);
			bgParent.hidden = true;
		}

		bgList[8].localScale = new Vector3(1f,1f,1f);

		bgList[8].hidden = false;

		UISprite portrait = commonToolkit.addSprite("Colonel image.png",0,0);
		portrait.parentUIObject = bgList[8];
		portrait.positionFromBottomLeft(0.075f,0.00f);

		UITextInstance tutText;

		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{		
			textOpti.lineWrapWidth = (bgList[8] as UISprite).width - (bgList[8] as UISprite).width/3;
			tutText = (textOpti as UIText).addTextInstance(message, 0, 0, 1.4f, -1, GlobalScript.creamColor , UITextAlignMode.Left ,  UITextVerticalAlignMode.Middle);
		}
		else
		{
			textOpti.lineWrapWidth = (bgList[8] as UISprite).width - (bgList[8] as UISprite).width/3;
			tutText = (textOpti as UIText).addTextInstance(message, 0, 0, 1f, -1, GlobalScript.creamColor , UITextAlignMode.Left ,  UITextVerticalAlignMode.Middle);
		}
		tutText.parentUIObject = bgList[8];
		(tutText as UITextInstance).positionFromCenter(0f, -0.015f);
		(bgList[8] as UISprite).positionFromBottom(0f);
		(tutText as UITextInstance).UpdateShadowPosition();

		Vector3 oldPos = bgList[8].localPosition;
		bgList[8].localPosition  += Vector3.up * 3000f;
		UIObject uiobject = bgList[8] as UIObject;
		uiobject.positionFromTo(1f, uiobject.localPosition, oldPos, Easing.Exponential.easeOut);
		nextAction = buttonAction;

		for(int i=0;i<upgradebutton.Length;i++)
		{
			if(upgradebutton[i] != null)
			{
				upgradebutton[i].destroy();
			}
			upgradebutton[i] = UIButton.create(buttonToolkit, "right arrow button.png", "right arrow button pressed.png", 0, 0 , -3);
			upgradebutton[i].setSize(upgradebutton[i].width * 0.5f, upgradebutton[i].height * 0.5f);
			upgradebutton[i].parentUIObject = bgList[8];
			upgradebutton[i].positionFromRight(0.04f + (upgradebutton[i].width + 5) * i/(bgList[8] as UISprite).width);
		}
		_fullScreenButton.hidden = false;
		_fullScreenButton.onTouchUpInside += nextButtonPressed;

		StartCoroutine(movOfFrontArrow(true));
		bgParent = bgList[8];

	}

	/// <summary>
	/// Same panel as CreateHintpopUpFullForMenu2_Android, drawn with text1 and a temporary 700
	/// wrap. It also shows the tap line when a HUD exists.
	/// </summary>
	public void CreateHintpopUpFullForMenu2_(string message, System.Action buttonAction)
	{
		_isPointing = false;

		this.transform.localScale = new Vector3(1.0f,1.0f,1.0f);

		if(bgParent != null)
		{
			bgParent.localScale = new Vector3(0,0,0);
			bgParent.hidden = true;
		}

		bgList[8].localScale = new Vector3(1f,1f,1f);

		bgList[8].hidden = false;

		UISprite portrait =commonToolkit.addSprite("Colonel image.png",0,0);
		portrait.parentUIObject = bgList[8];
		portrait.positionFromBottomLeft(0.075f,0.00f);


		text1.lineWrapWidth = 700 * (Screen.width / 1024.0f);
		UITextInstance tutText =text1.addTextInstance(message, 0, 0 , 1, - 1);
		tutText.parentUIObject = bgList[8];

		// Offsets depend on device factor and level. On _iphone6p, 2000 pixels of screen width
		// splits the two branches, and only the wide branch uses (0, 0) at level 6.
		if(SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			if(GlobalScript.level == 6)
			{
				tutText.positionFromCenter(-0.05f, -0.01f);
			}
			else
			{
				tutText.positionFromCenter(-0.05f, -0.05f);
			}
		}
		else if(SceneLoader.DEVICEFACTOR == "_iphone6p" && UnityEngine.Screen.width < 2000)
		{
			if(GlobalScript.level == 6)
			{
				tutText.positionFromCenter(-0.1f, 0.01f);
			}
			else
			{
				tutText.positionFromCenter(-0.05f, -0.05f);
			}
		}
		else if(SceneLoader.DEVICEFACTOR == "_iphone4")
		{
			if(GlobalScript.level == 6)
			{
				tutText.positionFromCenter(-0.1f, 0.01f);
			}
			else
			{
				tutText.positionFromCenter(-0.05f, -0.05f);
			}
		}
		else if(SceneLoader.DEVICEFACTOR == "_iphone6p" && UnityEngine.Screen.width >= 2000)
		{
			if(GlobalScript.level == 6)
			{
				tutText.positionFromCenter(0f, 0f);
			}
			else
			{
				tutText.positionFromCenter(-0.05f, -0.05f);
			}
		}
		else
		{
			tutText.positionFromCenter(0f, -0.015f);
		}
		tutText.color = GlobalScript.creamColor;
		tutText.alignMode = UITextAlignMode.Left;

		(tutText as UITextInstance).UpdateShadowPosition();

		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" )
		{			
			(tutText as UITextInstance).scale = new Vector3(1.5f,1.5f,1.5f);
		}
		else if(SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			(tutText as UITextInstance).scale = new Vector3(1.5f,1.5f,1.5f);
		}

		text1.lineWrapWidth = 455 * (Screen.width / 1024.0f);

		(bgList[8] as UISprite).positionFromBottom(0f);

		Vector3 oldPos = bgList[8].localPosition;
		bgList[8].localPosition  += Vector3.up * 3000f;
		UIObject uiobject = bgList[8] as UIObject;
		uiobject.positionFromTo(1f, uiobject.localPosition, oldPos, Easing.Exponential.easeOut);
		nextAction = buttonAction;

		for(int i=0;i<upgradebutton.Length;i++)
		{
			if(upgradebutton[i] != null)
			{
				upgradebutton[i].destroy();
			}
			upgradebutton[i] = UIButton.create(buttonToolkit, "right arrow button.png", "right arrow button pressed.png", 0, 0 , -3);
			upgradebutton[i].setSize(upgradebutton[i].width * 0.5f, upgradebutton[i].height * 0.5f);
			upgradebutton[i].parentUIObject = bgList[8];
			upgradebutton[i].positionFromRight(0.04f + (upgradebutton[i].width + 5) * i/(bgList[8] as UISprite).width);
		}
		_fullScreenButton.hidden = false;
		_fullScreenButton.onTouchUpInside += nextButtonPressed;

		if(HUD.instance)
		{
			_tapText.hidden = false;
		}

		StartCoroutine(movOfFrontArrow(true));
		bgParent = bgList[8];

	}

	/// <summary>
	/// A fresh prefab gets the lung-loss popup one frame later through runNextFrame; a live popup
	/// gets it at once.
	/// </summary>
	public static void CreateHintpopForLungLoss(string message)
	{
		if(instance == null)
		{
			GameObject tutPop = Instantiate(Resources.Load("TutorialPopUp")) as GameObject;
			TutorialPopUps pop = tutPop.GetComponent<TutorialPopUps>();
			pop.StartCoroutine(pop.runNextFrame(() => pop.CreateHintpopForLungLoss_Android(message)));
		}
		else
		{
			instance.CreateHintpopForLungLoss_Android(message);			
		}

	}

	/// <summary>
	/// Adds a retry button to the win screen, then shows the message on bgList[3] in mid-screen
	/// over the overlay, with the leftanim arrow. WonSinglePlayer.instance must exist before this
	/// runs.
	/// </summary>
	public void CreateHintpopForLungLoss_Android(string message)
	{
		CreateRetryButton();
		_isPointing = false;

		this.transform.localScale = new Vector3(1.0f,1.0f,1.0f);

		if(bgParent != null)
		{
			bgParent.localScale = new Vector3(0,0,0);
			bgParent.hidden = true;
		}


		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			bgList[3].localScale = new Vector3(1.18f,1f,1f);

		}
		else
		{
			bgList[3].localScale = new Vector3(1f,1f,1f);
		}
		bgList[3].hidden = false;
		BlackBg.hidden = false;

		UISprite portrait = commonToolkit.addSprite("Colonel image.png",0,0);
		portrait.parentUIObject = bgList[3];
		portrait.positionFromBottomLeft(0.075f,0.00f);

		UITextInstance tutText;

		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			textOpti.lineWrapWidth = (bgList[3] as UISprite).width - (bgList[3] as UISprite).width/3;
			tutText = text1.addTextInstance(message, 0, 0, 1.4f, -2 ,GlobalScript.creamColor , UITextAlignMode.Left , UITextVerticalAlignMode.Middle);
		}
		else
		{
			textOpti.lineWrapWidth = (bgList[3] as UISprite).width - (bgList[3] as UISprite).width/3;

			tutText = text1.addTextInstance(message, 0, 0, 1f, -2 , GlobalScript.creamColor , UITextAlignMode.Left , UITextVerticalAlignMode.Middle);
		}
		tutText.parentUIObject = bgList[3];
		(tutText as UITextInstance).positionFromCenter(0f, 0.03f);

		(tutText as UITextInstance).UpdateShadowPosition();
		// The top offset is 0.37 on _iphone4 and _iphone5, 0.32 on _iphone6 and _iphone6p and 0.42
		// elsewhere, each plus posYVar.
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5")
		{
			(bgList[3] as UISprite).positionFromTop(0.37f + posYVar, 0.07f);
		}
		else if(SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			(bgList[3] as UISprite).positionFromTop(0.32f + posYVar, 0.07f);
		}
		else
		{
			(bgList[3] as UISprite).positionFromTop(0.42f + posYVar, 0.07f);
		}


		Vector3 oldPos = bgList[3].localPosition;
		bgList[3].localPosition  += Vector3.up * 3000f;
		UIObject uiobject = bgList[3] as UIObject;
		uiobject.positionFromTo(1f, uiobject.localPosition, oldPos, Easing.Exponential.easeInOut);
		bgParent = bgList[3];

		// showArrowAnimation clears this flag and sets it again around making the new arrow.
		_isPointing = true;
		showArrowAnimation (true);


	}


	/// <summary>
	/// Same as CreateHintpopForLungLoss_Android but drawn with text1, whose wrap is set to 500
	/// (scaled) for this message and then back to 455.
	/// </summary>
	public void CreateHintpopForLungLoss_(string message)
	{
		CreateRetryButton();
		_isPointing = false;

		this.transform.localScale = new Vector3(1.0f,1.0f,1.0f);

		if(bgParent != null)
		{
			bgParent.localScale = new Vector3(0,0,0);
			bgParent.hidden = true;
		}

		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			bgList[3].localScale = new Vector3(1.18f,1f,1f);

		}
		else
		{
			bgList[3].localScale = new Vector3(1f,1f,1f);
		}
		bgList[3].hidden = false;
		BlackBg.hidden = false;

		UISprite portrait = commonToolkit.addSprite("Colonel image.png",0,0);
		portrait.parentUIObject = bgList[3];
		portrait.positionFromBottomLeft(0.075f,0.00f);

		text1.lineWrapWidth = 500 * (Screen.width / 1024.0f);
		UITextInstance tutText =text1.addTextInstance(message, 0, 0, 1 , -2, Color.white);
		tutText.parentUIObject = bgList[3];
		tutText.alignMode = UITextAlignMode.Left;
		tutText.positionFromCenter(0, 0.03f); 

		tutText.color = GlobalScript.creamColor;

		(tutText as UITextInstance).UpdateShadowPosition();
		text1.lineWrapWidth = 455 * (Screen.width / 1024.0f);
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" )
		{
			(tutText as UITextInstance).scale = new Vector3(1.5f,1.5f,1.5f);
			(bgList[3] as UISprite).positionFromTop(0.37f + posYVar, 0.07f);
		}
		else if(SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			(tutText as UITextInstance).scale = new Vector3(1.5f,1.5f,1.5f);
			(bgList[3] as UISprite).positionFromTop(0.32f + posYVar, 0.07f);
		}
		else
		{
			(bgList[3] as UISprite).positionFromTop(0.42f + posYVar, 0.07f);

		}

		Vector3 oldPos = bgList[3].localPosition;
		bgList[3].localPosition  += Vector3.up * 3000f;
		UIObject uiobject = bgList[3] as UIObject;
		uiobject.positionFromTo(1f, uiobject.localPosition, oldPos, Easing.Exponential.easeInOut);
		bgParent = bgList[3];
		_isPointing = true;
		showArrowAnimation (true);

	}

	/// <summary>
	/// Adds a button with a "RETRY" label and icon inside WonSinglePlayer.instance.retry. No
	/// reference to it is kept here, so each call adds another button that this class never
	/// removes.
	/// </summary>
	private void CreateRetryButton()
	{
		UIButton tempButton = UIButton.create(buttonToolkit, "Swap button.png", "Swap button.png", 0, 0 , -1);
		tempButton.parentUIObject = WonSinglePlayer.instance.retry;
		tempButton.showScaleAnim = true;
		tempButton.positionCenter();

		UITextInstance text = text3.addTextInstance("RETRY", 0, 0, 1, -1);
		text.parentUIObject = tempButton;
		text.positionFromLeft(0.26f);
		text.color = GlobalScript.creamColor;

		UISprite tempImage = commonToolkit.addSprite("Retry icon.png", 0, 0 , -2);
		tempImage.color = GlobalScript.creamColor;
		tempImage.parentUIObject = tempButton;
		// Pinned first and resized after, so the corner offset is computed from the full-size
		// icon.
		tempImage.positionFromBottomRight(0.05f, 0.1f);
		tempImage.setSize(tempImage.width * 0.7f , tempImage.height * 0.7f);

	}

	/// <summary>
	/// Nudges the three buttons 5 units right over 0.3 s, then 5 units left over 0.3 s, repeating.
	/// scaling is not changed inside the loop, so it runs until the coroutine ends with its object.
	/// </summary>
	IEnumerator movOfFrontArrow(bool scaling)
	{
		// Waiting one frame lets the buttons created in the same call settle before the first
		// tween reads their positions.
		yield return null;
		while(scaling)
		{
			for(int i=0;i<upgradebutton.Length;i++)
			{
				(upgradebutton[i] as UIObject).positionFromTo(0.3f, upgradebutton[i].localPosition , new Vector3((upgradebutton[i] as UIObject).localPosition.x + 5, (upgradebutton[i] as UIObject).localPosition.y , (upgradebutton[i] as UIObject).localPosition.z), Easing.Linear.easeInOut);
			}

			yield return new WaitForSeconds(0.3f);

			for(int i=0;i<upgradebutton.Length;i++)
			{
				(upgradebutton[i] as UIObject).positionFromTo(0.3f, upgradebutton[i].localPosition , new Vector3((upgradebutton[i] as UIObject).localPosition.x - 5, (upgradebutton[i] as UIObject).localPosition.y , (upgradebutton[i] as UIObject).localPosition.z), Easing.Linear.easeInOut);
			}
			yield return new WaitForSeconds(0.3f);

		}
	}


	/// <summary>
	/// Handles the tap that dismisses a button popup.
	/// </summary>
	void nextButtonPressed(UIButton sender)
	{
		_fullScreenButton.onTouchUpInside -= nextButtonPressed;
		// A hidden button means the dismiss has already started, so the tap is ignored after its
		// handler is removed.
		if(_fullScreenButton.hidden)
		{
			return;
		}
		for(int i=0;i<upgradebutton.Length;i++)
		{
			upgradebutton[i].setSpriteImage("right arrow button pressed.png");

		}

		// Turns off the outside-touch mode that Update keeps forcing while popup 13 is flagged.
		if(TutorialSteps.instance.isPopup13)
		{
			UpperHeader.instance.commonToolkit.useOutsideTouchControl = false;
			TutorialSteps.instance.isPopup13 = false;
		}

		StartCoroutine(NextPressed());
		ads.Play();

	}

	/// <summary>
	/// Dismisses the popup in timed steps: about 0.3 s, then 0.2 s (0.25 s more when black exists),
	/// before nextAction runs.
	/// </summary>
	IEnumerator NextPressed()
	{
		// Hiding the full-screen button first makes any further tap bail out in nextButtonPressed.
		_tapText.hidden = true;

		_fullScreenButton.hidden = true;
		yield return new WaitForSeconds(0.3f);
		for(int i=0;i<upgradebutton.Length;i++)
		{
			upgradebutton[i].setSpriteImage("right arrow button pressed.png");

		}

		BlackBg.hidden = true;



		if(black != null)
		{
			(backGround as UIObject).positionFromTo(0.7f, backGround.localPosition, backGround.localPosition + Vector3.up * 3000f, Easing.Exponential.easeInOut);
			(black as UIObject).alphaTo(0.5f, 0.1f, Easing.Exponential.easeOut);
			yield return new WaitForSeconds(0.25f);
		}

		// Other levels keep this object and only collapse its root to scale 0; the next builder
		// sets scale 1 again.
		if(GlobalScript.level != 6)
		{
			instance.transform.localScale = new Vector3(0.0f,0.0f,0.0f);
		}

		yield return new WaitForSeconds(0.2f);

		// At level 6 the whole object is destroyed. OnDestroy clears instance, so the next static
		// call loads a fresh prefab. No yield lies between the destroy and the callback below, so
		// nextAction still runs in this step.
		if(GlobalScript.level == 6)
		{

			if(scaleUp != null){
				scaleUp.running = false;
			}
			if(scaleDown != null){
				scaleDown.running = false;
			}
			DestroyImmediate(gameObject);
		}

		if(nextAction != null)
		{
			nextAction();
		}

	}

	/// <summary>
	/// Creates a fresh arrow on bgParent and starts its pulse. The first true flag, in the order
	/// leftanim, duck, fire, zoom, chooses the rotation and placement; with none set, the arrow
	/// keeps its default spot and rotation.
	/// </summary>
	public void showArrowAnimation(bool leftanim = false, bool duck = false, bool fire = false, bool zoom = false) {		
		// Cleared first, and the loop counter advanced, so the old startPointing loop ends. The old
		// loop may still run one more tween on the destroyed arrow before it notices.
		_isPointing = false;
		pointingId++;
		if(scaleUp != null){
			scaleUp.running = false;
		}
		if(scaleDown != null){
			scaleDown.running = false;
		}

		if(arrow != null){
			arrow.destroy();
		}

		// Parenting to bgParent makes the placements below relative to the current panel, so
		// bgParent must already be the new panel.
		arrow = commonToolkit.addSprite("arrow 3.png",0,0);
		arrow.parentUIObject = bgParent;

		if(leftanim){
			Debug.Log(">> Arrow for leftAnim <<");
			arrow.eulerAngles = new Vector3(0,0,-90);
			// leftanim turns the arrow −90° and places it 1.2 from the top, which is below the
			// panel's own height.
			arrow.positionFromTopLeft(1.2f, 0.1f);
			arrow.autoRefreshPositionOnScaling = false;
		}
		else if(duck)
		{
			
			Debug.Log(">> Arrow for DUCK <<");
			arrow.eulerAngles = new Vector3(0,0,-180);
			// At level 5 the duck arrow sits almost on the panel's left edge (−0.005); other
			// levels place it 0.085 further out.
			if(GlobalScript.level == 5)
			{
				arrow.positionFromLeft(0.6f, -0.005f);
			}
			else
			{
				arrow.positionFromLeft(0.6f, -0.085f);
			}

			arrow.autoRefreshPositionOnScaling = false;
		}
		else if(fire)
		{
			
			Debug.Log(">> Arrow for FIRE <<");
			arrow.eulerAngles = new Vector3(0,0,0);

			if(SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone4")
			{
				arrow.positionFromCenter(0f, 0.58f);
			}
			else
			{
				arrow.positionFromCenter(0f, 0.65f);
			}
			arrow.autoRefreshPositionOnScaling = false;
		}
		else if(zoom){
			
			Debug.Log(">> Arrow for ZOOM <<");
			// zoom shrinks the arrow to 40% and turns it 90°.
			arrow.positionFromBottomLeft(0.75f, 0.1f);
			arrow.setSize(arrow.width * 0.4f , arrow.height * 0.4f);
			arrow.eulerAngles = new Vector3(0,0,90);
			arrow.autoRefreshPositionOnScaling = false;

		}

		// Recorded from the final size of the arrow.
		arrowW = arrow.width * 0.8f; 
		arrowH = arrow.height;

		_isPointing = true;
		// showArrowAnimation has already advanced pointingId, so this loop captures the latest id
		// and any older loop stops at its next check.
		StartCoroutine(startPointing(arrow, 1)); 
		}



		/// <summary>
		/// Pulses the arrow's width: x scale grows by 0.2 over speed seconds, then shrinks by 0.2.
		/// From x = 1 at speed 0.5 it goes to 1.2 and back to 1 each second. It runs while
		/// _isPointing is true and no newer loop has started.
		/// </summary>
		IEnumerator startPointing(UISprite arrow, int dir) 
		{
			// Captured before the first yield, while StartCoroutine is still running in the
			// caller, so it matches the id the caller just set.
			int id = pointingId;
			// The one-frame wait lets the arrow's placement settle before the first tween reads
			// its scale.
			yield return null;
			while(_isPointing && id == pointingId)
			{
				scaleUp = null;
				if(arrow != null)
				{
					// Each tween starts from the current scale, so a grow or shrink still under
					// way shifts where the next one begins.
					scaleUp = (arrow as UIObject).scaleFromTo(speed, arrow.scale, new Vector3(arrow.scale.x + 0.2f, arrow.scale.y, arrow.scale.z),  Easing.Linear.easeOut);
				}
				yield return new WaitForSeconds(speed);
				scaleDown = null; 
				if(arrow != null)
				{
					scaleDown = (arrow as UIObject).scaleFromTo(speed, arrow.scale, new Vector3(arrow.scale.x - 0.2f, arrow.scale.y, arrow.scale.z), Easing.Linear.easeOut);
				}
				yield return new WaitForSeconds(speed);
			}
		}

		/// <summary>
		/// Hides the current panel and stops the arrow pulse. It does not run nextAction or hide
		/// the overlay, the full-screen button or the tap line.
		/// </summary>
		public void RemovePopUp()
		{
			if(scaleUp != null){
				scaleUp.running = false;
			}
			if(scaleDown != null){
				scaleDown.running = false;
			}
			_isPointing = false;

			if(bgParent != null)
			{
				bgParent.localScale = new Vector3(0,0,0);
				bgParent.hidden = true;
			}

	}

}
