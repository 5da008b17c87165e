using UnityEngine;

// On a rocket gun prefab: the point its rockets leave from.
public class AssignFirePoint : MonoBehaviour
{
	public GameObject FirePoint;
}
