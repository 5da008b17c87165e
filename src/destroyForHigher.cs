using UnityEngine;

public class destroyForHigher : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Keeps this object only on lower-end devices.
		if(!SceneLoader.isLowerEndDevice)
		{
			Debug.Log("<color=yellow>not lower end</color>");
			Destroy(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
