/*
 * Each frame casts a ray forward up to 800 units against mask's layers. When the ray hits a
 * collider whose name contains showHealth, it sets show on the DamageReceiver at the root of the
 * hit rigidbody's hierarchy.
 */
using System;
using UnityEngine;

[System.Serializable]

public class showHealth : MonoBehaviour
{
public RaycastHit hit;
public LayerMask mask;

	public virtual void Update (){
	if (Physics.Raycast (transform.position, transform.forward, out hit, 800, mask.value)) {
	Debug.Log("hit");
	if(hit.collider.name.Contains("showHealth"))
	{
	Debug.Log("show");
	((DamageReceiver )hit.rigidbody.transform.root.GetComponent(typeof(DamageReceiver ))).show = true;
	}
	
		}
		
			

	}

	public virtual void Main (){ } // End of Main
} // End of class
