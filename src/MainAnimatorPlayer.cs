/*
 * Drives the player character each frame by reading which Animator state is active on the base
 * layer and on Layer2, then answering with Animator parameters, matching calls on the bow scripts,
 * HUD button visibility and camera flags. Its main data is a large set of static flags such as
 * fire, reloadvar, dievar, won, t, tmin and tmax, which other scripts like HUD read and set, so
 * input reaches this class through those fields and not through method calls. OnEnable must run
 * before Start, because it assigns anim, which Start uses. Start builds the waypoint array way and
 * places the player on way[t]. A move request changes t within tmin..tmax and sets move.
 * runningStart then runs each frame until the DuckRun branch brings the player within 0.09 of the
 * new waypoint.
 */
using UnityEngine;
using System.Collections;
[RequireComponent(typeof(Animator))]
[RequireComponent(typeof(Rigidbody))]
public class MainAnimatorPlayer : MonoBehaviour {
	public GameObject archerRef;
	/// <summary>
	/// Start overwrites any value set here with the BowAnimScript found on archerRef, and every
	/// state branch mirrors its Animator changes onto it.
	/// </summary>
	public BowAnimScript bowScriptref;
	public BowRotationChange bowRotRef;
	public Transform rightHandObj;
	/// <summary>
	/// Arrow held on the bow: turned on while the ShowArrow state plays and off in TakePos.
	/// </summary>
	public Transform arrow;
	private bool DisableFiring = false;
	private bool bababoolean;
	private bool beboboolean;
	[System.NonSerialized]
	public float lookWeight;
	private float time1=0.0f;

	private int swCount;
	private int count2 = 0;
	private int count;
	[System.NonSerialized]
	public Transform enemy;
	/// <summary>
	/// Reset to 1 when a reload ends and the quiver is refilled in the Layer2.emptystate branch.
	/// </summary>
	public int arrowNo=1;
	public bool useCurves;
	private float nil=0.0f;
	public float animSpeed = 1.5f;
	public float lookSmoother = 3f;

	private Animator anim;
	private AnimatorStateInfo currentBaseState;
	private AnimatorStateInfo nextState;

	private AnimatorStateInfo layer2CurrentState;

	private CapsuleCollider col;
	/// <summary>
	/// Bounds for the waypoint index t: moving left stops at tmin, moving right at tmax, and the
	/// matching move button is hidden while t sits on that bound.
	/// </summary>
	public static int tmax;
	public static int tmin;



	/// <summary>
	/// The eight quiver arrows on the spine, looked up by path in OnEnable and all reactivated
	/// after each reload.
	/// </summary>
	public  Transform[] arrowBack;
	private bool reloadCamChange=false;
	private int count_hide;

	/// <summary>
	/// Parameter hashes are computed once here, so the many per-frame SetBool/SetFloat calls do not
	/// hash strings again.
	/// </summary>
	private int h_takepos = Animator.StringToHash("takepos");

	private int h_running = Animator.StringToHash("running");

	private int h_rocketinhand = Animator.StringToHash("rocketinhand");


	private int h_duck = Animator.StringToHash("duck");

	private int h_sniper = Animator.StringToHash("sniper");
	private int h_sw = Animator.StringToHash("sw");
	private int h_reload = Animator.StringToHash("reload");
	private int h_died = Animator.StringToHash("died");

	private int h_won = Animator.StringToHash("won");
	private int h_changepos = Animator.StringToHash("changepos");

	private int h_hit = Animator.StringToHash("hit");
	private int h_hit1 = Animator.StringToHash("hit1");

	private int h_hit2 = Animator.StringToHash("hit2");

	private int h_hit3 = Animator.StringToHash("hit3");
	private int h_speed = Animator.StringToHash("speed");
	private int h_hitduck = Animator.StringToHash("hitduck");
	private int h_hitduck2 = Animator.StringToHash("hitduck2");
	private int h_reloadcomplete = Animator.StringToHash("reloadcomplete");

	private int h_direction = Animator.StringToHash("direction");
	private int h_grenade = Animator.StringToHash("grenade");

	/// <summary>
	/// Static, so one value is shared by every instance and by other scripts. It also survives a
	/// scene reload, which is why Start and OnEnable reset most of these flags.
	/// </summary>
	public static bool fire;
	public static bool rocketbaba;
	public static bool grenadebaba;
	public static bool sniperbaba;
	public static bool reloadvar;
	public static bool dievar;
	public static bool won;
	public static bool alive;
	public static bool isinidlestate;
	public static bool isrunning;
	public static bool isinduckpos;
	public static bool reload;
	public static bool reloaded;
	public static bool dontrun;
	public static bool issw;
	public static bool isinshowstate;
	public  static int gun;
	private bool notanymore;

	private playertype play;


	private float speed1 = 0f;

	public AudioSource shootSound;
	public AudioSource getArrowSound;
	public AudioClip ducksound1;
	public AudioClip duckswipesound1;
	public AudioClip switchweaponsound1;

	/// <summary>
	/// Reset in the Idle, RocketLauncher and Duck branches and increased in DuckRun while the
	/// player moves.
	/// </summary>
	private float moved_dist=0f;
	private float increment=0f;

	/// <summary>
	/// Set when t changes. While true, the active state branch calls runningStart every frame. It
	/// is cleared only on arrival in the DuckRun branch.
	/// </summary>
	public bool move;
	/// <summary>
	/// something is set when leaving Duck to the left and nothing when leaving to the right. They
	/// pick the direction the Duck branch blends the direction parameter toward, and DuckRun clears
	/// both.
	/// </summary>
	public bool something;
	public  bool nothing;

	private bool ikActive = false;

	public GameObject[] way;
	/// <summary>
	/// Index into way of the current target waypoint; static so HUD-side code can compare it with
	/// tmin and tmax.
	/// </summary>
	public static int t;
	private int i;
	public AudioSource bowDraw;
	public AudioSource[] duckSound;
	public AudioSource soundbreath;
	public AudioSource footstepsound;
	public AudioSource reloadsound;
	private float speed = 0f;
	private float vertical = 0f;
	public static bool Game_Pause = false;
	public static bool mute_Audio = false;



	public CapsuleCollider colliders;

	/// <summary>
	/// True when a move starts from Duck, so on arrival DuckRun puts the player back into duck;
	/// Idle and RocketLauncher clear it.
	/// </summary>
	private bool makehide = false;
	public bool extremeleft = false;
	private float timer_peep_duck;
	private float timer_peepleft_stand;

	private float timer_peepright_stand;

	/// <summary>
	/// Seconds spent in Duck. After 20 s mission_start is invoked and the count restarts. Standing
	/// up sets it back to 0.
	/// </summary>
	private float time_for_duck_sound;

	private int state = 0;

