/*
 * Drives the main bot's arrow with the same hand-stepped, raycast flight as the enemy arrow. Here
 * every non-protection hit on layers 8 or 9 damages FAE.player. Start finds FAE by object name and
 * caches the pools and prefabs. Initialize clears the last hit, aims the arrow, sets its range and
 * schedules its sound and trail. On any collider hit, Update publishes the hit through
 * enemygunsconfigMainBot.hit and mainBotFire, then waitDestroy stops the trail and hides the
 * object after a second.
 */
using UnityEngine;
using System.Collections;

public class ArrowScriptMainBot: MonoBehaviour
{
    public AudioClip soundHit;
    public ExploderObject Exploder;
    public float Damage;

    public bool hasHit = false;

    private Vector3 velocity = Vector3.zero;
		private Vector3 direction;

    public Vector3 newPos = Vector3.zero;
    public Vector3 finalPos;

    private Vector3 oldPos = Vector3.zero;

    public RaycastHit hit;
    public float speed;

	public Transform arrowRotation;


    public float totalDistance;

    public float travelledDistance;

    public Vector3 startPos;

    GameObject follow;
    bool temp;
    
		public LayerMask mask;

	    public ParticleSystem[] trailParticle;
        public float trace_distance;


        int count;

    GameObject dirtanddust;
    Transform aim;
		Transform aimenemy;

		public AudioSource arrowSoundSource;

        public GameObject arrow;
        public GameObject trail;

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
        /// Set true on every collider hit and never cleared in this class.
        /// </summary>
        public static bool mainBotFire;

    BloodEffectPool bloodPoolEffectRef;
    GameObject blood;

    ArrowExplosionPool explosionPoolRef;

	public void Initialize()
	{
		hasHit = false;
        // Clears the previous flight's hit before this flight starts.
        hit = new RaycastHit();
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
		// Example: aiming 10 units ahead gives a range of 60, since the point moves 50 units past
		// the target.
		finalPos += (direction * 50);
		velocity = speed * direction;
		totalDistance = (finalPos - newPos).magnitude;
        gameObject.SetActive(true);
        arrow.SetActive(true);
        trail.SetActive(false);
        trailParticle[0].enableEmission = false;
        trailParticle[1].enableEmission = false;

        if (PlayGameType.environmentType == EnvironmentType.EnvironmentFour)
            Invoke("PlayArrowSound", 0.5f);
        else
            Invoke("PlayArrowSound", 0.3f);
        // The trail appears about two frame-times after launch.
        Invoke("ActiveTrail", Time.deltaTime * 2);

		dirtanddust = Resources.Load("woodParticle") as GameObject;

		GameObject pl = GameObject.FindGameObjectWithTag("Player");
		if(pl != null)
		{
			aim = pl.transform;
		}

		if(GameObject.Find("Exploder"))
		{
			Exploder = GameObject.Find("Exploder").GetComponent<ExploderObject>();
		}

	}
		
    void Start()
    {
        // An object named "hide idle2Enemy" must exist when Start runs, because the result is
        // dereferenced without a check.
        FAE = GameObject.Find("hide idle2Enemy").GetComponent<FirstAnimatorEnemy>();

        // This resets this class's own counter, declared at the end of the class.
        hitsPlayerByBots = 0;

        woodParticle = Resources.Load("woodParticle") as GameObject;
        sandParticle = Resources.Load("sandParticle") as GameObject;

        if (!SceneLoader.isLowerEndDevice )
           bloodPoolEffectRef = FindObjectOfType(typeof(BloodEffectPool)) as BloodEffectPool;

		explosionPoolRef = FindObjectOfType(typeof(ArrowExplosionPool)) as ArrowExplosionPool;
    }

    void OnCollisionEnter(Collision coll)
    {
        GetComponent<AudioSource>().PlayOneShot(soundHit, 0.3f);
    }

    public void waitDestroy()
    {
        trailParticle[0].enableEmission = false;
        trailParticle[1].enableEmission = false;
        trailParticle[0].Stop();
        trailParticle[1].Stop();
        StartCoroutine(TrailHandale());
    }

