/*
 * Drives a particle emitter as a snowstorm whose strength follows speed. Below 50 it lowers
 * increase by 0.1 per frame toward 0. At 50 or above it raises increase toward 10. Position and
 * velocity are derived from increase, and the two bands set different emission and size. Nothing
 * changes while FirstAnimatorScript.Game_Pause is set.
 */
using UnityEngine;

public class snow_storm : MonoBehaviour
{
	public float speed;
	private float increase;

	void Start()
	{
	    increase=0;
	    
	}

	void Update()
	{
		if (FirstAnimatorScript.Game_Pause)
				return;
		
		if (speed < 50)
		{
			// Example: increase 10 gives position (0, 5, 25) and velocity (0, 0, -20). The step is
			// per frame, so ramp time depends on frame rate.
			transform.localPosition = new Vector3 (0, 0 + (increase / 2), 15 + increase);
			GetComponent<ParticleEmitter> ().localVelocity = new Vector3 (0, 0, -10 - increase);
			GetComponent<ParticleEmitter> ().maxEmission = 70;
			GetComponent<ParticleEmitter> ().minEmission = 70;
			GetComponent<ParticleEmitter> ().maxSize = 5;
			GetComponent<ParticleEmitter> ().minSize = 4;
		    if(increase >0)
		    {
		        increase = increase - 0.1f;
		    }
		}
		else
		{
			transform.localPosition = new Vector3 (0, 0 + (increase / 2), 15 + increase);
			GetComponent<ParticleEmitter> ().localVelocity = new Vector3 (0, 0, -10 - increase);
			GetComponent<ParticleEmitter> ().maxEmission = 100;
			GetComponent<ParticleEmitter> ().minEmission = 80;
			GetComponent<ParticleEmitter> ().maxSize = 8;
			GetComponent<ParticleEmitter> ().minSize = 6;
		    if(increase < 10)
		    {
		        increase = increase + 0.1f;
		    }
		}
	}
}
