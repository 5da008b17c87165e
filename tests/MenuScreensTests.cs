using System;
using System.Collections.Generic;
using System.Linq;
using Facebook.Unity;
using GameServer;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

namespace Tests
{
	// Jobs of the menu screens, timers and services of 003_ExitGames, through the game's own code.
	public class MenuScreensTests : Frames
	{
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

		static void Tap(UIObject o)
		{
			Rect r = o.screenRect;
			Input.ScriptTap(r.center.x, r.center.y);
			Host.Run(3);
		}

		static UIToolkit Kit(string name)
		{
			return Make(name, typeof(UIToolkit)).GetComponent<UIToolkit>();
		}

		[Fact]
		public void DailyBonusIsGivenOnceADay()
		{
			AppPrefsNew.SetBool("IsStartingTut", false);
			AppPrefsNew.SetInt(GlobalScript.playerId + "p", 12);
			AppPrefsNew.SetBool("gift_collected", true);
			GameObject holder = new GameObject("BIO");
			holder.SetActive(false);
			BIOMenu bio = holder.AddComponent<BIOMenu>();

			Drain(bio.checkForDailyBonus("2026-12-13"));
			DailyBonusScript popup = UnityEngine.Object.FindObjectsOfType<DailyBonusScript>().Single();
			Assert.Equal(1, popup.k);
			Assert.Equal(13, AppPrefsNew.GetInt(GlobalScript.playerId + "p"));

			GlobalScript.clearWayForBonus = true;
			Drain(bio.checkForDailyBonus("2026-12-13"));
			Assert.Single(UnityEngine.Object.FindObjectsOfType<DailyBonusScript>());
			Assert.False(GlobalScript.clearWayForBonus);
		}

		static void Drain(System.Collections.IEnumerator routine)
		{
			while (routine.MoveNext())
			{
			}
		}

		[Fact]
		public void UpgradeTimerCountsDownThenRaisesTheWeaponLevel()
		{
			TimerManager timers = Make("Timers", typeof(TimerManager)).GetComponent<TimerManager>();
			GlobalScript.purchasedBowValues[0][1] = 2;
			int slot = timers.createNewTimer(3, "B1RTL", "U3", 3, 0, 1);

			Host.Run(30);
			Assert.Equal(1, GlobalScript.timerCounter[slot]);
			Assert.Equal(2, GlobalScript.purchasedBowValues[0][1]);

			List<string> log = Logged(() => Host.Run(60));
			Assert.Equal(0, timers.getTimer(slot).counter);
			Assert.Equal(3, GlobalScript.purchasedBowValues[0][1]);
			Assert.Contains("...upgradeComplete is in queue...", log);
		}

		[Fact]
		public void MissionResultCreditsTheBonusAndContinueGoesToTheStore()
		{
			WonSinglePlayer won = Make("Won", typeof(WonSinglePlayer)).GetComponent<WonSinglePlayer>();
			won.textToolkit = Kit("Texts");
			won.buttonToolkit = Kit("Buttons");
			won.commonToolkit = Kit("Common");
			GlobalScript.Coin = 100;

			won.start(true, 40, 3, 50, 61f, 20, 10, "HeadShot");
			Host.Run(2);
			Assert.Equal(180, GlobalScript.Coin);
			Assert.Equal(180, AppPrefsNew.GetInt(GlobalScript.playerId + "_coin"));

			Tap(UIObject.Live().OfType<UIButton>().First(b => b.Name == "continue"));
			Assert.True(SceneLoader.isStoreMenu);
			Assert.True(won.buttonToolkit.useOutsideTouchControl);
		}

