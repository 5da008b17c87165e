/*
 * Builds the sawmill, boat, crane, gate and trunk scripts on bare objects and advances them frame
 * by frame, firing animation events through `SendMessage` and clicks or keys through
 * `Input.Script*`. Helper methods build each fixture and place objects at distinct positions, so a
 * test can tell where a clone lands. These scripts react to object names such as "End", "Base",
 * "TriggerBlade" and "EndSeg", so most tests are paired with one that uses another name and checks
 * that nothing happens.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class Part001Tests : Frames
	{
		static Animator AnimatorOn(GameObject go, bool enabled)
		{
			Animator a = go.AddComponent<Animator>();
			a.enabled = enabled;
			return a;
		}

		/// <summary>
		/// Counts objects with exactly this name. Copies made by `Instantiate` carry a "(Clone)"
		/// suffix, so they can be counted apart from the originals.
		/// </summary>
		static int Named(string name)
		{
			return Object.FindObjectsOfType<Transform>().Count(t => t.gameObject.name == name);
		}

		// A rolling trunk: animated, kinematic trigger, as the sawmill scene sets it.
		GameObject RollingTrunk(out Transform rullo, out Transform start, out Transform spot, out Transform rulloSpot)
		{
			// Every marker gets its own position, and the start marker is scaled to 3, so the
			// replacement test can check where each clone lands and that its scale goes back to
			// one.
			rullo = Make("TrunkRullo").transform;
			rullo.position = new Vector3(100f, 0f, 0f);
			start = Make("TrunkStart").transform;
			start.position = new Vector3(200f, 0f, 0f);
			start.localScale = new Vector3(3f, 3f, 3f);
			spot = Make("segnaposto").transform;
			spot.position = new Vector3(5f, 1f, 5f);
			rulloSpot = Make("TrunkPosition").transform;
			rulloSpot.position = new Vector3(-5f, 2f, 0f);
			GameObject trunk = Make("Trunk");
			trunk.transform.position = new Vector3(0f, 3f, 0f);
			AnimatorOn(trunk, true);
			Rigidbody body = trunk.AddComponent<Rigidbody>();
			body.isKinematic = true;
			body.useGravity = false;
			trunk.AddComponent<CapsuleCollider>().isTrigger = true;
			ActivateRigidBody script = trunk.AddComponent<ActivateRigidBody>();
			script.TrunkRullo = rullo;
			script.TrunkStart = start;
			script.segnaposto = spot;
			script.TrunkPosition = rulloSpot;
			return trunk;
		}

		[Fact]
		public void TrunkReachingEndDropsAndOpensBarrier()
		{
			Transform rullo, start, spot, rulloSpot;
			GameObject trunk = RollingTrunk(out rullo, out start, out spot, out rulloSpot);
			GameObject end = Make("End");
			// "End" sits at the trunk's own position, so the two colliders overlap from the first
			// frames. The hit hands the trunk to physics: animator off, not kinematic, gravity on
			// and no longer a trigger. It also hides "End", and the trunk then falls below y 3.
			end.transform.position = new Vector3(0f, 3f, 0f);
			end.AddComponent<BoxCollider>();
			Host.Run(2);
			Assert.False(trunk.GetComponent<Animator>().enabled);
			Assert.False(trunk.GetComponent<Rigidbody>().isKinematic);
			Assert.True(trunk.GetComponent<Rigidbody>().useGravity);
			Assert.False(trunk.GetComponent<CapsuleCollider>().isTrigger);
			Assert.False(end.activeSelf);
			Host.Run(10);
			Assert.True(trunk.transform.position.y < 3f);
		}

		[Fact]
		public void TrunkIgnoresTriggersOtherThanEnd()
		{
			Transform rullo, start, spot, rulloSpot;
			GameObject trunk = RollingTrunk(out rullo, out start, out spot, out rulloSpot);
			// A collider with any name other than "End" leaves the trunk animated and kinematic
			// and leaves the collider active.
			GameObject other = Make("Gate");
			other.transform.position = new Vector3(0f, 3f, 0f);
			other.AddComponent<BoxCollider>();
			Host.Run(3);
			Assert.True(trunk.GetComponent<Rigidbody>().isKinematic);
			Assert.True(other.activeSelf);
		}

		[Fact]
		public void TrunkLandedOnBaseIsReplacedAfterFourSeconds()
		{
			Transform rullo, start, spot, rulloSpot;
			GameObject trunk = RollingTrunk(out rullo, out start, out spot, out rulloSpot);
			GameObject end = Make("End");
			end.transform.position = new Vector3(0f, 3f, 0f);
			end.AddComponent<BoxCollider>();
			// After the trunk falls onto "Base", it is still active and no clones exist at 2
			// seconds. After 4 more seconds, the trunk is hidden and set back to animated,
			// kinematic and trigger, and "End" is shown again. A new "TrunkRullo" clone sits at
			// "TrunkPosition", and a new "TrunkStart" clone sits at "segnaposto" with a scale of
			// one rather than the original's 3.
			GameObject floor = Make("Base");
			floor.transform.position = new Vector3(0f, -1f, 0f);
			floor.AddComponent<BoxCollider>().size = new Vector3(20f, 1f, 20f);
			Host.RunSeconds(2f);
			Assert.True(trunk.activeSelf);
			Assert.Equal(0, Named("TrunkRullo(Clone)"));
			Host.RunSeconds(4f);
			Assert.False(trunk.activeSelf);
			Assert.True(end.activeSelf);
			Assert.True(trunk.GetComponent<Animator>().enabled);
			Assert.True(trunk.GetComponent<Rigidbody>().isKinematic);
			Assert.False(trunk.GetComponent<Rigidbody>().useGravity);
			Assert.True(trunk.GetComponent<CapsuleCollider>().isTrigger);
			Transform newRullo = Object.FindObjectsOfType<Transform>().Single(t => t.gameObject.name == "TrunkRullo(Clone)");
			Assert.Equal(rulloSpot.position, newRullo.position);
			Transform newStart = Object.FindObjectsOfType<Transform>().Single(t => t.gameObject.name == "TrunkStart(Clone)");
			Assert.Equal(spot.position, newStart.position);
			Assert.Equal(Vector3.one, newStart.localScale);
		}

		[Fact]
		public void TrunkHittingOtherThanBaseIsNotReplaced()
		{
			Transform rullo, start, spot, rulloSpot;
			GameObject trunk = RollingTrunk(out rullo, out start, out spot, out rulloSpot);
			GameObject end = Make("End");
			end.transform.position = new Vector3(0f, 3f, 0f);
			end.AddComponent<BoxCollider>();
			// Landing on "Ground" instead gives no replacement, even after 7 seconds.
			GameObject floor = Make("Ground");
			floor.transform.position = new Vector3(0f, -1f, 0f);
			floor.AddComponent<BoxCollider>().size = new Vector3(20f, 1f, 20f);
			Host.RunSeconds(7f);
			Assert.True(trunk.activeSelf);
			Assert.Equal(0, Named("TrunkRullo(Clone)"));
		}

		[Fact]
		public void StartSawMillSplitsTrunkAndStartsBladeAndRollers()
		{
			// The trigger sits under "TrunkHolder" beside its "trunk_2_pieces", while "blade" and
			// "rollers" sit under "Mill". `StartSawMill` must show the pieces, enable the blade's
			// animator and enable both roller scripts.
			GameObject mill = Make("Mill");
			GameObject holder = Make("TrunkHolder");
			holder.transform.SetParent(mill.transform);
			GameObject self = Make("Trigger", typeof(ActivateSawMill));
			self.transform.SetParent(holder.transform);
			GameObject pieces = Make("trunk_2_pieces");
			pieces.transform.SetParent(holder.transform);
			pieces.SetActive(false);
			GameObject blade = Make("blade");
			blade.transform.SetParent(mill.transform);
			Animator bladeAnim = AnimatorOn(blade, false);
			GameObject rollers = Make("rollers");
			rollers.transform.SetParent(mill.transform);
			GameObject longRoller = Make("roller long", typeof(MeshRenderer), typeof(RollerLong));
			longRoller.transform.SetParent(rollers.transform);
			longRoller.GetComponent<RollerLong>().enabled = false;
			GameObject shortRoller = Make("roller short", typeof(MeshRenderer), typeof(RollerShort));
			shortRoller.transform.SetParent(rollers.transform);
			shortRoller.GetComponent<RollerShort>().enabled = false;
			// One frame is run before the message so the script's start-up can find these objects
			// first.
			Host.Run(1);
			self.SendMessage("StartSawMill");
			Assert.True(pieces.activeSelf);
			Assert.True(bladeAnim.enabled);
			Assert.True(longRoller.GetComponent<RollerLong>().enabled);
			Assert.True(shortRoller.GetComponent<RollerShort>().enabled);
		}

		[Fact]
		public void StartSawMillLeavesOtherTrunksHidden()
		{
			GameObject mill = Make("Mill");
			GameObject holder = Make("TrunkHolder");
			holder.transform.SetParent(mill.transform);
			GameObject self = Make("Trigger", typeof(ActivateSawMill));
			self.transform.SetParent(holder.transform);
			// A "trunk_2_pieces" under a different holder stays hidden, so only the pieces under
			// the trigger's own holder are shown.
			GameObject otherHolder = Make("OtherHolder");
			otherHolder.transform.SetParent(mill.transform);
			GameObject otherPieces = Make("trunk_2_pieces");
			otherPieces.transform.SetParent(otherHolder.transform);
			otherPieces.SetActive(false);
			Host.Run(1);
			self.SendMessage("StartSawMill");
			Assert.False(otherPieces.activeSelf);
		}

		static float AngleToward(Transform boat, Vector3 goal)
		{
			// This is the angle between the boat's forward direction and the line from the boat to
			// `goal`. Zero means the boat faces the goal.
			return Vector3.Angle(boat.forward, goal - boat.position);
		}

		[Fact]
		public void BoatTurnsTowardWaypointWithoutMoving()
		{
			// The boat sits at the origin facing +z, and the waypoint lies 20 units along +x, so
			// the angle starts at 90. It must shrink by more than 10 in 30 frames while the
			// position stays at zero, because `BoatPath` only turns the boat.
			Transform wp = Make("wp0").transform;
			wp.position = new Vector3(20f, 0f, 0f);
			GameObject boat = Make("Boat");
			boat.AddComponent<BoatPath>().Waypoint = new[] { wp };
			float before = AngleToward(boat.transform, wp.position);
			Host.Run(30);
			Assert.True(AngleToward(boat.transform, wp.position) < before - 10f);
			Assert.Equal(Vector3.zero, boat.transform.position);
		}

		[Fact]
		public void BoatTakesNextWaypointWhenCloseAndWrapsAfterLast()
		{
			// The first waypoint is one unit ahead, close enough to be passed at once, so the boat
			// turns toward the second. The boat is then placed next to the second waypoint, facing
			// it, so the path index runs past the last entry. No exception may follow, and the
			// boat must begin turning back toward the first waypoint.
			Transform near = Make("wp0").transform;
			near.position = new Vector3(0f, 0f, 1f);
			Transform far = Make("wp1").transform;
			far.position = new Vector3(20f, 0f, 0f);
			GameObject boat = Make("Boat");
			boat.AddComponent<BoatPath>().Waypoint = new[] { near, far };
			Host.Run(30);
			Assert.True(AngleToward(boat.transform, far.position) < 80f);
			boat.transform.position = new Vector3(19f, 0f, 0f);
			boat.transform.rotation = Quaternion.LookRotation(Vector3.right);
			Host.Run(30);
			Assert.Equal(0, Host.exceptionCount);
			Assert.True(AngleToward(boat.transform, near.position) < 170f);
		}

		[Fact]
		public void BasketFollowsHook()
		{
			Transform hook = Make("hook").transform;
			GameObject basket = Make("basket");
			basket.AddComponent<ControlBasket>().hookPosition = hook;
			Host.Run(1);
			hook.position = new Vector3(3f, -2f, 7f);
			Host.Run(1);
			// After a frame, the basket is at the hook's new position exactly.
			Assert.Equal(hook.position, basket.transform.position);
		}

		GameObject Crane(out Transform rope, out Transform basket, float yaw = 90f)
		{
			GameObject crane = Make("gru");
			// The default yaw is 90, and the swing limits are +45 and -45, so a forward swing
			// stops past 135 and a back swing stops below 45. The rope starts in its "Drop" state,
			// and the single frame at the end runs the crane's start-up.
			crane.transform.localRotation = Quaternion.Euler(0f, yaw, 0f);
			AnimatorOn(crane, true);
			rope = Make("rope").transform;
			rope.SetParent(crane.transform);
			AnimatorOn(rope.gameObject, true).Play("Drop");
			basket = Make("baskettHook").transform;
			basket.SetParent(crane.transform);
			ControlGru gru = crane.AddComponent<ControlGru>();
			gru.ForwardAngleRotation = 45f;
			gru.BackAngleRotation = -45f;
			Host.Run(1);
			return crane;
		}

		[Fact]
		public void CraneDetachesRopeAndBasketWhileIdle()
		{
			Transform rope, basket;
			Crane(out rope, out basket);
			// While the crane is idle, rope and basket have no parent, so they do not turn with
			// it.
			Assert.Null(rope.parent);
			Assert.Null(basket.parent);
		}

		[Fact]
		public void LeftClickSwingsCraneForwardCarryingRopeAndBasket()
		{
			Transform rope, basket;
			GameObject crane = Crane(out rope, out basket);
			Animator anim = crane.GetComponent<Animator>();
			anim.SetBool("StartBWDMotion", true);
			// The tap counts as a left click. It starts the forward swing, stops the back swing
			// and clears its start flag. The rope's animator is turned off, and rope and basket
			// are made children of the crane so they swing with it.
			Input.ScriptTap(10f, 10f);
			Host.Run(2);
			Assert.True(anim.GetBool("StartFWDMotion"));
			Assert.True(anim.GetBool("StopBWDMotion"));
			Assert.False(anim.GetBool("StartBWDMotion"));
			Assert.False(rope.GetComponent<Animator>().enabled);
			Assert.Equal(crane.transform, rope.parent);
			Assert.Equal(crane.transform, basket.parent);
		}

		/// <summary>
		/// After a swing stops, rope and basket are unparented again, and the rope's animator is
		/// back on with "RopeDown" set and rewound to the start of its state.
		/// </summary>
		static void RopeAndBasketDropped(Transform rope, Transform basket)
		{
			Assert.Null(rope.parent);
			Assert.Null(basket.parent);
			Animator ropeAnim = rope.GetComponent<Animator>();
			Assert.True(ropeAnim.enabled);
			Assert.True(ropeAnim.GetBool("RopeDown"));
			Assert.Equal(0f, ropeAnim.GetCurrentAnimatorStateInfo(0).normalizedTime);
		}

		[Fact]
		public void ForwardSwingPastNorthStopsAtItsAngle()
		{
			Transform rope, basket;
			// The crane starts at yaw 340, so the forward limit is 340 + 45 = 385, which wraps to
			// 25. At 10 the swing must go on, and at 26 it must stop, which shows that the check
			// handles wrapping past north.
			GameObject crane = Crane(out rope, out basket, 340f);
			Animator anim = crane.GetComponent<Animator>();
			Input.ScriptTap(10f, 10f);
			Host.Run(2);
			crane.transform.localRotation = Quaternion.Euler(0f, 10f, 0f);
			Host.Run(1);
			Assert.True(anim.GetBool("StartFWDMotion"));
			crane.transform.localRotation = Quaternion.Euler(0f, 26f, 0f);
			Host.Run(1);
			Assert.False(anim.GetBool("StartFWDMotion"));
			RopeAndBasketDropped(rope, basket);
		}

		[Fact]
		public void ForwardSwingStopsAtItsAngleAndDropsRope()
		{
			Transform rope, basket;
			GameObject crane = Crane(out rope, out basket);
			Animator anim = crane.GetComponent<Animator>();
			Input.ScriptTap(10f, 10f);
			Host.Run(2);
			// With a yaw of 90, the limit is 135. At 120 the crane is still swinging with the rope
			// attached, and at 136 it stops and drops the rope.
			crane.transform.localRotation = Quaternion.Euler(0f, 120f, 0f);
			Host.Run(1);
			Assert.True(anim.GetBool("StartFWDMotion"));
			Assert.Equal(crane.transform, rope.parent);
			crane.transform.localRotation = Quaternion.Euler(0f, 136f, 0f);
			Host.Run(1);
			Assert.False(anim.GetBool("StartFWDMotion"));
			Assert.True(anim.GetBool("StopFWDMotion"));
			RopeAndBasketDropped(rope, basket);
		}

		[Fact]
		public void RightClickSwingsCraneBackCarryingRopeAndBasket()
		{
			Transform rope, basket;
			GameObject crane = Crane(out rope, out basket);
			Animator anim = crane.GetComponent<Animator>();
			anim.SetBool("StartFWDMotion", true);
			// `KeyCode.Mouse1` is the right mouse button. It mirrors the left click: the back
			// swing starts and the forward swing is stopped and cleared.
			Input.ScriptKey(KeyCode.Mouse1);
			Host.Run(1);
			Assert.True(anim.GetBool("StartBWDMotion"));
			Assert.True(anim.GetBool("StopFWDMotion"));
			Assert.False(anim.GetBool("StartFWDMotion"));
			Assert.False(rope.GetComponent<Animator>().enabled);
			Assert.Equal(crane.transform, rope.parent);
			Assert.Equal(crane.transform, basket.parent);
		}

		[Fact]
		public void BackSwingStopsAtItsAngleAndDropsRope()
		{
			Transform rope, basket;
			GameObject crane = Crane(out rope, out basket);
			Animator anim = crane.GetComponent<Animator>();
			Input.ScriptKey(KeyCode.Mouse1);
			Host.Run(1);
			// The back limit is 90 - 45 = 45. The swing goes on at 60 and stops at 44.
			crane.transform.localRotation = Quaternion.Euler(0f, 60f, 0f);
			Host.Run(1);
			Assert.True(anim.GetBool("StartBWDMotion"));
			Assert.Equal(crane.transform, rope.parent);
			crane.transform.localRotation = Quaternion.Euler(0f, 44f, 0f);
			Host.Run(1);
			Assert.False(anim.GetBool("StartBWDMotion"));
			Assert.True(anim.GetBool("StopBWDMotion"));
			RopeAndBasketDropped(rope, basket);
		}

		[Fact]
		public void RopeDropEventStartsBasketDescent()
		{
			GameObject basket = Make("basket");
			Animator basketAnim = AnimatorOn(basket, true);
			GameObject rope = Make("rope");
			rope.AddComponent<ControlRope>().childBasket = basket.transform;
			Host.Run(1);
			// `ControlRope` passes the rope's animation events on to the animator of its
			// `childBasket`.
			rope.SendMessage("StartDown");
			Assert.True(basketAnim.GetBool("StartDown"));
		}

		[Fact]
		public void RopeRiseEventEndsDescentAndStartsBasketAscent()
		{
			GameObject basket = Make("basket");
			Animator basketAnim = AnimatorOn(basket, true);
			GameObject rope = Make("rope");
			rope.AddComponent<ControlRope>().childBasket = basket.transform;
			Host.Run(1);
			rope.SendMessage("StartDown");
			// "StartUp" clears "StartDown" and sets both "StartUp" and "NoMotion" on the basket.
			rope.SendMessage("StartUp");
			Assert.False(basketAnim.GetBool("StartDown"));
			Assert.True(basketAnim.GetBool("StartUp"));
			Assert.True(basketAnim.GetBool("NoMotion"));
		}

		[Fact]
		public void DeactivateEventRewindsAndStopsAnimator()
		{
			GameObject go = Make("gate");
			Animator anim = AnimatorOn(go, true);
			go.AddComponent<Deactivate>();
			anim.Play("Open");
			Host.Run(10);
			Assert.True(anim.GetCurrentAnimatorStateInfo(0).normalizedTime > 0f);
			// The event rewinds the current state to time 0 and disables the animator, so the next
			// enable starts from the beginning.
			go.SendMessage("deactivateAnimator");
			Assert.False(anim.enabled);
			Assert.Equal(0f, anim.GetCurrentAnimatorStateInfo(0).normalizedTime);
		}

		GameObject GateWithBoat(out Animator mobile, out Animator wheel, out Animator other, out GameObject boat)
		{
			GameObject gate = Make("Gate");
			gate.AddComponent<BoxCollider>().isTrigger = true;
			gate.AddComponent<DetectBoat>();
			GameObject m = Make("gatemobile");
			m.transform.SetParent(gate.transform);
			mobile = AnimatorOn(m, false);
			GameObject w = Make("gatewheel_2");
			w.transform.SetParent(gate.transform);
			wheel = AnimatorOn(w, false);
			// The wheel's object is inactive, yet its animator must still be enabled when the boat
			// enters.
			w.SetActive(false);
			GameObject o = Make("lamp");
			o.transform.SetParent(gate.transform);
			other = AnimatorOn(o, false);
			boat = Make("Boat");
			// The boat starts 10 units away, outside the trigger. It has a kinematic rigidbody so
			// that moving it to the origin raises a trigger enter.
			boat.transform.position = new Vector3(10f, 0f, 0f);
			boat.AddComponent<BoxCollider>();
			boat.AddComponent<Rigidbody>().isKinematic = true;
			return gate;
		}

		[Fact]
		public void BoatEnteringGateStartsGateAndWheels()
		{
			Animator mobile, wheel, other;
			GameObject boat;
			GateWithBoat(out mobile, out wheel, out other, out boat);
			Host.Run(2);
			Assert.False(mobile.enabled);
			boat.transform.position = Vector3.zero;
			Host.Run(1);
			Assert.True(mobile.enabled);
			Assert.True(wheel.enabled);
			// Only "gatemobile" and "gatewheel_2" are enabled, and the "lamp" child is left alone.
			Assert.False(other.enabled);
		}

		[Fact]
		public void EndOfSawmillHidesWhenHit()
		{
			GameObject end = Make("EndSegheria", typeof(BoxCollider), typeof(DisableEndSegheria));
			GameObject piece = Make("piece", typeof(BoxCollider), typeof(Rigidbody));
			piece.transform.position = new Vector3(0f, 3f, 0f);
			// The piece starts 3 units above the end marker and falls. "EndSegheria" is still
			// shown after 2 frames and is hidden within 2 seconds, once the piece hits it.
			Host.Run(2);
			Assert.True(end.activeSelf);
			Host.RunSeconds(2f);
			Assert.False(end.activeSelf);
		}

		GameObject TrunkToSplit(out GameObject sideA, out GameObject sideB)
		{
			GameObject trunk = Make("trunk_2_pieces");
			trunk.AddComponent<CapsuleCollider>().isTrigger = true;
			trunk.AddComponent<Rigidbody>().isKinematic = true;
			trunk.AddComponent<DivideTrunk>();
			sideA = Side("trunk side A", trunk.transform);
			sideB = Side("trunk side B", trunk.transform);
			return trunk;
		}

		static GameObject Side(string name, Transform trunk)
		{
			GameObject side = Make(name);
			side.transform.SetParent(trunk);
			// Each side sits 50 units up with gravity, collider and mover off, so an unsplit
			// trunk's sides stay still.
			side.transform.localPosition = new Vector3(0f, 50f, 0f);
			side.AddComponent<Rigidbody>().useGravity = false;
			side.AddComponent<CapsuleCollider>().enabled = false;
			AnimatorOn(side, false);
			side.AddComponent<SideTrunkMove>().enabled = false;
			return side;
		}

		[Fact]
		public void BladeSplitsTrunkIntoTwoMovingSides()
		{
			GameObject sideA, sideB;
			GameObject trunk = TrunkToSplit(out sideA, out sideB);
			// The trunk starts 10 units from "TriggerBlade". Moving it onto the blade hides it,
			// unparents both sides and turns on their gravity, colliders and movers.
			trunk.transform.position = new Vector3(10f, 0f, 0f);
			Make("TriggerBlade", typeof(BoxCollider)).GetComponent<BoxCollider>().isTrigger = true;
			Host.Run(2);
			Assert.True(trunk.activeSelf);
			trunk.transform.position = Vector3.zero;
			Host.Run(1);
			Assert.False(trunk.activeSelf);
			foreach (GameObject side in new[] { sideA, sideB })
			{
				Assert.Null(side.transform.parent);
				Assert.True(side.activeInHierarchy);
				Assert.True(side.GetComponent<Rigidbody>().useGravity);
				Assert.True(side.GetComponent<CapsuleCollider>().enabled);
				Assert.True(side.GetComponent<SideTrunkMove>().enabled);
			}
		}

		[Fact]
		public void OtherTriggersDoNotSplitTrunk()
		{
			GameObject sideA, sideB;
			GameObject trunk = TrunkToSplit(out sideA, out sideB);
			// A trigger named "Blade" does not split the trunk: the sides stay parented and idle.
			Make("Blade", typeof(BoxCollider)).GetComponent<BoxCollider>().isTrigger = true;
			Host.Run(3);
			Assert.True(trunk.activeSelf);
			Assert.Equal(trunk.transform, sideA.transform.parent);
			Assert.False(sideA.GetComponent<SideTrunkMove>().enabled);
		}

		[Fact]
		public void LongRollerScrollsItsTexture()
		{
			GameObject roller = Make("roller long", typeof(MeshRenderer), typeof(RollerLong));
			Host.Run(10);
			// After 10 frames, the x offset of the texture is -0.1 to three places. The short
			// roller's test below expects the same value.
			Assert.Equal(-0.1f, roller.GetComponent<MeshRenderer>().material.mainTextureOffset.x, 3);
		}

		[Fact]
		public void ShortRollerScrollsItsTexture()
		{
			GameObject roller = Make("roller short", typeof(MeshRenderer), typeof(RollerShort));
			Host.Run(10);
			Assert.Equal(-0.1f, roller.GetComponent<MeshRenderer>().material.mainTextureOffset.x, 3);
		}

		[Fact]
		public void SideTrunkStartsMovingAfterOneSecond()
		{
			GameObject side = Make("side");
			Animator anim = AnimatorOn(side, false);
			side.AddComponent<SideTrunkMove>();
			// `SideTrunkMove` turns its animator on between 0.9 and 1.1 seconds.
			Host.RunSeconds(0.9f);
			Assert.False(anim.enabled);
			Host.RunSeconds(0.2f);
			Assert.True(anim.enabled);
		}

		GameObject SideOn(string floorName, out GameObject floor)
		{
			floor = Make(floorName, typeof(BoxCollider));
			floor.GetComponent<BoxCollider>().size = new Vector3(4f, 1f, 4f);
			GameObject side = Make("side");
			side.transform.position = new Vector3(0f, 1f, 0f);
			AnimatorOn(side, false);
			side.AddComponent<BoxCollider>();
			side.AddComponent<Rigidbody>();
			side.AddComponent<SideTrunkMove>();
			// The side sits on a floor named `floorName`. After 1.5 seconds its delayed start has
			// already enabled its animator.
			Host.RunSeconds(1.5f);
			return side;
		}

		[Fact]
		public void SideTrunkStopsWhenLeavingEndSeg()
		{
			GameObject floor;
			GameObject side = SideOn("EndSeg", out floor);
			Assert.True(side.GetComponent<Animator>().enabled);
			// Moving the side 10 units away ends its contact with "EndSeg", which turns its
			// animator off.
			side.transform.position = new Vector3(10f, 1f, 0f);
			Host.Run(1);
			Assert.False(side.GetComponent<Animator>().enabled);
		}

		[Fact]
		public void SideTrunkKeepsMovingWhenLeavingOtherGround()
		{
			GameObject floor;
			GameObject side = SideOn("Ground", out floor);
			// Leaving a floor with any other name keeps the side moving.
			side.transform.position = new Vector3(10f, 1f, 0f);
			Host.Run(1);
			Assert.True(side.GetComponent<Animator>().enabled);
		}

		[Fact]
		public void ClickSpawnsTrunkAtPlaceholder()
		{
			GameObject template = Make("Trunk");
			template.transform.position = new Vector3(50f, 0f, 0f);
			Transform spot = Make("segnaposto").transform;
			spot.position = new Vector3(1f, 2f, 3f);
			spot.rotation = Quaternion.Euler(0f, 30f, 0f);
			StartSegheria start = Make("Start").AddComponent<StartSegheria>();
			start.Trunk = template.transform;
			start.segnaposto = spot;
			Host.Run(2);
			Assert.Equal(0, Named("Trunk(Clone)"));
			// There is no clone before the press, and afterwards there is exactly one. It takes
			// the position and rotation of "segnaposto", not those of the template at x 50.
			Input.ScriptPress(10f, 10f);
			Host.Run(5);
			Transform trunk = Object.FindObjectsOfType<Transform>().Single(t => t.gameObject.name == "Trunk(Clone)");
			Assert.Equal(spot.position, trunk.position);
			Assert.True(Quaternion.Angle(spot.rotation, trunk.rotation) < 0.01f);
		}
	}
}
