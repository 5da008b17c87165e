using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class EnemyLevelsTests : Frames
	{
		static GameObject Points(string name, params (string, Vector3)[] children)
		{
			GameObject parent = new GameObject(name);
			foreach ((string child, Vector3 at) in children)
			{
				GameObject g = new GameObject(child);
				g.transform.parent = parent.transform;
				g.transform.position = at;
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


		static Transform Path(GameObject root, string path)
		{
			Transform at = root.transform;
			foreach (string name in path.Split('/'))
			{
				Transform next = at.Find(name);
				if (next == null)
				{
					next = new GameObject(name).transform;
					next.parent = at;
				}
				at = next;
			}
			return at;
		}

		static GameObject Player(Vector3 at)
		{
			GameObject player = new GameObject("Player");
			player.tag = "Player";
			Path(player, "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head");
			Path(player, "Bip001/Bip001 Pelvis/Bip001 L Thigh/Bip001 L Calf/Bip001 L Foot");
			player.transform.position = at;
			return player;
		}

		static T Inactive<T>(string name) where T : Component
		{
			GameObject g = new GameObject(name);
			g.SetActive(false);
			return g.AddComponent<T>();
		}

		// One pooled enemy arrow, with the parts its script switches.
		static ArrowPoolEnemy ArrowPool()
		{
			ArrowScriptEnemy arrow = Inactive<ArrowScriptEnemy>("EnemyArrow");
			arrow.arrow = new GameObject("shaft");
			arrow.trail = new GameObject("trail");
			arrow.trailParticle = new[] { arrow.trail.AddComponent<ParticleSystem>(), arrow.trail.AddComponent<ParticleSystem>() };
			arrow.mask = ~0;
			ArrowPoolEnemy pool = Inactive<ArrowPoolEnemy>("ArrowPoolEnemy");
			pool.pooledObject = arrow.gameObject;
			pool.pooledAmount = 1;
			pool.gameObject.SetActive(true);
			return pool;
		}

		// A knight level as its scene holds it; the generator starts spawning with the game.
		static GameObject[] SpawnKnights()
		{
			BIOMenu.gameType = GameType.SinglePlayer;
			MainCamera();
			Points("waypoint_soldiers", ("w0", Vector3.zero));
			Points("spawnpoint_soldiers", ("sp0", new Vector3(1, 0, 20)), ("sp1", new Vector3(2, 0, 20)));
			GameObject lane = Points("waypoints_horse", ("waypoint_0", Vector3.zero));
			Points("w0_0", ("unused", Vector3.zero)).transform.parent = lane.transform.GetChild(0);
			Points("spawnpoints_horse", ("sp0", Vector3.zero));
			Make("Generator", typeof(VkHorseGenerator));
			CameraTransitions.startTheGame = true;
			Host.Run(2);
			return Object.FindObjectsOfType<Transform>().Where(t => t.name == "VK_Horse(Clone)").Select(t => t.gameObject).ToArray();
		}

		[Fact]
		public void KnightGeneratorPutsAKnightAtEachSpawnPointAndWinsFourSecondsAfterTheLastDies()
		{
			GameObject[] knights = SpawnKnights();
			Assert.Equal(new[] { new Vector3(1, 0, 20), new Vector3(2, 0, 20) }, knights.Select(k => k.transform.position).OrderBy(p => p.x));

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
			Object.Destroy(knights.OrderBy(k => k.transform.position.x).Last());
			Host.Run(2);
			Assert.True(GameOverScript.gameOver);
			Assert.False(GameOverScript.win);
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
			Make("Enemy_positions_assault", typeof(position)).GetComponent<position>().positionfeature = new[] { new properties { positiontype = 1 } };
			enemy_ji.local_sel = 0;
			enemy_ji.starting_waypoints_assault = new[] { 0 };
			enemy_ji.number_of_waypoints_assault = new[] { 2 };
			enemy_ji.waypoint_container_assault = new[] { new Vector3(0, 0, 5), new Vector3(5, 0, 5) };
			enemy_ji.enemypositions_assault = new[] { new Vector3(5, 0, 10) };
			ArrowPoolEnemy pool = ArrowPool();
			GameObject player = Player(new Vector3(5, 0, 40));
			player.layer = 8;
			player.AddComponent<BoxCollider>().size = new Vector3(3, 3, 3);
			DamageReciever1 health = player.AddComponent<DamageReciever1>();

			enemy_script stats = Inactive<enemy_script>("Archer");
			GameObject archer = stats.gameObject;
			stats.aimtime_min = stats.aimtime_max = 1;
			Animator anim = archer.AddComponent<Animator>();
			enemy_ai_timimg ai = archer.AddComponent<enemy_ai_timimg>();
			ai.enemytype = 1;
			ai.footstep = archer.AddComponent<AudioSource>();
			ai.arrow = Path(archer, "hand/arrow");
			GameObject bow = Path(archer, "bow").gameObject;
			bow.AddComponent<Animator>();
			ai.bowScriptEnemyref = bow.AddComponent<EnemyBowAnim>();
			ai.gunner = Path(archer, "gun").gameObject.AddComponent<enemygunsconfig>();
			ai.gunner.refOfEnemyAi = ai;
			ai.gunner.arrow = ai.arrow;
			ai.gunner.bowScriptEnemyref = ai.bowScriptEnemyref;
			archer.SetActive(true);
			anim.Play("Base Layer.CrouchRun1");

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

			GameObject player = new GameObject("Player");
			player.SetActive(false);
			player.tag = "Player";
			for (int i = 1; i <= 8; i++)
				Path(player, "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Quiver/Arrow0" + i);
			Animator anim = player.AddComponent<Animator>();
			player.AddComponent<rotatespine>().enabled = false;
			FirstAnimatorScript archer = player.AddComponent<FirstAnimatorScript>();
			archer.archerRef = Path(player, "bow").gameObject;
			archer.archerRef.AddComponent<Animator>();
			archer.archerRef.AddComponent<BowAnimScript>();
			archer.launchPosSpear = Path(player, "spearLaunch");
			archer.launchPosSpear.gameObject.AddComponent<ProjectileShooter>();
			archer.arrow = Path(player, "hand/arrow");
			player.SetActive(true);
			anim.Play("Base Layer.Idle");
			Host.Run(2);
			Assert.False(anim.GetBool("sw"));

			HUD.swenabled = true;
			Host.Run(1);
			Assert.True(anim.GetBool("sw") && FirstAnimatorScript.issw);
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

		// a soldier's hit points as the first level of the bow campaign gives them, with its HUD
		static void BowLevelOne()
		{
			BIOMenu.gameType = GameType.SinglePlayer;
			GlobalScript.ismultiplayerEnemy = false;
			SettingsLanlerio.isSound = false;
			PlayGameType.singlePlayWeapon = SinglePlayWeapon.Bow;
			Constant.PopulateTextAssets();
			GlobalScript.level = 1;
			gunconfiguration.FirePower_Bow = 10;
			WeaponDetails.isEnemyHealthCalculated = false;
			HUD.instance = Inactive<HUD>("HUD");
		}

		[Fact]
		public void AnAimedSoldierShowsItsHealthBarAtTheShareOfHealthHitsLeftHim()
		{
			BowLevelOne();
			Make("Main Camera", typeof(Camera)).tag = "MainCamera";
			GameObject soldier = new GameObject("Soldier");
			soldier.SetActive(false);
			soldier.transform.position = new Vector3(0, 0, 10);
			soldier.AddComponent<Rigidbody>();
			soldier.AddComponent<enemy_ai_timimg>().enabled = false;
			soldier.AddComponent<enemy_aitimingEnemy>().enabled = false;
			DamageReceiver health = soldier.AddComponent<DamageReceiver>();
			health.healthbar = Path(soldier, "healthbar");
			soldier.SetActive(true);
			Host.Run(2);
			Assert.Contains(health._healthBarObj, HUD.instance._listOfBars);
			Assert.False(health._healthBarObj.activeSelf);

			// as aimchangescript marks the soldier the aim rests on
			health.ekvariable = true;
			DamageReceiver.stat = true;
			health.ApplyDamage(10, Vector3.forward, 1);
			Host.Run(2);
			HealthBarForOthers bar = health._barRef;
			Assert.True(health._healthBarObj.activeSelf);
			Assert.Equal(0.5f, bar._barValueMul);
			Assert.Equal(Screen.width / 2f, bar._barBG.position.x + bar._barBG_Width / 2f, 0);
			Assert.Equal(0, Host.exceptionCount);
		}

		[Fact]
		public void SoldierTakesHitsUntilItsHealthIsGoneThenCountsAsKilledAndFallsAsARagdoll()
		{
			BowLevelOne();
			HUD.kills = new UIText(Make("Texts", typeof(UIToolkit)).GetComponent<UIToolkit>(), "Go_32", "Go_32.png").addTextInstance("", 0, 0);
			HUD.totalEnemy = 5;
			HUD.deadCountHUD = 0;
			enemy_ji.killed_no = 0;

			GameObject ragdoll = new GameObject("ragdoll prefab");
			Path(ragdoll, "ragdoll/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 Head").gameObject.AddComponent<Rigidbody>();
			Path(ragdoll, "ragdoll/Bip01/Bip01 Pelvis/Bip01 Spine").gameObject.AddComponent<Rigidbody>();
			GameObject soldier = new GameObject("Soldier");
			soldier.SetActive(false);
			soldier.transform.position = new Vector3(4, 0, 12);
			soldier.AddComponent<Rigidbody>();
			enemy_ai_timimg ai = soldier.AddComponent<enemy_ai_timimg>();
			ai.enabled = false;
			soldier.AddComponent<enemy_aitimingEnemy>().enabled = false;
			soldier.AddComponent<RagdoLLinstantiatorNEW>().deadReplacement = ragdoll;
			DamageReceiver health = soldier.AddComponent<DamageReceiver>();
			soldier.SetActive(true);
			Host.Run(1);
			Assert.Equal(20, health.hitPoints);

			health.ApplyDamage(10, Vector3.forward, 1);
			Host.Run(2);
			Assert.True(ai.is_hit);
			Assert.False(ai.died);
			Assert.Equal(0, enemy_ji.killed_no);

			health.ApplyDamage(12, Vector3.forward, 1);
			Assert.Equal(1, enemy_ji.killed_no);
			Host.Run(3);
			Assert.True(ai.died);
			Assert.Equal("KILLS  01/05", HUD.kills.text);
			Assert.True(soldier == null);
			Vector3 fallen = Object.FindObjectsOfType<Transform>().Single(t => t.name == "ragdoll prefab(Clone)").position;
			Assert.Equal((4f, 12f), (fallen.x, fallen.z));
		}
	}
}
