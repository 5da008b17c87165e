// Stand-in of the Unity engine (the host): GameObject, a named holder of components in the scene.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		internal bool keepOnLoad;

		internal bool isAsset;

		bool selfActive = true;

		string objectTag = "Untagged";

		Transform ownTransform;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, Host.creatingAsset)
		{
		}

		public GameObject(string name, params Type[] components) : this(name, Host.creatingAsset)
		{
			foreach (Type t in components)
			{
				this.AddComponent(t);
			}
		}

		internal GameObject(string name, bool asset)
		{
			this.name = name;
			this.isAsset = asset;
			this.ownTransform = new Transform();
			this.ownTransform.owner = this;
			this.components.Add(this.ownTransform);
			if (!asset)
			{
				Host.Register(this);
			}
		}

		public Transform transform
		{
			get { return this.ownTransform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public int layer { get; set; }

		public string tag
		{
			get { return this.objectTag; }
			set { this.objectTag = value ?? "Untagged"; }
		}

		public bool CompareTag(string tag)
		{
			return this.objectTag == tag;
		}

		public bool activeSelf
		{
			get { return this.selfActive; }
		}

		public bool activeInHierarchy
		{
			get
			{
				if (this.destroyed || !this.selfActive)
				{
					return false;
				}
				Transform p = this.ownTransform.parent;
				return p == null || p.gameObject.activeInHierarchy;
			}
		}

		public bool active
		{
			get { return this.activeInHierarchy; }
			set { this.SetActive(value); }
		}

		public void SetActive(bool value)
		{
			if (this.selfActive == value)
			{
				return;
			}
			bool was = this.activeInHierarchy;
			this.selfActive = value;
			bool now = this.activeInHierarchy;
			if (was != now)
			{
				Host.ActivationChanged(this, now);
			}
		}

		internal void SetActiveSilently(bool value)
		{
			this.selfActive = value;
		}

		public void SetActiveRecursively(bool state)
		{
			foreach (Transform t in this.ownTransform.SelfAndDescendants())
			{
				t.gameObject.SetActive(state);
			}
		}

		public Component AddComponent(Type componentType)
		{
			foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				foreach (Type t in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
				{
					if (t != null && this.GetComponent(t) == null)
					{
						this.AddComponent(t);
					}
				}
			}
			Component c = (Component)Activator.CreateInstance(componentType, true);
			if (c is MonoBehaviour)
			{
				GameObject.FillSerialized(c, 0);
			}
			c.owner = this;
			this.components.Add(c);
			Host.ComponentAdded(c);
			return c;
		}

		// Unity's serializer leaves no serialized field (public or [SerializeField]) of an array, list, string or
		// [Serializable] class null: it is empty.
		static void FillSerialized(object target, int depth)
		{
			for (Type t = target.GetType(); t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				foreach (System.Reflection.FieldInfo f in t.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly))
				{
					Type ft = f.FieldType;
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || f.GetValue(target) != null)
					{
						continue;
					}
					if (ft == typeof(string))
					{
						f.SetValue(target, string.Empty);
					}
					else if (ft.IsArray && ft.GetArrayRank() == 1)
					{
						f.SetValue(target, Array.CreateInstance(ft.GetElementType(), 0));
					}
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
					{
						f.SetValue(target, Activator.CreateInstance(ft));
					}
					else if (depth < 7 && ft.IsClass && !ft.IsAbstract && !ft.IsGenericType && ft.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(ft) && ft.Assembly != typeof(object).Assembly && ft.GetConstructor(Type.EmptyTypes) != null)
					{
						object inner = Activator.CreateInstance(ft);
						GameObject.FillSerialized(inner, depth + 1);
						f.SetValue(target, inner);
					}
				}
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)this.AddComponent(typeof(T));
		}

		public Component AddComponent(string className)
		{
			Type t = Host.FindType(className);
			return t == null ? null : this.AddComponent(t);
		}

		internal void AttachClone(Component c)
		{
			c.owner = this;
			if (c is Transform)
			{
				this.components.Remove(this.ownTransform);
				this.ownTransform = (Transform)c;
				this.components.Insert(0, c);
				return;
			}
			this.components.Add(c);
		}

		internal void RemoveComponent(Component c)
		{
			if (this.activeInHierarchy && c is Behaviour && ((Behaviour)c).enabled && ((Behaviour)c).awoken)
			{
				Host.Call(c, "OnDisable");
			}
			if (c is Behaviour && ((Behaviour)c).awoken)
			{
				Host.Call(c, "OnDestroy");
			}
			this.components.Remove(c);
		}

		IEnumerable<Component> Live()
		{
			return this.components.Where(c => !c.destroyed);
		}

		public Component GetComponent(Type type)
		{
			return this.Live().FirstOrDefault(c => type.IsInstanceOfType(c));
		}

		public T GetComponent<T>()
		{
			object c = this.GetComponent(typeof(T));
			return c == null ? default(T) : (T)c;
		}

		public Component GetComponent(string type)
		{
			return this.Live().FirstOrDefault(c => c.GetType().Name == type || c.GetType().FullName == type);
		}

		public Component[] GetComponents(Type type)
		{
			return this.Live().Where(c => type.IsInstanceOfType(c)).ToArray();
		}

		public T[] GetComponents<T>()
		{
			return this.Live().OfType<T>().ToArray();
		}

		public Component[] GetComponentsInChildren(Type type)
		{
			return this.GetComponentsInChildren(type, false);
		}

		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			List<Component> found = new List<Component>();
			foreach (Transform t in this.ownTransform.SelfAndDescendants())
			{
				if (includeInactive || t.gameObject.activeInHierarchy)
				{
					found.AddRange(t.gameObject.GetComponents(type));
				}
			}
			return found.ToArray();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return this.GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			return this.GetComponentsInChildren(typeof(T), includeInactive).OfType<T>().ToArray();
		}

		public Component GetComponentInChildren(Type type)
		{
			return this.GetComponentsInChildren(type, false).FirstOrDefault();
		}

		public T GetComponentInChildren<T>()
		{
			return this.GetComponentsInChildren<T>(false).FirstOrDefault();
		}

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			return this.GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
		}

		public T[] GetComponentsInParent<T>()
		{
			List<T> found = new List<T>();
			for (Transform t = this.ownTransform; t != null; t = t.parent)
			{
				found.AddRange(t.gameObject.GetComponents<T>());
			}
			return found.ToArray();
		}

		public Component GetComponentInParent(Type type)
		{
			for (Transform t = this.ownTransform; t != null; t = t.parent)
			{
				Component c = t.gameObject.GetComponent(type);
				if (c != null)
				{
					return c;
				}
			}
			return null;
		}

		public T GetComponentInParent<T>()
		{
			object c = this.GetComponentInParent(typeof(T));
			return c == null ? default(T) : (T)c;
		}

		public void SendMessage(string methodName)
		{
			this.SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			this.SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			this.SendMessage(methodName, null, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in this.Live().ToList())
			{
				if (c is MonoBehaviour && Host.HasMethod(c, methodName))
				{
					received = true;
					Host.CallWithResult(c, methodName, value);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		public void SendMessageUpwards(string methodName, object value)
		{
			this.SendMessageUpwards(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
		{
			for (Transform t = this.ownTransform; t != null; t = t.parent)
			{
				t.gameObject.SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
			}
		}

		public void BroadcastMessage(string methodName)
		{
			this.BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void BroadcastMessage(string methodName, object parameter)
		{
			this.BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver);
		}

		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			foreach (Transform t in this.ownTransform.SelfAndDescendants().ToList())
			{
				if (t.gameObject.activeInHierarchy)
				{
					t.gameObject.SendMessage(methodName, parameter, SendMessageOptions.DontRequireReceiver);
				}
			}
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Host.SceneObjects())
			{
				if (go.activeInHierarchy && go.ownTransform.parent == null)
				{
					if (go.name == name)
					{
						return go;
					}
				}
			}
			string path = name.TrimStart('/');
			foreach (GameObject go in Host.SceneObjects())
			{
				if (!go.activeInHierarchy)
				{
					continue;
				}
				if (name.StartsWith("/"))
				{
					if (go.ownTransform.parent == null)
					{
						Transform t = go.ownTransform.FindPath(path, true);
						if (t != null && t.gameObject.activeInHierarchy)
						{
							return t.gameObject;
						}
					}
					continue;
				}
				if (go.PathEndsWith(path))
				{
					return go;
				}
			}
			return null;
		}

		bool PathEndsWith(string path)
		{
			string[] parts = path.Split('/');
			Transform t = this.ownTransform;
			for (int i = parts.Length - 1; i >= 0; i--)
			{
				if (t == null || t.name != parts[i])
				{
					return false;
				}
				t = t.parent;
			}
			return true;
		}

		public static GameObject FindWithTag(string tag)
		{
			return GameObject.FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return GameObject.FindWithTag(tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Host.SceneObjects().Where(go => go.activeInHierarchy && go.objectTag == tag).ToArray();
		}

		internal override void DestroyNow()
		{
			if (this.destroyed)
			{
				return;
			}
			foreach (Transform child in this.ownTransform.Children().ToList())
			{
				child.gameObject.DestroyNow();
			}
			bool wasActive = this.activeInHierarchy;
			foreach (Component c in this.components.ToList())
			{
				if (c is Behaviour && ((Behaviour)c).awoken)
				{
					if (wasActive && ((Behaviour)c).enabled)
					{
						Host.Call(c, "OnDisable");
					}
					Host.Call(c, "OnDestroy");
				}
				c.destroyed = true;
			}
			this.destroyed = true;
			this.ownTransform.SetParent(null, true);
			Host.Unregister(this);
		}
	}
}
