/*
 * Plays a random "he is there" voice clip from the position of one randomly chosen enemy. The clip
 * repeats after 20–25 seconds while that enemy is idle, as long as the mission-start voice is
 * silent and no splash is showing. This object follows that enemy every frame so the clip is heard
 * from there.
 */
using UnityEngine;

public class EnemySounds : MonoBehaviour
{
	public AudioClip[] heIsThere;

	public Transform enemyposition;
	public Transform me;
	
	public GameObject helicopter;	
	public enemy_ji Enemy_ji;
	
	
	private int wavecount;
	private int wavenum;
	private int j;
	private int k;
	private int l;
	
	enemy_ai_timimg Enemyscript;
	
	bool snipersound;
	bool idlestate;
	bool killH;
	
	public FirstAnimatorScript playerScript;
	
	private float timer = 0;
	private float randvalue = 0;

	bool headdownvar = false;
	bool heisvar = false;
	bool duckvar = false;

	
	private AudioSource backgroundvoice;
	void Start()
	{
		
		helicopter=GameObject.Find("EnemyHeli");
	
		Enemy_ji=((GameObject)Camera.main.transform.parent.gameObject).GetComponent<enemy_ji>();
		me = transform;
		
		wavecount =levelwavescript.wave_num;
		wavenum=levelwavescript.wave_num;

		playerScript = GameObject.Find("hide idle2").GetComponent<FirstAnimatorScript>();

		backgroundvoice = GameObject.Find("Camera/d_missionstart(Clone)").transform.GetComponent<AudioSource>();
		
		randvalue = Random.Range(20f,25f);
		
	}
	
	void Update()
	{
		if(GlobalScript.ismultiplayerEnemy)
		{
			return;
		}

		//check for demo scene
		if(GlobalScript.isStartDemo)
		{
			return;
		}

		if(enemy_ji.not_dead_yet)
		{
			return;
		}
		
		if(enemyposition==null)	// find
		{
			
			// The int overload of Random.Range excludes its upper bound, so this tries realenemy11
			// to realenemy16, one name per frame, until one is found.
			int enemynumber = Random.Range(11,17);
			GameObject target = GameObject.Find("realenemy"+enemynumber+"(Clone)");
			if(target!=null)
			{
				
				enemyposition = target.transform;
				Enemyscript = enemyposition.GetComponent<enemy_ai_timimg>();
			}
		}
		else
		{		
			
			timer+=Time.deltaTime;
			
			if(Enemyscript!=null)
			{
				if(timer > randvalue && Enemyscript.isidle)
				{
					
					if(!backgroundvoice.isPlaying)
					{							

						if(!	GetComponent<AudioSource>().isPlaying
						 && (SceneLoader.Instance.splash == null))
						{
							GetComponent<AudioSource>().volume = 0.5f;
							GetComponent<AudioSource>().PlayOneShot(heIsThere[Random.Range(0, heIsThere.Length)]);
							j=0;
							timer = 0;
							randvalue = Random.Range(20f,25f);

							Enemyscript.waver = true;
						}
					}
					else 
					{
						// While the mission voice plays, the timer is set to 10, so the next try
						// comes about 10–15 seconds later instead of after a full interval.
						timer = 10;
					}
				}
			}
			
			// Keeps this sound source on the chosen enemy so the clip seems to come from it.
			me.position = enemyposition.position;
			
		}
		
		
		

		
	}

}
