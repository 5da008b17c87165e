/*
 * Keeps one ad manager alive across scenes that loads and shows a Google Mobile Ads interstitial
 * and rewarded video. Initialize must be called first: every other public method and handler
 * returns early until it sets isInitialized. When an interstitial closes, the manager waits two
 * seconds, unmutes sound if the ad was shown with music on, asks the active menu to offer a reward
 * video, and loads a new interstitial. A rewarded video's reward waits until no popup is open,
 * then shows a reward popup chosen by GlobalScript's reward type.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;
using System;

public class EvnoRenAds : MonoBehaviour {
	/// <summary>
	/// Set by the first copy whose Start runs; any later copy destroys its own GameObject, so other
	/// scripts reach the manager only through this field.
	/// </summary>
	public static EvnoRenAds Instance = null;
	InterstitialAd interstitial;
	private RewardBasedVideoAd rewardBasedVideo;
	private bool isInitialized;
	/// <summary>
	/// Static so handlers are added only once to the shared RewardBasedVideoAd.Instance, even if
	/// Initialize runs again; without this flag each call would add another set and every event
	/// would fire its handler more than once.
	/// </summary>
	public static bool rewardBasedEventHandlersSet;
	/// <summary>
	/// Set when an ad is shown while SettingsLanlerio.isMusic is on; the close paths clear it and
	/// unmute the ads source of the LoadingSound on "SoundAnima".
	/// </summary>
	public bool checkBackGroundMusic;
	void Start()
	{
        Debug.Log("call start herer.....");
		if (Instance != null)
		{
			UnityEngine.Object.Destroy(gameObject);
			if (interstitial != null)
			{
				interstitial.Destroy();
				interstitial = null;
			}
		}
		else
		{
			Instance = this;
			UnityEngine.Object.DontDestroyOnLoad(gameObject);
		}
	}

    public void Initialize()
    {
        UnityEngine.Debug.Log("ADS initialized.....");

        // Must be set before the two requests, since both Request methods return at once while it
        // is false.
        isInitialized = true;
        RequestInterstitial();
        RequestRewardBasedVideo();
        if (!rewardBasedEventHandlersSet)
        {
            rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
            rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
            rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
            rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
            rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
            rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
            rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;
            rewardBasedEventHandlersSet = true;
        }
    }

	private void RequestInterstitial()
	{
        if (!isInitialized)
        {
            return;
        }
		string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

		// Handlers are removed from the old ad before it is destroyed, so a replaced ad cannot
		// call back into this object.
		if (interstitial != null)
		{
			interstitial.OnAdClosed -= HandleInterstitialAdClosed;
			interstitial.OnAdFailedToLoad -= HandleInterstitialAdFailedToLoad;
			interstitial.OnAdOpening -= HandleInterstitialAdOpening;
			interstitial.Destroy();
			interstitial = null;
		}

		interstitial = new InterstitialAd(adUnitId);

        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);

        interstitial.OnAdClosed += HandleInterstitialAdClosed;
        interstitial.OnAdFailedToLoad += HandleInterstitialAdFailedToLoad;
        interstitial.OnAdOpening += HandleInterstitialAdOpening;
	}

	public void ShowInterstitial()
	{
        if (!isInitialized)
        {
            return;
        }
		Debug.Log ("show interstitial video....  " + interstitial.IsLoaded ());
		// When no interstitial is loaded, the reward-video prompt of the active menu is shown
		// instead; BIOMenu is checked before MapSelectionLanlerio.
		if (interstitial.IsLoaded()) 
		{
			if (SettingsLanlerio.isMusic) 
			{
				checkBackGroundMusic = true;	
			}
			interstitial.Show();
		} 
		else 
		{
			Debug.Log ("Show watch video>>>>>>");
			if (BIOMenu.instance.isActiveAndEnabled) 
			{
				BIOMenu.instance.showrewardvideo ();
			} 
			else if (MapSelectionLanlerio.instance.isActiveAndEnabled) 
			{
				MapSelectionLanlerio.instance.showrewardvideo ();
			}
		}
	}

	// Handle the interstitial close event
	public void HandleInterstitialAdClosed(object sender, EventArgs args)
	{
        if (!isInitialized)
        {
            return;
        }
		Debug.Log ("HandleInterstitialClosed");
		GlobalScript.onceintad = false;
		GlobalScript.multiad = false;
		Debug.Log ("ENDS " + GlobalScript.onceintad);
		// The reload is deferred to RequestInterstialAfter, so a new interstitial is requested
		// only after this two-second wait.
		StartCoroutine (RequestInterstialAfter (2.0f));

	}

	IEnumerator RequestInterstialAfter(float time)
	{
		yield return new WaitForSeconds (time);
		// Sound is restored only if a show had set the flag; the flag is cleared first so a second
		// close does nothing.
		if (checkBackGroundMusic) 
		{
			checkBackGroundMusic = false;
			GameObject sound = GameObject.Find ("SoundAnima");
			if (sound != null)
			{					
				sound.GetComponent <LoadingSound> ().ads.mute =  false;
			}
		}
		if (BIOMenu.instance.isActiveAndEnabled) 
		{
			BIOMenu.instance.showrewardvideo ();
		} 
		else if (MapSelectionLanlerio.instance.isActiveAndEnabled) 
		{
			MapSelectionLanlerio.instance.showrewardvideo ();
		}
		// Called last, after the menu has been asked to offer the reward video.
		RequestInterstitial ();
	}
	// Handle the interstitial open event
	public void HandleInterstitialAdOpening(object sender, EventArgs args)
	{
        if (!isInitialized)
        {
            return;
        }
		Debug.Log ("HandleInterstitialAdOpening");
		FacebookManager.instance.LogEvent("Interstitial Ad Watched");
		PBFireBaseAnalytics.Instance.LogEvent ("InterstitialAdWatched");
	}

	// Handle the interstitial failed-to-load event
	public void HandleInterstitialAdFailedToLoad(object sender, EventArgs args)
	{
        if (!isInitialized)
        {
            return;
        }
		Debug.Log ("HandleInterstitialAdFailedToLoad");
		// Invoke takes the method by name, so the retry runs 30 seconds later, and renaming
		// RequestInterstitial would stop it without an error.
		Invoke ("RequestInterstitial", 30f);
	}

	// Adding Rewared Video
	private void RequestRewardBasedVideo()
	{
        if (!isInitialized)
        {
            return;
        }
		string adUnitId = "YOUR_REWARDED_AD_UNIT_ID";

		// RewardBasedVideoAd.Instance is one shared object, so the handlers added in Initialize
		// stay attached across every reload.
		rewardBasedVideo = RewardBasedVideoAd.Instance;
		AdRequest request = new AdRequest.Builder().Build();
		rewardBasedVideo.LoadAd(request, adUnitId);
	}

	public bool CanShowRewardedVideo()
	{
        if (!isInitialized)
        {
            return false;
        }

		// The field can be null between HandleRewardBasedVideoClosed clearing it and the next
		// request setting it.
		if (rewardBasedVideo != null) {
			return rewardBasedVideo.IsLoaded ();
		} else {
			return false;
		}
	}

	public void ShowRewardBasedVideo()
	{
        if (!isInitialized)
        {
            return;
        }
		Debug.Log ("show rewarded video....  " + rewardBasedVideo.IsLoaded ());
		if (rewardBasedVideo.IsLoaded ()) 
		{
			Debug.Log ("Video Started");
			rewardBasedVideo.Show (); 
			if (SettingsLanlerio.isMusic) 
			{
				checkBackGroundMusic = true;	
			}
		} 
		else 
		{
			Debug.Log ("Video Not Started");

			// With nothing loaded, a "Video not available." popup from the Notification resource
			// is shown and no new load is started here.
			GameObject notification = Instantiate (Resources.Load ("Notification")) as GameObject;
			notification.GetComponent<NotificationScreenScript> ().infoPopup ("SORRY", "Video not available.", null);
			return ;
		}
	}
		
	public void HandleRewardBasedVideoRewarded(object sender, Reward args)
	{
        if (!isInitialized)
        {
            return;
        }
		string type = args.Type;
		double amount = args.Amount;
		Debug.Log ("User rewarded with: " + amount.ToString () + " " + type);
		Debug.Log ("Video Ended");
		// The reward is handed on to collectreward; the Type and Amount from the ad are only
		// logged.
		collectreward ();
	}

	public void HandleRewardBasedVideoLoaded(object sender, System.EventArgs args)
	{
        if (!isInitialized)
        {
            return;
        }
		Debug.Log("HandleRewardBasedVideoLoaded");
	}

	public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
        if (!isInitialized)
        {
            return;
        }
		Debug.Log("HandleRewardBasedVideoFailedToLoad" + args.Message);
		// Unlike the interstitial, which waits 30 seconds, a failed rewarded load is retried at
		// once.
		RequestRewardBasedVideo ();
	}

	public void HandleRewardBasedVideoOpened(object sender, System.EventArgs args)
	{
        if (!isInitialized)
        {
            return;
        }
		Debug.Log("HandleRewardBasedVideoOpened");
		FacebookManager.instance.LogEvent("Rewarded Video Opened");
		PBFireBaseAnalytics.Instance.LogEvent ("RewardedVideoOpened");
	}

	public void HandleRewardBasedVideoStarted(object sender, System.EventArgs args)
	{
        if (!isInitialized)
        {
            return;
        }
		Debug.Log("HandleRewardBasedVideoStarted");
	}

	public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
	{
        if (!isInitialized)
        {
            return;
        }
		if (checkBackGroundMusic) 
		{
			checkBackGroundMusic = false;
			GameObject sound = GameObject.Find ("SoundAnima");
			if (sound != null)
			{					
				sound.GetComponent <LoadingSound> ().ads.mute =  false;
			}
		}
		// Cleared and then fetched again at once by RequestRewardBasedVideo.
		rewardBasedVideo = null;
		Debug.Log("HandleRewardBasedVideoClosed");
		RequestRewardBasedVideo ();
	}

	public void HandleRewardBasedVideoLeftApplication(object sender, System.EventArgs args)
	{
        if (!isInitialized)
        {
            return;
        }
		Debug.Log("HandleRewardBasedVideoLeftApplication");
		FacebookManager.instance.LogEvent("Rewarded Video Clicked");
		PBFireBaseAnalytics.Instance.LogEvent ("RewardedVideoClicked");
	}

	// Waits until no popup is open, then shows the reward popup ("COLLECT YOUR REWARD!")
	public void collectreward()
	{
        if (!isInitialized)
        {
            return;
        }
		StartCoroutine (collectrewards());
	}

	IEnumerator collectrewards()
	{
		// Checked once per frame: the reward popup waits while the splash or any listed popup
		// exists, and for some popups only while they are active and enabled.
		while(SceneLoader.Instance.splash != null || NotificationScreenScript.instance || (facebookShare.instance && facebookShare.instance.isActiveAndEnabled) || AboutUsScript.instance  || DailyBonusScript.instance 
			|| WeaponUnlockScript.instance || OffersPopUp.instance || (SalesIconClick.instance && SalesIconClick.instance.isActiveAndEnabled) 
			|| (SettingsLanlerio.instance && SettingsLanlerio.instance.isActiveAndEnabled) || (InAppPurchases.instance && InAppPurchases.instance.isActiveAndEnabled))
		{
			Debug.Log("...Collect Reward In QUEUE...");
			yield return null;
		}
		// The popup arguments come from videoRewardType: coins passes 500 and 1, energy passes 1
		// and 2; any other type shows no popup.
		if (GlobalScript.instance.videoRewardType == VideoRewardTypes.coins)
        {
            Debug.Log("Rewards coins>>>>");
            GameObject notification = Instantiate(Resources.Load("Notification")) as GameObject;
            notification.GetComponent<NotificationScreenScript>().rewardingvideoPopup("DON'T MISS OUT!", "COLLECT YOUR REWARD!", 500, 1, true);
        }
        else if (GlobalScript.instance.videoRewardType == VideoRewardTypes.energy)
        {
            Debug.Log(">>>>Rewwrds coins");
            GameObject notification = Instantiate(Resources.Load("Notification")) as GameObject;
            notification.GetComponent<NotificationScreenScript>().rewardingvideoPopup("DON'T MISS OUT!", "COLLECT YOUR REWARD!", 1, 2, true);
        }
	}
}