		[Fact]
		public void APurchaseAttemptStaysUnpaid()
		{
			GameObject shop = new GameObject("Shop");
			shop.SetActive(false);
			InAppPurchases screen = shop.AddComponent<InAppPurchases>();
			screen.Toolkit1 = Kit("Store");
			screen.commonToolkit = Kit("Common");
			screen.Toolkit1.useOutsideTouchControl = true;
			InAppPurchases.instance = screen;
			InApp billing = Make("InApp", typeof(InApp)).GetComponent<InApp>();
			Host.Run(1);
			GlobalScript.Coin = 5;

			billing.PurchaseProduct("arrowforce_coins1");
			Host.Run(3);
			Assert.Equal(5, GlobalScript.Coin);
			Assert.False(screen.Toolkit1.useOutsideTouchControl);
			Assert.Null(LoaderIndicator.instance);
		}

		[Fact]
		public void AnAdRequestThatNothingFillsLeavesNoVideoToShow()
		{
			AdTesting.Requests.Clear();
			EvnoRenAds ads = Make("Ads", typeof(EvnoRenAds)).GetComponent<EvnoRenAds>();
			ads.Initialize();
			Host.Run(2);
			Assert.Contains("YOUR_REWARDED_AD_UNIT_ID", AdTesting.Requests);
			Assert.False(ads.CanShowRewardedVideo());
		}

		[Fact]
		public void AFacebookShareWhenNotLoggedInIsRefused()
		{
			FacebookManager fb = Make("Facebook", typeof(FacebookManager)).GetComponent<FacebookManager>();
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
			using (StandInServer server = new StandInServer(ServerUrls.url_base))
			{
				server.Answer("/GetMessages", "{\"data\":[{\"message_type\":\"Request\",\"message_body\":\"wants to join your legion\",\"sender_user_name\":\"Arjun\",\"serial_number\":\"7\",\"rank\":\"\",\"message_time\":\"93784\"}]}");
				LeaderBoardParsing board = Make("Board", typeof(LeaderBoardParsing)).GetComponent<LeaderBoardParsing>();
				Host.Run(1);
				board.getInBoxMessages(0);
				for (int i = 0; i < 500 && board.inbox.Count == 0; i++)
				{
					System.Threading.Thread.Sleep(10);
					Host.Run(1);
				}

				Inbox message = board.inbox.Single();
				Assert.Equal("wants to join your legion", message.RequestMessage.label);
				Assert.Equal("Arjun", message.RequestMessage.name);
				Assert.Equal(new[] { 1f, 2f, 3f }, new[] { message.timeOfMsgDay, message.timeOfMsgHrs, message.timeOfMsgMin });
			}
		}

		[Fact]
		public void AnUpgradeBoughtWithCoinsTakesThemThenRaisesTheLevel()
		{
			GameObject shelf = new GameObject("Shelf");
			shelf.SetActive(false);
			StoreItemsReferences.instance = shelf.AddComponent<StoreItemsReferences>();
			StoreItemsReferences.instance.itemShowCases = new[] { shelf.AddComponent<StoreItemShowCase>() };
			Make("Store", typeof(UpdateStorePosition));
			Make("Services", typeof(TimerManager), typeof(FacebookManager), typeof(PBFireBaseAnalytics));
			UpgradeItems upgrade = Make("Upgrade", typeof(AudioSource)).AddComponent<UpgradeItems>();
			upgrade.buttonToolkit = Kit("Buttons");
			upgrade.textToolkit = Kit("Texts");
			upgrade.commonToolkit = Kit("Common");
			Host.Run(2);
			StoreItemProperties.currentItem = 0;
			GlobalScript.Cash = 1000;

			upgrade.hideGameObject(false);
			Host.Run(40);
			Tap(upgrade.cashbutton);
			Assert.Equal(800, GlobalScript.Cash);
			Assert.Equal(800, AppPrefsNew.GetInt(GlobalScript.playerId + "_cash"));
			Assert.Equal(0, GlobalScript.equippedWeaponValues[0, 0]);

			Host.Run(70);
			Assert.Equal(1, GlobalScript.equippedWeaponValues[0, 0]);
		}
	}
}
