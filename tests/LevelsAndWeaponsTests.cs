using UnityEngine;
using Xunit;

namespace Tests
{
	public class LevelsAndWeaponsTests : Frames
	{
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
			CameraTransition start = GameObject.Find("Camera_StartingHorse").GetComponent<CameraTransition>();
			Assert.Equal(new Vector3(0, 3, -10), start.pointToGo.transform.position);
		}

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
			thrown.layerMask = 1 << 9;
			thrown.finalPos = new Vector3(0.001f, 0, 10);
			thrown.speed = 100;
			thrown.Initialize();
			Host.Run(10);
			Assert.True(SpearThrowScript.machinefire);
			Assert.True(thrown.trigger.activated);
			Assert.Same(target.transform, spear.transform.parent.parent);
			Assert.True(spear.GetComponent<Collider>().isTrigger);
			Assert.False(thrown.partSys.activeSelf);
		}

		[Fact]
		public void BulletMarkTakesAUVCellOfTheSurfaceAndSticksToWhatWasHit()
		{
			BIOMenu.gameType = GameType.SinglePlayer;
			GameObject wall = Make("Wall");
			GameObject mark = Make("BulletMark", typeof(Decal), typeof(BulletMarks));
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
	}
}
