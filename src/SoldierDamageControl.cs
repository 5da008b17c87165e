/*
 * Keeps a soldier's health as armor plus life, applies hits, and draws a flag, name and health bar
 * over it. Start loads assets, finds usePhoton, RewardsInitiator and the camera, and seeds the
 * totals; most hits then drain CombineLife, with armor taken as the part above life. Objects off
 * layer 8 forward damage through usePhoton and spawn a ragdoll at zero, while layer 8 objects
 * report their own death once. SetActorNr fills identity and tags from network data.
 */
using UnityEngine;
using ExitGames.Client.Photon;
using System.Collections;
using System;
using System.Collections.Generic;
using Hashtable = ExitGames.Client.Photon.Hashtable;

[Serializable]
public partial class SoldierDamageControl: MonoBehaviour {
	public float StartingLife = 100000;
	public float life;
	public float armor;
	public float totalLife;
	public float CombineLife;
	public Vector3[] Respawn;
	
	//miniMap var
	public GameObject Parent;
	
	//Damage graphics Vars
	public Texture2D hitTexture ;
	public Texture2D blackTexture ;
	public GUISkin Skin;
	
	public bool Local;
	
	//contenedores
	public GameObject Player;
	public GameObject Soldier;
	public GameObject Gun;

	//Sonido cuando el jugador golpea algo
	public AudioSource hitSound;
	
	public int myKiller;
	
	public GUIStyle KilledStyle;
	
	#region Multiplayer_Properties
	public int ActorNr=0;
	public string ActorName;
	public string ActorTeam;
	public bool DisplayKillYou=false;
	
	float hitdamage = 0;
	float hitAlpha;
	float blackAlpha;
	public string AtackerName;
	#endregion Multiplayer_Properties

	#region Player_Template

	private GameObject actorText;
	private Vector3 actorTextOffset = new Vector3(0,1,0);
	public GameObject greenbar;
	public GameObject blackbar;
	public Texture2D health_green;
	public Texture2D health_black;
	public bool healthbar_visible=false;
	public float recoverTime;
	public AudioClip[] hitSounds;
	public AudioClip dyingSound;
	public Horseman horseman;


	public Camera maincamera ;
	public bool OnceDamage=false;
	public usePhoton _usePhoton;
	public RewardsInitiator rewardInit;
	public PlayerRemote remoteplayer;
	public float ScreenFactor=0;


	public bool onetimeTag=false;
	public bool TeamMate=false;
	public bool OnetimeTeamUpdate=false;
	public OSFontToTexture OFT;
	public bool once=true;

	#endregion Player_Template

	#region multiplayer
	/// <summary>
	/// Casts the three required keys directly, so each must hold the matching type. When "I" is
	/// present, the soldier and every child of Parent's GunManager get tag "t" plus that value,
	/// only once because of onetimeTag.
	/// </summary>
	public virtual void SetActorNr(Hashtable DataActor){
		ActorNr = (int)DataActor["actornr"];
		ActorName =(string)DataActor["actorname"];
		ActorTeam =(string) DataActor["actorteam"];
		if(DataActor.ContainsKey("I") && !onetimeTag){
			var t = DataActor["I"];
			gameObject.tag = "t"+t;
			Transform gunmanager=Parent.transform.Find("GunManager");
			for(int i=0;i<gunmanager.GetChildCount();i++)
				gunmanager.GetChild(i).transform.tag ="t"+ t;
			onetimeTag = true;
		}
	}
	#endregion multiplayer


