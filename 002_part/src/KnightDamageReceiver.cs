using System;
using UnityEngine;

// A mounted knight's hit points: arrows take them down; at zero the knight dies once (alive turns
// false), thrown the way the hit went, and is removed deathTime seconds later. aimchangescript marks with ekvariable and
// stat that the player aims at a knight; SpearExplosion raises fireBack, the knights' cue to shoot back.
[Serializable]
public class KnightDamageReceiver : MonoBehaviour
{
	[NonSerialized]
	public static bool fireBack;

	[NonSerialized]
	public static bool stat;

	public bool ekvariable;
	public float deathTime = 3f;
	public bool alive = true;
	public int hitPoints = 100;

	public virtual void ApplyDamage(damagePar myDam)
	{
		ApplyDamage(myDam.damage, myDam.dir, (int)myDam.factor);
	}

	public virtual void ApplyDamage(float damage, Vector3 dir, int factor)
	{
		if (hitPoints > 0)
			hitPoints = (int)(hitPoints - damage);
		if (hitPoints <= 0 && alive)
		{
			alive = false;
			Rigidbody body = GetComponent<Rigidbody>();
			if (body != null)
				body.velocity = dir * factor;
			Destroy(gameObject, deathTime);
		}
	}
}
