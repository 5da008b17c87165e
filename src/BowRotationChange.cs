using UnityEngine;

// Turns the bow in the archer's hand to its ducking or standing hold when the archer ducks or
// stands up.
public class BowRotationChange : MonoBehaviour
{
	public Vector3 standRotation;
	public Vector3 duckRotation;

	public void changeDuck (bool duck)
	{
		transform.localEulerAngles = duck ? duckRotation : standRotation;
	}
}
