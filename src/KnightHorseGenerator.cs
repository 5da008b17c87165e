/*
 * Runs the knight-horse encounter: it turns the game type and level into per-level settings,
 * spawns one horse per group at three lane spawn points, releases the groups in waves, and decides
 * win or loss once no knights remain. Awake fixes the mode T and level L. Start builds the lane
 * waypoint and spawn arrays and sizes the group arrays, and Update starts spawning once
 * CameraTransitions.startTheGame is set. Modes 5 and 17 release two groups per wave through
 * HorseWithDelay2. Modes 6 and 7 read counts and horse types from Constant.CSV_KHG_info, release
 * one group at a time through HorseWithDelay, and toggle a highlight on soldier materials.
 * OverlapFunction compares soldier distances across neighbouring lanes and, through the static
 * overlap flag and is_active, chooses whether each group halts, attacks or walks on.
 */
using UnityEngine;
using System.Collections;

public class KnightHorseGenerator : MonoBehaviour {

	private GameObject horseWayPoints, horseSpawnPoints;
	/// <summary>
	/// Waypoints per lane. Start sets it to 7, and InstantiateHorse reads the last entry, at
	/// totalNumberOfWayPoints-1, to set a new horse's rotation.
	/// </summary>
	public static int totalNumberOfWayPoints = 0;
	private bool firstTime;
	
	/// <summary>
	/// Horses indexed by group number. Start sizes it to totalKnightsInTheScene, and horseCount is
	/// the next slot InstantiateHorse writes to.
	/// </summary>
	public GameObject[] horse;	
	
	/// <summary>
	/// This is also the group count, because Start copies it into no_of_groups: each group is one
	/// horse with its soldiers.
	/// </summary>
	public static int totalKnightsInTheScene = 0;
	public int target = 0;
	/// <summary>
	/// Start sets this to the knight total, and the end-of-game checks in Update act only once it
	/// reads zero.
	/// </summary>
	public static int currentKnights = 0;
    private int horseCount;
	/// <summary>
	/// Update compares this with target: at least target kills with no knights left is a win, fewer
	/// is a loss.
	/// </summary>
	public static int totalKilledKnightsInTheScene;
	
	private float timerDelay;
	/// <summary>
	/// once keeps the scoring calls in Update from running more than one time per scene.
	/// </summary>
	private bool onlyForOnce, once;
	
	public static bool aimshot = false;
	public static bool gonePast = false;
	
	private GameObject knight;
	
	public static int headShots = 0;
	
	private bool flag = false;

   	public Camera divineCam;
	
	public static int lungCount, heartCount;
	
	
	
	public int index = 1;
	
	public int env = 1;
	
	private float divineTime = 10;
	/// <summary>
	/// T is the game mode (5, 6, 7 or 17, otherwise left as it was) and L is the level; Awake sets
	/// both before Start reads them.
	/// </summary>
	public static int T = 0,L = 0;
	
	/// <summary>
	/// Shared cursor: group is the next group to launch and the spawning coroutines advance it;
	/// lane is group % 3.
	/// </summary>
	public static int lane, group;
	
	/// <summary>
	/// A false entry removes a group from the hit and idle commands and from invisibleTrig.
	/// checkSoldiers clears the entries of groups that share a lane with a newly launched group.
	/// </summary>
	public bool[] affectGroup;
	/// <summary>
	/// A true entry lets invisibleTrig go ahead even when the group's last soldier has passed fewer
	/// than two waypoints.
	/// </summary>
	public bool[] group_hit;
	
	/// <summary>
	/// Seconds that HorseWithDelay2 waits after launching each of a wave's two groups.
	/// </summary>
	public float gap = 7f;
	public float waveGap = 26f;
	public ShowWaveText showWaveText;
	
	public float Accuracy;
	
	private float fixedtime;
	
	/// <summary>
	/// Only heartAim[0] is used here, as the highlight material for divine vision.
	/// </summary>
	public Material[] heartAim = new Material[3];
	private bool divineVision;
	private bool matsStored = false;
	[SerializeField]
	private SkinnedMeshRenderer[] soldierSkin;
	[SerializeField]
	private MeshRenderer[] soldierParts;
	private System.Collections.Generic.LinkedList<Material[]> aa;
	private Material[] m;
	/// <summary>
	/// Each renderer's material array from before its first highlight. An entry is added once and
	/// never replaced, so later highlights keep the original.
	/// </summary>
	private System.Collections.Generic.Dictionary<Renderer, Material[]> savedSkinMaterials = new System.Collections.Generic.Dictionary<Renderer, Material[]>();
	private System.Collections.Generic.Dictionary<Renderer, Material[]> savedPartMaterials = new System.Collections.Generic.Dictionary<Renderer, Material[]>();
	/// <summary>
	/// Seconds counted towards destroying this generator after divine vision ends during a game
	/// over.
	/// </summary>
	private float destroyTime;
	private Transform divineAim;
	/// <summary>
	/// Wave signals. In modes 5 and 17 both must be true to start a wave; in modes 6 and 7 either
	/// one ends the wait for the next group.
	/// </summary>
	public bool nextWaveEven = false, nextWaveOdd = false;
	
	public int wave = 0;
	
	public int no_of_groups;
	public int no_of_enemies = 3;
	
	/// <summary>
	/// Set by OverlapFunction when two groups in neighbouring lanes of the same block of three
	/// overlap along their paths. overlap_group_id1 is the lower-lane group and overlap_group_id2
	/// is the group being checked.
	/// </summary>
	public static bool overlap = false;
	public int overlap_group_id1;
	public int overlap_group_id2;
	/// <summary>
	/// Distance added to a group's lowest-index soldier distance before the overlap tests, which
	/// widens the range that counts as overlapping.
	/// </summary>
	public float offset = 3f;
	
    
	public static bool isFighting = false;	
	/// <summary>
	/// Per group: becomes true once the last soldier is past the first waypoint and false again
	/// once the first soldier is past the second-to-last waypoint. Values carry over between
	/// OverlapFunction calls.
	/// </summary>
	public static bool[] is_active;
	/// <summary>
	/// soldier_array[group][slot]. Each row is replaced by the horse Controller's soldier array,
	/// and checkSoldiers nulls the slots of soldiers it sends away, so the loops skip null slots.
	/// </summary>
	public GameObject[][] soldier_array;
	/// <summary>
	/// wayPointContainer[lane][index] holds the world positions of the children w{lane}_{index}
	/// under waypoint{lane}.
	/// </summary>
	public static Vector3[][] wayPointContainer;
	public Vector3[] spawnPoints;
	/// <summary>
	/// Waypoint count the group's last soldier must reach before OverlapFunction orders the group
	/// to attack. Below it, a stopBehind horse only halts the group.
	/// </summary>
	public int soldierActivator = 2;
	
