/*
 * Builds a scrollable invite screen that lists the player's Facebook friends as tickable bars and
 * sends a game request to the ticked ones. Start sets scale factors and builds the header, rows,
 * hint text and the two bottom buttons, in that order, because later steps parent to the
 * background made first. OnGUI lays invisible GUI buttons over the bars to tell taps from scroll
 * drags and draws loaded profile pictures. Selection lives in parallel lists indexed by friend
 * position: radioList and radioButtonName hold the tick sprite and its image name, and
 * friendNodeList holds the selection flag and ID used for the request.
 */
using System.Collections.Generic;
using UnityEngine;

public class FleetInvite : MonoBehaviour
{
	public UIToolkit textToolkit;
	public UIToolkit buttonToolkit;
	public UIToolkit commonToolkit;

	public UISprite leaderBoardBackground1;
	public UIText text1;
	public UIText text3;
	public UIText text2;

	public GUISkin mySkin;
	public AudioClip buttonSound;

	/// <summary>
	/// Holds every bar, including empty ones when there are fewer than ten friends; friendslist
	/// holds the same bars in the same order.
	/// </summary>
	public UISprite[] bars;
	UIButton selectButton;
	UIButton radioButton;
	/// <summary>
	/// radioList, radioButtonName and friendNodeList get one entry per friend, in friend order, so
	/// index i in each refers to the same friend.
	/// </summary>
	public List<UISprite> radioList = new List<UISprite>();
	public List<string> radioButtonName = new List<string>();
	public List<UISprite> friendslist = new List<UISprite>();
	public List<UISprite> profilePic = new List<UISprite>();
	public string headerString = "LEGION INVITE";

	public int depth;
	public float screenFactor;
	public float posFactor = 1f;
	public float heightFactor = 1f;
	public float posFactor2 = 1f;
	public float posFactor3 = 1f;
	public float posFactor4 = 1f;

	/// <summary>
	/// FriendNode is a value type, so changing an entry means copying it out, editing it and
	/// writing it back.
	/// </summary>
	protected List<FriendNode> friendNodeList = new List<FriendNode>();

	/// <summary>
	/// Button 0 keeps its toggle state in its Name, which starts as the first label here.
	/// </summary>
	string[] buttonLabel = { "Unselect All","Legion Invite"};
	UITextInstance[] buttonLabels = new UITextInstance[2];
	UIButton[] _button = new UIButton[2];

	string resulttext1;

	public UIScrollableVerticalLayout uiScroll;

	/// <summary>
	/// Vertical press and release positions, used by OnGUI to tell a tap from a scroll drag.
	/// </summary>
	float touch_begin;
	float touch_end;
	bool can_touch = true;

	// Use this for initialization
	void  Start (){
		// Scales pixel thresholds to the screen; for example, a 1536-pixel-tall screen gives 2.
		screenFactor = Screen.height / 768f;
		transform.position = new Vector3 (0,0,-6f);

		text1 = new UIText(textToolkit,"Go_24","Go_24.png");
		text2 = new UIText(textToolkit,"Go_Gold_24","Go_Gold_24.png");
		text3 = new UIText(textToolkit,"Go_32","Go_32.png");

		// Device types not listed keep the field defaults of 1.
		switch(SceneLoader.Device_Type){
			case DeviceResolutionType.Ipad: case DeviceResolutionType.IpadRetina:
				posFactor = 1f;
				heightFactor = 1f;
				posFactor2 = 1f;
				break;
		case DeviceResolutionType.Iphone: case DeviceResolutionType.IphoneWide: case DeviceResolutionType.Iphone6: case DeviceResolutionType.Iphone6p:
				posFactor = 2.7f;
				heightFactor = 0.83f;
				posFactor2 = 0.74f;
				break;
		}

		// The order matters: the rows, hint and panel all parent to or size from
		// leaderBoardBackground1, which is created first.
		CreateUpperHeader ();
		CreateRows ();
		CreateHintBar ("Invite your Facebook friends to join your Legion.",0.025f);
		CreateMiddlePanel ();
	}

