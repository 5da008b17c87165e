/*
 * Shows an offer popup built at runtime from UIToolkit sprites, text and buttons. Start draws the
 * dimmed backdrop, frame, title and sale badge. hideGameObject then picks a three-tile pack, a
 * two-tile pack or an item layout from GlobalScript.putp and pkId. The item layout runs
 * createWindow, getWeaponDetails, the stat rows, getWeaponWindowData and AddWeapon in that order,
 * and each step reads what the earlier steps set. Start and Update set the outside-touch flag on
 * other scene toolkits while the popup lives, and OnDestroy clears it. Pack buys go to
 * InAppPurchases; item buys go to StoreItemsLanlerio, which answers through refreshButtonStatus.
 */
using UnityEngine;

public class OffersPopUp : MonoBehaviour
{
    /// <summary>
    /// Set at the start of Start and set back to null in OnDestroy, so other code can test through
    /// this static whether the popup is open.
    /// </summary>
    public static OffersPopUp instance;

    /// <summary>
    /// Toolkit1 carries the buy and cancel buttons and textToolkit backs both fonts. Toolkit1 and
    /// commonToolkit are the two toolkits whose outside-touch flag Start and Update handle apart
    /// from every other toolkit in the scene.
    /// </summary>
    public UIToolkit Toolkit1;
    public UIToolkit textToolkit;
    public UIToolkit commonToolkit;
    public UIToolkit offersToolkit;

    /// <summary>
    /// Size and placement factors for the stat progress bars, chosen per device in Start and read
    /// when weaponOfferWindow builds the rows. Devices not listed in Start's switches keep 1, 1 and
    /// 0. For example, IpadRetina gives a bar offset of 0.11 * 0.7 = 0.077 from the bottom of its
    /// row.
    /// </summary>
    float barScaleFactor = 1f;
    float barPosFactorX = 1f;
    float barPosFactorY;
    /// <summary>
    /// Number of stat rows built and the length of each per-stat array; it matches the five keys in
    /// stats and the five columns of itemPropertiesMaxValues.
    /// </summary>
    int totalItems = 5;

    /// <summary>
    /// Level shown in the item header, GlobalScript.itNo doubled in getWeaponWindowData. It is also
    /// the numeric suffix of the stats file name, so itNo 3 gives level 6 and, for a bow, the file
    /// "B6".
    /// </summary>
    int currentLevelWeapon;
    public int screen;
    string weapontypeName;
    string weapontypeValue;
    string weaponName;
    string coinPack;
    string gemPack;
    string coinsAmount;
    string gemsAmount;
    string totalPrice;
    string coinsImage;
    string gemsImage;
    string weaponImage;
    string descriptionText;
    string weaponDescription;
    UIText text1;
    UIText text3;
    UISprite horizontalLine;
    UISprite horizontalLine1;
    UISprite horizontalLine2;
    UISprite leaderBoardBackground;
    UISprite boxFrame;
    UISprite leaderBoardBackground2;
    UITextInstance screenName;
    string disCountPrice;
    UITextInstance gunNameText;
    UITextInstance guntext;
    UITextInstance guncounttext;
    UITextInstance buyButtonName2;
    UITextInstance discountText;
    UITextInstance cancelButtonName2;
    UITextInstance originalValueWeapon;
    UITextInstance discountValueWeapon;

    /// <summary>
    /// Category label for the item header, indexed by currentItem in getWeaponWindowData.
    /// </summary>
    string[] weaponTypes = new string[] { "BOW", "ARMOUR", "SPEAR", "CATAPULT" };
    int currentWeapon;
    int currentWeaponNumber;
    /// <summary>
    /// JSON keys read by getItemProperties, in this order. Index i here lines up with
    /// weaponValues[i], the i-th label in the name tables and column i of itemPropertiesMaxValues.
    /// </summary>
    static string[] stats = new string[5]
{ "FirePower", "ReloadTime", "QuiverSize", "VisionTime", "Health" };
    /// <summary>
    /// Row labels returned by getItemName when currentItem is 0 or 1.
    /// </summary>
    string[] statsSName = new string[5]
  {
    "FIRE POWER",
    "RELOAD RATE",
    "QUIVER SIZE",
    "DIVINE VISION",
    "HEALTH"
  };
    /// <summary>
    /// Row labels for currentItem 5. Only the first two are non-empty, which matches the two rows
    /// RefreshProgressBars shows for that item.
    /// </summary>
    string[] statsSquadName = new string[5]
   {
    "FIRE POWER",
    "HEALTH",
    string.Empty,
    string.Empty,
    string.Empty
   };
    /// <summary>
    /// Row labels for currentItem 2, 3 and 4; only index 2 differs from statsSName.
    /// </summary>
    string[] statsSNameSpear = new string[5]
  {
    "FIRE POWER",
    "RELOAD RATE",
    "ACCURACY",
    "DIVINE VISION",
    "HEALTH"
  };
    /// <summary>
    /// Bow models are instantiated at this transform's position and rotation before being
    /// reparented; the other model types do not read it.
    /// </summary>
    public Transform centerpoint;
    /// <summary>
    /// Denominators for the stat bars. The row is currentItem, the same index used for filenames,
    /// and the column is the stat index from stats. A bar shows the value divided by this maximum,
    /// so a bow FirePower of 270.5 against 541 fills half the bar.
    /// </summary>
    public static float[,] itemPropertiesMaxValues = new float[6, 5]
  {
    {
      541f,
      0.606f,
      31f,
      19.2f,
      350f
    },
    {
      96f,
      1200f,
      65f,
      350f,
      6889f
    },
    {
      485f,
      0.54f,
      21f,
      135f,
      50f
    },
    {
      1213f,
      0.357f,
      21f,
      135f,
      50f
    },
    {
      19f,
      500f,
      10f,
      105f,
      105f
    },
    {
      1722f,
      1083f,
      3.84f,
      135f,
      50f
    }
  };
    /// <summary>
    /// Item type for the stat panel. It starts at 0, and each getWeaponWindowData call replaces it
    /// with GlobalScript.wptp unless it already equals 1, in which case it stays 1.
    /// </summary>
    int equipCurrentItem;
    /// <summary>
    /// Vertical layout holding the stat rows; RefreshProgressBars empties it and refills it with
    /// only the rows the current item uses.
    /// </summary>
    UIVerticalLayout hStats;
    /// <summary>
    /// One row container per stat, each the parent of its label, value text, bar track and progress
    /// bar; RefreshProgressBars hides a row by zeroing its scale.
    /// </summary>
    public UISprite[] frameBars;
    /// <summary>
    /// Lights the 3D model; AddWeapon sets it to 2 for most item types and lowers it to 1.2 for
    /// armour.
    /// </summary>
    public Light pointLight;
    /// <summary>
    /// Root object of the 3D model made by AddWeapon. It is a child of the popup's transform, so it
    /// is destroyed together with the popup.
    /// </summary>
    GameObject guns;
    /// <summary>
    /// Pack index handed to InAppPurchases through the buy button's userData. getOfferDetails sets
    /// 0 to 11 from pkId and iano, and getlastOfferDetail sets 12.
    /// </summary>
    int buyUserOffer;
    /// <summary>
    /// When true, Update also sets the outside-touch flag on the popup's own Toolkit1 and
    /// commonToolkit, giving them the same state as every other toolkit.
    /// </summary>
    public bool buttonClicked;
    /// <summary>
    /// Per-row bar, label and number objects, indexed like stats, created in weaponOfferWindow and
    /// filled by getWeaponWindowData.
    /// </summary>
    UIProgressBar[] gunstats;
    UITextInstance[] statstext;
    UITextInstance[] statsdigit;
    UIButton buyButton2;
    /// <summary>
    /// Set by upgradeButtonPressed and cleared by refreshButtonStatus. While it is true, Update
    /// returns at once and leaves every toolkit's touch flag as it stands.
    /// </summary>
    public bool weaponbutton;
    /// <summary>
    /// Stats file prefixes by currentItem. getWeaponWindowData appends the level, so currentItem 1
    /// at level 4 reads "Ar4".
    /// </summary>
    string[] filenames = new string[6]
  {
    "B",
    "Ar",
    "Sp",
    "Ca",
    "Ca",
    "Sq"
  };
    /// <summary>
    /// Name and price from the last JSON read. weaponOfferWindow shows the price and parses it as a
    /// float, so it must hold a plain number.
    /// </summary>
    string weaponNameFile;
    string weaponPriceFile;
    /// <summary>
    /// Stat values from the JSON, one per key in stats, in the same order.
    /// </summary>
    float[] weaponValues;
    /// <summary>
    /// Raw text of the last JSON read. It is static, so every instance shares it.
    /// </summary>
    static string _jsontextNew = string.Empty;
    /// <summary>
    /// Set to true by the cancel path just before the popup object is destroyed.
    /// </summary>
    bool destroyed;
    /// <summary>
    /// The visible slice of stat rows: rows numberTostart through numberTostart +
    /// numberOfBarsToDraw - 1. RefreshProgressBars sets the slice per item, and
    /// getWeaponWindowData's loops use it as their bounds.
    /// </summary>
    int numberOfBarsToDraw = 5;

    /// <summary>
    /// Parallel arrays from the last disableToolkitTouches call: every UIToolkit found in the
    /// scene, and the flag each one had just before it was set.
    /// </summary>
    bool[] kitstouch;
    object[] toolkits;
    int currentItem;
    float factor;
    public int tester;
    int numberTostart;
    /// <summary>
    /// Finds every UIToolkit in the scene, records each one's outside-touch flag in kitstouch and
    /// then sets the flag to true. Update calls this every frame while no other overlay is open, so
    /// the arrays are rebuilt each time and toolkits created after Start are covered too.
    /// enableToolkitTouches reads these arrays, so this method must have run at least once before
    /// it.
    /// </summary>
    void disableToolkitTouches()
    {
        Debug.Log("Touches are disabled now*****");
        toolkits = FindObjectsOfType(typeof(UIToolkit));
        kitstouch = new bool[toolkits.Length];
        for (int i = 0; i < toolkits.Length; i++)
        {
            kitstouch[i] = ((UIToolkit)toolkits[i]).useOutsideTouchControl;
            ((UIToolkit)toolkits[i]).useOutsideTouchControl = true;
        }
    }

