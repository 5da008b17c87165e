/*
 * Builds a modal settings screen when it starts, with two sliders that switch sound and music on
 * or off, Save and Cancel buttons, and a Google Play sign-in panel. The static isSound and isMusic
 * flags are the shared state that SoundController and SoundDelayer read. A slider change that
 * crosses the midpoint and differs from the current flag updates the flag at once, tells the
 * scene's SoundController, saves it through AppPrefsNew and plays a click. Start records the
 * opening slider values so that Cancel can replay them through the same handlers, while Save only
 * closes the screen. While the screen is open, every UIToolkit in the scene is switched to outside
 * touch control, and each toolkit's saved setting is restored when a button is pressed or the
 * object is destroyed.
 */
using UnityEngine;
using System.Collections;
using System;

public class SettingsLanlerio : MonoBehaviour
{

    /// <summary>
    /// Slider value 0 is the on position and 1 is off, so a true flag pairs with a thumb at 0.
    /// </summary>
    public static bool isSound = true;
    public static bool isMusic = true;
    public static float dragSensitivity = 0.2f;
    /// <summary>
    /// Set in Start and cleared in OnDestroy, so it refers to this screen only while the screen
    /// exists.
    /// </summary>
    public static SettingsLanlerio instance;

    /// <summary>
    /// Toolkit1 and Toolkit2 keep outside touch control off after every other toolkit has been
    /// switched on; see Start.
    /// </summary>
    public UIToolkit Toolkit1;
    public UIToolkit Toolkit2;
    public UIToolkit textToolkit;
    UIText text1;
    UIText text3;
    UIButton saveButton, cancelButton;
    UISprite[] sliders;
    /// <summary>
    /// volumeOnOff shows the Sound_on image and is visible while sound is on; musicOnOff shows
    /// music_off and is visible while music is off.
    /// </summary>
    UISprite volumeOnOff, musicOnOff, sound, music;
    public AudioClip soundclip;
    /// <summary>
    /// startMusic and startSound are captured at the end of Start; Cancel feeds them back to
    /// setmusic and setsound.
    /// </summary>
    float startMusic, startSound, startDrag;
    UISlider sensivitytrigger;
    UISlider soundtrigger;
    UISlider musictrigger;
    string googlemsg;
    UIButton googleLoginButton;
    UISprite googlePlayIcon, connectedButton;
    UITextInstance connectStatus;

	/// <summary>
	/// Resource path instantiated after either button closes the screen; when empty nothing is
	/// loaded, and Save and Cancel get the scale animation.
	/// </summary>
	public string loadprefab=string.Empty;

    /// <summary>
    /// kitstouch[i] holds the useOutsideTouchControl value that toolkits[i] had before the screen
    /// opened; disableToolkitTouches fills both arrays together.
    /// </summary>
    bool[] kitstouch;

    UnityEngine.Object[] toolkits;

    /// <summary>
    /// Restores the touch settings even when the screen is destroyed some other way than by a
    /// button; running again after buttonPressed rewrites the same saved values.
    /// </summary>
    void OnDestroy()
    {
        enableToolkitTouches();
        instance = null;
    }

