// Stands in for the Exploder library's ExploderObject: the settings the game gives it before an explosion.
using UnityEngine;

public class ExploderObject : MonoBehaviour
{
	public float Radius = 10f;
	public int TargetFragments = 30;
	public float Force = 30f;
}
