/*
 * Drives a foot archer's animator from flags that other scripts set. Each Update reads the current
 * base-layer state and, depending on which state plays, consumes one-shot flags such as is_hit,
 * point, walk, look, look1 and soldier_attack: it clears the flag and raises the matching animator
 * bool, and the state that bool leads to usually lowers it again. It also switches the arrow
 * model, the bow pose and the on-screen pointer. It sets the gunner's Fire only in the draw and
 * shoot states, while Fired sets canshoot. Look flags stop the SoldierWalk movement, and walk
 * flags in the looking states restart it.
 */
using UnityEngine;

public class VSoldierAiTiming : MonoBehaviour {

	private enemy_time enemyTime;
	private GUISkin warning;
	public Animator anim;
	/// <summary>
	/// Hashes of full base-layer state paths, compared with AnimatorStateInfo.nameHash in Update to
	/// tell which state is playing.
	/// </summary>
	public int idling = Animator.StringToHash("Base Layer.idle");
	public int forced_run = Animator.StringToHash("Base Layer.Run");
	public int chargingSimple = Animator.StringToHash("Base Layer.charging");
	public int fire_standing = Animator.StringToHash("Base Layer.Aim_fromUpto");
	public int fire_stand_state_shoot = Animator.StringToHash("Base Layer.shoot");
	public int hit_anim2 = Animator.StringToHash("Base Layer.hit_anim_2");
	public int looking_around = Animator.StringToHash("Base Layer.S_Looking_around");
	public int soldier_walknig = Animator.StringToHash("Base Layer.Casual_walk");
	public int soldier_looking_around = Animator.StringToHash("Base Layer.Looking_around");
	public int soldier_pointing = Animator.StringToHash("Base Layer.pointing_A");
	public int archer_get_from_back = Animator.StringToHash("Base Layer.Archer_get_arrow_fromBack");
	public int winState = Animator.StringToHash("Base Layer.Win");
	public int archer_aim_from_right = Animator.StringToHash("Base Layer.Archer_aim_fromLeft_toRight");
	public int soldier_looking_around_1 = Animator.StringToHash("Base Layer.Looking_around_1");


	public AnimatorStateInfo currentBaseState;
	public bool point=false;
	public bool forcedRun=false;
	public bool walk=false;
	public bool look=false;
	public bool look1=false;

	private bool once = false;
	private bool idle =false;
	private bool fire_stand=false;
	public Transform player;
	private float fixedtime=0f;
	public float arrowEnableTime = 0;
	private float fireStandTime = 0;
	private float aim_time ;


	public VEnemyGunsConfig gunner;	
	public bool died=false;
	public bool is_hit=false;
	public bool hitting=false;
	public bool soldier_attack=false;
	public Transform camera;
	 Vector3 lookAt;
	bool isLookAtComplete;

	/// <summary>
	/// Hashes of animator parameter names for SetBool; they are not state hashes and never match
	/// nameHash.
	/// </summary>
	int h_point = Animator.StringToHash("point");
	int h_walk = Animator.StringToHash("walk");
	int h_look = Animator.StringToHash("look");
	int h_look1 = Animator.StringToHash("look1");
	int h_win = Animator.StringToHash("win");
	int h_forcedRun = Animator.StringToHash("forcedRun");
	int hit_1 = Animator.StringToHash("hit");	
	int h_shoot = Animator.StringToHash("isShot");
	int h_fire_stand = Animator.StringToHash("fire_stand");
	int h_idle = Animator.StringToHash("idle");
	int death = Animator.StringToHash("death");
	int attack = Animator.StringToHash("attack");
	int h_idle3 = Animator.StringToHash("idle3");

	public GameObject archerEnemyRef;
	public EnemyBowAnim bowScriptEnemyref;

	public Transform arrow;
	public AudioSource enemyRunSoundSource;
	public AudioClip footStepClip;
	public static int fires=0;
	ArrowOnScreen pointing_arrow;	
	public SoldierWalk soldierWalk;
	private  bool isWalk;
	private bool isFired;
	private int fireCount;
	private float t;
	private float fireTime;

	private float showArroTime;

	SoldierGenerator soldierGenerator ;

