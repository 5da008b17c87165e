/*
 * Runs a two-minute countdown for free-for-all multiplayer matches. Update converts time since
 * Start into an mm:ss label, which OnGUI draws near the top right. When time runs out, Update ends
 * the match a single time. The static once flag is reset in Start and shared by every instance; it
 * guards the end-of-match steps and hides the label after they run. Outside free-for-all
 * multiplayer, multiplayer stays false and both Update and OnGUI do nothing.
 */
using UnityEngine;

public class pausebutton : MonoBehaviour
{
    bool pause;
    public static bool once = true;
    bool multiplayer;

    //MULTIPLAYER
    float gameTime = 120000f;
    float startTime;
    float elapsed_time;
    float gap_time;
    int time_millisecs;
    int time_seconds;
    int time_minutes;
    public string time_label;
    GUISkin inputskin;

    void Start()
    {
        pause = true;
        once = true;

        if (BIOMenu.gameType == GameType.MultiPlayer)
        {
            if (PlayGameType.multiPlayType == MultiPlayType.FreeToAll)
            {
                multiplayer = true;

                startTime = Time.time;
                // Match length is in milliseconds: 120000 ms is two minutes.
                gameTime = 120000f;
                inputskin = Resources.Load("inputskin") as GUISkin;
            }
        }

    }


    void Update()
    {
        if (multiplayer)
        {
            elapsed_time = Time.time;
            // Converted to milliseconds so it can be subtracted from gameTime.
            elapsed_time = (elapsed_time - startTime) * 1000;

            float time = (gameTime - elapsed_time);

            if (time < 0)
            {
                if (once)
                {
                    GameObject tut = GameObject.Find("tuteLanlerio");
                    if (tut != null)
                    {
                        tut.SetActive(false);
                    }

                    // Assumes an enemy_ji exists in the scene, because multiplayerExit is called
                    // on the result without a check.
                    enemy_ji r1 = FindObjectOfType(typeof(enemy_ji)) as enemy_ji;
                    r1.multiplayerExit();



                    Instantiate(Resources.Load("ScoreMultiLanlerioChord"));

                    once = false;
                    GameOverScript.gameOver = true;
                }

            }

            // Worked example: 75500 ms left gives 75 s, then 1 minute and 15 s, so the label reads
            // 01:15.
            time_millisecs = (int)time;
            time_seconds = time_millisecs / 1000;
            time_minutes = time_seconds / 60;


            time_seconds = time_seconds % 60;
            int open0 = time_seconds / 10;
            int open1 = time_seconds % 10;
            int open2 = time_minutes / 10;
            int open3 = time_minutes % 10;

            if (open2 >= 0 && open3 >= 0 && elapsed_time >= 0)
            {
                time_label = open2 + "" + open3 + ":" + open0 + "" + open1;
            }
        }

    }

    void OnGUI()
    {

        if (multiplayer)
        {
            GUI.skin = inputskin;
            // The label stops drawing once the end-of-match steps have cleared once.
            if (once)
            {
                GUI.Label(new Rect(Screen.width * 0.9f, Screen.height * 0.15f, 150, 100), time_label);
            }
        }

    }
}
