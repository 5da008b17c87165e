/*
 * Holds a boat's hit points and reacts to damage. Start collects soldier-tagged children as
 * guards, reads the health and catapult damage values, and creates a health bar registered with
 * the HUD. Damage arrives through ApplyDamage, or through another component setting directHit,
 * which Update turns into one ApplyDamage call. Each hit flags the guards and the
 * BoatT14Controller. The first hit that brings points to zero or below enables ShipDeath, marks
 * the guards dead and counts one kill, while OnGUI shows, updates, hides or finally destroys the
 * bar.
 */
using UnityEngine;

[System.Serializable]
public class DamageReceiverBoat : MonoBehaviour {
    public int hitPoints;
    public float maxhitpoint;
    public Transform player;
    public bool alive;
    [System.NonSerialized]
    public static bool stat; 
    public bool ekvariable;
    public bool show;
    public Transform healthbar;
    public GameObject redbar;
    public float scalefactor;
    public GameObject greenbar;
    public GameObject blackbar;
    public int count;
    public float delay;
    public float timer;
    public BoatT14Controller boatControl;
    private bool checkk;
    public float _barX;
    public float _barY;
    public float _healthValueMultiplier;
    public float _barWidth;
    public GameObject _healthBarObj;
    public ShipDeath shipDeathRef;
    public HealthBarForOthers _barRef;
    public ArrowOnScreen arrowOnScreen;

    public Transform[] gaurd;
    public DamageReceiverT14BoatGaurd[] boatguard;
    public float explodeDamage;
    public float damage1;
    public bool doDamage;
    public bool directHit;
    public float distance;
    private float range;
    [System.NonSerialized]
    public static bool isalive = true;
    [System.NonSerialized]
    public static int length = 1;
    private int i;
    private int j;
    private CatapultTriggerEnter catapultTriggerEnter;
    public explosion explos;

    public DamageReceiverBoat() {
        float a = (float) 100;
        this.hitPoints = (int) a;
        this.maxhitpoint = (float) 50;
        this.alive = true;
        this.delay = (float) 2;
        this.checkk = true;
        this.range = (float) 5;
    }
    public Texture2D health_green;
    public Texture2D health_black;

    public virtual void Start() {

        j = 0;
        // Room for three guards; slots without a soldier stay null and the damage loops skip them.
        boatguard = new DamageReceiverT14BoatGaurd[3];
        for (i = 0; i < this.transform.childCount; i++) {
            if(this.transform.GetChild(i).gameObject.tag == "soldier")
            {
                boatguard[j] = (DamageReceiverT14BoatGaurd)this.transform.GetChild(i).GetComponent(typeof(DamageReceiverT14BoatGaurd));
                j++;
            }
        }
        this.doDamage = false;
        this.directHit = false;
        // Truncated to int for hitPoints, so a health of 99.7 starts at 99.
        this.maxhitpoint = WeaponDetails.enemiesHealth();
        this.hitPoints = (int) this.maxhitpoint; 
        if ((PlayGameType.singlePlayWeapon == SinglePlayWeapon.CATAPULT)) {
            // Copied once here. If the launcher has not set the static damage yet, Update reads it
            // again on the first direct hit while this value is still zero.
            this.explodeDamage = CatapultLauncher.damage;
            this.range = (float) 5;
        }
        this.boatControl = (BoatT14Controller)this.transform.GetComponent(typeof(BoatT14Controller));
        this.player = (Transform)GameObject.Find("hide idle2").transform;
        _healthBarObj = Instantiate(Resources.Load("HealthBarForOthers")) as GameObject;
        _barRef = (HealthBarForOthers)_healthBarObj.GetComponent(typeof(HealthBarForOthers));
        // Registered in the HUD's list of bars, besides being driven by OnGUI here.
        HUD.instance._listOfBars.Add(_healthBarObj);
        if ((Screen.width > 1024) || (Screen.height > 768)) {
            this.scalefactor = (float) 2;
        } else {
            this.scalefactor = (float) 1;
        }
        this.ekvariable=false;
        this.show=false;
        
    }

    public virtual void Update() {
        // directHit is a one-shot flag: it is cleared before damage is applied, so one hit deals
        // damage once.
        if (this.directHit) {
            if ((this.explodeDamage == 0)) {
                this.explodeDamage = CatapultLauncher.damage;
            }
            this.damage1 = this.explodeDamage;
            this.directHit = false;
            // The direction points from the last explosion position to the boat's root. The 2.2
            // factor is cast to int, so 2 is passed.
            Vector3 dir = (this.transform.root.position - explosion.pos).normalized;
            float b = (float) 2.2;
            this.ApplyDamage(this.damage1, dir,(int)b);
            this.doDamage = false;
        }
    }

    public virtual void ApplyDamage(damagePar myDam) {
        this.ApplyDamage(myDam.damage, myDam.dir,(int)myDam.factor);
    }

    public virtual void ApplyDamage(float damage, Vector3 dir,int factor) {
        if ((this.hitPoints > 0)) {
            // Damage lands only while points remain, and the float result is truncated toward
            // zero: 100 minus 33.5 leaves 66.
            this.hitPoints = (int) (((int) (this.hitPoints - damage)));
            for (this.i = 0; this.i < ((System.Array) this.boatguard).Length; this.i++) {
                if ((this.boatguard[ this.i ] != null)) {
                    this.boatguard[ this.i ].boatGuardAnim.is_hit = true;
                }
            }
            this.boatControl.hit_soldier = true;
            this.boatControl.onDamage = true;
        }
        // Death handling runs once, because alive is cleared at the end, and checkk separately
        // stops the kill count from rising twice. shipDeathRef and arrowOnScreen are not set in
        // Start, so they must be assigned before a lethal hit.
        if ((((((float) this.hitPoints) > ((float) 0))) == false) && !(!this.alive)) {
            this.shipDeathRef.enabled = true;
            for (this.i = 0; this.i < ((System.Array) this.boatguard).Length; this.i++) {
                if ((this.boatguard[ this.i ] != null)) {
                    this.boatguard[ this.i ].guardDeath = true;
                }
            }
            this.boatControl.boatDestroyed = true;
            arrowOnScreen.show_pointer = false;
            if (this.checkk) {
                HUD.deadCountHUD++;
                HUD.instance.UpdateKillsInsinglePlayer();
                checkk = false;
            }
            this.alive = false;
        }
    }

    public virtual void OnGUI() 
    {
        if (rotatespine.died) return;

        // Clamped so that the zero test below also catches overkill.
        if (hitPoints <= 0)
            hitPoints = 0;
        _barRef._barPosition = healthbar;

        if ((this.hitPoints != 0))
        {
            // && binds tighter than ||, so hit_boat alone shows the bar, even at game over.
            if (ekvariable && stat && !GameOverScript.gameOver && !rotatespine.died || this.boatControl.hit_boat)
            {
                // While paused, the bar keeps its last state and value.
                if (!FirstAnimatorScript.Game_Pause)
                {
                    // Fraction of health left: 40 of 100 gives 0.4.
                    _healthValueMultiplier = (((float)this.hitPoints) / this.maxhitpoint);
                    _healthBarObj.SetActive(true);
                    _barRef._barValueMul = _healthValueMultiplier;

                }
            }
            else
            {
                // Once ekvariable is reset, the bar stays hidden until ekvariable is set again or
                // hit_boat is set.
                ekvariable = false;
                show = false;
                _healthBarObj.SetActive(false);
            }
        }
        else
        {
                // At zero points the bar object is destroyed rather than hidden.
                Destroy(_healthBarObj);
        }
    }

    public virtual void Main() {
    }
}
