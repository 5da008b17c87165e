/*
 * A modal rename dialog for either a platoon or the player's profile name; the mode depends on
 * whether the static editplatoonName is set. Start records and then blocks outside touches on
 * every UIToolkit in the scene, re-enables touches on its own three kits and builds the window.
 * Tapping an invisible button over the name field opens the touch keyboard. OnGUI copies the
 * keyboard text into stringPlatoonName each frame, capped at 20 characters, and Update closes the
 * keyboard on a tap above it. Ok posts the name as JSON to the server. Cancel, or a successful
 * post, restores the recorded touch settings and destroys the dialog.
 */
using UnityEngine;
using System.Collections;
using UITookit2;
using System.Collections.Generic;

public class EditName : MonoBehaviour {
	public UIToolkit Toolkit1,textToolkit,storeToolkit;
	/// <summary>
	/// Non-null selects platoon mode, and its "id" entry is sent as the legion id; a successful
	/// platoon save sets it back to null.
	/// </summary>
	public static Hashtable editplatoonName;
	
	string stringPlatoonName = string.Empty;
	TouchScreenKeyboard keyboard;	 
	
	UIText text1;	 
	Dictionary<string,string> myDic;
	
	int depth;
	public AudioClip buttonSound;
	
	/// <summary>
	/// kitstouch[i] holds the useOutsideTouchControl value that toolkits[i] had before this dialog
	/// opened; the two arrays are filled together.
	/// </summary>
	bool[] kitstouch;
	Object[] toolkits;
	
	UISprite leaderBoardBackground;
	UISprite platoon_tab;
	public GUISkin mySkin;

	/// <summary>
	/// Set on every Ok press, even when the name is blank and nothing is sent.
	/// </summary>
	public static string new_name_is = string.Empty;
	
	void Start () {
		
		// This must run before the three lines below. It marks every scene kit, including this
		// dialog's own, as outside-controlled, and the lines below then turn touches back on for
		// this dialog's kits only.
		disableToolkitTouches();
		
		Toolkit1.useOutsideTouchControl = false;
		textToolkit.useOutsideTouchControl = false;
		storeToolkit.useOutsideTouchControl = false;
		
		storeToolkit.transform.position -= Vector3.forward * 1.2f;
		
		// The UI component's draw depth is reused as GUI.depth in OnGUI.
		depth = gameObject.GetComponent<UI>().drawDepth;
		gameObject.transform.position -= Vector3.forward * 1.1f;
		
		// Only "_ipad3" replaces the skin; on other devices the skin assigned to mySkin is used as
		// is.
		if(SceneLoader.DEVICEFACTOR=="_ipad3")
		{
			mySkin = Resources.Load("NewGuiSkin_ipad3") as GUISkin;
		}
		
		myDic = new Dictionary<string, string>();
		
		text1 = new UIText( textToolkit, "Go_24", "Go_24.png" );
		edit_name();
	}
	
	void disableToolkitTouches ()
	{
		toolkits = FindObjectsOfType(typeof(UIToolkit));
		kitstouch = new bool[toolkits.Length]; 
		for(int i=0; i < toolkits.Length; i++)
		{
			kitstouch[i] = ((UIToolkit)toolkits[i]).useOutsideTouchControl;
			((UIToolkit)toolkits[i]).useOutsideTouchControl = true;
		}
	}
	
