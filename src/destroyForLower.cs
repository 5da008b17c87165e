using UnityEngine;

public class destroyForLower : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Keeps this object only on devices that are not lower-end.
		if(SceneLoader.isLowerEndDevice)
		{
			Debug.Log("<color=yellow>lower end</color>");
			Destroy(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
