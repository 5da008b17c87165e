/*
 * Builds the arena's objects in code, connects one or two Photon clients through the same steps
 * the game's own scripts take, and asserts on what each side then sees: room properties, teams,
 * bots, joining, rewards, hits, the result screen and a bot's choice of target. Arena setup runs
 * before Client, so MultiplayerStart finds the arena already in place. A second Client call is
 * given the first client, so that client is hidden while the second joins. Most tests that make
 * clients call DestroyProperly on each at the end, and many expect Host.exceptionCount to stay at
 * zero.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Hashtable = ExitGames.Client.Photon.Hashtable;

namespace Tests
{
	// Two clients of the in-process Photon server in one run: usePhoton.instance and
	// MultiplayerGameMode._photon are pointed at the client that acts.
	public class MultiplayerRoomTests : Frames
	{
		// As MultiArenaSelectionScript.playGame and then SceneLoader do: the Photon helper connects,
		// a room is picked and MultiplayerStart creates or joins it. MultiplayerStart finds its
		// usePhoton and player by type and tag, so the other client's are off meanwhile.
		static usePhoton Client(string name, usePhoton other)
		{
			usePhoton photon = ((GameObject)Object.Instantiate(Resources.Load("UsePhoton"))).GetComponent<usePhoton>();
			MultiplayerGameMode._photon = photon;
			photon.namePlayer = name;
			photon.StartGame();
			// One frame runs between starting the connection and any room step.
			Host.Run(1);
			if (other)
			{
				other.gameObject.SetActive(false);
				other.Player.tag = "Untagged";
			}
			// The player is named "Player" plus the client's name, for example "PlayerA" for the
			// first client, and its FirstAnimatorScript is added disabled through Idle.
			Idle("Player" + name, typeof(FirstAnimatorScript)).tag = "Player";
			photon.createOrJoinRoom();
			Object.FindObjectOfType<MultiplayerStart>().StartGame();
			// The first client comes back on only after MultiplayerStart.StartGame has run, and
			// its player keeps the "Untagged" tag, so later tag lookups find the newest player
			// only.
			if (other)
				other.gameObject.SetActive(true);
			Host.Run(2);
			return photon;
		}

		// The player's and camera's own scripts only take the positions MultiplayerStart hands them here.
		static GameObject Idle(string name, params System.Type[] scripts)
		{
			// Scripts are added while the object is inactive and each is disabled before the
			// object is reactivated, so OnEnable and Start never run; AddComponent on an active
			// object would enable the script at once.
			GameObject go = Make(name);
			go.SetActive(false);
			foreach (System.Type t in scripts)
				((Behaviour)go.AddComponent(t)).enabled = false;
			go.SetActive(true);
			return go;
		}

		// the arena's objects, as its scene holds them
		static void ArenaScene()
		{
			area arena = Make("area", typeof(area)).GetComponent<area>();
			// The arena gets a single random point, left at its default position.
			arena.RandomPoints = new GameObject[] { Make("point") };
			Make("mode", typeof(MultiplayerGameMode));
			AIBotsGenerator bots = Make("bots", typeof(AIBotsGenerator)).GetComponent<AIBotsGenerator>();
			bots.BOTPrefeb = Make("bot", typeof(AILocal), typeof(AIVision));
			// Two bots are made, which the tests read back as AIlocal[0] and AIlocal[1].
			bots.BotsCount = 2;
			Make("multi", typeof(MultiplayerStart));
			Make("ReverseTimer", typeof(GUIText));
			GameObject camera = Make("Camera", typeof(Camera));
			camera.tag = "MainCamera";
			// The camera hangs under a rig whose enemy_jiEnemy and ShooterGameCamera are added
			// disabled through Idle.
			camera.transform.parent = Idle("rig", typeof(enemy_jiEnemy), typeof(ShooterGameCamera)).transform;
			foreach (string pos in new string[] { "player_pos", "player_posEnemy" })
				Make("w1").transform.parent = Make(pos, typeof(playertype)).transform;
			Make("Enemy_positions_assaultEnemy");
			Make("spawnpts_assaultEnemy");
		}

		static usePhoton Arena()
		{
			ArenaScene();
			// One frame runs over the freshly built arena before the first client connects.
			Host.Run(1);
			return Client("A", null);
		}

		[Fact]
		public async System.Threading.Tasks.Task AConnectionLostAsTheArenaLoadsShowsTheNetworkErrorInsteadOfFreezingTheGame()
		{
			// The game's persistent objects must exist before SceneLoader is asked to load
			// anything.
			Make("Game", typeof(GlobalScript), typeof(SceneLoader), typeof(HintsLoader), typeof(FacebookManager));
			Host.Run(1);
			usePhoton photon = ((GameObject)Object.Instantiate(Resources.Load("UsePhoton"))).GetComponent<usePhoton>();
			photon.StartGame();
			// the arena's scene holds its objects and the player; the connection drops as it loads
			UnityEngine.SceneManagement.SceneManager.sceneLoaded += (scene, mode) =>
			{
				if (scene.name != "Arena")
					return;
				ArenaScene();
				Idle("Player", typeof(FirstAnimatorScript)).tag = "Player";
				// The disconnect comes right after the arena's objects and player exist, during
				// the load itself.
				photon.GameInstance.Disconnect();
			};
			// as MultiArenaSelectionScript.playGame starts the match's load
			BIOMenu.gameType = GameType.MultiPlayer;
			SceneLoader.setParameters(true, SplashType.BackGround, FadingStatus.FadeIn, "Arena", 38);
			// the frames run aside, so that a load that never hands a frame back fails the wait
			System.Threading.Tasks.Task run = System.Threading.Tasks.Task.Run(() => Host.RunSeconds(5));
			// WhenAny returns whichever task finishes first; if the ten-second delay wins,
			// Assert.Same fails, so a load that hangs fails the test instead of blocking it.
			Assert.Same(run, await System.Threading.Tasks.Task.WhenAny(run, System.Threading.Tasks.Task.Delay(10000)));
			// The expected outcome is the notification screen showing NetworkError.
			Assert.Equal(NotificationScreenTypes.NetworkError, NotificationScreenScript.instance.notificationType);
			Assert.Equal(0, Host.exceptionCount);
		}

		[Fact]
		public void CreatingARoomShowsThePlayerWithBotsOnTeams()
		{
			usePhoton a = Arena();
			Assert.True(a.readyToConnectToRoom && a.ShowPlayer);
			// The player is on team A, the first bot on B and the second bot on A, so the two bots
			// are split across the teams.
			Assert.Equal("A", a.GameInstance.PlayerLocal.team);
			Assert.Equal("B", a.GameInstance.LocalPlayer.AIlocal[0].Team);
			Assert.Equal("A", a.GameInstance.LocalPlayer.AIlocal[1].Team);
			// Room property "2" is expected to equal 2, the BotsCount set in ArenaScene.
			Assert.Equal(2, (int)a.GameInstance.CurrentRoom.CustomProperties["2"]);
			Assert.Equal(0, Host.exceptionCount);
			a.DestroyProperly();
		}

		[Fact]
		public void BotsAreStillPlacedWhenEverySpawnPointIsTaken()
		{
			// A collider on layer 8, at the same default position as the arena's only random
			// point, makes that point count as taken before the client connects.
			Make("Guard", typeof(BoxCollider)).layer = 8;
			usePhoton a = Arena();
			// Even with its point taken, the second bot is still expected at the origin.
			Assert.Equal(Vector3.zero, a.GameInstance.LocalPlayer.AIlocal[1].transform.position);
			Assert.Equal(0, Host.exceptionCount);
			a.DestroyProperly();
		}

		[Fact]
		public void ASecondPlayerJoinsTheRoomWithItsBots()
		{
			usePhoton a = Arena();
			usePhoton b = Client("B", a);
			// Actor number 1 is the first client, A, as seen from B's room.
			GamePlayer aOnB = (GamePlayer)b.GameInstance.CurrentRoom.GetPlayer(1);
			// joinorcreate is static, so it holds the choice made by the latest client, B.
			Assert.Equal(MultiplayerCondition.JOIN, MultiplayerStart.joinorcreate);
			Assert.True(a.enemyArrived && b.enemyArrived);
			Assert.Equal("A", aOnB.remote.team);
			Assert.Equal("B", ((GamePlayer)a.GameInstance.CurrentRoom.GetPlayer(2)).remote.team);
			Assert.NotNull(aOnB.AIremote[1]);

			b.DestroyProperly();
			// Two frames let B's departure reach A before the playerLeft flag is read.
			Host.Run(2);
			Assert.True(WonMultiPlayer.playerLeft);
			Assert.Equal(0, Host.exceptionCount);
			a.DestroyProperly();
		}

		[Fact]
		public void TheOtherPlayersNameShowsOnTheResultScreen()
		{
			usePhoton a = Arena();
			// The second client is named "Bob" so that its name can be told apart on A's result
			// screen.
			usePhoton b = Client("Bob", a);
			SettingsLanlerio.isMusic = false;
			Make("FacebookManager", typeof(FacebookManager));
			// as the HUD does when the match's time is up
			WonMultiPlayer.PrintScore();
			// Thirty frames give the result screen time to show its texts.
			Host.Run(30);
			Assert.Contains(UIObject.Live().OfType<UITextInstance>(), t => t.text == "Bob" && t.shown);
			Assert.Equal(0, Host.exceptionCount);
			a.DestroyProperly();
			b.DestroyProperly();
		}

		[Fact]
		public void TheResultScreenKeepsThePlayersOwnRankNotTheHumanOpponents()
		{
			// a player with no medals yet meets a human opponent of the sixth rank
			GlobalScript.RankIndexEnemy = 5;
			SettingsLanlerio.isMusic = false;
			Make("FacebookManager", typeof(FacebookManager));
			WonMultiPlayer.PrintScore();
			Host.RunSeconds(12);
			// RankIndex stays 0 although the opponent's RankIndexEnemy is 5.
			Assert.Equal(0, GlobalScript.RankIndex);
			Assert.Contains(UIObject.Live().OfType<UITextInstance>(), t => t.text == "250 more for next rank" && t.shown);
			// The opponent's rank name, rankNames[5], is expected on screen alongside the player's
			// own progress line.
			Assert.Contains(UIObject.Live().OfType<UITextInstance>(), t => t.text == GlobalScript.rankNames[5] && t.shown);
			Assert.Equal(0, Host.exceptionCount);
		}

		[Fact]
		public void ARoomThatStoppedWaitingIsNotJoined()
		{
			usePhoton a = Arena();
			Hashtable closed = new Hashtable();
			// Room property "8" is set to false on A's room.
			closed.Add("8", false);
			a.GameInstance.CurrentRoom.SetCustomProperties(closed, null, null);
			// Two frames let the property change reach the server before B looks for a room.
			Host.Run(2);
			usePhoton b = Client("B", a);
			Assert.Equal(MultiplayerCondition.CREATE, MultiplayerStart.joinorcreate);
			// B ends up alone in a room it created, with a player count of 1, and neither side
			// sees an enemy arrive.
			Assert.Equal(1, b.GameInstance.CurrentRoom.PlayerCount);
			Assert.False(a.enemyArrived || b.enemyArrived);
			a.DestroyProperly();
			b.DestroyProperly();
		}

		[Fact]
		public void AScoreAndABotsFireReachTheOtherSide()
		{
			usePhoton a = Arena();
			usePhoton b = Client("B", a);
			GamePlayer aOnB = (GamePlayer)b.GameInstance.CurrentRoom.GetPlayer(1);
			// A's bot and score act through usePhoton.instance, so it must point at A here.
			usePhoton.instance = a;
			a.GameInstance.LocalPlayer.AIlocal[0].SetFire(true);
			Hashtable score = new Hashtable();
			// The score table carries "tp" = 5, which B's copy of A is expected to show as
			// totalPoints.
			score.Add("tp", 5);
			a.GameInstance.PlayerLocal.SendScoreInGame(score);
			Host.Run(2);
			Assert.True(aOnB.AIremote[0].fire);
			Assert.Equal(5, aOnB.remote.totalPoints);
			a.DestroyProperly();
			b.DestroyProperly();
		}

		// an arena with one reward dropped at (0, 0, 5), as a soldier of the player's drops it where he falls
		static usePhoton ArenaWithAReward()
		{
			usePhoton a = Arena();
			Make("rewards", typeof(RewardsInitiator), typeof(RandomRewardsInitiator), typeof(CollectionUI));
			Host.Run(1);
			// The reward drops at (0, 0, 5), where the avatars in the reward tests are then moved.
			RewardsInitiator.instance.LocalInitiateRewards(new Vector3(0, 0, 5));
			return a;
		}

		// a player's avatar as the arena holds it: a kinematic body on layer 8
		static GameObject Avatar(string name, params System.Type[] scripts)
		{
			// The Rigidbody and SphereCollider come first, and the caller's scripts are added
			// after them.
			GameObject avatar = Make(name, new[] { typeof(Rigidbody), typeof(SphereCollider) }.Concat(scripts).ToArray());
			avatar.layer = 8;
			// A kinematic body is unaffected by gravity and forces, so it stays where the test
			// puts it while still touching the reward.
			avatar.GetComponent<Rigidbody>().isKinematic = true;
			return avatar;
		}

		[Fact]
		public void ARewardDroppedInTheArenaIsCollectedByThePlayerWalkingOnIt()
		{
			usePhoton a = ArenaWithAReward();
			GameObject reward = RewardsInitiator.instance.RewardsObject[0];
			// Room property "7" reads 1 after the single dropped reward.
			Assert.Equal(1, (int)a.GameInstance.CurrentRoom.CustomProperties["7"]);
			GameObject walker = Avatar("Walker", typeof(PlayerLocal));
			// Medals and coins are recorded before the walk, so that any gain can be detected
			// afterwards.
			int medals = ScoreMultiplayer.Medals, coins = ScoreMultiplayer.Coins;
			walker.transform.position = new Vector3(0, 0, 5);
			Host.Run(2);
			// Unity's == treats a destroyed object as null.
			Assert.True(reward == null);
			// Assert.Null checks a real null reference, so the slot in RewardsObject must be
			// cleared, not merely left pointing at a destroyed object.
			Assert.Null(RewardsInitiator.instance.RewardsObject[0]);
			Assert.True(ScoreMultiplayer.Medals > medals || ScoreMultiplayer.Coins > coins);
			a.DestroyProperly();
		}

		[Fact]
		public void ARewardAnotherPlayerWalksOnIsNotCreditedHere()
		{
			usePhoton a = ArenaWithAReward();
			// his avatar, as this client shows it, holds no PlayerLocal
			GameObject other = Avatar("Other");
			int medals = ScoreMultiplayer.Medals, coins = ScoreMultiplayer.Coins;
			other.transform.position = new Vector3(0, 0, 5);
			Host.Run(2);
			// The reward's entry stays in place and neither count changes.
			Assert.NotNull(RewardsInitiator.instance.RewardsObject[0]);
			Assert.True(ScoreMultiplayer.Medals == medals && ScoreMultiplayer.Coins == coins);
			a.DestroyProperly();
		}

		static SoldierDamageControl Soldier(Transform player, int layer)
		{
			SoldierDamageControl soldier = Make("Soldier", typeof(AudioSource), typeof(SoldierDamageControl)).GetComponent<SoldierDamageControl>();
			soldier.gameObject.layer = layer;
			// The soldier is parented under the given player transform, and its layer comes from
			// the caller.
			soldier.transform.parent = player;
			soldier.horseman = Make("Horse", typeof(Horseman)).GetComponent<Horseman>();
			return soldier;
		}

		[Fact]
		public void AHitOnTheOtherPlayersCopyCostsHisSoldierLife()
		{
			usePhoton a = Arena();
			usePhoton b = Client("B", a);
			// B's own soldier sits under B's player on layer 8, while A's copy of B gets its
			// soldier on layer 0.
			SoldierDamageControl own = Soldier(b.Player, 8);
			SoldierDamageControl copy = Soldier(((GamePlayer)a.GameInstance.CurrentRoom.GetPlayer(2)).remote.transform, 0);
			Host.Run(1);
			float life = own.life;

			Hashtable hit = new Hashtable();
			hit.Add("D", 1f);
			hit.Add("P", "A");
			hit.Add("A", false);
			// The hit is sent to the copy on A's side only; B's own soldier is expected to lose
			// life once the hit travels over the network.
			copy.gameObject.SendMessage("HitSoldier", hit, SendMessageOptions.DontRequireReceiver);
			Host.Run(2);
			// With "D" set to 1, the own soldier is expected to lose exactly 6 life.
			Assert.Equal(life - 6f, own.life);
			Assert.Equal(0, Host.exceptionCount);
			a.DestroyProperly();
			b.DestroyProperly();
		}

		[Fact]
		public void ABotSeesItsNearestFoeAmongMoreThanTwelve()
		{
			list_distance_angle__ eyes = Make("Bot", typeof(list_distance_angle__)).GetComponent<list_distance_angle__>();
			// Thirteen foes stand in a line at z = 10 through 22, on layer 8 and tagged "t1", so
			// Foe0 at z = 10 is the nearest.
			for (int n = 0; n < 13; n++)
			{
				GameObject foe = Make("Foe" + n, typeof(AIVision), typeof(BoxCollider));
				foe.layer = 8;
				foe.tag = "t1";
				foe.transform.position = new Vector3(0, 0, 10 + n);
			}
			eyes.RefreshVision();
			Host.Run(2);
			Assert.Equal("Foe0", eyes.player_to_be_passed.name);
			Assert.Equal(0, Host.exceptionCount);
		}
	}
}
