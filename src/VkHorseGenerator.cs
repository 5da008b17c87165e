/*
 * Loads the scene layout at start, spawns knight horses once the intro camera finishes, and
 * decides win or loss. Start collects the positions of child markers by name into arrays: soldier
 * waypoints, soldier spawn points, per-lane walking-horse waypoints and horse spawn points. Update
 * waits for CameraTransitions.startTheGame, spawns every knight not yet created in one frame, and
 * checks whether all knights were killed or the last spawned one is gone. InstantiateHorse cycles
 * walking horses through the first two lanes built in Start.
 */
using UnityEngine;
using System.Collections;

public class VkHorseGenerator : MonoBehaviour {

	public static int totalNumberOfWayPoints;
	public static int totalNumberOfSpawnPoints;
	public static Vector3[] spawnPointContainer;	
	private GameObject horseWayPoints;
	public static Vector3[] wayPointContainer;
	private bool firstTime;
	private GameObject[] horse;
	public static int totalKnightsInTheScene;
	public static int horseCount;
	public static int totalKilledKnightsInTheScene;
	private float timerDelay = 0;
	public int env = 1;
	public static int totalHorseInTheScene;
	public static int horseNumber;
	public static bool isHorseGenerated;
	public Vector3[][] horseContainer;
	public static Vector3[] horseSpawnPointsContainer;
	private GameObject[] walkingHorse;
	private GameObject walkingHorseWayPoints;
	private Transform[] horseWayPointChild;
	private GameObject horseSpawnPoints; 
	private int totalNumberOfHorseSpawnPoints;
	private int totalHorseWayPoints;
	int knightNumber = 0;


