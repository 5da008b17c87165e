/*
 * Moves a projectile toward destination at 30 units per second and destroys it after 10 seconds if
 * nothing else ends it first. The local copy raycasts ahead to choose its hit point. On arrival, a
 * trigger with EnemyHeli, or a collision, it spawns the expload effect and deals area damage to
 * colliders within range. A copy that is not local only plays the visual: it explodes on reaching
 * destination or on contact and deals no damage. The flag no ensures the explosion runs once.
 */
using UnityEngine;
using ExitGames.Client.Photon;



public class explosion2 : MonoBehaviour
{
    public bool local;
    public bool IsAI;
    /// <summary>
    /// Sent to damage receivers under the key KillerID, together with IsAI under A.
    /// </summary>
    public int atackerId;
    public GameObject expload;
    public int mask;
    public float damage;
    public AudioClip flysound;
    public AudioClip explosions;
    public float power = 0.0f;
    /// <summary>
    /// Stays at Vector3.zero until the first raycast hit, and Update measures its arrival distance
    /// against this value.
    /// </summary>
    private Vector3 hitPoint;
    private float distance;
    /// <summary>
    /// While yes is true, Update keeps raycasting for a target. Once no is false, the explosion has
    /// happened and the trigger and collision handlers do nothing more.
    /// </summary>
    private bool yes;
    private bool no;
    public Vector3 destination;
    private usePhoton _photon;
    private Vector3 startingPos;
    private float range;



    private int t;
    /// <summary>
    /// Limits the tag "1" branch to the first such collider over the projectile's whole life,
    /// across both damage paths.
    /// </summary>
    private bool OnetimeDamage = false;

    void Start()
    {
        mask = 1 << 9;
        // Layer mask covering every layer except 18, used by both raycasts in Update.
        t = ~(1 << 18);
        _photon = FindObjectOfType(typeof(usePhoton)) as usePhoton;
        // Scheduled removal after 10 seconds, so a projectile that never hits anything is still
        // cleaned up.
        Destroy(gameObject, 10);
        if (SettingsLanlerio.isSound == true)
        {
            playsound();
        }
        power = 100000f;
        range = 5f;
        yes = true;
        no = true;
        // Points forward at the target. The raycasts in Update cast along transform.forward, so
        // they depend on this.
        transform.LookAt(destination);
        startingPos = transform.position;
    }

    void Update()
    {

        // MoveTowards never passes destination, so the projectile stops there if it gets no new
        // destination.
        transform.position = Vector3.MoveTowards(transform.position, destination, Time.deltaTime * 30);

        if (local)
        {
            RaycastHit hit;

            if (yes == true)
            {
                // On a hit within 800 units, destination locks to the hit point and casting stops
                // until yes is set again. On a miss, destination moves to 100 units ahead so the
                // projectile keeps flying.
                if (Physics.Raycast(transform.position, transform.forward, out hit, 800f, t))
                {
                    hitPoint = hit.point;
                    yes = false;
                    destination = hitPoint;
                }
                else
                {
                    destination = transform.position + transform.forward * 100;
                }
            }
            float distances = (hitPoint - transform.position).magnitude;
            // Within 0.5 of the hit point, a short ray checks that something is still there. If
            // nothing is, yes is set again so the next frame looks for a new target.
            if (distances < 0.5f)
            {
                if (Physics.Raycast(transform.position, transform.forward, out hit, 0.5f, t))
                {
                    if (no == true)
                    {
                        applydamage();
                    }
                }
                else if (distances < 0.5f)
                {
                    yes = true;
                }
            }
        }
        else
        {
            // Remaining distance is the difference between distances from the start. With
            // destination 10 away and the projectile 9.6 along, it is 0.4, so it explodes.
            float distances = (destination - startingPos).magnitude - (transform.position - startingPos).magnitude;
            if (distances < 0.5f)
            {
                Quaternion rotate = Quaternion.FromToRotation(Vector3.up, transform.position);
                Vector3 pos = transform.position;
                GameObject explode = (GameObject)Instantiate(expload, pos, rotate);
                Destroy(explode.gameObject, 3);
                Destroy(gameObject);
            }
        }
    }

    void OnTriggerEnter(Collider hit)
    {
        // Only a collider named exactly EnemyHeli triggers the explosion, and the no flag keeps it
        // from repeating.
        if (hit.GetComponent<Collider>().name.Equals("EnemyHeli"))
            if (no == true)
            {
                applydamage();
            }
    }

