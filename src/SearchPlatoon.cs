/*
 * Builds a "Search Legion" screen: the layout is made of UIToolkit sprites, while the typed text,
 * result names and row tap areas are drawn each frame in OnGUI. Start lays out the header, search
 * box and button. It then either reuses the cached LeaderBoardParsing.storageTabel4 or starts a
 * search with the empty string, with Search_Platoon registered as parseData.onDataLoaded6.
 * Search_Platoon builds only the first result row; Update adds one more row through load_others
 * every sixth frame, and OnGUI draws names only for the display_count rows built so far. Tapping a
 * built row destroys this screen and opens a PlatoonProfile instance with the response and the row
 * index.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
public class SearchPlatoon : MonoBehaviour
{
	
	/// <summary>
	/// Supplies the background sprite for the search box and the buttons; its
	/// useOutsideTouchControl flag also switches off all OnGUI drawing and touch tracking.
	/// </summary>
	public UIToolkit Toolkit1;
    public UIToolkit textToolkit;
    public UIToolkit platoonSymbolkit;
    public UIToolkit Toolkit2;
    /// <summary>
    /// Open keyboard while the search box is being edited; null when closed, and both OnGUI and
    /// Update check it before use.
    /// </summary>
    TouchScreenKeyboard keyboard;
    /// <summary>
    /// Current search text, capped at 20 characters in OnGUI; the search button ignores it when it
    /// is blank after trimming.
    /// </summary>
    string stringToEdit = string.Empty;
    UISprite leaderBoardBackground;
    UISprite tab2;
    UISprite img;
    UISprite search_Tab;


    /// <summary>
    /// text2 is set to this same UIText in Start, so rows drawn through text1 and text2 share one
    /// font and one letter gap.
    /// </summary>
    UIText text1;
    UIText text3;
    UIText text2;

    public GUISkin mySkin;
    /// <summary>
    /// 1 once Search_Platoon has built the first row, which lets OnGUI draw names and tap areas; a
    /// new search or a row tap resets it to 0.
    /// </summary>
    int selected = 0;

    float score_factor = 1f;

    bool Button_pressed = true;

    int device_factor = 1;

    /// <summary>
    /// Row sprites in result order, so entry i belongs to searchResults[i]; a skipped first result
    /// is held as null.
    /// </summary>
    private List<UISprite> friendslist;
    private UIScrollableVerticalLayout uiScroll;
    LeaderBoardParsing parseData;
    float time;
    int depth;

	UIButton searchButton;
	public AudioClip buttonSound;

    float font_margin;
    /// <summary>
    /// Number of rows built so far, which is also the index of the next result load_others builds;
    /// 0 stops Update from adding rows.
    /// </summary>
    int  display_count;
    /// <summary>
    /// Cleared once a press moves 10 * screenFactor pixels or more, so a scroll drag does not also
    /// open a row.
    /// </summary>
    bool can_touch = true;
    float touch_begin;
    float touch_end;

    /// <summary>
    /// Seconds since the cursor last went blank; drives the blinking cursor string below.
    /// </summary>
    float blink_count;
    string blink_coursr = "l";

    ArrayList searchResults;

    /// <summary>
    /// Set to true when a row tap opens the platoon profile from this screen.
    /// </summary>
    public static bool searchplatoon;

    /// <summary>
    /// Screen height relative to 768; scales the drag threshold, e.g. a 1536-pixel-high screen
    /// needs a 20-pixel move to count as a drag.
    /// </summary>
    float screenFactor;
    OSFontToTexture OFT;
	/// <summary>
	/// Drops the references held by this component and empties the row list when the screen object
	/// is destroyed.
	/// </summary>
	void OnDestroy ()
	{
		stringToEdit = string.Empty;
		uiScroll = null;
		mySkin = null;
		searchButton = null;
		keyboard = null;
		text1 = null;
		text3 = null;
		text2 = null;
		leaderBoardBackground = null;
		tab2 = null;
		img = null;
		search_Tab = null;
		if(friendslist!=null){
			friendslist.Clear();
		}
		buttonSound = null;
	}
    /// <summary>
    /// Layout depends on SceneLoader.DEVICEFACTOR: the iPhone factors get their own scales, offsets
    /// and search box widths, and the rest use widths derived from Screen.width.
    /// </summary>
    void Start()
    {
        screenFactor = Screen.height / 768f;
        OFT = gameObject.AddComponent<OSFontToTexture>();
        depth = gameObject.GetComponent<UI>().drawDepth;
        // Moves this screen 0.1 units toward the camera on the z axis.
        gameObject.transform.position -= Vector3.forward * 0.1f;
        parseData = gameObject.AddComponent<LeaderBoardParsing>();

        text1 = new UIText(textToolkit, "Go_24", "Go_24.png");
        text2 = text1;
        text3 = new UIText(textToolkit, "Go_32", "Go_32.png");

        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            text3.letterGapControl = 1.07f;
            text1.letterGapControl = 1.07f;
            text2.letterGapControl = 1.07f;
        }
        TouchScreenKeyboard.hideInput = false;

		// A skin is loaded only on _ipad3 or on an 800-pixel-wide screen; on every other device
		// the skin assigned in the inspector is kept.
		if (SceneLoader.skinDeviceFactor == "_ipad3")
		{
            if (Screen.width == 2560)
            {
                mySkin = Resources.Load("NewGuiSkin_android big") as GUISkin;
            }
            else
            {
                mySkin = Resources.Load("NewGuiSkin_ipad3") as GUISkin;
            }
		}
        else if (Screen.width == 800)
        {
            mySkin = Resources.Load("NewGuiSkin_android small") as GUISkin;
        }
	

		


        if (SceneLoader.DEVICEFACTOR == "_ipad2" || SceneLoader.DEVICEFACTOR == "_ipad3")
        {

            if (SceneLoader.DEVICEFACTOR == "_ipad3")
            {
                // device_factor doubles the scroll layout's item spacing and font_margin on
                // _ipad3.
                device_factor = 2;
            }


        }
        else if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5")
        {
            score_factor = 0.95f;
        }
        else if (SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            score_factor = 0.95f;
        }
        else if (SceneLoader.DEVICEFACTOR == "_iphone6p")
        {
            score_factor = 0.95f;
        }
        leaderBoardBackground = Toolkit2.addSprite("Bar_BG.png", 0, 0);
        leaderBoardBackground.setSize(Screen.width, 0.8675f * Screen.height);
        leaderBoardBackground.positionFromTopLeft(0f, 0f);
        // The background stays invisible and serves as the parent and size reference for the
        // scroll list and the OnGUI title.
        leaderBoardBackground.color = Color.clear;

        img = Toolkit2.addSprite("Green bar 2.png", 0, 0);
        img.setSize(leaderBoardBackground.width - 25f, img.height * 0.95f * 2.015f);
        img.parentUIObject = leaderBoardBackground;
        // Centres img horizontally as a fraction of the parent width, e.g. a 1024-wide background
        // and a 999-wide bar give (1024 - 999) / 2 / 1024 ≈ 0.0122.
        img.positionFromTopLeft(0.108f, (leaderBoardBackground.width - img.width) / 2f / leaderBoardBackground.width);
        img.hidden = true;
        img.color = new Color(239f / 255, 140f / 255, 0f);

        UISprite blur = Toolkit2.addSprite("Green bar 2.png", 0, 0);
        blur.setSize(leaderBoardBackground.width * 0.98f, blur.height * 1.1f * 2.015f);
        blur.parentUIObject = leaderBoardBackground;
        blur.positionFromTop(0.095f);
        blur.hidden = true;

        UITextInstance tab2text = text3.addTextInstance("Search Legion :", 0, 0, 1, 0);
        tab2text.parentUIObject = img;
        tab2text.color = GlobalScript.creamColor;

        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5"  || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            tab2text.scale = new Vector3(1.1f, 1.1f, 1.1f);
        }

        if (SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p")
        { tab2text.positionFromLeft(-0.022f, 0.080f);
        }
        else{
          tab2text.positionFromLeft(0.125f, 0.060f);  
        }

       
        // Search box width depends on the device; e.g. on _iphone6p with a 1920-wide screen it is
        // 1620 * 1 * 0.31 = 502.2 pixels.
        if (SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone4")
        {
            if (Screen.width == 800)
            {
                search_Tab = Toolkit1.createBackground("chat box.png", 248, Screen.height * 0.06f, 1);
            }
            else
            {
                search_Tab = Toolkit1.createBackground("chat box.png", 297.6f, Screen.height * 0.06f, 1);
            }
        }
        else if (SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            search_Tab = Toolkit1.createBackground("chat box.png", 348.75f, Screen.height * 0.06f, 1);
        }
        else if (SceneLoader.DEVICEFACTOR == "_iphone6p")
        {
            search_Tab = Toolkit1.createBackground("chat box.png", 1620 * (Screen.width / 1920f) * 0.31f, Screen.height * 0.06f, 1);
        }
        else
        {
            search_Tab = Toolkit1.createBackground("chat box.png", Screen.width * 0.31f, Screen.height * 0.06f, 1);
        }

        search_Tab.parentUIObject = img;
        search_Tab.positionFromLeft(0.100f, 0.345f);

        if (SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p")
        {
            search_Tab.positionFromLeft(-0.022f, 0.345f);
        }

        // Fully transparent button laid over the search box and sized to it; its touch opens the
        // keyboard through button_Action.
        UIButton box = UIButton.create(Toolkit1, "chat box.png", "chat box.png", 0, 0);
        box.setSize(search_Tab.width, search_Tab.height);
        box.parentUIObject = img;
        box.positionFromLeft(0.100f, 0.345f);
        box.setName("DummySearchBtn");
        box.onTouchUpInside += button_Action;
        box.color = new Color(1f, 1f, 1f, 0f);

        if (SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p")
        {
            box.positionFromLeft(-0.022f, 0.345f);
        }

		searchButton = UIButton.create(Toolkit1, "Speed up button.png", "Speed up button.png", 0, 0);
		searchButton.showScaleAnim = true;
		searchButton.setSize(searchButton.width*0.9f , searchButton.height*0.9f);
        searchButton.parentUIObject = img;
        searchButton.setName("search");
        searchButton.onTouchUpInside += button_Action;
		searchButton.touchDownSound = buttonSound;

        if (SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p")
        {
            searchButton.positionFromLeft(-0.02f, 0.730f);

        }
        else
        {
            searchButton.positionFromLeft(0.088f, 0.730f);
        }

        UITextInstance searchbtnTxt = text3.addTextInstance("SEARCH", 0, 0, 1, 0);
        searchbtnTxt.color = GlobalScript.creamColor;
        searchbtnTxt.parentUIObject = searchButton;
        searchbtnTxt.positionCenter();

        UISprite tab1sprite = Toolkit2.addSprite("Line.png", 0, 0);
        tab1sprite.setSize(img.width - 6, 2);
        tab1sprite.parentUIObject = img;
        tab1sprite.positionFromBottom(1.009f);

        // The callback is assigned before search_platoon is called so that the response can reach
        // Search_Platoon.
        if (LeaderBoardParsing.storageTabel4 == null)
        {
            parseData.onDataLoaded6 = Search_Platoon;
            LeaderBoardParsing.delay_time1 = DateTime.Now.Millisecond;
            LeaderBoardParsing.Secdelay_time1 = DateTime.Now.Second;
            LeaderBoardParsing.display_delay_time = true;
            parseData.search_platoon(stringToEdit);
        }
        else if (LeaderBoardParsing.storageTabel4 != null)
        {
            // The cached table is copied into jsonSearchedPlatoons before Search_Platoon runs,
            // because Search_Platoon reads its results from there.
            parseData.onDataLoaded6 = Search_Platoon;
            parseData.jsonSearchedPlatoons = LeaderBoardParsing.storageTabel4;
            Search_Platoon();
        }
        font_margin = 13 * device_factor;
    }

    /// <summary>
    /// Handles both the search button and the transparent search-box button, which it tells apart
    /// by the name set in Start; Update also calls it with searchButton when the keyboard reports
    /// done.
    /// </summary>
    public void button_Action(UIButton sender)
    {
        if (sender.Name == "search")
        {
            if (stringToEdit.Trim() != string.Empty)
            {

                if (keyboard != null)
                {
                    keyboard.active = false;
                    keyboard = null;
                }
                LeaderBoardParsing.show_loading_icon = true;
                Button_pressed = true;
                // Setting display_count to 0 stops Update from adding rows for the old results
                // until the new response builds a first row again.
                display_count = 0;
                time = 0;
                LeaderBoardParsing.delay_time1 = DateTime.Now.Millisecond;
                LeaderBoardParsing.Secdelay_time1 = DateTime.Now.Second;
                parseData.search_platoon(stringToEdit);
                // Removes the old rows and hides the list; selected = 0 keeps OnGUI from indexing
                // into the cleared friendslist.
                removeChilds(uiScroll);
                selected = 0;
            }
        }
        else if (sender.Name == "DummySearchBtn" )
        {
            TouchScreenKeyboard.hideInput = false;
            // A new keyboard is opened only when none is held or the system keyboard is hidden;
            // either way it is seeded with the current text so editing resumes where it left off.
            if (keyboard == null || !TouchScreenKeyboard.visible)
            {
                keyboard = TouchScreenKeyboard.Open(string.Empty, TouchScreenKeyboardType.Default, false, false, false, false,"Legion Name");
                Debug.Log(">> Kb NUll Legion<<");

            }
            else Debug.Log(">> Kb NOT NUll Legion<<");

            keyboard.text = stringToEdit;

        }


    }

    /// <summary>
    /// Removes every child of one row: child sprites go back through their manager, and text
    /// instances are detached and destroyed.
    /// </summary>
    private void removeChild(UISprite sprite)
    {
        if (sprite != null)
        {
            int count = sprite.client.transform.childCount;
            // The count is read once and child 0 is taken each time, because each removal shifts
            // the remaining children down.
            for (int i = count; i > 0; --i)
            {
                Transform child = sprite.client.transform.GetChild(0);
                UIObject childSprite = child.GetComponent<UIElement>().UIObject;
                if (childSprite is UISprite)
                {
                    (childSprite as UISprite).manager.removeElement(childSprite as UISprite);
                }
                else
				{
					(childSprite as UITextInstance).parentUIObject = null;
					(childSprite as UITextInstance).destroy();
				}
            }
        }
    }
    /// <summary>
    /// Empties the result list: each row's children are removed before the row itself, then the
    /// layout is cleared, hidden and scrolled back to the top, ready for Search_Platoon to reuse
    /// it.
    /// </summary>
    private void  removeChilds(UIScrollableVerticalLayout sprite)
    {
        if (sprite != null)
        {
            int count = sprite.client.transform.childCount;
            for (int i = count; i > 0; --i)
            {
                Transform child = sprite.client.transform.GetChild(0);
                UIObject childSprite = child.GetComponent<UIElement>().UIObject;
                if (childSprite is UISprite)
                {
                    removeChild(childSprite as UISprite);
                    (childSprite as UISprite).manager.removeElement(childSprite as UISprite);
                }
            }
            sprite.Clear();
            sprite.hidden = true;
            sprite.scrollTo(0);
            if (friendslist != null)
            {
                friendslist.Clear();
            }
        }
    }
   

   /// <summary>
   /// Registered as parseData.onDataLoaded6 and also called directly for cached results. It reuses
   /// a hidden layout or creates a new one, then builds only row 0 and leaves the rest to
   /// load_others.
   /// </summary>
   public void Search_Platoon()
    {
        friendslist = new List<UISprite>();

        // A layout hidden by removeChilds is shown again; a missing or visible layout is replaced
        // by a new one.
        if (uiScroll != null && uiScroll.hidden)
        {
            uiScroll.hidden = false;
        }
        else
        {
            uiScroll = new UIScrollableVerticalLayout(Toolkit2, 2 * device_factor);
            uiScroll.setSize(leaderBoardBackground.width * 1.0f, leaderBoardBackground.height * 0.66f);
            uiScroll.parentUIObject = leaderBoardBackground;
            uiScroll.allowTouchBeganWhenMovedOver = false;
            uiScroll.positionFromTopLeft(0.3f, 0.0305f);
            switch (SceneLoader.Device_Type){
                        case DeviceResolutionType.IphoneWide:
                        case DeviceResolutionType.Iphone6:
                        case DeviceResolutionType.Iphone6p:
                            uiScroll.positionFromTopLeft(0.3f, 0.015f);
                            break;
            }
        }

        // endUpdates runs only in the branch below where at least one result exists.
        uiScroll.beginUpdates();
        if (parseData.jsonSearchedPlatoons != null)
        {
            // searchResults keeps the last result array if the new response has no table, so stale results
            // can be rebuilt.
            searchResults = (ArrayList)parseData.jsonSearchedPlatoons["data"];
        }

        if (searchResults != null && searchResults.Count > 0)
        {
            // Runs once, for index 0 only; Update adds the later rows.
            for (int i = 0; i < 1; i++)
            {
                UISprite friendListItem = Toolkit2.addSprite("Green bar 2.png", 0, 0);
                if (SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p")
                {
                    friendListItem.scale = new Vector3(1.15f, 1f, 1f);
                }
                
                Hashtable tabel2 = (Hashtable)searchResults[i];

                // A first entry whose id is "0" produces no row; a null placeholder keeps
                // friendslist aligned with the results and later rows still load.
                if (tabel2["id"].ToString() != "0")
                {
                    UITextInstance Firstoption = text1.addTextInstance(tabel2["members"].ToString() + "/50", 0, 0, 1, 0);
                    Firstoption.color = GlobalScript.creamColor;
                    Firstoption.parentUIObject = friendListItem;
                    if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5"  || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
                    {
                        Firstoption.scale = new Vector3(1.2f, 1.2f, 1.2f);
                    }
                    Firstoption.positionFromLeft(0.032f);

                    UITextInstance Secondoption;
                    if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
                    {
                        Secondoption = text1.addTextInstance("Tap to view details", 0, 0, 1.2f, 0);
                    }
                    else
                    {
                        Secondoption = text1.addTextInstance("Tap to view details", 0, 0, 1, 0);
                    }
                    Secondoption.color = GlobalScript.creamColor;
                    Secondoption.parentUIObject = friendListItem;
                    if (SceneLoader.DEVICEFACTOR == "_iphone4")
                    {
                         Secondoption.positionFromCenter(0f, 0.1f);
                    }
                    else
                    {
                        Secondoption.positionCenter();
                    }
                    UITextInstance threeOption;
                        // "{0:#,#}" would print a zero score as an empty string, so a "0" score is
                        // written out literally; e.g. 1234567 becomes "1,234,567".
                        if (tabel2["score"].ToString() !="0")
                        {
                            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
                            {
                                // int.Parse throws if the score text is not a whole number.
                                threeOption = text2.addTextInstance(String.Format("{0:#,#}", int.Parse(tabel2["score"].ToString())), 0, 0, 1.2f, 0, GlobalScript.orangeNameColor);
                            }
                            else
                            {
                                threeOption = text2.addTextInstance(String.Format("{0:#,#}", int.Parse(tabel2["score"].ToString())), 0, 0, 1, 0, GlobalScript.orangeNameColor);
                            }
                        }
                        else
                        {
                            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
                            {
                                threeOption = text2.addTextInstance("0", 0, 0, 1.2f, 0, GlobalScript.orangeNameColor);
                            }
                            else
                            {
                                threeOption = text2.addTextInstance("0", 0, 0, 1, 0, GlobalScript.orangeNameColor);
                            }
                        }
                        threeOption.parentUIObject = friendListItem;
                        // Centres the score vertically as a fraction of row height, e.g. an
                        // 80-high row and 30-high text give (80 - 30) / 2 / 80 = 0.3125.
                        threeOption.positionFromTopRight((friendListItem.height - threeOption.height) / 2 / friendListItem.height, 0.12f);



                        UISprite symbol = platoonSymbolkit.addSprite(tabel2["symbol"].ToString(), 0, 0, 0);
                        symbol.parentUIObject = friendListItem;
                        symbol.positionFromTopLeft((friendListItem.height - symbol.height) / 2 / friendListItem.height, 0.1f);

                        UISprite vertical_line = Toolkit2.addSprite("Vertical line for bar.png", 0, 0);
                        vertical_line.parentUIObject = friendListItem;
                        vertical_line.positionFromLeft(0.09f);

                        UISprite medalImage = Toolkit2.addSprite("Medal.png", 0, 0);
                        medalImage.parentUIObject = friendListItem;
                        medalImage.positionFromTopRight((friendListItem.height - medalImage.height) / 2 / friendListItem.height, 0.065f);

                        friendListItem.userData = i;
                        friendslist.Add(friendListItem);

                        uiScroll.addChild(friendListItem);
                        // The list height is set from the total result count when the first row is
                        // added, so the later rows from load_others fit without another resize;
                        // e.g. 3 results with 60-pixel rows give 3 * 60 * 1.2 = 216.
                        if (searchResults.Count < 6)
                        {
                            uiScroll.setSize(leaderBoardBackground.width, (searchResults.Count) * friendListItem.height * 1.2f);
                        }
                        else
                        {
                            uiScroll.setSize(leaderBoardBackground.width * 1.0f, leaderBoardBackground.height * 0.68f);  
                            switch (SceneLoader.Device_Type){
                                    case DeviceResolutionType.Iphone:
                                        uiScroll.setSize(leaderBoardBackground.width * 1.0f, leaderBoardBackground.height * 0.60f);
                                        uiScroll.positionFromTopLeft(0.35f, 0.0305f);
                                        break;
                                    case DeviceResolutionType.IphoneWide:
                                    case DeviceResolutionType.Iphone6:
                                    case DeviceResolutionType.Iphone6p:
                                        uiScroll.setSize(leaderBoardBackground.width * 1.0f, leaderBoardBackground.height * 0.60f);
                                        uiScroll.positionFromTopLeft(0.35f, 0.015f);
                                        break;
                            }
                        }
                        display_count = 1;
                }
                else
                {
                    // The placeholder still sets display_count to 1, so Update goes on to build
                    // rows 1 and later even though row 0 is skipped.
                    friendslist.Add(null);
                    display_count = 1;
                }
            }
            uiScroll.endUpdates();
            selected = 1;
        }

        // Runs even when there are no results, so the loading icon always goes away once a
        // response is handled.
        LeaderBoardParsing.show_loading_icon = false;
    }

    /// <summary>
    /// Builds the row for searchResults[display_count] with the same layout as Search_Platoon, then advances
    /// display_count. userData holds the result index, matching the position in friendslist.
    /// </summary>
    void load_others()
    {
        UISprite friendListItem = Toolkit2.addSprite("Green bar 2.png", 0, 0);
        if (SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p")
        {
            friendListItem.scale = new Vector3(1.15f, 1f, 1f);
        }

        // Unlike row 0 in Search_Platoon, there is no id check here, so every later result gets a
        // row.
        Hashtable tabel2 = (Hashtable)searchResults[display_count];

        UITextInstance Firstoption = text1.addTextInstance(tabel2["members"].ToString() + "/50", 0, 0, 1, 0);
        Firstoption.color = GlobalScript.creamColor;
        Firstoption.parentUIObject = friendListItem;
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            Firstoption.scale = new Vector3(1.2f, 1.2f, 1.2f);
        }
        Firstoption.positionFromLeft(0.032f);

        UITextInstance Secondoption;
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            Secondoption = text1.addTextInstance("Tap to view details", 0, 0, 1.2f, 0);
        }
        else
        {
            Secondoption = text1.addTextInstance("Tap to view details", 0, 0, 1, 0);
        }
        Secondoption.color = GlobalScript.creamColor;
        Secondoption.parentUIObject = friendListItem;
        if (SceneLoader.DEVICEFACTOR == "_iphone4")
        {
            Secondoption.positionFromCenter(0f, 0.1f);
        }
        else
        {
            Secondoption.positionCenter();
        }
        UITextInstance threeOption;
        if (tabel2["score"].ToString() != "0")
        {
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
            {
                threeOption = text2.addTextInstance(String.Format("{0:#,#}", int.Parse(tabel2["score"].ToString())), 0, 0, 1.2f, 0, GlobalScript.orangeNameColor);
            }
            else
            {
                threeOption = text2.addTextInstance(String.Format("{0:#,#}", int.Parse(tabel2["score"].ToString())), 0, 0, 1, 0, GlobalScript.orangeNameColor);
            }
        }
        else
        {
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
            {
                threeOption = text2.addTextInstance("0", 0, 0, 1.2f, 0, GlobalScript.orangeNameColor);
            }
            else
            {
                threeOption = text2.addTextInstance("0", 0, 0, 1, 0, GlobalScript.orangeNameColor);
            }
        }
        threeOption.parentUIObject = friendListItem;
        threeOption.positionFromTopRight((friendListItem.height - threeOption.height) / 2 / friendListItem.height, 0.12f);

        UISprite symbol = platoonSymbolkit.addSprite(tabel2["symbol"].ToString(), 0, 0, 0);
        symbol.parentUIObject = friendListItem;
        symbol.positionFromTopLeft((friendListItem.height - symbol.height) / 2 / friendListItem.height, 0.1f);

        UISprite vertical_line = Toolkit2.addSprite("Vertical line for bar.png", 0, 0);
        vertical_line.parentUIObject = friendListItem;
        vertical_line.positionFromLeft(0.09f);

        UISprite medalImage = Toolkit2.addSprite("Medal.png", 0, 0);
        medalImage.parentUIObject = friendListItem;
        medalImage.positionFromTopRight((friendListItem.height - medalImage.height) / 2 / friendListItem.height, 0.065f);

        // friendslist already holds display_count entries at this point, so this row lands at the
        // same index it records.
        friendListItem.userData = display_count;
        friendslist.Add(friendListItem);

        uiScroll.addChild(friendListItem);

        display_count++;
    }

    /// <summary>
    /// Runs on every GUI event. It tracks whether the current press is a tap or a drag, draws the
    /// title, the search text with its blinking cursor, and a name over each built row, and handles
    /// row taps.
    /// </summary>
    void OnGUI()
    {
        if (parseData != null)
        {
            // While outside touch control is on, the parser is told to hide its loader and nothing
            // below is drawn.
            parseData.hideloader = Toolkit1.useOutsideTouchControl;
        }
        if (Toolkit1.useOutsideTouchControl)
        {
            return;
        }
        // Mouse input is checked first; touch phases are read only when no mouse button event
        // applies in this call.
        if (Input.GetMouseButtonDown(0))
        {
            can_touch = true;
            touch_begin = Input.mousePosition.y;
        }
        else if (Input.GetMouseButton(0))
        {
            if (Mathf.Abs(touch_begin - Input.mousePosition.y) >= 10 * screenFactor)
            {
                can_touch = false;
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            // The end position is compared with touch_begin at the row button to reject presses
            // that moved 10 * screenFactor pixels or more.
            touch_end = Input.mousePosition.y;
        }
        else if (Input.touchCount > 0)
        {
            Touch Part = Input.GetTouch(0);
            if (Part.phase == TouchPhase.Began)
            {
                can_touch = true;
                touch_begin = Part.position.y;
            }
            else if (Part.phase == TouchPhase.Moved)
            {
                if (Mathf.Abs(touch_begin - Part.position.y) >= 10 * screenFactor)
                {
                    can_touch = false;
                }
            }
            else if (Part.phase == TouchPhase.Ended)
            {
                touch_end = Part.position.y;
            }
        }
        GUI.depth = depth;

        GUI.skin = mySkin;

        GUI.color = GlobalScript.creamColor;
        GUI.Label(new Rect(leaderBoardBackground.position.x, -leaderBoardBackground.position.y + leaderBoardBackground.height * 0.04f, leaderBoardBackground.width, leaderBoardBackground.height * 0.94f), "SEARCH LEGION", mySkin.customStyles[3]);


        GUI.color = new Color(255, 255, 255);
        // The white colour set just before is overwritten at once; the search text is drawn in
        // black.
        GUI.color = Color.black;


        // Between 1 and 2 seconds after a reset the cursor is "l", and after the reset at 2
        // seconds it is empty until the count passes 1 again, so it shows for about one second in
        // two.
        blink_count += Time.deltaTime;
        if (blink_count >= 2f)
        {
            blink_count = 0f;
            blink_coursr = string.Empty;
        }
        else if (blink_count > 1f)
        {
            blink_coursr = "l";
        }

        if (keyboard != null)
        {
            // Keeps only the first 20 characters.
            if (keyboard.text.Length > 20)
            {
                keyboard.text = keyboard.text.Remove(20);
            }

            // An empty keyboard text is replaced by the previous entry when that entry has more
            // than one character.
            if (keyboard.text == string.Empty && stringToEdit.Length > 1)
            {
                keyboard.text = stringToEdit;
            }

            stringToEdit = keyboard.text;

           // The vertical offset uses integer division, e.g. a 1136-wide screen gives 11360 / 2048
           // = 5 pixels.
           OFT.Label(new Rect(search_Tab.position.x + 20, -search_Tab.position.y+(10*Screen.width/2048), search_Tab.width * 0.76f, search_Tab.height * 0.85f), keyboard.text, mySkin.customStyles[7]);
			GUI.color = Color.blue;
			// The cursor is placed right after the text by measuring the text with the same style
			// used to draw it.
			OFT.Label(new Rect(search_Tab.position.x + 20+mySkin.customStyles[7].CalcSize(new GUIContent(keyboard.text)).x, -search_Tab.position.y+(10*Screen.width/2048), search_Tab.width * 0.76f, search_Tab.height * 0.85f), blink_coursr, mySkin.customStyles[8]);
			GUI.color = Color.white;

        }
        else
        {
            OFT.Label(new Rect(search_Tab.position.x + 20, -search_Tab.position.y + (10*Screen.width/2048), search_Tab.width * 0.76f, search_Tab.height * 0.85f), stringToEdit, mySkin.customStyles[7]);

        }

        if (selected == 1)
        {
            // Sprite y positions are negated to convert them into GUI rectangles; the row
            // rectangles below are local to this group.
            GUI.BeginGroup(new Rect(uiScroll.position.x, -uiScroll.position.y, uiScroll.width, uiScroll.height));
            if (parseData.jsonSearchedPlatoons != null)
            {
                ArrayList parsedjson = (ArrayList)parseData.jsonSearchedPlatoons["data"];
                // Only rows already built are drawn, and null placeholders are skipped, so each
                // friendslist[i] matches parsedjson[i].
                for (int i = 0; i < (display_count); i++)
                {
                    if (friendslist[i] != null)
                    {
                        Hashtable tabel2 = (Hashtable)parsedjson[i];
                        GUI.color = GlobalScript.creamColor;

                        OFT.Label(new Rect(friendslist[i].localPosition.x+friendslist[i].width*0.18f, (-friendslist[i].localPosition.y), friendslist[i].width * 0.4f, friendslist[i].height), GlobalScript.appendWithEllipsis2(tabel2["name"].ToString(), 24), mySkin.customStyles[7]);

                        // An empty GUI.Button covers the whole row; a tap counts only if the press
                        // was not marked as a drag and ended within the threshold of where it
                        // began.
                        if (GUI.Button(new Rect(friendslist[i].localPosition.x, -friendslist[i].localPosition.y, friendslist[i].width, friendslist[i].height), string.Empty) && can_touch == true && Mathf.Abs(touch_end - touch_begin) < 10 * screenFactor)
                        {
							selected = 0;

							// Unity destroys the object at the end of the frame, so the rest of
							// this handler still runs.
							Destroy(this.gameObject);			

                            // Clearing the cached tables, including storageTabel4, makes the next
                            // Start of this screen run a fresh search instead of reusing these
                            // results.
                            LeaderBoardParsing.storageTable1 = null;
                            LeaderBoardParsing.storageTable2 = null;
                            LeaderBoardParsing.storageTabel3 = null;
                            LeaderBoardParsing.storageTabel4 = null;
                            LeaderBoardParsing.storageTabel5 = null;
                            searchplatoon = true;
                            PlatoonProfile.show_options = false;
                            LeaderBoardParsing.show_loading_icon = true;
					muNewProfile.platoon =	Instantiate(Resources.Load("PlatoonProfile")) as GameObject;
                            // The profile receives the whole response and then the row index,
                            // which is also the index into its "data" array.
                            muNewProfile.platoon.SendMessage("Platoon_info",parseData.jsonSearchedPlatoons, SendMessageOptions.DontRequireReceiver);
                            muNewProfile.platoon.SendMessage("Platoon_no",i, SendMessageOptions.DontRequireReceiver);

                            removeChilds(uiScroll);
                            // The list has just been cleared, so the loop stops before it reads
                            // friendslist again.
                            break;
                        }
                    }
                }
            }
            GUI.EndGroup();
        }

    }

    /// <summary>
    /// Closes the keyboard on a press above it, starts a search when the keyboard reports done, and
    /// adds one result row every sixth frame.
    /// </summary>
    void Update()
    {
        if (keyboard != null)
        {
            if (TouchScreenKeyboard.visible && (Input.GetMouseButtonDown(0) || Input.touchCount > 0))
            {
                Vector2 pressPos = Input.touchCount > 0 ? Input.GetTouch(0).position : (Vector2)Input.mousePosition;
                // Input positions start at the bottom of the screen, so this rectangle starts at
                // the keyboard's height and covers everything above the keyboard.
                Rect kbRect = new Rect(0, TouchScreenKeyboard.area.height, Screen.width, Screen.height + TouchScreenKeyboard.area.height);
                if (kbRect.Contains(pressPos))
                {
                    Debug.Log("closing kb legion");
                    keyboard.active = false;
                    keyboard = null;
                }
            }
            else if (keyboard.done)
            {
                button_Action(searchButton);
            }
        }

        counter++;
        // display_count is checked first so that searchResults, which is null before the first
        // response, is not read; e.g. 10 results finish loading in 9 more calls, about 54 frames.
        if (counter % 6 == 0 && display_count >= 1 && display_count < searchResults.Count)
        {
            load_others();
        }

    }

    /// <summary>
    /// Frame count used to pace load_others; it only ever increases.
    /// </summary>
    int counter;

}