	public void CreateUpperHeader(){
		leaderBoardBackground1 = commonToolkit.addSprite ("shop_icon_bg.jpg", 0, 0);
		leaderBoardBackground1.setSize (Screen.width, 0.9f * Screen.height);
		leaderBoardBackground1.positionFromTopLeft (0, 0);

		// If neither case matches, mySkin keeps whatever value it already had.
		if(SceneLoader.skinDeviceFactor == "_ipad3")
			mySkin = Resources.Load ("NewGuiSkin_ipad3") as GUISkin;
		else if (Screen.width == 800)
			mySkin = Resources.Load ("NewGuiSkin_android small") as GUISkin;
	}
	public void CreateRows(){
		// Spacing scales with width; for example, a 2048-wide screen gives 24.
		uiScroll = new UIScrollableVerticalLayout (commonToolkit, (int)(12 * (Screen.width / 1024f)));
		uiScroll.setSize (leaderBoardBackground1.width * 1f, leaderBoardBackground1.height * 0.54f * heightFactor);
		uiScroll.parentUIObject = leaderBoardBackground1;
		uiScroll.allowTouchBeganWhenMovedOver = false;
		uiScroll.positionFromTopLeft (0.13f, 0f);
		uiScroll.beginUpdates ();

		// At least ten bars are always built, so the screen looks full even with few friends.
		int arrraysize = 10;
		Debug.Log(" friends.Count: " + FacebookManager.instance.fb_friends.Count);
		if(FacebookManager.instance.fb_friends.Count > 10)
		{
			arrraysize = FacebookManager.instance.fb_friends.Count;
		}
		bars = new UISprite[arrraysize];
		int counter = 0;

		// Two bars per row, rounded up. With 13 friends: 13 bars are allocated, 7 rows hold bars
		// 0..12, and the last row has one bar.
		for (int i = 0; i < (arrraysize + 1) / 2; i++)
		{
			// An invisible row container; the visible bars are its children, so the scroll layout
			// moves rows as units.
			UISprite tempBarSprite = commonToolkit.addSprite ("Green bar small.png", 0, 0, 0);
			tempBarSprite.setSize (leaderBoardBackground1.width, tempBarSprite.height);
			tempBarSprite.color = new Color (1,1,1,0);
			tempBarSprite.hidden = true;

			// Bars alternate left and right in each row; counter stops the inner loop when the
			// array runs out.
			for(int j=0;j<2 && counter < arrraysize;j++)
			{
				bars[counter] = commonToolkit.addSprite ("Green bar small.png", 0, 0, -1);
				bars[counter].parentUIObject = tempBarSprite;
				// The bar's index is stored here and matches the friend index used by the parallel
				// lists.
				bars[counter].userData = counter;
				friendslist.Add(bars[counter]);
				if (j % 2 == 0)
					bars[counter].positionFromLeft (0.03f);
				else
					bars[counter].positionFromRight (0.03f);
				// Bars past the friend count stay empty and add nothing to the selection lists.
				if(counter < FacebookManager.instance.fb_friends.Count){
					AddInfoOfUser (bars[counter], tempBarSprite, counter);
				}
				counter++;
			}

			uiScroll.addChild (new UISprite[]{ tempBarSprite });
		}

		uiScroll.endUpdates ();
	}
	public void CreateHintBar(string hinttext, float hintpos = 0.025f,bool _calledFromChild = false)
	{
		UITextInstance info1hint = text1.addTextInstance (hinttext, 0, 0, 1f, 0, GlobalScript.creamColor);
		info1hint.alignMode = UITextAlignMode.Center;
		info1hint.parentUIObject = leaderBoardBackground1;
		// posFactor stretches the offset on phones; for example, 0.035 × 2.7 gives 0.0945.
		if (_calledFromChild)
			info1hint.positionFromBottom (0.0285f * posFactor);
		else
			info1hint.positionFromBottom (0.035f * posFactor);
		if (info1hint._Shadow != null) {
			info1hint._Shadow.alignMode = UITextAlignMode.Center;
		}
	}

