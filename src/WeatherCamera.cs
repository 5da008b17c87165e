/*
 * Attaches this object under the camera tagged MainCamera and switches that camera to a
 * solid-colour clear. It places the object 18 units ahead on six listed levels and hands the
 * camera to the weather system.
 */
using UnityEngine;

public class WeatherCamera : MonoBehaviour  {
	public UniStormWeatherSystem_C weather;
	// Use this for initialization
	void Start () 
	{
		GameObject weatherCamera = GameObject.FindGameObjectWithTag ("MainCamera");
		weatherCamera.GetComponent<Camera>().clearFlags = CameraClearFlags.SolidColor;
		this.transform.parent = weatherCamera.transform;
		if (GlobalScript.level == 3 || GlobalScript.level == 8 ||GlobalScript.level == 9 || GlobalScript.level ==20 || GlobalScript.level == 6 || GlobalScript.level == 15)
			this.transform.localPosition = new Vector3(0,0,18);
		else
			this.transform.localPosition = Vector3.zero;
		
		weather.cameraThing = weatherCamera;
	}

}
