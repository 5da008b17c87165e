/*
 * Groups enemy positions into explosion clusters for drone strikes and animates guided missiles.
 * Callers size the slots with define or defineNew, fill them with setValues, then run
 * calculatePts. That gives each slot a 1-based group id and writes one averaged point per group
 * into the static explosionPts. checkForDamage then tests whether a player's slot belongs to a
 * given group.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Holds a damage amount, a direction and a scaling factor.
/// </summary>
public struct damagePar
{
	public float damage;
	public Vector3 dir;
	public float factor;
	
	public damagePar(float dam,Vector3 d, float fac)
	{
		damage = dam;
		dir = d;
		factor = fac;
	}
}

/// <summary>
/// One position with its group id; ids start at 1.
/// </summary>
public class myLoc
{
	public Vector3 loc = Vector3.zero;
	public int myId = 1;
}

public class droneAttack : MonoBehaviour {
	public static float diameter = 15f;
	myLoc[] info;
	public static myLoc[] explosionPts;
	static bool start = false;
	public static Transform player;
	static int numberOfExplosions = 1;
	int[] len;
	int currentEnemies;
	bool ret = false;
	
	
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(start)
		{
			start = false;
		}
	}
	
	/// <summary>
	/// Like defineNew, but it also records the enemy count for resortId and
	/// enemy_script.wave_enemies.
	/// </summary>
	public void define(int val)
	{
		info = null;
		info = new myLoc[val];
		for(int i=0;i<val;i++)
		{
			info[i] = new myLoc();
		}
		currentEnemies = val;
		enemy_script.wave_enemies = val;
	}
	
	public void defineNew(int val)
	{
		info = null;
		info = new myLoc[val];
		for(int i=0;i<val;i++)
		{
			info[i] = new myLoc();
		}
	}
	
	/// <summary>
	/// Greedy clustering. Only slot 0 splits points that are still in group 1. Each later slot in a
	/// higher group sends equal-id points more than diameter away to a new group. Example with
	/// diameter 15: B is 20 from A and C is 5 from A. B becomes group 2 and C stays in group 1.
	/// That gives two explosions: the midpoint of A and C, and B.
	/// </summary>
	public void calculatePts(int length)
	{
		int count = 1;
		int flag;
		bool done = false;
		
		for(int i=0;i<length;i++)
		{
			for(int j=i+1;j<length;j++)
			{
				if(info[i].myId - info[j].myId == 0)
				{
					if(i == 0 || info[i].myId > 1)
					{
						float magnitude1 = (info[i].loc - info[j].loc).magnitude;
						if(magnitude1 > diameter)
						{
							if(info[j].myId - info[i].myId == 0 && !done && info[i].myId == count)
							{
								count ++;
								done = true;
							}
							info[j].myId = count;
						}
						else
						{
							info[j].myId = info[i].myId;
						}
					}
				}
			}
			done = false;
		}
		
		// numberOfExplosions and len follow count. len[i] is the number of slots in group i+1.
		explosionPts = new myLoc[count];
		numberOfExplosions = count;
		len = new int[count];
		for(int i=0;i<count;i++)
		{
			Vector3 sum = Vector3.zero;
			int cnt = 0;
			for(int j=0;j<length;j++)
			{
				if(info[j].myId == i+1)
				{
					sum += info[j].loc;
					cnt ++;
				}
			}
			explosionPts[i] = null;
			explosionPts[i] = new myLoc();
			explosionPts[i].loc = sum/cnt;
			len[i] = cnt;
		}
		start = true;
	}
	
	/// <summary>
	/// Resets the slot's group id to 1.
	/// </summary>
	public void setValues(int id,Vector3 pos)
	{
		info[id].loc = pos;
		info[id].myId = 1;
	}
	
	/// <summary>
	/// playerId is 1-based, while droneId is compared with the group id.
	/// </summary>
	public bool checkForDamage(int playerId,int droneId)
	{
		
		if(info[playerId-1].myId == droneId)
		{
			return true;
		}
		else return false;
	}
	
	public void resortId(int deadId)
	{
		// Shifts later slots down over deadId. The tail slot is not cleared.
		for(int i=deadId;i<currentEnemies-1;i++)
		{
			info[i] = info[i+1];
		}
  	}
	
	public int getInfoId(int id)
	{
		return info[id].myId;
	}
	
	public void printPos()
	{
	}
	
	
	
	// function for spiral missile
	
	IEnumerator missiledrop(GameObject missile,Vector3 finalPos,float mag)	
	{
		// Drops the missile for about 0.25 s, slowing by 0.001 per step within 0.01 to 0.2 units.
		// It then starts missileFollow with speed 45 and force 1000. mag is not read.
		float time = 0;
		float speed = 0.1f;	
		while(time < 0.25f)
		{
			missile.transform.position -= new Vector3(0,speed,0f);
			time = time + Time.deltaTime;
			speed = speed - 0.001f;
			speed = Mathf.Clamp(speed, 0.01f,0.2f);
			yield return new WaitForSeconds(Time.deltaTime);
			
		}
		yield return 0;
		StartCoroutine(missileFollow(missile, finalPos, 45f, 0.5f, 1000));
			
	}
	
	IEnumerator missileFollow(GameObject missile,Vector3 finalPos,float speedMov, float speedRot,float magnitude)	
	{
		bool rotate = true;
		float xvar = 0, yvar = 0, zvar = 0;
		// A helper object starts 20 units ahead of the missile and both move toward finalPos.
		// Because the missile keeps looking at the helper, it turns gradually into its path
		// instead of snapping.
		GameObject floater = new GameObject();
		Vector3 dir1 = (finalPos - missile.transform.position).normalized;
		float distance = (finalPos - missile.transform.position).magnitude;
		xvar = Random.Range(5f,10f);
		yvar = Random.Range(15f,20f);
		zvar = Random.Range(5f,10f);
		// Each axis offset gets a random sign; xvar, yvar and zvar are not used after this.
		if(Random.Range(0.0f,1.0f) > 0.5f){ xvar = -xvar;}
		if(Random.Range(0.0f,1.0f) > 0.5f){ zvar = -zvar;}	
		floater.transform.position = missile.transform.position + missile.transform.forward*20;
		Vector3 initialPos = missile.transform.position;
		missile.transform.LookAt(floater.transform);	
		while(rotate)
		{
			if(ret)
			{
				rotate = false;
				yield return 0;
			}
			if(missile == null)
			{
				rotate = false;
				yield return 0;
			}
			else
			{
				floater.transform.position = Vector3.MoveTowards(floater.transform.position,finalPos,Time.deltaTime * speedMov);
				missile.transform.LookAt(floater.transform);
				missile.transform.position = Vector3.MoveTowards(missile.transform.position,finalPos,Time.deltaTime * speedMov);
				// Remaining distance is measured along the line from the start point. Under 1
				// unit, the missile faces the target, hides its mesh and leaves the loop.
				float mag1 = (finalPos - initialPos).magnitude - (missile.transform.position - initialPos).magnitude;
				
				if(mag1 < 1f)
				{
					missile.transform.LookAt(finalPos);
					rotate = false;
					MeshRenderer mr = missile.transform.GetComponent<MeshRenderer>();
					if(mr != null)
					{
						mr.enabled = false;
					}
				}
				yield return new WaitForSeconds(Time.deltaTime);
			}
		}	
		// If the loop was not aborted through ret, a final push of magnitude along the aim drives
		// the missile into the target.
		if(missile!=null && !ret)
		{
			Vector3 dir = (finalPos - missile.transform.position).normalized;
			missile.GetComponent<Rigidbody>().AddForce(magnitude*dir);
			Destroy(floater);
		}
		
	}
	
    public void Stop()
	{
	}
	
	public void startBombardment()
	{
	}
}
