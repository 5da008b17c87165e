/*
 * Fades the alpha of the blackplane object's material between transparent and opaque over one
 * second with an exponential ease-out, using coroutines. fade_in runs fadein (0 to 1) and fade_out
 * runs fadeout (1 to 0), and both hold the static fading flag true while they run.
 */
using UnityEngine;

public class Fader : MonoBehaviour
{
	public GameObject blackplane;

	/// <summary>
	/// Static, so it is shared by every Fader and cleared by whichever coroutine finishes.
	/// </summary>
	public static bool fading;

	private void Start()
	{
	}

	public void fade_in()
	{
		StartCoroutine(fadein());
	}

	public void fade_out()
	{
		StartCoroutine(fadeout());
	}

	public System.Collections.IEnumerator fadein()
	{
		float alpha = 0f;
		float starttime = Time.time;
		float timer = 0f;
		float duration = 1f;
		bool running = true;
		fading = true;
		while (running)
		{
			timer += Time.deltaTime;
			float easetime = Easing.Exponential.easeOut(timer / duration);
			alpha = Mathf.Lerp(0f, 1f, easetime);
			// The last frame snaps alpha to its exact end value, whatever the easing returned once
			// timer passed duration.
			if (timer > duration)
			{
				running = false;
				alpha = 1f;
			}
			// Only alpha changes; the red, green and blue of the current material colour are kept.
			blackplane.GetComponent<Renderer>().material.color = new Color(blackplane.GetComponent<Renderer>().material.color.r, blackplane.GetComponent<Renderer>().material.color.g, blackplane.GetComponent<Renderer>().material.color.b, alpha);
			yield return null;
		}
		fading = false;
	}

	public System.Collections.IEnumerator fadeout()
	{
		float alpha = 1f;
		float timer = 0f;
		float duration = 1f;
		fading = true;
		bool running = true;
		while (running)
		{
			timer += Time.deltaTime;
			float easetime = Easing.Exponential.easeOut(timer / duration);
			alpha = Mathf.Lerp(1f, 0f, easetime);
			if (timer > duration)
			{
				running = false;
				alpha = 0f;
			}
			blackplane.GetComponent<Renderer>().material.color = new Color(blackplane.GetComponent<Renderer>().material.color.r, blackplane.GetComponent<Renderer>().material.color.g, blackplane.GetComponent<Renderer>().material.color.b, alpha);
			yield return null;
		}
		fading = false;
	}

	private void Update()
	{
	}
}
