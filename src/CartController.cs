/*
 * Moves one horse cart along the shared waypoint path in HorseCartGenerator and turns the hit
 * flags read and cleared here into stops, animation flags and, in the tutorial, reactions from two
 * escort soldiers. Start sets speed, wave distance and two random stop times from the game type
 * and level, and spawns soldiers only in the tutorial. Each Update then checks, in order, a
 * scheduled stop, death, a combined cart-and-horse hit, a horse hit, a cart hit and a soldier hit,
 * each returning early; the cart moves only when none applies. Stops end through the WaitaSec
 * coroutine, which is where this class sets startAgain back to true after a stop.
 */
using UnityEngine;
using System.Collections;

public class CartController : MonoBehaviour
{

    /// <summary>
    /// Copied from HorseCartGenerator in Start; once wayPointCount reaches it, Update destroys the
    /// cart.
    /// </summary>
    public int totalWayPoints;
    private Vector3 direction;
    private Quaternion rotaction;
    private HorseanimScript horseAnimController;
    /// <summary>
    /// Index of the waypoint being steered toward; it advances when the cart comes within 5 units
    /// of that waypoint.
    /// </summary>
    public int wayPointCount;
    /// <summary>
    /// Gate for movement in Update: while false the cart neither moves nor advances gametime, so
    /// stop times count only travelling time.
    /// </summary>
    public bool startAgain;
    /// <summary>
    /// WaitaSec reads this at its first step, which StartCoroutine runs at once, so each caller
    /// assigns it before starting the coroutine.
    /// </summary>
    public float waitTime;
    public float delay;
    public bool rotaing;
    public bool hitHorse;
    public bool hitRun;
    public bool hitCart;
    public bool hit_both;
    public bool hit_horse;
    public bool horseDied;

    /// <summary>
    /// Used as a distance, not a time: the wave banner appears once the cart is within this many
    /// units of the first waypoint.
    /// </summary>
    public float waveTime;

    public bool forOnce;
    public bool hitSoldier;
    private int checkCount;
    private bool OnSoldierHit;
    private bool checkFirstHit;

    public float walkSpeed;
    public float runSpeed;

    public bool cartDead;
    public int soldierNumber;
    public bool startNow;

    public bool once;
    private bool show;

    public GameObject[] soldierSpawnPosition;
    int[] soldierTypeContainer;
    public int maxSolidersInTheScene;
    /// <summary>
    /// Escort soldiers; only the tutorial fills this, so elsewhere every entry stays null and each
    /// soldier loop skips it.
    /// </summary>
    public GameObject[] soldier;
    public Vector3[] soldierSpawnPointsContainer;

    public Vector3 vecPos;
    public Transform redArrow;
    public Vector2 arrowPosition;
    public Texture arrowRed;

    //times that cart will stop on the road
    float factor1;
    float factor2;
    public float min1;
    public float mid1;
    public float mid2;
    public float max1;
    float min;
    float max;

    float starttime;
    float midtime;
    float endtime;

    Vector3 finalPoint;
    float delaytimer;

    public float gametime;
    public float gametimer;

    /// <summary>
    /// Whole seconds of travel at which the tutorial cart halts; each is set to 0 after use so the
    /// same stop does not fire again.
    /// </summary>
    public float stoptime1;
    public float stoptime2;
    bool stopcart;

    float stoptimer1;
    float stoptimer2;

    public float scalefactor;
    ArrowOnScreen showArrow;

    public bool isCreationTutPopUpDone;
    public float timedelay;

    float distance;
    private bool once_catapult_fired;
    int tutorialState;

