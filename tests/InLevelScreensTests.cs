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
			// the level's camera rig, as its builder loads it
			Object.Instantiate(Resources.Load("1env/Common_Prefabs/Camera"));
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
