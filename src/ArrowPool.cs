using System.Collections.Generic;
using UnityEngine;

// The player's arrows (or spears), made once and handed out again: GetPooledObject gives an inactive one, or a new
// one when all are in flight or kept by the enemies they hit, since the callers use what they get without a check.
[System.Serializable]
public class ArrowPool : MonoBehaviour
{
	public GameObject pooledObject;
	public int pooledAmount = 20;
	private List<GameObject> pooled = new List<GameObject>();

	public virtual void Awake()
	{
		for (int i = 0; i < pooledAmount; i++)
			AddPooledObject();
	}

	GameObject AddPooledObject()
	{
		var go = (GameObject)Instantiate(pooledObject);
		go.SetActive(false);
		pooled.Add(go);
		return go;
	}

	public virtual GameObject GetPooledObject()
	{
		foreach (var go in pooled)
		{
			if (go != null && !go.activeInHierarchy)
				return go;
		}
		return AddPooledObject();
	}
}
