/*
 * Keeps the player's Facebook profile, gift cooldowns and received gifts in one lazily created
 * shared instance. CheckForFacebookSession initialises FacebookManager, and if the session is
 * valid it fetches the profile into SetMyFacebookPofile. That method updates the menus and posts
 * the device and Facebook ids to the server. The server reply comes back through OnResponse, which
 * uses ParseFacebookData to refresh the cooldowns and gift list and map the status to a code.
 * After a login started by FacebookShareAchievement, that code decides whether to continue to
 * ShareAfterLogIn or log out.
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using Facebook.MiniJSON;

public class FacebookClientData
{
	/// <summary>
	/// Zero point of the local clock used by GetSecondsFromStart; every cooldown and gift expiry
	/// below is stored as seconds on this clock.
	/// </summary>
	private DateTime initialGameStartTime;
	/// <summary>
	/// Cooldown lengths in seconds: 7200 is two hours and 86400 is one day.
	/// </summary>
	public static int FBSendGiftTime = 7200;
	public static int FBRequestGiftTime = 7200;
	public static int FBReceiveGiftTime = 86400;
	public List<FBGift> fbGifts = new List<FBGift>();
	public int rewardAmount = 10;
	private static FacebookClientData Instance;
	public string recName;
	public string recId;
	public System.Action onShareAction;
	/// <summary>
	/// Set by ParseFacebookData to now + FBSendGiftTime - lastGift; with now 100 and lastGift 1200
	/// it becomes 100 + 7200 - 1200 = 6100.
	/// </summary>
	public int lastSendGiftTime;
	public int lastRequestGiftTime;
	public string myFacebookID;
	public string myFacebookName;
	public string myFacebookEmail;
	public string myScores;
	public int myScore;
	public string appName = "ARROW FORCE";
	private string shareTitle = String.Empty;
	private string shareMessage = String.Empty;
	/// <summary>
	/// Set only when a share had to trigger a login; OnResponse acts on the server status only
	/// while this is true.
	/// </summary>
	private bool manualLogin = false;
	
	public FacebookClientData ()
	{
		initialGameStartTime = DateTime.UtcNow;
	}
	
	/// <summary>
	/// Created on first call; after delete() the next call builds a fresh instance, which also
	/// restarts the clock.
	/// </summary>
	public static FacebookClientData getInstance ()
	{
		if (Instance == null) {
			Instance = new FacebookClientData ();
		}
		return Instance;
	}

	public static void delete ()
	{
		Instance = null;
	}

	~FacebookClientData ()
	{
		// Clears the static field only if it still refers to this object, so a newer instance is
		// kept.
		if (Instance == this) {
			Instance = null;
		}
	}
	
	public float GetSecondsFromStart ()
	{
		// Truncated to whole seconds before being returned as a float; callers cast it back to
		// int.
		return (int)(DateTime.UtcNow.Subtract (initialGameStartTime).TotalSeconds);
	}

	public void CheckForFacebookSession ()
	{
		Debug.Log("IN CheckForFacebookSession>>>>");
		FacebookManager.instance.Init (GetMyFacebookProfile);
	}

	private void GetMyFacebookProfile ()
	{
		Debug.Log("IN GetMyFacebookProfile>>>>");
			if (FacebookManager.instance.isSessionValid ()) {
				FacebookManager.instance.getMe (SetMyFacebookPofile);
			}
	}

	public void SetMyFacebookPofile (FacebookMeData user)
	{
		Debug.Log("IN SetMyFacebookPofile>>>>");
		// The device id is read from preferences under "UID" and falls back to an empty string.
		string uid = AppPrefsNew.GetString ("UID", string.Empty);
		
		myFacebookID = user.id;		
		myFacebookEmail = user.email;
		myFacebookName = user.name;
		myScore = user.score;
		myScores = myScore.ToString();
		WWWForm form = new WWWForm ();
		form.AddField ("deviceId", uid);
		form.AddField ("fbId", myFacebookID);
		form.AddField ("fbEmail", myFacebookEmail);
		form.AddField("score",myScores);

		Debug.Log ("Sending for FB: " + uid + " " + myFacebookID + " " + myFacebookEmail);
		Debug.Log ("-->Going to scene loader");
		
		//update select play screen
		BIOMenu.instance._userLoggedIn = true;
		BIOMenu.instance.connecttext.text = "Exchange Gifts";
		BIOMenu.instance.cashicon.hidden = true;
		BIOMenu.instance.freecashtext.text = string.Empty;
		BIOMenu.instance.fb_icon.positionFromBottomRight(0.15f, 0.45f);

		//update selectbio screen
		GlobalScript.instance.myFbPic();

		SceneLoader.Instance.facebook (form, ServerUrls.url_fbLoginCheckURL, OnResponse);
	}
 
	private int ParseFacebookData (string data)
	{	
		Debug.Log ("--> In ParseFacebookData function" + data);
		var jsonObj = Json.Deserialize (data) as Dictionary<string, object>;
		// The reply must hold a top-level "data" object; without one, this lookup throws.
		var dataObj = (Dictionary<string, object>)jsonObj ["data"];
		
		if (dataObj.ContainsKey ("lastGift")) {
			Debug.Log ("--> In lastGift condition");
			int lg = int.Parse (dataObj ["lastGift"].ToString ());
			// A value of 0 or below leaves the previous cooldown untouched.
			if (lg > 0) {
				getInstance ().lastSendGiftTime = (int)GetSecondsFromStart () + FacebookClientData.FBSendGiftTime - lg;
			}
			Debug.Log ("TIME LEFT FOR NEXT SENDING" + getInstance ().lastSendGiftTime);
		}
		if (dataObj.ContainsKey ("lastreq")) {
			Debug.Log ("--> In lastreq condition");
			int rg = int.Parse (dataObj ["lastreq"].ToString ());
			if (rg > 0) {
				getInstance ().lastRequestGiftTime = (int)GetSecondsFromStart () + FacebookClientData.FBRequestGiftTime - rg;
			}
			Debug.Log ("TIME LEFT FOR NEXT REQUEST" + getInstance ().lastRequestGiftTime);
		}		
		// Cleared before refilling, so a reply without "arr" leaves no gifts.
		getInstance ().fbGifts.Clear ();
		if (dataObj.ContainsKey ("arr")) {
			Debug.Log ("--> In arr condition");
			
			List<object> gifts = (List<object>)dataObj ["arr"];
			for (int i = 0; i < gifts.Count; i++) {
				var g = (Dictionary<string, object>)gifts [i];
				
				FBGift gift = new FBGift ();
				// The string "0" maps straight to 0; any other value goes through int.Parse.
				gift.amount = g ["amount"].ToString ().CompareTo ("0") == 0 ? 0 : int.Parse (g ["amount"].ToString ());
				gift.timestamp = g ["sentTime"].ToString ().CompareTo ("0") == 0 ? 0 : int.Parse (g ["sentTime"].ToString ());
				gift.type = g ["gift"].ToString ();
				gift.senderId = g ["donor"].ToString ();
				gift.serialNo = g ["sno"].ToString ();
				gift.senderName = g ["donorFbName"].ToString ();
				gift.giftType = g ["type"].ToString ();
				Debug.Log ("@@@@@@------>friends id" + gift.senderId);
				// Only gifts with sentTime from 1 to 86399 are kept, and each timestamp is
				// rewritten to an expiry on the local clock. For example, now 50 and sentTime 3600
				// give 50 + 86400 - 3600 = 82850.
				if (gift.timestamp > 0 && gift.timestamp < FacebookClientData.FBReceiveGiftTime) {
					
					gift.timestamp = (int)GetSecondsFromStart () + FacebookClientData.FBReceiveGiftTime - gift.timestamp;
					getInstance ().fbGifts.Add (gift);
				}
			}
		}

		// Maps "new" to 0, "ok" to 1, "user_wid_another_fb" to 2 and "fb_already_inuse" to 3; a
		// missing or unknown status gives -1.
		if (dataObj.ContainsKey ("status")) {
			Debug.Log ("--> In status condition");
			string status = dataObj ["status"].ToString ();
			if (status.CompareTo ("new") == 0) {
				return 0;
			} else if (status.CompareTo ("ok") == 0) {
				return 1;
			} else if (status.CompareTo ("user_wid_another_fb") == 0) {
				return 2;
			} else if (status.CompareTo ("fb_already_inuse") == 0) {
				return 3;
			}
		}
		return -1;
	}
	
	private void OnResponse (string data)
	{
		Debug.Log ("-->in OnResponse function" + data);
		int res = ParseFacebookData (data.ToString ());
		// Status 1 continues to ShareAfterLogIn, while statuses 2 and 3 end the Facebook session.
		if (manualLogin) {
			switch (res) {
			case -1:
				break;
			case 0:
				Debug.Log ("YOU R NEW");
				break;
			case 1:
				ShareAfterLogIn ();
				break;
			case 2:
				FacebookManager.instance.logout ();
				break;
			case 3:
				FacebookManager.instance.logout ();
				break;
			}
		}	 
	}
		
	public void FacebookShareAchievement(string title, string message, Action shareAction = null)
	{
		// Stored first so the title, message and callback are still available when the share
		// resumes after a login.
		onShareAction = shareAction;
		shareTitle = title;
		shareMessage = message;
			if (FacebookManager.instance.isSessionValid ())
			{
				ShareAfterLogIn ();
			}
			else
			{
				manualLogin = true;
				FacebookManager.instance.CallFBLogin (loginSuccessfullyuDone);
			}
	}

	private void ShareAfterLogIn ()
	{
		FinalShareOnWall();
	}

	private void FinalShareOnWall()
	{
	}

	/// <summary>
	/// Ignores the error and result arguments and only invokes onShareAction when one is set.
	/// </summary>
	private void OnShareSuccess (string error, object obj)
	{
		if (onShareAction != null) {
			onShareAction ();
		} 
	}
	public void loginSuccessfullyuDone ()
	{		
		// Fetches the profile after login, which leads back to SetMyFacebookPofile and the server
		// check.
		FacebookManager.instance.getMe (SetMyFacebookPofile);		
	}
	public void PostImageOnWall (byte[] image, string message, Action<string, object> APICallback)
	{
		
	}
}

/// <summary>
/// Holds recipients, filters, excluded ids and text for a request; maxRecipients stays null unless
/// set.
/// </summary>
public class FacebookRequestContent
{
	public IEnumerable <string> to;
	public IEnumerable <object> filters;
	public IEnumerable <string> excludeIds;

	public string message = string.Empty;
	public string data = string.Empty;
	public string title = string.Empty;
	public int? maxRecipients;

	public FacebookRequestContent ()
	{
		
	}
}
