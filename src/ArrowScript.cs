using System;
using UnityEngine;

// The player's arrow: flies from where BowFireScript put it toward finalPos, falling by arrowGravity, and casts each
// frame's step as a ray. On the first hit it stops at the surface (sticking to a rigidbody it struck), keeps the hit and
// itself in the statics that BowFireScript scores from, raises the fire flags and disables itself; DestroyArrow hides
// it later and enables it again for the pool.
[Serializable]
public class ArrowScript : MonoBehaviour
{
	[NonSerialized]
	public static bool machinefire;

	[NonSerialized]
	public static bool machineFire;

	[NonSerialized]
	public static RaycastHit hit;

	[NonSerialized]
	public static Transform arrowTransform;

	public LayerMask layerMask = -1;

	public Vector3 finalPos;

	public float speed;

	public float arrowGravity;

	private Vector3 velocity;

	private Vector3 newPos;

	private Vector3 oldPos;

	public virtual void Initialize()
	{
		newPos = transform.position;
		oldPos = newPos;
		// An x of exactly 0 counts as no target, as for the spear: the arrow flies along its forward axis.
		Vector3 direction = finalPos.x == 0 ? transform.forward : (finalPos - newPos).normalized;
		velocity = speed * direction;
	}

	public virtual void Update()
	{
		newPos += velocity * Time.deltaTime;
		Vector3 step = newPos - oldPos;
		float length = step.magnitude;
		if (length > 0 && Physics.Raycast(oldPos, step / length, out hit, length, (int)layerMask))
		{
			newPos = hit.point;
			if (hit.rigidbody)
				transform.parent = hit.transform;
			arrowTransform = transform;
			machineFire = true;
			machinefire = true;
			enabled = false;
		}
		else if (length > 0)
		{
			transform.rotation = Quaternion.LookRotation(step);
		}
		oldPos = newPos;
		transform.position = newPos;
		velocity.y -= arrowGravity * Time.deltaTime;
	}
}
