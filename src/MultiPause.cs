/*
 * Shows a pause menu or a respawn prompt during a multiplayer match and keeps the game paused
 * while it is open. Start saves each UIToolkit's outside-touch flag and blocks touches on every
 * toolkit except buttonToolkit. destroyIt restores the saved flags, clears the pause and destroys
 * the object. showPause builds the resume, settings and main menu buttons. showRespawn builds a
 * paid respawn button and a free one that waits on a fifteen-second countdown coroutine. Each
 * button routes to buttonPressed, which picks the action by the button's Name, and the static
 * instance points at the live menu until OnDestroy clears it.
 */
using UnityEngine;
using System.Collections;

public class MultiPause : MonoBehaviour {

	public static MultiPause instance;
	/// <summary>
	/// Saved outside-touch flags, at the same index as toolkits, which destroyIt writes back.
	/// </summary>
	private bool[] kitstouch;
	private Object[] toolkits;

	public UIToolkit buttonToolkit;
	public UIToolkit textToolkit;
	
	private UIText text;
	private UIText textC;
	
	private string[] names = new string []{"RESUME","SETTINGS","MAIN MENU"};
	
	public AudioClip sound;
	
	private UITextInstance timer;
	/// <summary>
	/// Seconds left before the free respawn; startCounter counts it down from 15.
	/// </summary>
	private int timecounter = 15;
	/// <summary>
	/// Time gathered toward the next one-second tick.
	/// </summary>
	private float fixedtimecounter = 0;
	
	/// <summary>
	/// Price of the paid respawn, shown on its button and taken from GlobalScript.Cash.
	/// </summary>
	private int cash = 100;

	// Use this for initialization
	void Start () {
		instance = this;
		MultiplayerStart.GamePause = true;
		toolkits = FindObjectsOfType(typeof(UIToolkit));
		kitstouch = new bool[toolkits.Length];
		for(int i=0;i<toolkits.Length;i++){
			kitstouch[i] = ((UIToolkit)toolkits[i]).useOutsideTouchControl;
			// Turning on useOutsideTouchControl makes every other toolkit ignore touches, so only
			// the menu's buttons respond.
			if((UIToolkit)toolkits[i] != buttonToolkit){
				((UIToolkit)toolkits[i]).useOutsideTouchControl = true;	
			}
		}
	}
	public void showRespawn(){
		// The text objects are created only once, so a second call reuses them.
		if(text ==null){
			text = new UIText(textToolkit,"Go_24","Go_24.png");
			textC = new UIText(textToolkit,"Go_24","Go_24.png");
		}
		
		UIButton button = UIButton.create(buttonToolkit,"button spawn.png","button spawn pressed.png",0,0);
		button.setSize(button.width*1.15f,button.height*1.15f);
		button.positionFromBottom(0.05f,-0.15f);
		button.onTouchUpInside += buttonPressed;
		button.Name = "respawn";
		button.touchDownSound = sound;
		
		UITextInstance ti = textC.addTextInstance("Respawn Now",0,0,1,0);
		ti.parentUIObject = button;
		ti.positionFromCenter(-0.2f,0);
		
		UITextInstance t2 = textC.addTextInstance("$"+cash,0,0,1,0);
		t2.parentUIObject = button;
		t2.positionFromCenter(0.17f,0);
		
		button = UIButton.create(buttonToolkit,"button spawn.png","button spawn pressed.png",0,0);
		button.setSize(button.width*1.15f,button.height*1.15f);
		button.positionFromBottom(0.05f,0.15f);
		// The free button is disabled; it only shows the countdown and does nothing when touched.
		button.highlighted = true;
		button.disable = true;
		
		ti = textC.addTextInstance("Respawn Free",0,0,1,0);
		ti.parentUIObject = button;
		ti.positionFromCenter(-0.2f,0);
		
		timer = textC.addTextInstance("00:15",0,0,1,0);
		timer.parentUIObject = button;
		timer.positionFromCenter(0.17f,0);
		
		StartCoroutine("startCounter");
	}
	
	IEnumerator startCounter(){
		while(true){
			// Each time a full second has gathered, the counter drops by one. For example,
			// starting at 15, after about fifteen seconds it reaches 0, the label reads 00:00 and
			// the free respawn happens.
			if(fixedtimecounter>=1){
				fixedtimecounter = 0;
				timecounter--;
				if(timecounter>=0){
					timer.text = "00:"+ string.Format("{0:00}",timecounter);
				}
				if(timecounter < 1){
					// Respawns through the scene's usePhoton if one exists, then closes the menu;
					// break ends the coroutine.
					usePhoton gameScene = FindObjectOfType(typeof(usePhoton)) as usePhoton;
					if(gameScene){
						gameScene.Respawn();	
					}
					destroyIt();
					break;
				}
			}else{
				fixedtimecounter += Time.deltaTime;	
			}
			yield return null;	
		}
		
	}

