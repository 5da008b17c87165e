/*
 * Holds health and shield for a single opponent bot; hitPoints is static, so every instance reads
 * and writes the same value. Start randomizes a static player health level once while healthChange
 * is set, loads health from MainBotGunConfig.Health_Arm and sends the maximum and current values
 * to the HUD. ApplyDamage drains the shield before health, refreshes the HUD, and on death records
 * the position, resets the enemy multiplier and may award player points. OnGUI projects the
 * healthbar transform to the screen and positions the shared HealthBarRect.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
[RequireComponent(typeof(Rigidbody))]
public class DamageReceiver12 : MonoBehaviour
{
	public float hitpointleft;
	static public float hitPoints = 100;
	static public bool isalive;
	
	public float detonationDelay;
	
	static public bool nameChange = true;
	public Transform explosion;
	public float maxhitpoint = 50f;
	
	public Transform deadReplacement;
	
	public Transform shoulder;
	
	static public int playerHealth = 1;
	
	static public int playerHealthLevel = 1;
	
	static public bool healthChange = true;
	
	public AudioSource hitsource;
	public AudioClip[] hitsounds;
	
	public float shieldpoints;
	
	static public bool onehealth = false;
	
	public GameObject hit;
	
	public float timer1;
	
	public Texture2D hitwindow;
	
	public bool hitbool;
	
	static public int deaths;
	
	public int hits;
	
	static public Vector3 deathPos;
	
	public GameObject showHealth;
	
	public bool ekvariable;
	public Transform healthbar;
	
	public bool show;
	
	public bool isEnemyHeli;
	
	public GUISkin inputSkin;
	
	public Texture healthBlack;
	
	public Texture healthred;
	
	static public string nameBot;
	
	static public Rect flagRect;
	
	static public Vector2 FlagSize;
	
	static public Texture Flag;
	
	static public string Country;
	
	static public bool stat = false;
	
	public float _barX;
	
	public float _barY;
	
	public float _healthValueMultiplier;
	
	public float _barWidth;
	
	public GameObject _healthBarObj;
	
	public Texture2D health_green;
	
	public Texture2D health_black;
	
	#region single_player_stuff
	public void Start()
	{
		hits = 0;
		deaths = 0;
		timer1 = 1;
		hitbool = true;
		onehealth = false;
		this.showHealth = Resources.Load("showHealth") as GameObject;
		this.showHealth = Instantiate(showHealth) as GameObject;
		this.showHealth.transform.position = gameObject.transform.position;
		this.showHealth.transform.parent = gameObject.transform;
		inputSkin = Resources.Load("inputskin" + SceneLoader.DEVICEFACTOR) as GUISkin;
		healthBlack = Resources.Load("Evtera_resources/health-black 1") as Texture;
		healthred = Resources.Load("Evtera_resources/health-white") as Texture;
		ekvariable = false;
		show = false;
		
		if (GlobalScript.currentArmor > -1)
            
			shieldpoints = 0;
		else
			shieldpoints = GlobalScript.currentArmorCount;
		
		shieldpoints = 0;
		int health_ = default(int);
		// Random.Range(-2,3) gives -2 to 2, and it is applied to the previous level before the
		// reset below. For example, a level of 5 plus 2 gives 7.
		health_ = playerHealthLevel + Random.Range(-2,3);
		if (healthChange)
		{
			playerHealth = 0;
			playerHealthLevel = 1;
			// Results of -1 or -2 end with both values at 0, because playerHealth starts at -1 and
			// is then clamped.
			if ((health_ == -1 || health_ == -2))
			{
				playerHealth = -1;
				playerHealthLevel = 5 + health_;
				if (playerHealth < 0)
				{
					playerHealth = 0;
					playerHealthLevel = 0;
				}
			} else if ((health_ == 6 || health_ == 7))
			{
				playerHealth++;
				playerHealthLevel = -5 + health_;
				if (playerHealth > 2)
				{
					playerHealth = 2;
					playerHealthLevel = 5;
				}
			} else
			{
				playerHealthLevel = health_;
			}
			// Because healthChange is static, the randomization runs once across all instances
			// until something sets it again.
			healthChange = false;
            
		}
		
		hitPoints = MainBotGunConfig.Health_Arm;
		detonationDelay = 0;
		maxhitpoint = hitPoints;
		ekvariable = false;
		HUD.setMaxHealthOpponent((int)hitPoints);
		HUD.sethealthOpponent(hitPoints);
		_healthBarObj = GameObject.Find("HealthBar") as GameObject;
		if (HUD.instance != null)
			HUD.instance.UpdateHealthOfEnemyMulti();
		FAS = GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(FirstAnimatorScript)) as FirstAnimatorScript;
	}
    
	
	public FirstAnimatorScript FAS;
	public void ApplyDamage(float damage)
	{
		
		// Once health is zero, further damage is ignored.
		if (!(hitPoints > 0))
			return;
		FirstAnimatorEnemy.hitsNeeded += 1;
		((FirstAnimatorEnemy)transform.GetComponent(typeof(FirstAnimatorEnemy))).is_hit = true;
		hits += 1;
		HUD.sethealthOpponent(hitPoints);
		if (HUD.instance != null)
			HUD.instance.UpdateHealthOfEnemyMulti();
		// The shield absorbs damage first. Shield 30 against damage 20 leaves shield 10; shield 10
		// against damage 25 takes 15 from health and empties the shield.
		if (!(shieldpoints - damage < 0))
		{
			shieldpoints -= damage;
			HUD.setshield1(shieldpoints);
		} else if (!(shieldpoints <= 0))
		{
			hitPoints -= (damage - shieldpoints);
			shieldpoints = 0;
			HUD.setshield1(shieldpoints);
			HUD.sethealthOpponent(hitPoints);
		} else
		{
			hitPoints -= damage;
			
			// onehealth marks health left in the range (0, 1].
			if (hitPoints <= 1 && hitPoints > 0)
				onehealth = true;
			else if (!(hitPoints > 0))
			{
				// Health is clamped at zero, and FPSCounter.count rises once per kill because
				// later damage returns early.
				hitPoints = 0;
				FPSCounter.count++;
			}
			HUD.sethealthOpponent(hitPoints);
			if (HUD.instance != null)
				HUD.instance.UpdateHealthOfEnemyMulti();
		}
		
		// Range(0, 6) yields 0 to 5, so the hit sound plays on roughly one hit in six.
		int h = Random.Range(0, 6);
		if (h == 1)
			StartCoroutine(SoundOfHit());
        
            
		if (!(hitPoints > 0))
		{
			deathPos = transform.position;
			enemy_ji.deathsEnemy += 1;
			FirstAnimatorEnemy.died = true;
			
			HUD.sethealthOpponent(hitPoints);
			if (HUD.instance != null)
				HUD.instance.UpdateHealthOfEnemyMulti();
			//For UI
			enemygunsconfigMainBot.multiplierEnemy = 1;
			HUD.multiplierEnemy = enemygunsconfigMainBot.multiplierEnemy;
			HUD.instance.UpdateMultiplierOfEnemy();
			// Player points are added only while FAS.mainFire is set; multiplier 2 and enemySquad
			// 1 add 200 + 10 = 210.
			if (FAS.mainFire)
				BowFireScript.totalPoints += 100 * BowFireScript.multiplier + 10 * GlobalScript.enemySquad;
		}
		
	}
	
	public IEnumerator waiting()
	{
		yield return new WaitForSeconds(Time.deltaTime);
	}
    
	public void DelayedDetonate()
	{
		BroadcastMessage("Detonate");
	}
    
	public IEnumerator diedelay()
	{
		yield return new WaitForSeconds(Time.deltaTime);
	}
	
	public void Detonate()
	{
		
		// Destroy is deferred to the end of the frame, so the explosion spawn and emitter handling
		// below still run. The emitter is unparented so it outlives this object.
		Destroy(gameObject);
		if (explosion)
			Instantiate(explosion, transform.position, transform.rotation);
		ParticleEmitter emitter = ((ParticleEmitter)GetComponentInChildren(typeof(ParticleEmitter)));
		if (emitter)
		{
			emitter.emit = false;
			emitter.transform.parent = null;
		}
	}
	
	public IEnumerator SoundOfHit()
	{
		// The sound starts about five frames after the hit and resets timer1 and hitbool.
		yield return new WaitForSeconds(5 * Time.deltaTime);
		if (SettingsLanlerio.isSound)
		{
			if (SceneLoader.Instance.splash == null)
			{
				hitsource.clip = hitsounds[Random.Range(0, hitsounds.Length)];
				if (!hitsource.isPlaying)
					hitsource.Play();
				hitbool = false;
				timer1 = 0; 
			}
            
		}
	}
	#endregion
	
	public void setPos()
	{
		
	}
	
	void OnGUI()
	{
		if (WonMultiPlayer.gameOverMulti || HUD.totalTimeLeft < 0)
			_healthBarObj.SetActive(false);
		else
		{
			if (rotatespine.died || HUD.reloadStarted)
				HealthBarRect.instance.hideAll(true);
			else if (GlobalScript.gameStartedMulti)
				HealthBarRect.instance.hideAll(false);
            

			if (!(hitPoints > 0))
				hitPoints = 0;
			Vector3 playerPos = Camera.main.WorldToScreenPoint(healthbar.position);
			// Nothing is drawn when the bar point is behind the camera or more than 200 units
			// away.
			if (playerPos.z < 0 || !(playerPos.z <= 200))
				return;
			Vector2 playerScreenPos = GUIUtility.ScreenToGUIPoint(new Vector2(playerPos.x, playerPos.y));
			if (hitPoints != 0)
			{
				if (ekvariable && stat)
				{
					if (!isEnemyHeli)
						((FirstAnimatorEnemy)transform.GetComponent(typeof(FirstAnimatorEnemy))).dynamic = true;
					if (FirstAnimatorScript.Game_Pause != true)
					{
						
						if (WonMultiPlayer.gameOverMulti)
							return;
						// The bar is centred horizontally on the projected point, and y is flipped
						// from screen space. For example, a screen height of 800, y of 500 and a
						// texture height of 20 give 800 - 500 - 20 - 10 = 270.
						_barX = playerScreenPos.x - ((Texture)health_black).width / 2;
						_barY = Screen.height - (playerScreenPos.y) - Screen.height / 40 - ((Texture)health_green).height / 2;
						// maxhitpoint was set from the starting hit points in Start, so 50 of 100
						// gives 0.5.
						_healthValueMultiplier = hitPoints / maxhitpoint;
						
						_barWidth = ((Texture)health_black).width;
                        
						
						if (!HUD.reloadStarted && GlobalScript.gameStartedMulti)
							HealthBarRect.instance.hideAll(false);
						HealthBarRect.instance._barBG_X = _barX;
						HealthBarRect.instance._barBG_Y = _barY;
						HealthBarRect.instance._barValueMul = _healthValueMultiplier;
					}
				} else
				{
					if (!isEnemyHeli)
						((FirstAnimatorEnemy)transform.GetComponent(typeof(FirstAnimatorEnemy))).dynamic = false;
				}
			} else
				HealthBarRect.instance.hideAll(true);
		}
	}
	
	public void Main()
	{
		
	}
	
}
