/*
 * Shows a single-player mission's result and credits it once. PrintScore builds the screen from a
 * prefab only while none is up. start then adds medals, coins and experience, saves, and lists the
 * results with retry and continue buttons. While the screen is up, every other UIToolkit is
 * switched to outside touch control. EnableTouch, run from OnDestroy, puts each toolkit's old
 * setting back.
 */
using UnityEngine;

public class WonSinglePlayer : MonoBehaviour
{
	public static WonSinglePlayer instance;

	public UIToolkit textToolkit;
	public UIToolkit buttonToolkit;
	public UIToolkit commonToolkit;

	public UIButton retry;
	UIButton continued;
	UIText text3;

	private bool[] kitstouch;
	private Object[] toolkits;

	/// <summary>
	/// While a screen is up the call is ignored, so nothing is credited twice.
	/// </summary>
	public static void PrintScore(bool isWon, int experience, int medals, int missionBonus, float playTime, int singleShotBonus, int accuracyBonus, string shotName)
	{
		if (instance == null)
		{
			GameObject won = Instantiate(Resources.Load("WonSinglePlayer")) as GameObject;
			won.GetComponent<WonSinglePlayer>().start(isWon, experience, medals, missionBonus, playTime, singleShotBonus, accuracyBonus, shotName);
		}
	}

	public void start(bool isWon, int experience, int medals, int missionBonus, float playTime, int singleShotBonus, int accuracyBonus, string shotName)
	{
		instance = this;
		GlobalScript.totalMedals += medals;
		// All three bonuses go to Coin and are saved and flushed at once.
		GlobalScript.Coin += missionBonus + singleShotBonus + accuracyBonus;
		GlobalScript.expCurrentValue += experience;
		GlobalScript.savedata(false);
		AppPrefsNew.Flush();

		toolkits = FindObjectsOfType(typeof(UIToolkit));
		kitstouch = new bool[toolkits.Length];
		for (int i = 0; i < toolkits.Length; i++)
		{
			// Each toolkit's old setting is kept at the same index for EnableTouch.
			kitstouch[i] = ((UIToolkit)toolkits[i]).useOutsideTouchControl;
			((UIToolkit)toolkits[i]).useOutsideTouchControl = true;
		}
		// Turned back off so this screen's own buttons still take touches.
		buttonToolkit.useOutsideTouchControl = false;

		text3 = new UIText(textToolkit, "Go_32", "Go_32.png");
		string[] lines = new string[]{ isWon ? "MISSION COMPLETE" : "MISSION FAILED", "MISSION BONUS  :  " + missionBonus, shotName.ToUpper() + " BONUS  :  " + singleShotBonus,
			"ACCURACY BONUS  :  " + accuracyBonus, "MEDALS  :  " + medals, "EXPERIENCE  :  " + experience, "TIME  :  " + (int)playTime + "s"};
		for (int i = 0; i < lines.Length; i++)
		{
			UITextInstance line = text3.addTextInstance(lines[i], 0, 0, 1, -2);
			// Lines sit 0.09 apart from 0.1, so the seventh is at 0.64.
			line.positionFromTop(0.1f + i * 0.09f);
		}

		retry = UIButton.create(buttonToolkit, "Swap button.png", "Swap button.png", 0, 0, -2);
		retry.Name = "retry";
		retry.onTouchUpInside += buttonPressed;
		retry.positionFromBottomLeft(0.05f, 0.15f);
		text3.addTextInstance("RETRY", 0, 0, 1, -3).parentUIObject = retry;

		continued = UIButton.create(buttonToolkit, "Speed up button.png", "Speed up button.png", 0, 0, -2);
		continued.Name = "continue";
		continued.onTouchUpInside += buttonPressed;
		continued.positionFromBottomRight(0.05f, 0.15f);
		text3.addTextInstance("CONTINUE", 0, 0, 1, -3).parentUIObject = continued;
	}

	public void EnableTouch()
	{
		for (int i = 0; i < kitstouch.Length; i++)
		{
			// Toolkits destroyed since start are skipped.
			if (toolkits[i] != null)
			{
				((UIToolkit)toolkits[i]).useOutsideTouchControl = kitstouch[i];
			}
		}
	}

	void buttonPressed(UIButton sender)
	{
		buttonToolkit.useOutsideTouchControl = true;
		Time.timeScale = 1;
		if (sender.Name == "retry")
		{
			// The scene index is 10 plus the level: level 3 loads scene 13.
			SceneLoader.setParameters(true, SplashType.BackGround, FadingStatus.FadeIn, "", 10 + GlobalScript.level);
		}
		else
		{
			GetHeader.menuState = MenuStates.Start;
			SceneLoader.isStoreMenu = true;
			SceneLoader.setParameters(true, SplashType.Splash, FadingStatus.FadeIn, "Store", -1);
		}
	}

	void OnDestroy()
	{
		EnableTouch();
		instance = null;
		// Clears GameOverScript.resultScreen as the screen goes.
		GameOverScript.resultScreen = false;
	}
}
