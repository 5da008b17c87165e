// Stand-in of the Unity engine (the host): Physics, the step that moves bodies and reports overlaps, and ray and sphere queries on the colliders' bounds.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine.AI;

namespace UnityEngine
{
	public struct RaycastHit
	{
		internal Vector3 hitPoint;

		internal Vector3 hitNormal;

		internal float hitDistance;

		internal Collider hitCollider;

		public Vector3 point
		{
			get { return this.hitPoint; }
		}

		public Vector3 normal
		{
			get { return this.hitNormal; }
		}

		public float distance
		{
			get { return this.hitDistance; }
		}

		public Collider collider
		{
			get { return this.hitCollider; }
		}

		public Rigidbody rigidbody
		{
			get { return this.hitCollider == null ? null : this.hitCollider.attachedRigidbody; }
		}

		public Transform transform
		{
			get
			{
				if (this.hitCollider == null)
				{
					return null;
				}
				Rigidbody body = this.hitCollider.attachedRigidbody;
				return body != null ? body.transform : this.hitCollider.transform;
			}
		}
	}

	public static class Physics
	{
		const int IgnoreRaycastLayer = 1 << 2;

		const int DefaultRaycastLayers = ~IgnoreRaycastLayer;

		const int AllLayers = ~0;

		sealed class Shape
		{
			internal Collider collider;

			internal Bounds box;

			internal bool sphere;

			internal Vector3 center;

			internal float radius;

			internal Rigidbody body;
		}

		sealed class Pair
		{
			internal Collider a;

			internal Collider b;

			internal bool trigger;

			internal Vector3 point;

			internal Vector3 normal;

			internal float depth;
		}

		sealed class PairComparer : IEqualityComparer<(Collider, Collider)>
		{
			public bool Equals((Collider, Collider) x, (Collider, Collider) y)
			{
				return ReferenceEquals(x.Item1, y.Item1) && ReferenceEquals(x.Item2, y.Item2);
			}

			public int GetHashCode((Collider, Collider) p)
			{
				return RuntimeHelpers.GetHashCode(p.Item1) * 31 + RuntimeHelpers.GetHashCode(p.Item2);
			}
		}

		static Dictionary<(Collider, Collider), Pair> touching = new Dictionary<(Collider, Collider), Pair>(new PairComparer());

		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		internal static void ResetState()
		{
			Physics.touching.Clear();
			Physics.gravity = new Vector3(0f, -9.81f, 0f);
		}

		static void Gather(List<Collider> colliders, List<Rigidbody> bodies, List<NavMeshAgent> agents)
		{
			foreach (GameObject go in Host.SceneObjects())
			{
				if (go.isAsset || !go.activeInHierarchy)
				{
					continue;
				}
				foreach (Component c in go.components)
				{
					if (c.destroyed)
					{
						continue;
					}
					if (c is Collider)
					{
						if (((Collider)c).enabled && colliders != null)
						{
							colliders.Add((Collider)c);
						}
					}
					else if (c is Rigidbody)
					{
						if (bodies != null)
						{
							bodies.Add((Rigidbody)c);
						}
					}
					else if (c is NavMeshAgent && agents != null && ((NavMeshAgent)c).enabled)
					{
						agents.Add((NavMeshAgent)c);
					}
				}
			}
		}

		/// <summary>
		/// Boxes and capsules enter contacts and queries as their world axis-aligned bounds, and
		/// spheres as spheres, where Unity tests each collider's true shape, so a rotated box
		/// reaches further and a capsule has square corners.
		/// </summary>
		static Shape ShapeOf(Collider c)
		{
			Shape s = new Shape();
			s.collider = c;
			s.sphere = c.IsSphere(out s.center, out s.radius);
			s.box = c.WorldBounds();
			return s;
		}

		static List<Shape> Shapes()
		{
			List<Collider> colliders = new List<Collider>();
			Physics.Gather(colliders, null, null);
			List<Shape> shapes = new List<Shape>(colliders.Count);
			foreach (Collider c in colliders)
			{
				shapes.Add(Physics.ShapeOf(c));
			}
			return shapes;
		}

		static bool InMask(Collider c, int layerMask)
		{
			return (layerMask & (1 << (c.gameObject.layer & 31))) != 0;
		}

