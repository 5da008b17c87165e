/*
 * Holds hit points for an elephant and computes blast damage that falls off with distance.
 * doDamage and directHit are static and shared by every instance. The first instance whose Update
 * sees doDamage clears it, so later instances that frame skip the calculation. Update only stores
 * the result in the damage field. Hit points change only through the ApplyDamage overloads.
 */
using System;
using UnityEngine;

[Serializable]
public class DamageReceiverElephant : MonoBehaviour
{
	public int hitPoints = 100;

	public float maxhitpoint = 50f;

	public Transform player;

	public bool alive = true;

	[NonSerialized]
	public static bool isalive = true;

	[NonSerialized]
	public static int length = 1;

	[NonSerialized]
	public static bool stat;

	public bool ekvariable;

	public bool show;

	public Transform healthbar;

	public GameObject redbar;

	public GameObject greenbar;

	public GameObject blackbar;

	public ElephantAnimation elephantAnim;

	public float explodeDamage;

	public float damage;

	[NonSerialized]
	public static bool doDamage;

	[NonSerialized]
	public static bool directHit;

	public float distance;

	private float range;

	public explosion explos;

	public Texture2D health_green;

	public Texture2D health_black;

	public virtual void Start()
	{
		doDamage = false;
		directHit = false;
		// maxhitpoint copies the inspector hitPoints, 100 by default.
		maxhitpoint = hitPoints;
		if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Catapult)
		{
			explodeDamage = CatapultLauncher.damage;
			// With range 6, damage reaches zero at 6 units. A distance of 3.5 with explodeDamage
			// 50 gives (6-3.5)/5*50 = 25. With any weapon other than the catapult, range stays 0.
			range = 6f;
		}
		elephantAnim = UnityEngine.Object.FindObjectOfType(typeof(ElephantAnimation)) as ElephantAnimation;
		player = GameObject.Find("hide idle2").transform;
		ekvariable = false;
		show = false;
	}

	public virtual void Update()
	{
		if (doDamage)
		{
			distance = Vector3.Distance(explosion.pos, transform.position);
			damage = ((!(distance > 1f)) ? explodeDamage : ((range - distance) / (range - 1f) * explodeDamage));
			// Negative results beyond range are clamped to 0.
			damage = ((!(damage >= 0f)) ? 0f : damage);
			doDamage = false;
		}
	}

	public virtual void ApplyDamage(damagePar myDam)
	{
		ApplyDamage(myDam.damage, myDam.dir, (int)myDam.factor);
	}

	/// <summary>
	/// Subtracts damage1; hit points can go below zero.
	/// </summary>
	public virtual void ApplyDamage(float damage1, Vector3 dir, int factor)
	{
		if (hitPoints > 0)
		{
			hitPoints = (int)(((float)hitPoints - damage1));
		}
	}

	public virtual void Main()
	{
	}
}
