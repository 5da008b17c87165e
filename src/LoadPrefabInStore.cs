/*
 * Builds the store menu scene in stages once this component starts: Start creates the menu prefab,
 * then a coroutine instantiates the remaining prefabs from Resources with short pauses between
 * them. Along the way it shows a network error popup when offline and can start the menu tutorial.
 * It waits on GlobalScript flags for episode, mission and in-app data before creating the screens
 * that need them. It then runs the daily bonus, offers popup, interstitial ad and weekend offers
 * in turn. Static fields let other code see whether loading has finished.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class LoadPrefabInStore : MonoBehaviour {

	/// <summary>
	/// Set true only in the tutorial case after the arena prefab is created, or in the normal case
	/// once the server time reply arrives.
	/// </summary>
	public static bool loadPrefabDone;

	public static Boolean showOffersPopup=false;

	void Start () {
        showOffersPopup = false;
       

        GameObject menuScreen = Instantiate(Resources.Load("MenuFinal")) as GameObject;
		UpperHeader.menuFlowScreen = MenuFlowScreens.None;       
		loadPrefabDone = false;
		// Prefab creation runs as a coroutine so the pauses and data waits below do not block the
		// frame.
		StartCoroutine (CreatePrefabs());
	} //start

    IEnumerator CreatePrefabs()
    {
        //Check For NetWork
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            // A notification of another type is removed so the network error can replace it, and
            // an existing network error notification is kept rather than duplicated.
            if (NotificationScreenScript.instance && NotificationScreenScript.instance.notificationType != NotificationScreenTypes.NetworkError)
            {
                Destroy(NotificationScreenScript.instance.gameObject);
            }

            if (!NotificationScreenScript.instance)
            {
                // Pauses scaled time, and while it stays 0 the WaitForSeconds waits below do not
                // complete, so loading halts until the player restarts.
                Time.timeScale = 0;
                GameObject notifForNetwork = Instantiate(Resources.Load("Notification")) as GameObject;
                NotificationScreenScript notifcomp = notifForNetwork.GetComponent<NotificationScreenScript>();
                notifcomp.notificationType = NotificationScreenTypes.NetworkError;
                notifcomp.infoPopup("SORRY", "There is a problem in network. Press \"CONTINUE\" to login back or check your internet connection.", () =>
                {
                    GlobalScript.instance.RestartGame();
                    Destroy(notifForNetwork);
                });
            }
        }

        // Chat is shown only once the tutorial flag is off, and an unset flag counts as true.
        if (!AppPrefsNew.GetBool("IsStartingTut", true))
        {
            yield return new WaitForSeconds(0.5f);
            Instantiate(Resources.Load("ShowChat"));
        }

		yield return new WaitForSeconds(0.5f);
		GameObject equipguns = Instantiate(Resources.Load("EquippedGuns")) as GameObject;
		yield return new WaitForSeconds(0.5f);
		StoreItemProperties.currentItem=0;
        Instantiate(Resources.Load("StoreItems"));
		yield return new WaitForSeconds(0.5f);
        Instantiate(Resources.Load("UpgradeItems"));
		yield return new WaitForSeconds(0.5f);
        Instantiate(Resources.Load("Reccomendation"));
		yield return new WaitForSeconds(0.2f);
        Instantiate(Resources.Load("SpeedUp"));


        Debug.Log("lpiS: IsStartingTut: " + AppPrefsNew.GetBool("IsStartingTut", true) + ", instance: " + TutorialSteps.instance + ", step: " + AppPrefsNew.GetInt("TutStep"));
		// The tutorial starts only when the flag is set, a TutorialSteps object exists and the
		// stored step is below 3, with 1 used when unset.
		if (AppPrefsNew.GetBool("IsStartingTut", true) && TutorialSteps.instance != null && AppPrefsNew.GetInt("TutStep", 1) < 3)
		{
            StartTut();
		}
		

		if (AppPrefsNew.GetBool ("fbcoin") == true) {
			UpperHeader.prevMenuFlowScreen = MenuFlowScreens.BioMenu;
            Instantiate(Resources.Load("FacebookUI"));
        }

        // Both loops poll once per frame with no timeout, so MapSelection and everything after it
        // wait for GlobalScript's episode and mission data.
        while (!GlobalScript.episodeDataReached)
        {
            Debug.Log("waiting for episode data to populate...");
            yield return null;
        }
        while (!GlobalScript.missionDataReached)
        {
            Debug.Log("waiting for mission data to populate...");
            yield return null;
        }
        
        Instantiate(Resources.Load("MapSelection"));

        yield return new WaitForSeconds(0.5f);
		GameObject squadSelector = Instantiate(Resources.Load("SquadSelector")) as GameObject;
		yield return new WaitForSeconds(0.5f);       
		GameObject arenaGun = Instantiate(Resources.Load("MultiArenaSelection")) as GameObject;
		if (AppPrefsNew.GetBool ("IsStartingTut") == true)
        {
			loadPrefabDone = true;
        }

        // The in-app purchase UI is created only after the server's in-app data has arrived.
        while (!GlobalScript._gotInAppDataFromServer)
        {
            Debug.Log(">> YET No InApp Data...");
            yield return null;
        }
        Debug.Log(">> GOT Server's InApp Data...");
        Instantiate(Resources.Load("InAppPurchase"));
		yield return new WaitForSeconds(0.5f);
        Instantiate(Resources.Load("SalesIconPrefab"));

        if (!AppPrefsNew.GetBool("IsStartingTut"))
        {
            // Raised here, then the loop at the end of this block waits until other code clears
            // it.
            GlobalScript.clearWayForBonus = true;
            WWW dailyBonusReq = new WWW(ServerUrls.url_GetServerTime);
			// Yielding a WWW suspends until the server time request completes, and its text feeds
			// the daily bonus check.
			yield return dailyBonusReq;

			loadPrefabDone = true;

            // The bonus check waits frame by frame until no notification, share, about, weapon
            // unlock, offers, sales, settings or in-app screen is open.
            while (NotificationScreenScript.instance || (facebookShare.instance && facebookShare.instance.gameObject.activeInHierarchy) ||
                (AboutUsScript.instance) || (WeaponUnlockScript.instance) || OffersPopUp.instance || (SalesIconClick.instance && SalesIconClick.instance.gameObject.activeInHierarchy) ||
                (SettingsLanlerio.instance != null && SettingsLanlerio.instance.gameObject.activeInHierarchy) || (InAppPurchases.instance && InAppPurchases.instance.gameObject.activeInHierarchy))
            {
                yield return null;
            }
            StartCoroutine(BIOMenu.instance.checkForDailyBonus(dailyBonusReq.text));
            dailyBonusReq.Dispose();
            dailyBonusReq = null;

            while (GlobalScript.clearWayForBonus)
            {
                Debug.Log("...DAILY BONUS IS THERE...");
                yield return null;
            }

        }

        yield return new WaitForSeconds(0.5f);

        while (SceneLoader.Instance.splash != null)
        {
            yield return null;
        }

        UpperHeader.instance.Unlockweapon();
        yield return new WaitForSeconds(0.5f);

        // A putp of "no" disables the offers popup, and popUPOnlyOnce is cleared after creation,
        // so later loads skip it unless other code sets it again.
        if (!GlobalScript.putp.Equals("no")&& GlobalScript.popUPOnlyOnce)
        {
            while (SceneLoader.Instance.splash != null || DailyBonusScript.instance || NotificationScreenScript.instance 
                || WeaponUnlockScript.instance || SalesIconClick.instance && SalesIconClick.instance.gameObject.activeInHierarchy
                || (SettingsLanlerio.instance && SettingsLanlerio.instance.gameObject.activeInHierarchy)
                || (InAppPurchases.instance && InAppPurchases.instance.gameObject.activeInHierarchy))
            {
                Debug.Log("...OfferPopup in queue...");
                yield return null;
            }

            Instantiate(Resources.Load("OffersPopUP"));
            GlobalScript.popUPOnlyOnce = false;
        }

        while (SceneLoader.Instance.splash != null)
        {
            Debug.Log("...Interstitial in queue...");
            yield return null;
        }

        yield return null;
        yield return null;

        if (GlobalScript.multiad)
        {
            Debug.Log("#####Called from loadprefab+++" + GlobalScript.multiad);
            // The interstitial needs both the multiad flag and a server value of exactly "yes".
            if (ServerDataParser.showvideo == "yes")
            {
                EvnoRenAds.Instance.ShowInterstitial();
            }
        }

        if (GlobalScript.isEventOn)
        {
            StartCoroutine(BIOMenu.instance.checkForWeekendOfferInfoPopup());
        }

        if (GlobalScript.isEligibleForAward)
        {
            StartCoroutine(BIOMenu.instance.checkForWeekendOfferPopup());
        }

    }
	

    /// <summary>
    /// Stores step 2, which is still below 3, so the step check in CreatePrefabs admits later loads
    /// too.
    /// </summary>
    void StartTut()
    {
        MenuTutorial.ShowTutorial();
        AppPrefsNew.SetInt("TutStep", 2);
    }

	void Update ()
	{
		
	}
} //class
