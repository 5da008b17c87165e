/*
 * Handles health, damage and the health bar for an elephant that carries a ballista. Start pulls
 * the controller, the ballista animation and the firing component from the root object, and loads
 * its own HealthBarForOthers instance. Update turns a directHit request into full launcher damage
 * and a doDamage request into damage that falls off with distance from explosion.pos, and shows
 * the damageRange marker. ApplyDamage makes the ballista fire back and signals the controller. On
 * death it also disables firing and counts the kill once. OnGUI shows the bar only while
 * ekvariable and the static stat are both set.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ElephantDamageReceiver : MonoBehaviour
{
	public int hitPoints;

	public int maxhitpoint;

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

	public SpearExplosion spearExplosion;

	public Transform healthbar;

	public GameObject redbar;

	public float scalefactor;

	public GameObject greenbar;

	public GameObject blackbar;

	public bool fireBack;

	public int count;

	public float delay = 2f;

	public float timer;

	public bool hitnow;

	public ElephantController elephantControl;

	public BallistaAnimation ballistaAnim;

	public BallistaFiring fireBallista;

	public CollisionDetector collisionDetector;

	public float _barX;

	public float _barY;

	public float _healthValueMultiplier;

	public float _barWidth;

	public GameObject _healthBarObj;

	public HealthBarForOthers _barRef;

	public float damage;

	public bool doDamage;

	public bool directHit;

	public float distance;

	private float range;

	public explosion explos;

	public float explodeDamage;

	private CatapultTriggerEnter catapultTriggerEnter;

	public GameObject damageRange;

	public Texture2D health_green;

	public Texture2D health_black;

	public virtual void Start()
	{
		// range 4 drives both the falloff formula and the damageRange marker's scale in Update.
		range = 4f;
		fireBack = false;
		directHit = false;
		doDamage = false;
		maxhitpoint = WeaponDetails.enemiesHealth();
		hitPoints = maxhitpoint;
		// Lookups go through transform.root, so this receiver can sit on any child of the elephant
		// hierarchy.
		elephantControl = (ElephantController)((Component)((Component)this).transform.root).GetComponent(typeof(ElephantController));
		ballistaAnim = (BallistaAnimation)((Component)((Component)this).transform.root).GetComponentInChildren(typeof(BallistaAnimation));
		fireBallista = (BallistaFiring)((Component)((Component)this).transform.root).GetComponentInChildren(typeof(BallistaFiring));
		player = GameObject.Find("hide idle2").transform;
		_healthBarObj = UnityEngine.Object.Instantiate(Resources.Load("HealthBarForOthers")) as GameObject;
		_barRef = (HealthBarForOthers)_healthBarObj.GetComponent(typeof(HealthBarForOthers));
		if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Spear)
		{
			explodeDamage = SpearLauncher.damage;
			range = 4f;
		}
		if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Catapult)
		{
			explodeDamage = CatapultLauncher.damage;
		}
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
		// fireBack plays the firing animation once and is then cleared.
		if (fireBack)
		{
			ballistaAnim.fire = true;
			ballistaAnim.check = true;
			fireBack = false;
		}
		if (directHit)
		{
			if (explodeDamage == 0f)
			{
				// A zero explodeDamage is refilled from the spear launcher here, whichever weapon
				// is selected.
				explodeDamage = SpearLauncher.damage;
			}
			damage = explodeDamage;
			directHit = false;
			Vector3 val = (transform.position - explosion.pos).normalized;
			float num = 2.2f;
			ApplyDamage(damage, val, (int)num);
			doDamage = false;
		}
		else if (doDamage)
		{
			if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Spear)
			{
				explodeDamage = SpearLauncher.damage;
				range = 4f;
			}
			distance = Vector3.Distance(explosion.pos, transform.position);
			// With range 4 and explodeDamage 40, any distance up to 1 gives 40, and a distance of
			// 3 gives (4-3)/3*40 ≈ 13.3. A distance of 4 or more gives 0, which skips ApplyDamage.
			damage = ((!(distance > 1f)) ? explodeDamage : ((range - distance) / (range - 1f) * explodeDamage));
			damage = ((!(damage >= 0f)) ? 0f : damage);
			Vector3 val2 = (transform.position - explosion.pos).normalized;
			float num2 = 2.2f;
			if (!(damage <= 0f))
			{
				ApplyDamage(damage, val2, (int)num2);
			}
			doDamage = false;
			// The marker is shown and scaled to range on X and Y, 4 by 4 here, on every splash
			// even when damage came out zero.
			damageRange.SetActive(true);
			damageRange.transform.localScale = new Vector3(range, range, 1f);
		}
	}

	public virtual void waitRotate()
	{
		ballistaAnim.fire = true;
		ballistaAnim.check = true;
	}

	public virtual void ApplyDamage(damagePar myDam)
	{
		ApplyDamage(myDam.damage, myDam.dir, (int)myDam.factor);
	}

	/// <summary>
	/// Only hits that arrive while hit points are positive count.
	/// </summary>
	public virtual void ApplyDamage(float damage, Vector3 dir, int factor)
	{
		if (hitPoints > 0)
		{
			count++;
			// The int cast truncates the result, so 100 - 13.3 = 86.7 becomes 86. Hit points can
			// go negative here; OnGUI clamps them to 0.
			hitPoints = (int)((float)hitPoints - damage);
			waitRotate();
			// Positive damage sets t15elephantHit on the controller. Zero or negative damage sets
			// rotateBallista instead.
			if (!(damage <= 0f))
			{
				elephantControl.t15elephantHit = true;
			}
			else
			{
				elephantControl.rotateBallista = true;
			}
		}
		// alive is cleared at the end of this branch, so the kill is counted and firing disabled
		// only once.
		if (!((float)hitPoints > 0f) && alive)
		{
			elephantControl.elephantDied = true;
			((Behaviour)fireBallista).enabled = false;
			HUD.deadCountHUD++;
			HUD.instance.UpdateKillsInsinglePlayer();
			alive = false;
		}
	}

	public virtual void OnGUI()
	{
		// The bar is forced hidden only when game over, player death and a reload all hold at
		// once.
		if (GameOverScript.gameOver && rotatespine.died && HUD.reloadStarted)
		{
			_healthBarObj.SetActive(false);
			return;
		}
		if (hitPoints <= 0)
		{
			hitPoints = 0;
		}
		_barRef._barPosition = healthbar;
		if (hitPoints != 0)
		{
			if (ekvariable && stat)
			{
				if (!FirstAnimatorScript.Game_Pause)
				{
					// The fill is the ratio of current to maximum hit points, so 50 of 200 gives
					// 0.25.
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
			// At zero the bar is hidden but kept, and is reactivated if hit points rise again
			// while flagged.
			_healthBarObj.SetActive(false);
		}
	}

	public virtual void Main()
	{
	}
}
