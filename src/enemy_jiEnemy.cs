using UnityEngine;
using System.Collections.Generic;

// The waves on the opponent's side of a level with two main players, beside enemy_ji on the
// camera rig. SetPosition reads that side's positions, spawn points and routes (the scene objects
// named like enemy_ji's with "Enemy" after them), then a bot comes out every 2 seconds, one per
// position, and walks its route under enemy_aitimingEnemy (enemy_ai_timimg, which drives the
// player's side, is switched off on it). The bots alive are in poolEnemyBots, where the opponent
// picks its targets; when all of a wave are dead the next comes, up to levelwaveEnemy.no_of_wave.
public class enemy_jiEnemy : MonoBehaviour
{
	public static int local_sel;
	public static int killed_no;
	public static int killsOpponent;
	public static bool powerCheck, powerHit;
	public static float powerValue, powertime;
	public static Vector3[] enemypositions_assault;
	public static Vector3[] spawnpt_assault;
	public static Vector3[] waypoint_container_assault;
	public static int[] number_of_waypoints_assault;
	public static int[] starting_waypoints_assault;

	public List<GameObject> poolEnemyBots = new List<GameObject>();

	private int wave;
	private int spawned;
	private float time;
	private bool started;

	public void SetPosition ()
	{
		Transform positions = GameObject.Find("Enemy_positions_assaultEnemy").transform;
		Transform spawnpts = GameObject.Find("spawnpts_assaultEnemy").transform;
		int length = positions.childCount;
		enemypositions_assault = new Vector3[length];
		spawnpt_assault = new Vector3[length];
		number_of_waypoints_assault = new int[length];
		starting_waypoints_assault = new int[length];
		List<Vector3> route = new List<Vector3>();
		for (int k = 0; k < length; k++)
		{
			enemypositions_assault[k] = positions.Find("pos" + (k + 1)).position;
			spawnpt_assault[k] = spawnpts.Find("sp" + (k + 1)).position;
			Transform waypoints = GameObject.Find("waypoint_assaultEnemy/waypoint" + (k + 1)).transform;
			starting_waypoints_assault[k] = route.Count;
			number_of_waypoints_assault[k] = waypoints.childCount;
			for (int l = 0; l < waypoints.childCount; l++)
				route.Add(waypoints.Find("waypoint" + (k + 1) + "_" + (l + 1)).position);
		}
		waypoint_container_assault = route.ToArray();
		killed_no = 0;
		killsOpponent = 0;
		wave = 0;
		spawned = 0;
		time = 0;
		poolEnemyBots.Clear();
		started = true;
	}

	void Update ()
	{
		if (!started)
			return;
		int length = spawnpt_assault.Length;
		if (killed_no == length && wave < levelwaveEnemy.no_of_wave - 1)
		{
			wave++;
			killed_no = 0;
			spawned = 0;
		}
		if (spawned == length)
			return;
		time += Time.deltaTime;
		if (time < 2f)
			return;
		time = 0;
		local_sel = spawned;
		GameObject bot = Instantiate(Resources.Load("Multiplayer_T1/realenemy11"), spawnpt_assault[local_sel], Quaternion.identity) as GameObject;
		Behaviour playerSideAi = bot.GetComponent("enemy_ai_timimg") as Behaviour;
		if (playerSideAi != null)
			playerSideAi.enabled = false;
		poolEnemyBots.Add(bot);
		spawned++;
	}
}
