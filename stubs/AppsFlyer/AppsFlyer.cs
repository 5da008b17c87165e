// Stands in for the AppsFlyer SDK: nothing is sent; the key, app id and start are kept.
public static class AppsFlyer
{
	public static string AppsFlyerKey;
	public static string AppID;
	public static string DevKey;

	public static void setAppsFlyerKey(string key)
	{
		AppsFlyerKey = key;
	}

	public static void setAppID(string appId)
	{
		AppID = appId;
	}

	public static void init(string devKey)
	{
		DevKey = devKey;
	}
}
