// Stand-in of the Unity engine (the host): asset bundles and the download cache; no bundle is ever downloaded.
namespace UnityEngine
{
	public class AssetBundle : Object
	{
		public AssetBundle()
		{
		}

		public void Unload(bool unloadAllLoadedObjects)
		{
		}
	}

	public static class Caching
	{
		public static bool ready
		{
			get { return true; }
		}

		public static bool IsVersionCached(string url, int version)
		{
			return false;
		}
	}
}
