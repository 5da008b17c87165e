/*
 * Runs one enemy's combat behaviour each frame. It reads the Animator's current base-layer state
 * and, depending on the cover type of the position the enemy holds (pos_type 1 to 7), sets
 * animator bool parameters that move it between idle, duck, peep, stand-fire, wave, run and hit
 * reactions. Start picks the timing thresholds, either drawn from ranges on the enemy_time
 * component or, in multiplayer, read from per-ID arrays, and claims the starting slot in the
 * shared scene.positionfeature table. Update advances the single fixedtime counter inside the
 * current state and flips parameters once it passes that state's threshold, so the animator's next
 * state decides which branch runs on the following frame. Movement goes through run_to_position or
 * run_to_position_Spear for the first approach (until done is set), then through change_position
 * and run_to_newposition for moves between neighbouring slots, which keep occupied and
 * enemiesAtPos in step.
 */
using UnityEngine;
using Prime31;
using Photon;

public class enemy_ai_timimg : UnityEngine.MonoBehaviour
{

	/// <summary>
	/// Start overwrites this with 10, so a value set in the Inspector has no effect once play
	/// begins. It is the Slerp rate used while turning toward waypoints in single player.
	/// </summary>
	public float speed=10f;

	GUISkin warning;

	/// <summary>
	/// Full-path hashes of base-layer states, compared with AnimatorStateInfo.nameHash in Update. A
	/// branch only runs if the controller has a state with exactly this layer and state name.
	/// </summary>
	readonly int idlestate=Animator.StringToHash("Base Layer.idle 0");
	readonly int idling=Animator.StringToHash("Base Layer.idle");
	readonly int duckstate=Animator.StringToHash("Base Layer.duck");
	readonly int chargingInWave=Animator.StringToHash("Base Layer.waveCharging");
	readonly int chargingSimple=Animator.StringToHash("Base Layer.charging");
	readonly int wave=Animator.StringToHash("Base Layer.wave");
	readonly int run=Animator.StringToHash("Base Layer.CrouchRun1");
	/// <summary>
	/// Public and serialized, so a value saved in the Inspector replaces this initializer. Every
	/// fire branch compares against it, so it must stay the hash of the standing-fire state.
	/// </summary>
	public int fire_stand_state=Animator.StringToHash("Base Layer.StandingFire");
	readonly int fire_stand_state_shoot=Animator.StringToHash("Base Layer.shoot");
	readonly int Spear_reloading=Animator.StringToHash("Base Layer.Reload");

	readonly int peepstate=Animator.StringToHash("Base Layer.peep out");
	readonly int timepass_idle=Animator.StringToHash("Base Layer.time_pass");
	readonly int recoverstate=Animator.StringToHash("Base Layer.recover_back");
	readonly int hit_anim2=Animator.StringToHash("Base Layer.hit_anim_2");

	public AnimatorStateInfo currentBaseState;
	public AnimatorStateInfo layer2CurrentState;

	/// <summary>
	/// Hashes of states on the second animator layer. They are compared only with
	/// layer2CurrentState, which Update fills only when the controller has exactly two layers.
	/// </summary>
	readonly int hitduck=Animator.StringToHash("Layer2.hitduck");
	readonly int hitduck2=Animator.StringToHash("Layer2.hitduck2");
	readonly int newstate=Animator.StringToHash("Layer2.idle");
	readonly int hitrun=Animator.StringToHash("Layer2.hitrun");

	/// <summary>
	/// Parameter hashes for SetBool, GetBool and SetFloat. Most bools act as one-way requests:
	/// Update sets one to leave a state and clears it again once the target state is reached.
	/// </summary>
	readonly int h_hit_stand=Animator.StringToHash("hit_stand");
	readonly int h_run=Animator.StringToHash("run");
	readonly int h_shoot=Animator.StringToHash("isShot");
	readonly int h_duck=Animator.StringToHash("duck");
	readonly int h_fire_stand=Animator.StringToHash("fire_stand");
	readonly int h_idle=Animator.StringToHash("idle");
	readonly int h_peep=Animator.StringToHash("peep");
	readonly int h_wave=Animator.StringToHash("wave");
	readonly int h_sniper=Animator.StringToHash("sniper");
	readonly int h_rocket=Animator.StringToHash("rocket");
	readonly int h_hit_duck=Animator.StringToHash("hit_duck");
	readonly int h_hit_aim=Animator.StringToHash("hit_aim");
	readonly int h_hit_run=Animator.StringToHash("hit_run");
	readonly int h_hit_duck1=Animator.StringToHash("hit_duck1");
	readonly int h_runtype = Animator.StringToHash("runtype");
	readonly int h_runspeed = Animator.StringToHash("runspeed");

	private float idle_time;
	private float duck_time;
	private float fire_crouch_time;
	private float fire_stand_time;
	private float peep_time;
	private bool idle;
	private bool duck;
	private bool fire_crouch;
	private bool fire_stand;
	private bool peep;

	/// <summary>
	/// Per-enemy timing thresholds in seconds. full_pro is how long a duck lasts before peeping,
	/// par_exp is how long a peep lasts, fire_sta is how long stand-fire lasts, and full_exp caps
	/// the idle counter for pos_type 5 and 7.
	/// </summary>
	public float full_exp;
	public float full_pro;
	public float par_exp;
	public float fire_cro;
	public float fire_sta;

	private int i;
	private int duck_random;
	private int peep_random;

	private Animator anim;

	/// <summary>
	/// done becomes true when the first approach run reaches its slot. move is true while running
	/// to a neighbour slot. a_loc is the 0-based index into scene.positionfeature. newnumber is the
	/// 1-based number of the destination slot.
	/// </summary>
	public bool done;
	public bool shift;
	public bool check;
	public bool move;
	public int a_loc;
	public int a_pos;
	public int pos_type;
	public int newnumber;

	public Transform player;

	private enemy_time e;
	private position scene;

	public Transform newposition;
	private Vector3  dis;

	/// <summary>
	/// A single counter shared by all states. Each state both increases it and compares it against
	/// its own threshold, so every transition sets it back to 0, letting the next state start its
	/// timing from zero.
	/// </summary>
	private float fixedtime;
	private float  arrowEnableTime;

	/// <summary>
	/// timer counts toward toggle_time before a relocation is tried from idle. dynamic_timer counts
	/// toward dynamic_time while idle, and dynamic_timer_duck counts toward it while ducking or
	/// peeping.
	/// </summary>
	public float timer;
	public float dynamic_timer;
	public float dynamic_timer_duck;
	public float dynamic_time;

	private Vector3 ab=new Vector3(0f,1.1f,-0.0026f);
	Vector3 cd= new Vector3(0f,0.7f,-0.0026f);
	Vector3 ef= new Vector3(0f,0.7f,-0.0026f);
	/// <summary>
	/// Update sets Fire each frame, true only inside the stand-fire states and false everywhere
	/// else. canshoot is set true when the shoot or reload state is entered and after each volley
	/// or hit.
	/// </summary>
	public enemygunsconfig gunner;
	public bool dynamic;
	/// <summary>
	/// Refreshed from FirstAnimatorScript.t + 1 at the top of each pos_type branch. Stand-fire sets
	/// gunner.Fire only while this differs from no_fire, the cant_fire_at value of the current
	/// slot.
	/// </summary>
	private int cur_pl_pos;
	private int no_fire;
	public bool died;
	public int enemytype;
	/// <summary>
	/// Set true by change_position when a move starts, and cleared by run_to_newposition or by a
	/// failed move. While it is true, the idle and duck branches of pos_type 2, 4, 5, 6 and 7 will
	/// not start firing or peeping.
	/// </summary>
	public bool letsc;
	public float aimtime;
	public float toggle_time;
	private enemy_script enemyscript;
	public bool is_hit;
	/// <summary>
	/// True from the moment a hit reaction is requested until a hit_anim2, recover_back or
	/// layer-two hitduck state is seen. Most transitions check it, so a hit is not cut short.
	/// </summary>
	private bool hitting;
	private int t_check; 
	private bool playerposcheck;
	private bool rocketenemy;
	private bool rocketenemyfire;
	private bool angle_check;
	private float timesniper;
	private float timerocket;

	public GameObject laser;
	public AudioSource footstep;
	public bool isidle;
	public bool lower;
	public bool waver;

	//spear enemy refs
	public GameObject archerEnemyRef;
	/// <summary>
	/// Called without a null check in the charging, idle, run and wave branches of pos_type 1 to 5.
	/// It gets true while the enemy is exposed and false when it ducks, runs, waves or is hit.
	/// </summary>
	public EnemyBowAnim bowScriptEnemyref;
	/// <summary>
	/// Set active again after each volley, in hitIdeal, and once arrowEnableTime has built up
	/// inside the shoot or reload state.
	/// </summary>
	public Transform arrow;
	public enemygunsconfigEnemy refer;

	/// <summary>
	/// For AI Scripts
	/// </summary>
	public static int fires;
	private float lookWeight;
	private static bool sniperwarningsound;
	private static bool rocketwarningsound;
	/// <summary>
	/// runspeed is drawn from minRunSpeed to maxRunSpeed after each relocation attempt.
	/// run_to_newposition uses it both as the move speed and, after scaling to the range 0 to 1, as
	/// the runspeed animator parameter.
	/// </summary>
	private float runspeed;
	private float maxRunSpeed;
	private float minRunSpeed;

