/*
 * Shows a modal panel that steps through newly unlocked items one at a time, displaying each
 * item's 3D model with its name, category and number. Start counts the items from the counters and
 * flags on UpperHeader.instance and locks the header and other menus' toolkits. It then builds the
 * window, the arrows, the NEXT/CONTINUE button and a row of position dots. The arrows and the NEXT
 * button call moveInDirection, which changes count and destroys the previous model. It then picks
 * the item for that position, and UpdateWeaponDetails and AddWeapon spawn the model and set
 * gunName, gun and guncount before createWindow rebuilds the text panel from them. Pressing
 * CONTINUE restores the other menus' touch settings and header buttons and destroys this object.
 */
using UnityEngine;
using System.Collections;
public class WeaponUnlockScript : MonoBehaviour
{
	/// <summary>
	/// Set in Start and cleared in OnDestroy, so it is null before this panel starts and after it
	/// is destroyed.
	/// </summary>
	public static WeaponUnlockScript instance;
	public UIToolkit Toolkit1;
	public UIToolkit textToolkit;
	public UIToolkit Toolkit2;
	
	UISprite horizontalLine;
	UISprite horizontalLine1;
	UISprite horizontalLine2;
	UISprite leaderBoardBackground;
	UISprite namewindow;
	
	UISprite []gunBarBack;
	UISprite []gunBarGreen;
	UISprite []dots; 
	
	public UIButton cancel;
	public UIButton continued;
	public UIButton continueyellow;
	public UIButton buy;
	public UIButton leftbutton;
	public UIButton rightbutton;
	UIText text1;
	UIText text3;
	
	string tempString;
	int costOfGun;
	
	string gunName = string.Empty;	
	string gun = string.Empty;
	/// <summary>
	/// Start calls createWindow before any item is added, so that first panel shows an empty name
	/// and category and this "-1" count.
	/// </summary>
	string guncount = "-1";
	
	float[] featureMax;
	float[] featureValue;
	float[] percentage;

	public Camera camera3d;
	public Transform centerpoint;
	
	Hashtable props;
	
	int itemType;
	int itemNo;
	
	string[] itemfields;
	string[] featureText;
	/// <summary>
	/// AddWeapon picks the label by item kind, not by weaponType index: type 0 uses BOW, 2 uses
	/// SPEAR, 3 uses CATAPULT, 5 uses SQUAD, and any other type uses ARMOUR.
	/// </summary>
	string[] itemtypes = {"BOW","SPEAR","CATAPULT","ARMOUR","SQUAD"};

	public AudioClip sound;
	/// <summary>
	/// kitstouch[i] holds the saved setting for toolkits[i]; both arrays are filled together in
	/// disableToolkitTouches.
	/// </summary>
	bool[] kitstouch;
	Object[] toolkits;
	int currtWeapon =-1;
	
	GameObject menuEffect;
	LoadingSound loadingSoundRef;
	
	UITextInstance screenName;
	UITextInstance continuedName;
	
	/// <summary>
	/// Number of unlocked items to page through; count runs from 0 to totalnum - 1.
	/// </summary>
	int totalnum=0;
	
	UIScrollableHorizontalLayout hscroll;


	/// <summary>
	/// Zero-based position of the item on show. It also indexes dots, and the armour branch of
	/// AddWeapon overwrites it.
	/// </summary>
	public int count=0;
	public int move=0;

	Vector3 nameWindowPos;

	/// <summary>
	/// Root of the model currently on show; moveInDirection destroys it before spawning the next
	/// one.
	/// </summary>
	GameObject prevweapon;

	public Light pointLight;

	public UISprite dotgreen;

	/// <summary>
	/// Saves every UIToolkit's useOutsideTouchControl and then forces it to true. It must run
	/// before enableToolkitTouches, which reads the saved arrays.
	/// </summary>
	void disableToolkitTouches()
	{
		toolkits = FindObjectsOfType(typeof(UIToolkit));
		kitstouch = new bool[toolkits.Length];
		
		for(int i=0;i<toolkits.Length;i++)
		{
			kitstouch[i] = ((UIToolkit)toolkits[i]).useOutsideTouchControl;
			((UIToolkit)toolkits[i]).useOutsideTouchControl = true;
		}
	}
	
	/// <summary>
	/// Restores the saved settings by index. Toolkits destroyed since the save compare equal to
	/// null in Unity and are skipped.
	/// </summary>
	void enableToolkitTouches()
	{
		for(int i=0;i<kitstouch.Length;i++)
		{
			if(toolkits[i]!=null)
				((UIToolkit)toolkits[i]).useOutsideTouchControl = kitstouch[i];
		}
	}

	UITextInstance gunNameText;
	UITextInstance string1;
	UITextInstance string2;
	UITextInstance buyName;

	UITextInstance guntext;
	UITextInstance guncounttext;
	

