/*
 * Runs one multiplayer enemy each frame by reading its Animator state and setting Animator
 * parameters to move it through idle, aim-and-fire, duck, peep, wave, run and hit-reaction states.
 * Start picks a cover-position table by enemytype, copies this enemy's timing thresholds from the
 * shared enemy_time component by ID, and marks its starting slot as occupied. Update first handles
 * game over, a match that has not started, a player who left, and death. It then branches on
 * pos_type, the kind of slot the enemy holds, and within that on the current base-layer state.
 * Timers advance by Time.deltaTime and start transitions once they pass their thresholds. The
 * enemy is moved directly on its transform: run_to_position and run_to_position_Spear walk a
 * waypoint path to the first slot, and change_position with run_to_newposition moves it to a free
 * neighbouring slot.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Random = UnityEngine.Random;
using System;

/// <summary>
/// The fields fall into four groups: Animator hashes, timing thresholds, flags, and references.
/// Update, the hit handlers and the movement helpers all share them. Most state changes reset
/// fixedtime, so each state times itself from zero.
/// </summary>
public class enemy_aitimingEnemy : MonoBehaviour
{
    private GUISkin warning;
    /// <summary>
    /// Hashes of full "Base Layer." state paths are compared with currentBaseState.nameHash each
    /// frame to decide which block of Update runs.
    /// </summary>
    private int idlestate = Animator.StringToHash("Base Layer.idle 0");
    private int idling = Animator.StringToHash("Base Layer.idle");
    private int duckstate = Animator.StringToHash("Base Layer.duck");
    private int wave = Animator.StringToHash("Base Layer.wave");
    private int run = Animator.StringToHash("Base Layer.CrouchRun1");
    private int fcstate = Animator.StringToHash("Base Layer.crouch_fire");
    public int fire_stand_state = Animator.StringToHash("Base Layer.StandingFire");
    private int Spear_reloading = Animator.StringToHash("Base Layer.Reload");
    private int peepstate = Animator.StringToHash("Base Layer.peep out");
    private int timepass_idle = Animator.StringToHash("Base Layer.time_pass");
    private int recoverstate = Animator.StringToHash("Base Layer.recover_back");
    private int hit_anim2 = Animator.StringToHash("Base Layer.hit_anim_2");
    private int sniperstate = Animator.StringToHash("Base Layer.sniper_shot");
    private int rocketstate = Animator.StringToHash("Base Layer.rocketfire");
    /// <summary>
    /// Hashes of "Layer2." state paths are compared with layer2CurrentState, which Update refreshes
    /// only when the Animator has exactly two layers.
    /// </summary>
    private int hitstand = Animator.StringToHash("Layer2.hitstand");
    private int hitstand1 = Animator.StringToHash("Layer2.hitstand1");
    private int hitstand2 = Animator.StringToHash("Layer2.hitstand2");
    private int hitstand3 = Animator.StringToHash("Layer2.hitstand3");
    private int hitduck = Animator.StringToHash("Layer2.hitduck");
    private int hitduck1 = Animator.StringToHash("Layer2.hitduck1");
    private int rockethit = Animator.StringToHash("Layer2.rockethit");
    private int newstate = Animator.StringToHash("Layer2.idle");
    private int hitrun = Animator.StringToHash("Layer2.hitrun");
    /// <summary>
    /// Hashes with no layer prefix are Animator parameter names, used with SetBool, GetBool,
    /// SetFloat and GetFloat.
    /// </summary>
    private int h_shoot = Animator.StringToHash("isShot");
    private int h_hit_stand = Animator.StringToHash("hit_stand");
    private int h_run = Animator.StringToHash("run");
    private int h_duck = Animator.StringToHash("duck");
    private int h_fire_crouch = Animator.StringToHash("fire_crouch");
    private int h_fire_stand = Animator.StringToHash("fire_stand");
    private int h_idle = Animator.StringToHash("idle");
    private int h_peep = Animator.StringToHash("peep");
    private int h_sniper = Animator.StringToHash("sniper");
    private int h_rocket = Animator.StringToHash("rocket");
    private int h_hit_duck = Animator.StringToHash("hit_duck");
    private int hitduck2 = Animator.StringToHash("Layer2.hitduck2");
    private int h_hit_stand1 = Animator.StringToHash("hit_stand1");
    private int h_hit_run = Animator.StringToHash("hit_run");
    private int h_hit_stand2 = Animator.StringToHash("hit_stand2");
    private int h_hit_stand3 = Animator.StringToHash("hit_stand3");
    private int h_hit_duck1 = Animator.StringToHash("hit_duck1");
    private int h_runtype = Animator.StringToHash("runtype");
    private int h_runspeed = Animator.StringToHash("runspeed");
    private int chargingInWave = Animator.StringToHash("Base Layer.chargingInWave");
    private int chargingSimple = Animator.StringToHash("Base Layer.charging");
    private int fire_stand_state_shoot = Animator.StringToHash("Base Layer.shoot");
    private int h_wave = Animator.StringToHash("wave");
    private int h_hit_aim = Animator.StringToHash("hit_aim");
    private Vector3 ab = new Vector3(0f, 1.1f, -0.0026f);
    private Vector3 cd = new Vector3(0f, 0.7f, -0.0026f);
    private Vector3 ef = new Vector3(0f, 0.7f, -0.0026f);
    /// <summary>
    /// Shared enemy_time component found on the main camera's parent. It holds per-ID timing
    /// arrays, the min/max ranges used for redraws, and the footStepCount counter that gates
    /// footstep audio.
    /// </summary>
    private enemy_time e;
    /// <summary>
    /// Table of cover slots for this enemy type. a_loc indexes positionfeature, and each entry
    /// carries positiontype, cant_fire_at, occupied, neighbour and neighbournumber.
    /// </summary>
    private position scene;
    private Animator anim;
    /// <summary>
    /// Refreshed from layer 0 at the start of each active Update, before any branch reads it.
    /// </summary>
    public AnimatorStateInfo currentBaseState;
    public AnimatorStateInfo layer2CurrentState;
    /// <summary>
    /// Seconds spent in the shoot or reload state. The arrow object is re-shown once this passes
    /// 0.7 s for the bow or 0.2 s for the spear.
    /// </summary>
    private float arrowEnableTime;
    private float idle_time;
    private float duck_time;
    private float fire_crouch_time;
    private float fire_stand_time;
    private float peep_time;
    private bool idle, duck, fire_crouch, fire_stand, peep;
    /// <summary>
    /// Per-enemy thresholds in seconds. full_pro is how long to stay ducked before peeping, par_exp
    /// is how long to peep, fire_sta is how long to stay in standing fire, and full_exp caps the
    /// idle counter in slot types 5 and 7. Update treats a full_exp of 0 as "not yet drawn".
    /// </summary>
    private float full_exp, full_pro, par_exp, fire_cro, fire_sta;
    /// <summary>
    /// Index of the next waypoint on the entry path. It is only ever incremented, so each enemy
    /// walks its path once.
    /// </summary>
    private int i, duck_random, peep_random;
    /// <summary>
    /// done turns true when the entry path is finished. move stays true from a successful
    /// change_position until run_to_newposition arrives.
    /// </summary>
    public bool done, shift, check, move;
    /// <summary>
    /// a_loc is the zero-based slot index. newnumber is the one-based number of the slot being
    /// moved to, which is why it is always read as newnumber - 1.
    /// </summary>
    public int a_loc, a_pos, pos_type, newnumber;
    public Transform player, newposition;
    private Vector3 dis;
    /// <summary>
    /// Shared phase timer. Idle, duck, peep and fire each count it up against their own threshold,
    /// and each transition sets it back to 0.
    /// </summary>
    private float fixedtime;
    /// <summary>
    /// Seconds spent idle toward toggle_time. Once it passes toggle_time, a move to a neighbouring
    /// slot is attempted.
    /// </summary>
    public float timer;
    public float dynamic_timer, dynamic_timer_duck;
    private float dynamic_time;
    /// <summary>
    /// Weapon component. Update sets Fire to true only in the standing-fire states and only when
    /// the player is not at this slot's cant_fire_at value. canshoot is set true in the shoot
    /// states and in every exit from firing.
    /// </summary>
    public enemygunsconfigEnemy gunner;
    public bool dynamic;
    /// <summary>
    /// cur_pl_pos is FirstAnimatorEnemy.t + 1, refreshed every frame. no_fire is the current slot's
    /// cant_fire_at value, and firing is suppressed while the two are equal.
    /// </summary>
    private int cur_pl_pos, no_fire;
    /// <summary>
    /// Once true, every Update frees the slot and stops firing, then returns before any state
    /// handling.
    /// </summary>
    public bool died;
    /// <summary>
    /// 1, 2 and 3 select the assault, sniper or rocket position table in Start. Only 1 also gets
    /// the bow call in hitIdeal.
    /// </summary>
    public int enemytype;
    /// <summary>
    /// Set by a successful change_position and cleared on the first frame of run_to_newposition.
    /// While set, it blocks the fire and peep transitions in the idle and duck handlers.
    /// </summary>
    public bool letsc;
    /// <summary>
    /// Seconds idle before standing to fire. Values at or below 0 make the next Update draw a new
    /// one from enemyscript's range.
    /// </summary>
    private float aimtime;
    private float toggle_time;
    private enemy_script enemyscript;
    /// <summary>
    /// is_hit requests a hit reaction, and each handler clears it when consumed. hitting stays true
    /// until a hit or recover state, or the layer-2 duck-hit state, is reached. Most transitions
    /// wait for it to be false.
    /// </summary>
    public bool is_hit;
    private bool hitting;
    private int t_check;
    bool playerposcheck;
    private bool rocketenemy;
    private bool rocketenemyfire;
    public GameObject laser;
    public AudioSource footstep;
    /// <summary>
    /// Blend value moved toward 1 while running sideways to a new slot, and reset to 0 whenever the
    /// enemy is idle.
    /// </summary>
    private float lookWeight;
    private static bool sniperwarningsound;
    private static bool rocketwarningsound;
    /// <summary>
    /// Set in idle so that the first run_to_newposition frame measures the turn angle once and
    /// picks the run animation.
    /// </summary>
    private bool angle_check;
    private float timesniper;
    private float timerocket;
    /// <summary>
    /// runspeed is drawn between minRunSpeed and maxRunSpeed before each relocation, and its
    /// position in that range drives the runspeed Animator float.
    /// </summary>
    private float runspeed;
    private float maxRunSpeed;
    private float minRunSpeed;
    /// <summary>
    /// isidle is true only while standing in the idle-0 state. lower staggers LookAt calls on
    /// low-end devices. waver is a public one-shot request that plays the wave state the next time
    /// idle allows it.
    /// </summary>
    public bool isidle, lower, waver;
    public enemygunsconfig refer;
    public GameObject archerEnemyRef;
    /// <summary>
    /// Bow animation helper. changeTakePosVariable(false) is sent when the enemy leaves idle for
    /// duck, run, wave or a hit, and true when it settles back.
    /// </summary>
    public EnemyBowAnim bowScriptEnemyref;
    /// <summary>
    /// Arrow or spear object. It is set active again once firing ends or a hit interrupts.
    /// </summary>
    public Transform arrow;
    public Transform neck;
    /// <summary>
    /// Static, so it counts fire-stand starts across every instance; each Start resets it to 0.
    /// </summary>
    public static int fires;
    /// <summary>
    /// Index into the enemy_time arrays. AI bots take it from the shared enemy_time.i counter in
    /// Start; other enemies keep the assigned value.
    /// </summary>
    public int ID;

    // Use this for initialization
    void Start()
    {
        // Clears the static game-over flag so Update does not start in the idle-and-return branch.
        WonMultiPlayer.gameOverMulti = false;
        refer.enabled = false;
        // Loads the skin by a name built from SceneLoader.DEVICEFACTOR; a missing resource leaves
        // warning null because of the as cast.
        warning = Resources.Load("inputskin" + SceneLoader.DEVICEFACTOR) as GUISkin;
        // Finds the neck bone by its full hierarchy path; the Find call returns null if any name
        // in the path differs.
        neck = transform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck").transform;
        // Run speeds for relocations: runspeed starts at 6 and later draws fall between 5 and 6.5.
        runspeed = 6f;
        minRunSpeed = 5f;
        maxRunSpeed = 6.5f;
        angle_check = false;
        playerposcheck = true;
        enemyscript = GetComponent<enemy_script>();
        anim = GetComponent<Animator>();
        // With a second layer present it is given full weight, so the Layer2 hit animations play
        // over the base layer.
        if (anim.layerCount == 2)
        {
            anim.SetLayerWeight(1, 1f);
        }
        // AI bots aim at the object named "hide idle2Enemy". Other enemies find their target by
        // tag in Update while player is null.
        if (GlobalScript.isAIBot)
        {
            player = GameObject.Find("hide idle2Enemy").transform;
        }
            
        // Requires Camera.main to have a parent carrying enemy_time, because every later timing
        // read goes through e.
        e = Camera.main.transform.parent.gameObject.GetComponent<enemy_time>();
        Debug.Log("--> ET in enemy ai timing enemy: " + enemytype);
        // The table name depends on isTwoMain and enemytype. Any enemytype other than 1, 2 or 3
        // leaves scene null until Update calls SetScene, which falls back to the assault table.
        if (GlobalScript.isTwoMain)
        {
            if (enemytype == 1)
            {
                scene = GameObject.Find("Enemy_positions_assault").GetComponent<position>();
            }
            else if (enemytype == 2)
            {
                scene = GameObject.Find("Enemy_positions_sniper").GetComponent<position>();
            }
            else if (enemytype == 3)
            {
                scene = GameObject.Find("Enemy_positions_rocket").GetComponent<position>();
            }

        }
        else
        {
            if (enemytype == 1)
            {
                scene = GameObject.Find("Enemy_positions_assaultEnemy").GetComponent<position>();
            }
            else if (enemytype == 2)
            {
                scene = GameObject.Find("Enemy_positions_sniperEnemy").GetComponent<position>();
            }
            else if (enemytype == 3)
            {
                scene = GameObject.Find("Enemy_positions_rocketEnemy").GetComponent<position>();
            }

        }
        // Reseeds UnityEngine.Random, which is one generator shared by all scripts, so later draws
        // made by any script depend on this seed.
        Random.InitState(20);
        Debug.Log("enemy time <><><> " + ID);
        // Wraps the shared counter back to 0 after 9 before it is read, so bot IDs handed out here
        // cycle through 0 to 9.
        if (enemy_time.i > 9)
            enemy_time.i = 0;
        if (GlobalScript.isAIBot)
        {
            ID = enemy_time.i;
        }
        // Copies this enemy's thresholds from the enemy_time arrays at index ID; the arrays must
        // have an entry for every ID in use.
        full_exp = e.full_exp[ID];
        full_pro = e.full_pro[ID];
        fire_cro = e.fire_crouch[ID];
        fire_sta = e.fire_stand[ID];
        par_exp = e.par_exp[ID];
        aimtime = e.aim_time[ID];
        toggle_time = e.toggle_time[ID];
        dynamic_time = e.dynamic_time[ID];
        // Advances the shared counter so the next enemy that starts reads the next set of values.
        enemy_time.i++;
        // The starting slot comes from the static enemy_jiEnemy.local_sel.
        a_loc = enemy_jiEnemy.local_sel;
        // Slot data is read only when a table was found; otherwise Update's SetScene fills it on
        // the first active frame.
        if (scene != null)
        {
            pos_type = scene.positionfeature[a_loc].positiontype;
            no_fire = scene.positionfeature[a_loc].cant_fire_at;
            scene.positionfeature[a_loc].occupied = true;
            
        }

        fixedtime = 0f;
        // Plus one so the value can be compared directly with the slot's cant_fire_at.
        cur_pl_pos = FirstAnimatorEnemy.t + 1;
        
        
        
        Debug.Log("start is finish for the enemy_aitiming enemy");
        // Static, so a newly started enemy also clears the count for all others.
        fires = 0;


        // Low-end devices turn toward the player on one frame in nine, spread across enemies by
        // ID.
        if (SceneLoader.isLowerEndDevice)
        {
            lower = true;
        }
    }

    /// <summary>
    /// Fallback used when Start found no table: it always takes the assault table, then reads the
    /// slot kind and no-fire value and marks the slot occupied, as Start does.
    /// </summary>
    void SetScene()
    {
        if (GlobalScript.isTwoMain)
        {scene = GameObject.Find("Enemy_positions_assault").GetComponent<position>();}
        else
        {scene = GameObject.Find("Enemy_positions_assaultEnemy").GetComponent<position>();}
        pos_type = scene.positionfeature[a_loc].positiontype;
        no_fire = scene.positionfeature[a_loc].cant_fire_at;
        scene.positionfeature[a_loc].occupied = true;
    }

    /// <summary>
    /// Disabling here in Awake means Start and Update never run unless
    /// GlobalScript.ismultiplayerEnemy is true.
    /// </summary>
    private void Awake()
    {
        if (!GlobalScript.ismultiplayerEnemy)
            enabled = false;
    }

    /// <summary>
    /// Lets other components drive the isShot Animator bool through anim, which Start assigns, so
    /// it must not be called before Start.
    /// </summary>
    public void changeValueOfIsShoot(bool value)
    {
        anim.SetBool(h_shoot, value);
    }

    // Update is called once per frame
    void Update()
    {
        // After game over, the run bool is cleared and idle is held every frame, with nothing else
        // processed.
        if (WonMultiPlayer.gameOverMulti)
        {
            anim.SetBool(h_run, false);
            anim.SetBool(h_idle, true);
            return;
        }

        // Nothing moves or animates before the match starts.
        if(!GlobalScript.gameStartedMulti)
            return;
        // When the other player leaves a non-bot match, the enemy idles and the bow is told to
        // settle.
        if(WonMultiPlayer.playerLeft && !GlobalScript.isAIBot)
        {
            anim.SetBool(h_run, false);
            anim.SetBool(h_idle, true);
            bowScriptEnemyref.changeTakePosVariable(true);
            return;
        }
        
        dynamic = false;

        // The target is looked up by tag until found, except after FirstAnimatorEnemy.died, when
        // the frame is skipped so no lookup is made.
        if (player == null)
        {
            if(FirstAnimatorEnemy.died)
            {Debug.Log("<color=pink>returning 2</color>");return;}
            // FindGameObjectWithTag returns null if no such object exists, and .transform would
            // then throw.
            player = GameObject.FindGameObjectWithTag("bloodenemy").transform;
        }

        // Covers enemy types for which Start did not find a table.
        if (scene == null){SetScene();}

        // While the enemy is not relocating, its slot stays flagged as occupied every frame, even
        // if something cleared the flag.
        if (!move){if (!scene.positionfeature[a_loc].occupied)
            scene.positionfeature[a_loc].occupied = true;}

        // Read fresh each frame, so every comparison below uses the state the Animator is in now.
        currentBaseState = anim.GetCurrentAnimatorStateInfo(0);

        if (anim.layerCount == 2)
        {
            layer2CurrentState = anim.GetCurrentAnimatorStateInfo(1);
        }

        // A non-positive aimtime is replaced by a draw from enemyscript's range and copied to the
        // laser aim if one is attached. With a laser, a new toggle_time of 14 to 18 s is also
        // drawn. The frame then ends early.
        if (aimtime <= 0){ aimtime = Random.Range(enemyscript.aimtime_min, enemyscript.aimtime_max);
            if (laser)
            {
                laser.GetComponent<LaserAim>().aimtime = aimtime;
                toggle_time = Random.Range(14f, 18f);
            }
            Debug.Log("<color=pink>returning 3</color>");
            return;
        }
        

        // A dead enemy releases its slot and resets enemiesAtPos to 0 every frame, so other
        // enemies see the slot as free.
        if (died)
        {
            scene.positionfeature[a_loc].occupied = false;
            scene.positionfeature[a_loc].enemiesAtPos = 0;
            // Rocket variants are recognised by these two clone names and silenced through the
            // static rocketfire.Fire; all others stop through their own gunner.
            if (transform.name == "realenemy23(Clone)" || transform.name == "realenemy24(Clone)")
            {
                rocketfire.Fire = false;
            }
            else
            {
                gunner.Fire = false;
            }
            Debug.Log("<color=pink>returning 4</color>");
            return;
        }
        
        // A full_exp of 0 means the copied thresholds were unset. All five are redrawn from
        // enemy_time's ranges and the frame ends; full_exp is the only one checked, so it must
        // come out non-zero to stop the redraw.
        if (full_exp == 0)
        {
            full_exp = Random.Range(e.full_exp_min, e.full_exp_max);
            full_pro = Random.Range(e.full_pro_min, e.full_pro_max);
            fire_cro = Random.Range(e.fire_crouch_min, e.fire_crouch_max);
            fire_sta = Random.Range(e.fire_stand_min, e.fire_stand_max);
            par_exp = Random.Range(e.par_exp_min, e.par_exp_max);
            Debug.Log("<color=pink>returning 5</color>");
            return;
        }

        // Once layer 2 is back in its idle state, every hit trigger bool is cleared so a finished
        // reaction does not play again.
        if (layer2CurrentState.nameHash == newstate)
        {
            anim.SetBool(h_hit_stand, false);
            anim.SetBool(h_hit_stand1, false);
            anim.SetBool(h_hit_stand2, false);
            anim.SetBool(h_hit_stand3, false);
            anim.SetBool(h_hit_duck, false);
            anim.SetBool(h_hit_duck1, false);
            anim.SetBool(h_hit_run, false);

        }
        // Slot type 1 never changes slot. Idle leads to standing fire after aimtime, firing lasts
        // fire_sta, then the enemy ducks for full_pro, peeps for par_exp and returns to idle.
        if (pos_type == 1)
        {



            //for archer

            cur_pl_pos = FirstAnimatorEnemy.t + 1;

            // During bow charging, the bow is told to settle and a pending hit is handled.
            if (currentBaseState.nameHash == chargingInWave){
                
                bowScriptEnemyref.changeTakePosVariable(true);
                if (is_hit)
                {
                    hitIdeal();
                }
            }
            else if(currentBaseState.nameHash == chargingSimple){
                
                bowScriptEnemyref.changeTakePosVariable(true);
                if (is_hit)
                {
                    hitIdeal();
                }
            }
            // Idle-0 is the decision state: it turns to the player, counts toward aimtime and
            // starts fire or wave.
            if (currentBaseState.nameHash == idlestate)
            {
                

                // The bow is told to settle only when no hit, duck, fire or wave request is
                // pending, so it is not contradicted on the frame a transition starts.
                if (!hitting && !anim.GetBool(h_duck) && !anim.GetBool(h_fire_stand) && !anim.GetBool(h_wave) )
                {
                    bowScriptEnemyref.changeTakePosVariable(true);
                }
                

                // While the static enemy_ji.not_dead_yet is set, idle handling stops here, before
                // turning or counting time.
                if (enemy_ji.not_dead_yet)
                    return;

                isidle = true;

                // Example of the staggered turn: with ID 13, 13 % 9 is 4, so a low-end device
                // turns this enemy on frames 4, 13, 22 and so on.
                if (!lower)
                { transform.LookAt(player); }
                else
                { if (Time.frameCount % 9 == ID % 9) { transform.LookAt(player); } }

                // Counting stops at aimtime, so fixedtime never runs far past the threshold.
                if (fixedtime < aimtime)
                    fixedtime += Time.deltaTime;

                // The weapon is held silent in idle; only the standing-fire states enable it.
                gunner.Fire = false;

                // A hit takes priority over every idle transition in the same frame.
                if (is_hit)
                {
                    hitIdeal();
                }

                else if (dynamic && !hitting && !anim.GetBool(h_duck) && !anim.GetBool(h_wave))
                {
                    dynamic_timer += Time.deltaTime;
                    if (dynamic_timer > dynamic_time && !hitting)
                    {
                        anim.SetBool(h_idle, false);
                        anim.SetBool(h_duck, true);
                        bowScriptEnemyref.changeTakePosVariable(false);
                        dynamic_timer = 0;
                        dynamic = false;
                    }
                }

                else if (fixedtime >= aimtime && !hitting && !anim.GetBool(h_duck) && !anim.GetBool(h_wave))
                {
                    // Fire is requested once aimtime has passed and no hit, duck or wave is
                    // pending. fixedtime restarts at 0 so the fire state times fire_sta from the
                    // moment it begins.
                    anim.SetBool(h_fire_stand, true);
                    anim.SetBool(h_idle, false);
                    fixedtime = 0;
                    fires++;
                }

                else if (waver && !anim.GetBool(h_duck) && !hitting && !anim.GetBool(h_fire_stand))
                {
                    // waver is consumed as soon as the wave starts, so one request plays one wave.
                    waver = false;
                    anim.SetBool(h_wave, true);
                }

                // Arms the one-time angle check for the next relocation and drops the look blend.
                angle_check = true;
                lookWeight = 0;
            }

            else if (currentBaseState.nameHash == duckstate)
            {
                // Ducked enemies never fire, and the counter runs toward full_pro.
                gunner.Fire = false;
                isidle = false;

                if (fixedtime < full_pro)
                    fixedtime += Time.deltaTime;

                if (is_hit)
                {
                    hit_duck();
                }
                
                else if (fixedtime > full_pro && !hitting)
                {
                    // After full_pro seconds ducked, the enemy switches to peep and fixedtime
                    // restarts for par_exp.
                    anim.SetBool(h_peep, true);
                    anim.SetBool(h_duck, false);
                    fixedtime = 0;
                }
            }

            else if (currentBaseState.nameHash == timepass_idle)
            {
                // A brief standing state: the enemy faces the player and any hit uses the duck
                // reactions.
                if (!lower)
                { transform.LookAt(player); }
                else
                { if (Time.frameCount % 9 == ID % 9) { transform.LookAt(player); } }

                if (is_hit)
                {
                    hit_duck();
                }
                gunner.Fire = false;
                isidle = false;
            }
            else if (currentBaseState.nameHash == fire_stand_state || currentBaseState.nameHash == fire_stand_state_shoot)
            {
                // Both fire states (StandingFire and shoot) face the player and may enable the
                // weapon.
                if (!lower)
                { transform.LookAt(player); }
                else
                { if (Time.frameCount % 9 == ID % 9) { transform.LookAt(player); } }

                // Only in the shoot state is canshoot set and the arrow re-shown, after 0.7 s; for
                // example, at 60 fps that takes about 42 frames. Leaving the state resets the
                // delay.
                if (currentBaseState.nameHash == fire_stand_state_shoot)
                {
                    gunner.canshoot = true;
                    if (arrowEnableTime < 0.7f)
                        arrowEnableTime += Time.deltaTime;
                    else
                        arrow.gameObject.SetActive(true);
                }
                else
                {
                    arrowEnableTime = 0;
                }

                // The counter stops once a duck has already been requested.
                if (fixedtime < fire_sta && !anim.GetBool(h_duck))
                    fixedtime += Time.deltaTime;

                // Fires only when the player is not at this slot's cant_fire_at value, no duck is
                // pending and no hit is playing; otherwise Fire keeps the false set in idle.
                if (cur_pl_pos != no_fire && !anim.GetBool(h_duck) && !hitting)
                {
                    gunner.Fire = true;
                }

                if (is_hit)
                {
                    hitIdeal();
                }
                else if (fixedtime >= fire_sta && !hitting && currentBaseState.nameHash == fire_stand_state)
                {
                    // After fire_sta seconds in StandingFire the enemy ducks, the arrow is shown
                    // again and the weapon is stopped. This check is not made in the shoot state,
                    // so the exit happens from StandingFire.
                    arrowEnableTime = 0;
                    arrow.gameObject.SetActive(true);
                    anim.SetBool(h_fire_stand, false);
                    anim.SetBool(h_duck, true);
                    bowScriptEnemyref.changeTakePosVariable(false);
                    fixedtime = 0;
                    gunner.Fire = false;
                    gunner.canshoot = true;
                }

                isidle = false;
            }

            else if (currentBaseState.nameHash == peepstate)
            {
                // Peep timing and the return to idle are in peepstate_fcn.
                peepstate_fcn();
                isidle = false;
            }

            else if (currentBaseState.nameHash == idling)
            {

                // The plain idle state only turns to the player, silences the weapon and handles
                // hits; it starts no transitions.
                if (!lower)
                { transform.LookAt(player); }
                else
                { if (Time.frameCount % 9 == ID % 9) { transform.LookAt(player); } }

                gunner.Fire = false;
                

                if (is_hit)
                {
                    hitIdeal();
                }

                isidle = false;
            }

            else if (currentBaseState.nameHash == run)
            {
                // The bow is told it is not settled during a run.
                bowScriptEnemyref.changeTakePosVariable(false);
                // Footsteps play only with no splash screen, when not already playing, with sound
                // enabled, and while footStepCount is below 4.
                if (SceneLoader.Instance.splash == null)
                {
                    if (footstep.isPlaying == false)
                    {
                        if (SettingsLanlerio.isSound)
                        {
                            footstep.volume = 0.2f; // sound control 
                            if (e.footStepCount < 4)
                            {
                                footstep.Play();
                            }
                        }
                    }
                }
                gunner.Fire = false;

                if (is_hit)
                {
                    // Hits while running play the run-hit reaction directly instead of going
                    // through hitIdeal.
                    anim.SetBool(h_hit_run, true);
                    is_hit = false;
                }

                // Until the entry path is done, the enemy is moved along it. After arrival, the
                // run bool is cleared and idle is requested each frame until the Animator leaves
                // the run state.
                if (!done)
                {
                    run_to_position();
                }

                else
                {
                    anim.SetBool(h_idle, true);
                    anim.SetBool(h_run, false);
                    bowScriptEnemyref.changeTakePosVariable(true);
                    
                    if (!lower)
                    { transform.LookAt(player); }
                    else
                    { if (Time.frameCount % 9 == ID % 9) { transform.LookAt(player); } }
                }

                isidle = false;
            }

            else if (currentBaseState.nameHash == wave)
            {
                // The wave bool is cleared on entering the state, so the wave plays once and then
                // leaves through the controller.
                anim.SetBool(h_wave, false);
                bowScriptEnemyref.changeTakePosVariable(false);
                if (is_hit)
                {
                    hitIdeal();
                }
            }

            else if (currentBaseState.nameHash == hit_anim2)
            {
                // Reaching the hit animation ends hitting, which re-allows transitions, and
                // requests idle for afterward.
                hitting = false;
                gunner.Fire = false;

                anim.SetBool(h_idle, true);
                anim.SetBool(h_hit_stand, false);
            }

            else if (currentBaseState.nameHash == recoverstate)
            {
                // Reaching the recover state clears the aim-hit bool set by hitIdeal and requests
                // idle.
                hitting = false;
                gunner.Fire = false;

                anim.SetBool(h_hit_aim, false);
                anim.SetBool(h_idle, true);

            }

            // Layer-2 duck hits end hitting from the second layer; this check runs in every slot
            // type after the base-layer handling.
            if (layer2CurrentState.nameHash == hitduck || layer2CurrentState.nameHash == hitduck2)
            {
                hitting = false;
                gunner.Fire = false;
                isidle = false;
            }
        }

        else if (pos_type == 2)
        {

            // Slot type 2 adds relocation to type 1: after toggle_time idle with neighbours
            // present, change_position picks a neighbour. Firing, ducking and peeping work as in
            // type 1.
            cur_pl_pos = FirstAnimatorEnemy.t + 1;

            //for archer
            if (currentBaseState.nameHash == chargingInWave)
            {
                bowScriptEnemyref.changeTakePosVariable(true);
                if (is_hit)
                {
                    hitIdeal();
                }
            }

            if (currentBaseState.nameHash == chargingSimple)
            {
                bowScriptEnemyref.changeTakePosVariable(true);
                if (is_hit)
                {
                    hitIdeal();
                }
            }

            // Same settle rule as in type 1 idle.
            if (currentBaseState.nameHash == idlestate)
            {
                if (!hitting && !anim.GetBool(h_duck) && !anim.GetBool(h_fire_stand) && !anim.GetBool(h_wave))
                {
                    bowScriptEnemyref.changeTakePosVariable(true);
                }
                if (enemy_ji.not_dead_yet)
                    return;

                if (!lower)
                { transform.LookAt(player); }
                else
                { if (Time.frameCount % 9 == ID % 9) { transform.LookAt(player); } }

                gunner.Fire = false;

                // timer and fixedtime run independently, so the first to reach its threshold
                // decides what idle does next.
                if (timer <= toggle_time)
                    timer += Time.deltaTime;

                if (fixedtime < aimtime)
                    fixedtime += Time.deltaTime;

                if (is_hit)
                {
                    hitIdeal();
                }

                else if (timer > toggle_time && scene.positionfeature[a_loc].neighbour.Length > 0 && !anim.GetBool(h_fire_stand) && !hitting && !anim.GetBool(h_duck) && !anim.GetBool(h_wave))
                {
                    // timer is reset before the attempt, so when the chosen neighbour is occupied,
                    // change_position sets move false and the enemy waits another toggle_time.
                    timer = 0;
                    change_position();
                    // A new speed is drawn for each attempt, and run_to_newposition uses it if the
                    // move goes ahead.
                    runspeed = Random.Range(minRunSpeed, maxRunSpeed);
                    
                }

                else if (dynamic)
                {
                    dynamic_timer += Time.deltaTime;
                    if (dynamic_timer > dynamic_time && !hitting && !anim.GetBool(h_run) && !anim.GetBool(h_fire_stand) && !anim.GetBool(h_wave))
                    {
                        anim.SetBool(h_duck, true);
                        anim.SetBool(h_idle, false);
                        bowScriptEnemyref.changeTakePosVariable(false);
                        dynamic_timer = 0;
                        dynamic = false;
                    }
                }

                else if (fixedtime >= aimtime && !letsc && !anim.GetBool(h_run) && !hitting && !anim.GetBool(h_duck))
                {
                    // Unlike type 1, this checks letsc and the run bool, so a relocation that has
                    // just started is not overridden by a fire request.
                    anim.SetBool(h_fire_stand, true);
                    anim.SetBool(h_idle, false);
                    fixedtime = 0;
                    dynamic_timer = 0;
                    fires++;
                }

                else if (waver && !anim.GetBool(h_duck) && !hitting && !anim.GetBool(h_run) && !anim.GetBool(h_fire_stand))
                {
                    waver = false;
                    anim.SetBool(h_wave, true);
                }

                angle_check = true;
                lookWeight = 0;
                isidle = true;
            }

            else if (currentBaseState.nameHash == duckstate)
            {
                // The duck block can peep or relocate, but it does not turn toward the player.
                gunner.Fire = false;
                if (fixedtime < full_pro)
                    fixedtime += Time.deltaTime;

                if (is_hit)
                {
                    hit_duck();
                }

                else if (dynamic)
                {
                    dynamic_timer_duck += Time.deltaTime;
                    if (dynamic_timer_duck > dynamic_time && scene.positionfeature[a_loc].neighbour.Length > 0 && !hitting && !anim.GetBool(h_peep))
                    {
                        dynamic_timer_duck = 0;
                        dynamic = false;
                        change_position();
                        runspeed = Random.Range(minRunSpeed, maxRunSpeed);
                    }
                }

                else if (fixedtime >= full_pro && !anim.GetBool(h_run) && !letsc && !hitting)
                {
                    // The peep is held back while a run or relocation is pending.
                    anim.SetBool(h_peep, true);
                    anim.SetBool(h_duck, false);
                    fixedtime = 0;
                }

                isidle = false;
            }

            else if (currentBaseState.nameHash == timepass_idle)
            {
                if (!lower)
                { transform.LookAt(player); }
                else
                { if (Time.frameCount % 9 == ID % 9) { transform.LookAt(player); } }

                if (is_hit)
                {
                    hit_duck();
                }
                gunner.Fire = false;
                isidle = false;
            }

            else if (currentBaseState.nameHash == fire_stand_state || currentBaseState.nameHash == fire_stand_state_shoot)
            {
                if (!lower)
                { transform.LookAt(player); }
                else
                { if (Time.frameCount % 9 == ID % 9) { transform.LookAt(player); } }

                if (currentBaseState.nameHash == fire_stand_state_shoot)
                {
                    gunner.canshoot = true;
                    if (arrowEnableTime < 0.7f)
                        arrowEnableTime += Time.deltaTime;
                    else
                        arrow.gameObject.SetActive(true);
                }
                else
                {
                    arrowEnableTime = 0;
                }

                if (fixedtime < fire_sta && !anim.GetBool(h_duck))
                    fixedtime += Time.deltaTime;

                if (cur_pl_pos != no_fire && !anim.GetBool(h_duck) && !hitting)
                {
                    gunner.Fire = true;
                }

                if (is_hit)
                {
                    hitIdeal();
                }

                else if (fixedtime >= fire_sta && !hitting && currentBaseState.nameHash == fire_stand_state)
                {
                    arrowEnableTime = 0;
                    arrow.gameObject.SetActive(true);
                    anim.SetBool(h_duck, true);
                    bowScriptEnemyref.changeTakePosVariable(false);
                    anim.SetBool(h_fire_stand, false);
                    fixedtime = 0;
                    gunner.Fire = false;
                    gunner.canshoot = true;
                }

                isidle = false;
            }

            else if (currentBaseState.nameHash == idling)
            {
                gunner.Fire = false;
                if (!lower)
                { transform.LookAt(player); }
                else
                { if (Time.frameCount % 9 == ID % 9) { transform.LookAt(player); } }

                if (is_hit)
                {
                    hitIdeal();
                }

                isidle = false;
            }

            else if (currentBaseState.nameHash == peepstate)
            {
                peepstate_fcn();
                isidle = false;
            }

            else if (currentBaseState.nameHash == run)
            {
                bowScriptEnemyref.changeTakePosVariable(false);
                if (SceneLoader.Instance.splash == null)
                {
                    if (footstep.isPlaying == false)
                    {
                        if (SettingsLanlerio.isSound)
                        {
                            footstep.volume = 0.2f; // sound control 
                            if (e.footStepCount < 4)
                            {
                                footstep.Play();
                            }
                        }
                    }
                }
                gunner.Fire = false;
                if (is_hit)
                {
                    anim.SetBool(h_hit_run, true);
                    is_hit = false;
                }

                if (!done)
                {
                    run_to_position();
                }

                else if (move)
                {
                    // After change_position, a_loc already equals newnumber - 1, so this reads the
                    // kind of the slot being run to; Update then follows that type's rules.
                    pos_type = scene.positionfeature[newnumber - 1].positiontype;
                    run_to_newposition();
                }

                else
                {
                    // The enemy is no longer relocating, so run ends: duck is cleared, idle is
                    // requested and the bow is told to settle.
                    anim.SetBool(h_duck, false);
                    anim.SetBool(h_idle, true);
                    bowScriptEnemyref.changeTakePosVariable(true);

                    anim.SetBool(h_run, false);

                    if (!lower)
                    { transform.LookAt(player); }
                    else
                    { if (Time.frameCount % 9 == ID % 9) { transform.LookAt(player); } }
                }

                isidle = false;
            }

            else if (currentBaseState.nameHash == wave)
            {
                bowScriptEnemyref.changeTakePosVariable(false);
                anim.SetBool(h_wave, false);
                if (is_hit)
                {
                    hitIdeal();
                }
            }

            else if (currentBaseState.nameHash == hit_anim2)
            {
                hitting = false;
                gunner.Fire = false;

                anim.SetBool(h_idle, true);
                anim.SetBool(h_hit_stand, false);
            }

            else if (currentBaseState.nameHash == recoverstate)
            {
                hitting = false;
                gunner.Fire = false;
                anim.SetBool(h_hit_aim, false);
                anim.SetBool(h_idle, true);
            }

            if (layer2CurrentState.nameHash == hitduck || layer2CurrentState.nameHash == hitduck2)
            {
                hitting = false;
                gunner.Fire = false;
                isidle = false;
            }
        }

        else if (pos_type == 3)
        {

            // Slot type 3 has no fire, duck or peep handling: the enemy idles, relocates after
            // toggle_time and may wave.
            if (currentBaseState.nameHash == chargingInWave)
            {
                bowScriptEnemyref.changeTakePosVariable(true);
                if (is_hit)
                {
                    hitIdeal();
                }
            }
            
            if (currentBaseState.nameHash == chargingSimple)
            {
                bowScriptEnemyref.changeTakePosVariable(true);
                if (is_hit)
                {
                    hitIdeal();
                }
            }

            cur_pl_pos = FirstAnimatorEnemy.t + 1;

            // The settle check ignores duck and fire because this slot type never requests them.
            if (currentBaseState.nameHash == idlestate)
            {
                if (!hitting && !anim.GetBool(h_wave) && !anim.GetBool(h_run)) {
                    
                    bowScriptEnemyref.changeTakePosVariable(true);
                }
                if (enemy_ji.not_dead_yet)
                    return;

                // timer here counts without an upper bound, unlike the other types, and is reset
                // only when a relocation is attempted.
                timer += Time.deltaTime;

                if (!lower)
                { transform.LookAt(player); }
                else
                { if (Time.frameCount % 9 == ID % 9) { transform.LookAt(player); } }

                gunner.Fire = false;

                if (is_hit)
                {
                    hitIdeal();
                }

                else if (timer > toggle_time && scene.positionfeature[a_loc].neighbour.Length > 0 && !hitting && !anim.GetBool(h_wave))
                {
                    // No fire-stand check is needed here, since type 3 never requests it.
                    timer = 0;
                    change_position();
                    runspeed = Random.Range(minRunSpeed, maxRunSpeed);
                }

                else if (waver && !hitting && !anim.GetBool(h_run))
                {
                    // Wave here is blocked only by a hit or a pending run.
                    waver = false;
                    anim.SetBool(h_wave, true);
                }

                angle_check = true;
                lookWeight = 0;
                isidle = true;
            }

            else if (currentBaseState.nameHash == idling)
            {
                gunner.Fire = false;
                if (!lower)
                { transform.LookAt(player); }
                else
                { if (Time.frameCount % 9 == ID % 9) { transform.LookAt(player); } }

                if (is_hit)
                {
                    hitIdeal();
                }

                isidle = false;
            }

            else if (currentBaseState.nameHash == run)
            {
                bowScriptEnemyref.changeTakePosVariable(false);
                if (SceneLoader.Instance.splash == null)
                {
                    if (footstep.isPlaying == false)
                    {
                        if (SettingsLanlerio.isSound)
                        {
                            footstep.volume = 0.2f; // sound control 
                            if (e.footStepCount < 4)
                            {
                                footstep.Play();
                            }
                        }
                    }
                }
                gunner.Fire = false;

                if (is_hit)
                {
                    anim.SetBool(h_hit_run, true);
                    is_hit = false;
                }

                if (!done)
                {
                    run_to_position();
                }

                else if (move)
                {
                    pos_type = scene.positionfeature[newnumber - 1].positiontype;
                    run_to_newposition();
                }

                else
                {
                    anim.SetBool(h_idle, true);
                    bowScriptEnemyref.changeTakePosVariable(true);
                    anim.SetBool(h_run, false);

                    if (!lower)
                    { transform.LookAt(player); }
                    else
                    { if (Time.frameCount % 9 == ID % 9) { transform.LookAt(player); } }
                }

                isidle = false;
            }

            else if (currentBaseState.nameHash == wave)
            {
                bowScriptEnemyref.changeTakePosVariable(false);
                anim.SetBool(h_wave, false);
                if (is_hit)
                {
                    hitIdeal();
                }
            }

            else if (currentBaseState.nameHash == hit_anim2)
            {
                hitting = false;
                gunner.Fire = false;

                anim.SetBool(h_idle, true);
                anim.SetBool(h_hit_stand, false);
            }

            else if (currentBaseState.nameHash == recoverstate)
            {
                hitting = false;
                gunner.Fire = false;
                anim.SetBool(h_hit_aim, false);
                anim.SetBool(h_idle, true);
            }

            if (layer2CurrentState.nameHash == hitduck || layer2CurrentState.nameHash == hitduck2)
            {
                hitting = false;
                gunner.Fire = false;
                isidle = false;
            }
        }

        else if (pos_type == 4)
        {
            // Slot type 4 fires from standing and returns straight to idle instead of ducking; it
            // also relocates after toggle_time.
            cur_pl_pos = FirstAnimatorEnemy.t + 1;
            if (currentBaseState.nameHash == chargingInWave)
            {
                bowScriptEnemyref.changeTakePosVariable(true);
                if (is_hit)
                {
                    hitIdeal();
                }
            }

            if (currentBaseState.nameHash == chargingSimple)
            {
                bowScriptEnemyref.changeTakePosVariable(true);
                if (is_hit)
                {
                    hitIdeal();
                }
            }

            // The settle check looks at run rather than duck, since type 4 does not duck.
            if (currentBaseState.nameHash == idlestate)
            {
                if (!hitting && !anim.GetBool(h_run) && !anim.GetBool(h_fire_stand) && !anim.GetBool(h_wave))
                {
                    bowScriptEnemyref.changeTakePosVariable(true);
                }
                if (enemy_ji.not_dead_yet)
                    return;

                if (!lower)
                { transform.LookAt(player); }
                else
                { if (Time.frameCount % 9 == ID % 9) { transform.LookAt(player); } }

                gunner.Fire = false;
                // Same two counters as type 2: timer for relocation, fixedtime for aiming.
                if (timer <= toggle_time)
                    timer += Time.deltaTime;

                if (fixedtime < aimtime)
                    fixedtime += Time.deltaTime;

                if (is_hit)
                {
                    hitIdeal();
                }

                else if (timer > toggle_time && scene.positionfeature[a_loc].neighbour.Length > 0 && !anim.GetBool(h_fire_stand) && !hitting && !anim.GetBool(h_wave))
                {
                    timer = 0;
                    change_position();
                    runspeed = Random.Range(minRunSpeed, maxRunSpeed);
                }

                else if (dynamic)
                {
                    dynamic_timer += Time.deltaTime;
                    if (dynamic_timer > dynamic_time)
                    {
                        if (scene.positionfeature[a_loc].neighbour.Length > 0 && !hitting && !anim.GetBool(h_fire_stand) && !anim.GetBool(h_wave))
                        {
                            dynamic_timer = 0;
                            dynamic = false;
                            change_position();
                            runspeed = Random.Range(minRunSpeed, maxRunSpeed);
                        }
                    }
                }

                else if (fixedtime >= aimtime && !letsc && !anim.GetBool(h_run) && !hitting && !anim.GetBool(h_wave))
                {
                    anim.SetBool(h_fire_stand, true);
                    anim.SetBool(h_idle, false);
                    fixedtime = 0;
                    fires++;
                }
                else if (waver && !hitting && !anim.GetBool(h_run) && !anim.GetBool(h_fire_stand))
                {
                    waver = false;
                    anim.SetBool(h_wave, true);
                }

                angle_check = true;
                lookWeight = 0;
                isidle = true;
            }

            else if (currentBaseState.nameHash == idling)
            {
                gunner.Fire = false;
                if (!lower)
                { transform.LookAt(player); }
                else
                { if (Time.frameCount % 9 == ID % 9) { transform.LookAt(player); } }

                if (is_hit)
                {
                    hitIdeal();
                }

                isidle = false;
            }

            else if (currentBaseState.nameHash == fire_stand_state || currentBaseState.nameHash == fire_stand_state_shoot)
            {
                if (!lower)
                { transform.LookAt(player); }
                else
                { if (Time.frameCount % 9 == ID % 9) { transform.LookAt(player); } }

                if (currentBaseState.nameHash == fire_stand_state_shoot)
                {
                    gunner.canshoot = true;
                    if (arrowEnableTime < 0.7f)
                        arrowEnableTime += Time.deltaTime;
                    else
                        arrow.gameObject.SetActive(true);
                }
                else
                {
                    arrowEnableTime = 0;
                }

                // The fire counter here stops once idle is requested, since idle is the exit
                // target in this type.
                if (fixedtime < fire_sta && !anim.GetBool(h_idle))
                    fixedtime += Time.deltaTime;

                if (cur_pl_pos != no_fire && !anim.GetBool(h_idle) && !hitting)
                {
                    gunner.Fire = true;
                }

                if (is_hit)
                {
                    hitIdeal();
                }

                else if (fixedtime >= fire_sta && !hitting && currentBaseState.nameHash == fire_stand_state)
                {
                    arrowEnableTime = 0;
                    arrow.gameObject.SetActive(true);
                    // After fire_sta seconds, idle is requested directly and the weapon is
                    // stopped; no duck follows.
                    anim.SetBool(h_idle, true);
                    anim.SetBool(h_fire_stand, false);
                    gunner.Fire = false;
                    gunner.canshoot = true;
                    fixedtime = 0;
                }

                isidle = false;
            }

            else if (currentBaseState.nameHash == run)
            {
                bowScriptEnemyref.changeTakePosVariable(false);
                if (SceneLoader.Instance.splash == null)
                {
                    if (footstep.isPlaying == false)
                    {
                        if (SettingsLanlerio.isSound)
                        {
                            footstep.volume = 0.2f; // sound control 
                            if (e.footStepCount < 4)
                            {
                                footstep.Play();
                            }
                        }
                    }
                }
                gunner.Fire = false;

                if (is_hit)
                {
                    anim.SetBool(h_hit_run, true);
                    is_hit = false;
                }

                if (!done)
                {
                    run_to_position();
                }

                else if (move)
                {
                    pos_type = scene.positionfeature[newnumber - 1].positiontype;
                    run_to_newposition();
                }

                else
                {
                    anim.SetBool(h_idle, true);
                    bowScriptEnemyref.changeTakePosVariable(true);
                    anim.SetBool(h_run, false);

                    if (!lower)
                    { transform.LookAt(player); }
                    else
                    { if (Time.frameCount % 9 == ID % 9) { transform.LookAt(player); } }
                }

                isidle = false;
            }

            else if (currentBaseState.nameHash == wave)
            {
                bowScriptEnemyref.changeTakePosVariable(false);
                anim.SetBool(h_wave, false);
                if (is_hit)
                {
                    hitIdeal();
                }
            }

            else if (currentBaseState.nameHash == hit_anim2)
            {
                hitting = false;
                gunner.Fire = false;

                anim.SetBool(h_idle, true);
                anim.SetBool(h_hit_stand, false);
            }

            else if (currentBaseState.nameHash == recoverstate)
            {
                hitting = false;
                gunner.Fire = false;
                anim.SetBool(h_hit_aim, false);
                anim.SetBool(h_idle, true);
            }

            if (layer2CurrentState.nameHash == hitduck || layer2CurrentState.nameHash == hitduck2)
            {
                hitting = false;
                gunner.Fire = false;
                isidle = false;
            }
        }

        else if (pos_type == 5)
        {

            // Slot type 5 is type 4 with a different idle counter: fixedtime is capped at
            // full_exp, and the fire check compares it with aimtime.
            cur_pl_pos = FirstAnimatorEnemy.t + 1;

            if (currentBaseState.nameHash == chargingInWave)
            {
                bowScriptEnemyref.changeTakePosVariable(true);
                if (is_hit)
                {
                    hitIdeal();
                }
            }
            if (currentBaseState.nameHash == chargingSimple)
            {
                bowScriptEnemyref.changeTakePosVariable(true);
                if (is_hit)
                {
                    hitIdeal();
                }
            }

            if (currentBaseState.nameHash == idlestate)
            {

                if(!hitting && !anim.GetBool(h_run) && !anim.GetBool(h_fire_stand) && !anim.GetBool(h_wave))
                {
                    bowScriptEnemyref.changeTakePosVariable(true);
                }


                if (enemy_ji.not_dead_yet)
                    return;

                if (!lower)
                { transform.LookAt(player); }
                else
                { if (Time.frameCount % 9 == ID % 9) { transform.LookAt(player); } }

                gunner.Fire = false;
                if (timer <= toggle_time)
                    timer += Time.deltaTime;

                // Counting stops at full_exp, and the fire branch below compares the same counter
                // with aimtime.
                if (fixedtime < full_exp)
                    fixedtime += Time.deltaTime;

                if (is_hit)
                {
                    hitIdeal();
                }

                else if (timer > toggle_time && scene.positionfeature[a_loc].neighbour.Length > 0 && !anim.GetBool(h_fire_stand) && !hitting && !anim.GetBool(h_wave))
                {
                    timer = 0;
                    change_position();
                    runspeed = Random.Range(minRunSpeed, maxRunSpeed);
                }

                else if (dynamic)
                {
                    dynamic_timer += Time.deltaTime;
                    if (dynamic_timer > dynamic_time)
                    {
                        if (scene.positionfeature[a_loc].neighbour.Length > 0 && !anim.GetBool(h_fire_stand) && !hitting && !anim.GetBool(h_wave))
                        {
                            dynamic_timer = 0;
                            dynamic = false;

                            change_position();
                            runspeed = Random.Range(minRunSpeed, maxRunSpeed);
                        }
                    }
                }

                else if (fixedtime >= aimtime && !letsc && !anim.GetBool(h_run) && !hitting)
                {
                    // Standing fire starts once fixedtime reaches aimtime with no relocation, run
                    // or hit pending; wave does not block it in this type.
                    anim.SetBool(h_fire_stand, true);
                    anim.SetBool(h_idle, false);
                    fixedtime = 0;
                    fires++;
                }
                else if (waver && !anim.GetBool(h_run) && !hitting && !anim.GetBool(h_fire_stand))
                {
                    waver = false;
                    anim.SetBool(h_wave, true);
                }

                angle_check = true;
                lookWeight = 0;
                isidle = true;
            }

            else if (currentBaseState.nameHash == fire_stand_state || currentBaseState.nameHash == fire_stand_state_shoot)
            {
                if (!lower)
                { transform.LookAt(player); }
                else
                { if (Time.frameCount % 9 == ID % 9) { transform.LookAt(player); } }

                if (currentBaseState.nameHash == fire_stand_state_shoot)
                {
                    gunner.canshoot = true;
                    if (arrowEnableTime < 0.7f)
                        arrowEnableTime += Time.deltaTime;
                    else
                        arrow.gameObject.SetActive(true);
                }
                else
                {
                    arrowEnableTime = 0;
                }

                if (fixedtime < fire_sta && !anim.GetBool(h_idle))
                    fixedtime += Time.deltaTime;

                if (cur_pl_pos != no_fire && !anim.GetBool(h_idle) && !hitting)
                {
                    gunner.Fire = true;
                }

                if (is_hit)
                {
                    hitIdeal();
                }

                else if (fixedtime >= fire_sta && !hitting && currentBaseState.nameHash == fire_stand_state)
                {
                    arrowEnableTime = 0;
                    arrow.gameObject.SetActive(true);
                    anim.SetBool(h_idle, true);
                    anim.SetBool(h_fire_stand, false);
                    fixedtime = 0;
                    gunner.Fire = false;
                    gunner.canshoot = true;
                }

                isidle = false;
            }

            else if (currentBaseState.nameHash == idling)
            {
                gunner.Fire = false;
                if (!lower)
                { transform.LookAt(player); }
                else
                { if (Time.frameCount % 9 == ID % 9) { transform.LookAt(player); } }

                if (is_hit)
                {
                    hitIdeal();
                }

                 isidle = false;
            }

            else if (currentBaseState.nameHash == run)
            {
                bowScriptEnemyref.changeTakePosVariable(false);
                if (SceneLoader.Instance.splash == null)
                {
                    if (footstep.isPlaying == false)
                    {
                        if (SettingsLanlerio.isSound)
                        {
                            footstep.volume = 0.2f; // sound control 
                            if (e.footStepCount < 4)
                            {
                                footstep.Play();
                            }
                        }
                    }
                }
                gunner.Fire = false;
                if (is_hit)
                {
                    anim.SetBool(h_hit_run, true);
                    is_hit = false;
                }

                if (!done)
                {
                    run_to_position();
                }

                else if (move)
                {
                    pos_type = scene.positionfeature[newnumber - 1].positiontype;
                    run_to_newposition();
                }


                else
                {
                    
                    anim.SetBool(h_idle, true);
                    bowScriptEnemyref.changeTakePosVariable(true);
                    anim.SetBool(h_run, false);

                    if (!lower)
                    { transform.LookAt(player); }
                    else
                    { if (Time.frameCount % 9 == ID % 9) { transform.LookAt(player); } }
                }

                isidle = false;
            }

            else if (currentBaseState.nameHash == wave)
            {
                bowScriptEnemyref.changeTakePosVariable(false);
                anim.SetBool(h_wave, false);
                if (is_hit)
                {
                    hitIdeal();
                }
            }

            else if (currentBaseState.nameHash == hit_anim2)
            {
                hitting = false;
                gunner.Fire = false;

                anim.SetBool(h_idle, true);
                anim.SetBool(h_hit_stand, false);
            }

            else if (currentBaseState.nameHash == recoverstate)
            {
                hitting = false;
                gunner.Fire = false;
                anim.SetBool(h_hit_aim, false);
                anim.SetBool(h_idle, true);
            }

            if (layer2CurrentState.nameHash == hitduck || layer2CurrentState.nameHash == hitduck2)
            {
                hitting = false;
                gunner.Fire = false;
                isidle = false;
            }
        }

        else if (pos_type == 6)
        {

            // Slot type 6 is the spear form of type 2: it adds the Reload state to firing, walks
            // the sniper waypoint path, and makes no bow calls.
            cur_pl_pos = FirstAnimatorEnemy.t + 1;

            if (currentBaseState.nameHash == idlestate)
            {


                if (enemy_ji.not_dead_yet)
                    return;

                if (!lower)
                { transform.LookAt(player); }
                else
                { if (Time.frameCount % 9 == ID % 9) { transform.LookAt(player); } }

                gunner.Fire = false;

                if (timer <= toggle_time)
                    timer += Time.deltaTime;

                if (fixedtime < aimtime)
                    fixedtime += Time.deltaTime;

                if (is_hit)
                {
                    hitIdeal();
                }

                else if (timer > toggle_time && scene.positionfeature[a_loc].neighbour.Length > 0 && !anim.GetBool(h_fire_stand) && !hitting && !anim.GetBool(h_duck) && !anim.GetBool(h_wave))
                {
                    timer = 0;
                    change_position();
                    runspeed = Random.Range(minRunSpeed, maxRunSpeed);
                }

                else if (dynamic)
                {
                    dynamic_timer += Time.deltaTime;
                    if (dynamic_timer > dynamic_time && !hitting && !anim.GetBool(h_run) && !anim.GetBool(h_fire_stand) && !anim.GetBool(h_wave))
                    {
                        // After dynamic_time, the enemy ducks without the bow call that the archer
                        // types make here.
                        anim.SetBool(h_duck, true);
                        anim.SetBool(h_idle, false);
                        dynamic_timer = 0;
                        dynamic = false;
                    }
                }

                else if (fixedtime >= aimtime && !letsc && !anim.GetBool(h_run) && !hitting && !anim.GetBool(h_duck))
                {
                    anim.SetBool(h_fire_stand, true);
                    anim.SetBool(h_idle, false);
                    fixedtime = 0;
                    dynamic_timer = 0;
                    fires++;
                }
                else if (waver && !anim.GetBool(h_duck) && !hitting && !anim.GetBool(h_run) && !anim.GetBool(h_fire_stand))
                {
                    waver = false;
                    anim.SetBool(h_wave, true);
                }

                angle_check = true;
                lookWeight = 0;
                isidle = true;
            }

            else if (currentBaseState.nameHash == duckstate)
            {
                gunner.Fire = false;
                if (fixedtime < full_pro)
                    fixedtime += Time.deltaTime;

                if (is_hit)
                {
                    hit_duck();
                }

                else if (dynamic)
                {
                    dynamic_timer_duck += Time.deltaTime;
                    if (dynamic_timer_duck > dynamic_time)
                    {
                        if (scene.positionfeature[a_loc].neighbour.Length > 0 && !hitting && !anim.GetBool(h_peep))
                        {
                            dynamic_timer_duck = 0;
                            dynamic = false;

                            change_position();
                            runspeed = Random.Range(minRunSpeed, maxRunSpeed);
                        }
                    }
                }

                else if (fixedtime >= full_pro && !anim.GetBool(h_run) && !letsc && !hitting)
                {
                    anim.SetBool(h_peep, true);
                    anim.SetBool(h_duck, false);
                    fixedtime = 0;
                }

                isidle = false;
            }

            else if (currentBaseState.nameHash == timepass_idle)
            {
                if (!lower)
                { transform.LookAt(player); }
                else
                { if (Time.frameCount % 9 == ID % 9) { transform.LookAt(player); } }

                if (is_hit)
                {
                    hit_duck();
                }
                gunner.Fire = false;
                isidle = false;
            }

            else if (currentBaseState.nameHash == fire_stand_state || currentBaseState.nameHash == fire_stand_state_shoot || currentBaseState.nameHash == Spear_reloading)
            {
                if (!lower)
                { transform.LookAt(player); }
                else
                { if (Time.frameCount % 9 == ID % 9) { transform.LookAt(player); } }


                // In Reload the spear object is re-shown after 0.2 s instead of the bow's 0.7 s,
                // and canshoot is set.
                if (currentBaseState.nameHash == Spear_reloading)
                {
                    gunner.canshoot = true;
                    if (arrowEnableTime < 0.2f)
                        arrowEnableTime += Time.deltaTime;
                    else
                        arrow.gameObject.SetActive(true);
                }
                else
                {
                    arrowEnableTime = 0;
                }

                if (fixedtime < fire_sta && !anim.GetBool(h_duck))
                    fixedtime += Time.deltaTime;

                if (cur_pl_pos != no_fire && !anim.GetBool(h_duck) && !hitting)
                {
                    gunner.Fire = true;
                }

                if (is_hit)
                {
                    hitIdeal();
                }

                else if (fixedtime >= fire_sta && !hitting && currentBaseState.nameHash == fire_stand_state)
                { 
                    arrowEnableTime = 0;
                    arrow.gameObject.SetActive(true);
                    anim.SetBool(h_duck, true);
                    anim.SetBool(h_fire_stand, false);
                    fixedtime = 0;
                    gunner.Fire = false;
                    gunner.canshoot = true;
                }

                isidle = false;
            }

            else if (currentBaseState.nameHash == idling)
            {
                gunner.Fire = false;
                if (!lower)
                { transform.LookAt(player); }
                else
                { if (Time.frameCount % 9 == ID % 9) { transform.LookAt(player); } }

                if (is_hit)
                {
                    hitIdeal();
                }

                isidle = false;
            }

            else if (currentBaseState.nameHash == peepstate)
            {
                peepstate_fcn();
                isidle = false;
            }

            else if (currentBaseState.nameHash == run)
            {
                // Footsteps here follow the same rules as the archer run blocks; no bow call is
                // made in this run block.
                if (SceneLoader.Instance.splash == null)
                {
                    if (footstep.isPlaying == false)
                    {
                        if (SettingsLanlerio.isSound)
                        {
                            footstep.volume = 0.2f; // sound control 
                            if (e.footStepCount < 4)
                            {
                                footstep.Play();
                            }
                        }
                    }
                    }
                gunner.Fire = false;
                if (is_hit)
                {
                    anim.SetBool(h_hit_run, true);
                    is_hit = false;
                }

                if (!done)
                {
                    // Spear enemies walk the sniper waypoint tables from enemy_ji rather than the
                    // assault tables from enemy_jiEnemy.
                    run_to_position_Spear();
                }

                else if (move)
                {
                    pos_type = scene.positionfeature[newnumber - 1].positiontype;
                    run_to_newposition();
                }

                else
                {
                    anim.SetBool(h_duck, false);
                    anim.SetBool(h_idle, true);
                    anim.SetBool(h_run, false);

                    if (!lower)
                    { transform.LookAt(player); }
                    else
                    { if (Time.frameCount % 9 == ID % 9) { transform.LookAt(player); } }
                }

                isidle = false;
            }

            else if (currentBaseState.nameHash == wave)
            {
                anim.SetBool(h_wave, false);
                if (is_hit)
                {
                    hitIdeal();
                }
            }

            else if (currentBaseState.nameHash == hit_anim2)
            {
                hitting = false;
                gunner.Fire = false;

                anim.SetBool(h_idle, true);
                anim.SetBool(h_hit_stand, false);
            }

            else if (currentBaseState.nameHash == recoverstate)
            {
                hitting = false;
                gunner.Fire = false;
                anim.SetBool(h_hit_aim, false);
                anim.SetBool(h_idle, true);
            }

            if (layer2CurrentState.nameHash == hitduck || layer2CurrentState.nameHash == hitduck2)
            {
                hitting = false;
                gunner.Fire = false;
                isidle = false;
            }
        }

        else if (pos_type == 7)
        {
			// Slot type 7 is the spear form of type 5: idle capped at full_exp, a fire exit back
			// to idle, relocation, and the sniper entry path.
			cur_pl_pos = FirstAnimatorEnemy.t + 1;
            if (currentBaseState.nameHash == idlestate)
            {


                if (enemy_ji.not_dead_yet)
                    return;
                
                if (!lower)
                { transform.LookAt(player); }
                else
                { if (Time.frameCount % 9 == ID % 9) { transform.LookAt(player); } }

                gunner.Fire = false;
                if (timer <= toggle_time)
                    timer += Time.deltaTime;

                // As in type 5, the counter stops at full_exp while the fire check uses aimtime.
                if (fixedtime < full_exp)
                    fixedtime += Time.deltaTime;

                if (is_hit)
                {
                    hitIdeal();
                }

                else if (timer > toggle_time && scene.positionfeature[a_loc].neighbour.Length > 0 && !anim.GetBool(h_fire_stand) && !hitting && !anim.GetBool(h_wave))
                {
                    timer = 0;
                    change_position();
                    runspeed = Random.Range(minRunSpeed, maxRunSpeed);
                }

                else if (dynamic)
                {
                    dynamic_timer += Time.deltaTime;
                    if (dynamic_timer > dynamic_time)
                    {
                        if (scene.positionfeature[a_loc].neighbour.Length > 0 && !anim.GetBool(h_fire_stand) && !hitting && !anim.GetBool(h_wave))
                        {
                            dynamic_timer = 0;
                            dynamic = false;

                            change_position();
                            runspeed = Random.Range(minRunSpeed, maxRunSpeed);
                        }
                    }
                }

                else if (fixedtime >= aimtime && !letsc && !anim.GetBool(h_run) && !hitting)
                {
                    anim.SetBool(h_fire_stand, true);
                    anim.SetBool(h_idle, false);
                    fixedtime = 0;
                    fires++;
                }
                else if (waver && !anim.GetBool(h_run) && !hitting && !anim.GetBool(h_fire_stand))
                {
                    waver = false;
                    anim.SetBool(h_wave, true);
                }

                angle_check = true;
                lookWeight = 0;
                isidle = true;
            }
            
            else if (currentBaseState.nameHash == fire_stand_state || currentBaseState.nameHash == fire_stand_state_shoot || currentBaseState.nameHash == Spear_reloading)
            {
                if (!lower)
                { transform.LookAt(player); }
                else
                { if (Time.frameCount % 9 == ID % 9) { transform.LookAt(player); } }


                // Reload re-shows the spear after 0.2 s; both fire states and Reload share this
                // handler.
                if (currentBaseState.nameHash == Spear_reloading)
                {
                    gunner.canshoot = true;
                    if (arrowEnableTime < 0.2f)
                        arrowEnableTime += Time.deltaTime;
                    else
                        arrow.gameObject.SetActive(true);
                }
                else
                {
                    arrowEnableTime = 0;
                }

                if (fixedtime < fire_sta && !anim.GetBool(h_idle))
                    fixedtime += Time.deltaTime;

                if (cur_pl_pos != no_fire && !anim.GetBool(h_idle) && !hitting)
                {
                    gunner.Fire = true;
                }

                if (is_hit)
                {
                    hitIdeal();
                }

                else if (fixedtime >= fire_sta && !hitting && currentBaseState.nameHash == fire_stand_state)
                {
                    arrowEnableTime = 0;
                    arrow.gameObject.SetActive(true);
                    anim.SetBool(h_idle, true);
                    anim.SetBool(h_fire_stand, false);
                    fixedtime = 0;
                    gunner.Fire = false;
                    gunner.canshoot = true;
                }

                isidle = false;
            }

            else if (currentBaseState.nameHash == idling)
            {
                gunner.Fire = false;
                if (!lower)
                { transform.LookAt(player); }
                else
                { if (Time.frameCount % 9 == ID % 9) { transform.LookAt(player); } }

                if (is_hit)
                {
                    hitIdeal();
                }

                isidle = false;
            }

            else if (currentBaseState.nameHash == run)
            {
                if (SceneLoader.Instance.splash == null)
                {
                    if (footstep.isPlaying == false)
                    {
                        if (SettingsLanlerio.isSound)
                        {
                            footstep.volume = 0.2f; // sound control 
                            if (e.footStepCount < 4)
                            {
                                footstep.Play();
                            }
                        }
                    }
                }
                gunner.Fire = false;
                if (is_hit)
                {
                    anim.SetBool(h_hit_run, true);
                    is_hit = false;
                }

                if (!done)
                {
                    // The entry path uses the sniper waypoint tables, as in type 6.
                    run_to_position_Spear();
                }

                else if (move)
                {
                    pos_type = scene.positionfeature[newnumber - 1].positiontype;
                    run_to_newposition();
                }


                else
                {
                    // Run ends with idle requested; no duck bool is cleared because this type
                    // never sets it.
                    anim.SetBool(h_idle, true);
                    anim.SetBool(h_run, false);

                   


                    if (!lower)
                    { transform.LookAt(player); }
                    else
                    { if (Time.frameCount % 9 == ID % 9) { transform.LookAt(player); } }
                }

                isidle = false;
            }
            
            else if (currentBaseState.nameHash == wave)
            {
                anim.SetBool(h_wave, false);
                if (is_hit)
                {
                    hitIdeal();
                }
            }

            else if (currentBaseState.nameHash == hit_anim2)
            {
                hitting = false;
                gunner.Fire = false;

                anim.SetBool(h_idle, true);
                anim.SetBool(h_hit_stand, false);
            }

            else if (currentBaseState.nameHash == recoverstate)
            {
                hitting = false;
                gunner.Fire = false;
                anim.SetBool(h_hit_aim, false);
                anim.SetBool(h_idle, true);
            }

            if (layer2CurrentState.nameHash == hitduck || layer2CurrentState.nameHash == hitduck2)
            {
                hitting = false;
                gunner.Fire = false;
                isidle = false;
            }
        }
    }

    private void hit() 
	{
        is_hit = false;

        switch (Random.Range(0, 4))
        {
            case 0:
			anim.SetBool(h_hit_stand, true);
                hitting = true; 
                break;
            case 1: 
			anim.SetBool(h_hit_stand1, true); 
                hitting = true; 
                break;
            case 2: 
			anim.SetBool(h_hit_stand2, true); 
                hitting = true; 
                break;
            case 3: 
			anim.SetBool(h_hit_stand3, true); 
                hitting = true; 
                break;
        }
    }
    
	/// <summary>
	/// Duck-position hit reaction: it consumes is_hit and picks one of two duck hits at random.
	/// </summary>
	void hit_duck() 
	{

        is_hit = false;

        // The int overload of Random.Range excludes the upper bound, so this returns 0 or 1 and
        // one of the two cases always runs.
        switch (Random.Range(0, 2))
        {
            case 0: 
			anim.SetBool(h_hit_duck, true); 
                hitting = true; 
                break;
            case 1:
                anim.SetBool(h_hit_duck1, true);
                hitting = true; 
                break;
        }
    }


    /// <summary>
    /// Standing hit reaction used by most states: it cancels every pending base-layer request,
    /// stops the weapon, shows the arrow again, and marks hitting so transitions wait until a hit
    /// or recover state clears it.
    /// </summary>
    void hitIdeal( )
    {
        // Only enemy type 1 sends the bow its not-settled call here.
        if(enemytype==1)
        {
			bowScriptEnemyref.changeTakePosVariable(false);
        }

        is_hit = false;
        hitting = true;
        arrowEnableTime = 0;
        // The arrow is re-shown immediately, whatever the fire delay had reached.
        arrow.gameObject.SetActive(true);
        anim.SetBool(h_fire_stand, false);
        anim.SetBool(h_idle, false);
        anim.SetBool(h_duck, false);
        anim.SetBool(h_peep, false);
        anim.SetBool(h_wave, false);
        fixedtime = 0;
        gunner.Fire = false;
        gunner.canshoot = true;
        isidle = false;

        // Reseeding with 15 just before the draw fixes the value that Random.value returns, and it
        // also changes the shared generator for every later draw in the scene.
        Random.InitState(15);
        if (Random.value < 0.5)
        {
            anim.SetBool(h_hit_aim, true);
        }
        else
        {
            anim.SetBool(h_hit_stand, true);
        }
    }

    /// <summary>
    /// Walks the entry path at 5 units per second: first through this slot's run of waypoints, then
    /// to the slot's final position, where it faces the player and sets done.
    /// </summary>
    void run_to_position()
    {
        // Example: if starting_waypoints_assault[a_loc] is 6 and
        // number_of_waypoints_assault[a_loc] is 3, the enemy visits container entries 6, 7 and 8
        // in turn, then enemypositions_assault[a_loc].
        if (i < enemy_jiEnemy.number_of_waypoints_assault[a_loc])
        {
            // The distance is taken before the step, so a waypoint counts as reached on the frame
            // after the step lands on it. At 60 fps each step is about 0.083 units.
            dis = enemy_jiEnemy.waypoint_container_assault[enemy_jiEnemy.starting_waypoints_assault[a_loc] + i] - transform.position;
            transform.LookAt(enemy_jiEnemy.waypoint_container_assault[enemy_jiEnemy.starting_waypoints_assault[a_loc] + i]);
            transform.position = Vector3.MoveTowards(transform.position, enemy_jiEnemy.waypoint_container_assault[enemy_jiEnemy.starting_waypoints_assault[a_loc] + i], Time.deltaTime * 5f);

            // Within 0.01 units the enemy snaps exactly onto the waypoint and advances i, so small
            // step errors do not build up along the path.
            if (dis.magnitude < 0.01)
            {
                transform.position = enemy_jiEnemy.waypoint_container_assault[enemy_jiEnemy.starting_waypoints_assault[a_loc] + i];
                i++;
            }
        }

        else
        {
            // After the last waypoint, the same approach-and-snap is used for the slot's final
            // position.
            dis = enemy_jiEnemy.enemypositions_assault[a_loc] - transform.position;
            if (dis.magnitude < 0.01)
            {
                transform.position = enemy_jiEnemy.enemypositions_assault[a_loc];
                transform.LookAt(player);
                // Arrival increments the shared footStepCount, which the run blocks compare
                // against 4 before playing footsteps.
                done = true;
                e.footStepCount++;
            }
            else
            {
                transform.position = Vector3.MoveTowards(transform.position, enemy_jiEnemy.enemypositions_assault[a_loc], Time.deltaTime * 5f);
                transform.LookAt(enemy_jiEnemy.enemypositions_assault[a_loc]);
            }
        }
    }

    /// <summary>
    /// Tries to move to one neighbour of the current slot. If that slot is free, occupancy passes
    /// from the old slot to the new one and a run is started; if not, move is cleared and the enemy
    /// stays.
    /// </summary>
    void change_position()
    {
        // Reseeding with 11 before the draw means the index chosen depends only on the neighbour
        // count, and it also resets the generator shared by other scripts.
        Random.InitState(11);
        // Callers check neighbour.Length > 0 first; the int Range with an upper bound of 0 would
        // otherwise return 0, and indexing would fail.
        int temp_no = Random.Range(0, scene.positionfeature[a_loc].neighbour.Length);

        // neighbournumber holds one-based slot numbers, so slot number 3 is positionfeature[2].
        int comp_no = scene.positionfeature[a_loc].neighbournumber[temp_no];
        // Only an unoccupied neighbour is taken; an occupied one is not retried in this call.
        if (!scene.positionfeature[comp_no - 1].occupied)
        {
            letsc = true;
            newposition = scene.positionfeature[a_loc].neighbour[temp_no];
            newnumber = comp_no;
            // The old slot is freed before the new one is claimed, and a_loc moves to the new
            // slot, so Update's per-frame re-marking follows the enemy once move ends.
            scene.positionfeature[a_loc].occupied = false;
            scene.positionfeature[newnumber - 1].occupied = true;
            no_fire = scene.positionfeature[newnumber - 1].cant_fire_at;
            // From here on a_loc and newnumber - 1 refer to the same slot, which the run blocks
            // rely on when they read newnumber - 1.
            a_loc = newnumber - 1;
            anim.SetBool(h_run, true);
            anim.SetBool(h_idle, false);
            anim.SetBool(h_duck, false);
            anim.SetBool(h_peep, false);
            // move and letsc make the run blocks call run_to_newposition, and they block fire and
            // peep until the run begins.
            move = true;
            e.footStepCount++;
        }

        else
        {
            // No animator bools change on failure, so the enemy stays in its current state.
            move = false;
        }
    }

    /// <summary>
    /// Peep handling shared by slot types 1, 2 and 6: the weapon is silenced, time counts toward
    /// par_exp, and then idle is requested, unless a hit comes first and plays a duck hit.
    /// </summary>
    void peepstate_fcn()
    {
        gunner.Fire = false;
        // Counting stops at par_exp, as the other state counters stop at their thresholds.
        if (fixedtime < par_exp)
            fixedtime += Time.deltaTime;

        if (is_hit)
        {
            hit_duck();
        }

        else if (dynamic)
        {
            dynamic_timer_duck += Time.deltaTime;
            if (dynamic_timer_duck > dynamic_time)
            {
                
                if (scene.positionfeature[a_loc].neighbour.Length > 0 && !anim.GetBool(h_idle))
                {
                    dynamic_timer_duck = 0;
                    dynamic = false;

                    change_position();
                    runspeed = Random.Range(minRunSpeed, maxRunSpeed);
                }
            }
        }

        else if (fixedtime >= par_exp && !hitting && !anim.GetBool(h_run))
        {
            // Returning to idle restarts fixedtime, so the idle state then counts aimtime from
            // zero and the cycle repeats.
            anim.SetBool(h_idle, true);
            anim.SetBool(h_peep, false);
            fixedtime = 0;
        }
    }

    /// <summary>
    /// Same waypoint-then-slot walk as run_to_position, but it reads the sniper tables from
    /// enemy_ji and shares the same i counter.
    /// </summary>
    void run_to_position_Spear()
    {
        // Example: with starting_waypoints_sniper[a_loc] at 2 and
        // number_of_waypoints_sniper[a_loc] at 2, the enemy visits entries 2 and 3, then
        // enemypositions_sniper[a_loc].
        if (i < enemy_ji.number_of_waypoints_sniper[a_loc])
        {
            dis = enemy_ji.waypoint_container_sniper[enemy_ji.starting_waypoints_sniper[a_loc] + i] - transform.position;

            transform.LookAt(enemy_ji.waypoint_container_sniper[enemy_ji.starting_waypoints_sniper[a_loc] + i]);
            transform.position = Vector3.MoveTowards(transform.position, enemy_ji.waypoint_container_sniper[enemy_ji.starting_waypoints_sniper[a_loc] + i], Time.deltaTime * 5f);

            if (dis.magnitude < 0.01)
            {
                transform.position = enemy_ji.waypoint_container_sniper[enemy_ji.starting_waypoints_sniper[a_loc] + i];
                i++;
            }
        }

        else
        {
            
           
            dis = enemy_ji.enemypositions_sniper[a_loc] - transform.position;
            if (dis.magnitude < 0.01)
            {
                transform.position = enemy_ji.enemypositions_sniper[a_loc];
                transform.LookAt(player);
                done = true;
                e.footStepCount++;
            }
            else
            {
                transform.position = Vector3.MoveTowards(transform.position, enemy_ji.enemypositions_sniper[a_loc], Time.deltaTime * 5f);
                transform.LookAt(enemy_ji.enemypositions_sniper[a_loc]);
            }
        }
    }

    /// <summary>
    /// Runs the enemy to newposition at runspeed. On the first frame after idle it picks a run
    /// animation from the turn angle; on arrival it clears move, lowers footStepCount and requests
    /// idle.
    /// </summary>
    void run_to_newposition()
    {
        
        // The angle is measured only once per relocation, because idle sets angle_check and this
        // block clears it.
        if (angle_check)
        {
            // Cross(up, forward) gives the enemy's right-hand direction, so a positive dot product
            // means the target lies to the right.
            Vector3 cross = Vector3.Cross(transform.up, transform.forward);
            Vector3 objPos = newposition.position - transform.position;
            float angle = Vector3.Angle(transform.forward, objPos);
            float sign = (Vector3.Dot(objPos, cross) > 0f) ? 1f : -1f;
            angle = angle * sign;

            angle_check = false;
            // Example: a target 60 degrees to the right gives +60 and runtype 1; 60 degrees to the
            // left gives -60 and 0.5; 20 or 150 degrees in either direction gives 0.
            if (angle < 110 && angle > 40)
            {
                anim.SetFloat(h_runtype, 1);

            }
            else if (angle > -110 && angle < -40)
            {
                anim.SetFloat(h_runtype, 0.5f);

            }
            else
            {
                anim.SetFloat(h_runtype, 0);
            }
        }

        // For either sideways run type, the look-at target is set to the player and lookWeight
        // moves toward 1 at a rate of 10 per second.
        if (anim.GetFloat(h_runtype) > 0)
        {
            anim.SetLookAtPosition(player.position);
            lookWeight = Mathf.Lerp(lookWeight, 1f, Time.deltaTime * 10f);
        }


        // Clearing letsc here lets fire and peep be requested again once the enemy is back in idle
        // at the new slot.
        letsc = false;
        float temp_dis = (newposition.position - transform.position).magnitude;
        // Arrival within 0.01 units snaps the enemy onto the target; the run block then sees move
        // false and ends the run on a following frame.
        if (temp_dis < 0.01f) //Arrived;
        {
            transform.position = newposition.position;
            move = false;
            // The decrement is guarded so the shared counter never goes below zero.
            if (e.footStepCount > 0)
                e.footStepCount--;
            anim.SetBool(h_idle, true);

        }
        else //Walking
        {
            anim.SetBool(h_idle, false);

            // Example: a runspeed of 5.75 gives (5.75 - 5) / (6.5 - 5) = 0.5, and 6.5 gives 1, so
            // the animator speed follows where the draw fell in the range.
            float nSpeed = (runspeed - minRunSpeed) / (maxRunSpeed - minRunSpeed);

            if (anim.GetFloat(h_runtype) > 0)
            {
                anim.SetFloat(h_runspeed, nSpeed);
                transform.position = Vector3.MoveTowards(transform.position, newposition.position, Time.deltaTime * runspeed);
            }
            else
            {
                anim.SetFloat(h_runspeed, nSpeed);
                transform.position = Vector3.MoveTowards(transform.position, newposition.position, Time.deltaTime * runspeed);
            }

            transform.LookAt(newposition.position);


        }
    }

    private bool istrue()
    {
        if (Random.value > 0.5f)
        { return true; }
        return false;
    }

    public void getArrow()
    {
    }

    public void hideArrow()
    {
    }

    IEnumerator changesnipervar()
    {
        yield return new WaitForSeconds(0.33f * aimtime);
        gunner.issniper = true;
    }

    void OnGUI()
    {
    }

}
