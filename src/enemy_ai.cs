/*
 * Runs a wave-based enemy spawner and end-of-level scoring for a Unity scene. Start reads the
 * scene's enemy spots, spawn points and waypoint groups into static arrays and rolls the size of
 * each of seven waves. Update then spawns one enemy every one to three seconds through
 * instantiation until the wave's size is reached. It moves on to the next wave when killed_no
 * equals that size. When the player dies or the last wave ends, calc turns accuracy, kills,
 * headshots and time left into score, coins and cash, and OnGUI shows a wave banner and, after a
 * delay, a button that reloads scene 0 and resets the shared static counters.
 */
using UnityEngine;

public class enemy_ai : MonoBehaviour
{
	/// <summary>
	/// World positions of the direct children of Enemy_positions, indexed in hierarchy order like
	/// the other per-spot arrays.
	/// </summary>
	public static Vector3[] enemypositions;
	/// <summary>
	/// Stage id (parameters.level_id) of each spot; instantiation only picks spots whose id is in
	/// the set that its switch case allows for the current index.
	/// </summary>
	public static int[] status_int;
	/// <summary>
	/// Far flag per spot; a far spot gets realenemy19, at most once per wave.
	/// </summary>
	public bool[] status_bool;
	/// <summary>
	/// Rock flag per spot; a rock spot gets realenemy20, at most once per wave.
	/// </summary>
	public bool[] status_boolrock;
    public Font font1;
    public Font font2;
    public Font font3;
	public static bool[] status_duck;
	public static bool[] status_shadow;
	
	/// <summary>
	/// Set to true for a spot that instantiation drew but left empty; it is never cleared in this
	/// class.
	/// </summary>
	public static bool[] move_status;
	
	/// <summary>
	/// Size of each of the seven waves, rolled once in Start.
	/// </summary>
	public static int[] wavenumber;
	/// <summary>
	/// Number of waves played before the level ends; Start sets it to index + 3.
	/// </summary>
	public int total = 3;
    public GameObject enemy;
	/// <summary>
	/// Per-spot occupancy: 1 while an enemy of the current wave was spawned there, reset by
	/// freeWavePositions when the wave ends.
	/// </summary>
	public int[] count;
	private bool over = false;
	public GameObject score_anim;
    
	public GameObject tuteLanlerio;
	private bool show = true;
	
    private Texture2D[] tex;
	
    private int baric_cnt;
    private int hang_chk;

    public Texture2D im;
    public Texture2D transparent;
	private float time_dead = 0f;

    /// <summary>
    /// Per-stage step added to startingprob after each wave, counted in hundredths together with
    /// GlobalScript.level.
    /// </summary>
    private int[] wave_stage = { 3, 4, 5, 6, 7 };
	
	private float time4 = 0;
	
	private bool level_wait = false;
	
	/// <summary>
	/// Vertical pixel position of the wave banner drawn in OnGUI.
	/// </summary>
	private float x = 0;
	
	public static int Total_score = 0;
	public static int cash = 0;
	public static int coin = 0;
	private string final_score;
	
	private bool move = false;
	private bool wait = false;
	
	public static bool baric = false;
	
	public static bool dead = false;
	public static bool no_ammo = false;

	public static int bullets_hit;
	public static int bullets_fired;
	public static int headshots_agg;
	public static int score;
	public static int maxkill;
	public bool screen;
	public Texture2D back;
	/// <summary>
	/// Spot index of each enemy spawned in the current wave, stored by spawn order j;
	/// freeWavePositions reads it back.
	/// </summary>
	private int[] t;
	private bool wait_complete;
	public static bool stop;
	private float time1;
	private float time3;
	public static int killcnt;
	public GUISkin skin1;
	public GUISkin skin2;
	public int sum1;
	public static int a;
	private int remain_upper;
	private int index;
	public static int headshots;
	public static int j;
	public static int i;
	public static int playerpos;
	public static Vector3[] spawnpt;
	public static int killed_no;
	/// <summary>
	/// Seconds since the last spawn; p is the delay before the next one.
	/// </summary>
	public float time;
	private int e;
	private int th_time;
	private int good;
	private int spotsDrawn;
	private int pick;
	public static Vector3[] waypoint_container;
	public static int[] number_of_waypoints;
	public static int[] starting_waypoints;
	public static bool inc;
	public static int cont_kill;
	public static int diff;
	public static int d;
	public float p;
	public float time2;
	public float speed;
	/// <summary>
	/// Permutation of spot indices consumed from the tail by the partial shuffle in instantiation;
	/// spotsDrawn counts how many have been taken.
	/// </summary>
	private int[] shuffledSpots;
	/// <summary>
	/// already and already1 mark that this wave's single far or rock enemy has been spawned.
	/// </summary>
	private bool already;
	private bool already1;
	public static float endingprob;

