/*
 * Shows a lobby panel with five numbered name bars, a countdown and an animated waiting line, and
 * fades its UI toolkits in on start. Start builds the sprites and text. Each frame, Update renders
 * the static timervalue as minutes and seconds. Once timervalue is zero or less, Update asks
 * SceneLoader to load the level, guarded by startnow so this happens once. The back button returns
 * to the Store scene.
 */
using UnityEngine;
using System.Collections;

public class JoinScreen : MonoBehaviour
{
	UIText text;
	public UIToolkit ButtonToolkit;
	public UIToolkit TextToolkit;
	UISprite joinbg;
	UISprite[] namebg;
	UITextInstance timer;
	UITextInstance textfooter;
	UITextInstance[] playernames;
	UITextInstance[] number;
	/// <summary>
	/// Static and public, so code outside this instance can read or set it; Start resets it to 120
	/// seconds, shown as 2:00.
	/// </summary>
	public static float timervalue = 120;
	float timertemp;
	bool startnow;
	string dots = string.Empty;
	public AudioClip SoundClick;
	
	void Start ()
	{
		StartCoroutine (fadeIn ());
		// Initialize values
		timervalue = 120;

		// Instantiate text
		text = new UIText (TextToolkit, "Days_40Shad", "Days_40Shad.png");
		text.letterGapControl = 0.9f;
		// Sprite and buttons
		joinbg = ButtonToolkit.addSprite ("joinbg.png", 0, 0);
		joinbg.positionCenter ();
		namebg = new UISprite[5];
		playernames = new UITextInstance[5];
		number = new UITextInstance[5];
		for (int i = 0; i<5; i++) {
			namebg [i] = ButtonToolkit.addSprite ("Name bar.png", 0, 0);
			// Stacks the bars downward, 3% of the panel width in from its left and 13.5% of its
			// height down plus i bar heights, so bar 2 sits two bar heights below bar 0.
			namebg [i].position = joinbg.position + Vector3.right * joinbg.width * 0.03f - Vector3.up * (joinbg.height * 0.135f + i * namebg [i].height);
			number [i] = text.addTextInstance ("" + (i + 1), 0, 0, 1f);
			number [i].parentUIObject = namebg [i];
			number [i].positionFromCenter (-0.12f, -0.35f);
			playernames [i] = text.addTextInstance ("player" + i, 0, 0, 1f);
			playernames [i].parentUIObject = namebg [i];
			playernames [i].positionFromCenter (-0.12f, 0.12f);
		}
		
		UITextInstance textFoot = text.addTextInstance ("WAITING FOR PLAYERS...", 0, 0, 1.2f);
		textFoot.parentUIObject = joinbg;
		textFoot.positionFromBottom (0.03f, 0.02f);
		textfooter = text.addTextInstance ("WAITING FOR PLAYERS...", 0, 0, 1.2f);
		// The visible footer and timer are parented to hidden copies and pinned to their top-left,
		// so they take their position from those copies.
		textfooter.parentUIObject = textFoot;
		textfooter.positionFromTopLeft ();
		
		textFoot.hidden = true;
		
		UITextInstance timerHeader = text.addTextInstance ("TIME LEFT", 0, 0, 1.2f);
		timerHeader.parentUIObject = joinbg;
		timerHeader.positionFromCenter (-0.2f, 0.31f);
		
		UITextInstance timerFoot = text.addTextInstance ("2:00", 0, 0, 1.6f);
		timerFoot.parentUIObject = timerHeader;
		timerFoot.positionFromBottom (-2);
		
		timer = text.addTextInstance ("2:00", 0, 0, 1.6f);
		timer.parentUIObject = timerFoot;
		timer.positionFromTopLeft ();
		
		timerFoot.hidden = true;
		UIButton Back = UIButton.create (ButtonToolkit, "Back button.png", "Back button pressed.png", 0, 0);
		Back.positionFromBottomLeft ();
		Back.Name = "back";
		Back.onTouchUpInside += buttonPressed;
		Back.touchDownSound = SoundClick;
	}
	
	void buttonPressed (UIButton sender)
	{
		if (sender.Name.Equals ("back")) {
			SceneLoader.isStoreMenu = false;
			SceneLoader.setParameters (true, SplashType.Splash, FadingStatus.FadeIn, "Store", -1);

		} else if (sender.Name.Equals ("start")) {
		}
	}
	
	void Update ()
	{
		if (timer != null && timervalue>0) {
			if (timervalue<0)
			{
				timervalue=0f;
			}
			// Whole seconds split into minutes and zero-padded seconds, e.g. 125.7 becomes 125,
			// shown as 2:05.
			timer.text = string.Format ("{0}:{1:00}", (int)timervalue / 60, (int)timervalue % 60);
		} else if (timervalue<=0 && !startnow) {
				timervalue=0f;
				timer.text = string.Format ("{0}:{1:00}", (int)timervalue / 60, (int)timervalue % 60);
				startnow=true;
				Debug.Log("Load scene now");
				// The level argument is 10 plus GlobalScript.level, e.g. 13 for level 3.
				SceneLoader.setParameters(true, SplashType.BackGround, FadingStatus.FadeIn, string.Empty,10+GlobalScript.level);
		}
		
		// Add three ...
		if (timertemp < 1)
		{
			timertemp+=Time.deltaTime;
		} else {
			timertemp=0;
			dots+=".";
			if (dots.Length>3)
			{
				dots = string.Empty;
			}
			if (textfooter!=null)
			{
				textfooter.text ="WAITING FOR PLAYERS"+dots;
			}
		}
	}
	
	IEnumerator fadeOut (string loadPrefab)
	{
		float alpha = 0.498039234f; // #7F = 127
		UIToolkit[] kits = gameObject.GetComponentsInChildren<UIToolkit> (true);
		// Alpha drops by one per second from 127/255, so the fade takes about half a second; then
		// the toolkits are destroyed, the optional prefab is loaded and this object is removed.
		while (alpha>0) {
			alpha -= Time.deltaTime;
			foreach (UIToolkit toolkitX in kits) {
				Color temp = toolkitX.material.GetColor ("_TintColor");
				temp.a = alpha;
				toolkitX.material.SetColor ("_TintColor", temp);
			}
			yield return null;
		}
		foreach (UIToolkit toolkitX in kits)
			DestroyImmediate (toolkitX);
		if (!string.IsNullOrEmpty (loadPrefab))
			Instantiate (Resources.Load (loadPrefab));
		DestroyImmediate (gameObject);
	}
	
	IEnumerator fadeIn ()
	{
		float alpha = 0;
		UIToolkit[] kits = gameObject.GetComponentsInChildren<UIToolkit> (true);
		// Rising at 0.3 per second, alpha reaches 127/255 in about 1.7 seconds, and the last frame
		// can set it slightly above that.
		while (alpha<0.498039234f) {
			alpha += 0.3f * Time.deltaTime;
			foreach (UIToolkit toolkitX in kits) {
				Color temp = toolkitX.material.GetColor ("_TintColor");
				temp.a = alpha;
				toolkitX.material.SetColor ("_TintColor", temp);
			}
			yield return null;
		}
	}
}