	// Use this for initialization
	public virtual void Start () {


		 horseman.hit = false;

		OFT = gameObject.AddComponent<OSFontToTexture>();
		Skin = Resources.Load ("inputskin" + SceneLoader.DEVICEFACTOR) as GUISkin ;

		//contenedores
		Player = GameObject.FindGameObjectWithTag ("Player") as GameObject;
		health_green= Resources.Load("Evtera_resources/health-white") as Texture2D;
		health_black =Resources.Load("Evtera_resources/health-black 1") as Texture2D;
		
		//Añade 0 a la alfa del damage visual porque aun no ha recibido daño
		hitAlpha = 0;
		//Añade 0 a la alfa del blackande del daño visual porque aun no ha recibido daño
		blackAlpha = 0;
		// CombineLife, totalLife and StartingLife all start at armor plus life; the bar width and
		// SetRatio scale against these.
		armor = GlobalScript.currentArmorCount;
		life = 100000f;
		totalLife = armor + life;
		CombineLife = totalLife;
		StartingLife = totalLife;

		KilledStyle = Skin.customStyles[3];
		maincamera=GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
		_usePhoton=FindObjectOfType(typeof(usePhoton)) as usePhoton;
		rewardInit=FindObjectOfType(typeof(RewardsInitiator)) as RewardsInitiator;
		// Only objects off layer 8 look up a PlayerRemote on their root, and the team check below
		// needs it.
		if(gameObject.layer!= 8)
			remoteplayer = transform.root.gameObject.GetComponent(typeof(PlayerRemote)) as PlayerRemote;

		// Scales GUI sizes to a 1024-pixel-wide reference, e.g. a 2048-wide screen gives 2.
		ScreenFactor=Screen.width/(float)1024;
		OnceDamage =true;
		if(remoteplayer != null && _usePhoton.GameInstance.PlayerLocal.team.Equals(remoteplayer.team))
			TeamMate = true;
	}
 
 
	public virtual void HitSoldierGranade(string hit){
		#region multiplayer
		if (GameManager.receiveDamage){
			if (!GetComponent<AudioSource>().isPlaying){
				// Range(0,100) gives 0 to 99, so this is a 30 percent chance; the swapped clip
				// stays set for later plays.
				if (life < 0.5f && UnityEngine.Random.Range (0, 100) <30)
					GetComponent<AudioSource>().clip=dyingSound;
				GetComponent<AudioSource>().Play();
			}
			if(gameObject.layer!= 8){
				_usePhoton.SendMessage("DownLifeGranade",ActorNr);
			}
			else {
				// Grenade hits on layer 8 take a flat 10 from life only, leaving armor and
				// CombineLife unchanged, and count toward the training tallies by hit type.
				life -=10;

				recoverTime = (1 - life) * 10;
				if(hit=="Dummy")
					TrainingStatistics.dummiesHit+=1;
				else if(hit=="Turret")
					TrainingStatistics.turretsHit+=1;
				if(life<=0){ 
					AtackerName = hit;
					DisplayKillYou = true;
					if(once){ once = false;}
				}
			}
		}
		#endregion multiplayer
	}
	

	/// <summary>
	/// Damage is six times "D": with life 100 and armor 50, D 5 leaves CombineLife 120, so armor 20
	/// and life 100; D 10 leaves 90, so armor 0 and life 90; at zero or below both are 0 and a
	/// ragdoll spawns.
	/// </summary>
	public virtual void SetLifeOnHit(Hashtable hit){
		horseman.hit =true;
		hitdamage=(float)hit["D"];
		CombineLife -= 6*hitdamage;


		if(CombineLife > life)
			armor = CombineLife - life;
		else if(CombineLife > 0){
			armor =0;
			life = CombineLife;
		}
		else{
			armor =0;
			life =0;
		}

		if(CombineLife <= 0)
			remoteplayer.InstantiateRagdoll(true);				

	}


