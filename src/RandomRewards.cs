using UnityEngine;

// A multiplayer pick-up that RandomRewardsInitiator places at a point or drops from a chopper:
// it falls once its rigidbody is on, its cube shows while it hangs, and it can be picked up once
// its collider is on.
public class RandomRewards : MonoBehaviour
{
	public int ID;
	public int positionIndex;

	public void EnableRigidBody(bool enable)
	{
		Rigidbody body = GetComponent<Rigidbody>();
		if (body != null)
		{
			body.isKinematic = !enable;
			body.useGravity = enable;
		}
	}

	public void EnableCube(bool enable)
	{
		Transform cube = transform.Find("Cube");
		if (cube != null)
		{
			cube.gameObject.SetActive(enable);
		}
	}

	public void EnableCollider(bool enable)
	{
		Collider collider = GetComponent<Collider>();
		if (collider != null)
		{
			collider.enabled = enable;
		}
	}
}
