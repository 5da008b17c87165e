/*
 * Checks assorted gameplay scripts: the catapult, the image loader, an object kept through a scene
 * load, mesh math, timed GUI messages, the knight's animator states, the score tallies, render
 * queues and the singleton base. Many of these keep their state in static fields, so each test
 * sets or clears those fields first and puts them back afterwards where needed. Components are
 * added with `Make`, and one frame is usually run so their start-up happens before the test acts
 * on them.
 */
using System;
using Exploder.MeshCutter;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
	/// <summary>
	/// An empty subclass that lets `Singleton&lt;T&gt;` be tested without any game behaviour
	/// attached.
	/// </summary>
	public class TestSingletonHolder : Singleton<TestSingletonHolder>
	{
	}

	public class Part003Tests : Frames
	{
		/// <summary>
		/// Reports whether any GUI entry drawn in the last frame used the named image. The fade
		/// test uses it to tell whether its overlay is still being drawn.
		/// </summary>
		static bool HasEntry(string image)
		{
			foreach (GUI.Entry e in GUI.LastFrame)
			{
				if (e.image == image)
				{
					return true;
				}
			}
			return false;
		}

		[Fact]
		public void CatapultStartsAtTheChosenWaypoint()
		{
			GameObject pos = Make("catapult_pos");
			Child(pos, "w1", new Vector3(1, 0, 0));
			Child(pos, "w2", new Vector3(5, 0, 7));
			// `t` is static and picks the start waypoint by zero-based index, so 1 is the child
			// "w2" at (5, 0, 7). `finally` puts it back to 0 so later tests start at the first
			// waypoint.
			CataPultanimScript.t = 1;
			try
			{
				GameObject catapult = Make("Catapult", typeof(Animator), typeof(CataPultanimScript));
				Host.Run(1);
				Assert.Equal(0, Host.exceptionCount);
				Assert.Equal(new Vector3(5, 0, 7), catapult.transform.position);
				Assert.Equal(2, catapult.GetComponent<CataPultanimScript>().way.Length);
			}
			finally
			{
				CataPultanimScript.t = 0;
			}
		}

		[Fact]
		public void CatapultFireMessageDrivesTheFireAnimation()
		{
			GameObject pos = Make("catapult_pos");
			Child(pos, "w1", Vector3.zero);
			GameObject catapult = Make("Catapult", typeof(Animator), typeof(CataPultanimScript));
			Host.Run(1);
			Animator anim = catapult.GetComponent<Animator>();
			// The "fire" bool follows whatever the message passes.
			catapult.SendMessage("fire", true);
			Assert.True(anim.GetBool("fire"));
			catapult.SendMessage("fire", false);
			Assert.False(anim.GetBool("fire"));
		}

		[Fact]
		public void CatapultLoadsOnlyOnTheFrameLIsPressed()
		{
			GameObject pos = Make("catapult_pos");
			Child(pos, "w1", Vector3.zero);
			GameObject catapult = Make("Catapult", typeof(Animator), typeof(CataPultanimScript));
			Host.Run(1);
			Animator anim = catapult.GetComponent<Animator>();
			// "load" becomes true only while L is down in that frame: it stays false before the
			// key, and becomes true after it even though false is passed.
			catapult.SendMessage("load", true);
			Assert.False(anim.GetBool("load"));
			Input.ScriptKey(KeyCode.L);
			Host.Step();
			catapult.SendMessage("load", false);
			Assert.True(anim.GetBool("load"));
		}

		[Fact]
		public void DResourcesLoadsATextureFromImageBytes()
		{
			// The texture's size comes from the image bytes: 2 wide and 3 high.
			Texture2D tex = DResources.Load("Menu_ipad2/Splash_ipad2_png");
			Assert.Equal(2, tex.width);
			Assert.Equal(3, tex.height);
		}

		[Fact]
		public void DonotDestroyKeepsItsObjectThroughASceneLoad()
		{
			GameObject kept = Make("Kept", typeof(DonotDestroy));
			GameObject other = Make("Other");
			Host.Run(1);
			SceneManager.LoadScene("Next");
			Host.Run(2);
			// Unity's overloaded `==` makes destroyed objects compare equal to null. So only the
			// object with `DonotDestroy` survives the load.
			Assert.True(kept != null);
			Assert.True(other == null);
		}

		[Fact]
		public void BarycentricCoordinatesWeighAPointInATriangle()
		{
			// The point (0.25, 0.25) inside the triangle with corners at the origin, (1, 0, 0) and
			// (0, 1, 0) gets a weight of 0.5 for the origin and 0.25 for each other corner. The
			// three weights sum to 1.
			Vector3 w = MeshUtils.ComputeBarycentricCoordinates(Vector3.zero, new Vector3(1, 0, 0), new Vector3(0, 1, 0), new Vector3(0.25f, 0.25f, 0));
			Assert.Equal(0.5f, w.x, 5);
			Assert.Equal(0.25f, w.y, 5);
			Assert.Equal(0.25f, w.z, 5);
		}

		[Fact]
		public void CenterPivotMakesVerticesRelativeToTheCentroid()
		{
			Vector3[] vertices = { new Vector3(3, 2, 1), new Vector3(1, 1, 1) };
			// The centroid (1, 1, 1) is subtracted in place, so (3, 2, 1) becomes (2, 1, 0) and
			// (1, 1, 1) becomes zero.
			MeshUtils.CenterPivot(vertices, new Vector3(1, 1, 1));
			Assert.Equal(new Vector3(2, 1, 0), vertices[0]);
			Assert.Equal(Vector3.zero, vertices[1]);
		}

		[Fact]
		public void GuiTextMessageShowsAMessageForTwoSeconds()
		{
			GameObject go = Make("Message", typeof(GUIText), typeof(GUITextMessage));
			GUIText text = go.GetComponent<GUIText>();
			text.text = "old";
			Host.Run(1);
			// Start-up clears any earlier text.
			Assert.Equal("", text.text);
			// The message shows for 2 seconds: it is still there at 1.9 and gone by 2.1.
			GUITextMessage.instance.displayMessageWithDelay("Target hit");
			Host.RunSeconds(1.9f);
			Assert.Equal("Target hit", text.text);
			Host.RunSeconds(0.2f);
			Assert.Equal("", text.text);
		}

		[Fact]
		public void GuiTextMessageNextMessageCutsTheCurrentOneShort()
		{
			GameObject go = Make("Message", typeof(GUIText), typeof(GUITextMessage));
			GUIText text = go.GetComponent<GUIText>();
			Host.Run(1);
			GUITextMessage.instance.displayMessageWithDelay("first");
			Host.Run(3);
			// The second message replaces the first between 0.4 and 0.6 seconds later, not at
			// once. It then stays for its own full 2 seconds.
			GUITextMessage.instance.displayMessageWithDelay("second");
			Host.RunSeconds(0.4f);
			Assert.Equal("first", text.text);
			Host.RunSeconds(0.2f);
			Assert.Equal("second", text.text);
			Host.RunSeconds(1.9f);
			Assert.Equal("second", text.text);
			Host.RunSeconds(0.2f);
			Assert.Equal("", text.text);
		}

		[Fact]
		public void GuiTextMessageDoublesTheFontOnA1920Screen()
		{
			Screen.SetSize(1920, 1080);
			GameObject go = Make("Message", typeof(GUIText), typeof(GUITextMessage));
			go.GetComponent<GUIText>().fontSize = 20;
			Host.Run(1);
			// On a screen 1920 wide, the font size doubles from 20 to 40.
			Assert.Equal(40, go.GetComponent<GUIText>().fontSize);
		}

		static KnightAnimController Knight(string state, out Animator anim)
		{
			GameObject go = Make("Horseman", typeof(Animator), typeof(KnightAnimController));
			anim = go.GetComponent<Animator>();
			// One frame is run before `Play` so the controller's start-up runs before the state is
			// forced.
			Host.Run(1);
			anim.Play(state);
			return go.GetComponent<KnightAnimController>();
		}

		[Fact]
		public void KnightRidingReactsToAHorseHitOnce()
		{
			Animator anim;
			KnightAnimController knight = Knight("Horseman_Riding_Horse", out anim);
			knight.horse_hit = true;
			Host.Run(1);
			// The controller turns `horse_hit` into the animator's "horsehit" bool and clears the
			// field, so the flag is handled only once.
			Assert.True(anim.GetBool("horsehit"));
			Assert.False(knight.horse_hit);
		}

		[Fact]
		public void KnightRidingHandlesDeathFirstAndKeepsItSet()
		{
			Animator anim;
			KnightAnimController knight = Knight("Horseman_Riding_Horse", out anim);
			knight.horseman_dead = true;
			knight.horse_hit = true;
			Host.Run(1);
			// Death is handled first. "horsehit" is not set, and neither field is cleared.
			Assert.True(anim.GetBool("death"));
			Assert.False(anim.GetBool("horsehit"));
			Assert.True(knight.horse_hit);
			Assert.True(knight.horseman_dead);
		}

		[Fact]
		public void KnightRidingPlaysTheRiderHitAndSettlesTheHorse()
		{
			Animator anim;
			KnightAnimController knight = Knight("Horseman_Riding_Horse", out anim);
			knight.horseman_hit = true;
			Host.Run(1);
			// A rider hit sets "hit" and clears `horseman_hit`. A later `horse_idle` clears
			// "horsehit" and clears itself.
			Assert.True(anim.GetBool("hit"));
			Assert.False(knight.horseman_hit);
			anim.SetBool("horsehit", true);
			knight.horse_idle = true;
			Host.Run(1);
			Assert.False(anim.GetBool("horsehit"));
			Assert.False(knight.horse_idle);
		}

		[Fact]
		public void KnightTakingHitClearsHitAndGoesIdle()
		{
			Animator anim;
			KnightAnimController knight = Knight("Horseman_G_Taking_Hit", out anim);
			anim.SetBool("hit", true);
			knight.horse_idle = true;
			Host.Run(1);
			// In the taking-hit state, `horse_idle` turns "hit" into "idle".
			Assert.False(anim.GetBool("hit"));
			Assert.True(anim.GetBool("idle"));
			Assert.False(knight.horse_idle);
		}

		[Fact]
		public void KnightLookingAroundGoesIdleAfterFourSeconds()
		{
			Animator anim;
			KnightAnimController knight = Knight("Horseman_G_looking_around", out anim);
			// "idle" is set on a 4-second timer: it is still false at 3.9 seconds and true by 4.1.
			Host.RunSeconds(3.9f);
			Assert.False(anim.GetBool("idle"));
			Host.RunSeconds(0.2f);
			Assert.True(anim.GetBool("idle"));
		}

		[Fact]
		public void KnightLookingAroundTakesAHit()
		{
			Animator anim;
			KnightAnimController knight = Knight("Horseman_G_looking_around", out anim);
			anim.SetBool("horsehit", true);
			knight.horseman_hit = true;
			Host.Run(1);
			Assert.True(anim.GetBool("hit"));
			// A rider hit while looking around sets "hit" and also cancels a pending "horsehit".
			Assert.False(anim.GetBool("horsehit"));
			Assert.False(knight.horseman_hit);
		}

		[Fact]
		public void KnightLookingAroundDeadStartsNoIdleTimer()
		{
			Animator anim;
			KnightAnimController knight = Knight("Horseman_G_looking_around", out anim);
			knight.horseman_dead = true;
			Host.RunSeconds(4.5f);
			Assert.True(anim.GetBool("death"));
			// When the knight is dead, "death" is set, and `horse_idle` is still unset 4.5 seconds
			// later.
			Assert.False(knight.horse_idle);
		}

		[Fact]
		public void LightFlickersDownFromFullWithinItsRange()
		{
			GameObject go = Make("Torch", typeof(Light), typeof(Ligth));
			Light light = go.GetComponent<Light>();
			go.GetComponent<Ligth>().light = light;
			Host.Run(1);
			// After the first frame, the intensity sits between 4 and 5. After 30 more frames, it
			// has changed but stays between 0 and 5.
			Assert.InRange(light.intensity, 4f, 5f);
			float before = light.intensity;
			Host.Run(30);
			Assert.InRange(light.intensity, 0f, 5f);
			Assert.NotEqual(before, light.intensity);
		}

		[Fact]
		public void LoadCatapultSpawnsTheCatapultUnderItsPrefabName()
		{
			Make("Loader", typeof(LoadCatapultScript));
			Host.Run(1);
			Assert.Equal(0, Host.exceptionCount);
			// The spawned object is named "Catapult_used", not "Catapult_used(Clone)".
			Assert.NotNull(GameObject.Find("Catapult_used"));
		}

		[Fact]
		public void NavigationArrowShowsTheArrowAndPointsAtTheMissile()
		{
			GameObject missile = Make("Missile");
			missile.transform.position = new Vector3(0, 0, 10);
			GameObject arrow = Make("Arrow");
			GameObject nav = Make("Nav", typeof(NavigationArrow));
			// The missile is 10 units along -x from the arrow, so the arrow must face (-1, 0, 0).
			// The arrow object, inactive before the frame, is shown.
			nav.transform.position = new Vector3(10, 0, 10);
			NavigationArrow script = nav.GetComponent<NavigationArrow>();
			script.missile = missile;
			script.arrow = arrow;
			arrow.SetActive(false);
			Host.Run(1);
			Assert.True(arrow.activeSelf);
			Vector3 f = nav.transform.forward;
			Assert.Equal(-1f, f.x, 4);
			Assert.Equal(0f, f.z, 4);
		}

		[Fact]
		public void ObjectivePositionMovesEveryDirectChild()
		{
			GameObject obj = Make("Objective", typeof(ObjectiveScript));
			GameObject a = Child(obj, "a", Vector3.zero);
			GameObject b = Child(obj, "b", Vector3.one);
			Host.Run(1);
			// Takes x, y and z from a three-element array, moves each child there, and sets
			// `once`.
			obj.SendMessage("ObjPos", new float[] { 4, 5, 6 });
			Assert.Equal(new Vector3(4, 5, 6), a.transform.position);
			Assert.Equal(new Vector3(4, 5, 6), b.transform.position);
			Assert.True(obj.GetComponent<ObjectiveScript>().once);
		}

		[Fact]
		public void ObjectiveFunHidesAndShowsTheChildren()
		{
			GameObject obj = Make("Objective", typeof(ObjectiveScript));
			GameObject a = Child(obj, "a", Vector3.zero);
			Host.Run(1);
			obj.SendMessage("ObjFun", false);
			Assert.False(a.activeSelf);
			// `ObjFun` sets each child's active state to its argument.
			obj.SendMessage("ObjFun", true);
			Assert.True(a.activeSelf);
		}

		[Fact]
		public void ObjectiveFun1ShowsTheChildrenWhateverTheArgument()
		{
			GameObject obj = Make("Objective", typeof(ObjectiveScript));
			GameObject a = Child(obj, "a", Vector3.zero);
			a.SetActive(false);
			Host.Run(1);
			// `ObjFun1` activates the children even when it is passed false.
			obj.SendMessage("ObjFun1", false);
			Assert.True(a.activeSelf);
		}

		[Fact]
		public void CameraTransitionFadesTheBlackOverlayThenShowsTheCrosshair()
		{
			RCameraTransitions.show_crosshair = true;
			GameObject cam = Make("Main Camera", typeof(RCameraTransitions));
			RCameraTransitions fade = cam.GetComponent<RCameraTransitions>();
			fade.black = new Texture2D(4, 4) { name = "black" };
			Host.Run(1);
			// Start-up turns the crosshair off.
			Assert.False(RCameraTransitions.show_crosshair);
			fade.ChangeColor();
			fade.isRunning = true;
			Host.Run(2);
			// After `ChangeColor` and `isRunning`, the black overlay is drawn for about a second.
			// Then the fade ends, the crosshair returns, `isRunning` clears and the overlay is no
			// longer drawn.
			Assert.True(HasEntry("black"));
			Assert.False(RCameraTransitions.show_crosshair);
			Host.RunSeconds(1.1f);
			Assert.True(RCameraTransitions.show_crosshair);
			Assert.False(fade.isRunning);
			Assert.False(HasEntry("black"));
		}

		[Fact]
		public void ScoreMenuAddsExperiencePerEvent()
		{
			ScoreMenu.Experience = 0;
			// Each enum value from 0 to 6 adds its own amount: 5 + 10 + 20 + 50 + 50 + 100 + 0 =
			// 235.
			int[] expected = { 5, 10, 20, 50, 50, 100, 0 };
			for (int i = 0; i < expected.Length; i++)
			{
				int before = ScoreMenu.Experience;
				ScoreMenu.ExperienceCalculate((ScoreMenu.ExperienceFactor)i);
				Assert.Equal(expected[i], ScoreMenu.Experience - before);
			}
			Assert.Equal(235, ScoreMenu.Experience);
		}

		[Fact]
		public void ScoreMenuShowsAndClearsItsTotal()
		{
			ScoreMenu.Experience = 70;
			GameObject go = Make("Score", typeof(ScoreMenu));
			Host.Run(1);
			// Start-up zeroes the shared total. One event adds 5, which shows in `DummyExperience`
			// a frame later, and destroying the component zeroes the total again.
			Assert.Equal(0, ScoreMenu.Experience);
			ScoreMenu.ExperienceCalculate(ScoreMenu.ExperienceFactor.UpgradeItemUpto30Percent);
			Host.Run(1);
			Assert.Equal(5f, go.GetComponent<ScoreMenu>().DummyExperience);
			UnityEngine.Object.Destroy(go);
			Host.Run(1);
			Assert.Equal(0, ScoreMenu.Experience);
		}

		static void ClearSinglePlayerScore()
		{
			// Zeroes every static coin, medal and experience tally so each test starts from
			// nothing.
			ScoreSinglePlayer.accuracyBonusInCoins = ScoreSinglePlayer.shotBonusInCoins = ScoreSinglePlayer.singleShotKillBonusInCoins = 0;
			ScoreSinglePlayer.missionBonusInCoins = ScoreSinglePlayer.Medals = ScoreSinglePlayer.Experience = ScoreSinglePlayer.Coins = 0;
		}

		[Fact]
		public void MissionBonusFollowsTheEpisodeCurve()
		{
			ClearSinglePlayerScore();
			// The bonus depends on episode and level: episode 0 at level 2 gives 103, episode 1
			// gives 450 and episode 4 gives 2200. Both `missionBonusInCoins` and `Coins` add up to
			// 103 + 450 + 2200 = 2753.
			ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.MissionBonus, 0, 2);
			Assert.Equal(103, ScoreSinglePlayer.CoinsAddFactor);
			ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.MissionBonus, 1, 0);
			Assert.Equal(450, ScoreSinglePlayer.CoinsAddFactor);
			ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.MissionBonus, 4, 0);
			Assert.Equal(2200, ScoreSinglePlayer.CoinsAddFactor);
			Assert.Equal(2753, ScoreSinglePlayer.missionBonusInCoins);
			Assert.Equal(2753, ScoreSinglePlayer.Coins);
		}

		[Fact]
		public void ShotBonusesShareOneBucketAndSingleShotKillHasItsOwn()
		{
			ClearSinglePlayerScore();
			ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.HeadShotBonus, 0, 0);
			ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.LungShotBonus, 0, 0);
			ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.HeartShotBonus, 0, 0);
			ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.SingleShotKillBonus, 0, 0);
			// Head, lung and heart shots add 14, 24 and 34 to the shared shot bucket, which makes
			// 72. The single-shot kill puts 12 in its own bucket, so `Coins` is 72 + 12 = 84.
			Assert.Equal(14 + 24 + 34, ScoreSinglePlayer.shotBonusInCoins);
			Assert.Equal(12, ScoreSinglePlayer.singleShotKillBonusInCoins);
			Assert.Equal(84, ScoreSinglePlayer.Coins);
		}

		[Fact]
		public void AccuracyBonusScalesWithTheAccuracyFactor()
		{
			ClearSinglePlayerScore();
			// Episode 1 with a factor of 0.5 gives 112. The second call, with a level of 5 and the
			// default factor, adds nothing, so coins stay at 112.
			ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.AccuracyBonus, 1, 0, 0.5f);
			Assert.Equal(112, ScoreSinglePlayer.accuracyBonusInCoins);
			ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.AccuracyBonus, 1, 5);
			Assert.Equal(0, ScoreSinglePlayer.CoinsAddFactor);
			Assert.Equal(112, ScoreSinglePlayer.Coins);
		}

		[Fact]
		public void MedalsGrowWithLevelAndEpisode()
		{
			ClearSinglePlayerScore();
			// Level 3 of episode 0 with 7 gives 24. The next call with all zeros adds 20, so the
			// total is 44.
			ScoreSinglePlayer.MedalCalculate(3, 0, 7);
			Assert.Equal(24, ScoreSinglePlayer.MedalsAddFactor);
			ScoreSinglePlayer.MedalCalculate(0, 0, 0);
			Assert.Equal(44, ScoreSinglePlayer.Medals);
		}

		[Fact]
		public void MultiplayerMedalsCountTheMatchScoreOnceBesideACollectedReward()
		{
			// `ScoreMultiplayer` and `CollectionUI` are added to the same object for this test.
			Make("Score", typeof(ScoreMultiplayer), typeof(CollectionUI));
			Host.Run(1);
			// as at a death and at the match's end, each with the match's score so far
			ScoreMultiplayer.MedalCalculate(2000);
			ScoreMultiplayer.MedalRewardCollect();
			ScoreMultiplayer.MedalCalculate(5000);
			// Of the 53 medals, 43 come from the match score, counted once even though two scores
			// were reported, and 10 come from the collected reward.
			Assert.Equal(43 + 10, ScoreMultiplayer.Medals);
		}

		[Fact]
		public void SinglePlayerExperiencePerEvent()
		{
			ClearSinglePlayerScore();
			// There are 13 events, and the last one, at index 12, adds nothing.
			int[] expected = { 1, 1, 2, 3, 2, 2, 4, 3, 4, 2, 5, 20, 0 };
			for (int i = 0; i < expected.Length; i++)
			{
				int before = ScoreSinglePlayer.Experience;
				ScoreSinglePlayer.ExperienceCalculate((ScoreSinglePlayer.ExperienceFactor)i);
				Assert.Equal(expected[i], ScoreSinglePlayer.Experience - before);
			}
		}

		[Fact]
		public void SinglePlayerScoreShowsAndClearsItsTotals()
		{
			ScoreSinglePlayer.Coins = 9;
			ScoreSinglePlayer.Medals = 9;
			GameObject go = Make("Score", typeof(ScoreSinglePlayer));
			Host.Run(1);
			// Start-up zeroes coins and medals. A head shot's 14 shows in both display fields a
			// frame later, and destroying the component clears the totals again.
			Assert.Equal(0, ScoreSinglePlayer.Coins);
			Assert.Equal(0, ScoreSinglePlayer.Medals);
			ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.HeadShotBonus, 0, 0);
			Host.Run(1);
			ScoreSinglePlayer score = go.GetComponent<ScoreSinglePlayer>();
			Assert.Equal(14f, score.DummyCoins);
			Assert.Equal(14f, score.DummyshotBonusInCoins);
			UnityEngine.Object.Destroy(go);
			Host.Run(1);
			Assert.Equal(0, ScoreSinglePlayer.Coins);
			Assert.Equal(0, ScoreSinglePlayer.shotBonusInCoins);
		}

		[Fact]
		public void SetRenderQueueSetsOnlyAsManyMaterialsAsQueues()
		{
			GameObject go = Make("Water", typeof(MeshRenderer));
			Renderer r = go.GetComponent<Renderer>();
			r.sharedMaterials = new Material[] { new Material(), new Material() };
			go.AddComponent<SetRenderQueue>();
			// Queues are applied as soon as the component is added. The first material gets 3000,
			// and the second, which has no queue of its own, stays at 2000.
			Assert.Equal(3000, r.sharedMaterials[0].renderQueue);
			Assert.Equal(2000, r.sharedMaterials[1].renderQueue);
		}

		[Fact]
		public void SingletonFindsItsInstanceAndForgetsItOnlyWhenThatOneGoes()
		{
			// `Instance` is static, so it is cleared first in case an earlier test set it.
			TestSingletonHolder.Instance = null;
			GameObject first = Make("First", typeof(TestSingletonHolder));
			TestSingletonHolder held = first.GetComponent<TestSingletonHolder>();
			Assert.Same(held, TestSingletonHolder.Instance);
			GameObject second = Make("Second", typeof(TestSingletonHolder));
			// A second holder does not replace the first. Destroying the second leaves `Instance`
			// alone, and only destroying the first clears it.
			Assert.Same(held, TestSingletonHolder.Instance);
			UnityEngine.Object.Destroy(second);
			Host.Run(1);
			Assert.Same(held, TestSingletonHolder.Instance);
			UnityEngine.Object.Destroy(first);
			Host.Run(1);
			Assert.Null(TestSingletonHolder.Instance);
		}
	}
}
