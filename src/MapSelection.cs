/*
 * Runs a map-selection menu with four location cards in a swipeable row, each showing a
 * crossfading slideshow, a play or lock button and medal text. Start builds every sprite, button
 * and label, unlocks cards by comparing the stored "Y" score against 10, 75 and 110, places the
 * cards in slots and hooks up the swipe detector. swipped changes currentSelectedMap and moveMaps
 * tweens the cards into the five posFive slots. Update swaps slideshow frames on random 5 to 8
 * second timers. A play tap stores the chosen index in environment and fadeOut replaces this
 * object with another prefab.
 */
using UnityEngine;
using System.Collections;

public class MapSelection : MonoBehaviour
{
	// toolkit on which buttons will be added
	public  UIToolkit 	ButtonToolkit;
	/// <summary>
	/// Atlas for the Days_40 font that Start builds text2 from, so every location name and medal
	/// label is drawn through it.
	/// </summary>
	public  UIToolkit   TextToolkit;
	
	/// <summary>
	/// Two stacked slideshow layers per card: rounds[2k] and rounds[2k+1] both sit over images[k]
	/// and crossfade in Update.
	/// </summary>
	private UISprite[] rounds;
	/// <summary>
	/// The four card backgrounds; every button, icon, label and slideshow layer is parented to one
	/// of them.
	/// </summary>
	private UISprite[] images;
	private UISprite loc1;
	private UISprite loc2;
	private UISprite loc3;
	private UISprite loc4;
	private UISprite view1;
	private UISprite view2;
	private UISprite view3;
	private UISprite view4;
	private UISprite glow1;
	private UISprite glow2;
	private UIButton back;
	private UIButton play1;
	private UIButton play2;
	private UIButton play3;
	private UIButton play4;
	private UIButton settings;
	
	/// <summary>
	/// Seconds since each location's last slideshow swap, compared against range1 to range4 in
	/// Update.
	/// </summary>
	float timer1,timer2,timer3,timer4;
	private UIText text1;
	private UIText text2;
	
	public AudioClip SoundClick;
	public AudioClip SoundWhoosh;
	public AudioClip SoundEnter;
	/// <summary>
	/// Index of the card tweened to the centre slot; swipped keeps it within 0 to 3.
	/// </summary>
	private int currentSelectedMap = 1;
	
	/// <summary>
	/// Frame numbers for the outgoing (c) and incoming (d) slideshow layers; each location keeps
	/// its own c and d pair below.
	/// </summary>
	int c1 = 1;
	int d1 = 2;
	UnityEngine.GameObject[] obj;
	
	int c2 = 1;
	int d2 = 2;
	UnityEngine.GameObject[] obj1;
	
	int c3 = 1;
	int d3 = 2;
	
	int c4 = 1;
	int d4 = 2;
	
	UITextInstance locName1;
	UITextInstance locName2;
	UITextInstance locName3;
	UITextInstance locName4;

	UITextInstance medal1;
	UITextInstance medal2;
	UITextInstance medal3;
	UITextInstance medal4;
	/// <summary>
	/// Chosen location index, written by buttonPressed and read by reset to pick the card that
	/// bigImage shrinks back to.
	/// </summary>
	public static int environment = 2;
	public UnityEngine.GameObject bckgrnd;
	private UIToolkit[] roundkits;
	
	/// <summary>
	/// Five card slots from left to right; slot 2 is the screen centre and slots 0 and 4 lie a
	/// third of the screen width beyond the outer cards.
	/// </summary>
	private UnityEngine.Vector3[] posFive;
	
	public UnityEngine.GameObject bigImage;
	
	private int selected = 0;
	
	/// <summary>
	/// Random wait, 5 to 8 seconds, before each location's next slideshow swap.
	/// </summary>
	private float range1, range2 , range3, range4;
	
