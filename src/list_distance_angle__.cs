/*
 * Picks one visible target for an agent and exposes it in player_to_be_passed, with final_bool set
 * while it is seen. After RefreshVision sets once, Update rebuilds goList from AIVision objects on
 * layers 8 or 9, optionally only from other teams. Each frame every candidate then goes through
 * check_distance, angle_check and raycast_check in turn, all sharing the loop index i and the ray
 * length range. The first candidate that is in range, inside half the view angle and whose ray
 * hits a target-tagged collider is taken, and while it is held only its index k is rechecked.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class list_distance_angle__ : MonoBehaviour {

	/// <summary>
	/// Replaced only in FindGameObjectsWithLayer; entries become null when their objects are
	/// destroyed, and Update skips them.
	/// </summary>
	public List<GameObject> goList;
	/// <summary>
	/// Half of max_view_angle, recomputed each frame; 120 gives 60 degrees on each side of forward.
	/// </summary>
	private float max_angle;
	public float max_dis = 50f;
	public float max_view_angle = 120f;
	/// <summary>
	/// Indexed by goList position, and grown when more than 12 candidates are present.
	/// </summary>
	private float[] dis_player = new float[12];
	private float[] angle_player = new float[12];
	/// <summary>
	/// Ray length for raycast_check: reset to max_dis each frame and cut to the hit distance after
	/// a hit, so a later candidate in the same frame can get a shorter ray.
	/// </summary>
	private float range = 50f;
	/// <summary>
	/// Loop index shared with the helper methods, which read goList[i]; they only work when called
	/// from the Update loop.
	/// </summary>
	private int i;
	/// <summary>
	/// Distance of the held target; 10000 is written back whenever no target is held.
	/// </summary>
	public float minimum_dis = 10000f;
	public bool final_bool;

	public int layer_to_skip0,layer_to_skip1,layer_to_skip2,layer_to_skip3,
	layer_to_skip4,layer_to_skip5;
	/// <summary>
	/// Layer numbers used by the filters; of 0 to 31 only 8 and 9 are missing from them, so only
	/// those layers pass.
	/// </summary>
	public const int Default = 0;
	public const int layer_1 = 1;
	public const int layer_2 = 2;
	public const int layer_3 = 3;
	public const int layer_4 = 4;
	public const int layer_5 = 5;
	public const int layer_6 = 6;
	public const int layer_7 = 7;
	public const int layer_8 = 8;
	public const int layer_9 = 9;
	public const int layer_10 = 10;
	public const int layer_11 = 11;
	public const int layer_12 = 12;
	public const int layer_13 = 13;
	public const int layer_14 = 14;
	public const int layer_15 = 15;
	public const int layer_16 = 16;
	public const int layer_17 = 17;
	public const int layer_18 = 18;
	public const int layer_19 = 19;
	public const int layer_20 = 20;
	public const int layer_21 = 21;
	public const int layer_22 = 22;
	public const int layer_23 = 23;
	public const int layer_24 = 24;
	public const int layer_25 = 25;
	public const int layer_26 = 26;
	public const int layer_27 = 27;
	public const int layer_28 = 28;
	public const int layer_29 = 29;
	public const int layer_30 = 30;
	public const int layer_31 = 31;

	public bool team_mode;
	public float secondsThisFrame;
	public GameObject player_to_be_passed;
	private int j,a;
	/// <summary>
	/// Index in goList of the held target; check_distance examines only this index while a target
	/// is held.
	/// </summary>
	public int k;
	public bool ragdoll_trigger;
	public bool vision_collider_bool_parameter;
	/// <summary>
	/// Time gathered by blocked rays: each adds the frame's deltaTime, and the target is dropped
	/// only once the sum reaches 0.1 s.
	/// </summary>
	private float stf;
	public bool once;
	// Use this for initialization
	void Start ()
	{
		final_bool = false;
		minimum_dis = 10000f;
		range = max_dis;
	}
	
	// Update is called once per frame
	void Update () 
	{

		
		// Rebuild runs once per RefreshVision call; the held target is cleared first because k
		// would point into the replaced list.
		if(once == true)
		{


			player_to_be_passed = null;
			FindGameObjectsWithLayer ();
					once =false;

		}
							if(player_to_be_passed != null)
							{
			// Mirrors whether the held target's collider is on; script_check_waypoint treats off
			// as lost sight.
			vision_collider_bool_parameter = player_to_be_passed.GetComponent<Collider>().enabled;
							}

		     range = max_dis;
			max_angle = max_view_angle/2f;

			if(player_to_be_passed != null)
			{
				ragdoll_trigger = false;
			}

			if (player_to_be_passed == null) 
			{
				final_bool= false;
				minimum_dis = 10000f;
			}
			for (i = 0;i<goList.Count;i++) {

			// Destroyed objects compare equal to null in Unity, so they are skipped without being
			// removed.
			if (goList [i] == null) {
			
				continue;
			}


			
				
				check_distance ();
			}







				}
	/// <summary>
	/// With team_mode, keeps only AIVision objects whose Team differs from this object's AILocal
	/// Team; in both modes only layers 8 and 9. goList is replaced even when nothing matches, and
	/// Update ignores the returned array or null.
	/// </summary>
	GameObject[] FindGameObjectsWithLayer ()
	{
		AIVision [] allGameObjects = (AIVision[])FindObjectsOfType (typeof(AIVision));
		goList = new List<GameObject> ();
		if (team_mode == true) 
		{
			for (i = 0; i < allGameObjects.Length; i++) {
				if (!allGameObjects [i].Team.Equals (gameObject.GetComponent<AILocal> ().Team) && allGameObjects [i].gameObject.layer != Default && allGameObjects [i].gameObject.layer != layer_1 && allGameObjects [i].gameObject.layer != layer_1 && allGameObjects [i].gameObject.layer != layer_1 && allGameObjects [i].gameObject.layer != layer_2 && allGameObjects [i].gameObject.layer != layer_3 && allGameObjects [i].gameObject.layer != layer_4 && allGameObjects [i].gameObject.layer != layer_5 && allGameObjects [i].gameObject.layer != layer_6 && allGameObjects [i].gameObject.layer != layer_7 && allGameObjects [i].gameObject.layer != layer_10 && allGameObjects [i].gameObject.layer != layer_11 && allGameObjects [i].gameObject.layer != layer_12 && allGameObjects [i].gameObject.layer != layer_13 && allGameObjects [i].gameObject.layer != layer_14 && allGameObjects [i].gameObject.layer != layer_15 && allGameObjects [i].gameObject.layer != layer_16 && allGameObjects [i].gameObject.layer != layer_17 && allGameObjects [i].gameObject.layer != layer_18 && allGameObjects [i].gameObject.layer != layer_19 && allGameObjects [i].gameObject.layer != layer_20 && allGameObjects [i].gameObject.layer != layer_21 && allGameObjects [i].gameObject.layer != layer_22 && allGameObjects [i].gameObject.layer != layer_23 && allGameObjects [i].gameObject.layer != layer_24 && allGameObjects [i].gameObject.layer != layer_25 && allGameObjects [i].gameObject.layer != layer_26 && allGameObjects [i].gameObject.layer != layer_27 && allGameObjects [i].gameObject.layer != layer_28 && allGameObjects [i].gameObject.layer != layer_29 && allGameObjects [i].gameObject.layer != layer_30 && allGameObjects [i].gameObject.layer != layer_31) {
					goList.Add (allGameObjects [i].gameObject);
				}
			}
			if (goList.Count == 0) {
			
				return null;
			}
			return goList.ToArray ();
		}
		else 
		{
			for (i = 0; i < allGameObjects.Length; i++) 
			{
				
					if (allGameObjects [i].gameObject.layer != Default && allGameObjects [i].gameObject.layer != layer_1 && allGameObjects [i].gameObject.layer != layer_1 && allGameObjects [i].gameObject.layer != layer_1 && allGameObjects [i].gameObject.layer != layer_2 && allGameObjects [i].gameObject.layer != layer_3 && allGameObjects [i].gameObject.layer != layer_4 && allGameObjects [i].gameObject.layer != layer_5 && allGameObjects [i].gameObject.layer != layer_6 && allGameObjects [i].gameObject.layer != layer_7 && allGameObjects [i].gameObject.layer != layer_10 && allGameObjects [i].gameObject.layer != layer_11 && allGameObjects [i].gameObject.layer != layer_12 && allGameObjects [i].gameObject.layer != layer_13 && allGameObjects [i].gameObject.layer != layer_14 && allGameObjects [i].gameObject.layer != layer_15 && allGameObjects [i].gameObject.layer != layer_16 && allGameObjects [i].gameObject.layer != layer_17 && allGameObjects [i].gameObject.layer != layer_18 && allGameObjects [i].gameObject.layer != layer_19 && allGameObjects [i].gameObject.layer != layer_20 && allGameObjects [i].gameObject.layer != layer_21 && allGameObjects [i].gameObject.layer != layer_22 && allGameObjects [i].gameObject.layer != layer_23 && allGameObjects [i].gameObject.layer != layer_24 && allGameObjects [i].gameObject.layer != layer_25 && allGameObjects [i].gameObject.layer != layer_26 && allGameObjects [i].gameObject.layer != layer_27 && allGameObjects [i].gameObject.layer != layer_28 && allGameObjects [i].gameObject.layer != layer_29 && allGameObjects [i].gameObject.layer != layer_30 && allGameObjects [i].gameObject.layer != layer_31)
				{	
					goList.Add (allGameObjects [i].gameObject);
				}
			}
			if (goList.Count == 0) {

				return null;
			}
			return goList.ToArray ();
		}
	}










void check_distance()
{
	// Arrays grow to the list size; for example, 14 candidates resize both from 12 to 14 and keep
	// the old entries.
	if (dis_player.Length < goList.Count) {
		Array.Resize (ref dis_player, goList.Count);
		Array.Resize (ref angle_player, goList.Count);
	}
	dis_player [i] = UnityEngine.Vector3.Distance (transform.position, goList [i].transform.position);



		// Without a target, every candidate closer than max_dis goes on to the angle test; once
		// one is taken, later indices in the same frame fall to the else branch.
		if (player_to_be_passed == null) {
			if (dis_player [i] < max_dis) {
			
				angle_check ();

			} else {
				if (i == k) {
					player_to_be_passed = null;
					final_bool = false;
				}

				if (i == goList.Count) {
					i = 0;
				}

				if (goList [i].tag == "ragdoll") {

					ragdoll_trigger = false;

				}

			}	
		} else {
			
			// While a target is held only index k is checked, so other candidates cannot replace
			// it until it is lost.
			if (i == k) {
				if (dis_player [i] < max_dis) {
					
					angle_check ();

				} else {
					if (i == k) {
						player_to_be_passed = null;
						final_bool = false;
					} 

					if (i == goList.Count) {
						i = 0;
					}
					if (goList [i].tag == "ragdoll") {

						ragdoll_trigger = false;

					}

				}	

			}

		}





}
			/// <summary>
			/// Vector3.Angle gives 0 to 180 degrees whichever side, so the cone is symmetric: with
			/// max_view_angle 120, a candidate 70 degrees off forward fails and one at 50 passes.
			/// </summary>
			void angle_check()
			{
	UnityEngine.Vector3 heading = (goList [i].transform.position - transform.position);
	angle_player [i] = UnityEngine.Vector3.Angle (heading,transform.forward);
				if (angle_player [i] < max_angle) {
				
					raycast_check ();	
				} else {
				
					if (i == k) {
						player_to_be_passed = null;
						final_bool			= false;
					}



					if (goList [i].tag == "ragdoll") {
						
						ragdoll_trigger = false;

					}
				}

			}
					/// <summary>
					/// Casts from this object toward candidate i up to range; the first collider
					/// hit decides, and it need not be the candidate itself.
					/// </summary>
					void raycast_check()
					{
	UnityEngine.Vector3 heading  = (goList [i].transform.position - transform.position);
			UnityEngine.RaycastHit hit;
			UnityEngine.Ray ray = new UnityEngine.Ray (transform.position, heading.normalized);
			
			// If nothing is hit within range, nothing changes, so a held target is kept.
			if (UnityEngine.Physics.Raycast (ray, out hit,range)) 
			{
				range = UnityEngine.Vector3.Distance (transform.position, hit.point);


				// A target-tagged hit restores full ray length and takes candidate i.
				if (hit.collider.tag == "t1" ||
					hit.collider.tag == "t2" ||
					hit.collider.tag == "t3" ||
					hit.collider.tag == "t4" ||
				    hit.collider.tag == "t5" ||
				    hit.collider.tag == "t6" ||
				    hit.collider.tag == "t7" ||
				    hit.collider.tag == "t8" ||
				    hit.collider.tag == "EnemyTank" ||
					hit.collider.tag == "1") 
				{
						range = max_dis;
						if (player_to_be_passed == null) {
							range = max_dis;
							final_bool = true;
							k = i;
							player_to_be_passed = goList [i];
							minimum_dis = dis_player [i];

						} else if (goList [i] == player_to_be_passed) {
							player_to_be_passed = goList [i];
							minimum_dis = dis_player [i];

							final_bool = true;
						} else if (dis_player [i] <= minimum_dis) {
							range = max_dis;
							minimum_dis = dis_player [i];

							final_bool = true;
							player_to_be_passed = goList [i];

						}
				}




				else if (hit.collider.tag == "ragdoll") {
					// A ragdoll hit sets ragdoll_trigger only while no target is held.
					if (player_to_be_passed != null) {
						
						range = max_dis;
						ragdoll_trigger = false;
					}
					else
					{
						range = max_dis;
						ragdoll_trigger = true;
					}
					
				}


				else {
					// Any other hit counts as blocked; until 0.1 s has gathered, the method
					// returns with range still shortened.
					stf = stf + Time.deltaTime;
					if (stf < 0.1f) {
						return;
					}
					stf = 0;
					player_to_be_passed = null;
					ragdoll_trigger = false;
					range = max_dis;

				}
			}
		}

			/// <summary>
			/// Only sets the flag; the list is rebuilt on the next Update.
			/// </summary>
			public void RefreshVision()
			{
				once = true;
			}


}
