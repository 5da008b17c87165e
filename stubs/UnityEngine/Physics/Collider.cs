// Stand-in of the Unity engine (the host): colliders, boxes, spheres and capsules by their bounds.
namespace UnityEngine
{
	public class Collider : Component
	{
	}

	public class BoxCollider : Collider
	{
	}

	public class SphereCollider : Collider
	{
	}

	public class CapsuleCollider : Collider
	{
	}
}
