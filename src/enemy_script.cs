/*
 * Coordinates an enemy with the shared drone target list. Static flags (sort, fill, checkDamage,
 * currentState, current_dead) are shared by every enemy, so one write makes all instances react on
 * their next Update. Update does nothing until a droneAttack is found. It then sets aim times once
 * from the clone name and records prevId once. Later, when sort is raised, it shifts ids down past
 * the dead enemy, and when fill is raised, it reports a target point to the drone. Short
 * coroutines reopen the per-instance gates and clear the shared flags.
 */
using UnityEngine;
using System.Collections;
public class enemy_script : MonoBehaviour {
    /// <summary>
    /// Shared by every enemy: the id last killed through wait4. sortId shifts only ids above it,
    /// and with -1 every id of 0 or more is above it.
    /// </summary>
    public static int current_dead=-1;
	public static int wave_enemies;
    public static int spawned;
	public static int dronId=-1;
	
	public float aimtime_min;
	public float aimtime_max;
	 public int id;
	 public int prevId;
	 public int hitPoints;
	 public int squad;
	 public int level;
	 public int Damage;

	 public static bool sort;
	 public static bool fill;
	 public static bool checkDamage;

	 private levelwavescript currentWave;
	 private droneAttack dron;

	 public static bool currentState;

	 public bool ican;
	 public bool ican2=true;
	 public bool ican3=true;

	public bool once=true;
	public bool once1=true;

	void Start()
	{
		currentWave = FindObjectOfType(typeof(levelwavescript)) as levelwavescript;
		currentState=false;
		StartCoroutine (wait3 ());
	}
    
    void Update()
	{
	 	// Until a droneAttack is found, the rest of Update is skipped each frame; wait3 also
	 	// retries the lookup one second after Start.
	 	if(dron==null)
		{
			dron=FindObjectOfType(typeof(droneAttack)) as droneAttack;
			return;
		}

		if(once1)
		{
			// Aim-time ranges are chosen once by exact clone name; any other name keeps the
			// inspector values.
			if (transform.name == "realenemy11(Clone)" || transform.name == "realenemy12(Clone)") {

				aimtime_min=2.0f;
				aimtime_max=3.0f;

			} else if (transform.name == "realenemy13(Clone)" || transform.name == "realenemy14(Clone)") {

				aimtime_min=1.0f;
				aimtime_max=3.0f;

			} else if (transform.name == "realenemy15(Clone)" || transform.name == "realenemy16(Clone)") {

				aimtime_min=1.0f;
				aimtime_max=2.0f;

			} else if (transform.name == "realenemy17(Clone)" || transform.name == "realenemy18(Clone)") {

				aimtime_min=2.0f;
				aimtime_max=4.0f;

			}

			once1=false;
		}

		if (once) {
			prevId=id;
			once=false;
		}

		// Because sort is shared, every enemy reacts. ican3 blocks a second shift until
		// waitAfterSort reopens it 0.1 seconds later and clears sort.
		if (sort) {
			if (ican3) {
				sortId (currentState);
			}
		}

		if (fill)
		{
			if(ican)
			{
				fillPositions();	
				StartCoroutine(wait());
			}	
		}

	}

	/// <summary>
	/// Hit points come from squad 1 or 2 and level 1 to 6; squad 2 at level 3 gives 259. Any other
	/// squad or level returns hitPoints unchanged.
	/// </summary>
	public int setHitPoints()
	{
	 	if(squad==1)
		{
			if(level==1)
			{
				hitPoints=200;
			}
			if(level==2)
			{
				hitPoints=210;
			}
			if(level==3)
			{
				hitPoints=221;
			}
			if(level==4)
			{
				hitPoints=232;
			}
			if(level==5)
			{
				hitPoints=243;
			}
			if(level==6)
			{
				hitPoints=255;
			}
		}
	 	else if(squad==2)
		{
			if(level==1)
			{
				hitPoints=235;
			}
			if(level==2)
			{
				hitPoints=247;
			}
			if(level==3)
			{
				hitPoints=259;
			}
			if(level==4)
			{
				hitPoints=272;
			}
			if(level==5)
			{
				hitPoints=285;
			}
			if(level==6)
			{
				hitPoints=300;
			}
		}
	 	return hitPoints;
	}

