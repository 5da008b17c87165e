/*
 * Runs a loading screen and shared UI helper that survives scene changes. Start keeps a single
 * instance, sorts the screen into a device type and layout values held in statics, and sets
 * quality. Other code calls setParameters to request a fade, Update turns the fadeIn/fadeOut flags
 * into the fadein or fadeout coroutine, and OnGUI draws the splash, loading text, hint and a
 * progress bar. The bar's reveal is driven by loaderProgress through currentProgress and
 * guiGroupRect. fadein can load a scene and, in multiplayer, wait for a room, an opponent (or an
 * AI fallback) and a shared countdown before fading out. showMessage1 queues a modal popup drawn
 * from static state, and the remaining methods animate UI scale, show a rising alert bar, post
 * forms, read store item state and convert seconds to gems.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using UnityEngine;

public class SceneLoader : MonoBehaviour
{
	private void Start()
	{
		// Only the first instance is kept; any later copy destroys itself before it touches shared
		// static state.
		if (SceneLoader.Instance != null)
		{
			UnityEngine.Object.Destroy(base.gameObject);
			return;
		}
		SceneLoader.Instance = this;
		// Runs first so that isPhone and isLowerEndDevice are already set when the quality branch
		// further down reads them.
		this.SettingDeviceCheck();
		this.hintsloader = base.GetComponent<HintsLoader>();
		this.hintsloader.StartHints();
		Debug.Log(">> after  del & flush :" + AppPrefsNew.GetAllData());
		// The tutorial flag defaults to true when it is missing. The three tutorial values are
		// read before AppPrefsNew.Flush and written back after it, so they keep their values
		// whatever Flush does to the stored data.
		if (AppPrefsNew.GetBool("IsStartingTut", true))
		{
			bool isStartingTut = AppPrefsNew.GetBool("IsStartingTut", true);
			int tutStep = AppPrefsNew.GetInt("TutStep", 1);
			int startAnim = AppPrefsNew.GetInt("StartAnim", 0);
			AppPrefsNew.Flush();
			AppPrefsNew.SetBool("IsStartingTut", isStartingTut);
			AppPrefsNew.SetInt("TutStep", tutStep);
			AppPrefsNew.SetInt("StartAnim", startAnim);
			GlobalScript.isTutorial = true;
			RCameraTransitions.show_crosshair = true;
			CameraTransitions.startTheGame = true;
			BIOMenu.gameType = GameType.SinglePlayer;
		}
		// The popup buttons play their click through GetComponent<AudioSource>(), so a source is
		// added if the object has none.
		if (base.GetComponent<AudioSource>() == null)
		{
			base.gameObject.AddComponent<AudioSource>();
		}
		SceneLoader.fadeIn = false;
		SceneLoader.fadeOut = false;
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		// Placeholder only; fadein recomputes splashHeight from the splash texture. For 1136x640
		// this gives 640*640/1136 ≈ 360.6.
		this.splashHeight = (float)Screen.height * (float)Screen.height * 1f / (float)Screen.width;
		// Default layout centres the loading text at 92% of the height and puts the hint just
		// above the top edge. The wide-phone branches below move the text to the right side and
		// put the hint at 86% of the height.
		this.hintPosY = -(float)Screen.height * 0.04f;
		this.loadingPosX = (float)Screen.width * 0.5f;
		this.loadingPosY = (float)Screen.height * 0.92f;
		float aspectRatio = (float)Screen.width * 1f / (float)Screen.height;
		// Branches are tested in order and the first match wins. An exact 2048 width is always the
		// retina tablet whatever its aspect, and the width-plus-aspect≥1.7 tiers are tried before
		// the exact 1024 and 960 checks. For example, 1136x640 (aspect 1.775) hits the ≥854 tier,
		// 960x640 (aspect 1.5) reaches the exact-960 branch, and 1280x800 (aspect 1.6) falls to
		// the aspect≥1.6 group. A screen that matches nothing keeps the current static values.
		if (Screen.width == 2048)
		{
			SceneLoader.DEVICEFACTOR = "_ipad3";
			SceneLoader.Device_Type = DeviceResolutionType.IpadRetina;
		}
		else if (Screen.width >= 1920 && (double)aspectRatio >= 1.7)
		{
			Debug.Log(">> DeviceResolutionType.Iphone6P <<");
			SceneLoader.fontScaleToReduce = 0.13f;
			SceneLoader.DEVICEFACTOR = "_iphone6p";
			SceneLoader.Device_Type = DeviceResolutionType.Iphone6p;
			SceneLoader.reletiveWidth = 2272f;
			this.hintPosY = (float)Screen.height * 0.86f;
			this.loadingPosX = (float)Screen.width * 0.72f;
			this.loadingPosY = (float)Screen.height * 0.255f;
		}
		else if (Screen.width >= 1280 && (double)aspectRatio >= 1.7)
		{
			Debug.Log(">> DeviceResolutionType.Iphone6 <<");
			SceneLoader.DEVICEFACTOR = "_iphone6";
			SceneLoader.Device_Type = DeviceResolutionType.Iphone6;
			SceneLoader.reletiveWidth = 1136f;
			this.hintPosY = (float)Screen.height * 0.86f;
			this.loadingPosX = (float)Screen.width * 0.72f;
			this.loadingPosY = (float)Screen.height * 0.255f;
		}
		else if (Screen.width >= 854 && (double)aspectRatio >= 1.7)
		{
			Debug.Log(">> DeviceResolutionType.Iphone5 <<");
			// Font reduction depends on width: 854–999 gives 0.23, 1000–1049 gives 0.1, and 1050
			// or more leaves the value unchanged.
			if (Screen.width < 1000)
			{
				SceneLoader.fontScaleToReduce = 0.23f;
			}
			else if (Screen.width < 1050)
			{
				SceneLoader.fontScaleToReduce = 0.1f;
			}
			SceneLoader.DEVICEFACTOR = "_iphone5";
			SceneLoader.reletiveWidth = 1136f;
			SceneLoader.Device_Type = DeviceResolutionType.IphoneWide;
			this.hintPosY = (float)Screen.height * 0.86f;
			this.loadingPosX = (float)Screen.width * 0.72f;
			this.loadingPosY = (float)Screen.height * 0.255f;
		}
		else if (Screen.width == 1024)
		{
			SceneLoader.DEVICEFACTOR = "_ipad2";
			SceneLoader.Device_Type = DeviceResolutionType.Ipad;
		}
		else if (Screen.width == 960)
		{
			SceneLoader.DEVICEFACTOR = "_iphone4";
			SceneLoader.Device_Type = DeviceResolutionType.Iphone;
			SceneLoader.fontScaleToReduce = 0.13f;
			this.hintPosY = (float)Screen.height * 0.86f;
			this.loadingPosX = (float)Screen.width * 0.72f;
			this.loadingPosY = (float)Screen.height * 0.29f;
		}
		else if ((double)aspectRatio >= 1.6)
		{
			if (Screen.width >= 2000)
			{
				Debug.Log(">> DeviceResolutionType.Iphone6P_2 <<");
				SceneLoader.DEVICEFACTOR = "_iphone6p";
				SceneLoader.reletiveWidth = 2272f;
				SceneLoader.Device_Type = DeviceResolutionType.Iphone6p;
			}
			else if (Screen.width < 1000)
			{
				Debug.Log(">> DeviceResolutionType.Iphone5_2 <<");
				SceneLoader.DEVICEFACTOR = "_iphone5";
				// Only exactly 800-wide screens get an extra SUB_DEVICEFACTOR; every other screen
				// keeps its initial value.
				if (Screen.width == 800)
				{
					SceneLoader.SUB_DEVICEFACTOR = "_tizen1.6";
				}
				SceneLoader.reletiveWidth = 1136f;
				SceneLoader.fontScaleToReduce = 0.3f;
				SceneLoader.Device_Type = DeviceResolutionType.IphoneWide;
			}
			else
			{
				SceneLoader.DEVICEFACTOR = "_iphone6";
				Debug.Log(">> DeviceResolutionType.Iphone6_2 <<");
				SceneLoader.reletiveWidth = 1136f;
				SceneLoader.Device_Type = DeviceResolutionType.Iphone6;
			}
			SceneLoader.androidLowerDevice = true;
			this.hintPosY = (float)Screen.height * 0.86f;
			this.loadingPosX = (float)Screen.width * 0.72f;
			this.loadingPosY = (float)Screen.height * 0.265f;
		}
		else if ((double)aspectRatio >= 1.3)
		{
			SceneLoader.DEVICEFACTOR = "_ipad2";
			SceneLoader.Device_Type = DeviceResolutionType.Ipad;
		}
		// Any width of 1920 or more uses the _ipad3 skin, even when DEVICEFACTOR is a phone
		// suffix. fadein, loadPopup and OnGUI append this suffix to "inputskin".
		SceneLoader.skinDeviceFactor = ((Screen.width >= 1920) ? "_ipad3" : SceneLoader.DEVICEFACTOR);
		// SCALEFACTOR is 1024 divided by the screen width: 2048 gives 0.5, 1024 gives 1, and 1136
		// gives about 0.901.
		SceneLoader.SCALEFACTOR = 1024f / (float)Screen.width;
		Application.targetFrameRate = 30;
		// A value of -1 equals SleepTimeout.NeverSleep, so the screen stays on.
		Screen.sleepTimeout = -1;
		// A low-end device gets the Fast level with masterTextureLimit 2, which drops the top two
		// mip levels of every texture, unless isAndroidHeigherEnd is set. Both other paths use
		// Fastest.
		if (SceneLoader.isLowerEndDevice)
		{
			bool useLowQuality = true;
			if (SceneLoader.isAndroidHeigherEnd)
			{
				useLowQuality = false;
			}
			if (useLowQuality)
			{
				QualitySettings.currentLevel = QualityLevel.Fast;
				if (SceneLoader.isIpad2)
				{
					QualitySettings.masterTextureLimit = 2;
				}
				else
				{
					QualitySettings.masterTextureLimit = 2;
				}
			}
			else
			{
				QualitySettings.currentLevel = QualityLevel.Fastest;
			}
		}
		else
		{
			QualitySettings.currentLevel = QualityLevel.Fastest;
		}
		FacebookClientData.getInstance().CheckForFacebookSession();
		this.screenwidth = Screen.width;
		this.screenheight = Screen.height;
	}

	/// <summary>
	/// Started by Update when fadeIn is raised. Ramps alpha up, then either holds briefly and
	/// requests a fadeout (when changescene is false) or loads the requested scene while driving
	/// the progress bar. Waits use Time.realtimeSinceStartup because single-player loads set
	/// Time.timeScale to 0.
	/// </summary>
	private IEnumerator fadein()
	{
		// Re-arms the one-shot loading sound that OnGUI plays for this load.
		this.loadingSoundOnce = true;
		this.splash = DResources.Load("Menu_ipad2/Splash_ipad2_png");
		this.splashWidth = (float)Screen.width;
		// Scales the splash to the screen width while keeping its aspect ratio. For example, a
		// 1024x768 image on a 2048-wide screen gets a height of 1536.
		this.splashHeight = (float)this.splash.height / ((float)this.splash.width * 1f) * (float)Screen.width;
		// Compares the aspect ratio rounded to three decimals as text. For example, 1024x600 gives
		// 1.70666, which formats as "1.707" and so gets a full-height splash.
		if (string.Format("{0:0.000}", (float)Screen.width * 1f / (float)Screen.height).CompareTo("1.707") == 0)
		{
			this.splashHeight = (float)Screen.height;
		}
		if (SceneLoader.androidLowerDevice)
		{
			this.splashHeight = (float)Screen.height;
		}
		this.black = (Resources.Load("Menu_ipad2/SplashBg", typeof(Texture2D)) as Texture2D);
		// Exactly 800 and exactly 2560 widths use the two android skins; every other width uses
		// skinDeviceFactor. loadPopup and OnGUI repeat this same choice.
		if (Screen.width == 800)
		{
			this.inputskin = (Resources.Load("inputskin_android small") as GUISkin);
		}
		else if (Screen.width == 2560)
		{
			this.inputskin = (Resources.Load("inputskin_android big") as GUISkin);
		}
		else
		{
			this.inputskin = (Resources.Load("inputskin" + SceneLoader.skinDeviceFactor) as GUISkin);
		}
		// The loading text uses customStyles[1], so the skin needs at least two custom styles.
		this.loadinglength = this.inputskin.customStyles[1].CalcSize(new GUIContent("LOADING...")).x;
		float startTime = Time.realtimeSinceStartup;
		float duration = 0.3f;
		// Each frame adds the elapsed real time divided by 0.3, so from 0 alpha reaches 1 in about
		// 0.3 s. It can overshoot 1 on the last frame, and it starts from whatever value a stopped
		// fadeout left behind.
		while (SceneLoader.alpha < 1f)
		{
			float currentTime = Time.realtimeSinceStartup;
			SceneLoader.alpha += (currentTime - startTime) / duration;
			startTime = currentTime;
			yield return null;
		}
		// A non-empty dots string is what makes OnGUI draw the loading text and what keeps dotting
		// looping.
		this.dots = ".";
		// The hint is chosen once per fade cycle, and fadeout clears hintAssinged. hintWidth holds
		// half the text width, so OnGUI centres the hint by subtracting it from mid-screen.
		if (!this.hintAssinged)
		{
			if (BIOMenu.gameType == GameType.SinglePlayer)
			{
				this.Hint = this.hintsloader.passHint(SceneLoader.scenename);
				this.hintWidth = this.inputskin.customStyles[1].CalcSize(new GUIContent(this.Hint)).x / 2f;
			}
			else
			{
				GlobalScript.level = -1;
				// Random.Range with ints excludes its maximum, so the index runs from 0 to 9 for
				// the ten hints.
				this.enemyHintIndex = UnityEngine.Random.Range(0, this.multiPlayerHints.Length);
				this.hintWidth = this.inputskin.customStyles[1].CalcSize(new GUIContent(this.multiPlayerHints[this.enemyHintIndex])).x / 2f;
			}
			this.hintAssinged = true;
		}
		// With no scene change, the splash is held for 1 s of real time and a fadeout is
		// requested. Clearing dots hides the text and ends dotting.
		if (!SceneLoader.changescene)
		{
			float pauseEndTime = Time.realtimeSinceStartup + 1f;
			while (Time.realtimeSinceStartup < pauseEndTime)
			{
				yield return 0;
			}
			SceneLoader.fadeOut = true;
			this.dots = string.Empty;
		}
		else
		{
			GlobalScript gs = UnityEngine.Object.FindObjectOfType(typeof(GlobalScript)) as GlobalScript;
			gs.SetGunConfig();
			AppPrefsNew.Flush();
			base.StartCoroutine("dotting");
			this.loaderA = (Resources.Load("Menu_ipad2/Arrow", typeof(Texture2D)) as Texture2D);
			this.loaderW = (Resources.Load("Menu_ipad2/bulletW", typeof(Texture2D)) as Texture2D);
			this.loaderMat = (Resources.Load("Menu_ipad2/loader", typeof(Material)) as Material);
			// The bar scale is 1.4 on 2048- or 1920-wide screens and 0.7 elsewhere. The bar is
			// centred horizontally at 91% of the height, and the phone types below override this.
			float factor = (Screen.width == 2048 || Screen.width == 1920) ? 1.4f : 0.7f;
			this.loaderRect = new Rect((float)(Screen.width / 2) - 0.5f * (float)this.loaderA.width * factor, (float)Screen.height * 0.91f, (float)this.loaderA.width * factor, (float)this.loaderA.height * factor);
			// Phone types use half the ratio of the width to 1136 (1136 wide gives 0.5) and place
			// the bar around 72% of the width. It sits at 23% of the height for _iphone4 and at
			// 19% for the others. Iphone6p uses a fixed 0.9. Every other type keeps the centred
			// bar.
			switch (SceneLoader.Device_Type)
			{
			case DeviceResolutionType.Iphone:
			case DeviceResolutionType.IphoneWide:
			case DeviceResolutionType.Iphone6:
				if (SceneLoader.DEVICEFACTOR.Equals("_iphone4"))
				{
					factor = 0.5f * (float)Screen.width / 1136f;
					this.loaderRect = new Rect((float)Screen.width * 0.72f - 0.5f * (float)this.loaderA.width * factor, (float)Screen.height * 0.23f, (float)this.loaderA.width * factor, (float)this.loaderA.height * factor);
				}
				else
				{
					factor = 0.5f * (float)Screen.width / 1136f;
					this.loaderRect = new Rect((float)Screen.width * 0.72f - 0.5f * (float)this.loaderA.width * factor, (float)Screen.height * 0.19f, (float)this.loaderA.width * factor, (float)this.loaderA.height * factor);
				}
				break;
			case DeviceResolutionType.Iphone6p:
				factor = 0.9f;
				this.loaderRect = new Rect((float)Screen.width * 0.72f - 0.5f * (float)this.loaderA.width * factor, (float)Screen.height * 0.19f, (float)this.loaderA.width * factor, (float)this.loaderA.height * factor);
				break;
			}
			// The group starts at 5% of the bar width. OnGUI clips the arrow texture to this
			// group, so the group's width is the visible fill.
			this.guiGroupRect = new Rect(this.loaderRect.x, this.loaderRect.y, this.loaderRect.width * 0.05f, this.loaderRect.height);
			base.StartCoroutine("loaderProgress");
			if (SceneLoader.sceneNo > 10 && BIOMenu.gameType == GameType.SinglePlayer)
			{
				Debug.Log("enemy health calculated....");
				WeaponDetails.isEnemyHealthCalculated = false;
				WeaponDetails.enemiesHealth();
			}
			float pauseEndTime = Time.realtimeSinceStartup + 0.4f;
			while (Time.realtimeSinceStartup < pauseEndTime)
			{
				yield return 0;
			}
			// Single-player freezes time so the loaded scene does not advance while the loading
			// screen is up; time is restored further down.
			if (BIOMenu.gameType == GameType.SinglePlayer)
			{
				GameOverScript.gameStart = true;
				Time.timeScale = 0f;
			}
			if (BIOMenu.gameType == GameType.MultiPlayer && !SceneLoader.splashorbackground)
			{
				Debug.Log("lets start here .......");
				// Waits until Photon is ready. If the disconnect flag is set, it forces
				// readyToConnectToRoom true so the loop ends without yielding.
				while (!usePhoton.instance.readyToConnectToRoom)
				{
					Debug.Log("waiting.. ready to connect");
					if (usePhoton.instance.disconnectedInProgressOfConnectionMaking)
					{
						Debug.Log("breaking now... error came");
						usePhoton.instance.readyToConnectToRoom = true;
					}
					else
					{
						yield return null;
					}
				}
				yield return new WaitForEndOfFrame();
				Debug.Log("lets start now .......");
				if (!usePhoton.instance.disconnectedInProgressOfConnectionMaking)
				{
					ThreadTest.instance.StartThread();
					this.isThreadStarted = true;
				}
			}
			AsyncOperation async = null;
			// Build index 1 is loaded synchronously first, then the target is loaded
			// asynchronously by name or, failing that, by SceneLevels number. If the name is empty
			// and sceneNo is -1, only scene 1 loads and the progress loop is skipped.
			UnityEngine.SceneManagement.SceneManager.LoadScene(1);
			if (!string.IsNullOrEmpty(SceneLoader.scenename))
			{
				async = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(SceneLoader.scenename);
			}
			else if (SceneLoader.sceneNo > -1)
			{
				async = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(SceneLevels.GetLevelName(SceneLoader.sceneNo));
			}
			if (async != null)
			{
				while (async.progress < 1f)
				{
					// targetProgress is the fraction still to load; for example, an async progress
					// of 0.4 gives 0.6, and loaderProgress lowers currentProgress toward it.
					this.targetProgress = 1f - async.progress;
					yield return null;
				}
			}
			Resources.UnloadUnusedAssets();
			GC.Collect();

			// The worker thread started before the load is stopped here, whatever the connection
			// result.
			if (BIOMenu.gameType == GameType.MultiPlayer && !SceneLoader.splashorbackground)
			{
				if (this.isThreadStarted)
				{
					Debug.Log("Stop here5555555");
					ThreadTest.instance.StopThread();
					this.isThreadStarted = false;
				}
				// On a failed connection, any notification that is not a network error is
				// destroyed and replaced by a network-error popup. Time is frozen, and pressing
				// its button restarts the game.
				if (usePhoton.instance.disconnectedInProgressOfConnectionMaking)
				{
					Debug.Log("photon disconnectedInProgressOfConnectionMaking.......");
					if (NotificationScreenScript.instance && NotificationScreenScript.instance.notificationType != NotificationScreenTypes.NetworkError)
					{
						UnityEngine.Object.Destroy(NotificationScreenScript.instance.gameObject);
					}
					if (!NotificationScreenScript.instance)
					{
						GameObject notif = UnityEngine.Object.Instantiate(Resources.Load("Notification")) as GameObject;
						notif.GetComponent<NotificationScreenScript>().notificationType = NotificationScreenTypes.NetworkError;
						Time.timeScale = 0f;
						notif.GetComponent<NotificationScreenScript>().infoPopup("SORRY", "Please check your internet proxy or firewall settings.", delegate
						{
							GlobalScript.instance.RestartGame();
							UnityEngine.Object.Destroy(notif);
						});
					}
				}
				else
				{
					// Allows the bar to fill to 90% while room creation or joining and the local
					// player spawn happen.
					this.targetProgress = 0.1f;
					usePhoton.instance.createOrJoinRoom();
					MultiplayerStart multi = UnityEngine.Object.FindObjectOfType(typeof(MultiplayerStart)) as MultiplayerStart;
					multi.StartGame();
					// Waits for the local player to be shown. On a disconnect it shows the network
					// popup and leaves the loop.
					while (!usePhoton.instance.ShowPlayer)
					{
						if (usePhoton.instance.disconnectedInProgressOfConnectionMaking)
						{
							Debug.Log("breaking now.. disconnected");
							if (NotificationScreenScript.instance && NotificationScreenScript.instance.notificationType != NotificationScreenTypes.NetworkError)
							{
								UnityEngine.Object.Destroy(NotificationScreenScript.instance.gameObject);
							}
							if (!NotificationScreenScript.instance)
							{
								GameObject notif = UnityEngine.Object.Instantiate(Resources.Load("Notification")) as GameObject;
								notif.GetComponent<NotificationScreenScript>().notificationType = NotificationScreenTypes.NetworkError;
								Time.timeScale = 0f;
								notif.GetComponent<NotificationScreenScript>().infoPopup("SORRY", "There is a problem in network. Press \"CONTINUE\" to login back or check your internet connection.", delegate
								{
									GlobalScript.instance.RestartGame();
									UnityEngine.Object.Destroy(notif);
								});
							}
							break;
						}
						else
						{
							yield return null;
						}
					}
					// Timeline from this point: after 15 s the code logs every frame. After 18 s,
					// once only, room property "8" is set to false, unless the multiplayer game is
					// already over or there is no GameInstance. After 25 s the code switches to an
					// AI bot, marks the enemy as arrived and positions both characters on the
					// camera root.
					float time = Time.realtimeSinceStartup;
					bool onceDone = false;
					while (!usePhoton.instance.enemyArrived)
					{
						if (time + 25f < Time.realtimeSinceStartup && !usePhoton.instance.enemyArrived)
						{
							Debug.Log("<color=white>enemy didn't arrive</color>");
							usePhoton.instance.enemyArrived = true;
							GlobalScript.isAIBot = true;
							usePhoton.instance.timeSync = true;
							Camera.main.transform.root.GetComponent<enemy_ji>().SetPosition();
							Camera.main.transform.root.GetComponent<enemy_jiEnemy>().SetPosition();
							Debug.Log("<color=white>wait finished....s</color>");
						}
						if (time + 15f < Time.realtimeSinceStartup)
						{
							Debug.Log(">>> >>> >> 15 SEC << <<< <<<");
						}
						if (time + 18f < Time.realtimeSinceStartup && !usePhoton.instance.enemyArrived)
						{
							ExitGames.Client.Photon.Hashtable hashtable = new ExitGames.Client.Photon.Hashtable();
							hashtable.Add(string.Empty + 8, false);
							if (!WonMultiPlayer.gameOverMulti && usePhoton.instance.GameInstance != null && !onceDone)
							{
								onceDone = true;
								usePhoton.instance.GameInstance.CurrentRoom.SetCustomProperties(hashtable, null, null);
							}
							Debug.Log("<color=white>waited 18 sec....s</color>");
						}
						// A disconnect sets enemyArrived and skips the yield, so the loop ends on
						// this pass after the popup is shown.
						if (usePhoton.instance.disconnectedInProgressOfConnectionMaking)
						{
							Debug.Log("breaking now.. disconnected");
							usePhoton.instance.enemyArrived = true;
							if (NotificationScreenScript.instance && NotificationScreenScript.instance.notificationType != NotificationScreenTypes.NetworkError)
							{
								UnityEngine.Object.Destroy(NotificationScreenScript.instance.gameObject);
							}
							if (!NotificationScreenScript.instance)
							{
								GameObject notif = UnityEngine.Object.Instantiate(Resources.Load("Notification")) as GameObject;
								notif.GetComponent<NotificationScreenScript>().notificationType = NotificationScreenTypes.NetworkError;
								Time.timeScale = 0f;
								notif.GetComponent<NotificationScreenScript>().infoPopup("SORRY", "There is a problem in network. Press \"CONTINUE\" to login back or check your internet connection.", delegate
								{
									GlobalScript.instance.RestartGame();
									UnityEngine.Object.Destroy(notif);
								});
							}
						}
						else
						{
							yield return null;
						}
					}
					// timer1 is reloaded from room property "14" on each pass. When the master
					// client is not the local player, this client decrements it, writes it back
					// and waits 1 s. The loop ends at 0, when an AI bot is set, or on a disconnect
					// or a departed player. While CurrentRoom is null, it polls each frame.
					int timer1 = 10;
					while (timer1 > 0 && !GlobalScript.isAIBot)
					{
						Debug.Log("<color=yellow>timer1 =</color>" + timer1);
						ExitGames.Client.Photon.Hashtable cust = new ExitGames.Client.Photon.Hashtable();
						if (usePhoton.instance.disconnentedInProgressOfTimeSync || WonMultiPlayer.playerLeft)
						{
							Debug.Log("disconnentedInProgressOfTimeSync/playerleftintimesync");
							GlobalScript.isAIBot = true;
							StartingCameraMultiPlayer.instance.remotePlayer = false;
							usePhoton.instance.timeSync = true;
							break;
						}
						Debug.Log("Master d");
						if (usePhoton.instance.GameInstance.CurrentRoom != null)
						{
							Debug.Log("gI ");
							cust = usePhoton.instance.GameInstance.CurrentRoom.CustomProperties;
							timer1 = (int)cust[string.Empty + 14];
							if (!usePhoton.instance.GameInstance.CurrentRoom.GetPlayer(usePhoton.instance.GameInstance.CurrentRoom.MasterClientId).IsLocal)
							{
								timer1--;
								ExitGames.Client.Photon.Hashtable newcustomprops = new ExitGames.Client.Photon.Hashtable();
								newcustomprops.Add(string.Empty + 14, timer1);
								usePhoton.instance.GameInstance.CurrentRoom.SetCustomProperties(newcustomprops, null, null);
								yield return new WaitForSeconds(1f);
							}
						}
						yield return null;
					}
				}
			}
			// With startFading false, OnGUI draws at full opacity regardless of alpha. A target of
			// 0.01 is below finalProgress (0.03), which lets loaderProgress finish and set
			// loadingDone.
			this.startFading = false;
			this.targetProgress = 0.01f;
			while (!this.loadingDone)
			{
				yield return null;
			}
			// A background load releases MultiplayerStart.GamePause, while a splash load simply
			// holds for 0.6 s of real time.
			if (!SceneLoader.splashorbackground)
			{
				if (BIOMenu.gameType == GameType.MultiPlayer)
				{
					this.loadinglength = this.inputskin.customStyles[1].CalcSize(new GUIContent("TAP TO CONTINUE")).x;
					while (!Input.anyKey && BIOMenu.gameType == GameType.SinglePlayer)
					{
						yield return null;
					}
				}
				MultiplayerStart.GamePause = false;
			}
			else
			{
				pauseEndTime = Time.realtimeSinceStartup + 0.6f;
				while (Time.realtimeSinceStartup < pauseEndTime)
				{
					yield return 0;
				}
			}
			Time.timeScale = 1f;
			// fixedDeltaTime becomes 0.02 now that timeScale is 1. The WaitForSeconds calls below
			// use scaled time and so need this restored.
			Time.fixedDeltaTime = Time.timeScale * 0.02f;
			// Only for the Store scene: waits for its prefab load, keeps the screen fully opaque
			// meanwhile, and gives up if the internet is unreachable.
			while (!LoadPrefabInStore.loadPrefabDone && SceneLoader.scenename.CompareTo("Store") == 0)
			{
				if (Application.internetReachability == NetworkReachability.NotReachable)
				{
					break;
				}
				Debug.Log("inside scene loader......" + LoadPrefabInStore.loadPrefabDone);
				this.startFading = false;
				yield return null;
			}
			yield return new WaitForSeconds(1f);
			// Shows the bar fully filled for 0.8 s before the fade starts.
			this.guiGroupRect.width = this.loaderRect.width;
			yield return new WaitForSeconds(0.8f);
			this.startFading = true;
			SceneLoader.fadeOut = true;
			this.dots = string.Empty;
			if (BIOMenu.gameType == GameType.SinglePlayer)
			{
				ScoreMultiplayer.ExperienceCalculate(ScoreMultiplayer.ExperienceFactor.Joining);
			}
			SoundController sc = UnityEngine.Object.FindObjectOfType(typeof(SoundController)) as SoundController;
			if (sc != null)
			{
				if (SettingsLanlerio.isMusic)
				{
					sc.StartMusic();
				}
				if (SettingsLanlerio.isSound)
				{
					sc.StartSound();
				}
			}
		}
		yield break;
	}

	/// <summary>
	/// currentProgress is the remaining fraction, running from 1 down to finalProgress (0.03). It
	/// drops 0.005 per frame while it is above targetProgress or above tempRandom (random 0.8–0.9),
	/// so the bar fills 10–20% on its own and then only as the target falls. A full run takes
	/// (1-0.03)/0.005 = 194 frames, about 6.5 s at 30 fps.
	/// </summary>
	private IEnumerator loaderProgress()
	{
		this.currentProgress = 1f;
		this.targetProgress = 1f;
		this.loadingDone = false;
		this.tempRandom = UnityEngine.Random.Range(0.8f, 0.9f);
		while (this.currentProgress > this.finalProgress)
		{
			if (this.currentProgress > this.targetProgress || this.currentProgress > this.tempRandom)
			{
				this.currentProgress -= 0.005f;
			}
			// For the Menu scene the fill stays at 5% until fadein sets it to full width near the
			// end.
			if (SceneLoader.scenename.CompareTo("Menu") != 0)
			{
				this.guiGroupRect.width = Mathf.Max(this.loaderRect.width * (1f - this.currentProgress), this.loaderRect.width * 0.05f);
			}
			// InverseLerp over 0..1 returns its input clamped, so the cutoff simply follows
			// currentProgress.
			this.loaderMat.SetFloat("_Cutoff", Mathf.InverseLerp(0f, 1f, this.currentProgress));
			yield return null;
		}
		this.loaderMat.SetFloat("_Cutoff", Mathf.InverseLerp(0f, 1f, 0.02f));
		this.loadingDone = true;
		yield break;
	}

	/// <summary>
	/// Mirror of the fadein ramp: alpha falls by the elapsed real time divided by 0.3 and can go
	/// below 0. Afterwards the splash is released so OnGUI stops drawing, the hint is reset for the
	/// next load, and touch input is enabled again.
	/// </summary>
	private IEnumerator fadeout()
	{
		float startTime = Time.realtimeSinceStartup;
		float duration = 0.3f;
		Debug.Log(">>1_ NOW proceed with Mission Data <<" + GlobalScript.missionDataReached);
		Debug.Log(">> NOW proceed with Mission Data <<" + GlobalScript.missionDataReached);
		while (SceneLoader.alpha > 0f)
		{
			float currentTime = Time.realtimeSinceStartup;
			SceneLoader.alpha -= (currentTime - startTime) / duration;
			startTime = currentTime;
			yield return null;
		}
		this.splash = null;
		this.hintAssinged = false;
		UIToolkit.isTouchActive = true;
		yield break;
	}

	/// <summary>
	/// Stores a request for the next fade. fadeIn and fadeOut are always opposites, so Update
	/// starts exactly one coroutine on the next frame. SplashType.Splash sets splashorbackground,
	/// which skips multiplayer matchmaking and the GamePause release in fadein. A sceneno of -1
	/// means load by name only.
	/// </summary>
	public static void setParameters(bool ChangeScene, SplashType SplashOrBackground, FadingStatus fadingStatus, string SceneName, int sceneno = -1)
	{
		SceneLoader.changescene = ChangeScene;
		SceneLoader.splashorbackground = ((SplashOrBackground == SplashType.Splash) ? true : false);
		SceneLoader.fadeIn = ((fadingStatus == FadingStatus.FadeIn) ? true : false);
		SceneLoader.fadeOut = !SceneLoader.fadeIn;
		SceneLoader.scenename = SceneName;
		SceneLoader.sceneNo = sceneno;
	}

	/// <summary>
	/// Cycles "." → ".." → "..." → "." every 0.3 s of real time. It stops at the first check after
	/// dots has been cleared.
	/// </summary>
	private IEnumerator dotting()
	{
		while (this.dots.Length > 0)
		{
			this.dots += ".";
			if (this.dots.Length > 3)
			{
				this.dots = ".";
			}
			float pauseEndTime = Time.realtimeSinceStartup + 0.3f;
			while (Time.realtimeSinceStartup < pauseEndTime)
			{
				yield return 0;
			}
		}
		yield break;
	}

	/// <summary>
	/// Uses the _ipad3 art folder for widths of 2048 or more or exactly 1920, and _ipad2 otherwise;
	/// the skin follows the same rule as fadein. OnGUI calls this when the popup assets are
	/// missing.
	/// </summary>
	private void loadPopup()
	{
		string text = (Screen.width >= 2048 || Screen.width == 1920) ? "_ipad3" : "_ipad2";
		if (Screen.width == 800)
		{
			this.inputskin = (Resources.Load("inputskin_android small") as GUISkin);
		}
		else if (Screen.width == 2560)
		{
			this.inputskin = (Resources.Load("inputskin_android big") as GUISkin);
		}
		else
		{
			this.inputskin = (Resources.Load("inputskin" + SceneLoader.skinDeviceFactor) as GUISkin);
		}
		this.continuebuttonstyle = new GUIStyle();
		this.continuebuttonstyle.normal.background = (Resources.Load("popup" + text + "/Continue button") as Texture2D);
		this.continuebuttonstyle.active.background = (Resources.Load("popup" + text + "/Continue button pressed") as Texture2D);
		this.yesbuttonstyle = new GUIStyle();
		this.yesbuttonstyle.normal.background = (Resources.Load("popup" + text + "/Yes button") as Texture2D);
		this.yesbuttonstyle.active.background = (Resources.Load("popup" + text + "/Yes button pressed") as Texture2D);
		this.nobuttonstyle = new GUIStyle();
		this.nobuttonstyle.normal.background = (Resources.Load("popup" + text + "/No button") as Texture2D);
		this.nobuttonstyle.active.background = (Resources.Load("popup" + text + "/No button pressed") as Texture2D);
		this.popupscreen = (Resources.Load("popup" + text + "/popup screen") as Texture2D);
		this.blacktransparent = (Resources.Load("Menu" + text + "/transparent_black 2", typeof(Texture2D)) as Texture2D);
		this.sound = (Resources.Load("popup" + text + "/buttonsound") as AudioClip);
	}

	public void ShowUI(Transform target, Action OnExitComplete = null)
	{
		base.StartCoroutine(this.StartUIShowAnimation(target, OnExitComplete));
	}

	/// <summary>
	/// Waits a frame, sets the scale to 0.5, waits another frame, then grows x and y by 5 per
	/// second of scaled time, which takes about 0.1 s to reach 1. It snaps to exactly one and then
	/// runs the callback. Growth only advances while Time.timeScale is above zero.
	/// </summary>
	private IEnumerator StartUIShowAnimation(Transform target, Action OnExitComplete)
	{
		yield return 0;
		target.localScale = new Vector3(0.5f, 0.5f, 1f);
		yield return 0;
		while (target.localScale.x < 1f)
		{
			Vector3 scale = target.localScale;
			scale.x += Time.deltaTime * 5f;
			scale.y += Time.deltaTime * 5f;
			scale.z = 1f;
			target.localScale = scale;
			yield return new WaitForSeconds(Time.deltaTime);
		}
		target.localScale = Vector3.one;
		if (OnExitComplete != null)
		{
			OnExitComplete();
		}
		yield break;
	}

	public void HideUI(Transform target, Action OnExitComplete = null)
	{
		base.StartCoroutine(this.StartUIExitAnimation(target, OnExitComplete));
	}

	/// <summary>
	/// Shrinks at 5 per second of scaled time until x falls below 0.5 or within one step of zero,
	/// then sets the scale to zero and runs the callback. Starting from 1 this takes about 0.1 s; a
	/// target already below 0.5 snaps to zero at once.
	/// </summary>
	private IEnumerator StartUIExitAnimation(Transform target, Action OnExitComplete)
	{
		while (target.localScale.x >= 0.5f && target.localScale.x > Time.deltaTime * 5f)
		{
			Vector3 scale = target.localScale;
			scale.x -= Time.deltaTime * 5f;
			scale.y -= Time.deltaTime * 5f;
			scale.z = 1f;
			target.localScale = scale;
			yield return new WaitForSeconds(Time.deltaTime);
		}
		target.localScale = Vector3.zero;
		if (OnExitComplete != null)
		{
			OnExitComplete();
		}
		yield break;
	}

	/// <summary>
	/// Also clears inputskin, so OnGUI reloads the skin the next time it draws the splash. The
	/// static action is dropped too.
	/// </summary>
	private void unloadPopup()
	{
		this.inputskin = null;
		this.continuebuttonstyle = null;
		this.yesbuttonstyle = null;
		this.nobuttonstyle = null;
		this.popupscreen = null;
		SceneLoader.action = null;
		this.sound = null;
	}

	private IEnumerable PlayLoadingSound()
	{
		float start = Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup < start + 3f)
		{
			yield return null;
		}
		this.loadingSoundSource.Play();
		yield break;
	}

	/// <summary>
	/// Overwrites any pending popup, so only the latest message and action remain. OnGUI shows it
	/// on its next pass, and the action runs only on Continue or Yes.
	/// </summary>
	public static void showMessage1(string mess, PopUpType poptype, Action actionOnEvent = null)
	{
		SceneLoader.showPopup = true;
		SceneLoader.message = mess;
		SceneLoader.popuptype = poptype;
		SceneLoader.action = actionOnEvent;
	}

	/// <summary>
	/// Draws two layers: the loading screen while alpha is above 0, and the popup on top while
	/// showPopup is set.
	/// </summary>
	public void OnGUI()
	{
		if (this.splash == null)
		{
			// Without a splash the one-shot loading sound is re-armed for the next load.
			this.loadingSoundOnce = true;
		}
		if (SceneLoader.alpha > 0f)
		{
			GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, (!this.startFading) ? 1f : SceneLoader.alpha);
			if (this.splash)
			{
				GUI.DrawTexture(new Rect(0f, 0f, (float)Screen.width, (float)Screen.height), this.black);
				GUI.DrawTexture(new Rect(((float)Screen.width - this.splashWidth) / 2f, ((float)Screen.height - this.splashHeight) / 2f, this.splashWidth, this.splashHeight), this.splash);
			}
			if (this.splash)
			{
				// The skin is reloaded lazily because unloadPopup may have cleared it. This path
				// also measures the text height used to centre the label.
				if (this.inputskin == null)
				{
					if (Screen.width == 800)
					{
						this.inputskin = (Resources.Load("inputskin_android small") as GUISkin);
					}
					else if (Screen.width == 2560)
					{
						this.inputskin = (Resources.Load("inputskin_android big") as GUISkin);
					}
					else
					{
						this.inputskin = (Resources.Load("inputskin" + SceneLoader.skinDeviceFactor) as GUISkin);
					}
					this.loadinglength = this.inputskin.customStyles[1].CalcSize(new GUIContent("LOADING...")).x;
					this.loadingHeight = this.inputskin.customStyles[1].CalcSize(new GUIContent("LOADING...")).y;
				}
				GUI.skin = this.inputskin;
				if (this.dots.Length > 0)
				{
					GUI.color = GlobalScript.creamColor;
					if (BIOMenu.gameType == GameType.SinglePlayer)
					{
						// Draws a dark strip behind the text at 70% opacity across the bottom 9%
						// of the screen. It is skipped for Iphone6, IpadRetina and _iphone4.
						if (SceneLoader.Device_Type != DeviceResolutionType.Iphone6 && SceneLoader.Device_Type != DeviceResolutionType.IpadRetina)
						{
							GUI.color = new Color(0f, 0f, 0f, 0.7f);
							if (!SceneLoader.DEVICEFACTOR.Equals("_iphone4"))
							{
								GUI.DrawTexture(new Rect(0f, (float)Screen.height * 0.91f, (float)Screen.width, (float)Screen.height * 0.09f), this.black);
							}
							GUI.color = Color.white;
						}
						GUI.Label(new Rect(this.loadingPosX - this.loadinglength / 2f, this.loadingPosY - this.loadingHeight / 2f, (float)Screen.width, this.loadingHeight), "Loading" + this.dots, this.inputskin.customStyles[1]);
						GUI.Label(new Rect((float)Screen.width * 0.5f - this.hintWidth, this.hintPosY, (float)Screen.width, (float)Screen.height * 0.2f), this.Hint, this.inputskin.customStyles[1]);
					}
					else
					{
						if (SceneLoader.Device_Type != DeviceResolutionType.Iphone6 && SceneLoader.Device_Type != DeviceResolutionType.IpadRetina)
						{
							GUI.color = new Color(0f, 0f, 0f, 0.7f);
							if (!SceneLoader.DEVICEFACTOR.Equals("_iphone4"))
							{
								GUI.DrawTexture(new Rect(0f, (float)Screen.height * 0.91f, (float)Screen.width, (float)Screen.height * 0.09f), this.black);
							}
							GUI.color = Color.white;
						}
						if (SceneLoader.scenename.CompareTo("Store") == 0)
						{
							GUI.Label(new Rect(this.loadingPosX - this.loadinglength / 2f, this.loadingPosY - this.loadingHeight / 2f, (float)Screen.width, this.loadingHeight), "Loading" + this.dots, this.inputskin.customStyles[1]);
						}
						else
						{
							// The "Searching for an Opponent" label is centred on its own measured
							// width, while the Store scene shows "Loading" instead.
							GUI.Label(new Rect(this.loadingPosX - this.inputskin.customStyles[1].CalcSize(new GUIContent("Searching for an Opponent")).x / 2f, this.loadingPosY - this.loadingHeight / 2f, (float)Screen.width, this.loadingHeight), "Searching for an Opponent " + this.dots, this.inputskin.customStyles[1]);
						}
						GUI.Label(new Rect((float)Screen.width * 0.5f - this.hintWidth, this.hintPosY, (float)Screen.width, (float)Screen.height * 0.2f), this.multiPlayerHints[this.enemyHintIndex], this.inputskin.customStyles[1]);
					}
					GUI.color = Color.white;
					// The bullet texture is drawn dark grey across the whole bar. The arrow is
					// then drawn at full bar size inside guiGroupRect, which clips it to the group
					// width. The loading sound plays once, if sound is enabled, when more than 10%
					// is revealed.
					if (this.loaderW && this.loaderA)
					{
						GUI.color = new Color(0.13725491f, 0.13725491f, 0.13725491f);
						GUI.DrawTexture(this.loaderRect, this.loaderW);
						GUI.color = Color.white;
						GUI.BeginGroup(this.guiGroupRect);
						if (this.guiGroupRect.width / this.loaderRect.width > 0.1f && this.loadingSoundOnce && SettingsLanlerio.isSound)
						{
							this.loadingSoundSource.Play();
							this.loadingSoundOnce = false;
						}
						GUI.DrawTexture(new Rect(0f, 0f, this.loaderRect.width, this.loaderRect.height), this.loaderA);
						GUI.EndGroup();
					}
				}
			}
		}
		if (SceneLoader.showPopup)
		{
			// When popup assets are missing, they are loaded and nothing is drawn on this pass;
			// the next pass draws the popup.
			if (this.inputskin == null || this.popupscreen == null)
			{
				this.loadPopup();
				return;
			}
			GUI.skin = this.inputskin;
			// Touch input stays disabled while the popup is shown, and each button enables it
			// again.
			UIToolkit.isTouchActive = false;
			GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 0.85f);
			GUI.DrawTexture(new Rect(0f, 0f, (float)Screen.width, (float)Screen.height), this.blacktransparent);
			GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1f);
			GUI.BeginGroup(new Rect((float)(Screen.width / 2 - this.popupscreen.width / 2), (float)(Screen.height / 2 - this.popupscreen.height / 2), (float)this.popupscreen.width, (float)this.popupscreen.height));
			GUI.DrawTexture(new Rect(0f, 0f, (float)this.popupscreen.width, (float)this.popupscreen.height), this.popupscreen);
			GUI.color = GlobalScript.creamColor;
			GUI.Label(new Rect(0f, 0f, (float)this.popupscreen.width, (float)this.popupscreen.height), SceneLoader.message, this.inputskin.customStyles[0]);
			GUI.color = Color.white;
			// Continue shows one centred button at 81% of the popup height. YesNo places Yes at
			// one third of the width and No at two thirds, and only Yes runs the action.
			if (SceneLoader.popuptype == PopUpType.Continue)
			{
				GUI.BeginGroup(new Rect((float)(this.popupscreen.width / 2 - this.continuebuttonstyle.active.background.width / 2), 0.81f * (float)this.popupscreen.height, (float)this.continuebuttonstyle.active.background.width, (float)this.continuebuttonstyle.active.background.height));
				if (GUI.Button(new Rect(0f, 0f, (float)this.continuebuttonstyle.active.background.width, (float)this.continuebuttonstyle.active.background.height), string.Empty, this.continuebuttonstyle))
				{
					UIToolkit.isTouchActive = true;
					SceneLoader.showPopup = false;
					if (this.sound != null && SettingsLanlerio.isSound)
					{
						base.GetComponent<AudioSource>().PlayOneShot(this.sound);
					}
					if (SceneLoader.action != null)
					{
						SceneLoader.action();
					}
				}
				GUI.EndGroup();
			}
			else if (SceneLoader.popuptype == PopUpType.YesNo)
			{
				GUI.BeginGroup(new Rect((float)(this.popupscreen.width / 3 - this.yesbuttonstyle.active.background.width / 2), 0.81f * (float)this.popupscreen.height, (float)this.yesbuttonstyle.active.background.width, (float)this.yesbuttonstyle.active.background.height));
				if (GUI.Button(new Rect(0f, 0f, (float)this.yesbuttonstyle.active.background.width, (float)this.yesbuttonstyle.active.background.height), string.Empty, this.yesbuttonstyle))
				{
					UIToolkit.isTouchActive = true;
					SceneLoader.showPopup = false;
					if (this.sound != null && SettingsLanlerio.isSound)
					{
						base.GetComponent<AudioSource>().PlayOneShot(this.sound);
					}
					if (SceneLoader.action != null)
					{
						SceneLoader.action();
					}
				}
				GUI.EndGroup();
				GUI.BeginGroup(new Rect((float)(2 * this.popupscreen.width / 3 - this.nobuttonstyle.active.background.width / 2), 0.81f * (float)this.popupscreen.height, (float)this.nobuttonstyle.active.background.width, (float)this.nobuttonstyle.active.background.height));
				if (GUI.Button(new Rect(0f, 0f, (float)this.nobuttonstyle.active.background.width, (float)this.nobuttonstyle.active.background.height), string.Empty, this.nobuttonstyle))
				{
					UIToolkit.isTouchActive = true;
					SceneLoader.showPopup = false;
					if (this.sound != null && SettingsLanlerio.isSound)
					{
						base.GetComponent<AudioSource>().PlayOneShot(this.sound);
					}
				}
				GUI.EndGroup();
			}
			GUI.EndGroup();
			// Assets are released on the same pass as the click. If the action called
			// showMessage1, showPopup is true again and the assets are kept.
			if (!SceneLoader.showPopup)
			{
				this.unloadPopup();
			}
		}
	}

	/// <summary>
	/// fadeIn takes precedence when both flags are set. Each flag is cleared before its coroutine
	/// starts, so a request starts it once. Stopping by name works because both coroutines are
	/// started with their string names.
	/// </summary>
	private void Update()
	{
		if (SceneLoader.fadeIn)
		{
			base.StopCoroutine("fadeout");
			SceneLoader.fadeIn = false;
			base.StartCoroutine("fadein");
		}
		else if (SceneLoader.fadeOut)
		{
			base.StopCoroutine("fadein");
			SceneLoader.fadeOut = false;
			base.StartCoroutine("fadeout");
		}
	}

	public static UITextInstance AddShadowToLabel(UIText font, UIObject parent, string text)
	{
		return null;
	}

	/// <summary>
	/// Builds a bar sprite with a text child on the given toolkits and fades it in over 0.1 s, then
	/// destroy_alert moves it up and fades it out. Any previous bar and text are destroyed and
	/// running animations stopped first, so only one alert is shown.
	/// </summary>
	public void show_alert(string text, UIToolkit greenbarToolki, UIText text1)
	{
		Debug.Log("###in sceneloader show alert");
		// These values are the fallback for device types that the switch does not list.
		float x = (float)Screen.width * 0.36f;
		float y = (float)Screen.height * 0.695f;
		switch (SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Ipad:
		case DeviceResolutionType.IpadRetina:
			x = (float)Screen.width * 0.36f;
			y = (float)Screen.height * 0.68f;
			break;
		case DeviceResolutionType.Iphone:
			x = (float)Screen.width * 0.38f;
			y = (float)Screen.height * 0.68f;
			break;
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			x = (float)Screen.width * 0.32f;
			y = (float)Screen.height * 0.68f;
			break;
		}
		Debug.Log("*****doing fine 1");
		if (SceneLoader.nameBg_moving != null)
		{
			SceneLoader.nameBg_moving.destroy();
			SceneLoader.nameBg_moving = null;
			SceneLoader.mapnam.destroy();
			SceneLoader.mapnam = null;
		}
		SceneLoader.nameBg_moving = greenbarToolki.addSprite("Bar_effect_blue_edge.png", 0, 0, -6);
		// On a 2048x1536 tablet, for example, x is 737.28 and y is 1044.48, giving a bar about
		// 1106 wide and 94 tall.
		SceneLoader.nameBg_moving.setSize(x * 1.5f, y * 0.09f);
		Debug.Log("*****doing fine 2");
		Debug.Log("*****doing fine 3");
		SceneLoader.nameBg_moving.positionFromCenter(-0.04f, 0f);
		SceneLoader.mapnam = text1.addTextInstance(text, 0f, 0f, 1f, -7, GlobalScript.creamColor);
		SceneLoader.mapnam.parentUIObject = SceneLoader.nameBg_moving;
		// With the store open the text uses a fixed 0.27 offset. Otherwise it is centred
		// vertically; for example, a bar 100 high with text 40 high gives (100-40)/2/100 = 0.3.
		if (StoreItemsLanlerio.instance != null)
		{
			SceneLoader.mapnam.positionFromTop(0.27f, 0f);
		}
		else
		{
			SceneLoader.mapnam.positionFromTop((SceneLoader.nameBg_moving.height - SceneLoader.mapnam.height) / 2f / SceneLoader.nameBg_moving.height, 0f);
		}
		SceneLoader.nameBg_moving.alphaFromTo(0.1f, 0f, 1f, new Func<float, float>(Easing.Linear.easeInOut));
		Debug.Log("*****doing fine 4");
		Vector3 curr = SceneLoader.nameBg_moving.localPosition;
		this.complete = false;
		if (this.alertBgAnim != null)
		{
			this.alertBgAnim.stop();
		}
		Debug.Log("*****doing fine 5");
		if (this.alertBgAlfaAnim != null && this.alertBgAlfaAnim.Length > 0)
		{
			foreach (UIAnimation uianimation in this.alertBgAlfaAnim)
			{
				if (uianimation != null)
				{
					uianimation.stop();
				}
			}
		}
		Debug.Log("*****doing fine 6");
		if (this.alertTextAnim != null)
		{
			this.alertTextAnim.stop();
		}
		if (this.alertTextAnimForShadow != null)
		{
			this.alertTextAnimForShadow.stop();
		}
		base.StopCoroutine("destroy_alert");
		base.StartCoroutine(this.destroy_alert(curr));
	}

	/// <summary>
	/// Waiting zero seconds defers the work by one frame. Over 5 s the bar rises by a quarter of
	/// the screen width and fades from 1 to 0, and the text and its shadow fade with it. The
	/// animations are stored so the next show_alert can stop them, and only slot 0 of
	/// alertBgAlfaAnim is used.
	/// </summary>
	private IEnumerator destroy_alert(Vector3 curr)
	{
		Debug.Log("*****doing fine 7");
		yield return new WaitForSeconds(0f);
		this.complete = false;
		Debug.Log("*****doing fine 8");
		Debug.Log("*****doing fine 9");
		this.alertBgAnim = SceneLoader.nameBg_moving.positionFromTo(5f, curr, SceneLoader.nameBg_moving.localPosition + Vector3.up * (float)Screen.width * 0.25f, new Func<float, float>(Easing.Linear.easeInOut));
		this.alertBgAlfaAnim[0] = SceneLoader.nameBg_moving.alphaFromTo(5f, 1f, 0f, new Func<float, float>(Easing.Linear.easeInOut));
		SceneLoader.mapnam.depth = -7;
		Debug.Log("*****doing fine 10");
		this.alertTextAnim = SceneLoader.mapnam.alphaFromTo(5f, 1f, 0f, new Func<float, float>(Easing.Linear.easeInOut));
		if (SceneLoader.mapnam._Shadow != null)
		{
			this.alertTextAnimForShadow = SceneLoader.mapnam._Shadow.alphaFromTo(5f, 1f, 0f, new Func<float, float>(Easing.Linear.easeInOut));
		}
		Debug.Log("*****doing fine final");
		yield break;
	}

	/// <summary>
	/// Posts the form to url with WWW on this persistent object. The callback receives the response
	/// text once the request completes and must not be null.
	/// </summary>
	public void facebook(WWWForm fbForm, string url, Action<string> OnExitComplete1)
	{
		Debug.Log("-->In facebook function and going to coroutine");
		base.StartCoroutine(this.SendRequestToServer(fbForm, url, OnExitComplete1));
	}

	private IEnumerator SendRequestToServer(WWWForm fbForm, string url, Action<string> OnExitComplete1)
	{
		Debug.Log("-->In SendRequestToServer couroutine");
		WWW sendReq = new WWW(url, fbForm);
		Debug.Log("hitting url...");
		yield return sendReq;
		if (sendReq.isDone)
		{
			OnExitComplete1(sendReq.text);
		}
		else
		{
			Debug.Log("-->Still waiting for Data...");
		}
		yield break;
	}

	/// <summary>
	/// Returns the zero-based index of the first item that is neither purchased nor locked, or the
	/// last index if none qualifies. For example, with three items where only items 1 and 2 are
	/// purchased, it returns 2. An itemCount of 0 returns 0.
	/// </summary>
	public int GetNextItemToPurchase(int currentItem)
	{
		int result = 0;
		for (int i = 0; i < StoreItemProperties.itemCount[currentItem]; i++)
		{
			this.checkForItemLockAndPurchase(StoreItemProperties.filenames[currentItem] + string.Empty + (i + 1), StoreItemProperties.statsSjson);
			if (!this.isItemPurchased && !this.isItemLockable)
			{
				result = i;
				break;
			}
			result = i;
		}
		return result;
	}

	/// <summary>
	/// Returns the highest zero-based index that is purchased and not locked. It returns 0 both
	/// when nothing qualifies and when only the first item does.
	/// </summary>
	public int GetMaximumItemPurchased(int currentItem)
	{
		int result = 0;
		for (int i = 0; i < StoreItemProperties.itemCount[currentItem]; i++)
		{
			this.checkForItemLockAndPurchase(StoreItemProperties.filenames[currentItem] + string.Empty + (i + 1), StoreItemProperties.statsSjson);
			if (this.isItemPurchased && !this.isItemLockable)
			{
				result = i;
			}
		}
		return result;
	}

	/// <summary>
	/// Parses TextFiles/&lt;filename&gt; as JSON. The item counts as purchased when the pref
	/// playerId+filename+"p" is non-zero, and as lockable when the JSON has a "lock" key, whatever
	/// its value. Results are left in fields that both callers read right after the call.
	/// </summary>
	private void checkForItemLockAndPurchase(string filename, string[] itemprops)
	{
		TextAsset textAsset = Resources.Load("TextFiles/" + filename, typeof(TextAsset)) as TextAsset;
		string text = textAsset.text;
		System.Collections.Hashtable hashtable = MiniJsonExtensions.hashtableFromJson(text);
		this.isItemPurchased = ((AppPrefsNew.GetInt(GlobalScript.playerId + filename + "p", 0) != 0) ? true : false);
		if (hashtable.ContainsKey("lock"))
		{
			this.isItemLockable = true;
		}
		else
		{
			this.isItemLockable = false;
		}
	}

	/// <summary>
	/// Runs the callback on this persistent object after 0.3 s of scaled time, re-enabling the
	/// button first.
	/// </summary>
	public void ClickButton(UIButton Sender, Action<UIButton> onTouchUpInside)
	{
		base.StartCoroutine(this.PerformAction(Sender, onTouchUpInside));
	}

	private IEnumerator PerformAction(UIButton Sender, Action<UIButton> onTouchUpInside)
	{
		yield return new WaitForSeconds(0.3f);
		Sender.disable = false;
		if (onTouchUpInside != null)
		{
			onTouchUpInside(Sender);
		}
		yield break;
	}

	/// <summary>
	/// Converts seconds to gems piecewise: 0 gives 0, 1–60 gives 1, and above that each band adds
	/// one gem per fixed step. Division is integer, so steps are truncated and Math.Floor changes
	/// nothing.
	/// </summary>
	public double TimeToGemConversion(int time)
	{
		double result = 0.0;
		List<int> timeSteps = new List<int>
		{
			60,
			3600,
			86400,
			604800
		};
		List<int> gemSteps = new List<int>
		{
			1,
			20,
			260,
			1000
		};
		if (time == 0)
		{
			result = 0.0;
		}
		else if (time <= timeSteps[0] && time > 0)
		{
			result = 1.0;
		}
		else if (time <= timeSteps[1])
		{
			// The step is 3540/19 = 186 s, so for example 1000 s gives 940/186 = 5, plus 1, which
			// is 6. Negative times also fall into this branch; for example, -10 gives 0 + 1 = 1.
			result = Math.Floor((double)((time - timeSteps[0]) / ((timeSteps[1] - timeSteps[0]) / (gemSteps[1] - gemSteps[0])) + gemSteps[0]));
		}
		else if (time <= timeSteps[2])
		{
			// The step is 82800/240 = 345 s, so for example 7200 s gives 3600/345 = 10, plus 20,
			// which is 30.
			result = Math.Floor((double)((time - timeSteps[1]) / ((timeSteps[2] - timeSteps[1]) / (gemSteps[2] - gemSteps[1])) + gemSteps[1]));
		}
		else
		{
			// The step is 518400/740 = 700 s, so for example 172800 s gives 86400/700 = 123, plus
			// 260, which is 383. Results above 604800 s keep growing with no cap.
			result = Math.Floor((double)((time - timeSteps[2]) / ((timeSteps[3] - timeSteps[2]) / (gemSteps[3] - gemSteps[2])) + gemSteps[2]));
		}
		return result;
	}

	private void SettingDeviceCheck()
	{
		// Neither flag is ever reset to false here, so values from earlier runs of this method
		// persist.
		if (!this.isTablet())
		{
			SceneLoader.isPhone = true;
		}
		if (SystemInfo.systemMemorySize <= 1024)
		{
			SceneLoader.isLowerEndDevice = true;
		}
		SceneLoader.isLowerEndDevice = true;
	}

	/// <summary>
	/// Uses the height in inches, which is the short side in landscape. For example, 640 px at 326
	/// dpi is about 1.96, so it is not a tablet. If Screen.dpi reports 0, the division gives
	/// infinity and the result is true.
	/// </summary>
	public bool isTablet()
	{
		float screenInches = (float)Screen.height / Screen.dpi;
		return screenInches >= 3.1f;
	}

	/// <summary>
	/// Set by the first Start; later copies destroy themselves.
	/// </summary>
	public static SceneLoader Instance = null;

	/// <summary>
	/// Shared fade level. OnGUI draws the loading screen while it is above 0, and the ramps may
	/// push it slightly past 0 or 1.
	/// </summary>
	public static float alpha = 0f;

	/// <summary>
	/// Target scene name. When empty, sceneNo is used instead. It is also compared with "Store" and
	/// "Menu".
	/// </summary>
	private static string scenename = string.Empty;

	private static int sceneNo = -1;

	private static bool splashorbackground = false;

	public static string DEVICEFACTOR = "_ipad2";

	public const string IPAD3 = "_ipad3";

	public const string IPHONE5 = "_iphone5";

	public const string IPHONE6 = "_iphone6";

	/// <summary>
	/// Starts as "_ipad2" because DEVICEFACTOR is initialised first. Start changes it only for
	/// 800-wide screens.
	/// </summary>
	public static string SUB_DEVICEFACTOR = SceneLoader.DEVICEFACTOR;

	public static string skinDeviceFactor = "_ipad2";

	public static bool isLowerDevice = false;

	public static float SCALEFACTOR = 1f;

	public static float fadingSpeed = 2f;

	public static bool isStoreMenu = false;

	public static bool isPhone = false;

	public static bool isAndroidHeigherEnd = false;

	public static DeviceResolutionType Device_Type = DeviceResolutionType.Ipad;

	/// <summary>
	/// Reference width for layout: 1024 by default, set to 1136 or 2272 by the wide-phone branches
	/// in Start.
	/// </summary>
	public static float reletiveWidth = 1024f;

	public static float fontScaleToReduce = 0f;

	public static bool androidLowerDevice = false;

	public static bool isLowerEndDevice = false;

	public static bool isIpad2 = false;

	/// <summary>
	/// Popup request state, written by showMessage1 and read by OnGUI.
	/// </summary>
	private static bool showPopup = false;

	private static string message = "Purchase Complete";

	private static PopUpType popuptype = PopUpType.Continue;

	private string Hint;

	public HintsLoader hintsloader;

	public Texture2D splash;

	private Texture2D loaderW;

	private Texture2D loaderA;

	private Texture2D black;

	private Texture2D hintBlack;

	/// <summary>
	/// Full progress bar area; guiGroupRect shares its origin and height and clips the arrow to the
	/// filled part.
	/// </summary>
	private Rect loaderRect;

	private Rect guiGroupRect;

	/// <summary>
	/// One-shot requests consumed by Update.
	/// </summary>
	private static bool fadeIn;

	private static bool fadeOut;

	private static bool changescene;

	private Material loaderMat;

	private bool isThreadStarted;

	private bool hintAssinged;

	public AudioSource loadingSoundSource;

	private float hintPosY;

	private float loadingPosX;

	private float loadingPosY;

	private int screenwidth;

	private int screenheight;

	private int count;

	private float hintWidth;

	/// <summary>
	/// Set by loaderProgress when it finishes; fadein waits on it before fading out.
	/// </summary>
	private bool loadingDone;

	public GUISkin inputskin;

	private GUIStyle continuebuttonstyle;

	private GUIStyle yesbuttonstyle;

	private GUIStyle nobuttonstyle;

	private Texture2D popupscreen;

	private Texture2D blacktransparent;

	private AudioClip sound;

	/// <summary>
	/// Popup callback, run by Continue or Yes and cleared by unloadPopup.
	/// </summary>
	private static Action action;

	private float loadinglength;

	private float loadingHeight;

	private float splashHeight;

	private float splashWidth;

	private int countUpdate;

	private static UISprite nameBg_moving;

	private static UITextInstance mapnam;

	public bool complete;

	private UIAnimation alertBgAnim;

	private UIAnimation alertTextAnim;

	private UIAnimation alertTextAnimForShadow;

	private bool isItemPurchased;

	private bool isItemLockable;

	private bool loadingSoundOnce = true;

	/// <summary>
	/// When false, OnGUI ignores alpha and draws fully opaque.
	/// </summary>
	private bool startFading = true;

	/// <summary>
	/// These values are remaining fractions running from 1 toward 0, not filled fractions.
	/// </summary>
	private float currentProgress = 1f;

	private float finalProgress = 0.03f;

	private float targetProgress = 1f;

	private float tempRandom = 0.8f;

	/// <summary>
	/// Non-empty only while a scene loads or a splash is held; both dotting and the loading label
	/// depend on it.
	/// </summary>
	private string dots = string.Empty;

	/// <summary>
	/// Stays -1 until a multiplayer fadein picks a hint.
	/// </summary>
	private int enemyHintIndex = -1;

	private string[] multiPlayerHints = new string[]
	{
		"Kill maximum number of opponents to win multiplayer battles.",
		"Take headshots to cause maximum damage.",
		"Change position or duck when under attack.",
		"Upgrade your Armours to save yourself from deadly arrows.",
		"Zoom-in to take headshots.",
		"Upgrade your Squad to inflict maximum damage on enemy.",
		"Join a Legion to participate in weekly tournaments.",
		"Continuous hits will increase your multiplier for score.",
		"Don't miss shots for maximum score.",
		"Gain extra resources by participating in the Legion Wars."
	};

	private string guiDots = ".";

	/// <summary>
	/// Only slot 0 is ever filled, by destroy_alert; show_alert stops every non-null slot.
	/// </summary>
	private UIAnimation[] alertBgAlfaAnim = new UIAnimation[10];
}
