using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class InLevelScreensTests : Frames
	{
		// as a scene holds them: one object with the scripts, each unset toolkit given before it wakes
		static GameObject Scene(string name, params System.Type[] scripts)
		{
			return Host.CreateObject(name, go =>
			{
				foreach (Component script in go.GetComponents<MonoBehaviour>())
				{
					foreach (FieldInfo f in script.GetType().GetFields().Where(f => f.FieldType == typeof(UIToolkit)))
					{
						GameObject holder = new GameObject(f.Name);
						holder.transform.parent = go.transform;
						f.SetValue(script, holder.AddComponent<UIToolkit>());
					}
				}
			}, scripts);
		}

		static void Tap(string name)
		{
			Rect r = UIObject.Live().OfType<UIButton>().Last(b => b.Name == name && !b.hidden).screenRect;
			Input.ScriptTap(r.center.x, r.center.y);
			Host.Run(3);
		}

		[Fact]
		public void TheHudsPauseOpensThePauseScreenAndItsSettings()
		{
			// level 2 as the map selection chose it, built by its scene's builder, with its HUD
			LevelsAndWeaponsTests.ChooseLevel(2);
			Make("Level", typeof(EmptyObjectGeneratorT1));
			// as the level's camera (ShooterGameCamera) loads it
			Object.Instantiate(Resources.Load("SoundController"));
			Scene("HUD", typeof(UI), typeof(HUD));
			Host.Run(2);
			Tap("pause");
			Assert.NotNull(PauseLanlerio.instance);
			Assert.Equal(0f, Time.timeScale);
			// its frame has grown open while play stands still
			Host.Run(3);
			Assert.Equal(64f, UIObject.Live().OfType<UIButton>().Last(b => b.Name == "SETTINGS").screenRect.height);
			Tap("SETTINGS");
			Host.Run(5);
			Assert.Null(PauseLanlerio.instance);
			Assert.NotNull(Object.FindObjectOfType<SettingsLanlerio>());
		}

		// The first scene's game object; level 3 as the map selection chose it, the equipped gear's stats as the
		// loader sets them, then the level's scene (its builder, view limits, HUD and opening screen) until the
		// first archer stands where the aim rests.
		static DamageReceiver ArcherInSight()
		{
			Make("Game", typeof(GlobalScript), typeof(SceneLoader), typeof(HintsLoader), typeof(FacebookManager));
			Host.Run(1);
			LevelsAndWeaponsTests.ChooseLevel(3);
			GlobalScript.instance.SetGunConfig();
			Scene("Level", typeof(EmptyObjectGeneratorT1), typeof(waypointforlevel), typeof(UI), typeof(HUD));
			Make("FirstHUDScreen", typeof(FirstHUDScreen));
			Host.RunSeconds(6.5f);
			return Object.FindObjectOfType<DamageReceiver>();
		}

		[Fact]
		public void TheHudsFireHitsTheArcherInSightAndHisHealthBarShowsWhatIsLeft()
		{
			DamageReceiver archer = ArcherInSight();
			Assert.False(archer._healthBarObj.activeSelf && archer._barRef._barValueMul < 1);
			Tap("fire");
			Host.Run(10);
			Assert.InRange(archer.hitPoints, 1, archer.maxhitpoint - 1);
			Assert.True(archer._healthBarObj.activeSelf);
			Assert.Equal(archer.hitPoints / archer.maxhitpoint, archer._barRef._barValueMul);
		}

		[Fact]
		public void AnArcherShotUntilHisHealthIsGoneCountsAsKilledAndFallsAsARagdollWhereHeStood()
		{
			DamageReceiver archer = ArcherInSight();
			Vector3 stood = archer.transform.position;
			for (int shot = 0; shot < 4 && archer != null; shot++)
			{
				Tap("fire");
				Host.Run(30);
			}
			Assert.True(archer == null);
			Assert.Equal(1, enemy_ji.killed_no);
			Assert.Equal("KILLS  01/06", HUD.kills.text);
			Transform fallen = Object.FindObjectsOfType<Transform>().Single(t => t.name == "DeadSoldier1(Clone)");
			Assert.Equal(stood, fallen.position);
		}

		[Fact]
		public void AnEnemyArrowThatHitsThePlayerShowsOnTheHudAndAnElixirBoughtThereFillsHimUp()
		{
			ArcherInSight();
			GlobalScript.rockets = 0;
			GlobalScript.Coin = 30;
			DamageReciever1 player = Object.FindObjectOfType<DamageReciever1>();
			Assert.Equal("100/100", HUD.healthtext.text);
			// an arrow of the level's enemy pool shot at the player, as an enemy archer's gun shoots it
			ArrowScriptEnemy arrow = Object.FindObjectOfType<ArrowPoolEnemy>().GetPooledObject().GetComponent<ArrowScriptEnemy>();
			Vector3 target = player.transform.position + Vector3.up;
			arrow.transform.position = arrow.startPos = arrow.newPos = target + new Vector3(10, 0, 20);
			arrow.transform.LookAt(target);
			arrow.finalPos = target;
			arrow.Damage = 20;
			arrow.arrowshooter = 2;
			arrow.Initialize();
			Host.Run(30);
			Assert.Equal(80, player.hitPoints);
			Assert.Equal("80/100", HUD.healthtext.text);

			Tap("elixir");
			Tap("buy");
			Host.Run(3);
			Tap("RESUME");
			Host.Run(10);
			Tap("elixir");
			Host.Run(30);
			Assert.Equal(100, player.hitPoints);
			Assert.Equal("100/100", HUD.healthtext.text);
			Assert.Equal(1, GlobalScript.rockets);
			Assert.Equal(0, Host.exceptionCount);
		}

		// A returning player (missions 1 and 2 won) with no elixir: CAMPAIGN, mission 3, NEXT, PLAY; in the level
		// the elixir's purchase (BUY, then RESUME on the pause screen), the elixir, then the fire button until
		// both waves' archers are down.
		[Fact]
		public void LevelThreePlayedWithTheBowToItsEndShowsTheResultAndCreditsTheCoins()
		{
			string taps = "550 tap 557 667;620 tap 467 176;690 tap 1071 538;760 tap 977 685;1250 tap 454 673;1260 tap 1011 626;1275 tap 640 117;1290 tap 454 673";
			for (int frame = 1300; frame < 1650; frame += 20)
			{
				taps += ";" + frame + " tap 1145 659";
			}
			string missions = PlayerRuns.Missions("1.1.0");
			string data = "{\"ia\": [500, 1000, 2000, 3000, 5000, 10000, 50, 100, 200, 300, 500, 1000], \"iad\": [0, 5, 10, 15, 20, 30, 0, 5, 10, 15, 20, 30], \"od\": {\"pkId\": 0, \"pDisc\": 0, \"pEnd\": 0, \"itId\": 0, \"itDisc\": 0, \"itEnd\": 0, \"putp\": \"no\", \"wptp\": 0, \"itNo\": 0, \"iaNo\": 0, \"act\": 0, \"disp\": 0, \"c\": 0, \"g\": 0, \"on\": \"\", \"wn\": \"\"}, \"PlayerVal\": {\"Cash\": 10000, \"Coin\": 30, \"TotalMedals\": 0, \"Energy\": 10, \"Elixir\": 0, \"Lightning\": 0, \"gameId\": 1}}";
			string run = PlayerRuns.PlayReturning(1650, taps, new[] { "T1E2 FirstHUDScreen", "T1E2 EmptyObjectGeneratorT1,waypointforlevel,UI,HUD" },
				"GetMissionStatus", missions, "UserGameDataNew", data);
			Assert.Contains("UIText (123.2, 11.5, 84, 24) \"100/100\"", run);
			Assert.Contains("\"KILLS  06/06\"", run);
			Assert.InRange(enemy_ji.bullets_fired, 9, 100);
			Assert.NotNull(WonSinglePlayer.instance);
			Assert.Contains("\"MISSION COMPLETE\"", run);
			Assert.Contains("\"MISSION BONUS  :  " + ScoreSinglePlayer.missionBonusInCoins + "\"", run);
			// 30 gems, less 10 for the elixir's two, and the level's bonuses
			Assert.Equal(20 + ScoreSinglePlayer.missionBonusInCoins + ScoreSinglePlayer.accuracyBonusInCoins, GlobalScript.Coin);
			Assert.True(ScoreSinglePlayer.missionBonusInCoins > 0);
			Assert.Equal(2, GlobalScript.rockets);
		}

		[Fact]
		public void BuyingMedicalAidTakesTenCoinsAndClosesThePanel()
		{
			Object.Instantiate(Resources.Load("SoundController"));
			GameObject panel = Scene("MedicalAid", typeof(MedicalAid));
			Host.Run(2);
			Tap("buy");
			Assert.Equal(20, GlobalScript.Coin);
			Assert.True(panel == null);
			Assert.Equal(0, Host.exceptionCount);
		}

		[Fact]
		public void BuyingMedicalAidWithNoSoundControllerStillRevivesAndCloses()
		{
			GameObject panel = Scene("MedicalAid", typeof(MedicalAid));
			Host.Run(2);
			Tap("buy");
			Assert.Equal(20, GlobalScript.Coin);
			Assert.True(panel == null);
		}

		[Fact]
		public void TheDivineEyeHintShowsWhenNoTutorialPopUpIsUpYet()
		{
			Make("Tutorial", typeof(TutorialSteps));
			Host.Run(1);
			TutorialPopUps.CreateHintPopForDivine("Press here to activate Divine Eye and aim for lungs.");
			Host.Run(2);
			Assert.Equal(Vector3.one, TutorialPopUps.instance.transform.localScale);
			Assert.Equal(0, Host.exceptionCount);
		}

		[Fact]
		public void ADeathInADuelShowsTheDeathScreenThenTheResultScreen()
		{
			SettingsLanlerio.isMusic = false;
			BIOMenu.gameType = GameType.MultiPlayer;
			GlobalScript.ismultiplayerEnemy = true;
			Constant.PopulateTextAssets();
			GlobalScript.level = 1;
			Make("FacebookManager", typeof(FacebookManager));
			// the weapons object of the arena's own camera rig (its scene's), which the HUD finds
			Make("weapons");
			Scene("HUD", typeof(UI), typeof(HUD));
			Host.Run(2);
			InGameDeath.PrintScoreMultiplayer("Me", 2, 1, 10, 1, 300, "Foe", 3, 2, 5, 1, 400, false);
			Host.Run(2);
			Assert.NotNull(InGameDeath.instance);
			// as the HUD does when the match's time is up
			WonMultiPlayer.PrintScore();
			Host.Run(2);
			Assert.Null(InGameDeath.instance);
			Assert.NotNull(WonMultiPlayer.instance);
			Assert.Equal(0, Host.exceptionCount);
		}
	}
}
