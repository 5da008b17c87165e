using UnityEngine;

// An enemy falling into the water (a trigger tagged "water") makes one splash where it went in.
[System.Serializable]
public class WaterSplashOnEnemyFalling : MonoBehaviour
{
	public GameObject watersplash;
	private bool splashed;

	public virtual void OnTriggerEnter(Collider other)
	{
		if (splashed || watersplash == null || !other.tag.Equals("water"))
			return;
		splashed = true;
		var splash = (GameObject)Instantiate(watersplash, transform.position, Quaternion.identity);
		splash.SetActive(true);
	}
}
