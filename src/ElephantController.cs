/*
 * Moves one elephant along the shared ElephantGenerator waypoint list and pauses it when it is
 * hit. Other components raise hit flags. Update consumes the first matching case, clears
 * startAgain to halt walking, asks ElephantAnimation for the reaction and starts WaitaSec. After
 * waitTime, WaitaSec sets startAgain and the animation's walk flag, so movement resumes. Reaching
 * the last waypoint or dying updates ElephantGenerator counters and destroys the object, and
 * hit_soldier triggers guard attacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ElephantController : MonoBehaviour
{

    /// <summary>
    /// Copied from ElephantGenerator in Start; once wayPointCount reaches it, the elephant's run
    /// ends.
    /// </summary>
    public int totalWayPoints;
    Vector3 direction;
    Quaternion rotaction;
    public float distance;
    /// <summary>
    /// Index of the waypoint being walked to. ElephantAnimation also reads it to hold back the
    /// walking sound until the first waypoint is passed.
    /// </summary>
    public int wayPointCount;
    public int maxSolidersInTheScene;
    public Vector3 vecPos;
    public bool rotateBallista;
    int counter;
    /// <summary>
    /// Stays 0 unless the game type is TypeEleven or TypeFifteen, so for other types the
    /// wave-banner distance check in Update never passes.
    /// </summary>
    float popUpDistance;
    bool OnSoldierHit;
    public bool hitcart;
    ArrowOnScreen showArrow;
    ArrowOnScreen arrow1, arrow2;
    public Vector3 next_waypoint;

    /// <summary>
    /// Movement gate: false while a hit reaction or game over holds the elephant, and set true
    /// again by WaitaSec.
    /// </summary>
    public bool startAgain;
    /// <summary>
    /// The delay that WaitaSec reads when it is started.
    /// </summary>
    public float waitTime;
    public bool hitHorse;
    public bool forOnce;
    public bool once;
    public bool hitSoldier;
    public ElephantAnimation elephantAnimController;
    public float walkSpeed;
    public bool elephantDied;
    public bool cartDead;
    public bool hit_elephant;
    public bool t15elephantHit;
    public bool stopElephantNearby;
    public bool hitSecondSoldier;
    public bool canFire;
    /// <summary>
    /// Static, so all elephants share it; each TypeFifteen elephant's Start resets it to 0.
    /// </summary>
    public static int barrelDestroyed;
    int number_of_barrels;
    public int horseId, waveId;


    /// <summary>
    /// Initialises the run flags and picks the pointer and banner distance by game type. A
    /// walkSpeed of 1.8 is the default, and in TypeFifteen ElephantAnimation overwrites it while
    /// walking. In TypeFifteen the pointer is on the first child of the fourth child.
    /// </summary>
    void Start()
    {
        elephantAnimController = GetComponent<ElephantAnimation>();
        totalWayPoints = ElephantGenerator.totalNumberOfWayPoints;

        elephant_num = 0;
        once = true;
        hit_soldier = false;
        startAgain = true;
        t15elephantHit = false;
        stopElephantNearby = false;
        walkSpeed = 1.8f;
        if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEleven)
        {
            showArrow = GetComponent<ArrowOnScreen>();
            popUpDistance = 24f;
        }
        if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeFifteen)
        {
            arrow1 = transform.GetChild(3).GetChild(0).GetComponent<ArrowOnScreen>();
            popUpDistance = 15f;
            number_of_barrels = 2;
            barrelDestroyed = 0;
            destroyed = false;
            fireDuration = 2f;
        }
    }
    bool destroyed = false;
    // Update is called once per frame
    void Update()
    {
        // Clearing startAgain stops movement, and in this component only WaitaSec sets it back.
        if (GameOverScript.gameOver)
        {
            startAgain = false;
        }

        // Starts a duckCheckWait on each frame that HUD.duckCheck is true; each one checks the
        // flag again after its wait.
        if (HUD.duckCheck)
        {
            Debug.Log("DuckChceckckckck");
           StartCoroutine("duckCheckWait");
        }

        // hit_soldier only counts while canFire holds, that is, between the first and the
        // second-to-last waypoint.
        if (!canFire)
        {
            hit_soldier = false;
        }
        // Death is handled before any hit and ends this frame's work. TypeEleven freezes the
        // elephant, and waitDead destroys it 3 seconds later. TypeFifteen only hides the pointer
        // and marks destroyed, so the elephant keeps walking on later frames.
        if (elephantDied)
        {
            elephantDied = false;
            StartCoroutine("showHealthbar");
            if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEleven)
            {
                StopAllCoroutines();
                hitcart = false;
                hitHorse = false;
                startAgain = false;
                showArrow.show_pointer = false;
                elephantAnimController.is_died = true;
                ElephantGenerator.totalKilledKnightsInTheScene++;
                ScoreSinglePlayer.ExperienceCalculate(ScoreSinglePlayer.ExperienceFactor.DestroyBallista);
                StartCoroutine("waitDead");
            }
            if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeFifteen)
            {
                arrow1.show_pointer = false;
                destroyed = true;
                ElephantGenerator.totalKilledKnightsInTheScene++;
                ScoreSinglePlayer.ExperienceCalculate(ScoreSinglePlayer.ExperienceFactor.DestroyBarrel);
            }
            return;
        }
        // Orders every guard to attack and returns. waitTime is set here (5 s if already paused,
        // 10 s otherwise), but only a later WaitaSec reads it.
        if (hit_soldier && canFire)
        {
            if (!startAgain)
            {
                waitTime = 5f;
            }
            else
            {
                waitTime = 10f;
            }
            for (int i = 0; i < boatGuardAnim.Length; i++)
            {
                boatGuardAnim[i].soldier_attack = true;
            }
          
            hit_soldier = false;
            return;
        }
        // The hit cases are tried in order, and only the first match runs. A typical case stops
        // coroutines, shows the health bar and holds movement via WaitaSec for 1.2 s. It then
        // queues the matching reaction in ElephantAnimation and clears the flags it used.
        if (rotateBallista && hitcart)
        {
            elephantAnimController.walk = false;
            StopAllCoroutines();
            if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEleven)
            {
                showArrow.show_pointer = false;
            }
            hit_elephant = true;
            StartCoroutine("showHealthbar");
            forOnce = true;
            waitTime = 1.2f;
            startAgain = false;
            StartCoroutine("WaitaSec");
            elephantAnimController.hitcart = true;
            elephantAnimController.hitnext = true;
            elephantAnimController.keepLooking = true;
            rotateBallista = false;
            hitcart = false;
            return;
        }

        else if (rotateBallista)
        {
            StopAllCoroutines();
            elephantAnimController.walk = false;
            if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEleven)
            {
                showArrow.show_pointer = false;
            }
            hit_elephant = true;
            StartCoroutine("showHealthbar");
            forOnce = true;
            waitTime = 1.2f;
            startAgain = false;
            StartCoroutine("WaitaSec");
            elephantAnimController.hitcart = true;
            elephantAnimController.hitnext = true;
            elephantAnimController.keepLooking = true;
            rotateBallista = false;
            return;
        }

        else if (hitSoldier && rotateBallista)
        {
            if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEleven)
            {
                showArrow.show_pointer = false;
            }
            hit_elephant = true;
            StartCoroutine("showHealthbar");
            forOnce = true;
            waitTime = 1.2f;
            startAgain = false;
            StartCoroutine("WaitaSec");
            elephantAnimController.hitcart = true;
            elephantAnimController.hitnext = true;
            elephantAnimController.keepLooking = true;
            hitSoldier = false;
            rotateBallista = false;
            return;

        }
        else if (hitcart && hitSoldier)
        {
            StopAllCoroutines();
            if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEleven)
            {
                showArrow.show_pointer = false;
            }
            elephantAnimController.walk = false;
            hit_elephant = true;
            StartCoroutine("showHealthbar");
            forOnce = true;
            waitTime = 1.2f;
            startAgain = false;
            StartCoroutine("WaitaSec");
            elephantAnimController.hitcart = true;
            elephantAnimController.hitnext = true;
            elephantAnimController.keepLooking = true;
            hitcart = false;
            hitSoldier = false;
            return;
        }
        else if (hitHorse && hitSoldier)
        {
            // A horse plus soldier hit queues the horse reaction (is_hit) rather than the cart
            // one, and shows the health bar only for the Spear weapon.
            elephantAnimController.walk = false;

            StopAllCoroutines();
            if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Spear)
            {
                hit_elephant = true;
                StartCoroutine("showHealthbar");
            }
            forOnce = true;
            StopCoroutine("WaitaSec");
            waitTime = 1.2f;
            startAgain = false;
            StartCoroutine("WaitaSec");
            elephantAnimController.is_hit = true;
            elephantAnimController.keepLooking = true;

            hitHorse = false;
            hitSoldier = false;
            return;

        }
        else if (hitcart && hitHorse)
        {
            StopAllCoroutines();
            elephantAnimController.walk = false;
            if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEleven)
            {
                showArrow.show_pointer = false;
            }
            hit_elephant = true;
            StartCoroutine("showHealthbar");
            forOnce = true;
            waitTime = 1.2f;
            startAgain = false;
            StartCoroutine("WaitaSec");
            elephantAnimController.hitcart = true;
            elephantAnimController.hitnext = true;
            elephantAnimController.keepLooking = true;
            hitcart = false;
            hitHorse = false;
            return;
        }
        else if (hitcart)
        {
            // A cart-only hit does not return, so the end-of-path check below still runs this
            // frame while movement stays held.
            StopAllCoroutines();
            if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEleven)
            {
                showArrow.show_pointer = false;
            }
            elephantAnimController.walk = false;
            if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Catapult)
            {
                hit_elephant = true;
                StartCoroutine("showHealthbar");
            }
            forOnce = true;
            waitTime = 1.2f;
            startAgain = false;
            StartCoroutine("WaitaSec");
            elephantAnimController.hitcart = true;
            elephantAnimController.hitnext = true;
            elephantAnimController.keepLooking = true;
            hitcart = false;
        }
        else if (hitHorse)
        {
            // A horse hit while already paused only clears its flag, so it neither restarts nor
            // lengthens the current pause; otherwise the pause lasts 1.68 s.
            if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Spear)
            {
                hit_elephant = true;
                StartCoroutine("showHealthbar");
            }
            if (!startAgain)
            {
                hitHorse = false;
                return;
            }


            elephantAnimController.walk = false;
            StopAllCoroutines();
            forOnce = true;
            waitTime = 1.68f;
            startAgain = false;
            StartCoroutine("WaitaSec");
            elephantAnimController.is_hit = true;
            
            elephantAnimController.keepLooking = true;

            hitHorse = false;
        }

        // These markers are cleared once movement has resumed.
        if (startAgain && OnSoldierHit)
        {
            OnSoldierHit = false;
        }
        if (startAgain && forOnce)
        {
            forOnce = false;
        }

        // Checked on every frame, even while paused: when the count reaches the total, the
        // elephant is added to reachedEnd and destroyed.
        if (wayPointCount == totalWayPoints)
        {
            if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEleven)
            {
                showArrow.show_pointer = false;
            }
            if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeFifteen && !destroyed)
            {
                arrow1.show_pointer = false;
            }
            ElephantGenerator.reachedEnd++;
            Destroy(gameObject);
        }

        else if ((wayPointCount < totalWayPoints) && startAgain)
        {
            // The pointer appears only after the first waypoint is reached.
            if (wayPointCount > 0)
            {
                if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEleven)
                {
                    showArrow.show_pointer = true;
                }
                if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeFifteen && !destroyed)
                {
                    arrow1.show_pointer = true;
                }
            }
            // Example: with 6 waypoints, canFire is true for counts 1 to 4 and false at 0 and 5.
            if (wayPointCount > 0 && wayPointCount < totalWayPoints - 1)
            {
                canFire = true;
            }
            else
            {
                canFire = false;
            }
            // Aims at the current waypoint. Turning is skipped within 10 degrees; otherwise the
            // rotation eases toward the waypoint with a Slerp factor of deltaTime times 3.32.
            direction = ElephantGenerator.wayPointContainer[wayPointCount] - transform.position;

            rotaction = Quaternion.LookRotation(direction);

            distance = Vector3.Distance(transform.position, ElephantGenerator.wayPointContainer[0]);

            if (distance > 2f)
            {
                ElephantGenerator.showCrossHair = true;
            }
            if (Vector3.Angle(transform.forward, direction) > 10f)
            {
                transform.rotation = Quaternion.Slerp(transform.rotation, rotaction, Time.deltaTime * 3.32f);
            }
            // MoveTowards never overshoots, and a waypoint counts as reached within 5 units, so
            // the target changes before the elephant arrives exactly.
            transform.position = Vector3.MoveTowards(transform.position, ElephantGenerator.wayPointContainer[wayPointCount], walkSpeed * Time.deltaTime);

            if (Vector3.Distance(transform.position, ElephantGenerator.wayPointContainer[wayPointCount]) < 5f)
            {
                wayPointCount++;
                elephant_num++;
            }

            // The distance to the first waypoint, not the current one, triggers the wave banner.
            // once limits it to one time per elephant, and only horseId 1 shows it.
            if (Vector3.Distance(transform.position, ElephantGenerator.wayPointContainer[0]) < popUpDistance && once)
            {

                if (horseId == 1)
                {
                    ElephantGenerator.showWave.loadTex(waveId);
                    ElephantGenerator.showWave.show = true;
                    ElephantGenerator.showWave.once = false;
                }
                once = false;
            }
        }
    }

    /// <summary>
    /// Clears hit_elephant 2 seconds after it starts.
    /// </summary>
    IEnumerator showHealthbar()
    {
        yield return new WaitForSeconds(2f);
        hit_elephant = false;
        StopCoroutine("showHealthbar");
    }

    /// <summary>
    /// Ends a hit pause. After waitTime it sets startAgain so Update moves the elephant again,
    /// restores the TypeEleven pointer and sets the animation's walk flag so the idle states lead
    /// back to walking.
    /// </summary>
    IEnumerator WaitaSec()
    {
        yield return new WaitForSeconds(waitTime);
        startAgain = true;
        if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEleven)
        {
            showArrow.show_pointer = true;
        }
        elephantAnimController.walk = true;
        StopCoroutine("WaitaSec");
    }

    /// <summary>
    /// Destroys a TypeEleven elephant 3 seconds after its death is handled.
    /// </summary>
    IEnumerator waitDead()
    {
        yield return new WaitForSeconds(3f);
        Destroy(this.gameObject);
    }

    public float fireDuration;
    /// <summary>
    /// Waits one to two fireDuration periods (2 to 4 s with the TypeFifteen value of 2). If
    /// HUD.duckCheck is still set, it then sets every guard to idle.
    /// </summary>
    IEnumerator duckCheckWait()
    {
        yield return new WaitForSeconds(fireDuration * UnityEngine.Random.Range(1f, 2f));
        Debug.Log("<color=red>HAKUNANAMAMATA</color>");
        if (HUD.duckCheck)
        {
            for (int i = 0; i < boatGuardAnim.Length; i++)
            {
                boatGuardAnim[i].soldier_idle = true;
                            }
        }
        
        StopCoroutine("duckCheckWait");
    }

    /// <summary>
    /// Static, so all elephants share it; each Start resets it, and every waypoint reached
    /// increments it.
    /// </summary>
    private static int elephant_num;
    /// <summary>
    /// Both guard loops read its Length, so it must be assigned.
    /// </summary>
    public BoatT14EnemyAITiming[] boatGuardAnim;
    /// <summary>
    /// Acted on only while canFire is true, and cleared on every frame otherwise.
    /// </summary>
    public bool hit_soldier;
}