	public static bool test = true;
    void Start()
    {
		dead = false;
		t = new int[10];
		// e weights accuracy in calc, so a perfect hit ratio is worth 300 points.
		e = 300;
		

        tex = new Texture2D[2];
        
        speed = 1.6f;
		wavenumber = new int[7];
		// Random.Range with ints excludes its maximum, so each wave has 4 to 4 + level enemies,
		// e.g. 4 to 6 at level 2.
		for (int n = 0; n < 7; n++)
		{
			wavenumber[n] = Random.Range(4, 5 + GlobalScript.level);
		}
			
		GameObject parent = GameObject.Find("Enemy_positions");
		GameObject parent_spawnpts = GameObject.Find("spawnpts");
		int count = 0;
		int count1 = 0;
		int count2 = 0;
		int count3 = 0;
		int number_count = 0;
		// GetComponentsInChildren includes the parent's own Transform and every deeper descendant,
		// so Length - 1 counts the descendants and sizes each per-spot array.
		Transform[] childTransforms = parent.GetComponentsInChildren<Transform>();
		GameObject[] childObjects = new GameObject[childTransforms.Length-1];
		 move_status = new bool[(childTransforms.Length-1)];
		number_of_waypoints = new int[(childTransforms.Length-1)];
		starting_waypoints = new int[(childTransforms.Length-1)];
		  shuffledSpots = new int[(childTransforms.Length-1)];
		for (int h = 0; h < (childTransforms.Length-1); h++)
		{
			shuffledSpots[h] = h;
		}
      
        // Waypoint groups are found by the names waypoint1, waypoint2 and so on, one per spot;
        // sum1 adds up their child counts to size the flat container.
        for (int k = 0; k < (childTransforms.Length-1); k++)
		{
			 childObjects[k] = GameObject.Find("waypoint"+(k+1));
			 sum1 += childObjects[k].transform.childCount;
		}
		waypoint_container = new Vector3[sum1];
			 // Flattens each group into waypoint_container: starting_waypoints[p] is the group's
			 // first slot and number_of_waypoints[p] its length. For example, groups of 3 and 2
			 // waypoints give starts 0 and 3 and lengths 3 and 2.
			 for (int p = 0; p < (childTransforms.Length-1); p++)
		{
			 starting_waypoints[p] = count1;
		
			foreach (Transform child3 in childObjects[p].transform)
			{
				  waypoint_container[(count1+count2)] = child3.position;
				   count2++;
				  
				}

				    number_of_waypoints[p] = count2;
					count1 += count2;
					count2 = 0;
		 }
		
		enemypositions = new Vector3[(childTransforms.Length-1)];
		status_int = new int[(childTransforms.Length-1)];
		status_bool = new bool[(childTransforms.Length-1)];
		
		status_boolrock = new bool[(childTransforms.Length-1)];
		status_duck = new bool[(childTransforms.Length-1)];
		spawnpt = new Vector3[(childTransforms.Length-1)];
		status_shadow = new bool[(childTransforms.Length-1)];
		this.count = new int[(childTransforms.Length-1)];
		 foreach (Transform child in parent.transform)
		{
            enemypositions[count] = child.position;
			count++;
		}
		
		// Spawn points are read in hierarchy order, so spawnpt[a] is where the enemy for spot a
		// appears.
		foreach (Transform child1 in parent_spawnpts.transform)
		{
			spawnpt[count3] = child1.position;
			 count3++;
		}
		
		
		// parameters components are read in the order GetComponentsInChildren returns them, giving
		// each spot its stage id and its far, rock, duck and shadow flags.
		foreach (parameters para in parent.GetComponentsInChildren<parameters>())
		{
			 status_int[number_count] = para.level_id;
			
			 status_bool[number_count] = para.far;
			 
			 status_boolrock[number_count] = para.rock;
			
			status_duck[number_count] = para.duck;
			
			status_shadow[number_count] = para.shadow_status;
			number_count++;
		}
		
		
		index = GlobalScript.level;
		index = 1;

        total = index + 3;
        stop = false;

        // good is the number of points each kill adds in calc.
        good = 40;
        d = 25;

        // th_time is the time budget in minutes for the bonus in calc; index 1 gives 6 minutes,
        // i.e. 360 seconds.
        th_time = 4 + index*2;
    }
	
