using UnityEngine;

// A remote player's body in a match: each arrow that lands on it (BowFireScript) is counted in hits until it is
// respawned; RemoteAiControl raises respawned when it is back on its feet, and the count starts again.
[System.Serializable]
public class DamageControl : MonoBehaviour
{
	public bool respawned;
	public int hits;

	public virtual void SetDamage()
	{
		hits++;
	}

	public virtual void Update()
	{
		if (respawned)
		{
			respawned = false;
			hits = 0;
		}
	}
}
