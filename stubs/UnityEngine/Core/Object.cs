// Stand-in of the Unity engine (the host): Object, the base of every engine and game object.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{

	public class Object
	{
		static int nextId;

		int instanceId = ++Object.nextId;

		string objectName = string.Empty;

		internal bool destroyed;

		public virtual string name
		{
			get { return this.objectName; }
			set { this.objectName = value ?? string.Empty; }
		}

		public int GetInstanceID()
		{
			return this.instanceId;
		}

		public override int GetHashCode()
		{
			return this.instanceId;
		}

		public override bool Equals(object other)
		{
			Object o = other as Object;
			if (o == null && other != null && !(other is Object))
			{
				return false;
			}
			return Object.CompareObjects(this, o);
		}

		static bool IsNull(Object o)
		{
			return (object)o == null || o.destroyed;
		}

		static bool CompareObjects(Object a, Object b)
		{
			bool aNull = Object.IsNull(a);
			bool bNull = Object.IsNull(b);
			if (aNull || bNull)
			{
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator ==(Object a, Object b)
		{
			return Object.CompareObjects(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !Object.CompareObjects(a, b);
		}

		public static implicit operator bool(Object o)
		{
			return !Object.IsNull(o);
		}

		public override string ToString()
		{
			return this.name + " (" + this.GetType().FullName + ")";
		}

		public static void Destroy(Object obj)
		{
			Object.Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if (Object.IsNull(obj))
			{
				return;
			}
			Host.ScheduleDestroy(obj, t);
		}

		public static void DestroyObject(Object obj)
		{
			Object.Destroy(obj, 0f);
		}

		public static void DestroyImmediate(Object obj)
		{
			Object.DestroyImmediate(obj, false);
		}

		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
		{
			if (Object.IsNull(obj))
			{
				return;
			}
			// The allowDestroyingAssets argument is ignored here, and an asset is destroyed like
			// any other object. Unity refuses to destroy an asset unless the argument is true, and
			// logs an error otherwise.
			obj.DestroyNow();
		}

		internal virtual void DestroyNow()
		{
			this.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component)
			{
				go = ((Component)target).gameObject;
			}
			// as Unity since 5.3: only a root object (with its children) is kept; a child's call is ignored
			if (go != null && go.transform.parent == null)
			{
				go.keepOnLoad = true;
			}
		}

		public static Object Instantiate(Object original)
		{
			return Host.Clone(original, null, null, null, false);
		}

		public static Object Instantiate(Object original, Transform parent)
		{
			return Host.Clone(original, null, null, parent, false);
		}

		public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace)
		{
			return Host.Clone(original, null, null, parent, instantiateInWorldSpace);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Host.Clone(original, position, rotation, null, true);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
		{
			return Host.Clone(original, position, rotation, parent, true);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Host.Clone(original, null, null, null, false);
		}

		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			return (T)Host.Clone(original, null, null, parent, false);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Host.Clone(original, position, rotation, null, true);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
		{
			return (T)Host.Clone(original, position, rotation, parent, true);
		}

		public static Object FindObjectOfType(Type type)
		{
			return Object.FindObjectsOfType(type).FirstOrDefault();
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)Object.FindObjectOfType(typeof(T));
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Host.SceneObjects())
			{
				if (!go.activeInHierarchy)
				{
					continue;
				}
				if (type.IsAssignableFrom(typeof(GameObject)))
				{
					found.Add(go);
				}
				foreach (Component c in go.components)
				{
					if (!c.destroyed && type.IsInstanceOfType(c))
					{
						found.Add(c);
					}
				}
			}
			// an array of the asked type, as Unity gives, so a cast of the whole array holds
			Array typed = Array.CreateInstance(type, found.Count);
			Array.Copy(found.ToArray(), typed, found.Count);
			return (Object[])typed;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Object.FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
		}
	}
}
