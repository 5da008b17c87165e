/*
 * Drives an archer soldier's Animator each frame by reading the current base-layer state and,
 * within that state, turning pending public request flags (hit, point, walk, look, look1, attack,
 * is_died) into Animator bools, clearing each flag as it is used. Outside code sets these flags,
 * and a flag waits until a state that checks it is playing. In the shoot states the soldier turns
 * toward the player and gunner.Fire is raised while not hitting and not idle. Update skips the
 * frame when no Player-tagged object exists, when rotatespine.died is set, or when the multiplayer
 * game is over.
 */
using UnityEngine;
public class HorseCartSoldierAITiming : MonoBehaviour
{
	private enemy_time enemyTime;
	private GUISkin warning;
	private Animator anim;
	public AnimatorStateInfo currentBaseState;
	public float runspeed;
    public bool point;
    public bool walk;
    public bool look;
    public bool look1;
    public bool is_died;
	private bool once;
	public bool self_hit;

	private bool idle;
	private bool fire_stand;
	public Transform player;
	private float fixedtime;
	public float arrowEnableTime;
	private float fireStandTime;
	private float aim_time;
	public BodygaurdFiring gunner;
	
	public bool died;
	public bool is_hit;
	public bool hitting;
	public bool soldier_attack;
	public AudioSource footstep;
	
	public Transform camera;
	private Vector3 lookAt;
	private bool isLookAtComplete;
	public GameObject archerEnemyRef;
	public EnemyBowAnim bowScriptEnemyref;
	public Transform arrow;
	public static int fires;

	/// <summary>
	/// These full-path state hashes are compared with currentBaseState.nameHash; the plain-name
	/// hashes further down are Animator parameters for SetBool.
	/// </summary>
	public int idling = Animator.StringToHash("Base Layer.idle");
	public int chargingSimple = Animator.StringToHash("Base Layer.charging");
	public int fire_standing = Animator.StringToHash("Base Layer.Aim_fromUpto");
	public int fire_stand_state_shoot=Animator.StringToHash("Base Layer.shoot");
	public int hit_anim2=Animator.StringToHash("Base Layer.hit_anim_2");
	public int looking_around = Animator.StringToHash("Base Layer.S_Looking_around");
	private ArrowOnScreen pointing_arrow;
	public int soldier_walknig=Animator.StringToHash("Base Layer.Casual_walk");
	public int soldier_looking_around=Animator.StringToHash("Base Layer.Looking_around");
    public int soldier_pointing=Animator.StringToHash("Base Layer.pointing_A");
	public int archer_get_from_back=Animator.StringToHash("Base Layer.Archer_get_arrow_fromBack");
	private int deadRunState = Animator.StringToHash("Base Layer.Run");
	private int dead = Animator.StringToHash("dead");
	public int archer_aim_from_right = Animator.StringToHash("Base Layer.Archer_aim_fromLeft_toRight");
    public int soldier_looking_around_1=Animator.StringToHash("Base Layer.Looking_around_1");
	
	private int h_point=Animator.StringToHash("point");
	private int h_walk = Animator.StringToHash("walk");
	private int h_look = Animator.StringToHash("look");
	private int h_look1 = Animator.StringToHash("look1");
	private int hit_1 = Animator.StringToHash("hit");
	private int h_shoot=Animator.StringToHash("isShot");
	private int h_fire_stand=Animator.StringToHash("fire_stand");
	private int h_idle=Animator.StringToHash("idle");
	private int death=Animator.StringToHash("death");
	private int attack=Animator.StringToHash("attack");
    private int h_idle3=Animator.StringToHash("idle3");
	public SoldierWalk soldierWalk;
	private bool isWalk;
	private bool isFired;
	private int fireCount;
	private float t;
	private float fireTime;
	private float showArroTime;
	void Start()
	{
		t=0;
		showArroTime=0;
		self_hit=false;
		fireTime=0;
		isWalk=false;
		isFired=false;
		soldier_attack=false;
		fireTime=0;
		// Clears the shared static game-over flag so Update's early return does not fire from a
		// previous round.
		WonMultiPlayer.gameOverMulti=false;
		arrowEnableTime=0;
		camera=GameObject.Find("Camera").transform;
		warning=Resources.Load("inputskin"+SceneLoader.DEVICEFACTOR) as GUISkin;
		enemyTime=GameObject.Find("Camera").GetComponent<enemy_time>();
		anim=GetComponent<Animator>();
		aim_time=Random.Range(1f,3.0f);
		fixedtime=0;
		// fires is static, so each instance's Start resets the count for all soldiers.
		fires=0;
	}