	public bool is_hit;
	/// <summary>
	/// Remembers that firing was enabled when a hit reaction began, so the emptystate branch can
	/// turn HUD.fireenabled back on once the reaction is over.
	/// </summary>
	private bool counter = false;
	public static bool is_hit1;
	private bool duckorrun;
	/// <summary>
	/// True from the start of a reload until Layer2 returns to emptystate. It stops a second reload
	/// from starting and keeps HUD buttons from being shown meanwhile.
	/// </summary>
	private bool isreloading=false;
	public static bool reloadcomplete;
	private int length;
	/// <summary>
	/// 0 for no move, 1 for left, 2 for right; set in the Duck branch and used by DuckRun on
	/// arrival to ease the direction parameter toward 0 or 1.
	/// </summary>
	private int direction;
	/// <summary>
	/// Target value for the direction parameter while leaving Duck, chosen from its current value
	/// and then blended in the something/nothing block.
	/// </summary>
	private float weights;


	private GameObject grenade;



	/// <summary>
	/// Resets the shared flags, picks the starting waypoint, builds way from the waypoint parent's
	/// children and snaps the player onto way[t].
	/// </summary>
	void Start () {
		bowScriptref= archerRef.GetComponent<BowAnimScript>();
		fire = false;
		rocketbaba = false;
		grenadebaba = false;
		sniperbaba = false;
		reloadvar = false;
		dievar = false;
		won = false;
		isinidlestate = false;
		isrunning= false;
		isinduckpos = false;
		reload = false;
		reloaded = false;
		dontrun = false;
		issw =false;
		time_for_duck_sound = 0f;
		direction = 0;
		reloadcomplete = true;
		// extremeleft starts the player at the left bound tmin, otherwise at tmax; t must then be
		// a valid index into way.
		if(extremeleft)t = tmin;
		else
			t = tmax;
		// Two waypoint sets exist; GlobalScript.isTwoMain selects the children of player_posEnemy
		// instead of player_pos.
		if(GlobalScript.isTwoMain)
		{
			length = GameObject.Find("player_posEnemy").transform.childCount;
			way = new GameObject[length];
			for (int a = 0; a < length; a++)                                             
			{
				// Children must be named w1..wN with N equal to the child count. For 5 children,
				// w1..w5 go into way[0]..way[4], so t must lie in 0..4.
				way [a] = GameObject.Find("player_posEnemy").transform.Find("w"+(a+1)).gameObject;
			}
			play = GameObject.Find ("player_posEnemy").GetComponent<playertype> ();
			transform.position = way [t].transform.position;
		}
		else
		{
			length = GameObject.Find("player_pos").transform.childCount;
			way = new GameObject[length];
			for (int a = 0; a < length; a++)
			{
				way [a] = GameObject.Find("player_pos").transform.Find("w"+(a+1)).gameObject;
			}
			play = GameObject.Find ("player_pos").GetComponent<playertype> ();
			transform.position = way [t].transform.position;
		}
		notanymore = true;
		dontrun = false;
		reload = false;
		alive = true;
		reloaded = true;
		vertical = 0f;
		speed = 0f;
		// Every TreeAnimation billboards toward a point 1 unit above the current waypoint; the
		// same call repeats each time t changes.
		TreeAnimation[] trees= (TreeAnimation[])FindObjectsOfType(typeof(TreeAnimation));
		for(int i=0;i<trees.Length;i++)

			trees[i].billboard(way[t].transform.position+ new Vector3(0f,1f,0f));
		// With a two-layer controller, layer 1 gets full weight so its Reload and hit states play
		// at full strength.
		if(anim.layerCount==2)
			anim.SetLayerWeight(1,1f);
	}

