/*
 * Checks arrows, bullets, breakable buildings, the projectile shooter and rain splash boxes by
 * building bare GameObjects with Make and stepping frames with Host. The arrow tests share
 * ArrowScript's static hit flags and fields, so the constructor resets them before each test.
 * Pool() sets up an ArrowPool with one arrow, and Shoot() takes an arrow from it and launches it
 * toward z 10 at speed 100.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
	public class WeaponTests : Frames
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so this reset runs before every test and
		/// clears flags a previous arrow left raised.
		/// </summary>
		public WeaponTests()
		{
			ArrowScript.machinefire = false;
			ArrowScript.machineFire = false;
		}

		GameObject Target(Vector3 at)
		{
			GameObject target = Make("Target", typeof(BoxCollider), typeof(Rigidbody));
			// Kinematic and without gravity, the target stays at its position while arrows hit it.
			target.GetComponent<Rigidbody>().useGravity = false;
			target.GetComponent<Rigidbody>().isKinematic = true;
			target.transform.position = at;
			return target;
		}

		ArrowPool Pool()
		{
			GameObject prefab = Make("Arrow", typeof(ArrowScript), typeof(DestroyArrow));
			prefab.SetActive(false);
			GameObject holder = Make("Pool");
			// The holder stays inactive until the pool's prefab and size are set. Unity delays a
			// component's Awake on an inactive object until it is activated.
			holder.SetActive(false);
			ArrowPool pool = holder.AddComponent<ArrowPool>();
			pool.pooledObject = prefab;
			pool.pooledAmount = 1;
			holder.SetActive(true);
			return pool;
		}

		static GameObject Shoot(ArrowPool pool)
		{
			GameObject arrow = pool.GetPooledObject();
			ArrowScript script = arrow.GetComponent<ArrowScript>();
			script.finalPos = new Vector3(0.001f, 0, 10);
			arrow.transform.position = Vector3.zero;
			script.speed = 100;
			// Initialize runs before SetActive, so the arrow starts its first active frame already
			// aimed.
			script.Initialize();
			arrow.SetActive(true);
			return arrow;
		}

		[Fact]
		public void PooledArrowHitsSticksRaisesTheFireFlagsAndReturnsToThePool()
		{
			GameObject target = Target(new Vector3(0, 0, 10));
			ArrowPool pool = Pool();
			GameObject arrow = Shoot(pool);
			Host.Run(10);
			Assert.True(ArrowScript.machinefire && ArrowScript.machineFire);
			Assert.Equal(target.GetComponent<BoxCollider>(), ArrowScript.hit.collider);
			Assert.Equal(arrow.transform, ArrowScript.arrowTransform);
			Assert.Equal(target.transform, arrow.transform.parent);
			// The target's default unit box spans z 9.5 to 10.5, so the arrow must stop at its
			// front face, 9.5.
			Assert.True(Mathf.Abs(arrow.transform.position.z - 9.5f) < 0.01f);
			// all out: the pool makes one more
			GameObject spare = pool.GetPooledObject();
			Assert.NotSame(arrow, spare);
			Assert.False(spare.activeSelf);
			// Within two seconds DestroyArrow hides the arrow and unparents it from the target.
			// The pool then hands the same arrow out again.
			Host.RunSeconds(2f);
			Assert.False(arrow.activeSelf);
			Assert.Null(arrow.transform.parent);
			Assert.Same(arrow, Shoot(pool));
			Assert.True(arrow.GetComponent<ArrowScript>().enabled);
			Host.RunSeconds(1.5f);
			// The reused arrow must still be active 1.5 seconds into its new flight.
			Assert.True(arrow.activeSelf);
		}

		[Fact]
		public void ArrowThatHitsNothingKeepsFlyingAndRaisesNoFlag()
		{
			GameObject arrow = Shoot(Pool());
			Host.Run(10);
			Assert.False(ArrowScript.machinefire);
			// Nothing is in the way, so after 10 frames at speed 100 the arrow must be past z 30.
			Assert.True(arrow.transform.position.z > 30);
		}

		[Fact]
		public void DestroyArrow1HidesTheArrowUnderItsTargetAfterFiveSeconds()
		{
			GameObject target = Target(new Vector3(0, 0, 10));
			GameObject arrow = Make("Arrow", typeof(ArrowScript), typeof(DestroyArrow1));
			arrow.GetComponent<ArrowScript>().finalPos = new Vector3(0.001f, 0, 10);
			arrow.GetComponent<ArrowScript>().speed = 100;
			arrow.GetComponent<ArrowScript>().Initialize();
			// The arrow must still be visible at 4.9 seconds and hidden by 5.1, staying parented
			// to the target.
			Host.RunSeconds(4.9f);
			Assert.True(arrow.activeSelf);
			Host.RunSeconds(0.2f);
			Assert.False(arrow.activeSelf);
			Assert.Equal(target.transform, arrow.transform.parent);
			Assert.True(arrow.GetComponent<ArrowScript>().enabled);
		}

		[Fact]
		public void BulletFliesForwardThenIsRemovedAfterItsLifeTime()
		{
			GameObject bullet = Make("Bullet", typeof(SimpleBullet));
			Host.Run(3);
			Assert.True(bullet.transform.position.z > 0.5f);
			Host.RunSeconds(0.5f);
			// Unity's == on a destroyed object returns true for null, which is what this check
			// relies on.
			Assert.True(bullet == null);
		}

		[Fact]
		public void BuildingBreaksIntoLoosePartsThatFallAndAreRemoved()
		{
			GameObject building = Make("Building", typeof(Destructable));
			GameObject part = Make("Wall", typeof(MeshRenderer), typeof(BoxCollider), typeof(Rigidbody));
			part.transform.parent = building.transform;
			part.transform.position = new Vector3(0, 5, 0);
			part.GetComponent<MeshRenderer>().enabled = false;
			part.GetComponent<Rigidbody>().isKinematic = true;
			Host.Run(2);
			building.GetComponent<Destructable>().Destruct();
			Host.Run(5);
			Assert.True(building == null);
			Assert.Null(part.transform.parent);
			Assert.True(part.GetComponent<MeshRenderer>().enabled);
			// After Destruct the part is unparented, visible and not kinematic, so it has fallen
			// below 5. A TrainingDummyPartDestructor removes it within five seconds.
			Assert.True(part.transform.position.y < 5);
			Assert.NotNull(part.GetComponent<TrainingDummyPartDestructor>());
			Host.RunSeconds(5);
			Assert.True(part == null);
		}

		[Fact]
		public void ShooterWithAFrontCannonKeepsItsStartAtOneHeightShotAfterShot()
		{
			// Static game settings are set before the shooter exists.
			PlayGameType.singlePlayWeapon = SinglePlayWeapon.Spear;
			SettingsLanlerio.isSound = false;
			GameObject cannon = Make("FrontCannon");
			cannon.transform.position = new Vector3(0, 1, 0);
			GameObject start = Make("Start", typeof(ProjectileShooter));
			start.transform.position = new Vector3(0, 1.2f, 0);
			ProjectileShooter shooter = start.GetComponent<ProjectileShooter>();
			shooter.frontCannon = cannon;
			Host.Run(1);
			for (int shot = 0; shot < 3; shot++)
			{
				shooter.FireArrow(start.transform, new Vector3(0, 0, 20), 10);
				shooter.FireArrow(start.transform, new Vector3(0, 0, 20));
			}
			// Six shots, with and without the third argument, must leave the start at height 1.2
			// to three decimals.
			Assert.Equal(1.2f, start.transform.position.y, 3);
		}

		[Fact]
		public void RainsplashBoxTakesTheManagersMeshAndWaitsToBeSeen()
		{
			GameObject rain = Make("Rain", typeof(RainsplashManager));
			GameObject box = Make("Box", typeof(MeshFilter), typeof(RainsplashBox));
			box.transform.parent = rain.transform;
			Host.Run(2);
			Mesh mesh = box.GetComponent<MeshFilter>().sharedMesh;
			Assert.Same(rain.GetComponent<RainsplashManager>().GetPreGennedMesh(), mesh);
			// The box must share the manager's pre-generated mesh itself, not a copy, and stay
			// disabled until it is seen.
			Assert.False(box.GetComponent<RainsplashBox>().enabled);
		}
	}
}
