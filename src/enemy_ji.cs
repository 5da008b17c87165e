/*
 * Runs wave-based enemy spawning and end-of-round scoring for a shooter scene, and shares its
 * counters with other scripts through static fields. StartGame zeroes those counters, asks the
 * levelwavescript for the first wave's enemy counts, and reads named scene objects into flat
 * arrays of positions, spawn points and waypoints for the assault, sniper and rocket classes.
 * Update then waits out a short start delay and settles a multiplayer game over once. It also ends
 * the round three seconds after the player dies, starts the next wave when killed_no reaches
 * enemy_count, and spawns one enemy per timer tick through the three instantiation methods. calc
 * turns hits, kills and elapsed time into score, coin and cash, and OnGUI draws the sliding wave
 * banner whose textures loadTex loads.
 */
using UnityEngine;
using System.Collections;


/// <summary>
/// Most counters here are static, so other scripts read and write them without a reference to this
/// component, and they keep their values across scene loads until StartGame or OnDestroy resets
/// them.
/// </summary>
public class enemy_ji : MonoBehaviour {

    private enum LevelsEnums
    {
        Level,
        NoOfTogglePosAssault,
        StartingPosTogAs,
        NoOfAssaultPos,
        StartingPosAs,
        NoOfTogglePosRocket,
        StartingPosTogRo,
        NoOfRocketPos,
        StartingPosRo,
        NoOfTogglePosSniper,
        StartingPosTogSn,
        NoOfSniperPos,
        StartingPosSn
    }

    private enum PositionsEnums
    {
        PositioNO,
        WayPoint,
        Type,
        CantFireAt,
        SpawnPointX,
        SpawnPointY,
        SpawnPointZ,
        PositionX,
        PositionY,
        PositionZ,
        WayPointX,
        WayPointY,
        WayPointZ,
        NoOfNeighbourers
    }


	 bool already;
	 bool already1;
	 float time1;
	 float time3;
	float time4;
	 /// <summary>
	 /// Seconds accumulated since rotatespine.died became true; Update acts on the death once this
	 /// passes 3.
	 /// </summary>
	 float time_dead;

	 /// <summary>
	 /// Set by OnGUI two seconds after screen turns true.
	 /// </summary>
	 bool wait_complete;
	private GameObject tut;
	/// <summary>
	/// Camera destination used by delayRespawn when the player is revived; WantedPos must set it
	/// before Revive is called.
	/// </summary>
	private Vector3 wantedPos;

	/// <summary>
	/// Set when the last wave listed by levelwavescript.no_of_wave has been cleared, which forces
	/// the win branch in Update.
	/// </summary>
	private bool over;
	private GameObject empty;

	private int env;
	/// <summary>
	/// Scene roots whose children named pos1..posN and sp1..spN supply standing positions and spawn
	/// points; the child count of each positions root sets how many slots its class has.
	/// </summary>
	private GameObject enemies_assault;
	private GameObject creation_pts_assault;
	private GameObject enemies_sniper;
	private GameObject creation_pts_sniper;
	private GameObject enemies_rocket;
	private GameObject creation_pts_rocket; 
    private GameObject waypointCreationAssault;
    private GameObject waypointCreationRocket;
    private GameObject waypointCreationSnipper;
    private GameObject toggleAssualt;
    private GameObject toggleRocket;
    private GameObject toggleSniper;

    private GameObject player;
    
    /// <summary>
    /// Together with bullets_fired this gives accuracy as bullets_hit / bullets_fired, taken as 0
    /// when nothing was fired.
    /// </summary>
    public static int bullets_hit;					//number of bullets hit
	public static int bullets_fired;					//number of bullets fired

	public static int headshots_agg;
	public static  int score;							// score gained in a wave
	public static int maxkill;							// maximum kills in a wave
	public static bool isGameStarted;
	/// <summary>
	/// Once true, Update neither spawns nor advances waves; it is set when the round ends by death
	/// or by winning.
	/// </summary>
	public bool screen;
	public Texture2D back;


	/// <summary>
	/// Three textures drawn side by side in the banner: the current wave digit, a slash, and the
	/// total wave count.
	/// </summary>
	public Texture2D[] waveNumber;

	
	public static int killcnt;							//killcount based on level
    public static int killsPlayer;
    public static int deathsPlayer;
    public static int deathsEnemy;

	public GUISkin skin1;
	public GUISkin skin2;
	public static int local_sel;

	public static int playerpos;

	public static int headshots;

	/// <summary>
	/// Kills in the current wave; when it equals enemy_count the wave is over and it is folded into
	/// killcnt and reset.
	/// </summary>
	public static int killed_no;							//number of kills in a wave
	/// <summary>
	/// Seconds since the last spawn; it only grows while more enemies remain to spawn in the wave,
	/// and a spawn happens once it exceeds p.
	/// </summary>
	public float time;									//timer for calculating the time of instantiation
	/// <summary>
	/// Lets the 0.3 second start delay in Update load the first banner texture exactly once.
	/// </summary>
	private static bool IsFirstTime;

	public static bool inc;

	public GameObject currentGun;

	public int level;

	/// <summary>
	/// Remaining spawns per class for the current wave, refilled from wave on each new wave; Update
	/// spawns all assault first, then snipers, then rockets.
	/// </summary>
	public int assault;									//number of assault enimes
	public int snip;									//number of sniper enimes
	public int rocket;									// number of rocket enimes
	public int wave_num;								// wave number
	/// <summary>
	/// Number of enemies in the current wave, compared with both j1 (spawned) and killed_no
	/// (killed).
	/// </summary>
	public int enemy_count;								// total number of enimes in a wave

	/// <summary>
	/// Per-prefab remaining counts copied from wave. Assault spawning draws from e1 to e10 in
	/// order, sniper spawning from e7 and e8, and rocket spawning from e13 and e14, so e7 and e8
	/// are shared between the assault and sniper paths.
	/// </summary>
	public int e1;
	public int e2;
	public int e3;
	public int e4;
	public int e5;
	public int e6;
	public int e7;
	public int e8;
	public int e9;
	public int e10;
	public int e11;
	public int e12;

	public int e13;
	public int e14;
	public levelwavescript wave;
	/// <summary>
	/// Indexed like spawnpt_assault: slot k holds the world position of child pos(k+1).
	/// </summary>
	public static Vector3[] enemypositions_assault;		// positions of assault enimes
	public static Vector3[] enemypositions_sniper;		// positions of sniper enimes
	public Font font1;
	public Font font2;
	public Font font3;
	public static Vector3[] enemypositions_rocket;		// positions of rocket enimes
	public static bool [] status_duck;
	public static bool [] status_shadow;
	public static bool [] move_status;
	public int [] count_assault;
	public int [] count_sniper;
	public int [] count_rocket;
	private Texture2D[] tex;
	public Texture2D im;
	public Texture2D transparent;
	
	/// <summary>
	/// Vertical offset of the wave banner in pixels, driven by Update while show is true.
	/// </summary>
	private float x;

	public static bool wait;	
	/// <summary>
	/// Set by OnGUI after the banner has been on screen for 10 seconds; Update then slides the
	/// banner up and off.
	/// </summary>
	private bool move;
	/// <summary>
	/// Update returns immediately until StartGame has finished filling the arrays and sets this to
	/// true.
	/// </summary>
	private bool startedMulti=false;
    private int[] t;

    public static bool stop;
    public int sum1_assault;
    public int sum1_sniper;
    public int sum1_rocket;
    private int o;
    private int q;
    /// <summary>
    /// Enemies spawned so far in the current wave; its value plus one becomes each spawned enemy's
    /// id.
    /// </summary>
    public int j1;
    /// <summary>
    /// Zero-based index of the current wave, raised by Update each time a wave is cleared.
    /// </summary>
    public static int i;
    /// <summary>
    /// Next slot in AIBotsGenerator.instance.AIBots for a remote-controlled enemy; reset to 5 at
    /// start and at each new wave.
    /// </summary>
    public static int ID;
    /// <summary>
    /// Set by Revive(true) so that a death after three seconds takes the normal game-over path
    /// instead of the multiplayer-enemy scoreboard path.
    /// </summary>
    public bool wanna_die=false;
    public static bool not_dead_yet =false;
    public static Vector3[] spawnpt_assault;
    public static Vector3[] spawnpt_sniper;
    public static Vector3[] spawnpt_rocket;
    private int b;
    private int c;
    private int e;
    private int th_time;
    private int g;
    /// <summary>
    /// How many slots of each class's permutation have already been handed out this wave; reset to
    /// 0 when a wave ends.
    /// </summary>
    private int y_assault;
    private int y_sniper;
    private int y_rocket;
    private int z;
    /// <summary>
    /// Every waypoint of all assault groups packed end to end; group k occupies
    /// starting_waypoints_assault[k] up to starting_waypoints_assault[k] +
    /// number_of_waypoints_assault[k] - 1.
    /// </summary>
    public static Vector3[] waypoint_container_assault;
    public static int[] number_of_waypoints_assault;
    public static int[] starting_waypoints_assault;
    public static Vector3[] waypoint_container_sniper;
    public static int[] number_of_waypoints_sniper;
    public static int[] starting_waypoints_sniper;
    public static Vector3[] waypoint_container_rocket;
    public static int[] number_of_waypoints_rocket;
    public static int[] starting_waypoints_rocket;
    /// <summary>
    /// Kill streak value; maxkill is raised to it when the round ends.
    /// </summary>
    public static int cont_kill;
    public static int diff;
    public static int d;
    /// <summary>
    /// Spawn interval threshold in seconds; after the first spawn it is fixed at 2.
    /// </summary>
    public float p;
    /// <summary>
    /// Seconds since spawning began; calc copies it into gameplaytime and compares it with th_time
    /// minutes.
    /// </summary>
    public float time2;
    public float speed;

