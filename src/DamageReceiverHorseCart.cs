/*
 * Tracks the health of a horse-drawn cart target and drives its health bar. Start sets hit points
 * from the tutorial or level, creates a bar from resources and registers it with the HUD. When
 * directHit or doDamage is set, Update consumes it once, working out full or distance-scaled
 * damage and passing it to ApplyDamage, which can also be reached through the damagePar overload.
 * ApplyDamage counts hits and, at zero hit points, marks the cart's controller as dead and counts
 * the kill once. OnGUI reads hitPoints every frame to show, update or destroy the bar.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class DamageReceiverHorseCart : MonoBehaviour
{
	/// <summary>
	/// Private and clamped to 0 by OnGUI; once it reaches 0, ApplyDamage stops subtracting.
	/// </summary>
	private int hitPoints;

	private int maxhitpoint;

	public Transform player;

	public bool alive = true;

	[NonSerialized]
	public static bool isalive = true;

	[NonSerialized]
	public static int length = 1;

	[NonSerialized]
	public static bool stat;

	public bool ekvariable;

	public bool show;

	/// <summary>
	/// Lets the HUD kill counter be raised at most once for this cart.
	/// </summary>
	private bool checkk = true;

	public Transform healthbar;

	public GameObject redbar;

	public GameObject greenbar;

	public GameObject blackbar;

	public float factor;

	public float x1;

	public float scalefactor;

	public float factorheight;

	public HorseanimScript horseAnimScript;

	/// <summary>
	/// Counts ApplyDamage calls made while hit points were above 0; a value of 1 at death means a
	/// one-hit kill.
	/// </summary>
	public int count;

	public float _barX;

	public float _barY;

	public float _healthValueMultiplier;

	public float _barWidth;

	public GameObject _healthBarObj;

	public HealthBarForOthers _barRef;

	public ArrowOnScreen showArrow;

	[NonSerialized]
	public static bool showHitHorse;

	[NonSerialized]
	public static bool showHitCart;

	public bool doDamage;

	public bool directHit;

	public float explodeDamage;

	public float damage;

	public float distance;

	private float range;

	private CatapultTriggerEnter catapultTriggerEnter;

	public explosion explos;

	public Texture2D health_green;

	public Texture2D health_black;

	public virtual void Start()
	{
		directHit = false;
		doDamage = false;
		// These flags are static and shared by every cart, so each cart's Start resets them for
		// all of them.
		showHitCart = false;
		showHitHorse = false;
		if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Catapult)
		{
			explodeDamage = CatapultLauncher.damage;
		}
		if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Spear)
		{
			explodeDamage = SpearLauncher.damage;
		}
		// A 0 launcher damage falls back to 500 so a hit never does nothing.
		if ((double)explodeDamage == 0.0)
		{
			explodeDamage = 500f;
		}
		// Splash range is 3 whatever the weapon, but Update only applies splash in Catapult mode.
		range = 3f;
		directHit = false;
		doDamage = false;
		alive = true;
		// The tutorial uses a fixed 500 health; other levels scale with enemiesHealth().
		if (GlobalScript.isTutorial)
		{
			maxhitpoint = 500;
		}
		else
		{
			maxhitpoint = WeaponDetails.enemiesHealth();
		}
		hitPoints = maxhitpoint;
		horseAnimScript = UnityEngine.Object.FindObjectOfType(typeof(HorseanimScript)) as HorseanimScript;
		// Each cart gets its own bar instance; OnGUI destroys it once hit points reach 0.
		_healthBarObj = UnityEngine.Object.Instantiate(Resources.Load("HealthBarForOthers")) as GameObject;
		_barRef = (HealthBarForOthers)_healthBarObj.GetComponent(typeof(HealthBarForOthers));
		HUD.instance._listOfBars.Add(_healthBarObj);
		// Static counter, so every receiver that starts resets the HUD kill count to 0.
		HUD.deadCountHUD = 0;
		player = GameObject.Find("hide idle2").transform;
		// scalefactor is 2 if either screen dimension exceeds 1024x768, otherwise 1.
		if (Screen.width > 1024 || Screen.height > 768)
		{
			scalefactor = 2f;
		}
		else
		{
			scalefactor = 1f;
		}
		ekvariable = false;
		show = false;
	}

	public virtual void Update()
	{
		if (directHit)
		{
			if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Catapult)
			{
				if ((double)explodeDamage == 0.0)
				{
					explodeDamage = CatapultLauncher.damage;
				}
			}
			else if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Spear && (double)explodeDamage == 0.0)
			{
				explodeDamage = SpearLauncher.damage;
			}
			// A direct hit deals the full explodeDamage, and clearing doDamage keeps the same
			// blast from also being counted as splash.
			damage = explodeDamage;
			directHit = false;
			Vector3 val = (transform.position - explosion.pos).normalized;
			float num = 2.2f;
			// The 2.2 is cast to int, so factor arrives as 2; ApplyDamage does not use it.
			ApplyDamage(damage, val, (int)num);
			doDamage = false;
		}
		else if (!directHit && doDamage && PlayGameType.singlePlayWeapon == SinglePlayWeapon.Catapult)
		{
			if ((double)explodeDamage == 0.0)
			{
				explodeDamage = CatapultLauncher.damage;
			}
			// Distance is measured on the ground plane (x, z), so height differences between the
			// blast and the cart are ignored. With range 3 and distance 2 it does (3-2)/2 = half
			// damage.
			distance = Vector2.Distance(new Vector2(explosion.pos.x, explosion.pos.z), new Vector2(transform.position.x, transform.position.z));
			Debug.DrawLine(explosion.pos, transform.position, Color.red, 10f);
			damage = ((!(distance > 1f)) ? explodeDamage : ((range - distance) / (range - 1f) * explodeDamage));
			// Beyond range the formula goes negative, e.g. distance 4 gives (3-4)/2 = -0.5 of the
			// damage, which is clamped to 0 and then skipped below.
			damage = ((!(damage >= 0f)) ? 0f : damage);
			doDamage = false;
			Vector3 val2 = (transform.position - explosion.pos).normalized;
			float num2 = 2.2f;
			if (!(damage <= 0f))
			{
				ApplyDamage(damage, val2, (int)num2);
			}
		}
	}

	public virtual void ApplyDamage(damagePar myDam)
	{
		ApplyDamage(myDam.damage, myDam.dir, (int)myDam.factor);
	}

	public virtual void ApplyDamage(float damage1, Vector3 dir, int factor)
	{
		if (hitPoints > 0)
		{
			count++;
			// Subtracts damage1; a zero value is skipped, but count is still
			// incremented.
			if (damage1 != 0f)
			{
				// The float result is truncated toward zero, e.g. 500 - 62.5 = 437.5 becomes 437.
				hitPoints = (int)((float)hitPoints - damage1);
			}
		}
		// alive makes the kill logic run only once, even if more hits arrive at zero health.
		if (!((float)hitPoints > 0f) && alive)
		{
			((CartController)((Component)((Component)this).transform.root).GetComponent(typeof(CartController))).horseDied = true;
			showArrow.show_pointer = false;
			// Coins are paid only when a single hit killed the cart.
			if (count == 1)
			{
				ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.SingleShotKillBonus, GlobalScript.episode, GlobalScript.level, 0f);
			}
			if (checkk)
			{
				HUD.deadCountHUD++;
				HUD.instance.UpdateKillsInsinglePlayer();
				checkk = false;
			}
			alive = false;
		}
	}

	public virtual void OnGUI()
	{
		if (rotatespine.died)
		{
			return;
		}
		if (hitPoints <= 0)
		{
			// Overkill can leave hit points negative; clamping lets the zero check below destroy
			// the bar.
			hitPoints = 0;
		}
		_barRef._barPosition = healthbar;
		if (hitPoints != 0)
		{
			// Shown when aimed at or when the cart's controller reports a hit on the horse or on
			// both; GetComponent runs up to twice per OnGUI call.
			if (ekvariable && stat || ((CartController)((Component)((Component)this).transform.root).GetComponent(typeof(CartController))).hit_both || ((CartController)((Component)((Component)this).transform.root).GetComponent(typeof(CartController))).hit_horse)
			{
				if (!FirstAnimatorScript.Game_Pause)
				{
					// Fraction of health left, e.g. 250 of 500 gives 0.5.
					_healthValueMultiplier = (float)hitPoints / (float)maxhitpoint;
					_healthBarObj.SetActive(true);
					_barRef._barValueMul = _healthValueMultiplier;
				}
			}
			else
			{
				ekvariable = false;
				show = false;
				_healthBarObj.SetActive(false);
			}
		}
		else
		{
			UnityEngine.Object.Destroy(_healthBarObj);
		}
	}

	public virtual void Main()
	{
	}
}
