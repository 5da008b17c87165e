/*
 * Builds and runs a legion profile screen from UIToolkit sprites plus OnGUI labels. The screen has
 * a header (legion symbol, medal total, member count, join type and, in own-legion mode, the
 * viewer's role) above a scrollable list of members. Data arrives through an attached
 * LeaderBoardParsing component, whose onDataLoaded5 callback runs Load_PlatoonMembers, or is
 * reused from LeaderBoardParsing's static storage tables when an earlier screen cached it.
 * Load_PlatoonMembers builds the first member row and calls Load_profile for the header; Update
 * then appends one more row every sixth frame through load_otherMemberdetails, and OnGUI draws
 * member names and invisible tap targets over those rows. In own-legion mode (show_options),
 * role-dependent option icons open small popups whose buttons go through buttonAction to
 * confirmation dialogs and then to the role-change and leave methods. Those methods post a chat
 * message, clear the caches and replace this object with a fresh instance.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
public class PlatoonProfile : MonoBehaviour {
	
	
	/// <summary>
	/// Toolkits assigned in the inspector: fonts come from textToolkit, the large legion emblem
	/// from platoonSymbollargekit, country flags from flagToolkit, popup and header buttons from
	/// buttonToolkit, and rows, bars and icons from commonToolkit.
	/// </summary>
	public UIToolkit textToolkit,platoonSymbollargekit,flagToolkit,buttonToolkit,commonToolkit;
	/// <summary>
	/// leaderBoardBackground is a transparent container that every other element is positioned
	/// against. img is the hidden header bar that parents header text and buttons and supplies
	/// OnGUI's label rectangles. tab2 serves only as a row-height reference when the scroll area is
	/// sized.
	/// </summary>
	UISprite leaderBoardBackground,tab2,img;
	/// <summary>
	/// Start assigns text2 the same UIText object as text1, so both names render with the Go_24
	/// font; text3 uses Go_32.
	/// </summary>
	UIText text1,text3,text2;
	public GUISkin mySkin;
	/// <summary>
	/// selected becomes 1 at the end of Load_profile and gates all of OnGUI's profile drawing;
	/// platoon_number is the index into jsonMembers["data"] chosen by Platoon_no.
	/// </summary>
	int selected,platoon_number;
	/// <summary>
	/// friendslist holds each member row's background sprite in build order, so friendslist[i]
	/// matches list1[i] and OnGUI can read a row's position by index.
	/// </summary>
	List<UISprite> friendslist;
	UIScrollableVerticalLayout uiScroll;
	LeaderBoardParsing parseData;
	/// <summary>
	/// jsonMembers is the legion list table supplied by Platoon_info; Platoon_no indexes its data
	/// array, so Platoon_info has to be called first.
	/// </summary>
	public Hashtable jsonMembers;
	/// <summary>
	/// depth copies the UI component's drawDepth so OnGUI draws at the matching layer order.
	/// </summary>
	int depth;
	/// <summary>
	/// dots1 to dots3 hold computed dot counts for header rows; dots_value is the string
	/// Dots_Creation builds from such a count, read by Load_profile right after each call.
	/// </summary>
	int dots,dots1,dots2,dots3;
	string dots_value=string.Empty;
	public AudioClip buttonSound;
	/// <summary>
	/// Header labels read by index in Load_profile: 0 medals, 1 members, 2 type, 3 role; the role
	/// row appears only in own-legion mode.
	/// </summary>
	string[] states2={"Total Medals","Legion Members","Type","Role"};
	/// <summary>
	/// list1 is the members array from jsonPlatoonMemebers["data"]; each entry is a Hashtable read
	/// for name, userId, rank, Country, medals and status_in_legion. hash1 is scratch for the
	/// member currently handled and hash2 for the viewer's own legion table.
	/// </summary>
	ArrayList list1;
	Hashtable hash1,hash2;
	/// <summary>
	/// screenFactor scales mouse thresholds to a 768-pixel-high reference.
	/// </summary>
	float screenFactor;
	/// <summary>
	/// Vertical screen positions of the last press and release, compared in OnGUI to tell a tap
	/// from a scroll or a popup-closing swipe.
	/// </summary>
	float touch_begin,touch_end;
	/// <summary>
	/// Number of member rows built so far; it is also the list index of the next row
	/// load_otherMemberdetails will append.
	/// </summary>
	int display_count;
	/// <summary>
	/// arrow is non-null exactly while an option popup is open; buttonAction will not open another
	/// popup until OnGUI's swipe handler destroys this one and resets arrow to null.
	/// </summary>
	UISprite arrow,buttonbg;
	UIButton yellowButton1,yellowButton2;
	UITextInstance upgrade,downgrade;
	/// <summary>
	/// Static member index forwarded as Load_personal_no when BACK returns to another player's
	/// personal profile.
	/// </summary>
	public static int personal_number;
	/// <summary>
	/// can_touch is set on each press and cleared once the press has moved 10 or more units
	/// vertically, so a drag over a row is not taken as a tap.
	/// </summary>
	bool can_touch;
	/// <summary>
	/// Ordered rank titles from GlobalScript; return_rank_no uses a title's position in this array
	/// as its numeric rank.
	/// </summary>
	string[] rankName = GlobalScript.rankNames;
	UISprite flagImage,rankImage,platoonSymbol,scoreImage;
	UIButton info_button;
	/// <summary>
	/// score_factor shrinks the header medal total on phone device factors. device_factor is 2 on
	/// IPAD3 and 1 elsewhere; it doubles the scroll layout spacing and the swipe distance that
	/// closes a popup.
	/// </summary>
	float score_factor=1f;
	int device_factor=1;
    /// <summary>
    /// Set when a member row opens a personal profile: always for foreign legions, and in
    /// own-legion mode only when personal_myInfo is false.
    /// </summary>
    public static bool any_platoon;
    /// <summary>
    /// Keeps the cached tables and the viewer's profile in Start, and stops any_platoon being set
    /// when an own-legion row is tapped.
    /// </summary>
    public static bool personal_myInfo;
	/// <summary>
	/// Selects own-legion mode: roles shown in rows, option icons, the role header row, EDIT and
	/// LEAVE instead of JOIN and BACK, and caching of loaded data in the static storage tables.
	/// </summary>
	public static bool show_options=true;
	/// <summary>
	/// OFT draws member names, the tag line and the legion name with OS fonts in OnGUI.
	/// </summary>
	OSFontToTexture OFT;
	/// <summary>
	/// Static flag polled in Update: any script that sets it true destroys the current instance on
	/// its next frame. Start resets it to false.
	/// </summary>
	public static bool destroy_me;
	bool canTouch;
	/// <summary>
	/// Frame counter used by Update to pace row creation; it resets only when a row is added.
	/// </summary>
	int counter;
	#region UnityMethods
	/// <summary>
	/// Drops references and empties the row lists when the object is destroyed; the UIToolkit
	/// sprites created here are not removed by this method.
	/// </summary>
	void OnDestroy(){
		mySkin = null;
		states2 = null;
		jsonMembers = null;
		uiScroll = null;
		text1 = null;
		text3 = null;
		text2 = null;
		if(friendslist!=null){friendslist.Clear();}
		if(list1!=null){list1.Clear();}
		buttonSound = null;
	}
	/// <summary>
	/// Sets up layout containers, skin and fonts. It then either waits for LeaderBoardParsing to
	/// call Load_PlatoonMembers, or builds the screen at once from data an earlier screen left in
	/// the static storage tables.
	/// </summary>
	void Start(){
		// Example: on a 1536-pixel-high screen screenFactor is 2, so a mouse tap tolerates 20
		// pixels of vertical movement.
		screenFactor = Screen.height/768f;
		// Added at runtime and used only through OFT in OnGUI.
		OFT = gameObject.AddComponent<OSFontToTexture>();
		depth = gameObject.GetComponent<UI>().drawDepth;
		// Moves the object 0.1 units along negative z.
		gameObject.transform.position -= Vector3.forward*0.1f;
		// parseData can already exist here, because Platoon_no, Platoon_members or myPlatoon may
		// run through SendMessage right after Instantiate, which happens before Start; the
		// callback wiring done there is then kept.
		if(parseData == null){
			parseData = gameObject.AddComponent<LeaderBoardParsing>();
			parseData.onDataLoaded5 = Load_PlatoonMembers;
		}
		// Picks a skin by device factor and screen width; on other devices the inspector-assigned
		// mySkin stays. OnGUI uses customStyles 3, 5, 6 and 7, so whichever skin is used must have
		// them.
		if(SceneLoader.skinDeviceFactor == "_ipad3"){
			if(Screen.width == 2560){mySkin = Resources.Load("NewGuiSkin_android big") as GUISkin;}
			else{mySkin = Resources.Load("NewGuiSkin_ipad3") as GUISkin;}
		}
		else if(Screen.width == 800){mySkin = Resources.Load("NewGuiSkin_android small") as GUISkin;}
		destroy_me = false;
		text1 = new UIText(textToolkit,"Go_24","Go_24.png");
		// text2 is the same object as text1, so a letter gap set on one applies to both.
		text2 = text1;
		text3 = new UIText(textToolkit,"Go_32","Go_32.png");
		
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6)
		{
			text3.letterGapControl = 1.07f;
			text1.letterGapControl = 1.07f;
			text2.letterGapControl = 1.07f;
		}
		
		
		// device_factor becomes 2 only on IPAD3. The phone factors set score_factor to 0.95, so on
		// those phones a header medal total is drawn at 1.05*0.95, about 1.0 scale.
		if(SceneLoader.DEVICEFACTOR == "_ipad2" || SceneLoader.DEVICEFACTOR == SceneLoader.IPAD3){
			if(SceneLoader.DEVICEFACTOR == SceneLoader.IPAD3){device_factor = 2;}
		}
		else if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5){
			score_factor = 0.95f;
		}
		else if(SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6){
			score_factor = 0.95f;
		}
		else if(SceneLoader.DEVICEFACTOR == "_iphone6p"){
			score_factor = 0.95f;
		}
		// Invisible container spanning the full width and the top 86.75% of the screen, e.g. about
		// 666 pixels high on a 768-pixel screen; most fractional positions below are relative to
		// it.
		leaderBoardBackground = commonToolkit.addSprite("Bar_BG.png",0,0);
		leaderBoardBackground.setSize(Screen.width,0.8675f*Screen.height);
		leaderBoardBackground.positionFromTopLeft(0,0);
		leaderBoardBackground.color = Color.clear;
		
		// Header bar, kept hidden: it only parents header elements and gives OnGUI the rectangle
		// for the tag line and legion name.
		img = commonToolkit.addSprite("Green bar 2.png",0,0);
		img.setSize(leaderBoardBackground.width-25,img.height*2.015f);
		img.parentUIObject = leaderBoardBackground;
		// The left offset centres the bar: with a 1024-wide background and a 999-wide bar it is
		// 25/2/1024, about 0.012.
		img.positionFromTopLeft(0.108f,(leaderBoardBackground.width-img.width)/2/leaderBoardBackground.width);
		img.hidden = true;
		// A second hidden bar, 98% of the width and 1.2 times the header bar's height, placed just
		// above the header bar.
		UISprite img1 = commonToolkit.addSprite("Green bar 2.png",0,0);
		img1.setSize(leaderBoardBackground.width*0.98f,img1.height*1.2f*2.015f);
		
		img1.parentUIObject = leaderBoardBackground;
		img1.positionFromTop(0.095f);
		img1.hidden = true;

	
		
	// Cached path: storageTable1 and storageTable2 hold the members and details tables from an
	// earlier load, so no request is made.
	if(LeaderBoardParsing.storageTable1 != null)
  {
			parseData.jsonPlatoonMemebers = LeaderBoardParsing.storageTable1;
			parseData.jsonPlatoondetails = LeaderBoardParsing.storageTable2;
			// When show_options, PersonelProfile.myplatoonInfo and personal_myInfo are all false
			// the cache is single-use and cleared here, so the next foreign legion opened loads
			// its own data.
			if(!show_options && !PersonelProfile.myplatoonInfo && !personal_myInfo){LeaderBoardParsing.storageTable1 = null;LeaderBoardParsing.storageTable2 = null;}
			// The viewer's profile (storageTabel3) drives role checks and the JOIN button, so it
			// is restored in exactly the cases where the cache is kept.
			if(PersonelProfile.myplatoonInfo || personal_myInfo || show_options){parseData.myPersonalProfile = LeaderBoardParsing.storageTabel3;}
			if(parseData.jsonPlatoonMemebers != null){
				Load_PlatoonMembers();
			}
		}
	}
	
	#endregion
		
	/// <summary>
	/// Runs once members, details and, when requested, the viewer's profile are in parseData. It
	/// uses leaderBoardBackground from Start, so it must not run before Start. It caches the data
	/// for own views, sends a viewer without a legion to the create screen, builds the first row
	/// and the header, and leaves the other rows to Update.
	/// </summary>
	public void Load_PlatoonMembers(){
		// Own-legion and my-legion views keep their data in the static tables, so a screen rebuilt
		// after navigation reuses it instead of reloading.
		if(show_options || PersonelProfile.myplatoonInfo){
			LeaderBoardParsing.storageTable1 = parseData.jsonPlatoonMemebers;
			LeaderBoardParsing.storageTable2 = parseData.jsonPlatoondetails;
			if(parseData.myPersonalProfile!=null){
				LeaderBoardParsing.storageTabel3 = parseData.myPersonalProfile;	
			}
		}
		// hash2 becomes the viewer's legion table. An id of "0" means the viewer belongs to no
		// legion; the JOIN logic uses the same test.
		if(parseData.myPersonalProfile!=null){
			Hashtable personalHash = (Hashtable)(parseData.myPersonalProfile["data"]);
			hash2 = (Hashtable)(personalHash["legion"]);
		}
		// Own-legion mode with no legion: this screen is replaced by the CreatePlatoon screen, and
		// all cached tables are cleared so nothing stale is reused.
		if(show_options && parseData.myPersonalProfile!=null && hash2["id"].ToString()=="0"){
			Destroy(gameObject);
			muNewProfile.createPlatoon = Instantiate(Resources.Load("CreatePlatoon")) as GameObject;
		LeaderBoardParsing.storageTable1 = null;
			LeaderBoardParsing.storageTable2 = null;
			if(parseData.myPersonalProfile!=null){
				LeaderBoardParsing.storageTabel3 = null;
			}
			return;
		}
		
		friendslist = new List<UISprite>();
	
		// Scroll layout with child spacing 3, or 6 on IPAD3.
		uiScroll = new UIScrollableVerticalLayout(commonToolkit,3*device_factor);
		uiScroll.setSize(leaderBoardBackground.width*1,leaderBoardBackground.height*0.82f);
		uiScroll.parentUIObject = leaderBoardBackground;
		uiScroll.allowTouchBeganWhenMovedOver = false;
		// Default position; the iPhone resolution types below all override it with the same
		// values.
		uiScroll.positionFromTopLeft(0.31f,0.0305f);
		uiScroll.onTransformChanged += scroll_moved;
		switch(SceneLoader.Device_Type){
		case DeviceResolutionType.Iphone:
			uiScroll.positionFromTopLeft(0.355f,0.015f);
			break;
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			uiScroll.positionFromTopLeft(0.355f,0.015f);
			break;
		}
		
		uiScroll.beginUpdates();
		if(parseData.jsonPlatoonMemebers!=null){
			tab2 = commonToolkit.addSprite("Green bar 2.png",0,0);
            		tab2.hidden = true;
		
			// The order of this array defines row numbers and every index later stored in
			// userData.
			list1 = (ArrayList)parseData.jsonPlatoonMemebers["data"];
			if(list1.Count>0){
				// The body runs for index 0 only. The first row is built here and display_count is
				// set to 1, so Update appends the rest, one row every six frames.
				for(int i=0;i<1;i++){
					UISprite bg = commonToolkit.addSprite("Green bar 2.png",0,0);
					if(SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p")bg.scale = new Vector3(1.15f,1,1);
					// The row number shown is index plus one, so the first row reads 1.
					UITextInstance pos = text1.addTextInstance(""+(i+1),0,0,1f,0);
					pos.parentUIObject = bg;
					pos.color = GlobalScript.creamColor;
					if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6)pos.scale = new Vector3(1.2f,1.2f,1.2f);
					pos.positionFromLeft(0.035f);
					hash1 = (Hashtable)list1[i];
					UITextInstance memberName;
					// Own-legion branch: the name slot shows the member's role, and option icons
					// depend on the viewer's own role.
					if(show_options && hash2!=null && hash2["id"].ToString()!="0"){
							Hashtable storageTable3 = (Hashtable)parseData.myPersonalProfile["data"];
							hash2 = (Hashtable)(storageTable3["legion"]);
						// A member entry without status_in_legion gets an empty role label instead
						// of a failed key lookup.
						if(hash1.ContainsKey("status_in_legion")){
							if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6)
								memberName = text1.addTextInstance(hash1["status_in_legion"].ToString(),0,0,1.1f,0);
							else
								memberName = text1.addTextInstance(hash1["status_in_legion"].ToString(),0,0,1f,0);
							memberName.color = GlobalScript.creamColor;
						}
						else{
							if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6)
								memberName = text1.addTextInstance(string.Empty,0,0,1.1f,0);
							else
								memberName = text1.addTextInstance(string.Empty,0,0,1f,0);
							memberName.color = GlobalScript.creamColor;
						}
						// Icon rules: a Commander gets an "option" icon on Buddy and Deputy rows,
						// a Deputy gets one only on Buddy rows. The icon's userData is the row
						// index buttonAction later uses to find the member in list1.
						if(storageTable3["status_in_legion"].ToString()=="Commander"){
							if(hash1["status_in_legion"].ToString()=="Buddy" || hash1["status_in_legion"].ToString()=="Deputy"){
								UIButton optionButton = UIButton.create(commonToolkit, "icon.png", "icon.png", 0, 0);
								optionButton.showScaleAnim = true;

								optionButton.parentUIObject = bg;
								if(SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6 || SceneLoader.DEVICEFACTOR == "_iphone6p")
									optionButton.positionFromLeft(.665f);
								else
									optionButton.positionFromLeft(.65f);
								
								optionButton.setName("option");
								// display_count is still 0 while the first row is built, so this
								// equals the row index i.
								optionButton.userData = display_count;
								optionButton.onTouchUp += buttonAction;
							}
						}
						else if(storageTable3["status_in_legion"].ToString()=="Deputy"){
							if(hash1["status_in_legion"].ToString()=="Buddy"){
								UIButton optionButton = UIButton.create(commonToolkit, "icon.png", "icon.png", 0, 0);
								optionButton.showScaleAnim = true;

								optionButton.parentUIObject = bg;
								if(SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6 || SceneLoader.DEVICEFACTOR == "_iphone6p")
									optionButton.positionFromLeft(.665f);
								else
									optionButton.positionFromLeft(.65f);
								
								optionButton.setName("option");
								optionButton.userData = i;
								optionButton.onTouchUp += buttonAction;
							}
						}
						Hashtable jsonTable2 = (Hashtable)(parseData.jsonPlatoondetails["data"]);
						// The viewer's own row gets a "myoption" icon, whose popup offers only
						// Leave.
						if(hash1["userId"].ToString()==storageTable3["userId"].ToString()){
							UIButton optionButton = UIButton.create(commonToolkit, "icon.png", "icon.png", 0, 0);
							optionButton.showScaleAnim = true;
							optionButton.parentUIObject = bg;
							if(SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6 || SceneLoader.DEVICEFACTOR == "_iphone6p")
								optionButton.positionFromLeft(.665f);
							else
								optionButton.positionFromLeft(.65f);
							
							optionButton.setName("myoption");
							optionButton.userData = i;
							optionButton.onTouchUp += buttonAction;
						}
					}
					else{
						// Foreign legion: the slot shows a fixed prompt. The member's name is
						// drawn separately by OnGUI, at a third of the row width.
						if(SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6 || SceneLoader.DEVICEFACTOR == "_iphone6p"){
							if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6)
								memberName = text1.addTextInstance("Tap to view details",0,0,1.1f,0);
							else
								memberName = text1.addTextInstance("Tap to view details",0,0,1f,0);
						}
						else{
							if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6)
								memberName = text1.addTextInstance("Tap to view details",0,0,1.1f,0);
							else
								memberName = text1.addTextInstance("Tap to view details",0,0,1f,0);
						}
						memberName.color = GlobalScript.creamColor;
					}
					// memberName is assigned on every branch above, as C# definite assignment
					// requires before this use.
					memberName.parentUIObject = bg;
					memberName.positionFromLeft(0.08f,0.52f);
					
					UISprite line = commonToolkit.addSprite("Vertical line for bar.png",0,0);
					line.parentUIObject = bg;
					line.positionFromLeft(0.09f);
					
					// The flag sprite name is the member's Country value plus ".png", so
					// flagToolkit's atlas must contain a sprite of that name.
					UISprite flag = flagToolkit.addSprite(hash1["Country"].ToString()+".png",0,0);
					flag.parentUIObject = bg;
					flag.positionFromTopLeft((bg.height-flag.height)/2/bg.height,0.12f);
					
					UISprite line1 = commonToolkit.addSprite("Vertical line for bar.png",0,0);
					line1.parentUIObject = bg;
					// Divider after the flag, at 0.15 of the row width plus the flag's width as a
					// fraction: a 30-wide flag on a 600-wide row puts it at 0.2.
					line1.positionFromLeft(0.15f+flag.width/bg.width);
					
					UISprite highlight = commonToolkit.addSprite("Brown bar.png",0,0);
					// Transparent, hidden frame 4% of the row width plus 1.2 flag widths wide. The
					// rank symbol is centred in it and then reparented to the row.
					highlight.setSize(0.04f*(bg.width)+((flag.width)*1.2f),bg.height);
					highlight.parentUIObject = bg ;
					highlight.positionFromLeft(0.15f+flag.width/bg.width);
					highlight.hidden = true;
					highlight.color = new Color(1,1,1,0);
					
					// Load_rank also sets hash1 to list1[i], so hash1 still refers to this member
					// afterwards.
					UISprite symbol_ = commonToolkit.addSprite(Load_rank(i),0,0);
					symbol_.parentUIObject = highlight;
					symbol_.positionCenter();
					symbol_.parentUIObject = bg;
					
					UISprite line2 = commonToolkit.addSprite("Vertical line for bar.png",0,0);
					line2.parentUIObject = bg;
					line2.positionFromLeft(0.19f+flag.width*2.2f/bg.width);
					
					UITextInstance Score;
					// The "{0:#,#}" format renders zero as an empty string, so a medal count of
					// "0" is written literally. Other values get group separators, e.g. 12345
					// becomes 12,345. int.Parse throws if medals is not an integer string.
					if(hash1["medals"].ToString()!="0"){
						if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6)
							Score = text2.addTextInstance(string.Format("{0:#,#}",int.Parse(hash1["medals"].ToString())),0,0,1.1f,0,GlobalScript.orangeNameColor);
						else
							Score = text2.addTextInstance(string.Format("{0:#,#}",int.Parse(hash1["medals"].ToString())),0,0,1f,0,GlobalScript.orangeNameColor);
					}else{
						if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6)
							Score = text2.addTextInstance("0",0,0,1.1f,0,GlobalScript.orangeNameColor);
						else
							Score = text2.addTextInstance("0",0,0,1f,0,GlobalScript.orangeNameColor);
					}
					Score.parentUIObject = bg;
					// The vertical fraction centres the text in the row: a 60-high row and 20-high
					// text give (60-20)/2/60, about 0.33.
					Score.positionFromTopRight((bg.height-Score.height)/2/bg.height,0.12f);
					
					UISprite score = commonToolkit.addSprite("Medal.png",0,0);
					score.parentUIObject = bg;
					score.positionFromTopRight((bg.height-score.height)/2/bg.height,0.065f);
					
					
					// Rows are appended in list order, so friendslist, the scroll children and
					// list1 share indices.
					bg.userData = i;
					friendslist.Add(bg);
					uiScroll.addChild(bg);
					display_count = 1;
				}
				
			
			
			}
		// Short lists shrink the scroll area to fit: 3 members with a 40-high reference bar give
		// 3*40*1.2 = 144. Five or more members use a fixed share of the background, smaller on
		// iPhone types.
		if(list1.Count<5){
			uiScroll.setSize(leaderBoardBackground.width,list1.Count*tab2.height*1.2f);
		}
		else
		{
			uiScroll.setSize(leaderBoardBackground.width*1,leaderBoardBackground.height*0.65f);
		 switch(SceneLoader.Device_Type){
		case DeviceResolutionType.Iphone:
			uiScroll.setSize(leaderBoardBackground.width*1,leaderBoardBackground.height*0.59f);
			uiScroll.positionFromTopLeft(0.355f,0.0305f);
			break;
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			uiScroll.setSize(leaderBoardBackground.width*1,leaderBoardBackground.height*0.59f);
			uiScroll.positionFromTopLeft(0.355f,0.015f);
			break;
		
		}
		
		}
		
		}
		uiScroll.endUpdates();
		// Load_profile builds the header and sets selected, after which OnGUI starts drawing.
		Load_profile(0);
	}
	
	/// <summary>
	/// Appends the member at index display_count as a new row, with the same layout as the first
	/// row in Load_PlatoonMembers, then increments display_count. Update calls it only while
	/// display_count is at least 1 and below the list length, which keeps list1[display_count] in
	/// range.
	/// </summary>
	void load_otherMemberdetails(){
			if(parseData.jsonPlatoonMemebers!=null){
				
			list1 = (ArrayList)parseData.jsonPlatoonMemebers["data"];
			UISprite bg = commonToolkit.addSprite("Green bar 2.png",0,0);
					if(SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p")bg.scale = new Vector3(1.15f,1,1);
					UITextInstance pos = text1.addTextInstance(""+(display_count+1),0,0,1f,0);
					pos.parentUIObject = bg;
					if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6)pos.scale = new Vector3(1.2f,1.2f,1.2f);
					pos.positionFromLeft(0.035f);
					pos.color = GlobalScript.creamColor;
					hash1 = (Hashtable)list1[display_count];
					UITextInstance memberName;
					
					// The own-legion test here is show_options alone, and myPersonalProfile is
					// read directly, so the viewer's profile must be loaded in this mode.
					if(show_options){
						Hashtable storageTable3 = (Hashtable)parseData.myPersonalProfile["data"];
							hash2 = (Hashtable)(storageTable3["legion"]);
						// Both branches build the role label; they differ only in the scale chosen
						// for each device factor.
						if(SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p"){
							if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6)
								memberName = text1.addTextInstance(hash1["status_in_legion"].ToString(),0,0,1.1f,0);
							else
								memberName = text1.addTextInstance(hash1["status_in_legion"].ToString(),0,0,1f,0);
							memberName.color = GlobalScript.creamColor;
						}
						else{
							if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6)
								memberName = text1.addTextInstance(hash1["status_in_legion"].ToString(),0,0,1.1f,0);
							else
								memberName = text1.addTextInstance(hash1["status_in_legion"].ToString(),0,0,1f,0);
							memberName.color = GlobalScript.creamColor;
						}
						// Same icon rules as for the first row: a Commander gets icons on Buddy
						// and Deputy rows, a Deputy on Buddy rows, and the viewer's own row gets
						// "myoption".
						if(storageTable3["status_in_legion"].ToString()=="Commander"){
							if(hash1["status_in_legion"].ToString()=="Buddy" || hash1["status_in_legion"].ToString()=="Deputy"){
								UIButton optionButton = UIButton.create(commonToolkit, "icon.png", "icon.png", 0, 0);
								optionButton.showScaleAnim = true;
								optionButton.color = GlobalScript.creamColor;
								optionButton.parentUIObject = bg;
								if(SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6 || SceneLoader.DEVICEFACTOR == "_iphone6p")
									optionButton.positionFromLeft(.665f);
								else
									optionButton.positionFromLeft(.65f);
								
								optionButton.setName("option");
								optionButton.userData = display_count;
								optionButton.onTouchUp += buttonAction;
							}
						}
						else if(storageTable3["status_in_legion"].ToString()=="Deputy" && hash1["status_in_legion"].ToString()=="Buddy"){
							
								UIButton optionButton = UIButton.create(commonToolkit, "icon.png", "icon.png", 0, 0);
								optionButton.showScaleAnim = true;
								optionButton.color = GlobalScript.creamColor;
								optionButton.parentUIObject = bg;
								if(SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6 || SceneLoader.DEVICEFACTOR == "_iphone6p")
									optionButton.positionFromLeft(.665f);
								else
									optionButton.positionFromLeft(.65f);
								
								optionButton.setName("option");
								optionButton.userData = display_count;
								optionButton.onTouchUp += buttonAction;
						}
						Hashtable jsonTable2 = (Hashtable)(parseData.jsonPlatoondetails["data"]);
						if(hash1["userId"].ToString()==storageTable3["userId"].ToString()){
							UIButton optionButton = UIButton.create(commonToolkit, "icon.png", "icon.png", 0, 0);
							optionButton.showScaleAnim = true;
							optionButton.parentUIObject = bg;
							if(SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6 || SceneLoader.DEVICEFACTOR == "_iphone6p")
								optionButton.positionFromLeft(.665f);
							else
								optionButton.positionFromLeft(.65f);
							
							optionButton.setName("myoption");
							optionButton.userData = display_count;
							optionButton.onTouchUp += buttonAction;
						}
					}
					else{
						if(SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6 || SceneLoader.DEVICEFACTOR == "_iphone6p"){
							if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6)
								memberName = text1.addTextInstance("Tap to view details",0,0,1.1f,0);
							else
								memberName = text1.addTextInstance("Tap to view details",0,0,1f,0);
						}
						else{
							if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6)
								memberName = text1.addTextInstance("Tap to view details",0,0,1.1f,0);
							else
								memberName = text1.addTextInstance("Tap to view details",0,0,1f,0);
						}
						memberName.color = GlobalScript.creamColor;
					}
					memberName.color = GlobalScript.creamColor;
					memberName.parentUIObject = bg;
					memberName.positionFromLeft(0.08f,0.52f);
					
					UISprite line = commonToolkit.addSprite("Vertical line for bar.png",0,0);
					line.parentUIObject = bg;
					line.positionFromLeft(0.09f);
					
					UISprite flag = flagToolkit.addSprite(hash1["Country"].ToString()+".png",0,0);
					
					flag.parentUIObject = bg;
					flag.positionFromTopLeft((bg.height-flag.height)/2/bg.height,0.12f);
					
					UISprite line1 = commonToolkit.addSprite("Vertical line for bar.png",0,0);
					line1.parentUIObject = bg;
					line1.positionFromLeft(0.15f+flag.width/bg.width);
					
					UISprite highlight = commonToolkit.addSprite("Brown bar.png",0,0);
					highlight.setSize(0.04f*(bg.width)+((flag.width)*1.2f),bg.height);
					highlight.parentUIObject = bg;
					highlight.positionFromLeft(0.15f+flag.width/bg.width);
					highlight.color = new Color(1,1,1,0);
					
					// Uses display_count as the list index, matching the entry read into hash1
					// above.
					UISprite symbol_ = commonToolkit.addSprite(Load_rank(display_count),0,0);
					symbol_.parentUIObject = highlight;
					symbol_.positionCenter();
					symbol_.parentUIObject = bg;
					
					UISprite line2 = commonToolkit.addSprite("Vertical line for bar.png",0,0);
					line2.parentUIObject = bg;
					line2.positionFromLeft(0.19f+flag.width*2.2f/bg.width);
					
					UITextInstance Score;
					if(hash1["medals"].ToString()!="0"){
						if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6)
							Score = text2.addTextInstance(string.Format("{0:#,#}",int.Parse(hash1["medals"].ToString())),0,0,1.1f,0,GlobalScript.orangeNameColor);
						else
							Score = text2.addTextInstance(string.Format("{0:#,#}",int.Parse(hash1["medals"].ToString())),0,0,1f,0,GlobalScript.orangeNameColor);
					}
					else{
						if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6)
							Score = text2.addTextInstance("0",0,0,1.1f,0,GlobalScript.orangeNameColor);
						else
							Score = text2.addTextInstance("0",0,0,1f,0,GlobalScript.orangeNameColor);
					}
					Score.parentUIObject = bg;
					Score.positionFromTopRight((bg.height-Score.height)/2/bg.height,0.12f);
					
					UISprite score = commonToolkit.addSprite("Medal.png",0,0);
					score.parentUIObject = bg;
					score.positionFromTopRight((bg.height-score.height)/2/bg.height,0.065f);
					
					bg.userData = display_count;
					friendslist.Add(bg);
					uiScroll.addChild(bg);
					// Incrementing display_count also extends the range OnGUI iterates, so the new
					// row gets its name label and tap target on the next GUI pass.
					display_count++;
			}	
	}
	
	/// <summary>
	/// Maps a rank title to its symbol sprite: "Warrior" gives "Rank symbol 1.png", up to "Emperor"
	/// with "Rank symbol 15.png". A title not listed is returned unchanged and used as the sprite
	/// name. Each replacement ends in ".png", so no later comparison matches it again. As a side
	/// effect hash1 is set to list1[a].
	/// </summary>
	public string Load_rank(int a){
		hash1 = (Hashtable)list1[a];
		string rank = hash1["rank"].ToString();
			if(rank == "Warrior")rank = "Rank symbol 1.png";
			if(rank == "El. Warrior")rank = "Rank symbol 2.png";
			if(rank == "Knight")rank = "Rank symbol 3.png";
			if(rank == "Baronet")rank = "Rank symbol 4.png";
			if(rank == "Baron")rank = "Rank symbol 5.png";
			if(rank == "Viscount")rank = "Rank symbol 6.png";
			if(rank == "Count")rank = "Rank symbol 7.png";
			if(rank == "Marquis")rank = "Rank symbol 8.png";
			if(rank == "Viceroy")rank = "Rank symbol 9.png";
			if(rank == "Prince")rank = "Rank symbol 10.png";
			if(rank == "Duke")rank = "Rank symbol 11.png";
			if(rank == "Arch Duke")rank = "Rank symbol 12.png";
			if(rank == "Grand Duke")rank = "Rank symbol 13.png";
			if(rank == "King")rank = "Rank symbol 14.png";
			if(rank == "Emperor")rank = "Rank symbol 15.png";
			return rank;
	}
	
	/// <summary>
	/// Stores the legion list table that Platoon_no indexes.
	/// </summary>
	public void Platoon_info(Hashtable hash){
		jsonMembers = hash;
	}
	/// <summary>
	/// Loads the members of the legion at index platoon_no of jsonMembers, plus the viewer's
	/// profile, unless cached members exist. Example: platoon_no 2 reads
	/// jsonMembers["data"][2]["id"] and requests that legion. jsonMembers must already be set and
	/// the index must be in range.
	/// </summary>
	public void Platoon_no(int platoon_no){
		platoon_number = platoon_no;
		if(parseData == null){
			parseData = gameObject.AddComponent<LeaderBoardParsing>();
			parseData.onDataLoaded5 = Load_PlatoonMembers;
			}
			if(LeaderBoardParsing.storageTable1 == null)
		{
			ArrayList jsonMembers_ = (ArrayList)jsonMembers["data"];
			Hashtable hashJson = (Hashtable)jsonMembers_[platoon_number];
			
			parseData.Load_MembersOfPlatoon(hashJson["id"].ToString());
			parseData.load_myData_personal();
		}
	}
	
	/// <summary>
	/// Like Platoon_no, but takes the legion id directly and does not request the viewer's profile.
	/// </summary>
	public void Platoon_members(string platoon_member_id){
		if(parseData == null){
			parseData = gameObject.AddComponent<LeaderBoardParsing>();
			parseData.onDataLoaded5 = Load_PlatoonMembers;
			}if(LeaderBoardParsing.storageTable1 == null){
				parseData.Load_MembersOfPlatoon(platoon_member_id);
			}
	}
	
	/// <summary>
	/// Opens the viewer's own legion. It records the current time in LeaderBoardParsing's delay
	/// fields and, when no members are cached, requests the viewer's profile and legion. The
	/// callback is wired only in that branch; with a cache present, Start builds the screen from
	/// it.
	/// </summary>
	public void myPlatoon(){
		if(parseData == null){
			parseData = gameObject.AddComponent<LeaderBoardParsing>();
		}
		// Millisecond and Second are components of the current time, 0 to 999 and 0 to 59, stored
		// in separate fields.
		LeaderBoardParsing.delay_time1 = DateTime.Now.Millisecond;
		LeaderBoardParsing.Secdelay_time1 = DateTime.Now.Second;
		LeaderBoardParsing.display_delay_time = true;
		if(LeaderBoardParsing.storageTable1 == null){
			parseData.onDataLoaded5 = Load_PlatoonMembers;
			parseData.load_myData_personal();
			parseData.load_myData_platoon();
		}
		
	}
	
	#region Utility
	
	/// <summary>
	/// Subscribed to the scroll layout's onTransformChanged; its body is empty, so scrolling
	/// triggers nothing here.
	/// </summary>
	public void scroll_moved(){
	}
	
	/// <summary>
	/// Runs after the viewer confirms Leave. It first clears all five cached tables so the next
	/// screen reloads. It then posts a client message to legion chat, sets the viewer's status to
	/// "leave", destroys this screen and the open chat window, and shows CreatePlatoon.
	/// </summary>
	void leave_(){
		LeaderBoardParsing.storageTable1 = null;
		LeaderBoardParsing.storageTable2 = null;
		LeaderBoardParsing.storageTabel3 = null;
		LeaderBoardParsing.storageTabel4 = null;
		LeaderBoardParsing.storageTabel5 = null;
		Hashtable hashMyData = (Hashtable)(parseData.myPersonalProfile["data"]);
		hash2 = (Hashtable)(hashMyData["legion"]);
		Dictionary<string,string> post_vars1 = new Dictionary<string,string>();
		post_vars1.Add("sender_user_id",hashMyData["userId"].ToString());
		var json_ = new Dictionary<string,string>();
		json_.Add("msg_id","4");
		// The message body is JSON-encoded on its own and then nested as a string inside the outer
		// JSON payload.
		string hash_string = MiniJSON.jsonEncode(json_);
		post_vars1.Add("message_body",hash_string);
		post_vars1.Add("message_type","client_msg");
		string post_string1 = MiniJSON.jsonEncode(post_vars1);

		parseData.setLegionChat(post_string1);
		parseData.statusChanged(hashMyData["userId"].ToString(),"leave");
		Destroy(gameObject);
		GameObject chatObject = GameObject.Find("ShowChat(Clone)");
		Destroy(chatObject);
		LeaderBoardParsing.show_loading_icon = true;
		muNewProfile.createPlatoon = Instantiate(Resources.Load("CreatePlatoon")) as GameObject;
	
	}
	/// <summary>
	/// Promotes the member at list index userData to Deputy. It clears the cached tables, sends the
	/// status change and posts a legion chat message tagged with the member's name. It then
	/// replaces this screen with a fresh PlatoonProfile that reloads through myPlatoon. userData is
	/// the row index carried from the icon through the popup button.
	/// </summary>
	void Upgradebuddy_(int userData){
	Hashtable hashMyData = (Hashtable)(parseData.myPersonalProfile["data"]);
		hash2 = (Hashtable)(hashMyData["legion"]);
		LeaderBoardParsing.storageTable1 = null;
		LeaderBoardParsing.storageTable2 = null;
		LeaderBoardParsing.storageTabel3 = null;
		hash1 = (Hashtable)list1[userData];
		// statusChanged takes the target member's userId and the new role string.
		parseData.statusChanged(hash1["userId"].ToString(),"Deputy");
						
						Dictionary<string,string> post_vars1 = new Dictionary<string,string>();
						post_vars1.Add("sender_user_id",hashMyData["userId"].ToString());
						var json_ = new Dictionary<string,string>();
						json_.Add("msg_id","12");
						json_.Add("tag", hash1["name"].ToString());
						string hash_string = MiniJSON.jsonEncode(json_);
						post_vars1.Add("message_body",hash_string);
						post_vars1.Add("message_type","client_msg");

						string post_string1 = MiniJSON.jsonEncode(post_vars1);
						parseData.setLegionChat(post_string1);
						
						Destroy(gameObject);
						LeaderBoardParsing.show_loading_icon = true;
						// Instantiate and SendMessage run synchronously, so the new instance's
						// myPlatoon runs before its Start; with the caches just cleared, myPlatoon
						// sends fresh requests.
						muNewProfile.platoon = Instantiate(Resources.Load("PlatoonProfile")) as GameObject;
						muNewProfile.platoon.SendMessage("myPlatoon",SendMessageOptions.DontRequireReceiver);
	
	}
	
	/// <summary>
	/// Same sequence as Upgradebuddy_, promoting a Deputy to Commander with its own message code.
	/// </summary>
	void UpgradeDeputy_(int userData){
	Hashtable hashMyData = (Hashtable)(parseData.myPersonalProfile["data"]);
		hash2 = (Hashtable)(hashMyData["legion"]);
		LeaderBoardParsing.storageTable1 = null;
		LeaderBoardParsing.storageTable2 = null;
		LeaderBoardParsing.storageTabel3 = null;
		hash1 = (Hashtable)list1[userData];
		parseData.statusChanged(hash1["userId"].ToString(),"Commander");
						
						Dictionary<string,string> post_vars1 = new Dictionary<string,string>();
						post_vars1.Add("sender_user_id",hashMyData["userId"].ToString());
						var json_ = new Dictionary<string,string>();
						json_.Add("msg_id","11");
						json_.Add("tag", hash1["name"].ToString());
						string hash_string = MiniJSON.jsonEncode(json_);
						post_vars1.Add("message_body",hash_string);
						post_vars1.Add("message_type","client_msg");

						string post_string1 = MiniJSON.jsonEncode(post_vars1);
						parseData.setLegionChat(post_string1);

						Destroy(gameObject);
						LeaderBoardParsing.show_loading_icon = true;
						muNewProfile.platoon = Instantiate(Resources.Load("PlatoonProfile")) as GameObject;
						muNewProfile.platoon.SendMessage("myPlatoon",SendMessageOptions.DontRequireReceiver);
	
	}
	
	/// <summary>
	/// Removes a Buddy by setting their status to "leave". Besides the legion chat message tagged
	/// with the member's name, it sends a second message, tagged with the viewer's own name, to the
	/// removed member's inbox through setInboxChat.
	/// </summary>
	void DowngradeBuddy_(int userData){
		Hashtable hashMyData = (Hashtable)(parseData.myPersonalProfile["data"]);
		hash2 = (Hashtable)(hashMyData["legion"]);
		LeaderBoardParsing.storageTable1 = null;
		LeaderBoardParsing.storageTable2 = null;
		LeaderBoardParsing.storageTabel3 = null;
		hash1 = (Hashtable)list1[userData];
		parseData.statusChanged(hash1["userId"].ToString(),"leave");
		
						Dictionary<string,string> post_vars1 = new Dictionary<string,string>();
						post_vars1.Add("sender_user_id",hashMyData["userId"].ToString());
						var json_ = new Dictionary<string,string>();
						json_.Add("msg_id","3");
						json_.Add("tag", hash1["name"].ToString());
						string hash_string = MiniJSON.jsonEncode(json_);
						post_vars1.Add("message_body",hash_string);
						post_vars1.Add("message_type","client_msg");

						string post_string1 = MiniJSON.jsonEncode(post_vars1);
						parseData.setLegionChat(post_string1);
						
						Dictionary<string,string> post_vars2 = new Dictionary<string,string>();
						post_vars2.Add("sender_user_id",hashMyData["userId"].ToString());
						var json__ = new Dictionary<string,string>();
						json__.Add("msg_id","3");
						json__.Add("tag", hashMyData["name"].ToString());
						string hash_string1 = MiniJSON.jsonEncode(json__);
						post_vars2.Add("message_body",hash_string1);
						post_vars2.Add("message_type","client_msg");
						string post_string2 = MiniJSON.jsonEncode(post_vars2);
						parseData.setInboxChat(post_string2,hash1["userId"].ToString());
						
	
						Destroy(gameObject);
						LeaderBoardParsing.show_loading_icon = true;
						
						muNewProfile.platoon = Instantiate(Resources.Load("PlatoonProfile")) as GameObject;
						muNewProfile.platoon.SendMessage("myPlatoon",SendMessageOptions.DontRequireReceiver);
	
	}
	#endregion
	/// <summary>
	/// Single handler for the UIToolkit buttons on this screen, dispatched on the name given with
	/// setName; option popup buttons carry the member's row index in userData.
	/// </summary>
	public void buttonAction(UIButton sender){
		// BACK checks static origin flags in a fixed order: chat, search, the viewer's own
		// personal profile, another player's personal profile, then the leaderboard. The first
		// match decides the destination and has its flag cleared.
		if(sender.Name == "back"){LeaderBoardParsing.show_loading_icon = true;
			Destroy(gameObject);

			// Opened from chat: nothing is instantiated; the chat button is shown again and the
			// loading icon turned off.
			if(Load_chat.platoonProfileByChat){
				LeaderBoardParsing.show_loading_icon = false;
				Load_chat.show_chatButton = true;
				Load_chat.platoonProfileByChat = false;
			}else if(SearchPlatoon.searchplatoon){
				muNewProfile.searchPlatoon = Instantiate(Resources.Load("SearchPlatoon")) as GameObject;
				SearchPlatoon.searchplatoon = false;
			}else if(PersonelProfile.myplatoonInfo){
				Debug.Log("PerPro from here_1");
				LeaderBoardParsing.storageTabel5 = null;
				muNewProfile.personal = Instantiate(Resources.Load("PersonalProfile")) as GameObject;
				muNewProfile.personal.SendMessage("load_Mypersonal_data",SendMessageOptions.DontRequireReceiver);
				PersonelProfile.myplatoonInfo = false;
			}
			else if(PersonelProfile.PlatoonInfo){
				LeaderBoardParsing.show_loading_icon = true;
				LeaderBoardParsing.storageTabel5 = null;
				Debug.Log("PerPro from here_2");
				GameObject per =  Instantiate(Resources.Load("PersonalProfile")) as GameObject;
				// The personal profile receives the members table, the stored index and the legion
				// details, in that order.
				per.SendMessage("Load_personal_data",parseData.jsonPlatoonMemebers,SendMessageOptions.DontRequireReceiver);
				per.SendMessage("Load_personal_no",personal_number,SendMessageOptions.DontRequireReceiver);
				per.SendMessage("Load_personal_Platoon",parseData.jsonPlatoondetails,SendMessageOptions.DontRequireReceiver );
				Hashtable hashLegion = (Hashtable)(parseData.jsonPlatoondetails["data"]);
				PersonelProfile.legion_symbol = hashLegion["symbol"].ToString();
				PersonelProfile.PlatoonInfo = false;
			}
			else{
				// Platoon_loaded 1 or 3 tells the leaderboard which list to reload; any other
				// value falls back to the viewer's personal profile.
				if(myNewLeaderBoard.Platoon_loaded == 1)
					myNewLeaderBoard.load_leaderboard = 1;
				else if(myNewLeaderBoard.Platoon_loaded == 3) {
					myNewLeaderBoard.load_leaderboard = 3;
				} else {

				Debug.Log("PerPro from here_3");
				muNewProfile.personal = Instantiate(Resources.Load("PersonalProfile")) as GameObject;
				muNewProfile.personal.SendMessage("load_Mypersonal_data",SendMessageOptions.DontRequireReceiver);
				PersonelProfile.myplatoonInfo = false;
				}
			}
		}
		else if(sender.Name == "myoption" && arrow==null){
			// Transparent sprite whose width and height only size the popup background.
			UISprite arrowButton = buttonToolkit.addSprite("Swap button.png",0,0);
			arrowButton.color = new Color(1,1,1,0);
			
			arrow = commonToolkit.addSprite("Arrow 2.png",0,0);
			// The arrow sits at the right edge of the tapped icon, and the background hangs off
			// the arrow at 1.1 of its width.
			arrow.position = new Vector3(sender.position.x+sender.width,sender.position.y,0);

			buttonbg = commonToolkit.addSprite("shop_icon_bg.jpg",0,0,-5);
			buttonbg.setSize(arrowButton.width*0.63f,arrowButton.height*0.63f);
			buttonbg.parentUIObject = arrow;
			buttonbg.positionFromTopLeft(0,1.1f);
			
			yellowButton1 = UIButton.create(buttonToolkit, "Swap button.png", "Swap button.png", 0, 0,-6);
			yellowButton1.showScaleAnim = true;
			yellowButton1.setSize(yellowButton1.width*0.6f,yellowButton1.height*0.6f);
			yellowButton1.parentUIObject = buttonbg;			
			yellowButton1.positionFromTopLeft(0.025f,0.023f);
			yellowButton1.setName("leave");
			// The row index travels from the icon to the popup button, then to the confirmation
			// handler.
			yellowButton1.userData = sender.userData;
			yellowButton1.touchDownSound = buttonSound;
			yellowButton1.onTouchUpInside += buttonAction;
			
			upgrade = text1.addTextInstance("Leave",0,0,1f,-7);
			upgrade.color = GlobalScript.creamColor;
			upgrade.parentUIObject = yellowButton1;
			upgrade.positionFromTop((yellowButton1.height - upgrade.height)/2/yellowButton1.height+0.1f);
		}
		else if(sender.Name == "option" && arrow == null){
			Hashtable hashMyData = (Hashtable)(parseData.myPersonalProfile["data"]);
			hash2 = (Hashtable)(hashMyData["legion"]);
			hash1 = (Hashtable)list1[(int)sender.userData];
			UISprite arrowButton = buttonToolkit.addSprite("Swap button.png",0,0);
			arrowButton.color = new Color(1,1,1,0);
			
			arrow = commonToolkit.addSprite("Arrow 2.png",0,0);
			arrow.position = new Vector3(sender.position.x+sender.width,sender.position.y,0);
			if(hashMyData["status_in_legion"].ToString()=="Commander"){
				
				if(hash1["status_in_legion"].ToString()=="Deputy"){
			
					buttonbg = commonToolkit.addSprite("shop_icon_bg.jpg",0,0,-5);
			// Background 1.26 times the reference height, room for two buttons stacked at 0.025
			// and 0.525 of its height.
			buttonbg.setSize(arrowButton.width*0.63f,arrowButton.height*1.26f);
			buttonbg.parentUIObject = arrow;
			buttonbg.positionFromTopLeft(0,1.1f);
			
			yellowButton1 = UIButton.create(buttonToolkit, "Swap button.png", "Swap button.png", 0, 0,-6);
			yellowButton1.setSize(yellowButton1.width*0.6f,yellowButton1.height*0.6f);
			yellowButton1.showScaleAnim = true;
					yellowButton1.parentUIObject = buttonbg;
					yellowButton1.positionFromTopLeft(0.025f,0.023f);
					
					upgrade = text1.addTextInstance("Promote",0,0,1f,-7);
				upgrade.color = GlobalScript.creamColor;	
				upgrade.parentUIObject = yellowButton1;
					upgrade.positionFromTop((yellowButton1.height - upgrade.height)/2/yellowButton1.height+0.1f);
					yellowButton1.setName("upgradeDeputy");
					yellowButton1.userData = sender.userData;
					yellowButton1.touchDownSound = buttonSound;
					yellowButton1.onTouchUpInside += buttonAction;
					
					yellowButton2 = UIButton.create(buttonToolkit, "Swap button.png", "Swap button.png", 0, 0,-6);
					yellowButton2.setSize(yellowButton2.width*0.6f,yellowButton2.height*0.6f);
					yellowButton2.showScaleAnim = true;
					yellowButton2.parentUIObject = buttonbg;
					yellowButton2.positionFromTopLeft(0.525f,0.023f);
					
					downgrade = text1.addTextInstance("Demote",0,0,1f,-7);
				downgrade.color = GlobalScript.creamColor;
					downgrade.parentUIObject = yellowButton2;
					downgrade.positionFromTop((yellowButton2.height - downgrade.height)/2/yellowButton2.height+0.1f);
					yellowButton2.setName("downgradeDC");
					yellowButton2.userData = sender.userData;
					yellowButton2.touchDownSound = buttonSound;
					yellowButton2.onTouchUpInside += buttonAction;
			}
			if(hash1["status_in_legion"].ToString()=="Buddy"){
			
					buttonbg = commonToolkit.addSprite("shop_icon_bg.jpg",0,0,-5);
			buttonbg.setSize(arrowButton.width*0.63f,arrowButton.height*1.26f);
			buttonbg.parentUIObject = arrow;
			buttonbg.positionFromTopLeft(0,1.1f);
			
			yellowButton1 = UIButton.create(buttonToolkit, "Swap button.png", "Swap button.png", 0, 0,-6);
			yellowButton1.setSize(yellowButton1.width*0.6f,yellowButton1.height*0.6f);
			yellowButton1.showScaleAnim = true;
					yellowButton1.parentUIObject = buttonbg;
					yellowButton1.positionFromTopLeft(0.025f,0.023f);
					
					upgrade = text1.addTextInstance("Promote",0,0,1f,-7);
				upgrade.color = GlobalScript.creamColor;	
				upgrade.parentUIObject = yellowButton1;
					upgrade.positionFromTop((yellowButton1.height - upgrade.height)/2/yellowButton1.height+0.1f);
					yellowButton1.setName("upgradeBuddy");
					yellowButton1.userData = sender.userData;
					yellowButton1.touchDownSound = buttonSound;
					yellowButton1.onTouchUpInside += buttonAction;
					
					yellowButton2 = UIButton.create(buttonToolkit, "Swap button.png", "Swap button.png", 0, 0,-8);
					yellowButton2.setSize(yellowButton2.width*0.6f,yellowButton2.height*0.6f);
					yellowButton2.showScaleAnim = true;
					yellowButton2.parentUIObject = buttonbg;
					yellowButton2.positionFromTopLeft(0.525f,0.023f);
					
					downgrade = text1.addTextInstance("Kick Off",0,0,1f,-7);
				downgrade.color = GlobalScript.creamColor;
					downgrade.parentUIObject = yellowButton2;
					downgrade.positionCenter();
					yellowButton2.setName("downgradeBuddy");
					yellowButton2.userData = sender.userData;
					yellowButton2.touchDownSound = buttonSound;
					yellowButton2.onTouchUpInside += buttonAction;
		}
	}
	else if(hashMyData["status_in_legion"].ToString()=="Deputy"){
				if(hash1["status_in_legion"].ToString()=="Buddy"){
					buttonbg = commonToolkit.addSprite("shop_icon_bg.jpg",0,0,-5);
			buttonbg.setSize(arrowButton.width*0.63f,arrowButton.height*0.63f);
			buttonbg.parentUIObject = arrow;
			buttonbg.positionFromTopLeft(0,1.1f);
			
			yellowButton1 = UIButton.create(buttonToolkit, "Swap button.png", "Swap button.png", 0, 0,-6);
			yellowButton1.setSize(yellowButton1.width*0.6f,yellowButton1.height*0.6f);
			yellowButton1.showScaleAnim = true;
					yellowButton1.parentUIObject = buttonbg;
					yellowButton1.positionFromTopLeft(0.025f,0.023f);
					
					upgrade = text1.addTextInstance("Promote",0,0,1f,-7);
				upgrade.color = GlobalScript.creamColor;
				upgrade.parentUIObject = yellowButton1;
					upgrade.positionFromTop((yellowButton1.height - upgrade.height)/2/yellowButton1.height+0.1f);
					yellowButton1.setName("upgradeBuddy");
					yellowButton1.userData = sender.userData;
					yellowButton1.touchDownSound = buttonSound;
					yellowButton1.onTouchUpInside += buttonAction;
					
					yellowButton2 = UIButton.create(buttonToolkit, "Swap button.png", "Swap button.png", 0, 0,-6);
					yellowButton2.setSize(yellowButton2.width*0.6f,yellowButton2.height*0.6f);
					yellowButton2.showScaleAnim = true;
					yellowButton2.parentUIObject = buttonbg;
					yellowButton2.positionFromTopLeft(0.525f,0.023f);
					
					downgrade = text1.addTextInstance("Kick Off",0,0,1f,-7);
				downgrade.color = GlobalScript.creamColor;
				downgrade.parentUIObject = yellowButton2;
					downgrade.positionCenter();
					yellowButton2.setName("downgradeBuddy");
					yellowButton2.userData = sender.userData;
					yellowButton2.touchDownSound = buttonSound;
					yellowButton2.onTouchUpInside += buttonAction;
			
			}
			}
			
		}	
		else if(sender.Name == "edit"){
			Destroy(gameObject);
			LeaderBoardParsing.show_loading_icon = true;
			muNewProfile.createPlatoon = Instantiate(Resources.Load("CreatePlatoon")) as GameObject;
			muNewProfile.createPlatoon.SendMessage("Edit_Platoon",parseData.jsonPlatoondetails,SendMessageOptions.DontRequireReceiver);
		}
		else if(sender.Name == "join"){
			Hashtable hashOtherLegion = (Hashtable)(parseData.jsonPlatoondetails["data"]);
			Hashtable hashMyData = (Hashtable)(parseData.myPersonalProfile["data"]);
				hash2 = (Hashtable)(hashMyData["legion"]);
			// Example: a minimum rank at rankName index 3 and a viewer at index 5 pass the rank
			// test; a members value of "50" fails the capacity test.
			if(return_rank_no(hashOtherLegion["min_rank_required"].ToString())<=return_rank_no(hashMyData["rank"].ToString()) && int.Parse(hashOtherLegion["members"].ToString())<50){
				if(parseData.myPersonalProfile!=null && hash2["id"].ToString()=="0"){
					LeaderBoardParsing.storageTable1 = null;
					LeaderBoardParsing.storageTable2 = null;
					LeaderBoardParsing.storageTabel3 = null;
					LeaderBoardParsing.storageTabel4 = null;
					LeaderBoardParsing.storageTabel5 = null;
					GameObject chatObject = GameObject.Find("ShowChat(Clone)");
				Destroy(chatObject);
					parseData.giveResponseToLegionJoinReq("no",((Hashtable)(parseData.jsonPlatoondetails["data"]))["id"].ToString(),"0");
					GameObject notification2 = Instantiate(Resources.Load("Notification")) as GameObject;
					
					if(hashOtherLegion["type"].ToString()=="Anyone Can Join"){
						// Each result popup's callback is return_, so closing it runs the same
						// navigation as BACK.
						notification2.GetComponent<NotificationScreenScript>().infoPopup("Success","Legion Joined Successfully!",delegate{return_();});
					}
					else if(hashOtherLegion["type"].ToString()=="Closed"){
						notification2.GetComponent<NotificationScreenScript>().infoPopup("Sorry","This Legion is Closed. Please join another Legion.",delegate{return_();});
					}
					else{
						notification2.GetComponent<NotificationScreenScript>().infoPopup("Success","Request Sent Successfully!",delegate{return_();});
					}
				}
			}
			else if( int.Parse(hashOtherLegion["members"].ToString())>=50){
				GameObject notification = Instantiate(Resources.Load("Notification")) as GameObject;
				notification.GetComponent<NotificationScreenScript>().infoPopup("Sorry","Legion has no space.",delegate{return_();});	
			}
			else if(return_rank_no(hashOtherLegion["min_rank_required"].ToString())>return_rank_no(hashMyData["rank"].ToString())){
				
				GameObject notification = Instantiate(Resources.Load("Notification")) as GameObject;
				notification.GetComponent<NotificationScreenScript>().infoPopup("Sorry","Your rank is less than the minimum rank required for the Legion.",delegate{return_();});
			}
			// This check stands apart from the chain above, so a viewer already in a legion sees
			// this message as well as any capacity or rank message.
			if(parseData.myPersonalProfile!=null && hash2["id"].ToString()!="0"){
				GameObject notification = Instantiate(Resources.Load("Notification")) as GameObject;
				notification.GetComponent<NotificationScreenScript>().infoPopup("Sorry","Already in a Legion",delegate{return_();});
			}
		}
		else if(sender.Name == "leave"){
					
				GameObject notification = Instantiate(Resources.Load("Notification")) as GameObject;
				// leave_ is passed as the confirm callback, so nothing changes until the dialog is
				// confirmed.
				notification.GetComponent<NotificationScreenScript>().confirmPopup("Confirm","Are you sure you want to leave?",delegate(){leave_();});
								
		}
		else if(sender.Name == "upgradeDeputy"){
					// Each role-change button re-reads the member from list1 for the dialog text
					// and passes the same index to the action method.
					hash1 = (Hashtable)list1[(int)sender.userData];
				GameObject notification = Instantiate(Resources.Load("Notification")) as GameObject;
					notification.GetComponent<NotificationScreenScript>().confirmPopup("Confirm","Are you sure you want to promote "+hash1["name"].ToString()+" to Commander?",delegate(){UpgradeDeputy_((int)sender.userData);});
					}
		else if(sender.Name == "upgradeBuddy"){
			hash1 = (Hashtable)list1[(int)sender.userData];
				GameObject notification = Instantiate(Resources.Load("Notification")) as GameObject;						notification.GetComponent<NotificationScreenScript>().confirmPopup("Confirm","Are you sure you want to\npromote "+hash1["name"].ToString()+" to Deputy?",delegate(){Upgradebuddy_((int)sender.userData);});
					}
		else if(sender.Name == "downgradeBuddy"){
					hash1 = (Hashtable)list1[(int)sender.userData];
				GameObject notification = Instantiate(Resources.Load("Notification")) as GameObject;
					notification.GetComponent<NotificationScreenScript>().confirmPopup("Confirm","Are you sure you want to Kick out "+hash1["name"].ToString()+"?",delegate(){DowngradeBuddy_((int)sender.userData);});
		}
		else if(sender.Name == "downgradeDC"){
					hash1 = (Hashtable)list1[(int)sender.userData];
				GameObject notification = Instantiate(Resources.Load("Notification")) as GameObject;
					notification.GetComponent<NotificationScreenScript>().confirmPopup("Confirm","Are you sure you want to demote "+hash1["name"].ToString()+" to Buddy?",delegate(){downgradeDC_((int)sender.userData);});
		}
	}
	
	
	
	/// <summary>
	/// Demotes a Deputy to Buddy with the same clear, status change, chat message and reload
	/// sequence as the promote methods.
	/// </summary>
	void downgradeDC_(int userData){
		     Hashtable hashMyData = (Hashtable)(parseData.myPersonalProfile["data"]);
		hash2 = (Hashtable)(hashMyData["legion"]);
		LeaderBoardParsing.storageTable1 = null;
		LeaderBoardParsing.storageTable2 = null;
		LeaderBoardParsing.storageTabel3 = null;
		hash1 = (Hashtable)list1[userData];
		parseData.statusChanged(hash1["userId"].ToString(),"Buddy");
						
						Dictionary<string,string> post_vars1 = new Dictionary<string,string>();
						post_vars1.Add("sender_user_id",hashMyData["userId"].ToString());
						var json_ = new Dictionary<string,string>();
						json_.Add("msg_id","13");
						json_.Add("tag", hash1["name"].ToString());
						string hash_string = MiniJSON.jsonEncode(json_);
						post_vars1.Add("message_body",hash_string);
						post_vars1.Add("message_type","client_msg");

						string post_string1 = MiniJSON.jsonEncode(post_vars1);
						parseData.setLegionChat(post_string1);
						Destroy(gameObject);
						LeaderBoardParsing.show_loading_icon = true;
						muNewProfile.platoon = Instantiate(Resources.Load("PlatoonProfile")) as GameObject;
						muNewProfile.platoon.SendMessage("myPlatoon",SendMessageOptions.DontRequireReceiver);
	
	}
	
	/// <summary>
	/// Returns the position of rank in rankName, used to compare ranks by order. A title not found
	/// yields 0, the same as the first entry, so an unknown title ranks lowest. Example: a title
	/// matching the element at index 4 returns 4.
	/// </summary>
	public int return_rank_no(string rank){
		int rank_number = 0;
		for(int i=0;i<rankName.Length;i++){
			if(rank == rankName[i]){
				rank_number = i;
				break;
			}
		}
		return rank_number;
	}

	/// <summary>
	/// Creates a BACK button on the header only to hand it to buttonAction, which reads its name
	/// and runs the back navigation; it is the callback behind the join result popups.
	/// </summary>
	void return_(){
		UIButton backButton = UIButton.create(buttonToolkit, "Speed up button.png", "Speed up button.png", 0, 0);
					backButton.showScaleAnim = true;
					backButton.setSize(backButton.width*0.7f,backButton.height*0.65f);
					backButton.parentUIObject = img;
					backButton.positionFromTopRight(0.1f,0.01f);
					backButton.setName("back");
					backButton.onTouchUpInside += buttonAction;
		buttonAction(backButton);
	}
	/// <summary>
	/// Builds the header from jsonPlatoondetails: legion symbol, dotted rows for medals, members,
	/// type and (own-legion only) role, the tag line label, and the EDIT/LEAVE, JOIN or BACK
	/// buttons. It sets selected to 1 and hides the loading icon; without details only the icon is
	/// hidden.
	/// </summary>
	public void Load_profile(int userdatas)
	{
		Debug.Log("~~> parsed data is "+parseData.jsonPlatoondetails);
		if(parseData.jsonPlatoondetails!=null){
			
			Hashtable hashLegion = (Hashtable)(parseData.jsonPlatoondetails["data"]);
			Debug.Log("parse data is "+parseData.jsonPlatoondetails["data"]);
				
			// The legion's symbol value is used directly as the sprite name in the large symbol
			// atlas.
			UISprite platoonSymbollarge = platoonSymbollargekit.addSprite(hashLegion["symbol"].ToString(),0,0,0);
			platoonSymbollarge.setSize(platoonSymbollarge.width*0.8f,platoonSymbollarge.height*0.8f);
			platoonSymbollarge.parentUIObject = leaderBoardBackground;
			if(SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6){
				platoonSymbollarge.positionFromTopLeft(0.165f,0.013f);
			}
			else{
				platoonSymbollarge.positionFromTopLeft(0.14f,0.025f);
			}
			
			// Each header row is a label on the left, a value placed from the right, and a run of
			// dots filling the gap between them.
			UITextInstance totalMedal = text1.addTextInstance(states2[0],0,0,0.8f,0);
			totalMedal.parentUIObject = img;
			if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6){
				totalMedal.scale = new Vector3(1.2f,1.2f,1.2f);
				totalMedal.positionFromTopLeft(0.3f,0.09f);
			}
			else{
				totalMedal.positionFromTopLeft(0.3f,0.15f);
			}
			totalMedal.color = GlobalScript.creamColor;
			
			UISprite score = commonToolkit.addSprite("Medal.png",0,0);
			score.setSize(score.width*0.7f,score.height*0.7f);
			score.parentUIObject = img;
			if(SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6){
				score.positionFromTopLeft(0.26f,0.115f+(totalMedal.width/img.width));
			}
			else{
				score.positionFromTopLeft(0.26f,0.166f+(totalMedal.width/img.width));
			}
			
			UITextInstance text_03;
			// Zero is written literally because "{0:#,#}" would render it empty.
			if(hashLegion["score"].ToString()!="0"){
				if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6)
					text_03 = text2.addTextInstance(string.Format("{0:#,#}",int.Parse(hashLegion["score"].ToString())),0,0,1.05f*score_factor,0,GlobalScript.orangeNameColor);
				else
					text_03 = text2.addTextInstance(string.Format("{0:#,#}",int.Parse(hashLegion["score"].ToString())),0,0,0.85f*score_factor,0,GlobalScript.orangeNameColor);
			}else{
				if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6)
					text_03 = text2.addTextInstance("0",0,0,1.05f*score_factor,0,GlobalScript.orangeNameColor);
				else
					text_03 = text2.addTextInstance("0",0,0,0.85f*score_factor,0,GlobalScript.orangeNameColor);
			}
				text_03.parentUIObject = img;
			
			if(SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6){
				text_03.positionFromTopRight(0.3f,0.51f);
			}
			else{
				text_03.positionFromTopRight(0.3f,0.53f);
			}
			
			UITextInstance dots = text1.addTextInstance(".",0,0,0.8f,0);
			dots.parentUIObject = img;
			if(SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6){
				dots.positionFromTopLeft(0.3f,0.12f+(totalMedal.width/img.width)+(score.width/img.width));
			}
			else{
				dots.positionFromTopLeft(0.3f,0.166f+(totalMedal.width/img.width)+(score.width/img.width));
			}
			if(SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6){
				// The dot count fills the gap between the medal icon and the total. Example: total
				// at x 400, icon at x 200 and 30 wide, margin 20 and dot width 5 give
				// (400-200-30-20)/5 = 30 dots. A negative gap gives no dots.
				dots1 = (int)(((text_03.localPosition.x - score.localPosition.x -score.width-20 )/ dots.width));
			}else{
				dots1 = (int)(((text_03.localPosition.x - score.localPosition.x -score.width-10 )/ dots.width));
			}
			// Dots_Creation writes dots_value, which is read before the next call overwrites it.
			Dots_Creation(dots1);
			UITextInstance dots_ = text1.addTextInstance(""+dots_value,0,0,0.8f,0);
			dots_.parentUIObject = img;
			dots_.color = GlobalScript.creamColor;
			if(SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6){
				dots_.positionFromTopLeft(0.3f,0.122f+(totalMedal.width/img.width)+(score.width/img.width));
			}
			else{
				dots_.positionFromTopLeft(0.3f,0.166f+(totalMedal.width/img.width)+(score.width/img.width));
			}
			
			UITextInstance member = text1.addTextInstance(states2[1],0,0,0.8f,0);
				member.color = GlobalScript.creamColor;
			member.parentUIObject = img;
			if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6){
				member.scale = new Vector3(1.2f,1.2f,1.2f);
				member.positionFromTopLeft(0.5f,0.09f);
			}
			else{
				member.positionFromTopLeft(0.5f,0.15f);
			}
			
			// Shown against a cap of 50, the same limit the JOIN check uses.
			UITextInstance memberCount = text1.addTextInstance(hashLegion["members"].ToString()+"/50",0,0,0.85f,0);
			memberCount.parentUIObject = img;
			memberCount.color = GlobalScript.creamColor;
			if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6){
				memberCount.scale = new Vector3(1.2f,1.2f,1.2f);
				memberCount.positionFromTopRight(0.5f,0.52f);
			}
			else{
				memberCount.positionFromTopRight(0.5f,0.53f);
			}
			if(SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6){
				dots1 = (int)(((memberCount.localPosition.x - member.localPosition.x - member.width-25 )/ dots.width));
			}
			else{
				dots1 = (int)(((memberCount.localPosition.x - member.localPosition.x - member.width-10 )/ dots.width));
			}
			Dots_Creation(dots1);
			UITextInstance dots1_ = text1.addTextInstance(""+dots_value,0,0,0.8f,0);
			dots1_.parentUIObject = img;
			dots1_.color = GlobalScript.creamColor;
			if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6){
				dots1_.positionFromTopLeft(0.5f,0.115f+(member.width/img.width));
			}
			else{
				dots1_.positionFromTopLeft(0.5f,0.151f+(member.width/img.width));
			}
			
			UITextInstance type = text1.addTextInstance(states2[2],0,0,0.8f,0);
				type.color = GlobalScript.creamColor;
			type.parentUIObject = img;
			if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6){
				type.scale = new Vector3(1.2f,1.2f,1.2f);
				type.positionFromTopLeft(0.7f,0.09f);
			}
			else{
				type.positionFromTopLeft(0.7f,0.15f);
			}
			
			UITextInstance type_ = text1.addTextInstance(hashLegion["type"].ToString(),0,0,0.85f,0);
			type_.parentUIObject = img;
				type_.color = GlobalScript.creamColor;
			if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6){
				type_.scale = new Vector3(1.2f,1.2f,1.2f);
				type_.positionFromTopRight(0.7f,0.54f);
			}
			else{
				type_.positionFromTopRight(0.7f,0.53f);
			}
			
			if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6){
				dots2 = (int)(((type_.localPosition.x - type.localPosition.x -type.width-20 )/ dots.width));
			}
			else{
				dots2 = (int)(((type_.localPosition.x - type.localPosition.x -type.width-10 )/ dots.width));
			}
			Dots_Creation(dots2);
			UITextInstance dots2_ = text1.addTextInstance(""+dots_value,0,0,0.8f,0);
			dots2_.parentUIObject = img;
			dots2_.color = GlobalScript.creamColor;
			if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6){
				dots2_.positionFromTopLeft(0.7f,0.105f+(type.width/img.width));
			}
			else{
				dots2_.positionFromTopLeft(0.7f,0.151f+(type.width/img.width));
			}
			// The role row shows the viewer's own status_in_legion and exists only in own-legion
			// mode.
			if(show_options){
				Hashtable storageTable3 = (Hashtable)parseData.myPersonalProfile["data"];
							hash2 = (Hashtable)(storageTable3["legion"]);
				UITextInstance role = text1.addTextInstance(states2[3],0,0,0.8f,0);
					role.color = GlobalScript.creamColor;
				role.parentUIObject = img;
				if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6){
					role.scale = new Vector3(1.2f,1.2f,1.2f);
					role.positionFromTopLeft(0.9f,0.09f);
				}
				else{
					role.positionFromTopLeft(0.9f,0.15f);
				}
				
				UITextInstance memberType;
				memberType = text1.addTextInstance(storageTable3["status_in_legion"].ToString(),0,0,0.85f,0);
				memberType.parentUIObject = img;
					memberType.color = GlobalScript.creamColor;
				if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6){memberType.scale = new Vector3(1.2f,1.2f,1.2f);}
				memberType.positionFromTopRight(0.9f,0.53f);
				if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6){
					dots3 = (int)(((memberType.localPosition.x - role.localPosition.x - role.width-20 )/ dots.width));
				}else{
					dots3 = (int)(((memberType.localPosition.x - role.localPosition.x - role.width-10 )/ dots.width));
				}
				Dots_Creation(dots3);
				UITextInstance dots3_ = text1.addTextInstance(""+dots_value,0,0,0.8f,0);
					dots3_.color = GlobalScript.creamColor;
				dots3_.parentUIObject = img;
				if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6){
					dots3_.positionFromTopLeft(0.9f,0.105f+(role.width/img.width));
				}
				else{
					dots3_.positionFromTopLeft(0.9f,0.151f+(role.width/img.width));
				}
				
			}
			UITextInstance tagLine = text1.addTextInstance("TAG LINE:",0,0,0.85f,0);
			tagLine.parentUIObject = img;
			tagLine.color = GlobalScript.creamColor;
			if(SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6 || SceneLoader.DEVICEFACTOR == "_iphone4")tagLine.scale = new Vector3(1.2f,1.2f,1.2f);
			tagLine.positionFromTopLeft(0.12f,0.52f);
				// Own legion: EDIT and LEAVE buttons instead of JOIN and BACK.
				if(show_options){
		
				Hashtable storageTable3 = (Hashtable)parseData.myPersonalProfile["data"];
					
					
				UIButton joinButton = UIButton.create(buttonToolkit, "Speed up button.png", "Speed up button.png", 0, 0);
					joinButton.showScaleAnim = true;
					joinButton.setSize(joinButton.width*0.7f,joinButton.height*0.65f);
					joinButton.parentUIObject = img;
					joinButton.positionFromTopRight(0.175f,0.01f);
					joinButton.setName("edit");
					joinButton.touchDownSound = buttonSound;
					joinButton.onTouchUpInside += buttonAction;
					// EDIT is always created in this mode but stays hidden unless the viewer is
					// Commander; LEAVE is placed below it using its height either way.
					joinButton.hidden = true;
					if(storageTable3["status_in_legion"].ToString()=="Commander"){
						joinButton.hidden = false;
					UITextInstance joinLabel = text1.addTextInstance("EDIT",0,0,1f,0);
						joinLabel.color = GlobalScript.creamColor;
					joinLabel.parentUIObject = joinButton;
					if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6){joinLabel.scale = new Vector3(1.1f,1.1f,1.1f);}
					joinLabel.positionCenter();
					}
					UIButton joinButton2 = UIButton.create(buttonToolkit, "Swap button.png", "Swap button.png", 0, 0);
					joinButton2.showScaleAnim = true;
					joinButton2.setSize(joinButton2.width*0.7f,joinButton2.height*0.65f);
					joinButton2.parentUIObject = img;
					joinButton2.positionFromTopRight(0.235f+joinButton.height/img.height,0.01f);
					joinButton2.setName("leave");
					joinButton2.touchDownSound = buttonSound;
					joinButton2.onTouchUpInside += buttonAction;
					
					UITextInstance joinLabel2 = text1.addTextInstance("LEAVE",0,0,1f,0);
						joinLabel2.parentUIObject = joinButton2;
						joinLabel2.color = GlobalScript.creamColor;
					if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6){joinLabel2.scale = new Vector3(1.1f,1.1f,1.1f);}
					joinLabel2.positionCenter();
			}
			else if(hashLegion["type"].ToString()!="closed" && parseData.myPersonalProfile!=null){
				Hashtable hashMyData = (Hashtable)(parseData.myPersonalProfile["data"]);
				hash2 = (Hashtable)(hashMyData["legion"]);
				if(hash2["id"].ToString()=="0"){
					UIButton joinButton = UIButton.create(buttonToolkit, "Speed up button.png", "Speed up button.png", 0, 0);
					joinButton.showScaleAnim = true;
					joinButton.setSize(joinButton.width*0.7f,joinButton.height*0.65f);
					joinButton.parentUIObject = img;
					joinButton.positionFromTopRight(0.175f+joinButton.height/img.height,0.01f);
					joinButton.setName("join");
					joinButton.touchDownSound = buttonSound;
					joinButton.onTouchUpInside += buttonAction;
					
					UITextInstance joinLabel = text1.addTextInstance("JOIN",0,0,1f,0);
					joinLabel.color = GlobalScript.creamColor;
					joinLabel.parentUIObject = joinButton;
					if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6){joinLabel.scale = new Vector3(1.1f,1.1f,1.1f);}
					joinLabel.positionCenter();
				}
			}
			
			// Foreign legions get a BACK button at the top right of the header.
			if(!show_options){
			UIButton backButton = UIButton.create(buttonToolkit, "Swap button.png", "Swap button.png", 0, 0);
			backButton.showScaleAnim = true;
			backButton.setSize(backButton.width*0.7f,backButton.height*0.65f);
					backButton.parentUIObject = img;
					backButton.positionFromTopRight(0.1f,0.01f);
					backButton.setName("back");
					backButton.onTouchUpInside += buttonAction;
					backButton.touchDownSound = buttonSound;
					UITextInstance backLabel = text1.addTextInstance("BACK",0,0,1f,0);
						backLabel.color = GlobalScript.creamColor;
					backLabel.parentUIObject = backButton;
					if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6){backLabel.scale = new Vector3(1.1f,1.1f,1.1f);}
					backLabel.positionCenter();
			}
			// Enables OnGUI's drawing of rows and header labels.
			selected = 1;	
		}
		LeaderBoardParsing.show_loading_icon = false;
	}
	
	/// <summary>
	/// Sets dots_value to the given number of periods; zero or a negative count gives an empty
	/// string. Example: 4 gives "....".
	/// </summary>
	void Dots_Creation(int dots){
		dots_value = string.Empty;
		for(int i=0;i<dots;i++){
			dots_value = dots_value+".";
		}
	}
	#region GUI ETC
	/// <summary>
	/// Runs for every GUI event. It tracks mouse and touch presses to tell taps from drags and
	/// closes an open popup after a long vertical swipe. It draws the title and, once the header
	/// exists, member names, tap targets and header labels.
	/// </summary>
	void OnGUI(){
		// hideloader mirrors buttonToolkit.useOutsideTouchControl; while that flag is set, all
		// input handling and drawing below is skipped.
		if(parseData!=null)parseData.hideloader = buttonToolkit.useOutsideTouchControl;
		if(buttonToolkit.useOutsideTouchControl)return;
		// Mouse drags are measured against 10*screenFactor, touches against a flat 10 pixels;
		// either clears can_touch until the next press.
		if (Input.GetMouseButtonDown(0)) {
            
            can_touch = true;
            	touch_begin = Input.mousePosition.y;
		} else if (Input.GetMouseButton(0)) {
			if (Mathf.Abs(touch_begin - Input.mousePosition.y) >= 10*screenFactor) {
				can_touch = false;
			}
		} else if (Input.GetMouseButtonUp(0)) {
			touch_end = Input.mousePosition.y;
		}
	        if (Input.touchCount > 0) {
	            Touch touch = Input.GetTouch(0);

	            if (touch.phase == TouchPhase.Began) {
	                can_touch = true;
	                touch_begin = touch.position.y;
	            } else if (touch.phase == TouchPhase.Moved) {
					if (Mathf.Abs(touch_begin - touch.position.y) >= 10) {
						can_touch = false;
					}
	            } else if (touch.phase == TouchPhase.Ended) {
	                touch_end = touch.position.y;
	            }
	        }
		// A vertical distance over 80 units (160 on IPAD3) between the last press and release
		// closes the open popup. The background's children are removed, each popup element is
		// destroyed, and arrow is reset so a new popup can open.
		if(Mathf.Abs(touch_end-touch_begin)>80*device_factor && arrow!=null )
		{
			removeChild(buttonbg);
			upgrade.destroy();
			if(downgrade!=null)downgrade.destroy();
			buttonbg.destroy();
			arrow.destroy();
			arrow = null;
			if(yellowButton2!=null)yellowButton2.destroy();
			yellowButton1.destroy();	
		}
		GUI.depth = depth;
		GUI.skin = mySkin;
		GUI.color = GlobalScript.creamColor;
		// Sprite y positions are negated to convert to GUI coordinates, as for every rectangle
		// below.
		GUI.Label(new Rect(leaderBoardBackground.position.x, -(leaderBoardBackground.position.y)+( leaderBoardBackground.height * 0.04f),leaderBoardBackground.width,leaderBoardBackground.height*0.94f ),"LEGION PROFILE" , mySkin.customStyles[3]);
		
		GUI.color = GlobalScript.creamColor;
		
		if(selected == 1){
			
			// The group clips to the scroll area, so rows use their localPosition inside the
			// scroll layout and rows scrolled out of view are clipped.
			GUI.BeginGroup(new Rect(uiScroll.position.x,-uiScroll.position.y,uiScroll.width,uiScroll.height));
			if(parseData.jsonPlatoonMemebers!=null){
				// Only rows built so far are visited, which keeps list1 and friendslist indices in
				// range.
				for(int i=0;i<display_count;i++){
					hash1 = (Hashtable)list1[i];
					if(friendslist[i]!=null){
					
			// Names are drawn here with OS fonts, truncated by appendWithEllipsis2 with a length
			// argument of 24.
			OFT.Label(new Rect(friendslist[i].localPosition.x+friendslist[i].width*0.33f,-(friendslist[i].localPosition.y),friendslist[i].width*0.40f,friendslist[i].height), GlobalScript.appendWithEllipsis2(hash1["name"].ToString(),24), mySkin.customStyles[7]);
						if(show_options){
							// Own-legion rows have two invisible targets, the left 60% and the
							// right 15%, leaving the band from 0.6 to 0.85 of the width, where the
							// option icon sits, to the UIToolkit button.
							if(GUI.Button(new Rect(friendslist[i].localPosition.x,-(friendslist[i].localPosition.y),friendslist[i].width*0.6f,friendslist[i].height),string.Empty)
								||GUI.Button(new Rect(friendslist[i].localPosition.x+friendslist[i].width*0.85f,-(friendslist[i].localPosition.y),friendslist[i].width*0.15f,friendslist[i].height),string.Empty)){
									// A tap counts only if press and release are within
									// 10*screenFactor vertically and the press never moved far
									// enough to clear can_touch; otherwise it was a scroll.
									if(Mathf.Abs(touch_end-touch_begin)<10*screenFactor && can_touch){
									Destroy(gameObject);
									// The tables are cached before the personal profile opens, so
									// returning here rebuilds without a request. Load_personal_no
									// receives i, the tapped row's list index.
									LeaderBoardParsing.storageTable1 = parseData.jsonPlatoonMemebers;
									LeaderBoardParsing.storageTable2 = parseData.jsonPlatoondetails;
									if(parseData.myPersonalProfile!=null){
										LeaderBoardParsing.storageTabel3 = parseData.myPersonalProfile;	
									}
									// medals_no and personal_loaded are set only when the list
									// came from leaderboard origin 1 or 3.
									if(myNewLeaderBoard.Platoon_loaded == 1)
									{
										PersonelProfile.medals_no = hash1["medals"].ToString();
										myNewLeaderBoard.personal_loaded = 1;
									}
									if(myNewLeaderBoard.Platoon_loaded == 3) 
					{
									PersonelProfile.medals_no = hash1["medals"].ToString();
										myNewLeaderBoard.personal_loaded = 1;
									}
									
									LeaderBoardParsing.show_loading_icon = true;
									LeaderBoardParsing.storageTabel5 = null;
									Debug.Log("PerPro from here_4");
									muNewProfile.personal = Instantiate(Resources.Load("PersonalProfile")) as GameObject;
									muNewProfile.personal.SendMessage("Load_personal_data",parseData.jsonPlatoonMemebers,SendMessageOptions.DontRequireReceiver);
									muNewProfile.personal.SendMessage("Load_personal_no",i,SendMessageOptions.DontRequireReceiver);
									muNewProfile.personal.SendMessage("Load_personal_Platoon",parseData.jsonPlatoondetails,SendMessageOptions.DontRequireReceiver);
									if(!personal_myInfo){
										any_platoon = true;
									}
									PersonelProfile.myplatoonInfo = false;
									Hashtable hashLegion = (Hashtable)(parseData.jsonPlatoondetails["data"]);
									PersonelProfile.legion_symbol = hashLegion["symbol"].ToString();
									
									}
								}
						}else{
							
							// Foreign legions use one invisible target over the whole row, with
							// the same tap test.
							if(GUI.Button(new Rect(friendslist[i].localPosition.x,-(friendslist[i].localPosition.y),friendslist[i].width,friendslist[i].height),string.Empty)
								&& (Mathf.Abs(touch_end-touch_begin)<10*screenFactor && can_touch)){
									Destroy(gameObject);
									LeaderBoardParsing.storageTable1 = parseData.jsonPlatoonMemebers;
									LeaderBoardParsing.storageTable2 = parseData.jsonPlatoondetails;
									if(parseData.myPersonalProfile!=null){
										LeaderBoardParsing.storageTabel3 = parseData.myPersonalProfile;	
									}
									LeaderBoardParsing.show_loading_icon = true;
									LeaderBoardParsing.storageTabel5 = null;
									if(myNewLeaderBoard.Platoon_loaded == 1)
									{
										PersonelProfile.medals_no = hash1["medals"].ToString();
										myNewLeaderBoard.personal_loaded = 1;
									}
									if(myNewLeaderBoard.Platoon_loaded == 3) 
									{
									PersonelProfile.medals_no = hash1["medals"].ToString();
										myNewLeaderBoard.personal_loaded = 1;
									}
									Debug.Log("PerPro from here_5");
									muNewProfile.personal = Instantiate(Resources.Load("PersonalProfile")) as GameObject;
									muNewProfile.personal.SendMessage("Load_personal_data",parseData.jsonPlatoonMemebers,SendMessageOptions.DontRequireReceiver);
									muNewProfile.personal.SendMessage("Load_personal_no",i,SendMessageOptions.DontRequireReceiver);
									muNewProfile.personal.SendMessage("Load_personal_Platoon",parseData.jsonPlatoondetails,SendMessageOptions.DontRequireReceiver);
									PersonelProfile.myplatoonInfo = false;
									// For foreign legions any_platoon is set regardless of
									// personal_myInfo.
									any_platoon = true;
									Hashtable hashLegion = (Hashtable)(parseData.jsonPlatoondetails["data"]);
									PersonelProfile.legion_symbol = hashLegion["symbol"].ToString();
									
									}
						}
					}
				}
			}
			
			GUI.EndGroup();
			GUI.color = GlobalScript.creamColor;
			// The tag line and legion name are read from jsonPlatoondetails on every GUI event.
			OFT.Label(new Rect(img.position.x+img.width*0.52f, -img.position.y+img.height*0.27f, img.width*0.30f, img.height*0.48f),((Hashtable)(parseData.jsonPlatoondetails["data"]))["tag_line"].ToString() , mySkin.customStyles[6]);
			GUI.color = GlobalScript.creamColor;
			// The legion name's left offset is 0.09 of the header width on the listed iPhone
			// factors and 0.15 elsewhere.
			if(SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE5 || SceneLoader.DEVICEFACTOR == SceneLoader.IPHONE6 || SceneLoader.DEVICEFACTOR == "_iphone4"){
				OFT.Label(new Rect(img.position.x+img.width*0.09f, -img.position.y+img.height*0.0753f+(1*device_factor), img.width*0.33f, img.height),((Hashtable)(parseData.jsonPlatoondetails["data"]))["name"].ToString() , mySkin.customStyles[5]);
			}
			else{
					OFT.Label(new Rect(img.position.x+img.width*0.15f, -img.position.y+img.height*0.0753f+(1*device_factor), img.width*0.33f, img.height),((Hashtable)(parseData.jsonPlatoondetails["data"]))["name"].ToString() , mySkin.customStyles[5]);
			}
			
			GUI.color = GlobalScript.creamColor;
		
		}
	}
	#endregion
	
	/// <summary>
	/// Each frame honours destroy_me and, on every sixth frame, appends one more member row.
	/// display_count is tested first, so list1 is not read before the first row exists. Example: 12
	/// members need 11 further calls, about 66 frames after the first row.
	/// </summary>
	void Update(){
		counter++;
		if(destroy_me){
			Destroy(gameObject);
		}
		if(counter%6==0){
			if(display_count>=1 && display_count<list1.Count){
				counter = 0;
				load_otherMemberdetails();
			}
		}
	}
	

	/// <summary>
	/// Removes every child of a popup background before the background itself is destroyed.
	/// </summary>
	private void removeChild (UISprite sprite ){
		if (sprite != null){
			// Runs childCount times but always takes child 0, relying on each removal to detach
			// that child so the next one moves to index 0.
			for (int i= sprite.client.transform.childCount ; i > 0; i-- ) {
				Transform child = sprite.client.transform.GetChild(0);
				UIObject uiObject = child.GetComponent<UIElement>().UIObject;
				UISprite uiSprite = uiObject as UISprite;
				if (uiSprite != null){
					uiSprite.manager.removeElement(uiSprite);
				} 
				else{
					// Children that are not sprites are taken as text instances, unparented and
					// destroyed.
					UITextInstance uiText = uiObject as UITextInstance;
					uiText.parentUIObject = null;
					uiText.destroy();
				}
			}
		}
	}
}
