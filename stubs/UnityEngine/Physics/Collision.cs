// Stand-in of the Unity engine (the host): Collision and ContactPoint, what a collision message hands a script.
namespace UnityEngine
{
	public struct ContactPoint
	{
		internal Vector3 contactPoint;

		internal Vector3 contactNormal;

		public Vector3 point
		{
			get { return this.contactPoint; }
		}

		public Vector3 normal
		{
			get { return this.contactNormal; }
		}
	}

	public class Collision
	{
		internal Collider other;

		internal ContactPoint[] points;

		public GameObject gameObject
		{
			get { return this.other == null ? null : this.other.gameObject; }
		}

		public ContactPoint[] contacts
		{
			get { return this.points; }
		}
	}
}
