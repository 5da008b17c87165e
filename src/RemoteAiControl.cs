/*
 * Drives a remotely controlled archer in a multiplayer match. Each frame after the match starts,
 * it copies one-shot input flags from a PlayerRemote (clearing them at the source) and reads the
 * Animator's base-layer and second-layer state hashes. It then reacts per state by setting
 * Animator parameters and forwarding duck, aim, running and reload status to a BowAnimScript.
 * Position is an index t into waypoint objects w1..wN, kept within tmin..tmax; runningStart and
 * the duck-run branch walk the transform to way[t]. Firing takes one pooled enemy arrow per aim
 * cycle, and reload visuals are sequenced by coroutines and the public getArrow/showReloadArrows
 * methods. Start needs anim, which OnEnable assigns first.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Public static flags are shared by every instance and by other scripts that read them. Start and
/// OnEnable reset many of them, so enabling another instance also resets the flags this one relies
/// on.
/// </summary>
public class RemoteAiControl : MonoBehaviour
{
    
    /// <summary>
    /// Start replaces whatever bowScriptref holds with the BowAnimScript found on this object.
    /// </summary>
    public GameObject archerRef;
    public BowAnimScript bowScriptref;
    /// <summary>
    /// Receives changeDuck calls whenever the character ducks or stands through the duck parameter
    /// paths.
    /// </summary>
    public BowRotationChange bowRotRef;
    /// <summary>
    /// Start overwrites this with 2.5 × gunconfiguration.FireRate_Cat; a fire rate of 2 gives 5.
    /// </summary>
    public float testspeed = 1;
    public Transform rightHandObj;
    /// <summary>
    /// The arrow shown on the bow. It is hidden while aiming, when a reload starts and at game
    /// over, and re-shown in ShowArrow only while the in-hand reload arrows are hidden.
    /// </summary>
    public Transform arrow;
    bool DisableFiring;
    bool bababoolean;
    bool beboboolean;
    
    /// <summary>
    /// Reset to 1 whenever a reload starts. TakePos compares it with quiverSize to decide between
    /// starting a reload and lowering the bow.
    /// </summary>
    public int arrowNo = 1;
    [System.NonSerialized]
    public float lookWeight;
    float time1;
    private int swCount;
    /// <summary>
    /// When this is 1 and layer 2 reaches its empty state, all eight quiver arrows are re-shown,
    /// arrowNo is reset and this drops back to 0.
    /// </summary>
    int count2;
    public int count;
    private bool once;
    /// <summary>
    /// Used as the loop bound over arrowBack in getArrow and waitForReload. arrowBack has eight
    /// entries, so a value above 8 indexes past the array.
    /// </summary>
    public int quiverSize;
    public int quiverSizeStored;
    /// <summary>
    /// Start sets this to 1000 only when GlobalScript.level is 1.
    /// </summary>
    public int upgradedArrows;
    [System.NonSerialized]
    public Transform enemy;
    public bool useCurves;      
    public float animSpeed = 1.5f;
    public float lookSmoother = 3f;
    float nil;
    Animator anim;
    /// <summary>
    /// currentBaseState is read from layer 0 each frame; nextState is read from layer 1, not layer
    /// 0.
    /// </summary>
    AnimatorStateInfo currentBaseState, nextState;
    /// <summary>
    /// Refreshed only when the controller has exactly two layers. Otherwise it keeps its last value
    /// and the Layer2 comparisons in Update rarely match.
    /// </summary>
    AnimatorStateInfo layer2CurrentState;
    CapsuleCollider col;
    private ProjectileShooter projectileShooter;
    /// <summary>
    /// tmin and tmax bound the waypoint index t. Start sets them to 0 and 1, so only way[0] and
    /// way[1] are reachable even when more waypoints exist.
    /// </summary>
    public static  int tmax;
    public static  int tmin;

    
    
    /// <summary>
    /// Eight quiver arrow transforms found by hierarchy path in OnEnable. Index 0 holds Arrow01 and
    /// index 7 holds Arrow08.
    /// </summary>
    public Transform[] arrowBack;

    private bool reloadCamChange;
    public bool mainFire = false;
    public static bool hitrecover = false;
    int count_hide = 0;
    /// <summary>
    /// The playertype component on the waypoint parent that Start selects.
    /// </summary>
    playertype play;

    /// <summary>
    /// Grows by 10 per second while the duck-run branch is still travelling and is fed to the speed
    /// parameter. It is reset to 0 on arrival.
    /// </summary>
    float speed1;
    float moved_dist = 0;
   
    /// <summary>
    /// Lerp factor for blending the direction parameter in the Duck state. It is set back to 0.5 on
    /// any Duck frame with no pending sideways blend.
    /// </summary>
    float increment;
    /// <summary>
    /// Visual of arrows held in hand during a reload, toggled by the reload coroutines and methods.
    /// </summary>
    public Transform reloadArrows;
    /// <summary>
    /// Set when t changes. While true, runningStart runs every frame in ShowArrow, Idle or Duck;
    /// only the duck-run arrival clears it.
    /// </summary>
    public bool move;
    /// <summary>
    /// When true in Idle or charging, the aim (takepos) parameter is raised. When false in TakePos,
    /// the bow is lowered or a reload starts.
    /// </summary>
    public static bool fire=false;
    public static bool rocketbaba = false;
    public static bool grenadebaba = false;
    public bool something;
    public bool nothing;
    public static bool sniperbaba = false;
    public static bool reloadvar = false;
    public bool active = false;
    public GameObject startReloadingEffectObj;
    public GameObject reloadedEffectObj;
    public static bool dead = false;
    public static bool won = false;
    public static bool isinidlestate = false;
    public static bool isrunning = false;
    public static bool isinduckpos = false;
    public static bool reload = false;
    public static bool reloaded = false;
    public static  bool dontrun = false;
    public static bool issw = false;
    public static bool isinshowstate = false;
    public static int gun;
    
    /// <summary>
    /// Parameter IDs are hashed once per instance so SetBool/SetFloat skip string lookups. Each
    /// name must match a parameter in the Animator controller. The duckanim parameter is set by
    /// string elsewhere.
    /// </summary>
    private int h_takepos = Animator.StringToHash("takepos");
    private int h_running = Animator.StringToHash("running");
    private int h_rocketinhand = Animator.StringToHash("rocketinhand");
    private int h_duck = Animator.StringToHash("duck");
    private int h_sniper = Animator.StringToHash("sniper");
    private int h_sw = Animator.StringToHash("sw");
    private int h_reload = Animator.StringToHash("reload");
    private int h_died = Animator.StringToHash("died");
    private int h_won = Animator.StringToHash("won");
    private int h_changepos = Animator.StringToHash("changepos");
    private int h_weapon = Animator.StringToHash("weapon");
    private int h_recharge = Animator.StringToHash("recharge");
    private int h_duckInReload= Animator.StringToHash("duckInReload");
    private int h_hit = Animator.StringToHash("hit");
    private int h_hit1 = Animator.StringToHash("hit1");
    private int h_hit2 = Animator.StringToHash("hit2");
    private int h_hit3 = Animator.StringToHash("hit3");
    private int h_speed= Animator.StringToHash("speed");
    private int h_hitduck = Animator.StringToHash("hitduck");
    private int h_hitduck2 = Animator.StringToHash("hitduck2");
    private int h_reloadcomplete= Animator.StringToHash("reloadcomplete");
    private int h_direction = Animator.StringToHash("direction");
    private int h_grenade = Animator.StringToHash("grenade");
    private int h_lost = Animator.StringToHash("lost");
    private int h_animSpeed = Animator.StringToHash("animSpeed");
    private int h_gameStarted = Animator.StringToHash("gameStarted");
    
    
    
    public static bool Game_Pause = false;
    public static bool mute_Audio = false;

    /// <summary>
    /// Full-path state hashes compared with AnimatorStateInfo.nameHash. Base Layer names are
    /// checked against layer 0 and Layer2 names against layer 1, so renaming a state or layer in
    /// the controller silently disables its branch.
    /// </summary>
    private static int idleState = Animator.StringToHash("Base Layer.Idle");
    private static int duckState = Animator.StringToHash("Base Layer.Duck");
    private static int takeposState = Animator.StringToHash ("Base Layer.TakePos");
    private static int showState = Animator.StringToHash ("Base Layer.ShowArrow");
    private static int duckrunState = Animator.StringToHash ("Base Layer.DuckRun");
    private static int reloadState = Animator.StringToHash ("Layer2.Reload");

    private static int reloadStatebase = Animator.StringToHash ("Base Layer.Reload");

    private static  int anyState2 = Animator.StringToHash ("Layer2.anotheremptystate");
    private static int anyState = Animator.StringToHash ("Layer2.emptystate");
    private static int  deadState = Animator.StringToHash ("Base Layer.Death");
    private static int  wonState = Animator.StringToHash ("Base Layer.won");
    private static int    lostState = Animator.StringToHash ("Base Layer.lost");
    private static int   charging = Animator.StringToHash ("Base Layer.charging");
    private static int  put_Arrow = Animator.StringToHash ("Base Layer.put_Arrow");
    private static int  look_Around = Animator.StringToHash ("Base Layer.Look Around");
    private static int put_Arrow1 = Animator.StringToHash ("Layer2.put_Arrow_1");
    private static int  chargingLayer2 = Animator.StringToHash ("Layer2.charge");
    private static int hitRemote = Animator.StringToHash("Base Layer.Hit");
    private static int  hit = Animator.StringToHash ("Layer2.closehit");
    private static int  hit1 = Animator.StringToHash ("Layer2.hit1");
    private static int  hit2 = Animator.StringToHash ("Layer2.hit2");
    private static int  hit3 = Animator.StringToHash ("Layer2.hit3");
    private static int  hitduck = Animator.StringToHash ("Layer2.hitduck");
    private static int  hitduck2 = Animator.StringToHash ("Layer2.hitduck2");



    bool notanymore = true;
    bool ikActive = false;
    bool makehide = false;

    public bool standingUp;
    public static bool is_hit1 = false;

    public CapsuleCollider colliders;
    public bool extremeleft;
    float timer_peep_duck = 0;
    float timer_peepleft_stand = 0;
    float timer_peepright_stand = 0;
    int state = 0;
    public bool is_hit;
    /// <summary>
    /// When true on a frame where layer 2 is in its empty state, fireenabled is raised for that
    /// frame and this is cleared.
    /// </summary>
    bool counter;
    public static bool reloadcomplete;
    /// <summary>
    /// Child count of the waypoint parent, which fixes the size of way.
    /// </summary>
    int length = 0;
    /// <summary>
    /// 1 after a leftward move and 2 after a rightward one. On arrival the duck-run branch uses it
    /// to blend the direction parameter toward 0 or 1. ShowArrow moves leave it unchanged.
    /// </summary>
    int direction = 0;
    /// <summary>
    /// Current direction blend value written into the direction parameter while ducked.
    /// </summary>
    float weights = 0;

    /// <summary>
    /// Lets the end-of-match sound play once per instance; OnEnable does not re-arm it.
    /// </summary>
    private bool oneTime = true;
   
    GameObject grenade;
    public static float accuracy;
    float reloadTime;
    public static  bool showdot =true;
    public static bool newDuck = false;
    public static bool ducked = true;
    /// <summary>
    /// Pick speed is applied to animSpeed when a reload starts, and put speed when getArrow
    /// finishes it.
    /// </summary>
    float animSpeedPickArrow;
     float animSpeedPutArrow;
    float playtime ;
    /// <summary>
    /// Set after a death has been registered. On a later frame where alive is true and the duck
    /// parameter is false, rotatespine is re-enabled, DamageControl is marked respawned and this is
    /// cleared.
    /// </summary>
    public bool foronce = false;
    public bool stopReload;
    bool bowDrawSoundOneTime = true;
    public bool duckedInReload;
    /// <summary>
    /// While true, most state branches set died, and the top of Update disables effects and spine
    /// rotation.
    /// </summary>
    public bool dievar;
    public bool alive;
    int timeSpan = 7;
    float time_for_duck_sound = 0;
    public bool duckorrun = false;
    float speed;
    float vertical;
    public static  int t;
    bool reloadSoundOnce = true;
    /// <summary>
    /// Waypoint objects indexed by t and filled in Start from children named w1..wN.
    /// </summary>
    public GameObject[] way;
    int adjustHits = 1;
    /// <summary>
    /// Source of one-shot requests. getInputs copies and clears them every frame.
    /// </summary>
    public PlayerRemote playerRemote;
    /// <summary>
    /// Arrow pool that InstantiateArrow draws from. It is looked up again there if still null.
    /// </summary>
    public ArrowPoolEnemy reference;
    int i;
    /// <summary>
    /// Spawn point for each pooled arrow.
    /// </summary>
    public GameObject launchingPosition;
    /// <summary>
    /// Target handed to each spawned arrow, also used directly as the x, y, z of its initial
    /// rotation.
    /// </summary>
    public Vector3 finalPos;
    /// <summary>
    /// These per-frame copies are overwritten by getInputs on every Update. A request is therefore
    /// seen only in the frame after it was raised, and is lost if the current state does not handle
    /// it.
    /// </summary>
    public bool duckenabled;
    public bool duckdisabled;
    public bool fireenabled;
    public bool reloadenable;
    public bool moverightenabled;
    public bool moveleftenabled;
    /// <summary>
    /// True while layer 2 is in its Reload state. It is cleared when layer 2 returns to empty or
    /// the base layer reaches charging.
    /// </summary>
    public bool isreloading;

    public GameObject player;
    /// <summary>
    /// Arms one arrow spawn. ShowArrow sets it and TakePos clears it after spawning, so each
    /// ShowArrow to TakePos cycle launches at most one arrow.
    /// </summary>
    private bool onlyOnce;
    /// <summary>
    /// Most recently spawned arrow, the only one arrowExplode can reach.
    /// </summary>
    private GameObject arrowX;

    /// <summary>
    /// Runs after OnEnable, which assigns anim; the layerCount check below depends on that. The
    /// static flags are cleared here because static fields keep their values across scene loads.
    /// </summary>
    private void Start()
    {
        bowScriptref = archerRef.GetComponent<BowAnimScript>();
        
         fire = false;
        rocketbaba = false;
        grenadebaba = false;
        sniperbaba = false;
        reloadvar = false;
        dievar = false;
         won = false;
         isinidlestate = false;
         isrunning = false;
         isinduckpos = false;
         reload = false;
         reloaded = false;
         dontrun = false;
         issw = false;
         active = false;
         Game_Pause = false;
         time_for_duck_sound = 0;
         direction = 0;
        reloadcomplete = true;

        tmin = 0;
        tmax = 1;

        
        // The starting waypoint is tmin (0) when extremeleft is set, otherwise tmax (1). The
        // second case needs at least two waypoints.
        if (extremeleft)
        {
            t = tmin;
        }
        else
        {
            
            t = tmax;
        }
        
        dead = false;
       
        // The waypoint parent is player_posEnemy when isTwoMain is false and player_pos when it is
        // true. Children are found by name, not by order, so a gap such as w1, w3 makes Find
        // return null and reading .gameObject throws.
        if(GlobalScript.isTwoMain == false)
        {
            
            length = GameObject.Find("player_posEnemy").transform.childCount;
            way = new GameObject[length];
            for (int i = 0; i < length; i++)
            {
                // With three children, way[0]=w1, way[1]=w2 and way[2]=w3. The parent object is
                // searched again on every iteration.
                way[i] = GameObject.Find("player_posEnemy").transform.Find("w" + (i + 1)).gameObject;
            }
            play = GameObject.Find("player_posEnemy").GetComponent<playertype>();

            // Snaps straight onto the starting waypoint without running.
            gameObject.transform.position = way[t].transform.position;
        }
        else
        {
            length = GameObject.Find("player_pos").transform.childCount;
            way = new GameObject[length];
            for (int i = 0; i < length; i++)
            {
                way[i] = GameObject.Find("player_pos").transform.Find("w" + (i + 1)).gameObject;
            }
            play = GameObject.Find("player_pos").GetComponent<playertype>();
            gameObject.transform.position = way[t].transform.position;
        }
        // Both branches set the same yaw, the camera angle tangleH plus 180 with pitch zeroed.
        // SetPos drops the 180 in the two-main case.
        if(GlobalScript.isTwoMain == false)
        {
            
            Vector3 euler = transform.eulerAngles;
            euler.x = 0;
            euler.y = ShooterGameCamera.tangleH + 180;
            transform.eulerAngles = euler;
        
       
            Debug.Log("false eulers "+transform.eulerAngles);
        }
        else
        {
            Vector3 euler = transform.eulerAngles;
            euler.x = 0;
            euler.y = ShooterGameCamera.tangleH + 180;
            transform.eulerAngles = euler;
            

            Debug.Log("true eulers "+transform.eulerAngles);
        }
        

    
        notanymore = true;
        dontrun = false;
        reload = false;
        alive = true;
        reloaded = true;
        vertical = 0;
            speed = 0;
            adjustHits = 0;
        once = true;
        // Every TreeAnimation is told to billboard toward a point 1 unit above the current
        // waypoint. The movement code repeats this whenever t changes.
        TreeAnimation[] terrainlist = FindObjectsOfType(typeof(TreeAnimation)) as TreeAnimation[];
        for (int i = 0; i < terrainlist.Length; i++)
        {
            terrainlist[i].billboard(way[t].transform.position + new Vector3(0, 1f, 0));
            
        }
        // Gives layer 1 full weight so the reload and charge states there fully override, but only
        // for a controller with exactly two layers.
        if(anim.layerCount == 2)
        {
            anim.SetLayerWeight(1,1);    
        }
        
        mainFire = false;
        // With ReloadTime_Bow = 2: reloadTime = 0.5, animSpeedPickArrow = 2 (always equal to
        // ReloadTime_Bow) and animSpeedPutArrow = 1.34. A reload time of 0 gives an infinite
        // reloadTime and a pick speed of 0.
        reloadTime = 1f/gunconfiguration.ReloadTime_Bow;
        animSpeedPickArrow = (1f / reloadTime);
        testspeed = 2.5f*gunconfiguration.FireRate_Cat;
        animSpeedPutArrow = animSpeedPickArrow * 0.67f  ;
        if(GlobalScript.level == 1)
        {
            upgradedArrows = 1000;
        }
        foronce = false;
        reference = FindObjectOfType<ArrowPoolEnemy>();
        player = GameObject.FindGameObjectWithTag("Player");
        // Armed so the first TakePos after spawning launches an arrow.
        onlyOnce = true;
    }

    /// <summary>
    /// Runs before Start on first activation and again on each re-enable. It repeats the flag
    /// resets so a respawned archer begins clean.
    /// </summary>
    void OnEnable()
    {
        // GameObject.Find searches the whole scene, not just this object, and only finds active
        // objects. i.ToString() appends 1..8 after Arrow0, giving Arrow01..Arrow08. Any missing
        // arrow throws.
        arrowBack = new Transform[8] ;
        for(int i=1;i<9;i++)
        {
            arrowBack[i-1] = GameObject.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Quiver/Arrow0"+i.ToString()).transform;
           arrowBack[i-1].gameObject.SetActive(true);
        }
        // Start depends on this assignment because it reads anim.layerCount.
        anim = GetComponent<Animator>();
        
        anim.SetBool(h_died,false);
        anim.SetFloat(h_changepos,1);
        fire = false;
        reloadvar = false;
        dievar = false;
        won = false;
        isinidlestate = false;
        isrunning = false;
        isinduckpos = false;
        reload = false;
        reloaded = false;
        dontrun = false;
        issw = false;
        reloadcomplete = true;
        time_for_duck_sound = 0;
         direction = 0;
        notanymore = true;

        dontrun = false;
        reload = false;
        alive = true;
        reloaded = true;
        vertical = 0f;
        speed = 0;
        anim = GetComponent<Animator>();
     
        TreeAnimation[] terrainlist = FindObjectsOfType(typeof(TreeAnimation)) as TreeAnimation[];
        // On the first enable way is still null because Start builds it later, so the billboard
        // update is skipped until t refers to a real waypoint.
        if (way != null && t >= 0 && t < way.Length && way[t] != null)
        for (int i = 0; i < terrainlist.Length; i++)
        {
            terrainlist[i].billboard(way[t].transform.position + new Vector3(0, 1f, 0));

        }
        if(anim.layerCount == 2)
        {
            anim.SetLayerWeight(1,1);    
        }
    }

    /// <summary>
    /// Re-applies the facing yaw from the camera angle. It adds 180 only when isTwoMain is false.
    /// </summary>
    public void SetPos()
    {
        if (GlobalScript.isTwoMain == false)
        {
            Vector3 euler = transform.eulerAngles;
            euler.x = 0;
            euler.y = ShooterGameCamera.tangleH + 180;
            transform.eulerAngles = euler;
        }
        else
        {
            Vector3 euler = transform.eulerAngles;
            euler.x = 0;
            euler.y = ShooterGameCamera.tangleH ;
            transform.eulerAngles = euler;
        }
        UnityEngine.Debug.Log("two main "+GlobalScript.isTwoMain+" euler "+transform.eulerAngles);
    }
    
    public void ArrowDraw()
    {
        
    }

    /// <summary>
    /// Copies each PlayerRemote flag and then clears the source, so a request raised once is
    /// consumed by exactly one Update.
    /// </summary>
    public void getInputs()
    {
        duckenabled = playerRemote.duckenabled;
        duckdisabled = playerRemote.duckdisabled;
        fireenabled = playerRemote.fireenabled;
        reloadenable = playerRemote.reloadenable;
        moverightenabled = playerRemote.moverightenabled;
        moveleftenabled = playerRemote.moveleftenabled;

        if(playerRemote.duckenabled)
        {
            playerRemote.duckenabled = false;
        }

        if(playerRemote.duckdisabled)
        {
            playerRemote.duckdisabled = false;
        }

        if(playerRemote.fireenabled)
        {
            playerRemote.fireenabled = false;
        }

        if(playerRemote.reloadenable)
        {
            playerRemote.reloadenable = false;
        }
        // Moves are logged with the current index before the flag is cleared.
        if(playerRemote.moverightenabled)
        {
            Debug.Log("moveright with t- "+t);
            playerRemote.moverightenabled = false;
        }

        if(playerRemote.moveleftenabled)
        {
            Debug.Log("moveleftenabled with t- "+t);
            playerRemote.moveleftenabled = false;
        }
    }

    /// <summary>
    /// Expects the pool to return an object with ArrowScriptEnemy. All fields are set before
    /// Initialize is called, so Initialize sees the target, start point and speed of 100.
    /// </summary>
    public void InstantiateArrow()
    {
        if(reference == null)
        {
            reference = FindObjectOfType(typeof(ArrowPoolEnemy)) as ArrowPoolEnemy;
        }
        // The new arrow replaces arrowX, so arrowExplode can no longer reach any earlier arrow.
        arrowX = reference.GetPooledObject();
        arrowX.GetComponent<ArrowScriptEnemy>().finalPos = finalPos;
        arrowX.GetComponent<ArrowScriptEnemy>().newPos =  launchingPosition.transform.position;
        arrowX.GetComponent<ArrowScriptEnemy>().startPos =  launchingPosition.transform.position;
        arrowX.gameObject.transform.position = launchingPosition.transform.position;
        arrowX.gameObject.transform.rotation = new Quaternion(finalPos.x,finalPos.y,finalPos.z,1);
        arrowX.GetComponent<ArrowScriptEnemy>().speed = 100;
        arrowX.GetComponent<ArrowScriptEnemy>().Initialize();
        Debug.Log("called "+arrow);
    }

    /// <summary>
    /// Explodes only the most recent arrow, and only if it is still active in the hierarchy.
    /// </summary>
    public void arrowExplode(Vector3 pos)
    {
        if(arrowX!=null)
        {
            if(arrowX.activeInHierarchy == true )
            {
                arrowX.GetComponent<ArrowScriptEnemy>().Explode(pos);
            }
                
        }
    }

    /// <summary>
    /// Order matters. getInputs runs first, then both layers' state hashes are read. Global checks
    /// for alive, game over and death come next, then layer-2 branches, then base-layer branches.
    /// Several branches return early on game over, which skips every later branch for that frame.
    /// </summary>
    void Update() 
    
    {
        // Until the multiplayer match starts, each frame disables spine rotation, keeps the bow
        // standing and skips everything else.
        if(GlobalScript.gameStartedMulti == false)
        {
            GetComponent<rotatespine>().enabled = false;
                bowScriptref.changeDuckVariable(false);
            return;
        }

        anim.SetBool(h_gameStarted,true);
        getInputs();
        currentBaseState = anim.GetCurrentAnimatorStateInfo(0);
        nextState = anim.GetNextAnimatorStateInfo(1);
       
            // Layer 1 is only read when the controller has exactly two layers.
            if (anim.layerCount == 2)
            {
                
                layer2CurrentState = anim.GetCurrentAnimatorStateInfo(1);
            }

            
            // Mirrors the running parameter into the static flag that other scripts can read.
            isrunning = anim.GetBool(h_running);
            // A living character clears died and hit every frame. The foronce check finishes a
            // respawn once the character is no longer ducked.
            if (alive == true)
            {
                
                anim.SetBool(h_died, false);
                anim.SetBool(h_hit, false);
                if (foronce == true)
                {
                    if (anim.GetBool(h_duck) == false)
                    {
                        GetComponent<rotatespine>().enabled = true;
                        GetComponent<DamageControl>().respawned = true;
                        foronce = false;

                    }

                }
            }

            // Game over hides the bow arrow and both reload effects and freezes spine rotation. It
            // sets won or lost every frame without returning; the per-state branches below repeat
            // this and return.
            if (GameOverScript.gameOver == true)
            {

                arrow.gameObject.SetActive(false);
                reloadedEffectObj.SetActive(false);
                startReloadingEffectObj.SetActive(false);
                this.transform.GetComponent<rotatespine>().enabled = false;
                if (GameOverScript.win == true)
                {
                    anim.SetBool(h_won, true);
                    bowScriptref.changeDuckVariable(true);
                }
                else
                {
                    anim.SetBool(h_lost, true);
                    bowScriptref.changeDuckVariable(true);
                }

            }


            // dead is raised only on the first frame of a death, while foronce is still false.
            // Setting foronce blocks repeats until the respawn check clears it.
            if (dievar == true)
            {
                reloadedEffectObj.SetActive(false);
                startReloadingEffectObj.SetActive(false);
                this.transform.GetComponent<rotatespine>().enabled = false;
                is_hit = false;
                anim.SetBool(h_hit, false);
                if (foronce == false)
                {
                    dead = true;
                }
                foronce = true;
            }

            // Layer 2 back in its empty state means a reload has ended. Reload flags are cleared,
            // a pending counter becomes a fire request, and the quiver is refilled when count2 is
            // 1.
            if (layer2CurrentState.nameHash == anyState)
            {
                reloadcomplete = true;

                is_hit1 = false;
                if (counter == true)
                {
                    fireenabled = true;
                    counter = false;
                }
                reload = false;
                if (count2 == 1)
                {
                    for(int i=1;i<9;i++)
                    {
                        arrowBack[i-1].gameObject.SetActive(true);
                    }
                    arrowNo = 1;
                    count2 = 0;
                }
                
                isreloading = false;
                    if (reloaded == true)
                    {
                        reloaded = false;
                    }
                    anim.SetBool(h_reloadcomplete, true);

                
            }
            else if (layer2CurrentState.nameHash == anyState2)
            {

                if (grenadebaba == true)
                {
                  
                    
                }
            
                // In the other empty state, reloadcomplete is false while the reloadcomplete
                // parameter is still set true.
                reloadcomplete = false;



                anim.SetBool(h_reloadcomplete, true);

            }
            else if (layer2CurrentState.nameHash == reloadState)
            {
                // While layer 2 reloads, duck requests go straight to the Animator and bow.
                // Starting to run cancels the reload.
                isreloading = true;
                
                if (duckenabled == true)
                {
                    anim.SetBool(h_duck, true);
                    bowScriptref.changeDuckVariable(true);
                }

                if (duckdisabled == true)
                {
                    anim.SetBool(h_duck, false);
                    
                    bowScriptref.changeDuckVariable(false);
                }

                // The return here skips all base-layer handling for this frame.
                if (GameOverScript.gameOver == true)
                {
                    anim.SetFloat(h_takepos,0);
                    bowScriptref.changeTakePos(0);
                    if (GameOverScript.win == true)
                    {
                        anim.SetBool(h_won, true);
                        bowScriptref.changeDuckVariable(true);
                    }
                    else
                    {
                        anim.SetBool(h_lost, true);
                        bowScriptref.changeDuckVariable(true);
                    }
                    return;
                  

                }

                if (dievar == true)
                {
                    bowScriptref.changeDuckVariable(true);
                    anim.SetBool(h_died, true);
                }
                
                if (anim.GetBool(h_running) == true)
                {
                    anim.SetBool(h_reload, false);
                    bowScriptref.changeReloadingStatus(false);
                }

            }
            
            // Layer 2 is putting the arrow on the bow. The reload parameter is dropped, and
            // recharge is requested only when standing. A duck request cancels recharge and ducks
            // instead.
            if(layer2CurrentState.nameHash == put_Arrow1)
            {
                anim.SetBool(h_reload,false);
                if (anim.GetBool(h_duck) == false)
                {
                     anim.SetBool(h_recharge, true);
                }
               
                if(dievar == true)
                {
                    bowScriptref.changeDuckVariable(true);
                    anim.SetBool(h_died,true);
                }

                if(duckenabled == true)
                {
                    anim.SetBool(h_duck,true);
                    anim.SetBool(h_recharge,false);
                    bowScriptref.changeDuckVariable(true);
                }
            }


            // During the layer-2 charge, the bow's duck state follows the Animator's duck
            // parameter, and a duck request forces it down.
            if(layer2CurrentState.nameHash == chargingLayer2)
            {
                if(anim.GetBool(h_duck) == false)
                {
                    bowScriptref.changeDuckVariable(false);
                }

                if(duckenabled == true)
                {
                     bowScriptref.changeDuckVariable(true);
                }
               
               
            }

            // ShowArrow re-arms the one-shot arrow spawn and clears hit. It handles duck and move
            // requests but does not set direction, so a later duck-run arrival blends with
            // whatever direction was last stored.
            if (currentBaseState.nameHash == showState)
            {
                isinshowstate = true;
                onlyOnce = true;
                anim.SetBool(h_hit, false);
                is_hit = false;

                if(reloadArrows.gameObject.activeInHierarchy == false)
                    arrow.gameObject.SetActive(true);

                
                // Game over lowers the bow, sets the won or lost parameter and returns, skipping
                // every later branch this frame.
                if (GameOverScript.gameOver == true)
                {
                    
                    anim.SetFloat(h_takepos,0);
                    bowScriptref.changeTakePos(0);
                    if (GameOverScript.win == true)
                    {
                        anim.SetBool(h_won, true);
                        bowScriptref.changeDuckVariable(true);
                    }
                    else
                    {
                        anim.SetBool(h_lost, true);
                        bowScriptref.changeDuckVariable(true);
                    }
                    return;

                }

                if (dievar == true)
                {
                    bowScriptref.changeDuckVariable(true);
                    anim.SetBool(h_died, true);
                }
                if (duckenabled == true || Input.GetKeyUp("n") == true)
                {

                    Vector3 euler = transform.eulerAngles;
                    euler.x = 0;
                    transform.eulerAngles = euler;
                    anim.SetFloat("duckanim",1);
                    anim.SetBool(h_duck,true);
                    bowScriptref.changeDuckVariable(true);
                    bowRotRef.changeDuck(true);
                    duckenabled = false;
                    
                    notanymore = true;
                    isinduckpos = true;


                }
                else
                {
                    isinduckpos = false;
                }
                // Left wins if both directions are requested. t only drops while above tmin, so
                // with tmin = 0 and t = 1 one move gives t = 0 and a second request is ignored.
                if ((moveleftenabled == true || Input.GetKeyUp("j") == true) && t > tmin)
                {
                        t -= 1;
                        move = true;
                        moveleftenabled = false;
                        TreeAnimation[] terrainlist = FindObjectsOfType(typeof(TreeAnimation)) as TreeAnimation[];
                        for (int i = 0; i < terrainlist.Length; i++)
                        {
                            terrainlist[i].billboard(way[t].transform.position + new Vector3(0, 1f, 0));

                        }
                        Debug.Log("moving 1, t is "+t+" tmax "+tmax+" tmin "+tmin);
                  
                }
                else if ((moverightenabled == true || Input.GetKeyUp("k") == true) && t < tmax)
                {
                        t += 1;
                        move = true;
                        moverightenabled = false;
                        TreeAnimation[] terrainlist = FindObjectsOfType(typeof(TreeAnimation)) as TreeAnimation[];
                        for (int i = 0; i < terrainlist.Length; i++)
                        {
                            terrainlist[i].billboard(way[t].transform.position + new Vector3(0, 1f, 0));

                        }
                        Debug.Log("moving 2, t is "+t+" tmax "+tmax+" tmin "+tmin);
                    
                }
                   

                // Each frame that move stays set here, runningStart raises running and steps
                // toward way[t].
                if (move == true)
                {
                    runningStart();
                }
                
            }


            // Only a stand request is handled in Look Around.
            if (currentBaseState.nameHash == look_Around)
            {
                if (duckdisabled == true)
                {
                    anim.SetBool(h_duck, false);

                }
            }


            // Entering the base-layer Hit state consumes the hit flag so the reaction does not
            // retrigger.
            if (currentBaseState.nameHash == hitRemote)
            {
            
               
                is_hit = false;
                anim.SetBool(h_hit, false);
                

            }


            // Idle resets per-cycle flags, including re-arming once for the reload effect and
            // setting weapon to 0 every frame. It then handles game over, reload, death, duck,
            // fire, move and weapon choice in that order.
            if (currentBaseState.nameHash == idleState)
            {
                bowDrawSoundOneTime = true;
                isinshowstate = false;
                
                standingUp = false;
                
                anim.SetFloat(h_weapon,0);
                once = true;
                if (GameOverScript.gameOver == true)
                {
                    anim.SetFloat(h_takepos,0);
                    bowScriptref.changeTakePos(0);
                    if (GameOverScript.win == true)
                    {
                        anim.SetBool(h_won, true);
                        bowScriptref.changeDuckVariable(true);
                    }
                    else
                    {
                        anim.SetBool(h_lost, true);
                        bowScriptref.changeDuckVariable(true);
                    }
                        return;
                }

                count = 1;


                // A reload from Idle hides the bow arrow and starts the pick animation at the pick
                // speed. reloadtime then re-sends reload after 0.2 s unless a rocket or sniper is
                // held.
                if (reloadenable == true || Input.GetKeyUp("r") == true)
                {
                    arrow.gameObject.SetActive(false);
                    anim.SetFloat(h_animSpeed,animSpeedPickArrow);
                    anim.SetBool(h_reload, true);
                    StartCoroutine(reloadtime());
                    reloadenable = false;
                    arrowNo = 1;
                }
                if (dievar == true)
                {
                    bowScriptref.changeDuckVariable(true);
                    anim.SetBool(h_died, true);
                }

                float step = 0.05f;
                makehide = false;
                moved_dist = 0;
                isinidlestate = true;
                reload = false;
                if (isrunning == false && isreloading == false )
                {
                    if (sniperbaba == true)
                    {

                    }
                }

                // Unlike the ShowArrow duck, ducking from Idle also turns off spine rotation.
                if (duckenabled == true || Input.GetKeyUp("n") == true)
                {

                    Vector3 euler = transform.eulerAngles;
                    euler.x = 0;
                    transform.eulerAngles = euler;
                    anim.SetFloat("duckanim",1);
                    anim.SetBool(h_duck,true);
                    bowScriptref.changeDuckVariable(true);
                    bowRotRef.changeDuck(true);
                    duckenabled = false;
                    
                    notanymore = true;
                    isinduckpos = true;
                    this.transform.GetComponent<rotatespine>().enabled = false;
                }
                else
                {
                    isinduckpos = false;
                }
            

                // Raising takepos to 1 starts the aim. The p key only counts while not being hit,
                // and a pending hit instead pulses the hit parameter and is consumed.
                if (fireenabled == true || ((Input.GetKeyUp("p") == true) && (is_hit == false)))
                {
                    anim.SetFloat(h_takepos,1);
                    bowScriptref.changeTakePos(1);
                    
                    anim.SetBool(h_hit, false);
                        is_hit = false;
                        
                   
                    
                    
                    
                }
                else
                    {
                        if( is_hit == true)
                        {
                        anim.SetBool(h_hit,true);
                        is_hit = false;
                    }
                    }
                
                // Idle moves record direction 1 for left and 2 for right, and disable spine
                // rotation for the run.
                if ((moveleftenabled == true || Input.GetKeyUp("j") == true) && t > tmin)
                {
                        t -= 1;
                        move = true;
                        direction = 1;
                        moveleftenabled = false;
                        TreeAnimation[] terrainlist = FindObjectsOfType(typeof(TreeAnimation)) as TreeAnimation[];
                        for (int i = 0; i < terrainlist.Length; i++)
                        {
                            terrainlist[i].billboard(way[t].transform.position + new Vector3(0, 1f, 0));

                        }
                        this.transform.GetComponent<rotatespine>().enabled = false;
                    
                }
                else if ((moverightenabled == true || Input.GetKeyUp("k") == true) && t < tmax)
                {
                        t += 1;
                        move = true;
                        direction = 2;
                        moverightenabled = false;
                        TreeAnimation[] terrainlist = FindObjectsOfType(typeof(TreeAnimation)) as TreeAnimation[];
                        for (int i = 0; i < terrainlist.Length; i++)
                        {
                            terrainlist[i].billboard(way[t].transform.position + new Vector3(0, 1f, 0));

                        }
                        this.transform.GetComponent<rotatespine>().enabled = false;
                    
                }

              

                // Rocket takes priority over sniper. The sniper also sets weapon to 0.5, and with
                // neither held both weapon flags are cleared.
                if (rocketbaba == true)
                {
                    
                    anim.SetBool(h_rocketinhand,true);
                }
                else if(sniperbaba == true)
                {
                    anim.SetBool(h_sniper,true);
                    anim.SetFloat(h_weapon,0.5f);
                }
                else
                {
                    anim.SetBool(h_rocketinhand,false);
                    anim.SetBool(h_sniper,false);
                }
                
                // The static fire flag also raises the aim, so another script can trigger a shot
                // without a fireenabled request.
                if (fire == true)
                {
                    anim.SetFloat(h_takepos,1);
                    bowScriptref.changeTakePos(1);
                
                }


                // The first movement frame from Idle starts the run and tells the bow it is
                // running.
                if (move == true)
                {
                    
                    runningStart();
                    bowScriptref.changeRunningStatus(true);
                }
                
            }

            // In the base-layer put_Arrow state, reload and hit are dropped. Death or a duck
            // request updates the bow.
            if (currentBaseState.nameHash == put_Arrow)
            {
                anim.SetBool(h_reload,false);
                anim.SetBool(h_hit,false);
                if(dievar == true)
                {
                    bowScriptref.changeDuckVariable(true);
                    anim.SetBool(h_died,true);
                }


                if(duckenabled == true)
                {
                     bowScriptref.changeDuckVariable(true);
                }

                  
            }

            // While fire stays true in charging, a new waitingBow coroutine starts every frame,
            // and each one re-sends take position 1 half a second later.
            if (currentBaseState.nameHash == charging)
            {
                reloadSoundOnce = true;
                anim.SetBool(h_hit,false);
                anim.SetBool(h_recharge,false);
                isreloading = false;
               
                if (fire == true)
                {
                    StartCoroutine(waitingBow());
                    anim.SetFloat(h_takepos,1);
                    bowScriptref.changeTakePos(1);
                    
                }
                if(fireenabled == true || Input.GetKeyUp("p") == true )
                {
                    anim.SetFloat(h_takepos,1);
                    bowScriptref.changeTakePos(1);
                }

                // Once the duck parameter is true, charging keeps re-asserting it, so only a stand
                // request in another state lifts it.
                if( duckenabled == true || (anim.GetBool(h_duck) == true))
                {
                    anim.SetBool(h_duck,true);
                    bowScriptref.changeDuckVariable(true);
                    standingUp = false;
                    duckenabled = false;
                }

                
                
                

            }
            // The base-layer reload mirrors the layer-2 reload, but it also consumes the duck and
            // stand requests it handles.
            if (currentBaseState.nameHash == reloadStatebase)
            {
                 anim.SetBool(h_hit,false);
                if (GameOverScript.gameOver == true)
                    {
                        anim.SetFloat(h_takepos,0);
                        bowScriptref.changeTakePos(0);
                        if (GameOverScript.win == true)
                        {
                            anim.SetBool(h_won, true);
                            bowScriptref.changeDuckVariable(true);
                        }
                        else
                        {
                            anim.SetBool(h_lost, true);
                            bowScriptref.changeDuckVariable(true);
                        }
                            return;
                    }

                if (duckenabled == true)
                {
                    anim.SetBool(h_duck, true);
                    duckenabled = false;
                    bowScriptref.changeDuckVariable(true);
                }

                if (duckdisabled == true)
                {
                    anim.SetBool(h_duck, false);
                    duckdisabled = false;
                    bowScriptref.changeDuckVariable(false);
                }

                if (dievar == true)
                {
                    bowScriptref.changeDuckVariable(true);
                    anim.SetBool(h_died, true);
                }
                
                if (anim.GetBool(h_running) == true)
                {
                    anim.SetBool(h_reload, false);
                    bowScriptref.changeReloadingStatus(false);
                }

               

            }

            // Every TakePos frame hides the aiming dot and restarts its timer, so the dot returns
            // 1.25 s after the last TakePos frame. The bow arrow is hidden because the pooled
            // arrow is launched once per cycle.
            if (currentBaseState.nameHash == takeposState)
            {
                anim.SetBool(h_hit, false);
                is_hit = false;
                showdot = false;
                StartCoroutine(waitForDot());
                 arrow.gameObject.SetActive(false);
                if (onlyOnce == true)
                {
                    InstantiateArrow();
                    onlyOnce = false;
                }
                
                if (GameOverScript.gameOver == true)
                    {
                        anim.SetFloat(h_takepos,0);
                        bowScriptref.changeTakePos(0);
                        if (GameOverScript.win == true)
                        {
                            anim.SetBool(h_won, true);
                            bowScriptref.changeDuckVariable(true);
                        }
                        else
                        {
                            anim.SetBool(h_lost, true);
                            bowScriptref.changeDuckVariable(true);
                        }
                            return;
                    }
                
                    isinidlestate = false;

                
                if (dievar == true)
                {
                    bowScriptref.changeDuckVariable(true);
                    anim.SetBool(h_died, true);
                }

                
                // Once fire is released, reaching arrowNo == quiverSize starts a reload; otherwise
                // the bow is lowered back to idle.
                if (fire == false)
                {

                    if (arrowNo == quiverSize)
                    {
                        StartCoroutine(reloadtime());
                    }
                    else
                    {
                        anim.SetFloat(h_takepos,0);
                        bowScriptref.changeTakePos(0);
                    }
                }

                if (duckenabled == true)
                {
                    anim.SetBool(h_duck,true);
                    
                    bowScriptref.changeDuckVariable(true);
                }

                if (duckdisabled == true)
                {
                    anim.SetBool(h_duck,false);
                    
                }
            }

            // Duck handles death before win, and both are suppressed while a grenade is held.
            // makehide is set here so a run that began while ducked re-ducks on arrival.
            if (currentBaseState.nameHash == duckState)
            {
                newDuck = true;
                
                anim.SetBool(h_hit,false);
                if( dievar == true && grenadebaba == false)
                    {
                        bowScriptref.changeDuckVariable(true);
                        anim.SetBool(h_died,true);
                    }
                else if( GameOverScript.win == true && grenadebaba == false)
                {
                    anim.SetBool(h_won,true);
                    bowScriptref.changeDuckVariable(true);
                }
                    

                time_for_duck_sound += Time.deltaTime;
                
                moved_dist = 0;
                makehide = true;
                bowScriptref.changeReloadingStatus(false);
                reload = false;
                isinidlestate = true;
                
                // Reloading from a duck follows the same steps as from Idle, without hiding the
                // bow arrow first.
                if (reloadenable == true || Input.GetKeyUp("r") == true)
                {
                    anim.SetFloat(h_animSpeed,animSpeedPickArrow);
                    anim.SetBool(h_reload, true);
                    StartCoroutine(reloadtime());
                    reloadenable = false;
                    arrowNo = 1;
                }

                // With a rocket in hand, a stand request leaves the duck. If the duck came during
                // a reload, duckInReload and reload are cleared too.
                if(anim.GetBool(h_rocketinhand) == true && duckdisabled == true)
                {
                    if(duckedInReload == true)
                    {
                        anim.SetBool(h_duckInReload,false);
                        anim.SetBool(h_reload,false);
                        anim.SetBool(h_duck,false);
                    }
                    else
                    {
                        anim.SetBool(h_duck,false);
                    }

                    duckdisabled = false;
                }
               
                // A left move while ducked sets something, which drives the direction blend toward
                // 0 below.
                if ((moveleftenabled == true || Input.GetKeyUp("j") == true) && t > tmin)
                {
                        direction = 1;
                        move = true;

                        t -= 1;
                        moveleftenabled = false;
                        something = true;
                        TreeAnimation[] terrainlist = FindObjectsOfType(typeof(TreeAnimation)) as TreeAnimation[];
                        for (int i = 0; i < terrainlist.Length; i++)
                        {
                            terrainlist[i].billboard(way[t].transform.position + new Vector3(0, 1f, 0));

                        }
                        // Seed for the blend from the current direction value d. If d > 0.6 or d <
                        // 0.3, weights becomes 0; between 0.4 and 0.6 it is unchanged; at exactly
                        // 0.4, 0.6 or anywhere from 0.3 to 0.4 it is also unchanged.
                        if (anim.GetFloat(h_direction) > (3f / 5f))
                        {


                            weights = 0;

                        }
                        else if (anim.GetFloat(h_direction) < (3f / 5f) && anim.GetFloat(h_direction) > (2f / 5f))
                        {


                        }
                        else if (anim.GetFloat(h_direction) < (3f / 10f))
                        {

                            weights = 0.0f;
                        }

                        Debug.Log("moving 5, t is "+t+" tmax "+tmax+" tmin "+tmin);
                    
                }
                else if ((moverightenabled == true || Input.GetKeyUp("k") == true) && t < tmax)
                {
                        direction = 2;
                        move = true;

                        t += 1;
                        moverightenabled = false;
                        nothing = true;
                        TreeAnimation[] terrainlist = FindObjectsOfType(typeof(TreeAnimation)) as TreeAnimation[];
                        for (int i = 0; i < terrainlist.Length; i++)
                        {
                            terrainlist[i].billboard(way[t].transform.position + new Vector3(0, 1f, 0));

                        }

                        // If d > 0.6, weights becomes 1; if d < 0.3, it becomes 0.5; values in
                        // between leave it unchanged.
                        if (anim.GetFloat(h_direction) > (3f / 5f))
                        {


                            weights = 1;

                        }
                        else if (anim.GetFloat(h_direction) < (3f / 5f) && anim.GetFloat(h_direction) > (2f / 5f))
                        {


                        }
                        else if (anim.GetFloat(h_direction) < (3f / 10f))
                        {

                            weights = 0.5f;

                        }

                        Debug.Log("moving 6, t is "+t+" tmax "+tmax+" tmin "+tmin);
             
                }
                
                // Mathf.Lerp clamps its factor to 0..1. Toward 0, increment shrinks by 3 per
                // second: at 50 fps 0.5 becomes 0.44, and weights of 1 drops to 0.56; once
                // increment reaches 0 the value stops changing. Toward 1, increment grows but the
                // blend pauses while d is between 0.4 and 0.6. Both flags are cleared only in the
                // duck-run state.
                if (something == true)
                {
                    increment -= Time.deltaTime * 3;
                    weights = Mathf.Lerp(weights, 0, increment);
                    anim.SetFloat(h_direction, weights);

                    

                }
                else if (nothing == true)
                {
                    if (anim.GetFloat(h_direction) < (3f / 5f) && anim.GetFloat(h_direction) > (2f / 5f))
                    {
                    }
                    else
                    {
                        increment += Time.deltaTime * 3;
                        weights = Mathf.Lerp(weights, 1, increment);
                        anim.SetFloat(h_direction, weights);
                    }
                }
                else
                {
                    increment = 0.5f;

                }
            
                // Standing up re-enables spine rotation, resets the duck sound timer and lifts the
                // duck on the Animator, bow and bow rotation.
                if (duckdisabled == true || Input.GetKeyUp("n") == true)
                {
                    GetComponent<rotatespine>().enabled = true;
                    standingUp = true;
                    ducked = false;
                    time_for_duck_sound = 0;
                    anim.SetFloat("duckanim",0);
                    anim.SetBool(h_duck,false);
                    bowScriptref.changeDuckVariable(false);
                    bowRotRef.changeDuck(false);
                    duckdisabled = false;
                }
                
                if (move == true)
                {
                    runningStart();
                    bowScriptref.changeRunningStatus(true);
                }
                
            }
            else if(currentBaseState.nameHash == duckrunState)
            {
                is_hit = false;
                nothing = false;
                something = false;
                isinidlestate = false;
                isinduckpos = false;
                              
                if ( dievar == true )
                    {
                        bowScriptref.changeDuckVariable(true);
                        anim.SetBool(h_died,true);
                    }
                    else if (won == true)
                    {
                        anim.SetBool(h_won,true);
                        bowScriptref.changeDuckVariable(true);
                    }

                UnityEngine.Debug.Log("t in duckrun "+t);

                // Arrival is within 0.09 units. MoveTowards never overshoots, so the position
                // eventually lands inside this radius.
                float distance = (way[t].transform.position - this.transform.position).magnitude;

                if(distance < 0.09f)
                {
                    // On arrival the direction parameter is eased toward 0 after a left move or
                    // toward 1 after a right move, at 10 per second of blend.
                    if(direction == 1)
                    {
                        float interpolate = Mathf.Lerp(anim.GetFloat(h_direction),0f,Time.deltaTime*10);
                        anim.SetFloat(h_direction,interpolate);
                    }
                    else if(direction == 2)
                    {
                        float interpolate = Mathf.Lerp(anim.GetFloat(h_direction),1f,Time.deltaTime*10);
                        anim.SetFloat(h_direction,interpolate);
                    }
                    

                    move = false;
                    if(!anim.GetBool(h_duck))
                    {
                        GetComponent<rotatespine>().enabled = true;
                    }
                    speed1 = 0;
                    anim.SetFloat(h_speed,1);
                    // A run that started from Duck ends ducked again.
                    if (makehide == true)
                    {
                        anim.SetFloat("duckanim",1);
                        anim.SetBool(h_duck, true);
                        bowScriptref.changeDuckVariable(true);
                        bowRotRef.changeDuck(true);

                    }
                    moveleftenabled = false;
                    moverightenabled = false;
                    anim.SetBool(h_running, false);
                    bowScriptref.changeRunningStatus(false);
                    // The character snaps exactly onto the waypoint and turns back to face the
                    // camera angle plus 180.
                    this.transform.position = way[t].transform.position;
                    Vector3 euler1 = this.transform.eulerAngles; 
                    euler1.y = ShooterGameCamera.tangleH + 180;
                    this.transform.eulerAngles = euler1;
                }
                else
                {
                    // Each frame moves up to 12 units per second toward way[t]; at 50 fps that is
                    // 0.24 units per frame.
                    moved_dist += Time.deltaTime *3;
                    Mathf.Clamp(moved_dist, Time.deltaTime * 3, Time.deltaTime * 12);
                    this.transform.position = Vector3.MoveTowards(this.transform.position, way[t].transform.position, Time.deltaTime * 12);
                    Vector3 dir = way[t].transform.position - this.transform.position;
                    // Turns toward the waypoint at 10 per second of slerp and raises the speed
                    // parameter so the run blends up.
                    Quaternion rot = Quaternion.LookRotation(dir);
                    this.transform.rotation = Quaternion.Slerp(this.transform.rotation, rot, 10 * Time.deltaTime);
                    speed1 += Time.deltaTime * 10;
                    anim.SetFloat(h_speed,speed1);
                }

                



            }

            
            else if (currentBaseState.nameHash == deadState)
            {
                // In the death state, reload and every hit parameter are cleared and the in-hand
                // reload arrows are hidden.
                anim.SetBool(h_reload,false);
            
               bowScriptref.changeReloadingStatus(false);
                
                reloadArrows.gameObject.SetActive(false);
                    anim.SetBool(h_hit, false);
                    anim.SetBool(h_hit1, false);
                    anim.SetBool(h_hit2, false);
                    anim.SetBool(h_hit3, false);
                    anim.SetBool(h_hitduck, false);
                    anim.SetBool(h_hitduck2, false);
                
                
            }

            else if (currentBaseState.nameHash == wonState||currentBaseState.nameHash == lostState)
            {
                
                // The end-of-match sound needs sound enabled and a d_missionstart(Clone) child
                // under the main camera's parent. missionWin copies the won parameter.
                if(oneTime == true && SettingsLanlerio.isSound == true){
                    MultipleSounds mp = Camera.main.transform.parent.transform.Find("d_missionstart(Clone)").GetComponent<MultipleSounds>();
                    mp.missionWin = anim.GetBool(h_won);
                    mp.callsound(4);
                    oneTime = false;
                }
               
                // Won or lost freezes spine rotation, ends any reload, hides all arrows and
                // effects, and clears every hit parameter each frame.
                this.transform.GetComponent<rotatespine>().enabled = false;
                anim.SetBool(h_reload,false);
                bowScriptref.changeReloadingStatus(false);
                arrow.gameObject.SetActive(false);
                reloadArrows.gameObject.SetActive(false);
                anim.SetBool(h_hit, false);
                 anim.SetBool(h_hit1, false);
                    anim.SetBool(h_hit2, false);
                    anim.SetBool(h_hit3, false);
                    anim.SetBool(h_hitduck, false);
                    anim.SetBool(h_hitduck2, false);
                startReloadingEffectObj.SetActive(false);
                reloadedEffectObj.SetActive(false);
            }
        

        
    }

    /// <summary>
    /// Swaps the start-reloading effect for the reloaded effect and shows the arrows in hand.
    /// </summary>
    public void showReloadArrows(int i)
    {
        startReloadingEffectObj.SetActive(false);
        reloadedEffectObj.SetActive(true);
        reloadArrows.gameObject.SetActive(true);
    }

    /// <summary>
    /// Ends a reload by putting the arrow on the bow, hiding the in-hand arrows and refilling the
    /// quiver up to quiverSize. It also switches the animation to the slower put speed.
    /// </summary>
    public void getArrow()
    {
        reloadedEffectObj.SetActive(false);
        arrow.gameObject.SetActive(true);
        reloadArrows.gameObject.SetActive(false);
        for(int i = 1; i< quiverSize + 1;i++)
        {
            if(arrowBack[i-1] != null)
            {
                arrowBack[i-1].gameObject.SetActive(true);
            }

        }
        anim.SetBool(h_reload,false);
        anim.SetFloat(h_animSpeed,animSpeedPutArrow);
        // The bow stands only when the character is not ducked and layer 2 is not already in
        // put_Arrow_1.
        if(anim.GetBool(h_duck) == false)
        {
            if(layer2CurrentState.nameHash != put_Arrow1)
            {
                bowScriptref.changeDuckVariable(false);
            }
                
        }
    }

    /// <summary>
    /// After 0.8 s, the bow's duck state is set from whichever base state Update last stored.
    /// </summary>
    IEnumerator waitforbow()
    {
        yield return new WaitForSeconds(0.8f);
        if(currentBaseState.nameHash == duckState )
        {
             bowScriptref.changeDuckVariable(true);
        }
        else
         {
            bowScriptref.changeDuckVariable(false);
        }
    }

    /// <summary>
    /// The quiver is refilled and the in-hand arrows hidden after 0.4 s; after another 0.4 s the
    /// bow arrow returns and the bow stands.
    /// </summary>
    IEnumerator waitForReload()
    {
          yield return new WaitForSeconds(0.4f);
          for(int i = 1; i< quiverSize + 1;i++)
        {
            arrowBack[i-1].gameObject.SetActive(true);
        }
        reloadArrows.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.4f);
      arrow.gameObject.SetActive(true);
      bowScriptref.changeDuckVariable(false);
    }

    /// <summary>
    /// The bow arrow is hidden at once. After 0.2 s the reload animation starts unless a rocket or
    /// sniper is held, and the bow is marked ducked.
    /// </summary>
    IEnumerator reloadtime()
    {
        arrow.gameObject.SetActive(false);
        
        yield return new WaitForSeconds(0.2f);
        if(anim.GetBool(h_rocketinhand) == false && anim.GetBool(h_sniper) == false)
        {
            anim.SetFloat(h_animSpeed,(animSpeedPickArrow));
            anim.SetBool(h_reload, true);
        }
        
        bowScriptref.changeDuckVariable(true);
         arrowNo = 1;
        reloadvar = false;
        // once is set true in Start and on every Idle frame and cleared here. A second reloadtime
        // finishing before Idle runs again does not show the start effect, nor does one with a
        // rocket in hand.
        if (once == true)
        {
            if (anim.GetBool(h_rocketinhand) == false)
            {
                startReloadingEffectObj.SetActive(true);
            }
        }

        once = false;
    }

    /// <summary>
    /// After 0.2 s, clears the duck on the Animator, bow and bow rotation.
    /// </summary>
    IEnumerator begin_with_duck()
    {
        yield return new WaitForSeconds(0.2f);
        anim.SetBool(h_duck, false);
        bowScriptref.changeDuckVariable(false);
        bowRotRef.changeDuck(false);
    }
    void stopReloading()
    {
        
        reloadedEffectObj.SetActive(false);

     }

    void enable()
    {
        GetComponent<rotatespine>().enabled = true;
    }
    /// <summary>
    /// Maps accuracy to the upper bound of a random spread, so higher accuracy gives a smaller
    /// spread. Up to 0.5 the bound is 0.8; up to 0.6 it is 0.65; up to 0.7 it is 0.5; below 0.85 it
    /// is 0.1; from 0.85 the spread is 0. For acc = 0.65 the result is Random.Range(0, 0.5). A NaN
    /// input matches no branch and yields 0.
    /// </summary>
    void setAccuracy(float acc)
    {
        float weightforacc = 0;
        if(acc <= 0.5f)
        {
            weightforacc = UnityEngine.Random.Range(0f,0.8f);
        }
        else if(acc <= 0.6f && acc > 0.5f)
        {
            weightforacc = UnityEngine.Random.Range(0f,0.65f);
        }
        else if(acc <= 0.7f && acc > 0.6f)
        {
            weightforacc = UnityEngine.Random.Range(0f,0.5f);
        }
        else if(acc < 0.85f && acc > 0.7f)
        {
            weightforacc = UnityEngine.Random.Range(0f,0.1f);
        }
        else if(acc >= 0.85f)
        {
            weightforacc = 0f;
        }
        
        // Writes the result to a static on enemygunsconfigMainBot, shared by everything that reads
        // it.
        enemygunsconfigMainBot.Accuracy = weightforacc;
    }

    

    /// <summary>
    /// Shows the in-hand reload arrows after 0.6 s.
    /// </summary>
    IEnumerator waiting()
    {
        yield return new WaitForSeconds(0.6f);
        reloadArrows.gameObject.SetActive(true);
    }

    /// <summary>
    /// Re-sends take position 1 to the bow after 0.5 s.
    /// </summary>
    IEnumerator waitingBow()
    {
        yield return new WaitForSeconds(0.5f);
        bowScriptref.changeTakePos(1);
    }

    /// <summary>
    /// Restores the aiming dot 1.25 s after being started.
    /// </summary>
    IEnumerator waitForDot()
    {
        yield return new WaitForSeconds(1.25f);
        showdot = true;
    }

    /// <summary>
    /// Called every frame while move is set. It raises running, lowers the bow and steps up to 5
    /// units per second toward way[t] with speed 0.08. Once the Animator reaches duck-run, that
    /// branch continues at 12 units per second and handles arrival.
    /// </summary>
    void runningStart()
    {
        anim.SetBool(h_running,true);
        bowScriptref.changeRunningStatus(true);
        anim.SetFloat(h_takepos,0);
        bowScriptref.changeTakePos(0);
        Debug.Log("t is "+t);
        this.transform.position = Vector3.MoveTowards(this.transform.position, way[t].transform.position, Time.deltaTime * 5);
        anim.SetFloat(h_speed, 0.08f);
        Vector3 dir = way[t].transform.position - this.transform.position;
        Quaternion rot = Quaternion.LookRotation(dir);
        this.transform.rotation = Quaternion.Slerp(this.transform.rotation, rot, 10 * Time.deltaTime);
        
    }
}
