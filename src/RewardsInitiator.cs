/*
 * Keeps a ring of MaximumRewards slots and fills them with Medal, Cash or Coin pickups.
 * LocalInitiateRewards takes the next slot from a counter stored in the room's custom properties
 * under key "7", spawns the pickup locally, raises event 129 with type, position and slot, and
 * then writes the incremented counter back. RemoteRewardInitiater rebuilds the same pickup from
 * that event, and getRewardsInfo and SetRewardsInfo turn the occupied slots into a hashtable and
 * back.
 */
using UnityEngine;
using System.Collections;
using Hashtable = ExitGames.Client.Photon.Hashtable;

public class RewardsInitiator : MonoBehaviour {
	
	public GameObject[] RewardsObject;
	
	public int RewardID = -1;

	public int currentID;
	
	public int MaximumRewards = 10;
	
	public bool Initiated;
	
	public static RewardsInitiator instance;

	// Use this for initialization
	void Start () {
		// Slots are allocated here, so MaximumRewards must be set before Start; every slot ID is
		// checked against this length.
		RewardsObject = new GameObject[MaximumRewards];
		instance = this;

	}

    void OnDestroy()
    {
        instance = null;
    }
	
	public void LocalInitiateRewards(Vector3 pos){
		Initiated = true;
		

		// Returns before any room access when there is no game instance; Initiated is still set.
		if (MultiplayerGameMode._photon.GameInstance == null)
		{
			return;
		}
        Hashtable room = MultiplayerGameMode._photon.GameInstance.CurrentRoom.CustomProperties;
		int temp =(int)room["" + 7];
		room.Remove("" + 7);
		room.Add("" + 7, temp + 1);

		// The counter wraps over the slots; e.g. temp 23 with 10 slots gives slot 3 and stores 24,
		// and an existing reward in slot 3 is replaced.
		currentID = temp % MaximumRewards;

		if(RewardsObject[currentID] != null)
		{
			DestroyImmediate(RewardsObject[currentID].gameObject);
			RewardsObject[currentID] = null;
		}
		
		// Yields 0 to 10: 0 to 7 give Medal (8 in 11), 8 and 9 give Cash (2 in 11), and 10 gives
		// Coin (1 in 11).
		int rand = UnityEngine.Random.Range(0,11);


		if(rand <= 7)
        {
            RewardsObject[currentID] = Instantiate(Resources.Load("Medal")) as GameObject;
        }
		
		else if(rand <= 9)
        {
            RewardsObject[currentID] = Instantiate(Resources.Load("Cash")) as GameObject;
        }
		
		else if( rand == 10)
        {
            RewardsObject[currentID] = Instantiate(Resources.Load("Coin")) as GameObject;
        }
		
		RewardsObject[currentID].transform.position = pos;
		RewardsObject[currentID].GetComponent<Rewards>().ID = currentID;

		
		
		
		Hashtable hash = new Hashtable();
		
		hash.Add("R",rand);
		float[] position = Game.GetPosition(RewardsObject[currentID].transform.position);
		
		hash.Add("P",position);
		hash.Add("ID",currentID);
		
		MultiplayerGameMode._photon.GameInstance.loadBalancingPeer.OpRaiseEvent((byte)129, hash, true, null);
		// The incremented counter reaches the room only after the event has been raised.
		MultiplayerGameMode._photon.GameInstance.CurrentRoom.SetCustomProperties(room, null, null);
		
	}
	
	public void RemoteRewardInitiater(Hashtable hash){
		
		Initiated = true;
		
		int rand =(int)hash["R"];
		int id = (int)hash["ID"];
		float[] position = (float[])hash["P"];

		// Rejects out-of-range slots, types above 10 and positions shorter than three floats.
		if (id < 0 || id >= RewardsObject.Length || rand > 10 || position == null || position.Length < 3)
		{
			return;
		}
		
		
		Vector3 posit = new Vector3(position[0],position[1],position[2]);
		
		
		if(rand <= 7)
        {
            RewardsObject[id] = Instantiate(Resources.Load("Medal")) as GameObject;
        }
		
		else if(rand <= 9)
        {
            RewardsObject[id] = Instantiate(Resources.Load("Cash")) as GameObject;
        }
		
		else if(rand == 10)
        {
            RewardsObject[id] = Instantiate(Resources.Load("Coin")) as GameObject;
        }
		
		RewardsObject[id].transform.position = posit;
		RewardsObject[id].GetComponent<Rewards>().ID = id;
		
		
		
		
   }

    public void DestroyReward(int id)
    {
        if (id >= 0 && id < RewardsObject.Length && RewardsObject[id] != null)
        {
            DestroyImmediate(RewardsObject[id].gameObject);
			RewardsObject[id] = null;
        }
    }

    public Hashtable getRewardsInfo()
    {
        Hashtable hash = new Hashtable();

        // Keys match those SetRewardsInfo reads, with each object's tag standing for its type.
        for(int i = 0; i < MaximumRewards; i++)
        {
            if(RewardsObject[i] != null)
            {
                hash.Add("ID" + i , i);
                
                //storing the tag
                hash.Add("T" + i, RewardsObject[i].tag);

                //storing the position
                hash.Add("P" + i, Game.GetPosition(RewardsObject[i].transform.position));
            }
        }

        return hash;
    }

    public void SetRewardsInfo(Hashtable hash)
    {
        for(int i = 0; i < MaximumRewards; i++)
        {
            if (hash.ContainsKey("ID" + i))
            {
                string tag = (string)hash["T" + i];
                int ID = (int)hash["ID" + i];
                float[] pos = (float[])hash["P" + i];

                if (tag == null || ID < 0 || ID >= RewardsObject.Length || pos == null || pos.Length < 3)
                    continue;

                Vector3 position = new Vector3(pos[0], pos[1], pos[2]);

                // Tags map back to prefabs; the Medals tag loads the Medal prefab.
                if (tag.CompareTo("Medals") == 0)
                {
                    RewardsObject[ID] = Instantiate(Resources.Load("Medal")) as GameObject;
                }

                else if (tag.CompareTo("Cash") == 0)
                {
                    RewardsObject[ID] = Instantiate(Resources.Load("Cash")) as GameObject;
                }

                else if (tag.CompareTo("Coin") == 0)
                {
                    RewardsObject[ID] = Instantiate(Resources.Load("Coin")) as GameObject;
                }

                RewardsObject[ID].transform.position = position;
                RewardsObject[ID].GetComponent<Rewards>().ID = ID;


            }
        }
    }

}
