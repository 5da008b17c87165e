/*
 * Drives small gameplay scripts, one test at a time, on objects built in code: scripted taps and
 * keys, frames or seconds of play, then assertions on transforms, animation state, lights, tags,
 * logs and spawned clones. Clone checks find objects by their "(Clone)" names, and timed checks
 * straddle each deadline, with one look just before it and one just after.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class Part002Tests : Frames
	{
		[Fact]
		public void TestingButtonLogsWhenTapped()
		{
			string logged = null;
			// Only the text "123" is kept, so other log lines cannot overwrite a match.
			Debug.Logged += (text, type) => logged = text == "123" ? text : logged;
			Make("Buttons", typeof(testingbuttons));
			Host.Run(2);
			Input.ScriptTap(350, 350);
			Host.Run(3);
			Assert.Equal("123", logged);
		}

		[Fact]
		public void TestingButtonTouchOnTextureDestroysCart()
		{
			GameObject cart = Make("Cart");
			GameObject button = Make("Button", typeof(GUITexture), typeof(testingbuttons));
			// With the scale at zero, the pixel inset alone sizes the texture: a 100-pixel square
			// spanning -50 to 50 around the viewport's centre.
			button.transform.position = new Vector3(0.5f, 0.5f, 0f);
			button.transform.localScale = Vector3.zero;
			button.GetComponent<GUITexture>().pixelInset = new Rect(-50, -50, 100, 100);
			button.GetComponent<testingbuttons>().cart = cart;
			// The tap at (100, 100) lands outside the square and leaves the cart in place.
			Input.ScriptTap(100, 100);
			Host.Run(3);
			Assert.False(cart == null);
			// The test takes (640, 360) as the screen's centre, inside the square.
			Input.ScriptTap(640, 360);
			Host.Run(3);
			Assert.True(cart == null);
		}

		[Fact]
		public void AIAnimationSetsHitOverIdleAndRun()
		{
			GameObject enemy = Make("Enemy", typeof(Animation), typeof(AIAnimation));
			Animation anim = enemy.GetComponent<Animation>();
			// "idle" is started beforehand, so the final assertion shows that the script's setup
			// stops every playing clip.
			anim.Play("idle");
			Host.Run(1);
			Assert.Equal(WrapMode.Loop, anim.wrapMode);
			// Idle and run sit on layer -1, below hit on layer 2, so hit overrides them.
			Assert.Equal(-1, anim["idle"].layer);
			Assert.Equal(-1, anim["run"].layer);
			Assert.Equal(0.8f, anim["run"].speed);
			Assert.Equal(2, anim["hit"].layer);
			Assert.Equal(WrapMode.Once, anim["hit"].wrapMode);
			Assert.False(anim.isPlaying);
		}

		[Fact]
		public void AIAnimationPlaysHitWhileHitting()
		{
			GameObject enemy = Make("Enemy", typeof(Animation), typeof(AIAnimation));
			Host.Run(1);
			enemy.GetComponent<AIAnimation>().hitting = true;
			// One frame after hitting is set, the hit clip is expected to be playing.
			Host.Run(1);
			Assert.True(enemy.GetComponent<Animation>().IsPlaying("hit"));
		}

		[Fact]
		public void AIAnimationRunsOnlyAboveMinimumSpeed()
		{
			GameObject enemy = Make("Enemy", typeof(Animation), typeof(AIAnimation));
			Host.Run(1);
			AIAnimation ai = enemy.GetComponent<AIAnimation>();
			ai.SetSpeed(1f);
			// No frame runs between the calls, so SetSpeed acts at once; the running threshold
			// lies between 1 and 1.5.
			Assert.False(enemy.GetComponent<Animation>().IsPlaying("run"));
			ai.SetSpeed(1.5f);
			Assert.True(enemy.GetComponent<Animation>().IsPlaying("run"));
		}

		[Fact]
		public void AutoDestroyRemovesObjectOnceTimeRunsOut()
		{
			GameObject go = Make("Smoke", typeof(AutoDestroy));
			go.GetComponent<AutoDestroy>().time = 0.5f;
			// At 0.4 s the object survives its 0.5 s time, and by 0.6 s it is gone.
			Host.RunSeconds(0.4f);
			Assert.False(go == null);
			Host.RunSeconds(0.2f);
			Assert.True(go == null);
		}

		[Fact]
		public void CameraSwitchStartsOnFirstAndSwitchesOnT()
		{
			Camera first = Make("First", typeof(Camera)).GetComponent<Camera>();
			Camera second = Make("Second", typeof(Camera)).GetComponent<Camera>();
			// The first camera starts disabled, so the assertion shows the switch turning camera1
			// on at start.
			first.enabled = false;
			CAMERASWITCH sw = Make("Switch", typeof(CAMERASWITCH)).GetComponent<CAMERASWITCH>();
			sw.camera1 = first;
			sw.camera2 = second;
			Host.Run(1);
			Assert.True(first.enabled);
			Assert.False(second.enabled);
			Input.ScriptKey(KeyCode.T);
			Host.Run(1);
			Assert.False(first.enabled);
			Assert.True(second.enabled);
		}

		[Fact]
		public void CopyRotationFollowsSourceWithLocalOffset()
		{
			GameObject source = Make("Source");
			source.transform.rotation = Quaternion.Euler(0, 90, 0);
			CopyRotation copy = Make("Copy", typeof(CopyRotation)).GetComponent<CopyRotation>();
			copy.sourceRotation = source.transform;
			copy.addLocalRotation = new Vector3(20, 0, 0);
			Host.Run(1);
			// The source's 90-degree yaw is followed by the local 20-degree pitch; quaternion
			// products do not commute, so the order matters. A 0.01-degree tolerance absorbs float
			// error.
			Quaternion expected = Quaternion.Euler(0, 90, 0) * Quaternion.Euler(20, 0, 0);
			Assert.True(Quaternion.Angle(expected, copy.transform.rotation) < 0.01f);
		}

		[Fact]
		public void FadeLightFadesToZeroAfterDelay()
		{
			GameObject go = Make("Flash", typeof(Light));
			go.GetComponent<Light>().intensity = 2f;
			FadeLight fade = go.AddComponent<FadeLight>();
			fade.delay = 1f;
			fade.fadeTime = 2f;
			Host.RunSeconds(0.9f);
			// At 0.9 s, still inside the 1 s delay, the intensity is untouched.
			Assert.Equal(2f, go.GetComponent<Light>().intensity);
			Host.RunSeconds(1.1f);
			// At 2.0 s, one second into the 2 s fade, the intensity of 2 is expected to be about
			// half, near 1.
			Assert.InRange(go.GetComponent<Light>().intensity, 0.9f, 1.1f);
			Host.RunSeconds(1.2f);
			// By 3.2 s, past the fade's end at 3 s, the intensity has reached zero.
			Assert.True(go.GetComponent<Light>().intensity <= 0f);
		}

		[Fact]
		public void FadeLightWithZeroFadeTimeFadesOverOneSecond()
		{
			GameObject go = Make("Flash", typeof(Light));
			go.GetComponent<Light>().intensity = 3f;
			go.AddComponent<FadeLight>();
			Host.RunSeconds(0.5f);
			// With no fade time set, a starting intensity of 3 is expected near 1.5 at 0.5 s,
			// halfway through a one-second fade.
			Assert.InRange(go.GetComponent<Light>().intensity, 1.3f, 1.7f);
		}

		[Fact]
		public void FadeLightWithoutLightRemovesItself()
		{
			GameObject go = Make("Flash", typeof(FadeLight));
			Host.Run(2);
			// Without a Light, the script is expected to remove itself within two frames and throw
			// nothing.
			Assert.True(go.GetComponent<FadeLight>() == null);
			Assert.Equal(0, Host.exceptionCount);
		}

		[Fact]
		public void FollowTransformKeepsToTargetPosition()
		{
			GameObject target = Make("Target");
			FollowTransform follow = Make("Follower", typeof(FollowTransform)).GetComponent<FollowTransform>();
			follow.targetTransform = target.transform;
			target.transform.rotation = Quaternion.Euler(0, 90, 0);
			target.transform.position = new Vector3(1, 2, 3);
			Host.Run(1);
			Assert.Equal(new Vector3(1, 2, 3), follow.transform.position);
			// The follower copies the position only; its rotation stays at identity while the
			// target is turned.
			Assert.Equal(Quaternion.identity, follow.transform.rotation);
		}

		[Fact]
		public void FollowTransformFacesTargetForwardWhenAsked()
		{
			GameObject target = Make("Target");
			FollowTransform follow = Make("Follower", typeof(FollowTransform)).GetComponent<FollowTransform>();
			follow.targetTransform = target.transform;
			follow.faceForward = true;
			target.transform.rotation = Quaternion.Euler(0, 90, 0);
			Host.Run(1);
			// The forward vectors are compared within 0.001 to allow for float error.
			Assert.True(Vector3.Distance(target.transform.forward, follow.transform.forward) < 0.001f);
		}

		[Fact]
		public void PerFrameRaycastReportsWhatIsAheadAndForgetsAMiss()
		{
			GameObject wall = Make("Wall", typeof(BoxCollider));
			wall.transform.position = new Vector3(0, 0, 5);
			PerFrameRaycast ray = Make("Gun", typeof(PerFrameRaycast)).GetComponent<PerFrameRaycast>();
			Host.Run(1);
			Assert.Equal(wall.GetComponent<BoxCollider>(), ray.GetHitInfo().collider);
			// The wall's default unit box puts its near face at z = 4.5, so the hit distance is
			// 4.5.
			Assert.InRange(ray.GetHitInfo().distance, 4.49f, 4.51f);
			wall.transform.position = new Vector3(10, 0, 5);
			Host.Run(1);
			// After the wall moves out of the ray's path, the stored hit is expected to be empty.
			Assert.True(ray.GetHitInfo().collider == null);
		}

		[Fact]
		public void SetChildrenTagTagsObjectAndAllDescendants()
		{
			GameObject root = Make("Enemy");
			GameObject child = Make("Arm");
			GameObject grandchild = Make("Hand");
			child.transform.parent = root.transform;
			grandchild.transform.parent = child.transform;
			root.AddComponent<SetChildrenTag>().desiredTag = "Enemy";
			Host.Run(1);
			Assert.Equal("Enemy", root.tag);
			Assert.Equal("Enemy", child.tag);
			// The tag reaches the grandchild, two levels down.
			Assert.Equal("Enemy", grandchild.tag);
		}

		[Fact]
		public void SetChildrenTagWithEmptyTagChangesNothing()
		{
			GameObject root = Make("Enemy");
			GameObject child = Make("Arm");
			child.transform.parent = root.transform;
			root.AddComponent<SetChildrenTag>().desiredTag = "";
			Host.Run(1);
			// An empty desired tag leaves every object on the default "Untagged".
			Assert.Equal("Untagged", root.tag);
			Assert.Equal("Untagged", child.tag);
		}

		[Fact]
		public void TimedObjectDestructorDestroysObjectAndChildrenAfterTimeout()
		{
			GameObject go = Make("Shell", typeof(TimedObjectDestructor));
			GameObject child = Make("Trail");
			child.transform.parent = go.transform;
			Host.RunSeconds(0.9f);
			// The destructor is expected to fire between 0.9 s and 1.1 s, taking its child along
			// with it.
			Assert.False(go == null);
			Host.RunSeconds(0.2f);
			Assert.True(go == null);
			Assert.True(child == null);
		}

		[Fact]
		public void TimedObjectDestructorCanLeaveChildrenBehind()
		{
			GameObject go = Make("Shell", typeof(TimedObjectDestructor));
			go.GetComponent<TimedObjectDestructor>().detachChildren = true;
			GameObject child = Make("Trail");
			child.transform.parent = go.transform;
			Host.RunSeconds(1.1f);
			Assert.True(go == null);
			Assert.False(child == null);
			// With detachChildren set, the child survives and is unparented before its parent is
			// destroyed.
			Assert.True(child.transform.parent == null);
		}

		GameObject Pickup(out SpearScript player)
		{
			// a spear lying loose: the trigger is on the spear itself, as SpearThrowScript holds it
			GameObject spear = Make("Spear", typeof(BoxCollider), typeof(Trigger));
			spear.GetComponent<BoxCollider>().isTrigger = true;
			spear.GetComponent<Trigger>().activated = true;
			// Unity only sends trigger events when one of the pair has a Rigidbody; the body is
			// made kinematic so it stays overlapping the spear at the origin.
			GameObject body = Make("Player", typeof(Rigidbody), typeof(BoxCollider), typeof(AudioSource), typeof(SpearScript));
			body.GetComponent<Rigidbody>().isKinematic = true;
			player = body.GetComponent<SpearScript>();
			return spear;
		}

		[Fact]
		public void TriggerHandsArrowToPlayerPressingE()
		{
			SpearScript player;
			GameObject root = Pickup(out player);
			Host.Run(2);
			Input.ScriptKeyDown(KeyCode.E);
			Host.Run(2);
			// Pressing E raises arrowCount from 20 to 21 and destroys the spear.
			Assert.Equal(21, player.arrowCount);
			Assert.True(root == null);
		}

		[Fact]
		public void TriggerNeedsActivationKeyAndPlayer()
		{
			SpearScript player;
			GameObject root = Pickup(out player);
			Host.Run(3);
			Assert.Equal(20, player.arrowCount);
			// GetComponentInChildren also searches the spear's own object, where the Trigger
			// lives.
			root.GetComponentInChildren<Trigger>().activated = false;
			Input.ScriptKeyDown(KeyCode.E);
			Host.Run(2);
			Assert.Equal(20, player.arrowCount);
			player.name = "Guard";
			root.GetComponentInChildren<Trigger>().activated = true;
			Host.Run(2);
			// With the body renamed to "Guard" and no fresh E press, no arrow is handed over and
			// the spear remains.
			Assert.Equal(20, player.arrowCount);
			Assert.False(root == null);
		}

		[Fact]
		public void CheckingSingleAnimSetsUpRecoilRunAndTurn()
		{
			GameObject go = Make("Soldier", typeof(Animation), typeof(checkingsingleanim));
			Animation anim = go.GetComponent<Animation>();
			anim.Play("idle");
			Host.Run(1);
			Assert.Equal(WrapMode.Loop, anim.wrapMode);
			Assert.Equal(1.5f, anim["recoil"].speed);
			Assert.Equal(WrapMode.Once, anim["recoil"].wrapMode);
			Assert.Equal(1, anim["run"].layer);
			Assert.Equal(1, anim["right turn"].layer);
			Assert.Equal(WrapMode.Once, anim["right turn"].wrapMode);
			// As with AIAnimation, the "idle" started beforehand shows the setup stopping all
			// clips.
			Assert.False(anim.isPlaying);
		}

		[Fact]
		public void EfLaysOutTouchButtonsFromScreenSize()
		{
			GameObject attack = Make("attackmode");
			GameObject duckObject = Make("duck");
			ef layout = Make("Layout", typeof(ef)).GetComponent<ef>();
			layout.fire = Make("fire", typeof(GUITexture)).GetComponent<GUITexture>();
			layout.zoom = Make("zoom", typeof(GUITexture)).GetComponent<GUITexture>();
			layout.moveleft = Make("moveleft", typeof(GUITexture)).GetComponent<GUITexture>();
			layout.moveright = Make("moveright", typeof(GUITexture)).GetComponent<GUITexture>();
			layout.duck = duckObject.AddComponent<GUITexture>();
			Host.Run(1);
			Assert.False(attack.activeSelf);
			Assert.True(duckObject.activeSelf);
			// Fire and zoom are 106-pixel squares placed as mirror images: zoom's x of -628 is
			// minus fire's right edge, 522 + 106.
			Assert.Equal(new Rect(522, -348, 106, 106), layout.fire.pixelInset);
			Assert.Equal(new Rect(-628, -348, 106, 106), layout.zoom.pixelInset);
			// Both move buttons are 71 by 128 pixels and sit at y = -45.
			Assert.Equal(new Rect(-628, -45, 71, 128), layout.moveleft.pixelInset);
			Assert.Equal(new Rect(546, -45, 71, 128), layout.moveright.pixelInset);
			Assert.Equal(new Rect(256, -348, 106, 106), layout.duck.pixelInset);
		}

		[Fact]
		public void MoveTurnsSpineWithTarget()
		{
			GameObject body = Make("Archer", typeof(move));
			GameObject armature = Make("Armature");
			GameObject hips = Make("hips");
			GameObject spine = Make("spine");
			armature.transform.parent = body.transform;
			hips.transform.parent = armature.transform;
			spine.transform.parent = hips.transform;
			GameObject target = Make("Target");
			target.transform.rotation = Quaternion.Euler(30, 0, 0);
			body.GetComponent<move>().target = target.transform;
			Host.Run(1);
			// Euler(30, 0, 0) has an x component of sin 15°, about 0.259, and the spine's y
			// component is expected to match it to three decimals.
			Assert.Equal(target.transform.rotation.x, spine.transform.rotation.y, 3);
		}

		[Fact]
		public void MovePlayerThroughAnimKeepsRunPlayingOnItsLayer()
		{
			GameObject go = Make("Player", typeof(Animation), typeof(moveplayerthroughanim));
			Animation anim = go.GetComponent<Animation>();
			Host.Run(2);
			Assert.Equal(1, anim["Run"].layer);
			Assert.Equal(2f, anim["Run"].speed);
			// Run is playing with a weight of 0 on layer 1.
			Assert.Equal(0f, anim["Run"].weight);
			Assert.True(anim.IsPlaying("Run"));
		}

		GameObject Target(string name)
		{
			GameObject target = Make(name, typeof(BoxCollider));
			// Each target sits 50 units ahead on layer 8.
			target.transform.position = new Vector3(0, 0, 50);
			target.layer = 8;
			return target;
		}

		[Fact]
		public void ShowHealthMainEnemyLogsHitOnHealthTarget()
		{
			System.Collections.Generic.List<string> logged = new System.Collections.Generic.List<string>();
			Debug.Logged += (text, type) => logged.Add(text);
			Target("showHealthBar");
			// A mask of 1 << 8, that is 256, selects layer 8 alone.
			Make("Eye", typeof(showhealthMainEnemy)).GetComponent<showhealthMainEnemy>().mask = 1 << 8;
			Host.Run(1);
			// A target named "showHealthBar" is expected to log "hit" and then "show" in the same
			// frame.
			Assert.Equal(new[] { "hit", "show" }, logged);
		}

		[Fact]
		public void ShowHealthMainEnemyOnlyLogsHitOnOtherTarget()
		{
			System.Collections.Generic.List<string> logged = new System.Collections.Generic.List<string>();
			Debug.Logged += (text, type) => logged.Add(text);
			Target("Rock");
			showhealthMainEnemy eye = Make("Eye", typeof(showhealthMainEnemy)).GetComponent<showhealthMainEnemy>();
			Host.Run(1);
			// With the default mask, the layer-8 rock produces no log at all.
			Assert.Empty(logged);
			eye.mask = 1 << 8;
			Host.Run(1);
			// Once the mask covers the rock, only "hit" is logged, so the target's name decides
			// whether "show" is logged.
			Assert.Equal(new[] { "hit" }, logged);
		}

		[Fact]
		public void SplatterCastSpawnsSplatOffTheSurfaceTapped()
		{
			GameObject splat = Make("Splat");
			// The template sits far away, so the clone's position reflects only where the script
			// placed it.
			splat.transform.position = new Vector3(0, 0, -100);
			Make("Wall", typeof(BoxCollider)).transform.position = new Vector3(0, 0, 10);
			Make("Eye", typeof(Camera), typeof(splatterCast)).GetComponent<splatterCast>().splat = splat;
			Input.ScriptTap(640, 360);
			Host.Run(1);
			GameObject spawned = GameObject.Find("Splat(Clone)");
			Assert.NotNull(spawned);
			// The wall's near face is at z = 9.5, and the clone is expected at z = 7, 2.5 units in
			// front of that face toward the camera.
			Assert.True(Vector3.Distance(new Vector3(0, 0, 7), spawned.transform.position) < 0.01f);
			Host.RunSeconds(2.1f);
			// The clone is expected to be gone by 2.1 s.
			Assert.True(spawned == null);
		}

		[Fact]
		public void SplatterCastSpawnsNothingOnAMiss()
		{
			GameObject splat = Make("Splat");
			Make("Eye", typeof(Camera), typeof(splatterCast)).GetComponent<splatterCast>().splat = splat;
			Input.ScriptTap(640, 360);
			Host.Run(2);
			Assert.Null(GameObject.Find("Splat(Clone)"));
			// A tap that hits nothing should spawn no clone and throw nothing.
			Assert.Equal(0, Host.exceptionCount);
		}

		GameObject Splatter()
		{
			GameObject drip = Make("Drip");
			drip.transform.position = new Vector3(0, 0, -100);
			GameObject go = new GameObject("Splatter");
			// The object is kept inactive so that drip can be assigned before the script's setup
			// runs on activation.
			go.SetActive(false);
			go.AddComponent<splatterCore>().drip = drip;
			return go;
		}

		[Fact]
		public void SplatterCoreScattersDripsOnNearbySurfaces()
		{
			GameObject floor = Make("Floor", typeof(BoxCollider));
			floor.transform.position = new Vector3(0, -1, 0);
			// The floor's top face is at y = -0.5.
			floor.GetComponent<BoxCollider>().size = new Vector3(100, 1, 100);
			Splatter().SetActive(true);
			GameObject[] drips = Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).Where(g => g.name == "Drip(Clone)").ToArray();
			Assert.NotEmpty(drips);
			// No frame runs after SetActive, so the drips already exist after activation alone;
			// each lies about 0.1 above the floor's top face.
			Assert.All(drips, d => Assert.InRange(d.transform.position.y, -0.41f, -0.39f));
			Host.RunSeconds(5.1f);
			// Every drip is expected to be destroyed by 5.1 s.
			Assert.All(drips, d => Assert.True(d == null));
		}

		[Fact]
		public void SplatterCoreCastsOneMoreTimeThanItsDrawnSize()
		{
			foreach (Vector3 side in new[] { Vector3.right, Vector3.left, Vector3.up, Vector3.down, Vector3.forward, Vector3.back })
			{
				GameObject wall = Make("Wall", typeof(BoxCollider));
				wall.transform.position = side * 3.5f;
				// Each wall is 1 unit thick along its own axis (8 minus 7) and 8 wide across the
				// other two, with its inner face 3 units from the origin, so the six walls close
				// the origin in on every side.
				wall.GetComponent<BoxCollider>().size = new Vector3(8, 8, 8) - 7 * new Vector3(Mathf.Abs(side.x), Mathf.Abs(side.y), Mathf.Abs(side.z));
			}
			GameObject splatter = Splatter();
			Random.InitState(11);
			int size = Random.Range(40, 80);
			// Reseeding with 11 makes the script draw the same Range(40, 80) value just read as
			// size.
			Random.InitState(11);
			splatter.SetActive(true);
			// Inside the closed box, the script is expected to make exactly one drip more than the
			// size it drew.
			Assert.Equal(size + 1, Object.FindObjectsOfType<Transform>().Count(t => t.name == "Drip(Clone)"));
		}

		[Fact]
		public void SplatterCoreWithNoSurfaceNearSpawnsNothing()
		{
			Splatter().SetActive(true);
			// With no collider anywhere, activation spawns no drip.
			Assert.DoesNotContain(Object.FindObjectsOfType<Transform>(), t => t.name == "Drip(Clone)");
		}

		[Fact]
		public void Try2SpawnsARandomPrefabAtSpawnPointAfterWait()
		{
			GameObject a = Make("A");
			GameObject b = Make("B");
			GameObject point = Make("Point");
			point.transform.position = new Vector3(3, 0, 4);
			try2 spawner = Make("se1", typeof(try2)).GetComponent<try2>();
			spawner.SpawnPoints = point.transform;
			spawner.timestartwait = 1;
			spawner.obj = new[] { a, b };
			spawner.StartCoroutine(spawner.initial(Vector2.one));
			Host.RunSeconds(0.9f);
			// Before the 1 s wait ends, no clone exists yet.
			Assert.DoesNotContain(Object.FindObjectsOfType<Transform>(), t => t.name.EndsWith("(Clone)"));
			Host.RunSeconds(0.2f);
			Transform[] clones = Object.FindObjectsOfType<Transform>().Where(t => t.name == "A(Clone)" || t.name == "B(Clone)").ToArray();
			Assert.Single(clones);
			// After the wait, exactly one clone of A or B stands at the spawn point (3, 0, 4).
			Assert.Equal(new Vector3(3, 0, 4), clones[0].position);
		}
	}
}
