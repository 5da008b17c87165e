using UnityEngine;

// The elephant's ballista shooting at the player every fireRate seconds while enabled; its receiver disables it when
// the elephant dies.
[System.Serializable]
public class BallistaFiring : MonoBehaviour
{
	public GameObject bolt;
	public Transform launchPoint;
	public float fireRate = 5f;
	private float nextFire;

	public virtual void Start()
	{
		nextFire = Time.time + fireRate;
	}

	public virtual void Update()
	{
		if (Time.time < nextFire || bolt == null || Camera.main == null)
			return;
		nextFire = Time.time + fireRate;
		Transform from = launchPoint != null ? launchPoint : transform;
		var shot = (GameObject)Instantiate(bolt, from.position, Quaternion.LookRotation(Camera.main.transform.position - from.position));
		shot.SetActive(true);
	}
}
