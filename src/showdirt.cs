using System;
using UnityEngine;

/// <summary>
/// An empty component with no behaviour.
/// </summary>
[System.Serializable]
public class showdirt : MonoBehaviour
{
	public virtual void Start (){
	}

	public virtual void Update (){
	}

	public virtual void Main (){ } // End of Main
} // End of class