	private GameObject soldierSpawnPoints;
	// Use this for initialization
	void Awake() {
		(Camera.main.GetComponentInParent<enemy_ji>()).enabled = false;
		(Camera.main.GetComponentInParent<enemy_jiEnemy>()).enabled = false;
	}
	void Start () {
		knightNumber = 0;
		totalHorseInTheScene = 2;
		horseNumber = 0;
		VHorseWalk.isHorseGenerated = false;
		walkingHorse = new GameObject[totalHorseInTheScene];
		horseWayPoints = GameObject.Find("waypoint_soldiers");
		soldierSpawnPoints = GameObject.Find("spawnpoint_soldiers");
		totalNumberOfSpawnPoints = soldierSpawnPoints.transform.childCount;
		spawnPointContainer = new Vector3[totalNumberOfSpawnPoints];
		totalNumberOfWayPoints = horseWayPoints.transform.childCount;
		wayPointContainer = new Vector3[totalNumberOfWayPoints];
		totalKnightsInTheScene = 2;
		firstTime = false;
		horseCount = 0;
		totalKilledKnightsInTheScene = 0;
		GameOverScript.gameOver = false;
		GameOverScript.win = false;
		horse = new GameObject[totalKnightsInTheScene];
		// Markers are looked up as "w0", "w1" and so on, so every index below the child count must
		// exist under "waypoint_soldiers".
		for(int i = 0 ; i < totalNumberOfWayPoints ; i++)
		{
			wayPointContainer[i] = horseWayPoints.transform.Find("w" + i).position;
		}
		
		walkingHorseWayPoints = GameObject.Find("waypoints_horse");
		horseSpawnPoints = GameObject.Find("spawnpoints_horse");
		Debug.Log("wh way point "+walkingHorseWayPoints+" sp "+ horseSpawnPoints);
		totalNumberOfHorseSpawnPoints = horseSpawnPoints.transform.childCount;
		totalHorseWayPoints = walkingHorseWayPoints.transform.childCount;
		horseWayPointChild = new Transform[totalHorseWayPoints];
		horseContainer = new Vector3[totalHorseWayPoints][];
		// Each lane group "waypoint_i" gets an inner array sized by its own child count, so lanes
		// may differ in length; the next loop fills lane i from children named like "w1_3".
		for(int i = 0 ; i < totalHorseWayPoints ; i++)
		{
			horseWayPointChild[i] = walkingHorseWayPoints.transform.Find("waypoint_" + i);
			horseContainer[i] = new Vector3[horseWayPointChild[i].transform.childCount];
		}
		for(int i = 0 ; i < totalHorseWayPoints; i++)
		{
			for(int j = 0 ; j < horseWayPointChild[i].transform.childCount; j++)
			{	
				horseContainer[i][j] = horseWayPointChild[i].transform.Find("w"+i+"_"+j).position;
			}
		}
		totalHorseInTheScene = 2;
		horseSpawnPointsContainer = new Vector3[totalNumberOfHorseSpawnPoints];
		for(int i = 0 ; i < totalNumberOfHorseSpawnPoints; i++)
		{
			horseSpawnPointsContainer[i] = horseSpawnPoints.transform.Find("sp"+i).position;
		}
		for(int i                     = 0; i < totalNumberOfSpawnPoints; i++)
		{
			spawnPointContainer[i] = soldierSpawnPoints.transform.Find("sp" + i).position;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(CameraTransitions.startTheGame == true)
		{
		if(VHorseWalk.isHorseGenerated == false || VHorseWalk.isHorseDead == true)
		{
			VHorseWalk.isHorseDead = false;
		}
		if(totalKnightsInTheScene == totalKilledKnightsInTheScene)
		{
			// Win is declared only after all knights have been dead for more than 4 seconds of
			// accumulated frame time; this test comes before the loss test, so it takes
			// precedence.
			timerDelay += Time.deltaTime;
			if(timerDelay > 4f)
			{
				GameOverScript.win = true;
				GameOverScript.gameStart = false;
				GameOverScript.gameOver = true;
				GameOverScript.resultScreen = true;
			}
		}
		else if(horseCount == totalKnightsInTheScene)
		{
			// Loss once all knights have been spawned and the last spawned one has been destroyed,
			// which Unity reports as null.
			if(horse[horseCount - 1] == null)
			{
				GameOverScript.win = false;
				GameOverScript.gameOver = true;
				GameOverScript.resultScreen = true;
			}
		}
		// Spawns from the Resources path env + "env/VK_Horse" ("1env/VK_Horse" for env 1) at the
		// matching soldier spawn point; with two knights, both appear in the first gameplay frame.
		while(knightNumber < totalKnightsInTheScene && GameOverScript.gameOver == false &&  horseCount < totalKnightsInTheScene)
		{
					Debug.Break();
				horse[horseCount++] = Instantiate(Resources.Load(env+"env/VK_Horse"), spawnPointContainer[knightNumber], Quaternion.identity) as GameObject;
				firstTime = true;
				knightNumber++;
		}
		}
	}

	void InstantiateHorse()
	{
		if(horseNumber < totalHorseInTheScene)
		{
			walkingHorse[horseNumber] = Instantiate(Resources.Load("1env/Syrodex_horse 1"), horseSpawnPointsContainer[horseNumber], Quaternion.identity) as GameObject;
			// The walking horse gets its lane's full path, with that path's last point as its
			// destination.
			walkingHorse[horseNumber].GetComponent<VHorseWalk>().finalPoint = horseContainer[horseNumber][horseContainer[horseNumber].Length - 1];
			walkingHorse[horseNumber].GetComponent<VHorseWalk>().wayPointContainer = horseContainer[horseNumber];
			horseNumber++;
			VHorseWalk.isHorseGenerated = true;
			// Wraps the index so the next call reuses lane and spawn point 0.
			if(horseNumber == 2)
			{
				horseNumber = 0;
			}
		}
	}

	IEnumerator GeneratorDelay()
	{
		// Clears firstTime after 15 seconds.
		yield return new WaitForSeconds(15);
		firstTime = false;
		StopCoroutine("GeneratorDelay");
	}
}
