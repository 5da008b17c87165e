/*
 * Asks the server for the current game version and shows an update popup when the server's version
 * is newer than the local one. CheckForUpdate starts a coroutine that posts a form to the
 * version-check URL, parses the JSON reply, and shows either a two-button confirm popup or, when
 * "forced" is non-zero, a one-button info popup. isUpdate starts true and is cleared when the
 * reply is unusable, when the version is not newer, or when the optional popup is destroyed. The
 * static instance is set in Start and cleared in OnDestroy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ServerUpdateCheck : MonoBehaviour
{

    public static ServerUpdateCheck instance;

    /// <summary>
    /// This is replaced by GlobalScript.GameVersion before any comparison, so this literal only
    /// holds until a reply with a version arrives.
    /// </summary>
    private string Game_Version="v1.6";
	public bool isUpdate=true;
    void Start()
    {
        instance = this;
    }
    public void CheckForUpdate()
    {
        Debug.Log(">> VERSION CHECK 2<<");

        StartCoroutine(checkForUpdate());
    }

    void OnDestroy()
    {
        instance = null;
    }

    /// <summary>
    /// Strips each "v", splits on dots and compares the parts as integers, with missing parts
    /// counting as 0: "v1.10" against "v1.9" compares 10 with 9 and returns a positive result,
    /// while "v1.6" against "v1.6.0" returns 0.
    /// </summary>
    private static int CompareVersions(string a, string b)
    {
        string[] pa = a.Replace("v", string.Empty).Split('.');
        string[] pb = b.Replace("v", string.Empty).Split('.');
        int count = Mathf.Max(pa.Length, pb.Length);
        for (int i = 0; i < count; i++)
        {
            int x = i < pa.Length ? int.Parse(pa[i]) : 0;
            int y = i < pb.Length ? int.Parse(pb[i]) : 0;
            if (x != y) return x.CompareTo(y);
        }
        return 0;
    }

    private IEnumerator checkForUpdate()
    {
        Debug.Log(">> VERSION CHECK 3<<");

        string statusString = string.Empty;
        int statusCode = -1;

        float timeOut = 2f;
        float timer = 0f;

        yield return null;

        WWWForm deviceidform = new WWWForm();
        deviceidform.AddField(SDF.deviceId, "raw1x0v");
        WWW www1 = new WWW(ServerUrls.url_GameVersionCheck, deviceidform);
        yield return www1;

        Debug.Log(">> VERSION CHECK 4: "+www1.text + " , Done: "+www1.isDone);

        string data = www1.text;
        Debug.Log(">> VERSION CHECK 5: " + data);
        Hashtable json = MiniJsonExtensions.hashtableFromJson(data);

        if (json == null)
        {
        
			isUpdate=false;
			yield break;

        }

        yield return null;

        if (json.Contains("version"))
        {
            Game_Version = GlobalScript.GameVersion;
            Debug.Log(">> VERSION From Server: " + json["version"].ToString());

            if (CompareVersions(json["version"].ToString(), Game_Version) > 0)
            {
                int forcedUpdate = 0;
                if (json.Contains("forced"))
                {
                    // The value is unboxed as a double, so the reply must hold forced as a JSON
                    // number; the fraction is dropped, and any non-zero result takes the forced
                    // branch.
                    forcedUpdate = (int)((double)json["forced"]);
                }

                if (forcedUpdate == 0)
                {
                    // An existing notification is replaced unless it is a network-error one, which
                    // is left up alongside the new popup.
                    if (NotificationScreenScript.instance != null && NotificationScreenScript.instance.notificationType != NotificationScreenTypes.NetworkError)
                    {
                        Destroy(NotificationScreenScript.instance.gameObject);
                    }

                    GameObject notificationObj = Instantiate(Resources.Load("Notification")) as GameObject;
                    // UPDATE opens the store; isUpdate is cleared only from onDestoyAction, when
                    // this popup object is destroyed.
                    notificationObj.GetComponent<NotificationScreenScript>().confirmPopup("LATEST UPDATE", "Please download the latest\nversion from the store.", "UPDATE", "CONTINUE", delegate
                    {
                        Application.OpenURL("http://play.google.com/store/apps/details?id=com.example.game");
                    }).onDestoyAction = delegate
                    {
                        isUpdate=false;
                    };

                    DontDestroyOnLoad(notificationObj);
                }
                else
                {
                    if (NotificationScreenScript.instance != null && NotificationScreenScript.instance.notificationType != NotificationScreenTypes.NetworkError)
                    {
                        Destroy(NotificationScreenScript.instance.gameObject);
                    }

                    GameObject notificationObj = Instantiate(Resources.Load("Notification")) as GameObject;
                    NotificationScreenScript nss = notificationObj.GetComponent<NotificationScreenScript>();

                    // Nothing on this path clears isUpdate, so it stays true while the forced
                    // popup is shown.
                    nss.infoPopup("FORCED UPDATE", "Please download the latest version\nfrom the store to continue playing.", "UPDATE", delegate
                        {
                            nss.isDestroyOnAction = false;
                            Application.OpenURL("http://play.google.com/store/apps/details?id=com.example.game");
                        });

                    DontDestroyOnLoad(notificationObj);
                }
				
            }
			else{
				isUpdate=false;
			}
			
        }
        else{
			isUpdate=false;
		}
		
        www1.Dispose();
        www1 = null;


    }
}