	/// <summary>
	/// Chance that a plain spot gets the top enemy type realenemy+remain_upper; it starts at 2% and
	/// grows after each wave.
	/// </summary>
	public static float startingprob = 0.02f;
	
    void Update()
    {
		// Total level time in seconds, used for the time bonus in calc.
		time2 = time2 + Time.deltaTime;
        // While show is set, x eases down toward Screen.height * 0.3 - 100, with speed shrinking
        // by 1 per second. Once OnGUI sets move, x rises with growing speed until it passes -40 or
        // speed reaches 2, and then the banner is parked at -30 and hidden.
        if (show)
        {
            if (x < (((float)Screen.height) * 0.3f - 100) && !move)
            {
                speed = speed - Time.deltaTime * 1f;
                x = x + (((float)Screen.height) * 0.3f - 100) * (Time.deltaTime) * speed;
            }
            if(move && x > -40 && speed < 2)
            {
                x = x - (((float)Screen.height) * 0.3f - 100) * (Time.deltaTime) * speed;
                speed = speed + Time.deltaTime * 1f;
            }
            else if(move)
            {
                x = -30;
                speed = 1.6f;
                move = false;
                show = false;
            }
        }
		// Player death is acted on after a 5 second delay, and dead then keeps this block from
		// running again and makes calc skip the time bonus; the unfinished wave's kills are added
		// to killcnt here.
		if(rotatespine.died && !dead)
		{
			time_dead = time_dead + Time.deltaTime;
			if(time_dead > 5)
            {
                if (maxkill < cont_kill)
                    maxkill = cont_kill;
				dead = true;
				killcnt += killed_no;
				calc();
				screen = true;
				StartCoroutine("showscore");
                wait = false;
			}
			
		}
		
		// Set when the last wave ends; after one second it scores the level, opens the score
		// screen and sets stop.
		if(wait)
		{
			time4 = time4 + Time.deltaTime;
			if(time4 > 1)
            {

                if (maxkill < cont_kill)
                    maxkill = cont_kill;
				calc();
				screen = true;
				StartCoroutine("showscore");
				stop = true;
				time4 = 0;
				wait = false;
			}
		}
		
        // A wave is over when its kill count equals its size; freeWavePositions must run before j is reset
        // because it walks the spots saved in t for this wave.
        if (killed_no == wavenumber[i] && !(screen))
        {
            freeWavePositions();
		     spotsDrawn = 0;
			 // i stops at the last index 6, and over records that the seventh wave has been
			 // played.
			 if(i < wavenumber.Length - 1)
	            i = i + 1;
		else
			over = true;
		
        killcnt = killcnt + killed_no;
		killed_no = 0;
            // The level ends once total waves are done or the seventh wave is over; otherwise the
            // banner is shown again for the next wave.
            if (i >= total || over)
            {
                wait = true;
                screen = true;
				startingprob = 0.02f;
                
            }
            else
            {
                show = true;
            }

            j = 0;
            // Raises the top-enemy chance for the next wave; e.g. wave_stage[1] = 4 at level 2
            // adds 0.06, taking 0.02 to 0.08. It also runs after the reset above, so a finished
            // level ends at 0.02 plus one step.
            startingprob = startingprob + ((float)(wave_stage[index] + GlobalScript.level) / 100);
		already = false;
		already1 = false;
			
        }

        // Spawns at most one enemy per frame once the delay p has passed; p is drawn as a float
        // from 1 to 3 seconds because 3f selects the float overload.
        if ((time > p) && j < wavenumber[i] && !(screen))
        {
            instantiation();
			 j++;
            p = Random.Range(1, (3f));
            time = 0;
        }       

         // The timer only counts while the wave still has enemies left to spawn.
         if (j < wavenumber[i]) {
        time = time + Time.deltaTime;
		}
	}
	
