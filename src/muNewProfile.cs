/*
 * Builds a profile screen with three bottom tabs. Each tab swaps in one child panel loaded from
 * Resources. Leaving the screen tears it down and returns to the previous menu. Start hides the
 * upper header, the equipped guns and the chat, lays out the background, tab bar and back button,
 * then calls lowerPanelButtonPressed with the initially selected tab so a panel appears at once.
 * Each tab press destroys the open panels, loads the one for the button's userData index and moves
 * the highlight frame onto that button. backPressed clears shared static state, restores the chat,
 * the header and the screen recorded in UpperHeader.prevMenuFlowScreen, then destroys the panels
 * and this object.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public class muNewProfile : MonoBehaviour
{
    /// <summary>
    /// Set in Start and cleared in backPressed.
    /// </summary>
    public static muNewProfile instance;
    public UIToolkit buttonToolkit;
    public UIToolkit commonToolkit;
    public UIToolkit textToolkit;

    private UISprite frame;
    private UISprite leaderBoardBackground;
    private UISprite tab2;
    private UISprite leaderBoardBackground1;
    private UISprite tab21;
    private UISprite img;
    private UIText text3;

    /// <summary>
    /// Hold the panel objects for each tab; OnDestroy sets them all back to null.
    /// </summary>
    public static GameObject platoon;
    public static GameObject createPlatoon;
    public static GameObject personal;
    public static GameObject searchPlatoon;

    GameObject upperHeader;
    public AudioClip buttonSound;
    /// <summary>
    /// Tab index: 0 opens the personal panel, 1 the legion panel and 2 the search panel, matching
    /// the order of statsS and each button's userData. Start disables the button whose index equals
    /// this value.
    /// </summary>
    public int selected = 0;
    private UIButton selectedButton;
    string[] statsS = new string[] { "PERSONAL", "LEGION", "SEARCH LEGION" };

    /// <summary>
    /// Width multiplier for the tab buttons: 1.11 on the _iphone5, _iphone6 and _iphone6p factors,
    /// so a 200-unit button becomes 222 units wide.
    /// </summary>
    float button_space = 1;
    /// <summary>
    /// Scales the back button; 0.8 on the iPhone factors and 1.0 otherwise.
    /// </summary>
    float scoreFactor = 1.0f;

    public void backPressed()
    {
        // Returns without doing anything while a loader indicator instance exists.
        if (LoaderIndicator.instance)
            return;

        statsS = null;
        instance = null;
        buttonSound = null;
        PlatoonProfile.personal_myInfo = false;

        LeaderBoardParsing.storageTable1 = null;
        LeaderBoardParsing.storageTable2 = null;
        LeaderBoardParsing.storageTabel3 = null;
        LeaderBoardParsing.storageTabel4 = null;
        LeaderBoardParsing.storageTabel5 = null;
        LeaderBoardParsing.show_loading_icon = false;
        PlatoonProfile.any_platoon = false;

        // Start destroyed the chat, so it is created again here if it is missing, with the
        // Load_chat flags reset.
        GameObject chat = GameObject.Find("ShowChat(Clone)");
        if (chat == null)
        {
            Debug.Log("Recreating CHAT from profile BACK!!!");
            GameObject go = Instantiate(Resources.Load("ShowChat")) as GameObject;
            Load_chat.once = false;
            Load_chat.forceClose = false;
        }

        // For LoadPrefab the flow moves to EquippedItems and shows the EquippedGuns object that
        // Start deactivated, or creates a new one. If the previous screen matches none of the
        // three cases, menuFlowScreen stays Profile.
        if (UpperHeader.prevMenuFlowScreen == MenuFlowScreens.LoadPrefab)
        {
            if (EquippedGuns.instance == null)
            {
                var loadLevel = Instantiate(Resources.Load("EquippedGuns"));
            }
            else if (EquippedGuns.instance != null)
            {
                EquippedGuns.instance.gameObject.SetActive(true);
            }
            UpperHeader.menuFlowScreen = MenuFlowScreens.EquippedItems;
        }
        else if (UpperHeader.prevMenuFlowScreen == MenuFlowScreens.MapSelection)
        {
            UpperHeader.menuFlowScreen = MenuFlowScreens.MapSelection;
            MapSelectionLanlerio.instance.hideGameObject(false);
        }
        else if (UpperHeader.prevMenuFlowScreen == MenuFlowScreens.SquadSelector)
        {
            UpperHeader.menuFlowScreen = MenuFlowScreens.SquadSelector;
            SquadSelectionScript.instance.hideGameObject(false);
        }
        // Brings back the header that Start found and hid; if the header was never found, upperHeader is
        // null and this throws.
        upperHeader.SetActive(true);
        if (createPlatoon != null)
        {
            Destroy(createPlatoon);
        }
        if (personal != null)
        {
            Destroy(personal);
        }
        if (platoon != null)
        {
            Destroy(platoon);
        }
        if (searchPlatoon != null)
        {
            Destroy(searchPlatoon);
        }
        Destroy(gameObject);
    }

    void Start()
    {
        instance = this;
        Debug.Log("Profile is ONN!!!");
        upperHeader = GameObject.Find("UpperHeader(Clone)");
        // GameObject.Find only returns active objects, so the header must be active here.
        // EquippedGuns.instance must also exist on the next line.
        upperHeader.SetActive(false);
        EquippedGuns.instance.gameObject.SetActive(false);
        UpperHeader.menuFlowScreen = MenuFlowScreens.Profile;
        //chat hiding
        GameObject chat = GameObject.Find("ShowChat(Clone)");
        Destroy(chat);
        LeaderBoardParsing.show_loading_icon = true; 

        // On a 960x640 screen the letter gap is widened, and the tab titles are scaled up later.
        text3 = new UIText (textToolkit, "Go_32", "Go_32.png");
        if (Screen.width == 960 && Screen.height == 640)
        {
            text3.letterGapControl = 1.07f;
        }

        // Only these DEVICEFACTOR values create leaderBoardBackground, which the positioning call
        // after this chain needs.
        if (SceneLoader.DEVICEFACTOR == "_ipad2" || SceneLoader.DEVICEFACTOR == "_ipad3")
        {
            leaderBoardBackground = commonToolkit.addSprite("shop_icon_bg.jpg", 0, 0);
            leaderBoardBackground.setSize(Screen.width, 0.8675f * Screen.height);
            scoreFactor = 1.0f;
        }
        else if (SceneLoader.DEVICEFACTOR == "_iphone4")
        {
            leaderBoardBackground = commonToolkit.addSprite("shop_icon_bg.jpg", 0, 0);
            leaderBoardBackground.setSize(Screen.width, 0.8675f * Screen.height);
            button_space = 1f;
            scoreFactor = 0.8f;
        }
        else if (SceneLoader.DEVICEFACTOR == "_iphone5")
        {
            button_space = 1.1f;
            if (SceneLoader.DEVICEFACTOR == "_iphone5")
            {
                button_space = 1.11f;
            }
            scoreFactor = 0.8f;
            leaderBoardBackground = commonToolkit.addSprite("shop_icon_bg.jpg", 0, 0);
            leaderBoardBackground.setSize(Screen.width, 0.8675f * Screen.height);
        }
        else if (SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            button_space = 1.11f;
            scoreFactor = 0.8f;
            leaderBoardBackground = commonToolkit.addSprite("shop_icon_bg.jpg", 0, 0);
            leaderBoardBackground.setSize(Screen.width, 0.8675f * Screen.height);
        }
        else if (SceneLoader.DEVICEFACTOR == "_iphone6p")
        {
            button_space = 1.11f;
            scoreFactor = 0.8f;
            leaderBoardBackground = commonToolkit.addSprite("shop_icon_bg.jpg", 0, 0);
            leaderBoardBackground.setSize(Screen.width, 0.8675f * Screen.height);
        }

        leaderBoardBackground.positionFromTopLeft(0f, 0f);

        UISprite bar = commonToolkit.addSprite ("Bar_glow.png", 0, 0, -2);
        bar.setSize(Screen.width, Screen.height * 0.1f);
        bar.parentUIObject = leaderBoardBackground;
        bar.positionFromTop(0.002f);

        // This hidden sprite is used only for its size. The bar behind the tabs is 1.2 times its
        // height, and the layout spacing is 1% of its width.
        UISprite tab = buttonToolkit.addSprite("profile button.png", 0, 0);
        tab.hidden = true;

        UISprite bg2 = commonToolkit.createBackground("White.png",
            (float)(Screen.width + 10), (tab.height * 1.2f), new Color(0, 0, 0, GlobalScript.buttonbgAlpha), -1);

        bg2.positionFromBottom(-0f);
        UIHorizontalLayout lowerPanelTabs = new UIHorizontalLayout((int)(tab.width * 0.01f));
        for (int i = 0; i < 3; i++)
        {
            var btn = UIButton.create(buttonToolkit, "profile button.png", "profile button.png", 0, 0, -2);
            btn.showScaleAnim = true;
            // The tab index read back by lowerPanelButtonPressed to pick a panel.
            btn.userData = i;
            btn.onTouchUpInside += lowerPanelButtonPressed;

            btn.showScaleAnim = true;
            btn.touchDownSound = buttonSound;

            btn.setSize(btn.width * button_space, btn.height);
            UITextInstance title1 = text3.addTextInstance(statsS[i], 0, 0, 1f, -3);
            title1.parentUIObject = btn;
            if (Screen.width == 960 && Screen.height == 640)
            {
                title1.scale = new Vector3(1.1f, 1.1f, 1.1f);
            }
            title1.positionCenter();
            title1.color = GlobalScript.creamColor;

            // The initially selected button is remembered and disabled, and the highlight frame is
            // attached to it below.
            if (i == selected)
            {
                selectedButton = btn;
                selectedButton.disabled = true;
            }
            lowerPanelTabs.addChild(btn);
        }
        lowerPanelTabs.matchSizeToContentSize();
        lowerPanelTabs.parentUIObject = bg2;
        lowerPanelTabs.positionFromCenter(0.02f,0f);

        // The frame must exist before lowerPanelButtonPressed runs, because that method moves it
        // onto whichever button is pressed.
        frame = buttonToolkit.addSprite("profile button press.png", 0, 0, -2);
        frame.parentUIObject = selectedButton;
        frame.setSize(selectedButton.width, selectedButton.height);
        frame.positionFromLeft(0);
        frame.refreshPosition();

        UIButton bacBtn = UIButton.create(buttonToolkit, "Back button.png", "Back button.png", 0, 0, -2);
        bacBtn.showScaleAnim = true;
        bacBtn.setSize(bacBtn.width * scoreFactor, bacBtn.height * 1.1f* scoreFactor);
        bacBtn.positionFromTopLeft(0.013f, 0.009f);
        // userData 0 is the only value for which backButtonPressed calls backPressed.
        bacBtn.userData = 0;
        bacBtn.onTouchUpInside += backButtonPressed;

        // Offsets of half the button height on every side enlarge the touch area; for a 60-unit
        // button the area grows by 30 units on each side.
        bacBtn.normalTouchOffsets = bacBtn.highlightedTouchOffsets = new UIEdgeOffsets((int)(bacBtn.height / 2), (int)(bacBtn.height / 2), (int)(bacBtn.height / 2), (int)(bacBtn.height / 2));
        // Shows the first panel. The button swap at the end of the handler re-enables and
        // re-disables this same button.
        lowerPanelButtonPressed(selectedButton);
    }

    void OnDestroy()
    {
        platoon = null;
        createPlatoon = null;
        personal = null;
        searchPlatoon = null;
        // Hides any loader still showing when the screen goes away.
        if (LoaderIndicator.instance)
        {
            LoaderIndicator.HideLoader();
        }
        Debug.Log("In munewprofile on destroy called");
    }


    public void LoadPlatoon_profile()
    {
    }

    void lowerPanelButtonPressed(UIButton sender)
    {
        // Stops coroutines running on this component before the panels change.
        StopAllCoroutines();
        SearchPlatoon.searchplatoon = false;
        // Any create-legion panel is closed on every tab change.
        if (createPlatoon != null)
        {
            Destroy(createPlatoon);
        }
        selected = (int)sender.userData;
        if (selected == 0)
        {
            // When any_platoon is set while myplatoonInfo is false, the personal tab clears that
            // flag and storageTabel5 before it opens.
            if (PlatoonProfile.any_platoon && PersonelProfile.myplatoonInfo == false)
            {
                PlatoonProfile.any_platoon = false;
                LeaderBoardParsing.storageTabel5 = null;
            }

            //prepare for the screen
            if (personal != null)
            {
                Destroy(personal);
            }
            if (platoon != null)
            {
                Destroy(platoon);
            }
            if (searchPlatoon != null)
            {
                Destroy(searchPlatoon);
            }
            personal = Instantiate(Resources.Load("PersonalProfile")) as GameObject;
            personal.transform.parent = gameObject.transform;
            // DontRequireReceiver means no error is raised if the panel has no
            // load_Mypersonal_data method.
            personal.SendMessage("load_Mypersonal_data", SendMessageOptions.DontRequireReceiver);

            PlatoonProfile.personal_myInfo = false;

        }
        else if (selected == 1)
        {
            PlatoonProfile.show_options = true;
            if (personal != null)
            {
                Destroy(personal);
            }
            if (platoon != null)
            {
                Destroy(platoon);
            }
            if (searchPlatoon != null)
            {
                Destroy(searchPlatoon);
            }
            // The flag is set before the legion panel is created and myPlatoon is called on it.
            PlatoonProfile.personal_myInfo = true;
            platoon = Instantiate(Resources.Load("PlatoonProfile")) as GameObject;
            platoon.GetComponent<PlatoonProfile>().myPlatoon();
            platoon.transform.parent = gameObject.transform;
        }
        else if (selected == 2)
        {
            if (personal != null)
            {
                Destroy(personal);
            }
            if (platoon != null)
            {
                Destroy(platoon);
            }
            searchPlatoon = Instantiate(Resources.Load("SearchPlatoon")) as GameObject;
            searchPlatoon.transform.parent = gameObject.transform;
            PlatoonProfile.personal_myInfo = false;
        }
        // Re-enables the previous tab, then disables and highlights the pressed one so it cannot
        // be pressed again. The frame is re-parented and repositioned onto it.
        selectedButton.disabled = false;
        selectedButton = sender;
        selectedButton.disabled = true;
        selectedButton.highlighted = true;
        frame.parentUIObject = selectedButton;
        frame.positionFromLeft(0);
        frame.refreshPosition();
    }

    void backButtonPressed(UIButton sender)
    {
        // The sender's userData is stored in selected, the same field the tabs use.
        selected = (int)sender.userData;
        if (selected == 0)
        {
            backPressed();
        }
    }

}
