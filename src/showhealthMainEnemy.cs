/*
 * Casts the same forward 800-unit ray against mask's layers as showHealth but only logs hits, with
 * an extra log when the collider's name contains showHealth.
 */
using System;
using UnityEngine;

[System.Serializable]
public class showhealthMainEnemy : MonoBehaviour
{
	public RaycastHit hit;
	public LayerMask mask;

	public virtual void Update (){
	if (Physics.Raycast (transform.position, transform.forward, out hit, 800, mask.value)) {

	Debug.Log("hit");
	if(hit.collider.name.Contains("showHealth"))
	{
	Debug.Log("show");
		
		}
		
	}	
	
	}

	public virtual void Main (){ } // End of Main
} // End of class
