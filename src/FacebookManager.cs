/*
 * Each Graph API call parses its raw JSON reply with MiniJSON into dictionaries, and a reply
 * carrying an error stops before any parsing. FacebookClientData's myScore is the shared score:
 * getScore and a successful SetScore write it, and getMe copies it into the player data it
 * returns. fb_friends is replaced by each successful friend fetch and emptied on logout. Login
 * results go through afterLogin and request or share results through requestResult, which turn the
 * SDK's result into a call or a string.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Facebook.Unity;
using Facebook.MiniJSON;

// The game's wrapper over the Facebook SDK: sign-in, the player and friends from the Graph API,
// request dialogs, sharing, scores and app events. A callback given to a sign-in runs only once
// the player is signed in.
public class FacebookManager : MonoBehaviour
{
	/// <summary>
	/// Awake sets it to the most recently woken FacebookManager, so a second one in a scene
	/// replaces the first.
	/// </summary>
	public static FacebookManager instance;

	public List<FacebookMyFriend> fb_friends = new List<FacebookMyFriend>();
	public bool goForAutoPublishRequest;
	/// <summary>
	/// A one-shot gate: SetScore posts only while this is true and clears it before posting, so one
	/// set allows one post even if that post fails.
	/// </summary>
	public bool postScore;

	/// <summary>
	/// CallFBLogin asks for these; publishPermissions below go with CallFBLoginForPublish.
	/// </summary>
	static readonly string[] readPermissions = { "public_profile", "email", "user_friends" };
	static readonly string[] publishPermissions = { "publish_actions" };

	void Awake()
	{
		instance = this;
	}

	public void Init(Action onInit)
	{
		// Already initialized: the callback runs at once, synchronously, without going through
		// FB.Init.
		if (FB.IsInitialized)
		{
			onInit();
			return;
		}
		FB.Init(delegate { onInit(); });
	}

	public bool isSessionValid()
	{
		return FB.IsLoggedIn;
	}

	public void CallFBLogin(Action onLogin)
	{
		FB.LogInWithReadPermissions(readPermissions, delegate(ILoginResult result) { afterLogin(result, onLogin); });
	}

	public void CallFBLoginForPublish(Action onLogin)
	{
		FB.LogInWithPublishPermissions(publishPermissions, delegate(ILoginResult result) { afterLogin(result, onLogin); });
	}

	public void CallFBLoginForPublishAutomatic()
	{
		goForAutoPublishRequest = false;
		// With a null callback afterLogin calls nothing, so this only obtains the publish
		// permission.
		CallFBLoginForPublish(null);
	}

	void afterLogin(ILoginResult result, Action onLogin)
	{
		// An error, a cancel or a null callback leaves onLogin uncalled, and nothing reports
		// which.
		if (string.IsNullOrEmpty(result.Error) && !result.Cancelled && FB.IsLoggedIn && onLogin != null)
		{
			onLogin();
		}
	}

	public void logout()
	{
		FB.LogOut();
		// The cached list is emptied so the previous account's friends are not left behind.
		fb_friends.Clear();
	}

	public void getMe(Action<FacebookMeData> onMe)
	{
		FB.API("/me?fields=id,name,email", HttpMethod.GET, delegate(IGraphResult result)
		{
			if (!string.IsNullOrEmpty(result.Error))
			{
				// On error onMe is never called; the only trace is this log line.
				Debug.Log("getMe: " + result.Error);
				return;
			}
			Dictionary<string, object> me = (Dictionary<string, object>)Json.Deserialize(result.RawResult);
			FacebookMeData data = new FacebookMeData();
			data.id = field(me, "id");
			data.name = field(me, "name");
			// The request asks for no username field, so username repeats the name.
			data.username = data.name;
			data.email = field(me, "email");
			// Whatever getScore or SetScore last stored, which may still be the starting value if
			// neither has finished.
			data.score = FacebookClientData.getInstance().myScore;
			onMe(data);
		});
	}

	public void getFriends(Action<string, List<FacebookMyFriend>> onFriends)
	{
		FB.API("/me/friends?fields=id,name", HttpMethod.GET, delegate(IGraphResult result)
		{
			if (!string.IsNullOrEmpty(result.Error))
			{
				// An error comes back as the first argument with a null list; success passes null
				// and the new list.
				onFriends(result.Error, null);
				return;
			}
			Dictionary<string, object> answer = (Dictionary<string, object>)Json.Deserialize(result.RawResult);
			// A fresh list rather than Clear, so a list handed to an earlier callback keeps its
			// contents.
			fb_friends = new List<FacebookMyFriend>();
			foreach (object entry in (List<object>)answer["data"])
			{
				Dictionary<string, object> friend = (Dictionary<string, object>)entry;
				FacebookMyFriend myFriend = new FacebookMyFriend();
				myFriend.id = field(friend, "id");
				myFriend.name = field(friend, "name");
				fb_friends.Add(myFriend);
			}
			onFriends(null, fb_friends);
		});
	}

	public void getScore()
	{
		FB.API("/me/scores", HttpMethod.GET, delegate(IGraphResult result)
		{
			if (!string.IsNullOrEmpty(result.Error))
			{
				return;
			}
			Dictionary<string, object> answer = (Dictionary<string, object>)Json.Deserialize(result.RawResult);
			List<object> scores = (List<object>)answer["data"];
			// Only the first entry's score is taken; with no entries myScore keeps its old value.
			if (scores.Count > 0)
			{
				// MiniJSON yields whole numbers as long, so Convert.ToInt32 is used rather than a
				// direct cast.
				FacebookClientData.getInstance().myScore = Convert.ToInt32(((Dictionary<string, object>)scores[0])["score"]);
			}
		});
	}

	public void SetScore(int score)
	{
		// When not signed in this returns early and postScore stays true, so a later call can
		// still post.
		if (!postScore || !FB.IsLoggedIn)
		{
			return;
		}
		postScore = false;
		Dictionary<string, string> form = new Dictionary<string, string>();
		form["score"] = score.ToString();
		FB.API("/me/scores", HttpMethod.POST, delegate(IGraphResult result)
		{
			if (string.IsNullOrEmpty(result.Error))
			{
				// myScore follows the server only after a successful post; a failed post leaves it
				// unchanged with postScore already spent.
				FacebookClientData.getInstance().myScore = score;
			}
		}, form);
	}

	public void showGameRequestDialog(FacebookRequestContent content, Action<string> onResult)
	{
		FB.AppRequest(content.message, content.to, content.filters, content.excludeIds, content.maxRecipients, content.data, content.title, delegate(IAppRequestResult result)
		{
			onResult(requestResult(result));
		});
	}

	public void shareToFB(FacebookRequestContent content)
	{
		// The link and image come from ServerUrls; of content only the title and message are used.
		FB.ShareLink(new Uri(ServerUrls.url_likeUsOnFB), content.title, content.message, new Uri(ServerUrls.url_fbGameIcon), delegate(IShareResult result)
		{
			Debug.Log("share: " + requestResult(result));
		});
	}

	static string requestResult(IResult result)
	{
		// Error wins over Cancelled: a result with both reports the error text.
		if (!string.IsNullOrEmpty(result.Error))
		{
			return result.Error;
		}
		return result.Cancelled ? "Result_Cancelled" : "Result_Ok";
	}

	public void LogEvent(string eventName, float? valueToSum = null, Dictionary<string, object> parameters = null)
	{
		FB.LogAppEvent(eventName, valueToSum, parameters);
	}

	public void LogPurchaseEvent(float price, string currency, Dictionary<string, object> parameters)
	{
		// The caller's dictionary gets a currency entry, replacing any already there.
		parameters["currency"] = currency;
		FB.LogAppEvent("fb_mobile_purchase", price, parameters);
	}

	static string field(Dictionary<string, object> data, string key)
	{
		object value;
		// A missing key gives an empty string rather than null, e.g. a reply without email gives
		// email == "".
		return data.TryGetValue(key, out value) ? value.ToString() : string.Empty;
	}
}