	public virtual void CreateMiddlePanel(){
		UIHorizontalLayout rowLayout;
		rowLayout = new UIHorizontalLayout ((int)(Screen.width * 0.3f));

		for(int i=0; i<2; i++)
		{
			// Both buttons share one handler, which tells them apart by userData 0 or 1.
			_button [i] = UIButton.create (buttonToolkit, "brown button small.png", "brown button small.png", 0, 0, 0);
			_button [i].setSize(_button[i].width * 0.9f, _button[i].height * 0.9f);
			_button [i].userData = i;
			_button [i].showScaleAnim = true;
			_button [i].Name = buttonLabel [i];
			_button [i].onTouchUpInside += SelecetAllClicked;
			_button [i].touchDownSound = buttonSound;
			_button [i].setSize(_button[i].width, _button[i].height);

			buttonLabels [i] = text3.addTextInstance (buttonLabel [i], 0, 0, 1f, -1, GlobalScript.creamColor);
			buttonLabels [i].parentUIObject = _button [i];
			buttonLabels [i].positionCenter ();

			rowLayout.addChild (_button [i]);

			if(i == 0)
			{
				// Kept so BarClicked(int) can rewrite the toggle label when single ticks change.
				selectButton = _button [0];
			}
		}

		rowLayout.matchSizeToContentSize ();
		rowLayout.parentUIObject = leaderBoardBackground1;
		rowLayout.positionFromCenter (0.27f * posFactor2, 0);
	}
		/// <summary>
		/// Each child is positioned against the bar first and then reparented to the row sprite.
		/// The name and ID are read from facebookShare.instance.fbFriends at srNum, and every
		/// friend starts out ticked.
		/// </summary>
		public void AddInfoOfUser (UISprite parent, UISprite ofParent,int srNum){
		//ofParent is parent of parent

		UISprite outer;
		outer = commonToolkit.addSprite ("Profile icon.png", 0, 0, -5);
		outer.localScale = new Vector3 (0.43f,0.43f);
		outer.parentUIObject = parent;
		outer.positionFromLeft (0.02f);
		profilePic.Add (outer);
		outer.parentUIObject = ofParent;

		UITextInstance name;
		name = text3.addTextInstance (facebookShare.instance.fbFriends[srNum].name, 0, 0,0.7f,-5,GlobalScript.creamColor);
		name.parentUIObject = parent;
		name.positionFromTopLeft (0.33f, 0.18f);
		name.parentUIObject = ofParent;

		radioButton = UIButton.create (commonToolkit,"TickEnable.png","TickEnable.png",0,0,-5);
		radioButton.parentUIObject = parent;
		radioButton.Name = "selectand_unselect_button";
		radioButton.positionFromRight (0.06f);

		radioList.Add (radioButton);
		radioButtonName.Add ("TickEnable.png");
		radioButton.parentUIObject = ofParent;

		FriendNode friendNode;
		friendNode.index = srNum;
		friendNode.facebookID = facebookShare.instance.fbFriends [srNum].id;
		friendNode.facebookName = facebookShare.instance.fbFriends [srNum].name;
		friendNode.selected = true;
		friendNodeList.Add(friendNode);
	}

