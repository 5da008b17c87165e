/*
 * Builds a scrollable list of Facebook gifts and gift requests and lets the player collect a gift
 * or send one back. Start sets device scale factors, then CreateUpperHeader and CreateRows lay out
 * a background and one row per entry of FacebookClientData's fbGifts, each with its own countdown
 * coroutine. A row button starts a server call, directly for collects or after the Facebook
 * request dialog for sends, and success removes the gift, stops the timers and rebuilds every row.
 * The requestPending flag and the index field carry state from the click to these coroutines, and
 * OnGUI draws the title and sender pictures over the rows each frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FbRecievedGift : MonoBehaviour
{
	public UIToolkit					textToolkit;
	public UIToolkit					buttonToolkit;
	public UIToolkit					commonToolkit;
	public UIButton						collectButton;
	public UISprite						leaderBoardBackground1;
	public UIText						text1;
	public UIText 						text3;
	public UIText						text2;
	public GUISkin						mySkin;
	public AudioClip					buttonSound;
	public int							depth;

	/// <summary>
	/// Rows, profile icons and timers are filled in fbGifts order, so index i in friendslist,
	/// profilePic and timer refers to fbGifts[i]; OnGUI relies on this pairing when it draws
	/// pictures.
	/// </summary>
	public List<UISprite>				friendslist			= new List<UISprite>();
	public List<string>					fbFriends			= new List<string>();
	public Dictionary <string, Texture2D>profilePicture 	= new Dictionary <string, Texture2D> ();
	public List<UISprite>				profilePic			= new List<UISprite>();

	private float						posFactor			= 1.0f;
	private float						heightFactor		= 1.0f;
	public float						screenFactor;
	private float						res_factor			= 1.0f;
	private float						res_factor2			= 1.0f;
	public UIScrollableVerticalLayout	uiScroll;
	public UITextInstance 				buttonText;
	/// <summary>
	/// Sized from the gift count when the component is created, and not resized when rows are
	/// rebuilt.
	/// </summary>
	private int[]						totaltimeleft		= new int[FacebookClientData.getInstance().fbGifts.Count];
	/// <summary>
	/// Starts at 10 entries to match the minimum row count in CreateRows, which grows it when there
	/// are more gifts.
	/// </summary>
	private UITextInstance[]			timer				= new UITextInstance[10];
	private string						giftResourceName	= string.Empty;
	private bool						runTimer;
	private string						senderId			= string.Empty;
	private UISprite[]					bar;
	private int							time;
	private int 						giftResourceAmount;
	private int 						giftResourceID;
	private int							index;
	/// <summary>
	/// Turns false once a press drags too far, so a scroll is not read as a tap.
	/// </summary>
	private bool 						can_touch			= true;
	private bool						requestPending;
	private float 						touch_begin;
	private float 						touch_end;




	void Start ()
	{
		
		// Scale against a 768-pixel reference height: a 1536-pixel screen gives 2, doubling the
		// drag threshold in OnGUI.
		screenFactor = Screen.height / 768f;
		transform.position = new Vector3 (0, 0, -6);

		text1 = new UIText (textToolkit, "Go_24", "Go_24.png");
		text2 = new UIText (textToolkit, "Go_Gold_24", "Go_Gold_24.png");
		text3 = new UIText (textToolkit, "Go_32", "Go_32.png");
		// Device types not listed keep the default factors of 1.
		switch (SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Ipad:
		case DeviceResolutionType.IpadRetina:
			posFactor = 1.0f;
			heightFactor = 1.0f;
			break;
		case DeviceResolutionType.Iphone:
			posFactor = 0.867f;
			heightFactor = 0.965f;
			res_factor = 1.2f;
			res_factor2 = 1.05f;
			break;
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			posFactor = 6.65f;
			heightFactor = 0.965f;
			break;
		}

		// The header must come first because CreateRows sizes and positions the scroll layout from
		// leaderBoardBackground1.
		CreateUpperHeader ();
		CreateRows();
	}



	public void CreateUpperHeader()
	{
		// upper bar
		leaderBoardBackground1 = commonToolkit.addSprite ("shop_icon_bg.jpg", 0, 0);
		// Covers the full width and the top 90% of the screen height.
		leaderBoardBackground1.setSize (Screen.width, 0.9f * Screen.height);
		leaderBoardBackground1.positionFromTopLeft (0, 0);
		if (SceneLoader.skinDeviceFactor == "_ipad3")
		{
			// Any other device keeps the skin assigned in the inspector; OnGUI reads
			// customStyles[3] from it.
			mySkin = Resources.Load ("NewGuiSkin_ipad3") as GUISkin;
		}
		else if(Screen.width == 800)
		{
			mySkin = Resources.Load ("NewGuiSkin_android small") as GUISkin;
		}
	}

	public void CreateRows()
	{
		// Row spacing of 12 pixels scaled by screen width, so a 2048-wide screen gives 24.
		uiScroll = new UIScrollableVerticalLayout (commonToolkit, (int)(12*(Screen.width/1024.0f)));
		uiScroll.setSize (leaderBoardBackground1.width, leaderBoardBackground1.height * 0.825f * heightFactor);
		uiScroll.parentUIObject = leaderBoardBackground1;
		uiScroll.allowTouchBeganWhenMovedOver = false;
		// Rows are added between beginUpdates and endUpdates so the layout is computed once at the
		// end.
		uiScroll.beginUpdates ();

		// At least 10 rows are always built; with 3 gifts, 10 bars appear and only the first 3 get
		// content, while 12 gifts give 12 rows.
		int totalfriends = 10;
		int k = 0;
		if(FacebookClientData.getInstance().fbGifts.Count > 10)
		{
			totalfriends = FacebookClientData.getInstance().fbGifts.Count;
		}
		bar = new UISprite[totalfriends];
		if (timer.Length < totalfriends)
		{
			timer = new UITextInstance[totalfriends];
		}
		// Re-enables the countdowns that the request coroutines switched off before rebuilding.
		runTimer = true;
		for (int i = 0; i < totalfriends; i++)
		{

			// An invisible holder for each row; the visible bar and all its contents end up
			// parented to it, and it is what the scroll layout holds.
			UISprite	greenBackground = commonToolkit.addSprite ("Green bar 2.png", 0, 0, 0);
			greenBackground.color = new Color (1, 1, 1, 0);	
			greenBackground.hidden = true;

			bar [k] = commonToolkit.addSprite ("Green bar 2.png", 0, 0, -1);
			bar[k].userData = k;
			bar [k].parentUIObject = greenBackground;
			if(SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p")
			{
				bar [k].localScale = new Vector3 (1.15f,1f,1f);  
			}
			friendslist.Add (bar[k]);

			if (k < FacebookClientData.getInstance().fbGifts.Count) 
			{
				AddInfoOfUser (bar [k], greenBackground, k);
			}
			k++;
			uiScroll.addChild (greenBackground);
		}

		// Horizontal offset, as a fraction of background width, that centres the rows: a 1024-wide
		// background with 900-wide bars gives 124 / 2 / 1024, about 0.06. The first row always
		// exists because at least 10 are built.
		float widthFactor = (leaderBoardBackground1.width - friendslist[0].width) / 2.0f / leaderBoardBackground1.width;
		uiScroll.positionFromTopLeft (0.125f, widthFactor);
		uiScroll.endUpdates ();
	}

	public void CreateHintBar(string hinttext)
	{
		// Draws a separator line and a centred hint text at the bottom of the background; the
		// line's placement is left to facebookShare.
		UISprite hintlineSpr = commonToolkit.addSprite("Line.png",0,0,-1);
		hintlineSpr.parentUIObject = leaderBoardBackground1;
		facebookShare.instance.SetHintLinePos (hintlineSpr, leaderBoardBackground1);

		UITextInstance hint = text1.addTextInstance(hinttext,0,0,1.0f,0);
		hint.alignMode = UITextAlignMode.Center;
		hint.parentUIObject = leaderBoardBackground1;
		hint.positionFromBottom(0.025f);
	}


	public void AddInfoOfUser(UISprite parent, UISprite ofParent,int num) 
	{
		// Seconds left come from the gift's timestamp minus the seconds elapsed since the app
		// started.
		totaltimeleft [num] = FacebookClientData.getInstance().fbGifts[num].timestamp;
		totaltimeleft [num] = totaltimeleft [num] - (int)Time.realtimeSinceStartup;
		
		UISprite profile = commonToolkit.addSprite ("Profile icon.png", 0, 0, -2);
		profile.localScale = new Vector3 (0.515f, 0.515f);
		// Each element is positioned against the visible bar and then reparented to the hidden
		// holder, so it takes the bar's layout but scrolls with the row.
		profile.parentUIObject = parent;
		profile.positionFromTopLeft (0.1f, 0.025f);
		profilePic.Add (profile);
		profile.parentUIObject = ofParent;

		UITextInstance name = text1.addTextInstance("" + FacebookClientData.getInstance().fbGifts[num].senderName, 0, 0, 1.0f,-2,GlobalScript.orangeNameColor);
		name.parentUIObject = parent;
		name.positionFromLeft (-0.165f, 0.1f);
		name.parentUIObject = ofParent;
		
		string resourcename = string.Empty;
		string resourcetext = string.Empty;
		// The type string selects the icon and wording; any other value leaves both empty.
		int gifttype = int.Parse (FacebookClientData.getInstance().fbGifts[num].type);
		switch(gifttype)
		{
		case 0:
			resourcename = "hPower icon.png";
			resourcetext = "Energy";
			break;
		case 1:
			resourcename = "Lightning.png";
			resourcetext = "Lightning";
			break;
		case 2:
			resourcename = "Elixir bottle.png";
			resourcetext = "Elixir";
			break;
		}
		UITextInstance genralInfo;
		// Entries whose giftType is "giftReceive" are offers to collect; every other entry is read
		// as a request from the friend.
		if(FacebookClientData.getInstance().fbGifts[num].giftType.Equals("giftReceive"))
			genralInfo = text1.addTextInstance("Sent you a gift of "  + FacebookClientData.getInstance().fbGifts[num].amount + " " + resourcetext, 0, 0, 0.8f,-2,GlobalScript.creamColor);
		else
			genralInfo = text1.addTextInstance("Requested you a gift of " + FacebookClientData.getInstance().fbGifts[num].amount + " " + resourcetext, 0, 0, 0.8f,-2,GlobalScript.creamColor);

		genralInfo.parentUIObject = parent;
		genralInfo.positionFromLeft (0.265f, 0.1f);			
		genralInfo.parentUIObject = ofParent;



		timercal(parent, ofParent, totaltimeleft[num],num);


		UISprite logo = commonToolkit.addSprite (resourcename, 0, 0, -2);
		logo.localScale = new Vector3 (0.6f, 0.6f);
		logo.parentUIObject = parent;
		logo.positionFromCenter (0, 0.25f * res_factor);
		logo.parentUIObject = ofParent;
		
		// The button's Name decides what CollectButtonClicked does, and userData carries the row
		// index back to it.
		collectButton = UIButton.create (buttonToolkit, "sent button.png",  "sent button.png",  0, 0, -2);
		if(FacebookClientData.getInstance().fbGifts[num].giftType.Equals("giftReceive"))
			collectButton.Name = "Collect";
		else
			collectButton.Name = "Send";
		collectButton.userData = num;
		collectButton.onTouchUpInside += CollectButtonClicked;
		collectButton.touchDownSound = buttonSound;
		collectButton.parentUIObject = parent;
		collectButton.positionFromRight (0.035f);
		collectButton.parentUIObject = ofParent;
		
		buttonText = text1.addTextInstance(collectButton.Name,0, 0, 1.0f,-5,GlobalScript.creamColor);
		// The shadow gets a depth of its own next to the label's, keeping the two on separate
		// layers.
		if(buttonText._Shadow!=null)
		{
			buttonText._Shadow.depth = -4;
		}
		collectButton.showScaleAnim = true;
		buttonText.parentUIObject = collectButton;
		buttonText.positionFromCenter (0.012f, 0.0f);
		buttonText.parentUIObject = parent;
		buttonText.parentUIObject = ofParent;
	}

	/// <summary>
	/// Creates an empty timer label for the row and starts the countdown coroutine that fills it.
	/// </summary>
	private void timercal(UISprite parent, UISprite ofParent, int tim, int index)
	{
		timer[index] = text1.addTextInstance("", 0, 0, 0.8f,-2,GlobalScript.creamColor);
		timer[index].parentUIObject = parent;
		timer[index].positionFromLeft (0.05f, 0.4f*res_factor2);
		timer [index].parentUIObject = ofParent;

		StartCoroutine (timer1 (tim, index));
	}
	
	/// <summary>
	/// Each pass waits a second, shows the remaining time and starts a new pass with one second
	/// less until it reaches zero. With 3725 seconds it shows 1 hrs 2 min 5 sec; with 0 it shows
	/// zeros once and stops. Clearing runTimer stops passes that have not yet started their wait.
	/// </summary>
	IEnumerator timer1(int ti, int index){
		if(runTimer){
			yield return new WaitForSeconds(1);
			int hours = ti / 3600;
			int hourremainder = ti % 3600;
			int minutes = hourremainder / 60;
			int seconds = hourremainder % 60;  
			
			timer[index].text="(Expires in  :  "+hours+" hrs "+minutes+" min "+seconds+" sec)";
			
			ti = ti - 1;
			if(ti>0)
			{
				StartCoroutine(timer1(ti,index));
			}
		}
		yield return 0;
	}

	IEnumerator getProfilePicture(string friendUserID)
	{
		string stringToDownload = "https://graph.facebook.com/" + friendUserID + "/picture?type=square";  
		WWW url = null;
		url = new WWW (stringToDownload);
		yield return url;
		if(url.texture.width==8 && url.texture.height==8)
		{
			StartCoroutine(getProfilePicture(friendUserID));
			yield break;
		}
		Texture2D textFb2 = new Texture2D (url.texture.width, url.texture.height, TextureFormat.ARGB32, false);
		url.LoadImageIntoTexture (textFb2);

		profilePicture.Add (friendUserID, textFb2);
		Debug.Log ("Profile pictiure obtaines");
	}

	/// <summary>
	/// requestPending blocks further clicks until the collect or send path finishes or fails.
	/// </summary>
	private void CollectButtonClicked (UIButton button)
	{
		if (requestPending)
			return;
		requestPending = true;
		// The row index is kept in a field because RecRequest and SendRequest read it after this
		// method returns.
		index = int.Parse (button.userData.ToString ());
		int gifttype = int.Parse (FacebookClientData.getInstance().fbGifts[index].type);
		bool flag = false;
		// Every gift type maps to the same resource ID and a fixed amount of 2, whatever amount
		// the gift itself lists.
		switch(gifttype)
		{
		case 0:
			giftResourceID = 0;
			giftResourceAmount = 2;
			giftResourceName = "Energy";
			break;
		case 1:
			giftResourceID = 1;
			giftResourceAmount = 2;
			giftResourceName = "Lightning";
			break;
		case 2:
			giftResourceID = 2;
			giftResourceAmount = 2;
			giftResourceName = "Elixir";
			break;
		}
		// Collect gift from server if the gift is a received gift
		if(button.Name.Equals ("Collect"))
		{
			StartCoroutine (RecRequest ());
			Debug.Log("Gift Collected!!!");
		}
		//Send Gift to the server if the gift is a GiftRequest
		else
		{
			// Sending first goes through the Facebook request dialog; the server call happens only
			// in GiftSendSuccessfully once the dialog reports success.
			FacebookRequestContent requestContent = new FacebookRequestContent ();
			requestContent.title = "Send Gift";
			requestContent.message = "Here is your gift of " + giftResourceAmount + " " + giftResourceName;
			string[] receiverIDs = { FacebookClientData.getInstance().fbGifts[index].senderId };
			// Kept in a field so SendRequest knows whom to send to.
			senderId = receiverIDs [0];
			requestContent.to = receiverIDs.Length > 0 ? receiverIDs : null;
			FacebookManager.instance.showGameRequestDialog (requestContent, GiftSendSuccessfully);
			Debug.Log ("Gift Sent!!!");
		}
	}

	/// <summary>
	/// Tells the server the gift at index was collected, with the stored sender as donor and this
	/// player as receiver.
	/// </summary>
	IEnumerator RecRequest()
	{
		string deviceid = AppPrefsNew.GetString ("UID");
		// On Collect the donor is the sender stored on the gift itself.
		string donorId = FacebookClientData.getInstance().fbGifts[index].senderId;
		string myFacebookID = FacebookClientData.getInstance().myFacebookID;
		string friendname = FacebookClientData.getInstance().recName;
		string myFacebookname = FacebookClientData.getInstance().myFacebookName;
		WWWForm fbForm = new WWWForm();
		fbForm.AddField("deviceId",deviceid);  
		fbForm.AddField("donor",donorId);
		fbForm.AddField("sno",FacebookClientData.getInstance().fbGifts[index].serialNo);
		fbForm.AddField("donorFbName",myFacebookname);
		fbForm.AddField("amount",giftResourceAmount);
		fbForm.AddField("gift",giftResourceID);
		fbForm.AddField("recv",myFacebookID);
		fbForm.AddField("type","normal");
		WWW recReq = new WWW (ServerUrls.url_fbRequestGiftURL, fbForm);
		yield return recReq;
		// On success the gift is removed from the shared list, the matching counter goes up by 2
		// (0 energy, 1 grenades, 2 rockets) and the list is rebuilt. requestPending stays set
		// until the rebuild is done.
		if(recReq.isDone == true && string.IsNullOrEmpty (recReq.error)) 
		{
			FacebookClientData.getInstance().fbGifts.RemoveAt(index);
			switch(giftResourceID)
			{
			case 0:
				GlobalScript.energy += 2;
				break;
			case 1:
				GlobalScript.grenades += 2;
				break;
			case 2:
				GlobalScript.rockets += 2;
				break;
			}
			// Records when the next gift request is allowed: FBRequestGiftTime plus the current
			// seconds from start.
			FacebookClientData.getInstance ().lastRequestGiftTime = FacebookClientData.FBRequestGiftTime + (int)FacebookClientData.getInstance ().GetSecondsFromStart ();
			Debug.Log("saved request time on client data" + FacebookClientData.getInstance ().lastRequestGiftTime);
			runTimer = false;
			// Timers are stopped first, and the one-second wait gives any pass already waiting a
			// chance to finish before the rows are torn down.
			yield return new WaitForSeconds(1);
			removeChilds (uiScroll);
			CreateRows();
			SceneLoader.Instance.show_alert("Gift collected!",commonToolkit,text1);
		} 
		else 
		{
			Debug.Log ("-->Still waiting for Data...");
		}
		recReq.Dispose ();
		recReq = null;
		// Cleared on both outcomes, so after a failure the same row can be tried again.
		requestPending = false;
	}

	/// <summary>
	/// Callback of the request dialog; only "Result_Ok" continues to the server call, and any other
	/// result releases the click lock and shows an alert.
	/// </summary>
	public void GiftSendSuccessfully(string resulttext)
	{
		Debug.Log("gift status: " + resulttext);
		if(resulttext == "Result_Ok")
		{
			StartCoroutine (SendRequest ());
		}
		else
		{
			requestPending = false;
			SceneLoader.Instance.show_alert("Gift sending failed!",commonToolkit,text1);
		}
	}

	/// <summary>
	/// Reports the sent gift to the server with this player as donor and the saved senderId as
	/// receiver, then removes the gift and rebuilds the rows like RecRequest.
	/// </summary>
	IEnumerator SendRequest()
	{
		string deviceid = AppPrefsNew.GetString ("UID");
		string receiverIDs = senderId;
		string myFacebookID = FacebookClientData.getInstance().myFacebookID;
		string myFacebookname = FacebookClientData.getInstance().myFacebookName;
		Debug.Log("---@---> Sending To: " + receiverIDs + " by: " + myFacebookID + " , " + myFacebookname);
		WWWForm fbForm = new WWWForm();
		fbForm.AddField("deviceId",deviceid);
		fbForm.AddField("donor",myFacebookID);
		fbForm.AddField("recv",receiverIDs);
		fbForm.AddField("amount",giftResourceAmount);
		fbForm.AddField("gift",giftResourceID);
		fbForm.AddField("donorFbName",myFacebookname);
		fbForm.AddField("type","send");
		fbForm.AddField("sno",FacebookClientData.getInstance().fbGifts[index].serialNo);
		WWW sendReq = new WWW (ServerUrls.url_fbSendGiftURL, fbForm);
		yield return sendReq;
		if(sendReq.isDone == true && string.IsNullOrEmpty (sendReq.error)) 
		{
			FacebookClientData.getInstance().fbGifts.RemoveAt(index);
			// Records when the next gift send is allowed, the same way RecRequest does for
			// requests.
			FacebookClientData.getInstance ().lastSendGiftTime = FacebookClientData.FBSendGiftTime + (int)FacebookClientData.getInstance ().GetSecondsFromStart ();
			Debug.Log("saved send tiime on client data" + FacebookClientData.getInstance ().lastSendGiftTime);
			runTimer = false;
			yield return new WaitForSeconds(1);
			removeChilds (uiScroll);
			CreateRows();
			SceneLoader.Instance.show_alert("Gift sent successfully!",commonToolkit,text1);
		} 
		else 
		{
			Debug.Log ("-->Still waiting for Data...");
		}
		sendReq.Dispose ();
		sendReq = null;
		requestPending = false;
	}

	void OnGUI () 
	{	
		// When the toolkit handles touches itself, nothing here is tracked or drawn.
		if (buttonToolkit.useOutsideTouchControl)
			return;
		
		// Mouse input is checked first; touch phases are read only when no mouse button is active.
		if (Input.GetMouseButtonDown (0)) 
		{
			can_touch = true;
			touch_begin = Input.mousePosition.y;
		} 
		else if (Input.GetMouseButton (0)) 
		{
			// A drag of at least 10 pixels per screenFactor cancels the tap: 10 pixels on a
			// 768-high screen, 20 on a 1536-high one.
			if (Mathf.Abs (touch_begin - Input.mousePosition.y) >= (10 * screenFactor)) 
			{
				can_touch = false;
			}
		}
		else if (Input.GetMouseButtonUp (0)) 
		{
			touch_end = Input.mousePosition.y;
		}
		else if (Input.touchCount > 0) 
		{
			Touch touch = Input.GetTouch (0);
			if (touch.phase == TouchPhase.Began) 
			{
				can_touch = true;
				touch_begin = touch.position.y;
	        } 
			else if (touch.phase == TouchPhase.Moved) 
			{
				if (Mathf.Abs(touch_begin - touch.position.y) >= (10 * screenFactor))
				{
					can_touch = false;
				}
			}
			else if(touch.phase == TouchPhase.Ended)
			{
				touch_end = touch.position.y;
			}
		}
		
		
		GUI.depth = depth;
		GUI.skin = mySkin;
		
		GUI.color = GlobalScript.creamColor;
		// UIToolkit y positions grow downward as negative values, so they are negated to get GUI
		// coordinates.
		GUI.Label(new Rect (leaderBoardBackground1.position.x, 
		                    -leaderBoardBackground1.position.y + leaderBoardBackground1.height*0.038f,
		                    leaderBoardBackground1.width, 
		                    leaderBoardBackground1.height*0.94f),
		          "RECEIVED GIFTS",mySkin.customStyles[3]);
		GUI.color = Color.black;
		
		// Drawing inside a group clipped to the scroll area hides pictures of rows scrolled out of
		// view.
		GUI.BeginGroup(new Rect (uiScroll.position.x, 
		                         -uiScroll.position.y,
		                         uiScroll.width, 
		                         uiScroll.height));  
		
		
		
		for(int i = 0; i < friendslist.Count; i++)
		{
			if (friendslist[i] != null) 
			{
				if (GUI.Button(new Rect((friendslist[i].position.x ), -friendslist[i].parent.localPosition.y, friendslist[i].width, friendslist[i].height),"")
				    && can_touch
				    && Mathf.Abs(touch_end-touch_begin)<(10*screenFactor))
				{
				}
			}
		}
		
		// profile picture
		GUI.color = GlobalScript.creamColor;
		for(int i = 0; i < profilePic.Count; i++)
		{
			if(profilePic[i] != null)
			{
				// Pictures come from facebookShare's cache keyed by sender ID; rows whose picture
				// is not loaded show only the icon sprite.
				if (facebookShare.instance.profilePicture.ContainsKey (FacebookClientData.getInstance().fbGifts[i].senderId)) 
				{
					if(SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p")
					{
						// On these wide devices the picture is shifted 10 pixels right instead of
						// 10 * posFactor left.
						GUI.DrawTexture (new Rect (friendslist[i].position.x + (10), 
						                           -friendslist[i].parent.localPosition.y + 6,
						                           profilePic[i].width, 
						                           profilePic[i].height), facebookShare.instance.profilePicture[FacebookClientData.getInstance().fbGifts[i].senderId]);
					}
					else
					{
						GUI.DrawTexture (new Rect ((friendslist[i].position.x - (10 * posFactor)), 
						                           -friendslist[i].parent.localPosition.y + 6,
						                           profilePic[i].width, 
						                           profilePic[i].height), facebookShare.instance.profilePicture[FacebookClientData.getInstance().fbGifts[i].senderId]);
					}
				}
			}
		}
		
		GUI.EndGroup();
	}

	/// <summary>
	/// Each pass removes the first child, so the loop runs once per child present at the start;
	/// sprites go back to their manager and anything else is treated as a text instance.
	/// </summary>
	private void removeChild (UISprite sprite)
	{
		if(sprite != null)
		{
			for (int i=sprite.client.transform.childCount; i>0;i--)
			{
				Transform child = sprite.client.transform.GetChild(0);
				UIObject obj = child.GetComponent<UIElement>().UIObject;
				
				if (obj is UISprite)
				{
					UISprite sp = (UISprite)obj;
					sp.manager.removeElement(sp);
				}
				else
				{
					((UITextInstance)obj).parentUIObject = null;
					((UITextInstance)obj).destroy();
				}
			}	
		}
	}

	/// <summary>
	/// Tears down every row: for each sprite holder it first clears that row's elements, then
	/// removes the holder itself.
	/// </summary>
	private void removeChilds (UIScrollableVerticalLayout sprite)
	{
		if(sprite != null)
		{
			for (int i=sprite.client.transform.childCount; i>0;i--)
			{
				Transform child = sprite.client.transform.GetChild(0);
				UIObject obj = child.GetComponent<UIElement>().UIObject;
				
				if (obj is UISprite)
				{
					removeChild(obj as UISprite);
					UISprite sp = (UISprite)obj;
					sp.manager.removeElement(sp);
				}
			}	
			// After clearing, the layout is hidden and scrolled back to the top, and the row and
			// picture lists are emptied so CreateRows and OnGUI start from nothing.
			sprite.Clear();
			sprite.hidden = true;
			sprite.scrollTo (0);
			if(friendslist != null)
			{
				friendslist.Clear();
			}
			if(profilePic != null)
			{
				profilePic.Clear();
			}
		}
	}
}
