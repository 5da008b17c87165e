using UnityEngine;

/// <summary>
/// Picks a random whole-number distance from the generator point, inside the trigger zone, at which
/// the enemy is flagged to stop.
/// </summary>
public class EnemyTriggering : MonoBehaviour 
{

	public Vector3 triggeringInitialPoint;		//first point of triggering

	public Vector3 triggeringFinalPoint;		//last point of triggering

	public Vector3 generatorPoint;				//Enemy generator point

	public float minDistance;					//distance between intialpoint and generator point
	public float maxDistance;					//distance between finalpoint and generator point
	public Vector3 lastPoint;					//last(random) enemy point
	public Vector3 midWayPoint;					//midway	
	
	public float stopDistance;
	
	public float totalDistance;					// total distance between triggeringInitial and final point
	
	public int shouldStop;						// Can stop enemy randomly		
	
	public float halfDistance;					// Half dinstance of triggering distance
	
	//added for the sound
	public float enemyDistance;
	private ElephantController elephantController;
	public bool enemyTriggered;
	
	public bool canStop;
	
	public bool enemyVisible;
	
	public bool enemyStopWithoutTriggering;

	// Use this for initialization
	void Start () {
		
		shouldStop = 1;
		if(PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEleven)
		{
			// Game type Eleven never stops enemies.
			shouldStop = 0;
		}
		
		minDistance = Vector3.Distance (generatorPoint, triggeringInitialPoint);
		maxDistance = Vector3.Distance (generatorPoint,triggeringFinalPoint);

		totalDistance = Vector3.Distance(triggeringInitialPoint, triggeringFinalPoint);

		halfDistance = totalDistance/2f; 
		
		enemyTriggered = false;
		
		enemyStopWithoutTriggering = false;
		
		if(GlobalScript.level == 6)
		{
			stopDistance = 4;
		}
		else
		{
			// Rounded up, so with min 3.2 and max 7.8 a roll of 5.4 gives 6.
			stopDistance = Mathf.CeilToInt(Random.Range (minDistance, maxDistance));	
		}

		
		Debug.Log("stopDistance "+stopDistance+" mindistance " + minDistance + " maxDistance "+maxDistance);


		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(shouldStop == 1)
		{
			// Rounded up to match stopDistance exactly. Any real distance from 5.01 to 6 reads as
			// 6.
			enemyDistance = Mathf.CeilToInt(Vector3.Distance (transform.position, generatorPoint));
			
			if(GlobalScript.level == 6)
			{
				// Level 6 measures from the initial trigger point against the fixed stop distance
				// of 4.
				enemyDistance = Mathf.CeilToInt(Vector3.Distance (transform.position, triggeringInitialPoint));
			}
			
			if(canStop && enemyDistance <= totalDistance)
			{
				enemyVisible = true;
			}
			
			if(((enemyDistance == stopDistance)) && !enemyTriggered && canStop)
			{
				enemyStopWithoutTriggering = true;
				// A rounded-up distance is never negative, so −2 keeps this from firing twice.
				stopDistance = -2;
			}
		}
	}

}