		/// <summary>
		/// Advances by Time.deltaTime, whereas Unity steps physics by Time.fixedDeltaTime; a zero
		/// or negative delta does nothing.
		/// </summary>
		internal static void Step()
		{
			float dt = Time.deltaTime;
			if (dt <= 0f)
			{
				return;
			}
			List<Rigidbody> bodies = new List<Rigidbody>();
			List<NavMeshAgent> agents = new List<NavMeshAgent>();
			Physics.Gather(null, bodies, agents);
			foreach (NavMeshAgent agent in agents)
			{
				agent.Move(dt);
			}
			foreach (Rigidbody body in bodies)
			{
				body.Integrate(dt);
			}
			Physics.Contacts();
		}

		static void Contacts()
		{
			List<Shape> shapes = Physics.Shapes();
			foreach (Shape s in shapes)
			{
				s.body = s.collider.attachedRigidbody;
			}
			shapes.Sort((x, y) => x.box.min.x.CompareTo(y.box.min.x));
			Dictionary<(Collider, Collider), Pair> now = new Dictionary<(Collider, Collider), Pair>(new PairComparer());
			for (int i = 0; i < shapes.Count; i++)
			{
				Shape a = shapes[i];
				float maxX = a.box.max.x;
				for (int j = i + 1; j < shapes.Count && shapes[j].box.min.x <= maxX; j++)
				{
					Shape b = shapes[j];
					Pair p = Physics.Touch(a, b);
					if (p != null)
					{
						now[Physics.Key(p.a, p.b)] = p;
					}
				}
			}
			List<KeyValuePair<string, Pair>> events = new List<KeyValuePair<string, Pair>>();
			foreach (KeyValuePair<(Collider, Collider), Pair> kv in Physics.touching)
			{
				Pair old = kv.Value;
				Pair current;
				bool still = now.TryGetValue(kv.Key, out current) && current.trigger == old.trigger;
				if (!still && old.a.Live && old.b.Live)
				{
					events.Add(new KeyValuePair<string, Pair>(old.trigger ? "OnTriggerExit" : "OnCollisionExit", old));
				}
			}
			foreach (KeyValuePair<(Collider, Collider), Pair> kv in now)
			{
				Pair old;
				bool was = Physics.touching.TryGetValue(kv.Key, out old) && old.trigger == kv.Value.trigger;
				string kind = kv.Value.trigger ? "OnTrigger" : "OnCollision";
				events.Add(new KeyValuePair<string, Pair>(kind + (was ? "Stay" : "Enter"), kv.Value));
			}
			Physics.touching = now;
			foreach (Pair p in now.Values)
			{
				if (!p.trigger)
				{
					Physics.Respond(p);
				}
			}
			foreach (KeyValuePair<string, Pair> e in events)
			{
				Physics.Send(e.Key, e.Value);
			}
		}

		static (Collider, Collider) Key(Collider a, Collider b)
		{
			return a.GetInstanceID() <= b.GetInstanceID() ? (a, b) : (b, a);
		}

		static Pair Touch(Shape a, Shape b)
		{
			if (a.body == null && b.body == null)
			{
				return null;
			}
			if (a.body != null && (object)a.body == (object)b.body)
			{
				return null;
			}
			bool trigger = a.collider.isTrigger || b.collider.isTrigger;
			if (!trigger && !(a.body != null && !a.body.isKinematic) && !(b.body != null && !b.body.isKinematic))
			{
				return null;
			}
			Vector3 point;
			Vector3 normal;
			float depth;
			if (!Physics.Overlap(a, b, out point, out normal, out depth))
			{
				return null;
			}
			Pair p = new Pair();
			p.trigger = trigger;
			if (a.collider.GetInstanceID() <= b.collider.GetInstanceID())
			{
				p.a = a.collider;
				p.b = b.collider;
				p.normal = normal;
			}
			else
			{
				p.a = b.collider;
				p.b = a.collider;
				p.normal = -normal;
			}
			p.point = point;
			p.depth = depth;
			return p;
		}