    /// <summary>
    /// Permutations of slot indices used to pick positions without repeats within a wave; StartGame
    /// fills them with 0..length-1.
    /// </summary>
    private int[] ab_assault;
    private int[] ab_sniper;
    private int[] ab_rocket;

    public static float endingprob= 00f;

    private int length_assault;
    private int length_sniper;
    private int length_rocket;

	public static int[] status_int;
	public bool[] status_bool;
	public bool[] status_boolrock;
	public static int[] wavenumber;

    public GameObject score_anim;
    public GameObject tuteLanlerio;

    private int baric_cnt;
	private int hang_chk;
	private bool level_wait;
    /// <summary>
    /// Medal multiplier for multiplayer, Max(RankIndex - 6, 1): RankIndex 9 gives 3, while any
    /// RankIndex of 7 or below gives 1.
    /// </summary>
    public int multiplier = 1;

    public static int Total_score;
    public static int Total_score_Enemy;
    public static int cash;							//cash gained 
    public static int coin;							//coins gained
    public static int grenade;
    public static bool winner;
    public static float gameplaytime;
    private string final_score;
	public static bool baric;
	public static bool dead;
	public static bool no_ammo;
	public static bool gameover;
	public static bool revive;

    public static int totalEnemies;
    public int sum1;

    public static Vector3[] spawnpt;
    public static  Vector3[] waypoint_container;	//all waypoints
    public static  int[] number_of_waypoints;
    public static  int[] starting_waypoints;
    public int medals;
    public static int medalsEnemy;
    public bool once;
    /// <summary>
    /// Seconds spent in the single-player start delay; Update stops returning early once this
    /// passes 0.3.
    /// </summary>
    private float timerDelay = 0;

    public float accuracy;			// accuracy

    public static bool enemyFull = false;

    public Material[] mat = new Material[8] ;


	/// <summary>
	/// Sum of the widths of the banner image and the three wave-number textures, computed by
	/// loadTex.
	/// </summary>
	int wavewidth;
    float scalefactor=1;
    int[] wave_stage = new int[]{3,4,5,6,7};
	bool show= true;
	bool cando= true;
	/// <summary>
	/// Wave index that ends the round in a win, set to level + 3; for example, level 2 needs i to
	/// reach 5.
	/// </summary>
	public int total=3;


    /// <summary>
    /// Single player starts immediately; in other game types StartGame runs only when SetPosition
    /// is called, and until then startedMulti stays false and Update does nothing.
    /// </summary>
    void Start()
	{
        if (BIOMenu.gameType == GameType.SinglePlayer)
        {
            StartGame();
        }
        Total_score_Enemy = 0;
		ID = 5;
        medalsEnemy = 0;

        Debug.Log("startedMulti 1" + startedMulti);
    }

