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

		public Rigidbody attachedRigidbody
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
			Vector3 e = localSize * 0.5f;
			Vector3 first = t.TransformPoint(localCenter - e);
			Bounds b = new Bounds(first, Vector3.zero);
			for (int i = 1; i < 8; i++)
			{
				Vector3 corner = new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z);
				b.Encapsulate(t.TransformPoint(localCenter + corner));
			}
			return b;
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
