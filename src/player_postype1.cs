/*
 * Holds a single public to_hide flag; Start and Update are empty.
 */
using UnityEngine;

public class player_postype1 : MonoBehaviour {

	
	public bool to_hide;
	
	void Start () {
	
	}
	
	
	void Update () {
	
	}
}