    void Update()
    {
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

        // While hasHit is true, each frame starts another TrailHandale; the first to finish
        // deactivates the object.
        if(hasHit)
        {
            waitDestroy();
            return;
        }

	    travelledDistance = (newPos - startPos).magnitude;
		if(travelledDistance > totalDistance)
		{
			hasHit = true;
		}
        newPos += velocity * Time.deltaTime;

		var heading = newPos - oldPos;
		var distance = heading.magnitude;
		var direction1 = heading / distance; // This is now the normalized direction.



			 // The step is raycast on every frame with no isLocal gate; the cast stops 0.5 units
			 // short of the new point.
			 if (distance > 0 && Physics.Raycast(oldPos, direction1, out hit, distance - 0.5f, mask) == true)
			{
				//well we hit something!
				newPos = hit.point;
				//check did we hit with some collider
				if (hit.collider)
				{
					hasHit = true;
                    mainBotFire = true;

                    // Hands this hit to enemygunsconfigMainBot, including protection hits and hits
                    // on layers that deal no damage.
                    enemygunsconfigMainBot.hit = hit;

                    if(hit.collider.gameObject.layer == 12)
                    {
                        // Countdown starts at 0, so the first layer 12 hit calls brickdam, then
                        // every 30th one by this instance.
                        count --;
					    if(count <= 0)
                        {
					    hit.collider.transform.root.GetComponent<brickdamage>().brickdam(1);
						count = 30;
                        }
					}
					if (hit.collider.gameObject.layer == 8 || hit.collider.gameObject.layer == 9) //if we hit object
					{
						GameObject collObj = hit.collider.gameObject;

						// No throttle here: every protection hit plays the explosion, and the dust
						// effect too on devices that are not lower-end.
						if (this.Exploder && collObj.tag == "Exploder")
						{
                            PlayExplosionAndSoundOnProtection();
                            if (!SceneLoader.isLowerEndDevice)
                                PlayDustEffect(collObj, hit.point);
                            return;
						}
						else
						{
                            if ((FAE == null))
							{
								FAE = GameObject.Find("hide idle2Enemy").GetComponent<FirstAnimatorEnemy>();
							}

						    damagePar dmgpar = new damagePar(Damage, Camera.main.transform.forward, 1.0f);
						    aimenemy = FAE.player;
						    // The root's tag decides the message. A Player root receives the plain
						    // damage value, sent to the root; any other victim gets a damagePar
						    // sent to itself.
						    if (aimenemy.transform.root.tag == "Player")
						    {
                              aimenemy.transform.root.gameObject.SendMessage("ApplyDamage", Damage, SendMessageOptions.RequireReceiver);
						    }
						    else
						    {
						        aimenemy.gameObject.SendMessage("ApplyDamage", dmgpar, SendMessageOptions.RequireReceiver);
						    }
                            enemygunsconfigMainBot.hits++;
							arrowshooter = 4;

                            if (!SceneLoader.isLowerEndDevice)
                                PlayBloodEffect();
                         
                            hitsPlayerByBots++;
						}
					}
						
                               
					// Any collider hit that reaches this point starts waitDestroy in the same
					// frame, including layer 12 and layers other than 8 and 9.
					arrowshooter = 4;
					waitDestroy();
				}
			}

        // oldPos takes the drawn position before the move, so the next ray starts where the arrow
        // appeared this frame.
        oldPos = transform.position;
        transform.position = newPos;
		arrowRotation.transform.rotation = Quaternion.LookRotation(direction);
    }

		/// <summary>
		/// Hides the body at once and leaves the trail 1 s to fade before disabling the object.
		/// </summary>
		IEnumerator TrailHandale()
		{
            arrow.SetActive(false);
            yield return new WaitForSeconds(1f);
			gameObject.SetActive(false);
		}
     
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
	/// Places a pooled explosion at hit.point, plays all pool particles and the sound, and hides
	/// the explosion after 1 s; a null from the pool skips everything.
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
	/// Picks the prefab by protection type; only the dust case aims the effect and lowers barricade
	/// health.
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

    /// <summary>
    /// Requires the blood pool, which exists only on devices that are not lower-end; the effect is
    /// aligned to the hit normal and hidden after 1 s.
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
    /// Separate from ArrowScriptEnemy's counter; it goes up on every damaging hit and is reset by
    /// each instance's Start.
    /// </summary>
    public static int hitsPlayerByBots = 0;
}
