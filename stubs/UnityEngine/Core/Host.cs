// Stand-in of the Unity engine (the host): the frame loop that runs the game's scripts.
// Not part of Unity's API: the Player and the tests drive the game through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal sealed class Invocation
		{
			internal string methodName;

			internal float due;

			internal float repeat;

			internal bool cancelled;

			internal Invocation(string methodName, float due, float repeat)
			{
				this.methodName = methodName;
				this.due = due;
				this.repeat = repeat;
			}
		}

		sealed class PendingDestroy
		{
			internal Object target;

			internal float due;
		}

		static readonly List<GameObject> objects = new List<GameObject>();

		static readonly List<Coroutine> coroutines = new List<Coroutine>();

		static readonly List<PendingDestroy> destroys = new List<PendingDestroy>();

		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

		internal static bool creatingAsset;

		static string pendingScene;

		static int pendingSceneIndex = -1;

		static AsyncOperation pendingSceneOperation;

		public static bool quitRequested { get; internal set; }

		public static int exceptionCount { get; private set; }

		public static Exception lastException { get; private set; }

		public static event Action<int> FrameStarting;

		public static void Reset()
		{
			Host.Reset("Main");
		}

		public static void Reset(string firstScene)
		{
			foreach (GameObject go in Host.objects.ToList())
			{
				go.DestroyNow();
			}
			Host.objects.Clear();
			Host.coroutines.Clear();
			Host.destroys.Clear();
			Host.pendingScene = null;
			Host.pendingSceneIndex = -1;
			Host.quitRequested = false;
			Host.exceptionCount = 0;
			Host.lastException = null;
			Host.FrameStarting = null;
			Time.Reset();
			SceneManagement.SceneManager.Reset(firstScene);
			Host.ResetSubsystems();
		}

		static void ResetSubsystems()
		{
			Input.ResetState();
			GUI.ResetState();
			Physics.ResetState();
			PlayerPrefs.ResetState();
			Resources.ResetState();
			Random.ResetState();
			Debug.ResetState();
		}

		public static GameObject CreateObject(string name, params Type[] scripts)
		{
			return Host.CreateObject(name, null, scripts);
		}

		// as a scene's object: Awake/OnEnable run once it holds all its scripts and what prepare gives them
		public static GameObject CreateObject(string name, Action<GameObject> prepare, params Type[] scripts)
		{
			GameObject go = new GameObject(name);
			go.SetActiveSilently(false);
			foreach (Type t in scripts)
			{
				go.AddComponent(t);
			}
			if (prepare != null)
			{
				prepare(go);
			}
			go.SetActive(true);
			return go;
		}

		// A script's unset art field (GUISkin, Texture, AudioClip, Font, Material) gets a blank one, as missing art
		// does, and its unset UIToolkit field a toolkit on a child of its own, as its prefab's or scene's saved
		// reference would give it: for a prefab as it loads, for a scene's object before it wakes.
		public static void GiveUnset(GameObject root)
		{
			Type[] art = { typeof(GUISkin), typeof(Texture), typeof(AudioClip), typeof(Font), typeof(Material) };
			foreach (MonoBehaviour script in root.GetComponentsInChildren<MonoBehaviour>(true))
			{
				foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
				{
					if (!(f.IsPublic || f.IsDefined(typeof(SerializeField), true)) || f.GetValue(script) as Object != null)
					{
						continue;
					}
					if (f.FieldType.Name == "UIToolkit" && typeof(Component).IsAssignableFrom(f.FieldType))
					{
						GameObject holder = new GameObject(f.Name, root.isAsset);
						holder.transform.SetParentSilently(script.transform);
						f.SetValue(script, holder.AddComponent(f.FieldType));
					}
					else if (art.Any(a => a.IsAssignableFrom(f.FieldType)))
					{
						Object blank = (Object)Activator.CreateInstance(f.FieldType, true);
						blank.name = f.Name;
						f.SetValue(script, blank);
					}
				}
			}
		}

		public static void Run(int frames)
		{
			for (int i = 0; i < frames && !Host.quitRequested; i++)
			{
				Host.Step();
			}
		}

		public static void RunSeconds(float seconds)
		{
			Host.Run(Mathf.CeilToInt(seconds / Time.frameStep));
		}

		public static void Step()
		{
			Time.Advance();
			Action<int> starting = Host.FrameStarting;
			if (starting != null)
			{
				starting(Time.frameCount);
			}
			Input.NewFrame();
			foreach (Behaviour b in Host.LiveBehaviours())
			{
				if (!b.started && b.isActiveAndEnabled)
				{
					b.started = true;
					object r = Host.CallWithResult(b, "Start", null);
					if (r is IEnumerator)
					{
						Host.StartCoroutine((MonoBehaviour)b, (IEnumerator)r, "Start");
					}
				}
			}
			// as Unity: FixedUpdate and physics run once each fixedDeltaTime of game time, Time.deltaTime being that step
			float frameDelta = Time.deltaTime;
			while (Time.fixedTime + Time.fixedDeltaTime <= Time.time + 0.0001f)
			{
				Time.fixedTime += Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Host.Broadcast("FixedUpdate");
				Physics.Step();
				Host.RunCoroutines(false, true);
			}
			Time.deltaTime = frameDelta;
			Host.Broadcast("Update");
			Host.RunCoroutines(false);
			Host.RunInvocations();
			Host.Broadcast("LateUpdate");
			GUI.BeginFrame();
			foreach (Behaviour b in Host.LiveBehaviours())
			{
				if (b.started && b.isActiveAndEnabled && !b.destroyed && Host.HasMethod(b, "OnGUI"))
				{
					GUI.BeginScript();
					// OnGUI runs once per frame here. Unity calls it several times a frame, once
					// for each GUI event such as layout and repaint.
					Host.Call(b, "OnGUI");
				}
			}
			GUI.EndFrame();
			Host.RunCoroutines(true);
			Host.RunDestroys();
			Host.LoadPendingScene();
		}

		internal static IEnumerable<GameObject> SceneObjects()
		{
			return Host.objects.Where(go => !go.destroyed).ToList();
		}

		internal static void Register(GameObject go)
		{
			Host.objects.Add(go);
		}

		internal static void Unregister(GameObject go)
		{
			Host.objects.Remove(go);
		}

		static List<Behaviour> LiveBehaviours()
		{
			List<Behaviour> list = new List<Behaviour>();
			foreach (GameObject go in Host.objects.ToList())
			{
				if (!go.activeInHierarchy)
				{
					continue;
				}
				foreach (Component c in go.components)
				{
					Behaviour b = c as Behaviour;
					if (b != null && !b.destroyed && b.enabled && b.awoken)
					{
						list.Add(b);
					}
				}
			}
			return list;
		}

		static void Broadcast(string method)
		{
			foreach (Behaviour b in Host.LiveBehaviours())
			{
				if (b.started && b.isActiveAndEnabled && !b.destroyed)
				{
					Host.Call(b, method);
				}
			}
		}

		internal static void ComponentAdded(Component c)
		{
			if (c.gameObject.isAsset || !c.gameObject.activeInHierarchy)
			{
				return;
			}
			Host.Wake(c);
		}

		static void Wake(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b == null || b.awoken || b.destroyed)
			{
				return;
			}
			b.awoken = true;
			Host.Call(b, "Awake");
			if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy)
			{
				Host.Call(b, "OnEnable");
			}
		}

		internal static void ActivationChanged(GameObject go, bool active)
		{
			if (go.isAsset)
			{
				return;
			}
			foreach (Transform t in go.transform.SelfAndDescendants().ToList())
			{
				GameObject g = t.gameObject;
				if (!Host.ActiveUpTo(g, go))
				{
					continue;
				}
				foreach (Component c in g.components.ToList())
				{
					Behaviour b = c as Behaviour;
					if (b == null || b.destroyed)
					{
						continue;
					}
					if (active)
					{
						if (!b.awoken)
						{
							Host.Wake(b);
						}
						else if (b.enabled)
						{
							Host.Call(b, "OnEnable");
						}
					}
					else if (b.awoken && b.enabled)
					{
						Host.Call(b, "OnDisable");
						Host.StopCoroutinesOf(b as MonoBehaviour);
					}
				}
			}
		}

		static bool ActiveUpTo(GameObject g, GameObject top)
		{
			for (Transform t = g.transform; (object)t != null && (object)t.gameObject != (object)top; t = t.parent)
			{
				if (!t.gameObject.activeSelf)
				{
					return false;
				}
			}
			return true;
		}

		static void StopCoroutinesOf(MonoBehaviour mb)
		{
			if (mb != null)
			{
				mb.StopAllCoroutines();
			}
		}

		static MethodInfo FindMethod(Type type, string name, int argCount)
		{
			string key = type.FullName + "::" + name + "/" + argCount;
			MethodInfo m;
			if (Host.methods.TryGetValue(key, out m))
			{
				return m;
			}
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && !x.IsGenericMethodDefinition)
					.OrderBy(x => x.GetParameters().Length == argCount ? 0 : 1)
					.FirstOrDefault(x => x.GetParameters().Length <= 1);
				if (m != null)
				{
					break;
				}
			}
			Host.methods[key] = m;
			return m;
		}

		internal static bool HasMethod(Component c, string name)
		{
			return Host.FindMethod(c.GetType(), name, 1) != null || Host.FindMethod(c.GetType(), name, 0) != null;
		}

		internal static void Call(Component c, string name)
		{
			if (c is MonoBehaviour)
			{
				Host.CallWithResult(c, name, null);
			}
		}

		internal static object CallWithResult(Component c, string name, object arg)
		{
			MethodInfo m = Host.FindMethod(c.GetType(), name, arg == null ? 0 : 1);
			if (m == null)
			{
				return null;
			}
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
			try
			{
				return m.Invoke(c, args);
			}
			catch (TargetInvocationException e)
			{
				Host.Report(e.InnerException ?? e);
			}
			catch (ArgumentException e)
			{
				Host.Report(e);
			}
			return null;
		}

		internal static void Report(Exception e)
		{
			Host.exceptionCount++;
			Host.lastException = e;
			Debug.LogException(e);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			Coroutine c = new Coroutine();
			c.owner = owner;
			c.routine = routine;
			c.methodName = methodName;
			owner.coroutines.Add(c);
			Host.coroutines.Add(c);
			Host.Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			if (c.stopped || c.owner.destroyed)
			{
				Host.Finish(c);
				return;
			}
			bool more;
			try
			{
				more = c.routine.MoveNext();
			}
			catch (Exception e)
			{
				Host.Report(e);
				more = false;
			}
			if (!more || c.stopped)
			{
				Host.Finish(c);
				return;
			}
			Host.SetWait(c, c.routine.Current);
		}

		static void SetWait(Coroutine c, object current)
		{
			c.atEndOfFrame = false;
			c.atFixedStep = current is WaitForFixedUpdate;
			int frame = Time.frameCount;
			if (current is WaitForSeconds)
			{
				float until = Time.time + ((WaitForSeconds)current).seconds;
				c.ready = () => Time.frameCount > frame && Time.time >= until - 0.0001f;
			}
			else if (current is WaitForEndOfFrame || current is WaitForFixedUpdate)
			{
				c.atEndOfFrame = !c.atFixedStep;
				c.ready = () => true;
			}
			else if (current is Coroutine)
			{
				Coroutine inner = (Coroutine)current;
				c.ready = () => inner.finished;
			}
			else if (current is AsyncOperation)
			{
				AsyncOperation op = (AsyncOperation)current;
				c.ready = () => op.isDone;
			}
			else if (current is CustomYieldInstruction)
			{
				CustomYieldInstruction y = (CustomYieldInstruction)current;
				c.ready = () => !y.keepWaiting;
			}
			else if (current is IEnumerator)
			{
				Coroutine inner = Host.StartCoroutine(c.owner, (IEnumerator)current, null);
				c.ready = () => inner.finished;
			}
			else
			{
				c.ready = () => Time.frameCount > frame;
			}
		}

		static void Finish(Coroutine c)
		{
			c.finished = true;
			c.owner.coroutines.Remove(c);
			Host.coroutines.Remove(c);
		}

		static void RunCoroutines(bool endOfFrame, bool fixedStep = false)
		{
			foreach (Coroutine c in Host.coroutines.ToList())
			{
				if (c.finished)
				{
					continue;
				}
				if (c.stopped || c.owner.destroyed)
				{
					Host.Finish(c);
					continue;
				}
				if (c.atEndOfFrame == endOfFrame && c.atFixedStep == fixedStep && c.ready())
				{
					Host.Advance(c);
				}
			}
		}

		static void RunInvocations()
		{
			foreach (GameObject go in Host.objects.ToList())
			{
				foreach (Component comp in go.components.ToList())
				{
					MonoBehaviour mb = comp as MonoBehaviour;
					if (mb == null || mb.destroyed || mb.invocations.Count == 0)
					{
						continue;
					}
					foreach (Invocation i in mb.invocations.ToList())
					{
						if (i.cancelled)
						{
							mb.invocations.Remove(i);
							continue;
						}
						if (Time.time + 0.0001f < i.due)
						{
							continue;
						}
						if (i.repeat > 0f)
						{
							i.due += i.repeat;
							if (!go.activeInHierarchy || !mb.enabled)
							{
								continue;
							}
						}
						else
						{
							mb.invocations.Remove(i);
						}
						Host.CallWithResult(mb, i.methodName, null);
					}
				}
			}
		}

		internal static void ScheduleDestroy(Object obj, float t)
		{
			Host.destroys.Add(new PendingDestroy { target = obj, due = Time.time + t });
		}

		static void RunDestroys()
		{
			foreach (PendingDestroy d in Host.destroys.ToList())
			{
				if (Time.time + 0.0001f >= d.due)
				{
					Host.destroys.Remove(d);
					if (!d.target.destroyed)
					{
						d.target.DestroyNow();
					}
				}
			}
		}

		internal static AsyncOperation RequestScene(string name, int index)
		{
			Host.pendingScene = name;
			Host.pendingSceneIndex = index;
			Host.pendingSceneOperation = new AsyncOperation();
			return Host.pendingSceneOperation;
		}

		static void LoadPendingScene()
		{
			if (Host.pendingScene == null && Host.pendingSceneIndex < 0)
			{
				return;
			}
			string name = Host.pendingScene;
			int index = Host.pendingSceneIndex;
			AsyncOperation op = Host.pendingSceneOperation;
			Host.pendingScene = null;
			Host.pendingSceneIndex = -1;
			foreach (GameObject go in Host.objects.ToList())
			{
				if (!go.destroyed && go.transform.parent == null && !go.keepOnLoad)
				{
					go.DestroyNow();
				}
			}
			Host.destroys.RemoveAll(d => d.target.destroyed);
			SceneManagement.SceneManager.Activate(name, index);
			Time.levelLoadTime = Time.time;
			op.done = true;
			int level = SceneManagement.SceneManager.GetActiveScene().buildIndex;
			foreach (GameObject go in Host.objects.ToList())
			{
				foreach (Component c in go.components.ToList())
				{
					if (c is MonoBehaviour && !c.destroyed)
					{
						Host.CallWithResult(c, "OnLevelWasLoaded", level);
					}
				}
			}
			SceneManagement.SceneManager.RaiseLoaded();
		}

		public static Type FindType(string name)
		{
			Type t;
			if (Host.types.TryGetValue(name, out t))
			{
				return t;
			}
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				t = a.GetType(name, false);
				if (t != null)
				{
					break;
				}
			}
			Host.types[name] = t;
			return t;
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation, Transform parent, bool worldSpace)
		{
			if (original == null)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject source = original as GameObject;
			if (source == null && original is Component)
			{
				source = ((Component)original).gameObject;
			}
			if (source == null)
			{
				// The copy of an object that is neither a GameObject nor a Component, such as a
				// ScriptableObject, is shallow. Its lists, arrays and nested objects stay shared
				// with the original. Unity's Instantiate duplicates the serialized data instead.
				Object copy = (Object)Host.ShallowCopy(original);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root = Host.CloneTree(source, map);
			root.name = source.name + "(Clone)";
			foreach (object c in map.Values.ToList())
			{
				if (c is Component && !(c is Transform))
				{
					Host.Remap(c, map, 0);
				}
			}
			if (parent != null)
			{
				root.transform.SetParent(parent, worldSpace);
			}
			if (position.HasValue)
			{
				root.transform.position = position.Value;
				root.transform.rotation = rotation.Value;
			}
			if (root.activeInHierarchy)
			{
				Host.ActivationChanged(root, true);
			}
			return (Object)map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(source.name, false);
			map[source] = copy;
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.SetActiveSilently(source.activeSelf);
			Transform st = source.transform;
			Transform ct = copy.transform;
			map[st] = ct;
			ct.localPosition = st.localPosition;
			ct.localRotation = st.localRotation;
			ct.localScale = st.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed)
				{
					continue;
				}
				// MemberwiseClone copies every field, serialized or not, and Remap later walks
				// every field too. Unity's Instantiate copies only serialized fields and leaves
				// the others at their initial values. A Dictionary or other framework collection
				// is not rebuilt by RemapValue. Such a field therefore ends up shared by the
				// original and the clone.
				Component cc = (Component)Host.ShallowCopy(c);
				cc.destroyed = false;
				Behaviour b = cc as Behaviour;
				if (b != null)
				{
					b.awoken = false;
					b.started = false;
				}
				MonoBehaviour mb = cc as MonoBehaviour;
				if (mb != null)
				{
					mb.ResetRuntimeState();
				}
				copy.AttachClone(cc);
				map[c] = cc;
			}
			foreach (Transform child in st.children.ToList())
			{
				GameObject cg = Host.CloneTree(child.gameObject, map);
				cg.transform.SetParentSilently(ct);
			}
			return copy;
		}

		static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		static object ShallowCopy(object o)
		{
			return Host.memberwiseClone.Invoke(o, null);
		}

		static void Remap(object target, Dictionary<object, object> map, int depth)
		{
			for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsLiteral)
					{
						continue;
					}
					object v = f.GetValue(target);
					object nv = Host.RemapValue(v, map, depth);
					if (!ReferenceEquals(v, nv))
					{
						f.SetValue(target, nv);
					}
				}
			}
		}

		static object RemapValue(object v, Dictionary<object, object> map, int depth)
		{
			if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum)
			{
				return v;
			}
			object mapped;
			if (map.TryGetValue(v, out mapped))
			{
				return mapped;
			}
			if (v is Object || depth > 4)
			{
				return v;
			}
			if (v is Array)
			{
				Array a = (Array)((Array)v).Clone();
				if (a.Rank == 1)
				{
					for (int i = 0; i < a.Length; i++)
					{
						a.SetValue(Host.RemapValue(a.GetValue(i), map, depth + 1), i);
					}
				}
				return a;
			}
			Type type = v.GetType();
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList src = (IList)v;
				IList list = (IList)Activator.CreateInstance(type);
				foreach (object item in src)
				{
					list.Add(Host.RemapValue(item, map, depth + 1));
				}
				return list;
			}
			if (type.IsSerializable && !type.IsValueType && type.Assembly != typeof(object).Assembly && !(v is Delegate))
			{
				object copy = Host.ShallowCopy(v);
				map[v] = copy;
				Host.Remap(copy, map, depth + 1);
				return copy;
			}
			return v;
		}
	}
}
