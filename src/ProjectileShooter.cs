using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Keeps a fixed pool of projectile instances and fires one per shot; OnProjectileHit is raised
/// once the last shot's travel time has elapsed.
/// </summary>
public class ProjectileShooter : MonoBehaviour
{
	public GameObject arrowPrefab;// Attack projectile

	public event System.Action OnProjectileHit;// Event manager for enemy units sub/unsub to the projectiles

	public Transform startPosition;// For viewing in inspector
	public Vector3 targetPosition; // For viewing in inspector
	public float numOfProjectiles;// For viewing in inspector
	public float travelTime;// For viewing in inspector

	private float waitTime;
	public float delayTime;
	public Transform arrowInstance; 
	public GameObject explosionInstance;

	private GameObject projectiles;
	private GameObject projectileContainerObject;
	private GameObject explosionContainer;

	public GameObject flashExplosionAtCannon;

	public List<Transform> arrows = new List<Transform>();
	public List<GameObject> explosions = new List<GameObject>();
	private List<ProjectileStraight> projectileStraight = new List<ProjectileStraight> ();
	public Vector3 originalTargetPosition;
	private 	List<MortarFire> mortarFires = new List<MortarFire> ();
	private MortarFire firing;

	/// <summary>
	/// Both pool lookups scan exactly this many slots, so it must not exceed the number of arrows
	/// created in Start or explosions added to the explosion list.
	/// </summary>
	public int MAX_PROJECTILES = 6;
	public GameObject frontCannon;

	public float DelayTime {
		get { return delayTime; }
		set { delayTime = value; }
	}

	public float NumOfProjectiles {
		get { return numOfProjectiles; }
		set { numOfProjectiles = value; }
	}