    /// <summary>
    /// Resets all shared counters, reads the first wave's composition, and builds every position,
    /// spawn point and waypoint array; it must complete before Update or any instantiation method
    /// uses those arrays.
    /// </summary>
    void StartGame()
    {
        isGameStarted = false;
        HUD.deadCountHUD = 0;
        IsFirstTime=true;
        totalEnemies = 0;


        // Two-sided scenes use the roots with the Enemy suffix; otherwise the plain names are
        // used.
        if (GlobalScript.isTwoMain)
        {
            enemies_assault = GameObject.Find("Enemy_positions_assaultEnemy");
            creation_pts_assault = GameObject.Find("spawnpts_assaultEnemy");
            enemies_sniper = GameObject.Find("Enemy_positions_sniperEnemy");
            creation_pts_sniper = GameObject.Find("spawnpts_sniperEnemy");
            enemies_rocket = GameObject.Find("Enemy_positions_rocketEnemy");
            creation_pts_rocket = GameObject.Find("spawnpts_rocketEnemy");
        }
        else
        {
            enemies_assault = GameObject.Find("Enemy_positions_assault");
            creation_pts_assault = GameObject.Find("spawnpts_assault");
            enemies_sniper = GameObject.Find("Enemy_positions_sniper");
            creation_pts_sniper = GameObject.Find("spawnpts_sniper");
            enemies_rocket = GameObject.Find("Enemy_positions_rocket");
            creation_pts_rocket = GameObject.Find("spawnpts_rocket");
        }

        WonMultiPlayer.gameOverMulti = false;

        deathsPlayer = 0;
        deathsEnemy = 0;
        killsPlayer = 0;
        not_dead_yet = false;
        FirstAnimatorScript.Game_Pause=false;
        FirstAnimatorScript.mute_Audio = false;
        baric = false;
        dead = false;
        no_ammo = false;
        gameover = false;
        Total_score = 0;
        cash = 0;
        coin = 0;
        grenade = 0;
        gameplaytime = 0;
        bullets_hit = 0;
        bullets_fired = 0;
        headshots_agg = 0;
        score = 0;
        maxkill = 0;
        killcnt = 0;
        inc = false;
        test = true;
        local_sel = 0;
        playerpos = 0;
        headshots = 0;
        killed_no = 0;
        stop = false;
        sum1_sniper = 0;
        sum1_rocket = 0;
        sum1_assault = 0;
        j1 = 0;
        i = 0;
        cont_kill = 0;
        diff = 0;
        d = 0;
        startingprob = .02f;
        endingprob = 00f;
        winner = false;
        once = true;

        // The banner image is loaded here because loadTex reads im.width, so it must exist before
        // loadTex runs.
        im = (Texture2D)Resources.Load("wave3/wave", typeof(Texture2D));


        env = 1;
        score = 0;
        GameOverScript.gameOver = false;

        rotatespine.died = false;
        FirstAnimatorScript.alive = true;
        FirstAnimatorScript.dievar = false;
        FirstAnimatorScript.rocketbaba = false;
        FirstAnimatorScript.sniperbaba = false;
        no_ammo = false;
        i = 0;
        j1 = 0;
        q = 0;
        killcnt = 0;
        killed_no = 0;
        headshots = 0;
        cont_kill = 0;
        diff = 0;
        maxkill = 0;
        wait_complete = false;


        RagdoLLinstantiatorNEW.deaddestroy = false;
        RagdoLLinstantiatorNEW.deathcount = 0;
        dead = false;

        empty = Instantiate(Resources.Load("empty"), Vector3.zero, Quaternion.identity) as GameObject;

        Debug.Log("in enemy_ji startgame");
        // design() must run first so that enemy_count, the class counts and e1 to e14 read below
        // describe the first wave.
        wave.design();
        enemy_count = wave.enemy_count;
        assault = wave.infantry_bow;
        snip = wave.infantry_spear;
        rocket = wave.rocket;
        e1 = wave.e1;
        e2 = wave.e2;
        e3 = wave.e3;
        e4 = wave.e4;
        e5 = wave.e5;
        e6 = wave.e6;
        e7 = wave.e7;
        e8 = wave.e8;
        e9 = wave.e9;
        e10 = wave.e10;
        e11 = wave.e11;
        e12 = wave.e12;
        e13 = wave.e13;
        e14 = wave.e14;
        t = new int[10];
        e = 300;

        // Accumulates across waves; Update adds each new wave's enemy_count.
        totalEnemies += enemy_count;

        speed = 1.6f;


        int cnt = 0;
        int cns = 0;
        int cnr = 0;
        int cn = 0;




        // The number of pos children under each positions root sets the slot count of its class;
        // every spawn, position and waypoint lookup below expects matching names numbered
        // 1..length.
        length_assault = enemies_assault.transform.childCount;
        length_sniper = enemies_sniper.transform.childCount;
        length_rocket = enemies_rocket.transform.childCount;

        GameObject[] waypoints_assault = new GameObject[length_assault];
        GameObject[] waypoints_sniper = new GameObject[length_sniper];
        GameObject[] waypoints_rocket = new GameObject[length_rocket];


        number_of_waypoints_assault = new int[length_assault];
        starting_waypoints_assault = new int[length_assault];

        number_of_waypoints_sniper = new int[length_sniper];
        starting_waypoints_sniper = new int[length_sniper];

        number_of_waypoints_rocket = new int[length_rocket];
        starting_waypoints_rocket = new int[length_rocket];


        ab_assault = new int[length_assault];  
        ab_sniper = new int[length_sniper];
        ab_rocket = new int[length_rocket];

        // Identity permutation that instantiation_assault later shuffles in place.
        for (int k = 0; k < length_assault; k++)
        {

            ab_assault[k] = k;
           
        }
        // First pass counts the waypoints in every group so that the flat container can be sized
        // exactly.
        if (!GlobalScript.isTwoMain)
        {
            for (int ctr = 0; ctr < length_assault; ctr++)
            {

                waypoints_assault[ctr] = GameObject.Find("waypoint_assault/waypoint" + (ctr + 1));
                sum1_assault += waypoints_assault[ctr].transform.childCount;
            }
        }
        else
        {
            for (int ctr = 0; ctr < length_assault; ctr++)
            {

                waypoints_assault[ctr] = GameObject.Find("waypoint_assaultEnemy/waypoint" + (ctr + 1));
                sum1_assault += waypoints_assault[ctr].transform.childCount;
            }
        }
        waypoint_container_assault = new Vector3[sum1_assault];

        // Second pass copies the groups in order. For example, groups of 3 and 2 waypoints give
        // starting [0, 3], number [3, 2] and a container of length 5; cnt is the group's start and
        // cn the offset inside it.
        for (int k = 0; k < length_assault; k++)
        {

            starting_waypoints_assault[k] = cnt;

            for (int j = waypoints_assault[k].transform.childCount, l = 0; l < j; l++)
            {

                waypoint_container_assault[cnt + cn] = waypoints_assault[k].transform.Find("waypoint" + (k + 1) + "_" + (l + 1)).transform.position;
                cn++;
            }
            number_of_waypoints_assault[k] = cn;
            cnt += cn;
            cn = 0;

        }


        for (int k = 0; k < length_sniper; k++)
        {
            ab_sniper[k] = k;
     
        }

        // Sniper waypoint groups always come from waypoint_sniper, whatever isTwoMain is.
        for (int ctr = 0; ctr < length_sniper; ctr++)
        {

            waypoints_sniper[ctr] = GameObject.Find("waypoint_sniper/waypoint" + (ctr + 1));
            sum1_sniper += waypoints_sniper[ctr].transform.childCount;
        }
        waypoint_container_sniper = new Vector3[sum1_sniper];

        for (int k = 0; k < length_sniper; k++)
        {

            starting_waypoints_sniper[k] = cns;

            for (int j = waypoints_sniper[k].transform.childCount, l = 0; l < j; l++)
            {

                waypoint_container_sniper[cns + cn] = waypoints_sniper[k].transform.Find("waypoint" + (k + 1) + "_" + (l + 1)).transform.position;
                cn++;
            }
            number_of_waypoints_sniper[k] = cn;
            cns += cn;
            cn = 0;

        }

        for (int k = 0; k < length_rocket; k++)
        {
            ab_rocket[k] = k;

        }

       
        // A rocket group that is not found adds nothing to the total count.
        for (int ctr = 0; ctr < length_rocket; ctr++)
        {

            waypoints_rocket[ctr] = GameObject.Find("waypoint_rocket/waypoint" + (ctr + 1));
            if (waypoints_rocket[ctr] != null)
            {
                sum1_rocket += waypoints_rocket[ctr].transform.childCount;
            }
        }
        waypoint_container_rocket = new Vector3[sum1_rocket];

        for (int k = 0; k < length_rocket; k++)
        {

            starting_waypoints_rocket[k] = cnr;

            for (int j = waypoints_rocket[k].transform.childCount, l = 0; l < j; l++)
            {

                waypoint_container_rocket[cnr + cn] = waypoints_rocket[k].transform.Find("waypoint" + (k + 1) + "_" + (l + 1)).transform.position;
                cn++;
            }
            number_of_waypoints_rocket[k] = cn;

            cnr += cn;
            cn = 0;

        }

        enemypositions_assault = new Vector3[length_assault];
        spawnpt_assault = new Vector3[length_assault];

        count_assault = new int[length_assault];

        // Position k reads child pos(k+1), and spawn point l reads child sp(l+1), so the two
        // arrays share indices with the ab permutations.
        for (int k = 0; k < length_assault; k++)
        {
            enemypositions_assault[k] = enemies_assault.transform.Find("pos" + (k + 1)).transform.position;

		}


        for (int l = 0; l < length_assault; l++)
        {
            spawnpt_assault[l] = creation_pts_assault.transform.Find("sp" + (l + 1)).transform.position;

        }

        enemypositions_sniper = new Vector3[length_sniper];
        spawnpt_sniper = new Vector3[length_sniper];
        count_sniper = new int[length_sniper];

        for (int k = 0; k < length_sniper; k++)
        {
            enemypositions_sniper[k] = enemies_sniper.transform.Find("pos" + (k + 1)).transform.position;
		}

		for (int l = 0; l < length_sniper; l++)
        {
            spawnpt_sniper[l] = creation_pts_sniper.transform.Find("sp" + (l + 1)).transform.position;

        }



        enemypositions_rocket = new Vector3[length_rocket];
        spawnpt_rocket = new Vector3[length_rocket];
        count_rocket = new int[length_rocket];

        for (int k = 0; k < length_rocket; k++)
        {
            enemypositions_rocket[k] = enemies_rocket.transform.Find("pos" + (k + 1)).transform.position;
		}


		for (int l = 0; l < length_rocket; l++)
        {
            spawnpt_rocket[l] = creation_pts_rocket.transform.Find("sp" + (l + 1)).transform.position;
        }
		// q is the level number: total waves = q + 3, g = 40 points per kill, and th_time = 4 + 2q
		// minutes (level 3 gives 10 minutes) as the time allowance used in calc.
		q = GlobalScript.level;
		total = q+3;
		stop=false;
		g = 40;
		d = 25;
		th_time = 4 + q * 2;

        // Example: RankIndex 8 gives a multiplier of 2.
        multiplier = Mathf.Max(GlobalScript.RankIndex - 6,1);


        // From here on Update may run its per-frame logic.
        startedMulti = true;

        Debug.Log("startedMulti 2" + startedMulti);
    } 



    /// <summary>
    /// Unless the match is multiplayer or single play of TypeOne, both this component and
    /// enemy_jiEnemy are disabled before Start, so neither runs Start or Update.
    /// </summary>
    void Awake()
    {
        if (BIOMenu.gameType != GameType.MultiPlayer && PlayGameType.singlePlayGameType != SinglePlayGameType.TypeOne)
        {
            GetComponent<enemy_jiEnemy>().enabled = false;
            GetComponent<enemy_ji>().enabled = false;
        }
    }

