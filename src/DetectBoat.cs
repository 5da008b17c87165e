/*
 * When any collider enters this trigger, enables the Animator on gatemobile and on every
 * gatewheel_ object under this object, inactive ones included.
 */
using UnityEngine;

public class DetectBoat : MonoBehaviour {

	// Use this for initialization
	void Start () {
    }
	
	void OnTriggerEnter () {
		Transform[] allChildren = GetComponentsInChildren<Transform> (true);

		foreach (Transform child in allChildren) {
            if (child.gameObject.name == "gatemobile" || child.gameObject.name.Contains("gatewheel_"))
            { child.gameObject.GetComponent<Animator>().enabled = true;
			}
		}
	}
}
