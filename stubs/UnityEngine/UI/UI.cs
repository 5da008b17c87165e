// Stand-in of the Unity engine (the host): the UnityEngine.UI namespace, which some files import
// without using any of its types; Text is its plainest member (plain state, nothing is drawn).
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text { get; set; } = string.Empty;

		public Color color { get; set; } = Color.black;

		public int fontSize { get; set; } = 14;
	}
}
