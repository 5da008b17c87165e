/*
 * Shows a rising, fading pickup notice. setIndex picks an entry shared by rewards and msgs.
 * startShowing runs a three-second coroutine that moves and fades it, and OnGUI draws the texture
 * and label while show is true. _instance refers to the latest started component and is cleared on
 * destroy.
 */
using System.Collections;
using UnityEngine;

public class CollectionUI : MonoBehaviour
{
	private void Start()
	{
		this.yVal = (float)Screen.height * 0.35f;
		this.textStyle = (Resources.Load("inputskin" + SceneLoader.DEVICEFACTOR) as GUISkin);
		CollectionUI._instance = this;
	}

	private void Update()
	{
	}

	public void setIndex(int id)
	{
		this.currentCollected = id;
	}

	private void OnDestroy()
	{
		if (CollectionUI._instance != null)
		{
			CollectionUI._instance = null;
		}
	}

	public void startShowing()
	{
		base.StartCoroutine("startAnim");
	}

	private IEnumerator startAnim()
	{
		this.show = true;
		this.alpha = 0.4f;
		bool done = false;
		float time = 0f;
		while (time < 3f)
		{
			time += Time.deltaTime;
			// The notice rises at 0.15 of the screen height per second, about 45 percent over
			// three seconds from the 35 percent start.
			this.yVal -= Time.deltaTime * 0.5f * (float)Screen.height * 0.3f;
			// Alpha fades in at 0.6 per second from 0.4 to 1, about one second. After 1.75 seconds
			// it fades out at 0.7 per second.
			if (this.alpha < 1f && !done)
			{
				this.alpha += Time.deltaTime * 0.6f;
			}
			else
			{
				if (!done)
				{
					done = true;
				}
				if (time > 1.75f)
				{
					this.alpha -= Time.deltaTime * 0.7f;
				}
			}
			yield return 0;
		}
		this.show = false;
		this.yVal = (float)Screen.height * 0.35f;
		this.alpha = 0.6f;
		yield return 0;
		yield break;
	}

	private void OnGUI()
	{
		if (this.show)
		{
			Color color = GUI.color;
			GUI.color = new Color(1f, 1f, 1f, this.alpha);
			// currentCollected must index both rewards and msgs, which has eight entries.
			if (this.rewards[this.currentCollected] != null)
			{
				GUI.DrawTexture(new Rect((float)Screen.width * 0.5f - (float)this.rewards[this.currentCollected].width * 0.5f, this.yVal - (float)this.rewards[this.currentCollected].height * 0.5f, (float)this.rewards[this.currentCollected].width, (float)this.rewards[this.currentCollected].height), this.rewards[this.currentCollected]);
			}
			GUI.Label(new Rect(0f, this.yVal, (float)Screen.width, (float)Screen.height * 0.2f), this.msgs[this.currentCollected], this.textStyle.customStyles[2]);
			GUI.color = color;
		}
	}

	private string[] msgs = new string[]
	{
		"+50 Tank Bullets",
		"+10 Rockets ",
		"+100 Dollars ",
		"+1 Coin ",
		"+10 Medals ",
		"+1 Energy ",
		"+1 Health",
		"+10 Tank Shells"
	};

	public Texture2D[] rewards;

	public int currentCollected;

	private float yVal;

	private bool show;

	private float alpha = 1f;

	public static CollectionUI _instance;

	private GUISkin textStyle;
}
