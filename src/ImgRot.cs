/*
 * Builds a menu for picking one of four environments. Each of the four cards shows a slideshow
 * that crossfades between images, a medal count, and a play button that is locked or unlocked by
 * the player's total medals. Start lays out every element, then Update swaps each card's two
 * stacked sprites on its own random timer. Pressing an unlocked play button stores the card index
 * in the static environment field, fades the menu out and replaces it with a prefab. The first
 * time a card unlocks, that is saved in preferences and marked with a delayed firework, and reset
 * animates the bigImage GUITexture back onto the chosen card.
 */
using UnityEngine;
using System.Collections;

public class ImgRot : MonoBehaviour 
{

	public UIToolkit ButtonToolkit;
	public UIToolkit TextToolkit;
    /// <summary>
    /// Index 0–3 of the chosen card, set by buttonPressed and read by reset; being static, it keeps
    /// its value across instances of this menu.
    /// </summary>
    public static int environment = 0;	
	/// <summary>
	/// Eight slideshow sprites, two per card: entries 2k and 2k+1 sit on card k, the even one added
	/// with depth 3 and the odd one with depth 2.
	/// </summary>
	private UISprite[] rounds;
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
	/// Seconds since each card's last image swap, compared against range1–range4 in Update.
	/// </summary>
	private float timer1;
	private float timer2;
	private float timer3;
	private float timer4;
	private UIText text1;
	private UIText text2;
	private Vector3[] pos;
	public AudioClip SoundClick;
	public AudioClip SoundWhoosh;
	public AudioClip SoundEnter;
	private GameObject[] obj;
	private GameObject[] obj1;
	private UITextInstance locName1;
	private UITextInstance locName2;
	private UITextInstance locName3;
	private UITextInstance locName4;
	private UITextInstance medal1;
	private UITextInstance medal2;
	private UITextInstance medal3;
	private UITextInstance medal4;
	/// <summary>
	/// c is the image number currently shown on a card and d is the next one; Update advances both,
	/// wrapping through 0–3.
	/// </summary>
	private int  c1 = 1,d1 = 2;
	private int  c2 = 1,d2 = 2;
	private int  c3 = 1,d3 = 2;
	private int  c4 = 1,d4 = 2;
	/// <summary>
	/// One toolkit per slideshow sprite, because each sprite needs its own material texture to show
	/// a different image.
	/// </summary>
	private UIToolkit[] roundkits;
	public AudioClip medalsound;
    public GameObject bigImage;
	int selected;
	/// <summary>
	/// Seconds each card waits before its next swap, redrawn from 5–8 after every swap so the four
	/// cards do not change in step.
	/// </summary>
	float range1,range2,range3,range4;