	  /// <summary>
	  /// In multiplayer this indexes the per-enemy timing arrays on enemy_time. It also staggers
	  /// low-end LookAt calls, so enemies with different ID % 9 turn on different frames.
	  /// </summary>
	  public int ID;

	void Start ()
	{
		speed=10;
			WonMultiPlayer.gameOverMulti=false;
			arrowEnableTime=0;
			if(refer!=null){
				refer.enabled=false;	
			}

			// The "as" cast yields null if no GUISkin asset exists under this name.
			warning=Resources.Load("inputskin"+SceneLoader.DEVICEFACTOR) as GUISkin;
		
			//some var setting
			runspeed=6f;
			minRunSpeed=5f;
			maxRunSpeed=6.5f;
			angle_check=false;
			playerposcheck = true;

		enemyscript=GetComponent<enemy_script>();
		anim=GetComponent<Animator> ();
		// The second layer holds the hit-duck reactions. Its weight is raised to full so those
		// states take effect, and only controllers with two layers get this.
		if (anim.layerCount == 2) 
		{
			anim.SetLayerWeight (1, 1);
		}

		// Requires the main camera to have a parent holding enemy_time. All the timing ranges, the
		// multiplayer arrays and footStepCount are read from this component.
		e=Camera.main.transform.parent.gameObject.GetComponent<enemy_time>();
		if (GlobalScript.isTwoMain) {
			scene = GameObject.Find("Enemy_positions_assaultEnemy").GetComponent<position>();
		} else {
			// Outside the isTwoMain case only enemytype 1 or 2 assigns scene. Any other value
			// leaves it null, and the positionfeature accesses below then throw.
			if (enemytype == 1) {
				scene = GameObject.Find("Enemy_positions_assault").GetComponent<position>();
			} else if (enemytype == 2) {
				scene = GameObject.Find("Enemy_positions_sniper").GetComponent<position>();
			}
		}

		// Seeds Unity's shared generator with a fixed value right before the draws. The values
		// that follow therefore depend only on the ranges given to Random.Range.
		Random.InitState (20);
		full_exp = Random.Range (e.full_exp_min, e.full_exp_max);
		full_pro = Random.Range (e.full_pro_min, e.full_pro_max);
		fire_cro = Random.Range (e.fire_crouch_min, e.fire_crouch_max);
		fire_sta = Random.Range (e.fire_stand_min, e.fire_stand_max);
		par_exp = Random.Range (e.par_exp_min, e.par_exp_max);
		aimtime = Random.Range (enemyscript.aimtime_min, enemyscript.aimtime_max);
		toggle_time= Random.Range(2f,3.5f);
		dynamic_time= Random.Range(1f,3f);

		// Multiplayer replaces the random draws with fixed per-ID values. For AI bots the static
		// counter enemy_time.i hands out IDs 0 to 9 in turn. Example: the eleventh bot sees i =
		// 10, which wraps to 0, so it gets ID 0 and leaves i at 1.
		if (BIOMenu.gameType == GameType.MultiPlayer) 
		{
			Debug.Log ("enemy time opponent <><><> " + ID);
			if (enemy_time.i > 9) 
			{
				enemy_time.i = 0;
			}
			if (GlobalScript.isAIBot) {
				ID = enemy_time.i;
			}
			// Each array must have an entry at index ID. Non-bot enemies keep whatever ID was
			// assigned to them.
			full_exp = e.full_exp [ID];
			full_pro = e.full_pro [ID];
			fire_cro = e.fire_crouch [ID];
			fire_sta = e.fire_stand [ID];
			par_exp = e.par_exp [ID];
			aimtime = e.aim_time [ID];
			toggle_time = e.toggle_time [ID];
			dynamic_time = e.dynamic_time [ID];

			enemy_time.i++;
		}

		// The slot index comes from enemy_ji.local_sel. The enemy claims it at once, and
		// enemiesAtPos is set to 1 rather than incremented.
		a_loc = enemy_ji.local_sel;
		pos_type = scene.positionfeature [a_loc].positiontype;
		no_fire = scene.positionfeature [a_loc].cant_fire_at;

		scene.positionfeature [a_loc].occupied = true;
		scene.positionfeature [a_loc].enemiesAtPos = 1;

		fixedtime = 0;
		cur_pl_pos = FirstAnimatorScript.t+1;

		fires = 0;

		if (SceneLoader.isLowerEndDevice) {
			lower = true;
		}

	}

		/// <summary>
		/// Sets or clears the isShot animator bool.
		/// </summary>
		public void changeValueOfIsShoot(bool value){
			anim.SetBool(h_shoot,value);

		}

