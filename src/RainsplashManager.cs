using UnityEngine;

// Holds the rain splash area that its child RainsplashBox objects cover, and the one splash mesh they share:
// splashCount small quads scattered over an areaSize square at ground level.
[System.Serializable]
public class RainsplashManager : MonoBehaviour
{
	public int splashCount = 100;
	public float splashSize = 0.1f;
	public float areaSize = 10f;
	public float areaHeight = 5f;
	private Mesh preGennedMesh;

	public virtual Mesh GetPreGennedMesh()
	{
		if (preGennedMesh != null)
			return preGennedMesh;
		var vertices = new Vector3[splashCount * 4];
		var uv = new Vector2[splashCount * 4];
		var triangles = new int[splashCount * 6];
		for (int i = 0; i < splashCount; i++)
		{
			var centre = new Vector3(Random.Range(-areaSize, areaSize) * 0.5f, 0, Random.Range(-areaSize, areaSize) * 0.5f);
			float h = splashSize * 0.5f;
			vertices[i * 4] = centre + new Vector3(-h, 0, -h);
			vertices[i * 4 + 1] = centre + new Vector3(h, 0, -h);
			vertices[i * 4 + 2] = centre + new Vector3(h, 0, h);
			vertices[i * 4 + 3] = centre + new Vector3(-h, 0, h);
			uv[i * 4] = new Vector2(0, 0);
			uv[i * 4 + 1] = new Vector2(1, 0);
			uv[i * 4 + 2] = new Vector2(1, 1);
			uv[i * 4 + 3] = new Vector2(0, 1);
			int[] quad = { 0, 2, 1, 0, 3, 2 };
			for (int k = 0; k < 6; k++)
				triangles[i * 6 + k] = i * 4 + quad[k];
		}
		preGennedMesh = new Mesh();
		preGennedMesh.vertices = vertices;
		preGennedMesh.uv = uv;
		preGennedMesh.triangles = triangles;
		return preGennedMesh;
	}
}
