/*
 * Checks two single-client behaviours: that a remote soldier's animator follows the key it is
 * given, and that a rocket bursting on a wall damages a nearby soldier on layer 8.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
	public class MultiplayerTests : Frames
	{
		[Fact]
		public void RemoteSoldierPlaysTheStateItsKeyPicks()
		{
			GameObject soldier = Make("RemoteSoldier", typeof(Animator), typeof(enemy_ai_remote));
			Host.Run(1);
			// The "d" key is expected to set the Duck key state and bring the animator to "Base
			// Layer.duck".
			Input.ScriptKey("d");
			Host.Run(3);
			Assert.Equal(Enums.KeyStateRemote.Duck, soldier.GetComponent<enemy_ai_remote>().keystate);
			Assert.True(soldier.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Base Layer.duck"));
		}

		[Fact]
		public void ARocketThatBurstsOnAWallHurtsThePlayersSoldierBesideIt()
		{
			Make("Camera", typeof(Camera)).tag = "MainCamera";
			Make("Wall", typeof(BoxCollider)).transform.position = new Vector3(0, 0, 5);
			SoldierDamageControl soldier = Make("Soldier", typeof(AudioSource), typeof(BoxCollider), typeof(SoldierDamageControl)).GetComponent<SoldierDamageControl>();
			soldier.gameObject.layer = 8;
			soldier.transform.position = new Vector3(2, 0, 4);
			soldier.horseman = Make("Horse", typeof(Horseman)).GetComponent<Horseman>();
			Host.Run(1);
			// CombineLife is read after the first frame, so the drop can be measured against it.
			float life = soldier.CombineLife;

			// a rocket of this client's flies at the wall and bursts two units from the soldier
			explosion2 rocket = Make("Rocket", typeof(AudioSource), typeof(explosion2)).GetComponent<explosion2>();
			rocket.expload = Make("Blast");
			rocket.local = true;
			rocket.damage = 10f;
			// The destination lies behind the wall at z = 5, so the rocket meets the wall first.
			rocket.destination = new Vector3(0, 0, 10);
			Host.Run(10);
			// The rocket is expected to be destroyed once it bursts.
			Assert.True(rocket == null);
			Assert.True(soldier.CombineLife < life);
			Assert.Equal(0, Host.exceptionCount);
		}
	}
}
