using UnityEngine;

/// <summary>
/// Like the boat guard's firing, but with no line-of-sight raycast. It waits for the base-layer
/// transition to end and aims without spread while the player ducks.
/// </summary>
public class Enemyt14Firing : MonoBehaviour

{
    public float probability;

	public float Damage;
	
	public static float accuracy;
	
	public bool Fire;
	
	private Transform rootenemy;
	public Transform Playerp;
	public Transform Playerp1;

	public Transform Playerp2;

	public AudioClip resound;
	
	private int count;
	
	private GameObject dirtanddust;
	private BoatT14EnemyAITiming animate;
	public ParticleEmitter bullet_trace;
	
	public GameObject laser;

	public bool issniper;
	private bool issniper1;

	public Vector3 playerposs;

	public float trace_distance;
	
	private AudioSource enemyGunSource;
	
	public int totalBoats;
	
	/// <summary>
	/// Start sets this false, so nothing fires until it is set true again.
	/// </summary>
	public bool canshoot = true;
	

	public ArrowPoolEnemy reference;

	// for arrow of bow and arrow enemy
	public Transform arrow;
	public Transform arrowLaunch;
	public EnemyBowAnim bowScriptEnemyref;
	public BoatT14EnemyAITiming refOfEnemyAi;

	
	void Start()
	{
		reference = FindObjectOfType(typeof(ArrowPoolEnemy)) as ArrowPoolEnemy;

		accuracy=0.7f;//since it change the values of the player in 1st raycast collide so taking a constant global value of 
		//global accuracy frrom player weapon faces problem so taking 0.7 as of AK74 assuming as by default the 
		//guard and other enemy hold this weapon while counter part for AK47 assualt use Boat_Head_AK47.

		Damage = 100;
		
		
		canshoot = false;

		// Copies the boat count once at Start. Later changes to the scene total are not seen.
		totalBoats = BoatGenerator.totalBoatsInTheScene;

		
		animate=this.transform.GetComponentInParent<BoatT14EnemyAITiming>();
		
		rootenemy=this.transform.root;
		
		Fire = false;
	}
	
	
	void Update()
	{
		
		// A static flag, so one death stops the firing of every instance.
		if(rotatespine.died)
		{
			return;
		}

		if(Playerp==null )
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


		bowScriptEnemyref.changeShootVariable(false);
		refOfEnemyAi.changeValueOfIsShoot(false);

		// Layer 0 must be out of any transition, so an arrow only leaves once the fire pose is
		// settled.
		if (Fire==true && refOfEnemyAi.currentBaseState.nameHash == refOfEnemyAi.fire_stand_state && !refOfEnemyAi.anim.IsInTransition(0) && canshoot)
		{
			canshoot = false;
			firingenemy();
		}
		
		
	}

	void firingenemy()
	{
		
		if(!this.Playerp){
			return;
		}

		
		Vector3 shootVector;
		if(!HUD.duckCheck){
			shootVector = SprayDirection(Playerp.position, accuracy);
		}
		else{
			// While ducking, the aim is exactly one unit above the spine, with no spread.
			shootVector = Playerp.position + new Vector3(0,1,0);
		}
		
		
		// In multiplayer the root's damage replaces the fixed 100 for each shot.
		if(GlobalScript.ismultiplayerEnemy)// check for multiplayer mode only then this function can be changed
		{
			Damage = transform.root.GetComponent<enemy_script>().setDamage();
		}

		
		
		// The pool supplies and reuses the arrow. Every field below is set again because of that
		// reuse.
		GameObject newArrow = this.reference.GetPooledObject();
		
		Debug.Log("arrowfire here****"+newArrow);
		newArrow.transform.position=arrowLaunch.transform.position;
		ArrowScriptEnemy script = newArrow.GetComponent<ArrowScriptEnemy>();
		script.startPos=arrowLaunch.transform.position;
		script.newPos=arrowLaunch.transform.position;
		script.finalPos=shootVector;
		script.Damage=Damage;
		script.arrowshooter = 2;

		script.Initialize();

		
		bowScriptEnemyref.changeShootVariable(true);

		arrow.gameObject.SetActive(false);
		
		refOfEnemyAi.changeValueOfIsShoot(true);

	}

	Vector3 SprayDirection(Vector3 posit, float a){

		float u = Random.Range (-a, +a);
		float v = Random.Range (-a,  a );
		posit .x += u;
		posit .y += v;
		
		
		
		return posit;

	}

}
