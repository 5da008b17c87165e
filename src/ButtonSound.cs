/*
 * Keeps one button-sound object alive across scene loads, with each newer one destroying the
 * older, and plays clicks only while sound is on and no splash exists.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class ButtonSound : MonoBehaviour
{
	public AudioSource buttonAudio;
    private static ButtonSound instance;

	void Start ()
	{
        if (instance != null)
        {
            DestroyImmediate(instance.gameObject);
        }
        instance = null;
        DontDestroyOnLoad(this.gameObject);
        instance = this;
    }

	public void PlayButtonSound()
	{
		if (SettingsLanlerio.isSound && SceneLoader.Instance.splash==null)
			buttonAudio.Play();
	}

 
}
