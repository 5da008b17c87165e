/*
 * At Awake this fills three process-wide values in a fixed order: a persistent device ID, a
 * country code and a version string. The ID is built from the Unity device identifier plus five
 * GUID characters. It is stored under "UID" in AppPrefsNew, and later launches reuse the stored
 * value, so the random suffix only matters the first time. The country code comes from an Android
 * Java plugin object reached through the current Unity activity and is saved under "CountryCode".
 * The version joins Application.version with a bundle code from a RuntimePlayerSettings component
 * on the same GameObject.
 */
using UnityEngine;
using System;

using System.Text;

public  class DeviceUUID : MonoBehaviour
{
	public static string deviceID = "";

    AndroidJavaObject testobj;
    AndroidJavaObject playerActivityContext = null;

	public static string country = "IN";
	
	
	void Awake()
	{
		createNewDeviceID();
		getCountryCode();
		getAppVersionInGame();
	}
	
	public void createNewDeviceID()
	{
		// This local hides the static deviceID; the static is only assigned inside deviceUUID.
		string deviceID = null;
		
		deviceID = SystemInfo.deviceUniqueIdentifier + Guid.NewGuid().ToString().Substring(0, 5);
		
		Debug.Log(">>> device id is "+deviceID);
		
		if(deviceID != null)
		{
			deviceUUID(deviceID);
		}
	}
	
	private void deviceUUID(string id)
	{
		Debug.Log(">>>>>> UUID ID_1: "+AppPrefsNew.GetString("UID"));
		// The first value ever stored under "UID" wins, and the freshly built id is ignored on
		// every later run.
		if(string.IsNullOrEmpty(AppPrefsNew.GetString("UID")))
		{
			Debug.Log(">>>>> UUID ID_2");
			AppPrefsNew.SetString("UID", id);
			deviceID = id;
		}
		else
		{
			deviceID = AppPrefsNew.GetString("UID");
		}
		Debug.Log(">>>>>> Device id generated: "+deviceID);
	}

	public void getCountryCode()
	{
		Debug.Log("call to get country code..");
		string countryName = null;
		countryName = "IN";
		
		// The plugin object is created and given the activity context only on the first call, then
		// reused.
		if(testobj == null)
		{
			using(AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				playerActivityContext = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			}
			
			AndroidJavaClass testClass = new AndroidJavaClass("com.evnoren.loader1.StartService");
			if(testClass!= null)
			{
				testobj = testClass.CallStatic<AndroidJavaObject>("instance");
				testobj.Call("setContext", playerActivityContext);
			}
		}
		
		string countryNameIn = testobj.Call<string>("GetCountryCode");
		Debug.Log(">>>>> 11111111 country code in android..... = "+countryNameIn);
		
		string codeIn = countryNameIn.ToUpper();
		Debug.Log(">>>>> 22222222 country code in android..... = "+codeIn);
		
		// An empty plugin result keeps the "IN" default; otherwise the upper-cased code replaces
		// it, for example "us" becomes "US".
		if(!codeIn.Equals(string.Empty))
		{
			countryName = codeIn;
		}
		
		Debug.Log(">>>>> country code in android..... = "+countryName);
		
		if(countryName != null)
		{
			setCountry(countryName);
		}
	}
	
	
	public void getAppVersionInGame()
	{
		string version = null;
		// For example, version "1.5" with bundle code 20 gives "1.5.20", which setVersion stores
		// as "v1.5.20".
		version = Application.version+"."+gameObject.GetComponent<RuntimePlayerSettings>().bundleVersionCode;

		if(version != null)
		{
			setVersion(version);
		}
	}
	
	
	private void setVersion(string version)
	{
		GlobalScript.GameVersion = "v"+version;
	}
	
	private void setCountry(string countryName)
	{
		country = countryName;
		AppPrefsNew.SetString("CountryCode", country);
		Debug.Log("country is"+country);
	}
}
