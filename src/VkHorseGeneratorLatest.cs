/*
 * Builds mounted enemy groups from a per-level CSV row, releases them one wave at a time along
 * three spawn lanes, and controls how each group halts, attacks, turns toward the player and walks
 * on again. Awake reads the four group sizes and allocates per-group flags. Start caches spawn and
 * waypoint positions, instantiates every soldier inactive and picks spawn delays by level. Update
 * runs only after the camera transition starts the game: it releases the next wave once the
 * previous one has crossed, reacts to the static hit flags, runs the overlap check every frame and
 * decides win or loss. The hit and idle routines, the coroutines and LateUpdate all share the
 * per-group flag arrays, and LateUpdate bends spines after animation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class VkHorseGeneratorLatest: MonoBehaviour {

	private float t;
	public static bool stopEnemy;
	/// <summary>
	/// Number of lanes, which is the child count of "waypoint_soldiers". The next field is the
	/// waypoint count per lane, read from lane 0 only and used for every lane.
	/// </summary>
	public static int totalNumberOfWayPoints  ;
	public static int totalNumberOfWayWayPoints  ;
	public static int totalNumberOfSpawnPoints  ;
	/// <summary>
	/// World positions of the "spawnpoint_soldiers" children. Group g spawns at index g%3, so at
	/// least three spawn points are read.
	/// </summary>
	public static Vector3[] spawnPointContainer ;


	private GameObject horseWayPoints ;
	/// <summary>
	/// Indexed [lane][waypoint] with positions copied once in Start. OverlapFunction and LateUpdate
	/// read lane g%3 for group g.
	/// </summary>
	public static Vector3[][] wayPointContainer ;

	private bool firstTime ;

	/// <summary>
	/// Indexed [group][soldier]. Every loop skips null entries, and in Unity a destroyed GameObject
	/// also compares equal to null.
	/// </summary>
	private GameObject[][] horse;
	/// <summary>
	/// Sum of the four CSV group sizes. Update compares it with the killed count and with
	/// horseCount to pick win or loss.
	/// </summary>
	public static int totalKnightsInTheScene ;
	public static int horseCount ;
	public static int totalKilledKnightsInTheScene ;

	/// <summary>
	/// Accumulates only after every knight is killed. Update adds deltaTime twice per frame, so the
	/// 2.0 threshold passes after about one second.
	/// </summary>
	private float timerDelay ;

	/// <summary>
	/// Per-group aim switches read in LateUpdate. enemySpine drives even-index soldiers, and
	/// enemySpine2 or spineRotate drives odd-index ones.
	/// </summary>
	private bool[] enemySpine ;
	private bool[] enemySpine2 ;
	public static bool[] spineRotate ;

	public static int group_num ;

	public float point = 26.7f ;

	public int env = 1 ;

	public static int totalHorseInTheScene ;
	public static int horseNumber ;


	public static bool isHorseGenerated ;


	public Vector3[][] horseContainer ;
	public static Vector3[] horseSpawnPointsContainer ;

	private GameObject[] walkingHorse ;
	private GameObject walkingHorseWayPoints ;

	private Transform[] horseWayPointChild ;
	private GameObject horseSpawnPoints ;
	private int totalNumberOfHorseSpawnPoints;
	private int totalHorseWayPoints;

	private int knightNumber ;
	public static bool isWalkTrue ;

	private GameObject soldierSpawnPoints ;

	private string DemoAnimator1 = "_Horse_Controller_Copy_2";
	private string DemoAnimator2 = "Horse_Controller_Copy";

	/// <summary>
	/// journeyTime grows while isWalkTrue is set, and stopTime is that value rounded to whole
	/// seconds.
	/// </summary>
	public float journeyTime ;
	public int firstStopTime ;
	public int secondStopTime ;
	public int stopTime ;
	/// <summary>
	/// This class only reads and clears hitHorse and isGroundHit. Setting either one true makes
	/// Update start MakeThemHit or MakeGroundHit on the next frame.
	/// </summary>
	public static bool hitHorse ;
	public static bool isGroundHit ;
	public bool startAgain ;
	public float waitTime ;
	public static bool isHit ;
	/// <summary>
	/// Delay that FireDelay waits before attacking. Callers set it just before StartCoroutine,
	/// because the coroutine reads it on its first synchronous step.
	/// </summary>
	private float waitTime2;
	public static bool isWayPointIncreased ;

	public Material[] newMate = new Material[2];
	public Material[] soldierMaterial = new Material[4];


	private int i ;

	private bool once ;
	private Transform divineAim ;
	private SkinnedMeshRenderer horseDivine ;



	private EnemyTriggering enemyTriggering ;
	public bool elephantStopWithoutTriggering ;
	public bool onceStop ;
	public bool is_hit;
	private Vector3 prevRotation ;


	private Animator soldierDivine ;


	public bool isWalking ;

	/// <summary>
	/// When true, LateUpdate puts back the spine rotation it saved before aiming, which cancels
	/// that frame's aim for even (backRotate) or odd (backRotate2) soldiers.
	/// </summary>
	public bool[] backRotate ;
	public bool[] backRotate2 ;
	/// <summary>
	/// y and z become the second and third components of the local spine rotation applied in
	/// LateUpdate.
	/// </summary>
	public float x ;
	public float y ;
	public float z;

	public bool isGroupHitFromHit ;

	public static bool isFighting;
	string soldierName ;

	int gameTypeLevel ;
	/// <summary>
	/// Group sizes for enemy types 0 to 3, taken from columns 1 to 4 of row 0 in the level's table.
	/// A zero means that type has no group.
	/// </summary>
	int[] enemy_info;
	/// <summary>
	/// Next group index for InstantiateSoldiers. It moves in step with the group counter in Start.
	/// </summary>
	int p;
	string[] enemy_name;
	/// <summary>
	/// Parsed table indexed [level][row][column], filled in Awake.
	/// </summary>
	static public List< List< List<string> > > csvFile;
	int no_of_groups;
	/// <summary>
	/// True while a group's rear has passed its lane's first waypoint and its front has not yet
	/// passed the third-to-last one. OverlapFunction sets it every frame.
	/// </summary>
	public static bool[] is_active;
	/// <summary>
	/// Marks groups already switched to the hit state, so MakeThemHit and MakeThemHit2 do not
	/// restart FireDelay for them.
	/// </summary>
	public bool[] is_in_HitState ;
	/// <summary>
	/// Set when a later group's span along its lane overlaps an earlier group's span. id1 is the
	/// earlier group and id2 the later one, and -1 means none.
	/// </summary>
	public static bool overlap ;
	public static int overlap_group_id1;
	public static int overlap_group_id2 ;
	/// <summary>
	/// Padding in world units added to front distances before the overlap comparisons.
	/// </summary>
	float offset;
	GameObject soldierNam;
	bool onlyForOnce;
	/// <summary>
	/// hitOnGroup is -1 when no group is targeted. hitOnOverlap blocks MakeThemIdle2 until StayLook
	/// clears both fields two seconds later.
	/// </summary>
	public bool hitOnOverlap;
	public static int hitOnGroup;
	/// <summary>
	/// Reads the level's group sizes here, before Start, because Start sizes and fills the groups
	/// from enemy_info and no_of_groups.
	/// </summary>
	void Awake() {

		xSoldierDelay= 3.0f;
		xGroupGenDelay =5.0f ;
		csvFile = CsvData.ReadAndParseCSV( "T9_enemy_info" );
		hitOnGroup = -1;
		hitOnOverlap = false;
		isFighting = false;
		isGroupHitFromHit = false;
		isGroundHit = false;
		overlap_group_id1 = -1;
		overlap_group_id2 = -1;
		offset = 2;
		overlap = false;
		no_of_groups = 0;
		horseCount = 0;
		
		// Turns off two components on the main camera's parent. Start does the same again.
		Camera.main.GetComponentInParent<enemy_ji>().enabled = false ;
		Camera.main.GetComponentInParent<enemy_jiEnemy>().enabled = false ;
		p = 0;
		enemy_name = new string[4];
		// Environments Two and Three use one prefab and the rest use another. All four enemy types
		// share the same prefab name within an environment.
		if ( PlayGameType.environmentType == EnvironmentType.EnvironmentThree ||
		     PlayGameType.environmentType == EnvironmentType.EnvironmentTwo ) {
			enemy_name [0] = "VK_Horse";
			enemy_name [1] = "VK_Horse";
			enemy_name [2] = "VK_Horse";
			enemy_name [3] = "VK_Horse";
		} else {
			enemy_name [0] = "VK_Horse5";
			enemy_name [1] = "VK_Horse5";
			enemy_name [2] = "VK_Horse5";
			enemy_name [3] = "VK_Horse5";
		}
		enemy_info = new int[4];
		gameTypeLevel = PlayGameType.singlePlayGameTypeLevel;
		Debug.Log( "------gametype level------- "+gameTypeLevel);
		// Example: if columns 1 to 4 hold 3,0,2,4, then enemy_info is {3,0,2,4}, no_of_groups is 3
		// and the groups hold 3, 2 and 4 soldiers. Only the outer group array is allocated here,
		// and Start allocates the inner arrays.
		for (int i = 0; i < 4; i++) {
			enemy_info [i] = int.Parse (csvFile [gameTypeLevel][0] [i+1]);
			if (enemy_info [i] != 0) {
				no_of_groups++;
			}
		}
		//INIT
		horse = new GameObject[no_of_groups][];
		is_active = new bool[no_of_groups];
		is_in_HitState = new bool[no_of_groups];
		for (int k = 0; k < no_of_groups; k++) {
			is_active [k] = false;
			is_in_HitState [k] = false;
		}
	}

	/// <summary>
	/// Fills horse[p] with enemy_number copies of the prefab for enemy_type. horse[p] and
	/// spawnPointContainer must already be set. p advances once per call, so calls must come in
	/// group order.
	/// </summary>
	void InstantiateSoldiers( int enemy_type ,int enemy_number ) {
		soldierName = enemy_name [ enemy_type ] ;
		for (int i = 0; i < enemy_number; i++) {
			// The lane is the group index mod 3, so groups 0, 1, 2 and 3 use lanes 0, 1, 2 and 0.
			int forward = p%3 ;
			soldierNam = horse[p][i] = Instantiate( Resources.Load( "T9/" + soldierName ) , spawnPointContainer[forward], Quaternion.identity ) as GameObject ;
			soldierNam.name = "InfantrySoldier" ;
			horse[p][i].GetComponent<VkHorseController>().lane_id = forward;
			horse[p][i].GetComponent<VkHorseController>().group_id=p;
			// The soldier animator sits six children deep in the prefab. Every later GetChild
			// chain relies on this exact layout.
			horse[p][i].transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<VkSoldierAnimController>().gid=p;
			// Soldiers stay inactive until SoldierGenerationDelay2 activates their group.
			horse[p][i].SetActive (false);
			// Only group 0 soldiers get their EnemyTriggering pointed at spawn point 0.
			if(p==0){
				enemyTriggering = soldierNam.GetComponent<EnemyTriggering>();
				enemyTriggering.generatorPoint= spawnPointContainer[p];
			}
		}
		p++;
	}

	void Start () {
		// Resets shot and accuracy stats that the win branch later passes to the coin bonus.
		GlobalScript.shotsFired = 0;
		GlobalScript.shotsHit = 0;
		GlobalScript.accuracyEnd = 0;
		GlobalScript.accuracyFlag = false; 

		crossedGroup =0;
		waveNumber=0;
		currentGroupNo=0;
		crossedSoldier=0;
		onlyForOnce=true;
		showWaveText = GetComponent<ShowWaveText>();
		Camera.main.GetComponentInParent<enemy_ji>().enabled = false ;
		Camera.main.GetComponentInParent<enemy_jiEnemy>().enabled = false ;

		player= GameObject.FindGameObjectWithTag("Player");
		// The player's head is found by a fixed child path, so it depends on the player prefab's
		// hierarchy.
		playerHead = player.transform.GetChild(1).GetChild(0).GetChild(2).GetChild(0).GetChild(1).GetChild(0);
		Debug.Log("playerhead*********"+playerHead);
		Debug.Log("player *******"+player);

		Debug.Log("in start");

		GameObject horseMan = GameObject.FindGameObjectWithTag ("knighthorse");


		isWalking = true ;
		stopEnemy = false ;
		is_hit = false ;
		once = false ;


		CameraTransitions.startTheGame = false ;

		HUD.deadCountHUD = 0 ;

		isWayPointIncreased = false ;
		waitTime2 = 0f ;

		isHit = false ;
		isWalkTrue = true ;
		journeyTime = 0 ;
		stopTime = 0 ;
		// Example: Random.Range gives 44.6, which rounds to 45. The first stop falls in 38 to 50
		// and the second in 52 to 70.
		firstStopTime = Mathf.RoundToInt( Random.Range( 38f , 50f ) ) ;
		secondStopTime = Mathf.RoundToInt( Random.Range( 52f , 70f ) ) ;

		knightNumber = 0 ;
		totalHorseInTheScene = 2 ;
		horseNumber = 0 ;
		VHorseWalk.isHorseGenerated = false ;
		walkingHorse = new GameObject[totalHorseInTheScene] ;

		horseWayPoints = GameObject.Find ("waypoint_soldiers");
		soldierSpawnPoints = GameObject.Find( "spawnpoint_soldiers" ) ;

		totalNumberOfSpawnPoints = soldierSpawnPoints.transform.childCount ;
		spawnPointContainer = new Vector3[totalNumberOfSpawnPoints] ;

		totalNumberOfWayPoints = horseWayPoints.transform.childCount ;
		// The count comes from lane 0, and the copy loop below reads that many children from every
		// lane, so each lane needs at least as many.
		totalNumberOfWayWayPoints = horseWayPoints.transform.GetChild(0).childCount;

		wayPointContainer = new Vector3[totalNumberOfWayPoints][] ;

		firstTime = false ;
		horseCount = 0 ;
		totalKilledKnightsInTheScene = 0 ;

		GameOverScript.gameOver = false ;
		GameOverScript.win =false ;

		for( int i = 0 ; i < totalNumberOfWayPoints ; i ++ ) {
			wayPointContainer[i] = new Vector3[totalNumberOfWayWayPoints] ;
		}
		// Zero-sized types add nothing, so the total equals the number of soldiers instantiated
		// below.
		totalKnightsInTheScene = enemy_info[0] + enemy_info[1] + enemy_info[2] + enemy_info[3];
		for( int i = 0 ; i < totalNumberOfWayPoints ; i ++ ) {
			for (int j = 0; j < totalNumberOfWayWayPoints; j++) {
				wayPointContainer [i] [j] = horseWayPoints.transform.GetChild (i).GetChild(j).position;
			}
		}
		horseContainer = new Vector3[totalHorseWayPoints][] ;

		for (int i = 0; i < totalHorseWayPoints; i++) {
			horseWayPointChild [i] = walkingHorseWayPoints.transform.Find ("waypoint_" + i).transform;
			horseContainer [i] = new Vector3[horseWayPointChild [i].transform.childCount];
		}
		totalHorseInTheScene = 2;

		// Spawn positions must be filled before the instantiation loop, which places soldiers at
		// them.
		for( int i = 0 ; i < totalNumberOfSpawnPoints ; i ++ ) {
			spawnPointContainer[i] = soldierSpawnPoints.transform.GetChild (i).position  ;

		}
		// group and p advance together, so horse[p] is allocated right before InstantiateSoldiers
		// fills it. With sizes {3,0,2,4}, type 0 becomes group 0, type 2 group 1 and type 3 group
		// 2.
		int group = 0;
		for (int i = 0; i < 4; i++) {
			if (enemy_info [i] != 0) {
				horse [group] = new GameObject[enemy_info [i]];
				group++;
				InstantiateSoldiers (i, enemy_info [i]);
			}
		}

		enemySpine = new bool[no_of_groups] ;

		enemySpine2 = new bool[no_of_groups] ;

		spineRotate = new bool[no_of_groups] ;

		backRotate = new bool[no_of_groups] ;
		backRotate2 = new bool[no_of_groups] ;

		group_num = no_of_groups ;
		for ( int i = 0 ; i < no_of_groups ; i ++ ) {
			spineRotate[i] = false ;
		}

		for ( int k = 0 ; k < no_of_groups ; k ++ ) {
			for (int j = 0; j < horse[k].Length; j++) {
				enemySpine [k] = false;
				enemySpine2 [k] = false;
			}
		}

		// Levels 1 to 10 set the soldier spacing to 3.5 or 3.8 seconds. Any other level keeps the
		// Awake defaults of 3.0 and 5.0. The group delay is read only by SoldierGenerationDelay.
		if (PlayGameType.singlePlayGameTypeLevel == 1) {
			xSoldierDelay =3.5f ;
			xGroupGenDelay =30.0f ;
		} else if (PlayGameType.singlePlayGameTypeLevel == 2 || PlayGameType.singlePlayGameTypeLevel == 3) {
			xSoldierDelay =3.5f ;
			xGroupGenDelay =35.0f ;
		}else if (PlayGameType.singlePlayGameTypeLevel == 4 || PlayGameType.singlePlayGameTypeLevel == 5) {
			xSoldierDelay =3.5f ;
			xGroupGenDelay =25.0f ;
		}else if (PlayGameType.singlePlayGameTypeLevel == 7) {
			xSoldierDelay =3.5f ;
			xGroupGenDelay =18.0f ;
		}else if (PlayGameType.singlePlayGameTypeLevel == 6 || PlayGameType.singlePlayGameTypeLevel == 8) {
			xSoldierDelay =3.5f ;
			xGroupGenDelay =18.0f ;
		}else if (PlayGameType.singlePlayGameTypeLevel == 9) {
			xSoldierDelay =3.5f ;
			xGroupGenDelay =18.0f ;
		}else if (PlayGameType.singlePlayGameTypeLevel == 10) {
			xSoldierDelay =3.8f ;
			xGroupGenDelay =18.0f ;
		}


	}

	/// <summary>
	/// For each group with a living rider, this updates is_active from distances along its lane and
	/// checks it against the earlier groups in lower lanes for overlap. It then forces the group
	/// into the hit or idle state, and finally settles the last recorded overlapping group.
	/// </summary>
	void OverlapFunction( GameObject[][] gUnit ) {
		for (int k = 0; k < no_of_groups; k++) {
			int gLength = gUnit[k].Length;
			bool f = false;
			int first_alive = 0;
			int last_alive = 0;
			for (int j = 0; j < gLength; j++) {
				// first_alive is the lowest index whose horse is not marked dead. Groups with none
				// are skipped entirely.
				if (gUnit [k] [j] != null && !gUnit [k] [j].GetComponent<VkHorseAnimController> ().horseman_dead) {
					first_alive = j;
					f = true;
					break;
				}
			}
			if (!f) continue;
			// last_alive is the highest non-null index, alive or dead, so a dead horse can still
			// mark the group's rear.
			for (int j = 0; j < gLength; j++) {			
				if (gUnit [k] [j] != null) {
					last_alive = j;
				}			
			}
			// Check if any soldier of this group has moved out of the way point. 
			float dis1 = Vector3.Distance (gUnit [k] [last_alive].transform.position, spawnPointContainer [k%3]);
			// dis2 is how far the lane's first waypoint lies from its spawn point.
			float dis2 = Vector3.Distance (wayPointContainer [k%3] [0], spawnPointContainer [k%3] );

			// For first soldier
			float dis3 = Vector3.Distance( gUnit [k] [first_alive].transform.position, spawnPointContainer [k%3] );
			int way_len = wayPointContainer[k%3].Length;
			// way_len-3 requires at least three waypoints per lane.
			float dis4 = Vector3.Distance( wayPointContainer [k%3] [way_len-3], spawnPointContainer [k%3] );
			// Example: first waypoint 8 from spawn and rear soldier 9 from spawn gives active.
			// Once the front soldier passes the third-to-last waypoint's distance, the check below
			// switches the group off again.
			if( dis1 > dis2 * 1 ) {
				is_active[k] = true;
			}
			//Check if it has moved completely.
			if( dis3 > dis4 ) {
				is_active[k] = false;
			}
			// Don't do any collision checks for inactive groups.
			int row = k % 3;
			if (is_active [k]) {
				// dis3 keeps this padding for the rest of the group's checks, including the
				// overlap test below.
				dis3 += offset;
				// Case when group coming from left side.
				int m = 1;
				// For row r, this visits groups k-1 to k-r. Their rows are r-1 down to 0, so lane
				// 0 groups compare with nothing.
				for (int i = row; i > 0; i--,m++) {
					//BACKGROUND ENEMY GROUP

				
					bool g = false;
					int first_alive2 = 0;
					int last_alive2 = 0;
					for (int j = 0; j < gUnit[k-m].Length; j++) {
						if (gUnit [k-m] [j] != null && !gUnit [k-m] [j].GetComponent<VkHorseAnimController> ().horseman_dead) {
							first_alive2 = j;
							g = true;
							break;
						}
					}
					if (!g) continue;
					for (int j = 0; j < gUnit[k-m].Length; j++) {			
						if (gUnit [k-m] [j] != null) {
							last_alive2 = j;
						}			
					}
					// (k-m)%3 equals row-m here, so each group's distance is measured from its own
					// lane's spawn point.
					float dis5 = Vector3.Distance(gUnit[k-m][last_alive2].transform.position, spawnPointContainer [row-m]); 
					float dis6 = Vector3.Distance(gUnit[k-m][first_alive2].transform.position, spawnPointContainer [row-m]) + offset;
					// Check for condition 1, either body or hips in the collider
					if ((dis6 >= dis3 && dis3 >= dis5) || 
						// Check for condition 2, if group is penetrating from rear 
						(dis3 >= dis6 && dis1 <= dis6)) {
						// Example: this group's front is 10 from spawn, so dis3 is 12. The earlier
						// group's rear is at 5 and its padded front at 13. Since 13 ≥ 12 ≥ 5, the
						// groups overlap. The ids are overwritten by the last matching pair.
						overlap = true;
						overlap_group_id1 = k-m;
						overlap_group_id2 = k;
					}
				}
			} 
			// During a fight, an active group without overlap is put into the hit state and an
			// overlapping one is idled. overlap stays set across groups until the block below
			// clears it.
			if (!overlap && isFighting) {
				if (is_active [k]) {
					MakeThemHit2 (k);
				}
			} else if (overlap && is_active [k]) {
				MakeThemIdle2 (k);
			}
		}
		// After all groups, the recorded later group is idled once and overlap is cleared. If no
		// overlap was found, that group is put into the hit state instead.
		if ( isFighting && overlap_group_id2!=-1 && is_active[overlap_group_id2]) {
			if (overlap ) {
				overlap = false;
				MakeThemIdle2(overlap_group_id2);
			} else {
				MakeThemHit2(overlap_group_id2);
			}
		}
	}

	GameObject player;
	Transform playerHead;
	Transform spine;
	/// <summary>
	/// Does nothing until CameraTransitions.startTheGame is set. Each frame it handles wave
	/// release, hit reactions, the overlap check and the end of the game.
	/// </summary>
	void Update () {
		if ( CameraTransitions.startTheGame ) {

			// On the first active frame this skips leading zero-sized types by advancing
			// crossedGroup and releases wave 1. currentGroupNo stays 0 because zero-sized types
			// have no group.
			if (onlyForOnce) {
				onlyForOnce = false;
				for (int i = currentGroupNo; i < 4; i++) {
					if (enemy_info [i] != 0) {
						StartCoroutine ("SoldierGenerationDelay2");
						break;
					} else {
						crossedGroup++;
						continue;
					}
				}
			}
			else if((crossedGroup < 4) && crossedSoldier == enemy_info [crossedGroup] && crossedSoldier !=0 ){
				
				// crossedSoldier is public and is not incremented here. When it reaches the size
				// of type crossedGroup, the next nonzero type's group (currentGroupNo + 1) is
				// released.
				crossedSoldier =0;
				crossedGroup++;
				currentGroupNo++;
				for (int i = crossedGroup; i < 4; i++) {
					Debug.Log("current group no "+currentGroupNo+"  crossed group "+crossedGroup);
					if (enemy_info [i] != 0) {
						crossedGroup = i;
						StartCoroutine ("SoldierGenerationDelay2");
						break;
					} else {
						crossedGroup++;
						continue;
					}
				}

			}

			// Started by name every frame, so several instances can run at once. Each instance
			// checks a horse before waiting.
			StartCoroutine ("DeadSoldiersHorseRun");
			if ( VHorseWalk.isHorseGenerated && ! VHorseWalk.isHorseDead ) {
				
			} else {
				VHorseWalk.isHorseDead = false ;
			}
			// The identical block at the end of the frame also runs, so journeyTime grows by twice
			// deltaTime per walking frame.
			if ( isWalkTrue ) {
				journeyTime += Time.deltaTime ;
				stopTime = Mathf.RoundToInt( journeyTime ) ;
			}
			// Ducking ends the fight and sends every group back to idle walking.
			if (ShooterGameCamera.duck_state && isFighting) {
				isFighting = false;
				is_hit = false;
				isWalking = true;
				MakeThemIdle ();
			}

			if (hitHorse) {
				hitHorse = false;
				isGroundHit = false;
				Debug.Log ("hithorse entered");
				isFighting = true;
				is_hit = true;
				isHit = true;
				// The overlap pass runs before MakeThemHit so that is_active and the overlap ids
				// are current when groups are stopped.
				OverlapFunction (horse ) ;
				MakeThemHit ();
			} else if (isGroundHit) {
				// A ground hit follows the same path but uses MakeGroundHit, which attacks after
				// 0.3 seconds instead of 2.
				Debug.Log ("isgroundhit entered");
				isGroundHit = false;
				is_hit = true;
				isFighting = true;
				OverlapFunction (horse ) ;
				MakeGroundHit ();
			}
			// Runs every frame, fighting or not, so activation and overlap handling track the
			// moving groups.
			OverlapFunction(horse);
			// Win condition.
			if (totalKnightsInTheScene == totalKilledKnightsInTheScene ) {
				// Win is checked first, so a level where every knight is killed ends in a win even
				// if horseCount also matches.
				Debug.Log ("------win-----");
				timerDelay += Time.deltaTime ;
				timerDelay += Time.deltaTime ;
				if (timerDelay > 2.0f) {
					GameOverScript.win = true;
					GameOverScript.gameOver = true;
					GameOverScript.resultScreen = true;
					ScoreSinglePlayer.ExperienceCalculate(ScoreSinglePlayer.ExperienceFactor.Win);
					ScoreSinglePlayer.MedalCalculate(GlobalScript.level,GlobalScript.episode,enemy_ji.headshots);
					ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.MissionBonus,GlobalScript.episode,GlobalScript.level,0.0f);
					ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.AccuracyBonus,GlobalScript.episode,GlobalScript.level,GlobalScript.accuracyEnd);
					// Destroying this object stops Update and every coroutine started here.
					Destroy (this.gameObject);
				} 
			}
			// Lose condition.
			else if ( horseCount == totalKnightsInTheScene - totalKilledKnightsInTheScene ) {
				// Loss happens when horseCount equals the number of knights still alive. With 9
				// knights and 4 killed, that means a horseCount of 5.
				Debug.Log ("------lost game-----");
				GameOverScript.win = false;
				GameOverScript.gameOver = true;
				GameOverScript.resultScreen = true;
				ScoreSinglePlayer.MedalCalculate(GlobalScript.level,GlobalScript.episode,enemy_ji.headshots);
				ScoreSinglePlayer.ExperienceCalculate(ScoreSinglePlayer.ExperienceFactor.Lose);
				Destroy (this.gameObject);

			} else if (horseCount == totalKnightsInTheScene ) {
				Debug.Log ("horsecount " + horseCount);
			}
				
			if ( isWalkTrue ) {
				journeyTime += Time.deltaTime ;
				stopTime = Mathf.RoundToInt( journeyTime ) ;
			}


		} else {

		}
	}

	/// <summary>
	/// Runs after animation so the spine bend overrides the animated pose. Each soldier's spine is
	/// turned by the angle between "toward the player" and "toward the lane's last waypoint".
	/// </summary>
	void LateUpdate() {
		for (int k = 0 ; k < no_of_groups; k++) {
			for (int j = 0; j < horse[k].Length; j++) {

				if (horse [k] [j] != null) {

					// A fixed nine-level child path to the spine bone.
					spine = horse [k] [j].transform.GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (2);

					// The animated rotation is saved so that backRotate can undo this frame's
					// bend.
					Quaternion lookRotation = spine.rotation;
				
					Vector3 direction = wayPointContainer [k%3] [ wayPointContainer [k%3].Length-1] - spine.position;

					// Even-index soldiers use enemySpine. Odd-index soldiers use enemySpine2,
					// which RotationDelay sets later, or spineRotate.
					if (j % 2 == 0) {
						if (enemySpine [k]) {
						
							Vector3 direction2 = player.transform.position - spine.position;

							// Example: an angle of 40° adds a local 36° about x in environments
							// Two and Three, and -55° otherwise.
							float angle = Vector3.Angle (direction2, direction);

                            if (PlayGameType.environmentType == EnvironmentType.EnvironmentThree ||
                                PlayGameType.environmentType == EnvironmentType.EnvironmentTwo)
                            {
                                Vector3 direction3 = new Vector3(angle * 0.9f, y, z);
                                spine.Rotate(direction3, Space.Self);
                            }
                            else
                            {
                                Vector3 direction3 = new Vector3(-angle - 15, y, z);
                                spine.Rotate(direction3, Space.Self);
                            }
						}

						if (backRotate [k]) {
							spine.rotation  = lookRotation;
						}
					} else {

						if (enemySpine2 [k]) {
						
							Vector3 direction2 = player.transform.position - spine.position;

							float angle = Vector3.Angle (direction2, direction);
                            if (PlayGameType.environmentType == EnvironmentType.EnvironmentThree ||
                                PlayGameType.environmentType == EnvironmentType.EnvironmentTwo)
                            {
                                Vector3 direction3 = new Vector3(angle * 0.9f, y, z);
                                spine.Rotate(direction3, Space.Self);
                            }
                            else
                            {
                                Vector3 direction3 = new Vector3(-angle - 15, y, z);
                                spine.Rotate(direction3, Space.Self);
                            }

						} else if ( spineRotate[k] ) {

							// Same bend as above, driven by spineRotate when enemySpine2 is off.
							Vector3 direction2 = player.transform.position - spine.position;

							float angle = Vector3.Angle (direction2, direction);
                            if (PlayGameType.environmentType == EnvironmentType.EnvironmentThree ||
                                PlayGameType.environmentType == EnvironmentType.EnvironmentTwo)
                            {
                                Vector3 direction3 = new Vector3(angle * 0.9f, y, z);
                                spine.Rotate(direction3, Space.Self);
                            }
                            else
                            {
                                Vector3 direction3 = new Vector3(-angle - 15, y, z);
                                spine.Rotate(direction3, Space.Self);
                            }

						}

						if (backRotate2 [k]) {
							spine.rotation = lookRotation;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Lets odd-index soldiers start aiming 2.76 seconds after FireDelay, later than the even ones.
	/// </summary>
	IEnumerator RotationDelay(int i ) {
		yield return new WaitForSeconds ( 2.76f );
		enemySpine2 [i] = true;
	}
	/// <summary>
	/// Halts group i and turns off its aiming, then after 2 seconds lets it walk again through
	/// MakeThemIdle3.
	/// </summary>
	IEnumerator StayLook2(int i ) {
		Debug.Log ("stay look2 " + i);
		for (int j = 0; j < horse [i].Length; j++) {
			enemySpine [i] = false;
			enemySpine2 [i] = false;
			backRotate [i] = true;
			backRotate2 [i] = true;
			if (horse [i] [j] != null) {
				if (!horse [i] [j].GetComponent<VkHorseAnimController> ().horseman_dead) {
					horse [i] [j].GetComponent<VkHorseController> ().startAgain = false;
					horse [i] [j].transform.GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetComponent<VkSoldierAnimController> ().horse_idle = true;
					horse [i] [j].transform.GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetComponent<VkSoldierAnimController> ().isAttack = false;
				}
				horse [i] [j].GetComponent<VkHorseController> ().startAgain = false;
				horse [i] [j].GetComponent<VkHorseAnimController> ().s_walk = false;
				horse [i] [j].GetComponent<VkHorseAnimController> ().h_stop = true;
			}
		}
		yield return new WaitForSeconds( 2.0f ) ;
		MakeThemIdle3 (i);
		Debug.Log ("stay look2 exit " + i);
	}

	/// <summary>
	/// Puts every active group not yet in the hit state into it. Living soldiers still short of
	/// their next waypoint halt and aim after a 2-second FireDelay. Riderless horses halt unless
	/// they are already running off.
	/// </summary>
	void MakeThemHit() {
		isWalking = false;
		isWalkTrue = false;

		for (int j = 0; j < no_of_groups; j++) {
			if (is_active [j]) {
				if (is_in_HitState [j]) {
					continue;
				}
				// The overlapping later group is marked as in the hit state before it is skipped,
				// so none of its soldiers are stopped here.
				is_in_HitState [j] = true;
				if (overlap && j== overlap_group_id2) {
					continue;
				}
				for (int k = 0; k < horse [j].Length; k++) {
					Debug.Log("make them hit called "+j);
					if (horse [j] [k] == null) {
						continue;
					}
					bool knight_dead = horse [j] [k].transform.GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetComponent<VkSoldierAnimController> ().horseman_dead;
					if (horse [j] [k].GetComponent<VkHorseAnimController> ().horseman_dead || knight_dead) {
						if(!horse[j][k].GetComponent<VkHorseAnimController>().noHorseAhead){
							Debug.Log("<color=red>make them hit </color>"+j+" horse no. "+k);
							horse [j] [k].GetComponent<VkHorseAnimController> ().s_walk = false;
							horse [j] [k].GetComponent<VkHorseController> ().startAgain = false;
							horse [j] [k].GetComponent<VkHorseAnimController> ().h_stop = true;
						}
					} else {
						horse [j] [k].GetComponent<VkHorseAnimController> ().health_show = false;
						horse [j] [k].GetComponent<ArrowOnScreen>().show_pointer=false;
						// A soldier that has already moved past its waypoint keeps walking instead
						// of stopping to fight.
						if (!horse [j] [k].GetComponent<VkHorseController> ().isWayPointIncreased) {
							Debug.Log("make them hit way point increased is false "+j+" horse no "+k);
							horse [j] [k].GetComponent<VkHorseAnimController> ().s_walk = false;
							horse [j] [k].GetComponent<VkHorseController> ().startAgain = false;
							horse [j] [k].GetComponent<VkHorseAnimController> ().h_stop = true;
							backRotate [j] = false;
							backRotate2 [j] = false;
						} else {
							Debug.Log("make them hit way point increased is true");
							horse [j] [k].GetComponent<VkHorseAnimController> ().s_walk = true;
							horse [j] [k].GetComponent<VkHorseController> ().startAgain = true;
						}
					}
				}
				// Starts a separate FireDelay for this group.
				waitTime2 = 2.0f;
				StartCoroutine ("FireDelay", j);
			} else {
				// An inactive group that was targeted is halted briefly through StayLook2 instead
				// of fighting.
				if (hitOnGroup == j && !is_active [j]) {
					StartCoroutine ("StayLook2", j);
				}
			}
		}
	}

	/// <summary>
	/// Single-group form of MakeThemHit, called from OverlapFunction. It returns at once for groups
	/// already in the hit state and has no overlap skip.
	/// </summary>
	void MakeThemHit2(int id ) {
		if (is_in_HitState [id]) {
			return;
		}
		is_in_HitState [id] = true;
		int j = id;
		isWalking = false;
		isWalkTrue = false;
		if (is_active [j]) {
			for (int k = 0; k < horse [j].Length; k++) {
				if (horse [j] [k] == null) {
					continue;
				}
				Debug.Log("make them hit called "+j);
				bool knight_dead = horse [j] [k].transform.GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetComponent<VkSoldierAnimController> ().horseman_dead;
				if (horse [j] [k].GetComponent<VkHorseAnimController> ().horseman_dead || knight_dead) {
					if(!horse[j][k].GetComponent<VkHorseAnimController>().noHorseAhead){
						Debug.Log("<color=red>make them hit2 </color>"+j+" horse no. "+k);
						horse [j] [k].GetComponent<VkHorseAnimController> ().s_walk = false;
						horse [j] [k].GetComponent<VkHorseController> ().startAgain = false;
						horse [j] [k].GetComponent<VkHorseAnimController> ().h_stop = true;
					}
				} else {
					horse [j] [k].GetComponent<VkHorseAnimController> ().health_show = false;
					horse [j] [k].GetComponent<ArrowOnScreen>().show_pointer=false;
					if (!horse [j] [k].GetComponent<VkHorseController> ().isWayPointIncreased) {
						horse [j] [k].GetComponent<VkHorseAnimController> ().s_walk = false;
						horse [j] [k].GetComponent<VkHorseController> ().startAgain = false;
						horse [j] [k].GetComponent<VkHorseAnimController> ().h_stop = true;
						backRotate [j] = false;
						backRotate2 [j] = false;
					} else {
						horse [j] [k].GetComponent<VkHorseAnimController> ().s_walk = true;
						horse [j] [k].GetComponent<VkHorseController> ().startAgain = true;
					}
				}
			}
			waitTime2 = 2.0f;
			StartCoroutine ("FireDelay", j);
		}
	}

	/// <summary>
	/// Marks horses whose rider is dead, and after 2 seconds sends them off at walkSpeed 4.
	/// </summary>
	IEnumerator DeadSoldiersHorseRun(){
		for (int j = 0; j < no_of_groups; j++) {
			if (!is_active [j]) {
				continue;
			}
			// flag is not reset per soldier, so only dead soldiers before the group's first living
			// one, in index order, are sent running.
			int flag=0;
			for (int k = 0; k < horse [j].Length; k++) {
				if (horse [j] [k] == null) {
					continue;
				}
				if (horse [j] [k].transform.GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetComponent<VkSoldierAnimController> ().horseman_dead) {
					horse [j] [k].GetComponent<VkHorseAnimController> ().horseman_dead = true;
				} else {
					flag=1;
				}

				if (flag == 0) {
					// Horses already sent off are skipped before the wait, which keeps the
					// instances started every frame from waiting again on them.
					if (horse [j] [k].GetComponent<VkHorseAnimController> ().noHorseAhead && horse[j][k].GetComponent<VkHorseController>().walkSpeed==4 ) {
						continue;
					} else {
						yield return new WaitForSeconds( 2.0f );
						horse [j] [k].GetComponent<VkHorseAnimController> ().noHorseAhead = true;
						horse [j] [k].GetComponent<VkHorseController>().walkSpeed=4;
						horse [j] [k].GetComponent<VkHorseController>().startAgain = true ;
						horse [j] [k].GetComponent<VkHorseAnimController> ().s_walk = true;
					}
				}
			}
		}
	}

	/// <summary>
	/// Halts the overlapping group and turns off its aiming. After 2 seconds it clears hitOnOverlap
	/// and hitOnGroup, which lets MakeThemIdle2 run again.
	/// </summary>
	IEnumerator StayLook(int i ) {
		Debug.Log ("stay look " +i);
		enemySpine[i] = false;
		enemySpine2[i] = false;

		backRotate [i] = true ;
		backRotate2 [i] = true;

		for (int j = 0; j < horse [i].Length; j++) {
			if (horse [i] [j] == null) {
				continue;
			}

				horse [i] [j].GetComponent<VkHorseAnimController> ().s_walk = false;
				horse [i] [j].GetComponent<VkHorseController> ().startAgain = false;
			horse [i] [j].GetComponent<VkHorseAnimController> ().h_stop=true;
		}
		yield  return new WaitForSeconds(2.0f);
		hitOnOverlap = false;
		hitOnGroup = -1;
	}


	/// <summary>
	/// Returns the group to idle walking and clears its hit state. Riderless horses that are not
	/// yet running off also resume.
	/// </summary>
	void MakeThemIdle2(int id) {
		int j = id;
		// Skipped while StayLook is pending, so a targeted overlapping group is not restarted
		// during those 2 seconds.
		if ( hitOnOverlap) {
			return;
		}
		if (hitOnGroup == id && hitOnGroup == overlap_group_id2 && overlap ) {
			hitOnOverlap = true;
			// StartCoroutine runs StayLook up to its first yield at once, so its halt settings are
			// written before the loop below sets startAgain and s_walk again.
			StartCoroutine ("StayLook",hitOnGroup );
		}
		is_in_HitState [j] = false;
		for (int k = 0; k < horse [j].Length; k++) {
			enemySpine [j] = false;
			enemySpine2 [j] = false;
			backRotate [j] = true;
			backRotate2 [j] = true;
			if (horse [j] [k] == null) {
				continue;
			}
			Debug.Log("make them idle2 called "+j);
			enemySpine [j] = false;
			enemySpine2 [j] = false;

			backRotate [j] = true;
			backRotate2 [j] = true;
			if (horse [j] [k].transform.GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetComponent<VkSoldierAnimController> ().horseman_dead) {
				horse [j] [k].GetComponent<VkHorseAnimController> ().horseman_dead = true;
				if (!horse [j] [k].GetComponent<VkHorseAnimController> ().noHorseAhead) {
					horse [j] [k].transform.GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetComponent<VkSoldierAnimController> ().horse_idle = true;
					horse [j] [k].transform.GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetComponent<VkSoldierAnimController> ().isAttack = false;
					horse [j] [k].GetComponent<VkHorseController> ().startAgain = true;
					horse [j] [k].GetComponent<VkHorseAnimController> ().s_walk = true;
				}
			} else {
				horse [j] [k].transform.GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetComponent<VkSoldierAnimController> ().horse_idle = true;
				horse [j] [k].transform.GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetComponent<VkSoldierAnimController> ().isAttack = false;
				horse [j] [k].GetComponent<VkHorseController> ().startAgain = true;
				horse [j] [k].GetComponent<VkHorseAnimController> ().s_walk = true;
			}
		}
	}

	/// <summary>
	/// Same idle reset as MakeThemIdle2 but without the hitOnOverlap guard. It is used at the end
	/// of StayLook2.
	/// </summary>
	void MakeThemIdle3(int id) {
		int j = id;
		is_in_HitState [j] = false;
		for (int k = 0; k < horse [j].Length; k++) {
			enemySpine [j] = false;
			enemySpine2 [j] = false;
			backRotate [j] = true;
			backRotate2 [j] = true;
			if (horse [j] [k] == null) {
				continue;
			}
			Debug.Log("make them idle3 called "+j);

			if (horse [j] [k].transform.GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetComponent<VkSoldierAnimController> ().horseman_dead) {
				horse [j] [k].GetComponent<VkHorseAnimController> ().horseman_dead = true;
				if (!horse [j] [k].GetComponent<VkHorseAnimController> ().noHorseAhead) {
					horse [j] [k].transform.GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetComponent<VkSoldierAnimController> ().horse_idle = true;
					horse [j] [k].transform.GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetComponent<VkSoldierAnimController> ().isAttack = false;
					horse [j] [k].GetComponent<VkHorseController> ().startAgain = true;
					horse [j] [k].GetComponent<VkHorseAnimController> ().s_walk = true;
				}
			} else {
				horse [j] [k].transform.GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetComponent<VkSoldierAnimController> ().horse_idle = true;
				horse [j] [k].transform.GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetComponent<VkSoldierAnimController> ().isAttack = false;
				horse [j] [k].GetComponent<VkHorseController> ().startAgain = true;
				horse [j] [k].GetComponent<VkHorseAnimController> ().s_walk = true;
			}
		}
	}

	/// <summary>
	/// Like MakeThemHit, but it does not check is_in_HitState and halts every living soldier
	/// regardless of waypoint progress. Attack follows after 0.3 seconds.
	/// </summary>
	void MakeGroundHit() {
		isWalking = false;
		isWalkTrue = false;
		for (int j = 0; j < no_of_groups; j++) {
			if (is_active [j]) {
				is_in_HitState [j] = true;
				if (overlap && j== overlap_group_id2) {
					continue;
				}
				for (int k = 0; k < horse [j].Length; k++) {
					Debug.Log("make them groundhit called "+j);
					if (horse [j] [k] == null) {
						continue;
					}
					bool knight_dead = horse [j] [k].transform.GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetComponent<VkSoldierAnimController> ().horseman_dead;
					if (horse [j] [k].GetComponent<VkHorseAnimController> ().horseman_dead || knight_dead) {
						if(!horse[j][k].GetComponent<VkHorseAnimController>().noHorseAhead){
							Debug.Log("<color=red>make them ground hit </color>"+j+" horse no. "+k);
							horse [j] [k].GetComponent<VkHorseAnimController> ().s_walk = false;
							horse [j] [k].GetComponent<VkHorseController> ().startAgain = false;
							horse [j] [k].GetComponent<VkHorseAnimController> ().h_stop = true;
						}
					} else {
						horse [j] [k].GetComponent<VkHorseAnimController> ().health_show = false;
						horse [j] [k].GetComponent<ArrowOnScreen>().show_pointer=false;
						horse [j] [k].GetComponent<VkHorseAnimController> ().s_walk = false;
						horse [j] [k].GetComponent<VkHorseController> ().startAgain = false;
						horse [j] [k].GetComponent<VkHorseAnimController> ().h_stop = true;
					}
				}
				waitTime2 = 0.3f;
				StartCoroutine ("FireDelay", j);
			}
		}
	}

	/// <summary>
	/// Clears the hit state of all groups and sets every remaining soldier to idle walking. Horses
	/// already running off are left alone.
	/// </summary>
	void MakeThemIdle() {
		for (int j = 0; j < no_of_groups; j++) {
			is_in_HitState [j] = false;
			Debug.Log("make them idle "+j);
			for (int k = 0; k < horse [j].Length; k++) {
				if (horse [j] [k] == null) {
					continue;
				}
				if (horse [j] [k].transform.GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetComponent<VkSoldierAnimController> ().horseman_dead) {
					horse [j] [k].GetComponent<VkHorseAnimController> ().horseman_dead = true;
					if (horse [j] [k].GetComponent<VkHorseAnimController> ().noHorseAhead) {
						continue;
					}
					horse [j] [k].transform.GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetComponent<VkSoldierAnimController> ().horse_idle = true;
					horse [j] [k].transform.GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetComponent<VkSoldierAnimController> ().isAttack = false;
					horse [j] [k].GetComponent<VkHorseController> ().startAgain = true;
					horse [j] [k].GetComponent<VkHorseAnimController> ().s_walk = true;
				} else {
					enemySpine [j] = false;
					enemySpine2 [j] = false;
					backRotate [j] = true;
					backRotate2 [j] = true;

					horse [j] [k].transform.GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetComponent<VkSoldierAnimController> ().horse_idle = true;
					horse [j] [k].transform.GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetComponent<VkSoldierAnimController> ().isAttack = false;
					horse [j] [k].GetComponent<VkHorseController> ().startAgain = true;
					horse [j] [k].GetComponent<VkHorseAnimController> ().s_walk = true;
				}
			}
		}
	}

	/// <summary>
	/// Waits waitTime seconds, then stops coroutines started under this name on this behaviour.
	/// </summary>
	IEnumerator StartAgainDelay ( ) {
		yield return new WaitForSeconds( waitTime ) ;
		StopCoroutine( "StartAgainDelay" ) ;
	}

	/// <summary>
	/// Idles group id after one second through MakeThemIdle2.
	/// </summary>
	IEnumerator Idle2( int id ) {
		yield return new WaitForSeconds(1.0f);
		MakeThemIdle2( id );
	}

	/// <summary>
	/// After waitTime2, halted living soldiers of group id start attacking. Soldiers that have
	/// moved past their waypoint, and anything restarted in the meantime, walk on or are skipped.
	/// </summary>
	IEnumerator FireDelay( int id ) {
		Debug.Log ("firedelay "+id);
		int i = id;
		yield return new WaitForSeconds( waitTime2 );
		for ( int j = 0; j < horse[i].Length ; j++ ) {
			if (horse[i][j]==null || horse[i][j].GetComponent<VkHorseController>().startAgain
				|| horse[i][j].GetComponent<VkHorseAnimController>().horseman_dead 
				|| horse[i][j].transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<VkSoldierAnimController>().horseman_dead) {
				continue;
			}
			Debug.Log("firedelay enter "+i+" j is "+j);
			// Even-index soldiers attack and aim at once. Odd-index ones get isForAttack and aim
			// after RotationDelay.
			if (j % 2 == 0) {
				if (!horse [i] [j].GetComponent<VkHorseController> ().isWayPointIncreased) {
					horse [i] [j].transform.GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetComponent<VkSoldierAnimController> ().isAttack = true;
					if (horse [i] [j].transform.GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetComponent<VkSoldierAnimController> ().isAttack) {
						enemySpine [i] = true;
						enemySpine2 [i] = false;

						backRotate [i] = false;
						backRotate2 [i] = false;
					}
				} else {
					horse [i] [j].GetComponent<VkHorseAnimController> ().s_walk = true;
					horse [i] [j].GetComponent<VkHorseController> ().startAgain = true;
				}
			} else {
				if(!horse[i][j].GetComponent<VkHorseController>().isWayPointIncreased) {
					horse [ i ] [ j ].transform.GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetComponent<VkSoldierAnimController> ().isForAttack = true;
					if (horse [i] [j].transform.GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetChild (0).GetComponent<VkSoldierAnimController> ().isForAttack) {
						// One RotationDelay starts per odd soldier. They all set the same group
						// flag.
						StartCoroutine( "RotationDelay" , i ) ;
					}
				} else {
					horse[i][j].GetComponent<VkHorseAnimController>().s_walk = true;
					horse[i][j].GetComponent<VkHorseController>().startAgain = true ;
				}
			}
		}
	}

	/// <summary>
	/// crossedSoldier counts soldiers of the current type that have crossed. crossedGroup is the
	/// current enemy type index (0 to 3) and currentGroupNo is the current index into horse.
	/// </summary>
	public int crossedSoldier;
	int currentGroupNo;
	/// <summary>
	/// xSoldierDelay is the gap between activating soldiers of one wave. xGroupGenDelay is the gap
	/// between groups in SoldierGenerationDelay.
	/// </summary>
	float xSoldierDelay;
	float xGroupGenDelay;
	int waveNumber;
	int crossedGroup;
	private ShowWaveText showWaveText;
	/// <summary>
	/// Activates every group in turn with the wave banner, waiting xSoldierDelay between soldiers
	/// and xGroupGenDelay between groups.
	/// </summary>
	IEnumerator SoldierGenerationDelay() {
		for (int i = 0; i < no_of_groups; i++) {
			showWaveText.loadTex (i+1);
			showWaveText.show=true;
			showWaveText.once=false;
			int len = horse [i].Length ;
			for (int j = 0; j < len; j++) {
				horse [i] [j].SetActive (true);
				yield return new WaitForSeconds (xSoldierDelay);
			}
			yield return new WaitForSeconds (xGroupGenDelay);
		}
	}

	/// <summary>
	/// Activates only group currentGroupNo, one soldier per xSoldierDelay, and shows the banner for
	/// the incremented waveNumber. Update starts it again for each later wave.
	/// </summary>
	IEnumerator SoldierGenerationDelay2() {
		waveNumber++;
		for (int i = currentGroupNo; i < (currentGroupNo+1); i++) {
			showWaveText.loadTex (waveNumber);
			showWaveText.show=true;
			showWaveText.once=false;
			int len = horse [i].Length ;
			for (int j = 0; j < len; j++) {
				horse [i] [j].SetActive (true);
				yield return new WaitForSeconds (xSoldierDelay);
			}
		}
	}

}