	/// <summary>
	/// Runs on every enable, before Start on the first one. It fills the quiver, adds three new
	/// AudioSource components each time it runs, assigns anim and resets the same shared flags as
	/// Start.
	/// </summary>
	void OnEnable()
	{ 
		arrowBack=new Transform[8];
		for(int a=1;a<9;a++)
		{
			// "Arrow0" plus a gives Arrow01 through Arrow08, so the quiver must hold exactly these
			// eight children under this bone path.
			arrowBack[a-1]=GameObject.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Neck/Quiver/Arrow0".ToString()+a.ToString()).transform;
			
			arrowBack[a-1].gameObject.SetActive(true);

			Debug.Log("Quiver filled");
		}

		duckSound = new AudioSource[3];
		for(int i=0;i<3;i++)
		{
			duckSound[i]=gameObject.AddComponent<AudioSource>();
			duckSound[i].rolloffMode=AudioRolloffMode.Linear;
		}
		// Index 0 is the swipe clip used by both duck and weapon-switch sounds, 1 the duck clip, 2
		// the switch clip.
		duckSound[0].clip=duckswipesound1;
		duckSound[1].clip=ducksound1;
		duckSound[2].clip=switchweaponsound1;

		anim = GetComponent<Animator>();
		anim.SetBool(h_died, false);
		anim.SetFloat(h_changepos, 1f);
		fire = false;
		reloadvar = false;
		dievar = false;
		won = false;
		isinidlestate = false;
		isrunning= false;
		isinduckpos = false;
		reload = false;
		reloaded = false;
		dontrun = false;
		issw =false;
		time_for_duck_sound = 0f;
		direction = 0;
		reloadcomplete = true;
		notanymore = true;
		dontrun = false;
		reload = false;
		alive = true;
		reloaded = true;
		vertical = 0f;
		speed = 0f;
		anim = GetComponent<Animator>();
		TreeAnimation[] trees= (TreeAnimation[])FindObjectsOfType(typeof(TreeAnimation));
		// On the first enable Start has not yet filled way, so this guard can skip billboarding,
		// which Start then performs.
		if(way!=null && t>=0 && t<way.Length && way[t]!=null)
		for(int i=0;i<trees.Length;i++)
			
			trees[i].billboard(way[t].transform.position+ new Vector3(0f,1f,0f));
		if(anim.layerCount==2)
			anim.SetLayerWeight(1,1f);
	}
	
	
	/// <summary>
	/// Reads the base-layer and Layer2 state once, then runs three chains: Layer2 bookkeeping, one
	/// base-layer state branch, and Layer2 hit clearing. Any branch that sees
	/// GameOverScript.gameOver returns early, which skips everything after it this frame, including
	/// the hit clearing.
	/// </summary>
	void Update () {


		currentBaseState = anim.GetCurrentAnimatorStateInfo (0);
		nextState = anim.GetNextAnimatorStateInfo (1);
		if(anim.layerCount == 2)
			layer2CurrentState = anim.GetCurrentAnimatorStateInfo (1);
		isrunning = anim.GetBool(h_running);
		if (alive) {
			if(!anim.GetBool(h_died))
			anim.SetBool(h_died, false);
		}
		// Layer2 is idle again. This closes a reload or hit: it restores firing if counter was
		// set, hands the camera and spine rotation back, and refills the quiver once.
		if (layer2CurrentState.nameHash== anyState) {
			reloadcomplete=true;
			is_hit1 =false;
			if(counter)
			{
				HUD.fireenabled=true;
				counter=false;
			}
			if(reloadCamChange)
			{
				ShooterGameCamera.duck_state=false;
				transform.GetComponent<rotatespine>().enabled=true;
				Debug.Log("reloadCamChange");
				reloadCamChange=false;
			}
			reload =false;
			// count2 is set to 1 by the Layer2.Reload branch, so the quiver refill and arrowNo
			// reset happen once per reload.
			if(count2==1)
			{
				for(int a=1;a<9;a++)
				{
					arrowBack[a-1].gameObject.SetActive(true);	
				}
				
				
				arrowNo=1;
				count2=0;
			}
			isreloading=false;
			if(reloaded)
			{
				reloaded=false;
			}
			if(grenadebaba)
			{
				isinidlestate =false;
				HUD.fire.hidden=true;
			}
			anim.SetBool(h_reloadcomplete,true);
		}
		else if (layer2CurrentState.nameHash == anyState2) {
			if(grenadebaba)
			{
				HUD.fire.hidden=true;
				
			}
			if(reloadCamChange)
			{
				ShooterGameCamera.duck_state=false;
				transform.GetComponent<rotatespine>().enabled=true;
				
				reloadCamChange=false;
			}
			reloadcomplete=false;
			anim.SetBool(h_reloadcomplete,true);
			Debug.Log("reloadComplete");
		}
		else if (layer2CurrentState.nameHash == reloadState) {
			if(GameOverScript.gameOver)
			{
				anim.SetFloat(h_takepos, 0f);
				bowScriptref.changeTakePos (0f);
				if(won)
				{
					anim.SetBool(h_won, true);
					bowScriptref.changeDuckVariable(true);
				}
				return;
			}
			if(dievar){
				anim.SetBool(h_died, true);
			}
			reloadCamChange=true;
			ShooterGameCamera.duck_state=true;
			count2=1;
			isreloading=true;
			HUD.fireenabled=false;
			anim.SetBool(h_hit, false);
			anim.SetBool(h_hit1, false);
			anim.SetBool(h_hit2, false);
			anim.SetBool(h_hit3, false);
			anim.SetBool(h_hitduck, false);
			anim.SetBool(h_hitduck2, false);
			is_hit=false;
			HUD.fire.hidden=true;
			isinidlestate =false;
			// With tmin 0, tmax 3 and t 0, the left button is hidden and the right one shown.
			if(t!= tmin)HUD.moveleft.hidden=false;
			else HUD.moveleft.hidden=true;
			if(t!= tmax)HUD.moveright.hidden=false;
			else HUD.moveright.hidden=true;
			anim.SetFloat(h_takepos, 0f);
			bowScriptref.changeTakePos(0f);
			playsounds4reload ();
			anim.SetBool(h_reload, false);
			bowScriptref.changeReloadingStatus (false);
			
			Debug.Log("reload false");
			
			reloadcomplete=false;
			// A move request or a run already in progress during the reload keeps reloadcomplete
			// false; a left request wins over a right one in the same frame.
			if(HUD.moveleftenabled || HUD.moverightenabled || anim.GetBool(h_running))
			{
				reloadcomplete=false;
				if(HUD.moveleftenabled && t>tmin)
				{
					t --;
					move = true;
					HUD.moveleftenabled = false;
					
					TreeAnimation[] trees= (TreeAnimation[])FindObjectsOfType(typeof(TreeAnimation));
					for(int i=0;i<trees.Length;i++)
						
						trees[i].billboard(way[t].transform.position+ new Vector3(0f,1f,0f));
				}
				else
					
					if(HUD.moverightenabled && t < tmax)
				{
					t ++;
					move = true;
					HUD.moverightenabled = false;
					TreeAnimation[] trees= (TreeAnimation[])FindObjectsOfType(typeof(TreeAnimation));
					for(int i=0;i<trees.Length;i++)
						
						trees[i].billboard(way[t].transform.position+ new Vector3(0f,1f,0f));
					
				}
				anim.SetBool(h_reloadcomplete,false);
				Debug.Log("reloadComplete false");
			}
			if(move)
			{
				runningStart();
				bowScriptref.changeRunningStatus(true);
			}
			// A stand-up request during the reload leaves duck here, because the base-layer Duck
			// branch may not run meanwhile.
			if(HUD.duckdisabled)
			{
				transform.GetComponent<rotatespine>().enabled=true;
				ShooterGameCamera.duck_state=false;
				anim.SetFloat("duckanim", 0f);
				
				anim.SetBool(h_duck, false);
				bowScriptref.changeDuckVariable(false);
				bowRotRef.changeDuck(false);
				
				HUD.duckdisabled=false;
				playsounds2duck();
			}
		}


		// The arrow is being shown after Idle. The bow-draw sound starts if not playing, and move
		// and duck requests are still accepted.
		if (currentBaseState.nameHash == showState) {
			
			Debug.Log("show state");
			isinshowstate=true;
			if(!bowDraw.isPlaying)bowDraw.Play();
			// Idle sets count to 1 every frame, so this block runs once each time ShowArrow
			// follows Idle.
			if(count==1)
			{
				if(HUD.globalbullets==0 || HUD.globalbullets==0)
				{
					anim.Play("Reload", 0);
					bowScriptref.changeDuckVariable(true);
				}
				bowScriptref.changeDuckVariable(false);
				count=0;
			}
			arrow.gameObject.SetActive(true);
			HUD.duck.hidden=false;
			if(GameOverScript.gameOver)
			{
				anim.SetFloat(h_takepos, 0f);
				bowScriptref.changeTakePos (0f);
				if(won)
				{
					anim.SetBool(h_won, true);
					bowScriptref.changeDuckVariable(true);
				}
				return;
			}
			if(dievar){
				anim.SetBool(h_died, true);
			}
			// Hit reactions are skipped while a grenade is pending or thrown, a weapon switch is
			// requested, or a reload is flagged. Random.Range with ints excludes the upper bound,
			// so 0..3 picks one of four reactions.
			if(is_hit && !HUD.isgrenade  && !HUD.swenabled && !reload && !grenadebaba)
			{
				is_hit=false;
				switch(Random.Range(0,4))
				{
				case 0:
				{
					anim.SetBool(h_hit, true);
					break;
				}
				case 1:
				{
					anim.SetBool(h_hit1, true);
					break;
				}
				case 2:
				{
					anim.SetBool(h_hit2, true);
					break;
				}
				case 3:
				{
					anim.SetBool(h_hit3, true);
					break;
				}
				}
			}
			// Entering duck flattens pitch, switches the camera to duck view, starts the duck
			// sounds and sets notanymore so the Duck branch snaps yaw once.
			if(HUD.duckenabled)
			{
				Vector3 rotation = transform.eulerAngles;
				rotation.x=0.0f;

				transform.eulerAngles= rotation;
				ShooterGameCamera.duck_state=true;
				
				playsounds2duck ();
				
				anim.SetFloat("duckanim", 1f);
				
				anim.SetBool(h_duck, true);
				
				bowScriptref.changeDuckVariable(true);
				bowRotRef.changeDuck(true);
				
				
				HUD.duckenabled=false;
				
				notanymore=true;
				isinduckpos=true;
			}
			else
				
				isinduckpos=false;
			// dontrun blocks both directions. The request flag is cleared only when it is
			// accepted, so a request made at a bound stays pending.
			if(HUD.moveleftenabled && t>tmin && !dontrun)
			{
				t --;
				move = true;
				HUD.moveleftenabled = false;
				
				TreeAnimation[] trees= (TreeAnimation[])FindObjectsOfType(typeof(TreeAnimation));
				for(int i=0;i<trees.Length;i++)
					
					trees[i].billboard(way[t].transform.position+ new Vector3(0f,1f,0f));
			}
			else if(HUD.moverightenabled && t < tmax && !dontrun)
			{
				t ++;
				move = true;
				HUD.moverightenabled = false;
				TreeAnimation[] trees= (TreeAnimation[])FindObjectsOfType(typeof(TreeAnimation));
				for(int i=0;i<trees.Length;i++)
					
					trees[i].billboard(way[t].transform.position+ new Vector3(0f,1f,0f));
				
			}
			if(move)
			{
				runningStart();
			}
			
			
		}
		
		// Main standing state: it shows the controls, handles hits, weapon switch, duck, fire,
		// reload and move requests, and sets count so the next ShowArrow runs its one-time block.
		if (currentBaseState.nameHash == idleState ) {		
			Debug.Log("idle state takpeos"+h_takepos);
			isinshowstate=false;
			if(GameOverScript.gameOver)
			{
				anim.SetFloat(h_takepos, 0f);
				bowScriptref.changeTakePos (0f);
				if(won)
				{
					anim.SetBool(h_won, true);
					bowScriptref.changeDuckVariable(true);
				}
				
				
				return;
			}
			
			count=1;
			if(dievar){
				anim.SetBool(h_died, true);
			}
			float tangle = 0.05f;
			// After a finished grenade, six HUD elements are shifted 5000 units to the right, and
			// grenadebaba and doneComplete are cleared so this happens once per throw.
			if(grenadebaba && HUD.doneComplete)
			{
				grenadebaba=false;
				HUD.doneComplete=false;
				
				HUD.fire.position+=Vector3.right*5000;
				HUD.duck.position+=Vector3.right*5000;
				HUD.zoom.position+=Vector3.right*5000;
				HUD.attack .position+=Vector3.right*5000;
				HUD.moveleft .position+=Vector3.right*5000;
				HUD.moveright .position+=Vector3.right*5000;
			}

			HUD.stateInfo = 0;
			makehide = false;
			moved_dist = 0f;
			direction = 0;
			if(HUD.isgrenade)
			{
				// A grenade is started only while Layer2 is in one of its empty states, so it
				// cannot overlap a reload or hit reaction.
				if(layer2CurrentState.nameHash == anyState || layer2CurrentState.nameHash == anyState2)
				{
					StartCoroutine(waiting());
				}
			}
			if(is_hit && !HUD.isgrenade  && !HUD.swenabled && !reload && !grenadebaba)
			{
				is_hit=false;
				switch(Random.Range(0,4))
				{
				case 0:
				{
					anim.SetBool(h_hit, true);
					break;
				}
				case 1:
				{
					anim.SetBool(h_hit1, true);
					break;
				}
				case 2:
				{
					anim.SetBool(h_hit2, true);
					break;
				}
				case 3:
				{
					anim.SetBool(h_hit3, true);
					break;
				}
				}
			}
			
			
			isinidlestate = true;
			reload = false;
			if(!isrunning && !isreloading)
			{
				if(sniperbaba)
				{
					HUD.zoom.hidden=false;
					HUD.fire.hidden=false;
				}
				else
				{
					HUD.zoom.hidden=false;
					HUD.fire.hidden=false;
				}
				HUD.attack.hidden=true;
				HUD.duck.hidden=false;
				if(t!= tmin)HUD.moveleft.hidden=false;
				else HUD.moveleft.hidden=true;
				if(t!= tmax)HUD.moveright.hidden=false;
				else HUD.moveright.hidden=true;
			}
			
			if(HUD.swenabled)
			{
				issw =true;
				anim.SetBool(h_sw, true);
				HUD.swenabled=false;
				StartCoroutine(playsounds3switchweapon ());
			}
			// Eases the direction parameter toward 0.5 each frame. At 60 fps the factor is about
			// 0.167, so 1.0 becomes about 0.917 after one frame.
			float weight1 = Mathf.Lerp(anim.GetFloat(h_direction),0.5f,Time.deltaTime * 10f);
			anim.SetFloat(h_direction,weight1);
			if(HUD.duckenabled == true)
				
			{
				Vector3 rotation = transform.eulerAngles;
				rotation.x=0.0f;
				transform.eulerAngles= rotation;
				ShooterGameCamera.duck_state=true;
				
				playsounds2duck ();
				
				anim.SetFloat("duckanim", 1f);
				
				anim.SetBool(h_duck, true);
				
				bowScriptref.changeDuckVariable(true);
				bowRotRef.changeDuck(true);
				
				HUD.duckenabled=false;
				
				notanymore=true;
				isinduckpos = true;
				
			}
			else
			{
				isinduckpos = false;
				
			}
			Debug.Log("takepos "+h_takepos);
			// While fire is held, takepos 1 moves the Animator into TakePos; the TakePos branches
			// drop it back to 0 once fire is released.
			if(fire )
			{
				Debug.Log("fired");
				anim.SetFloat(h_takepos, 1f);
				bowScriptref.changeTakePos (1f);
			}

			if(HUD.moveleftenabled && t>tmin && !dontrun)
			{
				t --;
				move = true;
				HUD.moveleftenabled = false;
				
				TreeAnimation[] trees= (TreeAnimation[])FindObjectsOfType(typeof(TreeAnimation));
				for(int i=0;i<trees.Length;i++)
					
					trees[i].billboard(way[t].transform.position+ new Vector3(0f,1f,0f));
			}
			else if(HUD.moverightenabled && t < tmax && !dontrun)
			{
				t ++;
				move = true;
				HUD.moverightenabled = false;
				TreeAnimation[] trees= (TreeAnimation[])FindObjectsOfType(typeof(TreeAnimation));
				for(int i=0;i<trees.Length;i++)
					
					trees[i].billboard(way[t].transform.position+ new Vector3(0f,1f,0f));
				
			}

			// rocketbaba takes priority over sniperbaba; only when neither is set are both
			// parameters cleared.
			if(rocketbaba)
			{
				anim.SetBool(h_rocketinhand, true);
				
			}
			else if (sniperbaba){
				anim.SetBool(h_sniper,true);
			}
			else
			{
				anim.SetBool(h_rocketinhand, false);
				anim.SetBool(h_sniper, false);
			}
			
			
			// reloadtime clears reloadvar 0.1 s later, and isreloading stops this block from
			// starting the reload again in between.
			if(reloadvar&& !isreloading)
			{
				anim.SetFloat(h_takepos, 0f);
				bowScriptref.changeTakePos (0f);
				HUD.zoomenabled=false;
				HUD.fire.hidden=true;
				HUD.zoom.hidden=true;
				anim.SetBool(h_reload, true);
				bowScriptref.changeReloadingStatus (true);
				Debug.Log("reload true");
				isreloading=true;
				reloaded=true;
				StartCoroutine(reloadtime());
				
			}
			if(move)
			{
				runningStart();
				bowScriptref.changeRunningStatus(true);
				
			}
			
			
			
		} 
		// Once the standing throw plays, the grenade request is consumed: the trigger bool and
		// HUD.isgrenade are cleared and grenadebaba marks the throw as active.
		if (currentBaseState.nameHash == grenadeStandingState ) {
			anim.SetBool(h_grenade, false);
			HUD.fire.hidden=true;
			grenadebaba=true;
			HUD.isgrenade = false;
			is_hit=false;
			
		}
		if (currentBaseState.nameHash == reloadStatebase ) {
			if(GameOverScript.gameOver)
			{
				anim.SetFloat(h_takepos, 0f);
				bowScriptref.changeTakePos (0f);
				if(won)
				{
					anim.SetBool(h_won, true);
					bowScriptref.changeDuckVariable(true);
				}
				return;
			}
			// Running cancels the base-layer reload so the run animation is not blocked.
			if(anim.GetBool(h_running))
			{
				anim.SetBool(h_reload, false);
				bowScriptref.changeReloadingStatus (false);
				Debug.Log("reload false");
			}
			
		}
		else if (currentBaseState.nameHash == swState ) {
			if(anim.GetBool(h_sniper))
			{
				anim.SetFloat(h_changepos, 0f);
			}
			else
			{
				anim.SetFloat(h_changepos, 1f);
			}
			if(dievar){
				anim.SetBool(h_died, true);
			}
			else if(won)
			{
				anim.SetBool(h_won, true);
				bowScriptref.changeDuckVariable(true);
			}
			HUD.zoomenabled=false;
			HUD.fire.hidden=true;
			HUD.zoom.hidden=true;
			
			
			HUD.moveleft.hidden=true;
			HUD.moveright.hidden=true;
			HUD.attack .hidden=true;
			HUD.duck.hidden=true;
			anim.SetBool(h_sw, false);
			
			is_hit=false;
		}
		
		else if (currentBaseState.nameHash == rocketState ) {
			if(GameOverScript.gameOver)
			{
				anim.SetFloat(h_takepos, 0f);
				bowScriptref.changeTakePos (0f);
				if(won)
				{
					anim.SetBool(h_won, true);
					bowScriptref.changeDuckVariable(true);
				}
				return;
			}
			if(dievar){
				anim.SetBool(h_died, true);
			}
			
			HUD.stateInfo = 0;
			
			moved_dist = 0f;
			makehide = false;
			HUD.duck.hidden=false;
			HUD.attack.hidden=true;
			
			
			reload = false;
			HUD.zoom.hidden=true;
			direction = 0;
			
			if(grenadebaba && HUD.doneComplete)
			{
				grenadebaba=false;
				HUD.doneComplete=false;
				
				HUD.fire.position+=Vector3.right*5000;
				HUD.duck.position+=Vector3.right*5000;
				HUD.zoom.position+=Vector3.right*5000;
				HUD.attack .position+=Vector3.right*5000;
				HUD.moveleft .position+=Vector3.right*5000;
				HUD.moveright .position+=Vector3.right*5000;
			}
			if(HUD.isgrenade)
			{
				if(layer2CurrentState.nameHash == anyState || layer2CurrentState.nameHash == anyState2)
				{
					StartCoroutine(waiting());
				}
			}
			if(is_hit && !HUD.isgrenade  && !HUD.swenabled && !reload && !grenadebaba)
			{
				is_hit=false;
				switch(Random.Range(0,4))
				{
				case 0:
				{
					anim.SetBool(h_hit, true);
					break;
				}
				case 1:
				{
					anim.SetBool(h_hit1, true);
					break;
				}
				case 2:
				{
					anim.SetBool(h_hit2, true);
					break;
				}
				case 3:
				{
					anim.SetBool(h_hit3, true);
					break;
				}
				}
			}
			if(!isrunning && !isreloading)
			{
				if(rocketbaba)
				{
					HUD.fire.hidden=true;
				}
				HUD.duck.hidden=false;
				if(t!= tmin)HUD.moveleft.hidden=false;
				else HUD.moveleft.hidden=true;
				if(t!= tmax)HUD.moveright.hidden=false;
				else HUD.moveright.hidden=true;
			}

			isinidlestate=true;
			if(reloadvar&& !isreloading)
			{
				reloadvar=false;
				anim.SetFloat(h_takepos, 0f);
				bowScriptref.changeTakePos (0f);
				HUD.zoomenabled=false;
				HUD.fire.hidden=true;
				HUD.zoom.hidden=true;
				anim.SetBool(h_reload, true);
				bowScriptref.changeReloadingStatus (true);
				Debug.Log("reloading");
				isreloading=true;
				reloaded=true;
				StartCoroutine(reloadtime());
				
			}
			if(HUD.swenabled)
			{
				anim.SetBool(h_sw, true);
				
				issw =true;
				
				HUD.swenabled=false;
				StartCoroutine(playsounds3switchweapon ());
			}
			
			anim.SetBool(h_sniper, false);
			if(!rocketbaba)
			{
				anim.SetBool(h_rocketinhand, false);
			}
			float weight1 = Mathf.Lerp(anim.GetFloat(h_direction),0.5f,Time.deltaTime * 10f);
			anim.SetFloat(h_direction,weight1);
			
			if(HUD.duckenabled == true)
				
			{
				Vector3 rotation = transform.eulerAngles;
				rotation.x=0.0f;
				transform.eulerAngles= rotation;
				ShooterGameCamera.duck_state=true;
				playsounds2duck ();
				
				anim.SetFloat("duckanim", 1f);
				
				anim.SetBool(h_duck, true);
				
				bowScriptref.changeDuckVariable(true);
				bowRotRef.changeDuck(true);
				
				HUD.duckenabled=false;
				
				notanymore=true;
				isinduckpos = true;
				
			}
			else
			{
				isinduckpos = false;
			}
			if(HUD.moveleftenabled && t>tmin && !dontrun)
			{
				move = true;
				t --;
				HUD.moveleftenabled = false;
				
				TreeAnimation[] trees= (TreeAnimation[])FindObjectsOfType(typeof(TreeAnimation));
				for(int i=0;i<trees.Length;i++)
					
					trees[i].billboard(way[t].transform.position+ new Vector3(0f,1f,0f));
			}
			else if(HUD.moverightenabled && t < tmax && !dontrun)
			{
				t ++;
				move = true;
				HUD.moverightenabled = false;
				TreeAnimation[] trees= (TreeAnimation[])FindObjectsOfType(typeof(TreeAnimation));
				for(int i=0;i<trees.Length;i++)
					
					trees[i].billboard(way[t].transform.position+ new Vector3(0f,1f,0f));
			}
			if(move)
			{
				runningStart();
				bowScriptref.changeRunningStatus(true);
				
			}
			if(fire )
			{
				anim.SetFloat(h_takepos, 1f);
				bowScriptref.changeTakePos (1f);
			}
		} 
		
		else if (currentBaseState.nameHash == takeposState ) {
			Debug.Log("takepos");
			if(!shootSound.isPlaying)shootSound.Play();
			if(!getArrowSound.isPlaying)getArrowSound.Play();
			HUD.fire.hidden=true;
			HUD.duck.hidden=true;
			arrow.gameObject.SetActive(false);
			if(GameOverScript.gameOver)
			{
				anim.SetFloat(h_takepos, 0f);
				bowScriptref.changeTakePos (0f);
				if(won)
				{
					anim.SetBool(h_won, true);
					bowScriptref.changeDuckVariable(true);
				}
				return;
			}
			isinidlestate=false;
			if(dievar){
				anim.SetBool(h_died, true);
			}
			if(!fire)
			{
				anim.SetFloat(h_takepos, 0f);
				bowScriptref.changeTakePos (0f);
			}
		}
		
		else if (currentBaseState.nameHash == takeposState2 ) {
			if(GameOverScript.gameOver)
			{
				anim.SetFloat(h_takepos, 0f);
				bowScriptref.changeTakePos (0f);
				if(won)
				{
					anim.SetBool(h_won, true);
					bowScriptref.changeDuckVariable(true);
				}
				return;
			}
			isinidlestate=false;
			if(dievar){
				anim.SetBool(h_died, true);
			}
			if(!fire)
			{
				anim.SetFloat(h_takepos, 0f);
				bowScriptref.changeTakePos (0f);
			}
		}
		
		else if (currentBaseState.nameHash == takeposState3 ) {
			isinidlestate=false;
			if(dievar){
				anim.SetBool(h_died, true);
			}
			else if(won)
			{
				anim.SetBool(h_won, true);
				bowScriptref.changeDuckVariable(true);
			}
			if(!fire)
			{
				anim.SetFloat(h_takepos, 0f);
				bowScriptref.changeTakePos (0f);
				anim.SetBool(h_sniper, false);
			}
		}
		
		else if (currentBaseState.nameHash == swdState ) {
			isinidlestate=false;
			if(anim.GetBool(h_sniper))
			{
				anim.SetFloat(h_changepos, 0f);
			}
			else
			{
				anim.SetFloat(h_changepos, 1f);
			}
			if(dievar){
				anim.SetBool(h_died, true);
			}
			else if(won)
			{
				anim.SetBool(h_won, true);
				bowScriptref.changeDuckVariable(true);
			}
			anim.SetBool(h_sw, false);
		}
		
		else if (currentBaseState.nameHash == duckState ) {
			Debug.Log("in duck state");
			HUD.stateInfo = 1;
			if(dievar && !grenadebaba){
				anim.SetBool(h_died, true);
			}
			else if(won && !grenadebaba)
			{
				anim.SetBool(h_won, true);
				bowScriptref.changeDuckVariable(true);
			}
			time_for_duck_sound += Time.deltaTime;
			// Example: at 60 fps this fires after about 1200 frames in Duck, then the count starts
			// over.
			if(time_for_duck_sound >20f && !GameOverScript.gameOver)
			{
				time_for_duck_sound = 0f;
				Invoke ("mission_start",0.5f);
			}
			Vector3 rotation = transform.eulerAngles;
			rotation.x=0.0f;
			// Yaw is taken from the camera's horizontal angle once per duck entry, so the ducked
			// body faces where the camera looked.
			if(notanymore)
			{
				notanymore=false;
				rotation.y=ShooterGameCamera.tangleH;
			}
			transform.eulerAngles= rotation;
			if(grenadebaba && HUD.doneComplete)
			{
				grenadebaba=false;
				HUD.doneComplete=false;
				
				HUD.fire.position+=Vector3.right*5000;
				HUD.duck.position+=Vector3.right*5000;
				HUD.zoom.position+=Vector3.right*5000;
				HUD.attack .position+=Vector3.right*5000;
				HUD.moveleft .position+=Vector3.right*5000;
				HUD.moveright .position+=Vector3.right*5000;
			}
			moved_dist = 0f;
			makehide = true;
			anim.SetBool(h_reload, false);
			bowScriptref.changeReloadingStatus (false);
			reload = false;
			HUD.duck.hidden=true;
			HUD.attack.hidden=false;
			isinidlestate = true;
			if(!isrunning && !isreloading)
			{
				if(rocketbaba)
				{
					HUD.zoom.hidden=true;
					HUD.fire.hidden=true;
				}
				else if(sniperbaba)
				{
					HUD.zoom.hidden=false;
					HUD.fire.hidden=false;
				}
				else
				{
					HUD.zoom.hidden=false;
					HUD.fire.hidden=false;
				}
				if(t!= tmin)HUD.moveleft.hidden=false;
				else HUD.moveleft.hidden=true;
				if(t!= tmax)HUD.moveright.hidden=false;
				else HUD.moveright.hidden=true;
			}
			if(HUD.isgrenade)
			{
				StartCoroutine(waiting());
			}
			if(is_hit && !HUD.isgrenade  && !HUD.swenabled && !reload && !grenadebaba)
			{
				is_hit=false;
				switch(Random.Range(0,2))
				{
				case 0:
				{
					anim.SetBool(h_hitduck, true);
					break;
				}
				case 1:
				{
					anim.SetBool(h_hitduck2, true);
					break;
				}
				}
			}
			if(rocketbaba)
			{
				anim.SetBool(h_rocketinhand, true);
			}
			else
			{
				anim.SetBool(h_rocketinhand, false);
			}
			if(sniperbaba)
			{
				anim.SetBool(h_sniper, true);
			}
			else
			{
				anim.SetBool(h_sniper, false);
			}
			if(HUD.swenabled)
			{
				anim.SetBool(h_sw, true);
				issw =true;
				HUD.swenabled=false;
				StartCoroutine(playsounds3switchweapon ());
			}
			if(HUD.moveleftenabled && t>tmin && !dontrun)
			{
				direction = 1;
				move = true;
				t --;
				HUD.moveleftenabled = false;
				something=true;
				
				TreeAnimation[] trees= (TreeAnimation[])FindObjectsOfType(typeof(TreeAnimation));
				for(int i=0;i<trees.Length;i++)
					
					trees[i].billboard(way[t].transform.position+ new Vector3(0f,1f,0f));
				// Leaving to the left sets the blend target to 0 when the parameter is above 0.6
				// or below 0.3; between those values weights keeps its previous value.
				if(anim.GetFloat(h_direction)>0.6f)
					weights=0f;
				else if(anim.GetFloat(h_direction)<0.3f)
					weights=0f;
			}
			else if(HUD.moverightenabled && t < tmax && !dontrun)
			{
				direction = 2;
				move = true;
				t ++;
				HUD.moverightenabled = false;
				nothing=true;
				TreeAnimation[] trees= (TreeAnimation[])FindObjectsOfType(typeof(TreeAnimation));
				for(int i=0;i<trees.Length;i++)
					
					trees[i].billboard(way[t].transform.position+ new Vector3(0f,1f,0f));
				
				// Leaving to the right: above 0.6 the target becomes 1, below 0.3 it becomes 0.5.
				if(anim.GetFloat(h_direction)>0.6f)
					weights=1f;
				else if(anim.GetFloat(h_direction)<0.3f)
					weights=0.5f;
			}
			// Mathf.Lerp clamps its factor to 0..1. Starting from increment 0.5, the left blend
			// moves weights about 45% toward 0 on the first frame at 60 fps and stops moving once
			// increment falls to 0. The right blend grows increment, is skipped while the
			// parameter sits between 0.4 and 0.6, and reaches 1 within a few frames.
			if(something)
			{   
				increment-=Time.deltaTime *3f;
				weights = Mathf.Lerp(weights,0f,increment);
				anim.SetFloat(h_direction,weights);
				
			}
			else
			if(nothing)
			{
				if(!(anim.GetFloat(h_direction)<0.6f && anim.GetFloat(h_direction)>0.4f))
				{
					increment+=Time.deltaTime *3f;
					weights = Mathf.Lerp(weights,1f,increment);
					anim.SetFloat(h_direction,weights);
					
				}
			}
			else 
			{
				// With no move pending, increment is held at 0.5 so the next blend starts from the
				// same point.
				increment =0.5f;
			}
			
			// Standing up resets the 20-second timer and hands the camera back from duck view.
			if(HUD.duckdisabled)
			{
				ShooterGameCamera.duck_state=false;
				
				
				time_for_duck_sound = 0f;
				
				anim.SetFloat("duckanim", 0f);
				
				anim.SetBool(h_duck, false);
				
				bowScriptref.changeDuckVariable(false);
				bowRotRef.changeDuck(false);
				
				HUD.duckdisabled=false;
				playsounds2duck();
			}
			if(move)
			{
				runningStart();
				bowScriptref.changeRunningStatus(true);
				
			}
		} 
		
		else if (currentBaseState.nameHash == duckrunState ) 
		{
			is_hit=false;
			nothing=false;
			something=false;
			isinidlestate = false;
			isinduckpos = false;
			playsounds4foot();
			if(dievar){
				
				anim.SetBool(h_died, true);
			}
			else if(won)
			{
				
				anim.SetBool(h_won, true);
				bowScriptref.changeDuckVariable(true);
			}
			playsounds1breath ();
			
			playsounds1footstep ();
			
			float t_x = (way[t].transform.position - transform.position).magnitude; 
			// On arrival the player snaps exactly onto the waypoint, running ends, speed is set to
			// 1, the controls come back through the idle branches, and makehide returns the player
			// to duck.
			if(t_x <0.09f)
			{
				if(direction==1)
				{
					float weight1 = Mathf.Lerp(anim.GetFloat(h_direction),0f,Time.deltaTime * 10f);
					anim.SetFloat(h_direction,weight1);
				}
				else if(direction==2)
				{
					float weight1 = Mathf.Lerp(anim.GetFloat(h_direction),1f,Time.deltaTime * 10f);
					anim.SetFloat(h_direction,weight1);
				}
				move = false;
				speed1=0f;
				anim.SetFloat(h_speed, 1f);
				if(makehide)
				{
					
					anim.SetFloat("duckanim", 1f);
					
					anim.SetBool(h_duck, true);
					
					bowScriptref.changeDuckVariable(true);
					bowRotRef.changeDuck(true);
				}
				HUD.rocketAdd.hidden=false;
				HUD.moveleftenabled = false;
				HUD.moverightenabled = false;
				anim.SetBool(h_running, false);
				bowScriptref.changeRunningStatus(false);
				ShooterGameCamera.run_state=false;
				footstepsound.Stop();
				transform.position = way[t].transform.position;
			}
			else
			{
				moved_dist +=Time.deltaTime *3f;
				Mathf.Clamp(moved_dist,Time.deltaTime *3f,Time.deltaTime *12f);

				// MoveTowards never overshoots, so at 12 units per second (0.2 per frame at 60
				// fps) the last step lands on the waypoint and the 0.09 check ends the run.
				transform.position = Vector3.MoveTowards(transform.position, way[t].transform.position, Time.deltaTime*12);

				Quaternion rotation = Quaternion.LookRotation(way[t].transform.position-transform.position); 
				transform.rotation = Quaternion.Slerp(transform.rotation,rotation, Time.deltaTime* 4);
				// speed1 grows by 10 per second, so about 5 after half a second of running;
				// arrival resets it to 0.
				speed1+=Time.deltaTime *10f;
				anim.SetFloat(h_speed, speed1);
			}
		}
		
		else if (currentBaseState.nameHash == deadState ) {
			anim.SetBool(h_reload, false);
			bowScriptref.changeReloadingStatus (false);
			Debug.Log("reload false");
			HUD.zoomenabled=false;
			HUD.fire.hidden=true;
			HUD.zoom.hidden=true;
			
			
			HUD.duck.hidden=true;
			
			HUD.attack .hidden=true;
			HUD.moveleft.hidden=true;
			HUD.moveright.hidden=true;
			anim.SetBool(h_hit, false);
			anim.SetBool(h_hit1, false);
			anim.SetBool(h_hit2, false);
			anim.SetBool(h_hit3, false);
			anim.SetBool(h_hitduck, false);
			anim.SetBool(h_hitduck2, false);
		}
		else if (currentBaseState.nameHash == wonState ) {
			anim.SetBool(h_reload, false);
			bowScriptref.changeReloadingStatus (false);
			HUD.zoomenabled=false;
			HUD.fire.hidden=true;
			HUD.zoom.hidden=true;
			
			HUD.duck.hidden=true;
			
			HUD.attack .hidden=true;
			HUD.moveleft.hidden=true;
			HUD.moveright.hidden=true;
			anim.SetBool(h_hit, false);
			anim.SetBool(h_hit1, false);
			anim.SetBool(h_hit2, false);
			anim.SetBool(h_hit3, false);
			anim.SetBool(h_hitduck, false);
			anim.SetBool(h_hitduck2, false);
		}
		// A hit reaction is playing on Layer2. is_hit1 is raised, counter remembers that firing
		// was enabled, and the hit parameters are cleared so the reaction plays once; emptystate
		// later clears is_hit1 and restores firing.
		if (layer2CurrentState.nameHash == hit ) {
			is_hit1 =true;
			if(HUD.fireenabled)
				counter =true;
			anim.SetBool(h_hit, false);
			anim.SetBool(h_hit1, false);
			anim.SetBool(h_hit2, false);
			anim.SetBool(h_hit3, false);
			
		}
		else if (layer2CurrentState.nameHash == hit1 ) {
			is_hit1 =true;
			if(HUD.fireenabled)
				counter =true;
			anim.SetBool(h_hit, false);
			anim.SetBool(h_hit1, false);
			anim.SetBool(h_hit2, false);
			anim.SetBool(h_hit3, false);
			
		}
		else if (layer2CurrentState.nameHash == hit2 ) {
			is_hit1 =true;
			if(HUD.fireenabled)
				counter =true;
			anim.SetBool(h_hit, false);
			anim.SetBool(h_hit1, false);
			anim.SetBool(h_hit2, false);
			anim.SetBool(h_hit3, false);
			
		}
		else if (layer2CurrentState.nameHash == hit3 ) {
			
			is_hit1 =true;
			if(HUD.fireenabled)
				counter =true;
			
			anim.SetBool(h_hit, false);
			anim.SetBool(h_hit1, false);
			anim.SetBool(h_hit2, false);
			anim.SetBool(h_hit3, false);
			
			
		}
		else if (layer2CurrentState.nameHash == hitduck) {
			is_hit1 =true;
			if(HUD.fireenabled)
				counter =true;
			anim.SetBool(h_hit, false);
			anim.SetBool(h_hit1, false);
			anim.SetBool(h_hit2, false);
			anim.SetBool(h_hit3, false);
			anim.SetBool(h_hitduck, false);
			anim.SetBool(h_hitduck2, false);
		}
		
		else if (layer2CurrentState.nameHash == hitduck2) {
			is_hit1 =true;
			if(HUD.fireenabled)
				counter =true;
			anim.SetBool(h_hit, false);
			anim.SetBool(h_hit1, false);
			anim.SetBool(h_hit2, false);
			anim.SetBool(h_hit3, false);
			anim.SetBool(h_hitduck, false);
			anim.SetBool(h_hitduck2, false);
		}
	}
	
