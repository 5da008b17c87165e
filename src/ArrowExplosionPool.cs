using UnityEngine;
using System.Collections.Generic;

// The blasts of the enemies' arrows on the ground: the arrow scripts place one where they hit,
// play its particles and sound, and switch it off again a second later. When all are in use,
// the arrow plays no blast.
public class ArrowExplosionPool : MonoBehaviour
{
	public GameObject pooledObject;
	public int pooledAmount = 5;
	public AudioSource exploSoundSource;
	public ParticleSystem[] particles;

	private List<GameObject> pooledObjects = new List<GameObject>();

	void Awake ()
	{
		for (int i = 0; i < pooledAmount; i++)
		{
			GameObject obj = Instantiate(pooledObject) as GameObject;
			obj.SetActive(false);
			obj.transform.parent = transform;
			pooledObjects.Add(obj);
		}
	}

	public GameObject GetPooledObject ()
	{
		foreach (GameObject obj in pooledObjects)
		{
			if (!obj.activeInHierarchy)
				return obj;
		}
		return null;
	}
}
