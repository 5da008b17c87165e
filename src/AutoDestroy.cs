/*
 * Counts time down each frame and destroys the game object once it drops below zero.
 */
using System;
using UnityEngine;

[System.Serializable]
public class AutoDestroy : MonoBehaviour
{
	public float time;

	public virtual void Start (){
	}

	public virtual void Update (){
			time -= Time.deltaTime;
			if (!(time >= 0)) {
				Destroy(this.gameObject);
			}
	}

} // End of class
