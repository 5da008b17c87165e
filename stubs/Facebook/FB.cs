// Stands in for the Facebook SDK (Facebook.Unity). Facebook is not reached: the player is not logged
// in unless a test calls FB.TestLogIn or, at the game's log-in, the setting FACEBOOK_USER ("<id> <name>")
// names the user who signs in (the graph answers "/me" with them). Without a log-in every call answers
// with an error; logged in, a request or a share succeeds. What the game logs as app events is recorded
// in FB.LoggedEvents.
using System;
using System.Collections.Generic;

namespace Facebook.Unity
{
	/// <summary>
	/// Each call that takes a callback answers it before returning; a log-in sets
	/// AccessToken.CurrentAccessToken, which IsLoggedIn and the request calls read.
	/// </summary>
	public delegate void InitDelegate();

	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public enum HttpMethod
	{
		GET,
		POST,
		DELETE
	}

	public interface IResult
	{
		string Error { get; }
		bool Cancelled { get; }
		string RawResult { get; }
	}

	public interface ILoginResult : IResult
	{
		AccessToken AccessToken { get; }
	}

	public interface IGraphResult : IResult
	{
	}

	public interface IAppRequestResult : IResult
	{
	}

	public interface IShareResult : IResult
	{
	}

	public class AccessToken
	{
		public static AccessToken CurrentAccessToken { get; internal set; }

		public string UserId { get; internal set; }
	}

	class Result : ILoginResult, IGraphResult, IAppRequestResult, IShareResult
	{
		public string Error { get; set; }
		public bool Cancelled { get; set; }
		public string RawResult { get; set; }
		public AccessToken AccessToken { get; set; }
	}

	public static class FB
	{
		// The graph answers (raw JSON by query) that a test's logged-in player gets.
		static Dictionary<string, string> graph = new Dictionary<string, string>();

		public static readonly List<KeyValuePair<string, Dictionary<string, object>>> LoggedEvents = new List<KeyValuePair<string, Dictionary<string, object>>>();

		public static bool IsInitialized { get; private set; }

		public static bool IsLoggedIn
		{
			get { return AccessToken.CurrentAccessToken != null; }
		}

		public static void TestLogIn(string userId, Dictionary<string, string> graphAnswers)
		{
			AccessToken.CurrentAccessToken = new AccessToken { UserId = userId };
			graph = graphAnswers;
		}

		public static void Init(InitDelegate onInitComplete)
		{
			IsInitialized = true;
			if (onInitComplete != null)
			{
				onInitComplete();
			}
		}

		public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			LogIn(callback);
		}

		public static void LogInWithPublishPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			LogIn(callback);
		}

		public static void LogOut()
		{
			AccessToken.CurrentAccessToken = null;
		}

		/// <summary>
		/// The method and formData are ignored here, and the answer comes only from the test's
		/// graph table by the exact query string, whereas the SDK sends the request to the Graph
		/// API.
		/// </summary>
		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, IDictionary<string, string> formData = null)
		{
			string raw;
			if (!IsLoggedIn)
			{
				Answer(callback, new Result { Error = "not logged in" });
			}
			else if (graph.TryGetValue(query, out raw))
			{
				Answer(callback, new Result { RawResult = raw });
			}
			else
			{
				Answer(callback, new Result { Error = "no answer for " + query });
			}
		}

		public static void AppRequest(string message, IEnumerable<string> to = null, IEnumerable<object> filters = null, IEnumerable<string> excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate<IAppRequestResult> callback = null)
		{
			Answer(callback, IsLoggedIn ? new Result { RawResult = "{}" } : new Result { Error = "not logged in" });
		}

		public static void ShareLink(Uri contentURL = null, string contentTitle = "", string contentDescription = "", Uri photoURL = null, FacebookDelegate<IShareResult> callback = null)
		{
			Answer(callback, IsLoggedIn ? new Result { RawResult = "{}" } : new Result { Error = "not logged in" });
		}

		/// <summary>
		/// valueToSum is dropped here, whereas the SDK logs it with the event.
		/// </summary>
		public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
		{
			LoggedEvents.Add(new KeyValuePair<string, Dictionary<string, object>>(logEvent, parameters));
		}

		static void LogIn(FacebookDelegate<ILoginResult> callback)
		{
			string user = Environment.GetEnvironmentVariable("FACEBOOK_USER");
			if (!IsLoggedIn && !string.IsNullOrEmpty(user))
			{
				string[] idName = user.Split(new[] { ' ' }, 2);
				string me = System.Text.Json.JsonSerializer.Serialize(new Dictionary<string, string> { { "id", idName[0] }, { "name", idName.Length > 1 ? idName[1] : string.Empty } });
				TestLogIn(idName[0], new Dictionary<string, string> { { "/me?fields=id,name,email", me } });
			}
			Answer(callback, IsLoggedIn ? new Result { AccessToken = AccessToken.CurrentAccessToken } : new Result { Cancelled = true });
		}

		static void Answer<T>(FacebookDelegate<T> callback, T result) where T : IResult
		{
			if (callback != null)
			{
				callback(result);
			}
		}
	}
}
