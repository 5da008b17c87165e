using UnityEngine;

public class weaponposition : MonoBehaviour {


	public Vector3 weapon_position;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Copied every frame so other scripts read the current world position of this object.
		weapon_position = transform.position;


	}
}
