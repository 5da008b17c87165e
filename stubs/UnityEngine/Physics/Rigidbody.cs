// Stand-in of the Unity engine (the host): Rigidbody, a body moved by its velocity and gravity each step.
using System;

namespace UnityEngine
{
	public enum ForceMode
	{
		Force = 0,
		Acceleration = 5,
		Impulse = 1,
		VelocityChange = 2
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePositionX = 2,
		FreezePositionY = 4,
		FreezePositionZ = 8,
		FreezeRotationX = 16,
		FreezeRotationY = 32,
		FreezeRotationZ = 64,
		FreezePosition = 14,
		FreezeRotation = 112,
		FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		Vector3 linearVelocity;

		Vector3 spin;

		Vector3 pendingAcceleration;

		Vector3 pendingAngularAcceleration;

		bool sleeping;

		public Vector3 velocity
		{
			get { return this.linearVelocity; }
			set
			{
				this.linearVelocity = value;
				this.sleeping = false;
			}
		}

		public Vector3 angularVelocity
		{
			get { return this.spin; }
			set
			{
				this.spin = value;
				this.sleeping = false;
			}
		}

		public float mass { get; set; } = 1f;

		public float drag { get; set; }

		public float angularDrag { get; set; } = 0.05f;

		public bool useGravity { get; set; } = true;

		public bool isKinematic { get; set; }

		public bool detectCollisions { get; set; } = true;

		public RigidbodyConstraints constraints { get; set; }

		public Vector3 position
		{
			get { return this.transform.position; }
			set { this.transform.position = value; }
		}

		public Quaternion rotation
		{
			get { return this.transform.rotation; }
			set { this.transform.rotation = value; }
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
			this.sleeping = false;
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

		public void AddForce(float x, float y, float z)
		{
			this.AddForce(new Vector3(x, y, z), ForceMode.Force);
		}

		public void AddRelativeForce(Vector3 force)
		{
			this.AddForce(this.transform.TransformDirection(force), ForceMode.Force);
		}

		public void AddRelativeForce(Vector3 force, ForceMode mode)
		{
			this.AddForce(this.transform.TransformDirection(force), mode);
		}

		public void AddTorque(Vector3 torque)
		{
			this.AddTorque(torque, ForceMode.Force);
		}

		public void AddTorque(Vector3 torque, ForceMode mode)
		{
			if (this.isKinematic)
			{
				return;
			}
			this.sleeping = false;
			float m = this.mass > 0f ? this.mass : 1f;
			switch (mode)
			{
			case ForceMode.Force:
				this.pendingAngularAcceleration += torque / m;
				break;
			case ForceMode.Acceleration:
				this.pendingAngularAcceleration += torque;
				break;
			case ForceMode.Impulse:
				this.spin += torque / m;
				break;
			default:
				this.spin += torque;
				break;
			}
		}

		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
		{
			this.AddExplosionForce(explosionForce, explosionPosition, explosionRadius, 0f, ForceMode.Force);
		}

		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			this.AddExplosionForce(explosionForce, explosionPosition, explosionRadius, upwardsModifier, ForceMode.Force);
		}

		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier, ForceMode mode)
		{
			Vector3 at = this.transform.position;
			Collider c = this.GetComponent<Collider>();
			if (c != null && c.Live)
			{
				at = c.WorldBounds().ClosestPoint(explosionPosition);
			}
			Vector3 from = explosionPosition - Vector3.up * upwardsModifier;
			Vector3 d = at - from;
			float dist = Vector3.Distance(at, explosionPosition);
			if (explosionRadius > 0f && dist > explosionRadius)
			{
				return;
			}
			float scale = explosionRadius > 0f ? 1f - dist / explosionRadius : 1f;
			Vector3 dir = d.sqrMagnitude > 1e-8f ? d.normalized : Vector3.up;
			this.AddForce(dir * (explosionForce * scale), mode);
		}

		public void MovePosition(Vector3 position)
		{
			this.transform.position = position;
		}

		public void MoveRotation(Quaternion rot)
		{
			this.transform.rotation = rot;
		}

		public void Sleep()
		{
			this.sleeping = true;
			this.linearVelocity = Vector3.zero;
			this.spin = Vector3.zero;
		}

		public void WakeUp()
		{
			this.sleeping = false;
		}

		public bool IsSleeping()
		{
			return this.sleeping;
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
				this.pendingAngularAcceleration = Vector3.zero;
				return;
			}
			if (this.sleeping)
			{
				return;
			}
			Vector3 v = this.linearVelocity + this.pendingAcceleration * dt;
			if (this.useGravity)
			{
				v += Physics.gravity * dt;
			}
			v *= Mathf.Clamp01(1f - this.drag * dt);
			Vector3 w = (this.spin + this.pendingAngularAcceleration * dt) * Mathf.Clamp01(1f - this.angularDrag * dt);
			this.pendingAcceleration = Vector3.zero;
			this.pendingAngularAcceleration = Vector3.zero;
			RigidbodyConstraints c = this.constraints;
			if ((c & RigidbodyConstraints.FreezePositionX) != 0)
			{
				v.x = 0f;
			}
			if ((c & RigidbodyConstraints.FreezePositionY) != 0)
			{
				v.y = 0f;
			}
			if ((c & RigidbodyConstraints.FreezePositionZ) != 0)
			{
				v.z = 0f;
			}
			if ((c & RigidbodyConstraints.FreezeRotationX) != 0)
			{
				w.x = 0f;
			}
			if ((c & RigidbodyConstraints.FreezeRotationY) != 0)
			{
				w.y = 0f;
			}
			if ((c & RigidbodyConstraints.FreezeRotationZ) != 0)
			{
				w.z = 0f;
			}
			this.linearVelocity = v;
			this.spin = w;
			Transform t = this.transform;
			if (v != Vector3.zero)
			{
				t.position += v * dt;
			}
			float angle = w.magnitude * dt * Mathf.Rad2Deg;
			if (angle > 1e-6f)
			{
				t.rotation = Quaternion.AngleAxis(angle, w.normalized) * t.rotation;
			}
		}

		internal void StopAlong(Vector3 normal)
		{
			float into = Vector3.Dot(this.linearVelocity, normal);
			if (into < 0f)
			{
				this.linearVelocity -= normal * into;
			}
		}
	}
}