	void enableToolkitTouches ()
	{
		for(int i=0; i < kitstouch.Length; i++)
		{
			// Kits destroyed since the snapshot are skipped instead of being restored.
			if(toolkits[i] != null)
				((UIToolkit)toolkits[i]).useOutsideTouchControl = kitstouch[i];
		}
	}
	/// <summary>
	/// The window width depends on the device folder; the x offset (Screen.width − width) / 2 /
	/// Screen.width centers it. For example, "_iphone4" on a 1136-pixel-wide screen gives (1136 −
	/// 827.52) / 2 / 1136 ≈ 0.136.
	/// </summary>
	public void edit_name(){

		if (SceneLoader.DEVICEFACTOR == "_ipad2" || SceneLoader.DEVICEFACTOR == "_ipad3")
		{
			leaderBoardBackground = Toolkit1.createBackground("Window.png", Screen.width * 0.967f, 0.7f * Screen.height);
			leaderBoardBackground.positionFromTopLeft(0.12f, (Screen.width - leaderBoardBackground.width) / 2 / Screen.width);
		}
		
		else if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5")
		{		
			leaderBoardBackground = Toolkit1.createBackground("Window.png", 827.52f, 0.7f * Screen.height);
			leaderBoardBackground.positionFromTopLeft(0.12f, (Screen.width - leaderBoardBackground.width) / 2 / Screen.width);
		}
		else if(SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			leaderBoardBackground = Toolkit1.createBackground("Window.png", 969.75f, 0.7f * Screen.height);
			leaderBoardBackground.positionFromTopLeft(0.12f, (Screen.width - leaderBoardBackground.width) / 2 / Screen.width);
		}
		else if(SceneLoader.DEVICEFACTOR == "_iphone6p")
		{
			leaderBoardBackground = Toolkit1.createBackground("Window.png", 1396.44f, 0.7f * Screen.height);
			leaderBoardBackground.positionFromTopLeft(0.12f, (Screen.width - leaderBoardBackground.width) / 2 / Screen.width);
		}	

		UISprite platoon_name_background = Toolkit1.createBackground("Window.png", Screen.width * 0.65f, 0.3f * Screen.height);
		platoon_name_background.parentUIObject = leaderBoardBackground;
		platoon_name_background.positionCenter();

        UITextInstance text_name_editPlatoon = text1.addTextInstance("Enter new Platoon name here", 0.0f, 0.0f, 1.0f, 0);
		text_name_editPlatoon.color = new Color (1f,1f,1f, 1.0f);
		text_name_editPlatoon.parentUIObject = platoon_name_background;
		text_name_editPlatoon.positionFromTopRight(0.15f, 0.19f);
		
		// Stores the PlatoonName tab
		platoon_tab = Toolkit1.createBackground("chat box.png", Screen.width * 0.35f, Screen.height * 0.07f);
		platoon_tab.parentUIObject = platoon_name_background;
		platoon_tab.positionFromTopRight(0.32f, 0.15f);

		
		// This button has zero alpha and matches platoon_tab's size and position, so a tap on the
		// visible field reaches buttonPressed.
		UIButton chat_box = UIButton.create( Toolkit1, "chat box.png", "chat box.png", 0, 0  );
		chat_box.setName("DummyPlatooNameBtn");
		chat_box.onTouchUpInside += buttonPressed;
		chat_box.setSize(platoon_tab.width, platoon_tab.height);
		chat_box.color = new Color(1f,1f,1f,0f);
		chat_box.parentUIObject = platoon_name_background;
		chat_box.positionFromTopRight(0.32f, 0.15f);
		

		UIButton price_button = UIButton.create( Toolkit1, "Button yellow.png", "Button yellow pressed.png", 0, 0  );
		price_button.parentUIObject = platoon_name_background;
		price_button.Name = "price";
		price_button.onTouchUpInside += buttonPressed;
		price_button.touchDownSound = buttonSound;
		price_button.setSize(price_button.width * 0.8f, price_button.height * 0.6f);
		price_button.positionFromBottomRight(0.15f, 0.2f);
		
		UITextInstance text2 = text1.addTextInstance("Ok", 0.0f, 0.0f, 1.0f,0 );
		text2.parentUIObject = price_button;
		text2.positionCenter();
		text2.color = new Color (0f,0f,0f, 255.0f);
		
		UIButton cancel_button = UIButton.create( Toolkit1, "Button yellow.png", "Button yellow pressed.png", 0, 0  );
		cancel_button.parentUIObject = platoon_name_background;
		cancel_button.Name = "cancel";
		cancel_button.onTouchUpInside += buttonPressed;
		cancel_button.touchDownSound = buttonSound;
		cancel_button.setSize(cancel_button.width * 0.8f, cancel_button.height * 0.6f);
		cancel_button.positionFromBottomRight(0.15f, 0.43f);
		
		UITextInstance cancelText = text1.addTextInstance("Cancel", 0.0f, 0.0f, 1.0f,0 );
		cancelText.parentUIObject = cancel_button;
		cancelText.positionCenter();
		cancelText.color = new Color (0f,0f,0f, 255.0f);
		
		UISprite avatarBg = storeToolkit.addSprite("Colonel image.png");
		avatarBg.parentUIObject = platoon_name_background;
		avatarBg.positionFromLeft(0.1f);
	}	
	
