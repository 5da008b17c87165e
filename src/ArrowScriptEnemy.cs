/*
 * Drives one reusable enemy arrow as a straight-line projectile that is moved by hand each frame
 * rather than by physics. Initialize aims the arrow, sets its range and schedules its flight sound
 * and trail. Start then caches the camera target, the effect pools and the particle prefabs once.
 * Update waits for a target, steps the arrow and raycasts the step. On a hit it chooses by layer
 * and tag between brick damage, a throttled protection explosion, or damage to a victim picked by
 * arrowshooter. Once hasHit is set, waitDestroy stops the trail and hides the object a second
 * later, so Initialize can launch it again.
 */
using UnityEngine;
using System.Collections;

public class ArrowScriptEnemy: MonoBehaviour
{
    public AudioClip soundHit;
    public ExploderObject Exploder;
    public float Damage;

    /// <summary>
    /// Set when the arrow strikes something or passes totalDistance; while it is true, Update only
    /// calls waitDestroy.
    /// </summary>
    public bool hasHit = false;

    /// <summary>
    /// Fixed by Initialize; nothing in this class adds gravity, so the path is a straight line.
    /// </summary>
    private Vector3 velocity = Vector3.zero;
		private Vector3 direction;

    /// <summary>
    /// Position after this frame's step; it must hold the launch point when Initialize runs,
    /// because it is the origin for direction and range.
    /// </summary>
    public Vector3 newPos = Vector3.zero;
    /// <summary>
    /// Aim point. An x of exactly 0 makes Initialize fly along transform.forward instead, and
    /// Initialize pushes the point 50 units further along the flight.
    /// </summary>
    public Vector3 finalPos;

    private Vector3 oldPos = Vector3.zero;

    /// <summary>
    /// Last raycast result; the effect methods read its point and normal, so they only make sense
    /// right after a hit in Update.
    /// </summary>
    public RaycastHit hit;
    public float speed;

	public Transform arrowRotation;


    public float totalDistance;

    public float travelledDistance;

    /// <summary>
    /// Origin for travelledDistance; Initialize does not set it, so it must already hold the launch
    /// point.
    /// </summary>
    public Vector3 startPos;

    /// <summary>
    /// Shared by every arrow of this class, and reset to 0 by each instance's Start.
    /// </summary>
    public static int hitsPlayerByBots = 0;

    GameObject follow;
    bool temp;
    
		public LayerMask mask;

	    public ParticleSystem[] trailParticle;
        public float trace_distance;


        /// <summary>
        /// Brick-damage countdown that Initialize never resets. It starts at 0, so this instance's
        /// first layer 12 hit takes it to -1 and calls brickdam, then it is set to 30; the 30th
        /// layer 12 hit after that fires again.
        /// </summary>
        int count;

    GameObject dirtanddust;
    Transform aim;
		Transform aimenemy;

		Transform aimAtMainBot;

		public AudioSource arrowSoundSource;

        public GameObject arrow;
        public GameObject trail;

        /// <summary>
        /// Picks the multiplayer victim: 0 is FAE.player, 1 is the main bot and 2 is aim. Every
        /// damaging hit leaves it at 4, which matches none of these, so it must be set again before
        /// the next launch.
        /// </summary>
        public int arrowshooter;
        int counts;

        FirstAnimatorEnemy FAE;

		GameObject arrowExplosionInstance;
		public GameObject arrowExplosion;
		AudioSource explosionAudio;
		ParticleSystem[] ps;

		GameObject woodParticle;
		GameObject sandParticle;

	/// <summary>
	/// Update raycasts only while this is true; Start sets it.
	/// </summary>
	public bool isLocal;

	/// <summary>
	/// Protection-effect throttle shared by all arrows of this class.
	/// </summary>
	private static int numOfExplosion;

	ShooterGameCamera camera;

	BloodEffectPool bloodPoolEffectRef;
	GameObject blood;

	ArrowExplosionPool explosionPoolRef;