    /// <summary>
    /// Clears the outside-touch flag on each non-null toolkit recorded by the last
    /// disableToolkitTouches call. The loop runs to kitstouch.Length, and kitstouch is null until
    /// disableToolkitTouches has run, so that call must come first; Start makes it before any
    /// Update or OnDestroy.
    /// </summary>
    void enableToolkitTouches()
    {
        Debug.Log("Touches are enabled now*****");
        for (int i = 0; i < kitstouch.Length; i++)
        {
            if (toolkits[i] != null)
            {
                ((UIToolkit)toolkits[i]).useOutsideTouchControl = false;
            }
        }
    }
    // Use this for initialization
    void Start()
    {
        // Publishes the singleton, flags every scene toolkit, then clears the flag on the popup's
        // own two toolkits. This gives the same state from the first frame that Update's usual
        // path keeps later.
        instance = this;
        destroyed = false;
        disableToolkitTouches();
        Toolkit1.useOutsideTouchControl = false;
        commonToolkit.useOutsideTouchControl = false;

        // The header's back, power, plus and settings buttons, its glow and its sixth child are
        // turned off while the popup is open; OnDestroy turns the same ones back on.
        if (UpperHeader.instance != null)
        {
            UpperHeader.instance.commonToolkit.useOutsideTouchControl = true;
            UpperHeader.instance.backbutton.disable = true;
            UpperHeader.instance.powericon.disable = true;
            UpperHeader.instance.plusbutton.disable = true;
            UpperHeader.instance.settingsButton.disable = true;
            UpperHeader.instance.glowType.SetActive(false);
            UpperHeader.instance.transform.GetChild(5).gameObject.SetActive(false);
        }
        // BIOMenu.instance is used here without a null check, so that menu must exist when the
        // popup starts; OnDestroy does check it before use.
        BIOMenu.instance.commonToolkit.useOutsideTouchControl = true;
        BIOMenu.instance.buttonToolkit.useOutsideTouchControl = true;

        // Hides the glow object of each menu that exists. OnDestroy shows them again, but shows
        // MultiArenaSelectionScript's glow only when that screen is not locked.
        if (EquippedGuns.instance != null)
        {
            EquippedGuns.instance.glowType.SetActive(false);
        }


        if (MapSelectionLanlerio.instance != null)
        {
            MapSelectionLanlerio.instance.glowType.SetActive(false);
        }

        if (SquadSelectionScript.instance != null)
        {
            SquadSelectionScript.instance.glowType.SetActive(false);
        }

        if (MultiArenaSelectionScript.instance != null)
        {
            MultiArenaSelectionScript.instance.glowType.SetActive(false);
        }


        // Bar factors for the iPads; the next switch sets them for the iPhone types. Any device in
        // neither switch keeps the field defaults.
        switch (SceneLoader.Device_Type)
        {

            case DeviceResolutionType.Ipad:
                barScaleFactor = 0.93f;
                barPosFactorX = 1.0f;
                barPosFactorY = 0.005f;
                break;
            case DeviceResolutionType.IpadRetina:
                barScaleFactor = 0.9f;
                barPosFactorX = 0.7f;
                barPosFactorY = 0.005f;
                break;
        }
        float offerWindowHeight = (Screen.height) * 0.78f;
        switch (SceneLoader.Device_Type)
        {
            case DeviceResolutionType.Iphone:
                offerWindowHeight = (Screen.height) * 0.74f;
                barScaleFactor = 0.9f;
                barPosFactorX = 0.65f;
                barPosFactorY = 0.008f;
                break;
            case DeviceResolutionType.IphoneWide:
                offerWindowHeight = (Screen.height) * 0.72f;
                if (SceneLoader.androidLowerDevice)
                {
                    offerWindowHeight = (Screen.height) * 0.74f;
                }
                barScaleFactor = 0.9f;
                barPosFactorX = 0.65f;
                barPosFactorY = 0.009f;
                break;
            case DeviceResolutionType.Iphone6:
            case DeviceResolutionType.Iphone6p:
                offerWindowHeight = (Screen.height) * 0.72f;
                if (SceneLoader.androidLowerDevice)
                {
                    offerWindowHeight = (Screen.height) * 0.74f;
                }
                barScaleFactor = 0.9f;
                barPosFactorX = 0.6f;
                barPosFactorY = 0.009f;
                break;
        }
        // Two bitmap fonts from textToolkit. text1 (Go_24) is used for descriptions and small
        // header labels; text3 (Go_32) is used for titles, prices, stat rows and button captions.
        text1 = new UIText(textToolkit, "Go_24", "Go_24.png");
        text3 = new UIText(textToolkit, "Go_32", "Go_32.png");

        // Black sheet at 92 percent opacity, twice the screen width and full height, centred. It
        // dims everything behind the popup.
        UISprite fillScreenSprite = commonToolkit.createBackground("White.png", (Screen.width * 2), Screen.height, new Color(0f, 0f, 0f, 0.92f), 1);
        fillScreenSprite.positionCenter();

        // Default window size as screen fractions; the switch below replaces the size for each
        // listed device type.
        float offerWidth = Screen.width * 0.8f;
        float offerHeight = Screen.height * 0.93f;

        float offerHeaderWidth = Screen.width * 0.76f;
        float offerHeaderHeight = Screen.height * 0.15f;

        switch (SceneLoader.Device_Type)
        {
            case DeviceResolutionType.Ipad:
            case DeviceResolutionType.IpadRetina:
                offerHeight = Screen.height * 0.8f;
                offerWidth = Screen.width * 0.81f;

                offerHeaderWidth = Screen.width * 0.76f;
                offerHeaderHeight = Screen.height * 0.15f;

                break;
            case DeviceResolutionType.Iphone:
                offerWidth = (Screen.width / 1.25f);
                offerHeight = (Screen.height / 1.18f);

                offerHeaderWidth = Screen.width * 0.76f;
                offerHeaderHeight = Screen.height * 0.15f;
                break;
            case DeviceResolutionType.IphoneWide:
            case DeviceResolutionType.Iphone6:
            case DeviceResolutionType.Iphone6p:
                offerWidth = (Screen.width / 1.26f);
                offerHeight = (Screen.height / 1.18f);

                offerHeaderWidth = Screen.width * 0.76f;
                offerHeaderHeight = Screen.height * 0.15f;
                break;
        }
        // Main panel. hideGameObject passes it as backg, so every offer layout parents its content
        // to it. Example on a 1024 by 768 iPad: offerWidth 829.44 and offerHeight 614.4 give a
        // panel about 977 by 614.
        leaderBoardBackground = commonToolkit.addSprite("shop_icon_bg.jpg", 0, 0, 2);
        leaderBoardBackground.color = Color.grey;
        leaderBoardBackground.setSize(offerWidth * 1.17786f, offerHeight * 0.9990f);
        leaderBoardBackground.positionFromCenter(0.05f, 0.0f);

        #region Header

        // Title strip across the top of the panel. This local, not the boxFrame field, is the
        // object the title text is parented to below.
        UISprite boxFrame = commonToolkit.addSprite("Bar_glow.png", 0, 0, -2);
        boxFrame.setSize(offerWidth * 1.177f, offerHeight * 0.119f);
        boxFrame.parentUIObject = leaderBoardBackground;
        boxFrame.positionFromTop(0.002f, -0.0055f);

        #endregion

        // Outer window frame, slightly larger than the panel, with a second grey backing sprite
        // inside it; the device switch below shifts both sideways.
        UISprite backgroundSprite = commonToolkit.createBackground("WindowEquip.png", offerWidth * 1.19f, offerHeight * 1.010f, 1);
        backgroundSprite.positionFromCenter(0.05f, -0.006f);

        leaderBoardBackground2 = commonToolkit.addSprite("shop_icon_bg.jpg", 0, 0, -1);
        leaderBoardBackground2.parentUIObject = backgroundSprite;
        leaderBoardBackground2.setSize(offerWidth * 1.17782f, offerHeight * 0.9970f);
        leaderBoardBackground2.positionCenter();

        // Wide iPhones move the frame and the panel to 0.07 and trim the inner backing's height
        // slightly; plain Iphone only moves the frame.
        switch (SceneLoader.Device_Type)
        {
            case DeviceResolutionType.Iphone:
                backgroundSprite.positionFromCenter(0.05f, -0.002f);
                break;
            case DeviceResolutionType.IphoneWide:
                backgroundSprite.positionFromCenter(0.07f, -0.002f);
                leaderBoardBackground.positionFromCenter(0.07f, 0.0f);
                leaderBoardBackground2.setSize(offerWidth * 1.17782f, offerHeight * 0.9950f);
                break;
            case DeviceResolutionType.Iphone6:
                backgroundSprite.positionFromCenter(0.07f, -0.002f);
                leaderBoardBackground.positionFromCenter(0.07f, 0.0f);
                leaderBoardBackground2.setSize(offerWidth * 1.17782f, offerHeight * 0.9940f);
                break;
            case DeviceResolutionType.Iphone6p:
                backgroundSprite.positionFromCenter(0.07f, -0.002f);
                leaderBoardBackground.positionFromCenter(0.07f, 0.0f);
                leaderBoardBackground2.setSize(offerWidth * 1.17782f, offerHeight * 0.9950f);
                break;
        }
        // Title scale and depth per device. On iPhone 6 Plus the scale follows the strip's height,
        // so a strip 100 units high gives 0.9. IpadRetina uses 1.2 at depth 0 with offset 0.05,
        // and every other device uses 1.2 at depth -1 with offset 0.02.
        if (SceneLoader.Device_Type == DeviceResolutionType.Iphone6p)
        {

            screenName = text3.addTextInstance("WEALTH", 0f, 0f, (boxFrame.height * 0.009f), 0);
            screenName.parentUIObject = boxFrame;
            screenName.positionFromCenter(0.05f, 0.000f);
            screenName.color = GlobalScript.creamColor;
        }
        else if (SceneLoader.Device_Type == DeviceResolutionType.IpadRetina)
        {
            screenName = text3.addTextInstance("WEALTH", 0f, 0f, 1.2f, 0);
            screenName.parentUIObject = boxFrame;
            screenName.positionFromCenter(0.05f, 0.000f);
            screenName.color = GlobalScript.creamColor;
        }
        else
        {

            screenName = text3.addTextInstance("WEALTH", 0f, 0f, 1.2f, -1);
            screenName.parentUIObject = boxFrame;
            screenName.positionFromCenter(0.02f, 0.000f);
            screenName.color = GlobalScript.creamColor;
        }

        #region HeaderOffer

        // Sale badge at 95 percent of its native size, placed at the panel's top edge near its
        // right side; it holds the word SALE and the discount percentage.
        UISprite saleIcon = offersToolkit.addSprite("Sale_Red.png", 0, 0, -4);
        saleIcon.setSize(saleIcon.width * 0.95f, saleIcon.height * 0.95f);
        saleIcon.parentUIObject = leaderBoardBackground;
        saleIcon.positionFromTopLeft(-0.05f, 0.9f);

        // SALE and the percentage are stacked on the badge at 20 and 50 percent of its height from
        // the top.
        UITextInstance saleText = text3.addTextInstance("SALE", 0f, 0f, 1f, -6);
        saleText.alignMode = UITextAlignMode.Center;
        saleText.parentUIObject = saleIcon;
        saleText.positionFromTop(0.2f);

        // Shows the pack discount, so a GlobalScript.pDisc of 40 reads "-40%". weaponOfferWindow
        // later replaces it with the item discount.
        discountText = text3.addTextInstance("-40%", 0f, 0f, 1f, -6);
        saleText.alignMode = UITextAlignMode.Center;
        discountText.text = "-" + getDiscount().ToString() + "%";
        discountText.parentUIObject = saleIcon;
        discountText.positionFromTop(0.5f);
        // The three wide iPhone types move the badge 0.01 further to the right.
        switch (SceneLoader.Device_Type)
        {
            case DeviceResolutionType.Iphone:
                break;
            case DeviceResolutionType.IphoneWide:
            case DeviceResolutionType.Iphone6:
            case DeviceResolutionType.Iphone6p:
                saleIcon.positionFromTopLeft(-0.05f, 0.91f);
                break;
        }

        #endregion
        // Builds the offer layout now, because each layout method writes to screenName or
        // discountText and parents its content to leaderBoardBackground, all created above.
        hideGameObject(false);
    }

