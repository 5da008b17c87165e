/*
 * Flies a ballista arrow in a straight line and reacts to what it hits. Initialize must run first:
 * it sets the aim direction, the travel range, the velocity and the player reference. Update moves
 * the arrow by hand each frame and raycasts along the step, and OnTriggerEnter catches player
 * contact as a second way to deal damage. Either path sets hasHit. On the next frame the impact
 * clip plays and the arrow deactivates itself. Damage and isExplosion are static, so every arrow
 * shares them.
 */
using UnityEngine;
using System.Runtime.CompilerServices;
using System.Collections;

public class BallistaArrowScript : MonoBehaviour
{
    public AudioClip[] clips;
    public ExploderObject Exploder;    
    /// <summary>
    /// Shared by every arrow instance. The same value is applied whether the player is hit by
    /// raycast or by trigger.
    /// </summary>
    public static float Damage;
    public bool hasHit;
    private Vector3 direction;    
    public Vector3 finalPos;    
    public RaycastHit hit;    
    public float speed;    
    public Transform arrowRotation;
    public float totalDistance;
    public float travelledDistance;
    public Vector3 startPos;
    private GameObject follow;
    private bool temp;
    public LayerMask mask;
    public ParticleSystem[] trailParticle;
    public float trace_distance;
    private int count;
    private GameObject dirtanddust;
    private Transform aim;
    private Transform aimenemy;
    public AudioSource arrowSoundSource;
    public GameObject arrow;
    public GameObject explosion;
    public GameObject trailStart;
    public GameObject trailEnd;
    private GameObject woodParticle;
    private GameObject sandParticle;
    public PeriodicShake shakeCam;
    public static int hitsPlayerByBots;
    public int arrowshooter;
    private int counts;
    private GameObject arrowExplosionInstance;
    public GameObject arrowExplosion;
    /// <summary>
    /// Any arrow sets this on impact. It is cleared by whichever arrow's Update next plays the
    /// impact clip.
    /// </summary>
    public static bool isExplosion = false;

    private AudioSource explosionAudio;
    private ParticleSystem[] ps;
    private bool raycast;
    private bool detect;
    public Vector3 newPos = Vector3.zero;
    private Vector3 oldPos = Vector3.zero;
    private Vector3 velocity = Vector3.zero;

    /// <summary>
    /// Hides the reused explosion instance 2 seconds after it is played, so it can be moved and
    /// shown again on the next protected hit.
    /// </summary>
    private System.Collections.IEnumerator ToggleExplosionActivation()
    {
        yield return new WaitForSeconds(2f);
        arrowExplosionInstance.SetActive(false);
    }

    public void Initialize()
    {
        hasHit = false;
        raycast = false;
        detect = true;
        oldPos = newPos;
        temp = true;
        speed = 30f;

        // An x of exactly zero is treated as "no target", and the arrow flies along its own
        // forward axis instead.
        if (finalPos.x == 0)
        {
            direction = this.transform.forward;
        }
        else
        {
            direction = (finalPos - newPos) / (finalPos - newPos).magnitude;
        }
        // Pushes the end point 50 units past the target so the arrow overshoots rather than
        // stopping there. For example, a target 20 units away becomes an end point 70 units away.
        finalPos = finalPos + (direction * 50f);

        velocity = speed * direction;
        // Measured from newPos, so newPos must already hold the launch point. At speed 30 a range
        // of 70 units lasts about 2.3 seconds.
        totalDistance = (finalPos - newPos).magnitude;

        this.gameObject.SetActive(true);
        arrow.SetActive(true);
        explosion.SetActive(false);
        trailStart.SetActive(true);
        trailEnd.SetActive(true);

        Invoke("PlayArrowSound", 0.5f);
        // Turns the trails on after roughly two frames, using the length of the current frame.
        Invoke("ActiveTrail", Time.deltaTime * 2f);

        dirtanddust = (Resources.Load("concreteParticle1") as GameObject);
        aim = GameObject.FindGameObjectWithTag("Player").transform;
        if (GlobalScript.ismultiplayerEnemy && GameObject.Find("hide idle2Enemy") != null)
        {
            aimenemy = GameObject.FindGameObjectWithTag("bloodenemy").transform;
        }

        if (GameObject.Find("Exploder"))
            Exploder = GameObject.Find("Exploder").GetComponent<ExploderObject>();        
    }

    void Start()
    {
        if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeFifteen)
        {
            // In the TypeFifteen game type the main camera's PeriodicShake is switched on.
            // Protected hits then set its shakeIt flag.
            Camera.main.GetComponent<PeriodicShake>().enabled = true;
        }
        shakeCam = Camera.main.GetComponent<PeriodicShake>();

        woodParticle = Resources.Load("woodParticle") as GameObject;
        sandParticle = Resources.Load("sandParticle") as GameObject;

