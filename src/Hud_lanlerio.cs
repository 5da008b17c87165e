/*
 * Builds part of the in-game HUD, plus a pause menu with a yes/no confirmation panel on UIToolkit,
 * and routes their button presses. Start creates both panels, parks them 10000 units up and
 * deactivates the pause toolkit. showPause and showConfirm bring a panel back into place (only
 * when the static pause button is set) and scale it open. hidePause and hideConfirm scale the
 * panel shut over 0.3 real-time seconds, park it again, and then either open the other panel or
 * deactivate the toolkit. buttonDown dispatches on the sender's Name and updates the shared
 * Game_Pause, mute_Audio and Time.timeScale values; restart and main menu both pass through the
 * confirmation panel.
 */
using System;
using System.Collections;
using UnityEngine;

public class Hud_lanlerio: MonoBehaviour
{
	// UI
	public UIToolkit buttonToolkit;
	public UIToolkit pauseToolkit;
    public UIToolkit settingsToolkit;
	public UIToolkit textToolkit;
	public UIButton bullet;
    public UIButton missile;
	public UIButton brake;
	public UIButton booster;
    public UIButton weapon;
    public UIText text;
	public UIText digit;

    // Time
    public static UITextInstance timeT;
	/// <summary>
	/// Static text slots that other code can reach without a reference to this component. Of them,
	/// only timeT is created in this class.
	/// </summary>
	public static UITextInstance timeD;

	// Speed
	public static UITextInstance speedT;
	public static UITextInstance speedD;

	// Position
	public static UITextInstance posT;
	public static UITextInstance posD;

    //speed_Mph
    public static UITextInstance speedMph;
    public static UITextInstance bulletLeft;
    public static UITextInstance missileLeft;
    // Backgrounds
    public UISprite background1;
    public UISprite background2;
    public UISprite background3;

    // boost filler
    public UIProgressBar boostfiller;

    // Flags
    public int time;
	public int speed;
	public bool isTutorial;
    /// <summary>
    /// Set to false by restart and true by main menu before the confirmation panel opens. This
    /// class never reads it.
    /// </summary>
    public bool isMenuorRestart;
    public static bool weaponalter;

    public AudioClip sound;

    UIText downFont;
    UITextInstance statement;
    UITextInstance outmessege;

    // pause screen
    UIButton blackbg;
    UIButton resume;
    UIButton restart;
    UIButton settings;
    UIButton mainmenu;
    UIButton yes;
    UIButton no;
    UISprite pauseframe;
    UISprite confirmframe;

    /// <summary>
    /// Static pause button. The show and hide coroutines move panels back into place only when it
    /// is non-null, and yes hides it.
    /// </summary>
    public static UIButton pause = null;

    void Start()
	{
		//Backgrounds
        background1 = buttonToolkit.addSprite("Bg_2.png", 0, 0, 1);
        background1.scale = new Vector3(1.4f, 1f, 1f);
        background1.positionFromTopRight(0.02604167f, 0.009765625f);
        

		// Create text
		text = new UIText(textToolkit,"BankGothic_32","BankGothic_32.png");

        timeT = text.addTextInstance("Time Taken", 0, 0, 0.7f, 0);
        timeT.positionFromTopRight(0.026041666f, 0.02f);
        timeT.position -= Vector3.forward;
        // Orange, fully opaque.
        timeT.color = new Color32(255, 174, 0, 255);

        // pause screen
        pauseframe = pauseToolkit.addSprite("blackbg.png", 0, 0);

        pauseframe.positionCenter();
        pauseframe.scale = new Vector3(1f, 1f, 1f);
        resume = UIButton.create(pauseToolkit, "resume.png", "resume-green.png", 0, 0);
        restart = UIButton.create(pauseToolkit, "restart.png", "restart-green.png", 0, 0);
        settings = UIButton.create(pauseToolkit, "settings-green.png", "settings.png", 0, 0);
        mainmenu = UIButton.create(pauseToolkit, "main-menu-blue.png", "main-menu.png", 0, 0);

        resume.Name = "resume";
        restart.Name = "restart";
        settings.Name = "settings";
        mainmenu.Name = "mainmenu";

        resume.onTouchUp += buttonDown;
        restart.onTouchUp += buttonDown;
        settings.onTouchUp += buttonDown;
        mainmenu.onTouchUp += buttonDown;

        resume.touchDownSound = sound;
        restart.touchDownSound = sound;
        settings.touchDownSound = sound;
        mainmenu.touchDownSound = sound;


        // positions
        resume.position = pauseframe.position + Vector3.right * (pauseframe.width - resume.width) / 2.0f - Vector3.up * (pauseframe.height - 4 * resume.height) / 2.0f - Vector3.forward * 1.0f;
		// Each following button sits exactly one button height below the one before.
		restart.position = resume.position - Vector3.up * resume.height;
        settings.position = restart.position - Vector3.up * resume.height;
        mainmenu.position = settings.position - Vector3.up * resume.height;

        // attach to frame
        resume.parentUIObject = pauseframe;
        restart.parentUIObject = pauseframe;
        settings.parentUIObject = pauseframe;
        mainmenu.parentUIObject = pauseframe;

        // hack: move to top
        pauseframe.position += Vector3.up * 10000;

        // confirm screen
        confirmframe = pauseToolkit.addSprite("blackbg.png", 0, 0);
        confirmframe.positionCenter();
        confirmframe.scale = new Vector3(1f, 0.8f, 1f);
        yes = UIButton.create(pauseToolkit, "yes.png", "yes-green.png", 0, 0);
        no = UIButton.create(pauseToolkit, "no.png", "no-green.png", 0, 0);

        yes.Name = "yes";
        no.Name = "no";

        yes.onTouchUp += buttonDown;
        no.onTouchUp += buttonDown;

        yes.touchDownSound = sound;
        no.touchDownSound = sound;

        // positions
        yes.positionCenter();
        // yes moves half a width left and one height down, and no sits one width to its right, so
        // the pair is centred horizontally below the centre.
        yes.position += Vector3.left * yes.width / 2.0f - Vector3.up * (yes.height);
        no.position = yes.position + Vector3.right * yes.width;

        // attach to frame
        yes.parentUIObject = confirmframe;
        no.parentUIObject = confirmframe;

        // confirm message
        UITextInstance confirmMessage = text.addTextInstance("ARE YOU SURE?", 0, 0);
        confirmMessage.positionCenter();
		// Places the message one button height above centre, above the yes/no row.
		confirmMessage.position += Vector3.up * (yes.height);
        confirmMessage.parentUIObject = confirmframe;

        // hack: move to top
        confirmframe.position += Vector3.up * 10000;

        // hide the whole screen on startup
        pauseToolkit.gameObject.active = false;
    }

