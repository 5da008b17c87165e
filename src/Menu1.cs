/*
 * Builds and runs a mission-select menu with the UIToolkit sprite system: a full-screen map
 * backdrop that fades in from black, header counters, four mission tabs with looping frame
 * animations, and overlay panels that are parked above the screen and later tweened into view or
 * off to the right. Start creates the headers and fonts, then calls start, which builds everything
 * else, saves each tab's resting position in poss, and schedules reset and the return of touch
 * input. Touching a tab slides all tabs away, drops the mission panel, records the choice in
 * played and GlobalScript.episode, and stops playanim. The panel's cross calls reset, which brings
 * the tabs back; its next button fades black_plane to opaque and loads Menu2.
 * UIToolkit.isTouchActive is shared global state that is switched off during startup and the
 * settings animation and back on when they end, and the disabled flags block the header buttons
 * while the mission or purchase panel is up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Menu1 : MonoBehaviour
{
	/// <summary>
	/// imageToolkit draws the image sprites and buttons; corebutton is the exception and uses the
	/// create overload that takes no toolkit. textToolkit backs the three fonts.
	/// </summary>
	public UIToolkit imageToolkit;
	public UIToolkit textToolkit;

	/// <summary>
	/// map receives a GUITexture holding the backdrop in start. The material alpha of black_plane
	/// runs from opaque to clear when the menu opens and from clear to opaque before Menu2 loads.
	/// </summary>
	public GameObject map, black_plane;
	/// <summary>
	/// Entry i becomes 1 once mission tab i has been touched; playanim reads indices 0 to 3 to
	/// choose the green sprites over the blue ones.
	/// </summary>
	int[] played = new int[5];
	public AudioClip SoundClick;
	public AudioClip SoundWhoosh;
	public AudioClip SoundEnter;

	public bool NotOn = false;

	int i = 0;
	/// <summary>
	/// Tab buttons for missions 0 to 3; buttonUnPressedForCorebuttons matches their Name strings to
	/// pick the mission index.
	/// </summary>
	UIButton corebutton, corebutton1, corebutton2, corebutton3, corebutton4;
	/// <summary>
	/// Shared handlers tell these buttons apart by the Name strings set in start, so a renamed
	/// button silently stops matching its branch.
	/// </summary>
	UIButton FreeCash, Settings, SettingsBG, On1, On2, Off1, Off2, crossSett, crossInapp, coin, cash,
	score, coin8, coin10, coin11, daily9, next13, cancel14, continue15, plus1, plus2, InApp;
	/// <summary>
	/// animG6 is the mission panel, Sett holds the sound and music rows, and inappbg holds the cash
	/// sprites; each is placed above the screen until a handler tweens it in.
	/// </summary>
	UISprite header1, header2, animG6, Sett, sound, music, inappbg, cash1, cash2, cash3;
	/// <summary>
	/// Per mission index 0 to 3: SpriteB1 and SpriteBout1 are the blue inner and outer sprites,
	/// SpriteG1 and SpriteGout1 the green ones; each array has five slots and start fills four.
	/// </summary>
	UISprite[] SpriteB1, SpriteBout1, SpriteG1, SpriteGout1;
	UISpriteAnimation[] blueanim1, blueanimOut1, redanim1, redanimOut1, greenanim1, greenanimOut1;
	/// <summary>
	/// Slots 0 to 3 hold the resting positions of the four mission labels, which reset reads; slot
	/// 4 holds SettingsBG's position.
	/// </summary>
	Vector3[] poss;
#pragma warning disable 0649
	Color blue, gray, yellow;
#pragma warning restore 0649
	UIText text1, text2, text3;
	UITextInstance textmission, textmission1, textmission2, textmission3;


	// Use this for initialization
	void Start()
	{
		// Touch stays off while the menu is built and animates in; start invokes playsound at 0.2
		// s, which invokes EnableTouch 0.5 s later, so input returns 0.7 s after start runs.
		UIToolkit.isTouchActive = false;
		played[0] = 0;
		played[1] = 0;
		played[2] = 0;
		played[3] = 0;
		played[4] = 0;
		// header1 and header2 are parents for plus2, InApp and the three counters built in start,
		// so both must exist before start() is called.
		header1 = UIButton.create(imageToolkit, "Header 1.png", "Header 1.png", 0, 0);  // creates a UIButton
		header1.positionFromTopLeft(0.005f, 0.04f);
		header1.position += Vector3.forward * 1f; ;

		header2 = UIButton.create(imageToolkit, "Header 2.png", "Header 2.png", 0, 0);  // creates a UIButton
		header2.positionFromTopRight(0.005f, 0.04f);
		header2.position += Vector3.forward * 1f; ;

		// plus2 and InApp share buttonPressedForheader; both get the scale pulse, and only the
		// "plus2" Name opens the purchase panel.
		plus2 = UIButton.create(imageToolkit, "Plus sign.png", "Plus sign.png", 0, 0);  // creates a UIButton
		plus2.Name = "plus2";
		plus2.centerize();
		plus2.parentUIObject = header1;
		plus2.positionFromCenter(0f, 0.422f);
		plus2.touchDownSound = SoundWhoosh;
		plus2.onTouchUpInside += buttonPressedForheader;


		InApp = UIButton.create(imageToolkit, "Game-center-hero.png", "Game-center-hero.png", 0, 0);  // creates a UIButton
		InApp.Name = "InApp";
		InApp.centerize();
		InApp.parentUIObject = header2;
		InApp.positionFromLeft(0.03f);
		InApp.touchDownSound = SoundWhoosh;
		InApp.onTouchUpInside += buttonPressedForheader;





		// text1 draws the header counters, and text2 draws the mission labels, FREE, NEXT and the
		// panel name.
		text1 = new UIText(textToolkit, "Square_30", "Square_30.png");
		text2 = new UIText(textToolkit, "Days_24", "Days_24.png");
		text3 = new UIText(textToolkit, "Days_40", "Days_40.png");
		// Called last because it parents texts to header1 and header2 and uses text1 and text2.
		start();
	}

	/// <summary>
	/// Alpha drops by deltaTime/2 each frame, so the plane goes from opaque black to clear in about
	/// 2 seconds whatever the frame rate.
	/// </summary>
	IEnumerator FadeOut()
	{
		Debug.Log("Faddddd");
		float alpha = 1f;
		while (alpha > 0)
		{
			black_plane.GetComponent<Renderer>().material.color = new Color(0f, 0f, 0f, alpha);
			alpha -= Time.deltaTime / 2f;

			yield return null;
		}
		// The loop exits after decrementing, so the last alpha it wrote was still slightly above
		// zero; this pins it to exactly 0.
		black_plane.GetComponent<Renderer>().material.color = new Color(0f, 0f, 0f, 0);
		Debug.Log("Faddddd");
	}

	void start()
	{

		// GetComponent returns null when map has no GUITexture, so one is added only in that case
		// before it is configured.
		if (!map.GetComponent<GUITexture>())
		{
			map.AddComponent<GUITexture>();
		}

		GUITexture guiTexture = map.GetComponent<GUITexture>();
		// Resources.Load gives null for a missing path, and the as cast gives null for a
		// non-Texture asset; either way the texture stays empty.
		guiTexture.texture = Resources.Load("Menu/Map screen") as Texture;
		// The inset is the full screen size, shifted back by half of it, so a GUITexture whose
		// transform sits at the viewport centre spans the whole screen.
		guiTexture.pixelInset = new Rect(-Screen.width / 2, -Screen.height / 2, Screen.width, Screen.height);
		black_plane.active = true;
		// x W/2 and y -H/2 are the screen centre under the downward-negative y that the panel code
		// uses; z is -7.
		black_plane.transform.position = new Vector3(Screen.width / 2, -Screen.height / 2, -7f);
		black_plane.GetComponent<Renderer>().material.color = new Color(0f, 0f, 0f, 0);
		// Alpha was just set to 0, but StartCoroutine runs FadeOut up to its first yield at once,
		// which writes alpha 1 in the same frame, so the plane starts opaque.
		StartCoroutine("FadeOut");
		poss = new Vector3[5];
		// FreeCash is disabled by the handlers that open a panel and re-enabled by
		// buttonPressedForNext.
		FreeCash = UIButton.create(imageToolkit, "Free.png", "Free_2.png", 0, 0);  // creates a UIButton
		FreeCash.positionFromTopLeft(0.7f, 0.0f);
		FreeCash.touchDownSound = SoundWhoosh;
		FreeCash.position += Vector3.forward * 1f; ;

		UITextInstance freetext1 = text2.addTextInstance("FREE", 0f, 0f, 1f, 0, Color.black);
		freetext1.alignMode = UITextAlignMode.Center;
		freetext1.parentUIObject = FreeCash;
		freetext1.positionFromLeft(0.01f);

		SettingsBG = UIButton.create(imageToolkit, "Settings_bg.png", "Settings_bg.png", 0, 0);  // creates a UIButton
		SettingsBG.Name = "SettingsBG";
		// The negative right margin places SettingsBG partly past the right edge; showsettings
		// slides it left by half its width and hidesettings slides it back.
		SettingsBG.positionFromTopRight(0.7f, -0.35f);
		SettingsBG.position += Vector3.forward * 1f; ;
		// Recorded after the one-unit z push on the line above.
		poss[4] = SettingsBG.position;
		NotOn = true;
		Settings = UIButton.create(imageToolkit, "Settings.png", "Settings.png", 0, 0);  // creates a UIButton
		Settings.Name = "Settings";
		Settings.centerize();
		// Settings is parented to SettingsBG, so it travels with the slide while the coroutines
		// spin it.
		Settings.parentUIObject = SettingsBG;
		Settings.positionFromTopLeft(0.1f, 0.05f);
		Settings.touchDownSound = SoundWhoosh;
		Settings.onTouchUpInside += buttonPressedForSettings;

		inappbg = imageToolkit.addSprite("inappbg.jpg", 0, 0);
		// x centres the panel; y = height + 100 puts it above the top edge, because visible rows
		// have negative y, as the centring target in buttonPressedForheader shows.
		inappbg.position = new Vector3((Screen.width - inappbg.width) / 2, inappbg.height + 100f, -5f);

		cash1 = imageToolkit.addSprite("1Cash.png", 0, 0, -5);
		cash1.parentUIObject = inappbg;
		cash1.positionFromTopLeft(0.4f, 0.05f);

		cash2 = imageToolkit.addSprite("2Cash.png", 0, 0, -5);
		cash2.parentUIObject = inappbg;
		// cash2 and cash3 are chained to the right of the sprite before them with 23 and 15 pixel
		// gaps; for example, cash1 100 wide at x 40 puts cash2 at x 163.
		cash2.position = cash1.position + Vector3.right * (cash1.width + 23);

		cash3 = imageToolkit.addSprite("3Cash.png", 0, 0, -5);
		cash3.parentUIObject = inappbg;
		cash3.position = cash2.position + Vector3.right * (cash2.width + 15);




		SpriteBout1 = new UISprite[5];
		SpriteB1 = new UISprite[5];
		SpriteGout1 = new UISprite[5];
		SpriteG1 = new UISprite[5];

		// Each mission slot gets four sprites at the same spot: blue frame and icon for a mission
		// not yet played, green frame and icon for a played one. The coordinates passed to
		// addSprite are overwritten by the placement below.
		SpriteBout1[0] = imageToolkit.addSprite("frame-31.psd", 150, -100);
		SpriteB1[0] = imageToolkit.addSprite("1-blue.psd", 150, -100);
		SpriteGout1[0] = imageToolkit.addSprite("frame-1.psd", 150, -100);
		SpriteG1[0] = imageToolkit.addSprite("green1.psd", 150, -100);
		corebutton = UIButton.create("mission tab black.png", "mission tab black.png", 0, 0);
		corebutton.positionFromTopLeft(0.29947916f, 0.16113281f);
		corebutton.Name = "corebutton";
		// Both handlers hang on the same touch-up event and run in subscription order, so the
		// pulse and slide-out start before the mission panel drops in and the choice is recorded.
		corebutton.onTouchUpInside += buttonPressedForCorebuttons;
		corebutton.onTouchUpInside += buttonUnPressedForCorebuttons;
		corebutton.touchDownSound = SoundClick;


		SpriteBout1[1] = imageToolkit.addSprite("frame-31.psd", 120, -120);
		SpriteB1[1] = imageToolkit.addSprite("1-blue.psd", 120, -120);
		SpriteGout1[1] = imageToolkit.addSprite("frame-1.psd", 120, -120);
		SpriteG1[1] = imageToolkit.addSprite("green1.psd", 120, -120);
		corebutton1 = UIButton.create(imageToolkit, "mission tab black.png", "mission tab black.png", 0, 0);
		corebutton1.positionFromTopLeft(0.3450521f, 0.3564453f);
		corebutton1.Name = "corebutton1";
		corebutton1.onTouchUpInside += buttonPressedForCorebuttons;
		corebutton1.onTouchUpInside += buttonUnPressedForCorebuttons;
		corebutton1.touchDownSound = SoundClick;

		SpriteBout1[2] = imageToolkit.addSprite("frame-31.psd", 365, -120);
		SpriteB1[2] = imageToolkit.addSprite("1-blue.psd", 365, -120);
		SpriteGout1[2] = imageToolkit.addSprite("frame-1.psd", 365, -120);
		SpriteG1[2] = imageToolkit.addSprite("green1.psd", 365, -120);
		corebutton2 = UIButton.create(imageToolkit, "mission tab black.png", "mission tab black.png", 0, 0);
		corebutton2.positionFromTopLeft(0.3450521f, 0.5810547f);
		corebutton2.Name = "corebutton2";
		corebutton2.onTouchUpInside += buttonPressedForCorebuttons;
		corebutton2.onTouchUpInside += buttonUnPressedForCorebuttons;
		corebutton2.touchDownSound = SoundClick;

		SpriteBout1[3] = imageToolkit.addSprite("frame-31.psd", 417, -152);
		SpriteB1[3] = imageToolkit.addSprite("1-blue.psd", 417, -152);
		SpriteGout1[3] = imageToolkit.addSprite("frame-1.psd", 417, -152);
		SpriteG1[3] = imageToolkit.addSprite("green1.psd", 417, -152);
		corebutton3 = UIButton.create(imageToolkit, "mission tab black.png", "mission tab black.png", 220, 800);
		corebutton3.positionFromTopLeft(0.3059896f, 0.7910156f);
		corebutton3.Name = "corebutton3";
		corebutton3.onTouchUpInside += buttonPressedForCorebuttons;
		corebutton3.onTouchUpInside += buttonUnPressedForCorebuttons;
		corebutton3.touchDownSound = SoundClick;

		// Each label is centred on its tab at width/2 and lowered by height/6; the first label
		// gets z -2 and the others -5.
		textmission = text2.addTextInstance("MISSION-1", 0f, 0f, 0.9f, 0);
		textmission.autoRefreshPositionOnScaling = false;
		textmission.alignMode = UITextAlignMode.Center;
		textmission.position = corebutton.position + Vector3.right * corebutton.width / 2 - Vector3.up * (corebutton.height / 6);
		textmission.position = textmission.position + Vector3.forward * -2f;
		// Parenting the tab under its label makes the label the single handle that the tweens and
		// reset move; the tab and, later, its sprites follow it.
		corebutton.parentUIObject = textmission;
		// Saved before the labels are lifted 1000 units at the end of start, so reset can put them
		// back.
		poss[0] = textmission.position;

		textmission1 = text2.addTextInstance("MISSION-2", 0f, 0f, 0.9f, 0);
		textmission1.autoRefreshPositionOnScaling = false;
		textmission1.alignMode = UITextAlignMode.Center;
		textmission1.position = corebutton1.position + Vector3.right * corebutton1.width / 2 - Vector3.up * (corebutton1.height / 6) - Vector3.forward * 5f;
		corebutton1.parentUIObject = textmission1;
		poss[1] = textmission1.position;


		textmission2 = text2.addTextInstance("MISSION-3", 0f, 0f, 0.9f, 0);
		textmission2.autoRefreshPositionOnScaling = false;
		textmission2.alignMode = UITextAlignMode.Center;
		textmission2.position = corebutton2.position + Vector3.right * corebutton2.width / 2 - Vector3.up * (corebutton2.height / 6) - Vector3.forward * 5f;
		corebutton2.parentUIObject = textmission2;
		poss[2] = textmission2.position;

		textmission3 = text2.addTextInstance("MISSION-4", 0f, 0f, 0.9f, 0);
		textmission3.autoRefreshPositionOnScaling = false;
		textmission3.alignMode = UITextAlignMode.Center;
		textmission3.position = corebutton3.position + Vector3.right * corebutton3.width / 2 - Vector3.up * (corebutton3.height / 6) - Vector3.forward * 5f;
		corebutton3.parentUIObject = textmission3;
		poss[3] = textmission3.position;


		// Sprite B
		SpriteB1[0].position = corebutton.position + Vector3.right * (corebutton.width / 2.5f) - Vector3.up * corebutton.height / 1.8f + Vector3.forward * 1f;
		// Sprites sit width/2.5 right of the tab and height/1.8 below it; the inner icon is at z
		// +1 and the outer frame at z +2. For example, a 200×90 tab puts both 80 px right and 50
		// px down.
		SpriteBout1[0].position= corebutton.position + Vector3.right * (corebutton.width / 2.5f) - Vector3.up * corebutton.height / 1.8f + Vector3.forward * 2f;

		SpriteB1[1].position = corebutton1.position + Vector3.right * (corebutton1.width / 2.5f) - Vector3.up * corebutton1.height / 1.8f + Vector3.forward * 1f;
		SpriteBout1[1].position= corebutton1.position + Vector3.right * (corebutton1.width / 2.5f) - Vector3.up * corebutton1.height / 1.8f + Vector3.forward * 2f;

		SpriteB1[2].position = corebutton2.position + Vector3.right * (corebutton2.width / 2.5f) - Vector3.up * corebutton2.height / 1.8f + Vector3.forward * 1f;
		SpriteBout1[2].position= corebutton2.position + Vector3.right * (corebutton2.width / 2.5f) - Vector3.up * corebutton2.height / 1.8f + Vector3.forward * 2f;

		SpriteB1[3].position = corebutton3.position + Vector3.right * (corebutton3.width / 2.5f) - Vector3.up * corebutton3.height / 1.8f + Vector3.forward * 1f;
		SpriteBout1[3].position= corebutton3.position + Vector3.right * (corebutton3.width / 2.5f) - Vector3.up * corebutton3.height / 1.8f + Vector3.forward * 2f;

		SpriteB1[0].centerize();
		SpriteB1[1].centerize();
		SpriteB1[2].centerize();
		SpriteB1[3].centerize();
		SpriteBout1[0].centerize();
		SpriteBout1[1].centerize();
		SpriteBout1[2].centerize();
		SpriteBout1[3].centerize();



		// Parented only after placement, so the sprites keep these positions and then move with
		// their label.
		SpriteBout1[0].parentUIObject = textmission;
		SpriteBout1[1].parentUIObject = textmission1;
		SpriteBout1[2].parentUIObject = textmission2;
		SpriteBout1[3].parentUIObject = textmission3;
		SpriteB1[0].parentUIObject = textmission;
		SpriteB1[1].parentUIObject = textmission1;
		SpriteB1[2].parentUIObject = textmission2;
		SpriteB1[3].parentUIObject = textmission3;

		blueanim1 = new UISpriteAnimation[5];
		blueanimOut1 = new UISpriteAnimation[5];
		// playanim selects frames through setFrameImage using these animation names, so a name
		// here must match the string used there.
		blueanim1[0] = SpriteB1[0].addSpriteAnimation("blueanim1[0]", 0.05f, new string[] { "1-blue.psd", "2-blue.psd", "3-blue.psd", "4-blue.psd", "5-blue.psd" });
		// Outer lists hold 13 names, with frame-42 listed twice, to match counter % 13 in
		// playanim; inner lists hold 5 names to match counter1 % 5.
		blueanimOut1[0] = SpriteBout1[0].addSpriteAnimation("blueanimOut1[0]", 0.05f, new string[] { "frame-31.psd", "frame-32.psd", "frame-33.psd", "frame-34.psd", "frame-35.psd", "frame-36.psd", "frame-37.psd", "frame-38.psd", "frame-39.psd", "frame-40.psd", "frame-41.psd", "frame-42.psd", "frame-42.psd" });
		blueanim1[1] = SpriteB1[1].addSpriteAnimation("blueanim1[1]", 0.05f, new string[] { "1-blue.psd", "2-blue.psd", "3-blue.psd", "4-blue.psd", "5-blue.psd" });
		blueanimOut1[1] = SpriteBout1[1].addSpriteAnimation("blueanimOut1[1]", 0.05f, new string[] { "frame-31.psd", "frame-32.psd", "frame-33.psd", "frame-34.psd", "frame-35.psd", "frame-36.psd", "frame-37.psd", "frame-38.psd", "frame-39.psd", "frame-40.psd", "frame-41.psd", "frame-42.psd", "frame-42.psd" });
		blueanim1[2] = SpriteB1[2].addSpriteAnimation("blueanim1[2]", 0.05f, new string[] { "1-blue.psd", "2-blue.psd", "3-blue.psd", "4-blue.psd", "5-blue.psd" });
		blueanimOut1[2] = SpriteBout1[2].addSpriteAnimation("blueanimOut1[2]", 0.05f, new string[] { "frame-31.psd", "frame-32.psd", "frame-33.psd", "frame-34.psd", "frame-35.psd", "frame-36.psd", "frame-37.psd", "frame-38.psd", "frame-39.psd", "frame-40.psd", "frame-41.psd", "frame-42.psd", "frame-42.psd" });
		blueanim1[3] = SpriteB1[3].addSpriteAnimation("blueanim1[3]", 0.05f, new string[] { "1-blue.psd", "2-blue.psd", "3-blue.psd", "4-blue.psd", "5-blue.psd" });
		blueanimOut1[3] = SpriteBout1[3].addSpriteAnimation("blueanimOut1[3]", 0.05f, new string[] { "frame-31.psd", "frame-32.psd", "frame-33.psd", "frame-34.psd", "frame-35.psd", "frame-36.psd", "frame-37.psd", "frame-38.psd", "frame-39.psd", "frame-40.psd", "frame-41.psd", "frame-42.psd", "frame-42.psd" });


		// Sprite G
		SpriteG1[0].position = corebutton.position + Vector3.right * (corebutton.width / 2.5f) - Vector3.up * corebutton.height / 1.8f + Vector3.forward * 1f;
		SpriteGout1[0].position = corebutton.position + Vector3.right * (corebutton.width / 2.5f) - Vector3.up * corebutton.height / 1.8f + Vector3.forward * 2f;

		SpriteG1[1].position = corebutton1.position + Vector3.right * (corebutton.width / 2.5f) - Vector3.up * corebutton.height / 1.8f + Vector3.forward * 1f;
		SpriteGout1[1].position = corebutton1.position + Vector3.right * (corebutton.width / 2.5f) - Vector3.up * corebutton.height / 1.8f + Vector3.forward * 2f;

		SpriteG1[2].position = corebutton2.position + Vector3.right * (corebutton.width / 2.5f) - Vector3.up * corebutton.height / 1.8f + Vector3.forward * 1f;
		SpriteGout1[2].position = corebutton2.position + Vector3.right * (corebutton.width / 2.5f) - Vector3.up * corebutton.height / 1.8f + Vector3.forward * 2f;

		SpriteG1[3].position = corebutton3.position + Vector3.right * (corebutton.width / 2.5f) - Vector3.up * corebutton.height / 1.8f + Vector3.forward * 1f;
		SpriteGout1[3].position = corebutton3.position + Vector3.right * (corebutton.width / 2.5f) - Vector3.up * corebutton.height / 1.8f + Vector3.forward * 2f;

		greenanim1 = new UISpriteAnimation[5];
		greenanimOut1 = new UISpriteAnimation[5];
		// The green set mirrors the blue one, with the outer frames drawn from frame-1 to
		// frame-13.
		greenanim1[0] = SpriteG1[0].addSpriteAnimation("greenanim1[0]", 0.05f, new string[] { "green1.psd", "green2.psd", "green3.psd", "green4.psd", "green5.psd" });
		greenanimOut1[0] = SpriteGout1[0].addSpriteAnimation("greenanimOut1[0]", 0.05f, new string[] { "frame-1.psd", "frame-2.psd", "frame-3.psd", "frame-4.psd", "frame-5.psd", "frame-6.psd", "frame-7.psd", "frame-8.psd", "frame-9.psd", "frame-10.psd", "frame-11.psd", "frame-12.psd", "frame-13.psd" });
		greenanim1[1] = SpriteG1[1].addSpriteAnimation("greenanim1[1]", 0.05f, new string[] { "green1.psd", "green2.psd", "green3.psd", "green4.psd", "green5.psd" });
		greenanimOut1[1] = SpriteGout1[1].addSpriteAnimation("greenanimOut1[1]", 0.05f, new string[] { "frame-1.psd", "frame-2.psd", "frame-3.psd", "frame-4.psd", "frame-5.psd", "frame-6.psd", "frame-7.psd", "frame-8.psd", "frame-9.psd", "frame-10.psd", "frame-11.psd", "frame-12.psd", "frame-13.psd" });
		greenanim1[2] = SpriteG1[2].addSpriteAnimation("greenanim1[2]", 0.05f, new string[] { "green1.psd", "green2.psd", "green3.psd", "green4.psd", "green5.psd" });
		greenanimOut1[2] = SpriteGout1[2].addSpriteAnimation("greenanimOut1[2]", 0.05f, new string[] { "frame-1.psd", "frame-2.psd", "frame-3.psd", "frame-4.psd", "frame-5.psd", "frame-6.psd", "frame-7.psd", "frame-8.psd", "frame-9.psd", "frame-10.psd", "frame-11.psd", "frame-12.psd", "frame-13.psd" });
		greenanim1[3] = SpriteG1[3].addSpriteAnimation("greenanim1[3]", 0.05f, new string[] { "green1.psd", "green2.psd", "green3.psd", "green4.psd", "green5.psd" });
		greenanimOut1[3] = SpriteGout1[3].addSpriteAnimation("greenanimOut1[3]", 0.05f, new string[] { "frame-1.psd", "frame-2.psd", "frame-3.psd", "frame-4.psd", "frame-5.psd", "frame-6.psd", "frame-7.psd", "frame-8.psd", "frame-9.psd", "frame-10.psd", "frame-11.psd", "frame-12.psd", "frame-13.psd" });
		SpriteG1[0].centerize();
		SpriteG1[1].centerize();
		SpriteG1[2].centerize();
		SpriteG1[3].centerize();
		SpriteGout1[0].centerize();
		SpriteGout1[1].centerize();
		SpriteGout1[2].centerize();
		SpriteGout1[3].centerize();




		SpriteGout1[0].parentUIObject = textmission;
		SpriteGout1[1].parentUIObject = textmission1;
		SpriteGout1[2].parentUIObject = textmission2;
		SpriteGout1[3].parentUIObject = textmission3;
		SpriteG1[0].parentUIObject = textmission;
		SpriteG1[1].parentUIObject = textmission1;
		SpriteG1[2].parentUIObject = textmission2;
		SpriteG1[3].parentUIObject = textmission3;

		// Green sprites start hidden; playanim reveals a mission's green pair once played marks
		// that mission.
		SpriteG1[0].hidden = true;
		SpriteG1[1].hidden = true;
		SpriteG1[2].hidden = true;
		SpriteG1[3].hidden = true;
		SpriteGout1[0].hidden = true;
		SpriteGout1[1].hidden = true;
		SpriteGout1[2].hidden = true;
		SpriteGout1[3].hidden = true;


		StartCoroutine("playanim");
		// Labels, with their tabs and sprites, are lifted 1000 units out of view; reset, invoked
		// one second later, drops them back with a one-second tween.
		textmission.position += Vector3.up * 1000;
		textmission1.position += Vector3.up * 1000;
		textmission2.position += Vector3.up * 1000;
		textmission3.position += Vector3.up * 1000;
		// Invoke and StartCoroutine find methods by string at run time, so renaming reset,
		// playanim, playsound, EnableTouch or loadScene means changing these strings too.
		Invoke("reset", 1f);
		// setdigits colours sprites by index in this template, so the template must have the same
		// layout as the string that maxdigit produces: "00,000" for 5 digits, "000,000" for 6.
		UITextInstance number1 = text1.addTextInstance("00,000", 0f, 0f, 1f, 0, Color.yellow);
		number1.alignMode = UITextAlignMode.Center;
		number1.parentUIObject = header1;
		number1.positionFromTopLeft(0.25f, 0.13f);
		// 3456 with 5 digits becomes "03,456", with the leading 0 left dark grey.
		setdigits(number1, 3456, 5);

		int casshh = 62522;
		UITextInstance number11 = text1.addTextInstance("000,000", 0f, 0f, 1f, 0, Color.white);
		number11.alignMode = UITextAlignMode.Center;
		number11.parentUIObject = header1;
		number11.positionFromTopLeft(0.25f, 0.55f);
		// 62522 with 6 digits becomes "062,522", with the leading 0 left dark grey.
		setdigits(number11, casshh, 6);
		UITextInstance number2 = text1.addTextInstance("000,000", 0f, 0f, 1f, 0, Color.grey);
		number2.alignMode = UITextAlignMode.Center;
		number2.parentUIObject = header2;
		number2.positionFromTopLeft(0.25f, 0.35f);
		setdigits(number2, 7478, 6);

		animG6 = imageToolkit.addSprite("Colonel screen.png", 0, 0);
		// Parked above the screen; buttonUnPressedForCorebuttons re-parks it and tweens it down
		// each time a tab is touched.
		animG6.position = new Vector3((Screen.width - animG6.width) / 2, animG6.height + 100f, -5f);

		UITextInstance missionname = text2.addTextInstance("COLONEL RICHARD", 0f, 0f, 1f, -6);
		missionname.alignMode = UITextAlignMode.Center;
		missionname.parentUIObject = animG6;
		missionname.positionFromBottomLeft(0.17f, 0.065f);

		// next13 is handled by buttonPressedForNext, which fades black_plane in and loads Menu2.
		next13 = UIButton.create(imageToolkit, "Center button.png", "Center button_pressed.png", 0, 0, -5);  // creates a UIButton
		next13.parentUIObject = animG6;
		next13.positionFromBottomRight(0.11f, 0.2f);
		next13.onTouchUpInside += buttonPressedForNext;
		next13.touchDownSound = SoundWhoosh;
		next13.Name = "next13";

		UITextInstance next = text2.addTextInstance("NEXT", 0f, 0f, 1f, -6);
		next.alignMode = UITextAlignMode.Center;
		next.parentUIObject = next13;
		next.color = Color.black;
		next.positionFromBottomLeft(0.24f, 0.3f);
		next.parentUIObject = animG6;


		// cancel14 also goes through buttonPressedForNext; its branch sends the panel away, calls
		// reset and re-enables the tabs.
		cancel14 = UIButton.create(imageToolkit, "Cross icon.png", "Cross icon.png", 0, 0, -5);  // creates a UIButton
		cancel14.parentUIObject = animG6;
		cancel14.positionFromTopRight(-0.02f, -0.004f);
		cancel14.centerize();
		cancel14.onTouchUpInside += buttonPressedForNext;
		cancel14.touchDownSound = SoundWhoosh;
		cancel14.Name = "cancel14";

		Sett = imageToolkit.addSprite("bg.png", 0, 0);
		Sett.position = new Vector3((Screen.width - Sett.width) / 2, Sett.height + 100f, -5f);

		sound = imageToolkit.addSprite("sound.png", 0, 0, -6);
		sound.parentUIObject = Sett;
		sound.positionFromTopLeft(0.55f, 0.025f);


		Off1 = UIButton.create(imageToolkit, "offpressed.png", "off unpressed.png", 0, 0, -5);  // creates a UIButton
		Off1.parentUIObject = Sett;
		Off1.positionFromTopLeft(0.55f, 0.75f);
		Off1.Name = "SoundOff";

		On1 = UIButton.create(imageToolkit, "on unpressed.png", "on pressed.png", 0, 0, -5);  // creates a UIButton
		On1.parentUIObject = Sett;
		On1.positionFromTopLeft(0.55f, 0.5f);
		On1.Name = "SoundOn";
		music = imageToolkit.addSprite("music.png", 0, 0, -6);
		music.parentUIObject = Sett;
		music.positionFromTopLeft(0.72f, 0.025f);
		Off2 = UIButton.create(imageToolkit, "offpressed.png", "off unpressed.png", 0, 0, -5);  // creates a UIButton
		Off2.parentUIObject = Sett;
		Off2.positionFromTopLeft(0.72f, 0.75f);
		Off2.Name = "MusicOff";

		On2 = UIButton.create(imageToolkit, "on unpressed.png", "on pressed.png", 0, 0, -5);  // creates a UIButton
		On2.parentUIObject = Sett;
		On2.positionFromTopLeft(0.72f, 0.5f);
		On2.Name = "MusicOn";


		// crossSett ("Back") and crossInapp ("InappBack") route through buttonPressedForNext,
		// which matches their Name strings.
		crossSett = UIButton.create(imageToolkit, "Cross icon.png", "Cross icon.png", 0, 0, -5);  // creates a UIButton
		crossSett.parentUIObject = Sett;
		crossSett.positionFromTopRight(-0.058f, -0.032f);
		crossSett.Name = "Back";
		crossSett.onTouchUpInside += buttonPressedForNext;

		crossInapp = UIButton.create(imageToolkit, "Cross icon.png", "Cross icon.png", 0, 0, -5);  // creates a UIButton
		crossInapp.Name = "InappBack";
		crossInapp.parentUIObject = inappbg;
		crossInapp.positionFromTopRight(-0.058f, -0.032f);
		crossInapp.onTouchUpInside += buttonPressedForNext;
		// Only starts the delay that ends with EnableTouch.
		Invoke("playsound", 0.2f);


	}

	/// <summary>
	/// Writes casshh into a counter as maxdigit zero-padded digits grouped by commas. Before that,
	/// it turns every sprite of the current text dark grey, then white from the right for each
	/// significant digit and each comma between groups.
	/// </summary>
	public void setdigits(UITextInstance number2, int casshh, int maxdigit = 7)
	{
		// j walks left from the last sprite; after every third digit, if digits remain, one more
		// sprite (the comma) is whitened. For 3456 on "00,000": indices 5, 4 and 3 turn white,
		// comma 2 turns white, index 1 turns white, and index 0 stays grey.
		int j = number2.textSprites.Count - 1;
		int c = 0;
		int ex = casshh;
		number2.setColorForAllLetters(new Color(0.2f, 0.2f, 0.2f));
		// For 0 or a negative value this loop never runs and every sprite stays grey.
		while (ex > 0)
		{
			number2.textSpriteAtIndex(j--).color = new Color(1f, 1f, 1f);
			c++;
			ex /= 10;
			if (c % 3 == 0)
			{
				if (ex > 0)
				{
					number2.textSpriteAtIndex(j--).color = new Color(1f, 1f, 1f);
				}
			}

		}
		int k = casshh;
		string a = string.Empty;
		int s = maxdigit;
		Debug.Log("maxd :" + s);
		int r = 0;
		bool x = false;
		// Each pass takes s % 3 as the size of the leftmost group and subtracts 3. If s is still
		// at least 0, a full three-digit group is prepended; otherwise the 2- or 1-digit remainder
		// is, and s falling below zero ends the loop. For 3456 with 5: s=5 gives "456", k=3; s=2
		// gives "03", so the result is "03,456".
		while (s > 0)
		{
			r = s % 3;
			s -= 3;
			if (s >= 0)
			{
				int y = k % 1000;
				if (!x)
				{
					a = string.Format("{0:000}", y) + a;
				}
				else
				{
					a = string.Format("{0:000}", y) + "," + a;
				}
				// Digits beyond maxdigit are dropped: 1234567 with maxdigit 6 gives "234,567".
				k /= 1000;
				x = true;
			}
			else if (r > 1)
			{
				int y = k % 100;
				if (!x)
				{
					a = string.Format("{0:00}", y) + a;
				}
				else
				{
					a = string.Format("{0:00}", y) + "," + a;
				}
				k /= 1000;
				x = true;
			}
			else if (r > 0)
			{
				int y = k % 10;
				if (!x)
				{
					a = string.Format("{0:0}", y) + a;
				}
				else
				{
					a = string.Format("{0:0}", y) + "," + a;
				}
				k /= 1000;
				x = true;
			}
		}
		// The colouring above targeted the template's sprites at the same indices that this string
		// occupies.
		number2.text = a;
	}

	/// <summary>
	/// For each label: restore the saved position, shift z by -5, lift 1000 units, and tween back
	/// down over one second with exponential ease-out. Starting from poss each time returns the
	/// tabs from wherever a slide-out tween left them.
	/// </summary>
	public void reset()
	{

		// GetComponent returns null when this object has no AudioSource, and this call would then
		// throw.
		GetComponent<AudioSource>().PlayOneShot(SoundEnter);
		textmission.position = poss[0];
		textmission.position = textmission.position + Vector3.forward * -5f;
		textmission.position += Vector3.up * 1000;
		textmission.positionTo(1f, textmission.position - Vector3.up * 1000, Easing.Exponential.easeOut);
		textmission1.position = poss[1];
		textmission1.position = textmission1.position + Vector3.forward * -5f;
		textmission1.position += Vector3.up * 1000;
		textmission1.positionTo(1f, textmission1.position - Vector3.up * 1000, Easing.Exponential.easeOut);
		textmission2.position = poss[2];
		textmission2.position = textmission2.position + Vector3.forward * -5f;
		textmission2.position += Vector3.up * 1000;
		textmission2.positionTo(1f, textmission2.position - Vector3.up * 1000, Easing.Exponential.easeOut);
		textmission3.position = poss[3];
		textmission3.position = textmission3.position + Vector3.forward * -5f;
		textmission3.position += Vector3.up * 1000;
		textmission3.positionTo(1f, textmission3.position - Vector3.up * 1000, Easing.Exponential.easeOut);
		// Restarts the frame loop that buttonUnPressedForCorebuttons stops, so a newly played
		// mission shows its green sprites after the panel is cancelled.
		StartCoroutine("playanim");
	}

	/// <summary>
	/// Toggles on issettings. Touch goes off for the 0.5 s animation and the coroutine turns it
	/// back on, so a second touch cannot start the opposite slide halfway through.
	/// </summary>
	public void buttonPressedForSettings(UIButton test)
	{

		if (test.Name.Equals("Settings"))
		{

			if (!issettings)
			{

				StartCoroutine("showsettings");
				issettings = true;
				UIToolkit.isTouchActive = false;
			}


			else
			{
				StartCoroutine("hidesettings");
				issettings = false;
				UIToolkit.isTouchActive = false;

			}
		}
	}
	/// <summary>
	/// False until the first Settings touch; true while SettingsBG is slid open.
	/// </summary>
	bool issettings;
	/// <summary>
	/// Slides SettingsBG left by half its width over 0.5 s while spinning Settings by 20·chng
	/// degrees per frame; chng falls by deltaTime, so the spin slows. The step is per frame: at 60
	/// fps about 30 frames turn roughly 455 degrees in total.
	/// </summary>
	IEnumerator showsettings()
	{
		SettingsBG.positionTo(0.5f, SettingsBG.position + Vector3.left * SettingsBG.width / 2, Easing.Linear.easeOut);
		float t = 0;
		float chng = 1;
		while (t < 0.5f)
		{
			Settings.eulerAngles = new Vector3(0, 0, Settings.eulerAngles.z + 20f * chng);
			chng -= Time.deltaTime;
			t += Time.deltaTime;
			yield return null;
		}
		UIToolkit.isTouchActive = true;
	}
	/// <summary>
	/// Subtracting Vector3.left moves right by half the width, and the spin runs the other way with
	/// the same slowing steps.
	/// </summary>
	IEnumerator hidesettings()
	{
		SettingsBG.positionTo(0.5f, SettingsBG.position - Vector3.left * SettingsBG.width / 2, Easing.Linear.easeOut);
		float t = 0;
		float chng = 1;
		while (t < 0.5f)
		{
			Settings.eulerAngles = new Vector3(0, 0, Settings.eulerAngles.z - 20f * chng);
			t += Time.deltaTime;
			chng -= Time.deltaTime;
			yield return null;
		}
		UIToolkit.isTouchActive = true;
	}

	/// <summary>
	/// Invoked by start at 0.2 s; it only schedules EnableTouch 0.5 s later.
	/// </summary>
	public void playsound()
	{
		Invoke("EnableTouch", 0.5f);
	}
	public void EnableTouch()
	{
		UIToolkit.isTouchActive = true;
	}



	public float abc = 0f;
	private int counter = 0;
	private int counter1 = 0;
	/// <summary>
	/// Endless loop that steps every mission's sprites one frame each 0.2 s: the outer frame by
	/// counter (13 frames, a 2.6 s cycle) and the inner icon by counter1 (5 frames, a 1 s cycle).
	/// played[i] == 1 hides the blue pair and shows the green pair; otherwise the blue pair is
	/// shown.
	/// </summary>
	private IEnumerator playanim()
	{


		while (true)
		{

			if (played[0] == 1)
			{
				SpriteB1[0].hidden = true;
				SpriteBout1[0].hidden = true;
				SpriteG1[0].hidden = false;
				SpriteGout1[0].hidden = false;

				SpriteGout1[0].setFrameImage("greenanimOut1[0]", counter);
				SpriteG1[0].setFrameImage("greenanim1[0]", counter1);

			}
			else
			{
				SpriteB1[0].hidden = false;
				SpriteBout1[0].hidden = false;
				SpriteBout1[0].setFrameImage("blueanimOut1[0]", counter);
				SpriteB1[0].setFrameImage("blueanim1[0]", counter1);
			}

			if (played[1] == 1)
			{
				SpriteB1[1].hidden = true;
				SpriteBout1[1].hidden = true;
				SpriteG1[1].hidden = false;
				SpriteGout1[1].hidden = false;
				SpriteGout1[1].setFrameImage("greenanimOut1[1]", counter);
				SpriteG1[1].setFrameImage("greenanim1[1]", counter1);

			}
			else
			{
				SpriteB1[1].hidden = false;
				SpriteBout1[1].hidden = false;
				SpriteBout1[1].setFrameImage("blueanimOut1[1]", counter);
				SpriteB1[1].setFrameImage("blueanim1[1]", counter1);
			}

			if (played[2] == 1)
			{
				SpriteB1[2].hidden = true;
				SpriteBout1[2].hidden = true;
				SpriteG1[2].hidden = false;
				SpriteGout1[2].hidden = false;
				SpriteGout1[2].setFrameImage("greenanimOut1[2]", counter);
				SpriteG1[2].setFrameImage("greenanim1[2]", counter1);

			}
			else
			{
				SpriteB1[2].hidden = false;
				SpriteBout1[2].hidden = false;
				SpriteBout1[2].setFrameImage("blueanimOut1[2]", counter);
				SpriteB1[2].setFrameImage("blueanim1[2]", counter1);
			}

			if (played[3] == 1)
			{
				SpriteB1[3].hidden = true;
				SpriteBout1[3].hidden = true;
				SpriteG1[3].hidden = false;
				SpriteGout1[3].hidden = false;
				SpriteGout1[3].setFrameImage("greenanimOut1[3]", counter);
				SpriteG1[3].setFrameImage("greenanim1[3]", counter1);

			}
			else
			{
				SpriteB1[3].hidden = false;
				SpriteBout1[3].hidden = false;
				SpriteBout1[3].setFrameImage("blueanimOut1[3]", counter);
				SpriteB1[3].setFrameImage("blueanim1[3]", counter1);
			}

			// Both counters advance only after all four missions are drawn, so the four tabs stay
			// in step.
			counter = (counter + 1) % 13;
			counter1 = (counter1 + 1) % 5;
			yield return new WaitForSeconds(0.2f);
		}
	}

	/// <summary>
	/// Shared handler for next13, cancel14, crossSett and crossInapp, told apart by Name; whatever
	/// the button, it re-enables the four header-row buttons at the end.
	/// </summary>
	void buttonPressedForNext(UIButton test)
	{
		if (test.Name.Equals("next13"))
		{
			// The plane is activated and its material is handed to changeAlpha, which fades it to
			// opaque and schedules loadScene.
			black_plane.active = true;

			Material pla = black_plane.GetComponent<Renderer>().material;

			StartCoroutine(changeAlpha(pla));
		}
		else if (test.Name.Equals("cancel14"))
		{
			// Sends the panel to x 1200 and z 0 over 1.5 s; reset runs after 0.8 s, while the
			// panel is still leaving, and the tab buttons become touchable again.
			animG6.positionTo(1.5f, new Vector3(1200, animG6.position.y, 0), Easing.Exponential.easeInOut);
			Invoke("reset", 0.8f);
			corebutton.disabled = false;
			corebutton1.disabled = false;
			corebutton2.disabled = false;
			corebutton3.disabled = false;
		}
		else if (test.Name.Equals("Back"))
		{
			Sett.positionTo(1.5f, new Vector3(1200, Sett.position.y, 0), Easing.Exponential.easeInOut);
			Invoke("reset", 0.8f);
		}
		else if (test.Name.Equals("InappBack"))
		{
			inappbg.positionTo(1.5f, new Vector3(1200, inappbg.position.y, 0), Easing.Exponential.easeInOut);
			Invoke("reset", 0.8f);
		}
		// Reached from every branch, undoing the disabling done when a panel was opened.
		FreeCash.disabled = false;
		Settings.disabled = false;
		plus2.disabled = false;
		InApp.disabled = false;
	}
	/// <summary>
	/// Pulses the touched header button to 1.1 scale and back; autoreverse plays the 0.3 s tween in
	/// reverse. Auto-refresh on scaling is turned off before the tween starts.
	/// </summary>
	void buttonPressedForheader(UIButton test)
	{
		test.autoRefreshPositionOnScaling = false;


		UIAnimation anim6 = test.scaleFromTo(0.3f, new Vector3(1f, 1f, 1f), new Vector3(1.1f, 1.1f, 1f), Easing.Exponential.easeOut);
		anim6.autoreverse = true;

		if (test.Name.Equals("plus2"))
		{
			// Slides the tabs 1000 units left in 0.3 s, re-parks inappbg above the screen, and
			// drops it to y = -(H - h)/2 over 0.4 s; for example, a 768-high screen and a 400-high
			// panel give y -184.
			textmission.positionTo(0.3f, textmission.position - Vector3.right * 1000, Easing.Exponential.easeInOut);
			textmission1.positionTo(0.3f, textmission1.position - Vector3.right * 1000, Easing.Exponential.easeInOut);
			textmission2.positionTo(0.3f, textmission2.position - Vector3.right * 1000, Easing.Exponential.easeInOut);
			textmission3.positionTo(0.3f, textmission3.position - Vector3.right * 1000, Easing.Exponential.easeInOut);
			inappbg.position = new Vector3((Screen.width - inappbg.width) / 2, inappbg.height + 100f, -5f);
			inappbg.positionTo(0.4f, new Vector3(inappbg.position.x, -(Screen.height - inappbg.height) / 2, inappbg.position.z), Easing.Linear.easeInOut);
			// These stay disabled until crossInapp's branch in buttonPressedForNext re-enables
			// them.
			FreeCash.disabled = true;
			Settings.disabled = true;
			plus2.disabled = true;
			InApp.disabled = true;
		}


	}
	/// <summary>
	/// First handler on a tab's touch-up: pulses the tab to 1.2 scale and back, and slides all four
	/// labels, with the tabs and sprites parented to them, 1000 units left over 0.6 s.
	/// </summary>
	void buttonPressedForCorebuttons(UIButton test)
	{

		test.centerize();
		test.autoRefreshPositionOnScaling = false;

		UIAnimation anim6 = test.scaleFromTo(0.3f, new Vector3(1f, 1f, 1f), new Vector3(1.2f, 1.2f, 1f), Easing.Sinusoidal.easeOut);

		anim6.autoreverse = true;

		textmission.positionTo(0.6f, textmission.position - Vector3.right * 1000, Easing.Exponential.easeInOut);
		textmission1.positionTo(0.6f, textmission1.position - Vector3.right * 1000, Easing.Exponential.easeInOut);
		textmission2.positionTo(0.6f, textmission2.position - Vector3.right * 1000, Easing.Exponential.easeInOut);
		textmission3.positionTo(0.6f, textmission3.position - Vector3.right * 1000, Easing.Exponential.easeInOut);

	}
	/// <summary>
	/// Second handler on the same touch-up: re-parks and drops the mission panel and disables every
	/// header and tab button. The header buttons come back through any branch of
	/// buttonPressedForNext, but the tabs come back only through the cancel14 branch.
	/// </summary>
	void buttonUnPressedForCorebuttons(UIButton test)
	{


		animG6.position = new Vector3((Screen.width - animG6.width) / 2, animG6.height + 100f, -5f);
		animG6.positionTo(0.4f, new Vector3(animG6.position.x, -(Screen.height - animG6.height) / 2, animG6.position.z), Easing.Linear.easeInOut);
		FreeCash.disabled = true;
		Settings.disabled = true;
		plus2.disabled = true;
		InApp.disabled = true;
		corebutton.disabled = true;
		corebutton1.disabled = true;
		corebutton2.disabled = true;
		corebutton3.disabled = true;
		// The tab's Name gives the mission index: played[index] is set to 1 and
		// GlobalScript.episode receives the same index, 0 to 3.
		if (test.Name == "corebutton")
		{
			played[0] = 1;
			GlobalScript.episode = 0;
		}
		if (test.Name == "corebutton1")
		{
			played[1] = 1;
			GlobalScript.episode = 1;
		}
		if (test.Name == "corebutton2")
		{
			played[2] = 1;
			GlobalScript.episode = 2;
		}
		if (test.Name == "corebutton3")
		{
			played[3] = 1;
			GlobalScript.episode = 3;
		}
		// Stopping playanim freezes the tab animations; the chosen mission's green sprites appear
		// only after reset restarts it.
		StopCoroutine("playanim");
	}

	/// <summary>
	/// Each frame Lerp moves alpha 2·deltaTime of the way toward 1.3. Aiming past 1 lets the a &lt;
	/// 1 test actually fail instead of being approached forever. At 60 fps alpha passes 1 after
	/// about 44 frames (about 0.73 s), before loadScene fires at 1.3 s.
	/// </summary>
	IEnumerator changeAlpha(Material tex)
	{
		tex.color = new Color(tex.color.r, tex.color.g, tex.color.b, 0f);
		Invoke("loadScene", 1.3f);
		while (tex.color.a < 1f)
		{
			tex.color = new Color(tex.color.r, tex.color.g, tex.color.b, Mathf.Lerp(tex.color.a, 1.3f, 2f * Time.deltaTime));
			yield return null;
		}
	}

	/// <summary>
	/// Invoked by name from changeAlpha; loads the scene named Menu2 in place of this one.
	/// </summary>
	void loadScene()
	{
		Debug.Log("LoadScene");
		Application.LoadLevel("Menu2");
	}
}
