/*
 * Runs one enemy archer in a multiplayer match. Start places it on a numbered spot, which is a
 * child "w1", "w2" and so on of a spot container, and the spot index depends on extremeleft. Each
 * frame, Update reads the hash of the Animator's current base-layer state, sets Animator bools,
 * turns the gunner's firing on or off, and moves the archer between neighbouring spots. Spot
 * occupancy lives in the container's playertype.position_features and is the only spot state the
 * archers share. Death is signalled by the static died flag: Update stores a respawn position and
 * starts waitmenow, which sets respawnEnemy after a random 3 to 9 second delay. Several fields are
 * static, so every instance reads and writes the same t, died, fires and fire_sta.
 */
using System.Collections;
using UnityEngine;
using System;

/// <summary>
/// Animator and Rigidbody are added automatically, so the GetComponent&lt;Animator&gt;() call in
/// Start always finds one.
/// </summary>
[RequireComponent(typeof(Animator))]
[RequireComponent(typeof(Rigidbody))]


public class FirstAnimatorEnemy : MonoBehaviour
{
    /// <summary>
    /// Indexed by zero-based spot index, so waypoint "w(i+1)" is position_features[i]. The
    /// neighbournumber values are one-based, which is why change_position subtracts 1.
    /// </summary>
    playertype playEnemy;
    /// <summary>
    /// Whatever is assigned in the inspector is replaced in Start, which sets wayEnemy[i] to the
    /// container child named "w" + (i + 1).
    /// </summary>
    public GameObject[] wayEnemy;
    int lengthEnemy;
    /// <summary>
    /// Chooses the starting spot in Start: true gives t = tmax (1) and false gives t = tmin (0).
    /// </summary>
    public bool extremeleft;
    public GameObject archerRef;
    public EnemyBowAnim bowScriptref;
    public Transform arrow;

    /// <summary>
    /// Current zero-based spot index. Because it is static, every FirstAnimatorEnemy reads and
    /// writes this same value, including change_position when it sets t = newnumber - 1 on arrival.
    /// </summary>
    static public int t;
    int targetChange;
    bool randTarget;

    /// <summary>
    /// Each Start resets these to 0 and 1.
    /// </summary>
    static public int tmax, tmin;

    GUISkin warning;

    //parameter idle animation clips
    readonly int idlestate = Animator.StringToHash("Base Layer 0.idle 0");
    /// <summary>
    /// Each full-path "Layer.State" hash is compared with AnimatorStateInfo.nameHash in Update, so
    /// a renamed layer or state makes its branch never match.
    /// </summary>
    readonly int idling = Animator.StringToHash("Base Layer 0.idle");
    readonly int duckstate = Animator.StringToHash("Base Layer 0.duck");
    readonly int wave = Animator.StringToHash("Base Layer 0.wave");
    readonly int run = Animator.StringToHash("Base Layer 0.CrouchRun1");
    readonly int die = Animator.StringToHash("Base Layer 0.die");
    readonly int fcstate = Animator.StringToHash("Base Layer 0.crouch_fire");
    /// <summary>
    /// Being public and serialized, this field can take its value from the one saved on the
    /// component instead of this initializer, and that value decides which state counts as standing
    /// fire.
    /// </summary>
    public int fire_stand_state = Animator.StringToHash("Base Layer 0.StandingFire");
    readonly int peepstate = Animator.StringToHash("Base Layer 0.peep out");
    readonly int timepass_idle = Animator.StringToHash("Base Layer 0.time_pass");
    readonly int sniperstate = Animator.StringToHash("Base Layer 0.sniper_shot");
    readonly int rocketstate = Animator.StringToHash("Base Layer 0.rocketfire");

    //parameter hit animtion clips
    readonly int hitstand = Animator.StringToHash("Layer2 0.hitstand");
    /// <summary>
    /// Hit reactions on layer index 1, read through layer2CurrentState. Reaching newstate means the
    /// reaction has ended, and Update then clears every hit bool.
    /// </summary>
    readonly int hitstand1 = Animator.StringToHash("Layer2 0.hitstand1");
    readonly int hitstand2 = Animator.StringToHash("Layer2 0.hitstand2");
    readonly int hitstand3 = Animator.StringToHash("Layer2 0.hitstand3");
    readonly int hitduck = Animator.StringToHash("Layer2 0.hitduck");
    readonly int hitduck1 = Animator.StringToHash("Layer2 0.hitduck1");
    readonly int rockethit = Animator.StringToHash("Layer2 0.rockethit");
    readonly int newstate = Animator.StringToHash("Layer2 0.idle");
    readonly int hitrun = Animator.StringToHash("Layer2 0.hitrun");

