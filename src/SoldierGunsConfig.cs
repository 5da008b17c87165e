/*
 * Fires one arrow per shot cycle for an enemy archer. Each frame it looks up the player's spine,
 * head and foot bones by path under the object tagged Player. When Fire and canshoot are both set
 * and the parent soldier_ai_timing animator is in its shoot loop, it casts a ray toward the spine.
 * If that ray hits something not on layer 11, firingenemy takes an arrow from the shared
 * ArrowPoolEnemy and aims it at a randomly offset point near the spine.
 */
using UnityEngine;
public class SoldierGunsConfig : MonoBehaviour {
	public float probability;
	public float Damage;
	/// <summary>
	/// Static, so every instance shares one spread value. Each Start sets it back to 0.7, and
	/// SprayDirection uses it as the half-width of the random offset.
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
	soldier_ai_timing animate;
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
	RaycastHit hit;
	public bool canshoot;
	
	void Start () {
		reference = FindObjectOfType(typeof(ArrowPoolEnemy)) as ArrowPoolEnemy;
		/// Assigning accuracy

		accuracy = 0.7f;
		Damage = ArmourSystem.getEnemyWeaponDamage();
		enemyGunSource = GetComponent<AudioSource>();
		enemyGunSource.volume = 1f;
		enemyGunSource.clip = resound;
		GetComponent<AudioSource>().mute = false;
		canshoot = false;
		animate = transform.GetComponentInParent<soldier_ai_timing>();
		rootenemy = transform.root;
		Fire = false;
	}
	
	void Update () {
		if (Playerp == null) {
			GameObject pObj = GameObject.FindGameObjectWithTag("Player");
			if (pObj == null)
				return;
			Playerp = pObj.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1");
			Playerp1 = pObj.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head");
			Playerp2 = pObj.transform.Find("Bip001/Bip001 Pelvis/Bip001 L Thigh/Bip001 L Calf/Bip001 L Foot");
		}
		
		// Reset to false at the start of every frame. firingenemy sets it true again only in a
		// frame that fires, so it stays true only until the next Update.
		bowScriptEnemyref.changeShootVariable(false);

		if (Fire&&animate.currentAnimatorState.nameHash==animate.soldier_shoot_loop&&canshoot==true){
			// Both flags are consumed before the ray is cast. A shot blocked by layer 11, or a ray
			// that hits nothing, is dropped rather than retried.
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

	/// Firing
	void firingenemy(){
		if(!Playerp) {
			return;
		}
		Vector3 firePoint = SprayDirection(Playerp.position, accuracy);
		
		if(GlobalScript.ismultiplayerEnemy)
		{
			// In multiplayer the damage is fetched again for each shot from the root's
			// enemy_script, replacing the ArmourSystem value set in Start.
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
		Debug.Log ("Firing Arrow");
		bowScriptEnemyref.changeShootVariable(true);
		animate.arrowEnableTime = 0.0f;

		arrow.gameObject.SetActive(false);
	}

	/// <summary>
	/// Shifts only x and y, by independent uniform amounts in [-a, a], and leaves z unchanged. With
	/// a = 0.7, a target at (10, 2, 5) could become (10.4, 1.5, 5).
	/// </summary>
	Vector3 SprayDirection (Vector3 posit, float a) {
		float pointRandomizer_X = Random.Range(-a, a);
		float pointRandomizer_Y = Random.Range(-a, a);
		posit.x = posit.x + pointRandomizer_X;
		posit.y = posit.y + pointRandomizer_Y;
		
		return posit;
	}
}
