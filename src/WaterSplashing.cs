/*
 * Spawns and activates a copy of watersplash wherever a collider tagged footcollider enters this
 * trigger.
 */
using UnityEngine;

public class WaterSplashing : MonoBehaviour {


	public GameObject watersplash;

	void Start()
	{

	}

	void Update () 
	{

	}


	void OnTriggerEnter(Collider hit)
	{

		Debug.Log (hit);

		if (hit.tag.Equals("footcollider"))
		{		
			GameObject splashobj = GameObject.Instantiate(watersplash, hit.transform.position, Quaternion.identity);

			splashobj.SetActive(true);
		}
	}


}