    readonly int chargingSimple = Animator.StringToHash("Base Layer 0.charging");

    readonly int shootstate = Animator.StringToHash("Base Layer 0.Shoot");

    //parameters animtion clips
    readonly int h_shoot = Animator.StringToHash("isShot");
    /// <summary>
    /// Parameter hashes for SetBool and GetBool. Each must match a bool parameter name in the
    /// controller.
    /// </summary>
    readonly int h_hit_stand = Animator.StringToHash("hit_stand");
    readonly int h_run = Animator.StringToHash("run");
    readonly int h_duck = Animator.StringToHash("duck");
    readonly int h_fire_crouch = Animator.StringToHash("fire_crouch");
    readonly int h_fire_stand = Animator.StringToHash("fire_stand");
    readonly int h_idle = Animator.StringToHash("idle");
    readonly int h_peep = Animator.StringToHash("peep");
    readonly int h_sniper = Animator.StringToHash("sniper");
    readonly int h_die = Animator.StringToHash("die");
    readonly int h_rocket = Animator.StringToHash("rocket");
    readonly int h_hit_duck = Animator.StringToHash("hit_duck");
    readonly int h_hit_stand1 = Animator.StringToHash("hit_stand1");
    readonly int h_hit_run = Animator.StringToHash("hit_run");
    readonly int h_hit_stand2 = Animator.StringToHash("hit_stand2");
    readonly int h_hit_stand3 = Animator.StringToHash("hit_stand3");
    readonly int h_hit_duck1 = Animator.StringToHash("hit_duck1");

    readonly int h_runtype = Animator.StringToHash("runtype");
    readonly int h_runspeed = Animator.StringToHash("runspeed");

    readonly int h_gameStarted = Animator.StringToHash("gameStarted");

    bool once = true;

    enemy_jiEnemy enmE;
    FirstAnimatorScript FAS;
    /// <summary>
    /// Shared by all instances. Start and waitmenow clear it, and while it is true Update only
    /// plays the death animation and returns.
    /// </summary>
    static public bool died;

