using UnityEngine;

/// <summary>
/// Data holder with per-object settings read by other scripts.
/// </summary>
public class parameters : MonoBehaviour {
	public bool far;
	public bool rock;
	public bool duck;
	public bool shadow_status = true;	
	public int level_id;	
	public int[] near_pos;    
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
