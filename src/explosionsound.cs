/*
 * Plays flysound once on the attached AudioSource at start, only when SettingsLanlerio.isSound is
 * set.
 */
using UnityEngine;


[System.Serializable]
public class explosionsound : MonoBehaviour {
	public AudioClip flysound;
	public explosionsound() {
	}
	public virtual void Start() {
		if (SettingsLanlerio.isSound)
		    playsound();
	}
	public virtual void playsound() =>         ((Component) this).GetComponent<AudioSource>().PlayOneShot(flysound);
	public virtual void OnDestroy() {
	}
}
