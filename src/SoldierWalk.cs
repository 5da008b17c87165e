/*
 * Walks one soldier along its lane's waypoint list in SoldierGenerator.wayPointContainer. Each
 * frame it turns toward the next waypoint and steps to it. Within 5 units of the lane's last point
 * it bumps the generator's static counters and destroys itself. Movement stops once
 * rotatespine.died is set.
 */
using UnityEngine;

public class SoldierWalk : MonoBehaviour {
	public float walkSpeed;
	Vector3 finalPoint;
	Vector3 direction;
	Quaternion rotaction;
	int wayPointCount;
	int totalWayPoints;
	public bool soldierStartAgain;
	public int lane_id;
	public int group_id;
	ArrowOnScreen pointing_arrow;
	SoldierGenerator generator;
	public bool once;
	public int wavePointNumber;
	
	// Use this for initialization
	void Start () {
		wavePointNumber =2 ;
		once = true;

		pointing_arrow = GetComponent<ArrowOnScreen> ();
		GameObject obj = GameObject.Find ("soldierGenerator");
		generator = obj.GetComponent<SoldierGenerator>();
		Debug.Log("<color=red>The LanE iD of Lll is </color>"+lane_id);
		// The lane's last waypoint. Coming within 5 units of it ends the walk, whether or not
		// every earlier waypoint was reached.
		finalPoint = SoldierGenerator.wayPointContainer[lane_id][SoldierGenerator.wayPointContainer[lane_id].Length-1];
		totalWayPoints = SoldierGenerator.wayPointContainer[lane_id].Length;
		Debug.Log ("total way point is "+totalWayPoints);
		soldierStartAgain = true;
		walkSpeed = 1.5f;
		if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEight) {
						walkSpeed = 2.0f;
						
						
						if (PlayGameType.singlePlayGameTypeLevel == 6 || PlayGameType.singlePlayGameTypeLevel == 7 || 
								PlayGameType.singlePlayGameTypeLevel == 9 || PlayGameType.singlePlayGameTypeLevel == 8) {
								wavePointNumber = 3;
						}
		} 
	}

	// Update is called once per frame
	void Update () {
		if(rotatespine.died){
			soldierStartAgain = false;
		}
		if(soldierStartAgain){
			this.transform.GetComponent<VSoldierAiTiming>().walk = true;
		}
		if (Vector3.Distance(transform.position,finalPoint) < 5.0f){
			SoldierGenerator.soldierCount++;
			SoldierGenerator.soldiers_passed++;
			Destroy(transform.gameObject);
			Debug.Log("final point"+finalPoint);
			
		}else{
			if(wayPointCount > 0)
			{
				pointing_arrow.show_pointer = true;
			}
			
			// Counts this soldier once in crossedSoldier when it nears the lane's end. With 10
			// waypoints and wavePointNumber 2, this happens once wayPointCount reaches 8.
			if(wayPointCount >= (totalWayPoints-wavePointNumber) && once ==true){
				once = false;
				generator.crossedSoldier ++;
			}
			if(soldierStartAgain && wayPointCount < SoldierGenerator.wayPointContainer[lane_id].Length-1)
			{
				SoldierGenerator.isWalkTrue = true;
				
				direction = SoldierGenerator.wayPointContainer[lane_id][wayPointCount+1] - transform.position;
				rotaction = Quaternion.LookRotation(direction);
				
				// Turning is skipped within 10 degrees of the target heading. The Slerp step is
				// scaled by fixedDeltaTime although this runs in Update.
				if (Vector3.Angle(transform.forward,direction)>10f){ 
					transform.rotation = Quaternion.Slerp(transform.rotation,rotaction,Time.fixedDeltaTime*3.32f);
				}
				
				transform.position = Vector3.MoveTowards(transform.position, SoldierGenerator.wayPointContainer[lane_id][wayPointCount+1], walkSpeed * Time.deltaTime);
				// A waypoint counts as reached within 5 units, so MoveTowards never has to land on
				// it exactly. In TypeEight the 2.0 start speed drops to 1.5 after the first
				// waypoint.
				if (Vector3.Distance (transform.position,SoldierGenerator.wayPointContainer[lane_id][wayPointCount+1])<5.0f){
					wayPointCount++;
					if(wayPointCount == 1 && PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEight){
						walkSpeed = 1.5f;
					}
				}
			}
		}
	}
}
