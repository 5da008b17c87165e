// Stands in for the Exploder library's Utils: the helpers the game calls.
using UnityEngine;

public static class Utils
{
	public static void SetActive(GameObject obj, bool status)
	{
		obj.SetActive(status);
	}

	// The mean position of the object's renderers (nothing has a mesh here), else its own position.
	public static Vector3 GetCentroid(GameObject obj)
	{
		Renderer[] renderers = obj.GetComponentsInChildren<Renderer>();
		if (renderers.Length == 0)
		{
			return obj.transform.position;
		}
		Vector3 sum = Vector3.zero;
		foreach (Renderer renderer in renderers)
		{
			sum += renderer.transform.position;
		}
		return sum / renderers.Length;
	}
}