	void Start()
	{
		instance = this;
		// Hands touch ownership away from the header's common toolkit and disables the header
		// buttons while this panel is open; continueButtonPressed reverses each of these settings.
		UpperHeader.instance.commonToolkit.useOutsideTouchControl = true;

		if (UpperHeader.instance != null) 
		{
			UpperHeader.instance.buttonToolkit.useOutsideTouchControl = false;
			UpperHeader.instance.offersToolkit.useOutsideTouchControl = false;

			UpperHeader.instance.backbutton.disable = true;
			UpperHeader.instance.powericon.disable = true;
			UpperHeader.instance.plusbutton.disable = true;
			UpperHeader.instance.settingsButton.disable = true;
		}

		// The other menus are only touched when they exist and are active, with the same checks
		// repeated on CONTINUE.
		if(BIOMenu.instance && BIOMenu.instance.isActiveAndEnabled)
		{
			BIOMenu.instance.commonToolkit.useOutsideTouchControl = true;
			BIOMenu.instance.buttonToolkit.useOutsideTouchControl = true;
		}
		if(MapSelectionLanlerio.instance && MapSelectionLanlerio.instance.isActiveAndEnabled)
		{
			MapSelectionLanlerio.instance.buttonToolkit.useOutsideTouchControl = true;
			MapSelectionLanlerio.instance.commonToolkit.useOutsideTouchControl = true;
		}

		// Sized to twice the screen and tinted black at 0.9 alpha, it dims whatever lies behind
		// the panel.
		backgroundimage = Toolkit2.addSprite("WindowEquip.png",0,0,3);
		backgroundimage.setSize(Screen.width*2, Screen.height*2);
		backgroundimage.color = new Color(0.0f , 0.0f , 0.0f , 0.9f);
		
		// Clearing only depth draws the models over earlier cameras' output. Depth 130 orders this
		// camera after lower-depth cameras, and the mask keeps layer 5 only, Unity's built-in UI
		// layer, which setLayer assigns to the spawned models.
		camera3d.clearFlags = CameraClearFlags.Depth;
		camera3d.depth=130;
		camera3d.cullingMask= 1<<5;

		gunBarBack = new UISprite[4];
		gunBarGreen = new UISprite[4];
		
		GameObject scriptableObject = GameObject.Find("SoundAnima");
		loadingSoundRef = scriptableObject.GetComponent<LoadingSound>();
		
		text1 = new UIText(textToolkit,"Go_24", "Go_24.png");
		text3 = new UIText(textToolkit,"Go_32", "Go_32.png");

		
		// Defaults apply to other device types; for example an iPhone at 1136x640 gives 908.8 by
		// 563.2.
		float window_width = Screen.width*0.8f;
		float window_height = Screen.height*0.93f;
		
		switch(SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Ipad:
		case DeviceResolutionType.IpadRetina:
			window_width = Screen.width*0.8f;
			window_height = Screen.height*0.9f;
			break;
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			window_width = Screen.width*0.8f;
			window_height = Screen.height*0.88f;
			break;
			
		}
		
		UISprite WindowBG;
		// The window background is the parent for the header bar, the arrows and the continue
		// button, so their positions are relative to it.
		WindowBG = Toolkit2.addSprite("shop_icon_bg.jpg", 0, 0,-1);
		WindowBG.setSize(window_width*0.95f, window_height*0.888f);
		WindowBG.positionFromCenter(0.025f,0f);
		
		createWindow();
		Debug.Log("gunNameText has been created!!!");
		
		UISprite horizontalLine = Toolkit2.addSprite("Bar_glow.png", 0, 0, -1);
		horizontalLine.setSize(window_width*0.954f, window_height*0.125f);
		horizontalLine.parentUIObject = WindowBG;
		horizontalLine.positionFromTop(0);
		
		UISprite StoreHeadBackground = Toolkit2.createBackground("WindowEquip.png", window_width*0.96f , window_height*0.9f, 1);
		StoreHeadBackground.parentUIObject = WindowBG;
		StoreHeadBackground.positionFromCenter(-0.000f,-0.002f);			

		screenName = text3.addTextInstance("UNLOCKED ITEMS", 0, 0,1.3f,0,GlobalScript.creamColor,UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		screenName.parentUIObject = horizontalLine;
		screenName.positionCenter();
		
		// Starts named "next"; continueButtonPressed branches on this Name, not on the label text.
		continueyellow = UIButton.create(Toolkit1,"Speed up button.png","Speed up button.png" ,0 , 0 , -1);
		continueyellow.showScaleAnim = true;
		continueyellow.parentUIObject = WindowBG;
		continueyellow.positionFromBottom(0.035f);
		continueyellow.Name = "next";
		continueyellow.onTouchUpInside += continueButtonPressed;
		continueyellow.touchDownSound= sound;
		
		continuedName = text3.addTextInstance("NEXT", 0, 0,1.0f,-1);
		continuedName.parentUIObject = continueyellow;
		continuedName.positionCenter();
		continuedName.color = GlobalScript.creamColor;


		leftbutton = UIButton.create(Toolkit1,"left arrow button.png", "left arrow button.png", 0 , 0 , -2);
		leftbutton.parentUIObject = WindowBG;
		leftbutton.color =  GlobalScript.creamColor;
		leftbutton.setSize(leftbutton.width*0.8f , leftbutton.height*0.8f);
		leftbutton.positionFromLeft(0.04f);
		
		
		rightbutton = UIButton.create(Toolkit1,"right arrow button.png", "right arrow button.png", 0 , 0 , -2);
		rightbutton.parentUIObject = WindowBG;
		rightbutton.color = GlobalScript.creamColor;
		rightbutton.setSize(rightbutton.width*0.8f , rightbutton.height*0.8f);
		rightbutton.positionFromRight(0.04f);
		
		// leftrightButtonPressed reads this value as the step passed to moveInDirection.
		leftbutton.userData = -1;
		rightbutton.userData = 1;



		leftbutton.scaleFactor = 0.92f;
		rightbutton.scaleFactor = 0.92f;

		leftbutton.showScaleAnim = true;
		rightbutton.showScaleAnim = true;

		leftbutton.onTouchUpInside +=leftrightButtonPressed;
		rightbutton.onTouchUpInside +=leftrightButtonPressed;

		leftbutton.touchDownSound = sound;
		rightbutton.touchDownSound = sound;


		// Both touch states get offsets of half the button width.
		leftbutton.normalTouchOffsets = new UIEdgeOffsets((int)(leftbutton.width/2));
		leftbutton.highlightedTouchOffsets = new UIEdgeOffsets((int)(leftbutton.width/2));
		
		rightbutton.normalTouchOffsets = new UIEdgeOffsets((int)(rightbutton.width/2));
		rightbutton.highlightedTouchOffsets = new UIEdgeOffsets((int)(rightbutton.width/2));


		// The left arrow is hidden at the first item.
		if(count == 0)
		{
			leftbutton.hidden = true;
		}
		else
		{
			leftbutton.hidden = false;
		}
		

		// Each counter adds its value and each true flag adds one; for example a=1, b=1, c=0, e=1
		// with bo2 and sq2 true gives 5.
		totalnum = UpperHeader.instance.a+UpperHeader.instance.b+UpperHeader.instance.c + UpperHeader.instance.e;
		//BOW 2 SPEAR 2 SQUAD 2 CATAPULT2

		if(UpperHeader.instance.bo2)
			totalnum++;
		if(UpperHeader.instance.sp2)
			totalnum++;
		if(UpperHeader.instance.sq2)
			totalnum++;
		if(UpperHeader.instance.ca2)
			totalnum++;

		Debug.Log("total number: "+totalnum);

		// With one item or none, the button is already CONTINUE and one press closes the panel.
		if(totalnum>1){
			continueyellow.Name = "next";
			continuedName.text = "NEXT";						
		}
		else{
			continueyellow.Name = "continue";
			continuedName.text = "CONTINUE";
		}


		// At least five dots are allocated, and one per item when there are more, so the loop
		// below stays within this array.
		dots = new UISprite[Mathf.Max(5, totalnum)];
		dots[0] = (Toolkit2.addSprite("Dot.png", 0 ,0 , -1));
		dots[0].parentUIObject = continueyellow;

		// The first dot is placed under the button's top-left, with a start offset chosen by item
		// count: 0.36 for two, 0.18 for six, 0.3 otherwise.
		if(totalnum ==2)
			dots[0].positionFromTopLeft(-0.4f,0.36f);
		else if(totalnum ==6)
			dots[0].positionFromTopLeft(-0.4f,0.18f);
		else
			dots[0].positionFromTopLeft(-0.4f,0.3f);

		dots[0].scale = Vector3.one;

		// Each dot is parented to the previous one and shifted right of it, so the row is built as
		// a chain.
		for(int i=1; i<totalnum;i++)
		{
			dots[i] = (Toolkit2.addSprite("Dot.png", 0 ,0 , -1));
			dots[i].parentUIObject = dots[i-1];
			
			dots[i].positionFromRight(-1.6f);
			dots[i].scale = Vector3.one;
		}
		
		//greyed out 
		
		dotgreen = Toolkit2.addSprite("Dot grey.png" , 0 , 0 , -2);
		// This grey marker sits on the first dot using the same offsets; refreshGreyDot hides it
		// once count leaves 0.
		dotgreen.parentUIObject = continueyellow;
		
		if(totalnum == 2)
			dotgreen.positionFromTopLeft(-0.4f,0.36f);
		else if(totalnum == 6)
			dotgreen.positionFromTopLeft(-0.4f,0.18f);
		else
			dotgreen.positionFromTopLeft(-0.4f,0.3f);

		dotgreen.scale = Vector3.one;

		// A single item needs no paging, so the arrows and the dot markers are hidden.
		if(totalnum == 1)
		{
			leftbutton.hidden = true;
			rightbutton.hidden = true;
			dotgreen.hidden = true;
			dots[0].hidden = true;
		}	

		// Swipe feature

		Rect swipeSpot = new Rect(0, WindowBG.height*0.40f, WindowBG.width, WindowBG.height*0.50f);
		// The detection area spans the window width, starting at 40% of its height and covering
		// half its height.
		UISwipeDetector swiper = UISwipeDetector.create(Toolkit1, swipeSpot, UISwipeDetector.SwipeType.horizontal);
		
	}

	/// <summary>
	/// Toolkit1 and Toolkit2 stay active even when this object is hidden. On showing, the name
	/// window is moved 3000 units left of the position recorded by the last createWindow.
	/// </summary>
	public void hideGameObject(bool hide)
	{
		gameObject.SetActive(!hide);

		Toolkit1.gameObject.SetActive(true);
		Toolkit2.gameObject.SetActive(true);

		if (!hide)
			namewindow.localPosition = nameWindowPos - Vector3.right*3000.0f;
	}

	/// <summary>
	/// The marker for the current item is created lazily on first use and then re-parented to
	/// dots[count] on every call.
	/// </summary>
	void refreshGreyDot(){
		
		if(count!=0)
			dotgreen.hidden = true;
		
		if(grayDotimage == null){
			grayDotimage = Toolkit2.addSprite("Dot grey.png" , 0 , 0 , -2);
		}
		
		
		grayDotimage.parentUIObject = dots[count];
		grayDotimage.scale = Vector3.one;
		
		grayDotimage.positionCenter();
	}

	/// <summary>
	/// After the move, reaching the last item switches the yellow button to "continue". Moving back
	/// here does not switch it to "next" again.
	/// </summary>
	public void leftrightButtonPressed(UIButton sender)
	{
		
		int direction = (int)sender.userData;

		UnityEngine.Debug.Log(">> direction: " + direction);
		moveInDirection(direction);
		
		if(count==totalnum-1){
			continueyellow.setName("continue");
			continuedName.text = "CONTINUE";
		}
	}
	
	/// <summary>
	/// Stepping out of range leaves everything unchanged. Otherwise the old model is replaced and
	/// the panel rebuilt, in this order: pick and spawn the item, move the dot, hide old text,
	/// rebuild the window, then set the arrows.
	/// </summary>
	void moveInDirection(int dir)
	{

		
		// For example, with totalnum 5 and count 4, a step of +1 gives 5 > 4 and returns early.
		if(count+dir<0 || count+dir>totalnum-1)
		{
			return;
		}
		
		count+=dir;
		
		Debug.Log("Count is:" + count);

		// The old model is destroyed even when no branch below matches. In that case no new model
		// is spawned and the panel is rebuilt with the previous gunName.
		Destroy(prevweapon);

		UnityEngine.Debug.Log(">> 1_COUNT: " + count);
		// Item order follows the counters: the first bow when a is 1, else the catapult when b is
		// 1, else the first spear when c is 1.
		if(count==0)
		{
			
			if(UpperHeader.instance.a == 1)

			{
				UpdateWeaponDetails(0,UpperHeader.instance.indexbow1,""+UpperHeader.instance.gunpropsbow["name"]);
			}
			
			else if(UpperHeader.instance.a ==0&&UpperHeader.instance.b ==1)
			{
				// The first catapult always uses number 2, which AddWeapon loads as Catapult3 at
				// scale 0.00082 and labels "3".
				UpdateWeaponDetails(3,2,""+UpperHeader.instance.gunpropscat["name"]);


			}
			else if(UpperHeader.instance.a ==0 && UpperHeader.instance.b ==0 && UpperHeader.instance.c ==1)
			{
				
				UpdateWeaponDetails(2,UpperHeader.instance.indexspear1,""+UpperHeader.instance.gunpropsspear["name"]);
			}

			UnityEngine.Debug.Log(">> COUNT 0 <<");
		}

		else if(count==1)
		{
			// The second slot is the catapult after a bow, the second bow after a bow, the second
			// spear after a lone spear, or the first spear after a catapult.
			if(UpperHeader.instance.a == 1&&UpperHeader.instance.b == 1)
			{
				UpdateWeaponDetails(3,2,""+UpperHeader.instance.gunpropscat["name"]);
			}
			else if(UpperHeader.instance.a == 1&&UpperHeader.instance.bo2 )
			{
				UpdateWeaponDetails(0,UpperHeader.instance.indexbow2,""+UpperHeader.instance.gunpropsbow2["name"]);
				
			}
			else if(UpperHeader.instance.a ==0 && UpperHeader.instance.b ==0 && UpperHeader.instance.c ==1 && UpperHeader.instance.sp2)
			{
				UpdateWeaponDetails(2,UpperHeader.instance.indexspear2,""+UpperHeader.instance.gunpropsspear2["name"]);
				
			}
			else if(UpperHeader.instance.a ==0 && UpperHeader.instance.b ==1 && UpperHeader.instance.c ==1)
			{
				UpdateWeaponDetails(2,UpperHeader.instance.indexspear1,""+UpperHeader.instance.gunpropsspear["name"]);
			}
			
			// This setting does not persist, since refreshCurrentItemData sets the arrows from
			// count at the end of the move.
			leftbutton.hidden = false;

			UnityEngine.Debug.Log(">> COUNT 1 <<");
		}

		else if(count == 2)
		{
			Debug.Log(">>sq1: " + UpperHeader.instance.indexsquad1);

			// The third slot is the second bow after a bow and a catapult, otherwise the first
			// squad when there are a bow, a second bow and a squad.
			if(UpperHeader.instance.a == 1 && UpperHeader.instance.b == 1 && UpperHeader.instance.c == 0 && UpperHeader.instance.bo2)
			{
				UpdateWeaponDetails(0,UpperHeader.instance.indexbow2,""+UpperHeader.instance.gunpropsbow2["name"]);
			}

			else if(UpperHeader.instance.a == 1 && UpperHeader.instance.bo2 && UpperHeader.instance.e == 1)
			{
				UpdateWeaponDetails(5,UpperHeader.instance.indexsquad1,""+UpperHeader.instance.gunpropssquad["name"]);
			}

			UnityEngine.Debug.Log(">> COUNT 2 <<");
		}
		
		else if(count == 3)
		{

			Debug.Log(">>sq1_1: " + UpperHeader.instance.indexsquad1);
			Debug.Log(">>sq2_1: " + UpperHeader.instance.indexsquad2);


			// The first squad follows bow, second bow and catapult, and the second squad follows
			// bow, second bow and squad when there is no catapult.
			if(UpperHeader.instance.a == 1 && UpperHeader.instance.bo2 && UpperHeader.instance.b == 1 && UpperHeader.instance.e == 1)
			{
				UpdateWeaponDetails(5,UpperHeader.instance.indexsquad1,""+UpperHeader.instance.gunpropssquad["name"]);
			}

			else if(UpperHeader.instance.a == 1 && UpperHeader.instance.bo2  && UpperHeader.instance.b == 0 && UpperHeader.instance.e == 1 && UpperHeader.instance.sq2)
			{
				UpdateWeaponDetails(5,UpperHeader.instance.indexsquad2,""+UpperHeader.instance.gunpropssquad2["name"]);
				
				rightbutton.hidden = false;
				UnityEngine.Debug.Log(">> COUNT 3 <<");
			}
		}
		else if(count == 4)
		{

			Debug.Log(">>sq2_2: " + UpperHeader.instance.indexsquad2);

			if(UpperHeader.instance.a == 1 && UpperHeader.instance.bo2 && UpperHeader.instance.b == 1 && UpperHeader.instance.e == 1 && UpperHeader.instance.sq2)
			{
				UpdateWeaponDetails(5,UpperHeader.instance.indexsquad2,""+UpperHeader.instance.gunpropssquad2["name"]);
				
				rightbutton.hidden = false;
			}

			UnityEngine.Debug.Log(">> COUNT 4 <<");
		}
		else
		{
			// Any count of 5 or more shows the second catapult.
			UpdateWeaponDetails(3, UpperHeader.instance.indexcat2,""+UpperHeader.instance.gunpropscat2["name"]);

			rightbutton.hidden = false;
		}
		
		// The grey dot is parented to dots[count], so count must stay below totalnum and below the
		// number of dots allocated in Start.
		refreshGreyDot();
		// The previous text instances are hidden rather than removed; createWindow then adds fresh
		// ones using the values just set by AddWeapon and UpdateWeaponDetails.
		gunNameText.hidden = true;
		
		guntext.hidden  = true;
		guncounttext.hidden = true;
		createWindow();
		
		refreshCurrentItemData();
		
	}
	
	/// <summary>
	/// Hides the left arrow at or before the first item and the right arrow at the last item,
	/// overriding any arrow visibility set earlier in the move.
	/// </summary>
	void refreshCurrentItemData()
	{
		if(count<= 0)
		{
			leftbutton.hidden= true;
		}
		else
		{
			leftbutton.hidden = false;
		}

		if(count==totalnum-1)
			rightbutton.hidden = true;
		else
			rightbutton.hidden = false;
		
	}
	void OnDestroy()
	{
		instance = null;
	}
	
	UISprite backgroundimage;
	UISprite cashIcon;
	UISprite grayDotimage;
	/// <summary>
	/// Builds a new name panel each time it is called, reading gunName, gun and guncount at call
	/// time, so those must be set before it runs.
	/// </summary>
	private void createWindow()
	{
	
		UISprite leaderboard1 = Toolkit2.createBackground("WindowEquip.png" , Screen.width*0.2f , Screen.height*0.12f, -2);
		leaderboard1.parentUIObject = leaderBoardBackground;
		leaderboard1.positionFromTopLeft(0.27f,0.14f);
		
		// This text instance is what Update fills in on its first frame and what moveInDirection
		// hides before the next rebuild.
		gunNameText = text3.addTextInstance(gunName, 0, 0 , 1.0f,0);
		gunNameText.parentUIObject = leaderboard1;
		gunNameText.color = GlobalScript.creamColor;
		gunNameText.positionFromTopLeft(0.15f,0.08f);

		UISprite gun1 = Toolkit2.addSprite("Gun category bar.png" , 0 , 0 , -2);
		gun1.setSize(gun1.width*0.9f , gun1.height*0.9f);
		gun1.parentUIObject = leaderboard1;
		gun1.positionFromBottomLeft(0.1f , 0.08f);
		
		guntext = text1.addTextInstance(gun , 0 , 0 , 0.8f , 0,GlobalScript.creamColor);
		guntext.parentUIObject = gun1;
		guntext.positionFromLeft(0.03f, 0.04f);
		// The text is positioned relative to the category bar and then re-parented to the panel,
		// keeping that placement under the panel.
		guntext.parentUIObject = leaderboard1;
		
		guncounttext = text1.addTextInstance(guncount , 0 , 0 , 1.0f , 0,GlobalScript.creamColor);
		guncounttext.parentUIObject = gun1;
		guncounttext.positionFromCenter(0f,0.385f);
		guncounttext.alignMode = UITextAlignMode.Center;
		guncounttext.parentUIObject = leaderboard1;
		
		// The recorded position is what hideGameObject offsets from when the panel is shown again.
		namewindow = leaderboard1;
		
		nameWindowPos = namewindow.position;
		
	}
	
	/// <summary>
	/// The displayed name comes from StoreItemProperties for the type and number; the weaponName
	/// argument is only logged.
	/// </summary>
	public void UpdateWeaponDetails(int weaponType, int weaponNum ,string weaponName)
	{
		Debug.Log("Unlocked weapon details: "+weaponType+", "+weaponNum+", "+weaponName);
		
		AddWeapon(weaponType,weaponNum);
		
		// The properties table must contain a "name" entry, since its value is converted to text
		// without a check.
		props = StoreItemProperties.getItemProperties(weaponType,weaponNum);
		
		gunName = props["name"].ToString();
		
		
		Debug.Log("Unlocked weapon: "+gunName);
	}
	
	
	/// <summary>
	/// Each branch creates a pivot under this object, loads a prefab from Resources by number,
	/// scales and places it, and puts the whole tree on the UI layer. It then records the pivot in
	/// guns and prevweapon and sets the category label and count text.
	/// </summary>
	void AddWeapon(int itemType, int recmNumber)
	{
		// Every branch ends at intensity 1 except the armour branch, which leaves it at 1.1.
		this.pointLight.intensity = 1f;
		switch(itemType)
		{
			
			case(5):
				Debug.Log ("Creating Squad!!");
			
			
			
				GameObject pivotObject2 = new GameObject();
				pivotObject2.transform.parent = this.gameObject.transform;
				// iPhone-class devices raise the squad pivot from 75 to 85 units.
				pivotObject2.transform.localScale = Vector3.one*100;
				pivotObject2.transform.localPosition = new Vector3(0f,75f,0f);

				switch(SceneLoader.Device_Type)
				{
				case DeviceResolutionType.Iphone:
				case DeviceResolutionType.IphoneWide:
				case DeviceResolutionType.Iphone6:
				case DeviceResolutionType.Iphone6p:
					pivotObject2.transform.localPosition = new Vector3(0f,85f,0f);
					break;
				}
			
				// Prefab numbers are one-based: recmNumber 0 loads finalcombos/Squad1 and shows
				// count "1".
				GameObject squad = Instantiate(Resources.Load("finalcombos/Squad"+(recmNumber+1)),centerpoint.position,centerpoint.rotation) as GameObject;
				squad.transform.parent = pivotObject2.transform;
				squad.transform.localPosition = new Vector3(0,-0.19f,2);
				squad.transform.localScale = Vector3.one;
				pivotObject2.transform.parent = this.transform;
				guns = pivotObject2;
				// Setting the layer recursively lets camera3d, which renders layer 5 only, see the
				// model.
				setLayer(pivotObject2,LayerMask.NameToLayer("UI"));
				prevweapon = pivotObject2;
				gun = itemtypes[4];
				guncount = ""+(recmNumber+1);

				this.pointLight.intensity = 1f;


				break;
			
			//spawn bow enabled
			case(0):
				Debug.Log ("Creating Bow!!");
			GameObject pivotObject = new GameObject();
			pivotObject.transform.parent = this.gameObject.transform;
			pivotObject.transform.localScale = Vector3.one*100;
			pivotObject.transform.localPosition = new Vector3(0f,0.14f,0f);
			// The bow is turned by -80 degrees on X and 180 on Y inside its pivot.
			GameObject bow = Instantiate(Resources.Load("finalguns/Bow"+(recmNumber+1)),centerpoint.position,centerpoint.rotation) as GameObject;	
			bow.transform.parent = pivotObject.transform;
			bow.transform.localPosition = new Vector3(0,0,2);
			bow.transform.localScale = Vector3.one*1.8f;
			bow.transform.localRotation = Quaternion.Euler(new Vector3(-80f,180f,0f));
			pivotObject.transform.parent = this.transform;
			guns = pivotObject;
			setLayer(pivotObject,LayerMask.NameToLayer("UI"));
			prevweapon = pivotObject;
			gun = itemtypes[0];
			guncount = ""+(recmNumber+1);
			this.pointLight.intensity = 1f;
			break;
			
			//spawn catapult enabled
			case(3):
				Debug.Log ("Creating Catapult!!");
			
			
			GameObject catapultObj = new GameObject();
			catapultObj.transform.parent = this.gameObject.transform;
			catapultObj.transform.localPosition = new Vector3(0f,-0.06f,0f);

			switch(SceneLoader.Device_Type)
			{
			case DeviceResolutionType.Iphone:
			case DeviceResolutionType.IphoneWide:
			case DeviceResolutionType.Iphone6:
			case DeviceResolutionType.Iphone6p:
				
				catapultObj.transform.localPosition = Vector3.zero;
				break;
			}
			
			// Unlike bows and squads, the catapult is instantiated at the prefab's own position
			// and rotation before being re-parented.
			GameObject catapult = Instantiate(Resources.Load("finaldrones/Catapult"+(recmNumber+1))) as GameObject;
			catapult.transform.parent = catapultObj.transform;
			catapult.transform.localPosition = new Vector3(0.01f,-0.19f,2);

			// Scale depends on the prefab: number 1 (Catapult2) gets 1.5, number 2 (Catapult3)
			// gets 0.00082, and any other number gets 0.15.
			if(recmNumber ==1)
			{
				catapult.transform.localScale = Vector3.one * 1.5f;
			}else if(recmNumber+1 ==3)
				catapult.transform.localScale = Vector3.one * 0.00082f;
			else
			{
				catapult.transform.localPosition = new Vector3(0.01f,-0.19f,2);
				catapult.transform.localScale = Vector3.one * 0.15f;
			}
			catapultObj.transform.parent = this.transform;
			setLayer(catapultObj,LayerMask.NameToLayer("UI"));
			guns = catapultObj;
			prevweapon = catapultObj;
			// Type 3 is labelled CATAPULT, index 2 of itemtypes.
			gun = itemtypes[2];
			guncount = ""+(recmNumber+1);
			this.pointLight.intensity = 1f;
			break;
			
			//spawn spear enabled
			case(2):
			// The spear is lit at 1.5 only while it is spawned, and the branch resets the light to
			// 1 at its end.
			this.pointLight.intensity = 1.5f;
			Debug.Log ("Creating Spear!!");
			GameObject pivotObject1 = new GameObject();
			pivotObject1.transform.parent = this.gameObject.transform;
			pivotObject1.transform.localPosition = new Vector3(0f,0f,0f);
			GameObject Spear = Instantiate(Resources.Load("finalguns/Spear"+(recmNumber+1))) as GameObject;
			Spear.transform.parent = pivotObject1.transform;
			Spear.transform.localPosition = new Vector3(0,0,2);
			Spear.transform.localScale = Vector3.one*5;
			pivotObject1.transform.parent = this.transform;
			setLayer(pivotObject1,LayerMask.NameToLayer("UI"));
			guns = pivotObject1;
			prevweapon = pivotObject1;
			gun = itemtypes[1];
			guncount = ""+(recmNumber+1);
			this.pointLight.intensity = 1f;
			break;
		
			default:
			this.pointLight.intensity = 1.1f;
			Debug.Log ("Creating Armor!!");
			GameObject pivotObject4 = new GameObject();
			pivotObject4.transform.parent = this.gameObject.transform;
			pivotObject4.transform.localScale = Vector3.one*10;
		    pivotObject4.transform.localPosition = new Vector3(0f,0.8f,71f);
			// The armour prefab suffix is recmNumber itself, while the label shows recmNumber+1;
			// for example, 1 loads Armour1 and shows "2".
			GameObject armor = Instantiate(Resources.Load("finalguns/Armour"+(recmNumber))) as GameObject;
			armor.transform.parent = pivotObject4.transform;
			armor.transform.localPosition = new Vector3(0,-0.8f,2);
			armor.transform.localScale = Vector3.one*1.8f;
			armor.transform.localRotation = Quaternion.Euler(new Vector3(0f,0f,0f));
            // The armour prefab must have a direct child named Stone, or this lookup returns null
            // and the call fails.
            armor.transform.Find("Stone").localScale =Vector3.one*13;
			pivotObject4.transform.parent = this.transform;
			setLayer(pivotObject4,LayerMask.NameToLayer("UI"));
			
			guns = pivotObject4;
			prevweapon = pivotObject4;
			
			gun = itemtypes[3];
			guncount = ""+(recmNumber+1);

			// Sets count from the counters. For example, a=1, b=0, c=0 gives 1, and a=1, b=1, c=0
			// gives 2.
			if(UpperHeader.instance.a == 0 && UpperHeader.instance.b == 0 && UpperHeader.instance.c == 0 && UpperHeader.instance.d == 1)
			{
				count=0;
			}
			else if((UpperHeader.instance.a == 1 && UpperHeader.instance.b == 0 && UpperHeader.instance.c == 0) ||
			   (UpperHeader.instance.a == 0 && UpperHeader.instance.b == 1 && UpperHeader.instance.c == 0) ||
			   (UpperHeader.instance.a == 0 && UpperHeader.instance.b == 0 && UpperHeader.instance.c == 1 && UpperHeader.instance.d == 1))
			{
				count=1;
			}
			else if((UpperHeader.instance.a == 1 && UpperHeader.instance.b == 1 && UpperHeader.instance.c == 0) ||
			   (UpperHeader.instance.a == 1 && UpperHeader.instance.b == 0 && UpperHeader.instance.c == 1) ||
			   (UpperHeader.instance.a == 0 && UpperHeader.instance.b == 1 && UpperHeader.instance.c == 1 && UpperHeader.instance.d == 1))
			{
				count=2;
			}
			else
				count=3;


			break;
		}
	}
	
	
	/// <summary>
	/// Depth-first recursion assigns the layer to the object and every descendant.
	/// </summary>
	void setLayer(GameObject obj,int layer)
	{
		obj.layer = layer;
		int numChild = obj.transform.childCount;
		for(int i=0;i<numChild;i++)
		{
			setLayer(obj.transform.GetChild(i).gameObject,layer);
		}
		
	}
	
	
	GameObject guns;
	bool nameAppeared;
	
	/// <summary>
	/// Copies gunName into the name text once, after the first panel exists, so a name set after
	/// Start still appears; later panels get the name directly from createWindow.
	/// </summary>
	void Update()
	{
		if(gunNameText !=null && !nameAppeared)
		{
			gunNameText.text = gunName;
			nameAppeared = true;
		}
	}
	

	bool continuePressed = false;

	/// <summary>
	/// Branches on the button's Name. On "next" it advances one item and then checks whether that
	/// reached the last item; on "continue" it restores the other menus and header and destroys the
	/// panel.
	/// </summary>
	public void continueButtonPressed(UIButton sender)
	{
		
		UnityEngine.Debug.Log(">> CBP Count: " + count + " , Name: " + sender.Name);
		if(sender.Name.Equals("next"))
		{
			UnityEngine.Debug.Log(">> LRBP <<");
			moveInDirection(1);
		}
		else if(sender.Name.Equals("continue"))
		{
			// The restore steps mirror those in Start, setting each toolkit's outside touch
			// control back to false and re-enabling the header buttons.
			UpperHeader.instance.commonToolkit.useOutsideTouchControl = false;
			
			if (UpperHeader.instance != null) 
			{
				UpperHeader.instance.backbutton.disable = false;
				UpperHeader.instance.powericon.disable = false;
				UpperHeader.instance.plusbutton.disable = false;
				UpperHeader.instance.settingsButton.disable = false;
			}

			if(BIOMenu.instance && BIOMenu.instance.isActiveAndEnabled)
			{
				BIOMenu.instance.commonToolkit.useOutsideTouchControl = false;
				BIOMenu.instance.buttonToolkit.useOutsideTouchControl = false;
			}
			if(MapSelectionLanlerio.instance && MapSelectionLanlerio.instance.isActiveAndEnabled)
			{
				MapSelectionLanlerio.instance.buttonToolkit.useOutsideTouchControl = false;
				MapSelectionLanlerio.instance.commonToolkit.useOutsideTouchControl = false;
			}

		}

		// The rename happens after the move, so one press never both advances and closes; the next
		// press, now named "continue", closes the panel.
		if (sender.Name.Equals("next"))
		{
			if(count==totalnum-1){
				sender.setName("continue");
				continuedName.text = "CONTINUE";
			}
		}
		else if (sender.Name.Equals("continue")) {
			  // Destroying this object runs OnDestroy, which clears instance.
			  Destroy(this.gameObject);
		}
	}
}
