/*
 * Sends the state of one locally driven bot to other clients as Photon events, each tagged with
 * the bot's ID under byte key 47. SetFire, Anim and switchweapon send reliably, and only when
 * their value differs from the last one sent. Move sends position and rotation unreliably, at most
 * once every 0.1 seconds. The class also keeps a medal total and, on death, spawns one ragdoll
 * posed like the bot. Start must run before InstantiateRagdoll, since it loads the ragdoll prefab.
 */
using UnityEngine;
using System.Collections;
using ExitGames.Client.Photon;
using Hashtable = ExitGames.Client.Photon.Hashtable;
public class AILocal : MonoBehaviour
{
    public ExitGames.Client.Photon.LoadBalancing.Player player;
    public int ID;
    private float nextMoveTime;

    public Enums.KeyState lastKeyState;
    public Enums.KeyState keyState;

    public bool dead;
   
    public bool fire;
    private bool oldfire;
    private DamageReceiver_Refactor damagereceive;
    public bool hitAnimation;

    public string Team = string.Empty;

    public int death;
    public int kills;
    public int Medals;
    public int Rank;
    /// <summary>
    /// Increment chosen by MedalCalculate on each call.
    /// </summary>
    int MedalsAddFactor;


    private MachineGun_Refactor gun;
    private RemoteAIGun Gunparticles;

    private float timerHit;
    private float SurvivalTime;
    public int SurvivalID;
    public GameObject DeadSpalsh;
    private GameObject _DeadSplash;
    /// <summary>
    /// Last weapon sent; it starts at 0, so a first switchweapon(0) sends nothing.
    /// </summary>
    private byte oldgun;

    private int TeamAS = 0;
    private int TeamBS = 0;

    public enum MedalFactor
    {
        TankToTankKill,
        PlayerToPlayerKill,
        PlayerToTankKill,
        TankToPlayerKill,
        AboveRankKill,
        Collection,
        none,
    }
    /// <summary>
    /// AIRemote.SetProperties reads these same "R" and "T" keys.
    /// </summary>
    internal Hashtable GetProperties()
    {
        Hashtable hash = new Hashtable();
        hash.Add("R", Rank);
        hash.Add("T", Team);
        return hash;
    }

    public void Initialize()
    {
    }
   
    void Start()
    {
        nextMoveTime = 0;
        gun = gameObject.GetComponent<MachineGun_Refactor>();
        Gunparticles = gameObject.GetComponent<RemoteAIGun>();
        DeadSpalsh = Resources.Load("EnvRag/DeadSoldier1") as GameObject;
    }
    private void Update()
    {
    }
    public void SetFire(bool Isfire, Transform target=null)
    {
        fire = Isfire;
        // Only changes are sent: calling SetFire(true) every frame raises event 140 once, until
        // fire turns false.
        if (oldfire != fire)
        {
            oldfire = fire;
            Hashtable hash = new Hashtable();
            hash.Add((byte)53, fire);
            hash.Add((byte)47, ID);
            if (target != null)
            {
                // The target is flattened to three floats under key 45, which AIRemote stores as
                // its rocket target.
                hash.Add((byte)45,GetPosition(target.position));   
            }
            byte evCode = 140;
            usePhoton.instance.GameInstance.loadBalancingPeer.OpRaiseEvent(evCode, hash, true, null);
        }
    }

    void Anim()
    {
        if (keyState != lastKeyState)
        {
            Hashtable hash = new Hashtable();
            // The key state travels as a byte, so its enum values must fit in 0 to 255.
            hash.Add((byte)58, (byte)keyState);
            hash.Add((byte)47, ID);
            byte evCode = 139;
            usePhoton.instance.GameInstance.loadBalancingPeer.OpRaiseEvent(evCode, hash, true, null);
            // Updated after sending, so each change goes out once.
            lastKeyState = keyState;
        }
    }
    private void Move()
    {
        if (Time.time > nextMoveTime)
        {
            float[] position = GetPosition(transform.position);
            float[] rotation = GetRotation(transform.rotation);

            Hashtable hash = new Hashtable();
            hash.Add((byte)43, position);
            hash.Add((byte)46, rotation);
            hash.Add((byte)47, ID);
            byte evCode = 138;
            // Sent unreliably; a lost update is superseded by the next one 0.1 s later.
            usePhoton.instance.GameInstance.loadBalancingPeer.OpRaiseEvent(evCode, hash, false, null);
            // At 60 frames per second this is roughly one send every six frames.
            nextMoveTime = Time.time + 0.1f;
        }
    }
    /// <summary>
    /// Mutates the caller's hash, adding the ID, the owner ID and "L" true to mark the source as a
    /// local bot. Add throws if any of these keys is already present.
    /// </summary>
    public void SendDamage(ExitGames.Client.Photon.Hashtable hash)
    {
        hash.Add((byte)47, ID);
        // player must already be set, as AddAIBotLocal does.
        hash.Add("PID", player.ID);
        hash.Add("L", true);
        byte evCode = 141;
        usePhoton.instance.GameInstance.loadBalancingPeer.OpRaiseEvent(evCode, hash, true, null);
    }
    public void SetDamage(ExitGames.Client.Photon.Hashtable hash)
    {
    }
    /// <summary>
    /// Flattened to a float array for sending; AIRemote rebuilds the Vector3.
    /// </summary>
    float[] GetPosition(Vector3 position)
    {
        float[] result;
        result = new float[3];
        result[0] = position.x;
        result[1] = position.y;
        result[2] = position.z;
        return result;
    }
    /// <summary>
    /// Sent as x, y, z, w; AIRemote rebuilds the Quaternion in the same order.
    /// </summary>
    float[] GetRotation(Quaternion rotation)
    {
        float[] result;
        result = new float[4];
        result[0] = rotation.x;
        result[1] = rotation.y;
        result[2] = rotation.z;
        result[3] = rotation.w;
        return result;
    }
    void OnDisable()
    {
    }
    // ===========Medals Calculate function= Medals ===========