	void buttonPressed(UIButton sender)
	{
		if(sender.Name == "DummyPlatooNameBtn")
		{
			// With hideInput set, the OS input line is hidden, and the text only appears through
			// the OnGUI label.
			TouchScreenKeyboard.hideInput = true;
			if(keyboard == null)
			{
				// The keyboard is opened once and reused, and it is seeded with the current name
				// so editing continues from it.
				keyboard = TouchScreenKeyboard.Open("");
			}
			keyboard.text = stringPlatoonName;
			keyboard.active = true;
		}
		else if(sender.Name == "cancel")
		{
			 if(keyboard != null)
			 {
			 	keyboard.active = false;
			 	keyboard = null;
			 }
			 
			// Destroy is deferred to the end of the frame, so the lines after it still run. In
			// profile mode the PersonalProfile screen is rebuilt; in platoon mode nothing more
			// happens.
			CreatePlatoon.display_info = true;
			enableToolkitTouches();
			Destroy(gameObject);
			 
			 if(editplatoonName != null)
			 {
			 }
			 else
			 {
			 	muNewProfile.personal = (GameObject) Instantiate(Resources.Load("PersonalProfile"));
			 	muNewProfile.personal.SendMessage("load_Mypersonal_data", SendMessageOptions.DontRequireReceiver);
			 }
			 
			
		}	
		else if(sender.Name == "price")
		{
			 if(keyboard != null)
			 {
			 keyboard.active = false;
			 keyboard = null;
			 }
			new_name_is = stringPlatoonName;
			
			// A blank or whitespace-only name does nothing, and the dialog stays open with touches
			// still blocked.
			if(stringPlatoonName.Trim() != string.Empty)
			{
				// editplatoonName being set chooses a platoon update; otherwise the text becomes
				// the player's profile name.
				if(editplatoonName != null)
				{
					savePlatoonNAme();
				}
				else
				{
					save_name();
				}
			}
		}
	}
	
	void savePlatoonNAme()
	{
		// The indexer replaces any "legion_name" already there, so a second confirm in the same
		// dialog works.
		myDic["legion_name"] = stringPlatoonName;
	    string json = MiniJSON.jsonEncode (myDic);
	 	// The legion id comes from the "id" entry of editplatoonName, converted to a string.
	 	StartCoroutine(DataToURLPlatoon(json, editplatoonName["id"].ToString()));
	}
	
	/// <summary>
	/// The form sends the stored UID as device_id, along with the legion id and JSON. On any
	/// request error the coroutine stops, leaving the dialog open with touches still blocked.
	/// </summary>
	public IEnumerator DataToURLPlatoon(string json_data, string legionid)
	{
		WWWForm form = new WWWForm();
		string uid = AppPrefsNew.GetString("UID", string.Empty);
		form.AddField("device_id",uid);
		form.AddField("legion_id",""+legionid);
      	form.AddField("json",json_data);

      	WWW www = new WWW(ServerUrls.url_CreateLegion, form);
     	yield return www;
     	if(!string.IsNullOrEmpty(www.error))
     	{
     		www.Dispose();
     		yield break;
     	}
     	www.Dispose();
     	www = null;
     	enableToolkitTouches();
     	Destroy(gameObject);
     	// Clearing this makes the next dialog open in profile mode unless other code sets it
     	// again.
     	editplatoonName = null;
     	CreatePlatoon.display_info = true;
	}
	