    /// <summary>
    /// Pack discount percent, shown on the badge by Start.
    /// </summary>
    int getDiscount()
    {
        return GlobalScript.pDisc;
    }
    /// <summary>
    /// Item discount percent, used by weaponOfferWindow for the badge and the discounted gem price.
    /// </summary>
    int getItemDiscount()
    {
        return GlobalScript.itDisc;
    }
    /// <summary>
    /// Three-tile pack with coins, gems and a weapon side by side, then a description, a price box
    /// with regular and discounted prices, and buy and cancel buttons. getOfferDetails must run
    /// first, because the tiles read the sprite names, captions and prices it stores. Most
    /// device-specific changes come in the switch at the end, after the default layout is built.
    /// </summary>
    void valueOfferWindow(UISprite backg)
    {
        screenName.text = "VALUE PACK";
        // Every branch of getOfferDetails sets screenName.text from GlobalScript.on, so that value
        // replaces the title set on the line above.
        getOfferDetails();

        // Three tiles, each 28 percent of screen width and 38 percent of screen height, placed 15
        // percent down with left edges at 2, 35 and 68 percent of the panel.
        UISprite leftSprite = commonToolkit.createBackground("shop_icon_bg.jpg", Screen.width * 0.28f, Screen.height * 0.38f, -2);
        leftSprite.parentUIObject = backg;
        leftSprite.positionFromTopLeft(0.15f, 0.02f);

        UISprite middleSprite = commonToolkit.createBackground("shop_icon_bg.jpg", Screen.width * 0.28f, Screen.height * 0.38f, -2);
        middleSprite.parentUIObject = backg;
        middleSprite.positionFromTopLeft(0.15f, 0.35f);

        UISprite SpriteRight = commonToolkit.createBackground("shop_icon_bg.jpg", Screen.width * 0.28f, Screen.height * 0.38f, -2);
        SpriteRight.parentUIObject = backg;
        SpriteRight.positionFromTopLeft(0.15f, 0.68f);

        UITextInstance discountText;
        // With the _iphone4 device factor, the description is placed on its own, with no backing
        // strip, at 1.5 scale. Other devices get a strip that the switch below resizes for the
        // wide iPhones.
        if (SceneLoader.DEVICEFACTOR == "_iphone4")
        {
            discountText = text1.addTextInstance("DISCOUNT PACK UNLOCK EXTRA WEAPON", 0f, 0f, 0.98f, -4, GlobalScript.beigeColor);
            discountText.alignMode = UITextAlignMode.Left;
            discountText.text = descriptionText;
            discountText.positionFromTopLeft(0.65f, 0.03f);
            discountText.scale = Vector3.one * 1.5f;
            text1.lineSpacing = 0.8f;
        }
        else
        {
            UISprite discountBg = commonToolkit.addSprite("shop_icon_bg.jpg", 0, 0, -2);
            discountBg.setSize(discountBg.width * 3.8f, discountBg.height * 0.4f);
            discountBg.parentUIObject = backg;
            discountBg.positionFromTop(0.65f);

            discountText = text1.addTextInstance("DISCOUNT PACK UNLOCK EXTRA WEAPON", 0f, 0f, 0.98f, -4, GlobalScript.beigeColor);
            discountText.alignMode = UITextAlignMode.Left;
            discountText.text = descriptionText;
            discountText.parentUIObject = discountBg;
            discountText.positionFromTopLeft(0.1f, 0.01f);
            // Wide iPhones enlarge the strip to 113 percent of its width and 120 percent of its
            // height, drop it to 0.6, and scale the text to 1.3, 1.4 or 1.2 by model.
            switch (SceneLoader.Device_Type)
            {
                case DeviceResolutionType.IphoneWide:
                    discountBg.setSize(discountBg.width * 1.13f, discountBg.height * 1.2f);
                    discountBg.positionFromTop(0.6f);
                    discountText.scale = Vector3.one * 1.3f;
                    text1.lineSpacing = 0.8f;
                    break;
                case DeviceResolutionType.Iphone6:
                    discountBg.setSize(discountBg.width * 1.13f, discountBg.height * 1.2f);
                    discountBg.positionFromTop(0.6f);
                    discountText.scale = Vector3.one * 1.4f;
                    break;
                case DeviceResolutionType.Iphone6p:
                    discountBg.setSize(discountBg.width * 1.13f, discountBg.height * 1.2f);
                    discountBg.positionFromTop(0.6f);
                    discountText.scale = Vector3.one * 1.2f;
                    text1.lineSpacing = 0.5f;
                    break;
            }
        }


        // Each tile stacks a header box holding the pack caption, a centred image, and the amount
        // near the bottom. The same pattern repeats for gems and the weapon.
        UISprite coffer = offersToolkit.addSprite("Header_Inapp_sale_box.png", 0, 0, -3);
        coffer.setSize(coffer.width * 1.17f, coffer.height * 1.8f);
        coffer.parentUIObject = leftSprite;
        coffer.positionFromTop(0f);

        UITextInstance coffertext = text3.addTextInstance("coins", 0f, 0f, 1f, -3, GlobalScript.creamColor);
        coffertext.alignMode = UITextAlignMode.Center;
        coffertext.text = coinPack;
        coffertext.parentUIObject = coffer;
        coffertext.positionCenter();

        // Coin art named by getOfferDetails; for example, "pouch" loads "pouch.png".
        UISprite cofferimage = commonToolkit.addSprite(coinsImage + ".png", 0, 0, -3);
        cofferimage.setSize(cofferimage.width * 1.8f, cofferimage.height * 1.8f);
        cofferimage.parentUIObject = leftSprite;
        cofferimage.positionCenter();

        UITextInstance cofferstring = text3.addTextInstance("1500", 0f, 0f, 1.4f, -4, GlobalScript.creamColor);
        cofferstring.alignMode = UITextAlignMode.Left;
        cofferstring.text = coinsAmount;
        cofferstring.parentUIObject = leftSprite;
        cofferstring.positionFromBottomLeft(0.1f, 0.33f);

        UISprite gems = offersToolkit.addSprite("Header_Inapp_sale_box.png", 0, 0, -3);
        gems.setSize(gems.width * 1.17f, gems.height * 1.8f);
        gems.parentUIObject = middleSprite;
        gems.positionFromTop(0f);

        UITextInstance gemstext = text3.addTextInstance("CHANGE OF GEMS", 0f, 0f, 1f, -3, GlobalScript.creamColor);
        gemstext.alignMode = UITextAlignMode.Center;
        gemstext.text = gemPack;
        gemstext.parentUIObject = gems;
        gemstext.positionCenter();

        // The gem art name is built from the pack number, so a gemsImage of "3" loads
        // "Gems_box_03.png".
        UISprite gemsimage = commonToolkit.addSprite("Gems_box_0" + gemsImage + ".png", 0, 0, -3);
        gemsimage.setSize(gemsimage.width * 1.8f, gemsimage.height * 1.8f);
        gemsimage.parentUIObject = middleSprite;
        gemsimage.positionCenter();

        UITextInstance gemsstring = text3.addTextInstance("100", 0f, 0f, 1.4f, -4, GlobalScript.creamColor);
        gemsstring.alignMode = UITextAlignMode.Left;
        gemsstring.text = gemsAmount;
        gemsstring.parentUIObject = middleSprite;
        gemsstring.positionFromBottomLeft(0.1f, 0.40f);

        // weapon bow Right *********

        UISprite bow = offersToolkit.addSprite("Header_Inapp_sale_box.png", 0, 0, -3);
        bow.setSize(bow.width * 1.17f, bow.height * 1.8f);
        bow.parentUIObject = SpriteRight;
        bow.positionFromTop(0f);

        UITextInstance bowtext = text3.addTextInstance("DARKFANG", 0f, 0f, 1f, -3, GlobalScript.creamColor);
        bowtext.alignMode = UITextAlignMode.Center;
        bowtext.text = weaponName;
        bowtext.parentUIObject = bow;
        bowtext.positionCenter();


        // weaponImage is "Bow_2", "Armour_2", "Bow_4" or "Armour_4", depending on pkId.
        UISprite weaponimage = offersToolkit.addSprite(weaponImage + ".png", 0, 0, -3);
        weaponimage.setSize(weaponimage.width * 1.4f, weaponimage.height * 1.4f);
        weaponimage.parentUIObject = SpriteRight;
        weaponimage.positionCenter();

        UITextInstance bowstring = text3.addTextInstance("1", 0f, 0f, 1.2f, -4, GlobalScript.creamColor);
        bowstring.alignMode = UITextAlignMode.Left;
        bowstring.text = weapontypeName;
        bowstring.parentUIObject = SpriteRight;
        bowstring.positionFromBottomLeft(0.1f, 0.38f);
        // Packs 2 and 4 carry armour, and their weapon label starts further left, at 0.25 instead
        // of 0.38.
        if (GlobalScript.pkId == 2 || GlobalScript.pkId == 4)
        {
            bowstring.positionFromBottomLeft(0.1f, 0.25f);
        }

        // Dark price box along the bottom. Its localScale sets its size directly: 24 by 6 here,
        // and 24 by 5.5 on the wide iPhones.
        UISprite buttonRect = offersToolkit.addSprite("Dark_blue.png", 0, 0, -3);

        buttonRect.localScale = new Vector3(24, 6, 24);
        buttonRect.parentUIObject = backg;
        buttonRect.positionFromBottomLeft(0.02f, 0.30f);

        // Regular price. totalPrice is an integer string from getActualValue; it is parsed and
        // printed with the culture's digit grouping after the cost symbol, so "1999" shows as
        // 1,999. int.Parse throws if totalPrice is not an integer string.
        UITextInstance totalCost = text3.addTextInstance("" + InAppPurchases.instance.inapppurchaseCostSymbol + " " + string.Format("{0:N0}", int.Parse(totalPrice)), 0f, 0f, 1f, -4, GlobalScript.darkgreyColor, UITextAlignMode.Right, UITextVerticalAlignMode.Top);

        totalCost.parentUIObject = buttonRect;
        totalCost.positionFromTopRight(0.09f, 0.02f);

        // The text shrinks as the unformatted price gets longer: 2 digits give 0.9, 3 give 0.8, 4
        // give 0.7, and more give 0.6, each placed further from the right edge. A single digit
        // keeps scale 1. Example: "998" gives 0.8 at offset 0.15.
        if (totalPrice.Length == 2f)
        {
            Debug.Log("HERE IN SETTTING<<<<<");
            totalCost.textScale = 0.9f;
            totalCost.positionFromTopRight(0.12f, 0.02f);
        }
        else if (totalPrice.Length == 3f)
        {
            Debug.Log("HERE IN SETTTING<<<<<");
            totalCost.textScale = 0.8f;
            totalCost.positionFromTopRight(0.15f, 0.02f);
        }
        else if (totalPrice.Length == 4f)
        {
            Debug.Log("HERE IN SETTTING<<<<<");
            totalCost.textScale = 0.7f;
            totalCost.positionFromTopRight(0.18f, 0.02f);
        }
        else if (totalPrice.Length > 4f)
        {
            Debug.Log("HERE IN SETTTING<<<<<");
            totalCost.textScale = 0.6f;
            totalCost.positionFromTopRight(0.20f, 0.02f);
        }

        // Discounted price, parsed as a float and shown with grouping and two decimals, so 599
        // prints as 599.00.
        UITextInstance totalDiscount = text3.addTextInstance("" + InAppPurchases.instance.inapppurchaseCostSymbol + " " + string.Format("{0:0,0.00}", float.Parse(disCountPrice)), 0f, 0f, 1f, -4, new Color(254f, 173f, 0f), UITextAlignMode.Right, UITextVerticalAlignMode.Bottom);
        totalDiscount.parentUIObject = buttonRect;
        totalDiscount.positionFromBottomRight(0.01f, 0.02f);

        // The size and offset here follow totalPrice's length, not the discounted price's, so both
        // price lines shrink together.
        if (totalPrice.Length == 2f)
        {
            totalDiscount.textScale = 0.9f;
            totalDiscount.positionFromBottomRight(0.03f, 0.02f);
        }
        else if (totalPrice.Length == 3)
        {
            totalDiscount.textScale = 0.8f;
            totalDiscount.positionFromBottomRight(0.05f, 0.02f);
        }
        else if (totalPrice.Length == 4)
        {
            totalDiscount.textScale = 0.7f;
            totalDiscount.positionFromBottomRight(0.07f, 0.02f);
        }
        else if (totalPrice.Length > 4)
        {
            totalDiscount.textScale = 0.6f;
            totalDiscount.positionFromBottomRight(0.09f, 0.02f);
        }



        // Price labels on the left of the box; the device switch below moves them to line up with
        // the prices.
        UITextInstance regular = text3.addTextInstance("REGULAR PRICE", 0f, 0f, 1f, -4, GlobalScript.creamColor);
        regular.alignMode = UITextAlignMode.Left;
        regular.parentUIObject = buttonRect;
        regular.positionFromTopLeft(0.09f, 0.02f);

        UITextInstance discounted = text3.addTextInstance("DISCOUNTED PRICE", 0f, 0f, 1f, -4, GlobalScript.creamColor);
        discounted.alignMode = UITextAlignMode.Left;
        discounted.parentUIObject = buttonRect;
        discounted.positionFromBottomLeft(0.07f, 0.02f);

        // Buy button. buyUserOffer rides on its userData when buttonPressedBuyPack is called with
        // the button.
        UIButton buyButton = UIButton.create(Toolkit1, "Speed up button.png", "Speed up button.png", 0, 0, -3);
        buyButton.buttonScale = Vector3.one;
        buyButton.showScaleAnim = true;
        buyButton.parentUIObject = backg;
        buyButton.positionFromBottomRight(0.05f, 0.02f);
        UITextInstance buyButtonName = text3.addTextInstance("BUY", 0f, 0f, 1f, -4, GlobalScript.creamColor);
        buyButtonName.parentUIObject = buyButton;
        buyButtonName.positionCenter();
        buyButton.userData = buyUserOffer;
        buyButton.onTouchUpInside += InAppPurchases.instance.buttonPressedBuyPack;

        // Buying is enabled only after InApp reports its data received and Constant.productList
        // has at least one entry. Otherwise the button shows the disabled sprite and is disabled.
        if (InApp.instance.inappDataRecieved == true && Constant.productList.Count > 0)
        {
            buyButton.setSpriteImage("Speed up button.png");
            buyButton.disable = false;
        }
        else
        {
            buyButton.setSpriteImage("disable_button.png");
            buyButton.disable = true;
        }


        // Cancel button with userData 0, the one case buttonPressed handles; that case destroys
        // the popup.
        UIButton cancelButton = UIButton.create(Toolkit1, "Swap button.png", "Swap button.png", 0, 0, -3);
        cancelButton.buttonScale = Vector3.one;
        cancelButton.showScaleAnim = true;
        cancelButton.parentUIObject = backg;
        cancelButton.positionFromBottomLeft(0.05f, 0.02f);

        cancelButton.userData = 0;
        cancelButton.onTouchUpInside += buttonPressed;
        UITextInstance cancelButtonName = text3.addTextInstance("CANCEL", 0f, 0f, 1f, -4, GlobalScript.creamColor);
        cancelButtonName.parentUIObject = cancelButton;
        cancelButtonName.positionCenter();

        // Device overrides run last, so they replace the sizes, scales and offsets set above; the
        // iPads keep the defaults. On each iPhone type, pack 3 moves its gem image and pack 4
        // moves its coin and gem images up.
        switch (SceneLoader.Device_Type)
        {
            case DeviceResolutionType.Iphone:

                buyButton.positionFromBottomRight(0.03f, 0.02f);
                cancelButton.positionFromBottomLeft(0.035f, 0.02f);
                text1.lineSpacing = 0.8f;
                if (GlobalScript.pkId == 3)
                {
                    gemsimage.positionFromTop(0.3f);
                }
                if (GlobalScript.pkId == 4)
                {
                    cofferimage.positionFromTop(0.28f);
                    gemsimage.positionFromTop(0.2f);
                }
                totalDiscount.textScale = 1.1f;
                totalCost.textScale = 1.1f;
                regular.positionFromTopLeft(0.12f, 0.02f);
                discounted.positionFromBottomLeft(0.12f, 0.02f);
                totalDiscount.positionFromBottomRight(-0.010f, 0.02f);

                // On plain Iphone, the digit-count scales start from 1.1 for a single digit: 2
                // digits give 1, 3 give 0.9, 4 give 0.8, and more give 0.7.
                if (totalPrice.Length == 2)
                {
                    totalDiscount.textScale = 1f;
                    totalCost.textScale = 1f;
                }
                else if (totalPrice.Length == 3)
                {
                    totalDiscount.textScale = 0.9f;
                    totalCost.textScale = 0.9f;
                }
                else if (totalPrice.Length == 4)
                {
                    totalDiscount.textScale = 0.8f;
                    totalCost.textScale = 0.8f;
                    totalDiscount.positionFromBottomRight(0.05f, 0.02f);
                }
                else if (totalPrice.Length > 4)
                {
                    totalDiscount.textScale = 0.7f;
                    totalCost.textScale = 0.7f;
                    totalDiscount.positionFromBottomRight(0.07f, 0.02f);
                }

                break;
            // On the wide iPhone, tile headers widen by 13 percent and snap to their tile's
            // top-left, and the price box is a little shorter.
            case DeviceResolutionType.IphoneWide:

                coffer.setSize(coffer.width * 1.13f, coffer.height);
                gems.setSize(gems.width * 1.13f, gems.height);
                bow.setSize(bow.width * 1.13f, bow.height);

                buttonRect.localScale = new Vector3(24, 5.5f, 24);
                coffer.positionFromTopLeft(0f, 0f);
                gems.positionFromTopLeft(0f, 0f);
                bow.positionFromTopLeft(0f, 0f);
                buyButton.positionFromBottomRight(0.03f, 0.02f);
                cancelButton.positionFromBottomLeft(0.035f, 0.02f);
                if (GlobalScript.pkId == 3)
                {
                    gemsimage.positionFromTop(0.3f);
                }
                if (GlobalScript.pkId == 4)
                {
                    cofferimage.positionFromTop(0.26f);
                    gemsimage.positionFromTop(0.18f);
                }

                text1.lineSpacing = 0.8f;
                totalDiscount.textScale = 1f;
                totalCost.textScale = 1f;
                totalCost.positionFromTopRight(0.14f, 0.02f);
                totalDiscount.positionFromBottomRight(0.03f, 0.02f);
                regular.positionFromTopLeft(0.15f, 0.02f);
                discounted.positionFromBottomLeft(0.07f, 0.02f);
                if (totalPrice.Length == 2)
                {
                    totalDiscount.textScale = 0.9f;
                    totalCost.textScale = 0.9f;
                }
                else if (totalPrice.Length == 3)
                {
                    totalDiscount.textScale = 0.8f;
                    totalCost.textScale = 0.8f;
                }
                else if (totalPrice.Length == 4)
                {
                    totalDiscount.textScale = 0.7f;
                    totalCost.textScale = 0.7f;
                }
                else if (totalPrice.Length > 4)
                {
                    totalDiscount.textScale = 0.6f;
                    totalCost.textScale = 0.6f;
                    totalCost.positionFromTopRight(0.16f, 0.02f);
                    totalDiscount.positionFromBottomRight(0.05f, 0.02f);
                }
                break;
            // Iphone6 uses a base text scale of 1.3, keeps it for a two-digit price, and steps
            // down by 0.1 for each extra digit, reaching 1.0 above four digits.
            case DeviceResolutionType.Iphone6:

                coffer.setSize(coffer.width * 1.13f, coffer.height);
                gems.setSize(gems.width * 1.13f, gems.height);
                bow.setSize(bow.width * 1.13f, bow.height);

                buttonRect.localScale = new Vector3(24, 5.5f, 24);
                coffer.positionFromTopLeft(0f, 0f);
                gems.positionFromTopLeft(0f, 0f);
                bow.positionFromTopLeft(0f, 0f);

                buyButton.positionFromBottomRight(0.03f, 0.02f);
                cancelButton.positionFromBottomLeft(0.035f, 0.02f);

                if (GlobalScript.pkId == 3)
                {
                    gemsimage.positionFromTop(0.3f);
                }
                if (GlobalScript.pkId == 4)
                {
                    cofferimage.positionFromTop(0.28f);
                    gemsimage.positionFromTop(0.2f);
                }
                totalDiscount.textScale = 1.3f;
                totalCost.textScale = 1.3f;
                regular.positionFromTopLeft(0.12f, 0.02f);
                discounted.positionFromBottomLeft(0.1f, 0.02f);
                if (totalPrice.Length == 2)
                {
                    totalCost.positionFromTopRight(0.07f, 0.02f);
                    totalDiscount.positionFromBottomRight(0.01f, 0.02f);
                }
                else if (totalPrice.Length == 3)
                {
                    totalDiscount.textScale = 1.2f;
                    totalCost.textScale = 1.2f;
                    totalCost.positionFromTopRight(0.07f, 0.02f);
                    totalDiscount.positionFromBottomRight(0.01f, 0.02f);
                }
                else if (totalPrice.Length == 4)
                {
                    totalDiscount.textScale = 1.1f;
                    totalCost.textScale = 1.1f;
                    totalCost.positionFromTopRight(0.07f, 0.02f);
                    totalDiscount.positionFromBottomRight(0.03f, 0.02f);
                }
                else if (totalPrice.Length > 4)
                {
                    totalDiscount.textScale = 1.0f;
                    totalCost.textScale = 1.0f;
                    totalCost.positionFromTopRight(0.09f, 0.02f);
                    totalDiscount.positionFromBottomRight(0.05f, 0.02f);
                }

                break;
            // Iphone6p uses a base scale of 0.9, then 0.8, 0.7, 0.6 and 0.5 from two digits
            // upward; only the two-digit case moves the prices.
            case DeviceResolutionType.Iphone6p:

                coffer.setSize(coffer.width * 1.13f, coffer.height);
                gems.setSize(gems.width * 1.13f, gems.height);
                bow.setSize(bow.width * 1.13f, bow.height);

                buttonRect.localScale = new Vector3(24, 5.5f, 24);
                coffer.positionFromTopLeft(0f, 0f);
                gems.positionFromTopLeft(0f, 0f);
                bow.positionFromTopLeft(0f, 0f);

                text1.lineSpacing = 0.5f;
                buyButton.positionFromBottomRight(0.03f, 0.02f);
                cancelButton.positionFromBottomLeft(0.035f, 0.02f);

                if (GlobalScript.pkId == 3)
                {
                    gemsimage.positionFromTop(0.3f);
                }
                if (GlobalScript.pkId == 4)
                {
                    cofferimage.positionFromTop(0.24f);
                    gemsimage.positionFromTop(0.17f);
                }
                totalDiscount.textScale = 0.9f;
                totalCost.textScale = 0.9f;
                regular.positionFromTopLeft(0.12f, 0.02f);
                discounted.positionFromBottomLeft(0.1f, 0.02f);
                if (totalPrice.Length == 2)
                {
                    totalDiscount.textScale = 0.8f;
                    totalCost.textScale = 0.8f;
                    totalCost.positionFromTopRight(0.07f, 0.02f);
                    totalDiscount.positionFromBottomRight(0.03f, 0.02f);
                }
                else if (totalPrice.Length == 3)
                {
                    totalDiscount.textScale = 0.7f;
                    totalCost.textScale = 0.7f;
                }
                else if (totalPrice.Length == 4)
                {
                    totalDiscount.textScale = 0.6f;
                    totalCost.textScale = 0.6f;
                }
                else if (totalPrice.Length > 4)
                {
                    totalDiscount.textScale = 0.5f;
                    totalCost.textScale = 0.5f;
                }

                break;
        }
    }
    /// <summary>
    /// Single-item offer: a header with item name, type and level, stat bars, the 3D model, a
    /// description, original and discounted gem prices, and buy and close buttons. The order
    /// matters. createWindow builds the header texts that getWeaponWindowData writes.
    /// getWeaponDetails sets the model type, variant and description. The row loop builds the
    /// arrays the stats fill. AddWeapon uses currentWeapon and currentWeaponNumber.
    /// </summary>
    void weaponOfferWindow(UISprite backg)
    {
        // This title is fixed for item offers, and no later step here replaces it.
        screenName.text = "ONE TIME SPECIAL OFFER";


        // The badge switches to the item discount, so a GlobalScript.itDisc of 25 shows "-25%".
        discountText.text = "-" + getItemDiscount().ToString() + "%";
        createWindow();
        getWeaponDetails();



        // Measuring sprite, hidden; only its resized width is used, to set the row spacing.
        // Example: a bar 200 wide becomes 196 wide, and spacing_x is (int)19.6 = 19.
        UISprite LineBg = commonToolkit.addSprite("UI_Bar_BG.png", 0, 0);
        float barWidth = LineBg.width * 0.9f * 0.724f;
        LineBg.setSize(LineBg.width * 0.98f, LineBg.height * 1.5f);
        LineBg.hidden = true;
        int spacing_x = (int)(LineBg.width * 0.1f);
        float offerWindowHeight = (Screen.height) * 0.78f;

        // Rows stack vertically with spacing_x between them.
        hStats = new UIVerticalLayout(spacing_x);

        gunstats = new UIProgressBar[totalItems];
        statstext = new UITextInstance[totalItems];
        statsdigit = new UITextInstance[totalItems];



        frameBars = new UISprite[totalItems];
        Debug.Log("totalitems" + totalItems);
        // Builds all five rows, whether or not they will be visible; RefreshProgressBars later
        // hides the rows the item does not use. Each row is a fully transparent bar sprite that
        // acts only as a container.
        for (int i = 0; i < totalItems; i++)
        {

            LineBg = commonToolkit.addSprite("UI_Bar_BG.png", 0, 0, -2);
            LineBg.setSize(LineBg.width * 0.98f * 0.724f, LineBg.height * 1.5f);
            LineBg.color = new Color(0f, 0f, 0f, 0f);

            // Label and value text scale by device factor: 0.9 on _iphone4, 0.8 on _iphone5 and
            // 0.7 otherwise. Both are placed at offset -0.5 from the row's top.
            if (SceneLoader.DEVICEFACTOR == "_iphone4")
            {
                statstext[i] = text3.addTextInstance(statsSName[i], 0f, 0f, 0.9f, 0);
            }
            else if (SceneLoader.DEVICEFACTOR == "_iphone5")
            {
                statstext[i] = text3.addTextInstance(statsSName[i], 0f, 0f, 0.8f, 0);
            }
            else
            {
                statstext[i] = text3.addTextInstance(statsSName[i], 0f, 0f, 0.7f, 0);
            }
            statstext[i].parentUIObject = LineBg;
            statstext[i].positionFromTopLeft(-0.5f, 0.01f);
            statstext[i].color = GlobalScript.creamColor;

            if (SceneLoader.DEVICEFACTOR == "_iphone4")
            {
                statsdigit[i] = text3.addTextInstance("0", 0f, 0f, 0.9f, 0);
            }
            else if (SceneLoader.DEVICEFACTOR == "_iphone5")
            {
                statsdigit[i] = text3.addTextInstance("0", 0f, 0f, 0.8f, 0);
            }
            else
            {
                statsdigit[i] = text3.addTextInstance("0", 0f, 0f, 0.7f, 0);
            }
            statsdigit[i].parentUIObject = LineBg;
            statsdigit[i].positionFromTopRight(-0.5f, 0f);
            statsdigit[i].color = GlobalScript.creamColor;


            // Visible bar track at 90 percent of the sprite's native height, along the bottom of
            // the row.
            UISprite LineInner = commonToolkit.addSprite("UI_Bar_BG.png", 0, 0, -2);
            LineInner.setSize(LineInner.width * 0.98f * 0.724f, LineInner.height * 0.9f);
            LineInner.parentUIObject = LineBg;
            LineInner.positionFromBottomLeft(0.05f, 0);
            Debug.Log("bar pos " + barPosFactorY);
            // Fill bar sized to the track, with its height scaled by barScaleFactor. Its value
            // stays 0 until getWeaponWindowData sets each row's ratio.
            gunstats[i] = UIProgressBar.create(commonToolkit, "Health.png", 0, 0, false, -4);
            gunstats[i].setSize(LineInner.width, LineInner.height * barScaleFactor);
            gunstats[i].setOriginalWidth(LineInner.width);
            gunstats[i].parentUIObject = LineBg;
            // The offset from the row's bottom is 0.11 scaled by barPosFactorX, and the left
            // offset is barPosFactorY; Iphone therefore gives 0.0715 and 0.008.
            gunstats[i].positionFromBottomLeft(0.11f * barPosFactorX, barPosFactorY);
            gunstats[i].resizeTextureOnChange = true;
            gunstats[i].value = 0f;

            // Each row is stored so that RefreshProgressBars can hide it and re-add it to the
            // layout.
            frameBars[i] = LineBg;
            hStats.addChild(frameBars[i]);

        }


        // The layout is sized to its rows and placed 33 percent down and 2 percent in;
        // RefreshProgressBars repeats this after changing the rows.
        hStats.matchSizeToContentSize();
        hStats.parentUIObject = backg;
        hStats.positionFromTopLeft(0.33f, 0.02f);


        // Reads the JSON stats, trims the rows to the ones the item uses and fills them. It needs
        // createWindow's texts and the row arrays built above.
        getWeaponWindowData();
        Debug.Log("before add weapon********");
        // currentWeapon picks the model type and currentWeaponNumber its variant; getWeaponDetails
        // set both.
        AddWeapon(currentWeapon, currentWeaponNumber);
        Debug.Log("armour should be active afterward****" + guns.active);

        // On Iphone and IpadRetina, the description sits in a backing strip at the bottom left.
        // Other devices place bare text 78 percent down; on the wide iPhones it gets a
        // model-specific scale and moves higher for armour, spear and catapult.
        if ((SceneLoader.Device_Type == DeviceResolutionType.Iphone) || (SceneLoader.Device_Type == DeviceResolutionType.IpadRetina))
        {
            UISprite descriptionSprite = commonToolkit.addSprite("shop_icon_bg.jpg", 0, 0, -2);
            descriptionSprite.setSize(descriptionSprite.width * 2.5f, descriptionSprite.height * 0.4f);
            descriptionSprite.parentUIObject = backg;
            descriptionSprite.positionFromBottomLeft(0.13f, 0.010f);
            UITextInstance discountTextD = text1.addTextInstance("descriptop", 0f, 0f, 0.98f, -3, GlobalScript.beigeColor);
            discountTextD.alignMode = UITextAlignMode.Left;
            discountTextD.verticalAlignMode = UITextVerticalAlignMode.Top;
            discountTextD.text = weaponDescription;
            discountTextD.parentUIObject = descriptionSprite;
            discountTextD.positionFromTopLeft(0.2f, 0.010f);
        }
        else
        {
            UITextInstance discountTextD = text1.addTextInstance("descriptop", 0f, 0f, 0.98f, -3, GlobalScript.beigeColor);
            discountTextD.alignMode = UITextAlignMode.Left;
            discountTextD.verticalAlignMode = UITextVerticalAlignMode.Top;
            discountTextD.text = weaponDescription;
            discountTextD.positionFromTopLeft(0.78f, 0.05f);
            switch (SceneLoader.Device_Type)
            {
                case DeviceResolutionType.Iphone:
                    discountTextD.scale = Vector3.one * 1.5f;
                    if (currentWeapon == 1 || currentWeapon == 3)
                    {
                        discountTextD.positionFromTopLeft(0.65f, 0.05f);
                    }
                    else if (currentWeapon == 2)
                    {
                        discountTextD.positionFromTopLeft(0.67f, 0.05f);
                    }
                    else
                    {
                        discountTextD.positionFromTopLeft(0.75f, 0.05f);
                    }

                    break;
                case DeviceResolutionType.IphoneWide:
                    discountTextD.scale = Vector3.one * 1.3f;

                    if (currentWeapon == 1 || currentWeapon == 2 || currentWeapon == 3)
                    {
                        discountTextD.positionFromTopLeft(0.72f, 0.05f);
                    }

                    break;
                case DeviceResolutionType.Iphone6:
                    discountTextD.scale = Vector3.one * 1.4f;
                    if (currentWeapon == 1 || currentWeapon == 2 || currentWeapon == 3)
                    {
                        discountTextD.positionFromTopLeft(0.72f, 0.05f);
                    }
                    break;
                case DeviceResolutionType.Iphone6p:
                    discountTextD.scale = Vector3.one * 1.2f;
                    if (currentWeapon == 1 || currentWeapon == 2 || currentWeapon == 3)
                    {
                        discountTextD.positionFromTopLeft(0.7f, 0.05f);
                    }

                    break;

            }

        }


        // Price box at the bottom right: the original price from the JSON and the discounted price
        // computed below, each next to a gem icon.
        UISprite buttonRect = commonToolkit.addSprite("shop_icon_bg.jpg", 0, 0, -2);
        buttonRect.setSize(buttonRect.width * 1.28f, buttonRect.height * 0.4f);
        buttonRect.parentUIObject = backg;
        buttonRect.positionFromBottomRight(0.13f, 0.015f);


        UITextInstance regular = text3.addTextInstance("ORIGINAL PRICE", 0f, 0f, 0.8f, -3, GlobalScript.creamColor);
        regular.alignMode = UITextAlignMode.Left;
        regular.parentUIObject = buttonRect;
        regular.positionFromBottomLeft(0.6f, 0.015f);


        originalValueWeapon = text3.addTextInstance("260", 0f, 0f, 1f, -3);
        originalValueWeapon.color = GlobalScript.darkgreyColor;
        originalValueWeapon.parentUIObject = buttonRect;
        originalValueWeapon.positionFromBottomRight(0.6f, 0.012f);

        Debug.Log("weaponPrice original ******" + weaponPriceFile);
        // The original price is shown exactly as read from the JSON, with no formatting.
        originalValueWeapon.text = weaponPriceFile;




        UISprite moneyIconW = commonToolkit.addSprite("Gems.png", 0, 0, -3);
        moneyIconW.setSize(moneyIconW.width * 0.35f, moneyIconW.height * 0.35f);
        moneyIconW.parentUIObject = buttonRect;
        moneyIconW.positionFromBottomLeft(0.6f, 0.65f);


        UITextInstance discountTextW = text3.addTextInstance("DISCOUNTED PRICE", 0f, 0f, 0.8f, -3, GlobalScript.creamColor);
        discountTextW.alignMode = UITextAlignMode.Left;
        discountTextW.parentUIObject = buttonRect;
        discountTextW.positionFromBottomLeft(0.1f, 0.015f);

        UISprite moneyIcon = commonToolkit.addSprite("Gems.png", 0, 0, -3);
        moneyIcon.setSize(moneyIcon.width * 0.35f, moneyIcon.height * 0.35f);
        moneyIcon.parentUIObject = buttonRect;
        moneyIcon.positionFromBottomLeft(0.1f, 0.65f);

        discountValueWeapon = text3.addTextInstance("100", 0f, 0f, 1f, -3, new Color(254f, 173f, 0f));
        discountValueWeapon.parentUIObject = buttonRect;
        discountValueWeapon.positionFromBottomRight(0.1f, 0.012f);
        // The discounted price is getDiscountedValue(price, item discount), truncated to an int.
        // Example: a price of 260 with GlobalScript.itDisc 40 gives 260 - 104 = 156.
        // upgradeButtonPressed passes this same text to the store.
        discountValueWeapon.text = getDiscountedValue(float.Parse(weaponPriceFile), float.Parse(getItemDiscount().ToString())).ToString();



        // EARLY UNLOCK badge placed above the price box; the wide iPhones raise it to 0.33.
        UISprite saleIcon = offersToolkit.addSprite("Sale_icon_2.png", 0, 0, -1);
        saleIcon.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        saleIcon.parentUIObject = backg;
        saleIcon.positionFromBottomRight(0.3f, 0f);

        UITextInstance saleText = text1.addTextInstance("EARLY UNLOCK", 0f, 0f, 1f, -1, GlobalScript.creamColor);
        saleText.parentUIObject = saleIcon;
        saleText.positionCenter();



        // Buy button for the item, with userData ButtonPurchaseStatus.Purchase and
        // upgradeButtonPressed as its handler. Its caption is kept in buyButtonName2 so
        // refreshButtonStatus can relabel it.
        buyButton2 = UIButton.create(Toolkit1, "Speed up button.png", "Speed up button.png", 0, 0, -3);
        buyButton2.buttonScale = Vector3.one;
        buyButton2.showScaleAnim = true;
        buyButton2.parentUIObject = backg;
        buyButton2.positionFromBottomRight(0.01f, 0.05f);
        buyButton2.userData = ButtonPurchaseStatus.Purchase;
        buyButton2.onTouchUpInside += upgradeButtonPressed;
        buyButtonName2 = text3.addTextInstance("BUY NOW", 0f, 0f, 1f, -4, GlobalScript.creamColor);
        buyButtonName2.parentUIObject = buyButton2;
        buyButtonName2.positionCenter();

        // Close button with userData 0, handled by buttonPressed. Its caption is kept in
        // cancelButtonName2 so it can be relabelled after a purchase.
        UIButton cancelButton = UIButton.create(Toolkit1, "Swap button.png", "Swap button.png", 0, 0, -3);
        cancelButton.buttonScale = Vector3.one;
        cancelButton.showScaleAnim = true;
        cancelButton.parentUIObject = backg;
        cancelButton.positionFromBottomLeft(0.01f, 0.05f);

        cancelButton.userData = 0;
        cancelButton.onTouchUpInside += buttonPressed;
        cancelButtonName2 = text3.addTextInstance("NO THANKS", 0f, 0f, 1f, -4, GlobalScript.creamColor);
        cancelButtonName2.parentUIObject = cancelButton;
        cancelButtonName2.positionCenter();

        // Device tweaks: text1 line spacing and, on the wide iPhones, a slightly shorter price box
        // and a higher badge.
        switch (SceneLoader.Device_Type)
        {
            case DeviceResolutionType.Iphone:

                text1.lineSpacing = 0.8f;
                break;

            case DeviceResolutionType.IphoneWide:
                text1.lineSpacing = 0.8f;
                buttonRect.setSize(buttonRect.width * 1f, buttonRect.height * 0.99f);
                saleIcon.positionFromBottomRight(0.33f, 0f);

                break;
            case DeviceResolutionType.Iphone6:
                buttonRect.setSize(buttonRect.width * 1f, buttonRect.height * 0.99f);
                saleIcon.positionFromBottomRight(0.33f, 0f);


                break;
            case DeviceResolutionType.Iphone6p:

                buttonRect.setSize(buttonRect.width * 1f, buttonRect.height * 0.99f);
                saleIcon.positionFromBottomRight(0.33f, 0f);

                text1.lineSpacing = 0.5f;
                break;
        }
        Debug.Log("armour should be active afterward****" + guns.active);
    }

