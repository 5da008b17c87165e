/*
 * Builds and runs a full-screen multiplayer score panel for when the player dies or the match
 * ends. Static entry points such as PrintScoreMultiplayer create the panel once from a Resources
 * prefab and call start. start lays out the sprites and texts for both players and sets the static
 * instance, and the print*InGameScreenData methods then fill those texts. While the panel is open,
 * Update keeps the game paused and hides the HUD; on the respawn screen it also counts down from
 * ten seconds, then restores the HUD, revives and destroys the panel. The buttons end the panel
 * early the same way, and the touch flags of the active UIToolkits are saved on open and put back
 * in OnDestroy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// One panel exists at a time, reached through the static instance; its UI objects are created by
/// start rather than by Unity's own Start, so nothing here is ready until start has run.
/// </summary>
public class InGameDeath : MonoBehaviour
{
    /// <summary>
    /// Set by start and cleared in OnDestroy; the static Print* methods treat null as the sign that
    /// a new panel must be instantiated before they use it.
    /// </summary>
    public static InGameDeath instance;
    /// <summary>
    /// Hosts the panel's buttons. OnGUI also reads its useOutsideTouchControl flag and skips
    /// drawing name labels while it is true.
    /// </summary>
    public UIToolkit Toolkit1;
    public UIToolkit Toolkit2;
    /// <summary>
    /// Backs the text1 and text3 fonts made in start; start moves it twice as far along negative z
    /// as Toolkit2, so text and sprites sit on separate depths.
    /// </summary>
    public UIToolkit textToolkit;
    /// <summary>
    /// Holds the legion logo sprites for both sides of the versus box.
    /// </summary>
    public UIToolkit platoonKit;
    UISprite horizontalGlow;
    UISprite horizontalLine1;//for horizontal line seperator
    UISprite horizontalLine2;//for horizontal line seperator
    UISprite leaderBoardBackground;
    UISprite boxFrame;
    UISprite dp_own;
    UISprite dp_enemy;

    /// <summary>
    /// Both rank fields point to the same GlobalScript.rankNames array; rankFullNames is indexed
    /// with 0-based rank indexes such as RankIndex.
    /// </summary>
    private string[] rankArray = GlobalScript.rankNames;
    private string[] rankFullNames = GlobalScript.rankNames;

    /// <summary>
    /// Fifteen ascending medal thresholds. start picks the highest index whose threshold does not
    /// exceed the player's medal total from before this match.
    /// </summary>
    private int[] medalian = new int[15] { 0, 250, 1000, 2000, 4000, 8000, 15000, 30000, 65000, 125000, 250000, 500000, 900000, 1500000, 3000000 };

    /// <summary>
    /// Stays 1 except on iPhone-class device types, where start sets it to 0.8; it multiplies the
    /// size of the rank and legion sprites.
    /// </summary>
    private float scale_factor = 1f;

    /// <summary>
    /// Column header texts. The row layout methods place RANK and NAME from the left, and MEDAL,
    /// KILL and DEATH from the right.
    /// </summary>
    private string [] headText = new string [] {"RANK", "NAME", "MEDAL", "KILL", "DEATH" };

    /// <summary>
    /// Leaderboard row sprites in slot order, filled by roomSizeSix or roomSizeEight; returnInfo
    /// reorders its entries together with allPlayerInfo as rows sort by medals.
    /// </summary>
    UISprite[] rankContainer;
    UIButton playNowButton;
    UIButton TimerButton;
    UIButton continued;
    int instant;
    UIText text1;
    UIText text3;

    private List<string> Name;
    /// <summary>
    /// Player entries in displayed row order; index k always matches rankContainer[k] after
    /// returnInfo finishes an insertion.
    /// </summary>
    private List<playerInfo> allPlayerInfo;
    /// <summary>
    /// start fills killed, dead, medal and rankCodes with eight random values each.
    /// </summary>
    private int[] killed;
    private int[] dead;
    private int[] medal;
    private int[] rankCodes;

    /// <summary>
    /// True for the final screen with a Continue button, false for the respawn screen with a
    /// countdown and a Play Now button.
    /// </summary>
    private bool gameOver;
    UITextInstance TimerButtonName;
    /// <summary>
    /// Brown row sprite kept out of view until returnInfo swaps it in as the local player's row.
    /// </summary>
    UISprite blackContainer;
    /// <summary>
    /// Rows filled so far by returnInfo; it is also the index where the next entry is written
    /// before it is sorted upward.
    /// </summary>
    private int team1count;
    /// <summary>
    /// Set only for the respawn screen in start; Update runs the HUD hiding and the countdown only
    /// while it is true.
    /// </summary>
    private bool stopTillFunctionNotCalled;
    public AudioClip sound;

    /// <summary>
    /// Slot positions recorded after the row layout; returnInfo animates rows toward these when it
    /// reorders them.
    /// </summary>
    private List<Vector3> localPositionBar;
    float devFactor;

    private UITextInstance name_own;
    private UITextInstance score_own;
    private UITextInstance score2_own;
    private UITextInstance rank_own;
    private UITextInstance alliance_own_name;
    private UITextInstance kills_own;
    private UITextInstance deaths_own;
    private UITextInstance medals_own;

    private UITextInstance name_enemy;
    private UITextInstance score_enemy;
    private UITextInstance score2_enemy;
    private UITextInstance rank_enemy;
    private UITextInstance alliance_enemy_name;
    private UITextInstance kills_enemy;
    private UITextInstance deaths_enemy;
    private UITextInstance medals_enemy;

    int roomSize;

    private static bool check;

    private AudioClip animsound;
    private AudioSource animaudio;
    /// <summary>
    /// Frames counted by scoreAnim; the tick sound is restarted only while fewer than 50 have
    /// passed.
    /// </summary>
    int animSoundCount;

    private GUISkin inputskin;
    /// <summary>
    /// Gates the profile pictures drawn in OnGUI; both exit paths clear it just before the panel
    /// destroys itself.
    /// </summary>
    private bool _showPic = true;
    /// <summary>
    /// Seconds left in the respawn countdown, reduced in Update by unscaled frame time.
    /// </summary>
    private float fixedTimer = 10f;

    /// <summary>
    /// to addup the score sinchronously with effect and sound
    /// </summary>
    private IEnumerator scoreAnim(UITextInstance scoretext, float start, float target, float duration, bool issound = true)
    {
        // Reset on each call, so every animation gets its own 50-frame sound budget.
        animSoundCount = 0;
        // The clip and the AudioSource are created lazily, and only when sound is on and issound
        // is true; the AudioSource is added once to this object and reused by later calls.
        if (SettingsLanlerio.isSound && issound)
        {
            if (animsound == null)
            {
                animsound = Resources.Load("animsound") as AudioClip;
            }
            if (animaudio == null)
            {
                animaudio = gameObject.AddComponent<AudioSource>();
                animaudio.maxDistance = 1000000;
                animaudio.rolloffMode = AudioRolloffMode.Linear;
            }
            if (animaudio && animsound)
            {
                animaudio.clip = animsound;
            }
        }
            // start1 keeps the first value, so the rate stays (target - start1) / duration per
            // second even as start moves.
            float start1 = start;
        // sign records the counting direction, so the test below detects overshoot for both rising
        // and falling counts.
        int sign = target > start ? 1 : -1;
        // realtimeSinceStartup is unaffected by Time.timeScale, so the count keeps running while
        // the game is slowed or stopped through time scale.
        float startTime = Time.realtimeSinceStartup;
        // Compares truncated values, so the loop ends once the integer part reaches the target. If
        // start and target already truncate to the same integer, the loop never runs and the text
        // is left as it was.
        while ((int)target != (int)start)
        {
            if (sign * (target - start) > 0) /// still counting 
            {
                // Adds the share of the whole distance that matches the real time since the last
                // frame. Example: start 0, target 1000, duration 2; a frame 0.05 s later adds 1000
                // * 0.05 / 2 = 25, so the count takes about two seconds in all.
                start += (target - start1) * (Time.realtimeSinceStartup - startTime) / duration;
                startTime = Time.realtimeSinceStartup;
            }
            else /// finished
            {
                // A step that passes the target is clamped to it, which makes the loop condition
                // false on the next check.
                start = target;

            }

           
                // N0 prints the integer with the group separators of the current culture, e.g.
                // 12345 as 12,345 in English cultures.
                scoretext.text = String.Format("{0:N0}", (int)start);
           
          
            // Waits one frame between updates.
            yield return 0;
            if (SettingsLanlerio.isSound)
            {
                // The clip is restarted only after it has finished, so ticks follow each other
                // instead of overlapping.
                if (animaudio && !animaudio.isPlaying && issound && animSoundCount < 50)
                {
                    animaudio.volume = 0.5f;
                    animaudio.Play();
                }
            }
            animSoundCount++;
        }
    }

    /// <summary>
    /// Builds the whole panel for either the respawn or the final screen. It must run before
    /// print*InGameScreenData, which write to text instances created here; the static Print*
    /// methods call it right after instantiating the prefab.
    /// </summary>
    public void start (bool gameovers)
    {
        // With no pause screen open, every active toolkit's touch flag is saved and set to true,
        // and then Toolkit1, which hosts this panel's buttons, is set back to false. With a pause
        // screen open, Toolkit1 stays flagged and isPause makes Update do the saving later, once
        // the pause screen is gone.
        if(MultiPause.instance == null)
        {
            disableToolkitTouches();
            Toolkit1.useOutsideTouchControl = false;
        }
        else
        {
            Toolkit1.useOutsideTouchControl =true;
           
            isPause = true;
        }
        
        devFactor = 1;
        // iPhone-class device types shrink both layout factors to 0.8.
        if (SceneLoader.Device_Type == DeviceResolutionType.Iphone || SceneLoader.Device_Type == DeviceResolutionType.IphoneWide || SceneLoader.Device_Type == DeviceResolutionType.Iphone6 || SceneLoader.Device_Type == DeviceResolutionType.Iphone6p)
        {
            devFactor = 0.8f;
            scale_factor = 0.8f;
        }
        localPositionBar = new List<Vector3>();
        roomSize = MultiplayerStart.maxPlayers;

        // Setting instance here lets the static Print* callers use instance right after start
        // returns.
        instance = this;
        gameOver = gameovers;
        // The game is flagged paused here, and Update sets the flag again on every frame.
        MultiplayerStart.GamePause = true;
        killed = new int[8];
        dead = new int[8];
        medal = new int[8];
        rankCodes = new int[8];

        // Moves the sprite and text toolkits along z by different amounts, the text twice as far,
        // so the layers keep separate depths.
        Toolkit2.transform.localPosition -= Vector3.forward * 1f;
        textToolkit.transform.localPosition -= Vector3.forward * 2f;
        
        // Random.Range with int arguments excludes the upper bound: kills and deaths fall in 10 to
        // 29, medals in 0 to 299, rank codes in 1 to 14.
        for (int j = 0; j < 8; j++)
        {
            killed[j] = UnityEngine.Random.Range(10, 30);
            dead[j] = UnityEngine.Random.Range(10, 30);
            medal[j] = UnityEngine.Random.Range(0, 300);
            rankCodes[j] = UnityEngine.Random.Range(1, 15);
        }

        allPlayerInfo = new List<playerInfo>();
        Name = new List<string>();
        // Eight slots cover the largest layout, built by roomSizeEight.
        rankContainer = new UISprite[8];
        text1 = new UIText(textToolkit, "Go_24", "Go_24.png");
        text3 = new UIText(textToolkit, "Go_32", "Go_32.png");
        // These device factor strings get wider letter spacing here and a 1.2 scale on many texts
        // further down.
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            text3.letterGapControl = 1.07f;
            text1.letterGapControl = 1.07f;
        }
        // A black sprite four times the screen size in each direction, centred, so the whole
        // screen is covered behind the panel.
        UISprite blackBg = Toolkit2.addSprite("WindowChat.png", 0, 0);
        blackBg.setSize(Screen.width * 4, Screen.height * 4);
        blackBg.positionCenter();
        blackBg.color = new Color(0, 0, 0, 1);

        // The defaults equal the iPad case; the switch below overrides them per device type.
        float boxBg_x = Screen.width * 0.8f;
        float boxBg_y = Screen.height * 0.93f;
        float box_y = Screen.height * 0.15f;
        float box_x = Screen.width * 0.76f;

        switch (SceneLoader.Device_Type)
        {
            case DeviceResolutionType.Ipad:
            case DeviceResolutionType.IpadRetina:

                boxBg_x = Screen.width * 0.8f;
                boxBg_y = Screen.height * 0.93f;
                box_y = Screen.height * 0.15f;
                box_x = Screen.width * 0.76f;

                break;

            case DeviceResolutionType.Iphone:
            case DeviceResolutionType.IphoneWide:

                boxBg_x = Screen.width * 0.8f;
                boxBg_y = Screen.height * 0.93f;
                box_y = 96f;
                box_x = 729.6f;

                break;

            case DeviceResolutionType.Iphone6:
                // Iphone6 uses fixed pixel sizes instead of fractions of the screen.
                boxBg_x = 900;
                boxBg_y = 697.5f;
                box_y = 112.50001f;
                box_x = 855;
                break;

            case DeviceResolutionType.Iphone6p:
                // Scales 1620 by the screen width relative to 1920 and then takes 80 percent; at
                // width 1920 this gives 1296.
                boxBg_x = 1620f * (Screen.width / 1920f) * 0.8f;
                boxBg_y = Screen.height * 0.93f;
                box_y = 162f;
                box_x = 1231.2f;
                break;
        }

        // The medal index uses the medal total minus this match's medals. Example: a total of 5000
        // with 2000 from this match leaves 3000; thresholds 0, 250, 1000 and 2000 are reached but
        // 4000 is not, so medalIndex ends at 3.
        int totalMedal = GlobalScript.totalMedals;
                int medalIndex = 0;
                for (int i = 0; i < 15; i++)
                {
                    // The loop stops at the first threshold above the value; a value below 250, or
                    // a negative one, leaves the index at 0.
                    if (this.medalian[i] > totalMedal - ScoreSinglePlayer.Medals)
                    {
                        break;
                    }
                    medalIndex = i;
                }


                // Main frame of the panel. Nearly every sprite and text below is parented to it or
                // to myBoxSprite, so their positions are relative to it.
                leaderBoardBackground = Toolkit2.createBackground("Frame Base.png", boxBg_x * 1.06f, boxBg_y * 0.93f, 2);
                leaderBoardBackground.positionCenter();

        UISprite leaderBoardBackground1 = Toolkit2.addSprite("shop_icon_bg.jpg", 0, 0, -1);
        leaderBoardBackground1.setSize(boxBg_x * 1.06f, boxBg_y * 0.93f);
        leaderBoardBackground1.parentUIObject = leaderBoardBackground;
        leaderBoardBackground1.positionCenter();

        UISprite glowBar = Toolkit2.addSprite("Bar_glow.png", 0, 0, -1);
        glowBar.setSize(boxBg_x * 1.09f, boxBg_y * 0.125f);
        glowBar.parentUIObject = leaderBoardBackground;
        // A negative offset lifts the glow bar slightly past the frame's top edge.
        glowBar.positionFromTop(-0.012f);

        UISprite windowEquip1 = Toolkit2.createBackground("WindowEquip.png", boxBg_x * 1.1f, boxBg_y * 0.964f, 0);
        windowEquip1.parentUIObject = leaderBoardBackground;
        windowEquip1.positionCenter();

        //my kit
        
        UISprite myBoxSprite = Toolkit2.createBackground("White.png", boxBg_x * 1.03f, boxBg_y * 0.555f, new Color(0, 0, 0, 0.2f), -1);
        // Versus box: the player's details fill the left half with positionFromTopLeft, and the
        // enemy's mirror them on the right with positionFromTopRight.
        myBoxSprite.parentUIObject = leaderBoardBackground;
        myBoxSprite.positionFromTop(0.15f);

        UISprite myKitSprite = Toolkit2.addSprite("orange_icon.png", 0, 0, -1);
        myKitSprite.setSize(myBoxSprite.height * 0.28f, myBoxSprite.height * 0.28f);
        myKitSprite.parentUIObject = myBoxSprite;
        myKitSprite.positionFromTopLeft(0.05f, 0.025f);


        // Placeholder profile sprite; OnGUI draws the profile texture over its rectangle when one
        // is loaded.
        dp_own = Toolkit2.addSprite("Profile icon.png", 0, 0, -3);
        dp_own.setSize(myKitSprite.width * 0.95f, myKitSprite.height * 0.95f);
        dp_own.parentUIObject = myKitSprite;
        dp_own.positionCenter();
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            // Small-device builds pass 1.2 as the text scale.
            name_own = text3.addTextInstance(string.Empty + NotificationScreenScript.playername, 0, 0, 1.2f);
        }
        else
        {
            name_own = text3.addTextInstance(string.Empty + NotificationScreenScript.playername, 0, 0);
        }
        // The name is passed through GlobalScript.appendWithEllipsisX with a limit of 32 before
        // display; the print*InGameScreenData methods do the same for the names they receive.
        name_own.text = GlobalScript.appendWithEllipsisX(name_own, 32);
        name_own.parentUIObject = myBoxSprite;
        name_own.positionFromTopRight(0.05f, 0.6f);
        name_own.color = GlobalScript.orangeNameColor;

        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            // A string is not formattable, so the N0 specifier has no effect and the text starts
            // empty until printOwnInGameScreenData writes the score.
            score_own = text3.addTextInstance(string.Format("{0:N0}", string.Empty), 0, 0, 1.2f);
        }
        else
        {
            score_own = text3.addTextInstance(string.Format("{0:N0}", string.Empty), 0, 0);
        }
        score_own.parentUIObject = myBoxSprite;
        score_own.positionFromTopRight(0.2f, 0.6f);
        score_own.color = GlobalScript.creamColor;

        // The secondary score line starts empty, and printOwnInGameScreenData also sets it to
        // empty.
        score2_own = text1.addTextInstance(string.Empty, 0, 0);
        score2_own.parentUIObject = myBoxSprite;
        score2_own.positionFromTopRight(0.37f, 0.6f);
        score2_own.color = GlobalScript.creamColor;

        // Rank sprites are numbered from 1 while RankIndex counts from 0, hence the +1; e.g. index
        // 0 loads "Rank symbol 1.png".
        string tempString1 = "Rank symbol " + (GlobalScript.RankIndex + 1) + ".png";
        UISprite rank1 = Toolkit2.addSprite(tempString1, 0, 0, -3);
        rank1.setSize(rank1.width * 0.85f * scale_factor, rank1.height * 0.85f * scale_factor);
        rank1.parentUIObject = myBoxSprite;
        rank1.positionFromTopLeft(0.332f, 0.025f);

        // The same RankIndex picks the rank name, so the name and the symbol always describe the
        // same rank.
        UITextInstance rankOwnText = text1.addTextInstance(string.Empty + rankFullNames[GlobalScript.RankIndex], 0, 0);
        rankOwnText.parentUIObject = myBoxSprite;
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            rankOwnText.scale = new Vector3(1.2f, 1.2f, 1.2f);
        }
        rankOwnText.positionFromTopLeft(0.36f, 0.068f);
        rankOwnText.color = GlobalScript.creamColor;

        // A "Default" legion image is replaced by the Bear logo, tinted gray below.
        string allianceString = GlobalScript.myLegionImage.Equals("Default") ? "Bear.png" : GlobalScript.myLegionImage;
        UISprite leagueLogo1 = platoonKit.addSprite(allianceString, 0, 0, -3);
        if (GlobalScript.myLegionImage.Equals("Default"))
        {
            leagueLogo1.color = Color.gray;
        }
        leagueLogo1.setSize(leagueLogo1.width * 0.85f * scale_factor, leagueLogo1.height * 0.85f * scale_factor);
        leagueLogo1.parentUIObject = myBoxSprite;
        leagueLogo1.positionFromTopLeft(0.425f, 0.025f);

        UITextInstance allianceOwnLabel = text1.addTextInstance(GlobalScript.myLegionName, 0, 0);
        allianceOwnLabel.parentUIObject = myBoxSprite;
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            allianceOwnLabel.scale = new Vector3(1.2f, 1.2f, 1.2f);
        }
        allianceOwnLabel.positionFromTopLeft(0.45f, 0.068f);
        allianceOwnLabel.color = GlobalScript.creamColor;

        alliance_own_name = text1.addTextInstance(string.Empty, 0, 0);
        alliance_own_name.parentUIObject = myBoxSprite;
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            alliance_own_name.scale = new Vector3(1.2f, 1.2f, 1.2f);
        }
        alliance_own_name.positionFromTopLeft(0.45f, 0.65f);
        alliance_own_name.color = GlobalScript.creamColor;


        //Versus
        UITextInstance verus = text3.addTextInstance("Vs", 0, 0);
        verus.parentUIObject = myBoxSprite;
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            verus.scale = new Vector3(1.2f, 1.2f, 1.2f);
        }
        verus.positionFromTopLeft(0.27f, 0.48f);
        verus.color = GlobalScript.orangeNameColor;

        //enemy platoon start
        UISprite opponentKitSprite = Toolkit2.addSprite("orange_icon.png", 0, 0, -1);
        opponentKitSprite.setSize(myBoxSprite.height * 0.28f, myBoxSprite.height * 0.28f);
        opponentKitSprite.parentUIObject = myBoxSprite;
        opponentKitSprite.positionFromTopRight(0.05f, 0.025f);

        dp_enemy = Toolkit2.addSprite("Profile icon.png", 0, 0, -3);
        dp_enemy.setSize(opponentKitSprite.width * 0.95f, opponentKitSprite.height * 0.95f);
        dp_enemy.parentUIObject = opponentKitSprite;
        dp_enemy.positionCenter();

        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            // The enemy name comes from GlobalScript._multiplayerEnemyName until
            // printEnemyInGameScreenData overwrites it.
            name_enemy = text3.addTextInstance(string.Empty + GlobalScript._multiplayerEnemyName, 0, 0, 1.2f);
        }
        else
        {
            name_enemy = text3.addTextInstance(string.Empty + GlobalScript._multiplayerEnemyName, 0, 0);
        }
        name_enemy.text = GlobalScript.appendWithEllipsisX(name_enemy, 32);
        name_enemy.parentUIObject = myBoxSprite;
        name_enemy.positionFromTopLeft(0.05f, 0.6f);
        name_enemy.color = GlobalScript.orangeNameColor;

        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            score_enemy = text3.addTextInstance(string.Format("{0:N0}", string.Empty), 0, 0, 1.2f);
        }
        else
        {
            score_enemy = text3.addTextInstance(string.Format("{0:N0}", string.Empty), 0, 0);
        }
        score_enemy.parentUIObject = myBoxSprite;
        score_enemy.positionFromTopLeft(0.2f, 0.6f);
        score_enemy.color = GlobalScript.creamColor;

        score2_enemy = text1.addTextInstance(string.Empty, 0, 0);
        score2_enemy.parentUIObject = myBoxSprite;
        score2_enemy.positionFromTopLeft(0.37f, 0.6f);
        score2_enemy.color = GlobalScript.creamColor;
        // For a real opponent the enemy rank comes from RankIndexEnemy; against an AI bot it keeps
        // the medalIndex derived from the player's own pre-match medals, so in the example above
        // the bot shows "Rank symbol 4.png".
        if (!GlobalScript.isAIBot)
        {
            medalIndex = GlobalScript.RankIndexEnemy;
        }


        tempString1 = string.Empty;
        // medalIndex + 1 turns the 0-based index into the 1-based sprite number.
        tempString1 = "Rank symbol " + (medalIndex + 1) + ".png";
        UISprite rank1E = Toolkit2.addSprite(tempString1, 0, 0, -3);
        rank1E.setSize(rank1E.width * 0.85f * scale_factor, rank1E.height * 0.85f * scale_factor);
        rank1E.parentUIObject = myBoxSprite;
        rank1E.positionFromTopRight(0.332f, 0.025f);

        UITextInstance rankEnemyText = text1.addTextInstance(string.Empty + rankFullNames[medalIndex], 0, 0);
        rankEnemyText.parentUIObject = myBoxSprite;


        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            rankEnemyText.scale = new Vector3(1.2f, 1.2f, 1.2f);
            // On small devices the enemy rank text sits further in from the right edge, 0.088
            // instead of 0.068.
            rankEnemyText.positionFromTopRight(0.36f, 0.088f);
        }
        else
        {
            rankEnemyText.positionFromTopRight(0.36f, 0.068f);
        }

        rankEnemyText.color = GlobalScript.creamColor;

        allianceString = string.Empty;
        allianceString = GlobalScript.enemyLegionImage.Equals("Default") ? "Bear.png" : GlobalScript.enemyLegionImage;
        UISprite leagueLogoE = platoonKit.addSprite(allianceString, 0, 0, -3);
        if (GlobalScript.enemyLegionImage.Equals("Default"))
        {
            leagueLogoE.color = Color.gray;
        }
        leagueLogoE.setSize(leagueLogoE.width * 0.85f * scale_factor, leagueLogoE.height * 0.85f * scale_factor);
        leagueLogoE.parentUIObject = myBoxSprite;
        leagueLogoE.positionFromTopRight(0.425f, 0.025f);

        UITextInstance allianceEnemyLabel = text1.addTextInstance(GlobalScript.enemyLegionName, 0, 0);
        allianceEnemyLabel.parentUIObject = myBoxSprite;
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            allianceEnemyLabel.positionFromTopRight(0.45f, 0.088f);
        }
        else
        {
            allianceEnemyLabel.positionFromTopRight(0.45f, 0.068f);
        }

        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            allianceEnemyLabel.scale = new Vector3(1.2f, 1.2f, 1.2f);
        }
        allianceEnemyLabel.color = GlobalScript.creamColor;

        alliance_enemy_name = text1.addTextInstance(string.Empty, 0, 0);
        alliance_enemy_name.parentUIObject = myBoxSprite;
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            alliance_enemy_name.scale = new Vector3(1.2f, 1.2f, 1.2f);
            alliance_enemy_name.positionFromTopRight(0.45f, 0.75f);
            alliance_enemy_name.color = GlobalScript.creamColor;
        }
        else
        {
            alliance_enemy_name.scale = new Vector3(1.2f, 1.2f, 1.2f);
            alliance_enemy_name.positionFromTopRight(0.45f, 0.65f);
            alliance_enemy_name.color = GlobalScript.creamColor;
        }
        //enemy platoon end

        //kills bar
        UISprite killsBar = Toolkit2.addSprite("Green bar 2.png", 0, 0, -3);
        // Each stat bar has a base sprite, an overlay, a centred title, the player's value 20
        // percent from the left and the enemy's value 20 percent from the right. The kills, deaths
        // and medals bars sit at 0.479, 0.57 and 0.66 from the frame's top.
        killsBar.parentUIObject = leaderBoardBackground;
        killsBar.positionFromTopLeft(0.479f, 0.035f);
        killsBar.setSize(leaderBoardBackground.width * 0.93f, leaderBoardBackground.height * 0.085f);

        UISprite killsBarEffect = Toolkit2.addSprite("Bar_effect_blue_edge.png", 0, 0, 0);
        killsBarEffect.setSize(leaderBoardBackground.width * 0.93f, killsBar.height * 0.9f);
        killsBarEffect.parentUIObject = killsBar;
        killsBarEffect.positionCenter();

        UITextInstance killsTitle = text3.addTextInstance("KILLS", 0, 0, 1f, -1);
        killsTitle.parentUIObject = killsBarEffect;
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            killsTitle.scale = new Vector3(1.2f, 1.2f, 1.2f);
        }
        killsTitle.positionCenter();
        killsTitle.color = GlobalScript.creamColor;

        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            kills_own = text1.addTextInstance(string.Empty, 0, 0, 1.2f, -1);
        }
        else
        {
            kills_own = text1.addTextInstance(string.Empty, 0, 0, 1f, -1);
        }
        // Filled by printOwnInGameScreenData; the enemy counterpart is filled by
        // printEnemyInGameScreenData.
        kills_own.parentUIObject = killsBarEffect;
        kills_own.positionFromLeft(0.2f);
        kills_own.color = GlobalScript.creamColor;

        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            kills_enemy = text1.addTextInstance(string.Empty, 0, 0, 1.2f, -1);
        }
        else
        {
            kills_enemy = text1.addTextInstance(string.Empty, 0, 0, 1f, -1);
        }
        kills_enemy.parentUIObject = killsBarEffect;
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            kills_enemy.scale = new Vector3(1.2f, 1.2f, 1.2f);
        }
        kills_enemy.positionFromRight(0.2f);
        kills_enemy.color = GlobalScript.creamColor;

        //deaths bar
        UISprite deathsBar = Toolkit2.addSprite("Green bar 2.png", 0, 0, -3);
        deathsBar.parentUIObject = leaderBoardBackground;
        deathsBar.positionFromTopLeft(0.57f, 0.035f);
        deathsBar.setSize(leaderBoardBackground.width * 0.93f, leaderBoardBackground.height * 0.085f);

        UISprite deathsBarEffect = Toolkit2.addSprite("Bar_effect_blue_edge.png", 0, 0, 0);
        deathsBarEffect.setSize(leaderBoardBackground.width * 0.93f, deathsBar.height * 0.9f);
        deathsBarEffect.parentUIObject = deathsBar;
        deathsBarEffect.positionCenter();

        UITextInstance deathsTitle = text3.addTextInstance("DEATHS", 0, 0, 1f, -1);
        deathsTitle.parentUIObject = deathsBarEffect;
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            deathsTitle.scale = new Vector3(1.2f, 1.2f, 1.2f);
        }
        deathsTitle.positionCenter();
        deathsTitle.color = GlobalScript.creamColor;

        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            deaths_own = text1.addTextInstance(string.Empty, 0, 0, 1.2f, -1);
        }
        else
        {
            deaths_own = text1.addTextInstance(string.Empty, 0, 0, 1f, -1);
        }
        deaths_own.parentUIObject = deathsBarEffect;
        deaths_own.positionFromLeft(0.2f);
        deaths_own.color = GlobalScript.creamColor;

        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            deaths_enemy = text1.addTextInstance(string.Empty, 0, 0, 1.2f, -1);
        }
        else
        {
            deaths_enemy = text1.addTextInstance(string.Empty, 0, 0, 1f, -1);
        }
        deaths_enemy.parentUIObject = deathsBarEffect;
        deaths_enemy.positionFromRight(0.2f);
        deaths_enemy.color = GlobalScript.creamColor;

        //medals bar
        UISprite medalsBar = Toolkit2.addSprite("Green bar 2.png", 0, 0, -3);
        medalsBar.parentUIObject = leaderBoardBackground;
        medalsBar.positionFromTopLeft(0.66f, 0.035f);
        medalsBar.setSize(leaderBoardBackground.width * 0.93f, leaderBoardBackground.height * 0.085f);

        UISprite medalsBarEffect = Toolkit2.addSprite("Bar_effect_blue_edge.png", 0, 0, 0);
        medalsBarEffect.setSize(leaderBoardBackground.width * 0.93f, medalsBar.height * 0.9f);
        medalsBarEffect.parentUIObject = medalsBar;
        medalsBarEffect.positionCenter();

        UITextInstance medalsTitle = text3.addTextInstance("MEDALS", 0, 0, 1f, -1);
        medalsTitle.parentUIObject = medalsBarEffect;
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            medalsTitle.scale = new Vector3(1.2f, 1.2f, 1.2f);
        }
        medalsTitle.positionCenter();
        medalsTitle.color = GlobalScript.creamColor;

        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            medals_own = text1.addTextInstance(string.Empty, 0, 0, 1.2f, -1);
        }
        else
        {
            medals_own = text1.addTextInstance(string.Empty, 0, 0, 1f, -1);
        }
        medals_own.parentUIObject = medalsBarEffect;
        medals_own.positionFromLeft(0.2f);
        medals_own.color = GlobalScript.creamColor;

        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            medals_enemy = text1.addTextInstance(string.Empty, 0, 0, 1.2f, -1);
        }
        else
        {
            medals_enemy = text1.addTextInstance(string.Empty, 0, 0, 1f, -1);
        }
        medals_enemy.parentUIObject = medalsBarEffect;
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            medals_enemy.scale = new Vector3(1.2f, 1.2f, 1.2f);
        }
        medals_enemy.positionFromRight(0.2f);
        medals_enemy.color = GlobalScript.creamColor;

        //title
        if (!gameOver)
        {
            // The title reads YOU ARE DEAD on the respawn screen and GAME OVER ! on the final one.
            // On Iphone6p, and in the game-over case, its scale is taken from the glow bar's
            // height, so it follows the bar's size.
            if (SceneLoader.Device_Type == DeviceResolutionType.Iphone6p)
            {
                UITextInstance deadText = text3.addTextInstance("YOU ARE DEAD", 0, 0, glowBar.height * 0.009f, 0);
                deadText.color = GlobalScript.creamColor;
                deadText.parentUIObject = leaderBoardBackground;
                deadText.positionFromTop(0.025f);
            }
            else
            {
                UITextInstance deadText = text3.addTextInstance("YOU ARE DEAD", 0, 0, 1.2f, 0);
                deadText.color = GlobalScript.creamColor;
                deadText.parentUIObject = leaderBoardBackground;
                deadText.positionFromTop(0.03f);
            }
        }
        else if (SceneLoader.Device_Type == DeviceResolutionType.Iphone6p)
        {
            UITextInstance gameOverText = text3.addTextInstance("GAME OVER !", 0, 0, glowBar.height * 0.012f, 0);
            gameOverText.parentUIObject = leaderBoardBackground;
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            {
                gameOverText.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            gameOverText.positionFromTop(0.03f);
        }
        else
        {
            UITextInstance gameOverText = text3.addTextInstance("GAME OVER !", 0, 0, glowBar.height * 0.016f, 0);
            gameOverText.parentUIObject = leaderBoardBackground;
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            {
                gameOverText.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            gameOverText.positionFromTop(0.05f);
        }

        int DEATH = 121;
        // The respawn screen gets a Play Now button costing one gem and the countdown text that
        // Update fills; the final screen gets a Continue button.
        if (!gameOver)
        {
            playNowButton = UIButton.create(Toolkit1, "Speed up button.png", "Speed up button.png", 0, 0, -3);
            playNowButton.parentUIObject = leaderBoardBackground;
            // buttonPressed tells the buttons apart by this Name, so the two strings must match.
            playNowButton.Name = "playNowButton";
            playNowButton.showScaleAnim = true;
            playNowButton.onTouchUpInside += buttonPressed;
            playNowButton.setSize(playNowButton.width * 1.1f, leaderBoardBackground.height * 0.1f);
            playNowButton.positionFromBottomLeft(0.028f, 0.35f);
            playNowButton.touchDownSound = sound;
            // With no coins the button is shown highlighted and disabled; buttonPressed also
            // checks Coin > 0 before acting.
            if (GlobalScript.Coin < 1)
            {
                playNowButton.highlighted = true;
                playNowButton.disable = true;
            }
            UITextInstance playNowButtonName = text3.addTextInstance("PLAY NOW", 0, 0, 0.8f, -4);
            playNowButtonName.parentUIObject = playNowButton;
            if (SceneLoader.isLowerEndDevice)
            {
                playNowButtonName.scale = new Vector3(1.1f, 1.1f, 1.1f);
            }
            playNowButtonName.positionFromRight(0.25f);
            playNowButtonName.color = GlobalScript.creamColor;

            UISprite gemSprite = Toolkit2.addSprite("Gem icon.png", 0, 0, -4);
            gemSprite.parentUIObject = playNowButton;
            gemSprite.positionFromLeft(0.08f);

            UITextInstance gemCount = text3.addTextInstance("1", 0, 0, 0.8f, -4);
            gemCount.parentUIObject = gemSprite;
            gemCount.positionFromLeft(1.1f);
            if (SceneLoader.isLowerEndDevice)
            {
                gemCount.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            gemCount.color = GlobalScript.orangeNameColor;

            boxFrame = Toolkit2.addSprite("Bar_BG.png", 0, 0);
            boxFrame.setSize(leaderBoardBackground.width * 0.974f, leaderBoardBackground.height * 0.1f);
            boxFrame.parentUIObject = leaderBoardBackground;
            boxFrame.positionFromTop(0.76f);

            UITextInstance Text = text3.addTextInstance("YOU WILL RESPAWN IN:", 0, 0, 1f, -1);
            Text.parentUIObject = boxFrame;
            Text.positionFromBottomLeft(0.125f, 0.25f);
            Text.color = GlobalScript.creamColor;


            // Starts empty; Update writes the remaining seconds here.
            TimerButtonName = text3.addTextInstance(string.Empty, 0, 0, 1f, -2);
            TimerButtonName.parentUIObject = boxFrame;
            TimerButtonName.positionFromBottomLeft(-0.05f, 0.5f);
            TimerButtonName.color = GlobalScript.orangeColor;
            // Turns on the countdown and the HUD hiding in Update.
            stopTillFunctionNotCalled = true;

        }
        else//show continue if player died totaly
        {
            boxFrame = Toolkit2.addSprite("Bar_BG.png", 0, 0);
            boxFrame.setSize(leaderBoardBackground.width * 0.974f, leaderBoardBackground.height * 0.1f);
            boxFrame.parentUIObject = leaderBoardBackground;
            boxFrame.positionFromTop(0.76f);

            continued = UIButton.create(Toolkit1, "Speed up button.png", "Speed up button.png", 0, 0, -3);
            continued.parentUIObject = boxFrame;
            // Matched by this name in buttonPressed.
            continued.Name = "continued";
            continued.setSize(boxFrame.width*0.3f, boxFrame.height*0.64f);
            continued.showScaleAnim = true;
            continued.onTouchUpInside += buttonPressed;
            continued.positionCenter();
            continued.touchDownSound = sound;

            UITextInstance continuedName=text3.addTextInstance("CONTINUE", 0, 0, 0.8f, -4);
            continuedName.parentUIObject=continued;
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            {
                continuedName.scale = new Vector3(1.1f, 1.1f, 1.1f);
            }
            continuedName.positionFromLeft(0.1f);
            continuedName.color=GlobalScript.creamColor;

            UISprite gemimg = Toolkit2.addSprite("continue icon.png", 0, 0, -4);
            gemimg.parentUIObject = continued;
            gemimg.positionFromRight (0.07f);
            
        }
    }

    /// <summary>
    /// Lays out six leaderboard rows with placeholder columns, row numbers and headers, then
    /// unparents them so each row can move on its own. It records each slot's position in
    /// localPositionBar, which returnInfo needs for its sorting animation.
    /// </summary>
    private void roomSizeSix()
    {
        rankContainer[0] = Toolkit2.addSprite("Green bar.png", 0, 0);
        rankContainer[0].parentUIObject = leaderBoardBackground;
        rankContainer[0].setSize(leaderBoardBackground.width * 0.94f, leaderBoardBackground.height * 0.092f);
        rankContainer[0].positionFromTop(0.2f);

        // Row sprite for the local player, the same size as a green row, parked with
        // positionFromTop(3f) until returnInfo swaps it in.
        blackContainer = Toolkit2.createBackground("Brown bar.png", rankContainer[0].width, rankContainer[0].height, 1);
        blackContainer.parentUIObject = null;
        blackContainer.positionFromTop(3f);

        // count is 121, which never equals i in 1 to 5, so every row is created.
        int count = 121;

        for (int i = 1; i < 6; i++)
        {
            if (count != i)
            {
                rankContainer[i] = Toolkit2.addSprite("Green bar.png", 0, 0);
                // Each row is parented to the one before and placed 1.1 from its top, so the rows
                // chain downward from row 0.
                rankContainer[i].parentUIObject = rankContainer[i - 1];

                rankContainer[i].setSize(leaderBoardBackground.width * 0.94f, leaderBoardBackground.height * 0.092f);
                rankContainer[i].positionFromTopLeft(1.1f, 0f);
            }
        }

        for (int k = 0; k < 6; k++)
        {
            // Four "-" placeholders per row; returnInfo later clears a row's children with
            // removeChilds and writes the real values.
            UITextInstance kills = text1.addTextInstance ("-", 0, 0, 0.8f);
            kills.parentUIObject = rankContainer[k];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            {
                kills.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            kills.positionFromLeft(0.27f);

            UITextInstance medals = text1.addTextInstance("-", 0, 0, 0.8f);
            medals.parentUIObject = rankContainer[k];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            {
                medals.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            medals.positionFromRight(0.37f);

            UITextInstance death = text1.addTextInstance("-", 0, 0, 0.8f);
            death.parentUIObject = rankContainer[k];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            {
                death.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            death.positionFromRight(0.22f);

            UITextInstance kd = text1.addTextInstance("-", 0, 0, 0.8f);
            kd.parentUIObject = rankContainer[k];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            {
                kd.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            kd.positionFromRight(0.05f);
            
        }

        for (int j = 0; j < 6; j++)
        {
            UITextInstance count1 = text1.addTextInstance((j + 1).ToString(), 0, 0, 0.7f);
            count1.parentUIObject = rankContainer[j];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            {
                count1.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            count1.positionFromLeft(0.04f);
            // Unparenting detaches the number from its row, so removeChilds does not remove it and
            // it does not travel with the row when rows are reordered.
            count1.parentUIObject = null;

            // The row is unparented from the chain so it can be animated alone, and its local
            // position is then stored as that slot's position.
            rankContainer[j].parentUIObject = null;
            localPositionBar.Add(rankContainer[j].localPosition);
        }

        // The headers sit 1.2 from row 0's bottom, above the first row, and are unparented
        // afterwards; they are placed the same way whether or not the game is over.
        if (gameOver)
        {
            // headText[0], RANK, goes far left and headText[1], NAME, at 0.27; DEATH, KILL and
            // MEDAL go at 0.023, 0.2 and 0.33 from the right, near the columns returnInfo fills.
            UITextInstance name = text1.addTextInstance(headText[0], 0, 0, 1f);
            name.parentUIObject = rankContainer[0];

            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            {
                name.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            name.positionFromBottomLeft(1.2f, 0.015f);

            UITextInstance rank = text1.addTextInstance(headText[1], 0, 0, 1f);
            rank.parentUIObject = rankContainer[0];

            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            {
                rank.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            rank.positionFromBottomLeft(1.2f, 0.27f);

            UITextInstance kd = text1.addTextInstance(headText[4], 0, 0, 1f);
            kd.parentUIObject = rankContainer[0];

            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            {
                kd.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            kd.positionFromBottomRight(1.2f, 0.023f);

            UITextInstance death = text1.addTextInstance(headText[3], 0, 0, 1f);
            death.parentUIObject = rankContainer[0];

            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            {
                death.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            death.positionFromBottomRight(1.2f, 0.2f);

            UITextInstance kills = text1.addTextInstance(headText[2], 0, 0, 1f);
            kills.parentUIObject = rankContainer[0];

            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            {
                kills.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            kills.positionFromBottomRight(1.2f, 0.33f);

            name.parentUIObject = null;
            rank.parentUIObject = null;
            kd.parentUIObject = null;
            death.parentUIObject = null;
            kills.parentUIObject = null;

        }
        else
        {
            UITextInstance name = text1.addTextInstance(headText[0], 0, 0, 1f);
            name.parentUIObject = rankContainer[0];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            {
                name.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            name.positionFromBottomLeft(1.2f, 0.015f);

            UITextInstance rank = text1.addTextInstance(headText[1], 0, 0, 1f);
            rank.parentUIObject = rankContainer[0];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            {
                rank.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            rank.positionFromBottomLeft(1.2f, 0.27f);

            UITextInstance kd = text1.addTextInstance(headText[4], 0, 0, 1f);
            kd.parentUIObject = rankContainer[0];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            {
                kd.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            kd.positionFromBottomRight(1.2f, 0.023f);

            UITextInstance death = text1.addTextInstance(headText[3], 0, 0, 1f);
            death.parentUIObject = rankContainer[0];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            {
                death.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            death.positionFromBottomRight(1.2f, 0.2f);

            UITextInstance kills = text1.addTextInstance(headText[2], 0, 0, 1f);
            kills.parentUIObject = rankContainer[0];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            {
                kills.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            kills.positionFromBottomRight(1.2f, 0.33f);

            name.parentUIObject = null;
            rank.parentUIObject = null;
            kd.parentUIObject = null;
            death.parentUIObject = null;
            kills.parentUIObject = null;

        }
    }

    /// <summary>
    /// Same layout as roomSizeSix but for eight rows, starting 0.24 from the frame's top.
    /// </summary>
    private void roomSizeEight()
    {
        rankContainer[0] = Toolkit2.addSprite("Green bar.png", 0, 0);
        rankContainer[0].parentUIObject = leaderBoardBackground;
        rankContainer[0].setSize(leaderBoardBackground.width * 0.94f, leaderBoardBackground.height * 0.092f);
        rankContainer[0].positionFromTop(0.24f);

        blackContainer = Toolkit2.createBackground("Brown bar.png", rankContainer[0].width, rankContainer[0].height, 1);
        blackContainer.parentUIObject = null;
        blackContainer.positionFromTop(3f);

        // 121 never equals i in 1 to 7, so all eight rows are built.
        int count = 121;

        for (int i = 1; i < 8; i++)
        {
            if (count != i)
            {
                rankContainer[i] = Toolkit2.addSprite("Green bar.png", 0, 0);
                rankContainer[i].parentUIObject = rankContainer[i - 1];

                rankContainer[i].setSize(leaderBoardBackground.width * 0.94f, leaderBoardBackground.height * 0.092f);
                // Rows are spaced 1.2 apart here, against 1.1 in the six-row layout.
                rankContainer[i].positionFromTopLeft(1.2f, 0f);
            }
        }

        for (int k = 0; k < 8; k++)
        {
            UITextInstance kills = text1.addTextInstance("-", 0, 0, 0.8f);
            kills.parentUIObject = rankContainer[k];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            {
                kills.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            kills.positionFromLeft(0.27f);

            UITextInstance medals = text1.addTextInstance("-", 0, 0, 0.8f);
            medals.parentUIObject = rankContainer[k];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            {
                medals.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            medals.positionFromRight(0.37f);

            UITextInstance death = text1.addTextInstance("-", 0, 0, 0.8f);
            death.parentUIObject = rankContainer[k];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            {
                death.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            death.positionFromRight(0.22f);

            UITextInstance kd = text1.addTextInstance("-", 0, 0, 0.8f);
            kd.parentUIObject = rankContainer[k];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            {
                kd.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            kd.positionFromRight(0.05f);

            
        }

        for (int j = 0; j < 8; j++)
        {
            UITextInstance count1 = text1.addTextInstance((j + 1).ToString(), 0, 0, 0.7f);
            count1.parentUIObject = rankContainer[j];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            {
                count1.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            // Row numbers sit at 0.02 from the left here, against 0.04 in the six-row layout.
            count1.positionFromLeft(0.02f);
            count1.parentUIObject = null;

            rankContainer[j].parentUIObject = null;
            localPositionBar.Add(rankContainer[j].localPosition);
        }


        if (gameOver)
        {
            UITextInstance name = text1.addTextInstance(headText[0], 0, 0, 1f);
            name.parentUIObject = rankContainer[0];

            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            {
                name.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            name.positionFromBottomLeft(1.2f, 0.015f);

            UITextInstance rank = text1.addTextInstance(headText[1], 0, 0, 1f);
            rank.parentUIObject = rankContainer[0];

            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            {
                rank.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            rank.positionFromBottomLeft(1.2f, 0.27f);

            UITextInstance kd = text1.addTextInstance(headText[4], 0, 0, 1f);
            kd.parentUIObject = rankContainer[0];

            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            {
                kd.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            kd.positionFromBottomRight(1.2f, 0.023f);

            UITextInstance death = text1.addTextInstance(headText[3], 0, 0, 1f);
            death.parentUIObject = rankContainer[0];

            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            {
                death.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            death.positionFromBottomRight(1.2f, 0.2f);

            UITextInstance kills = text1.addTextInstance(headText[2], 0, 0, 1f);
            kills.parentUIObject = rankContainer[0];

            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            {
                kills.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            kills.positionFromBottomRight(1.2f, 0.33f);

            name.parentUIObject = null;
            rank.parentUIObject = null;
            kd.parentUIObject = null;
            death.parentUIObject = null;
            kills.parentUIObject = null;

        }
        else
        {
            UITextInstance name = text1.addTextInstance(headText[0], 0, 0, 1f);
            name.parentUIObject = rankContainer[0];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            {
                name.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            name.positionFromBottomLeft(1.2f, 0.015f);

            UITextInstance rank = text1.addTextInstance(headText[1], 0, 0, 1f);
            rank.parentUIObject = rankContainer[0];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            {
                rank.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            rank.positionFromBottomLeft(1.2f, 0.27f);

            UITextInstance kd = text1.addTextInstance(headText[4], 0, 0, 1f);
            kd.parentUIObject = rankContainer[0];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            {
                kd.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            kd.positionFromBottomRight(1.2f, 0.023f);

            UITextInstance death = text1.addTextInstance(headText[3], 0, 0, 1f);
            death.parentUIObject = rankContainer[0];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            {
                death.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            death.positionFromBottomRight(1.2f, 0.2f);

            UITextInstance kills = text1.addTextInstance(headText[2], 0, 0, 1f);
            kills.parentUIObject = rankContainer[0];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            {
                kills.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            kills.positionFromBottomRight(1.2f, 0.33f);

            name.parentUIObject = null;
            rank.parentUIObject = null;
            kd.parentUIObject = null;
            death.parentUIObject = null;
            kills.parentUIObject = null;

        }
    }

    /// <summary>
    /// Handles both panel buttons by their Name. Both paths end with DestroyImmediate, which runs
    /// OnDestroy at once, restoring the saved toolkit touch flags and clearing instance.
    /// </summary>
    private void buttonPressed(UIButton sender)
    { 
        if (sender.Name == "playNowButton")
        {
            // Checked again even though the button is already disabled at zero coins.
            if (GlobalScript.Coin > 0)
            {
                // Shows again the HUD elements that Update hides on each countdown frame; the
                // daily bonus elements are shown only when their bonus is above zero, as when they
                // were hidden.
                HUD.instance._showPic = true;
                HUD.healthbar.hidden = false;
                HUD.healthbar1.hidden = false;
                HUD.healthbarsign.hidden = false;
                HUD.healthbarsign1.hidden = false;
                HUD.myname.hidden = false;
                HUD.opponentname.hidden = false;
                HUD.mynamescore.hidden = false;
                HUD.opponentnamescore.hidden = false;
                HUD.totalkillTextmulti1.hidden = false;
                HUD.totalkillTextmulti2.hidden = false;
                HUD.backgroundcenter.hidden = false;
                HUD.nextTimer.hidden = false;

                HUD.profileback_black1.hidden = false;
                HUD.profileback_black1_1.hidden = false;
                HUD.profileback_black2.hidden = false;
                HUD.profileback_black2_2.hidden = false;

                if (GlobalScript.firepowerInc > 0)
                {
                    HUD.dbFp.hidden = false;
                    HUD.dbFpText.hidden = false;
                    HUD.box_for_DailyBonus1.hidden = false;
                }
                if (GlobalScript.healthInc > 0)
                {
                    HUD.dbH.hidden = false;
                    HUD.dbHText.hidden = false;
                    HUD.box_for_DailyBonus2.hidden = false;
                }
                HUD.zoom.hidden = false;
                HUD.fire.hidden = false;
                HUD.duck.hidden = false;
                HUD.reloadArrow.hidden = false;
                HUD.arrowAvailText.hidden = false;

                // The flags are cleared here because Update would set GamePause again on the next
                // frame; destroying the object stops Update.
                MultiplayerStart.GameOver = false;
                MultiplayerStart.GamePause = false;

                // Revives the first enemy_ji found in the scene, if there is one, passing false.
                enemy_ji findPlayer = FindObjectOfType(typeof(enemy_ji)) as enemy_ji;
                if (findPlayer != null)
                {
                    findPlayer.Revive(false);
                }
                ShooterGameCamera.respawn = true;

                // One coin is spent per early respawn, matching the "1" shown on the button.
                GlobalScript.Coin -= 1;
                _showPic = false;

                DestroyImmediate(gameObject);
            }
        }
        else if (sender.Name == "continued")
        {
            // Hands the result to WonMultiPlayer.PrintScore before the panel is destroyed;
            // GameOver is set after DestroyImmediate returns, since the method keeps running.
            WonMultiPlayer.PrintScore();
            _showPic = false;
            DestroyImmediate(gameObject);
            MultiplayerStart.GameOver = true;
        }
    }
    /// <summary>
    /// Parallel arrays: the toolkits found by the last scan and their touch flags before
    /// disableToolkitTouches changed them.
    /// </summary>
    bool[] kitstouch;
    UnityEngine.Object[] toolkits;
    /// <summary>
    /// Saves each active toolkit's useOutsideTouchControl and sets it to true. A second call before
    /// enableToolkitTouches would record the already-changed values as the saved ones.
    /// </summary>
    void disableToolkitTouches()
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
    /// Puts back the saved flags. It needs disableToolkitTouches to have run first, since kitstouch
    /// stays null until then.
    /// </summary>
    void enableToolkitTouches()
    {
        for (int i = 0; i < kitstouch.Length; i++)
        {
            // A toolkit destroyed since the scan compares equal to null in Unity and is skipped.
            if (toolkits[i] != null)
                ((UIToolkit)toolkits[i]).useOutsideTouchControl = kitstouch[i];
        }
    }

    /// <summary>
    /// Writes name, score, kills, deaths and medals into the texts built by start, and blanks
    /// score2 and the alliance name.
    /// </summary>
    public void printOwnInGameScreenData(string name, int score, int rank, string alliance, int kills, int deaths, int medals, bool gameOvers)
    {
        // The name is written first so that appendWithEllipsisX works on the text instance holding
        // the new name.
        name_own.text = name;
        name_own.text = GlobalScript.appendWithEllipsisX(name_own, 32);
        score_own.text = string.Format("{0:N0}", score);
        score2_own.text= string.Empty;
        alliance_own_name.text = string.Empty;
        kills_own.text= string.Empty + kills;
        deaths_own.text = string.Empty + deaths;
        medals_own.text = string.Empty + medals;
    }
    /// <summary>
    /// Mirror of printOwnInGameScreenData for the enemy column.
    /// </summary>
    public void printEnemyInGameScreenData(string name, int score, int rank, string alliance, int kills, int deaths, int medals, bool gameOvers)
    {
        name_enemy.text = name;
        name_enemy.text = GlobalScript.appendWithEllipsisX(name_enemy, 32);
        score_enemy.text = string.Format("{0:N0}", score);
        score2_enemy.text = string.Empty;
        alliance_enemy_name.text = string.Empty;
        kills_enemy.text = string.Empty + kills;
        deaths_enemy.text = string.Empty + deaths;
        medals_enemy.text = string.Empty + medals;

        // Also places Toolkit1 at z -1 in local space.
        Toolkit1.transform.localPosition = new Vector3(0, 0, -1);
    }



    /// <summary>
    /// Static entry used by game code. It does nothing while a notification screen or a won screen
    /// exists. It creates the panel on the first call and fills both columns on every call; on
    /// later calls gameOvers has no effect, since start does not run again.
    /// </summary>
    public static void PrintScoreMultiplayer(string name_own, int kills_own, int deaths_own, int medals_own, int rank_own, int score_own,
                                             string name_enemy, int kills_enemy, int deaths_enemy, int medals_enemy, int rank_enemy, int score_enemy, bool gameOvers)
    {
        if (NotificationScreenScript.instance != null)
        {
            return;
        }

        if (WonMultiPlayer.instance != null)
        {
            return;
        }

        if (instance == null)
        {
            // The prefab must carry an InGameDeath component. start sets instance, so the lines
            // below can use it even on the first call.
            GameObject go = Instantiate(Resources.Load("GameOverFFAMode")) as GameObject;
            InGameDeath inGameDeathScript = go.GetComponent<InGameDeath>();
            inGameDeathScript.start(gameOvers);
        }

        // Passes "Lions" and "Wolves" as the alliance values, with gameOvers false.
        instance.printOwnInGameScreenData(name_own, score_own, rank_own, "Lions", kills_own, deaths_own, medals_own, false);
        instance.printEnemyInGameScreenData(name_enemy, score_enemy, rank_enemy, "Wolves", kills_enemy, deaths_enemy, medals_enemy, false);
    }

    /// <summary>
    /// Makes sure the panel exists; this method shows none of the values passed in.
    /// </summary>
    public static void PrintScore(string name, int kills, int deaths, int medals, int rankcodes, string nationality, bool isLocal, bool gameOvers)
    {
        if (NotificationScreenScript.instance != null)
        {
            return;
        }

        if (instance == null)
        {
            GameObject go = Instantiate(Resources.Load("GameOverFFAMode")) as GameObject;
            InGameDeath inGameDeathScript = go.GetComponent<InGameDeath>();
            inGameDeathScript.start(gameOvers);
        }
    }

    /// <summary>
    /// Same as PrintScore; the extra score argument is not shown either.
    /// </summary>
    public static void PrintScore2(string name, int kills, int deaths, int medals, int rankcodes, string nationality, bool isLocal, bool gameOvers, int score)
    {
        if (NotificationScreenScript.instance != null)
        {
            return;
        }

        if (instance == null)
        {
            GameObject go = Instantiate(Resources.Load("GameOverFFAMode")) as GameObject;
            InGameDeath inGameDeathScript = go.GetComponent<InGameDeath>();
            inGameDeathScript.start(gameOvers);
        }
    }

    /// <summary>
    /// Builds a playerInfo from the values; this method does not add it to allPlayerInfo.
    /// </summary>
    public void printScore(string name, int kills, int deaths, int medals, int rankcodes, string nationality, bool isLocal)
    {
        playerInfo eachOneInfo = new playerInfo(name, kills, deaths, medals, rankcodes, nationality, isLocal);
    }

    /// <summary>
    /// Sorts the list in place by medals, highest first, by negating the ascending comparison.
    /// </summary>
    private void sortPlayerWithMedal(List<playerInfo> dis)
    {
        dis.Sort(

           (playerInfo t1, playerInfo t2) =>
           {
               return -(t1.medals.CompareTo(t2.medals));
           }
       );
    }

    /// <summary>
    /// Linear search over the first eight entries. It returns 0 when no name matches, which looks
    /// the same as a match in row 0, and it needs at least eight entries in allPlayerInfo or the
    /// indexing throws.
    /// </summary>
    int IndexOfTransform(string name)
    {
        int number = 0;
        for (int i = 0; i < 8; i++)
        {
            if (name == allPlayerInfo[i].Name)
            {
                number = i;
                break;
            }
        }

        return number;
    }
    /// <summary>
    /// Shared stagger delay for returnInfo: each pending call adds 0.4 s before it waits and takes
    /// it off afterwards.
    /// </summary>
    float timer = 0.4f;
    /// <summary>
    /// Adds one player's entry as the next row, writes its columns and moves it up to its medal
    /// position with an animation. Example: three calls in the same frame wait 0.4, 0.8 and 1.2 s,
    /// so the rows appear one by one, and timer is back at 0.4 after all three.
    /// </summary>
    private IEnumerator returnInfo(playerInfo sinfo)
    {
        // The delay is read before timer grows, so the first call waits 0.4 s and not 0.8 s.
        float _timer = timer;
        timer += 0.4f;
        yield return new WaitForSeconds(_timer);
        timer -= 0.4f;
        playerInfo info = sinfo;

        allPlayerInfo.Add(info);



        // Clears the slot's placeholder or earlier children before the new values are written.
        removeChilds(rankContainer[team1count]);

        // For the local player the brown sprite takes this slot: the green row is sent away with
        // positionFromTop(3f) and the brown one is placed at the green row's old position.
        if (allPlayerInfo[team1count].islocal)
        {
            Vector3 pos = rankContainer[team1count].localPosition;
            rankContainer[team1count].positionFromTop(3f);

            rankContainer[team1count] = blackContainer;
            rankContainer[team1count].localPosition = pos;
        }

        // The values are parented to the row sprite, so they move with it when sorting animates
        // the rows.
        UITextInstance player1MedalCount = text1.addTextInstance(allPlayerInfo[team1count].medals.ToString(), 0, 0, 0.8f);
        player1MedalCount.parentUIObject = rankContainer[team1count];
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            player1MedalCount.scale = new Vector3(1.2f, 1.2f, 1.2f);
        }
        player1MedalCount.positionFromRight(0.37f);
        // All three values use the same fixed RGB tint.
        player1MedalCount.color = new Color(164.0f / 255f, 163.0f / 255f, 97.0f / 255f);


        // "00" pads to two digits, e.g. 7 shows as 07; 123 stays 123.
        UITextInstance player1KillCount = text1.addTextInstance(allPlayerInfo[team1count].kills.ToString("00"), 0, 0, 0.8f);
        player1KillCount.parentUIObject = rankContainer[team1count];
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            player1KillCount.scale = new Vector3(1.2f, 1.2f, 1.2f);
        }
        player1KillCount.positionFromRight(0.22f);
        player1KillCount.color = new Color(164.0f / 255f, 163.0f / 255f, 97.0f / 255f);

        UITextInstance player1DeathCount = text1.addTextInstance(allPlayerInfo[team1count].deaths.ToString("00"), 0, 0, 0.8f);
        player1DeathCount.parentUIObject = rankContainer[team1count];
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            player1DeathCount.scale = new Vector3(1.2f, 1.2f, 1.2f);
        }
        player1DeathCount.positionFromRight(0.05f);
        player1DeathCount.color = new Color(164.0f / 255f, 163.0f / 255f, 97.0f / 255f);


        // rankCode counts from 0 and the sprite names from 1.
        string tempString = "Rank symbol " + (allPlayerInfo[team1count].rankCode + 1) + ".png";
        UISprite rankCodeImage = Toolkit2.addSprite(tempString, 0, 0);
        rankCodeImage.setSize(rankCodeImage.width * 0.7f, rankCodeImage.height * 0.7f);
        rankCodeImage.parentUIObject = rankContainer[team1count];
        rankCodeImage.positionFromRight(0.48f);
        // Keeps the sprite's x and y but takes the death count text's z, so it draws on the same
        // layer as the text.
        rankCodeImage.position = new Vector3(rankCodeImage.position.x,
                                             rankCodeImage.position.y,
                                             player1DeathCount.position.z);

        //Check for Sorting
        for (int i = 0; i < team1count; i++)
        {
            // Insertion step: the new row goes in front of the first earlier row with fewer
            // medals, and equal medals keep arrival order. Example: rows of 200 and 100 and a new
            // 150 give i = 1, so the 100 row shifts to slot 2 and the new row moves to slot 1.
            if (allPlayerInfo[team1count].medals > allPlayerInfo[i].medals)
            {
                playerInfo tempPlayerInfo = allPlayerInfo[team1count];
                UISprite tempsprite = rankContainer[team1count];
                Vector3 tempVector = localPositionBar[i];

                // Shifts entries i to team1count - 1 down one slot in both arrays, animating each
                // sprite over 0.4 s to the next slot's recorded position.
                for (int j = team1count; j > i; j--)
                {
                    allPlayerInfo[j] = allPlayerInfo[j - 1];
                    rankContainer[j - 1].positionTo(0.4f, localPositionBar[j], Easing.Exponential.easeOut);
                    rankContainer[j] = rankContainer[j - 1];
                }

                // The saved new entry and sprite fill slot i, and the sprite animates to that
                // slot's position.
                allPlayerInfo[i] = tempPlayerInfo;
                tempsprite.positionTo(0.4f, tempVector, Easing.Exponential.easeOut);

                rankContainer[i] = tempsprite;
                break;
            }
        }
        //End sorting


        team1count += 1;
    }

    /// <summary>
    /// The flags are put back only when no pause screen is present, matching start, which saves
    /// them only in that case.
    /// </summary>
    void OnDestroy()
    {
        if(MultiPause.instance==null)
        enableToolkitTouches();

        // Clearing instance lets the next static Print* call build a fresh panel.
        instance = null;
    }

    /// <summary>
    /// Draws the profile textures over the placeholder sprites, then the player names for the rows
    /// filled so far. The sprite's y is negated to give the GUI rectangle's y.
    /// </summary>
    void OnGUI()
    {
        // Both pictures are drawn when textureFbOwn is set, the panel still allows it and no
        // notification screen is open.
        if (GlobalScript.textureFbOwn != null && _showPic && !NotificationScreenScript.instance)
        {
            if (dp_own != null)
            {
                GUI.DrawTexture(new Rect(dp_own.position.x, -dp_own.position.y, dp_own.width, dp_own.height), GlobalScript.textureFbOwn);
            }
            if (dp_enemy != null)
            {
                GUI.DrawTexture(new Rect(dp_enemy.position.x, -dp_enemy.position.y, dp_enemy.width, dp_enemy.height), GlobalScript.textureFbEnemy);
            }
        }
        // Name labels are skipped while Toolkit1 is flagged, which holds while a pause screen that
        // was open at start is still up, and when no entry list exists.
        if (Toolkit1.useOutsideTouchControl || allPlayerInfo == null)
        {
            return;
        }
        if (inputskin == null)
        {
            // The skin is loaded once, picked by the device skin factor; the names use its custom
            // style 6.
            inputskin = Resources.Load("inputskin" + SceneLoader.skinDeviceFactor) as GUISkin;
        }

        for (int i = 0; i < allPlayerInfo.Count; i++)
        {
            // Names sit 27 percent into each row and are drawn as GUI labels instead of toolkit
            // text.
            GUI.Label(new Rect(rankContainer[i].position.x + rankContainer[i].width * 0.27f, -rankContainer[i].position.y, rankContainer[i].width, rankContainer[i].height), allPlayerInfo[i].Name, inputskin.customStyles[6]);


        }
    }
    /// <summary>
    /// Removes every child of the sprite's object. Each pass takes child 0, relying on the removal
    /// to detach it so the next child moves up; every child must be a UISprite or a UITextInstance.
    /// </summary>
    void removeChilds(UISprite sprite)
    {
        int size = sprite.client.transform.childCount;
        for (int i = size; i > 0; i--)
        {
            // The count is read once before the loop, so it runs once per child that existed at
            // the start.
            Transform trans = sprite.client.transform.GetChild(0);
            UIObject objData = trans.GetComponent<UIElement>().UIObject;

            UISprite child = objData as UISprite;
            if (child != null)
            {
                child.manager.removeElement(child);
            }
            else
            {
                // The text is unparented before it is destroyed.
                UITextInstance text = objData as UITextInstance;
                text.parentUIObject = null;
                text.destroy();
            }
        }
    }
    
    /// <summary>
    /// True while start ran under a pause screen; Update waits for that screen to close before
    /// saving and changing the toolkit flags.
    /// </summary>
    bool isPause;
    /// <summary>
    /// Last whole second written to the timer text, so the text is rebuilt only when the second
    /// changes.
    /// </summary>
    int printTimer;
    /// <summary>
    /// Runs every frame while the panel exists: it finishes the deferred touch setup after a pause,
    /// keeps the game paused and, on the respawn screen, runs the countdown.
    /// </summary>
    void Update()
    {
        if(isPause)
        {
            // Once MultiPause.instance is gone, the touch flags are saved and changed as start
            // would have done, and Toolkit1 is set back to false; isPause stays false from then
            // on.
            isPause=MultiPause.instance!=null;
            if(!isPause)
            {
                disableToolkitTouches();
                Toolkit1.useOutsideTouchControl=false;
            }
        }
            
        // Set on every frame, so the game stays paused until a button or the end of the countdown
        // destroys the panel.
        MultiplayerStart.GamePause = true;

        // Respawn screen only; the final screen just waits for Continue.
        if (!gameOver && stopTillFunctionNotCalled)
        {
            // Hides the HUD on every countdown frame; the same elements are shown again when the
            // countdown ends or Play Now is pressed.
            HUD.instance._showPic = false;
            HUD.healthbar.hidden = true;
            HUD.healthbar1.hidden = true;
            HUD.healthbarsign.hidden = true;
            HUD.healthbarsign1.hidden = true;
            HUD.myname.hidden = true;
            GlobalScript.appendWithEllipsisX(HUD.myname, 24);
            HUD.opponentname.hidden = true;

            HUD.mynamescore.hidden = true;
            HUD.opponentnamescore.hidden = true;
            HUD.totalkillTextmulti1.hidden = true;
            HUD.totalkillTextmulti2.hidden = true;
            HUD.backgroundcenter.hidden = true;
            HUD.nextTimer.hidden = true;

            HUD.profileback_black1.hidden = true;
            HUD.profileback_black1_1.hidden = true;
            HUD.profileback_black2.hidden = true;
            HUD.profileback_black2_2.hidden = true;

            if (GlobalScript.firepowerInc > 0)
            {
                HUD.dbFp.hidden = true;
                HUD.dbFpText.hidden = true;
                HUD.box_for_DailyBonus1.hidden = true;
            }
            if (GlobalScript.healthInc > 0)
            {
                HUD.dbH.hidden = true;
                HUD.dbHText.hidden = true;
                HUD.box_for_DailyBonus2.hidden = true;
            }

            HUD.zoom.hidden = true;
            HUD.fire.hidden = true;
            HUD.duck.hidden = true;
            HUD.reloadArrow.hidden = true;
            HUD.arrowAvailText.hidden = true;
            // The enemy score is refreshed from enemy_ji.Total_score_Enemy on every frame.
            score_enemy.text = string.Format("{0:N0}", enemy_ji.Total_score_Enemy);
            // Unscaled frame time keeps the countdown at real speed whatever Time.timeScale is.
            fixedTimer -= Time.unscaledDeltaTime;
           
            if (fixedTimer > 0)
            {
                // Returns early while the whole second is unchanged; nothing follows in Update, so
                // only the text rebuild is skipped. Example: 9.98 and 9.5 both truncate to 9, so
                // only the first of those frames writes "9 SEC.".
                if (printTimer == (int)fixedTimer)
                {
                    return;
                }
                printTimer = (int)fixedTimer;
                // The leading line break and spaces put the number on a second line.
                string timerStr = " \n         " + printTimer.ToString() + " SEC.";
                TimerButtonName.text = timerStr;

                // The leading part of the string has no digits, so IndexOf finds the number
                // itself, and the loop tints one character sprite per digit.
                int startingIndex = timerStr.IndexOf(printTimer.ToString(), 0);
                for(int i=printTimer.ToString().Length;i>0;i--)
                {
                    TimerButtonName.textSpriteAtIndex(startingIndex).color = GlobalScript.orangeNameColor;
                    startingIndex++;
                }
            }
            else
            {
                // Countdown over: shows the HUD again, clears the pause and game over flags,
                // revives the enemy and destroys the panel, which runs OnDestroy.
                HUD.instance._showPic = true;
                HUD.healthbar.hidden = false;
                HUD.healthbar1.hidden = false;
                HUD.healthbarsign.hidden = false;
                HUD.healthbarsign1.hidden = false;
                HUD.myname.hidden = false;
                HUD.opponentname.hidden = false;
                HUD.mynamescore.hidden = false;
                HUD.opponentnamescore.hidden = false;
                HUD.totalkillTextmulti1.hidden = false;
                HUD.totalkillTextmulti2.hidden = false;
                HUD.backgroundcenter.hidden = false;
                HUD.nextTimer.hidden = false;

                HUD.profileback_black1.hidden = false;
                HUD.profileback_black1_1.hidden = false;
                HUD.profileback_black2.hidden = false;
                HUD.profileback_black2_2.hidden = false;

                HUD.zoom.hidden = false;
                HUD.fire.hidden = false;
                HUD.duck.hidden = false;
                HUD.reloadArrow.hidden = false;
                HUD.arrowAvailText.hidden = false;

                Debug.Log("screen destroyed");
                MultiplayerStart.GameOver = false;
                MultiplayerStart.GamePause = false;
                enemy_ji findPlayer = FindObjectOfType(typeof(enemy_ji)) as enemy_ji;
                // Here the revive happens only when GlobalScript.ismultiplayerEnemy is set.
                if (findPlayer != null && GlobalScript.ismultiplayerEnemy)
                {
                    findPlayer.Revive(false);
                }
                _showPic = false;
                DestroyImmediate(gameObject);
            }
        }
    }
}