	void Start()
	{
		// The coroutine gathers its toolkits on its first step, which runs before the eight gunkit
		// copies below are created and parented, so those copies are not part of this fade.
		StartCoroutine(fadeIn());
		var ob = (FindObjectOfType(typeof(GetHeader)) as GetHeader).header;
		ob.SetActive(true);
		var h = GameObject.Find("Background");
		if(h.GetComponent<GUITexture>() == null)
		{
			h.AddComponent<GUITexture>();
		}
		var texture = h.GetComponent<GUITexture>();
		texture.texture = (Resources.Load("Menu"+SceneLoader.DEVICEFACTOR+"/"+"Background"+SceneLoader.DEVICEFACTOR,typeof(Texture))as Texture);
		
		// Centres the inset on the transform and stretches it to the full screen size.
		texture.pixelInset = new Rect( - Screen.width / 2, - Screen.height / 2, Screen.width,Screen.height);
		
		range1 = Random.Range(5f,8f);
		range2 = Random.Range(5f,8f);
		range3 = Random.Range(5f,8f);
		range4 = Random.Range(5f,8f);
		
		images = new UISprite[4];
		rounds = new UISprite[8];
		bigImage = GameObject.Find("bigImage");
		
		posFive = new UnityEngine.Vector3[5];
		
		text2 = new UIText(TextToolkit, "Days_40", "Days_40.png");
		
		roundkits = new UIToolkit[8];
		
		// Each card layer needs its own toolkit because Update swaps the material's whole texture.
		// Each copy joins this object's layer, becomes a child and is pushed one unit forward.
		for(int i = 0;i < 8;i++)
		{
			var g = (Instantiate(Resources.Load("gunkit")) as UnityEngine.GameObject);
			g.layer = gameObject.layer;
			roundkits[i] = g.GetComponentInChildren<UIToolkit>();
			roundkits[i].texturePackerConfigName = "EnvImage";
			roundkits[i].loadTextureAndPrepareForUse();
			g.transform.parent = transform;
			g.transform.position += Vector3.forward*1;
		}
		
		// Both layers of a location start on frame 1; the first swap in Update then moves on to
		// frame 2.
		roundkits[0].material.mainTexture = Resources.Load("EnvImages"+SceneLoader.DEVICEFACTOR+"/City_inferno 1",typeof(Texture)) as Texture;
		
		roundkits[1].material.mainTexture = Resources.Load("EnvImages"+SceneLoader.DEVICEFACTOR+"/City_inferno 1",typeof(Texture)) as Texture;
		
		roundkits[2].material.mainTexture = Resources.Load("EnvImages"+SceneLoader.DEVICEFACTOR+"/Military_base 1",typeof(Texture)) as Texture;
		
		roundkits[3].material.mainTexture = Resources.Load("EnvImages"+SceneLoader.DEVICEFACTOR+"/Military_base 1",typeof(Texture)) as Texture;
		
		roundkits[4].material.mainTexture = Resources.Load("EnvImages"+SceneLoader.DEVICEFACTOR+"/Great_escape 1",typeof(Texture)) as Texture;
		
		roundkits[5].material.mainTexture = Resources.Load("EnvImages"+SceneLoader.DEVICEFACTOR+"/Great_escape 1",typeof(Texture)) as Texture;
		
		roundkits[6].material.mainTexture = Resources.Load("EnvImages"+SceneLoader.DEVICEFACTOR+"/Desert_storm 1",typeof(Texture)) as Texture;
		
		roundkits[7].material.mainTexture = Resources.Load("EnvImages"+SceneLoader.DEVICEFACTOR+"/Desert_storm 1",typeof(Texture)) as Texture;

		
		
		// Each even layer gets depth 3 and each odd layer depth 2, so the pair stacks in a fixed
		// order for the crossfade.
		rounds[0] = roundkits[0].addSprite("Image 12.png",0,0,3);
		rounds[1] = roundkits[1].addSprite("Image 12.png",0,0,2);
		
		
		
		rounds[2] = roundkits[2].addSprite("Image 12.png",0,0,3);
		rounds[3] = roundkits[3].addSprite("Image 12.png",0,0,2);
		
		
		rounds[4] = roundkits[4].addSprite("Image 12.png",0,0,3);
		rounds[5] = roundkits[5].addSprite("Image 12.png",0,0,2);
		
		
		rounds[6] = roundkits[6].addSprite("Image 12.png",0,0,3);
		rounds[7] = roundkits[7].addSprite("Image 12.png",0,0,2);
		
		
		for(int i = 0;i < 4;i++)
		{
			images[i] = ButtonToolkit.addSprite("Upper icon.png",0,0,1);
			images[i].centerize();
			images[i].autoRefreshPositionOnScaling = false;
			// Cards share one vertical centre and four widths plus five equal gaps fill the
			// screen. With a width of 1000 and cards 200 wide, each gap is 40 and the left
			// fractions are 0.04, 0.28, 0.52 and 0.76.
			images[i].positionFromTopLeft((Screen.height - images[0].height) / (2 * Screen.height),((i + 1)*(Screen.width - 4*images[0].width) / 5.0f + i*images[0].width) / (Screen.width));
			
		}
		
		// Slots copy the laid-out card positions, except slot 2, which uses the horizontal screen
		// centre.
		posFive[1] = new Vector3(images[0].position.x, images[0].position.y, images[0].position.z);
		posFive[2] = new Vector3(Screen.width/2, images[1].position.y, images[1].position.z);
		posFive[3] = new Vector3(images[3].position.x, images[3].position.y, images[3].position.z);
		posFive[0] = posFive[1] - Vector3.right * Screen.width / 3.0f;
		posFive[4] = posFive[3] + Vector3.right * Screen.width / 3.0f;
		
		rounds[0].parentUIObject = images[0];
		rounds[0].positionCenter();
		
		rounds[1].parentUIObject = images[0];
		rounds[1].positionCenter();
		
		rounds[2].parentUIObject = images[1];
		rounds[2].positionCenter();
		
		rounds[3].parentUIObject = images[1];
		rounds[3].positionCenter();
		
		rounds[4].parentUIObject = images[2];
		rounds[4].positionCenter();
		
		rounds[5].parentUIObject = images[2];
		rounds[5].positionCenter();
		
		rounds[6].parentUIObject = images[3];
		rounds[6].positionCenter();
		
		rounds[7].parentUIObject = images[3];
		rounds[7].positionCenter();
		
		// Persisted score that decides which of cards 2 to 4 are unlocked; with no stored value it
		// is 0, so only card 1 is playable.
		int score = AppPrefsNew.GetInt("Y",0);
		
		//levels selection buttons
		play1 = UIButton.create(ButtonToolkit, "Button Yellow.png", "Button Pressed.png", 0, 0);
		play1.Name = "Img1B";
		play1.parentUIObject = images[0];
		play1.positionFromBottomRight(0.01f, 0.025f);
		play1.touchDownSound = SoundWhoosh;
		play1.onTouchUpInside += buttonPressed;
		
		// A locked card gets a grey button with no onTouchUpInside handler, so tapping it does
		// nothing but play the touch-down sound.
		if(score<10)
		{
			play2 = UIButton.create(ButtonToolkit, "Button Grey.png", "Button Grey.png", 0, 0);
		
		}
		else
		{
			play2 = UIButton.create(ButtonToolkit, "Button Yellow.png", "Button Pressed.png", 0, 0);
			play2.onTouchUpInside += buttonPressed;
		}
		
		play2.Name = "Img2B";
		play2.parentUIObject = images[1];
		play2.positionFromBottomRight(0.01f, 0.025f);
		play2.touchDownSound = SoundWhoosh;
		
		
		if(score<75)
		{
			play3 = UIButton.create(ButtonToolkit, "Button Grey.png", "Button Grey.png", 0, 0);
		
		}
		else
		{
			play3 = UIButton.create(ButtonToolkit, "Button Yellow.png", "Button Pressed.png", 0, 0);
			play3.onTouchUpInside += buttonPressed;
		}
		play3.Name = "Img3B";
		play3.parentUIObject = images[2];
		play3.positionFromBottomRight(0.01f, 0.025f);
		play3.touchDownSound = SoundWhoosh;
		
		
		if(score<110)
		{
			play4 = UIButton.create(ButtonToolkit, "Button Grey.png", "Button Grey.png", 0, 0);
		
		}
		else
		{
			play4 = UIButton.create(ButtonToolkit, "Button Yellow.png", "Button Pressed.png", 0, 0);
			play4.onTouchUpInside += buttonPressed;
		}
		play4.Name = "Img4B";
		play4.parentUIObject = images[3];
		play4.positionFromBottomRight(0.01f, 0.025f);
		play4.touchDownSound = SoundWhoosh;
		
		settings = UIButton.create(ButtonToolkit, "Settings icon.png", "Settings icon pressed.png", 0, 0);
		settings.Name = "settings";
		settings.positionFromBottomRight(0f, 0f);
		settings.touchDownSound = SoundWhoosh;
		settings.onTouchUpInside += settingsPressed;
		
		text2.letterGapControl = 0.92f;
		
		float h1 = 0.04f;
		float h2 = 0.13f;
		float h3 = 1f;
		
		// iPad and iPhone 4 device factors get smaller label offsets and a smaller name scale;
		// other devices keep the defaults above.
		if(SceneLoader.DEVICEFACTOR.Equals("_ipad2")||SceneLoader.DEVICEFACTOR.Equals("_ipad3"))
		{
			h1 = 0.02f;
			h2 = 0.085f;
			h3 = 0.845f;
		}
		else
		if(SceneLoader.DEVICEFACTOR.Equals("_iphone4"))
		{
			h1 = 0.02f;
			h2 = 0.097f;
			h3 = 0.84f;
		}
		
		locName1 = text2.addTextInstance("CITY INFERNO", 0,0,h3);
		locName1.parentUIObject = images[0];
		locName1.positionFromTopLeft(h1, 0.07f);
		locName1.color = new Color(25.0f / 255,25.0f / 255,25.0f / 255);

		locName2 = text2.addTextInstance("MILITARY BASE", 0,0,h3);
		locName2.parentUIObject = images[1];
		locName2.positionFromTopLeft(h1, 0.04f);
		locName2.color = new Color(25.0f / 255,25.0f / 255,25.0f / 255);
		
		locName3 = text2.addTextInstance("GREAT ESCAPE", 0,0,h3);
		locName3.parentUIObject = images[2];
		locName3.positionFromTopLeft(h1, 0.053f);
		locName3.color = new Color(25.0f / 255,25.0f / 255,25.0f / 255);
		
		locName4 = text2.addTextInstance("DESERT STORM", 0,0,h3);
		locName4.parentUIObject = images[3];
		locName4.positionFromTopLeft(h1, 0.05f);
		locName4.color = new Color(25.0f / 255,25.0f / 255,25.0f / 255);
		
		// Shows the medal count stored under EnvMedals0, for example "12 OF 75"; locked cards show
		// their unlock score in place of a count.
		medal1 = text2.addTextInstance(string.Empty + AppPrefsNew.GetInt("EnvMedals0",0) + " OF 75", 0,0,0.8f);
		medal1.parentUIObject = images[0];
		medal1.positionFromTopLeft(h2, 0.27f);
		
		if(score<10)
		{
			medal2 = text2.addTextInstance("10 TO PLAY", 0,0,0.8f);
		}
		else
		{
			medal2 = text2.addTextInstance(string.Empty + AppPrefsNew.GetInt("EnvMedals1",0) + " OF 75", 0,0,0.8f);	
		}
		medal2.parentUIObject = images[1];
		medal2.positionFromTopLeft(h2, 0.27f);
		
		if(score<75)
		{
			medal3 = text2.addTextInstance("75 TO PLAY", 0,0,0.8f);
		}
		else
		{
			medal3 = text2.addTextInstance(string.Empty + AppPrefsNew.GetInt("EnvMedals2",0) + " OF 75", 0,0,0.8f);	
		}
		medal3.parentUIObject = images[2];
		medal3.positionFromTopLeft(h2, 0.27f);
		
		if(score<110)
		{
			medal4 = text2.addTextInstance("110 TO PLAY", 0,0,0.8f);
		}
		else
		{
			medal4 = text2.addTextInstance(string.Empty + AppPrefsNew.GetInt("EnvMedals3",0) + " OF 57", 0,0,0.8f);	
		}
		medal4.parentUIObject = images[3];
		medal4.positionFromTopLeft(h2, 0.27f);
		
		// Each icon is placed using its card's play button as parent, then the parent is switched
		// to the card itself.
		loc1 = ButtonToolkit.addSprite("Play icon.png", 0,0);
		loc1.parentUIObject = play1;
		loc1.positionFromCenter(0.0f, 0.065f);
		loc1.parentUIObject = images[0];
		
		if(score<10)
		{
			loc2 = ButtonToolkit.addSprite("Lock.png", 0,0);
		}
		else
		{
			loc2 = ButtonToolkit.addSprite("Play icon.png", 0,0);
		}
		loc2.parentUIObject = play2;
		loc2.positionFromCenter(0.0f, 0.065f);
		loc2.parentUIObject = images[1];
		
		if(score<75)
		{
			loc3 = ButtonToolkit.addSprite("Lock.png", 0,0);
		}
		else
		{
			loc3 = ButtonToolkit.addSprite("Play icon.png", 0,0);
		}
		loc3.parentUIObject = play3;
		loc3.positionFromCenter(0.0f, 0.065f);
		loc3.parentUIObject = images[2];

		if(score<110)
		{
			loc4 = ButtonToolkit.addSprite("Lock.png", 0,0);
		}
		else
		{
			loc4 = ButtonToolkit.addSprite("Play icon.png", 0,0);
		}
		loc4.parentUIObject = play4;
		loc4.positionFromCenter(0.0f, 0.065f);
		loc4.parentUIObject = images[3];
		
		back = UIButton.create(ButtonToolkit, "Back.png", "Back_pressed.png", 0, 0);
		back.positionFromBottomLeft(0f,0f);
		back.onTouchUpInside += buttonPressedForNext;
		back.Name = "back";
		back.touchDownSound = SoundWhoosh;
		back.disabled = false;
		
		// Cards start in slots 1 to 4. With currentSelectedMap at 1, moveMaps leaves them in those
		// slots and only tweens the scales.
		images[0].position = posFive[1];
		images[1].position = posFive[2];
		images[2].position = posFive[3];
		images[3].position = posFive[4];
		moveMaps();
		// The swipe area is a full-width band at the cards' height, and a swipe must cover at
		// least 10% of the screen width.
		UISwipeDetector swipeDetector = UISwipeDetector.create(new Rect( 0 , UnityEngine.Screen.height/2 - images[0].height/2f , UnityEngine.Screen.width, images[0].height), 2);
		swipeDetector.minimumDistance = (int)(UnityEngine.Screen.width * 0.1f);
		swipeDetector.onSwipe += swipped;
	}
	
	
	
		
	public void swipped(UISwipeDetector sender, SwipeDirection direction)
	{
		// A left swipe brings the next card to the centre and a right swipe brings back the
		// previous one; any other direction only re-runs moveMaps.
		if(direction == SwipeDirection.Left)
		{
			currentSelectedMap++;
		}
		else if(direction == SwipeDirection.Right)
		{
			currentSelectedMap--;
		}
		// Extra swipes at either end are absorbed here, so moveMaps always gets a valid index.
		currentSelectedMap = Mathf.Clamp(currentSelectedMap, 0 , 3);
		
		moveMaps();
	}
	