	void Start () {
		// Needs a GetHeader component in the scene; its header object is switched on for this
		// menu.
		GameObject header = (FindObjectOfType(typeof(GetHeader)) as GetHeader).header;
		header.SetActive(true);
		// Background layer: a toolkit made from the gunkit prefab, parented here and moved 6 units
		// along forward.
		GameObject uiObject = Instantiate(Resources.Load("gunkit")) as GameObject;
		uiObject.layer = gameObject.layer;
		UIToolkit toolkit = uiObject.GetComponentInChildren<UIToolkit>();
		toolkit.texturePackerConfigName = "Menu"+SceneLoader.DEVICEFACTOR+"/Background";
		toolkit.loadTextureAndPrepareForUse();
		uiObject.transform.parent = transform;
		uiObject.transform.position+=Vector3.forward*6;
		UISprite back1 = toolkit.addSprite("Background.jpg",0,0,6);
		// A coroutine runs synchronously up to its first yield, so fadeIn collects the child
		// toolkits at this point; the bar and slideshow toolkits created later in Start are not in
		// its fade.
		StartCoroutine(fadeIn());
		range1 = UnityEngine.Random.Range(5.0f,8.0f);
		range2 = UnityEngine.Random.Range(5.0f,8.0f);
		range3 = UnityEngine.Random.Range(5.0f,8.0f);
		range4 = UnityEngine.Random.Range(5.0f,8.0f);
		images = new UISprite[4];
		rounds = new UISprite[8];
        bigImage = GameObject.Find("bigImage");

		pos = new Vector3[5];


        // Wider iPhone layouts use the Days_24 font and all other devices use Days_23.
        if (SceneLoader.Device_Type == DeviceResolutionType.IphoneWide || SceneLoader.Device_Type == DeviceResolutionType.Iphone6 || SceneLoader.Device_Type == DeviceResolutionType.Iphone6p)
            text2 = new UIText(TextToolkit, "Days_24", "Days_24.png");
        else
            text2 = new UIText(TextToolkit, "Days_23", "Days_23.png");
	
		// Two L1 strips placed above and below the card row; the upper one is turned 180 degrees.
		UISprite buttonPlay1 = ButtonToolkit.addSprite( "L1.png",0,0);
		UISprite buttonPlay2 = ButtonToolkit.addSprite( "L1.png",0,0);
		
		for(int i = 0;i < 4;i++)
		{
			images[i] = ButtonToolkit.addSprite("Upper icon.png",0,0);
			images[i].centerize();	
			images[i].autoRefreshPositionOnScaling = false; 
			// Spaces four equal cards with five equal gaps across the width and centres them
			// vertically, as fractions of the screen. Example: width 1024 and card width 200 give
			// a gap of (1024 − 800)/5 = 44.8, so card 1 starts at 2·44.8 + 200 = 289.6, which is
			// 0.283 of the width.
			images[i].positionFromTopLeft((Screen.height - images[0].height)/ (2 * Screen.height) , ((i+1)*(Screen.width - (4*images[0].width))/5 + (i*images[0].width))/Screen.width);
			
		}

		buttonPlay1.centerize();
		buttonPlay1.positionCenter();
		buttonPlay2.positionCenter();
		// Shifts the strips by just over half a card height so they frame the row.
		buttonPlay1.position +=Vector3.up*1.05f*(images[0].height)/2;
		buttonPlay1.eulerAngles = new Vector3(0,0,180);
		buttonPlay2.position -=Vector3.up*1.06f*(images[0].height)/2;
		
		// Translucent strip behind the cards; its material texture is replaced with the
		// transparent_black 2 image.
		GameObject bar = Instantiate(Resources.Load("gunkit")) as GameObject;
		bar.layer = gameObject.layer;
		UIToolkit toolkit1 = bar.GetComponentInChildren<UIToolkit>();

		toolkit1.texturePackerConfigName = "EnvImage" ;
		toolkit1.loadTextureAndPrepareForUse();

		bar.transform.parent = transform;
		bar.transform.position+=Vector3.forward*5;
		toolkit1.material.mainTexture =(Texture)Resources.Load("Menu"+SceneLoader.DEVICEFACTOR+"/transparent_black 2", typeof(Texture)); 

		UISprite blackBase = toolkit1.addSprite( "Image 12.png",0,0,5);
		// Full screen width and 1.09 card heights tall, fading up to alpha 0.7 over 0.7 s.
		blackBase.setSize(Screen.width, images[0].height *1.09f);
		blackBase.positionCenter();
		blackBase.alphaFromTo(0.1f,.7f,.7f,Easing.Exponential.easeOut);


		roundkits = new UIToolkit[8];
		for(int i = 0; i < 8; i++)
		{
			GameObject top = Instantiate(Resources.Load("gunkit")) as GameObject;
			top.layer = gameObject.layer;
			roundkits[i] = top.GetComponentInChildren<UIToolkit>();
			
			roundkits[i].texturePackerConfigName = "EnvImage";
			roundkits[i].loadTextureAndPrepareForUse();
			top.transform.parent = transform;
			top.transform.position+=Vector3.forward*1;
            // Every slideshow toolkit moves 1 unit along forward, and even-indexed ones move 1
            // more, so the two kits of a pair sit at different depths.
            if (i % 2 == 0)
            {
                top.transform.position += Vector3.forward * 1;
            }
				
		}

		// The integer Random.Range excludes its upper bound, so c starts at 1–3 and d at c+1
		// wrapped mod 4; for example c = 3 gives d = 0.
		c1 = UnityEngine.Random.Range(1,4);
		d1 = (c1+1)%4;
		c2 = UnityEngine.Random.Range(1,4);
		d2 = (c2+1)%4;
		c3 = UnityEngine.Random.Range(1,4);
		d3 = (c3+1)%4;
		c4 = UnityEngine.Random.Range(1,4);
		d4 = (c4+1)%4;           
		
     	// Both kits of a pair start on image c; the odd kit first gets image d at its first swap
     	// in Update.
     	roundkits[0].material.mainTexture = (Texture)Resources.Load("EnvImages"+SceneLoader.DEVICEFACTOR+"/City_inferno "+c1, typeof(Texture));
		roundkits[1].material.mainTexture = (Texture)Resources.Load("EnvImages"+SceneLoader.DEVICEFACTOR+"/City_inferno "+c1, typeof(Texture));
		
		roundkits[2].material.mainTexture = (Texture)Resources.Load("EnvImages"+SceneLoader.DEVICEFACTOR+"/Military_base "+c2, typeof(Texture));
		roundkits[3].material.mainTexture = (Texture)Resources.Load("EnvImages"+SceneLoader.DEVICEFACTOR+"/Military_base "+c2, typeof(Texture));

		roundkits[4].material.mainTexture = (Texture)Resources.Load("EnvImages"+SceneLoader.DEVICEFACTOR+"/Great_escape "+c3, typeof(Texture));
		roundkits[5].material.mainTexture = (Texture)Resources.Load("EnvImages"+SceneLoader.DEVICEFACTOR+"/Great_escape "+c3, typeof(Texture));

		roundkits[6].material.mainTexture = (Texture)Resources.Load("EnvImages"+SceneLoader.DEVICEFACTOR+"/Desert_storm "+c4, typeof(Texture));
		roundkits[7].material.mainTexture = (Texture)Resources.Load("EnvImages"+SceneLoader.DEVICEFACTOR+"/Desert_storm "+c4, typeof(Texture));

		// Each pair is parented to its card image and centred on it, so the pair follows the card.
		rounds[0] = roundkits[0].addSprite("Image 12.png",0,0,3);
		rounds[0].parentUIObject = images[0];
		rounds[0].positionCenter();		
		rounds[1] = roundkits[1].addSprite("Image 12.png",0,0,2);
		rounds[1].parentUIObject = images[0];
		rounds[1].positionCenter();
		rounds[2] = roundkits[2].addSprite("Image 12.png",0,0,3);
		rounds[2].parentUIObject = images[1];
		rounds[2].positionCenter();
		rounds[3] = roundkits[3].addSprite("Image 12.png",0,0,2);
		rounds[3].parentUIObject = images[1];
		rounds[3].positionCenter();
		rounds[4] = roundkits[4].addSprite("Image 12.png",0,0,3);
		rounds[4].parentUIObject = images[2];
		rounds[4].positionCenter();	
		rounds[5] = roundkits[5].addSprite("Image 12.png",0,0,2);
		rounds[5].parentUIObject = images[2];
		rounds[5].positionCenter();
		rounds[6] = roundkits[6].addSprite("Image 12.png",0,0,3);
		rounds[6].parentUIObject = images[3];
		rounds[6].positionCenter();
		rounds[7] = roundkits[7].addSprite("Image 12.png",0,0,2);
		rounds[7].parentUIObject = images[3];
		rounds[7].positionCenter();

		// Total medals decide unlocking: card 1 is always open, and cards 2, 3 and 4 need 10, 75
		// and 110 medals.
		int playerMeds = AppPrefsNew.GetInt(GlobalScript.playerId+"Y",0);
		play1 =  UIButton.create(ButtonToolkit, "Button Yellow.png", "Button Pressed.png",0,0);
		play1.Name = "Img1B";
		play1.parentUIObject = images[0];
		play1.positionFromBottomRight(0.01f,0.025f);
		play1.touchDownSound = SoundWhoosh;
		play1.onTouchUpInside+= buttonPressed;


		// A flag of 0 means this card's unlock has not yet been celebrated. A locked card gets a
		// grey button with no touch handler, so tapping it does nothing.
		int val = AppPrefsNew.GetInt(GlobalScript.playerId+"env2locked", 0);
		if(playerMeds < 10)
		{
			play2 =  UIButton.create(ButtonToolkit, "Button Grey.png", "Button Grey.png",0,0);		
		}
		else
		{
			play2 =  UIButton.create(ButtonToolkit, "Button Yellow.png", "Button Pressed.png",0,0);	
			play2.onTouchUpInside+= buttonPressed;		
			play2.parentUIObject = images[1];
			play2.positionFromBottomRight(0.01f,0.025f);

			// On the first launch at or above the threshold, the flag is saved as 1 so the
			// firework plays only once per player. The effect is placed half the button's width to
			// the right and half its height down from its position.
			if(val == 0)
			{
				AppPrefsNew.SetInt(GlobalScript.playerId+"env2locked", 1);
				StartCoroutine(starteffect(play2.position + Vector3.right *play2.width/2   - Vector3.up * play2.height/2));
			}
		}
		// Naming, parenting and placement follow the if/else so locked buttons are positioned too;
		// buttonPressed maps the name Img2B to index 1.
		play2.Name = "Img2B";
		play2.parentUIObject = images[1];
		play2.positionFromBottomRight(0.01f,0.025f);
		play2.touchDownSound = SoundWhoosh;

		
		val = AppPrefsNew.GetInt(GlobalScript.playerId +"env3locked",0);
		if(playerMeds < 75)
		{
			play3 =  UIButton.create(ButtonToolkit, "Button Grey.png", "Button Grey.png",0,0);
			
		}
		else
		{
			play3 =  UIButton.create(ButtonToolkit, "Button Yellow.png", "Button Pressed.png",0,0);
			play3.onTouchUpInside+= buttonPressed;		
			play3.parentUIObject = images[2];
			play3.positionFromBottomRight(0.01f,0.025f);

			
			if(val == 0)
			{
				AppPrefsNew.SetInt(GlobalScript.playerId + "env3locked" , 1);
				StartCoroutine(starteffect(play3.position + Vector3.right *play3.width/2 - Vector3.up * play3.height/2 ));
			}
		}
		
		play3.Name = "Img3B";
		play3.parentUIObject = images[2];
		play3.positionFromBottomRight(0.01f,0.025f);
		
		play3.touchDownSound = SoundWhoosh;
		val = AppPrefsNew.GetInt(GlobalScript.playerId + "env4locked",0);
		
		if(playerMeds < 110)
		{
			play4 =  UIButton.create(ButtonToolkit, "Button Grey.png", "Button Grey.png",0,0);
			
		}
		else
		{
			play4 =  UIButton.create(ButtonToolkit, "Button Yellow.png", "Button Pressed.png",0,0);
			play4.onTouchUpInside+= buttonPressed;		
			play4.parentUIObject = images[3];
			play4.positionFromBottomRight(0.01f,0.025f);

			
			if(val == 0)
			{
				AppPrefsNew.SetInt(GlobalScript.playerId + "env4locked",1);
				StartCoroutine(starteffect(play4.position + Vector3.right *play4.width/2 - Vector3.up*play4.height/2));
			}
		}
		play4.Name = "Img4B";
		play4.parentUIObject = images[3];
		play4.positionFromBottomRight(0.01f,0.025f);
		
		play4.touchDownSound = SoundWhoosh;

		settings = UIButton.create( ButtonToolkit, "Settings icon.png","Settings icon pressed.png",0,0);
		settings.Name = "settings";
		
		// The _iphone5 layout places the button flush with the bottom edge, and other layouts
		// leave a 0.02 margin.
		if(SceneLoader.DEVICEFACTOR.Equals("_iphone5"))
		{
			settings.positionFromBottomRight(0f, 0.02f);
		}
		else{
			settings.positionFromBottomRight(0.02f, 0.02f);
		}
		
		settings.touchDownSound = SoundWhoosh;
		settings.onTouchUpInside+= settingsPressed;
		

		// Per-device offsets for the card titles (diff) and medal counts (diff1); devices not
		// listed keep the defaults.
		float diff = -0.44f;
		float diff1 = 0.13f;
		float textRatio = 1;
		if(SceneLoader.DEVICEFACTOR.Equals("_ipad2") || SceneLoader.DEVICEFACTOR.Equals("_ipad3")){
			diff = -0.455f;
			diff1 = 0.085f;
			textRatio =1;
		}
		else if(SceneLoader.DEVICEFACTOR.Equals("_iphone4")){
			diff = -0.45f;
			diff1 = 0.097f;
			textRatio =1;
		}
		
		
		// The red colour passed here is replaced by dark grey two lines below.
		locName1 = text2.addTextInstance( "CITY INFERNO", 0.0f, 0.0f, textRatio, -2, Color.red );
		locName1.parentUIObject = images[0];
		locName1.positionFromCenter( diff ,-0.04f);
		locName1.color = new Color(25.0f/255, 25.0f/255, 25.0f/255 );
		
		locName2 = text2.addTextInstance( "MILITARY BASE", 0.0f, 0.0f, textRatio, -2 );
		locName2.parentUIObject = images[1];
		locName2.positionFromCenter( diff ,  -0.04f);
		locName2.color = new Color(25.0f/255 , 25.0f/255 , 25.0f/255 );
		
		locName3 = text2.addTextInstance( "GREAT ESCAPE", 0.0f, 0.0f, textRatio , -2 );
		locName3.parentUIObject = images[2];
		locName3.positionFromCenter( diff ,  -0.04f);
		locName3.color = new Color(25.0f/255, 25.0f/255, 25.0f/255 );
		
		locName4 = text2.addTextInstance( "DESERT STORM", 0.0f, 0.0f, textRatio , -2 );
		locName4.parentUIObject = images[3];
		locName4.positionFromCenter( diff ,-0.04f);
		locName4.color = new Color(25.0f/255 , 25.0f/255 , 25.0f/255 );

		// Shows medals earned on the card out of its total. Locked cards show the medal total
		// needed instead.
		medal1 = text2.addTextInstance( string.Empty+ AppPrefsNew.GetInt(GlobalScript.playerId + "EnvMedals0" , 0) + " OF 90", 0.0f, 0.0f, 1 , -2 );
		medal1.parentUIObject = images[0];
		medal1.positionFromTopLeft( diff1 ,  0.270f);

		if(playerMeds < 10)
			medal2 = text2.addTextInstance( "10 TO PLAY", 0.0f, 0.0f, 1 , -2 );
		else
			medal2 = text2.addTextInstance( string.Empty+AppPrefsNew.GetInt(GlobalScript.playerId + "EnvMedals1",0) +" OF 90", 0.0f, 0.0f, 1 , -2 );

		medal2.alignMode = UITextAlignMode.Center;
		medal2.parentUIObject = images[1];
		medal2.positionFromTopLeft( diff1 ,  0.270f);
		if(playerMeds < 75)
			medal3 = text2.addTextInstance( "75 TO PLAY", 0.0f, 0.0f, 1 , -2 );
		else
			medal3 = text2.addTextInstance( string.Empty+AppPrefsNew.GetInt(GlobalScript.playerId + "EnvMedals2",0) +" OF 75", 0.0f, 0.0f, 1 , -2 );
		medal3.parentUIObject = images[2];
		medal3.positionFromTopLeft( diff1 ,  0.270f);

		if(playerMeds < 110)
			medal4 = text2.addTextInstance( "110 TO PLAY", 0.0f, 0.0f, 1 , -2 );
		else
			medal4 = text2.addTextInstance( string.Empty+AppPrefsNew.GetInt(GlobalScript.playerId + "EnvMedals3",0) +" OF 72", 0.0f, 0.0f, 1 , -2 );

		medal4.parentUIObject = images[3];
		medal4.positionFromTopLeft( diff1 , 0.270f);
		

		
		// Play icons are faded to alpha 0 at once, so only the lock icons on locked buttons are
		// visible.
		loc1 = ButtonToolkit.addSprite( "Play icon.png",0,0);
		loc1.parentUIObject = play1;
		loc1.positionFromCenter(0f,0.065f);
		loc1.alphaFromTo(0.1f,0,0,Easing.Exponential.easeOut);
		if(playerMeds < 10)
			loc2 = ButtonToolkit.addSprite( "Lock.png",0,0);
		else
		{
			loc2 = ButtonToolkit.addSprite( "Play icon.png",0,0);
			loc2.alphaFromTo(0.1f,0,0,Easing.Exponential.easeOut);
		}
		loc2.parentUIObject = play2;
		loc2.positionFromCenter(0f,0.065f);
		
		if(playerMeds < 75)
			loc3 = ButtonToolkit.addSprite( "Lock.png",0,0);
		else
		{
			loc3 = ButtonToolkit.addSprite( "Play icon.png",0,0);
			loc3.alphaFromTo(0.1f,0,0,Easing.Exponential.easeOut);
		}
		loc3.parentUIObject = play3;
		loc3.positionFromCenter(0f,0.065f);
		if(playerMeds < 110 )
			loc4 = ButtonToolkit.addSprite( "Lock.png",0,0);
		else
		{
			loc4 = ButtonToolkit.addSprite( "Play icon.png",0,0);
			loc4.alphaFromTo(0.1f,0,0,Easing.Exponential.easeOut);
		}
		loc4.parentUIObject = play4;
		loc4.positionFromCenter(0f,0.065f);
		

		
		// The back button moves to the Store scene through buttonPressedForNext.
		back =  UIButton.create(ButtonToolkit, "Back.png", "Back_pressed.png",0,0);
		if(SceneLoader.DEVICEFACTOR.Equals("_iphone5"))
		{
			back.positionFromBottomLeft(0.0f, 0f);
		}
		else{
			back.positionFromBottomLeft(0.02f,0);
		}
		back.onTouchUpInside += buttonPressedForNext;
		back.Name = "back";
		back.touchDownSound = SoundWhoosh;
		back.disabled = false;

		// The store button shares settingsPressed with settings; the handler tells them apart by
		// Name.
		UIButton store =  UIButton.create(ButtonToolkit, "store-button.png", "store-button-pressed.png",0,0);
		if(SceneLoader.DEVICEFACTOR.Equals("_iphone5"))
		{
			store.positionFromBottom(0f);
		}
		else{
			store.positionFromBottom(0.02f);
		}
		store.onTouchUpInside += settingsPressed;
		store.Name = "store";
		store.touchDownSound = SoundWhoosh;
	}

