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
	}
}