		// The normal points from b towards a.
		static bool Overlap(Shape a, Shape b, out Vector3 point, out Vector3 normal, out float depth)
		{
			point = Vector3.zero;
			normal = Vector3.up;
			depth = 0f;
			if (a.sphere && b.sphere)
			{
				Vector3 d = a.center - b.center;
				float dist = d.magnitude;
				if (dist > a.radius + b.radius)
				{
					return false;
				}
				normal = dist > 1e-6f ? d / dist : Vector3.up;
				depth = a.radius + b.radius - dist;
				point = b.center + normal * b.radius;
				return true;
			}
			if (a.sphere || b.sphere)
			{
				Shape s = a.sphere ? a : b;
				Shape box = a.sphere ? b : a;
				Vector3 closest = box.box.ClosestPoint(s.center);
				Vector3 d = s.center - closest;
				float dist = d.magnitude;
				if (dist > s.radius)
				{
					return false;
				}
				Vector3 n;
				if (dist > 1e-6f)
				{
					n = d / dist;
					depth = s.radius - dist;
				}
				else
				{
					n = Physics.LeastPenetration(s.box, box.box, out depth);
				}
				point = closest;
				normal = a.sphere ? n : -n;
				return true;
			}
			if (!a.box.Intersects(b.box))
			{
				return false;
			}
			Vector3 lo = Vector3.Max(a.box.min, b.box.min);
			Vector3 hi = Vector3.Min(a.box.max, b.box.max);
			point = (lo + hi) * 0.5f;
			normal = Physics.LeastPenetration(a.box, b.box, out depth);
			return true;
		}

		static Vector3 LeastPenetration(Bounds a, Bounds b, out float depth)
		{
			depth = float.MaxValue;
			Vector3 normal = Vector3.up;
			for (int axis = 0; axis < 3; axis++)
			{
				float up = b.max[axis] - a.min[axis];
				float down = a.max[axis] - b.min[axis];
				float d = Mathf.Min(up, down);
				if (d < depth)
				{
					depth = d;
					normal = Vector3.zero;
					normal[axis] = up <= down ? 1f : -1f;
				}
			}
			depth = Mathf.Max(0f, depth);
			return normal;
		}

		/// <summary>
		/// Only a dynamic body meeting a non-dynamic one is pushed out along the least-penetration
		/// normal and loses its velocity into it; two dynamic bodies get no response and pass
		/// through each other, and there is no friction or bounce, unlike Unity's solver.
		/// </summary>
		static void Respond(Pair p)
		{
			Rigidbody ra = p.a.attachedRigidbody;
			Rigidbody rb = p.b.attachedRigidbody;
			bool da = ra != null && ra.Dynamic;
			bool db = rb != null && rb.Dynamic;
			if (da && !db)
			{
				ra.StopAlong(p.normal, p.depth);
			}
			else if (db && !da)
			{
				rb.StopAlong(-p.normal, p.depth);
			}
		}

		static void Send(string message, Pair p)
		{
			if (message.StartsWith("OnTrigger"))
			{
				Physics.Deliver(p.a, message, p.b);
				Physics.Deliver(p.b, message, p.a);
				return;
			}
			Physics.Deliver(p.a, message, Physics.MakeCollision(p.b, p.point, p.normal));
			Physics.Deliver(p.b, message, Physics.MakeCollision(p.a, p.point, -p.normal));
		}

		/// <summary>
		/// Each Collision carries a single contact point, where Unity can report several for one
		/// contact.
		/// </summary>
		static Collision MakeCollision(Collider other, Vector3 point, Vector3 normal)
		{
			Collision c = new Collision();
			c.other = other;
			ContactPoint cp = new ContactPoint();
			cp.contactPoint = point;
			cp.contactNormal = normal;
			c.points = new[] { cp };
			return c;
		}

		static void Deliver(Collider target, string message, object arg)
		{
			if (target.destroyed || target.gameObject == null || target.gameObject.destroyed)
			{
				return;
			}
			GameObject go = target.gameObject;
			go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
			Rigidbody body = target.attachedRigidbody;
			if (body != null && (object)body.gameObject != (object)go && !body.gameObject.destroyed)
			{
				body.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
			}
		}