	/// <summary>
	/// Tweens the selected card to slot 2, scaling it to 2 wide and 1 high, and shrinks every other
	/// card to 0.7.
	/// </summary>
	public void moveMaps()
	{
		images[currentSelectedMap].scaleTo(1,new Vector3(2.0f,1,1),Easing.Exponential.easeOut);
		images[currentSelectedMap].positionTo(1,posFive[2],Easing.Exponential.easeOut);
		
		int i;
		int j = 1;
		// Cards to the left fill slots 1 then 0, and any beyond that also land on slot 0. For
		// example, with 3 selected: images[2] goes to slot 1, and images[1] and images[0] both go
		// to slot 0.
		for(i = currentSelectedMap - 1 ; i > - 1; --i )
		{
			images[i].scaleTo(1,new Vector3(0.7f,0.7f,1),Easing.Exponential.easeOut);
			images[i].positionTo(1,posFive[j],Easing.Exponential.easeOut);
			--j;
			if(j < 0)
			{
				j = 0;
			}
		}
		
		// The same rule on the right: slots 3 then 4, and any further cards share slot 4.
		for(i = currentSelectedMap + 1, j = 3 ; i < 4; ++i )
		{
			images[i].scaleTo(1,new Vector3(0.7f,0.7f,1),Easing.Exponential.easeOut);
			images[i].positionTo(1,posFive[j],Easing.Exponential.easeOut);
			++j;
			if(j > 4)
			{
				j = 4;
			}
		}
		
	}
	