	/// <summary>
	/// Seconds between invisibleTrig's checks for the horse to start again. Zero makes it check
	/// about once per frame.
	/// </summary>
	public float invWait = 0f;
	public static bool isEnd = false;
	
	/// <summary>
	/// Runs before Start, so T and L are ready when Start picks the level settings. index starts at
	/// the level and is the row read from Constant.CSV_KHG_info.
	/// </summary>
	void Awake () 
	{
		lane = 0;
		group = 0;
        index=0;
        L = PlayGameType.singlePlayGameTypeLevel;
        
		index += L;
		if(PlayGameType.singlePlayGameType == SinglePlayGameType.TypeFive)
			T = 5;
		
		if(PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSix)
		{
			T = 6;
			// On level 1 of mode 6, two components on the main camera's parent are turned off.
			if(L == 1){
				Camera.main.transform.parent.GetComponent<enemy_ji>().enabled = false;
				Camera.main.transform.parent.GetComponent<enemy_jiEnemy>().enabled = false;
			}
		}
		if(PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSeven)
			T = 7;
		
		if(PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSeventeen)
			T = 17;
		
    }
	
	/// <summary>
	/// Spawns the MK_Horse prefab, or its _2, _3 or _4 variant, for type 1 to 4 at the lane's spawn
	/// point, using the last waypoint's position as a look direction. The result goes in
	/// horse[horseCount]. Any other type spawns nothing and leaves horseCount unchanged.
	/// </summary>
	private void InstantiateHorse(int type, int lane)
	{
		switch(type)
		{
		case 1:
			horse[horseCount++] = Instantiate (Resources.Load("T5_T6/MK_Horse"), spawnPoints[lane], Quaternion.LookRotation(wayPointContainer[lane][totalNumberOfWayPoints-1])) as GameObject;
			break;
		case 2:
			horse[horseCount++] = Instantiate (Resources.Load("T5_T6/MK_Horse_2"), spawnPoints[lane], Quaternion.LookRotation(wayPointContainer[lane][totalNumberOfWayPoints-1])) as GameObject;
			break;
		case 3:
			horse[horseCount++] = Instantiate (Resources.Load("T5_T6/MK_Horse_3"), spawnPoints[lane], Quaternion.LookRotation(wayPointContainer[lane][totalNumberOfWayPoints-1])) as GameObject;
			break;
		case 4:
			horse[horseCount++] = Instantiate (Resources.Load("T5_T6/MK_Horse_4"), spawnPoints[lane], Quaternion.LookRotation(wayPointContainer[lane][totalNumberOfWayPoints-1])) as GameObject;
			break;
		}
	}
	/// <summary>
	/// Picks per-level numbers from T and L, then resets shared state and reads the scene's
	/// waypoints and spawn points. In modes 5 and 17, levels outside 1 to 10 leave gap, waveGap,
	/// target and totalKnightsInTheScene as they were.
	/// </summary>
	void Start () {
		switch(T)
		{
		case 5:
			if(L == 1)
			{
				gap = 10f;
				waveGap = 25f;
				totalKnightsInTheScene = 2;
				target = 2;
			}
			else if(L == 2)
			{
				gap = 10f;
				waveGap = 25f;
				totalKnightsInTheScene = 4;
				target = 4;
			}
			else if(L == 3)
			{
				gap = 9f;
				waveGap = 28f;
				totalKnightsInTheScene = 6;
				target = 6;
			}
			else if(L == 4)
			{
				gap = 9f;
				waveGap = 31f;
				totalKnightsInTheScene = 6;
				target = 6;
			}
			else if(L == 5)
			{
				gap = 8f;
				waveGap = 29f;
				totalKnightsInTheScene = 6;
				target = 6;
			}
			else if(L == 6)
			{
				gap = 8f;
				waveGap = 32f;
				totalKnightsInTheScene = 6;
				target = 6;
			}
			else if(L == 7)
			{
				gap = 7f;
				waveGap = 41f;
				totalKnightsInTheScene = 7;
				target = 7;
			}
			else if(L == 8)
			{
				gap = 7f;
				waveGap = 31f;
				totalKnightsInTheScene = 7;
				target = 7;
			}
			else if(L == 9)
			{
				gap = 6f;
				waveGap = 31f;
				totalKnightsInTheScene = 8;
				target = 8;
			}
			else if(L == 10)
			{
				gap = 6f;
				waveGap = 31f;
				totalKnightsInTheScene = 8;
				target = 8;
			}

			// Modes 5 and 17 use two soldiers per group, matching HorseWithDelay2, which activates
			// only slots 0 and 1.
			no_of_enemies = 2;
			break;
		case 6:
			// Column 1 of the CSV row gives the knight count and column 2 the soldiers per group.
			// HorseWithDelay reads horse types from column 3 plus the lane.
			totalKnightsInTheScene = int.Parse(Constant.CSV_KHG_info[index][0][1]);
			no_of_enemies = int.Parse(Constant.CSV_KHG_info[index][0][2]);
			divineCam = GameObject.Find ("DivineCam").GetComponent<Camera> ();
			break;
		case 7:
			totalKnightsInTheScene = int.Parse(Constant.CSV_KHG_info[index][0][1]);
			no_of_enemies = int.Parse(Constant.CSV_KHG_info[index][0][2]);
			divineCam = GameObject.Find ("DivineCam").GetComponent<Camera> ();
			break;
			
		case 17:
			if(L == 1)
			{
				gap = 10f;
				waveGap = 25f;
				totalKnightsInTheScene = 2;
				target = 2;
			}
			else if(L == 2)
			{
				gap = 10f;
				waveGap = 25f;
				totalKnightsInTheScene = 4;
				target = 4;
			}
			else if(L == 3)
			{
				gap = 9f;
				waveGap = 28f;
				totalKnightsInTheScene = 6;
				target = 6;
			}
			else if(L == 4)
			{
				gap = 9f;
				waveGap = 31f;
				totalKnightsInTheScene = 6;
				target = 6;
			}
			else if(L == 5)
			{
				gap = 8f;
				waveGap = 29f;
				totalKnightsInTheScene = 6;
				target = 6;
			}
			else if(L == 6)
			{
				gap = 8f;
				waveGap = 32f;
				totalKnightsInTheScene = 6;
				target = 6;
			}
			else if(L == 7)
			{
				gap = 7f;
				waveGap = 41f;
				totalKnightsInTheScene = 7;
				target = 7;
			}
			else if(L == 8)
			{
				gap = 7f;
				waveGap = 31f;
				totalKnightsInTheScene = 7;
				target = 7;
			}
			else if(L == 9)
			{
				gap = 6f;
				waveGap = 31f;
				totalKnightsInTheScene = 8;
				target = 8;
			}
			else if(L == 10)
			{
				gap = 6f;
				waveGap = 31f;
				totalKnightsInTheScene = 8;
				target = 8;
			}

			no_of_enemies = 2;
			break;
		default:
			break;
		}
		
		// With both flags true, Update starts the first wave in modes 5 and 17. Other modes start
		// with both false, so HorseWithDelay waits after each group.
		if(T == 5 || T == 17){
			nextWaveOdd = true;
			nextWaveEven = true;
		} else{
			nextWaveOdd = false;
			nextWaveEven = false;	
		}
		
		
		GlobalScript.shotsHit = 0;
		GlobalScript.shotsFired = 0;
		GlobalScript.accuracyEnd = 0;
		GlobalScript.accuracyFlag = false;
		showWaveText = GetComponent<ShowWaveText>();
		
		
		invWait = 0;
		overlap = false;
		soldierActivator = 2;
		isFighting = false;
		
		lungCount = 0;heartCount = 0;
		offset = 3;
		isEnd = false;
		
		horseWayPoints = GameObject.Find("waypoints");
		horseSpawnPoints = GameObject.Find("spawnpoints");
		
		totalNumberOfWayPoints = 7;
		// no_of_groups, horse, affectGroup, group_hit, is_active and soldier_array are all sized
		// from totalKnightsInTheScene, so the switch above must set it first.
		no_of_groups = totalKnightsInTheScene;
	
		group_hit = new bool[no_of_groups];
		affectGroup = new bool[no_of_groups];
		// Every group starts affected; only checkSoldiers turns groups off.
		for(int i = 0; i < no_of_groups; i++) affectGroup[i] = true;
		
		currentKnights = totalKnightsInTheScene;
		// Three lanes are fixed, and each lane's row holds totalNumberOfWayPoints positions.
		wayPointContainer = new Vector3[3][];
		for(int i = 0;i < 3; i++)
			wayPointContainer[i] = new Vector3[totalNumberOfWayPoints];
		
		soldier_array = new GameObject[no_of_groups][];
		for(int i = 0; i < no_of_groups; i++) soldier_array[i] = new GameObject[no_of_enemies];
			
		
        spawnPoints = new Vector3[3];
		
		firstTime = false;
		
		horseCount = 0;
		headShots = 0;		
		totalKilledKnightsInTheScene = 0;
		
		GameOverScript.gameOver	= false;
		GameOverScript.win	= false;
	
		

		horse = new GameObject[totalKnightsInTheScene];
		
		onlyForOnce = true;
		
		is_active = new bool[no_of_groups];
		
		overlap_group_id1 = -1;
		overlap_group_id2 = -1;
		
		// Needs scene objects waypoint0 to waypoint2, each with children w{j}_0 to w{j}_6, and s0
		// to s2 under spawnpoints. A missing child makes Find return null, and reading its
		// position throws.
		for(int j = 0;j < 3; j++)// 3 = number of lanes
		{
			GameObject c = (GameObject) horseWayPoints.transform.Find("waypoint" + j).gameObject;
			for(int i = 0; i < totalNumberOfWayPoints; i++)
			{
				wayPointContainer[j][i] = (Vector3) c.transform.Find("w"+j+"_"+i).position;
			}				
		}
		
		for(int i = 0; i < 3; i++)// 3 = number of lanes
		{
			spawnPoints[i] = (Vector3) horseSpawnPoints.transform.Find("s"+i).position;
		}
		
		aimshot = false;
		gonePast = false;
		
		if(T == 6||T == 7)
			divineCam = GameObject.Find ("DivineCam").GetComponent<Camera> ();
		
		if(GlobalScript.withDivine)
			knight = GameObject.FindGameObjectWithTag("knighthorse");
		
		once = true;
	}
	
	
	