	/// <summary>
	/// These helpers start a sound only when it is not already playing, so calling them every frame
	/// does not restart it.
	/// </summary>
	void playsounds1breath()
	{
		if(!soundbreath.isPlaying)soundbreath.Play();
	}
	
	void playsounds1footstep()
	{
	}
	
	void playsounds2duck()
	{
		if(!duckSound[0].isPlaying)duckSound[0].Play();
		if(!duckSound[1].isPlaying)duckSound[1].Play();
	}
	
	/// <summary>
	/// Plays the swipe and switch clips, then again after 0.4 s for any that have finished by then.
	/// </summary>
	IEnumerator playsounds3switchweapon()
	{
		if(!duckSound[0].isPlaying)duckSound[0].Play();			
		if(!duckSound[2].isPlaying)duckSound[2].Play();
		
		yield return new WaitForSeconds (0.4f);
		if(!duckSound[0].isPlaying)duckSound[0].Play();			
		if(!duckSound[2].isPlaying)duckSound[2].Play();
	}
	
	void playsounds4reload()
	{
		if(!reloadsound.isPlaying)reloadsound.Play();
	}
	
	void playsounds4foot()
	{
		if(!footstepsound.isPlaying)footstepsound.Play();
	}
	
	/// <summary>
	/// Holds reloadvar set for 0.1 s after a reload starts, then clears it.
	/// </summary>
	IEnumerator reloadtime()
	{
		yield return new WaitForSeconds (0.1f);
		reloadvar=false;
	}
	
