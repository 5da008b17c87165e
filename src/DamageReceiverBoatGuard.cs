/*
 * Tracks a boat guard's hit points and turns incoming damage into hit reactions, a floating health
 * bar and, at zero, a kill. Start reads the maximum health, spawns a health bar object and
 * registers it with the HUD. Update converts the directHit and doDamage flags into damage values,
 * and ApplyDamage subtracts damage, awards coins and experience, and on death starts the ragdoll
 * coroutine. OnGUI keeps the bar's position and fill in step with hitPoints. Static fields such as
 * fireBack, hitPosition, length and ragdoll are shared by every instance, so ragdoll cleanup
 * counts deaths across all guards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[RequireComponent(typeof(Rigidbody))]
[Serializable]
public class DamageReceiverBoatGuard : MonoBehaviour
{
    public int hitPoints;

    public float detonationDelay = 3f;

    public Transform explosion;

    public int maxhitpoint;

    public bool iss;

    public Vector3 playerDir;

    public GameObject deadReplacement;

    public ArrowScript arrowScript;

    [NonSerialized]
    public static Vector3 hitPosition;

    public static bool isalive = true;

    public static bool dead = true;

    [NonSerialized]
    public static int length = 1;

    public Transform player;

    public bool alive = true;

    [NonSerialized]
    public static bool stat;

    public Transform headt;

    public bool ekvariable = false;

    public bool show = false;

    public bool copy;

    [NonSerialized]
    public static int deathcount;

    [NonSerialized]
    public static bool deaddestroy;

    public bool head;

    public AudioSource hitsource;

    public AudioClip[] hitsounds;

    [NonSerialized]
    public static GameObject[] ragdoll;

    [NonSerialized]
    public static bool fireBack;

    private bool onlyForOnce = false;

    public float scalefactor;

    public bool onceMore;

    public AudioClip[] deathsounds;

    public Transform healthbar;

    public GameObject redbar;

    public GameObject greenbar;

    public GameObject blackbar;

    public bool isEnemyHeli;

    public Transform fallingPos;

    public WaterSplashOnEnemyFalling waterSplashOnEnemyFallingRef;

    private EnemyAITimingBoatGuard boatGuardAnim;

    public float _barX;

    public float _barY;

    public float _healthValueMultiplier;

    public float _barWidth;

    public GameObject _healthBarObj;

    public HealthBarForOthers _barRef;

    public Vector3 vec3;

    public Vector3 pos;

    private CatapultTriggerEnter catapultTriggerEnter;

    /// <summary>
    /// Resets per-instance flags and damage state; range 3 is the blast radius used by the doDamage
    /// falloff in Update. scalefactor is 2 when either screen dimension exceeds 1024 by 768,
    /// otherwise 1.
    /// </summary>
    public virtual void Start()
    {
        soldierIsHit = false;
        range = 3f;
        onceMore = true;
        if (Screen.width > 1024 || Screen.height > 768)
            scalefactor = 2f;
        else
            scalefactor = 1f;
        fireBack = false;
        doDamage = false;
        directHit = false;
        maxhitpoint = WeaponDetails.enemiesHealth();
        // Starting at full health makes the bar's fill ratio hitPoints/maxhitpoint begin at 1.
        hitPoints = maxhitpoint;
        boatGuardAnim = (EnemyAITimingBoatGuard)GetComponent(typeof(EnemyAITimingBoatGuard));
        // Each guard spawns its own bar from Resources and adds it to the HUD list; OnGUI later
        // hides, updates or destroys it.
        _healthBarObj = Instantiate(Resources.Load("HealthBarForOthers")) as GameObject;
        _barRef = (HealthBarForOthers)_healthBarObj.GetComponent(typeof(HealthBarForOthers));
        HUD.instance._listOfBars.Add(_healthBarObj);
        onlyForOnce = false;
        head = false;
        player = GameObject.Find("hide idle2").transform;
        ekvariable = false;
        show = false;
        if (SceneLoader.isLowerDevice)
            headt = player.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Neck/Bip01 Head").transform;
    }

    public virtual void Update()
    {
        copy = stat;
        if (iss && !isEnemyHeli)
        {
            SphereCollider sphereCollider = (SphereCollider)headt.GetComponent(typeof(SphereCollider));
            sphereCollider.radius = 0f;
        }
        // While the shared fireBack flag is set, a guard within 7 units of the shared hitPosition
        // tells its boat controller that a soldier was hit. onceMore throttles this, because
        // waiting() clears it for 0.7 seconds; the coroutine is started on every frame that
        // fireBack is true.
        if (fireBack)
        {
            if ((double)Vector3.Distance(hitPosition, transform.position) < 7.0 && onceMore)
            {
                boatGuardAnim.boatController.hit_soldier = true;
            }

            StartCoroutine(waiting());
        }
        // A direct hit uses the full explodeDamage, falling back to SpearLauncher.damage while it
        // is still zero, and clears both flags so the damage is applied once.
        if (directHit)
        {
            doDamage = false;
            if (explodeDamage == 0f)
                explodeDamage = SpearLauncher.damage;
            damage1 = explodeDamage;
            directHit = false;
            float factor = 0.3f;
            float pushback = 0.5f;
            float force = 3f;
            if (PlayGameType.singlePlayGameType == SinglePlayGameType.TankAttack)
            {
                factor = 1f;
                pushback = 0f;
            }
            // The push direction is mostly upward with a slight lean along the camera's view; fac
            // is the int of the assigned 2f, so ApplyDamage receives 2.
            Vector3 arg = 0.2f * Camera.main.transform.forward + new Vector3(0f, 0.8f, 0f);
            int fac = (int)(force = 2f);
            ApplyDamage(damage1, arg, fac);
        }
        else if (doDamage)
        {
            if (explodeDamage == 0f)
                explodeDamage = SpearLauncher.damage;
            // Splash damage falls off linearly with distance from the shared explosion position:
            // with range 3 and explodeDamage 30, a distance of 2 gives (3-2+1)/3*30 = 20, a
            // distance of 4 gives 0, and anything within 1 unit takes the full 30. Results below
            // zero, past range+1, are clamped to zero.
            distance = Vector3.Distance(global::explosion.pos, transform.position);
            damage1 = distance > 1 ? (((range - distance + 1) / range) * explodeDamage) : explodeDamage;
            if (!(damage1 >= 0))
                damage1 = 0f;
            doDamage = false;
        }
    }

    /// <summary>
    /// Holds off the fireBack reaction for 0.7 seconds, then clears fireBack, which is static, so
    /// the reset affects every guard.
    /// </summary>
    public virtual IEnumerator waiting()
    {
        onceMore = false;
        yield return new WaitForSeconds(0.7f);

        fireBack = false;
        onceMore = true;
    }

    /// <summary>
    /// Unpacks a damagePar, truncating its factor to int.
    /// </summary>
    public virtual void ApplyDamage(damagePar myDam)
    {
        ApplyDamage(myDam.damage, myDam.dir, (int)myDam.factor);
    }

    public virtual void getHealth(float damage1)
    {

    }

    public virtual void setlength(int i)
    {
        length = i;
    }

    /// <summary>
    /// Restores hitPoints to maxhitpoint.
    /// </summary>
    public virtual void setHitPoints(float dam)
    {
        hitPoints = maxhitpoint;
    }

    public bool soldierIsHit;
    /// <summary>
    /// Keeps the bar visible for two seconds after a hit; overlapping hits each start their own
    /// timer, so the earliest one clears the flag.
    /// </summary>
    public virtual IEnumerator waitForHealthBar()
    {
        yield return new WaitForSeconds(2f);
        soldierIsHit = false;
    }

    public Texture2D health_green;

    public Texture2D health_black;

    public float damage1;

    public bool doDamage;

    public bool directHit;

    public float distance;

    public float range;

    public explosion explos;

    public float explodeDamage;

    /// <summary>
    /// Only a guard with points left takes damage. A hit that meets or exceeds the remaining points
    /// awards the single-shot bonus, but onlyForOnce limits that to the first hit: with 100 points,
    /// a first shot of 150 earns it, while a killing second shot does not. The result is truncated
    /// after subtraction, so 100 - 33.7 leaves 66.
    /// </summary>
    public virtual void ApplyDamage(float damage, Vector3 dir, int factor)
    {

        if (hitPoints > 0)
        {
            soldierIsHit = true;
            StartCoroutine(waitForHealthBar());
            if (hitPoints <= damage && !onlyForOnce)
                ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.SingleShotKillBonus, GlobalScript.episode, GlobalScript.level, 0f);
            onlyForOnce = true;
            boatGuardAnim.is_hit = true;
            hitPoints = (int)(hitPoints - damage);
        }
        // Clearing alive guarantees the kill is counted once even if later hits arrive.
        if ((float)hitPoints <= 0f && alive)
        {
            boatGuardAnim.died = true;
            ScoreSinglePlayer.ExperienceCalculate(ScoreSinglePlayer.ExperienceFactor.SoldierKill);
            BotsGenerator.totalKilledSoldiersInTheScene++;
            HUD.deadCountHUD++;
            HUD.instance.UpdateKillsInsinglePlayer();
            // When the shared death count reaches length, earlier ragdolls are destroyed and the
            // buffer reset before this one is added; with length 1, a second death clears the
            // first ragdoll.
            if (RagdoLLinstantiatorNEW.deathcount > length - 1 && !isEnemyHeli)
            {
                length = 1;
                clean();
            }
            StartCoroutine(waiting(dir, factor));
            alive = false;
        }
    }

    /// <summary>
    /// Random.Range with int bounds excludes the upper bound, so every index is valid; a clip that
    /// is still playing is not restarted.
    /// </summary>
    public virtual void SoundOfHit()
    {
        if (SettingsLanlerio.isSound)
        {
            hitsource.clip = hitsounds[UnityEngine.Random.Range(0, (int)hitsounds.Length)];
            if (!hitsource.isPlaying)
                hitsource.Play();
        }
    }

    /// <summary>
    /// Spawns deadReplacement at the guard's pose, copies child transforms so it matches the
    /// current posture, borrows the Mesh child's material, then destroys the guard and removes the
    /// replacement after 3 seconds.
    /// </summary>
    public virtual void Detonate()
    {
        Vector3 vector = (transform.position - player.position).normalized;
        GameObject obj = (GameObject)Instantiate(deadReplacement, transform.position, transform.rotation);
        CopyTransformsRecurse(transform, obj.gameObject.transform);
        obj.transform.Find("Mesh").GetComponent<Renderer>().material = gameObject.transform.Find("Mesh").GetComponent<Renderer>().material;
        Destroy(gameObject);
        Destroy(obj.gameObject, 3f);
        // Destroy takes effect at the end of the frame, so transform is still readable here.
        obj.transform.position = transform.position;
    }

    /// <summary>
    /// Hands the body to RagdoLLinstantiatorNEW.Die, then, after one frame's duration, removes a
    /// non-helicopter guard; iss stays true in between so Update shrinks the head collider's radius
    /// to zero.
    /// </summary>
    public virtual IEnumerator waiting(Vector3 dir, int fac)
    {
        GetComponent<Rigidbody>().useGravity = true;
        if (!isEnemyHeli)
            iss = true;
        ((RagdoLLinstantiatorNEW)transform.GetComponent(typeof(RagdoLLinstantiatorNEW))).Die(dir, fac, head, isEnemyHeli);
        yield return new WaitForSeconds(Time.deltaTime);
        if (!isEnemyHeli)
        {
            iss = false;
            dead = true;
            Destroy(gameObject);
        }
    }

    public virtual void OnGUI()
    {
        // Clamping at zero keeps the bar from showing a negative fill.
        if (hitPoints <= 0)
        {
            hitPoints = 0;
        }
        if (GameOverScript.gameOver)
        {
            _healthBarObj.SetActive(false);
        }
        else
        {
            _barRef._barPosition = healthbar;
            // The bar shows while the guard was hit in the last two seconds or when ekvariable and
            // stat are both set; the fill is hitPoints/maxhitpoint, so 40/100 gives 0.4. While
            // paused, the last value is kept, and at zero health the bar object is destroyed.
            if (hitPoints != 0)
            {
                if ((ekvariable && stat && !GameOverScript.gameOver && !rotatespine.died) || soldierIsHit)
                {
                    if (!FirstAnimatorScript.Game_Pause)
                    {
                        _healthValueMultiplier = UnityBuiltins.parseFloat(hitPoints) / maxhitpoint;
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
                Destroy(_healthBarObj);
        }
    }

    /// <summary>
    /// Walks dst's children and, for each one with a same-named direct child in src, copies
    /// position and rotation depth-first; children without a match keep their own pose. Any
    /// Rigidbody reached on the way gets gravity.
    /// </summary>
    public virtual void CopyTransformsRecurse(Transform src, Transform dst)
    {
        Rigidbody component = dst.GetComponent<Rigidbody>();
        if ((UnityEngine.Object)component != (UnityEngine.Object)null)
            component.useGravity = true;
        dst.position = src.position;
        dst.rotation = src.rotation;
        IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(dst);
        while (enumerator.MoveNext())
        {
            Transform transform = (Transform)RuntimeServices.Coerce(enumerator.Current, typeof(Transform));
            Transform src1 = src.Find(transform.name);
            UnityRuntimeServices.Update(enumerator, transform);
            if ((bool)src1)
            {
                this.CopyTransformsRecurse(src1, transform);
                UnityRuntimeServices.Update(enumerator, transform);
            }
        }
    }

    /// <summary>
    /// Stores a ragdoll in the shared array at the shared death count and advances the count; the
    /// array is sized by length on first use.
    /// </summary>
    public virtual void setReference(GameObject obj)
    {
        if (RuntimeServices.EqualityOperator((object)ragdoll, (object)null))
            ragdoll = new GameObject[length];
        ragdoll[RagdoLLinstantiatorNEW.deathcount++] = obj;
    }

    public virtual void initialize()
    {
        ragdoll = null;
        ragdoll = new GameObject[length];
    }

    /// <summary>
    /// Destroys the first deathcount ragdolls, counting the shared counter back down to zero, then
    /// reallocates the array at the current length.
    /// </summary>
    public virtual void clean()
    {
        int num = RagdoLLinstantiatorNEW.deathcount;
        if (!RuntimeServices.EqualityOperator(ragdoll, null))
        {
            for (int index = 0; index < num; ++index)
            {
                Destroy(ragdoll[index]);
                --RagdoLLinstantiatorNEW.deathcount;
            }
        }
        initialize();
    }

    public virtual void Main()
    {

    }

}
