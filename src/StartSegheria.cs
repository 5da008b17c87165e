using UnityEngine;

public class StartSegheria : MonoBehaviour {
	public Transform Trunk;
	public Transform segnaposto;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		// Every left click spawns another trunk at segnaposto's position and rotation.
		if (Input.GetMouseButtonDown (0)) {
			Instantiate (Trunk, segnaposto.transform.position, segnaposto.transform.rotation);
		}
	}

	
}
