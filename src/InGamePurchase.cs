/*
 * Shows a modal purchase dialog for one consumable item while gameplay is paused. start freezes
 * time, silences sound, saves each UIToolkit's outside-touch flag and forces it on for all
 * toolkits but ButtonAtlas, then builds the dim overlay, panel, texts, two buttons and a 3D
 * preview of the item. The item key passed to start selects both the gem price in items and the
 * label in itemnames. buttonPressed handles both buttons: each completed path restores the saved
 * touch flags, spawns the pause menu prefab and destroys this dialog, and buy also deducts the
 * price, grants the item and saves.
 */
using UnityEngine;
using System.Collections.Generic;

public class InGamePurchase : MonoBehaviour
{
    public UIToolkit ButtonToolkit;
    public UIToolkit TextToolkit;
    public UIToolkit ButtonAtlas;

    public AudioClip sound;

    UIText text1;
    UIText text3;

    /// <summary>
    /// Gem price per item key, compared with and subtracted from GlobalScript.Coin on buy.
    /// </summary>
    private Dictionary<string, int> items;
    /// <summary>
    /// Display label per item key, using the same four keys as items; a newline splits a label over
    /// two lines.
    /// </summary>
    private Dictionary<string, string> itemnames;
    private string item;

    /// <summary>
    /// kitstouch[i] holds the useOutsideTouchControl value that toolkits[i] had before the dialog
    /// opened; both arrays share indexes and are filled together in start.
    /// </summary>
    private bool[] kitstouch;
    private Object[] toolkits;

    public Camera camera3d;
    public Transform centerpoint;

    void Start()
    {

    }

