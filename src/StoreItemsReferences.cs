using UnityEngine;

// The store's show cases, one per item category (StoreItemProperties.currentItem: bow, armour,
// spear, catapult, -, squad), in the order of the store items under UpdateStorePosition.
public class StoreItemsReferences : MonoBehaviour
{
	public static StoreItemsReferences instance;

	public StoreItemShowCase[] itemShowCases;

	void Awake()
	{
		instance = this;
		if (itemShowCases == null || itemShowCases.Length == 0)
		{
			itemShowCases = GetComponentsInChildren<StoreItemShowCase>(true);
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
