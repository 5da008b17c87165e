/*
 * When music is enabled in settings, unmutes the AudioSource on the object named "SoundAnima" and
 * starts it. Then spawns one prefab from Resources, chosen by the static menuState.
 */
using UnityEngine;

public class GetHeader : MonoBehaviour
{
	public GameObject header;
    /// <summary>
    /// Static, so it outlives this component and keeps its value across scene loads; it starts as
    /// MainMenu.
    /// </summary>
    public static MenuStates menuState = MenuStates.MainMenu;
	// Use this for initialization
	void Start () {
        
        GameObject gameObject = GameObject.Find("SoundAnima");
        if (gameObject != null && SettingsLanlerio.isMusic)
        {
            AudioSource audioComp = gameObject.GetComponent<AudioSource>();
            audioComp.mute = false;
            // Checking isPlaying keeps an already running track from restarting at its beginning.
            if (!audioComp.isPlaying)
            {
                audioComp.Play();
            }
        }
        if (menuState == MenuStates.MainMenu)
        {
            Instantiate(Resources.Load("ImgRotP"));
        }
        else if (menuState == MenuStates.Recommedation || menuState == MenuStates.MultiPlayer)
        {
            // Recommedation and MultiPlayer share this prefab; any state not tested here spawns
            // nothing.
            Instantiate(Resources.Load("RecomD"));
        }
        else if (menuState == MenuStates.JoinScreen)
        {
            Instantiate(Resources.Load("JoinScreenLanlerio"));
        }
        else if (menuState == MenuStates.MissionScreen)
        {
            Instantiate(Resources.Load("pointer_animP"));
        }
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
