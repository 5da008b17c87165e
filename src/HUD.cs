/*
 * Builds and runs the in-game HUD. Start lays out either the multiplayer controls (both health
 * bars, names, scores, power-up boxes, match timer) or the single-player ones (health bar,
 * objective, kills, weapon tabs, elixir and lightning) from UIToolkit sprites and buttons. Button
 * callbacks turn touches into static flags such as fireenabled, zoomenabled and duckenabled, which
 * other scripts read. Other scripts push health, shield, arrow and score values in through the
 * static setters and then call the Update… methods to redraw. Coroutines animate bar refills, the
 * divine-eye and reload circles, power-up timers and the countdown. In multiplayer, Start switches
 * the object off, and StartMultiplayer must turn it on again.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class HUD : MonoBehaviour
{
    /// <summary>
    /// Start puts this back to true every time a HUD starts.
    /// </summary>
    public static bool canAttack = true;
    /// <summary>
    /// The player's score multiplier, which UpdateMultiplierOfPlayer shows as "x" followed by the
    /// number.
    /// </summary>
    public static int multiplierPlayer = 1;
    /// <summary>
    /// The opponent's multiplier. Awake does not touch it, but Start resets it to 1 twice and
    /// UpdateMultiplierOfEnemy displays it.
    /// </summary>
    public static int multiplierEnemy = 1;
    /// <summary>
    /// Seconds left in a multiplayer match. The timer coroutine lowers it by one per tick, and both
    /// StartGameTimer and the game-over branch put it back to 120.
    /// </summary>
    public static int totalTimeLeft = 120;
    
    public string LevelStatement;
    /// <summary>
    /// Filled in by the single-player Start from column 3 of the level's CSV row, once "&lt;n&gt;"
    /// has been replaced.
    /// </summary>
    public string shortObjective;
    /// <summary>
    /// Set in Start, not in Awake, so HUD.instance is null for any script that runs before this
    /// Start. OnDestroy clears it.
    /// </summary>
    public static HUD instance;
    /// <summary>
    /// buttonToolkit holds most controls. multitoolkit holds the alerts and power-up time bars, and
    /// pauseToolkit hosts the two fonts text and text3.
    /// </summary>
    public UIToolkit buttonToolkit, multitoolkit, _buttonAtlasToolkit, pauseToolkit, settingsToolkit, textToolkit;
    /// <summary>
    /// Static, so it is shared across HUDs. buttonDown is its only handler.
    /// </summary>
    public static UIButton pause; 
    /// <summary>
    /// The single-player kill target, read from column 2 of the level row. The kills text compares
    /// deadCountHUD against it.
    /// </summary>
    public static int totalEnemy;
    /// <summary>
    /// Quiver capacity. Only the multiplayer branch of Start sets it, from QuiverSize_Bow. The
    /// single-player texts use whatever this static field already holds.
    /// </summary>
    public static int totalbullets;
    /// <summary>
    /// text uses the Go_24 font and text3 the Go_32 font, both built on pauseToolkit. digit is not
    /// assigned here.
    /// </summary>
    public UIText text, digit, text3;
    /// <summary>
    /// The player's real item counts, saved by getSavedValues and written back by setGlobalValues.
    /// </summary>
    int gren, dron, medi, rock;
    /// <summary>
    /// A fire gate for the rocket and catapult shots. Start leaves it true, and each shot that
    /// starts clears it, so one press gives one shot until something sets it again.
    /// </summary>
    public static bool rfire;
    /// <summary>
    /// The weapons transform's local position, saved at the moment a grenade is thrown (buttonUp).
    /// </summary>
    public static Vector3 localPos;
    /// <summary>
    /// The weapons transform's local rotation, saved together with localPos.
    /// </summary>
    public static Quaternion localRot;
    /// <summary>
    /// The UI component on the same object. Start calls SetCam on it, so the component must be
    /// present.
    /// </summary>
    public UI tut;
	/// <summary>
	/// availed is set when the elixir's release raises health (btnup).
	/// </summary>
	public static bool availed,doneComplete;
    /// <summary>
    /// Kills shown by the single-player kills text. Start resets it to 0, and
    /// UpdateKillsInsinglePlayer redraws it.
    /// </summary>
    public static int deadCountHUD;
	/// <summary>
	/// episodeNo is the one-based episode (GlobalScript.episode + 1). The single-player Start uses
	/// it to pick the CSV row.
	/// </summary>
	public static int a,b,episodeNo;
    /// <summary>
    /// Static sprites of both layouts. The health bar frames hold the UIProgressBar fills, and the
    /// background and profile sprites belong to the multiplayer header.
    /// </summary>
    public static UISprite gninhnd, box1_sprite, box2_sprite,healthbar,healthbar1,shieldbarsign,background1, background2, backgroundcenter, profileback_black1, profileback_black2, profileback_black1_1, profileback_black2_2, timebar1, timebar2;
    /// <summary>
    /// The two power-up slots, fire power (box1) and shield (box2). They are shown only while their
    /// timers run.
    /// </summary>
    public static UIButton box1, box2;
    /// <summary>
    /// Created only in multiplayer when a daily bonus is set, so any code that touches them repeats
    /// that check.
    /// </summary>
    public static UISprite box_for_DailyBonus1, dbFp, box_for_DailyBonus2, dbH;
    public static UITextInstance dbFpText,dbHText;
    /// <summary>
    /// healthbarsign is this player's fill and healthbarsign1 the opponent's. timebarsign1 and
    /// timebarsign2 drain while the fire-power and shield power-ups last.
    /// </summary>
    public static UIProgressBar healthbarsign,healthbarsign1, timebarsign1, timebarsign2;
	
    /// <summary>
    /// The weapon tabs and their count anchors. Only the grenade and rocket ones are created in
    /// Start; the medical and drone ones are used by hideAll and the "+" branches.
    /// </summary>
    public static UISprite ema5, ema6, ema51, ema61,tabMedical,tabDrone,tabGrenade,tabRocket,droneAdd, grenadeAdd, medicalAdd, rocketAdd;
    /// <summary>
    /// Each tab animation has three frames of the same image. setFrameNo picks frame 0 on release,
    /// 1 on press, or 2 for the "+" presses.
    /// </summary>
    UISpriteAnimation em5a, em6a,tabMedicalA,tabDroneA,tabGrenadeA,tabRocketA;
    /// <summary>
    /// Every button's Name is the key that buttonPressed, buttonUp, btnup and buttonchanged switch
    /// on.
    /// </summary>
    public static UIButton divineButton, reloadArrow, elixir, lightning, moveleft, moveright, zoom, duck, attack, fire, sw, sw1, sw2, rocketfire, bg1, bg2, bg3, bg4, grenade, rocketlauncher, health, drone, grenadefire;
    /// <summary>
    /// Control flags read by other scripts. cancheck gates the weapon-switch presses and is
    /// re-armed by Update 1.1 s after a press clears it. cross is cleared by zoom and attack and
    /// set by duck.
    /// </summary>
    public static bool fireenabled, zoomenabled, moveleftenabled, moverightenabled, duckenabled, duckdisabled, swenabled, cancheck, cancheck1, isrocket, reloading, reloadenable, isgrenade, control, cross;
    /// <summary>
    /// divineEnabled is true while the divine-eye countdown runs. divinePressed follows it.
    /// </summary>
    public static bool divineEnabled, divinePressed;
    /// <summary>
    /// Time accumulated in Update while cancheck (or cancheck1) is down. It is reset to 0 when a
    /// flag is re-armed.
    /// </summary>
    float time;
    /// <summary>
    /// True from the fire press until it is released. firewait reads it to decide whether fire
    /// stays on.
    /// </summary>
    bool firepressed;
    /// <summary>
    /// One AudioSource shared by the match-start jingle and the countdown ticks. The clip is
    /// swapped before each Play.
    /// </summary>
    public AudioSource zoomsound;
    /// <summary>
    /// The button click clip, loaded from Resources in Start and given to most buttons as
    /// touchDownSound.
    /// </summary>
    AudioClip sound;
	/// <summary>
	/// One-shot guards. Several stop a tutorial popup from showing twice, and once_ducked and
	/// once_stood alternate so that duck and stand each fire once per switch.
	/// </summary>
	private bool showleftright, firerukja, once_moved, once_fired_bullets, once_rocket_fired, once_ducked, once_stood, once_sniper_switched, once_rocket_switched, once_grenade, once_drone, once_medical, once_zoomed, once_zoomedBack;
	/// <summary>
	/// Static one-shot guards that Start resets. once_attack limits the attack tutorial popup to a
	/// single showing.
	/// </summary>
	public static bool once_sol_aimed, once_attack;
	
	/// <summary>
	/// Base bar size in pixels, used when no device branch in Start matches. countClicked counts
	/// duck and attack presses since the last fire.
	/// </summary>
	private int BarWidth = 195, BarHeight = 14, countClicked;
	/// <summary>
	/// picScale scales the multiplayer profile icons. posForName shifts the player names right past
	/// those icons.
	/// </summary>
	private float textScaleD = 1f, picScale = 1f, posForName;
	/// <summary>
	/// Extra bar capacity for armor indexes 0, 1 and 2. It is added to the maximum health when a
	/// fill is measured with armor on.
	/// </summary>
	private int[] armorvalues = { 100, 200, 500 };
    /// <summary>
    /// Lets StartMP play the start jingle only once for this HUD.
    /// </summary>
    public bool startSoundOnce = true;
    
    private UIButton blackbg, resume, restart, settings, mainmenu, yes, no;
    private UISprite pauseframe, confirmframe, plusbutton, shieldicon;
    private bool isMenuorRestart;
    /// <summary>
    /// The transform of the scene object named "weapons". That object must exist when Start runs,
    /// or the lookup throws.
    /// </summary>
    private Transform weapons;
	/// <summary>
	/// Raw scores. The UpdateScoreOf… methods format them for display.
	/// </summary>
	public static int scorePlayer, scoreEnemy;
    /// <summary>
    /// True from StartReloadAnim until StartReloadTime finishes.
    /// </summary>
    public static bool reloadStarted;
    public UIText text1;
	/// <summary>
	/// Maximum health of each side, given through setMaxHealth and setMaxHealthOpponent. Start
	/// reads them, so they must be set before the HUD starts.
	/// </summary>
	public static int MaxHealthValue,MaxHealthValueOpponent,stateInfo;  
    Vector3 localposition;
    int i;
    //Divine eye Variables
    private float divineTime = 10, maxDivineTime = 10;
    /// <summary>
    /// The "Divine Eye" label under the divine button.
    /// </summary>
    UITextInstance divineText;
    /// <summary>
    /// divineTimer sits on the divine button and reloadDivineTimer on the black circle. Both show
    /// the same countdown text.
    /// </summary>
    private UITextInstance divineTimer, reloadDivineTimer;

    //Arrow Throw
    private float reloadTime = 10, maxreloadTime = 10;
    /// <summary>
    /// OnDestroy nulls both lists.
    /// </summary>
    public List<GameObject> _listOfBars = new List<GameObject>();
    public List<GameObject> _listOfArrows = new List<GameObject>();

    /// <summary>
    /// reloadTimer shows the remaining reload seconds on the circle. reloadingText shows
    /// "RELOADING" above it while the reload runs.
    /// </summary>
    private UITextInstance reloadTimer, reloadingText;

    /// <summary>
    /// Five crosshair parts: a centre dot, the top line, the left and right lines turned 90°, and
    /// the arrow line below.
    /// </summary>
    private UISprite[] zoomCrossHair;
    /// <summary>
    /// A full-screen sprite that parents the crosshair. Scaling this one sprite to zero or one
    /// hides or shows the whole crosshair.
    /// </summary>
    private UISprite zoomCrossParent;
    /// <summary>
    /// The black circles hold the countdowns. Each white circle is clipped from the top to show the
    /// progress.
    /// </summary>
    private UISprite blackCircle, whiteCircle, blackCircleReload, whiteCircleReload;
    /// <summary>
    /// Heights cached before the white circles are clipped to zero. The countdowns clip against
    /// these full heights.
    /// </summary>
    float whiteCircleHeight,whiteCircleReloadHeight;
    public bool _loadAtlasOnce;
    public Material _myMaterial;
    public Texture _myTextureMain;
    /// <summary>
    /// While true, StartReloadTime keeps ticking without lowering reloadTime, which pauses the
    /// reload.
    /// </summary>
    public bool duckedInReload = false;

    /// <summary>
    /// The single-player health icon. HideHealthBar uses it, so that method needs the single-player
    /// layout.
    /// </summary>
    private UISprite healthicon;
	/// <summary>
	/// Set by a duck press and cleared by any other press through buttonPressed.
	/// </summary>
	public static bool duckCheck = false;
	
    private UISprite[] _splitL1, _splitL2;
    UISprite progress_primary1, progress_secondary1;
	float secbarW2, secbarW21, secbarH2, secbarH21;
	float prgssHorz1, prgssVert1, prgssHorz2, prgssVert2;
	/// <summary>
	/// Static text instances, so other scripts can update the arrow, power and box texts directly.
	/// </summary>
	public static UITextInstance arrowAvailText,arrowMaxText, box1_text, box2_text,box2_text1, elixirtext, lightningtext,elixirValue,lightningValue, grenadetext, dronetext, medicaltext, rockettext;
    public static UITextInstance bullettext, bullettextshad, healthtext, shieldtext, shieldtext1, healthtext2, healthtext1, healthtext21, healthtext2shad, bullettext2, bullettext2shad, arrtext, arrtext2, kills1,killtext,totalkillText, totalkillTextmulti1, totalkillTextmulti2, opponentname, myname, opponentnamescore, mynamescore, nextTimer,killtext1, killtextshad, killtext1shad, kills, combinetext, combinetext1, combinetextshad;
    /// <summary>
    /// Counts copied from GlobalScript at the end of the single-player Start. currenthealth and
    /// currenthealthOpponent double as the start points of the bar animations.
    /// </summary>
    private int currentgrenades, currentdrones, currentkits, currentrockets, currentbullets, currentshield, currenthealth, currentshield1, currenthealthOpponent;
	/// <summary>
	/// Arrows the player holds now, set through setbullets. The arrow texts pad it to two digits
	/// when it is 1 to 9.
	/// </summary>
	public static int globalbullets;
	/// <summary>
	/// Values pushed in by sethealth, setshield and their opponent versions, truncated to int. The
	/// health coroutines add health and shield together when armor is worn.
	/// </summary>
	private static int globalshield, globalshield1, globalhealth, globalhealthOpponent;
    /// <summary>
    /// Copies of the pushed health taken when a redraw starts. The Update… methods compare them
    /// with the maximum to choose between animating and snapping.
    /// </summary>
    public int globalvalue, globalvalueOpponent;
    /// <summary>
    /// The timer text's starting scale, kept when the text is created.
    /// </summary>
    private float _scaleOfNextTimer;
	/// <summary>
	/// The banner that show_alert1 creates. It is static, so a new alert replaces the reference to
	/// the previous one.
	/// </summary>
	private static UISprite nameBg_moving1;
    /// <summary>
    /// The banner's text.
    /// </summary>
    private static UITextInstance mapnam1;
    /// <summary>
    /// Clips for the last-five-seconds tick, the match start, and zoom.
    /// </summary>
    public AudioClip countDownTimeSound, multiplayerStartSound, soundOnZoom;
    /// <summary>
    /// Ten slots, but only slot 0 is filled (by destroy_alert). show_alert1 stops every non-null
    /// slot.
    /// </summary>
    private UIAnimation[] alertBgAlfaAnim1 = new UIAnimation[10];
    private bool once = true;
	/// <summary>
	/// Set to false each time an alert starts.
	/// </summary>
	public bool complete1;
	/// <summary>
	/// The running alert tweens, kept so that the next show_alert1 can stop them.
	/// </summary>
	private	UIAnimation alertBgAnim1, alertTextAnim1,alertTextAnimForShadow1;
    /// <summary>
    /// Where the "Game Over!" banner was placed when it appeared.
    /// </summary>
    private Vector3 _gameOverAlertPos;
    /// <summary>
    /// Played through UI.instance whenever a health refill or power effect fires, if the clip is
    /// set.
    /// </summary>
    public AudioClip medalsound;
    /// <summary>
    /// Static flags outlive the HUD, so Awake clears the fire, zoom and divine ones before this
    /// HUD's Start or any button handler can run.
    /// </summary>
    void Awake()
    {
        fireenabled = false;
        zoomenabled = false;
        divineEnabled = false;
        divinePressed = false;
    }
	public float _posX;
	public float _posY;
    // Use this for initialization
    void Start()
    {
        // Start resets the static state first. Statics keep their values from an earlier HUD or
        // level.
        duckCheck = false;
        reloadStarted = false;
        
        // The kill count restarts at zero for every HUD.
        deadCountHUD = 0;
        // Published here, so HUD.instance is usable only after this Start.
        instance = this;
        // The divine-eye window is 10 seconds, except on level 6, where it is 30.
        divineTime = maxDivineTime = 10f;
        // Reset here and again in the flag block below.
        multiplierEnemy = 1;
        if (GlobalScript.level == 6)
        {
            divineTime = maxDivineTime = 30;
        }

        if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Catapult)
        {
            // The reload duration is the inverse of the rate. A fire rate of 0.5 per second gives
            // a reload of 2 seconds. A rate of zero would make this infinite.
            reloadTime = maxreloadTime = (1f / gunconfiguration.FireRate_Cat);
        }
        else if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Spear)
        {
            // The spear's reload is 1 / FireRate_Sp seconds. A rate of 2 gives 0.5 s.
            reloadTime = maxreloadTime = (1f / gunconfiguration.FireRate_Sp);
        }
        else
        {
            // The bow uses the inverse of ReloadTime_Bow, not the value itself.
            reloadTime = maxreloadTime = (1f / gunconfiguration.ReloadTime_Bow);
        }

        // Gives the multiplayer toolkit its HUD texture settings before any sprite is added to it.
        multitoolkit.setHudTextureProperties(multitoolkit);
        // A new HUD starts with no multiplayer game over.
        WonMultiPlayer.gameOverMulti = false;
        // The default text scale. Only the _ipad2 branch lowers it.
        textScaleD = 1f;
        // The device class picks bar size and icon scale. With no matching class the bar stays at
        // the 195 × 14 default.
        if (SceneLoader.DEVICEFACTOR.Equals("_ipad2"))
        {
            // _ipad2 uses a 181 × 13 bar and 0.9 text scale.
            BarWidth = 181; BarHeight = 13; textScaleD = 0.9f; posForName = 0.035f;
        }
        else if (SceneLoader.DEVICEFACTOR.Equals("_ipad3"))
        {
            // _ipad3 doubles the _ipad2 bar to 362 × 26.
            BarWidth = 181 * 2; BarHeight = 13 * 2; textScaleD = 1f; posForName = 0.035f;
        }
        else if (SceneLoader.DEVICEFACTOR.Equals("_iphone5"))
        {
            // The bar width scales from a 181 px base at a 1136 px wide screen. At 1334 px wide
            // that gives 212.
            BarWidth = (int)((181) * (Screen.width / 1136f)); BarHeight = 13; picScale = 1.1f; if
                (SceneLoader.SUB_DEVICEFACTOR == "_tizen1.6" || Screen.width < 1000)
            {
                picScale = 0.9f;
            }
            posForName = 0.1f;
            // Two exact widths override the _iphone5 icon scale. 854 px gives 0.8, and 1024 px
            // gives 0.86 with a smaller name offset.
            if (Screen.width == 854)
            {
                picScale = 0.8f; posForName = 0.1f;
            }
            else if (Screen.width == 1024)
            {
                picScale = 0.86f; posForName = 0.05f;
            }
        }
        else if (SceneLoader.DEVICEFACTOR.Equals("_iphone6p"))
        {
            // The width scales from 306 px at 1920 px wide, so at 2560 px wide it gives 408.
            BarWidth = (int)(306 * (Screen.width / 1920f)); BarHeight = 22; picScale = 0.9f; posForName = 0.06f;

            // A 2560 px wide screen gets a larger icon scale of 1.21.
            if (Screen.width == 2560)
            {
                picScale = 1.21f; posForName = 0.075f;
            }
        }
        else if (SceneLoader.DEVICEFACTOR.Equals("_iphone6"))
        {
            // A fixed bar of (int)(181 × 1.151) = 208 px by 15 px.
            BarWidth = (int)(181 * 1.151f); BarHeight = 15; picScale = 1.135f; posForName = 0.05f;
        }
        else if (SceneLoader.DEVICEFACTOR.Equals("_iphone4"))
        {
            // _iphone4 keeps the 181 × 13 base bar.
            BarWidth = 181;
            BarHeight = 13;
            picScale = 0.94f;
            posForName = 0.05f;
        }
        // Cached for the grenade throw, which saves this transform's local position and rotation.
        weapons = GameObject.Find("weapons").transform;
        once_sol_aimed = false;
        once_attack = false;
        once_stood = false;
        rfire = false;
        // Every control flag goes back to false, so nothing from the last HUD is still held down.
        fireenabled = false; zoomenabled = false; moveleftenabled = false; moverightenabled = false; duckenabled = false; duckdisabled = false; swenabled = false; cancheck = false; isrocket = false; reloading = false; multiplierEnemy = 1;
        canAttack = true;
        isgrenade = false; control = false; cross = true;
        sound = Resources.Load("popup/buttonsound") as AudioClip;
        // rfire ends up true, which arms the first rocket or catapult shot.
        rfire = true;
        reloadStarted = false;
        // Moves the HUD object 5 units along +z from its scene position. This runs on each Start.
        transform.position += Vector3.forward * 5;
        tut = GetComponent<UI>();
        tut.SetCam();
        buttonToolkit.mybool = true;
        buttonToolkit.resetFingerId();

		// The pause button. buttonDown pauses the game and opens PauseLanlerio.
		pause = UIButton.create(buttonToolkit,"pause.png","pause.png",0,0);
        pause.Name = "pause";
		pause.positionFromTopLeft(0.003f,0.003f);
		pause.showScaleAnim = true;
		pause.onTouchUpInside += buttonDown;
		pause.touchDownSound = sound;
        // The touch area is widened by three times the button size to the right and below. This
        // makes the small pause icon in the top-left corner easier to hit.
        pause.highlightedTouchOffsets = new UIEdgeOffsets(0, 0, (int)pause.width * 3, (int)pause.height * 3);
        pause.normalTouchOffsets = new UIEdgeOffsets(0, 0, (int)pause.width * 3, (int)pause.height * 3);

        // There is no pause button in multiplayer.
        if (GlobalScript.ismultiplayerEnemy)
            pause.hidden = true;

        // Moves the pause toolkit 1 unit along -z from where it was, away from the HUD's +5 shift.
        pauseToolkit.transform.position -= Vector3.forward * 1;

        // Both fonts live on the pause toolkit, and every text instance below is created from one
        // of them.
        text = new UIText(pauseToolkit,"Go_24","Go_24.png");
        text3 = new UIText(pauseToolkit,"Go_32","Go_32.png");
        
        // The divine-eye button, handled by divineButtonPressed.
        divineButton = UIButton.create(buttonToolkit, "DivineEyeButton.png", "DivineEyeButton.png", 0, 0, 1);

        // Bottom-left, beside the zoom and duck buttons.
        divineButton.positionFromBottomLeft(0.015f, 0.27f);
        divineButton.onTouchUpInside += divineButtonPressed;
        divineButton.touchDownSound = sound;
        divineButton.Name = "divine";
        divineButton.showScaleAnim = true;

        // The label's shadow is cleared so that only the plain text shows.
        divineText = text.addTextInstance("Divine Eye", 0, 0, 0.9f);
        if(divineText._Shadow != null)
            divineText._Shadow.clear();
        divineText.parentUIObject = divineButton;
        divineText.positionFromBottom(0.01f);

        // Here "".ToString() adds nothing, so the text is just divineTime turned into a string.
        divineTimer = text.addTextInstance(divineTime + "".ToString(), 0, 0, 1f); ;
        if (divineTimer._Shadow != null)
            divineTimer._Shadow.clear(); ;
        divineTimer.parentUIObject = divineButton;
        divineTimer.positionFromTop(0.2f, 0.3f);

        // A "sec" unit beside the divine timer, also without shadow.
        var secText = text.addTextInstance("sec", 0, 0, 0.7f);
        if (secText._Shadow != null)
            secText._Shadow.clear(); ;
        secText.parentUIObject = divineButton;
        secText.positionFromTopRight(0.45f, 0.1f);


        // The divine button is made invisible by scaling it to zero rather than hiding it.
        // UpdateDivine later switches it between zero and one scale when zoom toggles, but only
        // when GlobalScript.withDivine is set.
        divineButton.localScale = Vector3.zero;

        //divine Eye HUD stuff

        zoomCrossParent = buttonToolkit.addSprite("ZoomDot.png", 0, 0);
        // Sized to the whole screen, so its children are placed relative to the full screen.
        zoomCrossParent.setSize(Screen.width, Screen.height);
        zoomCrossParent.hidden = true;

        zoomCrossHair = new UISprite[5];

        // The centre dot of the crosshair, at 60% alpha like every part.
        zoomCrossHair[0] = buttonToolkit.addSprite("ZoomDot.png",0,0);
        zoomCrossHair[0].parentUIObject = zoomCrossParent;
        zoomCrossHair[0].positionCenter();
        zoomCrossHair[0].color = new Color(1, 1, 1, 0.6f);


        // The top line, clipped to 80% of its height from the top edge.
        zoomCrossHair[1] = buttonToolkit.addSprite("ZoomLine.png", 0, 0);
        zoomCrossHair[1].uvFrameClipped = zoomCrossHair[1].uvFrame.rectClippedToBounds(zoomCrossHair[1].width, zoomCrossHair[1].height * 0.8f, UIClippingPlane.Top, zoomCrossHair[1].manager.textureSize);
        zoomCrossHair[1].setClippedSize(zoomCrossHair[1].width, zoomCrossHair[1].height * 0.8f, UIClippingPlane.Top);
        zoomCrossHair[1].parentUIObject = zoomCrossParent;
        // Placed above the centre by its fraction from the bottom.
        zoomCrossHair[1].positionFromBottom(0.5f + 0.11067706f);
        zoomCrossHair[1].color = new Color(1, 1, 1, 0.6f);


        // The left line. Start turns it 90° and stretches it 1.55 times along its length.
        zoomCrossHair[2] = buttonToolkit.addSprite("ZoomLine.png", 0, 0);
        zoomCrossHair[2].parentUIObject = zoomCrossParent;

        zoomCrossHair[2].eulerAngles = new Vector3(0,0,90);
        zoomCrossHair[2].positionFromLeft(0.13020833f,0.5830078f);
        zoomCrossHair[2].setSize(zoomCrossHair[2].width, zoomCrossHair[2].height * 1.55f);
        zoomCrossHair[2].color = new Color(1, 1, 1, 0.6f);


        // The arrow line below centre, clipped to 86.5% of its height from the bottom edge.
        zoomCrossHair[3] = buttonToolkit.addSprite("ArrowZoomLine.png", 0, 0);
        zoomCrossHair[3].uvFrameClipped = zoomCrossHair[3].uvFrame.rectClippedToBounds(zoomCrossHair[3].width, zoomCrossHair[3].height * 0.865f, UIClippingPlane.Bottom, zoomCrossHair[3].manager.textureSize);
        zoomCrossHair[3].setClippedSize(zoomCrossHair[3].width, zoomCrossHair[3].height * 0.865f, UIClippingPlane.Bottom);
        zoomCrossHair[3].parentUIObject = zoomCrossParent;
        zoomCrossHair[3].positionFromTop(0.52f);
        zoomCrossHair[3].color = new Color(1, 1, 1, 0.6f);

        // The right line, the mirror of the left one at -90°.
        zoomCrossHair[4] = buttonToolkit.addSprite("ZoomLine.png", 0, 0);
        zoomCrossHair[4].parentUIObject = zoomCrossParent;

        zoomCrossHair[4].eulerAngles = new Vector3(0, 0, -90);
        zoomCrossHair[4].positionFromRight(0.13020833f, 0.5830078f);
        zoomCrossHair[4].setSize(zoomCrossHair[4].width, zoomCrossHair[4].height * 1.55f);
        zoomCrossHair[4].color = new Color(1, 1, 1, 0.6f);

        // The crosshair stays collapsed until zoom is on; UpdateDivine shows and hides it every
        // frame.
        zoomCrossParent.localScale = Vector3.zero;

        //reload of divine eye

        blackCircle = buttonToolkit.addSprite("Black_circle.png", 0, 0);
        // Top left, under the pause button. It stays at zero scale until divineButtonPressed shows
        // it.
        blackCircle.positionFromTopLeft(0.07f, 0.01f);
        
        whiteCircle = buttonToolkit.addSprite("White_circle.png", 0, 0);
        whiteCircle.parentUIObject = blackCircle;
        whiteCircle.positionCenter();
        // The full height is read before the clip below shrinks the sprite.
        whiteCircleHeight = whiteCircle.height;
        // The circle starts clipped to zero height, so nothing of it shows until StartDivineTime
        // uncovers it.
        whiteCircle.uvFrameClipped = whiteCircle.uvFrame.rectClippedToBounds(whiteCircle.width, 0, UIClippingPlane.Top, whiteCircle.manager.textureSize);
        whiteCircle.setClippedSize(whiteCircle.width, 0, UIClippingPlane.Top);

        blackCircle.localScale = Vector3.zero;

        // The circle's own copy of the divine countdown, centred in it.
        reloadDivineTimer = text.addTextInstance(divineTime + "".ToString(), 0, 0, 1);
        if (reloadDivineTimer._Shadow != null)
            reloadDivineTimer._Shadow.clear();
        reloadDivineTimer.parentUIObject = blackCircle;
        reloadDivineTimer.positionCenter();

        //Reload of Arrow throw

        blackCircleReload = buttonToolkit.addSprite("Black_circle.png", 0, 0);
        // The reload circle is 80% of the divine circle and 60% opaque black.
        blackCircleReload.setSize(blackCircleReload.width * 0.8f, blackCircleReload.height * 0.8f);
        blackCircleReload.color = new Color(0, 0, 0, 0.6f);
        // With the catapult or spear the circle sits near the top, and with the bow it sits at the
        // screen centre.
        if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Catapult || PlayGameType.singlePlayWeapon == SinglePlayWeapon.Spear)
        {
            blackCircleReload.positionFromTop(0.15f);
        }
        else
        {
            blackCircleReload.positionCenter();
        }
        // Empty until StartReloadTime writes "RELOADING". It is orange like the player's name.
        reloadingText = text.addTextInstance("", 0, 0);
        reloadingText.parentUIObject = blackCircleReload;
        reloadingText.positionFromTop(-0.25f);
        reloadingText.color = GlobalScript.orangeNameColor;
        // The text is positioned relative to the circle and then detached. This keeps it where it
        // was put while the circle's scale changes between zero and one.
        reloadingText.parentUIObject = null;

        // The fill of the reload circle, sized to 80% to match its black backing.
        whiteCircleReload = buttonToolkit.addSprite("White_circle.png", 0, 0);

        whiteCircleReload.setSize(whiteCircleReload.width * 0.8f, whiteCircleReload.height * 0.8f);
        // The height is stored already multiplied by the atlas scale. The clip math in
        // StartReloadTime depends on this value matching that scale.
        whiteCircleReloadHeight = whiteCircleReload.height * buttonToolkit.AtlasScale;
        whiteCircleReload.parentUIObject = blackCircleReload;
        whiteCircleReload.positionCenter();
        // The clip frame comes from whiteCircle, which uses the same White_circle.png image. It
        // starts at zero height, so the fill is hidden.
        whiteCircleReload.uvFrameClipped = whiteCircle.uvFrame.rectClippedToBounds(whiteCircleReload.width * buttonToolkit.AtlasScale, 0, UIClippingPlane.Top, whiteCircle.manager.textureSize * buttonToolkit.AtlasScale);
        whiteCircleReload.setClippedSize(whiteCircleReload.width * buttonToolkit.AtlasScale, 0, UIClippingPlane.Top);

        // Hidden until a reload starts.
        blackCircleReload.localScale = Vector3.zero;

        // Starts with divineTime's text, which StartReloadTime overwrites on its first tick.
        reloadTimer = text.addTextInstance(divineTime + "".ToString(), 0, 0, 1,-2);
        if (reloadTimer._Shadow != null)
            reloadTimer._Shadow.clear();
        reloadTimer.parentUIObject = blackCircleReload;
        reloadTimer.positionCenter();
        
        // The multiplayer layout: both health bars, the match header, and no weapon tabs.
        if (GlobalScript.ismultiplayerEnemy)
        {
            // cancheck starts true, so the weapon-switch buttons answer at once. Once one is used
            // it is reset, and Update only re-arms it after 1.1 seconds.
            cancheck = true;

            //healthbar
            healthbar = buttonToolkit.addSprite("Health-Bar1.png", 0, 0, -3);
            // The player's bar frame at top left. The opponent's frame at top right mirrors it.
            healthbar.positionFromTopLeft(0.0137f, 0.19f);
            healthbar.setSize(BarWidth * 1.27f, BarHeight * 1.28f);
            // The second switch gate, used only in multiplayer. Update re-arms it through the
            // shared timer.
            cancheck1 = true;
            healthbar1 = buttonToolkit.addSprite("Health-Bar1.png", 0, 0, -3);
            healthbar1.setSize(BarWidth * 1.27f, BarHeight * 1.28f);
            healthbar1.positionFromTopRight(0.0137f, 0.19f);
            // setOriginalWidth stores the full width, so value 1 fills the frame and lower values
            // shrink the fill.
            healthbarsign = UIProgressBar.create(buttonToolkit, "Health-Bar-inner.png", 0, 0, false,-3);
            healthbarsign.setSize(BarWidth * 1.27f, BarHeight * 1.28f);
            healthbarsign.setOriginalWidth(healthbarsign.width);
            healthbarsign.parentUIObject = healthbar;
            healthbarsign.positionFromLeft(0, 0);
            healthbarsign.resizeTextureOnChange = true;
            healthbarsign.value = 1;
            // The opponent's fill uses the red image.
            healthbarsign1 = UIProgressBar.create(buttonToolkit, "Health-Bar-inner-red.png", 0, 0, true,-3);
            healthbarsign1.setSize(BarWidth * 1.27f, BarHeight * 1.28f);
            healthbarsign1.setOriginalWidth(healthbarsign1.width);
            healthbarsign1.parentUIObject = healthbar1;
            // The opponent bar is created with the fill direction flag set to true and is anchored
            // at the right, so it drains toward the opposite side from the player's bar.
            healthbarsign1.positionFromLeft(0, 1f);
            healthbarsign1.resizeTextureOnChange = true;
            healthbarsign1.value = 1;

            // Moves the player along the track. Both move buttons hide once a move starts.
            moveleft = UIButton.create(buttonToolkit, "arrow-left1.png", "arrow-left1.png", 5, 339, 1);
            moveleft.positionFromLeft(0);
            moveleft.onTouchUpInside += buttonPressed;
            moveleft.touchDownSound = sound;
            moveleft.Name = "moveleft";

            // The touch area grows by half the button's size on every side.
            moveleft.highlightedTouchOffsets = new UIEdgeOffsets((int)(moveleft.width * 0.5f), (int)(moveleft.height * 0.5f), (int)(moveleft.width * 0.5f), (int)(moveleft.height * 0.5f));
            moveleft.normalTouchOffsets = new UIEdgeOffsets((int)(moveleft.width * 0.5f), (int)(moveleft.height * 0.5f), (int)(moveleft.width * 0.5f), (int)(moveleft.height * 0.5f));

            moveright = UIButton.create(buttonToolkit, "arrow-right.png", "arrow-right.png", 975, 339, 1);
            moveright.positionFromRight(0);
            moveright.onTouchUpInside += buttonPressed;
            moveright.touchDownSound = sound;
            moveright.Name = "moveright";

            moveright.highlightedTouchOffsets = new UIEdgeOffsets((int)(moveright.width * 0.5f), (int)(moveright.height * 0.5f), (int)(moveright.width * 0.5f), (int)(moveright.height * 0.5f));
            moveright.normalTouchOffsets = new UIEdgeOffsets((int)(moveright.width * 0.5f), (int)(moveright.height * 0.5f), (int)(moveright.width * 0.5f), (int)(moveright.height * 0.5f));

            // Toggles zoom. StartGameTimer makes sure it shows once the match runs.
            zoom = UIButton.create(buttonToolkit, "button-sniper.png", "button-sniper.png", 10, 648, 1);
            zoom.positionFromBottomLeft(0.18f, 0.015f);
            zoom.onTouchUpInside += buttonPressed;
            zoom.touchDownSound = sound;
            zoom.Name = "zoom";
			zoom.showScaleAnim = true;

            // Duck and attack share one spot. In multiplayer both start hidden.
            duck = UIButton.create(buttonToolkit, "button-duck.png", "button-duck.png", 716, 648, 1);
            duck.positionFromBottomLeft(0.015f, 0.12f);
            duck.onTouchUpInside += buttonPressed;
            duck.touchDownSound = sound;
            duck.Name = "duck";
			duck.showScaleAnim = true;
            duck.hidden = true;

            attack = UIButton.create(buttonToolkit, "button-attack.png", "button-attack.png", 716, 648, 1);
            attack.positionFromBottomLeft(0.015f, 0.12f);
            attack.onTouchUpInside += buttonPressed;
            attack.touchDownSound = sound;
            attack.Name = "attack";
            attack.hidden = true;
			attack.showScaleAnim = true;

            // Fire is handled on three events: touch-down turns fire on through buttonPressed, and
            // touch-up-inside (buttonchanged) and any touch-up (buttonUp) both turn it off.
            fire = UIButton.create(buttonToolkit, "Shoot.png", "Shoot.png", 0, 0, 1);
            fire.showScaleAnim = true;
            fire.positionFromBottomRight(0.04f, 0.08f);

            if (SceneLoader.Device_Type == DeviceResolutionType.IphoneWide)
            {
                // Wide iPhones move the fire button slightly up and inward.
                fire.positionFromBottomRight(0.02f, 0.1f);
            }
            fire.onTouchDown += buttonPressed;
            fire.Name = "fire";
            fire.onTouchUpInside += buttonchanged;
            fire.onTouchUp += buttonUp;
            // A margin of 15% of the button's size on each side eases hitting it.
            fire.highlightedTouchOffsets = new UIEdgeOffsets((int)(fire.width * 0.15f), (int)(fire.height * 0.15f), (int)(fire.width * 0.15f), (int)(fire.height * 0.15f));
            fire.normalTouchOffsets = new UIEdgeOffsets((int)(fire.width * 0.15f), (int)(fire.height * 0.15f), (int)(fire.width * 0.15f), (int)(fire.height * 0.15f));
            // Fire starts hidden in multiplayer.
            fire.hidden = true;

            // Starts a reload when pressed. The arrow count "n/m" sits under it.
            reloadArrow = UIButton.create(buttonToolkit, "reload arrow.png", "reload arrow.png", 0, 0, 1);
            reloadArrow.showScaleAnim = true;
            reloadArrow.positionFromBottomRight(0.25f, 0.01f);
            reloadArrow.onTouchUpInside += buttonPressed;
            reloadArrow.Name = "reloadArrow";
            // The quiver size is read as a count. Counts below 10 get a leading "0" so the width
            // of the "n/m" text stays fixed.
            totalbullets = ((int)(gunconfiguration.QuiverSize_Bow));
            if (totalbullets < 10)
            {
                // Zero is never padded, so an empty quiver reads "0/05" and not "00/05".
                if (globalbullets != 0 && totalbullets < 10)
                    arrowAvailText = text.addTextInstance("0" + globalbullets + "/0" + totalbullets, 0, 0,
                        1f, 1, Color.white);
                else
                    arrowAvailText = text.addTextInstance("" + globalbullets + "/0" + totalbullets, 0, 0,
                        1f, 1, Color.white);
            }
            else
            {
                // With a quiver of 12, 7 held reads "07/12" and 12 held reads "12/12".
                if (globalbullets != 0 && globalbullets < 10)
                    arrowAvailText = text.addTextInstance("0" + globalbullets + "/" + totalbullets, 0, 0, 1f, 1, Color.white);
                else
                    arrowAvailText = text.addTextInstance("" + globalbullets + "/" + totalbullets, 0, 0, 1f, 1, Color.white);
            }
            arrowAvailText.parentUIObject = reloadArrow;
            arrowAvailText.positionFromBottom(0.02f);
            // The text is positioned relative to the reload button and then detached, so hiding or
            // scaling the button does not move it.
            arrowAvailText.parentUIObject = null;
            reloadArrow.hidden = true;
            arrowAvailText.hidden = true;
            // A move button is hidden when the player already stands at that end of the track.
            if (FirstAnimatorScript.t == FirstAnimatorScript.tmin)
            {
                moveleft.hidden = true;
            }
            else if (FirstAnimatorScript.t == FirstAnimatorScript.tmax)
            {
                moveright.hidden = true;
            }

            // Header backgrounds behind each player's name and score. They are created hidden, but
            // the score texts and icons are still parented to them.
            background1 = buttonToolkit.addSprite("Multiplayer_HUD_bar.png", 0, 0, 1);
            background1.setSize(Screen.width * 0.26f, Screen.height * 0.14f);
            background1.positionFromTopLeft(0, 0);

            background2 = buttonToolkit.addSprite("Multiplayer_HUD_bar.png", 0, 0, 1);
            background2.setSize(Screen.width * 0.26f, Screen.height * 0.14f);
            background2.positionFromTopRight(0f, 0);

            background1.hidden = true;
            background2.hidden = true;

            // The centre bar that holds the match timer.
            backgroundcenter = buttonToolkit.addSprite("Multiplayer_HUD_bar.png", 0, 0, 1);
            backgroundcenter.setSize(Screen.width * 0.66f, Screen.height * 0.055f);
            backgroundcenter.positionFromTop(0f);

            // Empty until StartMultiplayer writes the "- : -" placeholder.
            nextTimer = text.addTextInstance("", 0, 0, 1f, 1);
            nextTimer.parentUIObject = backgroundcenter;
            nextTimer.positionFromCenter(0.002f, -0.01f);
            nextTimer.color = GlobalScript.creamColor;
            _scaleOfNextTimer = nextTimer.textScale;

            // Names are cut to 24 units by appendWithEllipsisX.
            myname = text.addTextInstance(NotificationScreenScript.playername, 0, 0, 1.2f, 1);
            myname.text = GlobalScript.appendWithEllipsisX(myname, 24);
            myname.alignMode = UITextAlignMode.Left;
            myname.color = GlobalScript.creamColor;
            // Scores start at "0", and the UpdateScoreOf… methods rewrite them.
            mynamescore = text3.addTextInstance("0", 0, 0, 1f, 1);
            mynamescore.parentUIObject = background1;
            // The _tizen1.6 sub-device moves the score further in.
            if (SceneLoader.SUB_DEVICEFACTOR == "_tizen1.6")
            {
                mynamescore.positionFromLeft(0.1f, 0.47f);
            }
            else
            {
                mynamescore.positionFromLeft(0.1f, 0.40f);
            }
            mynamescore.color = GlobalScript.creamColor;
            Debug.Log("<color=yellow>HUD name=</color>" + GlobalScript._multiplayerEnemyName);
            // The opponent's name comes from GlobalScript and is cut the same way.
            opponentname = text.addTextInstance(GlobalScript._multiplayerEnemyName, 0, 0, 1.2f, 1);
            opponentname.text = GlobalScript.appendWithEllipsisX(opponentname, 24);
            opponentname.color = GlobalScript.creamColor;
            opponentnamescore = text3.addTextInstance("0", 0, 0, 1f, 1);
            opponentnamescore.parentUIObject = background2;
            if (SceneLoader.SUB_DEVICEFACTOR == "_tizen1.6")
            {
                opponentnamescore.positionFromRight(0.1f, 0.47f);
            }
            else
            {
                opponentnamescore.positionFromRight(0.1f, 0.40f);
            }
            opponentnamescore.color = GlobalScript.creamColor;

            // This shows the score multiplier; both sides start at x1.
            totalkillTextmulti1 = text3.addTextInstance("x1", 0, 0, 1f, 1, new Color(1, 129f / 255, 32f / 255));
            totalkillTextmulti1.parentUIObject = background1;
            if (SceneLoader.DEVICEFACTOR == "_ipad2" || SceneLoader.DEVICEFACTOR == "_ipad3")
            {
                totalkillTextmulti1.positionFromCenter(-0.3f, -0.03f);
            }
            else if (SceneLoader.SUB_DEVICEFACTOR == "_tizen1.6")
            {
                totalkillTextmulti1.positionFromCenter(-0.3f, 0.01f);
            }
            else
            {
                totalkillTextmulti1.positionFromCenter(-0.3f, -0.05f);
            }
            totalkillTextmulti1.alignMode = UITextAlignMode.Left;


            totalkillTextmulti2 = text3.addTextInstance("x1", 0, 0, 1f, 1, new Color(1, 129f / 255, 32f / 255));
            totalkillTextmulti2.parentUIObject = background2;
            if (SceneLoader.DEVICEFACTOR == "_ipad2" || SceneLoader.DEVICEFACTOR == "_ipad3")
            {
                totalkillTextmulti2.positionFromCenter(-0.3f, 0.02f);
            }
            else if (SceneLoader.SUB_DEVICEFACTOR == "_tizen1.6")
            {
                totalkillTextmulti2.positionFromCenter(-0.3f, -0.02f);
            }
            else
            {
                totalkillTextmulti2.positionFromCenter(-0.3f, 0.04f);
            }
            totalkillTextmulti2.alignMode = UITextAlignMode.Right;
            // An exact 854 px width overrides the positions of both scores and multipliers.
            if (Screen.width == 854)
            {
                mynamescore.positionFromLeft(0.2f, 0.42f);
                totalkillTextmulti1.positionFromCenter(-0.2f, -0.05f);

                opponentnamescore.positionFromRight(0.2f, 0.42f);
                totalkillTextmulti2.positionFromCenter(-0.2f, 0.04f);
            }


            // Orange frames around the profile pictures, scaled by picScale. OnGUI draws each
            // picture at the position of the inner icon.
            profileback_black1 = buttonToolkit.addSprite("orange_icon.png", 0, 0, 1);
            profileback_black1.setSize(profileback_black1.width * 1.1f * picScale, profileback_black1.height * 1.15f * picScale);
            profileback_black1.parentUIObject = background1;
            profileback_black1.positionFromTopLeft(0.006f, 0.004f);

            // The inner icon is 93.5% of its frame. Its position and size decide where OnGUI draws
            // the picture.
            profileback_black1_1 = buttonToolkit.addSprite("Profile icon.png", 0, 0, 0);
            profileback_black1_1.setSize(profileback_black1.width * 0.935f, profileback_black1.height * 0.935f);
            profileback_black1_1.parentUIObject = profileback_black1;
            profileback_black1_1.positionCenter();

            // The bigger iPhone classes push the names a little further from the top edge.
            if (SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p")
            {
                myname.positionFromTopLeft(0.12f + posForName, 0.002f);
            }
            else
            {
                myname.positionFromTopLeft(0.1f + posForName, 0.002f);
            }
            myname.alignMode = UITextAlignMode.Left;

            profileback_black2 = buttonToolkit.addSprite("orange_icon.png", 0, 0, 1);
            profileback_black2.setSize(profileback_black2.width * 1.1f * picScale, profileback_black2.height * 1.15f * picScale);
            profileback_black2.parentUIObject = background2;
            profileback_black2.positionFromTopRight(0.006f, 0.006f);
            profileback_black2_2 = buttonToolkit.addSprite("Profile icon.png", 0, 0, 0);
            profileback_black2_2.setSize(profileback_black2.width * 0.935f, profileback_black2.height * 0.935f);
            profileback_black2_2.parentUIObject = profileback_black2;
            profileback_black2_2.positionCenter();

            if (SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p")
            {
                opponentname.positionFromTopRight(0.12f + posForName, 0.002f);
            }
            else
            {
                opponentname.positionFromTopRight(0.1f + posForName, 0.002f);
            }
            opponentname.alignMode = UITextAlignMode.Right;

            // userData tells the two power-up boxes apart: 1 is fire power and 2 is shield.
            box1 = UIButton.create(buttonToolkit, "popup_button.png", "popup_button.png", 0, 0, -2);
            box1.setSize(Screen.height * 0.09f, Screen.height * 0.09f);
            box1.parentUIObject = background1;
            box1.userData = 1;
            // A vertical fraction of 1.7 puts the box below the header bar it is parented to.
            box1.positionFromTopLeft(1.7f, 0.001f);
            // iPads keep the box at scale 1, and every other device uses 1.5.
            if (SceneLoader.DEVICEFACTOR == "_ipad2" || SceneLoader.DEVICEFACTOR == "_ipad3")
            {
                box1.scale = new Vector3(1, 1, 1);
            }
            else
            {
                box1.scale = new Vector3(1.5f, 1.5f, 1.5f);
            }

            // The fire-power icon fills the upper half of box1.
            box1_sprite = buttonToolkit.addSprite("Fire_power.png", 0, 0, -3);
            box1_sprite.setSize(box1.width * 0.5f, box1.height * 0.5f);
            box1_sprite.parentUIObject = box1;
            box1_sprite.positionFromCenter(0.2f, 0);

            if (SceneLoader.DEVICEFACTOR == "_ipad2" || SceneLoader.DEVICEFACTOR == "_ipad3")
            {
                // The fire-power box always reads "+25%". The alert in UpdateTimeBar1 uses the
                // same figure.
                box1_text = text.addTextInstance("+" + 25 + "%", 0, 0, 1, -5);
            }
            else
            {
                box1_text = text.addTextInstance("+" + 25 + "%", 0, 0, 1.2f, -5);
            }

            box1_text.parentUIObject = box1;
            box1_text.positionFromCenter(-0.2f, -0.06f);

            box1.hidden = true;
            box1_sprite.hidden = true;
            box1_text.hidden = true;

            // box2 sits at the same spot as box1, and so do the daily-bonus boxes. The timer
            // coroutines show them one at a time.
            box2 = UIButton.create(buttonToolkit, "popup_button.png", "popup_button.png", 0, 0, -2);
            box2.setSize(Screen.height * 0.09f, Screen.height * 0.09f);
            box2.parentUIObject = background1;
            box2.positionFromTopLeft(1.7f, 0.001f);
            box2.userData = 2;
            if (SceneLoader.DEVICEFACTOR == "_ipad2" || SceneLoader.DEVICEFACTOR == "_ipad3")
            {
                box2.scale = new Vector3(1, 1, 1);
            }
            else
            {
                box2.scale = new Vector3(1.5f, 1.5f, 1.5f);
            }

            // The shield icon sits in the upper part of box2.
            box2_sprite = buttonToolkit.addSprite("shield.png", 0, 0, -3);
            box2_sprite.setSize(box2.width * 0.4f, box2.height * 0.5f);
            box2_sprite.parentUIObject = box2;
            box2_sprite.positionFromCenter(0.2f, 0);

            Debug.Log(">> FP : "+GlobalScript.firepowerInc);
            // The daily-bonus boxes only exist in multiplayer when a bonus is set. Every later
            // touch of them checks the same condition, because otherwise they would be null.
            if (GlobalScript.firepowerInc > 0 && BIOMenu.gameType == GameType.MultiPlayer)
            {
                box_for_DailyBonus1 = buttonToolkit.addSprite("popup_button.png", 0, 0);
                box_for_DailyBonus1.setSize(Screen.height * 0.09f, Screen.height * 0.09f);
                box_for_DailyBonus1.parentUIObject = background1;
                box_for_DailyBonus1.positionFromTopLeft(1.7f, 0.001f);
                dbFp = buttonToolkit.addSprite("Fire_power.png", 0, 0, 1);
                if (SceneLoader.DEVICEFACTOR == "_ipad2" || SceneLoader.DEVICEFACTOR == "_ipad3")
                {
                    box_for_DailyBonus1.scale = new Vector3(1, 1, 1);
                    // The bonus text shows the daily fire-power percentage, for example "+10%".
                    dbFpText = text.addTextInstance("+" + GlobalScript.firepowerInc + "%", 0, 0);
                }
                else
                {
                    box_for_DailyBonus1.scale = new Vector3(1.5f, 1.5f, 1.5f);
                    dbFpText = text.addTextInstance("+" + GlobalScript.firepowerInc + "%", 0, 0, 1.2f);
                }
                dbFp.setSize(box_for_DailyBonus1.width * 0.5f, box_for_DailyBonus1.height * 0.5f);
                dbFp.parentUIObject = box_for_DailyBonus1;
                dbFp.positionFromCenter(0.22f, 0);
                dbFpText.parentUIObject = box_for_DailyBonus1;
                dbFpText.positionFromCenter(-0.18f, 0);
            }

            Debug.Log(">> HH : " + GlobalScript.healthInc);
            // The health bonus gets its own box in the same slot, built the same way.
            if (GlobalScript.healthInc > 0 && BIOMenu.gameType == GameType.MultiPlayer)
            {
                box_for_DailyBonus2 = buttonToolkit.addSprite("popup_button.png", 0, 0);
                box_for_DailyBonus2.setSize(Screen.height * 0.09f, Screen.height * 0.09f);
                box_for_DailyBonus2.parentUIObject = background1;
                box_for_DailyBonus2.positionFromTopLeft(1.7f, 0.001f);
                dbH = buttonToolkit.addSprite("Health icon.png", 0, 0, 1);
                if (SceneLoader.DEVICEFACTOR == "_ipad2" || SceneLoader.DEVICEFACTOR == "_ipad3")
                {
                    box_for_DailyBonus2.scale = new Vector3(1, 1, 1);
                    dbHText = text.addTextInstance("+" + GlobalScript.healthInc + "%", 0, 0);
                }
                else
                {
                    box_for_DailyBonus2.scale = new Vector3(1.5f, 1.5f, 1.5f);
                    dbHText = text.addTextInstance("+" + GlobalScript.healthInc + "%", 0, 0, 1.2f);
                }
                dbH.setSize(box_for_DailyBonus2.width * 0.5f, box_for_DailyBonus2.height * 0.5f);
                dbH.parentUIObject = box_for_DailyBonus2;
                dbH.positionFromCenter(0.22f, 0);
                dbHText.parentUIObject = box_for_DailyBonus2;
                dbHText.positionFromCenter(-0.18f, 0);
            }



            if (SceneLoader.DEVICEFACTOR == "_ipad2" || SceneLoader.DEVICEFACTOR == "_ipad3")
            {
                // Empty until UpdateTimeBar2 writes the shield seconds.
                box2_text = text.addTextInstance("", 0, 0, 1f, -5);
            }
            else
            {
                box2_text = text.addTextInstance("", 0, 0, 1.2f, -5);
            }

            box2_text.parentUIObject = box2;
            // Both device classes use the same offsets for the seconds text.
            if (SceneLoader.DEVICEFACTOR == "_ipad2" || SceneLoader.DEVICEFACTOR == "_ipad3")
            {
                box2_text.positionFromCenter(-0.26f, -0.29f);
            }
            else
            {
                box2_text.positionFromCenter(-0.26f, -0.29f);
            }

            if (SceneLoader.DEVICEFACTOR == "_ipad2" || SceneLoader.DEVICEFACTOR == "_ipad3")
            {
                // The "Sec" label beside the shield countdown.
                box2_text1 = text.addTextInstance("Sec", 0, 0, 1f, -3);
            }
            else
            {
                box2_text1 = text.addTextInstance("Sec", 0, 0, 1.2f, -3);
            }
            box2_text1.parentUIObject = box2;
            if (SceneLoader.DEVICEFACTOR == "_ipad2" || SceneLoader.DEVICEFACTOR == "_ipad3")
            {
                box2_text1.positionFromCenter(-0.21f, 0.13f);
            }
            else
            {
                box2_text1.positionFromCenter(-0.21f, 0.13f);
            }
            box2.hidden = true;
            box2_sprite.hidden = true;
            box2_text.hidden = true;
            box2_text1.hidden = true;
            // The fire-power time bar, as wide as box1 and placed just under it.
            timebar1 = multitoolkit.addSprite("GreenbarFadedBG.png", 0, 0, 0);
            timebar1.setSize(box1.width, timebar1.height * 2.0f);
            timebar1.parentUIObject = background1;

            if (SceneLoader.DEVICEFACTOR == "_ipad2" || SceneLoader.DEVICEFACTOR == "_ipad3")
            {
                timebar1.positionFromTopLeft(2.3f, 0.001f);
            }
            else
            {
                timebar1.positionFromTopLeft(2.8f, 0.001f);
            }
            // Drains from 1 to 0 in timer1 while the fire-power boost lasts.
            timebarsign1 = UIProgressBar.create(multitoolkit, "Level bar base.png", 0, 0, false, -3);
            timebarsign1.setSize(timebar1.width, timebar1.height);
            timebarsign1.setOriginalWidth(timebar1.width);
            timebarsign1.parentUIObject = timebar1;
            timebarsign1.positionFromTopLeft(0, 0);
            timebarsign1.resizeTextureOnChange = true;
            timebarsign1.value = 1;
            timebar1.hidden = true;
            timebarsign1.hidden = true;

            // The shield time bar, the same as timebar1 but under box2.
            timebar2 = multitoolkit.addSprite("GreenbarFadedBG.png", 0, 0, 0);
            timebar2.setSize(box2.width, timebar2.height * 2.0f);
            timebar2.parentUIObject = background1;
            if (SceneLoader.DEVICEFACTOR == "_ipad2" || SceneLoader.DEVICEFACTOR == "_ipad3")
            {
                timebar2.positionFromTopLeft(2.3f, 0.001f);
            }
            else
            {
                timebar2.positionFromTopLeft(2.8f, 0.001f);
            }
            timebarsign2 = UIProgressBar.create(multitoolkit, "Level bar base.png", 0, 0, false, -3);
            timebarsign2.setSize(timebar2.width, timebar2.height);
            timebarsign2.setOriginalWidth(timebar2.width);
            timebarsign2.parentUIObject = timebar2;
            timebarsign2.positionFromTopLeft(0, 0);
            timebarsign2.resizeTextureOnChange = true;
            timebarsign2.value = 1;
            timebar2.hidden = true;
            timebarsign2.hidden = true;

            // Both bars start from the maximums given through setMaxHealth and
            // setMaxHealthOpponent.
            globalhealth = MaxHealthValue;
            currenthealth = MaxHealthValue;

            globalvalue = globalhealth;

			// Hidden, and used only to supply the armor count string for combinetext.
			shieldtext = text.addTextInstance("" + GlobalScript.currentArmorCount, 0, 0,1,-2);
			shieldtext.hidden = true;
            // The initial text is the literal 100 joined to the armor count as a string, not added
            // to it.
            combinetext = text.addTextInstance("" + (int)(100) + shieldtext.text, 0, 0,1,-2,new Color(254f/255,221f/255,4f/255));
            combinetext.positionFromTopLeft(-0.9f, 0.15f);
            combinetext.hidden = true;

            // The opponent's health starts full as well.
            globalhealthOpponent = MaxHealthValueOpponent;
            currenthealthOpponent = MaxHealthValueOpponent;

            globalvalueOpponent = globalhealthOpponent;

            shieldtext1 = text.addTextInstance( "" + GlobalScript.currentArmorCount,0,0, 1,-2);
			shieldtext1.hidden = true;
            combinetext1 = text.addTextInstance( "" + (int)(100) + shieldtext1.text, 0, 0, 1, -2, new Color(254f / 255, 221f / 255, 4f / 255));
            combinetext1.positionFromTopRight(-0.1f,0.15f);
            combinetext1.hidden = true;

            if (SceneLoader.DEVICEFACTOR.Equals("_ipad2") || SceneLoader.DEVICEFACTOR.Equals("_ipad3"))
            {
                combinetext.positionFromTopLeft(-0.009f, 0.145f);
                combinetext1.positionFromTopLeft(-0.009f, 0.145f);
            }

            // The arrow count the HUD starts from.
            currentbullets = globalbullets;
            once_sol_aimed = false;

            // A currentArmor of -1 means no armor is worn, and the shield is then set to zero.
            if (GlobalScript.currentArmor > -1)
            {
                setshield(GlobalScript.currentArmorCount);
            }
            else
            {
                setshield(0);
            }
            if (GlobalScript.currentArmor > -1)
            {
                setshield1(GlobalScript.currentArmorCount);
            }
            else
            {
                setshield1(0);
            }
        }
        //single Player layout
        else
        {
            // The single-player layout: objective, kills, weapon tabs and powers, with no
            // opponent.
            episodeNo = GlobalScript.episode + 1;
            // An 800 px wide screen moves the health icon a little closer to the top.
            healthicon = buttonToolkit.addSprite("Health icon.png", 0, 0, 1);
            if (Screen.width == 800)
            {
                healthicon.positionFromTopLeft(0.008f, 0.04f);

            }
            else
            {
                healthicon.positionFromTopLeft(0.016f, 0.04f);
            }
            // Switch presses are allowed at once here too.
            cancheck = true;
            healthbar = buttonToolkit.addSprite("Health-Bar1.png", 0, 0, 0);
            healthbar.positionFromTopLeft(0.05f, 0.04f);
            // The frame is 0.5% wider and 10% taller than the fill inside it.
            healthbar.setSize(BarWidth * 1.005f, BarHeight * 1.1f);
            healthbarsign = UIProgressBar.create(buttonToolkit, "Health-Bar-inner.png", 0, 0, false, -3);
            healthbarsign.setSize(BarWidth * 1.0f, BarHeight * 1f);
            healthbarsign.setOriginalWidth(healthbarsign.width);
            healthbarsign.parentUIObject = healthbar;
            healthbarsign.positionFromTopLeft(0.07f, 0);
            healthbarsign.resizeTextureOnChange = true;
            healthbarsign.value = 1;
            moveleft = UIButton.create(buttonToolkit, "arrow-left1.png", "arrow-left1.png", 5, 339, 1);
            moveleft.positionFromLeft(0);
            moveleft.onTouchUpInside += buttonPressed;
            moveleft.touchDownSound = sound;
            moveleft.Name = "moveleft";
            

            moveleft.highlightedTouchOffsets = new UIEdgeOffsets((int)(moveleft.width * 0.5f), (int)(moveleft.height * 0.5f), (int)(moveleft.width * 0.5f), (int)(moveleft.height * 0.5f));
            moveleft.normalTouchOffsets = new UIEdgeOffsets((int)(moveleft.width * 0.5f), (int)(moveleft.height * 0.5f), (int)(moveleft.width * 0.5f), (int)(moveleft.height * 0.5f));

            // The catapult starts without the left-move button.
            if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Catapult)
            {
                moveleft.hidden = true;
            }
            moveright = UIButton.create(buttonToolkit, "arrow-right.png", "arrow-right.png", 975, 339, 1);
            moveright.positionFromRight(0);
            moveright.onTouchUpInside += buttonPressed;
            moveright.touchDownSound = sound;
            moveright.Name = "moveright";

            moveright.highlightedTouchOffsets = new UIEdgeOffsets((int)(moveright.width * 0.5f), (int)(moveright.height * 0.5f), (int)(moveright.width * 0.5f), (int)(moveright.height * 0.5f));
            moveright.normalTouchOffsets = new UIEdgeOffsets((int)(moveright.width * 0.5f), (int)(moveright.height * 0.5f), (int)(moveright.width * 0.5f), (int)(moveright.height * 0.5f));

            zoom = UIButton.create(buttonToolkit, "button-sniper.png", "button-sniper.png", 10, 648, 1);
            zoom.positionFromBottomLeft(0.18f, 0.015f);
            zoom.onTouchUpInside += buttonPressed;
            zoom.touchDownSound = sound;
            zoom.Name = "zoom";
			zoom.showScaleAnim = true;
            // Zoom is only offered with the bow.
            if (PlayGameType.singlePlayWeapon != SinglePlayWeapon.Bow)
            {
                zoom.hidden = true;
            }
            
            duck = UIButton.create(buttonToolkit, "button-duck.png", "button-duck.png", 716, 648, 1);
            duck.positionFromBottomLeft(0.015f, 0.12f);
            duck.onTouchUpInside += buttonPressed;
            duck.touchDownSound = sound;
			duck.Name = "duck";
            
             // Catapult and spear get a duck button half as big again, placed higher.
             if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Catapult || PlayGameType.singlePlayWeapon == SinglePlayWeapon.Spear)
            {
				duck.setSize(duck.width * 1.5f,duck.height * 1.5f);
                duck.positionFromBottomLeft(0.04f, 0.12f);
            }
            // On level 5 the duck button is hidden and also scaled to zero, so it can be neither
            // seen nor pressed until it is scaled back up.
            if (GlobalScript.level == 5)
            {
                duck.hidden = true;
                duck.scale = Vector3.zero;
            }
            
            //updation of weapons count
            tabGrenade = buttonToolkit.addSprite("BG.png", 0, 0,1);
            tabGrenade.positionFromBottomLeft(0.04f, 0.33f);
            tabGrenadeA = tabGrenade.addSpriteAnimation("tabGrenadeA", 0.15f, new string[] { "BG.png", "BG.png", "BG.png" });
            // Touch-down runs buttonPressed, a release inside throws the grenade through buttonUp,
            // and any release resets the tab frame through btnup.
            grenade = UIButton.create(buttonToolkit, "button-duck.png", "button-duck.png", 716, 648, 1);
            grenade.parentUIObject = tabGrenade;
            grenade.onTouchDown += buttonPressed;
            grenade.onTouchUpInside += buttonUp;
            grenade.onTouchUp += btnup;
            grenade.touchDownSound = sound;
            grenade.Name = "grenade";

            grenade.positionFromCenter(0, -.15f);
            grenade.highlightedTouchOffsets = new UIEdgeOffsets((int)(grenade.width * 0.5f), (int)(grenade.height * 0.5f), (int)(grenade.width * 0.5f), (int)(grenade.height * 0.5f));
            grenade.normalTouchOffsets = new UIEdgeOffsets((int)(grenade.width * 0.5f), (int)(grenade.height * 0.5f), (int)(grenade.width * 0.5f), (int)(grenade.height * 0.5f));

            // The rocket tab, the mirror of the grenade tab at bottom right.
            tabRocket = buttonToolkit.addSprite("BG.png", 0, 0, 1);
            tabRocket.positionFromBottomRight(0.04f, 0.33f);
            tabRocketA = tabRocket.addSpriteAnimation("tabRocketA", 0.15f, new string[] { "BG.png", "BG.png", "BG.png" });
            rocketlauncher = UIButton.create(buttonToolkit, "button-duck.png", "button-duck.png", 716, 648, 1);
            rocketlauncher.parentUIObject = tabRocket;
            rocketlauncher.positionFromCenter(0, -.15f);
            rocketlauncher.onTouchDown += buttonPressed;
            rocketlauncher.onTouchUp += btnup;
            rocketlauncher.onTouchUpInside += buttonUp;
            rocketlauncher.touchDownSound = sound;
            // Named "sw2", so presses go to the rocket-switch branch of buttonPressed and btnup.
            rocketlauncher.Name = "sw2";
            rocketlauncher.highlightedTouchOffsets = new UIEdgeOffsets((int)(rocketlauncher.width * 0.5f), (int)(rocketlauncher.height * 0.5f), (int)(rocketlauncher.width * 0.5f), (int)(rocketlauncher.height * 0.5f));
            rocketlauncher.normalTouchOffsets = new UIEdgeOffsets((int)(rocketlauncher.width * 0.5f), (int)(rocketlauncher.height * 0.5f), (int)(rocketlauncher.width * 0.5f), (int)(rocketlauncher.height * 0.5f));

            //Power Button initialization

            lightning = UIButton.create(buttonToolkit, "Lightning bar.png", "Lightning bar.png", 0, 0, 1);
            lightning.positionFromBottomRight(0.02f, 0.33f);
            lightning.Name = "lightning";
            lightning.onTouchDown += buttonPressed;
            lightning.onTouchUp += btnup;
            lightning.touchDownSound = sound;
            lightning.showScaleAnim = true;
            lightning.hidden = true;

            // Elixir uses the rocket count. Pressing it with none left opens the "ammo0" purchase.
            elixir = UIButton.create(buttonToolkit, "Health bar.png", "Health bar.png", 0, 0, 1);
            elixir.positionFromBottomLeft(0.02f, 0.33f);
            elixir.Name = "elixir";
            elixir.onTouchDown += buttonPressed;
            elixir.onTouchUp += btnup;
            elixir.touchDownSound = sound;
            elixir.showScaleAnim = true;
            elixir.hidden = true;

            // Small anchors at the right of each tab, used to place the count texts.
            grenadeAdd = buttonToolkit.addSprite("BG.png", 0, 0);
            rocketAdd = buttonToolkit.addSprite("BG.png", 0, 0);
            grenadeAdd.parentUIObject = tabGrenade;
            rocketAdd.parentUIObject = tabRocket;
            grenadeAdd.positionFromRight(0);
            rocketAdd.positionFromRight(0);

            // The attack button shares duck's spot. Catapult and spear get it half as big again.
            attack = UIButton.create(buttonToolkit, "button-attack.png", "button-attack.png", 716, 648, 1);
            attack.positionFromBottomLeft(0.015f, 0.12f);
            attack.onTouchUpInside += buttonPressed;
            attack.touchDownSound = sound;
            attack.Name = "attack";
            attack.hidden = true;
			attack.showScaleAnim = true;
            if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Catapult || PlayGameType.singlePlayWeapon == SinglePlayWeapon.Spear)
            {
				attack.setSize(attack.width * 1.5f,attack.height * 1.5f);
                attack.positionFromBottomLeft(0.04f, 0.12f);
            }
            // Unlike multiplayer, fire is visible from the start in single player.
            fire = UIButton.create(buttonToolkit, "Shoot.png", "Shoot.png", 0, 0, 1);
            fire.showScaleAnim = true;
            fire.positionFromBottomRight(0.04f, 0.08f);

            if (SceneLoader.Device_Type == DeviceResolutionType.IphoneWide)
            {
                fire.positionFromBottomRight(0.02f, 0.1f);
            }
            fire.onTouchDown += buttonPressed;
            fire.Name = "fire";
            fire.onTouchUpInside += buttonchanged;
            fire.onTouchUp += buttonUp;
            fire.highlightedTouchOffsets = new UIEdgeOffsets((int)(fire.width * 0.15f), (int)(fire.height * 0.15f), (int)(fire.width * 0.15f), (int)(fire.height * 0.15f));
            fire.normalTouchOffsets = new UIEdgeOffsets((int)(fire.width * 0.15f), (int)(fire.height * 0.15f), (int)(fire.width * 0.15f), (int)(fire.height * 0.15f));
            fire.hidden = false;
            reloadArrow = UIButton.create(buttonToolkit, "reload arrow.png", "reload arrow.png", 0, 0, 1);
            reloadArrow.showScaleAnim = true;
            reloadArrow.positionFromBottomRight(0.25f, 0.01f);
            reloadArrow.onTouchUpInside += buttonPressed;
            reloadArrow.Name = "reloadArrow";

            

            // The same "n/m" padding as in multiplayer, driven by the totalbullets value already
            // in the static field.
            if (totalbullets < 10)
            {
                if (globalbullets != 0 && totalbullets < 10)
                    arrowAvailText = text.addTextInstance("0" + globalbullets + "/0" + totalbullets, 0, 0,
                        1f, 1,Color.white);
                else
                    arrowAvailText = text.addTextInstance("" + globalbullets + "/0" + totalbullets, 0, 0,
                        1f, 1, Color.white);
            }
            else
            {
                if (globalbullets != 0 && globalbullets < 10)
                    arrowAvailText = text.addTextInstance("0" + globalbullets + "/" + totalbullets, 0, 0, 1f, 1, Color.white);
                else
                    arrowAvailText = text.addTextInstance("" + globalbullets + "/" + totalbullets, 0, 0, 1f, 1, Color.white);

            }
            arrowAvailText.parentUIObject = reloadArrow;
            arrowAvailText.positionFromBottom(0.02f);
            arrowAvailText.parentUIObject = null;
            reloadArrow.hidden = true;
            arrowAvailText.hidden = true;

            // Fires a rocket when pressed. Its touch margins use the fire button's size.
            rocketfire = UIButton.create(buttonToolkit, "reload arrow.png", "reload arrow.png", 716, 648,1);
            rocketfire.positionFromBottomRight(0.18f, 0.015f);
            rocketfire.onTouchDown += buttonPressed;
            rocketfire.Name = "rocketfire";
            rocketfire.highlightedTouchOffsets = new UIEdgeOffsets((int)(fire.width * 0.15f), (int)(fire.height * 0.15f), (int)(fire.width * 0.15f), (int)(fire.height * 0.15f));
            rocketfire.normalTouchOffsets = new UIEdgeOffsets((int)(fire.width * 0.15f), (int)(fire.height * 0.15f), (int)(fire.width * 0.15f), (int)(fire.height * 0.15f));

            rocketfire.onTouchUpInside += buttonchanged;
            rocketfire.hidden = true;

            // A grenade-fire button created hidden. Start gives it no handler except
            // buttonPressed.
            grenadefire = UIButton.create(buttonToolkit, "reload arrow.png", "reload arrow.png", 716, 648, 1);
            grenadefire.Name = "grenadeFire";
            grenadefire.positionFromBottomRight(0.18f, 0.015f);
            grenadefire.onTouchDown += buttonPressed;
            grenadefire.hidden = true;
            // As in multiplayer, a move button is hidden when the player already stands at that
            // end of the track.
            if (FirstAnimatorScript.t == FirstAnimatorScript.tmin)
            {
                moveleft.hidden = true;
            }
            else if (FirstAnimatorScript.t == FirstAnimatorScript.tmax)
            {
                moveright.hidden = true;
            }

            // The count is placed from the grenadeAdd anchor and then parented to the tab, so it
            // moves with the tab.
            grenadetext = text.addTextInstance("" + GlobalScript.grenades, 0, 0, 1f, -2);
            grenadetext.alignMode = UITextAlignMode.Center;
            grenadetext.parentUIObject = grenadeAdd;
            grenadetext.positionFromCenter(0, -0.05f);
            grenadetext.parentUIObject = tabGrenade;
            rockettext = text.addTextInstance("" + GlobalScript.rockets, 0, 0, 1, -2);
            rockettext.alignMode = UITextAlignMode.Center;
            rockettext.parentUIObject = rocketAdd;
            rockettext.positionFromCenter(0, -0.05f);
            rockettext.parentUIObject = tabRocket;
            // Ties the count text to its button.
            rocketlauncher.textName = rockettext;

            lightningtext = text.addTextInstance("DIVINE STRIKE", 0, 0, 0.8f);
            lightningtext.parentUIObject = lightning;
            lightningtext.positionFromBottom(0.035f, 0.008f);
            elixirtext = text.addTextInstance("ELIXIR", 0, 0);
            elixirtext.parentUIObject = elixir;
            elixirtext.positionFromBottom(0.035f, 0.016f);
            elixirtext.hidden = true;
            lightningtext.hidden = true;
            
            // Shows the grenade count, or "+" when none are left.
            lightningValue = text.addTextInstance("" + (GlobalScript.grenades > 0 ? "" + GlobalScript.grenades : "+"), 0, 0);
            lightningValue.parentUIObject = lightning;
            lightningValue.positionFromTop(0.28f, 0.3f);
            lightningValue.hidden = true;

            // Shows the rocket count, or "+" when none are left.
            elixirValue = text.addTextInstance("" + (GlobalScript.rockets > 0 ? "" + GlobalScript.rockets : "+"), 0, 0);
            elixirValue.parentUIObject = elixir;
            elixirValue.positionFromTop(0.28f, 0.3f);
            elixirValue.hidden = true;

			// Every weapon tab starts hidden in single player.
			tabGrenade.hidden = true;
			tabRocket.hidden = true;
            grenade.hidden = true;
            grenadeAdd.hidden = true;
            grenadetext.hidden = true;
            rocketlauncher.hidden = true;
            rocketAdd.hidden = true;
            rockettext.hidden = true;

            // Only these two game types start with the elixir power visible.
            if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeOne || PlayGameType.singlePlayGameType == SinglePlayGameType.TypeNineteen)
            {
                elixir.hidden = false;
                elixirtext.hidden = false;
                elixirValue.hidden = false;
            }

            // The row index is 25 - (25 * episodeNo - level). With episodeNo 1 and level 3 that
            // gives 25 - (25 - 3) = 3, so each episode is expected to cover 25 levels.
            shortObjective = Constant.CSVEpisode1[(25 - (25 * (episodeNo) - (GlobalScript.level)))][0][3];
			// Column 2 holds the enemy count. When it is 1 the "<n>" placeholder becomes "the";
			// otherwise the count itself is put in. The same column sets totalEnemy below, so the
			// objective text and the kill target always agree.
			if(Convert.ToInt32(Constant.CSVEpisode1[(25 - (25 * (episodeNo) - (GlobalScript.level)))][0][2])==1)
			{
				// With a count of 1, "kill <n> enemy" would read "kill the enemy".
				shortObjective=shortObjective.Replace("<n>", "the");
			}
			else
			{
				shortObjective = shortObjective.Replace("<n>", Constant.CSVEpisode1[(25 - (25 * (episodeNo) - (GlobalScript.level)))][0][2]);
			}

            // The objective is shown upper-case, right-aligned at the top right.
            totalkillText = text.addTextInstance(shortObjective.ToUpper(), 0, 0, 1.3f, 1, GlobalScript.orangeNameColor,UITextAlignMode.Right, UITextVerticalAlignMode.Top);
			totalkillText.positionFromTopRight(0.0225f, 0.02f);
			// These five levels move the objective 1% closer to the right edge.
			if(GlobalScript.level==5 || GlobalScript.level==8 || GlobalScript.level==11 ||GlobalScript.level == 14 || GlobalScript.level ==19)
			{
				totalkillText.positionFromTopRight(0.0225f, 0.01f);
			}

			totalEnemy = Convert.ToInt32(Constant.CSVEpisode1[(25 - (25 * (episodeNo) - (GlobalScript.level)))][0][2]);
            // Eight enemies with none dead reads "KILLS  0/08". Three of twelve reads "KILLS
            // 03/12".
            if(totalEnemy < 10)
            {
                if(deadCountHUD != 0 && deadCountHUD < 10)
                    kills = text3.addTextInstance("KILLS  0" + deadCountHUD + "/0" + totalEnemy, 0, 0, 1f, 1, new Color(254f / 255, 221f / 255, 4f / 255));
                else
                    kills = text3.addTextInstance("KILLS  " + deadCountHUD + "/0" + totalEnemy, 0, 0, 1f, 1, new Color(254f / 255, 221f / 255, 4f / 255));
            }
            else
            {
                if (deadCountHUD != 0 && deadCountHUD < 10)
                    kills = text3.addTextInstance("KILLS  0" + deadCountHUD + "/" + totalEnemy, 0, 0, 1f, 1, new Color(254f / 255, 221f / 255, 4f / 255));
                else
                    kills = text3.addTextInstance("KILLS  " + deadCountHUD + "/" + totalEnemy, 0, 0, 1f, 1, new Color(254f / 255, 221f / 255, 4f / 255));
			}
			kills.alignMode = UITextAlignMode.Right;
			kills.positionFromTopRight(0.0725f, 0.02f);

            // The arrow counter texts are created hidden, and the sw and sw1 presses show them.
            arrtext = text3.addTextInstance("ARROWS", 0, 0, 1f, 1, new Color(254f / 255, 221f / 255, 4f / 255));
            arrtext.positionFromTopRight(0.129f, 0.12f);
            bullettext = text3.addTextInstance("" + globalbullets, 0, 0, 1f, 1, new Color(254f / 255, 221f / 255, 4f / 255));
            bullettext.positionFromTopRight(0.129f, 0.066f);
            bullettext2 = text3.addTextInstance("/" + totalbullets, 0, 0, 1f, 1, new Color(254f / 255, 221f / 255, 4f / 255));
            bullettext2.positionFromTopRight(0.129f, 0.02f);
            arrtext.hidden = true;
            bullettext.hidden = true;
            bullettext2.hidden = true;

            // Only the bow shows the reload button and the arrow count.
            if (PlayGameType.singlePlayWeapon != SinglePlayWeapon.Bow)
            {
                reloadArrow.hidden = true;
                arrowAvailText.hidden = true;
            }


            currenthealth = MaxHealthValue;
            globalvalue = globalhealth;
			
			// Starts at "max/max". The UpdateHealth… methods rewrite it.
			healthtext = text.addTextInstance(""+MaxHealthValue+"/"+MaxHealthValue,0,0,1,-2,Color.white);
			if (Screen.width == 800)
			{
                // The health text's offset depends on the screen width or the device class.
                healthtext.positionFromTopRight(0.014f, 0.787f);
			}
            else if (SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
            {
                healthtext.positionFromTopRight(0.016f, 0.81f);
            }
			else
			{
				healthtext.positionFromTopRight(0.016f,0.787f);
			}
			healthtext.alignMode = UITextAlignMode.Right;
			// Hidden, as in multiplayer, and used only for its armor count string.
			shieldtext = text.addTextInstance(""+GlobalScript.currentArmorCount,0,0,1,-2);
			shieldtext.hidden = true;
            // This is the literal 900 joined to the armor count as a string.
            combinetext = text.addTextInstance("" + 900 + shieldtext.text,0,0,1,-2,new Color(254f/255,221f/255,4f/255));
            combinetext.positionFromTopLeft(0.003f, 0.15f);
            combinetext.hidden = true;
			if(SceneLoader.DEVICEFACTOR.Equals("_ipad2")|| SceneLoader.DEVICEFACTOR.Equals("_ipad3"))
            {
                combinetext.positionFromTopLeft(0.003f, 0.145f);
            }
            // Snapshots of the item counts at level start.
            currentkits = GlobalScript.medikalkits;
            currentrockets = GlobalScript.rockets;
            currentdrones = GlobalScript.drones;
            currentgrenades = GlobalScript.grenades;
            currentbullets = globalbullets;
            once_sol_aimed = false;

            // The counts fall back to "+" when an item is at zero, as the power values do.
            grenade.textName = grenadetext;
            grenadetext.text = (GlobalScript.grenades > 0 ? "" + GlobalScript.grenades : "+");
            rocketlauncher.textName = rockettext;
            rockettext.text = (GlobalScript.rockets > 0 ? "" + GlobalScript.rockets : "+");

            // A currentArmor of -1 means no armor, and the shield starts at zero.
            if (GlobalScript.currentArmor > -1)
            {
                setshield(GlobalScript.currentArmorCount);
            }
            else
            {
                setshield(0);
            }
        }

		// In single player every level other than 1 and 2 starts with the HUD turned off; level 6
		// still marks itself as a tutorial. Multiplayer always starts turned off and
		// StartMultiplayer turns it back on.
		if(BIOMenu.gameType==GameType.SinglePlayer)
		{
            if (GlobalScript.level != 1 && GlobalScript.level != 2)
            {
                if (GlobalScript.level == 6)
                {
                    GlobalScript.isTutorial = true;
                }
                // The object is switched off at the end of Start, so later levels start with the
                // HUD hidden. Only something outside this code can switch it on again.
                gameObject.SetActive(false);
            }
		}
        // Levels 1, 2 and 6 set isTutorial, and all other levels clear it. Many button handlers
        // below branch on this flag.
        if (GlobalScript.level == 1 || GlobalScript.level == 2 || GlobalScript.level == 6)
        {
            // TutorialHUD's own HUD is hidden for these tutorial levels, if it exists.
            GlobalScript.isTutorial = true;
            if (TutorialHUD.instance) {
                TutorialHUD.instance.HideHud();
            }
        } else {
            GlobalScript.isTutorial = false;
        }

        if (BIOMenu.gameType == GameType.MultiPlayer)
        {
            // Multiplayer always waits for StartMultiplayer.
            gameObject.SetActive(false);
        }

    }


    /// <summary>
    /// A stub handler. It only shows the "UNDER IMPLEMENTATION" alert.
    /// </summary>
    void MultiButtonpressed(UIButton sender)
    {
        SceneLoader.Instance.show_alert("UNDER IMPLEMENTATION", multitoolkit, text3);
    }

    /// <summary>
    /// Start must have run first, because this uses instance and nextTimer, which Start sets. The
    /// object is switched back on here.
    /// </summary>
    public void StartMultiplayer()
    {
        // The world-space health bars stay off during the intro. StartMP turns them back on.
        if (HealthBarRect.instance!=null)
			HealthBarRect.instance.gameObject.SetActive(false);
        instance.gameObject.SetActive(true);
        // A placeholder until the first timer tick.
        nextTimer.text = "- : -";
        GlobalScript.appendWithEllipsisX(myname, 24);
        StartCoroutine(StartMP());
    }

    /// <summary>
    /// The order matters. The start alert shows for 1.5 seconds, then there is a half-second gap,
    /// and only then is the match marked as started. StartGameTimer checks that flag, so it has to
    /// be set first.
    /// </summary>
    IEnumerator StartMP()
    {
        // One second passes before the start alert appears.
        yield return new WaitForSeconds(1);
		// The returned banner is kept so that it can be hidden and destroyed below.
		UISprite alert = instance.ShowGameStartAlert();
        // The start jingle plays at most once per HUD and is skipped while a splash screen is up.
        // The background music is stopped first so the two do not overlap.
        if (startSoundOnce && SceneLoader.Instance.splash == null)
        {
            startSoundOnce = false;
            if (SettingsLanlerio.isSound)
            {
                // Stops the AudioSource on the main camera's parent.
                Camera.main.transform.parent.transform.GetComponent<AudioSource>().Stop();
                zoomsound.clip = multiplayerStartSound;
                zoomsound.Play();
            }
        }
        yield return new WaitForSeconds(1.5f);
        // Collapsed first, then destroyed.
        alert.localScale = Vector3.zero;
        alert.destroy();
        yield return new WaitForSeconds(0.5f);

        // From here StartGameTimer will start the countdown.
        GlobalScript.gameStartedMulti = true;
        HealthBarRect.instance.gameObject.SetActive(true);
        instance.StartGameTimer();
    }

    /// <summary>
    /// Shows zoom and sets the clock to two minutes. The countdown starts only if gameStartedMulti
    /// is already set.
    /// </summary>
    public void StartGameTimer()
    {
        zoom.hidden = false;
        totalTimeLeft = 120;
        if (GlobalScript.gameStartedMulti)
        {
            // Started by name, so StopCoroutine("timer") can stop it.
            StartCoroutine("timer");
        }
    }

    IEnumerator timer()
    {
        // The first display comes one second after start. From 120, "2:00" shows at 1 s and "1:59"
        // at 2 s.
        yield return new WaitForSeconds(1);
		// The timer shows m:ss, and seconds below 10 get a leading zero, so 65 shows as "1:05".
		// Once totalTimeLeft has gone negative, the under-10 branch writes nothing.
		int minutes = totalTimeLeft/60;
		// 119 seconds gives 1 minute and 59 seconds.
		int seconds = totalTimeLeft%60;
		if(seconds<10)
		{
            if (totalTimeLeft >= 0)
            {
                nextTimer.text = " " + minutes + ":0" + seconds;
            }
		}
		else
		{
			nextTimer.text = " " + minutes + ":" + seconds;
		}
		// The countdown runs one step per second by having each coroutine restart itself, not by
		// looping. The zero second is still shown, because the game-over branch only runs when the
		// count goes below zero.
		totalTimeLeft -= 1;
        // During the last five seconds each tick plays the countdown sound again and starts
        // another pulse animation that reverses itself.
        if (totalTimeLeft < 5)
        {
            if (SettingsLanlerio.isSound)
            {
                zoomsound.clip = countDownTimeSound;
                zoomsound.Play();
            }
            // In the last seconds the timer turns red.
            nextTimer.color = Color.red;
            // Scales from 1 to 1.15 over half a second and then back.
            var t = nextTimer.scaleFromTo(0.5f, new Vector3(1f, 1f, 1f), new Vector3(1.15f, 1.15f, 1.15f), Easing.Sinusoidal.easeOut);
            t.autoreverse = true;
        }
		
		if(totalTimeLeft >= 0)
		{
            StartCoroutine("timer");
		}
        else if (totalTimeLeft < 0)
        {
            // Overwrites whatever the last tick showed.
            nextTimer.text = " 0:00";
            if (!SceneLoader.isLowerEndDevice)
            {
                // The extra background sound is looked up by name under the camera's parent.
                // Lower-end devices skip this step.
                Camera.main.transform.parent.transform.Find("SoundBackgroundExtra(Clone)").GetComponent<AudioSource>().mute = true;
            }
            if (SettingsLanlerio.isSound)
            {
                // A SoundController must exist when sound is on.
                SoundController soundController = FindObjectOfType(typeof(SoundController)) as SoundController;
                soundController.StopSound();
                soundController.Stop(0);
            }
            // Marks the match as over for other scripts.
            WonMultiPlayer.gameOverMulti = true;
            // Sets useOutsideTouchControl on the button toolkit once the match is over.
            buttonToolkit.useOutsideTouchControl = true;

            // A banner with "Game Over!", built the same way as the start alert.
            UISprite _gameOverAlert = multitoolkit.addSprite("Bar_effect_blue_edge.png", 0, 0);
            _gameOverAlert.setSize(_gameOverAlert.width, _gameOverAlert.height * 0.85f);
            _gameOverAlert.positionCenter();

            UITextInstance _gameOverAlertText = text.addTextInstance("Game Over!", 0, 0, 1.35f);
            _gameOverAlertText.parentUIObject = _gameOverAlert;
            _gameOverAlertText.positionCenter();
            _gameOverAlertPos = _gameOverAlert.position;
            // The game-over alert stays up for four seconds before the score is printed.
            // totalTimeLeft is then reset to 120 so that the next match starts from two minutes.
            yield return new WaitForSeconds(4);
            // Stops OnGUI from drawing the profile pictures over the score screen.
            _showPic = false;
            Debug.Log("<color=blue>HUD.scoreEnemy=</color>" + scoreEnemy + "<color=blue> winner </color>" + enemy_ji.winner);
            // Printed after the four-second alert.
            WonMultiPlayer.PrintScore();

            totalTimeLeft = 120;
            // The winner flag is cleared for the next match.
            enemy_ji.winner = false;
        }
    }

    /// <summary>
    /// Builds the "Battle Starts!" banner at the centre and returns it. The caller destroys it.
    /// </summary>
    public UISprite ShowGameStartAlert()
    {
        UISprite _alert = multitoolkit.addSprite("Bar_effect_blue_edge.png", 0, 0);
        _alert.setSize(_alert.width, _alert.height * 0.85f);
        _alert.positionCenter();

        UITextInstance _alertText = text.addTextInstance("Battle Starts!", 0, 0, 1.35f, -1,GlobalScript.creamColor);
        _alertText.parentUIObject = _alert;
        _alertText.positionCenter();
        return _alert;
    }

    //Utility functions

    public static void setshield(float shieldvalue)
    {
        // The fractional part of the shield is dropped. The armor count is only written back when
        // armor is worn.
        globalshield = (int)shieldvalue;
        if (GlobalScript.currentArmor > -1)
        {
            GlobalScript.currentArmorCount = globalshield;
        }
    }

    public static void setshield1(float shieldvalue1)
    {
        globalshield1 = (int)shieldvalue1;
        if (GlobalScript.currentArmor > -1)
        {
            // This stores globalshield, not globalshield1, so the opponent's value never reaches
            // currentArmorCount.
            GlobalScript.currentArmorCount = globalshield;
        }
    }


    /// <summary>
    /// Must be called before Start, because Start builds the health text and bars from this value.
    /// </summary>
    public static void setMaxHealth(int Max)
    {
        MaxHealthValue = Max;
    }

    /// <summary>
    /// The opponent's maximum, also needed before Start.
    /// </summary>
    public static void setMaxHealthOpponent(int Max)
    {
        MaxHealthValueOpponent = Max;
    }

    /// <summary>
    /// Stores the health truncated to int, so 72.9 becomes 72. The bar only changes once an
    /// UpdateHealth… method runs.
    /// </summary>
    public static void sethealth(float healthvalue)
    {
        globalhealth = (int)healthvalue;
    }

    /// <summary>
    /// The opponent's health, truncated the same way.
    /// </summary>
    public static void sethealthOpponent(float healthvalue1)
    {
        globalhealthOpponent = (int)healthvalue1;
    }


    /// <summary>
    /// currenthealth is set to the maximum before the comparison, so the animated fill only runs
    /// when the stored health is above the maximum, for example after an elixir sets it to max + 1.
    /// Any other value snaps the bar straight to health / max.
    /// </summary>
    public void UpdateHealthinSingleplayer()         // Update the HUD to the current health.
    {
        currenthealth = MaxHealthValue;
        globalvalue = globalhealth;
        Debug.Log("curnthealth : "+ currenthealth +" glblhealth : "+ globalhealth);
        // Shows the stored health over the maximum, for example "45/100".
        healthtext.text = "" + globalhealth + "/" + MaxHealthValue;
        if (currenthealth != globalvalue)
        {
            if (currenthealth < globalvalue)
            {
                StartCoroutine("healthProgress");
            }
            else
            {
                StopCoroutine("healthProgress");
                // Health 45 of 100 sets the fill to 0.45.
                healthbarsign.value = (float)globalvalue / MaxHealthValue;
                currenthealth = globalvalue;
            }
        }
    }

    /// <summary>
    /// The elixir version of the redraw, which UpdateHealthinSingleplayer's summary covers. It
    /// differs only in the shown number.
    /// </summary>
    public void UpdateHealthinSingleplayerOnElixir()         // Update the HUD to the current health.
    {
        currenthealth = MaxHealthValue;
        globalvalue = globalhealth;
        Debug.Log("curnthealth : " + currenthealth + " glblhealth : " + globalhealth);
        // One is taken off the shown number because the elixir stores max + 1 health to trigger
        // the animation. The text therefore reads max/max.
        healthtext.text = "" + (globalhealth-1) + "/" + MaxHealthValue;
        if (currenthealth != globalvalue)
        {
            if (currenthealth < globalvalue)
            {
                // With max 100 and health 101, healthProgress runs from 100 to 101, adds 1 per
                // second, and ends after about one second.
                StartCoroutine("healthProgress");
            }
            else
            {
                StopCoroutine("healthProgress");
                healthbarsign.value = (float)globalvalue / MaxHealthValue;
                currenthealth = globalvalue;
            }
        }
    }
    /// <summary>
    /// Shows a banner with the given text that fades in and then drifts up and fades out. It is
    /// placed just above the screen centre, on the toolkit and font passed in.
    /// </summary>
    public void show_alert1(string text, UIToolkit greenbarToolki,UIText text1)//HUD announcement
    {
        Debug.Log("###in sceneloader show alert");
        // The defaults apply to device types with no case below.
        float width = Screen.width * 0.36f, height = Screen.height * 0.695f;
        switch (SceneLoader.Device_Type)
        {
            case DeviceResolutionType.Ipad:
            case DeviceResolutionType.IpadRetina:
                width = Screen.width * 0.36f;
                height = Screen.height * 0.68f;
                break;
            // An 960 × 640 Iphone gives width 364.8, so the banner below is about 547 by 39 px.
            case DeviceResolutionType.Iphone:
                width = Screen.width * 0.38f;
                height = Screen.height * 0.68f;
                break;
            case DeviceResolutionType.IphoneWide:
            case DeviceResolutionType.Iphone6:
            case DeviceResolutionType.Iphone6p:
				width = Screen.width * 0.32f;
				height = Screen.height * 0.68f;
				break;
        }
        Debug.Log("*****doing fine 1");
        nameBg_moving1 = greenbarToolki.addSprite("Bar_effect_blue_edge.png", 0, 0, -6);
        // The banner is 1.5 times the window width and 9% of the window height.
        nameBg_moving1.setSize(width * 1.5f, height * 0.09f);
        Debug.Log("*****doing fine 2");

        Debug.Log("*****doing fine 3");
        nameBg_moving1.positionFromCenter(-0.1f, 0f);

        // The text's depth, -7, is one step closer than the banner's -6.
        mapnam1 = text1.addTextInstance(text, 0, 0, 1,-7, GlobalScript.creamColor);
        mapnam1.parentUIObject = nameBg_moving1;
        mapnam1.positionFromTop(0.25f, 0);
        // Fades in over 0.1 s.
        nameBg_moving1.alphaFromTo(0.1f, 0, 1, Easing.Linear.easeInOut);
        
        Debug.Log("*****doing fine 4");
        
        // The start point for the upward drift in destroy_alert.
        Vector3 initPos = nameBg_moving1.localPosition;
        complete1 = false;
        
        if (alertBgAnim1 != null)
        {
            alertBgAnim1.stop();
        }
        Debug.Log("*****doing fine 5");
        // Every earlier alert tween is stopped before a new alert is shown, so that overlapping
        // alerts do not fight over the same sprites.
        if (alertBgAlfaAnim1 != null && alertBgAlfaAnim1.Length > 0)
        {
            foreach (var item in alertBgAlfaAnim1)
            {
                if (item != null)
                {
                    item.stop();
                }
            }
        }
        Debug.Log("*****doing fine 6");
        if (alertTextAnim1 != null)
        {
            alertTextAnim1.stop();
        }
        if (alertTextAnimForShadow1 != null)
        {
            alertTextAnimForShadow1.stop();
        }
        // StopCoroutine by name does not stop a coroutine that was started with an IEnumerator, so
        // the previous destroy_alert is not cancelled by this call.
        StopCoroutine("destroy_alert");
        // The coroutine gets the banner's position from before any drift.
        StartCoroutine(destroy_alert(initPos));
    }

    IEnumerator destroy_alert(Vector3 curr)
    {
        Debug.Log("*****doing fine 7");
        // Waiting zero seconds still waits one frame, so the drift and fade start on the next
        // frame.
        yield return new WaitForSeconds(0);
        complete1 = false;

        Debug.Log("*****doing fine 8");
        float window_width = Screen.width * 0.36f, window_height = Screen.height * 0.695f;
        switch (SceneLoader.Device_Type)
        {
            case DeviceResolutionType.Ipad:
            case DeviceResolutionType.IpadRetina:
                window_width = Screen.width * 0.36f;
                window_height = Screen.height * 0.68f;
                break;
            case DeviceResolutionType.Iphone:
                window_width = Screen.width * 0.38f;
                window_height = Screen.height * 0.68f;
                break;
            case DeviceResolutionType.IphoneWide:
            case DeviceResolutionType.Iphone6:
            case DeviceResolutionType.Iphone6p:
				window_width = Screen.width * 0.32f;
				window_height = Screen.height * 0.68f;
				break;
        }
        
		Debug.Log("*****doing fine 9");
		// Over five seconds the banner drifts up by a quarter of the screen width and fades out
		// along with its text and shadow.
		alertBgAnim1 = nameBg_moving1.positionFromTo(5, curr, nameBg_moving1.localPosition + (Vector3.up) * (Screen.width) * 0.25f, Easing.Linear.easeInOut);
		// Fading over the same five seconds as the drift.
		alertBgAlfaAnim1[0] = nameBg_moving1.alphaFromTo(5, 1, 0, Easing.Linear.easeInOut);
		// The text stays in front of the banner.
		mapnam1.depth = -7;
		Debug.Log("*****doing fine 10");
		// The text fades along with the banner.
		alertTextAnim1 = mapnam1.alphaFromTo(5, 1, 0, Easing.Linear.easeInOut);
        if(mapnam1._Shadow != null)
            alertTextAnimForShadow1 = mapnam1._Shadow.alphaFromTo(5, 1, 0, Easing.Linear.easeInOut);

		Debug.Log("*****doing fine final");
    }

    /// <summary>
    /// Starts the fire-power boost display for the given number of seconds. It takes over the slot
    /// from the daily-bonus boxes.
    /// </summary>
    public void UpdateTimeBar1(float time)
    {
        Debug.Log("update started" + time);
        // The alert always says 25%, whatever time is passed.
        show_alert1("25% Damage increase", multitoolkit,text);
        if (GlobalScript.firepowerInc > 0 && BIOMenu.gameType == GameType.MultiPlayer)
        {
            box_for_DailyBonus1.hidden = true;
            dbFp.hidden = true;
            dbFpText.hidden = true;
        }

        if (GlobalScript.healthInc > 0 && BIOMenu.gameType == GameType.MultiPlayer)
        {
            box_for_DailyBonus2.hidden = true;
            dbH.hidden = true;
            dbHText.hidden = true;
        }
        // The fire-power box shows, with a full time bar.
        box1.hidden = false;
        box1_sprite.hidden = false;
        box1_text.hidden = false;
        timebar1.hidden = false;
        timebarsign1.hidden = false;
        timebarsign1.value = 1;
        // Started with an IEnumerator, so a second call runs another timer1 alongside the first.
        StartCoroutine(timer1(time));

    }

    IEnumerator timer1(float time)
    {
        // The loop ends once the value reaches 0 or below.
        while (timebarsign1.value > 0)
        {
            yield return new WaitForSeconds(1);
            // The bar drops by 1/time each second, so a 10-second power-up takes 10 steps. A time
            // of zero would make this step infinite.
            timebarsign1.value -= (1 / time);
            Debug.Log("TIMER VALUE" + timebarsign1.value + " , " + (1 / time));

        }
        // The boost is over, so its box and bar hide.
        box1.hidden = true;
        box1_sprite.hidden = true;
        box1_text.hidden = true;
        timebar1.hidden = true;
        timebarsign1.hidden = true;

        // The daily-bonus boxes share this slot and come back once the power-up ends.
        if (GlobalScript.firepowerInc > 0 && BIOMenu.gameType == GameType.MultiPlayer)
        {
            box_for_DailyBonus1.hidden = false;
            dbFp.hidden = false;
            dbFpText.hidden = false;
        }

        if (GlobalScript.healthInc > 0 && BIOMenu.gameType == GameType.MultiPlayer)
        {
            box_for_DailyBonus2.hidden = false;
            dbH.hidden = false;
            dbHText.hidden = false;
        }
    }

    /// <summary>
    /// Starts the shield display for the given seconds, in the same way as UpdateTimeBar1.
    /// </summary>
    public void UpdateTimeBar2(float time)
    {
        show_alert1("Shield Activated", multitoolkit, text);
        Debug.Log("update started" + time);

        if (GlobalScript.firepowerInc > 0 && BIOMenu.gameType == GameType.MultiPlayer)
        {
            box_for_DailyBonus1.hidden = true;
            dbFp.hidden = true;
            dbFpText.hidden = true;
        }

        if (GlobalScript.healthInc > 0 && BIOMenu.gameType == GameType.MultiPlayer)
        {
            box_for_DailyBonus2.hidden = true;
            dbH.hidden = true;
            dbHText.hidden = true;
        }
        box2.hidden = false;
        box2_sprite.hidden = false;
        box2_text.hidden = false;
        box2_text1.hidden = false;
        timebar2.hidden = false;
        timebarsign2.hidden = false;
        timebarsign2.value = 1;
        // With the bar at 1, the first text is the full time, for example 10.
        int texttime = (int)((timebarsign2.value) * time);
        box2_text.text = "" + texttime;

        // Each tick lowers the bar and the seconds text.
        StartCoroutine(timer2(time));
    }

    IEnumerator timer2(float time)
    {

        // The loop ends at 0 or below, as in timer1.
        while (timebarsign2.value > 0)
        {
            yield return new WaitForSeconds(1);
            timebarsign2.value -= (1 / time);
            Debug.Log("TIMER VALUE" + timebarsign2.value + " , " + (1 / time));
            // Adding 1 makes the counter show the current second and not the one just finished.
            // With time 10 after one tick, 0.9 × 10 becomes 9, plus 1 gives 10. Float truncation
            // can make it one lower.
            int texttime = (int)((timebarsign2.value) * time) + 1;
            box2_text.text = "" + texttime;

        }
        // The shield is over, so its box, texts and bar hide.
        box2.hidden = true;
        box2_sprite.hidden = true;
        box2_text.hidden = true;
        box2_text1.hidden = true;
        timebar2.hidden = true;
        timebarsign2.hidden = true;

        if (GlobalScript.firepowerInc > 0 && BIOMenu.gameType == GameType.MultiPlayer)
        {
            box_for_DailyBonus1.hidden = false;
            dbFp.hidden = false;
            dbFpText.hidden = false;
        }

        if (GlobalScript.healthInc > 0 && BIOMenu.gameType == GameType.MultiPlayer)
        {
            box_for_DailyBonus2.hidden = false;
            dbH.hidden = false;
            dbHText.hidden = false;
        }
    }

    /// <summary>
    /// The same padding as in Start. With 4 dead of 6, this reads "KILLS  04/06".
    /// </summary>
    public void UpdateKillsInsinglePlayer()
    {
        if (totalEnemy < 10)
        {
            if (deadCountHUD != 0 && deadCountHUD < 10)
                kills.text = "KILLS  0" + deadCountHUD + "/0" + totalEnemy;
            else
                kills.text = "KILLS  " + deadCountHUD + "/0" + totalEnemy;
        }
        else
        {
            if (deadCountHUD != 0 && deadCountHUD < 10)
                kills.text = "KILLS  0" + deadCountHUD + "/" + totalEnemy;
            else
                kills.text = "KILLS  " + deadCountHUD + "/" + totalEnemy;
        }
    }

    /// <summary>
    /// Redraws the reload button and the arrow count after arrows are used or restored.
    /// </summary>
    public void UpdateArrowAvailable()
    {
        if (GlobalScript.isTutorial || GlobalScript.level == 6)
        {
            return;
        }
        // The reload button only appears when the quiver is not full. It never appears in
        // tutorials or on level 6.
        if (totalbullets > globalbullets)
        {
            reloadArrow.hidden = false;
            arrowAvailText.hidden = false;
        }
        else
        {
            reloadArrow.hidden = true;
            arrowAvailText.hidden = true;
            return;
        }

        if (totalbullets < 10)
        {
            // With 4 held of 8 this reads "04/08". With 0 held it reads "0/08".
            if (globalbullets != 0 && globalbullets < 10)
                arrowAvailText.text = "0" + globalbullets + "/0" + totalbullets;
            else
                arrowAvailText.text = "" + globalbullets + "/0" + totalbullets;
        }
        else
        {
            if (globalbullets != 0 && globalbullets < 10)
                arrowAvailText.text = "0" + globalbullets + "/" + totalbullets;
            else
                arrowAvailText.text = "" + globalbullets + "/" + totalbullets;
        }

    }

    /// <summary>
    /// As in single player, the animated fill only starts when the stored health is above the
    /// maximum; otherwise the bar snaps to health / max.
    /// </summary>
    public void UpdateHealthOfPlayerInMulti()
    {
        currenthealth = MaxHealthValue;
        globalvalue = globalhealth;
        if (currenthealth < globalvalue)
        {
            StartCoroutine("healthProgressmulti0");
        }
        else
        {
            StopCoroutine("healthProgressmulti0");
            // Health 60 of 120 sets the fill to 0.5.
            healthbarsign.value = (float)globalvalue / MaxHealthValue;
            currenthealth = globalvalue;
        }
    }

    /// <summary>
    /// The same as the player redraw, but for the opponent's values and the red bar.
    /// </summary>
    public void UpdateHealthOfEnemyMulti()
    {
        currenthealthOpponent = MaxHealthValueOpponent;
        globalvalueOpponent = globalhealthOpponent;
        if (currenthealthOpponent < globalvalueOpponent)
        {
            StartCoroutine("healthProgressmulti1");            
        }
        else {
            StopCoroutine("healthProgressmulti1");
            // Opponent health 30 of 100 sets the red fill to 0.3.
            healthbarsign1.value = (float)globalvalueOpponent / MaxHealthValueOpponent;
            currenthealthOpponent = globalvalueOpponent;
        }
    }

    /// <summary>
    /// Has an effect only in multiplayer, where the multiplier text exists.
    /// </summary>
    public void UpdateMultiplierOfPlayer()
    {
        if (BIOMenu.gameType == GameType.MultiPlayer)
        {
            totalkillTextmulti1.text = "x" + multiplierPlayer;
        }
    }

    /// <summary>
    /// Has no game-type check, so it must only run in multiplayer, where totalkillTextmulti2
    /// exists.
    /// </summary>
    public void UpdateMultiplierOfEnemy()
    {
        totalkillTextmulti2.text = "x" + multiplierEnemy;
    }

    public void UpdateScoreOfPlayer()
    {
        if (BIOMenu.gameType == GameType.MultiPlayer)
        {
            // The N0 format adds group separators, so 12345 shows as "12,345" under the current
            // culture.
            mynamescore.text = String.Format("{0:N0}", scorePlayer);
        }
    }

    /// <summary>
    /// 1500 shows as "1,500" under a culture that uses commas.
    /// </summary>
    public void UpdateScoreOfEnemy()
    {
        opponentnamescore.text = String.Format("{0:N0}", scoreEnemy);
    }

    /// <summary>
    /// Runs every frame. The crosshair shows exactly while zoom is on. The divine button follows it
    /// only when GlobalScript.withDivine is set.
    /// </summary>
    void UpdateDivine()
    {
        if (!zoomenabled)
        {
            if (GlobalScript.withDivine)
                divineButton.localScale = Vector3.zero;
            zoomCrossParent.localScale = Vector3.zero;
        }
        else
        {
            if (GlobalScript.withDivine)
                divineButton.localScale = Vector3.one;
            zoomCrossParent.localScale = Vector3.one;
        }
    }

	// Update is called once per frame
	void Update () 
	{
        UpdateDivine();
        if (BIOMenu.gameType == GameType.MultiPlayer)
        {
            // In multiplayer, cancheck and cancheck1 share one timer. When both are down, each of
            // them can reset it.
            if (!cancheck)
            {
                // After 1.1 s of accumulated frames, the switch gate reopens and the timer resets.
                time += Time.deltaTime;
                if (time > 1.1f)
                {
                    cancheck = true;
                    time = 0;
                }
            }

            if (!cancheck1)
            {
                time += Time.deltaTime;
                if (time > 1.1f)
                {
                    cancheck1 = true;
                    time = 0;
                }
            }
        }
        else
        {
            // Single player has only the one gate.
            if (!cancheck)
            {
                time += Time.deltaTime;
                if (time > 1.1f)
                {
                    cancheck = true;
                    time = 0;
                }
            }
            // a level's end asks for its result screen, won or lost as the level set it
            if (GameOverScript.resultScreen)
            {
                // This is called on every frame the flag stays set.
                WonSinglePlayer.PrintScore(GameOverScript.win, ScoreSinglePlayer.Experience, ScoreSinglePlayer.Medals, ScoreSinglePlayer.missionBonusInCoins, Time.timeSinceLevelLoad, ScoreSinglePlayer.singleShotKillBonusInCoins, ScoreSinglePlayer.accuracyBonusInCoins, "HeadShot");
            }
        }
    }

    /// <summary>
    /// Animates the single-player fill from currenthealth up to the new health, adding the shield
    /// when armor is worn. It plays a firework and the medal sound, then snaps to the exact value.
    /// </summary>
    IEnumerator healthProgress()
    {        
        // The redraw methods set currenthealth to the maximum first, so the fill climbs from full.
        int start = currenthealth;
        int final;
        // With armor, the target includes the shield. For example, health 101 plus shield 50 gives
        // 151.
        if (GlobalScript.currentArmor > -1)
        {
            currenthealth = globalhealth + globalshield;
            final = globalhealth + globalshield;
        }
        else
        {
            currenthealth = globalhealth;
            final = globalhealth;
        }
        // Waits one frame before the firework appears.
        yield return 0;
        // The larger firework prefab is used only for 2048 or 1920 px wide screens.
        GameObject firework = Instantiate(Resources.Load("Fireworks" + (Screen.width == 2048||Screen.width == 1920 ? "x2":""))) as GameObject;
        firework.layer = gameObject.layer;
        // The firework appears a quarter-width into the health text, half its height down, and 2
        // units toward -z.
        firework.transform.position = healthtext.position + Vector3.right * healthtext.width/4 - Vector3.up * healthtext.height/2 + Vector3.forward * -2;       
        float temphealth = (float)start;
		// The medal sound plays through UI.instance. If that is not set, UI.instance is found in
		// the scene first.
		if(medalsound)
		{
			if(UI.instance==null)
			{
				UI.instance = FindObjectOfType(typeof(UI)) as UI;
			}
			UI.instance.playSound(medalsound);
		}
        // The bar climbs by (final - start) per second, so a full refill takes about one second
        // whatever the gap; e.g. start 40, final 100 adds 60 per second. The cast to int means the
        // loop ends once the whole-number part reaches final.
        while ((int)temphealth < final)
        {
            temphealth += ((final - start) * Time.deltaTime);
            if (GlobalScript.currentArmor > -1)
            {
                // With armor, the bar is measured against max + armor capacity from armorvalues;
                // currentArmor must be 0 to 2.
                healthbarsign.value = temphealth / (MaxHealthValue + armorvalues[GlobalScript.currentArmor]);
            }
            else
            {
                healthbarsign.value = (float)temphealth / MaxHealthValue;
            }
            yield return 0;
        }
        // The last step sets the exact fill, so the overshoot from the per-frame steps is removed.
        // With armor index 1 and max 100, health 101 gives 101 / 300.
        if (GlobalScript.currentArmor > -1)
        {
            healthbarsign.value = (float)globalhealth / (MaxHealthValue + armorvalues[GlobalScript.currentArmor]);
        }
        else
        {
            healthbarsign.value = (float)globalhealth / MaxHealthValue;
        }
    }
	
	/// <summary>
	/// The multiplayer twin of healthProgress. It puts the firework at the middle of the bar
	/// instead of on the text.
	/// </summary>
	IEnumerator healthProgressmulti0()
    {        
        int start = currenthealth;
        int final;
        if (GlobalScript.currentArmor > -1)
        {
            currenthealth = globalhealth + globalshield;
            final = globalhealth + globalshield;
        }
        else
        {
            currenthealth = globalhealth;
            final = globalhealth;
        }
        yield return 0;
        GameObject firework = Instantiate(Resources.Load("Fireworks" + (Screen.width == 2048||Screen.width == 1920 ? "x2":""))) as GameObject;
        firework.layer = gameObject.layer;
        // The firework is centred horizontally on the bar.
        firework.transform.position = healthbarsign.position + Vector3.right * healthbarsign.width/2 - Vector3.up * healthbarsign.height/2 + Vector3.forward * -2;       
        float temphealth = (float)start;
		if(medalsound)
		{
			if(UI.instance==null)
			{
				UI.instance = FindObjectOfType(typeof(UI)) as UI;
			}
			UI.instance.playSound(medalsound);
		}
        while ((int)temphealth < final)
        {
            temphealth += ((final - start) * Time.deltaTime);
            if (GlobalScript.currentArmor > -1)
            {
                healthbarsign.value = temphealth / (MaxHealthValue + armorvalues[GlobalScript.currentArmor]);
            }
            else
            {
                healthbarsign.value = (float)temphealth / MaxHealthValue;
            }
            yield return 0;
        }
        // Ends on the exact value, as in healthProgress.
        if (GlobalScript.currentArmor > -1)
        {
            healthbarsign.value = (float)globalhealth / (MaxHealthValue + armorvalues[GlobalScript.currentArmor]);
        }
        else
        {
            healthbarsign.value = (float)globalhealth / MaxHealthValue;
        }
    }
	
	/// <summary>
	/// The opponent's version of the refill. Whether the shield counts is still decided by this
	/// player's GlobalScript.currentArmor.
	/// </summary>
	IEnumerator healthProgressmulti1()
    {        
        int start1 = currenthealthOpponent;
        int final1;
        if (GlobalScript.currentArmor > -1)
        {
            // The opponent's target adds globalshield1.
            currenthealthOpponent = globalhealthOpponent + globalshield1;
            final1 = globalhealthOpponent + globalshield1;
        }
        else
        {
            currenthealthOpponent = globalhealthOpponent;
            final1 = globalhealthOpponent;
        }
        yield return 0;
        GameObject firework1 = Instantiate(Resources.Load("Fireworks" + (Screen.width == 2048||Screen.width == 1920 ? "x2":""))) as GameObject;
        firework1.layer = gameObject.layer;
        // The firework sits at the middle of the red bar.
        firework1.transform.position = healthbarsign1.position + Vector3.right * healthbarsign1.width/2 - Vector3.up * healthbarsign1.height/2 + Vector3.forward * -2;        
        float temphealth1 = (float)start1;
		if(medalsound)
		{
			if(UI.instance==null)
			{
				UI.instance = FindObjectOfType(typeof(UI)) as UI;
			}
			UI.instance.playSound(medalsound);
		}
        while ((int)temphealth1 < final1)
        {
            temphealth1 += ((final1 - start1) * Time.deltaTime);

            if (GlobalScript.currentArmor > -1)
            {
                healthbarsign1.value = temphealth1 / (MaxHealthValueOpponent + armorvalues[GlobalScript.currentArmor]);
            }
            else
            {
                healthbarsign1.value = temphealth1 / MaxHealthValueOpponent;
            }
            yield return 0;
        }
        // Ends on the exact opponent value.
        if (GlobalScript.currentArmor > -1)
        {
            healthbarsign1.value = (float)globalhealthOpponent / (MaxHealthValueOpponent + armorvalues[GlobalScript.currentArmor]);
        }
        else
        {
            healthbarsign1.value = (float)globalhealthOpponent / MaxHealthValueOpponent;
        }
    }

    /// <summary>
    /// Only stores the count. UpdateArrowAvailable redraws the texts.
    /// </summary>
    public static void setbullets(int bullets)
    {
        globalbullets = bullets;
    }

    private void OnApplicationPause()
    {
        // The auto-pause on focus loss is skipped until the stored "PT" count for this player
        // reaches 3. It only applies in single player and never opens a second pause screen.
        if (AppPrefsNew.GetInt(GlobalScript.playerId + "PT", 0) < 3)
            return;

        // Single player only, and only if the game is not already paused.
        if (!FirstAnimatorScript.Game_Pause && BIOMenu.gameType == GameType.SinglePlayer)
        {
            FirstAnimatorScript.Game_Pause = true;
            FirstAnimatorScript.mute_Audio = true;
            // Time stops, so buttonPressed ignores presses from now on.
            Time.timeScale = 0;
            // The pause screen is created here and is not kept in any field.
            GameObject g = (GameObject)Instantiate(Resources.Load("PauseLanlerio"));
        }
    }

    /// <summary>
    /// Sets every crosshair part to white at 0.6 alpha, whether divine is on or off.
    /// </summary>
    void SetColorOfCrossHair()
    {
        if (divineEnabled == true)
        {
            for (int i = 0; i < zoomCrossHair.Length; i++)
            {
                zoomCrossHair[i].color = new Color(1, 1, 1, 0.6f);
            }
        }
        else
        {
            for (int i = 0; i < zoomCrossHair.Length; i++)
            {
                zoomCrossHair[i].color = new Color(1, 1, 1, 0.6f);
            }
        }
    }

    /// <summary>
    /// Toggles the divine eye. The first press shows the circle and starts the countdown, and the
    /// next press hides the circle and turns divine off.
    /// </summary>
    public void divineButtonPressed(UIButton sender)
    {
        if (divineEnabled == false)
        {
            divinePressed = true;
            divineEnabled = true;
            // The countdown circle appears.
            blackCircle.localScale = Vector3.one;
            StartCoroutine(StartDivineTime());
            // The level 6 tutorial brings back the fire button and closes its popup.
            if (GlobalScript.level == 6)
            {
                fire.scale = Vector3.one;
                TutorialSteps.instance.removePopup();
            }
        }
        else
        {
            blackCircle.localScale = Vector3.zero;
            divinePressed = false;
            divineEnabled = false;
            if (GlobalScript.level == 6)
            {
                // Turning divine off on level 6 brings the zoom button back.
                zoom.scale = Vector3.one;
            }
        }
    }

    /// <summary>
    /// Only ever turns divine off. When it is already off, nothing happens, whatever enableDivine
    /// says.
    /// </summary>
    public void divineButtonPressedEffect(UIButton sender, bool enableDivine = true)
    {
        if (divineEnabled == false && enableDivine)
        {
        }
        else if (divineEnabled == true)
        {
            blackCircle.localScale = Vector3.zero;
            divinePressed = false;
            divineEnabled = false;
            if (GlobalScript.level == 6)
            {
                zoom.scale = Vector3.one;
            }
        }
    }

    /// <summary>
    /// Clears the static instance, so later calls through HUD.instance see null.
    /// </summary>
    void OnDestroy()
    {
        _listOfBars = null;
        _listOfArrows = null;
        instance = null;
    }

    /// <summary>
    /// Counts the divine time down while divine is on, updating both timer texts and revealing the
    /// white circle. It calls divineButtonPressedEffect when the time runs out.
    /// </summary>
    IEnumerator StartDivineTime()
    {

        // Level 6 ticks once a second, so its 30-second window drops by 1 each tick.
        float waitTime = 0.1f;
        if (GlobalScript.level == 6)
        {
            waitTime = 1;
        }
        // The loop ticks every 0.1 s, or every 1 s on level 6, until the time runs out or divine
        // is turned off. divineTime is not refilled here, so the remaining time carries over
        // between uses.
        while (divineEnabled == true)
        {
            if (divineTime > 0)
            {
                // From 10.0 one tick gives 9.9.
                divineTime -= waitTime;

                // Truncating to one decimal keeps the displayed timer from showing float drift
                // such as 9.899999. Because the cast drops the fraction, a value of 9.96 becomes
                // 9.9.
                divineTime = (int)(divineTime * 10);
                divineTime = divineTime / 10f;

                // Both timer texts are set to the same string, and their shadows are cleared.
                divineTimer.text = "" + divineTime;
                if (divineTimer._Shadow != null)
                    divineTimer._Shadow.clear();

                reloadDivineTimer.text = divineTimer.text;
                if (reloadDivineTimer._Shadow != null)
                    reloadDivineTimer._Shadow.clear();

                // The white circle is revealed from the top in proportion to the time used. With
                // maxDivineTime 10 and divineTime 4, the visible height is 60% of
                // whiteCircleHeight.
                whiteCircle.uvFrameClipped = whiteCircle.uvFrame.rectClippedToBounds(whiteCircle.width, whiteCircleHeight * (maxDivineTime - divineTime) / maxDivineTime, UIClippingPlane.Top, whiteCircle.manager.textureSize);
                whiteCircle.setClippedSize(whiteCircle.width, whiteCircleHeight * (maxDivineTime - divineTime) / maxDivineTime, UIClippingPlane.Top);

                yield return new WaitForSeconds(waitTime);
            }
            else
            {

                // Zero is shown on both timers once time runs out.
                divineTime = 0;
                divineTimer.text = "" + divineTime;
                reloadDivineTimer.text = divineTimer.text;
                if (divineTimer._Shadow != null)
                    divineTimer._Shadow.clear();

                reloadDivineTimer.text = divineTimer.text;
                if (reloadDivineTimer._Shadow != null)
                    reloadDivineTimer._Shadow.clear();

                // Passing false with divine still on takes the branch that switches it off. With
                // divine already off it does nothing.
                divineButtonPressedEffect(null, false);


                // The loop stops after divine is switched off.
                break;
            }
        }
    }

    /// <summary>
    /// One handler for most buttons, which compares sender.Name against each name in turn. Only the
    /// branch for the pressed name runs. Any press other than duck also clears duckCheck.
    /// </summary>
    void buttonPressed(UIButton sender)
    {
        Debug.Log("...pressed....1: " + GlobalScript.isTutorial+" & "+Time.timeScale);
        // While the game is paused, presses are ignored. The one exception is a single pending
        // ballista fire, which clears its flag and lets this press through.
        if (Time.timeScale == 0)
        {
            Debug.Log("...pressed....2");
            if (GlobalScript.onceBallistaFire)
            {
                GlobalScript.onceBallistaFire = false;
            }
            else
            {
                return;
            }
        }
        // Starts the reload countdown. reloadenable stays set for other scripts.
        if (sender.Name == "reloadArrow")
        {
            reloadenable = true;
            StartReloadAnim();
        }

		
		// The movement starts and both move buttons hide. Zoom is turned off for the move.
		if(sender.Name=="moveleft" )
        {
            moveleftenabled = true;
			zoomenabled= false;
            moveright.hidden = true;
            moveleft.hidden = true;
            // The tutorial shows its third popup on the first move only.
            if (GlobalScript.isTutorial && !once_moved)
            {
                TutorialSteps.instance.CreateTutorialHUDpopUpThree();
                once_moved = true;
            }
        }
		
		if(sender.Name=="moveright")
        {
            moverightenabled = true;
			zoomenabled= false;
            moveright.hidden = true;
            moveleft.hidden = true;
            if (GlobalScript.isTutorial && !once_moved)
            {
                TutorialSteps.instance.CreateTutorialHUDpopUpThree();
                once_moved = true;
            }
        }

        // A plain press toggles zoom. TutorialSteps.instance must exist, because every zoom press
        // calls removePopup on it.
        if (sender.Name == "zoom")
        {
            // While standing up after an attack, zoom first switches the player back to duck and
            // then toggles zoom after a short delay.
            if (attack.hidden == false)
            {
                StartCoroutine(latezoom());
                duckdisabled = true;
                attack.hidden = true;
                duck.hidden = false;
            }
            else
            {
                zoomenabled = !zoomenabled;
            }
            // Zoom clears cross, while duck sets it again.
            cross = false;
            TutorialSteps.instance.removePopup();
            // The level 6 tutorial moves on to its fourth step on the first zoom.
            if (GlobalScript.level == 6 && !once_zoomed)
            {
                TutorialSteps.instance.LungStep4();
                once_zoomed = true;
            }
        }
		
		// The sw press shows the arrow counters. swenabled waits while reloadvar is set, but the
		// gate is still closed for 1.1 s.
		if(sender.Name=="sw" && cancheck && !reloading)
		{
			if(!FirstAnimatorScript.reloadvar)
			swenabled=true;
			zoomenabled= false;
            cancheck = false;
            arrtext.hidden = false;
            bullettext.hidden = false;
            bullettext2.hidden = false;
            arrtext2.hidden = false;
        }

        // The same as sw, but it also hides the fire button.
        if (sender.Name == "sw1" && cancheck && !reloading)
        {
            if (!FirstAnimatorScript.reloadvar)
                swenabled = true;
            zoomenabled = false;
            cancheck = false;
            fire.hidden = true;
            arrtext.hidden = false;
            bullettext.hidden = false;
            bullettext2.hidden = false;
            arrtext2.hidden = false;
        }

        // The rocket switch only works when it is allowed, no reload is running and the fire
        // button is not held. With no rockets left, the press is cancelled and the purchase prompt
        // opens.
        if (sender.Name == "sw2" && cancheck && !reloading && !fireenabled)
        {
            // The rocket switch also needs reloadvar and rocketbaba clear. The tab shows its
            // pressed frame either way.
            if (GlobalScript.rockets > 0)
            {
                if (!FirstAnimatorScript.reloadvar && !FirstAnimatorScript.rocketbaba)
                {
                    isrocket = true;
                    swenabled = true;
                    zoomenabled = false;
                    cancheck = false;
                    fire.hidden = false;
                    bullettext.hidden = true;
                    bullettext2.hidden = true;
                    arrtext.hidden = true;
                }
                // Frame 1 is the pressed tab. btnup puts it back to 0 on release.
                tabRocketA.setFrameNo(tabRocket, 1);
            }
            else
            {
                // The press is ended by hand so the button does not stay highlighted behind the
                // purchase prompt.
                sender.onTouchEnded(default(Touch),Vector2.zero,false);
                GameObject g = (GameObject)Instantiate(Resources.Load("InGamePurchaseLanlerio"));
                g.GetComponent<InGamePurchase>().start("finalammos","ammo0");
            }
        }
		
		// Duck works even while paused at level 5, because the level 5 branch resumes time.
		if(sender.Name=="duck")
		{
            Debug.Log("Duck ....1");
            duckCheck = true;
            // countClicked lets a second press get through the once_ducked guard, so a double
            // press on duck always counts. Fire resets the counter.
            countClicked++;
            // Level 5 closes its duck popup and sets the time scale back to 1.
            if (GlobalScript.level == 5)
            {
                if (TutorialPopUps.instance)
                {
                    TutorialPopUps.instance.RemovePopUp();
                    Debug.Log("Duck ....2");
                }
                Time.timeScale = 1;
                Debug.Log("Duck ....3");
            }
            // The first duck press sets duckenabled. Another press is then needed, counted by
            // countClicked, before a repeat passes the guard.
            if (!once_ducked || countClicked > 1)
            {
                Debug.Log("Duck ....4");
                duckenabled = true;
                once_ducked = true;
                once_stood = false;
                countClicked = 0;
            }
            // Ducking drops zoom and sets cross.
            zoomenabled = false;
            cross = true;
        }
        else
        {
            Debug.Log("Duck ....5");
            duckCheck = false;
        }
		
		// Attack stands the player up (duckdisabled). In tutorials every press does this.
		if(sender.Name=="attack")
		{
            Debug.Log("<color=yellow>attack pressed</color>");
            countClicked++;
            // The fourth tutorial popup shows on the first attack in a tutorial.
            if (GlobalScript.isTutorial && !once_attack)
            {
                Debug.Log("attack");
                TutorialSteps.instance.CreateTutorialHUDpopUpFour();
                once_attack = true;
            }

            if (!once_stood || GlobalScript.isTutorial || countClicked > 1)
            {
                Debug.Log("duckdisabled");
                duckdisabled = true;
                once_stood = true;
                once_ducked = false;
                countClicked = 0;
            }
            zoomenabled = false;
            cross = false;
        }

		// Every fire press resets the duck and stand guards and the click counter.
		if(sender.Name=="fire")
		{
            once_ducked = false;
            once_stood = false;
            countClicked = 0;
            // The catapult has its own fire path in CatapultClicked.
            if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Catapult)
            {
                CatapultClicked();
            }
            else {
                // Held until buttonUp or buttonchanged clears it. firewait reads it.
                firepressed = true;
			
			
			// A tutorial popup closes when fire is pressed.
			if(GlobalScript.isTutorial && TutorialPopUps.instance != null)
			{
                TutorialSteps.instance.removePopup();
			}
			
			
            // Fire turns on at once unless the attack button is showing or a reload runs.
            // Otherwise the player first stands and firewait turns fire on a few frames later.
            if (attack.hidden == true && !FirstAnimatorScript.reload)
            {
				fireenabled = true;
            }
            else
			{
				firerukja = false;
                duck.hidden = false;
                attack.hidden = true;
                duckdisabled = true;
				zoomenabled= false;
                    StartCoroutine(firewait());
            }
            }

        }

        // The elixir spends a rocket only when health is below the maximum. The health itself
        // rises on release in btnup.
        if (sender.Name == "elixir")
        {
            if (GlobalScript.rockets > 0)
            {
                // The elixir charge is only used when health is below the maximum. btnup then sets
                // health to max + 1.
                if(MaxHealthValue> globalhealth)
                {
                    GlobalScript.rockets--;
                    elixirValue.text = (GlobalScript.rockets > 0 ? "" + GlobalScript.rockets : "+");
                }
            }
            else
            {
                GameObject g = (GameObject)Instantiate(Resources.Load("InGamePurchaseLanlerio"));
                g.GetComponent<InGamePurchase>().start("finalammos","ammo0");
            }
        }

        // Each lightning press spends one grenade, or opens the purchase prompt with none left.
        if (sender.Name == "lightning")
        {
            if (GlobalScript.grenades > 0)
            {
                GlobalScript.grenades--;
                lightningValue.text = (GlobalScript.grenades > 0 ? "" + GlobalScript.grenades : "+");
            }
            else
            {
                GameObject g = (GameObject)Instantiate(Resources.Load("InGamePurchaseLanlerio"));
                g.GetComponent<InGamePurchase>().start("finalammos","ammo2");
            }
        }

        // rfire blocks a second rocket shot until it is re-armed elsewhere.
        if (sender.Name == "rocketfire")
        {

            if (attack.hidden == true)
            {
                
                if (GlobalScript.rockets > 0 && rfire)
                {
                    rfire = false;
                    fireenabled = true;
                    // CatapultTest.fire is raised together with fireenabled for the rocket shot.
                    CatapultTest.fire = true;

                    if (GlobalScript.level == 1)
                    {
                        // On level 1 the rocket count is clamped to at least 1, so the tutorial
                        // never runs out.
                        GlobalScript.rockets = Mathf.Clamp(GlobalScript.rockets, 1, GlobalScript.rockets);
                    }

                }
            }
            else
            {
                // If the attack button shows, the player stands first. The rocket fire is then
                // enabled straight away, without firewait.
                firerukja = false;
                duck.hidden = false;
                attack.hidden = true;
                duckdisabled = true;
                zoomenabled = false;
                if (GlobalScript.rockets > 0)
                {
                    fireenabled = true;
                    if (GlobalScript.level == 1)
                    {
                        GlobalScript.rockets = Mathf.Clamp(GlobalScript.rockets, 1, GlobalScript.rockets);
                    }
                }
            }
        }

        // These presses only pick tab frames: 1 for the medical press, 2 for each "+" press.
        if (sender.Name == "medical")
        {
            tabMedicalA.setFrameNo(tabMedical, 1);
        }
        if (sender.Name == "drone+")
        {
            tabDroneA.setFrameNo(tabDrone, 2);
        }
        if (sender.Name == "health+")
        {
            tabMedicalA.setFrameNo(tabMedical, 2);
        }
        if (sender.Name == "grenade+")
        {
            tabGrenadeA.setFrameNo(tabGrenade, 2);
        }
        if (sender.Name == "rocket+")
        {
            tabRocketA.setFrameNo(tabRocket, 2);
        }
	}

    /// <summary>
    /// Unlike the press handlers, this shows the raw count, so zero shows "0", not "+".
    /// </summary>
    public void UpdateElixirValue()
    {
        elixirValue.text = "" + GlobalScript.rockets;
    }

    /// <summary>
    /// Writes the raw grenade count, with no "+" at zero.
    /// </summary>
    public void UpdateLightingValue()
    {
        lightningValue.text = ""+GlobalScript.grenades;
    }

    /// <summary>
    /// Refills the reload timer and hides the reload button and count until the countdown ends.
    /// </summary>
    public void StartReloadAnim()
    {
        reloadTime = maxreloadTime;
        reloadArrow.hidden = true;
        arrowAvailText.hidden = true;
        reloadStarted = true;
        StartCoroutine(StartReloadTime());
    }

    /// <summary>
    /// Ticks the reload down by 0.1 s every 0.1 s and clips the white fill to the time used. It
    /// ends by hiding the circle and re-showing the reload button for the bow.
    /// </summary>
    IEnumerator StartReloadTime()
    {
        blackCircleReload.localScale = Vector3.one;
        reloadingText.text = "RELOADING";
        while (true)
        {
            // The reload also ends at once when rotatespine.died is set. In that case the time is
            // forced to 0 and the circle is hidden.
            if (reloadTime > 0 && !rotatespine.died)
            {
                if (!duckedInReload)
                {
                    // A 2-second reload takes 20 ticks.
                    reloadTime -= 0.1f;

                    // This rounds the same way as the divine timer. Each tick takes away 0.1 s and
                    // then cuts the value down to tenths, so float error cannot build up over many
                    // ticks.
                    reloadTime = (int)(reloadTime * 10);
                    reloadTime = reloadTime / 10f;

                    reloadTimer.text = "" + reloadTime;
                    if (reloadTimer._Shadow != null)
                        reloadTimer._Shadow.clear();
                    
                    // The reload circle fills as (max - remaining) / max of its scaled height. It
                    // stays frozen while duckedInReload is set, because the time is only lowered
                    // inside that branch.
                    whiteCircleReload.uvFrameClipped = whiteCircleReload.uvFrame.rectClippedToBounds(whiteCircleReload.width * buttonToolkit.AtlasScale,whiteCircleReloadHeight * (maxreloadTime - reloadTime) / maxreloadTime, UIClippingPlane.Top, whiteCircleReload.manager.textureSize * 0.8f * buttonToolkit.AtlasScale);
                    whiteCircleReload.setClippedSize(whiteCircleReload.width * buttonToolkit.AtlasScale, whiteCircleReloadHeight * (maxreloadTime - reloadTime) / maxreloadTime, UIClippingPlane.Top);
                    Debug.Log("timer running");
                }
                yield return new WaitForSeconds(0.1f);
            }
            else
            {
                // Both a normal end and a death end here, with the timer at 0.
                reloadTime = 0;
                reloadingText.text = "";
                reloadTimer.text = "" + reloadTime;
                if (reloadTimer._Shadow != null)
                    reloadTimer._Shadow.clear();
                blackCircleReload.localScale = Vector3.zero;
                // Only the bow brings the reload button back.
                if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Bow)
                {
                    reloadArrow.hidden = false;
                    arrowAvailText.hidden = false;
                }
                // Cleared after the circle hides, so reloadStarted covers the whole countdown.
                reloadStarted = false;
                yield break;
            }
        }
    }

    /// <summary>
    /// Handles the releases. Fire turns off, and a grenade is thrown on release if every gate
    /// allows it.
    /// </summary>
    void buttonUp(UIButton sender)
    {
        if (sender.Name == "fire")
        {
            fireenabled = false;
            firepressed = false;
        }
        // The throw needs the switch gate open, no reload, and the player not hit.
        if (sender.Name == "grenade" && cancheck && !reloading && !FirstAnimatorScript.is_hit1)
        {
            // No grenade while fire or a weapon switch is active.
            if (!FirstAnimatorScript.reloadvar && GlobalScript.grenades > 0 && !fireenabled && !swenabled)
            {
                isgrenade = true;
                // Pushing the controls 5000 units to the left takes them off screen while their
                // state is kept. repos moves them back by the same amount.
                grenade.position -= (Vector3.right) * 5000f;
                tabGrenade.position -= (Vector3.right) * 5000f;
                fire.position -= Vector3.right * 5000f;
                rocketfire.position -= Vector3.right * 5000f;
                rocketlauncher.position -= Vector3.right * 5000f;
                sw.position -= Vector3.right * 5000f;
                sw1.position -= Vector3.right * 5000f;
                duck.position -= Vector3.right * 5000f;
                zoom.position -= Vector3.right * 5000f;
                attack.position -= Vector3.right * 5000f;
                moveleft.position -= Vector3.right * 5000f;
                moveright.position -= Vector3.right * 5000f;
                tabRocket.position -= Vector3.right * 5000f;
                zoomenabled = false;
                // The weapons' pose is saved before the throw.
                localPos = (weapons.localPosition);
                localRot = (weapons.localRotation);
                // One grenade is spent per throw.
                GlobalScript.grenades--;
                // Plays sound 2 on the child named "d_missionstart(Clone)" of the main camera,
                // which must exist.
                Camera.main.transform.Find("d_missionstart(Clone)").GetComponent<MultipleSounds>().callsound(2);
            }

            else if (GlobalScript.grenades == 0)
            {
                GameObject g = (GameObject)Instantiate(Resources.Load("InGamePurchaseLanlerio"));
                g.GetComponent<InGamePurchase>().start("finalammos","ammo2");
            }
        }
    }

    /// <summary>
    /// The catapult fire path. If the attack button is showing or catapultDuck is set, the player
    /// stands first and firewait fires later.
    /// </summary>
    void CatapultClicked()
    {
        Debug.Log("inside the catapult clickedd");
        if (attack.hidden == true && !FirstAnimatorScript.catapultDuck)
        {
            Debug.Log("Global rockets are****" + GlobalScript.rockets);
            Debug.Log("rfire is value******" + rfire);
            // This test also passes at zero rockets, so the catapult can fire even when the count
            // is zero.
            if (GlobalScript.rockets >= 0 && rfire)
            {
                Debug.Log("hud fire clicked*********" + Time.realtimeSinceStartup);
                Debug.Log("rfire is true******");
                rfire = false;
                fireenabled = true;
                // On level 1 the count is kept at 1 or more, as in the rocket branch.
                if (GlobalScript.level == 1)
                {
                    GlobalScript.rockets = Mathf.Clamp(GlobalScript.rockets, 1, GlobalScript.rockets);
                }
                Debug.Log("ended here******");

            }
        }
        else
        {
            // Unlike the fire branch, this does not re-show the duck button.
            firerukja = false;
            attack.hidden = true;
            duckdisabled = true;
            zoomenabled = false;
            StartCoroutine(firewait());
        }
    }

    /// <summary>
    /// The touch-up-inside side of releasing fire. Its effect matches buttonUp's fire branch.
    /// </summary>
    void buttonchanged(UIButton sender)
    {
        if (sender.Name == "fire")
        {
            fireenabled = false;
            firepressed = false;
        }
    }

    /// <summary>
    /// Handles releases that reset tab frames, and applies the elixir.
    /// </summary>
    void btnup(UIButton sender)
    {
        // Frame 0 is the idle tab.
        if (sender.Name == ("sw2"))
        {
            tabRocketA.setFrameNo(tabRocket, 0);
        }

        if (sender.Name == "grenade")
        {
            tabGrenadeA.setFrameNo(tabGrenade, 0);
        }
        if (sender.Name == "elixir")
        {
            Debug.Log("max health "+ MaxHealthValue+"GLOBAL HEALTH "+globalhealth);
            // Still guarded, so a release at full health changes nothing.
            if (MaxHealthValue > globalhealth)
            {
                // The health is set one above the maximum so UpdateHealthinSingleplayer sees the
                // stored value above max and plays the refill animation.
                sethealth(MaxHealthValue + 1);
                availed = true;
            }
        }
    }

    /// <summary>
    /// Delays fire after standing up, measured in frames at the current frame rate. At 60 fps, 15
    /// frames is about 0.25 s and 45 frames about 0.75 s.
    /// </summary>
    IEnumerator firewait()
    {
        if (FirstAnimatorScript.newDuck)
        {
            // The waits are counted in frames at the current frame rate, so 15 × deltaTime is
            // about 15 frames. Fire stays on for about 5 more frames, and only while the button is
            // still held.
            yield return new WaitForSeconds(45f * Time.deltaTime);
            // newDuck is used once per stand.
            FirstAnimatorScript.newDuck = false;
        }
        else
        {
            yield return new WaitForSeconds(15f * Time.deltaTime);
        }
        // Fire turns on after the wait, even if the button is already up.
        fireenabled = true;
        yield return new WaitForSeconds(5f * Time.deltaTime);
        if (!firepressed)
        {
            fireenabled = false;
        }
    }

    /// <summary>
    /// Toggles zoom about 10 frames later, after the stand-up that the zoom press starts.
    /// </summary>
    IEnumerator latezoom()
    {
        yield return new WaitForSeconds(10f * Time.deltaTime);
        zoomenabled = !zoomenabled;
    }
	
	/// <summary>
	/// Opens the pause screen and freezes time, the same as the pause button.
	/// </summary>
	public void showPauseScreenOnGamePause()
	{
        UnityEngine.Debug.Log("So, calling PAUSE Screen");

        FirstAnimatorScript.Game_Pause = true;
		FirstAnimatorScript.mute_Audio = true;
		Time.timeScale = 0;
		GameObject g = (GameObject)Instantiate(Resources.Load("PauseLanlerio"));
	}

	//buttondownfunction
	public void buttonDown(UIButton sender)
	{
		// Matches only the button named "pause".
		if(sender.Name.CompareTo("pause") == 0)
		{
			FirstAnimatorScript.Game_Pause=true;
			FirstAnimatorScript.mute_Audio=true;	
			Time.timeScale=0;
			GameObject g = (GameObject)Instantiate (Resources.Load ("PauseLanlerio"));
		}
	}

    /// <summary>
    /// Scales the fire button to 45% in x and y.
    /// </summary>
    void halved()
    {
        fire.scale = new Vector3(0.45f, 0.45f, 1f);
    }

	/// <summary>
	/// Shows or hides the grenade tab, its button and its anchor together.
	/// </summary>
	public static void hideGrenade(bool stat)
	{
		tabGrenade.hidden = stat;
		grenade.hidden = stat;
		grenadeAdd.hidden = stat;
	}

	/// <summary>
	/// Moves every control 5000 units left, off screen. repos with true brings each one back.
	/// </summary>
	public void hideAll()
	{
		tabDrone.position -= (Vector3.right) * 5000f;
		tabGrenade.position -= (Vector3.right) * 5000f;
		grenade.position -= Vector3.right * 5000f;
		moveleft.position -= Vector3.right * 5000f;
		moveright.position -= Vector3.right * 5000f;
		zoom.position -= Vector3.right * 5000f;
		duck.position -= Vector3.right * 5000f;
		attack.position -= Vector3.right * 5000f;
		fire.position -= Vector3.right * 5000f;
		sw.position -= Vector3.right * 5000f;
		sw1.position -= Vector3.right * 5000f;
		rocketfire.position -= Vector3.right * 5000f;
		rocketlauncher.position -= Vector3.right * 5000f;
		health.position -= Vector3.right * 5000f;
		drone.position -= Vector3.right * 5000f;
		grenadefire.position -= Vector3.right * 5000f;
        droneAdd.position -= (Vector3.right) * 5000f;
        medicalAdd.position -= (Vector3.right) * 5000f;
        rocketAdd.position -= (Vector3.right) * 5000f;
        tabRocket.position -= (Vector3.right) * 5000f;
		tabMedical.position -= (Vector3.right) * 5000f;
	}

	/// <summary>
	/// Moves one element back on screen (true, +5000) or off it (false, -5000), with a fade to 0
	/// and back to its old alpha.
	/// </summary>
	public void repos(UISprite sprite,bool stat)
	{
		// The current alpha is kept so the second tween can restore it.
		float temp = sprite.color.a;
		sprite.alphaTo(0.1f,0,Easing.Linear.easeOut);
		int num=1;
		if(stat == false)
		{
			num = -1;
		}
		// A stat of true moves the element on screen by +5000 and false moves it off screen. The
		// alpha is faded out and then restored to what it was.
		sprite.position += (Vector3.right)* 5000f * num;
		sprite.alphaTo(0.1f,temp,Easing.Linear.easeOut);
	}

	/// <summary>
	/// The same as the UISprite version, for a button.
	/// </summary>
	public void repos(UIButton sprite,bool stat)
	{
		float temp = sprite.color.a;
		sprite.alphaTo(0.1f,0,Easing.Linear.easeOut);
		int num=1;
		if(stat == false)
		{
			num = -1;
		}
		sprite.position += (Vector3.right)* 5000f * num;
		sprite.alphaTo(0.1f,temp,Easing.Linear.easeOut);
	}

	/// <summary>
	/// The same again, for a text instance.
	/// </summary>
	public void repos(UITextInstance sprite,bool stat)
	{
		float temp = sprite.color.a;
		sprite.alphaTo(0.1f,0,Easing.Linear.easeOut);
		int num=1;
		if(stat == false)
		{
			num = -1;
		}
		sprite.position += (Vector3.right)* 5000f * num;
		sprite.alphaTo(0.1f,temp,Easing.Linear.easeOut);
	}

	/// <summary>
	/// Saves the real counts and then gives the player fixed counts: 2 grenades, 2 rockets, 1 drone
	/// and 1 kit.
	/// </summary>
	public void getSavedValues()
	{
		gren = GlobalScript.grenades;
		dron = GlobalScript.drones;
		medi = GlobalScript.medikalkits;
		rock = GlobalScript.rockets;

		// These values are saved first so that setGlobalValues can restore the player's real
		// counts later.
		currentkits=1;
		currentgrenades=2;
		currentrockets=2;
		currentdrones=1;

		GlobalScript.drones = currentdrones;
		GlobalScript.grenades = currentgrenades;
		GlobalScript.medikalkits = currentkits;
		GlobalScript.rockets = currentrockets;
	}

	/// <summary>
	/// Restores what getSavedValues saved, so getSavedValues must run first.
	/// </summary>
	public void setGlobalValues()
	{
		GlobalScript.grenades=gren;
		GlobalScript.drones=dron;
		GlobalScript.medikalkits=medi;
		GlobalScript.rockets=rock;
	}

    /// <summary>
    /// Needs the single-player layout, where healthicon and healthtext exist.
    /// </summary>
    public void HideHealthBar(bool hide)
    {
        healthicon.hidden = hide;
        healthbar.hidden = hide;
        healthbarsign.hidden = hide;
        healthtext.hidden = hide;
    }

    /// <summary>
    /// Collapses or hides the controls without destroying them, and stops any reload countdown by
    /// zeroing reloadTime.
    /// </summary>
    public void HideHud()
    {
        zoom.scale = Vector3.zero;
        moveleft.scale = Vector3.zero;
        moveright.scale = Vector3.zero;
        // elixir and lightning exist only in single player, hence the null checks.
        if(elixir != null)
        {
            elixir.hidden =true;
        }

        reloadArrow.hidden = true;
        arrowAvailText.hidden = true;
        
        if(lightning != null)
        {
            lightning.scale = Vector3.zero;
        }
        pause.scale = Vector3.zero;

        if (GlobalScript.firepowerInc > 0 && BIOMenu.gameType == GameType.MultiPlayer)
        {
            box_for_DailyBonus1.hidden = true;
            dbFp.hidden = true;
            dbFpText.hidden = true;
        }

        if (GlobalScript.healthInc > 0 && BIOMenu.gameType == GameType.MultiPlayer)
        {
            box_for_DailyBonus2.hidden = true;
            dbH.hidden = true;
            dbHText.hidden = true;
        }

        // Setting reloadTime to 0 makes a running StartReloadTime take its end branch on the next
        // tick.
        reloadTime = 0;
        duck.scale = Vector3.zero;
        attack.scale = Vector3.zero;
        fire.scale = Vector3.zero;
        if(arrtext != null)
        {
            arrtext.hidden = true; 
        }
        if(lightningtext != null)
        {
            lightningtext.hidden = true;
            lightningValue.hidden = true;
        }

        if (elixirtext != null)
        {
            elixirtext.hidden = true;
            elixirValue.hidden = true;
        }

        if(bullettext != null)
        {
            bullettext.hidden = true;
        }
    }

    /// <summary>
    /// Plays a firework at the element the power belongs to, with the medal sound. "Elixir" also
    /// shows the "Health Restored" alert.
    /// </summary>
    public void PlayPowerEffect(string powerType)
    {
        GameObject firework = Instantiate(Resources.Load("Fireworks" + (Screen.width == 2048 || Screen.width == 1920 ? "x2" : ""))) as GameObject;
        firework.layer = gameObject.layer;

        if (powerType.Equals("Elixir"))
        {
            show_alert1("Health Restored", multitoolkit, text);
            // At the health fill, a quarter of its width in.
            firework.transform.position = healthbarsign.position + Vector3.right * healthbarsign.width / 4 - Vector3.up * healthbarsign.height / 2 + Vector3.forward * -2;
        }
        else if (powerType.Equals("Shield"))
        {
            // At the shield seconds text, which exists only in multiplayer.
            firework.transform.position = box2_text.position + Vector3.right * box2_text.width / 2 - Vector3.up * box2_text.height / 2;
        }
        else if (powerType.Equals("Damage"))
        {
            // At the fire-power text, which exists only in multiplayer.
            firework.transform.position = box1_text.position + Vector3.right * box1_text.width / 2 - Vector3.up * box1_text.height / 2;
        }
        if (medalsound)
        {
            if (UI.instance == null)
            {
                UI.instance = FindObjectOfType(typeof(UI)) as UI;
            }
            UI.instance.playSound(medalsound);
        }
    }

    /// <summary>
    /// Cleared when the game-over score is about to print, and never set again here.
    /// </summary>
    public bool _showPic = true;

    /// <summary>
    /// Draws the profile pictures over the inner icons. It does this only in multiplayer, while
    /// _showPic is set and no notification screen is open.
    /// </summary>
    void OnGUI()
    {
        // The pictures stay hidden while NotificationScreenScript.instance exists.
        if (BIOMenu.gameType == GameType.MultiPlayer && _showPic && !NotificationScreenScript.instance)
        {
            if (GlobalScript.textureFbOwn != null)
            {
                // The GUI y axis runs downward, which is the reverse of the sprite y, so the
                // position is negated.
                GUI.DrawTexture(new Rect(profileback_black1_1.position.x, -profileback_black1_1.position.y, profileback_black1_1.width, profileback_black1_1.height), GlobalScript.textureFbOwn);
            }

            // The opponent's picture goes over the right-hand icon in the same way.
            if (GlobalScript.textureFbEnemy != null)
            {
                GUI.DrawTexture(new Rect(profileback_black2_2.position.x, -profileback_black2_2.position.y, profileback_black2_2.width, profileback_black2_2.height), GlobalScript.textureFbEnemy);
            }
        }
    }
}
