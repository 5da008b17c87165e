using UnityEngine;

// The horse cart levels: reads the carts' road (the children w0, w1... of "waypoints_HorseCart")
// and sends a cart out from each of the points of "spawnpoints_HorseCart". The carts walk the road
// (CartController), count here those destroyed and those that reach its end, and the first shows
// the wave banner through showWave. When every cart is accounted for, the level ends, won if none
// got through.
public class HorseCartGenerator : MonoBehaviour
{
	public static Vector3[] wayPointContainer;
	public static int totalNumberOfWayPoints;
	public static int reachedEnd;
	public static int totalKilledKnightsInTheScene;
	public static bool showCrossHair;
	public static ShowWaveText showWave;

	public GameObject cart;

	private int totalCarts;

	void Start ()
	{
		showWave = GetComponent<ShowWaveText>();
		Transform road = GameObject.Find("waypoints_HorseCart").transform;
		totalNumberOfWayPoints = road.childCount;
		wayPointContainer = new Vector3[totalNumberOfWayPoints];
		for (int i = 0; i < totalNumberOfWayPoints; i++)
			wayPointContainer[i] = road.Find("w" + i).position;
		reachedEnd = 0;
		totalKilledKnightsInTheScene = 0;
		showCrossHair = false;
		Transform spawnPoints = GameObject.Find("spawnpoints_HorseCart").transform;
		totalCarts = spawnPoints.childCount;
		for (int i = 0; i < totalCarts; i++)
			Instantiate(cart, spawnPoints.GetChild(i).position, spawnPoints.GetChild(i).rotation);
	}

	void Update ()
	{
		if (!GameOverScript.gameOver && reachedEnd + totalKilledKnightsInTheScene >= totalCarts)
		{
			GameOverScript.win = reachedEnd == 0;
			GameOverScript.gameOver = true;
			GameOverScript.resultScreen = true;
			showCrossHair = false;
		}
	}
}
