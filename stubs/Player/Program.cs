// The start: plays the host's part. Creates a GameObject holding the named scripts of the game, runs the
// frame loop until Application.Quit or --frames, then prints what the screen shows, the scene and the prefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Player
{
	public static class Program
	{
		static readonly string[] startScripts = { "GlobalScript", "SceneLoader", "HintsLoader", "ServerDataManage", "TimerManager", "TimerNotification", "FacebookManager" };

		public static int Main(string[] args)
		{
			int frames = 300;
			string inputFile = null;
			List<string> scripts = new List<string>();
			for (int i = 0; i < args.Length; i++)
			{
				switch (args[i])
				{
				case "--frames":
					frames = int.Parse(args[++i], CultureInfo.InvariantCulture);
					break;
				case "--input":
					inputFile = args[++i];
					break;
				case "--prefs":
					Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.GetFullPath(args[++i]));
					break;
				case "--help":
					Console.WriteLine("usage: Player [--frames N] [--input FILE] [--prefs FILE] [Script ...]");
					return 0;
				default:
					scripts.Add(args[i]);
					break;
				}
			}
			Assembly game = Assembly.Load("Assembly-CSharp");
			if (scripts.Count == 0)
			{
				scripts.AddRange(Program.startScripts.Where(s => game.GetType(s) != null));
				if (scripts.Count == 0)
				{
					Console.Error.WriteLine("the scripts that begin the game (" + string.Join(", ", Program.startScripts) + ") are not in the build yet: name a script to run");
					return 2;
				}
			}
			List<Type> types = new List<Type>();
			foreach (string name in scripts)
			{
				Type t = game.GetType(name);
				if (t == null || !typeof(Component).IsAssignableFrom(t))
				{
					Console.Error.WriteLine("no script named " + name + " in the game");
					return 2;
				}
				types.Add(t);
			}
			Host.Reset("GameStartVideo");
			if (inputFile != null)
			{
				Program.ScriptInput(File.ReadAllLines(inputFile));
			}
			GameObject root = Host.CreateObject(types.Count == 1 ? types[0].Name : "Game", types.ToArray());
			Program.GiveToolkits(root);
			Host.Run(frames);
			PlayerPrefs.Save();
			Program.PrintScreen();
			Console.WriteLine("== scene: " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
			Console.WriteLine("== frames: " + Time.frameCount + (Host.quitRequested ? " (quit)" : ""));
			Console.WriteLine("== prefs");
			foreach (KeyValuePair<string, object> kv in PlayerPrefs.All())
			{
				Console.WriteLine(kv.Key + " = " + Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
			}
			return 0;
		}

		static void ScriptInput(string[] lines)
		{
			Dictionary<int, List<string[]>> byFrame = new Dictionary<int, List<string[]>>();
			foreach (string line in lines)
			{
				string[] parts = line.Trim().Split(new[] { ' ' }, 3);
				if (parts.Length < 2 || parts[0].StartsWith("#"))
				{
					continue;
				}
				int frame = int.Parse(parts[0], CultureInfo.InvariantCulture);
				if (!byFrame.ContainsKey(frame))
				{
					byFrame[frame] = new List<string[]>();
				}
				byFrame[frame].Add(parts);
			}
			Host.FrameStarting += frame =>
			{
				List<string[]> due;
				if (!byFrame.TryGetValue(frame, out due))
				{
					return;
				}
				foreach (string[] p in due)
				{
					string arg = p.Length > 2 ? p[2] : string.Empty;
					switch (p[1])
					{
					case "tap":
						string[] xy = arg.Split(' ');
						Input.ScriptTap(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
						break;
					case "key":
						Input.ScriptKey((KeyCode)Enum.Parse(typeof(KeyCode), arg));
						break;
					case "text":
						Input.ScriptText(arg);
						break;
					}
				}
			};
		}

		// the scene would hand each script its UI toolkits: an unset UIToolkit field gets one of its own
		static void GiveToolkits(GameObject root)
		{
			foreach (MonoBehaviour script in root.GetComponents<MonoBehaviour>())
			{
				foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
				{
					if (f.FieldType == typeof(UIToolkit) && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && f.GetValue(script) as UIToolkit == null)
					{
						GameObject holder = new GameObject(f.Name);
						holder.transform.parent = root.transform;
						f.SetValue(script, holder.AddComponent<UIToolkit>());
					}
				}
			}
		}

		static void PrintScreen()
		{
			Console.WriteLine("== screen " + Screen.width + "x" + Screen.height);
			foreach (GUI.Entry e in GUI.LastFrame)
			{
				Console.WriteLine(e.ToString());
			}
			foreach (UIObject o in UIObject.Live())
			{
				if (o.isLetter || !o.shown || o is UIAbstractContainer)
				{
					continue;
				}
				Rect r = o.screenRect;
				string rect = string.Format(CultureInfo.InvariantCulture, "({0:0.#;-0.#;0}, {1:0.#;-0.#;0}, {2:0.#;-0.#;0}, {3:0.#;-0.#;0})", r.x, r.y, r.width, r.height);
				UITextInstance text = o as UITextInstance;
				UISprite sprite = o as UISprite;
				if (text != null)
				{
					Console.WriteLine("UIText " + rect + " \"" + text.text + "\"");
				}
				else if (sprite != null)
				{
					Console.WriteLine(o.GetType().Name + " " + rect + " " + sprite.spriteName + (string.IsNullOrEmpty(sprite.Name) ? "" : " (" + sprite.Name + ")"));
				}
			}
		}
	}
}
