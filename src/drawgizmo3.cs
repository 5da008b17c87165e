using UnityEngine;
/// <summary>
/// Draws a green marker sphere in the editor at this object.
/// </summary>
public class drawgizmo3 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnDrawGizmos () {
		Gizmos.color=Color.green;
		Gizmos.DrawSphere(transform.position , 0.4f);
	}
}
