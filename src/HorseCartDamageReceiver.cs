/*
 * Tracks one horse's hit points on a cart and shows them on a health bar. Damage arrives in two
 * ways: direct ApplyDamage calls, or static flags (directHit, doDamage) plus explosion.pos, which
 * Update polls. Those flags are static and shared by every instance, so whichever instance reads a
 * flag first in Update clears it for all the others. Start must run before any damage, because it
 * sets the maximum health, finds the CartController on the root, and creates the bar that HUD
 * tracks. OnGUI then shows or hides that bar each frame.
 */
using System;
using UnityEngine;

[Serializable]
public class HorseCartDamageReceiver : MonoBehaviour
{
    private int hitPoints = 0;
    private int maxhitpoint;
    public UnityEngine.Transform player;
    public bool alive = true;

    [NonSerialized]
    public static bool stat = false;
    public bool ekvariable;
    public bool show;
    [NonSerialized]
    public static bool fireBack = false;
    public UnityEngine.Transform healthbar;
    public UnityEngine.GameObject redbar;
    public UnityEngine.GameObject greenbar;
    public UnityEngine.GameObject blackbar;

    public float factor;
    public float x1;
    public float scalefactor;
    public float factorheight = 0;
    private bool onlyForOnce = false;

    public HorseanimScript horseAnimScript;
    public CartController cartController;

    public float _barX;
    public float _barY;
    public float _healthValueMultiplier;
    public float _barWidth;
    public UnityEngine.GameObject _healthBarObj;
    public HealthBarForOthers _barRef;

    [NonSerialized]
    public static bool doDamage;
    [NonSerialized]
    public static bool directHit;
    public float explodeDamage;
    public float damage;
    public float distance;
    private float range;
    [NonSerialized]
    public static bool isalive = true;

    CatapultTriggerEnter catapultTriggerEnter;

    public explosion explos;
    public UnityEngine.Texture2D health_green;
    public UnityEngine.Texture2D health_black;
    [NonSerialized]
    public static int length = 1;

    public virtual void Start()
    {
        // If the launcher reports zero damage, a blast does 500 instead.
        explodeDamage = SpearLauncher.damage;
        if (explodeDamage == 0)
            explodeDamage = 500.0f;
        // A blast reaches 6 units; beyond that the falloff below yields no damage.
        range = 6.0f;
        directHit = false;
        doDamage = false;

        maxhitpoint = WeaponDetails.enemiesHealth();
        hitPoints = maxhitpoint;
        horseAnimScript = FindObjectOfType(typeof(HorseanimScript)) as HorseanimScript;
        cartController = transform.root.GetComponent(typeof(CartController)) as CartController;
        _healthBarObj = Instantiate(Resources.Load("HealthBarForOthers")) as UnityEngine.GameObject;
        _barRef = _healthBarObj.GetComponent(typeof(HealthBarForOthers)) as HealthBarForOthers;

        HUD.instance._listOfBars.Add(_healthBarObj);
        fireBack = false;
        onlyForOnce = false;
        alive = true;
        // Start throws if no object with this name exists.
        player = UnityEngine.GameObject.Find("hide idle2").transform;
        // Screens larger than 1024x768 in either dimension get a scale of 2.
        if (UnityEngine.Screen.width > 1024 || UnityEngine.Screen.height > 768)
        {
            scalefactor = 2;
        }
        else
        {
            scalefactor = 1;
        }

        ekvariable = false;
        show = false;
        fireBack = false;
    }

    public virtual void Update()
    {
        if (directHit)
        {
            damage = explodeDamage;
            directHit = false;
            // The push direction runs from the blast point to this object, and casting 2.2 to int
            // passes 2.
            UnityEngine.Vector3 dir = (transform.position - explosion.pos).normalized;
            float factor = 2.2f;
            ApplyDamage(damage, dir, (int)factor);
            doDamage = false;
        }
        else if (!directHit && doDamage)
        {
            distance = UnityEngine.Vector3.Distance(explosion.pos, transform.position);

            // Worked falloff with 500 damage: at distance 3.5 the damage is (6 - 3.5) / 5 * 500 =
            // 250. At 6 or more it drops to zero or below and is clamped.
            if (distance <= 1)
                damage = explodeDamage;
            else
                damage = ((range - distance) / (range - 1)) * explodeDamage;

            if (damage < 0) 
                damage = 0;

            // Clearing the shared flag before applying damage means one blast is counted only
            // once.
            doDamage=false;

            UnityEngine.Vector3 dir = (transform.position - explosion.pos).normalized;
            float factor = 2.2f;
            if (damage > 0)
                ApplyDamage(damage, dir, (int)factor);
        }
    }

    public virtual void ApplyDamage(damagePar myDam)
    {
        ApplyDamage(myDam.damage, myDam.dir, (int)myDam.factor);
    }
    
    public virtual void ApplyDamage(float damage1, UnityEngine.Vector3 dir, int factor)
    {
        if (hitPoints > 0)
        {
            // The single-shot bonus is paid only when the first hit that lands is enough to kill,
            // since onlyForOnce is set on every hit.
            if (hitPoints <= damage1 && !onlyForOnce)
                ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.SingleShotKillBonus, GlobalScript.episode, GlobalScript.level, 0f);
            onlyForOnce = true;
            // The result is truncated to int, so 100 - 33.7 leaves 66.
            hitPoints = (int)(hitPoints - damage1);
            // Positive damage marks the horse as hit; zero or negative marks the cart.
            if (damage1 > 0)
                cartController.hitHorse = true;
            else
                cartController.hitCart = true;
        }
        // The alive check stops kill experience and the HUD count from being awarded twice.
        if (hitPoints <= 0.0f && alive)
        {
            cartController.horseDied = true;
            ScoreSinglePlayer.ExperienceCalculate(ScoreSinglePlayer.ExperienceFactor.HorseKill);

            HUD.deadCountHUD++;
            HUD.instance.UpdateKillsInsinglePlayer();
            alive = false;
        }
    }

    public virtual void OnGUI()
    {
        if (GameOverScript.gameOver || rotatespine.died || HUD.reloadStarted)
            _healthBarObj.SetActive(false);
        else
        {
            // Negative health is clamped to zero for display.
            if (hitPoints <= 0)
                hitPoints = 0;
            _barRef._barPosition = healthbar;
            if (hitPoints != 0)
                if ((ekvariable && stat) || (((CartController)this.transform.root.GetComponent(typeof(CartController))).hit_both || ((CartController)this.transform.root.GetComponent(typeof(CartController))).hit_horse))
                {
                    // While paused, the bar keeps its last value and visibility.
                    if (!FirstAnimatorScript.Game_Pause)
                    {
                        // The bar takes a fraction of maximum health: for example, 250 of 500
                        // gives 0.5.
                        _healthValueMultiplier = UnityScript.Lang.UnityBuiltins.parseFloat(hitPoints) / maxhitpoint;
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
            else
                _healthBarObj.SetActive(false);
        }
    }
}