	private void settingsPressed( UIButton sender )
	{
		if(sender.Name.Equals("settings"))
		{
			Instantiate(Resources.Load("SettingsLanlerio"));
		}
	}
	
	//click on any map
	public void buttonPressed( UIButton sender )
	{
		// Recovers the card index from the button name "Img1B" to "Img4B". A name with no match
		// leaves environment unchanged.
		for(int i = 0;i <4;i++)
		{
			if(sender.Name.Equals("Img"+(i+1)+"B"))
			{
				environment = i;
				ImgRot.environment = i;
				break;
			}
		}
		back.hidden = true;
		
		// Set before the fade starts; reset turns it off again.
		ButtonToolkit.useOutsideTouchControl = true;
		StartCoroutine(fadeOut("pointer_animP"));
	}
	
	/// <summary>
	/// Leaves for the Store scene through SceneLoader. Disabling back ignores further taps while
	/// the load is pending.
	/// </summary>
	public void buttonPressedForNext( UIButton test )
	{
		back.disabled = true;
		SceneLoader.isStoreMenu = false;
		SceneLoader.setParameters(true,SplashType.Splash,FadingStatus.FadeIn,"Store",-1);
	}
	
	/// <summary>
	/// Waits for the shared Fader to finish fading in, then strips this menu's toolkits and camera.
	/// After one short wait it spawns MenuFinal and destroys this object.
	/// </summary>
	IEnumerator Back()
	{
		Fader fader = (FindObjectOfType(typeof(Fader)) as Fader);
		Fader.fading = true;
		fader.fade_in();
		while(Fader.fading)
		{
			yield return null;
		}
		
		back.disabled = true;
		
		var kits = gameObject.GetComponentsInChildren<UIToolkit>(true);
		
		foreach(UIToolkit sprite in kits)
		{
			DestroyImmediate(sprite);
		}
		
		
		DestroyImmediate(gameObject.GetComponentInChildren<Camera>());
		yield return new WaitForSeconds(0.01f);
		UnityEngine.GameObject menuFinal = (Instantiate(Resources.Load("MenuFinal")) as UnityEngine.GameObject);
		Destroy(gameObject);
	}
	
