/*
 * Holds a public root transform reference; Start and Update are empty.
 */
using UnityEngine;

public class rootfinding_script : MonoBehaviour {
	
	public Transform root;
	void Start () {
	
	}
	
	
	void Update () 
	{
	
	}
	
	
}
