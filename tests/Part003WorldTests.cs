/*
 * Tests the world behaviour of many small game components: trees turning to face a point, water
 * splashes, barricades, brick walls, timed removal, drone and enemy sounds, particle switching,
 * snow settings by speed, rocket launcher timing and weapon position. Each test builds its objects
 * with Make, advances the host by frames or by seconds, then checks the live scene. Helper methods
 * build the shared setups: water, feet, walls, snow and launchers. The static rocketfire.Fire flag
 * is shared by every launcher, so the constructor clears it and each test that sets it clears it
 * again at its end.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class Part003WorldTests : Frames
	{
		public Part003WorldTests()
		{
			// Launchers read this static flag, so each test starts with it off; otherwise a test
			// that sets it and fails early would make later tests' launchers fire.
			rocketfire.Fire = false;
		}

		/// <summary>
		/// Counts active objects with exactly this name, so spawned copies are counted by their
		/// "(Clone)" name and the templates they came from are not.
		/// </summary>
		static int Count(string name)
		{
			return Object.FindObjectsOfType<GameObject>().Count(g => g.name == name);
		}

		[Fact]
		public void TreeBillboardTurnsToFaceThePoint()
		{
			TreeAnimation tree = Make("Tree", typeof(TreeAnimation)).GetComponent<TreeAnimation>();
			tree.billboard(new Vector3(5, 0, 0));
			// From the origin, the point (5, 0, 0) lies along +x, so facing it means forward is
			// Vector3.right; the 0.001 margin absorbs float rounding.
			Assert.True(Vector3.Distance(Vector3.right, tree.transform.forward) < 0.001f);
		}

		/// <summary>
		/// A 10 x 1 x 10 trigger box whose splash template is inactive, so the active clone the
		/// tests find must have been switched on when it was spawned.
		/// </summary>
		GameObject Water()
		{
			GameObject splash = Make("Splash");
			splash.SetActive(false);
			GameObject water = Make("Water", typeof(BoxCollider), typeof(WaterSplashing));
			water.GetComponent<BoxCollider>().isTrigger = true;
			water.GetComponent<BoxCollider>().size = new Vector3(10, 1, 10);
			water.GetComponent<WaterSplashing>().watersplash = splash;
			return water;
		}

		/// <summary>
		/// The foot has no gravity, so it stays where it is placed; the tag decides whether
		/// WaterSplashing reacts to it.
		/// </summary>
		GameObject Stepper(string tag, Vector3 at)
		{
			GameObject foot = Make("Foot", typeof(BoxCollider), typeof(Rigidbody));
			foot.tag = tag;
			foot.GetComponent<Rigidbody>().useGravity = false;
			foot.transform.position = at;
			return foot;
		}

		[Fact]
		public void FootInWaterSpawnsActiveSplashWhereItTouched()
		{
			Water();
			// The point (2, 0.2, -1) lies inside the water box, which spans ±5 in x and z and ±0.5
			// in y.
			Stepper("footcollider", new Vector3(2, 0.2f, -1));
			Host.Run(2);
			GameObject splash = GameObject.Find("Splash(Clone)");
			Assert.NotNull(splash);
			Assert.Equal(new Vector3(2, 0.2f, -1), splash.transform.position);
			// One foot that stays in the water must give exactly one splash across both frames.
			Assert.Equal(1, Count("Splash(Clone)"));
		}

		[Fact]
		public void OtherCollidersInWaterMakeNoSplash()
		{
			Water();
			Stepper("Player", new Vector3(2, 0.2f, -1));
			Host.Run(2);
			Assert.Equal(0, Count("Splash(Clone)"));
			// A collider with another tag makes no splash and throws nothing.
			Assert.Equal(0, Host.exceptionCount);
		}

		[Fact]
		public void BarricadeFallsOnSecondHit()
		{
			GameObject barricade = Make("Barricade", typeof(barricadehealth));
			// With health 10, the test expects the barricade to survive one decreasehealth call
			// and to be gone after the second; a destroyed object compares as false.
			barricade.GetComponent<barricadehealth>().health = 10;
			Host.Run(1);
			barricade.GetComponent<barricadehealth>().decreasehealth();
			Host.Run(1);
			Assert.True(barricade);
			barricade.GetComponent<barricadehealth>().decreasehealth();
			Host.Run(1);
			Assert.False(barricade);
		}

		/// <summary>
		/// Builds the hierarchy Wall → Upper → Deep, plus Wall → Other, with Deep at (1, 2, 3),
		/// then runs a frame so brickdamage is set up before any hit.
		/// </summary>
		brickdamage Wall(out Transform deep, out Transform upper, out Transform other)
		{
			GameObject wall = Make("Wall", typeof(brickdamage));
			upper = Make("Upper").transform;
			upper.parent = wall.transform;
			deep = Make("Deep").transform;
			deep.parent = upper;
			deep.position = new Vector3(1, 2, 3);
			other = Make("Other").transform;
			other.parent = wall.transform;
			brickdamage bricks = wall.GetComponent<brickdamage>();
			bricks.main = wall.transform;
			Host.Run(1);
			return bricks;
		}

		[Fact]
		public void HitRemovesDeepestBrickAndLeavesDust()
		{
			Transform deep, upper, other;
			brickdamage bricks = Wall(out deep, out upper, out other);
			bricks.brickdam(1);
			Host.Run(1);
			// One hit removes only the deepest child, Deep, and leaves its parent Upper and its
			// sibling Other.
			Assert.False(deep);
			Assert.True(upper);
			Assert.True(other);
			GameObject dust = GameObject.Find("concreteParticle1(Clone)");
			// The dust is placed at the removed brick's position.
			Assert.Equal(new Vector3(1, 2, 3), dust.transform.position);
		}

		[Fact]
		public void HitsAfterLastBrickDoNothing()
		{
			Transform deep, upper, other;
			brickdamage bricks = Wall(out deep, out upper, out other);
			// Five hits against three bricks: the last two must neither spawn dust nor throw, so
			// exactly three dust clouds remain.
			for (int n = 0; n < 5; n++)
			{
				bricks.brickdam(1);
				Host.Run(1);
			}
			Assert.False(other);
			Assert.Equal(3, Count("concreteParticle1(Clone)"));
			Assert.Equal(0, Host.exceptionCount);
		}

		[Fact]
		public void DestroyMeRemovesObjectAfterFifteenSeconds()
		{
			GameObject go = Make("Temp", typeof(destroyMe));
			// At 14.8 s the object still exists and at 15.2 s it is gone, which brackets the
			// fifteen-second delay.
			Host.RunSeconds(14.8f);
			Assert.True(go);
			Host.RunSeconds(0.4f);
			Assert.False(go);
		}

		[Fact]
		public void DroneWarningPlaysOneOfItsClipsUnmuted()
		{
			AudioClip[] clips = { new AudioClip(), new AudioClip() };
			HashSet<AudioClip> used = new HashSet<AudioClip>();
			// With two clips picked at random, twenty trials miss one clip with a chance of about
			// 2 × 0.5^20, so both clips should be used.
			for (int n = 0; n < 20; n++)
			{
				GameObject drone = new GameObject("Drone");
				// The drone is built inactive so that playOnAwake and mute are set before
				// dronewarning wakes; it must then start playing and unmute by itself.
				drone.SetActive(false);
				AudioSource audio = drone.AddComponent<AudioSource>();
				audio.playOnAwake = false;
				audio.mute = true;
				drone.AddComponent<dronewarning>().rocketwarnclip = clips;
				drone.SetActive(true);
				Host.Run(1);
				Assert.True(audio.isPlaying);
				Assert.False(audio.mute);
				used.Add(audio.clip);
			}
			Assert.True(used.SetEquals(clips));
		}

		[Fact]
		public void EnemyHitPlaysOneSoundEachTimeAnyOfThem()
		{
			GameObject enemy = Make("Enemy", typeof(enemyHIt), typeof(AudioSource), typeof(AudioSource), typeof(AudioSource));
			AudioSource[] sources = enemy.GetComponents<AudioSource>();
			foreach (AudioSource s in sources)
			{
				s.clip = new AudioClip();
			}
			enemy.GetComponent<enemyHIt>().hitsounds = sources;
			HashSet<int> played = new HashSet<int>();
			// Each call must start exactly one of the three sources; stopping all of them
			// afterwards keeps the next count fresh, and thirty calls must reach all three.
			for (int n = 0; n < 30; n++)
			{
				enemy.GetComponent<enemyHIt>().PlaySound();
				Assert.Equal(1, sources.Count(s => s.isPlaying));
				played.Add(System.Array.FindIndex(sources, s => s.isPlaying));
				sources.ToList().ForEach(s => s.Stop());
			}
			Assert.Equal(3, played.Count);
		}

		[Fact]
		public void ParticleOptimizerSwitchesOffAllEmission()
		{
			ParticleSystem system = Make("Smoke", typeof(ParticleSystem)).GetComponent<ParticleSystem>();
			ParticleEmitter emitter = Make("Snow", typeof(ParticleEmitter)).GetComponent<ParticleEmitter>();
			// The optimizer is made after both emitters, and after one frame both the older
			// emitter and the ParticleSystem must have emission off.
			Make("Optimizer", typeof(ParticleOptimizer));
			Host.Run(1);
			Assert.False(system.enableEmission);
			Assert.False(emitter.emit);
		}

		/// <summary>
		/// The speed is set before the first frame, so snowflakes applies the setting for that
		/// speed band when it starts.
		/// </summary>
		GameObject Snow(float speed)
		{
			GameObject snow = Make("Snow", typeof(ParticleEmitter), typeof(ParticleRenderer), typeof(snowflakes));
			snow.GetComponent<snowflakes>().render = snow.GetComponent<ParticleRenderer>();
			snow.GetComponent<snowflakes>().speed = speed;
			Host.Run(1);
			return snow;
		}

		[Fact]
		public void SnowReversingFollowsSpeed()
		{
			// A negative speed reverses the snow: it drifts forward along +z, sits at (0, 9.5, 15)
			// and uses large sorted billboards.
			GameObject snow = Snow(-10);
			ParticleEmitter e = snow.GetComponent<ParticleEmitter>();
			Assert.Equal(new Vector3(0, 0, 5), e.localVelocity);
			Assert.Equal(new Vector3(0, 9.5f, 15), snow.transform.localPosition);
			Assert.Equal(0.5f, e.minSize);
			Assert.Equal(0.5f, e.maxSize);
			Assert.Equal(ParticleRenderMode.SortedBillboard, snow.GetComponent<ParticleRenderer>().particleRenderMode);
		}

		[Fact]
		public void SnowAtLowSpeedFallsSoftly()
		{
			GameObject snow = Snow(10);
			ParticleEmitter e = snow.GetComponent<ParticleEmitter>();
			Assert.Equal(new Vector3(0, -5, -2), e.localVelocity);
			Assert.Equal(new Vector3(0, 15, 15), snow.transform.localPosition);
			Assert.Equal(0.3f, e.maxSize);
			Assert.Equal(20f, e.maxEmission);
			Assert.Equal(10f, e.minEmission);
		}

		[Fact]
		public void SnowAtMediumSpeedBlowsBack()
		{
			GameObject snow = Snow(60);
			ParticleEmitter e = snow.GetComponent<ParticleEmitter>();
			Assert.Equal(new Vector3(0, 0, -20), e.localVelocity);
			Assert.Equal(new Vector3(0, 18, 30), snow.transform.localPosition);
			Assert.Equal(0.4f, e.maxSize);
		}

		[Fact]
		public void SnowAtHighSpeedStreaks()
		{
			// At high speed the snow uses stretched particles with a 0.02 velocity scale and the
			// densest emission, 40 to 50.
			GameObject snow = Snow(150);
			ParticleEmitter e = snow.GetComponent<ParticleEmitter>();
			ParticleRenderer r = snow.GetComponent<ParticleRenderer>();
			Assert.Equal(new Vector3(0, 0, -155), e.localVelocity);
			Assert.Equal(new Vector3(0, 44.5f, 95), snow.transform.localPosition);
			Assert.Equal(ParticleRenderMode.Stretch, r.particleRenderMode);
			Assert.Equal(0.02f, r.velocityScale);
			Assert.Equal(50f, e.maxEmission);
			Assert.Equal(40f, e.minEmission);
		}

		[Fact]
		public void SnowBeyondTopSpeedIsLeftAlone()
		{
			// Above the highest band no setting is applied, so position and velocity keep their
			// zero defaults.
			GameObject snow = Snow(250);
			Assert.Equal(Vector3.zero, snow.transform.localPosition);
			Assert.Equal(Vector3.zero, snow.GetComponent<ParticleEmitter>().localVelocity);
		}

		/// <summary>
		/// The launcher sits at (1, 2, 3) and Firepos at local (0, 1, 0), so rockets should appear
		/// at world (1, 3, 3).
		/// </summary>
		GameObject Launcher()
		{
			GameObject launcher = Make("Launcher");
			launcher.transform.position = new Vector3(1, 2, 3);
			Transform pos = Make("Firepos").transform;
			pos.parent = launcher.transform;
			pos.localPosition = new Vector3(0, 1, 0);
			launcher.AddComponent<rocketfire>().firerate = 1;
			return launcher;
		}

		[Fact]
		public void RocketLauncherFiresFromFireposEveryThreeSeconds()
		{
			Launcher();
			rocketfire.Fire = true;
			// No rocket appears by 2.9 s, one appears by 3.1 s, and a second appears by 6.2 s.
			Host.RunSeconds(2.9f);
			Assert.Equal(0, Count("enemyrocket(Clone)"));
			Host.RunSeconds(0.2f);
			Assert.Equal(1, Count("enemyrocket(Clone)"));
			Assert.Equal(new Vector3(1, 3, 3), GameObject.Find("enemyrocket(Clone)").transform.position);
			Host.RunSeconds(3.1f);
			Assert.Equal(2, Count("enemyrocket(Clone)"));
			rocketfire.Fire = false;
		}

		[Fact]
		public void RocketLauncherHoldsWhileFireIsOff()
		{
			Launcher();
			// Fire was left off by the constructor, so seven seconds pass without a rocket.
			Host.RunSeconds(7f);
			Assert.Equal(0, Count("enemyrocket(Clone)"));
		}

		[Fact]
		public void ReenabledLauncherWaitsAFullInterval()
		{
			GameObject launcher = Launcher();
			rocketfire.Fire = true;
			Host.RunSeconds(2f);
			// Disabling and re-enabling at 2 s restarts the wait, so 4 s after the start there is
			// still no rocket.
			launcher.SetActive(false);
			launcher.SetActive(true);
			Host.RunSeconds(2f);
			Assert.Equal(0, Count("enemyrocket(Clone)"));
			rocketfire.Fire = false;
		}

		[Fact]
		public void WeaponPositionFollowsObjectInWorld()
		{
			GameObject holder = Make("Holder");
			GameObject weapon = Make("Weapon", typeof(weaponposition));
			weapon.transform.parent = holder.transform;
			weapon.transform.localPosition = new Vector3(0, 1, 0);
			holder.transform.position = new Vector3(4, 0, 2);
			Host.Run(1);
			// weapon_position holds the world position: the holder's (4, 0, 2) plus the local (0,
			// 1, 0) gives (4, 1, 2).
			Assert.Equal(new Vector3(4, 1, 2), weapon.GetComponent<weaponposition>().weapon_position);
		}
	}
}