    public void OnApplicationPause() {
        // Opens the menu only when a pause button exists and the game is not already paused, so it
        // is not reopened while the menu is up.
        if(pause != null && !FirstAnimatorScript.Game_Pause) {
            showpause();
        }
    }

    public void showpause() {
        // The flags are set at once; the coroutine only animates the panel.
        FirstAnimatorScript.Game_Pause = true;
        FirstAnimatorScript.mute_Audio = true;

        StartCoroutine("showPause");
    }

    IEnumerator showPause()
    {
        // The toolkit is activated first so the tween that follows is visible.
        pauseToolkit.gameObject.active = true;
        if (pause != null)
        {
            pauseframe.position -= Vector3.up * 10000;
        }

        // Opens from a flat y scale to full height over 0.3 seconds.
        pauseframe.scaleFromTo(0.3f, new Vector3(1f, 0.0f, 1f), new Vector3(1f, 1f, 1f), Easing.Exponential.easeOut);

          

        yield return null;
    }

    IEnumerator hidePause(bool isConfirm)
    {
        if (pause != null)
        {
            pauseframe.scaleTo(0.3f, new Vector3(1f, 0f, 1f), Easing.Exponential.easeOut);
        }

        // Wait until tween finishes
        float pauseEndTime = Time.realtimeSinceStartup + 0.3f;
        while (Time.realtimeSinceStartup < pauseEndTime)
        {
            yield return 0;
        }

        // hack: move to top
        pauseframe.position += Vector3.up * 10000;

        // When confirming, the toolkit stays active so the confirm panel can appear.
        if (isConfirm)
        {
            StartCoroutine("showConfirm");
        }
        else
        {
            pauseToolkit.gameObject.active = false;
        }
    }

    IEnumerator showConfirm()
	{
        if(pause != null)
        {
            confirmframe.position -= Vector3.up * 10000;
        }

        // Opens to a y scale of 0.8, the confirm frame's scale from Start.
        confirmframe.scaleFromTo(0.3f, new Vector3(1f, 0.0f, 1f), new Vector3(1f, 0.8f, 1f), Easing.Exponential.easeOut);
        
        yield return null;
    }

	IEnumerator hideConfirm(bool isPause)
	{
        if( pause != null)
        {
            confirmframe.scaleTo(0.3f, new Vector3(1f, 0f, 1f), Easing.Exponential.easeOut);
        }

        // Wait until tween finishes
        float pauseEndTime = Time.realtimeSinceStartup + 0.3f;
        while (Time.realtimeSinceStartup < pauseEndTime)
        {
            yield return 0;
        }

        // hack: move to top
        confirmframe.position += Vector3.up * 10000;

        if (isPause)
        {
            StartCoroutine("showPause");
        }
        else
        {
            pauseToolkit.gameObject.active = false;
        }
    }

	public void buttonDown(UIButton sender)
	{
        // Each name check is independent, and a name that matches none of them does nothing.
        if (sender.Name.CompareTo("pause") == 0)
		{
			StartCoroutine("showPause");
            FirstAnimatorScript.Game_Pause = true;
            FirstAnimatorScript.mute_Audio = true;
        }

        if (sender.Name.CompareTo("resume") == 0)
        {
            // Resume hides the panel and fully unpauses, including timeScale.
            StartCoroutine(hidePause(false));
            FirstAnimatorScript.Game_Pause = false;
            FirstAnimatorScript.mute_Audio = false;
            Time.timeScale = 1;
        }

        // Restart
        if (sender.Name.CompareTo("restart") == 0)
        {
            isMenuorRestart = false;
            StartCoroutine(hidePause(true));
        }

        if (sender.Name.CompareTo("settings") == 0)
        {
            StartCoroutine(hidePause(false));
            // Sends "show" to components on this GameObject. DontRequireReceiver avoids an error
            // when no component has that method.
            SendMessage("show", SendMessageOptions.DontRequireReceiver);
        }

        // Main Menu
        if (sender.Name.CompareTo("mainmenu") == 0)
		{
            isMenuorRestart = true;
            StartCoroutine(hidePause(true));
		}

		if (sender.Name.CompareTo("yes") == 0)
		{
            StartCoroutine(hideConfirm(false));
            FirstAnimatorScript.Game_Pause = false;

            // Confirming unpauses and restores timeScale but leaves mute_Audio true and hides the
            // pause button.
            pause.hidden = true;
            FirstAnimatorScript.mute_Audio = true;
            Time.timeScale = 1;
		}

		if (sender.Name.CompareTo("no") == 0)
		{
            // Declining goes back to the pause panel, and the game stays paused.
            StartCoroutine(hideConfirm(true));
		}
	}

	public void buttonUp(UIButton sender)
	{
		
	}

}
