/*
 * Builds a full-screen recommended-item popup from UIToolkit sprites, text and buttons, shows a 3D
 * model of the item, and lets the player cancel, continue, buy, equip or upgrade. Start lays out
 * every element once and then deactivates the object. Each later hideGameObject(false) sets
 * useOutsideTouchControl on every UIToolkit in the scene, clears it for this popup's own two
 * toolkits, and calls UpdateWeponDetails to load the active weapon, spawn its model and relabel
 * the action button. buttonPressed dispatches on the button's Name string, which Start and
 * UpdateWeponDetails rewrite so that the label and the action stay paired. Buying or equipping
 * writes the global purchase and equip tables through makeItemEquipped and saves them; hiding
 * destroys the spawned model.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class WeaponReccomend : MonoBehaviour {

	/// <summary>
	/// Static, so it keeps counting across popup instances; each Start adds one.
	/// </summary>
	public static int startCount;

	/// <summary>
	/// Set in Start and cleared in OnDestroy, so it is null before the first Start and after the
	/// popup is destroyed.
	/// </summary>
	public static WeaponReccomend instance = null;
	public UIToolkit Toolkit1;
	public UIToolkit textToolkit;
	public UIToolkit Toolkit2;

	private UISprite horizontalLine;
	private UISprite horizontalLine1;
	private UISprite horizontalLine2;

	private UISprite leaderBoardBackground;
	private UISprite leaderBoardBackgroundNew;
	public UIButton cancel;
	public UIButton continued;
	public UIButton continueyellow;
	public UIButton buy;
	UIText text1;
	UIText text3;

	string tempString;
	int costOfGun;
	string gunName;

	public Camera camera3d;
	public Transform centerpoint;
	Hashtable props;
	int itemType;
	int itemNo;
	string[] itemfields;
	string[] featureText;
	/// <summary>
	/// These keep the value 1 on devices the Start switch does not match; on iPhone layouts the
	/// cancel and buy bottom offset becomes 0.06 * 1.66 ≈ 0.0996.
	/// </summary>
	float buttonScale = 1f;
	float posFactorY = 1f;
	/// <summary>
	/// Category labels indexed 0 bow, 1 spear, 2 catapult by UpdateWeponDetails; these indices
	/// differ from the currtWeapon codes.
	/// </summary>
	string[] itemtypes = new string[]{"BOW", "SPEAR", "CATAPULT", "ARMOUR"};
	/// <summary>
	/// Item category code used by AddWeapon, makeItemEquipped and the store calls: 0 bow, 1 armour,
	/// 2 spear, 3 catapult. It stays -1 until UpdateWeponDetails runs, and with -1 makeItemEquipped
	/// changes no table.
	/// </summary>
	int currtWeapon = -1;
	public AudioClip sound;

	/// <summary>
	/// Parallel to toolkits: entry i holds the flag that toolkits[i] had before the popup took over
	/// touches.
	/// </summary>
	private bool[] kitstouch;
	private UnityEngine.Object[] toolkits;

	UITextInstance costOfGunText;
	UITextInstance gunNameText;
	UITextInstance string1;
	UITextInstance string2;
	UITextInstance buyName;
	UITextInstance guncounttext;
	UITextInstance guntext;
	UISprite cashIcon;
	UISprite backgroundimage;
	GameObject guns;

	/// <summary>
	/// Snapshots every toolkit's useOutsideTouchControl by index and then forces it to true. A
	/// second call before enableToolkitTouches replaces the snapshot with the forced values.
	/// </summary>
	private void disableToolkitTouches()
	{
		toolkits = FindObjectsOfType(typeof(UIToolkit));
		kitstouch = new bool[toolkits.Length];
		for (int i = 0; i < toolkits.Length; i++) {
			kitstouch [i] = ((UIToolkit)toolkits [i]).useOutsideTouchControl;
			((UIToolkit)toolkits [i]).useOutsideTouchControl = true;
		}
	}

	/// <summary>
	/// Restores the snapshot by index and skips toolkits destroyed since then, since Unity objects
	/// compare equal to null once destroyed. Toolkits created after the snapshot are not touched.
	/// disableToolkitTouches must have run first, or kitstouch is still null.
	/// </summary>
	private void enableToolkitTouches()
	{
		for (int i = 0; i < kitstouch.Length; i++) {
			if (toolkits [i] != null) {
				((UIToolkit)toolkits [i]).useOutsideTouchControl = kitstouch [i];
			}
		}
	}

	// Use this for initialization
	GameObject menuEffect;
	/// <summary>
	/// Found in Start by looking up a GameObject named SoundAnima, so that object must exist when
	/// the popup starts.
	/// </summary>
	LoadingSound loadingSoundRef;
	UITextInstance screenName;
	public Light pointLight;

	/// <summary>
	/// Builds the whole layout once and ends by deactivating the object, so nothing is visible
	/// until hideGameObject(false) is called.
	/// </summary>
	void Start () 
	{
		instance = this;
		startCount++;
		// Hides the EquippedGuns glow object while the popup exists; OnDestroy turns it back on.
		if (EquippedGuns.instance != null) {
			StopCoroutine (EquippedGuns.instance.showGlowEffect ());
			EquippedGuns.instance.glowType.gameObject.SetActive (false);
		}
		// Dim overlay sized to twice the screen, black at 90% opacity.
		backgroundimage = Toolkit2.addSprite("WindowEquip.png",0,0,3);
		backgroundimage.setSize(Screen.width*2.0f,Screen.height*2.0f);
		backgroundimage.color = new Color(0,0,0,0.9f);

		int A = AppPrefsNew.GetInt(GlobalScript.playerId + "A",0);
		int s = AppPrefsNew.GetInt(GlobalScript.playerId + "S",0);
		int R = AppPrefsNew.GetInt(GlobalScript.playerId +"R",0);

		int B = 1; int r = 1; int S = 1; int X = 1;

		// With X = 1, X / 6 is 0 and X % 6 is 1, so Start reads item 1 of type 0.
		// UpdateWeponDetails later reloads props for the active weapon.
		props = StoreItemProperties.getItemProperties (X / 6, X % 6);
		itemType = X / 6;
		itemNo = X % 6;
		itemfields = StoreItemProperties.statsSjson;
		featureText = StoreItemProperties.statsM;
		gunName = props ["name"].ToString ();
		// int.Parse throws if the stored price is not plain integer text.
		costOfGun = int.Parse (props ["price"].ToString ());

		GameObject so  = GameObject.Find ("SoundAnima");
		loadingSoundRef = so.GetComponent<LoadingSound>();

		string[] str = new string[]{"This mission will be a challenge", "without "+props["name"].ToString()+"."}; 

		text1 = new UIText (textToolkit, "Go_24", "Go_24.png");
		text3 = new UIText(textToolkit,"Go_32","Go_32.png");

		// Panel size is a fraction of the screen. On a 1136x640 iPhone screen, w = 908.8 and h =
		// 563.2, so the main panel below comes out at about 863 by 500.
		float w = Screen.width*0.8f;
		float h = Screen.height*0.93f;

		switch(SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			w = Screen.width*0.8f;
			h = Screen.height*0.88f;
			buttonScale = 0.85f;
			posFactorY = 1.66f;
			break;
		case DeviceResolutionType.Ipad:
		case DeviceResolutionType.IpadRetina:
			w = Screen.width*0.8f;
			h = Screen.height*0.9f;
			buttonScale = 1.0f;
			posFactorY = 1.0f;
			break;
		}

		UISprite backgroundimage1 = Toolkit2.addSprite ("shop_icon_bg.jpg", 0, 0, 1);
		backgroundimage1.setSize (w*0.95f,h*0.888f);
		backgroundimage1.positionCenter ();

		leaderBoardBackgroundNew = Toolkit2.addSprite ("shop_icon_bg.jpg", 0, 0, -1);
		leaderBoardBackgroundNew.setSize (w*0.94f,h*0.87f);
		leaderBoardBackgroundNew.positionCenter ();

		UISprite headerLineup = Toolkit2.addSprite("Bar_glow.png",0,0,-1);
		headerLineup.setSize(w*0.95f,h*0.125f);
		// Parent first, then position: the position calls place an object relative to its
		// parentUIObject.
		headerLineup.parentUIObject = backgroundimage1;
		headerLineup.positionFromTop(0.0f);

		UISprite backgroundimage2 = Toolkit2.createBackground("WindowEquip.png", w*0.96f, h*0.90f,1);
		backgroundimage2.parentUIObject = backgroundimage1;
		backgroundimage2.positionFromCenter(0.0f,-0.002f);

		switch(SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			backgroundimage2.positionFromCenter(0.02f,-0.002f);
			backgroundimage1.positionFromCenter(0.02f,-0.002f);
			leaderBoardBackgroundNew.positionFromCenter(0.02f,-0.002f);
			break;
		}

		// Replaced in UpdateWeponDetails according to whether the item is to be upgraded, equipped
		// or bought.
		screenName = text3.addTextInstance("RECOMMENDED  WEAPON", 0, 0, 1.3f, 0);
		screenName.color = GlobalScript.creamColor;
		screenName.parentUIObject = backgroundimage1;
		screenName.positionFromTop(0.042f);

		tempString = costOfGun.ToString ();

		costOfGunText = text3.addTextInstance (tempString, 0, 0, 1.0f, 0);
		costOfGunText.parentUIObject = backgroundimage1;
		costOfGunText.color = GlobalScript.creamColor;
		costOfGunText.positionFromTopRight (0.22f,0.085f);

		cashIcon = Toolkit2.addSprite("Coins icon.png", 0, 0, -1);
		// The coin art is scaled to 35%. It is placed against the cost text and then moved left by
		// a further 10% of its own width.
		cashIcon.setSize(cashIcon.width*0.35f,cashIcon.height*0.35f);
		cashIcon.parentUIObject = costOfGunText;
		cashIcon.positionFromRight(1.0f);
		cashIcon.localPosition -= Vector3.right * cashIcon.width*0.1f;


		#region namebackground
		UISprite backgroundimageforL1 = Toolkit2.createBackground ("WindowEquip.png", Screen.width*0.2f, Screen.height*0.12f, -1);
		backgroundimageforL1.parentUIObject = backgroundimage1;
		backgroundimageforL1.positionFromTopLeft (0.17f, 0.02f);

		gunNameText = text3.addTextInstance(gunName, 0, 0, 1.0f, 0);
		gunNameText.parentUIObject = backgroundimageforL1;
		gunNameText.color = GlobalScript.creamColor;
		gunNameText.positionFromTopLeft (0.15f, 0.08f);

		UISprite imageUnderLineForName = Toolkit2.addSprite("Gun category bar.png",0,0,-1);
		imageUnderLineForName.setSize(imageUnderLineForName.width*0.9f , imageUnderLineForName.height*0.9f);
		imageUnderLineForName.parentUIObject = backgroundimageforL1;
		imageUnderLineForName.positionFromBottomLeft (0.1f, 0.08f);

		// Positioned against the underline bar, then attached to the name panel. The same pattern
		// is used for guncounttext.
		guntext = text1.addTextInstance ("ASSAULT RIFLE", 0, 0, 0.8f, 0,GlobalScript.creamColor);
		guntext.parentUIObject = imageUnderLineForName;
		guntext.positionFromLeft (0.03f,0.04f);
		guntext.parentUIObject = backgroundimageforL1;

		guncounttext = text1.addTextInstance ("1", 0, 0, 1.0f, 0,GlobalScript.creamColor);
		guncounttext.parentUIObject =imageUnderLineForName;
		guncounttext.positionFromCenter(0,.385f);
		guncounttext.alignMode = UITextAlignMode.Center;
		guncounttext.parentUIObject = backgroundimageforL1;
		#endregion

		string1 = text3.addTextInstance(str[0], 0, 0, 1.0f, 0);
		string1.color = GlobalScript.creamColor;
		string1.parentUIObject = backgroundimage1;

		// START
		if(SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") //for iphone5 and iphone6 token enchaced in size bg
			string1.positionFromCenter(0.175f,0);
		else
			string1.positionFromCenter(0.225f,0);

		// Black strip at 60% opacity behind the message, sized from w (about 763 by 136 when w =
		// 908.8). It is positioned relative to string1 and then detached, so it no longer has
		// string1 as its parent.
		UISprite tempBg = Toolkit2.addSprite("White.png",0,0,-1);
		tempBg.color = new Color(0,0,0,0.6f);
		tempBg.setSize(w*0.84f,w*0.15f);
		tempBg.parentUIObject = string1;
		tempBg.positionFromCenter(0.5f,0);
		tempBg.parentUIObject = null;

		string2 = text3.addTextInstance(str[1], 0, 0, 1.0f, 0);
		string2.color = GlobalScript.creamColor;
		string2.parentUIObject = string1;
		string2.positionFromCenter(1.5f,0);
		//END

		// BUTTONS
		cancel = UIButton.create(Toolkit1, "Swap button.png", "Swap button.png",0,0,-1);
		cancel.setSize(cancel.width*buttonScale,cancel.height*buttonScale);
		cancel.parentUIObject = backgroundimage1;
		// buttonPressed dispatches on this Name, not on the button object.
		cancel.Name = "cancel";
		cancel.showScaleAnim = true;
		cancel.onTouchUpInside += buttonPressed;
		cancel.positionFromBottomLeft(0.04f,0.06f*posFactorY);
		cancel.touchDownSound = sound;

		UITextInstance t = text3.addTextInstance ("CANCEL", 0, 0, 1.0f, -1);
		t.parentUIObject = cancel;
		t.positionCenter ();
		t.color = GlobalScript.creamColor;

		continued = UIButton.create(Toolkit1, "Speed up button.png", "Speed up button.png",0,0,-1);
		continued.setSize(continued.width*buttonScale,continued.height*buttonScale);
		continued.parentUIObject = backgroundimage1;
		continued.Name = "continued";
		continued.showScaleAnim = true;
		continued.onTouchUpInside += continueButtonPressed;
		// Default horizontal placement; the switch below moves it to 0.38 or 0.4 on the iPhone
		// layouts.
		continued.positionFromBottomLeft(0.04f,0.36f);
		continued.touchDownSound = sound;
		switch(SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Iphone:
			continued.positionFromBottomLeft(0.04f,0.38f);
			break;
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			continued.positionFromBottomLeft(0.04f,0.4f);
			break;
		}

		// A second continue button stacked on the first by centring it on continued and then
		// reparenting. It shares the Name and handler, starts hidden, and is shown in place of
		// continued once the item is equipped.
		continueyellow = UIButton.create(Toolkit1, "Speed up button.png", "Speed up button.png",0,0,-1);
		continueyellow.setSize(continueyellow.width*buttonScale,continueyellow.height*buttonScale);
		continueyellow.parentUIObject = continued;
		continueyellow.positionCenter ();
		continueyellow.parentUIObject = backgroundimage1;
		continueyellow.Name = "continued";
		continueyellow.onTouchUpInside += continueButtonPressed;
		continueyellow.touchDownSound = sound;

		UITextInstance cy = text3.addTextInstance ("CONTINUE", 0, 0, 1.0f, -1);
		cy.parentUIObject = continued;
		cy.positionCenter ();
		cy.color = GlobalScript.creamColor;

		buy = UIButton.create(Toolkit1, "Upgrade icon.png", "Upgrade icon.png",0,0,-1);
		buy.showScaleAnim = true;
		buy.setSize(buy.width*buttonScale,buy.height*buttonScale);
		buy.parentUIObject = backgroundimage1;
		buy.Name = "buy";
		buy.onTouchUpInside += buttonPressed;
		buy.positionFromBottomRight(0.04f,(0.06f*posFactorY));
		buy.touchDownSound = sound;

		buyName = text3.addTextInstance ("BUY", 0, 0, 1.0f, -1);
		buyName.parentUIObject = buy;
		buyName.positionCenter();
		buyName.color = GlobalScript.creamColor; 
		// Lets buttonPressed relabel the button through sender.textName.
		buy.textName = buyName;

		continueyellow.hidden = true;// My changes!
		// Equals returns true only when the stored "p" value is a boxed true. An owned item that
		// is already equipped gets a disabled EQUIPPED button; an owned item that is not equipped
		// shows EQUIP with no price.
		if ((bool)props ["p"].Equals (true)) {
			if (isCurrentItemEquipped ()) {
				buy.Name = "equipped";
				buy.disable = true;
				buy.highlighted = true;
				buyName.text = "EQUIPPED";
				continued.hidden = true;// My changes!
				continueyellow.hidden = false;// My changes!
			} else {
				buy.Name ="equip";
				buyName.text = "EQUIP";
				costOfGunText.hidden = true;
				cashIcon.hidden = true;
			}
		}  
		hideGameObject (true);
	}

	/// <summary>
	/// Showing stops the glow, takes over toolkit touches, resets continuePressed so Continue works
	/// once per showing, and rebuilds the item details and model. Hiding destroys the spawned
	/// model. Two showings with no hide in between spawn two models, and only the newer one is kept
	/// in guns.
	/// </summary>
	public void hideGameObject(bool hide,bool firstTime = false)
	{
		gameObject.SetActive (!hide);
		if (!hide) {
			if (EquippedGuns.instance != null) {
				StopCoroutine (EquippedGuns.instance.showGlowEffect());
				EquippedGuns.instance.glowType.gameObject.SetActive(false);
			}
			disableToolkitTouches ();
			Toolkit1.useOutsideTouchControl = false;
			Toolkit2.useOutsideTouchControl = false;
			continuePressed = false;
			UpdateWeponDetails ();
		}else{
			if(guns!=null)
				Destroy (guns);
		}
	}


	/// <summary>
	/// Reads the digit at index level-1 of the stored status string and flips it between 0 and 1 in
	/// place. For example, at level 3 with '0' at index 2, Insert puts "1" at index 2 and pushes
	/// the old '0' to index 3, and Remove(3, 1) deletes it, so the length is unchanged. It returns
	/// the value before the flip, so successive calls at one level alternate. The level must be at
	/// least 1 and inside the string, and that character must be a digit, or this throws.
	/// </summary>
	int GetWeaponOrArmour(){

		string str = AppPrefsNew.GetString("RecomWStatus","00000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000");
		Debug.Log("Recc 111 "+str);
		int returnValue = int.Parse(str.Substring(GlobalScript.level-1 ,1));
		str = str.Insert(GlobalScript.level-1, ""+Mathf.Abs(returnValue-1));
		Debug.Log("inserted: "+Mathf.Abs(returnValue-1));
		Debug.Log("Recc 333 "+str);
		str = str.Remove(GlobalScript.level, 1);
		AppPrefsNew.SetString("RecomWStatus",str);
		Debug.Log("Recc 222 "+str+"    "+returnValue);
		return returnValue;
	}

	/// <summary>
	/// Chooses the weapon system from PlayGameType.singlePlayWeapon; any value other than Bow or
	/// Spear takes the catapult branch. weaponNum is zero-based and weaponid one-based. For
	/// example, a bow with weaponNum 2 gives weaponid 3, the label "3", the prefab finalguns/Bow3
	/// and props for (0, 2).
	/// </summary>
	void UpdateWeponDetails()
	{
		int weaponid = 0;
		int recmArmourNum = ArmourSystem.weaponDetails.weaponNum;
		Debug.Log ("recmArmourNum: " + recmArmourNum);
		RecomType recCaseType;
		if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Bow) {
			weaponid = BowSystem.weaponDetails.weaponNum + 1;
			recCaseType = BowSystem.weaponDetails.popUpType;
			currtWeapon = 0;
			guntext.text = itemtypes [0];
			guncounttext.text = weaponid.ToString ();
		} else if(PlayGameType.singlePlayWeapon == SinglePlayWeapon.Spear) {
			weaponid =  SpearSystem.weaponDetails.weaponNum + 1;
			recCaseType = SpearSystem.weaponDetails.popUpType;
			currtWeapon = 2;
			guntext.text = itemtypes [1];
			guncounttext.text = weaponid.ToString ();
		} else {
			weaponid = CatapultSystem.weaponDetails.weaponNum + 1;
			recCaseType = CatapultSystem.weaponDetails.popUpType;
			currtWeapon = 3;
			guntext.text = itemtypes [2];
			guncounttext.text = weaponid.ToString ();
		}
		Debug.Log ("upgrade wepon details" + weaponid+"   "+currtWeapon+"    "+recmArmourNum);
		itemNo = weaponid - 1;
		AddWeapon (currtWeapon, weaponid);
		props = StoreItemProperties.getItemProperties (currtWeapon, weaponid - 1);
		gunName = props ["name"].ToString();
		string[] str = new string[]{"This mission will be a challenge", "without "+props["name"].ToString()+"."}; 
		gunNameText.text = gunName;
		costOfGunText.hidden = false;
		cashIcon.hidden = false;

		// In the upgrade case the header ends as "RECOMMENDED  UPGRADE", because that assignment
		// follows the branch. The second line names the target taken from the current level's CSV
		// row, column 5 for weapons or 6 for armour.
		if (recCaseType == RecomType.Upgrade) {
			buy.Name = "upgrade";
			buyName.text = "UPGRADE";
			int dummyval = 5;
			if (currtWeapon == 1) {//new added for armours
				screenName.text = "RECOMMENDED  ARMOUR";
				dummyval = 6;
				str [0] = "Upgrade the Health of your armour";
			} else {
				screenName.text = "RECOMMENDED  WEAPON";
				str [0] = "Upgrade the FirePower of your weapon";
			}
			screenName.text = "RECOMMENDED  UPGRADE";
			str [1] = "to " + Constant.CSVConfigurationLoading [GlobalScript.level] [0] [dummyval] + ".";
			
			// The upgrade cost is stored and still written into costOfGunText below, but the price
			// and icon stay hidden in this case.
			costOfGun = StoreItemProperties.getUpgradeCostOfRecm (currtWeapon, weaponid-1);
			costOfGunText.hidden = true;
			cashIcon.hidden = true;
		} else if (recCaseType == RecomType.Switch) { //interchange
			buy.Name = "equip";
			buyName.text = "EQUIP";
			costOfGunText.hidden = true;
			cashIcon.hidden = true;
		} else {
			buy.Name = "buy";
			buyName.text = "BUY";
			costOfGun = int.Parse (props ["price"].ToString ());
			costOfGunText.hidden = false;
			cashIcon.hidden = false;
			if (currtWeapon == 1) {//new added for armours
				screenName.text = "RECOMMENDED  ARMOUR";
			} else {
				screenName.text = "RECOMMENDED  WEAPON";
			}
		}
		string1.text = str [0];
		string2.text = str [1];
		// N0 adds group separators and drops decimals; for example, 12500 becomes "12,500" in a
		// culture that groups with commas.
		costOfGunText.text = string.Format ("{0:N0}", costOfGun);

		// Gem-priced items use the gem art at its full frame size; every other type uses the coin
		// art at 35%.
		if (props ["type"].ToString().Equals("gems")) {
			cashIcon.setSpriteImage ("Gem icon.png");
			cashIcon.setSize (Toolkit2.textureDetails ["Gem icon.png"].frame.width, Toolkit2.textureDetails ["Gem icon.png"].frame.height);
		} else {
			cashIcon.setSpriteImage ("Coins icon.png");
			cashIcon.setSize (Toolkit2.textureDetails ["Coins icon.png"].frame.width*0.35f, Toolkit2.textureDetails ["Coins icon.png"].frame.height*0.35f);
		}
	}


	/// <summary>
	/// Creates an empty holder under this object, loads the prefab named by the folder, category
	/// and recmNumber from Resources, and sets its local pose under the holder. It then puts the
	/// whole tree on the "menu3" layer and stores the holder in guns so that hideGameObject(true)
	/// can destroy it. If the prefab is missing, Resources.Load returns null and Instantiate
	/// throws.
	/// </summary>
	private void AddWeapon(int itemType, int recmNumber){
		pointLight.intensity = 2;
		switch (itemType) {
		case 0://bow new
			GameObject objm = new GameObject ();
			objm.transform.parent = gameObject.transform;
			objm.transform.localScale = Vector3.one * 100;
			objm.transform.localPosition = new Vector3 (0, 0.14f, 0);

			// Created at the centerpoint pose, but the local position, scale and rotation set next
			// override it.
			GameObject objm2 = (GameObject) Instantiate (Resources.Load ("finalguns/Bow"+recmNumber), centerpoint.position, centerpoint.rotation);
			objm2.transform.parent = objm.transform;
			objm2.transform.localPosition = new Vector3 (0, 0.16f, 2);
			objm2.transform.localScale = Vector3.one*1.5f;
			objm2.transform.localRotation = Quaternion.Euler (new Vector3 (-80, 180, 0));

			objm.transform.parent = this.transform;
			guns = objm;
			setLayer(objm,LayerMask.NameToLayer("menu3"));
			break;

		case 3://catapult new
			Debug.Log ("Creating Catapult!!");
			GameObject obj3 = new GameObject ();
			obj3.transform.parent = gameObject.transform;
			obj3.transform.localPosition = new Vector3 (0, 0.14f, 0);

			GameObject obj32 = (GameObject) Instantiate (Resources.Load ("finaldrones/Catapult"+recmNumber));
			obj32.transform.parent = obj3.transform;
			obj32.transform.localPosition = new Vector3 (0.01f, -0.19f, 2);

			// Scale depends on the catapult number: 1 gives 1.5, 3 gives 0.00082, and any other
			// number shrinks the prefab's own scale by 0.02 per axis (1 becomes 0.98).
			if(recmNumber==1){
				obj32.transform.localScale = Vector3.one*1.5f;
			}else if(recmNumber==3){
				obj32.transform.localScale = Vector3.one*0.00082f;
			}else{
				obj32.transform.localScale -= new Vector3(0.02f,0.02f,0.02f);
			}
			obj3.transform.parent = this.transform;
			setLayer(obj3,LayerMask.NameToLayer("menu3"));

			guns = obj3;
			break;

		case 2://Spear new
			pointLight.intensity = 1.5f;

			GameObject obj = new GameObject ();
			obj.transform.parent = gameObject.transform;
			obj.transform.localPosition = new Vector3 (0, 0.14f, 0);

			GameObject obj2 = (GameObject) Instantiate (Resources.Load ("finalguns/Spear"+recmNumber));
			obj2.transform.parent = obj.transform;
			obj2.transform.localPosition = new Vector3 (0, 0, 2);
			obj2.transform.localScale = Vector3.one*4.2f;
			obj.transform.parent = this.transform;
			setLayer(obj,LayerMask.NameToLayer("menu3"));

			guns = obj;
			break;
		// Handles category 1 (armour) and any other code not matched above.
		default://for the armours
			pointLight.intensity = 1.1f;
			GameObject obj1 = new GameObject ();
			obj1.transform.parent = gameObject.transform;
			obj1.transform.localScale = Vector3.one * 10;
			obj1.transform.localPosition = new Vector3 (0, -8.31f, 71);

			GameObject armr = (GameObject) Instantiate (Resources.Load ("finalguns/Armour"+recmNumber));
			armr.transform.parent = obj1.transform;
			armr.transform.localPosition = new Vector3 (0, 1.06f, 2);
			armr.transform.localScale = Vector3.one*1.3f;
			armr.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, 0));

			obj1.transform.parent = this.transform;				

			setLayer(obj1,LayerMask.NameToLayer("menu3"));
			guns = obj1;
			break;
		}
	}

	/// <summary>
	/// Depth-first: sets the layer on obj and then on every descendant.
	/// </summary>
	void setLayer(GameObject obj, int layer){
		obj.layer = layer;
		for (int i = 0, count = obj.transform.childCount; i < count; i++){
			setLayer(obj.transform.GetChild(i).gameObject, layer);
		}
	}

	/// <summary>
	/// Makes Continue act only once per showing; hideGameObject(false) resets it.
	/// </summary>
	bool continuePressed = false;
	/// <summary>
	/// Needs UpperHeader.instance and EquippedGuns.instance to exist. It raises the header camera's
	/// depth to 92 and passes control to EquippedGuns.afterRecommended.
	/// </summary>
	public void continueButtonPressed(UIButton sender)
	{
		if (continuePressed) {
			return;
		}
		continuePressed = true;
		Toolkit1.useOutsideTouchControl = true;
		UpperHeader.instance.uiCam.depth = 92;
		EquippedGuns.instance.afterRecommended ();
	}

	/// <summary>
	/// Dispatches on sender.Name. A button named "equipped" matches no branch, so a tap on it does
	/// nothing.
	/// </summary>
	public void buttonPressed(UIButton sender)
	{
		Debug.Log (">> BTN : " + sender.Name);
		if(sender.Name == "cancel")
		{
			if (UpperHeader.instance != null) {
				UpperHeader.instance.gameObject.SetActive (true);
			}
			enableToolkitTouches ();
			// Cancel puts the buy button's sprite back and re-enables it if an earlier equip had
			// disabled it.
			if (buy.disable) {
				buy.setSpriteImage ("Upgrade icon.png");
				buy.disable = false;
			}
			EquippedGuns.instance.buttonToolkit.useOutsideTouchControl = false;
			EquippedGuns.instance.glowType.SetActive(true);
			hideGameObject(true);
		}
		else if(sender.Name == "buy")
		{
			// Coin-priced items spend GlobalScript.Cash; every other type spends
			// GlobalScript.Coin. When the balance is short, for example Cash 900 against a cost of
			// 1000, a confirm popup is shown and the method returns before any purchase.
			// Confirming opens the in-app purchase screen.
			if ( props["type"].ToString().Equals("coins") )
			{
				if( GlobalScript.Cash >= costOfGun)
				{
					GlobalScript.Cash -= costOfGun;
				}
				else
				{
					GameObject newObj = Instantiate(Resources.Load("Notification")) as GameObject;
					newObj.GetComponent<NotificationScreenScript> ().confirmPopup ("INSUFFICIENT FUNDS", "Not Enough Coins.\nWould you like to purchase?", () => {
						InAppPurchases.inapptype = InAppPurchaseType.CASH;
						InAppPurchases.instance.hideGameObject(false);
					} );
					return;
				}
			} else
			{
				if(GlobalScript.Coin >= costOfGun)
				{
					GlobalScript.Coin -= costOfGun;
				}
				else
				{
					GameObject newObj = Instantiate(Resources.Load("Notification")) as GameObject;
					newObj.GetComponent<NotificationScreenScript> ().confirmPopup ("INSUFFICIENT FUNDS", "Not Enough Gems.\nWould you like to purchase?", () => {
						InAppPurchases.inapptype = InAppPurchaseType.COIN;
						InAppPurchases.instance.hideGameObject(false);
					} );
					return;
				}
			}
			// Runs only after payment succeeds: records the purchase under currtWeapon and itemNo,
			// equips the item, swaps the continue buttons, restores touches, shows EquippedGuns
			// and hides this popup.
			StoreItemProperties.setItemPurchased (props ["filename"].ToString(), true, currtWeapon, itemNo);
			makeItemEquipped ();
			sender.textName.text = "EQUIPPED";
			continueyellow.hidden = false;
			continued.hidden = true;
			enableToolkitTouches ();
			EquippedGuns.instance.hideGameObject (false);
			EquippedGuns.instance.buttonToolkit.useOutsideTouchControl = false;
			hideGameObject(true);
		} else if(sender.Name == "equip"){
			// Equips the item with no charge. It renames and disables the button so that further
			// taps match no branch.
			makeItemEquipped ();
			EquippedGuns.instance.hideGameObject (false);
			sender.Name = "equipped";
			sender.setSpriteImage ("disable_button.png");
			sender.textName.text = "EQUIPPED";
			sender.disable = true;
			continueyellow.hidden = false;
			continued.hidden = true;
		}else if(sender.Name =="upgrade"){
			// For armour, sets StoreItemProperties.currentItem to 1 before restoring touches and
			// handing off to EquippedGuns.ForceUpgrade.
			if (currtWeapon == 1) {
				StoreItemProperties.currentItem = 1;
			}
			enableToolkitTouches ();
			EquippedGuns.instance.ForceUpgrade ();
			hideGameObject (true);
		}
	}

	/// <summary>
	/// Turns the EquippedGuns glow back on and clears the singleton.
	/// </summary>
	void OnDestroy()
	{
		if (EquippedGuns.instance != null) {
			EquippedGuns.instance.glowType.gameObject.SetActive (true);
		}
		instance = null;
	}

	/// <summary>
	/// For the current category, the old selection's entry is set to 1 before the selection index
	/// moves to itemNo, whose entry is then set to 2. Reversing that order would leave the old
	/// entry at 2. The five stats of the new item are then copied into its row of
	/// equippedWeaponValues, and the data is saved and the active gun reconfigured, even when
	/// currtWeapon matches no case.
	/// </summary>
	void makeItemEquipped()
	{
		switch (currtWeapon) {
		case 0://bow
			GlobalScript.purchasedWeaponValues [0] [GlobalScript.selectionGridBowInt] = 1;
			GlobalScript.selectionGridBowInt = itemNo;
			GlobalScript.purchasedWeaponValues [0] [GlobalScript.selectionGridBowInt] = 2;
			for (int i = 0; i < 5; i++) {
				GlobalScript.equippedWeaponValues [0, i] = GlobalScript.purchasedBowValues [GlobalScript.selectionGridBowInt] [i];
			}
			break;
		case 1://armour
			GlobalScript.purchasedWeaponValues [1] [GlobalScript.selectionGridArmorInt] = 1;
			GlobalScript.selectionGridArmorInt = itemNo;
			GlobalScript.purchasedWeaponValues [1] [GlobalScript.selectionGridArmorInt] = 2;
			for (int i = 0; i < 5; i++) {
				GlobalScript.equippedWeaponValues [1, i] = GlobalScript.purchasedArmorValues [GlobalScript.selectionGridArmorInt] [i];
			}
			break;
		case 2://spear
			GlobalScript.purchasedWeaponValues [2] [GlobalScript.selectionGridSpearInt] = 1;
			GlobalScript.selectionGridSpearInt = itemNo;
			GlobalScript.purchasedWeaponValues [2] [GlobalScript.selectionGridSpearInt] = 2;
			for (int i = 0; i < 5; i++) {
				GlobalScript.equippedWeaponValues [2, i] = GlobalScript.purchasedSpearValues [GlobalScript.selectionGridSpearInt] [i];
			}
			break;
		case 3://catapult
			GlobalScript.purchasedWeaponValues [3] [GlobalScript.selectionGridCatapultInt] = 1;
			GlobalScript.selectionGridCatapultInt = itemNo;
			GlobalScript.purchasedWeaponValues [3] [GlobalScript.selectionGridCatapultInt] = 2;
			for (int i = 0; i < 5; i++) {
				GlobalScript.equippedWeaponValues [3, i] = GlobalScript.purchasedCatValues [GlobalScript.selectionGridCatapultInt] [i];
			}
			break;
		}

		GlobalScript.savedata (false);
		GlobalScript.instance.SetGunConfig (); //To change active weapon
	}

	/// <summary>
	/// Compares the selection index for itemType with itemNo. It returns false for a category code
	/// outside 0 to 3.
	/// </summary>
	bool isCurrentItemEquipped()
	{
		switch (itemType) {
		case 0://bow
			return (GlobalScript.selectionGridBowInt == itemNo);
		case 1://armour
			return (GlobalScript.selectionGridArmorInt == itemNo);
		case 2://spear
			return (GlobalScript.selectionGridSpearInt == itemNo);
		case 3://catapult
			return (GlobalScript.selectionGridCatapultInt == itemNo);

		}
		return false;
	}
}