	/// <summary>
	/// Waits one second, spawns a firework at pos moved 2 units against forward, and plays
	/// medalsound if one is assigned. The x2 firework prefab is used only when the screen is
	/// exactly 2048 pixels wide.
	/// </summary>
	IEnumerator starteffect(Vector3 pos){

		yield return new WaitForSeconds(1);

		GameObject fireworkEffect = 
				Instantiate(Resources.Load("Fireworks"+ (Screen.width == 2048 ? "x2" : string.Empty))) as GameObject;
		fireworkEffect.layer = this.gameObject.layer;
		fireworkEffect.transform.position = pos + Vector3.forward*(-2);

		if (medalsound){
			// Looks up the UI instance only if none is cached yet.
			if (UI.instance == null)
				UI.instance = FindObjectOfType(typeof(UI)) as UI;
			UI.instance.playSound (medalsound);

		}
	}
	/// <summary>
	/// Chooses the prefab by button name: settings opens SettingsLanlerio and store opens menu3;
	/// any other name does nothing.
	/// </summary>
	void settingsPressed( UIButton sender)
	{
		if(sender.Name.Equals("settings"))
		{
			Instantiate(Resources.Load("SettingsLanlerio"));
		}
		else if(sender.Name.Equals("store"))
		{
			Instantiate(Resources.Load("menu3"));
		}
	}
	/// <summary>
	/// Finds i where the name is "Img(i+1)B", e.g. Img3B gives 2. If no name matches, environment
	/// keeps its previous value.
	/// </summary>
	public void buttonPressed( UIButton sender){


		for(int i = 0; i < 4; i++){

			if(sender.Name.Equals("Img" + (i+1) + "B")){
				environment = i;
				break;
			}
		}



		// Hides back and turns on outside touch control on the button toolkit, then fades the menu
		// out and loads pointer_animP.
		back.hidden = true;
	 	ButtonToolkit.useOutsideTouchControl = true;
		StartCoroutine(fadeOut("pointer_animP"));
	}