	/// <summary>
	/// Example: newPos (0,0,0) and finalPos (10,0,0) give direction (1,0,0), then finalPos
	/// (60,0,0), velocity 75 along x and totalDistance 60.
	/// </summary>
	public void Initialize()
	{
		hasHit = false;
		oldPos = newPos;

		temp = true;
		speed = 75;
		if(finalPos.x==0)
		{
			direction = transform.forward;
		}
		else
		{
			direction = (finalPos - newPos) / (finalPos - newPos).magnitude;
		}
		finalPos += (direction * 50);
		velocity = speed * direction;
		totalDistance = (finalPos - newPos).magnitude;
        // Shows the arrow body but keeps the trail and both trail particle systems off until
        // ActiveTrail runs, so trailParticle needs at least two entries.
        gameObject.SetActive(true);
        arrow.SetActive(true);
        trail.SetActive(false);
        trailParticle[0].enableEmission = false;
        trailParticle[1].enableEmission = false;

        // The flight sound starts 0.5 s after launch in EnvironmentFour and 0.3 s after launch
        // elsewhere.
        if (PlayGameType.environmentType == EnvironmentType.EnvironmentFour)
            Invoke("PlayArrowSound", 0.5f);
        else
            Invoke("PlayArrowSound", 0.3f);
        Invoke("ActiveTrail", 0f);

		// The dust case of PlayDustEffect instantiates this prefab, which comes from the same
		// resource as woodParticle.
		dirtanddust = Resources.Load("woodParticle") as GameObject;

		GameObject pl = GameObject.FindGameObjectWithTag("Player");
		if(pl != null)
		{
			aim = pl.transform;
		}

		if(GlobalScript.ismultiplayerEnemy)
		{
			GameObject pl1 = GameObject.FindGameObjectWithTag("bloodenemy");
		    if(pl1 != null)
		    {
		        aimAtMainBot = pl1.transform;
            }
		}

		// Protection hits need Exploder set; without it, Exploder-tagged colliders fall through to
		// the damage branch.
		if(GameObject.Find("Exploder"))
		{
			Exploder = GameObject.Find("Exploder").GetComponent<ExploderObject>();
		}

	}


    /// <summary>
    /// Runs once per instance before its first Update, so on the first flight its aim replaces the
    /// one Initialize found by tag.
    /// </summary>
    void Start()
    {
        hitsPlayerByBots = 0;

        woodParticle = Resources.Load("woodParticle") as GameObject;
        sandParticle = Resources.Load("sandParticle") as GameObject;

		isLocal = true;

        camera = GameObject.Find("Camera").GetComponent<ShooterGameCamera>();
        aim = camera.hideidle;

        if(BIOMenu.gameType == GameType.MultiPlayer)
        {
            aimAtMainBot = camera.hideidleEnemy;
            FAE = camera.hideidle.GetComponent<FirstAnimatorEnemy>();
        }

        // The blood pool is looked up only on devices that are not lower-end; every
        // PlayBloodEffect call is guarded by the same check.
        if (!SceneLoader.isLowerEndDevice )
           bloodPoolEffectRef = FindObjectOfType(typeof(BloodEffectPool)) as BloodEffectPool;

		explosionPoolRef = FindObjectOfType(typeof(ArrowExplosionPool)) as ArrowExplosionPool;
    }

    void OnCollisionEnter(Collision coll)
    {
        GetComponent<AudioSource>().PlayOneShot(soundHit, 0.3f);
    }

    /// <summary>
    /// Called every frame while hasHit is true, and each call starts another TrailHandale; the
    /// first to finish deactivates the object, which ends Update and the remaining coroutines.
    /// </summary>
    public void waitDestroy()
    {
        trailParticle[0].enableEmission = false;
        trailParticle[1].enableEmission = false;
        trailParticle[0].Stop();
        trailParticle[1].Stop();
        StartCoroutine(TrailHandale());
    }

		/// <summary>
		/// Places a pooled explosion at hit.point, plays its sound and all of the pool's particle
		/// systems, and deactivates it after 1 s; if the pool returns null, nothing happens.
		/// </summary>
		public void Explode(Vector3 position)
		{
			arrowExplosionInstance = explosionPoolRef.GetPooledObject();

			if(arrowExplosionInstance != null)
			{
				arrowExplosionInstance.transform.position = hit.point;
				arrowExplosionInstance.transform.rotation = Quaternion.identity;
				arrowExplosionInstance.SetActive(true);

                if (SettingsLanlerio.isSound && SceneLoader.Instance.splash == null)
				    explosionPoolRef.exploSoundSource.Play();

				int i = 0;
				while(i < explosionPoolRef.particles.Length)
				{
					explosionPoolRef.particles[i].Play();
					++i;
				}

				StartCoroutine(ToggleExploActivation(arrowExplosionInstance, 1));
			}
		}