	/// <summary>
	/// Early returns come first: pause, no player yet, multiplayer not running or over, a zero
	/// aimtime, death, and unset timings. Only after these does the pos_type branch run. Animator
	/// states are read once per frame before the branch.
	/// </summary>
	void Update ()
	{
			if (PauseLanlerio.instance != null) {
				return;
			} 

			// Searches for the Player tag every frame until an object is found. The frame is
			// skipped until then, because every branch below aims at player.
			if ((player == null)) {
				GameObject go = GameObject.FindGameObjectWithTag ("Player");
				if (go != null) {
					player = go.transform;
				} else {
				
					return;
				}
			}

			// Re-claims the current slot while not moving, so no other enemy's change_position
			// picks it as free.
			if (move == false && scene.positionfeature [a_loc].occupied == false) {
				scene.positionfeature [a_loc].occupied = true;
			}

			// When more than one enemy counts at this slot, any pending move is cancelled.
			// footStepCount also drops by one each frame for as long as this lasts, but never
			// below 0.
			if (scene.positionfeature [a_loc].enemiesAtPos > 1) { 
				move = false; 
				if (e.footStepCount > 0) {
					e.footStepCount--;
				}
			}

			// In multiplayer a finished game forces run off and idle on, and the rest of the frame
			// is skipped.
			if (BIOMenu.gameType == GameType.MultiPlayer) {
				if (WonMultiPlayer.gameOverMulti) {
					anim.SetBool (h_run, false);
					anim.SetBool (h_idle, true);
					return;
				}
				if (!GlobalScript.gameStartedMulti) {
					return;
				}
			}

			if (BIOMenu.gameType == GameType.MultiPlayer) 
			{
				dynamic = false;
			}

			currentBaseState=anim.GetCurrentAnimatorStateInfo(0);
			if (anim.layerCount == 2) {
				 layer2CurrentState=anim.GetCurrentAnimatorStateInfo(1);
			}

			// A non-positive aimtime is re-drawn from the enemy_script range and the frame is
			// skipped, so the idle fire timer always compares against a positive value.
			if (aimtime <= 0) {
				aimtime = Random.Range (enemyscript.aimtime_min, enemyscript.aimtime_max);
				return;
			}

			// A dead enemy frees its slot every frame and keeps its gun off.
			if (died) {
				scene.positionfeature [a_loc].occupied = false;
				scene.positionfeature [a_loc].enemiesAtPos = 0;
				gunner.Fire = false;
				return;
			}

			// A zero full_exp is read as timings not set yet. Only the five exposure and fire
			// values are re-drawn here, not aimtime, toggle_time or dynamic_time.
			if (full_exp == 0) {
				full_exp = Random.Range (e.full_exp_min, e.full_exp_max);
				full_pro = Random.Range (e.full_pro_min, e.full_pro_max);
				fire_cro = Random.Range (e.fire_crouch_min, e.fire_crouch_max);
				fire_sta = Random.Range (e.fire_stand_min, e.fire_stand_max);
				par_exp = Random.Range (e.par_exp_min, e.par_exp_max);
				return;
		}

		// When layer two is back in its idle state, the hit-duck and hit-run requests are cleared
		// so the same reaction does not start again.
		if (layer2CurrentState.nameHash == newstate) {
			anim.SetBool (h_hit_duck, false);
			anim.SetBool (h_hit_duck1, false);
			anim.SetBool (h_hit_run, false);
		} 

		// pos_type 1 never relocates. From idle it can only duck (when dynamic), fire or wave, so
		// the run branch here only finishes the first approach.
		if (pos_type == 1) {//<light green or medium cover >
			cur_pl_pos = FirstAnimatorScript.t + 1; //1-4, 1top, 2=Right S, 3=Left S, 4= Left block
			// These two checks are separate ifs, not part of the else-if chain below, so a
			// charging state also goes through that chain in the same frame.
			if (currentBaseState.nameHash == chargingInWave) {
				bowScriptEnemyref.changeTakePosVariable (true);
				if (is_hit) {
					hitIdeal ();
}
} 
			if (currentBaseState.nameHash == chargingSimple) {
				bowScriptEnemyref.changeTakePosVariable (true);
				if (is_hit) {
					hitIdeal ();
				}
			} 
			if (currentBaseState.nameHash == idlestate) {
				if (!hitting && !anim.GetBool (h_duck) && !anim.GetBool (h_fire_stand) && !anim.GetBool (h_wave)) {
					bowScriptEnemyref.changeTakePosVariable (true);
				}
			
				// While enemy_ji.not_dead_yet is true the frame ends here, after the first
				// bowScriptEnemyref update. The layer-two hit check at the end of the branch is
				// skipped as well.
				if (enemy_ji.not_dead_yet) {
					return;
				} else {
					isidle = true;
				}

				// On low-end devices the enemy turns toward the player only on frames where
				// frameCount % 9 equals ID % 9, once every 9 frames.
				if (!lower) {
					transform.LookAt (player);	
				} else if (Time.frameCount % 9 == ID % 9) {
					transform.LookAt (player);	
				}

				// Idle builds fixedtime up to aimtime. Example: with aimtime 2 at 60 fps, about
				// 120 idle frames pass before stand-fire is requested, unless a hit, a dynamic
				// duck or a wave comes first.
				if (fixedtime < aimtime) {
					fixedtime += Time.deltaTime;
				}
			
				gunner.Fire = false;
				// The first matching case wins: a pending hit, then a dynamic duck, then firing,
				// then a wave. Each later case also requires that no duck or wave request is
				// already pending.
				if (is_hit) {
					hitIdeal ();
			} else if (dynamic && !hitting && !anim.GetBool (h_duck) && !anim.GetBool (h_wave)) {
					dynamic_timer += Time.deltaTime;
					if (dynamic_timer > dynamic_time && !hitting) {
						anim.SetBool (h_idle, false);
						anim.SetBool (h_duck, true);
						bowScriptEnemyref.changeTakePosVariable (false);
						dynamic_timer = 0;
						dynamic = false;
					}
				} else if ((fixedtime >= aimtime) && !hitting && !anim.GetBool (h_duck) && !anim.GetBool (h_wave)) {
					// fires counts fire requests across all enemies, since the field is static.
					anim.SetBool (h_fire_stand, true);	
					anim.SetBool (h_idle, false);
					fixedtime = 0;
					fires++;
				} else if (waver && !anim.GetBool (h_duck) && !hitting && !anim.GetBool (h_fire_stand)) {
					waver = false;
					anim.SetBool (h_wave, true);
				}
				// angle_check makes the next run_to_newposition choose its run type once.
				// lookWeight restarts from 0 for the head turn during that run.
				angle_check = true;
				lookWeight = 0;
			
			} else if (currentBaseState.nameHash == duckstate) {
				gunner.Fire = false;
				isidle = false;
				// After full_pro seconds in duck the enemy is sent to peep, and peepstate_fcn then
				// times the peep with par_exp.
				if (fixedtime < full_pro) {
					fixedtime += Time.deltaTime;
				}
			
				if (is_hit) {
					hit_duck ();
				} else if (fixedtime > full_pro && !hitting) {
					anim.SetBool (h_peep, true);
					anim.SetBool (h_duck, false);
					fixedtime = 0;
				}
			
			} else if (currentBaseState.nameHash == timepass_idle) {
				if (!lower) {
					transform.LookAt (player);	
				} else if (Time.frameCount % 9 == ID % 9) {
					transform.LookAt (player);	
				}
				if (is_hit) {
					hit_duck ();
				}
				gunner.Fire = false;
				isidle = false;
			

			} else if (currentBaseState.nameHash == fire_stand_state || currentBaseState.nameHash == fire_stand_state_shoot) {
				if (!lower) {
					transform.LookAt (player);	
				} else if (Time.frameCount % 9 == ID % 9) {
					transform.LookAt (player);	
				}
				// In the shoot sub-state the arrow is shown again once arrowEnableTime passes 0.7
				// seconds. Every other frame in these states resets the count, so each shoot visit
				// times from zero.
				if (currentBaseState.nameHash == fire_stand_state_shoot ) {
					gunner.canshoot=true;
					if (arrowEnableTime < 0.7f) {
						arrowEnableTime += Time.deltaTime;
					} else {
						arrow.gameObject.SetActive (true);
					}

				} else {
					arrowEnableTime = 0f;
				}
				// The fire timer stops while a duck request is pending, so a request made by this
				// branch is not raised again.
				if (fixedtime < fire_sta && !anim.GetBool (h_duck)) {
					fixedtime += Time.deltaTime;
				}
				// Firing needs the player's current spot to differ from the one this slot cannot
				// fire at. Otherwise the enemy stands exposed without shooting for that frame.
				if ((cur_pl_pos != no_fire) && !anim.GetBool (h_duck) && !hitting) {
					gunner.Fire = true; 	
				}
				if (is_hit) {
					hitIdeal ();
				} else if (fixedtime >= fire_sta && !hitting && currentBaseState.nameHash == fire_stand_state) {
					
					arrowEnableTime = 0f;
					arrow.gameObject.SetActive (true);
					anim.SetBool (h_fire_stand, false);	
					anim.SetBool (h_duck, true);	
					bowScriptEnemyref.changeTakePosVariable (false);
					fixedtime = 0;
					gunner.Fire = false;
					gunner.canshoot = true;
				}
				isidle = false;
			} else if (currentBaseState.nameHash == peepstate) {
				peepstate_fcn ();
				isidle = false;
			
			} else if (currentBaseState.nameHash == idling) {
				if (!lower) {
					transform.LookAt (player);	
				} else if (Time.frameCount % 9 == ID % 9) {
					transform.LookAt (player);	
				}
				gunner.Fire = false;
				if (is_hit) {
					hitIdeal ();
				}
				isidle = false;
			} else if (currentBaseState.nameHash == run) {
				bowScriptEnemyref.changeTakePosVariable (false);
				// Footsteps play only when no splash is showing, sound is on, the clip is not
				// already playing, and fewer than five footStepCount entries are counted on
				// enemy_time.
				if (SceneLoader.Instance.splash == null &&  !footstep.isPlaying && SettingsLanlerio.isSound) {
					footstep.volume = 0.5f;
					if (e.footStepCount < 5) {
						footstep.Play ();
					}
				}
				gunner.Fire = false;
				// A hit while running only starts the layer-two hit-run reaction and clears
				// is_hit. hitIdeal is not called, so the run carries on.
				if (is_hit) {
					anim.SetBool (h_hit_run, true);
					is_hit = false;
				}
				// Until done, the enemy follows the approach waypoints. Once there it switches to
				// idle. There is no move check here because pos_type 1 never calls
				// change_position.
				if (!done) {
					run_to_position ();
				} else {
					anim.SetBool (h_idle, true);
					anim.SetBool (h_run, false);
					bowScriptEnemyref.changeTakePosVariable (true);
					if (!lower) {
						transform.LookAt (player);	
					} else if (Time.frameCount % 9 == ID % 9) {
						transform.LookAt (player);	
					}
				}
				isidle = false;
			} else if (currentBaseState.nameHash == wave) {
				// The wave request is cleared as soon as the wave state is entered, so the wave
				// plays once per request.
				anim.SetBool (h_wave, false);
				bowScriptEnemyref.changeTakePosVariable (false);
				if (is_hit) {
					hitIdeal ();
				}
			} else if (currentBaseState.nameHash == hit_anim2) {
				hitting = false;
				gunner.Fire = false;
				anim.SetBool (h_idle, true);
				anim.SetBool (h_hit_stand, false);

			} else if (currentBaseState.nameHash == recoverstate) {
				hitting = false;
				gunner.Fire = false;
				anim.SetBool (h_hit_aim, false);
				anim.SetBool (h_idle, true);
			
			}


			// Layer-two hit-duck states end the hitting lock the same way for duck-side hits.
			if (layer2CurrentState.nameHash == hitduck || layer2CurrentState.nameHash == hitduck2) {
				hitting = false;
				gunner.Fire = false;
				isidle = false;
			

		}
		} else if (pos_type == 2) {
			// pos_type 2 adds relocation. Idle tries change_position every toggle_time seconds,
			// and a dynamic enemy can also relocate straight from duck.
			cur_pl_pos = FirstAnimatorScript.t + 1; //1-4 1=L,2=TL,3,=TR,4=R
			if (currentBaseState.nameHash == chargingInWave) {
				bowScriptEnemyref.changeTakePosVariable (true);
				if (is_hit) {
					hitIdeal ();
				}
			}
			if (currentBaseState.nameHash == chargingSimple) {
				bowScriptEnemyref.changeTakePosVariable (true);
				if (is_hit) {
					hitIdeal ();
				}
			}
			if (currentBaseState.nameHash == idlestate) {
				if (!hitting && !anim.GetBool (h_duck) && !anim.GetBool (h_fire_stand) && !anim.GetBool (h_wave)) {
					bowScriptEnemyref.changeTakePosVariable (true);
				}
			
				if (enemy_ji.not_dead_yet) {
					return;
				}

				if (!lower) {
					transform.LookAt (player);	
				} else if (Time.frameCount % 9 == ID % 9) {
					transform.LookAt (player);	
				}

				gunner.Fire = false;
				// The timer stops just past toggle_time and is reset only when a relocation is
				// attempted, so one attempt follows as soon as the other conditions allow.
				if (timer <= toggle_time) {
					timer += Time.deltaTime;
				}
				if (fixedtime < aimtime) {
					fixedtime += Time.deltaTime;
				}
				
				if (is_hit) {
					hitIdeal ();
				} else if (timer > toggle_time && scene.positionfeature [a_loc].neighbour.Length > 0 && !anim.GetBool (h_fire_stand) && !hitting && !anim.GetBool (h_duck) && !anim.GetBool (h_wave)) { 
					timer = 0;
					change_position ();
					runspeed = UnityEngine.Random.Range (minRunSpeed, maxRunSpeed);
				} else if (dynamic) {
					dynamic_timer += Time.deltaTime;
					if (dynamic_timer > dynamic_time && !hitting && !anim.GetBool (h_run) && !anim.GetBool (h_fire_stand) && !anim.GetBool (h_wave)) {
						anim.SetBool (h_duck, true);
						anim.SetBool (h_idle, false);
						bowScriptEnemyref.changeTakePosVariable (false);
						dynamic_timer = 0;
						dynamic = false;
					}
				} else if ((fixedtime >= aimtime) && !letsc && !anim.GetBool (h_run) && !hitting && !anim.GetBool (h_duck)) {
					anim.SetBool (h_fire_stand, true);	
					anim.SetBool (h_idle, false);
					fixedtime = 0;
				dynamic_timer = 0;
					fires++;

				} else if (waver && !anim.GetBool (h_duck) && !hitting && !anim.GetBool (h_run) && !anim.GetBool (h_fire_stand)) {
					waver = false;
					anim.SetBool (h_wave, true);
				}
				angle_check = true;
				lookWeight = 0;
				isidle = true;

			} else if (currentBaseState.nameHash == duckstate) {
				gunner.Fire = false;
				if (fixedtime < full_pro) {
					fixedtime += Time.deltaTime;
				}
				if (is_hit) {
					hit_duck ();
				} else if (dynamic) {
				
					// A dynamic enemy in duck waits dynamic_time seconds and then relocates
					// instead of peeping, provided it has neighbours and no peep is pending.
					dynamic_timer_duck += Time.deltaTime;
					if (dynamic_timer_duck > dynamic_time && scene.positionfeature [a_loc].neighbour.Length > 0 && !hitting && !anim.GetBool (h_peep)) {
						dynamic_timer_duck = 0;
						dynamic = false;
						change_position ();
						runspeed = UnityEngine.Random.Range (minRunSpeed, maxRunSpeed);
					}
				} else if ((fixedtime >= full_pro) && !anim.GetBool (h_run) && !letsc && !hitting) {
					anim.SetBool (h_peep, true);
					anim.SetBool (h_duck, false);
					fixedtime = 0;
				}
				isidle = false;
			} else if (currentBaseState.nameHash == timepass_idle) {
				if (!lower) {
					transform.LookAt (player);	
				} else if (Time.frameCount % 9 == ID % 9) {
					transform.LookAt (player);	
				}
				if (is_hit) {
					hit_duck ();
				}
				gunner.Fire = false;
				isidle = false;

			} else if (currentBaseState.nameHash == fire_stand_state || currentBaseState.nameHash == fire_stand_state_shoot) {
				if (!lower) {
					transform.LookAt (player);	
				} else if (Time.frameCount % 9 == ID % 9) {
					transform.LookAt (player);	
				}
				if (currentBaseState.nameHash == fire_stand_state_shoot ) {

					gunner.canshoot=true;
					if (arrowEnableTime < 0.7f) {
						arrowEnableTime += Time.deltaTime;
					} else {
						arrow.gameObject.SetActive (true);
					}
				} else {
					arrowEnableTime = 0f;
				}

				if (fixedtime < fire_sta && !anim.GetBool (h_duck)) {
					fixedtime += Time.deltaTime;
				}
				if ((cur_pl_pos != no_fire) && !anim.GetBool (h_duck) && !hitting) {
					gunner.Fire = true; 	
				}
				if (is_hit) {
					hitIdeal ();
				} else if (fixedtime >= fire_sta && !hitting && currentBaseState.nameHash == fire_stand_state) {
					
					arrowEnableTime = 0f;
					arrow.gameObject.SetActive (true);
					anim.SetBool (h_duck, true);	
					bowScriptEnemyref.changeTakePosVariable (false);
					anim.SetBool (h_fire_stand, false);	
					fixedtime = 0;
					gunner.Fire = false;
					gunner.canshoot = true;
				}
				isidle = false;
			} else if (currentBaseState.nameHash == idling) {
				gunner.Fire = false;
				if (!lower) {
					transform.LookAt (player);	
				} else if (Time.frameCount % 9 == ID % 9) {
					transform.LookAt (player);	
				}
				if (is_hit) {
					hitIdeal ();
				}
				isidle = false;

			} else if (currentBaseState.nameHash == peepstate) {
				peepstate_fcn ();
				isidle = false;

			} else if (currentBaseState.nameHash == run) {
				bowScriptEnemyref.changeTakePosVariable (false);
				if (SceneLoader.Instance.splash == null && !footstep.isPlaying && SettingsLanlerio.isSound) {
					footstep.volume = 0.5f;
					if (e.footStepCount < 5) {
						footstep.Play ();
					}
				}
				gunner.Fire = false;
				if (is_hit) {
					anim.SetBool (h_hit_run, true);
					is_hit = false;
				}
				if (!done) {
						run_to_position ();
				} else {
					if (move) {
						// Arriving in the run state with a move pending switches pos_type to the
						// destination slot's type, so the next frame uses that slot's branch.
						// newnumber is 1-based, hence the -1.
						pos_type = scene.positionfeature [newnumber - 1].positiontype;
						run_to_newposition ();
					} else {
						anim.SetBool (h_duck, false);
						anim.SetBool (h_idle, true);
						bowScriptEnemyref.changeTakePosVariable (true);
						anim.SetBool (h_run, false);
						if (!lower) {
							transform.LookAt (player);	
						} else if (Time.frameCount % 9 == ID % 9) {
							transform.LookAt (player);	
						}
					}
				}
				isidle = false;
			} else if (currentBaseState.nameHash == wave) {
				bowScriptEnemyref.changeTakePosVariable (false);
				anim.SetBool (h_wave, false);
				if (is_hit) {
					hitIdeal ();
				}
			} else if (currentBaseState.nameHash == hit_anim2) {
				hitting = false;
				gunner.Fire = false;
				anim.SetBool (h_idle, true);
				anim.SetBool (h_hit_stand, false);

			} else if (currentBaseState.nameHash == recoverstate) {
				hitting = false;
				gunner.Fire = false;
				anim.SetBool (h_hit_aim, false);
				anim.SetBool (h_idle, true);

			}

			if (layer2CurrentState.nameHash == hitduck || layer2CurrentState.nameHash == hitduck2) {
				hitting = false;
				gunner.Fire = false;
				isidle = false;
				
			}
		} else if (pos_type == 3) {
			// pos_type 3 has no firing, ducking or peeping. Idle only relocates or waves, and its
			// timer grows without a cap until a relocation attempt resets it.
			if (currentBaseState.nameHash == chargingInWave) {
				bowScriptEnemyref.changeTakePosVariable (true);
				if (is_hit) {
					hitIdeal ();
				}
			}
			if (currentBaseState.nameHash == chargingSimple) {
				bowScriptEnemyref.changeTakePosVariable (true);
				if (is_hit) {
					hitIdeal ();
				}
			}
			cur_pl_pos = FirstAnimatorScript.t + 1; //1-4
			if (currentBaseState.nameHash == idlestate) {
				if (!hitting && !anim.GetBool (h_wave) && !anim.GetBool (h_run)) {
					bowScriptEnemyref.changeTakePosVariable (true);
				}
			
				if (enemy_ji.not_dead_yet) {
					return;
				}

				timer += Time.deltaTime;

				if (!lower) {
					transform.LookAt (player);	
				} else if (Time.frameCount % 9 == ID % 9) {
					transform.LookAt (player);	
				}

				gunner.Fire = false;
				if (is_hit) {
					hitIdeal ();
				} else if (timer > toggle_time && scene.positionfeature [a_loc].neighbour.Length > 0 && !hitting && !anim.GetBool (h_wave)) { 
					timer = 0;
					change_position ();
					runspeed = UnityEngine.Random.Range (minRunSpeed, maxRunSpeed);
				} else if (waver && !hitting && !anim.GetBool (h_run)) {
					waver = false;
					anim.SetBool (h_wave, true);
				}
				angle_check = true;
				lookWeight = 0;
				isidle = true;

			} else if (currentBaseState.nameHash == idling) {
				gunner.Fire = false;
				if (!lower) {
					transform.LookAt (player);	
				} else if (Time.frameCount % 9 == ID % 9) {
					transform.LookAt (player);	
				}
				if (is_hit) {
					hitIdeal ();
				}
				isidle = false;
			

			} else if (currentBaseState.nameHash == run) {
				bowScriptEnemyref.changeTakePosVariable (false);
				if (SceneLoader.Instance.splash == null && !footstep.isPlaying && SettingsLanlerio.isSound) {
					footstep.volume = 0.5f;
					if (e.footStepCount < 5) {
						footstep.Play ();
					}
				}
				gunner.Fire = false;
				if (is_hit) {
					anim.SetBool (h_hit_run, true);
					is_hit = false;
				}
				if (!done) {
					run_to_position ();
				} else {
					if (move) {
						pos_type = scene.positionfeature [newnumber - 1].positiontype;
						run_to_newposition ();
					} else {
						anim.SetBool (h_idle, true);
						bowScriptEnemyref.changeTakePosVariable (true);
						anim.SetBool (h_run, false);
						if (!lower) {
							transform.LookAt (player);	
						} else if (Time.frameCount % 9 == ID % 9) {
							transform.LookAt (player);	
						}
					}
				}
				isidle = false;
			} else if (currentBaseState.nameHash == wave) {
				bowScriptEnemyref.changeTakePosVariable (false);
				anim.SetBool (h_wave, false);
				if (is_hit) {
					hitIdeal ();
				}
			} else if (currentBaseState.nameHash == hit_anim2) {
				hitting = false;
				gunner.Fire = false;
				anim.SetBool (h_idle, true);
				anim.SetBool (h_hit_stand, false);

			} else if (currentBaseState.nameHash == recoverstate) {
				hitting = false;
				gunner.Fire = false;
				anim.SetBool (h_hit_aim, false);
				anim.SetBool (h_idle, true);

			}

			if (layer2CurrentState.nameHash == hitduck || layer2CurrentState.nameHash == hitduck2) {
				hitting = false;
				gunner.Fire = false;
				isidle = false;
			

		}
		} else if (pos_type == 4) {
			// pos_type 4 fires from idle and returns to idle instead of ducking. Its fire timers
			// are therefore gated on the idle request rather than the duck request.
			cur_pl_pos = FirstAnimatorScript.t + 1; //1-4
			if (currentBaseState.nameHash == chargingInWave) {
				bowScriptEnemyref.changeTakePosVariable (true);
				if (is_hit) {
					hitIdeal ();
				}
			}
			if (currentBaseState.nameHash == chargingSimple) {
				bowScriptEnemyref.changeTakePosVariable (true);
				if (is_hit) {
					hitIdeal ();
				}
			}
			if (currentBaseState.nameHash == idlestate) {
				if (!hitting && !anim.GetBool (h_run) && !anim.GetBool (h_fire_stand) && !anim.GetBool (h_wave)) {
					bowScriptEnemyref.changeTakePosVariable (true);
				}
			
				if (enemy_ji.not_dead_yet) {
					return;
				}

				if (!lower) {
					transform.LookAt (player);	
				} else if (Time.frameCount % 9 == ID % 9) {
					transform.LookAt (player);	
				}
				gunner.Fire = false;
				if (timer <= toggle_time) {
					timer += Time.deltaTime;
				}
				if (fixedtime < aimtime) {
					fixedtime += Time.deltaTime;
				}
				
				if (is_hit) {
					hitIdeal ();
				} else if (timer > toggle_time && scene.positionfeature [a_loc].neighbour.Length > 0 && !anim.GetBool (h_fire_stand) && !hitting && !anim.GetBool (h_wave)) { 
					timer = 0;
					change_position ();
					runspeed = UnityEngine.Random.Range (minRunSpeed, maxRunSpeed);
				} else if (dynamic) {
					dynamic_timer += Time.deltaTime;
					if (dynamic_timer > dynamic_time && scene.positionfeature [a_loc].neighbour.Length > 0 && !hitting && !anim.GetBool (h_fire_stand) && !anim.GetBool (h_wave)) {
						dynamic_timer = 0;
						dynamic = false;
						change_position ();
						runspeed = UnityEngine.Random.Range (minRunSpeed, maxRunSpeed);
					}
				} else if ((fixedtime >= aimtime) && !letsc && !anim.GetBool (h_run) && !hitting && !anim.GetBool (h_wave)) {
					anim.SetBool (h_fire_stand, true);	
					anim.SetBool (h_idle, false);
					fixedtime = 0;
					fires++;
				} else if (waver && !hitting && !anim.GetBool (h_run) && !anim.GetBool (h_fire_stand)) {
					waver = false;
					anim.SetBool (h_wave, true);
				}
				angle_check = true;
				lookWeight = 0;
				isidle = true;
			
			}  else if (currentBaseState.nameHash == idling) {
				gunner.Fire = false;
				if (!lower) {
					transform.LookAt (player);	
				} else if (Time.frameCount % 9 == ID % 9) {
					transform.LookAt (player);	
				}
				if (is_hit) {
					hitIdeal ();
				}
				isidle = false;
			} else if (currentBaseState.nameHash == fire_stand_state || currentBaseState.nameHash == fire_stand_state_shoot) {
				if (!lower) {
					transform.LookAt (player);	
				} else if (Time.frameCount % 9 == ID % 9) {
					transform.LookAt (player);	
				}
				if (currentBaseState.nameHash == fire_stand_state_shoot ) {

					gunner.canshoot=true;
				
					if (arrowEnableTime < 0.7f) {
						arrowEnableTime += Time.deltaTime;
					} else {
						arrow.gameObject.SetActive (true);
					}
				} else {
					arrowEnableTime = 0f;
				}
				// While an idle request is pending the volley is ending, so the counter stops and
				// gunner.Fire is not raised again.
				if (fixedtime < fire_sta && !anim.GetBool (h_idle)) {
					fixedtime += Time.deltaTime;
				}
				if ((cur_pl_pos != no_fire) && !anim.GetBool (h_idle) && !hitting) {
					gunner.Fire = true; 	
				}
				if (is_hit) {
					hitIdeal ();
				} else if (fixedtime >= fire_sta && !hitting && currentBaseState.nameHash == fire_stand_state) {
					
					arrowEnableTime = 0f;
					arrow.gameObject.SetActive (true);
					anim.SetBool (h_idle, true);
					anim.SetBool (h_fire_stand, false);	

					gunner.Fire = false;
					gunner.canshoot = true;

					fixedtime = 0;
				}
				isidle = false;
			} 
			else if (currentBaseState.nameHash == run) {
				bowScriptEnemyref.changeTakePosVariable (false);
				if (SceneLoader.Instance.splash == null  && !footstep.isPlaying && SettingsLanlerio.isSound) {
					footstep.volume = 0.5f;
					if (e.footStepCount < 5) {
						footstep.Play ();
					}
				}
				gunner.Fire = false;
				if (is_hit) {
					anim.SetBool (h_hit_run, true);
					is_hit = false;
				}
				if (!done) {
					run_to_position ();
				} else {
					if (move) {
						pos_type = scene.positionfeature [newnumber - 1].positiontype;
						run_to_newposition ();
					} else {
						anim.SetBool (h_idle, true);
						bowScriptEnemyref.changeTakePosVariable (true);
						anim.SetBool (h_run, false);
						if (!lower) {
							transform.LookAt (player);	
						} else if (Time.frameCount % 9 == ID % 9) {
							transform.LookAt (player);	
						}
					}
				}
				isidle = false;
			} else if (currentBaseState.nameHash == wave) {
				bowScriptEnemyref.changeTakePosVariable (false);
				anim.SetBool (h_wave, false);
				if (is_hit) {
					hitIdeal ();
				}
			} else if (currentBaseState.nameHash == hit_anim2) {
				hitting = false;
				gunner.Fire = false;
				anim.SetBool (h_idle, true);
				anim.SetBool (h_hit_stand, false);

			} else if (currentBaseState.nameHash == recoverstate) {
				hitting = false;
				gunner.Fire = false;
				anim.SetBool (h_hit_aim, false);
				anim.SetBool (h_idle, true);

			}
			if (layer2CurrentState.nameHash == hitduck || layer2CurrentState.nameHash == hitduck2) {
				hitting = false;
				gunner.Fire = false;
				isidle = false;
			

		}

		} else if (pos_type == 5) {
			// In pos_type 5 the idle counter grows only while it is below full_exp, but firing
			// needs it to reach aimtime. Example: with full_exp 3 and aimtime 2, fire is requested
			// after 2 seconds of idle.
			cur_pl_pos = FirstAnimatorScript.t + 1; //1-4
			if (currentBaseState.nameHash == chargingInWave) {
				bowScriptEnemyref.changeTakePosVariable (true);
				if (is_hit) {
					hitIdeal ();
				}
			}
			if (currentBaseState.nameHash == chargingSimple) {
				bowScriptEnemyref.changeTakePosVariable (true);
				if (is_hit) {
					hitIdeal ();
				}
			}
			if (currentBaseState.nameHash == idlestate) {
				if (!hitting && !anim.GetBool (h_run) && !anim.GetBool (h_fire_stand) && !anim.GetBool (h_wave)) {
					bowScriptEnemyref.changeTakePosVariable (true);
				}
			
				if (enemy_ji.not_dead_yet) {
					return;
				}
				if (!lower) {
					transform.LookAt (player);	
				} else if (Time.frameCount % 9 == ID % 9) {
					transform.LookAt (player);	
				}
				gunner.Fire = false;
				if (timer <= toggle_time) {
					timer += Time.deltaTime;
				}
				// The cap here is full_exp, whereas pos_type 2, 4 and 6 cap the same counter at
				// aimtime.
				if (fixedtime < full_exp) {
					fixedtime += Time.deltaTime;
				}
				

				if (is_hit) {
					hitIdeal ();
				} else if (timer > toggle_time && scene.positionfeature [a_loc].neighbour.Length > 0 && !anim.GetBool (h_fire_stand) && !hitting && !anim.GetBool (h_wave) ) {
					timer = 0;
					change_position ();
					runspeed = UnityEngine.Random.Range (minRunSpeed, maxRunSpeed);
				} else if (dynamic) {
					dynamic_timer += Time.deltaTime;
					if (dynamic_timer > dynamic_time && scene.positionfeature [a_loc].neighbour.Length > 0 && !anim.GetBool (h_fire_stand) && !hitting && !anim.GetBool (h_wave)) {
						dynamic_timer = 0;
						dynamic = false;
						change_position ();
						runspeed = UnityEngine.Random.Range (minRunSpeed, maxRunSpeed);
					}
				} else if ((fixedtime >= aimtime) && !letsc && !anim.GetBool (h_run) && !hitting) {
					anim.SetBool (h_fire_stand, true);	
					anim.SetBool (h_idle, false);
					fixedtime = 0;
					fires++;
				} else if (waver && !anim.GetBool (h_run) && !hitting && !anim.GetBool (h_fire_stand)) {
					waver = false;
					anim.SetBool (h_wave, true);
				}
				angle_check = true;
				lookWeight = 0;
				isidle = true;
			} else if (currentBaseState.nameHash == fire_stand_state || currentBaseState.nameHash == fire_stand_state_shoot) {
				if (!lower) {
					transform.LookAt (player);	
				} else if (Time.frameCount % 9 == ID % 9) {
					transform.LookAt (player);	
				}
				if (currentBaseState.nameHash == fire_stand_state_shoot ) {
					gunner.canshoot=true;
				
					if (arrowEnableTime < 0.7f) {
						arrowEnableTime += Time.deltaTime;
					} else {
						arrow.gameObject.SetActive (true);
					}
				} else {
					arrowEnableTime = 0f;
				}
				if (fixedtime < fire_sta && !anim.GetBool (h_idle)) {
					fixedtime += Time.deltaTime;
				}
				if ((cur_pl_pos != no_fire) && !anim.GetBool (h_idle) && !hitting) {
					gunner.Fire = true; 	
				}
				if (is_hit) {
					hitIdeal ();
				} else if (fixedtime >= fire_sta && !hitting && currentBaseState.nameHash == fire_stand_state) {
					
					arrowEnableTime = 0f;
					arrow.gameObject.SetActive (true);
					anim.SetBool (h_idle, true);
					anim.SetBool (h_fire_stand, false);	
					fixedtime = 0;
					gunner.Fire = false;
					gunner.canshoot = true;
				}
				isidle = false;
			
			} else if (currentBaseState.nameHash == idling) {
				gunner.Fire = false;
				if (!lower) {
					transform.LookAt (player);	
				} else if (Time.frameCount % 9 == ID % 9) {
					transform.LookAt (player);	
				}
				if (is_hit) {
					hitIdeal ();
				}
				isidle = false;
			} else if (currentBaseState.nameHash == run) {
				bowScriptEnemyref.changeTakePosVariable (false);
				if (SceneLoader.Instance.splash == null  && !footstep.isPlaying && SettingsLanlerio.isSound) {
					footstep.volume = 0.5f;
					if (e.footStepCount < 5) {
						footstep.Play ();
					}
				}
				gunner.Fire = false;
				if (is_hit) {
					anim.SetBool (h_hit_run, true);
					is_hit = false;
				}
				if (!done) {
					run_to_position ();
				} else {
					if (move) {
						pos_type = scene.positionfeature [newnumber - 1].positiontype;
						run_to_newposition ();
					} else {
						anim.SetBool (h_idle, true);
						bowScriptEnemyref.changeTakePosVariable (true);
						anim.SetBool (h_run, false);
						if (!lower) {
							transform.LookAt (player);	
						} else if (Time.frameCount % 9 == ID % 9) {
							transform.LookAt (player);	
						}
					}
				}
				isidle = false;
			} else if (currentBaseState.nameHash == wave) {
				bowScriptEnemyref.changeTakePosVariable (false);
				anim.SetBool (h_wave, false);
				if (is_hit) {
					hitIdeal ();
				}
			} else if (currentBaseState.nameHash == hit_anim2) {
				hitting = false;
				gunner.Fire = false;
				anim.SetBool (h_idle, true);
				anim.SetBool (h_hit_stand, false);

			} else if (currentBaseState.nameHash == recoverstate) {
				hitting = false;
				gunner.Fire = false;
				anim.SetBool (h_hit_aim, false);
				anim.SetBool (h_idle, true);

			}

			if (layer2CurrentState.nameHash == hitduck || layer2CurrentState.nameHash == hitduck2) {
				hitting = false;
				gunner.Fire = false;
				isidle = false;


		}
		} else if (pos_type == 6) {
			// pos_type 6 uses the spear tables for its approach and a Reload state in place of the
			// shoot sub-state. It skips the charging checks and most bowScriptEnemyref calls.
			cur_pl_pos = FirstAnimatorScript.t + 1; //1-4 1=L,2=TL,3,=TR,4=R

			if (currentBaseState.nameHash == idlestate) {

				if (enemy_ji.not_dead_yet) {
					return;
				}
				if (!lower) {
					transform.LookAt (player);	
				} else if (Time.frameCount % 9 == ID % 9) {
					transform.LookAt (player);	
				}
				gunner.Fire = false;
				if (timer <= toggle_time) {
					timer += Time.deltaTime;
				}
				if (fixedtime < aimtime) {
					fixedtime += Time.deltaTime;
				}
				
				if (is_hit) {
					hitIdeal ();
				} else if (timer > toggle_time && scene.positionfeature [a_loc].neighbour.Length > 0 && !anim.GetBool (h_fire_stand) && !hitting && !anim.GetBool (h_duck) && !anim.GetBool (h_wave)) { 
					timer = 0;
					change_position ();
					runspeed = UnityEngine.Random.Range (minRunSpeed, maxRunSpeed);
				} else if (dynamic) {
					dynamic_timer += Time.deltaTime;
					if (dynamic_timer > dynamic_time && !hitting && !anim.GetBool (h_run) && !anim.GetBool (h_fire_stand) && !anim.GetBool (h_wave)) {
						anim.SetBool (h_duck, true);
						anim.SetBool (h_idle, false);
						dynamic_timer = 0;
						dynamic = false;
					}
				} else if ((fixedtime >= aimtime) && !letsc && !anim.GetBool (h_run) && !hitting && !anim.GetBool (h_duck)) {
					anim.SetBool (h_fire_stand, true);	
					anim.SetBool (h_idle, false);
					fixedtime = 0;
				dynamic_timer= 0;
					fires++;

				} else if (waver && !anim.GetBool (h_duck) && !hitting && !anim.GetBool (h_run) && !anim.GetBool (h_fire_stand)) {
					waver = false;
					anim.SetBool (h_wave, true);
				}
				angle_check = true;
				lookWeight = 0;
				isidle = true;

			} else if (currentBaseState.nameHash == duckstate) {
				gunner.Fire = false;
				if (fixedtime < full_pro) {
					fixedtime += Time.deltaTime;
				}
				if (is_hit) {
					hit_duck ();
				} else if (dynamic) {
				
					dynamic_timer_duck += Time.deltaTime;
					if (dynamic_timer_duck > dynamic_time && scene.positionfeature [a_loc].neighbour.Length > 0 && !hitting && !anim.GetBool (h_peep)) {
						dynamic_timer_duck = 0;
						dynamic = false;
						change_position ();
						runspeed = UnityEngine.Random.Range (minRunSpeed, maxRunSpeed);
					}
				} else if ((fixedtime >= full_pro) && !anim.GetBool (h_run) && !letsc && !hitting) {
					anim.SetBool (h_peep, true);
					anim.SetBool (h_duck, false);
					fixedtime = 0;
				}
				isidle = false;
			} else if (currentBaseState.nameHash == timepass_idle) {
				if (!lower) {
					transform.LookAt (player);	
				} else if (Time.frameCount % 9 == ID % 9) {
					transform.LookAt (player);	
				}
				if (is_hit) {
					hit_duck ();
				}
				gunner.Fire = false;
				isidle = false;

			} else if (currentBaseState.nameHash == fire_stand_state || currentBaseState.nameHash == fire_stand_state_shoot || currentBaseState.nameHash == Spear_reloading) {
				if (!lower) {
					transform.LookAt (player);	
				} else if (Time.frameCount % 9 == ID % 9) {
					transform.LookAt (player);	
				}
				// During Reload the arrow reappears after 0.2 seconds instead of 0.7.
				if (currentBaseState.nameHash == Spear_reloading ) {

					gunner.canshoot=true;
					if (arrowEnableTime < 0.2f) {
						arrowEnableTime += Time.deltaTime;
					} else {

						arrow.gameObject.SetActive (true);
					}

				} else {
					arrowEnableTime = 0f;
				}
				if (fixedtime < fire_sta && !anim.GetBool (h_duck)) {
					fixedtime += Time.deltaTime;

				}

				if ((cur_pl_pos != no_fire) && !anim.GetBool (h_duck) && !hitting) {
					gunner.Fire = true; 	

				}
				if (is_hit) {
					hitIdeal ();
				} else if (fixedtime >= fire_sta && !hitting && currentBaseState.nameHash == fire_stand_state) {
					
					arrowEnableTime = 0f;
					arrow.gameObject.SetActive (true);
					anim.SetBool (h_duck, true);	
					anim.SetBool (h_fire_stand, false);	
					fixedtime = 0;
					gunner.Fire = false;
					gunner.canshoot = true;
				}
				isidle = false;
			} else if (currentBaseState.nameHash == idling) {
				gunner.Fire = false;
				if (!lower) {
					transform.LookAt (player);	
				} else if (Time.frameCount % 9 == ID % 9) {
					transform.LookAt (player);	
				}
				if (is_hit) {
					hitIdeal ();
				}
				isidle = false;

			} else if (currentBaseState.nameHash == peepstate) {
				peepstate_fcn ();
				isidle = false;

			} else if (currentBaseState.nameHash == run) {
				if (SceneLoader.Instance.splash == null  && !footstep.isPlaying && SettingsLanlerio.isSound) {
					footstep.volume = 0.5f;
					if (e.footStepCount < 5) {
						footstep.Play ();
					}
				}
				gunner.Fire = false;
				if (is_hit) {
					anim.SetBool (h_hit_run, true);
					is_hit = false;
				}
				if (!done) {
					// The spear approach reads the sniper waypoint tables, unlike the assault
					// tables used by pos_type 1 to 5.
					run_to_position_Spear ();
				} else {
					if (move) {
						pos_type = scene.positionfeature [newnumber - 1].positiontype;
						run_to_newposition ();
					} else {
						anim.SetBool (h_duck, false);
						anim.SetBool (h_idle, true);
						anim.SetBool (h_run, false);
						if (!lower) {
							transform.LookAt (player);	
						} else if (Time.frameCount % 9 == ID % 9) {
							transform.LookAt (player);	
						}
					}
				}
				isidle = false;
			} else if (currentBaseState.nameHash == wave) {
				anim.SetBool (h_wave, false);
				if (is_hit) {
					hitIdeal ();
				}
			} else if (currentBaseState.nameHash == hit_anim2) {
				hitting = false;
				gunner.Fire = false;
				anim.SetBool (h_idle, true);
				anim.SetBool (h_hit_stand, false);

			} else if (currentBaseState.nameHash == recoverstate) {
				hitting = false;
				gunner.Fire = false;
				anim.SetBool (h_hit_aim, false);
				anim.SetBool (h_idle, true);

			}

			if (layer2CurrentState.nameHash == hitduck || layer2CurrentState.nameHash == hitduck2) {
				hitting = false;
				gunner.Fire = false;
				isidle = false;
			

		}

		} else if (pos_type == 7) {
			// pos_type 7 mirrors pos_type 5 with spear timings: the idle counter is capped at
			// full_exp and fire goes back to idle. It has no duck or peep handling.
			cur_pl_pos = FirstAnimatorScript.t + 1; //1-4 1=L,2=TL,3,=TR,4=R

			if (currentBaseState.nameHash == idlestate) {

				if (enemy_ji.not_dead_yet) {
					return;
				}

				if (!lower) {
					transform.LookAt (player);	
				} else if (Time.frameCount % 9 == ID % 9) {
					transform.LookAt (player);	
				}

				gunner.Fire = false;
				if (timer <= toggle_time) {
					timer += Time.deltaTime;
				}
				if (fixedtime < full_exp) {
					fixedtime += Time.deltaTime;
				}
				
				if (is_hit) {
					hitIdeal ();
				} else if (timer > toggle_time && scene.positionfeature [a_loc].neighbour.Length > 0 && !anim.GetBool (h_fire_stand) && !hitting && !anim.GetBool (h_wave)) { 
					timer = 0;
					change_position ();
					runspeed = UnityEngine.Random.Range (minRunSpeed, maxRunSpeed);
				} else if (dynamic) {
					dynamic_timer += Time.deltaTime;
					if (dynamic_timer > dynamic_time && scene.positionfeature [a_loc].neighbour.Length > 0 && !anim.GetBool (h_fire_stand) && !hitting && !anim.GetBool (h_wave)) {
						dynamic_timer = 0;
						dynamic = false;
						change_position ();
						runspeed = UnityEngine.Random.Range (minRunSpeed, maxRunSpeed);
					}
				} else if ((fixedtime >= aimtime) && !letsc && !anim.GetBool (h_run) && !hitting) {
					anim.SetBool (h_fire_stand, true);	
					anim.SetBool (h_idle, false);
					fixedtime = 0;
					fires++;
				} else if (waver && !anim.GetBool (h_run) && !hitting && !anim.GetBool (h_fire_stand)) {
					waver = false;
					anim.SetBool (h_wave, true);
				}
				angle_check = true;
				lookWeight = 0;
				isidle = true;
			
			} else if (currentBaseState.nameHash == fire_stand_state || currentBaseState.nameHash == fire_stand_state_shoot || currentBaseState.nameHash == Spear_reloading) {
				if (!lower) {
					transform.LookAt (player);	
				} else if (Time.frameCount % 9 == ID % 9) {
					transform.LookAt (player);	
				}
				if (currentBaseState.nameHash == Spear_reloading ) {

					gunner.canshoot=true;
				
					if (arrowEnableTime < 0.2f) {
						arrowEnableTime += Time.deltaTime;
					} else {
						arrow.gameObject.SetActive (true);
					}
				} else {
					arrowEnableTime = 0f;
				}
				if (fixedtime < fire_sta && !anim.GetBool (h_idle)) {
					fixedtime += Time.deltaTime;
				}

				if ((cur_pl_pos != no_fire) && !anim.GetBool (h_idle) && !hitting) {
					gunner.Fire = true; 	
				}
				if (is_hit) {
					hitIdeal ();
				} else if (fixedtime >= fire_sta && !hitting && currentBaseState.nameHash == fire_stand_state) {
					
					arrowEnableTime = 0f;
					arrow.gameObject.SetActive (true);
					anim.SetBool (h_idle, true);
					anim.SetBool (h_fire_stand, false);	
					fixedtime = 0;
					gunner.Fire = false;
					gunner.canshoot = true;
				}
				isidle = false;
			} else if (currentBaseState.nameHash == idling) {
				gunner.Fire = false;
				if (!lower) {
					transform.LookAt (player);	
				} else if (Time.frameCount % 9 == ID % 9) {
					transform.LookAt (player);	
				}
				if (is_hit) {
					hitIdeal ();
				}
				isidle = false;


			} else if (currentBaseState.nameHash == run) {
				if (SceneLoader.Instance.splash == null  && !footstep.isPlaying && SettingsLanlerio.isSound) {
					footstep.volume = 0.5f;
					if (e.footStepCount < 5) {
						footstep.Play ();
					}
				}
				gunner.Fire = false;
				if (is_hit) {
					anim.SetBool (h_hit_run, true);
					is_hit = false;
				}
				if (!done) {
					run_to_position_Spear ();
				} else {
					if (move) {
						pos_type = scene.positionfeature [newnumber - 1].positiontype;
						run_to_newposition ();
					} else {
						anim.SetBool (h_idle, true);
						anim.SetBool (h_run, false);
						if (!lower) {
							transform.LookAt (player);	
						} else if (Time.frameCount % 9 == ID % 9) {
							transform.LookAt (player);	
						}
					}
				}
				isidle = false;
			} else if (currentBaseState.nameHash == wave) {
				anim.SetBool (h_wave, false);
				if (is_hit) {
					hitIdeal ();
				}
			} else if (currentBaseState.nameHash == hit_anim2) {
				hitting = false;
				gunner.Fire = false;
				anim.SetBool (h_idle, true);
				anim.SetBool (h_hit_stand, false);

			} else if (currentBaseState.nameHash == recoverstate) {
				hitting = false;
				gunner.Fire = false;
				anim.SetBool (h_hit_aim, false);
				anim.SetBool (h_idle, true);

			}
			if (layer2CurrentState.nameHash == hitduck || layer2CurrentState.nameHash == hitduck2) {
				hitting = false;
				gunner.Fire = false;
				isidle = false;
			}

		}

	}

