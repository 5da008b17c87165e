/*
 * Sets the AppsFlyer key and app ID and starts the SDK once; any later copy of this component
 * destroys its own GameObject.
 */
using UnityEngine;

public class EvnoRenAppsFlyer : MonoBehaviour
{
    private static EvnoRenAppsFlyer instance;

	void Start ()
	{
		if(instance != null)
		{
			Destroy (gameObject);
			return;
		}
		
		instance = this;
        AppsFlyer.setAppsFlyerKey("YOUR_APPSFLYER_KEY_HERE");
        AppsFlyer.setAppID("YOUR_ANDROID_PACKAGE_NAME_HERE");
        AppsFlyer.init("YOUR_DEV_KEY");
	}

	void Update ()
	{
	
	}
	

}