    /// <summary>
    /// Must run before any button press, since it fills items, toolkits and kitstouch, which
    /// buttonPressed reads; foldername and item together form the Resources path of the preview
    /// model.
    /// </summary>
    public void start(string foldername, string item)
    {
        this.item = item;
        items = new Dictionary<string, int>();
        items.Add("ammo0", 10);
        items.Add("ammo2", 10);
        items.Add("drone0", 10);
        items.Add("armor3", 8);
        itemnames = new Dictionary<string, string>();
        itemnames.Add("ammo0", "2 ELIXIR");
        itemnames.Add("ammo2", "2 DIVINE STRIKE");
        itemnames.Add("drone0", "MI 24\n2 AIR SUPPORT");
        itemnames.Add("armor3", "M4\n2 MEDICAL PACK");

        // Scaled time is set to 0 so time-driven gameplay halts behind the dialog.
        Time.timeScale = 0;
        FirstAnimatorScript.Game_Pause = true;
        FirstAnimatorScript.mute_Audio = true;

        if (SettingsLanlerio.isSound)
        {
            SoundController sController = FindObjectOfType(typeof(SoundController)) as SoundController;
            if (sController != null)
            {
                sController.StopSound();
            }
        }

        // Music is stopped only when the music setting is on, and then the SoundAnima source is
        // unmuted and restarted if idle so it keeps playing.
        if (SettingsLanlerio.isMusic)
        {
            SoundController sController = FindObjectOfType(typeof(SoundController)) as SoundController;
            if (sController != null)
            {
                sController.StopMusic();
            }

            GameObject target = GameObject.Find("SoundAnima");
            if (target != null)
            {
                AudioSource moveSource = target.GetComponent<AudioSource>();
                moveSource.mute = false;
                if (!moveSource.isPlaying)
                    moveSource.Play();
            }
        }

        // Every UIToolkit in the scene is captured; the flag is forced to true on all except
        // ButtonAtlas, which creates the dialog's cancel and buy buttons.
        toolkits = Object.FindObjectsOfType(typeof(UIToolkit));
        kitstouch = new bool[toolkits.Length];
        for (int i = 0; i < toolkits.Length; i++)
        {
            kitstouch[i] = ((UIToolkit)toolkits[i]).useOutsideTouchControl;
            if ((UIToolkit)toolkits[i] != ButtonAtlas)
            {
                ((UIToolkit)toolkits[i]).useOutsideTouchControl = true;
            }
        }

        GameObject game3dkit = Instantiate(Resources.Load("gunkit")) as GameObject;
        game3dkit.layer = gameObject.layer;
        

        // Dim overlay: a sprite four times the screen size, centered, black at 80% opacity, depth
        // 3.
        UISprite blackbg = ButtonToolkit.addSprite("WindowChat.png", 0, 0, 3);
        blackbg.setSize(4 * Screen.width, 4 * Screen.height);
        blackbg.positionCenter();
        blackbg.color = new Color(0, 0, 0, 0.8f);

       

        text1 = new UIText(TextToolkit,"Go_24","Go_24.png");
        text3 = new UIText(TextToolkit, "Go_32", "Go_32.png");


        // Panel size defaults to 80% of screen width and height, so a 2048x1536 screen gives
        // 1638.4 by 1228.8.
        float newheight1 = Screen.width * 0.8f;
        float newheight2 = Screen.height * 0.8f;
        
        // Some device types replace the defaults with fixed sizes; the tablet cases keep the
        // percentages, and any type not listed keeps the defaults since there is no default case.
        switch (SceneLoader.Device_Type)
        {
            case DeviceResolutionType.Ipad:
            case DeviceResolutionType.IpadRetina:
                {
                    newheight1 = Screen.width * 0.8f;
                    newheight2 = Screen.height * 0.8f;
                    break;
                }
            case DeviceResolutionType.Iphone:
            case DeviceResolutionType.IphoneWide:
                {
                    newheight1 = 819.2f;
                    newheight2 = 614.4f;
                    break;
                }
            case DeviceResolutionType.Iphone6:
                {
                    newheight1 = 960.0f;
                    // For this device type the panel height depends on whether the screen is
                    // exactly 720 pixels tall.
                    if (Screen.height == 720)
                    {
                        newheight2 = 630f;
                    }
                    else
                    {
                        newheight2 = 720f;
                    }
                    break;
                }
            case DeviceResolutionType.Iphone6p:
                {
                    newheight1 = 1382.4f;
                    newheight2 = 1036.8f;
                    break;
                }
        }

        UISprite Background = ButtonToolkit.addSprite("shop_icon_bg.jpg", 0, 0);
        Background.setSize(newheight1, newheight2);
        Background.positionCenter();

        // Title strip sized from the panel (100.7% wide, 12.9% tall) and pinned to its top-left;
        // the headline is centered on it.
        UISprite barglow = ButtonToolkit.addSprite("Bar_glow.png", 0, 0);
        barglow.setSize(newheight1 * 1.007f, newheight2 * 0.129f);
        barglow.parentUIObject = Background;
        barglow.positionFromTopLeft(0, -0.004f);

        

        // Frame 2% larger than the panel in each direction, centered on it at depth 2.
        UISprite backgroundwindow = ButtonToolkit.createBackground("WindowEquip.png", newheight1 * 1.02f, newheight2 * 1.02f, 2);
        backgroundwindow.parentUIObject = Background;
        backgroundwindow.positionFromCenter(0, -0.002f);

        UITextInstance headline = text3.addTextInstance("PURCHASE", 0, 0, 1.3f, 0);
        headline.color = GlobalScript.creamColor;
        headline.parentUIObject = barglow;
        headline.positionCenter();

        // The indexer throws KeyNotFoundException if item is not one of the keys added above.
        UITextInstance itemname = text3.addTextInstance(itemnames[item].ToString(), 0, 0, 1.0f, 0);
        itemname.alignMode = UITextAlignMode.Center;
        itemname.parentUIObject = Background;
        itemname.positionFromTopRight(0.16f, 0.085f);

        // The coin icon is created hidden while the gem icon sits at the same spot, so the price
        // reads as gems.
        UISprite coinicon = ButtonToolkit.addSprite("Coins icon.png", 0, 0, 1);
        coinicon.parentUIObject = Background;
        coinicon.positionFromTopLeft(0.15f, 0.025f);
        coinicon.hidden = true;

        UISprite gemicon = ButtonToolkit.addSprite("Gem icon.png", 0, 0, 1);
        gemicon.parentUIObject = Background;
        gemicon.positionFromTopLeft(0.15f, 0.025f);

        UITextInstance cointext = text3.addTextInstance(items[item].ToString(), 0, 0, 1.0f, 0);
        cointext.parentUIObject = gemicon;
        cointext.positionFromLeft(1.1f);
        cointext.alignMode = UITextAlignMode.Left;
        
        // Both buttons call buttonPressed, which tells them apart only by the Name set here.
        UIButton cancel = UIButton.create(ButtonAtlas, "Swap button.png", "Swap button.png", 0,0);
        cancel.parentUIObject = Background;
        cancel.positionFromBottomLeft(0.026f, 0.08f);
        cancel.touchDownSound = sound;
        cancel.onTouchUpInside += buttonPressed;
        cancel.Name = "cancel";

        UITextInstance cancelText = text3.addTextInstance("CANCEL", 0, 0, 1.0f, 0, GlobalScript.creamColor);
        cancelText.parentUIObject = cancel;
        cancelText.positionFromCenter(-0, -0);


        UIButton buyButton = UIButton.create(ButtonAtlas, "Speed up button.png", "Speed up button.png", 0, 0);
        buyButton.parentUIObject = Background;
        buyButton.positionFromBottomRight(0.026f, 0.08f);
        buyButton.touchDownSound = sound;
        buyButton.onTouchUpInside += buttonPressed;
        buyButton.Name = "buy";

        UITextInstance buy = text3.addTextInstance("BUY", 0, 0, 1.0f, 0, GlobalScript.creamColor);
        buy.parentUIObject = buyButton;
        buy.positionFromCenter(-0, 0);

        // The preview is parented to this object, so destroying the dialog removes it too; it is
        // shown at half scale at centerpoint.
        GameObject item1 = Instantiate(Resources.Load(foldername + "/" + item), centerpoint.position, centerpoint.rotation) as GameObject;
        item1.transform.parent = this.transform;
        item1.transform.localScale = Vector3.one * 0.5f;
        // The layer is set on every descendant, not just the root.
        setLayer(item1, LayerMask.NameToLayer("menu3"));

        // These two items get a 45-degree field of view on camera3d.
        if (item.Equals("drone0") || item.Equals("armor3"))
        {
            camera3d.fieldOfView = 45;
        }

        

    }