    /// <summary>
    /// Start needs Camera.main to have a parent carrying enemy_time and enemy_jiEnemy, an object
    /// tagged Player with a FirstAnimatorScript and the Bip001 neck path, and archerRef to be
    /// assigned. It also resets the static flags shared with other instances.
    /// </summary>
    void Start()
    {
        WonMultiPlayer.gameOverMulti = false;
        died = false;

        tmin = 0;
        tmax = 1;

        once = true;
        foronce = true;

        arrowEnableTime = 0;

        if (extremeleft)
        {
            t = tmax;
        }
        else
        {
            t = tmin;
        }
        e = Camera.main.transform.parent.gameObject.GetComponent<enemy_time>();

        player = (GameObject.FindGameObjectWithTag("Player")).transform;
        Transform pl = (GameObject.FindGameObjectWithTag("Player")).transform;
        mainPlayer = pl.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck").transform;

        enmE = Camera.main.transform.parent.gameObject.GetComponent<enemy_jiEnemy>();
        FAS = (GameObject.FindGameObjectWithTag("Player")).GetComponent<FirstAnimatorScript>();

        firingAtStart = false;
        anim = GetComponent<Animator>();
        // Gives the hit-reaction layer full weight so its states play over the base layer.
        if (anim.layerCount == 2)
        {
            anim.SetLayerWeight(1, 1);
        }

        gameObject.transform.LookAt(player);
        respawnEnemy = false;
        corture = false;
        // Picks the spot container. A first spawn outside isTwoMain uses player_posEnemy and moves
        // to wayEnemy[t] without marking the spot. isTwoMain uses player_pos and marks spot t
        // occupied. A respawn uses player_posEnemy, marks the spot and leaves the transform where
        // it is. When isTwoMain and respawnEnemy are both true, the last block overwrites wayEnemy
        // and playEnemy.
        if (!GlobalScript.isTwoMain && !ShooterGameCamera.respawnEnemy)
        {
            lengthEnemy = GameObject.Find("player_posEnemy").transform.childCount;
            wayEnemy = new GameObject[lengthEnemy];
            for (int i = 0; i < lengthEnemy; i++)
            {
                // Each child "w1" to "wN" must exist. Transform.Find returns null for a missing
                // child, and reading .gameObject from it throws.
                wayEnemy[i] = GameObject.Find("player_posEnemy").transform.Find("w" + (i + 1)).gameObject;
            }
            playEnemy = GameObject.Find("player_posEnemy").GetComponent<playertype>();
            gameObject.transform.position = wayEnemy[t].transform.position;
            
        }
        else if (GlobalScript.isTwoMain)
        {
            lengthEnemy = GameObject.Find("player_pos").transform.childCount;
            wayEnemy = new GameObject[lengthEnemy];
            for (int i = 0; i < lengthEnemy; i++)
            {
                wayEnemy[i] = GameObject.Find("player_pos").transform.Find("w" + (i + 1)).gameObject;
            }
            playEnemy = GameObject.Find("player_pos").GetComponent<playertype>();
            gameObject.transform.position = wayEnemy[t].transform.position;
            playEnemy.position_features[t].occupied = true;
        }
        if (ShooterGameCamera.respawnEnemy)
        {
            lengthEnemy = GameObject.Find("player_posEnemy").transform.childCount;
            wayEnemy = new GameObject[lengthEnemy];
            for (int i = 0; i < lengthEnemy; i++)
            {
                wayEnemy[i] = GameObject.Find("player_posEnemy").transform.Find("w" + (i + 1)).gameObject;
            }
            playEnemy = GameObject.Find("player_posEnemy").GetComponent<playertype>();
            playEnemy.position_features[t].occupied = true;
        }

        bowScriptref = archerRef.GetComponent<EnemyBowAnim>();

        Debug.Log("playerEnemy position " + gameObject.transform.position);
        // Starting newposition at this transform makes the first distance check in change_position
        // zero.
        newposition = transform;
        // The int overload excludes its maximum, so this yields 7 or 8.
        full_exp = UnityEngine.Random.Range(7, 9);
        full_pro = 1.5f;
        fire_cro = UnityEngine.Random.Range(e.fire_crouch_min, e.fire_crouch_max);
        // The archer stays in standing fire for 1 second before ducking and running. This field is
        // static, so the value is shared.
        fire_sta = 1f;
        par_exp = 0f;

        // The idle state must build up 1 second in fixedtime before it switches to standing fire.
        aimtime = 1;
        toggle_time = UnityEngine.Random.Range(3f, 8f);
        // In idle, once dynamic_timer passes this value (about 15 s), the archer ducks, provided
        // dynamic is set.
        dynamic_time = UnityEngine.Random.Range(14.8f, 15.2f);

        fixedtime = 0f;

        // cur_pl_pos is the zero-based index of the claimed spot, and newnumber is the one-based
        // number of the next spot.
        cur_pl_pos = t;
        newnumber = t + 1;

        enemy_ji.winner = false;

        // Multiplier for the 6, 4 and 10 shot thresholds in Update's accuracy block. It rises by
        // one each time the 10 * adjustHits threshold is reached.
        adjustHits = 1;

        hitsNeeded = 0;

        player = mainPlayer;
    }
    /// <summary>
    /// Sets corture, waits waitToRespawn seconds, then sets the static respawnEnemy, clears died
    /// and turns off the die bool. corture stays true afterwards, and only Start clears it here.
    /// </summary>
    IEnumerator waitmenow()
    {
        Debug.Log("corture " + corture);
        corture = true;
        yield return new WaitForSeconds(waitToRespawn);
        respawnEnemy = true;
        died = false;
        anim.SetBool(h_die, false);
        StopCoroutine("waitmenow");
        Debug.Log("waited");
    }


