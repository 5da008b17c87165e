/*
 * Exposes two team object arrays and a point array as public fields.
 */
using UnityEngine;

public class area : MonoBehaviour {
	public GameObject[] Ateam;
	public GameObject[] Bteam;
	public GameObject[] RandomPoints;
	// Use this for initialization
	void Start () 
	{
	}

public void position()
	{
	}


}
