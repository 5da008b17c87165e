using UnityEngine;

/// <summary>
/// Runs in the editor too, so trees face the scene camera while editing.
/// </summary>
[ExecuteInEditMode] 
public class TreeAnimation : MonoBehaviour {
	float time=0;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnDrawGizmos(){
		transform.LookAt(Camera.current.transform);
	}
	/// <summary>
	/// Turns the object to face pos, e.g. for runtime billboarding.
	/// </summary>
	public void billboard(Vector3 pos){
		if(transform != null)
		transform.LookAt(pos);
		
	}
}
