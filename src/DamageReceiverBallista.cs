/*
 * Keeps hit points for a ballista enemy, turns catapult or spear hits into damage, and drives its
 * own health bar. Other code sets directHit or doDamage. The next Update turns that request into
 * either full launcher damage or damage that falls off with distance from explosion.pos, then
 * passes it to ApplyDamage. When hit points reach zero, ApplyDamage marks the elephant controller
 * dead, disables firing, hides the on-screen pointer and counts the kill once. With the spear it
 * also detaches the object, scatters its child rigidbodies and destroys it after three seconds.
 * OnGUI shows the bar while the ballista is aimed at or was recently hit, and destroys the bar at
 * zero.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class DamageReceiverBallista : MonoBehaviour
{
	public int hitPoints;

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

	public bool fireBack;

	public Transform healthbar;

	public GameObject redbar;

	public float scalefactor;

	public GameObject greenbar;

	public GameObject blackbar;

	public int count;

	private bool checkk = true;

	public float delay = 2f;

	public float timer;

	public bool hitnow;

	public explosion explos;

	public ElephantController elephantControl;

	public BallistaFiring fireBallista;

	public BallistaAnimation ballistaAnim;

	public bool doDamage;

	public bool directHit;

	public float explodeDamage;

	public float damage;

	public ArrowOnScreen showArrow;

	public float _barX;

	public float _barY;

	public float _healthValueMultiplier;

	public float _barWidth;

	public GameObject _healthBarObj;

	public HealthBarForOthers _barRef;

	public Vector3 vec3;

	public Vector3 pos;

	public Vector3 newPosition;

	[NonSerialized]
	public static bool showHitHorse;

	[NonSerialized]
	public static bool showHitCart;

	public float distance;

	private float range;

	private CatapultTriggerEnter catapultTriggerEnter;

	public bool damageShow;

	public float power = 10f;

	public bool shake;

	public float speed = 1f;

	public Texture2D health_green;

	public Texture2D health_black;

	public ExploderObject Exploder;

	public virtual void Start()
	{
		directHit = false;
		doDamage = false;
		fireBack = false;
		damageShow = false;
		// OnGUI divides hitPoints by this value to size the bar, so it is set here before any
		// OnGUI call.
		maxhitpoint = WeaponDetails.enemiesHealth();
		hitPoints = maxhitpoint;
		elephantControl = (ElephantController)((Component)transform.root).GetComponent(typeof(ElephantController));
		ballistaAnim = (BallistaAnimation)((Component)transform).GetComponentInChildren(typeof(BallistaAnimation));
		if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Catapult)
		{
			explodeDamage = CatapultLauncher.damage;
			// range 4 is where falloff damage reaches zero; Update sets it again before each
			// splash.
			range = 4f;
		}
		if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Spear)
		{
			explodeDamage = SpearLauncher.damage;
			range = 4f;
		}
		fireBallista = (BallistaFiring)((Component)transform).GetComponent(typeof(BallistaFiring));
		player = GameObject.Find("hide idle2").transform;
		// Each ballista that starts resets the shared HUD kill counter to zero.
		HUD.deadCountHUD = 0;
		// Each instance loads its own HealthBarForOthers prefab copy and registers it in HUD's bar
		// list.
		_healthBarObj = UnityEngine.Object.Instantiate(Resources.Load("HealthBarForOthers")) as GameObject;
		_barRef = (HealthBarForOthers)_healthBarObj.GetComponent(typeof(HealthBarForOthers));
		HUD.instance._listOfBars.Add(_healthBarObj);
		directHit = false;
		// Either dimension above the limit selects 2, so 1280x720 gives scalefactor 2 because its
		// width exceeds 1024.
		if (Screen.width > 1024 || Screen.height > 768)
		{
			scalefactor = 2f;
		}
		else
		{
			scalefactor = 1f;
		}
		player = GameObject.Find("hide idle2").transform;
		ekvariable = false;
		show = false;
	}

	public virtual void Update()
	{
		// fireBack is a one-shot request: it starts the firing animation once and is then cleared.
		if (fireBack)
		{
			if (ballistaAnim != null)
			{
				ballistaAnim.fire = true;
				ballistaAnim.check = true;
			}
			fireBack = false;
		}
		if (directHit)
		{
			// An explodeDamage of 0 counts as not yet set and is refilled from the active
			// launcher's static damage.
			if (explodeDamage == 0f)
			{
				if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Catapult)
				{
					explodeDamage = CatapultLauncher.damage;
				}
				if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Spear)
				{
					explodeDamage = SpearLauncher.damage;
				}
			}
			damage = explodeDamage;
			directHit = false;
			// The direction points from the explosion to this object. The factor 2.2 is truncated
			// to 2 by the int cast.
			Vector3 val = (transform.position - explosion.pos).normalized;
			float num = 2.2f;
			ApplyDamage(damage, val, (int)num);
			doDamage = false;
		}
		else if (!directHit && doDamage)
		{
			if (explodeDamage == 0f)
			{
				if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Catapult)
				{
					explodeDamage = CatapultLauncher.damage;
				}
				if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Spear)
				{
					explodeDamage = SpearLauncher.damage;
				}
			}
			distance = Vector3.Distance(explosion.pos, transform.position);
			range = 4f;
			// Full damage applies within 1 unit, then falls linearly to zero at range. With range
			// 4 and explodeDamage 60, a distance of 2.5 gives (4-2.5)/3*60 = 30. Beyond 4 units
			// the result is negative, is clamped to 0, and no damage is applied.
			damage = ((!(distance > 1f)) ? explodeDamage : ((range - distance) / (range - 1f) * explodeDamage));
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

	/// <summary>
	/// Started on spear kills: waits 3 seconds, then destroys the whole GameObject.
	/// </summary>
	public virtual IEnumerator ClearJunk()
	{
		yield return new WaitForSeconds(3f);
		UnityEngine.Object.Destroy(((Component)this).gameObject);
	}

	public virtual IEnumerator Stopshake()
	{
		yield return new WaitForSeconds(1f);
		shake = false;
	}

	/// <summary>
	/// Every hit starts one of these, so the earliest running one clears damageShow a second after
	/// its hit, which ends the bar's after-hit visibility.
	/// </summary>
	public virtual IEnumerator NoDamageShow()
	{
		yield return new WaitForSeconds(1f);
		damageShow = false;
	}

	/// <summary>
	/// Entry point for damagePar messages; its float factor is truncated to int.
	/// </summary>
	public virtual void ApplyDamage(damagePar myDam)
	{
		ApplyDamage(myDam.damage, myDam.dir, (int)myDam.factor);
	}

	/// <summary>
	/// Subtracts damage1 from hit points.
	/// </summary>
	public virtual void ApplyDamage(float damage1, Vector3 dir, int factor)
	{
		damageShow = true;
		StartCoroutine(NoDamageShow());
		if (hitPoints > 0)
		{
			// count tallies hits that landed while hit points were positive. A count of 1 at death
			// means a one-shot kill, which earns the SingleShotKillBonus below.
			count++;
			hitPoints -= UnityBuiltins.parseInt(damage1);
		}
		// alive is cleared at the end of this branch, so the death handling runs only once even if
		// more damage arrives.
		if (!((float)hitPoints > 0f) && alive)
		{
			elephantControl.elephantDied = true;
			if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Spear)
			{
				((Component)this).transform.parent = null;
				Component[] componentsInChildren = ((Component)this).GetComponentsInChildren(typeof(Rigidbody));
				if (!RuntimeServices.EqualityOperator(componentsInChildren, null))
				{
					int index = 0;
					Component[] array = componentsInChildren;
					int length = array.Length;
					Rigidbody val;
					while (index < length)
					{
						val = (Rigidbody)array[index];
						index++;
						val.useGravity = true;
						// Each child rigidbody gets gravity, a random explosion force between -30
						// and 30 at radius 20 with upward modifier 5, and a 0.5 impulse against
						// this transform's right axis.
						val.AddExplosionForce(UnityEngine.Random.Range(-30f, 30f), ((Component)this).transform.position, 20f, 5f);
						val.AddForce(-((Component)this).transform.right * 0.5f, ForceMode.Impulse);
					}
				}
				((MonoBehaviour)this).StartCoroutine(ClearJunk());
			}
			if (count == 1)
			{
				ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.SingleShotKillBonus, GlobalScript.episode, GlobalScript.level, 0f);
			}
			if (fireBallista != null)
			{
				((Behaviour)fireBallista).enabled = false;
			}
			elephantControl.hit_elephant = true;
			showArrow.show_pointer = false;
			// checkk keeps the HUD kill count from rising more than once for this ballista.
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
		// Negative hit points are clamped to 0 so the zero branch below, which destroys the bar,
		// is reached.
		if (hitPoints <= 0)
		{
			hitPoints = 0;
		}
		_barRef._barPosition = healthbar;
		if (hitPoints != 0)
		{
			// The bar shows when this ballista is flagged by aim and the static stat is set, when
			// the elephant controller reports a hit, or during the damageShow second. For example,
			// 30 of 120 hit points gives a fill of 0.25.
			if (ekvariable && stat || elephantControl.hit_elephant || damageShow)
			{
				if (!FirstAnimatorScript.Game_Pause)
				{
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

	/// <summary>
	/// Uses the assigned ExploderObject or finds one in the scene, activates it, places it 3 units
	/// below obj's centroid, and sets radius 5, 10 fragments and force 10.
	/// </summary>
	public virtual void ExplodeObject(GameObject obj)
	{
		if (Exploder == null)
		{
			Exploder = UnityEngine.Object.FindObjectOfType(typeof(ExploderObject)) as ExploderObject;
		}
		Utils.SetActive(Exploder.gameObject, true);
		Exploder.transform.position = Utils.GetCentroid(obj) - Vector3.up * 3f;
		Exploder.Radius = 5f;
		Exploder.TargetFragments = 10;
		Exploder.Force = 10f;
	}

	public virtual void Main()
	{
	}
}