    void applydamage()
    {
        // Cleared first so the trigger, collision and Update paths cannot run the explosion twice.
        no = false;
        Quaternion rotate = Quaternion.FromToRotation(Vector3.up, transform.position);
        Vector3 pos = transform.position;
        GameObject explode = (GameObject)Instantiate(expload, pos, rotate);
        Destroy(explode.gameObject, 3);
        if (!local)
        {
            Destroy(gameObject);
        }
        else
        {
            float hitDamage = damage;
            // Gathers every collider within range (5, set in Start) of the explosion point. One
            // object can appear once per collider it owns.
            Collider[] objectsInRange = Physics.OverlapSphere(pos, range);
            foreach (Collider col in objectsInRange)
            {
                Transform RB = col.GetComponent<Collider>().transform.root;

                // Only colliders on layer 8 or 9 whose exact type is BoxCollider get damage sent
                // to them.
                if (col.GetComponent<Collider>().transform.gameObject.layer == 9 || col.GetComponent<Collider>().transform.gameObject.layer == 8)
                {
                    if (col.GetComponent<Collider>().GetType() == typeof(BoxCollider))
                    {
                        // Distance is measured to the root transform's position raised by 1, not
                        // to the collider itself.
                        Vector3 direction = RB.position + new Vector3(0, 1, 0);
                        Vector3 dir = (direction - pos).normalized;
                        // Damage falls off linearly and never drops below 10%. With hitDamage 100
                        // and range 5, a distance of 2 gives 60, and a distance of 4.75 gives 5,
                        // raised to 10.
                        damage = hitDamage * (range - (pos - direction).magnitude) / range;
                        damage = Mathf.Clamp(damage, hitDamage * 0.1f, hitDamage);
                        Hashtable player = new Hashtable();
                        player.Add("D", damage);
                        player.Add("A", IsAI);
                        player.Add("KillerID", atackerId);
                        // A DamageReceiver_Refactor on the collider's own object gets the damage
                        // table. Otherwise HitSoldier is sent, and DontRequireReceiver stops an
                        // error when no component handles it.
                        bool isdamageReceiver = col.GetComponent<Collider>().gameObject.GetComponent<DamageReceiver_Refactor>() ? true : false;
                        if (isdamageReceiver)
                        {
                            col.GetComponent<Collider>().gameObject.GetComponent<DamageReceiver_Refactor>().ApplyDamage(player);
                        }
                        else
                        {
                            col.GetComponent<Collider>().gameObject.SendMessage("HitSoldier", player, SendMessageOptions.DontRequireReceiver);
                        }
                        // The damage field holds the falloff result for the current target.
                        // Restoring it keeps the next collider's falloff based on the full value.
                        damage = hitDamage;
                        continue;
                    }
                }
                if (col.GetComponent<Collider>().transform.tag == "1" && !OnetimeDamage)
                {
                    OnetimeDamage = true;
                    Vector3 direction = RB.position + new Vector3(0, 1, 0);
                    Vector3 dir = (direction - pos).normalized;
                    damage = hitDamage * (range - (pos - direction).magnitude) / range;
                    damage = Mathf.Clamp(damage, hitDamage * 0.1f, hitDamage);
                    damage = hitDamage;
                }
            }
            Destroy(transform.gameObject);
        }
    }

    void OnCollisionEnter(Collision collision)
    {

        // A second contact after the explosion does nothing, and a trigger explosion earlier
        // blocks this path too.
        if (no == false) { return; }
        no = false;
        // The first contact gives the point where the effect spawns and the normal it is aligned
        // to.
        ContactPoint contact = collision.contacts[0];

        explosionsound();
        Quaternion rotate = Quaternion.FromToRotation(Vector3.up, contact.normal);
        Vector3 pos = contact.point;
        GameObject explode = (GameObject)Instantiate(expload, pos, rotate);
        Destroy(explode.gameObject, 3);
        if (!local)
        {
            Destroy(gameObject);
        }
        else
        {

            Collider[] objectsInRange = Physics.OverlapSphere(pos, range);
            float hitDamage = damage;
            foreach (Collider col in objectsInRange)
            {
                Debug.Log("Collision");
                Transform RB = col.GetComponent<Collider>().transform.root;
                if (col.GetComponent<Collider>().transform.gameObject.layer == 9 || col.GetComponent<Collider>().transform.gameObject.layer == 8)
                {
                    if (col.GetComponent<Collider>().GetType() == typeof(BoxCollider))
                    {
                        Vector3 direction = RB.position + new Vector3(0, 1, 0);
                        Vector3 dir = (direction - pos).normalized;
                        damage = hitDamage * (range - (pos - direction).magnitude) / range;
                        damage = Mathf.Clamp(damage, hitDamage * 0.1f, hitDamage);
                        Hashtable player = new Hashtable();
                        player.Add("D", damage);
                        player.Add("A", IsAI);
                        player.Add("KillerID", atackerId);
                        bool isdamageReceiver = col.GetComponent<Collider>().gameObject.GetComponent<DamageReceiver_Refactor>() ? true : false;
                        if (isdamageReceiver)
                        {
                            col.GetComponent<Collider>().gameObject.GetComponent<DamageReceiver_Refactor>().ApplyDamage(player);
                        }
                        else
                        {
                            col.GetComponent<Collider>().gameObject.SendMessage("HitSoldier", player, SendMessageOptions.DontRequireReceiver);
                        }
                        damage = hitDamage;
                        continue;
                    }
                }
                if (col.GetComponent<Collider>().transform.tag == "1" && !OnetimeDamage)
                {
                    OnetimeDamage = true;
                    Debug.Log("Collision tank");
                    Vector3 direction = RB.position + new Vector3(0, 1, 0);
                    Vector3 dir = (direction - pos).normalized;
                    // Uses 5 directly, which equals range as Start sets it.
                    damage = hitDamage * (5.0f - (pos - direction).magnitude) / 5.0f;
                    damage = Mathf.Clamp(damage, hitDamage * 0.1f, hitDamage);
                    damage = hitDamage;
                }
            }
            Destroy(transform.gameObject);
        }
    }

    void explosionsound()
    {
        // Both sounds need an AudioSource on this object. playsound is only called when
        // SettingsLanlerio.isSound is true, while the explosion sound plays regardless.
        GetComponent<AudioSource>().PlayOneShot(explosions);
    }

    void playsound()
    {
        GetComponent<AudioSource>().PlayOneShot(flysound);
    }
}
