/*
 * Tracks hit points for an enemy soldier or helicopter, applies incoming damage, updates kill and
 * score counters, and passes the death to the RagdoLLinstantiatorNEW component. Start takes hit
 * points from the multiplayer or single-player configuration and creates a health bar registered
 * with the HUD. ApplyDamage subtracts damage and, for networked bots, sends it over Photon; when
 * health first reaches zero it starts waiting, which calls Die and then destroys the object. OnGUI
 * shows, hides or destroys the bar on each GUI pass. Static fields such as dead, length, ragdoll
 * and stat are shared by every instance, and setReference, clean and initialize keep the shared
 * ragdoll array in step with RagdoLLinstantiatorNEW.deathcount.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
[RequireComponent(typeof(Rigidbody))]
public class DamageReceiver : MonoBehaviour
{
	static public bool isalive=true;

	public int hitPoints ;
	public float detonationDelay = 3;
	/// <summary>
	/// Static and shared by all instances: ApplyDamage clears it for an opponent kill, and waiting
	/// sets it again just before destroying the object.
	/// </summary>
	static public 	bool dead=true;
	public Transform explosion;
	public float maxhitpoint=0;
	public GameObject deadReplacement;
	public	bool iss=false;
	public Vector3 playerDir;
	public Transform player;
	public	bool  alive=true;
	static public	bool  stat=false;
	public Transform headt;
	public	bool ekvariable =false;
	
	bool checkk = true;
		public	bool show =false;

	/// <summary>
	/// Shared store of spawned ragdolls, sized by length; setReference fills it and clean empties
	/// it.
	/// </summary>
	static public GameObject[] ragdoll;
	
	static public int deathcount;
	static public int length =1;
	public bool head;
	public AudioClip[] deathsounds;
	static public bool deaddestroy;
	public Transform healthbar;
	public GameObject redbar,greenbar,blackbar;

	public bool isEnemyHeli;
	public GameObject showHealth;
	
	public enemy_jiEnemy enmE;
	
	public AudioSource hitsource;
	public	AudioClip[] hitsounds;

	public int squad=0;
	public int level=0;
	public	GUISkin inputSkin;
	
	public bool stat2;

	public int LevelOfOpponentSquad = 2;
	public int LevelOfOpponentArmor = 3;

	public float _healthValueMultiplier;
	public float _barWidth;
	public GameObject _healthBarObj;
	public float _barX;
	public float _barY;
	
	public Vector3 vec3;
	public Vector3 pos;
	
	public HealthBarForOthers _barRef;

public	float scalefactor;
	
	public DamageReceiver ()
	{
		detonationDelay = 3;
		alive = true;
		checkk = true;
	}

	public int count = 0;
	public int ID = 0;
	public bool opponent = true;

	public Texture2D health_green;
	public Texture2D health_black;

	public virtual void Start ()
	{
		count = 0;
		opponent = true;

		//health Bar stuff
		if (GlobalScript.ismultiplayerEnemy)
		{
			enmE = GameObject.Find ("Camera").GetComponent (typeof(enemy_jiEnemy)) as enemy_jiEnemy;
			
			// Either dimension above 1024x768 selects 2; for example 1280x720 gives 2 because its
			// width exceeds 1024.
			if (Screen.width > 1024 || Screen.height > 768)
				scalefactor = 2;
			else
				scalefactor = 1;
			
			// A disabled enemy_ai_timimg marks this as a non-opponent using squad health; an
			// enabled one marks an opponent using the main bot health.
			if (!((enemy_ai_timimg)transform.GetComponent (typeof(enemy_ai_timimg))).enabled)
			{
				opponent = false;
				hitPoints = (int)(gunconfiguration.Health_Sq);
			} else
			{
				opponent = true;
				hitPoints = (int)(MainBotGunConfig.Health_Sq);
			}

			inputSkin = Resources.Load ("inputskin" + SceneLoader.DEVICEFACTOR) as GUISkin;
			
			// The ID is read only for human-controlled networked opponents and is sent with each
			// damage message.
			if ((GlobalScript.isAIBot == false) && opponent)
				ID = ((AIRemote)transform.root.GetComponent (typeof(AIRemote))).ID;
		} else
		{
			hitPoints = WeaponDetails.enemiesHealth ();
		}

		// The starting value is kept so OnGUI can show current health as a fraction of it.
		maxhitpoint = hitPoints;
		this.showHealth = Resources.Load("showHealth") as GameObject;
		this.showHealth = Instantiate (showHealth) as GameObject;
		this.showHealth.transform.position = gameObject.transform.position;
		this.showHealth.transform.parent = gameObject.transform;
		head = false;
		GameObject playerGameObject = GameObject.FindGameObjectWithTag ("Player");
	
		if (playerGameObject != null)
			player = playerGameObject.transform;
      
		//initialize healthbar object
		_healthBarObj = Instantiate(Resources.Load ("HealthBarForOthers")) as GameObject;
		_barRef = (HealthBarForOthers) _healthBarObj.GetComponent (typeof(HealthBarForOthers));
		//List of enemies healthbars updation
		HUD.instance._listOfBars.Add(_healthBarObj);

		ekvariable = false;
		show = false;
	}

	/// <summary>
	/// Same sequence as waiting(dir, fac), but it passes playerDir and a factor of -1 to Die.
	/// </summary>
	public virtual IEnumerator waiting ()
	{
		GetComponent<Rigidbody> ().useGravity = true;
		if (!isEnemyHeli)
		{
			// checkk makes the HUD kill count go up at most once per instance.
			if (checkk)
			{
				HUD.deadCountHUD += 1;
				if (BIOMenu.gameType == GameType.SinglePlayer)
					HUD.instance.UpdateKillsInsinglePlayer ();
				checkk = false;
			}
			iss = true;

			((enemy_ai_timimg)transform.GetComponent (typeof(enemy_ai_timimg))).died = true;

			if (BIOMenu.gameType == GameType.MultiPlayer && ((enemy_aitimingEnemy)GetComponent (typeof(enemy_aitimingEnemy))).enabled == true)
				((enemy_aitimingEnemy)transform.GetComponent (typeof(enemy_aitimingEnemy))).died = true;
            
		}
		// Die

		((RagdoLLinstantiatorNEW)transform.GetComponent (typeof(RagdoLLinstantiatorNEW))).Die (playerDir, -1, head, isEnemyHeli);
		// Destruction waits Time.deltaTime seconds after Die; helicopters are not destroyed here.
		yield return new WaitForSeconds (Time.deltaTime);
		if (!isEnemyHeli)
		{
			iss = false;
			dead = true;
			Destroy (gameObject);
		}
	}
    
	public virtual void ApplyDamage (damagePar myDam)
	{
		// The factor is truncated to an int before the main overload runs.
		ApplyDamage (myDam.damage, myDam.dir, (int)myDam.factor);
	}
	
	public virtual void getHealth (float damage)
	{
		
	}

	public virtual void setlength (int i)
	{
		length = i;
	}

	/// <summary>
	/// Restores full health from maxhitpoint and marks the enemy alive again.
	/// </summary>
	public virtual void setHitPoints (float dam)
	{
		hitPoints = (int)maxhitpoint;
		alive = true;
	}

	public virtual void ApplyDamage (float damage, Vector3 dir, int factor)
	{
		// Damage above 500, such as 600, marks a head kill for Die, even when health is already
		// gone.
		if (damage > 500)
			head = true;
		// Subtraction and reporting happen only while health is positive; the death check below
		// still runs and relies on alive to fire only once.
		if (hitPoints > 0)
		{
			count++;

			if (!isEnemyHeli)
				((enemy_ai_timimg)transform.GetComponent (typeof(enemy_ai_timimg))).is_hit = true;
			
			// The cast truncates, so 100 - 33.7 leaves 66.
			hitPoints = (int)(hitPoints - damage);
	
			if (opponent)
			{
				// Only a human-controlled multiplayer match sends the damage, as key "P", with the
				// bot ID to the remote player.
				if (GlobalScript.isAIBot == false
                    && GlobalScript.ismultiplayerEnemy == true)
				{

					ExitGames.Client.Photon.Hashtable hash = new ExitGames.Client.Photon.Hashtable ();
					hash.Add ("P", damage);
					hash.Add ("ID", ID);
					usePhoton.instance.GameInstance.PlayerLocal.SendDamageFromBOT (hash);
				}
    
			} else
			{
				// Each hit adds 25 times the current multiplier before the multiplier grows, so
				// hits at multipliers 1 and 2 add 25 and then 50.
				if (GlobalScript.isAIBot == true)
				{
					FirstAnimatorEnemy.hits++;
					//For UI
					enemygunsconfigMainBot.scoreEnemy += 25
						* enemygunsconfigMainBot.multiplierEnemy;
					HUD.scoreEnemy = enemygunsconfigMainBot.scoreEnemy;
					HUD.instance.UpdateScoreOfEnemy ();
                   
					enemygunsconfigMainBot.multiplierEnemy += 1;
					HUD.multiplierEnemy = enemygunsconfigMainBot.multiplierEnemy;
					HUD.instance.UpdateMultiplierOfEnemy ();
					((enemy_aitimingEnemy)transform.GetComponent (typeof(enemy_aitimingEnemy))).is_hit = true;
				}
			}
		}

		// The hit sound plays only while enemy_aitimingEnemy is disabled.
		if (!((enemy_aitimingEnemy)GetComponent (typeof(enemy_aitimingEnemy))).enabled)
			SoundOfHit ();

		// alive is cleared below when this block runs, so it runs once even if more damage
		// arrives before the object is destroyed.
		if (hitPoints <= 0.0 && alive == true)
		{
			// count rises only on hits taken while alive, so a value of 1 means a single shot
			// killed.
			if (count == 1 && opponent)
				ScoreSinglePlayer.CoinCalculate (ScoreSinglePlayer.CoinFactor.SingleShotKillBonus, GlobalScript.episode, GlobalScript.level, 0);

			if (opponent)
			{
				if (BIOMenu.gameType == GameType.MultiPlayer)
					ScoreMultiplayer.ExperienceCalculate (ScoreMultiplayer.ExperienceFactor.SoldierKill);
				else
					ScoreSinglePlayer.ExperienceCalculate (ScoreSinglePlayer.ExperienceFactor.SoldierKill);
				//For UI
				BowFireScript.totalPoints += 50
					* BowFireScript.multiplier + 5
					* GlobalScript.enemySquad;
			} else
			{
				if (GlobalScript.isAIBot == true)
				{
					//For UI
                    
					enemygunsconfigMainBot.scoreEnemy += 50
						* enemygunsconfigMainBot.multiplierEnemy + 5
						* LevelOfOpponentSquad;
					HUD.scoreEnemy = enemygunsconfigMainBot.scoreEnemy;
					HUD.instance.UpdateScoreOfEnemy ();
					HUD.multiplierEnemy = enemygunsconfigMainBot.multiplierEnemy;
					HUD.instance.UpdateMultiplierOfEnemy ();
				}
			}

			// Once the shared deathcount reaches length, the stored ragdolls are destroyed; length
			// is reset first so initialize allocates a one-slot array.
			if (RagdoLLinstantiatorNEW.deathcount > (length - 1) && !isEnemyHeli)
			{
				length = 1;
				clean ();
			}
			
			alive = false;
			StartCoroutine (waiting (dir, factor));
			
			if (!isEnemyHeli && opponent)
			{
				enemy_ji.killed_no++;
				enemy_ji.killsPlayer++;
				dead = false;
				alive = false;
				
			} else if (GlobalScript.ismultiplayerEnemy)
			{
			
				enemy_jiEnemy.killed_no++;
				enemy_jiEnemy.killsOpponent++;
				// Removing the bot from the pool keeps enemy_jiEnemy from handing it out again.
				enmE.poolEnemyBots.Remove (gameObject);
			}
	
		}
	}

	/// <summary>
	/// Random.Range with int bounds excludes its maximum, so any index of hitsounds can be chosen;
	/// the clip is replaced even while a sound is playing, but playback only restarts once it has
	/// stopped.
	/// </summary>
	public virtual void SoundOfHit ()
	{
		
		if (SettingsLanlerio.isSound)
		{
			if (SceneLoader.Instance.splash == null)
			{
				hitsource.clip = hitsounds [Random.Range (0, hitsounds.Length)];
				if (!hitsource.isPlaying)
					hitsource.Play ();
            
			}
			
		}
	}
	
	/// <summary>
	/// Spawns deadReplacement in the same pose, matches child transforms by name, copies the Mesh
	/// material, and removes the replacement after 3 seconds. Destroy takes effect at the end of
	/// the frame, so transform is still readable on the last line.
	/// </summary>
	public virtual void Detonate ()
	{
		Vector3 explodeDir = (transform.position - player.position).normalized;
        
		GameObject obj;
		obj = ((GameObject)Instantiate (deadReplacement, transform.position, transform.rotation));
		
		CopyTransformsRecurse (transform, obj.gameObject.transform);
		obj.transform.Find ("Mesh").GetComponent<Renderer> ().material = gameObject.transform.Find ("Mesh").GetComponent<Renderer> ().material;
		Destroy (gameObject);
		Destroy (obj.gameObject, 3);
		obj.transform.position = transform.position;
	}
	
	/// <summary>
	/// Called by ApplyDamage with the hit direction and factor, which are passed on to Die.
	/// </summary>
	public	virtual IEnumerator waiting (Vector3 dir, int fac)
	{
		GetComponent<Rigidbody> ().useGravity = true;
		if (!isEnemyHeli)
		{
			if (checkk)
			{
				HUD.deadCountHUD += 1;
				if (BIOMenu.gameType == GameType.SinglePlayer)
					HUD.instance.UpdateKillsInsinglePlayer ();
				checkk = false;
			}
			iss = true;

			((enemy_ai_timimg)transform.GetComponent (typeof(enemy_ai_timimg))).died = true;
			if (BIOMenu.gameType == GameType.MultiPlayer && ((enemy_aitimingEnemy)GetComponent (typeof(enemy_aitimingEnemy))).enabled == true)
				((enemy_aitimingEnemy)transform.GetComponent (typeof(enemy_aitimingEnemy))).died = true;
		}
		// Die
		((RagdoLLinstantiatorNEW)transform.GetComponent (typeof(RagdoLLinstantiatorNEW))).Die (dir, fac, head, isEnemyHeli);
		yield return new WaitForSeconds (Time.deltaTime);
		if (!isEnemyHeli)
		{
			iss = false;
			dead = true;
			Destroy (gameObject);
		}
	}
	
	public virtual void OnGUI ()
	{
		// The clamp keeps the bar fraction from going negative after overkill.
		if (hitPoints <= 0)
			hitPoints = 0;
		stat2 = stat;

		if (WonMultiPlayer.gameOverMulti || HUD.totalTimeLeft < 0)
			_healthBarObj.SetActive (false);
		else
		{
		

			// The bar follows the healthbar transform and is shown only while ekvariable and stat
			// are both set, no reload is running and the player is alive.
			_barRef._barPosition = healthbar;
			if (hitPoints != 0)

			{
				if (ekvariable && stat && !(HUD.reloadStarted)&& !(rotatespine.died))
				{
					if (!isEnemyHeli)
						((enemy_ai_timimg)transform.GetComponent (typeof(enemy_ai_timimg))).dynamic = true;
					if (FirstAnimatorScript.Game_Pause != true)
					{

						// For example, 40 hit points out of 100 gives a bar value of 0.4.
						_healthValueMultiplier = System.Single.Parse (((int)hitPoints).ToString ()) / maxhitpoint;
						
						_healthBarObj.SetActive (true);
							
						_barRef._barValueMul = _healthValueMultiplier;
					}
					
				} else
				{
					// Clearing ekvariable means it has to be set again before the bar shows once
					// more.
					ekvariable = false;
					show = false;
					
					_healthBarObj.SetActive (false);
					if (!isEnemyHeli)
						((enemy_ai_timimg)transform.GetComponent (typeof(enemy_ai_timimg))).dynamic = false;
				}
			} else
				Destroy (_healthBarObj);

		}
			 
	}


	/// <summary>
	/// Copies world position and rotation from src onto dst and recurses into dst children that
	/// have a src child of the same name; unmatched children keep their own pose. Gravity is
	/// switched on for any Rigidbody found on dst.
	/// </summary>
	public virtual void CopyTransformsRecurse (Transform src, Transform dst)
	{
		Rigidbody rb = dst.GetComponent<Rigidbody> ();
		if (rb != null)
			rb.useGravity = true;
		dst.position = src.position;
   		dst.rotation = src.rotation;
		
		foreach (Transform child in dst) {
			Transform childTransform = (Transform)Boo.Lang.Runtime.RuntimeServices.Coerce (child, typeof(Transform));
			Transform curSrc = src.Find (childTransform.name);
			if (curSrc) {
				CopyTransformsRecurse (curSrc, childTransform);
			}
		}
		
	}
	
	public virtual void setReference (GameObject obj)
	{
		// The array is created on first use with the current length. deathcount must stay below
		// length, or the write goes past the end of the array.
		if (Boo.Lang.Runtime.RuntimeServices.op_Equality (ragdoll, null))
			ragdoll = new GameObject[length];
		GameObject[] ragdoll_ = ragdoll;
		// The post-increment stores obj at the old count, then advances the shared counter.
		int num = RagdoLLinstantiatorNEW.deathcount++;
		ragdoll_ [num] = obj;
	}
	
	public virtual void initialize ()
	{
		ragdoll = null;
		ragdoll = new GameObject[length];
	}

	public virtual void clean ()
	{
		// The count is captured first because the loop decrements deathcount while it destroys
		// each stored ragdoll.
		int deathcount_ = RagdoLLinstantiatorNEW.deathcount;
		if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator (ragdoll, null))
		{
			for (int i = 0; i < deathcount_; i++)
			{
				Destroy (ragdoll [i]);
				RagdoLLinstantiatorNEW.deathcount--;
			}	
		}
		initialize ();
	}
	
	public virtual void Main ()
	{
	}
}
