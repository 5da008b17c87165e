/*
 * Runs the enemy-side level scripts over simulated frames and checks what they produce. The tests
 * cover knights spawned by the horse generator with the win or loss that follows, a main bot
 * taking its first spot and firing, an enemy archer running waypoints to cover and shooting the
 * player, and the player switching between bow and spear. Each test first sets the static fields
 * the scripts read. It then builds only the objects they look up by name or tag, advances the host
 * by frames or seconds, and asserts on positions, animator flags and static results.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class EnemyLevelsTests : Frames
	{
		/// <summary>
		/// Each name and position pair becomes one child of a new parent, in argument order, so
		/// scripts that find the container by name and walk its children see these points. Later
		/// code relies on that order, for example GetChild(0) on the horse lane.
		/// </summary>
		static GameObject Points(string name, params (string, Vector3)[] children)
		{
			GameObject parent = new GameObject(name);
			foreach ((string child, Vector3 at) in children)
			{
				Child(parent, child, at);
			}
			return parent;
		}

		static void MainCamera()
		{
			GameObject camera = new GameObject("Camera");
			camera.tag = "MainCamera";
			camera.AddComponent<Camera>();
			camera.AddComponent<enemy_ji>();
			camera.AddComponent<enemy_jiEnemy>();
		}


		/// <summary>
		/// The object is deactivated before T is added, so Unity holds back the component's Awake
		/// and OnEnable until the object is activated. The caller gets a component it can wire into
		/// a field without the component's own startup running.
		/// </summary>
		static T Inactive<T>(string name) where T : Component
		{
			GameObject g = new GameObject(name);
			g.SetActive(false);
			return g.AddComponent<T>();
		}

		// The enemies' arrow pool, as the level camera loads it.
		static ArrowPoolEnemy ArrowPool()
		{
			// Resources.Load returns a plain Object, hence the cast to GameObject before
			// GetComponent; the returned pool belongs to the instantiated clone, not the asset.
			return ((GameObject)Object.Instantiate(Resources.Load("ArrowPoolEnemy"))).GetComponent<ArrowPoolEnemy>();
		}

		// A knight level as its scene holds it; the generator starts spawning with the game.
		static GameObject[] SpawnKnights()
		{
			BIOMenu.gameType = GameType.SinglePlayer;
			MainCamera();
			Points("waypoint_soldiers", ("w0", Vector3.zero));
			Points("spawnpoint_soldiers", ("sp0", new Vector3(1, 0, 20)), ("sp1", new Vector3(2, 0, 20)));
			GameObject lane = Points("waypoints_horse", ("waypoint_0", Vector3.zero));
			// w0_0 is hung under waypoint_0, the lane's first child, giving that waypoint a child
			// container of its own.
			Points("w0_0", ("unused", Vector3.zero)).transform.parent = lane.transform.GetChild(0);
			Points("spawnpoints_horse", ("sp0", Vector3.zero));
			Make("Generator", typeof(VkHorseGenerator));
			CameraTransitions.startTheGame = true;
			Host.Run(2);
			// Knights are picked out by the name Unity gives instantiated clones; an object under
			// any other name is left out.
			return Object.FindObjectsOfType<Transform>().Where(t => t.name == "VK_Horse(Clone)").Select(t => t.gameObject).ToArray();
		}

		[Fact]
		public void KnightGeneratorPutsAKnightAtEachSpawnPointAndWinsFourSecondsAfterTheLastDies()
		{
			GameObject[] knights = SpawnKnights();
			// Ordering by x keeps the comparison independent of spawn order: one knight per
			// soldier spawn point, at x 1 then x 2.
			Assert.Equal(new[] { new Vector3(1, 0, 20), new Vector3(2, 0, 20) }, knights.Select(k => k.transform.position).OrderBy(p => p.x));

			// With the killed count equal to the two knights spawned, the win must fall inside a
			// window. It has not happened at 3.9 seconds, and it has happened with gameOver by 4.1
			// seconds, which pins the delay near four seconds.
			VkHorseGenerator.totalKilledKnightsInTheScene = 2;
			Host.RunSeconds(3.9f);
			Assert.False(GameOverScript.win);
			Host.RunSeconds(0.2f);
			Assert.True(GameOverScript.win && GameOverScript.gameOver);
		}

		[Fact]
		public void KnightLevelIsLostWhenTheLastKnightIsGoneWithoutBeingKilled()
		{
			GameObject[] knights = SpawnKnights();
			// Only the knight at x 2 is destroyed, and the killed count is not raised. Two frames
			// later the level must be over and not won.
			Object.Destroy(knights.OrderBy(k => k.transform.position.x).Last());
			Host.Run(2);
			Assert.True(GameOverScript.gameOver);
			Assert.False(GameOverScript.win);
		}

		[Fact]
		public void MainBotAtItsFirstSpotFiresInItsFireStand()
		{
			GameObject rig = Make("Rig", typeof(enemy_time));
			GameObject camera = new GameObject("Camera");
			camera.tag = "MainCamera";
			camera.AddComponent<Camera>();
			camera.transform.parent = rig.transform;
			GameObject player = new GameObject("Player");
			player.tag = "Player";
			Child(Child(Child(Child(Child(player, "Bip001", Vector3.zero), "Bip001 Pelvis", Vector3.zero), "Bip001 Spine", Vector3.zero), "Bip001 Spine1", Vector3.zero), "Bip001 Neck", new Vector3(0, 1, 0));
			Points("player_posEnemy", ("w1", new Vector3(0, 0, 30)), ("w2", new Vector3(3, 0, 30))).AddComponent<playertype>();
			GlobalScript.gameStartedMulti = true;
			GameObject bot = Make("hide idle2Enemy", typeof(Animator), typeof(Rigidbody), typeof(FirstAnimatorEnemy));
			// Kinematic, so physics leaves the bot where the script puts it and the exact position
			// check holds.
			bot.GetComponent<Rigidbody>().isKinematic = true;
			FirstAnimatorEnemy archer = bot.GetComponent<FirstAnimatorEnemy>();
			archer.archerRef = Inactive<EnemyBowAnim>("bow").gameObject;
			archer.gunner = Inactive<enemygunsconfigMainBot>("gun");
			Host.Run(1);
			Assert.Equal(new Vector3(0, 0, 30), bot.transform.position);

			bot.GetComponent<Animator>().Play("Base Layer 0.StandingFire");
			Host.Run(1);
			Assert.True(archer.gunner.Fire);
		}

		[Fact]
		public void ArcherRunsItsWaypointsToItsCoverThenShootsAtThePlayerWithTheArmoursDamage()
		{
			BIOMenu.gameType = GameType.SinglePlayer;
			PlayGameType.singlePlayGameTypeLevel = 1;
			Constant.PopulateTextAssets();
			GlobalScript.level = 1;
			gunconfiguration.Health_Arm = 20;
			ArmourSystem.getPlayerArmours();
			GameObject rig = Make("Rig", typeof(enemy_time));
			GameObject camera = new GameObject("Camera");
			camera.tag = "MainCamera";
			camera.AddComponent<Camera>();
			camera.transform.parent = rig.transform;
			SceneLoader.Instance = Inactive<SceneLoader>("Loader");
			// The enemy_ji statics describe one assault enemy. Slot 0 starts at waypoint index 0
			// and runs 2 waypoints, (0,0,5) then (5,0,5), and then takes cover at (5,0,10). The
			// position object carries a single feature of type 1.
			Make("Enemy_positions_assault", typeof(position)).GetComponent<position>().positionfeature = new[] { new properties { positiontype = 1 } };
			enemy_ji.local_sel = 0;
			enemy_ji.starting_waypoints_assault = new[] { 0 };
			enemy_ji.number_of_waypoints_assault = new[] { 2 };
			enemy_ji.waypoint_container_assault = new[] { new Vector3(0, 0, 5), new Vector3(5, 0, 5) };
			enemy_ji.enemypositions_assault = new[] { new Vector3(5, 0, 10) };
			ArrowPoolEnemy pool = ArrowPool();
			// the player's archer at his spot, and an enemy archer as enemy_ji spawns him
			Points("player_pos", ("w1", new Vector3(5, 0, 40)), ("w2", new Vector3(5, 0, 40))).AddComponent<playertype>();
			DamageReciever1 health = ((GameObject)Object.Instantiate(Resources.Load("Player_1"))).GetComponent<DamageReciever1>();
			GameObject archer = (GameObject)Object.Instantiate(Resources.Load("Multiplayer_T1/realenemy11"), Vector3.zero, Quaternion.identity);
			enemy_ai_timimg ai = archer.GetComponent<enemy_ai_timimg>();
			ai.enemytype = 1;
			Animator anim = archer.GetComponent<Animator>();
			anim.Play("Base Layer.CrouchRun1");

			// Timeline: at 1.5 seconds the archer is on the second leg, at z 5 with x between 1
			// and 4. After 1.8 seconds more he stands at cover, with done set and idle on.
			Host.RunSeconds(1.5f);
			Assert.Equal(5f, archer.transform.position.z);
			Assert.InRange(archer.transform.position.x, 1f, 4f);
			Host.RunSeconds(1.8f);
			Assert.Equal(new Vector3(5, 0, 10), archer.transform.position);
			Assert.True(ai.done && anim.GetBool("idle"));

			anim.Play("Base Layer.idle 0");
			Host.RunSeconds(1.1f);
			Assert.True(anim.GetBool("fire_stand"));
			anim.Play("Base Layer.StandingFire");
			Host.Run(2);
			ArrowScriptEnemy shot = pool.GetComponentInChildren<ArrowScriptEnemy>();
			Assert.True(shot.gameObject.activeSelf);
			// The pooled arrow must be active, carry 5 damage and shooter 2, and half a second
			// later the player's health must read 95.
			Assert.Equal(5f, shot.Damage);
			Assert.Equal(2, shot.arrowshooter);
			Host.RunSeconds(0.5f);
			Assert.Equal(95, health.hitPoints);
		}

		[Fact]
		public void ArcherSwitchesFromBowToSpearAndBackWhenTheSwitchButtonIsTapped()
		{
			BIOMenu.gameType = GameType.SinglePlayer;
			SceneLoader.isLowerEndDevice = true;
			GameOverScript.gameOver = false;
			gunconfiguration.QuiverSize_Bow = 8;
			gunconfiguration.ReloadTime_Bow = gunconfiguration.FireRate_Sp = gunconfiguration.FireRate_Cat = 1;
			UIToolkit toolkit = Make("Buttons", typeof(UIToolkit)).GetComponent<UIToolkit>();
			HUD.fire = UIButton.create(toolkit, "fire.png", "fire.png");
			HUD.zoom = UIButton.create(toolkit, "zoom.png", "zoom.png");
			HUD.attack = UIButton.create(toolkit, "attack.png", "attack.png");
			HUD.duck = UIButton.create(toolkit, "duck.png", "duck.png");
			HUD.moveleft = UIButton.create(toolkit, "left.png", "left.png");
			HUD.moveright = UIButton.create(toolkit, "right.png", "right.png");
			Points("player_pos", ("w1", new Vector3(0, 0, 0)), ("w2", new Vector3(3, 0, 0))).AddComponent<playertype>();
			FirstAnimatorScript.tmin = 0;
			FirstAnimatorScript.tmax = 1;

			Animator anim = ((GameObject)Object.Instantiate(Resources.Load("Player_1"))).GetComponent<Animator>();
			anim.Play("Base Layer.Idle");
			Host.Run(2);
			Assert.False(anim.GetBool("sw"));

			HUD.swenabled = true;
			Host.Run(1);
			Assert.True(anim.GetBool("sw") && FirstAnimatorScript.issw);
			// Each Play jumps straight to the next state of the switch, so each step's effect is
			// checked alone. Putting the bow back hides fire and move-left. Taking the spear out
			// sets sniper and clears sw, and the reverse path clears sniper again.
			anim.Play("Base Layer.Archer_putBow_back");
			Host.Run(1);
			Assert.True(HUD.fire.hidden && HUD.moveleft.hidden);
			anim.Play("Base Layer.Spear_TookWeaponOut");
			Host.Run(1);
			Assert.True(anim.GetBool("sniper"));
			Assert.False(anim.GetBool("sw"));

			anim.Play("Base Layer.SpearAim");
			HUD.swenabled = true;
			Host.Run(1);
			Assert.True(anim.GetBool("sw"));
			anim.Play("Base Layer.Spear_PutWeapon_Back");
			Host.Run(1);
			Assert.False(anim.GetBool("sw"));
			anim.Play("Base Layer.Archer_takeBow_out");
			Host.Run(1);
			Assert.False(anim.GetBool("sniper"));
		}
	}
}
