/*
 * Declares pause, audio source and volume fields and has no behaviour.
 */
using System;
using UnityEngine;
using UnityEngine.Audio;

[System.Serializable]
public class PauseSound : MonoBehaviour
{
	bool  _paused;
	AudioSource[]  _audioSources;
	public bool ZeroVolume;
	float[]  _currentVolume;

}
