using System;
using System.IO;
using Xunit;

namespace Tests
{
	public class StartTests : Frames
	{
		// the default start as a user runs it: the new player's answers from the shipped folder, then the menu
		[Fact]
		public void TheStartFetchesTheNewPlayersDataAndOpensTheMenu()
		{
			StringWriter output = new StringWriter();
			TextWriter console = Console.Out;
			Console.SetOut(output);
			try
			{
				Assert.Equal(0, Player.Program.Main(new[] { "--frames", "90" }));
			}
			finally
			{
				Console.SetOut(console);
			}
			string log = output.ToString();
			Assert.Contains(">> Populated!!!", log);
			Assert.Contains("== scene: MenuHome", log);
			Assert.Matches("\n/GetRequestProfile\\?device_id=\\w+", log);
			Assert.NotNull(UnityEngine.Object.FindObjectOfType<LoadPrefabInStore>());
		}
	}
}
