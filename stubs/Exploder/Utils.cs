// Stands in for the Exploder library's Utils: the helpers the game calls.
using UnityEngine;

public static class Utils
{
	public static void SetActive(GameObject obj, bool status)
	{
		obj.SetActive(status);
	}

	// The mean centre of the object's renderers' bounds, else its own position.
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
			sum += renderer.bounds.center;
		}
		return sum / renderers.Length;
	}
}
