/*
 * Builds a gift exchange screen where the player picks one friend from the inherited friend rows
 * and one of three resource tiles, then sends or requests that gift. Start lays out the screen,
 * and CreateMiddlePanel then creates the tiles and, through CreateSendButton, either the
 * Send/Request buttons or countdown panels, depending on the stored cooldown expiry times in
 * FacebookClientData. A button opens a Facebook game request dialog, and a "Result_Ok" callback
 * starts a form post to the server. A successful post stores a new expiry time, hides the button
 * and starts a one-second countdown. When the countdown reaches zero, that side's button is
 * rebuilt. The chosen friend is kept in selectedFriend and in FacebookClientData.recId/recName,
 * and the chosen resource in the giftResource fields.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Text;
using System.Collections.Generic;

public class FbSendRequestGift : FleetInvite
{
	/// <summary>
	/// Index of the ticked friend row, used for radioList, friendNodeList and
	/// facebookShare.instance.fbFriends alike, so all three lists must share the same order.
	/// </summary>
	int currentSelected;
	/// <summary>
	/// Index of the highlighted resource tile (0 to 2), matching the userData of the tile buttons
	/// and the indices of the glow arrays.
	/// </summary>
	int currentResSelected;
	/// <summary>
	/// The highlighted tile's button, kept disabled so it cannot be tapped again until another tile
	/// is chosen.
	/// </summary>
	UIButton  resSelectedButton;
	UIButton leftArrow;
	UIButton rightArrow;

	/// <summary>
	/// CreateMiddlePanel fills only indices 0 to 2. outerGlow is a dark overlay on unselected
	/// tiles, and outerGlowSelected is the highlight frame on the chosen one. Each is shown or
	/// hidden by setting its scale to one or zero.
	/// </summary>
	UISprite[] outerGlow = new UISprite[4];
	UISprite[] outerGlowSelected = new UISprite[4];
	UIAnimation[] alertBgAlfaAnim = new UIAnimation[10];

	/// <summary>
	/// Gift payload sent in the dialog message and the server form. resourcesClickedSend sets all
	/// three values, and the amount is "2" for every tile.
	/// </summary>
	string giftResourceAmount = "2";
	string giftResourceName = "Energy";

	public bool isSendAble = true;

	Vector3 currPos,curPos;

	int maxEnergyCount = 5; 
	int energyCount = 1 ; 
	public bool complete;
	string[] buttonLabel = new String[] {"Send","Request"};
	
	static UISprite nameBg_moving;
	
	static UITextInstance mapnam;
	
	UIAnimation alertBgAnim,alertTextAnim;

	int giftResourceID = 0;
	UITextInstance energyText;

	/// <summary>
	/// Friend node whose facebookID becomes the dialog recipient. The server posts instead read
	/// FacebookClientData.recId, which DeselectAll and BarClicked set at the same time.
	/// </summary>
	private FriendNode selectedFriend;

	UITextInstance nextGiftText1;
	UITextInstance nextGiftText2;
	UISprite nextGiftBg1;
	UISprite nextGiftBg2;
	UITextInstance buttonText;
	UITextInstance buttonText1;
	UIButton button1;
	UIButton button2;
	string resulttext7;
	string resulttext8;
	/// <summary>
	/// When false, CreateSendButton skips that side. Each countdown clears the other side's flag
	/// around its rebuild call, so only the expired side is created again.
	/// </summary>
	bool buildSendSide = true;
	bool buildRequestSide = true;

	/// <summary>
	/// The posFactor values chosen per device scale the tile, button and countdown positions in the
	/// panels below. CreateRows must run before DeselectAll, which indexes the row lists it fills.
	/// </summary>
	private void Start(){

		headerString = "EXCHANGE GIFTS";
		
		// Ratio of the screen height to a 768-pixel reference, so 1536 gives 2.0.
		screenFactor = Screen.height/768.0f;

		transform.position = new Vector3(0,0,-6);

		text1 = new UIText (textToolkit, "Go_24","Go_24.png");
		text2 = new UIText (textToolkit, "Go_Gold_24","Go_Gold_24.png");
		text3 = new UIText (textToolkit, "Go_32","Go_32.png");
				
		// Device types not listed here leave the inherited factor values unchanged.
		switch (SceneLoader.Device_Type) {
		case DeviceResolutionType.Ipad:
		case DeviceResolutionType.IpadRetina:
			posFactor = 1.0f;
			heightFactor = 1.0f;
			posFactor2 = 1.0f;
			posFactor3 = 1.0f;
			posFactor4 = 1.0f;	
			
			break;
			
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			posFactor = 1.75f;
			heightFactor = 0.830f;
			posFactor2 = 0.65f;
			posFactor3 = 0.75f;
			posFactor4 = 0.742f;
			
			break;
		}

		CreateUpperHeader();

		CreateRows();

		DeselectAll ();
		CreateHintBar("You can exchange gift with your Facebook friend. You can send or request a gift to your \nFacebook friend. Select either Energy, Lightning or Elixir to exchange as a gift.",0.008f,true);
		CreateMiddlePanel ();
	}

	/// <summary>
	/// Selects the first friend by default: its node is marked selected and the recipient data is
	/// stored from fbFriends[0]. Every other row's tick is set to disabled. With an empty radioList
	/// nothing is selected and selectedFriend stays null.
	/// </summary>
	void DeselectAll ()
	{
		currentSelected = 0;
		for(int i = 0; i < radioList.Count; i++) {
			if (i == 0) {
				var fNode = friendNodeList [i];
				fNode.selected = true;
				selectedFriend = fNode;
				FacebookClientData.getInstance().recId = facebookShare.instance.fbFriends[i].id;
				FacebookClientData.getInstance().recName = facebookShare.instance.fbFriends[i].name;
			} else {
				radioList [i].setSpriteImage ("TickDisable.png");
				radioButtonName [i] = "TickDisable.png";
			}
		}
	}

	/// <summary>
	/// Row tap handler. Tapping the row that is already selected only marks its node selected again
	/// and leaves recId/recName as they were. Any other row moves the tick image and the recipient
	/// data to the new index.
	/// </summary>
	public override void BarClicked(int sender){
		if (currentSelected == sender) {
			var fNode = friendNodeList [currentSelected];
			fNode.selected = true;
			selectedFriend = fNode;
			return ;
		}
		radioList [currentSelected].setSpriteImage ("TickDisable.png");
		radioButtonName [currentSelected] = "TickDisable.png";
		currentSelected = sender;
		radioList [currentSelected].setSpriteImage ("TickEnable.png");
		radioButtonName [currentSelected] = "TickEnable.png";

		var clickedNode = friendNodeList [currentSelected];
		clickedNode.selected = true;
		selectedFriend = clickedNode;
		FacebookClientData.getInstance().recId = facebookShare.instance.fbFriends[currentSelected].id;
		FacebookClientData.getInstance().recName = facebookShare.instance.fbFriends[currentSelected].name;
	}

	/// <summary>
	/// Creates three square tiles, each 10% of the screen width, for Energy, Lightning and Elixir,
	/// identified by their userData of 0, 1 and 2.
	/// </summary>
	public override void CreateMiddlePanel(){

		for (int i = 0 ;i<3 ; i ++)
		{
			UIButton bar = UIButton.create (commonToolkit, "bar 2.png", "bar 2.png", 0, 0, -1);
			
			bar.setSize(Screen.width * 0.1f, 0.1f * Screen.width);	
			// Horizontal step is bar.width * 1.3 / Screen.width = 0.13 of the screen, so the tiles
			// sit at offsets -0.40, -0.27 and -0.14 from the centre.
			bar.positionFromCenter (0.2f * posFactor2, -0.4f + ((bar.width * 1.3f/ Screen.width) * i));
			bar.userData = i;
			// Both handlers run on each tap, in this order: SelectResource moves the highlight,
			// then resourcesClickedSend sets the gift payload.
			bar.onTouchUpInside += new System.Action<UIButton>(SelectResource);
			bar.onTouchUpInside += new System.Action<UIButton>(resourcesClickedSend);
			
			bar.touchDownSound = buttonSound;
			
			// The highlight starts at scale zero. Only tile 0 is shown at the start, which matches
			// the default Energy payload in the fields.
			outerGlowSelected[i] = commonToolkit.createBackground("Selection.png", bar.width * 1.1f, bar.height * 1.1f, -1);
			outerGlowSelected[i].parentUIObject = bar;
			outerGlowSelected[i].positionCenter();
			outerGlowSelected[i].scale = Vector3.zero;
			
			UISprite bg = commonToolkit.addSprite ("Black box.png", 0, 0, -2);
			bg.setSize(bar.width, bar.height);
			bg.parentUIObject = bar;
			bg.positionCenter();
			
			outerGlow[i] = commonToolkit.addSprite ("Black box.png", 0, 0, -2);
			outerGlow[i].setSize(bar.width, bar.height);
			outerGlow[i].parentUIObject = bar;
			outerGlow[i].positionCenter();

			// Tile 0 is the default choice. Its glow is shown, its overlay hidden, and its button
			// disabled, so the first tap on another tile has a previous button to re-enable.
			if (i == 0) {

				UISprite tickIcon = commonToolkit.addSprite ("power icon.png", 0, 0, -2);
				tickIcon.parentUIObject = bg;
				tickIcon.positionFromTop(0.325f);

				outerGlowSelected[i].scale = Vector3.one;
				outerGlow[i].scale = Vector3.zero;
				
				resSelectedButton = bar;
				resSelectedButton.disabled = true;

				energyText = text1.addTextInstance("+2",0,0,1.0f,-2,GlobalScript.creamColor);
				energyText.parentUIObject = bg;
				energyText.positionFromCenter(-0.22f, 0.265f);
			}
			else if (i == 1) {

				UISprite tickIcon = commonToolkit.addSprite ("Lightning.png", 0, 0, -2);
				tickIcon.setSize(tickIcon.width * 0.9f, tickIcon.height * 0.9f);
				tickIcon.parentUIObject = bg;
				tickIcon.positionFromTop(0.115f);
				
				UITextInstance amountText = text1.addTextInstance("+2",0,0,1.0f,-2,GlobalScript.creamColor);
				amountText.parentUIObject = bg;
				amountText.positionFromCenter(-0.15f, 0.265f);
			}

			else	{

				UISprite tickIcon = commonToolkit.addSprite ("Elixir bottle.png", 0, 0, -2);
				tickIcon.setSize(tickIcon.width * 0.9f, tickIcon.height * 0.9f);
				tickIcon.parentUIObject = bg;
				tickIcon.positionFromTop(0.115f);
				
				UITextInstance amountText = text1.addTextInstance("+2",0,0,1.0f,-2,GlobalScript.creamColor);
				amountText.parentUIObject = bg;
				amountText.positionFromCenter(-0.15f, 0.265f);
			}
		}

		CreateSendButton ();
	}

	/// <summary>
	/// For each side, compares the stored expiry time with the current seconds from start. A
	/// difference of zero or less means the cooldown is over and a button is built. Otherwise a
	/// countdown coroutine and a "Next ... In" panel are built in its place. Both positions depend
	/// on leaderBoardBackground1 already existing.
	/// </summary>
	void CreateSendButton(){
	
		// Example: an expiry of 5000 with 1400 seconds elapsed leaves 3600, so the countdown
		// branch runs.
		int secondsLeft1 = (FacebookClientData.getInstance().lastSendGiftTime) - ((int) FacebookClientData.getInstance().GetSecondsFromStart());
		int secondsLeft2 = (FacebookClientData.getInstance().lastRequestGiftTime) - ((int) FacebookClientData.getInstance().GetSecondsFromStart());

		Debug.Log("send gift time" + secondsLeft1);
		Debug.Log("request gift time" + secondsLeft2);
				if (buildSendSide) {
			if(secondsLeft1 <= 0 ){
				
				button1 = UIButton.create (buttonToolkit, "Speed up button.png", "Speed up button.png", 0, 0, 0);
				button1.Name = buttonLabel[0];
				button1.userData = 0;
				button1.showScaleAnim = true;
				button1.onTouchUpInside += new System.Action<UIButton>(SendRequestButtonClicked);
				button1.touchDownSound = buttonSound;
				button1.setSize (button1.width,button1.height);
				button1.parentUIObject = leaderBoardBackground1;
				button1.positionFromCenter(0.272f * posFactor3,0.100f);				
				
				buttonText = text3.addTextInstance(buttonLabel[0],0,0,1.0f,-1,GlobalScript.creamColor);
				buttonText.parentUIObject = button1;
				buttonText.positionCenter();
				
			}
			else	{
				
				// The coroutine writes into nextGiftText1, which is assigned below it. This works
				// because the coroutine first waits one second before touching the text.
				StartCoroutine(sendgifttimer(secondsLeft1));
				
				nextGiftBg1 = commonToolkit.createBackground("Bar_BG.png", Screen.width * 0.25f, 0.1f * Screen.width, 0);		
				nextGiftBg1.parentUIObject = leaderBoardBackground1;
				nextGiftBg1.positionFromCenter(0.272f * posFactor4,0.080f);		
				
				UITextInstance nextGiftText1_1 = text3.addTextInstance("Next Gift In:", 0f, 0f, 0.9f,-2,GlobalScript.orangeNameColor);
				nextGiftText1_1.parentUIObject = nextGiftBg1;
				nextGiftText1_1.positionFromTop(0.1500f);
				
				nextGiftText1 = text3.addTextInstance(string.Empty, 0f, 0f, 0.75f, -2, GlobalScript.creamColor);
				nextGiftText1.parentUIObject = nextGiftBg1;
				nextGiftText1.positionFromTop(0.600f);
				
			}
		}
		if (buildRequestSide) {
			if(secondsLeft2 <= 0 ){
				
				button2 = UIButton.create (buttonToolkit, "Upgrade icon.png", "Upgrade icon.png", 0, 0, 0);
				button2.Name = buttonLabel[1];
				button2.userData = 1;
				button2.showScaleAnim = true;
				button2.onTouchUpInside += new System.Action<UIButton>(SendRequestButtonClicked);
				button2.touchDownSound = buttonSound;
				button2.setSize (button2.width,button2.height);
				button2.parentUIObject = leaderBoardBackground1;
				button2.positionFromCenter(0.272f * posFactor3,0.5f + (-0.150f));	
				
				buttonText1 = text3.addTextInstance(buttonLabel[1],0,0,1.0f,-1,GlobalScript.creamColor);
				buttonText1.parentUIObject = button2;
				buttonText1.positionCenter();
			}
			else	{	
				StartCoroutine(requestgifttimer(secondsLeft2));
				
				nextGiftBg2 = commonToolkit.createBackground("Bar_BG.png", Screen.width * 0.25f, 0.1f * Screen.width, 0);		
				nextGiftBg2.parentUIObject = leaderBoardBackground1;
				nextGiftBg2.positionFromCenter(0.272f * posFactor4,0.5f + (-0.160f));		
				
				UITextInstance nextGiftText1_2 = text3.addTextInstance("Next Request In:", 0f, 0f, 0.9f,-2,GlobalScript.orangeNameColor);
				nextGiftText1_2.parentUIObject = nextGiftBg2;
				nextGiftText1_2.positionFromTop(0.150f);
				
				nextGiftText2 = text3.addTextInstance(string.Empty, 0f, 0f, 0.75f,-2,GlobalScript.creamColor);
				nextGiftText2.parentUIObject = nextGiftBg2;
				nextGiftText2.positionFromTop(0.600f);
				
			}
		}
	}

	/// <summary>
	/// Builds the send countdown panel after a successful send post. It is the same as the
	/// countdown branch of CreateSendButton, and it reads the expiry time that SendRequest has just
	/// stored.
	/// </summary>
	private void send()
	{
		int secondsLeft1 = (FacebookClientData.getInstance().lastSendGiftTime) - ((int) FacebookClientData.getInstance().GetSecondsFromStart());
		StartCoroutine(sendgifttimer(secondsLeft1));
		
		nextGiftBg1 = commonToolkit.createBackground("Bar_BG.png", Screen.width * 0.25f, 0.1f * Screen.width, 0);		
		nextGiftBg1.parentUIObject = leaderBoardBackground1;
		nextGiftBg1.positionFromCenter(0.272f * posFactor4,0.080f);		
		
		UITextInstance nextGiftText1_1 = text3.addTextInstance("Next Gift In:", 0f, 0f, 0.9f,-2,GlobalScript.orangeNameColor);
		nextGiftText1_1.parentUIObject = nextGiftBg1;
		nextGiftText1_1.positionFromTop(0.1500f);
		
		nextGiftText1 = text3.addTextInstance(string.Empty, 0f, 0f, 0.75f, -2, GlobalScript.creamColor);
		nextGiftText1.parentUIObject = nextGiftBg1;
		nextGiftText1.positionFromTop(0.600f);
	}

	/// <summary>
	/// Request-side counterpart of send, called from RecRequest after it stores the new request
	/// expiry time.
	/// </summary>
	private void request()
	{
		int secondsLeft2 = (FacebookClientData.getInstance().lastRequestGiftTime) - ((int) FacebookClientData.getInstance().GetSecondsFromStart());
		StartCoroutine(requestgifttimer(secondsLeft2));
		
		nextGiftBg2 = commonToolkit.createBackground("Bar_BG.png", Screen.width * 0.25f, 0.1f * Screen.width, 0);		
		nextGiftBg2.parentUIObject = leaderBoardBackground1;
		nextGiftBg2.positionFromCenter(0.272f * posFactor4,0.5f + (-0.160f));		
		
		UITextInstance nextGiftText1_2 = text3.addTextInstance("Next Request In:", 0f, 0f, 0.9f,-2,GlobalScript.orangeNameColor);
		nextGiftText1_2.parentUIObject = nextGiftBg2;
		nextGiftText1_2.positionFromTop(0.150f);
		
		nextGiftText2 = text3.addTextInstance(string.Empty, 0f, 0f, 0.75f,-2,GlobalScript.creamColor);
		nextGiftText2.parentUIObject = nextGiftBg2;
		nextGiftText2.positionFromTop(0.600f);
	}

	/// <summary>
	/// Counts down by one per tick instead of reading the clock again, so the display follows
	/// coroutine timing. The first text shows after one second, and the value shown is the one from
	/// before the decrement.
	/// </summary>
	IEnumerator sendgifttimer (int totalTimeLeft) 
	{
		yield return new WaitForSeconds(1);
		
		// Example: 3725 seconds gives 1 hour, a remainder of 125, then 2 minutes and 5 seconds.
		var hours = totalTimeLeft / 3600;
		var hourremainder = totalTimeLeft % 3600;
		var minutes = hourremainder / 60;
		var seconds = hourremainder % 60;
		
		nextGiftText1.text = " "+hours+" hrs "+minutes+" min "+seconds+" sec";
		
		// Each tick starts a new coroutine with one second less until it reaches zero. At zero the
		// send side is rebuilt from its stored expiry time, and the countdown panel is hidden.
		totalTimeLeft--;
		if (totalTimeLeft > 0) {
			StartCoroutine(sendgifttimer(totalTimeLeft));
		}
		else{
			buildRequestSide = false;
			CreateSendButton();
			buildRequestSide = true;
			nextGiftBg1.hidden = true;
			nextGiftText1.hidden = true;
			button1.hidden = false;
		}
	}

	/// <summary>
	/// Same countdown as sendgifttimer, for the request panel. At zero the send side is held back
	/// so only button2 is rebuilt.
	/// </summary>
	IEnumerator requestgifttimer (int totalTimeLeft1) 
	{
		yield return new WaitForSeconds(1);

		var hours = totalTimeLeft1 / 3600;
		var hourremainder = totalTimeLeft1 % 3600;
		var minutes = hourremainder / 60;
		var seconds = hourremainder % 60;
		
		nextGiftText2.text = " "+hours+" hrs "+minutes+" min "+seconds+" sec";
		
		totalTimeLeft1--;
		if (totalTimeLeft1 > 0) {
			StartCoroutine(requestgifttimer(totalTimeLeft1));
		}
		else{
			buildSendSide = false;
			CreateSendButton();
			buildSendSide = true;
			nextGiftBg2.hidden = true;
			nextGiftText2.hidden = true;
			button2.hidden = false;
		}
	}

	/// <summary>
	/// Re-enables the previously chosen tile, disables the tapped one, and swaps the glow and
	/// overlay scales from the old index to the new one.
	/// </summary>
	void SelectResource(UIButton sender){
		
		int pos = (int)sender.userData;
		resSelectedButton.disabled = false;
		resSelectedButton = sender;
		resSelectedButton.disabled = true;
		
		// Uses currentResSelected before it changes, so that the old tile's highlight is the one
		// removed.
		outerGlowSelected[currentResSelected].scale = Vector3.zero;
		outerGlow[currentResSelected].scale = Vector3.one;
		
		
		
		currentResSelected = pos;
		
		outerGlowSelected[currentResSelected].scale = Vector3.one;
		outerGlow[currentResSelected].scale = Vector3.zero;

	}

	/// <summary>
	/// Maps the tile's userData to the gift ID and name. Values other than 0, 1 or 2 leave the
	/// previous payload in place.
	/// </summary>
	public void resourcesClickedSend(UIButton button){
		
		int resCount = (int)button.userData;
		
		switch (resCount) {
		case 0:
			
			giftResourceID = 0;
			giftResourceAmount = "2";
			giftResourceName = "Energy";
			break;
		case 1:
			
			giftResourceID = 1;
			giftResourceAmount = "2";
			giftResourceName = "Lightning";
			break;
		case 2:
			giftResourceID = 2;
			giftResourceName = "Elixir";
			giftResourceAmount = "2";
			break;
		}

	}

	/// <summary>
	/// userData 0 is the Send button and 1 is the Request button. Each builds a one-recipient
	/// request for selectedFriend and passes a callback that handles the dialog result. The
	/// analytics events are logged when the dialog opens, whatever the result.
	/// </summary>
	void SendRequestButtonClicked(UIButton sender){

		if(sender.userData.Equals(0))
		{
			FacebookRequestContent content = new FacebookRequestContent();
			content.title = "Send Gift";
			content.message = "Here is your gift of " + giftResourceAmount + " " + giftResourceName;
			string[] to = new string[]{ selectedFriend.facebookID };
			content.to = to.Length > 0 ? to : null;
			
			FacebookManager.instance.showGameRequestDialog(content, GiftSendSuccessfully);
			FacebookManager.instance.LogEvent("FB Send Gift");
			PBFireBaseAnalytics.Instance.LogEvent("FBSendGift");
		}
		else if(sender.userData.Equals(1))
		{
			FacebookRequestContent content = new FacebookRequestContent();
			content.title = "Request Gift";
			content.message = "Please send me free gift of " + giftResourceAmount + " " + giftResourceName;
			string[] to = new string[]{ selectedFriend.facebookID };
			content.to = to.Length > 0 ? to : null;
			
			FacebookManager.instance.showGameRequestDialog(content, GiftRequestSentSuccessfully);
			FacebookManager.instance.LogEvent("FB Request Gift");
			PBFireBaseAnalytics.Instance.LogEvent("FBRequestGift");
		}
	}

	/// <summary>
	/// Dialog callback for sending. Only the exact string "Result_Ok" goes on to the server post;
	/// any other result shows the failure alert.
	/// </summary>
	public void GiftSendSuccessfully(string resulttext) {
		Debug.Log ("gift status: " + resulttext);
		
		if(resulttext == "Result_Ok")
		{
			StartCoroutine(SendRequest());
		}
		else {
			resulttext7 = "Gift sending failed!";
			SceneLoader.Instance.show_alert(resulttext7,commonToolkit,text1);
		}
	}	
	
	/// <summary>
	/// Posts the send record with the player as donor and recId as receiver. Payload values are
	/// read when the coroutine starts, so a tile or friend change while the dialog is open is
	/// included.
	/// </summary>
	IEnumerator SendRequest()
	{
		string deviceid = AppPrefsNew.GetString("UID", string.Empty);
		
		string receiverIDs = FacebookClientData.getInstance().recId;
		string myFacebookID = FacebookClientData.getInstance().myFacebookID;
		string myFacebookname = FacebookClientData.getInstance().myFacebookName;
		
		Debug.Log ("---@---> Sending To: "+receiverIDs +" by: "+myFacebookID+" , "+myFacebookname);
		
		WWWForm fbForm = new WWWForm();
		
		fbForm.AddField("deviceId",	deviceid);
		fbForm.AddField("donor",	myFacebookID);
		fbForm.AddField("recv",		receiverIDs);
		fbForm.AddField("amount",	giftResourceAmount);
		fbForm.AddField("gift",		giftResourceID);
		fbForm.AddField("donorFbName",myFacebookname);
		
		
		WWW sendReq = new WWW(ServerUrls.url_fbSendGiftURL,	fbForm);
		
		
		yield return sendReq;
		
		// After the yield the request has completed. The cooldown starts only when no error was
		// reported.
		if(sendReq.isDone && string.IsNullOrEmpty(sendReq.error)){
			
			// The new expiry is the current seconds from start plus the fixed send cooldown, and
			// CreateSendButton later compares against it.
			FacebookClientData.getInstance().lastSendGiftTime = FacebookClientData.FBSendGiftTime + (int) FacebookClientData.getInstance().GetSecondsFromStart();
			Debug.Log ("saved send tiime on client data"+FacebookClientData.getInstance().lastSendGiftTime);
			
			// Hides the button before send() adds the countdown panel in its place.
			button1.hidden = true;
			buttonText.hidden = true;
			
			send();
			resulttext7 = "Gift sent successfully!";
			SceneLoader.Instance.show_alert(resulttext7,commonToolkit,text1);
		}
		else
		{
			Debug.Log ("-->Still waiting for Data...");
			resulttext7 = "Gift sending failed!";
			SceneLoader.Instance.show_alert(resulttext7,commonToolkit,text1);
		}
		
		sendReq.Dispose();
		sendReq = null;
	}
	
	
	/// <summary>
	/// Dialog callback for requests. It behaves like GiftSendSuccessfully but starts RecRequest.
	/// </summary>
	public void GiftRequestSentSuccessfully(string result) {
		
		if(result == "Result_Ok")
		{
			StartCoroutine(RecRequest());
		}
		else {
			resulttext8 = "Gift request failed!";
			SceneLoader.Instance.show_alert(resulttext8,commonToolkit,text1);
		}
	}
	
	/// <summary>
	/// Posts the request with the roles reversed: the selected friend (recId) is the donor and the
	/// player is the receiver, while donorFbName carries the player's own name. A successful post
	/// stores the request cooldown expiry time.
	/// </summary>
	IEnumerator RecRequest()
	{
		string deviceid = AppPrefsNew.GetString("UID", string.Empty);
		
		string receiverIDs = FacebookClientData.getInstance().recId;
		string myFacebookID = FacebookClientData.getInstance().myFacebookID;
		string friendname = FacebookClientData.getInstance().recName;
		string myFacebookname = FacebookClientData.getInstance().myFacebookName;
		
		Debug.Log ("---@---> Req To: "+friendname +" by "+myFacebookname);
		
		WWWForm fbForm = new WWWForm();
		
		fbForm.AddField("deviceId",			deviceid);
		fbForm.AddField("donor",			receiverIDs);
		fbForm.AddField("donorFbName",		myFacebookname);
		fbForm.AddField("amount",			giftResourceAmount);
		fbForm.AddField("gift",				giftResourceID);
		fbForm.AddField("recv",				myFacebookID);
		fbForm.AddField("type",				"normal");
		
		
		WWW recReq = new WWW(ServerUrls.url_fbRequestGiftURL, fbForm);
		
		
		yield return recReq;
		
		if(recReq.isDone && string.IsNullOrEmpty(recReq.error)){
			FacebookClientData.getInstance().lastRequestGiftTime = FacebookClientData.FBRequestGiftTime + (int) FacebookClientData.getInstance().GetSecondsFromStart();
			Debug.Log ("saved request time on client data"+FacebookClientData.getInstance().lastRequestGiftTime);
			
			
			// Hides the Request button and its label before request() adds the countdown panel in
			// their place.
			button2.hidden = true;
			buttonText1.hidden = true;
			
			request();
			resulttext8 = "Gift request sent successfully!";
			SceneLoader.Instance.show_alert(resulttext8,commonToolkit,text1);
		}
		else
		{
			Debug.Log ("-->Still waiting for Data...");
			resulttext8 = "Gift request failed!";
			SceneLoader.Instance.show_alert(resulttext8,commonToolkit,text1);
		}
		
		// The request object is disposed on both success and failure, after the result has been
		// read.
		recReq.Dispose();
		recReq = null;
	}
	
	void Update()
	{
	}
}
