// Stand-in of the Unity engine (the host): the social platform (Game Center); nobody is signed in and nothing is sent.
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }

		string userName { get; }

		string id { get; }

		void Authenticate(Action<bool> callback);
	}

	public class LocalUser : ILocalUser
	{
		public bool authenticated
		{
			get { return false; }
		}

		public string userName
		{
			get { return ""; }
		}

		public string id
		{
			get { return "0"; }
		}

		public void Authenticate(Action<bool> callback)
		{
			if (callback != null)
			{
				callback(false);
			}
		}
	}
}

namespace UnityEngine
{
	public static class Social
	{
		static readonly UnityEngine.SocialPlatforms.ILocalUser user = new UnityEngine.SocialPlatforms.LocalUser();

		public static UnityEngine.SocialPlatforms.ILocalUser localUser
		{
			get { return Social.user; }
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (callback != null)
			{
				callback(false);
			}
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (callback != null)
			{
				callback(false);
			}
		}

		public static void ShowLeaderboardUI()
		{
		}

		public static void ShowAchievementsUI()
		{
		}
	}
}
