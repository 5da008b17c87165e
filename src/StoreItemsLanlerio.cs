/*
 * Start builds a store window, kept in fields, and then hides it. hideGameObject(false) shows it
 * and calls refreshShownItem, which also runs after each arrow press or buy-button press. That
 * refresh reads the category number StoreItemProperties.currentItem, the matching show case in
 * StoreItemsReferences, and the fields that loadGunInfo refills. From these it redraws the window
 * and stores a ButtonPurchaseStatus in the buy button's userData. A press then reads that status:
 * Purchase charges and marks the item bought, Equip writes the item into GlobalScript's selection
 * and equipped tables, and each change is saved.
 */
using UnityEngine;
using System.Collections;

// The store's buy screen: the item on show in the current category's show case is bought (with
// Cash for "coins" items, with Coin for the others) and equipped.
public class StoreItemsLanlerio : StoreItemProperties
{
	/// <summary>
	/// Set in Awake and nulled in OnDestroy, so it is null while no screen exists.
	/// </summary>
	public static StoreItemsLanlerio instance;

	public UIToolkit buttonToolkit, textToolkit, commonToolkit;

	public AudioClip sound;

	UIText text3;

	UISprite window, priceicon;

	UITextInstance gunnametext, pricetext, buttontext;

	UIButton leftbutton, rightbutton, buybutton;