	public virtual void HitSoldier(Hashtable hit){
		#region multiplayer
		horseman.hit =true;
		if(TeamMate) return;
		hitdamage=(float)hit["D"];
		var PlayerName = hit["P"];
		object KillerPlayerID=null;
		if(hit.ContainsKey("KillerID"))
			KillerPlayerID=hit["KillerID"];
		// The "A" entry marks a hit from a bot and is cast to bool below, so every hit table needs
		// it.
		var bot = hit["A"];
		if (GameManager.receiveDamage){
			if(!GetComponent<AudioSource>().isPlaying && SettingsLanlerio.isSound){
				if (life < 0.5f && UnityEngine.Random.Range (0, 100) <30)
					GetComponent<AudioSource>().clip=dyingSound;
				GetComponent<AudioSource>().Play();
			}
			CombineLife -= 6*hitdamage;


			if(CombineLife > life)
				armor = CombineLife - life;
			else if(CombineLife > 0){
				armor =0;
				life = CombineLife;
			}
			else{
				armor =0;
				life =0;
			}


			if(hit.ContainsKey("O"))
				OnceDamage=(bool)hit["O"];
			if(gameObject.layer!= 8)
			{
				// Forwards the damage for the remote soldier to usePhoton. Bot hits keep their
				// killer ID and mark "O" false; other hits name the local Photon player as killer.
				if(OnceDamage)
				{
					healthbar_visible = true;
					Hashtable Dmg=new Hashtable();
					Dmg.Add("D",hitdamage);
					Dmg.Add("T",remoteplayer.ActorNr);
					if((bool)bot)
					{
						Dmg.Add("A",true);
						Dmg.Add("O",false);
						Dmg.Add("KillerID",KillerPlayerID);
					}
					else
					{
						Dmg.Add("A",false);
						Dmg.Add("KillerID",_usePhoton.GameInstance.LocalPlayer.ID);
					}
					remoteplayer.hitLegacy = true;
					_usePhoton.DownLife(Dmg);
					
				}
				if(CombineLife<= 0)
					remoteplayer.InstantiateRagdoll(true);
			
				return;
			}

			if((bool)bot && OnceDamage)
				_usePhoton.GameInstance.PlayerLocal.SendDamageFromBOT(hit);


			recoverTime = (1 - life) * 10;				
			if(life<=0){
				AtackerName = PlayerName as string;
                DisplayKillYou = true;
				// once makes the kill report, dead flag, Dead message, rewards and experience
				// happen on the first lethal hit only.
				if(once){
					Hashtable Kill = new Hashtable();
					Kill.Add("K",PlayerName);
					Kill.Add("T",KillerPlayerID);
					Kill.Add("IsS",true);
					Kill.Add("A",bot);
					_usePhoton.Killer(Kill);
					_usePhoton.GameInstance.PlayerLocal.dead = true;
					Parent.SendMessage("Dead",true);
					once = false;
					rewardInit.LocalInitiateRewards(transform.position);
					ScoreMultiplayer.ExperienceCalculate(ScoreMultiplayer.ExperienceFactor.SoldierKill);	
				}
			}

		}
			// Calls off layer 8 return above before this, so an "O" of false persists there; on
			// layer 8 it resets for the next hit.
			OnceDamage=true;
		#endregion multiplayer
	}

	public virtual IEnumerator HealthBarVisible(int time){
		yield return new WaitForSeconds(time);
		healthbar_visible = false;		
	}



	
	// Update is called once per frame
	public virtual void Update () {
		// Searches by tag every frame until a Player object exists; the rest of Update waits until
		// then.
		if(!Player)
			Player=GameObject.FindGameObjectWithTag("Player") as GameObject;
		else{

			// Rechecks once the remote team is non-empty, since it may arrive after Start;
			// OnetimeTeamUpdate stops further checks after a match.
			if(remoteplayer!=null && !remoteplayer.team.Equals(string.Empty) && !OnetimeTeamUpdate && _usePhoton.GameInstance.PlayerLocal.team.Equals(remoteplayer.team))
				{
					TeamMate = true;
					OnetimeTeamUpdate = true;
				}

			recoverTime -= Time.deltaTime;
			blackAlpha = 0;

		}
	}
	