	/// <summary>
	/// Draws a free spot whose stage id suits the current index, then spawns an enemy type chosen
	/// from the spot's flags, or undoes the draw. remain_upper is the top enemy type number: 13, 14
	/// or 15 for index below 2, below 4, or higher.
	/// </summary>
	private void instantiation()
	{
		 if (index < 2)
            {
                remain_upper = 13;
            }
            else if (index < 4)
            {
                remain_upper = 14;
            }
            else
            {
                remain_upper = 15;
            }
		
		switch (index)
        {
		
            // Stage 0 accepts ids 0, 5, 13 and 17; the inner loop draws until the id fits, and the
            // outer loop repeats until the spot is also free in count.
            case 0 :  do
					{
                    do
                    {
                        if (spotsDrawn >= (status_int.Length - 1))
                            spotsDrawn = 0;
                        // Partial Fisher-Yates shuffle over shuffledSpots: each pick moves a random unused
                        // index to the tail and spotsDrawn grows, so a wave does not reuse a position until
                        // spotsDrawn is reset; the outer loop also skips spots still marked in count.
                        pick = Random.Range(0, (status_int.Length - spotsDrawn));

                        int swap = shuffledSpots[status_int.Length - 1 - spotsDrawn];
                        shuffledSpots[status_int.Length - 1 - spotsDrawn] = shuffledSpots[pick];
                        shuffledSpots[pick] = swap;
                        // spotsDrawn stops at Length-1, so once that many spots are drawn the next pick starts
                        // a new shuffle from spotsDrawn = 0; the loops still spin if no free spot fits the stage.
                        if (spotsDrawn < (status_int.Length - 1))
                        {
                            spotsDrawn = spotsDrawn + 1;
                        }
                    } while (status_int[shuffledSpots[status_int.Length - 1 - (spotsDrawn - 1)]] != 0 &&  status_int[shuffledSpots[status_int.Length - 1 - (spotsDrawn - 1)]] != 5 && status_int[shuffledSpots[status_int.Length - 1 - (spotsDrawn - 1)]] != 13 && status_int[shuffledSpots[status_int.Length - 1 - (spotsDrawn - 1)]] != 17);
					} while (count[shuffledSpots[status_int.Length - 1 - (spotsDrawn-1)]] != 0);
                    break;
            // Stage 1 accepts ids 1, 5, 6, 9, 13, 14, 15 and 16.
            case 1 : do
					{
                    do
                    {
                        if (spotsDrawn >= (status_int.Length - 1))
                            spotsDrawn = 0;
                        pick = Random.Range(0, (status_int.Length - spotsDrawn));

                        int swap = shuffledSpots[status_int.Length - 1 - spotsDrawn];
                        shuffledSpots[status_int.Length - 1 - spotsDrawn] = shuffledSpots[pick];
                        shuffledSpots[pick] = swap;
                        if (spotsDrawn < (status_int.Length - 1))
                        {
                            spotsDrawn = spotsDrawn + 1;
                        }
                    } while (status_int[shuffledSpots[status_int.Length - 1 - (spotsDrawn - 1)]] != 1 && status_int[shuffledSpots[status_int.Length - 1 - (spotsDrawn - 1)]] != 5 && status_int[shuffledSpots[status_int.Length - 1 - (spotsDrawn - 1)]] != 6 && status_int[shuffledSpots[status_int.Length - 1 - (spotsDrawn - 1)]] != 9 && status_int[shuffledSpots[status_int.Length - 1 - (spotsDrawn - 1)]] != 13 && status_int[shuffledSpots[status_int.Length - 1 - (spotsDrawn - 1)]] != 14 && status_int[shuffledSpots[status_int.Length - 1 - (spotsDrawn - 1)]] != 15 && status_int[shuffledSpots[status_int.Length - 1 - (spotsDrawn - 1)]] != 16);
					} while (count[shuffledSpots[status_int.Length - 1 - (spotsDrawn-1)]] != 0);
                    break;
            // Stage 2 accepts ids 2, 6, 7, 9, 13, 16 and 17.
            case 2 :  do
					{
                    do
                    {
                        if (spotsDrawn >= (status_int.Length - 1))
                            spotsDrawn = 0;
                        pick = Random.Range(0, (status_int.Length - spotsDrawn));

                        int swap = shuffledSpots[status_int.Length - 1 - spotsDrawn];
                        shuffledSpots[status_int.Length - 1 - spotsDrawn] = shuffledSpots[pick];
                        shuffledSpots[pick] = swap;
                        if (spotsDrawn < (status_int.Length - 1))
                        {
                            spotsDrawn = spotsDrawn + 1;
                        }
                    } while (status_int[shuffledSpots[status_int.Length - 1 - (spotsDrawn - 1)]] != 2 && status_int[shuffledSpots[status_int.Length - 1 - (spotsDrawn - 1)]] != 6 && status_int[shuffledSpots[status_int.Length - 1 - (spotsDrawn - 1)]] != 7 && status_int[shuffledSpots[status_int.Length - 1 - (spotsDrawn - 1)]] != 9 && status_int[shuffledSpots[status_int.Length - 1 - (spotsDrawn - 1)]] != 13 && status_int[shuffledSpots[status_int.Length - 1 - (spotsDrawn - 1)]] != 16 && status_int[shuffledSpots[status_int.Length - 1 - (spotsDrawn - 1)]] != 17);
					} while (count[shuffledSpots[status_int.Length - 1 - (spotsDrawn-1)]] != 0);
                    break;
            // Stage 3 accepts ids 3, 7, 8, 9, 14, 15 and 16.
            case 3 :  do
					{
                    do
                    {
                        if (spotsDrawn >= (status_int.Length - 1))
                            spotsDrawn = 0;
                        pick = Random.Range(0, (status_int.Length - spotsDrawn));

                        int swap = shuffledSpots[status_int.Length - 1 - spotsDrawn];
                        shuffledSpots[status_int.Length - 1 - spotsDrawn] = shuffledSpots[pick];
                        shuffledSpots[pick] = swap;
                        if (spotsDrawn < (status_int.Length - 1))
                        {
                            spotsDrawn = spotsDrawn + 1;
                        }
                    } while (status_int[shuffledSpots[status_int.Length - 1 - (spotsDrawn - 1)]] != 3 && status_int[shuffledSpots[status_int.Length - 1 - (spotsDrawn - 1)]] != 8 && status_int[shuffledSpots[status_int.Length - 1 - (spotsDrawn - 1)]] != 7 && status_int[shuffledSpots[status_int.Length - 1 - (spotsDrawn - 1)]] != 9 && status_int[shuffledSpots[status_int.Length - 1 - (spotsDrawn - 1)]] != 14 && status_int[shuffledSpots[status_int.Length - 1 - (spotsDrawn - 1)]] != 15 && status_int[shuffledSpots[status_int.Length - 1 - (spotsDrawn - 1)]] != 16);
					} while (count[shuffledSpots[status_int.Length - 1 - (spotsDrawn-1)]] != 0);
                    break;
            // Stage 4 accepts ids 4, 8, 9 and 15.
            case 4 :  do
					{
                    do
                    {
                        if (spotsDrawn >= (status_int.Length - 1))
                            spotsDrawn = 0;
                        pick = Random.Range(0, (status_int.Length - spotsDrawn));

                        int swap = shuffledSpots[status_int.Length - 1 - spotsDrawn];
                        shuffledSpots[status_int.Length - 1 - spotsDrawn] = shuffledSpots[pick];
                        shuffledSpots[pick] = swap;
                        if (spotsDrawn < (status_int.Length - 1))
                        {
                            spotsDrawn = spotsDrawn + 1;
                        }
                    } while (status_int[shuffledSpots[status_int.Length - 1 - (spotsDrawn - 1)]] != 4 && status_int[shuffledSpots[status_int.Length - 1 - (spotsDrawn - 1)]] != 8 && status_int[shuffledSpots[status_int.Length - 1 - (spotsDrawn - 1)]] != 9 && status_int[shuffledSpots[status_int.Length - 1 - (spotsDrawn - 1)]] != 15);
					} while (count[shuffledSpots[status_int.Length - 1 - (spotsDrawn-1)]] != 0);
                    break;
            default :  break;
			
			
		}
					
					// The drawn spot sits just past the unused part of shuffledSpots; marking it
					// in count keeps later draws in this wave off it.
					a = shuffledSpots[status_int.Length - 1 - (spotsDrawn-1)];
					count[a] = 1;
					// Plain spots get the type realenemy+remain_upper with chance startingprob,
					// and otherwise a type from 11 up to remain_upper - 2, because the integer
					// Random.Range excludes its maximum; e.g. remain_upper 13 always gives
					// realenemy11 in that branch.
					if (!status_bool[a] && !status_boolrock[a])
					{
						float l = Random.Range(0f,1f);
						 if (l < startingprob)
						{
						 enemy = Instantiate(Resources.Load("realenemy" + remain_upper), spawnpt[a], Quaternion.identity) as GameObject;
						}
						else
						{
							 enemy = Instantiate(Resources.Load("realenemy" + Random.Range(11,remain_upper-1)), spawnpt[a], Quaternion.identity) as GameObject;
						}
						
						// t[j] records the spot so freeWavePositions can free it; Update
						// increments j after this call.
						t[j] = a;
					}
					else if (!already && status_bool[a])
					{
						enemy = Instantiate(Resources.Load("realenemy19"), spawnpt[a], Quaternion.identity) as GameObject;
						already = true;
						t[j] = a;
					}
					else if (!already1 && status_boolrock[a])
					{
						enemy = Instantiate(Resources.Load("realenemy20"), spawnpt[a], Quaternion.identity) as GameObject;
						already1 = true;
						t[j] = a;
					}
					else
					{
						j--;
						count[a] = 0;
						move_status[a] = true;
					}
	}
	
