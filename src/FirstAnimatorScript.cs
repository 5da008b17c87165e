using UnityEngine;
using System.Collections;

/// <summary>
/// The Animator is fetched in OnEnable and used on every frame without null checks; these
/// attributes make Unity add an Animator and a Rigidbody whenever this script is added to an
/// object.
/// </summary>
[RequireComponent(typeof (Animator))]
[RequireComponent(typeof (Rigidbody))]
public class FirstAnimatorScript : MonoBehaviour
{
    #region FIELDS
	
	/// <summary>
	/// Object carrying the BowAnimScript; Start reads bowScriptref from it, replacing any value
	/// assigned in the Inspector.
	/// </summary>
	public GameObject archerRef;
	
	public BowAnimScript bowScriptref;

    /// <summary>
    /// Told about duck and stand changes through changeDuck, alongside bowScriptref, in the duck,
    /// stand-up and DuckRun-arrival code.
    /// </summary>
    public BowRotationChange bowRotRef;

    /// <summary>
    /// Taken from this same object in Start; Update turns it off in the turn, catapult,
    /// catapult-fire, spear-throw, duck and end states and back on in spear aim and when a spear
    /// reload or empty layer 2 finishes.
    /// </summary>
    private rotatespine rotateSpineRef;

    public Transform rightHandObj;
    /// <summary>
    /// The arrow shown in hand; it is hidden while drawing from the quiver, during reloads and at
    /// game end, and shown again by getArrow, the ShowArrow branch and a revive.
    /// </summary>
    public Transform arrow;
    /// <summary>
    /// Child 0 of spear is hidden by SpearThrow and re-enabled once a spear reload's timer passes
    /// reloadTimeSpear.
    /// </summary>
    public Transform spear;

    bool DisableFiring = false; 
	bool bababoolean = false;
	bool beboboolean = false;

    [System.NonSerialized]
    public float lookWeight;

    float time1;
    int swCount;
    int count2;
	
	/// <summary>
	/// Cleared on every frame the TakePos state is active; each waitForDot coroutine started there
	/// sets it back 1.25 s after its own start.
	/// </summary>
	public static bool showdot = true;
	public static bool newDuck = false;
	
	/// <summary>
	/// Armed to 1 by the idle and spear-aim branches and cleared by the ShowArrow branch after it
	/// spends an arrow, so each pass into ShowArrow spends one arrow however many frames ShowArrow
	/// lasts.
	/// </summary>
	public int count;
	/// <summary>
	/// Static and starts true; the duck branch sets it while the character is not standing up, the
	/// stand-up input clears it, and the idle revive check acts only when it is false.
	/// </summary>
	public static bool ducked = true;
	bool once = false; 
	/// <summary>
	/// 1-based index of the next back-quiver arrow to hide; 1 means the back quiver is full, and
	/// TakePos treats arrowNo equal to quiverSize as empty.
	/// </summary>
	public int arrowNo = 1;
	/// <summary>
	/// Start sets this to quiverSizeStored minus upgradedArrows, which is quiverSizeStored −
	/// (quiverSizeStored − 8) = 8 whatever the configured size, matching the eight entries of
	/// arrowBack.
	/// </summary>
	public int quiverSize = 0;
	/// <summary>
	/// Full capacity taken from gunconfiguration.QuiverSize_Bow; every refill restores
	/// HUD.globalbullets to it and upgradedArrows to it minus 8.
	/// </summary>
	public int quiverSizeStored = 0;
	/// <summary>
	/// Arrows beyond the eight on the back; ShowArrow spends these first and only hides back arrows
	/// once this is below 1. Level 1 sets it to 1000.
	/// </summary>
	public int upgradedArrows;

    [System.NonSerialized]
    public Transform enemy;
	
	public bool useCurves;
	
	float nil = 0;

    private Animator anim;                          // Reference to the Animator component.
    private AnimatorStateInfo currentBaseState;        // Reference to the Current State of the Animator, used for transition.
    private AnimatorStateInfo nextState;
    private AnimatorStateInfo layer2CurrentState;   // Reference to the current state of the layer 2, used for its transition.
    private CapsuleCollider col;                    // Reference to the capsule trigger component.
    /// <summary>
    /// Taken from launchPosSpear in Start and used by SpearThrow to launch the spear.
    /// </summary>
    private ProjectileShooter projectileShooter;
    public Transform launchPosSpear;
	/// <summary>
	/// Inclusive bounds for t: a left move needs t &gt; tmin, a right move needs t &lt; tmax, and
	/// each move control is hidden at its end of the range. Start places the character at tmin or
	/// tmax depending on extremeleft.
	/// </summary>
	public static int tmax;
	public static int tmin = 0;
	
	/// <summary>
	/// Eight back-quiver arrow transforms, rebuilt by OnEnable from Arrow01 to Arrow08; ShowArrow
	/// hides them one by one and refills show them again.
	/// </summary>
	public Transform[] arrowBack;
	private Transform quiverBack;
	/// <summary>
	/// Stays null on lower-end devices because OnEnable only looks it up otherwise, so every use
	/// below is guarded by the same SceneLoader.isLowerEndDevice check.
	/// </summary>
	private Transform playerBelt;
	private bool reloadCamChange;
	
	/// <summary>
	/// Animator parameter names hashed once, so each SetBool, SetFloat or GetBool call below passes
	/// an int instead of hashing the string on every frame.
	/// </summary>
	readonly int h_takepos = Animator.StringToHash("takepos");
	readonly int h_running = Animator.StringToHash("running");
	readonly int h_rocketinhand = Animator.StringToHash("rocketinhand");
	readonly int h_duck = Animator.StringToHash("duck");
	readonly int h_sniper = Animator.StringToHash("sniper");
	readonly int h_sw = Animator.StringToHash("sw");
	readonly int h_reload = Animator.StringToHash("reload");
	readonly int h_died = Animator.StringToHash("died");
	readonly int h_won = Animator.StringToHash("won");
	readonly int h_changepos = Animator.StringToHash("changepos");
	readonly int h_weapon = Animator.StringToHash("weapon");
	readonly int h_recharge = Animator.StringToHash("recharge");
	readonly int h_duckInReload = Animator.StringToHash("duckInReload");
	readonly int h_hit = Animator.StringToHash("hit");
	readonly int h_hit1 = Animator.StringToHash("hit1");
	readonly int h_hit2 = Animator.StringToHash("hit2");
	readonly int h_hit3 = Animator.StringToHash("hit3");
	readonly int h_speed = Animator.StringToHash("speed");
	readonly int h_hitduck = Animator.StringToHash("hitduck");
	readonly int h_hitduck2 = Animator.StringToHash("hitduck2");
	readonly int h_reloadcomplete = Animator.StringToHash("reloadcomplete");
	readonly int h_direction = Animator.StringToHash("direction");
	readonly int h_grenade = Animator.StringToHash("grenade");
	readonly int h_lost = Animator.StringToHash("lost");
	readonly int h_animSpeed = Animator.StringToHash("animSpeed");
	
	public Transform reloadArrows;
	public bool mainFire;
	
	/// <summary>
	/// Set when a move request changes t; each branch that sees it calls runningStart, and only the
	/// DuckRun arrival code clears it.
	/// </summary>
	public bool move = false;
	/// <summary>
	/// Mark a left (something) or right (nothing) move started from the duck state; while set, the
	/// duck branch eases the direction parameter, and the DuckRun branch clears both.
	/// </summary>
	public bool something;
	public bool nothing;
	public bool active;
	bool notanymore;
	
	bool ikActive = false;
	public static bool hitrecover;
	public static bool fire = false;
	
	public static bool rocketbaba = false;
	public static bool grenadebaba = false;
	public static bool sniperbaba = false;
	public static bool reloadvar = false;
	public static bool dievar = false;
    public static bool won = false;
	
	public static bool alive = false;
	/// <summary>
	/// True once the duck state has been seen since the last idle, spear-aim or catapult state, so
	/// the DuckRun arrival ducks the character again when the run started from a duck.
	/// </summary>
	bool makehide = false;
	int count_hide;
	
	/// <summary>
	/// True in the idle-type states and the duck, false in aiming, running and switching states;
	/// each write is mirrored into ShooterGameCamera.idle_state.
	/// </summary>
	public static bool isinidlestate = false;
	public static bool isrunning = false;
	/// <summary>
	/// True only on a frame where a duck request was handled in a standing state; every other frame
	/// of those states sets it false.
	/// </summary>
	public static bool isinduckpos = false;
	
	public static bool reload = false;
	public static bool reloaded = false;
	
	/// <summary>
	/// While true, move requests in every state are refused; Start and OnEnable clear it.
	/// </summary>
	public static bool dontrun = false;
	
    public static bool issw = false;
    public static bool isinshowstate = false;
    public static bool catapultDuck = false;
	
	playertype play;
	
	/// <summary>
	/// Waypoint objects in order, filled by Start and setPosition; way[t] is where the character
	/// stands or runs to.
	/// </summary>
	public GameObject[] way;
	int i;
	/// <summary>
	/// Index into way of the waypoint the character stands at or is running to; it is static, so
	/// all instances share it, and Start sets it from extremeleft.
	/// </summary>
	public static int t;
	/// <summary>
	/// Seconds spent continuously in the duck state; past 20 s it schedules mission_start and
	/// restarts, and standing up resets it.
	/// </summary>
	float time_for_duck_sound;
	public bool duckorrun;
	/// <summary>
	/// True while a reload is under way; it blocks the HUD-visibility refresh in idle-type states
	/// and a second reloadvar start, and clears when layer 2 reaches its empty state, when charging
	/// begins or when the spear timer elapses.
	/// </summary>
	public bool isreloading;
	/// <summary>
	/// Set by the stand-up input in the duck branch so the remaining duck frames stop hiding the
	/// duck control; idle, spear aim, charging and catapult ducking clear it.
	/// </summary>
	public bool standingUp;
	
	/// <summary>
	/// Grows by 10 per second while running and feeds the speed parameter; arrival resets it.
	/// Example: after 0.3 s of running it is 3.
	/// </summary>
	float speed1 = 0f;
	float moved_dist = 0f;
	/// <summary>
	/// Lerp factor for easing the direction parameter in the duck branch; it falls for left moves,
	/// rises for right moves and resets to 0.5 otherwise.
	/// </summary>
	float increment =0 ;
	public static int gun = 0;
	public static bool Game_Pause = false;
	public static bool mute_Audio = false;
    #endregion

    #region SOUNDS
    public AudioSource shootSound;
    public AudioSource getArrowSound;
    public AudioClip ducksound1;
    public AudioSource bowDraw;
    /// <summary>
    /// Makes the win or lose sound play only on the first frame of the won or lost state.
    /// </summary>
    private bool oneTime = true;
    private bool bowDrawSoundOneTime = true;
    public AudioSource[] duckSound;
    public AudioSource soundbreath;
    public AudioSource footstepsound;
    #endregion

    #region COLLIDER
    public CapsuleCollider colliders;
    #endregion
	
	public bool extremeleft;
	
	bool reloadSoundOnce = true;

	float timer_peep_duck = 0;
	float timer_peepleft_stand = 0;
	float timer_peepright_stand = 0;
	/// <summary>
	/// Seconds spent in a spear reload state; compared with reloadTimeSpear and zeroed when the
	/// spear reappears.
	/// </summary>
	float spearTimer = 0;
	public float spearEnableTime;
	
	#region TARGET
	/// <summary>
	/// Passed to projectileShooter.hitInfoObj before each spear launch; targetSpear is the point
	/// the spear is fired at.
	/// </summary>
	public GameObject hitObjectSpear;
	public Vector3 targetSpear;
    public static Vector3 target;
    #endregion
	
	int state = 0;
	/// <summary>
	/// While true it stops the fire input from raising takepos in the idle, spear-aim and catapult
	/// branches; those branches clear it once no grenade, weapon switch or reload is pending.
	/// </summary>
	public bool is_hit = false;
	/// <summary>
	/// Remembers that a fire request arrived during a layer-2 hit reaction, so the empty-state
	/// branch can raise HUD.fireenabled again afterwards.
	/// </summary>
	bool counter = false;
	public static bool is_hit1;
	
	int length;
	/// <summary>
	/// 1 after a move to the left, 2 after a move to the right, 0 when reset; the DuckRun arrival
	/// eases the direction parameter toward 0 or 1 accordingly.
	/// </summary>
	int direction;
	/// <summary>
	/// Target value for the direction parameter while easing after a move from the duck; seeded
	/// from the current parameter when the move starts.
	/// </summary>
	float weights;
	/// <summary>
	/// Player hit ratio for the bot checkpoints: bullets_hit divided by bullets_fired, left
	/// unchanged when nothing was fired so no division by zero happens.
	/// </summary>
	public static float accuracy;
	
	/// <summary>
	/// True while layer 2 is in emptystate, false in anotheremptystate; Start and OnEnable also set
	/// it true.
	/// </summary>
	public static bool reloadcomplete;
	
	GameObject grenade;
	
	/// <summary>
	/// Seconds per bow reload, the reciprocal of ReloadTime_Bow; the two speeds below are animator
	/// playback rates derived from it.
	/// </summary>
	float reloadTime;
	float animSpeedPickArrow;
	float animSpeedPutArrow;
	/// <summary>
	/// Spear reload duration in seconds (1 / FireRate_Sp); reloadSpearSpeed is FireRate_Sp itself,
	/// used as the animSpeed parameter while a spear reload plays.
	/// </summary>
	float reloadTimeSpear;
	float reloadSpearSpeed;

