/*
 * Builds and runs a shop menu scene in which every element is created in code during Start. Start
 * sets up an opaque black fade plane, a background, two headers with grouped-digit counters, back
 * and start buttons, and six category tab buttons. It also creates six paged horizontal layouts,
 * one per tab, and fills each with its scrollableN_func method. Only the layout whose index equals
 * selected sits on screen; the others are parked 10000 units to the right, and
 * ButtonPressedforButtons swaps them in and out. Touch input is off from Awake until an Invoke
 * chain turns it back on. The back and start buttons set backorstart and start FadeIn, which ends
 * by loading the scene that flag picks.
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Must sit on a GameObject that also has an AudioSource, because Sounds fetches one with
/// GetComponent on each tab touch. Every public field must be assigned before Start runs, since
/// Start uses them without checks.
/// </summary>
public class menu3 : MonoBehaviour
{
    /// <summary>
    /// Most sprites and buttons in this menu come from this toolkit, including the tab buttons, the
    /// frames and the contents of each page.
    /// </summary>
    public UIToolkit buttonToolkit;
    /// <summary>
    /// Source atlas for the three UIText fonts created in Start, which are named text, text1 and
    /// text2.
    /// </summary>
    public UIToolkit textToolkit;
    /// <summary>
    /// Start adds a GUITexture to this object and loads the menu background into it.
    /// </summary>
    public GameObject Splash;
    public GameObject transparent_black;
    public GameObject menu_box1;
    /// <summary>
    /// Full-screen overlay for the fades: FadeOut and FadeIn animate only the alpha of its material
    /// colour, so it needs a Renderer.
    /// </summary>
    public GameObject black_plane;

    // UI buttons
    UIButton buy1, header1, header2, score, coin, cash, item11, backbutton, nextbutton, upbutton1, upbutton2, upbutton3, upbutton4, InApp, fb, tw, plus1, plus2;

    //UI array
    UIButton[] button;

    private int[] played = new int[5];

    //UI sprites
    UISprite net1, net2, net3, gun1, gunsInfo, item1, combo1, item20, item21, item30, item31, frame, cash1, frameBG, NameBG, line1, line2, line3, line4, line5, line6, line7, line8, line9, line10, line11;

    //UITextInstance 
    UIText text, text1, text2, text3;
    /// <summary>
    /// Title shown above the layouts; ButtonPressedforButtons rewrites it on every tab tap, even
    /// when the tapped tab is already selected.
    /// </summary>
    UITextInstance NAME1;

    // UI scrollview
    UIScrollableHorizontalLayout[] scrollable1;

    //array of UIsprite
    UISprite[] net11, net21, net31, net41, net51, net61;

    // UI slider
    UISlider slider1;

    //boolean value
    private bool backorstart = false;


    //array of string to display
    string[] names, prices, accuracy, damage, Range, fireRate, ClipSize;

    //sound clips
    public AudioClip SoundClick;
    /// <summary>
    /// Played on touch-down by the header icons and the back and start buttons, while SoundClick is
    /// played by Sounds for the six tab buttons.
    /// </summary>
    public AudioClip SoundWhoosh;

    //recommended weapon
    private int WeaponNo = 8;

    //menu selected
    int selected;

    /// <summary>
    /// Turns off touch before any UI exists, so taps made while Start builds the menu and the fade
    /// begins are ignored; EnableTouch turns it back on later.
    /// </summary>
    void Awake()
    {
        UIToolkit.isTouchActive = false;
    }

    void Start()
    {
        // The names, prices, accuracy, damage, ClipSize and fireRate tables are parallel and
        // indexed by weapon page. scrollable0_func reads indexes 0 to 19 from each of them, so
        // each one needs 20 entries. The values are shown as text exactly as written and are never
        // parsed.
        names = new string[20];
        names[0] = "name AR1";
        names[1] = "name AR2";
        names[2] = "name AR3";
        names[3] = "name AR4";
        names[4] = "name AR5";
        names[5] = "name AR6";

        names[6] = "name SR1";
        names[7] = "name SR2";
        names[8] = "name SR3";
        names[9] = "name SR4";
        names[10] = "name SR5";
        names[11] = "name SR6";

        names[12] = "name rocket launcher1";
        names[13] = "name rocket launcher2";

        names[14] = "name not available";
        names[15] = "name not available";
        names[16] = "name not available";
        names[17] = "name not available";
        names[18] = "name not available";
        names[19] = "name not available";

        // Prices are display strings with their grouping commas already in place; nothing does
        // arithmetic on them.
        prices = new string[20];
        prices[0] = ("25,000");
        prices[1] = ("25,000");
        prices[2] = ("25,000");
        prices[3] = ("25,000");
        prices[4] = ("25,000");
        prices[5] = ("25,000");

        prices[6] = ("25,000");
        prices[7] = ("25,000");
        prices[8] = ("25,000");
        prices[9] = ("25,000");
        prices[10] = ("25,000");
        prices[11] = ("25,000");

        prices[12] = ("25,000");
        prices[13] = ("25,000");

        prices[14] = ("25,000");
        prices[15] = ("25,000");
        prices[16] = ("25,000");
        prices[17] = ("25,000");
        prices[18] = ("25,000");
        prices[19] = ("25,000");

        accuracy = new string[20];
        accuracy[0] = ("3");
        accuracy[1] = ("4");
        accuracy[2] = ("5");
        accuracy[3] = ("8");
        accuracy[4] = ("10");
        accuracy[5] = ("20");

        accuracy[6] = ("5");
        accuracy[7] = ("8");
        accuracy[8] = ("15");
        accuracy[9] = ("25");
        accuracy[10] = ("50");
        accuracy[11] = ("100");

        accuracy[12] = ("5");
        accuracy[13] = ("5");

        accuracy[14] = ("10");
        accuracy[15] = ("10");
        accuracy[16] = ("10");
        accuracy[17] = ("08");
        accuracy[18] = ("09");
        accuracy[19] = ("10");

        damage = new string[20];
        damage[0] = ("3");
        damage[1] = ("5");
        damage[2] = ("7");
        damage[3] = ("10");
        damage[4] = ("15");
        damage[5] = ("20");

        damage[6] = ("30");
        damage[7] = ("50");
        damage[8] = ("60");
        damage[9] = ("70");
        damage[10] = ("80");
        damage[11] = ("120");

        damage[12] = ("300");
        damage[13] = ("500");

        damage[14] = ("70");
        damage[15] = ("90");
        damage[16] = ("120");
        damage[17] = ("080");
        damage[18] = ("090");
        damage[19] = ("100");

        ClipSize = new string[20];
        ClipSize[0] = ("10");
        ClipSize[1] = ("15");
        ClipSize[2] = ("20");
        ClipSize[3] = ("30");
        ClipSize[4] = ("40");
        ClipSize[5] = ("50");

        ClipSize[6] = ("1");
        ClipSize[7] = ("3");
        ClipSize[8] = ("5");
        ClipSize[9] = ("10");
        ClipSize[10] = ("20");
        ClipSize[11] = ("50");

        ClipSize[12] = ("4");
        ClipSize[13] = ("10");

        ClipSize[14] = ("10");
        ClipSize[15] = ("20");
        ClipSize[16] = ("50");
        ClipSize[17] = ("110");
        ClipSize[18] = ("120");
        ClipSize[19] = ("130");

        fireRate = new string[20];
        fireRate[0] = ("0.15");
        fireRate[1] = ("0.12");
        fireRate[2] = ("0.1");
        fireRate[3] = ("0.1");
        fireRate[4] = ("0.1");
        fireRate[5] = ("0.09");

        fireRate[6] = ("1.5");
        fireRate[7] = ("1.2");
        fireRate[8] = ("1");
        fireRate[9] = ("0.8");
        fireRate[10] = ("0.8");
        fireRate[11] = ("0.8");

        fireRate[12] = ("2");
        fireRate[13] = ("1");

        fireRate[14] = ("0.8");
        fireRate[15] = ("0.8");
        fireRate[16] = ("0.8");
        fireRate[17] = ("08");
        fireRate[18] = ("09");
        fireRate[19] = ("10");

        // Places the plane at the screen centre (x = width/2, y = -height/2) at depth -4 and makes
        // it opaque black, so the menu starts hidden until FadeOut clears it.
        black_plane.transform.position = new Vector3(Screen.width / 2, -Screen.height / 2, -4f);
        black_plane.active = true;
        black_plane.GetComponent<Renderer>().material.color = Color.black;


        //set up user interface stuff after everything all values are loaded
        //////////////////////////////////
        //setup buttons
        header1 = UIButton.create(buttonToolkit, "Header 1.png", "Header 1.png", 0, 0);
        // header1 is anchored just below the top-left corner; the following line moves it one unit
        // along forward, which changes only its depth and keeps the x and y from the anchor.
        header1.positionFromTopLeft(0.005f, 0.04f);
        header1.position = header1.position + Vector3.forward * 1; // this should position it 


        header2 = UIButton.create(buttonToolkit, "Header 2.png", "Header 2.png", 0, 0);
        header2.positionFromTopRight(0.005f, 0.04f);
        header2.position = header2.position + Vector3.forward * 1; // this should position it 

        plus2 = UIButton.create(buttonToolkit, "Plus sign.png", "Plus sign.png", 0, 0);
        plus2.Name = "plus2";
        plus2.centerize();

        // Parenting to header1 comes before positionFromCenter, so the offsets that follow are
        // measured against the header rather than the screen.
        plus2.parentUIObject = header1;
        plus2.positionFromCenter(0f, 0.422f);

        plus2.touchDownSound = SoundWhoosh;

        InApp = UIButton.create(buttonToolkit, "Game-center-hero.png", "Game-center-hero.png", 0, 0);
        InApp.Name = "InApp";
        InApp.centerize();

        // The icon is parented to header2, so positionFromLeft places it relative to that header.
        InApp.parentUIObject = header2;
        InApp.positionFromLeft(0.03f);

        InApp.touchDownSound = SoundWhoosh;
        //setup textinstance
        //setup new UI text
        text = new UIText(textToolkit, "Days_24", "Days_24.png");
        text1 = new UIText(textToolkit, "Square_30", "Square_30.png");
        text2 = new UIText(textToolkit, "Days_40Shad", "Days_40Shad.png");

        // The background image is loaded from Resources at run time, so the path must exist under
        // a Resources folder or the cast yields null and nothing is drawn.
        Splash.AddComponent<GUITexture>();
        GUITexture tex = Splash.GetComponent<GUITexture>();
        tex.texture = Resources.Load("Menu/Level Bg") as Texture;
        // The inset is 1024 by 768 and starts at minus half of each size, which centres the image
        // on the GUITexture's position.
        tex.pixelInset = new Rect(-512.0f, -384.0f, 1024.0f, 768.0f);

        //create new TextInstances

        UITextInstance coin1 = text1.addTextInstance("00,000", 0, 0, 1f, 0, Color.yellow);
        // Centre alignment keeps the counter centred on its anchor whatever digits setdigits
        // writes into it.
        coin1.alignMode = UITextAlignMode.Center;

        coin1.parentUIObject = header1;
        coin1.positionFromTopLeft(0.25f, 0.13f);
        // setdigits(3456, 5) turns the "00,000" template into "03,456"; the leading zero stays
        // grey and the other digits and the comma turn white.
        setdigits(coin1, 3456, 5);

        int cass = 62522;

        UITextInstance cash1 = text1.addTextInstance("000,000", 0, 0, 1, 0, Color.white);
        cash1.alignMode = UITextAlignMode.Center;

        cash1.parentUIObject = header1;
        cash1.positionFromTopLeft(0.25f, 0.55f);
        // 62522 with six digits becomes "062,522", which keeps the seven characters of the
        // "000,000" template.
        setdigits(cash1, cass, 6);

        UITextInstance score1 = text1.addTextInstance("000,000", 0, 0, 1, 0, Color.grey);
        score1.alignMode = UITextAlignMode.Center;

        score1.parentUIObject = header2;
        score1.positionFromTopLeft(0.25f, 0.35f);
        // 7478 with six digits becomes "007,478", with the two leading zeros grey.
        setdigits(score1, 7478, 6);

        #region
        backbutton = UIButton.create(buttonToolkit, "Back.png", "Back_pressed.png", 0, 0);
        backbutton.Name = "backbutton";
        backbutton.positionFromBottomLeft(0f, 0f);
        // Both bottom buttons share ButtonPressed2, which tells them apart only by Name, so the
        // Name strings here must match the ones it compares.
        backbutton.onTouchUpInside += ButtonPressed2;
        backbutton.touchDownSound = SoundWhoosh;

        //button next functionality
        nextbutton = UIButton.create(buttonToolkit, "Next.png", "Next_pressed.png", 0, 0, 0);
        nextbutton.Name = "nextbutton";
        nextbutton.positionFromBottomRight(0f, 0f);
        nextbutton.touchDownSound = SoundWhoosh;
        nextbutton.onTouchUpInside += ButtonPressed2;


        // text on it 

        UITextInstance text33 = text2.addTextInstance("START", 0, 0, 0.7f, 0, Color.white);
        // The label is parented to nextbutton, so it is positioned relative to the button and
        // stays on it.
        text33.alignMode = UITextAlignMode.Center;
        text33.parentUIObject = nextbutton;
        text33.positionFromCenter(-0.05f, 0.05f);
        #endregion End

        // Strip behind the six tab buttons, anchored 67% of the way down the screen.
        frameBG = buttonToolkit.addSprite("asset tab 6.png", 0, 0);
        frameBG.positionFromTopLeft(0.67f, 0f);

        //setup UIbuttons
        //Weapon Unlocker

        #region
        button = new UIButton[6];
        // weapons button
        button[0] = UIButton.create(buttonToolkit, "gun image.png", "gun image.png", 0, 0);
        // ButtonPressedforButtons compares against these Name strings to pick a tab, and the array
        // index of each button must equal the index of its layout in scrollable1.
        button[0].Name = "weapons";
        button[0].positionFromTopLeft(0.7f, 0.014f);
        button[0].onTouchUpInside += ButtonPressedforButtons;
        button[0].onTouchDown += Sounds;
        // Gap between tab buttons: 13 pixels on a 1024-wide screen, scaled with width, so a
        // 2048-wide screen gets 26.
        int space1 = 13;
        //item button
        button[1] = UIButton.create(buttonToolkit, "v2.png", "v2.png", 0, 0);
        button[1].Name = "item";
        // Each tab button's position is the previous button's position moved right by that
        // button's width plus the gap, so the six form a row in array order.
        button[1].position = button[0].position + Vector3.right * (button[0].width + space1 * Screen.width / 1024f);
        button[1].onTouchUpInside += ButtonPressedforButtons;
        button[1].onTouchDown += Sounds;

        // ammo button
        button[2] = UIButton.create(buttonToolkit, "ammo.png", "ammo.png", 0, 0);
        button[2].Name = "ammo";
        button[2].position = button[1].position + Vector3.right * (button[1].width + space1 * Screen.width / 1024f);
        button[2].onTouchUpInside += ButtonPressedforButtons;
        button[2].onTouchDown += Sounds;

        // medical
        button[3] = UIButton.create(buttonToolkit, "health.png", "health.png", 0, 0);
        button[3].Name = "medical";
        button[3].position = button[2].position + Vector3.right * (button[2].width + space1 * Screen.width / 1024f);
        button[3].onTouchUpInside += ButtonPressedforButtons;
        button[3].onTouchDown += Sounds;

        // combo
        button[4] = UIButton.create(buttonToolkit, "combo icon.png", "combo icon.png", 0, 0);
        button[4].Name = "combo";
        button[4].position = button[3].position + Vector3.right * (button[3].width + space1 * Screen.width / 1024f);
        button[4].onTouchUpInside += ButtonPressedforButtons;
        button[4].onTouchDown += Sounds;

        //cash ammo
        button[5] = UIButton.create(buttonToolkit, "v6.png", "v6.png", 0, 0);
        button[5].Name = "cash";
        button[5].position = button[4].position + Vector3.right * (button[4].width + space1 * Screen.width / 1024f);
        button[5].onTouchUpInside += ButtonPressedforButtons;
        button[5].onTouchDown += Sounds;

        // Each button is centred and then scaled almost at once, over 0.0001 s. The weapons button
        // ends at full size and the rest at 0.8, which matches the initial selected value of 0.
        button[0].autoRefreshPositionOnScaling = false;
        button[0].centerize();
        button[0].scaleTo(0.0001f, new Vector3(1f, 1f, 1f), Easing.Exponential.easeOut);

        button[1].autoRefreshPositionOnScaling = false;
        button[1].centerize();
        button[1].scaleTo(0.0001f, new Vector3(0.8f, 0.8f, 1f), Easing.Exponential.easeOut);

        button[2].autoRefreshPositionOnScaling = false;
        button[2].centerize();
        button[2].scaleTo(0.0001f, new Vector3(0.8f, 0.8f, 1f), Easing.Exponential.easeOut);

        button[3].autoRefreshPositionOnScaling = false;
        button[3].centerize();
        button[3].scaleTo(0.0001f, new Vector3(0.8f, 0.8f, 1f), Easing.Exponential.easeOut);

        button[4].autoRefreshPositionOnScaling = false;
        button[4].centerize();
        button[4].scaleTo(0.0001f, new Vector3(0.8f, 0.8f, 1f), Easing.Exponential.easeOut);

        button[5].autoRefreshPositionOnScaling = false;
        button[5].centerize();
        button[5].scaleTo(0.0001f, new Vector3(0.8f, 0.8f, 1f), Easing.Exponential.easeOut);

        //Slider
        frame = buttonToolkit.addSprite("Slider6.png", 0, 0);
        frame.centerize();
        // Copied after button[0] has been centred, so the frame starts centred on the weapons tab.
        frame.position = button[0].position;
        #endregion End


        // Index i of this array belongs to tab button i; selected indexes both arrays.
        scrollable1 = new UIScrollableHorizontalLayout[6];

        // Both sizes scale with UI.scaleFactor. The first argument to setSize is based on the
        // screen width and the second on 324.
        int width1 = 324 * UI.scaleFactor;
        int height1 = Screen.width * UI.scaleFactor;

        scrollable1[0] = new UIScrollableHorizontalLayout(0);
        scrollable1[0].setSize(height1, width1);
        scrollable1[0].positionFromTopLeft(0.181f, 0);
        scrollable1[0].pagingEnabled = true;
        // Layout 0 stays at its anchored position because weapons is the tab selected at start;
        // scrollable0_func must run after pagingEnabled is set and after the data tables are
        // filled.
        scrollable0_func();

        scrollable1[1] = new UIScrollableHorizontalLayout(0);
        scrollable1[1].setSize(height1, width1);
        scrollable1[1].positionFromTopLeft(0.181f, 0);
        scrollable1[1].pagingEnabled = true;
        scrollable1_func();
        // Layouts 1 to 5 are filled first and then moved 10000 units right, out of view. Each
        // later hide adds 10000 and each show subtracts it, so the moves must stay paired for
        // every layout to return to its place.
        scrollable1[1].position = scrollable1[1].position + Vector3.right * 10000;


        scrollable1[2] = new UIScrollableHorizontalLayout(0);
        scrollable1[2].setSize(height1, width1);
        scrollable1[2].positionFromTopLeft(0.181f, 0);
        scrollable1[2].pagingEnabled = true;
        scrollable2_func();
        scrollable1[2].position = scrollable1[2].position + Vector3.right * 10000;

        scrollable1[3] = new UIScrollableHorizontalLayout(0);
        scrollable1[3].setSize(height1, width1);
        scrollable1[3].positionFromTopLeft(0.181f, 0);
        scrollable1[3].pagingEnabled = true;
        scrollable3_func();
        scrollable1[3].position = scrollable1[3].position + Vector3.right * 10000;

        scrollable1[4] = new UIScrollableHorizontalLayout(0);
        scrollable1[4].setSize(height1, width1);
        scrollable1[4].positionFromTopLeft(0.181f, 0);
        scrollable1[4].pagingEnabled = true;
        scrollable4_func();
        scrollable1[4].position = scrollable1[4].position + Vector3.right * 10000;

        scrollable1[5] = new UIScrollableHorizontalLayout(0);
        scrollable1[5].setSize(height1, width1);
        scrollable1[5].positionFromTopLeft(0.181f, 0);
        scrollable1[5].pagingEnabled = true;
        scrollable5_func();
        scrollable1[5].position = scrollable1[5].position + Vector3.right * 10000;

        NameBG = buttonToolkit.addSprite("text head.png", 0, 0, -1);
        NameBG.centerize();

        line2 = buttonToolkit.addSprite("tab h border.png", 0, 0, -1);
        // Scales the border horizontally by Screen.width divided by the sprite's width, so it
        // spans the full screen width.
        line2.scale = new Vector3(Screen.width / line2.width, 1, 1);
        line2.positionFromTopLeft(0.175f, 0);

        // The title plate sits above line2, raised by its height divided by 2.2, and is centred
        // horizontally on the screen.
        NameBG.position = line2.position + Vector3.up * NameBG.height / 2.2f + Vector3.right * (float)Screen.width / 2;

        NAME1 = text2.addTextInstance("WEAPONS", 0, 0, 1, -1);
        NAME1.alignMode = UITextAlignMode.Center;
        NAME1.parentUIObject = NameBG;
        NAME1.positionFromCenter(-0.1f, 0);

        line3 = buttonToolkit.addSprite("tab h border.png", 0, 0, -1);
        line3.scale = new Vector3(Screen.width / line3.width, 1, 1);
        // Lower border placed 324 units below the upper one; it takes no scale factor, unlike the
        // layout size set above.
        line3.position = line2.position + Vector3.down * 324;

        // playsound waits 0.5 s and then schedules EnableTouch 0.5 s later, so touch returns about
        // one second after Start, while the two-second FadeOut is still running.
        Invoke("playsound", 0.5f);

       //fade in
       StartCoroutine("FadeOut");
    }

    /// <summary>
    /// Writes a zero-padded, comma-grouped number into an existing text instance in two steps.
    /// First it colours the sprites: everything is grey, then the significant digits and the commas
    /// between them turn white from the right. Then it builds the string from maxdigit digits and
    /// assigns it as the new text. Digits above maxdigit are dropped from the string, and a casshh
    /// of 0 gives an all-zero string with nothing turned white.
    /// </summary>
    public void setdigits(UITextInstance number2, int casshh, int maxdigit = 7)
    {
        // Starts at the rightmost character sprite and walks left, so it follows the string laid
        // out by the template.
        int number = number2.textSprites.Count - 1;
        int count = 0;
        int cassh99 = casshh;
        // Dark grey is the base colour; only the significant part of the number is set to white
        // afterwards.
        number2.setColorForAllLetters(new Color(0.2f, 0.2f, 0.2f));

        // For 3456 in "00,000" (indexes 0 to 5), digits 6, 5 and 4 whiten indexes 5, 4 and 3. The
        // comma at index 2 turns white because more digits remain, then digit 3 whitens index 1,
        // and index 0 stays grey.
        while (cassh99 > 0)
        {
            number2.textSpriteAtIndex(number--).color = new Color(1, 1, 1);
            count++;
            cassh99 = cassh99 / 10;

            // After every third digit the next sprite to the left is a comma, but it is whitened
            // only if more digits follow, so no leading comma turns white.
            if (count % 3 == 0)
            {
                if (cassh99 > 0)
                {
                    number2.textSpriteAtIndex(number--).color = new Color(1, 1, 1);
                }
            }
        }//end-while-loop-1

        // Second step: left counts the digit slots still to fill, and boll records whether a group
        // has already been written, so commas go only between groups.
        int cassh00 = casshh;
        string sss = string.Empty;
        int left = maxdigit;
        int shift = 0;
        bool boll = false;

        while (left > 0)
        {
            // shift keeps the size of the final partial group (1 or 2 digits) for the case where
            // fewer than three slots remain.
            shift = left % 3;
            left = left - 3;

            // A full three-digit group fits. For 62522 with six slots: the first pass writes
            // "522", the second writes "062", giving "062,522" with left at 0.
            if (left >= 0)
            {
                int diso = (cassh00) % 1000;
                if (!boll)
                {
                    sss = string.Format("{0:000}", diso) + sss;
                }
                else
                {
                    sss = string.Format("{0:000}", diso) + "," + sss;
                }
                // Moving three digits to the right exposes the next group for the following pass.
                cassh00 = cassh00 / 1000;
                boll = true;
            }
            else if (shift > 1)
            {
                // Only two slots are left, so the value is cut to two digits: 3 from 3456 with
                // five slots becomes "03", which gives "03,456".
                int diso = (cassh00) % 100;
                if (!boll)
                {
                    sss = string.Format("{0:00}", diso) + sss;
                }
                else
                {
                    sss = string.Format("{0:00}", diso) + "," + sss;
                }

                // left is already negative here, so the loop stops after this pass and the
                // division only clears the value.
                cassh00 = cassh00 / 1000;
                boll = true;
            }
            else if (shift > 0)
            {
                // One slot is left: with four slots, 7478 gives "478" and then "7", producing
                // "7,478".
                int diso = (cassh00) % 10;
                if (!boll)
                {
                    sss = string.Format("{0:0}", diso) + sss;
                }
                else
                {
                    sss = string.Format("{0:0}", diso) + "," + sss;
                }
                cassh00 = cassh00 / 1000;
                boll = true;
            }

        }
        // Replaces the template text with the padded string.
        number2.text = sss;
    }

    /// <summary>
    /// Does nothing but schedule EnableTouch; it is the first half of the delay that Start sets up.
    /// </summary>
    public void playsound()
    {
        Invoke("EnableTouch", 0.5f);
    }

    public void EnableTouch()
    {
        // Reverses the switch made in Awake, so toolkit buttons respond to touches again.
        UIToolkit.isTouchActive = true;
    }

    public void Sounds(UIButton test)
    {
        // Bound to onTouchDown of all six tab buttons, so the click plays on press, before the
        // touch-up that changes the tab.
        GetComponent<AudioSource>().PlayOneShot(SoundClick);
    }

    /// <summary>
    /// Scrollable creaetion
    /// </summary>
    public void scrollable0_func()
    {
        // Layout calculation is suspended while the pages and their contents are added, and
        // resumed by endUpdates at the end.
        scrollable1[0].beginUpdates();
        net11 = new UISprite[20];

        //sprites
        for (int i = 0; i < 20; i++)
        {
            // Page backgrounds come from UI.firstToolkit. Each is moved down half its height and
            // two units toward the camera, and only these page sprites are added to the layout as
            // children.
            net11[i] = UI.firstToolkit.addSprite("loop tab.png", 0, 0);
            net11[i].position = net11[i].position +
            Vector3.down * (net11[i].height / 2) - Vector3.forward * 2;
            scrollable1[0].addChild(net11[i]);
        }


        // One page is one card wide, so paging snaps the view a single card at a time.
        scrollable1[0].pageWidth = net11[0].width;

        for (int i = 0; i < 20; i++)
        {
            // Only the card whose index equals WeaponNo (8) gets the badge, tilted 15 degrees
            // about the view axis.
            if (i == WeaponNo)
            {
                //reccomended weap
                UISprite warning1 = buttonToolkit.addSprite("recommended.png", 0, 0, -1);
                warning1.parentUIObject = net11[i];
                warning1.positionFromTopLeft(0.3f, 0.08f);
                warning1.eulerAngles = Vector3.forward * 15f;
            }

            //gun buy button
            buy1 = UIButton.create(buttonToolkit, "buy.png", "Buy button grey.png", 0, 0, -1);
            // Buttons are named buy0 to buy19 by card index; the buy1 field keeps only the last
            // one created.
            buy1.Name = "buy" + i;
            buy1.parentUIObject = net11[i];
            buy1.positionFromBottomRight(0.120f, 0.040f);
            buy1.onTouchUpInside += buyPressed;

            UITextInstance text11 = text2.addTextInstance("BUY", 0, 0, 1f, -3);
            // The label is centred on the buy button first and then attached to the card, so it
            // moves with the card's page.
            text11.parentUIObject = buy1;
            text11.positionFromCenter(-0.1f, 0);

            //gun picture
            text11.parentUIObject = net11[i];
            // Gun pictures are looked up by position: card 0 uses "1.png" and card 19 uses
            // "20.png", so 20 numbered images must exist.
            gun1 = buttonToolkit.addSprite((i + 1) + ".png", 0, 0, -1);
            gun1.parentUIObject = net11[i];
            gun1.positionFromCenter(-0.1f, 0);

            gunsInfo = buttonToolkit.addSprite("Content box.png", 0, 0, -1);
            gunsInfo.parentUIObject = net11[i];
            gunsInfo.positionFromBottomLeft(0f, 0.025f);

            UITextInstance text00 = text.addTextInstance("ACCURACY", 0, 0, 0.7f, -3);
            // Stat labels are placed relative to the info box and then attached to the card, so
            // they scroll with the page.
            text00.parentUIObject = gunsInfo;
            text00.positionFromTopLeft(0.07f, 0.08f);
            text00.parentUIObject = net11[i];

            UITextInstance text01 = text.addTextInstance("DAMAGE", 0, 0, 0.7f, -3);
            text01.parentUIObject = gunsInfo;
            text01.positionFromTopLeft(0.29f, 0.080f);
            text01.parentUIObject = net11[i];

            UITextInstance text02 = text.addTextInstance("CLIP SIZE", 0, 0, 0.7f, -3);
            text02.parentUIObject = gunsInfo;
            text02.positionFromTopLeft(0.51f, 0.080f);
            text02.parentUIObject = net11[i];

            UITextInstance text04 = text.addTextInstance("FIRE RATE", 0, 0, 0.7f, -3);
            text04.parentUIObject = gunsInfo;
            text04.positionFromTopLeft(0.73f, 0.080f);
            text04.parentUIObject = net11[i];

            //Money sign for all gun costs
            UISprite moneySTuff = buttonToolkit.addSprite("Cash icon.png", 0, 0, -1);
            moneySTuff.parentUIObject = net11[i];
            moneySTuff.positionFromTopRight(0.01f, 0.165f);

            // Price text for card i comes from prices[i], on the right beside the cash icon.
            UITextInstance Price = text.addTextInstance(prices[i], 0, 0, 1f, -1);
            Price.alignMode = UITextAlignMode.Center;
            Price.parentUIObject = net11[i];
            Price.positionFromTopRight(0.015f, 0.015f);


            // Values share the vertical fractions of their labels (0.07, 0.29, 0.51, 0.73), but
            // they are anchored from the right of the info box, which puts them in a column
            // opposite the labels.
            UITextInstance textInstanceaccu = text.addTextInstance(accuracy[i], 0, 0, 0.7f, -3);
            textInstanceaccu.alignMode = UITextAlignMode.Center;
            textInstanceaccu.parentUIObject = gunsInfo;
            textInstanceaccu.positionFromTopRight(0.07f, 0.08f);
            textInstanceaccu.parentUIObject = net11[i];


            UITextInstance textInstancedamage = text.addTextInstance(damage[i], 0, 0, 0.7f, -3);
            textInstancedamage.alignMode = UITextAlignMode.Center;
            textInstancedamage.parentUIObject = gunsInfo;
            textInstancedamage.positionFromTopRight(0.29f, 0.080f);
            textInstancedamage.parentUIObject = net11[i];


            UITextInstance textInstanceclip = text.addTextInstance(ClipSize[i], 0, 0, 0.7f, -3);
            textInstanceclip.alignMode = UITextAlignMode.Center;
            textInstanceclip.parentUIObject = gunsInfo;
            textInstanceclip.positionFromTopRight(0.51f, 0.080f);
            textInstanceclip.parentUIObject = net11[i];


            UITextInstance textInstancefireRate = text.addTextInstance(fireRate[i], 0, 0, 0.7f, -3);
            textInstancefireRate.alignMode = UITextAlignMode.Center;
            textInstancefireRate.parentUIObject = gunsInfo;
            textInstancefireRate.positionFromTopRight(0.730f, 0.080f);
            textInstancefireRate.parentUIObject = net11[i];


            UITextInstance textInstanceName = text.addTextInstance(names[i], 0, 0, 1f, -1);
            textInstanceName.alignMode = UITextAlignMode.Center;
            textInstanceName.parentUIObject = net11[i];
            textInstanceName.positionFromTopLeft(0.015f, 0.015f);

            // A vertical border is drawn at each card's position, marking its left edge.
            line1 = buttonToolkit.addSprite("tab v border.png", 0, 0);
            line1.position = net11[i].position;
            line1.parentUIObject = net11[i];
        }



        // One extra border closes the right edge of the last card.
        line1 = buttonToolkit.addSprite("tab v border.png", 0, 0, -3);
        line1.parentUIObject = net11[net11.Length - 1];
        line1.positionFromRight(0f);
        scrollable1[0].endUpdates();
        scrollable1[0].endUpdates();

        // Scrolls to the recommended card at start. For a middle index it moves left by WeaponNo
        // page widths: with a page width of 400, WeaponNo 8 scrolls to -3200. Index 0 needs no
        // scroll.
        if (WeaponNo > 0 && WeaponNo < net11.Length - 1)
        {
            scrollable1[0].scrollTo(-(int)(WeaponNo * scrollable1[0].pageWidth), true);
        }
        else if (WeaponNo == net11.Length - 1)
        {
            // For the last card the offset is reduced by half the spare width, (layout width -
            // page width) / 2.
            scrollable1[0].scrollTo((int)-(WeaponNo * scrollable1[0].pageWidth - (scrollable1[0].width - scrollable1[0].pageWidth) / 2f), true);
        }

    }

    public void scrollable1_func()
    {
        scrollable1[1].beginUpdates();
        // The five other layouts each hold three cards built the same way, with only the per-card
        // picture differing.
        net21 = new UISprite[3];

        //sprites
        for (int i = 0; i < 3; i++)
        {
            net21[i] = UI.firstToolkit.addSprite("loop tab.png", 0, 0);
            net21[i].position = net21[i].position +
            Vector3.down * (net21[i].height / 2) - Vector3.forward * 2;
            scrollable1[1].addChild(net21[i]);
        }
        scrollable1[1].pageWidth = net21[0].width;

        for (int i = 0; i < 3; i++)
        {
            //gun buy button
            buy1 = UIButton.create(buttonToolkit, "buy.png", "Buy button grey.png", 0, 0, -1);
            buy1.Name = "buy" + i;
            buy1.parentUIObject = net21[i];
            buy1.positionFromBottomRight(0.120f, 0.040f);

            UITextInstance text11 = text2.addTextInstance("BUY", 0, 0, 1f, -3);
            text11.parentUIObject = buy1;
            text11.positionFromCenter(-0.1f, 0);

            text11.parentUIObject = net21[i];
            line1 = buttonToolkit.addSprite("tab v border.png", 0, 0);
            line1.position = net21[i].position;
            line1.parentUIObject = net21[i];

        }

        line1 = buttonToolkit.addSprite("tab v border.png", 0, 0, -3);
        line1.parentUIObject = net21[net21.Length - 1];
        line1.positionFromRight(0f);
        scrollable1[1].endUpdates();
        scrollable1[1].endUpdates();

        // Every three-card layout is scrolled to the same fixed offset once it has been built.
        scrollable1[1].scrollTo(-726, true);
    }

    public void scrollable2_func()
    {
        scrollable1[2].beginUpdates();
        net31 = new UISprite[3];

        //sprites
        for (int i = 0; i < 3; i++)
        {
            net31[i] = UI.firstToolkit.addSprite("loop tab.png", 0, 0);
            net31[i].position = net31[i].position +
            Vector3.down * (net31[i].height / 2) - Vector3.forward * 2;
            scrollable1[2].addChild(net31[i]);
        }
        scrollable1[2].pageWidth = net31[0].width;

        for (int i = 0; i < 3; i++)
        {
            //gun buy button
            buy1 = UIButton.create(buttonToolkit, "buy.png", "Buy button grey.png", 0, 0, -1);
            buy1.Name = "buy" + i;
            buy1.parentUIObject = net31[i];
            buy1.positionFromBottomRight(0.12f, 0.04f);

            UITextInstance text11 = text2.addTextInstance("BUY", 0, 0, 1f, -3);
            text11.parentUIObject = buy1;
            text11.positionFromCenter(-0.1f, 0);
            text11.parentUIObject = net31[i];

            // Ammo pictures are looked up by card, "1ammo.png" to "3ammo.png", and placed a
            // quarter of the card's width right and a tenth of its height down.
            item1 = buttonToolkit.addSprite((i + 1) + "ammo.png", 0, 0);
            item1.position = net31[i].position + Vector3.right * (net31[i].width / 4) - Vector3.up * (net31[i].height / 10) - Vector3.forward * 2;
            item1.parentUIObject = net31[i];

            line1 = buttonToolkit.addSprite("tab v border.png", 0, 0);
            line1.position = net31[i].position;
            line1.parentUIObject = net31[i];

        }

        line1 = buttonToolkit.addSprite("tab v border.png", 0, 0, -3);
        line1.parentUIObject = net31[net31.Length - 1];
        line1.positionFromRight(0f);
        scrollable1[2].endUpdates();
        scrollable1[2].endUpdates();

        scrollable1[2].scrollTo(-726, true);
    }

    public void scrollable3_func()
    {
        scrollable1[3].beginUpdates();
        net41 = new UISprite[3];

        //sprites
        for (int i = 0; i < 3; i++)
        {
            // Layouts 3 to 5 take their page sprites from buttonToolkit, while layouts 0 to 2 use
            // UI.firstToolkit.
            net41[i] = buttonToolkit.addSprite("loop tab.png", 0, 0);
            net41[i].position = net41[i].position +
            Vector3.down * (net41[i].height / 2) - Vector3.forward * 2;
            scrollable1[3].addChild(net41[i]);
        }
        scrollable1[3].pageWidth = net41[0].width;

        for (int i = 0; i < 3; i++)
        {
            //gun buy button
            buy1 = UIButton.create(buttonToolkit, "buy.png", "Buy button grey.png", 0, 0, -1);
            buy1.Name = "buy" + i;
            buy1.parentUIObject = net41[i];
            buy1.positionFromBottomRight(0.12f, 0.04f);

            UITextInstance text11 = text2.addTextInstance("BUY", 0, 0, 1f, -3);
            text11.parentUIObject = buy1;
            text11.positionFromCenter(-0.1f, 0);
            text11.parentUIObject = net41[i];

            line1 = buttonToolkit.addSprite("tab v border.png", 0, 0);
            line1.position = net41[i].position;
            line1.parentUIObject = net41[i];

        }

        line1 = buttonToolkit.addSprite("tab v border.png", 0, 0, -3);
        line1.parentUIObject = net41[net41.Length - 1];
        line1.positionFromRight(0f);
        scrollable1[3].endUpdates();
        scrollable1[3].endUpdates();

        scrollable1[3].scrollTo(-726, true);
    }

    public void scrollable4_func()
    {
        scrollable1[4].beginUpdates();
        net51 = new UISprite[3];

        //sprites
        for (int i = 0; i < 3; i++)
        {
            net51[i] = buttonToolkit.addSprite("loop tab.png", 0, 0);
            net51[i].position = net51[i].position +
            Vector3.down * (net51[i].height / 2) - Vector3.forward * 2;
            scrollable1[4].addChild(net51[i]);
        }
        scrollable1[4].pageWidth = net51[0].width;

        for (int i = 0; i < 3; i++)
        {
            //gun buy button
            buy1 = UIButton.create(buttonToolkit, "buy.png", "Buy button grey.png", 0, 0, -1);
            buy1.Name = "buy" + i;
            buy1.parentUIObject = net51[i];
            buy1.positionFromBottomRight(0.120f, 0.040f);

            UITextInstance text11 = text2.addTextInstance("BUY", 0, 0, 1f, -3);
            text11.parentUIObject = buy1;
            text11.positionFromCenter(-0.1f, 0);

            text11.parentUIObject = net51[i];

            // Combo cards stack a background and item sprites at offsets that are fractions of the
            // card's width and height.
            combo1 = UI.firstToolkit.addSprite("combo bg 2.png", 0, 0);
            combo1.position = net51[i].position + Vector3.right * (net51[i].width / 3.3f) - Vector3.up * (net51[i].height / 5.5f) - Vector3.forward * 2;
            combo1.parentUIObject = net51[i];

            item1 = buttonToolkit.addSprite("item3Big.png", 0, 0);
            item1.position = net51[i].position + Vector3.right * (net51[i].width / 4.7f) - Vector3.up * (net51[i].height / 4.1f) - Vector3.forward * 2;
            item1.parentUIObject = net51[i];

            item20 = buttonToolkit.addSprite("item1Big.png", 0, 0);
            item20.position = net51[0].position + Vector3.right * (net51[0].width / 1.7f) - Vector3.up * (net51[0].height / 4.2f) - Vector3.forward * 2;
            item20.parentUIObject = net51[0];

            item21 = buttonToolkit.addSprite("item1Big.png", 0, 0);
            item21.position = net51[1].position + Vector3.right * (net51[1].width / 1.7f) - Vector3.up * (net51[1].height / 4.2f) - Vector3.forward * 2;
            item21.parentUIObject = net51[1];

            item30 = buttonToolkit.addSprite("item2Big.png", 0, 0);
            item30.position = net41[0].position + Vector3.right * (net51[0].width / 2.5f) - Vector3.up * (net51[0].height / 1.7f) - Vector3.forward * 2;
            item30.parentUIObject = net51[0];

            item31 = buttonToolkit.addSprite("item2Big.png", 0, 0);
            item31.position = net51[2].position + Vector3.right * (net51[2].width / 1.7f) - Vector3.up * (net51[2].height / 4.2f) - Vector3.forward * 2;
            item31.parentUIObject = net51[2];

            line1 = buttonToolkit.addSprite("tab v border.png", 0, 0);
            line1.position = net51[i].position;
            line1.parentUIObject = net51[i];

        }

        line1 = buttonToolkit.addSprite("tab v border.png", 0, 0, -3);
        line1.parentUIObject = net51[net51.Length - 1];
        line1.positionFromRight(0f);
        scrollable1[4].endUpdates();
        scrollable1[4].endUpdates();

        scrollable1[4].scrollTo(-726, true);
    }

    public void scrollable5_func()
    {
        scrollable1[5].beginUpdates();
        net61 = new UISprite[3];

        //sprites
        for (int i = 0; i < 3; i++)
        {
            net61[i] = buttonToolkit.addSprite("loop tab.png", 0, 0);
            net61[i].position = net61[i].position +
            Vector3.down * (net61[i].height / 2) - Vector3.forward * 2;
            scrollable1[5].addChild(net61[i]);
        }
        scrollable1[5].pageWidth = net61[0].width;

        for (int i = 0; i < 3; i++)
        {
            //gun buy button
            buy1 = UIButton.create(buttonToolkit, "buy.png", "Buy button grey.png", 0, 0, -1);
            buy1.Name = "buy" + i;
            buy1.parentUIObject = net61[i];
            buy1.positionFromBottomRight(0.120f, 0.040f);

            UITextInstance text11 = text2.addTextInstance("BUY", 0, 0, 1f, -3);
            text11.parentUIObject = buy1;
            text11.positionFromCenter(-0.1f, 0);
            text11.parentUIObject = net61[i];

            // Cash pictures are looked up by card, "1Cash.png" to "3Cash.png", and centred on the
            // card.
            cash1 = buttonToolkit.addSprite((i + 1) + "Cash.png", 0, 0, -1);
            cash1.parentUIObject = net61[i];
            cash1.positionCenter();
            line1 = buttonToolkit.addSprite("tab v border.png", 0, 0);
            line1.position = net61[i].position;
            line1.parentUIObject = net61[i];

        }

        line1 = buttonToolkit.addSprite("tab v border.png", 0, 0, -3);
        line1.parentUIObject = net61[net61.Length - 1];
        line1.positionFromRight(0f);
        scrollable1[5].endUpdates();
        scrollable1[5].endUpdates();

        scrollable1[5].scrollTo(-726, true);
    }

    //buttons
    public void ButtonPressedforButtons(UIButton sender)
    {
        if (sender.Name == "buy")
        {

        }

        // Each tab branch sets the title. Only if the tab is not already selected does it shrink
        // the old tab button to 0.8, slide the frame over, move the old layout out by 10000 and
        // the new one back in, and update selected.
        if (sender.Name == "weapons")
        {
            NAME1.text = "WEAPONS";
            // A repeated tap on the current tab skips the swap, so the 10000-unit moves stay
            // paired and no layout is moved twice.
            if (selected != 0)
            {
                button[selected].scaleTo(0.5f, new Vector3(0.8f, 0.8f, 1f), Easing.Exponential.easeOut);
                frame.positionTo(1f, sender.position, Easing.Exponential.easeOut);
                // The outgoing layout is moved to the parked position and the incoming one returns
                // by the same distance, so exactly one layout is on screen.
                scrollable1[selected].position = scrollable1[selected].position + Vector3.right * 10000;
                scrollable1[0].position = scrollable1[0].position - Vector3.right * 10000;
                selected = 0;
            }
        }
        else if (sender.Name == "item")
        {
            NAME1.text = "DRON SUPPORT";
            if (selected != 1)
            {
                button[selected].scaleTo(0.5f, new Vector3(0.8f, 0.8f, 1f), Easing.Exponential.easeOut);
                frame.positionTo(1f, sender.position, Easing.Exponential.easeOut);
                scrollable1[selected].position = scrollable1[selected].position + Vector3.right * 10000;
                scrollable1[1].position = scrollable1[1].position - Vector3.right * 10000;
                selected = 1;
            }
        }
        else if (sender.Name == "ammo")
        {
            NAME1.text = "AMMO";
            if (selected != 2)
            {
                button[selected].scaleTo(0.5f, new Vector3(0.8f, 0.8f, 1f), Easing.Exponential.easeOut);
                frame.positionTo(1f, sender.position, Easing.Exponential.easeOut);
                scrollable1[selected].position = scrollable1[selected].position + Vector3.right * 10000;
                scrollable1[2].position = scrollable1[2].position - Vector3.right * 10000;
                selected = 2;
            }
        }
        else if (sender.Name == "medical")
        {
            NAME1.text = "MEDICAL";
            if (selected != 3)
            {
                button[selected].scaleTo(0.5f, new Vector3(0.8f, 0.8f, 1f), Easing.Exponential.easeOut);
                frame.positionTo(1f, sender.position, Easing.Exponential.easeOut);
                scrollable1[selected].position = scrollable1[selected].position + Vector3.right * 10000;
                scrollable1[3].position = scrollable1[3].position - Vector3.right * 10000;
                selected = 3;
            }
        }
        else if (sender.Name == "combo")
        {
            NAME1.text = "COMBO";
            if (selected != 4)
            {
                button[selected].scaleTo(0.5f, new Vector3(0.8f, 0.8f, 1f), Easing.Exponential.easeOut);
                frame.positionTo(1f, sender.position, Easing.Exponential.easeOut);
                scrollable1[selected].position = scrollable1[selected].position + Vector3.right * 10000;
                scrollable1[4].position = scrollable1[4].position - Vector3.right * 10000;
                selected = 4;
            }
        }
        else if (sender.Name == "cash")
        {
            NAME1.text = "CASH";
            if (selected != 5)
            {
                button[selected].scaleTo(0.5f, new Vector3(0.8f, 0.8f, 1f), Easing.Exponential.easeOut);
                frame.positionTo(1f, sender.position, Easing.Exponential.easeOut);
                scrollable1[selected].position = scrollable1[selected].position + Vector3.right * 10000;
                scrollable1[5].position = scrollable1[5].position - Vector3.right * 10000;
                selected = 5;
            }
        }

        // Runs after every tab tap and brings the selected tab back to full size, the counterpart
        // of the 0.8 applied to the previous one.
        button[selected].scaleTo(0.5f, new Vector3(1f, 1f, 1f), Easing.Exponential.easeOut);
    }

    public void ButtonUnPressedforButtons(UIButton test)
    {

    }

    //MAIN MENU LEVEL LOADING FUNCTIONALITY///
    //if back = false, level is loaded
    //if back = true, then main menu.
    private void ButtonPressed2(UIButton test)
    {
        // The button's Name picks the flag; a name that matches neither case leaves backorstart at
        // its previous value, which starts as false.
        if (test.Name.Equals("nextbutton"))
        {
            backorstart = false;

        }
        else if (test.Name.Equals("backbutton"))
        {
            backorstart = true;
        }		

        //fade in
        StartCoroutine("FadeIn");
    }

    public void buyPressed(UIButton test)
    {

    }


    //Loads MenuLevel
    #region
    private void loadScene()
    {
        //if boolen
        if (backorstart == true)
        {
            // The back path returns to the "Menu2" scene.
            Application.LoadLevel("Menu2");
        }

        //else if boolean
        else
        {
            // The start path loads the "env_loading" scene.
            Application.LoadLevel("env_loading");
        }
    }
    #endregion


    //stock coroutines
    private IEnumerator FadeOut()

    {
        // Starts fully opaque, matching the black plane set up in Start, and fades to clear.
        float alpha = 1f;
        while (alpha > 0f)
        {
            black_plane.GetComponent<Renderer>().material.color = new Color(0f, 0f, 0f, alpha);

            // Removing half a frame's time each frame makes the fade last about two seconds.
            alpha -= Time.deltaTime / 2;
            yield return null;
        }

        // The last loop pass can leave a small positive alpha, so full transparency is set once
        // the loop ends.
        black_plane.GetComponent<Renderer>().material.color = new Color(0f, 0f, 0f, 0f);
    }//end coroutine


    private IEnumerator FadeIn()
    {
        // Fades the plane from clear to opaque black and only then changes scene, so the switch
        // happens behind a black screen.
        float alpha = 0f;

        while (alpha < 1f)
        {
            black_plane.GetComponent<Renderer>().material.color = new Color(0f, 0f, 0f, alpha);
            // Adding the whole frame time makes this fade about one second, twice as fast as
            // FadeOut.
            alpha += Time.deltaTime;
            yield return null;
        }

        black_plane.GetComponent<Renderer>().material.color = new Color(0f, 0f, 0f, 1f);

        // Called only after the plane is fully black; backorstart, set by ButtonPressed2, decides
        // which scene loads.
        loadScene();

    }//end coroutine

    void LateUpdate()
    {

    }

    void Update()
    {

    }


}//end menu3
