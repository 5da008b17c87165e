using UnityEngine;
using System.Collections;

public class SideTrunkMove : MonoBehaviour {
	// Use this for initialization

	void Start () {
		// The Animator starts one second after Start, which runs on first enable.
		StartCoroutine (StartMove ());
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	IEnumerator StartMove (){
		
	yield return new WaitForSeconds (1);
		GetComponent<Animator> ().enabled = true;

	}
		
	/// <summary>
	/// Only leaving EndSeg stops the animation.
	/// </summary>
	void OnCollisionExit(Collision collision){
		if (collision.gameObject.name == "EndSeg") {
			GetComponent <Animator> ().enabled = false;
		}
	}
} 
