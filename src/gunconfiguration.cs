/*
 * Holds weapon and unit settings as public static fields that any script can read or set, plus a
 * debug method that writes each of them to the console.
 */
using UnityEngine;

public class gunconfiguration : MonoBehaviour {
	/// <summary>
	/// Static, so a value set by one script is seen by all others and does not belong to any
	/// instance of this component.
	/// </summary>
	public static bool noZoom;
	public static float FirePower_Bow, ReloadTime_Bow, QuiverSize_Bow, VisionTime_Bow;
	public static float Damage_Cat, FireRate_Cat, Accuracy_Cat;
	public static float Health_Arm;
	public static float Damage_Sq, Health_Sq;
	public static float Damage_Sp, FireRate_Sp, Accuracy_Sp;
	public static string Name_Bow, Name_Cat, Name_Arm, Name_Sq, Name_Sp;


	// Use this for initialization
	void Start () 
	{

	}

	//Debugging
	public static void PrintCurrentGunData() {
		// Logs one line per field; nothing here assigns them, so unset floats print 0 and unset
		// names print nothing after the colon.
		Debug.Log ("FirePower_Bow:" + FirePower_Bow);
		Debug.Log ("ReloadTime_Bow:" + ReloadTime_Bow);
		Debug.Log ("QuiverSize_Bow:" + QuiverSize_Bow);
		Debug.Log ("VisionTime_Bow:" + VisionTime_Bow);
		Debug.Log ("Name_Bow:" + Name_Bow);

		Debug.Log ("Damage_Cat:" + Damage_Cat);
		Debug.Log ("FireRate_Cat:" + FireRate_Cat);
		Debug.Log ("Accuracy_Cat:" + Accuracy_Cat);
		Debug.Log ("Name_Cat:" + Name_Cat);
		Debug.Log ("Health_Arm:" + Health_Arm);
		Debug.Log ("Name_Arm:" + Name_Arm);
		Debug.Log ("Damage_Sq:" + Damage_Sq);
		Debug.Log ("Health_Sq:" + Health_Sq);
		Debug.Log ("Name_Sq:" + Name_Sq);
		Debug.Log ("Damage_Sp:" + Damage_Sp);
		Debug.Log ("Name_Sp:" + Name_Sp);
		Debug.Log ("FireRate_Sp:" + FireRate_Sp);
		Debug.Log ("Accuracy_Sp:" + Accuracy_Sp);




	}


	// Update is called once per frame
	void Update () {
	
	}
}
