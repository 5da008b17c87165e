/*
 * Flies the object straight along its forward axis at speed units per second and removes it
 * through Spawner.Destroy once lifeTime seconds have passed or dist, its remaining range, falls
 * below zero.
 */
using UnityEngine;

[System.Serializable]
public class SimpleBullet : MonoBehaviour {
	public float speed;
	public float lifeTime;
	public float dist;
	private float spawnTime;
	private Transform tr;
	public SimpleBullet() {
		speed = 10;
		lifeTime = 0.5F;
		dist = 10000;
	}
	public virtual void OnEnable() {
		tr = transform;
		// Taken in OnEnable, so a re-enabled object restarts its lifetime.
		spawnTime = Time.time;
	}
	public virtual void Update() {
		tr.position = tr.position + tr.forward * speed * Time.deltaTime;
		dist -= speed * Time.deltaTime;
		if (Time.time > spawnTime + lifeTime || (dist >= 0) == false) {
			Spawner.Destroy(gameObject);
		}
	}
}
