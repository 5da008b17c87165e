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
