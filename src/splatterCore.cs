/*
 * When the object is created, scatters drip decals on nearby surfaces by casting rays in random
 * directions from its position; each decal is randomly shrunk, spun, and removed after five
 * seconds.
 */
using System;
using UnityEngine;

[System.Serializable]
public class splatterCore : MonoBehaviour
{
	public GameObject drip;
	public RaycastHit hit;

	public virtual void Awake (){
		int i = -1;
		int DistortinSize = UnityEngine.Random.Range(40, 80);

		// i starts at -1 and the post-increment compares before adding, so the loop runs
		// DistortinSize + 1 times: 41 to 80 rays, since Range(40, 80) returns 40 to 79.
		while(  i++ < DistortinSize ) {

			// A random direction; only hits within 10 units place a decal.
			Vector3 rayDirection = transform.TransformDirection(UnityEngine.Random.onUnitSphere * 5f);

			if (Physics.Raycast (transform.position, rayDirection, out hit, 10)) {
				// Lifted 0.1 along the normal, with the decal's up axis turned to point along the
				// normal.
				GameObject distort = (GameObject)Instantiate (drip, hit.point + (hit.normal * .1f), Quaternion.FromToRotation (Vector3.up, hit.normal));

				float Distort_Size = UnityEngine.Random.value;
				
				// Scales x and z by one random factor between 0 and 1 and keeps y.
				distort.transform.localScale = new Vector3 (distort.transform.localScale.x * Distort_Size, distort.transform.localScale.y, distort.transform.localScale.z * Distort_Size);
				
				// Integer Range excludes 359, so the spin about the normal is 0 to 358 degrees.
				int Rotation_Distortion = UnityEngine.Random.Range(0, 359);

				distort.transform.RotateAround(hit.point, hit.normal, Rotation_Distortion);
			
				Destroy(distort, 5);
			}
		}
	}

	public virtual void Main (){ } // End of Main
} // End of class
