using UnityEngine;
using Xunit;
using Hashtable = ExitGames.Client.Photon.Hashtable;

namespace Tests
{
	// Two clients of the in-process Photon server in one run: usePhoton.instance and
	// MultiplayerGameMode._photon are pointed at the client that acts.
	public class MultiplayerRoomTests : Frames
	{
		static usePhoton Client(string name)
		{
			usePhoton photon = ((GameObject)Object.Instantiate(Resources.Load("UsePhoton"))).GetComponent<usePhoton>();
			usePhoton.instance = photon;
			MultiplayerGameMode._photon = photon;
			photon.namePlayer = name;
			photon.Player = Make("Player" + name).transform;
			photon._Gamemode = Object.FindObjectOfType<MultiplayerGameMode>();
			photon.StartGame();
			Host.Run(1);
			photon.createOrJoinRoom();
			if (MultiplayerStart.joinorcreate == MultiplayerCondition.JOIN)
				photon.SendMessage("JoinRoom", MultiplayerStart.roomname);
			else
				photon.SendMessage("CreateGame", name + "~" + System.Guid.NewGuid());
			Host.Run(2);
			return photon;
		}

		static usePhoton Arena()
		{
			area arena = Make("area", typeof(area)).GetComponent<area>();
			arena.RandomPoints = new GameObject[] { Make("point") };
			Make("mode", typeof(MultiplayerGameMode));
			AIBotsGenerator bots = Make("bots", typeof(AIBotsGenerator)).GetComponent<AIBotsGenerator>();
			bots.BOTPrefeb = Make("bot", typeof(AILocal), typeof(AIVision));
			bots.BotsCount = 2;
			Host.Run(1);
			return Client("A");
		}

		[Fact]
		public void CreatingARoomShowsThePlayerWithBotsOnTeams()
		{
			usePhoton a = Arena();
			Assert.True(a.readyToConnectToRoom && a.ShowPlayer);
			Assert.Equal("A", a.GameInstance.PlayerLocal.team);
			Assert.Equal("B", a.GameInstance.LocalPlayer.AIlocal[0].Team);
			Assert.Equal("A", a.GameInstance.LocalPlayer.AIlocal[1].Team);
			Assert.Equal(2, (int)a.GameInstance.CurrentRoom.CustomProperties["2"]);
			a.DestroyProperly();
		}

		[Fact]
		public void ASecondPlayerJoinsAndTheEventsGoRound()
		{
			usePhoton a = Arena();
			usePhoton b = Client("B");
			GamePlayer aOnB = (GamePlayer)b.GameInstance.CurrentRoom.GetPlayer(1);
			Assert.True(a.enemyArrived && b.enemyArrived);
			Assert.Equal("A", aOnB.remote.team);
			Assert.Equal("B", ((GamePlayer)a.GameInstance.CurrentRoom.GetPlayer(2)).remote.team);

			usePhoton.instance = a;
			a.GameInstance.LocalPlayer.AIlocal[0].SetFire(true);
			Hashtable score = new Hashtable();
			score.Add("tp", 5);
			a.GameInstance.PlayerLocal.SendScoreInGame(score);
			Host.Run(2);
			Assert.True(aOnB.AIremote[0].fire);
			Assert.Equal(5, aOnB.remote.totalPoints);

			b.DestroyProperly();
			Host.Run(2);
			Assert.True(WonMultiPlayer.playerLeft);
			a.DestroyProperly();
		}
	}
}
