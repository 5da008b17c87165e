/*
 * Drives a mounted soldier's Animator by checking its base-layer state every frame. Other scripts
 * raise public request flags such as horseman_hit, horse_idle or isAttack. Update reads the
 * current state hash and, in whichever known state it finds, forwards at most one pending request
 * to an Animator bool and clears that flag. It then resets the bools and gameplay switches that
 * belong to that state. It also toggles the gunner's canshoot and Fire, the bow script's
 * take-position flag and the arrow pointer, and reads static fight data from
 * VkHorseGeneratorLatest and ShooterGameCamera. Start must run before any method that touches the
 * Animator.
 */
using UnityEngine;
using System.Collections;

public class VkSoldierAnimController : MonoBehaviour {
	
	/// <summary>
	/// Animator on this GameObject, fetched in Start; changeValueOfIsShoot and Update both depend
	/// on it being set.
	/// </summary>
	private Animator knightAnimatorController;
	
	/// <summary>
	/// Snapshot of layer 0, refreshed each Update only while died is false.
	/// </summary>
	public AnimatorStateInfo currentAnimatorState;

	/// <summary>
	/// Full-path state hashes; Update compares each with currentAnimatorState.nameHash to pick
	/// which branch runs.
	/// </summary>
	int horseman_riding = Animator.StringToHash("Base Layer.Horseman_Riding_Horse");
	int horseman_taking_hit = Animator.StringToHash("Base Layer.Horseman_G_Taking_Hit");
	int horseman_looking_around = Animator.StringToHash("Base Layer.Horseman_G_looking_around");
	int horseman_death = Animator.StringToHash("Base Layer.Horseman_G_Death_B");
	public int horseman_shoot = Animator.StringToHash("Base Layer.shoot");
	int horseman_say_no = Animator.StringToHash("Base Layer.Horseman_G_Say_No");
	int horseman_aim_left = Animator.StringToHash("Base Layer.Horseman_Archer_Aim_Left");
	int Horseman_G_looking_around1 =  Animator.StringToHash("Base Layer.Horseman_G_looking_around1");
	
	/// <summary>
	/// Hashes of Animator bool parameters, written only through SetBool.
	/// </summary>
	int dead = Animator.StringToHash("death");
	int horsehit = Animator.StringToHash("horsehit");
	int hit = Animator.StringToHash("hit");
	int idle = Animator.StringToHash("idle");
	
	int attack = Animator.StringToHash("attack");
	int sayno = Animator.StringToHash("sayno");
	int h_shoot = Animator.StringToHash("isShot");
	int h_forAttack = Animator.StringToHash("forAttack");
	/// <summary>
	/// Request flags set from outside. Each branch of Update checks them in a fixed priority order
	/// and clears one when it forwards it. horseman_dead is never cleared, so the death bool is
	/// re-set every frame once it is raised.
	/// </summary>
	public bool died,horseman_dead,horseman_hit,horse_hit,horse_idle,isAttack,isSayNo,isForAttack;
	/// <summary>
	/// Seconds spent in the aim or shoot states; the riding state sets it back to 0.
	/// </summary>
	public float fireTime;
	public bool soldierIdleAfterHit;
	
	float arrowEnableTime;
	public VHorseEnemyGunConfig gunner;
	public EnemyBowAnim bowScriptEnemyref;
	public Transform arrow;
	Transform player;
	public ArrowOnScreen arrowOnScreen;
	/// <summary>
	/// Grows at half of real time while riding. At 1.2 the pointer appears, so that takes 2.4
	/// seconds of riding in total. It is reset only in Start.
	/// </summary>
	float showArrow;
	
	/// <summary>
	/// Group index, used to index VkHorseGeneratorLatest.is_active and to compare with
	/// overlap_group_id2.
	/// </summary>
	public int gid;
	VkHorseGeneratorLatest generator;
	/// <summary>
	/// Stops taking-hit frames from starting more than one AttackDelay. OnDisable clears it,
	/// because deactivating the GameObject stops the coroutine before it can reset the flag.
	/// </summary>
	bool attackDelayRunning;
	
	

	/// <summary>
	/// Writes isShot straight to the Animator without going through the request flags.
	/// </summary>
	public void changeValueOfIsShoot(bool value)
	{
		knightAnimatorController.SetBool(h_shoot, value);
	}
		
	void OnDisable()
	{
		attackDelayRunning = false;
	}
		
	/// <summary>
	/// Resets the flags and four Animator bools. attack, sayno, isShot and forAttack are left as
	/// they are.
	/// </summary>
	void Start () {
		died = false;		
		fireTime = 0;
		showArrow = 0;
		
		arrowEnableTime = 0;
		knightAnimatorController = this.GetComponent<Animator>();

		horseman_dead = false;		
		horseman_hit = false;
		horse_hit = false;		
		horse_idle = false;

		knightAnimatorController.SetBool(dead,false);
		knightAnimatorController.SetBool(horsehit,false);
		knightAnimatorController.SetBool(hit,false);
		knightAnimatorController.SetBool(idle,false);
	}

