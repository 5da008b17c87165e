/*
 * Runs a slide-out chat panel with three tabs: legion chat, global chat and an inbox. The panel is
 * built from toolkit sprites, and the message lists are drawn with immediate-mode GUI. Start lays
 * out the window for the detected device and sets callbacks on the LeaderBoardParsing component;
 * parseData then calls back into Load_PersonalData, add_newChatMessage, add_newChatMessageGlobal
 * and show_other_alert, which turn server hashtables into scrollContent entries and badge counts.
 * onTouchUpInsideButton handles every button by name: opening, closing, switching tabs, opening
 * the keyboard and sending filtered text. Update asks parseData for new legion, global and inbox
 * data every 6 s, drives drag scrolling and ages messages once a second, while OnGUI draws the
 * active view and handles Accept, Reject, Report and Claim taps; unread markers persist across
 * scenes through AppPrefsNew keys.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// One MonoBehaviour carries the whole chat panel. Much of its state is static (instance, once,
/// chatroomId, forceClose, show_chatButton, noOfuserRepoted, oneCall), so it is shared with any
/// other copy and outlives a destroyed one. OnDestroy resets only instance and chatroomId.
/// </summary>
public class Load_chat : MonoBehaviour
{
	/// <summary>
	/// Set once the legion tab has shown the "Join a Legion" prompt and run Hide_data for it, so
	/// OnGUI does not repeat that hide on every call.
	/// </summary>
	public bool isfirstTimeDone;
	/// <summary>
	/// Assigned in Awake and cleared in OnDestroy, so it is null before the first Awake and after
	/// the panel is destroyed.
	/// </summary>
	public static Load_chat instance;

	/// <summary>
	/// ToolKitText holds the text1 font, and Toolkit1 the buttons and tab sprites. commonToolkit
	/// holds the backgrounds, badges and rank atlas, and platoonsymbolkit the legion symbols. The
	/// main textures of the last two become rank_image and platoon_image, which OnGUI draws through
	/// UV rects read from their textureDetails.
	/// </summary>
	public UIToolkit ToolKitText;
	public UIToolkit platoonsymbolkit;
	public UIToolkit Toolkit1;
	public UIToolkit commonToolkit;

	/// <summary>
	/// Named "backbutton", so its taps take the closing branch of onTouchUpInsideButton. Every
	/// device branch of Start creates it parented to chatBoxtab. It is shown on opening and hidden
	/// when the close slide finishes or when the panel is closed another way.
	/// </summary>
	UIButton crossBtn;

	/// <summary>
	/// dummyButton1, dummyButton2, inboxDummyButton and dummyButton3 are tinted with dummyBtNColor,
	/// whose alpha is 0. That makes them invisible hit areas over the legion, global and inbox tabs
	/// and over the input box. Their names DB1, DB2, DBinbox and DB3 pick the branch in
	/// onTouchUpInsideButton.
	/// </summary>
	UIButton chatButton,sendButton,dummyButton1,dummyButton2,dummyButton3,InfoButton,inboxDummyButton;
	
	/// <summary>
	/// Each tab has a selected and an unselected sprite at nearly the same spot, and the tab
	/// handlers keep one of each pair visible. OnGUI and the send branch read the hidden state of
	/// chatTabselected1 and chatTabselected2 to tell whether the legion or the global tab is
	/// active.
	/// </summary>
	UISprite buttoniconC,platoonImage,chatBox,chatBoxtab,chatTab,chatTabselected1,
	chatTabselected2,chatTabUnselected1,chatTabUnselected2,seprationLine,chatTabUnselected3,
	chatTabselected3;
	UISprite chattabBackGround,alert_buttonBg,alert_button3bg,alert_buttonBgL,
	alert_buttonBgG,alert_buttonBgI;
	/// <summary>
	/// alert_button is the count on the chat button. alert_buttonL, alert_buttonG and alert_buttonI
	/// are the counts on the legion, global and inbox tabs, each centred on the matching
	/// alert_buttonBg sprite and then reparented to the window.
	/// </summary>
	UITextInstance alert_button1,alert_button2,alert_button3,alert_button,alert_buttonL,alert_buttonG,alert_buttonI;
	/// <summary>
	/// Scratch text for one send: it takes the selected tab's draft, is filtered, and is cleared
	/// again once the message has been handed to parseData.
	/// </summary>
	private string stringToEdit = string.Empty;
	/// <summary>
	/// True while the panel is open. It gates OnGUI drawing, the DB3 branch, message aging and
	/// tap-outside closing in Update, and whether loaded legion messages count as read. Being
	/// static, it is shared by every copy and survives OnDestroy.
	/// </summary>
	public static bool once;
	/// <summary>
	/// Multiplier for the pixel offsets OnGUI adds between rows and labels. It stays 1 unless Start
	/// changes it: 2.3 for the "_ipad3" factor, 1.25 or Screen.height/768 for Iphone6 types, and
	/// 2.08 for Iphone6p.
	/// </summary>
	float device_int=1;
	/// <summary>
	/// adjustmentFactor scales tab sprite width and the selected tab label size, and
	/// adjustmentFactor3 scales tab height. adjustmentFactor2 is multiplied into buttonPos to place
	/// the selected tab sprites vertically. The per-factor branch of Start gives their final
	/// values.
	/// </summary>
	float adjustmentFactor=1;
	float adjustmentFactor2=1;
	float adjustmentFactor3=1;
	/// <summary>
	/// _timeFactor scales the x position of the status and age labels, which sit at 68% of the
	/// window width times this value. sixPfactor scales the x position of the Accept button, and
	/// buttonPos places the tab sprites vertically.
	/// </summary>
	float _timeFactor = 1;
	float sixPfactor = 1;
	float buttonPos = 1;
	/// <summary>
	/// Stays false until Load_PersonalData runs. OnGUI draws the input text and caret only after
	/// that.
	/// </summary>
	bool canTakeInput;
	UIText text1;
	UITextInstance platoon_text,global_text,inbox_text;
	
	/// <summary>
	/// Tint for the thin lines drawn between rows in every tab: white at half opacity.
	/// </summary>
	public Color chatSeparationLineColor = new Color(1,1,1,0.5f);
	public Color dummyBtNColor = new Color(255,255,255,0);
	/// <summary>
	/// Scale given to tab labels on the phone device factors; its value is (1, 1, 1).
	/// </summary>
	public Vector3 _scale115f = new Vector3(1,1,1);
	Vector2 pos;
	/// <summary>
	/// Non-null while a touch keyboard opened by the DB3 branch is in use. OnGUI copies its text
	/// into the drafts on each call, and Update sends when it reports done. It is set back to null
	/// on send, or when a tap lands above the keyboard.
	/// </summary>
	TouchScreenKeyboard keyboard;
	string[] filterword = new string[] {"piss","fuck","suck","tits","feck","Bastard","bitch","Dickhead","asshole","Whore","Faggot","Dick","Cuckold","Slut","\"","\\","'"}; 
	public GUISkin guiSkin;
	/// <summary>
	/// Reused for each outgoing message: it is cleared, filled with the sender fields and body, and
	/// encoded with MiniJSON.
	/// </summary>
	Dictionary<string,string> myDic;
	/// <summary>
	/// Taken from this GameObject in Start. It holds the personal profile, the raw legion, global
	/// and inbox responses, and the parsed inbox list. Its callbacks drive the add_ and alert
	/// methods here.
	/// </summary>
	LeaderBoardParsing parseData;
	/// <summary>
	/// Parsed legion messages. add_newChatMessage appends to it. OnGUI draws it from the last index
	/// to the first, so the last-added entry is the top row. OnGUI also removes entries named by a
	/// Response and entries answered through Accept or Reject.
	/// </summary>
	List<scrollContent> dataForScroll;
	/// <summary>
	/// Parsed global messages, appended by add_newChatMessageGlobal and drawn from the last index
	/// to the first in the same way.
	/// </summary>
	List<scrollContent> dataForScrollGlobal;
	/// <summary>
	/// Layout width for the "_iphone4" and "_iphone5" factors. It stays 960 unless the screen is
	/// under 640 high, which gives the full screen width, or the device is flagged as a lower
	/// Android device, which gives 90% of the screen width. Update reuses it for the tap-to-close
	/// area.
	/// </summary>
	int scrnWidth=960;
	public Texture2D SeprationLine;
	public Texture2D redButton,yellowButton;
	public Texture rank_image,platoon_image;
	private UIUVRect myRect;
	float textboxPosFactor = 1;
	/// <summary>
	/// Highest legion serial seen, starting at -1. show_message_local fetches from it, and
	/// OnDestroy saves it as platoon_last_serialno.
	/// </summary>
	int _legionSNo = -1;
	/// <summary>
	/// Window width and height in pixels, set by the device branch of Start. Several branches
	/// derive adjustmentFactor from the width.
	/// </summary>
	float widthFactorForMainWindow = 1;
	float heightFactorForMainWindow = 1;
	/// <summary>
	/// Unsent drafts for the legion and global tabs. OnGUI keeps the selected tab's draft equal to
	/// the keyboard text, and a tab switch copies the draft into display_text. A send clears it.
	/// </summary>
	string global_string = string.Empty,platoon_string = string.Empty;
	/// <summary>
	/// Serial of the last Reload inbox entry handled in OnGUI.
	/// </summary>
	string serial_n0Reload = "0";
	int[] userReported = new int[3]; 
	/// <summary>
	/// Distance from the window top used to place InfoButton and platoonSign: 0.105 in the tablet
	/// branch, 0.0999 in most phone branches and 0.11 for the "_tizen1.6" sub-factor.
	/// </summary>
	float platoonYpos;
	/// <summary>
	/// Extra vertical pixel offsets for OnGUI rows. _dFactor1 is used for age labels and buttons,
	/// _dFactor2 for separator lines, _dFactor3 is added after each row, and _dFactor4 shifts the
	/// global tab's legion and message labels. The tablet branch of Start leaves _dFactor4 at 0.
	/// </summary>
	private float _dFactor1;
	private float _dFactor2;
	private float _dFactor3;
	private float _dFactor4;
	/// <summary>
	/// Horizontal offset of the input text. It is 2.5 only for the "_iphone5" factor at width 960
	/// or 1024, and 0 otherwise.
	/// </summary>
	private float adjustingFactorForNewRes;
	/// <summary>
	/// The coasting speed is multiplied by this on each frame of stable.
	/// </summary>
	private float decelerationSpeed = 0.8f;
	/// <summary>
	/// True while stable is coasting the scroll. A new press in Update sets it false to stop the
	/// coast, and the Report button ignores taps while it is true.
	/// </summary>
	private bool running = true;
	private Queue<float> _velocities = new Queue<float>(3);
	public static bool info_clicked;
	/// <summary>
	/// Multiplier for the width of status and age labels: 1, or 0.85 on the phone device types.
	/// </summary>
	private float ipad_3 = 1;
	public static bool loadPersonalProfileAgain;
	public AudioClip buttonSound;
	private Vector3 chatbuttonpos0,boxtabpos0,backgroundpos0,chatboxpos0,chattabpos0,linepos0;
	/// <summary>
	/// drawDepth of the UI component on this GameObject. OnGUI passes it to GUI.depth so the chat
	/// draws in that layer.
	/// </summary>
	int depth;
	/// <summary>
	/// Caret text drawn after the input. OnGUI switches it between empty and "l".
	/// </summary>
	string blink_coursr="l";
	/// <summary>
	/// The close slide of the window. Its onComplete hides crossBtn once the slide ends.
	/// </summary>
	UIAnimation closingChat;
	/// <summary>
	/// Text shown in the input line. It follows the keyboard text of the selected tab. On the
	/// legion tab it is also the body that is sent when the draft is empty at send time.
	/// </summary>
	string display_text=string.Empty;
	float seperationLineWidth = 0.6f;
	public AudioSource btnSound;
	/// <summary>
	/// Highest serials seen at index 0 of the last legion, global and inbox responses, tracked in
	/// Update. serial_number_inbox starts from the saved inboxUnreadNo and is the start point for
	/// inbox fetches once inbox entries exist.
	/// </summary>
	int serial_number_local = -1,serial_number_global = -1,serial_number_inbox = -1;
	/// <summary>
	/// platoon_count and platoon_msgCount count legion messages taken as read, and the legion
	/// badges show dataForScroll.Count minus them. inbox_count and inbox_msgCount do the same for
	/// the inbox. inbox_count is also the start serial for an inbox fetch while the inbox is empty.
	/// </summary>
	private int platoon_last_serialno,platoon_count,inbox_count,inbox_msgCount,platoon_msgCount;

	/// <summary>
	/// Which tab was last selected. The data callbacks read these flags to choose which tab badges
	/// to redraw.
	/// </summary>
	public bool globalChat = false,inboxChat = false,legionChat = false;

	/// <summary>
	/// Legion symbol shown in the header. Load_PersonalData builds it from the profile's legion
	/// symbol, and DeleteMsG builds it again.
	/// </summary>
	UISprite platoonSign;
	UITextInstance sendText,infoText;
	/// <summary>
	/// Set by Load_PersonalData. Opening the panel removes the legion header space only after the
	/// profile has arrived.
	/// </summary>
	bool personalInfoLOaded;
	UISprite rankImage;
	/// <summary>
	/// Scratch references to the last parsed response list and entry for each feed.
	/// </summary>
	Hashtable localhash,globalhash,inboxhash; 
	ArrayList locallist,globallist,inboxlist;
	/// <summary>
	/// Seconds of global-chat mute left, or -1 when not muted. add_newChatMessageGlobal sets it
	/// from a blockTimer entry and Update counts it down. While it is 0 or more, global sends and
	/// global fetches stop, and OnGUI shows the mute view instead of the global list.
	/// </summary>
	float block_timmer = -1;  
	/// <summary>
	/// Global room id: 0 until the index 0 entry of a global response supplies one. It is static
	/// and reset to 0 in OnDestroy, so a new copy looks the room up again.
	/// </summary>
	public static int chatroomId = 0;
	int requestTodelete;
	int serial_numberTodelete;
	/// <summary>
	/// Serial taken along with the room id. show_message_global fetches from it while the global
	/// list is still empty.
	/// </summary>
	int serialGlobalChatno;
	int secdiff=61;
	bool sendOnce;
	public static bool platoonProfileByChat;

	/// <summary>
	/// Parts of the report popup drawn in OnGUI. arrow and yellowButton1 supply sizes, arrowrect is
	/// the arrow's UV rect in the rank atlas, and buttonrect is the UV rect of the swap button.
	/// </summary>
	UISprite arrow;
	UITextureInfo arrowInfo;
	UITextureInfo buttonbg;
	UIButton yellowButton1,yellowButton2;
	UITextInstance upgrade, downgrade; 
	Rect arrowrect,buttonrect,bgrect;
	/// <summary>
	/// Vertical scroll offset shared by all tabs: 0 at the top and negative when scrolled down.
	/// Drags and stable change it, and OnGUI clamps it. A tab switch or a send sets it back to 0.
	/// </summary>
	float scrollHeight;
	
	/// <summary>
	/// Content heights of the legion, global and inbox lists. OnGUI recomputes each while drawing
	/// and uses the previous value to clamp scrollHeight.
	/// </summary>
	float totalHeightOfChat;
	float totalHeightOfChatGlobal;
	float totalHeightOfInbox;
	Touch touch;

	/// <summary>
	/// The last three per-frame drag speeds, in pixels per second. The queue is cleared when a
	/// press starts.
	/// </summary>
	private Queue<float> _velocities1 = new Queue<float>(3);
	
	string reloadSerial="0";
	/// <summary>
	/// Index in dataForScrollGlobal of the row whose report popup is open.
	/// </summary>
	int person_number;
	/// <summary>
	/// Where the report popup is drawn, taken from the tapped row's position.
	/// </summary>
	Vector2 touchPosition;
	/// <summary>
	/// True while the report popup is open. A Report tap, a duplicate report or a long vertical
	/// drag closes it.
	/// </summary>
	bool show_options;
	/// <summary>
	/// Static count used as the slot in userReported for the next reported id. Only values below 3
	/// store an id.
	/// </summary>
	public static int noOfuserRepoted;

	/// <summary>
	/// Seconds into the caret's blink cycle.
	/// </summary>
	float blink_count;
	/// <summary>
	/// Component added in Start. It sizes message text into the entries and draws most labels in
	/// OnGUI.
	/// </summary>
	OSFontToTexture OFT;
	float font_margin;
	/// <summary>
	/// Set once the trailing dot has been added to display_text, so it is added only once per run
	/// of trailing spaces.
	/// </summary>
	bool dotDisplay;
	
	float seperationLinePos;
	/// <summary>
	/// Pointer y on the previous frame of a drag and on the current one. Their difference is the
	/// scroll step, and OnGUI compares them to close the report popup.
	/// </summary>
	float touchBegin;
	float touchEnd;
	/// <summary>
	/// Seconds since the last poll. Update polls once this passes 6.
	/// </summary>
	float time;
	
	/// <summary>
	/// True while the inbox tab is selected. It hides the input line in OnGUI and keeps the opening
	/// and closing slides from moving the input bar.
	/// </summary>
	bool InboxClicked;
	/// <summary>
	/// Static. show_message_Inbox sets it true, and Update's fallback fetches for empty lists run
	/// only while it is false.
	/// </summary>
	public static bool oneCall;

	int mySecond;
	/// <summary>
	/// Mute time left, split into whole days, hours and minutes for the mute view. blocksec holds
	/// the wall-clock second of the last countdown step.
	/// </summary>
	float blockDay;
	float blockHrs;
	float blockmin;
	float blocksec;
	int mindiff;
	int hrsdiff;
	int ReloadDelete;
	
	/// <summary>
	/// Releases the texture and skin references and resets the static instance and chatroomId.
	/// once, forceClose and the other statics keep their values.
	/// </summary>
	void OnDestroy ()
	{
		rank_image = null;
		platoon_image = null;

		redButton = null;
		yellowButton = null;
		guiSkin = null;

		instance = null;
		chatroomId = 0;
		if (dataForScroll != null) {
			// Saves the same unread markers as closing does, so the badges survive a scene change.
			AppPrefsNew.SetInt ("msgUnreadNo", dataForScroll.Count);

			if (parseData.inbox != null)
				if(parseData.inbox.Count >= 1) AppPrefsNew.SetInt ("inboxUnreadNo", serial_number_inbox);
			// OnDestroy saves the highest legion serial seen, while the close button saves
			// platoon_last_serialno as it stands.
			platoon_last_serialno = _legionSNo;
			AppPrefsNew.SetInt ("platoon_last_serialno", platoon_last_serialno);
		}
	}

	
	
	/// <summary>
	/// Awake runs before any Start, so instance is set before other components look for it. Start
	/// reads the same prefs keys again, except that only Awake seeds serial_number_inbox.
	/// </summary>
	void Awake ()
	{
		instance=this;
		globalChat = false;
		inboxChat = false;
		legionChat = false;

		// The counters come from the keys that OnDestroy and the close button write.
		platoon_count=AppPrefsNew.GetInt("msgUnreadNo",0);
		platoon_msgCount=AppPrefsNew.GetInt("msgUnreadNo",0);
		inbox_count=AppPrefsNew.GetInt("inboxUnreadNo",0);
		platoon_last_serialno=AppPrefsNew.GetInt("platoon_last_serialno",0);
		// The close button stores the newest inbox serial under inboxUnreadNo, so the first inbox
		// fetch starts from there.
		serial_number_inbox=AppPrefsNew.GetInt("inboxUnreadNo",0);
	}
	/// <summary>
	/// Builds the whole panel once, and the order matters. The device branch must create chatBoxtab
	/// before anything is parented to it, and seperationLinePos needs the final window width. The
	/// parseData callbacks are set before the profile request, the lists exist before the first
	/// fetches, and the resting positions are read last.
	/// </summary>
	void Start ()
	{

		globalChat = false;
		inboxChat = false;
		legionChat = false;

		// Added before any data callback can arrive, because the message parsers call it to size
		// text.
		OFT = gameObject.AddComponent<OSFontToTexture>();

		mySecond=System.DateTime.Now.Second;
		depth = this.gameObject.GetComponent<UI> ().drawDepth;
		// Toolkit1 is moved 0.2 units and ToolKitText 2 units along -z, so the text layer and the
		// sprite layer sit at different depths.
		Toolkit1.transform.position-=Vector3.forward*0.2f;
		ToolKitText.transform.position-=Vector3.forward*2;
		platoon_count = AppPrefsNew.GetInt ("msgUnreadNo",0);
		platoon_msgCount = AppPrefsNew.GetInt ("msgUnreadNo",0);
		inbox_count = AppPrefsNew.GetInt("inboxUnreadNo",0);
		platoon_last_serialno = AppPrefsNew.GetInt ("platoon_last_serialno",0);
		// Keeps the input field above the touch keyboard visible.
		TouchScreenKeyboard.hideInput=false;
		// Device tuning is layered, and each later block overwrites what an earlier one set. The
		// per-factor layout branch further down sets adjustmentFactor, adjustmentFactor2,
		// adjustmentFactor3 and buttonPos again for every factor it handles. For those factors,
		// these blocks mainly contribute device_int, ipad_3, _timeFactor and guiSkin.
		if(SceneLoader.DEVICEFACTOR == "_iphone4"){
			adjustmentFactor = 0.9f;
		}

		if(SceneLoader.DEVICEFACTOR == "_ipad3"){
			ipad_3 = 1;
			device_int = 2.3f;
		}

		if(SceneLoader.Device_Type==DeviceResolutionType.Iphone || SceneLoader.Device_Type==DeviceResolutionType.IphoneWide || SceneLoader.Device_Type==DeviceResolutionType.Iphone6 || SceneLoader.Device_Type==DeviceResolutionType.Iphone6p){
			if(SceneLoader.skinDeviceFactor == "_ipad3")
			{
				// This is integer division, so any height under 1536 gives 1. For example, 1080 /
				// 768 = 1.
				device_int = Screen.height/768;
				guiSkin = Resources.Load("NewGuiSkin_android big") as GUISkin;
			}
			if(SceneLoader.SUB_DEVICEFACTOR.Equals("_tizen1.6")) {
				guiSkin = Resources.Load ("NewGuiSkin_android small") as GUISkin;
			}
			if(SceneLoader.DEVICEFACTOR == "_iphone5" && Screen.width == 854){
				guiSkin = Resources.Load("NewGuiSkin_android_1.779") as GUISkin;
			}
			// Narrows the status and age labels on phone types.
			ipad_3 = 0.85f;
			adjustmentFactor = 0.902f;
			adjustmentFactor2 = 0.9985f;
		}
		// For Iphone6 this runs after the general phone block above and overrides it. device_int
		// is 1.25 unless the skin factor is "_ipad3".
		if(SceneLoader.Device_Type==DeviceResolutionType.Iphone6) {
			if(SceneLoader.skinDeviceFactor == "_ipad3")
			{
				device_int = Screen.height/768;
				guiSkin = Resources.Load("NewGuiSkin_android big") as GUISkin;
			}else{
				device_int = 1.25f;
			}
			ipad_3 = 0.85f;
			adjustmentFactor = 0.882f;
			adjustmentFactor2 = 0.995f;
			adjustmentFactor = 0.834f;
			adjustmentFactor3 = 0.9f;
			_timeFactor = 0.985f;
		}

		// Iphone6p ends with device_int 2.08 whatever the earlier blocks set, while the "_ipad3"
		// factor keeps its own skin.
		if (SceneLoader.DEVICEFACTOR == "_ipad3" || SceneLoader.Device_Type == DeviceResolutionType.Iphone6p) {
			if(SceneLoader.Device_Type == DeviceResolutionType.Iphone6p) {
				device_int = 2.08f;
				guiSkin = Resources.Load("NewGuiSkin_android big") as GUISkin;
			}else {
				guiSkin = Resources.Load ("NewGuiSkin_ipad3", typeof(GUISkin)) as GUISkin;
			}
		}
		// The Accept, Reject, Claim and Report buttons use these textures, and their heights feed
		// the row spacing in OnGUI.
		redButton = Resources.Load ("Red Button") as Texture2D;
		yellowButton = Resources.Load ("yellow button") as Texture2D;

		myDic = new Dictionary<string, string>();
		dataForScroll = new List<scrollContent>();
		dataForScrollGlobal = new List<scrollContent>();
		// Font shared by every tab label, badge count and the SEND label.
		text1 = new UIText(ToolKitText, "Go_24", "Go_24.png");
		
		// Each branch creates the option background and the window (chatBoxtab), sets the window
		// size and scale factors, and creates crossBtn parented to the window. Everything after
		// this is parented to chatBoxtab, so DEVICEFACTOR must be one of the five values handled
		// here.
		if(SceneLoader.DEVICEFACTOR == "_ipad2" || SceneLoader.DEVICEFACTOR == "_ipad3"){
			chattabBackGround =  commonToolkit.createBackground("platoonOptionBg.png", Screen.width*0.405f, Screen.height*0.25f, 2);
			chattabBackGround.positionFromTopRight(-0.01f, 1.001f);
			chattabBackGround.hidden = true;

			// On tablet factors the window is 40.5% of the screen wide and 92% of it high.
			chatBoxtab = commonToolkit.createBackground("WindowChat.png", Screen.width*0.405f, Screen.height*0.92f, 1);
			chatBoxtab.positionFromTopRight(0.08f, 1.001f);

			platoonYpos = 0.105f;
			widthFactorForMainWindow =  Screen.width*0.405f;
			heightFactorForMainWindow =  Screen.height*0.92f;
			if(SceneLoader.DEVICEFACTOR == "_ipad2"){
				// The tab sprite scale follows the window width. For example, an iPad-2 screen
				// 1024 wide gives 414.72 / 1024 * 2.3, about 0.93.
				adjustmentFactor = widthFactorForMainWindow/1024*2.3f;
				adjustmentFactor3 = 1f;
				buttonPos = 1;
				adjustmentFactor2 = 0.98485f;
			}else{
				// On "_ipad3" the same formula divides by 2048. A 2048-wide screen gives 829.44 /
				// 2048 * 2.3, about 0.93, the same scale as the 1024-wide case.
				adjustmentFactor = widthFactorForMainWindow/2048*2.3f;
				adjustmentFactor3 = 1f;
				buttonPos = 0.999f;
				adjustmentFactor2 = 0.9873f;
			}
			crossBtn = UIButton.create( Toolkit1, "Chat_close.png","Chat_close.png",0,0,0);
			crossBtn.parentUIObject = chatBoxtab;
			crossBtn.Name = "backbutton";
			crossBtn.onTouchUpInside += onTouchUpInsideButton;
			crossBtn.positionFromTopRight(0.4f,-0.068f);
			crossBtn.touchDownSound = buttonSound;
			crossBtn.hidden = true;
			
			// The tablet branch sets only the first three vertical offsets.
			_dFactor1 = 15f;
			_dFactor2 = 40f;
			_dFactor3 = 50f;
		}else if(SceneLoader.DEVICEFACTOR == "_iphone4"){
		platoonYpos = 0.0999f;
		// Short screens lay out against the full screen width instead of 960.
		if(Screen.height < 640) scrnWidth = Screen.width;

		if(SceneLoader.androidLowerDevice)
		{  		
			scrnWidth = (int) (Screen.width * 0.9f);
		}
		// On the "_iphone4" factor the window is 38% of scrnWidth.
		chattabBackGround =  commonToolkit.createBackground("platoonOptionBg.png", scrnWidth*0.38f, Screen.height*0.25f, 1);
		chattabBackGround.positionFromTopRight(-0.01f, 1.003f);
		chattabBackGround.hidden = true;
		chatBoxtab = (commonToolkit.createBackground("WindowChat.png", scrnWidth*0.38f, Screen.height*0.92f, 1)) as UISprite;
		chatBoxtab.positionFromTopRight(0.08f, 1.003f);

		widthFactorForMainWindow =  scrnWidth*0.38f;
		heightFactorForMainWindow =  Screen.height*0.92f;
		// For example, with scrnWidth 960 the window is 364.8 wide, and the tab scale is 364.8 /
		// 1024 * 2.3, about 0.82.
		adjustmentFactor = widthFactorForMainWindow/1024*2.3f;
		adjustmentFactor3 = 0.9f;
		buttonPos = 1.002f;
		adjustmentFactor2 = 0.9845f;


		crossBtn = UIButton.create( Toolkit1, "Chat_close.png","Chat_close.png",0,0,1);
		crossBtn.parentUIObject = chatBoxtab;
		crossBtn.Name = "backbutton";
		crossBtn.onTouchUpInside += onTouchUpInsideButton;
		crossBtn.positionFromTopRight(0.4f,-0.0709f);
		crossBtn.touchDownSound = buttonSound;
		crossBtn.hidden = true;
			
			_dFactor1 = 15f;
			_dFactor2 = 40f;
			_dFactor3 = 50f;
			_dFactor4 = 8f;
		}else if(SceneLoader.DEVICEFACTOR == "_iphone5"){
			platoonYpos = 0.0999f;
			if(Screen.height < 640) scrnWidth = Screen.width;
			if(SceneLoader.androidLowerDevice)
			{  
				scrnWidth = (int) (Screen.width * 0.9f);
			}
			chattabBackGround =  commonToolkit.createBackground("platoonOptionBg.png", scrnWidth*0.38f, Screen.height*0.25f, 1);
			chattabBackGround.positionFromTopRight(-0.01f, 1.002f);
			chattabBackGround.hidden = true;
			chatBoxtab =(commonToolkit.createBackground("WindowChat.png", scrnWidth*0.38f, Screen.height*0.92f, 1)) as UISprite;
			chatBoxtab.positionFromTopRight(0.08f, 1.002f);

			widthFactorForMainWindow =  scrnWidth*0.38f;
			heightFactorForMainWindow =  Screen.height*0.92f;
			crossBtn = UIButton.create( Toolkit1, "Chat_close.png","Chat_close.png",0,0,1);
			crossBtn.parentUIObject = chatBoxtab;
			crossBtn.Name = "backbutton";
			crossBtn.onTouchUpInside += onTouchUpInsideButton;
			crossBtn.positionFromTopRight(0.4f,-0.078f);
			crossBtn.touchDownSound = buttonSound;
			crossBtn.hidden = true;

			// The "_tizen1.6" sub-factor has its own scale (width / 800 * 2.6), a shifted close
			// button, sixPfactor 0.4 for the Accept button and a lower legion header.
			if(SceneLoader.SUB_DEVICEFACTOR.Equals("_tizen1.6")) {
				adjustmentFactor = widthFactorForMainWindow/800*2.6f;
				adjustmentFactor3 = 0.9f;
				buttonPos = 1f;
				adjustmentFactor2 = 0.9845f;
				crossBtn.positionFromTopRight(0.4f,-0.0765f);
				sixPfactor = 0.4f;
				platoonYpos = 0.11f;
			} else {
				// Otherwise the screen width picks the divisor: 960 for widths 854, 960 and 1024,
				// and 1024 for any other width. Only widths 960 and 1024 also shift the input text
				// by 2.5.
				if(Screen.width == 854){
					adjustmentFactor = widthFactorForMainWindow/960*2.3f;
					adjustmentFactor3 = 0.9f;
					buttonPos = 1f;
					adjustmentFactor2 = 0.9845f;
					crossBtn.positionFromTopRight(0.4f,-0.07f);					
				}else if(Screen.width == 960f || Screen.width == 1024){
					adjustmentFactor = widthFactorForMainWindow/960*2.3f;
					adjustmentFactor3 = 0.9f;
					buttonPos = 1f;
					adjustmentFactor2 = 0.9845f;
					crossBtn.positionFromTopRight(0.4f,-0.067f);
					adjustingFactorForNewRes = 2.5f;
				}else{
					adjustmentFactor = widthFactorForMainWindow/1024*2.3f;
					adjustmentFactor3 = 0.9f;
					buttonPos = 1f;
					adjustmentFactor2 = 0.9845f;
				}
			}

			_dFactor1 = 15f;
			_dFactor2 = 40f;
			_dFactor3 = 50f;
			_dFactor4 = 8f;
		}else if(SceneLoader.DEVICEFACTOR == "_iphone6"){
			// The "_iphone6" factor uses a fixed window width of 427.5 whatever the screen size.
			// Update closes the panel on taps to the right of that same width.
			chattabBackGround =  commonToolkit.createBackground("platoonOptionBg.png", 427.5f, Screen.height*0.25f, 1);
			chattabBackGround.positionFromTopRight(-0.01f, 1.005f);
			chattabBackGround.hidden = true;
			chatBoxtab =(commonToolkit.createBackground("WindowChat.png", 427.5f, Screen.height*0.92f, 1)) as UISprite;
			chatBoxtab.positionFromTopRight(0.08f, 1.005f);
			platoonYpos = 0.0999f;
			widthFactorForMainWindow =  427.5f;
			heightFactorForMainWindow =  Screen.height*0.92f;
			adjustmentFactor = 0.834f;
			adjustmentFactor3 = 0.9f;
			buttonPos = 1;
			adjustmentFactor2 = 0.9845f;
			crossBtn = UIButton.create( Toolkit1, "Chat_close.png","Chat_close.png",0,0,1);
			crossBtn.parentUIObject = chatBoxtab;
			crossBtn.Name = "backbutton";
			crossBtn.onTouchUpInside += onTouchUpInsideButton;
			crossBtn.positionFromTopRight(0.4f,-0.076f);
			crossBtn.touchDownSound = buttonSound;
			crossBtn.hidden = true;
			_dFactor1 = 15f;
			_dFactor2 = 40f;
			_dFactor3 = 50f;
			_dFactor4 = 8f;
		}else if(SceneLoader.DEVICEFACTOR == "_iphone6p"){
			// This width works out to 615.6 on a 1920-wide screen, the value set for
			// widthFactorForMainWindow below.
			chattabBackGround =  commonToolkit.createBackground("platoonOptionBg.png", (1620f*(Screen.width/1920f))*0.38f, Screen.height*0.25f, 1);
			chattabBackGround.positionFromTopRight(-0.01f, 1.002f);
			chattabBackGround.hidden = true;
			chatBoxtab =(commonToolkit.createBackground("WindowChat.png", (1620f*(Screen.width/1920f))*0.38f, Screen.height*0.92f, 1)) as UISprite;
			chatBoxtab.positionFromTopRight(0.08f, 1.002f);
			platoonYpos = 0.0999f;
			sixPfactor = 0.5f;
			widthFactorForMainWindow =  615.6f;
			heightFactorForMainWindow =  Screen.height*0.92f;
			// 615.6 / 2048 * 2.72 gives a tab scale of about 0.82.
			adjustmentFactor = widthFactorForMainWindow/2048*2.72f;
			adjustmentFactor3 = 0.9f;
			buttonPos = 1;
			adjustmentFactor2 = 0.9845f;
			crossBtn = UIButton.create( Toolkit1, "Chat_close.png","Chat_close.png",0,0,1);
			crossBtn.parentUIObject = chatBoxtab;
			crossBtn.Name = "backbutton";
			crossBtn.onTouchUpInside += onTouchUpInsideButton;
			crossBtn.positionFromTopRight(0.4f,-0.078f);
			crossBtn.touchDownSound = buttonSound;
			crossBtn.hidden = true;
			_timeFactor = 0.91f;
			_dFactor1 = 15f;
			_dFactor2 = 40f;
			_dFactor3 = 50f;
			_dFactor4 = 8f;
		}
		// The line is 60% of the box width, centred. The position must be computed before the
		// width is overwritten. For example, a box 400 wide gives x 80 and width 240.
		seperationLinePos = chatBoxtab.width*(1-seperationLineWidth)/2;
		seperationLineWidth = chatBoxtab.width*seperationLineWidth;
		
		// The four callbacks are assigned with =, which replaces any earlier handler on parseData
		// instead of adding to it. DeleteMsG later replaces onDataLoaded7 the same way.
		parseData = this.gameObject.GetComponent<LeaderBoardParsing> ();
		parseData.onDataLoaded7 = new LeaderBoardParsing.DataLoaded (Load_PersonalData);
		parseData.onDataLoadedforInbox = new LeaderBoardParsing.DataLoaded (show_other_alert);
		parseData.onDataLoadedChatLocal = new LeaderBoardParsing.DataLoaded (add_newChatMessage);
		parseData.onDataLoadedChatGlobal = new LeaderBoardParsing.DataLoaded (add_newChatMessageGlobal);
		// In the tutorial no profile is requested here; opening the panel requests it anyway.
		if (!GlobalScript.isTutorial)
			parseData.load_myData_personal();//calling to load personal data

		// Atlas textures for GUI drawing. Each row's rank or legion symbol is a UV rect into one
		// of them.
		rank_image = getRankImage ();
		platoon_image = getPlatoonImage ();
		
		
		// The chat button fades in from alpha 0.1 to 1. Its name "chat" picks the opening branch.
		chatButton = UIButton.create( Toolkit1, "square_button.png","square_button.png",0,0,3);
		chatButton.alphaFromTo (0.1f, 1f, 0f, Easing.Exponential.easeIn);
		chatButton.showScaleAnim=true;
		chatButton.setSize (chatButton.width * 0.85f, chatButton.height * 0.85f);

		chatButton.positionFromBottomLeft (0.195f,0.015f);
		chatButton.onTouchUpInside += onTouchUpInsideButton;
		chatButton.setName("chat");
		chatButton.touchDownSound = ((AudioClip)buttonSound);
		
		
		// Phone device types place the chat button higher than the position set above.
		switch (SceneLoader.Device_Type) {
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:	
			chatButton.positionFromBottomLeft (0.22f,0.015f);			
			break;
		}
		
		// The second and third tab copies take the first one's already-scaled size, so all three
		// tabs match.
		chatTabselected1 = Toolkit1.addSprite ("Upper selection.png",0,0,-2);
		chatTabselected1.setSize (chatTabselected1.width*adjustmentFactor, chatTabselected1.height*adjustmentFactor3);
		chatTabselected2 = Toolkit1.addSprite ("Upper selection.png",0,0,-2);
		chatTabselected2.setSize (chatTabselected1.width, chatTabselected1.height);
		chatTabUnselected1 = Toolkit1.addSprite ("Upper selected icon small.png",0,0,-1);
		chatTabUnselected2 = Toolkit1.addSprite ("Upper selected icon small.png",0,0,-1);
		chatTabUnselected1.setSize (chatTabUnselected1.width*adjustmentFactor, chatTabUnselected1.height*adjustmentFactor3);
		chatTabUnselected2.setSize (chatTabUnselected1.width, chatTabUnselected1.height);
		
		chatTabselected1.hidden = false;
		chatTabselected1.parentUIObject = chatBoxtab;
		// The legion tab starts selected, and the others start unselected.
		chatTabselected1.positionFromBottomLeft (buttonPos*adjustmentFactor2,-0f);
		// Text is parented to a tab only to centre it, then reparented to chatBoxtab so it slides
		// with the window. The same pattern is used for every tab label and badge.
		platoon_text = text1.addTextInstance("LEGION",0,0,1.2f*adjustmentFactor,0);
		platoon_text.color = GlobalScript.creamColor;
		
		
		platoon_text.parentUIObject = chatTabselected1;
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p"){
			platoon_text.positionFromCenter (0.02f, 0);
			platoon_text.scale = _scale115f;
		}else{
			platoon_text.positionCenter ();
		}
		
		platoon_text.parentUIObject = chatBoxtab;
		chatTabUnselected1.parentUIObject = chatBoxtab;
		chatTabUnselected1.positionFromBottomLeft (buttonPos,0);
		chatTabUnselected1.hidden = true;
		// Each tab badge is positioned on its tab here and stays hidden until a badge method
		// recreates it with a count.
		alert_buttonBgL = commonToolkit.addSprite("Message alert icon.png", 0, 0, -3);
		alert_buttonBgL.setSize(alert_buttonBgL.width*0.8f, alert_buttonBgL.height*0.8f);
		alert_buttonBgL.parentUIObject = chatTabselected1;
		alert_buttonBgL.positionFromCenter(0.01f,0.3f);
		alert_buttonBgL.parentUIObject = chatBoxtab;
		alert_buttonBgL.hidden = true;
		alert_buttonL = text1.addTextInstance ("1", 0, 0, 0.8f, -4);
		alert_buttonL.color = GlobalScript.creamColor;
		alert_buttonL.parentUIObject = alert_buttonBgL;
		alert_buttonL.positionCenter();	
		alert_buttonL.parentUIObject = chatBoxtab;
		alert_buttonL.hidden = true;
		chatTabUnselected2.parentUIObject = chatBoxtab;
		// The global tab is placed one legion-tab width along, plus 2%. For example, a 150-wide
		// tab in a 400-wide window gives 0.375 + 0.02 = 0.395.
		chatTabUnselected2.positionFromBottomLeft (buttonPos,chatTabselected1.width/(chatBoxtab.width)+ 0.02f);
		global_text = text1.addTextInstance("GLOBAL",0,0,1f,0);
		global_text.color = GlobalScript.creamColor;
		global_text.parentUIObject = chatTabUnselected2;
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p"){
			global_text.positionFromCenter (-0.02f, 0);
			global_text.scale = _scale115f;
		}else{
			global_text.positionCenter ();
		}
		
		
		global_text.parentUIObject = chatBoxtab;
		alert_buttonBgG = commonToolkit.addSprite("Message alert icon.png", 0, 0, -3);
		alert_buttonBgG.setSize(alert_buttonBgG.width*0.8f, alert_buttonBgG.height*0.8f);
		alert_buttonBgG.parentUIObject = chatTabUnselected2;
		alert_buttonBgG.positionFromCenter(0.01f,0.3f);
		alert_buttonBgG.parentUIObject = chatBoxtab;
		alert_buttonBgG.hidden = true;
		alert_buttonG = text1.addTextInstance ("1", 0, 0, 0.8f, -4);
		alert_buttonG.color = GlobalScript.creamColor;
		alert_buttonG.parentUIObject = alert_buttonBgG;
		alert_buttonG.positionCenter();	
		alert_buttonG.parentUIObject = chatBoxtab;
		alert_buttonG.hidden = true;
		chatTabselected2.parentUIObject = chatBoxtab;
		chatTabselected2.positionFromBottomLeft (buttonPos*adjustmentFactor2,chatTabUnselected1.width/(chatBoxtab.width) + 0.02f);
		chatTabselected2.hidden = true;
		chatTabselected3 = Toolkit1.addSprite ("Upper selection.png",0,0,-2);
		chatTabselected3.setSize (chatTabselected1.width, chatTabselected1.height);
		chatTabselected3.parentUIObject = chatBoxtab;
		// The inbox tab sits after the legion and global tabs. The selected copy gets a gap of
		// 0.045 and the unselected copy 0.04.
		chatTabselected3.positionFromBottomLeft (buttonPos*adjustmentFactor2,(chatTabUnselected1.width/(chatBoxtab.width)) + (chatTabUnselected2.width/(chatBoxtab.width)) + 0.045f);
		chatTabselected3.hidden = true;
		chatTabUnselected3 = Toolkit1.addSprite ("Upper selected icon small.png",0,0,-1);
		chatTabUnselected3.setSize (chatTabUnselected1.width, chatTabUnselected1.height);
		chatTabUnselected3.parentUIObject = chatBoxtab;
		chatTabUnselected3.positionFromBottomLeft (buttonPos,(chatTabselected1.width/(chatBoxtab.width)) + (chatTabUnselected2.width/(chatBoxtab.width)) + 0.04f);
		inbox_text = text1.addTextInstance("INBOX",0,0,1f,-2);
		inbox_text.color = GlobalScript.creamColor;
		inbox_text.parentUIObject = chatTabUnselected3;
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p"){
			inbox_text.positionFromCenter (-0.02f, 0);
			inbox_text.scale = _scale115f;
		}else{
			inbox_text.positionCenter ();
		}
		inbox_text.parentUIObject = chatBoxtab;
		
		alert_buttonBgI = commonToolkit.addSprite("Message alert icon.png", 0, 0, -3);
		alert_buttonBgI.setSize(alert_buttonBgI.width*0.8f, alert_buttonBgI.height*0.8f);
		alert_buttonBgI.parentUIObject = chatTabUnselected3;
		alert_buttonBgI.positionFromCenter(0.01f,0.3f);
		alert_buttonBgI.parentUIObject = chatBoxtab;
		alert_buttonBgI.hidden = true;
		alert_buttonI = text1.addTextInstance ("1", 0, 0, 0.8f, -4);
		alert_buttonI.color = GlobalScript.creamColor;
		alert_buttonI.parentUIObject = alert_buttonBgI;
		alert_buttonI.positionCenter();	
		alert_buttonI.parentUIObject = chatBoxtab;
		alert_buttonI.hidden = true;
		// Kept hidden. OnGUI uses only its size for each row's rank icon, which is drawn from
		// rank_image.
		rankImage = commonToolkit.addSprite("Rank symbol "+(GlobalScript.RankIndex + 1)+".png",0,0,-1);
		rankImage.setSize (rankImage.width*0.54f, rankImage.height*0.54f);
		rankImage.hidden = true;
		// Without a legion image the bear symbol is used, tinted gray. The sprite stays hidden;
		// OnGUI uses its size for the legion symbols in rows.
		platoonImage = platoonsymbolkit.addSprite(GlobalScript.myLegionImage.Equals("Default")? "Bear.png": GlobalScript.myLegionImage,0,0,-1);
		if(GlobalScript.myLegionImage.Equals("Default"))
		{
			platoonImage.color=Color.gray;
		}
		platoonImage.setSize (platoonImage.width*0.65f, platoonImage.height*0.65f);
		platoonImage.hidden = true;
		loadDetailsofPerson();
		
		
		// chatBox is a hidden bar whose rectangle OnGUI uses to place the typed text, and chatTab
		// is the visible input box. Both start at the closed position and slide with the window.
		if (SceneLoader.DEVICEFACTOR == "_ipad2" || SceneLoader.DEVICEFACTOR == "_ipad3") {
			chatBox = commonToolkit.addSprite ("platoonOptionBg.png",0,0);
			chatBox.setSize (Screen.width * 0.37f, Screen.height * 0.07f);
			chatBox.positionFromTopRight(0.1f, 1.015f);
			chatBox.hidden = true;
			chatTab = Toolkit1.createBackground ("chat box.png", Screen.width*0.285f, Screen.height*0.057f, 1);
			chatTab.positionFromTopRight(0.1055f,1.105f);
		} else if (SceneLoader.DEVICEFACTOR == "_iphone4") {
			chatBox = commonToolkit.createBackground ("platoonOptionBg.png",0,0,3);
			chatBox.setSize(scrnWidth*0.345f, Screen.height*0.07f);
			chatBox.positionFromTopRight(0.1f, 1.015f);
			chatBox.hidden = true;
			chatTab = Toolkit1.createBackground ("chat box.png", scrnWidth*0.25f, Screen.height*0.0645f, 1);
			chatTab.positionFromTopRight(0.106f,1.103f);
		} else if (SceneLoader.DEVICEFACTOR == "_iphone5") {
			chatBox = commonToolkit.createBackground ("platoonOptionBg.png",0,0,3);
			chatBox.setSize(scrnWidth*0.345f, Screen.height*0.07f);
			chatBox.positionFromTopRight(0.1f, 1.015f);
			chatBox.hidden = true;
			chatTab = Toolkit1.createBackground ("chat box.png", scrnWidth*0.25f, Screen.height*0.0645f, 1);
			chatTab.positionFromTopRight(0.106f,1.095f);
		} else if (SceneLoader.DEVICEFACTOR == "_iphone6") {
			chatBox = commonToolkit.createBackground ("platoonOptionBg.png",0,0,Color.clear,1);
			chatBox.setSize(388.125f, Screen.height*0.07f);
			chatBox.positionFromTopRight(0.1f, 1.015f);
			chatBox.hidden = true;
			chatTab = Toolkit1.createBackground ("chat box.png", 281.25f, Screen.height*0.0645f, 1);
			chatTab.positionFromTopRight(0.106f,1.1f);
		} else if (SceneLoader.DEVICEFACTOR == "_iphone6p") {
			chatBox = commonToolkit.createBackground ("platoonOptionBg.png",0,0,Color.clear,1);
			chatBox.setSize((1620f*(Screen.width/1920f))*0.345f, Screen.height*0.07f);
			chatBox.positionFromTopRight(0.1f, 1.015f);
			chatBox.hidden = true;
			chatTab = Toolkit1.createBackground ("chat box.png", (1620f*(Screen.width/1920f))*0.25f, Screen.height*0.0645f, 1);
			chatTab.positionFromTopRight(0.106f,1.1f);
		}

		// The send button and its label are placed against chatBox, then reparented to chatBoxtab
		// so they move with the window.
		sendButton = UIButton.create( Toolkit1, "sent button.png","sent button.png",0,0,-1);
		sendButton.showScaleAnim=true;
		sendButton.parentUIObject = chatBox;
		sendButton.positionFromRight(0.015f);
		sendButton.setName("send");
		sendButton.onTouchUpInside += onTouchUpInsideButton;
		sendButton.touchDownSound = buttonSound;
		sendText = text1.addTextInstance("SEND",0,0,1f,-2);
		sendText.color = GlobalScript.creamColor;
		sendText.parentUIObject = sendButton;
		sendText.positionCenter();
		sendText.parentUIObject = chatBoxtab;
		sendButton.parentUIObject = chatBoxtab;
		// Covers the input box; its name "DB3" opens the keyboard.
		dummyButton3 = UIButton.create( Toolkit1, "chat box.png","chat box.png",0,0);
		dummyButton3.setSize (chatTab.width, chatTab.height);
		dummyButton3.positionFromTopLeft(0.1055f,0);
		dummyButton3.color = dummyBtNColor;
		dummyButton3.onTouchUpInside += onTouchUpInsideButton;
		dummyButton3.setName("DB3");
		// The tab hit areas are 1.2 times taller than a tab and scaled by adjustmentFactor. The
		// inbox hit area is 70% as wide.
		dummyButton1 = UIButton.create( Toolkit1, "Upper selection.png","Upper selection.png",0,0,-1);
		dummyButton1.setSize (dummyButton1.width*adjustmentFactor, dummyButton1.height*1.2f*adjustmentFactor);
		dummyButton1.parentUIObject = chatBoxtab;
		dummyButton1.positionFromBottomLeft (0.98f,-0.15f);
		dummyButton1.color = dummyBtNColor;
		dummyButton1.onTouchUpInside += onTouchUpInsideButton;
		dummyButton1.setName("DB1");
		dummyButton2 = UIButton.create( Toolkit1, "Upper selection.png","Upper selection.png",0,0,-1);
		dummyButton2.setSize (dummyButton2.width*adjustmentFactor, dummyButton2.height*1.2f*adjustmentFactor);
		dummyButton2.parentUIObject = chatBoxtab;
		dummyButton2.positionFromBottomLeft (0.98f,(dummyButton1.width/(chatBoxtab.width)) - 0.035f);
		dummyButton2.color = dummyBtNColor;
		dummyButton2.onTouchUpInside += onTouchUpInsideButton;
		dummyButton2.setName("DB2");
		dummyButton1.touchDownSound = ((AudioClip)buttonSound);
		dummyButton2.touchDownSound = ((AudioClip)buttonSound);
		inboxDummyButton = UIButton.create( Toolkit1, "Upper selection.png","Upper selection.png",0,0,-1);
		inboxDummyButton.setSize (inboxDummyButton.width*0.7f*adjustmentFactor, inboxDummyButton.height*1.2f*adjustmentFactor);
		inboxDummyButton.parentUIObject = chatBoxtab;
		inboxDummyButton.positionFromBottomLeft (0.98f,((dummyButton1.width + dummyButton2.width)/(chatBoxtab.width)) - 0.12f);
		inboxDummyButton.color = dummyBtNColor;
		inboxDummyButton.onTouchUpInside += onTouchUpInsideButton;
		inboxDummyButton.setName("DBinbox");
		inboxDummyButton.touchDownSound = ((AudioClip)buttonSound);

		// Badge for the chat button. show_other_alert destroys and recreates it whenever it draws
		// a count.
		alert_buttonBg = commonToolkit.addSprite("Message alert icon.png", 0, 0);
		alert_buttonBg.parentUIObject = chatButton;
		alert_buttonBg.positionFromBottomLeft(0.75f,0.3f);
		alert_buttonBg.hidden = true;
		
		alert_button = text1.addTextInstance (string.Empty, 0, 0, 1);
		alert_button.color = GlobalScript.creamColor;
		alert_button.parentUIObject = chatButton;
		alert_button.positionFromBottomLeft(0.75f,0.3f);
		alert_button.hidden = true;
		
		
		// Line under the tab header: 98% of the window wide and 2 pixels high.
		seprationLine = commonToolkit.addSprite("Line.png", 0, 0);
		seprationLine.setSize(chatBoxtab.width * 0.98f, 2);
		seprationLine.color=GlobalScript.creamColor;
		seprationLine.positionFromTopRight (0.245f,1.008f);
		if(SceneLoader.Device_Type==DeviceResolutionType.Iphone) {
			seprationLine.positionFromTopRight (0.245f,1.013f);
		}
		linepos0 = seprationLine.localPosition;
		
		// First fetches. With empty lists, the legion request starts at serial 0, the global
		// request asks for room "0" when no room is known, and the inbox request starts from the
		// saved inbox count.
		show_message_local ();
		show_message_global ();
		show_message_Inbox ();
		
		// These starting positions are where every close animation returns the parts. Opening
		// offsets them by 98% of the window width.
		chatbuttonpos0 = chatButton.localPosition;
		boxtabpos0 = chatBoxtab.localPosition;
		chatboxpos0 = chatBox.localPosition;
		backgroundpos0 = chattabBackGround.localPosition;
		chattabpos0 = chatTab.localPosition;

		font_margin = 0 * device_int;

		// When chat has already loaded once, this copy deactivates itself right after setup.
		if(GlobalScript.loadedChatOnce)
		{
			GlobalScript.loadedChatOnce=false;
			this.gameObject.SetActive(false);

		}
	}
	
	
	/// <summary>
	/// Callback for onDataLoaded7 after load_myData_personal. It reads data.legion from the profile
	/// and builds the legion header the first time a legion is found, then allows text input. It
	/// runs again on each profile reload until DeleteMsG takes the callback over.
	/// </summary>
	public void Load_PersonalData ()
	{
		Hashtable data = (Hashtable)parseData.myPersonalProfile ["data"];
		Hashtable myHash = (Hashtable)data ["legion"];
		// An id of "0" means no legion. The info button and legion symbol are built only once,
		// while InfoButton is still null.
		if (parseData.myPersonalProfile != null && myHash["id"].ToString() !="0" && InfoButton == null) {
			
			// The legion id is also made available through GlobalScript.
			GlobalScript.legionID=myHash["id"].ToString();
			InfoButton = UIButton.create( Toolkit1, "Info_icon.png","Info_icon.png",0,0,-2);
			InfoButton.setSize (InfoButton.width*0.9f,InfoButton.height*0.9f);
			InfoButton.showScaleAnim=true;
			InfoButton.onTouchUpInside += onTouchUpInsideButton;
			InfoButton.touchDownSound = ((AudioClip)buttonSound);
			InfoButton.parentUIObject = chatBoxtab;
			InfoButton.positionFromTopLeft (platoonYpos,0.05f);
			InfoButton.setName("info");
			platoonSign = platoonsymbolkit.addSprite(myHash["symbol"].ToString(),0,0,-2);
			platoonSign.parentUIObject = chatBoxtab;
			platoonSign.setSize(platoonSign.width * 0.9f, platoonSign.height * 0.9f);
			platoonSign.positionFromTopRight (platoonYpos,0.05f);
			platoonSign.parentUIObject = chatBoxtab;
		}
		
		personalInfoLOaded = true;
		
		canTakeInput = true;
	}
	/// <summary>
	/// Layout with no legion header, used for the inbox tab and when the player has no legion. The
	/// input bar jumps back to its resting spot in 0.01 s, and SEND and the input hit area are
	/// hidden. The separation line moves up to 10% from the top.
	/// </summary>
	public void Hide_data() {
		UIObjectAnimation newAnim = chatBox.positionTo(0.01f, chatboxpos0, Easing.Exponential.easeOut);
		UIObjectAnimation newAnim2 = chatTab.positionTo(0.01f, chattabpos0, Easing.Exponential.easeOut);
		sendText.hidden = true;
		sendButton.hidden = true;
		dummyButton3.hidden = true;

		seprationLine.positionFromTopRight (0.1f,1.008f);
		if(SceneLoader.Device_Type==DeviceResolutionType.Iphone) {
			seprationLine.positionFromTopRight (0.1f,1.013f);
		}
		// linepos0 is taken again at the new height before the line slides out, so later close
		// animations return the line to this height.
		linepos0=seprationLine.localPosition;
		seprationLine.positionTo(0.2f,linepos0+Vector3.right*chatBoxtab.width*0.98f,Easing.Exponential.easeOut);
		if(InfoButton != null) {
			InfoButton.hidden = true;
			platoonSign.hidden = true;
			seprationLine.hidden = false;
		}
	}
	
	/// <summary>
	/// Layout for the global tab: the legion header is hidden and the line sits at 18.5% from the
	/// top. The input bar is left where it is.
	/// </summary>
	void hide_platoonData() {
		
		seprationLine.positionFromTopRight (0.185f,1.008f);
		if(SceneLoader.Device_Type==DeviceResolutionType.Iphone) {
			seprationLine.positionFromTopRight (0.185f,1.013f);
		}
		linepos0=seprationLine.localPosition;
		seprationLine.positionTo(0.185f,linepos0+Vector3.right*chatBoxtab.width*0.98f,Easing.Exponential.easeOut);
		if(InfoButton != null) {
			InfoButton.hidden = true;
			platoonSign.hidden = true;
			seprationLine.hidden = false;
		}
	}
	
	/// <summary>
	/// Layout for the legion tab. With a legion header the line sits under it at 24.5%; without
	/// one, at 10%. The header is shown when it exists.
	/// </summary>
	void show_platoonData() {
		
		if (InfoButton != null) {
			seprationLine.positionFromTopRight (0.245f,1.008f);
			if(SceneLoader.Device_Type==DeviceResolutionType.Iphone) {
				seprationLine.positionFromTopRight (0.245f,1.013f);
			}
			linepos0=seprationLine.localPosition;
			seprationLine.positionTo(0.2f,linepos0+Vector3.right*chatBoxtab.width*0.98f,Easing.Exponential.easeOut);
		} else {
			
			seprationLine.positionFromTopRight (0.1f,1.008f);
			if(SceneLoader.Device_Type==DeviceResolutionType.Iphone) {
				seprationLine.positionFromTopRight(0.1f,1.013f);
			}
			linepos0=seprationLine.localPosition;
			seprationLine.positionTo(0.2f,linepos0+Vector3.right*chatBoxtab.width*0.98f,Easing.Exponential.easeOut);
		}
		if(InfoButton != null) {
			InfoButton.hidden = false;
			platoonSign.hidden = false;
			seprationLine.hidden = false;
		}
	}
	
	/// <summary>
	/// Brings the input bar to its open spot in 0.01 s, shows SEND and the input hit area, and puts
	/// the line back under the legion header at 24.5%.
	/// </summary>
	public void show_data() {
		
		UIObjectAnimation newAnim = chatBox.positionTo(0.01f, chatboxpos0+Vector3.right*chatBoxtab.width*0.98f, Easing.Exponential.easeOut);
		UIObjectAnimation newAnim2 = chatTab.positionTo(0.01f, chattabpos0+Vector3.right*chatBoxtab.width*0.98f, Easing.Exponential.easeOut);
		sendText.hidden = false;
		sendButton.hidden = false;
		dummyButton3.hidden = false;
		
		seprationLine.positionTo(0.2f,linepos0+Vector3.right*chatBoxtab.width*0.98f,Easing.Exponential.easeOut);
		linepos0=seprationLine.localPosition;
		
		seprationLine.positionTo(0.2f,linepos0+Vector3.right*chatBoxtab.width*0.98f,Easing.Exponential.easeOut);
		
		seprationLine.positionFromTopRight (0.245f,1.008f);
		if(SceneLoader.Device_Type==DeviceResolutionType.Iphone) {
			seprationLine.positionFromTopRight (0.245f,1.013f);
		}
		
		if(InfoButton != null) {
			InfoButton.hidden = false;
			platoonSign.hidden = false;
			seprationLine.hidden = false;
		}
	}
	
	/// <summary>
	/// The chat-button count is visible only while the panel is closed.
	/// </summary>
	public void show_alert() {
		if (!once) {
			alert_button.hidden=false;
			
		}
		if (once) {
			alert_button.hidden=true;
		}
	}
	/// <summary>
	/// Callback for inbox data. It is also called after legion data, after opening, by DeleteMsG
	/// and by show_message_Inbox. It redraws the tab badges for the active tab and rebuilds the
	/// chat-button badge.
	/// </summary>
	void show_other_alert ()
	{
		// With the legion tab active, show_alertGI adds the inbox badge; with the global tab
		// active, show_alertLI adds both badges. With the inbox tab active, no tab badge is
		// redrawn here.
		if (parseData.inbox != null && parseData.inbox.Count > 0) {
			if(legionChat)
				show_alertGI ();
			else if(globalChat)
				show_alertLI ();
		}
		
		if (alert_button1 == null && dataForScroll != null  && parseData.inbox != null) {
			// The chat-button badge shows inbox.Count + dataForScroll.Count - platoon_count -
			// inbox_msgCount. It appears only when the panel is closed and the value is 1 to 99.
			// For example, 3 + 20 - 18 - 2 = 3.
			if (parseData.inbox.Count + dataForScroll.Count - platoon_count - inbox_msgCount > 0 && once == false && parseData.inbox.Count + dataForScroll.Count - platoon_count - inbox_msgCount < 100) {
				// The badge sprite and text are destroyed and made again on each call, so repeated
				// callbacks do not stack badges.
				if(alert_buttonBg != null) {
					alert_buttonBg.destroy ();
				}
				alert_buttonBg = null;
				alert_buttonBg = commonToolkit.addSprite("Message alert icon.png", 0, 0);
				alert_buttonBg.parentUIObject = chatButton;
				alert_buttonBg.positionFromBottomRight(-0.23f,-0.23f);
				alert_button.clear ();
				alert_button = text1.addTextInstance (string.Empty + (parseData.inbox.Count + dataForScroll.Count - platoon_count - inbox_msgCount), 0, 0, 1f, 2);
				alert_button.color = GlobalScript.creamColor;
				alert_button.parentUIObject = alert_buttonBg;
				alert_button.positionCenter ();
				alert_buttonBg.hidden = false;
				alert_button.parentUIObject = chatButton;
			} else if (parseData.inbox.Count + dataForScroll.Count - platoon_count - inbox_msgCount >= 100 && !once) {
				if(alert_buttonBg != null) {
					alert_buttonBg.destroy ();
				}
				alert_buttonBg = null;
				alert_buttonBg = commonToolkit.addSprite("Message alert icon.png", 0, 0);
				alert_buttonBg.parentUIObject = chatButton;
				alert_buttonBg.positionFromBottomLeft (0.75f,0.3f);
				alert_button.clear ();
				alert_button = text1.addTextInstance (string.Empty, 0, 0, 0.6f, 2);
				alert_button.color = GlobalScript.creamColor;
				alert_button.parentUIObject = alert_buttonBg;
				alert_button.positionCenter ();
				alert_buttonBg.hidden = false;
				alert_button.parentUIObject = chatButton;
			}
			
		}
	}
	public void show_inbox_alert() {
	}
	/// <summary>
	/// Callback for legion data. Each entry of localMessage["data"] is read from the last index to
	/// the first and turned into a scrollContent with name, message, age, serial, status and rank
	/// UV rect, then appended to dataForScroll. Name and message heights are added to
	/// totalHeightOfChat, and then the unread counters and badges are updated.
	/// </summary>
	public void add_newChatMessage() {
		locallist = (ArrayList)parseData.localMessage["data"];
		Debug.Log("LocalList count:::"+locallist.Count);

		for(var i = locallist.Count -1 ;i >= 0;i--) {
			localhash= (Hashtable)locallist[i];
			scrollContent temphere = new scrollContent();
			temphere.name = new LabelInfo();
			temphere.message = new LabelInfo();

			if(localhash.ContainsKey("sender_user_name")) {
				
				temphere.name.Label = localhash["sender_user_name"].ToString();
			} else {
				
				temphere.name.Label=string.Empty;
			}
			
			
			
			// Names are measured with custom style 9, the style OnGUI draws them in.
			temphere.name.height=guiSkin.customStyles[9].CalcSize(new GUIContent(temphere.name.Label)).y;
			temphere.name.width=guiSkin.customStyles[9].CalcSize(new GUIContent(temphere.name.Label)).x;
			totalHeightOfChat=totalHeightOfChat+temphere.name.height;
			temphere.message.type = localhash["message_type"].ToString();
			
			// A join request also reserves height for its Accept and Reject buttons.
			if(temphere.message.type == "Request") {
				
				totalHeightOfChat += yellowButton.height*0.4f*device_int;
			}
			Debug.Log("chat_message type:::"+temphere.message.type + " serial number of msg:::" + int.Parse(localhash["serial_number"].ToString()));
			
			// _legionSNo keeps the highest serial seen. show_message_local asks the server for
			// legion chat from that serial onward.
			if(_legionSNo < int.Parse(localhash["serial_number"].ToString())) 
				_legionSNo = int.Parse(localhash["serial_number"].ToString());
			// client_msg bodies are JSON. msg_id picks a localized text in the system language
			// through parseData.
			if(temphere.message.type=="client_msg") {
				Debug.Log(string.Empty);
				Hashtable myhash = MiniJSON.hashtableFromJson(localhash["message_body"].ToString());
				// A tag is put in front of the localized text except for msg_id "2". That id is
				// the one sent after a join is accepted from the inbox.
				if(myhash.ContainsKey("tag") && myhash["msg_id"].ToString()!="2")
				{    
					
					temphere.message.Label=myhash["tag"].ToString()+string.Empty+ parseData.getMessageInLanguage(int.Parse(myhash["msg_id"].ToString()), Application.systemLanguage.ToString(), string.Empty, string.Empty);
				}
				else
					temphere.message.Label=parseData.getMessageInLanguage(int.Parse(myhash["msg_id"].ToString()), Application.systemLanguage.ToString(), string.Empty, string.Empty);
			}
			else if(temphere.message.type=="Response") {
				Hashtable myhash = MiniJSON.hashtableFromJson(localhash["message_body"].ToString());
				if(myhash.Contains("msg")) {
					Debug.Log("myhash msg is MSG********"+myhash["msg"].ToString());
					temphere.message.Label=myhash["msg"].ToString();
				} else {
					Debug.Log("here in else");
					temphere.message.Label = string.Empty;
					temphere.name.Label = string.Empty;
				}
				// A Response carries, in msgNo, the serial of a legion message to remove. OnGUI
				// drops the matching entry when it next draws the legion tab.
				serial_numberTodelete = int.Parse(myhash["msgNo"].ToString());
			}
			
			else if(temphere.message.type!="Response") {
				// Any other type uses the body text as it is.
				temphere.message.Label=localhash["message_body"].ToString();
			}
			temphere.senderUserId=int.Parse(localhash["sender_user_id"].ToString());
			// OFT sizes the message at 75% of the window width, the width OnGUI draws messages at.
			// The resulting message.height is then added to the total.
			OFT.updateWidthHeight(temphere, guiSkin.customStyles[9], chatBoxtab.width * 0.75f);
			totalHeightOfChat = totalHeightOfChat + temphere.message.height;
			
			if(localhash.ContainsKey("message_time")) {
				// message_time is an age in seconds, split into whole days, hours, minutes and
				// seconds through the fractional parts. For example, 90061 s is 1.0424 days,
				// giving 1d 1h 1m about 1s. Float rounding can shift the last field by one.
				temphere.timeOfMsgDay = float.Parse(localhash["message_time"].ToString())/60/60/24;
				temphere.timeOfMsgHrs = (temphere.timeOfMsgDay - (int)temphere.timeOfMsgDay)*24;
				temphere.timeOfMsgMin = (temphere.timeOfMsgHrs - (int)temphere.timeOfMsgHrs)*60;
				temphere.timeOfMsgSec = (int)((temphere.timeOfMsgMin - (int)temphere.timeOfMsgMin)*60);
				temphere.timeOfMsgHrs = (int)temphere.timeOfMsgHrs;
				temphere.timeOfMsgMin = (int)temphere.timeOfMsgMin;
				temphere.timeOfMsgDay = (int)temphere.timeOfMsgDay;
			}
			temphere.serial_number = int.Parse(localhash["serial_number"].ToString());
			// Join requests get no status label.
			if(temphere.message.type != "Request" && localhash.ContainsKey("status_in_legion")) {
				temphere.statusOfMember = localhash["status_in_legion"].ToString();
			} else {
				temphere.statusOfMember = string.Empty;
			}
			// PersonelProfile.Load_rank turns the rank field into a key of
			// commonToolkit.textureDetails. The rect stores that texture's UV corner and size,
			// which OnGUI later uses to draw the icon from rank_image.
			UITextureInfo t0 = commonToolkit.textureDetails[PersonelProfile.Load_rank(localhash["rank"].ToString())];
			temphere.message.rankRect = new Rect(t0.uvRect.lowerLeftUV.x,t0.uvRect.lowerLeftUV.y,t0.uvRect.uvDimensions.x,t0.uvRect.uvDimensions.y);
			// Responses and nameless entries are not kept as rows. They only add to the height
			// and, for a Response, set serial_numberTodelete.
			if(temphere.message.type != "Response" && localhash.ContainsKey("sender_user_name")) {
				dataForScroll.Add(temphere);
			}
		}
		// When the first entry's serial differs from the stored one, the legion unread counters
		// restart from zero. This makes the badge count from the new list.
		if(platoon_last_serialno != dataForScroll[0].serial_number) {
			platoon_last_serialno = dataForScroll[0].serial_number;
			platoon_count = 0;
			platoon_msgCount = 0;
		}
		// While the panel is open, everything loaded counts as read.
		if(once == true)
			platoon_count = dataForScroll.Count;
		show_other_alert ();
		if(globalChat) {
			show_alertLI ();
		} else if(inboxChat) {
			show_alertLG ();
		}
	}
	/// <summary>
	/// Callback for global data. It reads globlalMessage["data"] from the last index to the first
	/// and handles a mute entry or a room-id entry. Each named message is appended to
	/// dataForScrollGlobal with its legion name and symbol rect. It changes no badge.
	/// </summary>
	public void add_newChatMessageGlobal() {
		globallist = (ArrayList)parseData.globlalMessage["data"];
		for(var i = globallist.Count -1 ;i >= 0;i--) {

			globalhash= (Hashtable)globallist[i];
			// A blockTimer entry means the player is muted in global chat. The loop stops there
			// and ignores the rest of that response.
			if(globalhash.ContainsKey("blockTimer")) {
				block_timmer = int.Parse(globalhash["blockTimer"].ToString());
				break;
			}


			// When no room is known, the entry at index 0 of the response gives the room id and
			// the serial number. That starts a follow-up global fetch instead of being shown as a
			// message.
			if (chatroomId == 0 && i == 0) {
				chatroomId = int.Parse(globalhash["chat_room_id"].ToString());
				serialGlobalChatno = int.Parse (globalhash ["serial_number"].ToString ());
				show_message_global (serialGlobalChatno);
			}
			else if (globalhash.ContainsKey ("sender_user_name")) {
				
				scrollContent temphere = new scrollContent ();
				temphere.name = new LabelInfo ();
				temphere.message = new LabelInfo ();
				temphere.platoonName = new LabelInfo();
				if (globalhash.ContainsKey ("sender_user_name")) {
					temphere.name.Label = globalhash ["sender_user_name"].ToString ();

				} else {
					temphere.name.Label = string.Empty;
				}
				temphere.name.height = guiSkin.customStyles [9].CalcSize (new GUIContent (temphere.name.Label)).y;
				temphere.name.width = guiSkin.customStyles [9].CalcSize (new GUIContent (temphere.name.Label)).x;
				totalHeightOfChatGlobal = totalHeightOfChatGlobal + temphere.name.height;
				
				// Without a sender id the entry keeps id 0. The report popup compares that id with
				// the player's own.
				if (globalhash.ContainsKey ("sender_user_id")) {
					temphere.senderUserId = int.Parse (globalhash ["sender_user_id"].ToString ());
				}
				
				temphere.message.Label = globalhash ["message_body"].ToString ();
				
				OFT.updateWidthHeight (temphere, guiSkin.customStyles [9], chatBoxtab.width * 0.75f);
				totalHeightOfChatGlobal = totalHeightOfChatGlobal + temphere.message.height;
				
				if (globalhash.ContainsKey ("message_time")) {
					temphere.timeOfMsgDay = float.Parse (globalhash ["message_time"].ToString ()) / 60 / 60 / 24;
					temphere.timeOfMsgHrs = (temphere.timeOfMsgDay - (int)temphere.timeOfMsgDay) * 24;
					temphere.timeOfMsgMin = (temphere.timeOfMsgHrs - (int)temphere.timeOfMsgHrs) * 60;
					temphere.timeOfMsgSec = (int)((temphere.timeOfMsgMin - (int)temphere.timeOfMsgMin) * 60);
					temphere.timeOfMsgHrs = (int)temphere.timeOfMsgHrs;
					temphere.timeOfMsgMin = (int)temphere.timeOfMsgMin;
					temphere.timeOfMsgDay = (int)temphere.timeOfMsgDay;
				}
				UITextureInfo t0 = commonToolkit.textureDetails [PersonelProfile.Load_rank (globalhash ["rank"].ToString ())];
				
				temphere.message.rankRect = new Rect (t0.uvRect.lowerLeftUV.x, t0.uvRect.lowerLeftUV.y, t0.uvRect.uvDimensions.x, t0.uvRect.uvDimensions.y);
				
				// A legion name adds its own line height. Its symbol key must exist in
				// platoonsymbolkit.textureDetails.
				if(globalhash.ContainsKey("legion_name")) {
					temphere.platoonName.Label = globalhash["legion_name"].ToString ();
					temphere.platoonName.height = guiSkin.customStyles [9].CalcSize (new GUIContent (temphere.platoonName.Label)).y;
					temphere.platoonName.width = guiSkin.customStyles [9].CalcSize (new GUIContent (temphere.platoonName.Label)).x;
					totalHeightOfChatGlobal = totalHeightOfChatGlobal + temphere.platoonName.height;
					UITextureInfo t01= platoonsymbolkit.textureDetails[globalhash["legion_symbol"].ToString ()];
					temphere.platoonName.rankRect = new Rect (t01.uvRect.lowerLeftUV.x, t01.uvRect.lowerLeftUV.y, t01.uvRect.uvDimensions.x, t01.uvRect.uvDimensions.y);
				} else {
					// Without a legion the name is empty, which OnGUI reads as no legion line.
					temphere.platoonName.Label = string.Empty;
					temphere.platoonName.height = 0f;
					temphere.platoonName.width = 0f;
					totalHeightOfChatGlobal = totalHeightOfChatGlobal + temphere.platoonName.height;
					temphere.platoonName.rankRect = new Rect(0f, 0f, 0f, 0); 
				}
				dataForScrollGlobal.Add (temphere);
			}

		}
	}
	
	/// <summary>
	/// Runs when the close slide ends, so the close button stays until the window is back at its
	/// resting spot.
	/// </summary>
	void WindowAnimCompleted() {
		crossBtn.hidden=true;
	}
	/// <summary>
	/// Shows the legion badge on the unselected legion tab and redraws INBOX as the selected tab.
	/// It is used when the inbox tab is active.
	/// </summary>
	void show_alertLG() {
		// The legion badge shows dataForScroll.Count - platoon_msgCount, drawn only when that is
		// between 1 and 99.
		if (dataForScroll.Count-platoon_msgCount > 0 && dataForScroll.Count-platoon_msgCount < 100) {
			// LEGION is remade at the unselected size 1 on the unselected tab, offset from centre
			// to leave room for the badge.
			platoon_text.clear ();
			platoon_text = text1.addTextInstance ("LEGION", 0, 0, 1f, 0);
			platoon_text.color = GlobalScript.creamColor;
			platoon_text.parentUIObject = chatTabUnselected1;
			if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p"){
				platoon_text.positionFromCenter (-0.02f, -0.1f);
				platoon_text.scale = _scale115f;
			}else{
				platoon_text.positionFromCenter (0.02f, -0.1f);
			}
			
			platoon_text.parentUIObject = chatBoxtab;
			// The old badge sprite is destroyed before a new one is made, so only one exists.
			if (alert_buttonBgL != null) {
				alert_buttonBgL.destroy ();
			}
			alert_buttonBgL = commonToolkit.addSprite ("Message alert icon.png", 0, 0, -3);
			if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p"){
				alert_buttonBgL.setSize (alert_buttonBgL.width * 0.7f, alert_buttonBgL.height * 0.7f);
			}else{
				alert_buttonBgL.setSize (alert_buttonBgL.width * 0.8f, alert_buttonBgL.height * 0.8f);
			}
			alert_buttonBgL.parentUIObject = chatTabUnselected1;
			if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p"){
				alert_buttonBgL.positionFromCenter (-0.02f, 0.37f);
			}else{
				alert_buttonBgL.positionFromCenter (0.01f,0.36f);
			}
			alert_buttonBgL.parentUIObject = chatBoxtab;
			alert_buttonL.clear ();
			alert_buttonL = text1.addTextInstance (string.Empty + (dataForScroll.Count - platoon_msgCount), 0, 0, 0.8f, -4);
			alert_buttonL.color = GlobalScript.creamColor;
			alert_buttonL.parentUIObject = alert_buttonBgL;
			alert_buttonL.positionCenter ();
			
			alert_buttonL.parentUIObject = chatBoxtab;
		}

		// INBOX is redrawn as the selected tab whether or not a legion badge was drawn.
		inbox_text.clear ();
		inbox_text = text1.addTextInstance ("INBOX", 0, 0, 1.2f*adjustmentFactor, 0);
		inbox_text.color = GlobalScript.creamColor;
		inbox_text.parentUIObject = chatTabselected3;
		
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p"){
			inbox_text.positionFromCenter (0.02f, 0);
			inbox_text.scale = _scale115f;
		}else{
			inbox_text.positionCenter ();
		}
		inbox_text.parentUIObject = chatBoxtab;
	}
	/// <summary>
	/// Redraws LEGION as the selected tab and shows the inbox badge. It is used when the legion tab
	/// is active.
	/// </summary>
	void show_alertGI() {
		// LEGION is always redrawn here at the selected size 1.2 * adjustmentFactor.
		platoon_text.clear ();
		platoon_text = text1.addTextInstance ("LEGION", 0, 0, 1.2f*adjustmentFactor, 0);
		platoon_text.color = GlobalScript.creamColor;
		platoon_text.parentUIObject = chatTabselected1;
		
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p"){
			platoon_text.positionFromCenter (0.02f, 0);
			platoon_text.scale = _scale115f;
		}else{
			platoon_text.positionCenter ();
		}
		platoon_text.parentUIObject = chatBoxtab;
		
		
		// The inbox badge shows inbox.Count - inbox_msgCount, within the same 1 to 99 range.
		if (parseData.inbox.Count - inbox_msgCount > 0 && parseData.inbox.Count - inbox_msgCount < 100) {
			// INBOX is remade at size 1 on the unselected inbox tab, with room for the badge.
			inbox_text.clear ();
			inbox_text = text1.addTextInstance ("INBOX", 0, 0, 1f, 0);
			inbox_text.color = GlobalScript.creamColor;
			inbox_text.parentUIObject = chatTabUnselected3;
			
			if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p"){
				inbox_text.positionFromCenter (-0.02f, -0.1f);
				inbox_text.scale = _scale115f;
			}else{
				inbox_text.positionFromCenter (0.02f, -0.1f);
			}

			inbox_text.parentUIObject = chatBoxtab;
			if (alert_buttonBgI != null) {
				alert_buttonBgI.destroy ();
			}
			alert_buttonBgI = commonToolkit.addSprite ("Message alert icon.png", 0, 0, -3);
			if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p"){
				alert_buttonBgI.setSize (alert_buttonBgI.width * 0.7f, alert_buttonBgI.height * 0.7f);
			}else{
				alert_buttonBgI.setSize (alert_buttonBgI.width * 0.8f, alert_buttonBgI.height * 0.8f);
			}
			alert_buttonBgI.parentUIObject = chatTabUnselected3;
			if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p"){
				alert_buttonBgI.positionFromCenter ( -0.02f, 0.37f);
			}else{
				alert_buttonBgI.positionFromCenter (0.01f, 0.36f);
			}
			
			alert_buttonBgI.parentUIObject = chatBoxtab;
			alert_buttonI.clear ();
			alert_buttonI = text1.addTextInstance (string.Empty + (parseData.inbox.Count - inbox_msgCount), 0, 0, 0.8f, -4);
			alert_buttonI.color = GlobalScript.creamColor;
			alert_buttonI.parentUIObject = alert_buttonBgI;
			alert_buttonI.positionCenter ();
			
			alert_buttonI.parentUIObject = chatBoxtab;
		}
	}
	
	/// <summary>
	/// Used when the global tab is active, so both the legion and inbox tabs are drawn unselected,
	/// with badges.
	/// </summary>
	void show_alertLI() {
		// Legion badge, drawn only for counts 1 to 99, the same as in show_alertLG.
		if (dataForScroll.Count - platoon_msgCount > 0 && dataForScroll.Count -platoon_msgCount < 100) {
			platoon_text.clear ();
			platoon_text = text1.addTextInstance ("LEGION", 0, 0, 1f, 0);
			platoon_text.color = GlobalScript.creamColor;
			platoon_text.parentUIObject = chatTabUnselected1;
			
			if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p"){
				platoon_text.positionFromCenter (-0.02f, -0.1f);
				platoon_text.scale = _scale115f;
			}else{
				platoon_text.positionFromCenter (0.02f, -0.1f);
			}		
			
			platoon_text.parentUIObject = chatBoxtab;
			if (alert_buttonBgL != null) {
				alert_buttonBgL.destroy ();
			}
			alert_buttonBgL = commonToolkit.addSprite ("Message alert icon.png", 0, 0, -3);
			if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p"){
				alert_buttonBgL.setSize (alert_buttonBgL.width * 0.7f, alert_buttonBgL.height * 0.7f);
			}else{
				alert_buttonBgL.setSize (alert_buttonBgL.width * 0.8f, alert_buttonBgL.height * 0.8f);
			}
			alert_buttonBgL.parentUIObject = chatTabUnselected1;
			if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p"){			
				alert_buttonBgL.positionFromCenter (-0.015f, 0.37f);		
			}else{
				alert_buttonBgL.positionFromCenter (0.01f,0.36f);
			}
			
			alert_buttonBgL.parentUIObject = chatBoxtab;
			alert_buttonL.clear ();
			alert_buttonL = text1.addTextInstance (string.Empty + (dataForScroll.Count - platoon_msgCount), 0, 0, 0.8f, -4);
			alert_buttonL.color = GlobalScript.creamColor;
			alert_buttonL.parentUIObject = alert_buttonBgL;
			alert_buttonL.positionCenter ();
			
			alert_buttonL.parentUIObject = chatBoxtab;

		}
		// Inbox badge, the same as in show_alertGI.
		if (parseData.inbox.Count - inbox_msgCount > 0 && parseData.inbox.Count - inbox_msgCount < 100) {
			inbox_text.clear ();
			inbox_text = text1.addTextInstance ("INBOX", 0, 0, 1f, 0);
			inbox_text.color = GlobalScript.creamColor;
			inbox_text.parentUIObject = chatTabUnselected3;
			if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p"){
				inbox_text.positionFromCenter (-0.02f, -0.1f);
				inbox_text.scale = _scale115f;
			}else{
				inbox_text.positionFromCenter (0.02f, -0.1f);
			}
			inbox_text.parentUIObject = chatBoxtab;
			if(alert_buttonBgI != null) {
				alert_buttonBgI.destroy ();
			}
			alert_buttonBgI = commonToolkit.addSprite ("Message alert icon.png", 0, 0, -3);
			if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p"){
				alert_buttonBgI.setSize (alert_buttonBgI.width * 0.7f, alert_buttonBgI.height * 0.7f);
			}else{
				alert_buttonBgI.setSize (alert_buttonBgI.width * 0.8f, alert_buttonBgI.height * 0.8f);
			}
			alert_buttonBgI.parentUIObject = chatTabUnselected3;
			if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p"){
				alert_buttonBgI.positionFromCenter (-0.02f, 0.37f);
			}else{
				alert_buttonBgI.positionFromCenter (0.01f, 0.36f);
			}
			alert_buttonBgI.parentUIObject = chatBoxtab;
			alert_buttonI.clear ();
			alert_buttonI = text1.addTextInstance (string.Empty + (parseData.inbox.Count - inbox_msgCount), 0, 0, 0.8f, -4);
			alert_buttonI.color = GlobalScript.creamColor;
			alert_buttonI.parentUIObject = alert_buttonBgI;
			alert_buttonI.positionCenter ();
			
			alert_buttonI.parentUIObject = chatBoxtab;
		}
	}
	
	/// <summary>
	/// Single handler for every button here, chosen by sender.Name. It is also called directly with
	/// dummyButton1 on opening and with sendButton when the keyboard reports done. The branches
	/// form one else-if chain; the "info" check after the chain runs on its own.
	/// </summary>
	public void onTouchUpInsideButton(UIButton sender) {
		// Opening runs only while closed. The profile is reloaded each time the panel opens.
		if (sender.Name == "chat" && once == false) {
			once = true;
			crossBtn.hidden=false;
			parseData.load_myData_personal();
			// When parseData says chat cannot be opened, destroy_number 5 stops OnGUI drawing and
			// Update polling, and only the inbox is fetched. once stays true, but nothing slides.
			if(!parseData.canClickonChatButton) {
				LeaderBoardParsing.destroy_number = 5;
				show_message_Inbox();
			}
			else {
				// Opening selects the legion tab by feeding dummyButton1 through this same
				// handler.
				onTouchUpInsideButton(dummyButton1);
				if(alert_buttonBg!= null) {
					alert_button.hidden=true;
					alert_buttonBg.hidden=true;
				}
			
				once=true;
				// The window and option background slide right by 98% of the window width.
				UIObjectAnimation newAnimW = chatBoxtab.positionTo(0.2f,boxtabpos0+Vector3.right*chatBoxtab.width*0.98f,Easing.Exponential.easeOut);
				UIObjectAnimation newAnimWB = chattabBackGround.positionTo(0.2f,backgroundpos0+Vector3.right*chatBoxtab.width*0.98f,Easing.Exponential.easeOut);
				// The input bar slides only when the inbox tab is not selected, since the inbox
				// hides it.
				if(!InboxClicked) {
					UIObjectAnimation newAnimB = chatBox.positionTo(0.2f,chatboxpos0+Vector3.right*chatBoxtab.width*0.98f,Easing.Exponential.easeOut);
					UIObjectAnimation newAnimB2 = chatTab.positionTo(0.2f,chattabpos0+Vector3.right*chatBoxtab.width*0.98f,Easing.Exponential.easeOut);
				}
				if(seprationLine != null) {
					UIObjectAnimation newAnimB3 = seprationLine.positionTo(0.2f,linepos0+Vector3.right*chatBoxtab.width*0.98f,Easing.Exponential.easeOut);
				}
				// If the profile has loaded and there is no legion header, the header space is
				// removed.
				if(InfoButton == null && personalInfoLOaded) {
					Hide_data ();	
				}
				// Opening marks every loaded legion message as read.
				if(dataForScroll != null && dataForScroll.Count > 0) {
					platoon_count = dataForScroll.Count;
					platoon_msgCount = dataForScroll.Count;
				}
				// Badges are redrawn after the counters change.
				show_other_alert ();
				show_alertGI ();
			}
		} else if (sender.Name == "backbutton") {
			
			// Closing slides the parts back and saves unread markers: the legion count, the newest
			// inbox serial, and the last legion serial.
			closingChat = chatBoxtab.positionTo(0.2f,boxtabpos0,Easing.Exponential.easeOut);
			closingChat.onComplete += WindowAnimCompleted;
			once = false;
			UIObjectAnimation newAnimWB = chattabBackGround.positionTo(0.2f,backgroundpos0,Easing.Exponential.easeOut);
			if(!InboxClicked) {
				UIObjectAnimation newAnimB = chatBox.positionTo(0.2f,chatboxpos0,Easing.Exponential.easeOut);
				UIObjectAnimation newAnimB2 = chatTab.positionTo(0.2f,chattabpos0,Easing.Exponential.easeOut);
			}
			if(seprationLine != null) {
				UIObjectAnimation newAnimB3 = seprationLine.positionTo(0.2f,linepos0,Easing.Exponential.easeOut);
			}
				
			if (dataForScroll != null) {
				AppPrefsNew.SetInt ("msgUnreadNo", dataForScroll.Count);

				if (parseData.inbox != null)
				{
					if (parseData.inbox.Count >= 1)
					{
						// The inbox marker saved is the serial of the last entry in
						// parseData.inbox.
						AppPrefsNew.SetInt ("inboxUnreadNo", int.Parse(parseData.inbox[parseData.inbox.Count-1].serial_number));
						Debug.Log(" >> On Destroy: "+int.Parse(parseData.inbox[parseData.inbox.Count-1].serial_number));
					}
				}

				AppPrefsNew.SetInt ("platoon_last_serialno", platoon_last_serialno);
			}
		} else if (sender.Name == "DB1") {
			// Switching happens only when the legion tab is not already selected.
			if (!chatTabUnselected1.hidden) {

				inboxChat = false;
				globalChat = false;
				legionChat = true;

				// Resets the global tab's x position, which the inbox branch changes.
				chatTabUnselected2.positionFromBottomLeft (buttonPos,chatTabselected1.width/(chatBoxtab.width) + 0.02f);
				// Coming from the inbox with a legion brings the input bar back; without a legion,
				// the header space is removed.
				if(InboxClicked&&  InfoButton!=null) {
					show_data ();
				} else if (InfoButton == null) {
					Hide_data();
				}
				show_platoonData ();
				// The legion draft appears in the input line again.
				display_text = platoon_string;
				InboxClicked=false;
				// Selecting the legion tab removes its badge.
				if (alert_buttonBgL != null) {
					alert_buttonBgL.destroy ();
				}
				
				alert_buttonL.clear ();

				
				chatTabselected1.hidden = false;
				chatTabUnselected1.hidden = true;
				chatTabUnselected2.hidden = false;
				chatTabselected2.hidden = true;
				chatTabselected3.hidden = true;
				chatTabUnselected3.hidden = false;

				// Every tab switch starts at the top.
				scrollHeight = 0;
				global_text.clear ();
				global_text = text1.addTextInstance ("GLOBAL", 0, 0, 1f, 0);
				global_text.color = GlobalScript.creamColor;
				global_text.parentUIObject = chatTabUnselected2;
				if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p"){
					global_text.positionFromCenter (-0.02f, 0);
					global_text.scale = _scale115f;
				}else{
					global_text.positionCenter ();
				}
				global_text.parentUIObject = chatBoxtab;
				
				platoon_text.clear ();

				platoon_text = text1.addTextInstance ("LEGION", 0, 0, 1.2f*adjustmentFactor, 0);
				platoon_text.color = GlobalScript.creamColor;
				platoon_text.parentUIObject = chatTabselected1;
				if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p"){
					platoon_text.positionFromCenter (0.02f, 0);
					platoon_text.scale = _scale115f;
				}else{
					platoon_text.positionCenter ();
				}
				platoon_text.parentUIObject = chatBoxtab;
				
				inbox_text.clear ();
				inbox_text = text1.addTextInstance ("INBOX", 0, 0, 1f, 0);
				inbox_text.color = GlobalScript.creamColor;
				inbox_text.parentUIObject = chatTabUnselected3;
				if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p"){
					inbox_text.positionFromCenter (-0.02f, 0);
					inbox_text.scale = _scale115f;
				}else{
					inbox_text.positionCenter ();
				}

				inbox_text.parentUIObject = chatBoxtab;

				// Draws the inbox badge for the new tab.
				show_alertGI ();

			}
		} else if (sender.Name == "DB2") {
			// Switching happens only when the global tab is not already selected.
			if (!chatTabUnselected2.hidden) {

				globalChat = true;
				inboxChat = false;
				legionChat = false;

				chatTabUnselected2.positionFromBottomLeft (buttonPos,chatTabselected1.width/(chatBoxtab.width) + 0.02f);
				
				// The input bar is brought back when leaving the inbox, or when there is no legion
				// header, since Hide_data had moved it.
				if(InboxClicked || InfoButton == null) {
					show_data ();
				}
				hide_platoonData ();
				display_text = global_string;
				InboxClicked=false;

				chatTabselected2.hidden = false;
				chatTabUnselected2.hidden = true;
				chatTabUnselected1.hidden = false;
				chatTabselected1.hidden = true;
				chatTabselected3.hidden = true;
				chatTabUnselected3.hidden = false;

				scrollHeight = 0;
				global_text.clear ();
				global_text = text1.addTextInstance ("GLOBAL", 0, 0, 1.2f*adjustmentFactor, 0);
				global_text.color = GlobalScript.creamColor;
				global_text.parentUIObject = chatTabselected2;
				if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p"){
					global_text.positionFromCenter (0.02f, 0);
					global_text.scale = _scale115f;
				}else{
					global_text.positionCenter ();
				}
				global_text.parentUIObject = chatBoxtab;

				platoon_text.clear ();
				platoon_text = text1.addTextInstance ("LEGION", 0, 0, 1f, 0);
				platoon_text.color = GlobalScript.creamColor;
				platoon_text.parentUIObject = chatTabUnselected1;
				
				if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p"){
					platoon_text.positionFromCenter (-0.02f, 0);
					platoon_text.scale = _scale115f;
				}else{
					platoon_text.positionCenter ();
				}
				platoon_text.parentUIObject = chatBoxtab;
				
				inbox_text.clear ();
				inbox_text = text1.addTextInstance ("INBOX", 0, 0, 1f, 0);
				inbox_text.color = GlobalScript.creamColor;
				inbox_text.parentUIObject = chatTabUnselected3;
				if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p"){
					inbox_text.positionFromCenter (-0.02f, 0);
					inbox_text.scale = _scale115f;
				}else{
					inbox_text.positionCenter ();
				}

				inbox_text.parentUIObject = chatBoxtab;
				// Draws the legion and inbox badges, because both tabs are now unselected.
				show_alertLI ();
			}
			
		} else if (sender.Name == "DB3" && once == true) {
			
			// A new keyboard opens only when none is held or the current one is not visible.
			if(keyboard == null || !TouchScreenKeyboard.visible) {
				
				TouchScreenKeyboard.hideInput=false;
				// Opens a default keyboard without autocorrection: single line, not secure, not an
				// alert, with "Message" as the placeholder.
				keyboard = TouchScreenKeyboard.Open (string.Empty, TouchScreenKeyboardType.Default, false, false, false, false, "Message");
				// The keyboard opens with the unsent draft of whichever of the legion or global
				// tabs is selected.
				if (platoon_string != string.Empty && !chatTabselected1.hidden) {
					
					keyboard.text=keyboard.text+platoon_string;
				} else if (global_string != string.Empty && !chatTabselected2.hidden) {
					keyboard.text=keyboard.text+global_string;
				}
			} else {
				Debug.Log(">> Kb NOT NUll Chat<<");
			}
		} else if (sender.Name == "DBinbox") {
			// Switching happens only when the inbox tab is not already selected.
			if(!chatTabUnselected3.hidden) {

				InboxClicked = true;
				inboxChat = true;
				globalChat = false;
				legionChat = false;

				// The inbox shows no input line or legion header.
				Hide_data();
				chatTabUnselected2.positionFromBottomLeft (buttonPos,chatTabUnselected1.width/(chatBoxtab.width) + 0.02f);
				scrollHeight = 0;
				// Selecting the inbox tab removes its badge.
				if (alert_buttonBgI != null) {
					alert_buttonBgI.destroy ();
				}
				alert_buttonI.clear ();
			
				chatTabselected1.hidden = true;
				chatTabUnselected1.hidden = false;
				chatTabUnselected2.hidden = false;
				chatTabselected2.hidden = true;
				chatTabselected3.hidden = false;
				chatTabUnselected3.hidden = true;
				global_text.clear ();
				global_text = text1.addTextInstance ("GLOBAL", 0, 0, 1f, 0);
				global_text.color = GlobalScript.creamColor;
				global_text.parentUIObject = chatTabUnselected2;
				if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p"){
					global_text.positionFromCenter (-0.02f, 0);
					global_text.scale = _scale115f;
				}else{
					global_text.positionCenter ();
				}
				global_text.parentUIObject = chatBoxtab;
				
				platoon_text.clear ();
				platoon_text = text1.addTextInstance ("LEGION", 0, 0, 1f, 0);
				platoon_text.color = GlobalScript.creamColor;
				platoon_text.parentUIObject = chatTabUnselected1;
				if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p"){
					platoon_text.positionFromCenter (-0.02f, 0);
					platoon_text.scale = _scale115f;
				}else{
					platoon_text.positionCenter ();
				}
				platoon_text.parentUIObject = chatBoxtab;
				inbox_text.clear ();
				inbox_text = text1.addTextInstance ("INBOX", 0, 0, 1.2f*adjustmentFactor, 0);
				inbox_text.color = GlobalScript.creamColor;
				inbox_text.parentUIObject = chatTabselected3;
				if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p"){
					inbox_text.positionFromCenter (0.02f, 0);
					inbox_text.scale = _scale115f;
				}else{
					inbox_text.positionCenter ();
				}

				inbox_text.parentUIObject = chatBoxtab;
				// parseData's inbox count is taken as read, which lowers the count the inbox badge
				// shows.
				if (parseData.inbox != null)
					if (parseData.inboxMsgCount > 0) {
						inbox_count = parseData.inboxMsgCount;
						inbox_msgCount = parseData.inboxMsgCount;
					}
				// Draws the legion badge and the selected INBOX label.
				show_alertLG ();
			}
			
		} else if (sender.Name == "send" && !sendOnce) {
			// sendOnce blocks a second send from the same tap or keyboard-done event. It is
			// cleared only after a message is passed to parseData, or when the trimmed text is
			// empty.
			sendOnce = true;
			
			// On the legion tab, an empty draft falls back to display_text, the text currently
			// shown.
			if(!chatTabselected1.hidden) {
				if(platoon_string.CompareTo(string.Empty) == 0) {
					platoon_string = display_text;
				}
				stringToEdit = platoon_string;
				platoon_string = string.Empty;
			}
			else if(!chatTabselected2.hidden) {
				stringToEdit = global_string;
				global_string = string.Empty;
			}
			// The keyboard is closed and dropped before sending, so OnGUI stops copying its text.
			if (keyboard != null) {
				keyboard.active = false;
				keyboard = null;
			}
			
			// Requires the profile to be loaded, because the sender id, name and legion come from
			// it.
			Hashtable temp = (Hashtable)parseData.myPersonalProfile["data"];
			
			Hashtable legionHash = (Hashtable)temp["legion"];
			
			// Each pass first checks for a double quote, backslash or apostrophe. If any is
			// present, the loop stops before removing anything, so such a message keeps every
			// listed word. Otherwise each listed word is removed with a case-sensitive Replace, in
			// array order. Because "Dickhead" comes before "Dick", the longer word goes whole
			// rather than leaving "head".
			for(int u = 0; u < filterword.Length; u++) {
				if(stringToEdit.Contains("\"") || stringToEdit.Contains("\\") || stringToEdit.Contains("'"))
				{
					break;
				}
				if(stringToEdit.Contains(filterword[u])) {
					stringToEdit = stringToEdit.Replace(filterword[u], string.Empty);
				}
			}
			// Only text that is not blank after filtering is sent.
			if(stringToEdit.Trim() != string.Empty) {
				if(!chatTabselected1.hidden) {
					// Legion messages are sent only when the profile has a legion id.
					if(legionHash["id"].ToString() != string.Empty) {
						myDic.Clear();
						// Legion messages carry the sender id, the name, type "Text" and the body.
						myDic.Add("sender_user_id",temp["userId"].ToString());
						myDic.Add("sender_user_name",temp["name"].ToString());
						myDic.Add("message_type","Text");
						myDic.Add("message_body",stringToEdit);
						string json = MiniJSON.jsonEncode(myDic);
						parseData.setLegionChat(json);
						scrollHeight=0;
						stringToEdit = string.Empty;
						
						display_text = string.Empty;
						sendOnce = false;
						// The player's own message counts as read, so it does not raise the legion
						// badge.
						platoon_count++;
						platoon_msgCount++;
					}
				}
				else if(block_timmer < 0) { 
					// Global messages are sent only while not muted, and they carry no message
					// type.
					myDic.Clear();
					myDic.Add("sender_user_id",temp["userId"].ToString());
					myDic.Add("sender_user_name",temp["name"].ToString());
					myDic.Add("message_body",stringToEdit);
					string json = MiniJSON.jsonEncode(myDic);
					parseData.setGlobalChat(json);

					scrollHeight=0;
					stringToEdit = string.Empty;
					
					display_text = string.Empty;
					sendOnce = false;
				}
				
			} else if (stringToEdit.Trim() == string.Empty) {
				sendOnce = false;
			}
			
		
		} 
		
		// Separate from the chain above. It raises the loading flag, hides the other screens that
		// are present, and opens the legion profile screen with selected set to 1.
		if (sender.Name == ("info")) {
			LeaderBoardParsing.show_loading_icon = true;
			if(EquippedGuns.instance != null) EquippedGuns.instance.hideGameObject(true,false);
			if(SquadSelectionScript.instance != null) SquadSelectionScript.instance.hideGameObject(true);
			if(MapSelectionLanlerio.instance != null) MapSelectionLanlerio.instance.hideGameObject(true);
			// Opening the legion profile sets forceClose and slides every panel part back to its
			// starting position.
			GameObject instance = Instantiate(Resources.Load("ShowProfile")) as GameObject;
			instance.GetComponent<muNewProfile>().selected = 1;
			forceClose = true;
			UIObjectAnimation newAnimCB = chatButton.positionTo(0.2f,chatbuttonpos0,Easing.Exponential.easeOut);
			UIObjectAnimation newAnimW = chatBoxtab.positionTo(0.2f,boxtabpos0,Easing.Exponential.easeOut);
			crossBtn.hidden=true;
			UIObjectAnimation newAnimB = chatBox.positionTo(0.2f,chatboxpos0,Easing.Exponential.easeOut);
			UIObjectAnimation newAnimB2 = chatTab.positionTo(0.2f,chattabpos0,Easing.Exponential.easeOut);
			UIObjectAnimation newAnimB3 = seprationLine.positionTo(0.2f,linepos0,Easing.Exponential.easeOut);
			UIObjectAnimation newAnimWB = chattabBackGround.positionTo(0.2f,backgroundpos0,Easing.Exponential.easeOut);
			
		}
	}
	
	
	/// <summary>
	/// Requests legion chat: from the highest serial seen when messages exist, or from 0 when the
	/// list is empty. localhash is read only for the log line.
	/// </summary>
	void show_message_local () {
		Debug.Log("in show message local");
	
		if (dataForScroll != null && dataForScroll.Count > 0) { 
			locallist = (ArrayList) parseData.localMessage ["data"];
			localhash = (Hashtable)locallist [0];
			Debug.Log("Serial number of msg:::" + localhash ["serial_number"] + " _legionSNo: " + _legionSNo);
			
			parseData.getLegionChat (_legionSNo);
		} else if(dataForScroll != null && dataForScroll.Count == 0) {
			parseData.getLegionChat(0);
		}
	}
	
	/// <summary>
	/// Requests global chat. serialNo defaults to 0; add_newChatMessageGlobal passes the serial it
	/// has just stored in serialGlobalChatno.
	/// </summary>
	void show_message_global (int serialNo = 0) {
		
		if (dataForScrollGlobal != null && dataForScrollGlobal.Count > 0) {
			globallist = (ArrayList) parseData.globlalMessage ["data"];
			globalhash = (Hashtable)globallist [0];
			
			// A follow-up global fetch is made from the serial at index 0 of the last response.
			// This happens only when that entry is not a room-id entry and the serial is not older
			// than the stored one.
			if (!globalhash.ContainsKey ("chat_room_id") && serialGlobalChatno <= int.Parse (globalhash ["serial_number"].ToString ()))
				parseData.getGlobalChat (int.Parse (globalhash ["serial_number"].ToString ()),string.Empty+chatroomId);
			
		} else if(serialGlobalChatno != 0) {
			// With no global messages yet, a known room serial is fetched. With neither messages
			// nor a room, room "0" is requested from serial 0.
			parseData.getGlobalChat (serialGlobalChatno, string.Empty+chatroomId);
		}else if(dataForScrollGlobal != null && dataForScrollGlobal.Count == 0 && chatroomId==0) {
			parseData.getGlobalChat (0, "0");
		}
	}
	
	void show_message_Inbox () {
		// Marks that an inbox request has been made, which turns off Update's fallback fetches.
		oneCall = true;
		// With inbox entries loaded, the fetch starts from the newest known inbox serial.
		// Otherwise it starts from the saved inboxUnreadNo.
		if (parseData.inbox != null && parseData.inbox.Count > 0) {
			parseData.getInBoxMessages (serial_number_inbox);	
		}else if (parseData.inbox == null || parseData.inbox.Count <= 0) {
			    parseData.getInBoxMessages (inbox_count);
		}
		
		// Badges are refreshed from the data already held.
		show_other_alert ();
	}

	/// <summary>
	/// Prepares the report popup: the arrow's UV rect in the rank atlas, a hidden arrow sprite, and
	/// a hidden swap button whose sizes OnGUI uses.
	/// </summary>
	void loadDetailsofPerson() {
		UISprite iphone = Toolkit1.addSprite ("Swap button.png", 0, 0);
		iphone.color = new Color(1,1,1,0);
		arrowInfo = commonToolkit.textureDetails["Arrow 2.png"];
		arrowrect = new Rect(arrowInfo.uvRect.lowerLeftUV.x, arrowInfo.uvRect.lowerLeftUV.y, arrowInfo.uvRect.uvDimensions.x, arrowInfo.uvRect.uvDimensions.y);
		arrow = commonToolkit.addSprite("Arrow 2.png", 0, 0);
		arrow.hidden = true;
		yellowButton1 = UIButton.create( Toolkit1, "Swap button.png", "Swap button.png",0,0,-1);
		buttonrect = new Rect(yellowButton1.uvFrame.lowerLeftUV.x, yellowButton1.uvFrame.lowerLeftUV.y, yellowButton1.uvFrame.uvDimensions.x, yellowButton1.uvFrame.uvDimensions.y);
		yellowButton1.hidden = true;
	}
	
	
	
	
	void buttonAction(UIButton sender) {
		
	}
	
	/// <summary>
	/// Coasting scroll after a drag ends. Each frame moves diff * deltaTime, then diff is
	/// multiplied by 0.8, for 1.5 s of real time. For example, 1000 px/s at 60 fps moves about 16.7
	/// px, then 13.3 px, and so on.
	/// </summary>
	private IEnumerator stable (float diff) {
		// The coast length is measured in real time, while each step uses frame time.
		float duration = 1.5f;
		running = true;
		float startTime = Time.realtimeSinceStartup;
		while (running) {
			float deltaMovement =diff * Time.deltaTime;
			float currentTime = Time.realtimeSinceStartup;
			scrollHeight += deltaMovement;
			diff *= decelerationSpeed;
			// Update can also end the coast early by setting running to false on a new press.
			if(startTime + duration <= currentTime) {
				running = false;
			}
			yield return null;
		}
	}

	/// <summary>
	/// Called by Unity for each GUI event, possibly several times a frame. While the panel is open
	/// it draws the input line and legion header, then at most one of four views: the legion list,
	/// the global list, the mute notice or the inbox. Each row's y is the sum of the earlier row
	/// heights, plus a fixed step times the row index, plus scrollHeight.
	/// </summary>
	void OnGUI () {

		if (parseData != null) {
			// While the panel is closed, the loader flag is always cleared.
			parseData.hideloader = Toolkit1.useOutsideTouchControl;
		}
		if (once == false) {
			parseData.hideloader = false;
			return;
		}
		// Draws this chat in the layer of the UI component's draw depth.
		GUI.depth = depth;
		
		// With destroy_number 5, nothing is drawn. The chat button sets it when parseData reports
		// that chat cannot be opened.
		if (LeaderBoardParsing.destroy_number != 5) {
			// Nothing is drawn until the profile is loaded, because the legion fields below come
			// from it.
			if(parseData.myPersonalProfile != null) {
				Hashtable temp = (Hashtable)parseData.myPersonalProfile["data"];
				Hashtable legionHash = (Hashtable)temp["legion"];
				GUI.skin = guiSkin;
				// The input line and legion name are drawn only when the inbox tab is not
				// selected.
				if (!InboxClicked) {
					GUI.color = Color.black;
					if(canTakeInput)
					{
						// blink_count runs in a 2 s cycle: the caret is blank for the first second
						// and "l" for the second.
						blink_count +=  Time.deltaTime;
						if( blink_count >= 2){
							blink_count = 0;
							blink_coursr = string.Empty;
						}else if(blink_count > 1){
							blink_coursr = "l";
						}

						if (keyboard != null) 
						{
							// Keyboard input is capped at 100 characters.
							if(keyboard.text.Length>100)
							{
								keyboard.text = keyboard.text.Remove(100);
							}
							if(!chatTabselected1.hidden && !InboxClicked)
							{
								// An empty keyboard is refilled from the saved draft of the
								// selected tab. This only happens when that draft is longer than
								// one character.
								if(keyboard.text == string.Empty && platoon_string.Length > 1) {
									
									keyboard.text = platoon_string;
								}
								platoon_string = keyboard.text;
								display_text = keyboard.text;
							}
							else
							{
								if(keyboard.text == string.Empty && global_string.Length > 1) {
									
									keyboard.text = global_string;
								}
								global_string = keyboard.text;
								display_text = keyboard.text;
							}

							// Spaces become dots only for measuring, so trailing spaces count in
							// the width. When the text is wider than 67.5% of the box, it is
							// right-aligned to keep the end and caret visible.
							string measuredText = display_text;
							if(measuredText.Contains(" ")) {
								measuredText = measuredText.Replace(" ","."); 
							}
							if(guiSkin.customStyles[15].CalcSize(new GUIContent(measuredText)).x > (int)(chatBox.width*0.675f)) {
								guiSkin.customStyles[15].alignment = TextAnchor.MiddleRight;
							} else {
								guiSkin.customStyles[15].alignment = TextAnchor.MiddleLeft;
							}
							// When the text holds a double space and ends in a space, it is
							// trimmed and a "." is added to the shown text only. dotDisplay stops
							// this from repeating until the text ends in something else.
							if(display_text.Contains("  ") && !display_text.EndsWith(".") && display_text.EndsWith(" ") && dotDisplay == false) {
								dotDisplay = true;
								display_text = display_text.Trim();
								display_text =display_text.Insert(display_text.Length, ".");
							} else if(!display_text.EndsWith(".") && !display_text.EndsWith(" ")) {
								dotDisplay = false;
							}
							
							// The text area starts 23 * device_int to the right of chatBox. Its y
							// is the negated sprite position, as in every group here.
							GUI.BeginGroup(new Rect (chatBox.position.x+(23)*device_int,-chatBox.position.y+3*device_int,chatBox.width*0.65f,chatBox.height*0.85f));

							// 7 * Screen.width / 2048 is integer division, so the offset is in
							// whole pixels: a width of 1136 gives 7952 / 2048 = 3.
							OFT.Label(new Rect (-0.05f + adjustingFactorForNewRes,(7 * Screen.width/2048),chatBox.width * 0.695f, chatBox.height * 0.85f), display_text, guiSkin.customStyles[15]);

							GUI.color = Color.blue;
							// The caret is placed at the measured width of the text, so it follows
							// the last character.
							OFT.Label(new Rect (guiSkin.customStyles[15].CalcSize(new GUIContent (display_text)).x,(7 * Screen.width/2048),chatBox.width * 0.695f, chatBox.height * 0.95f), blink_coursr, guiSkin.customStyles[16]);
							GUI.color = Color.white;
							GUI.EndGroup();
						} else {
							// Without a keyboard, the text is drawn in a slightly wider area with
							// no caret.
							GUI.BeginGroup(new Rect (chatBox.position.x+(23)*device_int,-chatBox.position.y+3*device_int,chatBox.width*0.68f,chatBox.height*0.85f));

							OFT.Label(new Rect (0,(7 * Screen.width/2048),chatBox.width * 0.68f, chatBox.height * 0.85f), display_text, guiSkin.customStyles[15]);

							GUI.EndGroup();
						}
					}
					// The legion name is drawn in orange above the list. Names under 10 characters
					// span 98% of the window in style 1; longer ones start half an info button in
					// and use style 14.
					GUI.color = new Color(1,0.7058824f,0);
					if(InfoButton != null && platoonSign != null && !platoonSign.hidden && legionHash != null && legionHash.Contains("name")) {
						
						if(legionHash["name"].ToString().Length < 10) {
							OFT.Label (new Rect(chatBoxtab.position.x ,-InfoButton.position.y, chatBoxtab.width * 0.98f, InfoButton.height), legionHash["name"].ToString(), guiSkin.customStyles[1]);
						} else {
							OFT.Label (new Rect(chatBoxtab.position.x + InfoButton.width/2,-InfoButton.position.y, chatBoxtab.width * 0.93f, InfoButton.height), legionHash["name"].ToString(), guiSkin.customStyles[14]);
						}
						GUI.color = GlobalScript.creamColor;
						
					}
				}
				
				// Keeps the header in step with the profile. Without a legion it is hidden on the
				// legion tab; with one, it is shown again if hidden.
				if(!legionHash.Contains("name") || legionHash["id"].ToString() == "0") {
					
					if (!InboxClicked && !chatTabselected1.hidden && InfoButton != null && !InfoButton.hidden) {
						Hide_data ();
					}
				}
				if(legionHash.Contains("name") && legionHash["id"].ToString() != "0" && !chatTabselected1.hidden && !InboxClicked && InfoButton != null && InfoButton.hidden) {
					
					show_data ();
				}
				if (!chatTabselected1.hidden && !InboxClicked && parseData.myPersonalProfile != null) {
					if (legionHash["id"].ToString() != "0" && legionHash.Contains("name")) {
						// The legion list is clipped to a group that starts 19% down the window
						// and covers 75% of its height.
						GUI.BeginGroup(new Rect (chatBoxtab.position.x,-chatBoxtab.position.y + chatBoxtab.height * 0.19f, chatBoxtab.width * 0.98f, chatBoxtab.height * 0.75f));
						// scrollHeight is 0 or negative, with 0 as the top. It is pinned to 0 when
						// the content is shorter than 70% of the window. Otherwise it cannot pass
						// the content height minus that visible part.
						if (scrollHeight > 0 || totalHeightOfChat < chatBoxtab.height * 0.7f) {
							scrollHeight = 0;
						} else if ( -scrollHeight > totalHeightOfChat - chatBoxtab.height * 0.7f && totalHeightOfChat > chatBoxtab.height * 0.7f ) {
							scrollHeight = -( totalHeightOfChat - chatBoxtab.height * 0.7f);
						}
						
						float combinedHeight = 0f;
						if (dataForScroll != null) {
							// Rows go from the last entry to the first, and the row index Count -
							// 1 - i adds 30 * device_int per row. For example, with device_int 1,
							// two earlier messages each 40 high and _dFactor3 50, the third row
							// starts at (40 + 5 + 50) * 2 + 30 * 2 = 250, plus scrollHeight.
							for (int i = dataForScroll.Count - 1; i >= 0; i--) {
								// Plain rows are named messages that are neither join requests nor
								// responses.
								if (dataForScroll[i].message.type != "Request" && dataForScroll[i].name.Label != string.Empty && dataForScroll[i].message.type != "Response") {
									
									// This removes the entry whose serial a Response named. A
									// serial of 0 is never matched.
									if(dataForScroll[i].serial_number == serial_numberTodelete &&  serial_numberTodelete != 0) {
										dataForScroll.Remove(dataForScroll[i]);
										// Leaving the loop right after Remove keeps index i from
										// pointing past the shortened list. The rest of the rows
										// are drawn next frame.
										break; //This break is here for the Collection was modified; enumeration operation may not execute
									}
									
									GUI.color = new Color(1,0.7058824f,0);
									OFT.Label(new Rect(chatBoxtab.width * 0.12f, combinedHeight - font_margin + 30f * device_int * (dataForScroll.Count - 1 - i) + scrollHeight, chatBoxtab.width*0.75f,dataForScroll[i].name.height),dataForScroll[i].name.Label,guiSkin.customStyles[9]);
									GUI.color = GlobalScript.creamColor;
									
									OFT.Label(new Rect(chatBoxtab.width * 0.12f, combinedHeight +30f * device_int * (dataForScroll.Count - 1 - i) - font_margin + 28f * device_int + scrollHeight , chatBoxtab.width*0.75f, dataForScroll[i].message.height), dataForScroll[i].message.Label, guiSkin.customStyles[9]);
									
									GUI.DrawTextureWithTexCoords (new Rect(chatBoxtab.width*0.052f, combinedHeight + 30f * device_int * (dataForScroll.Count - 1 - i) + scrollHeight,rankImage.width,rankImage.height), rank_image, dataForScroll[i].message.rankRect);
									
									// The sender's legion status is drawn at the right of the name
									// line.
									GUI.Label(new Rect(chatBoxtab.width * 0.68f*_timeFactor, combinedHeight +30f * device_int * (dataForScroll.Count - 1 - i) + scrollHeight + 2 * device_int, 135f * ipad_3 * device_int, 30), dataForScroll[i].statusOfMember, guiSkin.customStyles[10]);
									// These style changes stay on the shared skin for all later
									// drawing.
									if(SceneLoader.DEVICEFACTOR.Equals("_iphone6")) {
										guiSkin.customStyles[10].fontSize = 22;
										guiSkin.customStyles[10].contentOffset =  new Vector2(-60,-2);
									}
									if(Screen.width == 960||Screen.width == 1024) {
										if(SceneLoader.DEVICEFACTOR.Equals("_iphone5")) {
											guiSkin.customStyles[10].contentOffset =  new Vector2(-80,-2);
										}
									}
									GUI.color = Color.gray;
									// The age label uses the largest non-zero unit. Days show d, h
									// and m; hours show h and m; minutes show m; anything under a
									// minute shows "Just now". For example, 0 d 2 h 5 m reads "2h
									// 5m  ago".
									if(dataForScroll[i].timeOfMsgDay != 0) {
										
										GUI.Label(new Rect(chatBoxtab.width * 0.68f*_timeFactor, combinedHeight +30f * device_int * (dataForScroll.Count - 1 - i) + 22f * device_int + dataForScroll[i].message.height + scrollHeight + _dFactor1, 195f * ipad_3 * device_int, 30 * device_int), dataForScroll[i].timeOfMsgDay + "d " + dataForScroll[i].timeOfMsgHrs + "h "+ dataForScroll[i].timeOfMsgMin + "m  ago", guiSkin.customStyles[10]);
									} else if(dataForScroll[i].timeOfMsgHrs != 0) {
										
										GUI.Label(new Rect(chatBoxtab.width * 0.68f*_timeFactor, combinedHeight +30f * device_int * (dataForScroll.Count - 1 - i) + 22f * device_int + dataForScroll[i].message.height + scrollHeight + _dFactor1, 165f * ipad_3 * device_int, 30 * device_int), dataForScroll[i].timeOfMsgHrs + "h " + dataForScroll[i].timeOfMsgMin + "m  ago", guiSkin.customStyles[10]);
									} else if(dataForScroll[i].timeOfMsgMin != 0) {
										
										GUI.Label(new Rect(chatBoxtab.width * 0.68f*_timeFactor, combinedHeight +30f * device_int * (dataForScroll.Count - 1 - i) + 22f * device_int + dataForScroll[i].message.height + scrollHeight  + _dFactor1, 135f * ipad_3 * device_int, 30 * device_int), dataForScroll[i].timeOfMsgMin + "m  ago", guiSkin.customStyles[10]);
									} else {
										
										GUI.Label(new Rect(chatBoxtab.width * 0.68f*_timeFactor, combinedHeight +30f * device_int * (dataForScroll.Count - 1 - i) + 22f * device_int + dataForScroll[i].message.height + scrollHeight + _dFactor1, 135f * ipad_3 * device_int, 30 * device_int), "Just now", guiSkin.customStyles[10]);
									}
									
									GUI.color = GlobalScript.creamColor;
									GUI.color = chatSeparationLineColor;
									GUI.DrawTexture(new Rect(seperationLinePos,combinedHeight + 30f *device_int*(dataForScroll.Count-1-i)+30f*device_int+dataForScroll[i].message.height+scrollHeight + _dFactor2,seperationLineWidth,SeprationLine.height/2), SeprationLine);
									GUI.color = GlobalScript.creamColor;
									// The next row starts below this message, plus 5 * device_int
									// and _dFactor3.
									combinedHeight = combinedHeight + dataForScroll[i].message.height + 5 * device_int + _dFactor3;
									// totalHeightOfChat is rebuilt while drawing. The clamp above
									// uses the value from the previous frame.
									totalHeightOfChat = combinedHeight + 30f *device_int*(dataForScroll.Count-1-i) + 10 * device_int + dataForScroll[i].message.height;
								} else if(dataForScroll[i].message.type == "Request" && dataForScroll[i].name.Label != string.Empty) {
									
									// Join requests show only to a Commander or Deputy. Other
									// members see no row for them.
									if (temp["status_in_legion"].ToString() == "Commander" || temp["status_in_legion"].ToString() == "Deputy") {
										
										GUI.color = new Color(1,0.7058824f,0);
										OFT.Label(new Rect(chatBoxtab.width * 0.12f, combinedHeight + 30f * device_int * (dataForScroll.Count - 1 - i) - font_margin + scrollHeight, chatBoxtab.width*0.75f,dataForScroll[i].name.height),dataForScroll[i].name.Label,guiSkin.customStyles[9]);
										GUI.color = GlobalScript.creamColor;
										OFT.Label(new Rect(chatBoxtab.width * 0.12f, combinedHeight + 30f * device_int * (dataForScroll.Count - 1 - i) - font_margin + 28f * device_int + scrollHeight, chatBoxtab.width*0.75f,dataForScroll[i].message.height),dataForScroll[i].message.Label,guiSkin.customStyles[9]);
										
										GUI.DrawTextureWithTexCoords(new Rect(chatBoxtab.width*0.052f, combinedHeight + 30f * device_int * (dataForScroll.Count - 1 - i) + scrollHeight,rankImage.width,rankImage.height), rank_image, dataForScroll[i].message.rankRect);
										GUI.color = GlobalScript.creamColor;
										GUI.Label(new Rect(chatBoxtab.width * 0.68f*_timeFactor, combinedHeight +30f * device_int * (dataForScroll.Count - 1 - i) + scrollHeight, 135f * ipad_3 * device_int, 30), dataForScroll[i].statusOfMember, guiSkin.customStyles[10]);
										combinedHeight = combinedHeight + dataForScroll[i].message.height;
										GUI.color = GlobalScript.creamColor;
										if (temp["status_in_legion"].ToString() == "Commander" || temp["status_in_legion"].ToString() == "Deputy") {
											// Accept sends "yes" with the requester's id, the
											// player's name, the legion id and the request serial.
											if(GUI.Button(new Rect((chatBoxtab.width * 0.2f)*sixPfactor, combinedHeight + (30f * device_int * (dataForScroll.Count - 1 - i)) + (20 * device_int) + scrollHeight + _dFactor1, yellowButton.width * 0.4f * device_int, yellowButton.height * 0.5f * device_int), yellowButton)) { //user actions message
												if (temp["status_in_legion"].ToString() == "Commander" || temp["status_in_legion"].ToString() == "Deputy") {
													parseData.giveResponseToLegionJoininigRequestbyuser("yes",dataForScroll[i].senderUserId.ToString(),temp["name"].ToString(),legionHash["id"].ToString(),dataForScroll[i].serial_number);//yes
													// The removed row's height comes off the total, so
													// the scroll clamp sees the shorter list.
													totalHeightOfChat-=dataForScroll[i].message.height;
													totalHeightOfChat-=dataForScroll[i].name.height;
													totalHeightOfChat-=yellowButton.height * 0.6f*device_int+5*device_int;
													totalHeightOfChat-=5*device_int;
													// Break after Remove: the list has shrunk and the
													// following rows would be misindexed. Layout settles
													// next frame.
													dataForScroll.Remove(dataForScroll[i]);
													break;
												}
											} else if(GUI.Button(new Rect(chatBoxtab.width * 0.5f, combinedHeight + (30f * device_int * (dataForScroll.Count - 1 - i)) + (20 * device_int) + scrollHeight + _dFactor1, redButton.width * 0.4f * device_int, redButton.height * 0.5f * device_int), redButton)) {
												if (temp["status_in_legion"].ToString() == "Commander" || temp["status_in_legion"].ToString() == "Deputy") {
													parseData.giveResponseToLegionJoininigRequestbyuser("no",dataForScroll[i].senderUserId.ToString(),temp["name"].ToString(),legionHash["id"].ToString(),dataForScroll[i].serial_number);//no
													totalHeightOfChat-=dataForScroll[i].message.height;
													totalHeightOfChat-=dataForScroll[i].name.height;
													totalHeightOfChat-=yellowButton.height * 0.6f*device_int;
													totalHeightOfChat-=5*device_int;
													dataForScroll.Remove(dataForScroll[i]);
													break;
												}
											}
											
											GUI.color = Color.black;
											// The button captions are drawn over the buttons in
											// black.
											GUI.Label(new Rect((chatBoxtab.width * 0.2f)*sixPfactor, combinedHeight + (30f * device_int * (dataForScroll.Count - 1 - i)) + (20 * device_int) + scrollHeight + _dFactor1, yellowButton.width * 0.4f * device_int, yellowButton.height * 0.5f * device_int),"Accept",guiSkin.customStyles[17]);
											GUI.Label(new Rect(chatBoxtab.width * 0.5f, combinedHeight + (30f * device_int * (dataForScroll.Count - 1 - i)) + (20 * device_int) + scrollHeight + _dFactor1, redButton.width * 0.4f * device_int, redButton.height * 0.5f * device_int),"Reject",guiSkin.customStyles[17]);
										}
										
										GUI.color = Color.gray;
										if(dataForScroll[i].timeOfMsgDay != 0) {
											GUI.Label(new Rect(chatBoxtab.width * 0.68f*_timeFactor, combinedHeight +  yellowButton.height * 0.5f * device_int + 30f * device_int * (dataForScroll.Count - 1 - i) + 21f * device_int + scrollHeight + _dFactor1, 195f * ipad_3 * device_int, 50f * device_int), dataForScroll[i].timeOfMsgDay + "d " + dataForScroll[i].timeOfMsgHrs + "h "+ dataForScroll[i].timeOfMsgMin + "m  ago", guiSkin.customStyles[10]);
										} else if (dataForScroll[i].timeOfMsgHrs != 0) {
											GUI.Label(new Rect(chatBoxtab.width * 0.68f*_timeFactor, combinedHeight +  yellowButton.height * 0.5f * device_int + 30f * device_int * (dataForScroll.Count - 1 - i) + 21f * device_int + scrollHeight + _dFactor1, 165f * ipad_3 * device_int, 50f * device_int), dataForScroll[i].timeOfMsgHrs + "h " + dataForScroll[i].timeOfMsgMin + "m  ago", guiSkin.customStyles[10]);
										} else if (dataForScroll[i].timeOfMsgMin != 0) {
											GUI.Label(new Rect(chatBoxtab.width * 0.68f*_timeFactor, combinedHeight + yellowButton.height * 0.5f * device_int + 30f * device_int * (dataForScroll.Count - 1 - i) + 21f * device_int + scrollHeight + _dFactor1 , 135f * ipad_3 * device_int, 50f * device_int), dataForScroll[i].timeOfMsgMin + "m  ago", guiSkin.customStyles[10]);
										} else {
											GUI.Label(new Rect(chatBoxtab.width * 0.68f*_timeFactor, combinedHeight + yellowButton.height * 0.5f * device_int + 30f * device_int * (dataForScroll.Count - 1 - i) + 21f * device_int + scrollHeight + _dFactor1 , 135f * ipad_3 * device_int, 50f * device_int), "Just now", guiSkin.customStyles[10]);
										}
										GUI.color = GlobalScript.creamColor;
										GUI.color = chatSeparationLineColor;
										GUI.DrawTexture(new Rect(seperationLinePos,combinedHeight + yellowButton.height * 0.5f * device_int + 30f * device_int * (dataForScroll.Count - 1 - i)+34.5f * device_int + scrollHeight + _dFactor2,seperationLineWidth,SeprationLine.height/2), SeprationLine);
										GUI.color = GlobalScript.creamColor;
										// A request row also adds 60% of the button height and
										// _dFactor3.
										combinedHeight = combinedHeight + yellowButton.height * 0.6f * device_int  + _dFactor3;
									}
								}
							}
						}
						// Each draw of the legion list sets both counters to the list length, so
						// everything shown counts as read.
						if (dataForScroll != null) {
							platoon_count = dataForScroll.Count;
						}
						platoon_msgCount = dataForScroll.Count;
						
						GUI.EndGroup();
					} else {
						// Without a legion, the tab shows a "Join a Legion" prompt and removes the
						// header space once.
						if(!isfirstTimeDone)
						{
							Hide_data();
							isfirstTimeDone=true;
						}
						GUI.color = Color.gray;
						GUI.Label(new Rect(chatBoxtab.width * 0.12f, -chatBoxtab.localPosition.y + chatBoxtab.height * 0.06f, chatBoxtab.width*0.75f, 50 * device_int),"Join a Legion",guiSkin.customStyles[3]);
						GUI.color = GlobalScript.creamColor;
					}
				} else if(!chatTabselected2.hidden && !InboxClicked && block_timmer < 0) {
					// Global list group: it starts 12.5% down the window and covers 85% of its
					// height.
					GUI.BeginGroup(new Rect (chatBoxtab.position.x,-chatBoxtab.position.y + chatBoxtab.height * 0.125f, chatBoxtab.width * 0.98f, chatBoxtab.height * 0.85f));
					// A vertical drag of more than 60 * device_int closes the report popup, so
					// scrolling does not leave it open.
					if(Mathf.Abs(touchBegin - touchEnd) > 60*device_int) {
						show_options = false;
					}
					// The global clamp uses 73% of the window as the visible part.
					if (scrollHeight > 0 || totalHeightOfChatGlobal < chatBoxtab.height * 0.73f) {
						scrollHeight = 0;
					}
					if ( -scrollHeight > totalHeightOfChatGlobal - chatBoxtab.height * 0.73f && totalHeightOfChatGlobal > chatBoxtab.height * 0.7f ) {
						scrollHeight = -( totalHeightOfChatGlobal - chatBoxtab.height * 0.73f);
					}
					
					float combinedHeight = 0f;
					float combinedHeightP = 0f;
					if (dataForScrollGlobal != null) {
						for (int i = dataForScrollGlobal.Count - 1; i >= 0; i--) {
							// The newest entry, drawn first, uses the branch without
							// combinedHeight. Later rows stack below it.
							if (i != dataForScrollGlobal.Count - 1 && dataForScrollGlobal [i].name.Label != string.Empty) {
								GUI.color = new Color (1, 0.7058824f, 0);
								OFT.Label (new Rect (chatBoxtab.width * 0.12f, combinedHeight + 40f * device_int * (dataForScrollGlobal.Count - 1 - i) - font_margin + scrollHeight, chatBoxtab.width * 0.75f, dataForScrollGlobal [i].name.height), dataForScrollGlobal [i].name.Label, guiSkin.customStyles [9]);
								GUI.color = GlobalScript.creamColor;
								// With a legion, its symbol and name go under the sender name.
								// combinedHeightP then pushes the message down by the legion name
								// height less 3 * device_int.
								if(dataForScrollGlobal[i].platoonName.Label != string.Empty) {
									GUI.DrawTextureWithTexCoords (new Rect (chatBoxtab.width * 0.045f, combinedHeight + 40f*device_int *(dataForScrollGlobal.Count - 1 - i)+26*device_int+scrollHeight , platoonImage.width, platoonImage.height), platoon_image, dataForScrollGlobal [i].platoonName.rankRect);
									GUI.color = GlobalScript.creamColor;
									OFT.Label (new Rect (chatBoxtab.width * 0.12f, combinedHeight + 40f*device_int *(dataForScrollGlobal.Count - 1 - i)+17*device_int+scrollHeight + _dFactor4, chatBoxtab.width * 0.75f, dataForScrollGlobal [i].platoonName.height), dataForScrollGlobal [i].platoonName.Label, guiSkin.customStyles [12]);
									GUI.color = GlobalScript.creamColor;
									combinedHeightP = dataForScrollGlobal [i].platoonName.height - 3*device_int;
								} else {
									combinedHeightP = 0;
								}
								OFT.Label (new Rect (chatBoxtab.width * 0.12f, combinedHeight +(40f * device_int * (dataForScrollGlobal.Count - 1 - i) - font_margin + 28 * device_int)+combinedHeightP+scrollHeight  + _dFactor4, chatBoxtab.width * 0.75f, dataForScrollGlobal [i].message.height), dataForScrollGlobal [i].message.Label, guiSkin.customStyles [9]);
								GUI.color = GlobalScript.creamColor;
								GUI.color = chatSeparationLineColor;
								GUI.DrawTexture (new Rect (seperationLinePos, combinedHeight + 40f * device_int * (dataForScrollGlobal.Count - 1 - i) + 30 * device_int + combinedHeightP + dataForScrollGlobal [i].message.height + scrollHeight  + _dFactor2, seperationLineWidth, SeprationLine.height / 2), SeprationLine);
								
								GUI.color = GlobalScript.creamColor;
								GUI.DrawTextureWithTexCoords (new Rect (chatBoxtab.width * 0.052f, combinedHeight + 40f * device_int * (dataForScrollGlobal.Count - 1 - i) + scrollHeight, rankImage.width, rankImage.height), rank_image, dataForScrollGlobal [i].message.rankRect);
							} else if (dataForScrollGlobal [i].name.Label != string.Empty) {
								GUI.color = new Color (1, 0.7058824f, 0);
								OFT.Label (new Rect (chatBoxtab.width * 0.12f, 40f * device_int * (dataForScrollGlobal.Count - 1 - i) - font_margin + scrollHeight, chatBoxtab.width * 0.75f, dataForScrollGlobal [i].name.height), dataForScrollGlobal [i].name.Label, guiSkin.customStyles [9]);
								GUI.color = GlobalScript.creamColor;
								if(dataForScrollGlobal[i].platoonName.Label != string.Empty) {
									GUI.DrawTextureWithTexCoords (new Rect (chatBoxtab.width * 0.045f, 40f*device_int *(dataForScrollGlobal.Count - 1 - i)+26*device_int+scrollHeight , platoonImage.width, platoonImage.height), platoon_image, dataForScrollGlobal [i].platoonName.rankRect);
									GUI.color = GlobalScript.creamColor;
									OFT.Label (new Rect (chatBoxtab.width * 0.12f, 40f*device_int *(dataForScrollGlobal.Count - 1 - i) -font_margin+17*device_int+scrollHeight + _dFactor4, chatBoxtab.width * 0.75f, dataForScrollGlobal [i].platoonName.height), dataForScrollGlobal [i].platoonName.Label, guiSkin.customStyles [12]);
									GUI.color = GlobalScript.creamColor;
									combinedHeightP = dataForScrollGlobal [i].platoonName.height - 3*device_int;
								} else {
									combinedHeightP = 0;
								}
								OFT.Label (new Rect (chatBoxtab.width * 0.12f, 40f * device_int * (dataForScrollGlobal.Count - 1 - i) - font_margin + 28 * device_int+combinedHeightP+scrollHeight + _dFactor4, chatBoxtab.width * 0.75f, dataForScrollGlobal [i].message.height), dataForScrollGlobal [i].message.Label, guiSkin.customStyles [9]);
								
								GUI.color = GlobalScript.creamColor;
								GUI.color = chatSeparationLineColor;
								GUI.DrawTexture (new Rect (seperationLinePos, 40f * device_int * (dataForScrollGlobal.Count - 1 - i) + 30 * device_int + combinedHeightP + dataForScrollGlobal [i].message.height + scrollHeight  + _dFactor2, seperationLineWidth, SeprationLine.height / 2), SeprationLine);
								
								GUI.color = GlobalScript.creamColor;
								GUI.DrawTextureWithTexCoords (new Rect (chatBoxtab.width * 0.052f, 40f * device_int * (dataForScrollGlobal.Count - 1 - i) + scrollHeight, rankImage.width, rankImage.height), rank_image, dataForScrollGlobal [i].message.rankRect);
								
							}
							// An invisible button over each named row opens the report popup for
							// that row, unless a popup is already open. The popup is placed at 40%
							// of the width on the row, and 10 * device_int higher for every row
							// except the top one.
							if ((dataForScrollGlobal [i].name.Label != string.Empty)) {

								if ((!show_options) && GUI.Button (new Rect (chatBoxtab.width * 0.15f, combinedHeight + 40f * device_int * (dataForScrollGlobal.Count - 1 - i) + scrollHeight, chatBoxtab.width * 0.75f, 30 * device_int + dataForScrollGlobal [i].message.height), string.Empty)) {
									show_options = true;
									
									if (i == dataForScrollGlobal.Count - 1) {
										touchPosition = new Vector2 (chatBoxtab.width * 0.4f, combinedHeight + 40f * device_int * (dataForScrollGlobal.Count - 1 - i) + scrollHeight);
									} else {
										touchPosition = new Vector2 (chatBoxtab.width * 0.4f, combinedHeight + 40f * device_int * (dataForScrollGlobal.Count - 1 - i) + scrollHeight - (10 * device_int));
									}
									person_number = i;
								}

								if (SceneLoader.DEVICEFACTOR.Equals ("_iphone6")) {
									guiSkin.customStyles [10].fontSize = 22;
									guiSkin.customStyles [10].contentOffset = new Vector2 (-60, -2);
								}
								if(Screen.width == 960 || Screen.width == 1024) {
									if(SceneLoader.DEVICEFACTOR.Equals("_iphone5")) {
										guiSkin.customStyles[10].contentOffset =  new Vector2(-80,-2);
									}
								}
								GUI.color = Color.gray;
								if (dataForScrollGlobal [i].timeOfMsgDay != 0) {
									
									GUI.Label (new Rect (chatBoxtab.width * 0.68f * _timeFactor, combinedHeight + 40f * device_int * (dataForScrollGlobal.Count - 1 - i) + 18 * device_int + combinedHeightP + dataForScrollGlobal [i].message.height + scrollHeight + _dFactor1+5, 195f * ipad_3 * device_int, 30 * device_int), dataForScrollGlobal [i].timeOfMsgDay + "d " + dataForScrollGlobal [i].timeOfMsgHrs + "h " + dataForScrollGlobal [i].timeOfMsgMin + "m  ago", guiSkin.customStyles [10]);
								} else if (dataForScrollGlobal [i].timeOfMsgHrs != 0) {
									
									GUI.Label (new Rect (chatBoxtab.width * 0.68f * _timeFactor, combinedHeight + 40f * device_int * (dataForScrollGlobal.Count - 1 - i) + 18 * device_int + combinedHeightP + dataForScrollGlobal [i].message.height + scrollHeight + _dFactor1 + 5, 165f * ipad_3 * device_int, 30 * device_int), dataForScrollGlobal [i].timeOfMsgHrs + "h " + dataForScrollGlobal [i].timeOfMsgMin + "m  ago", guiSkin.customStyles [10]);
								} else if (dataForScrollGlobal [i].timeOfMsgMin != 0) {
									
									GUI.Label (new Rect (chatBoxtab.width * 0.68f * _timeFactor, combinedHeight + 40f * device_int * (dataForScrollGlobal.Count - 1 - i) + 18 * device_int + combinedHeightP + dataForScrollGlobal [i].message.height + scrollHeight + _dFactor1 + 5, 135f * ipad_3 * device_int, 30 * device_int), dataForScrollGlobal [i].timeOfMsgMin + "m  ago", guiSkin.customStyles [10]);
								} else {
									
									GUI.Label (new Rect (chatBoxtab.width * 0.68f * _timeFactor, combinedHeight + 40f * device_int * (dataForScrollGlobal.Count - 1 - i) + 18 * device_int + combinedHeightP + dataForScrollGlobal [i].message.height + scrollHeight + _dFactor1 + 5, 135f * ipad_3 * device_int, 30 * device_int), "Just now", guiSkin.customStyles [10]);
								}

								GUI.color = GlobalScript.creamColor;

								// The report popup is not drawn for the player's own messages.
								if(show_options && dataForScrollGlobal[person_number].senderUserId != int.Parse(temp["userId"].ToString())) {
									
									GUI.DrawTextureWithTexCoords (new Rect (touchPosition.x, touchPosition.y, arrow.width, arrow.height), rank_image, arrowrect);
									GUI.DrawTextureWithTexCoords (new Rect (touchPosition.x + arrow.width * 1.1f, touchPosition.y, yellowButton1.width, yellowButton1.height), rank_image, bgrect);
									GUI.BeginGroup(new Rect (touchPosition.x + arrow.width * 1.1f, touchPosition.y, yellowButton1.width * 1.2f, yellowButton1.height * 1.8f));
									GUI.color = new Color(1,0.7058824f,0);
									GUI.color = GlobalScript.creamColor;
									// A Report tap is ignored while the list is still coasting.
									if(GUI.Button(new Rect(arrowrect.x,arrowrect.y-1.5f, yellowButton1.width*0.75f, yellowButton1.height*0.75f), yellowButton) && !running) {//call report function
										
										bool go = false;
										// Up to three reported sender ids are kept. A slot holding
										// 0 counts as empty and never matches.
										for(int j = 0; j < 3; j++) {
											if(userReported[j] == dataForScrollGlobal[person_number].senderUserId && userReported[j] != 0) {
												
												go = true;
											}
										}
										if(go == false) {
											
											// Only the first three slots can be filled. After that
											// the id is not stored, but the report is still sent.
											if(noOfuserRepoted < 3) {
												userReported[noOfuserRepoted] =	 dataForScrollGlobal[person_number].senderUserId;
											}
											
											
											show_options = false;
											
											// The report carries the reported id, the reported
											// message text and the player's own id.
											parseData.reportUser(string.Empty+dataForScrollGlobal[person_number].senderUserId,dataForScrollGlobal[person_number].message.Label,temp["userId"].ToString());
										} else if(go == true) {
											show_options = false;
											// Reporting the same sender again shows a notice
											// instead.
											GameObject notifyScreen = Instantiate(Resources.Load("Notification")) as GameObject;
											notifyScreen.GetComponent<NotificationScreenScript>().infoPopup("SORRY","Player already reported by you.");
											
										}
									} 
									GUI.color = Color.black;
									GUI.Label(new Rect(arrowrect.x - 1f,arrowrect.y - 2f, yellowButton1.width*0.75f, yellowButton1.height*0.75f), "REPORT",guiSkin.customStyles[17]);
									GUI.color = GlobalScript.creamColor;
									GUI.EndGroup();
								}
								
								// The next global row starts after the message, less 5 *
								// device_int, plus the legion line and _dFactor3.
								combinedHeight = combinedHeight + dataForScrollGlobal [i].message.height - 5 *device_int + combinedHeightP + _dFactor3;
							}	
						}
					}
					
					GUI.color = Color.gray;
					// The help text and the welcome notice follow the last row, so they scroll
					// with the list.
					GUI.Label (new Rect (chatBoxtab.width * 0.05f, combinedHeight + 40f * device_int * dataForScrollGlobal.Count + 10 * device_int + scrollHeight, chatBoxtab.width * 0.9f, 100 * device_int), "To report any offensive comment, tap on the inappropriate message and choose \"Report\".", guiSkin.customStyles [9]);
					GUI.color = GlobalScript.creamColor;
					if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5") {
						GUI.Label (new Rect (chatBoxtab.width * 0.05f, combinedHeight + 40f * device_int * dataForScrollGlobal.Count + 88 * device_int + scrollHeight + _dFactor2, chatBoxtab.width * 0.9f, 100 * device_int), "Welcome to chat room! Enjoy chatting with fellow players. It is requested to be polite as derogatory language is not allowed.", guiSkin.customStyles [9]);			
					}
					else if(SceneLoader.DEVICEFACTOR == "_iphone6"){
						GUI.Label (new Rect (chatBoxtab.width * 0.05f, combinedHeight + 40f * device_int * dataForScrollGlobal.Count + 95 * device_int + scrollHeight + _dFactor2, chatBoxtab.width * 0.9f, 100 * device_int), "Welcome to chat room! Enjoy chatting with fellow players. It is requested to be polite as derogatory language is not allowed.", guiSkin.customStyles [9]);
					}
					else if(SceneLoader.DEVICEFACTOR == "_iphone6p") {
						GUI.Label (new Rect (chatBoxtab.width * 0.05f, combinedHeight + 40f * device_int * dataForScrollGlobal.Count + 88 * device_int + scrollHeight + _dFactor2, chatBoxtab.width * 0.9f, 100 * device_int), "Welcome to chat room! Enjoy chatting with fellow players. It is requested to be polite as derogatory language is not allowed.", guiSkin.customStyles [9]);			
					}
					else {
						GUI.Label (new Rect (chatBoxtab.width * 0.05f, combinedHeight + 40f * device_int * dataForScrollGlobal.Count + 80 * device_int + scrollHeight + _dFactor2, chatBoxtab.width * 0.9f, 100 * device_int), "Welcome to chat room! Enjoy chatting with fellow players. It is requested to be polite as derogatory language is not allowed.", guiSkin.customStyles [9]);	
					}

					GUI.color = GlobalScript.creamColor;
					GUI.EndGroup();
					// The global content height is found after drawing and used by the clamp on
					// the next frame.
					totalHeightOfChatGlobal = combinedHeight + 40f * device_int * dataForScrollGlobal.Count + 180 * device_int - 109 * device_int;
				} else if(!chatTabselected2.hidden && !InboxClicked && block_timmer >= 0) {

					// Mute view: a fixed notice with the time left from Update's countdown.
					GUI.BeginGroup(new Rect (chatBoxtab.position.x,-chatBoxtab.position.y + chatBoxtab.height * 0.21f, chatBoxtab.width * 0.98f, chatBoxtab.height * 0.75f));
					GUI.color = new Color(1,0.7058824f,0);
					GUI.Label(new Rect(chatBoxtab.width * 0.32f, chatBoxtab.height * 0.1f, chatBoxtab.width, chatBoxtab.height * 0.1f), "Chat Unavailable!", guiSkin.customStyles [9]);
					GUI.color = Color.gray;
					GUI.Label(new Rect(chatBoxtab.width * 0.24f, chatBoxtab.height * 0.2f, chatBoxtab.width*0.65f, chatBoxtab.height * 0.1f), "Other Players Have Reported you for inappropriate comments.", guiSkin.customStyles [12]);
					GUI.color = GlobalScript.creamColor;
					GUI.color = chatSeparationLineColor;
					GUI.DrawTexture (new Rect (seperationLinePos, chatBoxtab.height * 0.3f, seperationLineWidth, SeprationLine.height / 2), SeprationLine);
					GUI.color = GlobalScript.creamColor;
					GUI.Label(new Rect(chatBoxtab.width * 0.24f, chatBoxtab.height * 0.32f, chatBoxtab.width*0.65f, chatBoxtab.height * 0.1f), "You are Mutted in the global Chat for :", guiSkin.customStyles [12]);
					GUI.color = chatSeparationLineColor;
					GUI.DrawTexture (new Rect (seperationLinePos, chatBoxtab.height * 0.6f, seperationLineWidth, SeprationLine.height / 2), SeprationLine);
					GUI.color = Color.gray;
					// Shows days, hours and minutes when days are non-zero, hours and minutes when
					// hours are, and minutes alone otherwise. Under a minute, no time is shown.
					if(blockDay > 0) {
						GUI.Label(new Rect(chatBoxtab.width * 0.39f, chatBoxtab.height * 0.45f, 100 * ipad_3 * device_int, 50 * device_int),  blockDay + "d " + blockHrs +"h "+blockmin +"m", guiSkin.customStyles [9]);
					} else if(blockHrs > 0) {
						GUI.Label(new Rect(chatBoxtab.width * 0.39f, chatBoxtab.height * 0.45f, 100 * ipad_3 * device_int, 50 * device_int),  blockHrs +"h "+blockmin +"m ", guiSkin.customStyles [9]);
					} else if(blockmin > 0) {
						GUI.Label(new Rect(chatBoxtab.width * 0.39f, chatBoxtab.height * 0.45f, 100 * ipad_3 * device_int, 50 * device_int), blockmin +"m ", guiSkin.customStyles [9]);
					}
					GUI.color = GlobalScript.creamColor;
					
					GUI.EndGroup();
				} else if (InboxClicked) {
					// Inbox group: it starts 3.7% down the window and covers 94% of its height.
					GUI.BeginGroup(new Rect (chatBoxtab.position.x,-chatBoxtab.position.y + chatBoxtab.height * 0.037f, chatBoxtab.width * 0.98f, chatBoxtab.height * 0.94f));
					
					if (scrollHeight > 0 || totalHeightOfInbox < chatBoxtab.height * 0.87f) {
						scrollHeight = 0;
					} else if ( -scrollHeight > totalHeightOfInbox + 90 * device_int * (parseData.inbox.Count - 1) - chatBoxtab.height * 0.87f && totalHeightOfInbox > chatBoxtab.height * 0.87f ) {
						scrollHeight = -( totalHeightOfInbox + 90 * device_int * (parseData.inbox.Count - 1) - chatBoxtab.height * 0.87f);
					}
					float combinedHeight = 0f;
					if (parseData.inbox != null) {
						// The loop reads parseData.inbox from the last entry to the first. A tap
						// that removes an entry breaks out at once.
						List<Inbox> yy = parseData.inbox;
						for (int i = yy.Count - 1; i >= 0; i--) {
							GUI.color = GlobalScript.creamColor;
							
							if (SceneLoader.DEVICEFACTOR.Equals ("_iphone6")) {
								guiSkin.customStyles [10].fontSize = 22;
								guiSkin.customStyles [10].contentOffset = new Vector2 (-60, -2);
							}
							if(Screen.width == 960 || Screen.width == 1024) {
								if(SceneLoader.DEVICEFACTOR.Equals("_iphone5")) {
									guiSkin.customStyles[10].contentOffset =  new Vector2(-80,-2);
								}
							}
							// A broadcast with an image is drawn as a button, and a tap passes its
							// target to Application.OpenURL.
							if (yy [i].MessageType.type.Equals ("Broadcast"))
							{
								if (yy[i].MessageType.type.Equals ("Broadcast") && (yy [i].BroadcastMessage.image != null)) {
									float texwidth, texheight;
									// An image narrower than half the window keeps its own size.
									// Anything wider is drawn as a square 70% of the window width.
									if(yy[i].BroadcastMessage.image.width < chatBoxtab.width * 0.5f){
										texwidth = yy[i].BroadcastMessage.image.width;
										texheight = yy[i].BroadcastMessage.image.height;
									}else{
										texwidth = chatBoxtab.width * 0.7f;
										texheight = chatBoxtab.width * 0.7f;
									}
									if (GUI.Button (new Rect (chatBoxtab.width * 0.1f, combinedHeight + 85 * device_int * (yy.Count - 1 - i) + scrollHeight, texwidth , texheight), yy [i].BroadcastMessage.image)) {
										Application.OpenURL (yy [i].BroadcastMessage.target + string.Empty);
									}
									
									// On the "_ipad3" factor the description sits 8 pixels lower.
									if (SceneLoader.DEVICEFACTOR.Equals ("_ipad3")) {
										OFT.Label (new Rect (chatBoxtab.width * 0.12f, combinedHeight - font_margin + 87 * device_int * (yy.Count - 1 - i) + texheight + scrollHeight + 8, chatBoxtab.width * 0.7f, 30 * device_int), yy [i].BroadcastMessage.description, guiSkin.customStyles [9]);
									} else {
										OFT.Label (new Rect (chatBoxtab.width * 0.12f, combinedHeight - font_margin + 87 * device_int * (yy.Count - 1 - i) + texheight + scrollHeight, chatBoxtab.width * 0.7f, 30 * device_int), yy [i].BroadcastMessage.description, guiSkin.customStyles [9]);
									}
									
									combinedHeight = combinedHeight + (guiSkin.customStyles [9].CalcHeight (new GUIContent (yy [i].BroadcastMessage.description), chatBoxtab.width * 0.7f) - 60);
									GUI.color = GlobalScript.creamColor;
									GUI.color = chatSeparationLineColor;
									GUI.DrawTexture (new Rect (seperationLinePos, combinedHeight + 85 * device_int * (yy.Count - 1 - i) + 20 * device_int + texheight + guiSkin.customStyles [9].CalcSize (new GUIContent (yy [i].BroadcastMessage.description)).y + scrollHeight + _dFactor2, seperationLineWidth, SeprationLine.height / 2), SeprationLine);
									GUI.color = GlobalScript.creamColor;
									combinedHeight = combinedHeight + texheight + guiSkin.customStyles [9].CalcSize (new GUIContent (yy [i].BroadcastMessage.description)).y - 10 * device_int + _dFactor3;
								}
							}
							
							GUI.color = GlobalScript.creamColor;
							// Text entries with a sender name show the name, the rank icon, an
							// optional legion line and the text.
							if (yy [i].MessageType.type.Equals ("Text") && yy [i].TextMessage.name != string.Empty) {
								GUI.color = new Color (1, 0.7058824f, 0);
								OFT.Label (new Rect (chatBoxtab.width * 0.12f, combinedHeight - font_margin + (80 * device_int) * (yy.Count - 1 - i) + scrollHeight, chatBoxtab.width * 0.75f, yy [i].TextMessage.nameH), yy [i].TextMessage.name, guiSkin.customStyles [9]);
								GUI.color = GlobalScript.creamColor;
								if (yy [i].TextMessage.rankName != string.Empty) {
									GUI.DrawTextureWithTexCoords (new Rect(chatBoxtab.width * 0.052f, combinedHeight +  (80 * device_int) * (yy.Count - 1 - i) + scrollHeight,rankImage.width,rankImage.height), rank_image, yy[i].rankRect);
								}
								
								if(yy[i].TextMessage.platoon_name != null) {
									
									GUI.DrawTextureWithTexCoords (new Rect(chatBoxtab.width * 0.045f, combinedHeight +  (80 * device_int) * (yy.Count - 1 - i) + 26 * device_int+ scrollHeight,platoonImage.width, platoonImage.height), platoon_image, yy[i].platoonRect);
									GUI.color = GlobalScript.creamColor;
									OFT.Label (new Rect (chatBoxtab.width * 0.12f, combinedHeight - font_margin +  (80 * device_int) * (yy.Count - 1 - i) + (23 * device_int) + scrollHeight, chatBoxtab.width * 0.75f, yy [i].TextMessage.Platoon_nameH), yy [i].TextMessage.platoon_name, guiSkin.customStyles [12]);
									GUI.color = GlobalScript.creamColor;
									// The text is placed below the name and, if present, below the
									// legion line.
									combinedHeight = combinedHeight + yy[i].TextMessage.height + yy[i].TextMessage.Platoon_nameH+_dFactor3 - 40;
									
								} else {
									combinedHeight = combinedHeight + yy[i].TextMessage.height + _dFactor3 - 40;
								}
								
								OFT.Label (new Rect (chatBoxtab.width * 0.12f, combinedHeight - font_margin + (80 * device_int) * (yy.Count - 1 - i) + scrollHeight, chatBoxtab.width * 0.75f, yy [i].TextMessage.height), yy [i].TextMessage.label, guiSkin.customStyles [9]);
								
								combinedHeight = combinedHeight  + guiSkin.customStyles [9].CalcHeight (new GUIContent (yy [i].TextMessage.label), chatBoxtab.width * 0.75f) - 50;
								
								GUI.color = GlobalScript.creamColor;
								GUI.color = chatSeparationLineColor;
								GUI.DrawTexture (new Rect (seperationLinePos, combinedHeight + (80 * device_int) * (yy.Count - 1 - i) + 30 * device_int + scrollHeight + _dFactor2, seperationLineWidth, SeprationLine.height / 2), SeprationLine);
								
								GUI.color = GlobalScript.creamColor;
								
							} else {
								// Requests and client messages with a sender name show the name,
								// rank, an optional legion line and a label two lines high.
								if (yy [i].MessageType.type.Equals ("Request") || yy [i].MessageType.type.Equals ("client_msg")) {
									if (yy [i].RequestMessage.name != string.Empty) {
										GUI.color = new Color (1, 0.7058824f, 0);
										OFT.Label (new Rect (chatBoxtab.width * 0.12f, combinedHeight - font_margin + (80 * device_int) * (yy.Count - 1 - i) + scrollHeight, chatBoxtab.width * 0.75f, guiSkin.customStyles [9].CalcSize (new GUIContent (yy [i].RequestMessage.name)).y), yy [i].RequestMessage.name, guiSkin.customStyles [9]);
										GUI.color = GlobalScript.creamColor;
										
										if (yy [i].RequestMessage.rankName != string.Empty) {
											GUI.DrawTextureWithTexCoords (new Rect(chatBoxtab.width * 0.052f, combinedHeight + (80 * device_int) * (yy.Count - 1 - i)+scrollHeight,rankImage.width,rankImage.height), rank_image, yy[i].rankRect);
										}
										if(yy[i].RequestMessage.platoon_name != null) {
											
											GUI.DrawTextureWithTexCoords (new Rect(chatBoxtab.width * 0.045f, combinedHeight + (80 * device_int) * (yy.Count - 1 - i) + 30 * device_int + scrollHeight,platoonImage.width, platoonImage.height), platoon_image, yy[i].platoonRect);
											GUI.color = GlobalScript.creamColor;
											OFT.Label (new Rect (chatBoxtab.width * 0.12f, combinedHeight - font_margin + (80 * device_int) * (yy.Count - 1 - i) + 20 * device_int + scrollHeight, chatBoxtab.width * 0.75f, guiSkin.customStyles [12].CalcSize (new GUIContent (yy [i].RequestMessage.platoon_name)).y), yy [i].RequestMessage.platoon_name, guiSkin.customStyles [12]);
											GUI.color = GlobalScript.creamColor;
										}
										
										OFT.Label (new Rect (chatBoxtab.width * 0.12f, combinedHeight - font_margin + (80 * device_int) * (yy.Count - 1 - i) + 40 * device_int + scrollHeight + _dFactor1, chatBoxtab.width * 0.75f, 2.0f * guiSkin.customStyles[9].CalcSize(new GUIContent(yy[i].RequestMessage.label)).y), yy[i].RequestMessage.label, guiSkin.customStyles[9]);
										if(yy[i].RequestMessage.platoon_name != null) {
											combinedHeight = combinedHeight + 3 * guiSkin.customStyles [9].CalcSize (new GUIContent (yy [i].RequestMessage.label)).y + _dFactor1;
										} else {
											combinedHeight = combinedHeight + (2.0f * guiSkin.customStyles[9].CalcSize(new GUIContent(yy[i].RequestMessage.label)).y);
										}
										if (yy [i].MessageType.type.Equals ("Request")) {
											// YES answers the join request with the legion id and
											// the serial.
											if(GUI.Button(new Rect(chatBoxtab.width * 0.2f, combinedHeight + (80 * device_int) * (yy.Count -1-i) + 0 * device_int + scrollHeight + (guiSkin.customStyles[9].CalcSize(new GUIContent(yy[i].RequestMessage.label)).y*2),yellowButton.width * 0.4f * device_int, yellowButton.height * 0.6f * device_int),yellowButton)) {
												//user actions 
												parseData.giveResponseToLegionJoinReq("yes",yy[i].RequestMessage.legionId,yy[i].RequestMessage.serial_number);//yes
												combinedHeight = combinedHeight - (yellowButton.height * 0.4f*device_int) - (guiSkin.customStyles[9].CalcSize(new GUIContent(yy[i].RequestMessage.label)).y*2)-guiSkin.customStyles[12].CalcSize(new GUIContent(yy[i].RequestMessage.platoon_name)).y;
												
												// show a message sent to commander/commando
												
												Dictionary<string,string> tempReply = new Dictionary<string,string>();
												tempReply.Add("sender_user_id",temp["userId"].ToString());
												// Accepting from the inbox also posts a client_msg
												// with msg_id 2 to legion chat.
												string str = MiniJSON.jsonEncode(new Dictionary<string,string>() {{"msg_id","2"}});
												
												tempReply.Add("message_body",str);
												tempReply.Add("message_type","client_msg");
												string json = MiniJSON.jsonEncode(tempReply);
												parseData.setLegionChat(json);
												
												// Break because the inbox entry was removed during
												// the loop over the same list.
												parseData.inbox.Remove(yy[i]);
												break;
											} else if(GUI.Button(new Rect(chatBoxtab.width * 0.45f, combinedHeight + (80 * device_int) * (yy.Count -1-i) + 0 * device_int + scrollHeight + (guiSkin.customStyles[9].CalcSize(new GUIContent(yy[i].RequestMessage.label)).y*2), redButton.width * 0.4f * device_int, redButton.height * 0.6f * device_int),redButton)) {
												//user actions
												parseData.giveResponseToInboxMsg(yy[i].RequestMessage.serial_number);
												// NO calls giveResponseToInboxMsg with the serial
												// instead of answering the join, then removes the
												// entry.
												combinedHeight = combinedHeight - (yellowButton.height * 0.4f*device_int) - (guiSkin.customStyles[9].CalcSize(new GUIContent(yy[i].RequestMessage.label)).y*2)-guiSkin.customStyles[12].CalcSize(new GUIContent(yy[i].RequestMessage.platoon_name)).y;
												parseData.inbox.Remove(yy[i]);
												break;
											}
											GUI.color = Color.black;
											GUI.Label(new Rect(chatBoxtab.width * 0.2f, combinedHeight + (80 * device_int) * (yy.Count -1-i) + 0 * device_int + scrollHeight + (guiSkin.customStyles[9].CalcSize(new GUIContent(yy[i].RequestMessage.label)).y*2),yellowButton.width * 0.4f * device_int, yellowButton.height * 0.6f * device_int),"YES");
											GUI.Label(new Rect(chatBoxtab.width * 0.45f, combinedHeight + (80 * device_int) * (yy.Count -1-i) + 0 * device_int + scrollHeight + (guiSkin.customStyles[9].CalcSize(new GUIContent(yy[i].RequestMessage.label)).y*2),redButton.width * 0.4f * device_int, redButton.height * 0.6f * device_int), "NO");
											GUI.color = GlobalScript.creamColor;
											combinedHeight = combinedHeight + (guiSkin.customStyles[9].CalcSize(new GUIContent(yy[i].RequestMessage.label)).y*2) + (yellowButton.height * 0.4f * device_int) + _dFactor3;
										} else {
											combinedHeight = combinedHeight +(10 * device_int) + _dFactor1 - 30;
										}
										GUI.color = GlobalScript.creamColor;
										GUI.color = chatSeparationLineColor;
										GUI.DrawTexture (new Rect (seperationLinePos, combinedHeight + (15 * device_int) +  (80 * device_int) * (yy.Count - 1 - i) + scrollHeight + _dFactor1, seperationLineWidth, SeprationLine.height / 2), SeprationLine);
										GUI.color = GlobalScript.creamColor;
										combinedHeight = combinedHeight - (15 * device_int) + _dFactor1;
									}
								} else if (yy [i].MessageType.type.Equals ("Award")) {
									// Award entries show a description and a Claim button.
									combinedHeight += 5 * device_int;
									OFT.Label (new Rect (chatBoxtab.width * 0.12f, combinedHeight + (80 * device_int) * (yy.Count - 1 - i) + scrollHeight, chatBoxtab.width * 0.75f, guiSkin.customStyles [9].CalcSize (new GUIContent (yy [i].tourAward.description)).y), yy [i].tourAward.description, guiSkin.customStyles [9]);
									combinedHeight = combinedHeight + (guiSkin.customStyles [9].CalcHeight (new GUIContent (yy [i].tourAward.description), chatBoxtab.width * 0.75f) - 30);
									if (GUI.Button (new Rect (chatBoxtab.width * 0.2f, combinedHeight + (80 * device_int) * (yy.Count - 1 - i) + scrollHeight + 25 * device_int, yellowButton.width * 0.4f * device_int, yellowButton.height * 0.6f * device_int), yellowButton)) {
										// Claiming adds the award quantity to coins locally before
										// the server acknowledgement is sent.
										GlobalScript.Coin += int.Parse (yy [i].tourAward.quantity);
										// giveResponseToInboxMsg is called with the award serial,
										// and the entry is removed from the inbox.
										parseData.giveResponseToInboxMsg (yy [i].tourAward.serial_number);
										combinedHeight = combinedHeight - guiSkin.customStyles [9].CalcHeight (new GUIContent (yy [i].tourAward.description), chatBoxtab.width * 0.75f) - (yellowButton.height * 0.4f * device_int);
										parseData.inbox.Remove (yy [i]);
										break;
									}
									GUI.color = Color.black;
									GUI.Label (new Rect (chatBoxtab.width * 0.2f, combinedHeight + (80 * device_int) * (yy.Count - 1 - i) + 0 * device_int + scrollHeight + 25 * device_int, yellowButton.width * 0.4f * device_int, yellowButton.height * 0.6f * device_int), "Claim");
									GUI.color = GlobalScript.creamColor;
									combinedHeight += (yellowButton.height * 0.4f * device_int);
									GUI.color = GlobalScript.creamColor;
									GUI.color = chatSeparationLineColor;
									GUI.DrawTexture(new Rect(seperationLinePos, combinedHeight + (80 * device_int) * (yy.Count -1-i) + 30 * device_int + scrollHeight + _dFactor2, seperationLineWidth, SeprationLine.height / 2), SeprationLine);
								}
							}
							GUI.color = Color.gray;
							
							if (yy [i].MessageType.type.Equals ("Award") && yy [i].tourAward.quantity != string.Empty) {
								GUI.color = GlobalScript.creamColor;
								
							}
							// A Reload inbox entry reroutes the profile callback to DeleteMsG and
							// reloads the profile. It acknowledges and removes the entry, then
							// stops drawing this frame.
							if(parseData.inbox[i].MessageType.type == "Reload") {
								// From here on, profile loads go to DeleteMsG instead of
								// Load_PersonalData.
								parseData.onDataLoaded7 = new LeaderBoardParsing.DataLoaded(DeleteMsG);
								if (!GlobalScript.isTutorial)
									parseData.load_myData_personal();//calling to load personal data
								serial_n0Reload = parseData.inbox[i].serial_number;
								parseData.giveResponseToInboxMsg(parseData.inbox[i].serial_number);
								parseData.inbox.Remove(parseData.inbox[i]);
								break;
							} 
							
						}//End of for loop
						// Drawing the inbox copies parseData's inbox count into inbox_count.
						if (parseData.inbox != null)
							if (parseData.inboxMsgCount > 0) {
								inbox_count = parseData.inboxMsgCount;
							}
						// Inbox content height for the next clamp.
						totalHeightOfInbox = (combinedHeight - (85 * device_int) + _dFactor1 + _dFactor3);
					}
					GUI.EndGroup();
				}
				
			}
		}
		
	}
	/// <summary>
	/// Detaches and destroys every child of the sprite's client transform. Sprites are removed from
	/// their manager; anything else is taken as a text instance, unparented and destroyed. A null
	/// sprite does nothing.
	/// </summary>
	void removeChild(UISprite sprite) {
		if (sprite != null) {
			// Always taking child 0 works because each removal moves the next child to index 0.
			for (int i = sprite.client.transform.childCount; i > 0; i--) {
				Transform t = sprite.client.transform.GetChild (0);
				UIObject o = t.GetComponent<UIElement> ().UIObject;
				UISprite s = o as UISprite;
				if (s != null) {
					s.manager.removeElement (s);
				} else {
				UITextInstance st = (UITextInstance)o;
				st.parentUIObject = null;
				st.destroy ();
				}
				
			}
		}
	}

	/// <summary>
	/// Reads the reloaded profile. A legion id of "0" means the player has no legion, so the legion
	/// chat list and its counters are cleared.
	/// </summary>
	void DeleteMsG() {

		// Starting from empty tables lets a profile without data or legion skip the casts. The id
		// lookup below still needs a legion with an id.
		Hashtable temp = new Hashtable ();
		Hashtable legionHash = new Hashtable ();
			if (parseData.myPersonalProfile.Contains ("data")) {
				temp = (Hashtable)parseData.myPersonalProfile["data"];
			}
			if (temp.Contains ("legion")) {
				legionHash = (Hashtable)temp["legion"];
			}
		if (legionHash["id"].ToString() != "0") {
		// A new legion symbol is placed near the window's top right and parented to the window.
		// The input bar is restored unless the inbox is selected.
		platoonSign = platoonsymbolkit.addSprite(legionHash["symbol"].ToString(),0,0,0);
			platoonSign.positionFromTopRight(0.175f,1.02f);

		
		platoonSign.parentUIObject = chatBoxtab;
			if (!InboxClicked) {
				show_data ();
			}
		} else {
			// Without a legion, the header space is removed and the legion list and its counters
			// are cleared, then the badges are redrawn.
			Hide_data();
			dataForScroll.Clear();
			platoon_count = 0;
			platoon_msgCount = 0;
			show_other_alert ();
		}
	}

/// <summary>
/// Static. The info branch sets it, and while it is set Update keeps the chat button hidden and
/// does nothing else.
/// </summary>
public static bool forceClose;

	/// <summary>
	/// Runs each frame in this order: hide the chat badge along with the button, honour forceClose,
	/// handle the keyboard, and follow outside touch control. It then stops if destroy_number is 7
	/// or 5; otherwise it handles drag scrolling, the mute countdown, catching up message ages
	/// after a close, per-second aging, tap-outside closing and polling every 6 s.
	/// </summary>
	void Update () {
		if (chatButton.hidden && !alert_buttonBg.hidden) {
			alert_button.hidden = true;
			alert_buttonBg.hidden = true;
		}
		// forceClose hides the chat button and skips the rest of Update, including polling and
		// touch handling.
		if (forceClose) {
			chatButton.hidden = true;
				return;
			} 
			chatButton.hidden = false;
			
			// Screen coordinates start at the bottom left, so this rectangle covers everything
			// above the keyboard. A touch there closes the keyboard.
			if (keyboard != null && TouchScreenKeyboard.visible && (Input.GetMouseButtonDown (0) || Input.touchCount > 0)) {
				Vector2 point;
				// Uses the first touch when there is one, otherwise the mouse.
				point = Input.touchCount > 0 ? Input.GetTouch (0).position : (Vector2)Input.mousePosition;
				if (new Rect (0, TouchScreenKeyboard.area.height, Screen.width, Screen.height - TouchScreenKeyboard.area.height).Contains (point)) {
					keyboard.active = false;
					keyboard = null;
				}
			} else if (keyboard != null && keyboard.done) {
				// The keyboard's Done key sends the text, the same as the send button.
				onTouchUpInsideButton (sendButton);
			}
		if(!forceClose) {
			// The chat button is shown only while Toolkit1 is not under outside touch control.
			show_chatButton = !Toolkit1.useOutsideTouchControl;
		} else {
			show_chatButton = false;
		}
			// With destroy_number 7 or 5, scrolling, timers, closing and polling are all skipped.
			if(LeaderBoardParsing.destroy_number == 7 || LeaderBoardParsing.destroy_number == 5) return;
			
			// A drag moves the scroll by the pointer's vertical change each frame. The last three
			// per-frame speeds are kept, and their average on release starts the coast.
			if (Input.GetMouseButtonDown (0)) {
				_velocities1.Clear ();
				running = false;
				// Setting running to false stops any coast still going, so a new touch takes over
				// at once.
				touchBegin = Input.mousePosition.y;
			} else if (Input.GetMouseButton (0)) {
				touchEnd = Input.mousePosition.y;
				float deltaD = touchBegin - touchEnd;
				// Pointer y grows upward, so dragging down gives a positive step that moves
				// scrollHeight toward 0, the top. For example, y going from 500 to 480 adds 20.
				scrollHeight += deltaD;
				if (_velocities1.Count == 3)
					_velocities1.Dequeue ();
				// Speed in pixels per second: 20 pixels in a 1/60 s frame is 1200.
				_velocities1.Enqueue (deltaD / Time.deltaTime);	
				touchBegin = touchEnd;
			} else if (Input.GetMouseButtonUp (0)) {
				// With no speeds recorded, the coast starts at 0 and simply runs out.
				float averageVel1 = 0f;
				foreach (float vel1 in _velocities1)
				averageVel1 += vel1;
				if (_velocities1.Count >0)
					averageVel1 /= _velocities1.Count;
				
				StartCoroutine (stable (averageVel1));
				
			}
			// The mute countdown drops by one each time the wall-clock second changes, not by
			// frame time. The panel shows the mute view while the value is 0 or above.
			if (block_timmer >= 0) {
				// blocksec holds a second as a float and is compared with the integer clock
				// second.
				if(System.DateTime.Now.Second != blocksec) {
					blocksec = System.DateTime.Now.Second;
					block_timmer--;
				// Same split as the message ages: block_timmer holds seconds left. For example,
				// 3700 s gives 0d 1h 1m.
				blockDay = block_timmer/60/60/24;
				blockHrs = (blockDay - (int)blockDay)*24;
				blockmin = (blockHrs - (int)blockHrs)*60;
				blockHrs = (int)blockHrs;
				blockmin = (int)blockmin;
				blockDay = (int)blockDay;
				}
				
			}
			
			// secdiff == 61 means no close time has been captured yet. While the panel is closed,
			// the wall-clock second, minute and hour are stored once. On the next frame with the
			// panel open, the elapsed time is added to every message's age and secdiff goes back
			// to 61.
			if(!once && secdiff == 61) {
				secdiff = System.DateTime.Now.Second;
				mindiff = System.DateTime.Now.Minute;
				hrsdiff = System.DateTime.Now.Hour;
			} else if(once && secdiff != 61) {
			// Each clock field is subtracted on its own and wrapped. For example, closing at
			// second 50 and opening at second 10 gives 10 - 50 = -40, which becomes 20. Minutes
			// wrap at 60 and hours at 24 the same way.
			secdiff = System.DateTime.Now.Second - secdiff;
				if(secdiff < 0) {
					secdiff = 60 + secdiff;
				}
			mindiff = System.DateTime.Now.Minute - mindiff;
				if(mindiff < 0) {
					mindiff = 60 + mindiff;
				}
			hrsdiff = System.DateTime.Now.Hour - hrsdiff;
				if(hrsdiff < 0) {
					hrsdiff = 24 + hrsdiff;
				}

			// Elapsed time is added field by field without carrying. The per-second loop below
			// carries a field only once it passes 59 or 23.
			if(dataForScroll != null) {
				for(int i = 0; i < dataForScroll.Count;i++) {
					dataForScroll[i].timeOfMsgSec += secdiff;
					dataForScroll[i].timeOfMsgMin += mindiff;
					dataForScroll[i].timeOfMsgHrs += hrsdiff;
				}
			}
			if(dataForScrollGlobal != null) {
				for(int i = 0; i < dataForScrollGlobal.Count;i++) {
					dataForScrollGlobal[i].timeOfMsgSec += secdiff;
					dataForScrollGlobal[i].timeOfMsgMin += mindiff;
					dataForScrollGlobal[i].timeOfMsgHrs += hrsdiff;
				}
			}

			secdiff = 61;
			}

			// mySecond holds the second seen on the previous frame. When the second changes, each
			// message's age moves up one second and carries into minutes, hours and days at
			// 59/59/23. Several frames in one second count only once.
			if (dataForScroll != null && once) {
			if(System.DateTime.Now.Second != mySecond) {
					for(int i = 0;i < dataForScroll.Count;i++) {
						dataForScroll[i].timeOfMsgSec++;
						if(dataForScroll[i].timeOfMsgSec > 59) {
							dataForScroll[i].timeOfMsgMin++;
							dataForScroll[i].timeOfMsgSec = 0;
						}
						if(dataForScroll[i].timeOfMsgMin > 59) {
							dataForScroll[i].timeOfMsgHrs++;
							dataForScroll[i].timeOfMsgMin = 0;
						}
						if(dataForScroll[i].timeOfMsgHrs > 23) {
							dataForScroll[i].timeOfMsgDay++;
							dataForScroll[i].timeOfMsgHrs = 0;
						}
					}
				}
			}
			
			if (dataForScrollGlobal != null && once) {
				if(System.DateTime.Now.Second != mySecond) {
					for(int i  = 0; i < dataForScrollGlobal.Count; i++) {
						dataForScrollGlobal[i].timeOfMsgSec++;
						if(dataForScrollGlobal[i].timeOfMsgSec > 59) {
							dataForScrollGlobal[i].timeOfMsgMin++;
							dataForScrollGlobal[i].timeOfMsgSec = 0;
						}
						if(dataForScrollGlobal[i].timeOfMsgMin > 59) {
							dataForScrollGlobal[i].timeOfMsgHrs++;
							dataForScrollGlobal[i].timeOfMsgMin = 0;
						}
						if(dataForScrollGlobal[i].timeOfMsgHrs > 23) {
							dataForScrollGlobal[i].timeOfMsgDay++;
							dataForScrollGlobal[i].timeOfMsgHrs = 0;
						}
					}
				}
			}
			
			// Inbox ages tick the same way while the panel is open.
			if(once) {
				if(System.DateTime.Now.Second != mySecond) {
					for(int i  = 0; i < parseData.inbox.Count; i++) {
						parseData.inbox[i].timeOfMsgSec++;
						if(parseData.inbox[i].timeOfMsgSec > 59) {
							parseData.inbox[i].timeOfMsgMin++;
							parseData.inbox[i].timeOfMsgSec = 0;
						}
						if(parseData.inbox[i].timeOfMsgMin > 59) {
							parseData.inbox[i].timeOfMsgHrs++;
							parseData.inbox[i].timeOfMsgMin = 0;
						}
						if(parseData.inbox[i].timeOfMsgHrs > 23) {
							parseData.inbox[i].timeOfMsgDay++;
							parseData.inbox[i].timeOfMsgHrs = 0;
						}
					}
				}
			}
			// This must run after all three age loops, or only the first loop would see the second
			// change.
			mySecond = System.DateTime.Now.Second;
			if (Input.GetMouseButtonDown (0) || Input.touchCount > 0) {
				if (once) {
					Vector2 v;
					if (Input.touchCount > 0)
					{
						v = Input.GetTouch (0).position;
					}
					else
					{
						v = Input.mousePosition;
					}

					// While open, a touch to the right of the panel's width closes it. The sound
					// plays only when the touch falls in the chat button's column.
					if(SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone4") {
						// The close area starts at 38% of scrnWidth, the window width for these
						// factors, and runs right from there.
						if(new Rect (scrnWidth * 0.38f, 0, scrnWidth, Screen.height).Contains (v)) {
							if(new Rect (scrnWidth * 0.38f, -chatButton.position.y, chatButton.width, Screen.height).Contains (v)) {
								btnSound.Play();
							}
							UIObjectAnimation newAnimCB = chatButton.positionTo(0.2f,chatbuttonpos0,Easing.Exponential.easeOut);
							UIObjectAnimation newAnimW = chatBoxtab.positionTo(0.2f,boxtabpos0,Easing.Exponential.easeOut);
							once = false;
							UIObjectAnimation newAnimWB = chattabBackGround.positionTo(0.2f,backgroundpos0,Easing.Exponential.easeOut);
							if(!InboxClicked) {
								UIObjectAnimation newAnimB = chatBox.positionTo(0.2f,chatboxpos0,Easing.Exponential.easeOut);
								UIObjectAnimation newAnimB2 = chatTab.positionTo(0.2f,chattabpos0,Easing.Exponential.easeOut);
							}
							if(seprationLine != null)  {
								seprationLine.positionTo(0.2f,linepos0,Easing.Exponential.easeOut);
							}
							crossBtn.hidden=true;
						}
					} else if(SceneLoader.DEVICEFACTOR == "_iphone6"){
						// 427.5 is the fixed window width of the "_iphone6" branch in Start.
						if(new Rect (427.5f, 0, 1125, Screen.height).Contains (v)) {
							if(new Rect (427.5f, -chatButton.position.y, chatButton.width, Screen.height).Contains (v)) {
								btnSound.Play();
							}
							
							UIObjectAnimation newAnimCB = chatButton.positionTo(0.2f,chatbuttonpos0,Easing.Exponential.easeOut);
							UIObjectAnimation newAnimW = chatBoxtab.positionTo(0.2f,boxtabpos0,Easing.Exponential.easeOut);
							once = false;
							UIObjectAnimation newAnimWB = chattabBackGround.positionTo(0.2f,backgroundpos0,Easing.Exponential.easeOut);
							if(!InboxClicked) {
								UIObjectAnimation newAnimB = chatBox.positionTo(0.2f,chatboxpos0,Easing.Exponential.easeOut);
								UIObjectAnimation newAnimB2 = chatTab.positionTo(0.2f,chattabpos0,Easing.Exponential.easeOut);
							}
							if(seprationLine != null)  {
								seprationLine.positionTo(0.2f,linepos0,Easing.Exponential.easeOut);
							}
							crossBtn.hidden=true;
						}
					} else if(SceneLoader.DEVICEFACTOR == "_iphone6p") {
						// 615.6 is the window width of the "_iphone6p" branch in Start.
						if(new Rect (615.6f, 0, 1620, Screen.height).Contains(v)) {
							if(new Rect (615.6f, -chatButton.position.y, chatButton.width, Screen.height).Contains(v)) {
								btnSound.Play();
							}
							UIObjectAnimation newAnimCB = chatButton.positionTo(0.2f,chatbuttonpos0,Easing.Exponential.easeOut);
							UIObjectAnimation newAnimW = chatBoxtab.positionTo(0.2f,boxtabpos0,Easing.Exponential.easeOut);
							once = false;
							UIObjectAnimation newAnimWB = chattabBackGround.positionTo(0.2f,backgroundpos0,Easing.Exponential.easeOut);
							if(!InboxClicked) {
								UIObjectAnimation newAnimB = chatBox.positionTo(0.2f,chatboxpos0,Easing.Exponential.easeOut);
								UIObjectAnimation newAnimB2 = chatTab.positionTo(0.2f,chattabpos0,Easing.Exponential.easeOut);
							}
							if(seprationLine != null)  {
								seprationLine.positionTo(0.2f,linepos0,Easing.Exponential.easeOut);
							}
							crossBtn.hidden=true;
						}
					} else {
						// Other factors use 40.5% of the screen width, the tablet window width.
						if(new Rect (Screen.width * 0.405f, 0, Screen.width, Screen.height).Contains (v)) {
							if(new Rect (Screen.width * 0.405f, -chatButton.position.y, chatButton.width, Screen.height).Contains (v)) {
								btnSound.Play();
							}
							UIObjectAnimation newAnimCB = chatButton.positionTo(0.2f,chatbuttonpos0,Easing.Exponential.easeOut);
							UIObjectAnimation newAnimW = chatBoxtab.positionTo(0.2f,boxtabpos0,Easing.Exponential.easeOut);
							once = false;
							UIObjectAnimation newAnimWB = chattabBackGround.positionTo(0.2f,backgroundpos0,Easing.Exponential.easeOut);
							if(!InboxClicked) {
								UIObjectAnimation newAnimB = chatBox.positionTo(0.2f,chatboxpos0,Easing.Exponential.easeOut);
								UIObjectAnimation newAnimB2 = chatTab.positionTo(0.2f,chattabpos0,Easing.Exponential.easeOut);
							}
							if(seprationLine != null)  {
								seprationLine.positionTo(0.2f,linepos0,Easing.Exponential.easeOut);
							}
							crossBtn.hidden=true;
						}
					}
				}
			}
			
			// When outside touch control takes over, an open panel is closed and the chat button
			// hidden.
			if (!show_chatButton && once && !chatButton.hidden) {
				UIObjectAnimation newAnimCB = chatButton.positionTo(0.2f,chatbuttonpos0,Easing.Exponential.easeOut);
				UIObjectAnimation newAnimW = chatBoxtab.positionTo(0.2f,boxtabpos0,Easing.Exponential.easeOut);
				once = false;
				UIObjectAnimation newAnimWB = chattabBackGround.positionTo(0.2f,backgroundpos0,Easing.Exponential.easeOut);
				if(!InboxClicked) {
					UIObjectAnimation newAnimB = chatBox.positionTo(0.2f,chatboxpos0,Easing.Exponential.easeOut);
					UIObjectAnimation newAnimB2 = chatTab.positionTo(0.2f,chattabpos0,Easing.Exponential.easeOut);
				}
				if(seprationLine != null)  {
					UIObjectAnimation newAnimB3 = seprationLine.positionTo(0.2f,linepos0,Easing.Exponential.easeOut);
				}
				chatButton.hidden = true;
				crossBtn.hidden=true;
			}
			// The chat button returns as soon as outside control ends.
			if (show_chatButton && chatButton.hidden)
				chatButton.hidden = false;
			
			// While outside control is on and the panel is closed, both the chat and close buttons
			// stay hidden.
			if (!show_chatButton && !once) {
				chatButton.hidden = true;
				crossBtn.hidden = true;
			}
			if(chatButton.hidden && !alert_buttonBg.hidden) {
				alert_button.hidden = true;
				alert_buttonBg.hidden = true;
			}

			// Polls legion, inbox and, unless muted, global messages every 6 s while the button is
			// shown and chat is allowed.
			if (show_chatButton && LeaderBoardParsing.destroy_number != 5 && parseData.canClickonChatButton) {
				//update timer
				if (time > 6f) {
					time = 0;
					Debug.Log("Called after 6 sec>>>");
					show_message_local ();
					if(block_timmer < 0) show_message_global();
					show_message_Inbox ();
				} else {
					time = time + Time.deltaTime;
				}
				if (parseData.localMessage != null) {
					locallist = (ArrayList) parseData.localMessage ["data"];
				}
				// Tracks the highest legion serial at index 0 of the last response. With no
				// response yet and an empty list, a fetch is made while oneCall is false.
				if (parseData.localMessage != null && locallist != null && locallist.Count > 0) {
					int i = locallist.Count - 1;
					localhash = (Hashtable)locallist [0];
					// Keeps the highest legion serial reported at index 0 of the last response.
					if (i > -1 &&  serial_number_local < int.Parse (localhash ["serial_number"].ToString ())) {
						serial_number_local = int.Parse (localhash ["serial_number"].ToString ());
						Debug.Log("Called with serial number>>>"+serial_number_local);
					}
				} else if (dataForScroll.Count == 0 && !oneCall) {
					show_message_local ();
				}
				
				// globallist is refreshed only once add_newChatMessageGlobal has set it.
				if (parseData.globlalMessage != null && globallist != null) {
					globallist = (ArrayList) parseData.globlalMessage ["data"];
				}
				
				if (parseData.globlalMessage != null && parseData.globlalMessage.ToString() != string.Empty && parseData.globlalMessage ["data"] != null && globallist != null && globallist.Count > 0) {
					int i = globallist.Count - 1;
					globalhash = (Hashtable)globallist [0];
					if (serial_number_global < int.Parse (globalhash ["serial_number"].ToString ())) {
						serial_number_global = int.Parse (globalhash ["serial_number"].ToString ());
					}
				}else if (dataForScrollGlobal.Count == 0 && !oneCall ){
					show_message_global();
				}
				
					
				if (parseData.InboxMessages != null) {
					inboxlist = (ArrayList) parseData.InboxMessages ["data"];
				}
				
				// Tracks the highest inbox serial at index 0 of the raw inbox data, which
				// show_message_Inbox uses as the next start point.
				if (parseData.inbox != null && parseData.inbox.ToString() != string.Empty && parseData.inbox.Count > 0 && parseData.InboxMessages["data"].ToString() != string.Empty) {
					inboxlist = (ArrayList) parseData.InboxMessages ["data"];
					inboxhash = (Hashtable)inboxlist [0];
					if (serial_number_inbox < int.Parse (inboxhash ["serial_number"].ToString ())) {
						serial_number_inbox = int.Parse (inboxhash ["serial_number"].ToString ());
						}
				} else if (parseData != null && parseData.InboxMessages != null && parseData.InboxMessages.Count == 0 && !oneCall) {
					Debug.Log(">> INBOX ..UPD..3..<<");
					show_message_Inbox ();
				}
			}
			
		}
		/// <summary>
		/// Main atlas texture of commonToolkit. Rows draw rank icons from it with UV rects taken
		/// from its textureDetails.
		/// </summary>
		public Texture getRankImage() {
			return commonToolkit.textureMain;
		}
		/// <summary>
		/// Main atlas of platoonsymbolkit, used the same way for legion symbols.
		/// </summary>
		public Texture getPlatoonImage() {
			return platoonsymbolkit.textureMain;
		}
		/// <summary>
		/// Closes the panel with the same slides as the close button, but saves no unread markers
		/// to AppPrefsNew.
		/// </summary>
		public void closeChatOnBack() {
			closingChat = chatBoxtab.positionTo(0.2f,boxtabpos0,Easing.Exponential.easeOut);
		closingChat.onComplete += WindowAnimCompleted;
			once = false;
			UIObjectAnimation newAnimWB = chattabBackGround.positionTo(0.2f,backgroundpos0,Easing.Exponential.easeOut);
			if(!InboxClicked) {
				UIObjectAnimation newAnimB = chatBox.positionTo(0.2f,chatboxpos0,Easing.Exponential.easeOut);
				UIObjectAnimation newAnimB2 = chatTab.positionTo(0.2f,chattabpos0,Easing.Exponential.easeOut);
			}
			if(seprationLine != null) {
				UIObjectAnimation newAnimB3 = seprationLine.positionTo(0.2f,linepos0,Easing.Exponential.easeOut);
			}
		}

	/// <summary>
	/// Static. Update sets it from outside touch control and forceClose, and shows or hides the
	/// chat button from it.
	/// </summary>
	public static bool show_chatButton = true;
}
