/*
 * Runs the game's leaderboard, legion, chat and inbox traffic as Unity coroutines. Each one posts
 * a WWWForm with WWW and parses the JSON reply into public Hashtables, which UI code reads once
 * the matching DataLoaded delegate fires. Most fetchers share one shape: a transport error writes
 * an error code into the static destroy_number, a reply with "data" is stored, and a reply with
 * "d" turns on maintenance mode with "t" seconds. Each frame, Update turns the maintenance flag or
 * the error code into a single Notification popup, and OnGUI drives the loader icon from
 * show_loading_icon. Inbox parsing builds Inbox records, sprite UV rectangles and image downloads,
 * and each download writes its image back into the inbox list by index.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class LeaderBoardParsing : MonoBehaviour {

    /// <summary>
    /// Snapshot of the toolkits found by disableToolkitTouches. kitstouch holds each one's saved
    /// useOutsideTouchControl at the same index, so the two arrays must stay the same length and
    /// order.
    /// </summary>
    object[] toolkits2;
    bool[] kitstouch;
   	/// <summary>
   	/// Indexed by message id minus one, so id 1 is the first entry and id 13 is the last. Index 9
   	/// is the currency word that getMessageInLanguage appends to award texts.
   	/// </summary>
   	string[] english_msg = {"Joined the Legion ","Joined Legion"," have been Kicked Out ","Legion Left ","Your Request has been Accepted. Do you want to join a Legion? ","Your Request has been Declined ","Your Request has been Accepted ","Yor are Awarded for being   rank player in tournament with ","You are Awarded for being in Legion during tournament with ","Coins ", " has been promoted to Commander."," has been promoted to Deputy."," has been demoted to Buddy."};
    /// <summary>
    /// Holds the tag from the most recent id 8 award message. It starts empty and lasts across
    /// inbox loads, so an id 9 message with no earlier id 8 gets an empty tag or an older one.
    /// </summary>
    string message =string.Empty;
    string awardTag = string.Empty;
    /// <summary>
    /// Chooses the tab that load_data fetches: 0 is the tournament legion board, 1 the tournament
    /// personal board, 2 the all-time legion board and 3 the all-time personal board.
    /// </summary>
    public int load_detail_number;

    /// <summary>
    /// Countdown to the end of the tournament, written by TournamentPlatoon and TournamentPersonal.
    /// The fields are floats, but they hold whole numbers after truncation, and whichever
    /// tournament request finishes last sets them.
    /// </summary>
    public float day;
    public float min;
    public float hrs;
    public float sec;
    /// <summary>
    /// Shared error code, static so every instance sees it. 1 means a leaderboard fetch failed, 2 a
    /// legion or member fetch, 3 a search, 4 a profile fetch, and 5 or 7 a chat, inbox or chat-time
    /// profile fetch. Update clears it to 0 once it has acted on it.
    /// </summary>
    public static int destroy_number;
    /// <summary>
    /// Set true by each successful chat or inbox reply and set false by Update when it shows a
    /// network popup. Update also treats a false value as a reason to show the popup for codes 5
    /// and 7.
    /// </summary>
    public bool canClickonChatButton = true;
    public delegate void DataLoaded();
    /// <summary>
    /// Each delegate is fired by one loader after its data is stored: onDataLoaded by
    /// TournamentPlatoon, 2 by TournamentPersonal, 3 by AllTimePlatoon, 4 by AllTimePersonal, 5 by
    /// Platoon_Members and myData_platoon, 6 by search_, and 7 by myData_personal. Assigning with =
    /// replaces any earlier listener.
    /// </summary>
    public DataLoaded onDataLoaded; 
    public DataLoaded onDataLoaded2;
    public DataLoaded onDataLoaded3;
    public DataLoaded onDataLoaded4;
    public DataLoaded onDataLoaded5;
    public DataLoaded onDataLoaded6;
    public DataLoaded onDataLoaded7;

    /// <summary>
    /// Chat and inbox callbacks. ChatLocal and ChatGlobal fire only when a fetch brought new
    /// messages, forInbox fires after a non-empty inbox reply has been parsed, and the two save
    /// callbacks fire when a legion or global send completes with non-null text.
    /// </summary>
    public DataLoaded onDataLoadedChatLocal;
    public DataLoaded onDataLoadedChatGlobal;
    public DataLoaded onDataLoadedforInbox;
    public DataLoaded onDataloadedSaveLocal;
    public DataLoaded onDataloadedSaveglobal;
   
    /// <summary>
    /// Static, so every screen sees one loader state. load_data sets it. Within this class it is
    /// cleared only by Update when it shows a popup, and by OnGUI while hideloader is set.
    /// </summary>
    public static bool show_loading_icon;
   
    /// <summary>
    /// Raw parsed replies that UI code reads after the callbacks fire. myPersonalPlatoon is
    /// replaced by both legion leaderboard loaders, and myPersonalProfile by TournamentPersonal,
    /// AllTimePersonal and myData_personal, so each holds whichever reply arrived last.
    /// </summary>
    public Hashtable jsonPlatoondetails;
	public Hashtable jsonTournamentPlatoon;
    public Hashtable jsonTournamentPersonal;
    public Hashtable jsonAllTimePlatoon;
    public Hashtable jsonAllTimePersonal;
	public Hashtable jsonPlatoonMemebers;
	public Hashtable jsonSearchedPlatoons;
	public Hashtable myPersonalPlatoon;
    public Hashtable myPersonalProfile;
    public Hashtable globlalMessage;
    public Hashtable localMessage;
    public Hashtable InboxMessages;
    public Hashtable BroadCastData;
	Texture2D[]  loader_images;

    /// <summary>
    /// Set by any reply that contains "d", with maintainanceSec taken from its "t" value. Update
    /// consumes the flag. While a notification still exists the flag stays set, so the maintenance
    /// popup appears once that notification is gone.
    /// </summary>
    bool maintainanceProb;
    float maintainanceSec;

    public Texture2D[] message_image;

	public static int rotate_loader = 0;

    /// <summary>
    /// Created in Start. getInBoxMessages_ only appends to it, and image downloads write back by
    /// index, so entries must keep their positions while downloads are pending.
    /// </summary>
    public List<Inbox> inbox;

    /// <summary>
    /// delay_time2 stores only the millisecond part of the current time (0 to 999) and
    /// Secdelay_time2 only the second part (0 to 59); at 12:00:05.250 they become 250 and 5.
    /// Loaders stamp them after storing data.
    /// </summary>
    public static float  delay_time1,delay_time2;
    public static float Secdelay_time1, Secdelay_time2;
    public static bool display_delay_time;

    public static Hashtable storageTable1,storageTable2,storageTabel3,storageTabel4,storageTabel5;

    /// <summary>
    /// Read again from AppPrefsNew under "UID" by most coroutines just before they build a form, so
    /// a UID saved after Start is still used. It is empty when nothing has been stored.
    /// </summary>
    string uid;

	public GUISkin guiSkin;
	/// <summary>
	/// Counts every Broadcast, Award, Text, client_msg and Request entry parsed across all inbox
	/// loads. It is not reset here, Reload entries are not counted, and entries later left out of
	/// the inbox for lacking a sender are still counted.
	/// </summary>
	public int inboxMsgCount = 0;
	/// <summary>
	/// Toolkit1 supplies rank sprites and platoonsymbolkit supplies legion symbol sprites during
	/// inbox parsing. Both must be assigned before an inbox reply with such entries arrives.
	/// </summary>
	public UIToolkit Toolkit1;
	public UIToolkit platoonsymbolkit;
	

	private int rotation_helper,inbox_count,Platoon_count;


	/// <summary>
	/// mysec takes the current second in Start. While hideloader is set, OnGUI clears
	/// show_loading_icon and hides the loader on every GUI call.
	/// </summary>
	public int myHrs,mymin,mysec;    public bool hideloader;

    /// <summary>
    /// The one popup Update manages. Update creates a popup only while this is null, and Unity
    /// reports a destroyed object as equal to null, so destroying the popup allows the next one.
    /// </summary>
    public GameObject notif;

    /// <summary>
    /// Builds an inbox text from a message id. Ids 2 and 3 append the tag. Id 8 stores the tag in
    /// awardTag so that a later id 9 message reuses it. Every id must be in the range 1 to 13, or
    /// the array lookup throws. The language argument is not used; English is always returned.
    /// </summary>
    public string getMessageInLanguage(int id, string language,string tag = "",string quant = ""){
		// The tag is joined with no separator; for example, id 3 with tag "X" returns " have been
		// Kicked Out X".
		if(id==2 || id==3 ){
			 return english_msg[id-1]+tag;
		}else if(id ==8){
            awardTag = tag;
            // The wording comes from a literal instead of english_msg[7], with english_msg[9]
            // adding the currency word after quant. This branch also updates awardTag as a side
            // effect.
            return "Yor are Awarded for being  "+awardTag+" rank player in tournament with"+quant+" "+english_msg[9];
		}else if(id ==9){
            return "You are Awarded for being "+awardTag+"in Legion during tournament with "+quant+" "+english_msg[9];
		}
        else{
            // Any other id returns the stored text as it is; id 1, for example, gives "Joined the
            // Legion ".
            return english_msg[id - 1];
        }
	}


    /// <summary>
    /// Saves each toolkit's useOutsideTouchControl before forcing it to true, so
    /// enableToolkitTouches can restore the saved values. Calling this twice without enabling in
    /// between overwrites the saved values with the forced ones.
    /// </summary>
    public void disableToolkitTouches()
    {
        /////Disable toolkit callbacks when network dialogue/loading icon shows 
        toolkits2 = FindObjectsOfType(typeof(UIToolkit));
        // FindObjectsOfType returns only active loaded objects, so toolkits that are inactive now
        // are neither saved nor changed. A fresh array is allocated on every call.
        kitstouch = new bool[toolkits2.Length];
        for (int i = 0; i < toolkits2.Length; i++)
        {
            // Saves the value before the next line overwrites it; the order matters, because
            // swapping the two lines would save true for every toolkit.
            kitstouch[i] = ((UIToolkit)toolkits2[i]).useOutsideTouchControl;
            ((UIToolkit)toolkits2[i]).useOutsideTouchControl = true;
        }
        Debug.Log(">>>>>> disabled for: " + kitstouch.Length);
    }

    /// <summary>
    /// Must follow disableToolkitTouches, because kitstouch is null until that runs. Toolkits
    /// destroyed in the meantime are skipped.
    /// </summary>
    public void enableToolkitTouches()
    {
        for (int i = 0; i < kitstouch.Length; i++)
        {
            if (toolkits2[i] != null)
            {
                ((UIToolkit)toolkits2[i]).useOutsideTouchControl = kitstouch[i];
            }
        }
    }

    /// <summary>
    /// Creates the inbox list that getInBoxMessages_ appends to, so inbox parsing depends on Start
    /// having run on this component.
    /// </summary>
    void Start()
    {
        uid = AppPrefsNew.GetString("UID",string.Empty);
        Debug.Log("in start of leaderboard");
        mysec = DateTime.Now.Second;
        
        inbox = new List<Inbox>();
    }

    /// <summary>
    /// StopAllCoroutines cancels every request this component has in flight, including chat and
    /// inbox fetches, before the chosen leaderboard tab loads. Values of load_detail_number outside
    /// 0 to 3 start nothing, yet the loading icon stays on.
    /// </summary>
    public void load_data()
    {
        Debug.Log(">> LC >>> " + Load_chat.instance);
        Debug.Log(">> Disable touches ..1...StopAllCoroutines <<<");
        // Switched on before the fetch starts, so OnGUI shows the loader from the next GUI call
        // until something clears the flag.
        show_loading_icon = true;
		StopAllCoroutines();
        
        // The tests are independent ifs, and at most one of them matches a given value.
        if(load_detail_number == 0)
            StartCoroutine(TournamentPlatoon());

        if (load_detail_number == 1)
            StartCoroutine(TournamentPersonal());

        if (load_detail_number == 2)
            StartCoroutine(AllTimePlatoon());

        if (load_detail_number == 3)
            StartCoroutine(AllTimePersonal());
    }

    /// <summary>
    /// Two-step fetch. It first gets the player's legion to obtain its id, then requests that
    /// legion's tournament details. A reply containing "d" means maintenance, and its "t" value is
    /// the number of seconds to show in the popup.
    /// </summary>
    public IEnumerator TournamentPlatoon()//TournamentLegion
    {
        // Created before the first request but filled in only after the legion id is known from
        // its reply.
        WWWForm form = new WWWForm();

        WWWForm form1 = new WWWForm();
        uid = AppPrefsNew.GetString("UID", string.Empty);
        // Adding a bool to string.Empty gives "True", capitalised, while Platoon_Members and
        // myData_platoon send "true".
        form1.AddField("isScoreTour",string.Empty+true);
        form1.AddField("device_id",uid);
        WWW www1 = new WWW(ServerUrls.url_GetLegion,form1);
        yield return www1;
        Debug.Log("-->tour platoon is " + www1.text);

        // destroy_number is the error code that Update turns into a popup. 1 marks a failed
        // leaderboard request.
        if (!string.IsNullOrEmpty(www1.error))
            destroy_number = 1;

        if (string.IsNullOrEmpty(www1.error))
        {
            // Cleared on any transport success, even when the reply holds neither "data" nor "d".
            destroy_number = 0;
            
            myPersonalPlatoon = MiniJsonExtensions.hashtableFromJson(www1.text);
            
            if (myPersonalPlatoon.Contains("data"))
            {
                maintainanceProb = false;
                // "data" must be a JSON object with an "id" field; otherwise the cast or ToString
                // throws and the coroutine ends there, without disposing www1.
                form.AddField("req_id", ((Hashtable)myPersonalPlatoon["data"])["id"].ToString());
                form.AddField("req_type", "tour_legion_detail");            //--->platoon details
                WWW www = new WWW(ServerUrls.url_GetTourDetails, form);
                yield return www;
                jsonTournamentPlatoon = MiniJsonExtensions.hashtableFromJson(www.text);
                

                // time_left is in seconds. Dividing down to days and carrying each fractional
                // remainder gives e.g. 90061 as 1 day, 1 hour, 1 minute, 1 second. The truncation
                // on the next lines has to come after all remainders are taken, or every smaller
                // unit becomes zero.
                day = (float.Parse(jsonTournamentPlatoon["time_left"].ToString()) / 60 / 60 / 24);
                hrs = (day - (int)day) * 24;
                min = (hrs - (int)hrs) * 60;
                sec = (int)((min - (int)min) * 60);
                hrs = (int)hrs; day = (int)day; min = (int)min;

                delay_time2 = DateTime.Now.Millisecond;
                Secdelay_time2 = DateTime.Now.Second;

                // Fired after the countdown fields are filled, so listeners can read day, hrs, min
                // and sec alongside jsonTournamentPlatoon.
                if (onDataLoaded != null)
                    onDataLoaded();
                www.Dispose();
                www = null;
            }
            // Checked separately from "data", so a reply that holds both keys fills the details
            // and still raises the maintenance popup.
            if (myPersonalPlatoon.Contains("d"))
            {
                // Parses the same reply text again, so data holds the same content as
                // myPersonalPlatoon and "t" must be a number.
                Hashtable data = MiniJsonExtensions.hashtableFromJson(www1.text);
                maintainanceProb = true;
                maintainanceSec = float.Parse(data["t"].ToString());
            }
        }
        // Runs on both the error and success paths, so the first request is released whether or
        // not the second one ran.
        www1.Dispose();
        www1 = null;
    }

    public IEnumerator TournamentPersonal()//TournamentPersonal
    {
        uid = AppPrefsNew.GetString("UID", string.Empty);

        WWWForm form1 = new WWWForm();
        form1.AddField("device_id",uid);
        // Same "True" flag as the tournament legion request, here sent to the profile endpoint.
        form1.AddField("isScoreTour", string.Empty + true);
        WWW www1 = new WWW(ServerUrls.url_GetRequestProfile,form1);
       
        yield return www1;
        Debug.Log("OOOO...3...req Profile: " + www1.text);

        if (!string.IsNullOrEmpty(www1.error))
            destroy_number = 1;

        if (string.IsNullOrEmpty(www1.error))
        {
            destroy_number = 0;
            
            myPersonalProfile = MiniJsonExtensions.hashtableFromJson(www1.text);
            
            if (myPersonalProfile.Contains("data"))
            {
                maintainanceProb = false;
                WWWForm form = new WWWForm();
                
                // Personal requests send the profile's "userId", while the legion variants send
                // the legion's "id".
                form.AddField("req_id",((Hashtable)myPersonalProfile["data"])["userId"].ToString());
                form.AddField("req_type","tour_user_detail");
                
                WWW www = new WWW(ServerUrls.url_GetTourDetails,form);
                yield return www;
                Debug.Log("-->tournament personal" + www.text);
                jsonTournamentPersonal = MiniJsonExtensions.hashtableFromJson(www.text);

                // These timestamps are written again after the countdown is computed, so this
                // first pair is overwritten.
                delay_time2 = DateTime.Now.Millisecond;
                Secdelay_time2 = DateTime.Now.Second;

                // Same breakdown as the tournament legion countdown; time_left 86400 gives day 1
                // and 0 hours, 0 minutes and 0 seconds.
                day = (float.Parse(jsonTournamentPersonal["time_left"].ToString()) / 60 / 60 / 24);
                hrs = (day - (int)day) * 24;
                min = (hrs - (int)hrs) * 60;
                sec = (int)((min - (int)min) * 60);
                hrs = (int)hrs; day = (int)day; min = (int)min;

                delay_time2 = DateTime.Now.Millisecond;
                Secdelay_time2 = DateTime.Now.Second;

                // Fired only on the "data" path, after the countdown and timestamps are set.
                if (onDataLoaded2 != null)
                    onDataLoaded2();
                
                www.Dispose();
                www = null;
            }
            if (myPersonalProfile.Contains("d"))
            {
                Hashtable data = MiniJsonExtensions.hashtableFromJson(www1.text);
                maintainanceProb = true;
                maintainanceSec = float.Parse(data["t"].ToString());
            }
        }
        www1.Dispose();
        www1 = null;
    }

    /// <summary>
    /// Unlike the tournament tabs, onDataLoaded3 fires even when the reply has no "data", so
    /// listeners must handle jsonAllTimePlatoon being stale or null.
    /// </summary>
    public IEnumerator AllTimePlatoon()   //all time platoon
    {
        uid = AppPrefsNew.GetString("UID", string.Empty);
        WWWForm form = new WWWForm();
        // req_type is set before the first request and req_id only once the legion reply has
        // arrived.
        form.AddField("req_type", "global_legion_detail");
        WWWForm form1 = new WWWForm();
        form1.AddField("device_id",uid);
        // Unlike TournamentPlatoon, this legion request carries no isScoreTour field.
        WWW www1 = new WWW(ServerUrls.url_GetLegion,form1);

        yield return www1;
        if(!string.IsNullOrEmpty(www1.error))
            destroy_number = 1;

        if(string.IsNullOrEmpty(www1.error)){
            myPersonalPlatoon = MiniJsonExtensions.hashtableFromJson(www1.text);// LeaderBoard ranking
            // destroy_number is reset only inside this branch. A successful reply without "data"
            // leaves an earlier error code in place.
            if(myPersonalPlatoon.Contains("data")){
                destroy_number = 0;
                maintainanceProb = false;
                Hashtable data1 = MiniJsonExtensions.hashtableFromJson(www1.text);
                form.AddField("req_id",((Hashtable)myPersonalPlatoon["data"])["id"].ToString());

                WWW www = new WWW(ServerUrls.url_GetTourDetails,form);
                yield return www;
                jsonAllTimePlatoon = MiniJsonExtensions.hashtableFromJson(www.text);

                www.Dispose();
                www = null;
            }
            // Stamped whether or not "data" was present, right before onDataLoaded3.
            delay_time2 = DateTime.Now.Millisecond;
            Secdelay_time2 = DateTime.Now.Second;

            if(onDataLoaded3 != null)
                onDataLoaded3();

            if (myPersonalPlatoon.Contains("d"))
            {
                Hashtable data = MiniJsonExtensions.hashtableFromJson(www1.text);
                maintainanceProb = true;
                maintainanceSec = float.Parse(data["t"].ToString());
            }
        }
        www1.Dispose();
        www1 = null;
    }

    public IEnumerator AllTimePersonal()//allTimePersonal
    {
        uid = AppPrefsNew.GetString("UID", string.Empty);
        WWWForm form = new WWWForm();
        // Set ahead of time like AllTimePlatoon. The user id is added only after the profile
        // reply.
        form.AddField("req_type", "global_user_detail");
        WWWForm form1 = new WWWForm();
        form1.AddField("device_id",uid);
        WWW www1 = new WWW(ServerUrls.url_GetRequestProfile,form1);
        yield return www1;
        Debug.Log("OOOO...2...all time personal my data is" + www1.text);

        if (!string.IsNullOrEmpty(www1.error))
            destroy_number = 1;

        if(string.IsNullOrEmpty(www1.error)){

            myPersonalProfile = MiniJsonExtensions.hashtableFromJson(www1.text);
            if(myPersonalProfile.Contains("data")){
                // As in AllTimePlatoon, the error code is cleared only when the profile reply has
                // "data".
                destroy_number = 0;
                maintainanceProb = false;
                form.AddField("req_id",((Hashtable)myPersonalProfile["data"])["userId"].ToString());

                WWW www = new WWW(ServerUrls.url_GetTourDetails,form);
                yield return www;
                jsonAllTimePersonal = MiniJsonExtensions.hashtableFromJson(www.text);   // this is my rank
                delay_time2 = DateTime.Now.Millisecond;
                Secdelay_time2 = DateTime.Now.Second;
                // Fired only on the "data" path, after jsonAllTimePersonal and the timestamps are
                // set.
                if(onDataLoaded4 != null)
                    onDataLoaded4();
                www.Dispose();
                www = null;
            }
            if (myPersonalProfile.Contains("d"))
            {
                Hashtable data = MiniJsonExtensions.hashtableFromJson(www1.text);
                maintainanceProb = true;
                maintainanceSec = float.Parse(data["t"].ToString());
            }
        }
        www1.Dispose();
        www1 = null;
    }

	public void Load_MembersOfPlatoon(string platoon_id)
    {
		// Calls are not serialised. Two calls that overlap can finish in either order, and the one
		// that finishes last owns jsonPlatoondetails and jsonPlatoonMemebers.
		StartCoroutine(Platoon_Members(platoon_id));
		
	}
    /// <summary>
    /// The legion request and the member request run one after another. The member request is
    /// skipped for legion id "0", and onDataLoaded5 fires even if either request fails.
    /// </summary>
    public IEnumerator Platoon_Members(string platoon_id)//MembersListInEachLegios
    {
        WWWForm form1 = new WWWForm();
        form1.AddField("legion_id",platoon_id);
        // isScoreTour is sent only while a tournament tab is loaded, so the server returns
        // tournament scores instead of all-time scores.
        if (myNewLeaderBoard.Platoon_loaded == 1 || myNewLeaderBoard.personal_loaded == 1)
            form1.AddField("isScoreTour", "true");
        WWW www1 = new WWW(ServerUrls.url_GetLegion,form1);
        yield return www1;
        // Code 2 marks a failed legion or member request.
        if (!string.IsNullOrEmpty(www1.error))
            destroy_number = 2;

        if(string.IsNullOrEmpty(www1.error)){
            destroy_number = 0;
            // Clears maintenance and the error code on transport success before looking at the
            // keys, so a following "d" can turn maintenance straight back on.
            maintainanceProb = false;
            Hashtable data = MiniJsonExtensions.hashtableFromJson(www1.text);    // platoon data details
            if (data.Contains("data")){
				// Replaced only when the reply has "data"; otherwise the previous legion's details
				// stay in place while the member request still runs.
				jsonPlatoondetails = MiniJsonExtensions.hashtableFromJson(www1.text);
            }else if(data.Contains("d")){
                Hashtable data1 = MiniJsonExtensions.hashtableFromJson(www1.text);
                maintainanceProb = true;
                maintainanceSec = float.Parse(data1["t"].ToString());
            }
        }
        www1.Dispose();
        www1 = null;

		// A new form with the same legion_id and isScoreTour rule as the first request.
		WWWForm form = new WWWForm();
		form.AddField("legion_id",platoon_id);
	    if (myNewLeaderBoard.Platoon_loaded == 1 || myNewLeaderBoard.personal_loaded == 1)
	        form.AddField("isScoreTour", "true");
        if (platoon_id != "0")
        {
            WWW www = new WWW(ServerUrls.url_GetLegionMembers, form);
            yield return www;
            // A member failure sets code 2 even though the legion request above may have just
            // cleared the code to 0.
            if (!string.IsNullOrEmpty(www.error))
                destroy_number = 2;
            if (string.IsNullOrEmpty(www.error))
            {
                jsonPlatoonMemebers = MiniJsonExtensions.hashtableFromJson(www.text);
            }
            www.Dispose();
            www = null;
        }
        delay_time2 = DateTime.Now.Millisecond;
        Secdelay_time2 = DateTime.Now.Second;
        // Fired after both requests whatever their results, so listeners may see details and
        // members from different legions if one request failed.
        if (onDataLoaded5 != null)
            onDataLoaded5();
    }
	
	/******this is for Search Bar on Platoon***********/
    public void search_platoon(string platoon_name)
    {
        StartCoroutine(search_(platoon_name));
    }
	
    public IEnumerator search_(string platoon_name)//SearchPlatoon
    {
        WWWForm form = new WWWForm();
        form.AddField("search_string",platoon_name);
        // A single request with no UID; only the search text is sent.
        WWW www = new WWW(ServerUrls.url_GetLegionList,form);

        yield return www;
        // Code 3 marks a failed search. A successful search does not clear an earlier code.
        if(!string.IsNullOrEmpty(www.error))
            destroy_number = 3;

        if(string.IsNullOrEmpty(www.error)){
            Hashtable data = MiniJsonExtensions.hashtableFromJson(www.text);
            if(data.Contains("data")){

                jsonSearchedPlatoons = MiniJsonExtensions.hashtableFromJson(www.text);
                delay_time2 = DateTime.Now.Millisecond;
                Secdelay_time2 = DateTime.Now.Second;
                // Cleared only when results arrive; a maintenance reply leaves it unchanged.
                display_delay_time = false;
                if (onDataLoaded6 != null)
                    onDataLoaded6();
            }else if(data.Contains("d")){
            Hashtable data1 = MiniJsonExtensions.hashtableFromJson(www.text);
            maintainanceProb = true;
            maintainanceSec = float.Parse(data1["t"].ToString());
        }
        }
        www.Dispose();
        www = null;
    }
	
	/******Load my Personal Profile******/
    public void load_myData_personal()
    {
        StartCoroutine(myData_personal());
    }
	
    /// <summary>
    /// Returns at once when no UID is stored, so no request is made and onDataLoaded7 never fires.
    /// </summary>
    public IEnumerator myData_personal()//MyPersonalProfile
    {
        uid = AppPrefsNew.GetString("UID", string.Empty);
        Debug.Log("personal Prof_ID: " + uid);
        if(string.IsNullOrEmpty(uid))
            yield break;
        
        WWWForm form1 = new WWWForm();
        form1.AddField("device_id",uid);
        // This condition uses personal_loaded == 2, while the other loaders test personal_loaded
        // == 1.
        if (myNewLeaderBoard.Platoon_loaded == 1 || myNewLeaderBoard.personal_loaded == 2)
            form1.AddField("isScoreTour", string.Empty + true);
        // Sent to the same profile endpoint as the personal leaderboard loaders, but only this
        // coroutine clears display_delay_time and fires onDataLoaded7.
        WWW www1 = new WWW(ServerUrls.url_GetRequestProfile,form1);
        yield return www1;
        Debug.Log("OOOOO...1..all time personal my data 2 is" + www1.text);
		
	// While Load_chat.once is set, a failure records 5. A second failure after 5 escalates to 7.
	// Otherwise it records the general code 4. Update shows the chat-network popup for 5 and 7
	// only under its own conditions.
	if(! string.IsNullOrEmpty(www1.error) )
        {
            if (Load_chat.once)
            {
                destroy_number = 5;
            }
            else if (destroy_number == 5)
            {
                    destroy_number = 7;
            }
            else
                destroy_number = 4;
        }

        if (string.IsNullOrEmpty(www1.error))
        {

                        Hashtable data = MiniJsonExtensions.hashtableFromJson(www1.text);
            if (data.Contains("data"))
            {
				Debug.Log(">>>my Prof data: "+ www1.text);
                maintainanceProb = false;
                destroy_number = 0;
                // Replaces the shared profile table that the personal leaderboard loaders also
                // write.
                myPersonalProfile = MiniJsonExtensions.hashtableFromJson(www1.text);

                delay_time2 = DateTime.Now.Millisecond;
                Secdelay_time2 = DateTime.Now.Second;
                display_delay_time = false;
                if (onDataLoaded7 != null)
                    onDataLoaded7();

            }
            else if (data.Contains("d"))
            {
                Hashtable data1 = MiniJsonExtensions.hashtableFromJson(www1.text);
                maintainanceProb = true;
                maintainanceSec = float.Parse(data1["t"].ToString());
            }

        }
        www1.Dispose();
        www1 = null;
    }
	
	
	/******Load my Platoon Profile******/
	public void load_myData_platoon(){
		StartCoroutine(myData_platoon());
	}
	
    /// <summary>
    /// The short wait before requesting lets other startup work run first. The legion id is stored
    /// globally, and members are fetched only for an id other than "0".
    /// </summary>
    public IEnumerator myData_platoon()//MyPlatoonProfile---The Private Legion
    {
        uid = AppPrefsNew.GetString("UID", string.Empty);
        yield return new WaitForSeconds(0.2f);
        WWWForm form1 = new WWWForm();
        form1.AddField("device_id",uid);
        // isScoreTour is sent only while one of the leaderboard's tournament flags equals 1.
        if (myNewLeaderBoard.Platoon_loaded == 1 || myNewLeaderBoard.personal_loaded == 1)
            form1.AddField("isScoreTour", "true");
        WWW www1 = new WWW(ServerUrls.url_GetLegion,form1);
        yield return www1;
        
        if (!string.IsNullOrEmpty(www1.error))
            destroy_number = 2;

        if(string.IsNullOrEmpty(www1.error)){
            Hashtable data = MiniJsonExtensions.hashtableFromJson(www1.text);
            if (data.Contains("data"))
            {
                jsonPlatoondetails = MiniJsonExtensions.hashtableFromJson(www1.text);
                maintainanceProb = false;
                Hashtable data1 = (Hashtable)jsonPlatoondetails["data"];
                // Stored globally before the member check, so a legion id of "0" is saved as well.
                GlobalScript.legionID = data1["id"].ToString();

                WWWForm form = new WWWForm();
                form.AddField("legion_id", data1["id"].ToString());
                if (myNewLeaderBoard.Platoon_loaded == 1 || myNewLeaderBoard.personal_loaded == 1)
                    form.AddField("isScoreTour", "true");
                if (data1["id"].ToString() != "0")
                {
                    WWW www = new WWW(ServerUrls.url_GetLegionMembers, form);
                    yield return www;

                    if (!string.IsNullOrEmpty(www.error))
                        destroy_number = 2;
                    if (string.IsNullOrEmpty(www.error))
                    {
                        // Replaced only when the member request succeeds; after a failure the
                        // previous members remain.
                        jsonPlatoonMemebers = MiniJsonExtensions.hashtableFromJson(www.text);

                    }
                    www.Dispose();
                    www = null;
                }
                delay_time2 = DateTime.Now.Millisecond;
                Secdelay_time2 = DateTime.Now.Second;
                display_delay_time = false;

                // Fired after the members request, or straight away when the legion id is "0", but
                // never on maintenance or error replies.
                if (onDataLoaded5 != null)
                    onDataLoaded5();
            }
            else if (data.Contains("d"))
            {
                Hashtable data1 = MiniJsonExtensions.hashtableFromJson(www1.text);
                maintainanceProb = true;
                maintainanceSec = float.Parse(data1["t"].ToString());
            }
        }
        www1.Dispose();
        www1 = null;
    }
	
    public void statusChanged(string user_id, string new_status)
    {
        StartCoroutine(status_Changed(user_id, new_status));
    }
    public IEnumerator status_Changed(string user_id, string new_status)//LegionMemberChangeStatus
    {
        uid = AppPrefsNew.GetString("UID", string.Empty);
        WWWForm form = new WWWForm();
        form.AddField("user_id",user_id);
        form.AddField("new_status",new_status);
        WWW www = new WWW(ServerUrls.url_ChangeLegionMemberStatus, form);
        yield return www;
        www.Dispose();
        www = null;
    }

    /******Sending Message from Legion Chat******/
    public void setLegionChat(string messageData)
    {
        // Only the exact empty string is filtered; null still starts a request.
        if (messageData != string.Empty)
        {
            StartCoroutine(setLegionChat_(messageData));
        }
    }

    public IEnumerator setLegionChat_(string messageData)//Save Message
    {
        uid = AppPrefsNew.GetString("UID",string.Empty);
        WWWForm form = new WWWForm();
        form.AddField("device_id", uid);
        form.AddField("json", messageData);
        form.AddField("msg_type", "legion_chat");
        WWW www = new WWW(ServerUrls.url_SaveMessage, form);

        yield return www;
        // The callback condition looks only at text, not at error, so it runs whenever the reply
        // text is non-null.
        if (www.text != null)
        {
            if (onDataloadedSaveLocal != null)
                onDataloadedSaveLocal();
        }

        www.Dispose();
        www = null;
    }
    /******Sending Message from Global Chat******/
    public void setGlobalChat(string messageData)
    {
        if (messageData != string.Empty)
        {
            StartCoroutine(setGlobalChat_(messageData));
        }
    }


    public IEnumerator setGlobalChat_(string messageData)//Save Message
    {
        WWWForm form = new WWWForm();
        form.AddField("json", messageData);
        // The global room comes from Load_chat.chatroomId, and no device_id is sent with global
        // messages.
        form.AddField("chat_room_id",Load_chat.chatroomId);
        form.AddField("msg_type", "global_chat");
        WWW www = new WWW(ServerUrls.url_SaveMessage, form);
        yield return www;

        if (www.text != null)
        {
            if (onDataloadedSaveglobal != null)
                onDataloadedSaveglobal();
        }

        www.Dispose();
        www = null;
    }


    /******Sending Message from InBox******/
    public void setInboxChat(string messageData, string reciever_userid)
    {
        if (messageData != string.Empty)
        {
            StartCoroutine(setInboxChat_(messageData, reciever_userid));
        }
    }
    public IEnumerator setInboxChat_(string messageData, string reciever_userid)//SaveMessage
    {
        WWWForm form = new WWWForm();
        form.AddField("json", messageData);
        form.AddField("receiver_id", reciever_userid);
        form.AddField("msg_type", "inbox_message");
        WWW www = new WWW(ServerUrls.url_SaveMessage, form);
        yield return www;


        www.Dispose();
        www = null;
    }

    public void reportUser(string userId, string message, string myuserId)
    {
        // An empty accused id sends nothing and shows no popup.
        if (userId != string.Empty)
        {
            StartCoroutine(reportUser_(userId, message, myuserId));
        }
    }

    public IEnumerator reportUser_(string userId, string message, string myuserId)//reportUser
    {
        WWWForm form = new WWWForm();
        form.AddField("user_id_accused", userId);
        form.AddField("message", message);
        form.AddField("user_id", myuserId);

        WWW www = new WWW(ServerUrls.url_ReportUser, form);
        yield return www;
        // The reply is expected to be the plain count of reports made today. A non-numeric reply
        // throws here. A count of 3 or more shows the limit popup.
        Load_chat.noOfuserRepoted = int.Parse(www.text);

        // Each int.Parse reads the same text, so the two branches cover every number; for example,
        // "2" shows "Confirmed" and "3" shows the limit message.
        if (int.Parse(www.text) >= 3)
        {
            // Created without being stored in notif, so it does not go through Update's one-popup
            // check.
            GameObject alert = Instantiate(Resources.Load("Notification")) as GameObject;
            alert.GetComponent<NotificationScreenScript>().infoPopup("SORRY", "Your daily Reporting limit has exceeded", null);
        }
        else if (int.Parse(www.text) < 3)
        {
            GameObject alert = Instantiate(Resources.Load("Notification")) as GameObject;
            alert.GetComponent<NotificationScreenScript>().infoPopup("Confirmed", "Player has been Reported.", null);
        }

        www.Dispose();
        www = null;
    }

    /******Receiving Message to Legion Chat******/
    public void getLegionChat(int serial_number)
    {
        StartCoroutine(getLegionChat_(serial_number));
    }

    public IEnumerator getLegionChat_(int serial_number)//GetMessage
    {
        uid = AppPrefsNew.GetString("UID", string.Empty);
        WWWForm form = new WWWForm();
        form.AddField("device_id", uid);
        // serial_number is sent as an int through the int overload of AddField.
        form.AddField("serial_number", serial_number);
        form.AddField("msg_type", "legion_chat");
        WWW www = new WWW(ServerUrls.url_GetMessages, form);
        yield return www;
        


        // Chat and inbox failures use codes 5 and 7. A first failure sets 5 and a repeat while
        // still 5 sets 7, which changes how Update reacts.
        if (!string.IsNullOrEmpty(www.error))
        {
            if(destroy_number == 5)
                destroy_number = 7;
            else
                destroy_number = 5;
        }

        if (string.IsNullOrEmpty(www.error))
        {
            // An empty reply is skipped before parsing, and no error code or callback follows.
            if (www.text != string.Empty)
            {
                Hashtable data = MiniJsonExtensions.hashtableFromJson(www.text);

                if (data.Contains("data"))
                {
                    maintainanceProb = false;
                    canClickonChatButton = true;
                    // "data" must be a JSON array, or the cast throws.
                    ArrayList sortedlist = (ArrayList)data["data"];
                    
                    // An empty list keeps the previous localMessage and raises no callback, so the
                    // chat only ever receives new messages.
                    if (sortedlist.Count > 0)
                    {
                        localMessage = MiniJsonExtensions.hashtableFromJson(www.text);
                    }
                    if (sortedlist.Count > 0 && onDataLoadedChatLocal != null)
                        onDataLoadedChatLocal();
                }
                else if (data.Contains("d"))
                {
                    Hashtable data1 = MiniJsonExtensions.hashtableFromJson(www.text);
                    maintainanceProb = true;
                    maintainanceSec = float.Parse(data1["t"].ToString());
                }
            }
        }
        www.Dispose();
        www = null;
    }

    /******Receiving Message to Global Chat******/
    public void getGlobalChat(int serial_number, string roomId)
    {
        StartCoroutine(getGlobalChat_(serial_number, roomId));
    }

    public IEnumerator getGlobalChat_(int serial_number, string roomId)//GetMessage
    {
        WWWForm form = new WWWForm();
        uid = AppPrefsNew.GetString("UID", string.Empty);
        form.AddField("device_id", uid);
        form.AddField("serial_number", serial_number);
        // systemLanguage is sent as its enum name, for example "English".
        form.AddField("language", Application.systemLanguage.ToString());
        form.AddField("chat_room_id", Load_chat.chatroomId);
        form.AddField("msg_type", "global_chat");
        WWW www = new WWW(ServerUrls.url_GetMessages, form);
        yield return www;

        if (!string.IsNullOrEmpty(www.error))
        {
            if (destroy_number == 5)
                destroy_number = 7;
            else
                destroy_number = 5;
        }
        if (string.IsNullOrEmpty(www.error))
        {
            if (www.text != string.Empty)
            {
                Hashtable data = MiniJsonExtensions.hashtableFromJson(www.text);

                if (data.Contains("data"))
                {
                    maintainanceProb = false;
                    canClickonChatButton = true;
                    // Unlike legion chat, a global chat reply with "data" also clears the error
                    // code.
                    destroy_number = 0;
                    ArrayList sortedlist = (ArrayList)data["data"];

                    if (sortedlist.Count > 0)
                    {
                        globlalMessage = MiniJsonExtensions.hashtableFromJson(www.text);
                    }
                    // Compares the object to string.Empty by reference, so this test only fails
                    // when the value is that same string instance.
                    if (sortedlist.Count > 0 && globlalMessage["data"] != string.Empty && onDataLoadedChatGlobal != null)
                    {
                        onDataLoadedChatGlobal();
                    }
                }
                else if (data.Contains("d"))
                {
                    Hashtable data1 = MiniJsonExtensions.hashtableFromJson(www.text);
                    maintainanceProb = true;
                    maintainanceSec = float.Parse(data1["t"].ToString());
                }
            }
            
        }
        www.Dispose();
        www = null;
    }

    /******Receiving Message to InBox******/
    public void getInBoxMessages(int serialNumber)
    {
        StartCoroutine(getInBoxMessages_(serialNumber));
    }

    /// <summary>
    /// Parses each inbox entry by type, counts it, measures text with the device GUI skin, and
    /// keeps rank and legion symbol sprites hidden so that only their UV rectangles are used for
    /// drawing. Entries are read from last to first.
    /// </summary>
    public IEnumerator getInBoxMessages_(int serialNumber)//GetMessage
    {
        
      
        Debug.Log(">> 1_getInBoxMessages: " + serialNumber);
        uid = AppPrefsNew.GetString("UID", string.Empty);
        WWWForm form = new WWWForm();
        form.AddField("device_id", uid);
        form.AddField("serial_number", serialNumber);
        form.AddField("msg_type", "inbox_message");
        WWW www = new WWW(ServerUrls.url_GetMessages, form);
        // Unlike the chat fetches, the inbox does not check for empty text before parsing.
        yield return www;

        if (!string.IsNullOrEmpty(www.error))
        {
            if (destroy_number == 5)
                destroy_number = 7;
            else
                destroy_number = 5;
        }
      

        if (string.IsNullOrEmpty(www.error))
        {
            Hashtable data = MiniJsonExtensions.hashtableFromJson(www.text);

            if (data.Contains("data"))
            {
                maintainanceProb = false;
                canClickonChatButton = true;
                ArrayList sortedlist = (ArrayList)data["data"];

                // An empty list leaves inbox and InboxMessages as they were and fires no callback.
                if (sortedlist.Count > 0)
                {
                    InboxMessages = MiniJsonExtensions.hashtableFromJson(www.text);
                    ArrayList hash1 = (ArrayList)InboxMessages["data"];

					
					// The skin has to be loaded before the loop, because Text entries measure
					// their labels with customStyles 9 and 12.
					if(SceneLoader.skinDeviceFactor =="_ipad3")
						guiSkin = Resources.Load("NewGuiSkin_ipad3", typeof(GUISkin)) as GUISkin;
					else
						guiSkin = Resources.Load("NewGuiSkin", typeof(GUISkin)) as GUISkin;



                    // Holds the last Award processed. Because the loop runs backwards, that is the
                    // first Award in reply order.
                    Inbox first_message = new Inbox();
                    // Walks the reply backwards, so a reply of A, B, C is appended to inbox as C,
                    // B, A after any entries already there.
                    for (int i = hash1.Count-1; i >=0 ; i--)
                    {
						Inbox message = new Inbox();
						Hashtable hash2 = (Hashtable)hash1[i];

						// The type is recorded for every entry, including types that match none of
						// the branches below.
						message.MessageType.type = hash2["message_type"].ToString();
                        // Both image requests use the inbox position that the entry takes once
                        // it is added; whichever request finishes last sets the image.
                        if (hash2["message_type"].ToString() == "Broadcast")
						{
							inboxMsgCount++;
							// BroadCastData is a shared field that each Broadcast or Award entry
							// overwrites. The second image request further down reads it in the
							// same loop pass, so it still refers to this entry.
							BroadCastData = MiniJsonExtensions.hashtableFromJson(hash2["message_body"].ToString());   //--->BroadCast data
							Debug.Log(">> my URL is "+BroadCastData["ImageURL"].ToString()+"    " + BroadCastData.Count);   
						
							Debug.Log(">> my TARGET is " +BroadCastData["Target"].ToString());

							Debug.Log(">> my TARGET is " + BroadCastData["Description"].ToString());
						getInBoxImage(BroadCastData["ImageURL"].ToString(), inbox.Count);
						message.BroadcastMessage.target = BroadCastData["Target"].ToString();
						message.BroadcastMessage.description = BroadCastData["Description"].ToString();
                        message.serial_number = hash2["serial_number"].ToString();
                    }
                        else if (hash2["message_type"].ToString() == "Award")
						{
							 inboxMsgCount++;
							BroadCastData = MiniJsonExtensions.hashtableFromJson(hash2["message_body"].ToString());
							getInBoxImage(BroadCastData["ImageURL"].ToString(), inbox.Count);
                            message.tourAward.quantity = BroadCastData["quantity"].ToString();
							message.tourAward.description = BroadCastData["description"].ToString();
                            message.tourAward.serial_number = hash2["serial_number"].ToString();
                            message.serial_number = hash2["serial_number"].ToString();
							// The sender name, legion name and symbol are set only when
							// legion_name is present, so an award without a legion has an empty
							// name even if a sender is given.
							if(hash2.ContainsKey("legion_name")){
								message.tourAward.name = hash2["sender_user_name"].ToString();
								message.tourAward.platoon_name = hash2["legion_name"].ToString();
								message.tourAward.platoonSymbol = hash2["legion_symbol"].ToString();
								// The sprite is created only to find where the symbol sits in the
								// atlas. uvFrame gives its lower-left UV corner and UV size, which
								// become platoonRect for drawing.
								UISprite platoon_symb = platoonsymbolkit.addSprite(message.tourAward.platoonSymbol,0,0);
                                platoon_symb.hidden = true;
                                message.platoonRect = new Rect(platoon_symb.uvFrame.lowerLeftUV.x, platoon_symb.uvFrame.lowerLeftUV.y, platoon_symb.uvFrame.uvDimensions.x, platoon_symb.uvFrame.uvDimensions.y);
                            }else{
								message.tourAward.name = string.Empty;
								message.tourAward.platoon_name = string.Empty;
								message.tourAward.platoonSymbol =string.Empty;
							}
							if(hash2.ContainsKey("rank")){
								message.tourAward.rankName =hash2["rank"].ToString();
							}else{
								message.tourAward.rankName =string.Empty;
						}

                        first_message = message;

                    }
                        else if (hash2["message_type"].ToString() == "Text")
						{
							inboxMsgCount++;
							message.TextMessage.label = hash2["message_body"].ToString();
							if (hash2.ContainsKey("sender_user_name")) {
								message.TextMessage.name = hash2 ["sender_user_name"].ToString ();
							} else {
								message.TextMessage.name = string.Empty;
							}

							if(hash2.ContainsKey("legion_name")){
								message.TextMessage.platoon_name = hash2["legion_name"].ToString();
								message.TextMessage.platoonSymbol = hash2["legion_symbol"].ToString();
								UISprite platoon_symb = platoonsymbolkit.addSprite(message.TextMessage.platoonSymbol,0,0);
                                platoon_symb.hidden = true;
                                message.platoonRect = new Rect(platoon_symb.uvFrame.lowerLeftUV.x, platoon_symb.uvFrame.lowerLeftUV.y, platoon_symb.uvFrame.uvDimensions.x, platoon_symb.uvFrame.uvDimensions.y);
                            }else{
								message.TextMessage.platoon_name = string.Empty;
								message.TextMessage.platoonSymbol = string.Empty;
							}
							// Text entries must carry rank, because it is read without checking
							// that it is present.
							message.TextMessage.rankName = hash2["rank"].ToString();

							message.serial_number = hash2["serial_number"].ToString();

							// CalcSize gives the size of the text in that style, with x the width
							// and y the height. customStyles 9 and 12 must exist in both skins.
							message.TextMessage.nameH = guiSkin.customStyles[9].CalcSize(new GUIContent(message.TextMessage.name)).y;
							message.TextMessage.nameW = guiSkin.customStyles[9].CalcSize(new GUIContent(message.TextMessage.name)).x;
							message.TextMessage.Platoon_nameH = guiSkin.customStyles[12].CalcSize(new GUIContent(message.TextMessage.platoon_name)).y;
						 	message.TextMessage.platoon_nameW = guiSkin.customStyles[12].CalcSize(new GUIContent(message.TextMessage.platoon_name)).x;
							message.TextMessage.height = guiSkin.customStyles[9].CalcSize(new GUIContent(message.TextMessage.label)).y;
							message.TextMessage.width = guiSkin.customStyles[9].CalcSize(new GUIContent(message.TextMessage.label)).x;

							// The string that PersonelProfile.Load_rank returns for the rank name
							// is used as the sprite name in Toolkit1.
							UISprite rank_symb = Toolkit1.addSprite(PersonelProfile.Load_rank(message.TextMessage.rankName),0,0);

                            rank_symb.hidden = true;
                            message.rankRect = new Rect(rank_symb.uvFrame.lowerLeftUV.x, rank_symb.uvFrame.lowerLeftUV.y, rank_symb.uvFrame.uvDimensions.x, rank_symb.uvFrame.uvDimensions.y);

                        }
                        else if (hash2["message_type"].ToString() == "client_msg")
						{
							 inboxMsgCount++;
							// The body of a client_msg is itself JSON with msg_id and, optionally,
							// tag and quantity, and msg_id must parse as an int.
							Hashtable hash4 = MiniJsonExtensions.hashtableFromJson(hash2["message_body"].ToString());
                            message.serial_number = hash2["serial_number"].ToString();
							// Id 3 is prefixed with "You ". Other client messages pick the
							// overload according to which of quantity and tag are present.
							if(int.Parse(hash4["msg_id"].ToString()) == 3){
								message.RequestMessage.label = "You " + getMessageInLanguage(int.Parse(hash4["msg_id"].ToString()), Application.systemLanguage.ToString());
							}else if(hash4.ContainsKey("quantity")){
								// An entry with quantity must also carry tag. An id 8 entry with
								// both builds the award text and stores its tag for later id 9
								// entries.
								message.RequestMessage.label = getMessageInLanguage(int.Parse(hash4["msg_id"].ToString()), Application.systemLanguage.ToString(),hash4["tag"].ToString(),hash4["quantity"].ToString());
							}else if(hash4.ContainsKey("tag")){
                                    message.RequestMessage.label = getMessageInLanguage(int.Parse(hash4["msg_id"].ToString()), Application.systemLanguage.ToString(),hash4["tag"].ToString());
							}else{
								message.RequestMessage.label = getMessageInLanguage(int.Parse(hash4["msg_id"].ToString()), Application.systemLanguage.ToString());
							}


							
							if (hash2.ContainsKey("sender_user_name")) {
								message.RequestMessage.name = hash2["sender_user_name"].ToString ();
							}else {
                                message.RequestMessage.name = string.Empty;
							}

						if (hash2.ContainsKey("legion_name"))
                        {
                            message.RequestMessage.platoon_name = hash2["legion_name"].ToString();
								message.RequestMessage.platoonSymbol = hash2["legion_symbol"].ToString();
								UISprite platoon_symb = platoonsymbolkit.addSprite(message.RequestMessage.platoonSymbol,0,0);

                                platoon_symb.hidden = true;
                                message.platoonRect = new Rect(platoon_symb.uvFrame.lowerLeftUV.x, platoon_symb.uvFrame.lowerLeftUV.y, platoon_symb.uvFrame.uvDimensions.x, platoon_symb.uvFrame.uvDimensions.y);
                            }else{
								message.RequestMessage.platoon_name = string.Empty;
								message.RequestMessage.platoonSymbol = string.Empty;
							}
							// A rank rectangle is made only when rank is present; otherwise
							// rankRect keeps its default.
							if (hash2.ContainsKey("rank")) {
                                message.RequestMessage.rankName = hash2["rank"].ToString();

                                UISprite rank_symb = Toolkit1.addSprite(PersonelProfile.Load_rank(message.RequestMessage.rankName), 0, 0);

                                rank_symb.hidden = true;
                                message.rankRect = new Rect(rank_symb.uvFrame.lowerLeftUV.x, rank_symb.uvFrame.lowerLeftUV.y, rank_symb.uvFrame.uvDimensions.x, rank_symb.uvFrame.uvDimensions.y);
                            } else{
                                message.RequestMessage.rankName = string.Empty;
							}

                        }
                        else if (hash2["message_type"].ToString() == "Request")
						{
                            inboxMsgCount++;
                            message.MessageType.type = hash2["message_type"].ToString();
                            
                            message.RequestMessage.label = hash2["message_body"].ToString();
                            if (hash2.ContainsKey("sender_user_name"))
                            {
                                message.RequestMessage.name = hash2["sender_user_name"].ToString();
                            }
                            else
                            {
                                // A Request with no sender gets a null name, and because it has no
                                // sender_user_name it is not added to inbox below.
                                message.RequestMessage.name = null;
                            }
                            message.RequestMessage.serial_number = hash2["serial_number"].ToString();

                            if (hash2.ContainsKey("legion_name"))
                            {
                            message.RequestMessage.platoon_name = hash2["legion_name"].ToString();
								message.RequestMessage.platoonSymbol = hash2["legion_symbol"].ToString();
								// legion_id is read only for Request entries and must be present
								// whenever legion_name is.
								message.RequestMessage.legionId = hash2["legion_id"].ToString();
								UISprite platoon_symb = platoonsymbolkit.addSprite(message.RequestMessage.platoonSymbol,0,0);

                                platoon_symb.hidden = true;
                                message.platoonRect = new Rect(platoon_symb.uvFrame.lowerLeftUV.x, platoon_symb.uvFrame.lowerLeftUV.y, platoon_symb.uvFrame.uvDimensions.x, platoon_symb.uvFrame.uvDimensions.y);
                            }
                            else
                            {
								message.RequestMessage.platoon_name = string.Empty;
								message.RequestMessage.platoonSymbol =string.Empty;
							}

                            message.RequestMessage.rankName = hash2["rank"].ToString();

                            // An empty rank skips the sprite lookup, leaving rankRect at its
                            // default.
                            if (message.RequestMessage.rankName != string.Empty)
                            {
                                UISprite rank_symb = Toolkit1.addSprite(PersonelProfile.Load_rank(message.RequestMessage.rankName), 0, 0);
                                rank_symb.hidden = true;

                                message.rankRect = new Rect(rank_symb.uvFrame.lowerLeftUV.x, rank_symb.uvFrame.lowerLeftUV.y, rank_symb.uvFrame.uvDimensions.x, rank_symb.uvFrame.uvDimensions.y);
                            }

                            message.serial_number = hash2["serial_number"].ToString();
                        }
                        
                        // A Reload entry asks for the personal profile to be loaded again and
                        // carries no display content.
                        if(hash2["message_type"].ToString() == "Reload"){
							Load_chat.loadPersonalProfileAgain = true;
                            message.serial_number = hash2["serial_number"].ToString();
						}


                        // message_time is read as seconds and split into whole days, hours,
                        // minutes and seconds; e.g. 93784 gives 1 day, 2 hours, 3 minutes, 4
                        // seconds. The fractional parts must be taken before the values are
                        // truncated on the following lines.
                        message.timeOfMsgDay = float.Parse(hash2["message_time"].ToString()) / 60 / 60 / 24;
                        message.timeOfMsgHrs = (message.timeOfMsgDay - (int)message.timeOfMsgDay) * 24;
                        message.timeOfMsgMin = (message.timeOfMsgHrs - (int)message.timeOfMsgHrs) * 60;
                        message.timeOfMsgSec = (int)((message.timeOfMsgMin - (int)message.timeOfMsgMin) * 60);
                        message.timeOfMsgHrs = (int)message.timeOfMsgHrs;
                        message.timeOfMsgMin = (int)message.timeOfMsgMin;
                        message.timeOfMsgDay = (int)message.timeOfMsgDay;
                        
						// Entries without a sender are dropped, except Broadcast, Award and
						// Reload. Unknown types that have a sender are still added.
						if(hash2.ContainsKey("sender_user_name") && hash2["message_type"].ToString() == "client_msg"){
							inbox.Add(message);
						}else if(hash2["message_type"].ToString() == "Broadcast" || hash2["message_type"].ToString() =="Award" || hash2["message_type"].ToString() == "Reload"){
							inbox.Add(message);
						}else if(hash2.ContainsKey("sender_user_name")){
							inbox.Add(message);
						}
						
                        if (hash2["message_type"].ToString() == "Broadcast"){
							getInBoxImage(BroadCastData["ImageURL"].ToString(), inbox.Count-1);
						}

                       

                   }

                    // Fired once, after every entry is parsed. Image downloads started in the loop
                    // may still be running, so images can appear later.
                    if (onDataLoadedforInbox != null)
                        onDataLoadedforInbox();
                }
                
                else if (data.Contains("d"))
                {
                    Hashtable data1 = MiniJsonExtensions.hashtableFromJson(www.text);
                    maintainanceProb = true;
                    maintainanceSec = float.Parse(data1["t"].ToString());
                }

            }
        }
        www.Dispose();
        www = null;
    }
    
    public void giveResponseToLegionJoinReq(string response, string legionId, string serial_number)
    {
        StartCoroutine(giveResponseToLegionJoinReq_(response, legionId, serial_number));
    }

    public IEnumerator giveResponseToLegionJoinReq_(string response, string legionId, string serial_number)// Confirmation
    {
        uid = AppPrefsNew.GetString("UID",string.Empty);
        WWWForm form = new WWWForm();
        form.AddField("device_id", uid);
        form.AddField("legion_id",legionId);
        form.AddField("serial_number",serial_number);
        // The caller's response is sent as override_type; the reply is not read.
        form.AddField("override_type",response);
        WWW www = new WWW(ServerUrls.url_JoinLegion, form);
        yield return www;

        www.Dispose();
        www = null;
    }

    public void giveResponseToInboxMsg(string serial_number)
    {
        StartCoroutine(giveResponseToInboxMsg_(serial_number));
    }

    public IEnumerator giveResponseToInboxMsg_(string serial_number)//DeletMessage
    {
        uid = AppPrefsNew.GetString("UID",string.Empty);
        WWWForm form = new WWWForm();
        form.AddField("device_id", uid);
        form.AddField("serial_number", serial_number);
        // The deletion is only posted to the server; the local inbox list is not changed here.
        WWW www = new WWW(ServerUrls.url_DeleteMessage, form);
        yield return www;

        www.Dispose();
        www = null;
    }

    public void giveResponseToLegionJoininigRequestbyuser(string response, string userid, string username, string legionid, int serial_number)
    {
        StartCoroutine(giveResponseToLegionJoininigRequestbyuser_(response, userid,username,legionid,serial_number));
    }

    public IEnumerator giveResponseToLegionJoininigRequestbyuser_(string response, string userid, string username, string legionid, int serial_number)
    {
        uid = AppPrefsNew.GetString("UID",string.Empty);
        WWWForm form = new WWWForm();
        form.AddField("device_id", uid);
        form.AddField("user_id",userid);
        form.AddField("legion_id", legionid);
        form.AddField("user_name",username);
        // serial_number is an int here and is sent through the int overload of AddField.
        form.AddField("serial_number", serial_number);
        form.AddField("response", response);
        WWW www = new WWW(ServerUrls.url_ResponseToLegionJoiningRequest, form);
        yield return www;

        www.Dispose();
        www = null;
    }

    public void getInBoxImage(string url, int number)//url1 = BroadCastData["ImageURL"].ToString()
    {
		// Only a null URL is filtered; an empty string still starts a download.
		if(url != null)
			StartCoroutine(getInBoxImage_(url, number));
	}

	/// <summary>
	/// number must still be a valid inbox index when the download finishes. Clearing the list first
	/// makes this assignment throw.
	/// </summary>
	public IEnumerator getInBoxImage_(string url, int number)
    {
		// A plain GET of the image URL, with no form.
		WWW www = new WWW(url);
		yield return www;

		Debug.Log(">> IMAGE URL RESPONSE: " + www.texture);

		if(string.IsNullOrEmpty(www.error))
        {
			Debug.Log(">>> IMAGE SET <<<");
			// Writes into the Inbox entry by the index captured when the download started.
			inbox[number].BroadcastMessage.image = www.texture;
		}

		www.Dispose();
		www = null;
    }

    /// <summary>
    /// hideloader forces the icon off on every frame. Otherwise the loader follows
    /// show_loading_icon, and it is hidden only while a profile or leaderboard screen exists.
    /// </summary>
    void OnGUI()
    {
		if(hideloader){
			show_loading_icon = false;
			
			LoaderIndicator.HideLoader();
		}

		// OnGUI can run several times per frame, so ShowLoader is called on each GUI event while
		// the flag is set.
		if(show_loading_icon)
			LoaderIndicator.ShowLoader(0);
		else{
			// Turns the loader off only while a profile or leaderboard screen is present; with
			// neither present, a loader that is showing stays up.
			if(muNewProfile.instance || myNewLeaderBoard.instance)
				LoaderIndicator.HideLoader();
		}
    }

    private void Update()
    {
        // Maintenance takes priority over network errors. The popup is built only when no
        // notification exists, and the flag is cleared at the same time, so each maintenance reply
        // shows one popup.
        if (maintainanceProb)
        {
            // These locals hide the fields of the same names, so the tournament countdown is left
            // unchanged here.
            float day,hrs,min,sec;
            // Same breakdown as the tournament countdown: maintainanceSec of 3700 gives 0 days, 1
            // hour, 1 minute, 40 seconds. The popup text uses the largest unit that is above zero.
            day = (maintainanceSec / 60 / 60 / 24);
            hrs = (day - (int)day) * 24;
            min = (hrs - (int)hrs) * 60;
            sec = (int)((min - (int)min) * 60);
            hrs = (int)hrs; day = (int)day; min = (int)min;
			if(notif == null){
            	notif = Instantiate(Resources.Load("Notification")) as GameObject;
                show_loading_icon = false;
				destroy_number = 0;
                // The first positive unit picks the text. A maintainanceSec of 0 makes every unit
                // 0, which leads to the "after some time" branch.
                if (day > 0)
                    notif.GetComponent<NotificationScreenScript>().infoPopup("SORRY", "Server under maintainance. Please try after " + day + "D" + hrs + "H" + min + "min.", () =>
                    {
                        UpperHeader.instance.forceBack();
                    });
                else if (hrs > 0){
                    notif.GetComponent<NotificationScreenScript>().infoPopup("SORRY", "Server under maintainance. Please try after " + hrs + "H" + min + "min.", () =>
                    {
                        UpperHeader.instance.forceBack();
                    });
                }
                else if (min > 0){
                    notif.GetComponent<NotificationScreenScript>().infoPopup("SORRY", "Server under maintainance. Please try after " + min + " minutes", () =>
                    {
                        UpperHeader.instance.forceBack();
                    });
                }
                else if (sec > 0){
                    notif.GetComponent<NotificationScreenScript>().infoPopup("SORRY", "Server under maintainance. Please try after " + sec + " seconds.", () =>
                    {
                        UpperHeader.instance.forceBack();
                    });
                }
                else if (day <= 0 && min <= 0 && sec <= 0 && hrs <= 0){
                    notif.GetComponent<NotificationScreenScript>().infoPopup("SORRY", "Server under maintainance. Please try after some time.", () =>
                    {
                        UpperHeader.instance.forceBack();
                    });
                }
				maintainanceProb = false;
			}
			
        }
		else if(destroy_number!=0 && destroy_number!=7 && destroy_number!=5 && !Load_chat.once)
        {
			canClickonChatButton = false;
			show_loading_icon = false;
			destroy_number = 0;
            if (notif == null && TutorialPopUps.instance == null)
            {
                notif = Instantiate(Resources.Load("Notification")) as GameObject;
                // Marks the failure globally before the popup is shown.
                GlobalScript.networkConnectionFailure = true;
                Debug.Log("N....3... ");
                notif.GetComponent<NotificationScreenScript>().infoPopup("SORRY", "There is a problem in network. Press \"CONTINUE\" to login back or check your internet connection.", () =>
                {
                    // CONTINUE restarts the game and then destroys the popup, which lets a later
                    // popup be created.
                    GlobalScript.instance.RestartGame();
                    Destroy(notif);
                });
            }
        }
        else if(destroy_number == 5 || destroy_number == 7){
            // Codes 5 and 7 act only while Load_chat.once is set or the chat button is disabled;
            // otherwise the code stays set and is checked again on later frames.
            if (Load_chat.once || !canClickonChatButton){
				canClickonChatButton = false;
				show_loading_icon = false;
				destroy_number = 0;
                // On top of the popup and tutorial checks, this path also waits for no
                // NotificationScreenScript instance to exist.
                if (notif == null && TutorialPopUps.instance == null && !NotificationScreenScript.instance)
                {
                    notif = Instantiate(Resources.Load("Notification")) as GameObject;
                    Debug.Log("N....4... ");
                    GlobalScript.networkConnectionFailure = true;

                    // Tagged as a network error before the popup text is set, so the notification
                    // can be told apart from the other popups.
                    notif.GetComponent<NotificationScreenScript>().notificationType = NotificationScreenTypes.NetworkError;
                    notif.GetComponent<NotificationScreenScript>().infoPopup("SORRY", "There is a problem in network. Press \"CONTINUE\" to login back or check your internet connection.", () =>
                    {
                        GlobalScript.instance.RestartGame();
                        Destroy(notif);
                    });
                }
            }
        }

    }
}