    /// <summary>
    /// Public hook for setting the "isShot" Animator bool.
    /// </summary>
    public void changeValueOfIsShoot(bool value)
    {
        anim.SetBool(h_shoot, value);
    }
    /// <summary>
    /// Drawn again on each death: Random.Range(3, 10) on ints gives 3 to 9 seconds.
    /// </summary>
    private float waitToRespawn = 1;

    /// <summary>
    /// The order matters, and each early return skips everything after it: game-start gate, death,
    /// target choice, start-of-match hold, state read, aim and exposure refills, hit-bool reset,
    /// accuracy schedule, base-state branches, then hit-layer checks.
    /// </summary>
    void Update()
    {
        // Holds the archer in idle until the match starts or after it ends. gameStarted is set on
        // every frame that gets past this gate.
        if (WonMultiPlayer.gameOverMulti || !GlobalScript.gameStartedMulti)
        {
            anim.SetBool(h_run, false);
            anim.SetBool(h_idle, true);
            return;
        }
        else
        {
            anim.SetBool(h_gameStarted, true);
        }
        // done is true only on the frame of arriving at a spot. The respawn point is then the
        // current position, and otherwise it is spot t.
        if (died)
        {
            anim.SetBool(h_die, true);
            anim.SetBool(h_idle, false);
            anim.SetBool(h_run, false);
            anim.SetBool(h_fire_stand, false);
            anim.SetBool(h_hit_stand, false);
            anim.SetBool(h_hit_stand1, false);
            is_hit = false;

            gunner.Fire = false;


            if (done == true)
            {
                ShooterGameCamera.respawnPos = transform.position;
            }
            else
            {
                ShooterGameCamera.respawnPos = wayEnemy[t].transform.position;
            }

            // Frees the claimed spot on every frame while dead so other archers can move into it.
            playEnemy.position_features[cur_pl_pos].occupied = false;
            // corture makes the kill count and the respawn coroutine run once per death.
            // killsPlayer rises only if FAS.mainFire is set at that moment.
            if (!corture)
            {
                corture = true;
                if (FAS.mainFire)
                {
                    enemy_ji.killsPlayer++;
                }
                Debug.Log("coroutine called");
                waitToRespawn = UnityEngine.Random.Range(3,10);
                Debug.Log("waitToRespawn " + waitToRespawn);
                StartCoroutine("waitmenow");
            }
            return;
        }
        // A new target is chosen when there is none, or when the static fires count goes above 1,
        // which also resets fires to 0.
        if (player == null)
        {
            selectTarget();
        }
        if (fires > 1)
        {
            fires = 0;
            selectTarget();

        }

        // waitToAim2 keeps this true for 4 seconds. During that time the archer holds duck and
        // idle and skips all state logic.
        if (firingAtStart)
        {
            anim.SetBool(h_duck, true);
            anim.SetBool(h_idle, true);
            anim.SetBool(h_fire_stand, false);
            Debug.Log("firingAtStartWORKING");
            return;
        }
        // With only one layer, layer2CurrentState keeps whatever it last held.
        currentBaseState = anim.GetCurrentAnimatorStateInfo(0);
        if (anim.layerCount == 2)
        {
            layer2CurrentState = anim.GetCurrentAnimatorStateInfo(1);
        }

        gameObject.transform.LookAt(player);

        // Random.Range(2, 6) on ints sets the aim delay to 2 to 5 seconds and skips this frame.
        if (aimtime <= 0)
        {
            aimtime = UnityEngine.Random.Range(2, 6);
            return;
        }

        // When full_exp is 0, full_exp, full_pro and fire_cro are drawn again from the enemy_time
        // ranges, and the frame is skipped.
        if (full_exp == 0)
        {
            full_exp = UnityEngine.Random.Range(e.full_exp_min, e.full_exp_max);
            full_pro = UnityEngine.Random.Range(e.full_pro_min, e.full_pro_max);
            fire_cro = UnityEngine.Random.Range(e.fire_crouch_min, e.fire_crouch_max);
            fire_sta = 1;
            return;
        }

        // Once layer 1 is back in its idle, clearing every hit bool stops a finished reaction from
        // starting again.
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
        if (currentBaseState.nameHash == chargingSimple)
        {
            bowScriptref.changeTakePosVariable(true);
            if (is_hit)
            {
                hit();
            }
        }

        // The checks use exact equality and run every frame. With adjustHits 1, accuracy becomes
        // 0.7 when hitsNeeded is 6, becomes 0 when fires minus hitsNeeded is 4, and becomes a
        // random value up to 0.7 when fires is 10. At fires 10, adjustHits becomes 2, so the next
        // thresholds are 12, 8 and 20.
        if (GlobalScript.ismultiplayerEnemy)
        {
            int check = enemy_aitimingEnemy.fires - hitsNeeded;

            if (hitsNeeded == 6 * adjustHits)
            {
                enemygunsconfigEnemy.Accuracy = 0.7f;
            }
            if (check == 4 * adjustHits)
            {
                enemygunsconfigEnemy.Accuracy = 0f;
            }
            if (enemy_aitimingEnemy.fires == 10 * adjustHits)
            {
                enemygunsconfigEnemy.Accuracy = UnityEngine.Random.Range(0f, 0.7f);
                adjustHits++;
            }           
        }

        // Idle does nothing more while enemy_ji.not_dead_yet is set. Otherwise one outcome wins,
        // in this order: a pending hit, the dynamic duck timer, or standing fire once aimtime has
        // passed and duck is off.
        if (currentBaseState.nameHash == idlestate)
        {

            transform.LookAt(player);

            bowScriptref.changeTakePosVariable(true);

            move = false;

            if (enemy_ji.not_dead_yet)
            {
                return;
            }

            isidle = true;

            transform.LookAt(player);

            // fixedtime is one timer shared by the idle, duck, fire and peep states. It grows only
            // while below the current limit, and every transition sets it back to 0.
            if (fixedtime < aimtime)
            {
                fixedtime += Time.deltaTime;
            }

            gunner.Fire = false;
            if (is_hit)
            {
                hit();
            }
            else if (dynamic && hitting == false)
            {
                dynamic_timer += Time.deltaTime;
                if (dynamic_timer > dynamic_time && hitting == false)
                {
                    anim.SetBool(h_idle, false);
                    anim.SetBool(h_duck, true);
                    bowScriptref.changeTakePosVariable(false);
                    dynamic_timer = 0;
                    dynamic = false;
                    transform.LookAt(player);
                }
            }
            else if (fixedtime >= aimtime && hitting == false && !anim.GetBool(h_duck))
            {
                anim.SetBool(h_fire_stand, true);
                anim.SetBool(h_idle, false);
                fixedtime = 0;
                transform.LookAt(player);
            }
            if (died)
            {
                anim.SetBool(h_die, true);
            }
            angle_check = true;
            lookWeight = 0;

        }

        else if (currentBaseState.nameHash == duckstate)
        {

            // Ducking lasts full_pro seconds (1.5 at first, later drawn from enemy_time), then
            // duck is cleared. Hits taken while ducking are dropped without a reaction.
            transform.LookAt(player);

            playerFound = false;

            once = true;

            move = false;

            gunner.Fire = false;

            isidle = false;

            if (fixedtime < full_pro)
            {
                fixedtime += Time.deltaTime;
            }
            if (is_hit)
            {
                is_hit = false;
            }
            else if (fixedtime > full_pro)
            {
                transform.LookAt(player);
                anim.SetBool(h_duck, false);
                fixedtime = 0;
            }
            if (died)
            {
                anim.SetBool(h_die, true);
            }

        }

        else if (currentBaseState.nameHash == timepass_idle)
        {
            // While in the time_pass state, the arrow is shown, the gunner is stopped and
            // randTarget is set.
            arrow.gameObject.SetActive(true);
            move = false;
            transform.LookAt(player);
            gunner.Fire = false;
            isidle = false;

            randTarget = true;
            if (died)
            {
                anim.SetBool(h_die, true);
            }

        }

        else if (currentBaseState.nameHash == shootstate)
        {
            // arrowEnableTime builds up across visits to Shoot, and Start is the only place here
            // that zeroes it. Once 0.4 s has built up, later visits show the arrow at once.
            gunner.canshoot = true;
            if (is_hit)
            {
                is_hit = false;
            }

            if (player == null)
            {
                anim.SetBool(h_fire_stand, false);
            }

            arrowEnableTime += Time.deltaTime;
            if (arrowEnableTime > 0.4f)
            {
                arrow.gameObject.SetActive(true);
            }

        }


        else if (currentBaseState.nameHash == fire_stand_state)
        {
            // Fires while cur_pl_pos differs from no_fire. After fire_sta seconds with no hit
            // reaction pending, the archer stops firing and triggers duck and run together. Losing
            // the target sends it back to idle.
            move = false;
            transform.LookAt(player);


            if (died)
            {
                anim.SetBool(h_die, true);
                anim.SetBool(h_idle, false);
                anim.SetBool(h_run, false);
                anim.SetBool(h_fire_stand, false);
                return;
            }
            if (fixedtime < fire_sta)
            {
                fixedtime += Time.deltaTime;
            }

            if (cur_pl_pos != no_fire)
            {
                transform.LookAt(player);
                gunner.Fire = true;
            }

            if (is_hit)
            {
                hit();
            }
            if (player == null)
            {
                playerFound = false;
                anim.SetBool(h_fire_stand, false);
                anim.SetBool(h_idle, true);
            }
            else if (fixedtime >= fire_sta && hitting == false)
            {
                // Setting run here leads to the run state, where run_to_position moves the archer
                // to a neighbouring spot.
                transform.LookAt(player);
                gunner.Fire = false;
                anim.SetBool(h_fire_stand, false);
                anim.SetBool(h_duck, true);
                anim.SetBool(h_run, true);
                anim.SetBool(h_idle, false);
                bowScriptref.changeTakePosVariable(false);
                fixedtime = 0;
            }
            isidle = false;
        }

        else if (currentBaseState.nameHash == peepstate)
        {
            // peepstate_fcn decides when the archer leaves peep.
            transform.LookAt(player);
            move = false;
            peepstate_fcn();
            isidle = false;
            if (died)
            {
                anim.SetBool(h_die, true);
            }
        }

        else if (currentBaseState.nameHash == idling)
        {
            // The idle hash here differs from idlestate. This state requests standing fire every
            // frame, and DrawRay shows the arrow-to-target line only in the Scene view.
            transform.LookAt(player);
            move = false;
            int multiplierEnemyCopy = enemygunsconfigMainBot.multiplierEnemy;
            int multiplierPlayer = HUD.multiplierPlayer;
            if (player != null)
            Debug.DrawRay(arrow.transform.position, player.transform.position - arrow.transform.position);

            transform.LookAt(player);
            gunner.Fire = false;

            anim.SetBool(h_fire_stand, true);

            if (is_hit)
            {
                hit();
            }
            if (died)
            {
                anim.SetBool(h_die, true);
            }
            isidle = false;
        }
        else if (currentBaseState.nameHash == run)
        {
            // The archer moves each frame until change_position sets done on arrival. That one
            // frame clears done, returns the archer to idle and lets the bow take position again.
            bowScriptref.changeTakePosVariable(false);

            gunner.Fire = false;

            if (is_hit)
            {
                is_hit = false;
            }
            if (died)
            {
                anim.SetBool(h_die, true);
            }
            if (done == false)
            {
                run_to_position();
            }
            else
            {
                done = false;
                anim.SetBool(h_idle, true);
                anim.SetBool(h_run, false);
                bowScriptref.changeTakePosVariable(true);
                transform.LookAt(player);
                                
            }
            isidle = false;
           
        }
        else if (currentBaseState.nameHash == wave)
        {
            // Uses the string name, so the controller needs a "wave" bool.
            anim.SetBool("wave", false);
            bowScriptref.changeTakePosVariable(false);
        }
        // hitting is cleared as soon as layer 1 enters a hit reaction. The hitting == false gates
        // in idle, fire and peep therefore block only for the frames between hit() and the start
        // of the reaction.
        if (layer2CurrentState.nameHash == hitstand || layer2CurrentState.nameHash == hitstand1 || layer2CurrentState.nameHash == hitstand2 || layer2CurrentState.nameHash == hitstand3)
        {
            hitting = false;
            gunner.Fire = false;
            isidle = false;

        }

        else if (layer2CurrentState.nameHash == hitduck || (layer2CurrentState.nameHash == hitduck1))
        {
            hitting = false;
            gunner.Fire = false;
            isidle = false;

        }
    }