	/// <summary>
	/// Disables back, clears isStoreMenu and asks SceneLoader to open the Store scene with a splash
	/// fade-in.
	/// </summary>
	public void buttonPressedForNext( UIButton test){


		this.back.disabled = true;
        SceneLoader.isStoreMenu = false;
		SceneLoader.setParameters(true,SplashType.Splash,FadingStatus.FadeIn,"Store",-1);
	}

	/// <summary>
	/// Moves a GUITexture from start1 to target1 and resizes its inset from start to target with
	/// exponential ease-out over duration1, timed with realtimeSinceStartup so timeScale does not
	/// affect it.
	/// </summary>
	private IEnumerator animator(GameObject obj, Vector2 start , Vector2 target, float duration, Vector3 start1, Vector3 target1, float duration1, bool isreset = false){
		
		bool running = true;
		float startTime = Time.realtimeSinceStartup;
	
		GUITexture texture = obj.GetComponent<GUITexture>();
		
		// The inset is centred on the transform by offsetting it by half its size.
		texture.pixelInset = new Rect(-start.x/2, -start.y/2, start.x, start.y);
		
		
		
		while(running){
			float currentTime = Time.realtimeSinceStartup;
			float easetime = 1.0f;
			float easetime1 = 1.0f;
			if(duration!=0)
				easetime = Easing.Exponential.easeOut((currentTime - startTime) / duration);
			// With duration1 at 0, easetime1 stays 1: the object jumps to its target and the loop
			// ends after one frame.
			if(duration1!=0)
				easetime1 = Easing.Exponential.easeOut((currentTime - startTime) / duration1);
			
			obj.transform.localPosition = Vector3.Lerp (start1, target1, easetime1);
			
			float offsetX = Mathf.Lerp(start.x,target.x,easetime1);
			float offsetY = Mathf.Lerp(start.y,target.y,easetime1);
			texture.pixelInset = new Rect(-offsetX/2, -offsetY/2, offsetX, offsetY);

			
			// The loop ends on the first frame at or after duration1 has passed, and that frame's
			// values have already been applied.
			if(startTime + duration1 <= currentTime){
				running = false;
			}
			yield return 0;
		}
		

		// A normal run spawns pointer_animP and destroys this menu; a reset run clears the texture
		// and turns touch input back on.
		if(!isreset)
		{
			Instantiate(Resources.Load("pointer_animP"));
			Destroy (gameObject);
		}
		else
		{
			texture.texture = null;
			UIToolkit.isTouchActive= true;
		}
	}

