using UnityEngine;

// The flight of a mortar or catapult ball: from its launch velocity it falls under gravity each
// fixed step until MortarFire, having seen the hit, sets breakwhile.
public class ProjectileParabolic : MonoBehaviour
{
	public Vector3 velocity;
	public bool breakwhile;

	void FixedUpdate ()
	{
		if (breakwhile)
			return;
		velocity += Physics.gravity * Time.fixedDeltaTime;
		transform.position += velocity * Time.fixedDeltaTime;
	}
}