    /// <summary>
    /// Runs StartGame and then rebuilds the assault roots, permutation, waypoints, positions and
    /// spawn points; the sniper and rocket data keep what StartGame built.
    /// </summary>
    public void SetPosition()
    {
        Debug.Log("setting positions");
        StartGame();


        if (GlobalScript.isTwoMain)
        {
            enemies_assault = GameObject.Find("Enemy_positions_assaultEnemy");
            creation_pts_assault = GameObject.Find("spawnpts_assaultEnemy");
            enemies_sniper = GameObject.Find("Enemy_positions_sniperEnemy");
            creation_pts_sniper = GameObject.Find("spawnpts_sniperEnemy");
            enemies_rocket = GameObject.Find("Enemy_positions_rocketEnemy");
            creation_pts_rocket = GameObject.Find("spawnpts_rocketEnemy");


            int cnt = 0;
            int cn = 0;
           

            GameObject[] waypoints_assault = new GameObject[length_assault];
            for (int k = 0; k < length_assault; k++)
            {

                ab_assault[k] = k;

            }
            if (!GlobalScript.isTwoMain)
            {
                for (int ctr = 0; ctr < length_assault; ctr++)
                {

                    waypoints_assault[ctr] = GameObject.Find("waypoint_assault/waypoint" + (ctr + 1));
                    sum1_assault += waypoints_assault[ctr].transform.childCount;
                }
            }
            else
            {
                for (int ctr = 0; ctr < length_assault; ctr++)
                {

                    waypoints_assault[ctr] = GameObject.Find("waypoint_assaultEnemy/waypoint" + (ctr + 1));
                    sum1_assault += waypoints_assault[ctr].transform.childCount;
                }
            }
            waypoint_container_assault = new Vector3[sum1_assault];

            for (int k = 0; k < length_assault; k++)
            {

                starting_waypoints_assault[k] = cnt;

                for (int j = waypoints_assault[k].transform.childCount, l = 0; l < j; l++)
                {

                    waypoint_container_assault[cnt + cn] = waypoints_assault[k].transform.Find("waypoint" + (k + 1) + "_" + (l + 1)).transform.position;
                    cn++;
                }
                number_of_waypoints_assault[k] = cn;
                cnt += cn;
                cn = 0;

            }
        }
        else
        {
            enemies_assault = GameObject.Find("Enemy_positions_assault");
            creation_pts_assault = GameObject.Find("spawnpts_assault");
            enemies_sniper = GameObject.Find("Enemy_positions_sniper");
            creation_pts_sniper = GameObject.Find("spawnpts_sniper");
            enemies_rocket = GameObject.Find("Enemy_positions_rocket");
            creation_pts_rocket = GameObject.Find("spawnpts_rocket");



            int cnt = 0;
            int cn = 0;
          


            GameObject[] waypoints_assault = new GameObject[length_assault];

            for (int k = 0; k < length_assault; k++)
            {

                ab_assault[k] = k;

            }
            if (!GlobalScript.isTwoMain)
            {
                for (int ctr = 0; ctr < length_assault; ctr++)
                {

                    waypoints_assault[ctr] = GameObject.Find("waypoint_assault/waypoint" + (ctr + 1));
                    sum1_assault += waypoints_assault[ctr].transform.childCount;
                }
            }
            else
            {
                for (int ctr = 0; ctr < length_assault; ctr++)
                {

                    waypoints_assault[ctr] = GameObject.Find("waypoint_assaultEnemy/waypoint" + (ctr + 1));
                    sum1_assault += waypoints_assault[ctr].transform.childCount;
                }
            }
            waypoint_container_assault = new Vector3[sum1_assault];

            for (int k = 0; k < length_assault; k++)
            {

                starting_waypoints_assault[k] = cnt;

                for (int j = waypoints_assault[k].transform.childCount, l = 0; l < j; l++)
                {

                    waypoint_container_assault[cnt + cn] = waypoints_assault[k].transform.Find("waypoint" + (k + 1) + "_" + (l + 1)).transform.position;
                    cn++;
                }
                number_of_waypoints_assault[k] = cn;
                cnt += cn;
                cn = 0;

            }

        }

        enemypositions_assault = new Vector3[length_assault];
        spawnpt_assault = new Vector3[length_assault];

        count_assault = new int[length_assault];

        for (int k = 0; k < length_assault; k++)
        {
            enemypositions_assault[k] = enemies_assault.transform.Find("pos" + (k + 1)).transform.position;

        }

       

        for (int l = 0; l < length_assault; l++)
        {
            spawnpt_assault[l] = creation_pts_assault.transform.Find("sp" + (l + 1)).transform.position;

        }
    }

