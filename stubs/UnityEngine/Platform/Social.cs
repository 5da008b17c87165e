// Stand-in of the Unity engine (the host): the social platform (Game Center); nobody is signed in and nothing is sent.
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }

		void Authenticate(Action<bool> callback);
	}

	sealed class LocalUser : ILocalUser
	{
		public bool authenticated
		{
			get { return false; }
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
	}
}
