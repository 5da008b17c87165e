/*
 * Keeps a shared video link and error mode; the getLink coroutine downloads text and stores it in
 * videoLink on success.
 */
using UnityEngine;
using System.Collections;

public class GetVideoLink : MonoBehaviour {

    public enum ErrorMode { NoInternet, NoServer, };

    public static ErrorMode error;
    public static string videoLink = "https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID/videos";

    void Start () {
		
	}

    IEnumerator getLink() {
        string url = "";
        WWW www = new WWW(url);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            videoLink = www.text;
        }
        else if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            // A failure while the device still has network access counts as a server error;
            // otherwise error keeps its old value.
            error = ErrorMode.NoServer;
        }    
    }


}
