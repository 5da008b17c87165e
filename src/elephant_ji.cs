/*
 * Runs an elephant level. At Start it flattens the child points under waypoint_elephant into one
 * array with a start offset per path. Update then spawns elephants at random 1 to 3 second
 * intervals until enemy_count spawns have run. elephant_gone reaching 0 ends the run as a loss,
 * and elephant_killed reaching enemy_count sets gameover. Both counters are changed by other
 * scripts.
 */
using UnityEngine;

public class elephant_ji : MonoBehaviour {
	public int elephant,elephant_killed,elephant_gone;
	public bool screen;
	GameObject waypoint_assault;
	GameObject creation_pts_assault;
	public ElephantlevelScript wave;
	int length_assault;
    public int sum1_assault;
    int n_assault;
	int m, z;
	int y_assault;
    public int j1;
	
	public Vector3[] waypoint_container_assault;
    public int[] number_of_waypoints_assault;
    public int[] starting_waypoints_assault;
	int[] ab_assault;
	public static Vector3[] spawnpt_assault;
	public int[] count_assault;
	int env;
	public float time,p;
	public int enemy_count;
	public bool died;
	public int local_sel;
	
	public bool gameover;
	public bool gameloss;
	public float gametime;
	
	void Start () {
		gameover = false;
		waypoint_assault = GameObject.Find("waypoint_elephant");
		FirstAnimatorScript.Game_Pause = false;
		j1 = 0;
		local_sel = 0;
		// With episode 0, env becomes 5 after the later +4, and elephants load from
		// "5env/Elephant12".
		env = GlobalScript.episode + 1;
		wave.design();
		enemy_count = wave.enemy_count;
		elephant = wave.elephant;
		elephant_gone = enemy_count;
		length_assault = waypoint_assault.transform.childCount;
		env = env + 4;
		GameObject[] fp = new GameObject[length_assault];	
		number_of_waypoints_assault = new int[length_assault];
        starting_waypoints_assault = new int[length_assault];
		count_assault = new int[length_assault];
		ab_assault = new int[length_assault];
		for(int i=0;i<length_assault;i++)
		{
			ab_assault[i] = i;
		}
		for(int i=0;i<length_assault;i++)
		{
			fp[i] = GameObject.Find("waypoint_elephant/waypoint"+(i+1));
            // sum1_assault is public and only ever added to, so Start expects it to begin at 0.
            sum1_assault += fp[i].transform.childCount;
		}
		waypoint_container_assault = new Vector3[sum1_assault];
		
		// Example: waypoint1 has 3 children and waypoint2 has 2. The container holds 5 points,
		// starting offsets are [0,3] and counts are [3,2]. Children must be named waypointN_K with
		// K from 1.
		for (int i = 0; i < length_assault; i++)
		{
			starting_waypoints_assault[i] = n_assault;
			for (int j = fp[i].transform.childCount,k=0; k < j; k++)
		    {
				waypoint_container_assault[n_assault + m] = fp[i].transform.Find("waypoint"+(i+1)+"_"+(k+1)).transform.position;
				m++;
		    }
			number_of_waypoints_assault[i] = m;
			n_assault += m;
			m = 0;
  		}
	}
	
	void Update () {
		gametime += Time.deltaTime;
		if(elephant_gone == 0)
		{
			Debug.Log("Sorry for ur loss");
			return;
		}
		
		if(elephant_killed == enemy_count)
		{
			gameover = true;
			Debug.Log("u win");
			return;
		}
		// Because y_assault is reset every frame, each spawn swaps the first and last entries of
		// ab_assault.
		y_assault = 0;
		// screen pauses spawning. j1 still advances when no elephants remain, so the timer stops
		// after enemy_count ticks.
		if(time > p && j1 < enemy_count && screen == false)
		{
			if(elephant != 0){instantiation_assault();}
			j1++;
			p = UnityEngine.Random.Range(1f, 3f);
			time = 0;
		}
		if(j1<enemy_count)
		time += Time.deltaTime;
	}
	
	void instantiation_assault()
	{
        GameObject a = null;
		z = 0;
		
		// Starting from [0..L-1], the first spawn uses path 0 and the second path L-1, then they
		// alternate. With one path it is always 0.
		int temp = ab_assault[length_assault-1 - y_assault];
		ab_assault[length_assault-1 - y_assault] = ab_assault[z];
		ab_assault[z] = temp;
		
		if(y_assault <= (length_assault-1))
		y_assault++;
		
		
		local_sel = ab_assault[length_assault-1 - (y_assault-1)];
		
		if(elephant != 0)
		{
				// Each elephant appears at the first point of its chosen path.
				a = Instantiate(Resources.Load(env+"env/Elephant12"), waypoint_container_assault[starting_waypoints_assault[local_sel]], Quaternion.identity) as GameObject; 
				elephant --;
		}
	}
}
