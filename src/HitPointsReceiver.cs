using System;
using UnityEngine;

// What the enemy damage receivers share: hit points that hits take down; at zero the enemy dies
// once (alive turns false), thrown the way the hit went, and is removed deathTime seconds later.
[Serializable]
public class HitPointsReceiver : MonoBehaviour
{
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