	void Start ()
	{

		soldierGenerator = GameObject.Find ("soldierGenerator").GetComponent<SoldierGenerator> ();
		if (soldierGenerator == null) {
			Debug.Log ("<color=red> soldier gen is null </color>");
		} else {
			Debug.Log ("<color=red> soldier gen found </color>" + soldierGenerator.name);
		}
		t=0;
		showArroTime = 0;
		fireTime = 0;
		pointing_arrow=this.GetComponent<ArrowOnScreen>();
		isWalk = false;
		isFired = false;
		soldier_attack = false;
		fireTime = 0;
		// A static flag shared across the game; each soldier's Start clears it, and Update returns
		// early while it is true.
		WonMultiPlayer.gameOverMulti = false;
		arrowEnableTime  =0;
		camera = GameObject.Find("Camera").transform;
		warning = Resources.Load("inputskin"+SceneLoader.DEVICEFACTOR) as GUISkin;	
		enemyTime  = camera.GetComponent<enemy_time>();

		anim=GetComponent<Animator>();
		aim_time = Random.Range (1f, 3f); 
		fixedtime= 0f;
		fires=0;
		soldierWalk = GetComponent<SoldierWalk> ();
	}

	public void changeValueOfIsShoot(bool value){
		anim.SetBool(h_shoot, value);
	}

