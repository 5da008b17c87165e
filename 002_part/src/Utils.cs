using UnityEngine;

// Helpers for DamageReceiverBallista's exploding: switch an object and its children on or off, and the centre of its
// renderers.
public static class Utils
{
	public static void SetActive(GameObject obj, bool status)
	{
		foreach (Transform child in obj.transform)
			SetActive(child.gameObject, status);
		obj.SetActive(status);
	}

	public static Vector3 GetCentroid(GameObject obj)
	{
		var renderers = obj.GetComponentsInChildren<Renderer>();
		if (renderers.Length == 0)
			return obj.transform.position;
		var sum = Vector3.zero;
		foreach (var r in renderers)
			sum += r.bounds.center;
		return sum / renderers.Length;
	}
}
