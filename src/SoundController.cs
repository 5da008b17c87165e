/*
 * Applies the static SettingsLanlerio sound and music flags to the scene's audio. Music is handled
 * by muting or unmuting BackGroundMusic. Sound is handled by moving this object's transform to the
 * origin or 50000 units away, and PlaySound and Stop drive the indexed sources array.
 * SettingsLanlerio calls the Start and Stop methods when its sliders change.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {
	#region Fields

	public bool			stop			= false;
	public AudioSource	BackGroundMusic	= null;
	public AudioSource SoundAnima	= null;
	public AudioSource[]	sources			= null;
	public AudioSource[]	allObjects		= null;
	#endregion
	
	#region Unity Lifecycle
	private void Start ()
	{
		start();
	}
	#endregion

	#region Main
	public void start()
	{
		
		if(SettingsLanlerio.isSound)
		{
			transform.localPosition = Vector3.zero;
			StartSound();
		}else
		{
			transform.localPosition = new Vector3(50000f,50000f,50000);
			
			StopSound();
		}
		
		if(BackGroundMusic != null)
		{
			
			BackGroundMusic.mute = !SettingsLanlerio.isMusic;
		}
		
		StopSound();
		StopMusic();

		
    }

    public void changeClip(AudioClip clip)
    {
        BackGroundMusic.clip = clip;
    }

	/// <summary>
	/// While stop is set and sound is off, every AudioSource in the scene is muted each frame. The
	/// music flag is then applied again, so BackGroundMusic follows isMusic instead of staying
	/// muted.
	/// </summary>
	private void Update ()
	{
		if(stop)
		{
			if(!SettingsLanlerio.isSound)
			{
				
				object[] temp = FindObjectsOfType(typeof(AudioSource));
				foreach (var go in temp) {
					AudioSource asource = (AudioSource)go;
					
					asource.mute=true;
				}
				if(BackGroundMusic != null) BackGroundMusic.mute=!SettingsLanlerio.isMusic;
			}
		}
	}
	
	public void StopSound()
	{
		transform.localPosition = new Vector3(50000f,50000f,50000);
		
		allObjects = (AudioSource[])FindObjectsOfType(typeof(AudioSource));
		bool m=false;
		if(BackGroundMusic != null)
		{
			m = BackGroundMusic.mute;
		}
		if(BackGroundMusic != null)
		{
			BackGroundMusic.mute=m;
		}
	}
	
	public void StartSound()
	{
		transform.localPosition = new Vector3(0,0,0);
		
		bool m=false;
		if(BackGroundMusic != null)
		{
			m = BackGroundMusic.mute;
		}
		if(BackGroundMusic != null)
		{
			BackGroundMusic.mute=m;
		}
	}
	
	
	public void StopMusic()
	{
		if(BackGroundMusic == null)
		{
			return;
		}
		
		
		BackGroundMusic.mute = true;
	}
	
	/// <summary>
	/// Does nothing while music is off in the settings, so it cannot override the flag; Play only
	/// starts a source that is not already playing.
	/// </summary>
	public void StartMusic()
	{
		
		if(!SettingsLanlerio.isMusic ||BackGroundMusic==null)return;
		
		BackGroundMusic.mute = false;
		if(BackGroundMusic.isPlaying == false)
		{
			BackGroundMusic.Play();
		}
		
	}
	
	/// <summary>
	/// index must be within sources. Unmuting first undoes any earlier mute on that source, such as
	/// the one from Update.
	/// </summary>
	public void PlaySound(int index)
	{
		if(!SettingsLanlerio.isSound)return;
	
		sources[index].mute = false;
		sources[index].Play();
	}
	public void Stop(int index)
	{
		sources[index].Stop();
	}
	
	#endregion
}
