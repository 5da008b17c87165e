/*
 * Runs one agent's patrol, wait, chase and combat behaviour as flags, and Update calls the handler
 * for each flag that is set. Each frame it drops targets whose collider is off and publishes its
 * position and flags into event_handler_ai slot a. It then reads a heard tag from that slot and a
 * seen target from list_distance_angle__, and merges them into player_passing and
 * common_sense_bool. combat, chase and Patrolling steer the NavMeshAgent and set LocalAI.keyState,
 * while waitasec pauses the agent before patrol resumes. starting_combat, set in combat, is what
 * combat_enemy_mode reads to fire.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.AI;
using System;

public class script_check_waypoint : MonoBehaviour {

    /// <summary>
    /// Speed ramp: each Patrolling frame and each finished wait add 0.01, and Lerp clamps it to 1,
    /// so nav.speed climbs from 0.5 to 2; at t = 0.5 it is 1.25.
    /// </summary>
    float t;
    public Transform[] patrolWayPoints;
    public NavMeshAgent nav;

    public bool patrol_enable;
    public bool wait_patrol;
    /// <summary>
    /// Random thresholds rolled again every Patrolling frame for the distance-based pause.
    /// </summary>
    float check, distance_check;

	float distancetravelled;
	Vector3 previous_position;

    public bool chase_enable;
    public bool combat_enable;
    public Vector3 target;
    public bool vision_sight;

    float chase_distance_last_sight_pos;
    Vector3 last_sighted_position;

    public bool common_sense_bool;

    public bool audio_enable;

    float chaseWaitTime = 5f, patrolWaitTime = 1f;

    public string audio_prsn_rcvd_tag;
    public Transform audio_prsn_rcvd;
    GameObject audio_prsn_rcvd_go;

    public animation_control AnimationController;
    public string anim_playing;

	public Vector3 player_position;
	public Quaternion player_rotation;

	public AILocal LocalAI;

    public Transform vision_prsn_rcvd;
    public GameObject vision_prsn_rcvd_go;
 
	public bool starting_combat;

    /// <summary>
    /// 20 normally and 30 when the target is tagged EnemyTank or 1; combat adds 1 and 5 to it for
    /// its bands.
    /// </summary>
    public float max_level_combat_dist = 20;

	public bool atacker_prior;
	public Transform atacker_prior_player;
	public combat_enemy_mode rocketEnable;

    /// <summary>
    /// Slot in event_handler_ai's arrays, taken from the tag t1 to t9 (t3 gives 2); any other tag
    /// leaves it 0.
    /// </summary>
    int a;
	public Transform player_passing;
	private int wayPointIndex;

    list_distance_angle__ vision;
	public int count;
    /// <summary>
    /// Keeps waitasec from starting twice; OnDisable clears it because deactivating the object
    /// stops its coroutines, which would otherwise leave it true.
    /// </summary>
    bool waitasec_running;
    void OnDisable()
    {
        waitasec_running = false;
    }
    void Awake()
    {
        nav = GetComponent<UnityEngine.AI.NavMeshAgent>();
        nav.updatePosition = false;
        nav.updateRotation = false;
    }
    void Start ()
	{
		for (int mm = 0; mm <= 8; mm++)
        {
            if (gameObject.tag == "t"+(mm+1)) 
            {
                a = mm;
            }
        }

        vision_sight = false;
        LocalAI = gameObject.GetComponent<AILocal>();
		rocketEnable = GetComponent<combat_enemy_mode>();
		AnimationController = transform.GetComponent<animation_control>();
	}
	
	// Update is called once per frame
	void Update () 
	{
        if (player_passing != null)
        {
			if (player_passing.tag == "EnemyTank" || player_passing.tag == "1")
            {

				// enemyInTank is cleared again only when chase runs.
				rocketEnable.enemyInTank = true;
                max_level_combat_dist = 30;
            }
            else
            {
                max_level_combat_dist = 20;
            }
        }

        if (player_passing != null && player_passing.GetComponent<Collider>())
        {
			// If the target's collider or this object's own collider is off, drop every target and
			// fall back to waiting.
			if (player_passing.GetComponent<Collider>().enabled == false || GetComponent<Collider>().enabled == false) 
			{
			player_passing=null;
			combat_enable = false;
			chase_enable =false;
			wait_patrol = true;
			patrol_enable = false;
			vision_prsn_rcvd = null;
			vision_prsn_rcvd_go = null;
			audio_prsn_rcvd = null;
			audio_prsn_rcvd_tag = null;
			audio_enable = false;
			vision_sight = false;
			common_sense_bool = false;
	}
        }



        // Until AILocal has a Team nothing below runs; count only tallies those frames.
        if (String.IsNullOrEmpty(LocalAI.Team))
        {
			count++;
			return;
        }




			player_position		= transform.position;
		    player_rotation		=	transform.rotation;

        event_handler_ai.player_position[a] = gameObject.transform;
        event_handler_ai.player_[a] = gameObject;
        event_handler_ai.p_e[a] = patrol_enable;
        event_handler_ai.c_e[a] = combat_enable;
        event_handler_ai.ch_e[a] = chase_enable;
        event_handler_ai.w_e[a] = wait_patrol;

        // Holds a tag of something heard; null or this object's own tag means nothing heard.
        audio_prsn_rcvd_tag = event_handler_ai.a_p_r[a];

        if (audio_prsn_rcvd_tag == null || audio_prsn_rcvd_tag == gameObject.tag)
        {
			audio_enable = false;
            audio_prsn_rcvd = null;
            audio_prsn_rcvd_go = null;
        }

        if (audio_prsn_rcvd_tag != null && audio_prsn_rcvd_tag != gameObject.tag)
        {
			audio_prsn_rcvd_go	=  GameObject.FindGameObjectWithTag(audio_prsn_rcvd_tag);
            if (audio_prsn_rcvd_go != null)
            {
                audio_prsn_rcvd		= audio_prsn_rcvd_go.transform;
                audio_enable		= true;
            }
        }

        if (audio_prsn_rcvd != null && audio_prsn_rcvd_tag != gameObject.tag)
        {
            audio_enable = true;
        }

        // The first pass only caches the vision component and returns, so the states start a frame
        // later.
        if (vision == null)
        {
            vision = GetComponent<list_distance_angle__>();
            return;
        }
        else
        {
            if (vision.player_to_be_passed != null && vision.vision_collider_bool_parameter == true)
            {
				vision_prsn_rcvd_go = vision.player_to_be_passed;
                if (vision_prsn_rcvd_go != null)
                {
                    vision_prsn_rcvd	 = vision_prsn_rcvd_go.transform;
                    vision_sight		 = vision.final_bool;
                }
            }
            else if (vision.player_to_be_passed == null || vision.vision_collider_bool_parameter == false)
            {
				vision_prsn_rcvd_go  = null;
				vision_prsn_rcvd     = null;
				player_passing		 = null;
                vision_sight     = false;
            }
        }

        // Vision wins over audio: when both are present the seen target is used, and with neither,
        // player_passing keeps its value.
        if (audio_enable == true && vision_sight == true)
        {
            player_passing = vision_prsn_rcvd;
        }
        if (audio_enable == false && vision_sight == true)
        {
            player_passing = vision_prsn_rcvd;
        }
        if (audio_enable == true && vision_sight == false)
        {
            player_passing = audio_prsn_rcvd;
        }

        if (audio_enable == true || vision_sight == true)
        {
            common_sense_bool = true;
        }

        if (audio_enable == false && vision_sight == false)
        {
            common_sense_bool = false;
        }

        // Handlers run in this order within one frame, so combat setting chase_enable makes chase
        // run at once.
        if (combat_enable == true)
        {
            combat();
        }

        if (chase_enable == true)
        {
            chase();
        }

        if (patrol_enable == true)
        {
            Patrolling();
        }

        // Waiting starts the coroutine once while wait_patrol stays set; another starts only after
        // it ends.
        if (wait_patrol == true && waitasec_running == false)
        {
            waitasec_running = true;
            StartCoroutine("waitasec");
        }

    }




	/// <summary>
	/// Stops chase and combat and stands still for 4 s, then resumes patrol at a ramped speed. If
	/// something is heard or seen at that point, it chases instead.
	/// </summary>
	IEnumerator waitasec ()
	{
		nav.enabled = true;

        chase_enable = false;
        combat_enable = false;
        starting_combat = false;
        LocalAI.keyState = Enums.KeyState.Still;
        yield return new WaitForSeconds(4f);
        waitasec_running = false;

        t += 0.01f;

        nav.speed = UnityEngine.Mathf.Lerp(0.5f, 2.0f, t);
        
        wait_patrol = false;
        patrol_enable = true;

	// New baseline for the distance-based pause in Patrolling.
	previous_position					= this.transform.position;

		
		if(wait_patrol == true)
		{
			nav.enabled = false;
			nav.enabled = true;
			nav.Stop();
		}
		
		
		if(common_sense_bool == true)
		{
			    chase_enable = true;
				patrol_enable = false;
				wait_patrol = false;
		}
		
		
		
	}



		
	/// <summary>
	/// Switches to a chase when anything is heard or seen. Otherwise it walks toward the current
	/// waypoint and starts a wait once it has travelled check plus distance_check from
	/// previous_position, which is between 3.5 and 10 units.
	/// </summary>
	void Patrolling ()
	{
		chase_enable			= false;
		combat_enable			= false;
		nav.enabled				= true;
		starting_combat			= false;

		if ( common_sense_bool == true )
		{
			chase_enable				= true;
			patrol_enable				= false;
			wait_patrol					= false;
		}
		else
		{
			LocalAI.keyState = Enums.KeyState.Walking;
		
			t += 0.01f;
			nav.speed = UnityEngine.Mathf.Lerp(0.5f, 2.0f, t);

			Vector3 current_pos			= this.transform.position;
			nav.destination				= patrolWayPoints[wayPointIndex].position;

			distancetravelled			= Vector3.Distance(this.transform.position,previous_position);
			
			check						= UnityEngine.Random.Range (3f,8f);
			distance_check				= UnityEngine.Random.Range (0.5f,2f);
			
			

			// Example: travelled 10, check 5 and distance_check 1 give 4 > 1, so it waits.
			if ((distancetravelled - check) > distance_check) 
			{
				
				wait_patrol					= true;
				patrol_enable				= false;

			}


			// Within 2 units of the waypoint it moves to the next one, wrapping to 0 after the
			// last, and waits first.
			if (Vector3.Distance (current_pos, patrolWayPoints [wayPointIndex].position) < 2f) {
				wayPointIndex++;
				if (wayPointIndex == patrolWayPoints.Length) {
				
					wayPointIndex	=	0;
				}
				


				wait_patrol					= true;
				patrol_enable				= false;
				chase_enable				= false;


			}



			LocalAI.keyState = Enums.KeyState.Walking;


			if (combat_enable == true)
			{
				nav.enabled = false;
				nav.enabled = true;
				nav.Stop();
			}
		}
	}

	/// <summary>
	/// Chooses by distance d to player_passing, with M = max_level_combat_dist. If M &lt; d &lt; 50
	/// while heard or seen, it runs to the target and stores it as last seen. If 5 &lt;= d &lt;= M
	/// while unseen, it runs to the last seen point. If d &lt; M while seen, it runs to the target
	/// and switches to combat. With M 20: d 35 chases, d 12 unseen heads to the last seen point,
	/// and d 12 seen starts combat.
	/// </summary>
	void chase () 
		{
				combat_enable				= false;		
				starting_combat				= false;
			rocketEnable.enemyInTank = false;
			    wait_patrol					= false;
			    patrol_enable				= false;
				nav.enabled					= true;

				if (player_passing != null) 
				{
                    target = player_passing.transform.position;

					if (Vector3.Distance (target, transform.position) > max_level_combat_dist
					    && Vector3.Distance (target, transform.position) < 50f && common_sense_bool == true) 
					{

						LocalAI.keyState = Enums.KeyState.Runing;
						// A failed path is retried with the point's height set to 0.
						bool sourceready = nav.SetDestination (target);
						if (sourceready == false)
						{
							Vector3 myvector = new Vector3 (target.x, 0, target.z);
							nav.SetDestination (myvector);
						}

						last_sighted_position = target;
					}

					chase_distance_last_sight_pos = Vector3.Distance (transform.position, last_sighted_position);

					if (Vector3.Distance (target, transform.position) <= max_level_combat_dist
						&& Vector3.Distance(target,transform.position) >= 5f && vision_sight == false && player_passing != null) 
					{
					LocalAI.keyState = Enums.KeyState.Runing;

					bool ready = nav.SetDestination (last_sighted_position);
						if (ready == false)
						{
							Vector3 myvector = new Vector3 (last_sighted_position.x, 0, last_sighted_position.z);
							nav.SetDestination (myvector);
						}
					
					}



					if (Vector3.Distance (target, transform.position) < max_level_combat_dist
					    && vision_sight == true) 
					{
						LocalAI.keyState = Enums.KeyState.Runing;

						bool readyy = nav.SetDestination (target);



						if (readyy == false)
						{
							Vector3 myvector = new Vector3 (target.x, 0, target.z);
							nav.SetDestination (myvector);
						}

                    combat_enable = true;
                    chase_enable = false;
                        last_sighted_position = target;

                    }
                   

                
				} 

			else 
			{

				// Without a target, it keeps running to the last seen point until within 5 units,
				// then waits.
				if (common_sense_bool == false && chase_distance_last_sight_pos > 5f)
				{
						
					chase_distance_last_sight_pos = Vector3.Distance(transform.position,last_sighted_position);

					LocalAI.keyState = Enums.KeyState.Runing;

					bool ready = nav.SetDestination (last_sighted_position);

				   if (ready == false)
					{
						Vector3 myvector = new Vector3 (last_sighted_position.x, 0, last_sighted_position.z);
						nav.SetDestination (myvector);
					}
				}

		   		if(common_sense_bool == false && chase_distance_last_sight_pos <= 5f)
				{
					

				chase_enable = false;
				wait_patrol = true;
				}


				if(combat_enable == true)
				{
					nav.enabled = false;
					nav.enabled = true;
					nav.Stop();
				}
			
				}

		}





			/// <summary>
			/// With a vision target, starting_combat turns on within M + 1 and chase resumes beyond
			/// M + 5; in between, the previous state holds. With M 20: 21 fires, 23 keeps the state
			/// and 26 chases.
			/// </summary>
			void combat () 
			{
                chase_enable         = false;
				patrol_enable		 =	false;
				wait_patrol			 = false;

				if (vision_prsn_rcvd != null) 
				{
				chase_enable = false;
					target = vision_prsn_rcvd.transform.position;

					if (Vector3.Distance (target, transform.position) <= (max_level_combat_dist +1) && vision_sight == true) 
					{

						starting_combat = true;
					   last_sighted_position = target;


					}

					if (Vector3.Distance (target, transform.position) >  (max_level_combat_dist + 5) && vision_sight == true) 
					{

					starting_combat = false;
					chase_enable = true;
					last_sighted_position = target;

					}

				}

				else 
				{
				
					// Without a vision target it chases toward the last seen point if that is over
					// 2 units away; otherwise it waits.
					vision_sight = false;
					if (vision_sight == false) 
					{
						chase_distance_last_sight_pos	= Vector3.Distance (last_sighted_position, transform.position);
					}
					if (vision_sight == false && chase_distance_last_sight_pos > 2f) 
					{
                        
						starting_combat		= false;
						chase_enable		= true;
						combat_enable		= false;

						
					}
					
					if (vision_sight == false && chase_distance_last_sight_pos <= 2f) 
					{
					    starting_combat = false;
					    combat_enable = false;
					    chase_enable = false;
					    wait_patrol=true;
						
					
					}

				
				}	
		}


    public void AttackbyPlayer(GameObject attacker)
	{
	}

	/// <summary>
	/// Forces the waiting state and drops all targets; the next Update fills them again from audio
	/// and vision.
	/// </summary>
	public void StartInspectionMode()
	{
		combat_enable   = false;
		chase_enable	= false;
		wait_patrol		= true;
		patrol_enable	= false;
		vision_prsn_rcvd= null;
		
		
		vision_prsn_rcvd_go= null;
		audio_prsn_rcvd	= null;
		audio_prsn_rcvd_tag= null;
		player_passing		= null;
		
		
	}
	
	
}
