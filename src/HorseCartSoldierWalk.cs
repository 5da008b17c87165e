using UnityEngine;

/// <summary>
/// Walks the soldier along HorseCartGenerator.wayPointContainer and destroys it within 5 units of
/// the last point.
/// </summary>
public class HorseCartSoldierWalk : MonoBehaviour
{
	private float walkSpeed=1.5f;
	
	//destination final point reach this point then destroy soldier
	
	private Vector3 finalPoint;
	//	this vector3 is used to calculate the rotaton of the enemy
	private Vector3 direction;
	private Quaternion rotaction;
	//	this integer is to know which waypoint are you aiming
	private int wayPointCount;
	private int totalWayPoints;
	public bool lastwalk;
	public bool lastSoldier;
	public bool soldierStop;
	
	public GameObject horsecart;
    private CartController cart;
    public static int totalNumberOfWayPoints;
	private GameObject horseWayPoints;
    public static Vector3  wayPointContainer;

	void Start ()
	{
		//finalPoint gets the last waypoint
		//totalWayPoints are the number that how many waypoints do the enemies have to travel
		horseWayPoints =GameObject.Find("soldier_lastwaypoint");
		// Both statics are shared by every soldier and overwritten by each one's Start.
		totalNumberOfWayPoints=horseWayPoints.transform.childCount;
		finalPoint=HorseCartGenerator.wayPointContainer[(HorseCartGenerator.wayPointContainer.Length-1)];
		cart=horsecart.GetComponent<CartController>();
		// This static holds only child "w0"'s position, unlike HorseCartGenerator's array of the
		// same name.
		wayPointContainer=horseWayPoints.transform.Find("w"+0).position;
	}

	void Update()
	{
		// A last soldier moves toward w0 and also along the path below in the same frame, so both
		// moves add up.
		if(lastSoldier)
		{
			walkSpeed=2.5f;
			transform.LookAt(wayPointContainer);
			transform.position=Vector3.MoveTowards(transform.position,wayPointContainer,(walkSpeed*Time.deltaTime));
		}
		if(lastwalk)
		{
			walkSpeed=2.5f;
		}


		// The same 5-unit radius is used for removal here and for waypoint advance below.
		if(Vector3.Distance(transform.position,finalPoint)<5)
		{

			Object.Destroy(transform.gameObject);
		}
		else if(!soldierStop || lastwalk)
		{
			//			this gets the direction (vector for combining the current waypoint with the next waypoint)
			direction=HorseCartGenerator.wayPointContainer[wayPointCount+1]-transform.position;
//			this gets rotation of where the enemy has to turn and move
			 rotaction=Quaternion.LookRotation(direction);

			//		this checks if the angle between forward and direction is greater than 10 if it is then i slow rotate to the rotation
			if(Vector3.Angle(transform.forward,direction)>10)
			{
				//			the enemy slow rotates to and move towards the next waypoint
				transform.rotation=Quaternion.Slerp(transform.rotation,rotaction,(Time.deltaTime*3.32f));
			}
			//	moves the enemies towards the next waypoint
			transform.position=Vector3.MoveTowards(transform.position,HorseCartGenerator.wayPointContainer[wayPointCount+1],(walkSpeed*Time.deltaTime));
			//		this check is when you ave reached the exacct waypoint so that you have not to continue moving towards it
			if(Vector3.Distance(transform.position,HorseCartGenerator.wayPointContainer[wayPointCount+1])<5)
			{
				wayPointCount++;
			}
		}

	

	}
}
