// Stand-in of the Unity engine (the host): Rigidbody, a body moved by its velocity and gravity each step.
namespace UnityEngine
{
	public enum ForceMode
	{
		Force = 0,
		Acceleration = 5,
		Impulse = 1,
		VelocityChange = 2
	}

	public class Rigidbody : Component
	{
		Vector3 linearVelocity;

		Vector3 pendingAcceleration;

		public Vector3 velocity
		{
			get { return this.linearVelocity; }
			set { this.linearVelocity = value; }
		}

		public float mass { get; set; } = 1f;

		public float drag { get; set; }

		public bool useGravity { get; set; } = true;

		public bool isKinematic { get; set; }

		public Vector3 position
		{
			get { return this.transform.position; }
			set { this.transform.position = value; }
		}

		public void AddForce(Vector3 force)
		{
			this.AddForce(force, ForceMode.Force);
		}

		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (this.isKinematic)
			{
				return;
			}
			float m = this.mass > 0f ? this.mass : 1f;
			switch (mode)
			{
			case ForceMode.Force:
				this.pendingAcceleration += force / m;
				break;
			case ForceMode.Acceleration:
				this.pendingAcceleration += force;
				break;
			case ForceMode.Impulse:
				this.linearVelocity += force / m;
				break;
			default:
				this.linearVelocity += force;
				break;
			}
		}

		// The push falls off linearly to nothing at the radius; the upwards modifier lowers the
		// point the push comes from, so bodies are thrown up a little more.
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			Vector3 at = this.transform.position;
			Collider c = this.GetComponent<Collider>();
			if (c != null && c.Live)
			{
				at = c.WorldBounds().ClosestPoint(explosionPosition);
			}
			float dist = Vector3.Distance(at, explosionPosition);
			if (explosionRadius > 0f && dist > explosionRadius)
			{
				return;
			}
			float scale = explosionRadius > 0f ? 1f - dist / explosionRadius : 1f;
			Vector3 d = at - (explosionPosition - Vector3.up * upwardsModifier);
			Vector3 dir = d.sqrMagnitude > 1e-8f ? d.normalized : Vector3.up;
			this.AddForce(dir * (explosionForce * scale), ForceMode.Force);
		}

		internal bool Dynamic
		{
			get { return !this.isKinematic && !this.destroyed && this.gameObject != null && this.gameObject.activeInHierarchy; }
		}

		internal void Integrate(float dt)
		{
			if (this.isKinematic)
			{
				this.pendingAcceleration = Vector3.zero;
				return;
			}
			Vector3 v = this.linearVelocity + this.pendingAcceleration * dt;
			if (this.useGravity)
			{
				v += Physics.gravity * dt;
			}
			v *= Mathf.Clamp01(1f - this.drag * dt);
			this.pendingAcceleration = Vector3.zero;
			this.linearVelocity = v;
			if (v != Vector3.zero)
			{
				this.transform.position += v * dt;
			}
		}

		// A body resting on or driven into something that does not move is pushed back out of it
		// and loses the part of its velocity that goes into it.
		internal void StopAlong(Vector3 normal, float depth)
		{
			if (depth > 0f)
			{
				this.transform.position += normal * depth;
			}
			float into = Vector3.Dot(this.linearVelocity, normal);
			if (into < 0f)
			{
				this.linearVelocity -= normal * into;
			}
		}
	}
}
