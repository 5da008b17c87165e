using UnityEngine;

// The enemy boat: it sails forward at speed until boatDestroyed. Its receivers raise hit_soldier and onDamage when
// the boat or its guards are hit (hit_boat for the hull); the boat halts for haltTime after such a hit.
[System.Serializable]
public class BoatT14Controller : MonoBehaviour
{
	public float speed = 2f;
	public float haltTime = 1f;
	public bool hit_soldier;
	public bool hit_boat;
	public bool onDamage;
	public bool boatDestroyed;
	private float haltUntil;

	public virtual void Update()
	{
		if (hit_soldier || hit_boat || onDamage)
		{
			hit_soldier = false;
			hit_boat = false;
			onDamage = false;
			haltUntil = Time.time + haltTime;
		}
		if (boatDestroyed || Time.time < haltUntil)
			return;
		transform.position += transform.forward * speed * Time.deltaTime;
	}
}
