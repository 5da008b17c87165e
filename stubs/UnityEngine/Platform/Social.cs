// Stand-in of the Unity engine (the host): the social platform namespace, which the game imports and does not call.
namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
	}
}
