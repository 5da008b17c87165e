// Stand-in of the Unity engine (the host): Resources. A file under Resources/ at the asked path gives a
// TextAsset (.txt .csv .json .xml .bytes) or a prefab (.prefab: the components on its root and children);
// an image file (.png .jpg .psd .tga) a blank Texture2D;
// any other path gives a blank placeholder of the asked type, or a blank GameObject named after the path.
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
			string basePath = Path.Combine(Resources.Root, path.Replace('\\', '/'));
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
			if (!typeof(Object).IsAssignableFrom(type) || type.IsAbstract || typeof(Component).IsAssignableFrom(type))
			{
				return null;
			}
			Object placeholder = (Object)Activator.CreateInstance(type, true);
			placeholder.name = name;
			return placeholder;
		}

		static GameObject NewAsset(string name)
		{
			return new GameObject(name, true);
		}

		static GameObject ReadPrefab(string file, string name)
		{
			List<Transform> stack = new List<Transform>();
			GameObject root = null;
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
			}
			finally
			{
				Host.creatingAsset = was;
			}
			return root ?? Resources.NewAsset(name);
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
