/*
 * Drives one enemy rocket. Start plays its fly sound and, unless isHeli is set, aims it at the
 * object named hide idle2; each frame the rocket then moves toward that point at 30 units per
 * second. It blows up either on arriving within 0.2 units of the point or on its first collision.
 * Each path spawns an explosion, schedules the rocket's destruction and sets col so that Update
 * applies distance-based damage to the player. Barricades tagged Exploder and layer-12 walls
 * within 4 units also take damage.
 */
using UnityEngine;
public class rocketfire1 : MonoBehaviour
{
    public ExploderObject Exploder;
    private Transform player;
    private static bool rck = false;
    public Vector3 direction;
    /// <summary>
    /// True until the rocket first blows up; OnCollisionEnter acts only while it is true.
    /// </summary>
    private bool aagaya = true;
    /// <summary>
    /// Guards the arrival blast; once false, it also marks that the blast came from arrival.
    /// </summary>
    private bool col1 = true;
    private bool walltrue = true;
    public int mask;
    public AudioClip flysound, explosions;
    private Vector3 pos;
    /// <summary>
    /// col asks the next pass through Update to apply player damage; pos is the blast centre.
    /// </summary>
    private bool col, check;
    public bool isHeli;

    void Start()
    {
        // The Exploder lookup is optional. Collision blasts damage barricades only when it is
        // found, and walls only when it is not.
        if (GameObject.Find("Exploder"))
            Exploder = GameObject.Find("Exploder").GetComponent<ExploderObject>();
        playsound();
        col1 = true;
        // An object named hide idle2 must exist when the rocket starts, since .transform is read
        // from the Find result.
        player = GameObject.Find("hide idle2").transform;
        if (!isHeli)
        {
            // Heli rockets keep whatever direction was assigned before Start.
            direction = player.position;
        }

        transform.LookAt(direction);

        mask = 4352;


    }

    void Update()
    {

        // If the target transform is gone, this finds it again, re-aims 0.3 units below its
        // position, and skips movement for this frame.
        if (!player)
        {
            player = GameObject.Find("hide idle2").transform;
            if (!isHeli)
            {
                direction = player.position - new Vector3(0f, 0.3f, 0f);
                transform.LookAt(direction);
            }
            return;
        }

        float dist = (direction - transform.position).magnitude;
        // At 30 units/s and 60 fps the rocket steps 0.5 units per frame. MoveTowards stops exactly
        // on the point, so the rocket still lands within the 0.2 arrival radius.
        if (dist < 0.2f && col1)
        {
            col = true;
            col1 = false;
            pos = transform.position;
            GameObject ex = Instantiate(Resources.Load("explosion"), transform.position, transform.rotation) as GameObject;
            // Both delays scale with frame time. At 60 fps, the rocket goes after about 0.33 s and
            // the explosion after about 1.67 s.
            Destroy(transform.gameObject, 20 * Time.deltaTime);
            Destroy(ex, 100f * Time.deltaTime);
            aagaya = false;
        }



        if (col)
        {
            // Damage depends on the player's distance from the rocket. Inside 4 units it is 45 on
            // level 1 or 20 otherwise. From 4 to 6 units it is 35 or 10, but only when the player
            // is neither idle nor ducking.
            Vector3 playerr = player.position - transform.position;

            if (playerr.magnitude < 4)
            {
                if (GlobalScript.level == 1)
                {
                    player.GetComponent<DamageReciever1>().ApplyDamage(45f);
                }
                else
                {
                    player.GetComponent<DamageReciever1>().ApplyDamage(20f);
                }
            }
            else if (playerr.magnitude < 6 && !(FirstAnimatorScript.isinidlestate) && !FirstAnimatorScript.isinduckpos)
            {
                if (GlobalScript.level == 1)
                {
                    player.GetComponent<DamageReciever1>().ApplyDamage(35f);
                }
                else
                {
                    player.GetComponent<DamageReciever1>().ApplyDamage(10f);

                }

            }
            // Cleared so the damage applies only once per blast.
            col = false;
            // A collision blast has already damaged barricades and walls; only an arrival blast
            // applies that damage here.
            if (!col1)
                DestroyBarricade();
        }

        // Movement keeps running after a blast until the scheduled Destroy takes effect.
        transform.position = Vector3.MoveTowards(transform.position, direction, Time.deltaTime * 30);

    }


    void DestroyBarricade()
    {
        // Centred on pos, which the arrival branch saved.
        Collider[] hitColliders = Physics.OverlapSphere(pos, 4f);

        foreach (Collider c in hitColliders)
        {


            GameObject me = c.GetComponent<Collider>().gameObject;
            if (me.tag == "Exploder")
            {
                // Only Exploder-tagged objects that also carry barricadehealth lose health.
                barricadehealth bh = me.GetComponent<barricadehealth>();
                if (bh)
                {
                    bh.decreasehealth();
                }
            }

            else if (me.layer == 12 && walltrue == true)
            {
                // walltrue limits walls to one 20-point hit per call, even if several wall
                // colliders overlap the sphere.
                c.transform.root.GetComponent<brickdamage>().brickdam(20);
                walltrue = false;

            }
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if (aagaya == true)
        {
            col = true;
            // The first contact point sets the blast centre, and the explosion's up axis is turned
            // along the surface normal.
            ContactPoint contact = collision.contacts[0];
            Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
            pos = contact.point;
            Collider[] hitColliders = Physics.OverlapSphere(pos, 4f);

            foreach (Collider c in hitColliders)
            {


                GameObject me = c.GetComponent<Collider>().gameObject;

                if (this.Exploder)
                {
                    if (me.tag == "Exploder")
                    {
                        barricadehealth bh = me.GetComponent<barricadehealth>();
                        if (bh)
                        {
                            bh.decreasehealth();
                        }
                    }
                }
                else if (me.layer == 12 && walltrue == true)
                {
                    c.transform.root.GetComponent<brickdamage>().brickdam(20);
                    walltrue = false;

                }
            }
            // Re-armed after the loop so that walltrue is true again the next time
            // DestroyBarricade runs.
            walltrue = true;
            GameObject ex = Instantiate(Resources.Load("explosion"), pos, rot) as GameObject;
            // Two frames' worth of time, about 0.03 s at 60 fps.
            Destroy(transform.gameObject, 2f * Time.deltaTime);
            Destroy(ex, 4f);
            aagaya = false;
        }
    }

    void playsound()
    {
        // Needs an AudioSource on the rocket; the fly sound is played once, from Start.
        GetComponent<AudioSource>().PlayOneShot(flysound);
    }
}
