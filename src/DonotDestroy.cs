using UnityEngine;

public class DonotDestroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// This object lives on through scene loads until it is destroyed explicitly.
		DontDestroyOnLoad(gameObject);
	}
}