    void Start()
    {
        instance = this;

        // Takes texture properties from the WeaponReccomend toolkits when that instance exists,
        // otherwise from HUD's; with neither, the toolkits keep their own.
        if (WeaponReccomend.instance)
        {
            Toolkit1.setTextureProperties(WeaponReccomend.instance.Toolkit2);
            Toolkit2.setTextureProperties(WeaponReccomend.instance.Toolkit1);
            textToolkit.setTextureProperties(WeaponReccomend.instance.textToolkit);
        }
        else if (HUD.instance)
        {
            Toolkit1.setTextureProperties(HUD.instance.multitoolkit);
            Toolkit2.setTextureProperties(HUD.instance._buttonAtlasToolkit);
            textToolkit.setTextureProperties(HUD.instance.pauseToolkit);
        }


        //disable touches that this menu sits over
        disableToolkitTouches();

        // This has to run after disableToolkitTouches, which also switched these two toolkits on;
        // in the reverse order the screen's own toolkits would be left under outside touch
        // control.
        Toolkit1.useOutsideTouchControl = false;
        Toolkit2.useOutsideTouchControl = false;

        // Index 0 labels the left end of each bar and index 1 the right end, matching slider value
        // 0 for on and 1 for off.
        string[] names = { "ON", "OFF" };
        sliders = new UISprite[3];

        text1 = new UIText(textToolkit, "Go_24", "Go_24.png");
        text3 = new UIText(textToolkit, "Go_32", "Go_32.png");

        // The sprite is four times the screen in each dimension and centred, so the 80% black tint
        // overruns every screen edge.
        UISprite buttonDark = Toolkit1.addSprite("WindowEquip.png", 0, 0, 3);
        buttonDark.setSize(Screen.width * 4, Screen.height * 4);
        buttonDark.positionCenter();
        buttonDark.color = new Color(0, 0, 0, 0.8f);
        float windowWidth = Screen.width * 0.8f;
        float windowHeight = Screen.height * 0.93f;

        UISprite transparentBg = Toolkit1.createBackground("White.png", Screen.width, Screen.height, new Color(0, 0, 0, 0.9f), 3);
        transparentBg.positionCenter();

        UISprite bgDark = Toolkit1.addSprite("shop_icon_bg.jpg", 0, 0, 1);
        bgDark.setSize(Screen.width * 0.9f, Screen.height * 0.9f);
        bgDark.positionCenter();

        UISprite barGlow = Toolkit1.addSprite("Bar_glow.png", 0, 0);
        // The height is 12.9% of a window that is 93% of the screen, which comes to about 12% of
        // the screen height.
        barGlow.setSize(Screen.width * 0.901f, windowHeight * 0.129f);
        barGlow.parentUIObject = bgDark;
        barGlow.positionFromTopLeft(0.002f, -0.0032f);

        UISprite windowBg = Toolkit1.createBackground("WindowEquip.png", Screen.width * 0.91f, Screen.height * 0.91f, 2);
        windowBg.parentUIObject = bgDark;
        windowBg.positionFromCenter(0, -0.004f);

        UITextInstance settingLabel = text3.addTextInstance("SETTINGS", 0, 0, 1.3f, 0, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);

        settingLabel.parentUIObject = barGlow;
        settingLabel.positionCenter();

        //sound interface
        sound = Toolkit2.addSprite("Sound_off.png", 0, 0);
        sound.parentUIObject = bgDark;
        sound.positionFromTop(0.23f);

        UITextInstance soundText = text3.addTextInstance("SOUND", 0, 0, 1.0f, 0);
        soundText.color = GlobalScript.orangeNameColor;
        soundText.parentUIObject = bgDark;
        soundText.positionFromTop(0.15f);

        volumeOnOff = Toolkit2.addSprite("Sound_on.png", 0, 0);
        volumeOnOff.parentUIObject = sound;
        volumeOnOff.positionCenter();

        sliders[0] = Toolkit1.addSprite("Bar.png", 0, 0);
        sliders[0].parentUIObject = sound;
        sliders[0].positionFromBottom(-0.5f);

        // setsound snaps every change to 0 or 1, so the slider works as a two-state switch; the
        // value set below is replaced at the end of Start from isSound.
        soundtrigger = UISlider.create(Toolkit1, "Bar_slider.png", "Bar.png", 0, 0, UISliderLayout.Horizontal, 0, true);
        soundtrigger.parentUIObject = sound;
        soundtrigger.positionFromBottom(-0.5f);
        soundtrigger.onChange += setsound;
        soundtrigger.continuous = true;
        soundtrigger.value = 1;

        UITextInstance soundUpText = text3.addTextInstance(names[0], 0, 0, 1.3f, 0);
        soundUpText.color = GlobalScript.creamColor;
        soundUpText.parentUIObject = sliders[0];
        soundUpText.positionFromLeft(-0.4f);

        UITextInstance soundDownText = text3.addTextInstance(names[1], 0, 0, 1.3f, 0);
        soundDownText.color = GlobalScript.creamColor;
        soundDownText.parentUIObject = sliders[0];
        soundDownText.positionFromRight(-0.5f);

        music = Toolkit2.addSprite("music_on.png", 0, 0);
        music.parentUIObject = bgDark;
        music.positionFromTop(0.60f);

        musicOnOff = Toolkit2.addSprite("music_off.png", 0, 0);
        musicOnOff.parentUIObject = music;
        musicOnOff.positionCenter();

        UITextInstance musicText = text3.addTextInstance("MUSIC", 0, 0, 1.0f, 0);
        musicText.color = GlobalScript.orangeNameColor;
        musicText.parentUIObject = bgDark;
        musicText.positionFromTop(0.52f);

        sliders[1] = Toolkit1.addSprite("Bar.png", 0, 0);
        sliders[1].parentUIObject = music;
        sliders[1].positionFromBottom(-0.5f);

        UITextInstance musicUpText = text3.addTextInstance(names[0], 0, 0, 1.3f, 0);
        musicUpText.color = GlobalScript.creamColor;
        musicUpText.parentUIObject = sliders[1];
        musicUpText.positionFromLeft(-0.4f);

        UITextInstance musicDownText = text3.addTextInstance(names[1], 0, 0, 1.3f, 0);
        musicDownText.color = GlobalScript.creamColor;
        musicDownText.parentUIObject = sliders[1];
        musicDownText.positionFromRight(-0.5f);

        // Built the same way as soundtrigger, with setmusic snapping it and the value later
        // replaced from isMusic.
        musictrigger = UISlider.create(Toolkit1, "Bar_slider.png", "Bar.png", 0, 0, UISliderLayout.Horizontal, 0, true);
        musictrigger.parentUIObject = music;
        musictrigger.positionFromBottom(-0.5f);
        musictrigger.onChange += setmusic;
        musictrigger.continuous = true;
        musictrigger.value = 1;

        //save/cancel buttons
        saveButton = UIButton.create(Toolkit2, "Speed up button.png", "Speed up button.png", 0, 0);
        saveButton.parentUIObject = bgDark;
        // buttonPressed tells the two buttons apart by this Name, so it must match the string
        // compared there.
        saveButton.Name = "saveButton";
        saveButton.onTouchUpInside += buttonPressed;
		if(string.IsNullOrEmpty(loadprefab)){
        saveButton.showScaleAnim=true;
		}
		
        saveButton.positionFromBottomRight(0.05f, 0.1f);
        UITextInstance saveText = text3.addTextInstance("SAVE", 0, 0, 1.0f, 0);
        saveText.parentUIObject = saveButton;
        saveText.positionCenter();
        saveText.color = GlobalScript.creamColor;

        cancelButton = UIButton.create(Toolkit2, "Speed up button.png", "Speed up button.png", 0, 0);
        cancelButton.parentUIObject = bgDark;
        cancelButton.Name = "cancelButton";
        cancelButton.onTouchUpInside += buttonPressed;
		if(string.IsNullOrEmpty(loadprefab)){
        cancelButton.showScaleAnim = true;
		}
		
        cancelButton.positionFromBottomLeft(0.05f, 0.1f);
        UITextInstance cancelText = text3.addTextInstance(" CANCEL", 0, 0, 1.0f, 0);
        cancelText.parentUIObject = cancelButton;
        cancelText.positionCenter();
        cancelText.color = GlobalScript.creamColor;

        switch (SceneLoader.Device_Type)
        {
            case DeviceResolutionType.Iphone:
            case DeviceResolutionType.IphoneWide:
            case DeviceResolutionType.Iphone6:
			case DeviceResolutionType.Iphone6p:
                {
                    soundText.positionFromTop(0.23f, -0.25f);
                    musicText.positionFromTop(0.23f, 0.25f);
                    sound.positionFromCenter(0, -0.25f);
                    music.positionFromCenter(0, 0.25f);
                    musictrigger.positionFromBottom(-0.5f);
                    soundtrigger.positionFromBottom(-0.5f);
                    sliders[0].positionFromBottom(-0.5f);
                    sliders[1].positionFromBottom(-0.5f);
                    saveButton.positionFromBottom(0.05f, 0.25f);
                    cancelButton.positionFromBottom(0.05f, -0.25f);
                }
                break;
        }

        // These positions apply on every device; the switch further down moves the sound and music
        // groups higher on iPhone types.
        soundText.positionFromTop(0.2f, -0.25f);
        sound.positionFromTop(0.25f, -0.25f);
        musicText.positionFromTop(0.2f, 0.25f);
        music.positionFromTop(0.25f, 0.25f);
        soundtrigger.positionFromBottom(-0.5f);
        musictrigger.positionFromBottom(-0.5f);
        sliders[0].positionFromBottom(-0.5f);
        sliders[1].positionFromBottom(-0.5f);
        saveButton.positionFromBottom(0.02f, 0.25f);
        cancelButton.positionFromBottom(0.02f, -0.25f);

        //google sign in interface

        UISprite googleBg = Toolkit1.addSprite("shop_icon_bg.jpg", 0, 0, 0);
        // Sized from the sprite's own width and height rather than from the screen.
        googleBg.setSize(googleBg.width * 3.2f, googleBg.height * 0.7f);
        googleBg.parentUIObject = bgDark;
        googleBg.positionFromTop(0.55f);

        googlemsg = "Use Google Play sign-in \nto save your progress \nand play on multiple \nAndroid devices. ";
        UITextInstance multipleDeviceText = text3.addTextInstance(googlemsg, 0, 0, 1.0f, -1, GlobalScript.creamColor, UITextAlignMode.Left, UITextVerticalAlignMode.Middle);
        multipleDeviceText.parentUIObject = googleBg;
        multipleDeviceText.positionFromLeft(0.05f);

        UITextInstance googleText = text3.addTextInstance("GOOGLE PLAY SIGN IN", 0, 0, 1.0f, -1, GlobalScript.creamColor);
        googleText.parentUIObject = googleBg;
        googleText.positionFromTopRight(0.1f, 0.05f);


        // The button's image and disabled state reflect sign-in at the moment the screen opens;
        // OnAuthentication updates them if sign-in completes while the screen is open.
        if (!Prime31.PlayGameServices.isSignedIn())
        {
            googleLoginButton = UIButton.create(Toolkit2, "Upgrade button.png", "Upgrade button.png", 0, 0, -1);
            googleLoginButton.disable = false;

        }
        else
        {
            googleLoginButton = UIButton.create(Toolkit2, "Upgrade button pressed.png", "Upgrade button pressed.png", 0, 0, -1);
            googleLoginButton.disable = true;
        }

        googleLoginButton.parentUIObject = googleBg;
        googleLoginButton.positionFromTopRight(0.3f, 0.05f);
        googleLoginButton.showScaleAnim = true;
        googleLoginButton.onTouchUpInside += gameCenterButtonPressed;

        connectStatus = text3.addTextInstance(Prime31.PlayGameServices.isSignedIn() ? "CONNECTED" : "CONNECT", 0, 0, 1.0f, -1, GlobalScript.creamColor);
        connectStatus.parentUIObject = googleLoginButton;
        connectStatus.positionCenter();



        // On iPhone types this raises the labels and icons from 0.2/0.25 to 0.16/0.22. Every
        // iPhone type except Iphone6p also moves the Google heading.
        switch (SceneLoader.Device_Type)
        {
            case DeviceResolutionType.Iphone:
            case DeviceResolutionType.IphoneWide:
            case DeviceResolutionType.Iphone6:
                {
                    soundText.positionFromTop(0.16f, -0.25f);
                    sound.positionFromTop(0.22f, -0.25f);
                    musicText.positionFromTop(0.16f, 0.25f);
                    music.positionFromTop(0.22f, 0.25f);
                    soundtrigger.positionFromBottom(-0.5f);
                    musictrigger.positionFromBottom(-0.5f);
                    sliders[0].positionFromBottom(-0.5f);
                    sliders[1].positionFromBottom(-0.5f);
                    googleText.positionFromTopRight(0.1f, 0.07f);
                }
                break;
			case DeviceResolutionType.Iphone6p:
				{
					soundText.positionFromTop(0.16f, -0.25f);
					sound.positionFromTop(0.22f, -0.25f);
					musicText.positionFromTop(0.16f, 0.25f);
					music.positionFromTop(0.22f, 0.25f);
					soundtrigger.positionFromBottom(-0.5f);
					musictrigger.positionFromBottom(-0.5f);
					sliders[0].positionFromBottom(-0.5f);
					sliders[1].positionFromBottom(-0.5f);
				}
				break;

        }

        // Music on hides the music_off overlay and puts the thumb at 0, the on end.
        if (isMusic)
        {
            musicOnOff.hidden = true;
            musictrigger.value = 0.0f;
        }
        else
        {
            musicOnOff.hidden = false;
            musictrigger.value = 1;
        }
        // Sound on shows the Sound_on overlay and puts the thumb at 0, mirroring the music case.
        if (isSound)
        {
            volumeOnOff.hidden = false;
            soundtrigger.value = 0f;
        }
        else
        {
            volumeOnOff.hidden = true;
            soundtrigger.value = 1;
        }

        // Captured after the flags are applied, so these hold 0 or 1 for the state at opening; for
        // example, sound on gives startSound 0.
        startMusic = musictrigger.value;
        startSound = soundtrigger.value;

    }

