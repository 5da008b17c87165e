/*
 * Chooses which child weapon of this object is active, based on PlayGameType.singlePlayWeapon. It
 * publishes the choice to enemy_ji.currentGun and to several static aim and zoom flags. Start
 * either activates child 0 directly or starts SelectWeapon, which acts after a short wait.
 * changeParent moves the weapon holder between the two hands.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class switchweapon : MonoBehaviour
{
	int width;
	int height;
	[System.NonSerialized]
	public static int count;
	int touchId;
	public bool istrue1;
	public Transform leftHandWeapon;
	public Transform arrow;
	public Transform hero;
	public MeshRenderer grenade;
	public Transform lefthand;
	public Transform righthand;
	public bool done;
	public enemy_ji ej;
	public GameObject child1;
	public string[] myString;

	/// <summary>
	/// Holds the child names that SelectWeapon looks up by index 0 to 2.
	/// </summary>
	public switchweapon (){
		width = Screen.width / 10;
		height = Screen.height / 10;
		touchId = -1;
		myString = new string[] {"1gun_assault", "spear_1","catapult"};
	}

	public virtual void Start (){

		hero = this.transform.root;

		ej = (enemy_ji )UnityEngine.Object.FindObjectOfType(typeof(enemy_ji )) as enemy_ji ;

		// Wizard selects index 2 and Tank selects index 1; any other mode keeps child 0 active.
		if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Wizard) {
			Coroutine startingcourotine1 = this.StartCoroutine(SelectWeapon (2)); 
		} 
		else if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Tank) {
			Coroutine startingcourotine2 = this.StartCoroutine(SelectWeapon (1)); 
		} else {
			count = 0;
			this.transform.GetChild (0).gameObject.SetActive (true);
			child1 = this.transform.GetChild (0).gameObject;

			if (child1.tag == "assault") {
				aimchangescript.t = 0;
				zoooomcamera.iszoomclicked = true;
				aimchangescript.rocketinhand = false;
			}
			// enemy_ji is found once in Start, and its currentGun follows the active weapon.
			ej.currentGun = child1;
		}
	}

	public virtual void Update (){
		// Reads the root again if hero has been destroyed or was never set.
		if (!hero)
			hero = this.transform.root;
	}


	public virtual IEnumerator SelectWeapon( int index  ){
		// Waits seven frames' worth of the current frame time, about 0.11 seconds at 60 frames per
		// second.
		yield return new WaitForSeconds(Time.deltaTime * 7);

		// The requested weapon is found by name, but the others are disabled by child position, so
		// the first three children must be in the same order as myString.
		for (int i = 0; i < 3; i++) {

			if (i == index) {
				GameObject child = this.transform.Find(myString[i]).gameObject;
				child.SetActive (true);

				ej.currentGun = child;
				// Assault keeps the left-hand weapon and the arrow visible with zoom on; sniper
				// hides them with zoom on; rocket hides them, turns zoom off and marks a rocket as
				// held.
				if (child.tag == "assault") {
					
					leftHandWeapon.gameObject.SetActive (true);
					arrow.gameObject.SetActive (true);
					Debug.Log ("here");
					aimchangescript.t = 0;
					zoooomcamera.iszoomclicked = true;
					aimchangescript.rocketinhand = false;
				} else if (child.tag == "sniper") {
					aimchangescript.t = 1;
					leftHandWeapon.gameObject.SetActive (false);
					arrow.gameObject.SetActive (false);
					FirstAnimatorScript.sniperbaba = true;
					zoooomcamera.iszoomclicked = true;
					aimchangescript.rocketinhand = false;
				} else if (child.tag == "rocket") {
					aimchangescript.t = 1;
					FirstAnimatorScript.rocketbaba = true;
					leftHandWeapon.gameObject.SetActive (false);
					arrow.gameObject.SetActive (false);
					zoooomcamera.iszoomclicked = false;
					aimchangescript.rocketinhand = true;
				}

			} else
				this.transform.GetChild (i).gameObject.SetActive (false);
		}
	}
		/// <summary>
		/// A value of 0 attaches the holder to lefthand, and any other value to righthand.
		/// </summary>
		public virtual void changeParent( int hand   ) {
		if (hand == 0) {
			this.transform.parent = lefthand;

		} else {
			this.transform.parent = righthand;
		}
	}

	public virtual void Main (){ } // End of Main
} // End of class
