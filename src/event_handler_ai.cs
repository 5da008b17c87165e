using UnityEngine;

// What the soldiers tagged t1 to t9 share, one slot each: script_check_waypoint publishes its
// soldier and its patrol, combat, chase and wait states there every frame, and reads from a_p_r
// the tag of whoever that soldier heard (null for none).
public class event_handler_ai
{
	public static Transform[] player_position = new Transform[9];
	public static GameObject[] player_ = new GameObject[9];
	public static bool[] p_e = new bool[9];
	public static bool[] c_e = new bool[9];
	public static bool[] ch_e = new bool[9];
	public static bool[] w_e = new bool[9];
	public static string[] a_p_r = new string[9];
}
