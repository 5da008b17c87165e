/*
 * Sets up and runs one elephant-cart round for the TypeEleven and TypeFifteen single-player modes.
 * Start resets shared static counters and picks the level's cart count, kill target, prefab names
 * and gaps. It then lays out spawn points from the scene's "sp0" anchor and copies the "w" path
 * points into a static array that walking scripts read. Once the camera transition has started,
 * Update spawns every cart in one call. After that it compares kills and carts that reached the
 * end with the level's targets to declare a win or a loss and fill the shared result flags.
 */
using UnityEngine;

public class ElephantGenerator :MonoBehaviour{
	/// <summary>
	/// Set equal to totalKnightsInTheScene in Start, so there is one spawn point per cart.
	/// </summary>
	public int totalNumberOfSpawnPoints;
	/// <summary>
	/// Child count of the "waypoints_Elephant" object; it sizes wayPointContainer.
	/// </summary>
	public static int totalNumberOfWayPoints=0;
	GameObject horseWayPoints,spawnPoints;
	public GameObject elephant,elephant2;
	/// <summary>
	/// Path points w0, w1, ... in world space. The array is static so other scripts, such as
	/// ElephantSoldierWalk, can follow the same path. It is filled at the end of Start, so readers
	/// must start after this script does.
	/// </summary>
	public static Vector3[] wayPointContainer;
	public Vector3[] spawnPointContainer;
	bool firstTime;
	public GameObject[] horse;
	public static bool gameOver;
	public static bool _startTheGame;
	/// <summary>
	/// Statics keep their values between scene loads, which is why Start resets them.
	/// totalKnightsInTheScene is the level's cart count. horseCount is how many carts have been
	/// spawned and is the index of the next free slot in horse.
	/// </summary>
	public static int totalKnightsInTheScene,horseCount;
	public static int totalKilledKnightsInTheScene;
	/// <summary>
	/// Seconds the win condition has held; the result is applied only once this exceeds delayInWin.
	/// </summary>
	float timerDelay;
	public static bool showCrossHair;
	string[] elephantType;
	string name;
	/// <summary>
	/// Carts that reached the end of the path; it feeds totalCount in Update and is cleared on
	/// loss.
	/// </summary>
	public static int reachedEnd;
	float delayInWin;
	/// <summary>
	/// Seconds since the round started, advanced at the end of Update.
	/// </summary>
	public float timer;
	/// <summary>
	/// Kills needed for a win, set per level in Start.
	/// </summary>
	public int totalNumberToKill;

	/// <summary>
	/// Carts accounted for so far, recomputed every Update from reachedEnd and, in TypeEleven,
	/// kills.
	/// </summary>
	public int totalCount;
	public int env =1;
	/// <summary>
	/// Gap between cart i and cart i+1, so it holds one entry fewer than there are carts. It is
	/// used both to place spawn points and to split carts into waves.
	/// </summary>
	public float[] seperation;
	public static int elephant_number;
	public static bool end;
	/// <summary>
	/// Wave banner, shown when the first cart spawns.
	/// </summary>
	public static ShowWaveText showWave;
	/// <summary>
	/// Keeps the loss experience award to a single call, because the loss branch runs again on
	/// later frames.
	/// </summary>
	public bool once = true;
	/// <summary>
	/// A gap larger than this starts a new wave in InstantiateCart: 58 for TypeEleven, 45 for
	/// TypeFifteen.
	/// </summary>
	float waveDistance;

