/*
 * A modal medical-aid dialog shown when the player dies, offering either to die or to pay 10 coins
 * to be revived. Start stacks two "gunkit" prefab toolkits, a full-screen background and a center
 * panel, under this object. It then lays out buttons and text on ButtonToolkit and TextToolkit and
 * fades the kits' tint alpha in. buttonPressed tells the two buttons apart by Name and calls
 * Revive on the scene's enemy_ji: true for "die", false after a paid revive. Both choices then
 * fade the tint out and destroy the kits and this object. With too few coins it opens a purchase
 * popup and leaves the dialog in place.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UITookit2;

public class DoctorLanlerio : MonoBehaviour {
	
	public UIToolkit	ButtonToolkit;
	public UIToolkit	TextToolkit;
	
	public 	AudioClip		sound;
	
	UIText				text1,text2,textC,text42;
	
	GameObject  		gm;
	SoundController		sc;
	
	void Start () {
		// The kit's atlas config path depends on the device folder; for example, DEVICEFACTOR
		// "_ipad3" gives "Menu_ipad3/Background".
		gm =(GameObject)Instantiate(Resources.Load("gunkit"));
		gm.layer=this.gameObject.layer;
		UIToolkit toolkit  = gm.GetComponentInChildren<UIToolkit>();  
		toolkit.texturePackerConfigName = "Menu"+SceneLoader.DEVICEFACTOR + "/Background";
		toolkit.loadTextureAndPrepareForUse(); // looks into the Resources directory for the given texturePackerConfigName.conf
		
		gm.transform.parent=transform;
		// This kit is moved 2 units forward while the panel kit is moved 1, which fixes their
		// relative depth.
		gm.transform.position+=Vector3.forward * 2f;
		UISprite background = toolkit.addSprite( "Background.jpg", 0, 0, 2 );
		
		GameObject  		gm1=(GameObject)Instantiate(Resources.Load("gunkit"));
		gm1.layer=this.gameObject.layer;
		UIToolkit toolkit1  = gm1.GetComponentInChildren<UIToolkit>();  
		toolkit1.texturePackerConfigName = "gun1";
		toolkit1.loadTextureAndPrepareForUse(); // looks into the Resources directory for the given texturePackerConfigName.conf
		
		// The material's texture is replaced after the atlas config loads, so "Center panel.png"
		// is drawn from this device-specific image.
		toolkit1.material.mainTexture = Resources.Load("Menu"+SceneLoader.DEVICEFACTOR+"/medical_heli",typeof(Texture)) as Texture; 
		
		gm1.transform.parent=transform;
		gm1.transform.position+=Vector3.forward * 1f;
		UISprite background1 = toolkit1.addSprite( "Center panel.png" );
		
		// A coroutine runs up to its first yield at once, so fadeIn collects the UIToolkits under
		// this object at this moment, including both prefab kits parented above.
		StartCoroutine(fadeIn());
		
		UISprite button_BackGround = ButtonToolkit.addSprite("Border lining with lower panel.png");
		button_BackGround.positionCenter();
	
		text42 = new UIText( TextToolkit, "Days_42", "Days_42.png" );  
		text1 = new UIText( TextToolkit, "Days_32S", "Days_32S.png" );
		text2 = new UIText( TextToolkit, "Days_24", "Days_24.png" );
		textC = new UIText( TextToolkit, "Days_28C", "Days_28C.png" );
		
		UITextInstance medicalAid = text42.addTextInstance("MEDICAL AID",0.0f,0.0f,1.0f ,0);
		medicalAid.parentUIObject = button_BackGround;
		medicalAid.positionFromTopLeft(0.033f,0.1f);
		
		background1.parentUIObject = button_BackGround;
	
		
		// The panel's top offset depends on device type: 0.17 on iPads, 0.15 on the iPhone
		// variants, and 0.09 for any other type.
		if(SceneLoader.Device_Type==DeviceResolutionType.Ipad || SceneLoader.Device_Type==DeviceResolutionType.IpadRetina){
			background1.positionFromTop(0.17f);
		}
		else if(SceneLoader.Device_Type==DeviceResolutionType.Iphone || SceneLoader.Device_Type==DeviceResolutionType.IphoneWide
				|| SceneLoader.Device_Type==DeviceResolutionType.Iphone6 || SceneLoader.Device_Type==DeviceResolutionType.Iphone6p){
			background1.positionFromTop (0.15f);
		}
		else{
			background1.positionFromTop (0.09f);
		}
		UITextInstance wouldYou = text2.addTextInstance("Let death not come between you and them.\nYou can be back on mission with Medical Aid.",0.0f,0.0f,1.0f ,0,Color.white);
			wouldYou.alignMode = UITextAlignMode.Center;
		wouldYou.parentUIObject = button_BackGround;
		wouldYou.positionFromBottom(0.19f,0.0f);
		
		// Both buttons share buttonPressed, which tells them apart only by the Name strings set
		// here and below.
		UIButton Diebutton = UIButton.create( ButtonToolkit, "die button.png", "die button pressed.png", 0,0 );
		Diebutton.parentUIObject = button_BackGround;
		Diebutton.positionFromBottomLeft(0.032f , 0.016f );
		Diebutton.touchDownSound = sound;
		Diebutton.onTouchUpInside += buttonPressed;
		Diebutton.Name = "die";
		
		UITextInstance dieT = textC.addTextInstance("DIE",0.0f,0.0f,1.0f ,0);
		dieT.parentUIObject = Diebutton;
		dieT.positionFromCenter(-0.06f,-0.06f);
		
		UIButton Doctorbutton = UIButton.create( ButtonToolkit, "doctor button.png", "doctor button pressed.png", 0,0 );
		Doctorbutton.parentUIObject = button_BackGround;
		Doctorbutton.positionFromBottomRight(0.032f , 0.015f );
		Doctorbutton.touchDownSound = sound;
		Doctorbutton.onTouchUpInside += buttonPressed;
		Doctorbutton.Name = "doctor";
		
		UITextInstance medicalT = textC.addTextInstance("MEDICAL",0.0f,0.0f,1.0f ,0);
		medicalT.parentUIObject = Doctorbutton;
		medicalT.positionFromCenter(-0.06f,0.06f);
		
		UISprite coinIcon = ButtonToolkit.addSprite("Coin icon.png");
		coinIcon.parentUIObject = Doctorbutton;
		coinIcon.positionFromCenter(0.05f,-1f);
		
		// This "10" is display text only; the charge in buttonPressed is a separate literal, so
		// both must change together.
		UITextInstance cost = text1.addTextInstance("10",0.0f,0.0f,1.0f ,0);
		cost.parentUIObject = coinIcon;
		cost.positionFromRight(-0.1f,-0.7f);
		
	}
	
	public void buttonPressed( UIButton sender )
	{
		if(sender.Name.Equals("die"))
		{
			enemy_ji eji = FindObjectOfType(typeof(enemy_ji)) as enemy_ji ;
			if(eji!=null)
				 eji.Revive(true);
			// The UICamera child is detached before fadeOut so that the final DestroyImmediate of
			// this object does not take the camera with it.
			transform.Find("UICamera").parent=null;
			
			StartCoroutine(fadeOut(string.Empty));
		}
		else if(sender.Name.Equals("doctor"))
		{
			if(sc==null)
				sc=FindObjectOfType(typeof(SoundController)) as SoundController;
			
			// The sound is stopped before the coin check, so it also stops when funds are short.
			if(sc!=null)
				sc.Stop(0);
			// With Coin 7 the purchase popup opens and the return leaves the dialog up with no
			// revive. With Coin 10 the balance drops to 0 and the player is revived.
			if(GlobalScript.Coin<10)
			{
				GameObject notif = (GameObject) Instantiate(Resources.Load ("Notification"));
				notif.GetComponent<NotificationScreenScript>().confirmPopup("INSUFFICIENT FUNDS",
					"Not Enough Gems.\nWould you like to purchase?",
					()=>{
						InAppPurchases.inapptype=InAppPurchaseType.COIN;
						InAppPurchases.instance.hideGameObject(false);
												
						});
				return;
			}
			
			GlobalScript.Coin-=10;
			
			enemy_ji eji = FindObjectOfType(typeof(enemy_ji)) as enemy_ji ;
			if(eji!=null)
				eji.Revive(false);
			StartCoroutine(fadeOut(string.Empty));
		}
	}
	

	void Update () {
		
	}
	
	/// <summary>
	/// Touches on ButtonToolkit are blocked first, so neither button fires again during the fade.
	/// Each frame alpha falls by 0.008 × fadingSpeed from about 0.498; at fadingSpeed 1 that takes
	/// 63 frames, and the last step leaves alpha slightly below zero.
	/// </summary>
	IEnumerator fadeOut(string loadPrefab)
	{
		ButtonToolkit.useOutsideTouchControl=true;
		float alpha = 0.49803920f;
		UIToolkit[] kits = gameObject.GetComponentsInChildren<UIToolkit>(true);
		while(alpha > 0f)
		{
			alpha -= 0.008f*SceneLoader.fadingSpeed; 
			foreach (UIToolkit kit in kits)
			{
				Color col = kit.material.GetColor("_TintColor");
				col.a = alpha;
				kit.material.SetColor("_TintColor", col);
			}
			yield return null;
		}
		 
		foreach (UIToolkit kit in kits)
		{
			// Only the UIToolkit components are destroyed here; their GameObjects go when this
			// object is destroyed below.
			DestroyImmediate(kit);
		}
		
		// Both callers here pass an empty string, so no prefab is loaded from them.
		if(!string.IsNullOrEmpty(loadPrefab))
		{
			Instantiate(Resources.Load(loadPrefab));
		}

		
		DestroyImmediate(gameObject);
	}
	
	/// <summary>
	/// Alpha rises by 0.02 × fadingSpeed per frame until it reaches the 0.498 start value used by
	/// fadeOut. At fadingSpeed 1 that is 25 frames, ending at 0.5.
	/// </summary>
	IEnumerator fadeIn()
	{
		float alpha=0.0f;
		 
		UIToolkit[] kits = gameObject.GetComponentsInChildren<UIToolkit>(true);
		while(alpha < 0.49803920f)
		{
			alpha += 0.02f*SceneLoader.fadingSpeed; 
			foreach (UIToolkit kit in kits)
			{
				Color col = kit.material.GetColor("_TintColor");
				col.a = alpha;
				kit.material.SetColor("_TintColor", col);
			}
			yield return null;
		}
	}
}
