/*
 * Runs the weapon upgrade screen. It shows a right-hand panel of stat bars that compare equipped
 * and next-level values, one action button that upgrades, equips or speeds up, a delivery-time
 * readout, and a lower row of buttons that switches between item groups. Start builds the sprites
 * and texts once and leaves the screen inactive; hideGameObject(false) activates it, lays out the
 * lower buttons and simulates a lower-button press. That press sets
 * StoreItemProperties.currentItem, shows that item's stat rows, reloads levels in
 * refreshCurrentItemData and ends in refreshItemUpgradeData, which sets the bars, texts and the
 * button's ButtonPurchaseStatus. upgradeButtonPressed acts on that status, and Update counts a
 * running upgrade timer down; numberTostart, currentSelection and currentItemUpgradeLevels are
 * shared across these steps, so call order matters.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// State of the single action button, stored in cashbutton.userData by refreshItemUpgradeData and
/// read back by upgradeButtonPressed to pick its branch.
/// </summary>
public enum ButtonPurchaseStatus
{ 
	Equip,
	Purchase,
	Equipped
}

/// <summary>
/// Uses inherited state such as totalItems, statsS, statsSName, itemPropertiesList,
/// itemUpgradeLevels and itemUpgradeLevelsSelected, together with the load and save helpers, and
/// adds the widgets and flow of the upgrade screen on top.
/// </summary>
public class UpgradeItems : StoreItemProperties 
{
	public  UIButton					leftarrow, rightarrow, cashbutton;
	/// <summary>
	/// Stat row index in focus. It picks the glow row, the row whose preview value differs, and the
	/// level, price and time the action button works on.
	/// </summary>
	int 							currentSelection;
	public  UISprite				glow;
	public 	UIToolkit				buttonToolkit, textToolkit, commonToolkit;
	public  UITextInstance			cashtext, gunname, upgradetext, timetext, deliverytext;
	UITextInstance					guncounttext, guntext;
	public  UISprite				cashcoinicon, timeicon;
	UnityEngine.Vector3				timeiconPos;
	public  UISprite				frame;
	UISprite[]						stars, framebars, bars, barIcon;
	UIText							text1;
	UIText							text2;
	UIText							text3;
	/// <summary>
	/// Preview level per stat, filled by refreshCurrentItemData: the next level while the owned
	/// level is below 5, otherwise the equipped level.
	/// </summary>
	int[]							currentItemUpgradeLevels = new int[5];
	/// <summary>
	/// Singleton set in Start and cleared in OnDestroy.
	/// </summary>
	public static UpgradeItems		instance;
	UISprite						hstatsBg;
	public AudioClip sound;
	UnityEngine.Vector3							hstatsBgPos, upgradeButtonPos;
	UIHorizontalLayout				hScrollButton;
	UIButton[]						lowerButtons;
	UITextInstance[]				lowerButtonText;
	UISprite[]						lowerButtonIcon;
	/// <summary>
	/// buttonWidth is the widened lower-button width that RefreshLowerbuttons scales per layout;
	/// incfactor is 1.14 on the phone device factors and 1 otherwise, and it widens bars and glow
	/// to the wider panel.
	/// </summary>
	float							buttonWidth, barPosFactorY, incfactor;
	string[]						itemtypes = new string[4] {"ASSAULT RIFLE", "SNIPER RIFLE", "ROCKET LAUNCHER", "TANK"};
	UIVerticalLayout				hStats;
	UIProgressBar[]					currentLevelBars, negativeChangebars;
	UITextInstance[]				changedValues;
	/// <summary>
	/// currentItemUpgradeID is the TimerManager id of the running upgrade for the selected stat, or
	/// -1 when none; maxlimit caps the cash shortfall for which activatereward offers a video.
	/// </summary>
	int								currentItemUpgradeID = -1, maxlimit = 6000;
	float 							barScaleFactor = 1;
 	/// <summary>
 	/// Start index of the visible range. RefreshLowerbuttons and RefreshProgressBars both write it,
 	/// so its meaning depends on which of them ran last.
 	/// </summary>
 	int 							numberTostart;
	/// <summary>
	/// Item group that the lower buttons represent. It equals currentItem unless currentItem is 1,
	/// in which case it is taken from the game type.
	/// </summary>
	int 							equipCurrentItem;
	float 							barPosFactorX = 1;
	/// <summary>
	/// Counts of stat rows and lower buttons currently shown, set by the switch statements in
	/// RefreshProgressBars and RefreshLowerbuttons.
	/// </summary>
	int 							numberOfBarsToDraw = 5, numberOfButtonsToDraw = 5;
	/// <summary>
	/// Lower button that is currently highlighted and disabled. It must be non-null before the
	/// first press, because lowerPanelButtonPressed resets it first.
	/// </summary>
	UIButton						selectedButton;
	UISprite[] lines = new UISprite[3];
	private UISprite icon;

	void Start()
	{
		base.Start();
		UpgradeItems.instance = this;
		// Moves the text toolkit three units along negative z, so its depth is separated from the
		// sprite toolkits whose objects it overlays.
		textToolkit.transform.position -= Vector3.forward * 3;
		barIcon = new UISprite[totalItems];
		
		text1 = new UIText(textToolkit, "Go_24", "Go_24.png");
		text2 = new UIText(textToolkit, "Tall_24", "Tall_24.png");
		text3 = new UIText(textToolkit, "Go_32", "Go_32.png");
		text2.letterGapControl = 1.2f;
		
		// The four phone device factors get slightly wider letter spacing for the Go fonts; the
		// same four-way check picks phone layout values throughout the file.
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			text3.letterGapControl = 1.07f;
			text1.letterGapControl = 1.07f;
		}
		
		#region HORIZONTAL STATS
		// Measuring sprite only. It stays hidden, and its width times 0.9 times 0.724 is the base
		// width from which the stats panel width is derived.
		UISprite framebar = commonToolkit.addSprite("UI_Bar_BG.png");
		float originalBarWidth = framebar.width * 0.9f * 0.724f;
		
		framebar.setSize(framebar.width * 0.98f, framebar.height * 1.5f);
		framebar.hidden = true;

		float headerHeight = Screen.height * 0.78f;

		// Device type sets how tall the progress bars are relative to their track (barScaleFactor)
		// and their x and y offsets; phone types also shorten the panel. Types not listed keep
		// headerHeight 0.78, barScaleFactor 1, barPosFactorX 1 and barPosFactorY 0.
		switch(SceneLoader.Device_Type) {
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
			headerHeight = Screen.height * 0.74f;
			barScaleFactor = 0.9f;
			barPosFactorX = 0.65f;
			barPosFactorY = 0.008f;
			break;
		case DeviceResolutionType.IphoneWide:
			headerHeight = Screen.height * 0.72f;
			if(SceneLoader.androidLowerDevice)
				headerHeight = Screen.height * 0.74f;
			barScaleFactor = 0.9f;
			barPosFactorX = 0.65f;
			barPosFactorY = 0.009f;
			break;
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			headerHeight = Screen.height * 0.72f;
			barScaleFactor = 0.9f;
			barPosFactorX = 0.6f;
			barPosFactorY = 0.009f;
			break;
		}
		
		// The panel is 1.6 times the base bar width on phone factors and 1.4 times otherwise. For
		// example, a base of 400 gives 640 or 560, and incfactor 1.14 widens the tracks and the
		// glow to fill the wider panel.
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			hstatsBg = commonToolkit.createBackground("WindowEquip.png", originalBarWidth * 1.6f, headerHeight, 1);
			incfactor = 1.14f;
		}
		else {
			hstatsBg = commonToolkit.createBackground("WindowEquip.png", originalBarWidth * 1.4f, headerHeight, 1);
			incfactor = 1;
		}
			
		int gap = (int)(framebar.width * 0.1f);

		// Initial placement; the device switch below repositions the panel and replaces gap, the
		// vertical spacing between stat rows.
		hstatsBg.positionFromTopRight(0.12f);
		switch(SceneLoader.Device_Type) {
		case DeviceResolutionType.Ipad:
		case DeviceResolutionType.IpadRetina:
			gap = (int)(framebar.width * 0.23f);
			hstatsBg.positionFromTopRight(0.08f, 2f / Screen.width);
			break;
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			gap = (int)(framebar.width * 0.13f);
			hstatsBg.positionFromTopRight(0.11f , 2f / Screen.width);
			break;
		}
		
		// Rows stack vertically in hStats. Every per-row array is sized totalItems and indexed by
		// stat index, so row i, bar i and text i always describe the same stat.
		hStats = new UIVerticalLayout(gap);
		gunstats = new UIProgressBar[totalItems];
		currentLevelBars = new UIProgressBar[totalItems];
		negativeChangebars = new UIProgressBar[totalItems];
		statstext = new UITextInstance[totalItems];
		statsdigit = new UITextInstance[totalItems];
		changedValues = new UITextInstance[totalItems];
		
		glow = commonToolkit.addSprite("Bar Selection.png");
		glow.setSize(hstatsBg.width * 0.96f, glow.height * 1.1f);
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			glow.scale = new Vector3(incfactor, 1, 1);
		}
		framebars = new UISprite[totalItems];
		bars = new UISprite[totalItems];
		for (int i = 0; i < totalItems; i++)
		{
			// Transparent container for one stat row. Icon, texts, track and bars are parented to
			// it, so scaling it to zero or moving it in the layout affects the whole row.
			framebar = commonToolkit.addSprite("UI_Bar_BG.png");
			framebar.setSize(framebar.width * 0.98f * 0.724f, framebar.height * 1.5f);
			framebar.color = new Color(0f, 0f, 0f, 0f);
			
			barIcon[i] = commonToolkit.addSprite(statsS[i] + ".png");
			barIcon[i].setSize(barIcon[i].width * 0.7f, barIcon[i].height * 0.7f);
			barIcon[i].parentUIObject = framebar;
			
			if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
				barIcon[i].positionFromLeft(1.2f);
			}
			else {
				barIcon[i].positionFromLeft(1.05f);
			}
			barIcon[i].color = GlobalScript.creamColor;
			// Icons 1 and 2 are rotated 45 degrees; the lower buttons rotate the same two icons
			// and give them a different bottom offset.
			if(i == 1 || i == 2) {
				barIcon[i].eulerAngles = new Vector3(0, 0, 45);
			}
			
			if(SceneLoader.DEVICEFACTOR == "_iphone4") {
			statstext[i] = text3.addTextInstance(statsSName[i], 0.0f, 0.0f, 0.9f, 0, new Color(253f/255f, 252f/255f, 163f/255f));
			}
			else if(SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			statstext[i] = text3.addTextInstance(statsSName[i], 0.0f, 0.0f, 0.8f, 0, new Color(253f/255f, 252f/255f, 163f/255f));
			}
			else {
			statstext[i] = text3.addTextInstance(statsSName[i], 0.0f, 0.0f, 0.7f, 0, new Color(253f/255f, 252f/255f, 163f/255f));
			}

			statstext[i].parentUIObject = framebar;
			statstext[i].positionFromTopLeft(-0.5f, 0.01f);
			statstext[i].color = GlobalScript.creamColor;

			if(SceneLoader.DEVICEFACTOR == "_iphone4") {
			statsdigit[i] = text3.addTextInstance("0", 0.0f, 0.0f, 0.9f, 0, new Color(253f/255f, 252f/255f, 163f/255f));
			}
			else if(SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			statsdigit[i] = text3.addTextInstance("0", 0.0f, 0.0f, 0.8f, 0, new Color(253f/255f, 252f/255f, 163f/255f));
			}
			else {
			statsdigit[i] = text3.addTextInstance("0", 0.0f, 0.0f, 0.7f, 0, new Color(253f/255f, 252f/255f, 163f/255f));
			}

			statsdigit[i].parentUIObject = framebar;
			if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			statsdigit[i].positionFromTopRight(-0.5f, -0.12f);
			}
			else {
			statsdigit[i].positionFromTopRight(-0.5f, 0f);
			}
			statsdigit[i].color = GlobalScript.creamColor;
			
			if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			changedValues[i] =  text3.addTextInstance("0", 0.0f, 0.0f, 0.75f, 0, new Color(253f/255f, 252f/255f, 163f));
			}
			else {
			changedValues[i] =  text2.addTextInstance("0", 0.0f, 0.0f, 0.8f, 0, new Color(253f/255f, 252f/255f, 163f));
			}
			changedValues[i].parentUIObject = framebar;
			if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			changedValues[i].positionFromTopRight(-0.5f, 0.14f);
			}
			else {
			changedValues[i].positionFromTopRight(-0.5f, 0.26f);
			}

			// Track sprite of the row. Its width is the full-scale reference for the three
			// progress bars and for the red bar's x offset in refreshItemUpgradeData.
			UISprite tbarSprite = commonToolkit.addSprite("UI_Bar_BG.png");
			tbarSprite.setSize(tbarSprite.width * 0.98f * 0.724f * incfactor, tbarSprite.height * 0.9f);
			tbarSprite.parentUIObject = framebar;
			tbarSprite.positionFromBottomLeft(0.05f, 0);
			
			// Green bar showing the preview level's value. It is hidden whenever the preview
			// equals the equipped value.
			UIProgressBar barSprite = UIProgressBar.create(commonToolkit, "HealthGreen.png");
			barSprite.setSize(tbarSprite.width, tbarSprite.height * barScaleFactor);
			barSprite.setOriginalWidth(tbarSprite.width);
			barSprite.parentUIObject = framebar;
			barSprite.positionFromBottomLeft(0.11f * barPosFactorX, barPosFactorY);
			barSprite.resizeTextureOnChange = true;
			barSprite.value = 0;
			
			gunstats[i] = barSprite;
			// Bar showing the equipped level's value.
			currentLevelBars[i] = UIProgressBar.create(commonToolkit, "Health.png");
			currentLevelBars[i].setSize(tbarSprite.width, tbarSprite.height * barScaleFactor);
			currentLevelBars[i].setOriginalWidth(tbarSprite.width);
			
			currentLevelBars[i].parentUIObject = framebar;
			currentLevelBars[i].positionFromBottomLeft(0.11f * barPosFactorX, barPosFactorY);
			currentLevelBars[i].resizeTextureOnChange = true;
			currentLevelBars[i].value = 0;
			
			// Red bar marking how much a stat drops at the preview level.
			negativeChangebars[i] = UIProgressBar.create(commonToolkit, "HealthRed.png");
			negativeChangebars[i].setSize(tbarSprite.width, tbarSprite.height * barScaleFactor);
			negativeChangebars[i].setOriginalWidth(tbarSprite.width);
			
			// Narrows the red bar's texture window: the start moves right by a third of the width
			// and the width is halved. A 0-to-1 span thus becomes about 0.33 to 0.83, so only the
			// middle of the image is sampled.
			UIUVRect uvRect = negativeChangebars[i].uvFrame;
			uvRect.lowerLeftUV.x += uvRect.uvDimensions.x / 3;
			uvRect.uvDimensions.x /= 2;
			negativeChangebars[i].uvFrame = uvRect;

			negativeChangebars[i].parentUIObject = framebar;
			negativeChangebars[i].positionFromBottomLeft(0.11f * barPosFactorX, barPosFactorY);
			negativeChangebars[i].resizeTextureOnChange = false;
			negativeChangebars[i].value = 0.1f;
			
			framebars[i] = framebar;
			bars[i] = tbarSprite;
			
			hStats.addChild(framebar);
			// The glow is placed relative to the first row's track, then reparented to the row
			// container so it keeps that spot but moves with the row.
			if(i == 0) {
				glow.parentUIObject = tbarSprite;
				glow.positionFromBottomLeft(-0.5f, -0.025f);
				glow.parentUIObject = framebar;
			}
        }

		// Layout is sized to its rows before being attached to the panel; RefreshProgressBars
		// repeats this whenever the visible rows change.
		hStats.matchSizeToContentSize();
		hStats.parentUIObject = hstatsBg;

		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
		hStats.positionFromCenter(-0.03f, -0.075f);
		}
		else {
	    hStats.positionFromCenter(-0.03f, -0.075f);
		}

		UISprite topGlow = commonToolkit.addSprite("Bar_glow.png");
		// The top highlight spans slightly more than the panel width minus 12 pixels scaled to a
		// 1024-wide screen.
		topGlow.setSize(hstatsBg.width * 1.008f - 12f * Screen.width / 1024f, topGlow.height);
		switch(SceneLoader.Device_Type) {
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			topGlow.setSize(topGlow.width, topGlow.height * 0.95f);
			break;
		}
		topGlow.parentUIObject = hstatsBg;
		topGlow.positionFromTop(0.01f, -0.0046f);
		// Resting position of the panel. Every slide-in animation starts one screen width to the
		// right of it and ends on it.
		hstatsBgPos = hstatsBg.position;
		
		hstatsBg.positionFromTo(1f, hstatsBgPos + Vector3.right * Screen.width, hstatsBgPos, Easing.Exponential.easeOut);

		gunname = text3.addTextInstance("Gun Name\nSomething", 0.0f, 0.0f, 1f, 0);
		gunname.parentUIObject = hstatsBg;
        gunname.positionFromTop(0.035f);
        gunname.color = GlobalScript.orangeColor;
		#endregion
		
		#region BUTTON WITH CASH FOR UPGRADE
		float scalefactorButton = 0.16f;
		
		switch(SceneLoader.Device_Type) {
		case DeviceResolutionType.Ipad:
		case DeviceResolutionType.IpadRetina:
			scalefactorButton = 0.16f;
			break;
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			scalefactorButton = 0.19f;
			break;
		}
		
		// The single action button, created with the Purchase state. Its label, sprite and
		// userData are rewritten by refreshItemUpgradeData before it is first shown.
		cashbutton = UIButton.create(buttonToolkit, "Upgrade button.png", "Upgrade button.png", 0, 0, -1);
		cashbutton.showScaleAnim = true;
		cashbutton.setSize(cashbutton.width, cashbutton.height * 1.1f);
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
		cashbutton.positionFromBottomRight(scalefactorButton, 0.045f);
		}
		else {
	    cashbutton.positionFromBottomRight(scalefactorButton, 0.01f);
		}
		cashbutton.onTouchUpInside += upgradeButtonPressed;
		cashbutton.userData = ButtonPurchaseStatus.Purchase;
		cashbutton.touchDownSound = sound;
		
		cashcoinicon = commonToolkit.addSprite("Coins icon.png", 0, 0, -2);
		cashcoinicon.setSize(cashcoinicon.width * 0.35f, cashcoinicon.height * 0.35f);
		cashcoinicon.parentUIObject = cashbutton;
		cashcoinicon.positionFromLeft(0.06f, 0.15f);

		// Resting position of the button, used the same way as hstatsBgPos for its slide-in.
		upgradeButtonPos = cashbutton.position;
		cashbutton.positionFromTo(1f, upgradeButtonPos + Vector3.right * Screen.width, upgradeButtonPos, Easing.Exponential.easeOut);
		
		if(SceneLoader.DEVICEFACTOR == "_iphone4")
		{
			upgradetext = text3.addTextInstance("UPGRADE", 0.0f, 0.0f, 1.2f, 0, UnityEngine.Color.white);
		}
		else if(SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") 
		{
			upgradetext = text3.addTextInstance("UPGRADE", 0.0f, 0.0f, 1.15f, 0, UnityEngine.Color.white);
		}
		else {
			upgradetext = text3.addTextInstance("UPGRADE", 0.0f, 0.0f, 1f, 0, UnityEngine.Color.white);
		}
		upgradetext.parentUIObject = cashbutton;
		upgradetext.positionFromTop(0.2f, 0.1f);
		upgradetext.color = GlobalScript.creamColor;
		
		if(SceneLoader.DEVICEFACTOR == "_iphone4") {
		cashtext = text3.addTextInstance("234", 0.0f, 0.0f, 1.2f, 0, UnityEngine.Color.white);
		}
		else if(SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
		cashtext = text3.addTextInstance("234", 0.0f, 0.0f, 1.15f, 0, UnityEngine.Color.white);
		}
		else { 
		cashtext = text3.addTextInstance("234", 0.0f, 0.0f, 1f, 0, UnityEngine.Color.white);
		}
		cashtext.parentUIObject = cashbutton;
		cashtext.positionFromBottom(0.2f, 0.05f);
		cashtext.color = GlobalScript.creamColor;
		
		// The button and its texts stay hidden until refreshItemUpgradeData decides between
		// upgrade, speed up, equip and max-level.
		cashbutton.hidden = true;
		cashcoinicon.hidden = true;
		upgradetext.hidden = true;
		cashtext.hidden = true;
		#endregion
		
        #region TIME TO DELIVER OPTION
        // Delivery time group. timetext and deliverytext are children of the icon, so sliding
        // timeicon moves the whole group.
        timeicon = commonToolkit.addSprite("Time icon.png");
        timeicon.color = GlobalScript.creamColor;
        timeicon.positionFromBottomLeft(0.15f, 0.01f);
        
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
        timetext = text3.addTextInstance("00:00:00", 0.0f, 0.0f, 1.1f, -1);
		}
		else {
	    timetext = text3.addTextInstance("00:00:00", 0.0f, 0.0f, 1f, -1);
		}
        timetext.parentUIObject = timeicon;
        timetext.positionFromCenter(0.075f, 0.12f);
        timetext.color = UnityEngine.Color.black;
        if(upgradetext._Shadow != null)
        	timetext._Shadow.textScale = 0f;
        
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
        deliverytext = text1.addTextInstance("DELIVERY TIME", 0.0f, 0.0f, 1.12f, 0);
		}
		else {
	    deliverytext = text1.addTextInstance("DELIVERY TIME", 0.0f, 0.0f, 1f, 0);
		}
        deliverytext.parentUIObject = timeicon;
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
        deliverytext.positionFromCenter(-0.24f, 0.2f);
		}
		else {
	    deliverytext.positionFromCenter(-0.24f, 0.15f);
		}
        deliverytext.color = GlobalScript.creamColor;
		#endregion
		
		#region STORE ITEMS LOWER PANE
		// Hidden template used only to size the lower panel and the gap between lower buttons.
		UISprite template_lowerbutton = buttonToolkit.addSprite("profile button small press.png");
		template_lowerbutton.setSize(template_lowerbutton.width * 0.8f * 0.87f, template_lowerbutton.height);
		template_lowerbutton.hidden = true;
		
		UISprite lowerpanel_bg = commonToolkit.createBackground("White.png", Screen.width, template_lowerbutton.height * 1.1f, GlobalScript.buttonBgColor, 2);
		lowerpanel_bg.positionFromBottom(0.0f);
		
		int buttonGap = (int)(template_lowerbutton.width * 0.02f);
		
		// On iPhone types the time icon is raised to sit above the taller lower panel.
		switch(SceneLoader.Device_Type) {
		case DeviceResolutionType.Ipad:
		case DeviceResolutionType.IpadRetina:
			buttonGap = (int)(template_lowerbutton.width * 0.02f);
			break;
		case DeviceResolutionType.Iphone:
			buttonGap = (int)(template_lowerbutton.width * 0.02f);
			timeicon.positionFromBottomLeft(0.17f, 0.01f);
			break;
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			buttonGap = (int)(template_lowerbutton.width * 0.2f);
			timeicon.positionFromBottomLeft(0.17f, 0.01f);
			break;
		}
		
		// Final time icon position, saved after any device repositioning. refreshItemUpgradeData
		// slides the group 2000 units left of it to hide it and back to show it.
		timeiconPos = timeicon.localPosition;
		
		// Five buttons with six equal gaps. For example, a 1024-wide screen and 150-wide buttons
		// give (1024 - 750) / 6 = 45.
		buttonGap =  (int)(Screen.width - (template_lowerbutton.width * 5f)) /6;
		hScrollButton = new UIHorizontalLayout(buttonGap);
		lowerButtons = new UIButton[totalItems];
		lowerButtonText = new UITextInstance[totalItems];
		lowerButtonIcon = new UISprite[totalItems];

		// Exactly five lower buttons are created. userData holds the index that
		// lowerPanelButtonPressed reads back, and every draw range in RefreshLowerbuttons stays
		// within indexes 0 to 4.
		for (int i=0; i<5; i++)
		{
			lowerButtons[i] = UIButton.create(buttonToolkit, "profile button small.png", "profile button small press.png", 0, 0);			
			buttonWidth = lowerButtons[i].width * 1.035f;
			lowerButtons[i].setSize(buttonWidth, lowerButtons[i].height);
			
			lowerButtons[i].userData = i;
			lowerButtons[i].onTouchUpInside += lowerPanelButtonPressed;
			lowerButtons[i].touchDownSound = sound;
			
			lowerButtonText[i] = text3.addTextInstance(statsSName[i], 0.0f, 0.0f, 1.0f, 0);
			lowerButtonText[i].color = GlobalScript.creamColor;
			
			lowerButtonIcon[i] = commonToolkit.addSprite(statsS[i] + ".png", 0, 0, -3);
			lowerButtonIcon[i].color = GlobalScript.creamColor;
			lowerButtonIcon[i].parentUIObject = lowerButtons[i];
			
			if(i == 0) {
				lowerButtonIcon[i].setSize(lowerButtonIcon[i].width * 0.8f, lowerButtonIcon[i].height * 0.8f);
			}
			if(i == 1 || i == 2) {
				lowerButtonIcon[i].eulerAngles = new Vector3(0, 0, 45);
				lowerButtonIcon[i].positionFromBottom(0.03f, -0.055f);
			}
			else {
				lowerButtonIcon[i].positionFromBottom(0.18f);
			}
			
			lowerButtonText[i].parentUIObject = lowerButtons[i];
			lowerButtonText[i].positionFromTop(0.2f);
			
			// Button 0 starts selected so that selectedButton is never null when
			// lowerPanelButtonPressed first resets it.
			if(i == 0) {
				selectedButton = lowerButtons[i];
				selectedButton.disable = true;
				selectedButton.highlighted = true;
			}
			
			hScrollButton.addChild(lowerButtons[i]);
        }
		hScrollButton.matchSizeToContentSize();
		hScrollButton.parentUIObject = lowerpanel_bg;
		hScrollButton.positionCenter();
		
		// Wide phone types widen the stored button width by 10 percent; RefreshLowerbuttons
		// derives every visible button's size and spacing from it.
		switch(SceneLoader.Device_Type) {
		case DeviceResolutionType.Iphone:
			buttonWidth = buttonWidth;
			break;
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			buttonWidth = buttonWidth * 1.1f;
			break;
		}
		#endregion
		
		// Pushes the panel 2000 units right so it is off-screen while the screen is deactivated.
		hstatsBg.localPosition += Vector3.right * 2000;
		hideGameObject(true);
	}
	
	/// <summary>
	/// Activates or deactivates the screen. When showing it, RefreshLowerbuttons runs first because
	/// the simulated press reads equipCurrentItem, numberTostart and numberOfButtonsToDraw. If
	/// currentItem is 1, the last drawn button is pressed, which lowerPanelButtonPressed maps back
	/// to item 1; otherwise button 0 is pressed. The panel and button are then moved off-screen and
	/// slid in on the next frame.
	/// </summary>
	public void hideGameObject (bool hide)
	{
		base.gameObject.SetActive(!hide);

		if(!hide) {
			UpperHeader.menuFlowScreen = MenuFlowScreens.Upgrade;

			RefreshLowerbuttons();
			if(StoreItemProperties.currentItem == 1) {
				lowerPanelButtonPressed(lowerButtons[numberOfButtonsToDraw - 1]);
			}
			else {
				lowerPanelButtonPressed(lowerButtons[0]);
			}
			hstatsBg.position = hstatsBgPos + Vector3.right * Screen.width; 
			cashbutton.position = upgradeButtonPos + Vector3.left * Screen.width;
			StartCoroutine(AnimateAll());
		}
	}

	/// <summary>
	/// Waits one frame, then slides the stats panel and the action button in from one screen width
	/// to the right, taking one second with exponential ease-out.
	/// </summary>
	IEnumerator AnimateAll() {
		yield return 0;
		hstatsBg.positionFromTo(1f, hstatsBgPos + Vector3.right * Screen.width, hstatsBgPos, Easing.Exponential.easeOut);
		cashbutton.positionFromTo(1f, upgradeButtonPos + Vector3.right * Screen.width, upgradeButtonPos, Easing.Exponential.easeOut);
	}
	
	/// <summary>
	/// Rebuilds the stats layout for StoreItemProperties.currentItem. Every row is blanked, scaled
	/// to zero and removed, then only the rows numberTostart to numberTostart + numberOfBarsToDraw
	/// - 1 are restored. For example, item 1 shows only row 4, item 4 shows none, and an item
	/// outside 0 to 5 keeps the previous range. The layout's parent is saved before and reassigned
	/// after re-sizing.
	/// </summary>
	void RefreshProgressBars()
	{
		UIObject parent = hStats.parentUIObject;
		for (int i = 0; i < totalItems; i++)
		{
			statstext[i].text = string.Empty;
			statsdigit[i].text = string.Empty;
			// Scaling to zero hides rows that are no longer in the layout.
			framebars[i].scale = Vector3.zero;
			hStats.removeChild(framebars[i], false);
		}

		switch(StoreItemProperties.currentItem) {
		case 0: numberOfBarsToDraw = 4; numberTostart = 0; break;
		case 1: numberOfBarsToDraw = 1; numberTostart = 4; break;
		case 2: numberOfBarsToDraw = 2; numberTostart = 0; break;
		case 3: numberOfBarsToDraw = 2; numberTostart = 0; break;
		case 4: numberOfBarsToDraw = 0; numberTostart = 0; break;
		case 5: numberOfBarsToDraw = 2; numberTostart = 0; break;
		}
		for (int i = numberTostart; i < numberTostart + numberOfBarsToDraw; i++)
		{
			framebars[i].localScale = Vector3.one;
			hStats.addChild(framebars[i]);
		}
		
		hStats.matchSizeToContentSize();
		hStats.parentUIObject = parent;

	// Final vertical position of the rebuilt layout; phone factors use a larger horizontal offset.
	if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
		hStats.positionFromTop(0.195f, -0.12f);
		}
		else {
	    hStats.positionFromTop(0.195f, -0.075f);
		}
	}
	
	/// <summary>
	/// Rebuilds the lower button row for equipCurrentItem, using the same remove-then-add pattern
	/// as RefreshProgressBars. The background is reset to opaque black and the spacing to five
	/// 0.81-width buttons with six gaps; the cases then override count, start, spacing or
	/// background. Button width depends on the end index: 2 gives 1.38 times buttonWidth, 3 gives
	/// 1.05 times, other values below 5 give 1 times, and 5 gives 0.81 times.
	/// </summary>
	void RefreshLowerbuttons()
	{
		UIObject parent = hScrollButton.parentUIObject;
		
		for (int i = 0; i < totalItems; i++)
		{
			lowerButtonText[i].text = string.Empty;
			lowerButtons[i].scale = Vector3.zero;
			hScrollButton.removeChild(lowerButtons[i], false);
		}
		// When currentItem is 1, the row is laid out for the weapon group that matches the game
		// type, so item 1 is reached through that group's last button.
		equipCurrentItem = StoreItemProperties.currentItem != 1 ? StoreItemProperties.currentItem : (BIOMenu.gameType == 0) ? (int)PlayGameType.singlePlayWeapon : (int)PlayGameType.multiPlayType; 
		parent.color = new Color(0f, 0f, 0f, 1f);

		hScrollButton.spacing = (int)(Screen.width - (buttonWidth * 0.81f * 5f)) /6;

		switch(equipCurrentItem) {
		case 0: 
			numberOfButtonsToDraw = 5; 
			numberTostart = 0; 
			break;
		case 1: 
			numberOfButtonsToDraw = 1; 
			numberTostart = 3; 
			break;
		case 2: 
			numberOfButtonsToDraw = 3; 
			numberTostart = 0; 
			hScrollButton.spacing = (int)(Screen.width - (buttonWidth * numberOfButtonsToDraw)) /5;
			break;
		case 3: 
			numberOfButtonsToDraw = 3; 
			numberTostart = 0; 
			hScrollButton.spacing = (int)(Screen.width - (buttonWidth * numberOfButtonsToDraw)) /5;
			break;
		case 4: 
			numberOfButtonsToDraw = 0; 
			numberTostart = 0; 
			break;
		case 5: 
			numberOfButtonsToDraw = 2; 
			numberTostart = 0; 
			// Layout 5 dims the background to 30 percent alpha and spaces its two buttons as if
			// there were five.
			parent.color = new Color(0f, 0f, 0f, 0.3f);
			hScrollButton.spacing = (int)(Screen.width - lowerButtons[0].width * 5) /6;
			break;
		}
		for (int i = numberTostart; i < numberTostart + numberOfButtonsToDraw; i++)
		{
			lowerButtons[i].localScale = Vector3.one;
			// Sizing is keyed on the end index rather than the count. Case 1 (start 3, count 1)
			// therefore ends at 4 and gets the plain buttonWidth.
			if(numberTostart + numberOfButtonsToDraw == 2) {
				lowerButtons[i].setSize(buttonWidth * 1.38f, lowerButtons[i].height);
			}
			else if(numberTostart + numberOfButtonsToDraw == 3) {
				lowerButtons[i].setSize(buttonWidth * 1.05f, lowerButtons[i].height);
			}
			else if(numberTostart + numberOfButtonsToDraw < 5) {
				lowerButtons[i].setSize(buttonWidth, lowerButtons[i].height);
			}
			else {
				lowerButtons[i].setSize(buttonWidth * 0.81f, lowerButtons[i].height);
			}
			
			if(i == 1 || i == 2) {
				lowerButtonIcon[i].positionFromBottom(0.03f, -0.055f);
			}
			else {
				lowerButtonIcon[i].positionFromBottom(0.18f);
			}
			
			lowerButtonText[i].depth = -1;
			lowerButtonText[i].text = getItemName(i);
			hScrollButton.addChild(lowerButtons[i]);
		}
		// In layouts of three or more buttons, the last button is relabelled with item 4's name.
		// For example, in case 2 button 2 reads as item 4, and pressing it switches to item 1 with
		// row 4 selected.
		if(numberOfButtonsToDraw >= 3) {
			lowerButtonText[numberOfButtonsToDraw - 1].text = getItemName(4);
		}
		
		hScrollButton.matchSizeToContentSize();
		hScrollButton.parentUIObject = parent;
		hScrollButton.positionCenter();
	}

	void DrawLines(UIObject parent)
	{
		lines[0] = buttonToolkit.addSprite("Button side line.png");
		lines[0].eulerAnglesTo(0.1f, new Vector3(0,0,90), Easing.Exponential.easeOut);
		lines[0].parentUIObject = parent;
		if(SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
		lines[0].positionFromBottomLeft(0f, 0.07f);
		}
		else {
	    lines[0].positionFromBottomLeft(0f, 0.074f);
		}
		
		lines[1] = buttonToolkit.addSprite("Button side line.png");
		lines[1].eulerAnglesTo(0.1f, new Vector3(0,0,90), Easing.Exponential.easeOut);
		lines[1].parentUIObject = parent;
		lines[1].positionFromBottom(0f, 0.05f);
		
		lines[2] = buttonToolkit.addSprite("Button side line.png");
		lines[2].eulerAnglesTo(0.1f, new Vector3(0,0,90), Easing.Exponential.easeOut);
		lines[2].parentUIObject = parent;
		if(SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
		lines[2].positionFromBottomLeft(0f, 0.07f);
		}
		else {
	    lines[2].positionFromBottomLeft(0f, 0.926f);
		}
		
		hideLines(true);
	}
	
	void hideLines(bool hide)
	{
		for (int i = 0; i < 3; i++)
		{
			lines[i].hidden = hide;
		}
	}
	

	
	/// <summary>
	/// Acts on the button's ButtonPurchaseStatus. For Purchase with no timer running for this stat,
	/// it refuses if another upgrade timer runs (the timer behind the stored EF value is not
	/// counted) and offers a speed-up instead. Otherwise it charges itemprice or offers a cash
	/// purchase, then starts the timer. Both a new and an already running timer then push the gems
	/// cost to SpeedUp, and the method returns without refreshing. Equip stores the preview level
	/// as selected and saves it, and any non-Purchase state ends in a refresh.
	/// </summary>
	void upgradeButtonPressed(UIButton sender)
	{
		if (sender.userData.Equals (ButtonPurchaseStatus.Purchase)) {
			if (currentItemUpgradeID < 0) { 
				int runningTimersCounter = TimerManager.instance.getRunningTimersCount();
				// Counts 1 when a value is stored under the player's EF key, and subtracts it so
				// the remaining count is only other running timers.
				int runningEnergyFCount = AppPrefsNew.GetInt(GlobalScript.playerId + "EF", -1)>-1 ? 1 : 0;
				Debug.Log("=-=>> energytimer: "+runningEnergyFCount+" <<=-=");
				runningTimersCounter = runningTimersCounter - runningEnergyFCount;
				Debug.Log("2_totaltimers"+runningTimersCounter);
				// Only one upgrade may run at a time. The popup's confirm action finds a running
				// timer from the stored EF value and opens SpeedUp with that timer's item name,
				// upgrade text and gem cost.
				if(runningTimersCounter>0) {
					GameObject popup_ = (GameObject) UnityEngine.Object.Instantiate(Resources.Load("Notification"));
					popup_.GetComponent<NotificationScreenScript>().confirmPopup(
						"UPGRADE IN PROCESS",
						"One upgrade is already in process.\nDo you want to speed up?",
						delegate(){
							int currentTimer_ = TimerManager.instance.getSingleRunningTimerIndex(AppPrefsNew.GetInt(GlobalScript.playerId + "EF", -1));
							Debug.Log("=-=>> currenttimer: "+currentTimer_+" <<=-=");
							if(currentTimer_>-1) {
								TimerInfo timer = TimerManager.instance.getTimer(currentTimer_);
								Debug.Log("=-=>> info for upgrading item ds: "+timer.datastring+" <<=-=");
								if(timer!=null) {
									Hashtable iteminfo = getItemInfoFromDataString(timer.datastring , timer.value);
									if(!iteminfo.Contains("Error")) {
										string name_ = iteminfo["name"].ToString();
										string upgradetext_ = iteminfo["upgradetext"].ToString();
										int gems_ = (int)float.Parse(iteminfo["gems"].ToString());
										
										if(SpeedUp.instance != null) {
											SpeedUp.instance.UpdateData(name_, upgradetext_, currentTimer_, gems_);
										}
									}
								}
							}
						}
					);
					return;
				}
				else{
					// Cash is deducted and saved before the timer starts; with too little cash the
					// screen returns after showing the purchase popup and no timer is created.
					if (GlobalScript.Cash >= itemprice) {
						GlobalScript.Cash -= itemprice;
						GlobalScript.savedata(false);
				} else { 
					GameObject popup_ = (GameObject) UnityEngine.Object.Instantiate(Resources.Load("Notification"));
					popup_.GetComponent<NotificationScreenScript>().confirmPopup(
						"INSUFFICIENT FUNDS",
						"Not Enough Cash.\nWould you like to purchase?",
						delegate(){
							InAppPurchases.inapptype = InAppPurchaseType.CASH;
							InAppPurchases.instance.hideGameObject(false);
						}
					);
					return;
				}

				FacebookManager.instance.LogEvent("Upgrade Clicked");	
					PBFireBaseAnalytics.Instance.LogEvent("UpgradeClicked");
			}
			
				// Start Upgrade item timer
				int itemUpgradeTime = (int)float.Parse((((Hashtable)(itemPropertiesList[currentSelection][currentItemUpgradeLevels[currentSelection]]))["time"]).ToString()); 
				// Timer identity is the item and stat property string plus "U" and the preview
				// level. The same pair forms the prefs key under which the new timer id is stored.
				string itemDataString = getPropertyString(StoreItemProperties.currentItem,currentSelection);
				string itemValueString= "U"+currentItemUpgradeLevels[currentSelection];
				currentItemUpgradeID = TimerManager.instance.createNewTimer(itemUpgradeTime,itemDataString ,itemValueString ,currentItemUpgradeLevels[currentSelection],StoreItemProperties.currentItem,currentSelection);
				AppPrefsNew.SetInt(GlobalScript.playerId + itemDataString + itemValueString, currentItemUpgradeID);
				saveGunUpgradeInfo(StoreItemProperties.currentItem, currentSelection);
				// Change the icon to Speed Up timer
				if(upgradetext._Shadow != null)
					upgradetext._Shadow.text = string.Empty;
				// The button becomes a speed-up action for the running timer, so the price and
				// coin icon are hidden.
				upgradetext.text = "SPEED UP";
				upgradetext.positionFromCenter(0f, 0f);
				cashcoinicon.hidden = true;
				cashtext.hidden = true;
			}

	 		// Reached after a new timer starts and also when one was already running. SpeedUp
	 		// receives the gem cost of the preview level and the current timer id.
	 		int itemclicked = (int)float.Parse((((Hashtable)(itemPropertiesList[currentSelection][currentItemUpgradeLevels[currentSelection]]))["gems"]).ToString()); 
	    	string itemclickedstring = statsSName[currentSelection];

			if(SpeedUp.instance != null) {
				SpeedUp.instance.UpdateData(itemname, itemclickedstring, currentItemUpgradeID, itemclicked);
			}
			return;
		}
		
		// Equip makes the preview level the selected level of this stat; the refresh below then
		// shows the max-limit state, because preview and selected match.
		if(sender.userData.Equals (ButtonPurchaseStatus.Equip))	{
			itemUpgradeLevelsSelected[currentSelection] = currentItemUpgradeLevels[currentSelection];
			
			saveGunUpgradeSelectedInfo(StoreItemProperties.currentItem, currentSelection);
		}
		
		refreshLeftRightButtons();
	}
	
	/// <summary>
	/// Switches the item group and stat selection for a lower button. If it is the last drawn
	/// button (except in the two-button layout), currentItem becomes 1; otherwise it becomes
	/// equipCurrentItem. The test uses numberTostart from RefreshLowerbuttons, so it must come
	/// before RefreshProgressBars overwrites that field. The stats rows and item data are then
	/// reloaded and the glow is recreated on the selected row.
	/// </summary>
	void lowerPanelButtonPressed(UIButton sender)
	{
		hstatsBg.positionFromTo(1f, hstatsBgPos + Vector3.right * Screen.width, hstatsBgPos, Easing.Exponential.easeOut);
		cashbutton.positionFromTo(1f, upgradeButtonPos + Vector3.right * Screen.width, upgradeButtonPos, Easing.Exponential.easeOut);
		int currentButton = (int)sender.userData;
		selectedButton.highlighted = false;
		selectedButton.disable = false;
		
		selectedButton	= sender;
		selectedButton.disable = true;
		selectedButton.highlighted = true;
		
		if(currentButton == numberOfButtonsToDraw + numberTostart - 1 && numberOfButtonsToDraw!=2) {
			StoreItemProperties.currentItem = 1;
			UpdateStorePosition.instance.MoveObjectTo(1);
		} else {
			StoreItemProperties.currentItem = equipCurrentItem;
			UpdateStorePosition.instance.MoveObjectTo(StoreItemProperties.currentItem);
		}
		
		RefreshProgressBars();
		refreshCurrentItemData();
		
		currentSelection = currentButton;
		int currentglow = currentSelection;	
		glow.destroy();
		glow = commonToolkit.addSprite("Bar Selection.png");
		glow.setSize(hstatsBg.width * 0.96f , glow.height * 1.1f);

		// The last drawn button maps to stat row 4, the only row shown for item 1, so the glow and
		// all later upgrade lookups target row 4.
		if(currentSelection == numberOfButtonsToDraw - 1 && numberOfButtonsToDraw!=2) {
			currentglow = currentSelection = 4;
		}
		glow.parentUIObject = bars[currentglow];
		glow.positionFromBottomLeft(-0.5f, -0.025f);
		glow.parentUIObject = framebars[currentglow];
		
		refreshLeftRightButtons();
	}
	
	void leftrightButtonPressed(UIButton sender)
	{
		
	}	
	
	/// <summary>
	/// Sets the row names, loads the item's info and name, and fills currentItemUpgradeLevels. For
	/// example, an owned level of 2 previews level 3, and an owned level of 5 previews the equipped
	/// level. The loop runs over itemUpgradeLevels.Length, which must not exceed the five preview
	/// slots.
	/// </summary>
	void refreshCurrentItemData()
	{
		for (int i = 0; i < totalItems; i++)
			statstext[i].text = getItemName(i);
		
		loadGunInfo(StoreItemProperties.currentItem);
        gunname.text = itemname;
		
		for (int i = 0; i < itemUpgradeLevels.Length; i++)
		{
			if(itemUpgradeLevels[i] >= 5) {
				currentItemUpgradeLevels[i] = itemUpgradeLevelsSelected[i];
			}
			else {
				currentItemUpgradeLevels[i] = itemUpgradeLevels[i] + 1;
			}
		}
	}

	/// <summary>
	/// Formats a change with a sign and up to two decimals, dropping trailing zeros. For example,
	/// 1.25 gives 125 hundredths, so whole is 1, first is 2 and dig is 5, giving "+1.25". -0.5
	/// gives "-0.5" and 3.0 gives "+3". Because only values above zero get "+", zero becomes "-0".
	/// </summary>
	string getFormattedString(float f) {
		string formatted = f > 0 ? "+" : "-";
		int dig = Mathf.RoundToInt(Mathf.Abs(f) * 100);
		int whole = dig / 100;
		dig %= 100;
		int first = dig / 10;
		dig %= 10;

		formatted += string.Empty + whole;
		if(dig > 0)
			formatted = formatted + "." + first + string.Empty + dig;
		else if(first > 0)
			formatted = formatted + "." + first;
		return formatted;
	}

	/// <summary>
	/// Compares the preview and equipped values for each visible row, then sets the action button.
	/// When preview equals selected it shows max limit and is disabled. When preview is at or below
	/// the owned level it shows Equip. Otherwise it shows the upgrade price and delivery time, or
	/// Speed Up if a timer is already running.
	/// </summary>
	void refreshItemUpgradeData()
	{
		loadGunInfo(StoreItemProperties.currentItem);
		loadGunUgradeInfo(StoreItemProperties.currentItem, currentSelection);
		
		var t_CBarvalue = new float[totalItems];
		
		// refresh progress bars
		for (int i = numberTostart; i < (numberTostart + numberOfBarsToDraw); i++)
		{
			// t_Cvalue is the stat at the preview level and t_UIvalue the stat at the equipped
			// level; both bars are scaled by this item's maximum for the stat.
			var t_Cvalue = float.Parse(((Hashtable)(itemPropertiesList[i][currentItemUpgradeLevels[i]]))["value"].ToString());
			var t_UIvalue = float.Parse(((Hashtable)(itemPropertiesList[i][itemUpgradeLevelsSelected[i]]))["value"].ToString());
			currentLevelBars[i].value = t_UIvalue / itemPropertiesMaxValues[StoreItemProperties.currentItem,i];
			
			// Only the selected row previews a change; other rows show their equipped value, so
			// their green bar and change text are hidden.
			if(i != currentSelection) {
				t_Cvalue = t_UIvalue;
			}
			
			t_CBarvalue[i] = t_Cvalue / itemPropertiesMaxValues[StoreItemProperties.currentItem,i];
			statsdigit[i].text = "" + t_Cvalue;

			// The difference is rounded to hundredths so that floating-point noise such as 0.0001
			// counts as no change.
			var changedUpgradeValue = Mathf.Round((t_Cvalue - t_UIvalue) * 100) / 100;
			gunstats[i].hidden = false;
			if(changedUpgradeValue == 0) {
				changedValues[i].text = string.Empty;
				gunstats[i].hidden = true;
			}
			else {
				gunstats[i].value = t_Cvalue / itemPropertiesMaxValues[StoreItemProperties.currentItem,i];
				changedValues[i].text = string.Empty + getFormattedString(changedUpgradeValue);
				
				if(changedValues[i]._Shadow != null)
					changedValues[i]._Shadow.clear();
				// Gains are shown in orange, losses in white.
				changedValues[i].color = (changedUpgradeValue > 0) ? new Color(1.0f, 184.0f / 255.0f, 24.0f / 255.0f) : Color.white;
			}
			// The red bar's x position is the equipped fraction minus the loss fraction times the
			// track width. For example, a maximum of 100, equipped 60 and preview 50 give a red
			// value of 0.1 at x = 0.5 of the width, covering 50 to 60 percent.
			if(changedUpgradeValue < 0) {
				negativeChangebars[i].value = Mathf.Abs(changedUpgradeValue / itemPropertiesMaxValues[StoreItemProperties.currentItem,i]);
				UnityEngine.Vector3 t_Position = negativeChangebars[i].localPosition;
				t_Position.x = (currentLevelBars[i].value - negativeChangebars[i].value) * bars[i].width;
				negativeChangebars[i].localPosition = t_Position;
			}
			else {
				negativeChangebars[i].value = 0;
			}
		}
		
		// With no item flagged for upgrade the timer id is looked up from the preview level;
		// otherwise it is looked up from that item's stored upgrade string. A null timer means
		// nothing is running, so the id is reset to -1.
		if (GlobalScript.itemToUpgrade == -1)
			currentItemUpgradeID = getUpgradeId(StoreItemProperties.currentItem, currentSelection, currentItemUpgradeLevels[currentSelection]);
		else
			currentItemUpgradeID = getUpgradeId(StoreItemProperties.currentItem, currentSelection, GlobalScript.timersUpgradeStrings[GlobalScript.itemToUpgrade]);

		var t_TimeUpgrade = TimerManager.instance.getTimer(currentItemUpgradeID);
		if(t_TimeUpgrade == null)
			currentItemUpgradeID = -1;
		
		
		// Preview equals selected, for example once the owned level reaches 5. The button is
		// locked in the Equipped state and the delivery group slides away.
		if(currentItemUpgradeLevels[currentSelection] == itemUpgradeLevelsSelected[currentSelection]) {
			Debug.Log ("thats y not showing icon!");
			
			cashcoinicon.hidden = true;
			cashtext.hidden = true;
			upgradetext.hidden = false;
			if(upgradetext._Shadow != null)
				upgradetext._Shadow.text = string.Empty;
			upgradetext.positionFromCenter(0f, 0f);
			upgradetext.text = "     Max\nlimit reached";
			// Max level reached
			
			cashbutton.hidden = false;
			cashbutton.disable = true;
			cashbutton.highlighted = true;
			cashbutton.setSpriteImage("Upgrade button pressed.png");
			cashbutton.userData = ButtonPurchaseStatus.Equipped;
			
			timeicon.positionFromTo(1f, timeiconPos, timeiconPos + Vector3.left * 2000, Easing.Exponential.easeOut);
			deliverytext.hidden = true;
			timetext.hidden = true;
			GlobalScript.instance.SetGunConfig();
		}
		else {
			// Preview at or below the owned level means the level is already owned, so the button
			// only equips it and no delivery time is shown.
			if(currentItemUpgradeLevels[currentSelection] <= itemUpgradeLevels[currentSelection])
			{
				Debug.Log ("that's y not showing icon!");
				cashcoinicon.hidden = true;
				cashtext.hidden = true;
				upgradetext.hidden = false;
				if(upgradetext._Shadow != null)
					upgradetext._Shadow.text = string.Empty;
				upgradetext.text = "EQUIP";
				upgradetext.color = GlobalScript.creamColor;
				upgradetext.positionFromCenter(0f, 0f);
				
				cashbutton.hidden = false;
				cashbutton.disable = false;
				cashbutton.highlighted = false;
				cashbutton.setSpriteImage("Upgrade button.png");
				
				cashbutton.userData = ButtonPurchaseStatus.Equip;
				
				timeicon.positionFromTo(1f, timeiconPos, timeiconPos + Vector3.left * 2000, Easing.Exponential.easeOut);
				deliverytext.hidden = true;
				timetext.hidden = true;
			}
			else
			{
				// Price comes from the preview level's properties and is shown with thousands
				// separators, for example 12345 as 12,345 under the current culture.
				cashcoinicon.hidden = false;
				cashtext.hidden = false;
				
				itemprice = (int)float.Parse(((Hashtable)(itemPropertiesList[currentSelection][currentItemUpgradeLevels[currentSelection]]))["price"].ToString()); 
				cashtext.text = string.Format("{0:N0}", itemprice);
				
				upgradetext.hidden = false;
				
				// A running timer replaces Upgrade with Speed Up and hides the price.
				if(currentItemUpgradeID > -1) {
					// Change the icon to Speed Up timer
					if(upgradetext._Shadow != null)
						upgradetext._Shadow.text = string.Empty;
					upgradetext.text = "SPEED UP";
					upgradetext.positionFromCenter(0f, 0f);
					upgradetext.color = GlobalScript.creamColor;
					cashcoinicon.hidden = true;
					cashtext.hidden = true;
				}
				else {
					if(upgradetext._Shadow != null)
						upgradetext._Shadow.text = string.Empty;
					upgradetext.text = "UPGRADE";
					upgradetext.color = GlobalScript.creamColor;
					upgradetext.positionFromTop(0.2f, 0.03f);
				}
				
				cashbutton.hidden = false;
				cashbutton.disable = false;
				cashbutton.highlighted = false;
				cashbutton.userData = ButtonPurchaseStatus.Purchase;
				cashbutton.setSpriteImage("Upgrade button.png");
				
				// The delivery group slides back in and shows the full upgrade duration; Update
				// replaces this with the remaining time while a timer runs.
				timeicon.positionFromTo(1f, timeiconPos + Vector3.left * 2000, timeiconPos, Easing.Exponential.easeOut);
				deliverytext.hidden = false;
				timetext.hidden = false;
				settimer();
			}
		}
		
	}
	
	/// <summary>
	/// Shows the preview level's full upgrade duration as hours, minutes and seconds. For example,
	/// 3725 seconds gives 1 hour, 2 minutes and 5 seconds, shown as "01:02:05"; hours above 99 use
	/// more digits.
	/// </summary>
	void settimer()
	{
		int totalseconds = (int)float.Parse (((Hashtable)(itemPropertiesList[currentSelection][currentItemUpgradeLevels[currentSelection]]))["time"].ToString());
		
		int hours = totalseconds / 3600;
		totalseconds = totalseconds % 3600;
		int minutes = totalseconds / 60;
		int seconds = totalseconds % 60;
		
		timetext.text = string.Empty + string.Format("{0:00}:{1:00}:{2:00}",hours,minutes,seconds);
	}
	
	/// <summary>
	/// Same formatting for a given number of seconds; Update passes the running timer's remaining
	/// counter.
	/// </summary>
	void settimer(int timeInSeconds)
	{
		int totalseconds = timeInSeconds;
		
		int hours = totalseconds / 3600;
		totalseconds = totalseconds % 3600;
		int minutes = totalseconds / 60;
		int seconds = totalseconds % 60;
		
		timetext.text = string.Empty + string.Format("{0:00}:{1:00}:{2:00}",hours,minutes,seconds);
	}
	
	/// <summary>
	/// Every refresh after a state change goes through this wrapper into refreshItemUpgradeData.
	/// </summary>
	void refreshLeftRightButtons() {
		
		refreshItemUpgradeData();
	}
	
	/// <summary>
	/// Full reload after a timer finishes: applies the gun configuration, rebuilds the stat rows,
	/// reloads levels and refreshes the button, in that order.
	/// </summary>
	public void refreshAfterTimerComplete() {
		GlobalScript.instance.SetGunConfig();
		RefreshProgressBars();
		refreshCurrentItemData();
		refreshLeftRightButtons();
	}
	
	void OnDestroy()
	{
        UpgradeItems.instance = null;
	}
	
	/// <summary>
	/// Starts the delayed check that may offer a rewarded video when the player cannot afford the
	/// upgrade.
	/// </summary>
	public void showrewardvideo()
	{
		StartCoroutine(activatereward());
	}
	
	/// <summary>
	/// After one second, if rewardactivate is set and neither rewarddestroy nor onceall is set, it
	/// may offer a video reward. The offer is made only when cash is below itemprice by less than
	/// maxlimit and the server and ad checks pass. For example, price 8000 and cash 3000 give a
	/// shortfall of 5000, which qualifies, while cash 1000 gives 7000, which does not.
	/// rewarddestroy and onceall are then set, and rewardactivate is cleared whenever the outer
	/// check passed.
	/// </summary>
	IEnumerator activatereward()
	{
		yield return new WaitForSeconds(1.0f);
		Debug.Log("VALUEEEEEE IS !!!! "+GlobalScript.rewardactivate);
		Debug.Log("Onee VALUEEEEEE IS !!!! "+GlobalScript.rewarddestroy);
		if(GlobalScript.rewardactivate==true && GlobalScript.rewarddestroy==false && GlobalScript.onceall==false)
		{
			
			if(GlobalScript.Cash < itemprice)
			{ 	
				Debug.Log("VALUEEEEEEssssss IS !!!! "+GlobalScript.rewardactivate);
				if( (itemprice - GlobalScript.Cash) < maxlimit )
				{
					Debug.Log("VALUEEEEEEssssss IS !!!! "+GlobalScript.rewardactivate);
					if(ServerDataParser.showvideo=="yes" && (EvnoRenAds.Instance.CanShowRewardedVideo() == true)) {
						GameObject popup_ = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Notification")) as GameObject;
						popup_.GetComponent<NotificationScreenScript>().rewardingvideoPopup("DON'T MISS OUT!","EARN THIS:", 500, 1, false);
						GlobalScript.instance.videoRewardType = VideoRewardTypes.coins;
						GlobalScript.rewarddestroy=true;
						GlobalScript.onceall=true;
						FacebookManager.instance.LogEvent("Video PopUp Shown");
						
						/* ANALYTICS CALL */
						PBFireBaseAnalytics.Instance.LogEvent("VideoPopUpShown");
						/* ANALYTICS CALL */
					}
				}
			}
			GlobalScript.rewardactivate = false;
		}
	}
	
	/// <summary>
	/// While an upgrade timer is tracked, shows its remaining seconds each frame. At zero or below
	/// it refreshes, and refreshItemUpgradeData resets the id to -1 once TimerManager no longer
	/// returns that timer.
	/// </summary>
	void Update()
	{
		if(currentItemUpgradeID > -1){
			settimer(TimerManager.instance.getTimer(currentItemUpgradeID).counter);
			if(TimerManager.instance.getTimer(currentItemUpgradeID).counter <= 0) {
				refreshLeftRightButtons();
			}
		}
    }
}
