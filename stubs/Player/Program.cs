// The start: plays the host's part. Starts the game's server stand-in on a folder of answers, creates a
// GameObject holding the named scripts of the game (and those of a loaded scene named by --scene), runs the
// frame loop at 1/30 s of wall time a frame until Application.Quit or --frames, then prints what the screen
// shows, the scene, the prefs and the requests the server received.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using GameServer;
using UnityEngine;

namespace Player
{
	public static class Program
	{
		static readonly string[] startScripts = { "GlobalScript", "SceneLoader", "HintsLoader", "ServerDataManage", "TimerManager", "TimerNotification", "FacebookManager", "DeviceUUID", "RuntimePlayerSettings", "EvnoRenAds", "PBFireBaseAnalytics", "InApp" };

		public static int Main(string[] args)
		{
			int frames = 300;
			string inputFile = null;
			string answers = Path.Combine(AppContext.BaseDirectory, "NewPlayer");
			List<string> scripts = new List<string>();
			List<KeyValuePair<string, Type[]>> scenes = new List<KeyValuePair<string, Type[]>>();
			Assembly game = Assembly.Load("Assembly-CSharp");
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
				case "--server":
					answers = args[++i];
					break;
				case "--scene":
					string scene = args[++i];
					Type[] held = Program.FindScripts(game, args[++i].Split(','));
					if (held == null)
					{
						return 2;
					}
					scenes.Add(new KeyValuePair<string, Type[]>(scene, held));
					break;
				case "--help":
					Console.WriteLine("usage: Player [--frames N] [--input FILE] [--prefs FILE] [--server DIR] [--scene NAME Script,...] [Script ...]");
					return 0;
				default:
					scripts.Add(args[i]);
					break;
				}
			}
			bool defaultStart = scripts.Count == 0;
			if (defaultStart)
			{
				scripts.AddRange(Program.startScripts);
				if (!scenes.Any(s => s.Key == "MenuHome"))
				{
					scenes.Add(new KeyValuePair<string, Type[]>("MenuHome", new[] { typeof(LoadPrefabInStore) }));
				}
			}
			Type[] types = Program.FindScripts(game, scripts);
			if (types == null)
			{
				return 2;
			}
			Host.Reset("GameStartVideo");
			if (inputFile != null)
			{
				Program.ScriptInput(File.ReadAllLines(inputFile));
			}
			// as the first scene does when its video ends: the menu loads once the player's data is in
			Action<int> menu = null;
			menu = frame =>
			{
				if (GlobalScript._serverDataFetched)
				{
					Host.FrameStarting -= menu;
					SceneLoader.setParameters(true, SplashType.Splash, FadingStatus.FadeIn, "MenuHome");
				}
			};
			if (defaultStart)
			{
				Host.FrameStarting += menu;
			}
			// Unlike Unity, where a loaded scene brings its own saved objects, a scene here holds
			// only the scripts given for its name with --scene (or the MenuHome default). Each
			// entry with that name makes one new object every time the scene loads, so naming a
			// scene twice makes two objects.
			UnityEngine.SceneManagement.SceneManager.sceneLoaded += (loaded, mode) =>
			{
				foreach (KeyValuePair<string, Type[]> s in scenes.Where(x => x.Key == loaded.name))
				{
					Program.Create(s.Value);
				}
			};
			using (StandInServer server = new StandInServer(ServerUrls.url_base))
			{
				foreach (string file in Directory.GetFiles(answers, "*.txt"))
				{
					server.Answer("/" + Path.GetFileNameWithoutExtension(file), File.ReadAllText(file));
				}
				Program.Create(types);
				Stopwatch clock = Stopwatch.StartNew();
				// Frames keep to wall time measured from the start: frame i is due i ×
				// Time.frameStep seconds in. With a 1/30 s step, frame 3 is due at 100 ms. After a
				// slow frame, the following frames skip the sleep until the loop has caught up.
				for (int i = 1; i <= frames && !Host.quitRequested; i++)
				{
					Host.Step();
					int wait = (int)(i * Time.frameStep * 1000f - clock.ElapsedMilliseconds);
					if (wait > 0)
					{
						Thread.Sleep(wait);
					}
				}
				PlayerPrefs.Save();
				Program.PrintScreen();
				Console.WriteLine("== scene: " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
				Console.WriteLine("== frames: " + Time.frameCount + (Host.quitRequested ? " (quit)" : ""));
				Console.WriteLine("== prefs");
				foreach (KeyValuePair<string, object> kv in PlayerPrefs.All())
				{
					Console.WriteLine(kv.Key + " = " + Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
				}
				Console.WriteLine("== requests");
				foreach (string request in server.Received)
				{
					Console.WriteLine(Uri.UnescapeDataString(request));
				}
			}
			return 0;
		}

		// a script of the game, or a component of the engine or of a library it uses, by name
		static Type[] FindScripts(Assembly game, IEnumerable<string> names)
		{
			List<Type> types = new List<Type>();
			Assembly[] assemblies = new[] { game }.Concat(game.GetReferencedAssemblies().Select(Assembly.Load)).ToArray();
			foreach (string name in names)
			{
				Type t = assemblies.Select(a => a.GetType(name) ?? a.GetType("UnityEngine." + name)).FirstOrDefault(x => x != null);
				if (t == null || t.IsAbstract || !typeof(Component).IsAssignableFrom(t))
				{
					Console.Error.WriteLine("no script named " + name + " in the game");
					return null;
				}
				types.Add(t);
			}
			return types.ToArray();
		}

		// as a scene holds them: one object with the scripts, its toolkits given before it wakes
		static GameObject Create(Type[] types)
		{
			return Host.CreateObject(types.Length == 1 ? types[0].Name : "Game", Host.GiveUnset, types);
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
					case "drag":
						float[] d = arg.Split(' ').Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray();
						Input.ScriptDrag(d[0], d[1], d[2], d[3], (int)d[4]);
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
