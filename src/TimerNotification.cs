/*
 * Shows the upgrade-complete popup and, at startup, reapplies a resumed upgrade's value to the
 * equipped table. TimerManager calls the static ShowNotification, which forwards to the live
 * instance to load the Notification prefab; without an instance the request is only logged. Start
 * registers the instance and two seconds later rebuilds a TimerInfo from the GlobalScript slot
 * chosen by upgradingIDs.
 */
using UnityEngine;
using System.Collections;

public class TimerNotification : MonoBehaviour {
    public static TimerNotification instance;
    

	// Use this for initialization
	void Start () {
        // The most recently started object becomes the instance; OnDestroy clears it so
        // ShowNotification stops forwarding to a destroyed object.
        instance = this;
        Invoke("checkForNotification", 2f);
	}

    void OnDestroy() {
        instance = null;
    }
	
    public static void ShowNotification( TimerInfo info) {
        Debug.Log("in SN as Timer=0");
		if( instance != null ) {
            Debug.Log("SN from up Complete!!!1");
            instance.showNotification( info );
        } else {
            Debug.Log("TN is NULLL!!!!");
        }
	}

	void showNotification(TimerInfo info) {

        System.Collections.Hashtable itemtypeInfo = StoreItemProperties.getItemInfoFromDataString(info.datastring);
        // Item info reporting Error resets the playerId plus Q key to 0 and shows nothing.
        if(itemtypeInfo.Contains("Error")) {
            AppPrefsNew.SetInt(GlobalScript.playerId + "Q", 0);
            return;
        }

        string name = itemtypeInfo["name"].ToString();
        string upgradeName = itemtypeInfo["upgradetext"].ToString();
        // int.Parse throws if itemtype or weaponNum is not numeric.
        int itemtype = int.Parse(itemtypeInfo["itemtype"].ToString());
        int weaponNum = int.Parse(itemtypeInfo["weaponNum"].ToString());

        Debug.Log("SN of TN....");

	    CreateUpgradePopUp( itemtype, name, upgradeName, info,weaponNum );

	}


	void CreateUpgradePopUp(int itemtype, string itemname,string upgradename, TimerInfo info, int weaponNum)
	{
		GameObject notification = (GameObject)Instantiate(Resources.Load ("Notification")) as GameObject;
        // When NotificationScreenScript invokes this delegate, the value is stored under playerId
        // plus datastring plus S and the Q key is reset to 0.
        notification.GetComponent<NotificationScreenScript>().upgradeCompleteScreen(itemtype,itemname,upgradename, weaponNum, delegate {
            AppPrefsNew.SetInt(GlobalScript.playerId + info.datastring + "S", info.value);
            AppPrefsNew.SetInt(GlobalScript.playerId + "Q", 0);
        });
	}

	void checkForNotification() {

        TimerInfo info = loadTimerInfo();

        Debug.Log("...checkForNotification...");

        if (info != null) {

            Debug.Log("...timerInfo.currentItem: " + info.currentItem + " timerInfo.currentSelection: " + info.currentSelection + " timerInfo.value: " + info.value);
            Debug.Log("...timerInfo.datastring: " + info.datastring + " timerInfo.upgradingstring: " + info.upgradingstring + " timerInfo.counter: " + info.counter);

            // Only upgrades write into the equipped table, at the decoded category and property.
            if (info.upgradingstring.StartsWith("U")) {
                GlobalScript.equippedWeaponValues[info.currentItem, info.currentSelection] = info.value;
            }
        }
	}

    /// <summary>
    /// Reads GlobalScript slot 0 unless upgradingIDs[0] is -1, then slot 1; both -1 returns null.
    /// Ids of -1 and 7 read slot 1: the ids only choose the slot and are not themselves used as
    /// indices.
    /// </summary>
    TimerInfo loadTimerInfo() {

        Debug.Log("uids TN: " + GlobalScript.upgradingIDs[0] + " , " + GlobalScript.upgradingIDs[1]);

        int indxToPickUpValueFrom = -1;
        if (GlobalScript.upgradingIDs[0] == -1 && GlobalScript.upgradingIDs[1] == -1) {
            Debug.Log("NOTHING to resume!!!" );
            return null;
        } else if (GlobalScript.upgradingIDs[0] == -1) {
            indxToPickUpValueFrom = 1;
        } else {
            indxToPickUpValueFrom = 0;
        }
        Debug.Log("resuming timer for: " + indxToPickUpValueFrom);
        TimerInfo info = new TimerInfo();
        info.datastring = GlobalScript.timersDataStrings[indxToPickUpValueFrom];
        info.upgradingstring = GlobalScript.timersUpgradeStrings[indxToPickUpValueFrom];
        info.value = GlobalScript.timerValues[indxToPickUpValueFrom];

        info = decodeUpgradedItem(info);

	    return info;
    }

    /// <summary>
    /// Searches the whole datastring for FP, RT, QS or VT, falling back to property 4, and maps any
    /// prefix other than B, Sp, Ca or Ar to category 4. Returns a new TimerInfo with counter and
    /// times left at their defaults.
    /// </summary>
    TimerInfo decodeUpgradedItem(TimerInfo info) {
        string tempStr = info.datastring;
        int returnStr = -1;
        string thisStr = info.datastring;
        int thisStrInt = -1;
        if (thisStr.Contains("FP")) {
            thisStrInt = 0;
        } else if (thisStr.Contains("RT")) {
            thisStrInt = 1;
        } else if (thisStr.Contains("QS")) {
            thisStrInt = 2;
        } else if (thisStr.Contains("VT")) {
            thisStrInt = 3;
        } else {
            thisStrInt = 4;
        }
        if (tempStr.StartsWith("B")) {
            returnStr = 0;
        } else if (tempStr.StartsWith("Sp")) {
            returnStr = 2;
        } else if (tempStr.StartsWith("Ca")) {
            returnStr = 3;
        } else if (tempStr.StartsWith("Ar")) {
            returnStr = 1;
        }
        else {
            returnStr = 4;
        }

        return new TimerInfo() {
            datastring = info.datastring,
            upgradingstring = info.upgradingstring,
            value = info.value,
            currentItem = returnStr,
            currentSelection = thisStrInt
        };
    }

	// Update is called once per frame
	void Update () {
	
	}
}
