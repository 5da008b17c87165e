using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class EnemyLevelsTests : Frames
	{
		static GameObject Points(string name, params (string, Vector3)[] children)
		{
			GameObject parent = new GameObject(name);
			foreach ((string child, Vector3 at) in children)
			{
				GameObject g = new GameObject(child);
				g.transform.parent = parent.transform;
				g.transform.position = at;
			}
			return parent;
		}

		static void MainCamera()
		{
			GameObject camera = new GameObject("Camera");
			camera.tag = "MainCamera";
			camera.AddComponent<Camera>();
			camera.AddComponent<enemy_ji>();
			camera.AddComponent<enemy_jiEnemy>();
		}

		[Fact]
		public void KnightGeneratorPutsAKnightAtEachSpawnPointAndWinsFourSecondsAfterTheLastDies()
		{
			BIOMenu.gameType = GameType.SinglePlayer;
			MainCamera();
			Points("waypoint_soldiers", ("w0", Vector3.zero));
			Points("spawnpoint_soldiers", ("sp0", new Vector3(1, 0, 20)), ("sp1", new Vector3(2, 0, 20)));
			GameObject lane = Points("waypoints_horse", ("waypoint_0", Vector3.zero));
			Points("w0_0", ("unused", Vector3.zero)).transform.parent = lane.transform.GetChild(0);
			Points("spawnpoints_horse", ("sp0", Vector3.zero));
			Make("Generator", typeof(VkHorseGenerator));

			CameraTransitions.startTheGame = true;
			Host.Run(2);
			GameObject[] knights = Object.FindObjectsOfType<Transform>().Where(t => t.name == "VK_Horse(Clone)").Select(t => t.gameObject).ToArray();
			Assert.Equal(new[] { new Vector3(1, 0, 20), new Vector3(2, 0, 20) }, knights.Select(k => k.transform.position).OrderBy(p => p.x));

			VkHorseGenerator.totalKilledKnightsInTheScene = 2;
			Host.RunSeconds(3.9f);
			Assert.False(GameOverScript.win);
			Host.RunSeconds(0.2f);
			Assert.True(GameOverScript.win && GameOverScript.gameOver);
		}
	}
}
