/*
 * Tests screens built from UIToolkit: the menu3 store and the Scrolllll screen. Each test wires
 * its toolkits and scene objects, advances time, taps live UI objects by name and checks the shown
 * text, the positions and the active scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class UIToolkitTests : Frames
	{
		/// <summary>
		/// Wires both toolkits, the splash object and the black plane before the first frame,
		/// because menu3 needs them when it starts.
		/// </summary>
		static menu3 OpenStore()
		{
			GameObject go = Make("Store", typeof(AudioSource));
			menu3 store = go.AddComponent<menu3>();
			store.buttonToolkit = Make("Buttons", typeof(UIToolkit)).GetComponent<UIToolkit>();
			store.textToolkit = Make("Texts", typeof(UIToolkit)).GetComponent<UIToolkit>();
			store.Splash = Make("Splash");
			store.black_plane = Make("Black", typeof(MeshRenderer));
			return store;
		}

		static T Find<T>(string name) where T : UISprite
		{
			// First throws if no live sprite has this name, so a missing button fails the test at
			// once.
			return UIObject.Live().OfType<T>().First(o => o.Name == name);
		}

		static bool Shows(string text)
		{
			return UIObject.Live().OfType<UITextInstance>().Any(t => t.text == text && t.shown);
		}

		[Fact]
		public void StoreTabTapRelabelsHeaderAndMovesFrame()
		{
			OpenStore();
			Host.RunSeconds(1.2f);
			Assert.True(Shows("WEAPONS"));
			UIButton item = Find<UIButton>("item");
			Tap(item);
			// Tapping the item tab swaps the header from WEAPONS to DRON SUPPORT at once.
			Assert.True(Shows("DRON SUPPORT"));
			Assert.False(Shows("WEAPONS"));
			Host.RunSeconds(1.1f);
			UISprite frame = UIObject.Live().OfType<UISprite>().First(s => s.spriteName == "Slider6.png");
			// After the slide, the Slider6.png frame sits exactly on the tapped tab.
			Assert.Equal(item.position, frame.position);
		}

		[Fact]
		public void StoreIgnoresTapsUntilItHasOpened()
		{
			OpenStore();
			// Three frames are not enough for the store to open, so the tap is ignored and the
			// header stays WEAPONS.
			Host.Run(3);
			Tap(Find<UIButton>("item"));
			Assert.True(Shows("WEAPONS"));
		}

		[Fact]
		public void StoreNextButtonFadesThenLoadsMission()
		{
			OpenStore();
			Host.RunSeconds(1.2f);
			Tap(Find<UIButton>("nextbutton"));
			// The scene does not change on the tap itself; env_loading loads only after the fade.
			Assert.Equal("Main", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
			Host.RunSeconds(1.2f);
			Assert.Equal("env_loading", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		}

		[Fact]
		public void ScrollScreenLinesUpImagesAndStaggersButtons()
		{
			GameObject go = Make("Scroll");
			Scrolllll screen = go.AddComponent<Scrolllll>();
			screen.imageToolkit = Make("Images", typeof(UIToolkit)).GetComponent<UIToolkit>();
			screen.buttonToolkit = Make("Buttons", typeof(UIToolkit)).GetComponent<UIToolkit>();
			screen.Scrolable = Make("Scrolable");
			Host.Run(1);
			float[] left = UIObject.Live().OfType<UISprite>().Where(s => s.spriteName == "Scrolllll.png").Select(s => s.screenRect.x).ToArray();
			// The four images line up 64 pixels apart from the left edge.
			Assert.Equal(new float[] { 0f, 64f, 128f, 192f }, left);
			// The buttons sit at 10% and 30% of the screen width, compared to three decimal
			// places, and button1 is parented under Scrolable.
			Assert.Equal(0.1f * Screen.width, Find<UIButton>("button0").screenRect.x, 3);
			Assert.Equal(0.3f * Screen.width, Find<UIButton>("button1").screenRect.x, 3);
			Assert.Equal(screen.Scrolable.transform, Find<UIButton>("button1").parent);
		}
	}
}
