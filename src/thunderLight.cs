/*
 * Makes lightning. StartThunder, which is called from outside, plays the thunder clip and runs a
 * short flicker coroutine on this object's Light. The update flag blocks a new strike until that
 * coroutine finishes.
 */
using UnityEngine;
using System.Collections;

public class thunderLight : MonoBehaviour {
	private bool update = false;
	private float timer = 0;
	public AudioSource thunder_audio;
	
	float minFlickerSpeed = 1.0F;
	float maxFlickerSpeed = 3.0F;
	float minLightIntensity = 0.6F;
	float maxLightIntensity = 1.0F;
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	public void StartThunder()
	{
		// update is set inside the coroutine before its first yield, so a second call in the same
		// frame is already blocked.
		if(update == false)
		{
			if(SettingsLanlerio.isSound)
			{
				if(GlobalScript.ismultiplayerEnemy && !GlobalScript.gameStartedMulti)
					return;
				
				// A clip that is still playing is not restarted, and neither the sound nor the
				// flash starts once a win screen exists.
				if(thunder_audio.isPlaying == false )
				{
					if(WonSinglePlayer.instance == null 
					    && WonMultiPlayer.instance == null)
					{
						thunder_audio.mute = false;
						thunder_audio.Play();
					}
				}
			}
			if(WonSinglePlayer.instance == null && WonMultiPlayer.instance == null)
				StartCoroutine(ThunderHandler());
		}
	}
	
	/// <summary>
	/// Makes three flashes of 0.2, 0.1 and 0.1 seconds, 0.1 seconds apart, each with a random
	/// intensity from 0.6 to 1.0. The 10 second wait keeps update true, so a new strike can start
	/// only about 10.6 seconds after this one.
	/// </summary>
	IEnumerator ThunderHandler()
	{
		update = true;
		
		GetComponent<Light>().enabled = true;
		GetComponent<Light>().intensity =  Random.Range(minLightIntensity, maxLightIntensity);
		yield return new WaitForSeconds(0.2f);
		GetComponent<Light>().enabled = false;
		yield return new WaitForSeconds(0.1f);
		GetComponent<Light>().enabled = true;
		GetComponent<Light>().intensity =  Random.Range(minLightIntensity, maxLightIntensity);
		yield return new WaitForSeconds(0.1f);
		GetComponent<Light>().enabled = false;
		yield return new WaitForSeconds(0.1f);
		GetComponent<Light>().enabled = true;
		GetComponent<Light>().intensity =  Random.Range(minLightIntensity, maxLightIntensity);
		yield return new WaitForSeconds(0.1f);
		GetComponent<Light>().enabled = false;
		yield return new WaitForSeconds(10.0f);
		
		update = false;
	}
}