	public void showPause(){
		
		UISprite bgOverLay = buttonToolkit.addSprite("Window.png",0,0);
		// A dark overlay four times the screen size covers the whole view behind the window.
		bgOverLay.setSize(4*Screen.width,4*Screen.height);
		bgOverLay.color = new Color(0,0,0,0.8f);
		bgOverLay.positionCenter();
		
		float bgWidth = Screen.width * 0.6f;
		float bgheight  = Screen.height * 0.45f;
		int dist = (int)(Screen.height*0.02f);
		
		// Phones get fixed window sizes and spacing, while iPads and any type not listed keep the
		// screen fractions set above.
		switch(SceneLoader.Device_Type) {
		case DeviceResolutionType.Ipad:
		case DeviceResolutionType.IpadRetina:
			bgWidth = Screen.width * 0.6f;
			bgheight  = Screen.height * 0.45f;
			dist = (int)(Screen.height*0.02f);
			break;
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
			bgWidth = 614.4f;
			bgheight  = 345.6f;
			dist = 15;
			break;
		case DeviceResolutionType.Iphone6:
			bgWidth = 720;
			bgheight  = 405f;
			dist = 17;
			break;
		case DeviceResolutionType.Iphone6p:
			bgWidth = 1036.8f ;
			bgheight  = 583.2f;
			dist = 25;
			break;
		}
		
		UISprite bg = buttonToolkit.createBackground("Window.png",bgWidth,bgheight,1);
		bg.positionCenter();
		bg.scale = new Vector3(1,1,1);
		
		text = new UIText(textToolkit,"Go_32","Go_32.png");
		
		UIVerticalLayout layout = new UIVerticalLayout(dist);
		layout.alignMode = UIAbstractContainer.UIContainerAlignMode.Center;
		
		// Each button's Name is also its label, which buttonPressed matches on; a separator line
		// goes between buttons but not after the last one.
		for(int i=0;i<3;i++){
			UIButton button = UIButton.create(buttonToolkit,"Button.png","Button pressed.png",0,0);
			button.Name = names[i];
			button.onTouchUpInside += buttonPressed;
			button.touchDownSound = sound;
			UITextInstance t1 = text.addTextInstance(names[i],0,0,1,0);
			t1.parentUIObject = button;
			t1.positionFromCenter(-0,-0);
			t1.color = new Color(0.6431373f,0.6392157f,0.38039216f);
			layout.addChild(button);
			
			if(i<2){
				UISprite sp = buttonToolkit.addSprite("Seperation line.png",0,0);
				layout.addChild(sp);
			}
		}
		layout.matchSizeToContentSize();
		layout.parentUIObject = bg;
		layout.positionCenter();
		
	}
	
	private void buttonPressed (UIButton sender){
		if(sender.Name.Equals("RESUME")){
			destroyIt ();
		}else if(sender.Name.Equals("SETTINGS")){
			Instantiate(Resources.Load("SettingsScreen"));
		}else if(sender.Name.Equals("MAIN MENU")){
			// Leaves the room, marks the store menu and asks SceneLoader to fade into the Store
			// scene, then closes the menu.
			GetHeader.menuState = MenuStates.MultiPlayer;
			usePhoton gameScene = FindObjectOfType(typeof(usePhoton)) as usePhoton;
			if(gameScene){
				gameScene.ToLobby();	
			}
			SceneLoader.isStoreMenu = true;
			SceneLoader.setParameters(true,SplashType.Splash,FadingStatus.FadeIn,"Store",-1);
			destroyIt();
		}else if(sender.Name.Equals("respawn")){
			// Without enough cash nothing happens and the menu stays open.
			if(GlobalScript.Cash >= cash){
				GlobalScript.Cash -= cash;
				GlobalScript.savedata(false);
				usePhoton gameScene = FindObjectOfType(typeof(usePhoton)) as usePhoton;
				if(gameScene){
					gameScene.Respawn();	
				}
				destroyIt();
			}
		}
	}
	
	private void destroyIt(){
		for(int i=0;i<kitstouch.Length;i++){
			// Entries whose toolkit has been destroyed in the meantime are skipped.
			if((UIToolkit)toolkits[i] != buttonToolkit){
				if(toolkits[i] !=null){
					((UIToolkit)toolkits[i]).useOutsideTouchControl = kitstouch[i];	
				}
			}
		}
		MultiplayerStart.GamePause = false;
		Destroy(this.gameObject);
	}
	
	void OnDestroy(){
		instance = null;	
		MultiplayerStart.GamePause = false;
	}
	/// <summary>
	/// Sets the pause again every frame so it holds while the menu exists; OnDestroy and destroyIt
	/// clear it.
	/// </summary>
	void Update () {
		MultiplayerStart.GamePause = true;
	}
}
