/*
 * Drives a single-shot catapult weapon. Start finds the catapult object, its launch point, its
 * fireball child and the aiming camera's CatapultAim, then picks a GUI scale and a dot texture
 * from the screen size. Update turns a C key press, or the HUD's one-shot fire flag, into a
 * WaitAndFire coroutine. That coroutine enforces the cooldown, fires through ProjectileShooter
 * towards CatapultAim's target and starts Reload once the single slot is empty. OnGUI draws a
 * four-piece crosshair while aiming and a centered dot otherwise. The static damage value is read
 * by DamageReceiverBoat.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CatapultLauncher : MonoBehaviour {
    private Transform pos;
    public Transform trans;
    public int totalcatapults;
    /// <summary>
    /// Loaded shots, from 0 to 1. Start and Reload set it to 1, and each accepted fire input lowers
    /// it, clamped at 0.
    /// </summary>
    public int catapultInHand;
    public Texture2D crossHair;
    private Vector3 objectInRange;
    private float timer;
    private float time;
    private float fireRate;
    /// <summary>
    /// Earliest Time.time at which WaitAndFire will launch again; each shot sets it to the current
    /// time plus fireRate.
    /// </summary>
    private float nextFireTime;
    private float accuracy;
    private int launcherCapacity;
    private bool reloading;
    /// <summary>
    /// True while no reload is pending. WaitAndFire clears it when it starts Reload and Reload sets
    /// it back, so only one reload coroutine runs at a time.
    /// </summary>
    private bool stopReload;
    private float crossChange;
    [System.NonSerialized]
    public static float damage;
    public ProjectileShooter projectileShooter;
    public Transform lefthand1;
    public Transform realright;
    public Quaternion rot;
    public Vector3 pos3;
    public Texture2D grenCross;
    public FirstAnimatorScript firstAnimScript;
    public CatapultTest catapultAnim;
    public CatapultAim catapultPos;
    public Vector3 CrossHairPosition;
    public Texture2D crosspoint;
    public GameObject catapult;
    private GameObject catapultCamera;
    public int i;
    /// <summary>
    /// Distance in unscaled pixels from CrossHairPosition to each crosshair corner piece; it is
    /// multiplied by factor when drawn.
    /// </summary>
    public float x1;
    /// <summary>
    /// GUI scale chosen in Start from the screen size: 2, 1.5 or 1.
    /// </summary>
    public float factor;
    public Transform childCatapult;
    public Transform fireball;
    public Texture2D[] crosshairCatapult;

    public CatapultLauncher() {
        this.stopReload = true;
        this.x1 = 15;
        this.factor = 1f;
        // Four slots for the corner pieces that OnGUI draws; all four textures must be assigned
        // before aiming draws them.
        this.crosshairCatapult = new Texture2D[ 4];
    }

    static CatapultLauncher() {
    }

    public virtual void Start() {
        this.timer = 0;
        this.CrossHairPosition = new Vector3((float) (Screen.width / 2), (float) (Screen.height / 2), (float) 0);
        // These scene objects are found by name, so they must exist under exactly these names. The
        // child indices below depend on the catapult's hierarchy order.
        this.catapult = GameObject.Find("catapult_inuse");
        this.catapultCamera = GameObject.Find("Camera");
        this.childCatapult = this.catapult.transform.GetChild(2).GetChild(1).GetChild(1);
        this.fireball = this.catapult.transform.GetChild(2).GetChild(1).GetChild(2);
        this.pos = this.childCatapult;
        this.catapultAnim = (CatapultTest) this.catapult.GetComponent(typeof(CatapultTest));
        this.catapultPos = (CatapultAim) this.catapultCamera.GetComponent(typeof(CatapultAim));
        this.setWeaponProperties();
        // The width-or-height test runs first, so any screen wider than 1400 or taller than 800
        // gets 2, even if it also matches a 1.5 size. For example, 1920x1080 gives 2, 1136x640
        // gives 1.5 and 1024x768 gives 1.
        if (((Screen.width > 1400)) || ((Screen.height > 800))) {
            this.factor = 2f;
        } else {
            if ((((Screen.width == 1136)) || ((Screen.height == 640))) || ((Screen.height == 750))) {
                this.factor = 1.5f;
            } else {
                this.factor = 1f;
            }
        }
        if ((Screen.width < 1200)) {
            this.grenCross = Resources.Load("dot_ipad2") as Texture2D;
        } else {
            this.grenCross = Resources.Load("dot_ipad3") as Texture2D;
        }
        this.firstAnimScript = (FirstAnimatorScript) GameObject.FindObjectOfType(typeof(FirstAnimatorScript));
        // Projectiles leave from childCatapult, so the ProjectileShooter must sit on that child.
        this.projectileShooter = (ProjectileShooter) this.pos.GetComponent(typeof(ProjectileShooter));
        this.catapultInHand = 1;
    }

    public virtual void setWeaponProperties() {
        this.fireRate = 3f;
        // fireRate is the cooldown in seconds between launches.
        damage = gunconfiguration.Damage_Cat;
        this.accuracy = 1f;
    }

    public virtual IEnumerator WaitAndFire() {
        // If the last cooldown ended more than fireRate ago, nextFireTime is pulled up to just
        // before now. Example: with fireRate 3, nextFireTime 5 and Time.time 10, 7 > 5, so it
        // becomes 10 minus the frame time and the shot proceeds. A call at 11 then sees 13 and
        // falls through to resetRfire.
        if (!(((Time.time - this.fireRate) <= this.nextFireTime))) {
            this.nextFireTime = Time.time - Time.deltaTime;
        }
        if (!((this.nextFireTime >= Time.time))) {
            this.nextFireTime = Time.time + this.fireRate;
            // The cooldown is already set before this delay, so presses during the wait do not
            // launch a second shot.
            yield return new WaitForSeconds(0.16f);
            // The target is read from CatapultAim's raycast after the wait, so it reflects the aim
            // at release time.
            this.projectileShooter.hitInfoObj = (this.catapultPos.hit.collider != null) ? this.catapultPos.hit.collider.gameObject : null;
            ((GameObject) this.fireball.gameObject).SetActive(false);
            this.projectileShooter.FireArrow(this.pos, this.catapultPos.enemyposition);
            HUD.rfire = true;
            // A reload starts only when the slot is empty and no reload is already pending.
            if (((this.catapultInHand == 0)) && this.stopReload) {
                this.StartCoroutine(this.Reload());
                this.stopReload = false;
            }
            CatapultTest.fire = false;
            yield break;
        }
        this.resetRfire();
    }

    public virtual void Update() {
        // HUD.fireenabled fires on its own and bypasses the reload, hit and standing-up checks;
        // the key path needs all of them. The count drops on every accepted input, clamped at
        // zero, while WaitAndFire's cooldown decides whether a projectile actually leaves.
        if (HUD.fireenabled || ((((Input.GetKeyDown(KeyCode.C) && !this.reloading) && !FirstAnimatorScript.is_hit1) && !this.firstAnimScript.standingUp))) {
            CatapultTest.fire = true;
            float time = 0;
            time += Time.deltaTime;
            this.catapultInHand--;
            if ((this.catapultInHand < 0)) {
                this.catapultInHand = 0;
            }
            FirstAnimatorScript.fire = true;
            this.StartCoroutine(this.WaitAndFire());
            // Cleared so that one HUD request produces one attempt.
            HUD.fireenabled = false;
        } else {
            CatapultTest.fire = false;
            FirstAnimatorScript.fire = false;
        }
    }

    public virtual void resetRfire() {
        HUD.rfire = true;
    }

    public virtual IEnumerator Reload() {
        this.reloading = true;
        HUD.reloading = true;
        // The wait is fifteen times the current frame's duration, so it varies with frame rate:
        // about 0.25 seconds at 60 frames per second.
        yield return new WaitForSeconds(15*Time.deltaTime);
        FirstAnimatorScript.reloadvar = true;
        this.catapultInHand = 1;
        this.reloading = false;
        // Re-arms WaitAndFire so the next empty slot can start another reload.
        this.stopReload = true;
        HUD.reloading = false;
    }

    public virtual Vector3 SprayDirection(Vector3 position, float accuracy) {
        // The offset is a random point in a disc of radius accuracy, laid along this transform's
        // right and forward axes. With accuracy 1, the result lies within one unit of position.
        Vector2 circle = (Vector2) (((Vector2) Random.insideUnitCircle) * accuracy);
        position = position + (this.transform.right * circle.x) + (this.transform.forward * circle.y);
        return position;
    }

    public virtual void OnGUI() {
        // Nothing is drawn while paused, after game over, on death, or when the camera transition
        // hides the crosshair.
        if (FirstAnimatorScript.Game_Pause || GameOverScript.gameOver || FirstAnimatorScript.dievar || !RCameraTransitions.show_crosshair) {
            return;
        }
        if ((!FirstAnimatorScript.is_hit1 && CatapultAim.ekaurtexture) && !HUD.reloadStarted) {
            GUI.DrawTexture(new Rect((((Screen.width / 2) - this.crosspoint.width) + 10), (((Screen.height / 2) - this.crosspoint.height) + 10), ((this.crosspoint.width / 2) * this.factor), ((this.crosspoint.height / 2) * this.factor)), this.crosspoint);
            // Each piece is drawn at half its texture size times factor and centered by
            // subtracting a quarter of its size. GUI y runs downward, hence Screen.height minus
            // CrossHairPosition.y. Pieces 0 to 3 sit top-left, top-right, bottom-right and
            // bottom-left, x1 times factor away: 30 pixels at factor 2.
            GUI.DrawTexture(new Rect(((this.CrossHairPosition.x - ((((Texture) this.crosshairCatapult[ 0 ]).width * 0.25f) * this.factor)) - (this.x1 * this.factor)), ((((Screen.height - this.CrossHairPosition.y) - ((((Texture) this.crosshairCatapult[ 0 ]).height * 0.25f) * this.factor)) - (this.x1 * this.factor))), ((((Texture) this.crosshairCatapult[ 0 ]).width * 0.5f) * this.factor), ((((Texture) this.crosshairCatapult[ 0 ]).height * 0.5f) * this.factor)), this.crosshairCatapult[ 0 ]);
            GUI.DrawTexture(new Rect(((this.CrossHairPosition.x - ((((Texture) this.crosshairCatapult[ 1 ]).width * 0.25f) * this.factor)) + (this.x1 * this.factor)), ((((Screen.height - this.CrossHairPosition.y) - ((((Texture) this.crosshairCatapult[ 1 ]).height * 0.25f) * this.factor)) - (this.x1 * this.factor))), ((((Texture) this.crosshairCatapult[ 1 ]).width * 0.5f) * this.factor), ((((Texture) this.crosshairCatapult[ 1 ]).height * 0.5f) * this.factor)), this.crosshairCatapult[ 1 ]);
            GUI.DrawTexture(new Rect(((this.CrossHairPosition.x - ((((Texture) this.crosshairCatapult[ 2 ]).width * 0.25f) * this.factor)) + (this.x1 * this.factor)), ((((Screen.height - this.CrossHairPosition.y) - ((((Texture) this.crosshairCatapult[ 2 ]).height * 0.25f) * this.factor)) + (this.x1 * this.factor))), ((((Texture) this.crosshairCatapult[ 2 ]).width * 0.5f) * this.factor), ((((Texture) this.crosshairCatapult[ 2 ]).height * 0.5f) * this.factor)), this.crosshairCatapult[ 2 ]);
            GUI.DrawTexture(new Rect(((this.CrossHairPosition.x - ((((Texture) this.crosshairCatapult[ 3 ]).width * 0.25f) * this.factor)) - (this.x1 * this.factor)), ((((Screen.height - this.CrossHairPosition.y) - ((((Texture) this.crosshairCatapult[ 3 ]).height * 0.25f) * this.factor)) + (this.x1 * this.factor))), ((((Texture) this.crosshairCatapult[ 3 ]).width * 0.5f) * this.factor), ((((Texture) this.crosshairCatapult[ 3 ]).height * 0.5f) * this.factor)), this.crosshairCatapult[ 3 ]);
        } else {
            if (HUD.cross || HUD.reloadStarted) {
                // The fallback dot is centered at its native size and is not scaled by factor.
                GUI.DrawTexture(new Rect(((Screen.width * 0.5f) - (((Texture) this.grenCross).width * 0.5f)), ((Screen.height * 0.5f) - (((Texture) this.grenCross).height * 0.5f)), ((float)(((Texture) this.grenCross).width)), ((float)(((Texture) this.grenCross).height))), this.grenCross);
            }
        }
    }

    public virtual void changeLeft() {
        // Unless a child named 1gun(Clone) exists, every child is moved to one fixed local offset.
        // Then the parent object, not this one, is reparented under lefthand1.
        if ((transform.Find("1gun(Clone)") == null) && (transform.childCount > 0)) {
            for (int i = 0; (i < transform.childCount); i++) {
                transform.GetChild(i).transform.localPosition = new Vector3(-0.0241f, -0.02663f, 0f);
            }
        }
        transform.parent.parent = this.lefthand1;
    }

    public virtual void Main() {
    }
}
