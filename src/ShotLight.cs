/*
 * Makes a light flicker by toggling its Light component every time seconds in LateUpdate, starting
 * dark whenever the component is enabled or disabled. While enemy_ji.gameover is set the light is
 * held off instead. The component removes itself on lower devices, and on enable or disable when
 * the object has no Light.
 */
using UnityEngine;

[System.Serializable]
public class ShotLight : MonoBehaviour
{
	public ShotLight ()
	{
		time = 0.02f;
	}
	
	public virtual void  Start ( )   
	{
		if (SceneLoader.isLowerDevice)
			Destroy (this);
	}
	
	public float time;
	private float timer;
	
	public virtual void  OnEnable ( )   
	{
		if (enemy_ji.gameover) {
			gameObject.GetComponent<Light> ().enabled = false;
		} else if (gameObject.GetComponent<Light> () == null) {
			Destroy (this);
		} else {
			timer = time;
			gameObject.GetComponent<Light> ().enabled = false;
		}
	}
	
	public virtual void  OnDisable ( )   
	{
		if (enemy_ji.gameover) {
			gameObject.GetComponent<Light> ().enabled = false;
		} else if (gameObject.GetComponent<Light> () == null) {
			Destroy (this);
		} else {
			timer = time;
			gameObject.GetComponent<Light> ().enabled = false;
		}
	}
	
	public virtual void  LateUpdate ( )   
	{
		if (enemy_ji.gameover) {
			gameObject.GetComponent<Light> ().enabled = false;
		} else {
			timer -= Time.deltaTime;
			// With time at 0.02 and frames of about 0.0167 seconds, the timer falls to zero or
			// below every second frame, so the light changes state about every other frame.
			if (timer <= 0) {
				timer = time;
				gameObject.GetComponent<Light> ().enabled = !gameObject.GetComponent<Light> ().enabled;
			}
		}
	}
}
