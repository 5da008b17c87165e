/*
 * Moves one spear in flight and pins it to what it hits. Initialize resets the flight state and
 * sets the velocity. Each Update then advances the spear and raycasts the segment it just crossed
 * against layerMask. On a hit with a rigidbody, it parents the spear to a new anchor at the hit
 * point. While stuck, Update releases and deactivates the spear once the struck target, recognised
 * by its root name, is no longer alive.
 */
using System;
using UnityEngine;

[Serializable]
public class SpearThrowScript : MonoBehaviour
{
	[NonSerialized]
	public static bool machinefire;

	[NonSerialized]
	public static bool machineFire;

	public LayerMask layerMask;

	public AudioClip soundHit;

	public Trigger trigger;

	private Vector3 velocity = Vector3.zero;

	private Vector3 newPos = Vector3.zero;

	private Vector3 oldPos = Vector3.zero;

	public bool hasHit;

	private Vector3 direction;

	public Vector3 finalPos;

	/// <summary>
	/// Shared by every spear; each raycast in Update overwrites it.
	/// </summary>
	[NonSerialized]
	public static RaycastHit hit;

	private RaycastHit stuckHit;

	public float speed;

	public GameObject hitPoint;

	public Transform arrowRotation;

	public float forceToApply;

	public float arrowGravity;

	public GameObject partSys;

	private GameObject follow;

	private bool temp;

	public float TimeT;

	public virtual void Initialize()
	{
		hasHit = false;
		newPos = transform.position;
		oldPos = newPos;
		partSys.SetActive(true);
		temp = true;
		machinefire = false;
		machineFire = false;
		// When finalPos.x is exactly zero the spear flies along its own forward axis; otherwise
		// direction is the unit vector from the start toward finalPos.
		if (finalPos.x == 0)
		{
			direction = transform.forward;
		}
		else
		{
			direction = (finalPos - newPos) / (finalPos - newPos).magnitude;
		}
		velocity = speed * direction;
		UnityEngine.Debug.Log("dir:: " + transform.forward);
		gameObject.SetActive(true);
	}

	public virtual void Update()
	{
		if (hasHit)
		{
			// stuckHit holds this spear's own hit, captured when it stuck.
			if (stuckHit.collider.transform.root.name.Contains("realenemy"))
			{
				if (!((DamageReceiver)stuckHit.transform.root.GetComponent(typeof(DamageReceiver))).alive || ((enemy_ai_timimg)stuckHit.transform.root.GetComponent(typeof(enemy_ai_timimg))).move)
				{
					gameObject.transform.parent = null;
					gameObject.SetActive(false);
				}
			}
			else if (stuckHit.collider.transform.root.name.Contains("MK_Horse"))
			{
				if (!((KnightDamageReceiver)stuckHit.transform.root.GetComponent(typeof(KnightDamageReceiver))).alive)
				{
					gameObject.transform.parent = null;
					gameObject.SetActive(false);
				}
			}
			else if (stuckHit.collider.transform.root.name.Contains("soldier19") && !((DamageReceiverSoldier)stuckHit.transform.root.GetComponent(typeof(DamageReceiverSoldier))).alive)
			{
				gameObject.transform.parent = null;
				gameObject.SetActive(false);
			}
			partSys.SetActive(false);
		}
		else
		{
			// Example: at speed 100 and a 0.02 s frame the spear advances 2 units, and the raycast
			// below checks that whole 2-unit segment, so a collider lying between the two frame
			// positions is still found.
			newPos += velocity * Time.deltaTime;
			Vector3 step = newPos - oldPos;
			float length = step.magnitude;
			step /= length;
			if (length > 0)
			{
				if (Physics.Raycast(oldPos, step, out hit, length, (int)layerMask))
				{
					newPos = hit.point;
					TimeT += Time.deltaTime;
					if ((bool)hit.collider)
					{
						// temp lets the static fire flags be raised only on the first hit after
						// Initialize.
						if (temp)
						{
							machineFire = true;
							machinefire = true;
							temp = false;
						}
						trigger.activated = true;
						GetComponent<AudioSource>().PlayOneShot(soundHit, 0.3f);
						if ((bool)hit.rigidbody)
						{
							this.hitPoint = (GameObject)UnityEngine.Object.Instantiate(new GameObject(), hit.point, transform.root.rotation);
							hitPoint.transform.parent = hit.transform;
							GetComponent<Collider>().isTrigger = true;
							stuckHit = hit;
							hasHit = true;
							UnityEngine.Debug.Log("TIMER:" + TimeT);
							// Parenting to the anchor makes the spear follow the struck body as it
							// moves.
							gameObject.transform.parent = hitPoint.gameObject.transform;
						}
						else
						{
							// Without a rigidbody the component is disabled, so Update stops and
							// the spear stays at the hit point.
							enabled = false;
						}
					}
				}
			}
			oldPos = transform.position;
			transform.position = newPos;
			// Gravity bends only the velocity; the rotation set below keeps the direction chosen
			// in Initialize.
			velocity.y -= arrowGravity * Time.deltaTime;
			arrowRotation.transform.rotation = Quaternion.LookRotation(direction);
		}
	}

	public virtual void OnCollisionEnter(UnityEngine.Collision coll)
	{
		GetComponent<AudioSource>().PlayOneShot(soundHit, 0.3f);
	}

	public virtual void Main()
	{
	}
}
