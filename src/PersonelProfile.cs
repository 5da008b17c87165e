/*
 * Builds the personal profile screen as a Unity component, drawing one player's name, flag, rank,
 * level, medal count, platoon and six stat rows from parsed JSON hashtables. Start lays out an
 * invisible background, a hidden anchor bar and six stacked stat bars. Load_profile then fills
 * them: with selected 0 it shows the local player from the LeaderBoardParsing result, and with any
 * other value it shows one entry, chosen by personal_number, from the list given to
 * Load_personal_data. The selected field ends at 2 for the local player or 1 for another, and both
 * OnGUI and button_Action branch on it. The buttons hand control to other prefabs through static
 * flags, and the static destroy_me lets outside code close the screen on its next Update.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Start reads drawDepth from a UI component on the same object, and the toolkits, buttonSound and
/// the sprite names used below must exist, so the prefab carrying this component has to provide
/// them.
/// </summary>
public class PersonelProfile : MonoBehaviour
{
    // Toolkits
    public UIToolkit textToolkit;
    /// <summary>
    /// Platoon symbols are looked up in this toolkit using the "symbol" string from a platoon hash
    /// as the sprite name, with nothing added to it.
    /// </summary>
    public UIToolkit platoonSymbolkit;
    /// <summary>
    /// Flag sprites are named after the player's "Country" value followed by ".png".
    /// </summary>
    public UIToolkit flagToolkit;
    /// <summary>
    /// Holds the Edit, Back and Info button sprites, and OnGUI reads its useOutsideTouchControl
    /// flag.
    /// </summary>
    public UIToolkit buttonToolkit;
    /// <summary>
    /// Supplies the background, the green bars, the medal sprite and the rank symbols.
    /// </summary>
    public UIToolkit commonToolkit;

    // UI Sprites
    private UISprite leaderBoardBackground;
    private UISprite tab2;
    /// <summary>
    /// Hidden anchor bar near the top; every profile widget is parented to it for placement. While
    /// it is null, Load_profile does nothing.
    /// </summary>
    private UISprite img;
    /// <summary>
    /// Besides showing the country, this doubles as a "profile already built" marker in Start, and
    /// OnGUI places the player name to its right.
    /// </summary>
    private UISprite flagImage;
    private UISprite rankImage;
    /// <summary>
    /// Left null when the player has no platoon. OnGUI checks it before drawing the platoon name in
    /// the selected 1 state.
    /// </summary>
    private UISprite platoonSymbol;
    private UISprite scoreImage;
    /// <summary>
    /// Six stat bars, with index 0 at the bottom and each higher index stacked above the one before
    /// it.
    /// </summary>
    private UISprite[] backtab;
    
    // UI Texts
    private UIText text1;
    /// <summary>
    /// The 32-size font, used for the stat labels and their values.
    /// </summary>
    private UIText text3;
    private UIText text2;

    // UI Buttons
    private UIButton info_button;
    /// <summary>
    /// Added in Start and used only in OnGUI to draw the name and platoon labels.
    /// </summary>
    private OSFontToTexture OFT;

    // This is a bool that is the main condition used to destroy leaderBoard
    public static bool destroy_me = false;
    /// <summary>
    /// Filled in a fixed order (battles, deathBlows, deaths, kill, tanks_captured, tanks_destroyed)
    /// and read back in reverse by the stat rows.
    /// </summary>
    private string[] scoresPersonel;
   	public GUISkin mySkin;
   	/// <summary>
   	/// 0 means the local profile is pending, 5 means another player's profile is pending, 2 means
   	/// the local profile is drawn and 1 means another player's profile is drawn. Load_profile
   	/// treats any value except 0 as the other-player path.
   	/// </summary>
   	private int selected = 0;
   	/// <summary>
   	/// Index into the ArrayList under "data" in jsonPersonalDetails. The back button also passes it
   	/// to PlatoonProfile.
   	/// </summary>
   	private int personal_number;
   	
    // Json
    private LeaderBoardParsing parseData;
    public static string legion_symbol;
    /// <summary>
    /// For another player it must hold an ArrayList under "data". For the local player Load_profile
    /// replaces it with parseData.myPersonalProfile, whose "data" is a Hashtable.
    /// </summary>
    public Hashtable jsonPersonalDetails;
    /// <summary>
    /// Row i shows states1[i]. The padding spaces are part of the displayed text and set where the
    /// label sits.
    /// </summary>
    private string[] states1 = new string[]{"      HEAD SHOTS         :                ",
    										"     SQUAD KILLS         :                ", 
    										"  OPPONENT KILLS         :                ",
    										"          DEATHS         :                ",
    										"     BATTLES WON         :                ",
    										"  BATTLES PLAYED         :                "};
   	
   	/// <summary>
   	/// Used as the medal count instead of the profile's "medals" field whenever personal_loaded is
   	/// 1, and parsed with int.Parse, so it must hold digits at that point.
   	/// </summary>
   	public static string medals_no = string.Empty;
   	
    // Sounds
    public AudioClip buttonSound;
    
    /// <summary>
    /// The player list taken from jsonPersonalDetails["data"] on the other-player path. OnDestroy
    /// clears it.
    /// </summary>
    ArrayList personaldetail1;
    /// <summary>
    /// The single player hash currently shown. OnGUI reads its "name" while in the 1 and 2 states.
    /// </summary>
    Hashtable personalHash;
    /// <summary>
    /// The "legion" sub-hash of the local player's data, used when no separate platoon hash was
    /// loaded.
    /// </summary>
    Hashtable platnDetailhash;

    /// <summary>
    /// Copied from the UI component's drawDepth so the immediate-mode labels layer with the sprite
    /// UI.
    /// </summary>
    private int depth;
    private bool Display_info = true;
    /// <summary>
    /// Stays null until Load_personal_Platoon or Load_Platoon_arraylist runs, and then the platoon
    /// hash takes priority over the legion data.
    /// </summary>
    private Hashtable jsonPlatoonDetails = null;
    /// <summary>
    /// The hash that carries "id", "symbol" and "name". An id of "0" is treated as having no
    /// platoon.
    /// </summary>
    private Hashtable jsonplatoonHash = null;
    private ArrayList jsonPlatoonArray;
    /// <summary>
    /// Set true by the info button when another player's platoon is opened, unless Platoon_loaded
    /// is 1 or 3.
    /// </summary>
    public static bool PlatoonInfo = false;
    /// <summary>
    /// Set true when the info button opens the local player's platoon, and it stops one back-button
    /// branch from being taken.
    /// </summary>
    public static bool myplatoonInfo = false;

    private float score_factor = 1.0f;

   	/// <summary>
   	/// Drops the references held by this instance and resets the static legion_symbol and
   	/// medals_no, so a later profile does not show an old medal count. destroy_me is left as it is
   	/// here; Start resets it instead.
   	/// </summary>
   	void OnDestroy()
    {
    	text1 = null;
    	text3 = null;
    	states1 = null;
    	text2 = null;
    	backtab = null;
    	mySkin = null;
    	scoresPersonel = null;
    	legion_symbol = null;
    	personalHash = null;
    	platnDetailhash = null;
    	jsonPersonalDetails = null;
    	medals_no = string.Empty;
    	
    	if(personaldetail1 != null)
    		personaldetail1.Clear();
    }

    // Use this for initialization
    void Start()
    {
        // Every Start adds a new OSFontToTexture to this object, and OnGUI draws its labels
        // through that component.
        OFT = gameObject.AddComponent<OSFontToTexture>();
        
        // Requires a UI component on the same GameObject, otherwise GetComponent returns null and
        // this line throws.
        depth = gameObject.GetComponent<UI>().drawDepth;
        
        gameObject.transform.position -= Vector3.forward * 0.1f;
        // Clears a destroy request that was left set for an earlier screen. Without this, the new
        // screen would destroy itself in its first Update.
        destroy_me = false;

        // Exactly six rows and six values, matching the six entries of states1.
        backtab = new UISprite[6];
        scoresPersonel = new string[6];
        

        //===================================
        // Create the UIText objects
        //===================================
        // 24 size text
        text1 = new UIText(textToolkit, "Go_24", "Go_24.png");
        
        // 24 Gold text
        text2 = new UIText(textToolkit, "Go_Gold_24", "Go_Gold_24.png");
        
        // 32 size text
        text3 = new UIText(textToolkit, "Go_32", "Go_32.png");
        
        // The same four DEVICEFACTOR values pick the iPhone layout all through this class. Here
        // they widen the letter spacing of the 24 and 32 fonts.
        if(SceneLoader.DEVICEFACTOR == "_iphone4" ||
		   SceneLoader.DEVICEFACTOR == "_iphone5" ||
		   SceneLoader.DEVICEFACTOR == "_iphone6p" ||
		   SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			text3.letterGapControl = 1.07f;
			text1.letterGapControl = 1.07f;
		}

        //===================================
        // Create the Background images
        //====================================

        if(SceneLoader.DEVICEFACTOR == "_iphone4" ||
		   SceneLoader.DEVICEFACTOR == "_iphone5" ||
		   SceneLoader.DEVICEFACTOR == "_iphone6p" ||
		   SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			score_factor = 0.8f;
		}

        // On the ipad3 skin factor, a 2560-wide screen gets the big Android skin. Any other width
        // with that factor gets the ipad3 skin, an 800-wide screen gets the small Android skin,
        // and every other case keeps the skin assigned in the inspector.
        if (SceneLoader.skinDeviceFactor == "_ipad3")
        {
            if (Screen.width == 2560)
                mySkin = Resources.Load("NewGuiSkin_android big") as GUISkin;
            else
                mySkin = Resources.Load("NewGuiSkin_ipad3") as GUISkin;
        }
        else if (Screen.width == 800)
        {
            mySkin = Resources.Load("NewGuiSkin_android small") as GUISkin;
        }

        //background sprite for leaderboard
        leaderBoardBackground = commonToolkit.addSprite("Bar_BG.png", 0, 0);
        // Full screen width and 0.8675 of the screen height. Its colour is then set to clear, so
        // it draws nothing and serves only as the parent and reference frame for the other
        // sprites.
        leaderBoardBackground.setSize(Screen.width, 0.8675f * Screen.height);

        leaderBoardBackground.positionFromTopLeft(0, 0);
        leaderBoardBackground.color = Color.clear;
        

        //sprites for the profile image
        img = commonToolkit.addSprite("Green bar 2.png", 0, 0);
        // Screen width minus 25 pixels, and 2.015 times the sprite's own height.
        img.setSize(Screen.width - 25, img.height * 2.015f);
        img.parentUIObject = leaderBoardBackground;
        // Centres img horizontally as a fraction of the background width. For example, a 1024
        // background and a 999 bar give (1024 - 999) / 2 / 1024, or about 0.0122.
        img.positionFromTopLeft(0.108f, (leaderBoardBackground.width - img.width) / 2 / leaderBoardBackground.width);
		img.hidden = true;

        UISprite tempGreenBar = commonToolkit.addSprite("Green bar 2.png", 0, 0);
        tempGreenBar.setSize(leaderBoardBackground.width * 0.98f, tempGreenBar.height * 1.2f * 2.015f);
        tempGreenBar.parentUIObject = leaderBoardBackground;
        tempGreenBar.positionFromTop(0.095f);
        tempGreenBar.hidden = true;

        backtab[0] = commonToolkit.addSprite("Green bar 2.png", 0, 0);
        backtab[0].parentUIObject = leaderBoardBackground;
        // Uses the same centring formula as img, placed 5% up from the bottom. The device cases
        // below scale the bar and then position it again so the offset matches the scaled size.
        backtab[0].positionFromBottomLeft(0.05f, (leaderBoardBackground.width - backtab[0].width) / 2 / leaderBoardBackground.width);
        
        float dx = 1.15f;
        float dy = 0.0f;
        
        // Device types not listed here keep a scale of 1 and a row step (dx) of 1.15.
        switch(SceneLoader.Device_Type)
        {
	        case DeviceResolutionType.Iphone:
	        	// On the Iphone type, only the height is reduced to 0.85, and the bar is then
	        	// positioned slightly higher at 0.0525.
	        	backtab[0].localScale = new Vector3(1.0f, 0.85f, 1.0f);
	        	backtab[0].positionFromBottomLeft(0.0525f,(leaderBoardBackground.width - backtab[0].width) / 2 / leaderBoardBackground.width);
	        	break;
	        case DeviceResolutionType.IphoneWide:
	        case DeviceResolutionType.Iphone6:
	        case DeviceResolutionType.Iphone6p:
	        	// Scale the main green sprite applies to all its children Sprites
        		backtab[0].localScale = new Vector3(1.15f, 0.87f, 1.0f);
        		backtab[0].positionFromBottomLeft(0.0595f,(leaderBoardBackground.width - backtab[0].width) / 2 / leaderBoardBackground.width);
	        	
	        	dy = -0.035f;
	        	dx = 1.07f;
	        	// Swaps the 2.015 height factor applied earlier for 1.9. For example, a 40-pixel
	        	// sprite went to 80.6 and now becomes 76.
	        	img.setSize(Screen.width - 25, img.height/2.015f * 1.9f);
	        	break;
	    }

		// Builds rows 1 to 5, each stacked above the one before it.
		for(int i = 1; i < 6; i++)
        {
        	backtab[i] = commonToolkit.addSprite("Green bar 2.png", 0, 0);
       		// For a moment each row is parented to the row below it, so that the next
       		// positionFromBottomLeft(dx, 0) is measured against that row.
       		backtab[i].parentUIObject = backtab[i - 1];
       		
       		// Copies the size of the row below, so every row matches the scaled size of
       		// backtab[0].
       		backtab[i].setSize(backtab[i-1].width, backtab[i -1].height);
       		
            // dx is a fraction of the parent row's size, so 1.15 leaves a gap above the previous
            // bar and 1.07 on wide iPhones leaves a smaller one.
            backtab[i].positionFromBottomLeft(dx, 0);
            
            // Re-parenting to the background keeps every row's later placement relative to the
            // full panel rather than to a chain of bars.
            backtab[i].parentUIObject = leaderBoardBackground;
            
            
        }

		
		// Handles the case where Load_personal_no ran before Start: img did not exist then, so the
		// build was left for this point.
		if (flagImage == null && selected == 5)
	{
		Load_profile ();
	}
        

		// For the local player, a profile table cached by an earlier load is reused at once,
		// except when personal_loaded is 2 or 4. parseData must already exist here, which
		// load_Mypersonal_data sees to.
		if (selected == 0)
        {
			if(LeaderBoardParsing.storageTabel5 != null)
			if(myNewLeaderBoard.personal_loaded != 2 && myNewLeaderBoard.personal_loaded != 4)
			{
				parseData.myPersonalProfile = LeaderBoardParsing.storageTabel5;
				Load_profile ();
			}
        }
    }
    /// <summary>
    /// Only stores the hash. The other-player path in Load_profile later reads its "data" entry as
    /// an ArrayList.
    /// </summary>
    public void Load_personal_data(Hashtable hash)
    {
        jsonPersonalDetails = hash;
    }
    /// <summary>
    /// Starts or reuses the local player's profile load. When the static storageTabel5 already
    /// holds a result, nothing is requested here and Start builds from the cache.
    /// </summary>
    public void load_Mypersonal_data()
    {
        Debug.Log("personal Prof_1");
        // Stamps the current millisecond and second into static LeaderBoardParsing fields and
        // turns display_delay_time on for that class to use.
        LeaderBoardParsing.delay_time1 = System.DateTime.Now.Millisecond;
        LeaderBoardParsing.Secdelay_time1 = System.DateTime.Now.Second;
        LeaderBoardParsing.display_delay_time = true;

        // Adds the parser at most once per object, so repeat calls share one LeaderBoardParsing.
        if (parseData == null)
        {
            parseData = gameObject.AddComponent<LeaderBoardParsing>();
        }

		if (LeaderBoardParsing.storageTabel5 == null)
		{
	        Debug.Log("personal Prof_2");
	        // Load_profile is registered as the completion callback, so it runs again once
	        // myPersonalProfile is filled, with img already built by Start.
	        parseData.onDataLoaded7 = new LeaderBoardParsing.DataLoaded(Load_profile);
	        parseData.load_myData_personal();
		}
        // Selects the local-player branch of Load_profile.
        selected = 0;
    }

    public void Load_personal_no(int a)
    {
        personal_number = a;
        // Set before Load_profile, so the other-player branch runs and its selected = 1 is kept.
        // If img is null, selected stays 5 and Start builds the profile.
        selected = 5;

        if (img == null)
        {

        }
        else
        {
            // The screen is already laid out, so the chosen entry is built straight away.
            Load_profile();
        }
    }

    /// <summary>
    /// Expects a wrapper whose "data" entry is the platoon Hashtable. The cast throws if "data"
    /// holds some other type.
    /// </summary>
    public void Load_personal_Platoon(Hashtable hash)
    {
			jsonPlatoonDetails = hash;
			jsonplatoonHash = (Hashtable)jsonPlatoonDetails["data"];
    }
    /// <summary>
    /// Takes the platoon hash directly, so the same table is stored both as the details and as the
    /// hash that OnGUI and button_Action read.
    /// </summary>
    public void Load_Platoon_arraylist(Hashtable id)
    {
			jsonPlatoonDetails = id;
			jsonplatoonHash =id;

    }
    /// <summary>
    /// Maps a rank title to its sprite file, from "Warrior" as 1 up to "Emperor" as 15; for example
    /// "Knight" becomes "Rank symbol 3.png". A title that is not listed comes back unchanged and is
    /// then used as the sprite name. Since no file name matches a title, at most one branch
    /// applies.
    /// </summary>
    public static string Load_rank(string rank)
    {
        if (rank == "Warrior")
        {
            rank = "Rank symbol 1.png";
        }
        if (rank == "El. Warrior")
        {
            rank = "Rank symbol 2.png";
        }
        if (rank == "Knight")
        {
            rank = "Rank symbol 3.png";
        }
        if (rank == "Baronet")
        {
            rank = "Rank symbol 4.png";
        }
        if (rank == "Baron")
        {
            rank = "Rank symbol 5.png";
        }
        if (rank == "Viscount")
        {
            rank = "Rank symbol 6.png";
        }
        if (rank == "Count")
        {
            rank = "Rank symbol 7.png";
        }
        if (rank == "Marquis")
        {
            rank = "Rank symbol 8.png";
        }
        if (rank == "Viceroy")
        {
            rank = "Rank symbol 9.png";
        }
        if (rank == "Prince")
        {
            rank = "Rank symbol 10.png";
        }
        if (rank == "Duke")
        {
            rank = "Rank symbol 11.png";
        }
        if (rank == "Arch Duke")
        {
            rank = "Rank symbol 12.png";
        }
        if (rank == "Grand Duke")
        {
            rank = "Rank symbol 13.png";
        }
        if (rank == "King")
        {
            rank = "Rank symbol 14.png";
        }
        if (rank == "Emperor")
        {
            rank = "Rank symbol 15.png";
        }
        return rank;
    }
    /// <summary>
    /// Adds the profile widgets to the layout built by Start, and does nothing while img is null.
    /// Every call adds new sprites and text instances, and selected moves to 2 or 1 after a
    /// successful build.
    /// </summary>
    public void Load_profile()
    {
        if (img != null)
        {
            if (selected == 0)
            {
            	Debug.Log("==> Selected IF MY 0");
            	// Caches the parsed local profile in the static table so that a later screen's
            	// Start can reuse it without reloading.
            	if(LeaderBoardParsing.storageTabel5 == null)
            	{
            		LeaderBoardParsing.storageTabel5 = parseData.myPersonalProfile;
            	}
            	
            	// Normally an Edit button is added, created hidden. When personal_loaded is 2 or
            	// 4, a Back button is added instead.
            	if(myNewLeaderBoard.personal_loaded != 2 && myNewLeaderBoard.personal_loaded != 4)
            	{
		            UIButton edit = UIButton.create(buttonToolkit, "profile button.png", "profile button.png", 0, 0);
		            edit.showScaleAnim = true;
		            edit.setSize(edit.width * 0.3f, edit.height * 0.4f);
		            edit.parentUIObject = img;
		            edit.positionFromTopLeft(0.1f, 0.3f);
		            edit.setName("edit");
		            edit.onTouchUpInside += button_Action;
		            edit.touchDownSound = buttonSound;
		            edit.hidden = true;

		            UITextInstance editText = text1.addTextInstance("Edit", 0, 0, 0.8f, 0);
		            editText.parentUIObject = edit;
		            
		            if(SceneLoader.DEVICEFACTOR == "_iphone4" ||
					   SceneLoader.DEVICEFACTOR == "_iphone5" ||
					   SceneLoader.DEVICEFACTOR == "_iphone6p" ||
					   SceneLoader.DEVICEFACTOR == "_iphone6")
					{
						editText.scale = new Vector3(1.1f, 1.1f, 1.1f);
					}
		            editText.hidden = true;
		            editText.positionCenter();
            	}
            	else
            	{
					UIButton back = UIButton.create(buttonToolkit, "Swap button.png", "Swap button.png", 0, 0);
		            back.showScaleAnim = true;
		            back.setSize(back.width * 0.7f, back.height * 0.65f);
		            back.parentUIObject = img;
		            back.positionFromTopRight(0.1f, 0.01f);
		            back.setName("back");
		            back.touchDownSound = buttonSound;
		            back.onTouchUpInside += button_Action;

		            UITextInstance backButton = text1.addTextInstance("BACK", 0, 0, 1.0f, 0);
		            backButton.color = GlobalScript.creamColor;
		            backButton.parentUIObject = back;
		            
		            if(SceneLoader.DEVICEFACTOR == "_iphone4" ||
					   SceneLoader.DEVICEFACTOR == "_iphone5" ||
					   SceneLoader.DEVICEFACTOR == "_iphone6p" ||
					   SceneLoader.DEVICEFACTOR == "_iphone6")
					{
						backButton.scale = new Vector3(1.1f, 1.1f, 1.1f);
					}
		            backButton.positionCenter();
				}
				
				// Medal icon in the lower right of img. The medal count below is parented to it.
				scoreImage = commonToolkit.addSprite("Medal.png", 0, 0);
            	scoreImage.setSize(scoreImage.width * 1.15f, scoreImage.height * 1.15f);
	            scoreImage.parentUIObject = img;
	            scoreImage.positionFromBottomLeft(0.4f, 0.76f);
                // Takes the data from the parser's result, so parseData must exist on this path.
                jsonPersonalDetails = parseData.myPersonalProfile;

                // When the parse produced no data, the profile stays empty, selected stays 0 and
                // OnGUI shows only the title.
                if (jsonPersonalDetails != null)
                {
                    // Expects "data" to be a Hashtable that contains a "legion" Hashtable. Other
                    // fields read below are name, level, the six stats, Country, rank and medals.
                    personalHash = (Hashtable)jsonPersonalDetails["data"];
                    platnDetailhash = (Hashtable)personalHash["legion"];


                    UITextInstance levelText = text1.addTextInstance("Level: ", 0, 0, 1.0f, 0);
                    levelText.color =  GlobalScript.creamColor;
					levelText.parentUIObject = img;
					if (Screen.width == 2560)
					{
						levelText.scale = new Vector3(1.2f, 1.2f, 1.2f);
					}
					
		            if(SceneLoader.DEVICEFACTOR == "_iphone4" ||
					  SceneLoader.DEVICEFACTOR == "_iphone5" ||
					  SceneLoader.DEVICEFACTOR == "_iphone6p" ||
					  SceneLoader.DEVICEFACTOR == "_iphone6")
					{
						levelText.scale = new Vector3(1.3f, 1.3f, 1.3f);
					}

					Debug.Log("==> my name is: " + personalHash["name"].ToString());
                    // Names shorter than 11 characters put "Level:" at 0.32 across img, and longer
                    // ones at 0.36.
                    if (personalHash["name"].ToString().Length < 11)
	                    levelText.positionFromTopLeft(0.175f, 0.32f);
	                else
	                	levelText.positionFromTopLeft(0.175f, 0.36f);
                    
                    // A level of "0" is shown as 1, and any other value is shown as parsed; for
                    // example "12" shows 12. A non-numeric level makes int.Parse throw.
                    UITextInstance levelNo = text1.addTextInstance("" + (int.Parse(personalHash["level"].ToString()) == 0 ? 1 : int.Parse(personalHash["level"].ToString())), 0, 0, 1.0f, 0, GlobalScript.orangeNameColor);
                    levelNo.parentUIObject = img;
                    if (Screen.width == 2560)
					{
						levelNo.scale = new Vector3(1.1f, 1.1f, 1.1f);
					}
					
					if(SceneLoader.DEVICEFACTOR == "_iphone4" ||
					  SceneLoader.DEVICEFACTOR == "_iphone5" ||
					  SceneLoader.DEVICEFACTOR == "_iphone6p" ||
					  SceneLoader.DEVICEFACTOR == "_iphone6")
					{
						levelNo.scale = new Vector3(1.3f, 1.3f, 1.3f);
					}
					
	                // The number starts where the label ends: the label's x fraction plus its
	                // width over img's width. For example, 0.32 plus 60 / 999 gives about 0.38.
	                // The iPhone cases add a further 0.02 because their text is scaled to 1.3.
	                if (personalHash["name"].ToString().Length < 11)
	                {
	                	if(SceneLoader.DEVICEFACTOR == "_iphone4" ||
						   SceneLoader.DEVICEFACTOR == "_iphone5" ||
						   SceneLoader.DEVICEFACTOR == "_iphone6p" ||
						   SceneLoader.DEVICEFACTOR == "_iphone6")
						{
		                	levelNo.positionFromTopLeft(0.175f, 0.34f + (levelText.width / img.width));
						}
						else
						{
							levelNo.positionFromTopLeft(0.175f, 0.32f + (levelText.width / img.width));
		                }
	                }
	                else
	                {
	                	if(SceneLoader.DEVICEFACTOR == "_iphone4" ||
						   SceneLoader.DEVICEFACTOR == "_iphone5" ||
						   SceneLoader.DEVICEFACTOR == "_iphone6p" ||
						   SceneLoader.DEVICEFACTOR == "_iphone6")
						{
							levelNo.positionFromTopLeft(0.175f, 0.38f + (levelText.width / img.width));
						}
						else
						{
		                	levelNo.positionFromTopLeft(0.175f, 0.36f + (levelText.width / img.width));
		                }
	                }

                    // The indexes here decide which label each value appears beside, through the
                    // reversed lookup in the row loop below.
                    scoresPersonel[0] = personalHash["battles"].ToString();
                    scoresPersonel[1] = personalHash["deathBlows"].ToString();
                    scoresPersonel[2] = personalHash["deaths"].ToString();
                    scoresPersonel[3] = personalHash["kill"].ToString();
                    scoresPersonel[4] = personalHash["tanks_captured"].ToString();
                    scoresPersonel[5] = personalHash["tanks_destroyed"].ToString();

                    // The flag sits at the top left of img, and OnGUI draws the name to its right.
                    flagImage = flagToolkit.addSprite(personalHash["Country"].ToString() + ".png", 0, 0, 0);
                    flagImage.parentUIObject = img;
                    flagImage.positionFromTopLeft(0.1f, 0.03f);

                    rankImage = commonToolkit.addSprite(Load_rank(personalHash["rank"].ToString()), 0, 0);
                    rankImage.parentUIObject = img;
                    rankImage.positionFromBottomLeft(0.09f, 0.03f);
                    UITextInstance rankText = text1.addTextInstance(personalHash["rank"].ToString(), 0, 0, 1.0f, 0);
                    rankText.color = GlobalScript.creamColor;
					rankText.parentUIObject = img;
					if (Screen.width == 2560)
					{
						rankText.scale = new Vector3(1.2f, 1.2f, 1.2f);
					}
					
					if(SceneLoader.DEVICEFACTOR == "_iphone4" ||
					  SceneLoader.DEVICEFACTOR == "_iphone5" ||
					  SceneLoader.DEVICEFACTOR == "_iphone6p" ||
					  SceneLoader.DEVICEFACTOR == "_iphone6")
					{
						rankText.scale = new Vector3(1.3f, 1.3f, 1.3f);
					}
                    // The rank title is placed just to the right of the rank symbol, using the
                    // symbol's width as a fraction of img.
                    rankText.positionFromBottomLeft(0.09f, 0.05f + rankImage.width / img.width);
                    
	                // A separately loaded platoon hash wins. The legion data inside the profile is
	                // used only when no platoon hash was loaded, and a player with an id of "0" in
	                // both gets no symbol or Info button.
	                if (jsonPlatoonDetails != null && jsonplatoonHash["id"].ToString() != "0")
	                {
	                    platoonSymbol = platoonSymbolkit.addSprite(jsonplatoonHash["symbol"].ToString(), 0, 0, -1);
	                    platoonSymbol.parentUIObject = img;
	                    platoonSymbol.positionFromBottomLeft(0.09f, 0.32f);

	                    info_button = UIButton.create(buttonToolkit, "Speed up button.png", "Speed up button.png", 0, 0);
	                    info_button.showScaleAnim = true;
	                    info_button.setSize(info_button.width * 0.5f, info_button.height * 0.6f);
	                    info_button.parentUIObject = img;
	                    info_button.positionFromBottomLeft(0.11f, 0.6f);
	                    info_button.setName("info");
	                    info_button.onTouchUpInside += button_Action;
	                    info_button.touchDownSound = buttonSound;
	
	                    UITextInstance platText = text1.addTextInstance("INFO", 0, 0, 0.9f, 0);
	                    platText.color = GlobalScript.creamColor;
						platText.parentUIObject = info_button;
						if(SceneLoader.DEVICEFACTOR == "_iphone4" ||
						  SceneLoader.DEVICEFACTOR == "_iphone5" ||
						  SceneLoader.DEVICEFACTOR == "_iphone6p" ||
						  SceneLoader.DEVICEFACTOR == "_iphone6")
						{
							platText.scale = new Vector3(1.1f, 1.1f, 1.1f);
						}
						
	                    platText.positionCenter();

	                }
                    else if (jsonPersonalDetails != null && platnDetailhash["id"].ToString() != "0")
	                {
	                    // Same widgets as the branch above, but built from the profile's own
	                    // legion data.
	                    platoonSymbol = platoonSymbolkit.addSprite(platnDetailhash["symbol"].ToString(), 0, 0, -1);
	                    platoonSymbol.parentUIObject = img;
	                    platoonSymbol.positionFromBottomLeft(0.09f, 0.32f);


	                    info_button = UIButton.create(buttonToolkit, "Speed up button.png", "Speed up button.png", 0, 0);
	                    info_button.showScaleAnim = true;
	                    info_button.setSize(info_button.width * 0.5f, info_button.height * 0.6f);
	                    info_button.parentUIObject = img;
	                    info_button.positionFromBottomLeft(0.11f, 0.6f);
	                    info_button.setName("info");
	                    info_button.onTouchUpInside += button_Action;
	                    info_button.touchDownSound = buttonSound;

	                    UITextInstance platText = text1.addTextInstance("INFO", 0, 0, 0.9f, 0);
	                    platText.color = GlobalScript.creamColor;
						if(SceneLoader.DEVICEFACTOR == "_iphone4" ||
						  SceneLoader.DEVICEFACTOR == "_iphone5" ||
						  SceneLoader.DEVICEFACTOR == "_iphone6p" ||
						  SceneLoader.DEVICEFACTOR == "_iphone6")
						{
							platText.scale = new Vector3(1.1f, 1.1f, 1.1f);
						}
						
						platText.parentUIObject = info_button;
	                    platText.positionCenter();
	                }

	                // Two sources for the medal count: the static medals_no when personal_loaded
	                // is 1, and otherwise the profile's "medals" field.
	                UITextInstance scoreText;
	                if (myNewLeaderBoard.personal_loaded == 1)
	                {
	                    // The "#,#" format turns 0 into an empty string, so zero is written out as
	                    // "0" here. For example, 1234567 becomes "1,234,567".
	                    if (medals_no != "0")
	                    {
	                    	if(SceneLoader.DEVICEFACTOR == "_iphone4" ||
							   SceneLoader.DEVICEFACTOR == "_iphone5" ||
							   SceneLoader.DEVICEFACTOR == "_iphone6p" ||
							   SceneLoader.DEVICEFACTOR == "_iphone6")
							{
			                    scoreText = text1.addTextInstance(string.Format("{0:#,#}", int.Parse(medals_no)), 0, 0, 1.3f, 0, GlobalScript.orangeNameColor);
							}
							else
							{
								scoreText = text1.addTextInstance(string.Format("{0:#,#}", int.Parse(medals_no)), 0, 0, 1.0f, 0, GlobalScript.orangeNameColor);
							}
		                }
		                else
		                {
		                	if(SceneLoader.DEVICEFACTOR == "_iphone4" ||
							   SceneLoader.DEVICEFACTOR == "_iphone5" ||
							   SceneLoader.DEVICEFACTOR == "_iphone6p" ||
							   SceneLoader.DEVICEFACTOR == "_iphone6")
							{
								scoreText = text1.addTextInstance("0", 0, 0, 1.3f, 0, GlobalScript.orangeNameColor);
			                } 
			                else
			                {
			                	scoreText = text1.addTextInstance("0", 0, 0, 1.0f, 0, GlobalScript.orangeNameColor);
			                }
		                }
		                
	                    scoreText.parentUIObject = scoreImage;
	                    // A top offset of 1.25 of the medal icon's height puts the count below the
	                    // icon.
	                    scoreText.positionFromTop(1.25f);
	                }
	                else
	                {
	                	if (personalHash["medals"].ToString() != "0")
	                	{
	                		if(SceneLoader.DEVICEFACTOR == "_iphone4" ||
						   SceneLoader.DEVICEFACTOR == "_iphone5" ||
						   SceneLoader.DEVICEFACTOR == "_iphone6p" ||
						   SceneLoader.DEVICEFACTOR == "_iphone6")
							{
			                    scoreText = text1.addTextInstance(string.Format("{0:#,#}", int.Parse(personalHash["medals"].ToString())), 0, 0, 1.3f, 0, GlobalScript.orangeNameColor);
		                	}
		                	else
		                	{
		                		scoreText = text1.addTextInstance(string.Format("{0:#,#}", int.Parse(personalHash["medals"].ToString())), 0, 0, 1.0f, 0, GlobalScript.orangeNameColor);
		                	}
		                }
		                else
		                {
		                	if(SceneLoader.DEVICEFACTOR == "_iphone4" ||
							   SceneLoader.DEVICEFACTOR == "_iphone5" ||
							   SceneLoader.DEVICEFACTOR == "_iphone6p" ||
							   SceneLoader.DEVICEFACTOR == "_iphone6")
							{
								scoreText = text1.addTextInstance("0", 0, 0, 1.3f, 0, GlobalScript.orangeNameColor);
			                } 
			                else
			                {
			                	scoreText = text1.addTextInstance("0", 0, 0, 1.0f, 0, GlobalScript.orangeNameColor);
			                }
		                }
		                
	                    scoreText.parentUIObject = scoreImage;
	                    scoreText.positionFromTop(1.25f);
	                }
                    
                    // Walks the rows from the top bar (5) down to the bottom bar (0).
                    for (int i = 5; i >= 0; i--)
                    {
                        string finalstate = states1[i];
                        UITextInstance stateText = text3.addTextInstance(finalstate, 0, 0, 1.0f, 0);
                        // The label is positioned against its row first and then moved under the
                        // background.
                        stateText.parentUIObject = backtab[i];
						if(SceneLoader.DEVICEFACTOR == "_iphone4" ||
						   SceneLoader.DEVICEFACTOR == "_iphone5" ||
						   SceneLoader.DEVICEFACTOR == "_iphone6p" ||
						   SceneLoader.DEVICEFACTOR == "_iphone6")
						{
							stateText.scale = new Vector3(1.1f, 1.1f, 1.1f);
						}
                        // Places the label by its distance from the right edge of the row, at 0.31
                        // of the row.
                        stateText.positionFromRight(0.31f);
                        stateText.color = GlobalScript.creamColor;

                        stateText.parentUIObject = leaderBoardBackground;

                        UISprite BoxBackground = commonToolkit.addSprite("Green bar 2.png", 0, 0);
                        // Alpha 0 makes this box invisible. It only gives the value a region to
                        // centre in.
                        BoxBackground.color = new Color(255f, 255f, 255f, 0f);
                        BoxBackground.setSize(backtab[i].width * 0.3f, backtab[i].height);
                        BoxBackground.parentUIObject = backtab[i];
                        // The box is 30% of the row's width and starts at 0.63 across the row.
                        BoxBackground.positionFromBottomLeft(0, 0.63f);
						
                        if (i == 0)
                        {
                            Debug.Log("--> LB 3 Scores: " + scoresPersonel[5 - i]);
                            
                            // Row i shows scoresPersonel[5 - i], so row 0 gets index 5
                            // (tanks_destroyed) and row 5 gets index 0 (battles). "N0" prints
                            // 25000 as "25,000". A non-numeric value makes int.Parse throw.
                            UITextInstance ScoreText = text3.addTextInstance(string.Format("{0:N0}", int.Parse(scoresPersonel[5 - i])), 0, 0, 1.0f, 0);
                            ScoreText.color = GlobalScript.orangeColor;
							
							if(SceneLoader.DEVICEFACTOR == "_iphone4" ||
							   SceneLoader.DEVICEFACTOR == "_iphone5" ||
							   SceneLoader.DEVICEFACTOR == "_iphone6p" ||
							   SceneLoader.DEVICEFACTOR == "_iphone6")
							{
								ScoreText.scale = new Vector3(1.1f, 1.1f, 1.1f);
							}
                            ScoreText.parentUIObject = BoxBackground;
                            ScoreText.positionCenter();

                        }
                        else
                        {
                            Debug.Log("--> LB 4 Scores: " + scoresPersonel[5 - i]);
                            
                            UITextInstance ScoreText = text3.addTextInstance(string.Format("{0:N0}", int.Parse(scoresPersonel[5 - i])), 0, 0, 1.0f, 0);
                            ScoreText.color = GlobalScript.orangeColor;
							
							if(SceneLoader.DEVICEFACTOR == "_iphone4" ||
							   SceneLoader.DEVICEFACTOR == "_iphone5" ||
							   SceneLoader.DEVICEFACTOR == "_iphone6p" ||
							   SceneLoader.DEVICEFACTOR == "_iphone6")
							{
								ScoreText.scale = new Vector3(1.1f, 1.1f, 1.1f);
							}
                            ScoreText.parentUIObject = BoxBackground;

                            ScoreText.positionCenter();
                        }
                    }

                    // Marks the local profile as drawn. OnGUI uses this state to draw the name and
                    // the legion or platoon name.
                    selected = 2;
                }
            }
            else
            {
                Debug.Log("==Selected ELSE");

                    // Expects the list given to Load_personal_data; personal_number must be a
                    // valid index into it, or the lookup throws.
                    personaldetail1 = (ArrayList)jsonPersonalDetails["data"];
                    personalHash = (Hashtable)personaldetail1[personal_number];

                    scoresPersonel[0] = personalHash["battles"].ToString();
                    scoresPersonel[1] = personalHash["deathBlows"].ToString();
                    scoresPersonel[2] = personalHash["deaths"].ToString();
                    scoresPersonel[3] = personalHash["kill"].ToString();
                    scoresPersonel[4] = personalHash["tanks_captured"].ToString();
                    scoresPersonel[5] = personalHash["tanks_destroyed"].ToString();

                    flagImage = flagToolkit.addSprite(personalHash["Country"].ToString() + ".png", 0, 0, 0);
                    flagImage.parentUIObject = img;
                    flagImage.positionFromTopLeft(0.1f, 0.03f);

                    rankImage = commonToolkit.addSprite(Load_rank(personalHash["rank"].ToString()), 0, 0);
                    
                    rankImage.parentUIObject = img;
                    rankImage.positionFromBottomLeft(0.09f, 0.03f);
                    UITextInstance rankText = text1.addTextInstance(personalHash["rank"].ToString(), 0, 0, 1.0f, 0);
                    rankText.color = GlobalScript.creamColor;
                    rankText.parentUIObject = img;
                    rankText.positionFromBottomLeft(0.09f, 0.05f + rankImage.width / img.width);
                    
                    
                    // On this path only a loaded platoon hash can supply the symbol and Info
                    // button; the player's legion data is not consulted.
                    if (jsonPlatoonDetails != null && jsonplatoonHash["id"].ToString() != "0")
                    {
                        platoonSymbol = platoonSymbolkit.addSprite(jsonplatoonHash["symbol"].ToString(), 0, 0, -1);
                        platoonSymbol.parentUIObject = img;
                        platoonSymbol.positionFromBottomLeft(0.09f, 0.32f);

                        info_button = UIButton.create(buttonToolkit, "Speed up button.png", "Speed up button.png", 0, 0);
                        info_button.showScaleAnim = true;
                        info_button.setSize(info_button.width * 0.5f, info_button.height * 0.6f);
                        info_button.parentUIObject = img;
                        info_button.positionFromBottomLeft(0.11f, 0.6f);
                        info_button.setName("info");
                        info_button.onTouchUpInside += button_Action;
                        info_button.touchDownSound = buttonSound;

                        UITextInstance platText = text1.addTextInstance("INFO", 0, 0, 0.9f, 0);
                        platText.color =  GlobalScript.creamColor;
						if(SceneLoader.DEVICEFACTOR == "_iphone4" ||
						   SceneLoader.DEVICEFACTOR == "_iphone5" ||
						   SceneLoader.DEVICEFACTOR == "_iphone6p" ||
						   SceneLoader.DEVICEFACTOR == "_iphone6")
						{
							platText.scale = new Vector3(1.1f, 1.1f, 1.1f);
						}
						
						platText.parentUIObject = info_button;
                        platText.positionCenter();

                    }
					
                    scoreImage = commonToolkit.addSprite("Medal.png", 0, 0);
                    scoreImage.setSize(scoreImage.width * 1.15f, scoreImage.height * 1.15f);
                    scoreImage.parentUIObject = img;
                    scoreImage.positionFromBottomLeft(0.4f, 0.76f);

                    // When personal_loaded is 1, medals_no is formatted with no zero check, so "0"
                    // shows as blank here, and the text stays at scale 1.0 on iPhones.
                    if (myNewLeaderBoard.personal_loaded == 1)
                    {
						UITextInstance scoreText = text1.addTextInstance(string.Format("{0:#,#}", int.Parse(medals_no)), 0, 0, 1.0f, 0, GlobalScript.orangeNameColor);
                        scoreText.parentUIObject = scoreImage;
                        scoreText.positionFromTop(1.15f);
                    }
                    else
                    {
						UITextInstance scoreText;
	                	if (personalHash["medals"].ToString() != "0")
	                	{
	                		if(SceneLoader.DEVICEFACTOR == "_iphone4" ||
						   		SceneLoader.DEVICEFACTOR == "_iphone5" ||
						   		SceneLoader.DEVICEFACTOR == "_iphone6p" ||
						   		SceneLoader.DEVICEFACTOR == "_iphone6")
							{
			                    scoreText = text1.addTextInstance(string.Format("{0:#,#}", int.Parse(personalHash["medals"].ToString())), 0, 0, 1.3f, 0, GlobalScript.orangeNameColor);
		                	}
		                	else
		                	{
		                		scoreText = text1.addTextInstance(string.Format("{0:#,#}", int.Parse(personalHash["medals"].ToString())), 0, 0, 1.0f, 0, GlobalScript.orangeNameColor);
		                	}
		                }
		                else
		                {
		                	if(SceneLoader.DEVICEFACTOR == "_iphone4" ||
							   SceneLoader.DEVICEFACTOR == "_iphone5" ||
							   SceneLoader.DEVICEFACTOR == "_iphone6p" ||
							   SceneLoader.DEVICEFACTOR == "_iphone6")
							{
								scoreText = text1.addTextInstance("0", 0, 0, 1.3f, 0, GlobalScript.orangeNameColor);
			                } 
			                else
			                {
			                	scoreText = text1.addTextInstance("0", 0, 0, 1.0f, 0, GlobalScript.orangeNameColor);
			                }
		                }
		                
						scoreText.parentUIObject = scoreImage;
						scoreText.positionFromTop(1.15f);
                    }
                    
                    
                    // Other players' profiles always get a Back button.
                    UIButton back = UIButton.create(buttonToolkit, "Swap button.png", "Swap button.png", 0, 0);
                    back.showScaleAnim = true;
                    back.setSize(back.width * 0.7f, back.height * 0.65f);
                    back.parentUIObject = img;
                    back.positionFromTopRight(0.1f, 0.01f);
                    back.setName("back");
                    back.touchDownSound = buttonSound;
                    back.onTouchUpInside += button_Action;

                    UITextInstance backButton = text1.addTextInstance("BACK", 0, 0, 1.0f, 0);
                    backButton.color = GlobalScript.creamColor;
                    backButton.parentUIObject = back;
                    if(SceneLoader.DEVICEFACTOR == "_iphone4" ||
					   SceneLoader.DEVICEFACTOR == "_iphone5" ||
					   SceneLoader.DEVICEFACTOR == "_iphone6p" ||
					   SceneLoader.DEVICEFACTOR == "_iphone6")
					{
						backButton.scale = new Vector3(1.1f, 1.1f, 1.1f);
					}
                    backButton.positionCenter();
        
                    // Builds the same six rows as the local path, with the same reversed value
                    // lookup.
                    for (int i = 5; i >= 0; i--)
                    {
                        string finalstate = states1[i];
                        UITextInstance stateText = text3.addTextInstance(finalstate, 0, 0, 1.0f, 0);
                        stateText.parentUIObject = backtab[i];
                        stateText.positionFromRight(0.31f);
                        stateText.color = GlobalScript.creamColor;
						if(SceneLoader.DEVICEFACTOR == "_iphone4" ||
						   SceneLoader.DEVICEFACTOR == "_iphone5" ||
						   SceneLoader.DEVICEFACTOR == "_iphone6p" ||
						   SceneLoader.DEVICEFACTOR == "_iphone6")
						{
							stateText.scale = new Vector3(1.1f, 1.1f, 1.1f);
						}
                        stateText.parentUIObject = leaderBoardBackground;

                        UISprite BoxBackground = commonToolkit.addSprite("Green bar 2.png", 0, 0);
                        BoxBackground.color = new Color(255f, 255f, 255f, 0f);
                        BoxBackground.setSize(backtab[i].width * 0.3f, backtab[i].height);
                        BoxBackground.parentUIObject = backtab[i];
                        BoxBackground.positionFromBottomLeft(0, 0.63f);

                        if (i == 0)
                        {
                            Debug.Log("--> LB Scores: " + scoresPersonel[5 - i]);
                            UITextInstance ScoreText = text3.addTextInstance(string.Format("{0:N0}", int.Parse(scoresPersonel[5 - i])), 0, 0, 1.0f, 0);
                            ScoreText.color = GlobalScript.orangeColor;
							if(SceneLoader.DEVICEFACTOR == "_iphone4" ||
							   SceneLoader.DEVICEFACTOR == "_iphone5" ||
							   SceneLoader.DEVICEFACTOR == "_iphone6p" ||
							   SceneLoader.DEVICEFACTOR == "_iphone6")
							{
								ScoreText.scale = new Vector3(1.1f, 1.1f, 1.1f);
							}
                            ScoreText.parentUIObject = BoxBackground;

                            ScoreText.positionCenter();

                        }
                        else
                        {
                            Debug.Log("--> LB 2 Scores: " + scoresPersonel[5 - i]);
                            UITextInstance ScoreText = text3.addTextInstance(string.Format("{0:N0}", int.Parse(scoresPersonel[5 - i])), 0, 0, 1.0f, 0);
                            ScoreText.color = GlobalScript.orangeColor;
							if(SceneLoader.DEVICEFACTOR == "_iphone4" ||
							   SceneLoader.DEVICEFACTOR == "_iphone5" ||
							   SceneLoader.DEVICEFACTOR == "_iphone6p" ||
							   SceneLoader.DEVICEFACTOR == "_iphone6")
							{
								ScoreText.scale = new Vector3(1.1f, 1.1f, 1.1f);
							}
                            ScoreText.parentUIObject = BoxBackground;

                            ScoreText.positionCenter();
                        }

                    }

                    // Marks another player's profile as drawn. button_Action and OnGUI both branch
                    // on this value.
                    selected = 1;
                    
                }
           
        }

		// Runs even when img is null and nothing was built, so the loading icon is hidden on every
		// call.
		LeaderBoardParsing.show_loading_icon = false;
    }


    /// <summary>
    /// Routes the three buttons by the name given to them in Load_profile. Destroy takes effect
    /// after the current frame, so the code after each Destroy still runs on this object.
    /// </summary>
    void button_Action(UIButton sender)
    {
        if (sender.Name == "info")
        {
            // The profile closes before the platoon screen opens, and LeaderBoardParsing shows its
            // loading icon meanwhile.
            Destroy(gameObject);
            LeaderBoardParsing.show_loading_icon = true;
            // The new PlatoonProfile instance is stored in the static muNewProfile.platoon. The
            // calls below use SendMessage with DontRequireReceiver, so a missing method does not
            // raise an error.
            muNewProfile.platoon = Instantiate(Resources.Load("PlatoonProfile")) as GameObject;

            // In state 1 the Info button exists only when jsonplatoonHash was loaded, so the reads
            // of its "id" below have data.
            if (selected == 1)
            {

                // When any_platoon is set and the local info flag is not, any_platoon is cleared
                // and the local platoon opens with its options hidden.
                if (PlatoonProfile.any_platoon && !PlatoonProfile.personal_myInfo)
                {
                    LeaderBoardParsing.show_loading_icon = true;
                    PlatoonProfile.show_options = false;
                    PlatoonProfile.any_platoon = false;
                    muNewProfile.platoon.SendMessage("myPlatoon", SendMessageOptions.DontRequireReceiver);
                }
                else
                {
                    PlatoonProfile.show_options = true;

                    if (PlatoonProfile.personal_myInfo)
                    {
                        muNewProfile.platoon.SendMessage("myPlatoon", SendMessageOptions.DontRequireReceiver);
                    }
                    else
                    {
                        // Leaderboard modes 2 and 4 hide the platoon options even for another
                        // player's platoon.
                        if (myNewLeaderBoard.personal_loaded == 2 || myNewLeaderBoard.personal_loaded == 4)
                        {
                            PlatoonProfile.show_options = false;
                        }
                        

                        // Clears the cached member table so that Platoon_members loads the chosen
                        // platoon instead of an older one.
                        LeaderBoardParsing.storageTable1 = null;

                        muNewProfile.platoon.SendMessage("Platoon_members", jsonplatoonHash["id"].ToString(), SendMessageOptions.DontRequireReceiver);

                        // PlatoonInfo is set only when Platoon_loaded is neither 1 nor 3.
                        if (myNewLeaderBoard.Platoon_loaded != 1 && myNewLeaderBoard.Platoon_loaded != 3)
                        {

                            PlatoonInfo = true;
                        }
                    }
                }

            }
            else if (selected == 2)
            {
                // Opens the local player's platoon with its options hidden and records that
                // through myplatoonInfo.
                PlatoonProfile.show_options = false;
                myplatoonInfo = true;
                muNewProfile.platoon.SendMessage("myPlatoon", SendMessageOptions.DontRequireReceiver);
            }
        }
        else if (sender.Name == "back")
        {
            LeaderBoardParsing.show_loading_icon = true;
            // From another player's profile (state 1), the branches below return to whichever
            // screen led here, checked in order: a platoon search, a loaded platoon list,
            // leaderboard modes 2 and 4, or the local platoon.
            if (selected == 1)
            {
                Destroy(gameObject);
                // Reopens the member list of the same platoon, with personal_number passed on, so
                // this path expects jsonplatoonHash to be set.
                if (SearchPlatoon.searchplatoon)
                {
                    Debug.Log("backPressed_IF");
                    PlatoonProfile.personal_number = personal_number;
                    LeaderBoardParsing.show_loading_icon = true;
                    
                    muNewProfile.platoon = Instantiate(Resources.Load("PlatoonProfile")) as GameObject;
                    PlatoonProfile.show_options = false;
                    muNewProfile.platoon.SendMessage("Platoon_members", jsonplatoonHash["id"].ToString(), SendMessageOptions.DontRequireReceiver);
                }
                else if ((myNewLeaderBoard.Platoon_loaded == 1 || myNewLeaderBoard.Platoon_loaded == 3) && myNewLeaderBoard.personal_loaded == 1)
                {
                    // Taken when Platoon_loaded is 1 or 3 and personal_loaded is 1. It reopens the
                    // member list the same way.
                    Debug.Log("backPressed_ELSEIF_1");
                    PlatoonProfile.personal_number = personal_number;
                    LeaderBoardParsing.show_loading_icon = true;
                    muNewProfile.platoon = Instantiate(Resources.Load("PlatoonProfile")) as GameObject;
                    PlatoonProfile.show_options = false;
                    muNewProfile.platoon.SendMessage("Platoon_members", jsonplatoonHash["id"].ToString(), SendMessageOptions.DontRequireReceiver);
                }
                else if (myNewLeaderBoard.personal_loaded == 2)
                {
                    // Sets load_leaderboard to 2 so the leaderboard for mode 2 loads again,
                    // instead of opening a platoon screen.
                    Debug.Log("backPressed for 2...");
                    myNewLeaderBoard.load_leaderboard = 2;

                }
                else if (myNewLeaderBoard.personal_loaded == 4)
                {
                    Debug.Log("backPressed for 4...");
                    myNewLeaderBoard.load_leaderboard = 4;

                }
                else if (PlatoonProfile.any_platoon && !myplatoonInfo && !PlatoonProfile.personal_myInfo)
                {
                    // Clears any_platoon before going back to the local platoon, with its options
                    // hidden.
                    Debug.Log("backPressed_ELSEIF_4");
                    LeaderBoardParsing.show_loading_icon = true;
                    
                    PlatoonProfile.show_options = false;
                    PlatoonProfile.any_platoon = false;
                    muNewProfile.platoon = Instantiate(Resources.Load("PlatoonProfile")) as GameObject;
                    muNewProfile.platoon.SendMessage("myPlatoon", SendMessageOptions.DontRequireReceiver);


                }
                else if (PlatoonProfile.personal_myInfo)
                {
                    // Goes back to the local platoon with its options shown.
                    Debug.Log("backPressed_ELSEIF_5");
                    LeaderBoardParsing.show_loading_icon = true;
                    
                    PlatoonProfile.show_options = true;
                    muNewProfile.platoon = Instantiate(Resources.Load("PlatoonProfile")) as GameObject;
                    muNewProfile.platoon.SendMessage("myPlatoon", SendMessageOptions.DontRequireReceiver);
                }
                else
                {
                    // Any case not matched above opens the local platoon screen.
                    Debug.Log("backPressed else");
                    LeaderBoardParsing.show_loading_icon = true;
                    muNewProfile.platoon = Instantiate(Resources.Load("PlatoonProfile")) as GameObject;
                    muNewProfile.platoon.SendMessage("myPlatoon", SendMessageOptions.DontRequireReceiver);

                }
            }
            else
            {

                // For the local profile, back goes to leaderboard mode 2 or 4, or otherwise to the
                // local platoon screen.
                Destroy(gameObject);
                if (myNewLeaderBoard.personal_loaded == 2)
                {
                    myNewLeaderBoard.load_leaderboard = 2;
                }
                else if (myNewLeaderBoard.personal_loaded == 4)
                {
                    myNewLeaderBoard.load_leaderboard = 4;
                }
                else
                {
                    LeaderBoardParsing.show_loading_icon = true;
                    
                    muNewProfile.platoon = Instantiate(Resources.Load("PlatoonProfile")) as GameObject;
                    muNewProfile.platoon.SendMessage("myPlatoon", SendMessageOptions.DontRequireReceiver);
                }
            }
        }
        else if (sender.Name == "edit")
        {
            // Closes the profile and opens the EditName prefab. The Edit button is created hidden
            // in Load_profile, so this branch needs it to be shown somewhere else.
            Display_info = false;
            Destroy(gameObject);
            GameObject editName = Instantiate(Resources.Load("EditName")) as GameObject;
        }
    }

    /// <summary>
    /// Draws the title, name and platoon labels in immediate mode every GUI pass, in positions
    /// taken from the sprites placed by Load_profile.
    /// </summary>
    void OnGUI()
    {
    	// Mirrors the button toolkit's outside-touch flag into the parser's hideloader on every
    	// GUI pass.
    	if(parseData != null)
    	parseData.hideloader = buttonToolkit.useOutsideTouchControl;

        // Nothing is drawn while the button toolkit is set to useOutsideTouchControl.
        if (buttonToolkit.useOutsideTouchControl)
        {
            return;
        }

        // Matches the GUI layer to the UI component's draw depth that was read in Start.
        GUI.depth = depth;
        GUI.skin = mySkin;

        GUI.color = GlobalScript.creamColor;
        // GUI rects measure y downward from the top, so the sprite's y is negated. The title
        // covers 94% of the panel height and starts 4% down from its top.
        GUI.Label(new Rect(leaderBoardBackground.position.x, -leaderBoardBackground.position.y + leaderBoardBackground.height * 0.04f, leaderBoardBackground.width, leaderBoardBackground.height * 0.94f), "PERSONAL PROFILE", mySkin.customStyles[3]);
        
        // State 1 reads flagImage and personalHash, which the other-player path of Load_profile
        // fills before setting this state.
        if (selected == 1)
        {
            GUI.color = GlobalScript.creamColor;
            // The platoon name is drawn only when a platoon hash was passed in and its symbol exists.
            if (jsonplatoonHash != null && jsonplatoonHash["id"].ToString() != "0" && platoonSymbol != null)
            {
                // The width comes from the style's CalcSize for the full platoon name, so the
                // label fits the name on one line, and it starts 1.2 symbol widths to the right of
                // the symbol.
                OFT.Label(new Rect(platoonSymbol.position.x + platoonSymbol.width * 1.2f, -platoonSymbol.position.y + platoonSymbol.height * 0.05f, mySkin.customStyles[7].CalcSize(new GUIContent(jsonplatoonHash["name"].ToString())).x, platoonSymbol.height), jsonplatoonHash["name"].ToString(), mySkin.customStyles[7]);
            }
            GUI.color = GlobalScript.creamColor;
            // The name starts 1.3 flag widths to the right of the flag and is sized by CalcSize on
            // the full name, while the drawn text is what appendWithEllipsis2 returns for a limit
            // of 24.
            OFT.Label(new Rect(flagImage.position.x + flagImage.width * 1.3f, -flagImage.position.y, mySkin.customStyles[8].CalcSize(new GUIContent(personalHash["name"].ToString())).x, flagImage.height), GlobalScript.appendWithEllipsis2(personalHash["name"].ToString(), 24), mySkin.customStyles[8]);
        }
        else if (selected == 2)
        {


            GUI.skin = mySkin;

            GUI.color = GlobalScript.creamColor;


            // The loaded platoon hash wins, the same choice Load_profile made when it picked the
            // symbol.
            if (jsonPlatoonDetails != null && jsonplatoonHash["id"].ToString() != "0")
            {
                OFT.Label(new Rect(platoonSymbol.position.x + platoonSymbol.width * 1.2f, -platoonSymbol.position.y + platoonSymbol.height * 0.05f, mySkin.customStyles[7].CalcSize(new GUIContent(jsonplatoonHash["name"].ToString())).x, platoonSymbol.height), jsonplatoonHash["name"].ToString(), mySkin.customStyles[7]);
            }
            else if (platnDetailhash["id"].ToString() != "0")
            {
                // The legion name gets a fixed width of five symbol widths instead of a measured
                // one.
                OFT.Label(new Rect(platoonSymbol.position.x + platoonSymbol.width * 1.2f, -platoonSymbol.position.y + platoonSymbol.height * 0.05f, platoonSymbol.width * 5, platoonSymbol.height), platnDetailhash["name"].ToString(), mySkin.customStyles[7]);
            
            }
            GUI.color = GlobalScript.creamColor;
            OFT.Label(new Rect(flagImage.position.x + flagImage.width * 1.3f, -flagImage.position.y, mySkin.customStyles[8].CalcSize(new GUIContent(personalHash["name"].ToString())).x, flagImage.height), GlobalScript.appendWithEllipsis2(personalHash["name"].ToString(), 24), mySkin.customStyles[8]);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Polls the static flag every frame, so any code can close this screen by setting
        // destroy_me.
        if (destroy_me)
        {
            Destroy(gameObject);
        }
    }
}
