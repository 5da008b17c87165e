/*
 * Drives an AI machine gun that fires at whatever the bot currently sees. Update reads the target
 * from script_check_waypoint, lowers damage with distance, and calls Fire while combat_enemy_mode
 * reports firing. Fire enforces the fire rate and the horse's idle state and uses up the 20-round
 * clip, which refills at once when empty. fireArrow applies a hit result: it sends a damage
 * hashtable to the collider's DamageReceiver_Refactor and to any HitSoldier receiver.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MachineGun_Refactor : MonoBehaviour
{
	public float bullets_fired;
	public float bullets_left;
	private Animator anim;
	public GameObject m4;
	public bool fireNow;
	public MultiHorse mHorse;
	public AudioSource hitSound;
	public Vector3 startPos;
	public Vector3 finalPos;
	float damage1;
	float shotSpread;
	float maxshotspread;
	float minshotspread;

	private float nextFireTime;
	private float fireRate = 0.2f;
	private float damage = 5.0f;
	private int bulletsPerClip = 20;

	AnimatorStateInfo currentBaseState;
	private int m_LastFrameShot = -1;
	private int h_fire = Animator.StringToHash("fire");
	private float halfshotspread = 0.2f;	
	float gunclampfactor = 1f;
	GameObject enemy;
	Quaternion rot;
	LayerMask mask;
	GameObject muzzle;
	float width;

	float height;
	Vector3 lent;
	Vector3 nor;
	public bool reloading;
	public Vector3 rangee;
	Vector3 pos;
	public Texture2D dot;

	float valuesForIncrement;

	public static bool dead;

	private float timer;
	[HideInInspector]
	private Vector3 directionfromC;
	private float scaleFac;

	private static int showState = Animator.StringToHash("Base Layer.ShowArrow");
	private static int idleState = Animator.StringToHash("Base Layer.Idle");
	private static int walkFState = Animator.StringToHash("Base Layer.WalkForward");
	private float halfshotspread1;
	public ParticleEmitter BulletTrace;
	AILocal localAI;
	bool higherEnd;
	float gunpartilceTimer;
	float traceDistance;
	public bool fire;

	void Start()
	{
        
        localAI = gameObject.GetComponent<AILocal>();
		bullets_fired = 0;
		anim = GetComponent<Animator>();
		bullets_left = bulletsPerClip;
		minshotspread = shotSpread;
		mask = 15872;
		width = Screen.width / 10;
		height = Screen.height / 10;

		fireRate = 0.2f;
		bulletsPerClip = 20;
		shotSpread = 0.1f;
		// These values overwrite the field initialisers. damage1 keeps the 4.0 base that Update
		// scales down from.
		damage = 4.0f;		
		gunclampfactor = 1f;
		
		damage1 = damage;
	}

	void OnEnable()
	{
		reloading = false;
		bullets_left = bulletsPerClip;
	}

	void Update()
	{
		currentBaseState = anim.GetCurrentAnimatorStateInfo(0);
		AnimatorStateInfo info = anim.GetNextAnimatorStateInfo(1);

		script_check_waypoint ai_object = GetComponent<script_check_waypoint>();
		enemy = ai_object.vision_prsn_rcvd_go;
		combat_enemy_mode tank = GetComponent<combat_enemy_mode>();

	    if (enemy == null)
	    {
	        return;
	    }

	    lent = enemy.transform.position + new Vector3(0f, 1f, 0f) - transform.position;

	    float distance = lent.magnitude;

		// Damage falls linearly to zero at 200 units. At 100 units it is 4 - 100*4/200 = 2, and
		// past 200 units it goes negative.
		damage = damage1 - ((distance) * damage1 / 200);

		float k = distance * halfshotspread * 0.1f;
		k = Mathf.Clamp(k,0f,gunclampfactor);

		rangee = enemy.transform.position;

		lent = rangee - transform.position;
		nor = lent.normalized;

       
        if (tank.fire)
        {
            Fire();
        }
        else
        {
            localAI.SetFire(false);
        }
	}

	void Fire()
	{
		if( bullets_left==0 )
		{
	        localAI.SetFire(false);
		    return;
		}

		// After a pause longer than one fire interval, the schedule is moved to just before now.
		// The next shot then fires immediately instead of firing a catch-up burst.
		if ( Time.time - fireRate > nextFireTime)
		{
			nextFireTime = Time.time - Time.deltaTime;
	        localAI.SetFire(false);
		}

		// Shots only go off while the horse's animator is in its idle state. Each shot pushes the
		// schedule 0.2 s ahead, which gives at most five shots a second.
		if (nextFireTime < Time.time && mHorse.currentBaseState.nameHash == mHorse.idleState)
		{
		    if (usePhoton.instance.GameInstance == null)
            {
                return;
            }
            StartCoroutine(muzzle_flash());
		    mHorse.fire = true;
            Debug.Log("fire");
            FireOneShot();
			nextFireTime += fireRate;
		}
		else
		{
            if (usePhoton.instance.GameInstance == null)
            {
                return;
            }
            localAI.SetFire(false);
        }
	}

	IEnumerator muzzle_flash()
	{
        fire = true;
        yield return new WaitForSeconds(0.05f);
        fire = false;
}

/// <summary>
/// Only layer 8 and 9 colliders take damage. The hash always marks the attacker as AI ("A") and
/// carries "O" true.
/// </summary>
public void fireArrow(RaycastHit hit)
    {
        localAI.SetFire(true);
        Debug.Log("i am firing a object");

        if (hit.collider.gameObject.layer == 9 || hit.collider.gameObject.layer == 8)
        {
            ExitGames.Client.Photon.Hashtable hash = new ExitGames.Client.Photon.Hashtable();
            hash.Add("D", damage);
            hash.Add("KillerID", gameObject.GetComponent<AILocal>().ID);

            if (hit.collider.gameObject.layer == 9)
            {
                // The integer Random.Range excludes its upper bound, so one of the prefabs
                // Blood_Splatter1 to Blood_Splatter4 is chosen.
                int randomBloodSplatter = UnityEngine.Random.Range(1, 5);

                // The splatter is placed 0.05 units into the surface and rotated so its up axis
                // follows the surface normal.
                Vector3 position = hit.point + (hit.normal * -0.05f);

                GameObject prefab = Resources.Load("Blood_Splatter" + randomBloodSplatter) as GameObject;
                GameObject splatter = Instantiate(prefab, position, Quaternion.FromToRotation(Vector3.up, hit.normal)) as GameObject;
            }

            if (!hitSound.isPlaying)
                hitSound.Play();

            hash.Add("A", true);
            hash.Add("O", true);
            if (hit.collider.transform.GetComponent<DamageReceiver_Refactor>())
            {
                hit.collider.transform.GetComponent<DamageReceiver_Refactor>().ApplyDamage(hash);
            }
            // SendMessage runs alongside the direct ApplyDamage call, so a target with both
            // receivers handles the hit twice.
            hit.collider.gameObject.SendMessage("HitSoldier", hash, SendMessageOptions.DontRequireReceiver);
        }

    }

    void FireOneShot()
	{
	    RaycastHit hitz;
        if (Physics.Linecast(transform.position, rangee + nor, out hitz))
	    {
        }
		bullets_left--;
		bullets_fired++;
		m_LastFrameShot = Time.frameCount;
		
		// The clip refills in the same shot that empties it, so reloading is true only briefly
		// inside this call.
		if( bullets_left == 0 )
		{
			reloading = true;
			Reload();
		}
	}
	
	void Reload()
	{
		bullets_left = bulletsPerClip;
		reloading = false;
	}
	
	/// <summary>
	/// Offsets the point by a random amount within radius a, in the plane of the gun's right and
	/// forward axes.
	/// </summary>
	Vector3 SprayDirection(Vector3 posit,float a)
	{
		Vector2 ran = UnityEngine.Random.insideUnitCircle * a;
		posit += transform.right * ran.x;
		posit += transform.forward * ran.y;
		return posit;
	}
}