	/// <summary>
	/// Shrinks a button to 80 % over 0.4 s, and buttonUp below brings it back to full size.
	/// </summary>
	public void buttonDown( UIButton sender )
	
	{
		sender.scaleTo( 0.4f, new Vector3( 0.8f, 0.8f, 1.0f ), Easing.Exponential.easeOut );
	}
	
	
	public void buttonUp( UIButton sender )
	{
		sender.scaleTo( 0.4f, new Vector3( 1.0f, 1.0f, 1.0f ), Easing.Exponential.easeOut );
	}

	/// <summary>
	/// Turns the buttons back on and moves bigImage from its current inset size and position to the
	/// chosen card. The position is mapped as x/width and 1 + y/height; for example (300, −200) on
	/// a 1024×768 screen gives (0.293, 0.740).
	/// </summary>
	public void reset(){
		ButtonToolkit.gameObject.active = true;
		ButtonToolkit.useOutsideTouchControl = false;
		bigImage = GameObject.Find ("bigImage");
		GUITexture bigImageTexture = bigImage.GetComponent<GUITexture>();
		StartCoroutine(animator(bigImage , new Vector2(bigImageTexture.pixelInset.width,  bigImageTexture.pixelInset.height) , new Vector2(images[environment].width, images[environment].height), 1.0f ,  bigImage.transform.position, new Vector3(images[environment].position.x/Screen.width , 1f+ images[environment].position.y/Screen.height , 0), 1.0f, true));	
	}
	
