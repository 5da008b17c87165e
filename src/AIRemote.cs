/*
 * Mirrors a bot owned by another client by applying the events its AILocal sends. SetProperties,
 * SetPosition, SetFire, SetAnim and switchweapon each read fixed keys from a received hashtable
 * into fields. SetPosition also extrapolates the target position by one step of motion. RunAnim
 * turns strafe and backward key states into animation crossfades and sets combat mode.
 * muzzle_flash shows firing effects briefly. The class can also send damage marked "L" false and
 * spawn a ragdoll the same way AILocal does.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using Hashtable = ExitGames.Client.Photon.Hashtable;

public class AIRemote : MonoBehaviour
{
    public ExitGames.Client.Photon.LoadBalancing.Player player;
    public int ID;
    /// <summary>
    /// Last raw position received; pos holds the extrapolated target instead.
    /// </summary>
    private Vector3 realPos;
    public Vector3 pos = Vector3.zero;
    public Quaternion rot = Quaternion.identity;
    /// <summary>
    /// Starting at -1 makes the first gap at least 1 s, so the first packet is never extrapolated.
    /// </summary>
    private float lastUpdateTime = -1;
    public Enums.KeyState keyState;
    public bool fire;
    private DamageReceiver_Refactor damagereceive;
    public int Rank;
    public string team;
    public bool hitAnimation;
    private float SurvivalTime;
    private int SurvivalID;
    private float timer;
    private float fireRate = 0.15f;
    private float nextFireTime;
    public bool StartingMove;

    private RemoteAIGun AIgun;
    private float timerHit;
    public bool CombatMode;

    /// <summary>
    /// switchweapon treats 1 as the rocket launcher and any other value as the assault gun.
    /// </summary>
    private int Gun = 2;  // Assault Gun Selected

    private Vector3 RocketTargetPosition;

    public GameObject DeadSpalsh;
    private GameObject _DeadSplash;
    internal void SetProperties(Hashtable properties)
    {
        // Each key is optional; a missing key keeps the previous value.
        if (properties.ContainsKey("R"))
            Rank = (int)properties["R"];
        if (properties.ContainsKey("T"))
        {
            team = (string)properties["T"];
        }
    }

    void Start()
    {
        DeadSpalsh = Resources.Load("EnvRag/DeadSoldier1") as GameObject;
        AIgun = gameObject.GetComponent<RemoteAIGun>();
    }

    // Update is called once per frame
    void Update()
    {
    }
    IEnumerator muzzle_flash()
    {
        // Fetched here as well, in case the coroutine runs before Start.
        if (AIgun == null)
            AIgun = gameObject.GetComponent<RemoteAIGun>() as RemoteAIGun;
        AIgun.BulletTrace.emit = true;
        // On lower devices only the bullet trace is shown, but the muzzle object is still switched
        // off afterwards.
        if(!SceneLoader.isLowerDevice)
        AIgun.Muzzule.gameObject.SetActive(true);

        // Effects stay visible for 0.05 s.
        yield return new WaitForSeconds(0.05f);

        AIgun.Muzzule.gameObject.SetActive(false);
        AIgun.BulletTrace.emit = false;
    }
    void OnDisable()
    {
    }

    /// <summary>
    /// Only these three states are handled; any other state clears CombatMode and leaves the
    /// current animation playing.
    /// </summary>
    void RunAnim()
    {
        if (keyState == Enums.KeyState.WalkStrafeLeft)
        {
            GetComponent<Animation>().CrossFade("StrafeWalkLeftAim", 0.5f);
            CombatMode = true;
        }
        else if (keyState == Enums.KeyState.WalkStrafeRight)
        {
            CombatMode = true;
            GetComponent<Animation>().CrossFade("StrafeWalkRightAim", 0.5f);
        }
        else if (keyState == Enums.KeyState.WalkBack)
        {
            CombatMode = true;
            GetComponent<Animation>().CrossFade("WalkBackwardsAim", 0.5f);
        }
        else
            CombatMode = false;
    }

    internal void SetPosition(Hashtable evData)
    {

        // A missing position array yields Vector3.one; the rotation array must hold four floats.
        Vector3 position = GetPosition((float[])evData[(byte)43]);
        Quaternion rotation = GetRotation((float[])evData[(byte)46]);

        float times = Time.time - lastUpdateTime;
        // Example: with the previous point at (0,0,0) and the new one at (1,0,0) arriving within
        // 0.2 s, pos becomes (2,0,0). After a longer gap the point is used as is.
        if (times > 0.2f)           // if packet drops frequently, updates aren't done so 
		pos = position;
        else	//extrapolate
            pos = position + (position - realPos);
        
        rot = rotation;


        // The raw point is kept, so the next extrapolation uses the raw step, not the extrapolated
        // one.
        realPos = position;
        lastUpdateTime = Time.time;
    }

    internal void SetFire(Hashtable hash)
    {
        // fire only changes when key 53 is present.
        if (hash.ContainsKey((byte)53))
        fire = (bool)hash[(byte)53];
        if (hash.ContainsKey((byte)45))
        {
            // Used as the rocket target.
            RocketTargetPosition = GetPosition((float[]) hash[(byte) 45]);
        }

    }

    internal void SetAnim(Hashtable evData)
    {
        keyState = (Enums.KeyState)evData[(byte)58];
    }

    Vector3 GetPosition(float[] result)
    {
        // A null array gives Vector3.one, not zero.
        if (result != null)
        {
            Vector3 position;
            position = new Vector3(result[0], result[1], result[2]);
            return position;
        }
        else
            return Vector3.one;
    }

    Quaternion GetRotation(float[] result)
    {
        Quaternion rotation;
        rotation = new Quaternion(result[0], result[1], result[2], result[3]);
        return rotation;
    }

    /// <summary>
    /// Mutates the caller's hash; "L" false marks the source as a remote bot, and player must be
    /// set.
    /// </summary>
    public void SendDamage(ExitGames.Client.Photon.Hashtable hash)
    {

        hash.Add((byte)47, ID);
        hash.Add("L", false);
        hash.Add("PID", player.ID);
        byte evCode = 141;
        usePhoton.instance.GameInstance.loadBalancingPeer.OpRaiseEvent(evCode, hash, true, null);
    }

    public void SetDamage(ExitGames.Client.Photon.Hashtable hash)
    {
    }

    public void InstantiateRagdoll(bool state, bool IsAI, int ID)
    {
        float refBound = 5;
        Vector3 explosionVelocity = new Vector3(0.30f, 0.30f, 0.30f);

        if (!_DeadSplash)
        {  //this statement gets only one ragdoll body to spawn and gets destroyed after 8 seconds
            Vector3 vel = explosionVelocity * refBound;
            _DeadSplash = (GameObject)Instantiate(DeadSpalsh, transform.position, transform.rotation);
            SkinnedMeshRenderer[] oldSkin = _DeadSplash.GetComponentsInChildren<SkinnedMeshRenderer>();

            foreach (SkinnedMeshRenderer sm in oldSkin)
                sm.material = transform.Find("Player_LOD1").gameObject.GetComponent<SkinnedMeshRenderer>().material;

			CopyTransformsRecurse(transform, _DeadSplash.transform, vel); //this copies all of the soldier model to the ragdoll ones 
        }
		Destroy(_DeadSplash, 8);
    }

    void CopyTransformsRecurse(Transform src, Transform dst, Vector3 velocity)
    {
        Rigidbody r = dst.GetComponent<Rigidbody>();
        if (r != null)
        {
            r.velocity = velocity;
            r.useGravity = true;
        }
        dst.position = src.position;
        dst.rotation = src.rotation;

        // Children are matched by name among the source's direct children; unmatched ones keep the
        // prefab pose.
        foreach (Transform child in dst)
        {
            Transform curSrc = src.Find(child.name);
            if (curSrc)
            {
                CopyTransformsRecurse(curSrc, child, velocity);
            }
        }
    }

    public void switchweapon(Hashtable hash)
    {
        // Unboxed as a byte, the type AILocal sends.
        Gun = (byte)hash[(byte)54];
        if (Gun == 1)
        {
            AIgun.Assault.SetActive(false);
            AIgun.RocketLauncher.SetActive(true);
        }
        else
        {
            AIgun.Assault.SetActive(true);
            AIgun.RocketLauncher.SetActive(false);
        }

    }
}
