/*
 * Keeps a static registry of up to ten bot objects and announces locally controlled bots to the
 * room through Photon. AddAIBotLocal takes a bot already placed in AIBots at the given index,
 * binds its AILocal component to the local player, and broadcasts its rank and team plus its ID
 * and owner ID as event 137. AddAIRemote is the receiving side for a bot announced elsewhere. Both
 * paths mark the generator connected and increment BotNo.
 */
using UnityEngine;
using System.Collections;
using ExitGames.Client.Photon;

public class AIBotsGenerator : MonoBehaviour {
	
	private bool Init = true;
    public GameObject BOTPrefeb;
    public GameObject[] AIBots;
	public static AIBotsGenerator instance;
    public int BotNo, BotID = -1;
	public Transform[] waypoints;
    public bool BotsDone;
    private bool connected;
	public AudioClip[] BotsGunSounds;
	public int BotsCount;
	// Use this for initialization
	void Start () {
        // Fixed at ten slots; AddAIBotLocal indexes this array by bot ID, so IDs must be 0 to 9
        // and the slot must be filled first.
        AIBots = new GameObject[10];
		instance = this;
        BotsDone = false;
        connected = false;
	}

	void OnDestroy()
	{
		instance = null;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
    public void AddAIBotLocal(int ID)
    {
        connected = true;
        AILocal bot = AIBots[ID].GetComponent<AILocal>() as AILocal;
        bot.ID = ID;

        bot.player = usePhoton.instance.GameInstance.LocalPlayer;
        // The bot is also registered in the local player's AIlocal table under the same ID.
        usePhoton.instance.GameInstance.LocalPlayer.AIlocal[ID] = bot;
        bot.Initialize();

        ExitGames.Client.Photon.Hashtable hash = bot.GetProperties();
        // GetProperties only holds "R" and "T", so these added keys do not collide.
        hash.Add("ID", ID);
        hash.Add("PID", usePhoton.instance.GameInstance.LocalPlayer.ID);
        byte evCode = 137;
        usePhoton.instance.GameInstance.loadBalancingPeer.OpRaiseEvent(evCode, hash, true, null);
		BotNo++;
    }

    public void AddAIRemote(ExitGames.Client.Photon.Hashtable hash)
    {
        connected = true;
        // The casts expect the layout built in AddAIBotLocal.
        int ID = (int)hash["ID"];
        int PlayerID = (int)hash["PID"];

     BotNo++;
    }
}
