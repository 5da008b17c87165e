/*
 * Checks that ServerDataManage fetches the player's start-up data over HTTP. The test puts static
 * state into known values, registers fixed answers, steps the host until the fetched flag is set,
 * then checks the parsed values and the requested path.
 */
using System.Diagnostics;
using GameServer;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class ServerTests : Frames
	{
		/// <summary>
		/// Steps the host and sleeps 5 ms between polls while answers arrive; after 10 s it gives
		/// up, so a stalled fetch fails the asserts instead of hanging.
		/// </summary>
		static void RunUntil(System.Func<bool> done)
		{
			Stopwatch clock = Stopwatch.StartNew();
			while (!done() && clock.ElapsedMilliseconds < 10000)
			{
				Host.Step();
				System.Threading.Thread.Sleep(5);
			}
		}

		[Fact]
		public void PlayersDataIsFetchedFromTheServerAtTheStart()
		{
			// Resets the statics that the answers are expected to change, so old values cannot
			// pass the asserts.
			GlobalScript._serverDataFetched = false;
			ServerDataParser.energyTimerFmServer = -1;
			AppPrefsNew.SetString("UID", "device-1");
			using (StandInServer server = new StandInServer("http://game-api.example"))
			{
				server.Answer("/TimeSinceUpdate", "120");
				server.Answer("/UserGameDataNew", "{\"engTm\": 30}");
				server.Answer("/GetRequestProfile", "{\"data\": {\"name\": \"Ajax\"}}");
				Make("Server", typeof(ServerDataManage));
				RunUntil(() => GlobalScript._serverDataFetched);
				Assert.True(GlobalScript._serverDataFetched);
				Assert.Equal(120, GlobalScript.lastSaveCallTimeInSec);
				Assert.Equal(30, ServerDataParser.energyTimerFmServer);
				Assert.Equal("Ajax", NotificationScreenScript.playername);
				Assert.Contains("/UserGameDataNew?device_id=device-1", server.Received);
			}
		}
	}
}