	// The stats each category shows, as the equip and upgrade screens draw them: the bow its first
	// four, the armour its health, the spear, catapult and squad their first two.
	int[] firstStat = { 0, 4, 0, 0, 0, 0 }, statCount = { 4, 1, 2, 2, 0, 2 };

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		// Runs StoreItemProperties' own start first; totalItems is read only after it.
		base.Start();
		text3 = new UIText(textToolkit, "Go_32", "Go_32.png");
		window = commonToolkit.createBackground("WindowEquip.png", Screen.width * 0.33f, Screen.height * 0.78f);
		window.positionFromTopRight(0.12f);
		gunnametext = text3.addTextInstance(string.Empty, 0f, 0f, 1f);
		gunnametext.parentUIObject = window;
		gunnametext.color = GlobalScript.orangeColor;
		// One name and one value text per stat row; refreshShownItem fills the current category's
		// slice and blanks the rest.
		statstext = new UITextInstance[totalItems];
		statsdigit = new UITextInstance[totalItems];
		for (int i = 0; i < totalItems; i++)
		{
			statstext[i] = text3.addTextInstance(string.Empty, 0f, 0f, 0.7f);
			statstext[i].parentUIObject = window;
			statstext[i].color = GlobalScript.creamColor;
			statsdigit[i] = text3.addTextInstance(string.Empty, 0f, 0f, 0.7f);
			statsdigit[i].parentUIObject = window;
			statsdigit[i].color = GlobalScript.creamColor;
		}
		priceicon = commonToolkit.addSprite("Coins icon.png");
		priceicon.setSize(priceicon.width * 0.5f, priceicon.height * 0.5f);
		priceicon.parentUIObject = window;
		priceicon.positionFromBottomLeft(0.2f, 0.3f);
		pricetext = text3.addTextInstance(string.Empty, 0f, 0f, 1f);
		pricetext.parentUIObject = window;
		pricetext.positionFromBottomLeft(0.2f, 0.45f);
		pricetext.color = GlobalScript.creamColor;
		// Its userData is empty until refreshShownItem sets a ButtonPurchaseStatus;
		// upgradeButtonPressed handles both cases.
		buybutton = UIButton.create(buttonToolkit, "Upgrade button.png", "Upgrade button.png", 0, 0, -1);
		buybutton.setSize(window.width * 0.6f, buybutton.height);
		buybutton.parentUIObject = window;
		buybutton.positionFromBottom(0.03f);
		buybutton.touchDownSound = sound;
		buybutton.onTouchUpInside += upgradeButtonPressed;
		buttontext = text3.addTextInstance("BUY", 0f, 0f, 1f, -2);
		buttontext.parentUIObject = buybutton;
		buttontext.color = GlobalScript.creamColor;
		buybutton.label = buttontext;
		leftbutton = UIButton.create(buttonToolkit, "left arrow button.png", "left arrow button.png", 0, 0, -1);
		leftbutton.positionFromLeft(0f, 0.05f);
		// The userData of -1 and +1 is the step that leftrightButtonPressed adds to the show
		// case's current item.
		leftbutton.userData = -1;
		rightbutton = UIButton.create(buttonToolkit, "right arrow button.png", "right arrow button pressed.png", 0, 0, -1);
		rightbutton.positionFromLeft(0f, 0.58f);
		rightbutton.userData = 1;
		leftbutton.touchDownSound = rightbutton.touchDownSound = sound;
		leftbutton.onTouchUpInside += leftrightButtonPressed;
		rightbutton.onTouchUpInside += leftrightButtonPressed;
		// Starts hidden, so the first refresh happens only after the texts above exist.
		hideGameObject(true);
	}

	void OnDestroy()
	{
		instance = null;
	}

	public void hideGameObject(bool hide)
	{
		// Showing sets the menu flow to Store and redraws, so the button matches the current
		// selection.
		base.gameObject.SetActive(!hide);
		if (!hide)
		{
			UpperHeader.menuFlowScreen = MenuFlowScreens.Store;
			refreshShownItem();
		}
	}

	// Steps through the show case's items; its setter ignores a step past either end.
	void leftrightButtonPressed(UIButton sender)
	{
		// If currentItem is 2, a right press adds 1 and shows item 3.
		StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem += (int)sender.userData;
		refreshShownItem();
	}

	// Shows the item on show in the current category: its name, stats and price, and the button
	// that buys, equips or tells it is equipped.
	void refreshShownItem()
	{
		StoreItemShowCase showCase = StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem];
		loadGunInfo(StoreItemProperties.currentItem);
		gunnametext.text = itemname;
		gunnametext.positionFromTop(0.035f);
		// For armour (category 1), first is 4 and count is 1, so only row 4 shows, at top offset
		// 0.15 + 0.1 × 0 = 0.15; rows 0–3 get negative offsets but are blank.
		int first = firstStat[StoreItemProperties.currentItem];
		int count = statCount[StoreItemProperties.currentItem];
		for (int i = 0; i < totalItems; i++)
		{
			bool shown = i >= first && i < first + count;
			statstext[i].text = shown ? getItemName(i) : string.Empty;
			// The value at the row's selected upgrade level goes through float and back to text,
			// so "12.50" shows as "12.5".
			statsdigit[i].text = shown ? string.Empty + float.Parse(((Hashtable)itemPropertiesList[i][itemUpgradeLevelsSelected[i]])["value"].ToString()) : string.Empty;
			statstext[i].positionFromTopLeft(0.15f + 0.1f * (i - first), 0.08f);
			statsdigit[i].positionFromTopRight(0.15f + 0.1f * (i - first), 0.08f);
		}
		// An item not bought gives Purchase; a bought item gives Equipped if it is the category's
		// selection, otherwise Equip.
		ButtonPurchaseStatus status = !isItemPurchased ? ButtonPurchaseStatus.Purchase : isShownItemEquipped() ? ButtonPurchaseStatus.Equipped : ButtonPurchaseStatus.Equip;
		buybutton.userData = status;
		buttontext.text = status == ButtonPurchaseStatus.Purchase ? "BUY" : status == ButtonPurchaseStatus.Equip ? "EQUIP" : "EQUIPPED";
		buttontext.positionCenter();
		// An already-equipped item leaves the button disabled, so no press reaches
		// upgradeButtonPressed2 with Equipped.
		buybutton.disabled = status == ButtonPurchaseStatus.Equipped;
		// N0 adds group separators and drops decimals: 12500 shows as "12,500" in an English
		// culture.
		pricetext.text = string.Format("{0:N0}", itemprice);
		priceicon.setSpriteImage(itempricetype.Equals("coins") ? "Coins icon.png" : "Gems.png");
		// The price and its icon show only while the item can still be bought.
		pricetext.hidden = priceicon.hidden = status != ButtonPurchaseStatus.Purchase;
		// The arrows hide at the ends: index 0 hides left, and the last index (totalItems - 1)
		// hides right.
		leftbutton.hidden = showCase.currentItem == 0;
		rightbutton.hidden = showCase.currentItem == showCase.totalItems - 1;
	}

	// From the billing store (InApp) the button holds the pack bought, which pays for the item on
	// show.
	public void upgradeButtonPressed(UIButton sender)
	{
		// After this branch the refresh writes a ButtonPurchaseStatus back into userData, so the
		// next press takes the normal path.
		if (!(sender.userData is ButtonPurchaseStatus))
		{
			setItemPurchased(StoreItemProperties.currentItem, true);
			equipShownItem();
			GlobalScript.savedata(false);
			refreshShownItem();
			return;
		}
		// The price goes as text and upgradeButtonPressed2 parses it back.
		upgradeButtonPressed2(sender, itemprice.ToString());
	}

	public void upgradeButtonPressed2(UIButton sender, string price)
	{
		// Reloads the category's info so itempricetype and the purchase flag match the item on
		// show before charging.
		loadGunInfo(StoreItemProperties.currentItem);
		ButtonPurchaseStatus status = (ButtonPurchaseStatus)sender.userData;
		if (status == ButtonPurchaseStatus.Purchase)
		{
			// A fractional price is truncated: "99.9" costs 99.
			int cost = (int)float.Parse(price);
			if (itempricetype.Equals("coins"))
			{
				// The balance is checked before anything is taken; on shortage the method returns
				// with nothing charged, marked or saved.
				if (GlobalScript.Cash < cost)
				{
					insufficientFunds("Not Enough Coins.\nWould you like to purchase?", InAppPurchaseType.CASH);
					return;
				}
				GlobalScript.Cash -= cost;
			}
			else
			{
				if (GlobalScript.Coin < cost)
				{
					insufficientFunds("Not Enough Gems.\nWould you like to purchase?", InAppPurchaseType.COIN);
					return;
				}
				GlobalScript.Coin -= cost;
			}
			setItemPurchased(StoreItemProperties.currentItem, true);
			// Buying does not equip; the button now reads EQUIP and a second press equips.
			status = ButtonPurchaseStatus.Equip;
		}
		else if (status == ButtonPurchaseStatus.Equip)
		{
			equipShownItem();
			status = ButtonPurchaseStatus.Equipped;
		}
		// The refresh below recomputes this status from the saved state anyway.
		sender.userData = status;
		GlobalScript.savedata(false);
		refreshShownItem();
		if (OffersPopUp.instance != null)
		{
			OffersPopUp.instance.refreshButtonStatus(status);
		}
	}

	void insufficientFunds(string text, InAppPurchaseType type)
	{
		GameObject popup = Instantiate(Resources.Load("Notification")) as GameObject;
		// Only a confirm shows the billing store, opened on the currency that was short.
		popup.GetComponent<NotificationScreenScript>().confirmPopup("INSUFFICIENT FUNDS", text, delegate
		{
			InAppPurchases.inapptype = type;
			InAppPurchases.instance.hideGameObject(false);
		});
	}

	bool isShownItemEquipped()
	{
		int item = StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem;
		switch (StoreItemProperties.currentItem)
		{
		case 0:
			return GlobalScript.selectionGridBowInt == item;
		case 1:
			return GlobalScript.selectionGridArmorInt == item;
		case 2:
			return GlobalScript.selectionGridSpearInt == item;
		case 3:
			return GlobalScript.selectionGridCatapultInt == item;
		// Categories 4 and 5 both fall here and compare with the squad selection.
		default:
			return GlobalScript.selectionGridSquadInt == item;
		}
	}

	void equipShownItem()
	{
		int item = StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem;
		int[][] purchased;
		switch (StoreItemProperties.currentItem)
		{
		case 0:
			GlobalScript.selectionGridBowInt = item;
			purchased = GlobalScript.purchasedBowValues;
			break;
		case 1:
			GlobalScript.selectionGridArmorInt = item;
			purchased = GlobalScript.purchasedArmorValues;
			break;
		case 2:
			GlobalScript.selectionGridSpearInt = item;
			purchased = GlobalScript.purchasedSpearValues;
			break;
		case 3:
			GlobalScript.selectionGridCatapultInt = item;
			purchased = GlobalScript.purchasedCatValues;
			break;
		default:
			GlobalScript.selectionGridSquadInt = item;
			purchased = GlobalScript.purchasedSquadValues;
			break;
		}
		// Category 5 shares row 4 of purchasedWeaponValues with category 4.
		int row = StoreItemProperties.currentItem == 5 ? 4 : StoreItemProperties.currentItem;
		// In a row, 2 marks the equipped item: any 2 drops to 1, then the shown item gets 2, so
		// {1,2,0} equipping 0 becomes {2,1,0}.
		for (int i = 0; i < GlobalScript.purchasedWeaponValues[row].Length; i++)
		{
			if (GlobalScript.purchasedWeaponValues[row][i] == 2)
			{
				GlobalScript.purchasedWeaponValues[row][i] = 1;
			}
		}
		GlobalScript.purchasedWeaponValues[row][item] = 2;
		// Copies the item's first five stored values into the category's row of
		// equippedWeaponValues.
		for (int i = 0; i < 5; i++)
		{
			GlobalScript.equippedWeaponValues[StoreItemProperties.currentItem, i] = purchased[item][i];
		}
	}
}