	/// <summary>
	/// Draws the wave banner, waits 8 seconds after screen is set before showing the LEVEL MENU
	/// button, and covers the screen once that button is pressed.
	/// </summary>
	void OnGUI()
	{
        
        if (show)
        {
            // time1 gains Time.deltaTime on each OnGUI call, and once it passes 5 it sets move so
            // that Update slides the banner away.
            time1 = time1 + Time.deltaTime;
            
            if (time1 > 5)
            {
                move = true;
                time1 = 0;
            }
            if (GUI.skin != skin1)
                GUI.skin = skin2;
            // Centred horizontally; the vertical slide comes from x, which Update sets.
            GUI.DrawTexture(new Rect(((float)Screen.width) * 0.5f - im.width * 0.5f, x, im.width, im.height), im);
        }
		if(screen)
		{
			if(!wait_complete)
			{
				time3 = time3 + Time.deltaTime;
				if(time3 > 8)
				{
					wait_complete = true;
					time3 = 0;
				}
			}
		}
		
		// Both branches reset the same static counters, because static fields keep their values
		// across Application.LoadLevel; level_wait makes the cover textures draw from then on.
		if(wait_complete)
		{
			GUI.skin = skin1;
			if(dead)
			{
				if (GUI.Button(new Rect(((float)Screen.width) * 0.39f, ((float)Screen.height) * 0.8f, 200f, 50f), "LEVEL MENU"))
                {
					Application.LoadLevel(0);
					rotatespine.died = false;
					FirstAnimatorScript.alive = true;
					FirstAnimatorScript.dievar = false;
					level_wait = true;
					no_ammo = false;
					i = 0;
					j = 0;
					index = 0;
					killcnt = 0;
					killed_no = 0;
					headshots = 0;
                    cont_kill = 0;
                    diff = 0;
                    maxkill = 0;
					wait_complete = false;
					FirstAnimatorScript.rocketbaba = false;
                    FirstAnimatorScript.sniperbaba = false;
                
				}
			}
			else
			{
				if (GUI.Button(new Rect(((float)Screen.width) * 0.39f, ((float)Screen.height) * 0.8f, 200f, 50f), "LEVEL MENU"))
                {
					
					
					Application.LoadLevel(0);
					rotatespine.died = false;
					FirstAnimatorScript.alive = true;
					FirstAnimatorScript.dievar = false;
					FirstAnimatorScript.rocketbaba = false;
                    FirstAnimatorScript.sniperbaba = false;
                    no_ammo = false;
					i = 0;
					j = 0;
					index = 0;
					killcnt = 0;
					level_wait = true;
					killed_no = 0;
					headshots = 0;
                    cont_kill = 0;
                    diff = 0;
                    maxkill = 0;
					wait_complete = false;
              
				}

                skin1.label.normal.textColor = new Color(1f, 1f, 1f);

            }
		}
		
		if(level_wait)
		{
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), back);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), transparent);
		}
	}
	
	  
	 /// <summary>
	 /// Score is the hit ratio times e, plus kills times good, plus headshots_agg; a win also adds
	 /// 2 points per second left of th_time minutes and sets coins by stage. For example, at index
	 /// 1, 30 of 40 hits give 225, 20 kills give 800, headshots_agg adds 50, and 200 seconds played
	 /// leave 160 worth 320, for 1395 points, 1 coin and 139 cash.
	 /// </summary>
	 private void calc() 
    {
		
		
        if (dead)
        {
            // If no bullets were fired, the score line is skipped and score keeps its earlier
            // value.
            if (bullets_fired > 0)
                score = (int)(((float)bullets_hit / (float)bullets_fired) * e) + killcnt * good + headshots_agg;
        }
        else
        {
            diff = th_time * 60 - ((int)time2);
            // Clamped so that running past the time budget costs nothing.
            if (diff < 0)
                diff = 0;
            if (bullets_fired > 0)
                score = (int)(((float)bullets_hit / (float)bullets_fired) * e) + killcnt * good + headshots_agg + diff * 2;
            {
                switch (index)
                {
                    // Each stage has its own coin thresholds, and only stages 3 and 4 allow a
                    // third coin.
                    case 0:
                        if (score < 1000)
                            coin = 0;
                        else if (score < 2000)
                            coin = 1;
                        else
                            coin = 2;
                        break;
                    case 1:
                        if (score < 1250)
                            coin = 0;
                        else if (score < 2250)
                            coin = 1;
                        else
                            coin = 2;
                        break;
                    case 2:
                        if (score < 1500)
                            coin = 0;
                        else if (score < 2500)
                            coin = 1;
                        else
                            coin = 2;
                        break;
                    case 3:
                        if (score < 1800)
                            coin = 0;
                        else if (score < 3000)
                            coin = 1;
                        else if (score < 4000)
                            coin = 2;
                        else
                            coin = 3;
                        break;
                    case 4:
                        if (score < 2200)
                            coin = 0;
                        else if (score < 3250)
                            coin = 1;
                        else if (score < 4200)
                            coin = 2;
                        else
                            coin = 3;
                        break;
                    default: break;
                }
            }

        }

        // Cash is a tenth of the score, truncated.
        cash = (int) (score / 10f);
        
		// Only an improvement on the stored best for this stage is added to Total_score; e.g. a
		// best of 1000 and a new 1395 add 395 and store 1395.
		int score1 = AppPrefsNew.GetInt("Best_score" + index);
        
		if (score > score1)
		{
			Total_score += (score - score1);
			score1 = score;
			AppPrefsNew.SetInt("Best_score" + index, score1);
		}
	}
   
   	/// <summary>
   	/// Frees each spot used in the current wave, so it must run while i and t still describe that
   	/// wave.
   	/// </summary>
   	private void freeWavePositions()
	{
		for(int k = 0; k < wavenumber[i]; k = k+1)
		{
			count[t[k]] = 0;
		}
	}
	
	/// <summary>
	/// Spawns realenemy11 at spawn point 4, sets a to that spot and sets test to false.
	/// </summary>
	private void testing()
	{
		enemy = Instantiate(Resources.Load("realenemy" + 11), spawnpt[4], Quaternion.identity) as GameObject;
		a = 4;
		test = false;
	}
}
