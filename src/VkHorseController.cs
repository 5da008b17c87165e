/*
 * Moves a spawned horse along its lane's waypoint list from VkHorseGeneratorLatest, turning toward
 * the next point and stepping to it each frame. It slows from 1.8 to 1.5 after the first waypoint
 * and reports to the generator once when it nears the end. At the last waypoint it destroys
 * itself, counting toward VkHorseGeneratorLatest.horseCount only if its rider is still alive.
 */
using UnityEngine;

public class VkHorseController : MonoBehaviour {

	public int totalWayPoints;
	private Vector3 direction;
	private Quaternion rotaction;
	public Transform horseMan;
	private Animator horseManAnim;
	private VkHorseAnimController horseAnimController; 
	private KnightAnimController knightAnimController;
	public int wayPointCount;
	public bool startAgain;
	public float waitTime;
	public bool rotaing;
	public static  bool hitHorse;
	public bool forOnce;
	private int checkCount;
	public bool checkFirstHit;
	public int env = 1;

	public float walkSpeed;
	public float journeyTime;
	public int firstStopTime;
	public int secondStopTime;
	public int stopTime;
	bool isWalkTrue;
	ArrowOnScreen arrowOnScreen;
	public bool isWayPointIncreased;
	public int lane_id;
	public int group_id;
	VkHorseGeneratorLatest horseGenerator;
	public bool once = false;
	/// <summary>
	/// How many waypoints before the end the horse counts as having crossed; levels 4 and 5 use 3,
	/// level 10 uses 5, others 4.
	/// </summary>
	int NoOfWay = 4;
	float timeStamp = 0;
	// Use this for initialization
	void Start () {
		timeStamp = 0;
		NoOfWay = 4;
		once = true;
		GameObject temp = GameObject.Find("VkHorseGenerator");
		horseGenerator = temp.GetComponent<VkHorseGeneratorLatest>();
		isWayPointIncreased = false;
		isWalkTrue = true;
		journeyTime = 0f;
		stopTime = 0;
		firstStopTime = Mathf.RoundToInt(Random.Range(14f, 25f));
		secondStopTime = Mathf.RoundToInt(Random.Range(25f, 39f));
		horseManAnim = horseMan.GetComponent<Animator>();
		knightAnimController = horseMan.GetComponent<KnightAnimController>();
		horseAnimController = this.GetComponent<VkHorseAnimController>();
		arrowOnScreen = this.GetComponent<ArrowOnScreen>();
		totalWayPoints = VkHorseGeneratorLatest.totalNumberOfWayWayPoints;
		startAgain = true;
		checkCount = 0;
		walkSpeed = 1.8f;
		checkFirstHit = false;
		if(PlayGameType.singlePlayGameTypeLevel == 4|| PlayGameType.singlePlayGameTypeLevel == 5)
		{
			NoOfWay = 3;
		}
		else if(PlayGameType.singlePlayGameTypeLevel == 10)
		{
			NoOfWay = 5;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(wayPointCount == totalWayPoints - 1)
		{
			// Destroy takes effect at the end of the frame, so the component lookup that follows
			// still works.
			Destroy(this.gameObject);
			if(!this.GetComponent<VkHorseAnimController>().horseman_dead)
			{
			VkHorseGeneratorLatest.horseCount++;
			}
		}
		else
		{
		// Comparing with 1.8 makes the slowdown happen once, and only if the speed still holds its
		// Start value.
		if(wayPointCount == 1 && walkSpeed == 1.8f)
		{
			walkSpeed = 1.5f;
		}
		// With 20 waypoints and NoOfWay 4, crossedSoldier rises by one when the index reaches 16;
		// once keeps it from repeating.
		if(wayPointCount >= totalWayPoints - NoOfWay && once)
		{
			once = false;
			horseGenerator.crossedSoldier++;
		}
		if(wayPointCount < totalWayPoints)
		{
			if(startAgain)
			{
				VkHorseGeneratorLatest.isWalkTrue = true;
				// The target is always the next point, index wayPointCount + 1, in this horse's
				// lane.
				direction = VkHorseGeneratorLatest.wayPointContainer[lane_id][wayPointCount + 1] - transform.position;
				rotaction = Quaternion.LookRotation(direction);
				#region rotaing
				if(Vector3.Angle(this.transform.forward, direction) > 10)
				{
					rotaing = true;
					this.transform.rotation = Quaternion.Slerp(this.transform.rotation, rotaction, Time.fixedDeltaTime * 3.32f);
				}
				rotaing = false;
				#endregion
				transform.position = Vector3.MoveTowards(transform.position, VkHorseGeneratorLatest.wayPointContainer[lane_id][wayPointCount + 1], walkSpeed*Time.deltaTime);
				// A point counts as reached within 5 units, so the horse switches target before
				// arriving exactly.
				if(Vector3.Distance(this.transform.position,VkHorseGeneratorLatest.wayPointContainer[lane_id][wayPointCount + 1]) < 5)
				{
					wayPointCount++;
				}
			}
		}
		}
		
	
	}
}
