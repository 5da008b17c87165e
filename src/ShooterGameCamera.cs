/*
 * Runs a third-person follow camera for a player character or a catapult, and also sets up the
 * scene's lighting, weather, fog, audio and object pools. OnEnable (which Unity calls before
 * Start) spawns the player and projectile pools and finds the player's head bone. Start builds a
 * detached "CameraTarget" transform and picks boom distances, heights and fields of view by weapon
 * and device. Each LateUpdate restores a missing player or enemy, wears down recoil, reads look
 * input through GetInput once the game has started, and then calls CameraMovement. CameraMovement
 * hangs the camera on a boom from cPos along camDir, shortening the boom with raycasts every fifth
 * frame. Public static flags such as duck_state and run_state choose which boom settings apply.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ShooterGameCamera : MonoBehaviour
{

	/// <summary>
	/// Set in OnEnable to the head bone of the object tagged "Player"; LateUpdate skips all camera
	/// work while it is null.
	/// </summary>
	public Transform player;//In third person mode should be the head or lower on player
	private Transform cam; // The transform of the camera

	/// <summary>
	/// Root of the player object. OnEnable replaces it with the object tagged "Player", and Start
	/// uses it as the boom pivot unless the catapult is in use.
	/// </summary>
	public Transform hideidle;
	public Transform hideidleEnemy;
	public Transform playerEnemy;
	public static bool respawn;	
	/// <summary>
	/// Scaled by 10 for the boom and by 5 for run recentering, then by Time.deltaTime, to form a
	/// Lerp fraction; at 0.5 and 60 fps the boom closes about 8% of the remaining gap each frame.
	/// </summary>
	public float smoothingTime = 0.5f; //The relative speed at which the camera will catch up with the player.

	/// <summary>
	/// Vertical look limits in degrees, applied to angleV in GetInput after each input step.
	/// </summary>
	public float maxVerticalAngle = 40f;
	public float minVerticalAngle = -20f;

	/// <summary>
	/// Horizontal look limits; SetPosition resets them to -70..70, or to -225..-150 when
	/// GlobalScript.isTwoMain is set.
	/// </summary>
	public float maxHorizontalAngle = 70f;
	public float minHorizontalAngle = -70f;
	public float sensi = 1.5f;
	//angleh = horizontal ; anglev = Vertical
	public float angleH = 0;
	public float angleV = 0;
	public float initialAngleH;
	public float initialAngleV;
	public float anglev1 = 0f;
	public bool forTut = false;
	public bool done = false;
	public bool done1 = false;
	public bool done2 = false;
	/// <summary>
	/// Kept equal to the starting horizontal angle by Start and SetPosition.
	/// </summary>
	public static float tangleH = 0;
	private int i=0;

	[SerializeField]
	private Vector3 normalDirection = new Vector3( -0.8f, 0f, 0.3f); //This is the direction the camera will go if the player isn't moving Can be adjusted in the inspector.
	[SerializeField]
	private Vector3 crouchDirection = new Vector3( -0.8f, 0f, 0.3f); //This is the direction the camera will go if the player is crouching. Can be adjusted in the inspector.
	[SerializeField]
	private Vector3 runningDirection = new Vector3( -0.8f, 0f, 0.3f); //This is the direction the camera will go if the player is running. Can be adjusted in the inspector.

	[SerializeField]
	private float normalHeight = 2.5f; //The height of the camera when the player isn't crouching.
	[SerializeField]
	private float crouchHeight = 1.4f;  //The height of the camera when the player is crouching.
	/// <summary>
	/// When a raycast hits the boom, targetHeight is blended toward this value; the closer the hit,
	/// the closer to maxHeight.
	/// </summary>
	public float maxHeight = 2f; //The height of the camera if there is something immediately behind the player.
	
	public float normalDistance = 2.5f; 
	public float crouchDistance = 3.5f;
	public float runningDistance = 5f; 
	/// <summary>
	/// Lower bound used to normalize the raycast hit distance into the 0..1 height blend in
	/// CameraMovement.
	/// </summary>
	public float minDistance = 0.2f;
	public float catapultHeight = 2;  
	public float catapultDistance = 11;
	
	/// <summary>
	/// Start overwrites these defaults (60 crouched, 35 standing, lower on phones); CameraMovement
	/// copies one of them into zoomScript.maxfov each frame.
	/// </summary>
	public int maxFOVDuck;
	public int maxFOVStanding;
	public int maxFOVCatapult = 35;
	
	//For shake
	private float shake_intensity = 0;
	private float shake_decay = 0;
	private Vector3 originPosition;
	private Quaternion originRotation;

    public AudioClip multiplayerStartSound;

	private AudioClip BackGroundSounds;
	
	private GameObject soundController;
	private GameObject soundController1;
	public GameObject UniStorm;
	
	public static bool run_state;
	public static bool duck_state;
	public static bool charging_state;
	public static bool idle_state;
	
	bool followingDone = true;

	
	/// <summary>
	/// When true, the catapult is the boom pivot and CameraMovement sets distance and height
	/// directly instead of easing them.
	/// </summary>
	public bool catapult_state = false;
	public bool ballista = false;


	LayerMask mask;
	public Transform target;
	public Transform soldier;
	public Transform catapult;

	private Transform camTransform; // The transform of the camera
	private Quaternion originalSoldierRotation;
	
	/// <summary>
	/// Boom pivot: a point above the soldier from which both raycasts start and the camera is
	/// placed.
	/// </summary>
	private Vector3 cPos;
	[SerializeField]
	private float targetDistance;
	private Vector3 camDir;
	[SerializeField]
	private float targetHeight;

	private float deltaTime = 0.0f;
	/// <summary>
	/// Recoil cap: Fire adds kick only while curRecoil is below this value.
	/// </summary>
	private float maxRecoil = 1.0f;
	
	/// <summary>
	/// Recoil rate and recovery scale. LateUpdate decays curRecoil by recoilAmount times
	/// recoveryModifier per second; both the default pair (5 × 0.5) and the zoomed pair (50 × 0.05)
	/// give 2.5 per second, so a full recoil of 1 clears in 0.4 s.
	/// </summary>
	private float recoilAmount = 5f;
	
	private float recoveryModifier = 0.5f;
	
	public float zoomSensitivity = 1f;
	
	public LayerMask hitLayer;
	private GameObject arrowPoolMainObject;
	float x = 0f;
	public float y;
	zoooomcamera zoomScript;
	
	public GrayscaleEffect effectScript;
	public MotionBlur motionScript;
	
	private DamageReciever1 damageScript;
	
	public bool OnetimeHealthSound = false;
	
	public bool iPadG = false;
	
	public SoundController soundScript;
	
	private AudioSource backmusic;

    public AudioClip countDownSound;

	public static ShooterGameCamera _this;
	
	private GameObject lightnew;

	/// <summary>
	/// Look-input smoothing settings used by GetInput: a buffer of recent deltas, per-step
	/// weighting and a speed threshold for acceleration.
	/// </summary>
	private Vector2 MouseSensitivity = new Vector2(0.75f, 0.75f);
	private int MouseSmoothSteps = 20;
	private float MouseSmoothWeight = 0.5f;
	private bool MouseAcceleration = true;
	private float MouseAccelerationThreshold = 0.4f;
	private Vector2 m_MouseMove = Vector2.zero;
	private List<Vector2> m_MouseSmoothBuffer = new List<Vector2>();
	/// <summary>
	/// Holds the screen width by the end of Start; GetInput scales look deltas by 1920/Screenfac,
	/// so a 960-pixel-wide screen turns twice as far per unit of input as a 1920-pixel one.
	/// </summary>
	private float Screenfac = 0f;
	private FirstAnimatorEnemy FAE;
	
	public float sensiFactor=1f;

	public static Vector3 respawnPos;
	
	public static bool respawnEnemy = false;

	private Vector3 startingPosition;
	private float curRecoil;
	public Transform TargetTransform;
	public Transform MissileTransform;
	public float speed = 2f;

	// Use this for initialization
	void Awake ()
	{
		// Stops the SoundAnima object's audio if it is still playing when this camera wakes, then
		// attaches a pausebutton component.
		GameObject so = GameObject.Find("SoundAnima");
		if (so != null)
		{
			AudioSource aud = so.GetComponent<AudioSource>();
			if (aud.isPlaying)
			{
				aud.Stop();
			}
		}

		gameObject.AddComponent<pausebutton>();
	}
	public Quaternion rot;
	public Quaternion rot2;
	public GameObject g=null,g1=null;
	void Start ()
	{
		if(!SceneLoader.isLowerEndDevice)
		{
			QualitySettings.shadowDistance = 30f;
			RenderSettings.ambientLight = new Color(1,1,1,1);
		}
		else
		{
			RenderSettings.ambientMode = UnityEngine.Rendering.AmbientMode.Trilight;
			RenderSettings.ambientGroundColor = new Color(0.25f,0.2f,0.1f);
			RenderSettings.ambientSkyColor = new Color(1f,1f,1f);
			RenderSettings.ambientEquatorColor = new Color(1f,1f,1f);
		}
		
		// Adds a water ambience object for three single-player game types only.
		if(PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEighteen || PlayGameType.singlePlayGameType == SinglePlayGameType.TypeFourteen || PlayGameType.singlePlayGameType == SinglePlayGameType.TypeTen)
		{
			g = Instantiate(Resources.Load("1env/Common_Prefabs/WaterSoundObj"), transform.position, rot) as GameObject;
		}

		#region For instantiating player according to weapon selected
		// The catapult weapon forces catapult mode. The prefab index is the grid selection plus
		// one, and the base is moved onto the scene's "catapult_baseNew" marker, which is then
		// destroyed.
		if(PlayGameType.singlePlayWeapon == SinglePlayWeapon.Catapult)
		{
			catapult_state = true;
			ballista = true;
		}

		if(catapult_state)
		{
			int weap = GlobalScript.selectionGridCatapultInt+1;
			GameObject catapultTemp = Instantiate(Resources.Load("catapult/catapult_"+weap)) as GameObject;
			catapultTemp.name = "catapult_inuse";
			catapult = catapultTemp.transform;
			GameObject catapultBase = Instantiate(Resources.Load("catapult/catapult_base_"+weap)) as GameObject;

			GameObject sample = GameObject.Find("catapult_baseNew");
			catapultBase.transform.position = sample.transform.position;

			Destroy(sample);
		}

		respawnEnemy = false;
		#endregion
		
		// Static handle to the active camera instance.
		_this = this;
		
		iPadG = true;

		// These assignments override whatever values were set in the inspector.
		maxFOVDuck = 60;
		maxFOVStanding = 35;
		
		run_state = false;
		duck_state = true;
		
		tangleH = 0;
		
		gameObject.GetComponentInChildren<Camera>().farClipPlane = 6000f;
		
		gameObject.GetComponentInChildren<Camera>().nearClipPlane = 1f;
		
		/*******************************************START BACKGROUND SOUNDS********************************************/
		string clipname = "Backgroundmusic";
		// Random.Range with integer bounds excludes the upper bound, so this picks one of
		// Backgroundmusic1 to Backgroundmusic3.
		clipname += Random.Range(1, 4); 
		Debug.Log("CLIP NAME "+clipname);
		BackGroundSounds = Resources.Load("Sounds/"+clipname) as AudioClip;
		// The coroutine waits for the splash screen to clear before any music plays.
		StartCoroutine(PlayBackGroundSound());
		
		// Weather is skipped for environments four and five and for multiplayer level two. Low-end
		// devices get the low-quality prefab unless they are flagged as higher-end Android. The
		// result is placed at the first feature position of the scene's playertype.
		if(PlayGameType.environmentType != EnvironmentType.EnvironmentFour && PlayGameType.environmentType != EnvironmentType.EnvironmentFive 
		   && PlayGameType.multiPlayLevel != MultiPlayLevel.LevelTwo)
		{
			if(SceneLoader.isLowerEndDevice)
			{
				bool lowestEnd = true;
				
				if(SceneLoader.isAndroidHeigherEnd)
					lowestEnd = false;
			
				if(lowestEnd)
				{
					UniStorm = Instantiate(Resources.Load("UniStormMobileLow")) as GameObject;
				}
				else
				{
					UniStorm = Instantiate(Resources.Load("UniStormMobile")) as GameObject;
				}
			}
			else
			{
				UniStorm = Instantiate(Resources.Load("UniStormMobile")) as GameObject;
			}

			UniStorm.transform.position = GameObject.FindObjectOfType<playertype>().position_features[0].positions.position;
		}
		/**************************************************************END*****************************************************************/
		
		/******************************************START FOG CONFIGURATION*************************************************/
		if(BIOMenu.gameType == GameType.SinglePlayer)
		{
				// Reads the fog type as an integer from column 7 of the CSV row for the current
				// level; multiplayer always uses LB fog.
				FogConfiguration.FogConfigAccToLevelType((FogType)System.Convert.ToInt32(Constant.CSVConfigurationLoading[GlobalScript.level][0][7]));
		}
		else
		{
			FogConfiguration.FogConfigAccToLevelType(FogType.LB);
		}
		/**************************************************END******************************************************/
		
		if(BIOMenu.gameType == GameType.SinglePlayer)
		((GameObject) new GameObject("ScoreSingle")).AddComponent<ScoreSinglePlayer>();  // singleplayer ScorE
		
		transform.gameObject.AddComponent<GUIText>();
		HUDFPS hfps = transform.gameObject.AddComponent<HUDFPS>();
		hfps.enabled=true;
		
		// The instantiated SoundController takes this object's AudioSource as its background music
		// and is parented to the camera.
		soundController = Instantiate(Resources.Load("SoundController")) as GameObject;
		soundScript = soundController.GetComponent<SoundController>();
		soundScript.BackGroundMusic = GetComponent<AudioSource>();
		
		soundController.transform.parent = transform;
		
		//For sound spacialization
		GetComponent<AudioSource>().dopplerLevel=0;
		GetComponent<AudioSource>().maxDistance=5000000;
		GetComponent<AudioSource>().rolloffMode=AudioRolloffMode.Linear;
		
		gameObject.GetComponent<AudioListener>().enabled=false;
		
		//Play background sound - soundscript is inturn variable to the sound controller and that controller function is as below
		soundController.GetComponent<SoundController>().start();
		
		//Initializng the sound through GameObject
		soundController1 = Instantiate(Resources.Load("d_missionstart")) as GameObject;
		soundController1.transform.parent = transform;
		soundController1.transform.position = transform.position;

		if(!SceneLoader.isLowerEndDevice)
		{
			GameObject sBAEx = Instantiate(Resources.Load("SoundBackgroundExtra")) as GameObject;
			sBAEx.transform.parent = transform;
			sBAEx.transform.localPosition = Vector3.zero;
		}
		
		#region For CameraZoom Effect
		// iPadG was set true above, so single-player games always get the grayscale and motion
		// blur effects, added in a disabled state.
		if(iPadG)
		{
			if(BIOMenu.gameType == GameType.SinglePlayer)
			{
				effectScript = Camera.main.gameObject.AddComponent<GrayscaleEffect>();
				effectScript.shader = Resources.Load("shader/GrayScaleEffect") as Shader;
				effectScript.enabled = false;
				
				motionScript = Camera.main.gameObject.AddComponent<MotionBlur>();
				motionScript.shader = Resources.Load("shader/MotionBlur") as Shader;
				motionScript.blurAmount = 0.5f;
				motionScript.enabled = false;
			}
		}
		#endregion
		#region Initialisations
		cam = transform;
		anglev1 = 0;
		// Look angles start from the inspector's initial values.
		angleH = initialAngleH;
		angleV = initialAngleV;
		tangleH = angleH;
		zoomScript  = gameObject.GetComponent <zoooomcamera>();
		camTransform = transform;
		#endregion
		#region Soldier & Target
		soldier = hideidle;
		if(catapult_state) 
			soldier = catapult;
		
		// The target is left unparented so that its rotation comes only from angleH and angleV,
		// not from the soldier's rotation; it starts 0.65 above the pivot.
		GameObject go = new GameObject("CameraTarget");
		go.transform.position = soldier.position + new Vector3(0,0.65f,0);
		go.transform.rotation = soldier.rotation;
		target = go.transform;
		go.transform.parent = null;
		
		originalSoldierRotation = soldier.rotation;
		#endregion
		targetDistance = normalDistance;
		
		cPos = soldier.position + new Vector3(0,normalHeight,0);
		
		Screenfac = UnityEngine.Screen.dpi == 0f? 130f : UnityEngine.Screen.dpi;
		// This width value replaces the dpi-based value assigned on the line above.
		Screenfac = UnityEngine.Screen.width;
		#region initi diff player view camera on type of weapon device
		
		// Spear settings come first so that the phone branch below can override distance and
		// height again.
		if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Spear) 
        {
            normalDistance = 3f;
            normalHeight = 2.62f;

            normalDirection.x = -6.42f;

            crouchDirection.x = -6.42f;
            runningDirection.x = -6.42f;
        } 
        if (SceneLoader.isPhone)
        {
            // Weapon enum value 0 is also the one that gets ArrowPoolScript in OnEnable; on phones
            // it gets wider crouched framing and a longer running boom.
            if ((int)PlayGameType.singlePlayWeapon == 0)
            {
                maxFOVDuck = 45;
                maxFOVStanding = 15;
                normalDistance = 5.5f;
                normalDirection.x = -2.24f;
                crouchDirection.x = -1.62f;
                runningDirection.x = -2.5f;
                runningDistance = 7f;
                crouchDistance = 3.91f;
            }
            else if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Spear)
            {
                maxFOVDuck = 45;
                maxFOVStanding = 20;
                normalDistance = 5f;
                normalHeight = 2.5f;
            }
            else if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Catapult)
            {
                maxFOVCatapult = 20;
                catapultDistance = 18f;

                catapultHeight = 2.4f;
            }
        }
		
		// Sensitivity factor ends at 1.6 on phones, 0.9 for the catapult, and 1.5 for the catapult
		// on phones, because later assignments win.
		if (SceneLoader.isPhone)
		{ 
			sensiFactor=1.6f;
		}

		if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Catapult)
			sensiFactor = 0.9f;

		if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Catapult)
		if(SceneLoader.isPhone)
		{
		sensiFactor = 1.5f;
		}
		#endregion
	}
	
	/// <summary>
	/// Unity calls this before Start on the first enable, so the player and pools exist by the time
	/// Start reads hideidle.
	/// </summary>
	void OnEnable()
	{
		if(PlayGameType.singlePlayWeapon == SinglePlayWeapon.Catapult)
			catapult_state = true;
		// Spawns the player when multiPlayType is value 0 or no player is assigned. The armor
		// index is the selection plus one, capped at 8, so the prefabs used are Player_1 to
		// Player_8.
		if((int)PlayGameType.multiPlayType == 0 || hideidle == null)
		{
			if(hideidle==null)
			{
				int armor = GlobalScript.selectionGridArmorInt + 1;
				if (armor > 8)
					armor = 8;
                GameObject hide1 = Instantiate(Resources.Load("Player_" + armor)) as GameObject;
				hide1.name="hide idle2";
			}
			// Catapult levels load only the ballista and enemy-arrow pools their game type needs,
			// and blood effects are skipped on low-end devices.
			if(catapult_state)
			{
				if(PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEleven)//for level 11 bali attack
				{
					GameObject ballistaArrowPool = Instantiate(Resources.Load("BallistaArrowPool")) as GameObject;
					ballistaArrowPool.name = "BallistaArrowPool";
				}

				if(PlayGameType.singlePlayGameType == SinglePlayGameType.TypeTwelve || PlayGameType.singlePlayGameType == 
				   	SinglePlayGameType.TypeThirteen || PlayGameType.singlePlayGameType == SinglePlayGameType.TypeFourteen )
				{
					GameObject arrowPoolEnemy =  Instantiate(Resources.Load("ArrowPoolEnemy")) as GameObject;
					arrowPoolEnemy.name = "ArrowPoolEnemy";

					//Blood effect pool
					if(!SceneLoader.isLowerEndDevice)
					{
						GameObject bloodBool = Instantiate(Resources.Load("BloodEffectPool")) as GameObject;
						bloodBool.name = "BloodEffectPool";
					}

					GameObject ARROWZEPOOLEEX = Instantiate(Resources.Load("ArrowExplosionPool")) as GameObject;
					ARROWZEPOOLEEX.name = "ArrowExplosionPool";
				}
			}
			
			if(!catapult_state)
			{
				//Arrow Related
				if((int)PlayGameType.singlePlayWeapon == 0)
				{
					GameObject arrowPoolScript = Instantiate(Resources.Load("ArrowPoolScript")) as GameObject;
					arrowPoolScript.name = "ArrowPoolScript";
				}
				
				if(PlayGameType.singlePlayGameType == SinglePlayGameType.TypeFifteen)//for level 15 bali attack
				{
					GameObject ballistaArrowPool = Instantiate(Resources.Load("BallistaArrowPool")) as GameObject;
					ballistaArrowPool.name = "BallistaArrowPool";
				}
				
					// Non-catapult play always gets the enemy arrow and explosion pools, whatever
					// the game type.
					GameObject arrowPoolEnemy =  Instantiate(Resources.Load("ArrowPoolEnemy")) as GameObject;
					arrowPoolEnemy.name = "ArrowPoolEnemy";

				//Blood effect pool
				if(!SceneLoader.isLowerEndDevice)
				{
					GameObject bloodBool = Instantiate(Resources.Load("BloodEffectPool")) as GameObject;
					bloodBool.name = "BloodEffectPool";
				}

					GameObject ARROWZEPOOLEEX = Instantiate(Resources.Load("ArrowExplosionPool")) as GameObject;
					ARROWZEPOOLEEX.name = "ArrowExplosionPool";

				if(BIOMenu.gameType == GameType.MultiPlayer)
				{
					GameObject arrowPoolEnemyMainBot = Instantiate(Resources.Load("ArrowPoolEnemyMainBot")) as GameObject;
					arrowPoolEnemyMainBot.name = "ArrowPoolEnemyMainBot";
				}
			}
		}			

		// Requires an object tagged "Player"; the head bone path must match that rig's hierarchy,
		// or Find returns null and the .transform access throws.
		hideidle = GameObject.FindGameObjectWithTag("Player").transform;
		player = hideidle.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head").transform;

		// With AI bots in multiplayer, the enemy is spawned from the bot's armor index if it is
		// missing, and its neck bone and root are cached.
		if(BIOMenu.gameType == GameType.MultiPlayer && GlobalScript.isAIBot)
		{
			if(GlobalScript.level > 2 || (int)PlayGameType.multiPlayType == 0)
			{
				if(hideidleEnemy == null)
				{
					Debug.Log("<color=brown>MainBotGunConfig.ArmorIndex =</color>"+MainBotGunConfig.ArmorIndex);
					GameObject player2 = Instantiate(Resources.Load("Multiplayer_T1/hide idle2Enemy_"+MainBotGunConfig.ArmorIndex)) as GameObject;
					player2.name = "hide idle2Enemy";
					FAE = GameObject.Find("hide idle2Enemy").GetComponent<FirstAnimatorEnemy>();
				}		
			}
		
			playerEnemy = GameObject.Find("hide idle2Enemy/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck").transform;
			hideidleEnemy = GameObject.Find("hide idle2Enemy").transform;
		}

	}

	//To handle the setting for back ground music
	IEnumerator PlayBackGroundSound()
	{
		// Waits each frame until the loader's splash object is gone.
		backmusic = transform.GetComponent<AudioSource>();
		
		while(SceneLoader.Instance.splash != null)
		{
			yield return null;
		}
		
        // In multiplayer-enemy mode a start sound loops until the match begins, followed by a
        // 2-second gap. Loop stays true on this path, so the background clip that follows also
        // loops.
        if (GlobalScript.ismultiplayerEnemy)
        {
			backmusic.clip = multiplayerStartSound;
            backmusic.loop = true;
            backmusic.Play();

            while (!GlobalScript.gameStartedMulti)
                yield return null;

            backmusic.Stop();
            yield return new WaitForSeconds(2f);
        }
		
		backmusic.clip=BackGroundSounds;
		backmusic.Play();
	}
	
	public void PlayCoundDownSound()
	{
		// Only swaps the clip; the source does not start playing from this call.
		transform.GetComponent<AudioSource>().clip = countDownSound;
	}
	
	/// <summary>
	/// Switches to multiplayer-enemy mode. It resets the static animation ranges and wave counts,
	/// then centers the horizontal look range: the midpoint of -70 and 70 gives 0. With isTwoMain
	/// the range -225..-150 is centered at -180, which faces the opposite way.
	/// </summary>
	public void SetPosition()
	{
		GlobalScript.ismultiplayerEnemy = true;
		
		FirstAnimatorScript.tmax = 1;
		FirstAnimatorScript.tmin = 0;
		
		RemoteAiControl.tmax = 1;
		RemoteAiControl.tmin = 0;
		
		levelwavescript.no_of_wave = 20;
		levelwaveEnemy.no_of_wave = 20;
		
		
		minHorizontalAngle = -70;
		maxHorizontalAngle = 70;
		
		initialAngleH = (maxHorizontalAngle + minHorizontalAngle) / 2;
		
		if(GlobalScript.isTwoMain)
		{
			minHorizontalAngle = -225;
			maxHorizontalAngle = -150;
			
			initialAngleH = -180;
			
			tangleH = initialAngleH;
			angleH = initialAngleH;
			
			angleV = initialAngleV;
			
			if(g1 != null) 
				g1.transform.rotation = Quaternion.Euler(new Vector3(-37f,180f,-6f));
		}
		else
		{
			tangleH = initialAngleH;
			angleH = initialAngleH;
			angleV = initialAngleV;
		}
	}
	
	public void Shake (float intensity)
	{
		// Intensity is limited to 0..0.1 and the current pose is saved as the shake origin.
		intensity = Mathf.Clamp(intensity, 0.00f, 0.1f);
		
		originPosition = this.transform.position;
		originRotation = this.transform.rotation;
		shake_intensity = intensity;
		shake_decay = 0.002f;
	}
	
	/// <summary>
	/// Lifts the camera 2 units, then each frame moves a look point toward TargetTransform at
	/// speed×6 units per second (12 by default) and aims at it. The target position is re-read
	/// every frame, so the loop ends only within 0.5 of its current position.
	/// </summary>
	IEnumerator lookAtHeli(Vector3 current, Vector3 targetPos) // Required
	{
		transform.position=camTransform.position+transform.up*2;
		
		float mag = 0;
		mag = (targetPos - current).magnitude;
	  	
		while(mag > 0.5f)
		{

			targetPos = TargetTransform.position;
			current = Vector3.MoveTowards(current, targetPos,Time.deltaTime * speed*6);
			mag = (targetPos - current).magnitude;
			transform.LookAt(current);
			yield return 0;
		}

		transform.LookAt(targetPos);
		
		yield return new WaitForSeconds(4.0f);
	}
	
	/// <summary>
	/// Slides the look point back to backPos, then restores the field of view and clears the
	/// tutorial flags here and on the scene's rotatespine. Setting done2 true stops CameraMovement
	/// from starting the heli look again.
	/// </summary>
	IEnumerator getNormal(Vector3 backPos, Vector3 curPos, float curFov, float backfov, float speed) // Required
	{
		float mag = (curPos - backPos).magnitude;
		while(mag > 0.5f)
		{
				curPos = Vector3.MoveTowards(curPos, backPos,Time.deltaTime * speed);
			mag = (curPos - backPos).magnitude;
			transform.LookAt(curPos);
			yield return 0;
		}
		
		GetComponentInChildren<Camera>().fieldOfView = backfov;
		transform.LookAt(backPos);
		forTut = false;
		done = false;
		done1 = true;
		done2 = true;

		(GameObject.FindObjectOfType(typeof(rotatespine)) as rotatespine).fortut = false;
		
		yield return 0;
	}

	public void CameraMovement()
	{
		if(!forTut)
		{
			float dist = 0;
			float height = 0;
			// Crouching copies crouch z into runningDirection, so a run started from a crouch
			// keeps the crouch side offset.
			if(duck_state)
			{
				zoomScript.maxfov = maxFOVDuck;
				runningDirection.z = crouchDirection.z;
				camDir = crouchDirection.x*target.forward + crouchDirection.z*target.right;
				height = crouchHeight;
				dist = crouchDistance;
				
				// On non-phone devices, steep pitch shortens the boom. For example, angleV 20
				// gives 3 − 1 = 2 and angleV −20 gives 3 + (−1) = 2. Between −10 and 10 the mode
				// distance (3.5 crouched) applies, so the length jumps at ±10.
				if(!SceneLoader.isPhone)
				{
					if(angleV > 10)
					{
						dist = 3 - 0.05f*angleV;
					}
					else if(angleV < -10)
					{
						dist = 3 + 0.05f*angleV;
					}
				}
				
				// While running, easing is left to the run block below so the two do not pull in
				// different directions.
				if(!run_state)
				{
					targetDistance = Mathf.Lerp(targetDistance,dist,10f*smoothingTime * Time.deltaTime);
					targetHeight = Mathf.Lerp(targetHeight,height,10f*smoothingTime * Time.deltaTime);
				}
			}
			else
			{
				zoomScript.maxfov = maxFOVStanding;
				
				camDir = normalDirection.x*target.forward + normalDirection.z*target.right;
				height = normalHeight;
				dist = normalDistance;
				if(!SceneLoader.isPhone)
				{
					if(angleV > 10)
					{
						dist = 3 - 0.05f*angleV;
					}
					else if(angleV < -10)
					{
						dist = 3 + 0.05f*angleV;
					}
				}


				if(!run_state)
				{
					targetDistance = Mathf.Lerp(targetDistance,dist,10f*smoothingTime * Time.deltaTime);
					targetHeight = Mathf.Lerp(targetHeight,height,10f*smoothingTime * Time.deltaTime);
				}
				else
				{
					runningDirection.z = normalDirection.z;
				}
			}
			
			// Catapult mode snaps distance and height with no easing and reuses the crouch
			// direction.
			if(catapult_state)
			{
				zoomScript.maxfov = maxFOVCatapult;
				camDir = crouchDirection.x * target.forward + crouchDirection.z * target.right;
				height = catapultHeight;
				dist = catapultDistance;

				targetDistance = dist;
				targetHeight = height;
			}

			// Run settings are applied last, so they override crouch and normal values for
			// direction, height and distance.
			if(run_state)
			{
				camDir = runningDirection.x*target.forward + runningDirection.z*target.right;
				height = normalHeight;
				if(SceneLoader.isPhone)
				{
                    height = 2.1f;
				}
				dist = runningDistance;
				targetDistance = Mathf.Lerp(targetDistance,dist,10f*smoothingTime * Time.deltaTime);
				targetHeight = Mathf.Lerp(targetHeight,height,10f*smoothingTime * Time.deltaTime);
			}
			
			camDir = camDir.normalized;
			// The pivot sits targetHeight above the soldier and one unit behind the target's
			// facing, except for the catapult.
			cPos = soldier.position + new Vector3(0,targetHeight,0) + (catapult_state?new Vector3(0,0,0):target.forward*-1);
			
			// Raycasts run only every fifth frame. The first raises the camera as a hit gets
			// nearer, and the second trims the boom just short of whatever it hits.
			if(Time.frameCount % 5 == 0)
			{
				RaycastHit hit;
			
				// Bump the camera closer to the player if something has collided with the camera-boom.
				if(Physics.Raycast(cPos, camDir, out hit, targetDistance + 0.2f, hitLayer))
				{
					{
						// Maps the hit into 0..1 between minDistance and the full boom. For
						// example, a hit at 1.6 with minDistance 0.2 and targetDistance 3.5 gives
						// (1.5 − 0.2) / 3.3 ≈ 0.39, so the height moves about 61% of the way to
						// maxHeight. The pivot is then rebuilt without the behind offset.
						float h = hit.distance - 0.1f;
						h -= minDistance;
						h /= (targetDistance - minDistance);
						
						// Raise the height of the camera if something has collided with the camera-boom.
						targetHeight = Mathf.Lerp(maxHeight, targetHeight, Mathf.Clamp(h, 0.0f, 1.0f));
						cPos = soldier.position + new Vector3(0,targetHeight,0);
					}
				}
				
				if(Physics.Raycast(cPos, camDir, out hit, targetDistance + 0.2f, hitLayer))
				{
					{
						targetDistance = hit.distance - 0.1f;
					}
				}
			}
			
			// The look point is shifted sideways by the boom's right-hand component, so the camera
			// looks straight ahead past the player instead of at the pivot.
			Vector3 tang = cPos;
			if(!catapult_state)
				tang += target.right * Vector3.Dot(camDir * targetDistance, target.right);
			
			camTransform.position = cPos + camDir * targetDistance;
			Vector3 ne = tang;
			camTransform.LookAt(ne);
			
			// The target is updated after the camera is placed, so the new angles shape the boom
			// on the next frame.
			target.position = cPos;
			target.rotation = Quaternion.Euler(angleV,angleH,0);
		}
		else if(!done2)
		{
			// On the first tutorial frame this starts the heli look, moves the target to a point
			// 15 units toward TargetTransform and sets both angles to −14; later frames do nothing
			// until getNormal sets done2.
			Vector3 targPo = getFinalPos();
			if(!done)
			{
				startingPosition = camTransform.position+camTransform.forward*15;
				StartCoroutine(lookAtHeli(camTransform.position+camTransform.forward*15,targPo));
				done =true;
				target.position = targPo;
				cPos = targPo;
				angleH = -14f;
				angleV = -14f;
			}
		}
	}

	public Vector3 getFinalPos()
	{
		// A temporary object placed at the camera and aimed at TargetTransform gives the point 15
		// units along that line; the helper is destroyed once the point is computed.
		GameObject helper = new GameObject();
		helper.transform.position = transform.position;
		Vector3 lookPos = TargetTransform.position;
		helper.transform.LookAt(lookPos);
		Vector3 finalPos = helper.transform.position + helper.transform.forward*15;
		Destroy(helper);
		return finalPos;
	}

	public void LateUpdate()
	{
		// If the player object is gone, a new one is spawned with the capped armor index and this
		// frame's camera update is skipped.
		if(!hideidle)
		{
			int armor = GlobalScript.selectionGridArmorInt + 1;
			if (armor > 8)
				armor = 8;
            GameObject hide1 = Instantiate(Resources.Load("Player_" + armor)) as GameObject;
			hide1.name="hide idle2";

			player = GameObject.Find("hide idle2/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck").transform;
			hideidle = GameObject.Find("hide idle2").transform;
			return;
		}


		// Reactivates the enemy after a death when respawn is flagged, re-caches its transforms
		// and clears the died flag so this runs once per death.
		if(FirstAnimatorEnemy.respawnEnemy &&FirstAnimatorEnemy.died && GlobalScript.ismultiplayerEnemy)
		{
			GameObject e = hideidleEnemy != null ? hideidleEnemy.gameObject : GameObject.Find("hide idle2Enemy");
			e.SetActive(true);
			playerEnemy = GameObject.Find("hide idle2Enemy/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck").transform;
			hideidleEnemy = GameObject.Find("hide idle2Enemy").transform;

			FirstAnimatorEnemy.died = false;
		}

		if(!hideidleEnemy && GlobalScript.ismultiplayerEnemy && GlobalScript.isAIBot)
		{
			Debug.Log("<color=brown>MainBotGunConfig.ArmorIndex =</color>"+MainBotGunConfig.ArmorIndex);
			GameObject player2 = Instantiate(Resources.Load("Multiplayer_T1/hide idle2Enemy_"+MainBotGunConfig.ArmorIndex)) as GameObject;
			player2.name = "hide idle2Enemy";
			FAE = GameObject.Find("hide idle2Enemy").GetComponent<FirstAnimatorEnemy>();
			playerEnemy = GameObject.Find("hide idle2Enemy/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck").transform;
			hideidleEnemy = GameObject.Find("hide idle2Enemy").transform;
			return;
		}
		
		if(GameOverScript.gameOver)
			return;
		
		// A zero delta or time scale (paused) skips the frame, as does a missing head bone.
		if (Time.deltaTime == 0 || Time.timeScale == 0.0f || player == null)
		    return;
		deltaTime = Time.deltaTime;
		// Recoil wears off at recoilAmount × recoveryModifier per second and never goes below 0.
		curRecoil = Mathf.Max(0f, curRecoil - recoilAmount * recoveryModifier * Time.deltaTime);
		
		// Spine rotation is turned off while crouching or running and on while idle or charging;
		// in other states it is left as it is.
		if (duck_state || run_state)
		{
			hideidle.GetComponent<rotatespine>().enabled = false;
		}
		else if (idle_state)
		{
			hideidle.GetComponent<rotatespine>().enabled = true;
		}
		else if (charging_state)
		{
			hideidle.GetComponent<rotatespine>().enabled = true;
		}
		
		if(GameOverScript.gameStart)
		{
			GetInput();
		}
		
		CameraMovement();
	}
	
	void GetInput()
	{
		if(run_state)
		{
			// Running eases the look back toward the initial angles at 5 × smoothingTime per
			// second.
			angleH = Mathf.Lerp(angleH,initialAngleH,5f*smoothingTime * Time.deltaTime);
			angleV = Mathf.Lerp(angleV,initialAngleV,5f * smoothingTime * Time.deltaTime);
		}
		
		// UIToolkit.status marks a fresh drag delta; it is cleared at the end so each delta is
		// applied once.
		if(UIToolkit.status && !forTut)
		{
			m_MouseMove.x = UIToolkit.angleH1;
			m_MouseMove.y = UIToolkit.angleV1;
			
			MouseSmoothSteps = Mathf.Clamp(MouseSmoothSteps,  1, 20);
    		MouseSmoothWeight = Mathf.Clamp01(MouseSmoothWeight);

			//Remove the oldest entry
	        while (m_MouseSmoothBuffer.Count > MouseSmoothSteps)
	            m_MouseSmoothBuffer.RemoveAt(0);

	        // After this add, the buffer holds up to MouseSmoothSteps + 1 entries.
	        m_MouseSmoothBuffer.Add(m_MouseMove);
	
	        float factor = 1.0f;
	        Vector2 weightedAverageVec = Vector2.zero;
	        float sum = 0f;
	        // Walks from the newest entry down to index 1. Each step scales the weight by
	        // MouseSmoothWeight/(Δt × 30): at 30 fps with weight 0.5 the weights are 1, 0.5, 0.25
	        // and so on.
	        for (int i = m_MouseSmoothBuffer.Count - 1; i > 0; i--)
	        {
	            weightedAverageVec += m_MouseSmoothBuffer[i] * factor;
	            sum += 1.0f * factor;
	
	            factor *= MouseSmoothWeight / (Time.deltaTime * 30f);
	        }
	
	        // Make sure the sum is at least 1 to avoid divisions by 0
	        sum = Mathf.Max(1f, sum);
	        
	        Vector2 inputMove = NaNSafeVector2(weightedAverageVec / sum, new Vector2(0, 0));

	        // Calculate the acceleration coefficient according to the smoothed mouse position
	        float accelerationCoef = 0f;
	        float mouseAbsX = Mathf.Abs(inputMove.x);
	        float mouseAbsY = Mathf.Abs(inputMove.y);
	        if (MouseAcceleration)
	        {
	            // Acceleration is the smoothed speed normalized to 30 fps; values at or below 0.4
	            // add nothing.
	            accelerationCoef = Mathf.Sqrt(mouseAbsX * mouseAbsX + mouseAbsY * mouseAbsY) /
	            (Time.deltaTime * 30f);
	            accelerationCoef = (accelerationCoef <= MouseAccelerationThreshold) ? 0f : accelerationCoef;
	        }

			if(zoooomcamera.isZoomed)
			{
				if(SceneLoader.isPhone)
				{
					zoomSensitivity = 0.3f;
				}
				else
				{
					zoomSensitivity = 0.6f;
				}
			}
			else
			{
				if(SceneLoader.isPhone)
				{
					zoomSensitivity = 0.8f;
				}
				else
				{
					zoomSensitivity = 1f;
				}
			}

			// With default settings, not zoomed, on a desktop and a 1920-pixel-wide screen, each
			// unit of input turns 0.75 × 0.01 × 1 × 1.2 = 0.009 degrees.
			angleH += inputMove.x * ((MouseSensitivity.x + accelerationCoef) * 0.01f * zoomSensitivity*1.2f*1920f/Screenfac);
			angleH = Mathf.Clamp(angleH, minHorizontalAngle, maxHorizontalAngle);
			
			angleV -= inputMove.y * ((MouseSensitivity.y + accelerationCoef) * 0.01f * zoomSensitivity*1.2f*1920f/Screenfac);
			
			angleV = Mathf.Clamp(angleV, minVerticalAngle, maxVerticalAngle);

			UIToolkit.status = false;
		}
		// While zoomed, a slow sine sway is added to both angles, scaled by the drag sensitivity
		// setting.
		if(zoooomcamera.isZoomed)
		{
			angleV += Mathf.Sin(Time.time) * (Time.smoothDeltaTime*0.125f) * (0.5f+SettingsLanlerio.dragSensitivity);
			angleH += Mathf.Sin(Time.time*0.5f) * (Time.smoothDeltaTime*0.125f) * (0.5f+SettingsLanlerio.dragSensitivity);		
		}
	}
	
  	/// <summary>
  	/// Any NaN component is replaced by the matching component of prevVector.
  	/// </summary>
  	public Vector2 NaNSafeVector2(Vector2 vector, Vector2 prevVector)
    {
        vector.x = double.IsNaN(vector.x) ? prevVector.x : vector.x;
        vector.y = double.IsNaN(vector.y) ? prevVector.y : vector.y;
        return vector;
    }
	
	public void Fire()
	{
		// Zoomed shots kick ten times harder per call and recover at a tenth of the rate.
		if(zoooomcamera.isZoomed)
		{
			recoilAmount = 50f;
			recoveryModifier = 0.05f;
		}
		else
		{	
			recoilAmount = 5f;
			recoveryModifier = 0.5f;
		}
		// Recoil adds up only until curRecoil reaches maxRecoil; LateUpdate wears curRecoil down
		// again, so shots kick once more after a pause in firing.
		if (maxRecoil > curRecoil)
		{
			// Kick is frame-rate scaled: zoomed at 60 fps, one call lifts the aim by about 50/60 ≈
			// 0.83 degrees.
			float recoil = recoilAmount * Time.deltaTime;
			angleV -= recoil;
			curRecoil += recoilAmount * Time.deltaTime;
		}
	}
}