	/// <summary>
	/// Random.Range with int bounds excludes the upper bound, so the result is 0 or 1 and picks one
	/// of the two layer-two hit-duck reactions.
	/// </summary>
	void hit_duck()
	{
		is_hit = false;
		switch(UnityEngine.Random.Range(0,2))
		{
		case 0:
			{
				anim.SetBool(h_hit_duck,true);
				hitting = true;
				break;
			}
		case 1:
			{
				anim.SetBool(h_hit_duck1,true);
				hitting = true;
				break;
			}
			
		}
		
		
	}

	/// <summary>
	/// Clears every action request so the animator leaves its current state, stops firing, and
	/// resets fixedtime. It then raises hit_aim when Random.value is below 0.5 and hit_stand
	/// otherwise.
	/// </summary>
	void hitIdeal()
	{
		if (enemytype == 1) {
			// Only enemytype 1 reports the hit to bowScriptEnemyref. The arrow is shown again for
			// every type.
			bowScriptEnemyref.changeTakePosVariable (false);
	}
		is_hit=false;
		hitting = true;
		arrowEnableTime = 0f;
		arrow.gameObject.SetActive (true);
		anim.SetBool(h_fire_stand, false);
		anim.SetBool(h_idle, false);
		anim.SetBool(h_duck, false);
		anim.SetBool(h_peep, false);
		anim.SetBool(h_wave, false);
		fixedtime=0;
		gunner.Fire = false;
		gunner.canshoot = true;
		isidle = false;
		UnityEngine.Random.InitState(15);
		if(UnityEngine.Random.value<0.5)
		{
			anim.SetBool(h_hit_aim,true);
		}
		else
		{
			anim.SetBool(h_hit_stand,true);
		}

	}
	/// <summary>
	/// Walks the approach path one waypoint per arrival, keeping the index in field i across
	/// frames. The waypoints run from starting_waypoints_assault[a_loc] for
	/// number_of_waypoints_assault[a_loc] entries, and the walk then ends at
	/// enemypositions_assault[a_loc].
	/// </summary>
	void run_to_position()
	{

		if (i < enemy_ji.number_of_waypoints_assault[a_loc])
		{
			
			dis = enemy_ji.waypoint_container_assault[enemy_ji.starting_waypoints_assault[a_loc] + i] - transform.position;

			// Single player turns smoothly, using a blend factor of speed times deltaTime (about
			// 0.16 at 60 fps), while multiplayer snaps to face the waypoint.
			if (BIOMenu.gameType == GameType.SinglePlayer) {
				Quaternion targetRotation = Quaternion.LookRotation (enemy_ji.waypoint_container_assault [enemy_ji.starting_waypoints_assault [a_loc] + i] - transform.position);
				transform.rotation = Quaternion.Slerp (transform.rotation, targetRotation, speed * Time.deltaTime);
			} else {
				transform.LookAt (enemy_ji.waypoint_container_assault [enemy_ji.starting_waypoints_assault [a_loc] + i]);
			}
			
			// The distance is measured before this move, so a waypoint reached this frame is
			// snapped to, and the index advanced, on the next frame. Example: 0.04 units away with
			// a 0.08 step at 60 fps, it arrives now and advances next frame.
			transform.position = Vector3.MoveTowards (transform.position, enemy_ji.waypoint_container_assault [enemy_ji.starting_waypoints_assault [a_loc] + i], Time.deltaTime * 5);

			if(dis.magnitude<0.01)
			{

				transform.position = enemy_ji.waypoint_container_assault[enemy_ji.starting_waypoints_assault[a_loc] + i];
				i++;


			}
		}

		else if (i >= enemy_ji.number_of_waypoints_assault[a_loc])
		{  

			dis = enemy_ji.enemypositions_assault[a_loc] - transform.position;


			// On arrival the enemy is placed exactly on the slot, faces the player, sets done, and
			// gives back its footstep slot.
			if(dis.magnitude<0.01)
			{
				transform.position = enemy_ji.enemypositions_assault[a_loc];
				transform.LookAt(player);
				done=true;
				if (e.footStepCount > 0) {
					e.footStepCount--;
				}
			}
			else
			{
				transform.position = Vector3.MoveTowards (transform.position, enemy_ji.enemypositions_assault[a_loc], Time.deltaTime * 5);
				transform.LookAt(enemy_ji.enemypositions_assault[a_loc]);
			}
		}	
	}
	/// <summary>
	/// Runtos the position spear.
	/// Just a copy of enemy_ji.run_to_position_assault hard coded to run_to_position_sniper
	/// </summary>
	void run_to_position_Spear(){

		// Same walk as run_to_position but over the sniper tables. It always snaps its facing,
		// even in single player.
		if (i < enemy_ji.number_of_waypoints_sniper[a_loc])
		{
			
			dis = enemy_ji.waypoint_container_sniper[enemy_ji.starting_waypoints_sniper[a_loc] + i] - transform.position;
			transform.LookAt (enemy_ji.waypoint_container_sniper [enemy_ji.starting_waypoints_sniper [a_loc] + i]);
			
			transform.position = Vector3.MoveTowards (transform.position, enemy_ji.waypoint_container_sniper [enemy_ji.starting_waypoints_sniper [a_loc] + i], Time.deltaTime * 5);

			if(dis.magnitude<0.01)
			{

				transform.position = enemy_ji.waypoint_container_sniper[enemy_ji.starting_waypoints_sniper[a_loc] + i];
				i++;


			}
		}

		else if (i >= enemy_ji.number_of_waypoints_sniper[a_loc])
		{  

			dis = enemy_ji.enemypositions_sniper[a_loc] - transform.position;
			if(dis.magnitude<0.01)
			{
				transform.position = enemy_ji.enemypositions_sniper[a_loc];
				transform.LookAt(player);
				done=true;
				if (e.footStepCount > 0) {
					e.footStepCount--;
				}
			}
			else
			{
				transform.position = Vector3.MoveTowards (transform.position, enemy_ji.enemypositions_sniper[a_loc], Time.deltaTime * 5);
				transform.LookAt(enemy_ji.enemypositions_sniper[a_loc]);
			}
		}	

	}

