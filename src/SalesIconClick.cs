/*
 * Shows a full-screen discounted pack offer built from UIToolkit sprites and text, with a Buy
 * button handed to InAppPurchases and a Cancel button that closes it. Start sizes the window for
 * each DeviceResolutionType and draws the dimmed backdrop, window and sale badge. It then calls
 * lastOfferWindow when GlobalScript.pkId is 9 and valueOfferWindow otherwise; each fills the offer
 * fields from GlobalScript through its detail method and then lays out boxes, prices and buttons.
 * The popup starts hidden. hideGameObject(false) shows it and blocks touches on the other menus,
 * and backButtonPressed restores the saved flags, re-enables those menus and hides it again.
 */
using UnityEngine;
using System;

/// <summary>
/// Start stores this component in the static instance, so a second copy in the scene would replace
/// the first one there.
/// </summary>
public class SalesIconClick : MonoBehaviour
{

    /// <summary>
    /// Set in Start and cleared in OnDestroy, so it is null before the first Start and after
    /// destruction. Other scripts open and close the popup through it.
    /// </summary>
    public static SalesIconClick instance;

    /// <summary>
    /// Holds the Buy and Cancel buttons. This class never assigns any of these four toolkits, so
    /// they have to be set before Start runs, for example in the Inspector.
    /// </summary>
    public UIToolkit Toolkit1;
    /// <summary>
    /// Font source for the two UIText objects made in Start. Every label in the popup is drawn
    /// through those two objects.
    /// </summary>
    public UIToolkit textToolkit;
    /// <summary>
    /// The backdrop, window, frames and most icons come from this toolkit. When the popup is shown,
    /// hideGameObject(false) reopens it for touches together with Toolkit1, after blocking every
    /// other toolkit.
    /// </summary>
    public UIToolkit commonToolkit;
    /// <summary>
    /// The sale badge, box header bars, weapon icon and price frame come from here. Showing the
    /// popup does not reopen this toolkit for touches.
    /// </summary>
    public UIToolkit offersToolkit;

    /// <summary>
    /// text1 uses the Go_24 font and draws only the description. Both window builders change its
    /// lineSpacing per device, and that setting applies to every label made from it, not only the
    /// description.
    /// </summary>
    UIText text1;
    /// <summary>
    /// text3 uses the Go_32 font and draws the title, the badge text, the box captions, the
    /// amounts, both prices and the button labels.
    /// </summary>
    UIText text3;

    UISprite horizontalLine;
    UISprite horizontalLine1;
    UISprite horizontalLine2;

    UISprite leaderBoardBackground;
    UISprite boxFrame;

    UISprite leaderBoardBackground2;

    /// <summary>
    /// The title inside the header strip. Both detail methods overwrite its text with
    /// GlobalScript.on, so the string the window builders set just before them is replaced at once.
    /// </summary>
    UITextInstance screenName;

    UITextInstance gunNameText;
    UITextInstance guntext;
    UITextInstance guncounttext;
    UITextInstance buyButtonName2;
    /// <summary>
    /// The percentage on the sale badge. Start builds its text from getDiscount.
    /// </summary>
    UITextInstance discountText;
    UITextInstance cancelButtonName2;
    UITextInstance originalValueWeapon;
    UITextInstance discountValueWeapon;

    UIButton buyButton2;

    private float barScaleFactor = 1f;
    private float barPosFactorX = 1f;

    public string actualPriceValue;
    public string discountValue;
    static string[] stats = new string[] { "FirePower", "ReloadTime", "QuiverSize", "VisionTime", "Health" };

    /// <summary>
    /// Each row holds five values, one for each name in stats, in the same order.
    /// </summary>
    public static float[,] itemPropertiesMaxValues = new float[,] {
		{ 541.0f, 0.606f, 31.0f, 19.2f, 350 },
		{ 96f, 1200f, 65f, 350f, 6889f },
		{ 485f, 0.54f, 21f, 135f, 50 },
		{ 1213f, 0.357f, 21f, 135f, 50 },
		{ 19, 500, 10, 105, 105 },
		{ 1722, 1083, 3.84f, 135, 50 }

	};

	private int currentLevelWeapon;
	private string weapontypeName;
	private string weapontypeValue;
	private string weaponName;
	/// <summary>
	/// coinPack and gemPack are the captions on the coin and gem header bars. They and the string
	/// fields below are filled by getOfferDetails or getlastOfferDetail and then read by the window
	/// builders.
	/// </summary>
	private string coinPack;
	private string gemPack;
	private string coinsAmount;
	private string gemsAmount;
	/// <summary>
	/// The regular price as an integer string from getActualValue. Besides being shown, its Length
	/// picks the text scale and offset of both price labels. Example: "498" has length 3.
	/// </summary>
	private string totalPrice;
	/// <summary>
	/// coinsImage and weaponImage are sprite names without the .png extension. gemsImage is only a
	/// suffix appended to Gems_box_0.
	/// </summary>
	private string coinsImage;
	private string gemsImage;
	private string weaponImage;
	/// <summary>
	/// The pack description shown in the panel under the boxes. Each device type gets its own copy
	/// with line breaks placed by hand.
	/// </summary>
	private string descriptionText;
	/// <summary>
	/// The sale price as text. It is parsed back to float when the lower price label is drawn, so
	/// it must hold a number in the current culture.
	/// </summary>
	private string disCountPrice;

    public Transform centerpoint;
    private int currentWeapon;
    private int currentWeaponNumber;

    private float barPosFactorY;
    private int equipCurrentItem;
    /// <summary>
    /// The userData tag given to the Buy button. getOfferDetails sets 0 to 11 from pkId and iano,
    /// and getlastOfferDetail sets 12.
    /// </summary>
    private int buyUserOffer;



    /// <summary>
    /// kitstouch and toolkits are parallel arrays: entry i of kitstouch holds the
    /// useOutsideTouchControl value that toolkit i had before the popup was shown. Each call of
    /// disableToolkitTouches replaces both arrays. A second show without a close in between records
    /// the values already forced to true, and the later restore gives those back, so showing and
    /// closing have to alternate.
    /// </summary>
    private bool[] kitstouch;

    private object[] toolkits;

    private int currentItem;
    private float factor;

    //DISABLE ALL UITOOLKITS
    void disableToolkitTouches()
    {
        // Takes a snapshot of every UIToolkit present now, so toolkits created after this call are
        // neither blocked nor restored.
        toolkits = UnityEngine.Object.FindObjectsOfType(typeof(UIToolkit));
        // One saved flag per toolkit found, so the two arrays share their length and their index.
        kitstouch = new bool[toolkits.Length];
        for (int i = 0; i < toolkits.Length; i++)
        {
            // Saves each toolkit's own flag first, so that restoring puts back its earlier state
            // instead of forcing false.
            kitstouch[i] = ((UIToolkit)toolkits[i]).useOutsideTouchControl;
            ((UIToolkit)toolkits[i]).useOutsideTouchControl = true;
        }
    }

    //ENABLE ALL UITOOLKITS
    void enableToolkitTouches()
    {
        // This depends on disableToolkitTouches having run, because kitstouch is only set there.
        // If it never ran, kitstouch is null and the loop throws.
        for (int i = 0; i < kitstouch.Length; i++)
        {
            // A toolkit destroyed while the popup was open compares equal to null in Unity, so it
            // is skipped.
            if (toolkits[i] != null)
            {
                ((UIToolkit)toolkits[i]).useOutsideTouchControl = kitstouch[i];
            }
        }
    }

    /// <summary>
    /// Static instance is cleared so a destroyed popup is not reached through it.
    /// </summary>
    void OnDestroy()
    {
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
        descriptionText = null;

    }

    /// <summary>
    /// Builds the whole popup once, and the order matters. The device switch sets the sizing
    /// inputs. The UIText fonts must exist before any label is made. leaderBoardBackground must
    /// exist before the window builders parent everything to it, and screenName must exist before
    /// the detail methods write its text.
    /// </summary>
    void Start()
    {
        // The static instance lets other scripts open and close the popup. OnDestroy clears it
        // again.
        instance = this;

        float yPos = Screen.height * 0.78f;

        // The starting yPos is used only for this layout; every device path sets it differently.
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
            case DeviceResolutionType.Iphone:
                yPos = Screen.height * 0.74f;
                barScaleFactor = 0.9f;
                barPosFactorX = 0.65f;
                barPosFactorY = 0.008f;
                break;
            case DeviceResolutionType.IphoneWide:
                yPos = Screen.height * 0.72f;
                if (SceneLoader.androidLowerDevice)
                {
                    yPos = Screen.height * 0.74f;
                }
                barScaleFactor = 0.9f;
                barPosFactorX = 0.65f;
                barPosFactorY = 0.009f;
                break;
            case DeviceResolutionType.Iphone6:
            case DeviceResolutionType.Iphone6p:
                yPos = Screen.height * 0.72f;
                if (SceneLoader.androidLowerDevice)
                {
                    yPos = Screen.height * 0.74f;
                }
                barScaleFactor = 0.9f;
                barPosFactorX = 0.6f;
                barPosFactorY = 0.009f;
                break;
        }

