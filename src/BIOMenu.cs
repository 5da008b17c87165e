/*
 * Builds and runs the game's main menu screen. Start tears down any leftover Photon session and
 * lays out two mode buttons, a Facebook connect button with a free-cash label, and an info button.
 * Every button carries an integer in userData, and lowerpanelButtonPressed switches on it to start
 * campaign or multiplayer setup or to open a screen. Several coroutines wait until no popup
 * singleton is alive before showing their own popup: the reward video offer, the weekend offers
 * and the name window. The daily bonus logic compares the day of the month with a day stored per
 * player and keeps a streak count that feeds the DailyBonus prefab.
 */
using System;
using System.Collections;
using UnityEngine;

public class BIOMenu : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start and cleared in OnDestroy, so other scripts find null here before the menu
    /// has started and after it is destroyed.
    /// </summary>
    public static BIOMenu instance;

    /// <summary>
    /// buttonToolkit holds the mode, Facebook and info buttons and the info icon, textToolkit backs
    /// the fonts, and commonToolkit supplies the coin and Facebook icons.
    /// </summary>
    public UIToolkit buttonToolkit;
    public UIToolkit textToolkit;
    public UIToolkit commonToolkit;

    /// <summary>
    /// Font wrappers built in Start: text1 (Go_24) draws the lower mode labels and the free-cash
    /// line, and text3 (Go_32) draws the mode titles and CONNECT; text2 and text4 get letter
    /// spacing or creation here but no text instances.
    /// </summary>
    private UIText text1;
    private UIText text2;
    private UIText text3;
    private UIText text4;

    private int currentSelection;

    private UIButton selectedButton;
    private UIButton infobutton;
    public UITextInstance connecttext;
    public UITextInstance freecashtext;
    public UISprite frame;
    public UISprite cashicon;
    public UISprite fb_icon;


    /// <summary>
    /// These three arrays are read with the same index 0 or 1 that becomes each mode button's
    /// userData, so entry 0 is campaign and entry 1 is multiplayer; Start loops twice, so each
    /// array needs at least two entries and they must stay in the same order.
    /// </summary>
    private string[] buttonnames = { "PURSUIT OF THE KING", "BATTLES OF ARCHERS" };
    private string[] lowerBtnNames = { "CAMPAIGN MODE", "MULTIPLAYER BATTLES" };
    private string[] buttonSprites = { "single_player_selection_image.jpg", "multi_player_selection_image.jpg" };
    /// <summary>
    /// Static, so the mode chosen in lowerpanelButtonPressed stays readable after this menu object
    /// is hidden or destroyed.
    /// </summary>
    public static GameType gameType;
    public AudioClip SoundClick;

    /// <summary>
    /// Set to true once checkForDailyBonus gets past its early exits.
    /// </summary>
    public static bool giftshow1 = false;
    /// <summary>
    /// Current day of the month minus the stored one, computed in checkForDailyBonus and read by
    /// bonusnow to decide whether the streak continues.
    /// </summary>
    private int daydiff;

    /// <summary>
    /// Set when the Facebook button is pressed while fbcoin is already true but _userLoggedIn is
    /// false.
    /// </summary>
    public bool pressed;
    LoadingSound loadingSoundRef;
    GameObject menuEffect;
    GameObject upperHeaderClone;
    GameObject chatClone;
    public bool _userLoggedIn;
    private bool gcAuthenticated;
    private UIButton googleLoginButton;
    private UISprite googlePlayIcon;
    /// <summary>
    /// current_date is the day of the month from the server's bonus date, and old_date is the day
    /// last stored for this player under playerId + "p"; 0 means no stored day.
    /// </summary>
    private int current_date;
    private int dec;
    private int old_date;
    private bool giftcollected;
    /// <summary>
    /// Streak count read from and written to the "working_days" pref, then handed to
    /// DailyBonusScript.k.
    /// </summary>
    public int current_dat;

    /// <summary>
    /// Drops the text wrappers and the static instance so nothing reaches a destroyed menu through
    /// BIOMenu.instance.
    /// </summary>
    private void OnDestroy()
    {
        text1 = null;
        text2 = null;
        text3 = null;
        text4 = null;
        instance = null;
    }

    // Use this for initialization
    private void Start()
    {
        // The header is shown again on entering the menu, since other screens can deactivate it.
        if (null != UpperHeader.instance)
        {
			UpperHeader.instance.gameObject.SetActive(true);
        }

        instance = this;
        // On lower devices the splash texture is swapped for one loaded from a path built from
        // DEVICEFACTOR, and the negative half-screen inset centres it to cover the whole screen.
        if (SceneLoader.isLowerDevice)
        {
            GameObject splashRef = GameObject.Find("Splash");
            if (splashRef)
            {
                GUITexture splashref = splashRef.GetComponent<GUITexture>();
                splashref.texture = (Texture)DResources.Load("Menu" + SceneLoader.DEVICEFACTOR + "/Splash" + SceneLoader.DEVICEFACTOR + "_png");
                splashref.pixelInset = new Rect(-Screen.width / 2, -Screen.height / 2, Screen.width, Screen.height);
            }
        }
        // The scene needs an object named SoundAnima with a LoadingSound; the mode buttons later
        // set its sound flags through this reference.
        loadingSoundRef = GameObject.Find("SoundAnima").GetComponent<LoadingSound>();
        // Any Photon session left from an earlier match is disconnected, and the singleton's
        // GameObject is destroyed immediately, so no usePhoton from before survives into this
        // menu.
        usePhoton existingPhotonRef = FindObjectOfType(typeof(usePhoton)) as usePhoton;
        if (existingPhotonRef && existingPhotonRef.GameInstance != null)
        {
            existingPhotonRef.GameInstance.Disconnect();
            existingPhotonRef.GameInstance = null;
        }
        if (usePhoton.instance != null)
        {
            DestroyImmediate(usePhoton.instance.gameObject);
            usePhoton.instance = null;
        }

        text1 = new UIText(textToolkit, "Go_24", "Go_24.png");
        text2 = new UIText(textToolkit, "Tall_24", "Tall_24.png");
        text3 = new UIText(textToolkit, "Go_32", "Go_32.png");
        text4 = new UIText(textToolkit, "Go_32", "Go_32.png");
        text2.letterGapControl = 1.2f;
        text3.letterGapControl = 0.9f;
        // The gap starts at 5% of screen width; Ipad falls through to IpadRetina and, like Iphone,
        // gets 3%; IphoneWide and Iphone6 fall through to Iphone6p and get 7%; any other type
        // keeps 5%. Example: a 1334-pixel-wide Iphone6 gives (int)(1334 * 0.07) = 93.
        int gap = (int)(Screen.width * 0.05f);
        switch (SceneLoader.Device_Type)
        {
            case DeviceResolutionType.Ipad:

            case DeviceResolutionType.IpadRetina:
                gap=(int)(Screen.width*0.03f);
                break;
            case DeviceResolutionType.Iphone:
                gap = (int)(Screen.width * 0.03f);
                break;
            case DeviceResolutionType.IphoneWide:

            case DeviceResolutionType.Iphone6:

            case DeviceResolutionType.Iphone6p:
                gap = (int)(Screen.width * 0.07f);
                break;
        }

        UIHorizontalLayout playButtonsHolder = new UIHorizontalLayout(gap);
        for (int i = 0; i < 2; i++)
        {
            // Each mode button uses one sprite for both states and grows to 120% size; userData =
            // i is the value lowerpanelButtonPressed switches on.
            UIButton playButton = UIButton.create(buttonToolkit, buttonSprites[i], buttonSprites[i], 0, 0);
            playButton.setSize(playButton.width * 1.2f, playButton.height * 1.2f);
            playButton.userData = i;
            playButton.showScaleAnim = true;

            // Touches go through ButtonPressEffect, which defers the real handling to a coroutine.
            playButton.onTouchUpInside += ButtonPressEffect;

            UITextInstance textInst1;
            UITextInstance textInst2;
            // The campaign button's text is orange (240, 140, 0), and the multiplayer button's is
            // cream. The lower label's scale is 1.5 on iphone4, iphone6, iphone6p and iphone5
            // without the tizen1.6 sub-factor, 1.3 on iphone5 with tizen1.6, and 1 on everything
            // else.
            if (i == 0)
            {
                textInst1 = text3.addTextInstance(buttonnames[i], 0, 0, 1.5f, 0, new Color(240f / 255f, 140f / 255f, 0f / 255f, 1f));
                if (SceneLoader.DEVICEFACTOR == "_iphone4" || (SceneLoader.DEVICEFACTOR == "_iphone5" && SceneLoader.SUB_DEVICEFACTOR != "_tizen1.6") || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
                {
                    textInst2 = text1.addTextInstance(lowerBtnNames[i], 0, 0, 1.5f, 0, new Color(240f / 255f, 140f / 255f, 0f / 255f, 1f));
                }
                else if (SceneLoader.DEVICEFACTOR == "_iphone5" && SceneLoader.SUB_DEVICEFACTOR == "_tizen1.6")
                {
                    textInst2 = text1.addTextInstance(lowerBtnNames[i], 0, 0, 1.3f, 0, new Color(240f / 255f, 140f / 255f, 0f / 255f, 1f));
                }
                else 
                {
                    textInst2 = text1.addTextInstance(lowerBtnNames[i], 0, 0, 1f, 0, new Color(240f / 255f, 140f / 255f, 0f / 255f, 1f));
                }
            }
            else
            {
                textInst1 = text3.addTextInstance(buttonnames[i], 0, 0, 1.5f, 0, GlobalScript.creamColor);
                if (SceneLoader.DEVICEFACTOR == "_iphone4" || ((SceneLoader.DEVICEFACTOR == "_iphone5" && SceneLoader.SUB_DEVICEFACTOR != "_tizen1.6")) || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
                {
                    textInst2 = text1.addTextInstance(lowerBtnNames[i], 0, 0, 1.5f, 0, GlobalScript.creamColor);
                }
                else if (SceneLoader.DEVICEFACTOR == "_iphone5" && SceneLoader.SUB_DEVICEFACTOR == "_tizen1.6")
                {
                    textInst2 = text1.addTextInstance(lowerBtnNames[i], 0, 0, 1.3f, 0, GlobalScript.creamColor);
                }
                else 
                {
                    textInst2 = text1.addTextInstance(lowerBtnNames[i], 0, 0, 1f, 0, GlobalScript.creamColor);
                }
            }
            // Positions are fractions of the parent button: on phone factors the title sits 28% up
            // from the bottom and the subtitle 6%, and on other devices 23% and 5%.
            textInst1.parentUIObject = playButton;
            if(SceneLoader.DEVICEFACTOR == "_iphone4" ||SceneLoader.DEVICEFACTOR == "_iphone5" ||SceneLoader.DEVICEFACTOR == "_iphone6p" ||SceneLoader.DEVICEFACTOR == "_iphone6")
            {
                textInst1.positionFromBottomLeft(0.28f, 0.02f);
            }
            else
            {
                textInst1.positionFromBottomLeft(0.23f, 0.02f);
            }

            textInst2.parentUIObject = playButton;
            if(SceneLoader.DEVICEFACTOR == "_iphone4" ||SceneLoader.DEVICEFACTOR == "_iphone5" ||SceneLoader.DEVICEFACTOR == "_iphone6p" ||SceneLoader.DEVICEFACTOR == "_iphone6")
            {
                textInst2.positionFromBottomLeft(0.06f, 0.02f);
            }
            else
            {
                textInst2.positionFromBottomLeft(0.05f, 0.02f);
            }
            playButtonsHolder.addChild(new UISprite[] { playButton });
        }

        // The layout is sized to its two buttons and then placed 4% up from the bottom; the device
        // switch below can move it again.
        playButtonsHolder.matchSizeToContentSize();
        playButtonsHolder.positionFromBottom(0.04f);

        // userData 5 routes to the Facebook case. Unlike the mode buttons, this button is wired
        // straight to lowerpanelButtonPressed, with no coroutine in between.
        UIButton facebookButton = UIButton.create(buttonToolkit, "Facebook_button.png", "Facebook_button.png", 0, 0);
        facebookButton.positionFromTopRight(0.58f, -0.005f);
        facebookButton.userData = 5;
        facebookButton.showScaleAnim = true;

        facebookButton.onTouchUpInside += lowerpanelButtonPressed;
        facebookButton.touchDownSound = SoundClick;
        // Here the bottom offset is finalised: iPads keep 4% and phones use 2%. Wide phones also
        // move the Facebook button to 0.55 from the top instead of 0.58.
        switch (SceneLoader.Device_Type)
        {
            case DeviceResolutionType.Ipad:

            case DeviceResolutionType.IpadRetina:								
				playButtonsHolder.positionFromBottom(0.04f);					  
                break;
            case DeviceResolutionType.Iphone:
				playButtonsHolder.positionFromBottom(0.02f);					  
                break;
            case DeviceResolutionType.IphoneWide:
            
			case DeviceResolutionType.Iphone6 : 
			
			case DeviceResolutionType.Iphone6p : 
				playButtonsHolder.positionFromBottom(0.02f);
                facebookButton.positionFromTopRight(0.55f, -0.005f);
                break;
        }

        // The CONNECT label's scale depends on the device, and its leading spaces push it right
        // within the button.
        if (SceneLoader.DEVICEFACTOR == "_iphone4")
        {
            connecttext = text3.addTextInstance("    CONNECT", 0, 0, 1.12f, 0, GlobalScript.creamColor);
        }
        else if (SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            connecttext = text3.addTextInstance("   CONNECT", 0, 0, 1.05f, 0, GlobalScript.creamColor);
        }
        else
        {
            connecttext = text3.addTextInstance("    CONNECT", 0, 0, 1f, 0, GlobalScript.creamColor);
        }

        connecttext.parentUIObject = facebookButton;
        connecttext.positionFromBottomLeft(0.5f, 0.15f);
        connecttext.color = GlobalScript.creamColor;

        // Unlike CONNECT, iphone6p is not in the middle branch here, so it gets scale 1.
        if (SceneLoader.DEVICEFACTOR == "_iphone4")
        {
            freecashtext = text1.addTextInstance("1,000 FREE", 0, 0, 1.12f, 0, GlobalScript.creamColor);
        }
        else if (SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            freecashtext = text1.addTextInstance("1,000 FREE", 0, 0, 1.05f, 0, GlobalScript.creamColor);
        }
        else
        {
            freecashtext = text1.addTextInstance("1,000 FREE", 0, 0, 1f, 0, GlobalScript.creamColor);
        }

        freecashtext.parentUIObject = facebookButton;
        freecashtext.positionFromBottomLeft(0.12f, 0.35f);
        freecashtext.color = GlobalScript.creamColor;

        // The coin icon is drawn at 40% scale beside the free-cash text, and the Facebook icon at
        // 60% size in the button's bottom-right corner.
        cashicon = commonToolkit.addSprite("Coins icon.png", 0, 0, -2);
        cashicon.parentUIObject = facebookButton;
        cashicon.positionFromBottomLeft(0.1f, 0.125f);
        cashicon.localScale = new Vector3(.4f, .4f);

        fb_icon = commonToolkit.addSprite("facebook icon.png", 0, 0, -2);
        fb_icon.color = GlobalScript.creamColor;
        fb_icon.setSize(fb_icon.width * 0.6f, fb_icon.height * 0.6f);
        fb_icon.parentUIObject = facebookButton;
        fb_icon.positionFromBottomRight(0.1f, 0.1f);

        // When logged in, the button reads Exchange Gifts, the coin and cash text are cleared, and
        // the Facebook icon moves from 0.1 to 0.45 from the right.
        if (_userLoggedIn)
        {
            connecttext.text = "Exchange Gifts";
            cashicon.hidden = true;
            freecashtext.text = string.Empty;

            fb_icon.positionFromBottomRight(0.15f, 0.45f);
        }

        // Once the fbcoin pref is true, the free-cash text and coin icon are hidden and the icon
        // gets the same shift, whether or not the user is logged in.
        if (AppPrefsNew.GetBool("fbcoin", false))
        {
            Debug.Log("!!!!!!!!LOGGED IN???? " + _userLoggedIn);
            freecashtext.hidden = true;
            cashicon.hidden = true;

            fb_icon.positionFromBottomRight(0.15f, 0.45f);
        }
        // The info button reuses the Facebook sprite at half scale and depth 10; its userData 6
        // opens AboutUsScreen.
        UIButton infoButton = UIButton.create(buttonToolkit, "Facebook_button.png", "Facebook_button.png", 0, 0, 10);
        infoButton.positionFromTopLeft(0.61f, -0.05f);
        infoButton.scale = new Vector3(0.5f, 0.5f, 0.5f);
        infoButton.userData = 6;
        infoButton.showScaleAnim = true;

        infoButton.onTouchUpInside += lowerpanelButtonPressed;
        infoButton.touchDownSound = SoundClick;
        infoButton.buttonScale = new Vector3(0.5f, 0.5f, 0.5f);

        // A second copy of the sprite, rotated 180 degrees and parented to the info button at
        // depth -1, with the info icon drawn on top.
        infobutton = UIButton.create(buttonToolkit, "Facebook_button.png", "Facebook_button.png", 0, 0, -1);
        infobutton.eulerAngles = new Vector3(0, 0, -180f);
        infobutton.scale = new Vector3(0.5f, 0.6f, 0.5f);
        infobutton.parentUIObject = infoButton;
        infobutton.positionFromTopLeft(1.1f, 1.1f);

        UISprite signbutton = buttonToolkit.addSprite("Info_icon.png", 0, 0, -2);
        signbutton.setSize(signbutton.width * 0.8f, signbutton.height * 0.8f);
        signbutton.parentUIObject = infoButton;
        signbutton.positionFromCenter(0, 0.21f);

        // At tutorial step 4, touches outside the toolkit are blocked and tutorial popup 13 is
        // shown; tutPopUp later lifts the block. Otherwise, if no saved name exists or the
        // tutorial is still flagged, the saved name is reset to empty, and the login window is
        // queued only when the tutorial is over.
        if (AppPrefsNew.GetBool("IsStartingTut", true) && TutorialSteps.instance != null && AppPrefsNew.GetInt("TutStep", 1) == 4)
        {
            buttonToolkit.useOutsideTouchControl = true;
            TutorialSteps.instance.CreateTutorialHUDpopUp13();
        }
        else if (AppPrefsNew.GetString("N", string.Empty).Equals(string.Empty) || AppPrefsNew.GetBool("IsStartingTut", true))
        {
            AppPrefsNew.SetString("N", string.Empty);
            AppPrefsNew.Flush();
            NotificationScreenScript.playername = string.Empty;

            if (!AppPrefsNew.GetBool("IsStartingTut", true))
            {
                // Queued through Invoke rather than called directly, and showLoginWindow in turn
                // starts a coroutine that waits for open notifications to close.
                Invoke("showLoginWindow", 0f);
            }
        }
        Debug.Log(">> VERSION CHECK 1<<");
        // A ServerUpdateCheck is added now; half a second later checkForUpdate adds another only
        // if the instance is still null, then runs the check.
        gameObject.AddComponent<ServerUpdateCheck>();
        Invoke("checkForUpdate", 0.5f);

        Load_chat.forceClose = true;
        ToggleBowVisibility(false);
    }

    /// <summary>
    /// If the Facebook session is valid, the profile is fetched into SetMyFacebookPofile; if not,
    /// login is called with this method as its callback, so the check runs again after each login
    /// attempt.
    /// </summary>
    void OnLoginComplete()
    {
        if (FacebookManager.instance.isSessionValid())
        {
            Debug.Log("......get me get me.....");
            FacebookManager.instance.getMe(SetMyFacebookPofile);

        }
        else
        {
            Debug.Log("CallFBLogin...");
            FacebookManager.instance.CallFBLogin(OnLoginComplete);
        }
    }

    /// <summary>
    /// The whole profile is passed to FacebookClientData, then id, username and email are also
    /// copied into its separate fields.
    /// </summary>
    public void SetMyFacebookPofile(FacebookMeData user)
    {
        FacebookClientData.getInstance().SetMyFacebookPofile(user);
        Debug.Log("Getting my user details: " + user.id + " & " + user.username + " & " + user.email);
        FacebookClientData.getInstance().myFacebookID = user.id;
        FacebookClientData.getInstance().myFacebookName = user.username;
        FacebookClientData.getInstance().myFacebookEmail = user.email;
    }
    /// <summary>
    /// Called once the tutorial hands over: outside-touch blocking is lifted and the name window is
    /// queued.
    /// </summary>
    public void tutPopUp()
    {
        Debug.Log(">> Name for first time after tute!!!!");
        buttonToolkit.useOutsideTouchControl = false;
        Invoke("showLoginWindow", 0f);
    }

    public void showrewardvideo()
    {
        StartCoroutine(activatereward());
    }

    /// <summary>
    /// Waits frame by frame while any listed popup singleton exists or is active, then waits one
    /// more second. The offer is made only if rewardactivate is set, the server's showvideo is
    /// "yes" and an ad is ready. Below 4 energy the popup offers energy (amount 1, type 2);
    /// otherwise it offers 500 coins (type 1).
    /// </summary>
    IEnumerator activatereward()
    {
        while ((NotificationScreenScript.instance!=null)||(DailyBonusScript.instance!=null)||(facebookShare.instance!=null && facebookShare.instance.isActiveAndEnabled)||(AboutUsScript.instance != null) || (DailyBonusScript.instance!=null) || (WeaponUnlockScript.instance!=null) || (OffersPopUp.instance!=null) || (SalesIconClick.instance!=null && SalesIconClick.instance.isActiveAndEnabled) || (SettingsLanlerio.instance != null && SettingsLanlerio.instance.isActiveAndEnabled) || (InAppPurchases.instance!=null && InAppPurchases.instance.isActiveAndEnabled))
        {
            yield return null;
        }
        yield return new WaitForSeconds(1);
        Debug.Log("VALUEEEEEE IS !!!! " + GlobalScript.rewardactivate);
        if (GlobalScript.rewardactivate)
        {
        
            if (GlobalScript.energy < 4)
            {
                Debug.Log("VALUEEEEEEssssss IS !!!! " + GlobalScript.rewardactivate + "??ENERGY");
                if (ServerDataParser.showvideo == "yes" && EvnoRenAds.Instance.CanShowRewardedVideo())
                {
                  GameObject notification2 = Instantiate(Resources.Load("Notification")) as GameObject;
                        notification2.GetComponent<NotificationScreenScript>().rewardingvideoPopup("DON'T MISS OUT!", "EARN THIS:", 1, 2,false);
                        GlobalScript.instance.videoRewardType = VideoRewardTypes.energy;
                        FacebookManager.instance.LogEvent("Video PopUp Shown");
                PBFireBaseAnalytics.Instance.LogEvent("VideoPopUpShown");
                }
            
            }
            else
            {
                Debug.Log("VALUEEEEEEssssss IS !!!! " + GlobalScript.rewardactivate + "COINS");
                if (ServerDataParser.showvideo == "yes" && EvnoRenAds.Instance.CanShowRewardedVideo())
                {
                                GameObject notification = Instantiate(Resources.Load("Notification")) as GameObject;
                                notification.GetComponent<NotificationScreenScript>().rewardingvideoPopup("DON'T MISS OUT!", "EARN THIS:", 500, 1,false);
                                GlobalScript.instance.videoRewardType = VideoRewardTypes.coins;
                                FacebookManager.instance.LogEvent("Video PopUp Shown");
                    PBFireBaseAnalytics.Instance.LogEvent("VideoPopUpShown");
                }

            }

            // The flag is cleared whether or not a popup was shown, so each activation gets a
            // single attempt.
            GlobalScript.rewardactivate = false;
            
        }
        
    }

    /// <summary>
    /// On the store path the menu hides itself once the update check has started.
    /// </summary>
    private void checkForUpdate()
    {
        if (ServerUpdateCheck.instance == null)
        {
            gameObject.AddComponent<ServerUpdateCheck>();
        }
        ServerUpdateCheck.instance.CheckForUpdate();

        if (SceneLoader.isStoreMenu)
        {
            gameObject.SetActive(false);
        }
        Load_chat.forceClose = true;
    }

    /// <summary>
    /// A pending _downloadOtherGCData flag is consumed here: it is cleared and the check ends
    /// without touching the bonus. An empty string also ends it. DateTime.Parse throws on a string
    /// it cannot read.
    /// </summary>
    public IEnumerator checkForDailyBonus(string dailyBonus)
    {
        if (GlobalScript._downloadOtherGCData)
        {
            GlobalScript._downloadOtherGCData = false;
            yield break;
        }

        if (string.IsNullOrEmpty(dailyBonus))
            yield break;


        DateTime tempDate = DateTime.Parse(dailyBonus);
        // Only the day of the month is kept, so the comparisons below work on numbers 1 to 31, not
        // on full dates.
        string last_bonus_day = tempDate.ToString("dd");
        giftshow1 = true;
        Debug.Log("Check for bonus...!");

        old_date = AppPrefsNew.GetInt(GlobalScript.playerId + "p", 0);
        giftcollected = AppPrefsNew.GetBool("gift_collected", false);
        current_date = int.Parse(last_bonus_day);
        string loginyear = DateTime.Now.ToString("yy");
        int present_year = int.Parse(loginyear);
        // Example: day 5 stored and day 6 today gives 1; day 31 stored and day 1 today gives -30.
        daydiff = current_date - old_date;

        // On the first run no day is stored: today's day is saved, the streak starts at 0, the
        // gift is marked as collected, and no popup is shown. This happens only when the two-digit
        // year is not 1.
        if (old_date == 0)
        {
            if (current_date != 0 && present_year != 1)
            {
                AppPrefsNew.SetInt("working_days", 0);
                AppPrefsNew.SetInt(GlobalScript.playerId + "p", current_date);
                AppPrefsNew.SetBool("gift_collected", true);
                AppPrefsNew.Flush();
            }
        }
        else
        {

            // A bonus is offered on the same day if the gift is not yet collected, on any negative
            // difference (a new month), or on any later day; each path leaves through bonusnow.
            if (current_date == old_date)
            {
                if (!giftcollected)
                {
                    bonusnow();
                    yield break;
                }
            }
            else if (daydiff < 0)
            {
                bonusnow();
                yield break;
            }
            else if (daydiff > 0 && old_date != 0)
            {
                bonusnow();
                yield break;
            }

        }
        // Reached only when no bonus was offered.
        GlobalScript.clearWayForBonus = false;
    }

    /// <summary>
    /// Waits like activatereward, and also while the splash still exists. The reward value goes
    /// through int.Parse, so it must be a plain integer string. Type "Coins" adds to Cash, and any
    /// other type adds to Coin; then the data is saved and awardCollected is set.
    /// </summary>
    public IEnumerator checkForWeekendOfferPopup()
    {
        while (SceneLoader.Instance.splash != null || NotificationScreenScript.instance != null || (facebookShare.instance != null && facebookShare.instance.isActiveAndEnabled) || (AboutUsScript.instance != null) || (DailyBonusScript.instance != null) || (WeaponUnlockScript.instance != null) || (OffersPopUp.instance != null) || (SalesIconClick.instance != null && SalesIconClick.instance.isActiveAndEnabled) || (SettingsLanlerio.instance != null && SettingsLanlerio.instance.isActiveAndEnabled) || (InAppPurchases.instance != null && InAppPurchases.instance.isActiveAndEnabled))
        {
            yield return null;
        }
        GameObject weekPop = Instantiate(Resources.Load("Notification")) as GameObject;
        weekPop.GetComponent<NotificationScreenScript>().weekendRewardPopup(GlobalScript.weekendAwardHeader, GlobalScript.weekendAwardMessage, GlobalScript.weekendAwardType, int.Parse(GlobalScript.weekendRewardValue),delegate()
        {
            if (GlobalScript.weekendAwardType.Equals("Coins"))
            {
                GlobalScript.Cash += int.Parse(GlobalScript.weekendRewardValue);
            }
            else
            {
                GlobalScript.Coin += int.Parse(GlobalScript.weekendRewardValue);
            }
            GlobalScript.savedata(false);
            GlobalScript.awardCollected = true;
        });
    }

    /// <summary>
    /// Same wait as above, then a plain info popup with the weekend header and message.
    /// </summary>
    public IEnumerator checkForWeekendOfferInfoPopup()
    {
        while (SceneLoader.Instance.splash != null || NotificationScreenScript.instance != null || (facebookShare.instance != null && facebookShare.instance.isActiveAndEnabled) || (AboutUsScript.instance != null) || (DailyBonusScript.instance != null) || (WeaponUnlockScript.instance != null) || (OffersPopUp.instance != null) || (SalesIconClick.instance != null && SalesIconClick.instance.isActiveAndEnabled) || (SettingsLanlerio.instance != null && SettingsLanlerio.instance.isActiveAndEnabled) || (InAppPurchases.instance != null && InAppPurchases.instance.isActiveAndEnabled))
        {
            yield return null;
        }
        GameObject weekPop = Instantiate(Resources.Load("Notification")) as GameObject;
        weekPop.GetComponent<NotificationScreenScript>().infoPopup(GlobalScript.weekendAwardHeader, GlobalScript.weekendAwardMessage);
    }

    /// <summary>
    /// Yields one frame first, then waits until no notification is open, so the login window never
    /// stacks on another popup; any tutorial popup is destroyed after it appears.
    /// </summary>
    private IEnumerator showNameWindow()
    {
        yield return null;
        while (NotificationScreenScript.instance != null)
        {
            yield return null;
        }

        GameObject login = Instantiate(Resources.Load("Notification")) as GameObject;
        login.GetComponent<NotificationScreenScript>().loginWindow();

        if (TutorialPopUps.instance != null)
        {
            Destroy(TutorialPopUps.instance.gameObject);
        }
    }

    private void showLoginWindow()
    {
        StartCoroutine(showNameWindow());
    }

    /// <summary>
    /// A difference of 1, or of -30 to -27 (the last day of a 31-, 30-, 29- or 28-day month
    /// followed by the 1st), counts as the next day and extends the streak. Example: stored 28,
    /// today 1 gives -27, streak +1. The same day reuses the stored streak without saving. Any
    /// other gap resets the streak to 1.
    /// </summary>
    void bonusnow()
    {
        if (daydiff == 1 || daydiff == -30 || daydiff == -29 || daydiff == -28 || daydiff == -27)
        {
            AppPrefsNew.SetInt(GlobalScript.playerId + "p", current_date);//last login;
            AppPrefsNew.Flush();
            current_dat = AppPrefsNew.GetInt("working_days", 0);
            current_dat++;
            AppPrefsNew.SetInt("working_days", current_dat);
            AppPrefsNew.Flush();


        }
        else if (current_date == old_date)
        {
            current_dat = AppPrefsNew.GetInt("working_days", 0);
        }

        else
        {
            AppPrefsNew.SetInt(GlobalScript.playerId + "p", current_date);//last login;
            AppPrefsNew.Flush();
            current_dat = 1;
            AppPrefsNew.SetInt("working_days", current_dat);
            AppPrefsNew.Flush();
        }
        // The DailyBonus prefab is created only outside the tutorial, and the streak is passed in
        // as k.
        if (!AppPrefsNew.GetBool("IsStartingTut", true))
        {
            GameObject dailyBonus = Instantiate(Resources.Load("DailyBonus")) as GameObject;
            dailyBonus.GetComponent<DailyBonusScript>().k = current_dat;
        }
    }

    /// <summary>
    /// Switches on the sender's userData: 0 and 1 come from the mode buttons, 5 from the Facebook
    /// button and 6 from the info button; 2 to 4 open settings, about, or the video link.
    /// </summary>
    public void lowerpanelButtonPressed(UIButton sender)
    {
        switch ((int)sender.userData)
        {
            // Campaign: level 0, no multiplayer type, single-player mode, the header's back and
            // settings button hidden, map selection shown, and the menu deactivated.
            case 0://pursuit of king
                    if (SettingsLanlerio.isMusic)
                        loadingSoundRef.isbattlePrepareSound = true;
 
                    GlobalScript.level = 0;
                    PlayGameType.multiPlayType = MultiPlayType.None;
                    gameType = GameType.SinglePlayer;
                    UpperHeader.instance.ToggleBackSettingsButton(false);
                        MapSelectionLanlerio.instance.hideGameObject(false);
                    GlobalScript.gameStartedMulti=false;
                    gameObject.SetActive(false);
                    break;
                // Multiplayer: one-on-one with a bow, and the single-player fields reset (level
                // -1). Only store item 0 is shown, and the equipped-guns screen opens before the
                // menu deactivates.
                case 1://battles of archers
                    if (SettingsLanlerio.isMusic)
                        loadingSoundRef.isMultiPlayerMenuSound = true;
                    PlayGameType.multiPlayType = MultiPlayType.OneOnOne;
                    gameType = GameType.MultiPlayer;
                    GlobalScript.gameStartedMulti=false;
                    PlayGameType.singlePlayWeapon = SinglePlayWeapon.Bow;
                    PlayGameType.singlePlayGameType = SinglePlayGameType.None;
                    PlayGameType.singlePlayGameTypeLevel = -1;
                    UpperHeader.instance.ToggleBackSettingsButton(false);
                    ToggleBowVisibility(true);
                    EquippedGuns.instance.hideGameObject(false, false);
                    gameObject.SetActive(false);
                    break;
		    case 2: //SETTINGS
			    GameObject onlineHelpSetting= Instantiate(Resources.Load("SettingsScreen")) as GameObject;
			break;
                case 3://ABOUT US
                       GameObject aboutus = Instantiate(Resources.Load("AboutUs")) as GameObject;
                    break;
                case 4:
                        // Opens the fetched video link if there is one; otherwise a popup tells a
                        // network failure (NoInternet) apart from any other server error.
                        if (!string.IsNullOrEmpty(GetVideoLink.videoLink))
                        {
                            Application.OpenURL(GetVideoLink.videoLink);
                        }
                        else
                        {
                            GameObject notification10 = Instantiate(Resources.Load("Notification")) as GameObject;
                            notification10.GetComponent<NotificationScreenScript>().infoPopup("SORRY", (GetVideoLink.error == GetVideoLink.ErrorMode.NoInternet ? "There is a problem in network. Check your internet connection." : "Unable to reach server."));
                        }
                        break;
                // The whole case is skipped while Load_chat.once is true. Before the fbcoin
                // reward, or with it but logged out, the FacebookUI prefab is created (the second
                // case also sets pressed); when logged in with fbcoin, the share screen is shown
                // instead.
                case 5: //Connect page for FaceBook
            if(!Load_chat.once)
            {
                        if (!AppPrefsNew.GetBool("fbcoin", false))
                        {
                            Debug.Log("!!!!!!!! NOT LOGGED INaaaaaaaa???? " + _userLoggedIn);

                            GameObject FB2 = Instantiate(Resources.Load("FacebookUI")) as GameObject;
                        }
                        else if (AppPrefsNew.GetBool("fbcoin", false) && !_userLoggedIn)
                        {
                            pressed = true;
                            Debug.Log("!!!!!!!! NOT LOGGED INkkkkkkkkkkk???? " + _userLoggedIn);

                            GameObject FB2 = Instantiate(Resources.Load("FacebookUI")) as GameObject;
                        }
                        else if (AppPrefsNew.GetBool("fbcoin", false) && _userLoggedIn)
                        {
                            Debug.Log("!!!!!!!! NOT LOGGED INSSS???? " + _userLoggedIn);

                            facebookShare.instance.hideGameObject(false);

                        }
            }

                        break;

                case 6:
                        GameObject proLogin = Instantiate(Resources.Load("AboutUsScreen")) as GameObject;
                        break;




            }

    }

    private void Update()
    {
    }

	/// <summary>
	/// true activates only storeItems[index] and leaves the others as they are; false deactivates
	/// every item. index must be within the array.
	/// </summary>
	public void ToggleBowVisibility(bool val,int index=0)
	{
        if (val)
            UpdateStorePosition.instance.storeItems[index].SetActive(val);
        else
        {
            for (int i = 0; i < UpdateStorePosition.instance.storeItems.Length; i++)
            {
                UpdateStorePosition.instance.storeItems[i].SetActive(val);
            }
        }
	}

    /// <summary>
    /// The coroutine's zero-second wait moves the button handling out of the touch callback and
    /// onto a later frame.
    /// </summary>
    public void ButtonPressEffect(UIButton sender)
    {
        StartCoroutine(ButtonPressEffectCoRo(sender));
    }
    IEnumerator ButtonPressEffectCoRo(UIButton sender)
    {
        yield return new WaitForSeconds(0.0f);
        lowerpanelButtonPressed(sender);
    }

}
