using UnityEngine;

/// <summary>
/// Plays the attached AudioSource once, after delayTime seconds.
/// </summary>
public class SoundDelayer : MonoBehaviour {
	public float delayTime = 2;
	// Use this for initialization
	void Start () 
	{
		Invoke("playSound",delayTime);
	}
	void playSound()
	{
		AudioSource asrc = GetComponent<AudioSource>();
		if(asrc != null && asrc.isPlaying == false && SettingsLanlerio.isSound)
		{
			
			asrc.Play();
		}
	}
	// Update is called once per frame
	void Update () 
	{
		// Tracks the sound flag every frame, so toggling it in settings takes effect at once. An
		// AudioSource is required.
		GetComponent<AudioSource>().mute = !SettingsLanlerio.isSound;
	}
}
