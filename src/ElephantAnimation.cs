/*
 * Drives the elephant's Animator from request flags that other components set. Each frame Update
 * reads the base layer's current state, and only in the states that may react does it consume the
 * matching flags (walk, stop, is_hit, hitcart, keepLooking, hitnext, is_died), clear them and set
 * Animator bool parameters. ElephantController writes most of these flags, and in TypeFifteen its
 * walkSpeed is overwritten from here. Before a cart-hit or death reaction, the model is mirrored
 * through localScale.x according to frontdead. Sounds are also chosen per state, and the once flag
 * limits the hurt sound to one play per reaction.
 */
using UnityEngine;

public class ElephantAnimation : MonoBehaviour
{

    /// <summary>
    /// Replaced in Start by the Animator on this object, so an inspector assignment is not kept.
    /// </summary>
    public Animator anim;
    public Transform fireball, explodeBall;
    Transform hitObject;

    /// <summary>
    /// Refreshed from layer 0 at the top of every Update, and every state branch compares against
    /// its nameHash.
    /// </summary>
    public AnimatorStateInfo currentBaseState;
    /// <summary>
    /// Full-path state hashes, computed once per instance. They must match the base-layer state
    /// names exactly, including case, because getHit and Hit are separate states (hitState and
    /// HitState).
    /// </summary>
    int walkState = Animator.StringToHash("Base Layer.walk");
    int hitState = Animator.StringToHash("Base Layer.getHit");
    int HitState = Animator.StringToHash("Base Layer.Hit");
    int hitreturnState = Animator.StringToHash("Base Layer.hitreturn");
    int hitreturn2State = Animator.StringToHash("Base Layer.hitreturn2");
    int idleLookstate = Animator.StringToHash("Base Layer.idleLookAround");
    int idlewait = Animator.StringToHash("Base Layer.idlewait");
    int deathState = Animator.StringToHash("Base Layer.death");

    /// <summary>
    /// Requests written by other components. is_hit is cleared once it is consumed. is_died is
    /// never cleared here, so every reacting state keeps setting the died parameter.
    /// </summary>
    public bool is_hit, is_died;
    GameObject level;

    /// <summary>
    /// Hashes of the Animator bool parameters. Most are set true to request a transition and set
    /// false again once the target state is reached, so one request does not fire twice.
    /// </summary>
    int e_stop = Animator.StringToHash("stop");
    int e_lookaround = Animator.StringToHash("lookAround");
    int e_walk = Animator.StringToHash("walk");
    int e_died = Animator.StringToHash("died");
    int e_hit = Animator.StringToHash("hit");
    int e_hitcart = Animator.StringToHash("hitcart");
    int e_idle = Animator.StringToHash("idle");
    int e_hitNext = Animator.StringToHash("hitnext");
    /// <summary>
    /// Of these, walk, stop, hitcart and keepLooking are each cleared by the branch that consumes
    /// them; walk is the exception in hitreturn2.
    /// </summary>
    public bool done, stop, walk, hitcart, keepLooking;

    public ElephantController elephantcntrl;
    public AudioSource elephantAudioSource;
    /// <summary>
    /// Index 0 is played in the walk state and index 1 in the getHit, Hit and death states, so the
    /// array needs at least two clips.
    /// </summary>
    public AudioClip[] elephantSounds;
    float xdir;
    /// <summary>
    /// Chooses the mirror side for the next cart-hit or death reaction: true makes localScale.x
    /// negative and false makes it positive. That reaction resets it, and so does any horse hit
    /// (is_hit).
    /// </summary>
    public bool frontdead;
    /// <summary>
    /// Set true after the walk state and false in the hit and death states. idleLookAround stops
    /// the audio only when it is true, so the walking clip is cut off but the hurt clip can finish.
    /// </summary>
    public bool soundstop;
    /// <summary>
    /// Lets the hurt clip play once per reaction. It is cleared after playing and re-armed in the
    /// walk, idleLookAround and idlewait states.
    /// </summary>
    bool once = true;
    public CatapultTriggerEnter trigger;