	/// <summary>
	/// Eases obj's GUITexture size from start to target and its local position from start1 to
	/// target1. Both use easetime1, timed by duration1 in real time, so time scale has no effect.
	/// </summary>
	IEnumerator animator(UnityEngine.GameObject obj, UnityEngine.Vector2 start, UnityEngine.Vector2 target, float duration, UnityEngine.Vector3 start1, UnityEngine.Vector3 target1, float duration1, bool isreset = false)
	{
		bool running = true;
		float startTime = Time.realtimeSinceStartup;
		UnityEngine.GUITexture tex = obj.GetComponent<UnityEngine.GUITexture>();
		tex.pixelInset = new UnityEngine.Rect(-start.x/2f,-start.y/2f, start.x,start.y);
		while(running)
		{
		
			float currentTime = Time.realtimeSinceStartup;
			float easetime = 1.0f;
			float easetime1 = 1.0f;
			// With a zero duration the ease value stays 1, so the texture jumps straight to its
			// targets.
			if(duration != 0)
			{
				easetime = Easing.Exponential.easeOut((currentTime - startTime)/duration);
			}
			if(duration1 != 0)
			{
				easetime1 =  Easing.Exponential.easeOut((currentTime - startTime)/duration1);
			}
			obj.transform.localPosition = Vector3.Lerp(start1,target1,easetime1);	
			float x = Mathf.Lerp(start.x,target.x, easetime1);
		
			float y = Mathf.Lerp(start.y,target.y,easetime1);
			tex.pixelInset = new Rect(-x/2.0f,-y/2.0f, x,y);
			
			// The loop stops on the first frame at or past startTime plus duration1. When
			// duration1 is 0, that is the first pass.
			if(startTime + duration1 <= currentTime)
			{
				running = false;
			}
			yield return 0;
		}
		// Without isreset the menu hands off to the pointer_animP prefab and removes itself; with
		// it, the texture is cleared and touch input is re-enabled.
		if(!isreset)
		{
			Instantiate(Resources.Load("pointer_animP"));
			Destroy(gameObject);
		}
		else
		{
			tex.texture = null;
			
			UIToolkit.isTouchActive = true;
		}
	}
	