	/// <summary>
	/// Normalized time of the catapult reload saved when ducking out of it, so the catapult branch
	/// can restart the reload from that point.
	/// </summary>
	float playtime;
	/// <summary>
	/// Lets the spear reload branches start reloadtime once per reload; fire in the spear aim or
	/// throw states arms it again for the next one.
	/// </summary>
	public bool foronce;
	/// <summary>
	/// Set by the spear throw state so that the next completed layer-2 spear reload plays
	/// reloadSoundSource once and schedules stopReloading.
	/// </summary>
	public bool stopReload = false;
	/// <summary>
	/// True between ducking out of a catapult reload and the catapult state resuming it.
	/// </summary>
	public bool duckedInReload;
	
	/// <summary>
	/// Catapult reload playback rate, 2.8 × FireRate_Cat from Start; for example a fire rate of 0.5
	/// gives 1.4.
	/// </summary>
	public float testspeed = 1f;
	
	/// <summary>
	/// The reloading effect is shown when reloadtime first starts a reload, and swapped for the
	/// reloaded effect when the reload arrows appear or the spear returns.
	/// </summary>
	public GameObject startReloadingEffectObj, reloadedEffectObj;
    public AudioSource reloadSoundSource;
	
	public float animSpeed = 1.5f;			// a public setting for overall animator animation speed
	public float lookSmoother = 3f;			// a smoothing setting for camera motion

	/// <summary>
	/// Sets the bot checkpoints 15 s apart: the first at totalTimeLeft 105 (15 × 7), then 90, 75
	/// and so on, with timeSpan decremented after each.
	/// </summary>
	int timeSpan = 7;

    #region ANIMATOR STATES
    /// <summary>
    /// Full-path state hashes (layer name, dot, state name) compared with
    /// AnimatorStateInfo.nameHash; Base Layer entries match layer 0 and Layer2 entries match layer
    /// 1.
    /// </summary>
    private static int idleState = Animator.StringToHash("Base Layer.Idle");
    private static int idleState2 = Animator.StringToHash("Base Layer.SpearAim");
    private static int takeBowOut = Animator.StringToHash("Base Layer.Archer_takeBow_out");
    private static int putSpearBack = Animator.StringToHash("Base Layer.Spear_PutWeapon_Back");
    private static int takeSpearOut = Animator.StringToHash("Base Layer.Spear_TookWeaponOut");
    private static int grenadeStandingState = Animator.StringToHash("Base Layer.grenadeStanding");
    private static int grenadeDuckState = Animator.StringToHash("Base Layer.grenadeDuck");
    private static int duckState = Animator.StringToHash("Base Layer.Duck");
    private static int takeposState = Animator.StringToHash("Base Layer.TakePos");
    private static int reloadSpear = Animator.StringToHash("Base Layer.reloadSpear");
    private static int reloadSpearLayer2 = Animator.StringToHash("Layer2.reloadSpear");
    private static int takeposState2 = Animator.StringToHash("Base Layer.Catapult fire");
    private static int turn = Animator.StringToHash("Base Layer.turn");
    private static int takeposState3 = Animator.StringToHash("Base Layer.SpearThrow");
    private static int showState = Animator.StringToHash("Base Layer.ShowArrow");
    private static int duckrunState = Animator.StringToHash("Base Layer.DuckRun");
    private static int rocketState = Animator.StringToHash("Base Layer.catapult");
    private static int swState = Animator.StringToHash("Base Layer.Archer_putBow_back");
    private static int swdState = Animator.StringToHash("Base Layer.SwitchWeaponDuck");
    private static int reloadState = Animator.StringToHash("Layer2.Reload");
    private static int reloadStatebase = Animator.StringToHash("Base Layer.Reload");
    private static int anyState2 = Animator.StringToHash("Layer2.anotheremptystate");
    private static int anyState = Animator.StringToHash("Layer2.emptystate");
    private static int deadState = Animator.StringToHash("Base Layer.Death");
    private static int wonState = Animator.StringToHash("Base Layer.won");
    private static int lostState = Animator.StringToHash("Base Layer.lost");
    private static int charging = Animator.StringToHash("Base Layer.charging");
    private static int reloadCatapult = Animator.StringToHash("Base Layer.reloadCatapultx");
    private static int put_Arrow = Animator.StringToHash("Base Layer.put_Arrow");
    private static int put_Arrow1 = Animator.StringToHash("Layer2.put_Arrow_1");
    private static int chargingLayer2 = Animator.StringToHash("Layer2.charge");
    private static int hit = Animator.StringToHash("Layer2.closehit");
    private static int hit1 = Animator.StringToHash("Layer2.hit1");
    private static int hit2 = Animator.StringToHash("Layer2.hit2");
    private static int hit3 = Animator.StringToHash("Layer2.hit3");
    private static int hitduck = Animator.StringToHash("Layer2.hitduck");
    private static int hitduck2 = Animator.StringToHash("Layer2.hitduck2");
    #endregion
	