    Vector3 center;
    Vector3 front;

    public static Vector3 pos;
    Vector3 dirVal, XDir;

    /// <summary>
    /// Picks speeds by game type, caches components and asks the Animator to start walking. In
    /// TypeFifteen, walkspeed 2.9 later drives both the controller speed and the clip speed.
    /// backCart is the second child of the sixth child, and it is set only for the Catapult or
    /// Spear weapons.
    /// </summary>
    void Start()
    {
        reverse = false;
        level = GameObject.Find("MyLevel_11");
        anim = GetComponent<Animator>();
        if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeFifteen)
        {
            walkspeed = 2.9f;
            animSpeed = 1.8f;

        }
        else if ((PlayGameType.singlePlayGameType != SinglePlayGameType.TypeFifteen))
        {

            walkspeed = 1.8f;
            animSpeed = 1f;
        }

        hitnext = false;

        elephantcntrl = gameObject.GetComponent<ElephantController>();

        if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Catapult)
        {
            backCart = gameObject.transform.GetChild(5).GetChild(1);
        }
        if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Spear)
        {
            backCart = gameObject.transform.GetChild(5).GetChild(1);
        }
        horse = gameObject.transform.GetChild(0);

        anim.SetBool(e_walk, true);
    }

    /// <summary>
    /// Only assigns frontdead; the next cart-hit or death branch reads it to choose the sign of
    /// localScale.x.
    /// </summary>
    void Frontdeath(bool value)
    {
        frontdead = value;
    }

    // Update is called once per frame
    void Update()
    {
        // Once rotatespine.died is set, the audio source is disabled, and this component never
        // re-enables it. Pausing or a zero time scale only stops the current clip.
        if (rotatespine.died)
        {
            elephantAudioSource.enabled = false;
        }

        if (rotatespine.died || FirstAnimatorScript.Game_Pause || Time.timeScale == 0)
            elephantAudioSource.Stop();

        currentBaseState = anim.GetCurrentAnimatorStateInfo(0);

        // Walk state: the walk request has reached its target, so its parameter and flag are
        // cleared, and any other pending request may start a reaction from here.
        if (currentBaseState.nameHash == walkState)
        {
            // TypeFifteen pushes walkspeed into the controller on every frame in this state and
            // speeds the clip to match: 2.9 - 1.1 gives anim.speed 1.8. Other types only record
            // animSpeed, so a controller speed of 1.8 gives 1.0.
            if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeFifteen)
            {
                elephantcntrl.walkSpeed = walkspeed;
                anim.speed = walkspeed - 1.1f;
            }
            else if ((PlayGameType.singlePlayGameType != SinglePlayGameType.TypeFifteen))
            {
                animSpeed = elephantcntrl.walkSpeed - 0.8f;

            }

            anim.SetBool(e_walk, false);
            walk = false;
            soundstop = true;
            // The clip starts only if nothing is playing, sound is on, the game is running, the
            // elephant is past its first waypoint and no splash is shown. Because it does not
            // loop, it is restarted each time it ends while the elephant still walks.
            if (SettingsLanlerio.isSound && !elephantAudioSource.isPlaying && !FirstAnimatorScript.Game_Pause && elephantcntrl.wayPointCount > 0 && SceneLoader.Instance.splash == null && Time.timeScale != 0)
            {
                elephantAudioSource.loop = false;
                elephantAudioSource.clip = elephantSounds[0];
                elephantAudioSource.volume = 1f;
                elephantAudioSource.Play();
                once = true;
            }
            // Each reaction resets anim.speed to 1 first, undoing the TypeFifteen walk speed-up. A
            // horse hit also discards any pending frontdead side.
            if (is_hit)
            {
                anim.speed = 1f;
                is_hit = false;
                frontdead = false;
                anim.SetBool(e_hit, true);
            }
            if (hitcart)
            {
                anim.speed = 1f;
                hitcart = false;
                // Example: localScale.x 1.5 with frontdead set becomes -1.5, and -1.5 without it
                // becomes 1.5. A value that already has the wanted sign is left alone.
                if (frontdead)
                {
                    frontdead = false;
                    if (transform.localScale.x > 0)
                    {
                        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                    }

                }
                else
                {
                    if (transform.localScale.x < 0)
                    {
                        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                    }
                }
                anim.SetBool(e_hitcart, true);
            }
            if (stop)
            {
                anim.speed = 1f;
                stop = false;
                anim.SetBool(e_stop, true);
            }
            // Death is checked last, so when it is pending alongside other requests, all their
            // parameters are set in the same frame.
            if (is_died)
            {
                hitnext = false;
                anim.SetBool(e_walk, false);
                if (frontdead)
                {
                    frontdead = false;
                    if (transform.localScale.x > 0)
                    {
                        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                    }

                }
                else
                {
                    if (transform.localScale.x < 0)
                    {
                        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                    }
                }
                anim.SetBool(e_died, true);
                anim.speed = 1f;
            }


        }
        else if (currentBaseState.nameHash == hitState)
        {
            // getHit state: plays the hurt clip once, clears the hit parameter so the state is not
            // requested again, and can still chain into death.
            anim.speed = 1f;
            soundstop = false;
            if (SettingsLanlerio.isSound && once && Time.timeScale != 0 && !rotatespine.died)
            {
                elephantAudioSource.loop = false;
                elephantAudioSource.clip = elephantSounds[1];
                elephantAudioSource.Play();
                Debug.Log("elephant animation 3");
                once = false;
            }
            anim.SetBool(e_hit, false);
            if (is_died)
            {
                hitnext = false;
                if (frontdead)
                {
                    frontdead = false;
                    if (transform.localScale.x > 0)
                    {
                        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                    }

                }
                else
                {
                    if (transform.localScale.x < 0)
                    {
                        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                    }
                }
                anim.SetBool(e_walk, false);
                anim.SetBool(e_died, true);
            }

        }
        else if (currentBaseState.nameHash == deathState)
        {
            // Death state: unlike the hit states, only the sound setting and once gate this clip.
            anim.speed = 1f;
            soundstop = false;
            if (SettingsLanlerio.isSound && once)
            {
                elephantAudioSource.loop = false;
                elephantAudioSource.clip = elephantSounds[1];
                elephantAudioSource.Play();
                Debug.Log("elephant animation 2");
                once = false;
            }
            anim.SetBool(e_walk, false);

        }
        else if (currentBaseState.nameHash == idleLookstate)
        {
            // Idle-look state: the audio is stopped only if soundstop is set, and once is re-armed
            // for the next hurt clip. A stop request is consumed here by clearing its parameter
            // rather than setting it.
            anim.speed = 1f;
            if (soundstop)
            {
                elephantAudioSource.Stop();
            }
            once = true;
            anim.SetBool(e_stop, false);
            if (is_hit)
            {
                anim.speed = 1f;
                is_hit = false;
                frontdead = false;
                anim.SetBool(e_hit, true);
            }
            if (hitcart)
            {
                anim.speed = 1f;
                hitcart = false;
                if (frontdead)
                {
                    frontdead = false;
                    if (transform.localScale.x > 0)
                    {
                        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                    }

                }
                else
                {
                    if (transform.localScale.x < 0)
                    {
                        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                    }
                }
                anim.SetBool(e_hitcart, true);
            }
            // Requests another look-around; the parameter is cleared again in idlewait.
            if (keepLooking)
            {
                anim.speed = 1f;
                keepLooking = false;
                anim.SetBool(e_lookaround, true);
            }
            if (walk)
            {
                anim.speed = 1f;
                walk = false;
                anim.SetBool(e_walk, true);
            }
            if (is_died)
            {
                anim.speed = 1f;
                hitnext = false;
                if (frontdead)
                {
                    frontdead = false;
                    if (transform.localScale.x > 0)
                    {
                        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                    }

                }
                else
                {
                    if (transform.localScale.x < 0)
                    {
                        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                    }
                }
                anim.SetBool(e_walk, false);
                anim.SetBool(e_died, true);
            }
            if (stop)
            {
                anim.speed = 1f;
                stop = false;
                anim.SetBool(e_stop, false);
            }

        }
        else if (currentBaseState.nameHash == HitState)
        {
            // Hit state: besides the hurt clip, a pending hitnext moves on to the next hit
            // animation. ElephantController sets hitnext together with hitcart.
            anim.speed = 1f;
            soundstop = false;
            if (SettingsLanlerio.isSound && once && Time.timeScale != 0 && !rotatespine.died)
            {
                elephantAudioSource.loop = false;
                elephantAudioSource.clip = elephantSounds[1];
                elephantAudioSource.volume = 1f;
                elephantAudioSource.Play();
                Debug.Log("elephant animation 1");
                once = false;
            }
            anim.SetBool(e_hitcart, false);
            if (hitnext)
            {
                Debug.Log("hitnext id true**********");
                hitnext = false;
                anim.SetBool(e_hitNext, true);
            }
            if (is_died)
            {
                hitnext = false;
                if (frontdead)
                {
                    frontdead = false;
                    if (transform.localScale.x > 0)
                    {
                        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                    }

                }
                else
                {
                    if (transform.localScale.x < 0)
                    {
                        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                    }
                }
                anim.SetBool(e_walk, false);
                anim.SetBool(e_died, true);
            }

        }
        else if (currentBaseState.nameHash == hitreturnState)
        {

            // Both parameters are cleared on arrival, so the follow-up hit and a stale walk
            // parameter do not fire again.
            anim.speed = 1f;
            anim.SetBool(e_hitNext, false);
            anim.SetBool(e_walk, false);
        }
        else if (currentBaseState.nameHash == hitreturn2State)
        {

            anim.speed = 1f;
            anim.SetBool(e_walk, false);
            // walk is not cleared here, so it stays set until the walk state, idlewait or
            // idleLookAround consumes it.
            if (walk)
            {

                anim.SetBool(e_walk, true);

            }
            // Death from this state skips the mirroring step, so frontdead keeps its value.
            if (is_died)
            {
                hitnext = false;
                anim.SetBool(e_died, true);

            }
        }
        else if (currentBaseState.nameHash == idlewait)
        {
            // idlewait consumes the same requests as idleLookAround and also clears the
            // look-around parameter, so keepLooking must be set again before another look plays.
            anim.speed = 1f;
            once = true;
            anim.SetBool(e_lookaround, false);
            if (walk)
            {
                walk = false;
                anim.SetBool(e_walk, true);
            }
            if (is_hit)
            {
                is_hit = false;
                frontdead = false;
                anim.SetBool(e_hit, true);
            }
            if (hitcart)
            {
                hitcart = false;
                if (frontdead)
                {
                    frontdead = false;
                    if (transform.localScale.x > 0)
                    {
                        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                    }

                }
                else
                {
                    if (transform.localScale.x < 0)
                    {
                        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                    }
                }
                anim.SetBool(e_hitcart, true);
            }
            if (is_died)
            {
                hitnext = false;
                if (frontdead)
                {
                    frontdead = false;
                    if (transform.localScale.x > 0)
                    {
                        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                    }

                }
                else
                {
                    if (transform.localScale.x < 0)
                    {
                        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                    }
                }
                anim.SetBool(e_walk, false);
                anim.SetBool(e_died, true);
            }
            if (stop)
            {
                stop = false;
                anim.SetBool(e_stop, false);
            }

        }

    }

    /// <summary>
    /// Set in Start from the child hierarchy; horse is always the first child.
    /// </summary>
    public Transform backCart;
    public Transform horse;
    float horseDistance;
    float cartDistance;

    public bool reverse;


    /// <summary>
    /// animSpeed is written in Start and in the walk state. walkspeed is the speed that TypeFifteen
    /// pushes into ElephantController.
    /// </summary>
    public float animSpeed;
    public float walkspeed;

    /// <summary>
    /// Set by ElephantController together with a cart hit. It is consumed in the Hit state and
    /// cleared whenever death is handled.
    /// </summary>
    public bool hitnext;

}