    /// <summary>
    /// Two-tile pack with coins and gems only, shown when pkId is 9, using data from
    /// getlastOfferDetail. Apart from dropping the weapon tile and placing the tiles 12 percent in
    /// from each side, it follows valueOfferWindow step for step, including price formatting and
    /// the buy and cancel buttons.
    /// </summary>
    void lastOfferWindow(UISprite backg)
    {
        screenName.text = "VALUE PACK";
        // Fills the captions, images, prices and buyUserOffer 12. The title it sets from
        // GlobalScript.on replaces "VALUE PACK".
        getlastOfferDetail();
        // Two tiles, each 28 percent of screen width, placed 12 percent in from the left and right
        // edges of the panel.
        UISprite leftSprite = commonToolkit.createBackground("shop_icon_bg.jpg", Screen.width * 0.28f, Screen.height * 0.38f, -2);
        leftSprite.parentUIObject = backg;
        leftSprite.positionFromTopLeft(0.15f, 0.12f);

        UISprite middleSprite = commonToolkit.createBackground("shop_icon_bg.jpg", Screen.width * 0.28f, Screen.height * 0.38f, -2);
        middleSprite.parentUIObject = backg;
        middleSprite.positionFromTopRight(0.15f, 0.12f);

        UITextInstance discountText;
        // With _iphone4, the description is placed on its own at 1.5 scale. Otherwise it sits on a
        // strip, which the wide iPhones enlarge to 113 percent by 110 percent and move to 0.62.
        if (SceneLoader.DEVICEFACTOR == "_iphone4")
        {
            discountText = text1.addTextInstance("DISCOUNT PACK UNLOCK EXTRA WEAPON", 0f, 0f, 0.98f, -4, GlobalScript.beigeColor);
            discountText.alignMode = UITextAlignMode.Left;
            discountText.text = descriptionText;
            discountText.positionFromTopLeft(0.67f, 0.03f);
            discountText.scale = Vector3.one * 1.5f;
            text1.lineSpacing = 0.8f;
        }
        else
        {
            UISprite discountBg = commonToolkit.addSprite("shop_icon_bg.jpg", 0, 0, -2);
            discountBg.setSize(discountBg.width * 3.8f, discountBg.height * 0.4f);
            discountBg.parentUIObject = backg;
            discountBg.positionFromTop(0.65f);

            discountText = text1.addTextInstance("DISCOUNT PACK UNLOCK EXTRA WEAPON", 0f, 0f, 0.98f, -4, GlobalScript.beigeColor);
            discountText.alignMode = UITextAlignMode.Left;
            discountText.text = descriptionText;
            discountText.parentUIObject = discountBg;
            discountText.positionFromTopLeft(0.1f, 0.01f);
            switch (SceneLoader.Device_Type)
            {
                case DeviceResolutionType.IphoneWide:

                    discountBg.setSize(discountBg.width * 1.13f, discountBg.height * 1.1f);
                    discountBg.positionFromTop(0.62f);
                    discountText.scale = Vector3.one * 1.3f;

                    text1.lineSpacing = 0.8f;
                    break;
                case DeviceResolutionType.Iphone6:

                    discountBg.setSize(discountBg.width * 1.13f, discountBg.height * 1.1f);
                    discountBg.positionFromTop(0.62f);
                    discountText.scale = Vector3.one * 1.4f;

                    break;
                case DeviceResolutionType.Iphone6p:

                    discountBg.setSize(discountBg.width * 1.13f, discountBg.height * 1.1f);
                    discountBg.positionFromTop(0.62f);
                    discountText.scale = Vector3.one * 1.2f;

                    text1.lineSpacing = 0.5f;
                    break;
            }
        }


        // Coins tile, with the same header, image and amount layout as the three-tile pack.
        UISprite coffer = offersToolkit.addSprite("Header_Inapp_sale_box.png", 0, 0, -3);
        coffer.setSize(coffer.width * 1.17f, coffer.height * 1.8f);
        coffer.parentUIObject = leftSprite;
        coffer.positionFromTop(0f);

        UITextInstance coffertext = text3.addTextInstance("coins", 0f, 0f, 1f, -3, GlobalScript.creamColor);
        coffertext.alignMode = UITextAlignMode.Center;
        coffertext.text = coinPack;
        coffertext.parentUIObject = coffer;
        coffertext.positionCenter();

        // The coin and gem images here are 1.4 times their native size, against 1.8 in the
        // three-tile pack.
        UISprite cofferimage = commonToolkit.addSprite(coinsImage + ".png", 0, 0, -3);
        cofferimage.setSize(cofferimage.width * 1.4f, cofferimage.height * 1.4f);
        cofferimage.parentUIObject = leftSprite;
        cofferimage.positionCenter();

        UITextInstance cofferstring = text3.addTextInstance("1500", 0f, 0f, 1.4f, -4, GlobalScript.creamColor);
        cofferstring.alignMode = UITextAlignMode.Left;
        cofferstring.text = coinsAmount;
        cofferstring.parentUIObject = leftSprite;
        cofferstring.positionFromBottomLeft(0.1f, 0.33f);

        // gems box Right *********

        UISprite gems = offersToolkit.addSprite("Header_Inapp_sale_box.png", 0, 0, -3);
        gems.setSize(gems.width * 1.17f, gems.height * 1.8f);
        gems.parentUIObject = middleSprite;
        gems.positionFromTop(0f);

        UITextInstance gemstext = text3.addTextInstance("CHANGE OF GEMS", 0f, 0f, 1f, -3, GlobalScript.creamColor);
        gemstext.alignMode = UITextAlignMode.Center;
        gemstext.text = gemPack;
        gemstext.parentUIObject = gems;
        gemstext.positionCenter();

        UISprite gemsimage = commonToolkit.addSprite("Gems_box_0" + gemsImage + ".png", 0, 0, -3);
        gemsimage.setSize(gemsimage.width * 1.4f, gemsimage.height * 1.4f);
        gemsimage.parentUIObject = middleSprite;
        gemsimage.positionCenter();

        UITextInstance gemsstring = text3.addTextInstance("100", 0f, 0f, 1.4f, -4, GlobalScript.creamColor);
        gemsstring.alignMode = UITextAlignMode.Left;
        gemsstring.text = gemsAmount;
        gemsstring.parentUIObject = middleSprite;
        gemsstring.positionFromBottomLeft(0.1f, 0.40f);



        UISprite buttonRect = offersToolkit.addSprite("Dark_blue.png", 0, 0, -3);

        buttonRect.localScale = new Vector3(24, 6, 24);
        buttonRect.parentUIObject = backg;
        buttonRect.positionFromBottomLeft(0.02f, 0.30f);

        // Regular price, computed and formatted as in valueOfferWindow from the totalPrice that
        // getlastOfferDetail set.
        UITextInstance totalCost = text3.addTextInstance("" + InAppPurchases.instance.inapppurchaseCostSymbol + " " + string.Format("{0:N0}", int.Parse(totalPrice)), 0f, 0f, 1f, -4, GlobalScript.darkgreyColor, UITextAlignMode.Right, UITextVerticalAlignMode.Top);

        totalCost.parentUIObject = buttonRect;
        totalCost.positionFromTopRight(0.09f, 0.02f);

        // Same digit-count scaling as in valueOfferWindow.
        if (totalPrice.Length == 2f)
        {
            Debug.Log("HERE IN SETTTING<<<<<");
            totalCost.textScale = 0.9f;
            totalCost.positionFromTopRight(0.12f, 0.02f);
        }
        else if (totalPrice.Length == 3f)
        {
            Debug.Log("HERE IN SETTTING<<<<<");
            totalCost.textScale = 0.8f;
            totalCost.positionFromTopRight(0.15f, 0.02f);
        }
        else if (totalPrice.Length == 4f)
        {
            Debug.Log("HERE IN SETTTING<<<<<");
            totalCost.textScale = 0.7f;
            totalCost.positionFromTopRight(0.18f, 0.02f);
        }
        else if (totalPrice.Length > 4f)
        {
            Debug.Log("HERE IN SETTTING<<<<<");
            totalCost.textScale = 0.6f;
            totalCost.positionFromTopRight(0.20f, 0.02f);
        }

        UITextInstance totalDiscount = text3.addTextInstance("" + InAppPurchases.instance.inapppurchaseCostSymbol + " " + string.Format("{0:0,0.00}", float.Parse(disCountPrice)), 0f, 0f, 1f, -4, new Color(254f, 173f, 0f), UITextAlignMode.Right, UITextVerticalAlignMode.Bottom);
        totalDiscount.parentUIObject = buttonRect;
        totalDiscount.positionFromBottomRight(0.01f, 0.02f);

        if (totalPrice.Length == 2f)
        {
            totalDiscount.textScale = 0.9f;
            totalDiscount.positionFromBottomRight(0.03f, 0.02f);
        }
        else if (totalPrice.Length == 3)
        {
            totalDiscount.textScale = 0.8f;
            totalDiscount.positionFromBottomRight(0.05f, 0.02f);
        }
        else if (totalPrice.Length == 4)
        {
            totalDiscount.textScale = 0.7f;
            totalDiscount.positionFromBottomRight(0.07f, 0.02f);
        }
        else if (totalPrice.Length > 4)
        {
            totalDiscount.textScale = 0.6f;
            totalDiscount.positionFromBottomRight(0.09f, 0.02f);
        }



        UITextInstance regular = text3.addTextInstance("REGULAR PRICE", 0f, 0f, 1f, -4, GlobalScript.creamColor);
        regular.alignMode = UITextAlignMode.Left;
        regular.parentUIObject = buttonRect;
        regular.positionFromTopLeft(0.09f, 0.02f);

        UITextInstance discounted = text3.addTextInstance("DISCOUNTED PRICE", 0f, 0f, 1f, -4, GlobalScript.creamColor);
        discounted.alignMode = UITextAlignMode.Left;
        discounted.parentUIObject = buttonRect;
        discounted.positionFromBottomLeft(0.07f, 0.02f);

        // Same buy button as in the three-tile pack; here it carries index 12.
        UIButton buyButton = UIButton.create(Toolkit1, "Speed up button.png", "Speed up button.png", 0, 0, -3);
        buyButton.buttonScale = Vector3.one;
        buyButton.showScaleAnim = true;
        buyButton.parentUIObject = backg;
        buyButton.positionFromBottomRight(0.05f, 0.02f);
        UITextInstance buyButtonName = text3.addTextInstance("BUY", 0f, 0f, 1f, -4, GlobalScript.creamColor);
        buyButtonName.parentUIObject = buyButton;
        buyButtonName.positionCenter();
        buyButton.userData = buyUserOffer;
        buyButton.onTouchUpInside += InAppPurchases.instance.buttonPressedBuyPack;

        // Same gate as in the three-tile pack: the button is enabled only when in-app data has
        // arrived and the product list is non-empty.
        if (InApp.instance.inappDataRecieved == true && Constant.productList.Count > 0)
        {
            buyButton.setSpriteImage("Speed up button.png");
            buyButton.disable = false;
        }
        else
        {
            buyButton.setSpriteImage("disable_button.png");
            buyButton.disable = true;
        }


        // Cancel button with userData 0, which destroys the popup through buttonPressed.
        UIButton cancelButton = UIButton.create(Toolkit1, "Swap button.png", "Swap button.png", 0, 0, -3);
        cancelButton.buttonScale = Vector3.one;
        cancelButton.showScaleAnim = true;
        cancelButton.parentUIObject = backg;
        cancelButton.positionFromBottomLeft(0.05f, 0.02f);


        cancelButton.userData = 0;
        cancelButton.onTouchUpInside += buttonPressed;
        UITextInstance cancelButtonName = text3.addTextInstance("CANCEL", 0f, 0f, 1f, -4, GlobalScript.creamColor);
        cancelButtonName.parentUIObject = cancelButton;
        cancelButtonName.positionCenter();

        // Device overrides as in the three-tile pack, except that unconditional image offsets come
        // after the pack-number checks, so those offsets decide where the images end up on each
        // iPhone type.
        switch (SceneLoader.Device_Type)
        {
            case DeviceResolutionType.Iphone:

                buyButton.positionFromBottomRight(0.03f, 0.02f);
                cancelButton.positionFromBottomLeft(0.035f, 0.02f);
                text1.lineSpacing = 0.8f;
                if (GlobalScript.pkId == 3)
                {
                    gemsimage.positionFromTop(0.3f);
                }
                if (GlobalScript.pkId == 4)
                {
                    cofferimage.positionFromTop(0.28f);
                    gemsimage.positionFromTop(0.2f);
                }
                // This runs after the pack checks, so on Iphone the gem image ends at 0.24 from
                // the top.
                gemsimage.positionFromTop(0.24f);
                totalDiscount.textScale = 1.1f;
                totalCost.textScale = 1.1f;
                regular.positionFromTopLeft(0.12f, 0.02f);
                discounted.positionFromBottomLeft(0.12f, 0.02f);
                totalDiscount.positionFromBottomRight(-0.010f, 0.02f);
                if (totalPrice.Length == 2)
                {
                    totalDiscount.textScale = 1f;
                    totalCost.textScale = 1f;
                }
                else if (totalPrice.Length == 3)
                {
                    totalDiscount.textScale = 0.9f;
                    totalCost.textScale = 0.9f;
                }
                else if (totalPrice.Length == 4)
                {
                    totalDiscount.textScale = 0.8f;
                    totalCost.textScale = 0.8f;
                    totalDiscount.positionFromBottomRight(0.05f, 0.02f);
                }
                else if (totalPrice.Length > 4)
                {
                    totalDiscount.textScale = 0.7f;
                    totalCost.textScale = 0.7f;
                    totalDiscount.positionFromBottomRight(0.07f, 0.02f);
                }


                break;
            case DeviceResolutionType.IphoneWide:

                coffer.setSize(coffer.width * 1.13f, coffer.height);
                gems.setSize(gems.width * 1.13f, gems.height);

                buttonRect.localScale = new Vector3(24, 5.5f, 24);
                coffer.positionFromTopLeft(0f, 0f);
                gems.positionFromTopLeft(0f, 0f);

                buyButton.positionFromBottomRight(0.03f, 0.02f);
                cancelButton.positionFromBottomLeft(0.035f, 0.02f);
                if (GlobalScript.pkId == 3)
                {
                    gemsimage.positionFromTop(0.3f);
                }
                if (GlobalScript.pkId == 4)
                {
                    cofferimage.positionFromTop(0.26f);
                    gemsimage.positionFromTop(0.18f);
                }
                // The wide iPhone places the coin image at 0.28 and the gem image at 0.26 from the
                // top, whatever the pack number.
                cofferimage.positionFromTop(0.28f);
                gemsimage.positionFromTop(0.26f);
                text1.lineSpacing = 0.8f;
                totalDiscount.textScale = 1f;
                totalCost.textScale = 1f;
                totalCost.positionFromTopRight(0.14f, 0.02f);
                totalDiscount.positionFromBottomRight(0.03f, 0.02f);
                regular.positionFromTopLeft(0.15f, 0.02f);
                discounted.positionFromBottomLeft(0.07f, 0.02f);
                if (totalPrice.Length == 2)
                {
                    totalDiscount.textScale = 0.9f;
                    totalCost.textScale = 0.9f;
                }
                else if (totalPrice.Length == 3)
                {
                    totalDiscount.textScale = 0.8f;
                    totalCost.textScale = 0.8f;
                }
                else if (totalPrice.Length == 4)
                {
                    totalDiscount.textScale = 0.7f;
                    totalCost.textScale = 0.7f;
                }
                else if (totalPrice.Length > 4)
                {
                    totalDiscount.textScale = 0.6f;
                    totalCost.textScale = 0.6f;
                    totalCost.positionFromTopRight(0.16f, 0.02f);
                    totalDiscount.positionFromBottomRight(0.05f, 0.02f);
                }
                break;
            case DeviceResolutionType.Iphone6:

                coffer.setSize(coffer.width * 1.13f, coffer.height);
                gems.setSize(gems.width * 1.13f, gems.height);

                buttonRect.localScale = new Vector3(24, 5.5f, 24);
                coffer.positionFromTopLeft(0f, 0f);
                gems.positionFromTopLeft(0f, 0f);

                buyButton.positionFromBottomRight(0.03f, 0.02f);
                cancelButton.positionFromBottomLeft(0.035f, 0.02f);



                if (GlobalScript.pkId == 3)
                {
                    gemsimage.positionFromTop(0.3f);
                }
                if (GlobalScript.pkId == 4)
                {
                    cofferimage.positionFromTop(0.28f);
                    gemsimage.positionFromTop(0.2f);
                }
                // Iphone6 uses the same final image offsets as the wide iPhone, 0.28 and 0.26.
                cofferimage.positionFromTop(0.28f);
                gemsimage.positionFromTop(0.26f);
                totalDiscount.textScale = 1.3f;
                totalCost.textScale = 1.3f;
                regular.positionFromTopLeft(0.12f, 0.02f);
                discounted.positionFromBottomLeft(0.1f, 0.02f);
                if (totalPrice.Length == 2)
                {
                    totalCost.positionFromTopRight(0.07f, 0.02f);
                    totalDiscount.positionFromBottomRight(0.01f, 0.02f);
                }
                else if (totalPrice.Length == 3)
                {
                    totalDiscount.textScale = 1.2f;
                    totalCost.textScale = 1.2f;
                    totalCost.positionFromTopRight(0.07f, 0.02f);
                    totalDiscount.positionFromBottomRight(0.01f, 0.02f);
                }
                else if (totalPrice.Length == 4)
                {
                    totalDiscount.textScale = 1.1f;
                    totalCost.textScale = 1.1f;
                    totalCost.positionFromTopRight(0.07f, 0.02f);
                    totalDiscount.positionFromBottomRight(0.03f, 0.02f);
                }
                else if (totalPrice.Length > 4)
                {
                    totalDiscount.textScale = 1.0f;
                    totalCost.textScale = 1.0f;
                    totalCost.positionFromTopRight(0.09f, 0.02f);
                    totalDiscount.positionFromBottomRight(0.05f, 0.02f);
                }

                break;
            case DeviceResolutionType.Iphone6p:

                coffer.setSize(coffer.width * 1.13f, coffer.height);
                gems.setSize(gems.width * 1.13f, gems.height);

                buttonRect.localScale = new Vector3(24, 5.5f, 24);
                coffer.positionFromTopLeft(0f, 0f);
                gems.positionFromTopLeft(0f, 0f);

                text1.lineSpacing = 0.5f;
                buyButton.positionFromBottomRight(0.03f, 0.02f);
                cancelButton.positionFromBottomLeft(0.035f, 0.02f);


                if (GlobalScript.pkId == 3)
                {
                    gemsimage.positionFromTop(0.3f);
                }
                if (GlobalScript.pkId == 4)
                {
                    cofferimage.positionFromTop(0.24f);
                    gemsimage.positionFromTop(0.17f);
                }
                // Iphone6p ends with the coins at 0.28 and the gems at 0.22 from the top.
                cofferimage.positionFromTop(0.28f);
                gemsimage.positionFromTop(0.22f);
                totalDiscount.textScale = 0.9f;
                totalCost.textScale = 0.9f;
                regular.positionFromTopLeft(0.12f, 0.02f);
                discounted.positionFromBottomLeft(0.1f, 0.02f);
                if (totalPrice.Length == 2)
                {
                    totalDiscount.textScale = 0.8f;
                    totalCost.textScale = 0.8f;
                    totalCost.positionFromTopRight(0.07f, 0.02f);
                    totalDiscount.positionFromBottomRight(0.03f, 0.02f);
                }
                else if (totalPrice.Length == 3)
                {
                    totalDiscount.textScale = 0.7f;
                    totalCost.textScale = 0.7f;
                }
                else if (totalPrice.Length == 4)
                {
                    totalDiscount.textScale = 0.6f;
                    totalCost.textScale = 0.6f;
                }
                else if (totalPrice.Length > 4)
                {
                    totalDiscount.textScale = 0.5f;
                    totalCost.textScale = 0.5f;
                }

                break;
        }
    }

