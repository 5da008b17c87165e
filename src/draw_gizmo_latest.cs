/*
 * In the editor, draws a black sphere gizmo of radius size at the object's position.
 */
using UnityEngine;

public class draw_gizmo_latest : MonoBehaviour {
	
	public float size=1;
	
	void Start () {
		
	}
	
	
	void Update () {
	
	}
	
	 void OnDrawGizmos()
    {
        Gizmos.color = Color.black;
        Gizmos.DrawSphere(transform.position,size);
    }
}
