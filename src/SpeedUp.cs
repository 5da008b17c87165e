/*
 * Runs a modal popup that offers to finish a running upgrade timer early by paying gems. Start
 * builds the whole UI once through start() and hides the object, and UpdateData then fills in the
 * item, the upgrade name, the timer id and the price before showing it. While a timer id is held,
 * Update redraws the countdown and the gem price each frame from TimerManager, and closes the
 * popup when the counter reaches zero. Closing by the wait or back button, a paid speed-up or the
 * timer running out restores the other toolkits' saved touch flags and hides the object through
 * destroyNow, so it can be reused.
 */
using UnityEngine;
using System;
using System.Collections;

public class SpeedUp : MonoBehaviour
{
	public static SpeedUp instance;
	public	UIToolkit		buttonToolkit;
	public	UIToolkit		buttonToolkit1;
	public	UIToolkit		textToolkit;
	
	private	UIText			text1;
	private	UIText			text2;
	private	UIText			text3;
	
	public	UITextInstance 	itemname;
	public	UITextInstance 	upgradename;
	public	UITextInstance 	timetext;
	public	UITextInstance 	speedupcoins;
	public	int			itemprice;
	public	AudioClip		sound;
	
	public	UISprite		 window;
	public	UISprite		 windowNew;
	public	UIButton		 speedupbutton;
	/// <summary>
	/// Holds -1 when no timer is tracked, which stops Update from reading TimerManager.
	/// </summary>
	int					currentItemUpgradeID=-1;
	/// <summary>
	/// Parallel to toolkits: entry i keeps toolkits[i]'s useOutsideTouchControl value from before
	/// the popup opened.
	/// </summary>
	private	bool[]			kitstouch;
	private UnityEngine.Object[]		toolkits;
	public	bool			destroyStarted=false;
	
	void Start()
	{
		instance=this;
		start();
		// Hidden straight after building, so the popup appears only when UpdateData activates it.
		gameObject.SetActive(false);
	}
	
	private void disableToolkitTouches()
	{
		// Snapshot of every toolkit in the scene. enableToolkitTouches restores through this same
		// array, so the two calls must alternate; a second call before a restore would save the
		// already-forced true values.
		toolkits = FindObjectsOfType(typeof(UIToolkit));
		
		kitstouch =new bool[toolkits.Length];
		for(int i=0;i<toolkits.Length;i++)
		{ 
			kitstouch[i]=((UIToolkit)toolkits[i]).useOutsideTouchControl;
			((UIToolkit)toolkits[i]).useOutsideTouchControl=true ;
		}
	}
	
	private void enableToolkitTouches()
	{
		// Needs disableToolkitTouches to have run first, since kitstouch stays null until then.
		// The null check skips toolkits destroyed since the snapshot.
		for(int i=0;i<kitstouch.Length ;i++)
		{
			if(toolkits[i]!=null)
			{
				((UIToolkit)toolkits[i]).useOutsideTouchControl=kitstouch[i] ;
			}
		}
	}
	
	
	public void UpdateData(string itemName,string upgradeName,int timerid,int coins)
	{		
		disableToolkitTouches();
		
		UpperHeader.instance.gameObject.SetActive(false);
		
		// buttonToolkit was caught by the snapshot and forced to true, so it is switched back here
		// to keep the popup's own buttons responsive.
		buttonToolkit.useOutsideTouchControl=false;
		itemname.text=itemName;
		upgradename.text=upgradeName+" UPGRADE";
		// Setting a real id turns on Update's per-frame refresh. From then on itemprice is
		// overwritten each frame with the gem cost of the remaining time, so the coins passed in
		// only hold until the first Update.
		currentItemUpgradeID=timerid;
		speedupcoins.text=""+coins;
		itemprice=coins;
		gameObject.SetActive(true);
		UpperHeader.instance.gameObject.SetActive(true);
		
	}
	
