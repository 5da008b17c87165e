using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Moves its own transform in a straight line toward the target at a constant speed.
/// </summary>
public class ProjectileStraight : MonoBehaviour {

	public Transform arrowPrefab;// Attack projectile
	public float speed;// Movement speed
	public float distance;// How far to travel
	public float startHeightOffset;// Adjustable start height offset
	public float endHeightOffset;// Adjustable end height offset
	private float destroyTime;
	protected Transform startPosition;// For viewing in inspector
	public Vector3 targetPosition; // For viewing in inspector
	protected Transform arrowInstance;
	protected Vector3 targetAdjusted;
	protected Vector3 targetLastPosition;

	private bool isFired;

	public float Speed {
		get { return speed; }
		set { speed = value; }
	}

	public float StartHeightOffset {
		get { return startHeightOffset; }
		set { startHeightOffset = value; }
	}

	public float EndHeightOffset {
		get { return endHeightOffset; }
		set { endHeightOffset = value; }
	}

	public float DestroyTime {
		get { return destroyTime; }
		set { destroyTime = value; }
	}
	/// <summary>
	///  Used by projectile controller for non instantiating projectiles
	/// </summary>
	/// <param name="_start">Start.</param>
	/// <param name="_end">End.</param>
	public void SetMembers(Transform _start, Vector3 _end)
	{

		arrowInstance = transform;

		startPosition    = _start;
		targetPosition	 = _end;

		targetLastPosition = _end;
		// The start is raised by StartHeightOffset before the distance is measured, so the offset
		// changes the reported travel time.
		arrowInstance.position = startPosition.position + (Vector3.up * StartHeightOffset);
		distance = Vector3.Distance(arrowInstance.position, targetLastPosition);
	}

	/// <summary>
	/// Sets the visible in main view. ProjectileShooter gets its projectiles from Queue or pool. Set properties based the class
	/// that control him.
	/// </summary>
	public virtual void SetVisible()
	{
		// The start transform, or one of its children, must carry a ProjectileShooter, or this
		// throws.
		startPosition.GetComponentInChildren<ProjectileShooter>().ArrowRendererToggle(arrowInstance, true);
	}

	public virtual void SetRotation()
	{
		//Rotate the projectile towards the target position.
		arrowInstance.transform.LookAt(targetPosition);

		SetVisible ();
	}

	/// <summary>
	/// The actual fireing of the arrow
	/// </summary>
	/// <returns></returns>
	public float FireProjectile(Transform _start, Vector3 _end)
	{
		SetMembers(_start, _end);
		SetRotation();
		isFired = true;

		// If speed is zero, this gives infinity or NaN, and the hit event would then never fire.
		return distance / speed;
	}

	private void Update()
	{
		Debug.Log ("i m attched to ******"+gameObject);
		if(isFired)
		{
			// The target is read again every frame, so changes to targetPosition or
			// EndHeightOffset during flight take effect at once.
			targetAdjusted = targetPosition + (Vector3.up * EndHeightOffset);

			targetLastPosition = targetAdjusted;

			if(arrowInstance !=null){ 

				// MoveTowards never overshoots, so the projectile stops exactly at the adjusted
				// target.
				arrowInstance.position = Vector3.MoveTowards(arrowInstance.position, targetAdjusted, Speed * Time.deltaTime);
			}

		}
	}
}