	public void changeValueOfIsShoot(bool value)
	{
		anim.SetBool(h_shoot,value);
	}


	public void EndLookFromLeftToRight()
	{
		Debug.Log("looked ");
	}

	void Update ()
	{
		// A true self_hit is cleared at the start of the next Update.
		if(self_hit)
		{
			self_hit=false;
		}

		// The player is looked up by tag lazily; until one exists the whole frame is skipped.
		if(player==null)
		{
			GameObject p=GameObject.FindGameObjectWithTag("Player");
			if(p!=null)
				player=p.transform;
			else
				return;
		}
		// Queues a walk request and stops, so it is consumed once normal states resume.
		if(rotatespine.died)
		{
			walk=true;
			return;
		}
		if(WonMultiPlayer.gameOverMulti)
		{
			return ;
		}
		// Firing is switched off every frame; only the shoot-state branch below raises it again.
		gunner.Fire=false;

		// Read state information of current base layer using the handle – general base layer
		currentBaseState = anim.GetCurrentAnimatorStateInfo(0);


		if(died)
		{
			gunner.Fire=false;
            anim.SetBool(death, true);	
			return;
		}

		// In the walking state only the first pending request is taken per frame, in the order
		// hit, point, walk, look, attack, look1; later ones stay queued. is_died is checked on its
		// own.
		if(currentBaseState.nameHash == soldier_walknig)
		{
			//soldier
			gunner.canshoot=false;
			anim.SetBool(h_fire_stand,false);
			fireCount=0;
			bowScriptEnemyref.changeTakePosVariable(false);
			arrow.gameObject.SetActive(false);
			anim.SetBool(h_walk,false);
			walk=false;
			if(is_hit)
			{
				is_hit = false;
				anim.SetBool(hit_1, true);
			}
			else if(point)
			{
				point = false;
				anim.SetBool(h_point, true);
			}
			else if(walk)
			{
				walk = false;
				anim.SetBool(h_walk, true);
			}
			else if(look)
			{
				look = false;
				anim.SetBool(h_look, true);		
			}
			else if(soldier_attack)
			{
				soldier_attack=false;
				anim.SetBool(attack,true);
			}
			else if(look1)
			{
				look1 = false;
				anim.SetBool(h_look1, true);
				
			}
			if(is_died)
			{
				is_died = false;
				anim.SetBool(dead, true);
			}
		}
		else if(currentBaseState.nameHash == soldier_looking_around)
		{
			gunner.canshoot=false;
			anim.SetBool(h_fire_stand,false);

			if(is_died)
			{
				is_died=false;
				anim.SetBool(dead,true);
			}

			bowScriptEnemyref.changeTakePosVariable(false);
			isFired=false;
			gunner.Fire=false;
			anim.SetBool(h_walk,false);
			arrow.gameObject.SetActive(false);
			look=false;
			point=false;
			anim.SetBool(h_point,false);
			anim.SetBool(h_look,false);
			if(is_hit)
			{
				is_hit = false;
				anim.SetBool(hit_1, true);
			}
			else if(walk)
			{
				walk=false;
				anim.SetBool(h_walk,true);	
			}
			else if(soldier_attack)
			{
				soldier_attack=false;
				anim.SetBool(attack,true);
			}
		}
		else if(currentBaseState.nameHash == soldier_looking_around_1)
		{
			
			gunner.canshoot=false;
			anim.SetBool(h_fire_stand,false);
			if(is_died)
			{
				is_died=false;
				anim.SetBool(dead,true);	
			}
			bowScriptEnemyref.changeTakePosVariable(false);
			isFired=false;
			anim.SetBool(h_walk,false);
			gunner.Fire=false;
			arrow.gameObject.SetActive(false);
			look1=false;
			look=false;
			point=false;
			anim.SetBool(h_point,false);
			anim.SetBool(h_look1,false);
			if(is_hit)
			{
				is_hit = false;
				anim.SetBool(hit_1, true);
			}
			else if(walk)
			{
				walk=false;
				anim.SetBool(h_walk,true);
			}
			else if(soldier_attack)
			{
				soldier_attack=false;
				anim.SetBool(attack,true);
			}
		}
		else if(currentBaseState.nameHash == soldier_pointing)
		{
			gunner.canshoot=false;
			anim.SetBool(h_fire_stand,false);
			if(is_died)
			{
				is_died=false;
				anim.SetBool(dead,true);
			}

			gunner.Fire=false;
			arrow.gameObject.SetActive(false);
			bowScriptEnemyref.changeTakePosVariable(false);
			anim.SetBool(h_walk,false);
			anim.SetBool(h_point,false);
			if(is_hit)
			{
				is_hit = false;
				anim.SetBool(hit_1, true);
			}
			else if(point)
			{
				point = false;
				anim.SetBool(h_point, true);
			}
			else if(walk)
			{
				walk = false;
				anim.SetBool(h_walk, true);
			}
			else if(look1)
			{
				look1 = false;
				anim.SetBool(h_look1, true);
			}
		}
		else if(archer_get_from_back==currentBaseState.nameHash || fire_stand_state_shoot==currentBaseState.nameHash )
		{
			if(is_hit)
			{
				is_hit=false;
				anim.SetBool(h_fire_stand,true);
				return;
			}
			look=false;
			look1=false;
			soldier_attack=false;
			anim.SetBool(attack,false);

			if(is_died)
			{
				is_died=false;
				anim.SetBool(dead,true);
			}

			bowScriptEnemyref.changeTakePosVariable(true);
			Vector3 toPlayer=player.position-transform.position;
			Quaternion rotation = Quaternion.FromToRotation(transform.forward, toPlayer);
			// t grows by 0.5 per second and is capped at 1, and each frame slerps from the current
			// rotation by t. After 1 second t is 0.5, so each frame covers half the remaining
			// angle; from 2 seconds on t is 1 and the soldier faces the player exactly.
			t+=Time.deltaTime*0.5f;
			if(t>1)
			{
				t=1;
				this.transform.rotation=Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(toPlayer), t);			
			}
			else
			{
				this.transform.rotation=Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(toPlayer), t);		
				
			}

