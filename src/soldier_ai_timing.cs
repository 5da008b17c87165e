/*
 * Runs a soldier's Animator from public request flags. Each frame it reads the current base-layer
 * state, turns only the requests that state accepts into Animator bool parameters, and clears most
 * of those requests. Other code sets flags such as soldier_walk, soldier_hit or horseman_dead and
 * calls the public hooks Fired and getArrow. In the shoot state the soldier turns toward the
 * player and sets the gunner to fire; the hit state stops firing. Start seeds the animation speed
 * from KnightHorseGenerator.L, and Update does nothing while a PauseLanlerio instance exists.
 */
using UnityEngine;

public class soldier_ai_timing : MonoBehaviour
{
	private Animator soldierAnimatorController;
	public  AnimatorStateInfo  currentAnimatorState;
	
	/// <summary>
	/// Full-path hashes of base-layer states, compared with the current state's nameHash in Update.
	/// The names must match the Animator controller exactly, or no branch runs.
	/// </summary>
	private int soldier_walknig			= Animator.StringToHash("Base Layer.Casual_walk");
	private int soldier_looking_around	= Animator.StringToHash("Base Layer.Looking_around_1");
	private int looking_around			= Animator.StringToHash("Base Layer.Looking_around");
	private int soldier_cautios_walk	= Animator.StringToHash("Base Layer.Spear_Cautious_walk");
	private int hit_from_right			= Animator.StringToHash("Base Layer.S_Hit_from_righ");
    private int  deadRun                = Animator.StringToHash("Base Layer.Dead_Run");
    private int  desperation            = Animator.StringToHash("Base Layer.S_Desperation");
    private int  knight_dead_run        = Animator.StringToHash("Base Layer.Run_Away");
	public int   soldier_shoot_loop     = Animator.StringToHash("Base Layer.shoot");

	/// <summary>
	/// Hashes of Animator parameters: speed_mul is set as a float and all the others as bools.
	/// </summary>
	int attack					= Animator.StringToHash("attack");
	int hit						= Animator.StringToHash("hit");
	int walk					= Animator.StringToHash("walk");
	int point					= Animator.StringToHash("point");
	int dead_run				= Animator.StringToHash("deadrun");
	int knightDead				= Animator.StringToHash("knightdead");
	int stop					= Animator.StringToHash("stop");
	int stop1					= Animator.StringToHash("stop1");
	int s_speed_mul				= Animator.StringToHash("speed_mul");


	public 	bool   running;
	public 	Transform player;
	private float fireTime;

	/// <summary>
	/// Static, so every soldier shares it. It is raised when a looking-around state accepts a hit,
	/// and any soldier's Start resets it.
	/// </summary>
	public  static  bool triggerOther;

	/// <summary>
	/// Request flags. A request made while the soldier is in a state that does not handle it waits
	/// until a state that does comes up.
	/// </summary>
	public bool soldier_stop;
	public bool soldier_stop1;
	public bool soldier_walk;
	public bool soldier_hit;
	public bool soldier_cautious;
	public bool soldier_point;
	public bool soldier_attack;
	public bool run_away;
	public bool horseman_dead;

	public 	AudioSource knightSoundSource;
	public  AudioClip[] knightSounds;
	public SoldierGunsConfig gunner;
	public EnemyBowAnim bowScriptEnemyref;

	public float arrowEnableTime;

	public bool fire_back;
	/// <summary>
	/// Blend factor for turning toward the player. It grows by half of deltaTime each shoot frame,
	/// is capped at 1, and is reset only in Start, so later shoot states turn at full blend.
	/// </summary>
	private float t;
	private bool once;
	public Transform arrow;
	void Start()
	{
		soldierAnimatorController	= GetComponent<Animator>();

		t = 0;
		fireTime = 0;
		arrowEnableTime = 0;
		// Example: L = 1 gives 0.85, and L = 11 gives 0.85 + 0.194 = 1.044. L is read once, when
		// Start runs.
		float speed_multiplier = 0.85f + 0.0194f * (KnightHorseGenerator.L - 1);
		
		soldierAnimatorController.SetFloat(s_speed_mul, speed_multiplier);
		
		soldier_stop = false;
		soldier_walk = false;
		soldier_hit = false;
		soldier_cautious = false;
		soldier_point = false;
		run_away = false;
		soldier_attack = false;
		horseman_dead = false;
		
		soldierAnimatorController.SetBool(hit, false);
		soldierAnimatorController.SetBool(walk, false);
		soldierAnimatorController.SetBool(point, false);
		soldierAnimatorController.SetBool(dead_run, false);
		soldierAnimatorController.SetBool(knightDead, false);
		soldierAnimatorController.SetBool(attack, false);
		soldierAnimatorController.SetBool(stop, false);
		triggerOther = false;
	}
	
