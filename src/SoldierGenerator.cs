/*
 * Builds and runs the enemy waves of a single-player level. It reads per-level enemy counts from a
 * CSV table and instantiates every soldier group up front as inactive objects spread over three
 * spawn lanes. Coroutines then release the groups over time. Awake must run before Start, because
 * Start sizes and fills the group arrays from the counts and the group total that Awake parses.
 * Each frame, Update advances the waves, reacts to static flags set by other scripts (hitSoldier,
 * isGroupHit, the duck state, horse death) and calls OverlapFunction to decide which walking
 * groups attack and which go idle. Update also decides win or loss from the static kill and pass
 * counters, and destroys this generator once the result is set.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using ExitGames.Client.Photon;

/// <summary>
/// Many fields are static so other scripts can read and write them without a reference; static
/// values outlive a scene load, so Start resets the counters this class depends on.
/// </summary>
public class SoldierGenerator : MonoBehaviour {

    /// <summary>
    /// Number of soldier lanes, taken in Start from the child count of the "waypoint_soldiers"
    /// object.
    /// </summary>
    public static int totalNumberOfWayPoints;
    /// <summary>
    /// Waypoints per lane, read from lane 0 only; every lane is filled with this many points, so
    /// each lane object needs at least this many children.
    /// </summary>
    public static int totalNumberOfWayWayPoints;
    public static int totalNumberOfSpawnPoints;
    public static int totalNumberOfHorseSpawnPoints;
    public static int totalNumberOfHorseWayPoints;
    public static int totalHorseWayPoints;
    public bool[] isGroupActive;
    /// <summary>
    /// Horse routes as [route][waypoint] positions, filled in Start from children named
    /// "w&lt;route&gt;_&lt;index&gt;" under "waypoint_&lt;route&gt;".
    /// </summary>
    public Vector3[][] horseContainer;
    public static int[] startingHorseWayPoints;
    public static int[] numberOfHorseWayPoints;
    public int wayPointCount;
    /// <summary>
    /// Set from outside when a soldier is shot; Update clears it on the next frame, turns fighting
    /// on and runs the hit logic once per setting.
    /// </summary>
    public static bool hitSoldier;
    public float xGroupTime;
    public float xGroupHit;
    /// <summary>
    /// Group index that MakeThemRun acts on; Awake sets it to -1, so no group matches until
    /// something assigns a real index.
    /// </summary>
    public static float xTargetGroup;
    public GameObject[] xSoldier13;
    public ShowWaveText showWaveText;
    public float arrayNullCheck;
    GameObject soldierWayPoints;
    GameObject soldierSpawnPoints;
    GameObject horseSpawnPoints;
    GameObject horseWayPoints;
    Transform[] horseWayPointChild;
    public static bool show_healthbar;
    public GameObject[] horseWayPointsAssault;
    /// <summary>
    /// Soldier routes as [lane][waypoint]; OverlapFunction uses entry 0 as the activation distance
    /// and the second-to-last entry as the deactivation distance.
    /// </summary>
    public static Vector3[][] wayPointContainer;
    /// <summary>
    /// One position per lane; group g spawns at index g % 3, so three entries are needed once there
    /// are three or more groups.
    /// </summary>
    public static Vector3[] spawnPointContainer;
    /// <summary>
    /// Speeds applied by MakeThemRun; only the Type 13 branch of Awake gives them non-zero values.
    /// </summary>
    public float xWalkSpeed;
    public float xAnimSpeed;
    public float xSoldierTime;
    public float xTemp;
    public static Vector3[] horseWayPointsContainer;
    public static Vector3[] horseSpawnPointsContainer;
    public static bool isWalkTrue;

    /// <summary>
    /// Shared delay for WaitaSec, WaitaSecRun and GenerationDelay. A coroutine runs synchronously
    /// up to its first yield when started, so each one captures the value current at
    /// StartCoroutine, and later writes do not change a wait already in progress.
    /// </summary>
    float waitTime;
    /// <summary>
    /// True from scheduling a horse until GenerationDelay has spawned it, so Update does not start
    /// another GenerationDelay every frame while the first one waits.
    /// </summary>
    private bool horseSpawnPending;
    /// <summary>
    /// Soldier objects as [group][member]. Groups are compacted: only CSV columns with a non-zero
    /// count get a group, so a group index is not the same as a CSV column index.
    /// </summary>
    public GameObject[][] soldier;

    /// <summary>
    /// Two slots, reused in turn by InstantiateHorse.
    /// </summary>
    GameObject[] horse;
    public static int totalSoldiersInTheScene;
    public static int totalHorseInTheScene;
    /// <summary>
    /// Next horse slot and spawn point index; InstantiateHorse cycles it 0, 1, 0, 1.
    /// </summary>
    public static int horseNumber;
    public static int soldierCount;
    /// <summary>
    /// Compared with totalSoldiersInTheScene in Update; equality ends the level as a win after a
    /// short delay.
    /// </summary>
    public static int totalKilledSoldiersInTheScene;
    public static int totalKilledHorsesInTheScene;
    /// <summary>
    /// Accumulates only once every soldier is dead, giving the two-second pause before the win
    /// result is set.
    /// </summary>
    float timerDelay;

    public float journeyTime;

    public int firstStopTime;
    public int secondStopTime;
    public int stopTime;

    public bool onlyForOnce;
    public static bool stopEnemy;
    public GameObject soldierNam;
    public EnemyTriggering enemyTriggering;
    public float soldier1;
    public float soldier2;

    /// <summary>
    /// When this equals the number of soldiers still alive, no one is left to fight and Update ends
    /// the level.
    /// </summary>
    public static int soldiers_passed;
    public bool isGroupHit;
    public bool isFighting;

    private string soldierName;
    /// <summary>
    /// Cached level number, used as the first index into csvFile.
    /// </summary>
    private int gameTypeLevel;

    /// <summary>
    /// Enemy count per CSV column for this level: four columns outside Type 13, six for Type 13. A
    /// zero means that column gets no group.
    /// </summary>
    private int[] enemy_info;
    /// <summary>
    /// Next group slot for InstantiateSoldiers, which increments it after filling a group; it stays
    /// in step with the k counter in Start.
    /// </summary>
    private int p;
    /// <summary>
    /// Prefab names indexed by CSV column; some names repeat, so different columns can load the
    /// same prefab.
    /// </summary>
    private string[] enemy_name ;
    //Type 13 specific values
    public float xSoldiersToBeKilled;
    //--------------------//

    //Type 8 new feat
    public int no_of_groups;
    /// <summary>
    /// Per-group flag kept by OverlapFunction: true once the rear of a group is past the
    /// first-waypoint distance, false again once its front is past the second-to-last waypoint
    /// distance.
    /// </summary>
    public bool[] is_active;
    /// <summary>
    /// Set when an active group overlaps an earlier group in a lower lane; it stays true across
    /// groups and frames until the end of OverlapFunction clears it.
    /// </summary>
    public bool overlap;
    public float waveTime;
    /// <summary>
    /// The earlier, lower-lane group of the last overlap found; -1 when none has been found.
    /// </summary>
    public int overlap_group_id1;
    /// <summary>
    /// The later group of that overlap; it is the one kept idle, skipped by the hit methods, and
    /// passed to MakeThemLook.
    /// </summary>
    public int overlap_group_id2;
    /// <summary>
    /// Padding added to front distances when testing overlap; Awake finishes with 2.0, replacing
    /// the 1.0 it sets first.
    /// </summary>
    private float offset;
    /// <summary>
    /// Parsed CSV indexed [level][row][column]; only row 0 is read, from column 1 onward.
    /// </summary>
    public static List<List<List<string>>> csvFile;
    /// <summary>
    /// Index into the compacted soldier array of the group that SoldierGenerationDelay2 releases
    /// next (Type 8).
    /// </summary>
    public int currentGroupNo;
    /// <summary>
    /// Index into the enemy_info columns for Type 8; it can run ahead of currentGroupNo because
    /// zero columns are skipped.
    /// </summary>
    public int crossedGroup;
    /// <summary>
    /// Compared in Update with the current column's count; when equal and non-zero, Update moves to
    /// the next wave and resets this to 0.
    /// </summary>
    public int crossedSoldier;
    /// <summary>
    /// Incremented on each SoldierGenerationDelay2 call, so the wave text reads 1, 2, 3 however
    /// many columns were skipped.
    /// </summary>
    private int waveNumber;
    //---------------//

	void Awake () {
        // Types 8 and 9 share one table and Type 13 uses another; for any other type csvFile keeps
        // whatever the static already held, and the parse below reads from that.
        if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEight || PlayGameType.singlePlayGameType == SinglePlayGameType.TypeNine)
            csvFile = CsvData.ReadAndParseCSV("T8_enemy_info");
        else if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeThirteen)
            csvFile = CsvData.ReadAndParseCSV("T13_enemy_info");

        // Temporary value; it is overwritten with 2.0 further down before Awake returns.
        offset = 1.0f;
        // All three environment branches give the same 100, and waveTime only feeds xGroupTime in
        // the Type 13 branch.
        if (PlayGameType.environmentType == EnvironmentType.EnvironmentOne)
        {
            waveTime = 100.0f;
        }
        else if (PlayGameType.environmentType == EnvironmentType.EnvironmentTwo)
        {
            waveTime = 100.0f;
        }
        else if (PlayGameType.environmentType == EnvironmentType.EnvironmentThree)
        {
            waveTime = 100.0f;
        }
        // Defaults, replaced below depending on game type and level.
        xTargetGroup = -1;

        xSoldierTime = 2.0f;
        xGroupTime = 6.0f;
        xWalkSpeed = 0.0f;
        xAnimSpeed = 0.0f;
        arrayNullCheck = 0.0f ;
        // Only the Type 13 branch replaces this, and Update reads it only for Type 13.
        xSoldiersToBeKilled = -10;
        //--------------Wave1------------------------ // Type 13
        if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeThirteen)
        {
            // Each Type 13 level raises animation and walk speed a little and sets the kills
            // needed to win; for example, level 4 uses animation 0.92, walk 3.27 and needs 6
            // kills.
            if (PlayGameType.singlePlayGameTypeLevel == 1)
            {
                xAnimSpeed = 0.86f;
                xWalkSpeed = 3.21f;
                xSoldierTime = 2.50f;
                xGroupTime = waveTime;
                xSoldiersToBeKilled = 3f;
            }
            else if (PlayGameType.singlePlayGameTypeLevel == 2)
            {
                xAnimSpeed = 0.88f;
                xWalkSpeed = 3.23f;
                xSoldierTime = 2.50f;
                xGroupTime = waveTime;
                xSoldiersToBeKilled = 4f;

            }
            else if (PlayGameType.singlePlayGameTypeLevel == 3)
            {
                xAnimSpeed = 0.9f;
                xWalkSpeed = 3.25f;
                xSoldierTime = 2.50f;
                xGroupTime = waveTime;
                xSoldiersToBeKilled = 4f;
            }
            else if (PlayGameType.singlePlayGameTypeLevel == 4)
            {
                xAnimSpeed = 0.92f;
                xWalkSpeed = 3.27f;
                xSoldierTime = 2.50f;
                xGroupTime = waveTime;
                xSoldiersToBeKilled = 6f;
            }
            else if (PlayGameType.singlePlayGameTypeLevel == 5)
            {
                xAnimSpeed = 0.94f;
                xWalkSpeed = 3.29f;
                xSoldierTime = 2.50f;
                xGroupTime = waveTime;
                xSoldiersToBeKilled = 8f;
            }
            else if (PlayGameType.singlePlayGameTypeLevel == 6)
            {
                xAnimSpeed = 0.96f;
                xWalkSpeed = 3.31f;
                xSoldierTime = 2.50f;
                xGroupTime = waveTime;
                xSoldiersToBeKilled = 6f;
            }

            else if (PlayGameType.singlePlayGameTypeLevel == 7)
            {

                xAnimSpeed = 0.98f;
                xWalkSpeed = 3.33f;
                xSoldierTime = 2.50f;
                xGroupTime = waveTime;
                xSoldiersToBeKilled = 8f;

            }

            else if (PlayGameType.singlePlayGameTypeLevel == 8)
            {

                xAnimSpeed = 1.0f;
                xWalkSpeed = 3.35f;
                xSoldierTime = 2.50f;
                xGroupTime = waveTime;
                xSoldiersToBeKilled = 10f;

            }

            else if (PlayGameType.singlePlayGameTypeLevel == 9)
            {

                xAnimSpeed = 1.0f;
                xWalkSpeed = 3.35f;
                xSoldierTime = 2.50f;
                xGroupTime = waveTime;
                xSoldiersToBeKilled = 10f;

            }

            else if (PlayGameType.singlePlayGameTypeLevel == 10)
            {

                xAnimSpeed = 1.0f;
                xWalkSpeed = 3.35f;
                xSoldierTime = 2.50f;
                xGroupTime = waveTime;
                xSoldiersToBeKilled = 10f;

            }
        }

        //--------------Wave2-------------------------- Type 1
        else if (PlayGameType.singlePlayGameTypeLevel == 1)
        {
            // Outside Type 13 these branches key on the level alone, so every other game type uses
            // these timings; level 1 releases a soldier every 2 s.
            xSoldierTime = 2.00f;
            xGroupTime = 18.0f;
        }
        //--------------Wave3------------------------- Type 1
        else if (PlayGameType.singlePlayGameTypeLevel == 2 || PlayGameType.singlePlayGameTypeLevel == 3)
        {
            
            // Levels 2 and 3 share the same spacing and group time.
            xSoldierTime = 2.75f;
            xGroupTime = 22.0f;
        }
        //--------------Wave4----------------
        else if (PlayGameType.singlePlayGameTypeLevel == 4 || PlayGameType.singlePlayGameTypeLevel == 5)
        {
            
            xSoldierTime = 2.75f;
            xGroupTime = 35.0f;
        }

        //--------------Wave5---------------------Type 1
        else if (PlayGameType.singlePlayGameTypeLevel == 6)
        {
          
            xSoldierTime = 2.75f;
            xGroupTime = 25.0f;

        }

        //--------------Wave6------------------------ Type 1
        else if (PlayGameType.singlePlayGameTypeLevel == 7)
        {
            xSoldierTime = 2.80f;
            xGroupTime = 25.0f;

        }

        //--------------Wave 7---------------------- Type 1
        else if (PlayGameType.singlePlayGameTypeLevel == 8)
        {
            xSoldierTime = 2.80f;
            xGroupTime = 20.0f;

        }

        //--------------Wave 8------------------------Type 1
        else if (PlayGameType.singlePlayGameTypeLevel == 9)
        {
            
            xSoldierTime = 2.95f;
            xGroupTime = 30.0f;

        }
        //--------------Wave 9------------------------ Type 1
        else if (PlayGameType.singlePlayGameTypeLevel == 10)
        {
            // Level 10 keeps the 2.0 s default spacing set above and changes only the group time.
            xGroupTime = 30.0f;
        }
            

     

    //--------Hit System---------//
        isGroupHit = false;
        // Start with no overlap recorded; -1 means no group.
        overlap_group_id1 = -1;
        overlap_group_id2 = -1;
        offset = 2.0f;
        overlap = false;
        // Counted below, one group per non-zero CSV column.
        no_of_groups = 0;
        p = 0;
        
			// Index in this table is the CSV column passed to InstantiateSoldiers as enemy_type.
			enemy_name = new string[6];
        enemy_name[0] = "soldier20N";
        enemy_name[1] = "soldier20N3";
        enemy_name[2] = "soldier20N4";
        enemy_name[3] = "soldier20N3";
        enemy_name[4] = "soldier20N";
        enemy_name[5] = "soldier20N4";
        enemy_info = new int[6];
        gameTypeLevel = PlayGameType.singlePlayGameTypeLevel;
        Debug.Log("------gametype level------- " + gameTypeLevel);
        if (PlayGameType.singlePlayGameType != SinglePlayGameType.TypeThirteen)
        {
            for (int i = 0; i < 4; i++)
            {
                // Column i+1 of row 0 holds the count for column i, and each cell must be an
                // integer string or Int32.Parse throws. Example: columns 1 to 4 reading 3,0,2,0
                // give enemy_info {3,0,2,0} and two groups.
                enemy_info[i] = Int32.Parse(csvFile[gameTypeLevel][0][i + 1]);
                if (enemy_info[i] != 0)
                {
                    no_of_groups += 1;
                }
            }
        }
        if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeThirteen)
        {
            for (int i = 0; i < 6; i++)
            {
                // Same as above with six columns for Type 13.
                enemy_info[i] = Int32.Parse(csvFile[gameTypeLevel][0][i + 1]);
                if (enemy_info[i] != 0)
                {
                    no_of_groups += 1;
                }
            }
        }
        // Only the outer array is sized here; Start allocates each group's inner array just before
        // InstantiateSoldiers fills it.
        soldier = new GameObject[no_of_groups][];
        is_active = new bool[no_of_groups];
        for (int i = 0; i < no_of_groups; i++)
        {
            is_active[i] = false;
        }
        //-------------------------------//
        //---------New feature----------//
        isGroupActive = new bool[no_of_groups] ;
        //---------------------------//
	}
   
    //To enumerate any number of enemies of any type
    private void InstantiateSoldiers(int enemy_type , int enemy_number)
    {
        // enemy_type is the CSV column and picks the prefab; the group slot being filled is p.
        soldierName = enemy_name[enemy_type];
		for (int i = 0; i < enemy_number; i++) {
			// Lane comes from the group index, so groups 0 to 5 use lanes 0,1,2,0,1,2, and all
			// members of a group share one spawn point.
			int spawnPointOpted = p % 3;
			// Needs soldier[p] already allocated with at least enemy_number slots; Start does this
			// right before the call.
			soldierNam = soldier [p] [i] = Instantiate (Resources.Load ("T8_T13/" + soldierName), spawnPointContainer [spawnPointOpted], Quaternion.identity) as GameObject;
			soldierNam.name = "InfantrySoldier";
			// Lane and group are stored on each soldier's SoldierWalk component.
			soldier [p] [i].GetComponent <SoldierWalk> ().lane_id = spawnPointOpted;
			soldier [p] [i].GetComponent <SoldierWalk> ().group_id = p;

			// Spawned inactive; the generation coroutines activate them one at a time.
			soldierNam.SetActive(false);
			// Every member of group 0 overwrites enemyTriggering, so it ends up on the last member
			// of the first group; Update sets its enemyTriggered flag when a soldier is hit.
			if (p == 0) {
				enemyTriggering = soldierNam.GetComponent<EnemyTriggering>();
				enemyTriggering.generatorPoint = spawnPointContainer[p];
			}
		}
        // Advance after the whole group so the next call fills the next slot.
        p+=1;
    }
    /// <summary>
    /// Runs every frame outside Type 13. It marks which groups are in the attack zone, checks each
    /// one against groups in lower lanes for overlap, then makes groups attack or idle. Distances
    /// are measured from each group's own lane spawn point, so they act as progress along the lane.
    /// </summary>
    private void OverlapFunction(GameObject[][] gUnit)
    {
        if (PlayGameType.singlePlayGameType != SinglePlayGameType.TypeThirteen)
        {
            Debug.Log("inside overlap func");
            for (int i = 0; i < no_of_groups; i++)
            {
                // Finds the first and last living members; destroyed Unity objects compare equal
                // to null, so killed soldiers drop out of both searches.
                int len = gUnit[i].Length;
                bool foundfirst = false;
                int first = 0;
                int last = 0;
                int j;
                for (j = 0; j < len; j++)
                {
                    if (gUnit[i][j] != null)
                    {
                        first = j;
                        foundfirst = true;
                        break;
                    }
                }
                for (j = 0; j < len; j++)
                {
                    if (gUnit[i][j] != null)
                    {
                        last = j;
                    }
                }

                // A fully destroyed group is skipped and keeps its last is_active value.
                if (!foundfirst)//whole array is null - all soldiers are dead
                {
                    continue;
                }

                // Progress of the rearmost living soldier.
                float dist_end = Vector3.Distance(gUnit[i][last].transform.position, spawnPointContainer[i % 3]);
                // Activation threshold: the first waypoint's distance from this lane's spawn.
                float dist = Vector3.Distance(wayPointContainer[i % 3][0], spawnPointContainer[i % 3]);
                // Progress of the frontmost living soldier.
                float dist_template = Vector3.Distance(gUnit[i][first].transform.position, spawnPointContainer[i % 3]);
                int len_routine = wayPointContainer[i % 3].Length;
                // Deactivation threshold from the second-to-last waypoint, so each lane route
                // needs at least two waypoints.
                float dist_template_end = Vector3.Distance(wayPointContainer[i % 3][len_routine - 2], spawnPointContainer[i % 3]);
                // Example: with the first waypoint 10 units from spawn, the group becomes active
                // once its rear is more than 10 units out. The deactivation check runs after this
                // one, so a group past both thresholds ends inactive.
                if (dist_end > dist)
                {
                    is_active[i] = true;

                }
                if (dist_template > dist_template_end)
                {
                    is_active[i] = false;
                }


                // Lane of this group; it also counts how many lower lanes there are to compare
                // against.
                int index_lane_current = i % 3;

                if (is_active[i])
                {
                    // Pads the front so groups that are nearly touching also count as overlapping.
                    dist_template += offset;//add a offset to account for soldiers in other lanes
                    int count = 1;

                    // Checks the groups created just before this one, one per lower lane: group i
                    // in lane L checks groups i-1 down to i-L, which sit in lanes L-1 down to 0.
                    // Example: group 5 (lane 2) checks groups 4 and 3; group 3 (lane 0) checks
                    // none.
                    for (int k = index_lane_current; k > 0; k--, count++)
                    {
                        bool foundfirst2 = false;
                        int first2 = 0, last2 = 0;

                        for (j = 0; j < gUnit[i - count].Length; j++)
                        {
                            if (gUnit[i - count][j] != null)
                            {
                                first2 = j;
                                foundfirst2 = true;
                                break;
                            }
                        }
                        for (j = 0; j < gUnit[i - count].Length; j++)
                        {
                            if (gUnit[i - count][j] != null)
                            {
                                last2 = j;
                            }
                        }

                        if (!foundfirst2)//whole array is null - all soldiers are dead
                        {
                            // continue still runs the loop's k-- and count++, so the next earlier
                            // group is checked.
                            continue;
                        }

                        // index_lane_current - count is exactly the lane of group i - count, so
                        // the other group's distances are measured from its own spawn.
                        float dist_other_lanes = Vector3.Distance(gUnit[i - count][last2].transform.position,
                            spawnPointContainer[index_lane_current - count]);
                        float dist_template_other_lanes = Vector3.Distance(gUnit[i - count][first2].transform.position,
                            spawnPointContainer[index_lane_current - count]) + offset;//add an offset to account for soldiers in other lanes getting overlapped.

                        // Overlap when this group's padded front lies within the other group's
                        // span, between its rear and padded front. It also counts when this front
                        // is past that span while this group's rear is still behind it. Example:
                        // other rear 4, padded front 9; a padded front of 7 matches the first
                        // clause.
                        if ((dist_template <= dist_template_other_lanes && dist_template >= dist_other_lanes)
                            || (dist_template >= dist_template_other_lanes && dist_end <= dist_template_other_lanes)
                        )
                        {

                            Debug.Log("overlap found " + (i - count) + " and " + i);
                            this.overlap = true;
                            this.overlap_group_id1 = i - count;
                            this.overlap_group_id2 = i;
                        }
                    }
                }
                // overlap may come from an earlier group in this pass or from an earlier frame, so
                // while it is set, later active groups are idled instead of sent to attack.
                if (!overlap && isFighting)
                {
                    if (is_active[i])
                    {
                        Debug.Log("no overlap..hit " + i);
                        MakeThemHit2(i);
                    }

                }
                else if (overlap && is_active[i])
                {
                    MakeThemIdle2(i);
                }
            }
            // After the loop, while fighting, the newer overlapping group is idled and the flag
            // cleared. On a later frame where no overlap is found again, the flag is still clear,
            // so that group is forced to attack.
            if (isFighting && overlap_group_id2 != -1 && is_active[overlap_group_id2])
            {
                if (overlap)
                {
                    overlap = false;
                    MakeThemIdle2(overlap_group_id2);//make this idle

                }
                else
                {
                    Debug.Log("forced hit " + overlap_group_id2);
                    MakeThemHit2(overlap_group_id2);//resolve delay failure, force hit to newest soldier group
                }
            }
        }

    }
    private void InstantiateHorse()
    {
        // With totalHorseInTheScene at 2 and the wrap below, horseNumber stays at 0 or 1 unless
        // changed elsewhere.
        if (horseNumber < totalHorseInTheScene)
        {
            // Slot, spawn point and route share the same index, so at least two spawn points and
            // two horse routes must exist.
            horse[horseNumber] = Instantiate
                    (Resources.Load("T8_T13/Syrodex_horse 1"), horseSpawnPointsContainer[horseNumber], Quaternion.identity) as GameObject;
            // The route's last waypoint is handed over as the horse's final point.
            horse[horseNumber].GetComponent<VHorseWalk>().finalPoint = horseContainer[horseNumber][horseContainer[horseNumber].Length - 1];
            horse[horseNumber].GetComponent<VHorseWalk>().wayPointContainer = horseContainer[horseNumber];
            horseNumber++;
            // Tells Update a horse exists, so the next spawn waits until VHorseWalk.isHorseDead is
            // set.
            VHorseWalk.isHorseGenerated = true;
            if (horseNumber == 2)
            {
                horseNumber = 0;
            }
        }
    }

    void Start()
    {
        // Accuracy and score counters are static, so they are zeroed here for the new level.
        GlobalScript.shotsFired = 0;
        GlobalScript.shotsHit = 0;
        GlobalScript.accuracyEnd = 0;
        GlobalScript.accuracyFlag = false;

        waveNumber = 0;
        currentGroupNo = 0;
        crossedSoldier = 0;
        crossedGroup = 0;
        showWaveText = this.GetComponent<ShowWaveText>();
        soldiers_passed = 0;
        isFighting = false;
        stopEnemy = false;
        HUD.deadCountHUD = 0;
        CameraTransitions.startTheGame = false;
        GameOverScript.gameOver = false;
        soldierCount = 0;
        VHorseWalk.isHorseGenerated = false;
        horseNumber = 0;
        show_healthbar = false;
        totalKilledHorsesInTheScene = 0;

        // Scene objects are looked up by exact name; a missing one gives null, and the child
        // counts below then fail.
        soldierWayPoints = GameObject.Find("waypoint_soldiers") as GameObject;
        soldierSpawnPoints = GameObject.Find("spawnpoint_soldiers") as GameObject;

        horseWayPoints = GameObject.Find("waypoints_horse") as GameObject;
        horseSpawnPoints = GameObject.Find("spawnpoints_horse") as GameObject;


        totalNumberOfWayPoints = soldierWayPoints.transform.childCount;
        // Only lane 0's waypoint count is read; every lane uses it.
        totalNumberOfWayWayPoints = soldierWayPoints.transform.GetChild(0).childCount;
        totalNumberOfSpawnPoints = soldierSpawnPoints.transform.childCount;
        totalNumberOfHorseSpawnPoints = horseSpawnPoints.transform.childCount;
        totalHorseWayPoints = horseWayPoints.transform.childCount;
        horseWayPointChild = new Transform[totalHorseWayPoints];
        onlyForOnce = true;
        horseContainer = new Vector3[totalHorseWayPoints][];
        for (int i = 0; i < totalHorseWayPoints; i++)
        {
            // Horse routes are found by name, "waypoint_0", "waypoint_1" and so on, so route names
            // must run contiguously from 0.
            horseWayPointChild[i] = horseWayPoints.transform.Find("waypoint_" + i);
            horseContainer[i] = new Vector3[horseWayPointChild[i].transform.childCount];
        }

        for (int i = 0; i < totalHorseWayPoints; i++)
        {
            for (int j = 0; j < horseWayPointChild[i].transform.childCount; j++)
            {
                // Route points are also found by name, "w<route>_<index>", so each route's
                // children must follow that pattern.
                horseContainer[i][j] = horseWayPointChild[i].transform.Find("w" + i + "_" + j).position;
            }
        }
        // Fixed at two whatever the number of horse spawn points found.
        totalHorseInTheScene = 2;
        horse = new GameObject[totalHorseInTheScene];
        horseSpawnPointsContainer = new Vector3[totalNumberOfHorseSpawnPoints];
        for (int i = 0; i < totalNumberOfHorseSpawnPoints; i++)
        {
            // Horse spawn points are looked up as "sp0", "sp1" and so on.
            horseSpawnPointsContainer[i] = horseSpawnPoints.transform.Find("sp" + i).position;
        }

        totalKilledSoldiersInTheScene = 0;
        wayPointContainer = new Vector3[totalNumberOfWayPoints][];
        for (int i = 0; i < totalNumberOfWayPoints; i++)
        {
            wayPointContainer[i] = new Vector3[totalNumberOfWayWayPoints];
        }
        spawnPointContainer = new Vector3[totalNumberOfSpawnPoints];

        if (PlayGameType.singlePlayGameType != SinglePlayGameType.TypeThirteen)
        {
            // Total is the sum of the column counts; Update compares the kill and pass counters
            // against it.
            totalSoldiersInTheScene = enemy_info[0] + enemy_info[1] + enemy_info[2] + enemy_info[3];
        }
        if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeThirteen)
        {
            totalSoldiersInTheScene = enemy_info[0] + enemy_info[1] + enemy_info[2] + enemy_info[3] + enemy_info[4] + enemy_info[5];
        }
        Debug.Log("<color=red>Total soldiers AreeEREEerrE" + totalSoldiersInTheScene);
        for (int i = 0; i < totalNumberOfWayPoints; i++)
        {
            for (int j = 0; j < totalNumberOfWayWayPoints; j++)
            {

                // Soldier lanes and waypoints are read by child order, not by name, so hierarchy
                // order defines route order.
                wayPointContainer[i][j] = soldierWayPoints.transform.GetChild(i).GetChild(j).position;

            }
        }
        for (int i = 0; i < totalNumberOfSpawnPoints; i++)
        {
            spawnPointContainer[i] = soldierSpawnPoints.transform.GetChild(i).position;
        }
        journeyTime = 0.0f;
        stopTime = 0;

        // k is the next group slot; only non-zero columns get one, which matches the no_of_groups
        // counted in Awake.
        int k = 0;
        if (PlayGameType.singlePlayGameType != SinglePlayGameType.TypeThirteen)
        {
            for (int i = 0; i < 4; i++)
            {
                {
                    if (enemy_info[i] != 0)
                    {
                        // Inner array allocated here, because InstantiateSoldiers writes into
                        // soldier[p] and p equals this k.
                        soldier[k] = new GameObject[enemy_info[i]];

                        k += 1;
                        InstantiateSoldiers(i, enemy_info[i]);
                        // Refreshed after each group, so after the loop it holds the final lookup.
                        xSoldier13 = GameObject.FindGameObjectsWithTag("p_soldier");
                    }
                }
            }
        }
        if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeThirteen)
        {
            for (int i = 0; i < 6; i++)
            {
                {
                    if (enemy_info[i] != 0)
                    {
                        soldier[k] = new GameObject[enemy_info[i]];

                        k += 1;
                        InstantiateSoldiers(i, enemy_info[i]);
                        xSoldier13 = GameObject.FindGameObjectsWithTag("p_soldier");
                    }
                }
            }
        }
    }

    void Update()
    {
        
        // Nothing runs until the camera transition sets startTheGame.
        if (CameraTransitions.startTheGame)
        {
            
            // Type 8 releases one group per wave and waits for that wave's soldiers to cross
            // before the next.
            if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEight)
            {
                // First frame: leading zero columns are counted into crossedGroup, while
                // currentGroupNo stays 0 because soldier[0] already holds the first non-zero
                // column.
                if (onlyForOnce)
                {
                    onlyForOnce = false;
                    for (int i = currentGroupNo; i < 4; i++)
                    {
                        if (enemy_info[i] != 0)
                        {
                            StartCoroutine("SoldierGenerationDelay2");
                            break;
                        }
                        else
                        {
                            crossedGroup++;
                        }
                    }
                }
                else
                {

                    // Example with enemy_info {3,0,2,0}: when crossedSoldier reaches 3,
                    // crossedGroup becomes 1 and currentGroupNo 1. Column 1 is zero, so
                    // crossedGroup moves to 2 and soldier[1] is released. The crossedGroup < 4
                    // test keeps enemy_info from being indexed past its end.
                    if (crossedGroup < 4 && crossedSoldier == enemy_info[crossedGroup]
                            && crossedSoldier != 0)
                    {
                        crossedSoldier = 0;
                        crossedGroup++;
                        currentGroupNo++;
                        // Skips zero columns; the else branch and the loop both advance, and
                        // crossedGroup is set to i when a non-zero column is found.
                        for (int i = crossedGroup; i < 4; i++)
                        {
                            Debug.Log("current group no " + currentGroupNo + "  crossed group " + crossedGroup);
                            if (enemy_info[i] != 0)
                            {
                                crossedGroup = i;
                                StartCoroutine("SoldierGenerationDelay2");
                                break;
                            }
                            else
                            {
                                crossedGroup++;
                            }
                        }
                    }

                }
            }
            else
            {
                // Other types start one coroutine that releases every group in turn.
                if (onlyForOnce)
                {

                    onlyForOnce = false;
                    Debug.Log("<color=red>Hello</color>");
                    // xTemp keeps a copy of the level's group time.
                    xTemp = xGroupTime;
                    StartCoroutine("SoldierGenerationDelay");
                }
            }
            // Consumed once; the newer group of the last overlap stops to look around, and Idle2
            // restarts it a second later.
            if (isGroupHit)
            {
                isGroupHit = false;
                Debug.Log("is group hit");
                MakeThemLook(overlap_group_id2);
            }

            if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEight &&
                PlayGameType.singlePlayGameTypeLevel == 1)
            {
                // Horses only appear in Type 8 level 1; a new one is scheduled 10 s after start or
                // 10 s after the current horse dies.
                if (!horseSpawnPending && (VHorseWalk.isHorseGenerated == false || VHorseWalk.isHorseDead == true))
                {
                    horseSpawnPending = true;
                    VHorseWalk.isHorseDead = false;
                    waitTime = 10.0f;
                    StartCoroutine("GenerationDelay");
                }
            }

            // Ducking ends fighting; three seconds later every group is sent walking again through
            // MakeThemIdle.
            if (PlayGameType.singlePlayWeapon != SinglePlayWeapon.Catapult)
            {
                if (ShooterGameCamera.duck_state == true)
                {
                    if (isFighting == true)
                    {
                        isFighting = false;
                        waitTime = 3.0f;
                        StartCoroutine("WaitaSec");
                    }
                }
            }

            // Runs once per hit: enables fighting and triggers the first group's EnemyTriggering.
            if (hitSoldier)
            {
                hitSoldier = false;
                isFighting = true;
                enemyTriggering.enemyTriggered = true;
                if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeThirteen)
                {
                    // Restarting the timer keeps the health bar up for 1.1 s after the most recent
                    // hit.
                    StopCoroutine("noHealthBar");
                    show_healthbar = true;
                    StartCoroutine("noHealthBar");
                }
                if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Catapult)
                {
                    // With the catapult, soldiers break into a run after 13 s when stopEnemy is
                    // set and after 0.8 s otherwise.
                    if (stopEnemy)
                    {
                        //make them idle for 13 seconds till destruction happens
                        waitTime = 13.0f;
                    }
                    else
                    {
                        waitTime = 0.80f;
                    }
                    StartCoroutine("WaitaSecRun");
                }
                Debug.Log("inside hitsoldier makethem hit");
                // Overlap is recomputed before the hit so MakeThemHit can skip the group being
                // held idle.
                OverlapFunction(soldier);
                MakeThemHit();
            }

            // Runs every frame once the game starts, and twice on frames with a hit.
            OverlapFunction(soldier);

            if (isWalkTrue)
            {
                // stopTime is elapsed walking time rounded to whole seconds, e.g. 2.6 s gives 3.
                journeyTime += Time.deltaTime;
                stopTime = Mathf.RoundToInt(journeyTime);
            }


            // All killed: after more than 2 s the win result and rewards are set and this
            // generator destroys itself.
            if (totalSoldiersInTheScene == totalKilledSoldiersInTheScene)
            {
                timerDelay += Time.deltaTime;
                if (timerDelay > 2.0f)
                {
                    GameOverScript.win = true;
                    GameOverScript.gameOver = true;
                    GameOverScript.resultScreen = true;
                    ScoreSinglePlayer.ExperienceCalculate(ScoreSinglePlayer.ExperienceFactor.Win);
                    ScoreSinglePlayer.MedalCalculate(GlobalScript.level, GlobalScript.episode, enemy_ji.headshots);
                    ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.MissionBonus, GlobalScript.episode, GlobalScript.level, 0);
                    ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.AccuracyBonus, GlobalScript.episode, GlobalScript.level, GlobalScript.accuracyEnd);
                    Destroy(gameObject);
                }
            }
            else if (soldiers_passed == totalSoldiersInTheScene - totalKilledSoldiersInTheScene)
            {
                // Reached only when survivors remain and every one of them has passed. Outside
                // Type 13 that is a loss. In Type 13, for example level 4 needs 6 kills: 6 killed
                // and 4 passed out of 10 is a win.
                if (PlayGameType.singlePlayGameType != SinglePlayGameType.TypeThirteen)
                {
                    GameOverScript.win = false;
                    GameOverScript.gameOver = true;
                    GameOverScript.resultScreen = true;
                    ScoreSinglePlayer.ExperienceCalculate(ScoreSinglePlayer.ExperienceFactor.Lose);
                    Destroy(gameObject);
                }
                else if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeThirteen)
                {
                    if (xSoldiersToBeKilled <= totalKilledSoldiersInTheScene)
                    {
                        GameOverScript.win = true;
                        GameOverScript.gameOver = true;
                        GameOverScript.resultScreen = true;
                        ScoreSinglePlayer.ExperienceCalculate(ScoreSinglePlayer.ExperienceFactor.Win);
                        ScoreSinglePlayer.MedalCalculate(GlobalScript.level, GlobalScript.episode, enemy_ji.headshots);
                        ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.MissionBonus, GlobalScript.episode, GlobalScript.level, 0);
                        Destroy(gameObject);
                    }
                    else if (xSoldiersToBeKilled > totalKilledSoldiersInTheScene)
                    {
                        GameOverScript.win = false;
                        GameOverScript.gameOver = true;
                        GameOverScript.resultScreen = true;
                        ScoreSinglePlayer.ExperienceCalculate(ScoreSinglePlayer.ExperienceFactor.Lose);
                        Destroy(gameObject);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sends every active group to attack and stops the walk timer; when an overlap is recorded,
    /// its newer group is skipped.
    /// </summary>
    void MakeThemHit()
    {
        if (PlayGameType.singlePlayGameType != SinglePlayGameType.TypeThirteen)
        {
            isWalkTrue = false;
            for (int i = 0; i < no_of_groups; i++)
            {
                if (is_active[i])
                {
                    Debug.Log("overlap_grp id" + overlap_group_id2);
                    Debug.Log("grp i" + i);
                    if (overlap && i == overlap_group_id2)
                        continue;

                    for (int j = 0; j < (soldier[i].Length); j++)
                    {
                        Debug.Log("make them hit called " + i);
                        if (soldier[i][j] != null)
                        {
                            soldier[i][j].GetComponent<SoldierWalk>().soldierStartAgain = false;

                            // Even-indexed members set look1 and odd-indexed members set look, so
                            // a group splits between the two attack variants.
                            if (j % 2 == 0)
                            {
                                soldier[i][j].GetComponent<VSoldierAiTiming>().soldier_attack = true;
                                soldier[i][j].GetComponent<VSoldierAiTiming>().look1 = true;
                            }
                            else
                            {
                                soldier[i][j].GetComponent<VSoldierAiTiming>().soldier_attack = true;
                                soldier[i][j].GetComponent<VSoldierAiTiming>().look = true;
                            }
                        }
                    }
                }
            }
        }

    }
    /// <summary>
    /// Same as MakeThemHit for one group; isWalkTrue is cleared even when the group is skipped as
    /// the overlap's newer group.
    /// </summary>
    void MakeThemHit2(int id)
    {
        if (PlayGameType.singlePlayGameType != SinglePlayGameType.TypeThirteen)
        {
            int i = id;
            isWalkTrue = false;
            if (overlap && i == overlap_group_id2)
                return;
            for (int j = 0; j < (soldier[i].Length); j++)
            {
                Debug.Log("make them hit2 called " + i);
                if (soldier[i][j] != null)
                {
                    soldier[i][j].GetComponent<SoldierWalk>().soldierStartAgain = false;

                    if (j % 2 == 0)
                    {
                        soldier[i][j].GetComponent<VSoldierAiTiming>().soldier_attack = true;
                        soldier[i][j].GetComponent<VSoldierAiTiming>().look1 = true;
                    }
                    else
                    {
                        soldier[i][j].GetComponent<VSoldierAiTiming>().soldier_attack = true;
                        soldier[i][j].GetComponent<VSoldierAiTiming>().look = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sends every living soldier in all groups back to walking.
    /// </summary>
    public void MakeThemIdle()
    {
        for (int i = 0; i < no_of_groups; i++)
        {
            Debug.Log("make them idle called " + i);
            for (int j = 0; j < soldier[i].Length; j++)
            {
                if (soldier[i][j] != null)
                {
                    soldier[i][j].GetComponent<VSoldierAiTiming>().walk = true;
                    // Soldiers whose animator is in either look-around state do not restart yet;
                    // all others restart walking.
                    if (
                        (soldier[i][j].GetComponent<VSoldierAiTiming>().currentBaseState.nameHash == soldier[i][j].GetComponent<VSoldierAiTiming>().soldier_looking_around)
                        ||
                        (soldier[i][j].GetComponent<VSoldierAiTiming>().currentBaseState.nameHash == soldier[i][j].GetComponent<VSoldierAiTiming>().soldier_looking_around_1)
                       )
                    {
                        soldier[i][j].GetComponent<SoldierWalk>().soldierStartAgain = false;
                    }
                    else
                        soldier[i][j].GetComponent<SoldierWalk>().soldierStartAgain = true;
                }

            }
        }
    }

    /// <summary>
    /// Switches the target group to a forced run at the level's speeds.
    /// </summary>
    public void MakeThemRun()
    {
        for (int i = 0; i < no_of_groups; i++)
        {
            Debug.Log("make them idle called " + i);
            for (int j = 0; j < soldier[i].Length; j++)
            {
                // Only members of the group matching xTargetGroup that has already been released
                // are changed; the log in the else branch fires for every soldier failing any of
                // the three conditions.
                if (soldier[i][j] != null && isGroupActive[i] && xTargetGroup == i)
                {

                    soldier[i][j].GetComponent<VSoldierAiTiming>().forcedRun = true;
                    // Outside Type 13 both speeds are still 0 from Awake.
                    soldier[i][j].GetComponent<SoldierWalk>().walkSpeed = xWalkSpeed;
                    soldier[i][j].GetComponent<Animator>().speed = xAnimSpeed;
                    soldier[i][j].GetComponent<SoldierWalk>().soldierStartAgain = true;
                }
                else
                {
                    Debug.Log("<color=red>NULL REFERENCE FOUND AND IGNORED</color>");
                }
            }
        }
    }

    /// <summary>
    /// Single-group version of MakeThemIdle, using the same look-around check.
    /// </summary>
    void MakeThemIdle2(int id)
    {
        int i = id;
        for (int j = 0; j < soldier[i].Length; j++)
        {
            Debug.Log("make them idle2 called " + i);
            if (soldier[i][j] != null)
            {
                soldier[i][j].GetComponent<VSoldierAiTiming>().walk = true;
                if (
                    (soldier[i][j].GetComponent<VSoldierAiTiming>().currentBaseState.nameHash == soldier[i][j].GetComponent<VSoldierAiTiming>().soldier_looking_around)
                    ||
                    (soldier[i][j].GetComponent<VSoldierAiTiming>().currentBaseState.nameHash == soldier[i][j].GetComponent<VSoldierAiTiming>().soldier_looking_around_1)
                    )
                {
                    soldier[i][j].GetComponent<SoldierWalk>().soldierStartAgain = false;
                }	
                else
                    soldier[i][j].GetComponent<SoldierWalk>().soldierStartAgain = true;
            }
        }

    }





    /// <summary>
    /// Stops one group, sets its look flag, then restarts it after one second through Idle2; it
    /// does nothing in Type 13.
    /// </summary>
    public void MakeThemLook(int id)
    {
        if (PlayGameType.singlePlayGameType != SinglePlayGameType.TypeThirteen)
        {
            Debug.Log("<color=blue> make them look called</color>");
            Debug.Log("<color=red> make them look called!!</color>");
            int i = id;
            for (int j = 0; j < soldier[i].Length; j++)
            {
                if (soldier[i][j] != null)
                {
                    soldier[i][j].GetComponent<SoldierWalk>().soldierStartAgain = false;
                    soldier[i][j].GetComponent<VSoldierAiTiming>().walk = false;
                    soldier[i][j].GetComponent<VSoldierAiTiming>().look = true;
                }
            }

            StartCoroutine("Idle2", id);
        }
    }

    /// <summary>
    /// Hides the Type 13 health bar 1.1 s after the last hit.
    /// </summary>
    IEnumerator noHealthBar()
    {
        yield return new WaitForSeconds(1.1f);
        show_healthbar = false;
        StopCoroutine("noHealthBar");
    }

    /// <summary>
    /// Runs after the waitTime captured at start (3 s from the duck check).
    /// </summary>
    IEnumerator WaitaSec()
    {
        yield return new WaitForSeconds(waitTime);
        MakeThemIdle();
        StopCoroutine("WaitaSec");
    }

    /// <summary>
    /// Delay between MakeThemLook and the group walking again.
    /// </summary>
    IEnumerator Idle2(int id)
    {
        Debug.Log("idle2 coroutine");
        yield return new WaitForSeconds(1.0f);
        MakeThemIdle2(id);
    }

	//Horse generation delay
    IEnumerator GenerationDelay()
    {
        // waitTime is 10 s when scheduled from Update; clearing horseSpawnPending afterwards
        // allows the next horse to be scheduled.
        yield return new WaitForSeconds(waitTime);
        InstantiateHorse();
        horseSpawnPending = false;
        StopCoroutine("GenerationDelay");
    }

	//Enumeration on a group basis
    IEnumerator SoldierGenerationDelay()
    {
        // Releases all groups in order. Each group's soldiers appear one at a time, and the next
        // group waits until the current one is wiped out or its polling runs out.
        Debug.Log("Soldier Generation Delay entered");
        for (int i = 0; i < no_of_groups; i++)
        {
            // Wave text is numbered from 1 by group index.
            showWaveText.loadTex(i + 1);
            showWaveText.show = true;
            showWaveText.once = false;
            int len = soldier[i].Length;
            for (int j = 0; j < len; j++)
            {
                Debug.Log("<color=red>Hello123</color>");
                soldier[i][j].SetActive(true);
                Debug.Log("<color=blue>SetActiveeeEeeEE</color>" + i + " " + j);
                // The delay also follows the last soldier; for example, 4 soldiers at 2.75 s take
                // 11 s before the group is marked active.
                yield return new WaitForSeconds(xSoldierTime);
            }
            // Marks the group as fully released; MakeThemRun only affects released groups.
            isGroupActive[i] = true;
            // Polls up to 40 times, 3 s apart, for about 120 s at most, then moves on even if
            // soldiers survive.
            for (int k = 0; k < 40; k++)
            {
                arrayNullCheck = (soldier[i].Length);
                for (int l = 0; l < soldier[i].Length; l++)
                {
                    if (soldier[i][l] == null)
                    {
                        arrayNullCheck = arrayNullCheck - 1;
                    }
                }

                // Every member destroyed: move to the next group without waiting further.
                if (arrayNullCheck == 0.0f)
                {
                    break;
                }
                yield return new WaitForSeconds(3.0f);
            }
        }
    }

	//Enumeration on a unit differentiated basis
	IEnumerator SoldierGenerationDelay2()
	{
		// Releases only the group at currentGroupNo; Update starts it again for each Type 8 wave.
		Debug.Log("Soldier Generation Delay entered " + waveNumber);
		waveNumber++;
		// The range covers a single index, currentGroupNo.
		for (int i = currentGroupNo; i < currentGroupNo + 1; i++)
		{
			showWaveText.loadTex(waveNumber);
			showWaveText.show = true;
			showWaveText.once = false;
			// Uses the compacted group index, so zero columns never reach here.
			int len = soldier[i].Length;
			for (int j = 0; j < len; j++)
			{
				Debug.Log("<color=red>Hello123</color>");
				soldier[i][j].SetActive(true);
				Debug.Log("<color=blue>SetActiveeeEeeEE</color>" + i + " " + j);
				yield return new WaitForSeconds(xSoldierTime);
			}
			// Marks the wave as fully released, as in SoldierGenerationDelay.
			isGroupActive[i] = true;
		}
	}

    /// <summary>
    /// Applies the forced run after the catapult delay chosen in Update.
    /// </summary>
    IEnumerator WaitaSecRun()
    {
        yield return new WaitForSeconds(waitTime);
        MakeThemRun();
    }

}
