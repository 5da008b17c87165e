/*
 * Builds and runs the Facebook screen: a bottom bar of four buttons, each loading its own panel
 * prefab, with a back button over a splash background. Start first ensures a Facebook login
 * through FacebookManager, whose callbacks load the player's profile, then the friends, then one
 * profile picture per friend. While shown, the screen hides the other menu screens, the chat and
 * the header, and records UpperHeader.prevMenuFlowScreen. backPressed reads that value to restore
 * the previous screen, then deactivates this object. The "fbcoin" preference separates the first
 * visit, which pays cash once, from later ones.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class facebookShare : MonoBehaviour
{
	public static facebookShare instance;

	public UIToolkit textToolkit;

	public UIToolkit buttonToolkit;

	public UIToolkit commonToolkit;

	private UISprite frame;

	public GUISkin mySkin;

	/// <summary>
	/// Button labels; the array index equals each button's userData, which lowerPanelButtonPressed
	/// uses to pick the panel prefab.
	/// </summary>
	private string[] statsS = new string[]
	{
		"SHARE IT",
		"LEGION INVITE",
		"EXCHANGE GIFTS",
		"RECEIVED GIFT"
	};

	public AudioClip buttonSound;

	private ButtonSound buttonsound;

	private float button_space = 1f;

	/// <summary>
	/// Index of the active panel; Start marks the button with this index as selected, so it must be
	/// 0 to 3 when Start runs.
	/// </summary>
	public int selected;

	private UISprite leaderBoardBackground;

	private string resulttext1;

	private string myFacebookID = string.Empty;

	private string myFacebookName = string.Empty;

	private string myFacebookEmail = string.Empty;

	public List<FacebookMyFriend> fbFriends = new List<FacebookMyFriend>();

	/// <summary>
	/// Friend pictures keyed by friend id; the first picture stored for an id is kept and later
	/// ones for it are skipped.
	/// </summary>
	public Dictionary<string, Texture2D> profilePicture = new Dictionary<string, Texture2D>();

	private UISprite _frame;

	private UISprite _bgFire;

	private UIText text1;

	private UIText text3;

	public static GameObject fbinvite;

	/// <summary>
	/// Holds whichever panel prefab lowerPanelButtonPressed last created, whatever its kind; it is
	/// destroyed before the next is made, so one panel exists at a time.
	/// </summary>
	public static GameObject fleetinvite;

	public bool showLoader;

	private GameObject upperHeaderClone;

	private GameObject equippedGunsClone;

	private GameObject squadSelClone;

	private GameObject bioMenuClone;

	private GameObject chatClone;

	public UIButton selectedButton;

	/// <summary>
	/// Device-dependent layout multipliers set in Start; device types not listed there keep 1.
	/// </summary>
	private float scaleFactor = 1f;

	private float buttonFactor = 1f;

	private float buttonFactor2 = 1f;

	public void backPressed()
	{
		// With the arena selector active the loader is left visible; otherwise it is hidden while
		// showLoader is still set.
		if ((bool)MultiArenaSelectionScript.instance && MultiArenaSelectionScript.instance.isActiveAndEnabled)
		{
			Debug.Log("Loader still on");
		}
		else if (showLoader && (bool)LoaderIndicator.instance)
		{
			LoaderIndicator.HideLoader();
		}
		if ((bool)upperHeaderClone)
		{
			upperHeaderClone.SetActive(true);
		}
		if (fbinvite != null)
		{
			fbinvite.SetActive(false);
		}
		if (fleetinvite != null)
		{
			fleetinvite.SetActive(false);
		}
		// Start and hideGameObject destroy the chat clone, so a new one is created from the
		// ShowChat prefab when none is held.
		if (chatClone == null)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(Resources.Load("ShowChat")) as GameObject;
		}
		// One-time reward: a logged-in player gets 1000 cash the first time the screen is left,
		// and the saved fbcoin flag stops it being paid again.
		if (BIOMenu.instance._userLoggedIn && !AppPrefsNew.GetBool("fbcoin", false))
		{
			Debug.Log(">> GOT COINS & setBOOL << FBS");
			GlobalScript.Cash += 1000;
			GlobalScript.savedata(false);
			AppPrefsNew.SetBool("fbcoin", true);
		}
		// Each branch reopens the screen that was active before this one; an unmatched value
		// reopens none.
		if (UpperHeader.prevMenuFlowScreen == MenuFlowScreens.BioMenu)
		{
			BIOMenu.instance.gameObject.SetActive(true);
			UpperHeader.menuFlowScreen = MenuFlowScreens.BioMenu;
			BIOMenu.instance.ToggleBowVisibility(false, 0);
			UpperHeader.instance.ToggleBackSettingsButton(true);
		}
		else if (UpperHeader.prevMenuFlowScreen == MenuFlowScreens.MainMenu)
		{
			if (EquippedGuns.instance == null)
			{
				UnityEngine.Object.Instantiate(Resources.Load("EquippedGuns"));
			}
			else if (EquippedGuns.instance != null)
			{
				EquippedGuns.instance.hideGameObject(false, false);
			}
		}
		else if (UpperHeader.prevMenuFlowScreen == MenuFlowScreens.MapSelection)
		{
			UpperHeader.menuFlowScreen = MenuFlowScreens.EquippedItems;
			MapSelectionLanlerio.instance.hideGameObject(false);
		}
		else if (UpperHeader.prevMenuFlowScreen == MenuFlowScreens.SquadSelector)
		{
			BIOMenu.instance.ToggleBowVisibility(true, 5);
			SquadSelectionScript.instance.hideGameObject(false);
		}
		// This check runs after the branches above, so it overrides menuFlowScreen when the arena
		// selector hid itself for this screen.
		if ((bool)MultiArenaSelectionScript.instance && MultiArenaSelectionScript.instance._fbshareHidden)
		{
			UpperHeader.menuFlowScreen = MenuFlowScreens.ArenaSelector;
			MultiArenaSelectionScript.instance._toggleTouchesForFB(false);
		}
		hideGameObject(true);
	}

	private void Start()
	{
		instance = this;
		base.transform.position = new Vector3(0f, 0f, -5f);
		// Login runs first; without a valid session, CallFBLogin gets OnLoginComplete as its
		// callback so the check repeats after login, and a valid session leads on to getMe and
		// then getFriends.
		OnLoginComplete();
		showLoader = true;
		// First visit only: show the loader, remove the chat clone unless the arena selector is
		// active, hide the header and every open menu screen, and record which screen to return
		// to.
		if (!AppPrefsNew.GetBool("fbcoin", false))
		{
			if (showLoader && !LoaderIndicator.instance)
			{
				LoaderIndicator.ShowLoader(0);
			}
			buttonToolkit.useOutsideTouchControl = true;
			chatClone = GameObject.Find("ShowChat(Clone)");
			Debug.Log("chat Clone 1: " + chatClone);
			if ((bool)MultiArenaSelectionScript.instance && MultiArenaSelectionScript.instance.isActiveAndEnabled)
			{
				Debug.Log("Chat Untouched");
			}
			else
			{
				UnityEngine.Object.Destroy(chatClone);
			}
			upperHeaderClone = GameObject.Find("UpperHeader(Clone)");
			upperHeaderClone.SetActive(false);
			if (EquippedGuns.instance.gameObject.activeSelf)
			{
				EquippedGuns.instance.hideGameObject(true, false);
			}
			if (MapSelectionLanlerio.instance.gameObject.activeSelf)
			{
				MapSelectionLanlerio.instance.hideGameObject(true);
			}
			if (SquadSelectionScript.instance.gameObject.activeSelf)
			{
				BIOMenu.instance.ToggleBowVisibility(false, 0);
				SquadSelectionScript.instance.hideGameObject(true);
			}
			if (MultiArenaSelectionScript.instance.gameObject.activeSelf)
			{
				UpperHeader.prevMenuFlowScreen = MenuFlowScreens.ArenaSelector;
			}
			UpperHeader.menuFlowScreen = MenuFlowScreens.FacebookMain;
			// BioMenu is checked after the arena selector, so it wins when both are active.
			if (BIOMenu.instance.gameObject.activeSelf)
			{
				UpperHeader.prevMenuFlowScreen = MenuFlowScreens.BioMenu;
				BIOMenu.instance.gameObject.SetActive(false);
			}
		}
		text1 = new UIText(textToolkit, "Go_24", "Go_24.png");
		text3 = new UIText(textToolkit, "Go_32", "Go_32.png");
		// On phones the button spacing is divided by scaleFactor and buttons are widened by
		// buttonFactor.
		switch (SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Ipad:
		case DeviceResolutionType.IpadRetina:
			scaleFactor = 1f;
			buttonFactor = 1f;
			buttonFactor2 = 1f;
			break;
		case DeviceResolutionType.Iphone:
			scaleFactor = 3.39f;
			buttonFactor = 1.05f;
			buttonFactor2 = 0.73f;
			break;
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			scaleFactor = 3.39f;
			buttonFactor = 1.13f;
			buttonFactor2 = 0.73f;
			break;
		}
		_bgFire = commonToolkit.addSprite("Splash.jpg", 0, 0);
		_bgFire.setSize(Screen.width, 0.9f * (float)Screen.height);
		_bgFire.positionFromTopLeft(0f, 0f);
		UISprite uISprite = buttonToolkit.addSprite("profile button small.png", 0, 0);
		uISprite.hidden = true;
		UISprite uISprite2 = commonToolkit.createBackground("White.png", (float)(Screen.width + 10), uISprite.height * 1.2f, new Color(0f, 0f, 0f, GlobalScript.buttonbgAlpha), -1);
		uISprite2.positionFromBottom(-0.01f);
		// Width left after about four buttons, split into five gaps; the cast comes before integer
		// division. Example: screen 2048, button 400 gives 2048 - 1620 = 428, then 85; on iPhone
		// the layout spacing is 85 / 3.39 = 25.
		int num = (int)((float)Screen.width - uISprite.width * 4.05f) / 5;
		Debug.Log("Spacing: " + num + " & sp2: " + (float)num / scaleFactor);
		UIHorizontalLayout uIHorizontalLayout = new UIHorizontalLayout((int)((float)num / scaleFactor));
		for (int i = 0; i < 4; i++)
		{
			UIButton uIButton = UIButton.create(buttonToolkit, "profile button small.png", "profile button small.png", 0, 0, -2);
			uIButton.showScaleAnim = true;
			uIButton.setSize(uIButton.width * buttonFactor, uIButton.height);
			// userData carries the button index into lowerPanelButtonPressed.
			uIButton.userData = i;
			uIButton.onTouchUpInside += lowerPanelButtonPressed;
			uIButton.touchDownSound = buttonSound;
			UITextInstance uITextInstance = text3.addTextInstance(statsS[i], 0f, 0f, 0.85f, -3);
			uITextInstance.parentUIObject = uIButton;
			uITextInstance.positionCenter();
			uITextInstance.color = GlobalScript.creamColor;
			// The preselected button is disabled so it cannot be pressed again while its panel is
			// open.
			if (i == selected)
			{
				selectedButton = uIButton;
				selectedButton.disabled = true;
			}
			uIHorizontalLayout.addChild(uIButton);
		}
		uIHorizontalLayout.matchSizeToContentSize();
		uIHorizontalLayout.parentUIObject = uISprite2;
		uIHorizontalLayout.positionCenter();
		uIHorizontalLayout.positionFromCenter(-0.029f, 0f);
		// frame is the pressed-look highlight; it is reparented to whichever button is selected.
		frame = buttonToolkit.addSprite("profile button small press.png", 0, 0, -2);
		frame.setSize(selectedButton.width, selectedButton.height);
		frame.parentUIObject = selectedButton;
		frame.positionFromLeft(0f);
		frame.refreshPosition();
		UISprite uISprite3 = commonToolkit.addSprite("Bar_glow.png", 0, 0, -1);
		uISprite3.setSize((float)Screen.width * 1.4f, (float)Screen.height * 0.1f);
		uISprite3.positionFromTopLeft(0.002f, 0f);
		UIButton uIButton2 = UIButton.create(buttonToolkit, "Back button.png", "Back button pressed.png", 0, 0, -2);
		uIButton2.positionFromTopLeft(0.0145f * buttonFactor2, 0.0125f);
		uIButton2.userData = 0;
		uIButton2.onTouchUpInside += backButtonPressed;
		// Both touch offsets extend the hit area by half the button height on every side.
		uIButton2.normalTouchOffsets = (uIButton2.highlightedTouchOffsets = new UIEdgeOffsets((int)(uIButton2.height / 2f), (int)(uIButton2.height / 2f), (int)(uIButton2.height / 2f), (int)(uIButton2.height / 2f)));
		// Later visits: with the arena selector active the screen closes at once through
		// backPressed; otherwise it stays hidden and opens with the selected panel only when
		// BIOMenu.pressed is set. A first visit opens the selected panel straight away.
		if (AppPrefsNew.GetBool("fbcoin", false))
		{
			if ((bool)MultiArenaSelectionScript.instance && MultiArenaSelectionScript.instance.isActiveAndEnabled)
			{
				chatClone = GameObject.Find("ShowChat(Clone)");
				backPressed();
			}
			else
			{
				hideGameObject(true);
				if (BIOMenu.instance.pressed)
				{
					lowerPanelButtonPressed(selectedButton);
					hideGameObject(false);
				}
			}
		}
		else
		{
			lowerPanelButtonPressed(selectedButton);
		}
	}

	/// <summary>
	/// Hiding reactivates the header and deactivates this object; showing repeats Start's
	/// first-visit setup, reopens the selected panel and restarts the friend pictures.
	/// </summary>
	public void hideGameObject(bool hide)
	{
		if (hide)
		{
			if ((bool)upperHeaderClone)
			{
				upperHeaderClone.SetActive(true);
			}
			base.gameObject.SetActive(false);
		}
		else
		{
			base.gameObject.SetActive(true);
			chatClone = GameObject.Find("ShowChat(Clone)");
			Debug.Log("chat Clone 1: " + chatClone);
			UnityEngine.Object.Destroy(chatClone);
			lowerPanelButtonPressed(selectedButton);
			upperHeaderClone = GameObject.Find("UpperHeader(Clone)");
			upperHeaderClone.SetActive(false);
			if (EquippedGuns.instance.gameObject.activeSelf)
			{
				EquippedGuns.instance.hideGameObject(true, false);
			}
			if (MapSelectionLanlerio.instance.gameObject.activeSelf)
			{
				MapSelectionLanlerio.instance.hideGameObject(true);
			}
			if (SquadSelectionScript.instance.gameObject.activeSelf)
			{
				BIOMenu.instance.ToggleBowVisibility(false, 0);
				SquadSelectionScript.instance.hideGameObject(true);
			}
			UpperHeader.menuFlowScreen = MenuFlowScreens.FacebookMain;
			if (BIOMenu.instance.gameObject.activeSelf)
			{
				UpperHeader.prevMenuFlowScreen = MenuFlowScreens.BioMenu;
				BIOMenu.instance.gameObject.SetActive(false);
			}
			// A null error makes SetFriendsData accept the cached friend list and download the
			// pictures again.
			SetFriendsData(null, FacebookManager.instance.fb_friends);
		}
	}

	private void OnLoginComplete()
	{
		if (FacebookManager.instance.isSessionValid())
		{
			if (FacebookManager.instance.goForAutoPublishRequest)
			{
				FacebookManager.instance.CallFBLoginForPublishAutomatic();
			}
			FacebookManager.instance.getMe(SetMyFacebookPofile);
		}
		else
		{
			// Flags an automatic publish request, which the next pass with a valid session sends
			// through CallFBLoginForPublishAutomatic.
			FacebookManager.instance.goForAutoPublishRequest = true;
			FacebookManager.instance.CallFBLogin(OnLoginComplete);
		}
	}

	public void LoginComplete()
	{
		UnityEngine.Object.Instantiate(Resources.Load("FacebookUI"));
	}

	public void SetMyFacebookPofile(FacebookMeData user)
	{
		// Copies the profile into the shared FacebookClientData, then requests the friend list
		// with SetFriendsData as the callback.
		FacebookClientData.getInstance().SetMyFacebookPofile(user);
		FacebookClientData.getInstance().myFacebookID = user.id;
		FacebookClientData.getInstance().myFacebookName = user.username;
		FacebookClientData.getInstance().myFacebookEmail = user.email;
		FacebookClientData.getInstance().myScore = user.score;
		FacebookManager.instance.getFriends(SetFriendsData);
	}

	public void SetFriendsData(string err, List<FacebookMyFriend> friendList)
	{
		// Results carrying an error, or arriving while instance is null, are ignored.
		if (err == null && instance != null)
		{
			fbFriends = friendList;
			for (int i = 0; i < friendList.Count; i++)
			{
				// Downloads start only while this object is active, because Unity cannot start a
				// coroutine on an inactive object.
				if (base.gameObject.activeSelf)
				{
					StartCoroutine(getProfilePicture(friendList[i].id, i));
				}
			}
			FacebookManager.instance.getScore();
		}
	}

	/// <summary>
	/// count is the friend's index in the list; the download for the last index clears showLoader
	/// and hides the loader.
	/// </summary>
	private IEnumerator getProfilePicture(string friendUserID, int count)
	{
		string stringToDownload = "https://graph.facebook.com/" + friendUserID + "/picture?type=square";
		WWW url = null;
		url = new WWW(stringToDownload);
		yield return url;
		Texture2D downloaded = url.texture;
		// An 8x8 texture is treated as a missing picture and is not stored.
		if (!(downloaded.width == 8 && downloaded.height == 8))
		{
			// A new ARGB32 texture of the downloaded size receives the image, and the temporary
			// texture from url.texture is destroyed below.
			Texture2D textFb2 = new Texture2D(downloaded.width, downloaded.height, TextureFormat.ARGB32, false);
			url.LoadImageIntoTexture(textFb2);
			if (!profilePicture.ContainsKey(friendUserID))
			{
				profilePicture.Add(friendUserID, textFb2);
			}
			Debug.Log("Profile pictiure obtained!!!" + count);
		}
		UnityEngine.Object.Destroy(downloaded);
		url.Dispose();
		// Outside touch control is switched off after every finished download, not just the last.
		buttonToolkit.useOutsideTouchControl = false;
		// Completion is detected by the last index finishing, not by all downloads finishing.
		// Because they run concurrently, the loader can hide early.
		if (count + 1 == fbFriends.Count)
		{
			showLoader = false;
			Debug.Log("2_Profile pictiure obtained!!!" + showLoader + " & " + LoaderIndicator.instance);
			if (!showLoader && (bool)LoaderIndicator.instance)
			{
				LoaderIndicator.HideLoader();
			}
			instance.buttonToolkit.useOutsideTouchControl = false;
		}
	}

	/// <summary>
	/// Destroys the current panel, creates the prefab for the pressed button's userData (4 reuses
	/// the gift prefab with sending off), then moves the disabled state and the highlight frame to
	/// that button.
	/// </summary>
	public void lowerPanelButtonPressed(UIButton sender)
	{
		if (fleetinvite != null)
		{
			UnityEngine.Object.Destroy(fleetinvite);
		}
		selected = (int)sender.userData;
		if (selected == 0)
		{
			fleetinvite = UnityEngine.Object.Instantiate(Resources.Load("FbInvite")) as GameObject;
		}
		else if (selected == 1)
		{
			fleetinvite = UnityEngine.Object.Instantiate(Resources.Load("FleetInvite")) as GameObject;
		}
		else if (selected == 2)
		{
			fleetinvite = UnityEngine.Object.Instantiate(Resources.Load("FbSendRequestGift")) as GameObject;
		}
		else if (selected == 3)
		{
			fleetinvite = UnityEngine.Object.Instantiate(Resources.Load("FbRecievedGift")) as GameObject;
		}
		else if (selected == 4)
		{
			fleetinvite = UnityEngine.Object.Instantiate(Resources.Load("FbSendRequestGift")) as GameObject;
			fleetinvite.GetComponent<FbSendRequestGift>().isSendAble = false;
		}
		// The old button is re-enabled before the new one is disabled; when the same button is
		// passed again it stays disabled.
		selectedButton.disabled = false;
		selectedButton = sender;
		selectedButton.disabled = true;
		frame.parentUIObject = selectedButton;
		frame.positionFromLeft(0f);
		frame.refreshPosition();
		// With the arena selector active, opening a panel closes this screen at once.
		if ((bool)MultiArenaSelectionScript.instance && MultiArenaSelectionScript.instance.isActiveAndEnabled)
		{
			backPressed();
		}
	}

	private void backButtonPressed(UIButton sender)
	{
		// Only userData 0, which the back button carries, leads to backPressed.
		selected = (int)sender.userData;
		if (selected == 0)
		{
			backPressed();
		}
	}

	public void CreateLine(UISprite parent)
	{
		// Adds a line sprite under parent near its top edge, 98.37% of the parent's width.
		UISprite uISprite = commonToolkit.addSprite("Line.png", 0, 0, -1);
		uISprite.parentUIObject = parent;
		uISprite.positionFromTopLeft(0.1009f, 0.0088f);
		uISprite.setSize(parent.width * 0.9837f, uISprite.height);
	}

	public void SetHintLinePos(UISprite line, UISprite parent)
	{
		// Moves an existing line near the parent's bottom edge, with the same width rule as
		// CreateLine.
		line.positionFromBottomLeft(0.1309f, 0.0088f);
		line.setSize(parent.width * 0.9837f, line.height);
	}

	private void Update()
	{
	}
}
