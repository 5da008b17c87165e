/*
 * Moves a foot soldier along a waypoint lane picked from its group, turning toward and walking to
 * each next waypoint, and destroys it once it is within 5 units of the lane's last waypoint.
 * Waypoints and the level number come from static fields of KnightHorseGenerator, while the
 * generator found in the scene supplies the per-group horse array. When the group's horse entry
 * becomes null, MakeThemRun is started a single time: it flags soldier_ai_timing, may pause
 * walking, and three seconds later resumes at speed 4.
 */
using UnityEngine;
using System.Collections;

public class KnightSoldierWalk : MonoBehaviour {
	public float walkSpeed=1.5f;
	public float hitWait=0.5f;
	
	private Vector3 finalPoint;
	private Vector3 direction;
	private Quaternion rotaction;
	
	public int wayPointCount;
	private int totalWayPoints;
	public bool soldierStartAgain;
	
	public int lane_id;
	public int group_id;
	public bool longRangeFlag_KSW;
	public bool once=true;
	
	private KnightHorseGenerator KHGenerator;
	
	public bool trigOverKSW;
	
	// Use this for initialization
	void Start () {
		// trigOverKSW is false only for game types Six and Seven and true for every other type.
		if(PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSix || PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSeven)
			trigOverKSW = false;
		else
			trigOverKSW = true;
		
		// Groups cycle over three lanes: group 4 gives lane 1, group 5 lane 2, group 6 lane 0.
		lane_id=(group_id)%3;
		wayPointCount=0;
		finalPoint=KnightHorseGenerator.wayPointContainer[lane_id][KnightHorseGenerator.totalNumberOfWayPoints-1];
		soldierStartAgain=true;
		// Speed grows by 0.0414 per level above 1, so at L = 11 it is 1.5 + 0.414 = 1.914.
		walkSpeed=(1.5f)+0.0414f*(KnightHorseGenerator.L-1);
		KHGenerator=GameObject.Find("KnightLevelController").GetComponent<KnightHorseGenerator>();
	}
	
	void Update () {
		
			
		if(Vector3.Distance(transform.position,finalPoint)<5f)
		{
			Destroy(transform.gameObject);
		}
		else if(soldierStartAgain==true)
		{
				// Index wayPointCount+1 is the waypoint being walked to, and it only advances once
				// the soldier is within 5 units of it.
				direction=KnightHorseGenerator.wayPointContainer[lane_id][wayPointCount+1]-transform.position;
				rotaction=Quaternion.LookRotation(direction);

				if(Vector3.Angle(transform.forward,direction)>10f)
				{
					transform.rotation = Quaternion.Slerp (transform.rotation, rotaction, Time.fixedDeltaTime * 3.32f);		
				}


				transform.position=Vector3.MoveTowards(transform.position,KnightHorseGenerator.wayPointContainer[lane_id][wayPointCount+1],walkSpeed*Time.deltaTime);
				if(Vector3.Distance(transform.position,KnightHorseGenerator.wayPointContainer[lane_id][wayPointCount+1])<5f)
					wayPointCount=wayPointCount+1;
		}
		if(KHGenerator.horse[group_id]==null && once==true)
		{
			once=false;
			StartCoroutine("MakeThemRun");
		}
	}
	
	IEnumerator waitForSoldierStart()
	{
		yield return new WaitForSeconds(3);
		KHGenerator.MakeThemIdle2(group_id);
		StopCoroutine("waitForSoldierStart");
	}
	
	IEnumerator postHitProcedure()
	{   
		yield return new WaitForSeconds(hitWait);
		KHGenerator.MakeThemHit();
		yield return new WaitForSeconds(2f);
		KHGenerator.group_hit[group_id]=false;
	}
	
	public IEnumerator MakeThemRun()
	{
			gameObject.GetComponent<soldier_ai_timing>().horseman_dead=true;
			
			if(!gameObject.GetComponent<soldier_ai_timing>().running)
			{
				gameObject.GetComponent<KnightSoldierWalk>().soldierStartAgain=false;
			}
		
				yield return new WaitForSeconds(3);
				
				gameObject.GetComponent<KnightSoldierWalk>().walkSpeed=4f;
				gameObject.GetComponent<soldier_ai_timing>().run_away=true;					
				gameObject.GetComponent<KnightSoldierWalk>().soldierStartAgain=true;
	
	}
}