	public void buttonDown(UIButton sender)
	{
		sender.scaleTo(0.4f, new UnityEngine.Vector3(0.8f, 0.8f, 1f), Easing.Exponential.easeOut);
	}
	
	public void buttonUp(UIButton sender)
	{
		sender.scaleTo(0.4f, new UnityEngine.Vector3(1f, 1f, 1f), Easing.Exponential.easeOut);
	}
	
	/// <summary>
	/// Reactivates the button toolkit and shrinks bigImage back onto the card for environment, so
	/// environment must be 0 to 3.
	/// </summary>
	public void reset()
	{
		((Component)ButtonToolkit).gameObject.active = true;
		ButtonToolkit.useOutsideTouchControl = false;
		
		bigImage = GameObject.Find("bigImage");
		var texture = bigImage.GetComponent<GUITexture>();
	
		// Card positions are converted to screen fractions, with y offset by 1. On a 1024×768
		// screen, a card at (512, -384) gives a target of (0.5, 0.5, 0).
		StartCoroutine(animator(bigImage, new UnityEngine.Vector2(texture.pixelInset.width,texture.pixelInset.height),
							    new UnityEngine.Vector2(images[environment].width,images[environment].height), 1.0f,
							    bigImage.transform.position, new UnityEngine.Vector3(images[environment].position.x/(Screen.width),1.0f + images[environment].position.y/(Screen.height),0), 1.0f, true));
	}
	