        // Both fonts are made here and reused by every label in this class, including the labels
        // that valueOfferWindow and lastOfferWindow add later.
        text1 = new UIText(textToolkit, "Go_24", "Go_24.png");
        text3 = new UIText(textToolkit, "Go_32", "Go_32.png");

        // These are the defaults for device types the next switch does not list. Example: on
        // Iphone, x = width / 1.25, which is 0.8 of the width, the same as the default, while y =
        // height / 1.18 is about 0.847 of the height against the default 0.93.
        float x = Screen.width * 0.8f;
        float y = Screen.height * 0.93f;

        float x2 = Screen.width * 0.76f;
        float y2 = Screen.height * 0.15f;

        // x and y set the base window size. Every background and frame below is sized as a
        // multiple of them.
        switch (SceneLoader.Device_Type)
        {
            case DeviceResolutionType.Ipad:
            case DeviceResolutionType.IpadRetina:
                y = Screen.height * 0.8f;
                x = Screen.width * 0.81f;
                x2 = Screen.width * 0.76f;
                y2 = Screen.height * 0.15f;
                break;
            case DeviceResolutionType.Iphone:
                x = Screen.width / 1.25f;
                y = Screen.height / 1.18f;
                x2 = Screen.width * 0.76f;
                y2 = Screen.height * 0.15f;
                break;
            case DeviceResolutionType.IphoneWide:
            case DeviceResolutionType.Iphone6:
            case DeviceResolutionType.Iphone6p:
                x = Screen.width / 1.26f;
                y = Screen.height / 1.18f;
                x2 = Screen.width * 0.76f;
                y2 = Screen.height * 0.15f;
                break;
        }

        // A full-screen black sprite at 0.92 alpha that darkens everything behind the popup.
        UISprite staticBg = commonToolkit.createBackground("White.png", Screen.width, Screen.height, new Color(0f, 0f, 0f, 0.92f), 1);
        staticBg.positionCenter();


        // Created at size zero and then resized from x and y. It is the parent of the header strip
        // and the sale badge, and, through the backg parameter, of everything the window builders
        // add.
        leaderBoardBackground = commonToolkit.addSprite("shop_icon_bg.jpg", 0, 0, 2);
        leaderBoardBackground.color = UnityEngine.Color.grey;
        // Example: on iPad x = 0.81 * width, so the background is about 0.954 of the screen width.
        leaderBoardBackground.setSize(x * 1.17786f, y * 0.999f);
        leaderBoardBackground.positionFromCenter(0.05f, 0.0f);

        // The header strip. It is parented to the background and pinned to its top, and screenName
        // is attached to it further down.
        UISprite barGlow1 = commonToolkit.addSprite("Bar_glow.png", 0, 0, -2);
        barGlow1.setSize(x * 1.177f, y * 0.119f);
        barGlow1.parentUIObject = leaderBoardBackground;
        barGlow1.positionFromTop(0.002f, -0.0055f);

        // The window frame is a little larger than the background, 1.19 x wide against 1.178 x, so
        // its edge shows around it. Example: with x = 0.8 of the screen width, the frame is 0.952
        // of the width and the background about 0.942.
        UISprite windowBg1 = commonToolkit.createBackground("WindowEquip.png", x * 1.19f, y * 1.01f, 1);
        windowBg1.positionFromCenter(0.05f, -0.006f);

        // A second copy of the background image, parented to the window frame and centred in it.
        leaderBoardBackground2 = commonToolkit.addSprite("shop_icon_bg.jpg", 0, 0, -1);
        leaderBoardBackground2.parentUIObject = windowBg1;
        leaderBoardBackground2.setSize(x * 1.17782f, y * 0.997f);
        leaderBoardBackground2.positionCenter();

        // Only the Iphone device types adjust this part. On IphoneWide, Iphone6 and Iphone6p the
        // frame and the background both move from 0.05 to 0.07, and the inner image becomes
        // slightly shorter. On Iphone only the frame moves. Ipad types keep the positions set
        // above.
        switch (SceneLoader.Device_Type)
        {
            case DeviceResolutionType.Iphone:
                windowBg1.positionFromCenter(0.05f, -0.002f);
                break;
            case DeviceResolutionType.IphoneWide:
                windowBg1.positionFromCenter(0.07f, -0.002f);
                leaderBoardBackground.positionFromCenter(0.07f, 0.0f);
                leaderBoardBackground2.setSize(x * 1.17782f, y * 0.995f);
                break;
            case DeviceResolutionType.Iphone6:
                windowBg1.positionFromCenter(0.07f, -0.002f);
                leaderBoardBackground.positionFromCenter(0.07f, 0.0f);
                leaderBoardBackground2.setSize(x * 1.17782f, y * 0.994f);
                break;
            case DeviceResolutionType.Iphone6p:
                windowBg1.positionFromCenter(0.07f, -0.002f);
                leaderBoardBackground.positionFromCenter(0.07f, 0.0f);
                leaderBoardBackground2.setSize(x * 1.17782f, y * 0.995f);
                break;
        }

        // On Iphone6p the title scale follows the strip height: a strip 80 units high gives 80 *
        // 0.009 = 0.72. IpadRetina and all other types use a fixed 1.2. Only the last branch uses
        // depth -1 and the smaller 0.02 offset.
        if (SceneLoader.Device_Type == DeviceResolutionType.Iphone6p)
        {
            screenName = text3.addTextInstance("WEALTH", 0, 0, barGlow1.height * 0.009f, 0);
            screenName.parentUIObject = barGlow1;
            screenName.positionFromCenter(0.05f, 0.0f);
            screenName.color = GlobalScript.creamColor;
        }
        else if (SceneLoader.Device_Type == DeviceResolutionType.IpadRetina)
        {
            screenName = text3.addTextInstance("WEALTH", 0, 0, 1.2f, 0);
            screenName.parentUIObject = barGlow1;
            screenName.positionFromCenter(0.05f, 0.0f);
            screenName.color = GlobalScript.creamColor;
        }
        else
        {
            screenName = text3.addTextInstance("WEALTH", 0, 0, 1.2f, -1);
            screenName.parentUIObject = barGlow1;
            screenName.positionFromCenter(0.02f, 0.0f);
            screenName.color = GlobalScript.creamColor;
        }

        // The sale badge, shrunk to 95% of its sprite and placed at the top-left of the
        // background, slightly above its edge.
        UISprite salePanelBg = offersToolkit.addSprite("Sale_Red.png", 0, 0, -4);
        salePanelBg.setSize(salePanelBg.width * 0.95f, salePanelBg.height * 0.95f);
        salePanelBg.parentUIObject = leaderBoardBackground;
        salePanelBg.positionFromTopLeft(-0.05f, 0.9f);

        // SALE sits 0.2 and the percentage 0.5 from the top of the badge, so the two lines stack
        // inside it.
        UITextInstance saleText = text3.addTextInstance("SALE", 0, 0, 1.0f, -6);
        saleText.alignMode = UITextAlignMode.Center;
        saleText.parentUIObject = salePanelBg;
        saleText.positionFromTop(0.2f);

        discountText = text3.addTextInstance("-40%", 0, 0, 1.0f, -6);
        // This sets saleText a second time and not discountText, so the discount label keeps its
        // default alignment.
        saleText.alignMode = UITextAlignMode.Center;
        // The "-40%" placeholder is replaced by the live discount from GlobalScript.pDisc.
        discountText.text = "-" + getDiscount().ToString() + "%";
        discountText.parentUIObject = salePanelBg;
        discountText.positionFromTop(0.5f);

        // Only the wider device types move the badge, from 0.9 to 0.91. The Iphone case is empty
        // and the other types match no case, so they keep the earlier position.
        switch (SceneLoader.Device_Type)
        {
            case DeviceResolutionType.Iphone:
                break;
            case DeviceResolutionType.IphoneWide:
            case DeviceResolutionType.Iphone6:
            case DeviceResolutionType.Iphone6p:
                salePanelBg.positionFromTopLeft(-0.05f, 0.91f);
                break;
        }