    /// <summary>
    /// Consumes the pending hit, plays the hit sound and picks one of two duck reactions, since
    /// Random.Range(0, 2) yields 0 or 1.
    /// </summary>
    void hit_duck()
    {
        is_hit = false;
        enemyhit.PlaySound();
        int reaction = UnityEngine.Random.Range(0, 2);
        switch (reaction)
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
    /// Reacts only while FAS.mainFire is set. Random.Range(0, 4) yields 0 to 3, and cases 2 and 3
    /// play nothing, so half of the hits show no reaction.
    /// </summary>
    void hit()
    {
        is_hit = false;
        if (!FAS.mainFire)
        {
            return;
        }
        int reaction = UnityEngine.Random.Range(0, 4);
        switch (reaction)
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
                break;
            case 3:
                break;
        }

    }

    /// <summary>
    /// par_exp is 0, so on the first peep frame fixedtime &gt;= 0 already holds. The archer returns
    /// to idle at once unless a hit reaction or run is under way.
    /// </summary>
    void peepstate_fcn()
    {
        gunner.Fire = false;

        if (fixedtime < par_exp)
        {
            fixedtime += Time.deltaTime;
        }

        if (is_hit)
        {
            is_hit = false;
        }
        else if (fixedtime >= par_exp && hitting == false && anim.GetBool(h_run) == false)
        {

            anim.SetBool(h_idle, true);
            anim.SetBool(h_peep, false);
            fixedtime = 0;
        }
    }

