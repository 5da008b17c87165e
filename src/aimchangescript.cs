/*
 * Each frame while the weapon is ready, casts a ray straight ahead from this transform and
 * publishes the hit point in static fields for other scripts. It passes that point to the bow or
 * spear script as the fire direction. When the ray hits a damageable target, it flags that
 * target's receiver component and sets the receiver type's static stat, so other code can react to
 * a locked target. When no target is aimed at, those flags are cleared after a short grace delay.
 * UpdateTrajectory separately draws a predicted arc on a LineRenderer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class aimchangescript : MonoBehaviour
{
    /// <summary>
    /// True while the forward ray hits any collider under the mask, and false on a miss or when
    /// aiming is inactive.
    /// </summary>
    [NonSerialized]
    public static bool ekaurtexture;
    /// <summary>
    /// Layer mask for the raycast, built in Start.
    /// </summary>
    private int mask;
    [NonSerialized]
    public static float m = 1;
    private float ranges = 800.0f;
    public Texture[] reticle2;
    public Texture reticle4;
    public GameObject hideidle;
    public bool isop;
    public float l;
    public GUIText oor;
    public Transform snipezoom;
    public float shotspread;
    /// <summary>
    /// Distance threshold: a locked target at this distance or farther sets isrange.
    /// </summary>
    [NonSerialized]
    public static float rangess;
    public GUISkin outrange;
    private bool isrange;
    [NonSerialized]
    public static int t;
    [NonSerialized]
    public static Vector3 enemyposition;
    [NonSerialized]
    public static bool rocketinhand;
    [NonSerialized]
    public static bool died;
    public bool ekvariable = false;
    public Transform lineRendererPoint;
    public Transform target;
    public float value = 0.8f;
    /// <summary>
    /// Latest raycast result, shared statically and overwritten on every frame that the raycast
    /// runs.
    /// </summary>
    [NonSerialized]
    public static RaycastHit hit;
    /// <summary>
    /// Seconds since the ray last rested on a valid target, used to delay clearing the receiver
    /// flags.
    /// </summary>
    private float time_delay;
    public bool once_attack;
    /// <summary>
    /// Holds the receiver components found on the last elephant or horse cart hit, because both
    /// branches reuse this array.
    /// </summary>
    public Component[] horseCart;
    

    [HideInInspector]
    public FirstAnimatorScript FirstAnimScript;
    public SpearFireScript spearFireScript;
    public BowFireScript bowFireScript;

    /// <summary>
    /// Repeats the field initializers, so an instance made through the constructor starts with the
    /// same range, l and grace delay.
    /// </summary>
    public aimchangescript()
    {
        this.ranges = 800.0f;
        this.l = 1;
        this.value = 0.8f;
    }


    public virtual void Start()
    {
        rocketinhand = false;
        aimchangescript.died = true;
        this.ekvariable = false;
        // 256 is bit 8, so inverting it lets the raycast hit every layer except layer 8.
        this.mask = 256;
        this.mask = ~(this.mask);
        this.isrange = false;
        aimchangescript.died = true;
        this.time_delay = 0;
    }


    public virtual void Update()
    {
        // Clears the static died flag once enemy_ai.stop is set, so the flag stays true from Start
        // until then.
        if (aimchangescript.died && enemy_ai.stop)
        {
            aimchangescript.died = false;
        }
        // If any reference is missing, it is looked up again and no aiming happens this frame. A
        // missing HUD.attack therefore repeats the lookup every frame.
        if ((this.hideidle == null) || (this.FirstAnimScript == null) || HUD.attack == null)
        {
            this.hideidle = GameObject.Find("hide idle2");
            this.FirstAnimScript = (FirstAnimatorScript)this.hideidle.transform.GetComponent(typeof(FirstAnimatorScript));
        }
        else if (HUD.attack.hidden && FirstAnimatorScript.reloadcomplete)
        {
            // Aiming only runs while HUD.attack is hidden and the reload has finished. The ray has
            // no length limit.
            if (Physics.Raycast(base.transform.position, base.transform.forward, out hit, Mathf.Infinity, this.mask))
            {
                aimchangescript.enemyposition = hit.point;
                // A rocket in hand skips the update, so the bow or spear keeps its last direction.
                // The bow takes priority when both scripts are assigned.
                if (!rocketinhand)
                {
                    if (this.bowFireScript != null)
                        this.bowFireScript.directionfromC = aimchangescript.enemyposition;
                    else if (this.spearFireScript != null)
                        this.spearFireScript.directionfromC = aimchangescript.enemyposition;
                }
                aimchangescript.ekaurtexture = true;
                // Vector from the aiming transform to the hit point. Its length is compared with
                // rangess below.
                Vector3 b = aimchangescript.enemyposition - base.transform.position;
                // Locks only a rigidbody on layer 9 that is not named EnemyHeli, and only while
                // the player is alive and not being hit, and only if it carries one of the listed
                // receiver types. VkDamageReceiver is looked up on the root of the hierarchy.
                if ((bool)hit.rigidbody && !rotatespine.died && !FirstAnimatorScript.is_hit1 && hit.rigidbody.gameObject.layer == 9 && !hit.collider.name.Equals("EnemyHeli")
                    && ((bool)(DamageReceiver)hit.rigidbody.GetComponent(typeof(DamageReceiver)) || (bool)(KnightDamageReceiver)hit.rigidbody.GetComponent(typeof(KnightDamageReceiver)) || (bool)(DamageReceiver12)hit.rigidbody.GetComponent(typeof(DamageReceiver12)) || (bool)(DamageReceiverBoatGuard)hit.rigidbody.GetComponent(typeof(DamageReceiverBoatGuard)) || (bool)(SoldierDamageController)hit.rigidbody.GetComponent(typeof(SoldierDamageController)) || (bool)(VDamageReceiver)hit.rigidbody.GetComponent(typeof(VDamageReceiver)) || (bool)(VkDamageReceiver)hit.rigidbody.transform.root.GetComponent(typeof(VkDamageReceiver)) || hit.rigidbody.GetComponentsInChildren(typeof(ElephantDamageReceiver)) != null || hit.rigidbody.GetComponentsInChildren(typeof(DamageReceiverHorseCart)) != null))
                {
                    // Cleared first, so the generic flag stays true only when the DamageReceiver
                    // branch below wins.
                    DamageReceiver.stat = false;
                    this.time_delay = 0;
                    // Only the first matching branch runs, in this order: Knight,
                    // DamageReceiver12, DamageReceiver, BoatGuard, Soldier, V, Vk, then elephant
                    // by tag and horse cart by mesh name. An object carrying several receiver
                    // types is flagged only as the earliest one.
                    if ((bool)(KnightDamageReceiver)hit.rigidbody.GetComponent(typeof(KnightDamageReceiver)) != false)
                    {
                        ((KnightDamageReceiver)hit.rigidbody.GetComponent(typeof(KnightDamageReceiver))).ekvariable = true;
                        KnightDamageReceiver.stat = true;
                    }
                    else if ((bool)(DamageReceiver12)hit.rigidbody.GetComponent(typeof(DamageReceiver12)) != false)
                    {
                        ((DamageReceiver12)hit.rigidbody.GetComponent(typeof(DamageReceiver12))).ekvariable = true;
                        DamageReceiver12.stat = true;
                        DamageReceiver.stat = false;
                    }
                    else if ((bool)(DamageReceiver)hit.rigidbody.GetComponent(typeof(DamageReceiver)) != false)
                    {
                        ((DamageReceiver)hit.rigidbody.GetComponent(typeof(DamageReceiver))).ekvariable = true;
                        DamageReceiver.stat = true;

                        if (GlobalScript.isTutorial)
                        {
                            // once_attack is per instance and is never reset here, so the popup
                            // appears only the first time a DamageReceiver target is aimed at.
                            if (!once_attack)
                            {
                                TutorialSteps.instance.CreateTutorialHUDpopUpFive();
                                once_attack = true;
                            }
                        }
                    }
                    else if ((bool)(DamageReceiverBoatGuard)hit.rigidbody.GetComponent(typeof(DamageReceiverBoatGuard)) != false)
                    {
                        ((DamageReceiverBoatGuard)hit.rigidbody.GetComponent(typeof(DamageReceiverBoatGuard))).ekvariable = true;
                        DamageReceiverBoatGuard.stat = true;
                    }
                    else if ((bool)(SoldierDamageController)hit.rigidbody.GetComponent(typeof(SoldierDamageController)) != false)
                    {
                        ((SoldierDamageController)hit.rigidbody.GetComponent(typeof(SoldierDamageController))).ekvariable = true;
                        SoldierDamageController.stat = true;
                    }
                    else if ((bool)(VDamageReceiver)hit.rigidbody.GetComponent(typeof(VDamageReceiver)) != false)
                    {
                        ((VDamageReceiver)hit.rigidbody.GetComponent(typeof(VDamageReceiver))).ekvariable = true;
                        VDamageReceiver.stat = true;
                    }
                    else if ((bool)(VkDamageReceiver)hit.rigidbody.transform.root.GetComponent(typeof(VkDamageReceiver)) != false)
                    {
                        ((VkDamageReceiver)hit.rigidbody.transform.root.GetComponent(typeof(VkDamageReceiver))).ekvariable = true;
                        VkDamageReceiver.stat = true;
                    }
                    else if (hit.collider.gameObject.tag == "elephant")
                    {
                        // Every ElephantDamageReceiver under the hit rigidbody is flagged, not
                        // just one.
                        this.horseCart = hit.rigidbody.GetComponentsInChildren(typeof(ElephantDamageReceiver));
                        int i = 0;
                        Component[] elephantReceivers = this.horseCart;
                        for (int j = elephantReceivers.Length; i < j; i++)
                            ((ElephantDamageReceiver)elephantReceivers[i]).ekvariable = true;
                        ElephantDamageReceiver.stat = true;
                    }
                    else if (hit.collider.gameObject.name == "HorseCart_msh")
                    {
                        // The cart is matched by the exact collider object name HorseCart_msh. All
                        // of its child receivers are flagged.
                        this.horseCart = hit.rigidbody.GetComponentsInChildren(typeof(DamageReceiverHorseCart));
                        int k = 0;
                        Component[] cartReceivers = this.horseCart;
                        for (int count = cartReceivers.Length; k < count; k++)
                            ((DamageReceiverHorseCart)cartReceivers[k]).ekvariable = true;
                        DamageReceiverHorseCart.stat = true;
                    }
                    // Written as "not less than", so a target exactly at rangess also counts as
                    // out of range. isrange is only ever set to true here, and disrange clears it.
                    if (!(b.magnitude < aimchangescript.rangess))
                    {
                        this.isrange = true;
                    }
                }
                else
                {
                    // The grace timer keeps the other stat flags true for value seconds after the
                    // aim leaves a target. With value 0.8 at 60 fps, they clear on about the 49th
                    // frame. DamageReceiver.stat is cleared at once.
                    this.time_delay += Time.deltaTime;
                    DamageReceiver.stat = false;
                    if (this.time_delay > this.value)
                    {
                        SoldierDamageController.stat = false;
                        ElephantDamageReceiver.stat = false;
                        DamageReceiverBoatGuard.stat = false;
                        KnightDamageReceiver.stat = false;
                        VDamageReceiver.stat = false;
                        VkDamageReceiver.stat = false;
                        DamageReceiverHorseCart.stat = false;
                        DamageReceiver12.stat = false;
                        // Resetting the timer makes the clear repeat every value seconds while
                        // nothing is targeted.
                        this.time_delay = 0;
                    }
                }
            }
            else
            {
                aimchangescript.ekaurtexture = false;
                // On a miss, the fire direction becomes the point 50000 units along forward,
                // measured from the world origin.
                aimchangescript.enemyposition = base.transform.forward * 50000;
                if (!rocketinhand)
                {
                    if (this.bowFireScript != null)
                        this.bowFireScript.directionfromC = aimchangescript.enemyposition;
                    else if (this.spearFireScript != null)
                        this.spearFireScript.directionfromC = aimchangescript.enemyposition;
                }
            }
        }
        else
        {
            // When not aiming, every flag is dropped at once, with no grace delay.
            ElephantDamageReceiver.stat = false;
            SoldierDamageController.stat = false;
            DamageReceiverBoatGuard.stat = false;
            DamageReceiverHorseCart.stat = false;
            DamageReceiver.stat = false;
            KnightDamageReceiver.stat = false;
            VDamageReceiver.stat = false;
            VkDamageReceiver.stat = false;
            DamageReceiver12.stat = false;
            aimchangescript.ekaurtexture = false;
        }
    }


    /// <summary>
    /// Draws 20 points by simple Euler stepping. Position advances before velocity changes, so the
    /// first segment ignores gravity. deltaTime is 1 over the speed, so each step covers about one
    /// unit along the launch direction. For example, a speed of 20 gives steps of 0.05.
    /// initialVelocity must be non-zero because its magnitude is the divisor. The LineRenderer must
    /// be on the same GameObject.
    /// </summary>
    public virtual void UpdateTrajectory(Vector3 initialPosition, Vector3 initialVelocity, float gravity)
    {
        int pointCount = 20;
        float deltaTime = 1.0f / initialVelocity.magnitude;
        LineRenderer lineRenderer = (LineRenderer)this.GetComponent(typeof(LineRenderer));
        lineRenderer.SetVertexCount(pointCount);
        Vector3 position = initialPosition;
        Vector3 velocity = initialVelocity;
        for (int index = 0; index < pointCount; ++index)
        {
            lineRenderer.SetPosition(index, position);
            position += velocity * deltaTime;
            velocity.y = velocity.y - (gravity * deltaTime);
        }
    }


    public virtual void calculation()
    {
    }


    /// <summary>
    /// Coroutine that clears isrange after half a second. It must be started with StartCoroutine.
    /// </summary>
    public virtual IEnumerator disrange()
    {
        yield return new WaitForSeconds(0.5f);
        this.isrange = false;
    }


    public virtual void Main()
    {
    }
}
