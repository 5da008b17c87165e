/*
 * Drives the wave, pool, camera and enemy scripts through simulated frames and checks what the
 * scene holds afterwards. Each test builds its own objects, sets the game's static fields it
 * depends on, and advances time with Host.Run (frames) or Host.RunSeconds (seconds). Assertions
 * read both instance fields and the scripts' statics, so a test depends only on the state it sets
 * itself.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class EnemiesWavesTests : Frames
	{
		// Two positions, with routes of 2 and 1 points, on the opponent's side of the level.
		static void OpponentSide()
		{
			GameObject positions = new GameObject("Enemy_positions_assaultEnemy");
			GameObject spawnpts = new GameObject("spawnpts_assaultEnemy");
			GameObject routes = new GameObject("waypoint_assaultEnemy");
			// For k=1 this makes pos1 (1,0,10), sp1 (1,0,30) and route points (1,0,25) and
			// (1,0,20); for k=2 it makes pos2 (2,0,10), sp2 (2,0,30) and the single point
			// (2,0,25).
			for (int k = 1; k <= 2; k++)
			{
				Child(positions, "pos" + k, new Vector3(k, 0, 10));
				Child(spawnpts, "sp" + k, new Vector3(k, 0, 30));
				GameObject route = Child(routes, "waypoint" + k, Vector3.zero);
				// The route of position k gets 3-k points, so the routes have 2 and 1 points and
				// the z of each point steps down by 5 from 30.
				for (int l = 1; l <= 3 - k; l++)
					Child(route, "waypoint" + k + "_" + l, new Vector3(k, 0, 30 - 5 * l));
			}
		}

		[Fact]
		public void OpponentWavesSpawnABotPerPositionEveryTwoSecondsThenTheNextWave()
		{
			OpponentSide();
			levelwaveEnemy.no_of_wave = 2;
			enemy_jiEnemy waves = Make("Camera", typeof(enemy_jiEnemy)).GetComponent<enemy_jiEnemy>();
			waves.SetPosition();
			// The routes are laid end to end in one list: the first route starts at index 0 and
			// the second at index 2, after the first route's two points.
			Assert.Equal(new[] { 0, 2 }, enemy_jiEnemy.starting_waypoints_assault);
			Assert.Equal(new[] { 2, 1 }, enemy_jiEnemy.number_of_waypoints_assault);
			// Index 2 of the combined list is the second route's only point, (2,0,25).
			Assert.Equal(new Vector3(2, 0, 25), enemy_jiEnemy.waypoint_container_assault[2]);
			Assert.Equal(new Vector3(2, 0, 10), enemy_jiEnemy.enemypositions_assault[1]);

			// After 2.1 s one bot stands at the first spawn point. After 2 more seconds there is a
			// second bot, and no third appears while the wave's two positions are filled.
			Host.RunSeconds(2.1f);
			Assert.Single(waves.poolEnemyBots);
			Assert.Equal(new Vector3(1, 0, 30), waves.poolEnemyBots[0].transform.position);
			Host.RunSeconds(2f);
			Assert.Equal(2, waves.poolEnemyBots.Count);
			Assert.Equal(1, enemy_jiEnemy.local_sel);
			Host.RunSeconds(4f);
			Assert.Equal(2, waves.poolEnemyBots.Count);

			// Setting killed_no to the wave's size lets the next wave start. Within 2.1 s a third
			// bot appears and the counter goes back to 0.
			enemy_jiEnemy.killed_no = 2;
			Host.RunSeconds(2.1f);
			Assert.Equal(3, waves.poolEnemyBots.Count);
			Assert.Equal(0, enemy_jiEnemy.killed_no);
			enemy_jiEnemy.killed_no = 2;
			Host.RunSeconds(6f);
			Assert.Equal(4, waves.poolEnemyBots.Count);
		}

		[Fact]
		public void EachWaveBringsAnArcherForEachOfTheLevelsArcherPositionsAndNoSpearmanWithoutTheirs()
		{
			// Level 3 is chosen through the other test class's helper, so design() reads that
			// level's archer positions.
			LevelsAndWeaponsTests.ChooseLevel(3);
			Make("Level", typeof(EmptyObjectGeneratorT1));
			levelwavescript wave = Make("Waves", typeof(levelwavescript)).GetComponent<levelwavescript>();
			wave.design();
			Assert.Equal((3, 0, 3), (wave.infantry_bow, wave.infantry_spear, wave.enemy_count));
			Assert.Equal((3, 0, 0), (wave.e1, wave.e7, wave.e13));
		}

		// each pool as the level camera loads it
		static T Pool<T>(string name) where T : Component
		{
			return ((GameObject)Object.Instantiate(Resources.Load(name))).GetComponent<T>();
		}

		[Fact]
		public void PoolsHandOutWhatIsPutAwayAndActWhenAllAreOut()
		{
			// The arrow pool returns the same inactive object until that object is activated. Once
			// it is active, the pool returns another inactive one, and it returns the first again
			// after that is deactivated.
			ArrowPoolEnemy arrowPool = Pool<ArrowPoolEnemy>("ArrowPoolEnemy");
			GameObject first = arrowPool.GetPooledObject();
			Assert.NotNull(first.GetComponent<ArrowScriptEnemy>());
			Assert.Same(first, arrowPool.GetPooledObject());
			first.SetActive(true);
			GameObject second = arrowPool.GetPooledObject();
			Assert.NotSame(first, second);
			Assert.False(second.activeSelf);
			first.SetActive(false);
			Assert.Same(first, arrowPool.GetPooledObject());
			// Even with pooledAmount further arrows taken out and activated, the pool still
			// returns an inactive one.
			for (int i = 0; i < arrowPool.pooledAmount; i++)
				arrowPool.GetPooledObject().SetActive(true);
			Assert.False(arrowPool.GetPooledObject().activeSelf);

			ArrowExplosionPool blastPool = Pool<ArrowExplosionPool>("ArrowExplosionPool");
			Assert.Equal(2, blastPool.particles.Length);
			for (int i = 0; i < blastPool.pooledAmount; i++)
				blastPool.GetPooledObject().SetActive(true);
			// Unlike the arrow pool, the explosion pool returns null once all of its pooledAmount
			// objects are active.
			Assert.Null(blastPool.GetPooledObject());

			BloodEffectPool bloodPool = Pool<BloodEffectPool>("BloodEffectPool");
			GameObject a = bloodPool.GetPooledObject();
			a.SetActive(true);
			GameObject b = bloodPool.GetPooledObject();
			b.SetActive(true);
			Assert.NotSame(a, b);
			// The loop starts at 2 because a and b are already active. Once all of the blood
			// pool's objects are active, it still returns an object rather than null.
			for (int i = 2; i < bloodPool.pooledAmount; i++)
				bloodPool.GetPooledObject().SetActive(true);
			Assert.NotNull(bloodPool.GetPooledObject());
		}

		[Fact]
		public void ZoomMovesTheCameraToTheZoomPointOfTheGunInHandAndBack()
		{
			GameObject rig = Make("Camera");
			GameObject view = Child(rig, "Main Camera", new Vector3(0, 1, 0));
			Camera cam = view.AddComponent<Camera>();
			cam.fieldOfView = 40;
			zoooomcamera zoom = rig.AddComponent<zoooomcamera>();
			zoom.maxfov = 60;
			GameObject points = new GameObject("zoom");
			zoom.assaultzoom = Child(points, "assaultzoom", new Vector3(0, 1, 5)).transform;
			zoom.sniperzoom = Child(points, "sniperzoom", new Vector3(0, 1, 20)).transform;
			// An active object tagged sniper under "hide idle2" sends the view to the sniper zoom
			// point. Deactivating it switches the view to the assault point.
			GameObject sniper = Child(new GameObject("hide idle2"), "sniper", Vector3.zero);
			sniper.tag = "sniper";
			new GameObject("enemy gun").tag = "sniper";

			zoooomcamera.iszoomclicked = true;
			Host.RunSeconds(2f);
			Assert.True(zoooomcamera.isZoomed);
			Assert.True(Vector3.Distance(view.transform.position, new Vector3(0, 1, 20)) < 0.01f);
			sniper.SetActive(false);
			Host.RunSeconds(2f);
			Assert.True(Vector3.Distance(view.transform.position, new Vector3(0, 1, 5)) < 0.01f);

			zoooomcamera.iszoomclicked = false;
			Host.RunSeconds(2f);
			Assert.False(zoooomcamera.isZoomed);
			// Releasing the zoom puts the view back at its start (0,1,0) and sets the field of
			// view from 40 to maxfov, which is 60.
			Assert.True(Vector3.Distance(view.transform.position, new Vector3(0, 1, 0)) < 0.01f);
			Assert.True(Mathf.Abs(cam.fieldOfView - 60) < 0.01f);
		}

		[Fact]
		public void WaveBannerSlidesInStaysAndGoes()
		{
			ShowWaveText banner = Make("Generator", typeof(ShowWaveText)).GetComponent<ShowWaveText>();
			banner.loadTex(2);
			banner.show = true;
			banner.once = false;
			Host.RunSeconds(2f);
			Assert.True(banner.show);
			// GUI.LastFrame holds what was drawn in the last frame. The banner loaded for wave 2
			// shows an image named "2".
			Assert.Contains(GUI.LastFrame, e => e.image == "2");
			Host.RunSeconds(4f);
			Assert.False(banner.show);
			Assert.True(banner.once);
		}

		[Fact]
		public void ShakeSwingsTheCameraAndLeavesItWhereItWas()
		{
			GameObject cam = Make("Main Camera", typeof(PeriodicShake));
			cam.transform.position = new Vector3(1, 2, 3);
			PeriodicShake shake = cam.GetComponent<PeriodicShake>();
			shake.shakeIt = true;
			// Two frames are enough for the shake to clear its flag and move the camera. One
			// second later the camera is back exactly at (1,2,3).
			Host.Run(2);
			Assert.False(shake.shakeIt);
			Assert.NotEqual(new Vector3(1, 2, 3), cam.transform.position);
			Host.RunSeconds(1f);
			Assert.Equal(new Vector3(1, 2, 3), cam.transform.position);
		}

		[Fact]
		public void DeadBotComesBackAfterItsTime()
		{
			GameObject bot = Make("Bot");
			bot.SetActive(false);
			GameObject activator = new GameObject("myActivator");
			GameObjectReActivator reActivation = activator.AddComponent<GameObjectReActivator>();
			reActivation.obj = bot;
			reActivation.activationTime = 10f;
			// With activationTime 10, the bot is still inactive at 9.9 s and active by 10.1 s. The
			// activator object is then destroyed, and a destroyed object compares equal to null.
			Host.RunSeconds(9.9f);
			Assert.False(bot.activeSelf);
			Host.RunSeconds(0.2f);
			Assert.True(bot.activeSelf);
			Assert.True(activator == null);
		}

		[Fact]
		public void MortarBallFallsUntilTheHitStopsIt()
		{
			ProjectileParabolic ball = Make("Ball", typeof(ProjectileParabolic)).GetComponent<ProjectileParabolic>();
			ball.velocity = new Vector3(10, 10, 0);
			Host.RunSeconds(1f);
			Vector3 at = ball.transform.position;
			Assert.True(at.x > 9 && at.x < 11);
			Assert.True(at.y > 4 && at.y < 6);
			// With breakwhile set, one more second of frames leaves the ball where it was.
			ball.breakwhile = true;
			Host.RunSeconds(1f);
			Assert.Equal(at, ball.transform.position);
		}

		[Fact]
		public void BoatGeneratorPutsABoatAtEachPointAndCountsThem()
		{
			GameObject boat = new GameObject("Boat");
			GameObject generator = new GameObject("Boats");
			Child(generator, "b1", new Vector3(0, 0, 50));
			Child(generator, "b2", new Vector3(20, 0, 50));
			generator.AddComponent<BoatGenerator>().boat = boat;
			// One frame places a clone of the boat at each child point of the generator and counts
			// the clones in the static totalBoatsInTheScene.
			Host.Run(1);
			Assert.Equal(2, BoatGenerator.totalBoatsInTheScene);
			Assert.Equal(new[] { new Vector3(0, 0, 50), new Vector3(20, 0, 50) },
				Object.FindObjectsOfType<Transform>().Where(t => t.name == "Boat(Clone)").Select(t => t.position).OrderBy(p => p.x));
		}

		[Fact]
		public void HorsemanHitReachesItsAnimatorOnce()
		{
			MultiHorse horse = Make("Horseman", typeof(Animator), typeof(MultiHorse)).GetComponent<MultiHorse>();
			Animator anim = horse.GetComponent<Animator>();
			// The first frame lets the script start. The hit flag reaches the animator's "hit"
			// bool on the next frame and is cleared on the frame after.
			Host.Run(1);
			horse.hit = true;
			Host.Run(1);
			Assert.True(anim.GetBool("hit"));
			Host.Run(1);
			Assert.False(anim.GetBool("hit"));
		}

		[Fact]
		public void HorseIdlingAfterItsRidersDeathWalksOnWhenTheSoldiersWalk()
		{
			// Sound is switched off before the horse script's first frame.
			SettingsLanlerio.isSound = false;
			VkHorseAnimController horse = Make("Horse", typeof(Animator), typeof(VkHorseAnimController)).GetComponent<VkHorseAnimController>();
			Animator anim = horse.GetComponent<Animator>();
			Host.Run(1);
			anim.Play("Base Layer.horse_idle_after_death");
			horse.s_walk = true;
			Host.Run(1);
			Assert.True(anim.GetBool("walk"));
		}

		[Fact]
		public void ElephantHitBySpearsLosesEachSpearsDamage()
		{
			new GameObject("hide idle2");
			DamageReceiverElephant elephant = Make("Elephant", typeof(BoxCollider), typeof(DamageReceiverElephant)).GetComponent<DamageReceiverElephant>();
			Host.Run(1);
			elephant.SendMessageUpwards("ApplyDamage", new damagePar(30, Vector3.forward, 1));
			elephant.SendMessageUpwards("ApplyDamage", new damagePar(25, Vector3.forward, 1));
			// Two hits of 30 and 25 leave 45, which matches a start of 100 hit points (100 - 30 -
			// 25).
			Assert.Equal(45, elephant.hitPoints);
		}
	}
}