	/// <summary>
	/// After 0.2 s takes the Animator, bow and bow rotation out of duck.
	/// </summary>
	IEnumerator begin_with_duck()
	{
		yield return new WaitForSeconds (0.2f);
		anim.SetBool(h_duck, false);
		
		bowScriptref.changeDuckVariable(false);
		bowRotRef.changeDuck(false);
	}
	
	void enable()
	{
		transform.GetComponent<rotatespine> ().enabled = true;
	}
	
	/// <summary>
	/// Sets the grenade trigger at once; the grenadeStanding branch clears it when the throw
	/// starts.
	/// </summary>
	IEnumerator waiting()
	{
		anim.SetBool(h_grenade, true);
		yield return new WaitForSeconds (0.01f);
	}
	/// <summary>
	/// Finds the main camera's child named d_missionstart(Clone) and asks its MultipleSounds for
	/// sound 3; this fails if no such child exists.
	/// </summary>
	void mission_start()
	{
		Camera.main.transform.Find("d_missionstart(Clone)").GetComponent<MultipleSounds>().callsound (3);
	}
	
	/// <summary>
	/// Called every frame while move is true from the standing and duck branches. It sets running,
	/// hides every control, takes a small step toward way[t] at 3 units per second and turns toward
	/// it. DuckRun takes over the movement once the Animator reaches that state.
	/// </summary>
	void runningStart(){
		anim.SetBool(h_running, true);
		bowScriptref.changeRunningStatus (true);
		anim.SetFloat(h_takepos,0f);
		bowScriptref.changeTakePos (0f);
		
		HUD.zoomenabled=false;
		HUD.fire.hidden=true;
		HUD.rocketAdd.hidden=true;
		HUD.zoom.hidden=true;
		HUD.moveleft.hidden=true;
		HUD.moveright.hidden=true;
		HUD.duck.hidden=true;
		HUD.attack .hidden=true;
		playsounds4foot();
		
		
		ShooterGameCamera.run_state=true;
		transform.position = Vector3.MoveTowards(transform.position, way[t].transform.position, Time.deltaTime*3);
		
		anim.SetFloat(h_speed, 0.08f);
		Quaternion rotation = Quaternion.LookRotation(way[t].transform.position-transform.position); 
		transform.rotation = Quaternion.Slerp(transform.rotation,rotation, Time.deltaTime* 4);
	}