    /// <summary>
    /// Starts sign-in without waiting for it and leaves the UI update to OnAuthentication; each
    /// press starts another polling coroutine.
    /// </summary>
    void gameCenterButtonPressed(UIButton sender)
    {
        GameCenter.AuthenticateUserInGame(false);
        StartCoroutine(OnAuthentication());
    }

    /// <summary>
    /// Checks sign-in once per frame with no timeout. The loop ends only on sign-in, or when
    /// destroying this object stops its coroutines.
    /// </summary>
    IEnumerator OnAuthentication()
    {
        while (!Prime31.PlayGameServices.isSignedIn())
        {
            yield return null;
        }
        googleLoginButton.setSpriteImage("Upgrade button pressed.png");
        connectStatus.text = "CONNECTED";
        googleLoginButton.disable = true;
    }

    /// <summary>
    /// Snaps the slider to the nearer end and acts only when that state differs from isSound, so
    /// repeated events on the same side do nothing. For example, with sound on (value 0), dragging
    /// to 0.7 sets the value to 1, clears isSound, hides the on overlay, stops sound, stores iS = 0
    /// and plays the click.
    /// </summary>
    void setsound(UISlider sender, float val)
    {

        if (val > 0.5f)
        {
            sender.value = 1;
            if (isSound)
            {
                isSound = false;
                volumeOnOff.hidden = true;
                // Looked up on each change; with no SoundController in the scene, only the flag,
                // the overlay and the stored preference change.
                SoundController controller = FindObjectOfType(typeof(SoundController)) as SoundController;
                if (controller != null)
                {
                    controller.StopSound();
                }
                AppPrefsNew.SetInt("iS", 0);
                // Finds the UI again when the cached one is missing or disabled, before the click
                // is played.
                if (UI.instance == null || !UI.instance.enabled)
                {
                    UI.instance = FindObjectOfType(typeof(UI)) as UI;
                }
                UI.instance.playSound(soundclip);
            }

        }
        else
        {
            sender.value = 0;
            if (!isSound)
            {
                isSound = true;
                volumeOnOff.hidden = false;
                SoundController controller = FindObjectOfType(typeof(SoundController)) as SoundController;
                if (controller != null)
                {
                    controller.StartSound();
                }
                AppPrefsNew.SetInt("iS", 1);
                if (UI.instance == null || !UI.instance.enabled)
                {
                    UI.instance = FindObjectOfType(typeof(UI)) as UI;
                }
                UI.instance.playSound(soundclip);
            }
        }
    }