	public void EndLookFromLeftToRight(){
		
	}

	
	void Update ()
	{
		// Nothing runs while a pause instance exists, so flags set in the meantime wait until play
		// resumes.
		if (PauseLanlerio.instance != null)
			return;  
		// currentBaseState is only refreshed further down, so this check sees the state from the
		// previous frame.
		if (currentBaseState.nameHash == forced_run) {
			if(is_hit){
				is_hit = false;
				anim.SetBool(hit_1,true);
			}
			anim.SetBool(h_forcedRun,false);	

			// The looping footstep clip starts only when sound is on, it is not already playing,
			// and neither the splash nor the single-player win screen is present.
			if(SettingsLanlerio.isSound && !enemyRunSoundSource.isPlaying && SceneLoader.Instance.splash == null && WonSinglePlayer.instance == null){
				enemyRunSoundSource.loop = true;
				enemyRunSoundSource.volume= 0.5f;
				enemyRunSoundSource.clip = footStepClip ;
				enemyRunSoundSource.Play();
				Debug.Log("FOOTSTEP SOUND1 ");
			}
			
		}
		
		// Everything below needs the player transform, so until an object tagged Player exists,
		// Update stops here each frame.
		if(player == null){
			GameObject playerGameObject = GameObject.FindGameObjectWithTag("Player");
			if(playerGameObject != null){
				player = playerGameObject.transform;
			}else{
				return;
			}
		}
		if (WonMultiPlayer.gameOverMulti) {
			return;
		}
		// Cleared every frame and set again only in the draw and shoot branch, so Fire never
		// outlives those states.
		gunner.Fire = false;
		currentBaseState =  anim.GetCurrentAnimatorStateInfo(0);

		// A dead soldier keeps the death bool raised and skips all other state handling.
		if (died){
			pointing_arrow.show_pointer=false;
			gunner.Fire=false;
			anim.SetBool(death, true);
			return;
		}
		else if (currentBaseState.nameHash == soldier_walknig){			
			gunner.canshoot = false;
			anim.SetBool(h_fire_stand,false);
			once = true;
			fireCount = 0;
			// showArroTime grows at half speed and is reset only in Start, so the pointer appears
			// after about two seconds spent walking in total.
			if(showArroTime>1)
				pointing_arrow.show_pointer=true;
			else
				showArroTime+=Time.deltaTime*.5f;
			bowScriptEnemyref.changeTakePosVariable(false);
			arrow.gameObject.SetActive(false);
			anim.SetBool(h_walk, false);
			walk = false;
			// Flags are checked in priority order: a hit wins over point, walk, look, look1 and
			// attack, and only one of these is consumed per frame; forcedRun is checked
			// separately.
			if (is_hit) {
				is_hit=false;
				anim.SetBool(hit_1, true);
				int gid = soldierWalk.group_id;
				bool isLookAroundActive = soldierGenerator.overlap;
				int overlapGroupId = soldierGenerator.overlap_group_id2;
				Debug.Log("<color=red> group id</color>"+gid + " grp id : " + overlapGroupId);
				// A hit on a group that is not active makes the generator turn the whole group to
				// look; is_active is indexed by this soldier's group id.
				if(!soldierGenerator.is_active[gid]){
					soldierGenerator.MakeThemLook(gid);
				}
				if(isLookAroundActive && overlapGroupId == gid){///true if overlapingoff arrow and  overlaping group and enemy from the same group
					Debug.Log("<color=red> overlap block in vsoliderai timing</color>");					
					soldierGenerator.isGroupHit = true;
				}
				
			} else if (point){
				point = false;
				anim.SetBool(h_point,true);
			}
			else if (walk){
				walk = false;
				anim.SetBool(h_walk, true);
			} else if (look){
				Debug.Log("************************look0 true ************");
				look = false;
				anim.SetBool(h_look, true);
				// Movement stops while the soldier looks and resumes only when walk is consumed in
				// one of the looking-around states.
				soldierWalk.soldierStartAgain = false;

			}
			else if (look1){
				Debug.Log("************************look1 true ************");
				look1 = false;
				anim.SetBool(h_look1, true);
				soldierWalk.soldierStartAgain = false;
			}else if(soldier_attack){
				soldier_attack = false;
				anim.SetBool(attack,true);
			}

			if (forcedRun)
			{
				
				forcedRun=false;
				anim.SetBool(h_forcedRun, true);
			}
			
		}
		else if (currentBaseState.nameHash == soldier_looking_around){
			// Entering a looking state lowers its own trigger bool and the pending look and point
			// flags, hides the arrow and releases the bow, so the look plays once.
			gunner.canshoot = false;
			anim.SetBool(h_fire_stand, false);
			bowScriptEnemyref.changeTakePosVariable(false);
			isFired =false;
			gunner.Fire=false;
			anim.SetBool(h_walk, false);
			arrow.gameObject.SetActive(false);	
			look = false;
			point = false;
			pointing_arrow.show_pointer=true;	
			anim.SetBool(h_point, false);
			anim.SetBool(h_look, false);
			
			if (is_hit) {
				is_hit = false;
				anim.SetBool(hit_1, true);

			} else if (walk){
				walk = false;
				anim.SetBool(h_walk, true);
				soldierWalk.soldierStartAgain = true;
			}else if(soldier_attack){
				soldier_attack = false;
				anim.SetBool(attack,true);
			}
		}
		else if (currentBaseState.nameHash == soldier_looking_around_1){
			gunner.canshoot = false;
			anim.SetBool(h_fire_stand, false);
			bowScriptEnemyref.changeTakePosVariable(false);
			isFired =false;
			anim.SetBool(h_walk, false);
			gunner.Fire=false;
			arrow.gameObject.SetActive(false);	
			look1 = false;	
			look = false;
			point = false;
			pointing_arrow.show_pointer=true;	
			anim.SetBool(h_point, false);
			anim.SetBool(h_look1, false);

			if (is_hit) {
				is_hit = false;
				anim.SetBool(hit_1, true);

			}else if(soldier_attack){
				soldier_attack = false;
				anim.SetBool(attack,true);
			}else if (walk){
				walk = false;
				anim.SetBool(h_walk, true);
				soldierWalk.soldierStartAgain = true;
			}
		}
		else if (currentBaseState.nameHash == soldier_pointing){
			gunner.canshoot = false;
			anim.SetBool(h_fire_stand, false);
			gunner.Fire=false;
			arrow.gameObject.SetActive(false);	
			bowScriptEnemyref.changeTakePosVariable(false);
			anim.SetBool(h_walk, false);
			anim.SetBool(h_point, false);
			pointing_arrow.show_pointer=true;

			if (is_hit) {
				is_hit = false;
				anim.SetBool(hit_1, true);
			}
			else if (point){
				point = false;
				anim.SetBool(h_point, true);
			}
			else if (walk){
				walk = false;
				anim.SetBool(h_walk, true);
			}
			else if (look1){
				look1 = false;
				anim.SetBool(h_look1, true);
			}
			
		}
		else if (currentBaseState.nameHash == archer_get_from_back || currentBaseState.nameHash == fire_stand_state_shoot){

			// A hit while drawing or shooting raises fire_stand and returns at once, which also
			// skips the forcedRun check at the end of Update.
			if (is_hit) {	
				is_hit = false;
				anim.SetBool(h_fire_stand,true);
				return;
				
			} else {


				if(rotatespine.died){
					anim.SetBool(h_win, true);
				}
				look = false;
				look1=false;
				soldier_attack = false;
				anim.SetBool(attack,false);
				bowScriptEnemyref.changeTakePosVariable(true);
				Vector3 targetDir = player.position - transform.position;
				
				Quaternion self = Quaternion.FromToRotation(transform.forward, targetDir);
				// t rises by 0.5 per second, is capped at 1 and is reset only in Start; the turn
				// toward the player speeds up, and after about two seconds in these states in
				// total the soldier snaps to face the player every frame.
				t+=Time.deltaTime * .5f;
				if(t > 1f) {
					t = 1f;
					transform.rotation =  Quaternion.Slerp (transform.rotation, Quaternion.LookRotation(targetDir),t);
				}else {
					transform.rotation =  Quaternion.Slerp (transform.rotation, Quaternion.LookRotation(targetDir),t);
				}

				fireTime += Time.deltaTime;			

				// In the shoot state the arrow shows on the first frame after walking or a hit,
				// since once is set there, and is then re-enabled every 0.7 seconds; in the draw
				// state the timer is held at zero.
				if (currentBaseState.nameHash == fire_stand_state_shoot){
					if(once){
						arrow.gameObject.SetActive(true);							
						once = false;
					}

					if(arrowEnableTime < 0.7f){
						arrowEnableTime+=Time.deltaTime;
					}else{
						arrow.gameObject.SetActive(true);						
						arrowEnableTime = 0;
					}
				}else{
					arrowEnableTime = 0;
				}			

				
				if(rotatespine.died){
					anim.SetBool(h_win, true);
				}				

				// Fire is requested on every frame of these states unless hitting is set or the
				// animator's idle bool is raised.
				if(!hitting && !anim.GetBool(h_idle)){
					//fire
					fireCount++;
					gunner.Fire = true;

				}
				if (walk) {
					walk = false;		

					anim.SetBool(h_walk, true);
					Debug.Log("****************walk true*******************");
				}
				if(forcedRun){
					
					forcedRun=false;
					anim.SetBool(h_forcedRun,true);	
				}
			}

		}
		else if (currentBaseState.nameHash == hit_anim2) {
			// The hit state lowers the hit, fire_stand and both look bools, so a new hit or look
			// has to be raised again from scratch.
			is_hit = false;
			anim.SetBool(h_fire_stand,false);
			anim.SetBool(hit_1,false);
			anim.SetBool(h_look,false);
			anim.SetBool(h_look1,false);

			if (walk) {
				walk = false;
				anim.SetBool(h_walk, true);
			}
			once = true;
			fireTime = 1.2f;

			

			if (forcedRun) 
			{
				forcedRun=false;
				anim.SetBool(h_forcedRun,true);
			}
		}
		else if (currentBaseState.nameHash == idling)
		{
			gunner.Fire = false;
			if (walk) {
				walk = false;
				anim.SetBool(h_walk, true);				
			}
		}
		else if (currentBaseState.nameHash == chargingSimple)
		{
			bowScriptEnemyref.changeTakePosVariable(true);
		}
		else if(currentBaseState.nameHash == archer_aim_from_right)
		{
		}
		else if(currentBaseState.nameHash == winState){
			// Lowered as soon as the win state plays, so win acts as a one-shot trigger, raised in
			// the shoot states when rotatespine.died is set.
			anim.SetBool(h_win, false);
		}
		// Runs after every branch that did not return, so a forcedRun request made in any state
		// still raises the run bool.
		if (forcedRun)
		{
			
			forcedRun=false;
			anim.SetBool(h_forcedRun, true);
		}

	}
	
	/// <summary>
	/// Sets canshoot only; Fire is still decided by the shoot-state branch in Update.
	/// </summary>
	public void Fired()
	{
		gunner.canshoot = true;
	}

	/// <summary>
	/// Shows the held arrow model; the walking, looking and pointing branches hide it again.
	/// </summary>
	public void getArrow(){
		arrow.gameObject.SetActive (true);
	}
	public void hideArrow(){
	}

}
