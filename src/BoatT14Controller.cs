using UnityEngine;

// The enemy boat: it sails forward at speed until its receiver raises boatDestroyed. The receivers also raise
// hit_soldier and onDamage when the boat or its guards are hit, and hit_boat for the hull, for the boat's guards to read.
[System.Serializable]
public class BoatT14Controller : MonoBehaviour
{
	public float speed = 2f;
	public bool hit_soldier;
	public bool hit_boat;
	public bool onDamage;
	public bool boatDestroyed;

	public virtual void Update()
	{
		if (!boatDestroyed)
			transform.position += transform.forward * speed * Time.deltaTime;
	}
}
