using UnityEngine;

// Notes what last collided with the elephant.
[System.Serializable]
public class CollisionDetector : MonoBehaviour
{
	public GameObject lastHit;

	public virtual void OnCollisionEnter(Collision collision)
	{
		lastHit = collision.gameObject;
	}
}
