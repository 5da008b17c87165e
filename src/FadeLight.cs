/*
 * Fades the Light on the same object to zero at a steady rate after an optional delay, and removes
 * itself if the object has no Light.
 */
using System;
using UnityEngine;

[System.Serializable]

public class FadeLight : MonoBehaviour
{
	public float delay;
	public float fadeTime;
	float fadeSpeed;
	float intensity;
	Color color;

	public virtual void Start (){
		if (this.GetComponent<Light>() == null) {

			Destroy(this);
		} else {
			intensity = this.GetComponent<Light>().intensity;
			fadeTime = Mathf.Abs(fadeTime);
			if (!(fadeTime <= 0)) {
				// Chosen so the light reaches zero after fadeTime seconds: intensity 2 and
				// fadeTime 0.5 give 4 per second.
				fadeSpeed = intensity / fadeTime;
			} else {
				
				// A zero fadeTime falls back to a one-second fade.
				fadeSpeed = intensity;

			}
		}
	}

	public virtual void Update (){
		if (!(delay <= 0)) {
			delay -= Time.deltaTime;
		} else {
			if (!(intensity <= 0)) {
				intensity -= fadeSpeed * Time.deltaTime;
				this.GetComponent<Light>().intensity = intensity;
			}
		}
	}

} // End of class