	public void start()
	{
		instance=this;
		text1 = new UIText( textToolkit, "Go_32", "Go_32.png" );

		text2 = new UIText( textToolkit, "Go_24", "Go_24.png" );
		text3 = new UIText( textToolkit, "Tall_24", "Tall_24.png" );


		UISprite background = buttonToolkit1.addSprite( "WindowEquip.png", 0, 0, 1 );		
		// Four times screen size with 0.8 alpha, so a dark overlay covers everything behind the
		// window wherever it is centered.
		background.setSize(4*Screen.width,4*Screen.height);
		background.positionCenter();
		background.color= new Color(0,0,0,0.8f);	
		
		float width = Screen.width *0.6f;
		float height = Screen.height * 0.6f;
		
		float factoryScale = 1f;
		
		// Default window is 60% of the screen. Example on Iphone with Screen.height 640: width
		// 1024*1*0.6 = 614.4, height 768*0.6 = 460.8, with text scaled by 1.2. Iphone6p at
		// 1920x1080 gives 1036.8 by 777.6. Device types not listed keep the 60% default.
		switch (SceneLoader.Device_Type) {
		case DeviceResolutionType.Ipad:
		case DeviceResolutionType.IpadRetina:
				width = Screen.width * 0.6f;
				height = Screen.height * 0.6f;
			break;
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
			width = 1024 * (Screen.height / 640f) * 0.6f;
			height = 768 * (Screen.height / 640f) * 0.6f;
			factoryScale =1.2f;
			break;
		case DeviceResolutionType.Iphone6:
			width = 720f;
			height = 540f;
			factoryScale =1.3f;
			break;
		case DeviceResolutionType.Iphone6p:
			width = 1728f * (Screen.width / 1920f) * 0.6f;
			height = 1296 * (Screen.height / 1080f) * 0.6f;
			factoryScale = 1.1f;
			break;
		}
			
		// text2 is shared by the upgrade name, the order message and the delivery label, so all of
		// them wrap at 97% of the window width on these device factors.
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p"){
			if(this){
				text2.wrapMode = UITextLineWrapMode.MinimumLength;
 				text2.lineWrapWidth = width*0.97f;
			}
		}
	
		window = buttonToolkit1.createBackground("shop_icon_bg.jpg", width, height,1);	
		windowNew = buttonToolkit1.createBackground("shop_icon_bg.jpg", width*0.98f, height*0.98f,-2);	
		window.positionCenter();
		
		UISprite windown = buttonToolkit1.createBackground("WindowEquip.png", width, height,-1);			
		
		itemname = text1.addTextInstance( "", 0, 0, 1f * factoryScale, 0 );
		itemname.color = GlobalScript.creamColor;
		itemname.parentUIObject=window;
		itemname.positionFromTop( 0.04f);
			
		UISprite glow_item = buttonToolkit1.addSprite( "Bar_glow.png", 0, 0, -2);
		glow_item.setSize(width*0.9858f, height*0.2f);
		glow_item.parentUIObject=window;
		glow_item.positionFromTopLeft( 0.01f ,0.008f);

		upgradename = text2.addTextInstance( "", 0, 0, 1f * factoryScale,0 );
		upgradename.parentUIObject=window;
		upgradename.positionFromTop( 0.12f);
		upgradename.color = GlobalScript.creamColor;
		
		
		
		UITextInstance UpgradeDony = text2.addTextInstance("Your order is in process.\nPlease use gems for instant delivery.", 0 ,0,1f*factoryScale,0,GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		UpgradeDony.parentUIObject=window;
		UpgradeDony.positionFromTop( 0.27f );
		
		UISprite timem =buttonToolkit1.addSprite("Time icon.png",0,0,-3);										
		timem.color = GlobalScript.creamColor;
		timem.parentUIObject=window;
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p") {
            timem.positionFromTop(0.52f);
        } else {
            timem.positionFromTop(0.45f);
        }
		
		timetext = text1.addTextInstance( "00:00:00", 0.0f, -0f, 1f * factoryScale,0,Color.black, UITextAlignMode.Center, UITextVerticalAlignMode.Middle );
		timetext.parentUIObject = timem;
		timetext.positionFromCenter(0.085f,0.12f);
		timetext.parentUIObject=window;
		
