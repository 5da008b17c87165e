/*
 * Flips the particle emitter on and off, first after startAgain seconds and then every 20 seconds.
 * When sound is enabled it plays or stops the AudioSource to match. The countdown freezes while
 * the game is over.
 */
using UnityEngine;

public class dustStorm : MonoBehaviour {
	
	public AudioClip windSound;
	private ParticleEmitter state;
	
	public float startAgain = 1;

	// Use this for initialization
	void Start () {
		state = GetComponent<ParticleEmitter>();
		
		if(state.emit)
		{
			if(SettingsLanlerio.isSound)
			{
				startAgain = 1f;
			}
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(GameOverScript.gameOver)
		{
			return;
		}
		
		startAgain -= Time.deltaTime;
		if(startAgain <= 0)
		{
			state.emit = !state.emit;
			
			if(state.emit)
			{
				if(SettingsLanlerio.isSound)
				{
					GetComponent<AudioSource>().Play();
				}
			}
			else
			{
				if(SettingsLanlerio.isSound)
				{
					GetComponent<AudioSource>().Stop();
				}
				
			}
			startAgain = 20f;
		}
	}
}
