/*
 * Fires pooled arrows from an enemy-side unit at a target. Awake disables this component when the
 * root's enemy_aitimingEnemy is not active and enabled. Start sets clip size, damage and fire rate
 * by the sniper tag and, for AI bots, caches three bones of a named object as targets. Update
 * fires once per canshoot when Fire is set and the animator is in standing-fire. Accuracy is
 * static and shared by all instances.
 */
using UnityEngine;
using System.Collections;
public class enemygunsconfigEnemy: MonoBehaviour {
    public ExploderObject Exploder;
    public int ClipSize;
    public float Damage;
    public float firerate;
    public float time;
    public static float Accuracy;
    public bool Fire;
    private Transform rootenemy;
    public Transform arrow;
    public Transform Playerp;
    public Transform Playerp1;
    public Transform Playerp2;
    private int count;
    private Transform aim;
    
    private GameObject dirtanddust;
    private enemy_aitimingEnemy animate;

    public GameObject laser;
    public bool issniper;
    private bool issniper1;
    public Vector3 playerposs;
    public float trace_distance;
	
	public ArrowPoolEnemy reference;
    private FirstAnimatorEnemy FAE;
	 private ProjectileShooter projectileShooter;

     public enemy_aitimingEnemy refOfEnemyAi;
     public EnemyBowAnim bowScriptEnemyref;

     public bool canshoot=true;
	
    
	void Awake ()
	{
	    animate=transform.root.GetComponent<enemy_aitimingEnemy>();
        // Disabling here means Start and Update on this component do not run until it is
        // re-enabled.
        if(!animate.isActiveAndEnabled)
	    {
	        this.enabled= false;
	    }

	}

    void Start()
	{
		 
		ClipSize = 10;
		time = 0;
	
		reference =GameObject.FindObjectOfType(typeof(ArrowPoolEnemy))as ArrowPoolEnemy;
		Debug.Log("reference "+reference);
		// The Accuracy set here is replaced by the random value at the end of Start, and Damage is
		// replaced on every shot.
		if(this.tag=="sniper")
		{
			Accuracy=0;
			Damage=20;
			firerate=3;
		}
		else
		{
			Accuracy=0;
			Damage=4;
			firerate=3;
		}
		
       
		projectileShooter=arrow.GetComponent<ProjectileShooter>();
        if (GameObject.Find("Exploder"))
        {
            Exploder = GameObject.Find("Exploder").GetComponent<ExploderObject>();
        }
        rootenemy = transform.root;
        dirtanddust = Resources.Load("concreteParticle1") as GameObject;

		if (GlobalScript.isAIBot) {
			
			// These paths are looked up only when isAIBot is set. Otherwise Playerp comes from the
			// inspector or is filled by firingenemy.
			Playerp = GameObject.Find ("hide idle2Enemy/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1").transform;
			Playerp1 = GameObject.Find ("hide idle2Enemy/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head").transform;
			Playerp2 = GameObject.Find ("hide idle2Enemy/Bip001/Bip001 Pelvis/Bip001 L Thigh/Bip001 L Calf/Bip001 L Foot").transform;
		}
		Fire=false;
		if(this.tag=="sniper")
		{
			issniper1=true;	
		}
		// Picks a random spread radius of 0 to 0.7 and writes it to the shared static, so the last
		// instance to start wins.
		Accuracy=Random.Range(0.0f,0.7f);
		
	}
	void Update()
	{   
        if (refOfEnemyAi.enemytype == 1)
        {
            bowScriptEnemyref.changeShootVariable(false);
            refOfEnemyAi.changeValueOfIsShoot(false);
        }

        if (Fire && refOfEnemyAi.currentBaseState.nameHash == refOfEnemyAi.fire_stand_state  )
        {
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

        private void firingenemy()
        {
  
			// The pooled arrow is fetched and placed before the target check. When Playerp is
			// missing, the method stops after looking up a bloodenemy-tagged object, without
			// initializing that arrow.
			GameObject obj = reference.GetPooledObject();
			obj.transform.position=arrow.transform.position;
			if(!Playerp)
			{
				Playerp=GameObject.FindGameObjectWithTag("bloodenemy").transform;
				return;
			}
        	Vector3 dir = SprayDirection(Playerp.transform.position,Accuracy);
       	 	// Each shot takes its damage from gunconfiguration.Damage_Sq, overriding the tag-based
       	 	// value set in Start.
       	 	Damage=gunconfiguration.Damage_Sq;
       		obj.GetComponent<ArrowScriptEnemy>().startPos=arrow.transform.position;
			obj.GetComponent<ArrowScriptEnemy>().newPos=arrow.transform.position;
			obj.GetComponent<ArrowScriptEnemy>().finalPos=dir;
		
			obj.GetComponent<ArrowScriptEnemy>().Damage=Damage;
			obj.GetComponent<ArrowScriptEnemy>().arrowshooter=1;
			obj.GetComponent<ArrowScriptEnemy>().Initialize ();
			Debug.Log ("damage player's bots "+Damage);

			if (refOfEnemyAi.enemytype == 1) {
		
				bowScriptEnemyref.changeShootVariable (true);
				refOfEnemyAi.changeValueOfIsShoot (true);
			} 			
			arrow.gameObject.SetActive(false);
        
    }
	
	private IEnumerator sniperDamage()
	{
		// The wait is 20 frames at the current frame time, about 0.33 seconds at 60 frames per
		// second.
		yield return new WaitForSeconds(20 * Time.deltaTime);
		aim.GetComponent<DamageReciever1>().ApplyDamage(Damage);
	}
	
	private Vector3 SprayDirection(Vector3 posit, float a)
    {
        float angle = Random.Range(0, 1.57f);

        float x = a * Mathf.Cos(angle);
        float y = a * Mathf.Sin(angle);

        posit.x = posit.x + x;
        posit.y = posit.y + y;

        return posit;
    }
	private void ppcheck()
    {
	    // When HUD.duck.hidden is true the foot bone is the aim point; otherwise the spine is.
	    if(HUD.duck.hidden)
	    {
	    
	     playerposs=Playerp2.position;
	    }
	    else
	    {
	     playerposs=Playerp.position;
	    }
	    issniper=false;
    }
}