	/// <summary>
	/// Picks a random neighbour of the current slot. neighbournumber holds 1-based slot numbers,
	/// hence the -1 on every table access.
	/// </summary>
	void change_position()
	{
		
		Random.InitState (11);
		 int a = UnityEngine.Random.Range(0, scene.positionfeature [a_loc].neighbour.Length);
		Debug.Log("<color=white>change position no. player's=</color>"+a);
		int newLocationOPC = scene.positionfeature [a_loc].neighbournumber [a];
		// Neighbour numbers are the names of the positions, counted from 1
		if (!scene.positionfeature [newLocationOPC - 1].occupied) {

			// A free neighbour is claimed before the enemy moves: the old slot is released and
			// decremented, the new one is marked and incremented, and no_fire and a_loc switch to
			// the new slot at once. Then the run request is made.
			letsc = true;
			newposition = scene.positionfeature [a_loc].neighbour [a];
			newnumber = newLocationOPC;
			scene.positionfeature [a_loc].occupied = false;
			scene.positionfeature [a_loc].enemiesAtPos --;
			scene.positionfeature [newnumber - 1].occupied = true;
			scene.positionfeature [newnumber - 1].enemiesAtPos ++;
			no_fire = scene.positionfeature [newnumber - 1].cant_fire_at;
			a_loc = newnumber - 1;
			anim.SetBool (h_run, true);
			anim.SetBool (h_idle, false);
			anim.SetBool (h_duck, false);
			anim.SetBool (h_peep, false);
			move = true;
			// Counts this enemy as running. The count comes back down on arrival, or in Update
			// when the slot shows more than one enemy.
			e.footStepCount ++;
		} else {
			// When the chosen neighbour is taken nothing moves, and the caller has already reset
			// its timer, so the next attempt waits a full interval.
			move = false;
				letsc = false;
		}

	}

