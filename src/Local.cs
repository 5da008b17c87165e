using UnityEngine;

/// <summary>
/// Its methods are empty, so this component adds no behaviour.
/// </summary>
public class Local : MonoBehaviour {

	// Use this for initialization

	void  Start () {

	}


	void  Update () {
	}
	
	void  Anim () {
	}
	
	void  Move () {
	}
}
