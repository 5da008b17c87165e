using UnityEngine;
using System.Collections.Generic;

// The blood splashes of arrows that hit a body: the arrow scripts place one at the hit, emit from
// this pool's particle emitter and switch the splash off a second later. A splash still showing
// is taken again when all are in use, since the callers use what they get without a null check.
public class BloodEffectPool : MonoBehaviour
{
	public GameObject pooledObject;
	public int pooledAmount = 5;

	private List<GameObject> pooledObjects = new List<GameObject>();
	private int next;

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
		next = (next + 1) % pooledObjects.Count;
		return pooledObjects[next];
	}
}
