using UnityEngine;

// A piece that Destructable frees when it breaks: the piece falls loose and is removed after lifeTime seconds.
[System.Serializable]
public class TrainingDummyPartDestructor : MonoBehaviour
{
	public float lifeTime = 5f;

	public virtual void Start()
	{
		Destroy(gameObject, lifeTime);
	}
}
