/*
 * Keeps a skybox object centred on the camera and shift units above it, with its size set from the
 * camera's far clip plane.
 */
using UnityEngine;

public class sky_box : MonoBehaviour {
	
	public GameObject camera;
	public  float shift;
	
	void Start () 
	{
		change (350);
	}
	
	
	void LateUpdate () {
		
		   if(FirstAnimatorScript.Game_Pause ==true)
            return;
		
		gameObject.transform.position=new Vector3 (camera.transform.position.x,camera.transform.position.y+shift,camera.transform.position.z);
	
	}
	
	public void change(int a)
	{
		
		// The scale is the far clip distance minus a. With a far clip of 1000, change(350) from
		// Start gives a uniform scale of 650.
		float b = camera.GetComponent<Camera> ().farClipPlane - a;
		 transform.localScale = new Vector3(b,b,b);
	}
}