		UITextInstance DeliveryT = text2.addTextInstance("DELIVERY TIME", 0 ,0,1f*factoryScale,0,GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		DeliveryT.parentUIObject = timem;
        // The _tizen1.6 sub-factor of _iphone5 gets a slightly higher offset than the other iPhone
        // factors.
        if(SceneLoader.DEVICEFACTOR  == "_iphone4" || (SceneLoader.DEVICEFACTOR == "_iphone5" && SceneLoader.SUB_DEVICEFACTOR != "_tizen1.6") || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p"){
			DeliveryT.positionFromCenter(-0.28f,0.25f );
		}
		else if(SceneLoader.DEVICEFACTOR  == "_iphone5" && SceneLoader.SUB_DEVICEFACTOR == "_tizen1.6") {
			DeliveryT.positionFromCenter(-0.28f,0.22f );
		}
		else{
			DeliveryT.positionFromCenter(-0.24f,0.15f );
		}
		DeliveryT.parentUIObject=window;
		
		UIButton waitbutton = UIButton.create(buttonToolkit, "Swap button.png", "Swap button.png", 0, 0,-3);
		waitbutton.setSize(waitbutton.width*1.2f,waitbutton.height*1.2f);
		waitbutton.parentUIObject=window;
		waitbutton.positionFromBottomLeft(0.05f,0.06f);
		waitbutton.showScaleAnim = true;
		
		UITextInstance waittext = text1.addTextInstance("WAIT",0,0,1.0f,-1);	
		waittext.parentUIObject=waitbutton;
		waittext.color = GlobalScript.creamColor;
		waittext.positionCenter();
		waittext.alignMode= UITextAlignMode.Center;
		
		speedupbutton = UIButton.create(buttonToolkit, "Speed up button.png", "Speed up button.png", 0, 0,-3);
		speedupbutton.setSize(speedupbutton.width*1.2f,speedupbutton.height*1.2f);
		speedupbutton.parentUIObject=window;
		speedupbutton.showScaleAnim = true;
		speedupbutton.positionFromBottomRight(0.05f,0.05f);
		
		UISprite gemicon =buttonToolkit1.addSprite("Gems.png",0,0,-4);										
		gemicon.setSize(gemicon.width*0.42f, gemicon.height*0.42f);
		gemicon.parentUIObject=speedupbutton;
		gemicon.positionFromRight(0.05f,0.05f);
		
		UITextInstance speeduptext = text1.addTextInstance("SPEED UP",0,0,1.0f,-1);	
		speeduptext.parentUIObject=speedupbutton;
		speeduptext.positionFromCenter(0,-0.1f);
		speeduptext.color = GlobalScript.creamColor;
		speeduptext.alignMode= UITextAlignMode.Center;
	
		speedupcoins = text1.addTextInstance("",0,0,1f,0);
		speedupcoins.parentUIObject=speedupbutton;
		speedupcoins.positionFromRight( 0.23f);
		speedupcoins.color = GlobalScript.creamColor;
		
		// userData is the branch key read by buttonPressed: 0 waits, 1 pays.
		waitbutton.userData = 0;
        waitbutton.onTouchUpInside += buttonPressed;
		
		speedupbutton.userData = 1;
		speedupbutton.onTouchUpInside += buttonPressed;
		
		waitbutton.touchDownSound=sound;
		speedupbutton.touchDownSound=sound;
	}
	
	void buttonPressed( UIButton sender )
	{
		int selected=(int)sender.userData;
		
		Debug.Log("selected id*****"+selected);
		if(selected==0)
		{			
			enableToolkitTouches();
			StartCoroutine(destroyNow());
			
		}
		else
		{
			Debug.Log("global coins****"+GlobalScript.Coin);
			Debug.Log("itemprice****"+itemprice);
			// itemprice here is the value from the latest Update refresh, not necessarily the one
			// passed to UpdateData.
			if(GlobalScript.Coin>=itemprice)
			{
				Debug.Log("coins are more*******");
				enableToolkitTouches();
				UpperHeader.instance.buttonToolkit.useOutsideTouchControl=true;
				GlobalScript.Coin=GlobalScript.Coin-itemprice;
				// Zero duration with a fresh start time ends the timer. settimer(0) then shows
				// 00:00:00, and clearing the id stops Update from reading this timer again.
				TimerManager.instance.getTimer( currentItemUpgradeID ).duration=0;
			
				TimerManager.instance.getTimer( currentItemUpgradeID).startTime =Time.realtimeSinceStartup;
				settimer(0);
				currentItemUpgradeID=-1;
			
			}
			else
			{
				Debug.Log("Not enough colors&&&&&&");
				// Keeps the popup buttons live under the notification. The return leaves the popup
				// open, so the player can buy gems and then press speed up again.
				buttonToolkit.useOutsideTouchControl=false;
				GameObject obj = (GameObject)Instantiate(Resources.Load("Notification"));
				 obj.GetComponent<NotificationScreenScript>().confirmPopup ( "INSUFFICIENT FUNDS", "Not Enough Gems.\nWould you like to purchase?", ( ) => 
				                             {
					InAppPurchases.inapptype = InAppPurchaseType.COIN;
					InAppPurchases.instance.hideGameObject(false);
				});
				return;
			}
			
			StartCoroutine(destroyNow());
		}
	}
	
