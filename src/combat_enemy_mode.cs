/*
 * Drives an enemy's weapon choice and firing from the starting_combat flag that
 * script_check_waypoint sets. When combat starts it shows the rocket launcher if the target is in
 * a tank. Otherwise it shows the rifle and sets fire while MachineGun_Refactor's bullets_fired is
 * below a random burst size. Once the burst is exceeded, a coroutine zeroes bullets_fired so
 * another burst can begin, and losing combat clears fire.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class combat_enemy_mode : MonoBehaviour {

	public bool ready_for_combat;
	public bool fire;
	public float strafe_speed = 1f;
	int sel;
	public float nextTime;
	public float bullets_to_be_fired;
	public Vector3 newPosition;

    UnityEngine.AI.NavMeshAgent nav;
	public AILocal LocalAI;
	MachineGun_Refactor gun_object;
	script_check_waypoint from_ai;

    public GameObject rocketLauncher;
    public GameObject assaultRifle;
    public bool rocketMode;
    public bool enemyInTank;
    
	// Use this for initialization
	void Awake () 
	{
        nav = GetComponent<UnityEngine.AI.NavMeshAgent>();
        // Path planning only: the agent neither moves nor rotates the transform.
        nav.updatePosition = false;
        nav.updateRotation = false;
	}
	void Start ()
	{
		LocalAI = gameObject.GetComponent<AILocal>();
		gun_object = GetComponent<MachineGun_Refactor>();
		from_ai = GetComponent<script_check_waypoint>();
		// Integer Range excludes the maximum, so a burst is 5 to 9 bullets.
		bullets_to_be_fired = UnityEngine.Random.Range(5,10);
	}
	
	// Update is called once per frame
	void Update () 
	{
		ready_for_combat = from_ai.starting_combat;
        Debug.Log("i am ready for combat" + ready_for_combat);
        if (Time.time > nextTime) 
		{
			nextTime = Time.time + 4;
			newPosition = transform.position;
		}


		if (ready_for_combat )
		{
            if (enemyInTank)
            {
                rocketMode= true;
                fire = false;
                rocketLauncher.SetActive(true);
                assaultRifle.SetActive(false);
                
                LocalAI.switchweapon(1);
            }
            else
            {
                rocketMode = false;
                assaultRifle.SetActive(true);
                rocketLauncher.SetActive(false);
                LocalAI.switchweapon(2);
                fire = true;
                // When bullets_fired equals bullets_to_be_fired exactly, neither branch runs and
                // fire stays true.
                if (gun_object.bullets_fired < bullets_to_be_fired)
                {

                    start_firing();
                }
                else if (gun_object.bullets_fired > bullets_to_be_fired)
                {
                    // Started by name on each frame that is over the burst; it zeroes the count,
                    // so the next frame goes back to start_firing.
                    StartCoroutine("random_enforcing");
                }
            }
		}
		else 
		{
			fire = false;

			StopCoroutine ("random_enforcing");
		}
	}

	void start_firing()
	{
		gun_object = GetComponent<MachineGun_Refactor> ();

        if (gun_object.bullets_left != 0)
        {
            fire = true;
        }
        else
        {
            // Out of ammo: roll a new burst size and hold fire.
            bullets_to_be_fired = UnityEngine.Random.Range(5, 10);
            fire = false;
        }
	}

	IEnumerator random_enforcing()
	{
		gun_object = GetComponent<MachineGun_Refactor>();
		gun_object.bullets_fired = 0;
		fire = true;
		yield return new WaitForSeconds (0.2f);
	}






}
