/*
 * Fires pooled arrows for soldiers driven by VSoldierAiTiming, and only while rotatespine.died is
 * false. When Fire and canshoot are set in the base state fire_stand_state_shoot, a ray is cast at
 * the player's spine. If it hits something not on layer 11, firingenemy launches an arrow at a
 * randomly offset point near the spine. It also marks the shot on the bow and the AI timing
 * script.
 */
using UnityEngine;

public class VEnemyGunsConfig : MonoBehaviour {
	public float probability;
	public float Damage;
	/// <summary>
	/// Static and separate from the accuracy field of SoldierGunsConfig. Every Start resets it to
	/// 0.7.
	/// </summary>
	public static float accuracy; /// Accuracy of enemy soldier
	public bool Fire;
	
	Transform rootenemy;
	public Transform Playerp;
	public Transform Playerp1;
	public Transform Playerp2;
	public AudioClip resound;
	
	int count;
	GameObject dirtanddust;
	VSoldierAiTiming animate;
	public ParticleEmitter bullet_trace;
	public GameObject laser;
	public bool issniper;
	bool issniper1;
	public Vector3 playerposs;
	public float trace_distance;
	
	AudioSource enemyGunSource;

	public ArrowPoolEnemy reference;
	public Transform arrow;
	public Transform arrowLaunch;
	public EnemyBowAnim bowScriptEnemyref;
	public bool canshoot;
	RaycastHit hit;
	void Start () {

		reference = FindObjectOfType(typeof(ArrowPoolEnemy)) as ArrowPoolEnemy;
		/// Assigning accuracy

		accuracy = 0.7f;
		Damage = ArmourSystem.getEnemyWeaponDamage();
		canshoot = false;
		enemyGunSource = GetComponent<AudioSource>();
		enemyGunSource.volume = 1f;
		enemyGunSource.clip = resound;
		GetComponent<AudioSource>().mute = false;
		animate = transform.GetComponentInParent<VSoldierAiTiming>();
		rootenemy = transform.root;
		Fire = false;
	}
	
	void Update () {
		if(rotatespine.died==false){
		if (Playerp == null) {
			GameObject pObj = GameObject.FindGameObjectWithTag("Player");
			if (pObj == null)
				return;

			Playerp = pObj.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1");
			Playerp1 = pObj.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head");
			Playerp2 = pObj.transform.Find("Bip001/Bip001 Pelvis/Bip001 L Thigh/Bip001 L Calf/Bip001 L Foot");
		}
		
			// Both shoot flags are reset every frame. firingenemy sets them true only in a frame
			// that fires, so they stay true only until the next Update.
			bowScriptEnemyref.changeShootVariable(false);
			animate.changeValueOfIsShoot(false);
			if (Fire&&animate.currentBaseState.nameHash==animate.fire_stand_state_shoot&&canshoot==true){
				// The flags are consumed before the ray test, so a blocked shot, or a ray that
				// hits nothing, is not retried.
				canshoot =false;
				Fire = false;
				if(Physics.Raycast(transform.position, Playerp.position - transform.position ,out hit))
				{
					if (hit.collider.gameObject.layer == 11)
					{
						return;
					}
					firingenemy();
				}
			}
		}
	}

	/// Firing
	void firingenemy(){
		if(!Playerp) {
			return;
		}
		Vector3 firePoint = SprayDirection(Playerp.position, accuracy);
		
		if(GlobalScript.ismultiplayerEnemy)
		{
			// In multiplayer, the damage is fetched per shot from the root's enemy_script instead
			// of using the ArmourSystem value set in Start.
			Damage =transform.root.GetComponent<enemy_script>().setDamage();
		}
		GameObject GO = reference.GetPooledObject();
		GO.transform.position = arrowLaunch.transform.position;
		ArrowScriptEnemy script = GO.GetComponent<ArrowScriptEnemy>();
		script.startPos = arrowLaunch.transform.position;
		script.newPos = arrowLaunch.transform.position;
		script.finalPos = firePoint;
		script.Damage = Damage;
		
		script.arrowshooter = 2;
		script.Initialize();
		bowScriptEnemyref.changeShootVariable(true);
		arrow.gameObject.SetActive(false);
		animate.changeValueOfIsShoot(true);
		animate.arrowEnableTime = 0.0f;
	}

	/// <summary>
	/// Offsets x and y each by a uniform amount in [-a, a] and leaves z alone. With a = 0.7 the aim
	/// point lands within a 1.4 by 1.4 square around the spine.
	/// </summary>
	Vector3 SprayDirection (Vector3 posit, float a)
	{
		float pointRandomizer_X = Random.Range(-a, a);
		float pointRandomizer_Y = Random.Range(-a, a);
		posit.x = posit.x + pointRandomizer_X;
		posit.y = posit.y + pointRandomizer_Y;
		
		return posit;
	}	

}
