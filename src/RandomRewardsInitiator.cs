/*
 * Spawns reward pickups into the slots of RandomRewardObject, places them at scene points from
 * RandomRewardPoints, lowers helicopters that release their rewards, and turns slot contents into
 * Photon hashtables so other clients can rebuild them. RandomGenerate picks a power-up for slot 0,
 * sends its type and start point as event 133, and drops it; Replicate rebuilds the same reward
 * from that hashtable. AvailablePoints is the shared pool of free point indices that
 * RandomGenerate, RandomGenerateStarting and LocalInitiate draw from and return to. Start must run
 * before the generators, since it sets _photon, maxRewards and the static _instance that Rewards
 * uses to reach the shared audio source.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

public class RandomRewardsInitiator : MonoBehaviour
{

    /// <summary>
    /// Reward slots; a spawned object's RandomRewards.ID holds its index here, and a null entry is
    /// an empty slot.
    /// </summary>
    public GameObject[] RandomRewardObject;

    /// <summary>
    /// Spawn points; AvailablePoints and the P value sent by RandomGenerate are indices into this
    /// array.
    /// </summary>
    public GameObject[] RandomRewardPoints;

    /// <summary>
    /// choppers, mainRotors and tailRotors are parallel arrays: one chopperId indexes all three,
    /// and moveHeliDown also uses it as a RandomRewardObject slot.
    /// </summary>
    public GameObject[] choppers;


    public Vector3[] dropPoints;

    public Transform[] mainRotors;
    public Transform[] tailRotors;

    usePhoton _photon;

    /// <summary>
    /// Holds the slot index last passed to LocalInitiate, which then uses it for every array
    /// access.
    /// </summary>
    public int RandomNextPosition = 0;

    public bool inititateNext;

    public int maxRewards;

    public float MaximumRandomRewards = 4f;

    /// <summary>
    /// Indices of RandomRewardPoints with no reward on them; the 10 is just the initial capacity,
    /// not a limit.
    /// </summary>
    List<int> AvailablePoints = new List<int>(10);

    /// <summary>
    /// Set in Start and cleared in OnDestroy; Rewards reads it to reach the shared collection
    /// AudioSource.
    /// </summary>
    public static RandomRewardsInitiator _instance = null;

    AudioSource collectionSource;

    void Start()
    {
        _photon = FindObjectOfType(typeof(usePhoton)) as usePhoton;

        // One AudioSource is created from the CollectionSource prefab and shared by all pickups
        // through getSource; Rewards moves it to the pickup before playing.
        GameObject obj = Instantiate(Resources.Load("CollectionSource")) as GameObject;

        collectionSource = obj.GetComponent<AudioSource>();
        // Sets the length of the type map that RandomGenerate sends, so Start has to run before
        // RandomGenerate.
        maxRewards = 2;
        _instance = this;

    }

    public AudioSource getSource()
    {
        return collectionSource;
    }

    void OnDestroy()
    {
        _instance = null;
    }

    void Update()
    {
        // The flag is reset on the next frame and triggers nothing else here.
        if (inititateNext)
        {
            inititateNext = false;
        }


    }

    public void DestroyReward(int id)
    {
        Debug.Log("<color=yellow>called to destroy, ID = </color>" + id);

        // Out-of-range IDs and empty slots are ignored, so a second call for the same ID does
        // nothing.
        if (id >= 0 && id < RandomRewardObject.Length && RandomRewardObject[id] != null)
        {
            DestroyImmediate(RandomRewardObject[id].gameObject);
            RandomRewardObject[id] = null;
        }
    }

    public void LocalInitiate(int id, int posIndex)
    {
        if (id < 0 || id >= RandomRewardObject.Length || posIndex < 0 || posIndex >= RandomRewardPoints.Length)
            return;

        RandomNextPosition = id;
        // The slot must hold an object here; Destroy is deferred to the end of the frame, so the
        // slot is nulled explicitly.
        Destroy(RandomRewardObject[RandomNextPosition].gameObject);
        RandomRewardObject[RandomNextPosition] = null;
        
        // Integer Random.Range excludes the upper bound, so index covers every pool entry; an
        // empty pool makes the indexer on the next line throw.
        int index = Random.Range(0, AvailablePoints.Count);
        int ranPos = AvailablePoints[index];

        // Yields 0 to 3, one chance in four for each of the four prefabs below.
        int Chance = Random.Range(0, 4);

        if (Chance == 0)
            RandomRewardObject[RandomNextPosition] = Instantiate(Resources.Load("Battery")) as GameObject;
        else if (Chance == 1)
            RandomRewardObject[RandomNextPosition] = Instantiate(Resources.Load("Bullet")) as GameObject;
        else if (Chance == 2)
            RandomRewardObject[RandomNextPosition] = Instantiate(Resources.Load("Missile")) as GameObject;
        else if (Chance == 3)
            RandomRewardObject[RandomNextPosition] = Instantiate(Resources.Load("Shells")) as GameObject;

        RandomRewardObject[RandomNextPosition].transform.position = RandomRewardPoints[ranPos].transform.position;
        RandomRewardObject[RandomNextPosition].GetComponent<RandomRewards>().ID = RandomNextPosition;
        RandomRewardObject[RandomNextPosition].GetComponent<RandomRewards>().positionIndex = ranPos;
        // The new point leaves the pool and posIndex returns to it, so the pool size is unchanged;
        // e.g. pool {1,4,6} with index 1 takes point 4, and posIndex 2 gives {1,6,2}.
        AvailablePoints.RemoveAt(index);
        AvailablePoints.Add(posIndex);
    }

    public ExitGames.Client.Photon.Hashtable getRandomRewardsInfo()
    {
        // For each occupied slot i the keys are IDi, Ti (the object's tag) and Pi (the
        // Game.GetPosition array); SetRewardsInfo reads the same keys, e.g. only slot 2 occupied
        // gives ID2=2, T2 and P2.
        ExitGames.Client.Photon.Hashtable hash = new ExitGames.Client.Photon.Hashtable();

        for (int i = 0; i < RandomRewardObject.Length; i++)
        {
            if (RandomRewardObject[i] != null)
            {
                hash.Add("ID" + i, i);

                //storing the tag
                hash.Add("T" + i, RandomRewardObject[i].tag);

                //storing the position
                hash.Add("P" + i, Game.GetPosition(RandomRewardObject[i].transform.position));
            }
        }

        return hash;
    }

    public void SetRewardsInfo(ExitGames.Client.Photon.Hashtable hash)
    {
        for (int i = 0; i < RandomRewardObject.Length; i++)
        {
            if (hash.ContainsKey("ID" + i))
            {
                // Only Battery, Bullet, Missile and Shells tags are handled; any other tag leaves the
                // slot unset and the next line then fails.
                string tag = (string)hash["T" + i];
                int ID = (int)hash["ID" + i];
                float[] pos = (float[])hash["P" + i];

                // Entries with a missing tag, an out-of-range ID or a position shorter than three
                // floats are skipped.
                if (tag == null || ID < 0 || ID >= RandomRewardObject.Length || pos == null || pos.Length < 3)
                    continue;

                Vector3 position = new Vector3(pos[0], pos[1], pos[2]);

                if (tag.CompareTo("Battery") == 0)
                {
                    RandomRewardObject[ID] = Instantiate(Resources.Load("Battery")) as GameObject;
                }

                else if (tag.CompareTo("Bullet") == 0)
                {
                    RandomRewardObject[ID] = Instantiate(Resources.Load("Bullet")) as GameObject;
                }

                else if (tag.CompareTo("Missile") == 0)
                {
                    RandomRewardObject[ID] = Instantiate(Resources.Load("Missile")) as GameObject;
                }

                else if (tag.CompareTo("Shells") == 0)
                {
                    RandomRewardObject[ID] = Instantiate(Resources.Load("Shells")) as GameObject;
                }

                RandomRewardObject[ID].transform.position = position;
                RandomRewardObject[ID].GetComponent<Rewards>().ID = ID;


            }
        }
    }

    /// <summary>
    /// Fills slot 0 only (the loop runs once) at a random free point, taking that point out of the
    /// pool; the pool is not reset here, so it must already hold entries.
    /// </summary>
    public void RandomGenerateStarting()
    {
        for (int i = 0; i < 1; i++)
        {
            int index = Random.Range(0, AvailablePoints.Count);
            int ranPos = AvailablePoints[index];
            AvailablePoints.RemoveAt(index);

            int Chance = Random.Range(0, 4);

            if (Chance == 0)
                RandomRewardObject[i] = Instantiate(Resources.Load("Battery")) as GameObject;
            else if (Chance == 1)
                RandomRewardObject[i] = Instantiate(Resources.Load("Bullet")) as GameObject;
            else if (Chance == 2)
                RandomRewardObject[i] = Instantiate(Resources.Load("Missile")) as GameObject;
            else if (Chance == 3)
                RandomRewardObject[i] = Instantiate(Resources.Load("Battery")) as GameObject;

            RandomRewardObject[i].transform.position = RandomRewardPoints[ranPos].transform.position;

            RandomRewardObject[i].GetComponent<RandomRewards>().ID = i;
            RandomRewardObject[i].GetComponent<RandomRewards>().positionIndex = ranPos;
        }
    }

    /// <summary>
    /// Resets the pool to every point index, spawns one power-up into slot 0, sends its type and
    /// start point as event 133, then starts its drop; Replicate carries out the matching steps
    /// from the sent table.
    /// </summary>
    public void RandomGenerate()
    {

        Debug.Log("<color=white>i am randomly generating the rewards</color>");

        AvailablePoints.Clear();

        for (int i = 0; i < RandomRewardPoints.Length; i++)
        {
            AvailablePoints.Add(i);
        }

        ExitGames.Client.Photon.Hashtable hash = new ExitGames.Client.Photon.Hashtable();
        // Sent as T; its length is maxRewards, and only entry 0 is filled while the rest stay 0.
        int[] map = new int[maxRewards];
        int[] posMap = new int[4]; //max 4 rewards can be spawned at once

        for (int i = 0; i < 1; i++)
        {


            int index = Random.Range(0, AvailablePoints.Count);

            Debug.Log("count " + AvailablePoints.Count);
            Debug.Log("ran " + index);

            int ranPos = AvailablePoints[index];
            AvailablePoints.RemoveAt(index);

            // Yields 0 to 4, one chance in five for each of the five power-up prefabs; Replicate
            // maps the same number back to the same prefab.
            int chance = Random.Range(0, 5);

            posMap[i] = ranPos;
            map[i] = chance;

            // DestroyImmediate removes the old pickup at once, so it never shares a frame with the
            // new one in slot 0.
            if (RandomRewardObject[i] != null)
            {
                DestroyImmediate(RandomRewardObject[i].gameObject);
            }

            RandomRewardObject[i] = null;


            if (chance == 0)
                RandomRewardObject[i] = Instantiate(Resources.Load("DamageIncrease")) as GameObject;
            else if (chance == 1)
                RandomRewardObject[i] = Instantiate(Resources.Load("Shield")) as GameObject;
            else if (chance == 2)
                RandomRewardObject[i] = Instantiate(Resources.Load("DamageIncrease2")) as GameObject;
            else if (chance == 3)
                RandomRewardObject[i] = Instantiate(Resources.Load("Shield2")) as GameObject;
            else if (chance == 4)
                RandomRewardObject[i] = Instantiate(Resources.Load("Elixir")) as GameObject;




            RandomRewardObject[i].GetComponent<RandomRewards>().ID = i;
            RandomRewardObject[i].GetComponent<RandomRewards>().positionIndex = ranPos;


        }

        // Placement draws again among points 0 to 2, so RandomRewardPoints needs at least three
        // entries; this index, not ranPos, is sent as P and used by Replicate.
        int randomPositionToStart = 0;

        for (int i = 0; i < 1; i++)
        {
            randomPositionToStart = Random.Range(0, 3);
            RandomRewardObject[i].transform.position = RandomRewardPoints[randomPositionToStart].transform.position;
        }


        hash.Add("T", map);
        hash.Add("P", randomPositionToStart);

        // Replicate reads the T and P keys written here.
        _photon.GameInstance.loadBalancingPeer.OpRaiseEvent(133, hash, true, null);



        StartCoroutine(drop(0));

    }

    public void Replicate(ExitGames.Client.Photon.Hashtable hash)
    {
        Debug.Log("<color=yellow>replicating</color>");


        // The pool is rebuilt the same way, but no point is taken from it here.
        AvailablePoints.Clear();

        for (int i = 0; i < RandomRewardPoints.Length; i++)
        {
            AvailablePoints.Add(i);
        }


        int randomPositionToStart = (int)hash["P"];
        int[] map = (int[])hash["T"];

        // A null or empty map or an out-of-range point index aborts before the reward in slot 0 is
        // destroyed.
        if (map == null || map.Length < 1 || randomPositionToStart < 0 || randomPositionToStart >= RandomRewardPoints.Length)
            return;

        for (int i = 0; i < 1; i++)
        {

            if (RandomRewardObject[i] != null)
            {
                DestroyImmediate(RandomRewardObject[i].gameObject);
            }

            RandomRewardObject[i] = null;

            int num = map[i];

            if (num == 0)
                RandomRewardObject[i] = Instantiate(Resources.Load("DamageIncrease")) as GameObject;
            else if (num == 1)
                RandomRewardObject[i] = Instantiate(Resources.Load("Shield")) as GameObject;
            else if (num == 2)
                RandomRewardObject[i] = Instantiate(Resources.Load("DamageIncrease2")) as GameObject;
            else if (num == 3)
                RandomRewardObject[i] = Instantiate(Resources.Load("Shield2")) as GameObject;
            else if (num == 4)
                RandomRewardObject[i] = Instantiate(Resources.Load("Elixir")) as GameObject;
        }

        for (int i = 0; i < 1; i++)
        {
            RandomRewardObject[i].transform.position = RandomRewardPoints[randomPositionToStart].transform.position;
        }

        StartCoroutine(drop(0));




    }

    /// <summary>
    /// Lowers chopper chopperId 270 units, releases the reward in the same-numbered slot, and sends
    /// the chopper back up two seconds later.
    /// </summary>
    IEnumerator moveHeliDown(int chopperId)
    {

        float time = 0;
        float speed = 0.0f;
        float duration = 8.0f;
        float speedUpFac = 0.2f;
        float speedDownFac = 0.3f;

        choppers[chopperId].SetActive(true);

        // The target is straight below, so mag starts at 270 and tracks the remaining vertical
        // distance.
        Vector3 dest = (choppers[chopperId].transform.position - (Vector3.up * 270.0f));
        float mag = (-dest.y + choppers[chopperId].transform.position.y);
        float maxMag = mag;


        // Lower devices jump straight to the target; the loop condition also tests the flag, so
        // the animation is skipped.
        if (SceneLoader.isLowerDevice)
        {
            choppers[chopperId].transform.position = dest;
        }

        while (mag > 1.0f && !SceneLoader.isLowerDevice)
        {

            time += Time.deltaTime;

            // Speed rises by 0.2 per second during the first 0.8 s (about 0.16), holds, then falls
            // by 0.3 per second after 7.44 s.
            if (time < duration)
            {
                if (time < duration * 0.1f)
                    speed += Time.deltaTime * speedUpFac;
                else if (time > duration * 0.93f)
                {
                    speed -= Time.deltaTime * speedDownFac;
                    // Clamp floors speed at Time.deltaTime * 10, about 0.17 at 60 fps, so speed
                    // stays positive while slowing down.
                    speed = Mathf.Clamp(speed, Time.deltaTime * 10.0f, speed);
                }
            }


            // Lerping by deltaTime * speed covers a fraction of the remaining distance each frame,
            // easing out toward dest until within 1 unit.
            choppers[chopperId].transform.position = Vector3.Lerp(choppers[chopperId].transform.position, dest, Time.deltaTime * speed);
            mainRotors[chopperId].Rotate(new Vector3(0, 0, speed * 100.0f));
            tailRotors[chopperId].Rotate(new Vector3(speed * 100.0f, 0, 0));


            mag = (-dest.y + choppers[chopperId].transform.position.y);
            yield return 0;
        }

        // The reward is unparented and its rigidbody enabled so it falls; checkForCol then enables
        // its collider once it has dropped 25 units.
        if (RandomRewardObject[chopperId] != null)
        {
            RandomRewardObject[chopperId].transform.parent = null;
            RandomRewardObject[chopperId].GetComponent<RandomRewards>().EnableRigidBody(true);
        }

        StartCoroutine(checkForCol(chopperId));

        yield return new WaitForSeconds(1.0f);
        yield return new WaitForSeconds(1.0f);

        StartCoroutine(moveHeliUp(chopperId));


    }

    /// <summary>
    /// Starts each chopper's descent in array order, six seconds apart.
    /// </summary>
    IEnumerator StartProcess()
    {

        for (int i = 0; i < choppers.Length; i++)
        {
            StartCoroutine(moveHeliDown(i));

            yield return new WaitForSeconds(6f);
        }

    }

    IEnumerator moveHeliUp(int chopperId)
    {

        float time = 0;
        float speed = 0.0f;
        float duration = 15.0f;
        float speedUpFac = 0.03f;
        float speedDownFac = 0.15f;
        // Rises 400 units; speed grows by 0.03 per second for the first 2.25 s (to about 0.0675)
        // and then holds, and the loop gives up after 22.5 s.
        Vector3 dest = (choppers[chopperId].transform.position + (Vector3.up * 400.0f));
        float mag = (dest.y - choppers[chopperId].transform.position.y);



        float maxMag = mag;


        while (mag > 0.5f && time < duration * 1.5f)
        {

            time += Time.deltaTime;

            if (time < duration)
            {
                if (time < duration * 0.15f)
                    speed += Time.deltaTime * speedUpFac;
            }

            choppers[chopperId].transform.position = Vector3.Lerp(choppers[chopperId].transform.position, dest, Time.deltaTime * speed);

            mainRotors[chopperId].Rotate(new Vector3(0, 0, -speed * 100.0f));
            tailRotors[chopperId].Rotate(new Vector3(-speed * 100.0f, 0, 0));

            mag = (dest.y - choppers[chopperId].transform.position.y);
            yield return 0;
        }


        // Snapping to dest also covers the time-limit exit, where the lerp can still be short of
        // it.
        choppers[chopperId].transform.position = dest;

        choppers[chopperId].SetActive(false);


    }

    /// <summary>
    /// Slides the reward 24 units down at 10 units per second (about 2.4 s), stops within 0.5
    /// units, then snaps it to the exact target and calls EnableCube(false).
    /// </summary>
    IEnumerator drop(int ID)
    {
        Vector3 dest = RandomRewardObject[ID].transform.position - (Vector3.up * 24.0f);
        float mag = (RandomRewardObject[ID].transform.position - dest).magnitude;

        while (mag > 0.5f)
        {
            RandomRewardObject[ID].transform.position = Vector3.MoveTowards(RandomRewardObject[ID].transform.position, dest, Time.deltaTime * 10.0f);
            mag = (dest - RandomRewardObject[ID].transform.position).magnitude;
            yield return 0;
        }

        if (RandomRewardObject[ID] != null)
        {
            RandomRewardObject[ID].GetComponent<RandomRewards>().EnableCube(false);
        }
        RandomRewardObject[ID].transform.position = dest;


    }

    /// <summary>
    /// Polls about every 0.03 s until the reward is within 0.5 units of a point 25 units below its
    /// start, then enables its collider; it keeps polling for as long as the object stays higher.
    /// </summary>
    IEnumerator checkForCol(int ID)
    {
        float dest = RandomRewardObject[ID].transform.position.y - 25.0f;

        float mag = RandomRewardObject[ID].transform.position.y - dest;
        while (mag > 0.5f)
        {
            mag = RandomRewardObject[ID].transform.position.y - dest;
            yield return new WaitForSeconds(0.03f);
        }
        RandomRewardObject[ID].GetComponent<RandomRewards>().EnableCollider(true);
    }
}
