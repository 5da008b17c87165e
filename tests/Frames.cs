using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	// Every test starts as a fresh start of the game: an empty world on the engine stand-in, no prefs file
	// (a Player run names its own), and the game's static fields (and those of the libraries it calls) back
	// at their first values.
	public abstract class Frames : IDisposable
	{
		/// <summary>
		/// Holds one static field's first value. A dictionary also keeps its keys and values in
		/// matching order, an array keeps a shallow clone, and any other list keeps its items.
		/// </summary>
		sealed class Saved
		{
			internal FieldInfo field;

			internal object value;

			internal object[] contents;

			internal object[] keys;

			internal Array array;
		}

		static List<Saved> firstValues;

		protected Frames()
		{
			Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", null);
			Host.Reset();
			if (Frames.firstValues == null)
			{
				// The snapshot is taken once per process, after Host.Reset; every later test
				// restores from this same list.
				Frames.firstValues = Frames.Snapshot();
			}
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", null);
			Host.Reset();
			Frames.Restore();
		}

		static IEnumerable<Assembly> GameAssemblies()
		{
			Assembly game = typeof(GlobalScript).Assembly;
			yield return game;
			foreach (AssemblyName name in game.GetReferencedAssemblies())
			{
				Assembly a = Assembly.Load(name);
				if (a != typeof(Host).Assembly && !a.GlobalAssemblyCache && a.Location.Contains("/bin/") && !name.Name.StartsWith("System") && !name.Name.StartsWith("Newtonsoft"))
				{
					yield return a;
				}
			}
		}

		static List<Saved> Snapshot()
		{
			List<Saved> saved = new List<Saved>();
			foreach (Assembly a in Frames.GameAssemblies())
			{
				foreach (Type t in a.GetTypes())
				{
					if (t.IsGenericTypeDefinition)
					{
						continue;
					}
					foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (f.IsLiteral)
						{
							continue;
						}
						object v;
						try
						{
							v = f.GetValue(null);
						}
						catch (TargetInvocationException)
						{
							// A field whose read throws TargetInvocationException is left out of
							// the snapshot and is never restored.
							continue;
						}
						Saved s = new Saved { field = f, value = v };
						if (v is IDictionary)
						{
							IDictionary d = (IDictionary)v;
							s.keys = new object[d.Count];
							s.contents = new object[d.Count];
							d.Keys.CopyTo(s.keys, 0);
							d.Values.CopyTo(s.contents, 0);
						}
						else if (v is Array)
						{
							s.array = (Array)((Array)v).Clone();
						}
						else if (v is IList)
						{
							IList l = (IList)v;
							s.contents = new object[l.Count];
							l.CopyTo(s.contents, 0);
						}
						saved.Add(s);
					}
				}
			}
			return saved;
		}

		static void Restore()
		{
			foreach (Saved s in Frames.firstValues)
			{
				// Setting a static readonly field by reflection throws on current .NET. Such
				// fields keep their object and only get their contents back below.
				if (!s.field.IsInitOnly)
				{
					s.field.SetValue(null, s.value);
				}
				if (s.keys != null)
				{
					IDictionary d = (IDictionary)s.value;
					d.Clear();
					for (int i = 0; i < s.keys.Length; i++)
					{
						d[s.keys[i]] = s.contents[i];
					}
				}
				else if (s.array != null)
				{
					// Copies into the saved array object itself, so any holder of that array sees
					// the first contents again.
					Array.Copy(s.array, (Array)s.value, s.array.Length);
				}
				else if (s.contents != null)
				{
					IList l = (IList)s.value;
					// The list is refilled in place rather than replaced, which also covers lists
					// in readonly fields.
					l.Clear();
					foreach (object o in s.contents)
					{
						l.Add(o);
					}
				}
			}
		}

		protected static GameObject Make(string name, params Type[] scripts)
		{
			return Host.CreateObject(name, scripts);
		}

		// an object under parent, at a world position
		protected static GameObject Child(GameObject parent, string name, Vector3 at)
		{
			GameObject g = new GameObject(name);
			g.transform.parent = parent.transform;
			g.transform.position = at;
			return g;
		}

		// a user's tap on the middle of a UIToolkit sprite or button, and the frames it takes
		protected static void Tap(UIObject o)
		{
			Rect r = o.screenRect;
			Input.ScriptTap(r.center.x, r.center.y);
			Host.Run(3);
		}
	}
}
