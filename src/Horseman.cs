using UnityEngine;

// The rider: while hit is set (SoldierDamageControl sets and clears it) its Animator shows the hit.
[System.Serializable]
public class Horseman : MonoBehaviour
{
	public bool hit;

	public virtual void Update()
	{
		var animator = GetComponent<Animator>();
		if (animator != null)
			animator.SetBool("hit", hit);
	}
}
