/*
 * Shows a modal daily-bonus popup built with UIToolkit sprites. It previews today's reward and
 * four upcoming days, and grants the reward when COLLECT is pressed. Start blocks touches on every
 * toolkit in the scene, loads the "DailyBonus" CSV and launches the start coroutine, which sizes
 * the window per device, builds the panels and runs staggered entrance animations. The public
 * field k must hold the current day number before start runs. AddInfoOfUser1 must run before
 * buttonPressed, because it sets randomint, which picks the CSV row option the button pays out.
 * Update keeps switching the scene's toolkit touch flags while other screens open and close.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



public class DailyBonusScript : MonoBehaviour
{
	/// <summary>
	/// Set in Start and cleared in OnDestroy, so it is non-null only while a popup exists.
	/// </summary>
	public static DailyBonusScript instance;


	/// <summary>
	/// Resting layout positions of the four day boxes, recorded before they are pushed off-screen
	/// so they can slide back to them.
	/// </summary>
	private Vector3[] locPos = new Vector3[4];
	
	public UIToolkit Toolkit1;
	public UIToolkit textToolkit;
	public UIToolkit Toolkit3;
	UIText text1;
	UIText text3;

	UIButton collect;
	/// <summary>
	/// Narrows the header and frame widths on the devices the start switch sets to 0.985; other
	/// devices keep 1.
	/// </summary>
	float width_factor = 1f;

	UITextInstance bonusTitle;
	UITextInstance cancelButtonName;
	UIButton back;
	UISprite leaderBoardBackground;
	UISprite barsbig1;
	string[] days;
	/// <summary>
	/// Read by start as the 1-based current day, then overwritten with day - 1, so buttonPressed's
	/// row k + 1 is the current day's row.
	/// </summary>
	public int k;
	public int current_day;
	string cur_hour;
	string cur_minute;
	string cur_second;
	string am_pm;

	public AudioClip sound;
	UISprite[] bigBox;
	Vector3 locpos;

	bool[] kitstouch;
	Object[] toolkits;
	/// <summary>
	/// Indexed as [day row][option][column]: option 0 is the default entry, options 1 and up are
	/// random alternatives, column 1 is display text, column 2 the gift type and column 3 the
	/// amount.
	/// </summary>
	public List<List<List<string>>> CSVDailyBonus;
	/// <summary>
	/// Indexed by the CSV gift-type column, so that column must be 0 to 4.
	/// </summary>
	string[] giftImages = {"Coins icon.png", "Fire_power.png", "Gems.png", "Heart.png", "Gem icon.png"};
	int grenade_text, CoinsCount, FirePowerCount, GemsCount, HealthCount;
	int cash1, cash2, coins;

	int day;

	/// <summary>
	/// Option index into the current day's row; it stays at its previous value (0 at first) unless
	/// the day's gift type is 4.
	/// </summary>
	int randomint;
	
	public bool collectpressed;
	/// <summary>
	/// Records every toolkit's useOutsideTouchControl into kitstouch, then sets it to true on all
	/// of them; toolkits and kitstouch are rebuilt on each call, so their lengths always match.
	/// </summary>
	public void disableToolkitTouches()
	{
		toolkits = FindObjectsOfType(typeof(UIToolkit));
		kitstouch = new bool[toolkits.Length];
		for (int i = 0; i < toolkits.Length; i++) {
			kitstouch[i] = ((UIToolkit)toolkits[i]).useOutsideTouchControl;
			((UIToolkit)toolkits[i]).useOutsideTouchControl = true;
		}
	}

	/// <summary>
	/// Sets the flag back to false on every recorded toolkit rather than restoring the values saved
	/// in kitstouch; kitstouch must already exist, so disableToolkitTouches has to run first.
	/// </summary>
	void enableToolkitTouches()
	{
		for (int i = 0; i < kitstouch.Length; i++) {
			// A toolkit destroyed since it was recorded compares equal to null in Unity and is
			// skipped.
			if (toolkits[i] != null) {
				((UIToolkit)toolkits[i]).useOutsideTouchControl = false;
			}
		}
	}

	/// <summary>
	/// The header glow comes back only if the in-app purchase screen exists and is inactive; the
	/// header's three toolkits are then cleared before the recorded toolkits are released.
	/// </summary>
	void OnDestroy()
	{
		if (UpperHeader.instance != null && InAppPurchases.instance) {
			if (InAppPurchases.instance.gameObject.activeSelf == false) {
				UpperHeader.instance.glowType.SetActive (true);
			}
		}
		if (UpperHeader.instance != null) {
			UpperHeader.instance.commonToolkit.useOutsideTouchControl = false;
			UpperHeader.instance.buttonToolkit.useOutsideTouchControl = false;
			UpperHeader.instance.offersToolkit.useOutsideTouchControl = false;
		}
		enableToolkitTouches();
		instance=null;
		CSVDailyBonus = null;
	}

	/// <summary>
	/// Blocks touches on all toolkits first; start clears Toolkit1 and Toolkit3 again 0.1 s later,
	/// leaving only this popup's toolkits with the flag off.
	/// </summary>
	void Start()
	{
		instance = this;
		disableToolkitTouches();
		if (UpperHeader.instance != null) {
			UpperHeader.instance.glowType.SetActive (false);
		}

		// Full-screen black layer at 0.9 alpha that dims the scene behind the popup.
		UISprite sprite = Toolkit1.createBackground("White.png", Screen.width, Screen.height, new Color(0, 0, 0, 0.9f), 1);
		sprite.positionCenter();

		// Loaded before the coroutine starts, because AddInfoOfUser1, AddInfoOfUser and
		// buttonPressed all index this data.
		CSVDailyBonus = CsvData.ReadAndParseCSV("DailyBonus");
		StartCoroutine(start());
	}
	IEnumerator start()
	{
		yield return new WaitForSeconds(0.1f);
		// Undoes disableToolkitTouches for this popup's own two toolkits.
		Toolkit1.useOutsideTouchControl = false;
		Toolkit3.useOutsideTouchControl = false;
		// Moves textToolkit 15 units and Toolkit3 16 units along negative z, so the two layers sit
		// at different depths.
		textToolkit.transform.position -= Vector3.forward * 15;
		Toolkit3.transform.position -= Vector3.forward * 16;
		yield return new WaitForSeconds(0.4f);

		bigBox = new UISprite[4];

		text1 = new UIText(textToolkit, "Go_24", "Go_24.png");
		text3 = new UIText(textToolkit, "Go_32", "Go_32.png");

		// Defaults kept by device types that the switch below does not list.
		float windowwidth = Screen.width * 0.8f;
		float windowheight = Screen.height * 0.93f;
		float boxwidth =  Screen.width * 0.76f;
		float boxheight =  Screen.height * 0.15f;

		switch (SceneLoader.Device_Type) {
		case DeviceResolutionType.Ipad:
		case DeviceResolutionType.IpadRetina:
			{
				windowwidth = Screen.width * 0.8f;
				windowheight = Screen.height * 0.93f;
				boxwidth =  Screen.width * 0.76f;
				boxheight =  Screen.height * 0.15f;
				width_factor = 0.985f;
				break;
			}
		case DeviceResolutionType.Iphone:
			{
				width_factor = 0.985f;
				// Sizes follow a 960x640 reference scaled by screen height, so width tracks
				// height; at a height of 640, windowwidth is 960 * 0.8 = 768 and windowheight is
				// 640 * 0.93 = 595.2.
				windowwidth = 960f * (Screen.height / 640f) * 0.8f;
				windowheight = 640f * (Screen.height / 640f) * 0.93f;
				boxwidth =  960f * (Screen.height / 640f) * 0.76f;
				boxheight =  640f * (Screen.height / 640f) * 0.15f;
				break;
			}
		case DeviceResolutionType.IphoneWide:
			{

				windowwidth = 960f * (Screen.height / 640f) * 0.8f;
				windowheight = 640f * (Screen.height / 640f) * 0.93f;
				boxwidth =  960f * (Screen.height / 640f) * 0.76f;
				boxheight =  640f * (Screen.height / 640f) * 0.15f;
				break;
			}
		case DeviceResolutionType.Iphone6:
			{
				
				// Fixed pixel sizes, not scaled by the screen.
				windowwidth = 900f;
				windowheight = 651f;
				boxwidth =  855f;
				boxheight =  112.50001f;
				width_factor = 0.985f;
				break;
			}
		case DeviceResolutionType.Iphone6p:
			{
				// Width scales against 1920 and height against 1080; on a 1920x1080 screen this
				// gives 1620 * 0.8 = 1296 by 1000 * 0.93 = 930.
				windowwidth = 1620f * (Screen.width / 1920f) * 0.8f;
				windowheight = 1000f * (Screen.height / 1080f) * 0.93f;
				boxwidth =  1620f * (Screen.width / 1920f) * 0.76f;
				boxheight =  1080f * (Screen.height / 1080f) * 0.15f;
				break;
			}
		}

		GlobalScript.ResetFirenHealth ();

		// Example: with k = 3, current_day is 3 and current_day7 is 2, so AddInfoOfUser1 reads CSV
		// row 3.
		current_day = k;

		int current_day7 = current_day - 1;

		// Today's-reward panel; giftboxposition later slides it to a fixed spot per device.
		barsbig1 = Toolkit1.addSprite("Selection2.png", 0, 0, -1);
		barsbig1.setSize(windowwidth * 0.5f, windowheight * 0.26f);
		barsbig1.positionCenter();
		barsbig1.positionFromCenter(-0.16f, 0);

		UISprite bg = Toolkit1.addSprite("Big Box.png",0,0);
		bg.setSize(4*Screen.width,4*Screen.height);
		bg.positionCenter();
		bg.color = new Color (0f, 0f, 0f, 2.5f);
		
		// Must run before the collect button exists, because it chooses randomint for the reward
		// buttonPressed grants.
		AddInfoOfUser1(barsbig1, current_day7);

		yield return new WaitForSeconds(1f);
		
		// Runs alongside the rest of this coroutine; the window below is built while the panel is
		// still moving.
		StartCoroutine(giftboxposition());

		leaderBoardBackground = Toolkit1.addSprite("shop_icon_bg.jpg", 0, 0, -1);
		leaderBoardBackground.color = Color.grey;
		leaderBoardBackground.setSize(windowwidth * 1.16f, windowheight * 0.978f);
		leaderBoardBackground.positionCenter();

		UISprite headerimage = Toolkit1.addSprite("Bar_glow.png", 0, 0, -1);
		headerimage.setSize(windowwidth * 1.177f * width_factor, windowheight * 0.13f);
		headerimage.parentUIObject = leaderBoardBackground;
		headerimage.positionFromTopLeft(-0.003f, -0.001f);

		UISprite bigborder = Toolkit1.addSprite("Bar_BG.png", 0, 0);
		bigborder.setSize(windowwidth * 1.16f, windowheight * 0.33f);
		bigborder.parentUIObject = leaderBoardBackground;
		bigborder.positionFromTop( 0.14f);
		bigborder.color = new Color (0, 0, 0, 0.5f);

		UISprite frame = Toolkit1.createBackground("WindowEquip.png", windowwidth * 1.19f * width_factor, windowheight * 0.999f, 1);
		frame.parentUIObject = leaderBoardBackground;
		frame.positionFromCenter(0, -0.002f);


		if (SceneLoader.Device_Type == DeviceResolutionType.IphoneWide) {
			headerimage.positionFromTopLeft (-0.003f, -0.008f);
		}
		// Each branch parents the title to the header so it is centred on it, then reparents it to
		// the window so it follows the window's animations.
		if (SceneLoader.Device_Type == DeviceResolutionType.Iphone6p) {
			var CommonText = text3.addTextInstance ("DAY "+current_day+" BONUS REWARD!", 0, 0, 1.2f, 0);
			CommonText.color = GlobalScript.creamColor;
			headerimage.positionFromTopLeft (-0.003f, -0.008f);
			CommonText.parentUIObject = headerimage;
			CommonText.positionFromCenter (-0.01f, 0);
			CommonText.parentUIObject = leaderBoardBackground;
		} else if (SceneLoader.Device_Type == DeviceResolutionType.IpadRetina) {
			var CommonText = text3.addTextInstance ("DAY "+current_day+" BONUS REWARD!", 0, 0, 1.2f, 0);
			CommonText.color = GlobalScript.creamColor;
			CommonText.parentUIObject = headerimage;
			CommonText.positionFromCenter (-0.01f, 0);
			CommonText.parentUIObject = leaderBoardBackground;
		} else {
			var CommonText = text3.addTextInstance ("DAY "+current_day+" BONUS REWARD!", 0, 0, 1.2f, 0);
			CommonText.color = GlobalScript.creamColor;
			CommonText.parentUIObject = headerimage;
			CommonText.positionFromCenter (-0.01f, 0);
			CommonText.parentUIObject = leaderBoardBackground;
		}

		var nextarrow = Toolkit3.addSprite("right arrow button.png", 0, 0, -1);
		nextarrow.parentUIObject = leaderBoardBackground;
		nextarrow.positionFromTopLeft (0.27f, 0.7f);
		nextarrow.hidden = true;


		// The four animations start together: the window scales from 0.3 and fades in, the border
		// fades, and the frame scales.
		StartCoroutine(leaderBoardBackground_scale(leaderBoardBackground));
		StartCoroutine(leaderBoardBackground_alpha(leaderBoardBackground));
		StartCoroutine(bigborder_alpha(bigborder));
		StartCoroutine(bigborder_alpha1(frame));

		yield return new WaitForSeconds(1.02f);

		Debug.Log(">> THE current_day: "+current_day);
		// Example for current_day 3: the boxes read CSV rows 4, 5, 6 and 10 and are labelled DAY
		// 4, 5, 6 and 10.
		int count = current_day;

		for (int i = 0; i < 4; i++) {
			
			UISprite smallbox2 = Toolkit1.addSprite("shop_icon_bg.jpg", 0, 0, -1);
			if (SceneLoader.Device_Type == DeviceResolutionType.IpadRetina) {
				smallbox2.setSize(windowwidth * 0.23f, windowheight * 0.29f);
			} else {
				smallbox2.setSize(windowwidth * 0.24f, windowheight * 0.29f);
			}
			smallbox2.parentUIObject = leaderBoardBackground;

			AddInfoOfUser(smallbox2,count);

			if (i % 4 == 0) {
				smallbox2.positionFromTopLeft (0.16f, 0.04f);
				count++;
			} else if (i % 4 == 1) {
				smallbox2.positionFromTopLeft (0.16f, 0.26f);
				count++;
			} else if (i % 4 == 2) {
				smallbox2.positionFromTopLeft (0.16f, 0.48f);
				// After the third box, count jumps so the fourth box shows the next day divisible
				// by 5 (10, 15, 20, 25 or 30); at day 25 or later no jump happens and it shows
				// current_day + 3.
				if (current_day < 5)
				{
					count = 9;
				}
				else
				if (current_day < 10)
				{
					count = 14;
				}
				else
				if (current_day < 15)
				{
					count = 19;
				}
				else
				if (current_day < 20)
				{
					count = 24;
				}
				else
				if(current_day <25)
				{
					count = 29;
				}
			} else if (i % 4 == 3) {
				smallbox2.positionFromTopRight (0.16f, 0.04f);
			}
			bigBox[i] = smallbox2;
		}
		// From here k holds day - 1 for buttonPressed.
		k = current_day7;

		// Created hidden and only revealed after the boxes have started sliding in, so it cannot
		// be pressed mid-build.
		collect = UIButton.create(Toolkit3, "Upgrade icon.png", "Upgrade icon.png", 0, 0, -2);
		collect.Name = "collect";
		collect.showScaleAnim = true;
		collect.onTouchUpInside += buttonPressed;
		collect.parentUIObject = leaderBoardBackground;
		collect.touchDownSound = sound;
		cancelButtonName = text3.addTextInstance("COLLECT", 0, 0, 1, -3);
		cancelButtonName.parentUIObject = collect;
		cancelButtonName.positionFromCenter(0.04f, 0.02f);
		cancelButtonName.color = GlobalScript.creamColor;
		collect.hidden = true;
		cancelButtonName.hidden = true;

		if (SceneLoader.Device_Type == DeviceResolutionType.IpadRetina) {
			collect.positionFromBottom(0.021f);
		} else {
			collect.positionFromBottom(0.04f);
		}


		// Each box is pushed 3000 units right after its final position is stored, then slides back
		// over 2 s.
		for (int i = 0; i < 4; i++) {
			locPos[i] = bigBox[i].localPosition;
			bigBox[i].localPosition += Vector3.right * 3000f;
		}

		// 0.2 s between launches gives the staggered entrance; all four slides overlap.
		yield return new WaitForSeconds(0.2f);
		StartCoroutine(bigbox1(bigBox[0], locPos[0]));

		yield return new WaitForSeconds(0.2f);
		StartCoroutine(bigbox2(bigBox[1], locPos[1]));

		yield return new WaitForSeconds(0.2f);
		StartCoroutine(bigbox3(bigBox[2], locPos[2]));

		yield return new WaitForSeconds(0.2f);
		StartCoroutine(bigbox4(bigBox[3], locPos[3]));

		yield return new WaitForSeconds(0.2f);


		// The button and label scale down from double size; the arrow follows one frame later.
		collect.hidden = false;
		cancelButtonName.hidden = false;
		collect.scaleFrom(0.5f, new Vector3(2, 2, 1), Easing.Exponential.easeOut);
		yield return 0;
		nextarrow.hidden = false;
		nextarrow.scaleFrom(0.3f, new Vector3(2, 2, 1), Easing.Exponential.easeOut);
		yield return 0;
	}
	/// <summary>
	/// bigbox1 to bigbox4 are identical: each eases its box to the stored position over 2 s and
	/// then waits just past the tween's end.
	/// </summary>
	IEnumerator bigbox1(UISprite sender, Vector3 position)
	{
		sender.positionTo(2f, position, Easing.Exponential.easeOut);
		yield return new WaitForSeconds(2.01f);
	}
	IEnumerator bigbox2(UISprite sender, Vector3 position)
	{
		sender.positionTo(2f, position, Easing.Exponential.easeOut);
		yield return new WaitForSeconds(2.01f);
	}
	IEnumerator bigbox3(UISprite sender, Vector3 position)
	{
		sender.positionTo(2f, position, Easing.Exponential.easeOut);
		yield return new WaitForSeconds(2.01f);
	}
	IEnumerator bigbox4(UISprite sender, Vector3 position)
	{
		sender.positionTo(2f, position, Easing.Exponential.easeOut);
		yield return new WaitForSeconds(2.01f);
	}
	/// <summary>
	/// Moves the panel to a hard-coded target over 1 s; IphoneWide, Iphone6 and Iphone6p scale the
	/// target from a 1136x640 reference.
	/// </summary>
	IEnumerator giftboxposition()
	{
		switch (SceneLoader.Device_Type) {
		case DeviceResolutionType.Ipad:
			{
				barsbig1.positionTo (1f, new Vector3 (310.3f, -440.4f, -30.6527f), Easing.Linear.easeOut);
				break;
			}
		case DeviceResolutionType.IpadRetina:
			{
				barsbig1.positionTo (1f, new Vector3 (600.3f, -870.4f, -30.6527f), Easing.Linear.easeOut);
				break;
			}
		case DeviceResolutionType.Iphone:
			{
				barsbig1.positionTo (1f, new Vector3 (290.3f, -350.4f, -30.6527f), Easing.Linear.easeOut);
				break;
			}
		case DeviceResolutionType.IphoneWide:
			{
				barsbig1.positionTo (1f, new Vector3 (370.3f * Screen.width / 1136f, -350.4f * Screen.height / 640f, -30.6527f), Easing.Linear.easeOut);
				break;
			}
		case DeviceResolutionType.Iphone6:
			{
				barsbig1.positionTo (1f, new Vector3 (370.3f * Screen.width / 1136f, -340.4f * Screen.height / 640f, -30.6527f), Easing.Linear.easeOut);
				break;
			}
		case DeviceResolutionType.Iphone6p:
			{
				barsbig1.positionTo (1f, new Vector3 (370.3f * Screen.width / 1136f, -340.4f * Screen.height / 640f, -30.6527f), Easing.Linear.easeOut);
				break;
			}
		}
		yield return new WaitForSeconds(1.1f);

		// The effect spawns half a width right and half a height down from the panel's
		// localPosition once the 1 s move has finished.
		GlobalScript.instance.PlayHudEffect(new Vector3(barsbig1.localPosition.x+barsbig1.width/2, barsbig1.localPosition.y-barsbig1.height/2, -45f), 31, gameObject);
	}
	IEnumerator leaderBoardBackground_scale(UISprite sender)
	{
		sender.scaleFromTo(0.7f, new Vector3(0.3f, 0.3f, 0.3f), new Vector3(1, 1, 1), Easing.Linear.easeOut);
		yield return new WaitForSeconds(0.71f);
	}
	IEnumerator leaderBoardBackground_alpha(UISprite sender)
	{
		// Alpha starts at -0.5, so with linear easing it stays at or below zero for the first
		// third (about 0.23 s) of the 0.7 s fade.
		sender.alphaFromTo(0.7f, -0.5f, 1, Easing.Linear.easeOut);
		yield return new WaitForSeconds(0.71f);
	}
	IEnumerator bigborder_alpha(UISprite sender)
	{
		sender.alphaFromTo(0.7f, -0.5f, 1, Easing.Linear.easeOut);
		yield return new WaitForSeconds(0.71f);
	}
	/// <summary>
	/// Despite its name this scales rather than fades, matching leaderBoardBackground_scale.
	/// </summary>
	IEnumerator bigborder_alpha1(UISprite sender)
	{
		sender.scaleFromTo(0.7f, new Vector3(0.3f, 0.3f, 0.3f),  new Vector3(1, 1, 1), Easing.Linear.easeOut);
		yield return new WaitForSeconds(0.71f);
	}
	IEnumerator bigborder_alpha2(UISprite sender)
	{
		sender.scaleFromTo(0.7f, new Vector3(0.3f, 0.3f, 0.3f), new Vector3(1, 1, 1), Easing.Linear.easeOut);
		yield return new WaitForSeconds(0.71f);
	}
	/// <summary>
	/// Fills a day box with a header strip, the label DAY srNum + 1, and the image and text from
	/// option 0 of CSV row srNum + 1.
	/// </summary>
	public void AddInfoOfUser(UISprite parent, int srNum)
	{
		
		UISprite days = Toolkit1.addSprite("Header_Inapp_box.png", 0, 0, -1);
		days.setSize(parent.width, parent.height * 0.2f);
		days.parentUIObject = parent;
		days.positionFromTop (0f);

		int Daysnumber = srNum + 1;
		var DayText = text3.addTextInstance ("DAY "+Daysnumber, 0, 0, 1f, -1);
		DayText.parentUIObject = days;
		DayText.positionCenter();
		DayText.color = GlobalScript.creamColor;
		// Centred on the header strip first, then reparented to the box so it moves with it.
		DayText.parentUIObject = parent;

		// This type must be 0 to 4 to index giftImages.
		int giftType = int.Parse(CSVDailyBonus[srNum + 1][0][2]);
		var giftIMAGE = Toolkit1.addSprite (giftImages[giftType], 0, 0, -1);
		giftIMAGE.parentUIObject = parent;
		giftIMAGE.positionCenter();

		// The CSV text uses ^ in place of commas; they are restored for display.
		var CommonText = text3.addTextInstance(CSVDailyBonus[srNum + 1][0][1].Replace("^", ","), 0, 0, 0.8f);
		CommonText.parentUIObject = parent;
		CommonText.color = GlobalScript.creamColor;
		CommonText.positionFromBottom(0.13f);
	}
	/// <summary>
	/// Builds today's reward on barsbig1 and, for gift type 4, picks randomint, which buttonPressed
	/// later uses.
	/// </summary>
	public void AddInfoOfUser1(UISprite parent, int srNum)
	{
		UISprite days = Toolkit1.addSprite("Header_Inapp_box.png", 0, 0);
		days.setSize(parent.width * 0.8f, parent.height * 0.2f);
		days.parentUIObject = parent;
		days.positionFromTopLeft (-0.21f, 0.42f);
		// The header strip is hidden and serves only as the anchor the label is positioned from.
		days.hidden = true;

		// Text scale differs by device: fixed 1 on these three types, otherwise proportional to
		// the panel height.
		if (SceneLoader.Device_Type == DeviceResolutionType.Iphone6  || SceneLoader.Device_Type == DeviceResolutionType.Iphone6p || SceneLoader.Device_Type == DeviceResolutionType.IphoneWide) {
			parent.positionFromCenter (0, 0);

			var CommonText = text3.addTextInstance ("TODAY'S REWARD!", 0, 0, 1f, 0);
			CommonText.parentUIObject = days;
			CommonText.color = GlobalScript.creamColor;
			CommonText.positionFromBottom (0.1f, -0.4f);
			CommonText.parentUIObject = parent;
		} else if (SceneLoader.Device_Type == DeviceResolutionType.IpadRetina) {
			var CommonText = text3.addTextInstance ("TODAY'S REWARD!", 0, 0, parent.height * 0.004f, 0);
			CommonText.parentUIObject = days;
			CommonText.color = GlobalScript.creamColor;
			CommonText.positionFromBottom (0.1f, -0.4f);
			CommonText.parentUIObject = parent;
		} else {
			var CommonText = text3.addTextInstance ("TODAY'S REWARD!", 0, 0, parent.height * 0.007f, 0);
			CommonText.parentUIObject = days;
			CommonText.color = GlobalScript.creamColor;
			CommonText.positionFromBottom (0.1f, -0.4f);
			CommonText.parentUIObject = parent;
		}



		int giftType = int.Parse(CSVDailyBonus[srNum + 1][0][2]);
		Debug.Log("gift type is "+giftType);
		if (giftType == 4)
		{
			// Integer Random.Range excludes the upper bound, so randomint is 1 to Count - 1 and
			// never the default option 0.
			randomint = Random.Range(1, CSVDailyBonus[srNum + 1].Count);
			Debug.Log("randomint  is "+randomint);

			var giftIMAGE1 = Toolkit1.addSprite (giftImages[int.Parse(CSVDailyBonus[srNum + 1][randomint][2])], 0, 0, -2);
			giftIMAGE1.parentUIObject = parent;
			// Heart rewards (image 3) get four extra heart sprites offset around the main one,
			// added identically in the else branch.
			if (int.Parse (CSVDailyBonus [srNum + 1] [randomint] [2]) == 3) {
				giftIMAGE1.positionFromCenter (0, -0.15f);

				for (int i = 0; i < 2; i++) {
					var BlurImage = Toolkit1.addSprite (giftImages [3], 0, 0, -2);
					BlurImage.parentUIObject = giftIMAGE1;
					if (i % 2 == 0) {
						BlurImage.positionFromTopLeft (1.5f, -1.5f);
					} else {
						BlurImage.positionFromTopLeft (-1.5f, -1.5f);
					}
					BlurImage.parentUIObject = parent;
				}
				for (int i = 0; i < 2; i++) {
					var BlurImage = Toolkit1.addSprite (giftImages [3], 0, 0, -2);
					BlurImage.parentUIObject = giftIMAGE1;
					if (i % 2 == 0) {
						BlurImage.positionFromTopRight (1.5f, -1.5f);
					} else {
						BlurImage.positionFromTopRight (-1.5f, -1.5f);
					}
					BlurImage.parentUIObject = parent;
				}
			} else {
				giftIMAGE1.positionFromCenter (0, -0.15f);
			}
		}
		else
		{
			var giftIMAGE1 = Toolkit1.addSprite (giftImages[giftType], 0, 0, -2);
			giftIMAGE1.parentUIObject = parent;
			if (giftType == 3) {
				giftIMAGE1.positionFromCenter (0, -0.15f);
				for (int i = 0; i < 2; i++) {
					var BlurImage = Toolkit1.addSprite (giftImages [3], 0, 0, -2);
					BlurImage.parentUIObject = giftIMAGE1;
					if (i % 2 == 0) {
						BlurImage.positionFromTopLeft (1.5f, -1.5f);
					} else {
						BlurImage.positionFromTopLeft (-1.5f, -1.5f);
					}
					BlurImage.parentUIObject = parent;
				}
				for (int i = 0; i < 2; i++) {
					var BlurImage = Toolkit1.addSprite (giftImages [3], 0, 0, -2);
					BlurImage.parentUIObject = giftIMAGE1;
					if (i % 2 == 0) {
						BlurImage.positionFromTopRight (1.5f, -1.5f);
					} else {
						BlurImage.positionFromTopRight (-1.5f, -1.5f);
					}
					BlurImage.parentUIObject = parent;
				}
			} else {
				giftIMAGE1.positionFromCenter (0, -0.15f);
			}

		}
        // Narrow wrapping keeps the reward description within the panel.
        text3.wrapMode = UITextLineWrapMode.MinimumLength;
        text3.lineWrapWidth = 100f * (Screen.width / 1024f);
        var CommonText1 = text3.addTextInstance("" +CSVDailyBonus[srNum + 1][randomint][1].Replace("^", ","), 0, 0);
		CommonText1.parentUIObject = parent;
		CommonText1.color = GlobalScript.creamColor;
		CommonText1.positionFromRight(0.13f);
        // text3 is shared with every other label, so the wider wrap width is put back for later
        // text.
        text3.lineWrapWidth = 1000f * (Screen.width / 1024f);

    }
	/// <summary>
	/// Only "collect" and "back" do anything; both end in destroy, and only collect grants a
	/// reward.
	/// </summary>
	void buttonPressed(UIButton sender)
	{
		if (sender.Name == "collect")
		{
			Debug.Log(">> THE k :" + k);

			// Reads the type and amount from the same row and option that AddInfoOfUser1
			// displayed.
			int grenadeCount = int.Parse(CSVDailyBonus[k + 1][randomint][2]);
			int CashAmount = int.Parse(CSVDailyBonus[k + 1][randomint][3]);

			switch (grenadeCount)
			{
				
				case 0:
					GlobalScript.Cash += CashAmount;
					break;
				case 1:
					// Fire power and health replace the stored increment instead of adding to it,
					// and are persisted under playerId-prefixed keys.
					GlobalScript.firepowerInc=CashAmount;
					Debug.Log(">> FP Added : "+GlobalScript.firepowerInc);
					AppPrefsNew.SetInt(GlobalScript.playerId+"FpInr",GlobalScript.firepowerInc);
					break;
				case 2:
					GlobalScript.Coin += CashAmount;
					break;
				case 3:
					GlobalScript.healthInc=CashAmount;

					Debug.Log(">> HH Added: "+GlobalScript.healthInc);
					AppPrefsNew.SetInt(GlobalScript.playerId+"HInr",GlobalScript.healthInc);
					break;
				case 4:
					// Integer range 0 to 3 picks one of four fixed rewards; the CSV amount is
					// ignored for this type.
					int randomm = Random.Range(0, 4);
					if (randomm == 0) {
						GlobalScript.grenades += 9;
						RewardShow.Show(RewardShowType.Grenade, 9);
					}
					if (randomm == 1) {
						GlobalScript.Cash += 2000;
						RewardShow.Show(RewardShowType.Cash, 2000);

					}
					if (randomm == 2) {
						GlobalScript.Cash += 10000;
						RewardShow.Show(RewardShowType.Cash, 10000);

					}
					if (randomm == 3) {
						GlobalScript.Coin += 10;
						RewardShow.Show(RewardShowType.Coin, 10);
					}
					break;
			}

			// The game data is saved and the collected flag flushed before the popup starts
			// closing.
			GlobalScript.savedata (false);
			AppPrefsNew.SetBool ("gift_collected", true);
			AppPrefsNew.Flush ();
			Debug.Log ("gift collected value:" + AppPrefsNew.GetBool ("gift_collected"));

			StartCoroutine(destroy());
		}
		else if (sender.Name == "back")
		{
			// Marks the gift as not collected and sets the flag on this popup's toolkits.
			AppPrefsNew.SetBool("gift_collected", false);
			AppPrefsNew.Flush();
			Toolkit1.useOutsideTouchControl = true;
			Toolkit3.useOutsideTouchControl = true;
			StartCoroutine(destroy());
		}
		if (sender.Name == "cancelButton")
		{
		}
	}
	
	/// <summary>
	/// Waits a frame, shrinks the button and resets box scales, then lets SceneLoader hide the UI;
	/// the object is destroyed only in that callback.
	/// </summary>
	IEnumerator destroy()
	{
		yield return null;
		collect.scaleTo(0.1f, new Vector3(0, 0, 0), Easing.Exponential.easeOut);
		for (int i = 3; i >= 0; i--)
		{
			bigBox[i].scale = new Vector3(1, 1, 1);
		}
		
		yield return new WaitForSeconds(0.11f);
		if (SceneLoader.Instance != null)
		{
			SceneLoader.Instance.HideUI(transform, delegate
			{
				// The callback restores toolkit touches and clears clearWayForBonus before
				// destroying the popup.
				enableToolkitTouches();
				GlobalScript.clearWayForBonus = false;
				Destroy(gameObject);
			});
		}
	}

	/// <summary>
	/// Runs every frame: any listed overlay screen being present releases the recorded toolkits;
	/// otherwise, when the purchase screen exists but is inactive, all toolkits are blocked again
	/// and this popup's own two are released.
	/// </summary>
	void Update()
	{

		if ((SettingsLanlerio.instance) || (AboutUsScript.instance) || (NotificationScreenScript.instance) || ((SalesIconClick.instance) && (SalesIconClick.instance.gameObject.activeSelf))) {
			enableToolkitTouches ();
		} else if (InAppPurchases.instance && InAppPurchases.instance.gameObject.activeSelf == false) {
			// Re-finds every toolkit and overwrites the recorded arrays on each such frame.
			disableToolkitTouches ();
			Toolkit1.useOutsideTouchControl = false;
			Toolkit3.useOutsideTouchControl = false;
		}
	}



}