    void run_to_position()
    {        
        change_position();      
    }

    /// <summary>
    /// The first call starts waitToAim2, which sets foronce false and firingAtStart true before
    /// StartCoroutine returns. A set FAS.mainFire is consumed and aims at the neck bone. Otherwise
    /// a random pooled bot becomes the target only if it is not moving and has done set, and an
    /// empty pool leaves the target unchanged.
    /// </summary>
    void selectTarget()
    {   
        if (foronce)
        {
            Debug.Log("<color=yellow>target selecting--" + " once " + once + " foronce " + foronce + " Coroutine started</color>");
            StartCoroutine(waitToAim2());
        }
        
        if (FAS.mainFire)
        {
            player = mainPlayer;
            once = false;
            FAS.mainFire = false;
        }
        else
        {
            if (enmE.poolEnemyBots.Count > 0)
            {
                // The int overload excludes Count, so the index is always valid.
                Transform ne = enmE.poolEnemyBots[UnityEngine.Random.Range(0, enmE.poolEnemyBots.Count)].transform;
                if (ne.GetComponent<enemy_aitimingEnemy>().move == true || ne.GetComponent<enemy_aitimingEnemy>().done == false)
                {
                    waitToAim();
                }
                else
                {
                    player = ne;
                }
            }
            once = false;
        }
    }