        raycast = false;
        detect = true;
    }

    void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.layer == 8)
        {
            // raycast is set only when a raycast already hit layer 8 or 9, and detect is cleared
            // after the first trigger hit, so this path damages the player at most once per
            // launch.
            if (raycast == false && detect == true)
            {
                hasHit = true;

                explosion.transform.rotation = Quaternion.identity;
                explosion.SetActive(true);
                isExplosion = true;
                if (GlobalScript.level == 5)
                {
                    Time.timeScale = 1;
                }

                aim.GetComponent<DamageReciever1>().ApplyDamage(Damage);                

                detect = false;
            }

        }
        else
        {
            return;
        }
    }

    public void waitDestroy()
    {
        this.gameObject.SetActive(false);
        trailStart.SetActive(false);
        trailEnd.SetActive(false);
    }

    void Update()
    {
        // An impact found this frame is resolved on the following frame: the sound is swapped and
        // the arrow is deactivated.
        if (hasHit)
        {
            if (SettingsLanlerio.isSound && isExplosion)
            {
                arrowSoundSource.Stop();
                arrowSoundSource.clip = clips[1];
                arrowSoundSource.Play();
                isExplosion = false;
            }

            waitDestroy();
        }
        else
        {
            // Distance is measured from startPos but compared with a range measured from newPos at
            // Initialize, so startPos must match the launch point.
            travelledDistance = (newPos - startPos).magnitude;
            if (travelledDistance > totalDistance)
            {
                hasHit = true;
            }

            newPos += velocity * Time.deltaTime;
            // oldPos holds the transform position from before the previous move. Each cast
            // therefore covers the last two steps and can catch thin colliders the arrow passed
            // between frames.
            Vector3 castDirection = (newPos - oldPos);
            float castDistance = castDirection.magnitude;
            castDirection /= castDistance;

            if (castDistance > 0)
            {
                // The extra unit of cast length lets a hit register slightly before the arrow
                // reaches the surface.
                if (Physics.Raycast(oldPos, castDirection, out hit, castDistance + 1f, mask))
                {
                    // The arrow snaps to the contact point so it stops on the surface instead of
                    // passing through it.
                    newPos = hit.point;
                    if (hit.collider)
                    {
                        explosion.transform.rotation = Quaternion.identity;
                        explosion.SetActive(true);
                        isExplosion = true;
                        if (GlobalScript.level == 5)
                        {
                            Time.timeScale = 1;
                        }
                        hasHit = true;

                        if(hit.collider.gameObject.layer == 12)
                        {
                            // count starts at 0, so the first layer-12 hit calls brickdam(1).
                            // After that, 30 more hits are needed before the next call.
                            --count;
                            if (count <= 0)
                            {
                                hit.collider.transform.root.GetComponent<brickdamage>().brickdam(1);
                                count = 30;
                            }
                        }

                        // Non-player surfaces get a camera shake, the reused explosion and a
                        // surface-specific dust puff, but only in the TypeFifteen game type.
                        if (hit.collider.gameObject.layer != 8 && PlayGameType.singlePlayGameType == SinglePlayGameType.TypeFifteen)
                        {
                            shakeCam.shakeIt = true;
                            PlayExplosionAndSoundOnProtection();
                            PlayDustEffect(hit.collider.tag, hit.point);
                        }

                        if (hit.collider.gameObject.layer == 8 || hit.collider.gameObject.layer == 9)
                        {
                            GameObject hitObject = hit.collider.gameObject;

                            raycast = true;
                            // A hit on an "Exploder"-tagged object spawns the concrete particle
                            // facing the end point and lowers the barricade's health. It does not
                            // damage the player.
                            if (Exploder && hitObject.tag == "Exploder")
                            {
                                GameObject floorCrack = Instantiate(dirtanddust, hit.point, Quaternion.identity);
                                floorCrack.transform.LookAt(finalPos);
                                barricadehealth barricade = hitObject.GetComponent<barricadehealth>();
                                if (barricade)
                                {
                                    barricade.decreasehealth();
                                }
                                // Returning here skips the transform update, so the arrow stays
                                // where it was drawn last frame until the hasHit branch hides it.
                                return;
                            }
                            else
                            {
                                shakeCam.shakeIt = true;
                                // Damage always goes to the object tagged "Player", whichever
                                // layer-8 or layer-9 collider was hit.
                                aim.GetComponent<DamageReciever1>().ApplyDamage(Damage);
                            }
                        }
                    }
                }
                // The previous transform position becomes the next cast origin before the arrow is
                // moved to newPos.
                oldPos = this.transform.position;
                this.transform.position = newPos;
                arrowRotation.transform.rotation = Quaternion.LookRotation(direction);
            }
        }
    }

    private void PlayArrowSound()
    {
        arrowSoundSource.clip = clips[0];
        arrowSoundSource.Play();
    }

    private void PlayDustEffect(string tag, Vector3 hitPoint)
    {
        // A "wood" tag spawns the wood particle, and "dirt" and "sand" both spawn the sand
        // particle. Any other tag spawns nothing.
        switch (tag)
        {
            case "wood":
                GameObject escape = Instantiate(woodParticle, hitPoint, Quaternion.identity);
                break;
            case "dirt":
                escape = Instantiate(sandParticle, hitPoint, Quaternion.identity);
                break;
            case "sand":
                escape = Instantiate(sandParticle, hitPoint, Quaternion.identity);
                break;
            default:
                break;
        }
    }

    private void PlayExplosionAndSoundOnProtection()
    {
       // The explosion is created on the first protected hit, along with its cached particle
       // systems and audio source. Later hits move, re-show and replay that same instance.
       if(arrowExplosionInstance == null)
        {
            arrowExplosionInstance = Instantiate(arrowExplosion, hit.point, Quaternion.identity);

            ps = arrowExplosionInstance.GetComponentsInChildren<ParticleSystem>();
            for (int i = 0; i < ps.Length; i++)
            {
                ps[i].Play();
            }

            explosionAudio = arrowExplosionInstance.GetComponent<AudioSource>();
        }
        else
        {
            arrowExplosionInstance.transform.position = hit.point;
            arrowExplosionInstance.SetActive(true);

            for (int i = 0; i < ps.Length; i++)
            {
                ps[i].Play();
            }
        }

        explosionAudio.Play();
        StartCoroutine("ToggleExplosionActivation");
    }
}