	void SelecetAllClicked(UIButton sender)
	{
		// Button 0 toggles every tick at once, using its Name as the current state, and disables
		// the send button when all are cleared.
		if(sender.userData.Equals(0))
		{
			if(sender.Name.CompareTo("Unselect All") == 0)
			{
				sender.Name = "Select All";
				buttonLabels[0].text = sender.Name;

				for(int i=0; i<radioList.Count; i++)
				{
					radioList[i].setSpriteImage("TickDisable.png");
					radioButtonName[i] = "TickDisable.png";
				}
				for(int i=0; i<friendNodeList.Count; i++)
				{
					FriendNode friendNode = friendNodeList[i];
					friendNode.selected = false;
					friendNodeList[i] = friendNode;
				}
				_button[1].disable = true;
			}
			else
			{
				sender.Name = "Unselect All";
				buttonLabels[0].text = sender.Name;

				for(int i=0; i<radioList.Count; i++)
				{
					radioList[i].setSpriteImage("TickEnable.png");
					radioButtonName[i] = "TickEnable.png";
				}
				for(int i=0; i<friendNodeList.Count; i++)
				{
					FriendNode friendNode = friendNodeList[i];
					friendNode.selected = true;
					friendNodeList[i] = friendNode;
				}
				_button[1].disable = false;
			}
		}
		else if(sender.userData.Equals(1))
		{
			// Button 1 gathers the IDs of selected friends. If none are selected, to is set to
			// null instead of an empty array.
			FacebookRequestContent facebookRequestContent = new FacebookRequestContent();
			facebookRequestContent.title = "ARROW FORCE";
			facebookRequestContent.message = "Hey friend, Please join my legion and let's rock together.";
			List<string> idlist = new List<string>();
			for(int i=0; i<friendNodeList.Count; i++)
			{
				if(friendNodeList[i].selected)
					idlist.Add(friendNodeList[i].facebookID);
			}
			string[] idarray = new string[idlist.Count];
			for(int i=0; i<idlist.Count; i++)
			{
				idarray[i] = idlist[i];
			}
			facebookRequestContent.to = idarray.Length > 0 ? idarray: null;
			// invitefriends is passed as the callback that receives the dialog's result string.
			FacebookManager.instance.showGameRequestDialog(facebookRequestContent, invitefriends);
		}
	}

	public void invitefriends(string resulttext){
		// Only the exact string "Result_Ok" counts as success; any other result shows the failure
		// alert.
		if(resulttext == "Result_Ok")
		{
			resulttext1 = "Invitation sent successfully!";
			SceneLoader.Instance.show_alert(resulttext1, commonToolkit, text1); 
		}
		else
		{
			resulttext1 = "Invitation not sent!";
			SceneLoader.Instance.show_alert(resulttext1, commonToolkit, text1);
		}
	}

	public void BarClicked(UIButton sender)
	{
		// The index is read from userData through its text form. Only the tick image and its
		// stored name change here, not friendNodeList.
		int index = int.Parse(sender.userData.ToString());
		if(radioButtonName[index].CompareTo("TickEnable.png") == 0)
		{
			radioList[index].setSpriteImage("TickDisable.png");
			radioButtonName[index] = "TickDisable.png";
		}
		else if(radioButtonName[index].CompareTo("TickDisable.png") == 0)
		{
			radioList[index].setSpriteImage("TickEnable.png");
			radioButtonName[index] = "TickEnable.png";
		}
	}

	/// <summary>
	/// Toggles one friend, then the label reads "Select All" if anyone is unticked, otherwise
	/// "Unselect All". The index check ignores empty bars. The send button is disabled when nobody
	/// is ticked.
	/// </summary>
	public virtual void BarClicked(int sender)
	{
		int index = sender;
		// With four friends, bars 4 to 9 exist but clicks on them fall outside friendNodeList and
		// do nothing.
		if(sender < friendNodeList.Count)
		{
			if(friendNodeList[sender].selected)
			{
				radioList[index].setSpriteImage("TickDisable.png");
				radioButtonName[index] = "TickDisable.png";
				FriendNode friendNode = friendNodeList[sender];
				friendNode.selected = false;
				friendNodeList[sender] = friendNode;
			}
			else
			{
				radioList[index].setSpriteImage("TickEnable.png");
				radioButtonName[index] = "TickEnable.png";
				FriendNode friendNode = friendNodeList[sender];
				friendNode.selected = true;
				friendNodeList[sender] = friendNode;
			}
			// Rescans all friends after the toggle. One unticked friend makes the label "Select
			// All"; one ticked friend is enough to keep the send button enabled.
			string tempStr = "Unselect All";
			bool anySelected = false;
			for(int i=0; i<friendNodeList.Count; i++)
			{
				if(!friendNodeList[i].selected)
				{
					tempStr = "Select All";
				}
				else
				{
					anySelected = true;
				}
			}
			_button[1].disable = !anySelected;
			selectButton.Name = tempStr;
			buttonLabels[0].text = selectButton.Name;
		}
	}

