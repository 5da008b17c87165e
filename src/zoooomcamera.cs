using UnityEngine;

// The zoom of the player's camera rig. The level builders hand it the two zoom points of the
// "zoom" prefab (child 0 assault, child 1 sniper); switchweapon turns zoom on for the assault
// gun and the sniper and off for the rocket; ShooterGameCamera sets the widest view of each
// stance and reads isZoomed. While zoomed, the camera moves to the zoom point of the gun in
// hand: the sniper point while the player ("hide idle2") holds a weapon tagged "sniper".
public class zoooomcamera : MonoBehaviour
{
	public static bool iszoomclicked;
	public static bool isZoomed;

	public Transform assaultzoom;
	public Transform sniperzoom;
	public float maxfov = 60f;

	private Camera cam;
	private Vector3 restPosition;

	void Start ()
	{
		cam = GetComponentInChildren<Camera>();
		restPosition = cam.transform.localPosition;
	}

	bool HoldsSniper ()
	{
		GameObject player = GameObject.Find("hide idle2");
		if (player == null)
			return false;
		foreach (Transform part in player.GetComponentsInChildren<Transform>())
		{
			if (part.tag == "sniper")
				return true;
		}
		return false;
	}

	void LateUpdate ()
	{
		Transform point = HoldsSniper() ? sniperzoom : assaultzoom;
		isZoomed = iszoomclicked && point != null;
		float step = 10f * Time.deltaTime;
		if (isZoomed)
			cam.transform.position = Vector3.Lerp(cam.transform.position, point.position, step);
		else
			cam.transform.localPosition = Vector3.Lerp(cam.transform.localPosition, restPosition, step);
		cam.fieldOfView = Mathf.Lerp(cam.fieldOfView, maxfov, step);
	}
}
