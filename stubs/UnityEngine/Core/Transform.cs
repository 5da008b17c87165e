// Stand-in of the Unity engine (the host): Transform, position, rotation, scale and the parent/child tree.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space
	{
		World,
		Self
	}

	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();

		Transform parentTransform;

		Vector3 ownLocalPosition = Vector3.zero;

		Quaternion ownLocalRotation = Quaternion.identity;

		Vector3 ownLocalScale = Vector3.one;

		internal Transform()
		{
		}

		public Transform parent
		{
			get { return this.parentTransform; }
			set { this.SetParent(value, true); }
		}

		public void SetParent(Transform p)
		{
			this.SetParent(p, true);
		}

		public void SetParent(Transform p, bool worldPositionStays)
		{
			if ((object)p == (object)this.parentTransform)
			{
				return;
			}
			Vector3 pos = this.position;
			Quaternion rot = this.rotation;
			Vector3 scale = this.lossyScale;
			bool wasActive = this.gameObject.activeInHierarchy;
			if ((object)this.parentTransform != null)
			{
				this.parentTransform.children.Remove(this);
			}
			this.parentTransform = p;
			if ((object)p != null)
			{
				p.children.Add(this);
			}
			if (worldPositionStays)
			{
				this.position = pos;
				this.rotation = rot;
				Vector3 ps = (object)p == null ? Vector3.one : p.lossyScale;
				this.ownLocalScale = new Vector3(Transform.Div(scale.x, ps.x), Transform.Div(scale.y, ps.y), Transform.Div(scale.z, ps.z));
			}
			bool isActive = this.gameObject.activeInHierarchy;
			if (wasActive != isActive)
			{
				Host.ActivationChanged(this.gameObject, isActive);
			}
		}

		internal void SetParentSilently(Transform p)
		{
			this.parentTransform = p;
			p.children.Add(this);
		}

		static float Div(float a, float b)
		{
			return b == 0f ? a : a / b;
		}

		public Transform root
		{
			get
			{
				Transform t = this;
				while ((object)t.parentTransform != null)
				{
					t = t.parentTransform;
				}
				return t;
			}
		}

		public int childCount
		{
			get { return this.children.Count; }
		}

		public int GetChildCount()
		{
			return this.children.Count;
		}

		/// <summary>
		/// An index outside 0 to childCount - 1 throws ArgumentOutOfRangeException from the list
		/// here, where Unity throws a UnityException.
		/// </summary>
		public Transform GetChild(int index)
		{
			return this.children[index];
		}

		public void DetachChildren()
		{
			foreach (Transform c in new List<Transform>(this.children))
			{
				c.SetParent(null, true);
			}
		}

		public Transform Find(string name)
		{
			return this.FindPath(name, false);
		}

		internal Transform FindPath(string path, bool selfIsFirst)
		{
			string[] parts = path.Split('/');
			Transform t = this;
			for (int i = 0; i < parts.Length; i++)
			{
				if (i == 0 && selfIsFirst)
				{
					if (t.name != parts[0])
					{
						return null;
					}
					continue;
				}
				if (parts[i] == "..")
				{
					t = t.parentTransform;
				}
				else if (parts[i] != ".")
				{
					t = t.children.Find(c => c.name == parts[i]);
				}
				if ((object)t == null)
				{
					return null;
				}
			}
			return t;
		}

		internal IEnumerable<Transform> Children()
		{
			return this.children;
		}

		internal IEnumerable<Transform> SelfAndDescendants()
		{
			yield return this;
			foreach (Transform c in new List<Transform>(this.children))
			{
				foreach (Transform d in c.SelfAndDescendants())
				{
					yield return d;
				}
			}
		}

		/// <summary>
		/// Enumerates a copy of the child list taken when the loop starts, so children added or
		/// reparented during a foreach don't change it, unlike Unity, whose enumerator reads the
		/// live child list by index.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return new List<Transform>(this.children).GetEnumerator();
		}

		public Vector3 localPosition
		{
			get { return this.ownLocalPosition; }
			set { this.ownLocalPosition = value; }
		}

		public Quaternion localRotation
		{
			get { return this.ownLocalRotation; }
			set { this.ownLocalRotation = value; }
		}

		public Vector3 localScale
		{
			get { return this.ownLocalScale; }
			set { this.ownLocalScale = value; }
		}

		public Vector3 localEulerAngles
		{
			get { return this.ownLocalRotation.eulerAngles; }
			set { this.ownLocalRotation = Quaternion.Euler(value); }
		}

		public Vector3 position
		{
			get
			{
				return (object)this.parentTransform == null ? this.ownLocalPosition : this.parentTransform.TransformPoint(this.ownLocalPosition);
			}
			set
			{
				this.ownLocalPosition = (object)this.parentTransform == null ? value : this.parentTransform.InverseTransformPoint(value);
			}
		}

		public Quaternion rotation
		{
			get
			{
				return (object)this.parentTransform == null ? this.ownLocalRotation : this.parentTransform.rotation * this.ownLocalRotation;
			}
			set
			{
				this.ownLocalRotation = (object)this.parentTransform == null ? value : Quaternion.Inverse(this.parentTransform.rotation) * value;
			}
		}

		public Vector3 eulerAngles
		{
			get { return this.rotation.eulerAngles; }
			set { this.rotation = Quaternion.Euler(value); }
		}

		public Vector3 lossyScale
		{
			get
			{
				Vector3 s = this.ownLocalScale;
				return (object)this.parentTransform == null ? s : Vector3.Scale(this.parentTransform.lossyScale, s);
			}
		}

		public Vector3 forward
		{
			get { return this.rotation * Vector3.forward; }
			set { this.rotation = Quaternion.LookRotation(value); }
		}

		public Vector3 right
		{
			get { return this.rotation * Vector3.right; }
			set { this.rotation = Quaternion.FromToRotation(Vector3.right, value); }
		}

		public Vector3 up
		{
			get { return this.rotation * Vector3.up; }
			set { this.rotation = Quaternion.FromToRotation(Vector3.up, value); }
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 local = this.ownLocalRotation * Vector3.Scale(this.ownLocalScale, p) + this.ownLocalPosition;
			return (object)this.parentTransform == null ? local : this.parentTransform.TransformPoint(local);
		}

		public Vector3 TransformPoint(float x, float y, float z)
		{
			return this.TransformPoint(new Vector3(x, y, z));
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 inParent = (object)this.parentTransform == null ? p : this.parentTransform.InverseTransformPoint(p);
			Vector3 v = Quaternion.Inverse(this.ownLocalRotation) * (inParent - this.ownLocalPosition);
			return new Vector3(Transform.Div(v.x, this.ownLocalScale.x), Transform.Div(v.y, this.ownLocalScale.y), Transform.Div(v.z, this.ownLocalScale.z));
		}

		public Vector3 InverseTransformPoint(float x, float y, float z)
		{
			return this.InverseTransformPoint(new Vector3(x, y, z));
		}

		public Vector3 TransformDirection(Vector3 d)
		{
			return this.rotation * d;
		}

		public Vector3 TransformDirection(float x, float y, float z)
		{
			return this.TransformDirection(new Vector3(x, y, z));
		}

		public Vector3 InverseTransformDirection(Vector3 d)
		{
			return Quaternion.Inverse(this.rotation) * d;
		}

		public Vector3 InverseTransformDirection(float x, float y, float z)
		{
			return this.InverseTransformDirection(new Vector3(x, y, z));
		}

		public void Translate(Vector3 translation)
		{
			this.Translate(translation, Space.Self);
		}

		public void Translate(Vector3 translation, Space relativeTo)
		{
			this.position += relativeTo == Space.World ? translation : this.TransformDirection(translation);
		}

		public void Translate(float x, float y, float z)
		{
			this.Translate(new Vector3(x, y, z), Space.Self);
		}

		public void Translate(float x, float y, float z, Space relativeTo)
		{
			this.Translate(new Vector3(x, y, z), relativeTo);
		}

		public void Translate(Vector3 translation, Transform relativeTo)
		{
			this.position += (object)relativeTo == null ? translation : relativeTo.TransformDirection(translation);
		}

		public void Rotate(Vector3 eulerAngles)
		{
			this.Rotate(eulerAngles, Space.Self);
		}

		public void Rotate(Vector3 eulerAngles, Space relativeTo)
		{
			Quaternion q = Quaternion.Euler(eulerAngles);
			if (relativeTo == Space.Self)
			{
				this.ownLocalRotation = this.ownLocalRotation * q;
			}
			else
			{
				this.rotation = q * this.rotation;
			}
		}

		public void Rotate(float x, float y, float z)
		{
			this.Rotate(new Vector3(x, y, z), Space.Self);
		}

		public void Rotate(float x, float y, float z, Space relativeTo)
		{
			this.Rotate(new Vector3(x, y, z), relativeTo);
		}

		public void Rotate(Vector3 axis, float angle)
		{
			this.Rotate(axis, angle, Space.Self);
		}

		public void Rotate(Vector3 axis, float angle, Space relativeTo)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			if (relativeTo == Space.Self)
			{
				this.ownLocalRotation = this.ownLocalRotation * q;
			}
			else
			{
				this.rotation = q * this.rotation;
			}
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			this.position = point + q * (this.position - point);
			this.rotation = q * this.rotation;
		}

		public void LookAt(Transform target)
		{
			this.LookAt(target.position, Vector3.up);
		}

		public void LookAt(Transform target, Vector3 worldUp)
		{
			this.LookAt(target.position, worldUp);
		}

		public void LookAt(Vector3 worldPosition)
		{
			this.LookAt(worldPosition, Vector3.up);
		}

		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 d = worldPosition - this.position;
			if (d.sqrMagnitude > 0f)
			{
				this.rotation = Quaternion.LookRotation(d, worldUp);
			}
		}
	}
}