	void settimer(int timeInSeconds)
	{
		// Price and time display come from the same seconds value, so the price falls as the
		// countdown runs.
		int valueToDisplay = (int)SceneLoader.Instance.TimeToGemConversion((timeInSeconds));
		speedupcoins.text =""+valueToDisplay;
		itemprice =  valueToDisplay;
		
		// Example with 3725 s: hours 1, remainder 125, minutes 2, seconds 5, shown as "01:02:05".
		int hours = timeInSeconds/3600;
		
   		timeInSeconds %= 3600;
    	int minutes = timeInSeconds/60 ;
   		int seconds = timeInSeconds % 60 ;
		
    	timetext.text =""+string.Format("{0:00}:{1:00}:{2:00}",hours,minutes,seconds);
	}
	
	IEnumerator destroyNow()
	{
		Debug.Log("In coroutine destroy coroutine******");
		// The object is only deactivated, not destroyed, so instance stays valid for the next
		// UpdateData.
		destroyStarted=true;
		currentItemUpgradeID=-1;
		gameObject.SetActive(false);		
		yield return 0;
	}
	
	
	public void backButtonPressed()
	{	
		enableToolkitTouches();
		StartCoroutine(destroyNow());
	}
	void OnDestroy()
	{
		// Clears the static reference so callers of instance do not reach a destroyed object.
		instance=null;
	}
	
	/// <summary>
	/// Brings the popup and its toolkits to z 0 with camera depth 95. Update calls this when
	/// InAppPurchases sets inappFalse.
	/// </summary>
	void setObjectPos()
	{
		Camera c=gameObject.GetComponentInChildren<Camera>();
		c.clearFlags=CameraClearFlags.Depth;
		c.depth = 95;
		buttonToolkit1.transform.position=new Vector3(0,0,0);
		buttonToolkit.transform.position=new Vector3(0,0,0);
		textToolkit.transform.position=new Vector3(0,0,0);
		gameObject.transform.position=new Vector3(0,0,0);
	}
	
	/// <summary>
	/// Pushes the toolkits back to z 6, 7 and 8 and the object to z 10, with camera depth 70.
	/// Update calls this when InAppPurchases sets inappCalled.
	/// </summary>
	void resetObjectPos()
	{
		Camera c=gameObject.GetComponentInChildren<Camera>();
		c.clearFlags=CameraClearFlags.Depth;
		c.depth = 70;
		buttonToolkit1.transform.position=new Vector3(0,0,6);
		buttonToolkit.transform.position=new Vector3(0,0,7);
		textToolkit.transform.position=new Vector3(0,0,8);
		gameObject.transform.position=new Vector3(0,0,10);
	}
	
	
	/// <summary>
	/// Recurses depth-first, so every descendant of obj ends up on the same layer.
	/// </summary>
	void setLayer(GameObject obj,int layer)
	{
		Debug.Log("HERE TO CHANGE LAYER^^^^^");
		obj.layer = layer;
		int count = obj.transform.childCount;
		for(int i = 0; i < count; i++)
		{
			setLayer(obj.transform.GetChild(i).gameObject,layer);
		}
	}
	

	private static Action aep;

	void Update()
	{
		// Each flag is cleared once handled, so the move happens once per signal. As Update runs
		// only while the object is active, the flags are acted on only while the popup is shown.
		if(InAppPurchases.instance && InAppPurchases.instance.inappCalled) {
			resetObjectPos();
			InAppPurchases.instance.inappCalled = false;
		}
		if(InAppPurchases.instance && InAppPurchases.instance.inappFalse) {
			setObjectPos();	
			InAppPurchases.instance.inappFalse = false;
		}
		
		if(currentItemUpgradeID>-1)
		{
			settimer(TimerManager.instance.getTimer( currentItemUpgradeID ).counter);
			
			// When the timer ends on its own, the popup closes just as a paid speed-up does, and
			// touch flags are restored.
			if(TimerManager.instance.getTimer( currentItemUpgradeID ).counter<=0)
			{
				StartCoroutine(destroyNow());
				currentItemUpgradeID=-1;
				enableToolkitTouches();				
			}
		}
	}
}
