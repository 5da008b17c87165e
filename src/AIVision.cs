using UnityEngine;


/// <summary>
/// Holds only the team and parent links that other code reads.
/// </summary>
public class AIVision : MonoBehaviour
{
	public GameObject parent;
	public string Team;

	// Use this for initialization
	void Start ()
	{
	
	}
}
