using UnityEngine;

// Holds the store's item categories (one child each: bow, armour, spear, catapult, -, squad) and
// brings the chosen one into view.
public class UpdateStorePosition : MonoBehaviour
{
	public static UpdateStorePosition instance;

	public GameObject[] storeItems;

	void Awake()
	{
		instance = this;
		if (storeItems == null || storeItems.Length == 0)
		{
			storeItems = new GameObject[this.transform.childCount];
			for (int i = 0; i < storeItems.Length; i++)
			{
				storeItems[i] = this.transform.GetChild(i).gameObject;
			}
		}
	}

	public void MoveObjectTo(int index)
	{
		for (int i = 0; i < storeItems.Length; i++)
		{
			storeItems[i].SetActive(i == index);
		}
	}

	void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}
}
