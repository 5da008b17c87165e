using System;
using UnityEngine;

[System.Serializable]

public class loopinganim : MonoBehaviour
{
	/// <summary>
	/// Only target is set, reset to zero at start.
	/// </summary>
	public bool isok;
	public float total;
	public float target = 0;
	public Vector3 targ;
	public float damping = 5.0f;

	public virtual void Start (){
		target = 0;
	}

	public virtual void Main (){ } // End of Main
} // End of class
