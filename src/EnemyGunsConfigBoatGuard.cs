/*
 * Runs a boat guard's bow attack. Each frame it finds the player's spine, head and foot bones if
 * they are not set yet, and clears the bow and AI shoot flags. When Fire and canshoot are set and
 * the AI is in its standing fire state, it checks line of sight to the spine with a raycast. It
 * then fires a pooled arrow at a jittered point near the spine.
 */
using UnityEngine;

public class EnemyGunsConfigBoatGuard : MonoBehaviour
{

    public float probability;

	public float Damage;
	
	/// <summary>
	/// Static, so every guard shares one value, and each guard's Start sets it back to 0.7.
	/// </summary>
	public static float accuracy;
	
	public bool Fire;
	
	private Transform rootenemy;
	public Transform Playerp;
	public Transform Playerp1;

	public Transform Playerp2;

	public AudioClip resound;
	
	private int count;
	
	private GameObject dirtanddust;
	private EnemyAITimingBoatGuard animate;
	public ParticleEmitter bullet_trace;
	
	public GameObject laser;

	public bool issniper;
	private bool issniper1;

	public Vector3 playerposs;

	public float trace_distance;
	
	private AudioSource enemyGunSource;

	public ArrowPoolEnemy reference;

	// for arrow of bow and arrow enemy
	public Transform arrow;
	public Transform arrowLaunch;
	public EnemyBowAnim bowScriptEnemyref;
	public EnemyAITimingBoatGuard refOfEnemyAi;

	private RaycastHit hit;

	public bool canshoot;

	void Start()
	{
		reference = FindObjectOfType(typeof(ArrowPoolEnemy)) as ArrowPoolEnemy;

		accuracy=0.7f;//since it change the values of the player in 1st raycast collide so taking a constant global value of 
		//global accuracy frrom player weapon faces problem so taking 0.7 as of AK74 assuming as by default the 
		//guard and other enemy hold this weapon while counter part for AK47 assualt use Boat_Head_AK47.

		Damage = ArmourSystem.getEnemyWeaponDamage();
		
		enemyGunSource = GetComponent<AudioSource>();
		enemyGunSource.volume = 1f;
		enemyGunSource.clip = resound;
		
		animate=this.transform.GetComponentInParent<EnemyAITimingBoatGuard>();
		
		rootenemy=this.transform.root;
		
		GetComponent<AudioSource>().mute = false;

		canshoot = true;


		Fire = false;
	}
	
	
	void Update()
	{
		if(Playerp==null)
		{
			GameObject p = GameObject.FindGameObjectWithTag("Player");

			if(p==null)
			{
				return;
			}
			Playerp = p.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1").transform;

			Playerp1 = p.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head").transform;

			Playerp2 = p.transform.Find("Bip001/Bip001 Pelvis/Bip001 L Thigh/Bip001 L Calf/Bip001 L Foot").transform;
		}

		// Both flags are cleared every frame, so they read true only on the frame in which
		// firingenemy sets them again.
		bowScriptEnemyref.changeShootVariable(false);
		refOfEnemyAi.changeValueOfIsShoot(false);



		Debug.Log("canshoot: " + canshoot);


		if (Fire==true && refOfEnemyAi.currentBaseState.nameHash == refOfEnemyAi.fire_stand_state && canshoot)
		{
			// Cleared before the raycast, so the chance to shoot is used up even if the ray hits
			// nothing or the layer 11 check returns early.
			canshoot = false;
			
			
			if (Physics.Raycast (transform.position,Playerp.position -  transform.position, out hit)) 
			{
				if(hit.collider.gameObject.layer == 11)
				{
					// A hit on layer 11 blocks the shot, except in game type Ten or Eighteen
					// played in environment Six, where the arrow is still fired.
					if(!((PlayGameType.singlePlayGameType == SinglePlayGameType.TypeTen 
					|| PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEighteen)
						&&  PlayGameType.environmentType == EnvironmentType.EnvironmentSix))
					{
					Debug.Log("Return");
						return;
					}

				}

				firingenemy();
			}

		}
		
		
	}

	void firingenemy()
	{
		if(!this.Playerp && refOfEnemyAi.dummyTime < refOfEnemyAi.shot_time){

			return;
		}

		Vector3 shootVector;
		
		shootVector = SprayDirection(Playerp.position, accuracy);

		if(GlobalScript.ismultiplayerEnemy)// check for multiplayer mode only then this function can be changed
		{
			// In multiplayer, the damage read in Start is replaced on every shot by the value from
			// the root's enemy_script.
			Damage = transform.root.GetComponent<enemy_script>().setDamage();
		}

		GameObject newArrow = this.reference.GetPooledObject();
		newArrow.transform.position=arrowLaunch.transform.position;
		ArrowScriptEnemy script = newArrow.GetComponent<ArrowScriptEnemy>();
		script.startPos=arrowLaunch.transform.position;
		script.newPos=arrowLaunch.transform.position;
		// finalPos is a target point rather than a direction; the flight starts at arrowLaunch,
		// which is used for both the start and the current position.
		script.finalPos=shootVector;
		script.Damage=Damage;
		script.arrowshooter = 2;

		script.Initialize();

		bowScriptEnemyref.changeShootVariable(true);
		arrow.gameObject.SetActive(false);
		refOfEnemyAi.changeValueOfIsShoot(true);
	}

	/// <summary>
	/// Offsets x and y of the target point by separate uniform values in [-a, a] and leaves z as it
	/// is. With a = 0.7, a spine at (10, 2, 5) gives x in 9.3–10.7, y in 1.3–2.7 and z 5.
	/// </summary>
	Vector3 SprayDirection(Vector3 posit, float a){

		float u = Random.Range (-a, +a);
		float v = Random.Range (-a,  a );
		posit .x += u;
		posit .y += v;
		
		
		
		return posit;

	}

}
