using UnityEngine;
using System.Collections;

// Keeps the player's game data on the game server (ServerUrls): fetches it, with the episodes and
// missions, at the start (and on a restart), saves it when GlobalScript saves or the game pauses,
// and sends the profile. What the server sends back is applied by ServerDataParser.
public class ServerDataManage : MonoBehaviour
{
	public static ServerDataManage instance;

	int medalsSent = -1;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		GetUserDataForGameCenter();
	}

	void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}

	WWWForm deviceForm()
	{
		WWWForm form = new WWWForm();
		form.AddField("device_id", AppPrefsNew.GetString("UID", string.Empty));
		return form;
	}

	public void GetUserDataForGameCenter()
	{
		StartCoroutine(getUserData());
	}

	// The timers need the seconds since the last save before the saved data is applied; both
	// flags of GlobalScript are set only once the data has come.
	IEnumerator getUserData()
	{
		WWW since = new WWW(ServerUrls.url_TimeSinceUpdate, deviceForm());
		yield return since;
		if (!string.IsNullOrEmpty(since.error))
		{
			yield break;
		}
		GlobalScript.lastSaveCallTimeInSec = int.Parse(since.text);

		WWW data = new WWW(ServerUrls.url_UserGameData, deviceForm());
		yield return data;
		if (!string.IsNullOrEmpty(data.error))
		{
			yield break;
		}
		ServerDataParser.SetDeviceData(data.text);

		WWW profile = new WWW(ServerUrls.url_GetRequestProfile, deviceForm());
		yield return profile;
		if (string.IsNullOrEmpty(profile.error))
		{
			ServerDataParser.SaveProfileData(profile.text);
		}

		WWW episodes = new WWW(ServerUrls.url_EpisodeDetails, deviceForm());
		yield return episodes;
		if (string.IsNullOrEmpty(episodes.error))
		{
			ServerDataParser.setEpisodes(episodes.text);
		}

		WWW missions = new WWW(ServerUrls.url_GetMissionStatus, deviceForm());
		yield return missions;
		if (string.IsNullOrEmpty(missions.error))
		{
			ServerDataParser.setMissions(missions.text);
		}
		GlobalScript._serverDataFetched = true;
	}

	public void SaveDataOnServer(bool getCallbackToo)
	{
		StartCoroutine(saveData(ServerDataParser.GetDeviceData(), getCallbackToo));
	}

	IEnumerator saveData(string json, bool getCallbackToo)
	{
		WWWForm form = deviceForm();
		form.AddField("json", json);
		WWW www = new WWW(ServerUrls.url_UserGameData, form);
		yield return www;
		if (!string.IsNullOrEmpty(www.error))
		{
			ServerDataParser.OnSaveError();
		}
		else if (getCallbackToo)
		{
			ServerDataParser.SetDeviceData(www.text);
		}
	}

	public void SaveProfileData()
	{
		if (UpperHeader.instance == null)
		{
			return;
		}
		int change = medalsSent < 0 ? 0 : GlobalScript.totalMedals - medalsSent;
		medalsSent = GlobalScript.totalMedals;
		StartCoroutine(UpperHeader.instance.sendProfileDataToServer(UpperHeader.instance.getProfileDataJson(), change));
	}

	public void saveDataOnServerOnPause()
	{
		GlobalScript.savedata(false);
	}

	// What the tutorial kept in the prefs only goes to the server once the tutorial is over.
	public void SetDataToServerAfterTut()
	{
		ServerDataParser.SetDataForTutorial();
		SaveDataOnServer(true);
		SaveProfileData();
		ServerDataParser.ClearSetDataForTutorial();
	}
}
