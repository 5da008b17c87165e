/*
 * Builds and runs a team scoreboard overlay that appears when the local player dies or when the
 * match ends. The static PrintScore is the entry point. On the first call it instantiates the
 * prefab and lays out the background and 8 or 6 rank rows, then passes each player to printScore.
 * A call for the local player also builds either the respawn panel or the result panel. Each
 * player's row is filled by a coroutine after a staggered delay and then re-sorted by medals with
 * a slide animation, while OnGUI draws the names. Update runs the respawn countdown, and the
 * buttons or the timer destroy the object, which restores toolkit touch handling.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InGameWonLostMulti : MonoBehaviour
{
    /// <summary>
    /// Set in start() and cleared in OnDestroy; PrintScore checks it to decide whether the prefab
    /// must be created first.
    /// </summary>
    public static InGameWonLostMulti instance;

    public UIToolkit Toolkit1;
    public UIToolkit Toolkit2;
    public UIToolkit Toolkit3;
    public UIToolkit textToolkit;
    /// <summary>
    /// gameStatus reads these by index (0 rank, 1 name, 2 medal, 3 kill, 4 death), so the order
    /// must stay as is.
    /// </summary>
    private string[] headText = new string[] { "RANK", "NAME", "MEDAL", "KILL", "DEATH" };

    UISprite horizontalLine;
    UISprite horizontalLine1;
    UISprite horizontalLine2;
    UISprite leaderBoardBackground;
    UISprite boxFrame;
    UISprite greenbar;
    /// <summary>
    /// Always 8 slots. With 8 players, rows 0-3 are team A and 4-7 are team B; with 6 players, 0-2
    /// and 3-5. Entries are reassigned when rows are re-sorted or when the local player's row is
    /// swapped for a black bar, so an index always means a screen slot, not a fixed sprite.
    /// </summary>
    UISprite[] rankContainer;
    UIButton playNowButton;
    UIButton continued;
    UIText text1, text3;

    /// <summary>
    /// Kept in the same order as the team's rows in rankContainer, so index i of team 2 matches row
    /// i + 4 (or i + 3).
    /// </summary>
    List<playerInfo2> team1PlayerInfo;
    List<playerInfo2> team2PlayerInfo;

    private bool gameOver;
    /// <summary>
    /// Read by gameStatus: 1 shows a win, -1 a loss, 0 a draw. It is static so it can be set before
    /// the overlay exists.
    /// </summary>
    public static int WinningStatus = 0;
    /// <summary>
    /// Counts rows already filled by returnInfo; the index of the row being filled comes from
    /// these.
    /// </summary>
    private int team1count = 0, team2count = 0;
    /// <summary>
    /// Counts rows reserved by printScore at call time, ahead of the count above. Coroutines resume
    /// in call order, so the black bar placed at the reserved slot is the row the matching
    /// coroutine later fills.
    /// </summary>
    private int team1queued = 0, team2queued = 0;
    private UISprite blackContainer;
    private UITextInstance TimerButtonName;
    /// <summary>
    /// Respawn countdown in seconds, decremented in Update only on the respawn panel.
    /// </summary>
    private float fixedTimer = 10.0f;
    /// <summary>
    /// Set only by the respawn branch of gameStatus. It keeps Update from counting down or writing
    /// to TimerButtonName before that text exists.
    /// </summary>
    private bool stopTillFunctionNotCalled;
    /// <summary>
    /// Delay for the next returnInfo. Each pending coroutine adds 0.4 s, so rows from one burst
    /// appear 0.4 s apart. For example, three calls in one frame wait 0.4, 0.8 and 1.2 s, and the
    /// value is back to 0.4 once all have resumed.
    /// </summary>
    float timer = 0.4f;
    public AudioClip sound;

    List<Vector3> localPositionBar;
    /// <summary>
    /// Scale of the respawn countdown text: 0.8 on the phone device types, otherwise 1.
    /// </summary>
    float devFactor;
    int roomSize;
    /// <summary>
    /// Added in Start and used by OnGUI to draw player names.
    /// </summary>
    OSFontToTexture OFT;
    private static bool check;
    /// <summary>
    /// Unity's Start, separate from the lower-case start() that PrintScore calls right after
    /// instantiation.
    /// </summary>
    void Start()
    {
        OFT = this.gameObject.AddComponent<OSFontToTexture>();
    }

    private bool[] kitstouch;
    private Object[] toolkits;
    /// <summary>
    /// Stores every UIToolkit's current useOutsideTouchControl in kitstouch, at the same index as
    /// in toolkits, then sets it true on all of them. This blocks input everywhere, including this
    /// overlay's toolkits; callers then unblock Toolkit1 alone so only the overlay's buttons
    /// respond.
    /// </summary>
    private void disableToolkitTouches()
    {
        toolkits = FindObjectsOfType(typeof(UIToolkit));

        kitstouch = new bool[toolkits.Length];
        for (int i = 0; i < toolkits.Length; i++)
        {
            kitstouch[i] = ((UIToolkit)toolkits[i]).useOutsideTouchControl;
            ((UIToolkit)toolkits[i]).useOutsideTouchControl = true;
        }
    }

    /// <summary>
    /// Puts back the stored flags by index. Toolkits destroyed in the meantime compare equal to
    /// null through UnityEngine.Object and are skipped.
    /// </summary>
    private void enableToolkitTouches()
    {
        for (int i = 0; i < kitstouch.Length; i++)
            if (toolkits[i] != null) ((UIToolkit)toolkits[i]).useOutsideTouchControl = kitstouch[i];
    }

    private bool isPause;
    /// <summary>
    /// If a pause menu is open, Toolkit1 stays blocked and isPause is set so Update blocks the
    /// other toolkits once the menu closes. Otherwise it blocks them now.
    /// </summary>
    private void start()
    {
        if (MultiPause.instance == null)
        {
            disableToolkitTouches();
            Toolkit1.useOutsideTouchControl = false;
        }
        else
        {
            Toolkit1.useOutsideTouchControl = true;
            isPause = true;
        }
        roomSize = MultiplayerStart.maxPlayers;
        devFactor = 1f;
        if (SceneLoader.Device_Type == DeviceResolutionType.Iphone || SceneLoader.Device_Type == DeviceResolutionType.IphoneWide || SceneLoader.Device_Type == DeviceResolutionType.Iphone6 || SceneLoader.Device_Type == DeviceResolutionType.Iphone6p) { devFactor = 0.8f; }
        // a and b are the width and height of the leaderboard background. By default they are
        // fractions of the screen, for example 819.2 by 714.24 on a 1024x768 screen. The phone
        // cases below replace them with fixed sizes that do not depend on the actual screen.
        float a = Screen.width * 0.8f;
        float b = Screen.height * 0.93f;
        float c = Screen.width * 0.76f;
        float d = Screen.height * 0.15f;
        // The iPad cases repeat the defaults; any device type not listed keeps them.
        switch (SceneLoader.Device_Type)
        {
            case DeviceResolutionType.Ipad:
            case DeviceResolutionType.IpadRetina:
                a = Screen.width * 0.8f;
                b = Screen.height * 0.93f;
                c = Screen.width * 0.76f;
                d = Screen.height * 0.15f;
                break;
            case DeviceResolutionType.Iphone:
            case DeviceResolutionType.IphoneWide:
                a = 768;
                b = 595.2f;
                c = 729.6f;
                d = 96f;
                break;
            case DeviceResolutionType.Iphone6:
                a = 900;
                b = 697.5f;
                c = 855;
                d = 112.50001f;
                break;
            case DeviceResolutionType.Iphone6p:
                a = 1296;
                b = 1004.4f;
                c = 1231.2f;
                d = 162f;
                break;
        }

        // Assigned here so that PrintScore, which calls start() and then uses instance, finds this
        // object.
        instance = this;
        // Update sets this again every frame while the overlay exists; only the respawn and
        // continue paths clear it.
        MultiplayerStart.GamePause = true;
        // Offsets the other toolkits in z by 1 and 2 units, giving separate depth layers:
        // background, then rows, then flags and text.
        Toolkit2.gameObject.transform.localPosition -= Vector3.forward * 1;
        Toolkit3.gameObject.transform.localPosition -= Vector3.forward * 2;
        textToolkit.gameObject.transform.localPosition -= Vector3.forward * 2;
        gameOver = true;
        team1PlayerInfo = new List<playerInfo2>();
        team2PlayerInfo = new List<playerInfo2>();
        // A half-transparent black sprite four times the screen size, centred, dims everything
        // behind the board.
        UISprite window = Toolkit1.addSprite("Window.png", 0, 0);
        window.setSize(4 * Screen.width, 4 * Screen.height);
        window.color = new Color(0, 0, 0, 0.5f);
        window.positionCenter();
        leaderBoardBackground = Toolkit1.createBackground("Window.png", a, b, 1);
        leaderBoardBackground.positionCenter();
        rankContainer = new UISprite[8];

        // Go_24 is used for headings and row values; Go_32 for titles, button labels and the
        // countdown.
        text1 = new UIText(textToolkit, "Go_24", "Go_24.png");
        text3 = new UIText(textToolkit, "Go_32", "Go_32.png");

        horizontalLine = Toolkit1.addSprite("Line.png", 0, 0, 1);
        horizontalLine.parentUIObject = leaderBoardBackground;
        horizontalLine.positionFromTopLeft(0.133f, 0.009f);
        horizontalLine.setSize(leaderBoardBackground.width * 0.98f, horizontalLine.height);

        // Hidden anchor row 25% from the top of the board. Row 0 and the heading texts are
        // positioned against it. The bar is thinner with 8 players (0.6 of its height) than with 6
        // (0.85) so that all rows fit.
        greenbar = Toolkit2.addSprite("Green bar.png", 0, 0, 0);
        greenbar.parentUIObject = leaderBoardBackground;
        localPositionBar = new List<Vector3>();
        if (roomSize == 8)
        {
            greenbar.setSize(leaderBoardBackground.width * 0.94f, greenbar.height * 0.6f);
            greenbar.positionFromTopLeft(0.25f, 0.03f);
            greenbar.hidden = true;
            roomSizeEight();
        }
        else
        {
            greenbar.setSize(leaderBoardBackground.width * 0.94f, greenbar.height * 0.85f);
            greenbar.positionFromTopLeft(0.25f, 0.03f);
            greenbar.hidden = true;
            roomSizeSix();
        }
        // Bottom box at 81% down the board; the PLAY NOW and continue buttons are centred in it.
        boxFrame = Toolkit1.createBackground("Big Box.png", leaderBoardBackground.width * 0.94f, leaderBoardBackground.height * 0.17f, 1);
        boxFrame.parentUIObject = leaderBoardBackground;
        boxFrame.positionFromTop(0.81f);
    }
    /// <summary>
    /// Builds 8 rows as a chain: each row is placed relative to the row above it. Rows 0-3 are
    /// brown bars, each centred on a hidden green spacer. Rows 4-7 are plain green bars.
    /// </summary>
    void roomSizeEight()
    {
        rankContainer[0] = Toolkit2.createBackground("Brown bar.png", greenbar.width, greenbar.height, 1);
        rankContainer[0].parentUIObject = greenbar;
        rankContainer[0].positionCenter();

        // Pre-made black highlight bar with no parent, parked at 3.0 from the top, the same offset
        // printScore uses for rows it replaces.
        blackContainer = Toolkit2.createBackground("Black bar.png", greenbar.width, greenbar.height, 2);
        blackContainer.parentUIObject = null;
        blackContainer.positionFromTop(3.0f);

        for (int i = 1; i < 8; i++)
        {
            if (i < 4)
            {
                UISprite hiddenBar = Toolkit2.addSprite("Green bar.png", 0, 0, 0);
                hiddenBar.parentUIObject = rankContainer[i - 1];
                hiddenBar.setSize(leaderBoardBackground.width * 0.94f, hiddenBar.height * 0.6f);
                // Inside this branch i is at most 3, so the 1.2 offset is the one applied.
                if (i != 4)
                {
                    hiddenBar.positionFromTopLeft(1.2f, 0);
                }
                else
                {
                    hiddenBar.positionFromTopLeft(1.8f, 0);
                }
                hiddenBar.hidden = true;
                rankContainer[i] = Toolkit2.createBackground("Brown bar.png", hiddenBar.width, hiddenBar.height, 1);
                rankContainer[i].parentUIObject = hiddenBar;
                rankContainer[i].positionCenter();
            }
            else
            {
                rankContainer[i] = Toolkit2.addSprite("Green bar.png", 0, 0);
                rankContainer[i].parentUIObject = rankContainer[i - 1];
                rankContainer[i].setSize(leaderBoardBackground.width * 0.94f, rankContainer[i].height * 0.6f);
                // Row 4, the first team B row, gets a larger 1.8 offset, which leaves a gap
                // between the two teams.
                if (i != 4)
                {
                    rankContainer[i].positionFromTopLeft(1.2f, 0);
                }
                else
                {
                    rankContainer[i].positionFromTopLeft(1.8f, 0);
                }
            }
        }

        // Detaching each row while keeping its position lets a row be animated alone later; while
        // chained, moving one row would drag every row below it.
        for (int i = 0; i < 8; i++)
        {
            rankContainer[i].parentUIObject = null;
            localPositionBar.Add(rankContainer[i].localPosition);
        }
        // Adds the rank numbers 1-4 at the left of each team's rows and then detaches them. The
        // numbers stay fixed while sorted rows slide beneath them, so the number always shows the
        // slot's rank.
        for (int i = 1; i < 3; i++)
            for (int j = 0; j < 4; j++)
            {
                UITextInstance headingSprite = text1.addTextInstance((j + 1).ToString(), 0.0f, 0.0f, 0.7f, 0);
                if (i == 1)
                    headingSprite.parentUIObject = rankContainer[j];
                else if (i == 2)
                    headingSprite.parentUIObject = rankContainer[j + 4];

                headingSprite.positionFromLeft(0.02f);
                headingSprite.parentUIObject = null;
            }
    }
    /// <summary>
    /// Same chain as roomSizeEight for 6 rows: brown rows 0-2 for team A and green rows 3-5 for
    /// team B, spaced 1.1 apart.
    /// </summary>
    void roomSizeSix()
    {
        rankContainer[0] = Toolkit2.createBackground("Brown bar.png", greenbar.width, greenbar.height, 1);
        rankContainer[0].parentUIObject = greenbar;
        rankContainer[0].positionCenter();

        for (int i = 1; i < 6; i++)
        {
            if (i < 3)
            {
                UISprite hiddenBar = Toolkit2.addSprite("Green bar.png", 0, 0, 0);
                hiddenBar.parentUIObject = rankContainer[i - 1];
                hiddenBar.setSize(leaderBoardBackground.width * 0.94f, hiddenBar.height * 0.85f);
                hiddenBar.hidden = true;
                hiddenBar.positionFromTopLeft(1.1f, 0);
                rankContainer[i] = Toolkit2.createBackground("Brown bar.png", hiddenBar.width, hiddenBar.height, 1);
                rankContainer[i].parentUIObject = hiddenBar;
                rankContainer[i].positionCenter();
            }
            else
            {
                rankContainer[i] = Toolkit2.addSprite("Green bar.png", 0, 0);
                rankContainer[i].parentUIObject = rankContainer[i - 1];
                rankContainer[i].setSize(leaderBoardBackground.width * 0.94f, rankContainer[i].height * 0.85f);
                rankContainer[i].positionFromTopLeft(1.1f, 0);
                // Row 3, the first team B row, overrides the 1.1 offset with 1.4 to separate the
                // teams.
                if (i == 3)
                {
                    rankContainer[i].positionFromTopLeft(1.4f, 0);
                }
            }
        }

        for (int i = 0; i < 6; i++)
        {
            rankContainer[i].parentUIObject = null;
            localPositionBar.Add(rankContainer[i].localPosition);
        }
        for (int i = 1; i < 3; i++)
            for (int j = 0; j < 3; j++)
            {
                UITextInstance headingSprite2 = text1.addTextInstance((j + 1).ToString(), 0.0f, 0.0f, 0.7f, 0);
                if (i == 1)
                    headingSprite2.parentUIObject = rankContainer[j];
                else if (i == 2)
                    headingSprite2.parentUIObject = rankContainer[j + 3];

                headingSprite2.positionFromLeft(0.04f);
                headingSprite2.parentUIObject = null;
            }

    }

    /// <summary>
    /// Called once through PrintScore, for the local player. A false argument builds the respawn
    /// panel: "YOU ARE DEAD", a PLAY NOW button costing one coin, and the countdown. A true
    /// argument builds the final panel: the result title and a continue button. Both panels put the
    /// column headings just above the hidden green bar.
    /// </summary>
    public void gameStatus(bool GameOver)
    {
        gameOver = GameOver;

        if (gameOver == false)
        {
            UITextInstance headingSprite;
            headingSprite = text1.addTextInstance(headText[0], 0.0f, 0.0f, 1f, 0);
            headingSprite.parentUIObject = greenbar;
            headingSprite.positionFromBottomLeft(1.1f, 0.015f);
            UITextInstance nameSprite = text1.addTextInstance(headText[1], 0.0f, 0.0f, 1f, 0);
            nameSprite.parentUIObject = greenbar;
            nameSprite.positionFromBottomLeft(1.1f, 0.27f);
            UITextInstance DeathSprite = text1.addTextInstance(headText[4], 0.0f, 0.0f, 1f, 0);
            DeathSprite.parentUIObject = greenbar;
            DeathSprite.positionFromBottomRight(1.1f, 0.023f);
            UITextInstance KillSprite = text1.addTextInstance(headText[3], 0.0f, 0.0f, 1f, 0);
            KillSprite.parentUIObject = greenbar;
            KillSprite.positionFromBottomRight(1.1f, 0.2f);
            UITextInstance MedalSprite = text1.addTextInstance(headText[2], 0.0f, 0.0f, 1f, 0);
            MedalSprite.parentUIObject = greenbar;
            MedalSprite.positionFromBottomRight(1.1f, 0.33f);

            // The headings are detached so they do not follow the green bar.
            headingSprite.parentUIObject = null;
            nameSprite.parentUIObject = null;
            DeathSprite.parentUIObject = null;
            KillSprite.parentUIObject = null;

            UITextInstance resultSprite = text3.addTextInstance("YOU ARE DEAD !", 0.0f, 0.0f, 1.3f, 0);
            resultSprite.color = new Color(0.941176470f, 0f, 0f, 1f);
            resultSprite.parentUIObject = leaderBoardBackground;
            resultSprite.positionFromTop(0.05f);
            playNowButton = UIButton.create(this.Toolkit1, "Button yellow.png", "Button yellow pressed.png", 0, 0, 1);
            playNowButton.parentUIObject = boxFrame;
            playNowButton.Name = "playNowButton";
            playNowButton.onTouchUpInside += this.buttonPressed;

            playNowButton.setSize((playNowButton.width) * 1.3f, playNowButton.height);
            playNowButton.positionCenter();
            playNowButton.touchDownSound = sound;

            // With no coins, the button is shown highlighted and disabled; buttonPressed checks
            // the coins again anyway.
            if (GlobalScript.Coin < 1)
            {
                playNowButton.highlighted = true;
                playNowButton.disable = true;
            }
            UITextInstance txt1 = text3.addTextInstance("PLAY NOW", 0.0f, 0.0f, 1.0f, -1);
            txt1.parentUIObject = playNowButton;
            txt1.positionFromLeft(0.1f);
            txt1.color = new Color(0f, 0f, 0f, 255f);

            UISprite coinSprite = Toolkit1.addSprite("Coins icon.png", 0, 0, 1);
            coinSprite.parentUIObject = playNowButton;
            coinSprite.setSize(coinSprite.width * 0.8f, coinSprite.height * 0.8f);
            coinSprite.positionFromRight(-0.1f);

            UITextInstance TextC = text3.addTextInstance("1", 0.0f, 0.0f);
            TextC.parentUIObject = coinSprite;
            TextC.positionFromLeft(-0.4f);
            TextC.color = new Color(0f, 0f, 0f, 255f);

            // Starts empty; Update writes the countdown into it each frame.
            TimerButtonName = text3.addTextInstance(string.Empty, 0.0f, 0.0f, devFactor, -1);
            TimerButtonName.parentUIObject = leaderBoardBackground;
            TimerButtonName.positionFromTop(0.145f);
            TimerButtonName.color = new Color(0.941176470f, 0.549019623f, 0f, 1f);

            stopTillFunctionNotCalled = true;
        }
        else
        {
            UITextInstance headingSprite;
            headingSprite = text1.addTextInstance(headText[0], 0.0f, 0.0f, 1f, 0);
            headingSprite.parentUIObject = greenbar;
            headingSprite.positionFromBottomLeft(1.3f, 0.015f);
            UITextInstance nameSprite = text1.addTextInstance(headText[1], 0.0f, 0.0f, 1f, 0);
            nameSprite.parentUIObject = greenbar;
            nameSprite.positionFromBottomLeft(1.3f, 0.27f);
            UITextInstance DeathSprite = text1.addTextInstance(headText[4], 0.0f, 0.0f, 1f, 0);
            DeathSprite.parentUIObject = greenbar;
            DeathSprite.positionFromBottomRight(1.3f, 0.023f);
            UITextInstance KillSprite = text1.addTextInstance(headText[3], 0.0f, 0.0f, 1f, 0);
            KillSprite.parentUIObject = greenbar;
            KillSprite.positionFromBottomRight(1.3f, 0.2f);
            //This Above code addes heading Rank kiils medal and name Object in our container
            UITextInstance MedalSprite = text1.addTextInstance(headText[2], 0.0f, 0.0f, 1f, 0);
            MedalSprite.parentUIObject = greenbar;
            MedalSprite.positionFromBottomRight(1.3f, 0.33f);

            headingSprite.parentUIObject = null;
            nameSprite.parentUIObject = null;
            KillSprite.parentUIObject = null;
            DeathSprite.parentUIObject = null;


            //This adds Winning status in the container
            UITextInstance resultSprite = text3.addTextInstance(string.Empty, 0.0f, 0.0f, 0.0f, 0);
            if (WinningStatus == 1)
                resultSprite = text3.addTextInstance("YOU WIN!", 0.0f, 0.0f, 1.3f, 0);
            else if (WinningStatus == -1)
            {
                resultSprite = text3.addTextInstance("YOU LOST!", 0.0f, 0.0f, 1.3f, 0);
            }
            else if (WinningStatus == 0)
            {
                resultSprite = text3.addTextInstance("GAME DRAW!", 0.0f, 0.0f, 1.3f, 0);
            }
            resultSprite.color = new Color(0.6431373f, 0.6392157f, 0.38039216f);
            resultSprite.parentUIObject = leaderBoardBackground;
            resultSprite.positionFromTop(0.05f);

            continued = UIButton.create(this.Toolkit1, "Button yellow.png", "Button yellow pressed.png", 0, 0, 1);
            continued.parentUIObject = boxFrame;
            continued.Name = "continued";
            continued.onTouchUpInside += this.buttonPressed;
            continued.positionCenter();
            continued.touchDownSound = sound;

            UITextInstance txt1 = text3.addTextInstance("continue", 0.0f, 0.0f, 0.8f, -1);
            txt1.parentUIObject = continued;
            txt1.positionFromLeft(0.1f);
            txt1.color = new Color(0f, 0f, 0f, 255f);

            UISprite continueSprite = Toolkit1.addSprite("continue icon.png", 0, 0, 1);
            continueSprite.parentUIObject = continued;
            continueSprite.positionFromRight(0.07f);
        }
    }

    /// <summary>
    /// Acts on the sender's Name set in gameStatus. PLAY NOW respawns only if a coin is left,
    /// spends it and removes the overlay. Continue shows the final score through WonMultiPlayer,
    /// removes the overlay and flags the game as over. DestroyImmediate runs OnDestroy at once, so
    /// touch flags are restored before the next step.
    /// </summary>
    void buttonPressed(UIButton sender)
    {
        if (sender.Name == "playNowButton")
        {
            if (GlobalScript.Coin > 0)
            {
                MultiplayerStart.GamePause = false;
                usePhoton.instance.Respawn();
                GlobalScript.Coin--;
                DestroyImmediate(this.gameObject);
            }
        }
        else if (sender.Name == "continued")
        {
            WonMultiPlayer.PrintScore();
            DestroyImmediate(gameObject);
            MultiplayerStart.GameOver = true;
        }
    }

    /// <summary>
    /// Restores toolkit touches only when no pause menu is present. Clearing instance makes the
    /// next PrintScore build a fresh overlay.
    /// </summary>
    void OnDestroy()
    {
        if (MultiPause.instance == null)
        {
            enableToolkitTouches();
        }
        instance = null;
    }

    /// <summary>
    /// Does nothing while a notification screen is shown. Otherwise it creates and lays out the
    /// overlay if needed and lets a local player's entry choose the panel type. Every entry is then
    /// queued as a row.
    /// </summary>
    public static void PrintScore(string name, int kills, int deaths, int medals, int rankcodes, string team, string country, bool isLocal, bool IsGameover)
    {
        if (NotificationScreenScript.instance != null)
            return;
        if (instance == null)
        {
            GameObject obj = Instantiate(Resources.Load("GameOverTeamMode")) as GameObject;
            obj.GetComponent<InGameWonLostMulti>().start();
        }
        if (isLocal)
        {
            instance.gameStatus(IsGameover);
        }
        instance.printScore(name, kills, deaths, medals, rankcodes, team, country, isLocal);
    }

    /// <summary>
    /// Team "A" fills rows from 0 and team "B" from 4 or 3; any other team string adds nothing. For
    /// the local player, a new black bar takes over the reserved slot: it gets the old row's world
    /// position, and the old row is moved to 3.0 from the top. For example, with 6 players, a local
    /// player arriving second in team B uses row 1 + 3 = 4.
    /// </summary>
    public void printScore(string name, int kills, int deaths, int medals, int rankcodes, string team, string country, bool isLocal = false)
    {
        if (team == "A")
        {
            if (isLocal)
            {
                blackContainer = Toolkit2.createBackground("Black bar.png", greenbar.width, greenbar.height, 1);
                blackContainer.parentUIObject = null;
                Vector3 temporary = rankContainer[team1queued].position;
                rankContainer[team1queued].positionFromTop(3.0f);
                rankContainer[team1queued] = blackContainer;
                rankContainer[team1queued].position = temporary;
            }
            playerInfo2 info = new playerInfo2(name, kills, deaths, medals, rankcodes, 1, country);
            StartCoroutine(returnInfo(info));
            team1queued++;
        }
        else if (team == "B")
        {
            if (isLocal)
            {
                blackContainer = Toolkit2.createBackground("Black bar.png", greenbar.width, greenbar.height, 1);
                blackContainer.localPosition -= Vector3.forward * 3;
                blackContainer.parentUIObject = null;
                int row = team2queued + (roomSize == 8 ? 4 : 3);
                Vector3 temporary = rankContainer[row].position;
                rankContainer[row].positionFromTop(3.0f);
                rankContainer[row] = blackContainer;
                rankContainer[row].position = temporary;
            }
            playerInfo2 info = new playerInfo2(name, kills, deaths, medals, rankcodes, 2, country);
            StartCoroutine(returnInfo(info));
            team2queued++;
        }
    }

    /// <summary>
    /// Waits its staggered turn, then appends the player to the team list and fills the next free
    /// row. It writes medals, kills and deaths (two digits, so 7 becomes "07"), a rank icon and a
    /// flag, all parented to the row so they move with it. It then inserts the row into medal
    /// order.
    /// </summary>
    IEnumerator returnInfo(playerInfo2 sinfo)
    {
        float _timer = timer;
        timer += 0.4f;
        yield return new WaitForSeconds(_timer);
        timer -= 0.4f;

        playerInfo2 info = sinfo;
        int currentteam = 0, teamSpace = 0;
        List<playerInfo2> currentTeamList;
        if (info.team == 1)
        {
            currentteam = team1count;
            currentTeamList = team1PlayerInfo;
            team1count++;
        }
        else
        {
            currentteam = team2count;
            currentTeamList = team2PlayerInfo;
            team2count++;
            if (roomSize == 8)
                teamSpace = 4;
            else
                teamSpace = 3;
        }
        currentTeamList.Add(info);
        UITextInstance medalCountext = text1.addTextInstance(currentTeamList[currentteam].medals.ToString(), 0f, 0f, 0.8f, 0);
        medalCountext.parentUIObject = rankContainer[currentteam + teamSpace];
        medalCountext.positionFromRight(0.36f);
        medalCountext.color = new Color(0.6431373f, 0.6392157f, 0.38039216f);

        UITextInstance killCountText = text1.addTextInstance(currentTeamList[currentteam].killeds.ToString("00"), 0f, 0f, 0.8f, 0);
        killCountText.parentUIObject = rankContainer[currentteam + teamSpace];
        killCountText.positionFromRight(0.22f);
        killCountText.color = new Color(0.6431373f, 0.6392157f, 0.38039216f);

        UITextInstance deathCountText = text1.addTextInstance(currentTeamList[currentteam].deads.ToString("00"), 0f, 0f, 0.8f, 0);
        deathCountText.parentUIObject = rankContainer[currentteam + teamSpace];
        deathCountText.positionFromRight(0.06f);
        deathCountText.color = new Color(0.6431373f, 0.6392157f, 0.38039216f);

        // Rank codes start at 0, so code 0 loads "Rank symbol 1.png".
        string tempString = "Rank symbol " + (currentTeamList[currentteam].rankCodess + 1) + ".png";
        UISprite rankCodeImage = Toolkit2.addSprite(tempString, 0, 0);
        rankCodeImage.setSize(rankCodeImage.width * 0.7f, rankCodeImage.height * 0.7f);
        rankCodeImage.parentUIObject = rankContainer[currentteam + teamSpace];
        rankCodeImage.positionFromRight(0.48f);

        string temp = currentTeamList[currentteam].PlayerNationality + ".png";
        UISprite flagImage = Toolkit3.addSprite(temp, 0, 0);
        float initH = flagImage.height;
        // The flag is scaled to 80% of the row height and keeps its aspect ratio. For example, a
        // 64x48 flag on a 40-high row becomes 42.7x32.
        float newH = rankContainer[currentteam + teamSpace].height * 0.8f;

        flagImage.setSize(flagImage.width * newH / initH, newH);
        flagImage.parentUIObject = rankContainer[currentteam + teamSpace];
        flagImage.positionFromLeft(0.14f);

        // Waits one frame before re-sorting the rows.
        yield return null;
        // Insertion by medals: i is the first earlier player with strictly fewer medals, so ties
        // keep their arrival order. Example: medals [5, 3] and a new player with 4 gives i = 1,
        // and the list becomes [5, 4, 3].
        for (int i = 0; i < currentteam; i++)
        {
            if (currentTeamList[currentteam].medals > currentTeamList[i].medals)
            {
                playerInfo2 tempInfo = currentTeamList[currentteam];
                UISprite tempContainer = rankContainer[currentteam + teamSpace];

                // Captured before any row starts moving, so the new row slides to slot i's resting
                // position.
                Vector3 temp2 = rankContainer[i + teamSpace].localPosition;


                // Runs from the bottom up so that each row's target position is read from slot j
                // before slot j is reassigned. Every shifted row slides down one slot over 0.7 s,
                // together with its texts and any black highlight.
                for (int j = currentteam; j > i; j--)
                {
                    currentTeamList[j] = currentTeamList[j - 1];
                    rankContainer[j - 1 + teamSpace].positionTo(0.7f, rankContainer[j + teamSpace].localPosition, Easing.Exponential.easeOut);
                    rankContainer[j + teamSpace] = rankContainer[j - 1 + teamSpace];
                }


                currentTeamList[i] = tempInfo;

                tempContainer.positionTo(0.7f, temp2, Easing.Exponential.easeOut);
                rankContainer[i + teamSpace] = tempContainer;

                break;
            }
        }

    }

    /// <summary>
    /// Tweens two sprites into each other's positions in 0.01 s. The ref arguments are not
    /// reassigned, so whatever arrays hold them keep their order.
    /// </summary>
    void swapUISprite(ref UISprite a, ref UISprite b)
    {
        Vector3 temp = a.localPosition;
        a.positionTo(0.01f, b.localPosition, Easing.Exponential.easeOut);
        b.positionTo(0.01f, temp, Easing.Exponential.easeOut);
    }

    GUISkin inputskin;
    /// <summary>
    /// Names are drawn with OSFontToTexture, not as toolkit text. Each name is looked up through
    /// the row's current slot every frame, so it follows the rows as they are sorted. The rect
    /// starts 27% into the row, and the row's y is negated to give the rect's top.
    /// </summary>
    void OnGUI()
    {
        // While Toolkit1 is blocked, which happens when a pause menu is open, no names are drawn.
        if (Toolkit1.useOutsideTouchControl) return;

        // The skin is loaded once, chosen by the device skin factor; style 6 is used for the
        // names.
        if (inputskin == null) inputskin = Resources.Load("inputskin" + SceneLoader.skinDeviceFactor) as GUISkin;
        if (team1PlayerInfo != null)
            for (int i = 0; i < team1PlayerInfo.Count; i++)
            {
                OFT.Label(new Rect(rankContainer[i].position.x + (rankContainer[i].width * 0.27f), -(rankContainer[i].position.y), rankContainer[i].width, rankContainer[i].height), team1PlayerInfo[i].Name, inputskin.customStyles[6]);
            }
        if (team2PlayerInfo != null)
            for (int i = 0; i < team2PlayerInfo.Count; i++)
            {
                if (roomSize == 8)
                {
                    OFT.Label(new Rect(rankContainer[i + 4].position.x + (rankContainer[i + 4].width * 0.27f), -(rankContainer[i + 4].position.y), rankContainer[i + 4].width, rankContainer[i + 4].height), team2PlayerInfo[i].Name, inputskin.customStyles[6]);
                }
                else
                {
                    OFT.Label(new Rect(rankContainer[i + 3].position.x + (rankContainer[i + 3].width * 0.27f), -(rankContainer[i + 3].position.y), rankContainer[i + 3].width, rankContainer[i + 3].height), team2PlayerInfo[i].Name, inputskin.customStyles[6]);
                }
            }
    }

    void Update()
    {
        // Polls until the pause menu closes, then blocks the other toolkits as start() does when
        // no pause is open.
        if (isPause)
        {
            isPause = MultiPause.instance != null;
            if (!isPause)
            {
                disableToolkitTouches();
                Toolkit1.useOutsideTouchControl = false;
            }
        }

        MultiplayerStart.GamePause = true;
        if ((!gameOver) && (stopTillFunctionNotCalled))
            {
                fixedTimer -= Time.deltaTime;

                // Truncated for display, so 9.7 shows as 9; the text counts from 9 down to 0.
                int time = (int)fixedTimer;

                if (fixedTimer > 0)
                {
                    string x = "YOU WILL RESPAWN IN " + time.ToString() + " SECONDS ";

                    TimerButtonName.text = x;
                }
                else
                {
                    // When the timer runs out, the player respawns automatically without spending
                    // a coin, unlike the PLAY NOW button.
                    MultiplayerStart.GamePause = false;
                    usePhoton.instance.Respawn();
                    DestroyImmediate(this.gameObject);
                }
            }
        }
    }