	/// <summary>
	/// Runs after OnEnable, so anim is already assigned. Resets shared static flags, sizes the
	/// quiver, places the character on its starting waypoint, derives reload speeds from
	/// gunconfiguration and pushes the arrow count to the HUD.
	/// </summary>
	void Start () 
	{
		rotateSpineRef = transform.GetComponent<rotatespine>();
		
		bowScriptref = archerRef.GetComponent<BowAnimScript>();
		
		spearEnableTime = 0.3f;
		// Static fields keep their values across scene loads and instances, so each start clears
		// them here; OnEnable repeats most of these resets.
		fire = false;
		rocketbaba = false;
		grenadebaba = false;
		sniperbaba = false;
		reloadvar = false;
		dievar = false;
        won = false;
		isinidlestate = false;
		isrunning = false;
		isinduckpos = false;
		reload = false;
		reloaded = false;
		dontrun = false;
        issw = false;
        ShooterGameCamera.idle_state = false;
		active = false;
		Game_Pause = false;
		time_for_duck_sound = 0;
		direction = 0;
		reloadcomplete = true;

		// Example: with QuiverSize_Bow 12, quiverSizeStored is 12, upgradedArrows 4 and quiverSize
		// 12 − 4 = 8; with 6, upgradedArrows is −2 and quiverSize is still 8.
		upgradedArrows = 0;
		quiverSizeStored =(int)gunconfiguration.QuiverSize_Bow;
		upgradedArrows = quiverSizeStored - 8;
		quiverSize = quiverSizeStored;
		quiverSize = quiverSize - upgradedArrows;
		
		// A character flagged extremeleft starts at the lowest waypoint index, any other at tmax.
		if(extremeleft)
		{
			t=tmin;
		}
		else
			t=tmax;
		
		// The waypoint parent depends on GlobalScript.isTwoMain; its children must be named w1 to
		// wN in the order of t, since Transform.Find returns null for a missing name and reading
		// gameObject from that null throws.
		if(GlobalScript.isTwoMain)
		{	
			length = GameObject.Find("player_posEnemy").transform.childCount;
			way = new GameObject[length];
		
			for(int i= 0;i<length;i++)
			{	
				way[i] = GameObject.Find("player_posEnemy").transform.Find("w"+(i+1)).gameObject;
			}
			play = GameObject.Find("player_posEnemy").GetComponent<playertype>();
			
			// t must already lie inside 0..length−1 here, or the array access throws.
			gameObject.transform.position = way[t].transform.position;
		}
		else
		{
			length = GameObject.Find("player_pos").transform.childCount;
			way = new GameObject[length];
		
			for(int i= 0;i<length;i++)
			{	
				way[i] = GameObject.Find("player_pos").transform.Find("w"+(i+1)).gameObject;
			}
			play = GameObject.Find("player_pos").GetComponent<playertype>();
			
			gameObject.transform.position = way[t].transform.position;
		}
		projectileShooter = launchPosSpear.GetComponent<ProjectileShooter>();
		notanymore = true;
		
		dontrun = false;
		reload = false;
		alive = true;
		reloaded = true;
		// adjustHits restarts at 0, so the first enemy-accuracy thresholds in Update are met at
		// zero hits and zero shots.
		vertical = 0; speed = 0;
		adjustHits = 0;
		once = true;
		catapultDuck = false;
		
		// With two layers, layer 1 gets full weight so the layer-2 reload, charge and hit states
		// play over the base layer.
		if(anim.layerCount ==2)
			anim.SetLayerWeight(1,1);
		
		mainFire = false;
		
		// The HUD count includes the upgraded surplus, not just the eight back arrows.
		HUD.setbullets(quiverSizeStored);
		HUD.totalbullets = quiverSizeStored;
	
		// Example: ReloadTime_Bow 2 gives reloadTime 0.5 s, animSpeedPickArrow 2 and
		// animSpeedPutArrow 1.34; FireRate_Sp 4 gives a 0.25 s spear reload played at speed 4.
		reloadTime = 1/gunconfiguration.ReloadTime_Bow;
	
		animSpeedPickArrow = 1/reloadTime;
		reloadTimeSpear = 1/gunconfiguration.FireRate_Sp;
		reloadSpearSpeed = gunconfiguration.FireRate_Sp;
		
		testspeed = 2.8f * gunconfiguration.FireRate_Cat;
		
		animSpeedPutArrow = animSpeedPickArrow*0.67f;
		
		// Level 1 raises the surplus to 1000 after quiverSize was fixed at 8, so ShowArrow spends
		// 1000 surplus arrows before hiding any back arrow.
		if(GlobalScript.level == 1)
		{
			upgradedArrows = 1000;
		}
		
		foronce = true;
		
		// Catapult games start standing.
		if(PlayGameType.singlePlayWeapon == SinglePlayWeapon.Catapult)
			anim.SetBool(h_duck,false);
		
		// Faces the character along the camera's horizontal angle with no pitch.
		Vector3 rotCar = transform.eulerAngles;
		rotCar.x = 0f;
		rotCar.y = ShooterGameCamera.tangleH;
		transform.eulerAngles = rotCar;
		
		if(BIOMenu.gameType == GameType.SinglePlayer){
			// The helmet child name uses the armor selection plus one, capped at 8; when the
			// lookup returns null nothing is hidden.
			int index = GlobalScript.selectionGridArmorInt+1;
			Debug.Log("index "+index);
			if(index>8)
				index = 8;
			
			GameObject headObj = GameObject.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head/Helmat_"+index);
			
			if(headObj!=null){
				headObj.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Runs before Start and on every re-enable: rebuilds the back-quiver arrow list, looks up the
	/// quiver and belt, adds a duck sound source, fetches the Animator and clears the shared static
	/// flags.
	/// </summary>
	void OnEnable(){
		arrowBack = new Transform[8];
		
		// i runs 1 to 8 to match the Arrow01..Arrow08 names while filling slots 0 to 7; each arrow
		// is made visible, so a re-enabled character shows a full back quiver.
		for(int i=1;i<9;i++)
		{
			arrowBack[i - 1] = GameObject.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Quiver/Arrow0"+i).transform;
			arrowBack[i - 1].gameObject.SetActive(true);
		}
		
		quiverBack = GameObject.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Quiver").transform;
		
		if(!SceneLoader.isLowerEndDevice)
			playerBelt = GameObject.Find("quiver_belt").transform;
		
		// A new AudioSource with linear rolloff that does not play on awake is added to this
		// object and given ducksound1; playsounds2duck and playsounds3switchweapon play it.
		duckSound = new AudioSource[1];
        for (int i = 0; i < 1; i++)
        {
            duckSound[i] = gameObject.AddComponent<AudioSource>();
            duckSound[i].rolloffMode = AudioRolloffMode.Linear;
            duckSound[i].playOnAwake = false;
        }
        duckSound[0].clip = ducksound1;
		
		anim = GetComponent<Animator>();
		
		// Clearing died lets a re-enabled character leave the death state; changepos starts at 1,
		// the value the switch branches use when the sniper parameter is off.
		anim.SetBool(h_died, false);
		anim.SetFloat(h_changepos, 1f);
		
		fire = false;
		reloadvar = false;
		dievar = false;
        won = false;
		isinidlestate = false;
		isrunning = false;
		isinduckpos = false;
		reload = false;
		reloaded = false;
		dontrun = false;
        issw = false;
        ShooterGameCamera.idle_state = false;
		time_for_duck_sound = 0;
		direction = 0;
		reloadcomplete = true;
		notanymore = true;
		
		dontrun = false;
		reload = false;
		alive = true;
		reloaded = true;
		vertical = 0; speed = 0;
		
		if(anim.layerCount ==2)
			anim.SetLayerWeight(1,1);
	}
	
	/// <summary>
	/// Called by ArrowDraw, which checks the sound setting first.
	/// </summary>
	void PlayBowDrawSound(){
		bowDraw.Play();
	}
	
    /// <summary>
    /// Hides child 0 of spear, hands the hit object and target to the projectile shooter, which
    /// fires from launchPosSpear, turns spine rotation back on and raises reload; the reloadSpear
    /// branches of Update then time the reload with spearTimer and re-enable the child.
    /// </summary>
    public void SpearThrow()
    {
		spear.gameObject.transform.GetChild(0).gameObject.SetActive(false);
        
		projectileShooter.hitInfoObj = hitObjectSpear;
		projectileShooter.FireArrow(launchPosSpear,targetSpear);
		
		rotateSpineRef.enabled = true;
		anim.SetBool(h_reload, true);
    }
	
    /// <summary>
    /// Plays the bow-draw sound only when SettingsLanlerio.isSound is set.
    /// </summary>
    public void ArrowDraw()
    {
        if (SettingsLanlerio.isSound)
        PlayBowDrawSound();
    }
	
    #region UPDATE
	/// <summary>
	/// Each frame: tutorial and multiplayer checks, then layer-2 handling (spear reload, empty
	/// states, reload, charge) and one base-layer state branch, then layer-2 hit recovery. Many
	/// branches end the frame with return once the game is over, which also skips the hit-recovery
	/// code.
	/// </summary>
	void Update () 
	{
		// Opens the tutorial's third popup once, the first time the character stands within 0.1
		// units of the first waypoint on level 1.
		if(GlobalScript.isTutorial && Vector3.Distance(transform.position , way[0].transform.position)<.1f && !TutorialSteps.instance.isReached && GlobalScript.level == 1){
			TutorialSteps.instance.isReached = true;
			TutorialSteps.instance.CreateTutorialHUDpopUpThree();
		}
		
		#region new testing code
		// Multiplayer frames do nothing else until the match has started.
		if(!GlobalScript.gameStartedMulti && BIOMenu.gameType == GameType.MultiPlayer){
			return;
		}
		
        // Both layer states are read once per frame and every branch below compares against these
        // copies; layer2CurrentState keeps its last value when the controller has a single layer.
        currentBaseState = anim.GetCurrentAnimatorStateInfo(0);	// Set our currentState variable to the current state of the Base Layer (0) of animation
        nextState = anim.GetNextAnimatorStateInfo(1);
        if (anim.layerCount == 2)
        {
            layer2CurrentState = anim.GetCurrentAnimatorStateInfo(1);
        }

        // Mirrors the running parameter, which runningStart raises and the DuckRun arrival lowers.
        isrunning = anim.GetBool(h_running);
		if (alive == true)
		{
			if (!anim.GetBool(h_died))
			{
				anim.SetBool(h_died, false);
			}	
		}
		
        // Fire and zoom are not left on together: in TypeSix games a fire request also sets
        // Controller.finishDivine, otherwise it turns zoom off.
        if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSix && HUD.fireenabled)
        {
            Controller.finishDivine = true; HUD.zoomenabled = false;
        }
        else
        {
            if (HUD.fireenabled && HUD.zoomenabled)
                HUD.zoomenabled = false;
        }

        // WIN LOSE
        if (GameOverScript.gameOver){
			// While the game is over, the HUD, arrows and reload effects are hidden every frame
			// and won or lost is raised from GameOverScript.win.
			HUD.instance.HideHud();
			arrow.gameObject.SetActive(false);
			spear.gameObject.SetActive(false);
			reloadedEffectObj.SetActive(false);
			startReloadingEffectObj.SetActive(false);
			rotateSpineRef.enabled = false;
			
            
            if (GameOverScript.win)
            {
                    anim.SetBool(h_won, true);
                    bowScriptref.changeDuckVariable(true);
            }
            else
            {
                    anim.SetBool(h_lost, true);
                    bowScriptref.changeDuckVariable(true);
            }
			
			// notanymore lets the facing reset to the camera angle happen once; the duck inputs
			// set it again.
			if(notanymore)
			{
				notanymore=false;
				Vector3 e = transform.eulerAngles;
				e.x = 0f;
				e.y = ShooterGameCamera.tangleH;
				transform.eulerAngles = e;
			}
		}

		// After death the reload effects stay hidden and, in single player, the elixir HUD items
		// are hidden on every frame.
		if(dievar==true)
		{
			reloadedEffectObj.SetActive(false);
			startReloadingEffectObj.SetActive(false);
			HUD.instance.UpdateArrowAvailable();
			if(BIOMenu.gameType == GameType.SinglePlayer){
				HUD.elixir.hidden = true;
				HUD.elixirtext.hidden = true;
				HUD.elixirValue.hidden = true;
			}
		}
		
		// When this character runs as a multiplayer enemy, the bot's accuracy is stepped in rounds
		// of adjustHits: exactly 6 × adjustHits hits set 0.7, exactly 4 × adjustHits unhit shots
		// set 0, and exactly 10 × adjustHits fires pick a random value from 0 to 0.7 and start the
		// next round. Example: in round 2 the 12th hit sets 0.7 and the 20th fire moves to round
		// 3.
		if(GlobalScript.ismultiplayerEnemy){
			int hitCount= DamageReciever1.hitcount;
			// Shots fired by the enemy that are not counted as hits on this character.
			int newFiresCount = enemy_ai_timimg.fires - hitCount;
				if(hitCount == 6 * adjustHits)
				{
					enemygunsconfig.accuracy = 0.7f;
					
				}
			
				if(newFiresCount == 4 * adjustHits)
				{
					enemygunsconfig.accuracy = 0.0f;
				}
			
				if(enemy_ai_timimg.fires == 10 * adjustHits)
				{
					enemygunsconfig.accuracy = UnityEngine.Random.Range(0f,0.7f);
					adjustHits = adjustHits + 1;
				}
				
				// When the multiplayer game ends, the higher of enemy_ji.Total_score and
				// HUD.scoreEnemy decides won or lost; on a tie neither parameter is raised.
				if(WonMultiPlayer.gameOverMulti)
				{
						if(enemy_ji.Total_score>HUD.scoreEnemy)
						{
							anim.SetBool(h_won, true);
						}
						else if(enemy_ji.Total_score < HUD.scoreEnemy)
						{
							anim.SetBool(h_lost, true);
						}
					
						bowScriptref.changeDuckVariable(true);
				}
				else if(HUD.totalTimeLeft == 15 * timeSpan)
				{
					// At each checkpoint the player's hit ratio is recomputed, and enem_fire
					// divides bullets fired by the number of checkpoints reached: by 1 at 105 s
					// left, by 2 at 90 s. Under 3 per checkpoint sets fire_sta to 1, otherwise 10.
					if(enemy_ji.bullets_fired>0)
					accuracy = (float)enemy_ji.bullets_hit / (float)enemy_ji.bullets_fired;			
					int enem_fire = 0;
				
					enem_fire = (int)(enemy_ji.bullets_fired/(8 - timeSpan));
					timeSpan = timeSpan-1;
					
					if(enem_fire<3)
						FirstAnimatorEnemy.fire_sta = 1;
					else
						FirstAnimatorEnemy.fire_sta = 10;
					
					float hitsTillNow = 0;
					hitsTillNow = (float)FirstAnimatorEnemy.hits / (float)FirstAnimatorEnemy.firedShots;
					
					// The main bot's accuracy cap is derived from the recomputed player ratio.
					setAccuracy(accuracy);	
				}
		}
		
		//for local version
		if(BIOMenu.gameType == GameType.MultiPlayer && !GlobalScript.isAIBot){
			
			// For a local multiplayer player, HUD requests are forwarded to PlayerLocal before the
			// state branches below consume and clear the same HUD flags; if a branch ran first,
			// its cleared flag would never be forwarded.
			PlayerLocal pL = this.GetComponent<PlayerLocal>();
			if(HUD.duckenabled){
				pL.SetDuckEnabled();
			}
			
			if(HUD.duckdisabled){
				pL.SetDuckdisabled();
			}
			
			if(HUD.moveleftenabled){
				pL.SetMoveLeft();
			}
			
			if(HUD.moverightenabled){
				pL.SetMoveRight();
			}
			
			if(HUD.reloadenable){
				pL.SetReload();
			}
			
			if(HUD.fireenabled){
				pL.SetFire();
			}
			
			if(dievar==true)
			{
				pL.Die();
			}
		}
		
		
        #endregion

        #region RELOAD skill in SPEAR
        // Layer-2 spear reload: counts spearTimer up while playing at reloadSpearSpeed and, once
        // it passes reloadTimeSpear, shows the spear child again, ends the reload and places the
        // reloaded effect at a fixed local pose.
        if (layer2CurrentState.nameHash == reloadSpearLayer2)
        {
            if (dievar == true)
            {
                bowScriptref.changeDuckVariable(true);
                anim.SetBool(h_died, true);
                anim.SetBool(h_reload, false);
            }

            spearTimer += Time.deltaTime;
            HUD.fire.hidden = true;
            anim.SetFloat(h_animSpeed, reloadSpearSpeed);
            // Example: with reloadTimeSpear 0.25 s at 60 frames per second, the spear returns on
            // about the 16th frame, and the timer restarts at 0.
            if (spearTimer > reloadTimeSpear)
            {
                spear.gameObject.transform.GetChild(0).gameObject.SetActive(true);
                isreloading = false;
                anim.SetBool(h_reload, false);
                startReloadingEffectObj.SetActive(false);
                reloadedEffectObj.transform.localPosition = new Vector3(-31.6f,-3.25f,-19.46f);
                reloadedEffectObj.transform.localRotation = Quaternion.Euler(new Vector3(116.4f,-116.8f,-4.1f));
                reloadedEffectObj.SetActive(true);

                // Only after a spear throw (stopReload set) does the reload sound play, with
                // stopReloading hiding the reloaded effect 1.5 s later.
                if (stopReload)
                {
                    reloadSoundSource.Play();
                    stopReload = false;
                    Invoke("stopReloading", 1.5f);
                }

                spearTimer = 0f;
            }
            else
            {
                isreloading = true;
            }

            // foronce limits reloadtime to one start per spear reload; once is set so that start
            // also triggers the HUD reload animation.
            if (foronce)
            {
                StartCoroutine(reloadtime());
                foronce = false;
                once = true;
            }

            // At game end the aim is dropped, won or lost is raised, and the rest of the frame is
            // skipped.
            if (GameOverScript.gameOver)
            {
                anim.SetFloat(h_takepos, 0);
                bowScriptref.changeTakePos(0f);

                if (GameOverScript.win)
                {
                    anim.SetBool(h_won, true);
                    bowScriptref.changeDuckVariable(true);
                }
                else
                {
                    anim.SetBool(h_lost, true);
                    bowScriptref.changeDuckVariable(true);
                }
                return;
            }
        }

        // Layer 2 back in its empty state means any reload or hit has finished: reload flags
        // clear, is_hit1 clears and a fire request made during a hit (remembered in counter) is
        // issued again through HUD.fireenabled.
        if (layer2CurrentState.nameHash == anyState)
        {
            reloadcomplete = true;
            is_hit1 = false;
            if (counter)
            {
                HUD.fireenabled = true;
                counter = false;
            }

            if (reloadCamChange)
            {
                ShooterGameCamera.duck_state = false;
                rotateSpineRef.enabled = true;
                reloadCamChange = false;
            }

            reload = false;

            // When count2 is 1, all eight back arrows are shown and arrowNo restarts at 1.
            if (count2 == 1)
            {
                for (int i = 1; i < 9; i++)
                {
                    arrowBack[i - 1].gameObject.SetActive(true);
                }
                arrowNo = 1;
                count2 = 0;
            }

            isreloading = false;

            if (reloaded == true)
                reloaded = false;
            // While a grenade is in progress the fire control stays hidden and the idle flags stay
            // off.
            if (grenadebaba == true)
            {
                isinidlestate = false;
                ShooterGameCamera.idle_state = false;
                HUD.fire.hidden = true;
            }

            anim.SetBool(h_reloadcomplete, true);
        }
        else if ((layer2CurrentState.nameHash == anyState2))
        {
            // The other empty state also hides fire during a grenade, but marks the reload as not
            // complete.
            if (grenadebaba == true)
                HUD.fire.hidden = true;

            if (reloadCamChange)
            {
                ShooterGameCamera.duck_state = false;
                rotateSpineRef.enabled = true;
                reloadCamChange = false;
            }

            reloadcomplete = false;

            anim.SetBool(h_reloadcomplete, true);
        }
        else if (layer2CurrentState.nameHash == reloadState)
        {
            // During the layer-2 bow reload every action control is hidden; duck and stand
            // requests still reach the animator and the bow script so the reload carries on in the
            // new pose.
            isreloading = true;
            HUD.fire.hidden = true;
            HUD.reloadArrow.hidden = true;
            HUD.arrowAvailText.hidden = true;
            HUD.moveleft.hidden = true;
            HUD.moveright.hidden = true;

            if (HUD.duckenabled)
            {
                anim.SetBool(h_duck, true);
                bowScriptref.changeDuckVariable(true);
            }

            if (HUD.duckdisabled)
            {
                anim.SetBool(h_duck, false);
                bowScriptref.changeDuckVariable(false);
            }

            if (reloadSoundOnce)
            {
                reloadSoundOnce = false;
            }

            if (GameOverScript.gameOver)
            {
                anim.SetFloat(h_takepos, 0);
                bowScriptref.changeTakePos(0f);

                if (GameOverScript.win)
                {
                    anim.SetBool(h_won, true);
                    bowScriptref.changeDuckVariable(true);
                }
                else
                {
                    anim.SetBool(h_lost, true);
                    bowScriptref.changeDuckVariable(true);
                }
                return;

            }
            if (dievar == true)
            {
                bowScriptref.changeDuckVariable(true);
                anim.SetBool(h_died, true);
                anim.SetBool(h_reload, false);
            }
            // Starting to run cancels the reload on both the animator and the bow script.
            if (anim.GetBool(h_running))
            {
                anim.SetBool(h_reload, false);
                bowScriptref.changeReloadingStatus(false);
            }

        }
		
		// The catapult reload plays at testspeed, and the reload request is lowered once the state
		// is current.
		if (layer2CurrentState.nameHash == reloadCatapult)
        {
            anim.SetFloat(h_animSpeed, testspeed);
            anim.SetBool(h_reload, false);
            HUD.fire.hidden = true;
        }
		
		// After the arrow is put back, reload is lowered; a standing character is sent to
		// recharge, while a duck request overrides that and keeps the character ducked.
		if (layer2CurrentState.nameHash == put_Arrow1)
        {
            anim.SetBool(h_reload, false);
			
			if (dievar == true)
			{
                bowScriptref.changeDuckVariable(true);
				anim.SetBool(h_died,true);
			}	
			else if(!anim.GetBool(h_duck))
				anim.SetBool(h_recharge, true);
			
			if(HUD.duckenabled){
				anim.SetBool(h_duck,true);
				anim.SetBool(h_recharge, false);	
				bowScriptref.changeDuckVariable(true);
			}
		}
		
		// During the layer-2 charge the bow's duck flag follows the animator's duck parameter,
		// with a duck request forcing it on.
		if(layer2CurrentState.nameHash == chargingLayer2)
		{
			if(dievar == true)
			{
              bowScriptref.changeDuckVariable(true);
				anim.SetBool(h_died,true);
				anim.SetBool(h_reload, false);
			}	  
			
			if(!anim.GetBool(h_duck))
				bowScriptref.changeDuckVariable(false);
			
			if(HUD.duckenabled){
				bowScriptref.changeDuckVariable(true);	
			}
		}
        #endregion

        #region SHOW ARROW FROM QUIVER TO SHOOT
        // ShowArrow spends one arrow per entry (guarded by count), shows the in-hand arrow unless
        // the reload arrows are visible, and accepts duck and move requests.
        if (currentBaseState.nameHash == showState)
        {
            
            isinshowstate = true;

            if (count == 1)
            {
                if (HUD.globalbullets == 0)
                {
                    bowScriptref.changeDuckVariable(true);
                }
				// The upgraded surplus is spent before back arrows: with 4 surplus arrows the
				// first four passes bring upgradedArrows to 0, and only the fifth hides Arrow01
				// and advances arrowNo to 2.
				if(arrowBack[arrowNo - 1]!=null && upgradedArrows < 1)
				{
					arrowBack[arrowNo - 1].gameObject.SetActive(false);
					arrowNo = arrowNo + 1;
				}
				else
					upgradedArrows--;
				
				HUD.instance.UpdateArrowAvailable();
				
				bowScriptref.changeDuckVariable(false);
				count = 0;
			}

            if (!reloadArrows.gameObject.activeInHierarchy)
                arrow.gameObject.SetActive(true);

            HUD.duck.hidden = false;

            if (GameOverScript.gameOver)
            {
                anim.SetFloat(h_takepos,0);
                bowScriptref.changeTakePos(0f);

                if (GameOverScript.win)
                {
                    anim.SetBool(h_won, true);
                    bowScriptref.changeDuckVariable(true);
                }
                else
                {
                    anim.SetBool(h_lost, true);
                    bowScriptref.changeDuckVariable(true);
                }
                return;
            }
            if (dievar == true)
            {
                bowScriptref.changeDuckVariable(true);
                anim.SetBool(h_died, true);
            }

            // is_hit is cleared only when no grenade, weapon switch or reload is pending.
            if (is_hit && !HUD.isgrenade && !HUD.swenabled && !reload && !grenadebaba)
            {
                is_hit = false;
                
                int r = UnityEngine.Random.Range(0, 4);
            }

            // Duck request (HUD or key h): pitch is zeroed, the camera and bow scripts switch to
            // duck, and HUD.duckenabled is consumed so the request is handled once.
            if (HUD.duckenabled || Input.GetKeyUp("h"))
            {
                Vector3 camRot = transform.eulerAngles;
                camRot.x = 0f;
                transform.eulerAngles = camRot;

                ShooterGameCamera.duck_state = true;

                playsounds2duck();
                anim.SetFloat("duckanim", 1f);
                anim.SetBool(h_duck, true);
                bowScriptref.changeDuckVariable(true);
                bowRotRef.changeDuck(true);
                HUD.duckenabled = false;
                notanymore = true;
                isinduckpos = true;
            }
            else
            {
                isinduckpos = false;
            }

            // Left takes priority over right. Example: with tmin 0, tmax 4 and t 2, a left request
            // makes t 1 and sets move; at t 0 a left request is refused and HUD.moveleftenabled
            // stays set.
            if ((HUD.moveleftenabled || Input.GetKeyUp("a")) && t > tmin && dontrun == false)
            {
                t = t - 1;
                move = true;
                HUD.moveleftenabled = false;
            }
            else if (HUD.moverightenabled || Input.GetKeyUp("d"))
            {
                if (t < tmax && dontrun == false)
                {
                    t = t + 1;
                    move = true;
                    HUD.moverightenabled = false;
                }
            }

            if (move)
            {
                runningStart();
            }

        }
        #endregion

        #region IDLE STATE AND UDPATE--------
        // Bow idle: refreshes HUD controls, takes reload, switch, duck, fire and move requests,
        // and keeps the weapon parameters in step with rocketbaba and sniperbaba.
        if (currentBaseState.nameHash == idleState)
        {
            bowDrawSoundOneTime = true;
            ShooterGameCamera.charging_state = false;
            
            isinshowstate = false;

            standingUp = false;
            anim.SetFloat(h_weapon, 0f);
            once = true;

            if (GameOverScript.gameOver)
            {
                anim.SetFloat(h_takepos, 0);
                bowScriptref.changeTakePos(0f);

                if (GameOverScript.win)
                {
                    anim.SetBool(h_won, true);
                    bowScriptref.changeDuckVariable(true);
                }
                else
                {
                    anim.SetBool(h_lost, true);
                    bowScriptref.changeDuckVariable(true);
                }
                return;
            }

            // Arms ShowArrow to spend one arrow on its next entry.
            count = 1;

            // A reload request is accepted only if at least one arrow has been spent. Example:
            // quiverSizeStored 12 leaves 4 surplus arrows; after one shot upgradedArrows is 3 < 4,
            // so the reload starts. A full quiver leaves HUD.reloadenable set.
            if (HUD.reloadenable)
            {
					if(arrowNo != 1 || upgradedArrows < quiverSizeStored-8)
                {
                    HUD.fire.hidden = true;
                    arrow.gameObject.SetActive(false);

                    anim.SetFloat(h_animSpeed, animSpeedPickArrow);
                    anim.SetBool(h_reload, true);

                    StartCoroutine(reloadtime());

                    HUD.reloadenable = false;

                    arrowNo = 1;

					// The HUD count and surplus are refilled as soon as the reload starts, not
					// when its animation ends.
					HUD.globalbullets = quiverSizeStored;
					upgradedArrows = quiverSizeStored - 8;
                }
            }

            if (dievar == true)
            {
                bowScriptref.changeDuckVariable(true);
                anim.SetBool(h_died, true);
            }

			// A revive while standing puts the character straight into recharge with the arrow
			// shown, facing the camera angle; enemy_ji.revive is consumed.
			if (enemy_ji.revive && !ducked)
			{
                anim.SetBool(h_recharge, true);
                bowScriptref.changeDuckVariable(false);
                enemy_ji.revive = false;
                arrow.gameObject.SetActive(true);
				Vector3 camRot = transform.eulerAngles;
				camRot.x = 0f;
				camRot.y = ShooterGameCamera.tangleH;
				this.transform.eulerAngles = camRot;
			}

			// Once a grenade throw is reported complete, grenadebaba clears and the fire, duck,
			// zoom, attack and move HUD items are each shifted 5000 units along +x.
			if (grenadebaba && HUD.doneComplete)
			{
				
				grenadebaba = false;
				HUD.doneComplete = false;
				HUD.fire.position += Vector3.right *5000f;
				HUD.duck.position += Vector3.right *5000f;
				HUD.zoom.position +=Vector3.right *5000f;
				HUD.attack.position += Vector3.right *5000f;
				HUD.moveleft.position += Vector3.right *5000f;
				HUD.moveright.position += Vector3.right *5000f;
			}

			HUD.stateInfo = 0;
			makehide = false;
			
			moved_dist=0;

			// With a grenade pending and layer 2 in an empty state, waiting shows the reload
			// arrows after 0.6 s; a new coroutine starts on each such frame.
			if (HUD.isgrenade){
				if(layer2CurrentState.nameHash == anyState || layer2CurrentState.nameHash == anyState2)
				{
					StartCoroutine(waiting());
				}
			}
			
			if (is_hit && !HUD.isgrenade && !HUD.swenabled && !reload && !grenadebaba)
            {
                is_hit = false;
                
                int r = UnityEngine.Random.Range(0, 4);
            }
            isinidlestate = true;
            ShooterGameCamera.idle_state = true;
            reload = false;
			

            // Controls are refreshed only when neither running nor reloading: zoom hides for
            // sniperbaba, attack hides, and each move control hides at its end of the waypoint
            // range.
            if (!isrunning && !isreloading)
            {
                if (sniperbaba)
                {
                    HUD.zoom.hidden = true;
                    HUD.fire.hidden = false;
                }
                else
                {
                    HUD.zoom.hidden = false;
                    HUD.fire.hidden = false;
                }
                HUD.attack.hidden = true;
                HUD.duck.hidden = false;
                if (t != tmin)
                    HUD.moveleft.hidden = false;
                else
                    HUD.moveleft.hidden = true;
                if (t != tmax)
                    HUD.moveright.hidden = false;
                else
                    HUD.moveright.hidden = true;
            }

            // Input for switch weapon
            if (HUD.swenabled || Input.GetKeyUp("z"))
            {
                // Weapon switch (HUD or key z): raises sw, marks issw and has rotatespine change
                // its angle; the request flag is consumed.
                issw = true;
                anim.SetBool(h_sw, true);
                HUD.swenabled = false;
                rotateSpineRef.ChangeAngle();
			
            }

            if (HUD.duckenabled || Input.GetKeyUp("h"))
            {
                Vector3 camRot = transform.eulerAngles;
                camRot.x = 0f;
                transform.eulerAngles = camRot;

                ShooterGameCamera.duck_state = true;

                playsounds2duck();
                anim.SetFloat("duckanim", 1f);
                anim.SetBool(h_duck, true);
                bowScriptref.changeDuckVariable(true);
                bowRotRef.changeDuck(true);
                HUD.duckenabled = false;
                notanymore = true;
                isinduckpos = true;
            }
            else
            {
                isinduckpos = false;
            }
			
			// A fire request raises takepos on the animator and the bow unless a hit is being
			// shown.
			if (HUD.fireenabled && !is_hit)
            {
                anim.SetFloat(h_takepos, 1);
                bowScriptref.changeTakePos(1f);
            }

            // Same move rules as ShowArrow, but direction records 1 for left and 2 for right for
            // the DuckRun arrival blend.
            if ((HUD.moveleftenabled || Input.GetKeyUp("a")) && t > tmin && dontrun == false)
            {
                t = t - 1;
                move = true;
                direction = 1;
                HUD.moveleftenabled = false;
            }
            else if (HUD.moverightenabled || Input.GetKeyUp("d"))
            {
                if (t < tmax && dontrun == false)
                {
                    t = t + 1;
                    move = true;
                    direction = 2;
                    HUD.moverightenabled = false;
                }
            }

            // rocketbaba takes priority over sniperbaba; with neither set, both weapon parameters
            // are lowered.
            if (rocketbaba)
			{
                anim.SetBool(h_rocketinhand, true);
            }
            else if (sniperbaba)
            {
				anim.SetBool(h_sniper, true);
                anim.SetFloat(h_weapon, 0.5f);
            }
            else if (!rocketbaba)
            {
                anim.SetBool(h_rocketinhand, false);
                anim.SetBool(h_sniper, false);
            }

            // The static fire flag also raises takepos, independent of the HUD request.
            if (fire)
            {
                
                anim.SetFloat(h_takepos, 1);
                bowScriptref.changeTakePos(1f);
            }
            // move stays set until the DuckRun arrival code clears it, so this calls runningStart
            // on every idle frame until then.
            if (move)
            {
                runningStart();
                bowScriptref.changeRunningStatus(true);
            }
        }
        #endregion
        #region TURN STATE
        // Spine rotation is off while the turn animation plays.
        if (currentBaseState.nameHash == turn)
        {
            rotateSpineRef.enabled = false;
        }
        #endregion

        #region BOW TO SPEAR STATE
        // The three weapon-change states lower sw so the switch plays once and set the bow to
        // standing; taking the spear out leaves sniper raised, while the two bow states lower it.
        if (currentBaseState.nameHash == takeBowOut)
        {

            anim.SetBool(h_sw, false);
            bowScriptref.changeDuckVariable(false);
            anim.SetBool(h_rocketinhand, false);
            anim.SetBool(h_sniper, false);

        }

        if (currentBaseState.nameHash == putSpearBack)
        {

            anim.SetBool(h_sw, false);
            bowScriptref.changeDuckVariable(false);
            anim.SetBool(h_rocketinhand, false);
            anim.SetBool(h_sniper, false);

        }

        if (currentBaseState.nameHash == takeSpearOut)
        {

            anim.SetBool(h_sw, false);
            bowScriptref.changeDuckVariable(false);
            anim.SetBool(h_rocketinhand, false);
            anim.SetBool(h_sniper, true);

        }
        #endregion

        #region PUT ARROW RELOAD IN SHOOTING
        // When the arrow is put back during shooting, the camera leaves duck unless the duck
        // parameter is on, reload is lowered, and a duck request is passed on.
        if (currentBaseState.nameHash == put_Arrow)
        {
            if (!anim.GetBool(h_duck))
            {
                ShooterGameCamera.duck_state = false;
            }
            anim.SetBool(h_reload, false);

            if (dievar == true)
            {
                bowScriptref.changeDuckVariable(true);
                anim.SetBool(h_died, true);
            }
            if (GameOverScript.gameOver)
            {
                anim.SetFloat(h_takepos, 0f);
                bowScriptref.changeTakePos(0f);

                if (GameOverScript.win)
                {
                    anim.SetBool(h_won, true);
                    bowScriptref.changeDuckVariable(true);
                }
                else
                {
                    anim.SetBool(h_lost, true);
                    bowScriptref.changeDuckVariable(true);
                }
                return;
            }

            if (HUD.duckenabled)
            {
                anim.SetBool(h_duck, true);
                bowScriptref.changeDuckVariable(true);
                ShooterGameCamera.duck_state = true;

            }
        }

        // Charging the bow: the arrow count is refreshed, fire hides, recharge lowers and the
        // reload counts as over; fire or a fire request raises takepos, with waitingBow raising
        // the bow's takepos again 0.5 s after each fire frame.
        if (currentBaseState.nameHash == charging)
        {
            HUD.instance.UpdateArrowAvailable();
            reloadSoundOnce = true;
            HUD.attack.hidden = true;
            HUD.duck.hidden = false;
			HUD.fire.hidden = true;
			
			ShooterGameCamera.charging_state=true;

            anim.SetBool(h_recharge, false);
            isreloading = false;

            if (GameOverScript.gameOver)
            {
                anim.SetFloat(h_takepos, 0);
                bowScriptref.changeTakePos(0f);

                if (GameOverScript.win)
                {
                    anim.SetBool(h_won, true);
                    bowScriptref.changeDuckVariable(true);
                }
                else
                {
                    anim.SetBool(h_lost, true);
                    bowScriptref.changeDuckVariable(true);
                }
                return;
            }

            if (fire)
            {
                StartCoroutine(waitingBow());

                anim.SetFloat(h_takepos, 1f);
                bowScriptref.changeTakePos(1f);
            }

            if (HUD.fireenabled)
            {
                anim.SetFloat(h_takepos, 1f);
                bowScriptref.changeTakePos(1f);
            }
			//to keep duck on if pressed while charging
            if (HUD.duckenabled || anim.GetBool(h_duck))
            {
                anim.SetBool(h_duck, true);
                bowScriptref.changeDuckVariable(true);
				standingUp = false;
		        ShooterGameCamera.duck_state = true;
				HUD.duckenabled = false;
            }
        }//charging ends
        // Spear aim: like bow idle, but the quiver and belt are hidden, the direction parameter
        // eases to 0.5, a fire request arms foronce, and reloadvar starts a spear reload.
        if (currentBaseState.nameHash == idleState2)
        {
			isinshowstate = false;
			quiverBack.gameObject.SetActive(false);
			if(!SceneLoader.isLowerEndDevice)
				playerBelt.gameObject.SetActive(false);
            rotateSpineRef.enabled = true;
            standingUp = false;

            if (dievar == true)
            {
                bowScriptref.changeDuckVariable(true);
                anim.SetBool(h_died, true);

            }

			if (GameOverScript.gameOver)
			{
				anim.SetFloat(h_takepos,0);
				bowScriptref.changeTakePos(0f);
			

            if (GameOverScript.win)
				{
                    anim.SetBool(h_won, true);
                    bowScriptref.changeDuckVariable(true);
				}
				else
                {
                    anim.SetBool(h_lost, true);
                    bowScriptref.changeDuckVariable(true);
                }
                return;
			}
			
			count = 1;

            if (grenadebaba && HUD.doneComplete)
			{
				grenadebaba = false;
                HUD.doneComplete = false;
                HUD.fire.position += Vector3.right *5000f;
				HUD.duck.position += Vector3.right *5000f;
				HUD.zoom.position +=Vector3.right *5000f;
				HUD.attack.position += Vector3.right *5000f;
				HUD.moveleft.position += Vector3.right *5000f;
				HUD.moveright.position += Vector3.right *5000f;
			}
			
			HUD.stateInfo = 0;
			makehide = false;
			
			
			moved_dist=0;
			direction = 0;

			if (HUD.isgrenade){
				if(layer2CurrentState.nameHash == anyState || layer2CurrentState.nameHash == anyState2)
				{
					StartCoroutine(waiting());
				}
			}

			if (is_hit && !HUD.isgrenade && !HUD.swenabled && !reload && !grenadebaba)
            {
                is_hit = false;
                
                int r = UnityEngine.Random.Range(0, 4);
            }
            isinidlestate = true;
            ShooterGameCamera.idle_state = true;
            reload = false;

            if (!isrunning && !isreloading)
            {
                if (sniperbaba)
                {
                    HUD.zoom.hidden = true;
                    HUD.fire.hidden = false;
                    anim.SetFloat(h_weapon, 0.5f);
                }
                else
                {
                    HUD.zoom.hidden = false;
                    HUD.fire.hidden = false;
                }
                HUD.attack.hidden = true;
                HUD.duck.hidden = false;
                if (t != tmin)
                    HUD.moveleft.hidden = false;
                else
                    HUD.moveleft.hidden = true;
                if (t != tmax)
                    HUD.moveright.hidden = false;
                else
                    HUD.moveright.hidden = true;
            }

            if (HUD.swenabled || Input.GetKeyUp("z"))
            {
                issw = true;
                anim.SetBool(h_sw, true);
                HUD.swenabled = false;
                rotateSpineRef.ChangeAngle();
             
            }

			// Example: at 50 frames per second the factor is 0.2, so a direction of 1 becomes 0.9,
			// then 0.82, approaching 0.5.
			float temp = Mathf.Lerp(anim.GetFloat(h_direction), 0.5f, Time.deltaTime * 10f);
            anim.SetFloat(h_direction, temp);

            if (HUD.duckenabled || Input.GetKeyUp("h"))
            {
                Vector3 camRot = transform.eulerAngles;
                camRot.x = 0f;
                transform.eulerAngles = camRot;

                ShooterGameCamera.duck_state = true;

                playsounds2duck();
                anim.SetFloat("duckanim", 1f);
                anim.SetBool(h_duck, true);
                bowScriptref.changeDuckVariable(true);
                bowRotRef.changeDuck(true);
                HUD.duckenabled = false;
                notanymore = true;
                isinduckpos = true;
            }
            else
            {
                isinduckpos = false;
            }

            // Key q also fires here; foronce is armed so the following spear reload starts
            // reloadtime.
            if (HUD.fireenabled || Input.GetKeyUp("q"))
            {
                if (!is_hit)
                {
                    anim.SetFloat(h_takepos, 1f);
                    bowScriptref.changeTakePos(1f);
					foronce = true;
                }
            }

            if ((HUD.moveleftenabled || Input.GetKeyUp("a")) && t > tmin && dontrun == false)
            {
                t = t - 1;
                move = true;
                HUD.moveleftenabled = false;
            }
            else if (HUD.moverightenabled || Input.GetKeyUp("d"))
            {
                if (t < tmax && dontrun == false)
                {
                    t = t + 1;
                    move = true;
                    HUD.moverightenabled = false;
                }
            }
					
			if(rocketbaba)
			{
                anim.SetBool(h_rocketinhand, true);
				anim.SetFloat(h_weapon, 1);
            }
            else if (sniperbaba)
            {
                anim.SetBool(h_sniper, true);
                anim.SetFloat(h_weapon, 0.5f);
            }
            else if (!rocketbaba)
            {
                anim.SetBool(h_rocketinhand, false);
                anim.SetBool(h_sniper, false);
                anim.SetFloat(h_weapon, 0);
            }

            // reloadvar starts a spear reload once: isreloading blocks a repeat, and reloadtime
            // clears reloadvar 0.2 s later.
            if (reloadvar && !isreloading)
            {
                anim.SetFloat(h_takepos, 0);
                bowScriptref.changeTakePos(0f);
                HUD.zoomenabled = false;
                HUD.fire.hidden = true;
                HUD.zoom.hidden = true;

                anim.SetBool(h_reload, true);
                anim.SetFloat(h_animSpeed, reloadSpearSpeed);
                bowScriptref.changeReloadingStatus(true);

                isreloading = true;

                reloaded = true;

                once = true;

                StartCoroutine(reloadtime());
            }

            if (fire)
            {
                anim.SetFloat(h_takepos, 1f);
                bowScriptref.changeTakePos(1f);
				foronce = true;
            }

            if (move)
            {
                runningStart();
                bowScriptref.changeRunningStatus(true);
            }
            // The reloaded effect stays off while once is still set, that is until reloadtime has
            // run.
            if (once)
            {
                reloadedEffectObj.gameObject.SetActive(false);
            }
        }
        #endregion
        #region GRENADE
        // Entering the standing grenade throw consumes the grenade request and marks grenadebaba
        // until the HUD reports the throw complete.
        if (currentBaseState.nameHash == grenadeStandingState)
        {

            anim.SetBool(h_grenade, false);
            HUD.fire.hidden = true;
            grenadebaba = true;
            HUD.isgrenade = false;
            is_hit = false;
        }
        #endregion
        #region RELOAD state
        // From here the base-layer checks form one else-if chain; the separate ifs above cannot
        // clash with it, since each compares the single current base state with a different hash.
        if (currentBaseState.nameHash == reloadStatebase)
        {
            HUD.reloadArrow.hidden = true; HUD.arrowAvailText.hidden = true;
            if (reloadSoundOnce)
            {
                reloadSoundOnce = false;
            }
            if (GameOverScript.gameOver)
            {
                anim.SetFloat(h_takepos, 0f);
                bowScriptref.changeTakePos(0f);

                if (GameOverScript.win)
                {
                    anim.SetBool(h_won, true);
                    bowScriptref.changeDuckVariable(true);
                }
                else
                {
                    anim.SetBool(h_lost, true);
                    bowScriptref.changeDuckVariable(true);
                }
                return;

            }
            // Duck and stand requests during the base-layer reload switch pose and consume the
            // request, keeping the reload going.
            if (HUD.duckenabled)
            {
                anim.SetBool(h_duck, true);
                HUD.duckenabled = false;
                HUD.duck.hidden = true;
                bowScriptref.changeDuckVariable(true);
                ShooterGameCamera.duck_state = true;
            }
            if (HUD.duckdisabled)
            {
                anim.SetBool(h_duck, false);
                HUD.duckdisabled = false;
                HUD.duck.hidden = false;
                bowScriptref.changeDuckVariable(false);
                ShooterGameCamera.duck_state = false;
            }

            if (dievar == true)
            {
                bowScriptref.changeDuckVariable(true);
                anim.SetBool(h_died, true);
            }

            if (anim.GetBool(h_running))
            {
                anim.SetBool(h_reload, false);
                bowScriptref.changeReloadingStatus(false);
            }
        }
        #endregion
        #region SWITCH WEAPON State when pard standing
        else if (currentBaseState.nameHash == swState)
        {
            // changepos picks the switch direction from the sniper parameter: 0 when raised, 1
            // otherwise.
            if (anim.GetBool(h_sniper))
            {
                anim.SetFloat(h_changepos, 0f);
            }
            else
            {
                anim.SetFloat(h_changepos, 1f);
            }

                if (dievar == true)
                {
                bowScriptref.changeDuckVariable(true);
                    anim.SetBool(h_died, true);
                }

			if (GameOverScript.gameOver)
			{

                if (GameOverScript.win)
				{
                    anim.SetBool(h_won, true);
                    bowScriptref.changeDuckVariable(true);
				}
				else
                {
                    anim.SetBool(h_lost, true);
                    bowScriptref.changeDuckVariable(true);
                }
               
			}
			

            // Every control stays hidden while the switch plays, and sw is lowered so it plays
            // once.
            HUD.zoomenabled = false;
            HUD.fire.hidden = true;
            HUD.zoom.hidden = true;
            HUD.moveleft.hidden = true;
            HUD.moveright.hidden = true;
            HUD.attack.hidden = true;
            HUD.duck.hidden = true;

            anim.SetBool(h_sw, false);

            is_hit = false;
        }
        #endregion
        #region ROCKET STATE
        else if (currentBaseState.nameHash == rocketState)
        {
            // Catapult ready state: quiver and belt hidden, spine rotation off, weapon parameter
            // 1; it handles resuming a ducked reload, catapult reload, switch, duck, move and
            // fire.
            quiverBack.gameObject.SetActive(false);
			if(!SceneLoader.isLowerEndDevice)
				playerBelt.gameObject.SetActive(false);
			
            if (GameOverScript.gameOver)
            {
                anim.SetFloat(h_takepos, 0f);
                bowScriptref.changeTakePos(0f);
                if (GameOverScript.win)
                {
                    anim.SetBool(h_won, true);
                    bowScriptref.changeDuckVariable(true);
                }
                else
                {
                    anim.SetBool(h_lost, true);
                    bowScriptref.changeDuckVariable(true);
                }
                return;
            }

            rotateSpineRef.enabled = false;
            if (dievar == true)
            {
                bowScriptref.changeDuckVariable(true);
                anim.SetBool(h_died, true);
            }
            anim.SetFloat(h_weapon, 1);
            HUD.stateInfo = 0;
            moved_dist=0;
            makehide = false;
            
            
            HUD.duck.hidden = false;
            HUD.attack.hidden = true;
            reload = false;
            HUD.zoom.hidden = true;
            direction = 0;
            // Resumes a catapult reload interrupted by ducking at the saved normalized time.
            // Example: ducking at 0.4 restarts reloadCatapultx 40% of the way through, and the
            // duck-in-reload flags here, on CatapultTest and on the HUD are cleared.
            if (duckedInReload)
            {
                anim.Play(reloadCatapult, 0, playtime);
                duckedInReload = false;
                transform.root.GetComponent<CatapultTest>().duckInReload = false;
                HUD.instance.duckedInReload = false;
                standingUp = false;
            }

			if (grenadebaba && HUD.doneComplete)
			{
                
                grenadebaba = false;
				HUD.doneComplete = false;
                HUD.fire.position += Vector3.right *5000f;
				HUD.duck.position += Vector3.right *5000f;
				HUD.zoom.position +=Vector3.right *5000f;
				HUD.attack.position += Vector3.right *5000f;
				HUD.moveleft.position += Vector3.right *5000f;
				HUD.moveright.position += Vector3.right *5000f;
			}
			
			if (HUD.isgrenade){
				if(layer2CurrentState.nameHash == anyState || layer2CurrentState.nameHash == anyState2)
				{
					StartCoroutine(waiting());
				}
			}
			
			if (is_hit && !HUD.isgrenade && !HUD.swenabled && !reload && !grenadebaba)
            {
                is_hit = false;
                
                int r = UnityEngine.Random.Range(0, 4);
            }
            if (!isrunning && !isreloading)
            {
                if (rocketbaba)
                {
                    HUD.fire.hidden = false;
                    anim.SetFloat(h_weapon, 1f);
                }
                HUD.duck.hidden = false;
                if (t != tmin)
                    HUD.moveleft.hidden = false;
                else
                    HUD.moveleft.hidden = true;
                if (t != tmax)
                    HUD.moveright.hidden = false;
                else
                    HUD.moveright.hidden = true;
            }

            isinidlestate = true;
            ShooterGameCamera.idle_state = true;


            // reloadvar is consumed directly here, and the reload plays at testspeed.
            if (reloadvar && !isreloading) {

				reloadvar = false;
                anim.SetFloat(h_takepos, 0);
                bowScriptref.changeTakePos(0f);
                HUD.zoomenabled = false;
                HUD.fire.hidden = true;
                HUD.zoom.hidden = true;


                anim.SetBool(h_reload, true);
                bowScriptref.changeReloadingStatus(true);
                anim.SetFloat(h_animSpeed, testspeed);
                
                isreloading = true;
                
                reloaded = true;
                once = true;

				StartCoroutine(reloadtime());
			}
			
			// Switching away from the catapult raises sniper together with sw.
			if (HUD.swenabled || Input.GetKeyUp("z"))
            {
                anim.SetBool(h_sw, true);
                anim.SetBool(h_sniper,true);
                issw = true;
				
                HUD.swenabled = false;
                rotateSpineRef.ChangeAngle();
            }
			
			if(!sniperbaba)
			{
				anim.SetBool(h_sniper, false);
			}
			
			if(!rocketbaba){
				
				anim.SetBool(h_rocketinhand, false);}

			// Direction Aiming code
			float temp = Mathf.Lerp(anim.GetFloat(h_direction), 0.5f, Time.deltaTime * 10f);
		
            anim.SetFloat(h_direction, temp);
          

            // Ducking from the catapult sets catapultDuck, which the duck branch clears on its
            // first frame.
            if (HUD.duckenabled || Input.GetKeyUp("h"))
            {
				catapultDuck = true;
				
                Vector3 camRot = transform.eulerAngles;
                camRot.x = 0f;
                transform.eulerAngles = camRot;
	
				ShooterGameCamera.duck_state = true;
				
                playsounds2duck();
                anim.SetFloat("duckanim", 1f);
                anim.SetBool(h_duck, true);
                bowScriptref.changeDuckVariable(true);
                bowRotRef.changeDuck(true);
                HUD.duckenabled = false;
                notanymore = true;
                isinduckpos = true;
				standingUp = false;
            }

            else
            {
                isinduckpos = false;
            }

            if ((HUD.moveleftenabled || Input.GetKeyUp("a")) && t > tmin && dontrun == false)
            {
                move = true;
                t = t - 1;
                HUD.moveleftenabled = false;
            }
            else if (HUD.moverightenabled || Input.GetKeyUp("d"))
            {

                if (t < tmax && dontrun == false)
                {
                    t = t + 1;
                    move = true;
                    HUD.moverightenabled = false;
                }
            }

            if (move)
            {
                runningStart();
                bowScriptref.changeRunningStatus(true) ;
            }

            // Only the static fire flag or key q fire here; HUD.fireenabled is not checked in this
            // state.
            if (fire || Input.GetKeyUp("q"))
            {
                if (!is_hit)
                {
                    anim.SetFloat(h_takepos, 1f);
                    bowScriptref.changeTakePos(1f);
                }
            }
        }
        #endregion
        #region DEADSTATE RELOAD CATAPULT
        else if (currentBaseState.nameHash == reloadCatapult)
        {
			
            // Catapult reload on the base layer: a duck request records the current normalized
            // time into playtime and flags the duck here, on CatapultTest and on the HUD, so the
            // catapult branch can resume the reload later.
            anim.SetFloat(h_animSpeed, testspeed);
            anim.SetBool(h_reload, false);
            HUD.fire.hidden = true;

            if (dievar == true)
            {
                anim.SetBool(h_died, true);
            }

            if (Input.GetKeyUp("h") || HUD.duckenabled)
            {
                HUD.duck.hidden = true;
                HUD.attack.hidden = false;
                HUD.duckenabled = false;

                transform.root.GetComponent<CatapultTest>().duckInReload = true;
                playtime = currentBaseState.normalizedTime;

                anim.SetBool(h_duckInReload, true);
                anim.SetBool(h_reload, false);
                anim.SetBool(h_duck, true);
                
                duckedInReload = true;
                HUD.instance.duckedInReload = true;
            }
        }// end of reload catapult
        #endregion
        #region  TAKEPOS STATE
        else if (currentBaseState.nameHash == takeposState)
		{
			// With arrowNo equal to quiverSize the quiver counts as empty: arrows hide, reloadtime
			// starts and local multiplayer is told to reload. Example: starting full with no
			// surplus, the seventh ShowArrow pass makes arrowNo 8, so the next TakePos frame lands
			// here and repeats until reloadtime resets arrowNo after 0.2 s.
			if(arrowNo == quiverSize){
				arrow.gameObject.SetActive(false);
				for(int i = 1;i < quiverSize + 1 ;i++)
				{
					
					if(arrowBack[i - 1]!=null)
						arrowBack[i - 1].gameObject.SetActive(false);
				}
				HUD.instance.UpdateArrowAvailable();
				HUD.duck.hidden = false;
				
				StartCoroutine(reloadtime());
				if(BIOMenu.gameType == GameType.MultiPlayer && !GlobalScript.isAIBot)
				{
					this.GetComponent<PlayerLocal>().SetReload();
					Debug.Log("reload set");
				}
				
				return;
			}
					// showdot is cleared on each TakePos frame, and each waitForDot started here
					// sets it back 1.25 s after its own start.
					showdot = false;
			StartCoroutine(waitForDot());
			
			// The draw sound starts only if not already playing, so repeated frames do not restart
			// it.
			if (!getArrowSound.isPlaying)
			{
				getArrowSound.Play();
			}
			HUD.fire.hidden = true;
			arrow.gameObject.SetActive(false);
			
			if (GameOverScript.gameOver)
			{
				anim.SetFloat(h_takepos,0);
				bowScriptref.changeTakePos(0f);

				 if (GameOverScript.win)
                {
                    anim.SetBool(h_won, true);
                    bowScriptref.changeDuckVariable(true);
                 }
                else
                 {
                    anim.SetBool(h_lost, true);
                    bowScriptref.changeDuckVariable(true);
                }
				return;
			}
			isinidlestate = false;
			ShooterGameCamera.idle_state = false;
			if (dievar == true)
			{
                bowScriptref.changeDuckVariable(true);
				anim.SetBool(h_died,true);
			}
			
			// Without the static fire flag the aim is lowered on the animator and the bow.
			if(!fire)
			{
				if(arrowNo == quiverSize)
				{
					StartCoroutine(reloadtime());
					HUD.instance.StartReloadAnim();
				}
				else
				{
				anim.SetFloat(h_takepos, 0);
				bowScriptref.changeTakePos(0f);
				}
			}
            // Duck and stand requests reach the animator here but are not consumed.
            if (HUD.duckenabled)
            {
				
				anim.SetBool(h_duck, true);
                bowScriptref.changeDuckVariable(true);
	
			}

            if (HUD.duckdisabled)
			{
                anim.SetBool(h_duck, false);
            }
		}
		#endregion
		#region TAKE POS STATE Catapult--------
		else if(currentBaseState.nameHash == takeposState2)
		{
			// Catapult firing: takepos follows the fire flag every frame, and reloadvar starts a
			// catapult reload.
			if (GameOverScript.gameOver)
			{
				anim.SetFloat(h_takepos,0);
				bowScriptref.changeTakePos(0f);
				
                if (GameOverScript.win)
				{
                    anim.SetBool(h_won, true);
                    bowScriptref.changeDuckVariable(true);
				}
				else
                {
                    anim.SetBool(h_lost, true);
                    bowScriptref.changeDuckVariable(true);
                }
                return;
			}
			isinidlestate = false;
			ShooterGameCamera.idle_state = false;
			
			rotateSpineRef.enabled = false;
			if (dievar == true)
			{
            bowScriptref.changeDuckVariable(true);
				anim.SetBool(h_died,true);
			}	
            if(fire){
                anim.SetFloat(h_takepos, 1);
                bowScriptref.changeTakePos(1f);
            }
			if (!fire)
			{
				anim.SetFloat(h_takepos, 0);
                bowScriptref.changeTakePos(0f);
			}
			
			if (reloadvar && !isreloading)
			{
                anim.SetFloat(h_takepos, 0);
                bowScriptref.changeTakePos(0f);
                HUD.zoomenabled = false;
                HUD.fire.hidden = true;
                HUD.zoom.hidden = true;

                anim.SetBool(h_reload, true);
                bowScriptref.changeReloadingStatus(true);
                anim.SetFloat(h_animSpeed, testspeed);

				reloadvar = false;
				
				isreloading = true;
				
				reloaded = true;

				once = true;
				
				StartCoroutine(reloadtime());
			}
			
		
		}
		#endregion
		#region SPEAR reload
		else if(currentBaseState.nameHash == reloadSpear)
		{
			// Base-layer spear reload: same timing as the layer-2 version, without the reload
			// sound or the effect placement.
			if (dievar == true)
			{
                bowScriptref.changeDuckVariable(true);
				anim.SetBool(h_died,true);
			}	
			spearTimer+=Time.deltaTime;
			HUD.fire.hidden = true;
			anim.SetFloat(h_animSpeed, reloadSpearSpeed);
			if(spearTimer > reloadTimeSpear)
			{
				spear.gameObject.transform.GetChild(0).gameObject.SetActive(true);
				isreloading = false;
				anim.SetBool(h_reload, false);
				startReloadingEffectObj.SetActive(false);
				reloadedEffectObj.SetActive(true);
				spearTimer = 0f;
			}
			
			if (foronce)
			{
				StartCoroutine(reloadtime());
				foronce = false;
				once = true;
			}
			
			if (GameOverScript.gameOver)
			{
				anim.SetFloat(h_takepos,0);
				bowScriptref.changeTakePos(0f);
				
                if (GameOverScript.win)
				{
                    anim.SetBool(h_won, true);
                    bowScriptref.changeDuckVariable(true);
				}
				else
                {
                    anim.SetBool(h_lost, true);
                    bowScriptref.changeDuckVariable(true);
                }
                return;
			}
			
		}
		#endregion
		#region THROW ARROW
		else if(currentBaseState.nameHash == takeposState3)
		{
			// Spear throw: arms stopReload for the next spear reload's sound, hides fire and turns
			// spine rotation off; fire marks reloading and arms foronce, otherwise takepos is
			// lowered.
			stopReload = true;
			HUD.fire.hidden = true;
			isinidlestate = false;
			ShooterGameCamera.idle_state = false;
			rotateSpineRef.enabled = false;
			if (dievar == true)
			{
            bowScriptref.changeDuckVariable(true);
				anim.SetBool(h_died,true);
			}	

			if (GameOverScript.gameOver)
			{
				
                if (GameOverScript.win)
				{
                    anim.SetBool(h_won, true);
                    bowScriptref.changeDuckVariable(true);
				}
				else
                {
                    anim.SetBool(h_lost, true);
                    bowScriptref.changeDuckVariable(true);
                }
            }

			if(!fire)
			{
				anim.SetFloat(h_takepos, 0);
                bowScriptref.changeTakePos(0f);
			}
			

			if (fire)
            {
				foronce = true;
				HUD.fire.hidden = true;
				isreloading = true;
            }
        }
        #endregion
        #region CHANGE WEAPON IN DUCK State
        else if (currentBaseState.nameHash == swdState)
        {
            // Weapon switch while ducked: death takes precedence over game over, and sw is lowered
            // so the switch plays once.
            isinidlestate = false;
            ShooterGameCamera.idle_state = false;
            if (anim.GetBool(h_sniper))
            {
                anim.SetFloat(h_changepos, 0f);
            }
            else
            {
                anim.SetFloat(h_changepos, 1f);
            }

            if (dievar == true)
                {
                bowScriptref.changeDuckVariable(true);
                    anim.SetBool(h_died, true);
                }
                else if (GameOverScript.gameOver)
                {
                    if (GameOverScript.win)
                    {
                    anim.SetBool(h_won, true);
                    bowScriptref.changeDuckVariable(true);
					}
					else
                    {
                    anim.SetBool(h_lost, true);
                    bowScriptref.changeDuckVariable(true);
                }
                }
                
			
            HUD.fire.hidden = true;
            anim.SetBool(h_sw, false);
        }
        #endregion
        else if (currentBaseState.nameHash == duckState)
        {
            // HUD.stateInfo is 1 here and 0 in the standing branches; catapultDuck clears on the
            // first duck frame.
            HUD.stateInfo = 1;
            newDuck = true;
            catapultDuck = false;

            // While once is set and the sniper parameter is raised, the quiver and belt are hidden
            // and once is cleared.
            if (once && anim.GetBool(h_sniper))
            {
                quiverBack.gameObject.SetActive(false);
				if(!SceneLoader.isLowerEndDevice)
					playerBelt.gameObject.SetActive(false);
                once = false;
            }
            
            // Death is checked before a win, and neither applies during a grenade throw.
            if (dievar == true && !grenadebaba)
            {
                bowScriptref.changeDuckVariable(true);
                anim.SetBool(h_died, true);
            }
			else if (GameOverScript.win && !grenadebaba)
			
			{
                anim.SetBool(h_won, true);
                bowScriptref.changeDuckVariable(true);
			}
			
                // Example: after 20 s in the duck with the game running, mission_start is invoked
                // 0.5 s later and the counter restarts.
                time_for_duck_sound += Time.deltaTime;
			
                if (time_for_duck_sound > 20f && !GameOverScript.gameOver)
                {
                    time_for_duck_sound = 0;
					
                    Invoke("mission_start", 0.5f);
                }
                // Yaw follows the camera's horizontal angle on every duck frame, with pitch
                // zeroed.
                Vector3 camRots = transform.eulerAngles;
		
                camRots.x = 0f;
				if(notanymore)
                {
                    notanymore=false;
					
					camRots.y = ShooterGameCamera.tangleH;

                }
				camRots.y = ShooterGameCamera.tangleH;
		
                transform.eulerAngles = camRots;
			
			
            if (grenadebaba && HUD.doneComplete)
			{
                
                grenadebaba = false;
				HUD.doneComplete = false;
                HUD.fire.position += Vector3.right *5000f;
				HUD.duck.position += Vector3.right *5000f;
				HUD.zoom.position +=Vector3.right *5000f;
				HUD.attack.position += Vector3.right *5000f;
				HUD.moveleft.position += Vector3.right *5000f;
				HUD.moveright.position += Vector3.right *5000f;
			}
			
			moved_dist=0;
			// Records that the character ducked, so a move started from here ends ducked again.
			makehide = true;
			bowScriptref.changeReloadingStatus(false);
            reload = false;

            // Until a stand-up request arrives, duck hides, attack shows and ducked is set.
            if (!standingUp)
			{
				HUD.duck.hidden =true; 
				HUD.attack.hidden = false;
				ducked = true;

		}
			
            isinidlestate = true;
            ShooterGameCamera.idle_state = true;
            rotateSpineRef.enabled = false;
            // Reloading from the duck uses the same spent-arrow test as idle but leaves fire and
            // the in-hand arrow as they are.
            if (HUD.reloadenable)
            {
                if (arrowNo != 1 || upgradedArrows < quiverSizeStored - 8)
                {
                    anim.SetFloat(h_animSpeed, animSpeedPickArrow);
                    anim.SetBool(h_reload, true);
                    StartCoroutine(reloadtime());

                    HUD.reloadenable = false;
                    arrowNo = 1;
                    HUD.globalbullets = quiverSizeStored;
					upgradedArrows = quiverSizeStored - 8;
                }
			}
            if (!isrunning && !isreloading)
            {
                if (rocketbaba)
                {
					HUD.zoom.hidden = true;
                }
                else if (sniperbaba)
                {
                    HUD.zoom.hidden = true;
                    HUD.fire.hidden = false;
                }
                else
                {
                    HUD.zoom.hidden = false;
                    HUD.fire.hidden = false;
                }
                if (t != tmin)
                    HUD.moveleft.hidden = false;
                else
                    HUD.moveleft.hidden = true;
                if (t != tmax)
                    HUD.moveright.hidden = false;
                else
                    HUD.moveright.hidden = true;
            }

            if (HUD.isgrenade)
            {
				StartCoroutine(waiting());
            }

			if (is_hit && !HUD.isgrenade && !HUD.swenabled && !reload && !grenadebaba)
            {
                is_hit = false;
                
                int r = UnityEngine.Random.Range(0, 2);
            }

            // With the catapult in hand a stand request lowers duck and duckInReload, and also
            // reload when the duck interrupted a catapult reload.
            if (anim.GetBool(h_rocketinhand))
            {
                if (HUD.duckdisabled)
                {
                    if (duckedInReload)
                    {
                        anim.SetBool(h_duckInReload, false);
                        anim.SetBool(h_reload, false);
                        anim.SetBool(h_duck, false);
                    }
                    else
                    {
                        anim.SetBool(h_duck, false);
                        anim.SetBool(h_duckInReload, false);
                    }
                    HUD.duckdisabled = false;
                }
            }

            // Graphics of weapons on pards' hand
            if (rocketbaba)
            {
                anim.SetBool(h_rocketinhand, true);
                anim.SetFloat(h_weapon, 1f);
            }
            else
            {
                anim.SetBool(h_rocketinhand, false);
            }

            // These two blocks run in sequence, so the weapon parameter ends at 0.5 when
            // sniperbaba is set and at 0 otherwise.
            if (sniperbaba)
            {
                anim.SetBool(h_sniper, true);
                anim.SetFloat(h_weapon, 0.5f);
            }
            else
            {
                anim.SetBool(h_sniper, false);
                anim.SetFloat(h_weapon, 0);
            }

            //Switch weapon input from player in DUCK STATE when player is moving and ducking.
            if (HUD.swenabled || Input.GetKeyUp("z"))
            {
                anim.SetBool(h_sw, true);
                issw = true;
                HUD.swenabled = false;
                rotateSpineRef.ChangeAngle();
            }

            // Moving left from the duck marks something and seeds weights with 0 when the
            // direction parameter is above 0.6 or below 0.3, leaving it unchanged in between.
            if ((HUD.moveleftenabled || Input.GetKeyUp("a")) && t > tmin && dontrun == false)
            {
                direction = 1;
                move = true;
                t = t - 1;
                HUD.moveleftenabled = false;
                
                something = true;
                
                
                if (anim.GetFloat(h_direction) > 0.6f)
                {
                    weights = 0;
                   
                }
                else if (anim.GetFloat(h_direction) < 0.6f && anim.GetFloat(h_direction) > 0.4f)
                {
                    
                }
                else if (anim.GetFloat(h_direction) < 0.3f)
                {
                    
                    weights = 0f;
                }
            }
            else if (HUD.moverightenabled || Input.GetKeyUp("d"))
            {

                // Moving right marks nothing and seeds weights with 1 above 0.6, or 0.5 below 0.3.
                if (t < tmax && dontrun == false)
                {
                    direction = 2;
                    move = true;
                    t = t + 1;
                    HUD.moverightenabled = false;
                    nothing = true;
                    if (anim.GetFloat(h_direction) > 0.6f)
                    {
                        weights = 1f;
                        
                    }
                    else if (anim.GetFloat(h_direction) < 0.6f && anim.GetFloat(h_direction) > 0.4f)
                    {
                        
                    }
                    else if (anim.GetFloat(h_direction) < 0.3f)
                    {
                        
                        weights = 0.5f;
                    }
                }
            }

            // Mathf.Lerp clamps its factor to 0..1. Moving left, increment falls by 3 per second,
            // so weights approaches 0 and stops changing once increment goes negative; moving
            // right it rises and weights reaches 1 once increment hits 1, except while the
            // parameter sits between 0.4 and 0.6. With neither flag, increment resets to 0.5.
            if (something)
            {
                increment -= (Time.deltaTime*3f);
                weights = Mathf.Lerp(weights, 0, increment);
                anim.SetFloat(h_direction, weights);
            }
            else if (nothing)
            {
                if (anim.GetFloat(h_direction) < 0.6f && anim.GetFloat(h_direction) > 0.4f)
                {
                }
                else
                {
                    increment += (Time.deltaTime * 3f);
                    weights = Mathf.Lerp(weights, 1, increment);
                    anim.SetFloat(h_direction, weights);
                }
            }

            else
                increment = 0.5f;

            // Standing up (HUD or key h): standingUp keeps the remaining duck frames from hiding
            // the duck control, the duck timer resets, and the camera, bow and bow rotation leave
            // duck.
            if (HUD.duckdisabled || Input.GetKeyUp("h"))
            {
                standingUp = true;
                ducked = false;
                HUD.attack.hidden = true;
                HUD.duck.hidden = false;
                ShooterGameCamera.duck_state = false;
                time_for_duck_sound = 0;
                anim.SetFloat("duckanim", 0f);
                anim.SetBool(h_duck, false);
                bowScriptref.changeDuckVariable(false);
                bowRotRef.changeDuck(false);
                HUD.duckdisabled = false;
                playsounds2duck();
            }

            if (move)
            {
                runningStart();
                
                bowScriptref.changeRunningStatus(true);
            }
        }

        else if (currentBaseState.nameHash == duckrunState)
        {
            // DuckRun is the running state: each frame it steps toward way[t] at 12 units per
            // second while turning to face it, and on arrival snaps to it, stops running and faces
            // the camera angle again.
            is_hit = false;
            nothing = false;
            something = false;

            isinidlestate = false;
            ShooterGameCamera.idle_state = false;
            isinduckpos = false;
            // Footstep helpers are called every frame; each starts its clip only when it is not
            // playing.
            playsounds4foot();

            if (dievar == true)
            {
				bowScriptref.changeDuckVariable(true);
                anim.SetBool(h_died, true);
            }
			else if(won==true )
			{
                anim.SetBool(h_won, true);
                bowScriptref.changeDuckVariable(true);
            }
           
            playsounds1breath();
            playsounds1footstep();

            float dist = (way[t].transform.position - this.transform.position).magnitude;
            // Arrival within 0.09 units: direction eases toward 0 after a left move or 1 after a
            // right move, move and speed reset, and a run that began from a duck ducks again.
            if (dist < 0.09f)
            {
                if (direction == 1)
                {
                    float temp = Mathf.Lerp(anim.GetFloat(h_direction), 0, Time.deltaTime * 10f);
                    anim.SetFloat(h_direction, temp);
                }
                else if (direction == 2)
                {
                    float temp = Mathf.Lerp(anim.GetFloat(h_direction), 1, Time.deltaTime * 10f);
                    anim.SetFloat(h_direction, temp);
                }

                move = false;
                speed1 = 0;
                anim.SetFloat(h_speed, 1f);
                if (makehide)
                {
                    anim.SetFloat("duckanim", 1f);
                    anim.SetBool(h_duck, true);
                    bowScriptref.changeDuckVariable(true);
                    bowRotRef.changeDuck(true);
                }


                HUD.moveleftenabled = false;
                HUD.moverightenabled = false;
                anim.SetBool(h_running, false);
                bowScriptref.changeRunningStatus(false);
                ShooterGameCamera.run_state = false;
                footstepsound.Stop();
                // Snapping removes the small remaining gap so the character stands exactly on the
                // waypoint.
                this.transform.position = way[t].transform.position;
                Vector3 camRotd = transform.eulerAngles;
                camRotd.y = ShooterGameCamera.tangleH;
                transform.eulerAngles = camRotd;

            }

            else
            {
                moved_dist += (Time.deltaTime*3f);
                moved_dist = Mathf.Clamp(moved_dist, Time.deltaTime * 3f, Time.deltaTime * 12f);
                // Example: at 60 frames per second each frame covers 0.2 units, so a 3-unit gap
                // takes about 15 frames.
                this.transform.position = Vector3.MoveTowards(this.transform.position, way[t].transform.position, Time.deltaTime * 12f);


                Vector3 targetDir = way[t].transform.position - this.transform.position;

                Quaternion rop = Quaternion.LookRotation(targetDir);
                this.transform.rotation = Quaternion.Slerp(transform.rotation, rop, 10f * Time.deltaTime);



                // The speed parameter keeps rising for as long as the run lasts, starting from the
                // 0.08 set by runningStart.
                speed1 = speed1 + Time.deltaTime * 10f;
                anim.SetFloat(h_speed, speed1);
            }



        }
        else if (currentBaseState.nameHash == deadState)
        {
            // Dead: the reload ends, the reload arrows and every action control are hidden and all
            // hit parameters lowered, on each frame.
            anim.SetBool(h_reload, false);
            bowScriptref.changeReloadingStatus(false);
			reloadArrows.gameObject.SetActive(false);

            HUD.zoomenabled = false;
			HUD.fire.hidden = true;
			HUD.zoom.hidden = true;
			HUD.duck.hidden = true;
			HUD.attack.hidden = true;
			HUD.moveleft.hidden = true;
			HUD.moveright.hidden = true;
				
			anim.SetBool(h_hit, false);
			anim.SetBool(h_hit1, false);
			anim.SetBool(h_hit2, false);
			anim.SetBool(h_hit3, false);
			anim.SetBool(h_hitduck, false);
			anim.SetBool(h_hitduck2, false);	
		}
		else if(currentBaseState.nameHash == wonState || currentBaseState.nameHash == lostState)
		{
            // Won or lost: the result sound plays once with missionWin taken from the won
            // parameter, then the same clean-up as death runs each frame, plus the in-hand arrow
            // and both reload effects.
            if (oneTime && SettingsLanlerio.isSound)
            {
				MultipleSounds mS =   Camera.main.transform.parent.transform.Find("d_missionstart(Clone)").GetComponent<MultipleSounds>();
				mS.missionWin = anim.GetBool(h_won);
				mS.callsound(4);
                oneTime = false;
            }
			rotateSpineRef.enabled = false;
            
            anim.SetBool(h_reload, false);
            bowScriptref.changeReloadingStatus(false);
            arrow.gameObject.SetActive(false);
			reloadArrows.gameObject.SetActive(false);

            HUD.zoomenabled = false;
			HUD.fire.hidden = true;
			HUD.zoom.hidden = true;
			HUD.duck.hidden = true;
			HUD.attack.hidden = true;
			HUD.moveleft.hidden = true;
			HUD.moveright.hidden = true;
				
			anim.SetBool(h_hit, false);
			anim.SetBool(h_hit1, false);
			anim.SetBool(h_hit2, false);
			anim.SetBool(h_hit3, false);
			anim.SetBool(h_hitduck, false);
			anim.SetBool(h_hitduck2, false);
	
			startReloadingEffectObj.SetActive(false);
			reloadedEffectObj.SetActive(false);
			
		}	
		#region hit states
        // Each layer-2 hit reaction clears the hit parameters so it plays once, sets is_hit1
        // (cleared again in the empty state) and hitrecover, and records in counter a fire request
        // made during the hit; the two duck hits also clear the duck-hit parameters.
        if (layer2CurrentState.nameHash == hit)
        {
            is_hit1 = true;
            if (HUD.fireenabled)
            {
                counter = true;
            }
            anim.SetBool(h_hit, false);
            anim.SetBool(h_hit1, false);
            anim.SetBool(h_hit2, false);
            anim.SetBool(h_hit3, false);
            hitrecover = true;
        }
        else if (layer2CurrentState.nameHash == hit1)
        {
            is_hit1 = true;
            if (HUD.fireenabled)
            {
                counter = true;
            }

            anim.SetBool(h_hit, false);
            anim.SetBool(h_hit1, false);
            anim.SetBool(h_hit2, false);
            anim.SetBool(h_hit3, false);
            hitrecover = true;
        }
        else if (layer2CurrentState.nameHash == hit2)
        {
            is_hit1 = true;
            if (HUD.fireenabled)
            {
                counter = true;
            }
            anim.SetBool(h_hit, false);
            anim.SetBool(h_hit1, false);
            anim.SetBool(h_hit2, false);
            anim.SetBool(h_hit3, false);
            hitrecover = true;
        }
        else if (layer2CurrentState.nameHash == hit3)
        {
            is_hit1 = true;
            if (HUD.fireenabled)
            {
                counter = true;
            }
            anim.SetBool(h_hit, false);
            anim.SetBool(h_hit1, false);
            anim.SetBool(h_hit2, false);
            anim.SetBool(h_hit3, false);
            hitrecover = true;
        }
        else if (layer2CurrentState.nameHash == hitduck)
        {
            is_hit1 = true;
            if (HUD.fireenabled)
            {
                counter = true;
            }

            anim.SetBool(h_hit, false);
            anim.SetBool(h_hit1, false);
            anim.SetBool(h_hit2, false);
            anim.SetBool(h_hit3, false);
            anim.SetBool(h_hitduck, false);
            anim.SetBool(h_hitduck2, false);
            hitrecover = true;

        }
        else if (layer2CurrentState.nameHash == hitduck2)
        {
            is_hit1 = true;
            if (HUD.fireenabled)
            {
                counter = true;
            }

            anim.SetBool(h_hit, false);
            anim.SetBool(h_hit1, false);
            anim.SetBool(h_hit2, false);
            anim.SetBool(h_hit3, false);
            anim.SetBool(h_hitduck, false);
            anim.SetBool(h_hitduck2, false);

            hitrecover = true;

        }
        #endregion
    }
    #endregion
	
	#region play neccessary sounds
    /// <summary>
    /// Starts the breathing clip only if it is not already playing, so calling it on every running
    /// frame keeps one continuous play.
    /// </summary>
    void playsounds1breath()
    {
        if (soundbreath.isPlaying == false)
        {
            soundbreath.Play();
        }
    }
    void playsounds1footstep()
    {

        if (footstepsound.isPlaying == false)
        {
            footstepsound.Play();
        }
    }
    /// <summary>
    /// Plays the duck sound only when it is not already playing and sound is enabled.
    /// </summary>
    void playsounds2duck()
    {
        if (duckSound[0].isPlaying == false)
        {
            if (SettingsLanlerio.isSound)
                duckSound[0].Play();
        }
    }
    /// <summary>
    /// Plays the duck sound, waits 0.4 s and plays it again if the first has finished; nothing
    /// happens when sound is off.
    /// </summary>
    IEnumerator playsounds3switchweapon()
    { 
        if (SettingsLanlerio.isSound)
        {
            if (duckSound[0].isPlaying == false)
            {
                duckSound[0].Play();
            }
            yield return new WaitForSeconds(0.4f);
            if (duckSound[0].isPlaying == false)
            {
                duckSound[0].Play();
            }
        }



    }
    void playsounds4reload()
    {
    }

    /// <summary>
    /// Starts footsteps only when they are not playing and sound is enabled.
    /// </summary>
    void playsounds4foot()
    {
        if (footstepsound.isPlaying == false)
        {
            if (SettingsLanlerio.isSound)
                footstepsound.Play();
        }
    }
    #endregion
    
	/// <summary>
	/// Swaps the reloading effect for the reloaded one, plays the reload sound and shows the reload
	/// arrows.
	/// </summary>
	public void showReloadArrows(int i)
	{
		startReloadingEffectObj.SetActive(false);
		reloadedEffectObj.SetActive(true);
				reloadSoundSource.Play();
				reloadArrows.gameObject.SetActive(true);
			}
	
	/// <summary>
	/// Completes a bow reload: the in-hand arrow returns, the reload arrows hide, the back arrows
	/// reappear, the HUD count and surplus refill, and reload drops with animSpeed set for putting
	/// the arrow back.
	/// </summary>
	public void getArrow()
	{
		
		reloadedEffectObj.SetActive(false);
		arrow.gameObject.SetActive(true);
		reloadArrows.gameObject.SetActive(false);
		
		for(int i = 1;i < quiverSize + 1 ;i++)
		{
			if(arrowBack[i - 1]!=null)
				arrowBack[i - 1].gameObject.SetActive(true);
		}
		
		
		HUD.globalbullets = quiverSizeStored;
		upgradedArrows = quiverSizeStored - 8;
		HUD.instance.UpdateArrowAvailable();
		anim.SetBool(h_reload, false);
		anim.SetFloat(h_animSpeed, animSpeedPutArrow);
		// The bow and camera leave duck only if the character is not ducking and layer 2 is not in
		// put_Arrow_1; layer2CurrentState is the copy taken by the last Update.
		if(!anim.GetBool(h_duck) && layer2CurrentState.nameHash != put_Arrow1){
			ShooterGameCamera.duck_state = false;
			bowScriptref.changeDuckVariable(false);
		}
	}
	
	/// <summary>
	/// Waits 0.8 s, then sets the bow's duck flag to whether the base layer, as last read by
	/// Update, is in the duck state.
	/// </summary>
	IEnumerator waitforbow()
	{
		yield return new WaitForSeconds(0.8f);
		if (currentBaseState.nameHash == duckState)
			bowScriptref.changeDuckVariable(true);
		else
			bowScriptref.changeDuckVariable(false);
	}
	
	/// <summary>
	/// Refills the back quiver in two steps 0.4 s apart: first the back arrows return and the
	/// reload arrows hide, then the in-hand arrow shows and the bow and camera stand.
	/// </summary>
	IEnumerator waitForReload()
	{
        yield return new WaitForSeconds(0.4f);
        for (int i = 1; i < quiverSize + 1; i++)
        {
            arrowBack[i - 1].gameObject.SetActive(true);
        }
        reloadArrows.gameObject.SetActive(false);

        yield return new WaitForSeconds(0.4f);

        arrow.gameObject.SetActive(true);
        bowScriptref.changeDuckVariable(false);
        ShooterGameCamera.duck_state = false;
	}
	
	/// <summary>
	/// Starts a reload: hides fire, the move controls and the in-hand arrow at once, then after 0.2
	/// s raises reload at the pick-arrow speed (only when neither rocketinhand nor sniper is
	/// raised), puts the bow in duck, resets arrowNo and HUD.globalbullets and clears reloadvar.
	/// </summary>
	IEnumerator reloadtime()
	{
		
        HUD.fire.hidden = true;

        if (HUD.moveleft.hidden == false)
            HUD.moveleft.hidden = true;

        if (HUD.moveright.hidden == false)
            HUD.moveleft.hidden = true;

        arrow.gameObject.SetActive(false);
		
		
		yield return new WaitForSeconds(0.2f);

        if (anim.GetBool(h_rocketinhand) == false && anim.GetBool(h_sniper) == false)
        {
            anim.SetFloat(h_animSpeed, animSpeedPickArrow);
            anim.SetBool(h_reload, true);
            HUD.duck.hidden = false;
        }
        bowScriptref.changeDuckVariable(true);

        arrowNo = 1;
        HUD.globalbullets = quiverSizeStored;
        reloadvar = false;
		// once makes only the first reloadtime after it was set start the HUD reload animation
		// and, without the catapult in hand, the start effect; overlapping coroutines started
		// later skip this.
		if(once)
		{
			HUD.instance.StartReloadAnim();
			if(!anim.GetBool(h_rocketinhand))
				startReloadingEffectObj.SetActive(true);
		}
		once = false;
	}
	
	/// <summary>
	/// After 0.2 s brings the animator, the bow and the bow rotation out of duck.
	/// </summary>
	IEnumerator begin_with_duck()
	{
		yield return new WaitForSeconds(0.2f);
		anim.SetBool(h_duck, false);
		bowScriptref.changeDuckVariable(false);
		bowRotRef.changeDuck(false);
	
	}
	
	/// <summary>
	/// Invoked 1.5 s after a spear reload's sound to hide the reloaded effect.
	/// </summary>
	void stopReloading()
	{
		reloadedEffectObj.SetActive(false);
	}
	
	/// <summary>
	/// Turns spine rotation back on.
	/// </summary>
	void enable()
	{
		rotateSpineRef.enabled = true;
	}
	
	/// <summary>
	/// Rebuilds the waypoint list as Start does and snaps the character to way[t] facing the camera
	/// angle; call it after t or the waypoint parent changes.
	/// </summary>
	public void setPosition()
	{
		if(GlobalScript.isTwoMain)
		{	
			length = GameObject.Find("player_posEnemy").transform.childCount;
			way = new GameObject[length];
		
			for(int i= 0;i<length;i++)
			{	
				way[i] = GameObject.Find("player_posEnemy").transform.Find("w"+(i+1)).gameObject;
			}
			play = GameObject.Find("player_posEnemy").GetComponent<playertype>();
			
			gameObject.transform.position = way[t].transform.position;
		}
		else
		{
			length = GameObject.Find("player_pos").transform.childCount;
			way = new GameObject[length];
		
			for(int i= 0;i<length;i++)
			{	
				way[i] = GameObject.Find("player_pos").transform.Find("w"+(i+1)).gameObject;
			}
			play = GameObject.Find("player_pos").GetComponent<playertype>();
			
			gameObject.transform.position = way[t].transform.position;
		}
		
		Vector3 rotCar = transform.eulerAngles;
		rotCar.x = 0f;
		rotCar.y = ShooterGameCamera.tangleH;
	
		transform.eulerAngles = rotCar;
	}

	float vertical = 0;
    float speed = 0;

	/// <summary>
	/// Round counter for the enemy-accuracy thresholds in Update; the initializer is 1, but Start
	/// sets it to 0 before the first Update.
	/// </summary>
	int adjustHits=1;
	/// <summary>
	/// Maps the player's hit ratio to an upper bound for the main bot's random accuracy: up to 0.5
	/// gives 0.8, up to 0.6 gives 0.65, up to 0.7 gives 0.5, under 0.85 gives 0.1, and 0.85 or more
	/// gives 0. Example: 0.65 yields Random.Range(0, 0.5); a NaN ratio matches no branch and leaves
	/// 0.
	/// </summary>
	void setAccuracy(float acc)
	{
		float accu=0f;
		if(acc <= 0.5f)
		{
			accu=UnityEngine.Random.Range(0f,0.8f);
		}
		else if(acc <= 0.6f && acc > 0.5f)
		{
			accu=UnityEngine.Random.Range(0f,0.65f);
		}
		else if(acc <= 0.7f && acc > 0.6f)
		{
			accu=UnityEngine.Random.Range(0f,0.5f);
		}
		else if(acc < 0.85f && acc > 0.7f)
		{
			accu=UnityEngine.Random.Range(0f,0.1f);
		}
		else if(acc >= 0.85f)
		{
			accu=0f;
		}
		enemygunsconfigMainBot.Accuracy = accu;
	}
	
	
	/// <summary>
	/// After 0.6 s shows the reload arrows.
	/// </summary>
	IEnumerator waiting()
	{
		yield return new WaitForSeconds(0.6f);
		reloadArrows.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// After 0.5 s raises the bow's takepos again.
	/// </summary>
	IEnumerator waitingBow()
	{
		yield return new WaitForSeconds(0.5f);
		bowScriptref.changeTakePos(1f);
	}
	
	/// <summary>
	/// Sets showdot back 1.25 s after this coroutine started.
	/// </summary>
	IEnumerator waitForDot()
	{
		yield return new WaitForSeconds(1.25f);
		showdot = true;
	}
	
	/// <summary>
	/// Plays sound 3 on the MultipleSounds of d_missionstart(Clone) under the main camera's parent,
	/// except for a multiplayer enemy; Camera.main must exist or the lookup throws.
	/// </summary>
	void mission_start()
	{
		if(!GlobalScript.ismultiplayerEnemy){
			MultipleSounds mS = Camera.main.transform.parent.transform.Find("d_missionstart(Clone)").GetComponent<MultipleSounds>();			
			mS.callsound(3);
		}
	}
	
	/// <summary>
	/// Begins a run toward way[t]: running raised, aim dropped, every action control hidden,
	/// footsteps started and a first step taken at 5 units per second with the speed parameter at
	/// 0.08; callers invoke it on every frame while move is set.
	/// </summary>
	void runningStart()
	{
		anim.SetBool(h_running, true);
        bowScriptref.changeRunningStatus(true);
        anim.SetFloat(h_takepos, 0);
        bowScriptref.changeTakePos(0f);
        HUD.zoomenabled = false;
        HUD.fire.hidden = true;
        HUD.zoom.hidden = true;
        HUD.moveleft.hidden = true;
        HUD.moveright.hidden = true;
        HUD.duck.hidden = true;
        HUD.attack.hidden = true;
        playsounds4foot();
        ShooterGameCamera.run_state = true;

        this.transform.position = Vector3.MoveTowards(this.transform.position, way[t].transform.position, Time.deltaTime * 5f);

        anim.SetFloat(h_speed, 0.08f);


        Vector3 targetDir;

        // Slerp by 10 × deltaTime turns a fraction of the remaining angle each frame; at 50 frames
        // per second that is 20%.
        targetDir = way[t].transform.position - this.transform.position;
        Quaternion targetRotation = Quaternion.LookRotation(targetDir);
        this.transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, 10f * Time.deltaTime);
	}
}
