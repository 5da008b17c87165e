/*
 * Stops the boat-movement water sound while a PauseLanlerio instance exists and plays it again
 * afterwards; destroys itself once a WonSinglePlayer or WonMultiPlayer instance exists.
 */
using UnityEngine;

public class WaterSound : MonoBehaviour {

	public static WaterSound instance;

	public AudioSource waterSoundSourceOnBoatMovement;

	bool isPause;

	// Use this for initialization
	
	void Start () {
		instance = this;
	}

	void OnDestroy()
	{
		instance = null;	
	}

	
	// Update is called once per frame
	void Update () {

		if (WonSinglePlayer.instance != null || WonMultiPlayer.instance != null)
		{
			Destroy(this.gameObject);
		}

		// isPause records that this script did the stopping, so a sound that was already silent
		// before the pause is not restarted.
		if (PauseLanlerio.instance != null && waterSoundSourceOnBoatMovement.isPlaying == true && isPause == false)
		{
			isPause = true;
			waterSoundSourceOnBoatMovement.Stop ();
		}
		else if(PauseLanlerio.instance == null && waterSoundSourceOnBoatMovement.isPlaying == false && isPause == true)
		{
			isPause = false;
			waterSoundSourceOnBoatMovement.Play ();
		}
	}
}
