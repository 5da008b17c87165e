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
			// One frame first so the components have started before the key arrives.
			Host.Run(1);
			Input.ScriptKey("d");
			Host.Run(3);
			Assert.Equal(Enums.KeyStateRemote.Duck, soldier.GetComponent<enemy_ai_remote>().keystate);
			Assert.True(soldier.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Base Layer.duck"));
		}
	}
}