	public void ButtonUnPressed(UIButton  test)
	{
	}


	// Update is called once per frame

	void Update () 
	{
		// On each swap, the even kit gets image c and fades from 1 to 0 while the odd kit gets
		// image d and fades from 0 to 1, so the card crossfades from c to d. Then c becomes d and
		// d moves on, e.g. c=2, d=3 becomes c=3, d=0. The other three cards follow the same steps.
		if(timer1 >= range1)
		{
			roundkits[0].material.mainTexture = (Texture)Resources.Load("EnvImages"+SceneLoader.DEVICEFACTOR+"/City_inferno "+c1, typeof(Texture));
			roundkits[1].material.mainTexture = (Texture)Resources.Load("EnvImages"+SceneLoader.DEVICEFACTOR+"/City_inferno "+d1, typeof(Texture));
			rounds[0].alphaFromTo(1,1,0,Easing.Linear.easeIn);
			rounds[1].alphaFromTo(1,0,1,Easing.Linear.easeIn);
			c1 = d1;
			d1 = (d1+1)%4;
			timer1 = 0;
			range1 = UnityEngine.Random.Range(5.0f,8.0f);
		}
		else
		{
			timer1 +=Time.deltaTime;
		}

		if(timer2 >= range2){
			roundkits[2].material.mainTexture = (Texture)Resources.Load("EnvImages"+SceneLoader.DEVICEFACTOR+"/Military_base "+c2, typeof(Texture));
			roundkits[3].material.mainTexture = (Texture)Resources.Load("EnvImages"+SceneLoader.DEVICEFACTOR+"/Military_base "+d2, typeof(Texture));
			rounds[2].alphaFromTo(1,1,0,Easing.Linear.easeIn);
			rounds[3].alphaFromTo(1,0,1,Easing.Linear.easeIn);
				c2 = d2;
			d2 = (d2+1)%4;
			timer2 = 0;
			range2 = UnityEngine.Random.Range(5.0f,8.0f);
		}
		else
		{
			timer2 += Time.deltaTime;
		}

		if(timer3 >= range3)
		{
			roundkits[4].material.mainTexture = (Texture)Resources.Load("EnvImages"+SceneLoader.DEVICEFACTOR+"/Great_escape "+c3, typeof(Texture));
			roundkits[5].material.mainTexture = (Texture)Resources.Load("EnvImages"+SceneLoader.DEVICEFACTOR+"/Great_escape "+d3, typeof(Texture));
			rounds[4].alphaFromTo(1,1,0,Easing.Linear.easeIn);
			rounds[5].alphaFromTo(1,0,1,Easing.Linear.easeIn);
				c3 = d3;
			d3 = (d3+1)%4;
			timer3 = 0;
			range3 = UnityEngine.Random.Range(5.0f,8.0f);
		}
		else
		{
			timer3 += Time.deltaTime;
		}

		if(timer4 >= range4)
		{
			roundkits[6].material.mainTexture = (Texture)Resources.Load("EnvImages"+SceneLoader.DEVICEFACTOR+"/Desert_storm "+c4, typeof(Texture));
			roundkits[7].material.mainTexture = (Texture)Resources.Load("EnvImages"+SceneLoader.DEVICEFACTOR+"/Desert_storm "+d4, typeof(Texture));
			rounds[6].alphaFromTo(1,1,0,Easing.Linear.easeIn);
			rounds[7].alphaFromTo(1,0,1,Easing.Linear.easeIn);
				c4 = d4;
			d4 = (d4+1)%4;
			timer4 = 0;	
			range4 =  UnityEngine.Random.Range(5.0f,8.0f);
		}
		else
		{
			timer4+=Time.deltaTime;
		}
	}

