/*
 * Checks game code that keeps state or reads data by setting static fields, files or objects,
 * running frames on the host and asserting on the outcome. Temporary files and directories made by
 * a test are removed in finally blocks, and the environment variable and Resources.Root are put
 * back there.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class GameStateTests : Frames
	{
		[Fact]
		public void PrefsSurviveARestartOnlyOnceFlushed()
		{
			string file = Path.GetTempFileName();
			Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", file);
			try
			{
				// The variable is set before this reset, so the run that follows uses the
				// temporary file for its prefs.
				Host.Reset();
				AppPrefsNew.SetInt("TutStep", 3);
				AppPrefsNew.SetBool("IsStartingTut", false);
				AppPrefsNew.SetString("N", "Archer");
				AppPrefsNew.Flush();
				AppPrefsNew.SetInt("working_days", 2);
				// This second reset plays a restart. TutStep, IsStartingTut and N were flushed and
				// read back, while working_days, set after the flush, gives its default of 0.
				Host.Reset();
				Assert.Equal(3, AppPrefsNew.GetInt("TutStep", 1));
				Assert.False(AppPrefsNew.GetBool("IsStartingTut", true));
				Assert.Equal("Archer", AppPrefsNew.GetString("N", string.Empty));
				Assert.Equal(0, AppPrefsNew.GetInt("working_days", 0));
				Assert.Contains("TutStep=3", AppPrefsNew.GetAllData());
			}
			finally
			{
				Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", null);
				File.Delete(file);
			}
		}

		[Fact]
		public void LevelTablesHoldARowForEveryLevelOfTheFirstEpisode()
		{
			Constant.PopulateTextAssets();
			// Every level from 1 to 25 needs a row in both tables. Column 0 is the level number,
			// column 1 is one of three weapons, and column 2 is T followed by 1 to 19.
			for (int level = 1; level <= 25; level++)
			{
				var row = Constant.CSVConfigurationLoading[level][0];
				Assert.Equal(level.ToString(), row[0]);
				Assert.Contains(row[1], new[] { "Bow", "Spear", "Catapult" });
				Assert.Matches("^T([1-9]|1[0-9])$", row[2]);
				// int.Parse acts as the check here: a column that is not an integer throws and
				// fails the test.
				int.Parse(row[3]);
				int.Parse(row[5]);
				Assert.True(Enum.IsDefined(typeof(EnvironmentType), int.Parse(row[9])));
				var episode = Constant.CSVEpisode1[level][0];
				Assert.True(int.Parse(episode[2]) > 1);
				Assert.Contains("<n>", episode[3]);
			}
			// Row 22 of the T1L1_positions table must be the single cell END.
			Assert.Equal(new[] { "END" }, CsvData.ReadAndParseCSV("T1L1_positions")[22][0]);
		}

		[Fact]
		public void CsvRowsTakeTheirContinuationLinesAndSkipBlankOnes()
		{
			string root = Directory.CreateTempSubdirectory().FullName;
			string saved = Resources.Root;
			try
			{
				Directory.CreateDirectory(Path.Combine(root, "CSV"));
				// The file has a header, day 1, a blank line, day 2 with two continuation lines
				// that start with an empty field, and day 3. That gives 4 rows, and day 2 holds 3
				// lines, the last one with amount 2000. The caret in "100 cash^ now" is kept as
				// written.
				File.WriteAllText(Path.Combine(root, "CSV", "Days.csv"), "day,text,type,amount\r\n1,100 cash^ now,0,100\r\n\r\n2,Random gift,4\r\n,9 grenades,1,9\r\n,2000 cash,0,2000\r\n3,10 gems,2,10\r\n");
				Resources.Root = root;
				var rows = CsvData.ReadAndParseCSV("Days");
				Assert.Equal(4, rows.Count);
				Assert.Equal("100 cash^ now", rows[1][0][1]);
				Assert.Equal(3, rows[2].Count);
				Assert.Equal("2000", rows[2][2][3]);
				Assert.Equal("10", rows[3][0][3]);
			}
			finally
			{
				Resources.Root = saved;
				Directory.Delete(root, true);
			}
		}

		[Fact]
		public void FaderEasesTheBlackPlaneInAndOut()
		{
			GameObject plane = Make("blackplane", typeof(MeshRenderer));
			Fader fader = Make("Fader", typeof(Fader)).GetComponent<Fader>();
			fader.blackplane = plane;
			fader.fade_in();
			Host.RunSeconds(0.5f);
			// material returns the plane's own instance. Half a second into the fade in, alpha is
			// already between 0.9 and 0.99 and the static fading flag is still set.
			float half = plane.GetComponent<Renderer>().material.color.a;
			Assert.InRange(half, 0.9f, 0.99f);
			Assert.True(Fader.fading);
			Host.RunSeconds(0.6f);
			// After 1.1 s in all, alpha is exactly 1 and fading is cleared; fade_out then takes
			// alpha to exactly 0 within 1.1 s.
			Assert.Equal(1f, plane.GetComponent<Renderer>().material.color.a);
			Assert.False(Fader.fading);
			fader.fade_out();
			Host.RunSeconds(1.1f);
			Assert.Equal(0f, plane.GetComponent<Renderer>().material.color.a);
		}

		[Fact]
		public void LevelSceneNameFollowsTheGameTypeAndEnvironment()
		{
			PlayGameType.singlePlayGameType = SinglePlayGameType.TypeOne;
			PlayGameType.environmentType = EnvironmentType.EnvironmentThree;
			// With TypeOne, EnvironmentThree gives T1E3 for level 12, but EnvironmentSix gives
			// TxE6. TypeFive with EnvironmentTwo gives TxE2 for level 13. Level 6 gives Store.
			Assert.Equal("T1E3", SceneLevels.GetLevelName(12));
			PlayGameType.environmentType = EnvironmentType.EnvironmentSix;
			Assert.Equal("TxE6", SceneLevels.GetLevelName(12));
			PlayGameType.singlePlayGameType = SinglePlayGameType.TypeFive;
			PlayGameType.environmentType = EnvironmentType.EnvironmentTwo;
			Assert.Equal("TxE2", SceneLevels.GetLevelName(13));
			Assert.Equal("Store", SceneLevels.GetLevelName(6));
		}

		[Fact]
		public void HintsComeFromTheCategoryOfTheGameType()
		{
			HintsLoader hints = Make("SceneLoader", typeof(HintsLoader)).GetComponent<HintsLoader>();
			hints.StartHints();
			Assert.Equal("Hey! Welcome to Arrow Force!", hints.passHint("Store"));
			Assert.NotEqual("Hey! Welcome to Arrow Force!", hints.passHint("Menu"));
			PlayGameType.singlePlayGameType = SinglePlayGameType.TypeTwelve;
			// PlayGameType's fields are static; Frames puts them back once the test ends.
			Assert.Equal("Don’t waste your shots on horses. Aim for the carts.", hints.passHint("T1E2"));
		}

		[Fact]
		public void AStoneLandingInWaterSplashesAndGoes()
		{
			PlayGameType.singlePlayGameType = SinglePlayGameType.TypeFour;
			GameObject water = Make("Water", typeof(BoxCollider));
			// Layer 4 is Unity's built-in Water layer. The box, 1 unit high at the origin, has its
			// top at y 0.5.
			water.layer = 4;
			water.GetComponent<BoxCollider>().size = new Vector3(20f, 1f, 20f);
			GameObject stone = Make("Stone", typeof(Rigidbody), typeof(SphereCollider), typeof(WaterSplashDetector));
			stone.transform.position = new Vector3(0f, 3f, 0f);
			stone.GetComponent<WaterSplashDetector>().waterSplash = Make("Splash", typeof(AudioSource));
			Host.RunSeconds(1.5f);
			Assert.True(stone == null);
			// stone == null uses Unity's equality, under which a destroyed object equals null. The
			// splash's y of about 1 is the box top at 0.5 plus the sphere collider's default
			// radius of 0.5.
			Assert.InRange(GameObject.Find("Splash(Clone)").transform.position.y, 0.9f, 1.1f);
		}

		[Fact]
		public void EnemyTimingsHardenWithTheLevel()
		{
			PlayGameType.singlePlayGameTypeLevel = 5;
			enemy_time early = Make("Early", typeof(enemy_time)).GetComponent<enemy_time>();
			// The static level changes between the two Makes, and the test then expects different
			// values. Each enemy_time must therefore take the level as it is created: level 5
			// gives 4.0 and level 50 gives 1.2.
			PlayGameType.singlePlayGameTypeLevel = 50;
			enemy_time late = Make("Late", typeof(enemy_time)).GetComponent<enemy_time>();
			Host.Run(1);
			Assert.Equal(4.0f, early.fire_stand_max);
			Assert.Equal(1.2f, late.fire_stand_max);
		}
	}
}
