/*
 * Fires pooled arrows at the player from a mounted enemy. Start caches the arrow pool, the parent
 * animation controller and the damage value. Update finds the player's spine, head and foot bones
 * once an object tagged Player exists. It then waits until Fire and canshoot are both set while
 * the animator is in its shoot state, consumes both flags in that frame, and casts a ray toward
 * the spine to decide whether firingenemy launches an arrow. The shoot bools that firingenemy
 * raises are lowered again at the top of the next Update, so they last one frame.
 */
using UnityEngine;

public class VHorseEnemyGunConfig : MonoBehaviour {
	public float probability;
	public float Damage;
	/// <summary>
	/// Static, so all instances share it, and each Start sets it back to 0.7.
	/// </summary>
	public static float accuracy;
	public bool Fire;
	private Transform rootenemy;
	public Transform Playerp;
	public Transform Playerp1;
	public Transform Playerp2;
	public AudioClip resound;
	int count;
	GameObject dirtanddust;
	VkSoldierAnimController animate;
	public ParticleEmitter bullet_trace;
	public GameObject laser;
	public bool issniper;
	bool issniper1 = false;
	public Vector3 playerposs;
	public float trace_distance;

	private AudioSource enemyGunSource;
	public ArrowPoolEnemy reference;
	public Transform arrow;
	public bool canshoot = true;
	RaycastHit hit;
	public EnemyBowAnim bowScriptEnemyref;
	public Transform arrowLaunch;



	void Start () {
		reference = (ArrowPoolEnemy) FindObjectOfType(typeof(ArrowPoolEnemy));
		accuracy = 0.7f;
		Damage = ArmourSystem.getEnemyWeaponDamage ();
		canshoot = false;
		enemyGunSource = this.GetComponent<AudioSource>();
		enemyGunSource.volume = 1;
		enemyGunSource.clip = resound;
		GetComponent<AudioSource>().mute = false;
		animate = transform.GetComponentInParent<VkSoldierAnimController>();
		rootenemy = transform.root;
		Fire = false;
	}
	
	void Update() {
		if (this.Playerp == null) {
			GameObject playerGameobject = GameObject.FindGameObjectWithTag ("Player");
			if (playerGameobject == null)
				return;
			Playerp = playerGameobject.transform.Find ("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1");
			Playerp1 = playerGameobject.transform.Find ("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head");
			Playerp2 = playerGameobject.transform.Find ("Bip001/Bip001 Pelvis/Bip001 L Thigh/Bip001 L Calf/Bip001 L Foot");
		}
		
		bowScriptEnemyref.changeShootVariable (false);
		animate.changeValueOfIsShoot (false);
		if (this.Fire) {
			if (animate.currentAnimatorState.nameHash == animate.horseman_shoot && this.canshoot) {

				this.canshoot = false;
				this.Fire = false;
				// No arrow is fired when the ray hits nothing, or when the first collider it hits
				// is on layer 11.
				if (Physics.Raycast (transform.position, Playerp.position - transform.position, out hit)) {
					if (hit.collider.gameObject.layer == 11) {
						return;
					}
					firingenemy ();
				}
			}
		}



	}





	void firingenemy() {
		if (!Playerp)
			return;		
		Vector3 direction = Playerp.position;


		direction = SprayDirection (direction, accuracy);
		if (GlobalScript.ismultiplayerEnemy) {
			Damage = transform.root.GetComponent<enemy_script> ().setDamage ();
		}

		GameObject A_arrow1=reference.GetPooledObject ();
		A_arrow1.transform.position = arrowLaunch.transform.position;
		ArrowScriptEnemy arrowscript = A_arrow1.GetComponent<ArrowScriptEnemy>();
		arrowscript.startPos = arrowLaunch.transform.position;
		arrowscript.newPos = arrowLaunch.transform.position;
		arrowscript.finalPos = direction;
		arrowscript.Damage = Damage;
		arrowscript.arrowshooter=2;
		arrowscript.Initialize();
		// These stay true only until the next Update, which sets both back to false before it
		// checks Fire.
		bowScriptEnemyref.changeShootVariable (true);
		arrow.gameObject.SetActive (false);
		animate.changeValueOfIsShoot (true);
	}
	
	/// <summary>
	/// Shifts only x and y by up to a in either direction; with a of 0.7, a target at (10, 2, 5)
	/// can land anywhere from (9.3, 1.3, 5) to (10.7, 2.7, 5).
	/// </summary>
	Vector3 SprayDirection(Vector3 posit, float a) {
		float r = Random.Range(-a, a);
		float s = Random.Range(-a, a);
		posit.x = posit.x + r;
		posit.y = posit.y + s;
		return posit;
	}
}
