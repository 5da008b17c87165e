using UnityEngine;

// The about-us screen (prefabs "AboutUs", "AboutUsScreen"): while it is open, the menus hold back
// their pop-ups.
public class AboutUsScript : MonoBehaviour
{
	public static AboutUsScript instance;

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}
}
