/*
 * Builds and runs a four-tab leaderboard: tournament and all-time rankings, each for legions and
 * for players. Start lays out the sprites, registers the four load_* methods as LeaderBoardParsing
 * callbacks and asks the parser for data. Each callback rebuilds the own-standing bar through
 * load_infoPlatoon or load_infoPersonal, adds the first row of its list and turns touches back on.
 * Update then appends one more row every sixth frame and ticks the tournament countdown, while
 * OnGUI draws titles, names and invisible hit areas over the sprites and opens profile screens.
 * Tabs change through lowerPanelButtonPressed or the static load_leaderboard flag, and backPressed
 * tears the screen down.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

/// <summary>
/// The sprite layer draws bars, icons and numbers, and OnGUI adds titles, row names and the tap
/// areas on top. Rows exist in two places at once: as sprites inside a scroll list and as GUI
/// buttons placed at those sprites' positions, so both sides must agree on the row count.
/// </summary>
public class myNewLeaderBoard : MonoBehaviour {
		
	/// <summary>
	/// Five sprite managers that disableToolkitTouches and enableToolkitTouches always switch
	/// together. OnGUI reads only Toolkit1's flag, so it draws nothing while touches are disabled.
	/// </summary>
	public UIToolkit Toolkit1;
	public UIToolkit textToolkit;
	public UIToolkit platoonSymbolkit;
	public UIToolkit splashtoolkit;
	public UIToolkit falgToolkit;
	
	/// <summary>
	/// One scroll list per tab: uiScroll for tab 0 (tournament legions), uiScroll2 for tab 1
	/// (tournament players), uiScroll3 for tab 2 (all-time legions) and uiScroll4 for tab 3
	/// (all-time players). removeChilds hides a list, and each load_* method reuses a hidden list
	/// instead of creating a new one.
	/// </summary>
	UIScrollableVerticalLayout uiScroll;
	UIScrollableVerticalLayout uiScroll2;
	UIScrollableVerticalLayout uiScroll3;
	UIScrollableVerticalLayout uiScroll4;
	
	/// <summary>
	/// frame is laid over whichever bottom-panel button is selected; tab2 is the own-standing bar
	/// under the list, rebuilt by load_infoPlatoon and load_infoPersonal.
	/// </summary>
	public UISprite frame;
	public UISprite leaderBoardBackground;
	public UISprite tab2;
	/// <summary>
	/// img is kept hidden and serves as the vertical anchor for the countdown labels; img1 is the
	/// visible bar behind them, shown on the tournament tabs and hidden on the all-time tabs.
	/// </summary>
	public UISprite img;
	public UISprite bullet_image;
	/// <summary>
	/// medal_image stays hidden; OnGUI uses only its x position, scaled by timefactor, to place the
	/// countdown labels.
	/// </summary>
	public UISprite medal_image;
	/// <summary>
	/// imgdummy and imgdummy1 are the invisible parents of the prize boxes for tabs 0 and 1. Every
	/// box, label and icon is reparented directly to them so that one removeChild call clears a
	/// whole set.
	/// </summary>
	public UISprite imgdummy;
	public UISprite imgdummy1;
	public UISprite img1;
	
	/// <summary>
	/// Font sets: text1 draws row and bar text, text3 the bottom-panel titles and the connection
	/// error window; text2 and text4 are only created and spaced in Start within this class.
	/// </summary>
	UIText text1;
	UIText text3;
	UIText text2;
	UIText text4;
	
	/// <summary>
	/// Holds the row sprites of the list currently shown, in row order, so friendslist[i] is row i
	/// and its userData is i. It is shared by all four lists: each load_* method replaces it and
	/// removeChilds clears it, so its count always tracks the active list's row counter.
	/// </summary>
	List<UISprite> friendslist;
	/// <summary>
	/// Index i of statsS and statsS2 gives the two label lines of bottom button i, and i is also
	/// the tab number that button opens.
	/// </summary>
	string[] statsS = new string[]{"TOURNAMENT","TOURNAMENT","ALL TIME","ALL TIME"};
	string[] statsS2 = new string[]{"TOP LEGIONS","TOP PLAYERS","TOP LEGIONS","TOP PLAYERS"};
		
	public GUISkin mySkin;
	
	/// <summary>
	/// 0 to 3 are the four tabs, drawn by OnGUI. Values 5 (all-time legion), 6 (all-time player), 7
	/// (tournament player), 8 (own profile from tab2) and 9 (tournament legion) mean a profile
	/// screen was opened from that tab; OnGUI draws no list for them.
	/// </summary>
	int global_Tab;
	float time;
	LeaderBoardParsing parseData = null;
	
	public static int localSerialNumber = 0;
	public static int globalSerialNumber = 0;
	/// <summary>
	/// Set in Start and set back to null in backPressed, so other screens find it null once the
	/// leaderboard has been closed that way.
	/// </summary>
	public static myNewLeaderBoard instance = null;
	
	bool Button_pressed = true;
	
	public AudioClip buttonSound;
	GameObject upperHeader;
	/// <summary>
	/// mysec holds the wall-clock second of the last countdown tick; Update compares
	/// DateTime.Now.Second against it.
	/// </summary>
	public int myHrs,mymin,mysec;
	
	int depth;
	
	/// <summary>
	/// Screen height over 768, used to scale the 10-pixel drag threshold. For example, a
	/// 1536-pixel-high screen gives 2, so a tap tolerates up to 19 pixels of vertical movement.
	/// </summary>
	float screenFactor;
	/// <summary>
	/// button_space widens the side lines on the bottom buttons; score_factor shrinks the back
	/// button, to 0.8 on the iPhone layouts.
	/// </summary>
	float button_space=1;
	float score_factor=1;
	
	/// <summary>
	/// Scale applied to the prize boxes above the tournament lists.
	/// </summary>
	float _scaleForBox = 1.25f;
	
	/// <summary>
	/// Left offset for the scroll lists, as a fraction of the background width, so they line up
	/// with tab2. Example: background 1024 wide and tab2 984 wide gives 20/1024, about 0.0195.
	/// </summary>
	float scroll_distance;
	
	/// <summary>
	/// personalInfohash is the "data" table of the user's legion (parseData.myPersonalPlatoon);
	/// personalInfohash2 is the "data" table of the user's own profile
	/// (parseData.myPersonalProfile).
	/// </summary>
	Hashtable personalInfohash = null;
	Hashtable personalInfohash2 = null;
	UIButton selectedButton;
	
	/// <summary>
	/// Static flags shared with the profile screens. Platoon_loaded is set to 1 or 3 and
	/// personal_loaded to 2 or 4 when a legion or player profile opens from the tournament or
	/// all-time tab. load_leaderboard 1 to 4 asks Update to rebuild tab 0 to 3. All three go back
	/// to 0 once acted on.
	/// </summary>
	public static int Platoon_loaded = 0;
	public static int personal_loaded = 0;
	public static int load_leaderboard=0;
	
	/// <summary>
	/// scaleFactor divides the bottom-panel spacing, buttonFactor widens the bottom buttons, and
	/// heightFactor scales tab2's bottom offset; the defaults of 1 hold on the iPad layouts.
	/// </summary>
	float scaleFactor=1;
	float buttonFactor=1;
	float glowFactor=1;
	
	/// <summary>
	/// Vertical positions where the current press began and ended; OnGUI treats a press as a tap
	/// only while both stay within 10 * screenFactor pixels.
	/// </summary>
	float touch_begin, touch_end;
	OSFontToTexture OFT;
	
	float heightFactor=1;
	float boxfactor=1;
	float deviceFactor=1;
	
	/// <summary>
	/// Rank string from the current list's JSON "rank" entry. It is zero-based: the bars show it
	/// plus one.
	/// </summary>
	string userRank = string.Empty;
	
	/// <summary>
	/// Row tables read while building or drawing a row; they always hold the last row touched, not
	/// a fixed one.
	/// </summary>
	Hashtable tourPlatoon = null;
	Hashtable tourPlayer = null;
	
	Hashtable allPlatoon = null;
	Hashtable allPlayer = null;
	
	/// <summary>
	/// The "data" arrays of the four JSON responses, one entry per row; Update reads their Count to
	/// decide when to stop appending.
	/// </summary>
	ArrayList tPlatoon = null;
	ArrayList tPlayer = null;
	
	ArrayList aPlatoon = null;
	ArrayList aPlayer = null;
	
	/// <summary>
	/// Per-tab copies of the user's legion and profile tables, taken on each tab's first load.
	/// Later loads copy them back into parseData, so each tab keeps showing the standing it first
	/// received.
	/// </summary>
	Hashtable platoon_my_tour = null;
	Hashtable platoon_my_all = null;
	
	Hashtable personal_my_tour = null;
	Hashtable personal_my_all = null;
	
	
	/// <summary>
	/// Rows built so far for uiScroll, uiScroll3, uiScroll2 and uiScroll4 in that order. A load_*
	/// method sets its counter to 1 after the first row, Update appends while 1 &lt;= counter &lt;
	/// Count, and removeChilds resets the counter to 0.
	/// </summary>
	int tournament_count = 0;
	int tournament2_count = 0;
	int global_count = 0;
	int global2_count = 0;
	
	/// <summary>
	/// Frame counter that paces row appending to one row every sixth frame.
	/// </summary>
	int counter = 0;
	
	/// <summary>
	/// Multipliers on medal_image's x position for the "TIME LEFT" label and the time value; the
	/// iPhone 5, 6 and 6 Plus layouts set both to 3.45.
	/// </summary>
	float timefactor=3.15f;
	float timefactor2=3.05f;
	
	/// <summary>
	/// Cleared once a press has moved 10 * screenFactor pixels vertically, so scrolling a list does
	/// not open a profile.
	/// </summary>
	bool can_touch = true;  
	
	/// <summary>
	/// Leaves the screen unless a LoaderIndicator is still present. It resets the static state,
	/// re-enables touches, destroys open profile objects, restores the header and chat, brings back
	/// the screen named by UpperHeader.prevMenuFlowScreen, and finally destroys its own GameObject,
	/// which triggers OnDestroy.
	/// </summary>
	public void backPressed(){
		
		// Check if the Back button is valid...Do not go back if we have something loading else will give nullPointer.
		if(LoaderIndicator.instance){
			
			//Come out.
			return;
		}
	
		// These flags are static and outlive this object, so they are cleared here; otherwise the
		// next leaderboard would act on a stale reload or profile request.
		load_leaderboard = 0;
		personal_loaded = 0;
		Platoon_loaded = 0;
		
		// The parser's static storage tables are dropped together so that none of them carries
		// over to the next leaderboard.
		LeaderBoardParsing.storageTable1 = null;
		LeaderBoardParsing.storageTable2 = null;	
		LeaderBoardParsing.storageTabel3 = null;
		LeaderBoardParsing.storageTabel4 = null;
		LeaderBoardParsing.storageTabel5 = null;
			
		Load_chat.show_chatButton = true;
		LeaderBoardParsing.show_loading_icon = false;
		
		if( friendslist != null )
		friendslist.Clear();
		
		statsS = null; statsS2 = null;
		
		mySkin = null;
		
		// Clearing the static instance lets other screens detect that the leaderboard is gone.
		instance = null;
		
		LeaderBoardParsing.show_loading_icon = false;
		
		if(LoaderIndicator.instance){
			
			LoaderIndicator.HideLoader();
		}
		
		// Start disables touches on the shared toolkits; re-enabling them here covers the case
		// where no load callback has done so yet.
		enableToolkitTouches();
		
		// Profile screens opened from this leaderboard are destroyed with it.
		if(muNewProfile.personal != null)
		{
			Destroy(muNewProfile.personal);
		}
		
		if(muNewProfile.platoon != null)
		{
			Destroy(muNewProfile.platoon);
		}
		
		// Start hid the header; it is shown again before the previous screen comes back.
		upperHeader.SetActive(true);
		// Start destroyed the chat object, so it is instantiated again when no clone of it exists.
		GameObject bj = GameObject.Find("ShowChat(Clone)");
		if(bj == null)
		{
			GameObject nevents = Instantiate(Resources.Load("ShowChat")) as GameObject;
		}
		
		// Only these four previous screens are restored; for any other value menuFlowScreen keeps
		// the LeaderBoard value that Start set.
		if(UpperHeader.prevMenuFlowScreen == MenuFlowScreens.ProfileScreen){
			if(EquippedGuns.instance == null)
			{
				Instantiate(Resources.Load ("EquippedGuns"));
			}
			else if(EquippedGuns.instance != null)
			{
				EquippedGuns.instance.hideGameObject(false,false);
			}
			UpperHeader.menuFlowScreen = MenuFlowScreens.EquippedItems;
		}
		else if(UpperHeader.prevMenuFlowScreen == MenuFlowScreens.MapSelection){
			UpperHeader.menuFlowScreen = MenuFlowScreens.MapSelection;
			
			MapSelectionLanlerio.instance.hideGameObject(false);
		}
		else if(UpperHeader.prevMenuFlowScreen == MenuFlowScreens.SquadSelector){
			UpperHeader.menuFlowScreen = MenuFlowScreens.SquadSelector;
			//Load the Squad Sceen
			SquadSelectionScript.instance.hideGameObject(false);
		}
		else if(UpperHeader.prevMenuFlowScreen == MenuFlowScreens.ArenaSelector){
			UpperHeader.menuFlowScreen = MenuFlowScreens.ArenaSelector;
			//Load the Arena Sceen
					
			MultiArenaSelectionScript.instance.hideGameObject(false);
		}
		
		// Destroying the GameObject runs OnDestroy, which hides a loader if one is left.
		Destroy(this.gameObject);
	}
	
	/// <summary>
	/// Hides the loader on every way this object can be destroyed, not only through backPressed.
	/// </summary>
	void OnDestroy(){
		
		if(LoaderIndicator.instance){
			
			LoaderIndicator.HideLoader();
		}
	}
	
	// Use this for initialization
	
	void Start () {
		
		// From here until the first load callback calls enableToolkitTouches, all five toolkits
		// ignore touches and OnGUI returns at its first check.
		instance  = this;
		disableToolkitTouches();
		
		// Reference height 768: the factor is 1 on a 768-pixel-high screen and scales the drag
		// threshold in OnGUI.
		screenFactor = Screen.height / 768f;
		
		// The label helper used by OnGUI for row and bar names is added at run time to this same
		// GameObject.
		OFT = gameObject.AddComponent <OSFontToTexture>();
		
		// OnGUI draws at the drawing depth of the UI component on this object.
		depth = gameObject.GetComponent<UI>().drawDepth;
		
		// The loader stays up until the first data arrives; backPressed refuses to run while it
		// exists.
		LoaderIndicator.ShowLoader(0);
		
		// The chat object is removed while the leaderboard is open; backPressed instantiates it
		// again.
		GameObject vr = GameObject.Find ("ShowChat(Clone)");
		Destroy(vr);
		
		// The header is looked up by its clone name and hidden while the leaderboard covers the
		// screen. backPressed shows it again through upperHeader.
		upperHeader = GameObject.Find ("UpperHeader(Clone)");
		upperHeader.SetActive(false);

		UpperHeader.menuFlowScreen = MenuFlowScreens.LeaderBoard;

		// The parser must sit on the same GameObject; Start wires its callbacks and calls
		// load_data on it below.
		parseData = gameObject.GetComponent<LeaderBoardParsing>();
		// Seeds the countdown so that Update's first tick happens at the next change of the
		// wall-clock second.
		mysec = DateTime.Now.Second;
		
		// An "_ipad3" skin factor picks the large Android skin on 2560-pixel-wide screens and the
		// iPad 3 skin otherwise; an 800-pixel-wide screen picks the small Android skin; any other
		// device keeps the skin assigned in the inspector.
		if(SceneLoader.skinDeviceFactor == "_ipad3"){
				
			if(Screen.width == 2560){
	
				mySkin = Resources.Load ("NewGuiSkin_android big") as GUISkin;
				
			}else{
			
				
				mySkin = Resources.Load("NewGuiSkin_ipad3") as GUISkin;
			}
			
		}else if(Screen.width == 800){
				
			mySkin = Resources.Load ("NewGuiSkin_android small") as GUISkin;	
		}
						
		// Each device branch creates the same background at full width and 86.75% of the screen
		// height, leaving the bottom 13.25% for the button panel; the branches differ only in the
		// scale factors they set.
		if( SceneLoader.DEVICEFACTOR == "_ipad2" || SceneLoader.DEVICEFACTOR == "_ipad3")
		{
			if(SceneLoader.DEVICEFACTOR == "_ipad3")
			deviceFactor = 2;
		
			scaleFactor=1f;
			buttonFactor=1;
			
			leaderBoardBackground = Toolkit1.addSprite("shop_icon_bg.jpg", 0, 0);
			leaderBoardBackground.setSize(Screen.width, (0.8675f)*Screen.height);
		}
		else if(SceneLoader.DEVICEFACTOR == "_iphone4")
		{
			buttonFactor=1;
			score_factor=0.8f;
			
			scaleFactor=1f;
			glowFactor=1.3f;
			heightFactor = 2.58f;
			boxfactor=2;
			
			leaderBoardBackground = Toolkit1.addSprite("shop_icon_bg.jpg", 0, 0);
			leaderBoardBackground.setSize(Screen.width, (0.8675f)*Screen.height);
			

		}
		else if(SceneLoader.DEVICEFACTOR == "_iphone5")
		{
			// In this branch the inner check always holds, so button_space ends at 1.3.
			button_space=1.17f;
			deviceFactor=1f;
			
			if(SceneLoader.DEVICEFACTOR == "_iphone5")
			{
				button_space=1.3f;
			}
			
			score_factor=0.8f;
			
			heightFactor = 2.58f;
			boxfactor=2;
			
			// On these iPhone layouts scaleFactor 3.39 only divides the bottom-panel spacing; see
			// the worked example where distanceX is computed.
			scaleFactor=3.39f;
			buttonFactor=1.13f;
			glowFactor=1.3f;
			
			timefactor = 3.45f;
			timefactor2 = timefactor;
			
			leaderBoardBackground = Toolkit1.addSprite("shop_icon_bg.jpg", 0, 0);
			leaderBoardBackground.setSize(Screen.width, (0.8675f)*Screen.height);
			

		}
		else if(SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			button_space=1.3f;
			deviceFactor=1f;
			
			score_factor=0.8f;
			
			heightFactor = 2.58f;
			boxfactor=2;
			
			scaleFactor=3.39f;
			buttonFactor=1.13f;
			glowFactor=1.3f;
			
			timefactor = 3.45f;
			timefactor2 = timefactor;
			
			leaderBoardBackground = Toolkit1.addSprite("shop_icon_bg.jpg", 0, 0);
			leaderBoardBackground.setSize(Screen.width, (0.8675f)*Screen.height);
			

		}
		else if(SceneLoader.DEVICEFACTOR == "_iphone6p")
		{
			button_space=1.3f;
			deviceFactor=1f;
			
			score_factor=0.8f;
			
			scaleFactor=3.39f;
			buttonFactor=1.13f;
			glowFactor=1.3f;
			boxfactor=2;
			
			heightFactor = 2.58f;
			
			timefactor = 3.45f;
			timefactor2 = timefactor;
			
			leaderBoardBackground = Toolkit1.addSprite("shop_icon_bg.jpg", 0, 0);
			leaderBoardBackground.setSize(Screen.width, (0.8675f)*Screen.height);
			

		}
		
		// The background is the parent and reference size for nearly every sprite below, so it
		// must exist from this point on.
		leaderBoardBackground.positionFromTopLeft(0,0);
		
		//BarGlow
		load_leaderboard = 0;
		personal_loaded = 0;
		Platoon_loaded = 0;
		
		UISprite BarGlow;
		// Glow strip 9% of the screen height, placed at the top of the background.
		BarGlow = Toolkit1.addSprite("Bar_glow.png",0,0,-2);
		BarGlow.setSize(Screen.width, Screen.height * 0.09f);
		BarGlow.parentUIObject = leaderBoardBackground;
		BarGlow.positionFromTop(0.002f);
		
		
		
		// userData 0 is the only value backButtonPressed acts on, routing the tap to backPressed.
		UIButton back_button = UIButton.create(splashtoolkit,"Back button.png","Back button.png",0,0,-2);
		back_button.setSize(back_button.width * score_factor, back_button.height * score_factor);
		back_button.showScaleAnim = true;
		back_button.positionFromTopLeft(0.011f,0.009f);
		back_button.userData = 0;
		back_button.onTouchUpInside += backButtonPressed;
		// Extends the hit area by half the button height on every side. Example: a 60-pixel-high
		// button accepts touches 30 pixels beyond each edge.
		back_button.normalTouchOffsets = back_button.highlightedTouchOffsets = new UIEdgeOffsets(
			(int)(back_button.height/2),(int)(back_button.height/2),(int)(back_button.height/2),(int)(back_button.height/2));

		// Kept hidden; OnGUI uses its y position and size to place the countdown labels.
		img = Toolkit1.addSprite("Bar_BG.png",0,0);
		img.setSize(leaderBoardBackground.width-25, img.height );		
		img.parentUIObject = leaderBoardBackground;
		img.positionFromTopLeft(0.108f,(leaderBoardBackground.width-img.width)/2/leaderBoardBackground.width);			
		img.hidden = true;

                //White Bar
		img1 = Toolkit1.addSprite("Bar_BG.png",0,0);
		img1.setSize(leaderBoardBackground.width*0.98f, img1.height*1.25f);		
		img1.parentUIObject = leaderBoardBackground;
		img1.positionFromTopLeft(0.12f,(leaderBoardBackground.width-img1.width)/2/leaderBoardBackground.width);			
		
		// The four fonts are built once here and reused by every label on this screen.
		text1 = new UIText(textToolkit,"Go_24","Go_24.png");
	   	text2 = new UIText(textToolkit,"Go_Gold_24","Go_Gold_24.png");
		
		text3 = new UIText(textToolkit,"Go_32","Go_32.png");
		text4 = new UIText(textToolkit,"Go_Gold_16","Go_Gold_16.png");
		
		
		// The iPhone layouts widen the letter spacing of all four fonts.
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			text3.letterGapControl = 1.07f;
			text1.letterGapControl = 1.07f;
			text2.letterGapControl = 1.07f;
			text4.letterGapControl = 1.07f;
		}
		
		// load_infoPlatoon runs before the scroll lists are made because its first call sets
		// scroll_distance, which positions them.
		LeaderBoardParsing.show_loading_icon = true;
		load_infoPlatoon();
		// The callbacks are assigned before load_data is called, so whichever response arrives
		// afterwards is routed to its builder.
		parseData.onDataLoaded = load_TournamentLegions;
		parseData.onDataLoaded2 = load_TournamentPlayers;
		parseData.onDataLoaded3 = load_AllTimeLegions;
		parseData.onDataLoaded4 = load_AllTimePlayers;

		parseData.load_data();


		#region Top Legion...
			
		// Tournament lists start at 32% from the top to leave room for the prize boxes above them.
		// removeChilds right after creation hides the list with a zero row count, so the first
		// load callback unhides and reuses it.
		uiScroll = new UIScrollableVerticalLayout(Toolkit1, (int)(6 * deviceFactor));
		uiScroll.setSize(leaderBoardBackground.width*1f, leaderBoardBackground.height * 0.56f);
		uiScroll.parentUIObject = leaderBoardBackground;
		uiScroll.positionFromTopLeft(0.32f, scroll_distance);
		uiScroll.allowTouchBeganWhenMovedOver = false;
		removeChilds(uiScroll);
		#endregion
		#region Top Player...
		// All-time lists have no prize boxes, so they start at 12% from the top and are taller,
		// 76% of the background.
		uiScroll3 = new UIScrollableVerticalLayout(Toolkit1, (int)(6 * deviceFactor));
		uiScroll3.setSize(leaderBoardBackground.width*1f, leaderBoardBackground.height * 0.76f);
		uiScroll3.parentUIObject = leaderBoardBackground;
		uiScroll3.allowTouchBeganWhenMovedOver = false;
		uiScroll3.positionFromTopLeft(0.12f, scroll_distance);
		removeChilds(uiScroll3);
		#endregion
		#region Tournament Top Player...
		uiScroll2 = new UIScrollableVerticalLayout(Toolkit1, (int)(6 * deviceFactor));
		uiScroll2.setSize(leaderBoardBackground.width*1f, leaderBoardBackground.height * 0.56f);
		uiScroll2.parentUIObject = leaderBoardBackground;
		uiScroll2.allowTouchBeganWhenMovedOver = false;
		uiScroll2.positionFromTopLeft(0.32f, scroll_distance);
		
		// removeChild returns at once on a null sprite, so this is harmless before imgdummy1
		// exists.
		if(uiScroll2 != null && uiScroll2.hidden == false){
			
			removeChild(imgdummy1);
		}
		
		removeChilds(uiScroll2);
		
		#endregion
		#region AllTime Top Player...
		uiScroll4 = new UIScrollableVerticalLayout(Toolkit1, (int)(6 * deviceFactor));
		uiScroll4.setSize(leaderBoardBackground.width, leaderBoardBackground.height * 0.76f);
		uiScroll4.parentUIObject = leaderBoardBackground;
		uiScroll4.allowTouchBeganWhenMovedOver = false;
		uiScroll4.positionFromTopLeft(0.12f, scroll_distance);
		removeChilds(uiScroll4);
		#endregion
		// The medal is hidden; only its position is read later, as the x anchor for the countdown
		// text.
		medal_image = Toolkit1.addSprite("Medal_big.png",0,0);
		medal_image.parentUIObject = imgdummy;
		medal_image.positionFromTopLeft(0.135f,0.05f);
		medal_image.hidden = true;
		
		// Bottom Control panel....
		UISprite typeSprite;
		// Hidden sprite used only to measure the bottom button size for the spacing below.
		typeSprite = splashtoolkit.addSprite("profile button small.png",0,0);
		typeSprite.hidden = true;
		
		// Dark translucent strip behind the bottom buttons, 10 pixels wider than the screen and
		// 1.2 button heights tall.
		UISprite bg = Toolkit1.createBackground("White.png",Screen.width+10,typeSprite.height*1.2f,new Color(0,0,0, 0.7f),-1);
		bg.positionFromBottom(0-0);
		
		// Gap left over after four button widths (plus a 0.05 margin), shared over five gaps.
		// Example: a 1024-pixel screen and 200-pixel buttons give (int)(1024 - 810) = 214, and 214
		// / 5 = 42 in integer division.
		int distanceX = (int)(Screen.width - (typeSprite.width *4.05f))/5;
		
		// The gap is divided by scaleFactor; with 42 and the iPhone factor 3.39 the spacing is 12,
		// and with factor 1 it stays 42.
		UIHorizontalLayout uiLayout = new UIHorizontalLayout((int)(distanceX/scaleFactor));
		// Builds the four bottom buttons; userData i is the tab number read by
		// lowerPanelButtonPressed.
		for(int i=0;i<4;i++){
			UIButton imgbutton = UIButton.create(splashtoolkit,"profile button small.png", "profile button small.png",0,0,-2);
			imgbutton.showScaleAnim = true;
		    imgbutton.userData = i;
		    imgbutton.onTouchUpInside += lowerPanelButtonPressed;
		    imgbutton.touchDownSound = buttonSound;
			imgbutton.setSize(imgbutton.width * buttonFactor,imgbutton.height);
			
			// Setting the Tournament and All Time Text
			UITextInstance _mySubTitleText = text3.addTextInstance (statsS[i], 0, 0, 0.95f,-2,GlobalScript.creamColor);
			_mySubTitleText.parentUIObject = imgbutton;
			if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
				_mySubTitleText.scale = new Vector3(1.1f,1.1f,1.1f);
			}
			_mySubTitleText.positionFromTop(0.2f);
			_mySubTitleText.color = GlobalScript.creamColor;
			
			UISprite typeSpritell;
			
			typeSpritell = Toolkit1.addSprite("Button side line.png",0,0,-2);			
			typeSpritell.setSize(typeSpritell.width * 1.5f* button_space,typeSpritell.height);
			typeSpritell.parentUIObject = imgbutton;
			typeSpritell.positionCenter();
			
			// Setting the Total Legion and Total Player Text
			UITextInstance _mySubprsfTempText = text1.addTextInstance (statsS2[i], 0, 0, 1f,-2,GlobalScript.creamColor);
			_mySubprsfTempText.parentUIObject = imgbutton;
			if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
				_mySubprsfTempText.scale = new Vector3(1.1f,1.1f,1.1f);
			}
			_mySubprsfTempText.positionFromBottom(0.2f);
			_mySubprsfTempText.color = GlobalScript.creamColor;
			
			// Tab 0 is loaded first, so its button starts selected and disabled.
			if(i == 0)
			{
				selectedButton = imgbutton;
				selectedButton.disabled = true;
			}
			uiLayout.addChild(imgbutton);
		}
		uiLayout.matchSizeToContentSize();
		uiLayout.parentUIObject = bg;
		uiLayout.positionFromCenter(-0.02f,0);
		
		// The pressed-look sprite sits on the selected button; lowerPanelButtonPressed moves it to
		// the new button.
		frame = splashtoolkit.addSprite("profile button small press.png",0,0,-2);
		frame.parentUIObject = selectedButton;
		frame.setSize(selectedButton.width,selectedButton.height);
		frame.positionFromLeft(0f);
		frame.refreshPosition();
			
		// The frame covers the button's own side line, so a copy of that line is placed on the
		// frame.
		UISprite typeSpritell1 = Toolkit1.addSprite("Button side line.png",0,0,-2);			
		typeSpritell1.setSize(typeSpritell1.width * 1.5f* button_space,typeSpritell1.height);
		typeSpritell1.parentUIObject = frame;
		typeSpritell1.positionCenter();
		
	}
	
	/// <summary>
	/// Rebuilds the own-standing bar (tab2) for the legion tabs. On the first call, from Start, it
	/// only creates the empty bar and sets scroll_distance. Later calls, from load_TournamentLegions and
	/// load_AllTimeLegions, fill in the user's legion rank, name area, score, symbol and members.
	/// </summary>
	public void load_infoPlatoon()
	{

		// On the first call tab2 is still null, so only an empty bar is built here and its
		// children are cleared.
		if(tab2 == null){ 
			
			Debug.Log("tab if 1111");
		
			UISprite file_button;
			// This bar is invisible (alpha 0) and only sizes and places tab2, which is created
			// with the same width and height.
			file_button = Toolkit1.addSprite("Green bar 2.png",0,0);
			
			if(SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p") {
				file_button.localScale = new Vector3(1.15f,1.0f,1.0f);
			}
			SetBarSize(file_button);
			
			file_button.color = new Color(1,1,1,0);
			file_button.parentUIObject = leaderBoardBackground;
			file_button.positionFromBottomLeft(0.0158f,(leaderBoardBackground.width-file_button.width)/2/leaderBoardBackground.width);
			
			tab2 = Toolkit1.createBackground("Brown bar.png",file_button.width,file_button.height,1);
			tab2.parentUIObject = leaderBoardBackground;
			// Bottom offset scales with heightFactor: 0.023 on the iPad layouts and 0.023 * 2.58,
			// about 0.059, on the iPhone layouts.
			tab2.positionFromBottomLeft(0.023f*heightFactor,(leaderBoardBackground.width - tab2.width)/2/leaderBoardBackground.width);
			
			// The same offset that centres tab2 also positions every scroll list, keeping rows
			// aligned with the bar.
			scroll_distance = (leaderBoardBackground.width - tab2.width)/2/leaderBoardBackground.width;
			// removeChild clears only the sprite's children; the bar sprite itself remains.
			removeChild(tab2);
		}
		else if(tab2 != null)
		{
			
			Debug.Log("tab else");
		
			// Clears the labels and icons of the previous bar before a new bar is built.
			removeChild(tab2);
			UISprite file_button;
			file_button = Toolkit1.addSprite("Green bar 2.png",0,0);
			
			if(SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p") {
				file_button.localScale = new Vector3(1.15f,1.0f,1.0f);
			}
			SetBarSize(file_button);
			
			file_button.color = new Color(1,1,1,0);
			file_button.parentUIObject = leaderBoardBackground;
			file_button.positionFromBottomLeft(0.0158f,(leaderBoardBackground.width-file_button.width)/2/leaderBoardBackground.width);
			
			tab2 = Toolkit1.createBackground("Brown bar.png",file_button.width,file_button.height,1);
			tab2.parentUIObject = leaderBoardBackground;
			tab2.positionFromBottomLeft(0.023f*heightFactor,(leaderBoardBackground.width - tab2.width)/2/leaderBoardBackground.width);
			
			scroll_distance = (leaderBoardBackground.width - tab2.width)/2/leaderBoardBackground.width;
			
			// The legion "data" table is read only when the parser holds the user's legion.
			if(parseData.myPersonalPlatoon != null)
			personalInfohash = (Hashtable)parseData.myPersonalPlatoon["data"];
			
			

			// An id of "0" means the user is in no legion, which selects the "Not in any Legion"
			// text below.
			if(parseData.myPersonalPlatoon != null && personalInfohash["id"].ToString() != "0")
			{
				// userRank is zero-based. Example: "0" shows 1, "9998" shows 9999, and "9999"
				// gives 10000, which fails the test and shows "10,000+".
				if(int.Parse(userRank)+1 < 10000)
				{
					// The invisible bar is shrunk to 9% width so the rank text can be centred in
					// that slot, then moved to tab2 keeping its position.
					file_button.setSize(file_button.width*0.09f, file_button.height);
					UITextInstance inst_pos = text1.addTextInstance((int.Parse(userRank)+1).ToString(), 0, 0, 1f,0,GlobalScript.creamColor);
					inst_pos.color = GlobalScript.creamColor;
					inst_pos.parentUIObject = file_button;
					if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
						inst_pos.scale = new Vector3(1.1f,1.1f,1.1f);
					}
					inst_pos.positionCenter();
					inst_pos.parentUIObject = tab2;
					if(SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p") {
						inst_pos.positionFromBottomLeft(0.27f,0.035f);
					}
					
				}else
				{
					// Ranks from 10,000 up share one fixed label.
					UITextInstance inst_pos = text1.addTextInstance("10,000+",0,0,1f,0,GlobalScript.creamColor);
					inst_pos.parentUIObject = tab2;
					if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5"){
						inst_pos.scale = new Vector3(1.1f,1.1f,1.1f);
					}
					inst_pos.positionFromBottomLeft(0.2f,0.013f);
				}
				
				UITextInstance inst_details;
				if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
				   	inst_details = text1.addTextInstance("Tap to view details",0,0,1.1f,0,GlobalScript.creamColor);
				}else{
					inst_details = text1.addTextInstance("Tap to view details",0,0,1f,0,GlobalScript.creamColor);
				}
				 
				inst_details.parentUIObject = tab2;
				if(SceneLoader.DEVICEFACTOR == "_iphone4") {
					inst_details.positionFromCenter(0.0735f,0.05f);
				}else{
					inst_details.positionFromCenter(0.0735f,0);	
				}
				UITextInstance inst_platooScore;
				// A score of "0" gets its own branch because the format "{0:#,#}" writes zero as
				// an empty string. Any other value gets group separators, so 1234567 becomes
				// "1,234,567" in a culture that groups with commas.
				if(personalInfohash["score"].ToString() != "0")
				{
					
					if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
						inst_platooScore = text1.addTextInstance(string.Format("{0:#,#}", int.Parse(personalInfohash["score"].ToString())),0,0,1.1f,0,GlobalScript.orangeNameColor);
					}else{
						inst_platooScore = text1.addTextInstance(string.Format("{0:#,#}", int.Parse(personalInfohash["score"].ToString())),0,0,1f,0,GlobalScript.orangeNameColor);
					}
				
				}
				else
				{
					if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
						inst_platooScore = text1.addTextInstance("0",0,0,1.1f,0,GlobalScript.orangeNameColor);
					}else{
						inst_platooScore = text1.addTextInstance("0",0,0,1f,0,GlobalScript.orangeNameColor);		
					}

				}
				inst_platooScore.parentUIObject = tab2;
				// Vertical centering as a fraction of the bar: with an 80-pixel bar and 30-pixel
				// text, (80 - 30) / 2 / 80 = 0.3125 from the top.
				inst_platooScore.positionFromTopRight((tab2.height - inst_platooScore.height)/2/tab2.height,0.12f);
					
				// The symbol entry from the data is used directly as the sprite name.
				UISprite typeSprite = platoonSymbolkit.addSprite(personalInfohash["symbol"].ToString(),0,0,0);
				typeSprite.parentUIObject = tab2;
				typeSprite.positionFromTopLeft((tab2.height - typeSprite.height)/2/tab2.height,0.1f);
				
				UISprite typeSpriteImg1;
				typeSpriteImg1 = Toolkit1.addSprite("Vertical line for bar.png",0,0);
				typeSpriteImg1.parentUIObject = tab2;
				typeSpriteImg1.positionFromLeft(0.09f);
				
				// Member count shown against a fixed capacity of 50.
				UITextInstance inst_members = text1.addTextInstance((personalInfohash["members"].ToString()+"/50"),0,0 , 0.75f,0);
				inst_members.color = new Color(1, 0.7058824f, 0f);
				inst_members.parentUIObject = tab2;
				if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
					inst_members.scale = new Vector3(1.25f,1.25f,1.3f);
					inst_members.positionFromTopLeft(0.66f,0.18f);
				} else if(SceneLoader.DEVICEFACTOR == "_iphone5") {
					inst_members.scale = new Vector3(1.25f,1.25f,1.3f);
					inst_members.positionFromTopLeft(0.63f,0.18f);
				} else {
					inst_members.positionFromTopLeft(0.69f,0.18f);
				}
				UISprite typeSpriteinGemecon;
				typeSpriteinGemecon = Toolkit1.addSprite("Medal.png",0,0);
				typeSpriteinGemecon.parentUIObject = tab2;
				typeSpriteinGemecon.positionFromTopRight((tab2.height - typeSpriteinGemecon.height)/2/tab2.height,0.065f);
				
			}
			else
			{
				// Shown when the parser has no legion for the user or its id is "0".
				UITextInstance inst_details = text1.addTextInstance("Not in any Legion",0,0,1f,-1);
				inst_details.color = GlobalScript.orangeNameColor;
				inst_details.parentUIObject = tab2;
				
				if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
					inst_details.scale = new Vector3(1.2f,1.2f,1.2f);
				}
				if(SceneLoader.DEVICEFACTOR == "_iphone4") {
					inst_details.positionFromCenter(0.05f,0.05f);
				}else{
					inst_details.positionFromCenter(0.05f,0);	
				}
				
				
			}
		}
		
	}
	
	
	/// <summary>
	/// Rebuilds tab2 for the player tabs from userRank and parseData.myPersonalProfile: rank, flag,
	/// rank icon and medal count. Unlike load_infoPlatoon it always builds a filled bar and does
	/// not change scroll_distance.
	/// </summary>
	public void load_infoPersonal()
	{
		if(tab2 != null){
						
			removeChild(tab2);
		}
		UISprite file_button;
		file_button = Toolkit1.addSprite("Green bar 2.png",0,0);
		if(SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p") {
			file_button.localScale = new Vector3(1.15f,1.0f,1.0f);
		}
		SetBarSize(file_button);
		
		file_button.color = new Color(1,1,1,0);
		file_button.parentUIObject = leaderBoardBackground;
		file_button.positionFromBottomLeft(0.0158f,(leaderBoardBackground.width-file_button.width)/2/leaderBoardBackground.width);
		
		tab2 = Toolkit1.createBackground("Brown bar.png",file_button.width,file_button.height,1);
		tab2.parentUIObject = leaderBoardBackground;
		tab2.positionFromBottomLeft(0.023f*heightFactor,(leaderBoardBackground.width - tab2.width)/2/leaderBoardBackground.width);

		// An empty userRank falls through to the "10,000+" label; the same rank rule applies as in
		// load_infoPlatoon.
		if(userRank != null && userRank!=string.Empty && int.Parse (userRank)+1 < 10000)
		{
			file_button.setSize(file_button.width*0.09f, file_button.height);
			UITextInstance inst_pos = text1.addTextInstance((int.Parse(userRank)+1).ToString(), 0, 0, 1f,0,GlobalScript.creamColor);
			inst_pos.color = GlobalScript.creamColor;
			inst_pos.parentUIObject = file_button;
			if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
				inst_pos.scale = new Vector3(1.1f,1.1f,1.1f);
			}
			inst_pos.positionCenter();
			inst_pos.parentUIObject = tab2;
			if(SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p") {
				
				inst_pos.positionFromBottomLeft(0.27f,0.035f);
			}
			
		}else
		{
			UITextInstance inst_pos = text1.addTextInstance("10,000+",0,0,1f,0,GlobalScript.creamColor);
			inst_pos.parentUIObject = tab2;
			if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
				inst_pos.scale = new Vector3(1.1f,1.1f,1.1f);
			}
			inst_pos.positionFromBottomLeft(0.2f,0.013f);
		}
		
		// Without a loaded profile the bar shows only the rank.
		if(parseData.myPersonalProfile != null){
			
			personalInfohash2 = (Hashtable)parseData.myPersonalProfile["data"];
			
			UITextInstance inst_details;
			
			if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
				inst_details = text1.addTextInstance("Tap to view details",0,0,1.1f,0,GlobalScript.creamColor);
			}else{
				inst_details = text1.addTextInstance("Tap to view details",0,0,1f,0,GlobalScript.creamColor);
			}
			

			inst_details.parentUIObject = tab2;
			inst_details.positionFromTopLeft(0.354f,0.54f);


			UISprite typeSpriteImg1;
			typeSpriteImg1 = Toolkit1.addSprite("Vertical line for bar.png",0,0);
			typeSpriteImg1.parentUIObject = tab2;
			typeSpriteImg1.positionFromLeft(0.09f);
			
			
			// Flag sprites are named after the "Country" entry plus ".png".
			UISprite typeSprite = falgToolkit.addSprite("" + personalInfohash2["Country"].ToString() + ".png",0,0,0);
            typeSprite.parentUIObject = tab2;
            typeSprite.positionFromTopLeft((tab2.height - typeSprite.height)/2/tab2.height,0.1f + 0.02f);
			
			UISprite typeSpritebox2;
			typeSpritebox2 = Toolkit1.addSprite("Vertical line for bar.png",0,0);
			typeSpritebox2.parentUIObject = tab2;
			// Dividers move with the flag width as a fraction of the bar. Example: a 40-pixel flag
			// on a 1000-pixel bar puts this one at 0.15 + 0.04 = 0.19.
			typeSpritebox2.positionFromLeft(0.15f + typeSprite.width/tab2.width);
			
			UISprite typeSpriteRank;
			// Hidden, clear box that gives the rank icon an area to centre in; the icon is then
			// moved to tab2 keeping that position.
			typeSpriteRank = Toolkit1.addSprite("Brown bar.png",0,0,3);
			typeSpriteRank.setSize(0.04f *(tab2.width) + typeSprite.width*0.8f, (tab2.height));
			typeSpriteRank.parentUIObject = tab2;
			typeSpriteRank.positionFromLeft(0.15f + typeSprite.width/tab2.width);
			typeSpriteRank.hidden = true;
			typeSpriteRank.color = Color.clear;
			
			UISprite typeSpriteInRank;
			// The icon's sprite name comes from PersonelProfile.Load_rank applied to the "rank"
			// entry.
			typeSpriteInRank = Toolkit1.addSprite(""+PersonelProfile.Load_rank(personalInfohash2["rank"].ToString()),0,0);
			typeSpriteInRank.parentUIObject = typeSpriteRank;
			typeSpriteInRank.positionCenter();
			
			typeSpriteInRank.parentUIObject = tab2;
			
			UISprite typeSpritebox;
			typeSpritebox = Toolkit1.addSprite("Vertical line for bar.png",0,0);
			typeSpritebox.parentUIObject = tab2;
			// With the same 40-pixel flag on a 1000-pixel bar this divider sits at 0.19 + 72/1000
			// = 0.262.
			typeSpritebox.positionFromLeft(0.19f + typeSprite.width*1.8f/tab2.width);
						
			UITextInstance inst_medals;
			if(personalInfohash2["medals"].ToString() != "0"){
				if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
					inst_medals = text1.addTextInstance(string.Format("{0:#,#}", int.Parse(personalInfohash2["medals"].ToString())),0,0,1.1f,0,GlobalScript.orangeNameColor);
				}else{
					inst_medals = text1.addTextInstance(string.Format("{0:#,#}", int.Parse(personalInfohash2["medals"].ToString())),0,0,1f,0,GlobalScript.orangeNameColor);
				}
				
			}else
			{
				if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
					inst_medals = text1.addTextInstance("0",0,0,1.1f,0,GlobalScript.orangeNameColor);
				}else{
					inst_medals = text1.addTextInstance("0",0,0,1f,0,GlobalScript.orangeNameColor);
				}	
			}
			
			
			inst_medals.parentUIObject = tab2;
			inst_medals.positionFromTopRight((tab2.height - inst_medals.height)/2/tab2.height,0.12f);
			
			
			UISprite typeSpriteinGemecon;
			typeSpriteinGemecon = Toolkit1.addSprite("Medal.png",0,0);
			typeSpriteinGemecon.parentUIObject = tab2;
			typeSpriteinGemecon.positionFromTopRight((tab2.height - typeSpriteinGemecon.height)/2/tab2.height,0.065f);
		}

	}
	
	/// <summary>
	/// Handles the four bottom buttons; sender.userData is the tab number. A tab is rebuilt only
	/// when it is not already shown and its profile code is not active; it then clears all lists,
	/// prize sets and the bar, and either rebuilds from the cached response or asks the parser to
	/// fetch it.
	/// </summary>
	void lowerPanelButtonPressed(UIButton sender)
	{
		// Stamps the parser's static delay fields with the current millisecond and second and
		// turns its delay display on.
		LeaderBoardParsing.delay_time1 = System.DateTime.Now.Millisecond;
		LeaderBoardParsing.Secdelay_time1 = DateTime.Now.Second;
		LeaderBoardParsing.display_delay_time = true;
		
		int _tabNumber = (int)sender.userData;
											
		LeaderBoardParsing.show_loading_icon = true;
		time = 0;
				
		// Code 9 means a tournament legion profile is open from this tab, so tab 0 is not rebuilt
		// while it is.
		if(_tabNumber == 0 && global_Tab != 0 && global_Tab != 9)
		{
			
						
			if(uiScroll2 != null && uiScroll2.hidden == false){
				
				removeChild(imgdummy1);
			}
			
			if(tab2 != null){
				
				removeChild(tab2);
			}
			removeChilds(uiScroll);
			removeChilds(uiScroll2);
			removeChilds(uiScroll3);
			removeChilds(uiScroll4);
			// A cached response rebuilds at once; otherwise load_detail_number 0 tells the parser
			// which list to fetch, and the callback wired in Start rebuilds when it arrives.
			if(parseData.jsonTournamentPlatoon != null){
				load_TournamentLegions();
			}else{			
				parseData.jsonTournamentPlatoon = null;
				parseData.load_detail_number = 0;
				parseData.load_data();
			}
			
			global_Tab = 0;
		}
		if(_tabNumber == 1 && global_Tab != 1 && global_Tab != 7)
		{
			
			
			if(uiScroll != null && uiScroll.hidden == false){
				
				removeChild(imgdummy);
			}
			
			if(tab2 != null){
				
				removeChild(tab2);	
			}
			removeChilds(uiScroll);
			removeChilds(uiScroll2);
			removeChilds(uiScroll3);
			removeChilds(uiScroll4);
			if(parseData.jsonTournamentPersonal != null)
			{
				// The callbacks pair 0 with load_TournamentLegions, 1 with load_TournamentPlayers,
				// 2 with load_AllTimeLegions and 3 with load_AllTimePlayers.
				load_TournamentPlayers();
			}else{			
				parseData.jsonTournamentPersonal = null;
				parseData.load_detail_number = 1;
				parseData.load_data();
			}
			
			global_Tab = 1;
		}
		if(_tabNumber == 2 && global_Tab != 2 && global_Tab != 5)
		{
			
			if(uiScroll2 != null && uiScroll2.hidden == false){
				
				removeChild(imgdummy1);
			}
			
			if(uiScroll != null && uiScroll.hidden == false){
				
				removeChild(imgdummy);
			}
			
			if(tab2 != null){
				
				removeChild(tab2);
			}
			
			
			removeChilds(uiScroll);
			removeChilds(uiScroll2);
			removeChilds(uiScroll3);
			removeChilds(uiScroll4);
			
			
			if(parseData.jsonAllTimePlatoon != null)
			{
				load_AllTimeLegions();
			}else{				
				parseData.jsonAllTimePlatoon = null;
				parseData.load_detail_number = 2;
				parseData.load_data();
			}
						
			global_Tab = 2;
		}
		if(_tabNumber ==3 && global_Tab != 3 && global_Tab != 6)
		{
			
				
			if(uiScroll2 != null && uiScroll2.hidden == false){
				
				removeChild(imgdummy1);
			}
			
			if(uiScroll != null && uiScroll.hidden == false){
				
				removeChild(imgdummy);
			}
			


			if(tab2 != null){
				
				removeChild(tab2);
			}
			
			removeChilds(uiScroll);
			removeChilds(uiScroll2);
			removeChilds(uiScroll3);
			removeChilds(uiScroll4);
			if(parseData.jsonAllTimePersonal != null){
				load_AllTimePlayers();
			}else{				
				parseData.jsonAllTimePersonal = null;
				parseData.load_detail_number = 3;
				parseData.load_data();
			}
			
			global_Tab = 3;
			
		}
		
		// The selection frame moves even when no block above ran, for example when tab 0 is
		// pressed while global_Tab is 9.
		selectedButton.disabled = false;
		selectedButton = sender;
		selectedButton.disabled = true;
		frame.parentUIObject = selectedButton;
		frame.positionFromLeft(0f);
		frame.refreshPosition();
		
		// Flags that profile screens opened earlier should close.
		PersonelProfile.destroy_me = true;
		PlatoonProfile.destroy_me = true;
		
 	}
	
	/// <summary>
	/// Draws the tab title, the row names and their tap areas, the countdown and the own-bar
	/// overlay each GUI event. It returns at once while touches are disabled, which covers the time
	/// from Start until the first data callback.
	/// </summary>
	void OnGUI () {
		
		if(Toolkit1.useOutsideTouchControl){
			return;	
		}
		
        // Draws at the UI component's depth with the skin picked in Start; custom styles 3, 4 and
        // 7 are used below.
        GUI.depth = depth;
		GUI.skin = mySkin;
		
		#region Touch Begin/End...
		
		
		// Mouse state is checked first and touches only when no mouse button is active. A press
		// that moves 10 * screenFactor pixels vertically clears can_touch until the next press
		// begins.
		if(Input.GetMouseButtonDown(0))
		{
			can_touch = true;
			touch_begin = Input.mousePosition.y;
			
		}else if(Input.GetMouseButton(0))
		{
			if(Mathf.Abs(touch_begin - Input.mousePosition.y) >= 10 * screenFactor){
				 can_touch = false;
			}
		}else if(Input.GetMouseButtonUp(0))
		{
			// The release point is kept so a button can also compare start and end positions.
			touch_end = Input.mousePosition.y;
			
		}else if(Input.touchCount > 0){
			
			Touch firstTouch = Input.GetTouch(0);
			
			if(firstTouch.phase == TouchPhase.Began){
				can_touch = true;
				touch_begin = firstTouch.position.y;
			}else if(firstTouch.phase == TouchPhase.Moved){
				
				if(Mathf.Abs(touch_begin - firstTouch.position.y) >= 10 * screenFactor){
					 can_touch = false;
				}
			}else if(firstTouch.phase == TouchPhase.Ended){
				touch_end = firstTouch.position.y;
			}
			
		}
		
		#endregion
		
		// Only codes 0 to 3 have cases, so while a profile is open (codes 5 to 9) no list, title
		// or countdown is drawn.
		switch (global_Tab) {
		case 0:
			img1.hidden = false;
			GUI.color = GlobalScript.creamColor;
			GUI.color = GlobalScript.creamColor;
			// Tab title centred over the background, starting 3.5% below its top.
			GUI.Label(new Rect (leaderBoardBackground.position.x, -leaderBoardBackground.position.y+(leaderBoardBackground.height)*0.035f, leaderBoardBackground.width, (leaderBoardBackground.height)*0.94f), "TOURNAMENT - TOP LEGIONS",mySkin.customStyles[3]);
			
			GUI.color = GlobalScript.orangeColor;
			if(parseData.jsonTournamentPlatoon != null && tPlatoon != null)
			{
				if(tPlatoon.Count > 0)
				{
					// The group starts at the list's position, so each row's localPosition can be
					// used directly as a GUI rect inside it.
					GUI.BeginGroup(new Rect(uiScroll.position.x, -uiScroll.position.y, uiScroll.width, uiScroll.height));
			
					// Runs only over rows already built; tournament_count equals friendslist.Count
					// for this tab.
					for ( int i= 0 ; i < tournament_count  ; i++)
					{
						
						if(friendslist[i] != null)
						{
							tourPlatoon = (Hashtable) tPlatoon[i];
			
							// Name sits 18% from the row's left edge, raised by 15% of its height,
							// in a 40% wide box, shortened to 24 characters.
							OFT.Label(new Rect(friendslist[i].localPosition.x+friendslist[i].width*0.18f,-friendslist[i].localPosition.y-friendslist[i].height*0.15f,friendslist[i].width*0.4f,friendslist[i].height), GlobalScript.appendWithEllipsis2(tourPlatoon["name"].ToString(),24),mySkin.customStyles[7]);
							// GUI.Button is evaluated first and then the tap checks. Example with
							// screenFactor 1: a press that began at y 400 and ended at 405 opens
							// the profile; one that moved to 412 does not.
							if(GUI.Button(new Rect(friendslist[i].localPosition.x,-friendslist[i].localPosition.y,friendslist[i].width,friendslist[i].height),"") && can_touch && Mathf.Abs(touch_end - touch_begin) < 10*screenFactor)
							{
								
								// Code 9 hides the list; the profile screen gets the whole
								// tournament response and the row index.
								global_Tab = 9;
								
								PlatoonProfile.show_options =false;
								Platoon_loaded = 1;
								LeaderBoardParsing.show_loading_icon = true;
								
								Debug.Log ("PlatoonProfile from here_1");
								
								GameObject profileScreen = Instantiate(Resources.Load("PlatoonProfile")) as GameObject;
								profileScreen.SendMessage("Platoon_info",parseData.jsonTournamentPlatoon,SendMessageOptions.DontRequireReceiver);
								profileScreen.SendMessage("Platoon_no",i,SendMessageOptions.DontRequireReceiver);
								profileScreen.transform.parent = gameObject.transform;
								// removeChilds also clears friendslist, so the loop must break
								// here rather than read further rows.
								removeChilds(uiScroll);
								removeChild(imgdummy);
								removeChild(tab2);
								break;
							}
						}
					}
					// Reached after the break as well, so every BeginGroup is closed.
					GUI.EndGroup();
					Button_pressed = false;
						
				GUI.color = GlobalScript.creamColor;	
				// The "TIME LEFT" label and the value after it share img's y and are placed
				// horizontally from medal_image's x.
				GUI.Label(new Rect(-medal_image.position.x*timefactor,-img.position.y, img.width*0.5f,img.height*0.94f),"TIME LEFT  ",mySkin.customStyles[4]);
				GUI.color = GlobalScript.orangeNameColor;
				// The two largest non-zero units are shown. Example: 0 days, 3 hours, 12 minutes
				// shows "3H 12M"; 0 days, 0 hours, 5 minutes, 9 seconds shows "5M 9sec".
				if(parseData.day > 0)
				{
						GUI.Label(new Rect(-medal_image.position.x*timefactor2 + img.width*0.08f,-img.position.y, img.width*0.5f,img.height*0.94f),"  "+parseData.day +"D "+ parseData.hrs + "H",mySkin.customStyles[4]);
				}
				else if(parseData.day <= 0 && parseData.hrs > 0)
				{
						GUI.Label(new Rect(-medal_image.position.x*timefactor2 + img.width*0.08f,-img.position.y, img.width*0.5f,img.height*0.94f),"  "+parseData.hrs + "H " + parseData.min + "M",mySkin.customStyles[4]);
				}
				else if(parseData.hrs <= 0 && parseData.min > 0)
				{
						GUI.Label(new Rect(-medal_image.position.x*timefactor2 + img.width*0.08f,-img.position.y, img.width*0.5f,img.height*0.94f),"  "+parseData.min + "M " + parseData.sec + "sec" ,mySkin.customStyles[4]);
				}
				else if(parseData.min <= 0 && parseData.sec > 0)
						GUI.Label(new Rect(-medal_image.position.x*timefactor2 + img.width*0.08f,-img.position.y, img.width*0.5f,img.height*0.94f),"  "+parseData.sec +"sec " ,mySkin.customStyles[4]);
				else if(parseData.sec <= 0)
				{
					// Once all units are zero a notification is created whose callback closes the
					// leaderboard through backPressed.
					GameObject notification = Instantiate(Resources.Load ("Notification")) as GameObject;
						
					NotificationScreenScript notification_script = notification.GetComponent< NotificationScreenScript >();
						
					notification_script.infoPopup( "Congrats", "Tournament Closed",() => {
							
							backPressed();

						});
							
				}
				GUI.color = GlobalScript.creamColor;
				
				// A personal profile object left from an earlier view is destroyed while this tab
				// is shown.
				if(muNewProfile.personal != null)
				{
					Debug.Log("Destroying Per_P!!!!!!");
					Destroy(muNewProfile.personal);
				}
				}
			}
		
			break;
		// Tournament players: the same layout as tab 0, with the list in uiScroll2 and names 33%
		// from the row's left edge.
		case 1:
			
			img1.hidden = false;
			GUI.color = GlobalScript.creamColor;
			GUI.Label(new Rect (leaderBoardBackground.position.x, -leaderBoardBackground.position.y+(leaderBoardBackground.height)*0.035f, leaderBoardBackground.width, (leaderBoardBackground.height)*0.94f), "TOURNAMENT - TOP PLAYERS",mySkin.customStyles[3]);
			GUI.color = GlobalScript.creamColor;
			
			if(parseData.jsonTournamentPersonal != null && tPlayer != null)
			{
				
				if(tPlayer.Count > 0)
				{
					GUI.BeginGroup(new Rect(uiScroll2.position.x, -uiScroll2.position.y, uiScroll2.width, uiScroll2.height));
				
				// global_count is this tab's row counter, so the loop covers only rows already
				// built.
				for ( int i= 0 ; i < global_count  ; i++)
				{
					tourPlayer = (Hashtable) tPlayer[i];
					
					if(friendslist[i] != null)
					{
						
						OFT.Label(new Rect(friendslist[i].localPosition.x+friendslist[i].width*0.33f,
							-friendslist[i].localPosition.y,
							friendslist[i].width*0.4f,friendslist[i].height), GlobalScript.appendWithEllipsis2(tourPlayer["name"].ToString(),24),mySkin.customStyles[7]);
						
						if(GUI.Button(new Rect(friendslist[i].localPosition.x,-friendslist[i].localPosition.y,friendslist[i].width,friendslist[i].height),"") && can_touch && Mathf.Abs(touch_end - touch_begin) < 10*screenFactor)
						{
							// personal_loaded 2 and code 7 mark a tournament player profile; the
							// row's "legion" table goes to the profile with the response and
							// index.
							LeaderBoardParsing.show_loading_icon = true;
							
							personal_loaded = 2;
							Debug.Log ("PersonalProfile from here_1");
							GameObject profileScreen = Instantiate(Resources.Load("PersonalProfile")) as GameObject;
							profileScreen.SendMessage("Load_personal_data",parseData.jsonTournamentPersonal,SendMessageOptions.DontRequireReceiver);
							profileScreen.SendMessage("Load_personal_no",i,SendMessageOptions.DontRequireReceiver);
							Hashtable platprfHash = (Hashtable)tourPlayer["legion"];
							profileScreen.SendMessage("Load_Platoon_arraylist",platprfHash,SendMessageOptions.DontRequireReceiver);
							profileScreen.transform.parent = gameObject.transform;
							global_Tab = 7;
							
							// The list is emptied and friendslist cleared, so the loop breaks at
							// once.
							removeChilds(uiScroll2);
							removeChild(imgdummy1);
							removeChild(tab2);					
							break;
						}
					}
					

				}
				GUI.EndGroup();
				Button_pressed = false;
				GUI.color = GlobalScript.creamColor;	
				GUI.Label(new Rect(-medal_image.position.x*timefactor,-img.position.y, img.width*0.5f,img.height*0.94f),"TIME LEFT  ",mySkin.customStyles[4]);
				GUI.color = GlobalScript.orangeNameColor;
				if(parseData.day > 0)
				{
					GUI.Label(new Rect(-medal_image.position.x*timefactor2 + img.width*0.08f,-img.position.y, img.width*0.5f,img.height*0.94f),"  "+parseData.day +"D "+ parseData.hrs + "H",mySkin.customStyles[4]);
				}
				else if(parseData.day <= 0 && parseData.hrs > 0)
				{
					GUI.Label(new Rect(-medal_image.position.x*timefactor2 + img.width*0.08f,-img.position.y, img.width*0.5f,img.height*0.94f),"  "+parseData.hrs + "H " + parseData.min + "M",mySkin.customStyles[4]);
				}
				else if(parseData.hrs <= 0 && parseData.min > 0)
				{
					GUI.Label(new Rect(-medal_image.position.x*timefactor2 + img.width*0.08f,-img.position.y, img.width*0.5f,img.height*0.94f),"  "+parseData.min + "M " + parseData.sec + "sec" ,mySkin.customStyles[4]);
				}
				else if(parseData.min <= 0 && parseData.sec > 0)
					GUI.Label(new Rect(-medal_image.position.x*timefactor2 + img.width*0.08f,-img.position.y, img.width*0.5f,img.height*0.94f),"  "+ parseData.sec +"sec ",mySkin.customStyles[4]);
				else if(parseData.sec <= 0)
				{
					GameObject notification = Instantiate(Resources.Load("Notification")) as GameObject;
					NotificationScreenScript notification_script = notification.GetComponent< NotificationScreenScript >();
					notification_script.infoPopup("Congrats", "Tournament Closed",() => {
							backPressed();
						});
				}
				
					
				GUI.color = GlobalScript.creamColor;
				}
			}
			break;
		// All-time tabs have no countdown, so both countdown bars are hidden.
		case 2:
			GUI.color = GlobalScript.creamColor;
			GUI.Label(new Rect (leaderBoardBackground.position.x, -leaderBoardBackground.position.y+(leaderBoardBackground.height)*0.035f, leaderBoardBackground.width, (leaderBoardBackground.height)*0.94f), "ALL TIME - TOP LEGIONS",mySkin.customStyles[3]);
			
			GUI.color = GlobalScript.creamColor;
			img.hidden = true;
			img1.hidden = true;
			#region load Platoon...
			if(parseData.jsonAllTimePlatoon != null && aPlatoon != null)
			{
				if(aPlatoon.Count > 0)
				{
					GUI.BeginGroup(new Rect(uiScroll3.position.x, -uiScroll3.position.y, uiScroll3.width, uiScroll3.height));
				// Row counter for uiScroll3, kept equal to friendslist.Count on this tab.
				for ( int i= 0 ; i < tournament2_count  ; i++)
				{
						allPlatoon = (Hashtable) aPlatoon[i];
					
					if(friendslist[i] != null)
					{
						
						OFT.Label(new Rect(friendslist[i].localPosition.x+friendslist[i].width*0.18f,-friendslist[i].localPosition.y-friendslist[i].height*0.15f,friendslist[i].width*0.4f,friendslist[i].height), GlobalScript.appendWithEllipsis2(allPlatoon["name"].ToString(),24),mySkin.customStyles[7]);
						if(GUI.Button(new Rect(friendslist[i].localPosition.x,-friendslist[i].localPosition.y,friendslist[i].width,friendslist[i].height),"") && can_touch && Mathf.Abs(touch_end - touch_begin) < 10*screenFactor)
						{
						 	PlatoonProfile.show_options =false;
							LeaderBoardParsing.show_loading_icon = true;
							
							// Platoon_loaded 3 and code 5 mark an all-time legion profile; this
							// list has no prize set to remove.
							Platoon_loaded = 3;
							Debug.Log ("PlatoonProfile from here_2");
							GameObject profileScreen = Instantiate(Resources.Load("PlatoonProfile")) as GameObject;
							profileScreen.SendMessage("Platoon_info",parseData.jsonAllTimePlatoon,SendMessageOptions.DontRequireReceiver);
							profileScreen.SendMessage("Platoon_no",i,SendMessageOptions.DontRequireReceiver);

							profileScreen.transform.parent = gameObject.transform;
							global_Tab = 5;
							removeChilds(uiScroll3);
							removeChild(tab2);
							break;
						}
					}
						
					}
					GUI.EndGroup();
					Button_pressed = false;
					
					if(muNewProfile.personal != null)
					{
						Destroy(muNewProfile.personal);
					}
				}
			}
			#endregion
			break;
		// All-time players: the same flow with uiScroll4 and global2_count, and personal_loaded 4
		// with code 6.
		case 3:
			GUI.color = GlobalScript.creamColor;
			GUI.Label(new Rect (leaderBoardBackground.position.x, -leaderBoardBackground.position.y+(leaderBoardBackground.height)*0.035f, leaderBoardBackground.width, (leaderBoardBackground.height)*0.94f), "ALL TIME - TOP PLAYERS",mySkin.customStyles[3]);
			
			GUI.color = GlobalScript.creamColor;
			img.hidden = true;
			img1.hidden = true;
			#region load Player...
			if(parseData.jsonAllTimePersonal != null && aPlayer != null){
				
				if(aPlayer.Count > 0)
				{
					
					
					GUI.BeginGroup(new Rect(uiScroll4.position.x, -uiScroll4.position.y, uiScroll4.width, uiScroll4.height));
				
				for ( int i= 0 ; i < global2_count  ; i++)
				{
					// The row table is read before the null check on the row sprite.
					allPlayer = (Hashtable) aPlayer[i];
					
					if(friendslist[i] != null)
					{
						
						OFT.Label(new Rect(friendslist[i].localPosition.x+friendslist[i].width*0.333f,-friendslist[i].localPosition.y,friendslist[i].width*0.4f,friendslist[i].height), GlobalScript.appendWithEllipsis2(allPlayer["name"].ToString(),24),mySkin.customStyles[7]);
					
						if(GUI.Button(new Rect(friendslist[i].localPosition.x,-friendslist[i].localPosition.y,friendslist[i].width,friendslist[i].height),"") && can_touch && Mathf.Abs(touch_end - touch_begin) < 10*screenFactor)
						{
							
							LeaderBoardParsing.show_loading_icon = true;
							
							personal_loaded = 4;
							Debug.Log ("PersonalProfile from here_2");
							GameObject profileScreen = Instantiate(Resources.Load("PersonalProfile")) as GameObject;
							profileScreen.SendMessage("Load_personal_data",parseData.jsonAllTimePersonal,SendMessageOptions.DontRequireReceiver);
							profileScreen.SendMessage("Load_personal_no",i,SendMessageOptions.DontRequireReceiver);
							Hashtable platprfHash = (Hashtable)allPlayer["legion"];
							profileScreen.SendMessage("Load_Platoon_arraylist",platprfHash,SendMessageOptions.DontRequireReceiver);
							profileScreen.transform.parent = gameObject.transform;
							global_Tab = 6;
							removeChilds(uiScroll4);
							
							removeChild(tab2);
							break;
						}
					}
						
					}
				
					GUI.EndGroup();
					Button_pressed = false;
				}
				
			}
			#endregion
			break;
		}
		
		// The own-bar overlay is drawn only while a tab list is shown, not while a profile is
		// open.
		if(global_Tab == 0 || global_Tab == 1 || global_Tab == 2|| global_Tab == 3){
			
			if(tab2 != null){
				
				// The legion name is drawn on the bar only when the user is in a legion and the
				// current legion list has rows.
				if(parseData.myPersonalPlatoon != null && personalInfohash != null && personalInfohash["id"].ToString() != "0")
				{
																											
					if( (global_Tab == 0  && parseData.jsonTournamentPlatoon != null && tPlatoon.Count > 0)
					   || (global_Tab == 2  && parseData.jsonAllTimePlatoon != null && aPlatoon.Count > 0) ){
						
						OFT.Label(new Rect(tab2.position.x + tab2.width * 0.18f,-tab2.position.y-tab2.height*0.15f,tab2.width*0.4f,tab2.height),GlobalScript.appendWithEllipsis2(personalInfohash["name"].ToString(),24),mySkin.customStyles[7]);
					}
					
					
				}
				// On the player tabs the user's name from personalInfohash2 is drawn at the same
				// offset as player rows.
				if(parseData.myPersonalProfile != null)
				{
					
					if( (global_Tab == 1  && parseData.jsonTournamentPersonal != null && tPlayer != null  && tPlayer.Count > 0)
						|| (global_Tab == 3  && parseData.jsonAllTimePersonal != null && aPlayer != null && aPlayer.Count > 0) ){
						
						OFT.Label(new Rect(tab2.position.x+tab2.width*0.33f,-tab2.position.y,tab2.width*0.4f,tab2.height),GlobalScript.appendWithEllipsis2(personalInfohash2["name"].ToString(),24),mySkin.customStyles[7]);
					}
				}
				
				
				// On the legion tabs the bar opens the user's legion, and only when the user is in
				// one.
				if(global_Tab == 0 || global_Tab == 2){
					
					if(GUI.Button(new Rect(tab2.position.x,-tab2.position.y,tab2.width,tab2.height),"") && (parseData.myPersonalPlatoon != null)  && personalInfohash["id"].ToString() != "0")
					{
						
						if(global_Tab == 0)
						{
							Platoon_loaded = 1;
							removeChilds(uiScroll);
							removeChild(imgdummy);
						}
						if(global_Tab == 2)
						{
							Platoon_loaded = 3;
							removeChilds(uiScroll3);
						}
						if(tab2 != null)
						{
							removeChild(tab2);
						
						}
						// Code 8 marks the user's own profile opened from the bar; the list and
						// prize set were emptied above.
						global_Tab = 8;
						PlatoonProfile.show_options =false;
						LeaderBoardParsing.show_loading_icon = true;
						
						Debug.Log ("PlatoonProfile from here_3");
						
						GameObject profileScreen = Instantiate(Resources.Load("PlatoonProfile")) as GameObject;
						profileScreen.transform.parent = gameObject.transform;
						// No data is passed; the profile receives only the message name.
						profileScreen.SendMessage("myPlatoon",SendMessageOptions.DontRequireReceiver);
						
					}
				}if(global_Tab == 1 || global_Tab == 3)
				{
					if(GUI.Button(new Rect(tab2.position.x,-tab2.position.y,tab2.width,tab2.height),""))
					{
						if(global_Tab == 1)
						{
							personal_loaded = 2;
							removeChilds(uiScroll2);
							removeChild(imgdummy1);
						}
						if(global_Tab == 3)
						{
							personal_loaded = 4;
							removeChilds(uiScroll4);
						}
						if(tab2 != null)
						{
							removeChild(tab2);
						}
						
						global_Tab = 8;
						
						// The parser's fifth storage table is cleared before the user's own
						// profile opens.
						LeaderBoardParsing.storageTabel5 = null;
						
						LeaderBoardParsing.show_loading_icon = true;
				
						Debug.Log ("PersonalProfile from here_3");
						
						GameObject profileScreen = Instantiate(Resources.Load("PersonalProfile")) as GameObject;
						profileScreen.SendMessage("load_Mypersonal_data",SendMessageOptions.DontRequireReceiver);
						profileScreen.SendMessage("Load_personal_Platoon",parseData.myPersonalPlatoon,SendMessageOptions.DontRequireReceiver);
						profileScreen.transform.parent = gameObject.transform;
					}
				}
			}
		}
	}
		
	/// <summary>
	/// Destroys every direct child of the sprite and keeps the sprite itself. Sprite children are
	/// removed through their manager; any other child is taken as a text instance, unparented and
	/// destroyed. Null input does nothing.
	/// </summary>
	void removeChild(UISprite sprite)
	{
		if(sprite!= null)
		{
			// childCount is read once and index 0 is taken each time, so each removal must take
			// that child off the transform for the next one to move up.
			for( int children =sprite.client.transform.childCount ; children > 0 ; children-- )
			{
				Transform child = sprite.client.transform.GetChild(0);
				UIObject ad = child.GetComponent<UIElement>().UIObject;
				
				UISprite pro = ad as UISprite;
				
				if(pro != null)
				{
					pro.manager.removeElement(pro);
				}
				else
				{
					// Text must be unparented before destroy so it no longer refers to the sprite
					// being cleared.
					UITextInstance smk = ad as UITextInstance;
					smk.parentUIObject = null;
					smk.destroy();
				}
			}
		}	
	}
	
	/// <summary>
	/// Empties one scroll list: resets its row counter, destroys each row with its labels and
	/// icons, clears and hides the list, scrolls it to the top and clears the shared friendslist.
	/// </summary>
	void removeChilds(UIScrollableVerticalLayout sprite)
	{
		
		// Resetting the counter to 0 also stops Update from appending more rows to this list.
		if(sprite == uiScroll)
		tournament_count = 0;
		
		else if(sprite == uiScroll3)
		tournament2_count = 0;
		
		else if(sprite == uiScroll2)
		global_count = 0;
		
		else if(sprite == uiScroll4)
		global2_count = 0;
		
		if(sprite!= null)
		{
			
			for( int children =sprite.client.transform.childCount ; children > 0 ; children-- )
			{
				Transform child = sprite.client.transform.GetChild(0);
				UIObject ad = child.GetComponent<UIElement>().UIObject;
				
				UISprite pro = ad as UISprite;
				
				if(pro != null)
				{
					// Row labels and icons are direct children of the row, so they are removed
					// before the row itself.
					removeChild(pro);
					pro.manager.removeElement(pro);
				}
				
			}
			
			// Hiding is what makes the next load_* call reuse this list; friendslist is shared, so
			// emptying any list clears it for all.
			sprite.Clear();			
			sprite.hidden = true;
			sprite.scrollTo(0);
			if(friendslist!= null)
			friendslist.Clear();			  
		}
	}
	
	
	
	/// <summary>
	/// Callback for tab 0. It reads the rank, rebuilds the legion bar, builds the five prize boxes
	/// above the list and adds only the first row; Update appends the rest through
	/// load_otherTournamentLegions. It ends by hiding the loading icon and enabling touches.
	/// </summary>
	public void load_TournamentLegions()
	{
		if( parseData.jsonTournamentPlatoon != null )		
			userRank = parseData.jsonTournamentPlatoon["rank"].ToString();
		
		// The first load stores the user's legion; later loads put the stored one back before the
		// bar is built.
		if( platoon_my_tour == null ) { platoon_my_tour = parseData.myPersonalPlatoon; }
		else if( platoon_my_tour != null ) { parseData.myPersonalPlatoon = platoon_my_tour; }
		
		load_infoPlatoon();
		
		#region Top Legion...
		
		// A new list replaces any old row references; removeChilds on the previous tab has already
		// cleared the old one.
		friendslist = new List<UISprite>();
		
		// A hidden list is the emptied one and is reused; a visible one is replaced by a new list.
		if(uiScroll != null && uiScroll.hidden == true){
		
			uiScroll.hidden = false;
			
		}else{
			
			uiScroll = new UIScrollableVerticalLayout(Toolkit1, (int)(6 * deviceFactor));
			uiScroll.setSize(leaderBoardBackground.width*1f, leaderBoardBackground.height * 0.56f);
			uiScroll.parentUIObject = leaderBoardBackground;
			uiScroll.allowTouchBeganWhenMovedOver = false;
			uiScroll.positionFromTopLeft(0.32f, scroll_distance);
		}
		
		// The prize set is rebuilt on each call; callers clear the previous set with
		// removeChild(imgdummy) while uiScroll is visible.
		imgdummy = Toolkit1.addSprite("Bar_BG.png",0,0);
		imgdummy.setSize(leaderBoardBackground.width-25, imgdummy.height );	
		imgdummy.color = new Color(255,255,255,0);
		imgdummy.parentUIObject = leaderBoardBackground;
		imgdummy.positionFromTopLeft(0.108f,(leaderBoardBackground.width-imgdummy.width)/2/leaderBoardBackground.width);	
		imgdummy.hidden = true;
		
		UISprite img_box;
		img_box = Toolkit1.addSprite("shop_icon_bg.jpg",0,0);
		// Boxes scale with the header height. Example: a 60-pixel header gives boxes 60 * 0.72 *
		// 1.25 = 54 wide and 60 * 0.775 * 1.25, about 58, high.
		img_box.setSize(imgdummy.height*0.72f*_scaleForBox,imgdummy.height*0.775f*_scaleForBox);
		img_box.parentUIObject = imgdummy;
		// Boxes step left from the right edge by about 0.0975: 0.0175, 0.115, 0.2125, 0.31 and
		// 0.4075, so 1st ends up leftmost and 5th rightmost.
		img_box.positionFromBottomRight(-0.12f,0.0175f);
		
		UITextInstance box_rank;
		// Each label and icon is placed inside its box and then moved to imgdummy keeping that
		// position, because removeChild only reaches direct children.
		box_rank = text1.addTextInstance("5th",0,0,1f);
		box_rank.color = new Color(1, 0.7058824f, 0f);
		box_rank.parentUIObject = img_box;
		box_rank.positionFromTop(0.07f);
		
		box_rank.parentUIObject = imgdummy;
		
		UISprite img_line_sep;
		img_line_sep = Toolkit1.addSprite("Separation line of box.png",0,0);
		img_line_sep.setSize(img_box.width,img_line_sep.height);
		img_line_sep.parentUIObject = img_box;
		img_line_sep.positionFromTop(0.3f);
		
		img_line_sep.parentUIObject = imgdummy;
		
		UISprite img_gems;
		img_gems = Toolkit1.addSprite("Gems.png",0,0);
		img_gems.setSize(img_gems.width*0.35f,img_gems.height*0.35f);
		img_gems.parentUIObject = img_box;
		img_gems.positionFromTop(0.375f);
		
		img_gems.parentUIObject = imgdummy;
			
		Debug.Log (" TD LIST COUNT " + GlobalScript.tournamentDataList.Count);
		
		UITextInstance gems_off;
		// Entries 4 down to 0 of the tournament data list fill the 5th to 1st boxes, so entry 0
		// belongs to 1st place.
		gems_off = text1.addTextInstance(GlobalScript.tournamentDataList[4],0,0,1f,0,GlobalScript.creamColor);
		gems_off.parentUIObject = img_box;
		gems_off.positionFromTop(0.715f);
		
		gems_off.parentUIObject = imgdummy;
		
		UISprite img_box1;
		img_box1 = Toolkit1.addSprite("shop_icon_bg.jpg",0,0);
		img_box1.setSize(img_box.width,img_box.height);
		img_box1.parentUIObject = imgdummy;
		img_box1.positionFromBottomRight(-0.12f,0.115f);
		
		img_box1.parentUIObject = imgdummy;
		
		UITextInstance box_rank1;
		box_rank1 = text1.addTextInstance("4th",0,0,1f);
		box_rank1.color = new Color(1, 0.7058824f, 0f);
		box_rank1.parentUIObject = img_box1;
		box_rank1.positionFromTop(0.07f);
		
		box_rank1.parentUIObject = imgdummy;
		
		UISprite img_line_sep1;
		img_line_sep1 = Toolkit1.addSprite("Separation line of box.png",0,0);
		img_line_sep1.setSize(img_box.width,img_line_sep.height);
		img_line_sep1.parentUIObject = img_box1;
		img_line_sep1.positionFromTop(0.3f);
		
		img_line_sep1.parentUIObject = imgdummy;
		
		UISprite img_gems1;
		img_gems1 = Toolkit1.addSprite("Gems.png",0,0);
		img_gems1.setSize(img_gems.width,img_gems.height);
		img_gems1.parentUIObject = img_box1;
		img_gems1.positionFromTop(0.375f);
		
		img_gems1.parentUIObject = imgdummy;
		
		UITextInstance gems_off1;
		gems_off1 = text1.addTextInstance(GlobalScript.tournamentDataList[3],0,0,1f,0,GlobalScript.creamColor);
		gems_off1.parentUIObject = img_box1;
		gems_off1.positionFromTop(0.715f);
		
		gems_off1.parentUIObject = imgdummy;
		
		UISprite img_box2;
		img_box2 = Toolkit1.addSprite("shop_icon_bg.jpg",0,0);
		img_box2.setSize(img_box.width,img_box.height);
		img_box2.parentUIObject = imgdummy;
		img_box2.positionFromBottomRight(-0.12f,0.2125f);
		
		img_box2.parentUIObject = imgdummy;
		
		UITextInstance box_rank2;
		box_rank2 = text1.addTextInstance("3rd",0,0,1f);
		box_rank2.color = new Color(1, 0.7058824f, 0f);
		box_rank2.parentUIObject = img_box2;
		box_rank2.positionFromTop(0.07f);
		
		box_rank2.parentUIObject = imgdummy;
		
		UISprite img_line_sep2;
		img_line_sep2 = Toolkit1.addSprite("Separation line of box.png",0,0);
		img_line_sep2.setSize(img_box.width,img_line_sep.height);
		img_line_sep2.parentUIObject = img_box2;
		img_line_sep2.positionFromTop(0.3f);
		
		img_line_sep2.parentUIObject = imgdummy;
		
		UISprite img_gems2;
		img_gems2 = Toolkit1.addSprite("Gems.png",0,0);
		img_gems2.setSize(img_gems.width,img_gems.height);
		img_gems2.parentUIObject = img_box2;
		img_gems2.positionFromTop(0.375f);
		
		img_gems2.parentUIObject = imgdummy;
		
		UITextInstance gems_off2;
		gems_off2 = text1.addTextInstance(GlobalScript.tournamentDataList[2],0,0,1f,0,GlobalScript.creamColor);
		gems_off2.parentUIObject = img_box2;
		gems_off2.positionFromTop(0.715f);
		
		gems_off2.parentUIObject = imgdummy;
		
		
		UISprite img_box3;
		img_box3 = Toolkit1.addSprite("shop_icon_bg.jpg",0,0);
		img_box3.setSize(img_box.width,img_box.height);
		img_box3.parentUIObject = imgdummy;
		img_box3.positionFromBottomRight(-0.12f,0.31f);
		img_box3.parentUIObject = imgdummy;
		
		UITextInstance box_rank3;
		box_rank3 = text1.addTextInstance("2nd",0,0,1f);
		box_rank3.color = new Color(1, 0.7058824f, 0f);
		box_rank3.parentUIObject = img_box3;
		box_rank3.positionFromTop(0.07f);
		
		box_rank3.parentUIObject = imgdummy;
		
		UISprite img_line_sep3;
		img_line_sep3 = Toolkit1.addSprite("Separation line of box.png",0,0);
		img_line_sep3.setSize(img_box.width,img_line_sep.height);
		img_line_sep3.parentUIObject = img_box3;
		img_line_sep3.positionFromTop(0.3f);
		
		img_line_sep3.parentUIObject = imgdummy;
		
		UISprite img_gems3;
		img_gems3 = Toolkit1.addSprite("Gems.png",0,0);
		img_gems3.setSize(img_gems.width,img_gems.height);
		img_gems3.parentUIObject = img_box3;
		img_gems3.positionFromTop(0.375f);
		
		img_gems3.parentUIObject = imgdummy;
		
		UITextInstance gems_off3;
		gems_off3 = text1.addTextInstance(GlobalScript.tournamentDataList[1],0,0,1f,0,GlobalScript.creamColor);
		gems_off3.parentUIObject = img_box3;
		gems_off3.positionFromTop(0.715f);
		
		gems_off3.parentUIObject = imgdummy;
		
		
		UISprite img_box4;
		img_box4 = Toolkit1.addSprite("shop_icon_bg.jpg",0,0);
		img_box4.setSize(img_box.width,img_box.height);
		img_box4.parentUIObject = imgdummy;
		img_box4.positionFromBottomRight(-0.12f,0.4075f);
		img_box4.parentUIObject = imgdummy;
		
		UITextInstance box_rank4;
		box_rank4 = text1.addTextInstance("1st",0,0,1f);
		box_rank4.color = new Color(1, 0.7058824f, 0f);
		box_rank4.parentUIObject = img_box4;
		box_rank4.positionFromTop(0.07f);
		
		box_rank4.parentUIObject = imgdummy;
		
		UISprite img_line_sep4;
		img_line_sep4 = Toolkit1.addSprite("Separation line of box.png",0,0);
		img_line_sep4.setSize(img_box.width,img_line_sep.height);
		img_line_sep4.parentUIObject = img_box4;
		img_line_sep4.positionFromTop(0.3f);
		
		img_line_sep4.parentUIObject = imgdummy;
		
		UISprite img_gems4;
		img_gems4 = Toolkit1.addSprite("Gems.png",0,0);
		img_gems4.setSize(img_gems.width,img_gems.height);
		img_gems4.parentUIObject = img_box4;
		img_gems4.positionFromTop(0.375f);
		
		img_gems4.parentUIObject = imgdummy;
		
		UITextInstance gems_off4;
		gems_off4 = text1.addTextInstance(GlobalScript.tournamentDataList[0],0,0,1f,0,GlobalScript.creamColor);
		gems_off4.parentUIObject = img_box4;
		gems_off4.positionFromTop(0.715f);
		
		gems_off4.parentUIObject = imgdummy;
		
		// Only the first row is added inside this update block; later rows arrive one per call
		// from Update.
		uiScroll.beginUpdates();
		

		if(parseData.jsonTournamentPlatoon != null)
		tPlatoon = (ArrayList)parseData.jsonTournamentPlatoon["data"];
		
		// If the first row's id is "0" no row is built, tournament_count stays 0 and Update
		// appends nothing to this list.
		if(parseData.jsonTournamentPlatoon != null && tPlatoon.Count > 0)
		{
			for ( int i= 0 ; i < 1  ; i++)
			{
				tourPlatoon = (Hashtable) tPlatoon[i];
						
				if(tourPlatoon["id"].ToString() != "0")
				{
					
					UISprite file_button;
					file_button = Toolkit1.addSprite("Green bar 2.png",0,0);
					
					if(SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p") {
						file_button.localScale = new Vector3(1.15f,1.0f,1.0f);
					}
					SetBarSize(file_button);
	
					// The rank shown is the row index plus one.
					UITextInstance scoreInst = text1.addTextInstance((i+1).ToString(),0,0,1f,0);
					scoreInst.parentUIObject = file_button;
					scoreInst.positionFromLeft(0.035f);
						
					UITextInstance inst_details;
					if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
						inst_details = text1.addTextInstance("Tap to view details",0,0,1.1f,0);
					}else{
						inst_details = text1.addTextInstance("Tap to view details",0,0,1f,0);
					}
					inst_details.color = GlobalScript.creamColor;
					inst_details.parentUIObject = file_button;
					if(SceneLoader.DEVICEFACTOR == "_iphone4") {
						inst_details.positionFromCenter(0.0735f,0.05f);
					}else{
						inst_details.positionFromCenter(0.0735f,0);	
					}
					
					UITextInstance inst_platooScore;
					if(tourPlatoon["score"].ToString() != "0")
					{
						if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
							inst_platooScore = text1.addTextInstance(string.Format("{0:#,#}", int.Parse(tourPlatoon["score"].ToString())),0,0,1.1f,0,GlobalScript.orangeNameColor);
						}else{
							inst_platooScore = text1.addTextInstance(string.Format("{0:#,#}", int.Parse(tourPlatoon["score"].ToString())),0,0,1f,0,GlobalScript.orangeNameColor);
						}
							
					}
					else
					{	if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
							inst_platooScore = text1.addTextInstance("0",0,0,1.1f,0,GlobalScript.orangeNameColor);
						}else{
							inst_platooScore = text1.addTextInstance("0",0,0,1f,0,GlobalScript.orangeNameColor);		
						}

					}
					inst_platooScore.parentUIObject = file_button;
					inst_platooScore.positionFromTopRight((file_button.height - inst_platooScore.height)/2/file_button.height,0.12f);
					
					
					UISprite typeSprite = platoonSymbolkit.addSprite(tourPlatoon["symbol"].ToString(),0,0,0);
					typeSprite.parentUIObject = file_button;
					typeSprite.positionFromTopLeft((file_button.height - typeSprite.height)/2/file_button.height,0.1f);
					
					UISprite typeSpriteImg1;
					typeSpriteImg1 = Toolkit1.addSprite("Vertical line for bar.png",0,0);
					typeSpriteImg1.parentUIObject = file_button;
					typeSpriteImg1.positionFromLeft(0.09f);
					
					UITextInstance inst_members = text1.addTextInstance((tourPlatoon["members"].ToString()+"/50"),0,0 , 0.75f,0);
					inst_members.color = new Color(1, 0.7058824f, 0f);
					inst_members.parentUIObject = file_button;
					if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
						inst_members.scale = new Vector3(1.25f,1.25f,1.25f);
						inst_members.positionFromTopLeft(0.66f,0.18f);
					} else if(SceneLoader.DEVICEFACTOR == "_iphone5") {
						inst_members.scale = new Vector3(1.25f,1.25f,1.3f);
						inst_members.positionFromTopLeft(0.63f,0.18f);
					} else {
						inst_members.positionFromTopLeft(0.69f,0.18f);
					}

					UISprite typeSpriteinGemecon;
					typeSpriteinGemecon = Toolkit1.addSprite("Medal.png",0,0);
					typeSpriteinGemecon.parentUIObject = file_button;
					typeSpriteinGemecon.positionFromTopRight((file_button.height - typeSpriteinGemecon.height)/2/file_button.height,0.065f);
					
					// userData stays equal to the row's index in the response, which is also its
					// index in friendslist.
					file_button.userData = i;
					friendslist.Add(file_button);
					uiScroll.addChild(file_button);
					tournament_count = 1;
			  	}
			}
		}
		uiScroll.endUpdates();
		// Short lists shrink to their rows: 2 rows with an 80-pixel bar give 2 * 80 * 1.2 = 192
		// pixels.
		if(parseData.jsonTournamentPlatoon != null && tPlatoon.Count < 4)
		{
			uiScroll.setSize(leaderBoardBackground.width, tPlatoon.Count * tab2.height * 1.20f);
		}else
		{
			uiScroll.setSize(leaderBoardBackground.width*1f, leaderBoardBackground.height * 0.56f);
		}
		// On the four iPhone types this sets a fixed half-height list and overrides the short-list
		// size just set; iPad types keep it.
		switch (SceneLoader.Device_Type) {
		case DeviceResolutionType.Ipad:
		case DeviceResolutionType.IpadRetina:
			break;
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			uiScroll.setSize(leaderBoardBackground.width*1f, leaderBoardBackground.height * 0.5f);
			break;
		}
		
		// Loading icon off and touches on only after the first row exists, so OnGUI never draws an
		// empty-but-active tab.
		LeaderBoardParsing.show_loading_icon = false;
		Debug.Log( ">> Hiding Loader ..1..." );
		
		enableToolkitTouches();
		
		#endregion

	}
	
	/// <summary>
	/// Called by Update every sixth frame while 1 &lt;= tournament_count &lt; tPlatoon.Count;
	/// builds the row at index tournament_count with the same layout as the first row and then
	/// advances the counter.
	/// </summary>
	private void load_otherTournamentLegions()
	{
		// The id check reads the new row's entry: a placeholder (id "0") is not shown, and, as for
		// the first row, ends the list there.
		if(((Hashtable) tPlatoon[tournament_count])["id"].ToString() != "0"){
			tourPlatoon = (Hashtable) tPlatoon[tournament_count];
			
			UISprite file_button;
			file_button = Toolkit1.addSprite("Green bar 2.png",0,0);
			
			if(SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p") {
				file_button.localScale = new Vector3(1.15f,1.0f,1.0f);
			}
			SetBarSize(file_button);
			
							
			// The counter doubles as the row index, so its value plus one is the rank shown.
			UITextInstance scoreInst = text1.addTextInstance((tournament_count+1).ToString(),0,0,1f,0);
			scoreInst.parentUIObject = file_button;
			scoreInst.positionFromLeft(0.035f);
							
			UITextInstance inst_details;
			if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
				inst_details = text1.addTextInstance("Tap to view details",0,0,1.1f,0);
			}else{
				inst_details = text1.addTextInstance("Tap to view details",0,0,1f,0);		
			}
			
			inst_details.color = GlobalScript.creamColor;
			inst_details.parentUIObject = file_button;
			if(SceneLoader.DEVICEFACTOR == "_iphone4") {
				inst_details.positionFromCenter(0.0735f,0.05f);
			}else{
				inst_details.positionFromCenter(0.0735f,0);	
			}
			UITextInstance inst_platooScore;
			if(tourPlatoon["score"].ToString() != "0")
			{
				if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
					inst_platooScore = text1.addTextInstance(string.Format("{0:#,#}", int.Parse(tourPlatoon["score"].ToString())),0,0,1.1f,0,GlobalScript.orangeNameColor);
				}else{
					inst_platooScore = text1.addTextInstance(string.Format("{0:#,#}", int.Parse(tourPlatoon["score"].ToString())),0,0,1f,0,GlobalScript.orangeNameColor);
				}
					
			}
			else
			{
				if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
					inst_platooScore = text1.addTextInstance("0",0,0,1.1f,0,GlobalScript.orangeNameColor);
				}else{
					inst_platooScore = text1.addTextInstance("0",0,0,1f,0,GlobalScript.orangeNameColor);		
				}
				
			}
			inst_platooScore.parentUIObject = file_button;
			inst_platooScore.positionFromTopRight((file_button.height - inst_platooScore.height)/2/file_button.height,0.12f);
			
			
			UISprite typeSprite = platoonSymbolkit.addSprite(tourPlatoon["symbol"].ToString(),0,0,0);
			typeSprite.parentUIObject = file_button;
			typeSprite.positionFromTopLeft((file_button.height - typeSprite.height)/2/file_button.height,0.1f);
			
			UISprite typeSpriteImg1;
			typeSpriteImg1 = Toolkit1.addSprite("Vertical line for bar.png",0,0);
			typeSpriteImg1.parentUIObject = file_button;
			typeSpriteImg1.positionFromLeft(0.09f);
			
			UITextInstance inst_members = text1.addTextInstance((tourPlatoon["members"].ToString()+"/50"),0,0 , 0.75f,0);
			inst_members.color = new Color(1, 0.7058824f, 0f);
			inst_members.parentUIObject = file_button;
			if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
				inst_members.scale = new Vector3(1.25f,1.25f,1.25f);
				inst_members.positionFromTopLeft(0.66f,0.18f);
			} else if(SceneLoader.DEVICEFACTOR == "_iphone5") {
				inst_members.scale = new Vector3(1.25f,1.25f,1.3f);
				inst_members.positionFromTopLeft(0.63f,0.18f);
			} else {
				inst_members.positionFromTopLeft(0.69f,0.18f);
			}

			UISprite typeSpriteinGemecon;
			typeSpriteinGemecon = Toolkit1.addSprite("Medal.png",0,0);
			typeSpriteinGemecon.parentUIObject = file_button;
			typeSpriteinGemecon.positionFromTopRight((file_button.height - typeSpriteinGemecon.height)/2/file_button.height,0.065f);
			
			file_button.userData = tournament_count;
			friendslist.Add(file_button);
			uiScroll.addChild(file_button);
			
			
			// The counter advances only when a row was built, keeping it equal to
			// friendslist.Count.
			tournament_count = tournament_count + 1;
			
		}
		
	}
	
	/// <summary>
	/// Callback for tab 2, all-time legions. It works like load_TournamentLegions but has no prize boxes
	/// or countdown, uses a taller list, and caches the user's legion in platoon_my_all.
	/// </summary>
	public void load_AllTimeLegions()
	{	
		if( parseData.jsonAllTimePlatoon != null )
			userRank = parseData.jsonAllTimePlatoon["rank"].ToString();
		
		// The all-time tab keeps its own stored copy of the user's legion, separate from the
		// tournament one.
		if( platoon_my_all == null ) { platoon_my_all = parseData.myPersonalPlatoon; }
		else if( platoon_my_all != null) { parseData.myPersonalPlatoon = platoon_my_all; }

		load_infoPlatoon();
		
		#region Top Legion...
		
		friendslist = new List<UISprite>();
		
		if(uiScroll3 != null && uiScroll3.hidden == true){
		
			uiScroll3.hidden = false;
			
		}else{
			uiScroll3 = new UIScrollableVerticalLayout(Toolkit1, (int)(6 * deviceFactor));
			uiScroll3.setSize(leaderBoardBackground.width, leaderBoardBackground.height * 0.76f);
			uiScroll3.parentUIObject = leaderBoardBackground;
			uiScroll3.allowTouchBeganWhenMovedOver = false;
			uiScroll3.positionFromTopLeft(0.12f, scroll_distance);
		}

		uiScroll3.beginUpdates();
		

		if(parseData.jsonAllTimePlatoon != null)
		aPlatoon = (ArrayList)parseData.jsonAllTimePlatoon["data"];
		
		
		if(parseData.jsonAllTimePlatoon != null && aPlatoon.Count > 0)
		{
			for ( int i= 0 ; i < 1 ; i++)
			{
				allPlatoon = (Hashtable) aPlatoon[i];
				if(allPlatoon["id"].ToString() != "0")
				{
					UISprite file_button;
					file_button = Toolkit1.addSprite("Green bar 2.png",0,0);
					if(SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p") {
						file_button.localScale = new Vector3(1.15f,1.0f,1.0f);
					}
					SetBarSize(file_button);
					
					UITextInstance scoreInst = text1.addTextInstance((i+1).ToString(),0,0,1f,0);
					scoreInst.parentUIObject = file_button;
					scoreInst.positionFromLeft(0.035f);
					
					UITextInstance inst_details;
					if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
						inst_details = text1.addTextInstance("Tap to view details",0,0,1.1f,0);
					}else{
						inst_details = text1.addTextInstance("Tap to view details",0,0,1f,0);	
					}
					
					inst_details.color = GlobalScript.creamColor;
					inst_details.parentUIObject = file_button;
					if(SceneLoader.DEVICEFACTOR == "_iphone4") {
						inst_details.positionFromCenter(0.0735f,0.05f);
					}else{
						inst_details.positionFromCenter(0.0735f,0);	
					}
					
					UITextInstance inst_platooScore;
					if(allPlatoon["score"].ToString() != "0")
					{
						if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
							inst_platooScore = text1.addTextInstance(""+string.Format("{0:#,#}", int.Parse(allPlatoon["score"].ToString())),0,0,1.1f,0,GlobalScript.orangeNameColor);
						}else{
							inst_platooScore = text1.addTextInstance(""+string.Format("{0:#,#}", int.Parse(allPlatoon["score"].ToString())),0,0,1f,0,GlobalScript.orangeNameColor);
						}
						
					}
					else
					{
						if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
							inst_platooScore = text1.addTextInstance("0",0,0,1.1f,0,GlobalScript.orangeNameColor);
						}else{
							inst_platooScore = text1.addTextInstance("0",0,0,1f,0,GlobalScript.orangeNameColor);		
						}
					}
					inst_platooScore.parentUIObject = file_button;
					inst_platooScore.positionFromTopRight((file_button.height - inst_platooScore.height)/2/file_button.height,0.12f);
					
					
					UISprite typeSprite = platoonSymbolkit.addSprite(allPlatoon["symbol"].ToString(),0,0,0);
					typeSprite.parentUIObject = file_button;
					typeSprite.positionFromTopLeft((file_button.height - typeSprite.height)/2/file_button.height,0.1f);
					
					UISprite typeSpriteImg1;
					typeSpriteImg1 = Toolkit1.addSprite("Vertical line for bar.png",0,0);
					typeSpriteImg1.parentUIObject = file_button;
					typeSpriteImg1.positionFromLeft(0.09f);
					
					UITextInstance inst_members = text1.addTextInstance(allPlatoon["members"] + "/50",0,0 , 0.75f,0);
					inst_members.color = new Color(1, 0.7058824f, 0f);
					inst_members.parentUIObject = file_button;
					if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
						inst_members.scale = new Vector3(1.25f,1.25f,1.25f);
						inst_members.positionFromTopLeft(0.66f,0.18f);
					} else if(SceneLoader.DEVICEFACTOR == "_iphone5") {
						inst_members.scale = new Vector3(1.25f,1.25f,1.3f);
						inst_members.positionFromTopLeft(0.63f,0.18f);
					} else {
						inst_members.positionFromTopLeft(0.69f,0.18f);
					}

					UISprite typeSpriteinGemecon;
					typeSpriteinGemecon = Toolkit1.addSprite("Medal.png",0,0);
					typeSpriteinGemecon.parentUIObject = file_button;
					typeSpriteinGemecon.positionFromTopRight((file_button.height - typeSpriteinGemecon.height)/2/file_button.height,0.065f);
					
					file_button.userData = i;
					friendslist.Add(file_button);
					uiScroll3.addChild(file_button);
					
					tournament2_count = 1;
			  	}
			}
		}
		
			// The rows added above become visible once the update block is closed.
			uiScroll3.endUpdates();
		
		
		if(parseData.jsonAllTimePlatoon != null && aPlatoon.Count < 4)
		{
			uiScroll3.setSize(leaderBoardBackground.width, aPlatoon.Count * tab2.height * 1.20f);
		}else
		{
			uiScroll3.setSize(leaderBoardBackground.width, leaderBoardBackground.height * 0.76f);
		}
		
		switch (SceneLoader.Device_Type) {
		case DeviceResolutionType.Ipad:
		case DeviceResolutionType.IpadRetina:
			break;
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			uiScroll3.setSize(leaderBoardBackground.width * 1f, leaderBoardBackground.height * 0.7f);
			break;
		}
		
		LeaderBoardParsing.show_loading_icon = false;
		Debug.Log( ">> Hiding Loader ..3..." );
		
		enableToolkitTouches();
		#endregion
	
	}
	
	/// <summary>
	/// Called by Update while 1 &lt;= tournament2_count &lt; aPlatoon.Count. It has no id check, so
	/// each remaining row is built and the counter always advances.
	/// </summary>
	private void load_otherAllTimeLegions()
	{
		allPlatoon = (Hashtable) aPlatoon[tournament2_count];
		UISprite file_button;
		file_button = Toolkit1.addSprite("Green bar 2.png",0,0);
		if(SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p") {
			file_button.localScale = new Vector3(1.15f,1.0f,1.0f);
		}
		
		// Rank label from the counter, which is also this row's index in aPlatoon.
		UITextInstance scoreInst = text1.addTextInstance((tournament2_count+1).ToString(),0,0,1f,0);
		scoreInst.parentUIObject = file_button;
		scoreInst.positionFromLeft(0.035f);
		
		UITextInstance inst_details;
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			inst_details = text1.addTextInstance("Tap to view details",0,0,1.1f,0);
		}else{
			inst_details = text1.addTextInstance("Tap to view details",0,0,1f,0);	
		}
		inst_details.color = GlobalScript.creamColor;
		inst_details.parentUIObject = file_button;
		if(SceneLoader.DEVICEFACTOR == "_iphone4") {
			inst_details.positionFromCenter(0.0735f,0.05f);
		}else{
			inst_details.positionFromCenter(0.0735f,0);	
		}
		
		UITextInstance inst_platooScore;
		if(allPlatoon["score"].ToString() != "0")
		{
			if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
				inst_platooScore = text1.addTextInstance(""+string.Format("{0:#,#}", int.Parse(allPlatoon["score"].ToString())),0,0,1.1f,0,GlobalScript.orangeNameColor);
			}else{
				inst_platooScore = text1.addTextInstance(""+string.Format("{0:#,#}", int.Parse(allPlatoon["score"].ToString())),0,0,1f,0,GlobalScript.orangeNameColor);
			}
			
		}
		else
		{
			if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
				inst_platooScore = text1.addTextInstance("0",0,0,1.1f,0,GlobalScript.orangeNameColor);
			}else{
				inst_platooScore = text1.addTextInstance("0",0,0,1f,0,GlobalScript.orangeNameColor);		
			}
		}
		inst_platooScore.parentUIObject = file_button;
		inst_platooScore.positionFromTopRight((file_button.height - inst_platooScore.height)/2/file_button.height,0.12f);
		
		
		UISprite typeSprite = platoonSymbolkit.addSprite(allPlatoon["symbol"].ToString(),0,0,0);
		typeSprite.parentUIObject = file_button;
		typeSprite.positionFromTopLeft((file_button.height - typeSprite.height)/2/file_button.height,0.1f);
		
		UISprite typeSpriteImg1;
		typeSpriteImg1 = Toolkit1.addSprite("Vertical line for bar.png",0,0);
		typeSpriteImg1.parentUIObject = file_button;
		typeSpriteImg1.positionFromLeft(0.09f);
		
		UITextInstance inst_members = text1.addTextInstance(allPlatoon["members"] + "/50",0,0 , 0.75f,0);
		inst_members.color = new Color(1, 0.7058824f, 0f);
		inst_members.parentUIObject = file_button;
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			inst_members.scale = new Vector3(1.25f,1.25f,1.25f);
			inst_members.positionFromTopLeft(0.66f,0.18f);
		} else if(SceneLoader.DEVICEFACTOR == "_iphone5") {
			inst_members.scale = new Vector3(1.25f,1.25f,1.3f);
			inst_members.positionFromTopLeft(0.63f,0.18f);
		} else {
			inst_members.positionFromTopLeft(0.69f,0.18f);
		}

		UISprite typeSpriteinGemecon;
		typeSpriteinGemecon = Toolkit1.addSprite("Medal.png",0,0);
		typeSpriteinGemecon.parentUIObject = file_button;
		typeSpriteinGemecon.positionFromTopRight((file_button.height - typeSpriteinGemecon.height)/2/file_button.height,0.065f);
		
		file_button.userData = tournament2_count;
		friendslist.Add(file_button);
		uiScroll3.addChild(file_button);
		tournament2_count++;
	}
	
	/// <summary>
	/// Callback for tab 1. It reads the rank, rebuilds the player bar, builds three prize boxes
	/// above the list and adds the first row; Update appends the rest through
	/// load_otherTournamentPlayers. Player rows have no id check, so a non-empty response always
	/// gives a first row.
	/// </summary>
	public void load_TournamentPlayers()
	{
		if( parseData.jsonTournamentPersonal != null )		
			userRank = parseData.jsonTournamentPersonal["rank"].ToString();

		
		if(  personal_my_tour == null ) { personal_my_tour = parseData.myPersonalProfile; }
		else if( personal_my_tour != null ) { parseData.myPersonalProfile = personal_my_tour; }

		
		load_infoPersonal();

		#region Top Legion...

		friendslist = new List<UISprite>();
		
		if(uiScroll2 != null && uiScroll2.hidden == true){
			
			uiScroll2.hidden = false;
			
		}else{
			uiScroll2 = new UIScrollableVerticalLayout(Toolkit1, (int)(6 * deviceFactor));
			uiScroll2.setSize(leaderBoardBackground.width*1f, leaderBoardBackground.height * 0.56f);
			uiScroll2.parentUIObject = leaderBoardBackground;
			uiScroll2.allowTouchBeganWhenMovedOver = false;
			uiScroll2.positionFromTopLeft(0.32f, scroll_distance);
		}
		
		// The player prize set uses its own parent, imgdummy1, which callers clear while uiScroll2
		// is visible.
		imgdummy1 = Toolkit1.addSprite("Bar_BG.png",0,0);
		imgdummy1.setSize(leaderBoardBackground.width-25, imgdummy1.height );	
		imgdummy1.color = new Color(255,255,255,0);
		
		imgdummy1.parentUIObject = leaderBoardBackground;
		imgdummy1.positionFromTopLeft(0.108f,(leaderBoardBackground.width-imgdummy1.width)/2/leaderBoardBackground.width);	
		imgdummy1.hidden = true;
		
		UISprite img_box;
		img_box = Toolkit1.addSprite("shop_icon_bg.jpg",0,0);
		
		img_box.setSize(imgdummy1.height*0.72f*_scaleForBox,imgdummy1.height*0.775f*_scaleForBox);
		img_box.parentUIObject = imgdummy1;
		// Three boxes at 0.0175, 0.115 and 0.2125 from the right, labelled 3rd, 2nd and 1st.
		img_box.positionFromBottomRight(-0.07f,0.0175f);
		
		UITextInstance box_rank;
		box_rank = text1.addTextInstance("3rd",0,0,1f);
		box_rank.color = new Color(1, 0.7058824f, 0f);
		box_rank.parentUIObject = img_box;
		box_rank.positionFromTop(0.07f);
		
		box_rank.parentUIObject = imgdummy1;
		
		UISprite img_line_sep;
		img_line_sep = Toolkit1.addSprite("Separation line of box.png",0,0);
		img_line_sep.setSize(img_box.width,img_line_sep.height);
		img_line_sep.parentUIObject = img_box;
		img_line_sep.positionFromTop(0.3f);
		
		img_line_sep.parentUIObject = imgdummy1;
		
		UISprite img_gems;
		img_gems = Toolkit1.addSprite("Gems.png",0,0);
		img_gems.setSize(img_gems.width*0.35f,img_gems.height*0.35f);
		img_gems.parentUIObject = img_box;
		img_gems.positionFromTop(0.375f);
		
		img_gems.parentUIObject = imgdummy1;
		
		UITextInstance gems_off;
		// Entries 7, 6 and 5 fill the 3rd, 2nd and 1st boxes, following the five legion entries 0
		// to 4.
		gems_off = text1.addTextInstance(GlobalScript.tournamentDataList[7],0,0,1f,0,GlobalScript.creamColor);
		gems_off.parentUIObject = img_box;
		gems_off.positionFromTop(0.715f);
		
		gems_off.parentUIObject = imgdummy1;
		
		UISprite img_box1;
		img_box1 = Toolkit1.addSprite("shop_icon_bg.jpg",0,0);
		img_box1.setSize(img_box.width,img_box.height);
		img_box1.parentUIObject = imgdummy1;
		img_box1.positionFromBottomRight(-0.07f,0.115f);
		
		img_box1.parentUIObject = imgdummy1;
		
		UITextInstance box_rank1;
		box_rank1 = text1.addTextInstance("2nd",0,0,1f);
		box_rank1.color = new Color(1, 0.7058824f, 0f);
		box_rank1.parentUIObject = img_box1;
		box_rank1.positionFromTop(0.07f);
		
		box_rank1.parentUIObject = imgdummy1;
		
		UISprite img_line_sep1;
		img_line_sep1 = Toolkit1.addSprite("Separation line of box.png",0,0);
		img_line_sep1.setSize(img_box.width,img_line_sep.height);
		img_line_sep1.parentUIObject = img_box1;
		img_line_sep1.positionFromTop(0.3f);
		
		img_line_sep1.parentUIObject = imgdummy1;
		
		UISprite img_gems1;
		img_gems1 = Toolkit1.addSprite("Gems.png",0,0);
		img_gems1.setSize(img_gems.width,img_gems.height);
		img_gems1.parentUIObject = img_box1;
		img_gems1.positionFromTop(0.375f);
		
		img_gems1.parentUIObject = imgdummy1;
		
		UITextInstance gems_off1;
		gems_off1 = text1.addTextInstance(GlobalScript.tournamentDataList[6],0,0,1f,0,GlobalScript.creamColor);
		gems_off1.parentUIObject = img_box1;
		gems_off1.positionFromTop(0.715f);
		
		gems_off1.parentUIObject = imgdummy1;
		
		UISprite img_box2;
		img_box2 = Toolkit1.addSprite("shop_icon_bg.jpg",0,0);
		img_box2.setSize(img_box.width,img_box.height);
		img_box2.parentUIObject = imgdummy1;
		img_box2.positionFromBottomRight(-0.07f,0.2125f);
		
		img_box2.parentUIObject = imgdummy1;
		
		UITextInstance box_rank2;
		box_rank2 = text1.addTextInstance("1st",0,0,1f);
		box_rank2.color = new Color(1, 0.7058824f, 0f);
		box_rank2.parentUIObject = img_box2;
		box_rank2.positionFromTop(0.07f);
		
		box_rank2.parentUIObject = imgdummy1;
		
		UISprite img_line_sep2;
		img_line_sep2 = Toolkit1.addSprite("Separation line of box.png",0,0);
		img_line_sep2.setSize(img_box.width,img_line_sep.height);
		img_line_sep2.parentUIObject = img_box2;
		img_line_sep2.positionFromTop(0.3f);
		
		img_line_sep2.parentUIObject = imgdummy1;
		
		UISprite img_gems2;
		img_gems2 = Toolkit1.addSprite("Gems.png",0,0);
		img_gems2.setSize(img_gems.width,img_gems.height);
		img_gems2.parentUIObject = img_box2;
		img_gems2.positionFromTop(0.375f);
		
		img_gems2.parentUIObject = imgdummy1;
		
		UITextInstance gems_off2;
		gems_off2 = text1.addTextInstance(GlobalScript.tournamentDataList[5],0,0,1f,0,GlobalScript.creamColor);
		gems_off2.parentUIObject = img_box2;
		gems_off2.positionFromTop(0.715f);
		
		gems_off2.parentUIObject = imgdummy1;
		
		uiScroll2.beginUpdates();
		

		if(parseData.jsonTournamentPersonal != null)
		tPlayer = (ArrayList)parseData.jsonTournamentPersonal["data"];
		
		if(parseData.jsonTournamentPersonal != null && tPlayer.Count > 0)
		{
			for ( int i= 0 ; i < 1  ; i++)
			{
				// Only index 0 is built here; global_count set to 1 below lets Update continue
				// from index 1.
				tourPlayer = (Hashtable) tPlayer[i];
					
				{
					
					UISprite file_button;
					file_button = Toolkit1.addSprite("Green bar 2.png",0,0);
					
					if(SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p") {
						file_button.localScale = new Vector3(1.15f,1.0f,1.0f);
					}
					SetBarSize(file_button);
					
					UITextInstance scoreInst = text1.addTextInstance((i+1).ToString(),0,0,1f,0);
					scoreInst.parentUIObject = file_button;
					scoreInst.positionFromLeft(0.035f);
					
					UITextInstance inst_details;
					if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
						 inst_details = text1.addTextInstance("Tap to view details",0,0,1.1f,0);
					}else{
						inst_details = text1.addTextInstance("Tap to view details",0,0,1f,0);		
					}
					
					inst_details.color = GlobalScript.creamColor;
					inst_details.parentUIObject = file_button;
					// On player rows the hint text sits at a fixed spot, past the flag and rank
					// icon.
					inst_details.positionFromTopLeft(0.354f,0.54f);
					
					UISprite typeSpriteImg1;
					typeSpriteImg1 = Toolkit1.addSprite("Vertical line for bar.png",0,0);
					typeSpriteImg1.parentUIObject = file_button;
					typeSpriteImg1.positionFromLeft(0.09f);
					
					UISprite typeSprite = falgToolkit.addSprite(tourPlayer["Country"].ToString() + ".png",0,0,0);
					typeSprite.parentUIObject = file_button;
					typeSprite.positionFromTopLeft((file_button.height - typeSprite.height)/2/file_button.height,0.1f+0.02f);
					
					UISprite typeSpritebox2;
					typeSpritebox2 = Toolkit1.addSprite("Vertical line for bar.png",0,0);
					typeSpritebox2.parentUIObject = file_button;
					typeSpritebox2.positionFromLeft(0.15f+typeSprite.width/file_button.width);

					UISprite typeSpriteRank;
					typeSpriteRank = Toolkit1.addSprite("Brown bar.png",0,0,3);
					typeSpriteRank.setSize(0.04f *(file_button.width) + typeSprite.width*0.8f, (file_button.height));
					typeSpriteRank.parentUIObject = file_button;
					typeSpriteRank.positionFromLeft(0.15f+typeSprite.width/file_button.width);
					typeSpriteRank.hidden = true;
					typeSpriteRank.color = Color.clear;
					
					UISprite typeSpriteInRank;
					typeSpriteInRank = Toolkit1.addSprite(""+PersonelProfile.Load_rank(tourPlayer["rank"].ToString()),0,0);
					typeSpriteInRank.parentUIObject = typeSpriteRank;
					typeSpriteInRank.positionCenter();
					
					typeSpriteInRank.parentUIObject = file_button;
					
					UISprite typeSpritebox;
					typeSpritebox = Toolkit1.addSprite("Vertical line for bar.png",0,0);
					typeSpritebox.parentUIObject = file_button;
					typeSpritebox.positionFromLeft(0.19f+typeSprite.width*1.8f/file_button.width);
					UITextInstance inst_medals;
					if(tourPlayer["medals"].ToString() != "0"){
						
						if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
							inst_medals = text1.addTextInstance( "" + string.Format("{0:#,#}", int.Parse(tourPlayer["medals"].ToString())),0,0,1.1f,0,GlobalScript.orangeNameColor);
						}else{
							inst_medals = text1.addTextInstance( "" + string.Format("{0:#,#}", int.Parse(tourPlayer["medals"].ToString())),0,0,1f,0,GlobalScript.orangeNameColor);
						}
						
					}else
					{
						if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
							inst_medals = text1.addTextInstance("0",0,0,1.1f,0,GlobalScript.orangeNameColor);
						}else{
							inst_medals = text1.addTextInstance("0",0,0,1f,0,GlobalScript.orangeNameColor);		
						}	
					}
					inst_medals.parentUIObject = file_button;
					inst_medals.positionFromTopRight((file_button.height - inst_medals.height)/2/file_button.height,0.12f);

					UISprite typeSpriteinGemecon;
					typeSpriteinGemecon = Toolkit1.addSprite("Medal.png",0,0);
					typeSpriteinGemecon.parentUIObject = file_button;
					typeSpriteinGemecon.positionFromTopRight((file_button.height - typeSpriteinGemecon.height)/2/file_button.height,0.065f);
					
					file_button.userData = i;
					friendslist.Add(file_button);
					uiScroll2.addChild(file_button);
					global_count = 1;
			  	}
			}
		}
		uiScroll2.endUpdates();
		// Same sizing as the other lists: under 4 rows the height follows the row count, then the
		// iPhone switch below overrides it.
		if(parseData.jsonTournamentPersonal != null && tPlayer.Count < 4)
		{
			uiScroll2.setSize(leaderBoardBackground.width, tPlayer.Count * tab2.height * 1.20f);
		}else
		{
			uiScroll2.setSize(leaderBoardBackground.width * 1f, leaderBoardBackground.height * 0.56f);
		}
		switch (SceneLoader.Device_Type) {
		case DeviceResolutionType.Ipad:
		case DeviceResolutionType.IpadRetina:
			break;
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			uiScroll2.setSize(leaderBoardBackground.width * 1f, leaderBoardBackground.height * 0.5f);
			break;
		}
		
		LeaderBoardParsing.show_loading_icon = false;
		Debug.Log( ">> Hiding Loader ..2..." );
		
		enableToolkitTouches();
		
		#endregion
	}
	
	/// <summary>
	/// Called by Update while 1 &lt;= global_count &lt; tPlayer.Count; builds the player row at
	/// index global_count with the same layout as the first one and then advances the counter.
	/// </summary>
	public void load_otherTournamentPlayers()
	{
		
		tourPlayer = (Hashtable) tPlayer[global_count];
		
		UISprite file_button;
		file_button = Toolkit1.addSprite("Green bar 2.png",0,0);
		
		if(SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p") {
			file_button.localScale = new Vector3(1.15f,1.0f,1.0f);
		}
		SetBarSize(file_button);
		
		UITextInstance scoreInst = text1.addTextInstance((global_count+1).ToString(),0,0,1f,0);
		scoreInst.parentUIObject = file_button;
		scoreInst.positionFromLeft(0.035f);
		
		UITextInstance inst_details;
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			inst_details = text1.addTextInstance("Tap to view details",0,0,1.1f,0);
		}else{
			inst_details = text1.addTextInstance("Tap to view details",0,0,1f,0);		
		}
		inst_details.color = GlobalScript.creamColor;
		inst_details.parentUIObject = file_button;
		inst_details.positionFromTopLeft(0.354f,0.54f);
		
		UISprite typeSpriteImg1;
		typeSpriteImg1 = Toolkit1.addSprite("Vertical line for bar.png",0,0);
		typeSpriteImg1.parentUIObject = file_button;
		typeSpriteImg1.positionFromLeft(0.09f);
		
		UISprite typeSprite = falgToolkit.addSprite(tourPlayer["Country"].ToString() + ".png",0,0,0);
		typeSprite.parentUIObject = file_button;
		typeSprite.positionFromTopLeft((file_button.height - typeSprite.height)/2/file_button.height,0.1f+0.02f);
		
		UISprite typeSpritebox2;
		typeSpritebox2 = Toolkit1.addSprite("Vertical line for bar.png",0,0);
		typeSpritebox2.parentUIObject = file_button;
		typeSpritebox2.positionFromLeft(0.15f+typeSprite.width/file_button.width);
		
		UISprite typeSpriteRank;
		typeSpriteRank = Toolkit1.addSprite("Brown bar.png",0,0,3);
		typeSpriteRank.setSize(0.04f *(file_button.width) + typeSprite.width*0.8f, (file_button.height));
		typeSpriteRank.parentUIObject = file_button;
		typeSpriteRank.positionFromLeft(0.15f+typeSprite.width/file_button.width);
		typeSpriteRank.hidden = true;
		typeSpriteRank.color = Color.clear;
		
		
		UISprite typeSpriteInRank;
		typeSpriteInRank = Toolkit1.addSprite(""+PersonelProfile.Load_rank(tourPlayer["rank"].ToString()),0,0);
		typeSpriteInRank.parentUIObject = typeSpriteRank;
		typeSpriteInRank.positionCenter();
		
		typeSpriteInRank.parentUIObject = file_button;
		
		UISprite typeSpritebox;
		typeSpritebox = Toolkit1.addSprite("Vertical line for bar.png",0,0);
		typeSpritebox.parentUIObject = file_button;
		typeSpritebox.positionFromLeft(0.19f+typeSprite.width*1.8f/file_button.width);
		
		UITextInstance inst_medals;
		if(tourPlayer["medals"].ToString() != "0"){
			if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
				inst_medals = text1.addTextInstance( "" + string.Format("{0:#,#}", int.Parse(tourPlayer["medals"].ToString())),0,0,1.1f,0,GlobalScript.orangeNameColor);
			}else{
				inst_medals = text1.addTextInstance( "" + string.Format("{0:#,#}", int.Parse(tourPlayer["medals"].ToString())),0,0,1f,0,GlobalScript.orangeNameColor);
			}
		}else
		{
			if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
				inst_medals = text1.addTextInstance("0",0,0,1.1f,0,GlobalScript.orangeNameColor);
			}else{
				inst_medals = text1.addTextInstance("0",0,0,1f,0,GlobalScript.orangeNameColor);		
			}	
		}
		inst_medals.parentUIObject = file_button;
		inst_medals.positionFromTopRight((file_button.height - inst_medals.height)/2/file_button.height,0.12f);

		UISprite typeSpriteinGemecon;
		typeSpriteinGemecon = Toolkit1.addSprite("Medal.png",0,0);
		typeSpriteinGemecon.parentUIObject = file_button;
		typeSpriteinGemecon.positionFromTopRight((file_button.height - typeSpriteinGemecon.height)/2/file_button.height,0.065f);
		
		file_button.userData = global_count;
		friendslist.Add(file_button);
		uiScroll2.addChild(file_button);
		
		global_count++;
	}
	
	/// <summary>
	/// Callback for tab 3. It reads the rank, rebuilds the player bar from the stored all-time
	/// profile and adds the first row of all-time players; Update appends the rest through
	/// load_otherAllTimePlayers.
	/// </summary>
	public void load_AllTimePlayers()
	{
		if( parseData.jsonAllTimePersonal != null )
		userRank = parseData.jsonAllTimePersonal["rank"].ToString();
		
		if( personal_my_all == null ) { personal_my_all = parseData.myPersonalProfile; }
		else if( personal_my_all != null) { parseData.myPersonalProfile = personal_my_all; }

		load_infoPersonal();

		#region Top Player...
		
		friendslist = new List<UISprite>();
		if(uiScroll4 != null && uiScroll4.hidden == true){
		
			uiScroll4.hidden = false;
		}else{
		
			uiScroll4 = new UIScrollableVerticalLayout(Toolkit1, (int)(6 * deviceFactor));
			uiScroll4.setSize(leaderBoardBackground.width, leaderBoardBackground.height * 0.76f);
			uiScroll4.parentUIObject = leaderBoardBackground;
			uiScroll4.allowTouchBeganWhenMovedOver = false;
			// A list created here starts at 13% from the top; the list made in Start, which is
			// normally reused, starts at 12%.
			uiScroll4.positionFromTopLeft(0.13f, scroll_distance);
		}
		
		
		uiScroll4.beginUpdates();
		

		if(parseData.jsonAllTimePersonal != null)
		aPlayer = (ArrayList)parseData.jsonAllTimePersonal["data"];
		
		if(parseData.jsonAllTimePersonal != null && aPlayer.Count > 0)
		{
			for ( int i= 0 ; i < 1; i ++)
			{
				allPlayer = (Hashtable) aPlayer[i];
				
						UISprite file_button;
						file_button = Toolkit1.addSprite("Green bar 2.png",0,0);
						if(SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p") {
							file_button.localScale = new Vector3(1.15f,1.0f,1.0f);
						}
						SetBarSize(file_button);
						// userData is set before the labels here, but holds the same row index as
						// in the other builders.
						file_button.userData = i;
						UITextInstance scoreInst = text1.addTextInstance((i+1).ToString(),0,0,1f,0);
						scoreInst.parentUIObject = file_button;
						scoreInst.positionFromLeft(0.035f);
						
						UITextInstance inst_details;
						if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
							inst_details = text1.addTextInstance("Tap to view details",0,0,1.1f,0);
						}else{
							inst_details = text1.addTextInstance("Tap to view details",0,0,1f,0);	
						}
						inst_details.color = GlobalScript.creamColor;
						inst_details.parentUIObject = file_button;
						inst_details.positionFromTopLeft(0.354f,0.54f);
						
						UISprite typeSpriteImg1;
						typeSpriteImg1 = Toolkit1.addSprite("Vertical line for bar.png",0,0);
						typeSpriteImg1.parentUIObject = file_button;
						typeSpriteImg1.positionFromLeft(0.09f);
						
						UISprite typeSprite = falgToolkit.addSprite(allPlayer["Country"].ToString() + ".png",0,0,0);
						typeSprite.parentUIObject = file_button;
						typeSprite.positionFromTopLeft((file_button.height - typeSprite.height)/2/file_button.height,0.1f+0.02f);
						
						UISprite typeSpritebox2;
						typeSpritebox2 = Toolkit1.addSprite("Vertical line for bar.png",0,0);
						typeSpritebox2.parentUIObject = file_button;
						typeSpritebox2.positionFromLeft(0.15f+typeSprite.width/file_button.width);
						
						UISprite typeSpriteRank;
						typeSpriteRank = Toolkit1.addSprite("Brown bar.png",0,0,3);
						typeSpriteRank.setSize(0.04f *(file_button.width) + typeSprite.width*0.8f, (file_button.height));
						typeSpriteRank.parentUIObject = file_button;
						typeSpriteRank.positionFromLeft(0.15f+typeSprite.width/file_button.width);
						
						typeSpriteRank.hidden = true;
						typeSpriteRank.color = Color.clear;
						
						UISprite typeSpriteInRank;
						typeSpriteInRank = Toolkit1.addSprite(""+PersonelProfile.Load_rank(allPlayer["rank"].ToString()),0,0);
						typeSpriteInRank.parentUIObject = typeSpriteRank;
						typeSpriteInRank.positionCenter();
						
						typeSpriteInRank.parentUIObject = file_button;
						
						UISprite typeSpritebox;
						typeSpritebox = Toolkit1.addSprite("Vertical line for bar.png",0,0);
						typeSpritebox.parentUIObject = file_button;
						typeSpritebox.positionFromLeft(0.19f+typeSprite.width*1.8f/file_button.width);
						
							        
							#region Information...	
							
							UITextInstance inst_medals;
							if(allPlayer["medals"].ToString() != "0"){
								
								if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
									inst_medals = text1.addTextInstance(""+ string.Format("{0:#,#}", int.Parse(allPlayer["medals"].ToString())),0,0,1.1f,0,GlobalScript.orangeNameColor);
								}else{
									inst_medals = text1.addTextInstance(""+ string.Format("{0:#,#}", int.Parse(allPlayer["medals"].ToString())),0,0,1f,0,GlobalScript.orangeNameColor);
								}
							}else
							{
								if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
									inst_medals = text1.addTextInstance("0",0,0,1.1f,0,GlobalScript.orangeNameColor);
								}else{
									inst_medals = text1.addTextInstance("0",0,0,1f,0,GlobalScript.orangeNameColor);		
								}
								
							}
							inst_medals.parentUIObject = file_button;
							inst_medals.positionFromTopRight((file_button.height - inst_medals.height)/2/file_button.height,0.12f);
		
							UISprite typeSpriteinGemecon;
							typeSpriteinGemecon = Toolkit1.addSprite("Medal.png",0,0);
							typeSpriteinGemecon.parentUIObject = file_button;
							typeSpriteinGemecon.positionFromTopRight((file_button.height - typeSpriteinGemecon.height)/2/file_button.height,0.065f);
							
							friendslist.Add(file_button);
							uiScroll4.addChild(file_button);
							
							#endregion
							global2_count = 1;
			}
	}
		uiScroll4.endUpdates();
		
		if(parseData.jsonAllTimePersonal != null && aPlayer.Count < 4)
		{
			uiScroll4.setSize(leaderBoardBackground.width, aPlayer.Count * tab2.height * 1.20f);
		}else
		{
			uiScroll4.setSize(leaderBoardBackground.width, leaderBoardBackground.height * 0.76f);
		}
		
		switch (SceneLoader.Device_Type) {
		case DeviceResolutionType.Ipad:
		case DeviceResolutionType.IpadRetina:
			break;
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			uiScroll4.setSize(leaderBoardBackground.width * 1f, leaderBoardBackground.height * 0.7f);
			break;
		}
		
		LeaderBoardParsing.show_loading_icon = false;
		Debug.Log( ">> Hiding Loader ..4..." );
		
		enableToolkitTouches();
		#endregion
	}
	
	/// <summary>
	/// Called by Update while 1 &lt;= global2_count &lt; aPlayer.Count; appends the row at index
	/// global2_count and advances the counter.
	/// </summary>
	private void load_otherAllTimePlayers()
	{
		allPlayer = (Hashtable) aPlayer[global2_count];
		
			UISprite file_button;
			file_button = Toolkit1.addSprite("Green bar 2.png",0,0);
			if(SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p") {
				file_button.localScale = new Vector3(1.15f,1.0f,1.0f);
			}
			SetBarSize(file_button);
			file_button.userData = global2_count;
			UITextInstance scoreInst = text1.addTextInstance((global2_count+1).ToString(),0,0,1f,0);
			scoreInst.parentUIObject = file_button;
			scoreInst.positionFromLeft(0.035f);
			
			UITextInstance inst_details;
			if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
				inst_details = text1.addTextInstance("Tap to view details",0,0,1.1f,0);
			}else{
				inst_details = text1.addTextInstance("Tap to view details",0,0,1f,0);	
			}
			inst_details.color = GlobalScript.creamColor;
			inst_details.parentUIObject = file_button;
			inst_details.positionFromTopLeft(0.354f,0.54f);
			
			UISprite typeSpriteImg1;
			typeSpriteImg1 = Toolkit1.addSprite("Vertical line for bar.png",0,0);
			typeSpriteImg1.parentUIObject = file_button;
			typeSpriteImg1.positionFromLeft(0.09f);
			
			UISprite typeSprite = falgToolkit.addSprite(allPlayer["Country"].ToString() + ".png",0,0,0);
			typeSprite.parentUIObject = file_button;
			typeSprite.positionFromTopLeft((file_button.height - typeSprite.height)/2/file_button.height,0.1f+0.02f);
			
			UISprite typeSpritebox2;
			typeSpritebox2 = Toolkit1.addSprite("Vertical line for bar.png",0,0);
			typeSpritebox2.parentUIObject = file_button;
			typeSpritebox2.positionFromLeft(0.15f+typeSprite.width/file_button.width);
			
			UISprite typeSpriteRank;
			typeSpriteRank = Toolkit1.addSprite("Brown bar.png",0,0,3);
			typeSpriteRank.setSize(0.04f *(file_button.width) + typeSprite.width*0.8f, (file_button.height));
			typeSpriteRank.parentUIObject = file_button;
			typeSpriteRank.positionFromLeft(0.15f+typeSprite.width/file_button.width);
			
			typeSpriteRank.hidden = true;
			typeSpriteRank.color = Color.clear;
			
			UISprite typeSpriteInRank;
			typeSpriteInRank = Toolkit1.addSprite(""+PersonelProfile.Load_rank(allPlayer["rank"].ToString()),0,0);
			typeSpriteInRank.parentUIObject = typeSpriteRank;
			typeSpriteInRank.positionCenter();
			
			typeSpriteInRank.parentUIObject = file_button;
			
			UISprite typeSpritebox;
			typeSpritebox = Toolkit1.addSprite("Vertical line for bar.png",0,0);
			typeSpritebox.parentUIObject = file_button;
			typeSpritebox.positionFromLeft(0.19f+typeSprite.width*1.8f/file_button.width);
			
				        
				#region Information...	
				
				UITextInstance inst_medals;
				if(allPlayer["medals"].ToString() != "0"){
					
					if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
						inst_medals = text1.addTextInstance(""+ string.Format("{0:#,#}", int.Parse(allPlayer["medals"].ToString())),0,0,1.1f,0,GlobalScript.orangeNameColor);
					}else{
						inst_medals = text1.addTextInstance(""+ string.Format("{0:#,#}", int.Parse(allPlayer["medals"].ToString())),0,0,1f,0,GlobalScript.orangeNameColor);
					}
					
				}else
				{
					if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
						inst_medals = text1.addTextInstance("0",0,0,1.1f,0,GlobalScript.orangeNameColor);
					}else{
						inst_medals = text1.addTextInstance("0",0,0,1f,0,GlobalScript.orangeNameColor);		
					}
					
				}
				inst_medals.parentUIObject = file_button;
				inst_medals.positionFromTopRight((file_button.height - inst_medals.height)/2/file_button.height,0.12f);

				UISprite typeSpriteinGemecon;
				typeSpriteinGemecon = Toolkit1.addSprite("Medal.png",0,0);
				typeSpriteinGemecon.parentUIObject = file_button;
				typeSpriteinGemecon.positionFromTopRight((file_button.height - typeSpriteinGemecon.height)/2/file_button.height,0.065f);
				
				friendslist.Add(file_button);
				uiScroll4.addChild(file_button);
				
				#endregion
				global2_count++;
	}
	
	/// <summary>
	/// Shows a connection error window with an OK button that quits the application through
	/// buttonPressed. The local img1 hides the field of that name inside this method.
	/// </summary>
	public void connectionTime_out(){
		
		UISprite img1;
		
		// Window 54% of the screen wide and 62% high; its left offset (W - 0.54W) / 2 / W = 0.23
		// centres it.
		img1 = Toolkit1.createBackground("WindowEquip.png",Screen.width*0.54f,0.62f*Screen.height,1);
		img1.positionFromTopLeft(0.18f,(Screen.width - img1.width)/2/Screen.width);
		
		UITextInstance connection_error;
		connection_error = text3.addTextInstance("CONNECTION  ERROR!",0,0,1f,0);
		
		connection_error.color = GlobalScript.orangeColor;
		connection_error.parentUIObject = img1;
		connection_error.positionFromTop(0.05f);
		
		UITextInstance connection_msg;
		// Centred two-line message; its shadow, when there is one, is given the same centre
		// alignment.
		connection_msg = text3.addTextInstance("Please  connect  to \n interenet  to  proceed.",0,0,1f,0,GlobalScript.creamColor,UITextAlignMode.Center,UITextVerticalAlignMode.Middle);
		connection_msg.parentUIObject = img1;
		connection_msg.positionFromTop(0.3f);
		if(connection_msg._Shadow != null){
			
			connection_msg._Shadow.alignMode = UITextAlignMode.Center;
		}
		
		UIButton connection_ok;
		// Tapping OK runs buttonPressed.
		connection_ok = UIButton.create(splashtoolkit,"Swap button.png" ,"Swap Button.png",0,0);
		
		connection_ok.showScaleAnim = true;
		
		connection_ok.parentUIObject = img1;
		
		connection_ok.Name = "ok";
			
		connection_ok.onTouchUpInside += buttonPressed;
		
		connection_ok.positionFromBottom(0.05f);
		
		UITextInstance okLabel;
		
		okLabel = text3.addTextInstance("OK",0,0,1.5f,-1);
		okLabel.parentUIObject = connection_ok;
		okLabel.positionCenter();
		okLabel.color = new Color(0,0,0,255);
	}
	
	/// <summary>
	/// Quits the application; it is the OK handler of the connection error window.
	/// </summary>
	void buttonPressed(UIButton sender){
	
			Application.Quit();
	}
	
	/// <summary>
	/// Each frame it ticks the countdown, keeps list spacing fixed, appends one row every sixth
	/// frame to whichever list is still filling, and acts on a reload request in load_leaderboard.
	/// </summary>
	void Update ()
	{	
		// The countdown steps once each time the wall-clock second changes, not by Time.deltaTime.
		// A frame that lands in a new second always removes exactly one second, even after a long
		// stall. It stops at 0D 0H 0M 0S, where OnGUI shows the tournament closed.
		if(DateTime.Now.Second != mysec && (parseData.day > 0 || parseData.hrs > 0 || parseData.min > 0 || parseData.sec > 0))
		{
			mysec = DateTime.Now.Second;
			parseData.sec--;
			// Borrows down the chain when a unit drops below 0. For example, 0D 2H 1M 0S ticks to
			// 0D 2H 0M 59S, and 0D 2H 0M 0S to 0D 1H 59M 59S, so the labels in OnGUI reach their
			// "sec <= 0" branch only once day, hours, minutes and seconds have all run down.
			if(parseData.sec < 0)
			{
				parseData.min--;
				parseData.sec = 59;
			}
			
			if(parseData.min < 0)
			{
				parseData.hrs--;
				parseData.min = 59;
			}
			
			if(parseData.hrs < 0)
			{
				parseData.day--;
				parseData.hrs = 23;
			}
		}
		// Frame counter for the row pacing below.
		counter++;
		
		// Spacing is reset to 6 * deviceFactor whenever it differs: 6 pixels on most layouts and
		// 12 on "_ipad3", where deviceFactor is 2.
		if(uiScroll != null && uiScroll.spacing != (int)(6 * deviceFactor)){
			
			uiScroll.spacing = (int)(6 * deviceFactor);
		}
		if(uiScroll2 != null && uiScroll2.spacing != (int)(6 * deviceFactor)){
			
			uiScroll2.spacing = (int)(6 * deviceFactor);
		}
		if(uiScroll3 != null && uiScroll3.spacing != (int)(6 * deviceFactor)){
			
			uiScroll3.spacing = (int)(6 * deviceFactor);
		}
		if(uiScroll4 != null && uiScroll4.spacing != (int)(6 * deviceFactor)){
			
			uiScroll4.spacing = (int)(6 * deviceFactor);
		}
		
		// One row every sixth frame. At 60 frames per second that is 10 rows a second, so a 50-row
		// list takes about 4.9 seconds to fill.
		if(counter % 6 == 0)
		{
			counter = 0;
			
			// Lists are tried in a fixed order and at most one row is added per pass; switching
			// tabs resets the other counters to 0, so normally only one list is filling. The
			// counter test short-circuits, so Count is read only once a list has its first row.
			if(tournament_count >= 1 && tournament_count < tPlatoon.Count)
			{
				load_otherTournamentLegions();
			}
			else
			{
				if(tournament2_count >= 1 && tournament2_count < aPlatoon.Count)
				{
					load_otherAllTimeLegions();
				}
				else
				{
					if(global_count >= 1 && global_count < tPlayer.Count)
					{
						load_otherTournamentPlayers();
					}
					else
					{
						if(global2_count >= 1 && global2_count < aPlayer.Count)
						{
							load_otherAllTimePlayers();
						}
					}
				}
			}
		}
		
		//***** Tournament *****
		
		
		if(load_leaderboard == 1)
		{
			// Reload request 1 rebuilds tab 0. uiScroll is not emptied in this block, so if it is
			// still visible load_TournamentLegions builds a new list instead of reusing it.
			if(uiScroll2 != null && uiScroll2.hidden == false){
				
				removeChild(imgdummy1);
			}
			
			if(tab2 != null)
			{
				removeChild(tab2);
			}
			removeChilds(uiScroll2);
			removeChilds(uiScroll3);
			removeChilds(uiScroll4);
			if(parseData.jsonTournamentPlatoon != null){
				load_TournamentLegions();
			}else{			
				parseData.jsonTournamentPlatoon = null;
				parseData.load_detail_number = 0;
				parseData.load_data();
			}
			
		
			global_Tab = 0;
			
			load_leaderboard = 0;
			personal_loaded =0;
			Platoon_loaded =0;
		}
		if(load_leaderboard == 2)
		{
			// Reload request 2 rebuilds tab 1 only from a cached response; without one nothing is
			// fetched, but the tab code still becomes 1.
			if(uiScroll != null && uiScroll.hidden == false){
				
				removeChild(imgdummy);
			}
			if(tab2 != null)
			{
				removeChild(tab2);	
			}
			removeChilds(uiScroll);
			removeChilds(uiScroll4);
			
			removeChilds(uiScroll3);
			// The tournament player list is rebuilt only from the cached response; this block
			// never calls load_data.
			if(parseData.jsonTournamentPersonal != null)
			{
				load_TournamentPlayers();
			}

			global_Tab = 1;
			
			load_leaderboard = 0;
			personal_loaded =0;
			Platoon_loaded =0;
		}
		if(load_leaderboard == 3)
		{
			// Reload request 3 clears the tournament prize sets and the other lists, then rebuilds
			// tab 2 or fetches its response.
			if(uiScroll2 != null && uiScroll2.hidden == false){
				
				removeChild(imgdummy1);
			}
			
			if(uiScroll != null && uiScroll.hidden == false){
				
				removeChild(imgdummy);
			}
			if(tab2 != null)
			{
				removeChild(tab2);
			}
			
			removeChilds(uiScroll2);
			
			removeChilds(uiScroll);
			removeChilds(uiScroll4);
			if(parseData.jsonAllTimePlatoon != null)
			{
				load_AllTimeLegions();
			}else{				
				parseData.jsonAllTimePlatoon = null;
				parseData.load_detail_number = 2;
				parseData.load_data();
			}

			global_Tab = 2;
			
			
			load_leaderboard = 0;
			personal_loaded =0;
			Platoon_loaded =0;
		}
		// Reload request 4 does the same for tab 3; every request also resets the profile flags to
		// 0.
		if(load_leaderboard == 4)
		{
			if(uiScroll2 != null && uiScroll2.hidden == false){
				
				removeChild(imgdummy1);
			}
			
			if(uiScroll != null && uiScroll.hidden == false){
				
				removeChild(imgdummy);
			}
			if(tab2 != null)
			{
				removeChild(tab2);
			}
			
			removeChilds(uiScroll);
			removeChilds(uiScroll2);
			removeChilds(uiScroll3);
			if(parseData.jsonAllTimePersonal != null){
				load_AllTimePlayers();
			}else{				
				parseData.jsonAllTimePersonal = null;
				parseData.load_detail_number = 3;
				parseData.load_data();
			}

			global_Tab = 3;
			
			
			load_leaderboard = 0;
			personal_loaded =0;
			Platoon_loaded =0;
		}
	}
	
	/// <summary>
	/// Back button handler; only userData 0 does anything, and it runs backPressed.
	/// </summary>
	void backButtonPressed(UIButton sender){
		int userTypeChoice = (int)sender.userData;
		switch(userTypeChoice){
		case 0:
			backPressed();
			break;
		}
		
	}
	/// <summary>
	/// Has an empty body, so each SetBarSize call leaves the sprite unchanged.
	/// </summary>
	void SetBarSize(UISprite sp)
	{
	}
	
	/// <summary>
	/// Sets the outside-touch flag on all five toolkits; while Toolkit1's flag is set, OnGUI
	/// returns at once.
	/// </summary>
	public void disableToolkitTouches(){
		
		Toolkit1.useOutsideTouchControl = true;
		falgToolkit.useOutsideTouchControl = true;
		splashtoolkit.useOutsideTouchControl = true;
		textToolkit.useOutsideTouchControl = true;
		platoonSymbolkit.useOutsideTouchControl = true;
	}
	
	/// <summary>
	/// Clears the flag on all five toolkits; each load callback and backPressed call this.
	/// </summary>
	public void enableToolkitTouches(){
		
		Toolkit1.useOutsideTouchControl = false;
		falgToolkit.useOutsideTouchControl = false;
		splashtoolkit.useOutsideTouchControl = false;
		textToolkit.useOutsideTouchControl = false;
		platoonSymbolkit.useOutsideTouchControl = false;
	}
}
