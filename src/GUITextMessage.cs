/*
 * Shows queued messages on a GUIText. Each display call starts a coroutine that adds half a second
 * to the shared delayTime, waits while another message runs, then shows its text for two seconds.
 */
using System.Collections;
using UnityEngine;

public class GUITextMessage : MonoBehaviour
{
	private void Start()
	{
		GUITextMessage.instance = this;
		this.textInstance = base.GetComponent<GUIText>();
		// At widths 2048 or 1920 the font size is doubled.
		if (Screen.width == 2048 || Screen.width == 1920)
		{
			int fontSize = this.textInstance.fontSize;
			this.textInstance.fontSize = (int)((float)fontSize * 2f);
		}
		this.textInstance.text = string.Empty;
	}

	private IEnumerator showMessageWithDelay(string message)
	{
		this.delayTime += 0.5f;
		// Clearing this ends the wait loop of the message now on screen, so it stops early and
		// does not blank the text.
		this._isPrevRunning = false;
		if (this._isRunning || this.delayTime > 0.5f)
		{
			yield return new WaitForSeconds(this.delayTime);
			this._isPrevRunning = false;
			while (this._isRunning)
			{
				yield return 0;
			}
		}
		this.delayTime -= 0.5f;
		this._isRunning = true;
		this._isPrevRunning = true;
		this.textInstance.text = message;
		float timeNow = Time.time;
		while (Time.time < timeNow + 2f && this._isPrevRunning)
		{
			yield return 0;
		}
		if (this._isPrevRunning)
		{
			this.textInstance.text = string.Empty;
		}
		this._isRunning = false;
		yield break;
	}

	public void displayMessageWithDelay(string message)
	{
		base.StartCoroutine(this.showMessageWithDelay(message));
	}

	public static GUITextMessage instance;

	private GUIText textInstance;

	private float delayTime;

	private bool _isRunning;

	private bool _isPrevRunning;
}
