/*
 * Collects every descendant of main and removes one brick per brickdam call, spawning a concrete
 * particle where it stood.
 */
using UnityEngine;
using System.Collections;

public class brickdamage : MonoBehaviour {
	
	public Transform main;
	public ArrayList wall;
	public GameObject dirty;
	int i,j;
	
	void Start () {
		dirty = Resources.Load("concreteParticle1") as GameObject;
		wall = new ArrayList();
		recurse(main);
	}
	
	void recurse(Transform obj)
	{
		
		// Children are added after their own descendants, so the deepest pieces come first in
		// wall. i ends up counting every descendant.
		foreach(Transform t in obj)
		{
			i++;
			recurse(t);
			wall.Add(t);
		}	
	}
	
	public void brickdam(int bri)
	{
		// The argument is not used. Once j reaches i, further calls do nothing.
		if(j >= i) return;
		Transform t = (Transform)wall[j++];
		GameObject o = (GameObject)Instantiate(dirty,t.position,t.transform.rotation);
		Destroy(t.gameObject);
	}
}
