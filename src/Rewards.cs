/*
 * Drives a pickup spawned by RewardsInitiator: it spins every frame, removes itself after 20
 * seconds, and hands its reward to whatever touches it. A living PlayerLocal on layer 8 clears the
 * pickup's slot, broadcasts event 130 with the slot ID, scores according to the object's tag and
 * plays the shared sound. An AILocal on layer 9 clears the slot, sends the same event and gains 10
 * medals.
 */
using ExitGames.Client.Photon;
using UnityEngine;

public class Rewards : MonoBehaviour
{
    public int ID;

    public float timer;

    RewardsInitiator rewardInit;
    AudioSource source;

    // Use this for initialization
    void Start()
    {
        rewardInit = FindObjectOfType(typeof(RewardsInitiator)) as RewardsInitiator;
        source = RandomRewardsInitiator._instance.getSource();

        timer = 0;

    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(transform.up, 1.0f,Space.World);

        // timer counts seconds since Start; once it reaches 20 the object is destroyed immediately
        // on that frame.
        if (timer < 20)
            timer += Time.deltaTime;
        else
            DestroyImmediate(gameObject);
    }

    private void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.layer == 8)
        {
            Hashtable hash;
            // Colliders without PlayerLocal, or whose player is dead, collect nothing.
            if (coll.gameObject.GetComponent<PlayerLocal>())
            {
                if (coll.gameObject.GetComponent<PlayerLocal>().dead)
                    return;
            }
            else
                return;

            // The slot is cleared before the event is raised, so the local initiator no longer
            // points at the object destroyed at the end.
            rewardInit.RewardsObject[ID] = null;

            hash = new Hashtable();
            hash.Add("ID", ID);
            MultiplayerGameMode._photon.GameInstance.loadBalancingPeer.OpRaiseEvent((byte)130, hash, true, null);

            if (gameObject.tag == "Coin")
            {
                ScoreMultiplayer.CoinRewardCollect();
            }
            else if (gameObject.tag == "Cash")
            {
                ScoreMultiplayer.CashRewardCollect();
            }
            else if (this.gameObject.tag == "Medals")
            {
                ScoreMultiplayer.MedalRewardCollect();
            }



            ScoreMultiplayer.ExperienceCalculate(ScoreMultiplayer.ExperienceFactor.InGameGift);

            if (SettingsLanlerio.isSound)
            {
                // Re-fetched here in case _instance had no source yet when Start ran.
                if (source == null)
                {
                    source = RandomRewardsInitiator._instance.getSource();
                }

                source.transform.position = transform.position;
                source.Play();
            }
            Destroy(this.gameObject);
        }



        else if (coll.gameObject.layer == 9)
        {
            if (coll.gameObject.GetComponent<AILocal>() != null)
            {
               

                rewardInit.RewardsObject[ID] = null;

                Hashtable hash = new Hashtable();
                hash.Add("ID", ID);
                MultiplayerGameMode._photon.GameInstance.loadBalancingPeer.OpRaiseEvent((byte)130, hash, true, null);

                coll.gameObject.GetComponent<AILocal>().Medals += 10;

                Destroy(this.gameObject);
            }

        }

    }

}
