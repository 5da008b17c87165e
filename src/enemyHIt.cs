/*
 * Plays one randomly chosen hit sound from the hitsounds array.
 */
using UnityEngine;

public class enemyHIt : MonoBehaviour {
	
	public AudioSource[] hitsounds;
	
	public void PlaySound()
	{
		// The upper bound is excluded, so every AudioSource can be picked, but the array must not
		// be empty.
		int n = Random.Range(0,hitsounds.Length);
		hitsounds[n].Play();
	}
}
