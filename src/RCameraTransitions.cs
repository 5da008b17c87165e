/*
 * Fades a black full-screen overlay away: ChangeColor starts playimages, which lowers alpha each
 * frame while OnGUI draws the black texture at that alpha whenever isRunning is set. When alpha
 * reaches zero it raises show_crosshair and clears isRunning.
 */
using UnityEngine;
using System.Collections;

public class RCameraTransitions : MonoBehaviour
{
	private Texture background;
	private GUISkin skin;
	public bool isRunning;
	private Rect imgRect;
	private Texture[] images;
	public static bool show_crosshair;
	public 	Texture black;
	public float alpha = 1f;

	void Start()
	{	

		show_crosshair = false;
	}

	public void  ChangeColor()
	{

		StartCoroutine("playimages");
	}

	void OnGUI()
	{
		if(isRunning)
		{

			GUI.color = new Color(1, 1, 1, 1);

			GUI.color = new Color(1, 1, 1, alpha);

			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), black);
		}
	}

	IEnumerator playimages()
	{

		StartCoroutine(changeRect(Random.Range(0, 20) % 2));
		// Alpha drops by one per second of frame time, so from its default of 1 the fade takes
		// about a second.
		while(alpha > 0)
		{
			alpha -= Time.deltaTime;
			yield return 0;
		}
		show_crosshair = true;
		isRunning = false;
		StopCoroutine("playimages");
	}

	IEnumerator changeRect(int dir)
	{
		float diff = Screen.width * 0.1f;
		bool running = true;
		imgRect.x = -dir * diff;
		float startX = imgRect.x;
		float duration = Random.Range(4.5f, 5f);
		float startTime = Time.time;
		while(running)
		{
			imgRect.x = Mathf.Lerp(startX, (dir - 1) * diff, (Time.time - startTime) / duration);
			if(Time.time - startTime > duration)
			{
				running = false;
			}
			yield return 0;
		}
		StopCoroutine("changeRect");
	}
}
