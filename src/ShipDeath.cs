using UnityEngine;

// Sinks a destroyed boat: its receiver enables this at death; the boat goes down sinkSpeed units a second, heeling
// over, and is removed after sinkTime seconds.
[System.Serializable]
public class ShipDeath : MonoBehaviour
{
	public float sinkSpeed = 1f;
	public float heelSpeed = 10f;
	public float sinkTime = 5f;

	public virtual void Update()
	{
		transform.position += Vector3.down * sinkSpeed * Time.deltaTime;
		transform.Rotate(0, 0, heelSpeed * Time.deltaTime);
		sinkTime -= Time.deltaTime;
		if (sinkTime <= 0)
			Destroy(gameObject);
	}
}
