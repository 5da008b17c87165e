/*
 * Drives a horse-and-cart Animator as a per-frame state machine. Other code raises one-shot bool
 * requests such as walk, run, stop, is_hitcart, is_hithorse and is_died. Update reads the current
 * base-layer state, consumes only the requests that state listens to, and turns each into an
 * Animator parameter. The same pass sets playback speed per state, plays or stops the horse and
 * cart clips, and mirrors the object on x so a hit or death plays toward the side stored in
 * frontdead. In catapult mode a shared target point, pos, is tested against the horse and cart
 * children to flag hits on the CartController and to choose that side. While a pause object
 * exists, audio is stopped and none of this logic runs.
 */
using UnityEngine;
using System.Collections;

public class HorseanimScript : MonoBehaviour {

    public Animator anim;
    public Transform fireball;
    public Transform explodeBall;
    Transform hitObject;
    /// <summary>
    /// Refreshed at each Update from layer 0, and only its nameHash is compared.
    /// </summary>
    public AnimatorStateInfo currentBaseState;
    /// <summary>
    /// These flags are one-shot requests that Update clears in the first state that handles them. A
    /// request raised in a state that does not handle it stays pending until such a state is
    /// reached; for example, is_hitcart raised during hitReturn2 waits.
    /// </summary>
    public bool is_hitcart;
    public bool is_hithorse;
    public bool stop;
    public bool hitstop;
    public bool selfRun;
    public bool idle;
    public bool is_died;
    public bool is_idlestop;
    public bool walk;
    public float waitTime;
    public float timer;
    GameObject level;
    public CartController cart;
    public AudioSource horseAudioSource;
    public AudioSource cartAudioSource;
    public AudioClip[] horseSounds;
    
    /// <summary>
    /// Full-path hashes of base-layer states, compared against nameHash. If a state in the
    /// controller is renamed, its hash no longer matches and that branch of Update stops running,
    /// with no error.
    /// </summary>
    int idlestop = Animator.StringToHash("Base Layer.idleStop");
    int idleState = Animator.StringToHash("Base Layer.idle");
    int walkState = Animator.StringToHash("Base Layer.Walk");
    int hitState = Animator.StringToHash("Base Layer.Hit");
    int hitReturnState = Animator.StringToHash("Base Layer.hitReturn");
    int hit2State = Animator.StringToHash("Base Layer.hitReturn2");
    int deathState = Animator.StringToHash("Base Layer.Death");
    int hithorseState = Animator.StringToHash("Base Layer.horsehit");
    int eatingState = Animator.StringToHash("Base Layer.Eating");
    int runState = Animator.StringToHash("Base Layer.Run");
    
    /// <summary>
    /// Hashes of Animator parameter names. All of them are used only with SetBool.
    /// </summary>
    int h_hitcart = Animator.StringToHash("hitcart");
    int h_hithorse = Animator.StringToHash("hithorse");
    int h_stop = Animator.StringToHash("stop");
    int h_idle = Animator.StringToHash("idle");
    int h_wait = Animator.StringToHash("wait");
    int h_walk = Animator.StringToHash("walk");
    int h_Died = Animator.StringToHash("died");
    int h_idleStop = Animator.StringToHash("idlestop");
    int h_hitstop = Animator.StringToHash("hitstop");
    int h_run = Animator.StringToHash("run");
    int self_run = Animator.StringToHash("selfrun");
    /// <summary>
    /// Guard for the impact sound. The Hit, Death and horsehit states clear it after playing the
    /// clip, so the clip plays once per visit. Walk, idle, run and several request paths set it
    /// true again.
    /// </summary>
    bool once = true;

    public CatapultTriggerEnter trigger;

    /// <summary>
    /// Side to face for the next hit or death: true forces a negative x scale and false a positive
    /// one. Each branch that uses it resets it to false.
    /// </summary>
    public bool frontdead = false;
    Vector3 center;
    Vector3 front;
    Vector3 XDir;
    /// <summary>
    /// Static, so one target point is shared by every instance of this component. It is read only
    /// in catapult mode.
    /// </summary>
    public static Vector3 pos;
    Vector3 dirVal;
    /// <summary>
    /// When true, the next catapult-mode Update runs a single hit-and-side test against pos and
    /// then clears it.
    /// </summary>
    public bool reverse;
    public bool run;