	public void ButtonUnPressed( UIButton test )
	{
		
	}
	
	void Update()
	{
		// Crossfade step: the even layer loads frame c and fades from 1 to 0, while the odd layer
		// loads frame d and fades from 0 to 1.
		if(timer1>=range1)
		{	
			roundkits[0].material.mainTexture = Resources.Load("EnvImages"+SceneLoader.DEVICEFACTOR+"/City_inferno "+c1,typeof(Texture)) as Texture;
			rounds[0].alphaFromTo(1.0f, 1.0f, 0.0f, Easing.Linear.easeIn);
			
			roundkits[1].material.mainTexture = Resources.Load("EnvImages"+SceneLoader.DEVICEFACTOR+"/City_inferno "+d1,typeof(Texture)) as Texture;
			rounds[1].alphaFromTo(1.0f, 0.0f, 1.0f, Easing.Linear.easeIn);
			
			c1 = d1;
			// Frame numbers run 1 then 2, then wrap: c and d go (1,2), (2,0), (0,1), so this
			// location cycles frames 0 to 2.
			d1 = (d1 + 1)%3;
			timer1 = 0;
			range1 = Random.Range(5f,8f);
		}
		else
		{
			// Time accrues only on frames without a swap, and the swap frame resets the timer to
			// zero.
			timer1+=Time.deltaTime;
		}
		
		
		
		if(timer2>=range2)
		{
			roundkits[2].material.mainTexture = Resources.Load("EnvImages"+SceneLoader.DEVICEFACTOR+"/Military_base "+c2,typeof(Texture)) as Texture;
			rounds[2].alphaFromTo(1.0f, 1.0f, 0.0f, Easing.Linear.easeIn);
			
			
			roundkits[3].material.mainTexture = Resources.Load("EnvImages"+SceneLoader.DEVICEFACTOR+"/Military_base "+d2,typeof(Texture)) as Texture;
			rounds[3].alphaFromTo(1.0f, 0.0f, 1.0f, Easing.Linear.easeIn);
			
			c2 = d2;
			// This location wraps with modulus 4, cycling frames 0 to 3.
			d2 = (d2 + 1)%4;
			timer2 = 0;
			range2 = Random.Range(5f,8f);
		}
		else
		{
			timer2+=Time.deltaTime;
		}
		


		if(timer3>=range3)
		{	
			roundkits[4].material.mainTexture = Resources.Load("EnvImages"+SceneLoader.DEVICEFACTOR+"/Great_escape "+c3,typeof(Texture)) as Texture;
			rounds[4].alphaFromTo(1.0f, 1.0f, 0.0f, Easing.Linear.easeIn);
			
			roundkits[5].material.mainTexture = Resources.Load("EnvImages"+SceneLoader.DEVICEFACTOR+"/Great_escape "+d3,typeof(Texture)) as Texture;
			rounds[5].alphaFromTo(1.0f, 0.0f, 1.0f, Easing.Linear.easeIn);
			
			c3 = d3;
			// The last two locations wrap with modulus 5, cycling frames 0 to 4.
			d3 = (d3 + 1)%5;
			timer3 = 0;
			range3 = Random.Range(5f,8f);
		}
		else
		{
			timer3+=Time.deltaTime;
		}
		
	
		
		
		if(timer4>=range4)
		{	
			roundkits[6].material.mainTexture = Resources.Load("EnvImages"+SceneLoader.DEVICEFACTOR+"/Desert_storm "+c4,typeof(Texture)) as Texture;
			rounds[6].alphaFromTo(1.0f, 1.0f, 0.0f, Easing.Linear.easeIn);
			
			roundkits[7].material.mainTexture = Resources.Load("EnvImages"+SceneLoader.DEVICEFACTOR+"/Desert_storm "+d4,typeof(Texture)) as Texture;
			rounds[7].alphaFromTo(1.0f, 0.0f, 1.0f, Easing.Linear.easeIn);
			
			c4 = d4;
			d4 = (d4 + 1)%5;
			timer4 = 0;
			range4 = Random.Range(5f,8f);
		}
		else
		{
			timer4+=Time.deltaTime;
		}
		
	}
	