	/// <summary>
	/// Full-path state hashes compared with AnimatorStateInfo.nameHash; renaming a state or layer
	/// in the controller makes its branch stop matching, with no error.
	/// </summary>
	static int idleState = Animator.StringToHash("Base Layer.Idle");
	static int grenadeStandingState = Animator.StringToHash("Base Layer.grenadeStanding");
	static int grenadeDuckState = Animator.StringToHash("Base Layer.grenadeDuck");
	static int duckState = Animator.StringToHash("Base Layer.Duck");
	static int takeposState = Animator.StringToHash("Base Layer.TakePos");
	static int takeposState2 = Animator.StringToHash("Base Layer.TakePos2");
	static int takeposState3 = Animator.StringToHash("Base Layer.SniperRecoil");
	static int showState = Animator.StringToHash("Base Layer.ShowArrow");
	static int duckrunState = Animator.StringToHash("Base Layer.DuckRun");
	static int rocketState = Animator.StringToHash("Base Layer.RocketLauncher");
	static int swState = Animator.StringToHash("Base Layer.Switchweapon");
	static int swdState = Animator.StringToHash("Base Layer.SwitchWeaponDuck");
	static int reloadState = Animator.StringToHash("Layer2.Reload");
	static int reloadStatebase = Animator.StringToHash("Base Layer.Reload");
	static int anyState2 = Animator.StringToHash("Layer2.anotheremptystate");
	static int anyState = Animator.StringToHash("Layer2.emptystate");
	static int deadState = Animator.StringToHash("Base Layer.Death");
	static int wonState = Animator.StringToHash("Base Layer.won");
	static int hit = Animator.StringToHash("Layer2.closehit");
	static int hit1 = Animator.StringToHash("Layer2.hit1");
	static int hit2 = Animator.StringToHash("Layer2.hit2");
	static int hit3 = Animator.StringToHash("Layer2.hit3");
	static int hitduck = Animator.StringToHash("Layer2.hitduck");
	static int hitduck2 = Animator.StringToHash("Layer2.hitduck2");

}
