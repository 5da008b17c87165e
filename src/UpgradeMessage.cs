/*
 * Shows a tip popup urging a weapon or armour upgrade. Start schedules showUpgradeMessage one
 * second later when the player's "Q" preference is zero. That method picks a random line from one
 * of two arrays based on the "UMC" preference. A coroutine then waits for other popups to close,
 * spawns the Notification prefab and clears "UMC".
 */
using System;
using System.Collections;
using UnityEngine;



public class UpgradeMessage : MonoBehaviour
{
    string[] messageType1 = new string[]{"In battlefield, your weapon decides your fate. Buy the right weapon to ensure success.",
    "Visit the armory to equip yourself with better weapon.",
    "You have it in you! Right weapon is all you need." };
    string[] messageType2 = new string[]{"For victory, defense is as important as offence. Equip yourself with the right armour.",
    "Right armour is essential for your success. Upgrade your armour as you face these tough enemies.",
    "Your guards sometime mark your victory. Buy the right armour to ensure success."};

    void Start()
    {
        if (AppPrefsNew.GetInt(GlobalScript.playerId + "Q", 0) == 0)
        {
            // Invoke finds the method by its name string, so renaming showUpgradeMessage means
            // changing this string too.
            Invoke("showUpgradeMessage", 1.0f);
        }
    }

    void showUpgradeMessage()
    {
       int messageType = AppPrefsNew.GetInt(GlobalScript.playerId +"UMC",0);

        // Zero means no message is pending.
        if (messageType == 0)
        {
            return;
        }

        string message = string.Empty;

        // A value of 1 picks weapon tips; any other nonzero value, such as 2 or 5, picks armour
        // tips.
        if (messageType == 1)
        {
            // Integer Random.Range excludes the upper bound, so the index runs from 0 to 2 for
            // three messages.
            message = messageType1[UnityEngine.Random.Range(0, messageType1.Length)];

        }
        else
        {
            message = messageType2[UnityEngine.Random.Range(0, messageType2.Length)];
        }
        StartCoroutine(createConsolationPopup(message));
    }
    IEnumerator createConsolationPopup(string message)
    {
        // Checks once per frame until none of these popups exists or is active.
        while(NotificationScreenScript.instance || DailyBonusScript.instance
            || (facebookShare.instance && facebookShare.instance.isActiveAndEnabled)||AboutUsScript.instance || WeaponUnlockScript.instance||OffersPopUp.instance || 
            (SalesIconClick.instance && SalesIconClick.instance.isActiveAndEnabled) || (SettingsLanlerio.instance && SettingsLanlerio.instance.isActiveAndEnabled)||(InAppPurchases.instance && InAppPurchases.instance.isActiveAndEnabled))
        {
            Debug.Log("...ConsolationPopup is in queue...");
            yield return null;
        }

        yield return null;
        yield return null;

        GameObject notif = Instantiate(Resources.Load("Notification")) as GameObject;
        notif.GetComponent<NotificationScreenScript>().infoPopup("ALERT", message, null);

        // Resetting the value stops the same alert from showing again until something sets it.
        AppPrefsNew.SetInt(GlobalScript.playerId + "UMC", 0);
    }
    
    void Update()
    {
        
    }
}
