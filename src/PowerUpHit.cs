using UnityEngine;

// The four power-ups an arrow can hit (cube, sphere, capsule, cylinder): BowFireScript raises a flag; the pick-up sound
// plays and the flag is cleared.
[System.Serializable]
public class PowerUpHit : MonoBehaviour
{
	public bool isPowerHit1;
	public bool isPowerHit2;
	public bool isPowerHit3;
	public bool isPowerHit4;

	public virtual void Update()
	{
		if (!(isPowerHit1 || isPowerHit2 || isPowerHit3 || isPowerHit4))
			return;
		isPowerHit1 = isPowerHit2 = isPowerHit3 = isPowerHit4 = false;
		var source = GetComponent<AudioSource>();
		if (source != null)
			source.Play();
	}
}
