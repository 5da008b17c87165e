// Stands in for the Exploder library's Utils: the helpers the game calls.
using UnityEngine;

public static class Utils
{
	public static void SetActive(GameObject obj, bool status)
	{
		obj.SetActive(status);
	}

	// The mean position of the object's renderers (nothing has a mesh here), else its own position.
}
