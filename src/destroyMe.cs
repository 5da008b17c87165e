/*
 * Removes its own game object 15 seconds after Start; Update does nothing.
 */
using UnityEngine;

public class destroyMe : MonoBehaviour {
	
	
	void Start () {
		Destroy(this.gameObject, 15.0f);
	}
	
	
	void Update () {
	
	}
}
