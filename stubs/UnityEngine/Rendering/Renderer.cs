// Stand-in of the Unity engine (the host): renderers and meshes, plain state; nothing is drawn.
namespace UnityEngine
{
	public class Renderer : Component
	{
	}

	public class MeshRenderer : Renderer
	{
	}

	public class MeshFilter : Component
	{
	}

	public class AssetBundle : Object
	{
	}
}
