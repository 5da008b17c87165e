/*
 * Checks level building and weapon behaviour by running game scripts over simulated frames. It
 * covers the type-one builder's placements from level tables, number parsing under a comma-decimal
 * culture, camera recoil, bow, spear, bullet mark and catapult shots, whole scripted runs of
 * episode two, and the opening demo. ChooseLevel copies a level's row into the static PlayGameType
 * and GlobalScript fields the builders read, and other test classes call it too. Knight and
 * ShootArrowAt build the target and shooter for the arrow tests. PlayEpisodeTwo hands
 * PlayerRuns.PlayReturning a tap script, the scene's objects, and pairs of a request name and JSON
 * body.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class LevelsAndWeaponsTests : Frames
	{
		/// <summary>
		/// FirstHUDScreen exists before the builder, so the test can see the builder deactivate it.
		/// The remaining asserts read objects the builder creates by name from the level 1 table:
		/// spot positions, playertype features, the camera rig whose Main Camera child is
		/// Camera.main, and the starting transition's target.
		/// </summary>
		[Fact]
		public void TypeOneBuilderPlacesTheRowsOfItsLevelTable()
		{
			PlayGameType.singlePlayGameType = SinglePlayGameType.TypeOne;
			PlayGameType.singlePlayGameTypeLevel = 1;
			GlobalScript.level = 1;
			GameObject firstHud = Make("FirstHUDScreen");
			Make("Level", typeof(EmptyObjectGeneratorT1));
			Assert.False(firstHud.activeSelf);
			Transform players = GameObject.Find("player_pos").transform;
			Assert.Equal(new Vector3(4, 2, 0), players.GetChild(1).localPosition);
			playertype spots = players.GetComponent<playertype>();
			Assert.Same(players.GetChild(0), spots.position_features[0].positions);
			Assert.Equal(3, spots.position_features[1].positiontype);
			GameObject camera = GameObject.Find("Camera");
			Assert.Equal(new Vector3(0, 2, -2), camera.transform.position);
			Assert.Equal("sniperzoom", camera.GetComponent<zoooomcamera>().sniperzoom.name);
			Assert.Same(camera.transform.Find("Main Camera").GetComponent<Camera>(), Camera.main);
			CameraTransition start = GameObject.Find("Camera_StartingHorse").GetComponent<CameraTransition>();
			Assert.Equal(new Vector3(0, 3, -10), start.pointToGo.transform.position);
		}

		/// <summary>
		/// The text tables are populated first, because the WeaponDetails lookups and
		/// CSVConfigurationLoading are indexed by level. Column 9 of the level's first row is
		/// parsed as the integer of the environment enum, so a non-numeric cell makes int.Parse
		/// throw.
		/// </summary>
		internal static void ChooseLevel(int level)
		{
			// as the map selection sets them from the level's row of ConfigurationLoading
			Constant.PopulateTextAssets();
			GlobalScript.level = level;
			PlayGameType.singlePlayWeapon = (SinglePlayWeapon)WeaponDetails.WeaponAccToLevel(level);
			PlayGameType.singlePlayGameType = (SinglePlayGameType)WeaponDetails.TypeAccToLevel(level);
			PlayGameType.singlePlayGameTypeLevel = WeaponDetails.TypeCountAccToLevel(level);
			PlayGameType.environmentType = (EnvironmentType)int.Parse(Constant.CSVConfigurationLoading[level][0][9]);
		}

		[Fact]
		public void LevelTwoIsBuiltFromItsOwnTable()
		{
			ChooseLevel(2);
			Make("Level", typeof(EmptyObjectGeneratorT1));
			GameObject demoCam = GameObject.Find("DemoCam");
			Assert.Equal(60f, demoCam.GetComponent<Camera>().fieldOfView);
			Assert.Equal(new Vector3(0, 3, -6), demoCam.transform.position);
			Transform demo = GameObject.Find("DemoObject").transform;
			Assert.Equal(3, demo.childCount);
			Assert.Equal(new Vector3(-4, 0, 20), demo.Find("Demo1").position);
			Assert.Equal(new Vector3(0, 0, 30), GameObject.Find("VillageLocalObjects").transform.position);
			Assert.Equal(3, GameObject.Find("player_pos").GetComponent<playertype>().position_features[1].positiontype);
		}

		[Fact]
		public void LevelTableReadsItsDotDecimalsOnACommaDecimalDevice()
		{
			// German culture uses a comma for decimals and a dot for thousands, so a
			// culture-dependent float.Parse would read 5.2 as 52. The sp1 position at x 5.2 shows
			// the table is read with dot decimals. The finally block restores the saved culture
			// even when an assert fails.
			System.Globalization.CultureInfo saved = System.Globalization.CultureInfo.CurrentCulture;
			System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
			try
			{
				ChooseLevel(2);
				Make("Level", typeof(EmptyObjectGeneratorT1));
				Assert.Equal(new Vector3(5.2f, 2, 16), GameObject.Find("sp1").transform.position);
			}
			finally
			{
				System.Globalization.CultureInfo.CurrentCulture = saved;
			}
		}

		/// <summary>
		/// Twenty shots one frame apart keep the recoil building. A second without firing lets it
		/// wear off, so one more Fire must lower angleV at once.
		/// </summary>
		[Fact]
		public void LevelCameraKicksAgainOnceItsRecoilHasWornOff()
		{
			ChooseLevel(2);
			Make("Level", typeof(EmptyObjectGeneratorT1));
			Host.Run(3);
			ShooterGameCamera camera = ShooterGameCamera._this;
			for (int shot = 0; shot < 20; shot++)
			{
				camera.Fire();
				Host.Run(1);
			}
			Host.RunSeconds(1f);
			float before = camera.angleV;
			camera.Fire();
			Assert.True(camera.angleV < before);
		}

		// Tables 2 and 5 have three demo targets, the rest four; tables of folder 3 (3, 18) no scenery row.
		// The type-one levels only: the others have builders of their own.
		[Fact]
		public void EveryListedLevelsTableHoldsTheRowsItsBuilderReads()
		{
			Constant.PopulateTextAssets();
			for (int level = 2; level < Constant.CSVConfigurationLoading.Count; level++)
			{
				// The host is reset on every pass so objects from the previous level's build are
				// not found by name in the next one. The expectations are keyed on the table
				// number, not the level: for example, table 5 expects three demo targets and table
				// 18 no VillageLocalObjects.
				Host.Reset();
				ChooseLevel(level);
				if (PlayGameType.singlePlayGameType != SinglePlayGameType.TypeOne)
				{
					continue;
				}
				Make("Level", typeof(EmptyObjectGeneratorT1));
				int table = PlayGameType.singlePlayGameTypeLevel;
				Assert.Equal(0, Host.exceptionCount);
				Assert.Equal(table == 2 || table == 5 ? 3 : 4, GameObject.Find("DemoObject").transform.childCount);
				Assert.Equal(table != 3 && table != 18, GameObject.Find("VillageLocalObjects") != null);
			}
		}

		/// <summary>
		/// The horse is kinematic at (0,0,10) on layer 9 and has no collider of its own. Its rider
		/// child, with a BoxCollider at the same spot, is the only collider an arrow aimed there
		/// can meet.
		/// </summary>
		static GameObject Knight()
		{
			GameObject knight = Make("MK_Horse", typeof(Rigidbody), typeof(KnightDamageReceiver));
			knight.tag = "knighthorse";
			knight.layer = 9;
			knight.GetComponent<Rigidbody>().isKinematic = true;
			knight.transform.position = new Vector3(0, 0, 10);
			GameObject rider = Make("knight", typeof(BoxCollider));
			rider.tag = "mountedknight";
			rider.transform.parent = knight.transform;
			rider.transform.localPosition = Vector3.zero;
			return knight;
		}

		// The player's bow and an arrow that BowFireScript scores when it lands, as BowCreate lets it fly.
		static BowFireScript ShootArrowAt(Vector3 target)
		{
			// Fire is disabled and machinefire cleared before the single arrow gets its finalPos
			// and speed of 100 and is initialized.
			BIOMenu.gameType = GameType.SinglePlayer;
			PlayGameType.singlePlayGameType = SinglePlayGameType.TypeOne;
			HUD.fireenabled = false;
			ArrowScript.machinefire = false;
			Make("Main Camera", typeof(Camera)).tag = "MainCamera";
			BowFireScript bow = Make("Player", typeof(DamageReciever1), typeof(BowFireScript)).GetComponent<BowFireScript>();
			ArrowScript arrow = Make("Arrow", typeof(ArrowScript)).GetComponent<ArrowScript>();
			arrow.finalPos = target;
			arrow.speed = 100;
			arrow.Initialize();
			return bow;
		}

		[Fact]
		public void BowShotThatLandsOnAKnightTakesTheBowDamageAndAnArrow()
		{
			// A 40-point bow hit must leave the knight alive at 60 hit points, and bowsLeft must
			// read 7 after this one arrow.
			gunconfiguration.FirePower_Bow = 40;
			GameObject knight = Knight();
			BowFireScript bow = ShootArrowAt(new Vector3(0.001f, 0, 10));
			Host.Run(10);
			KnightDamageReceiver receiver = knight.GetComponent<KnightDamageReceiver>();
			Assert.Equal(60, receiver.hitPoints);
			Assert.True(receiver.alive);
			Assert.Equal(7, bow.bowsLeft);
		}

		[Fact]
		public void KnightKilledByAnArrowIsRemovedAfterItsDeathTime()
		{
			// 150 power is enough to kill, yet the knight's object must still exist, marked not
			// alive, until it is removed within the next 3.5 seconds.
			gunconfiguration.FirePower_Bow = 150;
			GameObject knight = Knight();
			ShootArrowAt(new Vector3(0.001f, 0, 10));
			Host.Run(10);
			Assert.False(knight.GetComponent<KnightDamageReceiver>().alive);
			Host.RunSeconds(3.5f);
			Assert.True(knight == null);
		}

		[Fact]
		public void ThrownSpearSticksInWhatItHitsAndArmsItsPickUp()
		{
			GameObject target = Make("Target", typeof(BoxCollider), typeof(Rigidbody));
			target.GetComponent<Rigidbody>().isKinematic = true;
			target.layer = 9;
			target.transform.position = new Vector3(0, 0, 10);
			GameObject spear = Make("Spear", typeof(AudioSource), typeof(BoxCollider), typeof(Trigger), typeof(SpearThrowScript));
			SpearThrowScript thrown = spear.GetComponent<SpearThrowScript>();
			thrown.trigger = spear.GetComponent<Trigger>();
			thrown.partSys = Make("Trail");
			thrown.arrowRotation = spear.transform;
			// A mask of 1 << 9 selects layer 9 only, the target's layer.
			thrown.layerMask = 1 << 9;
			thrown.finalPos = new Vector3(0.001f, 0, 10);
			thrown.speed = 100;
			thrown.Initialize();
			Host.Run(10);
			Assert.True(SpearThrowScript.machinefire);
			Assert.True(thrown.trigger.activated);
			// The spear ends up two levels below the target, under an object placed between them,
			// rather than directly under it.
			Assert.Same(target.transform, spear.transform.parent.parent);
			Assert.True(spear.GetComponent<Collider>().isTrigger);
			Assert.False(thrown.partSys.activeSelf);

			// picked up where it stuck: the spear goes to the player, the target stays
			GameObject player = Make("Player", typeof(AudioSource), typeof(CapsuleCollider), typeof(Rigidbody), typeof(SpearScript));
			player.GetComponent<Rigidbody>().isKinematic = true;
			player.transform.position = spear.transform.position;
			// E is pressed with the player standing on the stuck spear; 21 arrows and the spear's
			// destruction show the pickup, while the target survives.
			Input.ScriptKeyDown(KeyCode.E);
			Host.Run(3);
			Assert.Equal(21, player.GetComponent<SpearScript>().arrowCount);
			Assert.True(spear == null);
			Assert.False(target == null);
		}

		[Fact]
		public void BulletMarkTakesAUVCellOfTheSurfaceAndSticksToWhatWasHit()
		{
			BIOMenu.gameType = GameType.SinglePlayer;
			GameObject wall = Make("Wall");
			GameObject mark = Make("BulletMark", typeof(Decal), typeof(BulletMarks));
			// Only one wood UV cell is given, (0.25,0.5), so the mesh's first UV must start there
			// and the mark is parented to the wall. With no metal cells given, the second mark,
			// made for METAL, stays unparented.
			mark.GetComponent<BulletMarks>().woodUV = new[] { new Vector2(0.25f, 0.5f) };
			mark.GetComponent<BulletMarks>().GenerateDecal(HitType.WOOD, wall);
			Decal decal = mark.GetComponent<Decal>();
			Assert.Same(wall.transform, mark.transform.parent);
			Assert.Equal(new Vector2(0.25f, 0.5f), mark.GetComponent<MeshFilter>().sharedMesh.uv[0]);
			Assert.True(decal.pushDistance > 0.09f);
			GameObject none = Make("BulletMark", typeof(Decal), typeof(BulletMarks));
			none.GetComponent<BulletMarks>().GenerateDecal(HitType.METAL, wall);
			Assert.Null(none.transform.parent);
		}

		[Fact]
		public void CatapultLaunchSendsAStoneFromTheSpoonToWhereTheCameraAimsWhereItExplodesThenReloads()
		{
			PlayGameType.singlePlayWeapon = SinglePlayWeapon.Catapult;
			PlayGameType.singlePlayGameType = SinglePlayGameType.TypeEleven;
			SettingsLanlerio.isSound = false;
			HUD.fireenabled = false;
			// the catapult level's rig as its builder places it, beside the tower's base spot; it brings the catapult
			Make("catapult_baseNew");
			GameObject rig = (GameObject)Object.Instantiate(Resources.Load("Catapult/Camera"));
			rig.name = "Camera";
			Host.Run(1);
			GameObject target = Make("Target", typeof(BoxCollider));
			target.layer = 9;
			target.transform.position = rig.transform.position + rig.transform.forward * 50;
			// The arm is reached by child indexes in the catapult_inuse hierarchy. Its child 1
			// holds the ProjectileShooter, and its child 2 is the object that must be hidden once
			// the stone leaves.
			Transform arm = GameObject.Find("catapult_inuse").transform.GetChild(2).GetChild(1);
			ProjectileShooter shooter = arm.GetChild(1).GetComponent<ProjectileShooter>();
			CatapultLauncher launcher = rig.GetComponent<CatapultLauncher>();
			Host.Run(1);
			GameObject stone = shooter.arrows[0].gameObject;
			MortarFire fire = stone.GetComponent<MortarFire>();
			// The aim point and the ray's hit are read before fire is enabled, so the shot's
			// target and the blast can be compared with them.
			Vector3 aim = rig.GetComponent<CatapultAim>().enemyposition;
			Assert.Same(target.GetComponent<Collider>(), rig.GetComponent<CatapultAim>().hit.collider);
			HUD.fireenabled = true;
			// Timeline: after 0.5 seconds the stone is active and no shot remains in hand. After 1
			// second more it is 15 to 40 units from the spoon and catapultInHand is 1 again. After
			// 1.5 seconds more it has exploded, with the ball hidden.
			Host.RunSeconds(0.5f);
			Assert.True(stone.activeSelf);
			Assert.False(arm.GetChild(2).gameObject.activeSelf);
			Assert.Equal(aim, shooter.targetPosition);
			Assert.False(fire.explosion.activeSelf);
			Assert.Equal(0, launcher.catapultInHand);
			Host.RunSeconds(1f);
			float flown = Vector3.Distance(arm.GetChild(1).position, stone.transform.position);
			Assert.InRange(flown, 15f, 40f);
			Assert.Equal(1, launcher.catapultInHand);
			Assert.False(fire.explosion.activeSelf);
			Host.RunSeconds(1.5f);
			Assert.True(fire.explosion.activeSelf);
			Assert.False(fire.ball.activeSelf);
			// Precision 1 means the distance must round to 0.0 at one decimal place, that is under
			// 0.05 units from the aim.
			Assert.Equal(0f, Vector3.Distance(aim, fire.explosion.transform.position), 1);
			Assert.Equal("Target", fire.hitObjectInfo.name);
		}

		[Fact]
		public void CatapultFiredWithNothingUnderTheAimStillThrowsAndReloads()
		{
			PlayGameType.singlePlayWeapon = SinglePlayWeapon.Catapult;
			PlayGameType.singlePlayGameType = SinglePlayGameType.TypeEleven;
			SettingsLanlerio.isSound = false;
			HUD.fireenabled = false;
			Make("catapult_baseNew");
			GameObject rig = (GameObject)Object.Instantiate(Resources.Load("Catapult/Camera"));
			rig.name = "Camera";
			Host.Run(2);
			CatapultLauncher launcher = rig.GetComponent<CatapultLauncher>();
			// No target exists, so the aim's ray hits nothing; the throw still happens and the
			// launcher reloads to 1.
			Assert.Null(rig.GetComponent<CatapultAim>().hit.collider);
			HUD.fireenabled = true;
			Host.RunSeconds(1.5f);
			Assert.True(launcher.projectileShooter.arrows[0].gameObject.activeSelf);
			Assert.Equal(1, launcher.catapultInHand);
		}

		// A player past the starting tutorial with the first episode won and the second open; its first
		// mission picked on the map and played, the level's scene holding its builder, HUD and opening screen.
		static string PlayEpisodeTwo(int frames, string taps, params string[] scene)
		{
			// Selecting "1" over a 25-element array yields twenty-five 1s, joined with dots, which
			// are passed to Missions with "0.0". The fixed taps run first and the caller's taps
			// are appended after the semicolon.
			string missions = PlayerRuns.Missions(string.Join(".", new string[25].Select(m => "1")), "0.0");
			return PlayerRuns.PlayReturning(frames, "550 tap 557 667;620 tap 160 176;690 tap 1071 538;760 tap 977 685;" + taps, scene,
				"EpisodeDetails", "{\"epData\": \"1.0.1.1.1.1.1.1.1.1\"}", "GetMissionStatus", missions);
		}

		[Fact]
		public void EpisodeTwosFirstMissionIsACatapultLevelWhoseFireLaunchesAStoneThatExplodesOnTheCartItHitsAndTakesItsHealth()
		{
			// the opening demo over, the first cart walks into the aim; fire: the blast a few units from the cart takes its splash
			PlayEpisodeTwo(1300, "1205 tap 1145 659", "TxE2 FirstHUDScreen", "TxE2 EmptyObjectGeneratorT11,waypointforlevel,UI,HUD", "TxE2 ElephantGenerator,ShowWaveText");
			Assert.Equal(26, GlobalScript.level);
			Assert.NotNull(GameObject.Find("catapult_tower"));
			ProjectileShooter shooter = GameObject.Find("catapult_inuse").GetComponentInChildren<ProjectileShooter>();
			MortarFire stone = shooter.arrows[0].GetComponent<MortarFire>();
			Assert.Equal("ElephantCart", shooter.hitInfoObj.name);
			// travelTime above 0.3 seconds, and the blast within 0.05 of the target at one decimal
			// place.
			Assert.True(shooter.travelTime > 0.3f);
			Assert.True(stone.explosion.activeSelf);
			Assert.False(stone.ball.activeSelf);
			Assert.Equal(0f, Vector3.Distance(shooter.targetPosition, stone.explosion.transform.position), 1);
			Assert.Same(shooter.hitInfoObj.GetComponent<Collider>(), stone.hitObjectInfo);
			ElephantDamageReceiver cart = shooter.hitInfoObj.GetComponent<ElephantDamageReceiver>();
			// Hit points between 1 and max minus 1 mean the splash hurt the cart without killing
			// it.
			Assert.InRange(cart.hitPoints, 1, cart.maxhitpoint - 1);
		}

		[Fact]
		public void TheCatapultLevelIsWonByAFingerTurningTheAimOntoEachCartForTwoStonesAndItsResultScreenCreditsTheBonus()
		{
			// each cart is met at the right end of the aim's sweep as it comes and at the left end as it goes, a finger
			// move turning the aim to each end, the fire tapped as the cart will be under the stone; a tap inside the
			// reload (1250) is refused and the later ones still throw; the fourth cart's end opens the result screen
			string run = PlayEpisodeTwo(3215, "1120 drag 640 360 -2.78 -0.3 30;1217 tap 1145 659;1250 tap 1145 659;1252 drag 640 360 -20 0 30;1337 tap 1145 659;"
				+ "1340 drag 640 360 20 0 30;1571 tap 1145 659;1574 drag 640 360 -20 0 30;1736 tap 1145 659;1740 drag 640 360 20 0 30;2557 tap 1145 659;"
				+ "2560 drag 640 360 -20 0 30;2723 tap 1145 659;2726 drag 640 360 20 0 30;2955 tap 1145 659;2958 drag 640 360 -20 0 30;3123 tap 1145 659",
				"TxE2 FirstHUDScreen", "TxE2 EmptyObjectGeneratorT11,waypointforlevel,UI,HUD", "TxE2 ElephantGenerator,ShowWaveText");
			Assert.Contains("\"KILL 2 ENEMIES\"", run);
			Assert.Contains("\"KILLS  04/02\"", run);
			Assert.Contains("\"MISSION COMPLETE\"", run);
			Assert.Contains("\"MISSION BONUS  :  496\"", run);
			// the 30 coins the player had and the mission's bonus, saved to the server
			Assert.Equal(526, GlobalScript.Coin);
			Assert.Contains("\"Coin\":526", run);
		}

		[Fact]
		public void OpeningDemoTypesTheObjectiveThenFadesIntoPlay()
		{
			PlayGameType.singlePlayGameType = SinglePlayGameType.TypeOne;
			PlayGameType.singlePlayGameTypeLevel = 3;
			PlayGameType.environmentType = EnvironmentType.EnvironmentFour;
			GlobalScript.level = 3;
			GlobalScript.episode = 0;
			CameraTransitions.startTheGame = false;
			Constant.PopulateTextAssets();
			Make("Main Camera", typeof(Camera), typeof(RCameraTransitions)).tag = "MainCamera";
			GameObject hud = Make("HUD");
			hud.SetActive(false);
			HUD.instance = hud.AddComponent<HUD>();
			HUD.instance.enabled = false;
			Make("DemoObject");
			GameObject demoCam = (GameObject)Object.Instantiate(Resources.Load("1env/Common_Prefabs/DemoCam"));
			GameObject target = Make("Target", typeof(ArrowOnstart));
			target.transform.position = new Vector3(0, 0, 10);
			target.GetComponent<ArrowOnstart>().demoCam = demoCam.GetComponent<Camera>();
			target.GetComponent<ArrowOnstart>().pointer = new Texture2D();
			GameObject firstHud = Make("FirstHUDScreen", typeof(FirstHUDScreen));
			// Timeline: after 0.3 seconds the objective text has been typed only as far as "KILL
			// ", and a texture covers the point one pixel above screen centre. After 1 second more
			// the full "KILL 6 ENEMIES" shows. After 4 seconds more the game has started, the demo
			// camera and opening screen are off, and the HUD is on.
			Host.RunSeconds(0.3f);
			Assert.Contains(GUI.LastFrame, e => e.text == "KILL ");
			Assert.Contains(GUI.LastFrame, e => e.kind == "Texture" && e.rect.Contains(new Vector2(Screen.width / 2, Screen.height / 2 - 1)));
			Assert.True(GlobalScript.isStartDemo);
			Host.RunSeconds(1f);
			Assert.Contains(GUI.LastFrame, e => e.text == "KILL 6 ENEMIES");
			Host.RunSeconds(4f);
			Assert.True(FirstHUDScreen.gamestarted && CameraTransitions.startTheGame);
			Assert.False(GlobalScript.isStartDemo);
			Assert.False(firstHud.activeSelf || demoCam.activeSelf);
			Assert.True(hud.activeSelf);
		}
	}
}
