/*
 * Runs a timed rocket attack cycle for an AI bot while combat_enemy_mode reports its enemy in a
 * tank. The cycle is 5 seconds of aiming, one rocket during the fire clip, a reload animation, and
 * then a short strafe. Reaching the strafe target resets the timer and restarts the cycle. Every 4
 * seconds a new strafe direction is picked and anchored at the bot's current position. When the
 * enemy leaves the tank the timer resets.
 */
using System;
using UnityEngine;
using UnityEngine.AI;

public class RocketFireMode : MonoBehaviour
{
	private int sel;
	private Vector3 newPosition;
	private float strafe_speed;
	private float timer;
	private float nextTime;
	private bool coroutineCall;
	public GameObject grinardo;
	public GameObject instantiationPoint;
	public GameObject enemy;
    private AILocal LocalAI;
    private script_check_waypoint ai_object;
    private NavMeshAgent nav;

	private void Awake ()
	{
		nav = GetComponent<NavMeshAgent>();
	}

    // Use this for initialization

	void Start ()
	{
		strafe_speed = 2f;
	}

    // Update is called once per frame

	void Update ()
	{
        // The first frames are spent caching components. Each return skips the rest of that frame
        // until both references are found.
        if (ai_object == null)
        {
            ai_object = gameObject.GetComponent<script_check_waypoint>();
            return;
        }
        if(LocalAI == null)
        {
            LocalAI = GetComponent<AILocal>();
            return;
        }
        
        enemy = ai_object.vision_prsn_rcvd_go;
		if(Time.time > nextTime)
		{
			nextTime = Time.time + 4f;
			// The integer Random.Range excludes 4, so sel is 1, 2 or 3, one per strafe branch.
			sel = UnityEngine.Random.Range(1,4);
			newPosition = transform.position;
		}

        combat_enemy_mode TankMode = GetComponent<combat_enemy_mode>();
        if (TankMode.enemyInTank)
        {
            timer += Time.deltaTime;
            if (timer <= 5f)
            {
                LocalAI.SetFire(false);
                // Arms a single shot for the coming fire window.
                coroutineCall = true;
                GetComponent<Animation>().CrossFade("StandingAim", .5f);
            }
            else if (timer <= 5f + GetComponent<Animation>()["StandingFire"].length)
            {
                GetComponent<Animation>().CrossFade("StandingFire", .5f);
                if (coroutineCall && enemy != null)
                {
                    // The rocket gets the enemy's position at launch as a fixed destination. It is
                    // marked as a local AI shot carrying this bot's ID.
                    GameObject BulletInstance = (GameObject)GameObject.Instantiate(grinardo, instantiationPoint.transform.position, instantiationPoint.transform.rotation);

                    explosion2 ref_explosion = BulletInstance.GetComponent<explosion2>();// find rocket exposion script

                    ref_explosion.destination = enemy.transform.position;

                    ref_explosion.local = true;
                    ref_explosion.IsAI = true;
                    ref_explosion.atackerId = GetComponent<AILocal>().ID;
                    // Clearing the flag limits each cycle to one rocket, even though this branch
                    // runs on every frame of the fire clip.
                    coroutineCall = false;
                    LocalAI.SetFire(true, enemy.transform);
                }
            }
            else if (timer < 5f + GetComponent<Animation>()["StandingReloadM4"].length)
            {
                LocalAI.SetFire(false);
                GetComponent<Animation>().CrossFade("StandingReloadM4", .5f);
            }
            else
            {
                LocalAI.SetFire(false);
                Strafing();
            }
        }
        else
        {
            timer = 0;
        }
    }

	/// <summary>
	/// Each branch walks 2 units left, right or back from the anchored position. The nav agent is
	/// stopped and the attack timer restarts once the bot is within 0.3 units of its destination.
	/// </summary>
	private void Strafing ()
	{
        if (sel == 1)
        {
            GetComponent<Animation>().CrossFade("StrafeWalkLeftAim", .5f);
            LocalAI.keyState = Enums.KeyState.WalkStrafeLeft;
            nav.enabled = true;
            // The offset uses the current right axis, but it is added to the position stored when
            // sel was picked.
            nav.destination = newPosition + transform.right * -2f;
            nav.speed = strafe_speed;
            if (Vector3.Distance(transform.position, nav.destination) < .3f)
            {
                nav.speed = 0;
                timer = 0;
            }
        }
        else if (sel == 2)
        {
            GetComponent<Animation>().CrossFade("StrafeWalkRightAim", .5f);
            LocalAI.keyState = Enums.KeyState.WalkStrafeRight;
            nav.enabled = true;
            nav.destination = newPosition + transform.right * 2f;
            nav.speed = strafe_speed;
            if (Vector3.Distance(transform.position, nav.destination) < .3f)
            {
                Debug.Log("allIsWell");
                nav.speed = 0;
                timer = 0;
            }
        }
        else if (sel == 3)
        {
            GetComponent<Animation>().CrossFade("WalkBackwardsAim", .5f);
            LocalAI.keyState = Enums.KeyState.WalkBack;
            nav.enabled = true;
            nav.destination = newPosition + transform.forward * -2f;
            nav.speed = strafe_speed;
            if (Vector3.Distance(transform.position, nav.destination) < .3f)
            {
                nav.speed = 0;
                timer = 0;
            }
        }
	}
}