		static bool RayBox(Vector3 origin, Vector3 dir, Bounds box, out float distance, out Vector3 normal)
		{
			float tmin = float.NegativeInfinity;
			float tmax = float.PositiveInfinity;
			normal = Vector3.zero;
			distance = 0f;
			Vector3 min = box.min;
			Vector3 max = box.max;
			int hitAxis = -1;
			float hitSign = 0f;
			for (int axis = 0; axis < 3; axis++)
			{
				float o = origin[axis];
				float d = dir[axis];
				if (Mathf.Abs(d) < 1e-9f)
				{
					if (o < min[axis] || o > max[axis])
					{
						return false;
					}
					continue;
				}
				float t1 = (min[axis] - o) / d;
				float t2 = (max[axis] - o) / d;
				float sign = -1f;
				if (t1 > t2)
				{
					float tmp = t1;
					t1 = t2;
					t2 = tmp;
					sign = 1f;
				}
				if (t1 > tmin)
				{
					tmin = t1;
					hitAxis = axis;
					hitSign = sign;
				}
				tmax = Mathf.Min(tmax, t2);
				if (tmin > tmax)
				{
					return false;
				}
			}
			if (hitAxis < 0 || tmin < 0f)
			{
				return false;
			}
			distance = tmin;
			normal[hitAxis] = hitSign;
			return true;
		}

		static bool RaySphere(Vector3 origin, Vector3 dir, Vector3 center, float radius, out float distance, out Vector3 normal)
		{
			distance = 0f;
			normal = Vector3.zero;
			Vector3 m = origin - center;
			float b = Vector3.Dot(m, dir);
			float c = m.sqrMagnitude - radius * radius;
			if (c <= 0f)
			{
				return false;
			}
			if (b > 0f)
			{
				return false;
			}
			float disc = b * b - c;
			if (disc < 0f)
			{
				return false;
			}
			distance = -b - Mathf.Sqrt(disc);
			Vector3 at = origin + dir * distance;
			normal = (at - center).normalized;
			return true;
		}

		static List<RaycastHit> Cast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			if (direction.sqrMagnitude < 1e-12f || maxDistance < 0f)
			{
				return hits;
			}
			Vector3 dir = direction.normalized;
			foreach (Shape s in Physics.Shapes())
			{
				if (!Physics.InMask(s.collider, layerMask))
				{
					continue;
				}
				float t;
				Vector3 n;
				bool hit = s.sphere ? Physics.RaySphere(origin, dir, s.center, s.radius, out t, out n) : Physics.RayBox(origin, dir, s.box, out t, out n);
				if (!hit || t > maxDistance)
				{
					continue;
				}
				RaycastHit h = new RaycastHit();
				h.hitCollider = s.collider;
				h.hitDistance = t;
				h.hitPoint = origin + dir * t;
				h.hitNormal = n;
				hits.Add(h);
			}
			hits.Sort((x, y) => x.hitDistance.CompareTo(y.hitDistance));
			return hits;
		}

		static bool Nearest(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			List<RaycastHit> hits = Physics.Cast(origin, direction, maxDistance, layerMask);
			hitInfo = hits.Count > 0 ? hits[0] : new RaycastHit();
			return hits.Count > 0;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			return Physics.Nearest(origin, direction, out hitInfo, float.PositiveInfinity, Physics.DefaultRaycastLayers);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			return Physics.Nearest(origin, direction, out hitInfo, maxDistance, Physics.DefaultRaycastLayers);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			return Physics.Nearest(origin, direction, out hitInfo, maxDistance, layerMask);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			return Physics.Nearest(ray.origin, ray.direction, out hitInfo, maxDistance, Physics.DefaultRaycastLayers);
		}

		/// <summary>
		/// Hits come sorted nearest first; Unity does not promise any order for RaycastAll.
		/// </summary>
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance)
		{
			return Physics.Cast(origin, direction, maxDistance, Physics.DefaultRaycastLayers).ToArray();
		}

		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo)
		{
			return Physics.Linecast(start, end, out hitInfo, Physics.DefaultRaycastLayers);
		}

		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask)
		{
			Vector3 d = end - start;
			return Physics.Nearest(start, d, out hitInfo, d.magnitude, layerMask);
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return Physics.OverlapSphere(position, radius, Physics.AllLayers);
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
		{
			List<Collider> found = new List<Collider>();
			float r2 = radius * radius;
			foreach (Shape s in Physics.Shapes())
			{
				if (!Physics.InMask(s.collider, layerMask))
				{
					continue;
				}
				bool inside = s.sphere ? (s.center - position).sqrMagnitude <= (radius + s.radius) * (radius + s.radius) : s.box.SqrDistance(position) <= r2;
				if (inside)
				{
					found.Add(s.collider);
				}
			}
			return found.ToArray();
		}
	}
}
