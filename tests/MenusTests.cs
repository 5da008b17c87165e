/*
 * Checks three small menu and pickup behaviours: the store shows one category at a time, the
 * loader waits out its delay and then hides, and a pickup falls only once its rigidbody is
 * released.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class MenusTests : Frames
	{
		[Fact]
		public void StoreBringsOnlyTheChosenCategoryIntoView()
		{
			GameObject store = Make("Store");
			for (int i = 0; i < 6; i++)
			{
				Make("category" + i).transform.parent = store.transform;
			}
			store.AddComponent<UpdateStorePosition>();
			UpdateStorePosition.instance.MoveObjectTo(2);
			// `storeItems` follows the order of the store's children, so index 2 is "category2",
			// and every other category is inactive.
			Assert.Equal(new[] { false, false, true, false, false, false }, UpdateStorePosition.instance.storeItems.Select(g => g.activeSelf));
			UpdateStorePosition.instance.MoveObjectTo(5);
			Assert.True(store.transform.GetChild(5).gameObject.activeSelf);
			Assert.False(store.transform.GetChild(2).gameObject.activeSelf);
		}

		[Fact]
		public void LoaderShowsOnceAfterItsDelayAndHides()
		{
			// Two `ShowLoader` calls still make a single indicator. The spinner stays hidden for
			// two frames and appears after twenty, so the second call with 0 does not cut short
			// the 0.5-second delay from the first call.
			LoaderIndicator.ShowLoader(0.5f);
			LoaderIndicator.ShowLoader(0);
			Host.Run(2);
			Assert.Single(Object.FindObjectsOfType<LoaderIndicator>());
			Transform spinner = LoaderIndicator.instance.transform.GetChild(0);
			Assert.False(spinner.gameObject.activeSelf);
			Host.Run(20);
			Assert.True(spinner.gameObject.activeSelf);
			LoaderIndicator.HideLoader();
			// `HideLoader` needs one frame before the indicator is destroyed and `instance` is
			// cleared.
			Host.Run(1);
			Assert.Null(LoaderIndicator.instance);
			Assert.Empty(Object.FindObjectsOfType<LoaderIndicator>());
		}

		[Fact]
		public void DroppedPickUpFallsOnlyOnceReleased()
		{
			GameObject pickUp = (GameObject)Object.Instantiate(Resources.Load("Battery"));
			pickUp.transform.position = new Vector3(0, 50, 0);
			// With the rigidbody held off, the pickup stays at exactly y 50 for 10 frames. Once it
			// is enabled, the pickup falls below 47 within 30 frames.
			pickUp.GetComponent<RandomRewards>().EnableRigidBody(false);
			Host.Run(10);
			Assert.Equal(50f, pickUp.transform.position.y);
			pickUp.GetComponent<RandomRewards>().EnableRigidBody(true);
			Host.Run(30);
			Assert.True(pickUp.transform.position.y < 47f);
		}
	}
}