    IEnumerator waitToAim()
    {
        yield return new WaitForSeconds(4);
    }
    /// <summary>
    /// Holds the start-of-match duck and idle for 4 seconds through firingAtStart.
    /// </summary>
    IEnumerator waitToAim2()
    {
        foronce = false;
        firingAtStart = true;
        yield return new WaitForSeconds(4);
        firingAtStart = false;
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(6);
    }

    /// <summary>
    /// neighbour and neighbournumber are parallel arrays, and each spot needs at least one entry.
    /// Example: t = 0 with neighbournumber {2, 3} and index 1 gives spot number 3, so
    /// position_features[2] is checked. The random pick runs on every call, but only a call made
    /// while move is false can claim a spot.
    /// </summary>
    void change_position()
    {

        int number_neighbours = UnityEngine.Random.Range(0, playEnemy.position_features[t].neighbour.Length);
        int new_position_number = playEnemy.position_features[t].neighbournumber[number_neighbours];
        // This is only a claim while no move is under way and the target spot is free. The old spot is released before the
        // new one is marked, so the archer never holds two spots. If the spot is taken, the move
        // continues toward the last newposition, which is this transform itself on the first call.
        if (!move && playEnemy.position_features[new_position_number - 1].occupied == false)
        {
            newposition = playEnemy.position_features[t].neighbour[number_neighbours];
            newnumber = new_position_number;
            playEnemy.position_features[t].occupied = false;
            playEnemy.position_features[newnumber - 1].occupied = true;
            cur_pl_pos = newnumber - 1;
            move = true;

            anim.SetBool(h_run, true);
            anim.SetBool(h_idle, false);
            anim.SetBool(h_duck, false);
            anim.SetBool(h_peep, false);

        }
        float dis = (newposition.position - transform.position).magnitude;
        if (dis > 0.01f)
        {
            // The archer moves at 3 units per second and faces the destination. Within 0.01 it
            // snaps onto the spot, sets done and makes t the new zero-based index.
            transform.position = Vector3.MoveTowards(transform.position, newposition.position, UnityEngine.Time.deltaTime * 3);
            transform.LookAt(newposition.position);
        }
        else
        {
            transform.position = newposition.position;
            done = true;
            t = newnumber - 1;
            Debug.Log("new position " + newposition.position);
        }
    }
    /// <summary>
    /// Update and its helpers toggle the Fire and canshoot flags on this gun config.
    /// </summary>
    public enemygunsconfigMainBot gunner;
    /// <summary>
    /// When dynamic is set, the roughly 15-second idle-to-duck timer is enabled, and it is cleared
    /// after it fires once. foronce lets only the first selectTarget call start waitToAim2.
    /// </summary>
    public bool dynamic, foronce;
    int cur_pl_pos;
    // No spot is barred from firing: the spots' playertype holds no cant_fire_at, and spot 0 is a spot.
    int no_fire = -1;
    public AnimatorStateInfo currentBaseState, layer2CurrentState;

