/*
 * Static pass-throughs to Unity's PlayerPrefs store. Bools are kept as ints, 1 for true and 0 for
 * false, so they share keys with SetInt and GetInt. Save and Flush both write the store to disk.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class AppPrefsNew
{
	public static int GetInt(string key, int defaultValue = 0)
	{
		return PlayerPrefs.GetInt(key, defaultValue);
	}

	public static void SetInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
	}

	public static float GetFloat(string key, float defaultValue = 0f)
	{
		return PlayerPrefs.GetFloat(key, defaultValue);
	}

	public static void SetFloat(string key, float value)
	{
		PlayerPrefs.SetFloat(key, value);
	}

	public static string GetString(string key, string defaultValue = "")
	{
		return PlayerPrefs.GetString(key, defaultValue);
	}

	public static void SetString(string key, string value)
	{
		PlayerPrefs.SetString(key, value);
	}

	public static bool GetBool(string key, bool defaultValue = false)
	{
		// Any nonzero int reads as true, so a key set by SetInt(key, 5) gives true.
		return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
	}

	public static void SetBool(string key, bool value)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}

	public static void DeleteKey(string key)
	{
		PlayerPrefs.DeleteKey(key);
	}

	public static void Save()
	{
		PlayerPrefs.Save();
	}

	public static void Flush()
	{
		PlayerPrefs.Save();
	}

	public static string GetAllData()
	{
		StringBuilder data = new StringBuilder();
		// Each entry becomes key=value; in the order PlayerPrefs.All yields them, e.g. a=1;b=x;.
		foreach (KeyValuePair<string, object> pair in PlayerPrefs.All())
		{
			data.Append(pair.Key).Append('=').Append(pair.Value).Append(';');
		}
		return data.ToString();
	}
}