    public void MedalCalculate(MedalFactor factor)
    {
        if (factor == AILocal.MedalFactor.TankToTankKill)
        {
            MedalsAddFactor = 10;
        }
        else if (factor == AILocal.MedalFactor.PlayerToPlayerKill)
        {
            MedalsAddFactor = 10;
        }
        else if (factor == AILocal.MedalFactor.PlayerToTankKill)
        {
            MedalsAddFactor = 15;
        }
        else if (factor == AILocal.MedalFactor.TankToPlayerKill)
        {
            MedalsAddFactor = 5;
        }
        else if (factor == AILocal.MedalFactor.AboveRankKill)
        {
            MedalsAddFactor = 10;
        }
        else if (factor == AILocal.MedalFactor.Collection)
        {
            MedalsAddFactor = 0;
        }
        else
        {
            MedalsAddFactor = 0;
        }
        // Example: a PlayerToTankKill adds 15, so 20 medals become 35. Collection and none add
        // nothing.
        Medals = MedalsAddFactor + Medals;
    }

    public void InstantiateRagdoll(bool state, bool IsAI, int ID)
    {
        float refBound = 5;
        Vector3 explosionVelocity = new Vector3(0.30f, 0.30f, 0.30f);

        if (!_DeadSplash)
        {  //this statement gets only one ragdoll body to spawn and gets destroyed after 8 seconds
            // 0.3 × 5 gives a velocity of 1.5 on each axis.
            Vector3 vel = explosionVelocity * refBound;
            _DeadSplash = (GameObject)Instantiate(DeadSpalsh, transform.position, transform.rotation);
           SkinnedMeshRenderer[] oldSkin = _DeadSplash.GetComponentsInChildren<SkinnedMeshRenderer>();
			
			foreach(SkinnedMeshRenderer sm in oldSkin)
					sm.material = transform.Find("horse").gameObject.GetComponent<SkinnedMeshRenderer>().material;
		   CopyTransformsRecurse(transform, _DeadSplash.transform, vel); //this copies all of the soldier model to the ragdoll ones 
        }
		Destroy(_DeadSplash, 8);
    }
    void CopyTransformsRecurse(Transform src, Transform dst, Vector3 velocity)
    {
        // Each rigidbody in the copy starts with the same velocity and falls under gravity.
        Rigidbody r = dst.GetComponent<Rigidbody>();
        if (r != null)
        {
            r.velocity = velocity;
            r.useGravity = true;
        }
        dst.position = src.position;
        dst.rotation = src.rotation;

        // Walks the copy's children and matches them by name among the source's direct children;
        // an unmatched child keeps the prefab pose.
        foreach (Transform child in dst)
        {
            Transform curSrc = src.Find(child.name);
            if (curSrc)
            {
                CopyTransformsRecurse(curSrc, child, velocity);
            }
        }
    }

    public void switchweapon(int gun)
    {
        // Nothing is sent while no game instance exists.
        if (oldgun != gun && usePhoton.instance.GameInstance != null)
        {
            Hashtable hash = new Hashtable();
            hash.Add((byte)54, (byte)gun);
            hash.Add((byte)47, ID);
            byte evCode = 143;

            usePhoton.instance.GameInstance.loadBalancingPeer.OpRaiseEvent(evCode, hash, true, null);
            // Stored as a byte, matching the byte sent under key 54.
            oldgun = (byte)gun;
        }
    }
}
