using UnityEngine;
using System.Collections;

// The store's buy screen: the item on show in the current category's show case is bought (with
// Cash for "coins" items, with Coin for the others) and equipped.
public class StoreItemsLanlerio : StoreItemProperties
{
	public static StoreItemsLanlerio instance;

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		instance = null;
	}

	public void hideGameObject(bool hide)
	{
		base.gameObject.SetActive(!hide);
		if (!hide)
		{
			UpperHeader.menuFlowScreen = MenuFlowScreens.Store;
			loadGunInfo(StoreItemProperties.currentItem);
		}
	}

	// From the billing store (InApp) the button holds the pack bought, which pays for the item on
	// show.
	public void upgradeButtonPressed(UIButton sender)
	{
		if (!(sender.userData is ButtonPurchaseStatus))
		{
			setItemPurchased(StoreItemProperties.currentItem, true);
			equipShownItem();
			GlobalScript.savedata(false);
			return;
		}
		upgradeButtonPressed2(sender, itemprice.ToString());
	}

	public void upgradeButtonPressed2(UIButton sender, string price)
	{
		loadGunInfo(StoreItemProperties.currentItem);
		ButtonPurchaseStatus status = (ButtonPurchaseStatus)sender.userData;
		if (status == ButtonPurchaseStatus.Purchase)
		{
			int cost = (int)float.Parse(price);
			if (itempricetype.Equals("coins"))
			{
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
			status = ButtonPurchaseStatus.Equip;
		}
		else if (status == ButtonPurchaseStatus.Equip)
		{
			equipShownItem();
			status = ButtonPurchaseStatus.Equipped;
		}
		sender.userData = status;
		GlobalScript.savedata(false);
		if (OffersPopUp.instance != null)
		{
			OffersPopUp.instance.refreshButtonStatus(status);
		}
	}

	void insufficientFunds(string text, InAppPurchaseType type)
	{
		GameObject popup = Instantiate(Resources.Load("Notification")) as GameObject;
		popup.GetComponent<NotificationScreenScript>().confirmPopup("INSUFFICIENT FUNDS", text, delegate
		{
			InAppPurchases.inapptype = type;
			InAppPurchases.instance.hideGameObject(false);
		});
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
		int row = StoreItemProperties.currentItem == 5 ? 4 : StoreItemProperties.currentItem;
		for (int i = 0; i < GlobalScript.purchasedWeaponValues[row].Length; i++)
		{
			if (GlobalScript.purchasedWeaponValues[row][i] == 2)
			{
				GlobalScript.purchasedWeaponValues[row][i] = 1;
			}
		}
		GlobalScript.purchasedWeaponValues[row][item] = 2;
		for (int i = 0; i < 5; i++)
		{
			GlobalScript.equippedWeaponValues[StoreItemProperties.currentItem, i] = purchased[item][i];
		}
	}
}
