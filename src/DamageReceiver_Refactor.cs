/*
 * Tracks health for one networked bot and handles its death, respawn and floating health bar.
 * Start decides whether the bot is a teammate of the local player, using either the local or the
 * remote AI component. ApplyDamage and ApplyDamageFromEvent lower health from a Photon hashtable
 * and record the attacker. Update then notices health at or below zero, deactivates the bot,
 * reports the kill if the bot is local, and spawns a ragdoll. ResetHealth clears the bot's AI
 * perception, restores health and, for local bots, moves it to a free spawn point. OnGUI draws the
 * flag and health bar above the bot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DamageReceiver_Refactor : MonoBehaviour
{


    public float maxHealth = 200f;
	public float health;
	public bool IsLocal;
	AILocal LocalBot;
	AIRemote RemoteBot;
	public Rect flagRect;
	public Vector2 FlagSize;
	Texture healthBlack;
	Texture healthred;
	Texture Flag;
    public MultiHorse mhorse;
	public bool teamMate;
	public int atackerID;
	public bool atacketIsAI;
    public string KillerName;
    private GUISkin Skin;
    private Color Guicolor;
	void Start()
	{
        mhorse.hit = false;
		// This overrides the inspector value, so every bot starts with 150 health.
		maxHealth = 150;
		health = maxHealth;
		if(IsLocal)
		{

			LocalBot = gameObject.GetComponent<AILocal>();
			teamMate = LocalBot.Team.Equals(usePhoton.instance.GameInstance.PlayerLocal.team);
		}
		else
		{
			RemoteBot = gameObject.GetComponent<AIRemote>();
			teamMate = RemoteBot.team.Equals(usePhoton.instance.GameInstance.PlayerLocal.team);
		}
		healthBlack =  Resources.Load("Evtera_resources/health-black 1") as Texture;
		healthred =  Resources.Load("Evtera_resources/health-white") as Texture;
		Flag = FlagRect.instance.getFlagImage();
	}
    
	void Update()
	{
		if(health <= 0)
		{
			// Deactivating the object stops Update, so this block runs once per death until the
			// object becomes active again.
			GetComponent<BoxCollider>().enabled = false;
			gameObject.SetActive(false);
			// A separate helper object is created because this object is now inactive. The helper
			// is given this object and an activationTime of 10 seconds.
			GameObject myActivation = new GameObject("myActivator");
			GameObjectReActivator myReActivation = myActivation.AddComponent<GameObjectReActivator>();
			myReActivation.obj = gameObject;
			myReActivation.activationTime = 10f;
			if(IsLocal)
			{
				RewardsInitiator.instance.LocalInitiateRewards(transform.position + new Vector3(0, 1, 0));
				LocalBot.death++;
				// Kill report keys: "K" is the victim's name, "T" the attacker ID, "IsS" is always
				// true, and "A" marks an AI attacker.
				ExitGames.Client.Photon.Hashtable hash = new ExitGames.Client.Photon.Hashtable();
				hash.Add("K", name);	
				hash.Add("T", atackerID);
				hash.Add("IsS", true);
				hash.Add("A", atacketIsAI);
				usePhoton.instance.Killer(hash);
			}
			if(IsLocal)
			{
                LocalBot.InstantiateRagdoll(true, atacketIsAI, atackerID);

            }
			else
			{
                RemoteBot.InstantiateRagdoll(true, atacketIsAI, atackerID);
            }
			
			
		}
	}
    
	public void ApplyDamage(ExitGames.Client.Photon.Hashtable hash)
	{
        mhorse.hit = true;
        Debug.Log("hit1");
        if (hash.ContainsKey("A"))
        {
            atacketIsAI = (bool)hash["A"];
        }
        else
        {
            atacketIsAI = false;
        }
		// Friendly fire from human players is ignored. Hits from AI attackers always apply, even
		// when the victim is a teammate.
		if(teamMate && !atacketIsAI)
		{
            Debug.Log("teammate");
            return;
		}

        // The hash must carry "P" as a string, "D" as a float and "KillerID" as an int, or these
        // casts fail.
        KillerName = (string)hash["P"];
        float dam = (float)hash["D"];
		// Damage is scaled by 6. For example, D = 5 removes 30 of the 150 health points, so five
		// such hits kill.
		health -= dam * 6;
        if (hash.ContainsKey("A"))
        {
            atacketIsAI = (bool)hash["A"];
        }
        else
        {
            atacketIsAI = false;
        }
        atackerID = (int)hash["KillerID"];
		if(IsLocal)
		{

			// Only this path passes the hit on to the bot's SendDamage. The event path below just
			// applies it locally.
			LocalBot.SendDamage(hash);
			if(!LocalBot.hitAnimation)
			{
				LocalBot.hitAnimation = true;
			}
		}
		else
		{
			RemoteBot.SendDamage(hash);
			if(!RemoteBot.hitAnimation)
			{
				RemoteBot.hitAnimation = true;
			}
		}
	}
	/// <summary>
	/// Same health and attacker bookkeeping as ApplyDamage, but with no teammate check and no
	/// relay.
	/// </summary>
	public void ApplyDamageFromEvent(ExitGames.Client.Photon.Hashtable hash)
	{
        mhorse.hit = true;
        Debug.Log("hit1");

        KillerName = (string)hash["P"];
		float dam = (float)hash["D"];
		health -= dam * 6;
        if (hash.ContainsKey("A"))
        {
            atacketIsAI = (bool)hash["A"];
        }
        else
        {
            atacketIsAI = false;
        }
        atackerID = (int)hash["KillerID"];
	}
	public void ResetHealth()
	{		
		// Clears every combat, chase and perception reference so the respawned bot starts out idle
		// rather than tracking its killer.
		script_check_waypoint ai_object = GetComponent<script_check_waypoint>();
		ai_object.combat_enable = false;
		ai_object.combat_enable = false;
		ai_object.chase_enable = false;
		ai_object.wait_patrol = true;
		ai_object.patrol_enable = false;
		ai_object.vision_prsn_rcvd = null;
		ai_object.vision_prsn_rcvd_go = null;
		ai_object.audio_prsn_rcvd = null;
		ai_object.audio_prsn_rcvd_tag = null;
		ai_object.player_passing = null;
		
		
		GetComponent<BoxCollider>().enabled = true;
		health = maxHealth;
		if(IsLocal)
		{
            // Every list_distance_angle__ in the scene refreshes its vision, so the bot's move to
            // a new position is noticed.
            list_distance_angle__[] enemies = (list_distance_angle__[])FindObjectsOfType(typeof(list_distance_angle__));
            foreach(list_distance_angle__ temp in enemies){
                temp.RefreshVision();
            }
			// The overlap mask covers layers 24, 9 and 8, but the loop below only treats layer 8
			// or 9 colliders as blocking.
			bool collide = true; int spawnIndex = 0;int blockerLayers =  (1 << 24)| (1 << 9) | (1 << 8);LayerMask mask = 0;			mask.value = blockerLayers;
            // Needs at least one spawn point in area1. With none, the list stays empty and
            // indexing it throws.
            List<int> candidateIndices = new List<int>(usePhoton.instance.GameInstance.area1.RandomPoints.Length);
			// Keeps picking random spawn points until one has no layer 8 or 9 collider within 15
			// units. If every point stays blocked, the last point tried is used. Indices are drawn
			// without repetition.
			while(collide)
			{
			    if (candidateIndices.Count == 0)
			    {
			        for (int i = 0; i < usePhoton.instance.GameInstance.area1.RandomPoints.Length; i++)
			        {
			            candidateIndices.Add(i);
			        }
			    }
                int rand = UnityEngine.Random.Range(0,candidateIndices.Count);
			    int index = candidateIndices[rand];
			    candidateIndices.RemoveAt(rand);
                Collider[] nearby = Physics.OverlapSphere(usePhoton.instance.GameInstance.area1.RandomPoints[index].transform.position,15,mask);
				if(nearby.Length>0)
				{
					collide = true ;
				}
				else
				{
					collide = false;
					spawnIndex = index;
				}
				foreach(Collider hitCollider in nearby)
				{
					if(hitCollider.gameObject.layer==9||hitCollider.gameObject.layer==8)
					{
						collide = true;
						break;
					}
					else 
					{
						collide = false;
						spawnIndex = index;
					}
				}
				if(collide && candidateIndices.Count == 0)
				{
					spawnIndex = index;
					break;
				}
			}
			transform.position = usePhoton.instance.GameInstance.area1.RandomPoints[spawnIndex].transform.position;
			transform.localRotation = usePhoton.instance.GameInstance.area1.RandomPoints[spawnIndex].transform.rotation;
			
		}
        else
        {
            gameObject.SetActive(true);
        }
	}

    void OnGUI()
    {
        if (!MultiplayerStart.GamePause && !MultiplayerStart.GameOver)
        {


            if (Skin == null)
                Skin = Resources.Load<GUISkin>("inputskin" + SceneLoader.DEVICEFACTOR);


            float ratioForScreen = Screen.width / 1024f;

            var pos = Camera.main.WorldToScreenPoint(transform.position + new Vector3(0, 2.75f, 0));

            // Nothing is drawn when the head point is behind the camera or more than 200 units in
            // front of it.
            if (pos.z < 0f || pos.z > 200f)
                return;


            // ratioForScreen scales sizes from a 1024-pixel-wide layout. For example, on a
            // 2048-pixel screen every offset and size doubles.
            GUI.BeginGroup(new Rect(pos.x - (50f * ratioForScreen), Screen.height - pos.y - (50f * ratioForScreen), FlagSize.x + (healthBlack.width + 60) * ratioForScreen, FlagSize.y));

            if (!SceneLoader.isLowerDevice)
                GUI.DrawTextureWithTexCoords(new Rect(0f, 0f, FlagSize.x, FlagSize.y), Flag, flagRect);

            GUI.DrawTexture(new Rect(FlagSize.x + 5 * ratioForScreen, FlagSize.y * 0.96f - (healthBlack.height * ratioForScreen), healthBlack.width * ratioForScreen, healthBlack.height * ratioForScreen), healthBlack);
            Guicolor = GUI.color;
            if (teamMate)
            {
                GUI.color = Color.green;
            }
            else
            {
                GUI.color = Color.red;
            }
            // The bar width is proportional to remaining health. At 75 of 150 it is half of the
            // full texture width.
            GUI.DrawTexture(new Rect(FlagSize.x + 5 * ratioForScreen, FlagSize.y * 0.96f - (healthBlack.height * ratioForScreen), healthred.width * (health / maxHealth) * ratioForScreen, healthred.height * ratioForScreen), healthred);

            GUI.Label(new Rect(FlagSize.x + 5 * ratioForScreen, FlagSize.y * 0.96f - (healthBlack.height * ratioForScreen) - 20 * ratioForScreen, healthBlack.width * ratioForScreen, healthBlack.height * ratioForScreen), gameObject.name, Skin.customStyles[3]);
            // Restores the colour saved before tinting, so GUI drawn after this is not coloured
            // green or red.
            GUI.color = Guicolor;
            GUI.EndGroup();
        }
    }
}
