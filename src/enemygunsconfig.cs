/*
 * Drives a ranged enemy's shot. Update finds the Player-tagged object, caches its spine, head and
 * foot bones, and clears the shoot flags each frame. It calls firingenemy when Fire is set and the
 * animator is in the standing-fire state. Type 1 launches a pooled arrow toward a jittered spine
 * point; type 2 throws through ProjectileShooter after a short delay. Accuracy is static, so each
 * instance's Start overwrites it for all.
 */
using UnityEngine;
using System.Collections;
public class enemygunsconfig: MonoBehaviour {
	public float probability;
	public float Damage;

	public static float accuracy;
	public bool Fire;
	private Transform rootenemy;
	public Transform Playerp;
	public Transform Playerp1;
	public Transform Playerp2;
	private int count;
	
	
	private GameObject dirtanddust;
	private enemy_ai_timimg animate;
	
	public ParticleEmitter bullet_trace;
	public GameObject laser;
	public bool issniper;
	private bool issniper1;
	public Vector3 playerposs;
	public float trace_distance;

	public ArrowPoolEnemy reference;
	public Transform arrow;
	private ProjectileShooter projectileShooter;

	public EnemyBowAnim bowScriptEnemyref;
	
	
	public enemy_ai_timimg refOfEnemyAi;
	public bool canshoot=true;

	void Start ()
	{
		reference =GameObject.FindObjectOfType(typeof(ArrowPoolEnemy))as ArrowPoolEnemy;
		// The spread radius is a random 0 to 0.5 world units. Because it is static, the last enemy
		// to start sets it for all.
		accuracy=Random.Range(0.0f,0.5f);
		Damage=ArmourSystem.getEnemyWeaponDamage();
		animate=transform.root.GetComponent<enemy_ai_timimg>();
		rootenemy=transform.root;
		// Only type 2 looks up the ProjectileShooter, which SpearThrow depends on.
		if(refOfEnemyAi.enemytype == 2)
		{
			projectileShooter=arrow.GetComponent<ProjectileShooter>();
		}
		Fire=false;
	}
	void Update()
	{	
		if(Playerp==null)
		{
			GameObject player=GameObject.FindGameObjectWithTag("Player");
			if(player==null)
			{
				return;
			}
			// These bone paths must match the player rig; if Find returns null, reading transform
			// throws.
			Playerp=player.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1").transform;
			Playerp1=player.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head").transform;
			Playerp2=player.transform.Find("Bip001/Bip001 Pelvis/Bip001 L Thigh/Bip001 L Calf/Bip001 L Foot").transform;
		}
		if (refOfEnemyAi.enemytype == 1) {
						bowScriptEnemyref.changeShootVariable (false);
		}
		refOfEnemyAi.changeValueOfIsShoot (false);

		if(Fire && refOfEnemyAi.currentBaseState.nameHash  == refOfEnemyAi.fire_stand_state)
		{
			// canshoot is only cleared here, so each true value allows one shot. Something must
			// set it back before the next shot.
			if(canshoot)
			{
				canshoot=false;
			}
			else
			{
				return;
			}
			firingenemy();
		}

	}
	
	void firingenemy()
	{
		if(!Playerp)
		{
			return;
		}
		Vector3 dir = SprayDirection(Playerp.position,accuracy);

		if (refOfEnemyAi.enemytype == 1) {
			if(GlobalScript.ismultiplayerEnemy)
			{
				Damage=MainBotGunConfig.Damage_Sq;
			}
			// The pooled arrow starts at the held arrow's position and flies toward the jittered
			// point. arrowshooter is 2 here and 1 in enemygunsconfigEnemy.
			GameObject obj = reference.GetPooledObject();
			obj.transform.position=arrow.transform.position;
			ArrowScriptEnemy arrowScript=obj.GetComponent<ArrowScriptEnemy>();
			arrowScript.startPos=arrow.transform.position;
			arrowScript.newPos=arrow.transform.position;
			arrowScript.finalPos=dir;
			arrowScript.Damage=Damage;
			arrowScript.arrowshooter=2;
			arrowScript.Initialize();
		
			bowScriptEnemyref.changeShootVariable (true);
			arrow.gameObject.SetActive(false);
			refOfEnemyAi.changeValueOfIsShoot (true);
		} 
		else if(refOfEnemyAi.enemytype == 2)
		{
			refOfEnemyAi.changeValueOfIsShoot (true);
			StartCoroutine (SpearThrow(dir));
		}
	}
	
	private Vector3 SprayDirection(Vector3 posit,float a)
	{
		// The angle runs from 0 to about a quarter turn, so both offsets are zero or positive.
		// With a 0.5 and angle 0, the point moves 0.5 along x only; z is never changed.
		float angle=Random.Range(0,1.57f);
		
		
		float x=a* Mathf.Cos(angle);
		float y=a * Mathf.Sin(angle);
		
		posit.x=posit.x+x;
		posit.y=posit.y+y;
		
		return posit;
	}

	IEnumerator SpearThrow(Vector3 direct)
	{
		// The throw waits 0.3 seconds, then hides the held spear and fires it with the Damage
		// value read at that moment.
		yield return new WaitForSeconds(0.3f);
		arrow.gameObject.SetActive(false);			
		projectileShooter.FireArrow (arrow, direct, Damage);
	}

}
