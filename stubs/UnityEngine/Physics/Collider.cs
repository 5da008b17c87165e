// Stand-in of the Unity engine (the host): colliders, boxes, spheres and capsules by their bounds.
namespace UnityEngine
{
	public class Collider : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return this.isEnabled; }
			set { this.isEnabled = value; }
		}

		public bool isTrigger { get; set; }

		/// <summary>
		/// Internal here, so game scripts cannot read it, whereas Unity exposes
		/// Collider.attachedRigidbody as a public property.
		/// </summary>
		internal Rigidbody attachedRigidbody
		{
			get { return this.gameObject == null ? null : this.gameObject.GetComponentInParent<Rigidbody>(); }
		}

		public Bounds bounds
		{
			get
			{
				if (!this.enabled || this.gameObject == null || !this.gameObject.activeInHierarchy)
				{
					return new Bounds(Vector3.zero, Vector3.zero);
				}
				return this.WorldBounds();
			}
		}

		internal bool Live
		{
			get { return !this.destroyed && this.isEnabled && this.gameObject != null && this.gameObject.activeInHierarchy; }
		}

		internal virtual Bounds WorldBounds()
		{
			return new Bounds(this.transform.position, Vector3.zero);
		}

		internal virtual bool IsSphere(out Vector3 center, out float radius)
		{
			center = Vector3.zero;
			radius = 0f;
			return false;
		}

		internal Bounds BoxToWorld(Vector3 localCenter, Vector3 localSize)
		{
			Transform t = this.transform;
			Quaternion r = t.rotation;
			Vector3 s = t.lossyScale;
			Vector3 ax = r * new Vector3(s.x * localSize.x * 0.5f, 0f, 0f);
			Vector3 ay = r * new Vector3(0f, s.y * localSize.y * 0.5f, 0f);
			Vector3 az = r * new Vector3(0f, 0f, s.z * localSize.z * 0.5f);
			Vector3 e = new Vector3(Mathf.Abs(ax.x) + Mathf.Abs(ay.x) + Mathf.Abs(az.x), Mathf.Abs(ax.y) + Mathf.Abs(ay.y) + Mathf.Abs(az.y), Mathf.Abs(ax.z) + Mathf.Abs(ay.z) + Mathf.Abs(az.z));
			return new Bounds(t.TransformPoint(localCenter), e * 2f);
		}

		internal static float MaxAbs(Vector3 v)
		{
			return Mathf.Max(Mathf.Abs(v.x), Mathf.Max(Mathf.Abs(v.y), Mathf.Abs(v.z)));
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }

		public Vector3 size { get; set; } = Vector3.one;

		internal override Bounds WorldBounds()
		{
			return this.BoxToWorld(this.center, this.size);
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center { get; set; }

		public float radius { get; set; } = 0.5f;

		internal override Bounds WorldBounds()
		{
			Vector3 c;
			float r;
			this.IsSphere(out c, out r);
			return new Bounds(c, Vector3.one * (2f * r));
		}

		internal override bool IsSphere(out Vector3 center, out float radius)
		{
			center = this.transform.TransformPoint(this.center);
			radius = Mathf.Abs(this.radius) * Collider.MaxAbs(this.transform.lossyScale);
			return true;
		}
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center { get; set; }

		public float radius { get; set; } = 0.5f;

		public float height { get; set; } = 2f;

		public int direction { get; set; } = 1;

		internal override Bounds WorldBounds()
		{
			float r = Mathf.Abs(this.radius);
			float h = Mathf.Max(Mathf.Abs(this.height), 2f * r);
			Vector3 size = new Vector3(2f * r, 2f * r, 2f * r);
			size[Mathf.Clamp(this.direction, 0, 2)] = h;
			return this.BoxToWorld(this.center, size);
		}
	}
}