    Animator anim;
    enemy_time e;

    public enemyHIt enemyhit;

    position scene;

    float timerX,
        idle_time,
        duck_time,
        fire_crouch_time,
        fire_stand_time,
        peep_time;

    bool idle,
        duck,
        fire_crouch,
        fire_stand,
        peep,
        firingAtStart,
        playerFound;
    /// <summary>
    /// Time limits read from fixedtime: full_pro for ducking, par_exp for peeping. When full_exp
    /// reaches 0 in Update, all of them are drawn again.
    /// </summary>
    public float full_exp,
        full_pro,
        par_exp,
        fire_cro;
    float aimtime;

    static public float fire_sta;
    int i, duck_random, peep_random;
    /// <summary>
    /// done and move form the travel handshake. change_position sets move when it claims a spot and
    /// done on arrival. The run branch consumes done, and the idle, duck and other states clear
    /// move.
    /// </summary>
    public bool done, shift, check, move, letsc;

    public int a_loc, a_pos, pos_type, newnumber;

    /// <summary>
    /// player is the transform LookAt and firing aim at. It is either mainPlayer or a pooled bot
    /// chosen by selectTarget.
    /// </summary>
    public Transform player, newposition, mainPlayer;

    Vector3 ab = new Vector3(0.0f, 1.1f, -0.0026f),
        cd = new Vector3(0.0f, 0.7f, -0.0026f),
         ef = new Vector3(0.0f, 0.7f, -0.0026f),
         dis;

    float fixedtime;
    public float timer, dynamic_timer, dynamic_timer_duck;
    float dynamic_time, toggle_time;
    public int enemytype;
    public bool is_hit;

    /// <summary>
    /// Static shot counter shared by all archers. Update calls selectTarget and resets it once it
    /// passes 1.
    /// </summary>
    public static int fires;
    int adjustHits;
    public static int firedShots;
    public static int hitsNeeded;
    /// <summary>
    /// Set by hit() and hit_duck() when a reaction is triggered, and cleared when layer 1 enters
    /// that reaction.
    /// </summary>
    bool hitting;

    public static int hits;

    int t_check;
    bool playerposcheck, rocketenemy, rocketenemyfire, angle_check;

    float lookWeight,
        runspeed,
        maxRunSpeed,
        minRunSpeed;
    public bool isidle, waver, changePos, corture;

    /// <summary>
    /// waitmenow sets this once its respawn delay ends, and Start reads the matching flag on
    /// ShooterGameCamera to choose the respawn branch.
    /// </summary>
    public static bool respawnEnemy;

    public float arrowEnableTime = 0;

    public void getArrow()
    {
        
    }

    public void hideArrow()
    {

    }
}
