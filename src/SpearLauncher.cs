/*
 * Drives a spear weapon through static state shared with HUD, FirstAnimatorScript and
 * aimchangescript. Start reads the fire rate, damage and accuracy from gunconfiguration, picks a
 * crosshair texture and a scale factor from the screen size, and finds the FirstAnimatorScript
 * that Update needs. Update fires when HUD.fireenabled is set or C is pressed, but only once the
 * cooldown has passed and no reload is running. It passes the aimed collider and enemy position to
 * the animator and raises FirstAnimatorScript.fire for that one frame. HUD.rfire is cleared on
 * each shot and set again fireRate seconds later through resetRfire. OnGUI draws the crosshair.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class SpearLauncher : MonoBehaviour
{
    private Vector3 objectInRange;
    private float timer;
    public Transform launchPosition;
    public Transform currentGun;
    public float delayspear;
    [NonSerialized]
    public static float damage;
    private float fireRate;
    private float waitTime;
    private float accuracy;
    private bool reloading;
    private bool stopReload;
    public ProjectileShooter projectileShooter;
    public Vector3 CrossHairPosition;
    public Texture2D crosspoint;
    public float factor;
    public float x1;
    public Transform lefthand1;
    public Transform realright;
    private float crossChange;
    public Texture2D grenCross;
    public Vector3 pos3;
    public FirstAnimatorScript firstAnimScript;
    public Texture2D[] crossHair;
    private float value;

    public SpearLauncher()
    {
        this.stopReload = true;
        this.factor = 1f;
        this.x1 = 15f;
        this.crossHair = new Texture2D[4];
    }

    /// <summary>
    /// Moves every child to one fixed local offset unless a child named "1gun(Clone)" exists, then
    /// reattaches this object's parent to the left hand.
    /// </summary>
    public virtual void changeLeft()
    {
        if (base.transform.Find("1gun(Clone)") == null)
        {
            if (base.transform.childCount > 0)
            {
                for (int i = 0; i < base.transform.childCount; i++)
                {
                    base.transform.GetChild(i).transform.localPosition = new Vector3(-0.0241f, -0.02663f, 0f);
                }
            }
        }
        base.transform.parent.parent = this.lefthand1;
    }

    public virtual void OnGUI()
    {
        if ((!FirstAnimatorScript.Game_Pause && !GameOverScript.gameOver) && (!FirstAnimatorScript.dievar && RCameraTransitions.show_crosshair))
        {
            GUI.color = Color.white;
            if ((!FirstAnimatorScript.is_hit1 && aimchangescript.ekaurtexture) && !HUD.reloadStarted)
            {
                // The centre dot is drawn at half its size times factor; width / 2 is integer
                // division before the scaling.
                GUI.DrawTexture(new Rect((Screen.width / 2) - this.crosspoint.width + 10f, (Screen.height / 2) - this.crosspoint.height + 10f, (this.crosspoint.width / 2) * this.factor, (this.crosspoint.height / 2) * this.factor), this.crosspoint);
                // Each of the four corner pieces is drawn at half size times factor, centred on
                // CrossHairPosition and pushed x1 * factor away from it. The y value is flipped
                // because GUI rectangles count from the top. With factor 1, x1 15, a 40x40
                // texture, position (512, 384) and a screen height of 768, piece 0 lands at (487,
                // 359) and measures 20x20. Pieces 0 to 3 run upper-left, upper-right, lower-right,
                // lower-left.
                GUI.DrawTexture(new Rect((this.CrossHairPosition.x - (this.crossHair[0].width * 0.25f) * this.factor) - this.x1 * this.factor, ((Screen.height - this.CrossHairPosition.y) - ((this.crossHair[0].height * 0.25f) * this.factor)) - this.x1 * this.factor, (this.crossHair[0].width * 0.5f) * this.factor, (this.crossHair[0].height * 0.5f) * this.factor), this.crossHair[0]);
                GUI.DrawTexture(new Rect((this.CrossHairPosition.x - (this.crossHair[1].width * 0.25f) * this.factor) + this.x1 * this.factor, ((Screen.height - this.CrossHairPosition.y) - ((this.crossHair[1].height * 0.25f) * this.factor)) - this.x1 * this.factor, (this.crossHair[1].width * 0.5f) * this.factor, (this.crossHair[1].height * 0.5f) * this.factor), this.crossHair[1]);
                GUI.DrawTexture(new Rect((this.CrossHairPosition.x - (this.crossHair[2].width * 0.25f) * this.factor) + this.x1 * this.factor, ((Screen.height - this.CrossHairPosition.y) - ((this.crossHair[2].height * 0.25f) * this.factor)) + this.x1 * this.factor, (this.crossHair[2].width * 0.5f) * this.factor, (this.crossHair[2].height * 0.5f) * this.factor), this.crossHair[2]);
                GUI.DrawTexture(new Rect((this.CrossHairPosition.x - (this.crossHair[3].width * 0.25f) * this.factor) - this.x1 * this.factor, ((Screen.height - this.CrossHairPosition.y) - ((this.crossHair[3].height * 0.25f) * this.factor)) + this.x1 * this.factor, (this.crossHair[3].width * 0.5f) * this.factor, (this.crossHair[3].height * 0.5f) * this.factor), this.crossHair[3]);
            }
            else if (HUD.cross || HUD.reloadStarted)
            {
                // While HUD.cross is set or a reload has started, the full-size grenCross is drawn
                // centred on the screen in place of the corner pieces.
                GUI.DrawTexture(new Rect((Screen.width * 0.5f) - (this.grenCross.width * 0.5f), (Screen.height * 0.5f) - (this.grenCross.height * 0.5f), (float) this.grenCross.width, (float) this.grenCross.height), this.grenCross);
            }
        }
    }

    public virtual void resetRfire()
    {
        HUD.rfire = true;
    }

    public virtual IEnumerator Reload()
    {
        this.reloading = true;
        HUD.reloading = true;
        // The wait scales with the current frame time; a deltaTime of 0.02 gives a 0.3 second
        // reload.
        yield return new WaitForSeconds(15f * Time.deltaTime);
        this.reloading = false;
        this.stopReload = true;
        HUD.reloading = false;
    }

    public virtual void setWeaponProperties()
    {
        this.fireRate = gunconfiguration.FireRate_Sp;
        damage = gunconfiguration.Damage_Sp;
        this.accuracy = gunconfiguration.Accuracy_Sp;
    }

    public virtual void Start()
    {
        this.setWeaponProperties();
        this.launchPosition.gameObject.SetActive(true);
        this.value = 1f;
        this.delayspear = 0.65f;
        this.CrossHairPosition = new Vector3((float) (Screen.width / 2), (float) (Screen.height / 2), 0f);
        // Screens narrower than 1200 pixels get the dot_ipad2 texture, wider ones get dot_ipad3.
        if (Screen.width < 0x4b0)
        {
            this.grenCross = UnityEngine.Resources.Load("dot_ipad2") as Texture2D;
        }
        else
        {
            this.grenCross = UnityEngine.Resources.Load<Texture2D>("dot_ipad3");
        }
        // The factor is 2 when the width exceeds 1400 or the height exceeds 800. It is 1.5 when
        // the width is 1136 or the height is 640 or 750, and 1 otherwise. For example, 1136x640
        // gives 1.5 and 2048x1536 gives 2.
        if ((Screen.width > 0x578) || (Screen.height > 800))
        {
            this.factor = 2f;
        }
        else if (((Screen.width == 0x470) || (Screen.height == 640)) || (Screen.height == 750))
        {
            this.factor = 1.5f;
        }
        else
        {
            this.factor = 1f;
        }
        this.firstAnimScript = UnityEngine.Object.FindObjectOfType(typeof(FirstAnimatorScript)) as FirstAnimatorScript;
        this.projectileShooter = this.launchPosition.GetComponent(typeof(ProjectileShooter)) as ProjectileShooter;
    }

    public virtual void Update()
    {
        if (HUD.fireenabled || Input.GetKeyDown(KeyCode.C))
        {
            // A trigger that arrives during the cooldown falls through to the end without firing.
            // Because HUD.fireenabled stays set, the shot goes off on the first frame after the
            // cooldown ends. With fireRate 0.8, a shot at t = 10 blocks the next one until t
            // passes 10.8.
            if ((this.timer < Time.time) && !this.reloading)
            {
                HUD.rfire = false;
                this.timer = Time.time + this.fireRate;
                // The target object is null when the shared raycast hit no collider.
                this.firstAnimScript.hitObjectSpear = (aimchangescript.hit.collider != null) ? aimchangescript.hit.collider.gameObject : null;
                this.objectInRange = aimchangescript.enemyposition;
                this.firstAnimScript.targetSpear = this.objectInRange;
                FirstAnimatorScript.fire = true;
                this.firstAnimScript.isreloading = true;
                HUD.fire.hidden = true;
                HUD.fireenabled = false;
                // The early return keeps FirstAnimatorScript.fire true for this frame only, since
                // every other frame clears it below.
                base.Invoke("resetRfire", this.fireRate);
                return;
            }
        }
        FirstAnimatorScript.fire = false;
    }
}
