/*
 * Plays one randomly chosen warning clip from the attached AudioSource.
 */
using UnityEngine;

public class dronewarning : MonoBehaviour {
	public AudioClip[] rocketwarnclip;
	
	// Use this for initialization
	void Awake () {
		
		AudioSource audio = transform.GetComponent<AudioSource>();
		
		// The integer Random.Range excludes its upper bound, so any index can be chosen. The array
		// needs at least one clip.
		audio.clip = rocketwarnclip[Random.Range(0,rocketwarnclip.Length)];
		
	}
	
	void Start()
	{
		
		AudioSource audio = transform.GetComponent<AudioSource>();
		// Start runs after Awake, so the clip chosen there is the one unmuted and played.
		audio.mute = false;
		transform.GetComponent<AudioSource>().Play();
	}
}