	#region player_template
	public Transform healthbar;
	public LayerMask ignorelayer;
	public Color guiColor;
	public virtual void OnGUI () 
	{

		// Draws only for live remote soldiers with a known team and a healthbar anchor, outside
		// pause and game over.
		if(!MultiplayerStart.GamePause && !MultiplayerStart.GameOver && remoteplayer!=null && !remoteplayer.Dead && !remoteplayer.team.Equals(string.Empty) && healthbar != null)
		{
			maincamera=Camera.main;
			Vector3 Position = maincamera.WorldToScreenPoint(healthbar.position);

			// Skips anchors behind the camera (negative z) or more than 200 units away.
			if(Position.z < 0 || Position.z>200)
				return;
			Vector2 healthbarPos = GUIUtility.ScreenToGUIPoint(new Vector2(Position.x,Position.y));
			if(life<=0)
				life = 0;
			else{
				guiColor = GUI.color ;
				// Subtracting from Screen.height turns the bottom-up screen y into GUI's top-down
				// y.
				var rect=new Rect(healthbarPos.x-50*ScreenFactor,Screen.height-healthbarPos.y-50*ScreenFactor,remoteplayer.FlagSize.x + (health_black.width+60)*ScreenFactor, remoteplayer.FlagSize.y);
				GUI.BeginGroup(rect);
				if(!SceneLoader.isLowerDevice)
					GUI.DrawTextureWithTexCoords(new Rect(0,0,remoteplayer.FlagSize.x,remoteplayer.FlagSize.y),remoteplayer.Flag,remoteplayer.flagRect);// Nation Flag
				GUI.DrawTexture(new Rect(remoteplayer.FlagSize.x+(5*ScreenFactor),remoteplayer.FlagSize.y*.96f-health_black.height*ScreenFactor,health_black.width*ScreenFactor,health_black.height*ScreenFactor),health_black);
				guiColor = GUI.color ;
				if(TeamMate)
					GUI.color=Color.green;
				else
					GUI.color=Color.red;
				OFT.Label(new Rect(remoteplayer.FlagSize.x+5*ScreenFactor,remoteplayer.FlagSize.y*.96f-health_black.height*ScreenFactor-20*ScreenFactor,health_black.width*ScreenFactor,health_black.height*ScreenFactor),remoteplayer.Name,Skin.customStyles[3]);
				 // Fill width is the texture width times CombineLife/totalLife: width 100,
				 // ScreenFactor 1, CombineLife 75 of 150 draws 50 pixels.
				 GUI.DrawTexture(new Rect(remoteplayer.FlagSize.x+(5*ScreenFactor),remoteplayer.FlagSize.y*.96f-health_black.height*ScreenFactor,health_green.width*(CombineLife/totalLife)*ScreenFactor,health_green.height*ScreenFactor),health_green);
				 GUI.color = guiColor ;
				GUI.EndGroup();
				
			}
		}
		
	}
	#endregion player_template


	
	
	#region Public functions
	/// <summary>
	/// Both branches come to life plus any positive armor; StartingLife is reset so SetRatio scales
	/// from the new full pool.
	/// </summary>
	public virtual void SetLife(float l){
		horseman.hit=true;
		life=l;
		if(armor > 0){
			totalLife=life + armor;
			CombineLife = totalLife;
		}
		else{
			totalLife = life;
			CombineLife = totalLife;
		}
		StartingLife=CombineLife;
	}

    public virtual void SetRatio(float rat){
		// Rebuilds the pool as a fraction of StartingLife and puts up to 100 in life: StartingLife
		// 200 at 0.75 gives life 100, armor 50; at 0.4 gives life 80, armor 0.
		CombineLife = StartingLife * rat;
		if(CombineLife > 100){
			life = 100;
			armor = CombineLife - 100;
		}
		else{
			life = CombineLife;
			armor= 0;
		}
	}

	public virtual void SetArmor(float arm){
		armor = arm;
		totalLife = life + armor;
		CombineLife = totalLife;
	}

    #endregion
}