    /// <summary>
    /// Depth-first recursion over the transform hierarchy.
    /// </summary>
    private void setLayer(GameObject obj, int layer)
    {
        obj.layer = layer;

        int count = obj.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            setLayer(obj.transform.GetChild(i).gameObject, layer);
        }
    }

    /// <summary>
    /// Names other than cancel and buy do nothing.
    /// </summary>
    void buttonPressed(UIButton sender)
    {
        if (sender.Name.Equals("cancel"))
        {
            for (int i = 0; i < kitstouch.Length; i++)
            {
                // ButtonAtlas is skipped here as in the snapshot; the
                // null check covers toolkits destroyed while the dialog was open.
                if ((UIToolkit)toolkits[i] != ButtonAtlas && toolkits[i] != null)
                {
                    ((UIToolkit)toolkits[i]).useOutsideTouchControl = kitstouch[i];
                }
            }

            // Shows the pause menu again before this dialog and its preview are destroyed.
            Instantiate(Resources.Load("PauseLanlerio"));


            Destroy(gameObject);
        }
        else if (sender.Name.Equals("buy"))
        {
            // When the balance is below the price, a confirm popup is shown whose callback opens
            // the coin store; the return leaves the dialog open and the touch flags unchanged.
            if (GlobalScript.Coin < items[item])
            {
                GameObject noti = Instantiate(Resources.Load("Notification")) as GameObject;
                noti.GetComponent<NotificationScreenScript>().confirmPopup("INSUFFICIENT FUNDS", "Not Enough Gems.\nWould you like to purchase?", () =>
                {
                    InAppPurchases.inapptype = InAppPurchaseType.COIN;
                    InAppPurchases.instance.hideGameObject(false);
                });
                
                
                return;
            }
            // Price is deducted before the grant; each item grants 2, e.g. ammo0 with 25 coins
            // leaves 15 and adds 2 rockets, and only ammo0 and ammo2 refresh the HUD.
            GlobalScript.Coin -= items[item];
            if (item.Equals("ammo0"))
            {
                GlobalScript.rockets += 2;
                HUD.instance.UpdateElixirValue();
            }
            else if (item.Equals("ammo2"))
            {
                GlobalScript.grenades += 2;
                HUD.instance.UpdateLightingValue();
            }
            else if (item.Equals("drone0"))
            {
                GlobalScript.drones += 2;
            }
            else if (item.Equals("armor3"))
            {
                GlobalScript.medikalkits += 2;
            }

            // Saves the new balance and counts before the dialog closes.
            GlobalScript.savedata(false);

            // Same restore as the cancel path, skipping ButtonAtlas and destroyed toolkits.
            for (int i = 0; i < kitstouch.Length; i++)
            {
                if ((UIToolkit)toolkits[i] != ButtonAtlas && toolkits[i] != null)
                {
                    ((UIToolkit)toolkits[i]).useOutsideTouchControl = kitstouch[i];
                }
            }
            Instantiate(Resources.Load("PauseLanlerio"));
            Destroy(gameObject);
        }
    }

    void Update()
    {

    }
}
