using UnityEngine;

// A blast going off: where the last one went off is kept in pos, the centre from which the damage receivers measure
// their splash damage and its direction; the enemies' receivers are told to take that damage.
[System.Serializable]
public class explosion : MonoBehaviour
{
	[System.NonSerialized]
	public static Vector3 pos;

	public virtual void OnEnable()
	{
		pos = transform.position;
		foreach (ElephantDamageReceiver receiver in FindObjectsOfType(typeof(ElephantDamageReceiver)))
		{
			receiver.doDamage = true;
		}
	}
}