    /////////////////////////////////////////////////////SOLDIER PROPERTY///////////////////////////////////////////////
    private void InstantiateSoldiers()
    {
        for (int i = 0; i < maxSolidersInTheScene; i++)
        {
            soldier[i] = Instantiate(Resources.Load("T12_T16/soldierT12L1"), soldierSpawnPointsContainer[i], Quaternion.identity) as GameObject;
        }
    }
    void Start()
    {

        // Game types other than these two keep the inspector value of waveTime.
        if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSixteen)
        {
            waveTime = 24;
        } else if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeTwelve) {
            waveTime = 12;
        }
        Player = GameObject.Find("hide idle2");
        playerAnim = Player.GetComponent<FirstAnimatorScript>();

        horseAnimController = GetComponent<HorseanimScript>();
        totalWayPoints = HorseCartGenerator.totalNumberOfWayPoints;
        once = true;
        // Taken from the last slot of the waypoint container, so that container must be non-empty
        // when Start runs.
        finalPoint = HorseCartGenerator.wayPointContainer[HorseCartGenerator.wayPointContainer.Length - 1];
        startAgain = true;
        triger = true;

        checkCount = 0;
        showArrow = this.GetComponent<ArrowOnScreen>();
        // Speed rises with level for levels 1 to 10; any other level or game type keeps the
        // walkSpeed set in the inspector.
        if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSixteen)
        {
			if(PlayGameType.singlePlayGameTypeLevel == 1)
			{
           		 walkSpeed = 3f;
			}
			else if(PlayGameType.singlePlayGameTypeLevel == 2)
			{
				walkSpeed = 3.02f;
			}
			else if(PlayGameType.singlePlayGameTypeLevel ==3)
			{
				walkSpeed = 3.04f;
			}
			else if(PlayGameType.singlePlayGameTypeLevel ==4)
			{
				walkSpeed = 3.06f;
			}
			else if(PlayGameType.singlePlayGameTypeLevel ==5)
			{
				walkSpeed = 3.08f;
			}
			else if(PlayGameType.singlePlayGameTypeLevel ==6)
			{
				walkSpeed = 3.1f;
			}
			else if(PlayGameType.singlePlayGameTypeLevel ==7)
			{
				walkSpeed = 3.12f;
			}
			else if(PlayGameType.singlePlayGameTypeLevel ==8)
			{
				walkSpeed = 3.14f;
			}
			else if(PlayGameType.singlePlayGameTypeLevel ==9)
			{
				walkSpeed = 3.15f;
			}
			else if(PlayGameType.singlePlayGameTypeLevel ==10)
			{
				walkSpeed = 3.16f;
			}



        } 
		else if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeTwelve) 
		{

			if(PlayGameType.singlePlayGameTypeLevel == 1)
			{
				walkSpeed = 1.6f;
			}
			else if(PlayGameType.singlePlayGameTypeLevel ==2)
			{
				walkSpeed = 1.72f;
			}
			else if(PlayGameType.singlePlayGameTypeLevel ==3)
			{
				walkSpeed = 1.78f;
			}
			else if(PlayGameType.singlePlayGameTypeLevel ==4)
			{
				walkSpeed = 1.84f;
			}
			else if(PlayGameType.singlePlayGameTypeLevel ==5)
			{
			    walkSpeed = 1.9f;
			}
			else if(PlayGameType.singlePlayGameTypeLevel ==6)
			{
				walkSpeed = 1.96f;
			}
			else if(PlayGameType.singlePlayGameTypeLevel ==7)
			{
				walkSpeed = 2.02f;
			}
			else if(PlayGameType.singlePlayGameTypeLevel ==8)
			{
				walkSpeed = 2.08f;
			}
			else if(PlayGameType.singlePlayGameTypeLevel ==9)
			{
				walkSpeed = 2.14f;
			}
			else if(PlayGameType.singlePlayGameTypeLevel ==10)
			{
				walkSpeed = 2.2f;
		
			}





		}
		

        show = true;
        min = 0.9f;
        max = 1f;
        min1 = 15;
        mid1 = 17;
        mid2 = 23;
        max1 = 25;
		
        // Float Random.Range returns a value from 15 to 17, which rounds to 15, 16 or 17; the
        // second stop likewise lands on 23, 24 or 25.
        stoptimer1 = Random.Range(min1, mid1);
        stoptime1 = Mathf.RoundToInt(stoptimer1);

        stoptimer2 = Random.Range(mid2, max1);
        stoptime2 = Mathf.RoundToInt(stoptimer2);
        maxSolidersInTheScene = 2;

        // A screen wider than 1024 or taller than 768 pixels, in either dimension, doubles the
        // scale factor.
        if (Screen.width > 1024 || Screen.height > 768)
        {
            scalefactor = 2;
        } else {
            scalefactor = 1;
        }


        soldier = new GameObject[maxSolidersInTheScene];
        soldierSpawnPointsContainer = new Vector3[maxSolidersInTheScene];
        soldierTypeContainer = new int[maxSolidersInTheScene];

        // The two soldiers stand 6 units to either side along x of the first child of the spawn
        // point object.
        soldierSpawnPointsContainer[0] = GameObject.Find("spawnpoints_HorseCart").transform.GetChild(0).position - new Vector3(6, 0, 0);
        soldierSpawnPointsContainer[1] = GameObject.Find("spawnpoints_HorseCart").transform.GetChild(0).position + new Vector3(6, 0, 0);
        if (GlobalScript.isTutorial)
        {
            tutorialState = 0;
        } else {
            tutorialState = 1;
        }
        for (int i = 0; i < maxSolidersInTheScene; i++)
        {
            // The int overload excludes its upper bound, so each type is 11 to 17; CeilToInt
            // leaves a whole number unchanged.
            soldierTypeContainer[i] = Mathf.CeilToInt(Random.Range(11, 18));

        }

        if (GlobalScript.isTutorial)
        {
            InstantiateSoldiers();
        }
    }
    // Update is called once per frame
    void Update()
    {
        Debug.Log("<color=red>duckstate</color>"+ShooterGameCamera.duck_state);
        if (FirstAnimatorScript.Game_Pause == true) {
            return;
        }
        // Rounding makes a stop match over a window of about one second: with stoptime1 at 16,
        // frames where gametime is from 15.5 up to about 16.5 qualify, and zeroing stoptime1 lets
        // only the first of them count.
        gametimer = Mathf.RoundToInt(gametime);
        if (gametimer == stoptime1 || gametimer == stoptime2)
        {
            // Only a tutorial cart halts on schedule; outside the tutorial the stop times are
            // ignored.
            if (GlobalScript.isTutorial)
            {
                if (!(hitSoldier && horseDied && hitCart && hitHorse && hitCart && hitHorse && hitHorse &&
                    hitSoldier))
                {
                    Debug.Log("cart is stop*******");
                    horseAnimController.walk = false;
                    showArrow.show_pointer = true;
                    startAgain = false;
                    checkFirstHit = true;
                    forOnce = true;
                    IEnumerator coroutine = WaitaSec();
                    StopCoroutine(coroutine);
                    waitTime = 5;
                    // After 5 seconds WaitaSec shows the pointer again, but its resume branch
                    // needs isTutorial to be false, so a tutorial cart stays halted here.
                    StartCoroutine(coroutine);
                    horseAnimController.stop = true;
                    MakeThemStop();
                    if (gametimer == stoptime1)
                    {
                        stoptime1 = 0;
                    }
                    else {
                        stoptime2 = 0;
                    }


                    if ((TutorialSteps.instance != null) && (GlobalScript.isTutorial) && (!isCreationTutPopUpDone))
                    {
                        isCreationTutPopUpDone = true;
                    }

                    return;
                }
            }

        }


        // Death handling runs once, because horseDied is cleared at the end; StopAllCoroutines
        // cancels any pending WaitaSec so the dead cart cannot restart, and the early return skips
        // hit handling this frame.
        if (horseDied)
        {
            if (GlobalScript.isTutorial)
            {
                if (!once_catapult_fired)
                {
                    if (TutorialSteps.instance != null)
                    {
                        TutorialSteps.instance.removePopup();
                        once_catapult_fired = true;
                    }
                }
            }
            StopAllCoroutines();
            forOnce = false;
            hitCart = false;
            hitHorse = false;
            showArrow.show_pointer = false;
            startAgain = false;
            horseAnimController.walk = false;
            horseAnimController.selfRun = false;
            horseAnimController.is_died = true;

            if (GlobalScript.isTutorial == true)
            {
                MakeSoldierRun();
            }



            startAgain = false;

            ScoreSinglePlayer.ExperienceCalculate(ScoreSinglePlayer.ExperienceFactor.DestroyCart);
            HorseCartGenerator.totalKilledKnightsInTheScene++;

            // Outside the tutorial waitDead destroys the cart after 1.5 seconds; in the tutorial
            // the object stays in the scene.
            if (!GlobalScript.isTutorial) {
                StartCoroutine("waitDead");
            }
            horseDied = false;

            return;
        }


        // Polls each soldier for self_hit until one is found; if several are flagged in the same
        // frame, the highest index ends up in soldierNumber.
        if (GlobalScript.isTutorial == true)
        {
            if (!hitSoldier)
            {
                for (int i = 0; i < soldier.Length; i++)
                {
                    if (soldier[i] == null)
                    {
                        continue;
                    }

                    if (soldier[i].GetComponent<HorseCartSoldierAITiming>().self_hit == true)
                    {
                        hitSoldier = true;
                        soldierNumber = i;
                    };
                };
            }
        }

        // Branches are tried in priority order, so a frame with both flags set takes this branch
        // and never the single-hit ones; each branch clears the flags it consumed so a hit is
        // handled once.
        if (hitCart == true && hitHorse == true)
        {
            firstCount++;
            if (GlobalScript.isTutorial)
            {
                if (!once_catapult_fired)
                {
                    if (TutorialSteps.instance != null)
                    {
                        TutorialSteps.instance.removePopup();
                        once_catapult_fired = true;
                    }
                }
            }
            hit_horse = true;
            StartCoroutine("showHealthbar");
            horseAnimController.walk = false;
            startAgain = false;
            checkFirstHit = true;
            forOnce = true;

            IEnumerator coroutine = WaitaSec();
            StopCoroutine(coroutine);
            // Pause lengths before WaitaSec may resume: 2.2 or 1.8 seconds for a combined hit, 2
            // or 1.6 for a horse hit, and for a cart hit the same as combined, or 0.5 in the
            // tutorial.
            if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSixteen)
            {
                waitTime = 2.2f;
            } else if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeTwelve) {
                waitTime = 1.8f;
            }
            StartCoroutine(coroutine);

            if (GlobalScript.isTutorial == true)
            {

                // canFire is true only between the first and last waypoints, so soldiers near
                // either end look instead of attacking.
                if (canFire)
                {
                    MakeThemHit();
                }
                else {
                    MakeThemLook();
                }
            }
            hitCart = false;
            hitHorse = false;
            horseAnimController.is_hitcart = true;
            horseAnimController.selfRun = false;
            if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Spear)
            {
                runHorse();
            }
			if(GlobalScript.isTutorial  == true)
			{
				horseAnimController.idle = true;
			}
           
            return;
        } else if (hitHorse == true) {
            firstCount++;
            if (GlobalScript.isTutorial)
            {
                if (!once_catapult_fired)
                {
                    if (TutorialSteps.instance != null)
                    {
                        TutorialSteps.instance.removePopup();
                        once_catapult_fired = true;
                    }
                }
            }
            if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Spear)
            {
                hit_horse = true;
                StartCoroutine("showHealthbar");
            }

            horseAnimController.walk = false;
            startAgain = false;
            checkFirstHit = true;
            forOnce = true;

            IEnumerator coroutine = WaitaSec();
            StopCoroutine(coroutine);
            if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSixteen)
            {
                waitTime = 2;
            } else if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeTwelve) {
                waitTime = 1.6f;
            }
            StartCoroutine(coroutine);

            hitHorse = false;
            horseAnimController.is_hithorse = true;
            horseAnimController.selfRun = false;

            if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Spear)
            {
                runHorse();
            }

            if (GlobalScript.isTutorial == true)
            {
                horseAnimController.hitstop = true;
            }


            if (GlobalScript.isTutorial == true)
            {
                if (canFire)
                {
                    MakeThemHit();
                }
                else {
                    MakeThemLook();
                }
            }
            return;
        }
        else if (hitCart == true) {
            firstCount++;
            if (GlobalScript.isTutorial)
            {
                if (!once_catapult_fired)
                {
                    if (TutorialSteps.instance != null)
                    {
                        TutorialSteps.instance.removePopup();
                        once_catapult_fired = true;
                    }
                }
            }

            showArrow.show_pointer = false;
            // With the catapult a cart hit alone raises the health bar; with the spear only a
            // horse hit does.
            if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Catapult)
            {
                hit_horse = true;
                StartCoroutine("showHealthbar");
            }

            horseAnimController.walk = false;
            startAgain = false;
            checkFirstHit = true;
            forOnce = true;

            IEnumerator coroutine = WaitaSec();
            StopCoroutine(coroutine);
            
				if (GlobalScript.isTutorial == true)
				{
					waitTime = 0.5f;
				}
				else if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSixteen)
				{
					waitTime = 2.2f;
				} 
				else if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeTwelve)
				{
					waitTime = 1.8f;
				}
			
				StartCoroutine(coroutine);

            if (GlobalScript.isTutorial == true)
            {
                if (canFire)
                {

                   

                    MakeThemHit();
                }
                else {
                    MakeThemLook();
                }
            }
            hitCart = false;
            horseAnimController.is_hitcart = true;
            horseAnimController.selfRun = false;
            if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Spear)
            {
                runHorse();
            }
			if(GlobalScript.isTutorial  == true)
			{
				horseAnimController.idle = true;
			}

            return;
        }

        else if (hitSoldier && canFire && GlobalScript.isTutorial == true)
        {
			horseAnimController.walk = false;

            OnSoldierHit = true;

            if (GlobalScript.isTutorial == true)
            {
                startAgain = false;
            }

            if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Catapult)
            {

                IEnumerator coroutine = WaitaSec();
                StopCoroutine(coroutine);
                if (GlobalScript.isTutorial == true)
                {
                    waitTime = 0.5f;
                }
                else {
                    waitTime = 13;
                }
                StartCoroutine(coroutine);
            }

            hitSoldier = false;
            MakeThemHit();
            horseAnimController.stop = true;
			horseAnimController.idle = true;
			return;
        }

        // Once WaitaSec has resumed movement, the per-stop flags are cleared so the next stop
        // starts fresh.
        if (startAgain && OnSoldierHit) {
            OnSoldierHit = false;
        }
        if (startAgain && forOnce)
        {
            forOnce = false;
        }

        // Reaching the last index counts the cart as arrived in HorseCartGenerator and removes it.
        if (wayPointCount == totalWayPoints)
        {
            showArrow.show_pointer = false;
            HorseCartGenerator.reachedEnd++;
            Destroy(this.gameObject);
        } else if (wayPointCount < totalWayPoints && startAgain) {
            gametime += Time.deltaTime;
            // Example: with 5 waypoints, canFire is true for indices 1, 2 and 3 and false for 0
            // and 4.
            if (wayPointCount > 0 && wayPointCount < totalWayPoints - 1)
            {
                canFire = true;
            } else {
                canFire = false;
            }
            if (wayPointCount > 0)
            {
                showArrow.show_pointer = true;
            }
            direction = (HorseCartGenerator.wayPointContainer[wayPointCount] - transform.position);
            rotaction = Quaternion.LookRotation(direction);

            distance = Vector3.Distance(transform.position, HorseCartGenerator.wayPointContainer[0]);

            // The crosshair is turned on once the cart is more than 2.4 units from its first
            // waypoint; it is never turned off here.
            if (distance > 2.4) {
                HorseCartGenerator.showCrossHair = true;
            }

            // Turning is skipped within 10 degrees of the target direction; outside that, Slerp
            // closes a fraction of the gap each frame, scaled by frame time.
            if (Vector3.Angle(transform.forward, direction) > 10)
            {
                rotaing = true;

                transform.rotation = Quaternion.Slerp(transform.rotation, rotaction, Time.deltaTime * 3.320f);
            }
            rotaing = false;

            transform.position = Vector3.MoveTowards(transform.position, HorseCartGenerator.wayPointContainer[wayPointCount], walkSpeed * Time.deltaTime);
            // MoveTowards never overshoots, and the 5-unit radius lets the cart switch to the next
            // waypoint before it reaches the current one.
            if (Vector3.Distance(transform.position, HorseCartGenerator.wayPointContainer[wayPointCount]) < 5) {

                wayPointCount++;
            }
            // The once flag limits this to the first frame inside waveTime; only the cart with
            // horseId 1 loads and shows the wave banner, but every cart clears once.
            if (Vector3.Distance(transform.position, HorseCartGenerator.wayPointContainer[0]) < waveTime && once) {
                if (horseId == 1)
                {
                    HorseCartGenerator.showWave.loadTex(waveId);
                    HorseCartGenerator.showWave.show = true;
                    HorseCartGenerator.showWave.once = false;
                }
                once = false; ;
            }
        }
    }
    // all soldier stop to walk-------- --------------------------------------------------------------------
    private void MakeThemLook()
    {

        for (int i = 0; i < maxSolidersInTheScene; i++)
        {
            if (soldier[i] == null)
            {
                continue;
            }
            soldier[i].GetComponent<HorseCartSoldierAITiming>().look = true;
            soldier[i].GetComponent<HorseCartSoldierWalk>().soldierStop = true;
        }

    }
    /// <summary>
    /// Soldier 0 gets look and the others get look1, then all attack and stop walking.
    /// </summary>
    private void MakeThemHit()
    {

        for (int i = 0; i < maxSolidersInTheScene; i++)
        {
            if (soldier[i] == null)
            {
                continue;
            }
            if (i == 0)
            {
                soldier[i].GetComponent<HorseCartSoldierAITiming>().look = true;
            }
            else {
                soldier[i].GetComponent<HorseCartSoldierAITiming>().look1 = true;
            }
            soldier[i].GetComponent<HorseCartSoldierAITiming>().soldier_attack = true;
            soldier[i].GetComponent<HorseCartSoldierWalk>().soldierStop = true;
        }
    }

    /// <summary>
    /// Undoes the stop flags so soldiers walk again once the cart resumes.
    /// </summary>
    private void MakeThemIdle()
    {
        for (int i = 0; i < maxSolidersInTheScene; i++)
        {
            if (soldier[i] == null)
            {
                continue;
            }
            soldier[i].GetComponent<HorseCartSoldierAITiming>().walk = true;
            soldier[i].GetComponent<HorseCartSoldierWalk>().soldierStop = false;
        }
    }

    // make the soldier run...................................................................>
    private void MakeSoldierRun()
    {
        for (int i = 0; i < maxSolidersInTheScene; i++)
        {

            if (soldier[i] == null)
            {
                continue;
            }

            soldier[i].GetComponent<HorseCartSoldierAITiming>().is_hit = false;
            soldier[i].GetComponent<HorseCartSoldierAITiming>().is_died = true;



            if (GlobalScript.isTutorial == true)
            {

                if (i == 0)
                {

                    soldier[i].GetComponent<HorseCartSoldierWalk>().lastwalk = true;

                }
                else {
                    soldier[i].GetComponent<HorseCartSoldierWalk>().lastSoldier = true;
                }

            }
            else {

                soldier[i].GetComponent<HorseCartSoldierWalk>().lastSoldier = true;

            }

        }

    }

    /// <summary>
    /// Used by scheduled stops: soldier 0 points and the others look, and all stop walking.
    /// </summary>
    private void MakeThemStop()
    {
        for (int i = 0; i < maxSolidersInTheScene; i++)
        {

            if (soldier[i] == null)
            { continue; }


            if (i == 0)
            {
                soldier[i].GetComponent<HorseCartSoldierAITiming>().point = true;
            }
            else {
                soldier[i].GetComponent<HorseCartSoldierAITiming>().look = true;
            }
            soldier[i].GetComponent<HorseCartSoldierWalk>().soldierStop = true;
            soldier[i].GetComponent<HorseCartSoldierAITiming>().walk = false;

        }
    }

    /// <summary>
    /// Keeps hit_horse true for one second, long enough for the health bar to show, then clears it.
    /// </summary>
    IEnumerator showHealthbar()
    {
        yield return new WaitForSeconds(1);
        hit_horse = false;
        StopCoroutine("showHealthbar");
    }

    /// <summary>
    /// Sets the run animation flag on the horse and clears hitRun.
    /// </summary>
    void runHorse()
    {
		horseAnimController.run = true;
		hitRun = false;
			
			
    }
    /// <summary>
    /// Movement resumes only outside the tutorial and after the IsStartingTut preference is false;
    /// GetBool defaults to true, so a missing key keeps the cart stopped.
    /// </summary>
    IEnumerator WaitaSec()
    {
        yield return new WaitForSeconds(waitTime);

        showArrow.show_pointer = true;
        if ((!AppPrefsNew.GetBool("IsStartingTut", true)) && (!GlobalScript.isTutorial))
        {
            startAgain = true;
            if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeTwelve)
            {
                horseAnimController.walk = true;
            }
            if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Catapult)
            {
                MakeThemIdle();
            }
            else if ((PlayGameType.singlePlayWeapon == SinglePlayWeapon.Spear) && (!OnSoldierHit))
            {
                MakeThemIdle();
            }
            StopCoroutine("WaitaSec");
        }
    }

    public bool canFire;
    bool triger;

    GameObject Player;
    FirstAnimatorScript playerAnim;
    public int firstCount;
    public int horseId;
    public int waveId;
    /// <summary>
    /// Delays removal by 1.5 seconds after death, outside the tutorial only.
    /// </summary>
    IEnumerator waitDead()
    {
        yield return new WaitForSeconds(1.5f);
        Destroy(this.gameObject);

    }


    public int env = 1;
    public float factor = .5f;
}
