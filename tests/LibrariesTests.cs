using System.Linq;
using Firebase.Analytics;
using Prime31;
using UnityEngine;
using Xunit;

namespace Tests
{
	// Jobs of the game's scripts that run on the outside libraries' stand-ins.
	public class LibrariesTests : Frames
	{
		[Fact]
		public void GunParticlesStopAllEmittersAtStartAndStartThemOnChange()
		{
			GameObject gun = Make("Gun", typeof(GunParticles));
			ParticleEmitter[] emitters = { Make("Flash").AddComponent<ParticleEmitter>(), Make("Smoke").AddComponent<ParticleEmitter>() };
			foreach (ParticleEmitter emitter in emitters)
			{
				// The emitters are parented under the gun before the first frame runs, and that
				// frame is when the test expects them all stopped.
				emitter.transform.parent = gun.transform;
			}
			Host.Run(1);
			Assert.All(emitters, e => Assert.False(e.emit));
			gun.GetComponent<GunParticles>().ChangeState(true);
			Assert.All(emitters, e => Assert.True(e.emit));
		}

		[Fact]
		public void ControlWaveSpawnsTheFirstWaveAtItsOwnPoints()
		{
			GameObject enemy = Make("Enemy");
			for (int i = 1; i <= 5; i++)
			{
				try2 point = Make("se" + i, typeof(try2)).GetComponent<try2>();
				point.SpawnPoints = point.transform;
				point.transform.position = new Vector3(i, 0f, 0f);
				// Five spawn points sit at x 1 to 5, each holding the same Enemy.
				point.obj = new[] { enemy };
			}
			Make("Waves", typeof(controlwave));
			Host.Run(3);
			float[] spawned = Object.FindObjectsOfType<GameObject>().Where(o => o.name == "Enemy(Clone)").Select(o => o.transform.position.x).OrderBy(x => x).ToArray();
			// After three frames, clones stand only at x 1 to 4, so the first wave uses four of
			// the five points.
			Assert.Equal(new float[] { 1f, 2f, 3f, 4f }, spawned);
		}

		[Fact]
		public void FirebaseAnalyticsRecordsTheGamesEvents()
		{
			// Logged is cleared first so that Assert.Single sees only this test's event.
			FirebaseAnalytics.Logged.Clear();
			Make("Analytics", typeof(PBFireBaseAnalytics));
			Host.Run(1);
			PBFireBaseAnalytics.Instance.LogEvent("LevelStart", "level", 3);
			Assert.Equal("Google", FirebaseAnalytics.UserProperties[FirebaseAnalytics.UserPropertySignUpMethod]);
			var logged = Assert.Single(FirebaseAnalytics.Logged);
			Assert.Equal("LevelStart", logged.Key);
			// The int 3 comes back as the long 3L, so the parameter is stored as a 64-bit integer.
			Assert.Equal(new object[] { "level", 3L }, new[] { logged.Value[0].Name, logged.Value[0].Value });
		}

		[Fact]
		public void FlurryStartsOneSessionAndDropsASecondCopy()
		{
			// The key is nulled first so that the asserted value can only come from the Flurry
			// component.
			FlurryAnalytics.sessionApiKey = null;
			Make("Flurry", typeof(Flurry));
			GameObject copy = Make("Flurry copy", typeof(Flurry));
			Host.Run(1);
			Assert.Equal("YOUR_FLURRY_API_KEY", FlurryAnalytics.sessionApiKey);
			// A destroyed object equals null under Unity's equality, so the second Flurry was
			// destroyed.
			Assert.True(copy == null);
		}

		[Fact]
		public void AppsFlyerIsConfiguredAtStart()
		{
			// DevKey is nulled first so that the asserted values come from the component's own
			// start.
			AppsFlyer.DevKey = null;
			Make("AppsFlyer", typeof(EvnoRenAppsFlyer));
			Host.Run(1);
			Assert.Equal("YOUR_DEV_KEY", AppsFlyer.DevKey);
			Assert.Equal("YOUR_ANDROID_PACKAGE_NAME_HERE", AppsFlyer.AppID);
		}
	}
}
