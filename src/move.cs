/*
 * Each frame copies the x component of the target's rotation into the y component of the spine
 * bone's world rotation quaternion.
 */
using System;
using UnityEngine;

[System.Serializable]
public class move : MonoBehaviour
{
	public float speed = 6;
	public Transform target;
	public float rotat;
	public GameObject spine1;

	public virtual void Start (){
	}

	public virtual void Update (){
		Transform spine = transform.Find("Armature/hips/spine");
		float lhs1 = target.transform.rotation.x;
		float f1 = (float)lhs1;
		Quaternion _local1 = spine.transform.rotation;
		float value = (float)f1;
		// This is a raw quaternion component, not an angle, and the other three components keep
		// the spine's current values.
		_local1.y = value;
		Quaternion quaternion1 = spine.transform.rotation = _local1;
	}

	public virtual void Main (){ } // End of Main
} // End of class
