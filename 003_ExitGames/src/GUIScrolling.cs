using UnityEngine;

// The level-selection screen of an episode (on the episode prefab "pointer_animp" that
// MapSelectionLanlerio clones): its toolkits, and back, which returns to the episode map.
public class GUIScrolling : MonoBehaviour
{
	public static GUIScrolling instance;

	public UIToolkit commonToolkit;
	public UIToolkit ButtonToolkit;
	public UIToolkit TextToolkit;

	void OnEnable()
	{
		instance = this;
	}

	void OnDisable()
	{
		if(instance == this)
			instance = null;
	}

	public void backPressed()
	{
		MapSelectionLanlerio.instance.hideGameObject(false);
	}
}
