// Stand-in of the Unity engine (the host): Collision and ContactPoint, what a collision message hands a script.
namespace UnityEngine
{
	public struct ContactPoint
	{
		internal Vector3 contactPoint;

		internal Vector3 contactNormal;

		internal Collider ownCollider;

		internal Collider hitCollider;

		internal float depth;

		public Vector3 point
		{
			get { return this.contactPoint; }
		}

		public Vector3 normal
		{
			get { return this.contactNormal; }
		}

		public Collider thisCollider
		{
			get { return this.ownCollider; }
		}

		public Collider otherCollider
		{
			get { return this.hitCollider; }
		}

		public float separation
		{
			get { return -this.depth; }
		}
	}

	public class Collision
	{
		internal Collider other;

		internal Vector3 velocity;

		internal ContactPoint[] points;

		public Collider collider
		{
			get { return this.other; }
		}

		public GameObject gameObject
		{
			get { return this.other == null ? null : this.other.gameObject; }
		}

		public Transform transform
		{
			get { return this.other == null ? null : this.other.transform; }
		}

		public Rigidbody rigidbody
		{
			get { return this.other == null ? null : this.other.attachedRigidbody; }
		}

		public Vector3 relativeVelocity
		{
			get { return this.velocity; }
		}

		public ContactPoint[] contacts
		{
			get { return this.points; }
		}
	}
}