    /// <summary>
    /// Handler for the cancel and close buttons. userData must be a boxed int, or the cast throws.
    /// The value 0 marks the popup destroyed and destroys its object, which runs OnDestroy and
    /// gives touches back; any other number does nothing.
    /// </summary>
    void buttonPressed(UIButton sender)
    {

        int buttonNumber = (int)sender.userData;


        switch (buttonNumber)
        {
            case 0:
                destroyed = true;
                Destroy(gameObject);
                break;
        }
    }



    /// <summary>
    /// Activates or deactivates the popup, then builds the layout GlobalScript.putp asks for:
    /// "pack" with pkId 9 gives the two-tile pack, any other "pack" the three-tile pack, and "item"
    /// the single-item offer. Any other value builds nothing. The layout is built anew on
    /// leaderBoardBackground on each call, whatever hide is.
    /// </summary>
    public void hideGameObject(bool hide)
    {
        gameObject.SetActive(!hide);


        // putp.Equals is an instance call, so putp must not be null here.
        if (GlobalScript.putp.Equals("pack"))
        {
            if (GlobalScript.pkId == 9)
            {
                lastOfferWindow(leaderBoardBackground);
            }
            else
            {
                valueOfferWindow(leaderBoardBackground);
            }
        }
        else if (GlobalScript.putp.Equals("item"))
        {
            weaponOfferWindow(leaderBoardBackground);
        }
    }

