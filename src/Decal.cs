using UnityEngine;

// A mark projected onto the objects under it: CalculateDecal builds, in this object's MeshFilter, a quad in the plane
// of this transform (its scale giving the size) pushed pushDistance out along -forward, showing the texture cell that
// starts at offset and spans tiling. dCount counts the marks made.
[System.Serializable]
public class Decal : MonoBehaviour
{
	[System.NonSerialized]
	public static int dCount;
	public Vector2 offset;
	public Vector2 tiling = new Vector2(0.25f, 0.25f);
	public GameObject[] affectedObjects;
	public float pushDistance;

	public virtual void CalculateDecal()
	{
		if (affectedObjects == null || affectedObjects.Length == 0)
			return;
		var filter = GetComponent<MeshFilter>();
		if (filter == null)
			filter = gameObject.AddComponent<MeshFilter>();
		var push = new Vector3(0, 0, -pushDistance);
		var mesh = new Mesh();
		mesh.vertices = new Vector3[] { new Vector3(-0.5f, -0.5f, 0) + push, new Vector3(0.5f, -0.5f, 0) + push, new Vector3(0.5f, 0.5f, 0) + push, new Vector3(-0.5f, 0.5f, 0) + push };
		mesh.uv = new Vector2[] { offset, offset + new Vector2(tiling.x, 0), offset + tiling, offset + new Vector2(0, tiling.y) };
		mesh.triangles = new int[] { 0, 2, 1, 0, 3, 2 };
		filter.sharedMesh = mesh;
	}
}