	public void save_name()
	{
		// Clearing before Add keeps the dictionary to a single "name" entry and avoids a
		// duplicate-key exception on a second confirm.
		if(myDic.ContainsKey("name"))
       {
          	myDic.Clear ();
       }
       		myDic.Add ("name",stringPlatoonName);
      	 	
      	string json = MiniJSON.jsonEncode (myDic);
	 	StartCoroutine(DataToURL(json,stringPlatoonName));
	}
	
	public IEnumerator DataToURL(string json_data, string name)
	{
		WWWForm form = new WWWForm();
		string uid = AppPrefsNew.GetString("UID", string.Empty);
		form.AddField("device_id",uid);
       	// myDic is encoded again here; it still holds the single name entry that save_name just
       	// encoded.
       	form.AddField("json", MiniJSON.jsonEncode (myDic));


      	WWW www = new WWW(ServerUrls.url_UpdateUserProfile, form);
      	
     	yield return www;
     	string response = www.text;
     	www.Dispose();
     	www = null;
     	// Only a body of exactly "true" closes the dialog; any other response leaves it open with
     	// touches blocked.
     	if(response == "true") 
     	{
			enableToolkitTouches();
			Destroy(gameObject);
			LeaderBoardParsing.storageTabel5=null;
		    muNewProfile.personal = (GameObject) Instantiate(Resources.Load("PersonalProfile"));
		    muNewProfile.personal.SendMessage("load_Mypersonal_data", SendMessageOptions.DontRequireReceiver);
     	}
	}
	
	
	/// <summary>
	/// The label is drawn over platoon_tab at a y taken from the negated sprite position. While the
	/// keyboard is open it uses custom style 7 with a trailing "|" caret, and otherwise style 8.
	/// </summary>
	void OnGUI()
	{
		GUI.depth = depth;
		GUI.skin = mySkin;
		GUI.color = Color.black;
		
		
		
		if(keyboard!=null)
		{
			// The 20-character cap is applied to the keyboard itself; a 25-character entry is cut
			// back to its first 20 before it is copied.
			if (keyboard.text.Length > 20)
			{
				keyboard.text=keyboard.text.Remove(20);
			}
			stringPlatoonName = keyboard.text;
			
			GUI.Label(new Rect(platoon_tab.position.x + 20, -platoon_tab.position.y + 5, platoon_tab.width * 0.76f, platoon_tab.height * 0.85f),keyboard.text +"|", mySkin.customStyles[7]);
		}
		else
		{
			GUI.Label(new Rect(platoon_tab.position.x + 20, -platoon_tab.position.y + 5, platoon_tab.width * 0.76f, platoon_tab.height * 0.85f),stringPlatoonName, mySkin.customStyles[8]);
		}
		
	}
	
	/// <summary>
	/// A tap or click inside the area from the keyboard's height up to the top of the screen closes
	/// the keyboard. For example, with Screen.height 640 and a 250-pixel keyboard, only y values
	/// from 250 to 640 close it.
	/// </summary>
	void Update()
	{
		if(keyboard != null)
		{
			if(Input.GetMouseButtonDown(0) || Input.touchCount > 0)
			{
				Vector2 scaledPos;
				scaledPos = (Input.touchCount > 0)? Input.GetTouch(0).position : (Vector2)Input.mousePosition;
				if( new Rect( 0, TouchScreenKeyboard.area.height, Screen.width, Screen.height - TouchScreenKeyboard.area.height ).Contains( scaledPos ) )
				{
					keyboard.active = false;
					// Dropping the keyboard leaves stringPlatoonName at the last text OnGUI
					// copied, which then shows in style 8.
					keyboard = null;
				}
			}
		}
	 }
}
