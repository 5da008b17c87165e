/*
 * Prepares a multiplayer match. Start resets the static match flags and maps the player's rank to
 * a group. StartGame wires the player, usePhoton and the game mode together, then joins or creates
 * a room according to joinorcreate. Static fields carry the room name, mode and flags between
 * scripts.
 */
using UnityEngine;

public class MultiplayerStart : MonoBehaviour {

    public static int maxPlayers=2;
    public Transform player;
    public GameObject missile;
	public usePhoton photon;
    public static string roomname;
	public static bool GameOver;
	public static bool AdInMultiplayer;
	public static bool GamePause;
    private bool onetime=true;
	public static MultiplayerCondition joinorcreate;
    public GameObject gameManager;
	public static bool GameScoreScreen;
	public static bool DisableControl;
	public static bool SurvivalTimeStart;
	public static float GameTime=120;
	
    void Start()
    {
		GlobalScript.isTwoMain=false;
        GameScoreScreen = false;
		DisableControl=false;
		SurvivalTimeStart=false;
        // RankIndex up to 5 gives group 0, up to 10 group 1, and up to 15 group 2; a higher index
        // leaves RankGroup unchanged. For example, 7 gives group 1.
        if (GlobalScript.RankIndex <= 5)
            GlobalScript.RankGroup = 0;
        else if (GlobalScript.RankIndex <= 10)
            GlobalScript.RankGroup = 1;
        else if (GlobalScript.RankIndex <= 15)
            GlobalScript.RankGroup = 2;
    }

    public void StartGame()
    {
	   player=GameObject.FindGameObjectWithTag("Player").transform;
       photon = (usePhoton)FindObjectOfType(typeof(usePhoton));
	   GameOver=false;
	   GamePause=true;
       photon.Player = player;
	   photon.GameStart = true;
        photon._Gamemode= (MultiplayerGameMode)FindObjectOfType(typeof(MultiplayerGameMode));
		photon.GameInstance.timeText = (GUIText)GameObject.Find("ReverseTimer").GetComponent ("GUIText");
		// Only these two exact screen widths get the larger timer font.
		if(Screen.width == 2048 || Screen.width == 1920)
			photon.GameInstance.timeText.fontSize = 44;
		if(joinorcreate == MultiplayerCondition.JOIN)
        {
			Debug.Log("join room :: "+roomname);
            photon.SendMessage("JoinRoom",roomname);
			photon.enemyArrived = true;
            GlobalScript.isTwoMain = true;
			((Camera.main.transform.parent)).GetComponent<enemy_jiEnemy>().SetPosition();
			((Camera.main.transform.parent)).GetComponent<ShooterGameCamera>().SetPosition();
			player.GetComponent<FirstAnimatorScript>().setPosition();
        }
		else if(joinorcreate == MultiplayerCondition.CREATE)
        {
	        // The room name joins the player's name and the local time with "~", and both match
	        // timers start from GameTime, which is 120 unless changed.
	        roomname = photon.namePlayer+"~"+System.DateTime.Now.ToString();
			photon.GameInstance.timer1=photon.GameInstance.GameTime=GameTime;

            photon.SendMessage("CreateGame",roomname);
			((Camera.main.transform.parent)).GetComponent<enemy_jiEnemy>().SetPosition();
			((Camera.main.transform.parent)).GetComponent<ShooterGameCamera>().SetPosition();
			player.GetComponent<FirstAnimatorScript>().setPosition();
        }
		
		
		// Free-for-all matches also award joining experience and load the HUD prefab, renamed so
		// it can be found as MultiplayerHud.
		if(PlayGameType.multiPlayType==MultiPlayType.FreeToAll)
		{
			ScoreMultiplayer.ExperienceCalculate( ScoreMultiplayer.ExperienceFactor.Joining );
			GameObject multiplayerHud=(GameObject)Instantiate(Resources.Load( "MultiplayerHud"));
			multiplayerHud.name="MultiplayerHud";
		}
	}
}
