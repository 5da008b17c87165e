using UnityEngine;

// Sits on a demo target of a level's opening demo: while the demo camera is showing, an arrow is drawn above the target where that camera sees it.
public class ArrowOnstart : MonoBehaviour
{
	public Camera demoCam;
	public Texture2D pointer;
	public float size = 64f;

	void OnGUI()
	{
		if (demoCam == null || !demoCam.gameObject.activeInHierarchy)
			return;
		Vector3 p = demoCam.WorldToScreenPoint(transform.position);
		if (p.z <= 0)
			return;
		GUI.DrawTexture(new Rect(p.x - size / 2, Screen.height - p.y - size, size, size), pointer);
	}
}
