using UnityEngine;

// The boats of the boat level: puts a boat at each of its own child points and counts them in
// totalBoatsInTheScene, which each boat's soldiers read as they start.
public class BoatGenerator : MonoBehaviour
{
	public static int totalBoatsInTheScene;

	public GameObject boat;

	void Start ()
	{
		totalBoatsInTheScene = 0;
		foreach (Transform point in transform)
		{
			Instantiate(boat, point.position, point.rotation);
			totalBoatsInTheScene++;
		}
	}
}
