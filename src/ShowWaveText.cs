using UnityEngine;

// The "wave N" banner of the soldier, knight, elephant and cart levels: the generator loads the
// wave's number and sets show; the banner slides down from the top, stays 3 seconds, slides back
// up and hides. once is set when it has gone.
public class ShowWaveText : MonoBehaviour
{
	public bool show;
	public bool once = true;

	private Texture2D waveLabel;
	private Texture2D waveNumber;
	private float y = -100f;
	private float shownTime;

	public void loadTex (int wave)
	{
		waveLabel = (Texture2D)Resources.Load("wave3/wave", typeof(Texture2D));
		waveNumber = (Texture2D)Resources.Load("wave3/" + wave, typeof(Texture2D));
		y = -100f;
		shownTime = 0;
	}

	void Update ()
	{
		if (!show)
			return;
		float bottom = Screen.height * .3f - 100;
		if (shownTime < 3f)
		{
			if (y < bottom)
				y = Mathf.Min(bottom, y + bottom * 2f * Time.deltaTime);
			else
				shownTime += Time.deltaTime;
		}
		else if (y > -100f)
		{
			y -= bottom * 4f * Time.deltaTime;
		}
		else
		{
			show = false;
			once = true;
		}
	}

	void OnGUI ()
	{
		if (!show || waveLabel == null)
			return;
		float x = (Screen.width - waveLabel.width - waveNumber.width) / 2;
		GUI.DrawTexture(new Rect(x, y, waveLabel.width, waveLabel.height), waveLabel);
		GUI.DrawTexture(new Rect(x + waveLabel.width, y, waveNumber.width, waveNumber.height), waveNumber);
	}
}