	void OnGUI()
	{
		// When the toolkit's outside touch control is set, the method returns early, so nothing is
		// tracked or drawn.
		if (buttonToolkit.useOutsideTouchControl) {
			return;
		}
		// Mouse input is checked before touches, so touches are read only when no mouse button
		// event is active this frame.
		if(Input.GetMouseButtonDown(0))
		{
			can_touch = true;
			touch_begin = Input.mousePosition.y;
		}
		else if(Input.GetMouseButton(0))
		{
			// Once the finger or pointer moves 10 × screenFactor pixels vertically, the gesture
			// counts as a drag for the rest of the press.
			if(Mathf.Abs(touch_begin -Input.mousePosition.y) >= 10 * screenFactor)
			{
				can_touch = false;
			}
		}
		else if(Input.GetMouseButtonUp(0))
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
			else if(touch.phase == TouchPhase.Moved)
			{
				if(Mathf.Abs(touch_begin - touch.position.y) >= 10 * screenFactor)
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
		// The header is drawn with the skin's fourth custom style, so the loaded skin must define
		// at least four.
		GUI.Label (new Rect(leaderBoardBackground1.position.x,-leaderBoardBackground1.position.y + leaderBoardBackground1.height*0.038f, leaderBoardBackground1.width, leaderBoardBackground1.height*0.94f), headerString, mySkin.customStyles [3]);
		GUI.color = Color.black;
		// y is negated to move from the toolkit's position to GUI coordinates. Rects inside the
		// group are relative to the scroll area.
		GUI.BeginGroup (new Rect(uiScroll.position.x,-uiScroll.position.y, uiScroll.width,uiScroll.height));
		for (int l = 0; l < friendslist.Count; l++){
			if(friendslist[l]!=null)
			{
				// Each bar's y comes from its row container's local position, so the buttons
				// follow scrolling. A click only counts if the press never became a drag and the
				// start and end points are within the threshold.
				if (GUI.Button (new Rect (friendslist[l].position.x, -friendslist[l].parent.localPosition.y, friendslist[l].width, friendslist[l].height), string.Empty)&& can_touch && Mathf.Abs(touch_end - touch_begin)<10*screenFactor){
					BarClicked (l);	
					// Stops after one bar, so a single event toggles at most one friend.
					break;
				}
			}
		}
		GUI.color = Color.white;
		// profilePic index l matches friend l. A picture is drawn only once its texture is in the
		// profilePicture dictionary, offset a fifth of the icon's width and a quarter of its
		// height from the bar's corner.
		for (int l = 0; l < profilePic.Count; l++)
		{
			if(profilePic[l]!=null)
			{
				if(facebookShare.instance.profilePicture.ContainsKey (facebookShare.instance.fbFriends [l].id)){
					GUI.DrawTexture (new Rect(
						friendslist[l].position.x+(profilePic[l].width/5),
						-friendslist[l].parent.localPosition.y+(profilePic[l].height/4),
						profilePic[l].width, profilePic[l].height),
					                 facebookShare.instance.profilePicture [facebookShare.instance.fbFriends [l].id]);
				}
			}
		}

		GUI.EndGroup ();
	}

	// Update is called once per frame
	void  Update (){
		
	}
}