	// Use this for initialization
	void Start ()
	{
		// The lists are recreated here, so anything added before Start is dropped.
		projectileStraight = new List<ProjectileStraight> ();
		mortarFires = new List<MortarFire> ();

		if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Catapult) {

			if (SceneLoader.isLowerEndDevice == true)
				arrowPrefab = Resources.Load ("Particles/PlayerCatapultEffectPrefabVj_Low") as GameObject;
			else
				arrowPrefab = Resources.Load ("Particles/PlayerCatapultEffectPrefabVj") as GameObject;
		} else if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Spear) {
			if (SceneLoader.isLowerEndDevice == true)
				arrowPrefab = Resources.Load ("Particles/PlayerSpearPrefabVJ_Low") as GameObject;
			else
				arrowPrefab = Resources.Load ("Particles/PlayerSpearPrefabVJ") as GameObject;
		}

		// The pool is filled once and never grows; when every arrow is active, a shot returns null
		// instead of creating a new one.
		for (int i = 0; i < MAX_PROJECTILES; i++)
		{
			
			CreateArrow();

		}
		// The shot's hit, raised once its travel time is over, tells the MortarFire that fired it
		// what it hit, so that its explosion runs.
		SubscribeToEvent(() => { firing.hitObjectInfo = hitInfoObj != null ? hitInfoObj.GetComponent<Collider>() : null; firing.hitHappened = true; });
	}

	/// <summary>
	/// Creates the arrow for the pool. FOR THE MAIN VIEW.
	/// </summary>
	private void CreateArrow()
	{
		GameObject arrow = Instantiate(arrowPrefab) as GameObject;

		projectileStraight.Add(arrow.GetComponent<ProjectileStraight>());
		mortarFires.Add(arrow.GetComponent<MortarFire>());

		// A pooled arrow starts inactive, and an inactive arrow is what GetArrowFromPool treats as
		// free.
		ArrowRendererToggle(arrow.transform, false);

		arrows.Add(arrow.transform);
	}

	/// <summary>
	/// Creates a very brief explosion for the cannon periad.
	/// </summary>
	/// <param name="parent">Parent.</param>
	private void CreateExplosion(Transform parent){

		GameObject explosion = Instantiate(flashExplosionAtCannon) as GameObject;

		// The flash is parented so it follows the given transform while it plays.
		explosion.transform.parent = parent;

		// It starts inactive so GetExplosionFromPool sees it as available.
		explosion.SetActive(false);

		explosions.Add(explosion);

	}
	/// <summary>
	/// Returns the index of an inactive arrow in the pool, or -1 if none is available.
	/// </summary>
	private int GetArrowFromPool()
	{
		// Also stores the chosen arrow in arrowInstance, which FireProjectile later passes to
		// FireMortarOnce.
		for (int i = 0; i < MAX_PROJECTILES; i++)
		{
			if (!arrows[i].gameObject.activeInHierarchy)
			{
				arrowInstance = arrows[i];

				if (arrowInstance == null)
				{
					return -1;
				}
				return i;
			}
		}

		return -1;
	}

	/// <summary>
	/// Returns a container of the quee of explosions.
	/// </summary>
	private GameObject GetExplosionFromPool()
	{
		// Indexes explosions up to MAX_PROJECTILES, so the explosion list needs at least that many
		// entries or this throws.
		for (int i = 0; i < MAX_PROJECTILES; i++)
		{
			if (!explosions[i].gameObject.activeInHierarchy)
			{
				explosionInstance = explosions[i];

				if (explosionInstance == null)
				{
					return null;
				}
				return explosionInstance;
			}
		}

		return null;
	}

	/// <summary>
	/// Purges the pool.
	/// </summary>
	private void PurgeArrowPool()
	{
		StopAllCoroutines();
		DestroyImmediate(projectiles);
	}


	/// <summary>
	/// Will set visibility of an arrow on or off.
	/// </summary>
	/// <param name="arrow"></param>
	/// <param name="value"></param>
	public void ArrowRendererToggle(Transform arrow, bool value)
	{
		if (arrow != null)
		{
            arrow.gameObject.SetActive(value);
		}
	}


	/// <summary>
	/// Records a subscriber to the onProjectile hit event
	/// </summary>
	/// <param name="onHit"></param>
	public void SubscribeToEvent(System.Action onHit)
	{
		OnProjectileHit += onHit;
	}

	/// <summary>
	/// Unsubscribes an erroneous event
	/// </summary>
	/// <param name="onHit"></param>
	public void UnsubscribeFromEvent(System.Action onHit)
	{
		OnProjectileHit -= onHit;
	}

	/// <summary>
	/// Fires an arrow and creates and impact on the site and calls the head of the coroutine for destroying it
	/// </summary>
	/// <param name="_start"></param>
	/// <param name="_target"></param>
	public void FireArrow(Transform _start, Vector3 _target,float damage)
	{

		// Defaults: attacker 0, no rock, a real shot, speed 100, not damagable, max damage 50, no
		// centre hit, not the first cannon.
		FireProjectile ( _start, _target,0,false,false,100,false,50,false,false,damage);
	}
	public void FireArrow(Transform _start, Vector3 _target)
	{

		FireProjectile(_start, _target,0,false,false,100,false,50,false,false);
	}


	/// <summary>
	/// FireProjectile using mortar script
	/// </summary>
	/// <returns>The projectile.</returns>
	/// <param name="_start">Start.</param>
	/// <param name="_target">Target.</param>
	/// <param name="attackerId">Attacker identifier.</param>
	/// <param name="hittingRock">If set to <c>true</c> hitting rock.</param>
	public GameObject FireProjectile(Transform _start, Vector3 _target,int attackerId,bool hittingRock, bool dummyFire, float speede, bool isDamagable, float maxDamage, bool isCenterHit, bool isFirstCannon,float damage)
	{
		//Setting up the positions and direction of our projectile
		newPos = _start.position;
		oldPos = newPos;

		// Unit direction to the target. If the target equals the start, this divides by a zero
		// magnitude and produces NaN components.
		dir = (_target - newPos) / (_target - newPos).magnitude;

		startPosition = _start;
		targetPosition = _target;
		originalTargetPosition = targetPosition;

		int index = GetArrowFromPool();

		// A dummy shot always reuses slot 0, even when that arrow is already in flight, and skips
		// the pool check.
		if (dummyFire)
			index = 0;

		if (index == -1)
		{
			return null;
		}
		
		// The travel time is distance / speed, for example 20 units at speed 10 gives 2 seconds
		// until the hit event fires in Update.
		travelTime = projectileStraight[index].FireProjectile (startPosition, targetPosition);
		velocity = dir * projectileStraight[index].speed;
		// Every shot overwrites the pending delay, so when shots overlap only the latest one
		// raises OnProjectileHit.
		triggerDelay = travelTime;
		triggerEvent = true;

		// A dummy shot is placed and made visible but has no damage set and no FireMortarOnce
		// coroutine started.
		if (dummyFire == true)
			return mortarFires[index].transform.gameObject;

		if (frontCannon != null) {
			
			
			// The start is set 0.2 above the front cannon, the same height on every shot.
			startPosition.position = new Vector3 (startPosition.position.x, frontCannon.transform.position.y + 0.2f, startPosition.position.z);
		}
		mortarFires[index].damage=damage;
		firing = mortarFires[index];


	  // The coroutine runs on the MortarFire component, so it stops if that object is disabled,
	  // not when this shooter is disabled.
	  mortarFires[index].StartCoroutine (
			mortarFires[index].FireMortarOnce (arrowInstance, travelTime, attackerId, hittingRock, isDamagable, maxDamage,isCenterHit, isFirstCannon,hitInfoObj)
		);

		return mortarFires[index].transform.gameObject;

	}	public GameObject FireProjectile(Transform _start, Vector3 _target,int attackerId,bool hittingRock, bool dummyFire, float speede, bool isDamagable, float maxDamage, bool isCenterHit, bool isFirstCannon)
	{
		//Setting up the positions and direction of our projectile
		newPos = _start.position;
		oldPos = newPos;

		dir = (_target - newPos) / (_target - newPos).magnitude;

		startPosition = _start;
		targetPosition = _target;
		originalTargetPosition = targetPosition;

		int index = GetArrowFromPool();

		if (dummyFire)
			index = 0;

		if (index == -1)
		{
			return null;
		}
		
		travelTime = projectileStraight[index].FireProjectile (startPosition, targetPosition);
		velocity = dir * projectileStraight[index].speed;
		triggerDelay = travelTime;
		triggerEvent = true;

		if (dummyFire == true)
			return mortarFires[index].transform.gameObject;

		if (frontCannon != null) {
			
			
			startPosition.position = new Vector3 (startPosition.position.x, frontCannon.transform.position.y + 0.2f, startPosition.position.z);
		}
		firing = mortarFires[index];


		mortarFires[index].StartCoroutine (
			mortarFires[index].FireMortarOnce (arrowInstance, travelTime, attackerId, hittingRock, isDamagable, maxDamage,isCenterHit, isFirstCannon,hitInfoObj)
		);

		return mortarFires[index].transform.gameObject;

	}

	public bool explosionDone;
	/// <summary>
	/// Place the flash explosion at the cannon nozzles at once. Generate from an object pool
	/// </summary>
	private void CannonFlashExplosion(){

		GameObject flash = GetExplosionFromPool ();

		if (flash) {
			flash.SetActive (true);

			// The flash goes to the start position of the most recent shot.
			flash.transform.position = startPosition.position;
			flash.transform.localRotation = Quaternion.Euler (320, 0, 0);

			ParticleSystem[] systems = flash.GetComponentsInChildren<ParticleSystem> ();

			for (int i = 0; i < systems.Length; i++) {
				systems [i].Clear ();
				systems [i].Play ();
			}

			// StartCoroutine fails on an inactive object; if it is skipped, the flash stays active
			// and never returns to the pool.
			if (gameObject.activeInHierarchy) {

				StartCoroutine (ToggleFlashExplosion (flash));
			}
		}
	}


	/// <summary>
	/// Turn this cannon flash explosion effect off after a while so it returns to the pool.
	/// </summary>
	/// <returns>The effect.</returns>
	/// <param name="explosionObject">Explosion object. Cannon flash explosion play explostion play particle emitter</param>
	IEnumerator ToggleFlashExplosion(GameObject explosionObject){

		// The flash stays out of the pool for 3.5 seconds, long enough for its particles to
		// finish.
		yield return new WaitForSeconds (3.5f);

		explosionObject.SetActive (false);
	}

	public bool machinefire;
	public float timer;

	void Update(){

		if(machinefire){ //Delay the particle explosions a little before turning off.
			timer += Time.deltaTime;
		
			// machinefire and explosionDone stay true for about one second after a hit, then both
			// are reset.
			if (timer > 1f) {
				timer = 0f;
				machinefire = false;
				explosionDone = false;
			}
		}

		//Output the projectile impact side effects an instance later after hitting. To ensure that the raycast collider detects the collider
		//which collidelabel.cs then grabs for health recuction
		if (triggerEvent) {
			triggerDelay -= Time.deltaTime;

			if (triggerDelay <= 0) {
				machinefire = true;
				explosionDone = true;
				triggerEvent = false;

				// The null check avoids an exception when nobody has subscribed.
				if (OnProjectileHit != null)
				{
					OnProjectileHit();//Trigger events for unit damage
				}

			}
		}

	}



	bool triggerEvent;
	float triggerDelay;
	/// <summary>
	/// Declare the hit info gameobject. Asigned by MortarFire.cs. Important that it is not overwritten!
	/// </summary>
	public GameObject hitInfoObj;

	private Vector3 newPos;
	private Vector3 velocity;
	private Vector3 dir;
	private Vector3 oldPos;
	public RaycastHit hit;
	public LayerMask layerMask;
}
