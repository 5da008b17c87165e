/*
 * Runs the player's bow. Each frame Update reads fire input; a fire request goes to showHealthHit,
 * which linecasts toward the aim point and starts BowCreate to launch a pooled arrow at the impact
 * point. When ArrowScript raises machinefire with a hit, Update passes that hit to FireOneShot.
 * FireOneShot sends damage to the receiver component that matches the target's layer, root tag and
 * collider name, updates the static totalPoints and multiplier shared with the HUD, and plays a
 * pooled impact effect. Update also animates the shot label, and OnGUI draws the crosshair, whose
 * spread crosschange grows in change and shrinks in Update, together with the score labels. Start
 * fills the crosshair textures and effect pools that OnGUI and FireOneShot index.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using UnityScript.Lang;

[System.Serializable]
public partial class BowFireScript : MonoBehaviour
{
	public ArrowScript arrowScript;
	public FirstAnimatorScript firstAnimScript; 
	public PowerUpHit powerUpHit;
	public aimchangescript aim;
	public GameObject arrowExplosion;
	/// <summary>
	/// Two explosion objects are created inactive in Start. FireOneShot reuses them in turn rather
	/// than instantiating a new one per hit.
	/// </summary>
	public GameObject[] arrowExplosionInstance;
	public GameObject currentExplosionObj;
	/// <summary>
	/// Set to 0.1 by setWeaponProperties. showHealthHit adds it to nextFireTime on each shot.
	/// </summary>
	public float fireRate;
	public int damage;
	public float thirdEyeTime;
	/// <summary>
	/// Arrows per quiver. setWeaponProperties sets it to 8, and Reload refills bowsLeft up to this
	/// count.
	/// </summary>
	public int quiverSize;
	public float quiverReloadTime;
	/// <summary>
	/// Reserve arrow count. Reload reads it, and FireOneShot sets it to 500 once both it and
	/// bowsLeft reach zero.
	/// </summary>
	public int totalBows;
	/// <summary>
	/// Base damage saved by setWeaponProperties so PowerUpDamage can restore damage after a power
	/// boost ends.
	/// </summary>
	public float damageBeforePowerHit;
	/// <summary>
	/// Set to 0.25 by a Capsule pickup and to 0.5 by a Cylinder pickup in FireOneShot.
	/// </summary>
	public float damageUnderPowerHit;
	public int bowsLeft;
	/// <summary>
	/// Derived in setWeaponProperties as max(1, 20% of quiverSize), truncated to an int.
	/// </summary>
	public int minimumBowsForReload;
	/// <summary>
	/// OnGUI sets it to 2 in the idle state and to 0 in the show state. waiting2 only eases the
	/// crosshair back while it is 0.
	/// </summary>
	public int countCir;
	/// <summary>
	/// Loop index stored as a field, used by the RaycastAll scan in the mounted-knight branch of
	/// FireOneShot.
	/// </summary>
	public int i;
	[System.NonSerialized]
	public static int multiplier;
	[System.NonSerialized]
	public static int totalPoints;
	/// <summary>
	/// Used only by the HD bloodenemy headshot, which adds 10 points per level. The default 3 adds
	/// 30.
	/// </summary>
	public int LevelOfOpponentArmor = (int)3;
	/// <summary>
	/// Results of the short RaycastAll from the arrow in the stealth-mode knight branch, scanned
	/// for lung and heart colliders.
	/// </summary>
	public RaycastHit[] hits;
	public RaycastHit hit_temp;
	public Transform t;
	/// <summary>
	/// Layers that showHealthHit's linecast can hit when it picks the arrow's target point.
	/// </summary>
	public LayerMask layerMask;
	/// <summary>
	/// Start of the aiming linecast. Arrows themselves spawn at launchingPosition.
	/// </summary>
	public GameObject launchPosition;
	/// <summary>
	/// The player's own DamageReciever1 on this root. Update resets the multiplier whenever its
	/// hitPoints are not above zero.
	/// </summary>
	public DamageReciever1 damageReceiverRef;
	/// <summary>
	/// Unit vector from this transform toward the aim point. It is added to the aim point so the
	/// linecast reaches one unit past it.
	/// </summary>
	private Vector3 offSet;
	private float nextFireTime;
	/// <summary>
	/// True while the shot label holds at full opacity, between fade-in and fade-out.
	/// </summary>
	private bool wait;
	[System.NonSerialized]
	private static bool isHeadShot;
	[System.NonSerialized]
	public static bool isHeartShot;
	[System.NonSerialized]
	public static bool isLungShot;
	[System.NonSerialized]
	public static bool isBodyShot;
	/// <summary>
	/// Hold timer for the label. It advances at 1.333333 per second, so the hold lasts about 0.75 s
	/// before done is set.
	/// </summary>
	private float time1;
	/// <summary>
	/// True during the label's fade-out phase.
	/// </summary>
	private bool done;
	/// <summary>
	/// Label opacity used by OnGUI: 0 to 1 on fade-in, back to 0 on fade-out.
	/// </summary>
	private float alpha;
	/// <summary>
	/// Upward drift of the labels in pixels. It grows by 70 × Screen.height/768 per second, so at
	/// 1536 pixels high it rises 140 pixels per second.
	/// </summary>
	private float alpha1;
	private float alpha2;
	/// <summary>
	/// Set by Reload when the reserve was too small to fill the quiver. OnGUI needs it for the OUT
	/// OF AMMO label.
	/// </summary>
	private bool lessAmtLeft;
	private bool nothingLeft;
	[System.NonSerialized]
	public static int heartShots;
	/// <summary>
	/// True while the multiplier is below the cap. FireOneShot credits the Multiplier10x experience
	/// only on the first hit that reaches 10, then clears this flag.
	/// </summary>
	public bool onceTen;
	public LayerMask mask = (LayerMask)512;
	/// <summary>
	/// Tenths of the screen size, set in Start from integer division.
	/// </summary>
	public float width;
	public float height;
	public Font days;
	/// <summary>
	/// True unless SceneLoader.isLowerDevice. It selects the scoring branch in FireOneShot and
	/// whether impact effects play.
	/// </summary>
	public bool IsHD;
	public GUISkin inputSkin;
	/// <summary>
	/// Headshot damage factor: 1.5 offline and 2 in multiplayer. For example, a damage of 40
	/// becomes 60 or 80.
	/// </summary>
	public float damageMultiplier;
	/// <summary>
	/// Set on headshots and cleared by guiskinoff 1.5 s later.
	/// </summary>
	private bool guiskin;
	/// <summary>
	/// Blocks firing in Update until Reload clears it.
	/// </summary>
	private bool reloading;
	private float timerToCreateDecal;
	/// <summary>
	/// Per-frame copy of directionfromC, the world point the bow aims at.
	/// </summary>
	private Vector3 objectInRange;
	public Transform shottingParticles;
	public ExploderObject Exploder;
	/// <summary>
	/// Random value between 1 and 1.1 that replaces the y of the push direction for boat-guard body
	/// hits.
	/// </summary>
	private float value;
	public Texture2D crosshair0;
	public Texture2D crosshair1;
	public Texture2D crosshair2;
	public Texture2D crosshair3;
	public Texture2D testingtexture;
	public Texture2D texture2D;
	/// <summary>
	/// Four crosshair textures. By their positions in OnGUI, index 0 is drawn at the centre, 1
	/// below it, 2 to the left and 3 to the right.
	/// </summary>
	public Texture2D[] crosshairassault;
	/// <summary>
	/// Crosshair spread, measured in line heights or widths. It is raised by change, lowered by
	/// 0.05 on each firing frame and clamped to 0 to 5.
	/// </summary>
	private float crosschange = 0f;
	/// <summary>
	/// Advances only while it is exactly zero, so it ends up holding the first frame's deltaTime.
	/// waiting2 uses it as its easing rate.
	/// </summary>
	private float timer = 0f;
	private GameObject dirtanddust;
	[HideInInspector]
	public Vector3 directionfromC;
	[HideInInspector]
	public GameObject spark;
	[HideInInspector]
	public ParticleEmitter capsuleEmitter;
	[HideInInspector]
	public GameObject waterParticle;
	/// <summary>
	/// Two water-splash objects, created only in the ninjaStealth, bomber and showoff game types.
	/// </summary>
	public GameObject[] waterParticleInstance;
	public GameObject currentWaterParticleObj;
	[HideInInspector]
	public GameObject bloodeffect1;
	public Texture2D grenCross;
	/// <summary>
	/// Texture scale relative to a 2048x1536 layout. For example, a 1024x768 screen gives 0.5,
	/// while phones use 1.
	/// </summary>
	public float widthRatio;
	public float heightRatio;
	public float yOffset;
	/// <summary>
	/// Y position of the points label, lifted by alpha1 as it drifts.
	/// </summary>
	public float _posY;
	public int _shotPoints;
	/// <summary>
	/// One fifth of the screen height. It is the height of the shot-type label and its offset above
	/// the screen centre.
	/// </summary>
	public float _posY_2;
	public float _headShotLabel_Y;
	public string _shotType;
	public ArrowPool reference;
	public int fires = 0;
	public GameObject launchingPosition;
	public float waitTime = (float)0.100f;
	public AudioSource shootSound;
	public AudioClip soundFire;
	public ArrowScript arrowScriptRef;
	public bool once;
	public AudioSource explosionAudio;
	
	/// <summary>
	/// Runs on every enable. It finds its collaborators, loads the skin whose name ends in
	/// SceneLoader.DEVICEFACTOR, and resets weapon stats, which refills the quiver and restores
	/// base damage.
	/// </summary>
	public virtual void OnEnable()
	{
		firstAnimScript = (FirstAnimatorScript)UnityEngine.Object.FindObjectOfType(typeof(FirstAnimatorScript));
		powerUpHit = (PowerUpHit)UnityEngine.Object.FindObjectOfType(typeof(PowerUpHit));
		inputSkin = Resources.Load("inputskin" + SceneLoader.DEVICEFACTOR) as GUISkin;
		setWeaponProperties();
		value = 1;
		if (aim == null)
		{
			// The aim script is only looked up when none was assigned. The link back at the next
			// step lets it reach this component.
			aim = (aimchangescript)UnityEngine.Object.FindObjectOfType(typeof(aimchangescript));
		}
		if (aim != null)
		{
			aim.bowFireScript = this;
		}
	}

	public virtual void OnDisable()
	{
		// Stops the emitter so it does not keep emitting while the bow is disabled.
		if (capsuleEmitter)
		{
			capsuleEmitter.emit = false;
		}
	}

	/// <summary>
	/// Resets the shared static state for a new round, then builds the crosshair textures, the
	/// trace object and the pooled impact effects.
	/// </summary>
	public virtual void Start()
	{
		fires = 0;
		// Zeroes the shot and hit counters kept on FirstAnimatorEnemy.
		FirstAnimatorEnemy.firedShots = (int)0;
		FirstAnimatorEnemy.hits = (int)0;
		widthRatio = (float)Screen.width / (float)2048;
		heightRatio = (float)Screen.height / (float)1536;
		if (SceneLoader.isPhone)
		{
			widthRatio = (float)1;
			heightRatio = (float)1;
		}
		isLungShot = false;
		isHeartShot = false;
		isBodyShot = false;
		yOffset = (float)0.100f;
		_posY_2 = Screen.height / 5f;
		heartShots = (int)0;
		totalPoints = (int)0;
		multiplier = (int)1;
		// In multiplayer, the HUD is told about the starting multiplier right away.
		if (BIOMenu.gameType == GameType.MultiPlayer)
		{
			HUD.multiplierPlayer = multiplier;
			HUD.instance.UpdateMultiplierOfPlayer();
		}
		// Clears both pending-hit flags so a hit left over from an earlier round is not scored by
		// Update.
		ArrowScript.machinefire = false;
		ArrowScript.machineFire = false;
		damageReceiverRef = (DamageReciever1)transform.root.GetComponent(typeof(DamageReciever1));
		// Both branches set capsuleEmitter to null. Only IsHD differs between them.
		if (!SceneLoader.isLowerDevice)
		{
			IsHD = true;
			capsuleEmitter = null;
		}
		else
		{
			IsHD = false;
			capsuleEmitter = null;
		}
		days = Resources.Load("Days") as Font;
		crosshairassault = new Texture2D[4];
		int index = 0;
		// Both branches load the same four _ipad2 textures, named Line1 to Line4.
		if (Screen.width > 1300)
		{
			for (; index < 4; index++)
			{
				int lineNumber = (int)index + 1;
				crosshairassault[index] = (Texture2D)Resources.Load("crosshair/" + "Line" + lineNumber + "_ipad2");
			}
		}
		else
		{
			for (; index < 4; index++)
			{
				int lineNumber = (int)index + 1;
				crosshairassault[index] = (Texture2D)Resources.Load("crosshair/" + "Line" + lineNumber + "_ipad2");
			}
		}
		// Replaces shottingParticles with a new Bullet_trace instance under the same parent. The
		// original is destroyed immediately, and the field then points at the new one placed at
		// local origin.
		if (shottingParticles)
		{
			GameObject trace = UnityEngine.Object.Instantiate(Resources.Load("Bullet_trace"), shottingParticles.transform.position, shottingParticles.transform.rotation) as GameObject;
			trace.transform.parent = shottingParticles.transform.parent;
			UnityEngine.Object.DestroyImmediate(shottingParticles.gameObject);
			shottingParticles = trace.transform;
			shottingParticles.transform.localPosition = Vector3.zero;
		}
		width = Screen.width / 10;
		height = Screen.height / 10;
		// The water pool exists only in these three game types. FireOneShot checks the same three
		// types before indexing it.
		if (PlayGameType.singlePlayGameType == SinglePlayGameType.ninjaStealth || PlayGameType.singlePlayGameType == SinglePlayGameType.bomber || PlayGameType.singlePlayGameType == SinglePlayGameType.showoff)
		{
			waterParticle = Resources.Load("waterParticle") as GameObject;
			waterParticleInstance = new GameObject[2];
		}
		// Screens narrower than 1200 pixels use the smaller fallback dot.
		if (Screen.width < 1200)
		{
			texture2D = (Texture2D)Resources.Load("dot_ipad2");
		}
		else
		{
			texture2D = (Texture2D)Resources.Load("dot_ipad3");
		}
		if (GameObject.Find("Exploder"))
		{
			Exploder = (ExploderObject)GameObject.Find("Exploder").GetComponent(typeof(ExploderObject));
		}
		dirtanddust = (GameObject)Resources.Load("concreteParticle1");
		reference = (ArrowPool)UnityEngine.Object.FindObjectOfType(typeof(ArrowPool));
		if (SceneLoader.isLowerEndDevice)
		{
			arrowExplosion = Resources.Load("Particles/PlayerArrowExplosion_Low") as GameObject;
		}
		else
		{
			arrowExplosion = Resources.Load("Particles/PlayerArrowExplosion") as GameObject;
		}
		// Both pools hold two inactive instances. FireOneShot uses the second when the first is
		// still active, and the toggle coroutines return each one by deactivating it.
		arrowExplosionInstance = new GameObject[2];
		int instanceIndex = (int)0;
		for (; instanceIndex < 2; instanceIndex++)
		{
			arrowExplosionInstance[instanceIndex] = GameObject.Instantiate<GameObject>(arrowExplosion);
			arrowExplosionInstance[instanceIndex].transform.rotation = Quaternion.identity;
			arrowExplosionInstance[instanceIndex].SetActive(false);
			if (PlayGameType.singlePlayGameType == SinglePlayGameType.ninjaStealth || PlayGameType.singlePlayGameType == SinglePlayGameType.bomber || PlayGameType.singlePlayGameType == SinglePlayGameType.showoff)
			{
				waterParticleInstance[instanceIndex] = GameObject.Instantiate<GameObject>(waterParticle);
				waterParticleInstance[instanceIndex].transform.rotation = Quaternion.identity;
				waterParticleInstance[instanceIndex].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Sets the bow's fixed stats and fills the quiver. The only values it reads from outside are
	/// gunconfiguration.FirePower_Bow and the game type.
	/// </summary>
	public virtual void setWeaponProperties()
	{
		fireRate = (float)0.1f;
		quiverSize = (int)8;
		damage = (int)gunconfiguration.FirePower_Bow;
		thirdEyeTime = (float)3;
		quiverReloadTime = (float)1;
		damageBeforePowerHit = damage;
		// The nested conditional works out to max(1, quiverSize × 0.2), cast to int. With a
		// quiverSize of 8, 8 × 0.2 = 1.6, the second test picks 1.6, and the cast gives 1.
		minimumBowsForReload = (int)(((float)1 >= Mathf.Max((float)1, ((float)quiverSize * (float)0.2f))) ? 1 : (((float)quiverSize * (float)0.2f) >= Mathf.Max((float)1, ((float)quiverSize * (float)0.2f))) ? ((float)quiverSize * (float)0.2f) : Mathf.Max((float)1, ((float)quiverSize * (float)0.2f)));
		bowsLeft = quiverSize;
		if (BIOMenu.gameType != GameType.MultiPlayer)
		{
			damageMultiplier = 1.5f;
		}
		else
		{
			damageMultiplier = 2f;
		}
	}

	/// <summary>
	/// Per frame, it applies the multiplier cap, scores any arrow hit that ArrowScript reported,
	/// applies power-ups, handles firing and animates the shot label. Game over stops everything
	/// after the multiplier checks.
	/// </summary>
	public virtual void Update()
	{
		if (multiplier > 9)
		{
			// The cap is applied again here because scoring can raise the multiplier past 10
			// between frames.
			multiplier = (int)10;
			HUD.multiplierPlayer = multiplier;
			HUD.instance.UpdateMultiplierOfPlayer();
		}
		// A dead player loses the streak. Only UpdateMultiplierOfPlayer is called here, and
		// HUD.multiplierPlayer is not reassigned.
		if (!(damageReceiverRef.hitPoints > 0))
		{
			multiplier = (int)1;
			HUD.instance.UpdateMultiplierOfPlayer();
		}
		if (WonMultiPlayer.gameOverMulti)return;
		if (GameOverScript.gameOver)return;
		enemy_ji.Total_score = totalPoints;
		// ArrowScript raises machinefire once an arrow lands. The flag is cleared before use so
		// each landing is scored once. A hit with no collider is dropped without touching the
		// multiplier.
		if (ArrowScript.machinefire)
		{
			ArrowScript.machinefire = false;
			if ((ArrowScript.hit.collider != null))
			{
				FireOneShot(ArrowScript.hit);
			}
			HUD.multiplierPlayer = multiplier;
		}
		// powerCheck is consumed here and clears the head-shot flag.
		if (enemy_jiEnemy.powerCheck)
		{
			enemy_jiEnemy.powerCheck = false;
			isHeadShot = false;
		}
		if (enemy_jiEnemy.powerHit)
		{
			// Boosts damage by powerValue times itself. For example, a damage of 40 with a
			// powerValue of 0.5 adds 20, giving 60. PowerUpDamage restores the saved base after
			// powertime.
			damage += UnityBuiltins.parseInt(damage * enemy_jiEnemy.powerValue);
			StartCoroutine(PowerUpDamage());
			enemy_jiEnemy.powerHit = false;
		}
		timerToCreateDecal -= (float)Time.deltaTime;
		if (timer == 0)
		timer += (float)Time.deltaTime;
		objectInRange = directionfromC;
		offSet = (objectInRange - transform.position).normalized;
		// Holding Q fires on every frame that is not reloading.
		if ((HUD.fireenabled || Input.GetKey(KeyCode.Q)) && !reloading && !firstAnimScript.standingUp)
		{
			// Clearing fireenabled makes a HUD tap fire once, while holding Q fires again every
			// frame. A player who is standing up cannot fire.
			HUD.fireenabled = false;
			showHealthHit();
			// Firing shrinks the spread slightly each frame. The change coroutine started in
			// showHealthHit pushes it back out.
			crosschange = (float)(crosschange - 0.05f);
			crosschange = Mathf.Clamp(crosschange, (float)0, (float)5);
		}
		else
		{
			// Starts a new waiting2 coroutine on every frame without fire input.
			StartCoroutine(waiting2());
			FirstAnimatorScript.fire = false;
		}
		// Label cycle: fade in at 1 per second, hold for about 0.75 s, then fade out over 0.75 s.
		// After that, all shot flags clear and the label text colour is reset to red.
		if (isHeadShot || isLungShot || isHeartShot || isBodyShot)
		{
			if (!(alpha >= 1) && !done)
			{
				alpha += (float)Time.deltaTime;
			}
			else if (!done)
			{
				wait = true;
				alpha = 1;
			}
			else if (done && !(alpha <= 0))
			{
				alpha -= (float)Time.deltaTime * (float)1.333333f;
			}
			else if (done)
			{
				alpha = (float)0;
				done = false;
				isHeadShot = false;
				isLungShot = false;
				isHeartShot = false;
				isBodyShot = false;
				inputSkin.label.normal.textColor = new Color((float)1, (float)0, (float)0);
			}
			if (wait)
			{
				time1 += (float)Time.deltaTime * (float)1.333333f;
				if (!(time1 <= (float)1))
				{
					wait = false;
					done = true;
					time1 = 0;
				}
			}
			// The labels keep drifting up for as long as any shot flag is set. alpha1 resets once
			// no flag is set.
			alpha1 += (float)Time.deltaTime * 70 * ((float)Screen.height / (float)768);
			_posY = ((float)Screen.height * ((float)0.500f - yOffset)) - alpha1;
			_headShotLabel_Y = ((float)(Screen.height) / (float)2) - _posY_2 - alpha1;
		}
		else
		{
			// With no shot flags set, both label positions go back to their starting heights.
			alpha1 = 0;
			_posY = ((float)Screen.height * ((float)0.500f - yOffset)) - alpha1;
			_headShotLabel_Y = ((float)(Screen.height) / (float)2) - _posY_2 - alpha1;
		}
	}

	/// <summary>
	/// After 0.8 s, and only if countCir was 0 when it started and has not become 2 since, it eases
	/// crosschange toward 0 by 4 × timer. For example, a timer of 0.016 gives a step of 0.064,
	/// taking a spread of 2 to about 1.87.
	/// </summary>
	public virtual IEnumerator waiting2()
	{
		if (countCir == 0)
		{
			{
				yield return (WaitForSeconds)new WaitForSeconds((float)0.800f);
			}
			if (countCir == 2)yield break;
			crosschange = Mathf.Lerp(crosschange, (float)0, 4 * timer);
		}
	}

	/// <summary>
	/// Fires one arrow. It linecasts from launchPosition to one unit past the aim point, then moves
	/// the hit point 0.05 back against the surface normal so the arrow ends up slightly inside the
	/// surface.
	/// </summary>
	public virtual void showHealthHit()
	{
		RaycastHit hite = (RaycastHit)new RaycastHit();
		float surfaceOffset = (float)(-0.050);
		Physics.Linecast(launchPosition.transform.position, objectInRange + offSet, out hite, (int)layerMask);
		Vector3 impactPoint = hite.point + (hite.normal * surfaceOffset);
		// BowCreate launches the arrow toward that point, and change widens the crosshair.
		StartCoroutine(BowCreate(impactPoint));
		StartCoroutine(change());
		nextFireTime += fireRate;
	}

	/// <summary>
	/// Launches one arrow taken from the pool. finalPos, position, camera rotation and speed 100
	/// are set before Initialize and before activation. The HUD, enemy_ji and GlobalScript shot
	/// counters are then updated.
	/// </summary>
	public virtual IEnumerator BowCreate( Vector3 pos)
	{
		if (reference == null)
		{
			// The pool is looked up again if the one found in Start is gone.
			reference = (ArrowPool)UnityEngine.Object.FindObjectOfType(typeof(ArrowPool));
		}
		GameObject arrow = reference.GetPooledObject();
		arrowScriptRef = (ArrowScript)arrow.GetComponent(typeof(ArrowScript));
		arrowScriptRef.finalPos = pos;
		arrow.transform.position = launchingPosition.transform.position;
		arrow.transform.rotation = ((Camera)((Camera)Camera.main.GetComponent<Camera>())).transform.rotation;
		arrowScriptRef.speed = (float)100;
		arrowScriptRef.Initialize();
		arrow.SetActive(true);
		HUD.globalbullets--;
		HUD.instance.UpdateArrowAvailable();
		enemy_ji.bullets_fired++;
		GlobalScript.shotsFired++;
		// The clip is started only when nothing is playing, so rapid shots do not cut each other
		// off. It is also skipped when sound is off.
		if (!shootSound.isPlaying && SettingsLanlerio.isSound)
		{
			shootSound.clip = soundFire;
			shootSound.Play();
		}
		{
			yield return (WaitForSeconds)new WaitForSeconds((float)1);
		}
	}

	/// <summary>
	/// Restores base damage after powertime. If power hits overlap, the first coroutine to finish
	/// restores the base value for all of them.
	/// </summary>
	public virtual IEnumerator PowerUpDamage()
	{
		{
			yield return (WaitForSeconds)new WaitForSeconds(enemy_jiEnemy.powertime);
		}
		damage = (int)damageBeforePowerHit;
	}

	/// <summary>
	/// Deactivates the effect after 1.5 s, returning it to the two-slot pool.
	/// </summary>
	public virtual IEnumerator ToggleExplosionActivation( GameObject currentExplo)
	{
		{
			yield return (WaitForSeconds)new WaitForSeconds((float)1.500f);
		}
		currentExplo.SetActive(false);
	}

	/// <summary>
	/// Same as the explosion toggle, but after 1 s, for the water splash pool.
	/// </summary>
	public virtual IEnumerator ToggleWaterParicleActivation( GameObject currentParticle)
	{
		{
			yield return (WaitForSeconds)new WaitForSeconds((float)1);
		}
		currentParticle.SetActive(false);
	}
	
	/// <summary>
	/// Scores one arrow hit. Rigidbody hits are classified by layer, root tag and collider name,
	/// and each target kind has its own damage receiver and scoring. Non-rigidbody hits may damage
	/// a barricade and always reset the multiplier. Impact effects, the arrow count and the
	/// multiplier cap are handled after the classification for every hit.
	/// </summary>
	public virtual void FireOneShot(RaycastHit hit)
	{
		HUD.multiplierPlayer = multiplier;
		// Lets the branches that check it count at most one shotsHit for this arrow.
		GlobalScript.accuracyFlag = true;
		isLungShot = false;
		isHeartShot = false;
		if (hit.rigidbody)
		{
			// A power pickup is identified by its root name, which sets one PowerUpHit flag. Then
			// the collider's object is destroyed.
			if (hit.collider.gameObject.tag == "IsPower")
			{
				if (hit.transform.root.name.Contains("Cube"))
				{
					powerUpHit.isPowerHit1 = true;
				}
				else if (hit.transform.root.name.Contains("Sphere"))
				{
					powerUpHit.isPowerHit2 = true;
				}
				else if (hit.transform.root.name.Contains("Capsule"))
				{
					powerUpHit.isPowerHit3 = true;
					damageUnderPowerHit = (float)0.2500f;
				}
				else if (hit.transform.root.name.Contains("Cylinder"))
				{
					powerUpHit.isPowerHit4 = true;
					damageUnderPowerHit = (float)0.5000f;
				}
				UnityEngine.Object.Destroy(hit.collider.gameObject);
			}
			// Helicopter roots take damage through a child component. They get no scoring in the
			// blood branch.
			bool isHeli = hit.transform.root.name.Equals("EnemyHeli");
			if (hit.rigidbody.gameObject.layer == 9 && hit.collider.transform.root.tag == "bloodenemy")
			{
				firstAnimScript.mainFire = true;
				enemy_ji.bullets_hit++;
				// The HD path scores both headshots and body hits and reports the score over
				// Photon. The other path deals random 10 to 15 damage to the body and scores only
				// headshots.
				if (IsHD)
				{
					if (hit.collider.name == "Bip001 Head")
					{
						float damageTemp = damage;
						// Damage goes to the helicopter's child receiver, to a bot's
						// DamageReceiver12, or otherwise to DamageControl.SetDamage, which takes
						// no amount.
						if (isHeli)
						{
							((DamageReceiver12)hit.transform.root.GetComponentInChildren(typeof(DamageReceiver12))).ApplyDamage(damageTemp);
						}
						else if (GlobalScript.isAIBot)
						{
							((DamageReceiver12)hit.collider.transform.root.GetComponent(typeof(DamageReceiver12))).ApplyDamage(damageTemp);
						}
						else
						{
							((DamageControl)hit.transform.root.GetComponent(typeof(DamageControl))).SetDamage();
						}
						guiskin = true;
						isHeadShot = true;
						_shotType = "HEADSHOT";
						enemy_ji.headshots++;
						ScoreMultiplayer.head_shots++;
						// Headshot points are multiplier × 100 plus 10 × LevelOfOpponentArmor. For
						// example, multiplier 3 and armor 3 give 300 + 30 = 330.
						totalPoints = totalPoints + UnityBuiltins.parseInt(multiplier * 100) + 10 * LevelOfOpponentArmor;
						_shotPoints = multiplier * 100 + 10 * LevelOfOpponentArmor;
						HUD.scorePlayer = totalPoints;
						HUD.instance.UpdateScoreOfPlayer();
						multiplier++;
						HUD.multiplierPlayer = multiplier;
						HUD.instance.UpdateMultiplierOfPlayer();
						// During a sniperbaba streak, cont_kill grows, so consecutive headshots
						// add d, 2d, 3d and so on to headshots_agg. Otherwise each adds a flat d.
						if (FirstAnimatorScript.sniperbaba)
						{
							enemy_ji.cont_kill++;
							enemy_ji.headshots_agg = enemy_ji.headshots_agg + enemy_ji.cont_kill * enemy_ji.d;
						}
						else
						{
							enemy_ji.headshots_agg = enemy_ji.headshots_agg + enemy_ji.d;
						}
						StartCoroutine(guiskinoff());
					}
					else
					{
						float damageTemp = damage;
						if (isHeli)
						{
							((DamageReceiver12)hit.transform.root.GetComponentInChildren(typeof(DamageReceiver12))).ApplyDamage(damageTemp);
						}
						else if (GlobalScript.isAIBot)
						{
							((DamageReceiver12)hit.collider.transform.root.GetComponent(typeof(DamageReceiver12))).ApplyDamage(damageTemp);
						}
						else
						{
							((DamageControl)hit.transform.root.GetComponent(typeof(DamageControl))).SetDamage();
						}
						isHeadShot = false;
						// Body hit points are multiplier × 50. For example, multiplier 4 gives
						// 200.
						totalPoints += UnityBuiltins.parseInt(multiplier * 50);
						HUD.scorePlayer = totalPoints;
						HUD.instance.UpdateScoreOfPlayer();
						multiplier++;
						HUD.multiplierPlayer = multiplier;
						HUD.instance.UpdateMultiplierOfPlayer();
					}
					// Sends the new score and multiplier as tp and mp only when the opponent is a
					// remote player rather than a bot.
					if (!GlobalScript.isAIBot && GlobalScript.ismultiplayerEnemy)
					{
						ExitGames.Client.Photon.Hashtable val = new ExitGames.Client.Photon.Hashtable();
						val.Add("tp", totalPoints);
						val.Add("mp", multiplier);
						usePhoton.instance.GameInstance.PlayerLocal.SendScoreInGame(val);
					}
				}
				else
				{
					if (hit.collider.name == "Bip001 Head" || hit.collider.name == "mixamorig:Head")
					{
						float damageTemp = damage;
						if (isHeli)
						{
							((DamageReceiver12)hit.transform.root.GetComponentInChildren(typeof(DamageReceiver12))).ApplyDamage(damageTemp);
						}
						else
						{
							((DamageReceiver12)hit.collider.transform.root.GetComponent(typeof(DamageReceiver12))).ApplyDamage(damageTemp);
						}
						guiskin = true;
						isHeadShot = true;
						_shotType = "HEADSHOT";
						totalPoints += UnityBuiltins.parseInt(multiplier * 100);
						_shotPoints = multiplier * 100;
						HUD.scorePlayer = totalPoints;
						HUD.instance.UpdateScoreOfPlayer();
						multiplier++;
						HUD.multiplierPlayer = multiplier;
						HUD.instance.UpdateMultiplierOfPlayer();
						ScoreMultiplayer.head_shots++;
						enemy_ji.headshots++;
						if (FirstAnimatorScript.sniperbaba)
						{
							enemy_ji.cont_kill++;
							enemy_ji.headshots_agg = enemy_ji.headshots_agg + enemy_ji.cont_kill * enemy_ji.d;
						}
						else
						{
							enemy_ji.headshots_agg = enemy_ji.headshots_agg + enemy_ji.d;
						}
						StartCoroutine(guiskinoff());
					}
					else
					{
						// This body damage is random between 10 and 15 and ignores the bow's
						// damage value.
						float damageTemp = UnityEngine.Random.Range((float)10, (float)15);
						if (isHeli)
						{
							((DamageReceiver12)hit.transform.root.GetComponentInChildren(typeof(DamageReceiver12))).ApplyDamage(damageTemp);
						}
						else
						{
							((DamageReceiver12)hit.collider.transform.root.GetComponent(typeof(DamageReceiver12))).ApplyDamage(damageTemp);
						}
					}
				}
			}
			else if (hit.rigidbody.gameObject.layer == 9 && hit.collider.transform.root.tag == "blood")
			{
				enemy_ji.bullets_hit++;
				if (IsHD)
				{
					// Only these two head names count as headshots in this branch.
					if (hit.collider.name == "mixamorig:Head" || hit.collider.name == "Bip01 Head")
					{
						damagePar tempDamage = new damagePar((float)(damage * damageMultiplier), Camera.main.transform.forward, (float)1);
						if (isHeli)
						{
							((DamageReceiver)hit.transform.root.GetComponentInChildren(typeof(DamageReceiver))).ApplyDamage(tempDamage);
						}
						else if (((enemy_ai_timimg)hit.collider.transform.root.GetComponent(typeof(enemy_ai_timimg))).enabled)
						{
							((DamageReceiver)hit.collider.transform.root.GetComponent(typeof(DamageReceiver))).ApplyDamage(tempDamage);
							guiskin = true;
							isHeadShot = true;
							_shotType = "HEADSHOT";
							totalPoints += UnityBuiltins.parseInt(multiplier * 50);
							_shotPoints = multiplier * 50;
							HUD.scorePlayer = totalPoints;
							HUD.instance.UpdateScoreOfPlayer();
							multiplier++;
							HUD.multiplierPlayer = multiplier;
							HUD.instance.UpdateMultiplierOfPlayer();
							ScoreMultiplayer.head_shots++;
							enemy_ji.headshots++;
						}
						// The coin bonus sits outside the enabled check, so offline it is paid for
						// every head hit in this branch.
						if (BIOMenu.gameType != GameType.MultiPlayer)
						{
							ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.HeadShotBonus, GlobalScript.episode, GlobalScript.level, (float)0);
						}
						if (FirstAnimatorScript.sniperbaba)
						{
							enemy_ji.cont_kill++;
							enemy_ji.headshots_agg = enemy_ji.headshots_agg + enemy_ji.cont_kill * enemy_ji.d;
						}
						else
						{
							enemy_ji.headshots_agg = enemy_ji.headshots_agg + enemy_ji.d;
						}
						StartCoroutine(guiskinoff());
					}
					else
					{
						damagePar tempDamage = new damagePar((float)damage, Camera.main.transform.forward, (float)1);
						if (isHeli)
						{
							((DamageReceiver)hit.transform.root.GetComponentInChildren(typeof(DamageReceiver))).ApplyDamage(tempDamage);
						}
						else if (((enemy_ai_timimg)hit.collider.transform.root.GetComponent(typeof(enemy_ai_timimg))).enabled)
						{
							isHeadShot = false;
							((DamageReceiver)hit.collider.transform.root.GetComponent(typeof(DamageReceiver))).ApplyDamage(tempDamage);
							// Body points are 25 × multiplier.
							totalPoints += (int)25 * multiplier;
							HUD.scorePlayer = totalPoints;
							HUD.instance.UpdateScoreOfPlayer();
							multiplier++;
							HUD.multiplierPlayer = multiplier;
							HUD.instance.UpdateMultiplierOfPlayer();
						}
					}
					if (!GlobalScript.isAIBot && GlobalScript.ismultiplayerEnemy)
					{
						ExitGames.Client.Photon.Hashtable val = new ExitGames.Client.Photon.Hashtable();
						val.Add("tp", totalPoints);
						val.Add("mp", multiplier);
						usePhoton.instance.GameInstance.PlayerLocal.SendScoreInGame(val);
					}
				}
				else
				{
					// The non-HD blood path scores only headshots, at 100 × multiplier. Body hits
					// deal damage alone.
					if (hit.collider.name == "Bip01 Head" || hit.collider.name == "mixamorig:Head")
					{
						damagePar tempDamage = new damagePar((float)(damage * damageMultiplier), Camera.main.transform.forward, (float)1);
						if (isHeli)
						{
							((DamageReceiver)hit.transform.root.GetComponentInChildren(typeof(DamageReceiver))).ApplyDamage(tempDamage);
						}
						else if (((enemy_ai_timimg)hit.collider.transform.root.GetComponent(typeof(enemy_ai_timimg))).enabled)
						{
							((DamageReceiver)hit.collider.transform.root.GetComponent(typeof(DamageReceiver))).ApplyDamage(tempDamage);
							guiskin = true;
							isHeadShot = true;
							_shotType = "HEADSHOT";
							totalPoints += UnityBuiltins.parseInt(multiplier * 100);
							_shotPoints = multiplier * 100;
							HUD.scorePlayer = totalPoints;
							HUD.instance.UpdateScoreOfPlayer();
							multiplier++;
							HUD.multiplierPlayer = multiplier;
							HUD.instance.UpdateMultiplierOfPlayer();
							ScoreMultiplayer.head_shots++;
							enemy_ji.headshots++;
							if (FirstAnimatorScript.sniperbaba)
							{
								enemy_ji.cont_kill++;
								enemy_ji.headshots_agg = enemy_ji.headshots_agg + enemy_ji.cont_kill * enemy_ji.d;
							}
							else
							{
								enemy_ji.headshots_agg = enemy_ji.headshots_agg + enemy_ji.d;
							}
							StartCoroutine(guiskinoff());
						}
					}
					else
					{
						damagePar tempDamage = new damagePar((float)damage, Camera.main.transform.forward, (float)1);
						if (isHeli)
						{
							((DamageReceiver)hit.transform.root.GetComponentInChildren(typeof(DamageReceiver))).ApplyDamage(tempDamage);
						}
						else
						{
							((DamageReceiver)hit.collider.transform.root.GetComponent(typeof(DamageReceiver))).ApplyDamage(tempDamage);
						}
					}
				}
			}
			else if (hit.collider.gameObject.layer == 23 && hit.collider.transform.root.tag == "power")
			{
				// Layer 23 power objects only clear the head-shot flag.
				isHeadShot = false;
			}
			else
			{
				// This layer test wraps the whole chain of soldier, guard and horse checks below,
				// so rigidbody hits on other layers get no damage here.
				if (hit.rigidbody.gameObject.layer == 9)
				if ((hit.collider.transform.root.tag == "knightsoldiers") || (hit.collider.transform.root.tag == "soldier"))
				{
					if (GlobalScript.accuracyFlag)
					{
						GlobalScript.shotsHit++;
						GlobalScript.accuracyFlag = false;
					}
					int damageTemp;
					// Soldier headshots multiply damage and may pay coins, but add no points.
					// Coins are not paid in commandoStealth.
					if (hit.collider.name == "mixamorig:Head" || hit.collider.name == "Bip01 Head")
					{
						damageTemp = (int)(damage * damageMultiplier);
						guiskin = true;
						isHeadShot = true;
						_shotType = "HEADSHOT";
						if (PlayGameType.singlePlayGameType != SinglePlayGameType.commandoStealth)
						{
							ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.HeadShotBonus, GlobalScript.episode, GlobalScript.level, (float)0);
						}
						KnightHorseGenerator.headShots++;
						StartCoroutine(guiskinoff());
					}
					else
					{
						// Lung and heart hits set their label flag and count toward heartShots,
						// but deal normal damage.
						if (hit.collider.tag == "lungs")
						{
							isLungShot = true;
							heartShots++;
							damageTemp = damage;
						}
						else if (hit.collider.tag == "hearts")
						{
							isHeartShot = true;
							heartShots++;
							damageTemp = damage;
						}
						else
						{
							damageTemp = damage;
						}
					}
					damagePar tempDamage = new damagePar((float)damageTemp, Camera.main.transform.forward, (float)1);
					((DamageReceiverSoldier)hit.collider.transform.root.GetComponent(typeof(DamageReceiverSoldier))).ApplyDamage(tempDamage);
				}
				else if (hit.rigidbody.gameObject.layer == 9 && hit.collider.transform.root.tag == "p_soldier")
				{
					if (GlobalScript.accuracyFlag)
					{
						GlobalScript.shotsHit++;
						GlobalScript.accuracyFlag = false;
					}
					damagePar tempDamage = new damagePar((float)damage, Camera.main.transform.forward, (float)1);
					if (hit.collider.name == "mixamorig:Head" || hit.collider.name == "Bip01 Head")
					{
						enemy_ji.headshots++;
						isHeadShot = true;
						_shotType = "HEADSHOT";
						ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.HeadShotBonus, GlobalScript.episode, GlobalScript.level, (float)0);
						tempDamage = new damagePar((float)(damage * damageMultiplier), Camera.main.transform.forward, (float)1);
					}
					((SoldierDamageController)hit.collider.transform.root.GetComponent(typeof(SoldierDamageController))).ApplyDamage(tempDamage);
				}
				else if (hit.rigidbody.gameObject.layer == 9 && hit.collider.transform.tag == "boat_guard")
				{
					if (GlobalScript.accuracyFlag)
					{
						GlobalScript.shotsHit++;
						GlobalScript.accuracyFlag = false;
					}
					value = UnityEngine.Random.Range((float)1, (float)1.100f);
					if (hit.collider.name == "mixamorig:Head" || hit.collider.name == "Bip01 Head")
					{
						damagePar tempDamage = new damagePar((float)(damage * damageMultiplier), Camera.main.transform.forward, (float)1);
						((DamageReceiverBoatGuard)hit.collider.transform.GetComponentInParent(typeof(DamageReceiverBoatGuard))).ApplyDamage(tempDamage);
						guiskin = true;
						isHeadShot = true;
						_shotType = "HEADSHOT";
						ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.HeadShotBonus, GlobalScript.episode, GlobalScript.level, (float)0);
						BotsGenerator.headShots++;
						StartCoroutine(guiskinoff());
					}
					else
					{
						// Body hits on a boat guard push along the camera's horizontal direction
						// with y replaced by value, between 1 and 1.1.
						damagePar tempDamage = new damagePar((float)damage, new Vector3(Camera.main.transform.forward.x, (float)value, Camera.main.transform.forward.z), (float)1);
						((DamageReceiverBoatGuard)hit.collider.transform.GetComponentInParent(typeof(DamageReceiverBoatGuard))).ApplyDamage(tempDamage);
					}
				}
				else if (hit.rigidbody.gameObject.layer == 9 && hit.collider.transform.root.tag == "v_horse")
				{
					damagePar tempDamage = new damagePar((float)damage, Camera.main.transform.forward, (float)1);
					((VDamageReceiver)hit.collider.transform.root.GetComponent(typeof(VDamageReceiver))).ApplyDamage(tempDamage);
				}
				else if (hit.rigidbody.gameObject.layer == 9 && hit.collider.transform.root.tag == "knighthorse")
				{
					// Walks up the hierarchy and counts one accuracy hit if any ancestor is tagged
					// mountedknight. The flag stops repeat counts.
					t = hit.collider.transform;
					while (t.parent != null)
					{
						if ((t.parent.tag == "mountedknight"))
						{
							if (GlobalScript.accuracyFlag)
							{
								GlobalScript.shotsHit++;
								GlobalScript.accuracyFlag = false;
							}
						}
						t = t.parent.transform;
					}
					int damageTemp;
					// Only the rider's collider, or its lung or heart colliders, take damage. Any
					// other part of the horse gets 0. A headshot doubles damage.
					if ((hit.collider.transform.tag == "mountedknight") || hit.collider.tag == "lungs" || hit.collider.tag == "hearts")
					{
						damageTemp = damage;
						if (hit.collider.name == "mixamorig:Head" || hit.collider.name == "Bip01 Head")
						{
							damageTemp = 2 * damage;
							guiskin = true;
							isHeadShot = true;
							_shotType = "HEADSHOT";
							if (PlayGameType.singlePlayGameType != SinglePlayGameType.commandoStealth)
							{
								ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.HeadShotBonus, GlobalScript.episode, GlobalScript.level, (float)0);
							}
							KnightHorseGenerator.headShots++;
							StartCoroutine(guiskinoff());
						}
						else if (PlayGameType.singlePlayGameType == SinglePlayGameType.commandoStealth || PlayGameType.singlePlayGameType == SinglePlayGameType.levelStealth)
						{
							// In the stealth modes, it looks up to 3 units ahead of the arrow for
							// lung or heart colliders. If neither is found, it is a body shot at
							// half damage with integer division, so 45 gives 22.
							hits = Physics.RaycastAll(ArrowScript.arrowTransform.position, ArrowScript.arrowTransform.forward, 3);
							i = 0;
							for (; i < hits.Length; i++)
							{
								hit_temp = hits[i];
								if ((hit_temp.collider.tag == "lungs"))
								{
									isLungShot = true;
								}
								else if ((hit_temp.collider.tag == "hearts"))
								{
									isHeartShot = true;
								}
							}
							if (isLungShot)
							{
								damageTemp = damage;
								heartShots++;
								_shotType = "LUNGSHOT";
							}
							else if (isHeartShot)
							{
								damageTemp = damage;
								heartShots++;
								_shotType = "HEARTSHOT";
							}
							else
							{
								damageTemp = damage / 2;
								_shotType = "BODYSHOT";
								isBodyShot = true;
							}
						}
					}
					else
					{
						damageTemp = 0;
					}
					damagePar tempDamage = new damagePar((float)damageTemp, Camera.main.transform.forward, (float)1);
					((KnightDamageReceiver)hit.collider.transform.root.GetComponent(typeof(KnightDamageReceiver))).ApplyDamage(tempDamage);
				}
				else if (hit.rigidbody.gameObject.layer == 9 && hit.collider.transform.root.tag == "horseWithSoldier")
				{
					int damageTemp;
					// Only the rider's collider takes damage. A head name then overrides any
					// damage with damage × damageMultiplier, even when the tag is not
					// mountedknight.
					if ((hit.collider.transform.tag == "mountedknight"))
					{
						damageTemp = damage;
						if (GlobalScript.accuracyFlag)
						{
							GlobalScript.shotsHit++;
							GlobalScript.accuracyFlag = false;
						}
					}
					else
					{
						damageTemp = 0;
					}
					damagePar tempDamage = new damagePar((float)damageTemp, Camera.main.transform.forward, (float)1);
					if (hit.collider.name == "mixamorig:Head" || hit.collider.name == "Bip01 Head")
					{
						enemy_ji.headshots++;
						isHeadShot = true;
						_shotType = "HEADSHOT";
						tempDamage = new damagePar((float)(damage * damageMultiplier), Camera.main.transform.forward, (float)1);
						ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.HeadShotBonus, GlobalScript.episode, GlobalScript.level, (float)0);
					}
					((VkDamageReceiver)hit.collider.transform.root.GetComponent(typeof(VkDamageReceiver))).ApplyDamage(tempDamage);
				}
			}
			// Consumes the kill flag for a bonus of 100 × multiplier plus 10 × enemySquad. For
			// example, multiplier 2 and squad 4 give 240.
			if (RemoteAiControl.dead)
			{
				RemoteAiControl.dead = false;
				totalPoints += (int)100 * multiplier + 10 * GlobalScript.enemySquad;
			}
			// A new headshot restarts the label cycle from its starting height.
			if (isHeadShot)
			{
				done = false;
				alpha1 = 0;
				_posY = ((float)Screen.height * ((float)0.500f - yOffset)) - alpha1;
				_headShotLabel_Y = ((float)(Screen.height) / (float)2) - _posY_2 - alpha1;
			}
		}
		else if ((hit.collider.gameObject.layer == 9))
		{
			// On layer 9, an object tagged Exploder gets a dust effect and its barricadehealth
			// reduced. This happens only when Start found the Exploder object.
			GameObject exploder = hit.collider.gameObject;
			if (Exploder)
			if ((exploder.tag == "Exploder"))
			{
				GameObject impactParticleObj = UnityEngine.Object.Instantiate(dirtanddust, hit.point, Quaternion.identity);
				barricadehealth barricade = null;
				barricade = (barricadehealth)exploder.GetComponent(typeof(barricadehealth));
				if (barricade)
				barricade.decreasehealth();
			}
			// Hitting anything that has no rigidbody ends the scoring streak.
			multiplier = (int)1;
			HUD.multiplierPlayer = multiplier;
			HUD.instance.UpdateMultiplierOfPlayer();
		}
		else
		{
			multiplier = (int)1;
			HUD.multiplierPlayer = multiplier;
			HUD.instance.UpdateMultiplierOfPlayer();
		}
		// On HD devices, the next pooled explosion goes to the impact point: the first instance if
		// it is idle, otherwise the second, which is moved to the new point.
		if (IsHD)
		{
			float surfaceOffset = (float)(-0.050);
			Vector3 impactPoint = hit.point + (hit.normal * surfaceOffset);
			if (!arrowExplosionInstance[0].activeInHierarchy)
			{
				currentExplosionObj = arrowExplosionInstance[0];
			}
			else
			{
				currentExplosionObj = arrowExplosionInstance[1];
			}
			currentExplosionObj.transform.position = impactPoint;
			currentExplosionObj.SetActive(true);
			explosionAudio = (AudioSource)currentExplosionObj.GetComponent(typeof(AudioSource));
			explosionAudio.Play();
			StartCoroutine(ToggleExplosionActivation(currentExplosionObj));
			// Water splashes play only in the three game types where Start created the splash
			// pool.
			if (hit.collider.tag == "water")
			if (PlayGameType.singlePlayGameType == SinglePlayGameType.ninjaStealth || PlayGameType.singlePlayGameType == SinglePlayGameType.bomber || PlayGameType.singlePlayGameType == SinglePlayGameType.showoff)
			{
				if (!waterParticleInstance[0].activeInHierarchy)
				{
					currentWaterParticleObj = waterParticleInstance[0];
				}
				else
				{
					currentWaterParticleObj = waterParticleInstance[1];
				}
				currentWaterParticleObj.transform.position = impactPoint;
				currentWaterParticleObj.SetActive(true);
				((AudioSource)currentWaterParticleObj.GetComponent(typeof(AudioSource))).Play();
				StartCoroutine(ToggleWaterParicleActivation(currentWaterParticleObj));
			}
			// The impact point is also sent to PlayerLocal in multiplayer games that are not
			// against a bot.
			if ((BIOMenu.gameType == GameType.MultiPlayer) && !GlobalScript.isAIBot)
			((PlayerLocal)transform.root.GetComponent(typeof(PlayerLocal))).SetExplosion(impactPoint);
		}
		bowsLeft--;
		enabled = true;
		// An empty quiver with an empty reserve resets the reserve to 500.
		if (bowsLeft == 0 && totalBows == 0)
		totalBows = (int)500;
		// Reaching 10 credits the Multiplier10x experience once, because onceTen is cleared until
		// the multiplier drops below 10 again.
		if (multiplier > 9)
		{
			multiplier = (int)10;
			if (onceTen)
			ScoreMultiplayer.ExperienceCalculate(ScoreMultiplayer.ExperienceFactor.Multiplier10x);
			HUD.multiplierPlayer = multiplier;
			HUD.instance.UpdateMultiplierOfPlayer();
			onceTen = false;
		}
		else
		onceTen = true;
	}

	/// <summary>
	/// Waits quiverReloadTime, then waits until the reload animation reports completion. It refills
	/// bowsLeft and then clears reloading and dontrun.
	/// </summary>
	public virtual IEnumerator Reload()
	{
		{
			yield return (WaitForSeconds)new WaitForSeconds(quiverReloadTime);
		}
		while (!FirstAnimatorScript.reloadcomplete)
		{
			yield return null;
		}
		HUD.reloading = false;
		// With a full reserve, both inner branches fill the quiver. With a partial reserve, the
		// quiver is filled if bowsLeft plus the reserve exceeds quiverSize. Otherwise the reserve
		// is added and lessAmtLeft is set. For example, 2 left with a reserve of 5 and a quiver of
		// 8 gives 7. With no reserve, nothing changes.
		if ((totalBows > 0) && (totalBows >= quiverSize))
		if ((bowsLeft > 0))
		bowsLeft = quiverSize;
		else
		bowsLeft = quiverSize;
		else if ((totalBows > 0) && (totalBows < quiverSize))
		if (bowsLeft + totalBows > quiverSize)
		bowsLeft = quiverSize;
		else
		{
			bowsLeft += totalBows;
			lessAmtLeft = true;
		}
		reloading = false;
		FirstAnimatorScript.dontrun = false;
	}

	/// <summary>
	/// Widens the spread by 0.25 per step until it reaches at least 1. Starting from 0, it takes
	/// four steps: 0.25, 0.5, 0.75, 1. Each step restarts the coroutine after a short wait.
	/// </summary>
	public virtual IEnumerator change()
	{
		if ((crosschange < 1))
		{
			{
				yield return (WaitForSeconds)new WaitForSeconds((float)0.0005f);
			}
			crosschange = crosschange + 0.25f;
			StartCoroutine(change());
		}
	}

	/// <summary>
	/// Draws nothing while paused, during game over, before a multiplayer start, while reloading or
	/// while a notification is shown. Otherwise it draws either the four-part crosshair or the
	/// fallback dot, then any shot labels.
	/// </summary>
	public virtual void OnGUI()
	{
		if (BIOMenu.gameType == GameType.MultiPlayer && !GlobalScript.gameStartedMulti) return;
		if (FirstAnimatorScript.Game_Pause || HUD.reloadStarted || GameOverScript.gameOver || FirstAnimatorScript.dievar || WonMultiPlayer.gameOverMulti || (BIOMenu.gameType == GameType.SinglePlayer && !RCameraTransitions.show_crosshair) || NotificationScreenScript.instance != null )return;
		if (!enemy_ji.dead)
		{
			if (!FirstAnimatorScript.is_hit1 && aimchangescript.ekaurtexture)
			{
				if (FirstAnimatorScript.isinidlestate)
				{
					// In the idle state, the spread is zeroed and countCir is set to 2, which
					// stops waiting2 from easing it.
					crosschange = (float)0;
					countCir = 2;
				}
				if (FirstAnimatorScript.isinshowstate)
				countCir = 0;
				if (!HUD.zoomenabled && !WonMultiPlayer.gameOverMulti)
				{
					GUI.color = Color.white;
					if ((FirstAnimatorScript.isinidlestate || FirstAnimatorScript.isinshowstate))
					{
						// The centre dot is drawn only in the idle or show state and only while
						// showdot is set.
						if (FirstAnimatorScript.showdot)
						GUI.DrawTexture(new Rect((Screen.width / 2) - (crosshairassault[0].width * widthRatio / 2), (Screen.height / 2) - (crosshairassault[0].height * heightRatio / 2), (float)crosshairassault[0].width * widthRatio, (float)crosshairassault[0].height * heightRatio), crosshairassault[0]);
					}
					// The lower line sits below the centre by one line height, plus crosschange
					// line heights, plus 10 scaled pixels. The side lines move apart in the same
					// way.
					GUI.DrawTexture(new Rect((Screen.width / 2) - (crosshairassault[1].width * widthRatio / 2), (Screen.height / 2) + (crosshairassault[1].height * heightRatio) + crosschange * ((float)crosshairassault[1].height * heightRatio) + (float)(10 * heightRatio), (float)crosshairassault[1].width * widthRatio, (float)crosshairassault[1].height * heightRatio), crosshairassault[1]);
					GUI.DrawTexture(new Rect((Screen.width / 2) - ((4 + 2 * crosschange) * crosshairassault[2].width * widthRatio / 2) - (float)(10 * widthRatio), (Screen.height / 2) - (crosshairassault[2].height * heightRatio / 2), (float)crosshairassault[2].width * widthRatio, (float)crosshairassault[2].height * heightRatio), crosshairassault[2]);
					GUI.DrawTexture(new Rect((Screen.width / 2) + ((1 + crosschange) * (float)crosshairassault[3].width * widthRatio) + (float)(10 * widthRatio), (Screen.height / 2) - crosshairassault[3].height * heightRatio / 2, (float)crosshairassault[3].width * widthRatio, (float)crosshairassault[3].height * heightRatio), crosshairassault[3]);
				}
			}
			else
			{
				// The fallback dot is drawn at its native size, centred, and not in the tutorial.
				if (HUD.cross && !GlobalScript.isTutorial)
				{
					GUI.DrawTexture(new Rect((float)Screen.width * (float)0.500f - texture2D.width * (float)0.500f, Screen.height * 0.500f - texture2D.height * 0.500f, texture2D.width, texture2D.height), texture2D);
				}
			}
			// The points label fades with alpha in colour (1, 178/255, 0). It is shown only in
			// sniperbaba mode or in multiplayer.
			if (isHeadShot || isLungShot || isHeartShot || isBodyShot)
			{
				GUI.skin = inputSkin;
				GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
				inputSkin.font = (Font)days;
				Color before = GUI.color;
				GUI.color = new Color((float)1, (float)178 / (float)255, (float)0);
				if (FirstAnimatorScript.sniperbaba)
				{
					GUI.Label(new Rect((int)0, _posY, Screen.width, (int)100), ("+" + _shotPoints), inputSkin.customStyles[(int)2]);
				}
				else if (BIOMenu.gameType == GameType.MultiPlayer)
				{
					GUI.Label(new Rect((int)0, _posY, Screen.width, (int)100), ("+" + _shotPoints), inputSkin.customStyles[(int)2]);
				}
				GUI.color = before;
			}
			// The shot type is drawn twice: a black copy offset by about one and two scaled pixels
			// as a shadow, then a white copy on top.
			if (isHeadShot || isLungShot || isHeartShot || isBodyShot)
			{
				GUI.skin = inputSkin;
				inputSkin.label.normal.textColor = new Color((float)1, (float)1, (float)1);
				Color before = GUI.color;
				GUI.color = Color.black;
				GUI.Label(new Rect(1 * ((float)Screen.width / (float)1024), _headShotLabel_Y + 2 * ((float)Screen.width / (float)1024), Screen.width, _posY_2), _shotType, inputSkin.customStyles[(int)2]);
				GUI.color = Color.white;
				GUI.Label(new Rect((int)0, _headShotLabel_Y, Screen.width, _posY_2), _shotType, inputSkin.customStyles[(int)2]);
				GUI.color = before;
			}
			// OUT OF AMMO needs lessAmtLeft and nothingLeft both set, and enemy_ji.no_ammo clear.
			if (lessAmtLeft && nothingLeft && !enemy_ji.no_ammo)
			{
				GUI.skin = inputSkin;
				GUI.Label(new Rect((int)(Screen.width / 2 - 50), (int)(Screen.height / 2 - 100), (int)300, (int)100), "OUT OF AMMO");
			}
		}
	}
	
	/// <summary>
	/// Clears guiskin 1.5 s after a headshot. The wait that follows does not change any state.
	/// </summary>
	public virtual IEnumerator guiskinoff()
	{
		{
			yield return (WaitForSeconds)new WaitForSeconds((float)1.500f);
		}
		guiskin = false;
		{
			yield return (WaitForSeconds)new WaitForSeconds((float)1);
		}
	}
	
	public virtual void Main()
	{
	}
}
