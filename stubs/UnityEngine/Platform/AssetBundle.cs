// Stand-in of the Unity engine (the host): asset bundles and the download cache; no bundle is ever downloaded.
namespace UnityEngine
{
	public class AssetBundle : Object
	{
		public AssetBundle()
		{
		}

		public Object mainAsset
		{
			get { return null; }
		}

		public bool Contains(string name)
		{
			return false;
		}

		public Object LoadAsset(string name)
		{
			return null;
		}

		public Object Load(string name)
		{
			return null;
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

		public static bool enabled { get; set; } = true;

		public static bool IsVersionCached(string url, int version)
		{
			return false;
		}

		public static bool CleanCache()
		{
			return true;
		}
	}
}
