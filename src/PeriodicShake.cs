using UnityEngine;

// Shakes the main camera when a ballista bolt strikes near it: each shakeIt sets off a shake that
// swings the camera up and down every period and dies away over duration.
public class PeriodicShake : MonoBehaviour
{
	public bool shakeIt;
	public float duration = 0.5f;
	public float amount = 0.1f;
	public float period = 0.1f;

	private float timeLeft;
	private Vector3 restPosition;

	void Update ()
	{
		if (shakeIt)
		{
			shakeIt = false;
			if (timeLeft <= 0)
				restPosition = transform.localPosition;
			timeLeft = duration;
		}
		if (timeLeft > 0)
		{
			timeLeft -= Time.deltaTime;
			if (timeLeft > 0)
				transform.localPosition = restPosition + Vector3.up * amount * (timeLeft / duration) * Mathf.Sin(2f * Mathf.PI * (duration - timeLeft) / period);
			else
				transform.localPosition = restPosition;
		}
	}
}
