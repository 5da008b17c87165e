using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests
{
	static class PlayerRuns
	{
		// A user's run of the Player (the default start and its menu, taps, prefs and the server's
		// answers: the new player's, with those given as name/text pairs over them); the world stays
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
			// a script of the menu's scene, or "NAME Script,..." for the scene NAME (a level's)
			string[] menu = Array.FindAll(scene, s => !s.Contains(' '));
			if (menu.Length > 0)
			{
				args.Add("--scene");
				args.Add("MenuHome");
				args.Add(string.Join(",", menu));
			}
			foreach (string level in Array.FindAll(scene, s => s.Contains(' ')))
			{
				args.Add("--scene");
				args.AddRange(level.Split(' '));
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