	/// <summary>
	/// Does nothing until CameraTransitions.startTheGame is true. The first such frame spawns the
	/// horses; later frames start waves, handle the divine highlight in modes 6 and 7, and settle
	/// the end of the game.
	/// </summary>
	void Update ()
	{
		if(CameraTransitions.startTheGame)
		{
			if(!firstTime)
			{
				firstTime = true;
				if(T == 6 || T == 7)
		   			this.StartCoroutine("HorseWithDelay");
				else
				{
                    // Modes 5 and 17 spawn every horse at once and hide it. type cycles 1, 2, 3, 1
                    // because it wraps on reaching 4, and lane cycles 0, 1, 2; with 4 groups that
                    // gives types 1, 2, 3, 1 in lanes 0, 1, 2, 0.
                    int type = 1;
				    for(group = 0;group < no_of_groups;group++)
				    {
					    lane = group % 3;
					    InstantiateHorse(type,lane);
					    // The group's soldiers come from the horse's Controller, so this needs
					    // InstantiateHorse to have filled horse[group].
					    soldier_array[group] = horse[group].GetComponent<Controller>().soldier;
					    horse[group].gameObject.SetActive(false);
					    if(++type == 4)
						    type = 1;
				    }
				    // Reset so that HorseWithDelay2 starts launching from group 0.
				    group = 0;
				}

			}
			
			// Starts the next two-group wave when both flags are set, unless exactly one group is
			// left, because HorseWithDelay2 launches that group with the previous wave. Clearing
			// the flags first stops later frames from starting another coroutine until both are
			// set again.
			if(nextWaveEven && nextWaveOdd && (no_of_groups - group) != 1)
			{
				if(T == 5 || T == 17)
				{
					nextWaveEven = false;
					nextWaveOdd = false;
					this.StartCoroutine("HorseWithDelay2");
				}
			}

			if(T == 6 || T == 7)
			{
				// Divine vision on: every soldier's renderers get the highlight, with their
				// originals saved first. This repeats on each frame HUD.divineEnabled stays true,
				// but the originals are saved only the first time.
				if(Input.GetKeyUp("t") || HUD.divineEnabled)
				{
					HUD.divinePressed = false;
					// Every highlighted renderer gets a two-slot array holding the first heart
					// material. Its original materials are stored first, once for each renderer.
					Material[] ss = {heartAim[0],heartAim[0]};
					
					for(int j = 0;j < no_of_groups;j++)
					{
						for(int i = 0;i < no_of_enemies; i++)
						{
							if(soldier_array[j][i] != null)
							{
								soldierSkin = soldier_array[j][i].transform.GetComponentsInChildren<SkinnedMeshRenderer>();
								soldierParts = soldier_array[j][i].transform.GetComponentsInChildren<MeshRenderer>();
								for(int k = 0; k < soldierSkin.Length; k++)
								{
									Material[] m = soldierSkin[k].materials;
									if(!savedSkinMaterials.ContainsKey(soldierSkin[k]))
										savedSkinMaterials.Add(soldierSkin[k], m);
									for(int l = 0; l < m.Length; l++)
										soldierSkin[k].materials = ss;
								}
								
								for(int k = 0; k < soldierParts.Length; k++)
								{
									Material[] m = soldierParts[k].materials;
									if(!savedPartMaterials.ContainsKey(soldierParts[k]))
										savedPartMaterials.Add(soldierParts[k], m);
									for(int l = 0; l < m.Length; l++)
										soldierParts[k].materials = ss;
								}
							}
							// Set even when a slot is null, so the restore branch below runs once
							// any highlight has been attempted.
							matsStored = true;
						}
					}
					
					// If the sniper zoom object exists it moves to layer 9; otherwise divineVision
					// is set instead.
					GameObject c = GameObject.Find("zoom/sniperzoom");
					if(c != null)
						c.gameObject.layer = 9;
					else
						divineVision = true;
				}
				// Divine vision off: restores the saved arrays and puts soldiers back on layer 9.
				// During a game over it also counts time towards destroying this generator.
				if(Input.GetKeyUp("y") || Controller.finishDivine)
				{				
					// Restoring gives each renderer the arrays stored for it.
					if(matsStored)
					{
						for(int i = 0;i < no_of_groups; i++)
						{
							for(int j = 0;j < no_of_enemies; j++)
							{
								if(soldier_array[i][j] != null)
								{
									soldier_array[i][j].gameObject.layer = 9;
									soldierSkin = soldier_array[i][j].transform.GetComponentsInChildren<SkinnedMeshRenderer>();
									soldierParts = soldier_array[i][j].transform.GetComponentsInChildren<MeshRenderer>();
									for(int k = 0; k < soldierSkin.Length; k++)
									{
										Material[] m = soldierSkin[k].materials;
										for(int l = 0; l < m.Length; l++)
											if(savedSkinMaterials.ContainsKey(soldierSkin[k]))
												soldierSkin[k].materials = savedSkinMaterials[soldierSkin[k]];
									}
									for(int k = 0; k < soldierParts.Length; k++)
									{
										Material[] m = soldierParts[k].materials;
										for(int l = 0; l < m.Length; l++)
											if(savedPartMaterials.ContainsKey(soldierParts[k]))
												soldierParts[k].materials = savedPartMaterials[soldierParts[k]];
									}
								}
							}
						}
						divineVision = false;
						// destroyTime grows once per frame for each living horseman, so with two
						// of them it passes 1 after about half a second.
						for(int i = 0;i < no_of_groups;i++)
						{
							if(GameOverScript.gameOver && horse[i] != null && !horse[i].GetComponent<Controller> ().knightAnimController.horseman_dead)
							{
								destroyTime += Time.deltaTime;
								if(destroyTime > 1)
									Destroy (this.gameObject);
							}
						}
						
					}
				}
			}	
			
			// Win and loss are settled here only outside divine mode.
			if(!GlobalScript.withDivine)
			{
				// Example: target 6 with 6 kills and no knights left wins once timerDelay passes 4
				// seconds. With 5 kills and none left, the loss branch runs at once.
				if (totalKilledKnightsInTheScene >= target && currentKnights == 0) 
				{
					timerDelay += Time.deltaTime;
					
					if (timerDelay > 4 && once) 
					{
						GameOverScript.win=true;
						GameOverScript.gameStart=false;
						GameOverScript.gameOver = true;
						GameOverScript.resultScreen = true;
						// The scoring sits inside the once guard, so a win is scored a single time
						// even though the condition stays true.
						ScoreSinglePlayer.ExperienceCalculate(ScoreSinglePlayer.ExperienceFactor.Win);
						ScoreSinglePlayer.MedalCalculate(GlobalScript.level, GlobalScript.episode, 0);
						ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.MissionBonus, GlobalScript.episode, GlobalScript.level, 0);
						ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.AccuracyBonus, GlobalScript.episode, GlobalScript.level, GlobalScript.accuracyEnd);
						once = false;
					}
				}
				
				else if(currentKnights == 0)
				{
					// The loss flags are set on every frame this holds; only the experience call
					// is guarded by once.
					GameOverScript.win=false;
					GameOverScript.gameOver = true;
					GameOverScript.resultScreen = true;
					if(once)
					{
						ScoreSinglePlayer.ExperienceCalculate(ScoreSinglePlayer.ExperienceFactor.Lose);
						once = false;
					}
				}
			}
		}
	}


    /// <summary>
    /// After 40 seconds this clears firstTime, so the next Update with the game started runs the
    /// first-frame spawning again.
    /// </summary>
    IEnumerator GeneratorDelay ()
	{
		yield return new WaitForSeconds (40.0f);
		
		firstTime = false;
		StopCoroutine("GeneratorDelay");
	}
	
	/// <summary>
	/// Launches one wave of two groups in modes 5 and 17. It waits 1 s and shows the wave number.
	/// For each group it shows the horse, the slot 0 soldier 2.5 s later and the slot 1 soldier 1.5
	/// s after that, then waits gap seconds.
	/// </summary>
	IEnumerator HorseWithDelay2 ()
	{
		yield return new WaitForSeconds(1);
		wave++;
	
		// Caps waves at half the group count. With 7 groups, waves 1 to 3 run, wave 3 also
		// launches group 6, and wave 4 exits here.
		if(wave > (no_of_groups /2))
            yield break;
		
		
		showWaveText.loadTex(wave);
		showWaveText.show = true;
		showWaveText.once = false;
		overlap = false;
		isFighting = false;
		
		yield return new WaitForSeconds(3);
		// group is advanced before use, so after the loop it names the next group that is still
		// hidden.
		for(int j = 0;j < 2; j++)
		{
			group += 1;
			horse[group-1].gameObject.SetActive(true);
			yield return new WaitForSeconds(2.5f);
			soldier_array[group-1][0].SetActive(true);
			yield return new WaitForSeconds(1.5f);
			soldier_array[group-1][1].SetActive(true);
			
			yield return new WaitForSeconds(gap);
		}
		
		// With an odd group count this launches the last group. group is left pointing at it, so
		// Update's (no_of_groups - group) != 1 test blocks another wave.
		if((no_of_groups - group) == 1)
		{
			horse[group].gameObject.SetActive(true);
			yield return new WaitForSeconds(2.5f);
			soldier_array[group][0].SetActive(true);
			yield return new WaitForSeconds(1.5f);
			soldier_array[group][1].SetActive(true);
		}
		
		yield break;
	}
	
	/// <summary>
	/// Spawning for modes 6 and 7. All horses are made and hidden first, each with the horse type
	/// from the CSV column for its lane. Groups are then shown one at a time, and after each
	/// group's soldiers appear the coroutine polls every second until a wave flag is set.
	/// </summary>
	IEnumerator HorseWithDelay ()
	{
		for(group = 0;group < no_of_groups;group++)
		{
			lane = group % 3;
			
			int horse_type = int.Parse(Constant.CSV_KHG_info[index][0][3+lane]);
			InstantiateHorse(horse_type,lane);
			soldier_array[group] = horse[group].GetComponent<Controller>().soldier;
			horse[group].gameObject.SetActive(false);
		}
		group = 0;
		while(group < no_of_groups)
		{
			lane = group % 3;
			
			// If a fight is under way, checkSoldiers sends away the soldiers of the other groups
			// in this lane.
			if(isFighting)
				StartCoroutine("checkSoldiers",group);
			
			horse[group].gameObject.SetActive(true);
			yield return new WaitForSeconds(2.5f);
			soldier_array[group][0].SetActive(true);
			yield return new WaitForSeconds(1.5f);
			soldier_array[group][1].SetActive(true);
			if(no_of_enemies == 3)
			{
				yield return new WaitForSeconds(1.5f);
				soldier_array[group][2].SetActive(true);
			}
			// Loops only while both flags are false, so one true flag is enough here, unlike the
			// both-true test in Update.
			do
				yield return new WaitForSeconds(1);
			while(!nextWaveOdd && !nextWaveEven);
			nextWaveEven = false;
			nextWaveOdd = false;
			isFighting = false;
			overlap = false;
			
			group++;
		}
	}
	
	/// <summary>
	/// For each group with any soldier left, measures distances from the lane's spawn point to its
	/// lowest-index and highest-index soldiers and updates is_active. Active groups are checked
	/// against lower-lane groups in the same block of three and then ordered to halt, attack or
	/// walk on. Finally overlap_group_id2 is handled again and the overlap flag is cleared.
	/// </summary>
	public void OverlapFunction(GameObject[][] gUnit)
	{
		
		for(int i = 0;i < no_of_groups;i++)
		{
			// second_soldier is set when any slot is non-null. first_position is the lowest such
			// slot and last_position the highest.
			int l = gUnit[i].Length;
			bool second_soldier = false;
			int first_position= 0;
			int last_position = 0;
			
			for(int j = 0;j < l;j++)
			{
				if(gUnit[i][j] != null)
				{
					first_position = j;
					second_soldier = true;
					break;
				}
			}
			for(int j = 0;j < l;j++)
			{
				if(gUnit[i][j] != null)
				{
					last_position = j;
				}
			}
			
			if(second_soldier)
			{
				
				float ds = Vector3.Distance(gUnit[i][last_position].transform.position,spawnPoints[i%3]);
				
				float ds1 = Vector3.Distance(wayPointContainer[i%3][0],spawnPoints[i%3]);
				
				float l1 = Vector3.Distance(gUnit[i][first_position].transform.position,spawnPoints[i%3]);
				
				int wpl = wayPointContainer[i%3].Length;
				float l2 = Vector3.Distance(wayPointContainer[i%3][wpl-2],spawnPoints[i%3]);
				
				// A group becomes active when its highest-index soldier is farther from spawn than
				// the lane's first waypoint. It stops being active when its lowest-index soldier
				// is farther than the second-to-last waypoint, and that second test wins when both
				// hold.
				if(ds > ds1)				
				{
					is_active[i] = true;
				}
				
				if(l1 > l2) is_active[i] = false;
				
				
				int lane = i % 3;
				
				if(is_active[i])
				{
					l1 += offset;
					int z = 1;
					// Checks groups i-1, i-2 and so on down to the lane-0 group of the same block.
					// Because z never exceeds lane, group i-z is in lane lane-z; for example, i =
					// 5 (lane 2) checks group 4 in lane 1 and group 3 in lane 0.
					for(int k = lane;k > 0;k--,z++)
					{
						bool second_soldier_in_row = false;
						int first_position_in_row= 0;
						int last_position_in_row = 0;
						
						for(int j = 0;j < gUnit[i-z].Length;j++)
						{
							if(gUnit[i-z][j] != null)
							{
								first_position_in_row = j;
								second_soldier_in_row = true;
								break;
							}
						}
						for(int j = 0;j < gUnit[i-z].Length;j++)
						{
							if(gUnit[i-z][j] != null)
							{
								last_position_in_row = j;
							}
						}
						
						if(second_soldier_in_row)
						{
							
							
							float ds2 = Vector3.Distance(gUnit[i-z][last_position_in_row].transform.position,spawnPoints[lane-z]);
							
							
							float l3 = Vector3.Distance(gUnit[i-z][first_position_in_row].transform.position,spawnPoints[lane-z]) + offset;
							// The other group's span runs from ds2 (its highest-index soldier) to
							// l3 (its lowest-index soldier plus offset). Overlap is found when l1
							// falls inside that span, or when l1 is beyond l3 while this group's
							// ds is at or before l3. Example: ds2 = 10, l3 = 15, l1 = 12 overlaps.
							if(l3 >= l1 && l1 >= ds2)
							{
								overlap = true;
								overlap_group_id1 = i-z;
								overlap_group_id2 = i;
							}
							else if(l1 >= l3 && ds <= l3)
							{
								overlap = true;
								overlap_group_id1 = i-z;
								overlap_group_id2 = i;
							}
						}
						
					}
				}
				
				// overlap is shared across the loop, so an overlap found for one group also sends
				// later active groups in this pass to the overlap branch.
				if(!overlap && isFighting)
				{
					if(is_active[i])
					{
						if(horse[i] != null)
                            horse[i].GetComponent<Controller>().is_hit = true;
						
						// Example with soldierActivator 2: if the horse has stopBehind and its
						// last soldier has passed 1 waypoint, invisibleTrig halts the group. Once
						// that soldier reaches 2, the group is ordered to attack.
						if(horse[i] != null && horse[i].GetComponent<Controller>().stopBehind
						   && soldier_array[i][no_of_enemies - 1] != null
						   && soldier_array[i][no_of_enemies - 1].GetComponent<KnightSoldierWalk>().wayPointCount < soldierActivator)
						{
							StartCoroutine("invisibleTrig",i);
						}
						else if(soldier_array[i][no_of_enemies - 1] != null)
						{
							if(soldier_array[i][no_of_enemies - 1].GetComponent<KnightSoldierWalk>().wayPointCount >= soldierActivator)
							{
								MakeThemHit2(i);
							}
						}
						
                    }
				}
				else if(overlap && is_active[i])
				{
					// During an overlap, a stopBehind horse halts its group, and a horse with
					// trigOver sends its group walking again.
					if(horse[i] != null)
					{
						if(horse[i].GetComponent<Controller>().stopBehind)
						{
							StartCoroutine("invisibleTrig",i);
						}
						else if(horse[i].GetComponent<Controller>().trigOver)
						{
							MakeThemIdle2(i);
						}
					}
                } 
			}
			
			
		}
		
        // Handles the last recorded overlap group after the loop. If overlap is still set it is
        // cleared here, so the next call starts without it.
        if(isFighting && overlap_group_id2 != -1)
		{
			if(is_active[overlap_group_id2])
			{
				if(overlap)
				{
					overlap = false;
					if(horse[overlap_group_id2] != null)
					{
						if(horse[overlap_group_id2].GetComponent<Controller>().stopBehind)
						{
							StartCoroutine("invisibleTrig",overlap_group_id2);
						}
						else if(horse[overlap_group_id2].GetComponent<Controller>().trigOver)
						{							
							MakeThemIdle2(overlap_group_id2);
						}
					}
					
				}
				else
				{
					if(horse[overlap_group_id2] != null)
                        horse[overlap_group_id2].GetComponent<Controller>().is_hit = true;
					
					if(horse[overlap_group_id2] != null && horse[overlap_group_id2].GetComponent<Controller>().stopBehind
					   && soldier_array[overlap_group_id2][no_of_enemies - 1] != null
					   && soldier_array[overlap_group_id2][no_of_enemies - 1].GetComponent<KnightSoldierWalk>().wayPointCount < soldierActivator)
					{
						StartCoroutine("invisibleTrig",overlap_group_id2);
					}
					else if(soldier_array[overlap_group_id2][no_of_enemies - 1] != null)
					{
						if(soldier_array[overlap_group_id2][no_of_enemies - 1].GetComponent<KnightSoldierWalk>().wayPointCount >= soldierActivator)
						{
							MakeThemHit2(overlap_group_id2);
						}
					}
				}
			}
		}
		
	}

	/// <summary>
	/// Orders every active, affected group to stop and attack, except overlap_group_id2 during an
	/// overlap; nothing is ordered while ShooterGameCamera.duck_state is true. Slot 1 gets
	/// soldier_stop and every other slot gets soldier_stop1, whatever soldier_hit says. A dead
	/// horseman instead marks his soldiers horseman_dead.
	/// </summary>
	public void MakeThemHit()
	{
		for(int i = 0; i < no_of_groups; i++)
		{
			if(!affectGroup[i] ||ShooterGameCamera.duck_state)
                continue;
			if(is_active[i] == true)
			{
				if(overlap && i == overlap_group_id2)
					continue;
				for(int j = 0; j < no_of_enemies; j++)
				{
					if(soldier_array[i][j] == null)
						continue;
					if(horse[i] != null && horse[i].GetComponent<Controller>().knightAnimController.horseman_dead)
					{
						soldier_array[i][j].GetComponent<soldier_ai_timing>().horseman_dead = true;
					}
					else if(soldier_array[i][j] != null)
					{
						if(!soldier_array[i][j].GetComponent<soldier_ai_timing>().soldier_hit)
						{
							if(j == 1)
							{
								soldier_array[i][j].GetComponent<soldier_ai_timing>().soldier_stop = true;
								soldier_array[i][j].GetComponent<soldier_ai_timing>().soldier_attack = true;
								
							}
							else
							{
								soldier_array[i][j].GetComponent<soldier_ai_timing>().soldier_stop1 = true;
								soldier_array[i][j].GetComponent<soldier_ai_timing>().soldier_attack = true;
							}
						}
						else
						{
							if(j == 1)
							{
								soldier_array[i][j].GetComponent<soldier_ai_timing>().soldier_stop = true;
								soldier_array[i][j].GetComponent<soldier_ai_timing>().soldier_attack = true;
							}
							else
							{
								soldier_array[i][j].GetComponent<soldier_ai_timing>().soldier_stop1 = true;
								soldier_array[i][j].GetComponent<soldier_ai_timing>().soldier_attack = true;
							}
						}
						
                    }
					// Every commanded soldier stops walking; soldierStartAgain is cleared only for
					// soldiers that are not already running.
					soldier_array[i][j].GetComponent<soldier_ai_timing>().soldier_walk = false;
					if(!soldier_array[i][j].GetComponent<soldier_ai_timing>().running)
                        soldier_array[i][j].GetComponent<KnightSoldierWalk>().soldierStartAgain = false;
				}
			}
		}
	}
	/// <summary>
	/// Releases every affected group regardless of is_active. If the horse is active and its
	/// horseman is dead, the soldiers run away at speed 4 along with the horse. Otherwise they drop
	/// soldier_stop1 and walk again only if trigOverKSW is set.
	/// </summary>
	public void MakeThemIdle()
	{
		for(int i = 0; i < no_of_groups; i++)
		{
			if(!affectGroup[i])
                continue;
			for(int j = 0; j < no_of_enemies; j++)
			{
				if(soldier_array[i][j] == null)
					continue;
				if(horse[i] != null && horse[i].activeSelf && horse[i].GetComponent<Controller>().knightAnimController.horseman_dead)
				{
					soldier_array[i][j].GetComponent<soldier_ai_timing>().run_away = true;
					soldier_array[i][j].GetComponent<KnightSoldierWalk>().walkSpeed = 4;
					horse[i].GetComponent<Controller>().walkSpeed = 4;
				}
				else if(soldier_array[i][j] != null)
				{
					soldier_array[i][j].GetComponent<soldier_ai_timing>().soldier_stop1 = false;
					if(soldier_array[i][j].GetComponent<KnightSoldierWalk>().trigOverKSW)
					{
						soldier_array[i][j].GetComponent<soldier_ai_timing>().soldier_walk = true;
					}
                }
				soldier_array[i][j].GetComponent<KnightSoldierWalk>().soldierStartAgain = true;
				
			}
		}
	}


    /// <summary>
    /// Single-group form of MakeThemHit that loops over the row's own length. It skips the
    /// is_active and overlap checks, which OverlapFunction makes before calling it.
    /// </summary>
    public void MakeThemHit2(int id)
	{
		int i =id;
		
		for(int j = 0; j < soldier_array[i].Length; j++)
		{
			if(!affectGroup[i] || ShooterGameCamera.duck_state)
                    continue;
			if(soldier_array[i][j] == null)
				continue;
			if(horse[i] != null && horse[i].GetComponent<Controller>().knightAnimController.horseman_dead)
			{
				soldier_array[i][j].GetComponent<soldier_ai_timing>().horseman_dead = true;
			}
			else if(soldier_array[i][j] != null)
			{
				if(!soldier_array[i][j].GetComponent<soldier_ai_timing>().soldier_hit)
				{
					if(j == 1)
					{
						soldier_array[i][j].GetComponent<soldier_ai_timing>().soldier_stop = true;
						soldier_array[i][j].GetComponent<soldier_ai_timing>().soldier_attack = true;
						
					}
					else
					{
						soldier_array[i][j].GetComponent<soldier_ai_timing>().soldier_stop1 = true;
						soldier_array[i][j].GetComponent<soldier_ai_timing>().soldier_attack = true;
					}
				}
				else
				{
					if(j == 1)
					{
						soldier_array[i][j].GetComponent<soldier_ai_timing>().soldier_stop = true;
						soldier_array[i][j].GetComponent<soldier_ai_timing>().soldier_attack = true;
					}
					else
					{
						soldier_array[i][j].GetComponent<soldier_ai_timing>().soldier_stop1 = true;
						soldier_array[i][j].GetComponent<soldier_ai_timing>().soldier_attack = true;
					}
				}
				
            }
			soldier_array[i][j].GetComponent<soldier_ai_timing>().soldier_walk = false;
            if(!soldier_array[i][j].GetComponent<soldier_ai_timing>().running)
                soldier_array[i][j].GetComponent<KnightSoldierWalk>().soldierStartAgain = false;
		}
	}
	/// <summary>
	/// Single-group release: unless the horseman is dead, clears all stop and attack flags and sets
	/// walking. MakeThemIdle, by contrast, clears only soldier_stop1.
	/// </summary>
	public void MakeThemIdle2(int id)
	{
		int i = id;
		for(int j = 0; j < soldier_array[i].Length; j++)
		{
            if(!affectGroup[i])
                continue;
            if(soldier_array[i][j] == null)
                continue;
            if(horse[i] != null && horse[i].activeSelf && horse[i].GetComponent<Controller>().knightAnimController.horseman_dead)
            {
                soldier_array[i][j].GetComponent<soldier_ai_timing>().run_away = true;
                soldier_array[i][j].GetComponent<KnightSoldierWalk>().walkSpeed = 4;
                horse[i].GetComponent<Controller>().walkSpeed = 4;
            }
            else
            {
                soldier_array[i][j].GetComponent<soldier_ai_timing>().soldier_walk = true;
                soldier_array[i][j].GetComponent<soldier_ai_timing>().soldier_stop = false;
                soldier_array[i][j].GetComponent<soldier_ai_timing>().soldier_stop1 = false;
                soldier_array[i][j].GetComponent<soldier_ai_timing>().soldier_attack = false;
            }
            Debug.Log("walking2");
            soldier_array[i][j].GetComponent<KnightSoldierWalk>().soldierStartAgain = true;
			
		}
	}
	
	/// <summary>
	/// Gives one group the same orders as MakeThemHit2, but still acts while
	/// ShooterGameCamera.duck_state is true.
	/// </summary>
	public void stopHorseHit(int id)
	{
		int i = id;
		
		for(int j = 0; j < soldier_array[i].Length; j++)
		{
			if(!affectGroup[i])
                continue;
			if(soldier_array[i][j] != null)
			{
				if(horse[i] != null && horse[i].GetComponent<Controller>().knightAnimController.horseman_dead)
				{
					soldier_array[i][j].GetComponent<soldier_ai_timing>().horseman_dead = true;
				}
				else if(soldier_array[i][j] != null)
				{
					if(!soldier_array[i][j].GetComponent<soldier_ai_timing>().soldier_hit)
					{
						if(j == 1)
						{
							soldier_array[i][j].GetComponent<soldier_ai_timing>().soldier_stop = true;
							soldier_array[i][j].GetComponent<soldier_ai_timing>().soldier_attack = true;
							
						}
						else
						{
							soldier_array[i][j].GetComponent<soldier_ai_timing>().soldier_stop1 = true;
							soldier_array[i][j].GetComponent<soldier_ai_timing>().soldier_attack = true;
						}
					}
					else
					{
						if(j == 1)
						{
							soldier_array[i][j].GetComponent<soldier_ai_timing>().soldier_stop = true;
							soldier_array[i][j].GetComponent<soldier_ai_timing>().soldier_attack = true;
						}
						else
						{
							soldier_array[i][j].GetComponent<soldier_ai_timing>().soldier_stop1 = true;
							soldier_array[i][j].GetComponent<soldier_ai_timing>().soldier_attack = true;
						}
					}
					
                }
				soldier_array[i][j].GetComponent<soldier_ai_timing>().soldier_walk = false;
                if(!soldier_array[i][j].GetComponent<soldier_ai_timing>().running)
                    soldier_array[i][j].GetComponent<KnightSoldierWalk>().soldierStartAgain = false;
			}
		}
	}
	
	/// <summary>
	/// Halts a group until its horse's Controller reports startAgain, then releases it. It exits at
	/// once if the group is unaffected or its last soldier is missing or inactive. It also exits if
	/// that soldier has passed fewer than two waypoints and group_hit is not set.
	/// </summary>
	public IEnumerator invisibleTrig(int i)
	{
		if(!affectGroup[i] || soldier_array[i][no_of_enemies - 1] == null || !soldier_array[i][no_of_enemies - 1].activeSelf || (soldier_array[i][no_of_enemies - 1].GetComponent<KnightSoldierWalk>().wayPointCount < 2  && !group_hit[i]))
            yield break;

        for(int j = 0;j < no_of_enemies; j++)
		{
			if(!horse[i].GetComponent<Controller>().knightAnimController.horseman_dead)
			{
				if(soldier_array[i][j] != null)
				{
					if(j == 1)
						soldier_array[i][j].GetComponent<soldier_ai_timing>().soldier_stop = true;
					else
						soldier_array[i][j].GetComponent<soldier_ai_timing>().soldier_stop1 = true;
					if(!soldier_array[i][j].GetComponent<soldier_ai_timing>().running)
						soldier_array[i][j].GetComponent<KnightSoldierWalk>().soldierStartAgain = false;
				}
			}
			else if(soldier_array[i][j] != null)
			{
                soldier_array[i][j].GetComponent<soldier_ai_timing>().horseman_dead = true;
                if(!soldier_array[i][j].GetComponent<soldier_ai_timing>().running)
                    soldier_array[i][j].GetComponent<KnightSoldierWalk>().soldierStartAgain = false;
			}
		}
		
		// Polls every invWait seconds. If the horse is destroyed the loop ends and the soldiers
		// are released anyway.
		do
			yield return new WaitForSeconds(invWait);
		while(horse[i] != null && !horse[i].GetComponent<Controller>().startAgain);
		
		if(horse[i] != null)
			horse[i].GetComponent<Controller>().stopBehind = false;
		
		for(int j = 0;j < no_of_enemies; j++)
		{
			if(soldier_array[i][j] != null)
			{
				if(j == 1)
					soldier_array[i][j].GetComponent<soldier_ai_timing>().soldier_stop = false;
				else
					soldier_array[i][j].GetComponent<soldier_ai_timing>().soldier_stop1 = false;
				
				if(horse[i] != null && horse[i].GetComponent<Controller>().knightAnimController.horseman_dead)
					soldier_array[i][j].GetComponent<soldier_ai_timing>().run_away = true;
				else
					soldier_array[i][j].GetComponent<soldier_ai_timing>().soldier_walk = true;
				soldier_array[i][j].GetComponent<KnightSoldierWalk>().soldierStartAgain = true;
			}
		}
		
		// invWait returns to zero for the next halt. Stopping by name ends every invisibleTrig
		// started by name on this behaviour, including any still waiting for other groups.
		MakeThemIdle2(i);
		invWait = 0;
		StopCoroutine("invisibleTrig");
	}
	
	/// <summary>
	/// For every other group in the launched group's lane, it marks active soldiers horseman_dead
	/// and the group unaffected. After 2.22 s it sends those soldiers running at speed 4 and
	/// removes them from soldier_array. The wait runs for each matching group, so launching group 4
	/// of 8 affects groups 1 and 7 over about 4.44 s.
	/// </summary>
	private IEnumerator checkSoldiers(int group)
	{
		for(int i = 0;i < no_of_groups;i++)
		{
			if(((group % 3) == (i % 3)) && group != i)
			{
				for(int j = 0;j < no_of_enemies;j++)
				{
					if(soldier_array[i][j] != null && soldier_array[i][j].activeSelf)
					{
						affectGroup[i] = false;
						soldier_array[i][j].GetComponent<soldier_ai_timing>().horseman_dead = true;
					}
				}
				yield return new WaitForSeconds(2.22f);
				for(int j = 0;j < no_of_enemies;j++)
				{
					if(soldier_array[i][j] != null && soldier_array[i][j].activeSelf)
					{
						soldier_array[i][j].GetComponent<KnightSoldierWalk>().walkSpeed = 4;
						soldier_array[i][j].GetComponent<soldier_ai_timing>().run_away = true;
						soldier_array[i][j].GetComponent<KnightSoldierWalk>().soldierStartAgain = true;
						soldier_array[i][j] = null;
					}
				}
			}
		}
	}
}