    /// <summary>
    /// Loads the item's stats and shows them. It picks the item type, computes the level and file
    /// name, trims the rows with RefreshProgressBars and labels the visible ones. It then reads the
    /// JSON, sets each visible bar to value over maximum, and fills the header's name, type and
    /// level.
    /// </summary>
    public void getWeaponWindowData()
    {
        // Once equipCurrentItem is 1 it is kept; any other value is replaced by GlobalScript.wptp.
        if (equipCurrentItem != 1)
        {
            equipCurrentItem = GlobalScript.wptp;
        }

        currentItem = equipCurrentItem;
        // The level is itNo doubled, so itNo 1 to 5 gives 2, 4, 6, 8 and 10, the same mapping
        // getWeaponDetails uses for the model variant.
        currentLevelWeapon = GlobalScript.itNo * 2;

        // This must run before the loops below, because they take their bounds from the
        // numberTostart and numberOfBarsToDraw it sets.
        RefreshProgressBars();
        for (int i = numberTostart; i < numberTostart + numberOfBarsToDraw; i++)
        {
            statstext[i].text = getItemName(i);
        }
        // The file name is the prefix plus the level; for example, currentItem 2 at level 4 reads
        // "Sp4".
        string temp = filenames[currentItem] + "" + currentLevelWeapon;
        getItemProperties(temp, stats);

        // Sized for every row, but only the visible indexes are filled.
        float[] relativeValues = new float[totalItems];
        for (int i = numberTostart; i < numberTostart + numberOfBarsToDraw; i++)
        {
            statsdigit[i].text = "" + weaponValues[i];
            // Ratio of the value to the item's maximum for that stat. For example, an armour
            // Health of 3444.5 against 6889 gives 0.5. A ratio below 0.01, including a value of 0,
            // is raised to 0.01, and values above the maximum pass through as ratios above 1.
            relativeValues[i] = weaponValues[i] / itemPropertiesMaxValues[currentItem, i];
            relativeValues[i] = relativeValues[i] < 0.01f ? 0.01f : relativeValues[i];
            gunstats[i].value = relativeValues[i];


        }


        // The header shows the JSON name, the type label from weaponTypes and the level number.
        gunNameText.text = weaponNameFile;
        guntext.text = weaponTypes[currentItem];
        guncounttext.text = currentLevelWeapon.ToString();
    }

    int getDiscountedPrice()
    {
        int discountValue = int.Parse((float.Parse(weaponPriceFile) - (float.Parse(weaponPriceFile) * getDiscount() / 100f)).ToString());
        return discountValue;
    }

    /// <summary>
    /// Header panel at the panel's top-left. It shows the item name on top and, on a category bar
    /// below, the type and the level. The three texts are kept in fields so getWeaponWindowData can
    /// fill them.
    /// </summary>
    void createWindow()
    {

        UISprite invenBar = commonToolkit.createBackground("WindowEquip.png", Screen.width * 0.2f, Screen.height * 0.12f, -2);
        invenBar.parentUIObject = leaderBoardBackground;
        invenBar.positionFromTopLeft(0.13f, 0.02f);

        gunNameText = text3.addTextInstance("DARKFANG", 0f, 0f, 1f, 0);
        gunNameText.parentUIObject = invenBar;
        gunNameText.color = GlobalScript.creamColor;
        gunNameText.positionFromTopLeft(0.15f, 0.08f);

        UISprite frameSprite = commonToolkit.addSprite("Gun category bar.png", 0, 0, -2);
        frameSprite.setSize(frameSprite.width * 0.9f, frameSprite.height * 0.9f);
        frameSprite.parentUIObject = invenBar;
        frameSprite.positionFromBottomLeft(0.1f, 0.08f);

        // The type and level texts are positioned against the category bar, then parented to the
        // header panel.
        guntext = text1.addTextInstance("BOW", 0f, 0f, 0.8f, 0, GlobalScript.creamColor);
        guntext.parentUIObject = frameSprite;
        guntext.positionFromLeft(0.03f, 0.04f);
        guntext.parentUIObject = invenBar;

        guncounttext = text1.addTextInstance("2", 0f, 0f, 1f, 0, GlobalScript.creamColor);
        guncounttext.parentUIObject = frameSprite;
        guncounttext.positionFromCenter(0f, 0.385f);
        guncounttext.alignMode = UITextAlignMode.Center;
        guncounttext.parentUIObject = invenBar;
    }

    /// <summary>
    /// Loads and shows the 3D model for the item type: 0 is a bow, 1 armour, 2 a spear and 3 a
    /// catapult. Each prefab comes from Resources under finalguns or finaldrones, named by type and
    /// recmNumber, e.g. "finalguns/Spear4". Each case makes an empty parent under the popup,
    /// instantiates the prefab under it, sets its local placement, moves the tree to UILayer and
    /// stores the parent in guns. Any other itemType creates nothing. If a prefab is missing,
    /// Resources.Load returns null and Instantiate throws.
    /// </summary>
    void AddWeapon(int itemType, int recmNumber)
    {
        // Light level for every type except armour, whose case lowers it to 1.2.
        pointLight.intensity = 2f;
        Debug.Log("itemtype is ******" + itemType);
        switch (itemType)
        {
            case 0:


                // The parent is scaled up 100 times and lifted slightly; the bow inside it is
                // scaled 1.5 and turned -80 degrees about x and 180 about y.
                GameObject parent = new GameObject();
                parent.transform.parent = gameObject.transform;
                parent.transform.localScale = Vector3.one * 100;
                parent.transform.localPosition = new Vector3(0, .14f, 0);
                // The bow is created at centerpoint's pose, then its local position, scale and
                // rotation are overwritten once it is parented.
                GameObject bowbow = Instantiate(Resources.Load("finalguns/Bow" + recmNumber), centerpoint.position, centerpoint.rotation) as GameObject;
                bowbow.transform.parent = parent.transform;

                bowbow.transform.localPosition = new Vector3(0.3f, 0.1f, 2f);
                bowbow.transform.localScale = Vector3.one * 1.5f;
                bowbow.transform.localRotation = Quaternion.Euler(new Vector3(-80, 180, 0));
                bowbow.SetActive(true);
                parent.transform.parent = transform;
                guns = parent;
                guns.SetActive(true);
                // setLayer puts the parent and every object under it on UILayer.
                setLayer(parent, LayerMask.NameToLayer("UILayer"));
                break;

            // Catapult prefabs come from the finaldrones folder rather than finalguns.
            case 3:

                Debug.Log("Creating Catapult!!");
                parent = new GameObject();
                parent.transform.parent = gameObject.transform;
                parent.transform.localPosition = new Vector3(0, .14f, 0);
                GameObject bowspear = Instantiate(Resources.Load("finaldrones/Catapult" + recmNumber)) as GameObject;
                bowspear.transform.parent = parent.transform;

                bowspear.transform.localPosition = new Vector3(0.3f, -0.24f, 2f);
                // Catapult scale by variant: variant 1 is set to 1.5, variant 3 to 0.00082, and
                // any other variant has 0.02 taken off each axis of the prefab's own scale.
                if (recmNumber == 1)
                {
                    bowspear.transform.localScale = Vector3.one * 1.5f;
                }
                else if (recmNumber == 3)
                {
                    bowspear.transform.localScale = Vector3.one * 0.00082f;
                }
                else
                {
                    bowspear.transform.localScale -= new Vector3(.02f, .02f, .02f);
                }
                bowspear.SetActive(true);

                parent.transform.parent = transform;
                setLayer(parent, LayerMask.NameToLayer("UILayer"));
                guns = parent;
                guns.SetActive(true);
                break;


            // The spear's parent keeps scale 1 and sits at the popup's origin; the spear itself is
            // scaled 4.2.
            case 2:


                parent = new GameObject();
                parent.transform.parent = gameObject.transform;
                parent.transform.localPosition = new Vector3(0, 0, 0);
                GameObject bowcatapult = Instantiate(Resources.Load("finalguns/Spear" + recmNumber)) as GameObject;
                bowcatapult.transform.parent = parent.transform;
                bowcatapult.transform.localPosition = new Vector3(0.4f, 0.1f, 2f);
                bowcatapult.transform.localScale = Vector3.one * 4.2f;
                bowcatapult.SetActive(true);

                parent.transform.parent = transform;
                setLayer(parent, LayerMask.NameToLayer("UILayer"));
                guns = parent;
                guns.SetActive(true);
                break;



            // Armour uses a parent scaled 10 and set far back at z 71 and down at y -8.31, along
            // with the dimmer light.
            case 1:
                pointLight.intensity = 1.2f;
                parent = new GameObject();
                parent.transform.parent = gameObject.transform;
                parent.transform.localScale = Vector3.one * 10;
                parent.transform.localPosition = new Vector3(0f, -8.31f, 71f);
                GameObject bowarmour = Instantiate(Resources.Load("finalguns/Armour" + recmNumber)) as GameObject;
                bowarmour.transform.parent = parent.transform;

                bowarmour.transform.localPosition = new Vector3(0.9f, 1f, 2f);
                bowarmour.transform.localScale = Vector3.one * 1.3f;
                bowarmour.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
                bowarmour.SetActive(true);

                parent.transform.parent = transform;
                setLayer(parent, LayerMask.NameToLayer("UILayer"));
                guns = parent;
                guns.SetActive(true);


                Debug.Log("armour should be active****" + bowarmour.active);
                break;

        }
    }

