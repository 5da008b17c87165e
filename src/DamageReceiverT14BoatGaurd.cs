/*
 * Tracks a boat guard's hit points and turns hits into a ragdoll death. Damage arrives through
 * ApplyDamage, or through the directHit and guardDeath flags that Update polls each frame. Either
 * death path flags the animation script, awards kill experience and may clear the static ragdoll
 * pool shared by all guards. It then starts the waiting coroutine, which hands off to
 * RagdoLLinstantiatorNEW and, for non-helicopter guards, destroys the guard a frame later.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Rigidbody))]
[System.Serializable]
public class DamageReceiverT14BoatGaurd : MonoBehaviour {
	
	
	public int hitPoints;
	
	// optionally, do something special when the weapon has hit 0%
	public float detonationDelay = 3;
	
	public Transform explosion;
	public int maxhitpoint;
	public bool fireBack;
	public static  bool stat = false;
	public bool iss = false;
	public Vector3 playerDir;
	public GameObject deadReplacement;
	public Transform player;
	public bool alive = true;
	
	//For analysing head variable
		public Transform headt;
	public bool ekvariable=false;
	private bool checkk = true;
	public bool show=false;
	//
	// The copy variable is used for transferring the value of STAT variable to next scene
	//
	public bool copy = false;
	
	public static int deathcount;
	public static bool deaddestroy=false;
	public static bool dead = true;
	public static bool isalive = true;
	public static int length = 1;
	public  bool head = false;
     public AudioSource hitsource;
     public AudioClip[] hitsounds;
     
     /// <summary>
     /// Static pool shared by every guard: setReference fills it, and clean destroys its entries
     /// and rebuilds it at size length.
     /// </summary>
     public static GameObject[] ragdoll;
	public float distance = 50.0f;
     public AudioClip[] deathsounds;
	 
	 public Transform healthbar; 
     public GameObject redbar;
     public GameObject greenbar;
     public GameObject blackbar;
     public bool isEnemyHeli;
     public Transform fallingPos;
     public WaterSplashOnEnemyFalling waterSplashOnEnemyFallingRef;
     public BoatT14EnemyAITiming boatGuardAnim;
     private DamageReceiverBoat boat;
     
     public float _barX;
    public float _barY;
    public float _healthValueMultiplier;//Added multiplier to increase the value of green health
     public float _barWidth;
   	public GameObject _healthBarObj;
	
	public float explodeDamage = 0;
	public float damage;
	public bool doDamage;
	public bool directHit;
	private float range;
	CatapultTriggerEnter catapultTriggerEnter;
	public explosion explos;
	
	public bool guardDeath = false;
	public Texture2D health_green;
	public Texture2D health_black;

	public virtual void Start ()
	{
		// Full health comes from the weapon settings and is copied into hitPoints a few lines
		// below.
		maxhitpoint=WeaponDetails.enemiesHealth();
		doDamage = false;
		hitPoints=maxhitpoint;
		fireBack=false;
		doDamage = false;
		directHit = false;
		boatGuardAnim=(BoatT14EnemyAITiming)GetComponent(typeof(BoatT14EnemyAITiming));
		boat = (DamageReceiverBoat)transform.root.GetComponent(typeof(DamageReceiverBoat));
		head=false;
		// The player is looked up by object name, so Start throws if no object of that name is in
		// the scene.
		player = GameObject.Find("hide idle2").transform;
		ekvariable=false;
		show=false;
		if (SceneLoader.isLowerDevice)
		headt = player.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Neck/Bip01 Head").transform;

	}
	public virtual void Update (){
		copy = stat;
		
		// While iss is set (between the Die call and destruction in waiting), the head sphere
		// collider on the player is shrunk to zero radius.
		if(iss && !isEnemyHeli){
				SphereCollider sphere = (headt.GetComponent(typeof(SphereCollider)) as SphereCollider);
				sphere.radius=0;
		}
		
		// fireBack is a one-shot flag: it is passed to whichever controller the current game type
		// uses, then cleared.
		if(fireBack){
			if (PlayGameType.singlePlayGameType == SinglePlayGameType.DefenseCatapultBoatT9)
			boatGuardAnim.controller.hit_soldier=true;
			else   
			boatGuardAnim.boatController.hit_soldier=true;
			fireBack=false;
		} 
		// Knockback points away from the last explosion with a fixed upward lift, e.g. an
		// explosion straight along -x gives 0.3·(1,0,0)+(0,0.7,0) = (0.3,0.7,0).
		Vector3 force=0.3f* (transform.position - global::explosion.pos).normalized+new Vector3(0,0.7f,0);
		float forceFactor =3f;
		if (directHit == true)
		{
			// A preset explodeDamage wins; only a zero value falls back to the active launcher's
			// static damage.
			if (explodeDamage == 0)
			{
				if(PlayGameType.singlePlayWeapon==SinglePlayWeapon.CATAPULT)
				explodeDamage=CatapultLauncher.damage;	

				 if(PlayGameType.singlePlayWeapon==SinglePlayWeapon.SPEAR)
				explodeDamage=SpearLauncher.damage;
			}
			damage = explodeDamage;
			directHit = false;
			Vector3 dir1 = (transform.position - global::explosion.pos).normalized;
			float f = 2.2f;
			// The 2.2 factor truncates to 2 when cast to int.
			ApplyDamage(damage, dir1, (int) f);
			doDamage = false;
		}
		if(guardDeath == true){
			
			boatGuardAnim.died = true;
			ScoreSinglePlayer.ExperienceCalculate(ScoreSinglePlayer.ExperienceFactor.SoldierKill);              
			
			// deathcount greater than length-1 means the pool is full, so old ragdolls are removed
			// before a new one is added.
			if(RagdoLLinstantiatorNEW.deathcount>length-1 && !isEnemyHeli)
			 { 
			 	length=1;
			 clean();
			 }
			
			StartCoroutine(waiting(force,(int) forceFactor));
			guardDeath = false;
		}
	}
	public virtual void getHealth (float damage){
	}
	public virtual void setlength( int i ){
				length=i;
	}
	public virtual void setHitPoints (float dam){
		hitPoints=maxhitpoint;
	}
	public virtual void ApplyDamage (float damage, Vector3 dir, int factor){
		// Any single hit above 500 is treated as a headshot and forwarded to Die through the head
		// flag.
		if (damage > 500) {
			head = true;
		}
		if (hitPoints > 0) {
			if (damage > 0) {
				boatGuardAnim.is_hit = true;
			}
			// The int cast truncates, e.g. 100 - 30.7 leaves 69; hits land only while hitPoints is
			// still positive.
			hitPoints=(int)(hitPoints-damage);
		}	
		
		// alive makes the death branch run only once, even if later hits keep hitPoints at or
		// below zero.
		if (hitPoints<=0 && alive){
				alive = false;
				
				boatGuardAnim.died=true;
				ScoreSinglePlayer.ExperienceCalculate(ScoreSinglePlayer.ExperienceFactor.SoldierKill);              
				
				if(RagdoLLinstantiatorNEW.deathcount>length-1 &&!isEnemyHeli)
				 { 
				 	length=1;
				clean();
				 }
				StartCoroutine(waiting(dir, (int) factor));
		}	
	}
	
	public virtual void SoundOfHit (){
		// Random.Range with int arguments excludes the upper bound, so any clip index can be
		// chosen; playback starts only if nothing is playing and sound is enabled.
		hitsource.clip = hitsounds[Random.Range(0,hitsounds.Length)];
		if ((!hitsource.isPlaying) && SettingsLanlerio.isSound)
		{      
			hitsource.Play();
		}
	}
			
				
	
	public virtual void Detonate (){
		Vector3 explosionDir = (transform.position-player.position).normalized;
		var obj  = Instantiate(deadReplacement, transform.position, transform.rotation);
		// The replacement copies the live pose bone by bone so it starts where the guard stood.
		CopyTransformsRecurse(transform, obj.gameObject.transform );
		
		//added script to reduce shining effect at dead
		obj.transform.Find("Mesh").GetComponent<Renderer>().material=gameObject.transform.Find("Mesh").GetComponent<Renderer>().material;
		
		Destroy(this.gameObject);
		Destroy(obj.gameObject, 3);
		// Destroy takes effect at the end of the frame, so transform is still readable here.
		obj.transform.position = transform.position;
	}
	
	public virtual IEnumerator waiting (Vector3 dir, int fac){
		GetComponent<Rigidbody>().useGravity = true;
		if(!isEnemyHeli)
		iss=true;
		((RagdoLLinstantiatorNEW)transform.GetComponent(typeof(RagdoLLinstantiatorNEW))).Die(dir, fac, head,isEnemyHeli);
		// Waiting Time.deltaTime lasts about one frame, giving Die a frame to spawn its ragdoll
		// before the guard is removed.
		yield return new WaitForSeconds(Time.deltaTime);
		if(!isEnemyHeli){
			iss=false;
			dead=true;
			Destroy(this.gameObject);
		}	
	}
	
	public virtual void CopyTransformsRecurse (Transform src, Transform dst){
		var r = dst.GetComponent<Rigidbody>();
		if (r != null)	r.useGravity = true;
		
		dst.position = src.position;
		dst.rotation = src.rotation;
		// Children are matched by name; a child with no source of the same name keeps its own
		// pose.
		foreach(Transform child in dst) {
			var curSrc = src.Find(child.name);
			if (curSrc) {
				CopyTransformsRecurse(curSrc, child);
			}
		}
	}
	
	public virtual void setReference (GameObject obj){
		if (ragdoll == null)	ragdoll = new GameObject[length];
			// Stores at the shared deathcount and then increments it, so slots fill in death order
			// across all guards.
			ragdoll[RagdoLLinstantiatorNEW.deathcount++] = obj;
	}
	
	public virtual void initialize (){
		ragdoll = null;
		ragdoll = new GameObject[length];
	}
	
	public virtual void clean (){
		int len = RagdoLLinstantiatorNEW.deathcount;
		if(ragdoll != null)
		{
			// Destroys the first deathcount entries and counts deathcount back to zero before the
			// pool is rebuilt.
			for(int i = 0; i< len; i++)
			{
				Destroy(ragdoll[i]);
				RagdoLLinstantiatorNEW.deathcount--;
			}
		}
		initialize();
	}

    void Main () {}
}
