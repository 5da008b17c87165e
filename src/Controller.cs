/*
 * Runs one horse-and-knight enemy group: it spawns the group's soldiers, walks the horse along its
 * lane's waypoints, reacts to hits and forced stops, and in game types six and seven swaps
 * materials for a timed divine view. Awake creates the inactive soldiers from the generator's
 * data. Start reads lane positions, picks stop times and speed, and caches the renderers it will
 * recolour. Each Update runs the material swap, then wave signalling, hit and stop handling, and
 * last either waypoint movement or end-of-path cleanup. Coroutines pause the group for waitTime
 * and then set startAgain so movement resumes; much of the state is shared through static fields
 * on KnightHorseGenerator, HUD, GameOverScript and this class.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Needs an EnemyTriggering and a VkHorseAnimController on the same object, and horseMan must carry
/// an Animator and a KnightAnimController, because Start fetches all of them without null checks.
/// </summary>
public class Controller : MonoBehaviour
{

    /// <summary>
    /// Copied from the generator in Start; the path is finished when wayPointCount reaches
    /// totalWayPoints - 1.
    /// </summary>
    public int totalWayPoints;

    Vector3 direction;
    /// <summary>
    /// Target rotation toward the next waypoint, rebuilt every moving frame.
    /// </summary>
    Quaternion rotaction;

    public Transform horseMan;
    Animator horseManAnim;
    VkHorseAnimController horseAnimController;
    public KnightAnimController knightAnimController;

    /// <summary>
    /// Index of the last waypoint reached; the horse always heads for wayPointCount + 1 in its
    /// lane.
    /// </summary>
    public int wayPointCount;
    public int heartshots;

    /// <summary>
    /// While false, Update skips movement, so the group stands still; WaitaSec and WaitaSecNew set
    /// it back to true when their wait ends.
    /// </summary>
    public bool startAgain;
    /// <summary>
    /// Read by each pause coroutine when it builds its WaitForSeconds, so callers must set it
    /// before StartCoroutine; a later change does not alter a wait already started.
    /// </summary>
    public float waitTime;
    public bool rotaing;
    public bool hitHorse;
    public bool forOnce;
	/// <summary>
	/// Static, so one soldier hit is seen by every Controller in the scene, and each instance's
	/// Update reacts to it until one clears it.
	/// </summary>
	public static bool hitSoldier;
    public float hitWait = 0.3f;
    int checkCount;
    bool OnSoldierHit;
    public bool checkFirstHit = false;
    public float walkSpeed;
    /// <summary>
    /// Seconds spent moving along the path, counted only on frames where the horse actually walks.
    /// </summary>
    public float journeyTime;

    /// <summary>
    /// Stop moments in whole seconds of journeyTime; a stop that has been used is pushed to 200 so
    /// it cannot fire again.
    /// </summary>
    public int firstStopTime;
    public int secondStopTime;
    /// <summary>
    /// journeyTime rounded to whole seconds, compared with secondStopTime when a forced stop
    /// happens.
    /// </summary>
    public int stopTime;
    public bool knightdead_cs;
    /// <summary>
    /// Lane index derived from group_id % 3, so groups 0, 3, 6 share lane 0, and so on.
    /// </summary>
    public int lane_id;
    public int group_id;

    public bool trotFlag;
    public bool longRangeFlag;
    public bool dont_run;
    public bool trigOver;
    public bool stopBehind;
    public bool aHit;

    private GameObject soldierSpawnPoints;
    private int[] soldierTypeContainer;
    public int maxSolidersInTheScene;
    /// <summary>
    /// Static count set in Start to the generator's enemy count; it bounds the soldier loops of the
    /// divine view.
    /// </summary>
    public static int soldiersInScene;
    public GameObject[] soldier;
    public Vector3[] soldierSpawnPointsContainer;

    Transform divineAim;
    SkinnedMeshRenderer horseDivine;
    SkinnedMeshRenderer knightAimDivine;
    SkinnedMeshRenderer knightDivine;
    SkinnedMeshRenderer horseReinsRenderer;
    SkinnedMeshRenderer horseStirrupsRenderer;
    SkinnedMeshRenderer[] soldierBodyRenderer;
    SkinnedMeshRenderer[] soldierBowHandRenderer;
    MeshRenderer horseSaddleRenderer;
    MeshRenderer spearRenderer;
    MeshRenderer knightDivineHeart;
    MeshRenderer[] soldierQuiverRenderer;
    MeshRenderer[] soldierArrowsRenderer0;
    MeshRenderer[] soldierArrowsRenderer1;
    MeshRenderer[] soldierArrowRenderer;
    Transform tobeHeart;
    Transform tobeLung;
    Transform knightInScene;
    Transform horseReins;
    Transform horseStirrups;
    Transform horseSaddle;
    Transform spear;
    Transform toDeactivate;
    /// <summary>
    /// The divine view reads indexes 0 to 5 of this array, so the assigned set must hold at least
    /// six materials.
    /// </summary>
    public Material[] heartAim = new Material[3];
    /// <summary>
    /// Static flag that ends the divine view; when it is true, Update restores the normal
    /// materials.
    /// </summary>
    public static bool finishDivine;
    bool divineVision;
    Camera divineCam_1;
    bool matsStored;
    bool once;
    public int env = 1;
    bool forOnceOnly;
    /// <summary>
    /// Seconds the divine view may stay on while zoomed; 10 by default, 30 on level 6.
    /// </summary>
    float divineTime = 10f;

    /// <summary>
    /// Time already spent in the zoomed divine view, compared with divineTime.
    /// </summary>
    float fixedtime;

    Transform[] soldierBody;
    Transform[] soldierBowHand;
    Transform[] soldierBoneBow;
    Transform[] soldierQuiver;
    Transform[] soldierArrow;
    Transform[][] soldierArrows;

    [SerializeField]
    SkinnedMeshRenderer[] soldierSkin;
    [SerializeField]
    MeshRenderer[] soldierParts;

    LinkedList<Material[]> aa;
    Material[] m;

    /// <summary>
    /// Original materials per renderer, so each renderer can get back exactly what it had; entries
    /// are only added once, so a later swap never overwrites the originals with the heartAim ones.
    /// </summary>
    Dictionary<Renderer, Material[]> savedSkinMaterials = new Dictionary<Renderer, Material[]>();
    Dictionary<Renderer, Material[]> savedPartMaterials = new Dictionary<Renderer, Material[]>();
    KnightHorseGenerator KHGenerator;
    EnemyTriggering enemyTriggering;

    public bool elephantStopWithoutTriggering;

    /// <summary>
    /// Time counted only on restore frames after game over; past one second the object is
    /// destroyed.
    /// </summary>
    private float destroyTime = 0;

    public bool is_hit;
    public bool horsemanDead;
    public bool isShow;
    public float stoppingTime;
    public bool isWalking;

    /// <summary>
    /// Loads the soldier prefab from Resources at this lane's spawn point, tags it with this group
    /// and keeps it hidden until the generator activates it.
    /// </summary>
    void InstantiateSoldier(int i)
    {
        soldier[i] = Instantiate(Resources.Load("T5_T6/soldier19N"), KHGenerator.spawnPoints[lane_id], Quaternion.identity) as GameObject;
        soldier[i].gameObject.transform.GetComponent<KnightSoldierWalk>().group_id = group_id;
        soldier[i].gameObject.SetActive(false);
    }

    /// <summary>
    /// Uses the generator's static group counter as this group's id, so the id must already be set
    /// for this group when the object wakes.
    /// </summary>
    void Awake()
    {
        KHGenerator = GameObject.Find("KnightLevelController").GetComponent<KnightHorseGenerator>();
        // One slot per enemy; slots 0 and 1 are always filled, and slot 2 only when the generator
        // asks for three enemies.
        soldier = new GameObject[KHGenerator.no_of_enemies];
        group_id = KnightHorseGenerator.group;
        lane_id = group_id % 3;
        InstantiateSoldier(0);
        InstantiateSoldier(1);
        if (KHGenerator.no_of_enemies == 3)
        {
            InstantiateSoldier(2);
        }
    }






    /// <summary>
    /// Resets per-run state, picks random stop times, hands the lane's waypoints to EnemyTriggering
    /// and, in types six and seven, caches every renderer the divine view recolours.
    /// </summary>
    void Start()
    {
        // In types six and seven trigOver starts false and is set true only by TrigOverTrue after
        // a hit or pause; other types begin with it true.
        if (KnightHorseGenerator.T == 6 || KnightHorseGenerator.T == 7)
        {
            trigOver = false;
        }
        else
        {
            trigOver = true;
        }
        forOnceOnly = true;
        dont_run = false;
        isWalking = true;
        stoppingTime = 0;
        wayPointCount = 0;
        longRangeFlag = false;
        isShow = false;
        is_hit = false;
        horsemanDead = false;
        once = true;

        hitSoldier = false;
        finishDivine = false;
        journeyTime = 0;
        stopTime = 0;
        destroyTime = 0;
        trotFlag = false;
        if (GlobalScript.level == 6)
        {
            firstStopTime = 9;
            divineTime = 30f;
        }
        else
        {
            // A float between 9 and 15, rounded, gives the first stop second; level 6 fixes it at
            // 9 for its tutorial.
            firstStopTime = Mathf.RoundToInt(UnityEngine.Random.Range(9f, 15f));
        }


                  if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSix || PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSeven)
                  {
                         divineCam_1 = KHGenerator.divineCam;
                  }

        enemyTriggering = GetComponent<EnemyTriggering>();
        enemyTriggering.generatorPoint = KHGenerator.spawnPoints[lane_id];
        // Triggering starts at waypoint 3 and ends three waypoints before the end; for a 20-point
        // path that is indexes 3, 17 and 19 for the last point.
        enemyTriggering.triggeringInitialPoint = KnightHorseGenerator.wayPointContainer[lane_id][3];
        enemyTriggering.triggeringFinalPoint = KnightHorseGenerator.wayPointContainer[lane_id][KnightHorseGenerator.totalNumberOfWayPoints - 3];
        enemyTriggering.lastPoint = KnightHorseGenerator.wayPointContainer[lane_id][KnightHorseGenerator.totalNumberOfWayPoints - 1];
        elephantStopWithoutTriggering = false;
        // Second stop falls between 18 and 21 seconds of walking, always later than the first
        // stop's 9 to 15.
        secondStopTime = Mathf.RoundToInt(UnityEngine.Random.Range(18f, 21f));

        horseManAnim = horseMan.GetComponent<Animator>();
        knightAnimController = horseMan.GetComponent<KnightAnimController>();
        horseAnimController = GetComponent<VkHorseAnimController>();
        totalWayPoints = KnightHorseGenerator.totalNumberOfWayPoints;
        matsStored = false;
        startAgain = true;
        checkCount = 0;
        OnSoldierHit = false;
        checkFirstHit = false;
        // Speed grows slightly with level: level 1 gives 1.5, level 11 gives 1.5 + 0.0414 × 10 =
        // 1.914 units per second.
        walkSpeed = 1.5f + 0.0414f * (KnightHorseGenerator.L - 1);

        soldiersInScene = KHGenerator.no_of_enemies;
        soldierTypeContainer = new int[KHGenerator.no_of_enemies];
        for (int i = 0; i < KHGenerator.no_of_enemies; i++)
        {
            // Random.Range with ints excludes the maximum, so each entry is 11 to 17.
            soldierTypeContainer[i] = Mathf.CeilToInt(UnityEngine.Random.Range(11, 18));
        }
        for (int i = 0; i < KHGenerator.no_of_enemies; i++)
        {
             // Re-applies the group id, since group_id was set in Awake after the first soldiers
             // could read it.
             soldier[i].gameObject.transform.GetComponent<KnightSoldierWalk>().group_id = group_id ;
        }
        if (KnightHorseGenerator.T == 6 || KnightHorseGenerator.T == 7)
        {
            heartshots = 0;

            divineAim = transform.Find("horse");
            horseDivine = divineAim.GetComponent<SkinnedMeshRenderer>();
            // Type six keeps the lungs mesh as the recoloured organ and hides the heart machine;
            // type seven hides the lungs, so tobeLung and knightDivine stay null there.
            if (KnightHorseGenerator.T != 7)
            {
                tobeLung = transform.Find("horse_BIP/horse Pelvis/horse Spine/horse Spine1/knight01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/toBeHeart/lungs.2");
                toDeactivate = transform.Find("horse_BIP/horse Pelvis/horse Spine/horse Spine1/knight01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/toBeHeart/heart machine");
                toDeactivate.gameObject.SetActive(false);
            }
            else
            {
                toDeactivate = transform.Find("horse_BIP/horse Pelvis/horse Spine/horse Spine1/knight01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/toBeHeart/lungs.2");
                toDeactivate.gameObject.SetActive(false);
            }
            if (tobeLung != null)
            {
                knightDivine = tobeLung.GetComponent<SkinnedMeshRenderer>();
            }
            knightInScene = transform.Find("horse_BIP/horse Pelvis/horse Spine/horse Spine1/knight01/knight");
            knightAimDivine = knightInScene.GetComponent<SkinnedMeshRenderer>();
            horseReins = transform.Find("Horse_Reins");
            horseStirrups = transform.Find("Horse_Stirrups");
            horseSaddle = transform.Find("horse_BIP/horse Pelvis/horse Spine/horse Spine1/Horse_saddle");
            spear = transform.Find("horse_BIP/horse Pelvis/horse Spine/horse Spine1/knight01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/spear");
            horseReinsRenderer = horseReins.GetComponent<SkinnedMeshRenderer>();
            horseSaddleRenderer = horseSaddle.GetComponent<MeshRenderer>();
            horseStirrupsRenderer = horseStirrups.GetComponent<SkinnedMeshRenderer>();
            spearRenderer = spear.GetComponent<MeshRenderer>();
        }
        // Reuses toDeactivate for the whole toBeHeart node, which is hidden in every game type
        // when the divine mode is off.
        toDeactivate = transform.Find("horse_BIP/horse Pelvis/horse Spine/horse Spine1/knight01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/toBeHeart");
        if (!GlobalScript.withDivine)
        {
            toDeactivate.gameObject.SetActive(false);
        }

    }



    /// <summary>
    /// Order matters: the divine view runs first, then wave signalling, pause handling, forced
    /// stops, hits, and last movement or cleanup; the forced-stop branch returns early and skips
    /// everything after it.
    /// </summary>
    void Update()
    {

        if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSix || PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSeven)
        {
            // Firing ends the divine view and leaves zoom.
            if (HUD.fireenabled)
            {
                finishDivine = true;
                HUD.zoomenabled = false;
            }
            if (HUD.zoomenabled)
            {
                if (HUD.divineEnabled)
                {
                    GameObject zoomCamera = GameObject.Find("zoom/sniperzoom");
                    zoomCamera.gameObject.layer = 9;
                    if (divineCam_1 != null)
                    {
                        divineCam_1.depth = -1f;

                    }
                    // While zoomed with divine on, the view lasts until fixedtime reaches
                    // divineTime, e.g. 10 seconds, after which finishDivine ends it.
                    if (fixedtime < divineTime)
                    {
                        fixedtime = fixedtime + Time.deltaTime;
                        finishDivine = false;
                    }
                    else
                    {
                        finishDivine = true;
                    }
                }
                else
                {
                    finishDivine = true;
                }
            }
            else
            {
                // Leaving zoom hides the divine camera; divineCam_1 is only set in types six and
                // seven, which is the only case this block runs in.
                divineCam_1.gameObject.SetActive(false);
                finishDivine = true;
            }
            // Applies the divine materials every frame while divine is enabled; the restore block
            // below runs after it in the same frame, so once finishDivine is true the normal
            // materials win.
            if (Input.GetKeyUp("t") || HUD.divineEnabled)
            {
                HUD.divinePressed = false;
                // The horse mesh gets two material slots, both set to heartAim[0]; the lungs alone
                // get heartAim[1].
                horseDivine.materials = new Material[] { heartAim[0], heartAim[0] };
                if (knightDivine != null)
                {
                    knightDivine.material = heartAim[1];
                }
                knightAimDivine.material = heartAim[0];
                horseReinsRenderer.material = heartAim[0];
                horseSaddleRenderer.material = heartAim[0];
                horseStirrupsRenderer.material = heartAim[0];
                spearRenderer.material = heartAim[0];

                for (int i = 0; i < soldiersInScene; i++)
                {
                    if (soldier[i] != null)
                    {
                        // Renderers are fetched each frame, so parts added to a soldier later are
                        // still covered.
                        soldierSkin = soldier[i].transform.GetComponentsInChildren<SkinnedMeshRenderer>();
                        soldierParts = soldier[i].transform.GetComponentsInChildren<MeshRenderer>();

                        for (int l = 0; l < soldierSkin.Length; l++)
                        {
                            Material[] e = soldierSkin[l].materials;
                            // Saves a renderer's original materials the first time it is seen,
                            // before replacing them.
                            if (!savedSkinMaterials.ContainsKey(soldierSkin[l])) { savedSkinMaterials.Add(soldierSkin[l], e); }
                            for (int k = 0; k < e.Length; k++)
                            {

                                soldierSkin[l].materials = new Material[] { heartAim[0], heartAim[0] };

                            }
                        }
                        for (int l = 0; l < soldierParts.Length; l++)
                        {
                            Material[] f = soldierParts[l].materials;
                            if (!savedPartMaterials.ContainsKey(soldierParts[l])) { savedPartMaterials.Add(soldierParts[l], f); }
                            for (int k = 0; k < f.Length; k++)
                            {

                                soldierParts[l].materials = new Material[] { heartAim[0], heartAim[0] };

                            }
                        }
                    }
                    // Set as soon as the loop body runs, so the restore block only acts after at
                    // least one swap pass over the soldiers.
                    matsStored = true;
                }
                GameObject zoomCamera = GameObject.Find("zoom/sniperzoom");
                if (zoomCamera != null)
                {
                    zoomCamera.gameObject.layer = 9;
                }
                divineVision = true;
            }
            // Restores the normal look: fixed heartAim slots 2 to 5 for horse and knight gear, and
            // the saved originals for each soldier renderer.
            if (Input.GetKeyUp("y") || finishDivine)
            {
                if (matsStored)
                {
                    horseDivine.materials = new Material[] { heartAim[2], heartAim[5] };
                    if (knightDivine != null)
                    {
                        knightDivine.material = heartAim[3];
                    }
                    knightAimDivine.material = heartAim[3];
                    horseReinsRenderer.material = heartAim[4];
                    horseSaddleRenderer.material = heartAim[4];
                    horseStirrupsRenderer.material = heartAim[4];
                    spearRenderer.material = heartAim[4];

                    for (int i = 0; i < soldiersInScene; i++)
                    {
                        if (soldier[i] != null)
                        {
                            // Moves each soldier to layer 9, the same layer given to the zoom
                            // camera object.
                            soldier[i].gameObject.layer = 9;
                            soldierSkin = soldier[i].transform.GetComponentsInChildren<SkinnedMeshRenderer>();
                            soldierParts = soldier[i].transform.GetComponentsInChildren<MeshRenderer>();

                            for (int l = 0; l < soldierSkin.Length; l++)
                            {
                                Material[] c = soldierSkin[l].materials;

                                for (int k = 0; k < c.Length; k++)
                                {
                                    // Renderers without a saved entry, for example ones that
                                    // appeared after the last swap, keep their current materials.
                                    if (savedSkinMaterials.ContainsKey(soldierSkin[l]))
                                        soldierSkin[l].materials = savedSkinMaterials[soldierSkin[l]];

                                }
                            }
                            for (int l = 0; l < soldierParts.Length; l++)
                            {
                                Material[] d = soldierParts[l].materials;

                                for (int k = 0; k < d.Length; k++)
                                {
                                    if (savedPartMaterials.ContainsKey(soldierParts[l]))
                                        soldierParts[l].materials = savedPartMaterials[soldierParts[l]];

                                }
                            }
                        }
                    }
                    // Clearing the flag lets the next frame decide again from the zoom and timer
                    // state.
                    finishDivine = false;
                    divineVision = false;
                    // After game over, a group whose horseman is alive is removed once destroyTime
                    // passes one second of restore frames.
                    if (GameOverScript.gameOver && !knightAnimController.horseman_dead)
                    {
                        destroyTime = destroyTime + Time.deltaTime;
                        if (destroyTime > 1.0f)
                        {
                            Destroy(this.gameObject);
                        }
                    }
                }
            }
        }

        // Tells the generator once that this group is finished, by death or by reaching the last
        // waypoint, so it can release the next odd or even wave according to group_id.
        if (forOnceOnly)
        {
            if (horsemanDead || wayPointCount == totalWayPoints - 1)
            {
                if ((group_id % 2) != 0)
                    KHGenerator.nextWaveOdd = true;
                else
                    KHGenerator.nextWaveEven = true;
                forOnceOnly = false;
            }
        }
        // Player ducking after a hit, or game over, ends the fight and schedules
        // waitForSoldierStart, which waits 3 seconds, or 10 in types six and seven, then idles all
        // groups.
        if (ShooterGameCamera.duck_state && is_hit || GameOverScript.gameOver)
        {
            is_hit = false;
            isWalking = true;
            KnightHorseGenerator.isFighting = false;
            waitTime = 3f;
            if (startAgain)
            {
                // Started only while startAgain is true, so a group paused by a hit does not also
                // schedule this.
                StartCoroutine("waitForSoldierStart");
            }
        }
        else if (horsemanDead || KnightHorseGenerator.currentKnights == 0)
        {
            if (KnightHorseGenerator.currentKnights == 0)
            {
                KnightHorseGenerator.isFighting = false;
            }
            waitTime = 2.22f;
            // A dead horseman or no knights left idles this group's soldiers after 2.22 seconds.
            StartCoroutine("waitForSoldierStart_2");
        }

        // A forced stop from EnemyTriggering, handled only in types six and seven and only for an
        // active group.
        if (enemyTriggering.enemyStopWithoutTriggering)
        {
            if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSix || PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSeven)
            {
                if (KnightHorseGenerator.is_active[group_id])
                {
                    // With the horseman dead, both stops are spent and the frame ends here; the
                    // trigger flag is left set, so this return repeats every later frame.
                    if (knightAnimController.horseman_dead)
                    {
                        firstStopTime = 200;
                        secondStopTime = 200;
                        Debug.Log("return (1)");
                        return;
                    }
                    enemyTriggering.enemyStopWithoutTriggering = false;
                    if (wayPointCount < totalWayPoints)
                    {
                        // Cancels any pause or idle coroutines still waiting, so only the stop's
                        // WaitaSec decides when walking resumes.
                        StopAllCoroutines();
                    }
                    startAgain = false;
                    OnSoldierHit = true;
                    if (GlobalScript.level == 6)
                    {
                        // Level 6 holds the group for 180 seconds while the tutorial step runs;
                        // other levels stop for 7 seconds up to level 5 and 6 seconds after that.
                        waitTime = 180f;
                        TutorialSteps.instance.LungStep3();
                    }
                    else if (KnightHorseGenerator.L <= 5)
                    {
                        waitTime = 7f;
                    }
                    else
                    {
                        waitTime = 6f;
                    }
                    StartCoroutine("WaitaSec");

                    MakeSoldierStop();
                    horseAnimController.s_walk = false;
                    knightAnimController.horse_hit = true;
                    horseAnimController.h_stop = true;
                    // Uses up the stop just taken: if journeyTime has reached the second stop,
                    // that one becomes 200, otherwise the first one does.
                    if (stopTime >= secondStopTime)
                    {
                        secondStopTime = 200;
                    }
                    else
                    {
                        firstStopTime = 200;
                    }
                    // Returning skips hit handling and movement for this frame; startAgain is
                    // already false, so the group stays put until WaitaSec ends.
                    return;

                }
            }
        }
        if (wayPointCount >= 1)
        {
            if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSix || PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSeven)
            {
                // Stopping is allowed only after the first waypoint has been reached.
                enemyTriggering.canStop = true;
            }
        }

        // hitHorse is set by other code when the horse is hit; hits before the first waypoint are
        // discarded.
        if (hitHorse)
        {
            if (wayPointCount < 1)
            { hitHorse = false; return; }
            KHGenerator.group_hit[group_id] = true;
            StartCoroutine("group_hit_false");
            stopBehind = true;
            TrigOverTrue();
            hitSoldier = false;
            aHit = true;
            Debug.Log("hithorse called****");
            KnightHorseGenerator.isFighting = true;
            if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSix || PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSeven)
            {
                enemyTriggering.enemyTriggered = true;
            }

            // Clears every pending wait on this component, so the pause started below is the only
            // one running.
            StopAllCoroutines();
            checkFirstHit = true;
            forOnce = true;
            waitTime = 2.22f;
            // Freezes movement until WaitaSec or WaitaSecNew sets startAgain again.
            startAgain = false;
            if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSix || PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSeven)
            {
                // A dead horseman makes the horse run at speed 4 and tells every soldier; a live
                // one trots at 4 unless dont_run is set.
                if (knightAnimController.horseman_dead)
                {
                    horsemanDead = true;
                    walkSpeed = 4f;
                    for (int i = 0; i < KHGenerator.no_of_enemies; i++)
                    {
                        if (soldier[i] != null)
                        {
                            soldier[i].GetComponent<soldier_ai_timing>().horseman_dead = true;
                        }
                    }
                }
                else if (!dont_run)
                {
                    trotFlag = true;
                    walkSpeed = 4f;
                }
                StartCoroutine("WaitaSec");
            }
            else
            {
                is_hit = true;
                // Grows by half of each hit frame's duration.
                stoppingTime = stoppingTime + Time.deltaTime * 0.5f;
                if (knightAnimController.horseman_dead)
                {
                    horsemanDead = true;
                    walkSpeed = 4f;
                    for (int i = 0; i < KHGenerator.no_of_enemies; i++)
                    {
                        if (soldier[i] != null)
                        {
                            soldier[i].GetComponent<soldier_ai_timing>().horseman_dead = true;
                        }
                    }
                }
                else if (!dont_run && KnightHorseGenerator.T != 17)
                {
                    trotFlag = true;
                    walkSpeed = 4f;
                }
                StartCoroutine("WaitaSecNew");
            }

            // Recomputes soldier overlap before deciding whether this group's soldiers may react.
            KHGenerator.OverlapFunction(KHGenerator.soldier_array);
            is_hit = true;
            // Soldiers react together only when the group is walking, nothing overlaps and the
            // last soldier has reached the generator's activation waypoint.
            if (isWalking && !KnightHorseGenerator.overlap
            && soldier[KHGenerator.no_of_enemies - 1] != null
            && soldier[KHGenerator.no_of_enemies - 1].GetComponent<KnightSoldierWalk>().wayPointCount >= KHGenerator.soldierActivator)
                KHGenerator.MakeThemHit2(group_id);
            hitHorse = false;
            horseAnimController.health_show = false;
            knightAnimController.horseman_hit = true;
            horseAnimController.h_hit = true;
            horseAnimController.s_walk = false;

        }
        else if (hitSoldier && !hitHorse)
        {
            StartCoroutine("group_hit_false");

            //new changes for overlap calculations
            if ((soldier[KHGenerator.no_of_enemies - 1] != null
            && soldier[KHGenerator.no_of_enemies - 1].GetComponent<KnightSoldierWalk>().wayPointCount < KHGenerator.soldierActivator
            && soldier[KHGenerator.no_of_enemies - 1].gameObject.activeSelf) || KnightHorseGenerator.overlap)
            {
                KnightHorseGenerator.isFighting = true;
                KHGenerator.invWait = 2f;
                StartCoroutine(KHGenerator.invisibleTrig(group_id));
            }

            TrigOverTrue();
            longRangeFlag = false;

            KnightHorseGenerator.isFighting = true;
            enemyTriggering.enemyTriggered = true;
            OnSoldierHit = true;
            KHGenerator.OverlapFunction(KHGenerator.soldier_array);
            is_hit = true;
            if (isWalking && !KnightHorseGenerator.overlap
            && soldier[KHGenerator.no_of_enemies - 1] != null
            && soldier[KHGenerator.no_of_enemies - 1].GetComponent<KnightSoldierWalk>().wayPointCount >= KHGenerator.soldierActivator)
                KHGenerator.MakeThemHit2(group_id);

            // The shared flag is cleared only by a group already marked as hit, so unmarked groups
            // may see it again next frame.
            if (KHGenerator.group_hit[group_id])
            {
                hitSoldier = false;
            }

            if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSix || PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSeven)
            {
                if (knightAnimController.horseman_dead)
                {
                    // The pause is 3 seconds if the horseman is dead; otherwise 10 seconds when
                    // already paused, or 13 when it was walking.
                    waitTime = 3f;
                    for (int i = 0; i < KHGenerator.no_of_enemies; i++)
                    {
                        if (soldier[i] != null)
                        {
                            soldier[i].GetComponent<soldier_ai_timing>().horseman_dead = true;
                        }
                    }
                } else
                {
                    if (!startAgain)
                    {
                        waitTime = 10f;
                    }
                    else
                    {
                        waitTime = 13f;
                    }
                }
                    
                StartCoroutine("WaitaSec");
            }
            else
            {
                if (knightAnimController.horseman_dead)
                {
                    for (int i = 0; i < KHGenerator.no_of_enemies; i++)
                    {
                        waitTime = 3f;
                        if (soldier[i] != null)
                        {
                            soldier[i].GetComponent<soldier_ai_timing>().horseman_dead = true;
                        }
                    }
                }
                else
                {
                    waitTime = 10f;
                }
                StartCoroutine("WaitaSecNew");
            }
            // Type 17 leaves the knight's hit animation off for soldier hits.
            if (PlayGameType.singlePlayGameType != SinglePlayGameType.TypeSeventeen)
            {
                knightAnimController.horse_hit = true;
            }
            horseAnimController.s_hit = true;
        }
        KHGenerator.OverlapFunction(KHGenerator.soldier_array);
        // Reaching the last waypoint ends this group: Destroy takes effect at frame end, so the
        // bookkeeping below still runs this frame.
        if (wayPointCount == totalWayPoints - 1)
        {
            horsemanDead = true;
            Destroy(this.gameObject);

            // The knight count drops here only if knightdead_cs is false.
            if (!knightdead_cs)
            {
                KnightHorseGenerator.currentKnights--;
            }
            if (!GameOverScript.gameOver)
            {
                KnightHorseGenerator.isEnd = true;
            }
            if (GlobalScript.withDivine)
            {
                // In divine mode, the last knight walking off the path ends the game as a loss and
                // shuts the zoom and divine view.
                if (KnightHorseGenerator.currentKnights == 0)
                {
                    finishDivine = true;
                    HUD.divineEnabled = false;
                    HUD.zoomenabled = false;
                    GameOverScript.gameOver = true;
                    HUD.zoomenabled = false;
                    divineCam_1.gameObject.SetActive(false);
                    GameOverScript.resultScreen = true;
                    ScoreSinglePlayer.ExperienceCalculate(ScoreSinglePlayer.ExperienceFactor.Lose);
                }
            }
            if (once)
            {
                WaitToDeactivate();
            }
            // Moves the index past totalWayPoints - 1 so this branch cannot repeat and the
            // movement step below never reads past the waypoint array.
            wayPointCount++;
        }
        else
        {
            if (wayPointCount >= 1)
            {
                isShow = true;
            }
            // Moves only while not paused; wayPointCount + 1 is at most totalWayPoints - 1 here,
            // because the last index is handled above.
            if (wayPointCount < totalWayPoints && startAgain)
            {
                journeyTime = journeyTime + Time.deltaTime;
                stopTime = Mathf.RoundToInt(journeyTime);

                direction = KnightHorseGenerator.wayPointContainer[lane_id][wayPointCount + 1] - transform.position;
                rotaction = Quaternion.LookRotation(direction);

                // Turns toward the target only when off by more than 10 degrees; each frame closes
                // 0.02 × 3.32 ≈ 6.6% of the gap with the default fixed step.
                if (Vector3.Angle(transform.forward, direction) > 10f)
                {
                    rotaing = true;
                    transform.rotation = Quaternion.Slerp(transform.rotation, rotaction, Time.fixedDeltaTime * 3.32f);
                }
                rotaing = false;
                transform.position = Vector3.MoveTowards(transform.position, KnightHorseGenerator.wayPointContainer[lane_id][wayPointCount + 1], walkSpeed * Time.deltaTime);
                // A waypoint counts as reached within 5 units, so the horse cuts corners instead
                // of landing exactly on each point.
                if (Vector3.Distance(transform.position, KnightHorseGenerator.wayPointContainer[lane_id][wayPointCount + 1]) < 5f)
                {
                    wayPointCount++;
                }
            }


        }
    }



    /// <summary>
    /// Halts the group's soldiers: slot 1 gets the point pose and the others stop; soldiers not
    /// running also stop walking until restarted.
    /// </summary>
    void MakeSoldierStop()
    {

        for (int i = 0; i < KHGenerator.no_of_enemies; i++)
        {
            if (soldier[i] == null)
            {
                continue;
            }
            if (i == 1)
            {
                soldier[i].GetComponent<soldier_ai_timing>().soldier_point = true;
            }
            else
            {
                soldier[i].GetComponent<soldier_ai_timing>().soldier_stop = true;
            }
            if (!soldier[i].GetComponent<soldier_ai_timing>().running)
            {
                soldier[i].GetComponent<KnightSoldierWalk>().soldierStartAgain = false;
            }
        }
    }
    /// <summary>
    /// Marks this group and all of its soldiers as past the trigger, with null slots skipped.
    /// </summary>
    void TrigOverTrue()
    {
        trigOver = true;
        for (int i = 0; i < KHGenerator.no_of_enemies; ++i)
        {
            if (soldier[i] != null)
            {
                soldier[i].GetComponent<KnightSoldierWalk>().trigOverKSW = true;
            }
        }
    }

    /// <summary>
    /// Pause used in types six and seven: after waitTime it resumes walking and resets trot; it
    /// idles the soldiers unless this is a type six or seven group already hit.
    /// </summary>
    IEnumerator WaitaSec()
    {
        Debug.Log("WaitaSec waitTime " + waitTime);
        if (knightAnimController.horseman_dead)
        { horsemanDead = true; }
        // waitTime is read here, when the coroutine first runs inside StartCoroutine, so the
        // caller's value is the one used.
        yield return new WaitForSeconds(waitTime);
        startAgain = true;
        horseAnimController.s_walk = true;
        // A trotting or dead-horseman group keeps the running animation flag when walking resumes.
        if (trotFlag || (horsemanDead))
        {
            horseAnimController.horseman_dead = true;
        }
        dont_run = false;
        TrigOverTrue();
        if (KnightHorseGenerator.T != 6 && KnightHorseGenerator.T != 7)
        {
            KHGenerator.MakeThemIdle2(group_id);
        }
        else if (!aHit)
        { KHGenerator.MakeThemIdle2(group_id); }
        // Stopping by name also ends any other WaitaSec on this component still waiting.
        StopCoroutine("WaitaSec");
    }
    /// <summary>
    /// Global pause after ducking or game over; types six and seven always wait 10 seconds whatever
    /// was set.
    /// </summary>
    IEnumerator waitForSoldierStart()
    {
        Debug.Log("Waitforsoldierstart");
        if (KnightHorseGenerator.T == 6 || KnightHorseGenerator.T == 7)
        {
            waitTime = 10f;
        }
        yield return new WaitForSeconds(waitTime);
        KHGenerator.MakeThemIdle();
        StopCoroutine("waitForSoldierStart");
    }
    IEnumerator waitForSoldierStart_2()
    {
        yield return new WaitForSeconds(waitTime);
        KHGenerator.MakeThemIdle2(group_id);
        StopCoroutine("waitForSoldierStart_2");
    }

    /// <summary>
    /// Pause used outside types six and seven; it only restores walking and trot state and does not
    /// idle the soldiers.
    /// </summary>
    IEnumerator WaitaSecNew()
    {
        if (knightAnimController.horseman_dead)
        { horsemanDead = true; }
        yield return new WaitForSeconds(waitTime);
        if (trotFlag)
        {
            horseAnimController.horseman_dead = true;
        }
        dont_run = false;
        startAgain = true;
        horseAnimController.s_walk = true;
        StopCoroutine("WaitaSecNew");
    }

    IEnumerator WaitToDeactivate()
    {
        once = false;
        yield return new WaitForSeconds(1f);
        Destroy(this.gameObject);
    }
    /// <summary>
    /// Clears this group's hit mark two seconds later, unless StopAllCoroutines cancels it first.
    /// </summary>
    IEnumerator group_hit_false()
    {
        yield return new WaitForSeconds(2f);
        KHGenerator.group_hit[group_id] = false;
    }

}