    /// <summary>
    /// Snaps like setsound, with a value above 0.5 meaning off. Besides the SoundController, it
    /// mutes or unmutes the AudioSource on a GameObject named SoundAnima and stores iM. For
    /// example, turning music on from 1 to 0 sets isMusic, hides the music_off overlay and stores
    /// iM = 1.
    /// </summary>
    void setmusic(UISlider sender, float val)
    {

        if (val > 0.5f)
        {
            sender.value = 1;
            if (isMusic)
            {
                isMusic = false;
                musicOnOff.hidden = false;
                SoundController controller = FindObjectOfType(typeof(SoundController)) as SoundController;
                if (controller != null)
                {
                    controller.StopMusic();
                }
                // GameObject.Find searches active objects by name; when none is found, only the
                // controller and the flag are affected.
                GameObject soundanima = GameObject.Find("SoundAnima");
                if (soundanima != null)
                {
                    AudioSource a = soundanima.GetComponent<AudioSource>();
                    a.mute = true;
                }
                if (UI.instance == null || !UI.instance.enabled)
                {
                    UI.instance = FindObjectOfType(typeof(UI)) as UI;
                }
                UI.instance.playSound(soundclip);
                AppPrefsNew.SetInt("iM", 0);
            }

        }
        else
        {
            sender.value = 0;
            if (!isMusic)
            {
                isMusic = true;
                musicOnOff.hidden = true;
                SoundController controller = FindObjectOfType(typeof(SoundController)) as SoundController;
                if (controller != null)
                {
                    controller.StartMusic();
                }
                GameObject soundanima = GameObject.Find("SoundAnima");
                if (soundanima != null)
                {
                    AudioSource a = soundanima.GetComponent<AudioSource>();
                    a.mute = false;
                }
                AppPrefsNew.SetInt("iM", 1);
                if (UI.instance == null || !UI.instance.enabled)
                {
                    UI.instance = FindObjectOfType(typeof(UI)) as UI;
                }
                UI.instance.playSound(soundclip);
            }
        }
    }

