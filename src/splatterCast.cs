/*
 * On each left-click or first touch press, casts a ray from this object's camera through the
 * pointer and spawns a splat at the hit that lives for two seconds.
 */
using System;
using UnityEngine;
using UnityEngine.iOS;

[System.Serializable]
public class splatterCast : MonoBehaviour
{
	public GameObject splat;

	public virtual void Update (){
		if (Input.GetMouseButtonDown(0)) {
			Ray  ray = this.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);

			RaycastHit hit = new RaycastHit ();
			if (Physics.Raycast (ray, out hit, Mathf.Infinity)) {

			// Placed 2.5 units off the surface along its normal, with no rotation.
			GameObject spatter = (GameObject)Instantiate(splat, hit.point + (hit.normal * 2.5f), Quaternion.identity);

			Destroy(spatter, 2);

			}
		}

	}

	public virtual void Main (){ } // End of Main
} // End of class