    /// <summary>
    /// Per-frame driver for the round; the order of the blocks matters, because the game-over
    /// branch returns before any banner, death, wave or spawn handling.
    /// </summary>
    void Update () {

        // In a tutorial nothing happens until isGameStarted is set.
        if (!isGameStarted && GlobalScript.isTutorial)
        {
            return; ;
        }

        
        if (!startedMulti)
        {
            return;
        }


        // Single player waits for the camera transition to finish; multiplayer runs at once.
        if (CameraTransitions.startTheGame || BIOMenu.gameType == GameType.MultiPlayer)
        {
            // Single-player levels other than 1 and 2 hold everything back for the first 0.3
            // seconds, loading the wave 1 banner on the first frame.
            if (BIOMenu.gameType == GameType.SinglePlayer && GlobalScript.level !=1 && GlobalScript.level != 2)
            {
                if (timerDelay > 0.3f && once)
                {

                    // After the delay, level 21 clears once, which changes the banner condition in
                    // OnGUI and guards the once blocks below.
                    if (GlobalScript.level == 21)
                    {
                        once = false;
                    }
                }
                else if (timerDelay <= 0.3f)
                {

                    if (IsFirstTime)
                    {
                        loadTex(1);
                        IsFirstTime = false;
                    }


                    timerDelay += Time.deltaTime;
                    return;
                }
            }

            // Multiplayer end of match: accuracy is computed, the winner is decided by comparing
            // scores with HUD.scoreEnemy, and the rewards are granted only while once is still
            // true.
            if (WonMultiPlayer.gameOverMulti)
            {
                if (bullets_fired != 0)
                {
                    accuracy = (bullets_hit) / (float)(bullets_fired);
                }
                else
                {
                    accuracy = 0;
                }
                Debug.Log("accuracy " + accuracy);

                // On equal scores winner keeps its previous value and neither win nor lose
                // experience is granted.
                if (Total_score > HUD.scoreEnemy)
                {
                    winner = true;
                    if (once)
                    {
                        ScoreMultiplayer.death_Blows++;
                        ScoreMultiplayer.CoinCalculate(ScoreMultiplayer.CoinFactor.WinBonus, GlobalScript.enemySquad, 0, 0);
                        ScoreMultiplayer.ExperienceCalculate(ScoreMultiplayer.ExperienceFactor.Win);
                    }
                        
                }
                else if (Total_score < HUD.scoreEnemy)
                {
                    winner = false;
                    if (once)
                    {
                        ScoreMultiplayer.ExperienceCalculate(ScoreMultiplayer.ExperienceFactor.Lose);
                    }
                }

                if (once)
                {
                    Debug.Log("multiplier " + multiplier + " rank " + GlobalScript.rank +" rank no. " + GlobalScript.RankIndex);

                    ScoreMultiplayer.CoinCalculate(ScoreMultiplayer.CoinFactor.accuracyBonus, GlobalScript.enemySquad, headshots,accuracy);
                    ScoreMultiplayer.CoinCalculate(ScoreMultiplayer.CoinFactor.KillBonus, GlobalScript.enemySquad, killsPlayer, 0);
                    ScoreMultiplayer.MedalCalculate(Total_score * multiplier);

                    once = false;

                    // Human matches send the final experience and medals to the remote side
                    // through a Photon hashtable; AI bot matches skip this.
                    if (!GlobalScript.isAIBot)
                    {
                        ExitGames.Client.Photon.Hashtable hashtable = new ExitGames.Client.Photon.Hashtable();
                        hashtable.Add("XP", ScoreMultiplayer.Experience);
                        hashtable.Add("M", ScoreMultiplayer.Medals);

                        usePhoton.instance.GameInstance.PlayerLocal.SendScoreGameOver(hashtable);
                    }
                }
                
                // Returning here stops all spawning and wave logic for the rest of the match.
                return;
            }

            time2 += Time.deltaTime;

            // Slides the banner down by 3.6% of the target (0.3 × screen height − 100) per frame.
            // With a height of 1000 the target is 200 and the step is 7.2 pixels. After OnGUI sets
            // move, it slides up 12 pixels per frame until x reaches −100, then parks at −30 and
            // hides.
            if (show)
            {
                if (x < Screen.height * .3f - 100 && !move)
                {
                    x += (Screen.height * .3f - 100) * 0.03f * 1.2f;
                }

                if (move && x > -100)
                {
                    x -= (Screen.height * .3f - 100) * 0.03f * 2;
                }
                else if (move)
                {
                    x = -30;
                    speed = 1.6f;
                    move = false;
                    show = false;

                }


            }



            // Waits three seconds after the player's death before settling the round, and dead
            // ensures this runs only once.
            if (rotatespine.died && !dead)
            {

                time_dead += Time.deltaTime;
                if (time_dead > 3)
                {

                    // In a match against a multiplayer enemy, a player who has not chosen to give
                    // up gets the scoreboard instead: medalsEnemy = Max(Total_score_Enemy × 0.01 −
                    // 7, 0), so 1200 points give 5.
                    if (!wanna_die && GlobalScript.ismultiplayerEnemy)
                    {
                        not_dead_yet = true;
                        ScoreMultiplayer.MedalCalculate(Total_score * multiplier);
                        medalsEnemy = (int)Mathf.Max(((Total_score_Enemy * 0.01f) - 7), 0);
                        InGameDeath.PrintScoreMultiplayer(NotificationScreenScript.playername, killsPlayer, deathsPlayer, ScoreMultiplayer.MedalsAddFactor,1,Total_score,  GlobalScript._multiplayerEnemyName, enemy_jiEnemy.killsOpponent, deathsEnemy, medalsEnemy, 1, Total_score_Enemy,false);
                        dead = true;
                    }
                    else
                    {
                        // Otherwise the round ends: the streak and the current wave's kills are
                        // folded in, calc runs with dead true, and screen stops spawning.
                        if (maxkill < cont_kill)
                        {
                            maxkill = cont_kill;
                        }
                        killcnt += killed_no;

                        dead = true;
                        GameOverScript.gameOver = false;
                        calc();
                        screen = true;

                        // Free-for-all multiplayer shows its own score screen and disables input
                        // right away; pausebutton.once keeps this from repeating.
                        if (BIOMenu.gameType == GameType.MultiPlayer && PlayGameType.multiPlayType == MultiPlayType.FreeToAll && pausebutton.once)
                        {
                            pausebutton.once = false;
                            tuteLanlerio.SetActive(false);
                            multiplayerExit();
                            if (!SceneLoader.isLowerEndDevice)
                            {
                                GameObject.Find("SoundBackgroundExtra(Clone)").GetComponent<AudioSource>().mute = true;
                            }

                            Instantiate(Resources.Load("ScoreMultiLanlerioChord"));

                            HUD.fireenabled = false;
                            HUD.zoomenabled = false;
                            UIToolkit.angleH1 = 0f;
                            UIToolkit.angleV1 = 0f;
                            no_ammo = true;
                        }
                        else
                        {
                            // Other modes report a loss and run showscore as a coroutine, which
                            // waits two seconds before showing results.
                            GameOverScript.win = false;			//sends the status of player wining or loosing the game
                            StartCoroutine("showscore");		// calculates the score and displays it
                        }

                        GameOverScript.resultScreen = false;
                    }
                }
            }

            // A cleared wave: the slot counters reset so that every position can be picked again
            // in the next wave.
            if (killed_no == enemy_count && !screen)
            {
                y_assault = 0;
                y_rocket = 0;
                y_sniper = 0;

                // If levelwavescript still has waves left, the next one is designed and its counts
                // loaded; otherwise over marks the last wave as done.
                if (i < levelwavescript.no_of_wave - 1)
                {
                    i++;
                    cando = true;
                    levelwavescript.wave_num++;

                    ID = 5;
                    wave.design();
                    enemy_count = wave.enemy_count;
                    assault = wave.infantry_bow;
                    snip = wave.infantry_spear;
                    rocket = wave.rocket;

                    e1 = wave.e1;
                    e2 = wave.e2;
                    e3 = wave.e3;
                    e4 = wave.e4;
                    e5 = wave.e5;
                    e6 = wave.e6;
                    e7 = wave.e7;
                    e8 = wave.e8;
                    e9 = wave.e9;
                    e10 = wave.e10;
                    e11 = wave.e11;
                    e12 = wave.e12;
                    e13 = wave.e13;
                    e14 = wave.e14;
                    totalEnemies += enemy_count;


                }
                else {
                    over = true;
                }


                // killcnt keeps the running total of kills over the round, and killed_no restarts
                // for the new wave.
                killcnt += killed_no;

                killed_no = 0;


                // Win when i reaches total or the waves run out. For example, with level 0, total
                // is 3, and after the third cleared wave i becomes 3; if no_of_wave were 2, over
                // would trigger the win after the second wave instead.
                if ((i >= total || over))
                {
                    if (bullets_fired != 0)
                    {
                        accuracy = (bullets_hit) / (float)(bullets_fired);
                    }
                    else
                    {
                        accuracy = 0;
                    }
                    Debug.Log("<color=red> accu is " + accuracy + " " + ScoreSinglePlayer.accuracyBonusInCoins + "</color>");
                    GameOverScript.win = true;
                    GameOverScript.gameOver = true;
                    ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.AccuracyBonus, GlobalScript.episode, GlobalScript.level, accuracy);
                    GameOverScript.resultScreen = true;
                    ScoreSinglePlayer.CoinCalculate( ScoreSinglePlayer.CoinFactor.MissionBonus, GlobalScript.episode, GlobalScript.level,0);
                    ScoreSinglePlayer.ExperienceCalculate(ScoreSinglePlayer.ExperienceFactor.Win);
                    ScoreSinglePlayer.MedalCalculate(GlobalScript.level,GlobalScript.episode,headshots);

                    GameOverScript.resultScreen = true;
                    screen = true;
                    calc();
                    WonSinglePlayer.PrintScore(true, ScoreSinglePlayer.Experience, ScoreSinglePlayer.Medals, ScoreSinglePlayer.missionBonusInCoins, gameplaytime, ScoreSinglePlayer.singleShotKillBonusInCoins, ScoreSinglePlayer.accuracyBonusInCoins, "HeadShot");

                    startingprob = .02f;
                    

                }
                else
                {
                    // Not finished yet, so the banner is shown again for wave i + 1.
                    show = true;
                    loadTex(i + 1);
                }

                // j1 restarts so the spawn timer below begins the new wave.
                j1 = 0;
                already = false;
                already1 = false;
  
            }

            // One spawn per tick: assault enemies first, then snipers, then rockets. The sound
            // plays on the first spawn of a class, when its counter still equals the wave's
            // original count.
            if (time > p && j1 < enemy_count && !screen)
            {
                if (assault != 0)
                {
                    instantiation_assault();
                    assault--;
            
                }
                else if (snip != 0)
                {
                    instantiation_sniper();
                    if (snip== wave.infantry_spear)
                    {
                        Camera.main.transform.Find("d_missionstart(Clone)").GetComponent<MultipleSounds>().callsound(0);
                    }
                    snip--;
              
                }
                else if (rocket != 0)
                {
                    instantiation_rocket();
                    if (rocket == wave.rocket)
                    {
                        Camera.main.transform.Find("d_missionstart(Clone)").GetComponent<MultipleSounds>().callsound(1);
                    }
                    rocket--;
                }

            
                j1++;
                p = 2;
                time = 0;
            }
            // enemyFull tells other scripts that every enemy of the wave has been spawned.
            if (j1 == enemy_count)
            {
                enemyFull = true;
                cando = false;
            }
            else
            {
                enemyFull = false;
            }
            // The spawn timer only runs while spawns remain, so time starts from its leftover
            // value at the next wave.
            if (j1 < enemy_count)
            {
                time += Time.deltaTime;
            }
        }
    }

    /// <summary>
    /// Hands the camera over from ShooterGameCamera to CameraOnDie and lets that component set
    /// itself up.
    /// </summary>
    void invokeSmoothFollow()
    {
        Camera.main.transform.parent.GetComponent<ShooterGameCamera>().enabled = false;
        Camera.main.transform.parent.GetComponent<CameraOnDie>().enabled = true;

        Camera.main.transform.parent.GetComponent<CameraOnDie>().assign();
    }

    /// <summary>
    /// Ends the game without a win and requests the result screen.
    /// </summary>
    public void setGameOver()
    {
        GameOverScript.gameOver = false;
        GameOverScript.resultScreen = true;
        startingprob = .02f;

    }

    /// <summary>
    /// Picks an unused assault slot by a partial Fisher–Yates shuffle. z is drawn from the unpicked
    /// prefix and swapped into slot length − 1 − y, which is then taken. For example, with length 4
    /// and y 0, z = 1 swaps ab[3] and ab[1], giving slot 1; the next call draws from [0, 3) and
    /// fills slot 2. A wave must not request more assault enemies than length_assault, or the slot
    /// index falls below zero.
    /// </summary>
    void instantiation_assault()
    {

        GameObject enemy=null;
        Random.InitState(15);


        z = Random.Range(0, length_assault - y_assault);
        Debug.Log("z=" + z);



        int ts1 = ab_assault[length_assault - 1 - y_assault];
        ab_assault[length_assault - 1 - y_assault] =  ab_assault[z];
        ab_assault[z] = ts1;



        // y_assault never rises above length_assault.
        if (y_assault <= length_assault - 1)
        {
            y_assault++;

        }

        // The slot just filled, at index length − 1 − (y − 1).
        local_sel = ab_assault[length_assault- 1 - (y_assault - 1)];
        
        float prob = Random.Range(0f, 1f);

        // Uses the first prefab whose counter is non-zero, marks the chosen position as occupied,
        // adds one to its occupant count, and tags the enemy with id j1 + 1.
        if (e1 != 0)
        {
            enemy = Instantiate(Resources.Load("Multiplayer_T1/realenemy11"), spawnpt_assault[local_sel], Quaternion.identity) as GameObject;
            enemy.GetComponent<enemy_ai_timimg>().enemytype = 1; //infantry_bow

            enemies_assault.GetComponent<position>().positionfeature[local_sel].occupied = true;
            enemies_assault.GetComponent<position>().positionfeature[local_sel].enemiesAtPos+=1;

            enemy.GetComponent<enemy_script>().id = j1 + 1;
            e1--;

            // On level 28 each prefab also gets a fixed squad and level.
            if (GlobalScript.level == 28) {
                enemy.GetComponent<enemy_script>().squad = 1;
                enemy.GetComponent<enemy_script>().level = 1;
            }


        }
        else if (e2 != 0)
        {
            enemy = Instantiate(Resources.Load("Multiplayer_T1/realenemy12"), spawnpt_assault[local_sel], Quaternion.identity) as GameObject;
            enemy.GetComponent<enemy_ai_timimg>().enemytype = 1; //infantry_bow
							
			enemies_assault.GetComponent<position>().positionfeature[local_sel].occupied = true;
            enemies_assault.GetComponent<position>().positionfeature[local_sel].enemiesAtPos+=1;

            enemy.GetComponent<enemy_script>().id = j1 + 1;


            e2--;

            if (GlobalScript.level == 28) {
                enemy.GetComponent<enemy_script>().squad = 1;
                enemy.GetComponent<enemy_script>().level = 1;
            }

        }
        else if (e3 != 0)
        {
            enemy = Instantiate(Resources.Load("Multiplayer_T1/realenemy13"), spawnpt_assault[local_sel], Quaternion.identity) as GameObject;
            enemy.GetComponent<enemy_ai_timimg>().enemytype = 1; //infantry_bow
			
			enemies_assault.GetComponent<position>().positionfeature[local_sel].occupied = true;
            enemies_assault.GetComponent<position>().positionfeature[local_sel].enemiesAtPos+=1;
            enemy.GetComponent<enemy_script>().id = j1 + 1;

            e3--;

            if (GlobalScript.level == 28) {
                enemy.GetComponent<enemy_script>().squad = 1;
                enemy.GetComponent<enemy_script>().level = 2;
            }
        }
        else if (e4 != 0)
        {
            enemy = Instantiate(Resources.Load("Multiplayer_T1/realenemy14"), spawnpt_assault[local_sel], Quaternion.identity) as GameObject;
            enemy.GetComponent<enemy_ai_timimg>().enemytype = 1; //infantry_bow
			
			enemies_assault.GetComponent<position>().positionfeature[local_sel].occupied = true;
            enemies_assault.GetComponent<position>().positionfeature[local_sel].enemiesAtPos+=1;
            enemy.GetComponent<enemy_script>().id = j1 + 1;

            e4--;

            if (GlobalScript.level == 28) {
                enemy.GetComponent<enemy_script>().squad = 1;
                enemy.GetComponent<enemy_script>().level = 2;
            }
        }
        else if (e5 != 0)
        {
            enemy = Instantiate(Resources.Load("Multiplayer_T1/realenemy15"), spawnpt_assault[local_sel], Quaternion.identity) as GameObject;
            enemy.GetComponent<enemy_ai_timimg>().enemytype = 1; //infantry_bow
		
			enemies_assault.GetComponent<position>().positionfeature[local_sel].occupied = true;
            enemies_assault.GetComponent<position>().positionfeature[local_sel].enemiesAtPos+=1;
            enemy.GetComponent<enemy_script>().id = j1 + 1;
            e5--;


            if (GlobalScript.level == 28) {
                enemy.GetComponent<enemy_script>().squad = 2;
                enemy.GetComponent<enemy_script>().level = 1;
            }
        }
        else if (e6 != 0)
        {
            enemy = Instantiate(Resources.Load("Multiplayer_T1/realenemy16"), spawnpt_assault[local_sel], Quaternion.identity) as GameObject;
            enemy.GetComponent<enemy_ai_timimg>().enemytype = 1; //infantry_bow
			
			enemies_assault.GetComponent<position>().positionfeature[local_sel].occupied = true;
            Debug.Log("--------e6 enemy T1--------" + local_sel);
            enemies_assault.GetComponent<position>().positionfeature[local_sel].enemiesAtPos+=1;
            enemy.GetComponent<enemy_script>().id = j1 + 1;
            e6--;

            if (GlobalScript.level == 28) {
                enemy.GetComponent<enemy_script>().squad = 2;
                enemy.GetComponent<enemy_script>().level = 1;
            }
        }
        else if (e7 != 0)
        {
            enemy = Instantiate(Resources.Load("Multiplayer_T1/realenemy17"), spawnpt_assault[local_sel], Quaternion.identity) as GameObject;
            enemy.GetComponent<enemy_ai_timimg>().enemytype = 1; //infantry_bow
			
			enemies_assault.GetComponent<position>().positionfeature[local_sel].occupied = true;
            enemy.GetComponent<enemy_script>().id = j1 + 1;

            enemies_assault.GetComponent<position>().positionfeature[local_sel].enemiesAtPos+=1;
            e7--;

        }
        else if (e8 != 0)
        {
            enemy = Instantiate(Resources.Load("Multiplayer_T1/realenemy18"), spawnpt_assault[local_sel], Quaternion.identity) as GameObject;
            enemy.GetComponent<enemy_ai_timimg>().enemytype = 1; //infantry_bow
			
			enemies_assault.GetComponent<position>().positionfeature[local_sel].occupied = true;
            enemy.GetComponent<enemy_script>().id = j1 + 1;
            enemies_assault.GetComponent<position>().positionfeature[local_sel].enemiesAtPos+=1;
            e8--;

        }
        else if (e9 != 0)
        {
            enemy = Instantiate(Resources.Load("Multiplayer_T1/realenemy19"), spawnpt_assault[local_sel], Quaternion.identity) as GameObject;
            enemy.GetComponent<enemy_ai_timimg>().enemytype = 1; //infantry_bow
			
			enemies_assault.GetComponent<position>().positionfeature[local_sel].occupied = true;
            enemy.GetComponent<enemy_script>().id = j1 + 1;
            enemies_assault.GetComponent<position>().positionfeature[local_sel].enemiesAtPos+=1;
            e9--;

        }
        else if (e10 != 0)
        {
            enemy = Instantiate(Resources.Load("Multiplayer_T1/realenemy20"), spawnpt_assault[local_sel], Quaternion.identity) as GameObject;
            enemy.GetComponent<enemy_ai_timimg>().enemytype = 1; //infantry_bow
			
			enemies_assault.GetComponent<position>().positionfeature[local_sel].occupied = true;
            enemy.GetComponent<enemy_script>().id = j1 + 1;
            enemies_assault.GetComponent<position>().positionfeature[local_sel].enemiesAtPos+=1;
            e10--;

        }
        // enemy is only assigned when one of e1 to e10 is non-zero, so the wave's assault count
        // must not exceed their sum; the opponent-side AI timing component is switched off on
        // every spawned enemy.
        enemy.GetComponent<enemy_aitimingEnemy>().neck = null;
        enemy.GetComponent<enemy_aitimingEnemy>().enabled=false;

        // In a match against a multiplayer enemy, spawned enemies take the player's squad and
        // level. Outside AI bot matches, each also gets an AIRemote registered at AIBots[ID], and
        // ID then advances.
        if (GlobalScript.ismultiplayerEnemy)
        {
            enemy.GetComponent<enemy_script>().squad = GlobalScript.playerSquad;
            enemy.GetComponent<enemy_script>().level = GlobalScript.playerSquadLevel;

            if (!GlobalScript.isAIBot)
            {
                AIRemote t = enemy.AddComponent<AIRemote>();
                t.ID = ID;

                AIBotsGenerator.instance.AIBots[ID] = enemy;

				enemy.GetComponent<enemy_ai_timimg>().ID = ID;

                ID++;
            }
        }
    }


    /// <summary>
    /// Same slot sampling as instantiation_assault, using the sniper permutation. It looks up the
    /// positions root by name, Enemy_positions_sniper, rather than through enemies_sniper, and does
    /// not change enemiesAtPos.
    /// </summary>
    void instantiation_sniper()
    {
        GameObject enemy = null;
        z = Random.Range(0, length_sniper - y_sniper);
        int ts1 = ab_sniper[length_sniper - 1 - y_sniper];
        ab_sniper[length_sniper - 1 - y_sniper] = ab_sniper[z];
        ab_sniper[z] = ts1;

        if (y_sniper <= length_sniper - 1)
        {
            y_sniper++;

        }

        local_sel = ab_sniper[length_sniper - 1 - (y_sniper - 1)];

        float prob = Random.Range(0f, 1f);

        if (e7 != 0)
        {
            enemy = Instantiate(Resources.Load("Multiplayer_T1/realenemy17"), spawnpt_sniper[local_sel], Quaternion.identity) as GameObject;
            enemy.GetComponent<enemy_ai_timimg>().enemytype = 2; //infantry_spear
            
            GameObject.Find("Enemy_positions_sniper").GetComponent<position>().positionfeature[local_sel].occupied = true;

            enemy.GetComponent<enemy_script>().id = j1 + 1;

            e7--;

        }
        else if (e8 != 0)
        {
            enemy = Instantiate(Resources.Load("Multiplayer_T1/realenemy18"), spawnpt_sniper[local_sel], Quaternion.identity) as GameObject;
            enemy.GetComponent<enemy_ai_timimg>().enemytype = 2; //infantry_spear
            
			GameObject.Find("Enemy_positions_sniper").GetComponent<position>().positionfeature[local_sel].occupied = true;

			enemy.GetComponent<enemy_script>().id = j1 + 1;
            e8--;

        }
        enemy.GetComponent<enemy_aitimingEnemy>().enabled=false;

    }
    /// <summary>
    /// Same slot sampling for rocket enemies, drawing from e13 and then e14 and marking slots on
    /// the root named Enemy_positions_rocket.
    /// </summary>
    void instantiation_rocket()
    {
        GameObject enemy = null;
        z = Random.Range(0, length_rocket - y_rocket);
        int ts1 = ab_rocket[length_rocket - 1 - y_rocket];
        ab_rocket[length_rocket - 1 - y_rocket] = ab_rocket[z];
        ab_rocket[z] = ts1;

        if (y_rocket <= length_rocket - 1)
        {
            y_rocket++;

        }

        local_sel = ab_rocket[length_rocket - 1 - (y_rocket - 1)];

        float prob = Random.Range(0f, 1f);

        if (e13 != 0)
        {
            enemy = Instantiate(Resources.Load("Multiplayer_T1/realenemy23"), spawnpt_rocket[local_sel], Quaternion.identity) as GameObject;
            enemy.GetComponent<enemy_ai_timimg>().enemytype = 3; //rocket
	
			GameObject.Find("Enemy_positions_rocket").GetComponent<position>().positionfeature[local_sel].occupied = true;

			enemy.GetComponent<enemy_script>().id = j1 + 1;

            e13--;

        }
        else if (e14 != 0)
        {
            enemy = Instantiate(Resources.Load("Multiplayer_T1/realenemy24"), spawnpt_rocket[local_sel], Quaternion.identity) as GameObject;
            enemy.GetComponent<enemy_ai_timimg>().enemytype = 3; //rocket
            
			GameObject.Find("Enemy_positions_rocket").GetComponent<position>().positionfeature[local_sel].occupied = true;

			enemy.GetComponent<enemy_script>().id = j1 + 1;
            e14--;

        }
        enemy.GetComponent<enemy_aitimingEnemy>().enabled=false;

    }

    private System.Collections.IEnumerator waiting()
    {

        yield return new WaitForSeconds(5.5f);
    }


    /// <summary>
    /// Revive(false) brings the player back with full health and moves the camera to wantedPos;
    /// Revive(true) accepts the death, restarts time, and plays the lost sound so the three-second
    /// death check in Update can end the round.
    /// </summary>
    public void Revive(bool isdied) {
        SoundController sound_controller = FindObjectOfType (typeof(SoundController)) as SoundController;
		if (!isdied) {
			// Clearing time_dead and the death flags stops Update from treating the old death as
			// still pending.
			time_dead = 0;
            wanna_die = false;
			revive = true;
			rotatespine.died = false;
			Time.timeScale = 1.0f;
			FirstAnimatorScript.dievar = false;
			FirstAnimatorScript.alive = true;
			
			Transform thj=GameObject.FindGameObjectWithTag("Player").transform;

            thj.GetComponent<FirstAnimatorScript> ().enabled = true;
			thj.rotation = new Quaternion (0, 0, 0, 0);

            if (BIOMenu.gameType == GameType.MultiPlayer && !GlobalScript.isAIBot)
            {
                // Human multiplayer matches also respawn the networked player.
                thj.GetComponent<PlayerLocal>().Respawn();
            }

            dead = false;
            not_dead_yet = false;
            // Health is restored to the maximum and pushed to the HUD before the camera move
            // starts.
            DamageReciever1 donner = thj.GetComponent<DamageReciever1>();
            donner.hitPoints = donner.maxhitpoint;
            HUD.sethealth(donner.hitPoints);

            donner.setPos();
            Vector3 finalTarget = thj.transform.position;

            // The camera flies toward wantedPos while looking at the player's current position.
            StartCoroutine(delayRespawn(wantedPos, finalTarget, thj));
            if (SettingsLanlerio.isSound && sound_controller != null) {
				sound_controller.StartSound ();
			}

        }
        else
        {
                // dead is cleared so that the death check in Update runs again, now with wanna_die
                // set.
                wanna_die = true;
                dead = false;
                Time.timeScale = 1.0f;
				sound_controller.StopSound ();
				transform.GetComponent<AudioSource>().clip = (Resources.Load("LostSound")as AudioClip) as AudioClip;
				transform.GetComponent<AudioSource>().Play();
        }
    }

    void showHudNow()
    {
                tuteLanlerio.SetActive(true);
    }


    /// <summary>
    /// Draws the wave banner and times the pause before results; a pause or a finished multiplayer
    /// scoreboard suppresses it.
    /// </summary>
    void OnGUI()
    {
        if (FirstAnimatorScript.Game_Pause)
        {
            return;
        }


        Rect rect = new Rect(Screen.width / 2 - 200, Screen.height / 2 - 100, 400, 200);

        if (not_dead_yet && GameOverScript.gameOver)
        {
            return;
        }


        // time1 is advanced on each OnGUI call, and Unity may call OnGUI more than once per frame.
        if (show)
        {
            time1 += Time.deltaTime;

            if (time1 > 10f)
            {
                move = true;
                time1 = 0;
            }


            if (GUI.skin != skin1)
            {
                GUI.skin = skin2;
            }

            // The banner is only drawn for single-player levels above 1 outside the tutorial, and
            // only once the starting tutorial flag is off.
            if (GlobalScript.level > 1 && !GlobalScript.ismultiplayerEnemy && !GlobalScript.isTutorial 
                && !AppPrefsNew.GetBool("IsStartingTut", true)) {
				if (!once || !IsFirstTime) {

					// The group is centred horizontally at height x, and the banner image and the
					// three number textures are laid left to right, each scaled by scalefactor.
					GUI.BeginGroup (new Rect ((Screen.width - wavewidth * scalefactor) / 2, x, wavewidth * scalefactor, im.height));
					GUI.DrawTexture (new Rect (0, 0, im.width * scalefactor, im.height * scalefactor), im);
					GUI.DrawTexture (new Rect (im.width * scalefactor, 0, waveNumber [0].width * scalefactor,  waveNumber [0].height * scalefactor),  waveNumber [0]);
					GUI.DrawTexture (new Rect ((im.width + waveNumber [0].width) * scalefactor, 0, waveNumber [1].width * scalefactor,  waveNumber [1].height * scalefactor),  waveNumber [1]);
					GUI.DrawTexture (new Rect ((im.width + waveNumber [0].width + waveNumber [1].width) * scalefactor, 0, waveNumber [2].width * scalefactor,  waveNumber [2].height * scalefactor),  waveNumber [2]);
					GUI.EndGroup ();
				}
            }

        }


        // Two seconds after screen is set, wait_complete records that the pause is over.
        if (screen && !wait_complete)
        {
            time3 += Time.deltaTime;
            if (time3 > 2)
            {

                wait_complete = true;
                time3 = 0;
            }
        }

    }

    /// Function for score calculation 
    System.Collections.IEnumerator showscore()
    {
        // Input is cut at once; the remaining steps run after a two-second wait measured in scaled
        // time.
        HUD.fireenabled = false;
        HUD.zoomenabled = false;
        yield return new WaitForSeconds(2f);
        UIToolkit.angleH1 = 0f;
        UIToolkit.angleV1 = 0f;
        no_ammo = true;
        // On level 1 the HUD copies its values into globals before it is destroyed.
        if (GlobalScript.level == 1)
        {
            tuteLanlerio.GetComponent<HUD>().setGlobalValues();
        }
        Destroy(tuteLanlerio);
        if (!SceneLoader.isLowerEndDevice)
        {
            GameObject.Find("SoundBackgroundExtra(Clone)").GetComponent<AudioSource>().mute = true;
        }


        if (SettingsLanlerio.isSound) {
			
			SoundController sound_controller = FindObjectOfType (typeof(SoundController)) as SoundController;
			sound_controller.StopSound ();      
			sound_controller.Stop (0);
		}
		if (SettingsLanlerio.isMusic) {
			SoundController sound_controller = FindObjectOfType (typeof(SoundController)) as SoundController;
            sound_controller.StartMusic();
        
		}

        // Results are shown here only when no WonSinglePlayer screen exists yet, and setting
        // timeScale to 0 freezes gameplay behind it.
        if (WonSinglePlayer.instance == null)
        {
            GameOverScript.gameOver = true;
        
			int medal = ScoreSinglePlayer.Medals;
            Time.timeScale = 0;

            if (GlobalScript.episode == 2 || GlobalScript.episode == 3)
            {
                int dk = killcnt / 10;
                medal += 50 * dk;
            }
            if (GlobalScript.episode == 2)
            {
                medal += 100;
            }
            else if (GlobalScript.episode == 3)
            {
                medal += 200;
            }

            // A death gives loss experience only; otherwise the full win rewards are granted and
            // printed.
            if (dead)
            {
                ScoreSinglePlayer.ExperienceCalculate(ScoreSinglePlayer.ExperienceFactor.Lose);
            }
            else
            {
                ScoreSinglePlayer.ExperienceCalculate(ScoreSinglePlayer.ExperienceFactor.Win);
                ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.MissionBonus, GlobalScript.episode, GlobalScript.level, 0);
                ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.AccuracyBonus, GlobalScript.episode, GlobalScript.level, accuracy);
                ScoreSinglePlayer.MedalCalculate(GlobalScript.level, GlobalScript.episode, headshots);
				WonSinglePlayer.PrintScore(!dead, ScoreSinglePlayer.Experience, ScoreSinglePlayer.Medals, ScoreSinglePlayer.missionBonusInCoins, gameplaytime, ScoreSinglePlayer.singleShotKillBonusInCoins, ScoreSinglePlayer.accuracyBonusInCoins, "HeadShot");

            }
        }
    }

    /// <summary>
    /// Computes score for both outcomes as accuracy × e (300) + killcnt × 40 + headshots_agg. For
    /// example, 30 hits of 60 shots with 12 kills and 5 headshot points give 150 + 480 + 5 = 635.
    /// With no shots fired the score is just killcnt × 40.
    /// </summary>
    void calc()
    {
        if (dead)
        {

            if (bullets_fired > 0)
            {
                score = (int)(((float)bullets_hit / (float)bullets_fired) * e) + killcnt*g + headshots_agg;
            }
            else
            {
                score = killcnt*g ;
            }

            
        }
        else
        {
            // Remaining time allowance in seconds, clamped at 0.
            diff = th_time * 60 - (int)time2;
            if (diff < 0)
            {
                diff = 0;

            }

            if (bullets_fired > 0)
            {
                score = (int)(((float)bullets_hit / (float)bullets_fired) * e) + killcnt*g + headshots_agg;
            }
            else
            {
                score = killcnt*g ;
            }



            // A surviving player gets coins by level tier q: on level 0, under 1000 gives 0, under
            // 2000 gives 1, and more gives 2. Levels 3 and 4 add a third tier, and other levels or
            // a death leave coin unchanged.
            switch (q)
            {

                case 0:
                    if (score < 1000)
                    {
                        coin = 0;
                    }
                    else if (score < 2000)
                    {
                        coin = 1;
                    }
                    else
                    {
                        coin = 2;
                    }
                    break;
                case 1:

                    if (score < 1250)
                    {
                        coin = 0;
                    }
                    else if (score < 2250)
                    {
                        coin = 1;
                    }
                    else
                    {
                        coin = 2;
                    }
                    break;
                case 2:

                    if (score < 1500)
                    {
                        coin = 0;
                    }
                    else if (score < 2500)
                    {
                        coin = 1;
                    }
                    else
                    {
                        coin = 2;
                    }
                    break;
                case 3:

                    if (score < 1800)
                    {
                        coin = 0;
                    }
                    else if (score < 3000)
                    {
                        coin = 1;
                    }
                    else if (score < 4000)
                    {
                        coin = 2;
                    }
                    else
                    {
                        coin = 3;
                    }
                    break;
                case 4:

                    if (score < 2200)
                    {
                        coin = 0;
                    }
                    else if (score < 3250)
                    {
                        coin = 1;
                    }
                    else if (score < 4200)
                    {
                        coin = 2;
                    }
                    else
                    {
                        coin = 3;
                    }
                    break;
                default:

                    break;
            }
        }

        // cash = score / 10 plus a random 23 to 69, truncated; 635 gives 86 to 132. Above 500, the
        // cast binds to the random value before the × 23, so the result is 477 or 454 (431 only at
        // the top of the range).
        cash = (int)(score/10f + UnityEngine.Random.Range (1f, 3f)*23f);
        if (cash > 500) {
            cash = 500 - (int)UnityEngine.Random.Range (1f, 3f)*23;
        }

        // gameplaytime keeps the elapsed spawning time for the result screens.
        gameplaytime = time2;

    }

    /// <summary>
    /// Restarts the AudioSource by disabling it for 0.1 seconds.
    /// </summary>
    IEnumerator audioOn() {
        transform.GetComponent<AudioSource>().enabled = false;
        yield return new WaitForSeconds(0.1f);
        transform.GetComponent<AudioSource>().enabled = true;

    }

	/// <summary>
	/// Folds the streak and the current wave's kills into the totals, then computes score, coins
	/// and cash, as the death path in Update does.
	/// </summary>
	public void multiplayerExit() {
        if (maxkill < cont_kill) {
			maxkill = cont_kill;
		}
		killcnt += killed_no;

		calc();
    }

    /// <summary>
    /// The parameter i shadows the static wave index. It loads the digit texture for wave i, a
    /// slash, and the digit for no_of_wave. A multiplayer enemy match leaves waveNumber null, which
    /// OnGUI tolerates because it skips the banner there.
    /// </summary>
    private void loadTex (int i)
	{
        waveNumber = null;
        if (!GlobalScript.ismultiplayerEnemy)
        {
            waveNumber = new Texture2D[3];

            waveNumber[0] = (Texture2D)Resources.Load("wave3/" + i, typeof(Texture2D));
            waveNumber[1] = (Texture2D)Resources.Load("wave3/slash", typeof(Texture2D));
            waveNumber[2] = (Texture2D)Resources.Load("wave3/" + levelwavescript.no_of_wave, typeof(Texture2D));


            wavewidth = waveNumber[0].width + waveNumber[1].width + waveNumber[2].width + im.width;
            // Full scale only at screen widths of exactly 2048 or 1920; any other width draws the
            // banner at half size.
            if (Screen.width == 2048 || Screen.width == 1920)
            {
                scalefactor = 1f;
            }
            else
            {
                scalefactor = .5f;
            }
        }
	}

	public static bool test =true;

 

    /// <summary>
    /// Starts the look target 70% of the way from a point one unit in front of the camera to the
    /// player. With a gap of 10 units it starts 3 units away. Each frame the target and the camera
    /// move 5 units per second, and the loop ends once the target is within 0.2 units; control then
    /// returns to ShooterGameCamera and the HUD is shown.
    /// </summary>
    private IEnumerator delayRespawn(Vector3 finalPos, Vector3 finalTarget, Transform sol) {
		Transform cam = Camera.main.transform.parent.transform;
		Vector3 temp = cam.position + cam.forward * 1;
		float mag = (finalTarget - temp).magnitude;
		Vector3 dir = (finalTarget - temp).normalized;
		temp += dir * mag * 0.7f;
		mag *= 0.7f;
		while (mag > 0.2f) {
			temp = Vector3.MoveTowards (temp, finalTarget, Time.deltaTime * 5);
			cam.position = Vector3.MoveTowards (cam.position, finalPos, Time.deltaTime * 5);
			cam.LookAt (temp);
			mag = (finalTarget - temp).magnitude;
			yield return 0;
		}
		Camera.main.transform.parent.GetComponent<ShooterGameCamera> ().enabled = true;
		Time.timeScale = 1f;
        tuteLanlerio.SetActive(true);
        if (HUD.instance != null)
        {
            HUD.instance.UpdateHealthOfPlayerInMulti();
        }
		yield return new WaitForSeconds (0.1f);
    }


    public static float startingprob = .02f;
    /// <summary>
    /// Sets the camera destination that the next Revive(false) flies to.
    /// </summary>
    public void WantedPos(Vector3 pos) {
		wantedPos = pos;
    }

    /// <summary>
    /// Clears the static dead flag so that the next scene does not start with the player marked
    /// dead.
    /// </summary>
    void OnDestroy()
	{
		dead = false;
	}
}