	/// <summary>
	/// Lowers the tint alpha of every child toolkit, inactive ones included, from 125/255 at
	/// fadingSpeed per second. Then it destroys the toolkit components, spawns loadPrefab and
	/// destroys this menu.
	/// </summary>
	private IEnumerator fadeOut(string loadPrefab){
		
		float alpha = 125.0f / 255.0f;
		UIToolkit[] kits = this.gameObject.GetComponentsInChildren<UIToolkit>(true);
		while(alpha > 0.0f){
		
			alpha -= Time.deltaTime * SceneLoader.fadingSpeed;
			
			foreach(UIToolkit kit in kits){
				Color col = kit.material.GetColor("_TintColor");
				col.a = alpha;
				kit.material.SetColor("_TintColor", col);
			}
			
			yield return null;
		}
		
		foreach(UIToolkit kit in kits){
			DestroyImmediate(kit);
		}
		
		
		Instantiate(Resources.Load(loadPrefab));
				
		DestroyImmediate(gameObject);
	}
	
	/// <summary>
	/// Raises the tint alpha of the toolkits found at start from 0 to 125/255 at fadingSpeed per
	/// second.
	/// </summary>
	private IEnumerator fadeIn(){
		
		float alpha = 0.0f;
		UIToolkit[] kits = this.gameObject.GetComponentsInChildren<UIToolkit>(true);
		while(alpha < (125.0f / 255.0f)){
		
			alpha += Time.deltaTime * SceneLoader.fadingSpeed;
			
			foreach(UIToolkit kit in kits){
				Color col = kit.material.GetColor("_TintColor");
				col.a = alpha;
				kit.material.SetColor("_TintColor", col);
			}
			
			yield return null;
		}
	}
}
