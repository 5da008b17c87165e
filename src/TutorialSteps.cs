/*
 * Drives a scripted tutorial by showing hint popups in a set order and revealing HUD controls one
 * at a time. Most steps hide the current popup by scaling it to zero, then create the next one.
 * Button popups take an Action, which starts the next step when the player dismisses them. The
 * single live instance is kept across scene loads. While the name-request popup is open, touch
 * handling on every UIToolkit is overridden, and its callback restores it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TutorialSteps : MonoBehaviour
{
	/// <summary>
	/// Set in Start rather than Awake, so it stays null until the first frame of a new instance;
	/// cleared again in OnDestroy.
	/// </summary>
	public static TutorialSteps instance;

	/// <summary>
	/// Only when this is true does CreateTutorialHUDpopUpThree reveal its buttons and hint; it is
	/// never set in this class.
	/// </summary>
	public bool isReached;

	/// <summary>
	/// Starts false in Start and becomes true only when the welcome popup from step0_ calls back.
	/// </summary>
	public bool isWalkable;

	public bool isSecondGamePlayed;

	/// <summary>
	/// Set when the name-request popup is shown and never cleared here.
	/// </summary>
	public bool isPopup13;

	/// <summary>
	/// Holds each toolkit's original useOutsideTouchControl value at the same index as in toolkits,
	/// so the two arrays must stay the same length.
	/// </summary>
	private bool[] kitstouch;

	private UnityEngine.Object[] toolkits;

	private void Awake()
	{
	}

	private void OnDestroy()
	{
		instance = null;
	}

	public void End()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}

	/// <summary>
	/// The old instance is destroyed before instance is reassigned, because its OnDestroy sets
	/// instance to null and would otherwise wipe out the new one.
	/// </summary>
	private void Start()
	{
		if (instance != null)
		{
			UnityEngine.Object.DestroyImmediate(instance.gameObject);
		}
		UnityEngine.Object.DontDestroyOnLoad(base.transform.gameObject);
		this.isWalkable = false;
		instance = this;
	}

	public void step0_()
	{
		TutorialPopUps.isBlack = true;
		TutorialPopUps.CreateHintpopUpInStarting("Welcome friend! It's a great relief to have you on our side. King Mott's days are over now.", new Action(this.step0_callback));
	}

	public void step0_callback()
	{
		this.isWalkable = true;
	}

	public void Setp1()
	{
		TutorialPopUps.isBlack = true;
		TutorialPopUps.CreateHintpopUpWithButton("We know warriors like you are born ready but my people won't forgive me if something happens to you. Please allow me the pleasure of being your shadow for a while.", new Action(this.CreateTutorialHUD));
	}

	public void CreateTutorialHUD()
	{
		if (TutorialPopUps.instance != null)
		{
			// The old popup is hidden by setting its scale to zero, not destroyed, before the next
			// hint is created.
			TutorialPopUps.instance.transform.localScale = Vector3.zero;
		}
		TutorialPopUps.CreateSmallHintpopUpSecond("Press to change position.");
		HUD.instance.HideHealthBar(false);
		// Reveals the move-left control by restoring its scale; hidden controls sit at zero scale.
		HUD.moveleft.scale = Vector3.one;
	}

	public void CreateTutorialHUDpopUpThree()
	{
		if (TutorialPopUps.instance != null)
		{
			TutorialPopUps.instance.transform.localScale = Vector3.zero;
		}
		// If isReached is false, this call only hides the current popup and shows nothing new.
		if (this.isReached)
		{
			HUD.moveright.scale = Vector3.one;
			HUD.attack.scale = Vector3.one;
			HUD.duck.scale = Vector3.one;
			TutorialPopUps.CreateSmallHintpopUpThree("Tap to stand up.");
		}
	}

	public void CreateTutorialHUDpopUpFour()
	{
		if (TutorialPopUps.instance != null)
		{
			TutorialPopUps.instance.transform.localScale = Vector3.zero;
		}
		// For these four DEVICEFACTOR values the same text gets a manual line break; any other
		// value gets the single-line form.
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			TutorialPopUps.CreateHintpopUpWithButtonFour("Drag on the screen to aim at the enemy \nsoldier.");
		}
		else
		{
			TutorialPopUps.CreateHintpopUpWithButtonFour("Drag on the screen to aim at the enemy soldier.");
		}
	}

	public void CreateTutorialHUDpopUpFive()
	{
		if (TutorialPopUps.instance != null)
		{
			TutorialPopUps.instance.transform.localScale = Vector3.zero;
		}
		HUD.fire.scale = Vector3.one;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			TutorialPopUps.CreateSmallHintpopUpFive("Press to fire your arrow at \nthe enemy.");
		}
		else
		{
			TutorialPopUps.CreateSmallHintpopUpFive("Press to fire your arrow at the enemy.");
		}
	}

	public void CreateTutorialHUDpopUpFiveCata()
	{
		HUD.instance.HideHealthBar(false);
		if (TutorialPopUps.instance != null)
		{
			TutorialPopUps.instance.transform.localScale = Vector3.zero;
		}
		HUD.fire.scale = Vector3.one;
		// Marks the fire hint as active; removePopup turns it off again.
		TutorialHUD.instance.firePop = true;
		TutorialPopUps.CreateSmallHintpopUpFiveAndroid("Aim at Cart and press here to fire. Don't waste your shot on Horse.");
	}

	public void ArrowOnResultScreen()
	{
		if (TutorialPopUps.instance != null)
		{
			TutorialPopUps.instance.transform.localScale = Vector3.zero;
		}
		TutorialPopUps.CreateArrowOnResultScreen();
	}

	public void CreateTutorialHUDpopUpSeven()
	{
		if (TutorialPopUps.instance != null)
		{
			TutorialPopUps.instance.transform.localScale = Vector3.zero;
		}
		TutorialPopUps.CreateHintpopUpWithButtonSeven("As they say weapon waits for its warrior. Let me gift you one of our greatest catapults of all times - VALKYRIE. It's a small token of love from our people.You will need this Catapult to spoil King Mott's gameplan.", new Action(this.CreateTutorialHUDpopUpEight));
	}

	public void CreateTutorialHUDpopUpEight()
	{
		if (TutorialPopUps.instance != null)
		{
			TutorialPopUps.instance.transform.localScale = Vector3.zero;
		}
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			TutorialPopUps.CreateHintpopUpWithButtonFour("Let's give it more teeth before some real \naction. Click on upgrade.");
		}
		else
		{
			TutorialPopUps.CreateHintpopUpWithButtonFour("Let's give it more teeth before some real action. Click on upgrade.");
		}
	}

	public void CreateTutorialHUDpopUp12()
	{
		if (TutorialPopUps.instance != null)
		{
			TutorialPopUps.instance.transform.localScale = Vector3.zero;
		}
		TutorialHUD.instance.HideHud();
		// Dismissing this popup calls CreateTutorialHUDpopUpFiveCata, which restores the health
		// bar and shows the fire button for the cart.
		TutorialPopUps.CreateHintpopUpWithButtonSeven("These supply carts are carrying some deadly weapons. We need to destroy them as soon as possible. But wait for the horse to take rest so that you can destroy the supply cart easily.", new Action(this.CreateTutorialHUDpopUpFiveCata));
	}

	public void CreateTutorialHUDpopUp13()
	{
		base.StartCoroutine(this.CreateTutorialHUDpopUp13Coro());
	}

	private IEnumerator CreateTutorialHUDpopUp13Coro()
	{
		// Checks once per frame and waits while any of these four popups exists; destroyed Unity
		// objects count as false, so the loop ends once they are gone.
		while (NotificationScreenScript.instance || WeaponUnlockScript.instance || OffersPopUp.instance || DailyBonusScript.instance)
		{
			Debug.Log("...TUT Name Regarding POP in QUEUE ...");
			yield return null;
		}
		// Waits two more frames after the queue clears before the tutorial popup is built.
		yield return null;
		yield return null;
		if (TutorialPopUps.instance != null)
		{
			TutorialPopUps.instance.transform.localScale = Vector3.zero;
		}
		// Touches are overridden before the popup appears, and the dismiss callback
		// CreatepopupBeforename restores them.
		this.disableToolkitTouches();
		this.isPopup13 = true;
		TutorialPopUps.CreateHintpopUpWithButton("There has been no exaggeration about what they say for you. You really are the best. May I have your name that would be remembered for centuries to come?", new Action(this.CreatepopupBeforename));
		yield break;
	}

	public void CreatepopupBeforename()
	{
		// Restores the touch settings saved by disableToolkitTouches.
		this.enableToolkitTouches();
		if (BIOMenu.instance != null)
		{
			BIOMenu.instance.tutPopUp();
			// The popup's nextAction is cleared only when a BIOMenu exists.
			TutorialPopUps.instance.nextAction = null;
		}
	}

	public void removePopup()
	{
		TutorialHUD.instance.firePop = false;
		if (TutorialPopUps.instance != null)
		{
			TutorialPopUps.instance.RemovePopUp();
		}
	}

	private void disableToolkitTouches()
	{
		// Saves each toolkit's current flag and then forces it to true, so the original values can
		// be put back by index later.
		this.toolkits = UnityEngine.Object.FindObjectsOfType(typeof(UIToolkit));
		this.kitstouch = new bool[this.toolkits.Length];
		for (int i = 0; i < this.toolkits.Length; i++)
		{
			this.kitstouch[i] = ((UIToolkit)this.toolkits[i]).useOutsideTouchControl;
			((UIToolkit)this.toolkits[i]).useOutsideTouchControl = true;
		}
	}

	private void enableToolkitTouches()
	{
		for (int i = 0; i < this.kitstouch.Length; i++)
		{
			// Skips toolkits destroyed since the snapshot, using Unity's overloaded null check.
			if (this.toolkits[i] != null)
			{
				((UIToolkit)this.toolkits[i]).useOutsideTouchControl = this.kitstouch[i];
			}
		}
	}

	public void LungStep1()
	{
		base.StartCoroutine(this.LungStep1_());
	}

	private IEnumerator LungStep1_()
	{
		// Polls once per frame until a TutorialPopUps instance exists, so the full-screen hint has
		// something to attach to.
		while (TutorialPopUps.instance == null)
		{
			yield return null;
		}
		TutorialPopUps.isBlack = true;
		TutorialPopUps.CreateHintpopUpFullForMenu("God of our land has gifted you a Divine Eye. Use it to make accurate lung and heart shots.", new Action(this.LungStep2));
		yield break;
	}

	public void LungStep2()
	{
		FirstHUDScreen.instance.StartTextanimation();
	}

	public void LungStep3()
	{
		HUD.zoom.scale = Vector3.one;
		TutorialPopUps.CreateSmallHintpopUpSecond("Press here to zoom in.");
	}

	public void LungStep4()
	{
		// Hides the zoom button again, undoing LungStep3, while the Divine Eye hint is shown.
		HUD.zoom.scale = Vector3.zero;
		TutorialPopUps.CreateHintPopForDivine("Press here to activate Divine Eye and aim for lungs.");
	}

	public void LungStep5()
	{
		TutorialPopUps.CreateHintpopForLungLoss("Hard Luck! You must target his lungs to kill him. Use Divine Eye and try again.");
	}

	public void LungStep6()
	{
		// WonSinglePlayer.instance must be set when this runs, because its EnableTouch method is
		// bound here as the popup's callback.
		TutorialPopUps.CreateHintpopUpFullForMenu2("Maybe it's not your day today with the lung shot. Let's carry on with our missions and come back later.", new Action(WonSinglePlayer.instance.EnableTouch));
	}
}