    /// <summary>
    /// Both are assigned in Start from children 1 and 0, which replaces any Inspector value.
    /// </summary>
    public Transform backCart;
    public Transform horse;
    float horseDistance;
    float cartDistance;

    /// <summary>
    /// Caches the cart, Animator and children. Forces a positive x scale so the facing logic starts
    /// from a known side. Requests walking except in spear mode.
    /// </summary>
    void Start()
    {
        level = GameObject.Find("Mylevel_12");
        cart = GetComponent<CartController>();
        anim = GetComponent<Animator>();
        // Child order in the hierarchy matters: index 0 is taken as the horse and index 1 as the
        // cart for the catapult distance tests.
        backCart = gameObject.transform.GetChild(1);
        horse = gameObject.transform.GetChild(0);
        if(transform.localScale.x < 0)
        {
            transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
        }

        // Spear mode leaves the walk request off. Every other weapon starts walking at once.
        if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Spear)
        {
        }
        else {
            anim.SetBool(h_walk, true);
        }
    }

    /// <summary>
    /// Plain setter for frontdead that takes a single bool argument.
    /// </summary>
    void Frontdeath(bool a) {
        frontdead = a;
    }

	// Update is called once per frame
	void Update () {
        // While a pause instance exists, both clips are stopped every frame and the rest of Update
        // is skipped, including all state handling.
        if(PauseLanlerio.instance != null)
        {
            horseAudioSource.Stop();
            if(cartAudioSource) {
                cartAudioSource.Stop();
            }
            return;
        }

        if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Catapult)
        {
            // Distances in world units from each child to the shared target point.
            horseDistance = Vector3.Distance(horse.transform.position, pos);
            cartDistance = Vector3.Distance(backCart.transform.position, pos);
            if (reverse)
            {
                // The cart is tested first, so when both parts are within 3 units only hitCart is
                // set.
                if (cartDistance <= 3f)
                {
                    cart.hitCart = true;

                }
                else if (horseDistance <= 3f)
                {
                    cart.hitHorse = true;

                }
                center = transform.position;
                front = transform.forward;
                XDir = transform.right;
               

                // The sign of the y part of Cross(norm, front) picks the side. With front (0,0,1)
                // and the target straight off on +x, norm is (1,0,0) and y = 0*0 - 1*1 = -1, so
                // frontdead becomes true. A target on the -x side gives +1 and false.
                Vector3 norm = (pos - center).normalized;
                dirVal = Vector3.Cross(norm, front);
                Debug.Log("dirVal vector" + dirVal);

                float dotResult = Vector3.Dot(norm, front);
                float dotResult1 = Vector3.Dot(norm, XDir);

                if (dirVal.y < 0)
                {
                    frontdead = true;
                }

                if (dirVal.y >= 0)
                {
                    frontdead = false;
                }
                // Cleared so the test runs once per request rather than every frame.
                reverse = false;
            }




        }

        // Game_Pause only silences audio. Unlike the pause instance above, it does not stop the
        // state handling below.
        if (FirstAnimatorScript.Game_Pause)
        {
            horseAudioSource.Stop();
            if (cartAudioSource) {
                cartAudioSource.Stop();
            }
        }

        // Only one branch below runs per frame, chosen by the base layer's current state.
        currentBaseState = anim.GetCurrentAnimatorStateInfo(0);

        // In Walk the playback speed follows the cart: a walkSpeed of 2 gives 2.5. Clearing the
        // walk bool consumes the request that led here.
        if(currentBaseState.nameHash == walkState) {
            anim.speed = cart.walkSpeed + 0.5f;
            anim.SetBool(h_walk, false);
            // The walk clip is non-looping but is replayed whenever it has ended, which makes it
            // repeat. This also re-arms the impact sound.
            if(SettingsLanlerio.isSound && !horseAudioSource.isPlaying && !FirstAnimatorScript.Game_Pause && SceneLoader.Instance.splash == null) {
                horseAudioSource.loop = false;
                horseAudioSource.clip = horseSounds[0];

                horseAudioSource.volume = 0.45f;
                horseAudioSource.Play();
                once = true;

            }
            if(run) {
                run = false;
                anim.SetBool(h_run, true);
            }
            if(is_idlestop) {
                is_idlestop = false;
                anim.SetBool(h_idleStop, true);
            }
            if(is_hithorse) {
                is_hithorse = false;
                frontdead = false;
                anim.SetBool(h_hithorse, true);
            }
            if(stop) {
                stop = false;
                anim.SetBool(h_stop, true);
            }
          
            // Mirrors so the hit plays toward the stored side. The sign is flipped only when it is
            // wrong, so repeated hits toward the same side do not toggle it.
            if(is_hitcart) {

                is_hitcart = false;
                if(frontdead) {
                    frontdead = false;
                    if(transform.localScale.x > 0) {
                        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                    }

                }
                else {
                    if(transform.localScale.x < 0) {
                        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                    }

                }
                anim.SetBool(h_hitcart, true);
            }
            // Death turns off walk, sets died and sets cart.startAgain to false. Most states below
            // repeat this same block.
            if(is_died) {

                is_died = false;

                if(frontdead) {
                    frontdead = false;
                    if(transform.localScale.x > 0) {
                        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                    }

                }
                else {
                    if(transform.localScale.x < 0) {
                        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                    }

                }
                anim.SetBool(h_walk, false);
                anim.SetBool(h_Died, true);
                cart.startAgain = false;
            }


        }
        else if(currentBaseState.nameHash == hitState) {
            // Plays the impact clip once per visit and silences the cart. Clearing hitcart stops
            // the transition from firing again while this state plays.
            if(SettingsLanlerio.isSound && once) {
                horseAudioSource.loop = false;
                horseAudioSource.clip = horseSounds[1];
                horseAudioSource.volume = 1f;
                horseAudioSource.Play();
                if(cartAudioSource != null) {
                    cartAudioSource.Stop();
                }
                once = false;

            }
            anim.speed = 1f;
            anim.SetBool(h_hitcart, false);

            if(is_died) {

                is_died = false;


                if(frontdead) {
                    frontdead = false;
                    if(transform.localScale.x > 0) {
                        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                    }
                }
                else {
                    if(transform.localScale.x < 0) {
                        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                    }

                }
                anim.SetBool(h_walk, false);
                anim.SetBool(h_Died, true);
                cart.startAgain = false;

            }

        }
        else if(currentBaseState.nameHash == idleState) {
            // Idle stops both clips, re-arms the sound and clears stop, hitstop and idle. These
            // bools therefore stay set only until this state is reached.
            horseAudioSource.Stop();
            if(cartAudioSource != null) {
                cartAudioSource.Stop();
            }
            once = true;
            anim.SetBool(h_stop, false);
            anim.SetBool(h_hitstop, false);
            anim.SetBool(h_idle, false);
            anim.speed = 1f;
            // Death is checked first, and because of the else a pending idle request waits until a
            // later frame.
            if(is_died) {

                is_died = false;

                if(frontdead) {
                    frontdead = false;
                    if(transform.localScale.x > 0) {
                        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                    }

                }
                else {
                    if(transform.localScale.x < 0) {
                        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                    }

                }
                anim.SetBool(h_walk, false);
                anim.SetBool(h_Died, true);
                cart.startAgain = false;
            }
            else if(idle) {
                idle = false;
                anim.SetBool(h_idle, true);
            }
            if(walk) {
                walk = false;
                anim.SetBool(h_walk, true);



            }
            if(is_hithorse) {
                is_hithorse = false;
                frontdead = false;
                anim.SetBool(h_hithorse, true);
            }

            if(is_hitcart) {

                is_hitcart = false;

                if(frontdead) {
                    frontdead = false;
                    if(transform.localScale.x > 0) {
                        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                    }

                }
                else {
                    if(transform.localScale.x < 0) {
                        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                    }

                }
                anim.SetBool(h_hitcart, true);
            }

            // A stop request here also clears once, so the next Hit, Death or horsehit state skips
            // its sound unless something sets once again first.
            if(stop) {
                once = false;
                stop = false;
                anim.SetBool(h_stop, true);
            }


        }
        else if(currentBaseState.nameHash == hit2State) {
            // Only walk, idle and run requests are handled here. Hit and death requests stay
            // pending.
            anim.speed = 1f;
            if(walk) {
                walk = false;
                anim.SetBool(h_walk, true);
            }
            if(idle) {
                idle = false;
                anim.SetBool(h_idle, true);
            }
            if(run) {
                run = false;
                anim.SetBool(h_run, true);
            }
        }
        else if(currentBaseState.nameHash == deathState) {
            // While in Death, walk is forced off on every frame.
            anim.speed = 1f;
            if(SettingsLanlerio.isSound && once) {
                horseAudioSource.loop = false;
                horseAudioSource.clip = horseSounds[1];

                horseAudioSource.volume = 1f;
                horseAudioSource.Play();
                if(cartAudioSource != null) {
                    cartAudioSource.Stop();
                }
                once = false;
            }
            anim.SetBool(h_walk, false);
        }
        else if(currentBaseState.nameHash == idlestop) {
            // idleStop stops audio and clears the idleStop and idle bools, much as the idle branch
            // does.
            horseAudioSource.Stop();
            if(cartAudioSource != null) {
                cartAudioSource.Stop();
            }

            anim.SetBool(h_idleStop, false);
            anim.SetBool(h_idle, false);
            anim.speed = 1f;
            if(walk) {
                walk = false;
                anim.SetBool(h_walk, true);

            }

            // Hit and death requests set once here, so the state they lead to plays its impact
            // sound.
            if(is_hithorse) {
                once = true;
                is_hithorse = false;
                frontdead = false;
                anim.SetBool(h_hithorse, true);


            }

            if(is_hitcart) {
                once = true;

                is_hitcart = false;




                if(frontdead) {


                    frontdead = false;

                    if(transform.localScale.x > 0) {
                        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                    }


                }
                else {

                    if(transform.localScale.x < 0) {
                        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                    }
                }
                anim.SetBool(h_hitcart, true);
            }

            if(stop) {
                stop = false;
                anim.SetBool(h_stop, true);
            }
            if(is_died) {
                once = true;
                is_died = false;

                if(frontdead) {
                    frontdead = false;
                    if(transform.localScale.x > 0) {
                        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                    }

                }
                else {
                    if(transform.localScale.x < 0) {
                        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                    }

                }
                anim.SetBool(h_walk, false);
                anim.SetBool(h_Died, true);
                cart.startAgain = false;
            }



        }
        else if(currentBaseState.nameHash == hithorseState) {
            // At 1.2 this state plays 20% faster than normal.
            anim.speed = 1.2f;
            if(SettingsLanlerio.isSound && once) {
                horseAudioSource.loop = false;
                horseAudioSource.clip = horseSounds[1];
                horseAudioSource.volume = 1f;
                horseAudioSource.Play();
                if(cartAudioSource != null) {
                    cartAudioSource.Stop();
                }
                once = false;
            }
            anim.SetBool(h_hithorse, false);

            if(run) {
                run = false;
                anim.SetBool(h_run, true);
            }
            if(walk) {
                walk = false;
                anim.SetBool(h_walk, true);

            }
            if(hitstop) {
                hitstop = false;
                anim.SetBool(h_hitstop, true);
            }


            if(is_died) {
                once = true;
                is_died = false;


                if(frontdead) {
                    frontdead = false;
                    if(transform.localScale.x > 0) {
                        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                    }

                }
                else {
                    if(transform.localScale.x < 0) {
                        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                    }

                }
                anim.SetBool(h_walk, false);
                // The wait bool is cleared only in this branch and the eating branch.
                anim.SetBool(h_wait, false);
                anim.SetBool(h_Died, true);
                cart.startAgain = false;

            }


        }
        else if(currentBaseState.nameHash == eatingState) {


            // Speed is not set in Eating, so it keeps whatever value the previous state left.
            if(walk) {
                walk = false;
                anim.SetBool(h_walk, true);

            }

            if(is_hithorse) {
                once = true;
                is_hithorse = false;
                frontdead = false;
                anim.SetBool(h_hithorse, true);
            }

            if(is_hitcart) {
                once = true;
                is_hitcart = false;

                if(frontdead) {
                    frontdead = false;
                    if(transform.localScale.x > 0) {
                        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                    }

                }
                else {
                    if(transform.localScale.x < 0) {
                        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                    }

                }
                anim.SetBool(h_hitcart, true);
            }



            if(is_died) {
                once = true;
                is_died = false;


                if(frontdead) {
                    frontdead = false;
                    if(transform.localScale.x > 0) {
                        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                    }

                }
                else {
                    if(transform.localScale.x < 0) {
                        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                    }

                }
                anim.SetBool(h_walk, false);
                anim.SetBool(h_wait, false);
                anim.SetBool(h_Died, true);
                cart.startAgain = false;

            }



        }
        else if(currentBaseState.nameHash == runState) {

            // In TypeSixteen the speed follows the cart: a walkSpeed of 3 gives 0.6, the same
            // value other modes use as a fixed speed.
            if(PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSixteen)
            {
                anim.speed = cart.walkSpeed - 2.4f;
            }
            else
            {
                anim.speed = 0.6f;
            }

            anim.SetBool(h_run, false);
            // The run sound also needs at least one waypoint. It reads horseSounds[2] and [3], so
            // the array needs at least four clips.
            if (SettingsLanlerio.isSound && !horseAudioSource.isPlaying && !FirstAnimatorScript.Game_Pause && cart.wayPointCount > 0 && SceneLoader.Instance.splash == null ) {
                horseAudioSource.loop = false;
                horseAudioSource.clip = horseSounds[2];
                horseAudioSource.volume = 0.45f;
                horseAudioSource.Play();
                if(cartAudioSource != null) {
                    cartAudioSource.loop = false;
                    cartAudioSource.clip = horseSounds[3];
                    cartAudioSource.volume = 0.6f;
                    cartAudioSource.Play();
                }
                once = true;

            }
            if(is_idlestop) {
                is_idlestop = false;
                anim.SetBool(h_idleStop, true);
            }
            if(is_hithorse) {
                // Any interrupting request in Run also cancels selfRun.
                selfRun = false;
                is_hithorse = false;
                frontdead = false;
                anim.SetBool(h_hithorse, true);
            }

            if(stop) {
                selfRun = false;
                stop = false;
                anim.SetBool(h_stop, true);
            }

            if(is_hitcart) {
                selfRun = false;

                is_hitcart = false;

                if(frontdead) {
                    frontdead = false;
                    if(transform.localScale.x > 0) {
                        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                    }

                }
                else {
                    if(transform.localScale.x < 0) {
                        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                    }

                }
                anim.SetBool(h_hitcart, true);
            }

            if(is_died) {
                selfRun = false;

                is_died = false;


                if(frontdead) {
                    frontdead = false;
                    if(transform.localScale.x > 0) {
                        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                    }

                }
                else {
                    if(transform.localScale.x < 0) {
                        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                    }

                }
                anim.SetBool(h_walk, false);
                anim.SetBool(h_Died, true);
                cart.startAgain = false;
            }
            // selfRun is not cleared here, so self_run is set again on every frame while it stays
            // true.
            if(selfRun) {

                anim.SetBool(self_run, true);
            }


        }
    }
    /// <summary>
    /// Requests walk two seconds after the coroutine starts. WaitForSeconds counts scaled time, so
    /// the wait does not advance while timeScale is 0.
    /// </summary>
    IEnumerator ForceWalkDelay ()
    {
        yield return new WaitForSeconds(2);
        anim.SetBool(h_walk, true);
    }
    //Events
    void RunStart()
    {
        // Same formula as the TypeSixteen run speed, but applied for any game type when this hook
        // runs: a walkSpeed of 3 gives 0.6.
        anim.speed = cart.walkSpeed - 2.4f;
    }
}
