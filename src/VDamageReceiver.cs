/*
 * Handles incoming damage for an object that carries VHorseAnimator and VHorseWalk components.
 * Start fills hitPoints from maxhitpoint, caches both components and finds the player object by
 * name. ApplyDamage scales incoming damage and marks heavy hits as head hits. While hitPoints is
 * positive, it flags the hit on both cached components.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
[Serializable]
public class VDamageReceiver : MonoBehaviour
{
	public int hitPoints;

	public float detonationDelay = 3f;

	public Transform explosion;

	public float maxhitpoint = 300f;

	public bool iss;

	public Vector3 playerDir;

	public Transform player;

	[NonSerialized]
	public static bool isalive = true;

	[NonSerialized]
	public static bool dead = true;

	public bool alive = true;

	[NonSerialized]
	public static bool stat;

	[NonSerialized]
	public static int length = 1;

	public Transform headt;

	public bool ekvariable;

	private bool checkk = true;

	public bool show;

	[NonSerialized]
	public static int deathcount;

	[NonSerialized]
	public static bool deaddestroy;

	public bool head;

	public AudioSource hitsource;

	public AudioClip[] hitsounds;

	public AudioClip[] deathsounds;

	public GameObject redbar;

	public GameObject greenbar;

	public GameObject blackbar;

	public bool isEnemyHeli;

	private VHorseAnimator vHorseAnimator;

	private VHorseWalk vHorseWalk;

	public virtual void Start()
	{
		hitPoints = (int)maxhitpoint;
		vHorseAnimator = (VHorseAnimator)GetComponent(typeof(VHorseAnimator));
		vHorseWalk = (VHorseWalk)GetComponent(typeof(VHorseWalk));
		head = false;
		player = UnityEngine.GameObject.Find("hide idle2").transform;
		ekvariable = false;
		show = false;
		if (SceneLoader.isLowerDevice)
		{
			// headt is looked up here only when SceneLoader.isLowerDevice is set; Update reads it
			// whenever iss is true and isEnemyHeli is false.
			headt = player.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Neck/Bip01 Head").transform;
		}
	}

	public virtual void Update()
	{
		if (iss && !isEnemyHeli)
		{
			SphereCollider sphereCollider = headt.GetComponent(typeof(SphereCollider)) as SphereCollider;
			// The head collider's radius is forced to zero on every frame while that condition
			// holds.
			sphereCollider.radius = 0f;
		}
	}

	public virtual void ApplyDamage(damagePar myDam)
	{
		// Example: a damage of 250 becomes 525 after the 2.1 factor, which exceeds 500 and marks a
		// head hit.
		ApplyDamage(myDam.damage * 2.1f, myDam.dir, (int)myDam.factor);
	}

	public virtual void getHealth(float damage)
	{
	}

	public virtual void setlength(int i)
	{
		// length is static, so this value is shared by every instance.
		length = i;
	}

	public virtual void setHitPoints(float dam)
	{
		// Restores hitPoints to the full maxhitpoint value.
		hitPoints = (int)maxhitpoint;
	}

	public virtual void ApplyDamage(float damage, Vector3 dir, int factor)
	{
		if (damage > 500)
		{
			head = true;
		}
		if (hitPoints > 0)
		{
			vHorseAnimator.hit = true;
			vHorseWalk.hitHorse = true;
		}
	}

	public virtual void OnGUI()
	{
	}

	public virtual void Main()
	{
	}
}
