using UnityEngine;

// The camera of a multiplayer match's start: once the info screen is gone (startCameraAnimation),
// it hands over to the HUD, which starts the match.
public class StartingCameraMultiPlayer : MonoBehaviour
{
	public static StartingCameraMultiPlayer instance;

	public bool startCameraAnimation;
	public bool remotePlayer;

	void Awake()
	{
		instance = this;
	}

	void Update()
	{
		if(startCameraAnimation)
		{
			startCameraAnimation = false;
			HUD.instance.StartMultiplayer();
		}
	}
}