	public static int[] groupSize;
	void Awake()
	{
		
	}
	// Use this for initialization
	void Start () {
		// Both controllers on the main camera's parent are switched off when the round is set up.
		Camera.main.transform.parent.GetComponent<enemy_ji>().enabled=false;
		
		Camera.main.transform.parent.GetComponent<enemy_jiEnemy>().enabled=false;
		// Reset shared statics, since values from an earlier round would otherwise carry into the
		// win and loss checks.
		reachedEnd=0;
		BallistaAnimation.popCount=0;
		// The wave banner component must sit on this same object; InstantiateCart uses it.
		showWave = GetComponent<ShowWaveText>();
		horseWayPoints = GameObject.Find("waypoints_Elephant");
		spawnPoints=GameObject.Find("spawnpoints_elephant");
		Debug.Log("spawnpoints*******"+spawnPoints);

		// The child count sizes wayPointContainer; the children themselves are read by name at the
		// end of Start.
		totalNumberOfWayPoints=horseWayPoints.transform.childCount;
		elephant_number = 0;
		GlobalScript.shotsFired=0;
		GlobalScript.shotsHit=0;
		// Per-level cart count and kill target. In TypeEleven fewer kills than carts are needed;
		// for example, level 1 spawns 4 carts and needs 2 kills.
		if(PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEleven){
			
			Debug.Log("eleven level"+PlayGameType.singlePlayGameTypeLevel);
			delayInWin = 2f;
			if(PlayGameType.singlePlayGameTypeLevel == 1){
				totalKnightsInTheScene = 4;
				totalNumberToKill = 2;
			}else if(PlayGameType.singlePlayGameTypeLevel == 2){
				totalKnightsInTheScene = 4;
				totalNumberToKill = 3;
			}else if(PlayGameType.singlePlayGameTypeLevel == 3){
				totalKnightsInTheScene = 6;
				totalNumberToKill = 4;
			}else if(PlayGameType.singlePlayGameTypeLevel == 4){
				totalKnightsInTheScene = 6;
				totalNumberToKill = 4;
			}else if(PlayGameType.singlePlayGameTypeLevel == 5){
				totalKnightsInTheScene = 7;
				totalNumberToKill = 5;
			}else if(PlayGameType.singlePlayGameTypeLevel == 6){
				totalKnightsInTheScene = 7;
				totalNumberToKill =	5;
			}else if(PlayGameType.singlePlayGameTypeLevel == 7){
				totalKnightsInTheScene = 7;
				totalNumberToKill = 5;
			}else if(PlayGameType.singlePlayGameTypeLevel == 8){
				totalKnightsInTheScene = 8;
				totalNumberToKill = 6;
			}else if(PlayGameType.singlePlayGameTypeLevel == 9){
				totalKnightsInTheScene = 9;
				totalNumberToKill = 6;
			}else if(PlayGameType.singlePlayGameTypeLevel == 10){
				totalKnightsInTheScene = 9;
				totalNumberToKill = 6;
			}
		}
		// In TypeFifteen the kill target equals the cart count at every level, so every cart must
		// be killed.
		if(PlayGameType.singlePlayGameType == SinglePlayGameType.TypeFifteen){
			
			Debug.Log("eleven level"+PlayGameType.singlePlayGameTypeLevel);
			delayInWin = 2f;
			if(PlayGameType.singlePlayGameTypeLevel == 1){
				totalKnightsInTheScene = 2;
				totalNumberToKill = 2;
				
			}else if(PlayGameType.singlePlayGameTypeLevel == 2){
				totalKnightsInTheScene = 4;
				totalNumberToKill = 4;
				
			}else if(PlayGameType.singlePlayGameTypeLevel == 3){
				totalKnightsInTheScene = 6;
				totalNumberToKill = 6;
				
			}else if(PlayGameType.singlePlayGameTypeLevel == 4){
				totalKnightsInTheScene = 6;
				totalNumberToKill = 6;
				
			}else if(PlayGameType.singlePlayGameTypeLevel == 5){
				totalKnightsInTheScene = 6;
				totalNumberToKill = 6;
				
			}else if(PlayGameType.singlePlayGameTypeLevel == 6){
				totalKnightsInTheScene = 8;
				totalNumberToKill =	8;
				
			}else if(PlayGameType.singlePlayGameTypeLevel == 7){
				totalKnightsInTheScene = 8;
				totalNumberToKill = 8;
			}else if(PlayGameType.singlePlayGameTypeLevel == 8){
				totalKnightsInTheScene = 9;
				totalNumberToKill = 9;
			}else if(PlayGameType.singlePlayGameTypeLevel == 9){
				totalKnightsInTheScene = 12;
				totalNumberToKill = 12;
			}else if(PlayGameType.singlePlayGameTypeLevel == 10){
				totalKnightsInTheScene = 12;
				totalNumberToKill = 12;
			}
		}
		// Both arrays are sized from the cart count chosen above; seperation holds the gaps
		// between neighbours, so 4 carts give 3 gaps.
		elephantType = new string[totalKnightsInTheScene];
		seperation = new float[totalKnightsInTheScene-1];
	// Prefab names are resource names under "T11_T15", loaded in InstantiateCart; names and gaps
	// are listed in spawn order.
	if(PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEleven){
		if(PlayGameType.singlePlayGameTypeLevel == 1){
			elephantType[0] = "ElephantCart12";
			elephantType[1] = "ElephantCart12";
			elephantType[2] = "ElephantCart12";
			elephantType[3] = "ElephantCart12";
			// With waveDistance 58, only the gap of 59 exceeds it, so the four carts split into
			// two waves of two.
			seperation[0] = 24f;
			seperation[1] = 59f;
			seperation[2] = 24f;
		}else if(PlayGameType.singlePlayGameTypeLevel == 2){
			elephantType[0] = "ElephantCart13";
			elephantType[1] = "ElephantCart13";
			elephantType[2] = "ElephantCart13";
			elephantType[3] = "ElephantCart13";
			seperation[0] = 28f;
			seperation[1] = 61f;
			seperation[2] = 28f;
		}else if(PlayGameType.singlePlayGameTypeLevel == 3){
			elephantType[0] = "ElephantCart13";
			elephantType[1] = "ElephantCart13";
			elephantType[2] = "ElephantCartT3";
			elephantType[3] = "ElephantCartT3";
			elephantType[4] = "ElephantCart12";
			elephantType[5] = "ElephantCart12";
			seperation[0] = 42f;
			seperation[1] = 66f;
			seperation[2] = 42f;
			seperation[3] = 67f;
			seperation[4] = 42f;
		}else if(PlayGameType.singlePlayGameTypeLevel == 4){
			elephantType[0] = "ElephantCartT4";
			elephantType[1] = "ElephantCartT4";
			elephantType[2] = "ElephantCartT4";
			elephantType[3] = "ElephantCartT3";
			elephantType[4] = "ElephantCartT3";
			elephantType[5] = "ElephantCartT3";
			seperation[0] = 32f;
			seperation[1] = 32f;
			seperation[2] = 63f;
			seperation[3] = 32f;
			seperation[4] = 32f;
		}else if(PlayGameType.singlePlayGameTypeLevel == 5){
			elephantType[0] = "ElephantCart12";
			elephantType[1] = "ElephantCart12";
			elephantType[2] = "ElephantCart13";
			elephantType[3] = "ElephantCart13";
			elephantType[4] = "ElephantCart13";
			elephantType[5] = "ElephantCartT3";
			elephantType[6] = "ElephantCartT3";
			seperation[0] = 40f;
			seperation[1] = 69f;
			seperation[2] = 36f;
			seperation[3] = 36f;
			seperation[4] = 69f;
			seperation[5] = 40f;
		}else if(PlayGameType.singlePlayGameTypeLevel == 6){
			elephantType[0] = "ElephantCart13";
			elephantType[1] = "ElephantCart13";
			elephantType[2] = "ElephantCart13";
			elephantType[3] = "ElephantCartT3";
			elephantType[4] = "ElephantCartT3";
			elephantType[5] = "ElephantCartT4";
			elephantType[6] = "ElephantCartT4";
			seperation[0] = 36f;
			seperation[1] = 36f;
			seperation[2] = 68f;
			seperation[3] = 42f;
			seperation[4] = 68f;
			seperation[5] = 42f;
		}else if(PlayGameType.singlePlayGameTypeLevel == 7){
			elephantType[0] = "ElephantCartT3";
			elephantType[1] = "ElephantCartT3";
			elephantType[2] = "ElephantCartT4";
			elephantType[3] = "ElephantCartT4";
			elephantType[4] = "ElephantCart12";
			elephantType[5] = "ElephantCart12";
			elephantType[6] = "ElephantCart12";
			seperation[0] = 50f;
			seperation[1] = 50f;
			seperation[2] = 102f;
			seperation[3] = 55f;
			seperation[4] = 102f;
			seperation[5] = 55f;
		}else if(PlayGameType.singlePlayGameTypeLevel == 8){
			elephantType[0] = "ElephantCart12";
			elephantType[1] = "ElephantCart12";
			elephantType[2] = "ElephantCartT4";
			elephantType[3] = "ElephantCartT4";
			elephantType[4] = "ElephantCartT3";
			elephantType[5] = "ElephantCartT3";
			elephantType[6] = "ElephantCart13";
			elephantType[7] = "ElephantCart13";
			seperation[0] = 35f;
			seperation[1] = 69f;
			seperation[2] = 35f;
			seperation[3] = 69f;
			seperation[4] = 35f;
			seperation[5] = 69f;
			seperation[6] = 35f;
		}else if(PlayGameType.singlePlayGameTypeLevel == 9){
			elephantType[0] = "ElephantCart12";
			elephantType[1] = "ElephantCart12";
			elephantType[2] = "ElephantCartT4";
			elephantType[3] = "ElephantCartT4";
			elephantType[4] = "ElephantCartT4";
			elephantType[5] = "ElephantCartT3";
			elephantType[6] = "ElephantCartT3";
			elephantType[7] = "ElephantCart13";
			elephantType[8] = "ElephantCart13";
			seperation[0] = 30f;
			seperation[1] = 30f;
			seperation[2] = 76f;
			seperation[3] = 30f;
			seperation[4] = 30f;
			seperation[5] = 76f;
			seperation[6] = 30f;
			seperation[7] = 30f;
		}else if(PlayGameType.singlePlayGameTypeLevel == 10){
			elephantType[0] = "ElephantCart12";
			elephantType[1] = "ElephantCart12";
			elephantType[2] = "ElephantCartT4";
			elephantType[3] = "ElephantCartT4";
			elephantType[4] = "ElephantCartT4";
			elephantType[5] = "ElephantCartT3";
			elephantType[6] = "ElephantCartT3";
			elephantType[7] = "ElephantCart13";
			elephantType[8] = "ElephantCart13";
			seperation[0] = 28f;
			seperation[1] = 28f;
			seperation[2] = 94f;
			seperation[3] = 28f;
			seperation[4] = 28f;
			seperation[5] = 94f;
			seperation[6] = 28f;
			seperation[7] = 28f;
		}
		// The TypeEleven gaps sit either at 55 or below, keeping a cart in the current wave, or at
		// 59 or above, starting a new one.
		waveDistance = 58f;
	}
	name="ElephantCartT15Chest";		
	// Every TypeFifteen level uses the same prefab for all carts; only the count and gaps change.
	if(PlayGameType.singlePlayGameType == SinglePlayGameType.TypeFifteen){
			if(PlayGameType.singlePlayGameTypeLevel == 1){
				elephantType[0] = "ElephantCartT15Chest";
				elephantType[1] = "ElephantCartT15Chest";
				seperation[0] = 22f;
			}else if(PlayGameType.singlePlayGameTypeLevel == 2){
				elephantType[0] = "ElephantCartT15Chest";
				elephantType[1] = "ElephantCartT15Chest";
				
				elephantType[2] = "ElephantCartT15Chest";
				elephantType[3] = "ElephantCartT15Chest";
				
				seperation[0] = 24f;
				seperation[1] = 58f;
				seperation[2] = 24f;
			}else if(PlayGameType.singlePlayGameTypeLevel == 3){
				elephantType[0] = "ElephantCartT15Chest";
				elephantType[1] = "ElephantCartT15Chest";
				
				elephantType[2] = "ElephantCartT15Chest";
				elephantType[3] = "ElephantCartT15Chest";
				
				elephantType[4] = "ElephantCartT15Chest";
				elephantType[5] = "ElephantCartT15Chest";
				seperation[0] = 24f;
				seperation[1] = 56f;
				seperation[2] = 24f;
				seperation[3] = 56f;
				seperation[4] = 24f;
			}else if(PlayGameType.singlePlayGameTypeLevel == 4){
				elephantType[0] = "ElephantCartT15Chest";
				elephantType[1] = "ElephantCartT15Chest";
				
				elephantType[2] = "ElephantCartT15Chest";
				elephantType[3] = "ElephantCartT15Chest";
				
				elephantType[4] = "ElephantCartT15Chest";
				elephantType[5] = "ElephantCartT15Chest";
				seperation[0] = 22f;
				seperation[1] = 22f;
				seperation[2] = 50f;
				seperation[3] = 22f;
				seperation[4] = 22f;
			}else if(PlayGameType.singlePlayGameTypeLevel == 5){
				elephantType[0] = "ElephantCartT15Chest";
				elephantType[1] = "ElephantCartT15Chest";
				
				elephantType[2] = "ElephantCartT15Chest";
				elephantType[3] = "ElephantCartT15Chest";
				
				elephantType[4] = "ElephantCartT15Chest";
				elephantType[5] = "ElephantCartT15Chest";
				seperation[0] = 22f;
				seperation[1] = 22f;
				seperation[2] = 50f;
				seperation[3] = 22f;
				seperation[4] = 22f;
			}else if(PlayGameType.singlePlayGameTypeLevel == 6){
				elephantType[0] = "ElephantCartT15Chest";
				elephantType[1] = "ElephantCartT15Chest";
				
				elephantType[2] = "ElephantCartT15Chest";
				elephantType[3] = "ElephantCartT15Chest";
				
				elephantType[4] = "ElephantCartT15Chest";
				elephantType[5] = "ElephantCartT15Chest";
				
				elephantType[6] = "ElephantCartT15Chest";
				elephantType[7] = "ElephantCartT15Chest";
				seperation[0] = 18f;
				seperation[1] = 54f;
				seperation[2] = 18f;
				seperation[3] = 54f;
				seperation[4] = 18f;
				seperation[5] = 54f;
				seperation[6] = 18f;
			}else if(PlayGameType.singlePlayGameTypeLevel == 7){
				elephantType[0] = "ElephantCartT15Chest";
				elephantType[1] = "ElephantCartT15Chest";
				
				elephantType[2] = "ElephantCartT15Chest";
				elephantType[3] = "ElephantCartT15Chest";
				
				elephantType[4] = "ElephantCartT15Chest";
				elephantType[5] = "ElephantCartT15Chest";
				
				elephantType[6] = "ElephantCartT15Chest";
				elephantType[7] = "ElephantCartT15Chest";
				seperation[0] = 18f;
				seperation[1] = 18f;
				seperation[2] = 54f;
				seperation[3] = 18f;
				seperation[4] = 18f;
				seperation[5] = 54f;
				seperation[6] = 18f;
			}else if(PlayGameType.singlePlayGameTypeLevel == 8){
				elephantType[0] = "ElephantCartT15Chest";
				elephantType[1] = "ElephantCartT15Chest";
				
				elephantType[2] = "ElephantCartT15Chest";
				elephantType[3] = "ElephantCartT15Chest";
				
				elephantType[4] = "ElephantCartT15Chest";
				elephantType[5] = "ElephantCartT15Chest";
				
				elephantType[6] = "ElephantCartT15Chest";
				elephantType[7] = "ElephantCartT15Chest";
				
				elephantType[8] = "ElephantCartT15Chest";
				seperation[0] = 22f;
				seperation[1] = 22f;
				seperation[2] = 102f;
				seperation[3] = 22f;
				seperation[4] = 22f;
				seperation[5] = 102f;
				seperation[6] = 22f;
				seperation[7] = 22f;
			}else if(PlayGameType.singlePlayGameTypeLevel == 9){
				elephantType[0] = "ElephantCartT15Chest";
				elephantType[1] = "ElephantCartT15Chest";
				
				elephantType[2] = "ElephantCartT15Chest";
				elephantType[3] = "ElephantCartT15Chest";
				
				elephantType[4] = "ElephantCartT15Chest";
				elephantType[5] = "ElephantCartT15Chest";
				
				elephantType[6] = "ElephantCartT15Chest";
				elephantType[7] = "ElephantCartT15Chest";
				
				elephantType[8] = "ElephantCartT15Chest";
				elephantType[9] = "ElephantCartT15Chest";
				
				elephantType[10] = "ElephantCartT15Chest";
				elephantType[11] = "ElephantCartT15Chest";
				seperation[0] = 16f;
				seperation[1] = 16f;
				seperation[2] = 52f;
				seperation[3] = 16f;
				seperation[4] = 16f;
				seperation[5] = 52f;
				seperation[6] = 16f;
				seperation[7] = 16f;
				seperation[8] = 52f;
				seperation[9] = 16;
				seperation[10] = 16f;
			}else if(PlayGameType.singlePlayGameTypeLevel == 10){
				elephantType[0] = "ElephantCartT15Chest";
				elephantType[1] = "ElephantCartT15Chest";
				
				elephantType[2] = "ElephantCartT15Chest";
				elephantType[3] = "ElephantCartT15Chest";
				
				elephantType[4] = "ElephantCartT15Chest";
				elephantType[5] = "ElephantCartT15Chest";
				
				elephantType[6] = "ElephantCartT15Chest";
				elephantType[7] = "ElephantCartT15Chest";
				
				elephantType[8] = "ElephantCartT15Chest";
				elephantType[9] = "ElephantCartT15Chest";
				
				elephantType[10] = "ElephantCartT15Chest";
				elephantType[11] = "ElephantCartT15Chest";
				seperation[0] = 14f;
				seperation[1] = 14f;
				seperation[2] = 56f;
				seperation[3] = 14f;
				seperation[4] = 14f;
				seperation[5] = 56f;
				seperation[6] = 14f;
				seperation[7] = 14f;
				seperation[8] = 56f;
				seperation[9] = 14;
				seperation[10] = 14f;
			}
			// TypeFifteen gaps of 24 or less keep the current wave, and those of 50 or more start
			// a new one.
			waveDistance = 45f;
		}
		showCrossHair=false;
		totalKilledKnightsInTheScene = 0;
		firstTime=false;
		horseCount=0;
		GameOverScript.gameOver=false;
		GameOverScript.win=false;
		FirstAnimatorScript.alive=true;
		// One slot per cart; InstantiateCart fills the slots in spawn order, and Update checks the
		// last slot for a loss.
		horse = new GameObject[totalKnightsInTheScene];
		totalNumberOfSpawnPoints = totalKnightsInTheScene;
		wayPointContainer = new Vector3[totalNumberOfWayPoints];
		spawnPointContainer = new Vector3[totalNumberOfSpawnPoints];
		// Only the first spawn point comes from the scene; each later one is chained from the
		// previous one using the gaps.
		spawnPointContainer[0] = spawnPoints.transform.Find("sp"+0).position;
		for(int i=1;i<totalNumberOfSpawnPoints;i++)
		{	
			Debug.Log("TotalNumBEroFSpawnPoiNTs Are"+totalNumberOfSpawnPoints);
			// Each step adds the preceding gap along a direction chosen by environment. In
			// TypeEleven EnvironmentTwo level 1, the z offsets from sp0 are 0, 24, 83 and 107. In
			// EnvironmentThree a gap of 24 adds (12, 0, -12).
			if(PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEleven){
				if(PlayGameType.environmentType == EnvironmentType.EnvironmentThree){
					spawnPointContainer[i] = spawnPointContainer[i-1] + new Vector3(seperation[i-1]/2f,0,-(seperation[i-1]/2f));
				}else if(PlayGameType.environmentType == EnvironmentType.EnvironmentTwo){
					spawnPointContainer[i] = spawnPointContainer[i-1] + new Vector3(0,0,seperation[i-1]);
				}else if(PlayGameType.environmentType == EnvironmentType.EnvironmentFive){
					spawnPointContainer[i] = spawnPointContainer[i-1] + new Vector3(seperation[i-1]/2f,0,-seperation[i-1]);
				}else{
					spawnPointContainer[i] = spawnPointContainer[i-1] + new Vector3(seperation[i-1],0,0);
				}
			}
			// TypeFifteen has its own directions. In EnvironmentFour a gap of 24 adds (8, 0, 24);
			// in EnvironmentThree it adds (24, 0, -24).
			if(PlayGameType.singlePlayGameType == SinglePlayGameType.TypeFifteen){
				if(PlayGameType.environmentType == EnvironmentType.EnvironmentFour){
					spawnPointContainer[i] = spawnPointContainer[i-1] + new Vector3(seperation[i-1]/3f,0,seperation[i-1]);
				}else if(PlayGameType.environmentType == EnvironmentType.EnvironmentThree){
					spawnPointContainer[i] = spawnPointContainer[i-1] + new Vector3(seperation[i-1],0,-seperation[i-1]);
				}else if(PlayGameType.environmentType == EnvironmentType.EnvironmentTwo)	{
					spawnPointContainer[i] = spawnPointContainer[i-1] + new Vector3(0,0,seperation[i-1]);
				}else if(PlayGameType.environmentType == EnvironmentType.EnvironmentOne){
					spawnPointContainer[i] = spawnPointContainer[i-1] + new Vector3(seperation[i-1],0,0);
				}
			}
		}
		// Waypoints are found by name, so the scene needs children named w0 up to w(count-1) in
		// path order.
		for(int i=0;i<totalNumberOfWayPoints;i++)
		{
			wayPointContainer[i]=horseWayPoints.transform.Find("w"+i).position;
		}
	}
	void Update () 
	{
		// firstTime limits spawning to one call per round, and carts wait until
		// CameraTransitions.startTheGame is set.
		if (!firstTime && !gameOver && horseCount < totalKnightsInTheScene && CameraTransitions.startTheGame)
		{
			InstantiateCart();
			Debug.Log("HEheHEHEEHehHEHeHEEH");
			firstTime = true;
		}
		/////////////////////*********************won and lost*************************///////////////////////
		if(rotatespine.died){
			return;
		}
		// TypeEleven counts both killed and arrived carts, while TypeFifteen counts only arrived
		// carts.
		if(PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEleven){
			totalCount= reachedEnd+totalKilledKnightsInTheScene;
		}
		if(PlayGameType.singlePlayGameType == SinglePlayGameType.TypeFifteen){
			totalCount= reachedEnd;
		}
		// Win needs enough kills and every cart accounted for. In TypeEleven level 1, 2 kills plus
		// 2 arrivals make 4 == 4, giving a win after 2 s. 1 kill plus 3 arrivals also totals 4 but
		// fails the kill test. totalCount > 0 stops a 0 == 0 match.
		if(totalKilledKnightsInTheScene >= totalNumberToKill && totalCount== totalKnightsInTheScene && totalCount > 0)
		{
			
			// The delay grows only on frames where the condition holds and is not cleared when it
			// stops holding.
			timerDelay += Time.deltaTime;
			if(timerDelay > delayInWin)
			{
				Debug.Log("gameover is true...and i won this game");
				GameOverScript.win=true;
				GameOverScript.gameStart=false;
				GameOverScript.gameOver=true;
				// Mission, accuracy, medal and experience awards are applied together, using the
				// current episode and level from GlobalScript.
				ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.MissionBonus, GlobalScript.episode, GlobalScript.level, 0);
				ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.AccuracyBonus, GlobalScript.episode, GlobalScript.level, GlobalScript.accuracyEnd);
				ScoreSinglePlayer.MedalCalculate(GlobalScript.level, GlobalScript.episode, 0);
				ScoreSinglePlayer.ExperienceCalculate(ScoreSinglePlayer.ExperienceFactor.Win);
				GameOverScript.resultScreen=true;
				// Zeroing the cart count makes the win test false on later frames, so the awards
				// are not repeated. horseCount then differs from it, so the loss branch stays off
				// as well.
				totalKnightsInTheScene = 0;
				showCrossHair = false;
			}

		}
		else if (horseCount == totalKnightsInTheScene && horse[horseCount-1] == null)
		{
			reachedEnd = 0;
			
			Debug.Log("Har gya*******");
			GameOverScript.win=false;
			GameOverScript.gameOver=true;
			if(once){
				once = false;
				ScoreSinglePlayer.ExperienceCalculate(ScoreSinglePlayer.ExperienceFactor.Lose);
			}
			GameOverScript.resultScreen=true;
			showCrossHair = false;
		}
		/////////////////////////////*****************************/////////////
		if(!CameraTransitions.startTheGame){
			return;
		}
		// timer advances only after the round has started and only on frames that get past the
		// died check.
		timer +=Time.deltaTime;
	}
	
	void InstantiateSoldiers()
	{
	}
	void DisableChildren()
	{
		// Only direct children are iterated; SetActiveRecursively carries the state down to their
		// descendants.
		foreach( Transform child in transform)
		{
			child.gameObject.SetActiveRecursively(false);
		}
	}
	void EnableChildren()
	{
		foreach( Transform child in transform)
		{
			child.gameObject.SetActiveRecursively(true);
		}
	}
	/// <summary>
	/// Spawns every cart in one call, so a single Update frame creates the whole column.
	/// </summary>
	void InstantiateCart()
	{
		// Counts groups of carts; a gap before a cart larger than waveDistance starts a new group.
		int wave = 1;
		for(int i = 0; i<totalKnightsInTheScene;i++){
			// horseCount++ keeps horse in the same order as elephantType and spawnPointContainer.
			elephant = horse[horseCount++] = Instantiate(Resources.Load("T11_T15/"+elephantType[i]),spawnPointContainer[i],Quaternion.identity) as GameObject;
			// All carts share one object name whatever prefab they came from.
			elephant.name = "ElephantCart";
			Debug.Log("<color=red>elephant spawned at</color>"+horseCount+" "+i);
			Debug.Log(totalKnightsInTheScene);
			// Only the first cart shows the wave-1 banner, and it gets no horseId or waveId here.
			if(i == 0){
				showWave.loadTex(1);
				showWave.show = true;
				showWave.once = false;
			}else{
				// horseId 1 marks the first cart of a new wave. For TypeEleven level 1, gaps of
				// 24, 59 and 24 give carts 1 to 3 a waveId of 1, 2, 2 and a horseId of 0, 1, 0.
				if(seperation[i-1] > waveDistance){
					elephant.GetComponent<ElephantController>().horseId = 1;
					wave++;
				}else{
					elephant.GetComponent<ElephantController>().horseId = 0;
					
				}
				elephant.GetComponent<ElephantController>().waveId = wave;
			}
		}
	}
}