    /// <summary>
    /// Saves each toolkit's current flag before overwriting it, index for index with toolkits.
    /// FindObjectsOfType returns only active objects, so toolkits created later keep their own
    /// setting.
    /// </summary>
    void disableToolkitTouches()
    {
        toolkits = FindObjectsOfType(typeof(UIToolkit));
        kitstouch = new bool[toolkits.Length];

        for (int i = 0; i < toolkits.Length; ++i)
        {
            kitstouch[i] = ((UIToolkit)toolkits[i]).useOutsideTouchControl;
            ((UIToolkit)toolkits[i]).useOutsideTouchControl = true;
        }
    }

    /// <summary>
    /// Restores the saved values by index; a toolkit destroyed in the meantime compares equal to
    /// null in Unity and is skipped.
    /// </summary>
    void enableToolkitTouches()
    {
        for (int i = 0; i < kitstouch.Length; ++i)
        {
            if (toolkits[i] != null)
            {
                ((UIToolkit)toolkits[i]).useOutsideTouchControl = kitstouch[i];
            }
        }

    }

    /// <summary>
    /// Save keeps the settings as they are, since each slider change was already applied and
    /// stored. Cancel replays the start values through setmusic and setsound, which do nothing if
    /// the state already matches. Destroy is deferred to the end of the frame, so the touch restore
    /// and the prefab load below still run.
    /// </summary>
    void buttonPressed(UIButton sender)
    {
		Debug.Log(">>>> Re LOAD Pause1 <<<<" + loadprefab);
        if (sender.Name == "saveButton")
        {
            Destroy(this.gameObject);
        }
        else if (sender.Name == "cancelButton")
        {
			Debug.Log(">>>> KILL on Cancel <<<<");
            // With music on at opening, startMusic is 0; if the user turned music off, setmusic(…,
            // 0) takes the else branch, turns it back on and stores iM = 1.
            setmusic(musictrigger, startMusic);
            setsound(soundtrigger, startSound);
            Destroy(this.gameObject);
        }

        enableToolkitTouches();

		if(!string.IsNullOrEmpty(loadprefab)){
			Debug.Log(">>>> Re LOAD Pause <<<<");
			// Resources.Load takes a path relative to a Resources folder.
			Instantiate(Resources.Load(loadprefab));
		}
    }
}