	/// <summary>
	/// Waits 1.5 s, then requests an attack. This only happens if the player is not ducking, a
	/// fight is in progress, and this group is not the overlapping group. Update forwards the
	/// request the next time it is in a state that consumes isAttack.
	/// </summary>
	IEnumerator AttackDelay()
	{
		Debug.Log("attack delay entered");
		attackDelayRunning = true;
		yield return new WaitForSeconds(1.5f);
		if(!ShooterGameCamera.duck_state  && VkHorseGeneratorLatest.isFighting)
		{
			if(!VkHorseGeneratorLatest.overlap || VkHorseGeneratorLatest.overlap_group_id2 != gid )
			{
				isAttack = true;
			}
		}
		attackDelayRunning = false;
		Debug.Log("attack delay exit");
	}
	void Update () {
		// Until an object tagged Player exists, Update returns early, so no requests are
		// forwarded.
		if(player == null)
		{
			GameObject playerTemp = GameObject.FindGameObjectWithTag("Player");
			if(playerTemp != null)
			{
				player = playerTemp.transform;
			}
			else
			{
				return;
			}
		}
		
		// Death overrides every state branch. The arrow, pointer and shooting are switched off
		// again each frame.
		if (died)
		{
			arrow.gameObject.SetActive(false);
			arrowOnScreen.show_pointer = false;
			knightAnimatorController.SetBool(dead,true);
			gunner.canshoot = false;
		}
		else
		{
		
			currentAnimatorState = knightAnimatorController.GetCurrentAnimatorStateInfo(0);
			
			// Riding resets the combat switches. It then forwards the first pending request in
			// this order: dead, horse hit, horseman hit, horse idle (which clears horsehit),
			// attack, say no, for-attack.
			if(currentAnimatorState.nameHash == horseman_riding)
			{		
					knightAnimatorController.SetBool(sayno,false);		
                    gunner.canshoot = false;
					soldierIdleAfterHit =  false;
                    fireTime = 0;		
					knightAnimatorController.SetBool(idle, false);	
				
					if(showArrow > 1.2f)
					{
						arrowOnScreen.show_pointer = true;
					}	
					else
					{
						showArrow += Time.deltaTime * 0.5f;
					}
			
						if( horseman_dead == true)
						{	
							knightAnimatorController.SetBool(dead,true);
						}
						else if(horse_hit == true)
						{
							horse_hit = false;
							knightAnimatorController.SetBool(horsehit,true);
						}
						else if (horseman_hit == true)
						{
							horseman_hit = false;						
							knightAnimatorController.SetBool(hit,true);
						}
						else if(horse_idle == true)
						{				
							horse_idle = false;
							knightAnimatorController.SetBool(horsehit,false);
						}
						else if (isAttack == true)
						{
							isAttack = false;
							knightAnimatorController.SetBool(attack,true);
						}
						else if (isSayNo == true)
						{
							isSayNo = false;
							knightAnimatorController.SetBool(sayno,true);
						}
						else if (isForAttack == true)
						{
							isForAttack = false;				
							knightAnimatorController.SetBool(h_forAttack,true);
						}
				
			}
				
			
			
			
			
			
			else if(currentAnimatorState.nameHash == horseman_taking_hit)
			{			
				// Taking-hit clears hit and hides the pointer. If the soldier is neither dead nor
				// idling, it arranges an attack.
				arrowOnScreen.show_pointer = false;

				Debug.Log("<color=red> enter taking hit, horseman_dead: </color>" + horseman_dead + "  horse_idle: "+horse_idle+ "   isAttack:"+isAttack);
				knightAnimatorController.SetBool(hit,false);	
							
				if( horseman_dead == true)
				{	
					knightAnimatorController.SetBool(dead,true);
				}
				else if(horse_idle == true)
				{				
					horse_idle = false;
					knightAnimatorController.SetBool(idle,true);					
				}
				else
				{
				    // If group gid is inactive, the attack comes after AttackDelay. Otherwise
				    // every group's spineRotate is raised and the attack is requested at once. gid
				    // must be a valid index here.
				    if(VkHorseGeneratorLatest.is_active[gid] == false)
					{					
						if(!attackDelayRunning)
							StartCoroutine("AttackDelay");
					}
					else
					{
						for(int i = 0; i < VkHorseGeneratorLatest.group_num; i++)
						{
							VkHorseGeneratorLatest.spineRotate[i] = true;
						}
						isAttack = true;
					}				
				}	
			}			
			
			
			
			else if(currentAnimatorState.nameHash == horseman_looking_around)
			{				
				// Looking-around turns shooting off and clears any say-no request. The early
				// return on death skips the remaining requests.
				gunner.canshoot = false;					
				isSayNo = false;
				knightAnimatorController.SetBool(horsehit,false);						
				arrowOnScreen.show_pointer = true;

				Debug.Log("<color=red> enter looking around, horseman_dead: </color>" + horseman_dead + "  horse_idle: "+horse_idle+ "   horseman hit:"+horseman_hit+ "   isAttack:"+isAttack);		
				if( horseman_dead == true)
				{	
					knightAnimatorController.SetBool(dead,true);
					return;
				}
				if(horse_idle == true)
				{				
					horse_idle = false;
					knightAnimatorController.SetBool(idle,true);
				}
				else if(horseman_hit == true)
				{
					horseman_hit = false;
					knightAnimatorController.SetBool(hit,true);		
				}			
				else if(isAttack == true)
				{			
						Debug.Log("-------now-----");
						isAttack = false;						
						knightAnimatorController.SetBool(attack,true);
				}
				else if(isForAttack == true)
				{		
					isForAttack = false;
					knightAnimatorController.SetBool(h_forAttack,true);	
				}																		
			}			
			
			
			
			
			else if(currentAnimatorState.nameHash == horseman_say_no)
			{			
				// Say-no clears its own bool so it does not retrigger. It then forwards hit,
				// attack or for-attack in that order.
				gunner.canshoot = false;	
				knightAnimatorController.SetBool(sayno,false);
				arrowOnScreen.show_pointer = true;
				
				if( horseman_dead == true)
				{	
					knightAnimatorController.SetBool(dead,true);
					return;
				}
				if (horseman_hit == true)
				{
							horseman_hit = false;
							knightAnimatorController.SetBool(hit,true);
				}					
				else if (isAttack == true)
				{
							isAttack = false;
							knightAnimatorController.SetBool(attack,true);
				}	
				else if (isForAttack == true)
				{
							isForAttack = false;						
							knightAnimatorController.SetBool(h_forAttack,true);
				}			
			}
			
			
			
			
			else if(currentAnimatorState.nameHash == Horseman_G_looking_around1)
			{		
				// This second looking-around state clears idle and forAttack along with any
				// pending horse_idle request.
				gunner.canshoot = false;				
				horse_idle = false;					
				knightAnimatorController.SetBool(idle,false);			
				knightAnimatorController.SetBool(h_forAttack,false);
				arrowOnScreen.show_pointer = true;
				
				
				if( horseman_dead == true)
				{	
					knightAnimatorController.SetBool(dead,true);
					return;
				}																
				if (horseman_hit == true)
				{
						horseman_hit = false;
						knightAnimatorController.SetBool(hit,true);
				}								
				else if (isAttack == true)
				{
						isAttack = false;
						knightAnimatorController.SetBool(attack,true);
				}
			}
			
			
			
			
			
			else if(currentAnimatorState.nameHash == horseman_aim_left ||currentAnimatorState.nameHash == horseman_shoot )
			{
				// Aim and shoot share this branch. It keeps the bow in its take position, clears
				// attack and counts fireTime.
				arrowOnScreen.show_pointer = true;	
				knightAnimatorController.SetBool(idle, false);				
				bowScriptEnemyref.changeTakePosVariable(true);				
				knightAnimatorController.SetBool(attack,false);
				fireTime += Time.deltaTime;
				
				if( horseman_dead == true)
				{	

					knightAnimatorController.SetBool(dead,true);
					return;
				}
				if(horse_idle == true)
				{
					soldierIdleAfterHit = false;
					horse_idle = false;
					knightAnimatorController.SetBool(idle,true);
				}
				else if (horseman_hit == true)
				 {
				  	horseman_hit = false;
					knightAnimatorController.SetBool(hit,true);
					
				 }
				else if(isAttack == true)
				{
						isAttack = false;
						knightAnimatorController.SetBool(attack,true);
				}
			
				// Fire is raised every frame the shoot state is current. In the aim state
				// arrowEnableTime is reset instead.
				if(currentAnimatorState.nameHash == horseman_shoot)
				{									
					gunner.Fire = true;
				}
				else
				{
					arrowEnableTime = 0;				
				}
			}		
		}
	}

	/// <summary>
	/// After 4 seconds it raises horse_idle, which Update turns into idle, or into horsehit false
	/// while riding.
	/// </summary>
	IEnumerator LookForaSec()
	{
		yield return new WaitForSeconds(4);
		horse_idle = true;
		StopCoroutine("LookForaSec");
	}

	/// <summary>
	/// Shooting is allowed only while the root VkHorseController's wayPointCount is 8 or less. The
	/// riding and looking states set canshoot back to false each frame.
	/// </summary>
	public void Fired(){
		if(transform.root.GetComponent<VkHorseController>().wayPointCount <= 8){
			gunner.canshoot = true;
		}
	}
	
	public void getArrow()
	{
		arrow.gameObject.SetActive(true);
	}
	
	public void hideArrow()
	{
	}
	

}