	void Update()
	{
		// While a PauseLanlerio instance exists the soldier neither reacts nor turns.
		if(PauseLanlerio.instance != null)
			return;

		// Layer 0 is the base layer, which matches the Base Layer prefix of the state hashes.
		currentAnimatorState		= soldierAnimatorController.GetCurrentAnimatorStateInfo(0);
		// Until an object tagged Player exists the whole update is skipped, since the shoot state
		// needs the player's position.
		if (player == null)
		{
			GameObject go_Play = GameObject.FindGameObjectWithTag("Player");
			if(go_Play!= null)
				player = go_Play.transform;
			else
				return;
		}

		if(fire_back)
		{
			fire_back = false;
		}

		// Parameters set on an earlier frame are cleared first, so each transition fires once.
		// Then the first pending request in the order stop, stop1, hit, point, horseman_dead wins.
		if(currentAnimatorState.nameHash == soldier_walknig)
		{

			soldierAnimatorController.SetBool(stop1, false);
			soldierAnimatorController.SetBool(stop, false);
			soldierAnimatorController.SetBool(walk, false);

			if(PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSix || PlayGameType.singlePlayGameType ==SinglePlayGameType.TypeSeven)
			{
				if(!soldier_hit)
				{
					soldierAnimatorController.SetBool(stop, false);
					soldierAnimatorController.SetBool(stop1, false);
				}
			}

			// The arrow is hidden in every state handled here except the shoot loop; getArrow
			// shows it.
			arrow.gameObject.SetActive(false);
			bowScriptEnemyref.changeTakePosVariable(false);
			if(soldier_stop)
			{
				soldier_stop = false;
				soldierAnimatorController.SetBool(stop, true);
			}
			else if(soldier_stop1)
			{
				soldier_stop1 = false;
				soldierAnimatorController.SetBool(stop1, true);
			}
			else if(soldier_hit)
			{
				// soldier_hit is left set in this state, so the request is also seen by the next
				// state.
				soldierAnimatorController.SetBool(hit, true);
			}

			else if(soldier_point)
			{
				soldier_point = false;
				soldierAnimatorController.SetBool(point, true);
			}

			else if(horseman_dead)
			{
				horseman_dead = false;
				soldierAnimatorController.SetBool(knightDead, true);
			}
		}
		
		else if(currentAnimatorState.nameHash == soldier_looking_around)
		{
			
			bowScriptEnemyref.changeTakePosVariable(false);
			soldierAnimatorController.SetBool(stop1, false);
			soldierAnimatorController.SetBool(stop, false);
			soldierAnimatorController.SetBool(walk, false);
			soldierAnimatorController.SetBool(point, false);
			arrow.gameObject.SetActive(false);
			
			if(soldier_walk)
			{
				soldier_walk = false;
				soldierAnimatorController.SetBool(walk, true);
			}

			else if(soldier_attack)
			{
				soldier_attack = false;
				soldierAnimatorController.SetBool(attack, true);
			}
			
			else if(soldier_hit)
			{
				
				// This soldier raises the shared triggerOther when it takes a hit while looking
				// around.
				triggerOther = true;
				soldierAnimatorController.SetBool(hit, true);
			}
			
			else if(horseman_dead)
			{
				horseman_dead = false;
				soldierAnimatorController.SetBool(knightDead, true);
			}
		}
		
		
		else if(currentAnimatorState.nameHash == looking_around)
		{
			
			bowScriptEnemyref.changeTakePosVariable(false);
			soldierAnimatorController.SetBool(stop, false);
			soldierAnimatorController.SetBool(stop1, false);
			soldierAnimatorController.SetBool(walk,  false);
			soldierAnimatorController.SetBool(point, false);
			arrow.gameObject.SetActive(false);
			
			
			if(soldier_walk)
			{
				soldier_walk = false;
				soldierAnimatorController.SetBool(walk, true);
			}
			
			else if(soldier_attack)
			{
				soldier_attack = false;
				soldierAnimatorController.SetBool(attack, true);
			}
			
			else if(soldier_hit)
			{
				
				triggerOther = true;
				soldierAnimatorController.SetBool(hit, true);
			}
			
			else if(horseman_dead)
			{
				horseman_dead = false;
				soldierAnimatorController.SetBool(knightDead, true);
			}
			
			
		}
		
		
		else if(currentAnimatorState.nameHash == soldier_cautios_walk)
		{
			
			bowScriptEnemyref.changeTakePosVariable(false);
			soldierAnimatorController.SetBool(walk, false);
			soldierAnimatorController.SetBool(stop, false);
			
			arrow.gameObject.SetActive(false);

			if(soldier_stop)
			{
				soldier_stop = false;
				soldierAnimatorController.SetBool(stop, true);
			}
			
			else if(soldier_stop1)
			{
				soldier_stop1 = false;
				soldierAnimatorController.SetBool(stop1, true);
			}
			
			else if(soldier_point)
			{
				soldier_point = false;
				soldierAnimatorController.SetBool(point, true);
			}
			
			else if(horseman_dead)
			{
				horseman_dead = false;
				soldierAnimatorController.SetBool(knightDead, true);
			}
			else if(soldier_hit)
			{
				soldier_hit = false;
				soldierAnimatorController.SetBool(hit, true);
			}
		}
		
		else if(currentAnimatorState.nameHash == desperation)
		{
			arrow.gameObject.SetActive (false);
			bowScriptEnemyref.changeTakePosVariable(false);
			soldier_hit = false;
			running = true;
			
			if(run_away)
			{
				run_away = false;
				soldierAnimatorController.SetBool(dead_run, true);
				running = true;
				// With sound on and no splash or win screen, the first knight clip loops at volume
				// 0.3. It is not restarted while already playing.
				if(SettingsLanlerio.isSound) 
				{
					if(  !knightSoundSource.isPlaying  && SceneLoader.Instance.splash ==  null && WonSinglePlayer.instance == null)
					{		
						knightSoundSource.loop = true;
						knightSoundSource.volume = 0.3f;		
						knightSoundSource.clip = knightSounds[0];				
						knightSoundSource.Play ();					
					}
				}
			}
		}
		
		
		else if(currentAnimatorState.nameHash == hit_from_right)
		{
			bowScriptEnemyref.changeTakePosVariable(false);
			soldier_hit = false;
			soldierAnimatorController.SetBool(hit, false);
			
			arrow.gameObject.SetActive (false);
			gunner.Fire = false;
			gunner.canshoot = false;
			
			arrowEnableTime = 0;
			
			once = true;
			fireTime = 1.2f;
			
			if(soldier_stop1)
			{
				soldier_stop1 = false;
				soldierAnimatorController.SetBool(stop1, true);
			}

			else if(soldier_stop)
			{
				soldier_stop = false;
				soldierAnimatorController.SetBool(stop, true);
			}
		}
		
		else if(currentAnimatorState.nameHash == soldier_shoot_loop)
		{
			// Requests for stop, stop1 and attack made during shooting are discarded.
			soldierAnimatorController.SetBool(walk, false);
			soldier_stop = false;
			soldier_stop1 = false;
			soldier_attack = false;
			soldierAnimatorController.SetBool(attack, false);

			bowScriptEnemyref.changeTakePosVariable(true);

			Vector3 look = player.position - transform.position;

			Quaternion q = Quaternion.FromToRotation(transform.forward, look);

			// Example: at 60 fps t rises by about 0.0083 per frame and reaches its cap of 1 after
			// two seconds. Each Slerp starts from the rotation already reached, so the turn
			// converges sooner than t alone suggests.
			t += Time.deltaTime * 0.5f;
			if(t > 1f)
			{
				t = 1f;
				transform.rotation= Quaternion.Slerp( transform.rotation, Quaternion.LookRotation(look), t );
				
			}
			else
			{
				transform.rotation= Quaternion.Slerp( transform.rotation, Quaternion.LookRotation(look), t );
			}


			fireTime += Time.deltaTime;
			// The gunner is told to fire on every shoot frame unless a hit is pending. A pending
			// hit then sets both hit and stop1 below.
			if(!soldier_hit)
			{
				once = false;
				gunner.Fire = true;

			}

			if(soldier_walk)
			{
				soldier_walk = false;
				soldierAnimatorController.SetBool(walk, true);
			}
			else if( horseman_dead)
			{
				horseman_dead = false;
				soldierAnimatorController.SetBool(knightDead, true);
			}
			else if(soldier_hit)
			{
				//SOLDIER HIT
				soldier_hit = false;

				soldierAnimatorController.SetBool(hit, true);

				soldierAnimatorController.SetBool(stop1, true);
			}
		}

		// Checked after the state branches: once a win screen exists the knight sound stops
		// looping and is muted.
		if(WonSinglePlayer.instance != null)
		{
			knightSoundSource.loop = false;
			knightSoundSource.mute = true;
		}
	}

	/// <summary>
	/// Switches from attack to walk directly on the Animator, without going through the request
	/// flags.
	/// </summary>
	public void duckWalk()
	{
		Debug.Log("duck walk!");
		soldierAnimatorController.SetBool(attack,false);
		soldierAnimatorController.SetBool(walk, true);
	}

	public void Fired()
	{
		// Lets the gunner shoot. The hit state sets canshoot back to false.
		gunner.canshoot = true;
	}

	public void getArrow()
	{
		// The next frame in any handled state other than the shoot loop hides it again.
		arrow.gameObject.SetActive (true);
	}

	public void hideArrow()
	{
	}
}