    void Update()
    {
			// Until a Player-tagged object exists, the arrow stays where it is and the lookup
			// repeats every frame.
			if(aim == null)
			{
				GameObject pl = GameObject.FindGameObjectWithTag("Player");
				if(pl != null)
				{
					aim = pl.transform;
				}
				else
				{
					return;
				}
			}

			if(aimenemy == null && GlobalScript.ismultiplayerEnemy && GlobalScript.isAIBot)
			{
				GameObject pl = GameObject.FindGameObjectWithTag("bloodenemy");
				if(pl != null)
				{
					aimenemy = pl.transform;
				}
				else
				{
					return;
				}
			}

        if(hasHit)
        {
            waitDestroy();
            return;
        }

	    // The range check comes before the step, so the arrow still moves once in the frame it
	    // expires; the next frame's hasHit check stops it.
	    travelledDistance = (newPos - startPos).magnitude;
		if(travelledDistance > totalDistance)
		{
			hasHit = true;
		}
        newPos += velocity * Time.deltaTime;

		// The step is measured from the previous frame's position; at 60 fps and speed 75 it is
		// 1.25 units long.
		var heading = newPos - oldPos;
		var distance = heading.magnitude;
		var direction1 = heading / distance; // This is now the normalized direction.



			 // The ray stops 0.5 units short of the new point, so 1.25 gives a 0.75-unit cast. The
			 // distance > 0 test skips the cast when the arrow has not moved and direction1 has no
			 // meaning.
			 if (distance > 0 && Physics.Raycast(oldPos, direction1, out hit, distance - 0.5f, mask) == true && isLocal)
			{
				//well we hit something!
				newPos = hit.point;
				//check did we hit with some collider
				if (hit.collider)
				{
					hasHit = true;
                    if(hit.collider.gameObject.layer == 12)
                    {
                        count --;
					    if(count <= 0)
                        {
					    hit.collider.transform.root.GetComponent<brickdamage>().brickdam(1);
						count = 30;
                        }
					}
					// Only layers 8 and 9 lead to damage or protection effects; a hit on any other
					// layer just ends the flight.
					if (hit.collider.gameObject.layer == 8 || hit.collider.gameObject.layer == 9) //if we hit object
					{
						GameObject collObj = hit.collider.gameObject;

						// Exploder-tagged colliders deal no damage. The return skips moving the
						// transform this frame, and the next frame's hasHit check calls
						// waitDestroy.
						if (this.Exploder && collObj.tag == "Exploder")
						{
                            enemygunsconfigMainBot.multiplierEnemy = 1;
                            // Example: the counter goes 0→1→2 on the first two hits, which play
                            // effects; the third plays nothing and resets it to 0, so two of every
                            // three hits show effects.
                            if (numOfExplosion < 2)
                            {
                                PlayExplosionAndSoundOnProtection();
                                if (!SceneLoader.isLowerEndDevice)
                                    PlayDustEffect(collObj, hit.point);
                                numOfExplosion++;
                            }
                            else
                                numOfExplosion = 0;

                            return;
						}
						else
						{
							// Outside multiplayer, every damaging hit goes to aim's
							// DamageReciever1, whatever arrowshooter holds.
							if(!GlobalScript.ismultiplayerEnemy)
							{
								aim.GetComponent<DamageReciever1>().ApplyDamage(Damage);

							    if (!SceneLoader.isLowerEndDevice)
							        PlayBloodEffect();
							}
							else
							{
                                if ((FAE == null) && GlobalScript.isAIBot)
								{
									FAE = GameObject.Find("hide idle2Enemy").GetComponent<FirstAnimatorEnemy>();
								}
								if(arrowshooter == 0)
								{
						            // A Player-tagged victim is sent the plain damage value; any
						            // other victim gets a damagePar built with the main camera's
						            // forward vector.
						            damagePar dmgpar = new damagePar(Damage, Camera.main.transform.forward, 1.0f);
						            aimenemy = FAE.player;
						            if (aimenemy.transform.tag == "Player")
						            {
						                aimenemy.gameObject.SendMessage("ApplyDamage", Damage, SendMessageOptions.RequireReceiver);
						            }
						            else
						            {
						                aimenemy.gameObject.SendMessage("ApplyDamage", dmgpar, SendMessageOptions.RequireReceiver);
						            }
									enemygunsconfigMainBot.hits++;
									arrowshooter = 4;

                                        if (!SceneLoader.isLowerEndDevice)
                                            PlayBloodEffect();
								}
								else if(arrowshooter == 1)
								{

									if(aimAtMainBot != null)
									{
										Debug.Log("<color=yellow>fire at main bot</color>");
										aimAtMainBot.gameObject.SendMessage("ApplyDamage", Damage, SendMessageOptions.RequireReceiver);
									}
									arrowshooter = 4;
								}
								else if(FAE != null || GlobalScript.isAIBot == false)
								{
									if(arrowshooter == 2)
									{
										aim.GetComponent<DamageReciever1>().ApplyDamage(Damage);

                                        if (!SceneLoader.isLowerEndDevice)
                                            PlayBloodEffect();
										arrowshooter = 4;
									}
									hitsPlayerByBots++;
								}
							}
							arrowshooter = 4;
							waitDestroy();
						}
					}
				}
			}

        // oldPos takes the drawn position before the transform moves, so the next ray starts where
        // the arrow appeared this frame.
        oldPos = transform.position;
        transform.position = newPos;
		// Rotation uses the fixed launch direction, not the per-frame heading.
		arrowRotation.transform.rotation = Quaternion.LookRotation(direction);
    }

