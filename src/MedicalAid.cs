/*
 * Shows a paid revive window and acts on the player's choice. Start loads a background prefab,
 * sizes a window for the device type, and lays out a title, divider lines, a coin price, two
 * message lines and two buttons. Both buttons call buttonPressed, which tells them apart by the
 * Name set in Start. It calls Revive on the first enemy_ji found, with true for "die" and false
 * for a paid "buy", then destroys this object. A "buy" without enough coins only opens a
 * notification and leaves the window up.
 */
using UnityEngine;
using System;

public class MedicalAid : MonoBehaviour
{
	//define UI Toolkit objects that will be used
	public UIToolkit Toolkit1;
	public UIToolkit textToolkit;
	private UISprite horizontalLine, horizontalLine1, horizontalLine2, leaderBoardBackground, helicopterImage;
	private UIButton die, buy;
	private UIText text1, text3;
	private string tempString;
	/// <summary>
	/// Price shown beside the coin icon. It is set once in Start and is only used for display.
	/// </summary>
	private int coinCount;
	GameObject gm;
	public AudioClip sound;
	SoundController sc; 

	private static Action aai;

	void Start ()
	{
		coinCount = 10;
		// The prefab is parented to this object below, so the Destroy in buttonPressed removes it
		// as well.
		gm=Instantiate(Resources.Load("gunkit")) as GameObject;
		// Copied from this object so the prefab is on the same layer as the rest of this window.
		gm.layer=this.gameObject.layer;
		UIToolkit ref2 = gm.GetComponentInChildren<UIToolkit>();
		ref2.texturePackerConfigName = "Menu"+SceneLoader.DEVICEFACTOR+"/Background"; 
		ref2.loadTextureAndPrepareForUse();
		gm.transform.parent = transform;
		gm.transform.position += Vector3.forward * 2f;
		UISprite background = ref2.addSprite("Background.jpg", 0, 0, 2);
		string[] st={"Let death not come between you and them.","You can be back on mission with Medical Aid."};

		text1=new UIText(textToolkit,"Go_24","Go_24.png");
		text3=new UIText(textToolkit,"Go_32","Go_32.png"); 
		// Fraction-of-screen default. Device types with no case below keep these values, and the
		// Ipad cases set the same ones again.
		float width=Screen.width*0.8f;
		float height=Screen.height *0.93f;
		switch(SceneLoader.Device_Type)
		{
			case DeviceResolutionType.Ipad:
			case DeviceResolutionType.IpadRetina:
				width=Screen.width*0.8f;
				height=Screen.height *0.93f;
				break;
			case DeviceResolutionType.Iphone:
			case DeviceResolutionType.IphoneWide:
				// The iPhone cases use fixed pixel sizes instead of screen fractions, all with a
				// 4:3 ratio, e.g. 819.2 / 614.4.
				width=819.2f;
				height=614.4f;
				break;
			case DeviceResolutionType.Iphone6:
				width=960f;
				height=720f;
				break;
			case DeviceResolutionType.Iphone6p:
				width=1382.4f;
				height=1036.8f;
				break;
		}
		
		//create leaderboard background and line texture, position them and parent them to each other
		leaderBoardBackground = Toolkit1.createBackground("Window.png",width,height, 1);
		leaderBoardBackground.positionCenter();
		
		UITextInstance medialTextInstance = text3.addTextInstance("MEDICAL  AID", 0, 0, 1f, 0);
		medialTextInstance.color=new Color(0.9411765f,0.9019608f,0.54901963f);
		medialTextInstance.parentUIObject = leaderBoardBackground;
		medialTextInstance.positionFromTop( .05f);
		horizontalLine = Toolkit1.addSprite("Line.png");
		horizontalLine.parentUIObject = leaderBoardBackground;
		horizontalLine.setSize(leaderBoardBackground.width * 0.98f, horizontalLine.height);
		horizontalLine.positionFromTop(0.133f);
		
		horizontalLine1 = Toolkit1.addSprite("Line.png");
		horizontalLine1.parentUIObject = leaderBoardBackground;
		horizontalLine1.setSize(leaderBoardBackground.width * 0.98f, horizontalLine1.height);
		horizontalLine1.positionFromBottom(.32f);
		
		horizontalLine2 = Toolkit1.addSprite("Line.png");
		horizontalLine2.parentUIObject = leaderBoardBackground;
		horizontalLine2.setSize(leaderBoardBackground.width * 0.98f, horizontalLine2.height);
		horizontalLine2.positionFromBottom(.15f);

		helicopterImage =Toolkit1.addSprite("Window.png");
		helicopterImage.parentUIObject=leaderBoardBackground;
		helicopterImage.positionFromTopLeft(.134f,.02f);

		UISprite coinicon=Toolkit1.addSprite("Coins icon.png", 0, 0);
		coinicon.parentUIObject=leaderBoardBackground;
		coinicon.positionFromTopRight(.145f,0.094f);

		tempString=coinCount.ToString();
		UITextInstance CoinTextInstance9 = text3.addTextInstance(tempString, 0, 0, 1f, 0);
		CoinTextInstance9.parentUIObject = coinicon;
		CoinTextInstance9.positionFromRight(-.800f);

		UITextInstance UEtextInstance9 = text3.addTextInstance(st[0], 0, 0, 1f, 0);
		UEtextInstance9.parentUIObject = leaderBoardBackground;
		UEtextInstance9.positionFromCenter(.25f,0f);

		UITextInstance UNITtextInstance9 = text3.addTextInstance(st[1], 0, 0, 1f, 0);
		// Parented to the first message line, so this line is positioned relative to that text and
		// not to the window.
		UNITtextInstance9.parentUIObject = UEtextInstance9;
		UNITtextInstance9.positionFromCenter(.75f,0f);

		die = UIButton.create(Toolkit1, "continue button.png", "Cancel button.png", 0, 0);
		die.parentUIObject = leaderBoardBackground;
		die.Name = "die";
		// Both buttons share this handler, so the Name set on the line above must match the
		// strings checked in buttonPressed.
		die.onTouchUpInside += buttonPressed;
		die.positionFromBottomLeft (.026f,.080f);
		die.touchDownSound = sound;

		UITextInstance dieInstance = text3.addTextInstance("DIE", 0, 0, 1f, -1);
		dieInstance.parentUIObject = die;
		dieInstance.positionCenter();
		dieInstance.color=new Color(0f,0f,0f,255f);

		buy = UIButton.create(Toolkit1, "Button yellow.png", "Button yellow pressed.png", 0, 0);
		buy.parentUIObject = leaderBoardBackground;
		buy.Name = "buy";
		buy.onTouchUpInside += buttonPressed;
		buy.positionFromBottomRight (.026f,.080f);
		buy.touchDownSound = sound;

		UITextInstance buyInstance = text3.addTextInstance("BUY", 0, 0, 1f, -1);
		buyInstance.parentUIObject = buy;
		buyInstance.positionCenter();
		buyInstance.color=new Color(0f,0f,0f,255f);
	}
	