        // pkId 9 shows the two-box coins-and-gems pack. Any other id shows the three-box pack,
        // which adds a weapon.
        if (GlobalScript.pkId == 9)
        {
            lastOfferWindow(leaderBoardBackground);
        }
        else
        {
            valueOfferWindow(leaderBoardBackground);
        }
        // Start builds the whole popup but leaves it hidden. It is shown later through
        // hideGameObject(false).
        hideGameObject(true);

    }


    /// <summary>
    /// Returns GlobalScript.pDisc unchanged and feeds only the badge text. The price recovery in
    /// the detail methods reads GlobalScript.pDisc directly, so the badge and the price agree on
    /// the percent only while this stays a plain pass-through.
    /// </summary>
    private int getDiscount()
    {
        return GlobalScript.pDisc;
    }



    /// <summary>
    /// Builds the three-box layout: coin, gem and weapon frames side by side, the description panel
    /// under them, then the price frame with Buy and Cancel. Every element is parented to backg.
    /// After the default placement, a per-device switch resizes and moves many of them again.
    /// </summary>
    void valueOfferWindow(UISprite backg)
    {
        // getOfferDetails, called next, replaces this title with GlobalScript.on in every branch.
        screenName.text = "VALUE PACK";
        // This must run before the widgets are built, because they read coinPack, totalPrice and
        // the other fields it fills.
        getOfferDetails();

        // The three frames share one size, taken from the screen rather than from the parent.
        // Their left offsets from backg are 0.02, 0.35 and 0.68.
        UISprite frame = commonToolkit.createBackground("shop_icon_bg.jpg", Screen.width * 0.28f, Screen.height * 0.38f, -2);
        frame.parentUIObject = backg;
        frame.positionFromTopLeft(0.15f, 0.02f);

        UISprite frame2 = commonToolkit.createBackground("shop_icon_bg.jpg", Screen.width * 0.28f, Screen.height * 0.38f, -2);
        frame2.parentUIObject = backg;
        frame2.positionFromTopLeft(0.15f, 0.35f);

        UISprite frame3 = commonToolkit.createBackground("shop_icon_bg.jpg", Screen.width * 0.28f, Screen.height * 0.38f, -2);
        frame3.parentUIObject = backg;
        frame3.positionFromTopLeft(0.15f, 0.68f);


        // The iphone4 layout has no backing panel. The description is placed straight on the
        // screen and scaled up instead.
        if (SceneLoader.DEVICEFACTOR == "_iphone4")
        {
            // The placeholder string is replaced by descriptionText two lines further down.
            UITextInstance discountInfo = text1.addTextInstance("DISCOUNT PACK UNLOCK EXTRA WEAPON", 0, 0, 0.98f, -4, GlobalScript.beigeColor);
            discountInfo.alignMode = UITextAlignMode.Left;
            discountInfo.text = descriptionText;
            discountInfo.positionFromTopLeft(0.65f, 0.03f);
            discountInfo.scale = Vector3.one * 1.5f;
            text1.lineSpacing = 0.8f;
        }
        else
        {

            // The panel is sized as a multiple of its own sprite: 3.8 times as wide and 0.4 times
            // as high.
            UISprite discountBg = commonToolkit.addSprite("shop_icon_bg.jpg", 0, 0, -2);
            discountBg.setSize(discountBg.width * 3.8f, discountBg.height * 0.4f);
            discountBg.parentUIObject = backg;
            discountBg.positionFromTop(0.65f);

            UITextInstance discountInfo = text1.addTextInstance("DISCOUNT PACK UNLOCK EXTRA WEAPON", 0, 0, 0.98f, -4, GlobalScript.beigeColor);
            discountInfo.alignMode = UITextAlignMode.Left;
            discountInfo.text = descriptionText;
            discountInfo.parentUIObject = discountBg;
            discountInfo.positionFromTopLeft(0.1f, 0.01f);

            // setSize here multiplies the current size, so the factors stack. On IphoneWide the
            // panel ends up 3.8 * 1.13 = 4.294 sprite widths wide and 0.4 * 1.2 = 0.48 sprite
            // heights high. Ipad types and Iphone keep the default size.
            switch (SceneLoader.Device_Type)
            {
                case DeviceResolutionType.IphoneWide:
                    discountBg.setSize(discountBg.width * 1.13f, discountBg.height * 1.2f);
                    discountBg.positionFromTop(0.6f);
                    discountInfo.scale = Vector3.one * 1.3f;
                    text1.lineSpacing = 0.8f;
                    break;
                case DeviceResolutionType.Iphone6:
                    discountBg.setSize(discountBg.width * 1.13f, discountBg.height * 1.2f);
                    discountBg.positionFromTop(0.6f);
                    discountInfo.scale = Vector3.one * 1.4f;
                    break;
                case DeviceResolutionType.Iphone6p:
                    discountBg.setSize(discountBg.width * 1.13f, discountBg.height * 1.2f);
                    discountBg.positionFromTop(0.6f);
                    discountInfo.scale = Vector3.one * 1.2f;
                    text1.lineSpacing = 0.5f;
                    break;
            }

        }


        // first box containing 
        UISprite coinsBg1 = offersToolkit.addSprite("Header_Inapp_sale_box.png", 0, 0, -3);
        // Each header bar is 1.17 times its sprite width and 1.8 times its height. The later
        // device switch can widen it by a further 1.13, which gives about 1.32 times the sprite
        // width.
        coinsBg1.setSize(coinsBg1.width * 1.17f, coinsBg1.height * 1.8f);
        coinsBg1.parentUIObject = frame;
        coinsBg1.positionFromTop(0f);

        // The placeholder is swapped for coinPack before the label is placed. The gem and weapon
        // captions follow the same pattern.
        UITextInstance coinsBoxText = text3.addTextInstance("coins", 0, 0, 1.0f, -3, GlobalScript.creamColor);
        coinsBoxText.alignMode = UITextAlignMode.Center;
        coinsBoxText.text = coinPack;
        coinsBoxText.parentUIObject = coinsBg1;
        coinsBoxText.positionCenter();

        // The sprite name is built from coinsImage, so pouch becomes pouch.png. This icon comes
        // from commonToolkit, while the weapon icon comes from offersToolkit.
        UISprite coinIcon = commonToolkit.addSprite(coinsImage + ".png", 0, 0, -3);
        coinIcon.setSize(coinIcon.width * 1.8f, coinIcon.height * 1.8f);
        coinIcon.parentUIObject = frame;
        coinIcon.positionCenter();

        // coinsAmount already comes grouped with N0, so 1500 shows as 1,500 under a culture that
        // groups with commas.
        UITextInstance coinsAmountText = text3.addTextInstance("1500", 0, 0, 1.4f, -4, GlobalScript.creamColor);
        coinsAmountText.alignMode = UITextAlignMode.Left;
        coinsAmountText.text = coinsAmount;
        coinsAmountText.parentUIObject = frame;
        coinsAmountText.positionFromBottomLeft(0.1f, 0.33f);



        // second box containing 
        UISprite gemsBg1 = offersToolkit.addSprite("Header_Inapp_sale_box.png", 0, 0, -3);
        gemsBg1.setSize(gemsBg1.width * 1.17f, gemsBg1.height * 1.8f);
        gemsBg1.parentUIObject = frame2;
        gemsBg1.positionFromTop(0f);

        UITextInstance gemsText = text3.addTextInstance("CHANGE OF GEMS", 0, 0, 1.0f, -3, GlobalScript.creamColor);
        gemsText.alignMode = UITextAlignMode.Center;
        gemsText.text = gemPack;
        gemsText.parentUIObject = gemsBg1;
        gemsText.positionCenter();

        // The gem icon name joins a fixed prefix with gemsImage. A gemsImage of 3 gives
        // Gems_box_03.png.
        UISprite gemsIcon = commonToolkit.addSprite("Gems_box_0" + gemsImage + ".png", 0, 0, -3);
        gemsIcon.setSize(gemsIcon.width * 1.8f, gemsIcon.height * 1.8f);
        gemsIcon.parentUIObject = frame2;
        gemsIcon.positionCenter();

        // gemsAmount is a plain ToString with no grouping, so 1500 gems would show as 1500. The
        // coin amount is formatted differently.
        UITextInstance gemsAmountText = text3.addTextInstance("100", 0, 0, 1.4f, -4, GlobalScript.creamColor);
        gemsAmountText.alignMode = UITextAlignMode.Left;
        gemsAmountText.text = gemsAmount;
        gemsAmountText.parentUIObject = frame2;
        gemsAmountText.positionFromBottomLeft(0.1f, 0.4f);



        // third box containing of weapons

        UISprite weaponBg1 = offersToolkit.addSprite("Header_Inapp_sale_box.png", 0, 0, -3);
        weaponBg1.setSize(weaponBg1.width * 1.17f, weaponBg1.height * 1.8f);
        weaponBg1.parentUIObject = frame3;
        weaponBg1.positionFromTop(0f);

        UITextInstance weaponText = text3.addTextInstance("DARKFANG", 0, 0, 1.0f, -3, GlobalScript.creamColor);
        weaponText.alignMode = UITextAlignMode.Center;
        weaponText.text = weaponName;
        weaponText.parentUIObject = weaponBg1;
        weaponText.positionCenter();

        // weaponImage names a sprite in offersToolkit. For example, Bow_2 gives Bow_2.png.
        UISprite weaponIcon = offersToolkit.addSprite(weaponImage + ".png", 0, 0, -3);
        weaponIcon.setSize(weaponIcon.width * 1.4f, weaponIcon.height * 1.4f);
        weaponIcon.parentUIObject = frame3;
        weaponIcon.positionCenter();

        // The label shows weapontypeName, which comes from GlobalScript.wn. Packs 2 and 4 move it
        // further left, from 0.38 to 0.25.
        UITextInstance weaponNumberText = text3.addTextInstance("1", 0, 0, 1.2f, -4, GlobalScript.creamColor);
        weaponNumberText.alignMode = UITextAlignMode.Left;
        weaponNumberText.text = weapontypeName;
        weaponNumberText.parentUIObject = frame3;
        weaponNumberText.positionFromBottomLeft(0.1f, 0.38f);
        if (GlobalScript.pkId == 2 || GlobalScript.pkId == 4)
        {
            weaponNumberText.positionFromBottomLeft(0.1f, 0.25f);
        }

        //price frame ...
        UISprite priceFrame = offersToolkit.addSprite("Dark_blue.png", 0, 0, -3);
        // The price frame is sized through localScale instead of setSize. The wider device types
        // lower only its height factor, from 6.0 to 5.5.
        priceFrame.localScale = new Vector3(24f, 6.0f, 24f);
        priceFrame.parentUIObject = backg;
        priceFrame.positionFromBottomLeft(0.02f, 0.3f);


        // int.Parse throws if totalPrice is not an integer string. getActualValue always produces
        // one.
        UITextInstance MRPText = text3.addTextInstance(string.Empty + InAppPurchases.instance.inapppurchaseCostSymbol + " " + string.Format("{0:N0}", int.Parse(totalPrice)), 0, 0, 1.0f, -4, GlobalScript.darkgreyColor, UITextAlignMode.Right, UITextVerticalAlignMode.Top);
        MRPText.parentUIObject = priceFrame;
        MRPText.positionFromTopRight(0.09f, 0.02f);
        // Longer regular prices are drawn smaller and pushed further in so they stay inside the
        // price frame. Prices of one character keep scale 1.0.
        if (totalPrice.Length == 2)
        {
            Debug.Log("HERE IN SETTTING<<<<<");
            MRPText.textScale = 0.9f;
            MRPText.positionFromTopRight(0.12f, 0.02f);
        }
        else if (totalPrice.Length == 3)
        {
            Debug.Log("HERE IN SETTTING<<<<<");
            MRPText.textScale = 0.8f;
            MRPText.positionFromTopRight(0.15f, 0.02f);
        }
        else if (totalPrice.Length == 4)
        {
            Debug.Log("HERE IN SETTTING<<<<<");
            MRPText.textScale = 0.7f;
            MRPText.positionFromTopRight(0.18f, 0.02f);
        }
        else if (totalPrice.Length > 4)
        {
            Debug.Log("HERE IN SETTTING<<<<<");
            MRPText.textScale = 0.6f;
            MRPText.positionFromTopRight(0.20f, 0.02f);
        }

        // "0,0.00" always shows at least two integer digits, so 2.99 shows as 02.99. The Color
        // components above 1 saturate to full intensity.
        UITextInstance actualPriceText = text3.addTextInstance(string.Empty + InAppPurchases.instance.inapppurchaseCostSymbol + " " + string.Format("{0:0,0.00}", float.Parse(disCountPrice)), 0, 0, 1f, -4, new Color(254f, 173f, 0f), UITextAlignMode.Right, UITextVerticalAlignMode.Bottom);
        actualPriceText.parentUIObject = priceFrame;
        actualPriceText.positionFromBottomRight(0.01f, 0.02f);
        // The lower label follows the same length table as the upper one, so both shrink together.
        // Example: totalPrice 498 has length 3, which gives scale 0.8 and a bottom offset of 0.05.
        if (totalPrice.Length == 2)
        {
            actualPriceText.textScale = 0.9f;
            actualPriceText.positionFromBottomRight(0.03f, 0.02f);
        }
        else if (totalPrice.Length == 3)
        {
            actualPriceText.textScale = 0.8f;
            actualPriceText.positionFromBottomRight(0.05f, 0.02f);
        }
        else if (totalPrice.Length == 4)
        {
            actualPriceText.textScale = 0.7f;
            actualPriceText.positionFromBottomRight(0.07f, 0.02f);
        }
        else if (totalPrice.Length > 4)
        {
            actualPriceText.textScale = 0.6f;
            actualPriceText.positionFromBottomRight(0.09f, 0.02f);
        }

        // The two captions sit on the left of the price frame, opposite the price labels on its
        // right.
        UITextInstance regularText = text3.addTextInstance("REGULAR PRICE", 0, 0, 1f, -4, GlobalScript.creamColor);
        regularText.alignMode = UITextAlignMode.Left;
        regularText.parentUIObject = priceFrame;
        regularText.positionFromTopLeft(0.09f, 0.02f);

        UITextInstance discountText1 = text3.addTextInstance("DISCOUNTED PRICE", 0, 0, 1f, -4, GlobalScript.creamColor);
        discountText1.alignMode = UITextAlignMode.Left;
        discountText1.parentUIObject = priceFrame;
        discountText1.positionFromBottomLeft(0.07f, 0.02f);


        // The normal and pressed sprites are the same image. showScaleAnim supplies the press
        // feedback.
        UIButton buyButton1 = UIButton.create(Toolkit1, "Speed up button.png", "Speed up button.png", 0, 0, -3);
        buyButton1.buttonScale = Vector3.one;
        buyButton1.showScaleAnim = true;
        buyButton1.parentUIObject = backg;
        buyButton1.positionFromBottomRight(0.05f, 0.02f);

        UITextInstance buttonName1 = text3.addTextInstance("BUY", 0f, 0, 1f, -4, GlobalScript.creamColor);
        buttonName1.parentUIObject = buyButton1;
        buttonName1.positionCenter();
        // The tag tells InAppPurchases.buttonPressedBuyPack which pack to buy. It comes from
        // getOfferDetails.
        buyButton1.userData = buyUserOffer;
        // The handler belongs to InAppPurchases.instance, so that object has to exist when the
        // popup is built.
        buyButton1.onTouchUpInside += InAppPurchases.instance.buttonPressedBuyPack;

        //if we have the data we can purchase the packs.....
        if (InApp.instance.inappDataRecieved && Constant.productList.Count > 0)
        {
            buyButton1.setSpriteImage("Speed up button.png");
            buyButton1.disable = false;
        }
        else
        {
            buyButton1.setSpriteImage("disable_button.png");
            buyButton1.disable = true;
        }

        // Cancel is tagged 0 and routed to buttonPressed, which leads to backButtonPressed.
        UIButton cancelButton = UIButton.create(Toolkit1, "Swap button.png", "Swap button.png", 0, 0, -3);
        cancelButton.buttonScale = Vector3.one;
        cancelButton.showScaleAnim = true;
        cancelButton.parentUIObject = backg;
        cancelButton.positionFromBottomLeft(0.05f, 0.02f);

        // Tag 0 is what buttonPressed treats as cancel.
        cancelButton.userData = 0;
        cancelButton.onTouchUpInside += this.buttonPressed;
        UITextInstance cancelName1 = text3.addTextInstance("CANCEL", 0f, 0, 1f, -4, GlobalScript.creamColor);
        cancelName1.parentUIObject = cancelButton;
        cancelName1.positionCenter();


        // The per-device blocks run after the defaults and overwrite them, so the values here are
        // the ones that take effect.
        switch (SceneLoader.Device_Type)
        {
            // Ipad and IpadRetina match no case, so they keep the default placement above.
            case DeviceResolutionType.Iphone:
                buyButton1.positionFromBottomRight(0.03f, 0.02f);
                cancelButton.positionFromBottomLeft(0.035f, 0.02f);
                text1.lineSpacing = 0.8f;
                if (GlobalScript.pkId == 3)
                {
                    gemsIcon.positionFromTop(0.3f);
                }
                if (GlobalScript.pkId == 4)
                {
                    coinIcon.positionFromTop(0.28f);
                    gemsIcon.positionFromTop(0.2f);
                }

                // On Iphone the base scale is 1.1, which a one-character price keeps. The length
                // table lowers both labels in steps of 0.1: length 2 gives 1.0, length 3 gives
                // 0.9, length 4 gives 0.8 and longer prices give 0.7.
                actualPriceText.textScale = 1.1f;
                MRPText.textScale = 1.1f;
                regularText.positionFromTopLeft(0.12f, 0.02f);
                discountText1.positionFromBottomLeft(0.12f, 0.02f);
                actualPriceText.positionFromBottomRight(-0.01f, 0.02f);
                if (totalPrice.Length == 2)
                {
                    actualPriceText.textScale = 1f;
                    MRPText.textScale = 1f;
                }
                else if (totalPrice.Length == 3)
                {
                    actualPriceText.textScale = 0.9f;
                    MRPText.textScale = 0.9f;
                }
                else if (totalPrice.Length == 4)
                {
                    actualPriceText.textScale = 0.8f;
                    MRPText.textScale = 0.8f;
                    actualPriceText.positionFromBottomRight(0.05f, 0.02f);
                }
                else if (totalPrice.Length > 4)
                {
                    actualPriceText.textScale = 0.7f;
                    MRPText.textScale = 0.7f;
                    actualPriceText.positionFromBottomRight(0.07f, 0.02f);
                }
                break;
            case DeviceResolutionType.IphoneWide:
                // Widens each header bar by a further 1.13 and re-anchors it at the top-left of
                // its frame instead of using the earlier top position.
                coinsBg1.setSize(coinsBg1.width * 1.13f, coinsBg1.height);
                gemsBg1.setSize(gemsBg1.width * 1.13f, gemsBg1.height);
                weaponBg1.setSize(weaponBg1.width * 1.13f, weaponBg1.height);
                priceFrame.localScale = new Vector3(24f, 5.5f, 24f);

                coinsBg1.positionFromTopLeft(0f, 0f);
                gemsBg1.positionFromTopLeft(0f, 0f);
                weaponBg1.positionFromTopLeft(0f, 0f);

                buyButton1.positionFromBottomRight(0.03f, 0.02f);
                cancelButton.positionFromBottomLeft(0.035f, 0.02f);

                if (GlobalScript.pkId == 3)
                {
                    gemsIcon.positionFromTop(0.3f);
                }
                if (GlobalScript.pkId == 4)
                {
                    coinIcon.positionFromTop(0.26f);
                    gemsIcon.positionFromTop(0.18f);
                }
                text1.lineSpacing = 0.8f;

                // IphoneWide resets both prices to 1.0 before the length table. Only prices longer
                // than four characters also move the labels.
                actualPriceText.textScale = 1f;
                MRPText.textScale = 1f;
                MRPText.positionFromTopRight(0.14f, 0.02f);
                actualPriceText.positionFromBottomRight(0.03f, 0.02f);
                regularText.positionFromTopLeft(0.15f, 0.02f);
                discountText1.positionFromBottomLeft(0.07f, 0.02f);
                if (totalPrice.Length == 2)
                {
                    actualPriceText.textScale = 0.9f;
                    MRPText.textScale = 0.9f;
                }
                else if (totalPrice.Length == 3)
                {
                    actualPriceText.textScale = 0.8f;
                    MRPText.textScale = 0.8f;
                }
                else if (totalPrice.Length == 4)
                {
                    actualPriceText.textScale = 0.7f;
                    MRPText.textScale = 0.7f;
                }
                else if (totalPrice.Length > 4)
                {
                    actualPriceText.textScale = 0.6f;
                    MRPText.textScale = 0.6f;
                    MRPText.positionFromTopRight(0.16f, 0.02f);
                    actualPriceText.positionFromBottomRight(0.05f, 0.02f);
                }
                break;
            case DeviceResolutionType.Iphone6:
                coinsBg1.setSize(coinsBg1.width * 1.13f, coinsBg1.height);
                gemsBg1.setSize(gemsBg1.width * 1.13f, gemsBg1.height);
                weaponBg1.setSize(weaponBg1.width * 1.13f, weaponBg1.height);
                priceFrame.localScale = new Vector3(24f, 5.5f, 24f);

                coinsBg1.positionFromTopLeft(0f, 0f);
                gemsBg1.positionFromTopLeft(0f, 0f);
                weaponBg1.positionFromTopLeft(0f, 0f);

                buyButton1.positionFromBottomRight(0.03f, 0.02f);
                cancelButton.positionFromBottomLeft(0.035f, 0.02f);
                if (GlobalScript.pkId == 3)
                {
                    gemsIcon.positionFromTop(0.3f);
                }
                if (GlobalScript.pkId == 4)
                {
                    coinIcon.positionFromTop(0.28f);
                    gemsIcon.positionFromTop(0.20f);
                }


                // Iphone6 starts from the largest scale, 1.3, which a two-digit price keeps.
                // Three, four and more digits step down to 1.2, 1.1 and 1.0.
                actualPriceText.textScale = 1.3f;
                MRPText.textScale = 1.3f;

                regularText.positionFromTopLeft(0.12f, 0.02f);
                discountText1.positionFromBottomLeft(0.10f, 0.02f);
                if (totalPrice.Length == 2)
                {
                    MRPText.positionFromTopRight(0.07f, 0.02f);
                    actualPriceText.positionFromBottomRight(0.01f, 0.02f);
                }
                else if (totalPrice.Length == 3)
                {
                    actualPriceText.textScale = 1.2f;
                    MRPText.textScale = 1.2f;
                    MRPText.positionFromTopRight(0.07f, 0.02f);
                    actualPriceText.positionFromBottomRight(0.01f, 0.02f);
                }
                else if (totalPrice.Length == 4)
                {
                    actualPriceText.textScale = 1.1f;
                    MRPText.textScale = 1.1f;
                    MRPText.positionFromTopRight(0.07f, 0.02f);
                    actualPriceText.positionFromBottomRight(0.03f, 0.02f);
                }
                else if (totalPrice.Length > 4)
                {
                    actualPriceText.textScale = 1.0f;
                    MRPText.textScale = 1.0f;
                    MRPText.positionFromTopRight(0.09f, 0.02f);
                    actualPriceText.positionFromBottomRight(0.05f, 0.02f);
                }
                break;
            case DeviceResolutionType.Iphone6p:
                coinsBg1.setSize(coinsBg1.width * 1.13f, coinsBg1.height);
                gemsBg1.setSize(gemsBg1.width * 1.13f, gemsBg1.height);
                weaponBg1.setSize(weaponBg1.width * 1.13f, weaponBg1.height);
                priceFrame.localScale = new Vector3(24f, 5.5f, 24f);

                coinsBg1.positionFromTopLeft(0f, 0f);
                gemsBg1.positionFromTopLeft(0f, 0f);
                weaponBg1.positionFromTopLeft(0f, 0f);

                text1.lineSpacing = 0.5f;
                buyButton1.positionFromBottomRight(0.03f, 0.02f);
                cancelButton.positionFromBottomLeft(0.035f, 0.02f);
                if (GlobalScript.pkId == 3)
                {
                    gemsIcon.positionFromTop(0.3f);
                }
                if (GlobalScript.pkId == 4)
                {
                    coinIcon.positionFromTop(0.24f);
                    gemsIcon.positionFromTop(0.17f);
                }

                // Iphone6p uses the smallest scales: 0.9 by default and 0.8 down to 0.5 by length.
                // Only a two-digit price also moves the labels.
                actualPriceText.textScale = 0.9f;
                MRPText.textScale = 0.9f;

                regularText.positionFromTopLeft(0.12f, 0.02f);
                discountText1.positionFromBottomLeft(0.10f, 0.02f);
                if (totalPrice.Length == 2)
                {
                    actualPriceText.textScale = 0.8f;
                    MRPText.textScale = 0.8f;
                    MRPText.positionFromTopRight(0.07f, 0.02f);
                    actualPriceText.positionFromBottomRight(0.03f, 0.02f);
                }
                else if (totalPrice.Length == 3)
                {
                    actualPriceText.textScale = 0.7f;
                    MRPText.textScale = 0.7f;
                }
                else if (totalPrice.Length == 4)
                {
                    actualPriceText.textScale = 0.6f;
                    MRPText.textScale = 0.6f;
                }
                else if (totalPrice.Length > 4)
                {
                    actualPriceText.textScale = 0.5f;
                    MRPText.textScale = 0.5f;
                }
                break;
        }
    }

    /// <summary>
    /// Builds the two-box layout for pkId 9: coin and gem frames mirrored 0.12 in from each side,
    /// with no weapon box. The description, price frame and buttons follow the same steps as
    /// valueOfferWindow, with slightly different description placement and icon sizes.
    /// </summary>
    void lastOfferWindow(UISprite backg)
    {
        screenName.text = "VALUE PACK";
        // Fills coinPack, coinsAmount, totalPrice, buyUserOffer and the other fields used below,
        // and replaces the title with GlobalScript.on.
        getlastOfferDetail();

        UISprite frame = commonToolkit.createBackground("shop_icon_bg.jpg", Screen.width * 0.28f, Screen.height * 0.38f, -2);
        frame.parentUIObject = backg;
        // The first frame sits 0.12 from the left and the second 0.12 from the right, so the pair
        // is centred in backg.
        frame.positionFromTopLeft(0.15f, 0.12f);

        UISprite frame2 = commonToolkit.createBackground("shop_icon_bg.jpg", Screen.width * 0.28f, Screen.height * 0.38f, -2);
        frame2.parentUIObject = backg;
        frame2.positionFromTopRight(0.15f, 0.12f);


        if (SceneLoader.DEVICEFACTOR == "_iphone4")
        {
            UITextInstance discountInfo = text1.addTextInstance("DISCOUNT PACK UNLOCK EXTRA WEAPON", 0, 0, 0.98f, -4, GlobalScript.beigeColor);
            discountInfo.alignMode = UITextAlignMode.Left;
            discountInfo.text = descriptionText;
            // In this layout the text sits 0.67 from the top, a little lower than the 0.65 used in
            // the three-box layout.
            discountInfo.positionFromTopLeft(0.67f, 0.03f);
            discountInfo.scale = Vector3.one * 1.5f;
            text1.lineSpacing = 0.8f;
        }
        else
        {

            UISprite discountBg = commonToolkit.addSprite("shop_icon_bg.jpg", 0, 0, -2);
            discountBg.setSize(discountBg.width * 3.8f, discountBg.height * 0.4f);
            discountBg.parentUIObject = backg;
            discountBg.positionFromTop(0.65f);

            UITextInstance discountInfo = text1.addTextInstance("DISCOUNT PACK UNLOCK EXTRA WEAPON", 0, 0, 0.98f, -4, GlobalScript.beigeColor);
            discountInfo.alignMode = UITextAlignMode.Left;
            discountInfo.text = descriptionText;
            discountInfo.parentUIObject = discountBg;
            discountInfo.positionFromTopLeft(0.1f, 0.01f);

            switch (SceneLoader.Device_Type)
            {
                case DeviceResolutionType.IphoneWide:
                    discountBg.setSize(discountBg.width * 1.13f, discountBg.height * 1.1f);
                    discountBg.positionFromTop(0.62f);
                    discountInfo.scale = Vector3.one * 1.3f;
                    text1.lineSpacing = 0.8f;
                    break;
                case DeviceResolutionType.Iphone6:
                    discountBg.setSize(discountBg.width * 1.13f, discountBg.height * 1.1f);
                    discountBg.positionFromTop(0.62f);
                    discountInfo.scale = Vector3.one * 1.4f;
                    break;
                case DeviceResolutionType.Iphone6p:
                    discountBg.setSize(discountBg.width * 1.13f, discountBg.height * 1.1f);
                    discountBg.positionFromTop(0.62f);
                    discountInfo.scale = Vector3.one * 1.2f;
                    text1.lineSpacing = 0.5f;
                    break;
            }

        }


        // first box containing 
        UISprite coinsBg1 = offersToolkit.addSprite("Header_Inapp_sale_box.png", 0, 0, -3);
        coinsBg1.setSize(coinsBg1.width * 1.17f, coinsBg1.height * 1.8f);
        coinsBg1.parentUIObject = frame;
        coinsBg1.positionFromTop(0f);

        UITextInstance coinsBoxText = text3.addTextInstance("coins", 0, 0, 1.0f, -3, GlobalScript.creamColor);
        coinsBoxText.alignMode = UITextAlignMode.Center;
        coinsBoxText.text = coinPack;
        coinsBoxText.parentUIObject = coinsBg1;
        coinsBoxText.positionCenter();

        UISprite coinIcon = commonToolkit.addSprite(coinsImage + ".png", 0, 0, -3);
        // Icons are scaled 1.4 here, against 1.8 for the coin and gem icons in the three-box
        // layout.
        coinIcon.setSize(coinIcon.width * 1.4f, coinIcon.height * 1.4f);
        coinIcon.parentUIObject = frame;
        coinIcon.positionCenter();

        UITextInstance coinsAmountText = text3.addTextInstance("1500", 0, 0, 1.4f, -4, GlobalScript.creamColor);
        coinsAmountText.alignMode = UITextAlignMode.Left;
        coinsAmountText.text = coinsAmount;
        coinsAmountText.parentUIObject = frame;
        coinsAmountText.positionFromBottomLeft(0.1f, 0.33f);



        // second box containing 
        UISprite gemsBg1 = offersToolkit.addSprite("Header_Inapp_sale_box.png", 0, 0, -3);
        gemsBg1.setSize(gemsBg1.width * 1.17f, gemsBg1.height * 1.8f);
        gemsBg1.parentUIObject = frame2;
        gemsBg1.positionFromTop(0f);

        UITextInstance gemsText = text3.addTextInstance("CHANGE OF GEMS", 0, 0, 1.0f, -3, GlobalScript.creamColor);
        gemsText.alignMode = UITextAlignMode.Center;
        gemsText.text = gemPack;
        gemsText.parentUIObject = gemsBg1;
        gemsText.positionCenter();

        UISprite gemsIcon = commonToolkit.addSprite("Gems_box_0" + gemsImage + ".png", 0, 0, -3);
        gemsIcon.setSize(gemsIcon.width * 1.4f, gemsIcon.height * 1.4f);
        gemsIcon.parentUIObject = frame2;
        gemsIcon.positionCenter();

        UITextInstance gemsAmountText = text3.addTextInstance("100", 0, 0, 1.4f, -4, GlobalScript.creamColor);
        gemsAmountText.alignMode = UITextAlignMode.Left;
        gemsAmountText.text = gemsAmount;
        gemsAmountText.parentUIObject = frame2;
        gemsAmountText.positionFromBottomLeft(0.1f, 0.4f);

        //price frame ...
        UISprite priceFrame = offersToolkit.addSprite("Dark_blue.png", 0, 0, -3);
        priceFrame.localScale = new Vector3(24f, 6.0f, 24f);
        priceFrame.parentUIObject = backg;
        priceFrame.positionFromBottomLeft(0.02f, 0.3f);


        UITextInstance MRPText = text3.addTextInstance(string.Empty + InAppPurchases.instance.inapppurchaseCostSymbol + " " + string.Format("{0:N0}", int.Parse(totalPrice)), 0, 0, 1.0f, -4, GlobalScript.darkgreyColor, UITextAlignMode.Right, UITextVerticalAlignMode.Top);
        MRPText.parentUIObject = priceFrame;
        MRPText.positionFromTopRight(0.09f, 0.02f);
        if (totalPrice.Length == 2)
        {
            Debug.Log("HERE IN SETTTING<<<<<");
            MRPText.textScale = 0.9f;
            MRPText.positionFromTopRight(0.12f, 0.02f);
        }
        else if (totalPrice.Length == 3)
        {
            Debug.Log("HERE IN SETTTING<<<<<");
            MRPText.textScale = 0.8f;
            MRPText.positionFromTopRight(0.15f, 0.02f);
        }
        else if (totalPrice.Length == 4)
        {
            Debug.Log("HERE IN SETTTING<<<<<");
            MRPText.textScale = 0.7f;
            MRPText.positionFromTopRight(0.18f, 0.02f);
        }
        else if (totalPrice.Length > 4)
        {
            Debug.Log("HERE IN SETTTING<<<<<");
            MRPText.textScale = 0.6f;
            MRPText.positionFromTopRight(0.20f, 0.02f);
        }

        UITextInstance actualPriceText = text3.addTextInstance(string.Empty + InAppPurchases.instance.inapppurchaseCostSymbol + " " + string.Format("{0:0,0.00}", float.Parse(disCountPrice)), 0, 0, 1f, -4, new Color(254f, 173f, 0f), UITextAlignMode.Right, UITextVerticalAlignMode.Bottom);
        actualPriceText.parentUIObject = priceFrame;
        actualPriceText.positionFromBottomRight(0.01f, 0.02f);
        if (totalPrice.Length == 2)
        {
            actualPriceText.textScale = 0.9f;
            actualPriceText.positionFromBottomRight(0.03f, 0.02f);
        }
        else if (totalPrice.Length == 3)
        {
            actualPriceText.textScale = 0.8f;
            actualPriceText.positionFromBottomRight(0.05f, 0.02f);
        }
        else if (totalPrice.Length == 4)
        {
            actualPriceText.textScale = 0.7f;
            actualPriceText.positionFromBottomRight(0.07f, 0.02f);
        }
        else if (totalPrice.Length > 4)
        {
            actualPriceText.textScale = 0.6f;
            actualPriceText.positionFromBottomRight(0.09f, 0.02f);
        }

        UITextInstance regularText = text3.addTextInstance("REGULAR PRICE", 0, 0, 1f, -4, GlobalScript.creamColor);
        regularText.alignMode = UITextAlignMode.Left;
        regularText.parentUIObject = priceFrame;
        regularText.positionFromTopLeft(0.09f, 0.02f);

        UITextInstance discountText1 = text3.addTextInstance("DISCOUNTED PRICE", 0, 0, 1f, -4, GlobalScript.creamColor);
        discountText1.alignMode = UITextAlignMode.Left;
        discountText1.parentUIObject = priceFrame;
        discountText1.positionFromBottomLeft(0.07f, 0.02f);


        UIButton buyButton1 = UIButton.create(Toolkit1, "Speed up button.png", "Speed up button.png", 0, 0, -3);
        buyButton1.buttonScale = Vector3.one;
        buyButton1.showScaleAnim = true;
        buyButton1.parentUIObject = backg;
        buyButton1.positionFromBottomRight(0.05f, 0.02f);

        UITextInstance buttonName1 = text3.addTextInstance("BUY", 0f, 0, 1f, -4, GlobalScript.creamColor);
        buttonName1.parentUIObject = buyButton1;
        buttonName1.positionCenter();
        // getlastOfferDetail has set buyUserOffer to 12, so this pack's Buy button carries tag 12.
        buyButton1.userData = buyUserOffer;
        buyButton1.onTouchUpInside += InAppPurchases.instance.buttonPressedBuyPack;

        //if we have the data we can purchase the packs.....
        if (InApp.instance.inappDataRecieved && Constant.productList.Count > 0)
        {
            buyButton1.setSpriteImage("Speed up button.png");
            buyButton1.disable = false;
        }
        else
        {
            buyButton1.setSpriteImage("disable_button.png");
            buyButton1.disable = true;
        }

        UIButton cancelButton = UIButton.create(Toolkit1, "Swap button.png", "Swap button.png", 0, 0, -3);
        cancelButton.buttonScale = Vector3.one;
        cancelButton.showScaleAnim = true;
        cancelButton.parentUIObject = backg;
        cancelButton.positionFromBottomLeft(0.05f, 0.02f);

        cancelButton.userData = 0;
        cancelButton.onTouchUpInside += this.buttonPressed;
        UITextInstance cancelName1 = text3.addTextInstance("CANCEL", 0f, 0, 1f, -4, GlobalScript.creamColor);
        cancelName1.parentUIObject = cancelButton;
        cancelName1.positionCenter();


        switch (SceneLoader.Device_Type)
        {
            case DeviceResolutionType.Iphone:
                buyButton1.positionFromBottomRight(0.03f, 0.02f);
                cancelButton.positionFromBottomLeft(0.035f, 0.02f);
                text1.lineSpacing = 0.8f;
                if (GlobalScript.pkId == 3)
                {
                    gemsIcon.positionFromTop(0.3f);
                }
                if (GlobalScript.pkId == 4)
                {
                    coinIcon.positionFromTop(0.28f);
                    gemsIcon.positionFromTop(0.2f);
                }

                // This runs after the pkId checks above and overrides their gem-icon position on
                // this device.
                gemsIcon.positionFromTop(0.24f);
                actualPriceText.textScale = 1.1f;
                MRPText.textScale = 1.1f;
                regularText.positionFromTopLeft(0.12f, 0.02f);
                discountText1.positionFromBottomLeft(0.12f, 0.02f);
                actualPriceText.positionFromBottomRight(-0.01f, 0.02f);
                if (totalPrice.Length == 2)
                {
                    actualPriceText.textScale = 1f;
                    MRPText.textScale = 1f;
                }
                else if (totalPrice.Length == 3)
                {
                    actualPriceText.textScale = 0.9f;
                    MRPText.textScale = 0.9f;
                }
                else if (totalPrice.Length == 4)
                {
                    actualPriceText.textScale = 0.8f;
                    MRPText.textScale = 0.8f;
                    actualPriceText.positionFromBottomRight(0.05f, 0.02f);
                }
                else if (totalPrice.Length > 4)
                {
                    actualPriceText.textScale = 0.7f;
                    MRPText.textScale = 0.7f;
                    actualPriceText.positionFromBottomRight(0.07f, 0.02f);
                }
                break;
            case DeviceResolutionType.IphoneWide:
                coinsBg1.setSize(coinsBg1.width * 1.13f, coinsBg1.height);
                gemsBg1.setSize(gemsBg1.width * 1.13f, gemsBg1.height);
                // This layout has only the coin and gem header bars, so only those two are
                // widened.
                priceFrame.localScale = new Vector3(24f, 5.5f, 24f);

                coinsBg1.positionFromTopLeft(0f, 0f);
                gemsBg1.positionFromTopLeft(0f, 0f);

                buyButton1.positionFromBottomRight(0.03f, 0.02f);
                cancelButton.positionFromBottomLeft(0.035f, 0.02f);

                if (GlobalScript.pkId == 3)
                {
                    gemsIcon.positionFromTop(0.3f);
                }
                if (GlobalScript.pkId == 4)
                {
                    coinIcon.positionFromTop(0.26f);
                    gemsIcon.positionFromTop(0.18f);
                }
                // These unconditional positions replace the pkId-specific ones just set above.
                coinIcon.positionFromTop(0.28f);
                gemsIcon.positionFromTop(0.26f);
                text1.lineSpacing = 0.8f;

                actualPriceText.textScale = 1f;
                MRPText.textScale = 1f;
                MRPText.positionFromTopRight(0.14f, 0.02f);
                actualPriceText.positionFromBottomRight(0.03f, 0.02f);
                regularText.positionFromTopLeft(0.15f, 0.02f);
                discountText1.positionFromBottomLeft(0.07f, 0.02f);
                if (totalPrice.Length == 2)
                {
                    actualPriceText.textScale = 0.9f;
                    MRPText.textScale = 0.9f;
                }
                else if (totalPrice.Length == 3)
                {
                    actualPriceText.textScale = 0.8f;
                    MRPText.textScale = 0.8f;
                }
                else if (totalPrice.Length == 4)
                {
                    actualPriceText.textScale = 0.7f;
                    MRPText.textScale = 0.7f;
                }
                else if (totalPrice.Length > 4)
                {
                    actualPriceText.textScale = 0.6f;
                    MRPText.textScale = 0.6f;
                    MRPText.positionFromTopRight(0.16f, 0.02f);
                    actualPriceText.positionFromBottomRight(0.05f, 0.02f);
                }
                break;
            case DeviceResolutionType.Iphone6:
                coinsBg1.setSize(coinsBg1.width * 1.13f, coinsBg1.height);
                gemsBg1.setSize(gemsBg1.width * 1.13f, gemsBg1.height);
                priceFrame.localScale = new Vector3(24f, 5.5f, 24f);

                coinsBg1.positionFromTopLeft(0f, 0f);
                gemsBg1.positionFromTopLeft(0f, 0f);

                buyButton1.positionFromBottomRight(0.03f, 0.02f);
                cancelButton.positionFromBottomLeft(0.035f, 0.02f);
                if (GlobalScript.pkId == 3)
                {
                    gemsIcon.positionFromTop(0.3f);
                }
                if (GlobalScript.pkId == 4)
                {
                    coinIcon.positionFromTop(0.28f);
                    gemsIcon.positionFromTop(0.2f);
                }
                coinIcon.positionFromTop(0.28f);
                gemsIcon.positionFromTop(0.26f);


                actualPriceText.textScale = 1.3f;
                MRPText.textScale = 1.3f;

                regularText.positionFromTopLeft(0.12f, 0.02f);
                discountText1.positionFromBottomLeft(0.10f, 0.02f);
                if (totalPrice.Length == 2)
                {
                    MRPText.positionFromTopRight(0.07f, 0.02f);
                    actualPriceText.positionFromBottomRight(0.01f, 0.02f);
                }
                else if (totalPrice.Length == 3)
                {
                    actualPriceText.textScale = 1.2f;
                    MRPText.textScale = 1.2f;
                    MRPText.positionFromTopRight(0.07f, 0.02f);
                    actualPriceText.positionFromBottomRight(0.01f, 0.02f);
                }
                else if (totalPrice.Length == 4)
                {
                    actualPriceText.textScale = 1.1f;
                    MRPText.textScale = 1.1f;
                    MRPText.positionFromTopRight(0.07f, 0.02f);
                    actualPriceText.positionFromBottomRight(0.03f, 0.02f);
                }
                else if (totalPrice.Length > 4)
                {
                    actualPriceText.textScale = 1.0f;
                    MRPText.textScale = 1.0f;
                    MRPText.positionFromTopRight(0.09f, 0.02f);
                    actualPriceText.positionFromBottomRight(0.05f, 0.02f);
                }
                break;
            case DeviceResolutionType.Iphone6p:
                coinsBg1.setSize(coinsBg1.width * 1.13f, coinsBg1.height);
                gemsBg1.setSize(gemsBg1.width * 1.13f, gemsBg1.height);
                priceFrame.localScale = new Vector3(24f, 5.5f, 24f);

                coinsBg1.positionFromTopLeft(0f, 0f);
                gemsBg1.positionFromTopLeft(0f, 0f);


                text1.lineSpacing = 0.5f;
                buyButton1.positionFromBottomRight(0.03f, 0.02f);
                cancelButton.positionFromBottomLeft(0.035f, 0.02f);
                if (GlobalScript.pkId == 3)
                {
                    gemsIcon.positionFromTop(0.3f);
                }
                if (GlobalScript.pkId == 4)
                {
                    coinIcon.positionFromTop(0.24f);
                    gemsIcon.positionFromTop(0.17f);
                }
                // These final calls decide the icon positions on Iphone6p: the coin icon at 0.28
                // and the gem icon at 0.22 from the top.
                coinIcon.positionFromTop(0.28f);
                gemsIcon.positionFromTop(0.22f);

                actualPriceText.textScale = 0.9f;
                MRPText.textScale = 0.9f;

                regularText.positionFromTopLeft(0.12f, 0.02f);
                discountText1.positionFromBottomLeft(0.10f, 0.02f);
                if (totalPrice.Length == 2)
                {
                    actualPriceText.textScale = 0.8f;
                    MRPText.textScale = 0.8f;
                    MRPText.positionFromTopRight(0.07f, 0.02f);
                    actualPriceText.positionFromBottomRight(0.03f, 0.02f);
                }
                else if (totalPrice.Length == 3)
                {
                    actualPriceText.textScale = 0.7f;
                    MRPText.textScale = 0.7f;
                }
                else if (totalPrice.Length == 4)
                {
                    actualPriceText.textScale = 0.6f;
                    MRPText.textScale = 0.6f;
                }
                else if (totalPrice.Length > 4)
                {
                    actualPriceText.textScale = 0.5f;
                    MRPText.textScale = 0.5f;
                }
                break;
        }
    }



    /// <summary>
    /// Handles the Cancel button. Any tag other than 0 is ignored, and the Buy button is wired to
    /// InAppPurchases instead of here.
    /// </summary>
    void buttonPressed(UIButton sender)
    {
        // userData has to hold a boxed int, or this cast throws.
        int tag = (int)sender.userData;

        if (tag == 0)
        {
            backButtonPressed();
        }
    }

    /// <summary>
    /// Closes the popup and undoes what hideGameObject(false) did. It is public, so it can be
    /// reached through instance as well as through the Cancel button. It depends on
    /// disableToolkitTouches having run, because enableToolkitTouches reads the arrays that method
    /// fills.
    /// </summary>
    public void backButtonPressed()
    {

        // Restores the saved flags before the lines below force particular menus back to false.
        // Doing it the other way round would let the restore overwrite them.
        enableToolkitTouches();

        // The UpperHeader controls are re-enabled only when a header exists.
        if (UpperHeader.instance != null)
        {
            // Mirrors the show branch: header touches and buttons come back, and the header glow
            // and child 5 are shown again.
            UpperHeader.instance.commonToolkit.useOutsideTouchControl = false;
            UpperHeader.instance.backbutton.disable = false;
            UpperHeader.instance.powericon.disable = false;
            UpperHeader.instance.plusbutton.disable = false;
            UpperHeader.instance.settingsButton.disable = false;
            UpperHeader.instance.glowType.SetActive(true);
            // Child index 5 is found by position, so reordering the header's children changes
            // which object is toggled.
            UpperHeader.instance.transform.GetChild(5).gameObject.SetActive(true);
        }

        // BIOMenu.instance is not null-checked. It must exist whenever the popup closes.
        BIOMenu.instance.commonToolkit.useOutsideTouchControl = false;
        BIOMenu.instance.buttonToolkit.useOutsideTouchControl = false;

        // Each menu's glow is shown again only when that menu has a live instance, matching the
        // checks that hid it.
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
        if (MultiArenaSelectionScript.instance != null)
        {
            MultiArenaSelectionScript.instance.glowType.SetActive(true);
        }

        // Only deactivates the GameObject. The touch restore above has already run by this point.
        hideGameObject(true);
    }


    /// <summary>
    /// With hide true this only deactivates the popup. With hide false it first blocks touches
    /// across the scene and disables the other menus' controls, then activates the popup. Closing
    /// should go through backButtonPressed, because calling this with true does not restore the
    /// saved flags.
    /// </summary>
    public void hideGameObject(bool hide)
    {
        // The show and hide branches below must stay mirror images, or some menus stay disabled
        // after the popup closes.
        Debug.Log("upper header sales button clicked********" + UpperHeader.onsalesClick);
        if (!hide)
        {

            // Blocks every toolkit first, then reopens the popup's own toolkits below, so only the
            // popup can take touches.
            disableToolkitTouches();
            // Every toolkit was just put under outside-touch control. These two are set back so
            // the popup's buttons and sprites respond, while offersToolkit and textToolkit stay
            // blocked.
            Toolkit1.useOutsideTouchControl = false;
            commonToolkit.useOutsideTouchControl = false;

            if (UpperHeader.instance != null)
            {

                // The header's touches are blocked and its buttons disabled. backButtonPressed
                // reverses each of these lines in the same order.
                UpperHeader.instance.commonToolkit.useOutsideTouchControl = true;
                UpperHeader.instance.backbutton.disable = true;
                UpperHeader.instance.powericon.disable = true;
                UpperHeader.instance.plusbutton.disable = true;
                UpperHeader.instance.settingsButton.disable = true;
                UpperHeader.instance.glowType.SetActive(false);
                UpperHeader.instance.transform.GetChild(5).gameObject.SetActive(false);

            }

            // BIOMenu.instance is assumed to exist when the popup is shown.
            BIOMenu.instance.commonToolkit.useOutsideTouchControl = true;
            BIOMenu.instance.buttonToolkit.useOutsideTouchControl = true;
            // Each glow is hidden only for a menu that has a live instance.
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

        }

        // hide=true only deactivates the popup. Touches are blocked only when it is shown with
        // hide=false.
        gameObject.SetActive(!hide);

    }

    private int getActualValue(float discountPrice, float discount)
    {
        // Recovers the undiscounted price from the sale price and the discount percent: 100 *
        // price / (100 - discount). Example: price 2.99 at 40 gives 299 / 60 = 4.98, truncated to
        // 4. A discount of 100 divides by zero, which in float gives infinity, and the int cast of
        // that is not a usable price.
        int actualPrice = (int)((100.0f * ((float)discountPrice)) / (100.0f - ((float)discount)));


        return actualPrice;
    }


    /// <summary>
    /// Fills the offer fields for the two-box pack from GlobalScript: fixed captions and image
    /// names, the counts from GlobalScript.c and GlobalScript.g, both prices and buy tag 12. The
    /// weapon fields keep their earlier values, since lastOfferWindow draws no weapon box.
    /// </summary>
    private void getlastOfferDetail()
    {

        // index is read here but not used by the last-offer layout.
        int index = GlobalScript.iano;
        // Replaces the VALUE PACK title that lastOfferWindow set just before this call.
        screenName.text = GlobalScript.on;
        coinPack = "VAULT OF COINS";
        // N0 groups thousands in the current culture and drops decimals, so 25000 shows as 25,000
        // under a culture that groups with commas.
        coinsAmount = string.Format("{0:N0}", GlobalScript.c);
        coinsImage = "coffer";
        gemPack = "VAULT OF GEMS";
        gemsAmount = GlobalScript.g.ToString();
        // A gemsImage of 5 makes lastOfferWindow load Gems_box_05.png. The three-box packs use 1
        // to 4.
        gemsImage = "5";



        // totalPrice is an integer string here, and its character count later picks the text scale
        // for both price labels. A price recovered as 4 has length 1, so no length branch matches
        // and the defaults stay.
        totalPrice = getActualValue(GlobalScript.disprice, GlobalScript.pDisc).ToString();
        // disCountPrice keeps the float as text and is parsed back with float.Parse when drawn.
        // Both steps use the current culture, so the text has to round-trip in the same culture.
        disCountPrice = GlobalScript.disprice.ToString();
        // Buy button tag for this pack. The pack buttons elsewhere use 0 to 11, so 12 keeps this
        // one apart from them.
        buyUserOffer = 12;
        // The embedded "\n" breaks are placed by hand for each device width. Moving words in this
        // text means moving the breaks as well.
        descriptionText = " Take your strength to peak by buying the most powerful weapons and armour with this \n value pack.";

        // Ipad types keep the default text. Each listed device type swaps in a copy with its own
        // line breaks.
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
    /// Fills the three-box offer fields. pkId picks the captions, image names, weapon and
    /// description, and iano picks the buy tag. For packs 1 to 4 the tag follows 3 * (pkId - 1) +
    /// (iano - 1). Example: pkId 3 and iano 2 give 6 + 1 = 7.
    /// </summary>
    private void getOfferDetails()
    {

        // Both selectors are read once. index is used only inside the nested switches that choose
        // buyUserOffer.
        int pId = GlobalScript.pkId;
        int index = GlobalScript.iano;
        // Any pkId outside 1 to 4 falls through to the same content as pack 1.
        switch (pId)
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
                // Every branch computes the prices from the same GlobalScript.disprice and pDisc.
                // Only the captions, images, tags and descriptions differ between packs.
                totalPrice = getActualValue(GlobalScript.disprice, GlobalScript.pDisc).ToString();
                disCountPrice = GlobalScript.disprice.ToString();
                // GlobalScript.iano picks one of three buy tags for each pack. For any other
                // value, buyUserOffer keeps its earlier value, which is 0 the first time.
                switch (index)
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
                // The default description, used by Ipad types and by any device type not listed
                // below.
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
            // Pack 2 uses the pouch big coin image, gem image 2 and tags 3 to 5.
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
                switch (index)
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
            // Pack 3 uses tags 6 to 8, and Iphone6 and Iphone6p share one description.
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
                switch (index)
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
            // Pack 4 uses tags 9 to 11.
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

                switch (index)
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


                descriptionText = " Deadly Punch is designed to make you invincible. Pack of invaluable gems and coins along life \n saving Steelskin Armour is all you need to make yourself unconquerable.";
                switch (SceneLoader.Device_Type)
                {
                    case DeviceResolutionType.Iphone:
                        descriptionText = " Deadly Punch is designed to make you invincible. Pack of invaluable \n gems and coins along life saving Steelskin Armour is all you need \n to make yourself unconquerable.";
                        break;
                    case DeviceResolutionType.IphoneWide:
                        descriptionText = " Deadly Punch is designed to make you invincible. Pack of invaluable gems and \n coins along life saving Steelskin Armour is all you need to make yourself \n unconquerable.";
                        break;
                    case DeviceResolutionType.Iphone6:
                        descriptionText = " Deadly Punch is designed to make you invincible. Pack of invaluable gems and coins \n along life saving Steelskin Armour is all you need to make yourself unconquerable.";
                        break;
                    case DeviceResolutionType.Iphone6p:
                        descriptionText = " Deadly Punch is designed to make you invincible. Pack of invaluable gems and coins \n along life saving Steelskin Armour is all you need to make yourself unconquerable.";
                        break;
                }
                break;
            // Gives the same content and tags 0 to 2 as pack 1.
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
                switch (index)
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
    /// Unity calls Update every frame while the popup is active. The body is empty, so all the work
    /// happens in Start and the button handlers.
    /// </summary>
    void Update()
    {
    }
}