	/// <summary>
	/// Same table shape as setHitPoints; squad 1 at level 4 gives 130. Any other squad or level
	/// returns Damage unchanged.
	/// </summary>
	public float setDamage()
	{
	 	if(squad==1)
		{
			if(level==1)
			{
				Damage=100;
			}
			if(level==2)
			{
				Damage=109;
			}
			if(level==3)
			{
				Damage=119;
			}
			if(level==4)
			{
				Damage=130;
			}
			if(level==5)
			{
				Damage=141;
			}
			if(level==6)
			{
				Damage=154;
			}
		}
	 	else if(squad==2)
		{
			if(level==1)
			{
				Damage=171;
			}
			if(level==2)
			{
				Damage=186;
			}
			if(level==3)
			{
				Damage=203;
			}
			if(level==4)
			{
				Damage=222;
			}
			if(level==5)
			{
				Damage=241;
			}
			if(level==6)
			{
				Damage=263;
			}
		}
		return Damage;

	}

	public void sortId(bool state)
	{
		// With current_dead 3, id 5 becomes 4 while id 2 stays. prevId follows only when state is
		// false.
		if (id > current_dead) {
			id = id - 1;
			if(!state)
			{
				prevId = prevId - 1;
			}
		}
		ican3 = false;
		StartCoroutine (waitAfterSort ());
	}

	public void fillPositions()
	{
		if (ican) {
			enemy_ai_timimg script = transform.GetComponent<enemy_ai_timimg> ();
			if(script.done)
			{
				// The drone slot is id - 1, so id 1 fills slot 0. A finished enemy reports where
				// it stands; others report the cover point they are heading for.
				dron.setValues (id - 1, transform.position);
			}
			else
			{
				Vector3 calculatedPositionToAttack;
				// pos_type 6 reads the sniper table, 7 the rocket table, and any other value the
				// assault table, each indexed by a_loc.
				if (script.pos_type == 6) {
					calculatedPositionToAttack = enemy_ji.enemypositions_sniper [script.a_loc];
				} else if (script.pos_type == 7) {
					calculatedPositionToAttack = enemy_ji.enemypositions_rocket [script.a_loc];
				} else {
					calculatedPositionToAttack = enemy_ji.enemypositions_assault [script.a_loc];
				}
				dron.setValues (id - 1, calculatedPositionToAttack);
			}
			// Cleared so this enemy reports once per fill; wait sets it back after one second.
			ican = false;
		}
	}

	public void fillPositionsNew()
	{
		dron.setValues (id - 1, transform.position);
	}

	IEnumerator wait()
	{
		yield return new WaitForSeconds(1.0f);
			ican=true;
			if (fill)
			{
				// The first enemy whose wait finishes hands the drone the living count, spawned
				// minus kills, and clears fill so the others skip this step.
				dron.calculatePts (spawned - enemy_ji.killed_no);
				fill = false;
			}
	}
	
	IEnumerator wait2()
	{
		yield return new WaitForSeconds(1.0f);
			ican2=true;
			if(checkDamage)
			{
				checkDamage=false;
			}
	}
	
	IEnumerator wait3()
	{
		yield return new WaitForSeconds(1.0f);
		dron=FindObjectOfType(typeof(droneAttack)) as droneAttack;
	}
	IEnumerator wait4()
	{
		// On a hit, 110 damage goes to this object's ApplyDamage receivers and this id becomes
		// current_dead for sortId. The method then waits 0.3 seconds before wait2 runs.
		if(dron.checkForDamage (id, dronId))
		{
			SendMessage ("ApplyDamage", 110, SendMessageOptions.DontRequireReceiver);
			current_dead = id;
			yield return new WaitForSeconds(0.3f);
		}
		StartCoroutine (wait2 ());
	}

	IEnumerator waitAfterSort()
	{
		yield return new WaitForSeconds(0.1f);
		ican3 = true;
		if (sort) {
			sort=false;
		}
	}
}
