using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	static class PlayerRuns
	{
		public const string Returning = "IsStartingTut\tint\t0\nTutStep\tint\t5\nN\tstring\tArjun\n";

		// A returning player's run: past the starting tutorial, named Arjun, on the day the answers were recorded.
		public static string PlayReturning(int frames, string taps, string[] scene, params string[] answers)
		{
			string[] more = new[] { "GetServerTime", "2026-12-13 10:00:00", "GetRequestProfile", "{\"data\": {\"name\": \"Arjun\"}}" };
			return PlayerRuns.Play(frames, PlayerRuns.Returning, taps, scene, more.Concat(answers).ToArray());
		}

		// The missions' answer: each given episode's statuses (1 won, 0 open, 2 locked), its other missions and
		// the other of the ten episodes locked.
		public static string Missions(params string[] episodes)
		{
			List<string> all = new List<string>();
			for (int e = 0; e < 10; e++)
			{
				List<string> missions = new List<string>(e < episodes.Length ? episodes[e].Split('.') : new string[0]);
				while (missions.Count < 25)
				{
					missions.Add("2");
				}
				all.Add("\"" + string.Join(".", missions) + "\"");
			}
			return "{\"missionStatus\": [" + string.Join(", ", all) + "]}";
		}

		// A user's run of the Player (the default start and its menu, taps, prefs, the scenes' objects and the
		// server's answers: the new player's, with those given as name/text pairs over them); the world stays
		// as the run left it.
		public static string Play(int frames, string prefs, string taps, string[] scene, params string[] answers)
		{
			string dir = Directory.CreateTempSubdirectory("menu").FullName;
			string server = Path.Combine(dir, "server");
			Directory.CreateDirectory(server);
			foreach (string f in Directory.GetFiles(Path.Combine(Resources.Root, "..", "stubs", "GameServer", "NewPlayer")))
			{
				File.Copy(f, Path.Combine(server, Path.GetFileName(f)));
			}
			for (int i = 0; i < answers.Length; i += 2)
			{
				File.WriteAllText(Path.Combine(server, answers[i] + ".txt"), answers[i + 1]);
			}
			string prefsFile = Path.Combine(Path.GetTempPath(), "menu.prefs");
			if (prefs != null)
			{
				File.WriteAllText(prefsFile, prefs);
			}
			File.WriteAllText(Path.Combine(dir, "input"), taps.Replace(";", "\n"));
			List<string> args = new List<string> { "--frames", frames.ToString(), "--server", server, "--prefs", prefsFile, "--input", Path.Combine(dir, "input") };
			// "NAME Script,..." is another scene's objects; a plain script name is one of the menu's
			string[] menu = Array.FindAll(scene, s => !s.Contains(' '));
			foreach (string other in Array.FindAll(scene, s => s.Contains(' ')))
			{
				args.Add("--scene");
				args.AddRange(other.Split(' '));
			}
			if (menu.Length > 0)
			{
				args.Add("--scene");
				args.Add("MenuHome");
				args.Add(string.Join(",", menu));
			}
			StringWriter output = new StringWriter();
			TextWriter console = Console.Out;
			Console.SetOut(output);
			try
			{
				Assert.Equal(0, Player.Program.Main(args.ToArray()));
			}
			finally
			{
				Console.SetOut(console);
			}
			Assert.DoesNotContain("Exception", output.ToString());
			return output.ToString();
		}
	}
}
