using System;
using UnityEngine;

// A soldier19's hit points: arrows take them down; at zero it dies once (alive turns false, and a spear in it then
// drops), thrown the way the hit went, and is removed deathTime seconds later.
[Serializable]
public class DamageReceiverSoldier : MonoBehaviour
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
