/*
 * Keeps one persistent analytics object across scene loads: the first instance starts a Flurry
 * session and survives scene changes, and any later copy destroys itself in Start.
 */
using UnityEngine;
using Prime31;

public class Flurry : MonoBehaviour {
	public static Flurry instance = null;
	private string apiKey = string.Empty;
	void Start () {
		apiKey = "YOUR_FLURRY_API_KEY";
		if (instance != null)
		{
			DestroyImmediate(gameObject);
		}else{
			instance = this;
			DontDestroyOnLoad(gameObject);
			Debug.Log("flurry session...");
			FlurryAnalytics.startSession(apiKey, true);
		}
	}

	void Update () {
	}
}
