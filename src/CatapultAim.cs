/*
 * Casts a ray every frame along this object's forward axis, filtered by layerMask, and stores the
 * hit point in enemyposition while raising the static ekaurtexture flag. The collider's tag, name
 * or root name selects a target kind: horse cart, ballista, boat or infantry soldier. For the kind
 * that matched, it sets ekvariable on the matching damage receivers and raises that receiver
 * class's static stat flag. For each kind that did not match, frame time is added to the single
 * shared time_delay, and the kind's stat flag is cleared once time_delay exceeds value.
 */
using System;
using UnityEngine;

[Serializable]
public class CatapultAim : MonoBehaviour
{
	public Vector3 enemyposition;

	[NonSerialized]
	public static bool ekaurtexture;

	public LayerMask layerMask;

	private float ranges;

	public Component[] elephantCart;

	public Component[] horseCart;

	public Component[] boat;

	public float time_delay;

	public float value;

	public RaycastHit hit;

	public CatapultAim()
	{
		// ranges is set to 800 here, while the raycast in Update uses an unlimited distance.
		ranges = 800f;
		// value is the threshold in seconds that time_delay must pass before a missed kind's stat
		// flag is cleared.
		value = 1f;
	}

	static CatapultAim()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (Physics.Raycast(transform.position, transform.forward, out hit, float.PositiveInfinity, layerMask))
		{
			enemyposition = hit.point;
			ekaurtexture = true;
			if (hit.collider.gameObject.tag == "cart")
			{
				// Every DamageReceiverHorseCart under the hit rigidbody is flagged, not only the
				// one on the struck collider.
				horseCart = hit.rigidbody.GetComponentsInChildren(typeof(DamageReceiverHorseCart));
				int index = 0;
				Component[] array = horseCart;
				int length = array.Length;
				DamageReceiverHorseCart item;
while (index < length)
				{
					item = (DamageReceiverHorseCart)array[index];
					index++;
					item.ekvariable = true;
				}
				DamageReceiverHorseCart.stat = true;
				time_delay = 0f;
			}
			else
			{
				// Only the cart checks reset time_delay to zero. The misses below add to the same
				// timer in the same frame, so a frame that misses all four kinds adds deltaTime
				// four times.
				time_delay += Time.deltaTime;
				if (time_delay > value)
				{
					DamageReceiverHorseCart.stat = false;
					time_delay = 0f;
				}
			}
			if (hit.collider.gameObject.name == "Ballista")
			{
				((DamageReceiverBallista)hit.collider.GetComponent(typeof(DamageReceiverBallista))).ekvariable = true;
				DamageReceiverBallista.stat = true;
			}
			else
			{
				time_delay += Time.deltaTime;
				if (time_delay > value)
				{
					DamageReceiverBallista.stat = false;
				}
			}
			if (hit.collider.transform.root.name == "Boat")
			{
				boat = hit.rigidbody.GetComponentsInChildren(typeof(DamageReceiverBoat));
				int index2 = 0;
				Component[] array2 = boat;
				int length2 = array2.Length;
				DamageReceiverBoat item2;
while (index2 < length2)
				{
					item2 = (DamageReceiverBoat)array2[index2];
					index2++;
					item2.ekvariable = true;
				}
				DamageReceiverBoat.stat = true;
			}
			else
			{
				time_delay += Time.deltaTime;
				if (time_delay > value)
				{
					DamageReceiverBoat.stat = false;
				}
			}
			if (hit.collider.transform.root.name == "InfantrySoldier")
			{
				((SoldierDamageController)((Component)hit.collider.transform.root).GetComponent(typeof(SoldierDamageController))).ekvariable = true;
				SoldierDamageController.stat = true;
			}
			else
			{
				time_delay += Time.deltaTime;
				if (time_delay > value)
				{
					SoldierDamageController.stat = false;
				}
			}
		}
		else
		{
			// Without a hit, enemyposition is forward scaled to 100 units, with no
			// transform.position added.
			enemyposition = transform.forward * 100f;
			ekaurtexture = false;
		}
	}

	public virtual void Main()
	{
	}
}
