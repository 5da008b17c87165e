// Stands in for Prime31's Flurry and Play Game Services plugins: nothing is sent; Flurry keeps its
// session key and the player is never signed in to Play Games.
using System;

namespace Prime31
{
	public static class FlurryAnalytics
	{
		public static string sessionApiKey;

		public static void startSession(string apiKey, bool enableCrashReporting)
		{
			sessionApiKey = apiKey;
		}
	}

	public static class PlayGameServices
	{
		public static bool isSignedIn()
		{
			return false;
		}
	}

	public static class GPGManager
	{
		public static event Action<string> authenticationSucceededEvent;
	}
}
