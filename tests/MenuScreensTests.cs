/*
 * Runs the game's menus, timers and services and then checks the static game state it leaves
 * behind, such as `GlobalScript` fields and `AppPrefsNew` keys, along with the logged text each
 * run returns. Most tests drive a full run through `PlayReturning` with scripted "frame tap x y"
 * steps separated by semicolons and with canned server replies given as pairs of request name and
 * reply body. The other tests build single components with `Make` and advance them with
 * `Host.Run`. These static fields outlive one run, so a test that starts the game twice calls
 * `base.Dispose` between the two runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Facebook.Unity;
using GameServer;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

namespace Tests
{
	// Jobs of the menu screens, timers and services, through the game's own code.
	public class MenuScreensTests : Frames
	{
		/// <summary>
		/// Collects every message raised through `Debug.Logged` while `run` executes and ignores
		/// the log type. The handler is removed in `finally`, so a `run` that throws does not leave
		/// it attached to later tests.
		/// </summary>
		static List<string> Logged(Action run)
		{
			List<string> lines = new List<string>();
			Action<string, LogType> keep = (m, t) => lines.Add(m);
			Debug.Logged += keep;
			try
			{
				run();
			}
			finally
			{
				Debug.Logged -= keep;
			}
			return lines;
		}

		/// <summary>
		/// Forwards to `PlayerRuns.PlayReturning` with an empty array as its third argument.
		/// `answers` alternates request name and reply, as in ("EpisodeDetails", json).
		/// </summary>
		static string PlayReturning(int frames, string taps, params string[] answers)
		{
			return PlayerRuns.PlayReturning(frames, taps, new string[0], answers);
		}

		// campaign, the episode's first mission, NEXT on the map
		const string toEquip = "550 tap 557 667;620 tap 160 176;690 tap 1071 538";

		[Fact]
		public void TheEquipScreenShowsTheBowsStatsFromItsFile()
		{
			// The last step of `toEquip` is at frame 690, so 755 frames leave the equip screen
			// time to appear. The run output holds labels in double quotes, so the checks include
			// the quotes.
			string bow = PlayReturning(755, toEquip);
			Assert.Contains("\"LONG BOW\"", bow);
			Assert.Contains("\"FIRE POWER\"", bow);
			Assert.Contains("\"100\"", bow);
		}

		[Fact]
		public void AMissionPickedOnTheMapLoadsItsLevel()
		{
			// A tap at frame 760, after the map's NEXT, picks the mission. Energy ends at 8 minus
			// `CutEnergy`, so starting the mission spends `CutEnergy` from the 8 the run had.
			string run = PlayReturning(1000, toEquip + ";760 tap 977 685");
			Assert.Contains("== scene: T1E1", run);
			// No `LoadingSound` object may outlive the scene load.
			Assert.Empty(UnityEngine.Object.FindObjectsOfType<LoadingSound>());
			Assert.Equal(1, GlobalScript.level);
			Assert.Equal(8 - GlobalScript.CutEnergy, GlobalScript.energy);
		}

		[Fact]
		public void AnEpisodePickedOnTheMapShowsItsMissionsAgain()
		{
			// episode 2 open: the map starts on it; its first mission, then episode 1 on the bottom bar
			string missions = PlayerRuns.Missions(string.Join(".", Enumerable.Repeat("1", 25)), "0");
			// The last tap, at frame 680, lands on episode 1 of the bottom bar. `episode` is
			// zero-based, so episode 1 reads 0. The equip window must have a width and fit inside
			// the screen, and mission label "1" must show while "26" from episode 2 must not.
			PlayReturning(760, "550 tap 557 667;620 tap 160 176;680 tap 429 685", "EpisodeDetails", "{\"epData\": \"0.0.1.1.1.1.1.1.1.1\"}", "GetMissionStatus", missions);
			Assert.Equal(0, GlobalScript.episode);
			Assert.Contains(UIObject.Live().OfType<UISprite>(), s => s.spriteName == "WindowEquip.png" && s.shown && s.screenRect.width > 0 && s.screenRect.xMax <= Screen.width);
			Assert.Contains(UIObject.Live().OfType<UITextInstance>(), t => t.text == "1" && t.shown);
			Assert.DoesNotContain(UIObject.Live().OfType<UITextInstance>(), t => t.text == "26" && t.shown);
		}

		[Fact]
		public void TheMapOpensOnTheCurrentMissionSoNextPlaysItUntapped()
		{
			// episode 2 open: NEXT with no mission tapped plays its first, level 26
			string missions = PlayerRuns.Missions(string.Join(".", Enumerable.Repeat("1", 25)), "0");
			// Only two taps are scripted: the menu's tap and NEXT at frame 640. No mission is
			// tapped in between.
			string run = PlayReturning(680, "550 tap 557 667;640 tap 1071 538", "EpisodeDetails", "{\"epData\": \"0.0.1.1.1.1.1.1.1.1\"}", "GetMissionStatus", missions);
			Assert.Contains("LVL=> 26", run);
			Assert.Equal(26, GlobalScript.level);
		}

		[Fact]
		public void AnUpgradeBoughtWithCoinsTakesThemThenRaisesTheLevel()
		{
			// The tap at frame 760 opens the upgrade and the tap at frame 840 confirms it. Cash
			// falls from 10000 to 9800, so the first upgrade costs 200.
			PlayReturning(1000, toEquip + ";760 tap 1249 550;840 tap 1190 548");
			Assert.Equal(9800, GlobalScript.Cash);
			Assert.Equal(1, GlobalScript.equippedWeaponValues[0, 0]);
		}

		[Fact]
		public void AnUpgradeWithTooFewCoinsIsRefused()
		{
			// The profile answer for `UserGameDataNew` gives the player Cash 150, which is below
			// the 200 that the first upgrade takes in the test above.
			string poor = "{\"ia\": [500, 1000, 2000, 3000, 5000, 10000, 50, 100, 200, 300, 500, 1000], \"iad\": [0, 5, 10, 15, 20, 30, 0, 5, 10, 15, 20, 30], \"od\": {\"pkId\": 0, \"pDisc\": 0, \"pEnd\": 0, \"itId\": 0, \"itDisc\": 0, \"itEnd\": 0, \"putp\": \"no\", \"wptp\": 0, \"itNo\": 0, \"iaNo\": 0, \"act\": 0, \"disp\": 0, \"c\": 0, \"g\": 0, \"on\": \"\", \"wn\": \"\"}, \"PlayerVal\": {\"Cash\": 150, \"Coin\": 30, \"TotalMedals\": 0, \"Energy\": 10, \"Elixir\": 0, \"Lightning\": 0, \"gameId\": 1}}";
			string run = PlayReturning(900, toEquip + ";760 tap 1249 550;840 tap 1190 548", "UserGameDataNew", poor);
			Assert.Contains("\"INSUFFICIENT FUNDS\"", run);
			// A refused upgrade must change neither the cash nor the weapon's level.
			Assert.Equal(150, GlobalScript.Cash);
			Assert.Equal(0, GlobalScript.equippedWeaponValues[0, 0]);
		}

		[Fact]
		public void TheShopSellsTheNextBowForItsPriceAndEquipsIt()
		{
			// SHOP, then the store screen's button: BUY, then EQUIP
			string shop = PlayReturning(860, toEquip + ";770 tap 640 684;800 tap 1068 599;830 tap 1068 599");
			Assert.Contains("\"RECURVE BOW\"", shop);
			Assert.Contains("\"EQUIPPED\"", shop);
			Assert.Equal(8500, GlobalScript.Cash);
			Assert.Equal(1, GlobalScript.selectionGridBowInt);
		}

		[Fact]
		public void TheSettingsScreenSavesSoundAndMusicOff()
		{
			// the header's settings, both sliders to OFF, SAVE
			PlayReturning(660, "550 tap 54 38;580 tap 470 242;600 tap 1046 242;620 tap 928 639");
			// Each read passes a default of 1, so a key that was never saved reads 1 and fails the
			// check instead of passing as 0.
			Assert.Equal(0, AppPrefsNew.GetInt("iS", 1));
			Assert.Equal(0, AppPrefsNew.GetInt("iM", 1));
			// The settings screen must be gone after SAVE.
			Assert.Null(SettingsLanlerio.instance);
		}

		[Fact]
		public void TheTutorialsPopUpOnTheMenuMovesOnToTheNameWithATap()
		{
			// The prefs text has one entry per line, written as name, type and value separated by
			// tabs.
			string tutorial = "IsStartingTut\tint\t1\nTutStep\tint\t4\n";
			string tapped = PlayerRuns.Play(520, tutorial, "450 tap 640 360", new[] { "LoadPrefabInStore", "TutorialSteps" });
			Assert.Null(TutorialPopUps.instance);
			Assert.Contains(">> Name for first time after tute!!!!", tapped);
		}

		[Fact]
		public void DailyBonusIsGivenOnceADay()
		{
			// on the shipped answers (the server's day the 13th, no name yet: he types it when asked), last
			// bonus the day before; the popup's COLLECT tapped
			string first = PlayerRuns.Play(590, PlayerRuns.Returning + "p\tint\t12\n", "460 tap 612 288;465 text Arjun;470 tap 612 410;580 tap 640 621", new string[0]);
			Assert.Matches("\n/UpdateUserProfile\\?device_id=\\w+&json={\"name\":\"Arjun\"", first);
			Assert.Contains(">> THE current_day: 1", first);
			// The starting 10000 cash rises to 10100, so the day-1 bonus pays 100.
			Assert.Equal(10100, GlobalScript.Cash);
			Assert.True(AppPrefsNew.GetBool("gift_collected"));

			// the game starts again the same day, on the prefs the first start wrote
			base.Dispose();
			// The server time answer is on the same day that the first run credited, so no popup
			// may appear and `clearWayForBonus` stays false.
			string second = PlayerRuns.Play(400, null, "", new string[0], "GetServerTime", "2026-12-13 18:00:00", "GetRequestProfile", "{\"data\": {\"name\": \"Arjun\"}}");
			Assert.Contains("Check for bonus...!", second);
			Assert.Null(DailyBonusScript.instance);
			Assert.False(GlobalScript.clearWayForBonus);
		}

		[Fact]
		public void UpgradeTimerCountsDownThenRaisesTheWeaponLevelAndNotifies()
		{
			// Left false here, unlike the restore test below, which sets both fetched flags to
			// true.
			GlobalScript._serverDataFetched = false;
			TimerManager timers = Make("Timers", typeof(TimerManager), typeof(TimerNotification)).GetComponent<TimerManager>();
			GameObject menu = new GameObject("BIO");
			menu.SetActive(false);
			// Supplies a `BIOMenu.instance` for the upgrade timer while its object stays inactive.
			BIOMenu.instance = menu.AddComponent<BIOMenu>();
			GlobalScript.purchasedBowValues[0][1] = 2;
			// Starts a timer whose first argument is 3 and gets back a slot index into
			// `GlobalScript.timerCounter`. The bow's level is set to 2 beforehand, so a rise to 3
			// can be seen.
			int slot = timers.createNewTimer(3, "B1RTL", "U3", 3, 0, 1);

			Host.Run(30);
			// Part way through, the counter reads 1 and the level is still 2. The level rises only
			// once the counter reaches 0.
			Assert.Equal(1, GlobalScript.timerCounter[slot]);
			Assert.Equal(2, GlobalScript.purchasedBowValues[0][1]);

			Host.Run(60);
			Assert.Equal(0, timers.getTimer(slot).counter);
			Assert.Equal(3, GlobalScript.purchasedBowValues[0][1]);
			Assert.Contains(UIObject.Live().OfType<UITextInstance>(), t => t.text == "UPGRADE COMPLETED" && t.shown);
		}

		[Fact]
		public void TimersRestoreWithFullEnergyWhenTheRefillTimerIsGone()
		{
			// Both fetched flags are true, `energyOnStart` is 10 and the saved refill key "EF" is
			// 0. After the restore, energy is full at 10 and the key is gone, which is why
			// `GetInt` returns its default of -1.
			GlobalScript._serverDataFetched = GlobalScript._serverDataFetched2 = true;
			ServerDataParser.energyOnStart = 10;
			AppPrefsNew.SetInt(GlobalScript.playerId + "EF", 0);
			TimerManager timers = Make("Timers", typeof(TimerManager)).GetComponent<TimerManager>();
			Host.Run(3);
			Assert.True(timers.isTimersLoaded);
			Assert.Equal(10, GlobalScript.energy);
			Assert.Equal(-1, AppPrefsNew.GetInt(GlobalScript.playerId + "EF", -1));
		}

		[Fact]
		public void MissionResultCreditsTheBonusAndContinueGoesToTheStore()
		{
			GlobalScript.Coin = 100;
			SceneLoader.isStoreMenu = false;

			// Coins start at 100 and end at 180, so this result credits 80. The same total is
			// saved under the player's "_coin" key.
			WonSinglePlayer.PrintScore(true, 40, 3, 50, 61f, 20, 10, "HeadShot");
			Host.Run(2);
			WonSinglePlayer won = WonSinglePlayer.instance;
			Assert.Equal(180, GlobalScript.Coin);
			Assert.Equal(180, AppPrefsNew.GetInt(GlobalScript.playerId + "_coin"));

			// The `continue` button both marks the next screen as the store menu and turns on
			// outside touch control for the result screen's toolkit.
			Tap(UIObject.Live().OfType<UIButton>().First(b => b.Name == "continue"));
			Assert.True(SceneLoader.isStoreMenu);
			Assert.True(won.buttonToolkit.useOutsideTouchControl);
		}

		[Fact]
		public void APurchaseAttemptStaysUnpaid()
		{
			// the header's in-app store (+), then the pack offer's BUY
			string run = PlayReturning(395, "370 tap 1244 38;390 tap 227 595");
			Assert.Contains(">>> purchase error: Billing service unavailable", run);
			Assert.Equal(10000, GlobalScript.Cash);
			Assert.Equal(30, GlobalScript.Coin);
			Assert.False(InAppPurchases.instance.Toolkit1.useOutsideTouchControl);
			Assert.Null(LoaderIndicator.instance);
		}

		[Fact]
		public void AnAdRequestThatNothingFillsLeavesNoVideoToShow()
		{
			// `Requests` is cleared first, so the `Contains` check sees only requests made in this
			// test.
			AdTesting.Requests.Clear();
			EvnoRenAds ads = Make("Ads", typeof(EvnoRenAds)).GetComponent<EvnoRenAds>();
			ads.Initialize();
			Host.Run(2);
			// The ad is requested under this unit id, but nothing fills it, so no rewarded video
			// is ready.
			Assert.Contains("YOUR_REWARDED_AD_UNIT_ID", AdTesting.Requests);
			Assert.False(ads.CanShowRewardedVideo());
		}

		[Fact]
		public void AFacebookShareWhenNotLoggedInIsRefused()
		{
			FacebookManager fb = Make("Facebook", typeof(FacebookManager)).GetComponent<FacebookManager>();
			// Logs are collected across `shareToFB` and two frames, so messages raised in later
			// frames are caught too.
			List<string> log = Logged(() =>
			{
				fb.shareToFB(new FacebookRequestContent { title = "ARROW FORCE", message = "Got 3 medals in multiplayer!!" });
				Host.Run(2);
			});
			Assert.False(FB.IsLoggedIn);
			Assert.Contains("share: not logged in", log);
		}

		[Fact]
		public void AnInboxMessageFromTheServerIsListed()
		{
			// `StandInServer` answers on `ServerUrls.url_base`, and `GetMessages` is given a reply
			// holding a single message.
			using (StandInServer server = new StandInServer(ServerUrls.url_base))
			{
				server.Answer("/GetMessages", "{\"data\":[{\"message_type\":\"Request\",\"message_body\":\"wants to join your legion\",\"sender_user_name\":\"Arjun\",\"serial_number\":\"7\",\"rank\":\"\",\"message_time\":\"93784\"}]}");
				LeaderBoardParsing board = Make("Board", typeof(LeaderBoardParsing)).GetComponent<LeaderBoardParsing>();
				// One frame is run before the request so the component's start-up runs first.
				Host.Run(1);
				board.getInBoxMessages(0);
				// The reply arrives outside the frame loop, so the test polls up to 500 times with
				// 10 ms between polls (about 5 seconds), running a frame after each poll, until
				// the inbox fills.
				for (int i = 0; i < 500 && board.inbox.Count == 0; i++)
				{
					System.Threading.Thread.Sleep(10);
					Host.Run(1);
				}

				Inbox message = board.inbox.Single();
				Assert.Equal("wants to join your legion", message.RequestMessage.label);
				Assert.Equal("Arjun", message.RequestMessage.name);
				// A `message_time` of 93784 seconds is 86400 + 7200 + 180 + 4, which is 1 day, 2
				// hours and 3 minutes. The 4 leftover seconds are dropped.
				Assert.Equal(new[] { 1f, 2f, 3f }, new[] { message.timeOfMsgDay, message.timeOfMsgHrs, message.timeOfMsgMin });
			}
		}
	}
}
