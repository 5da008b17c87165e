/*
 * Keeps a list of countdown timers whose list index doubles as a slot number shared with the
 * GlobalScript timer arrays, and finishes each one by writing its value into stored prefs and into
 * the purchased and equipped item tables. On start it clears its state and waits in a coroutine
 * for both server-data flags, then rebuilds timers from GlobalScript, credits energy for time away
 * and only then sets isTimersLoaded, which save requires before it writes anything. Update counts
 * each timer down against realtimeSinceStartup, and finished slots go into timersCompleted so
 * createNewTimer can reuse them. Pausing the app saves, schedules local notifications for running
 * upgrades and may ask the server to save.
 */
using System.Collections.Generic;
using System.Collections;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class TimerManager : MonoBehaviour
{
    public static TimerManager instance;
    /// <summary>
    /// Slot list: a timer's index here is the id returned by createNewTimer and also its index into
    /// GlobalScript.timerCounter and the related arrays, so entries are replaced in place and never
    /// removed.
    /// </summary>
    private List<TimerInfo> timers = new List<TimerInfo>();
    /// <summary>
    /// Indices of finished slots, in finishing order, which createNewTimer may hand out again;
    /// persisted under the playerId plus D plus position keys.
    /// </summary>
    private List<int> timersCompleted = new List<int>();

    /// <summary>
    /// Set from OnApplicationPause; while it is true Update does not tick any timer.
    /// </summary>
    private bool gamePaused = false;
    private int counter = 75;
    /// <summary>
    /// Counts read from the playerId plus c and playerId plus f keys; they bound the two rebuild
    /// loops in the load coroutine.
    /// </summary>
    int timerscount;
    int timersCompletedcount;
    double diff = 0;

    /// <summary>
    /// Starts true, is set false by start and back to true only when the load coroutine ends; save
    /// returns early while it is false, so a half-built list never overwrites the stored counts.
    /// </summary>
    public bool isTimersLoaded = true;
    
    /// <summary>
    /// Keeps the first instance as the singleton and loads at once; TimerUnity can call start again
    /// later, and each call discards the in-memory timers and reloads them.
    /// </summary>
    void Awake(){
        if (instance == null) {
            instance = this;
        }
        Debug.Log(">> TimerMANAGER awake 1<<");
        start();
    }

    
    // Use this for initialization
    public void start() {


        if (TimerManager.instance == null) {
            TimerManager.instance = this;
        }

        Debug.Log(">> TimerMANAGER awake 2<<" + instance);

        double diff = 0;
        // A pending offset stored under diffSDD is read once and reset to 0 so a later start does
        // not apply it again.
        int diffSDD = AppPrefsNew.GetInt("diffSDD", 0);
        Debug.Log(">> TimerMANAGER awake 3: <<"+diffSDD);
        if (diffSDD > 0) {
            diff = diffSDD;
            AppPrefsNew.SetInt("diffSDD", 0);
        }
        timers = new List<TimerInfo>();
        timersCompleted = new List<int>();

        timerscount = AppPrefsNew.GetInt(GlobalScript.playerId + "c", 0);
        timersCompletedcount = AppPrefsNew.GetInt(GlobalScript.playerId + "f", 0);

        isTimersLoaded = false;
        // Loading is deferred because it indexes the GlobalScript timer arrays, which are filled
        // only after server data arrives.
        StartCoroutine(waitForServerDataToPopulateGS());
    }

    IEnumerator waitForServerDataToPopulateGS() {

        // Polls once per frame until both server-data flags are true, then yields one more frame
        // before reading anything.
        while( ! GlobalScript._serverDataFetched2 || !GlobalScript._serverDataFetched) {
            Debug.Log(">> Waiting for Population!!!" + GlobalScript._serverDataFetched + " & " + GlobalScript._serverDataFetched2);
            yield return null;
        }
        yield return null;

        int _energyGainedWhileAway = 0;
        timerscount = AppPrefsNew.GetInt(GlobalScript.playerId + "c", 0);
        timersCompletedcount = AppPrefsNew.GetInt(GlobalScript.playerId + "f", 0);
        Debug.Log(">> Populated!!! with timerscountVal: " + timerscount + " & timerCompleteCountVal:"+timersCompletedcount);
        // Clearing first keeps a repeated start from duplicating slots.
        timers.Clear();
        Debug.Log("After Clearing timers List: " + (timers.Count));
        for (int i = 0; i < timerscount; i++) {
            TimerInfo info = new TimerInfo();
            info.startTime = Time.realtimeSinceStartup;
            // The saved remaining time minus the time since the last save becomes a fresh duration
            // counted from now: a saved counter of 900 with lastSaveCallTimeInSec of 300 gives 600
            // seconds. A result of zero or less still leaves a positive counter, so the first
            // Update completes that timer.
            info.duration = GlobalScript.timerCounter[i] - GlobalScript.lastSaveCallTimeInSec; 
            info.counter = GlobalScript.timerCounter[i];
            info.datastring = GlobalScript.timersDataStrings[i];
            info.upgradingstring = GlobalScript.timersUpgradeStrings[i];
            info.value = GlobalScript.timerValues[i];

            if (info.datastring.StartsWith("E")) {
                // Energy timers credit one unit per 600 seconds since the last save, so 1800
                // seconds gives 3; every such timer overwrites the same total instead of adding to
                // it.
                int minutesSince = GlobalScript.lastSaveCallTimeInSec / 600;

                _energyGainedWhileAway = minutesSince;

                Debug.Log("c is: " + minutesSince + " , lst: " + GlobalScript.lastSaveCallTimeInSec);
            } else {
                // Upgrade timers recover their category and property index from the datastring,
                // since the GlobalScript arrays do not hold them.
                info.currentSelection = returnUpgradingItemPropertyIndex(GlobalScript.timersDataStrings[i]);
                info.currentItem = returnUpgradingWeaponIndex(GlobalScript.timersDataStrings[i]);
            }
            
            // A missing or zero flag reads as false; save always writes 0 here.
            info.startedInError = (AppPrefsNew.GetInt(GlobalScript.playerId + "T" + i + "s") == 0) ? false : true;
            if (!info.startedInError) { 
                reduceTimerTime(info, (int)diff);            
            }
            Debug.Log("added timer: " + info.datastring + ",weap: " + info.currentItem +",prop: " + info.currentSelection+ " ,gct: " + GlobalScript.timerValues[i]);
            timers.Add(info);
            Debug.Log("So, timers count after Population: " + (timers.Count));
        }
        // Completed indices are read back in stored order, so the oldest finished slot stays first
        // for reuse.
        for (int i = 0; i < timersCompletedcount; i++) {
            timersCompleted.Add(AppPrefsNew.GetInt(GlobalScript.playerId + "D" + i));
        }

        Debug.Log(">>ServerDataParser.energyOnStart " + ServerDataParser.energyOnStart);

        // With time-away credit one unit is subtracted: energyOnStart of 5 plus 3 credited gives
        // 7.
        if (_energyGainedWhileAway > 0) {
            GlobalScript.energy = ServerDataParser.energyOnStart + _energyGainedWhileAway - 1;    
        } else {
            
            GlobalScript.energy = ServerDataParser.energyOnStart;    
        }

        Debug.Log("NOw adding energy: " +GlobalScript.energy);

        //Now we can update GS energy.

        isTimersLoaded = true;
        Debug.Log("And bool: " + isTimersLoaded);

    }

    /// <summary>
    /// Only a datastring exactly equal to E takes the first branch, which stores
    /// GlobalScript.energy under the playerId plus datastring key; every other timer has its
    /// duration shortened by diff seconds.
    /// </summary>
    private void reduceTimerTime(TimerInfo info, int diff) {
        if (info.datastring.Equals("E")) {
            int e = info.value;
            int counter = info.duration;
            counter -= diff;
            for (; counter < 0; counter += 600) {
                e++;
            }
            AppPrefsNew.SetInt(GlobalScript.playerId + info.datastring, GlobalScript.energy);
        } else {
            info.duration -= diff;
            return;
        }
    }

    /// <summary>
    /// Copies each slot's counter, value and strings into the GlobalScript arrays at the same
    /// index, clears every error flag and stores it as 0, then persists the slot count, each
    /// completed index and their count before saving prefs.
    /// </summary>
    void save() {
        Debug.Log("TIMER DATA SAVING FOR Total Timers: " + timers.Count + " , " + instance + " , " + isTimersLoaded);

        if (instance == null || !isTimersLoaded) {
            Debug.Log("Returning SAVE!");
            return;
        }

        for (int i  = 0 ; i < timers.Count ; i ++) {
            GlobalScript.timerCounter[i] = timers[i].counter;
            GlobalScript.timerValues[i]  = timers[i].value;
            GlobalScript.timersDataStrings[i] = timers[i].datastring;
            GlobalScript.timersUpgradeStrings[i]   = timers[i].upgradingstring;
            timers[i].startedInError = false;
            AppPrefsNew.SetInt(GlobalScript.playerId + "T" + i + "s",timers[i].startedInError ? 1 : 0);
        }
    
        AppPrefsNew.SetInt(GlobalScript.playerId + "c", timers.Count);
        for (int i = 0; i < timersCompleted.Count; i++) {
            AppPrefsNew.SetInt(GlobalScript.playerId + "D"+i, timersCompleted[i]);
        }
        AppPrefsNew.SetInt(GlobalScript.playerId + "f", timersCompleted.Count);

        AppPrefsNew.Save();

    }

    /// <summary>
    /// Returns the slot index of the new timer, preferring a completed slot over growing the list,
    /// and saves at once so the stored slot count and completed list match memory. counter starts
    /// equal to the full duration and Update counts it down from startTime.
    /// </summary>
    public int createNewTimer(int timeInSeconds, string datastring, string upgradingstring, int value, int currentItem , int currentSelection) {
        TimerInfo info = new TimerInfo();
        info.startTime = Time.realtimeSinceStartup;
        info.duration = timeInSeconds;
        info.counter = timeInSeconds;
        info.datastring = datastring;
        info.upgradingstring = upgradingstring;
        info.value = value;
        info.startedInError = false;
        info.currentItem = currentItem;
        info.currentSelection = currentSelection;
        int returnInt = 0;
        if (timersCompleted.Count > 0) {
            Debug.Log("^timersCompleted[0]: " + timersCompleted[0]);
            if (timersCompleted.Count > 1) { 
                Debug.Log("^timersCompleted[1]: " + timersCompleted[1]);
            }
            returnInt = timersCompleted[0];
            // A completed index whose timer is still counting means the slot was already reused.
            // When that happens the second completed entry is tried, or a new slot is appended if
            // there is none. If that one is running too, the new timer is not stored, but the
            // index is still returned.
            if (timers[returnInt].counter <= 0) {
                timers[returnInt] = info;
                timersCompleted.RemoveAt(0);
            } else if (timersCompleted.Count > 1) {
                returnInt = timersCompleted[1];
                if (timers[returnInt].counter <= 0) {
                    timers[returnInt] = info;
                    timersCompleted.RemoveAt(1);
                }
            } else {
                timers.Add(info);
                returnInt = timers.Count - 1;
            }
            Debug.Log("IF,NEW TIMER with Index: " + returnInt);
        } else {
            timers.Add(info);
            returnInt = timers.Count - 1;
        }

        save();

        return returnInt;
    }
    /// <summary>
    /// Returns null for any index outside the list, including -1 as returned by
    /// getSingleRunningTimerIndex.
    /// </summary>
    public TimerInfo getTimer(int index) {
        Debug.Log("getTimer(1) INDEX to return NULL: " + index);
        if (index < 0 || index > timers.Count - 1) {
            Debug.Log("getTimer INDEX to return NULL: " + index);
            return null;
        }
        return timers[index];
        
    }

    /// <summary>
    /// Relies on each completed index appearing once: 3 slots with 1 completed reports 2 running.
    /// </summary>
    public int getRunningTimersCount() {
        return (timers.Count - timersCompleted.Count);
    }

    /// <summary>
    /// Returns the first slot that is neither excludeIndex nor completed, or -1 if none: with slots
    /// 0 and 1, slot 0 completed and excludeIndex 1, the result is -1.
    /// </summary>
    public int getSingleRunningTimerIndex(int excludeIndex) {
        for (int i = 0; i < timers.Count; i++) { 
            if (i == excludeIndex || timersCompleted.Contains(i)) {
                continue;
            }
            return i;
        }
        return -1;
    }

    /// <summary>
    /// Going to the background always saves, flushes and schedules notifications; the server save
    /// further requires IsStartingTut to be false, a level other than 1, 2, 5 or 6, and no splash
    /// screen.
    /// </summary>
    void OnApplicationPause(bool pause) {
        gamePaused = pause;

        if (pause) {
            save();
            AppPrefsNew.Flush();

            setLocalNotifications();
            //start the server stuff for data save on server as well
            if (AppPrefsNew.GetBool("IsStartingTut", true) == false && GlobalScript.level != 1 && GlobalScript.level != 2 && GlobalScript.level != 5 && GlobalScript.level != 6) {
                if(SceneLoader.Instance.splash != null) {
                    UnityEngine.Debug.Log("CANT SAVE ON SPLASH");
                    return;
                }

                // In single-player play with the HUD up, no win or death screen and the first HUD
                // screen hidden, the pause screen is shown instead of a server save, and only when
                // one is not already open.
                if (HUD.instance && BIOMenu.gameType == GameType.SinglePlayer && WonSinglePlayer.instance == null && InGameDeath.instance == null //dieing n billing causes pause at first hud screen
                    && FirstHUDScreen.instance && !FirstHUDScreen.instance.gameObject.activeSelf) {
                    UnityEngine.Debug.Log("CANT SAVE ON HUD, but calling PAUSE Screen");
                    //lets bring pause screen here. OnPause
                    if(PauseLanlerio.instance == null) {
                        HUD.instance.showPauseScreenOnGamePause();
                    }
                } else {
                    Debug.Log(">>> Application PAUSE..1...");


                    AppPrefsNew.Flush();

                     Debug.Log(">>> Application PAUSE..2...");
                    if (ServerDataManage.instance != null) {
                        
                        ServerDataManage.instance.saveDataOnServerOnPause();
                    }

                }
            }
        }
    }

    void OnDestroy() {

    }

    void Update() {

        if (timers.Count > 0) {
            if (!gamePaused) {

                for (int i = 0; i < timers.Count; i++) {
                    if (timers[i].counter > 0) {
                        // Remaining whole seconds, truncated by the int cast: startTime 100,
                        // duration 30 and a clock of 115.4 give 14.
                        timers[i].counter = (int)((timers[i].startTime + timers[i].duration) - Time.realtimeSinceStartup);
                        if (timers[i].counter <= 0) {
                            timers[i].counter = 0;
                        } 
                        // Mirrors the live count into GlobalScript at the same slot index.
                        GlobalScript.timerCounter[i] = timers[i].counter;
                        if (timers[i].counter <= 0) {
                            timers[i].counter = 0;
                            // Completion runs once per slot because the counter stays at 0 and the
                            // outer check only handles positive counters; the slot is then queued
                            // for reuse.
                            timersCompleted.Add(i);

                            // The finished value is stored under the playerId plus datastring key.
                            AppPrefsNew.SetInt(GlobalScript.playerId + timers[i].datastring , timers[i].value);
                            
                            if (!timers[i].datastring.StartsWith("E")) {
                                // currentItem chooses the purchased table (0, 1, 2, 3 or 5, as
                                // returned by returnUpgradingWeaponIndex); the row is the item
                                // number parsed from the datastring and the column is
                                // currentSelection. The equipped table changes too when that item
                                // number equals the current selection for its category; any other
                                // currentItem updates no table.
                                switch (timers[i].currentItem) {
                                    case 0:
                                        Debug.Log("1_bINT: " + GlobalScript.selectionGridBowInt+ " of: " + timers[i].currentSelection +" to: " + timers[i].value);
                                        GlobalScript.purchasedBowValues[returnUpgradingItemIndex(timers[i].datastring)][timers[i].currentSelection] = timers[i].value;
                                        if (returnUpgradingItemIndex(timers[i].datastring) == GlobalScript.selectionGridBowInt) {
                                            GlobalScript.equippedWeaponValues[ timers[i].currentItem,timers[i].currentSelection] = timers[i].value;
                                            Debug.Log("updated equi bow_1!!!");
                                        }
                                        break;
                                    case 1:
                                        Debug.Log("1_armINT: " + GlobalScript.selectionGridArmorInt + " of: " + timers[i].currentSelection +" to: " + timers[i].value);
                                        GlobalScript.purchasedArmorValues[returnUpgradingItemIndex(timers[i].datastring)][timers[i].currentSelection] = timers[i].value;
                                        if (returnUpgradingItemIndex(timers[i].datastring) == GlobalScript.selectionGridArmorInt) {
                                            GlobalScript.equippedWeaponValues[ timers[i].currentItem,timers[i].currentSelection] = timers[i].value;
                                            Debug.Log("updated equi arm_1!!!");
                                        }
                                        break;
                                    case 2:
                                        Debug.Log("1_spINT: " + GlobalScript.selectionGridSpearInt + " of: " + timers[i].currentSelection +" to: " + timers[i].value);
                                        GlobalScript.purchasedSpearValues[returnUpgradingItemIndex(timers[i].datastring)][timers[i].currentSelection] = timers[i].value;
                                        if (returnUpgradingItemIndex(timers[i].datastring) == GlobalScript.selectionGridSpearInt) {
                                            GlobalScript.equippedWeaponValues[ timers[i].currentItem,timers[i].currentSelection] = timers[i].value;
                                            Debug.Log("updated equi sp_1!!!");
                                        }
                                        break;
                                    case 3:
                                        Debug.Log("1_catINT: " + GlobalScript.selectionGridCatapultInt + " of: " + timers[i].currentSelection +" to: " + timers[i].value);
                                        GlobalScript.purchasedCatValues[returnUpgradingItemIndex(timers[i].datastring)][timers[i].currentSelection] = timers[i].value;
                                        if (returnUpgradingItemIndex(timers[i].datastring) == GlobalScript.selectionGridCatapultInt) {
                                            GlobalScript.equippedWeaponValues[ timers[i].currentItem,timers[i].currentSelection] = timers[i].value;
                                            Debug.Log("updated equi cat_1!!!");
                                        }
                                        break;
                                        
                                    case 5:
                                        Debug.Log("1_sqINT: " + GlobalScript.selectionGridSquadInt + " of: " + timers[i].currentItem +" and: " + timers[i].currentSelection+ " to: " + timers[i].value);
                                        GlobalScript.purchasedSquadValues[returnUpgradingItemIndex(timers[i].datastring)][timers[i].currentSelection] = timers[i].value;
                                        if (returnUpgradingItemIndex(timers[i].datastring) == GlobalScript.selectionGridSquadInt) {
                                            GlobalScript.equippedWeaponValues[ timers[i].currentItem,timers[i].currentSelection] = timers[i].value;
                                            Debug.Log("updated equi sq_1!!!");
                                        }
                                        break;
                                        
                                }
                            }
                            Debug.Log("after completion, setting : " + timers[i].datastring + timers[i].upgradingstring + " as -1!");
                            // Removes the playerId plus datastring plus upgradingstring key now
                            // that the timer is done.
                            AppPrefsNew.DeleteKey(GlobalScript.playerId + timers[i].datastring + timers[i].upgradingstring);
                            AppPrefsNew.Save();
                            

                            if (timers[i].datastring.StartsWith("E")) {

                                // Energy timers add one unit on completion.
                                GlobalScript.energy++;
                                Debug.Log("after completion E: " + GlobalScript.energy);
                                    
                            }
                            
                                // Global state is persisted before the notification and before
                                // this manager's own save.
                                GlobalScript.savedata(false);

                            showNotification(timers[i]);
                            save();

                        }

                    }
                }
            }
        }
    }

    /// <summary>
    /// Only timers whose upgradingstring starts with U produce an in-game notification.
    /// </summary>
    void showNotification(TimerInfo info) {
        if (info.upgradingstring.StartsWith("U")) {
            StartCoroutine(waitForSplashToHide(info));
        }
    }

    /// <summary>
    /// Waits a frame at a time until BIOMenu exists and none of the listed popups or active screens
    /// is present, so the upgrade notice does not open over them.
    /// </summary>
    IEnumerator waitForSplashToHide(TimerInfo info) {
        while (BIOMenu.instance == null || NotificationScreenScript.instance || DailyBonusScript.instance || (facebookShare.instance && facebookShare.instance.isActiveAndEnabled) || AboutUsScript.instance
                || WeaponUnlockScript.instance || OffersPopUp.instance || SalesIconClick.instance && SalesIconClick.instance.isActiveAndEnabled 
                || (SettingsLanlerio.instance && SettingsLanlerio.instance.isActiveAndEnabled)
                || (InAppPurchases.instance && InAppPurchases.instance.isActiveAndEnabled)) {
			UnityEngine.Debug.Log("...upgradeComplete is in queue...");
			yield return null;
		}
		TimerNotification.ShowNotification( info );
    }

    /// <summary>
    /// Returns the item number in the datastring minus one, or -2 for an unknown prefix. A
    /// five-character B value yields one digit at position 1 and a longer one two digits there; Sp
    /// and Ca yield one digit at 2; Ar and Sq yield one digit at 2 when six characters long, else
    /// two. A 4 read this way returns 3; int.Parse throws if the characters are not digits.
    /// </summary>
    int returnUpgradingItemIndex(string data) {
        string tempStr = data;
        Debug.Log("STRING: " + data);
        int returnStr = -1;

        if (tempStr.StartsWith("B")) {
            if (tempStr.Length == 5) {
                returnStr = int.Parse(tempStr.Substring(1, 1));
            } else {
                returnStr = int.Parse(tempStr.Substring(1, 2));
            }
        } else if (tempStr.StartsWith("Sp")) {
            returnStr = int.Parse(tempStr.Substring(2, 1));
        } else if (tempStr.StartsWith("Ca")) {
            returnStr = int.Parse(tempStr.Substring(2, 1));
        } else if (tempStr.StartsWith("Ar")) {
            if (tempStr.Length == 6) {
                returnStr = int.Parse(tempStr.Substring(2, 1));
            } else {
                returnStr = int.Parse(tempStr.Substring(2, 2));
            }
        } else if (tempStr.StartsWith("Sq")) {
            if (tempStr.Length == 6) {
                returnStr = int.Parse(tempStr.Substring(2, 1));
            } else {
                returnStr = int.Parse(tempStr.Substring(2, 2));
            }
        }
        Debug.Log("returning itemIndex: " + (returnStr - 1));
        return returnStr - 1;
    }

    /// <summary>
    /// Reads the two-letter property code right after the item number, with the same length rules
    /// as returnUpgradingItemIndex, and maps FP, RT, QS, VT and HE to 0 through 4; any other code
    /// or prefix gives -1. Substring throws if the string is shorter than the position read.
    /// </summary>
    int returnUpgradingItemPropertyIndex(string data) {
        string tempStr = data;
        string tempStr2 = string.Empty;
        Debug.Log("Prop STRING: " + data);
        int returnStr = -1;

        if (tempStr.StartsWith("B")) {
            if (tempStr.Length == 5) {
                tempStr2 = tempStr.Substring(2, 2);
            } else {
                tempStr2 = tempStr.Substring(3, 2);
            }
        } else if (tempStr.StartsWith("Sp")) {
            tempStr2 = tempStr.Substring(3, 2);
        } else if (tempStr.StartsWith("Ca")) {
            tempStr2 = tempStr.Substring(3, 2);
        } else if (tempStr.StartsWith("Ar")) {
            if (tempStr.Length == 6) {
                tempStr2 = tempStr.Substring(3, 2);
            } else {
                tempStr2 = tempStr.Substring(4, 2);
            }
        } else if (tempStr.StartsWith("Sq")) {
            if (tempStr.Length == 6) {
                tempStr2 = tempStr.Substring(3, 2);
            } else {
                tempStr2 = tempStr.Substring(4, 2);
            }
        }
        Debug.Log("Prop STRING subStr: " + tempStr2);
        switch (tempStr2) {
            case "FP" :
            returnStr = 0;
            break;
            case "RT":
                returnStr = 1;
                break;
            case "QS":
                returnStr = 2;
                break;
            case "VT":
                returnStr = 3;
                break;
            case "HE":
                returnStr = 4;
                break;
        }
        Debug.Log("returning Prop itemIndex: " + returnStr);
        return returnStr;
    }

    /// <summary>
    /// Maps the prefix to the category stored as currentItem: B 0, Ar 1, Sp 2, Ca 3, Sq 5, anything
    /// else -1.
    /// </summary>
    int returnUpgradingWeaponIndex(string data) {
        string tempStr = data;
        Debug.Log("Weapon STRING: " + data);
        int returnStr = -1;

        if (tempStr.StartsWith("B")) {
            returnStr = 0;
        } else if (tempStr.StartsWith("Sp")) {
            returnStr = 2;
        } else if (tempStr.StartsWith("Ca")) {
            returnStr = 3;
        } else if (tempStr.StartsWith("Ar")) {
            returnStr = 1;
        } else if (tempStr.StartsWith("Sq")) {
            returnStr = 5;
        }
        Debug.Log("returning weaponIndex: " + returnStr);
        return returnStr;
    }

    /// <summary>
    /// Schedules one OS notification per running upgrade, with the remaining counter as the delay
    /// in seconds and ids numbered from 0 in scheduling order; entries whose item info reports
    /// Error are skipped without using an id.
    /// </summary>
    void setLocalNotifications() {
        int n = 0;
        foreach (TimerInfo timer in timers) {
            if (timer.upgradingstring.StartsWith("U") && timer.counter > 0) {
                Hashtable itemtypeInfo = StoreItemProperties.getItemInfoFromDataString(timer.datastring);
                if (itemtypeInfo.ContainsKey("Error")) continue;
                string msg = string.Empty;
                msg = itemtypeInfo["name"].ToString()
                    + " " + itemtypeInfo["upgradetext"].ToString()
                    + " Level " + timer.value	//tell str player about next level
                    + " upgrade has completed.";

                UTNotifications.Manager.Instance.ScheduleNotification( timer.counter, "ArrowForce", msg, n++ );
            }
        }
    }
}
