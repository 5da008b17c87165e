/*
 * Drives the single-player episode selection screen: a paged strip of episode buttons along the
 * bottom, a mission window on the right that slides in, side and header buttons, a lock overlay
 * for episodes not yet reached, and a 3D weapon model and glow effect on the menu3 layer. Start
 * runs StartScreen, which waits one frame, builds the UI through the three toolkits, reads saved
 * progress in setMapData, and then starts createEpisodes. createEpisodes instantiates ten episode
 * objects into clone and then calls hideGameObject to show or hide the screen. When paging
 * settles, scrollEnded takes the episode from the page, reloads that episode's CSV and calls
 * refreshMap, which fills the window and activates the matching clone through refreshPlayButton.
 * Bases are mixed: _episodeVal is one-based, while currentSelection, GlobalScript.episode, page
 * numbers and clone indices are zero-based, and mission rows come from GlobalScript.level at 25
 * missions per episode.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Prime31;
using UnityEngine.SceneManagement;

/// <summary>
/// As a MonoBehaviour, it runs its coroutines on this object, so hideGameObject(true), which
/// deactivates the object, also stops any still running, such as the multiplayer pulse, the rate
/// check or the 30-second glow delay.
/// </summary>
public class MapSelectionLanlerio : MonoBehaviour
{
    /// <summary>
    /// Number of real episode buttons in the strip. lowerEpisodeButtons holds two more slots than
    /// this, and currentscore, setMapData and createEpisodes work with a fixed ten.
    /// </summary>
    public int totalItems1 = 10;

    /// <summary>
    /// Paged strip holding the episode buttons; its page index, read in scrollEnded, is the source
    /// of every episode change.
    /// </summary>
    private UIScrollableHorizontalLayout hScroll1;

    /// <summary>
    /// Empty holder objects for the cached 3D weapon models; the prefab instances sit under them in
    /// bow1, cat1 and spear1, and lowerPanelButtonPressed1 rebuilds a holder when the selected
    /// variant changes.
    /// </summary>
    private GameObject bow;
    private GameObject cat;
    private GameObject spear;
    private GameObject bow1;
    private GameObject cat1;
    private GameObject spear1;

    /// <summary>
    /// Spawn point for the glow prefab in showGlowEffect; the prefab's local position is
    /// overwritten right after it is parented.
    /// </summary>
    public Transform glowPosition;

    private UISprite window;
	private UISprite window2;
	private UISprite window3;
	private UISprite cashcoinicon;
    private UISprite namewindow;
	private UISprite namewindow2;
	private UISprite namewindow3;
	private UISprite framebar1;
	private UISprite framebar2;
	private UISprite framebar3;
	
    /// <summary>
    /// Resting position of the mission window, captured once in StartScreen; every slide-in starts
    /// one screen width to the right of it and ends on it.
    /// </summary>
    private Vector3 windowPos;
    private Vector3 nameWindowPos;
    private UIButton fbButton;
    private Vector3 currPos;
    private Vector3 curPos;
    private bool showEffect;
    /// <summary>
    /// Public, but showGlowEffect replaces it with a new empty holder, and from then on its active
    /// state is the on/off switch for the glow.
    /// </summary>
    public GameObject glowType;
    private GameObject glowEffect;
	
	private UISprite alert_buttonBg;
	private UIButton fb_icon;
	private UITextInstance alert_buttonText;

    /// <summary>
    /// The screen draws with these toolkits, and their useOutsideTouchControl flags are switched
    /// together to decide whether this screen takes touches.
    /// </summary>
    public UIToolkit buttonToolkit;
    public UIToolkit textToolkit;
    public UIToolkit commonToolkit;

    /// <summary>
    /// Font renderers created in StartScreen; textWrap is the one given a wrap mode and a line
    /// width, for the objective text.
    /// </summary>
    private UIText text1;
    private UIText text2;
    private UIText text3;
    private UIText textWrap;

    private CameraTargets[] camtargets = new CameraTargets[0];

    private string episodeStatus = string.Empty;

    private char[]	_separator = new char[]{'.'};

    public string missionStatus	= string.Empty;
    public int _defaultEpisodeToOpen = 1;

    /// <summary>
    /// One episode object per episode, filled by createEpisodes; index i is episode i + 1, and the
    /// one currently shown is kept in lastEpisode.
    /// </summary>
    public List<GameObject> clone = new List<GameObject>();

	/// <summary>
	/// Labels for the ten episode buttons, indexed by zero-based episode; refreshMap also shows one
	/// of them as the title for an episode not marked downloaded.
	/// </summary>
	private string[]	mapnames		=	new string[] {"EPISODE-1",
									 		"EPISODE-2",
											"EPISODE-3",
											"EPISODE-4",
											"EPISODE-5",
											"EPISODE-6",
											"EPISODE-7",
											"EPISODE-8",
											"EPISODE-9",
			                                "EPISODE-10"};

	private string[]	descriptions2		=	new string[] {"MISSION 1",
												"MISSION 2",
												"MISSION 3",
			                                    "MISSION 4",
				                               "MISSION 5",
			                                "MISSION 6",
				                               "MISSION 7",
			                                "MISSION 8",
				                               "MISSION 9",
				                               "MISSION 10",
				                               "MISSION 11",
				                               "MISSION 12",
				                               "MISSION 13",
				                               "MISSION 4",
				                               "MISSION 15",
				                               "MISSION 16",
				                               "MISSION 17",
				                               "MISSION 18",
				                               "MISSION 19",
				                               "MISSION 20",
				                               "MISSION 21",
				                               "MISSION 22",
				                               "MISSION 23",
				                               "MISSION 24",
												"MISSION 25",
				                               "MISSION 26",
				                               "MISSION 27",
				                               "MISSION 28",
				                               "MISSION 29",
			                                "MISSION 30"};
    /// <summary>
    /// Zero-based selected episode; it indexes isPlayble and isDownloaded and is copied into
    /// GlobalScript.episode by several methods.
    /// </summary>
    private int currentSelection = 1;

    /// <summary>
    /// One-based selected episode, with -1 meaning not yet known until setMapData or scrollEnded
    /// sets it. It feeds the bonus formula, the mission-row arithmetic and the lock test against
    /// playedTillEpisode.
    /// </summary>
    public int _episodeVal = -1;

    float bigscale = 3f;

    /// <summary>
    /// Twelve per-episode flags, zero-based, with only the first set to true as declared;
    /// refreshPlayButton resets and shows the NEXT button just for episodes whose flag is true.
    /// </summary>
    public bool[] isPlayble = new bool[] {true, false, false,
            false, false, false,
            false, false, false,false,false,false};

    /// <summary>
    /// Twelve per-episode flags, all true as declared, so refreshMap takes its mission branch; a
    /// false entry switches it to showing the episode name instead.
    /// </summary>
    public bool[] isDownloaded = new bool[] {true, true, true,
                                             true, true, true,
                                             true, true, true,true,true,true};

    public static int currentItem = 0;
    private static int[] downloadingId = new int[] {  -1, -1, -1, -1, -1, -1, -1, -1, -1,-1 , -1 , -1 };

    /// <summary>
    /// Static variant index that each cached model was built from; lowerPanelButtonPressed1
    /// destroys the model when GlobalScript's current selection differs from it.
    /// </summary>
    public static int _bowNum = 0;
    public static int _catNum = 0;
    public static int _spearNum = 0;

    /// <summary>
    /// Texture name loaded into lockImage in StartScreen, used there to size the pixel inset.
    /// </summary>
    private string lockname = "lock_001";

    private float animTime = 1.2f;
    /// <summary>
    /// Episode for which refreshMap last ran its slide logic; hideGameObject resets it to -1 on
    /// show so the next refresh treats the episode as new.
    /// </summary>
    private int prevSelection = -1;

    /// <summary>
    /// When false, refreshMap1 skips the window slide and shows the weapon from the second call
    /// after enabling onward.
    /// </summary>
    public bool showWindowAnim = true;
	/// <summary>
	/// Lock overlay pieces built in StartScreen; ToggleEpisodeOnOff opens and collapses them
	/// through their scale.
	/// </summary>
	private UISprite centerFrameBG2;
	private UISprite centerFrameBG;
	private UISprite centerLock;
	private UISprite centerTextFrame;
	private UISprite centerBG;

    /// <summary>
    /// Mission index last shown by refreshMap1; comparing against it decides whether the window and
    /// weapon slide in again, and hideGameObject resets it to -1 on show.
    /// </summary>
    private int prevSelection1 = -1;

	private UISprite frame;
	private UISprite weaponImg;
    private UISprite nextarrow;
	private UISprite unlockstaricon;
	private UISprite downloadframe;
	private UISprite framesprite1;
	private UISprite framesprite21;
	private UISprite framesprite22;
	private UISprite framesprite31;
	private UISprite framesprite32;
	private UISprite framesprite33;
	private UITextInstance centerText;
	private UITextInstance bonusValueLabel;
	private UITextInstance objLabel;
	private UITextInstance weaponName;
    private UITextInstance mapname;
	private UITextInstance description;
	private UITextInstance description1;
    private UITextInstance description2;
    private UITextInstance progresspercent;
	private UITextInstance stars;
	private UITextInstance buttontext;
	private UITextInstance buttontextshad;
	private UITextInstance unlockstar;
	private UITextInstance unlockstarshad;
	private UITextInstance downloadprogress;
	private UITextInstance downloading;
	private UITextInstance frametext1;
	private UITextInstance frametext2;
	private UITextInstance frametext3;
    private UIProgressBar progressbar;
	private UIProgressBar downloadbar;
	/// <summary>
	/// NEXT button on the mission window; its tap runs playButtonPressed1.
	/// </summary>
	public UIButton playbutton;
    private UISprite buttonLayout;
    /// <summary>
    /// Episode object currently active. scrollEnded and lowerPanelButtonPressed deactivate it
    /// before the next one is activated, and backPressed clears it to null.
    /// </summary>
    private GameObject lastEpisode;
    /// <summary>
    /// Index i holds the button whose userData is i; the array is sized totalItems1 + 2 for the
    /// empty slot 0 and the trailing spacer.
    /// </summary>
    private UIButton[] lowerEpisodeButtons;

    private UIButton MultiplayerButton;

    private UIButton profileButton;
    private UIButton leaderboardButton;
	private UIButton chatButton;

	private UISprite buttoniconC;
	private UISprite buttoniconP;
	private UISprite buttoniconL;
	
	private UITextInstance multiText;
	private UITextInstance multiLowerText;

    private int totalStars;
    private int currentStars;
    private int _bonusValue;

    /// <summary>
    /// Zero-based mission index within the selected episode, clamped to 0..24 wherever it is
    /// derived from GlobalScript.level.
    /// </summary>
    public int currentSelection1;
    public int _playedTillLevel;
    /// <summary>
    /// Missions won in the current episode, read by checkForRatePopup to decide on the rate prompt.
    /// </summary>
    private int wonMissions;
    private int prevWon;
    private Vector3 downloadPos;
	private GUITexture lockImage;

	public AudioClip sound;
	public AudioClip slidesound;
	private LoadingSound loadingSoundRef;
	
	/// <summary>
	/// Set in StartScreen after its first frame and cleared in OnDestroy; ToggleEpisodeOnOff and
	/// playButtonPressed1 go through it rather than through this.
	/// </summary>
	public static MapSelectionLanlerio	instance;
	/// <summary>
	/// Chooses, in refreshMap's second branch, between the locked message and the mission
	/// objective.
	/// </summary>
	public bool _showEpisodeDesc;

	/// <summary>
	/// Holder of the weapon model last prepared by lowerPanelButtonPressed1; it stays null until
	/// then, so callers check it before hiding it.
	/// </summary>
	public GameObject currentWeapon;
	public Transform centerpoint;
	private Vector3 weaponPos;
    /// <summary>
    /// Flag pair for moveObject: _runningWeapon keeps the current slide loop going, and
    /// isRunningWeapon stays true until that loop has exited, so a new slide waits for the old one.
    /// </summary>
    private bool _runningWeapon = false;
    private bool isRunningWeapon = false;
    private bool _isWindowOn;
    /// <summary>
    /// Keeps showMultiPlayerButtonAnimation's loop running; hideGameObject clears it to end the
    /// pulse.
    /// </summary>
    private	bool	_showAnimation;
	public Camera camera3d;
	public bool rateTester=false;
    /// <summary>
    /// Rate prompt created by checkForRatePopup, with LikenRate as its callback.
    /// </summary>
    public GameObject notifRate;
    /// <summary>
    /// Cleared by hideGameObject on show and set by refreshMap or refreshMap1; refreshMap1 uses it
    /// to hold back the weapon on its first call when window animation is off.
    /// </summary>
    private bool fromEnabled;
	
	private string message;
	public float timer=0f;
	private UIButton[] butto;
	private bool firsttimeRate;
    private bool rateOnlyOnce;
    /// <summary>
    /// Starts true in Start and is cleared once the rate prompt appears, so the prompt shows at
    /// most once per Start.
    /// </summary>
    private bool comeOnce;

	/// <summary>
	/// Ten labels, index i on the button of episode i + 1, showing won missions out of 25 as
	/// written by setMapData.
	/// </summary>
	private UITextInstance[] currentscore;
	private UIButton selectedButton;
	UISprite icon;
	private UIButton selectedButton1;
	UISprite icon1;
	
    /// <summary>
    /// Latest slide-in of the window; each new slide replaces it and registers
    /// OnWindowAnimCompleted again.
    /// </summary>
    private UIAnimation windowAnim;

    /// <summary>
    /// Zero-based page index from scrollEnded, used by refreshMap to pick a title from mapnames.
    /// </summary>
    private int _episodeCount;

    private bool isRuning;
    /// <summary>
    /// Flag pair for changeStats, working like the pair used by moveObject: a new run waits until
    /// the old loop has ended.
    /// </summary>
    private bool _running;
    private bool isRunning;
	
	/// <summary>
	/// Drops references when the object is destroyed, including the static instance, so that field
	/// no longer points at a destroyed screen; the static weapon variant numbers keep their values.
	/// </summary>
	void OnDestroy()
	{
        text1 =null;
        lockImage 		= null;
        isPlayble 		= null;
        isDownloaded 	= null;
        text2 			= null;
        loadingSoundRef 	= null;
        text3 			= null;
        textWrap 		= null;
        centerText 		= null;
        bonusValueLabel = null;
        objLabel 		= null;
        weaponName 		= null;
        mapname 		= null;
        description 	= null;
        description1 	= null;
        description2 	= null;
        progresspercent = null;
        stars 			= null;
        buttontext 		= null;
        buttontextshad 	= null;
        unlockstar 		= null;
        unlockstarshad 	= null;
        downloadprogress = null;
        downloading 	= null;
        frametext1 		= null;
        frametext2 		= null;
        frametext3 		= null;
        multiText 		= null;
        multiLowerText 	= null;
        lockImage 		= null;
        glowType 		= null;
        lowerEpisodeButtons = null;
        hScroll1 		= null;
		currentscore 	= null;
        bow 			= null;
		bow1 			= null;
		cat 			= null;
		cat1 			= null;
        spear 			= null;
		spear1 			= null;
        clone 			= null;
        instance 		= null;
    }
	/// <summary>
	/// Resets the rate-prompt flags, starts the screen build, and queues an interstitial only when
	/// the stored tutorial flag reads false.
	/// </summary>
	void Start()
	{
        rateOnlyOnce = false;
        comeOnce = true;
        StartCoroutine(StartScreen());
		if(!AppPrefsNew.GetBool("IsStartingTut"))
		{
			Activatevideo();
		}
	}

    /// <summary>
    /// Builds the whole screen once: device-dependent sizes, the mission window and its labels, the
    /// lock overlay, the episode strip with its buttons and score labels, and the side buttons. It
    /// then loads progress and starts createEpisodes. Later refreshes only change the text,
    /// visibility and positions of these objects.
    /// </summary>
    IEnumerator StartScreen()
    {
        // Waits one frame so objects found below, such as "lockimage" and "SoundAnima", and the
        // other singletons have finished their own setup.
        yield return 0;

        // Assigned after the one-frame wait, so instance keeps its earlier value during this
        // object's first frame.
        instance = this;

        lowerEpisodeButtons = new UIButton[totalItems1 + 2];

        bigscale = 3f;
        float extrascale = 1f;
        float lockscale = 1f;
        // lockscale doubles the lock inset on IpadRetina and Iphone6p layouts; device types not
        // listed keep bigscale 3 and lockscale 1.
        switch (SceneLoader.Device_Type)
        {
            case DeviceResolutionType.Ipad:
                extrascale = 1f;
                bigscale = 1.5f;
                break;
            case DeviceResolutionType.IpadRetina:
            case DeviceResolutionType.Iphone6p:
                extrascale = 1f;
                bigscale = 3f;
                lockscale = 2f;
                break;
            case DeviceResolutionType.Iphone:
            case DeviceResolutionType.IphoneWide:
            case DeviceResolutionType.Iphone6:
                extrascale = 0.9f;
                bigscale = 1.5f;
                break;
        }

        int _greenMission = 0;
        // "current_level" is stored one-based; it becomes zero-based here.
        currentSelection1 = AppPrefsNew.GetInt("current_level", 2);

        currentSelection1 = currentSelection1 - 1;

        _playedTillLevel = currentSelection1;

        // Uses _episodeVal before it is reset to -1 below, so this first value only matters until
        // Update recomputes it.
        _bonusValue = (100 + (int)(GlobalScript.level * (1.2 + _episodeVal * .3)));

        _episodeVal = -1;

        // GameObject.Find returns null when no object has this name, and GetComponent on it would
        // then throw, so the scene must contain an object named "lockimage".
        GameObject lockImageObj = GameObject.Find("lockimage");
        lockImage = lockImageObj.GetComponent<GUITexture>();

        lockImage.texture = Resources.Load("Menu_ipad2/" + lockname) as Texture2D;
        // Centres the texture on its position at lockscale, then clears it so the lock stays
        // invisible.
        lockImage.pixelInset = new Rect(-lockImage.texture.width / 2 * lockscale, - lockImage.texture.height / 2 * lockscale,
                    lockImage.texture.width * lockscale, lockImage.texture.height * lockscale);
        // GUITexture positions are in viewport units, so this places the lock at 32% across and
        // 55% up the screen.
        lockImage.transform.position = new Vector3(0.32f, 0.55f, 1f);
        lockImage.texture = null;

		// Each UIText binds one font's data and atlas image to textToolkit; the text instances
		// below are all created from these four.
		text1 = new UIText(textToolkit, "Go_24", "Go_24.png");
		textWrap = new UIText(textToolkit, "Go_24", "Go_24.png");
		text2 = new UIText(textToolkit, "Tall_24", "Tall_24.png");
		text3 = new UIText(textToolkit, "Go_32", "Go_32.png");
        text2.letterGapControl = 1.2f;
        textWrap.wrapMode = UITextLineWrapMode.MinimumLength;
        // Phone device factors get a wider letter gap on both Go_24 renderers.
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            textWrap.letterGapControl = 1.07f;
            text1.letterGapControl = 1.07f;
        }

        // Creates glowType here, before hideGameObject or scrollEnded switches it on or off.
        showGlowEffect();

        UISprite framee = commonToolkit.addSprite("UI_Bar_BG.png");
        framee.setSize(framee.width * 1.64f, framee.height * 2.5f);
        framee.hidden = true;
		
		// Defaults cover device types not in the switch. The wide phone layouts divide the height
		// by 1.12 because the window below is built at height times 1.12: for a 1080-pixel screen,
		// 1080 * 0.70 / 1.12 = 675, and 675 * 1.12 = 756, which is 70% of the screen.
		float window_width = Screen.width * 0.36f;
		float window_height = Screen.height * 0.695f;

		switch (SceneLoader.Device_Type)
		{
            case DeviceResolutionType.Ipad:
            case DeviceResolutionType.IpadRetina:
				window_width = Screen.width * 0.36f;
				window_height = Screen.height * 0.68f;
				break;
			case DeviceResolutionType.Iphone:
				window_width = Screen.width * 0.38f;
				window_height = Screen.height * 0.65f;
				break;
			case DeviceResolutionType.IphoneWide:
			case DeviceResolutionType.Iphone6:
			case DeviceResolutionType.Iphone6p:
				window_width = Screen.width * 0.332f;
				window_height = (Screen.height * 0.70f) / 1.12f;
				if(SceneLoader.androidLowerDevice)
				{
					window_height = (Screen.height * 0.72f) / 1.12f;
				}
				break;
		}
		
        // Built at 0.96 of the width and 1.12 of the height computed above; the sprites and labels
        // below are parented to it and placed by fractions of its size, so they move with its
        // slide.
        window = commonToolkit.createBackground("WindowEquip.png", window_width * 0.96f, window_height * 1.12f, -5);
        window.positionFromTopRight(0.085f, 0.004f);
		switch (SceneLoader.Device_Type)
		{
			case DeviceResolutionType.Iphone:
                window.positionFromTopRight( 0.1f, 0.004f);
				break;
			case DeviceResolutionType.IphoneWide:
			case DeviceResolutionType.Iphone6:
			case DeviceResolutionType.Iphone6p:
                window.positionFromTopRight( 0.11f, 0.004f);
				break;
		}
		// Set only after the window exists, because the wrap width comes from the window's final
		// width.
		textWrap.lineWrapWidth = window.width * 0.96f;
		
		UISprite glow_top = commonToolkit.addSprite("Bar_glow.png", 0, 0, -5);
		glow_top.setSize(window.width * 0.972f, window_height * 0.12f);
		glow_top.parentUIObject = window;
        glow_top.positionFromTop( 0.01f, -0.005f);
		
        UISprite weaponBG = commonToolkit.addSprite("grey_border.png", 0, 0, -5);
        weaponBG.setSize(window.width * 0.971f, window.height * 0.335f);
		weaponBG.parentUIObject = window;
        weaponBG.positionFromTop( 0.12f, -0.004f);

        // Phone device factors get a larger weapon name than the default.
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            weaponName = text1.addTextInstance(string.Empty, 0f, 0f, 1.4f, -6);
        }
        else
        {
            weaponName = text1.addTextInstance(string.Empty, 0f, 0f, 1.2f, -6);
        }

        weaponName.parentUIObject = window;
        weaponName.positionFromTop( 0.4f);
        weaponName.parentUIObject = window;
        weaponName.color = GlobalScript.orangeNameColor;

        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            objLabel = text1.addTextInstance("Objective:", 0f, 0f, 1.2f, -5);
        }
        else if (SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p")
        {
            objLabel = text1.addTextInstance("Objective:", 0f, 0f, 1.1f, -5);
        }
        else
        {
            objLabel = text1.addTextInstance("Objective:", 0f, 0f, 1f, -5);
        }

        objLabel.parentUIObject = window;
        objLabel.positionFromTopLeft( 0.5f, 0.03f);
        objLabel.color = GlobalScript.orangeNameColor;

		if(SceneLoader.Device_Type == DeviceResolutionType.Iphone6p || SceneLoader.Device_Type == DeviceResolutionType.IphoneWide ||
		   SceneLoader.Device_Type == DeviceResolutionType.Iphone6)
		{
			objLabel.positionFromTopLeft( 0.47f, 0.03f);
		}

        // description carries the locked or fallback text, description1 the mission objective and
        // description2 the mission title; each is sized by device factor in the same way.
        if (SceneLoader.DEVICEFACTOR == "_iphone4")
        {
            description = textWrap.addTextInstance(string.Empty, 0f, 0f, 1.2f, -5);
        }
        else if (SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            description = textWrap.addTextInstance(string.Empty, 0f, 0f, 1.1f, -5);
        }
        else
        {
            description = textWrap.addTextInstance(string.Empty, 0f, 0f, 1f, -5);
        }

        description.alignMode = UITextAlignMode.Left;
        description.parentUIObject = window;
        description.positionFromTopLeft( 0.5f, 0.03f);
        description.color = GlobalScript.creamColor;

        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            description1 = textWrap.addTextInstance(string.Empty, 0f, 0f, 1.2f, -5);
        }
        else if (SceneLoader.DEVICEFACTOR == "_iphone5")
        {
            description1 = textWrap.addTextInstance(string.Empty, 0f, 0f, 1.1f, -5);
        }
        else
        {
            description1 = textWrap.addTextInstance(string.Empty, 0f, 0f, 1f, -5);
        }

        description1.alignMode = UITextAlignMode.Left;
        description1.parentUIObject = window;
        // IphoneWide places the objective slightly higher than the other layouts.
        if (SceneLoader.Device_Type == DeviceResolutionType.IphoneWide)
        {
            description1.positionFromTopLeft( 0.54f, 0.03f); // down top left
        }
        else
        {
            description1.positionFromTopLeft( 0.556f, 0.03f); // down top left
        }
        description1.alignMode = UITextAlignMode.Left;
        description1.color = GlobalScript.creamColor;

        if (SceneLoader.DEVICEFACTOR == "_iphone4")
        {
            description2 = text1.addTextInstance(string.Empty, 0f, 0f, 1.4f, -5);
        }
        else if (SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            description2 = text1.addTextInstance(string.Empty, 0f, 0f, 1.3f, -5);
        }
        else
        {
            description2 = text1.addTextInstance(string.Empty, 0f, 0f, 1.2f, -5);
        }

        description2.alignMode = UITextAlignMode.Left;
        description2.parentUIObject = window;
        description2.positionFromTop( 0.035f);
        description2.alignMode = UITextAlignMode.Left;
        description2.color = GlobalScript.creamColor;


        // Kept as a local because only its value changes; the value label is a field since Update
        // rewrites it every frame.
        UITextInstance bonusLabel = text1.addTextInstance("Mission Bonus:", 0f, 0f, 1f, -5);
        bonusLabel.parentUIObject = window;


        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            bonusLabel.scale = new Vector3(1.2f, 1.2f, 1.2f);
            bonusLabel.positionFromTopLeft( 0.6f, 0.14f);
        }
        else if (SceneLoader.DEVICEFACTOR == "_iphone6p")
        {
            bonusLabel.positionFromTopLeft( 0.6f, 0.14f);
        }
        else
        {
            bonusLabel.positionFromTopLeft( 0.73f, 0.14f);
        }

        bonusLabel.color = GlobalScript.orangeNameColor;

        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            // Concatenating with string.Empty turns the integer into text; Update overwrites it on
            // its next frame.
            bonusValueLabel = text1.addTextInstance(string.Empty + _bonusValue, 0f, 0f, 1.2f, -5);
        }
        else
        {
            bonusValueLabel = text1.addTextInstance(string.Empty + _bonusValue, 0f, 0f, 1f, -5);
        }

        bonusValueLabel.parentUIObject = window;
        bonusValueLabel.positionFromTopRight( 0.73f, 0.32f);
        bonusValueLabel.color = GlobalScript.creamColor;
		
		
		UISprite _coinsImg = commonToolkit.addSprite("Coins icon.png", 0, 0, -5);
		_coinsImg.setSize(_coinsImg.width * 0.4f, _coinsImg.height * 0.4f);
		_coinsImg.parentUIObject = window;
		_coinsImg.positionFromTopRight( 0.73f, 0.155f);
		
		
		// Phone layouts lift the weapon name and the whole bonus row together, so label, value and
		// coin icon stay on one line at 0.69.
		switch (SceneLoader.Device_Type)
		{
			case DeviceResolutionType.Iphone:
			case DeviceResolutionType.IphoneWide:
			case DeviceResolutionType.Iphone6:
			case DeviceResolutionType.Iphone6p:
				weaponName.positionFromTop( 0.385f);

				bonusLabel.positionFromTopLeft( 0.69f, 0.14f);
				bonusValueLabel.positionFromTopRight( 0.69f, 0.32f);
				_coinsImg.positionFromTopRight( 0.69f, 0.155f);
				break;
		}


        // The tap runs playButtonPressed1, and touchDownSound plays the assigned clip on press.
        playbutton = UIButton.create(buttonToolkit, "profile button.png", "profile button.png", 0, 0, -6);
        playbutton.showScaleAnim = true;
        playbutton.setSize(playbutton.width * 0.95f, playbutton.height * 0.95f);
        playbutton.parentUIObject = window;
        playbutton.positionFromBottom( 0.03f);
        playbutton.onTouchUpInside += playButtonPressed1;
        playbutton.touchDownSound = sound;

        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            buttontext = text3.addTextInstance("NEXT", 0f, 0f, 1.2f, -7);
        }
        else
        {
            buttontext = text3.addTextInstance("NEXT", 0f, 0f, 1f, -7);
        }

        // The label is parented to the button only long enough to be centred on it, then moved
        // under window so it follows the window's slide; refreshPlayButton repeats the same
        // sequence.
        playbutton.label = buttontext;
        buttontext.parentUIObject = playbutton;
        buttontext.positionFromCenter( 0.03f, 0f);
        buttontext.color = GlobalScript.creamColor;
        buttontext.parentUIObject = window;

        // Read after all positioning above and before the slide below moves the window, so it
        // records the final resting place.
        windowPos = window.position;

#region WindowSlider

        // Slides the window in from one screen width to the right over 0.5 seconds.
        windowAnim = window.positionFromTo(0.5f, windowPos + Vector3.right * Screen.width, windowPos, Easing.Exponential.easeOut);
        windowAnim.onComplete = OnWindowAnimCompleted;

#endregion

		// Backdrop of the lock overlay, the full screen wide and 85% of its height, tinted with
		// buttonBgColor.
		centerBG = commonToolkit.createBackground("White.png", Screen.width, Screen.height * 0.85f, GlobalScript.buttonBgColor, 1);
		centerBG.positionFromTop( 0.01f);
		
		centerFrameBG = commonToolkit.addSprite("Bar_glow.png");
        centerFrameBG.setSize(Screen.width * 0.84f, Screen.height * 0.15f);
		centerFrameBG.parentUIObject = centerBG;
		centerFrameBG.positionFromBottom( 0.06f);
		centerFrameBG.hidden = true;
		
		centerTextFrame = commonToolkit.createBackground("WindowEquip.png", Screen.width * 0.83f, Screen.height * 0.15f, 1);
		centerTextFrame.parentUIObject = centerFrameBG;
		centerTextFrame.positionCenter();
		
        // ToggleEpisodeOnOff(true) below empties this text; the wording the player sees comes from
        // ToggleEpisodeOnOff(false).
        centerText = text3.addTextInstance("Please complete atleast 23 Missions of the previous Episode\nto     unlock these Missions.");
		centerText.color = GlobalScript.creamColor;
		centerText.parentUIObject = centerTextFrame;
        centerText.positionFromCenter( 0.1f, 0f);
		
		centerLock = commonToolkit.addSprite("Lock.png");
		centerLock.setSize(centerLock.width * 2f, centerLock.height * 2f);
		centerLock.parentUIObject = centerBG;
		centerLock.positionFromTop( 0.35f);
		
		// The overlay starts collapsed; scrollEnded opens it when a locked episode is paged to.
		ToggleEpisodeOnOff(true);

		// Create the buttons which will be placed in the horizontal layout
        UISprite backg = buttonToolkit.addSprite("Arena_unselected.png");
		// Serves only as a size template for the bar height, the spacing, the page width and the
		// selection frame.
		backg.hidden = true;

        UISprite bar = commonToolkit.createBackground("Bar_BG.png", Screen.width, backg.height * 1.1f, 1);
        bar.positionFromBottom( 0f);

        // Gap between buttons, 1% of a button width by default, 2% on iPad layouts and 10% on
        // phones; the cast to int truncates, so a 180-pixel button at 10% gives 18.
        int spacing = (int)(backg.width * 0.01f);

		switch (SceneLoader.Device_Type)
		{
            case DeviceResolutionType.Ipad:
            case DeviceResolutionType.IpadRetina:
				spacing = (int) (backg.width * 0.02f);
				break;
			case DeviceResolutionType.Iphone:
			case DeviceResolutionType.IphoneWide:
			case DeviceResolutionType.Iphone6:
			case DeviceResolutionType.Iphone6p:
				spacing = (int) (backg.width * 0.1f);
				break;
		}
		
		// Starts hidden; hideGameObject shows it only when the tutorial flag reads false. Its
		// userData of 1 is passed along to BIOMenu's handler on tap.
		MultiplayerButton = UIButton.create(buttonToolkit, "single_player_selection_image.jpg", "single_player_selection_image.jpg", 0, 0);
		MultiplayerButton.parentUIObject = bar;
		MultiplayerButton.userData = 1;
		MultiplayerButton.positionFromCenter( 0.015f, -0.325f);
		MultiplayerButton.onTouchUpInside += MultiplayerButtonPress;
		MultiplayerButton.hidden = true;
		
		if (SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			MultiplayerButton.setSize(MultiplayerButton.width * 0.85f, MultiplayerButton.height * 0.85f);
			multiText = text1.addTextInstance("BATTLES OF ARCHERS", 0f, 0f, 1.35f, -1, GlobalScript.orangeNameColor);
			multiText.parentUIObject = MultiplayerButton;
			multiText.positionFromBottomLeft( 0.28f, 0.03f);
		}
		else
		{
			MultiplayerButton.setSize(MultiplayerButton.width * 0.75f, MultiplayerButton.height * 0.85f);
            multiText = text1.addTextInstance("BATTLES OF ARCHERS", 0f, 0f, 1.2f, -1, GlobalScript.orangeNameColor);
			multiText.parentUIObject = MultiplayerButton;
			multiText.positionFromBottomLeft( 0.26f, 0.03f);
		}

        // Screens exactly 800 pixels wide use unscaled multiplayer text.
        if (Screen.width == 800)
        {
            multiText.scale = Vector3.one;
            multiText.positionFromBottomLeft(0.28f, 0.03f);
        }
        multiText.hidden = true;
		
		if (SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			multiLowerText = text1.addTextInstance("MULTIPLAYER BATTLES", 0f, 0f, 1.2f);
		}
		else
		{
			multiLowerText = text1.addTextInstance("MULTIPLAYER BATTLES", 0f, 0f, 1f);
		}
		multiLowerText.color = GlobalScript.creamColor;
		multiLowerText.parentUIObject = MultiplayerButton;
		multiLowerText.positionFromBottomLeft( 0.05f, 0.03f);

        if (Screen.width == 800)
        {
            multiLowerText.scale = Vector3.one;
            multiLowerText.positionFromBottomLeft(0.08f, 0.03f);
        }
		multiLowerText.hidden = true;

        hScroll1 = new UIScrollableHorizontalLayout(buttonToolkit, spacing);
        hScroll1.setSize(bar.width * 0.64f, backg.height * 1.1f);

        // Centres five page-width buttons with four gaps inside the scroll view. Example: width
        // 1000, button 180, spacing 18 gives (1000 - 972) / 2 = 14.
        float offset = (hScroll1.width - (backg.width * 5f + 4 * spacing)) / 2f;

        hScroll1.parentUIObject = bar;
		if (SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			hScroll1.positionFromCenter( 0.05f, 0.185f);
		}
		else
		{
			hScroll1.positionFromCenter( 0.05f, 0.17f);
		}

        // Paging by one button width makes getCurrentPage in scrollEnded equal to the zero-based
        // episode index.
        this.hScroll1.pageWidth = backg.width;
        this.hScroll1.pagingEnabled = true;

        // The buttons are added between beginUpdates and endUpdates, so the layout is computed
        // after all of them are in.
        hScroll1.beginUpdates();
		
		

        // Starts at 1, so the i == 0 branch below never runs. Index totalItems1 + 1 is an
        // invisible, unclickable spacer, so the last episode can still scroll to the centre frame.
        for (int i = 1; i < totalItems1 + 2; i++)
        {
            UIButton lowerButton = UIButton.create(buttonToolkit, "Arena_unselected.png", "Arena_unselected.png", 0, 0, 1);
            lowerButton.userData = i;
            if (i == 0 || i == (totalItems1 + 1))
            {
                // The spacer gets a clear color and, on phones, a width adjusted by layout.
                lowerButton.color = Color.clear;
				switch (SceneLoader.Device_Type)
				{
					case DeviceResolutionType.Iphone:
                        lowerButton.setSize(lowerButton.width * 0.92f, lowerButton.height);
						break;
					case DeviceResolutionType.IphoneWide:
					case DeviceResolutionType.Iphone6:
					case DeviceResolutionType.Iphone6p:
                        lowerButton.setSize(lowerButton.width * 1.08f, lowerButton.height);
						break;
					}
            }
            // Slot 0 of lowerEpisodeButtons stays null; episode buttons live at 1..totalItems1 and
            // carry their one-based episode number in userData.
            lowerEpisodeButtons[i] = lowerButton;
			
            if (i > 0 && i <= totalItems1)
            {
                lowerButton.onTouchUpInside += lowerPanelButtonPressed;
                lowerButton.touchDownSound = sound;
				// Value is read but not used.
				int star = AppPrefsNew.GetInt(GlobalScript.playerId + "G" + (i - 1), 0);
            }
			hScroll1.addChild(lowerButton);
        }
        hScroll1.endUpdates();
        // Paging end drives every selection change; onScrollMoved is attached to an empty handler.
        hScroll1.onScrollEnded += scrollEnded;
        hScroll1.onScrollMoved += ScrollStarted;

        UISprite frame = buttonToolkit.createBackground("Arena_selection.png", backg.width, backg.height, 1);
        frame.parentUIObject = bar;
        frame.positionFromCenter( 0f, 0.015f);
		
		// Sized for ten episodes, matching the fixed count in setMapData.
		currentscore = new UITextInstance[10];
		
        // A second pass over the same indices adds two labels to each episode button: the score
        // that setMapData updates and the name from mapnames.
        for (int i = 0; i < totalItems1 + 2; i++)
        {
            if (i > 0 && i <= totalItems1)
            {
                Debug.Log(">> _episodeVal: " + _episodeVal + " & ud: " + (int)lowerEpisodeButtons[i].userData);
				currentscore[i - 1] = text1.addTextInstance(string.Empty + 0 + "/25", 0f, 0f, 1.5f, -1, GlobalScript.creamColor);
				currentscore[i-1].parentUIObject = lowerEpisodeButtons[i];
				currentscore[i-1].positionFromCenter( 0.3f, 0f);
				
                UITextInstance label = text1.addTextInstance(mapnames[i -1 ], 0f, 0f, 1.5f, -1, GlobalScript.creamColor);
				label.parentUIObject = lowerEpisodeButtons[i];
				label.positionFromCenter( -0.17f, 0f);
				
            }
        }

        // Like "lockimage", an object named "SoundAnima" with a LoadingSound component must exist,
        // or this line throws.
        loadingSoundRef = GameObject.Find("SoundAnima").GetComponent<LoadingSound>();

        // Commmon head buttons		
        profileButton = UIButton.create(buttonToolkit, "square_button.png", "square_button.png", 0, 0, 3);
        profileButton.setSize(profileButton.width * 0.85f, profileButton.height * 0.85f);
        profileButton.onTouchUpInside += profileButtonPressed;
		profileButton.showScaleAnim = true;
        profileButton.userData = EquippedGunsModes.Profile;
        profileButton.positionFromTopLeft( 0.1f, 0.015f);


		buttoniconP = commonToolkit.addSprite("Profile.png", 0, 0, 2);
		buttoniconP.parentUIObject = profileButton;
        buttoniconP.setSize(buttoniconP.width * 0.85f, buttoniconP.height * 0.85f);
		buttoniconP.positionCenter();
		buttoniconP.color = GlobalScript.creamColor;

		
		leaderboardButton = UIButton.create(buttonToolkit, "square_button.png", "square_button.png", 0, 0, 3);
        leaderboardButton.setSize(leaderboardButton.width * 0.85f, leaderboardButton.height * 0.85f);
        leaderboardButton.onTouchUpInside += leaderboardButtonPressed;
        leaderboardButton.showScaleAnim = true;
        leaderboardButton.userData = EquippedGunsModes.Leaderboard;
        leaderboardButton.positionFromTopLeft( 0.25f, 0.015f);
		

        // The tap is handled by BIOMenu.instance.lowerpanelButtonPressed with userData 5, so
        // BIOMenu.instance must already exist when this runs.
        fbButton = UIButton.create(buttonToolkit, "square_button.png", "square_button.png", 0, 0);
        fbButton.setSize(fbButton.width * 0.85f, fbButton.height * 0.85f);
        fbButton.onTouchUpInside += BIOMenu.instance.lowerpanelButtonPressed;
        fbButton.showScaleAnim = true;
        fbButton.userData = 5;
        fbButton.positionFromBottomLeft( 0.35f, 0.015f);

        // The icon is itself a button with the same userData 5, drawn above fbButton; no tap
        // handler is attached to it here.
        fb_icon= UIButton.create(commonToolkit,"facebook icon.png", "facebook icon.png", 0, 0, -2);
        fb_icon.userData=5;
        fb_icon.color=GlobalScript.creamColor;
        fb_icon.setSize (fb_icon.width,fb_icon.height);
        fb_icon.parentUIObject=fbButton;
        fb_icon.positionCenter();
		
		// The alert badge and its text start hidden and are not shown anywhere in this class.
		alert_buttonBg = commonToolkit.addSprite("Message alert icon.png");
        alert_buttonBg.setSize(alert_buttonBg.width * 0.8f, alert_buttonBg.height * 0.8f);
        alert_buttonBg.parentUIObject = fb_icon;
        alert_buttonBg.positionFromTopRight( -0.15f, -0.35f);
        alert_buttonBg.hidden = true;

        alert_buttonText = text2.addTextInstance(string.Empty,0f,0f, 0.8f);
        alert_buttonText.color = GlobalScript.creamColor;
        alert_buttonText.parentUIObject = alert_buttonBg;
        alert_buttonText.positionFromCenter( -0.02f, -0.043f);
		alert_buttonText.hidden = true;
		
		fb_icon.showScaleAnim = true;

        // Gets no tap handler here; setName gives it the name "chat".
        chatButton = UIButton.create(buttonToolkit, "square_button.png", "square_button.png", 0, 0, 3);
        chatButton.showScaleAnim = true;
        chatButton.setSize(chatButton.width * 0.85f, chatButton.height * 0.85f);
		chatButton.positionFromBottomLeft( 0.195f, 0.015f);
		chatButton.setName("chat");
		
		buttoniconC = commonToolkit.addSprite("chat.png", 0, 0, 2);
        buttoniconC.setSize(buttoniconC.width * 0.85f, buttoniconC.height * 0.85f);
		buttoniconC.parentUIObject = chatButton;
		buttoniconC.positionCenter();
		buttoniconC.color = GlobalScript.creamColor;
		
		
		// Phone layouts move all four side buttons further down to make room.
		switch (SceneLoader.Device_Type)
		{
			case DeviceResolutionType.Iphone:
			case DeviceResolutionType.IphoneWide:
			case DeviceResolutionType.Iphone6:
			case DeviceResolutionType.Iphone6p:
				profileButton.positionFromTopLeft( 0.18f, 0.015f);
				leaderboardButton.positionFromTopLeft( 0.34f, 0.015f);
				fbButton.positionFromBottomLeft( 0.39f, 0.015f);
				chatButton.positionFromBottomLeft( 0.22f, 0.015f);
				break;
		}
		
			
		buttoniconL = commonToolkit.addSprite("Leaderboard.png", 0, 0, 2);
		buttoniconL.parentUIObject = leaderboardButton;
        buttoniconL.setSize(buttoniconL.width * 0.85f, buttoniconL.height * 0.85f);
		buttoniconL.positionCenter();
		buttoniconL.color = GlobalScript.creamColor;

        // Runs after the score labels exist, since it writes into currentscore.
        setMapData();

        // createEpisodes runs on after this coroutine ends; the screen stays as built until
        // createEpisodes calls hideGameObject.
        StartCoroutine(createEpisodes());
    }

    /// <summary>
    /// Pulses the multiplayer button's scale while _showAnimation stays true. The scale moves at
    /// about 1/8 unit per second of frame time, so at 60 frames per second one swing from 0.91 to
    /// 0.99 takes about 0.64 seconds.
    /// </summary>
    IEnumerator showMultiPlayerButtonAnimation()
    {
        float _scaler = 1f;
        int dir = 1;

        while (_showAnimation)
        {
            if (_showAnimation)
            {
                // Direction flips past 0.99 or below 0.91, so the scale can overshoot each bound
                // by one step.
                if (_scaler > 0.99f)
                {
                    dir = -1;
                }
                else if (_scaler < 0.91f)
                {
                    dir = 1;
                }
                _scaler += (Time.deltaTime / 8) * dir;
                MultiplayerButton.scale = new Vector3(_scaler, _scaler, 1);
                yield return new WaitForSeconds(0.0115f);
            }
            else
            {
                Debug.Log("breaking!!!!");
                break;
            }
        }
    }
	
	/// <summary>
	/// Turns saved episode and mission status into the starting selection: fills the score labels,
	/// stores the current mission, and sets _episodeVal, GlobalScript.episode and currentSelection.
	/// Nothing is changed while missionStatusList is empty.
	/// </summary>
	public void setMapData()
	{
        // Skips the whole setup while mission status is not loaded, so the labels keep their
        // "0/25" text and _episodeVal stays -1.
        if (GlobalScript.missionStatusList.Count <= 0)
        {
            return;
        }

        // Fixed at 10 to match currentscore's length; totalItems1 must not exceed this.
        for (int i = 0; i < 10; i++)
        {
            // MissionsWonInAnEpisode is called with the zero-based episode index, as
            // checkForRatePopup also does.
            currentscore[i].text = string.Empty + GlobalScript.instance.MissionsWonInAnEpisode(i) + "/25";
        }

        // Finds the first unfinished episode ("0") and within it the first unfinished mission, and
        // stores that mission as the one-based "current_level". The inner break leaves only the
        // mission loop, so the outer check on _episodeVal stops the episode scan.
        for (int i = 0; i < GlobalScript.episodeStatusList.Count; i++)
        {
            if (GlobalScript.episodeStatusList[i].Equals("0"))
            {
                for (int j = 0; j < GlobalScript.missionStatusList[i].Count; j++)
                {
                    if (GlobalScript.missionStatusList[i][j].Equals("0"))
                    {
                        AppPrefsNew.SetInt("current_level", j+1);
                        _episodeVal = i + 1;
                        break;
                    }
                }

                if(_episodeVal != -1)
                {
                    break;
                }
            }
        }
		
		Debug.Log(">> IMP << _episodeVal: " + _episodeVal);
        Debug.Log("..~~~Got cv : " + AppPrefsNew.GetInt("current_level"));

        // No unfinished mission was found in any episode, so episode 7 is used as the default.
        if (_episodeVal == -1)
        {
            _episodeVal = 7;
        }
		
		if (_episodeVal == 0)
			_episodeVal = 1;

        // Unlike the scan above, this keeps the last unfinished episode, and that value overrides
        // _episodeVal below.
        for (int i = 0; i < GlobalScript.episodeStatusList.Count; i++)
        {
            if (GlobalScript.episodeStatusList[i].Equals("0"))
            {
                // playedTillEpisode is only written when some episode is marked "0"; otherwise it
                // keeps whatever value it had before.
                GlobalScript.playedTillEpisode = i + 1;
            }
        }

        // Example: statuses "1", "0", "0", with an unfinished mission in episode 2, give
        // _episodeVal 2 from the first scan and playedTillEpisode 3, so _episodeVal becomes 3.
        if (GlobalScript.playedTillEpisode != _episodeVal)
        {
            _episodeVal = GlobalScript.playedTillEpisode;
        }
        Debug.Log("playedTillEpisode: " + GlobalScript.playedTillEpisode);
        // GlobalScript.episode and currentSelection are zero-based; _episodeVal is one-based.
        GlobalScript.episode = _episodeVal - 1;
        currentSelection = _episodeVal - 1;
    }
	
	void ScrollStarted(UIAbstractTouchableContainer sender)
	{
	}
	
	/// <summary>
	/// Hands the tap on to BIOMenu.lowerpanelButtonPressed after acting on the strip and on the
	/// header.
	/// </summary>
	void MultiplayerButtonPress(UIButton sender)
	{
        // All side buttons ignore taps while chat is open.
        if (Load_chat.once)
        {
            return;
        }

        // Multiplayer is not reachable from a locked episode.
        if (_episodeVal > GlobalScript.playedTillEpisode)
        {
            return;
        }
		hScroll1.setDraggingFocefuly();
		UpperHeader.instance.forceBack();
		
		BIOMenu.instance.lowerpanelButtonPressed(sender);
	}

	/// <summary>
	/// Instantiates the profile prefab from Resources and hides this screen; the new object is not
	/// kept in a field.
	/// </summary>
	void profileButtonPressed(UIButton sender)
	{
        if (Load_chat.once)
        {
            return;
        }

		GameObject load_obj = Instantiate(Resources.Load("ShowProfile")) as GameObject;
		
		hideGameObject(true);
	}

	/// <summary>
	/// Same pattern as the profile button, with the leaderboard prefab.
	/// </summary>
	void leaderboardButtonPressed(UIButton sender)
	{
        if (Load_chat.once)
        {
            return;
        }

        GameObject load_obj = Instantiate(Resources.Load("ShowLeaderBoard")) as GameObject;

        hideGameObject(true);
	}

    /// <summary>
    /// Public entry for the rewarded-video offer; the coroutine runs on this object, so it ends if
    /// the screen is hidden first.
    /// </summary>
    public void showrewardvideo()
    {
        Debug.Log("DDDDDD");
        StartCoroutine(activatereward());
    }

    /// <summary>
    /// Offers a rewarded video once GlobalScript.rewardactivate is set, ServerDataParser.showvideo
    /// is "yes" and EvnoRenAds.Instance reports a video can be shown; the reward type chosen is
    /// stored in GlobalScript.instance.videoRewardType.
    /// </summary>
    IEnumerator activatereward()
    {
        // The reward popup waits until no splash screen or other popup is active.
        while (SceneLoader.Instance.splash != null || NotificationScreenScript.instance || (facebookShare.instance && facebookShare.instance.isActiveAndEnabled) || AboutUsScript.instance ||
            DailyBonusScript.instance || WeaponUnlockScript.instance || OffersPopUp.instance || (SalesIconClick.instance && SalesIconClick.instance.isActiveAndEnabled)
            || (SettingsLanlerio.instance && SettingsLanlerio.instance.isActiveAndEnabled) || (InAppPurchases.instance && InAppPurchases.instance.isActiveAndEnabled))
        {
            yield return null;
        }

        if (GlobalScript.rewardactivate)
        {
            if (ServerDataParser.showvideo == "yes" && EvnoRenAds.Instance.CanShowRewardedVideo())
            {
                // Below 4 energy the video offers energy (1); otherwise it offers 500 coins.
                if (GlobalScript.energy < 4)
                {

                    Debug.Log("VALUEEEEEEssssss IS !!!! " + GlobalScript.rewardactivate + ">>ENERGY");
                    GameObject load_obj = Instantiate(Resources.Load("Notification")) as GameObject;
					load_obj.GetComponent<NotificationScreenScript>().rewardingvideoPopup("DON'T MISS OUT!","EARN THIS:",1,2,false);
					GlobalScript.instance.videoRewardType = VideoRewardTypes.energy;

					// Both offer branches log the same event to both analytics calls.
					FacebookManager.instance.LogEvent("Video PopUp Shown");
					PBFireBaseAnalytics.Instance.LogEvent("VideoPopUpShown");
                }
                else
                {
                    Debug.Log("VALUEEEEEEssssss IS !!!! " + GlobalScript.rewardactivate + "COINS");
                    GameObject load_obj = Instantiate(Resources.Load("Notification")) as GameObject;
					load_obj.GetComponent<NotificationScreenScript>().rewardingvideoPopup("DON'T MISS OUT!","EARN THIS:",500,1,false);
					GlobalScript.instance.videoRewardType = VideoRewardTypes.coins;

					FacebookManager.instance.LogEvent("Video PopUp Shown");
					PBFireBaseAnalytics.Instance.LogEvent("VideoPopUpShown");
                }
            }
            // Cleared even if no video could be shown, so the offer is made at most once per
            // activation.
            GlobalScript.rewardactivate = false;
        }
    }

    /// <summary>
    /// Fills clone with ten inactive instances of the pointer_animp prefab, then shows or hides the
    /// screen depending on the game type.
    /// </summary>
    IEnumerator createEpisodes()
    {
        int count = 0;

        // The count is fixed at ten, independent of totalItems1, so clone ends with ten entries
        // provided the object stays active for the roughly two seconds this takes.
        while (count < 10)
        {
            count++;
            GameObject episode = Instantiate(Resources.Load("pointer_animp")) as GameObject;
            // count is already incremented, so the first clone is named "Episode2"; clone[i] still
            // corresponds to episode i + 1.
            episode.name = "Episode" + (count + 1);
            // Kept inactive until refreshPlayButton or hideGameObject activates the one for the
            // selected episode.
            episode.SetActive(false);
            clone.Add(episode);
            // Spreads the ten instantiations over about two seconds. hideGameObject, and with it
            // any use of clone, waits until all are created.
            yield return new WaitForSeconds(0.2f);
        }

        yield return null;

        if (BIOMenu.gameType == GameType.SinglePlayer)
        {
            // In single-player mode the screen stays visible unless the store menu is open; any
            // other game type hides it.
            hideGameObject(SceneLoader.isStoreMenu ? false : true);
        }
        else
        {
            hideGameObject(true);
        }

    }
	
    /// <summary>
    /// Recursive so every child renders on the given layer too.
    /// </summary>
    void setLayer(GameObject obj, int layer)
    {
        obj.layer = layer;
        for (int i = 0, size = obj.transform.childCount; i < size; i++)
            setLayer(obj.transform.GetChild(i).gameObject, layer);
    }

    /// <summary>
    /// hide = true deactivates this object and hands touch input to other toolkits. hide = false
    /// restores it, resets the selection trackers so the next refresh animates, and slides the
    /// window in from the right.
    /// </summary>
    public void hideGameObject(bool hide)
    {
        gameObject.SetActive(!hide);
        // The glow is always switched off here; it is turned back on in scrollEnded for unlocked
        // episodes or by glowVisible.
        glowType.SetActive(false);

        buttonToolkit.useOutsideTouchControl = !hide;
        commonToolkit.useOutsideTouchControl = !hide;

		// The header's two toolkits follow the same flag, so hiding this screen also hands them
		// their outside-touch state.
		UpperHeader.instance.buttonToolkit.useOutsideTouchControl = !hide;
		UpperHeader.instance.offersToolkit.useOutsideTouchControl = !hide;
		
        // Back stays blocked until the window finishes sliding in and OnWindowAnimCompleted sets
        // it again.
        allowBack = false;

        _showAnimation = false;
        // A new enumerator is passed here, so this call does not stop the running coroutine; the
        // loop actually ends because _showAnimation was cleared just above.
        StopCoroutine(showMultiPlayerButtonAnimation());
        
		// The multiplayer entry is only shown or hidden once the tutorial flag is false; the
		// default of true keeps it untouched for players who have never stored the flag.
		if(!AppPrefsNew.GetBool("IsStartingTut", true))
		{
			MultiplayerButton.hidden = hide;
			multiText.hidden = hide;
			multiLowerText.hidden = hide;
		}
		

        if (!hide)
        {
            _showAnimation = true;
            // Started only in the shown case, after SetActive(true) above, because a coroutine
            // cannot be started on an inactive object.
            StartCoroutine(showMultiPlayerButtonAnimation());

            fromEnabled = false;

            // Records this screen as both the current and the previous menu flow screen and
            // switches the game type to single player.
            UpperHeader.prevMenuFlowScreen = MenuFlowScreens.MapSelection;
            BIOMenu.gameType = GameType.SinglePlayer;
            UpperHeader.menuFlowScreen = MenuFlowScreens.MapSelection;
            prevSelection = -1;
            prevSelection1 = -1;

            if (Load_chat.instance != null)
            {
                Load_chat.instance.gameObject.SetActive(true);
            }

            // Clears the forced chat close that scrollEnded sets for locked episodes.
            Load_chat.forceClose = false;

            Debug.Log(">> back on episode: " + GlobalScript.episode);
            // Requires createEpisodes to have finished filling clone, and GlobalScript.episode to
            // be a valid zero-based index into it.
            lastEpisode = clone[GlobalScript.episode];
            clone[GlobalScript.episode].SetActive(true);


            // Mission index within the selected episode, zero-based: 25 missions per episode, so
            // level 57 in episode 3 gives |25 - (75 - 57)| - 1 = 6. Clamped to 0..24 because a
            // level outside the episode would otherwise index past the 25 slots.
            currentSelection1 = Mathf.Abs(25 - ((_episodeVal * 25) - GlobalScript.level)) - 1;
            currentSelection1 = Mathf.Clamp(currentSelection1, 0, 24);

			

            currentSelection = GlobalScript.episode;

            PlayGameType.singlePlayWeapon = (SinglePlayWeapon)WeaponDetails.WeaponAccToLevel(GlobalScript.level);
            // WeaponAccToLevel chooses the weapon for the current level; a value other than the
            // three listed leaves the previous name in place.
            switch (PlayGameType.singlePlayWeapon)
            {
                case SinglePlayWeapon.Bow:
                    weaponName.text = gunconfiguration.Name_Bow;
                    break;
                case SinglePlayWeapon.Spear:
                    weaponName.text = gunconfiguration.Name_Sp;
                    break;
                case SinglePlayWeapon.Catapult:
                    weaponName.text = gunconfiguration.Name_Cat;
                    break;
            }

            // The same offset without the -1 selects the CSV row, clamped to 0..25. Column 3 holds
            // the objective text and column 2 the value substituted for "<n>".
            description1.text = Constant.CSVEpisode1[Mathf.Clamp(Mathf.Abs(25 - ((_episodeVal * 25) - GlobalScript.level)), 0, 25)][0][(int)(3)];
            description1.text = description1.text.Replace("<n>", Constant.CSVEpisode1[Mathf.Clamp(Mathf.Abs(25 - ((_episodeVal * 25) - GlobalScript.level)), 0, 25)][0][(int)(2)]);

            // Places the window one screen width to the right, off screen, as the start point of
            // the slide-in.
            window.position = windowPos + Vector3.right * Screen.width;
            // AnimateAll scrolls the strip to the saved episode and starts the rate check.
            StartCoroutine(AnimateAll());
        }
        else
        {
            // When no episode object is active, the glow is hidden instead.
            if(lastEpisode!=null)
				lastEpisode.SetActive(false);
			else
            	glowType.SetActive(false);
        }
    }

    IEnumerator AnimateAll()
	{
		// Waits one frame so the scroll layout is active before scrolling to the saved page.
		yield return new WaitForSeconds(0.00001f);
		// Scrolls to the zero-based saved episode over 0.4 seconds.
		hScroll1.scrollToPage(GlobalScript.episode, true, 0.4f, false);
		
		// Gives touch back to both toolkits without waiting for OnWindowAnimCompleted.
		buttonToolkit.useOutsideTouchControl = false;
        commonToolkit.useOutsideTouchControl = false;

        // The rate check is skipped while the tutorial flag reads true.
        if (!AppPrefsNew.GetBool("IsStartingTut"))
        {
            StartCoroutine(checkForRatePopup());
        }

    }

    /// <summary>
    /// Runs when paging settles. Within unlocked episodes it enables the side and header buttons;
    /// otherwise it greys them out, forces chat closed and shows the lock overlay.
    /// </summary>
    void scrollEnded(UIAbstractTouchableContainer sender)
    {
        int value = hScroll1.getCurrentPage();
        if (currentWeapon != null)
        {
            currentWeapon.SetActive(false);
        }
        // Parks the window off screen; refreshMap slides it back only for unlocked episodes, so a
        // locked page leaves it hidden.
        window.position = windowPos + Vector3.right * Screen.width;

        int value1 = (value);
        currentSelection = value1;

        GlobalScript.episode = currentSelection;

        if (SceneLoader.Instance.splash == null && UI.instance != null)
        {
            UI.instance.playSound(slidesound);
        }

        _episodeCount = value;
        // Example: page 2 gives _episodeVal 3; with playedTillEpisode 2 that episode takes the
        // locked branch below.
        _episodeVal = value + 1;
        // Episodes after playedTillEpisode are locked.
        if (_episodeVal <= GlobalScript.playedTillEpisode)
        {
            currentSelection1 = Mathf.Abs(25 - ((_episodeVal * 25) - GlobalScript.level)) - 1;
            currentSelection1 = Mathf.Clamp(currentSelection1, 0, 24);

            profileButton.hidden = false;
            buttoniconL.hidden = false;
            leaderboardButton.hidden = false;
            buttoniconP.hidden = false;
            chatButton.hidden = false;
            buttoniconC.hidden = false;
            fbButton.hidden = false;
            fb_icon.hidden = false;
            glowType.SetActive(true);
            Load_chat.forceClose = false;

            // The header is re-enabled only outside the tutorial, while the locked branch disables
            // it in every case.
            if (!AppPrefsNew.GetBool("IsStartingTut"))
            {
                UpperHeader.instance.backbutton.disable = false;
                UpperHeader.instance.plusbutton.disable = false;
                UpperHeader.instance.fb_icon.disable = false;

                UpperHeader.instance.saleSideIcon.color = Color.white;
                UpperHeader.instance.backbutton.color = Color.white;
                UpperHeader.instance.plusbutton.color = Color.white;
                UpperHeader.instance.fb_icon.color = Color.white;
				
				MultiplayerButton.disable = false;
				MultiplayerButton.color = Color.white;
            }
        }
        else
        {
			// Locked episodes reset the mission index to 0 and hide every side button with its
			// icon.
			currentSelection1 = 0;
            profileButton.hidden = true;
            buttoniconL.hidden = true;
            leaderboardButton.hidden = true;
            buttoniconP.hidden = true;
            chatButton.hidden = true;
            buttoniconC.hidden = true;
            fbButton.hidden = true;
            fb_icon.hidden = true;
            glowType.SetActive(false);
            Load_chat.forceClose = true;

            UpperHeader.instance.backbutton.disable = true;
            UpperHeader.instance.plusbutton.disable = true;
            UpperHeader.instance.fb_icon.disable = true;

            UpperHeader.instance.saleSideIcon.color = Color.gray;
            UpperHeader.instance.backbutton.color = Color.gray;
            UpperHeader.instance.plusbutton.color = Color.gray;
            UpperHeader.instance.fb_icon.color = Color.gray;
			
            MultiplayerButton.disable = true;
            MultiplayerButton.color = Color.gray;
        }

        // The CSV must be reloaded before refreshMap reads its rows.
        RefreshEpisodeCSV(_episodeVal);
        // Hides the previous episode object; refreshMap then activates the one for the new
        // _episodeVal.
        lastEpisode.SetActive(false);
        // lastEpisode must be set here; hideGameObject sets it on show, while backPressed leaves
        // it null until the next show.
        refreshMap();

        if (_episodeVal <= GlobalScript.playedTillEpisode)
        {
            // On unlocked episodes the episode's own toolkits take input; on locked ones they are
            // handed to outside touch so the map cannot be used.
            lastEpisode.gameObject.GetComponent<GUIScrolling>().ButtonToolkit.useOutsideTouchControl = false;
            lastEpisode.gameObject.GetComponent<GUIScrolling>().TextToolkit.useOutsideTouchControl = false;
            ToggleEpisodeOnOff(true);
        }
        else
        {
            lastEpisode.gameObject.GetComponent<GUIScrolling>().ButtonToolkit.useOutsideTouchControl = true;
            lastEpisode.gameObject.GetComponent<GUIScrolling>().TextToolkit.useOutsideTouchControl = true;
            ToggleEpisodeOnOff(false);
        }
    }
	
	/// <summary>
	/// Opens the store page for rating; the rate popup calls it as its callback.
	/// </summary>
	public void LikenRate()
	{
		Debug.Log("here to open url----rate it*****");
		Application.OpenURL("market://details?id=com.example.arrowforce");
	}
	
	/// <summary>
	/// Loads the CSV named "Episode" plus the one-based number, e.g. "Episode3" for page 2, into
	/// the shared table that refreshMap, refreshMap1 and hideGameObject index. Clear empties the
	/// old list object itself, so any other holder of that list sees it empty too.
	/// </summary>
	private void RefreshEpisodeCSV(int episodeNum)
	{
		Constant.CSVEpisode1.Clear();
        Constant.CSVEpisode1 = CsvData.ReadAndParseCSV("Episode" + episodeNum);
	}
	
	/// <summary>
	/// Tapping an episode only scrolls to it. scrollEnded then loads data and refreshes the window,
	/// so the header is disabled here until that happens.
	/// </summary>
	private void lowerPanelButtonPressed(UIButton sender)
	{
		UpperHeader.instance.backbutton.disable = true;
		UpperHeader.instance.plusbutton.disable = true;
		UpperHeader.instance.fb_icon.disable = true;
		UpperHeader.instance.glowType.SetActive(false);
		
		UpperHeader.instance.backbutton.color = Color.gray;
		UpperHeader.instance.plusbutton.color = Color.gray;
		UpperHeader.instance.fb_icon.color = Color.gray;
		
        showWindowAnim = true;
        // A weapon exists only once lowerPanelButtonPressed1 has created one.
        if (currentWeapon != null)
        {
            currentWeapon.SetActive(false);
        }
        glowType.SetActive(false);
        window.position = windowPos + Vector3.right * Screen.width;
        // userData is the one-based episode number, set when the buttons were created.
        _episodeVal = (int)sender.userData;
		
        int val = (int)sender.userData;
        // userData is one-based and pages are zero-based.
        hScroll1.scrollToPage(val-1, true, 0.4f, false);

        int val1 = (int)sender.userData;
        // The old episode object is hidden at once; refreshPlayButton activates the new one during
        // scrollEnded's refresh.
        lastEpisode.SetActive(false);

        selectedButton = sender;
        currentSelection = val1 - 1;

        GlobalScript.episode = currentSelection;
	}

    /// <summary>
    /// hide = true shrinks the lock overlay to zero scale rather than hiding it. The message
    /// depends on _episodeVal: below 8 the lock text, otherwise the coming-soon text.
    /// </summary>
    public void ToggleEpisodeOnOff(bool hide)
    {
        if (hide)
        {
            // Zero scale collapses each piece of the overlay while it stays in the layout.
            centerBG.localScale = Vector3.zero;
            centerTextFrame.localScale = Vector3.zero;
            centerText.text = string.Empty;
            centerLock.localScale = Vector3.zero;
        }
        else
        {
            centerBG.localScale = Vector3.one;
            centerTextFrame.localScale = Vector3.one;
            // Reads through the static instance, so it needs StartScreen to have set instance.
            if (instance._episodeVal < 8)
            {
                centerText.text = "Please complete atleast 23 Missions of the previous Episode\nto unlock these Missions.";
            }
            else
            {
                centerText.text = "Stay in touch. This Episode is Coming Soon.";
            }
            centerLock.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Pushes the glow to z -2 in its parent; glowPositionIn returns it to the parent's origin.
    /// refreshMap switches between the two, and OnWindowAnimCompleted moves it back in.
    /// </summary>
    void glowPositionOut()
    {
        glowType.transform.localPosition = new Vector3(0, 0, -2);
    }

    void glowPositionIn()
    {
        glowType.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Builds or reuses the 3D model of the weapon for the current level, using the player's
    /// selected variant, and shows mission number sender of the episode.
    /// </summary>
    public void lowerPanelButtonPressed1(int sender)
    {
		Debug.Log(">> LPBP1 <<");
        int val1 = (int)sender;

        // Same weapon-name lookup as in hideGameObject, based on GlobalScript.level.
        PlayGameType.singlePlayWeapon = (SinglePlayWeapon)WeaponDetails.WeaponAccToLevel(GlobalScript.level);
        switch (PlayGameType.singlePlayWeapon)
        {
            case SinglePlayWeapon.Bow:
                weaponName.text = gunconfiguration.Name_Bow;
                break;
            case SinglePlayWeapon.Spear:
                weaponName.text = gunconfiguration.Name_Sp;
                break;
            case SinglePlayWeapon.Catapult:
                weaponName.text = gunconfiguration.Name_Cat;
                break;
        }

        // Phone layouts shift the model right and shrink it. On a wide phone the bow sits at x
        // 0.17 with scale 0.35 - 0.1 = 0.25, and a low-end Android wide layout moves it 0.05 less,
        // to 0.12.
        float offsetx=0;
        float scale=0;
        switch (SceneLoader.Device_Type)
        {
            case DeviceResolutionType.Iphone:
                offsetx=0.045f;
                scale=-0.05f;
                break;
            case DeviceResolutionType.IphoneWide:
            case DeviceResolutionType.Iphone6:
            case DeviceResolutionType.Iphone6p:
                offsetx=0.17f;
                scale=-0.1f;
                if (SceneLoader.androidLowerDevice)
                {
                    offsetx -= 0.05f;
                }
                break;

        }
        switch (PlayGameType.singlePlayWeapon)
        {
            case SinglePlayWeapon.Bow:
                {
					Debug.Log(">> LPBP Bow <<");
                    // The other two models are hidden so only the chosen weapon can show.
                    if (spear != null)
                    {
                        spear.SetActive(false);
                    }
                    if (cat != null)
                    {
                        cat.SetActive(false);
                    }

                    // A changed variant index destroys the cached model so the block below reloads
                    // the right prefab.
                    if(_bowNum!=GlobalScript.selectionGridBowInt)
                    {
                        // destroy
                        DestroyObject(bow);
                        bow = null;
                    }
                    if (bow == null)
                    {
                        // An empty holder is parented first; the prefab instance goes under it and
                        // gets the device offsets as local values.
                        bow = new GameObject();
                        bow.transform.parent = gameObject.transform;
                        Debug.Log(">> Bow" + (GlobalScript.selectionGridBowInt + 1));
                        // The Resources path uses the variant index plus one, so selection 0 loads
                        // "finalguns/Bow1".
                        bow1 = Instantiate(Resources.Load("finalguns/Bow" + (GlobalScript.selectionGridBowInt + 1)),
                                       centerpoint.position, centerpoint.rotation) as GameObject;
                        bow1.transform.parent = bow.transform; ;
                        bow1.transform.localPosition = new Vector3(offsetx, -0.19f, 2f);
						bow1.transform.localScale = Vector3.one * (0.35f + scale);
                        bow1.transform.localRotation = Quaternion.Euler(new Vector3(-90f, 180f, 0f));
                        _bowNum=GlobalScript.selectionGridBowInt;
                    }
                    // Left inactive; the slide in ShowWeapon or the repeated-mission branch below
                    // activates it.
                    bow.SetActive(false);
                    currentWeapon = bow;
                    // The model is attached to this object, so it is hidden and shown with the
                    // screen.
                    bow.transform.parent = transform;
                    setLayer(bow, LayerMask.NameToLayer("menu3"));
                    break;
                }
            case SinglePlayWeapon.Catapult:
                {
					Debug.Log(">> LPBP Cat <<");
                    if (bow != null)
                    {
                        bow.SetActive(false);
                    }
                    if (spear != null)
                    {
                        spear.SetActive(false);
                    }

                    if(_catNum!=GlobalScript.selectionGridCatapultInt)
                    {
                        // destroy
                        DestroyObject(cat);
                        cat = null;
                    }

                    if (cat == null)
                    {
                        cat = new GameObject();
                        cat.transform.parent = gameObject.transform;
                        Debug.Log(">> Catapult" + (GlobalScript.selectionGridCatapultInt + 1));
                        cat1 = Instantiate(Resources.Load("finaldrones/Catapult" + (GlobalScript.selectionGridCatapultInt + 1)),
                       centerpoint.position, centerpoint.rotation) as GameObject;
                        cat1.transform.parent = cat.transform;
                        cat1.transform.localPosition = new Vector3(0.01f+offsetx, -0.235f, 2f);
                        // Example: variant 1 on an iPad layout, where scale stays 0, first gets
                        // 0.45 and then 0.0285 from the branch below.
                        cat1.transform.localScale = Vector3.one * (0.45f + scale);
                        // Variants above 0 use a much smaller base scale, and variant 2 also needs
                        // a rotation.
                        if (GlobalScript.selectionGridCatapultInt > 0)
                        {
                            cat1.transform.localScale = Vector3.one * (0.0285f + scale);
                        }
                        if (GlobalScript.selectionGridCatapultInt == 2)
                        {
                            cat1.transform.localRotation = Quaternion.Euler(new Vector3(90f, 0f, 0f));
							cat1.transform.localScale = new Vector3(.00017f, .00017f, .00017f);
                        }

                        // Phone layouts replace the scale chosen above with fixed values per
                        // variant.
                        if ((SceneLoader.Device_Type == DeviceResolutionType.Iphone)  || (SceneLoader.Device_Type == DeviceResolutionType.Iphone6)
                                || (SceneLoader.Device_Type == DeviceResolutionType.Iphone6p) || (SceneLoader.Device_Type == DeviceResolutionType.IphoneWide))
                        {
                            if (GlobalScript.selectionGridCatapultInt == 0)
                            {
                                cat1.transform.localScale = Vector3.one * 0.4f;
                            }
                            else if (GlobalScript.selectionGridCatapultInt == 1)
                            {
                                cat1.transform.localScale = Vector3.one * 0.0265f;
                            }
                            else if (GlobalScript.selectionGridCatapultInt == 2)
                            {
                                cat1.transform.localRotation = Quaternion.Euler(new Vector3(90f, 0f, 0f));
                                cat1.transform.localScale = new Vector3(.00015f, .00015f, .00015f);
                            }
                            else
                            {
                                cat1.transform.localScale = Vector3.one * 0.0285f;
                            }
                        }
                        // Stored after the build so a later call with the same variant reuses this
                        // model.
                        _catNum=GlobalScript.selectionGridCatapultInt;
                    }
                    cat.SetActive(false);
                    currentWeapon = cat;
                    cat.transform.parent = transform;
                    setLayer(cat, LayerMask.NameToLayer("menu3"));
                    break;
                }
			case SinglePlayWeapon.Spear:
				{
					Debug.Log(">> LPBP Spear <<");
					if (bow != null)
					{
						bow.SetActive(false);
					}
					if (cat != null)
					{
						cat.SetActive(false);
					}

                    if(_spearNum!=GlobalScript.selectionGridSpearInt)
                    {
                        // destroy
                        DestroyObject(spear);
                        spear = null;
                    }

					if (spear == null)
					{
						spear = new GameObject();
						spear.transform.parent = gameObject.transform;
						Debug.Log(">> Spear" + (GlobalScript.selectionGridSpearInt + 1));
						spear1 = Instantiate(Resources.Load("finalguns/Spear" + (GlobalScript.selectionGridSpearInt + 1)),
						                     centerpoint.position, centerpoint.rotation) as GameObject;
						spear1.transform.parent = spear.transform;
						spear1.transform.localPosition = new Vector3(offsetx, -0.18f, 2f);
						// The spear uses a base scale of 1 plus the device offset, e.g. 0.9 on a
						// wide phone.
						spear1.transform.localScale = Vector3.one * (1f + scale);
                        _spearNum=GlobalScript.selectionGridSpearInt;
					}
					spear.SetActive(false);
					currentWeapon = spear;
					spear.transform.parent = transform;
					setLayer(spear, LayerMask.NameToLayer("menu3"));
					break;
				}
        }

        // This value is replaced right below by val1.
        if (currentSelection1 == 0)
        {
            currentSelection1 = Mathf.Abs(25 - ((_episodeVal * 25) - GlobalScript.level)) - 1;
        }

        // From here on the mission index is the argument, zero-based.
        currentSelection1 = val1;

        // Only a repeat of the same mission index other than 0 shows the weapon at once and starts
        // the delayed glow.
        if (currentSelection1 != prevSelection1)
        {
        }
        else
        {
            if (currentSelection1 != 0)
            {
                currentWeapon.SetActive(true);
                StartCoroutine(glowVisible());
            }
        }

        // refreshMap1 updates the title and objective and decides whether to slide the window and
        // weapon in.
        refreshMap1();
    }

    /// <summary>
    /// Needs currentWeapon, so it can run only after lowerPanelButtonPressed1 has prepared a model.
    /// </summary>
    void ShowWeapon()
    {
        Debug.Log("in Show Weapon!!!");
        Debug.Log("in Show Weapon_2 !!!" + currentWeapon.name);

        // Starts 50 units to the right so moveObject slides it in to the origin.
        currentWeapon.transform.position = currentWeapon.transform.position + Vector3.right * 50;
        // The moved position is passed as the start and world zero as the end; moveObject also
        // activates the model.
        StartCoroutine(moveObject(currentWeapon.transform, currentWeapon.transform.position, Vector3.zero, 0.5f));
    }

    /// <summary>
    /// The flag pair makes a new call wait until any running slide finishes. Clearing
    /// _runningWeapon first ends the earlier loop on its next frame. Real time is used, so the
    /// slide ignores Time.timeScale.
    /// </summary>
    IEnumerator moveObject(Transform objectToCome, Vector3 pointFromCome, Vector3 pointToCome, float duration = 1f)
    {
        _runningWeapon = false;
        while (isRunningWeapon)
        {
            yield return 0;
        }
        _runningWeapon = true;

        isRunningWeapon = true;
        Vector3 startPos = pointFromCome;

        // Placed at the start before it is activated, so it does not appear at its old spot.
        objectToCome.position = startPos;
        objectToCome.gameObject.SetActive(true);

        // The clock starts one frame after activation.
        yield return 0;
        float starttime = Time.realtimeSinceStartup;

        while (_runningWeapon)
        {
            float currenttime = Time.realtimeSinceStartup;

            float easetime = 1f;
            // A duration of 0 or less gives easetime 1, which puts the object on the target and
            // ends the loop in the first pass.
            if (duration > 0f)
            {
                easetime = Easing.Exponential.easeOut((currenttime - starttime) / duration);
            }
            objectToCome.position = Vector3.Lerp(startPos, pointToCome, easetime);

            // Ends on either elapsed time or full easing, and then snaps to the exact target.
            if (currenttime >= starttime + duration || easetime >= 1f)
            {
                _runningWeapon = false;
            }
            yield return 0;
        }
        isRunningWeapon = false;

        objectToCome.position = pointToCome;
    }

    /// <summary>
    /// Reads the environment and protection types from columns 9 and 10 of the level's row in the
    /// configuration CSV, then hands over to the weapon screen.
    /// </summary>
    public void playButtonPressed1(UIButton sender)
    {
        // Type and type count are derived from GlobalScript.level; the CSV row read next is
        // indexed by the level itself.
        PlayGameType.singlePlayGameType = (SinglePlayGameType)WeaponDetails.TypeAccToLevel(GlobalScript.level);
        PlayGameType.singlePlayGameTypeLevel = WeaponDetails.TypeCountAccToLevel(GlobalScript.level);
        Debug.Log("LVL=> " + GlobalScript.level);
        PlayGameType.environmentType = (EnvironmentType)System.Convert.ToInt32(Constant.CSVConfigurationLoading[GlobalScript.level][0][9]);

        PlayGameType.protectionType = (ProtectionType)System.Convert.ToInt32(Constant.CSVConfigurationLoading[GlobalScript.level][0][10]);

        // Opens the weapon screen before hiding this one.
        EquippedGuns.instance.hideGameObject(false, false);
        instance.hideGameObject(true);
    }

    /// <summary>
    /// After 0.9 seconds does the same hand-over as playButtonPressed1, but sets the weapon and
    /// leaves out the type count and protection type.
    /// </summary>
    IEnumerator animateTextThenPlay()
    {
        yield return new WaitForSeconds(0.9f);
        PlayGameType.singlePlayWeapon = (SinglePlayWeapon)WeaponDetails.WeaponAccToLevel(GlobalScript.level);
		PlayGameType.singlePlayGameType = (SinglePlayGameType)WeaponDetails.TypeAccToLevel(GlobalScript.level);
		PlayGameType.environmentType = (EnvironmentType)System.Convert.ToInt32(Constant.CSVConfigurationLoading[GlobalScript.level][0][9]);

        EquippedGuns.instance.hideGameObject(false, false);
        instance.hideGameObject(true);
    }

    /// <summary>
    /// Moves to the level only for an episode marked downloaded, passing the current level to
    /// EquippedGuns.
    /// </summary>
    public void playButtonPressed(UIButton sender)
    {
		GlobalScript.episode = currentSelection;

        // isDownloaded is indexed by zero-based episode and has 12 entries.
        if (isDownloaded[currentSelection])
        {
            EquippedGuns.instance.buttonPressedForButton(GlobalScript.level);
        }
    }

    /// <summary>
    /// Refreshes the mission window for the episode in currentSelection and _episodeVal, activates
    /// its episode object through refreshPlayButton, and slides the window in for unlocked
    /// episodes.
    /// </summary>
    void refreshMap()
    {
        // Both texts are hidden first so exactly the one for the chosen branch is shown again.
        description1.hidden = true;
        description.hidden = true;

        if (isDownloaded[currentSelection])
        {
            description.hidden = true;
            description1.hidden = false;
            description2.hidden = false;

            // Same row arithmetic as in hideGameObject; Constant.CSVEpisode1 must already hold the
            // file for _episodeVal, which RefreshEpisodeCSV loads in scrollEnded before this runs.
            description1.text = Constant.CSVEpisode1[Mathf.Clamp(Mathf.Abs(25 - ((_episodeVal * 25) - GlobalScript.level)), 0, 25)][0][(int)(3)];
            description1.text = description1.text.Replace("<n>", Constant.CSVEpisode1[Mathf.Clamp(Mathf.Abs(25 - ((_episodeVal * 25) - GlobalScript.level)), 0, 25)][0][(int)(2)]);

            // Global mission number: (episode - 1) * 25 plus the one-based index within the
            // episode, so episode 2 with index 4 shows "MISSION 30".
            description2.text = "MISSION " + (((_episodeVal - 1) * 25) + currentSelection1 + 1);
        }
        else
        {
            description.hidden = false;
            // _episodeCount is the zero-based page, so page 0 shows the first name in mapnames.
            description2.text = mapnames[_episodeCount];
        }

        fromEnabled = true;
        refreshPlayButton();

        // currentSelection is zero-based and playedTillEpisode one-based, so this branch also
        // covers the first locked episode.
        if (currentSelection <= GlobalScript.playedTillEpisode)
        {
            if (_episodeVal <= GlobalScript.playedTillEpisode)
            {
                windowAnim = window.positionFromTo(0.5f, windowPos + Vector3.right * Screen.width, windowPos, Easing.Exponential.easeOut);
                windowAnim.onComplete = OnWindowAnimCompleted;
            }

            // Recorded so the next call can tell whether the episode changed.
            prevSelection = currentSelection;

			message = Constant.CSVEpisode1[Mathf.Clamp(Mathf.Abs(25 - ((_episodeVal * 25) - GlobalScript.level)), 0, 25)][0][(int)(3)];
			message = message.Replace("<n>", Constant.CSVEpisode1[Mathf.Clamp(Mathf.Abs(25 - ((_episodeVal * 25) - GlobalScript.level)), 0, 25)][0][(int)(2)]);
			description1.text = message;

            isRuning = false;
        }
        else if ((currentSelection != prevSelection) && (_episodeVal <= GlobalScript.playedTillEpisode))
        {
            if (_showEpisodeDesc)
            {
                objLabel.hidden = true;
                fbButton.hidden = true;
				glowPositionOut();
                description.text = "This Episode is Locked!";
            }
            else
            {
                objLabel.hidden = false;
                fbButton.hidden = false;
				glowPositionIn();

                message = Constant.CSVEpisode1[Mathf.Clamp(Mathf.Abs(25 - ((_episodeVal * 25) - GlobalScript.level)), 0, 25)][0][(int)(3)];
                message = message.Replace("<n>", Constant.CSVEpisode1[Mathf.Clamp(Mathf.Abs(25 - ((_episodeVal * 25) - GlobalScript.level)), 0, 25)][0][(int)(2)]);
                description1.text = message;
            }

            isRuning = false;
            windowAnim = window.positionFromTo(0.5f, windowPos + Vector3.right * Screen.width, windowPos, Easing.Exponential.easeOut);
            windowAnim.onComplete = OnWindowAnimCompleted;

            prevSelection = currentSelection;
        }
    }

    /// <summary>
    /// Window refresh for a single mission: shows "MISSION n", slides window and weapon in when the
    /// mission index changes or is 0, and writes the objective from the CSV.
    /// </summary>
    void refreshMap1()
    {
        description.hidden = true;
        description1.hidden = false;

        description2.text = "MISSION " + (((_episodeVal - 1) * 25) + currentSelection1 + 1);
        // The window slides in again only when the mission index changes or is 0, while animation
        // is allowed.
        if (currentSelection1 != prevSelection1 && showWindowAnim)
        {
            description1.text = string.Empty;
            windowAnim = window.positionFromTo(0.5f, windowPos + Vector3.right * Screen.width, windowPos, Easing.Exponential.easeOut);
            _isWindowOn = true;
            windowAnim.onComplete = OnWindowAnimCompleted;
            ShowWeapon();
        }
        else if (currentSelection1 == 0 && showWindowAnim)
        {
            windowAnim = window.positionFromTo(0.5f, windowPos + Vector3.right * Screen.width, windowPos, Easing.Exponential.easeOut);
            _isWindowOn = true;
            windowAnim.onComplete = OnWindowAnimCompleted;
            ShowWeapon();
        }

        // Without the window animation, the first call after enabling only sets fromEnabled, and
        // later calls show the weapon.
        if (!showWindowAnim)
        {
            if (fromEnabled)
            {
                ShowWeapon();
            }
            else
            {
                fromEnabled = true;
            }
        }

        refreshPlayButton();

        // Recorded after the slide decision, so the next call compares against this mission.
        prevSelection1 = currentSelection1;
		
		message = string.Empty;
		// Example: for episode 2 at level 30 the row is |25 - (50 - 30)| = 5; the clamp to 0..25
		// allows 26 rows.
		message = Constant.CSVEpisode1[Mathf.Clamp(Mathf.Abs(25 - ((_episodeVal * 25) - GlobalScript.level)), 0, 25)][0][(int)(3)];
		message = message.Replace("<n>", Constant.CSVEpisode1[Mathf.Clamp(Mathf.Abs(25 - ((_episodeVal * 25) - GlobalScript.level)), 0, 25)][0][(int)(2)]);
        description1.text = message;
        isRuning = false;
    }

    /// <summary>
    /// During the tutorial, or while the weapon-unlock popup exists, outside touch stays on so this
    /// screen does not take input.
    /// </summary>
    void OnWindowAnimCompleted()
    {
        if(AppPrefsNew.GetBool("IsStartingTut") || WeaponUnlockScript.instance != null)
		{
			buttonToolkit.useOutsideTouchControl = true;
            commonToolkit.useOutsideTouchControl = true;
		}
		else 
		{
			buttonToolkit.useOutsideTouchControl = false;
            commonToolkit.useOutsideTouchControl = false;
		}

		// The header's toolkits take input again after every slide, whatever the tutorial state.
		UpperHeader.instance.buttonToolkit.useOutsideTouchControl = false;
		UpperHeader.instance.offersToolkit.useOutsideTouchControl = false;

        // The hardware back button is only honoured after the window has finished sliding in.
        allowBack = true;

        glowPositionIn();
    }


    /// <summary>
    /// Decides once per show whether to open the rate prompt, based on missions won in the current
    /// episode.
    /// </summary>
    IEnumerator checkForRatePopup()
    {
        wonMissions = GlobalScript.instance.MissionsWonInAnEpisode(GlobalScript.episode);
        Debug.Log("wonmissions are*****" + wonMissions);
        // Examples: 10 wins in episode 0 or 5 wins in episode 1 can prompt, while 5 wins in
        // episode 0 cannot.
        if (wonMissions == 5 && GlobalScript.episode == 0)
        {
            firsttimeRate = true;
        }
        else
        {
            firsttimeRate = false;
        }


        Debug.Log("rate once******" +AppPrefsNew.GetBool("rateOnce"));
        // Asks for a rating at every fifth won mission in the episode, but not at exactly 5 in the
        // first episode, not after "rateOnce" is set, and at most once per Start.
        if ((wonMissions % 5 == 0) && wonMissions > 0 && !(AppPrefsNew.GetBool("rateOnce")) && !(firsttimeRate) && comeOnce)
         {
            // Waits until no other popup is open, so the prompt does not stack on them.
            while (NotificationScreenScript.instance || WeaponUnlockScript.instance || (facebookShare.instance && facebookShare.instance.isActiveAndEnabled) || AboutUsScript.instance ||
	            DailyBonusScript.instance || (SalesIconClick.instance && SalesIconClick.instance.isActiveAndEnabled) || (SettingsLanlerio.instance && SettingsLanlerio.instance.isActiveAndEnabled) 
				|| (InAppPurchases.instance && InAppPurchases.instance.isActiveAndEnabled))
        {
            yield return null;
            }
            // The prompt's callback is LikenRate.
            notifRate = Instantiate(Resources.Load("Notification")) as GameObject;
            notifRate.GetComponent<NotificationScreenScript>().ratePopup("RATE IT", "If you like this game, \nPlease rate it 5", () =>
                                                                        {
                                                                            LikenRate();
                                                                        });
                                                
            comeOnce = false;

        }
    }

	/// <summary>
	/// Being a coroutine on this object, the delay ends without effect if the screen is hidden
	/// within the 30 seconds.
	/// </summary>
	IEnumerator glowVisible()
	{	
        Debug.Log("next button shine effect*******");
        // The glow on the next button only appears after 30 seconds of staying on the same
        // mission.
        yield return new WaitForSeconds(30f);
        glowType.SetActive(true);
	}

    /// <summary>
    /// Creates the glow holder and its prefab under this object on the menu3 layer, leaves it
    /// inactive, then places it per device type.
    /// </summary>
    private void showGlowEffect()
    {
        glowType = new GameObject();
        glowType.transform.parent = gameObject.transform;
        glowEffect = Instantiate(Resources.Load("GlowButtons/GlowButton1"),
                       glowPosition.position, glowPosition.rotation) as GameObject;
        glowEffect.transform.parent = glowType.transform;
        glowEffect.transform.localPosition = new Vector3(0.02f, -0.713f, 2f);
        // The negative x scale mirrors the effect horizontally.
        glowEffect.transform.localScale = new Vector3(-1f, 1.1f, 1f);
        glowEffect.transform.localRotation = Quaternion.Euler(new Vector3(3f, 0f, 2f));
        setLayer(glowEffect, LayerMask.NameToLayer("menu3"));
        glowType.SetActive(false);

        switch (SceneLoader.Device_Type)
        {
            case DeviceResolutionType.Iphone:
                glowEffect.transform.localPosition = new Vector3(0.06f, -0.684f, 2f);
                glowEffect.transform.localScale = new Vector3(-1.12f, 1.25f, 1f);
                break;
            case DeviceResolutionType.IphoneWide:
                glowEffect.transform.localPosition = new Vector3(0.197f, -0.654f, 2f);
                glowEffect.transform.localScale = new Vector3(-1.14f, 1.34f, 1f);
                if (SceneLoader.SUB_DEVICEFACTOR == "_tizen1.6")
                {
                    glowEffect.transform.localPosition = new Vector3(0.16f, -0.68f, 2f);
                    glowEffect.transform.localScale = new Vector3(-1.1f, 1.34f, 1f);
                }
                break;

            case DeviceResolutionType.Iphone6:
            case DeviceResolutionType.Iphone6p:
                glowEffect.transform.localPosition = new Vector3(0.194f, -0.652f, 2f);
                glowEffect.transform.localScale = new Vector3(-1.16f, 1.34f, 1f);
                break;
        }

        // This screen size overrides the device-type placement chosen above.
        if (Screen.width == 1024 && Screen.height == 600)
        {
            glowEffect.transform.localPosition = new Vector3(0.168f, -0.652f, 2f);
            glowEffect.transform.localScale = new Vector3(-1.14f, 1.34f, 1f);
        }
    }

    /// <summary>
    /// Also records currentSelection as GlobalScript.episode and activates the episode object for
    /// _episodeVal.
    /// </summary>
    void refreshPlayButton()
    {
        // Both branches clear the lock texture; only playable episodes also reset and show the
        // NEXT button.
        if (!isPlayble[currentSelection])
        {
            lockImage.texture = null;
        }
        else
        {

            playbutton.highlighted = false;
            playbutton.disable = false;
            playbutton.hidden = false;

            buttontext.text = "NEXT";
            buttontext.hidden = false;
            buttontext.color = GlobalScript.creamColor;

            buttontext.parentUIObject = playbutton;
            buttontext.positionCenter();
            buttontext.parentUIObject = window;

            lockImage.texture = null;
        }
        GlobalScript.episode = currentSelection;

        // _episodeVal is one-based and clone is zero-based; _episodeVal must be in 1..clone.Count
        // or this throws.
        lastEpisode = clone[_episodeVal - 1];
        lastEpisode.SetActive(true);
    }

    /// <summary>
    /// Animates progressbar toward statsvalue, waiting first for any earlier run to end. Going from
    /// 0.2 to 0.7 takes about half a second. If statsvalue equals the current value, dir is -1, so
    /// the first step goes below it, snaps back and ends the loop.
    /// </summary>
    IEnumerator changeStats(float statsvalue)
    {
        _running = false;

        while (isRunning)
        {
            yield return null;
        }

        _running = true;
        isRunning = true;

        int counter = 1;
        // Moves the bar one unit per second toward statsvalue and stops once it passes the target.
        // Clearing bit 0 of counter then ends the loop.
        int dir = statsvalue > progressbar.value ? (int)1 : (int)-1;

        while (_running)
        {
            progressbar.value += dir * Time.deltaTime;

            if (dir * (progressbar.value - statsvalue) > 0)
            {
                progressbar.value = statsvalue;
                dir = 0;
                counter &= ~0x01;
            }

            if (counter == 0)
            {
                _running = false;
            }

            yield return null;
        }

        isRunning = false;
    }
    /// <summary>
    /// Cleared by hideGameObject and set by OnWindowAnimCompleted.
    /// </summary>
    public bool allowBack = false; // for android back button check
	/// <summary>
	/// Returns to the main bio menu and clears lastEpisode so the next hide does not touch an old
	/// episode.
	/// </summary>
	public void backPressed()
	{
        UpperHeader.menuFlowScreen = MenuFlowScreens.BioMenu;
        BIOMenu.instance.gameObject.SetActive(true);

        if (currentWeapon != null)
        {
            currentWeapon.SetActive(false);
        }
        glowType.SetActive(false);
        // Hides the screen before collapsing the lock overlay, so the overlay is reset for the
        // next show.
        hideGameObject(true);
        ToggleEpisodeOnOff(true);
        // Keeps _episodeVal one-based, in step with the zero-based GlobalScript.episode.
        _episodeVal = GlobalScript.episode + 1;
        lockImage.texture = null;
        lastEpisode = null;
        // Needs clone filled and GlobalScript.episode a valid index; it deactivates that episode
        // object even though lastEpisode was just cleared.
        clone[GlobalScript.episode].SetActive(false);
	}
	
	/// <summary>
	/// Public wrapper that starts the interstitial coroutine on this object.
	/// </summary>
	public void Activatevideo()
	{		
		StartCoroutine(activatevideo());
	}

	/// <summary>
	/// Shows an interstitial after the splash screen is gone, only when GlobalScript.onceintad is
	/// set and ServerDataParser.showvideo is "yes".
	/// </summary>
	IEnumerator activatevideo()
	{
		                                      
        // The interstitial waits until the splash screen is gone.
        while (SceneLoader.Instance.splash != null)
		{
            Debug.Log("...Interstitial in queue...");
            yield return null;
		}
		// One more frame after the splash disappears, before the ad check.
		yield return null;
        if(GlobalScript.onceintad)
        {
            Debug.Log("^^^^^^Called from mapselection ---" + GlobalScript.onceintad);
            if (ServerDataParser.showvideo == "yes")
            {
                EvnoRenAds.Instance.ShowInterstitial();
            }
        }
	}

    void Update()
    {
        // bonusValueLabel is created only after StartScreen's first-frame wait, so earlier frames
        // return here.
        if (bonusValueLabel == null)
        {
            return;
        }

        // Recomputed every frame so the bonus follows level and episode changes made elsewhere.
        // For level 30 in episode 2: 100 + (int)(30 * 1.8) = 154.
        _bonusValue = (100 + (int)(GlobalScript.level * (1.2 + _episodeVal * .3)));

        bonusValueLabel.text = string.Empty + _bonusValue;
		
		// Passes the chat-open state to both toolkits every frame.
		buttonToolkit.mybool=Load_chat.once;
		commonToolkit.mybool=Load_chat.once;
    }
}
