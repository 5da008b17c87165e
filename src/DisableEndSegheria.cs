using UnityEngine;

public class DisableEndSegheria : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// Any collision hides this object, whatever it hit.
	/// </summary>
	void OnCollisionEnter (Collision collision){
		gameObject.SetActive (false);
	}
}
