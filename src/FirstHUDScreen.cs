using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// The screen over a single-player level's opening demo: the level's objective types itself in, then the demo camera fades into play.
public class FirstHUDScreen : MonoBehaviour
{
	public static FirstHUDScreen instance;
	public static bool gamestarted;
	public float letterTime = 0.05f;
	public float holdTime = 2f;
	private string shown = "";

	void Awake()
	{
		instance = this;
		gamestarted = false;
	}

	void Start()
	{
		// Level 6 first shows the Divine Eye hint; closing it starts the text (TutorialSteps.LungStep2).
		if (GlobalScript.level == 6)
		{
			TutorialSteps.instance.LungStep1();
		}
		else
		{
			StartTextanimation();
		}
	}

	public void StartTextanimation()
	{
		StartCoroutine(TypeObjective());
	}

	IEnumerator TypeObjective()
	{
		// The same row and "<n>" rule as the HUD's objective.
		List<string> row = Constant.CSVEpisode1[GlobalScript.level - 25 * GlobalScript.episode][0];
		string objective = row[3].Replace("<n>", row[2] == "1" ? "the" : row[2]).ToUpper();
		for (int i = 1; i <= objective.Length; i++)
		{
			shown = objective.Substring(0, i);
			yield return new WaitForSeconds(letterTime);
		}
		yield return new WaitForSeconds(holdTime);
		FindObjectOfType<CameraTransitions>().ChangeColor();
	}

	void OnGUI()
	{
		GUI.Label(new Rect(0, Screen.height * 0.4f, Screen.width, Screen.height * 0.2f), shown);
	}
}