			fireTime+=Time.deltaTime;
			
			if(currentBaseState.nameHash==fire_stand_state_shoot)
			{
				// once is set only in the hit_anim2 branch, so the arrow is re-shown on the first
				// shoot frame after a hit animation.
				if(once)
				{
					arrow.gameObject.SetActive(true);
					once=false;
				}

				if(is_died)
				{
					is_died=false;
					anim.SetBool(dead,true);
				}
			}
			else
			{
				arrowEnableTime=0f;
			}
		
			// fireCount rises by one every frame the soldier fires; the walking state resets it to
			// 0.
			if(!hitting && !anim.GetBool(h_idle))
			{
				fireCount++;
				gunner.Fire=true;
			}
			if(walk)
			{
				walk=false;
				anim.SetBool(h_walk,true);
			}
			
		}
		else if (hit_anim2==currentBaseState.nameHash)
		{
			is_hit=false;
			anim.SetBool(h_fire_stand,false);
			anim.SetBool(hit_1,false);
			anim.SetBool(h_look,false);
			anim.SetBool(h_look1,false);
			once=true;
			
			if(walk)
			{
				walk=false;
				anim.SetBool(h_walk,true);
			}
		
			// Entering the hit animation sets fireTime to 1.2 seconds.
			fireTime=1.2f;
		}
		else if(currentBaseState.nameHash == idling)
		{
			gunner.Fire=false;
			if(walk)
			{
				walk=false;
				anim.SetBool(h_walk,true);
			}
		}
		else if(currentBaseState.nameHash==chargingSimple)
		{
			// The charging state keeps the bow in its take position.
			bowScriptEnemyref.changeTakePosVariable(true);
		}
		else if(currentBaseState.nameHash == archer_aim_from_right)
		{
			
		}
		else if(currentBaseState.nameHash == deadRunState)
		{
			//run
			anim.speed=runspeed;
			anim.SetBool(hit_1,false);
			anim.SetBool(dead,false);

			// Footsteps start only with sound on, no splash present and no single-player win
			// screen, and are not restarted while playing; once the win instance exists they are
			// stopped.
			if(SettingsLanlerio.isSound && !footstep.isPlaying && SceneLoader.Instance.splash == null && WonSinglePlayer.instance == null)
			{
				footstep.volume = 0.35f;
				footstep.Play();	
			}
			else if(WonSinglePlayer.instance != null)
			{
				footstep.Stop();	
			}
		}
		
		
	}
	

	public void Fired()
	{
		// Enables shooting; the walking, looking-around and pointing branches of Update set
		// canshoot back to false.
		gunner.canshoot=true;
	}


	public void getArrow()
	{
		// Shows the arrow; the walking, looking-around and pointing branches of Update hide it
		// again.
		arrow.gameObject.SetActive(true);
	}


	public void hideArrow()
	{
	}
}
