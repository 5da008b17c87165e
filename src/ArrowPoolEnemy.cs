using UnityEngine;
using System.Collections.Generic;

// The enemies' arrows, made once and handed out again: the gun configs take one per shot and the
// arrow puts itself away when it lands. When every arrow is out, one more is made, since the
// callers use what they get without a null check.
public class ArrowPoolEnemy : MonoBehaviour
{
	public GameObject pooledObject;
	public int pooledAmount = 20;

	private List<GameObject> pooledObjects = new List<GameObject>();

	void Awake ()
	{
		for (int i = 0; i < pooledAmount; i++)
			AddPooledObject();
	}

	GameObject AddPooledObject ()
	{
		GameObject obj = Instantiate(pooledObject) as GameObject;
		obj.SetActive(false);
		obj.transform.parent = transform;
		pooledObjects.Add(obj);
		return obj;
	}

	public GameObject GetPooledObject ()
	{
		foreach (GameObject obj in pooledObjects)
		{
			if (!obj.activeInHierarchy)
				return obj;
		}
		return AddPooledObject();
	}
}
