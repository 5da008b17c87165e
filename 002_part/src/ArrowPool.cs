using System.Collections.Generic;
using UnityEngine;

// The player's arrows (or spears), made once and handed out again: GetPooledObject gives an inactive one, or null when
// all are in flight.
[System.Serializable]
public class ArrowPool : MonoBehaviour
{
	public GameObject pooledObject;
	public int pooledAmount = 20;
	private List<GameObject> pooled = new List<GameObject>();

	public virtual void Awake()
	{
		for (int i = 0; i < pooledAmount; i++)
		{
			var go = (GameObject)Instantiate(pooledObject);
			go.SetActive(false);
			pooled.Add(go);
		}
	}

	public virtual GameObject GetPooledObject()
	{
		foreach (var go in pooled)
		{
			if (go != null && !go.activeInHierarchy)
				return go;
		}
		return null;
	}
}
