using UnityEngine;

// The level-selection screen of an episode (on the episode prefab "pointer_animp" that
// MapSelectionLanlerio clones): its toolkits, its missions, and back, which returns to the
// episode map.
public class GUIScrolling : MonoBehaviour
{
	public static GUIScrolling instance;

	public UIToolkit commonToolkit;
	public UIToolkit ButtonToolkit;
	public UIToolkit TextToolkit;

	void OnEnable()
	{
		instance = this;
	}

	void OnDisable()
	{
		if(instance == this)
			instance = null;
	}

	// The episode's 25 missions, five to a row: a won ("1") or open ("0") one picks its level for
	// the map's window, a locked one ("2") stays disabled.
	void Start()
	{
		int episode = MapSelectionLanlerio.instance.clone.IndexOf(gameObject);
		UIText text = new UIText(TextToolkit, "Go_24", "Go_24.png");
		for (int i = 0; i < 25; i++)
		{
			UIButton mission = UIButton.create(ButtonToolkit, "Arena_unselected.png", "Arena_selection.png", 0, 0);
			mission.positionFromTopLeft(0.2f + (i / 5) * 0.14f, 0.1f + (i % 5) * 0.12f);
			mission.userData = i;
			mission.disabled = GlobalScript.missionStatusList[episode][i].Equals("2");
			mission.onTouchUpInside += missionPressed;
			UITextInstance number = text.addTextInstance(string.Empty + (episode * 25 + i + 1), 0f, 0f);
			number.parentUIObject = mission;
			number.positionCenter();
		}
		// The player's current mission ("current_level", one-based in its episode) is picked as a tap
		// on it picks it, so the map's window shows it before any tap.
		if (episode == GlobalScript.playedTillEpisode - 1)
		{
			pickMission(AppPrefsNew.GetInt("current_level", 1) - 1);
		}
	}

	// Levels count from 1 across the episodes, so mission 3 of episode 2 is level 28.
	void missionPressed(UIButton sender)
	{
		pickMission((int)sender.userData);
	}

	void pickMission(int mission)
	{
		GlobalScript.level = GlobalScript.episode * 25 + mission + 1;
		MapSelectionLanlerio.instance.lowerPanelButtonPressed1(mission);
	}

	public void backPressed()
	{
		MapSelectionLanlerio.instance.hideGameObject(false);
	}
}
