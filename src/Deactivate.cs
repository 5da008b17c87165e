/*
 * Rewinds this object's Animator to normalized time zero, then disables it so it stops there.
 */
using UnityEngine;

public class Deactivate : MonoBehaviour {

	// Use this for initLocation
	void Start () {
		

	}
	
	void deactivateAnimator () {
		GetComponent<Animator>().ForceStateNormalizedTime(0);
		GetComponent<Animator> ().enabled = false;

	}
}