    /// <summary>
    /// Sets the layer on obj and then, depth first, on every descendant, because a GameObject's
    /// layer is not passed on to its children in Unity.
    /// </summary>
    void setLayer(GameObject obj, int layer)
    {
        obj.layer = layer;
        int count = obj.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            setLayer(obj.transform.GetChild(i).gameObject, layer);
        }
    }



    /// <summary>
    /// Rebuilds the price before discount from the discounted price: 100 * price / (100 -
    /// discount), truncated to an int. Example: 599 at 40 percent gives 59900 / 60 = 998.33, so
    /// 998. The discount must stay below 100; at 100 the float division yields infinity before the
    /// cast.
    /// </summary>
    int getActualValue(float discountPrice, float discount)
    {
        int finalPrice;

        finalPrice = (int)(100 * discountPrice / (100 - discount));
        return finalPrice;

    }

    /// <summary>
    /// Fills the two-tile pack's fields: fixed captions, coin art "coffer", gem art set 5, amounts
    /// from GlobalScript.c and g, prices from GlobalScript.disprice and pDisc, and purchase index
    /// 12. The description has manual line breaks placed per iPhone type to fit its strip.
    /// </summary>
    void getlastOfferDetail()
    {
        int iano = GlobalScript.iano;
        screenName.text = GlobalScript.on;
        coinPack = "VAULT OF COINS";
        // Coins are formatted with digit grouping, so 25000 shows as 25,000.
        coinsAmount = string.Format("{0:N0}", GlobalScript.c);
        coinsImage = "coffer";
        gemPack = "VAULT OF GEMS";
        gemsAmount = GlobalScript.g.ToString();
        gemsImage = "5";
        totalPrice = getActualValue(GlobalScript.disprice, GlobalScript.pDisc).ToString();
        disCountPrice = GlobalScript.disprice.ToString();

        buyUserOffer = 12;
        descriptionText = " Take your strength to peak by buying the most powerful weapons and armour with this \n value pack.";
        switch (SceneLoader.Device_Type)
        {
            case DeviceResolutionType.Iphone:
                descriptionText = " Take your strength to peak by buying the most powerful weapons and \n armour with this value pack.";
                break;
            case DeviceResolutionType.IphoneWide:
                descriptionText = " Take your strength to peak by buying the most powerful weapons and armour \n with this value pack.";
                break;
            case DeviceResolutionType.Iphone6:
                descriptionText = " Take your strength to peak by buying the most powerful weapons and armour with \n this value pack.";
                break;
            case DeviceResolutionType.Iphone6p:
                descriptionText = " Take your strength to peak by buying the most powerful weapons and armour \n with this value pack.";
                break;
        }
    }
    /// <summary>
    /// Fills the three-tile pack's fields from GlobalScript.pkId: captions, coin and gem art,
    /// weapon name and image, prices, and a description with per-device line breaks. Packs 1 to 4
    /// differ in art and wording, and any other pkId falls to the default case, which matches pack
    /// 1. The title, amounts and prices come from GlobalScript in every case.
    /// </summary>
    void getOfferDetails()
    {
        int pkid = GlobalScript.pkId;
        int iano = GlobalScript.iano;
        switch (pkid)
        {
            case 1:
                screenName.text = GlobalScript.on;
                coinPack = "CHANGE OF COINS";
                coinsAmount = string.Format("{0:N0}", GlobalScript.c);
                coinsImage = "pouch";
                gemPack = "CHANGE OF GEMS";
                gemsAmount = GlobalScript.g.ToString();
                gemsImage = "1";
                weapontypeName = GlobalScript.wn;
                weaponName = "DARKFANG";
                weapontypeValue = "1";
                weaponImage = "Bow_2";
                totalPrice = getActualValue(GlobalScript.disprice, GlobalScript.pDisc).ToString();
                disCountPrice = GlobalScript.disprice.ToString();

                // The purchase index is (pkId - 1) * 3 + (iano - 1): pack 1 uses 0 to 2, pack 2
                // uses 3 to 5, pack 3 uses 6 to 8 and pack 4 uses 9 to 11. For example, pack 3
                // with iano 2 gives 7. An iano outside 1 to 3 leaves buyUserOffer unchanged.
                switch (iano)
                {
                    case 1:
                        buyUserOffer = 0;
                        break;
                    case 2:
                        buyUserOffer = 1;
                        break;
                    case 3:
                        buyUserOffer = 2;
                        break;
                }
                // This wording is used on iPads and other unlisted devices; the switch below swaps
                // in versions with line breaks placed for each iPhone type.
                descriptionText = " This Pack is designed to give you a flying start. Discounted pack of precious gems and \n valuable coins, along with the powerful Darkfang Bow will surely give you a speedy \n head start.";
                switch (SceneLoader.Device_Type)
                {
                    case DeviceResolutionType.Iphone:
                        descriptionText = " This Pack is designed to give you a flying start. Discounted pack of \n precious gems and valuable coins, along with the powerful Darkfang \n Bow will surely give you a speedy head start.";
                        break;
                    case DeviceResolutionType.IphoneWide:
                        descriptionText = " This Pack is designed to give you a flying start. Discounted pack of precious \n gems and valuable coins, along with the powerful Darkfang Bow will surely give \n you a speedy head start.";
                        break;
                    case DeviceResolutionType.Iphone6:
                        descriptionText = " This Pack is designed to give you a flying start. Discounted pack of precious gems \n and valuable coins, along with the powerful Darkfang Bow will surely give you a \n speedy head start.";
                        break;
                    case DeviceResolutionType.Iphone6p:
                        descriptionText = " This Pack is designed to give you a flying start. Discounted pack of precious gems \n and valuable coins, along with the powerful Darkfang Bow will surely give you a \n speedy head start.";
                        break;

                }
                break;
            case 2:
                screenName.text = GlobalScript.on;
                coinPack = "WALLET OF COINS";
                coinsAmount = string.Format("{0:N0}", GlobalScript.c);
                coinsImage = "pouch big";
                gemPack = "WALLET OF GEMS";
                gemsAmount = GlobalScript.g.ToString();
                gemsImage = "2";
                weapontypeName = GlobalScript.wn;
                weaponName = "THUNDERGAURD";
                weapontypeValue = "1";
                weaponImage = "Armour_2";
                totalPrice = getActualValue(GlobalScript.disprice, GlobalScript.pDisc).ToString();
                disCountPrice = GlobalScript.disprice.ToString();
                switch (iano)
                {
                    case 1:
                        buyUserOffer = 3;
                        break;
                    case 2:
                        buyUserOffer = 4;
                        break;
                    case 3:
                        buyUserOffer = 5;
                        break;
                }
                descriptionText = " Power Punch Pack is designed to make your position more powerful. Pack of valuable gems \n and coins, along with the protective Thundergaurd Armour at this discounted price will \n surely make you a very strong warrior.";
                switch (SceneLoader.Device_Type)
                {
                    case DeviceResolutionType.Iphone:
                        descriptionText = " Power Punch Pack is to make your position more powerful. Pack of \n valuable gems and coins, along with the Thundergaurd Armour at \n this discounted price will surely make you a very strong warrior.";
                        break;
                    case DeviceResolutionType.IphoneWide:
                        descriptionText = " Power Punch Pack is designed to make your position more powerful. Pack of \n valuable gems and coins, along with the protective Thundergaurd Armour at \n this discounted price will surely make you a very strong warrior.";
                        break;
                    case DeviceResolutionType.Iphone6:
                        descriptionText = " Power Punch Pack is designed to make your position more powerful. Pack of valuable \n gems and coins, along with the protective Thundergaurd Armour at this discounted \n price will surely make you a very strong warrior.";
                        break;
                    case DeviceResolutionType.Iphone6p:
                        descriptionText = " Power Punch Pack is designed to make your position more powerful. Pack of \n valuable gems  and coins, along with the protective Thundergaurd Armour at \n this discounted price will surely make you a very strong warrior.";
                        break;

                }
                break;
            case 3:
                screenName.text = GlobalScript.on;
                coinPack = "BAG OF COINS";
                coinsAmount = string.Format("{0:N0}", GlobalScript.c);
                coinsImage = "bag";
                gemPack = "BAG OF GEMS";
                gemsAmount = GlobalScript.g.ToString();
                gemsImage = "3";
                weapontypeName = GlobalScript.wn;
                weaponName = "WARLOCK";
                weapontypeValue = "1";
                weaponImage = "Bow_4";
                totalPrice = getActualValue(GlobalScript.disprice, GlobalScript.pDisc).ToString();
                disCountPrice = GlobalScript.disprice.ToString();

                switch (iano)
                {
                    case 1:
                        buyUserOffer = 6;
                        break;
                    case 2:
                        buyUserOffer = 7;
                        break;
                    case 3:
                        buyUserOffer = 8;
                        break;
                }
                descriptionText = " This Pack is designed for you to attain new heights of power. A Premier Warlock Bow \n along with best priced pack of precious gems and coins are all you need to eliminate \n your enemies.";
                switch (SceneLoader.Device_Type)
                {
                    case DeviceResolutionType.Iphone:
                        descriptionText = " This Pack is designed for you to attain new heights of power. A \n Premier Warlock Bow along with best priced pack of precious gems \n and coins are all you need to eliminate your enemies.";
                        break;
                    case DeviceResolutionType.IphoneWide:
                        descriptionText = " This Pack is designed for you to attain new heights of power. A Premier \n Warlock Bow along with best priced pack of precious gems and coins are all \n you need to eliminate your enemies.";
                        break;
                    case DeviceResolutionType.Iphone6:
                    case DeviceResolutionType.Iphone6p:
                        descriptionText = " This Pack is designed for you to attain new heights of power. A Premier Warlock \n Bow along with best priced pack of precious gems and coins are all you need to \n eliminate your enemies.";
                        break;

                }
                break;

            case 4:
                screenName.text = GlobalScript.on;
                coinPack = "CHEST OF COINS";
                coinsAmount = string.Format("{0:N0}", GlobalScript.c);
                coinsImage = "sack";
                gemPack = "CHEST OF GEMS";
                gemsAmount = GlobalScript.g.ToString();
                gemsImage = "4";
                weapontypeName = GlobalScript.wn;
                weaponName = "STEELSKIN";
                weapontypeValue = "1";
                weaponImage = "Armour_4";
                totalPrice = getActualValue(GlobalScript.disprice, GlobalScript.pDisc).ToString();
                disCountPrice = GlobalScript.disprice.ToString();

                switch (iano)
                {
                    case 1:
                        buyUserOffer = 9;
                        break;
                    case 2:
                        buyUserOffer = 10;
                        break;
                    case 3:
                        buyUserOffer = 11;
                        break;
                }
                descriptionText = " Deadly Punch is designed to make you invincible. Pack of invaluable gems and coins along \n with life saving Steelskin Armour is all you need to make yourself unconquerable.";
                switch (SceneLoader.Device_Type)
                {
                    case DeviceResolutionType.Iphone:
                        descriptionText = " Deadly Punch is designed to make you invincible. Pack of invaluable \n gems and coins along with life saving Steelskin Armour is all you need \n to make yourself unconquerable.";
                        break;
                    case DeviceResolutionType.IphoneWide:
                        descriptionText = " Deadly Punch is designed to make you invincible. Pack of invaluable gems and \n coins along with life saving Steelskin Armour is all you need to make yourself \n unconquerable.";
                        break;
                    case DeviceResolutionType.Iphone6:
                        descriptionText = " Deadly Punch is designed to make you invincible. Pack of invaluable gems and coins \n along with life saving Steelskin Armour is all you need to make yourself unconquerable.";
                        break;
                    case DeviceResolutionType.Iphone6p:
                        descriptionText = " Deadly Punch is designed to make you invincible. Pack of invaluable gems and coins \n along with life saving Steelskin Armour is all you need to make yourself \n unconquerable.";
                        break;
                }
                break;

            // Any pkId other than 1 to 4 shows pack 1's content and purchase indexes 0 to 2.
            default:
                screenName.text = GlobalScript.on;
                coinPack = "CHANGE OF COINS";
                coinsAmount = string.Format("{0:N0}", GlobalScript.c);
                coinsImage = "pouch";
                gemPack = "CHANGE OF GEMS";
                gemsAmount = GlobalScript.g.ToString();
                gemsImage = "1";
                weapontypeName = GlobalScript.wn;
                weaponName = "DARKFANG";
                weapontypeValue = "1";
                weaponImage = "Bow_2";
                totalPrice = getActualValue(GlobalScript.disprice, GlobalScript.pDisc).ToString();
                disCountPrice = GlobalScript.disprice.ToString();
                switch (iano)
                {
                    case 1:
                        buyUserOffer = 0;
                        break;
                    case 2:
                        buyUserOffer = 1;
                        break;
                    case 3:
                        buyUserOffer = 2;
                        break;
                }

                descriptionText = " This Pack is designed to give you a flying start. Discounted pack of precious gems and \n valuable coins, along with the powerful Darkfang Bow will surely give you a speedy \n head start.";
                switch (SceneLoader.Device_Type)
                {
                    case DeviceResolutionType.Iphone:
                        descriptionText = " This Pack is designed to give you a flying start. Discounted pack \n of precious gems and valuable coins, along with the powerful \n Darkfang Bow will surely give you a speedy head start.";
                        break;
                    case DeviceResolutionType.IphoneWide:
                        descriptionText = " This Pack is designed to give you a flying start. Discounted pack of precious \n gems and valuable coins, along with the powerful Darkfang Bow will surely \n give you a speedy head start.";
                        break;
                    case DeviceResolutionType.Iphone6:
                        descriptionText = " This Pack is designed to give you a flying start. Discounted pack of precious gems \n and valuable coins, along with the powerful Darkfang Bow  will surely give you a \n speedy head start.";
                        break;
                    case DeviceResolutionType.Iphone6p:
                        descriptionText = " This Pack is designed to give you a flying start. Discounted pack of precious gems \n and valuable coins, along with the powerful Darkfang Bow will surely give you a \n speedy head start.";
                        break;
                }
                break;

        }
    }

    /// <summary>
    /// Sets currentWeapon from GlobalScript.wptp and the model variant currentWeaponNumber from
    /// GlobalScript.itNo, and picks weaponDescription. Bows and armour get a random description;
    /// spears and catapults use fixed text with per-device line breaks. A type or number outside
    /// these cases leaves the fields as they were.
    /// </summary>
    void getWeaponDetails()
    {
        int weapontype = GlobalScript.wptp;
        int weaponnumber = GlobalScript.itNo;
        switch (weapontype)
        {
            case 0:
                bowDescription();
                currentWeapon = 0;
                Debug.Log("weapon is bow");
                // The variant is twice the item number: bows 1 to 5 give 2 to 10, armour 1 to 4
                // gives 2 to 8, and spear and catapult 1 and 2 give 2 and 4.
                switch (weaponnumber)
                {
                    case 1:
                        currentWeaponNumber = 2;
                        break;
                    case 2:
                        currentWeaponNumber = 4;
                        break;
                    case 3:
                        currentWeaponNumber = 6;
                        break;
                    case 4:
                        currentWeaponNumber = 8;
                        break;
                    case 5:
                        currentWeaponNumber = 10;
                        break;
                }

                break;



            // Catapult descriptions are fixed; only the Iphone version breaks its lines
            // differently.
            case 3:
                currentWeapon = 3;
                switch (weaponnumber)
                {
                    case 1:
                        currentWeaponNumber = 2;
                        weaponDescription = " The roar of this powerful Catapult will blow off all the \n opponents. Do avail this limited period offer.";
                        switch (SceneLoader.Device_Type)
                        {
                            case DeviceResolutionType.Iphone:
                                weaponDescription = " The roar of this powerful Catapult will blow \n off all the opponents. Do avail this limited \n period offer.";
                                break;
                            case DeviceResolutionType.IphoneWide:
                            case DeviceResolutionType.Iphone6:
                            case DeviceResolutionType.Iphone6p:
                                weaponDescription = " The roar of this powerful Catapult will blow off all the \n opponents. Do avail this limited period offer.";
                                break;


                        }
                        break;
                    case 2:
                        currentWeaponNumber = 4;
                        weaponDescription = " The roar of this powerful Catapult will blow off all the \n opponents. Do avail this limited period offer.";
                        switch (SceneLoader.Device_Type)
                        {
                            case DeviceResolutionType.Iphone:
                                weaponDescription = " The roar of this powerful Catapult will blow \n off all the opponents. Do avail this limited \n period offer.";
                                break;
                            case DeviceResolutionType.IphoneWide:
                            case DeviceResolutionType.Iphone6:
                            case DeviceResolutionType.Iphone6p:
                                weaponDescription = " The roar of this powerful Catapult will blow off all the \n opponents. Do avail this limited period offer.";
                                break;


                        }
                        break;

                }
                break;
            case 2:
                currentWeapon = 2;
                switch (weaponnumber)
                {
                    case 1:
                        currentWeaponNumber = 2;
                        weaponDescription = " The fury of this lethal Spear will spare no opponent. \n Purchase it before the offer ends.";
                        switch (SceneLoader.Device_Type)
                        {
                            case DeviceResolutionType.Iphone:
                                weaponDescription = " The fury of this lethal Spear will spare no \n opponent. Purchase it before the offer \n ends.";
                                break;
                            case DeviceResolutionType.IphoneWide:
                            case DeviceResolutionType.Iphone6:
                            case DeviceResolutionType.Iphone6p:
                                weaponDescription = " The fury of this lethal Spear will spare no opponent. \n Purchase it before the offer ends.";
                                break;
                        }
                        break;
                    case 2:
                        currentWeaponNumber = 4;
                        weaponDescription = " The fury of this lethal Spear will spare no \n opponent. Purchase it before the offer \n ends.";
                        switch (SceneLoader.Device_Type)
                        {
                            case DeviceResolutionType.Iphone:
                            case DeviceResolutionType.IphoneWide:
                            case DeviceResolutionType.Iphone6:
                            case DeviceResolutionType.Iphone6p:
                                weaponDescription = " The fury of this lethal Spear will spare no opponent. \n Purchase it before the offer ends.";
                                break;
                        }
                        break;

                }
                break;
            case 1:
                armourDescription();
                currentWeapon = 1;
                switch (weaponnumber)
                {
                    case 1:
                        currentWeaponNumber = 2;
                        break;
                    case 2:
                        currentWeaponNumber = 4;
                        break;
                    case 3:
                        currentWeaponNumber = 6;
                        break;
                    case 4:
                        currentWeaponNumber = 8;
                        break;
                }


                break;
        }
    }
    /// <summary>
    /// Picks one of three bow descriptions. Random.Range with int bounds excludes the upper bound,
    /// so 0, 1 and 2 are the possible cases. The device-specific versions differ only in where the
    /// lines break.
    /// </summary>
    void bowDescription()
    {
        switch (Random.Range(0, 3))
        {
            case 0:
                weaponDescription = " A powerful weapon is like a boon in war. Eliminate all your \n opponents with this special Bow.";
                switch (SceneLoader.Device_Type)
                {
                    case DeviceResolutionType.Iphone:
                        weaponDescription = " A powerful weapon is like a boon in war. \n Eliminate all your opponents with this Bow.";
                        break;
                    case DeviceResolutionType.IphoneWide:
                        weaponDescription = " A powerful weapon is like a boon in war. Eliminate \n all your opponents with this special Bow.";
                        break;
                    case DeviceResolutionType.Iphone6:
                        weaponDescription = " A powerful weapon is like a boon in war. Eliminate all \n your opponents with this special Bow.";
                        break;
                    case DeviceResolutionType.Iphone6p:
                        weaponDescription = " A powerful weapon is like a boon in war. Eliminate all \n your opponents with this special Bow.";
                        break;
                }
                break;
            case 1:

                weaponDescription = " Gain advantage over your opponents in war with the strike \n of this mighty Bow.";
                switch (SceneLoader.Device_Type)
                {
                    case DeviceResolutionType.Iphone:
                        weaponDescription = " Gain advantage over your opponents in war \n with the strike of this mighty Bow.";
                        break;
                    case DeviceResolutionType.IphoneWide:
                        weaponDescription = " Gain advantage over your opponents in war with the \n strike of this mighty Bow.";
                        break;
                    case DeviceResolutionType.Iphone6:
                    case DeviceResolutionType.Iphone6p:
                        weaponDescription = " Gain advantage over your opponents in war with the \n strike of this mighty Bow.";
                        break;
                }
                break;
            case 2:
                weaponDescription = " Annihilate your opponents with the wrath of this powerful \n Bow.";
                switch (SceneLoader.Device_Type)
                {
                    case DeviceResolutionType.Iphone:
                        weaponDescription = " Annihilate your opponents with the wrath of \n this powerful Bow.";
                        break;
                    case DeviceResolutionType.IphoneWide:
                    case DeviceResolutionType.Iphone6:
                    case DeviceResolutionType.Iphone6p:
                        weaponDescription = " Annihilate your opponents with the wrath of this \n powerful Bow.";
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// Same scheme as bowDescription for armour: one of three texts chosen at random, with line
    /// breaks placed per iPhone type.
    /// </summary>
    void armourDescription()
    {
        switch (Random.Range(0, 3))
        {
            case 0:
                weaponDescription = " A true warrior should be well geared for the battle.This \n upgraded Armour will guard you from the opponent's strike.";
                switch (SceneLoader.Device_Type)
                {
                    case DeviceResolutionType.Iphone:
                        weaponDescription = " A true warrior should be well geared for the \n battle. This upgraded Armour will guard you \n from the opponent's strike.";
                        break;
                    case DeviceResolutionType.IphoneWide:
                        weaponDescription = " A true warrior should be well geared for the battle. \n This upgraded Armour will guard you from the \n opponent's strike.";
                        break;
                    case DeviceResolutionType.Iphone6:
                    case DeviceResolutionType.Iphone6p:
                        weaponDescription = " A true warrior should be well geared for the battle. This \n upgraded Armour will guard you from the opponent's \n strike.";
                        break;
                }
                break;
            case 1:

                weaponDescription = " Get battle ready with this protective Armour. It will \n guard you from the opponent's arrows.";
                switch (SceneLoader.Device_Type)
                {
                    case DeviceResolutionType.Iphone:
                        weaponDescription = " Get battle ready with this protective \n Armour. It will guard you from the \n opponent's arrows.";
                        break;
                    case DeviceResolutionType.IphoneWide:
                        weaponDescription = " Get battle ready with this protective Armour. It will \n guard you from the opponent's arrows.";
                        break;
                    case DeviceResolutionType.Iphone6:
                        weaponDescription = " Get battle ready with this protective Armour. It will \n guard you from the opponent's arrows.";
                        break;
                    case DeviceResolutionType.Iphone6p:
                        weaponDescription = " Get battle ready with this protective Armour. It will \n guard you from the opponent's arrows.";
                        break;
                }
                break;
            case 2:

                weaponDescription = " Shield yourself from the opponent with this protective \n Armour. Do avail this special offer and save yourself.";
                switch (SceneLoader.Device_Type)
                {
                    case DeviceResolutionType.Iphone:
                        weaponDescription = " Shield yourself from the opponent with this \n protective Armour. Do avail this special offer \n and save yourself.";
                        break;
                    case DeviceResolutionType.IphoneWide:
                    case DeviceResolutionType.Iphone6:
                    case DeviceResolutionType.Iphone6p:
                        weaponDescription = " Shield yourself from the opponent with this protective \n Armour. Do avail this special offer and save yourself.";
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// Applies a percentage discount and truncates toward zero. For example, 260 at 40 percent
    /// gives 156, and 99 at 15 percent gives 84.15, returned as 84.
    /// </summary>
    int getDiscountedValue(float originalPrice, float discount)
    {
        float discountAmount;
        discountAmount = (originalPrice - ((originalPrice * discount) / 100f));
        return (int)discountAmount;

    }



    /// <summary>
    /// Resets the stat panel for currentItem. It blanks the text of all five rows, collapses and
    /// detaches every row, then re-attaches only the rows the item uses and refits the layout. Item
    /// 0 uses rows 0 to 3; item 1 uses row 4 (health); items 2, 3 and 5 use rows 0 and 1; item 4
    /// uses none. An item outside 0 to 5 keeps the previous range.
    /// </summary>
    void RefreshProgressBars()
    {
        // The parent is saved here and reapplied after the refit, together with the position used
        // when the rows were first built.
        UIObject parent = hStats.parentUIObject;
        for (int i = 0; i < totalItems; i++)
        {
            statstext[i].text = string.Empty;
            statsdigit[i].text = string.Empty;
            frameBars[i].scale = Vector3.zero;
            hStats.removeChild(frameBars[i], false);
        }
        Debug.Log("currentItem is ******" + currentItem);
        switch (currentItem)
        {
            case 0:
                numberOfBarsToDraw = 4;
                numberTostart = 0;
                break;
            case 1:
                numberOfBarsToDraw = 1;
                numberTostart = 4;
                break;
            case 2:
                numberOfBarsToDraw = 2;
                numberTostart = 0;
                break;
            case 3:
                numberOfBarsToDraw = 2;
                numberTostart = 0;
                break;
            case 4:
                numberOfBarsToDraw = 0;
                numberTostart = 0;
                break;
            case 5:
                numberOfBarsToDraw = 2;
                numberTostart = 0;
                break;

        }
        // Restores full scale on each used row before adding it back, undoing the zero scale set
        // above.
        for (int i = numberTostart; i < numberTostart + numberOfBarsToDraw; i++)
        {
            frameBars[i].localScale = Vector3.one;
            hStats.addChild(frameBars[i]);
        }
        hStats.matchSizeToContentSize();
        hStats.parentUIObject = parent;
        hStats.positionFromTopLeft(0.33f, 0.02f);
    }

    /// <summary>
    /// Reads the item's JSON text asset and parses it into a hashtable. It takes "name", "price"
    /// and, for each key in itemprops, the "value" of the first object in that key's array, as in
    /// {"price":"260","FirePower":[{"value":270.5}]}. A missing key makes the Hashtable lookup
    /// return null, so the ToString or cast that follows throws.
    /// </summary>
    void getItemProperties(string filename, string[] itemprops)
    {
        // Sized to totalItems, so itemprops must not hold more than five keys.
        weaponValues = new float[totalItems];
        _jsontextNew = Constant.GetTextAsset(filename).text;
        _jsonNewHashTable = MiniJsonExtensions.hashtableFromJson(_jsontextNew);
        weaponNameFile = _jsonNewHashTable["name"].ToString();
        weaponPriceFile = _jsonNewHashTable["price"].ToString();
        Debug.Log("weapon name*****" + weaponNameFile);
        Debug.Log("weapon price*****" + weaponPriceFile);
        for (int i = 0; i < itemprops.Length; i++)
        {
            System.Collections.ArrayList gunProperties = (System.Collections.ArrayList)_jsonNewHashTable[itemprops[i]];
            // Only the first element of each stat array is read, and its value is parsed as a
            // float.
            weaponValues[i] = float.Parse((((System.Collections.Hashtable)gunProperties[0])["value"]).ToString());
            Debug.Log("weapon values*****" + weaponValues[i]);
        }
    }
    /// <summary>
    /// Row label for a stat index by currentItem: item 5 uses the squad table, items 2 to 4 use the
    /// spear table with ACCURACY at index 2, and items 0 and 1 use statsSName.
    /// </summary>
    public string getItemName(int stat)
    {

        if (currentItem == 5)//for squad members
        {
            return statsSquadName[stat];
        }
        else
        {
            if (currentItem > 1)//for spear and catapult	
                return statsSNameSpear[stat];
            else//for bow and armour
                return statsSName[stat];
        }


    }


    /// <summary>
    /// Marks the purchase as coming from this offer, then hands the button and the discounted gem
    /// price text to the store. weaponbutton stays true until refreshButtonStatus runs, and until
    /// then Update leaves every toolkit's touch flag as it stands.
    /// </summary>
    void upgradeButtonPressed(UIButton sender)
    {
        GlobalScript.purchasedFromOffer = true;
        StoreItemsLanlerio.instance.upgradeButtonPressed2(sender, discountValueWeapon.text);
        weaponbutton = true;
    }


    /// <summary>
    /// The store's callback after a purchase step. It always clears weaponbutton so Update resumes.
    /// Equip relabels the buttons EQUIP and CLOSE. Equipped shows EQUIPPED, clears
    /// purchasedFromOffer, and disables the buy button in its highlighted state. Other statuses
    /// only clear the flag.
    /// </summary>
    public void refreshButtonStatus(ButtonPurchaseStatus status)
    {
        weaponbutton = false;
        if (status == ButtonPurchaseStatus.Equip)
        {
            buyButtonName2.text = "EQUIP";
            cancelButtonName2.text = "CLOSE";
        }
        else if (status == ButtonPurchaseStatus.Equipped)
        {
            buyButtonName2.text = "EQUIPPED";
            cancelButtonName2.text = "CLOSE";
            GlobalScript.purchasedFromOffer = false;
            weaponbutton = false;
            buyButton2.disable = true;
            buyButton2.highlighted = true;
        }
    }
    /// <summary>
    /// Undoes what Start and Update set. It clears the outside-touch flag on the recorded toolkits
    /// and on the toolkits of the active menus, re-enables the header buttons and the glows, then
    /// drops the static instance and the text references.
    /// </summary>
    void OnDestroy()
    {

        enableToolkitTouches();

        // Unity objects convert to false once destroyed, so these checks skip menus that are gone
        // as well as menus never created; only active menus get their toolkits cleared.
        if (MapSelectionLanlerio.instance && MapSelectionLanlerio.instance.gameObject.activeSelf)
        {
            MapSelectionLanlerio.instance.commonToolkit.useOutsideTouchControl = false;
            MapSelectionLanlerio.instance.buttonToolkit.useOutsideTouchControl = false;

            GUIScrolling.instance.commonToolkit.useOutsideTouchControl = false;
        }

        if (EquippedGuns.instance && EquippedGuns.instance.gameObject.activeSelf)
        {
            EquippedGuns.instance.buttonToolkit.useOutsideTouchControl = false;
            EquippedGuns.instance.commonToolkit.useOutsideTouchControl = false;
        }


        if (SquadSelectionScript.instance && SquadSelectionScript.instance.gameObject.activeSelf)
        {
            SquadSelectionScript.instance.buttonToolkit.useOutsideTouchControl = false;
            SquadSelectionScript.instance.commonToolkit.useOutsideTouchControl = false;
        }

        if (MultiArenaSelectionScript.instance && MultiArenaSelectionScript.instance.gameObject.activeSelf)
        {
            MultiArenaSelectionScript.instance.buttonToolkit.useOutsideTouchControl = false;
            MultiArenaSelectionScript.instance.commonToolkit.useOutsideTouchControl = false;
        }

        // Restores each header item that Start disabled and also clears the flag on all three of
        // the header's toolkits.
        if (UpperHeader.instance != null)
        {
            UpperHeader.instance.commonToolkit.useOutsideTouchControl = false;
            UpperHeader.instance.buttonToolkit.useOutsideTouchControl = false;
            UpperHeader.instance.offersToolkit.useOutsideTouchControl = false;
            UpperHeader.instance.backbutton.disable = false;
            UpperHeader.instance.powericon.disable = false;
            UpperHeader.instance.plusbutton.disable = false;
            UpperHeader.instance.settingsButton.disable = false;
            UpperHeader.instance.glowType.SetActive(true);
            UpperHeader.instance.transform.GetChild(5).gameObject.SetActive(true);
        }

        if (BIOMenu.instance != null)
        {
            BIOMenu.instance.commonToolkit.useOutsideTouchControl = false;
            BIOMenu.instance.buttonToolkit.useOutsideTouchControl = false;
        }

        if (EquippedGuns.instance != null)
        {
            EquippedGuns.instance.glowType.SetActive(true);
        }


        if (MapSelectionLanlerio.instance != null)
        {
            MapSelectionLanlerio.instance.glowType.SetActive(true);
        }

        if (SquadSelectionScript.instance != null)
        {
            SquadSelectionScript.instance.glowType.SetActive(true);
        }

        // MultiArenaSelectionScript's glow comes back only while that screen is not locked,
        // although Start hid it regardless.
        if (MultiArenaSelectionScript.instance != null && !MultiArenaSelectionScript.instance.locked)
        {
            MultiArenaSelectionScript.instance.glowType.SetActive(true);
        }
        // With instance cleared, other code that tests OffersPopUp.instance sees the popup as
        // closed.
        instance = null;
        text1 = null;
        text3 = null;
        screenName = null;
        gunNameText = null;
        guntext = null;
        guncounttext = null;

        buyButtonName2 = null;
        discountText = null;
        cancelButtonName2 = null;

        originalValueWeapon = null;
        discountValueWeapon = null;

        statstext = null;
        statsdigit = null;

        descriptionText = null;
        weaponDescription = null;
    }
    /// <summary>
    /// Runs each frame to keep touch routing in step with what is open. While another overlay is up
    /// (settings, about, in-app purchases, notifications or an active sales icon), every recorded
    /// toolkit's flag is cleared. Otherwise every toolkit is flagged again, and the popup's own two
    /// toolkits follow buttonClicked.
    /// </summary>
    void Update()
    {

        // While a store purchase from this popup is pending, the touch flags are left untouched.
        if (weaponbutton)
        {
            return;
        }

        // && binds tighter than ||, so the in-app check needs InApp.instance to exist and
        // InAppPurchases' object to be active. Settings, about and notifications count on their
        // instance existing alone, and the sales icon also needs its object active.
        if (SettingsLanlerio.instance || AboutUsScript.instance || (InApp.instance && InAppPurchases.instance.gameObject.activeSelf || NotificationScreenScript.instance || (SalesIconClick.instance && SalesIconClick.instance.gameObject.activeSelf)))
        {
            enableToolkitTouches();
        }
        else
        {
            // Rescans the scene each frame, so toolkits created since the last frame are flagged
            // too.
            disableToolkitTouches();
            // buttonClicked true flags the popup's own toolkits like the rest; false clears their
            // flag so they stay apart from the others.
            if (buttonClicked)
            {

                Toolkit1.useOutsideTouchControl = true;
                commonToolkit.useOutsideTouchControl = true;
            }
            else
            {
                Toolkit1.useOutsideTouchControl = false;
                commonToolkit.useOutsideTouchControl = false;


            }

        }
    }

    /// <summary>
    /// Parsed JSON from the last getItemProperties call. Like _jsontextNew it is static, so every
    /// instance shares it.
    /// </summary>
    static System.Collections.Hashtable _jsonNewHashTable;

}
