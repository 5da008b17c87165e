/*
 * Drives the profile, name, legion, chat, leaderboard and gift screens against scripted server
 * answers and checks what they show and what they request. Most tests start a StandInServer
 * through Server(), queue answers per request path with Answer, open a prefab, then push frames
 * and taps until the screen settles. The menu tests instead hand the whole run to PlayerRuns.Play,
 * whose answers are name/text pairs and whose taps are semicolon-separated lines of the Player's
 * input file. Checks read the live UI objects and GUI.LastFrame, plus the server's Received list
 * or the Player's console output.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using GameServer;
using UnityEngine;
using Xunit;

namespace Tests
{
	// Jobs of the profile, name, legion, leaderboard, chat and Facebook screens: each
	// screen loaded from its prefab as the game loads it, the game's server answered by the stand-in;
	// those that sit on the menu (leaderboard, Facebook) reached through the Player's start and taps.
	public class SocialScreensTests : Frames
	{
		/// <summary>
		/// One profile JSON reused by most tests; tests derive variants with Replace, such as a new
		/// name, a legion id of "0" or another legion name.
		/// </summary>
		const string Profile = "{\"data\": {\"userId\": \"7\", \"name\": \"Ajax\", \"level\": 4, \"rank\": \"Knight\", \"medals\": 1250, \"Country\": \"GR\", \"battles\": 12, \"deathBlows\": 3, \"deaths\": 5, \"kill\": 40, \"tanks_captured\": 2, \"tanks_destroyed\": 7, \"status_in_legion\": \"Commander\", \"legion\": {\"id\": \"31\", \"name\": \"Spartans\", \"symbol\": \"Wolf.png\"}}}";

		const string Legion = "{\"data\": {\"id\": \"31\", \"name\": \"Spartans\", \"symbol\": \"Wolf.png\", \"tag_line\": \"Hold the pass\", \"type\": \"Anyone Can Join\", \"min_rank_required\": \"Warrior\", \"members\": \"2\", \"score\": \"3000\"}}";

		const string Members = "{\"data\": [{\"userId\": \"7\", \"name\": \"Ajax\", \"Country\": \"GR\", \"rank\": \"Knight\", \"medals\": \"1250\", \"status_in_legion\": \"Commander\"}, {\"userId\": \"8\", \"name\": \"Hector\", \"Country\": \"TR\", \"rank\": \"El. Warrior\", \"medals\": \"0\", \"status_in_legion\": \"Buddy\"}]}";

		/// <summary>
		/// time_left "90061" is in seconds: 86400 for one day plus 3661 for one hour and 61
		/// seconds, which the leaderboard shows as "  1D 1H".
		/// </summary>
		const string Tour = "{\"time_left\": \"90061\", \"rank\": \"1\", \"data\": [{\"id\": \"32\", \"name\": \"Thebans\", \"symbol\": \"Owl.png\", \"members\": \"9\", \"score\": \"5000\"}, {\"id\": \"31\", \"name\": \"Spartans\", \"symbol\": \"Wolf.png\", \"members\": \"2\", \"score\": \"3000\"}]}";

		// a returning player who has claimed the Facebook bonus once (fbcoin)
		const string Returning = "IsStartingTut\tint\t0\nTutStep\tint\t5\nfbcoin\tint\t1\n";

		/// <summary>
		/// The server is created after UID is set, and each test disposes it through using, so
		/// answers never leak into the next test.
		/// </summary>
		static StandInServer Server()
		{
			// Requests carry this UID as device_id, which is why the asserted paths read
			// "device_id=dev1".
			AppPrefsNew.SetString("UID", "dev1");
			return new StandInServer(ServerUrls.url_base);
		}

		static GameObject Open(string prefab)
		{
			// The result is null when the loaded resource is not a GameObject.
			return UnityEngine.Object.Instantiate(Resources.Load(prefab)) as GameObject;
		}

		// frames at the game's pace until the condition holds (the server answers over real HTTP)
		static void RunUntil(Func<bool> done)
		{
			// The 10-second limit is wall-clock time, not frames. A timeout raises nothing here
			// and only shows up when a later assertion fails.
			Stopwatch clock = Stopwatch.StartNew();
			while (!done() && clock.ElapsedMilliseconds < 10000)
			{
				Host.Step();
				System.Threading.Thread.Sleep(5);
			}
			// Three more frames run whether or not the condition held.
			Host.Run(3);
		}

		static bool Shows(string text)
		{
			// Matches only exact text. It checks shown UITextInstance objects, or a GUI entry from
			// the last frame whose printed form ends with the text in quotes.
			return UIObject.Live().OfType<UITextInstance>().Any(t => t.text == text && t.shown) || GUI.LastFrame.Any(e => e.ToString().EndsWith("\"" + text + "\""));
		}

		static bool ShowsSprite(string name)
		{
			return UIObject.Live().OfType<UISprite>().Any(s => s.spriteName == name && s.shown);
		}

		static void Tap(string name)
		{
			// Picks the last shown button with that name in UIObject.Live() order; LINQ's Last
			// throws when none matches.
			Tap(UIObject.Live().OfType<UIButton>().Last(b => b.Name == name && b.shown));
		}

		static void Type(string text)
		{
			Input.ScriptText(text);
			// Two frames let the typed text reach the focused field before the next tap.
			Host.Run(2);
		}

		[Fact]
		public void ANameIsSavedAndAnEmptyOneRefused()
		{
			using (StandInServer server = Server())
			{
				server.Answer("/UpdateUserProfile", "true");
				server.Answer("/GetRequestProfile", Profile.Replace("Ajax", "Achilles"));
				Open("EditName");
				Host.Run(2);

				// With no name typed yet, saving must send nothing and leave the EditName screen
				// open.
				Tap("price");
				Host.Run(30);
				Assert.Empty(server.Received);
				Assert.NotNull(UnityEngine.Object.FindObjectOfType<EditName>());

				Tap("DummyPlatooNameBtn");
				Type("Achilles");
				Tap("price");
				// Saving sends the name and reloads the profile. "Level: " shows up once the
				// reloaded profile, answered with the new name, is drawn.
				RunUntil(() => Shows("Level: "));
				Assert.Contains(server.Received, r => r.StartsWith("/UpdateUserProfile?device_id=dev1&json=") && Uri.UnescapeDataString(r).Contains("{\"name\":\"Achilles\"}"));
				Assert.Null(UnityEngine.Object.FindObjectOfType<EditName>());
				Assert.True(Shows("Achilles"));
			}
		}

		[Fact]
		public void TheProfileShowsThePlayerAndInfoOpensTheirLegion()
		{
			using (StandInServer server = Server())
			{
				server.Answer("/GetRequestProfile", Profile);
				server.Answer("/GetLegion", Legion);
				server.Answer("/GetLegionMembers", Members);
				Open("PersonalProfile").SendMessage("load_Mypersonal_data");
				RunUntil(() => Shows("Level: "));
				// The medals 1250 must show with a thousands separator as "1,250".
				Assert.True(Shows("Ajax") && Shows("4") && Shows("Knight") && Shows("1,250") && Shows("40"));
				Assert.True(Shows("Spartans") && ShowsSprite("Wolf.png") && ShowsSprite("Rank symbol 3.png"));

				// Single also checks that exactly one info button is live.
				Tap(UIObject.Live().OfType<UIButton>().Single(b => b.Name == "info"));
				RunUntil(() => Shows("LEGION PROFILE") && Shows("Hector"));
				// "2/50" is the legion's members count of 2 drawn as members over 50.
				Assert.True(Shows("Spartans") && Shows("Hold the pass") && Shows("3,000") && Shows("2/50") && Shows("Ajax"));
				// each member's rank symbol follows their own rank
				Assert.True(ShowsSprite("Rank symbol 3.png") && ShowsSprite("Rank symbol 2.png"));
				Assert.False(ShowsSprite("Rank symbol 15.png"));
			}
		}

		[Fact]
		public void APlayerWithoutALegionCreatesOneAndSeesIt()
		{
			using (StandInServer server = Server())
			{
				// Quoting "31" replaces only the legion id, so the player and the legion both come
				// back as id "0".
				server.Answer("/GetRequestProfile", Profile.Replace("\"31\"", "\"0\""));
				server.Answer("/GetLegion", Legion.Replace("\"31\"", "\"0\""));
				Open("PlatoonProfile").SendMessage("myPlatoon");
				RunUntil(() => Shows("CREATE LEGION"));
				// SAVE with no name yet: the game's info popup asks for one
				Tap("save");
				Host.Run(2);
				Assert.True(Shows("Please Enter Legion Name"));
				Assert.Equal(0, Host.exceptionCount);
				Tap("ok");
				Host.Run(2);

				// These answers are queued before the second save. The profile shown after
				// creation therefore carries the new name and symbol.
				server.Answer("/CreateLegion", "true");
				server.Answer("/GetRequestProfile", Profile.Replace("Spartans", "Myrmidons"));
				server.Answer("/GetLegion", Legion.Replace("Spartans", "Myrmidons").Replace("Wolf", "Bear"));
				server.Answer("/GetLegionMembers", Members);
				Tap("DummyPlatooNameBtn");
				Type("Myrmidons");
				Tap("save");
				RunUntil(() => Shows("LEGION PROFILE") && Shows("Hector"));
				// The create request must carry legion_id=0 and the typed name along with the
				// symbol Bear.png.
				Assert.Contains(server.Received, r => r.StartsWith("/CreateLegion?device_id=dev1&legion_id=0&json=") && Uri.UnescapeDataString(r).Contains("\"name\":\"Myrmidons\",\"symbol\":\"Bear.png\""));
				Assert.True(Shows("Myrmidons") && ShowsSprite("Bear.png") && Shows("Hector"));
			}
		}

		// a legion edited and saved as it is keeps its symbol, type and minimum rank
		[Fact]
		public void AnEditedLegionKeepsWhatWasNotChanged()
		{
			using (StandInServer server = Server())
			{
				server.Answer("/CreateLegion", "true");
				// The screen is fed the legion as a hashtable with its type set to Closed and its
				// minimum rank to Knight. Saving without changes must send back exactly those
				// values with the symbol and tag line.
				Open("CreatePlatoon").SendMessage("Edit_Platoon", MiniJsonExtensions.hashtableFromJson(Legion.Replace("Anyone Can Join", "Closed").Replace("\"Warrior\"", "\"Knight\"")));
				Host.Run(2);
				Assert.True(Shows("Knight") && ShowsSprite("Wolf.png"));
				Tap("Editsave");
				RunUntil(() => server.Received.Any(r => r.StartsWith("/CreateLegion")));
				string sent = Uri.UnescapeDataString(server.Received.First(r => r.StartsWith("/CreateLegion")));
				Assert.Contains("legion_id=31&json={\"legion_symbol\":\"Wolf.png\",\"legion_tag_line\":\"Hold the pass\",\"legion_type\":\"Closed\",\"min_rank_required\":\"Knight\"}", sent);
			}
		}

		[Fact]
		public void TheLegionChatShowsItsMessagesAndSendsOne()
		{
			using (StandInServer server = Server())
			{
				server.Answer("/GetRequestProfile", Profile);
				server.Answer("/GetMessages", "{\"data\": [{\"message_type\": \"Text\", \"message_body\": \"Hold the line\", \"sender_user_id\": \"8\", \"sender_user_name\": \"Hector\", \"serial_number\": \"2\", \"rank\": \"El. Warrior\", \"message_time\": \"120\", \"chat_room_id\": \"1\"}, {\"message_type\": \"Text\", \"message_body\": \"To the walls\", \"sender_user_id\": \"7\", \"sender_user_name\": \"Ajax\", \"serial_number\": \"1\", \"rank\": \"Knight\", \"message_time\": \"300\", \"chat_room_id\": \"1\"}]}");
				server.Answer("/SaveMessage", "true");
				// past the tutorial, with the menu's first chat (the one that hides itself) already loaded
				GlobalScript.isTutorial = false;
				GlobalScript.loadedChatOnce = false;
				Open("ShowChat");
				// Waits for the chat's first legion_chat request and its info button before
				// tapping.
				RunUntil(() => server.Received.Any(r => r.Contains("legion_chat")) && UIObject.Live().OfType<UIButton>().Any(b => b.Name == "info"));

				Tap("chat");
				RunUntil(() => Shows("To the walls"));
				Assert.True(Shows("Hold the line") && Shows("Hector") && Shows("Ajax"));

				Tap("DB3");
				Type("Stand fast");
				Tap("send");
				RunUntil(() => server.Received.Any(r => r.StartsWith("/SaveMessage")));
				// Single also asserts that exactly one message was sent.
				string sent = Uri.UnescapeDataString(server.Received.Single(r => r.StartsWith("/SaveMessage")));
				// The sender name comes from the profile answer (Ajax), not from anything typed.
				Assert.Contains("\"sender_user_name\":\"Ajax\"", sent);
				Assert.Contains("\"message_body\":\"Stand fast\"", sent);
				Assert.EndsWith("msg_type=legion_chat", sent);
			}
		}

		[Fact]
		public void ALegionIsSearchedByNameAndOpened()
		{
			using (StandInServer server = Server())
			{
				server.Answer("/GetLegionList", "{\"data\": [{\"id\": \"31\", \"name\": \"Spartans\", \"symbol\": \"Wolf.png\", \"members\": \"2\", \"score\": \"3000\"}, {\"id\": \"32\", \"name\": \"Thebans\", \"symbol\": \"Owl.png\", \"members\": \"9\", \"score\": \"0\"}]}");
				Open("SearchPlatoon");
				RunUntil(() => Shows("Thebans"));
				Assert.True(Shows("Spartans") && Shows("2/50") && Shows("3,000") && ShowsSprite("Owl.png"));

				// Re-answered before searching, so the filtered list holds only Thebans. The wait
				// below also needs Spartans to be gone.
				server.Answer("/GetLegionList", "{\"data\": [{\"id\": \"32\", \"name\": \"Thebans\", \"symbol\": \"Owl.png\", \"members\": \"9\", \"score\": \"0\"}]}");
				Tap("DummySearchBtn");
				Type("Theb");
				Tap("search");
				RunUntil(() => Shows("Thebans") && !Shows("Spartans"));
				// The search term goes out unchanged as search_string.
				Assert.Contains("/GetLegionList?search_string=Theb", server.Received);
				Assert.True(Shows("9/50"));

				server.Answer("/GetLegion", Legion.Replace("31", "32").Replace("Spartans", "Thebans"));
				server.Answer("/GetLegionMembers", Members);
				server.Answer("/GetRequestProfile", Profile);
				// The first Button entry of the last GUI frame is the only result row, and it is
				// tapped at its centre.
				GUI.Entry row = GUI.LastFrame.First(e => e.kind == "Button");
				Input.ScriptTap(row.rect.center.x, row.rect.center.y);
				RunUntil(() => Shows("LEGION PROFILE") && Shows("Hector"));
				Assert.Contains(server.Received, r => r.StartsWith("/GetLegion?legion_id=32"));
				Assert.True(Shows("Thebans"));
			}
		}

		// the Player's start and menu: campaign, then the map's leaderboard button
		[Fact]
		public void TheLeaderboardListsTheTournamentsTopLegionsAndPrizes()
		{
			// The run gets 640 frames, the returning player's prefs, two taps and no extra scene
			// objects. req_id 31 in the expected request is the legion id from the profile answer.
			string run = PlayerRuns.Play(640, Returning, "550 tap 557 667;580 tap 46 272", new string[0], "GetRequestProfile", Profile, "GetServerTime", "2026-12-13 10:00:00", "GetLegion", Legion, "GetTourDetails", Tour);
			Assert.Contains("/GetTourDetails?req_id=31&req_type=tour_legion_detail", run);
			Assert.True(Shows("TOURNAMENT - TOP LEGIONS") && Shows("Thebans") && Shows("5,000") && Shows("9/50") && Shows("Spartans") && Shows("3,000"));
			Assert.True(Shows("  1D 1H"));
			// each place's box shows its own prize: 1st to 5th are the first five of the tournament's list
			UITextInstance[] texts = UIObject.Live().OfType<UITextInstance>().Where(t => t.shown).ToArray();
			string[] places = { "1st", "2nd", "3rd", "4th", "5th" };
			for (int i = 0; i < places.Length; i++)
			{
				Rect place = texts.Single(t => t.text == places[i]).screenRect;
				// Each prize text must sit below its place label, with centres less than 1 unit
				// apart horizontally.
				Assert.Contains(texts, t => t.text == GlobalScript.tournamentDataList[i] && Mathf.Abs(t.screenRect.center.x - place.center.x) < 1 && t.screenRect.y > place.y);
			}
		}

		// a tournament in its last seconds: its countdown runs down to zero and the leaderboard shows it closed, once
		[Fact]
		public void TheTournamentsCountdownRunsDownToItsClose()
		{
			// time_left "3" leaves three seconds, so the countdown reaches zero within the 720
			// frames.
			PlayerRuns.Play(720, Returning, "550 tap 557 667;580 tap 46 272", new string[0], "GetRequestProfile", Profile, "GetServerTime", "2026-12-13 10:00:00", "GetLegion", Legion, "GetTourDetails", Tour.Replace("90061", "3"));
			Assert.True(Shows("Tournament Closed"));
			// Only one NotificationScreenScript may be live, so the close is announced once.
			Assert.Single(UnityEngine.Object.FindObjectsOfType<NotificationScreenScript>());
		}

		// a placeholder legion (id "0") at the end of the tournament's list is no row of it
		[Fact]
		public void TheLeaderboardShowsNoRowForAPlaceholderLegion()
		{
			// Appends a legion with id "0", no name and 0 members after the two real ones.
			PlayerRuns.Play(640, Returning, "550 tap 557 667;580 tap 46 272", new string[0], "GetRequestProfile", Profile, "GetServerTime", "2026-12-13 10:00:00", "GetLegion", Legion, "GetTourDetails", Tour.Replace("}]}", "}, {\"id\": \"0\", \"name\": \"\", \"symbol\": \"\", \"members\": \"0\", \"score\": \"0\"}]}"));
			Assert.True(Shows("9/50") && Shows("3,000"));
			// Such a row would have drawn "0/50".
			Assert.False(Shows("0/50"));
		}

		// the leaderboard's first legion opened, then its BACK: the leaderboard again, and not the player's own profile too
		[Fact]
		public void BackFromALegionOpenedOnTheLeaderboardReturnsToItAlone()
		{
			string run = PlayerRuns.Play(760, Returning, "550 tap 557 667;580 tap 46 272;620 tap 640 232;670 tap 1232 101", new string[0], "GetRequestProfile", Profile, "GetServerTime", "2026-12-13 10:00:00", "GetLegion", Legion, "GetLegionMembers", Members, "GetTourDetails", Tour);
			// Thebans (id 32) is first in the tournament list, so opening the first legion asks
			// for its members.
			Assert.Contains("/GetLegionMembers?legion_id=32", run);
			Assert.True(Shows("TOURNAMENT - TOP LEGIONS") && Shows("Thebans"));
			// Exactly one profile request with isScoreTour=True is allowed. A second would mean
			// BACK also reopened the player's profile.
			Assert.Single(Regex.Matches(run, "/GetRequestProfile\\?device_id=\\w+&isScoreTour=True"));
		}

		// A new player's run on the shipped answers (past the starting tutorial): his name typed and saved,
		// then CAMPAIGN and the map's buttons; no request of the run fails into the network popup.
		static string PlayNewPlayer(int frames, string taps)
		{
			// No answers are passed here, so every request is served from the shipped new-player
			// folder. The fixed taps type the name Arjun and save it before the given taps run.
			string run = PlayerRuns.Play(frames, "IsStartingTut\tint\t0\n", "500 tap 612 288;505 text Arjun;510 tap 612 410;560 tap 557 667;" + taps, new string[0]);
			Assert.DoesNotContain("NetworkError", run);
			return run;
		}

		[Fact]
		public void ANewPlayersLeaderboardShowsHimInNoLegion()
		{
			string run = PlayNewPlayer(640, "600 tap 46 272");
			// A new player has no legion, so the leaderboard asks with req_id=0.
			Assert.Contains("/GetTourDetails?req_id=0&req_type=tour_legion_detail", run);
			Assert.True(Shows("TOURNAMENT - TOP LEGIONS") && Shows("Not in any Legion"));
		}

		// the chat opened and closed, then the profile's LEGION tab
		[Fact]
		public void ANewPlayersChatOpensAndHisLegionTabOffersToCreateOne()
		{
			string run = PlayNewPlayer(770, "600 tap 46 534;640 tap 413 354;680 tap 46 157;720 tap 640 683");
			Assert.Contains("msg_type=legion_chat", run);
			Assert.True(Shows("CREATE LEGION"));
		}

		// the Player's start and menu: the bio screen's Facebook button, EXCHANGE GIFTS, Send
		static string SendAGift()
		{
			// Answers SendGift with "true" and GetStatus with an empty data object. Whether a gift
			// goes out depends on FACEBOOK_USER.
			return PlayerRuns.Play(700, Returning, "550 tap 1254 428;600 tap 706 686;630 tap 768 456", new string[0], "GetRequestProfile", Profile, "GetServerTime", "2026-12-13 10:00:00", "GetStatus", "{\"data\": {}}", "SendGift", "true");
		}

		[Fact]
		public void AGiftIsSentWhenLoggedInToFacebook()
		{
			// The variable's "100 Ajax" shows up in the request as donor=100 and donorFbName=Ajax.
			Environment.SetEnvironmentVariable("FACEBOOK_USER", "100 Ajax");
			try
			{
				string sent = SendAGift();
				Assert.Contains("\"Gift sent successfully!\"", sent);
				Assert.Contains("&donor=100&recv=&amount=2&gift=0&donorFbName=Ajax", sent);
				Assert.Contains("\"Next Gift In:\"", sent);
			}
			finally
			{
				// Cleared in finally so later runs are logged out again.
				Environment.SetEnvironmentVariable("FACEBOOK_USER", null);
			}
		}

		[Fact]
		public void AGiftTheServerDidNotRecordIsNotCountedAsSent()
		{
			Environment.SetEnvironmentVariable("FACEBOOK_USER", "100 Ajax");
			try
			{
				// Same run as SendAGift but without a SendGift answer, so the send is reported as
				// failed and no next-gift timer shows.
				string failed = PlayerRuns.Play(700, Returning, "550 tap 1254 428;600 tap 706 686;630 tap 768 456", new string[0], "GetRequestProfile", Profile, "GetServerTime", "2026-12-13 10:00:00", "GetStatus", "{\"data\": {}}");
				Assert.Contains("\"Gift sending failed!\"", failed);
				Assert.DoesNotContain("\"Next Gift In:\"", failed);
			}
			finally
			{
				Environment.SetEnvironmentVariable("FACEBOOK_USER", null);
			}
		}

		[Fact]
		public void AGiftIsRefusedWhenNotLoggedIn()
		{
			string refused = SendAGift();
			Assert.Contains("\"Gift sending failed!\"", refused);
			// Logged out, the gift is refused before any SendGift request is made.
			Assert.DoesNotContain("/SendGift", refused);
		}
	}
}
