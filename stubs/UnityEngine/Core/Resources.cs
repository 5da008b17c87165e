// Stand-in of the Unity engine (the host): Resources. A file under Resources/ at the asked path (whatever its case, as in Unity) gives a
// TextAsset (.txt .csv .json .xml .bytes) or a prefab (.prefab: the components on its root and children, tags and
// saved script fields; a script's unset art fields given a blank, its UIToolkit fields a toolkit each); an image
// file (.png .jpg .psd .tga) a blank Texture2D; a missing text is null; any other path gives a blank placeholder
// of the asked type, or a blank GameObject named after the path.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		byte[] content;

		public TextAsset()
		{
			this.content = new byte[0];
		}

		public TextAsset(string text)
		{
			this.content = System.Text.Encoding.UTF8.GetBytes(text);
		}

		internal TextAsset(byte[] content)
		{
			this.content = content;
		}

		public string text
		{
			get { return System.Text.Encoding.UTF8.GetString(this.content).TrimStart('\uFEFF'); }
		}

		public byte[] bytes
		{
			get { return this.content; }
		}

		public override string ToString()
		{
			return this.text;
		}
	}

	public static class Resources
	{
		static readonly string[] textExtensions = { ".txt", ".csv", ".json", ".xml", ".bytes", ".html" };
		static readonly string[] imageExtensions = { ".png", ".jpg", ".psd", ".tga" };

		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		static string root;

		public static string Root
		{
			get
			{
				if (Resources.root == null)
				{
					Resources.root = Environment.GetEnvironmentVariable("GAME_RESOURCES") ?? Resources.FindRoot();
				}
				return Resources.root;
			}
			set { Resources.root = value; }
		}

		static string FindRoot()
		{
			foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
			{
				for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
				{
					if (File.Exists(Path.Combine(d.FullName, "Assembly-CSharp.csproj")))
					{
						return Path.Combine(d.FullName, "Resources");
					}
				}
			}
			return Path.Combine(Directory.GetCurrentDirectory(), "Resources");
		}

		internal static void ResetState()
		{
			Resources.loaded.Clear();
		}

		public static Object Load(string path)
		{
			return Resources.Load(path, null);
		}

		public static T Load<T>(string path) where T : Object
		{
			return Resources.Load(path, typeof(T)) as T;
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			string key = path + "|" + (systemTypeInstance == null ? "" : systemTypeInstance.FullName);
			Object o;
			if (Resources.loaded.TryGetValue(key, out o) && o != null)
			{
				return o;
			}
			o = Resources.LoadNew(path, systemTypeInstance);
			Resources.loaded[key] = o;
			return o;
		}

		static Object LoadNew(string path, Type type)
		{
			string basePath = Resources.Matching(Resources.Root, path.Replace('\\', '/'));
			string name = Path.GetFileName(path);
			bool wantsText = type == null || type == typeof(TextAsset) || type == typeof(Object);
			if (wantsText)
			{
				foreach (string ext in Resources.textExtensions)
				{
					if (File.Exists(basePath + ext))
					{
						return new TextAsset(File.ReadAllBytes(basePath + ext)) { name = name };
					}
				}
			}
			// An image file stands for its texture (blank, not decoded), so an untyped load gives a Texture2D.
			if ((type == null || type == typeof(Texture2D) || type == typeof(Texture) || type == typeof(Object)) && Resources.imageExtensions.Any(ext => File.Exists(basePath + ext)))
			{
				return new Texture2D() { name = name };
			}
			if ((type == null || type == typeof(GameObject) || type == typeof(Object)) && File.Exists(basePath + ".prefab"))
			{
				return Resources.ReadPrefab(basePath + ".prefab", name);
			}
			if (type == null && File.Exists(basePath + ".guiskin"))
			{
				return new GUISkin() { name = name };
			}
			if (type == null || type == typeof(GameObject) || type == typeof(Object))
			{
				return Resources.NewAsset(name);
			}
			if (typeof(Component).IsAssignableFrom(type) && File.Exists(basePath + ".prefab"))
			{
				return ((GameObject)Resources.Load(path, typeof(GameObject))).GetComponent(type);
			}
			// a missing text is null, as in Unity; blank placeholders stand for missing art only
			if (!typeof(Object).IsAssignableFrom(type) || type.IsAbstract || typeof(Component).IsAssignableFrom(type) || type == typeof(TextAsset))
			{
				return null;
			}
			Object placeholder = (Object)Activator.CreateInstance(type, true);
			placeholder.name = name;
			return placeholder;
		}

		// Unity's Resources.Load ignores case: each folder of the path, and the file's name, as it is written on disk
		static string Matching(string dir, string path)
		{
			foreach (string part in path.Split('/'))
			{
				string[] names = Directory.Exists(dir) ? Directory.GetFileSystemEntries(dir).Select(Path.GetFileName).ToArray() : new string[0];
				dir = Path.Combine(dir, names.Select(n => n.Equals(part, StringComparison.OrdinalIgnoreCase) ? n : Path.GetFileNameWithoutExtension(n)).FirstOrDefault(n => n.Equals(part, StringComparison.OrdinalIgnoreCase)) ?? part);
			}
			return dir;
		}

		static GameObject NewAsset(string name)
		{
			return new GameObject(name, true);
		}

		static GameObject ReadPrefab(string file, string name)
		{
			List<Transform> stack = new List<Transform>();
			GameObject root = null;
			Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();
			List<KeyValuePair<GameObject, string>> fields = new List<KeyValuePair<GameObject, string>>();
			bool was = Host.creatingAsset;
			Host.creatingAsset = true;
			try
			{
				foreach (string raw in File.ReadAllLines(file))
				{
					string line = raw.TrimEnd();
					if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#"))
					{
						continue;
					}
					int depth = (line.Length - line.TrimStart().Length) / 2;
					string[] parts = line.Trim().Split(new[] { ':' }, 2);
					GameObject go = new GameObject(parts[0].Trim(), true);
					named.TryAdd(go.name, go);
					if (root == null)
					{
						root = go;
						root.name = name;
					}
					else
					{
						while (stack.Count > depth)
						{
							stack.RemoveAt(stack.Count - 1);
						}
						go.transform.SetParentSilently(stack[stack.Count - 1]);
					}
					stack.Add(go.transform);
					if (parts.Length > 1)
					{
						foreach (string type in parts[1].Split(',').Select(s => s.Trim()).Where(s => s.Length > 0))
						{
							if (type.StartsWith("tag="))
							{
								go.tag = type.Substring(4);
								continue;
							}
							if (type.StartsWith("layer="))
							{
								go.layer = int.Parse(type.Substring(6), System.Globalization.CultureInfo.InvariantCulture);
								continue;
							}
							if (type.Contains('='))
							{
								fields.Add(new KeyValuePair<GameObject, string>(go, type));
								continue;
							}
							Type t = Host.FindType(type) ?? Host.FindType("UnityEngine." + type);
							if (t == null)
							{
								Debug.LogError("Prefab " + file + ": no type " + type);
								continue;
							}
							go.AddComponent(t);
						}
					}
				}
				// Script.field=Value, once every object of the prefab stands (an engine component's setting is a property)
				foreach (KeyValuePair<GameObject, string> entry in fields)
				{
					string[] sides = entry.Value.Split(new[] { '=' }, 2);
					int dot = sides[0].LastIndexOf('.');
					Component script = dot < 0 ? null : entry.Key.GetComponent(sides[0].Substring(0, dot));
					System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
					System.Reflection.FieldInfo f = script == null ? null : script.GetType().GetField(sides[0].Substring(dot + 1), flags);
					System.Reflection.PropertyInfo p = script == null || f != null ? null : script.GetType().GetProperty(sides[0].Substring(dot + 1), flags);
					Type type = f != null ? f.FieldType : p != null && p.CanWrite ? p.PropertyType : null;
					if (type == null)
					{
						Debug.LogError("Prefab " + file + ": no field " + sides[0]);
						continue;
					}
					Type element = type.IsArray ? type.GetElementType() : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
					object value;
					if (element == null)
					{
						value = Resources.PrefabValue(sides[1], type, root, named);
					}
					else
					{
						System.Collections.IList values = (System.Collections.IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
						foreach (string item in sides[1].Split(';'))
						{
							values.Add(Resources.PrefabValue(item.Trim(), element, root, named));
						}
						Array array = Array.CreateInstance(element, values.Count);
						values.CopyTo(array, 0);
						value = type.IsArray ? array : values;
					}
					if (f != null)
					{
						f.SetValue(script, value);
					}
					else
					{
						p.SetValue(script, value);
					}
				}
				if (root != null)
				{
					Host.GiveUnset(root);
				}
			}
			finally
			{
				Host.creatingAsset = was;
			}
			return root ?? Resources.NewAsset(name);
		}

		// a prefab's saved value: an object of the prefab by name or path from the root (or its component of the
		// field's type), else an asset under Resources/; a number, bool, string or enum as written
		static object PrefabValue(string text, Type type, GameObject root, Dictionary<string, GameObject> named)
		{
			if (type == typeof(string))
			{
				return text;
			}
			if (type.IsEnum)
			{
				return Enum.Parse(type, text);
			}
			if (type == typeof(LayerMask))
			{
				return (LayerMask)int.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
			}
			if (type == typeof(Vector3))
			{
				float[] xyz = text.Split(' ').Select(s => float.Parse(s, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
				return new Vector3(xyz[0], xyz[1], xyz[2]);
			}
			// a [Serializable] class of the game's: its fields as name:value, apart by spaces
			if (type.IsClass && type.IsSerializable && !typeof(Object).IsAssignableFrom(type))
			{
				object made = Activator.CreateInstance(type);
				GameObject.FillSerialized(made, 1);
				foreach (string[] pair in text.Split(' ').Select(s => s.Split(new[] { ':' }, 2)))
				{
					System.Reflection.FieldInfo f = type.GetField(pair[0]);
					f.SetValue(made, Resources.PrefabValue(pair[1], f.FieldType, root, named));
				}
				return made;
			}
			if (!typeof(Object).IsAssignableFrom(type))
			{
				return Convert.ChangeType(text, type, System.Globalization.CultureInfo.InvariantCulture);
			}
			GameObject go;
			if (!named.TryGetValue(text, out go))
			{
				Transform t = root.transform.Find(text);
				go = t == null ? null : t.gameObject;
			}
			if (go == null)
			{
				return Resources.Load(text, type);
			}
			return type.IsAssignableFrom(typeof(GameObject)) ? go : (object)go.GetComponent(type);
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			return new T[0];
		}

		public static Object[] LoadAll(string path)
		{
			return new Object[0];
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			return new AsyncOperation { done = true };
		}
	}
}
