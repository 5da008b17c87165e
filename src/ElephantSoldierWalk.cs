/*
 * Moves a soldier along the path that ElephantGenerator stores and destroys it once it comes
 * within 5 units of that path's last point. When lastSoldier is set, it also walks toward the
 * single "soldier_lastwaypoint" point at the public speed.
 */
using UnityEngine;

public class ElephantSoldierWalk : MonoBehaviour {
	Vector3 finalPoint,direction;
	Quaternion rotaction;
	int wayPointCount;
	int totalWayPoints;
	public bool soldierStartAgain;
	public bool lastwalk;
	public bool lastSoldier;
	public static int totalNumberOfWayPoints;
	GameObject horseWayPoints;
	/// <summary>
	/// A single point, the position of child w0 of "soldier_lastwaypoint", not an array.
	/// </summary>
	public static Vector3 wayPointContainer;
	public float speed;
	float walkSpeed = 1.2f;
	
	// Use this for initialization
	void Start () {
		
		horseWayPoints = GameObject.Find("soldier_lastwaypoint");
		totalNumberOfWayPoints=horseWayPoints.transform.childCount;
		// Reads the generator's static path, so ElephantGenerator.Start must have run first.
		finalPoint = ElephantGenerator.wayPointContainer[ElephantGenerator.wayPointContainer.Length - 1];
		soldierStartAgain = true;
		wayPointContainer=horseWayPoints.transform.Find("w"+0).position;
	}
	
	// Update is called once per frame
	void Update () {
		if(lastSoldier){
			walkSpeed = speed;
			transform.LookAt(wayPointContainer);
			transform.position = Vector3.MoveTowards(transform.position,wayPointContainer,walkSpeed*Time.deltaTime);
		}if(lastwalk){
			walkSpeed = speed;
		}
		
		if(Vector3.Distance(transform.position,finalPoint)<5){
			Destroy(transform.gameObject);
		}
		else if(soldierStartAgain || lastwalk)
		{
			// Targets the point after wayPointCount, so the walk begins at w1. It turns only when
			// off by more than 10 degrees and advances within 5 units.
			direction = ElephantGenerator.wayPointContainer[wayPointCount+1] - transform.position;
			rotaction = Quaternion.LookRotation(direction);
			if (Vector3.Angle(transform.forward,direction) > 10f) {
				transform.rotation = Quaternion.Slerp(transform.rotation, rotaction, Time.deltaTime*3.32f);
			}	
			
			transform.position = Vector3.MoveTowards(transform.position,ElephantGenerator.wayPointContainer[wayPointCount+1],walkSpeed*Time.deltaTime);
			if(Vector3.Distance(transform.position,ElephantGenerator.wayPointContainer[wayPointCount+1])<5){
				wayPointCount++;
			}
		}
	}
}