		/// <summary>
		/// Hides the arrow body at once and leaves the trail particles 1 s to fade before the whole
		/// object is disabled.
		/// </summary>
		IEnumerator TrailHandale()
		{
            arrow.SetActive(false);
            yield return new WaitForSeconds(1f);
			gameObject.SetActive(false);
		}
     
    /// <summary>
    /// A random pan in [-0.5, 0.5] and pitch in [0.5, 0.9] keep repeated shots from sounding
    /// identical.
    /// </summary>
    void PlayArrowSound()
    {
        if (SettingsLanlerio.isSound && SceneLoader.Instance.splash == null)
        {
            arrowSoundSource.clip = soundHit;
            arrowSoundSource.panStereo = Random.Range(-0.5f, 0.5f);
            arrowSoundSource.pitch = Random.Range(0.5f, 0.9f);

            arrowSoundSource.Play();
        }
    }

    void ActiveTrail()
    {
        trail.SetActive(true);
        trailParticle[0].enableEmission = true;
        trailParticle[1].enableEmission = true;
    }

	IEnumerator ToggleObjActivation(GameObject obj, float time)
	{
		yield return new WaitForSeconds(time);
		obj.SetActive(false);
	}

	IEnumerator ToggleExploActivation(GameObject obj, float time)
	{
		yield return new WaitForSeconds(time);
		obj.SetActive(false);
	}

	/// <summary>
	/// Same steps as Explode; the effect always sits at hit.point.
	/// </summary>
	void PlayExplosionAndSoundOnProtection()
	{
		arrowExplosionInstance = explosionPoolRef.GetPooledObject();

		if(arrowExplosionInstance != null)
		{
			arrowExplosionInstance.transform.position = hit.point;
			arrowExplosionInstance.transform.rotation = Quaternion.identity;
			arrowExplosionInstance.SetActive(true);

            if (SettingsLanlerio.isSound && SceneLoader.Instance.splash == null)
                explosionPoolRef.exploSoundSource.Play();

			int i = 0;
			while(i < explosionPoolRef.particles.Length)
			{
				explosionPoolRef.particles[i].Play();
				++i;
			}

		    StartCoroutine(ToggleExploActivation(arrowExplosionInstance, 1));
		}
	}

    /// <summary>
    /// Needs bloodPoolEffectRef set and a non-null pooled object. It turns the effect's up axis
    /// onto the surface normal and hides the effect after 1 s.
    /// </summary>
    void PlayBloodEffect()
    {
            blood = bloodPoolEffectRef.GetPooledObject();
			blood.transform.position = hit.point;
			blood.transform.rotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
			blood.SetActive(true);

			bloodPoolEffectRef.particleEmitter.Emit();

			StartCoroutine(ToggleObjActivation(blood, 1));
    } 
	/// <summary>
	/// Wood uses woodParticle, dirt and sand both use sandParticle, and dust also faces finalPos
	/// and lowers the barricade's health if it has barricadehealth.
	/// </summary>
	void PlayDustEffect(GameObject obj, Vector3 hitPoint)
	{
		switch(PlayGameType.protectionType)
		{

			case ProtectionType.wood :

				GameObject woodImpact = Instantiate(woodParticle, hitPoint, Quaternion.identity);
				break;

			case ProtectionType.dirt :

				GameObject dirtImpact = Instantiate(sandParticle, hitPoint, Quaternion.identity);
				break;

			case ProtectionType.sand :

				GameObject sandImpact = Instantiate(sandParticle, hitPoint, Quaternion.identity);
				break;

			case ProtectionType.dust :

				GameObject dustImpact = Instantiate(dirtanddust, hitPoint, Quaternion.identity);
				dustImpact.transform.LookAt(finalPos);

				barricadehealth bHealth = obj.GetComponent<barricadehealth>();

				if(bHealth)
				{
					bHealth.decreasehealth();
				}

				break;
		}
	}
}