	/// <summary>
	/// Lowers the _TintColor alpha on every toolkit under this object by one unit per second, so
	/// the fade takes about half a second. It then destroys those toolkits and replaces this object
	/// with the named prefab.
	/// </summary>
	IEnumerator fadeOut(string loadPrefab)
	{
		float alpha = 0.498039215686f;
		
		var kits = gameObject.GetComponentsInChildren<UIToolkit>(true);
		while(alpha > 0)
		{
			alpha -= Time.deltaTime;
			
			foreach(UIToolkit sprite in kits)
			{
				Color tmp = sprite.material.GetColor("_TintColor");
			 	tmp.a = alpha;
			 	sprite.material.SetColor("_TintColor",tmp);
			}
			yield return null;
		}
		
		// Toolkit components are removed at once, before the new prefab is created, so their
		// sprites are gone from the next frame.
		foreach(UIToolkit sprite in kits)
		{
			DestroyImmediate(sprite);
		}
		

		Instantiate(Resources.Load(loadPrefab));
		DestroyImmediate(gameObject);
	}
	
IEnumerator fadeIn()
{
		float alpha = 0f;
		
		var kits = gameObject.GetComponentsInChildren<UIToolkit>(true);
		// Raises the alpha 0.3 per second up to the same ceiling fadeOut starts from, taking about
		// 1.7 seconds.
		while(alpha < 0.498039215686f)
		{
			alpha += 0.3f * Time.deltaTime;
			
			foreach(UIToolkit sprite in kits)
			{
				Color tmp = sprite.material.GetColor("_TintColor");
			 	tmp.a = alpha;
			 	sprite.material.SetColor("_TintColor",tmp);
			}
			yield return null;
		}
}
}
