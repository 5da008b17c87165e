using UnityEngine;

// While show_pointer is set and this enemy is off the screen, an arrow is drawn at the screen edge on its side.
[System.Serializable]
public class ArrowOnScreen : MonoBehaviour
{
	public bool show_pointer;
	public Texture2D pointer;
	public float size = 64f;

	public virtual void OnGUI()
	{
		if (!show_pointer || Camera.main == null)
			return;
		Vector3 p = Camera.main.WorldToScreenPoint(transform.position);
		if (p.z > 0 && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height)
			return;
		// Behind the camera the projection is mirrored.
		if (p.z < 0)
			p = -p;
		float x = Mathf.Clamp(p.x, 0, Screen.width - size);
		float y = Mathf.Clamp(Screen.height - p.y, 0, Screen.height - size);
		GUI.DrawTexture(new Rect(x, y, size, size), pointer);
	}
}