	/// <summary>
	/// Times a peep against par_exp and then returns to idle. A dynamic enemy instead relocates
	/// after dynamic_time, and a hit starts a hit-duck reaction.
	/// </summary>
	void peepstate_fcn()
	{
		gunner.Fire = false;
		if (fixedtime < par_exp) {
		fixedtime += Time.deltaTime;
		}
		if (is_hit) {
			hit_duck ();
		} else if (dynamic) {
				
			dynamic_timer_duck += Time.deltaTime;
			if (dynamic_timer_duck > dynamic_time && scene.positionfeature [a_loc].neighbour.Length > 0 && !anim.GetBool (h_idle)) {
				dynamic_timer_duck = 0;
				dynamic = false;
				change_position ();
				runspeed = UnityEngine.Random.Range (minRunSpeed, maxRunSpeed);
			}
		} else if ((fixedtime >= par_exp) && !hitting && !anim.GetBool (h_run)) {
			anim.SetBool (h_idle, true);
			if (enemytype == 1) {
				bowScriptEnemyref.changeTakePosVariable (true);
			}
			anim.SetBool (h_peep, false);
			fixedtime = 0;
		}
	
	}
	void run_to_newposition()
	{
			// Decides the run animation once per move. The angle to the target is signed by its
			// side of Cross(up, forward), which points right. Example: a target straight to the
			// right gives +90, so runtype 1. Straight left gives -90, so 0.5. Within 40 degrees of
			// ahead or behind gives 0.
			if (angle_check) {
				Vector3 perpendicular = Vector3.Cross (transform.up, transform.forward);
				Vector3 direction = newposition.position - transform.position;
				float angle_rot_dir = Vector3.Angle (transform.forward, direction);
				float sign_angle = Vector3.Dot (direction, perpendicular) > 0 ? 1 : -1;
				angle_rot_dir = angle_rot_dir * sign_angle;
				angle_check = false;

				if ((angle_rot_dir) < 110 && angle_rot_dir > 40) {
					anim.SetFloat (h_runtype, 1);
				} else if ((angle_rot_dir) > -110 && (angle_rot_dir) < -40) {
					anim.SetFloat (h_runtype, 0.5f);
				} else {
					anim.SetFloat (h_runtype, 0f);
				}
			}
		// For the side-running types, the look-at target is the player and lookWeight eases toward
		// 1 at a rate of deltaTime times 10.
		if (anim.GetFloat (h_runtype) > 0f) {
			anim.SetLookAtPosition (player.position);
			lookWeight = Mathf.Lerp (lookWeight, 1, Time.deltaTime * 10);
		}
			letsc = false;
			float dist;
			dist= (newposition.position - transform.position).magnitude;
					// Within 0.01 units the enemy is snapped onto the target and move ends. The
					// next run-state frame, with done set and move false, then clears the run
					// request.
					if (dist < 0.01f) {
						transform.position = newposition.position;
						move = false;
				if (e.footStepCount > 0) {
					e.footStepCount--;
				}
						anim.SetBool (h_idle, true);
					} else {
						anim.SetBool (h_idle, false);
						// Maps runspeed onto 0 to 1 across the min to max range. Example: (5.75 -
						// 5) / (6.5 - 5) = 0.5. The same value and speed are used for every run
						// type.
						float multiplier = (runspeed - minRunSpeed) / (maxRunSpeed - minRunSpeed);
				if (anim.GetFloat (h_runtype) > 0) {
					anim.SetFloat (h_runspeed, multiplier);
					transform.position = Vector3.MoveTowards (transform.position, newposition.position, Time.deltaTime * runspeed);
				} else {
					anim.SetFloat (h_runspeed, multiplier);
					transform.position = Vector3.MoveTowards (transform.position, newposition.position, Time.deltaTime * runspeed);
				}
						transform.LookAt (newposition.position);
			}
		}

	public void getArrow(){
	}

	public void hideArrow(){
	}

}