	public void buttonPressed(UIButton sender)
	{
		// Handles the free choice, which needs no coins. A missing enemy_ji just skips the Revive
		// call.
		if (sender.Name.Equals("die")) {
			enemy_ji playerinstance = FindObjectOfType (typeof(enemy_ji)) as enemy_ji;
			if (playerinstance != null) {
				playerinstance.Revive (true);
			}
			// Moves the UICamera child to the scene root before this object is destroyed, so the
			// camera outlives the window.
			transform.Find ("UICamera").parent = null;
		} else if (sender.Name.Equals("buy")) {
			// The SoundController lookup is cached in sc, so the scene is searched only until one
			// is found.
			if(sc==null)
			{
				sc=FindObjectOfType(typeof(SoundController))as SoundController;
			}
			if(sc!=null)
				sc.Stop(0);
			// With 10 or more coins the price is taken. With fewer, a confirmation popup opens,
			// and confirming it sets the purchase type to COIN and shows the purchase screen.
			if(GlobalScript.Coin<10)
			{
				GameObject go=Instantiate(Resources.Load("Notification")) as GameObject;
				go.GetComponent<NotificationScreenScript>().confirmPopup("INSUFFICIENT FUNDS","Not Enough Gems.\nWould you like to purchase?",()=> {
					InAppPurchases.inapptype=InAppPurchaseType.COIN;
					InAppPurchases.instance.hideGameObject(false);
				});
				// Returns before the Destroy below, so this window stays open under the
				// notification.
				return;
			}
			else
				GlobalScript.Coin-=10;

			enemy_ji playerinstance = FindObjectOfType (typeof(enemy_ji)) as enemy_ji;
			if (playerinstance != null) {
				playerinstance.Revive (false);
			}
		}
		// Runs on every path except the unaffordable "buy", which has already returned.
		Destroy (this.gameObject);
	}
}
