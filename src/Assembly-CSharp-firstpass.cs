/*
 * Builds and runs the shop popup where the player buys coin packs, gem packs and discounted
 * bundles. Start turns the GlobalScript amount strings into numbers and seeds inAppDataList with
 * 25 placeholder rows. When store data is already in, it overwrites those rows from
 * Constant.productList. It then lays out six scroll pages, each with a coin card and a gem card,
 * beside one bundle offer panel, and ends with the screen hidden. Update polls for store data that
 * arrives late and animates the two balance counters toward GlobalScript.Cash and
 * GlobalScript.Coin. Buy buttons keep an index in userData that selects the product id passed to
 * InApp.instance.PurchaseProduct, and hideGameObject runs the scale animation that shows or hides
 * the screen while saving and restoring every UIToolkit's useOutsideTouchControl flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Prime31;
using UnityEngine;
public enum InAppPurchaseType
{
	CASH,
	COIN,
	PACK
}
/// <summary>
/// MonoBehaviour behind the shop popup; the most recently started instance is reachable through the
/// static instance field, which OnDestroy clears.
/// </summary>
public class InAppPurchases : MonoBehaviour
{
	/// <summary>
	/// Set by Start when InApp.instance has no store data yet; Update then checks every frame and,
	/// once Constant.productList has entries, refills the rows, refreshes the cards and clears the
	/// flag so this happens only once.
	/// </summary>
	private bool needToRecheck;
	public string priceTester;
	public bool inappCalled;
	public bool inappFalse;
	public int actualTester;
	public int tester;
	/// <summary>
	/// Assigned at the top of Start and set to null in OnDestroy; hideGameObject writes inappCalled
	/// through it rather than through this.
	/// </summary>
	public static InAppPurchases instance;
	public static InAppPurchaseType inapptype = InAppPurchaseType.CASH;
	/// <summary>
	/// Placeholder price strings for the six coin rows; setDummyInAppData copies them into column 2
	/// until SetInAppDataNew replaces that column with store prices.
	/// </summary>
	public static string[] cashCostPrice = new string[]
	{
		"100.00",
		"600.00",
		"1500.00",
		"3000.00",
		"4500.00",
		"6000.00"
	};
	/// <summary>
	/// Placeholder price strings for the six gem rows, used by setDummyInAppData for rows 6–11 in
	/// the same way.
	/// </summary>
	public static string[] coinCostPrice = new string[]
	{
		"100.00",
		"600.00",
		"1500.00",
		"3000.00",
		"4500.00",
		"6000.00"
	};
	public static int[] cashvaluecents = new int[]
	{
		499,
		999,
		1999,
		2999,
		4999,
		9999
	};
	public static int[] coinvaluecents = new int[]
	{
		499,
		999,
		1999,
		2999,
		4999,
		9999
	};
	public UIToolkit Toolkit1;
	public UIToolkit textToolkit;
	public UIToolkit commonToolkit;
	public UIToolkit offersToolkit;
	public UIButton buyButton;
	public string inapppurchaseCostSymbol = "INR";
	/// <summary>
	/// Holds 25 rows of six strings: rows 0–5 are coin packs, 6–11 gem packs and 12–24 bundles. The
	/// columns are product id, title, price text, display name, currency code and amount. For
	/// bundles the amount is first "c,g,wn" and then "pack". The layout code, SetInAppDataNew and
	/// logPurchaseEvent all read rows by these fixed positions, so the row order has to match
	/// cashids, coinids and packIds.
	/// </summary>
	public List<List<string>> inAppDataList = new List<List<string>>();
	private UISprite horizontalLine;
	private UISprite horizontalLine1;
	private UISprite horizontalLine2;
	private UISprite leaderBoardBackground;
	private UISprite boxFrame;
	private UISprite leaderBoardBackground2;
	private UISprite goldPack;
	private UISprite cashPack;
	private UISprite freeGold;
	/// <summary>
	/// The number shown in goldPackName, the label beside the gem icon; Update compares it with
	/// GlobalScript.Coin and animates the label when they differ.
	/// </summary>
	private int coins;
	/// <summary>
	/// The number shown in cashPackName, the label beside the coins icon; Update compares it with
	/// GlobalScript.Cash and animates the label when they differ.
	/// </summary>
	private int cash;
	private UITextInstance cashPackName;
	private UITextInstance goldPackName;
	private UIButton backbutton;
	private UIText text1;
	private UIText text3;
	private UIHorizontalLayout cashLayout;
	private UIHorizontalLayout goldLayout;
	public AudioClip sound;
	private UIScrollableHorizontalLayout hscroll;
	private MenuFlowScreens prevScreen;
	/// <summary>
	/// Per-tier amounts parsed in Start from GlobalScript.inAppCoinsArray and inAppGemsArray;
	/// setDummyInAppData reads indices 0–5 of each, so both arrays need at least six entries.
	/// </summary>
	public static int[] cashvalue;
	public static int[] coinvalue;
	public int[] coinActualValues;
	public int[] gemActualValues;
	public int[] coinBaseValues;
	public int[] gemBaseValues;
	public int[] coinfreeValue;
	public int[] gemfreeValues;
	private int currentItem;
	private string[] packnames;
	private string[] packnames1;
	/// <summary>
	/// Amounts parsed from GlobalScript.inAppValuesArray. Its length sizes the per-card widget
	/// arrays, and SetInAppDataNew copies entry i into column 5 of rows 0–11, so it needs at least
	/// twelve entries.
	/// </summary>
	public static int[] cashvalueNew;
	private string[] cashids;
	private string[] coinids;
	private string[] packIds;
	private string[] coinIconnames;
	/// <summary>
	/// The packIds index of the current bundle offer, chosen by getOfferDetails and stored as the
	/// offer buy button's userData. Row 12 plus this index is the inAppDataList row that
	/// SetInAppDataNew reads for the same offer.
	/// </summary>
	private int buyUserOffer;
	public string actualPriceValue;
	public string discountValue;
	private Vector3 startPos;
	private float factor;
	/// <summary>
	/// Per-card widgets indexed like inAppDataList rows: 0–5 are coin cards filled by
	/// cashLayoutDesign and 6–11 gem cards filled by goldLayoutDesign. _cashBuy only gets slots 0–5
	/// and _goldBuy only slots 6–11.
	/// </summary>
	private UITextInstance[] _title;
	private UITextInstance[] _value;
	private UITextInstance[] _price;
	private UIButton[] _goldBuy;
	private UIButton[] _cashBuy;
	private string weapontypeName;
	private string weapontypeValue;
	private string weaponName;
	private string coinPack;
	private string gemPack;
	private string coinsAmount;
	private string gemsAmount;
	private string totalPrice;
	private string coinsImage;
	private string gemsImage;
	private string weaponImage;
	private string packHeading;
	private string disCountPrice;
	private bool powerstatus;
	/// <summary>
	/// Parallel to toolkits: the useOutsideTouchControl value each UIToolkit had when
	/// disableToolkitTouches ran, written back by enableToolkitTouches.
	/// </summary>
	private bool[] kitstouch;
	private object[] toolkits;
	private bool inAppDataReceivedOnce;
	private AudioClip animsound;
	private AudioSource animaudio;
	private int animSoundCount;
	/// <summary>
	/// Fills the per-instance name, id and icon tables. Index i of packnames, cashids and
	/// coinIconnames describes coin tier i, and index i of packnames1 and coinids describes gem
	/// tier i. The 13 packIds entries become rows 12–24 of inAppDataList, in order.
	/// </summary>
	public InAppPurchases()
	{
		this.packnames = new string[]
		{
			"Change Of Coins",
			"Wallet Of Coins",
			"Bag Of Coins",
			"Chest Of Coins",
			"Vault Of Coins",
			"Fortune Of Coins"
		};
		this.packnames1 = new string[]
		{
			"Change Of Gems",
			"Wallet Of Gems",
			"Bag Of Gems",
			"Chest Of Gems",
			"Vault Of Gems",
			"Fortune Of Gems"
		};
		this.cashids = new string[]
		{
			"arrowforce_coins1",
			"arrowforce_coins2",
			"arrowforce_coins3",
			"arrowforce_coins4",
			"arrowforce_coins5",
			"arrowforce_coins6"
		};
		this.coinids = new string[]
		{
			"arrowforce_gems1",
			"arrowforce_gems2",
			"arrowforce_gems3",
			"arrowforce_gems4",
			"arrowforce_gems5",
			"arrowforce_gems6"
		};
		// Bundle ids in row order; buyUserOffer indexes this array. For example, pkId 2 with iano
		// 1 gives index 3, the first id of the second group.
		this.packIds = new string[]
		{
			"arrowforce_packs1_1",
			"arrowforce_packs1_2",
			"arrowforce_packs1_3",
			"arrowforce_packs2_1",
			"arrowforce_packs2_2",
			"arrowforce_packs2_3",
			"arrowforce_packs3_1",
			"arrowforce_packs3_2",
			"arrowforce_packs3_3",
			"arrowforce_packs4_1",
			"arrowforce_packs4_2",
			"arrowforce_packs4_3",
			"arrowforce_packs5_1"
		};
		this.coinIconnames = new string[]
		{
			"pouch.png",
			"pouch big.png",
			"bag.png",
			"sack.png",
			"coffer.png",
			"chest.png"
		};
		this.startPos = Vector3.zero;
	}
	/// <summary>
	/// Seeds 25 rows so that every later access by row index works before store data arrives. It
	/// requires cashvalue and coinvalue to be filled already, which Start does just before calling
	/// it. Rows are appended, so the list only has the layout above when it starts out empty.
	/// </summary>
	private void setDummyInAppData()
	{
		for (int i = 0; i < 25; i++)
		{
			// Rows 0–5 are coin packs: the pack name serves as both title and display name, and
			// the amount comes from cashvalue.
			if (i < 6)
			{
				this.inAppDataList.Add(new List<string>
				{
					this.cashids[i],
					this.packnames[i],
					InAppPurchases.cashCostPrice[i],
					this.packnames[i],
					this.inapppurchaseCostSymbol,
					string.Empty + InAppPurchases.cashvalue[i]
				});
			}
			else if (i < 12)
			{
				// Rows 6–11 are gem packs; i - 6 maps back to tiers 0–5 in the gem tables.
				this.inAppDataList.Add(new List<string>
				{
					this.coinids[i - 6],
					this.packnames1[i - 6],
					InAppPurchases.coinCostPrice[i - 6],
					this.packnames1[i - 6],
					this.inapppurchaseCostSymbol,
					string.Empty + InAppPurchases.coinvalue[i - 6]
				});
			}
			else
			{
				// Rows 12–24 are bundles and all get the same GlobalScript values. Column 5 joins
				// coins, gems and weapon name with commas; for example, c 10500, g 100 and wn
				// "BOW-2" give "10500,100,BOW-2".
				this.inAppDataList.Add(new List<string>
				{
					this.packIds[i - 12],
					GlobalScript.on,
					string.Empty + GlobalScript.actualPrice,
					GlobalScript.on,
					this.inapppurchaseCostSymbol,
					string.Concat(new object[]
					{
						string.Empty,
						GlobalScript.c,
						",",
						GlobalScript.g,
						",",
						GlobalScript.wn
					})
				});
			}
		}
	}
	private void Start()
	{
		// Set first so that code reached later in Start, such as hideGameObject, finds this object
		// through the static field.
		InAppPurchases.instance = this;
		this.weapontypeName = string.Empty;
		this.inappCalled = false;
		this.inappFalse = false;
		if (UpperHeader.instance != null)
		{
			UpperHeader.instance.glowType.SetActive(false);
		}
		// Both toolkits start with the flag false; buying, dragging the list and hiding set it to
		// true again.
		this.Toolkit1.useOutsideTouchControl = false;
		this.commonToolkit.useOutsideTouchControl = false;
		this.text1 = new UIText(this.textToolkit, "Go_24", "Go_24.png");
		this.text3 = new UIText(this.textToolkit, "Go_32", "Go_32.png");
		// The amount strings come from GlobalScript; int.Parse throws FormatException on any
		// non-numeric entry, which would stop Start before any layout is built.
		InAppPurchases.cashvalue = new int[GlobalScript.inAppCoinsArray.Length];
		InAppPurchases.coinvalue = new int[GlobalScript.inAppGemsArray.Length];
		for (int i = 0; i < InAppPurchases.cashvalue.Length; i++)
		{
			InAppPurchases.cashvalue[i] = int.Parse(GlobalScript.inAppCoinsArray[i]);
		}
		for (int j = 0; j < InAppPurchases.coinvalue.Length; j++)
		{
			InAppPurchases.coinvalue[j] = int.Parse(GlobalScript.inAppGemsArray[j]);
		}
		InAppPurchases.cashvalueNew = new int[GlobalScript.inAppValuesArray.Length];
		for (int k = 0; k < InAppPurchases.cashvalueNew.Length; k++)
		{
			InAppPurchases.cashvalueNew[k] = int.Parse(GlobalScript.inAppValuesArray[k]);
		}
		// One slot per entry of cashvalueNew; the two layout methods write indices 0–11.
		this._title = new UITextInstance[InAppPurchases.cashvalueNew.Length];
		this._value = new UITextInstance[InAppPurchases.cashvalueNew.Length];
		this._price = new UITextInstance[InAppPurchases.cashvalueNew.Length];
		this._goldBuy = new UIButton[InAppPurchases.cashvalueNew.Length];
		this._cashBuy = new UIButton[InAppPurchases.cashvalueNew.Length];
		// Must run after cashvalue and coinvalue are filled and before any layout code reads
		// inAppDataList.
		this.setDummyInAppData();
		// The backdrop is sized to four times the screen in each direction so it still covers the
		// view when centred.
		UISprite dimBackground = this.commonToolkit.addSprite("Big Box.png", 0, 0);
		dimBackground.setSize((float)(4 * Screen.width), (float)(4 * Screen.height));
		dimBackground.positionCenter();
		dimBackground.color = new Color(0f, 0f, 0f, 1.8f);
		// Default window size as fractions of the screen. The switch replaces it for phone and
		// tablet types; for example, an Iphone type at 1920 by 1080 gives 1920 / 1.2 = 1600 wide
		// and 1080 / 1.01 ≈ 1069 high. The inner sizes stay at 0.76 and 0.15 in every case.
		float windowWidth = (float)Screen.width * 0.8f;
		float windowHeight = (float)Screen.height * 0.93f;
		float innerWidth = (float)Screen.width * 0.76f;
		float innerHeight = (float)Screen.height * 0.15f;
		switch (SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Iphone:
			windowWidth = (float)Screen.width / 1.2f;
			windowHeight = (float)Screen.height / 1.01f;
			innerWidth = (float)Screen.width * 0.76f;
			innerHeight = (float)Screen.height * 0.15f;
			break;
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			windowWidth = (float)Screen.width / 1.195f;
			windowHeight = (float)Screen.height / 1.01f;
			innerWidth = (float)Screen.width * 0.76f;
			innerHeight = (float)Screen.height * 0.15f;
			break;
		case DeviceResolutionType.Ipad:
		case DeviceResolutionType.IpadRetina:
			windowHeight = (float)Screen.height * 0.98f;
			windowWidth = (float)Screen.width * 0.84f;
			innerWidth = (float)Screen.width * 0.76f;
			innerHeight = (float)Screen.height * 0.15f;
			break;
		}
		// The main panel that most other widgets are positioned against, about 1.178 times the
		// window width.
		this.leaderBoardBackground = this.commonToolkit.addSprite("shop_icon_bg.jpg", 0, 0, 2);
		this.leaderBoardBackground.color = Color.grey;
		this.leaderBoardBackground.setSize(windowWidth * 1.17786f, windowHeight * 0.999f);
		this.leaderBoardBackground.positionCenter();
		this.backbutton = UIButton.create(this.Toolkit1, "Cross.png", "Cross.png", 0, 0, -4);
		this.backbutton.Name = "backbutton";
		this.backbutton.onTouchUpInside += new Action<UIButton>(this.buttonPressed);
		this.backbutton.parentUIObject = this.leaderBoardBackground;
		this.backbutton.positionFromTopRight(0.005f, 0.005f);
		this.backbutton.touchDownSound = this.sound;
		// Widens the close button's touch area by half its height on every side; for example, a 40
		// pixel tall button takes touches 20 pixels past each edge. The phone types below widen it
		// to the full height.
		this.backbutton.normalTouchOffsets = (this.backbutton.highlightedTouchOffsets = new UIEdgeOffsets((int)(this.backbutton.height / 2f), (int)(this.backbutton.height / 2f), (int)(this.backbutton.height / 2f), (int)(this.backbutton.height / 2f)));
		switch (SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
		{
			UIButton closeButton = this.backbutton;
			UIEdgeOffsets normalTouchOffsets = new UIEdgeOffsets((int)this.backbutton.height, (int)this.backbutton.height, (int)this.backbutton.height, (int)this.backbutton.height);
			this.backbutton.normalTouchOffsets = normalTouchOffsets;
			closeButton.highlightedTouchOffsets = normalTouchOffsets;
			break;
		}
		}
		this.leaderBoardBackground2 = this.commonToolkit.addSprite("shop_icon_bg.jpg", 0, 0, -1);
		this.leaderBoardBackground2.color = Color.grey;
		this.leaderBoardBackground2.setSize(windowWidth * 1.17784f, windowHeight * 0.999f);
		this.leaderBoardBackground2.positionCenter();
		UISprite titleBar = this.commonToolkit.addSprite("Bar_glow.png", 0, 0, -1);
		titleBar.setSize(windowWidth * 1.177f, windowHeight * 0.119f);
		titleBar.parentUIObject = this.leaderBoardBackground;
		titleBar.positionFromTop(0.002f, -0.001f);
		UISprite windowFrame = this.commonToolkit.createBackground("WindowEquip.png", windowWidth * 1.19f, windowHeight * 1.01f, 1);
		windowFrame.positionFromCenter(0f, -0.001f);
		// Title scale: Iphone6p scales it with the bar height, other types use a fixed 1.2, and
		// only the final branch uses a smaller horizontal offset.
		if (SceneLoader.Device_Type == DeviceResolutionType.Iphone6p)
		{
			UITextInstance titleText = this.text3.addTextInstance("WEALTH", 0f, 0f, titleBar.height * 0.009f, 0);
			titleText.parentUIObject = titleBar;
			titleText.positionFromCenter(0.05f, 0f);
			titleText.color = GlobalScript.creamColor;
		}
		else if (SceneLoader.Device_Type == DeviceResolutionType.IpadRetina)
		{
			UITextInstance titleText = this.text3.addTextInstance("WEALTH", 0f, 0f, 1.2f, 0);
			titleText.parentUIObject = titleBar;
			titleText.positionFromCenter(0.05f, 0f);
			titleText.color = GlobalScript.creamColor;
		}
		else
		{
			UITextInstance titleText = this.text3.addTextInstance("WEALTH", 0f, 0f, 1.2f, 0);
			titleText.parentUIObject = titleBar;
			titleText.positionFromCenter(0.02f, 0f);
			titleText.color = GlobalScript.creamColor;
		}
		// Counters start from the header's current values. Without an UpperHeader they stay 0, and
		// Update then animates them up to the GlobalScript totals.
		if (UpperHeader.instance != null)
		{
			this.cash = UpperHeader.instance.currentcash;
			this.coins = UpperHeader.instance.currentcoin;
		}
		UISprite bottomBar = this.commonToolkit.createBackground("Bar_down.png", 0f, 0f, -1);
		bottomBar.scale = new Vector3(1.21f, 1.1f, 1.21f);
		bottomBar.parentUIObject = this.leaderBoardBackground;
		bottomBar.positionFromBottom(0.02f);
		switch (SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Iphone:
			bottomBar.scale = new Vector3(1.2f, 1.1f, 1.2f);
			break;
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			bottomBar.scale = new Vector3(1.34f, 1.1f, 1.34f);
			break;
		}
		// The left group holds the coins icon and the cash counter, and the right group holds the
		// gem icon and the coins counter. Both counters use the N0 format, so 12345 shows as
		// 12,345 with the current culture's separator.
		this.cashPack = this.commonToolkit.addSprite("Coins icon.png", 0, 0, -1);
		this.cashPack.parentUIObject = bottomBar;
		this.cashPack.setSize(this.cashPack.width * 0.35f, this.cashPack.height * 0.35f);
		this.cashPack.positionFromLeft(0.12f);
		// Two small-phone device factors get a slightly larger counter scale of 1.1.
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5")
		{
			this.cashPackName = this.text3.addTextInstance(string.Format("{0:N0}", this.cash), 0f, 0f, 1.1f, -3);
		}
		else
		{
			this.cashPackName = this.text3.addTextInstance(string.Format("{0:N0}", this.cash), 0f, 0f, 1f, -3);
		}
		this.cashPackName.alignMode = UITextAlignMode.Right;
		this.cashPackName.parentUIObject = bottomBar;
		this.cashPackName.positionFromLeft(0.22f);
		this.cashPackName.color = GlobalScript.creamColor;
		this.goldPack = this.commonToolkit.addSprite("Gem icon.png", 0, 0, -1);
		this.goldPack.parentUIObject = bottomBar;
		this.goldPack.positionFromLeft(0.645f);
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5")
		{
			this.goldPackName = this.text3.addTextInstance(string.Format("{0:N0}", this.coins), 0f, 0f, 1.1f, -3);
		}
		else
		{
			this.goldPackName = this.text3.addTextInstance(string.Format("{0:N0}", this.coins), 0f, 0f, 1f, -3);
		}
		this.goldPackName.alignMode = UITextAlignMode.Right;
		this.goldPackName.parentUIObject = bottomBar;
		this.goldPackName.positionFromCenter(0f, 0.29f);
		this.goldPackName.color = GlobalScript.creamColor;
		switch (SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			this.backbutton.setSize(this.backbutton.width * 1.2f, this.backbutton.height * 1.2f);
			break;
		}
		// When store data is already in, the rows are overwritten now, so the cards built below
		// show store titles and prices. Otherwise needToRecheck lets Update do it later.
		if (InApp.instance.inappDataRecieved)
		{
			Debug.Log(">>> INAPP LIST COUNT: " + Constant.productList.Count);
			this.needToRecheck = false;
			this.inAppDataReceivedOnce = true;
			for (int productIndex = 0; productIndex < Constant.productList.Count; productIndex++)
			{
				Debug.Log(string.Concat(new object[]
				{
					"InApp:",
					productIndex,
					"->",
					Constant.productList[productIndex].productId,
					" , ",
					Constant.productList[productIndex].description,
					" , ",
					Constant.productList[productIndex].price,
					" , ",
					Constant.productList[productIndex].title,
					" , ",
					Constant.productList[productIndex].currencyCode
				}));
			}
			// SetInAppDataNew reads productList[0], so it is only called when the list has
			// entries.
			if (Constant.productList.Count > 0)
			{
				this.SetInAppDataNew(Constant.productList);
			}
		}
		else
		{
			this.needToRecheck = true;
		}
		// The gap between pages is the screen width divided by 78 and truncated; for example, 1920
		// gives 24.
		this.hscroll = new UIScrollableHorizontalLayout(this.commonToolkit, (int)((float)Screen.width / 78f));
		this.hscroll.parentUIObject = this.leaderBoardBackground;
		this.hscroll.setSize(this.leaderBoardBackground.width * 0.648f, this.leaderBoardBackground.height * 0.78f);
		// beginUpdates and endUpdates bracket the six addChild calls in the loop.
		this.hscroll.beginUpdates();
		// The free percentages are needed by the badges in the loop below, so both arrays are
		// built first.
		this.getcoinFreeValue();
		this.getgemFreeValue();
		// Six pages, one per pack tier. Each page is an invisible sprite that sets the paging
		// width and carries a coin card at its centre and a gem card to its right.
		for (int pageIndex = 0; pageIndex < 6; pageIndex++)
		{
			UISprite page = this.commonToolkit.addSprite("shop_icon_bg.jpg", 0, 0, -1);
			page.color = Color.clear;
			page.scale = new Vector3(1.25f, 1.125f, 1f);
			switch (SceneLoader.Device_Type)
			{
			case DeviceResolutionType.Iphone:
				page.scale = new Vector3(1.25f, 1f, 1f);
				break;
			case DeviceResolutionType.IphoneWide:
				page.scale = new Vector3(1.25f, 0.95f, 1f);
				if (SceneLoader.SUB_DEVICEFACTOR == "_tizen1.6")
				{
					page.scale = new Vector3(1.25f, 1.02f, 1f);
				}
				if (Screen.height == 600)
				{
					page.scale = new Vector3(1.25f, 1f, 1f);
				}
				break;
			case DeviceResolutionType.Iphone6:
			case DeviceResolutionType.Iphone6p:
				page.scale = new Vector3(1.25f, 0.95f, 1f);
				if (Screen.height == 800 || Screen.height == 1600 || Screen.height == 768)
				{
					page.scale = new Vector3(1.25f, 1.021f, 1f);
				}
				break;
			}
			page.hidden = true;
			// Reassigned on every pass; the width of the last page is the one that stays.
			this.hscroll.pageWidth = page.width;
			this.hscroll.pagingEnabled = true;
			UISprite coinSaleIcon = this.offersToolkit.addSprite("Sale_icon_1.png", 0, 0, -2);
			coinSaleIcon.parentUIObject = page;
			coinSaleIcon.positionFromTopRight(0.0235f, 0f);
			// The badge text starts from a template and is replaced by the tier's free percentage;
			// for example, 25 becomes "25%".
			UITextInstance coinSaleText = this.text3.addTextInstance("-40%", 0f, 0f, 0.8f, -3);
			coinSaleText.alignMode = UITextAlignMode.Right;
			coinSaleText.text = this.coinfreeValue[pageIndex].ToString() + "%";
			coinSaleText.parentUIObject = page;
			coinSaleText.positionFromTopRight(0.062f, 0.03f);
			UITextInstance coinFreeText = this.text3.addTextInstance("FREE", 0f, 0f, 0.8f, -3);
			coinFreeText.alignMode = UITextAlignMode.Right;
			coinFreeText.parentUIObject = page;
			coinFreeText.positionFromTopRight(0.16f, 0.02f);
			// A zero percentage shrinks the coin badge icon, its text and the FREE label to zero
			// scale; only the icon and the percentage are also marked hidden.
			if (this.coinfreeValue[pageIndex] == 0)
			{
				coinSaleIcon.localScale = new Vector3(0f, 0f, 0f);
				coinSaleText.localScale = new Vector3(0f, 0f, 0f);
				coinFreeText.localScale = new Vector3(0f, 0f, 0f);
				coinSaleIcon.hidden = true;
				coinSaleText.hidden = true;
			}
			// Single-digit percentages (1–9) move the text from 0.03 to 0.044 from the right. On
			// the four phone types, the switch further down repositions these texts and replaces
			// that shift.
			if (this.coinfreeValue[pageIndex] < 10 && this.coinfreeValue[pageIndex] > 0)
			{
				coinSaleText.positionFromTopRight(0.062f, 0.044f);
			}
			// The coin card is built first, then the gem badges and gem card, which sit from 1.05
			// to about 1.36 of the page to the right.
			this.cashLayoutDesign(pageIndex, page);
			UISprite gemSaleIcon = this.offersToolkit.addSprite("Sale_icon_1.png", 0, 0, -2);
			gemSaleIcon.parentUIObject = page;
			gemSaleIcon.positionFromTopRight(1.075f, 0f);
			UITextInstance gemSaleText = this.text3.addTextInstance("-40%", 0f, 0f, 0.8f, -3);
			gemSaleText.alignMode = UITextAlignMode.Right;
			gemSaleText.text = this.gemfreeValues[pageIndex].ToString() + "%";
			gemSaleText.parentUIObject = page;
			gemSaleText.positionFromTopRight(1.11f, 0.03f);
			UITextInstance gemFreeText = this.text3.addTextInstance("FREE", 0f, 0f, 0.8f, -3);
			gemFreeText.alignMode = UITextAlignMode.Right;
			gemFreeText.parentUIObject = page;
			gemFreeText.positionFromTopRight(1.21f, 0.02f);
			if (this.gemfreeValues[pageIndex] == 0)
			{
				gemSaleIcon.localScale = new Vector3(0f, 0f, 0f);
				gemSaleText.localScale = new Vector3(0f, 0f, 0f);
				gemFreeText.localScale = new Vector3(0f, 0f, 0f);
				gemSaleIcon.hidden = true;
				gemSaleText.hidden = true;
			}
			if (this.gemfreeValues[pageIndex] < 10 && this.gemfreeValues[pageIndex] > 0)
			{
				gemSaleText.positionFromTopRight(1.11f, 0.044f);
			}
			// Per-device badge positions for both cards; Ipad types keep the positions set above.
			switch (SceneLoader.Device_Type)
			{
			case DeviceResolutionType.Iphone:
				coinSaleIcon.positionFromTopRight(0.145f, -0.01f);
				gemSaleIcon.positionFromTopRight(1.2f, -0.01f);
				coinSaleText.positionFromTopRight(0.202f, 0.03f);
				gemSaleText.positionFromTopRight(1.25f, 0.03f);
				coinFreeText.positionFromTopRight(0.3f, 0.015f);
				gemFreeText.positionFromTopRight(1.35f, 0.015f);
				break;
			case DeviceResolutionType.IphoneWide:
				coinSaleIcon.positionFromTopRight(0.162f, -0.01f);
				gemSaleIcon.positionFromTopRight(1.21f, -0.01f);
				coinSaleText.positionFromTopRight(0.202f, 0.03f);
				gemSaleText.positionFromTopRight(1.25f, 0.03f);
				coinFreeText.positionFromTopRight(0.31f, 0.004f);
				gemFreeText.positionFromTopRight(1.36f, 0.004f);
				if (SceneLoader.SUB_DEVICEFACTOR == "_tizen1.6")
				{
					coinSaleIcon.positionFromTopRight(0.163f, -0.01f);
					gemSaleIcon.positionFromTopRight(1.18f, -0.01f);
					coinSaleText.positionFromTopRight(0.203f, 0.03f);
					coinFreeText.positionFromTopRight(0.32f, 0.004f);
					gemSaleText.positionFromTopRight(1.23f, 0.03f);
					gemFreeText.positionFromTopRight(1.34f, 0.004f);
				}
				break;
			case DeviceResolutionType.Iphone6:
				coinSaleIcon.positionFromTopRight(0.159f, -0.01f);
				gemSaleIcon.positionFromTopRight(1.21f, -0.01f);
				coinSaleText.positionFromTopRight(0.202f, 0.03f);
				gemSaleText.positionFromTopRight(1.25f, 0.03f);
				coinFreeText.positionFromTopRight(0.3f, 0.013f);
				gemFreeText.positionFromTopRight(1.35f, 0.013f);
				break;
			case DeviceResolutionType.Iphone6p:
				coinSaleIcon.positionFromTopRight(0.159f, -0.01f);
				gemSaleIcon.positionFromTopRight(1.21f, -0.01f);
				coinSaleText.positionFromTopRight(0.202f, 0.03f);
				gemSaleText.positionFromTopRight(1.25f, 0.03f);
				coinFreeText.positionFromTopRight(0.3f, 0.009f);
				gemFreeText.positionFromTopRight(1.35f, 0.009f);
				break;
			}
			this.goldLayoutDesign(pageIndex, page);
			// Each finished page is added to the scroll layout between beginUpdates and
			// endUpdates.
			this.hscroll.addChild(new UISprite[]
			{
				page
			});
		}
		this.hscroll.endUpdates();
		Debug.Log(string.Concat(new object[]
		{
			">> IANO's: ",
			GlobalScript.iano,
			", pkID ",
			GlobalScript.pkId
		}));
		// pkId 9 gets the bundle panel without a weapon row; every other value, including unknown
		// ones, gets the three-row panel.
		if (GlobalScript.pkId == 9)
		{
			this.lastOfferWindow(windowWidth, windowHeight);
		}
		else
		{
			this.offerWindow(windowWidth, windowHeight);
		}
		// Positioned after the offer panel is built: 13.7% from the top and 35% in from the left
		// of the screen, while the offer panel starts 1% from the left.
		this.hscroll.positionFromTopLeft(0.137f, 0.35f);
		this.hscroll.onScrollEnded += new Action<UIAbstractTouchableContainer>(this.scrollEnded);
		this.hscroll.onScrollMoved += new Action<UIAbstractTouchableContainer>(this.scrollMoved);
		// Stacks popups in depth: each popup already counted moves this one 3 units along negative
		// z, so popupcount 2 gives z − 6. OnDestroy gives the slot back.
		base.transform.position -= Vector3.forward * (float)NotificationScreenScript.popupcount * 3f;
		NotificationScreenScript.popupcount++;
		// Start ends by hiding the screen: hideGameObject(true) shrinks it and deactivates the
		// object, so it only appears when hideGameObject(false) is called.
		this.hideGameObject(true);
	}
	/// <summary>
	/// Paired with scrollMoved: while the list is being dragged, Toolkit1, which owns the buy
	/// buttons, has the flag true, and this handler sets it back to false when the drag stops.
	/// </summary>
	private void scrollEnded(UIAbstractTouchableContainer sender)
	{
		Debug.Log("...scroll ended...");
		this.Toolkit1.useOutsideTouchControl = false;
	}
	private void scrollMoved(UIAbstractTouchableContainer sender)
	{
		Debug.Log("...scroll moved...");
		this.Toolkit1.useOutsideTouchControl = true;
	}
	/// <summary>
	/// Builds the coin card for tier count on page parent and stores its widgets at index count.
	/// Each widget is positioned against itemBackground and then reparented to the page, so it
	/// belongs to the page that hscroll scrolls. It reads row count of inAppDataList: column 3 for
	/// the title, 2 for the price and 5 for the amount.
	/// </summary>
	private void cashLayoutDesign(int count, UISprite parent)
	{
		UISprite itemBackground = this.commonToolkit.addSprite("shop_icon_bg.jpg", 0, 0, -1);
		itemBackground.parentUIObject = parent;
		itemBackground.positionFromCenter(0f, 0f);
		switch (SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Iphone:
			itemBackground.scale = new Vector3(1.25f, 0.975f, 1f);
			break;
		case DeviceResolutionType.IphoneWide:
			itemBackground.scale = new Vector3(1.25f, 0.9f, 1f);
			if (SceneLoader.SUB_DEVICEFACTOR == "_tizen1.6")
			{
				itemBackground.scale = new Vector3(1.25f, 0.98f, 1f);
			}
			break;
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			itemBackground.scale = new Vector3(1.25f, 0.9f, 1f);
			break;
		case DeviceResolutionType.Ipad:
		case DeviceResolutionType.IpadRetina:
			itemBackground.scale = new Vector3(1.25f, 1.05f, 1f);
			break;
		}
		UISprite header = this.commonToolkit.addSprite("Header_Inapp_box.png", 0, 0, -1);
		header.scale = new Vector3(1.222f, 1f, 1f);
		header.parentUIObject = itemBackground;
		header.positionFromTop(0f);
		header.parentUIObject = parent;
		// Small-phone device factors get title scale 1 instead of 0.8 and a letter gap of 1.07.
		// The gap is set on the shared text3 object, not on a single text instance.
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			this.text3.letterGapControl = 1.07f;
			this._title[count] = this.text3.addTextInstance(this.inAppDataList[count][3], 0f, 0f, 1f, 0, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
			this._title[count].parentUIObject = itemBackground;
			this._title[count].positionFromCenter(-0.43f, 0f);
			this._title[count].parentUIObject = parent;
		}
		else
		{
			this._title[count] = this.text3.addTextInstance(this.inAppDataList[count][3], 0f, 0f, 0.8f, 0, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
			this._title[count].parentUIObject = itemBackground;
			this._title[count].positionFromCenter(-0.43f, 0f);
			this._title[count].parentUIObject = parent;
		}
		this._cashBuy[count] = UIButton.create(this.Toolkit1, "Speed up button.png", "Speed up button.png", 0, 0, 3);
		this._cashBuy[count].buttonScale = Vector3.one * 0.8f;
		this._cashBuy[count].showScaleAnim = true;
		this._cashBuy[count].parentUIObject = itemBackground;
		// userData is the tier 0–5, which buttonPressedBuy uses as an index into cashids.
		this._cashBuy[count].userData = count;
		this._cashBuy[count].onTouchUpInside += new Action<UIButton>(this.buttonPressedBuy);
		this._cashBuy[count].scale = new Vector3(0.8f, 0.8f, 0.8f);
		this._cashBuy[count].positionCenter();
		this._cashBuy[count].touchDownSound = this.sound;
		this._cashBuy[count].parentUIObject = parent;
		// The touch area reaches a third of the card height up and down and a sixth of its width
		// to each side; for example, a 300 by 240 card gives 80 and 50 pixels.
		this._cashBuy[count].normalTouchOffsets = (this._cashBuy[count].highlightedTouchOffsets = new UIEdgeOffsets((int)(itemBackground.height / 3f), (int)(itemBackground.width / 6f), (int)(itemBackground.height / 3f), (int)(itemBackground.width / 6f)));
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			this.text3.letterGapControl = 1.07f;
			this._price[count] = this.text3.addTextInstance("BUY", 0f, 0f, 1f, 0);
			this._price[count].parentUIObject = itemBackground;
			this._price[count].positionFromBottom(0.05f);
			// The button is usable only after store data exists. The price is parsed and printed
			// without decimals, so "1500.00" shows as "INR 1,500" with the default currency code.
			// Without data the label reads BUY in grey and the button is disabled.
			if (InApp.instance.inappDataRecieved && Constant.productList.Count > 0)
			{
				this._price[count].text = this.inapppurchaseCostSymbol + " " + string.Format("{0:N0}", float.Parse(this.inAppDataList[count][2]));
				this._cashBuy[count].disable = false;
				this._price[count].color = GlobalScript.creamColor;
			}
			else
			{
				this._price[count].text = "BUY";
				this._cashBuy[count].disable = true;
				this._price[count].color = Color.gray;
			}
			this._price[count].parentUIObject = parent;
		}
		else
		{
			this._price[count] = this.text3.addTextInstance("BUY", 0f, 0f, 1f, 0);
			this._price[count].parentUIObject = itemBackground;
			this._price[count].positionFromBottom(0.05f);
			if (InApp.instance.inappDataRecieved && Constant.productList.Count > 0)
			{
				this._price[count].text = this.inapppurchaseCostSymbol + " " + string.Format("{0:N0}", float.Parse(this.inAppDataList[count][2]));
				this._cashBuy[count].disable = false;
				this._price[count].color = GlobalScript.creamColor;
			}
			else
			{
				this._price[count].text = "BUY";
				this._cashBuy[count].disable = true;
				this._price[count].color = Color.gray;
			}
			// Only on a screen exactly 800 pixels wide, the price label is scaled up by 1.3.
			if (Screen.width == 800)
			{
				this._price[count].scale = new Vector3(1.3f, 1.3f, 1.3f);
			}
			this._price[count].parentUIObject = parent;
		}
		// Column 5 must parse as an int, which holds for rows 0–11; bundle rows hold text and are
		// not read here.
		this._value[count] = this.text3.addTextInstance(string.Empty + string.Format("{0:N0}", int.Parse(this.inAppDataList[count][5])), 0f, 0f, 0.9f, 0);
		this._value[count].parentUIObject = itemBackground;
		this._value[count].color = GlobalScript.creamColor;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			this._value[count].scale = new Vector3(1.2f, 1.2f, 1.2f);
			this.text3.letterGapControl = 1.07f;
		}
		this._value[count].positionFromCenter(-0.265f, 0.05f);
		this._value[count].parentUIObject = parent;
		UISprite coinIcon = this.commonToolkit.addSprite("Coins icon.png", 0, 0, -1);
		coinIcon.parentUIObject = this._value[count];
		coinIcon.scale = new Vector3(0.35f, 0.35f, 0.35f);
		// Places the coins icon relative to the number text; for a 50 wide icon beside a 100 wide
		// number, the argument is 1 + 50 × 0.2 / 100 = 1.1.
		coinIcon.positionFromRight(1f + coinIcon.width * 0.2f / this._value[count].width);
		coinIcon.parentUIObject = parent;
		// The tier icon comes from coinIconnames, so count must stay below its six entries.
		UISprite packIcon = this.commonToolkit.addSprite(this.coinIconnames[count], 0, 0, -1);
		packIcon.scale = new Vector3(1.2f, 1.2f, 1f);
		packIcon.parentUIObject = itemBackground;
		packIcon.positionFromCenter(0.12f, 0f);
		packIcon.parentUIObject = parent;
	}
	/// <summary>
	/// Panel for pkId 9. getOfferDetails must run first because the sub method prints the strings
	/// it fills.
	/// </summary>
	private void lastOfferWindow(float windowSize1, float windowSize2)
	{
		this.getOfferDetails();
		this.lastOfferWindowSubAndroid(windowSize1, windowSize2);
	}
	/// <summary>
	/// Same structure as offerWindowSubAndroid, but with two item rows (coins and gems) each 23% of
	/// the panel high instead of three rows at 15.5%, and it sets the buy button's enabled state
	/// itself.
	/// </summary>
	private void lastOfferWindowSubAndroid(float windowSize1, float windowSize2)
	{
		UISprite panel = this.commonToolkit.addSprite("shop_icon_bg.jpg", 0, 0, -1);
		panel.setSize(windowSize1 * 0.4f, windowSize2 * 0.754f);
		panel.positionFromTopLeft(0.14f, 0.01f);
		UISprite header = this.offersToolkit.addSprite("Header_Inapp_sale_box.png", 0, 0, -2);
		header.setSize(panel.width * 0.95f, header.height * 1.8f);
		header.parentUIObject = panel;
		header.positionFromTop(0f);
		UITextInstance headingText = this.text3.addTextInstance("VALUE PACK", 0f, 0f, 0.94f, -3, GlobalScript.creamColor);
		headingText.text = this.packHeading;
		headingText.parentUIObject = header;
		headingText.alignMode = UITextAlignMode.Center;
		headingText.positionCenter();
		UISprite saleBadge = this.offersToolkit.addSprite("Sale_Red.png", 0, 0, -7);
		saleBadge.setSize(saleBadge.width * 0.65f, saleBadge.height * 0.65f);
		saleBadge.parentUIObject = panel;
		saleBadge.positionFromTopLeft(-0.015f, 0.85f);
		UITextInstance saleText = this.text3.addTextInstance("SALE", 0f, 0f, 0.7f, -8, GlobalScript.creamColor);
		saleText.alignMode = UITextAlignMode.Center;
		saleText.parentUIObject = saleBadge;
		saleText.positionFromTop(0.2f);
		UITextInstance discountText = this.text3.addTextInstance("-40%", 0f, 0f, 0.7f, -8, GlobalScript.creamColor);
		discountText.alignMode = UITextAlignMode.Center;
		discountText.text = "-" + this.getDiscount() + "%";
		discountText.parentUIObject = saleBadge;
		discountText.positionFromTop(0.5f);
		// Screens 960 pixels wide or less shrink the price text by 0.2; screens 1920 or wider
		// shrink the icons to 85%.
		float iconScale = 1f;
		float textScaleOffset = 0f;
		if (Screen.width <= 960)
		{
			textScaleOffset = -0.2f;
		}
		if (Screen.width >= 1920)
		{
			iconScale = 0.85f;
		}
		UISprite coinRow = this.commonToolkit.addSprite("Item_BG.jpg", 0, 0, -2);
		coinRow.setSize(panel.width * 0.95f, panel.height * 0.23f);
		coinRow.parentUIObject = panel;
		coinRow.positionFromTop(0.15f);
		UISprite coinIcon = this.commonToolkit.addSprite(this.coinsImage + ".png", 0, 0, -3);
		coinIcon.setSize(coinIcon.width * iconScale, coinIcon.height * iconScale);
		coinIcon.parentUIObject = coinRow;
		coinIcon.positionFromTopLeft(0.35f, 0f);
		UITextInstance coinPackText = this.text3.addTextInstance(this.coinPack, 0f, 0f, 1f, -3, GlobalScript.beigeColor, UITextAlignMode.Right, UITextVerticalAlignMode.Top);
		coinPackText.parentUIObject = coinRow;
		coinPackText.positionFromTopRight(0.1f, 0.02f);
		UITextInstance coinsAmountText = this.text3.addTextInstance(this.coinsAmount, 0f, 0f, 1f, -3, GlobalScript.creamColor, UITextAlignMode.Right, UITextVerticalAlignMode.Bottom);
		coinsAmountText.parentUIObject = coinRow;
		coinsAmountText.positionFromBottomRight(-0.02f, 0.02f);
		UISprite gemRow = this.commonToolkit.addSprite("Item_BG.jpg", 0, 0, -2);
		gemRow.setSize(panel.width * 0.95f, panel.height * 0.23f);
		gemRow.parentUIObject = panel;
		gemRow.positionFromTop(0.42f);
		// The gem icon name is built from gemsImage; for example, "5" loads Gems_box_05.png.
		UISprite gemIcon = this.commonToolkit.addSprite("Gems_box_0" + this.gemsImage + ".png", 0, 0, -3);
		gemIcon.setSize(gemIcon.width * iconScale, gemIcon.height * iconScale);
		gemIcon.parentUIObject = gemRow;
		gemIcon.positionFromTopLeft(0.22f, 0f);
		UITextInstance gemPackText = this.text3.addTextInstance(this.gemPack, 0f, 0f, 1f, -3, GlobalScript.beigeColor, UITextAlignMode.Right, UITextVerticalAlignMode.Top);
		gemPackText.parentUIObject = gemRow;
		gemPackText.positionFromTopRight(0.1f, 0.02f);
		UITextInstance gemsAmountText = this.text3.addTextInstance(this.gemsAmount, 0f, 0f, 1f, -3, GlobalScript.creamColor, UITextAlignMode.Right, UITextVerticalAlignMode.Bottom);
		gemsAmountText.parentUIObject = gemRow;
		gemsAmountText.positionFromBottomRight(-0.02f, 0.02f);
		UISprite priceBar = this.offersToolkit.addSprite("Dark_blue.png", 0, 0, -2);
		priceBar.setSize(panel.width * 0.95f, panel.height * 0.1f);
		priceBar.parentUIObject = panel;
		priceBar.positionFromTop(0.67f);
		// totalPrice is the integer string from getActualValue; for example, "100" prints as "INR
		// 100" with the default code.
		UITextInstance originalPriceText = this.text3.addTextInstance(string.Empty + this.inapppurchaseCostSymbol + " " + string.Format("{0:N0}", int.Parse(this.totalPrice)), 0f, 0f, 1.2f + textScaleOffset, -3, GlobalScript.darkgreyColor, UITextAlignMode.Left, UITextVerticalAlignMode.Middle);
		originalPriceText.parentUIObject = priceBar;
		originalPriceText.positionFromLeft(0.1f);
		Debug.Log("totalprice LENGTH^^^^^^^^^" + this.totalPrice.Length);
		// Text size follows the digit count of totalPrice. Two or three digits give scale 1 at
		// 0.05, four digits give scale 1 at 0.02, and five or more give 0.8 at 0.05. A single
		// digit keeps the initial 1.2 plus offset at 0.1. For example, "1500" takes the four-digit
		// branch.
		if (this.totalPrice.Length > 1 && this.totalPrice.Length < 4)
		{
			originalPriceText.textScale = 1f;
			originalPriceText.positionFromLeft(0.05f);
		}
		else if (this.totalPrice.Length == 4)
		{
			originalPriceText.textScale = 1f;
			originalPriceText.positionFromLeft(0.02f);
		}
		else if (this.totalPrice.Length > 4)
		{
			originalPriceText.textScale = 0.8f;
			originalPriceText.positionFromLeft(0.05f);
		}
		// Two decimals with a group separator and at least two integer digits, so 60 prints as
		// "60.00", 7 as "07.00" and 1234.5 as "1,234.50".
		UITextInstance discountPriceText = this.text3.addTextInstance(string.Empty + this.inapppurchaseCostSymbol + " " + string.Format("{0:0,0.00}", float.Parse(this.disCountPrice)), 0f, 0f, 1.2f + textScaleOffset, -3, new Color(254f, 173f, 0f), UITextAlignMode.Right, UITextVerticalAlignMode.Middle);
		discountPriceText.parentUIObject = priceBar;
		discountPriceText.positionFromRight(0.1f);
		// Uses the length of totalPrice, not of disCountPrice, so both prices change size
		// together; the shadow copy, when there is one, gets the same scale.
		if (this.totalPrice.Length > 1 && this.totalPrice.Length < 4)
		{
			Debug.Log("HERE WHEN >>2");
			discountPriceText.textScale = 1f;
			if (discountPriceText._Shadow != null)
			{
				discountPriceText._Shadow.textScale = 1f;
			}
			discountPriceText.positionFromRight(0.05f);
		}
		else if (this.totalPrice.Length == 4)
		{
			Debug.Log("HERE WHEN >>2");
			discountPriceText.textScale = 1f;
			if (discountPriceText._Shadow != null)
			{
				discountPriceText._Shadow.textScale = 1f;
			}
			discountPriceText.positionFromRight(0.02f);
		}
		else if (this.totalPrice.Length > 4)
		{
			discountPriceText.textScale = 0.8f;
			if (discountPriceText._Shadow != null)
			{
				discountPriceText._Shadow.textScale = 0.8f;
			}
			discountPriceText.positionFromRight(0.05f);
		}
		UITextInstance originalPriceLabel = this.text3.addTextInstance("ORIGINAL PRICE", 0f, 0f, 0.75f, -3, GlobalScript.creamColor, UITextAlignMode.Left, UITextVerticalAlignMode.Bottom);
		originalPriceLabel.parentUIObject = priceBar;
		originalPriceLabel.positionFromBottomLeft(-0.57f, 0f);
		UITextInstance discountPriceLabel = this.text3.addTextInstance("DISCOUNTED PRICE", 0f, 0f, 0.75f, -3, GlobalScript.creamColor, UITextAlignMode.Right, UITextVerticalAlignMode.Bottom);
		discountPriceLabel.parentUIObject = priceBar;
		discountPriceLabel.positionFromBottomRight(-0.57f, 0f);
		// buyButton is also assigned in offerWindowSubAndroid; Start builds only one of the two
		// panels, so the field ends up pointing at the button of that panel.
		this.buyButton = UIButton.create(this.Toolkit1, "Speed up button.png", "Speed up button.png", 0, 0, -1);
		this.buyButton.buttonScale = Vector3.one;
		this.buyButton.showScaleAnim = true;
		this.buyButton.parentUIObject = panel;
		Debug.Log(">>Finally Setting buyUserOffer: " + this.buyUserOffer);
		this.buyButton.positionFromBottom(0.02f);
		this.buyButton.touchDownSound = this.sound;
		// userData carries buyUserOffer, the packIds index that buttonPressedBuyPack reads.
		this.buyButton.userData = this.buyUserOffer;
		this.buyButton.onTouchUpInside += new Action<UIButton>(this.buttonPressedBuyPack);
		UITextInstance buyText = this.text3.addTextInstance("BUY", 0f, 0f, 1f, -3, GlobalScript.creamColor);
		buyText.parentUIObject = this.buyButton;
		buyText.positionCenter();
		// The offer can only be bought once store data exists; otherwise the button shows the
		// disabled image and ignores presses.
		if (InApp.instance.inappDataRecieved && Constant.productList.Count > 0)
		{
			this.buyButton.setSpriteImage("Speed up button.png");
			this.buyButton.disable = false;
		}
		else
		{
			this.buyButton.setSpriteImage("disable_button.png");
			this.buyButton.disable = true;
		}
	}
	/// <summary>
	/// Builds the three-row bundle panel used for every pkId except 9, after getOfferDetails has
	/// filled its strings, then sets the buy button's image and enabled state from the store data
	/// check.
	/// </summary>
	private void offerWindow(float windowSize1, float windowSize2)
	{
		this.getOfferDetails();
		this.offerWindowSubAndroid(windowSize1, windowSize2);
		if (InApp.instance.inappDataRecieved && Constant.productList.Count > 0)
		{
			this.buyButton.setSpriteImage("Speed up button.png");
			this.buyButton.disable = false;
		}
		else
		{
			this.buyButton.setSpriteImage("disable_button.png");
			this.buyButton.disable = true;
		}
	}
	private void offerWindowSubAndroid(float windowSize1, float windowSize2)
	{
		// These offsets start at zero and nothing in this method changes them, so every text here
		// uses its base scale.
		float nameScaleOffset = 0f;
		float amountScaleOffset = 0f;
		float priceScaleOffset = 0f;
		float labelScaleOffset = 0f;
		float iconScale = 1f;
		UISprite panel = this.commonToolkit.addSprite("shop_icon_bg.jpg", 0, 0, -1);
		panel.setSize(windowSize1 * 0.4f, windowSize2 * 0.754f);
		panel.positionFromTopLeft(0.14f, 0.01f);
		UISprite header = this.offersToolkit.addSprite("Header_Inapp_sale_box.png", 0, 0, -2);
		header.setSize(panel.width * 0.95f, header.height * 1.8f);
		header.parentUIObject = panel;
		header.positionFromTop(0f);
		UITextInstance headingText = this.text3.addTextInstance(this.packHeading, 0f, 0f, 0.94f, -3, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		headingText.parentUIObject = header;
		headingText.positionCenter();
		UISprite saleBadge = this.offersToolkit.addSprite("Sale_Red.png", 0, 0, -7);
		saleBadge.setSize(saleBadge.width * 0.65f, saleBadge.height * 0.65f);
		saleBadge.parentUIObject = panel;
		saleBadge.positionFromTopLeft(-0.015f, 0.85f);
		UITextInstance saleText = this.text3.addTextInstance("SALE", 0f, 0f, 0.7f, -8, GlobalScript.creamColor);
		saleText.alignMode = UITextAlignMode.Center;
		saleText.parentUIObject = saleBadge;
		saleText.positionFromTop(0.2f);
		UITextInstance discountText = this.text3.addTextInstance("-40%", 0f, 0f, 0.7f, -8, GlobalScript.creamColor);
		discountText.alignMode = UITextAlignMode.Center;
		discountText.text = "-" + this.getDiscount() + "%";
		discountText.parentUIObject = saleBadge;
		discountText.positionFromTop(0.5f);
		UISprite coinRow = this.commonToolkit.addSprite("Item_BG.jpg", 0, 0, -2);
		coinRow.setSize(panel.width * 0.95f, panel.height * 0.155f);
		coinRow.parentUIObject = panel;
		coinRow.positionFromTop(0.15f);
		// Icon scale by screen width: 1920 or wider gives 0.8, 960 or narrower gives 0.7, and
		// anything between gives 0.9.
		if (Screen.width >= 1920)
		{
			iconScale = 0.8f;
		}
		else if (Screen.width <= 960)
		{
			iconScale = 0.7f;
		}
		else
		{
			iconScale = 0.9f;
		}
		UISprite coinIcon = this.commonToolkit.addSprite(this.coinsImage + ".png", 0, 0, -3);
		coinIcon.setSize(coinIcon.width * iconScale, coinIcon.height * iconScale);
		coinIcon.parentUIObject = coinRow;
		// The icon offset depends on pkId 1–4; any other pkId leaves the icon at the position it
		// had when it was parented.
		if (GlobalScript.pkId == 1)
		{
			coinIcon.positionFromTopLeft(0.35f, 0f);
		}
		else if (GlobalScript.pkId == 2)
		{
			coinIcon.positionFromTopLeft(0.32f, 0f);
		}
		else if (GlobalScript.pkId == 3)
		{
			coinIcon.positionFromTopLeft(0.26f, 0f);
		}
		else if (GlobalScript.pkId == 4)
		{
			coinIcon.positionFromTopLeft(0.16f, 0f);
		}
		UITextInstance coinPackText = this.text3.addTextInstance(this.coinPack, 0f, 0f, 0.95f + nameScaleOffset, -3, GlobalScript.beigeColor, UITextAlignMode.Right, UITextVerticalAlignMode.Top);
		coinPackText.parentUIObject = coinRow;
		coinPackText.positionFromTopRight(0.1f, 0.02f);
		UITextInstance coinsAmountText = this.text3.addTextInstance(this.coinsAmount, 0f, 0f, 1f + amountScaleOffset, -3, GlobalScript.creamColor, UITextAlignMode.Right, UITextVerticalAlignMode.Bottom);
		coinsAmountText.parentUIObject = coinRow;
		coinsAmountText.positionFromBottomRight(-0.02f, 0.02f);
		UISprite gemRow = this.commonToolkit.addSprite("Item_BG.jpg", 0, 0, -2);
		gemRow.setSize(panel.width * 0.95f, panel.height * 0.155f);
		gemRow.parentUIObject = panel;
		gemRow.positionFromTop(0.32f);
		UISprite gemIcon = this.commonToolkit.addSprite("Gems_box_0" + this.gemsImage + ".png", 0, 0, -3);
		gemIcon.setSize(gemIcon.width * iconScale, gemIcon.height * iconScale);
		gemIcon.parentUIObject = gemRow;
		if (GlobalScript.pkId == 1)
		{
			gemIcon.positionFromTopLeft(0.22f, 0f);
		}
		else if (GlobalScript.pkId == 2 || GlobalScript.pkId == 3)
		{
			gemIcon.positionFromTopLeft(0.16f, 0f);
		}
		else if (GlobalScript.pkId == 4)
		{
			gemIcon.positionFromTopLeft(-0.05f, 0f);
		}
		UITextInstance gemPackText = this.text3.addTextInstance(this.gemPack, 0f, 0f, 0.95f + nameScaleOffset, -3, GlobalScript.beigeColor, UITextAlignMode.Right, UITextVerticalAlignMode.Top);
		gemPackText.parentUIObject = gemRow;
		gemPackText.positionFromTopRight(0.1f, 0.02f);
		UITextInstance gemsAmountText = this.text3.addTextInstance(this.gemsAmount, 0f, 0f, 1f + amountScaleOffset, -3, GlobalScript.creamColor, UITextAlignMode.Right, UITextVerticalAlignMode.Bottom);
		gemsAmountText.parentUIObject = gemRow;
		gemsAmountText.positionFromBottomRight(-0.02f, 0.02f);
		UISprite weaponRow = this.commonToolkit.addSprite("Item_BG.jpg", 0, 0, -2);
		weaponRow.setSize(panel.width * 0.95f, panel.height * 0.155f);
		weaponRow.parentUIObject = panel;
		weaponRow.positionFromTop(0.49f);
		UISprite weaponIcon = this.offersToolkit.addSprite(this.weaponImage + ".png", 0, 0, -3);
		weaponIcon.parentUIObject = weaponRow;
		weaponIcon.positionFromTopLeft(0.2f, 0.05f);
		if (GlobalScript.pkId == 2 || GlobalScript.pkId == 4)
		{
			weaponIcon.setSize(weaponIcon.width, weaponIcon.height * 0.85f);
			weaponIcon.positionFromLeft(0.05f);
		}
		else if (GlobalScript.pkId == 3)
		{
			weaponIcon.positionFromTopLeft(0.15f, 0.05f);
		}
		UITextInstance weaponNameText = this.text3.addTextInstance(this.weaponName, 0f, 0f, 0.95f + nameScaleOffset, -3, GlobalScript.beigeColor, UITextAlignMode.Right, UITextVerticalAlignMode.Top);
		weaponNameText.parentUIObject = weaponRow;
		weaponNameText.positionFromTopRight(0.1f, 0.02f);
		// The weapon type appears in brackets below the weapon name and is parented to the name
		// text rather than to the row.
		UITextInstance weaponTypeText = this.text3.addTextInstance("(" + this.weapontypeName + ")", 0f, 0f, 0.75f, -3, GlobalScript.beigeColor, UITextAlignMode.Left, UITextVerticalAlignMode.Bottom);
		weaponTypeText.parentUIObject = weaponNameText;
		weaponTypeText.positionFromBottomLeft(-1.2f, 0f);
		UITextInstance weaponValueText = this.text3.addTextInstance(this.weapontypeValue, 0f, 0f, 1f + amountScaleOffset, -3, GlobalScript.creamColor, UITextAlignMode.Right, UITextVerticalAlignMode.Bottom);
		weaponValueText.parentUIObject = weaponRow;
		weaponValueText.positionFromBottomRight(-0.02f, 0.02f);
		UISprite priceBar = this.offersToolkit.addSprite("Dark_blue.png", 0, 0, -2);
		priceBar.setSize(panel.width * 0.95f, panel.height * 0.1f);
		priceBar.parentUIObject = panel;
		priceBar.positionFromTop(0.67f);
		// Same price formatting and digit-count scaling as in lastOfferWindowSubAndroid, with
		// priceScaleOffset added to each scale.
		UITextInstance originalPriceText = this.text3.addTextInstance(string.Empty + this.inapppurchaseCostSymbol + " " + string.Format("{0:N0}", int.Parse(this.totalPrice)), 0f, 0f, 1.2f + priceScaleOffset, -3, GlobalScript.darkgreyColor, UITextAlignMode.Left, UITextVerticalAlignMode.Middle);
		originalPriceText.parentUIObject = priceBar;
		originalPriceText.positionFromLeft(0.1f);
		if (this.totalPrice.Length > 1 && this.totalPrice.Length < 4)
		{
			originalPriceText.textScale = 1f + priceScaleOffset;
			originalPriceText.positionFromLeft(0.05f);
		}
		else if (this.totalPrice.Length == 4)
		{
			originalPriceText.textScale = 1f + priceScaleOffset;
			originalPriceText.positionFromLeft(0.02f);
		}
		else if (this.totalPrice.Length > 4)
		{
			originalPriceText.textScale = 0.8f + priceScaleOffset;
			originalPriceText.positionFromLeft(0.05f);
		}
		UITextInstance discountPriceText = this.text3.addTextInstance(string.Empty + this.inapppurchaseCostSymbol + " " + string.Format("{0:0,0.00}", float.Parse(this.disCountPrice)), 0f, 0f, 1.2f + priceScaleOffset, -3, new Color(254f, 173f, 0f), UITextAlignMode.Right, UITextVerticalAlignMode.Middle);
		discountPriceText.parentUIObject = priceBar;
		discountPriceText.positionFromRight(0.1f);
		if (this.totalPrice.Length > 1 && this.totalPrice.Length < 4)
		{
			discountPriceText.textScale = 1f + priceScaleOffset;
			if (discountPriceText._Shadow != null)
			{
				discountPriceText._Shadow.textScale = 1f + priceScaleOffset;
			}
			discountPriceText.positionFromRight(0.05f);
		}
		else if (this.totalPrice.Length == 4)
		{
			discountPriceText.textScale = 1f + priceScaleOffset;
			if (discountPriceText._Shadow != null)
			{
				discountPriceText._Shadow.textScale = 1f + priceScaleOffset;
			}
			discountPriceText.positionFromRight(0.02f);
		}
		else if (this.totalPrice.Length > 4)
		{
			discountPriceText.textScale = 0.8f + priceScaleOffset;
			if (discountPriceText._Shadow != null)
			{
				discountPriceText._Shadow.textScale = 0.8f + priceScaleOffset;
			}
			discountPriceText.positionFromRight(0.05f);
		}
		UITextInstance originalPriceLabel = this.text3.addTextInstance("ORIGINAL PRICE", 0f, 0f, 0.75f + labelScaleOffset, -3, GlobalScript.creamColor, UITextAlignMode.Left, UITextVerticalAlignMode.Bottom);
		originalPriceLabel.parentUIObject = priceBar;
		originalPriceLabel.positionFromBottomLeft(-0.55f, 0f);
		UITextInstance discountPriceLabel = this.text3.addTextInstance("DISCOUNTED PRICE", 0f, 0f, 0.75f + labelScaleOffset, -3, GlobalScript.creamColor, UITextAlignMode.Right, UITextVerticalAlignMode.Bottom);
		discountPriceLabel.parentUIObject = priceBar;
		discountPriceLabel.positionFromBottomRight(-0.55f, 0f);
		this.buyButton = UIButton.create(this.Toolkit1, "Speed up button.png", "Speed up button.png", 0, 0, -1);
		this.buyButton.buttonScale = Vector3.one;
		this.buyButton.showScaleAnim = true;
		this.buyButton.parentUIObject = panel;
		this.buyButton.positionFromBottom(0.02f);
		this.buyButton.touchDownSound = this.sound;
		this.buyButton.userData = this.buyUserOffer;
		this.buyButton.onTouchUpInside += new Action<UIButton>(this.buttonPressedBuyPack);
		UITextInstance buyText = this.text3.addTextInstance("BUY", 0f, 0f, 1f, -3, GlobalScript.creamColor);
		buyText.parentUIObject = this.buyButton;
		buyText.positionCenter();
		if (InApp.instance.inappDataRecieved && Constant.productList.Count > 0)
		{
			this.buyButton.setSpriteImage("Speed up button.png");
			this.buyButton.disable = false;
		}
		else
		{
			this.buyButton.setSpriteImage("disable_button.png");
			this.buyButton.disable = true;
		}
	}
	/// <summary>
	/// Price after taking a percent discount off, truncated to an int; 100 at 40 gives 100 − 40 =
	/// 60.
	/// </summary>
	private int getDiscountedValue(float originalPrice, float discount)
	{
		return (int)(originalPrice - originalPrice * discount / 100f);
	}
	/// <summary>
	/// Reverses a percent discount to get the price before it, truncated toward zero. A discount
	/// price of 60 at 40% gives 100 × 60 / 60 = 100, and 7 at 50% gives 14.
	/// </summary>
	private int getActualValue(float discountPrice, float discount)
	{
		return (int)(100f * discountPrice / (100f - discount));
	}
	/// <summary>
	/// The discount percentage printed on the badge, read directly from GlobalScript.pDisc.
	/// </summary>
	private int getDiscount()
	{
		return GlobalScript.pDisc;
	}
	/// <summary>
	/// Fills the strings the offer panels print, chosen by GlobalScript.pkId. Cases 1–4 and 9 take
	/// the heading, coin and gem counts, weapon type name and discounted price from GlobalScript
	/// and derive the original price with getActualValue. Any other pkId uses fixed fallback text
	/// and prices. It also picks buyUserOffer, the packIds index for the offer button.
	/// </summary>
	private void getOfferDetails()
	{
		int pkId = GlobalScript.pkId;
		int iano = GlobalScript.iano;
		Debug.Log(string.Concat(new object[]
		{
			">> 2_IANO's: ",
			GlobalScript.iano,
			", pkID ",
			GlobalScript.pkId
		}));
		Debug.Log(string.Concat(new object[]
		{
			">> 3_IANO's: ",
			iano,
			", pkID ",
			pkId
		}));
		switch (pkId)
		{
		case 1:
			this.packHeading = GlobalScript.on;
			this.coinPack = "CHANGE OF COINS";
			this.coinsAmount = string.Format("{0:N0}", GlobalScript.c);
			this.coinsImage = "pouch";
			this.gemPack = "CHANGE OF GEMS";
			this.gemsAmount = GlobalScript.g.ToString();
			this.gemsImage = "1";
			this.weapontypeName = GlobalScript.wn;
			this.weaponName = "DARKFANG";
			this.weapontypeValue = "1";
			this.weaponImage = "Bow_2_2";
			this.totalPrice = this.getActualValue(GlobalScript.disprice, (float)GlobalScript.pDisc).ToString();
			this.disCountPrice = GlobalScript.disprice.ToString();
			// pkId 1 with iano 1 gives index 0, the first bundle id. SetInAppDataNew reads row 11
			// + iano = 12 for the same offer, and 12 + buyUserOffer names that same row in cases
			// 1–4 and 9.
			this.buyUserOffer = GlobalScript.iano - 1;
			break;
		case 2:
			Debug.Log(">> case 2 <<");
			this.packHeading = GlobalScript.on;
			this.coinPack = "WALLET OF COINS";
			this.coinsAmount = string.Format("{0:N0}", GlobalScript.c);
			this.coinsImage = "pouch big";
			this.gemPack = "WALLET OF GEMS";
			this.gemsAmount = GlobalScript.g.ToString();
			this.gemsImage = "2";
			this.weapontypeName = GlobalScript.wn;
			this.weaponName = "THUNDERGAURD";
			this.weapontypeValue = "1";
			this.weaponImage = "Armour_2";
			this.totalPrice = this.getActualValue(GlobalScript.disprice, (float)GlobalScript.pDisc).ToString();
			this.disCountPrice = GlobalScript.disprice.ToString();
			this.buyUserOffer = GlobalScript.pkId + GlobalScript.iano;
			Debug.Log(">> buyUserOffer: " + this.buyUserOffer);
			break;
		case 3:
			Debug.Log(">> case 3 <<");
			this.packHeading = GlobalScript.on;
			this.coinPack = "BAG OF COINS";
			this.coinsAmount = string.Format("{0:N0}", GlobalScript.c);
			this.coinsImage = "bag";
			this.gemPack = "BAG OF GEMS";
			this.gemsAmount = GlobalScript.g.ToString();
			this.gemsImage = "3";
			this.weapontypeName = GlobalScript.wn;
			this.weaponName = "WARLOCK";
			this.weapontypeValue = "1";
			this.weaponImage = "Bow_4_2";
			this.totalPrice = this.getActualValue(GlobalScript.disprice, (float)GlobalScript.pDisc).ToString();
			this.disCountPrice = GlobalScript.disprice.ToString();
			this.buyUserOffer = GlobalScript.pkId + GlobalScript.iano + 2;
			break;
		case 4:
			Debug.Log(">> case 4 <<");
			this.packHeading = GlobalScript.on;
			this.coinPack = "CHEST OF COINS";
			this.coinsAmount = string.Format("{0:N0}", GlobalScript.c);
			this.coinsImage = "sack";
			this.gemPack = "CHEST OF GEMS";
			this.gemsAmount = GlobalScript.g.ToString();
			this.gemsImage = "4";
			this.weapontypeName = GlobalScript.wn;
			this.weaponName = "STEELSKIN";
			this.weapontypeValue = "1";
			this.weaponImage = "Armour_4";
			this.totalPrice = this.getActualValue(GlobalScript.disprice, (float)GlobalScript.pDisc).ToString();
			this.disCountPrice = GlobalScript.disprice.ToString();
			this.buyUserOffer = GlobalScript.pkId + GlobalScript.iano + 4;
			break;
		// pkId 9 fills no weapon fields, so they keep their earlier values; lastOfferWindow, the
		// panel Start builds for this id, draws no weapon row.
		case 9:
			Debug.Log(">> case 4 <<");
			this.packHeading = GlobalScript.on;
			this.coinPack = "VAULT OF COINS";
			this.coinsAmount = string.Format("{0:N0}", GlobalScript.c);
			this.coinsImage = "coffer";
			this.gemPack = "VAULT OF GEMS";
			this.gemsAmount = GlobalScript.g.ToString();
			this.gemsImage = "5";
			this.totalPrice = this.getActualValue(GlobalScript.disprice, (float)GlobalScript.pDisc).ToString();
			this.disCountPrice = GlobalScript.disprice.ToString();
			this.buyUserOffer = 12;
			break;
		// Fallback when pkId matches no case: fixed texts, prices 15 and 7, and the first bundle
		// id.
		default:
			Debug.Log(">> case Default <<");
			this.packHeading = "FIRST PUNCH PACK";
			this.coinPack = "CHANGE OF COINS";
			this.coinsAmount = "10,500";
			this.coinsImage = "pouch";
			this.gemPack = "CHANGE OF GEMS";
			this.gemsAmount = "100";
			this.gemsImage = "1";
			this.weapontypeName = "(BOW-2)";
			this.weaponName = "DARKFANG";
			this.weapontypeValue = "1";
			this.weaponImage = "Bow_2_2";
			this.totalPrice = "15";
			this.disCountPrice = "7";
			this.buyUserOffer = 0;
			break;
		}
	}
	/// <summary>
	/// Gem-card counterpart of cashLayoutDesign. It follows the same steps for row 6 + count, sits
	/// 1.05 of the page to the right, and uses a gem icon and a box image numbered count + 1.
	/// </summary>
	private void goldLayoutDesign(int count, UISprite parent1)
	{
		UISprite itemBackground = this.commonToolkit.addSprite("shop_icon_bg.jpg", 0, 0, -1);
		itemBackground.parentUIObject = parent1;
		itemBackground.positionFromCenter(1.05f, 0f);
		switch (SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Iphone:
			itemBackground.scale = new Vector3(1.25f, 0.975f, 1f);
			break;
		case DeviceResolutionType.IphoneWide:
			itemBackground.scale = new Vector3(1.25f, 0.9f, 1f);
			if (SceneLoader.SUB_DEVICEFACTOR == "_tizen1.6")
			{
				itemBackground.scale = new Vector3(1.25f, 0.98f, 1f);
				itemBackground.positionFromCenter(1.02f, 0f);
			}
			break;
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			itemBackground.scale = new Vector3(1.25f, 0.9f, 1f);
			break;
		case DeviceResolutionType.Ipad:
		case DeviceResolutionType.IpadRetina:
			itemBackground.scale = new Vector3(1.25f, 1.05f, 1f);
			break;
		}
		UISprite header = this.commonToolkit.addSprite("Header_Inapp_box.png", 0, 0, -1);
		header.scale = new Vector3(1.222f, 1f, 1f);
		header.parentUIObject = itemBackground;
		header.positionFromTop(0f);
		header.parentUIObject = parent1;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			this.text3.letterGapControl = 1.07f;
			this._title[6 + count] = this.text3.addTextInstance(this.inAppDataList[6 + count][3], 0f, 0f, 1f, -1, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
			this._title[6 + count].parentUIObject = itemBackground;
			this._title[6 + count].positionFromCenter(-0.43f, 0f);
			this._title[6 + count].parentUIObject = parent1;
		}
		else
		{
			this._title[6 + count] = this.text3.addTextInstance(this.inAppDataList[6 + count][3], 0f, 0f, 0.8f, -1, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
			this._title[6 + count].parentUIObject = itemBackground;
			this._title[6 + count].positionFromCenter(-0.43f, 0f);
			this._title[6 + count].parentUIObject = parent1;
		}
		this._value[6 + count] = this.text3.addTextInstance(string.Empty + string.Format("{0:N0}", int.Parse(this.inAppDataList[6 + count][5])), 0f, 0f, 0.9f, 0);
		this._value[6 + count].parentUIObject = itemBackground;
		this._value[6 + count].color = GlobalScript.creamColor;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			this._value[6 + count].scale = new Vector3(1.2f, 1.2f, 1.2f);
			this.text3.letterGapControl = 1.07f;
		}
		this._value[6 + count].positionFromCenter(-0.265f, 0.05f);
		this._value[6 + count].parentUIObject = parent1;
		UISprite gemIcon = this.commonToolkit.addSprite("Gem icon.png", 0, 0, -1);
		gemIcon.parentUIObject = this._value[6 + count];
		gemIcon.scale = new Vector3(0.65f, 0.65f, 0.65f);
		gemIcon.positionFromRight(1f + gemIcon.width * 0.2f / this._value[6 + count].width);
		gemIcon.parentUIObject = parent1;
		this._goldBuy[6 + count] = UIButton.create(this.Toolkit1, "Speed up button.png", "Speed up button.png", 0, 0, 3);
		this._goldBuy[6 + count].buttonScale = Vector3.one * 0.8f;
		this._goldBuy[6 + count].showScaleAnim = true;
		this._goldBuy[6 + count].parentUIObject = itemBackground;
		// userData stays the tier 0–5, not 6 + count, because buttonPressedBuy1 uses it as an
		// index into coinids, which has six entries.
		this._goldBuy[6 + count].userData = count;
		this._goldBuy[6 + count].onTouchUpInside += new Action<UIButton>(this.buttonPressedBuy1);
		this._goldBuy[6 + count].scale = new Vector3(0.8f, 0.8f, 0.8f);
		this._goldBuy[6 + count].positionCenter();
		this._goldBuy[6 + count].touchDownSound = this.sound;
		this._goldBuy[6 + count].parentUIObject = parent1;
		this._goldBuy[6 + count].normalTouchOffsets = (this._goldBuy[6 + count].highlightedTouchOffsets = new UIEdgeOffsets((int)(itemBackground.height / 3f), (int)(itemBackground.width / 6f), (int)(itemBackground.height / 3f), (int)(itemBackground.width / 6f)));
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			this.text3.letterGapControl = 1.07f;
			this._price[6 + count] = this.text3.addTextInstance("BUY", 0f, 0f, 1f, 0);
			this._price[6 + count].parentUIObject = itemBackground;
			this._price[6 + count].positionFromBottom(0.05f);
			if (InApp.instance.inappDataRecieved && Constant.productList.Count > 0)
			{
				this._price[6 + count].text = this.inapppurchaseCostSymbol + " " + string.Format("{0:N0}", float.Parse(this.inAppDataList[6 + count][2]));
				this._goldBuy[6 + count].disable = false;
				this._price[6 + count].color = GlobalScript.creamColor;
			}
			else
			{
				this._price[6 + count].text = "BUY";
				this._goldBuy[6 + count].disable = true;
				this._price[6 + count].color = Color.gray;
			}
			this._price[6 + count].parentUIObject = parent1;
		}
		else
		{
			this._price[6 + count] = this.text3.addTextInstance("BUY", 0f, 0f, 1f, 0);
			this._price[6 + count].parentUIObject = itemBackground;
			this._price[6 + count].positionFromBottom(0.05f);
			if (InApp.instance.inappDataRecieved && Constant.productList.Count > 0)
			{
				this._price[6 + count].text = this.inapppurchaseCostSymbol + " " + string.Format("{0:N0}", float.Parse(this.inAppDataList[6 + count][2]));
				this._goldBuy[6 + count].disable = false;
				this._price[6 + count].color = GlobalScript.creamColor;
			}
			else
			{
				this._price[6 + count].text = "BUY";
				this._goldBuy[6 + count].disable = true;
				this._price[6 + count].color = Color.gray;
			}
			if (Screen.width == 800)
			{
				this._price[6 + count].scale = new Vector3(1.3f, 1.3f, 1.3f);
			}
			this._price[6 + count].parentUIObject = parent1;
		}
		// The box image is chosen by tier number; for example, count 0 loads Gems_box_01.png.
		UISprite packIcon = this.commonToolkit.addSprite("Gems_box_0" + (count + 1) + ".png", 0, 0, -1);
		packIcon.scale = new Vector3(1.2f, 1.2f, 1f);
		packIcon.parentUIObject = itemBackground;
		packIcon.positionFromCenter(0.12f, 0f);
		packIcon.parentUIObject = parent1;
	}
	/// <summary>
	/// Parses the coin amounts again and builds coinBaseValues as fixed multiples 1, 2, 4, 6, 10
	/// and 20 of the first amount; a first amount of 1000 gives 1000, 2000, 4000, 6000, 10000 and
	/// 20000. Free percentages come from the leading entries of inAppValuesArrayDis. Indices 0–5
	/// are written directly, so the coin array needs at least six entries.
	/// </summary>
	private void getcoinFreeValue()
	{
		this.coinActualValues = new int[GlobalScript.inAppCoinsArray.Length];
		this.coinBaseValues = new int[GlobalScript.inAppCoinsArray.Length];
		this.coinfreeValue = new int[GlobalScript.inAppCoinsArray.Length];
		for (int i = 0; i < this.coinActualValues.Length; i++)
		{
			this.coinActualValues[i] = int.Parse(GlobalScript.inAppCoinsArray[i]);
		}
		this.coinBaseValues[0] = this.coinActualValues[0];
		this.coinBaseValues[1] = 2 * this.coinActualValues[0];
		this.coinBaseValues[2] = 4 * this.coinActualValues[0];
		this.coinBaseValues[3] = 6 * this.coinActualValues[0];
		this.coinBaseValues[4] = 10 * this.coinActualValues[0];
		this.coinBaseValues[5] = 20 * this.coinActualValues[0];
		for (int j = 0; j < this.coinActualValues.Length; j++)
		{
			this.coinfreeValue[j] = int.Parse(GlobalScript.inAppValuesArrayDis[j]);
		}
	}
	/// <summary>
	/// Same steps for gems, except that the free percentages start at index 6 of
	/// inAppValuesArrayDis, so that array holds coin percentages at 0–5 and gem percentages after
	/// them.
	/// </summary>
	private void getgemFreeValue()
	{
		this.gemActualValues = new int[GlobalScript.inAppGemsArray.Length];
		this.gemfreeValues = new int[GlobalScript.inAppGemsArray.Length];
		this.gemBaseValues = new int[GlobalScript.inAppGemsArray.Length];
		for (int i = 0; i < this.gemActualValues.Length; i++)
		{
			this.gemActualValues[i] = int.Parse(GlobalScript.inAppGemsArray[i]);
		}
		this.gemBaseValues[0] = this.gemActualValues[0];
		this.gemBaseValues[1] = 2 * this.gemActualValues[0];
		this.gemBaseValues[2] = 4 * this.gemActualValues[0];
		this.gemBaseValues[3] = 6 * this.gemActualValues[0];
		this.gemBaseValues[4] = 10 * this.gemActualValues[0];
		this.gemBaseValues[5] = 20 * this.gemActualValues[0];
		for (int j = 0; j < this.gemActualValues.Length; j++)
		{
			this.gemfreeValues[j] = int.Parse(GlobalScript.inAppValuesArrayDis[6 + j]);
		}
	}
	/// <summary>
	/// Overwrites row i of inAppDataList with product i, so productList must list products in row
	/// order and hold at most 25 entries. It then finds the bundle row for the current offer and
	/// copies that row's display name and price into GlobalScript.on and GlobalScript.disprice,
	/// which getOfferDetails prints afterwards.
	/// </summary>
	public void SetInAppDataNew(List<IAPProduct> productList)
	{
		for (int i = 0; i < productList.Count; i++)
		{
			this.inAppDataList[i][0] = productList[i].productId;
			this.inAppDataList[i][1] = productList[i].title;
			this.inAppDataList[i][2] = productList[i].price;
			// Replaces the raw price written on the line above; only the text after its first two
			// characters is kept for float.Parse later.
			this.inAppDataList[i][2] = productList[i].price.Substring(2);
			this.inAppDataList[i][3] = productList[i].description;
			this.inAppDataList[i][4] = productList[i].currencyCode;
			// Rows after 11 are bundles; their amount becomes the marker "pack", which the layout
			// code never parses.
			if (i > 11)
			{
				this.inAppDataList[i][5] = "pack";
			}
			else
			{
				this.inAppDataList[i][5] = string.Empty + InAppPurchases.cashvalueNew[i];
			}
		}
		// The currency code for every price label is taken from the first product.
		this.inapppurchaseCostSymbol = productList[0].currencyCode;
		// Logs all 25 rows, which relies on setDummyInAppData having created them.
		for (int j = 0; j < 25; j++)
		{
			Debug.Log(string.Concat(new object[]
			{
				"Data Org[",
				j,
				"]: ",
				this.inAppDataList[j][0],
				",",
				this.inAppDataList[j][1],
				",",
				this.inAppDataList[j][2],
				",",
				this.inAppDataList[j][3],
				",",
				this.inAppDataList[j][4],
				",",
				this.inAppDataList[j][5]
			}));
		}
		// Row of the current bundle: pkId 1 gives 11 + iano, 2 gives 14 + iano, 3 gives 17 + iano,
		// 4 gives 20 + iano, 9 gives 24, and anything else gives 12. With iano 1 these are rows
		// 12, 15, 18 and 21, the first id of each bundle group.
		int offerIndex = 12;
		switch (GlobalScript.pkId)
		{
		case 1:
			offerIndex = 11 + GlobalScript.pkId + GlobalScript.iano - 1;
			break;
		case 2:
			offerIndex = 11 + GlobalScript.pkId + GlobalScript.iano + 1;
			break;
		case 3:
			offerIndex = 11 + GlobalScript.pkId + GlobalScript.iano + 3;
			break;
		case 4:
			offerIndex = 11 + GlobalScript.pkId + GlobalScript.iano + 5;
			break;
		case 9:
			offerIndex = 24;
			break;
		}
		// The offer row's display name and store price become the heading and discounted price
		// that getOfferDetails reads.
		GlobalScript.on = this.inAppDataList[offerIndex][3];
		GlobalScript.disprice = float.Parse(this.inAppDataList[offerIndex][2]);
		Debug.Log(string.Concat(new object[]
		{
			"values set on ",
			GlobalScript.wn,
			" wn",
			GlobalScript.wn,
			" values",
			GlobalScript.c,
			" ",
			GlobalScript.g,
			" ",
			GlobalScript.disprice,
			" ",
			GlobalScript.actualPrice
		}));
	}
	/// <summary>
	/// Refreshes the twelve coin and gem cards after store data arrives late: title, amount and
	/// price as a bare number without the currency code. It then enables each card's buy button and
	/// the offer button. Index i below 6 uses _cashBuy and 6–11 uses _goldBuy, matching where the
	/// layout methods stored them. It hides the loader that Update showed before calling it.
	/// </summary>
	private void SetInAppDataOnAwake()
	{
		for (int i = 0; i < 12; i++)
		{
			this._title[i].text = this.inAppDataList[i][3];
			this._value[i].text = string.Format("{0:N0}", int.Parse(this.inAppDataList[i][5]));
			this._price[i].text = string.Format("{0:N0}", float.Parse(this.inAppDataList[i][2]));
			if (i < 6)
			{
				this._cashBuy[i].setSpriteImage("Speed up button.png");
				this._cashBuy[i].disable = false;
			}
			else
			{
				this._goldBuy[i].setSpriteImage("Speed up button.png");
				this._goldBuy[i].disable = false;
			}
		}
		this.buyButton.setSpriteImage("Speed up button.png");
		this.buyButton.disable = false;
		if (LoaderIndicator.instance)
		{
			LoaderIndicator.HideLoader();
		}
	}
	/// <summary>
	/// Records every UIToolkit's flag in the scene into kitstouch and then sets them all to true.
	/// enableToolkitTouches writes the recorded values back, so this has to run before it.
	/// </summary>
	private void disableToolkitTouches()
	{
		Debug.Log("...disableToolkitTouches inAPP...");
		this.toolkits = UnityEngine.Object.FindObjectsOfType(typeof(UIToolkit));
		this.kitstouch = new bool[this.toolkits.Length];
		for (int i = 0; i < this.toolkits.Length; i++)
		{
			this.kitstouch[i] = ((UIToolkit)this.toolkits[i]).useOutsideTouchControl;
			((UIToolkit)this.toolkits[i]).useOutsideTouchControl = true;
		}
	}
	/// <summary>
	/// Writes back the flags recorded by the last disableToolkitTouches, by array position,
	/// skipping entries that are null.
	/// </summary>
	private void enableToolkitTouches()
	{
		Debug.Log("...enableToolkitTouches inAPP...");
		for (int i = 0; i < this.kitstouch.Length; i++)
		{
			if (this.toolkits[i] != null)
			{
				((UIToolkit)this.toolkits[i]).useOutsideTouchControl = this.kitstouch[i];
			}
		}
	}
	private void Update()
	{
		// Store data can arrive after Start; this branch runs once, then needToRecheck stays
		// false.
		if (this.needToRecheck && InApp.instance.inappDataRecieved && Constant.productList.Count > 0)
		{
			LoaderIndicator.ShowLoader(0);
			this.SetInAppDataNew(Constant.productList);
			this.SetInAppDataOnAwake();
			this.needToRecheck = false;
		}
		// A change in GlobalScript.Cash starts a 1.5 second count from the value shown. The field
		// is updated at once, so the next frame does not start a second animation for the same
		// change.
		if (this.cash != GlobalScript.Cash && this.cashPackName != null)
		{
			base.StartCoroutine(this.scoreAnim(this.cashPackName, (float)this.cash, (float)GlobalScript.Cash, 1.5f, false, 6, true));
			this.cash = GlobalScript.Cash;
		}
		if (this.coins != GlobalScript.Coin && this.goldPackName != null)
		{
			base.StartCoroutine(this.scoreAnim(this.goldPackName, (float)this.coins, (float)GlobalScript.Coin, 1.5f, false, 6, true));
			this.coins = GlobalScript.Coin;
		}
	}
	/// <summary>
	/// Counts a label from start to target over about duration seconds of real time, one step per
	/// frame, with an optional tick sound. Each frame adds (target − initialStart) × elapsed /
	/// duration; counting from 100 to 400 over 1.5 seconds, a 0.05 second frame adds 10. Once a
	/// step passes the target, the next frame sets the target exactly, shows it, and the loop ends.
	/// </summary>
	private IEnumerator scoreAnim(UITextInstance scoretext, float start, float target, float duration, bool isdoller, int maxdigit, bool issound = true)
	{
		this.animSoundCount = 0;
		if (SettingsLanlerio.isSound && issound)
		{
			if (this.animsound == null)
			{
				this.animsound = (Resources.Load("animsound") as AudioClip);
			}
			if (base.GetComponent<AudioSource>() == null)
			{
				this.animaudio = base.gameObject.AddComponent<AudioSource>();
			}
			else
			{
				this.animaudio = base.gameObject.GetComponent<AudioSource>();
			}
			if (this.animaudio && this.animsound)
			{
				this.animaudio.clip = this.animsound;
			}
		}
		float initialStart = start;
		int sign = (target > start) ? 1 : -1;
		// realtimeSinceStartup is unaffected by Time.timeScale, so the count keeps moving when the
		// game is paused through timeScale.
		float startTime = Time.realtimeSinceStartup;
		// Compares integer parts, so a count from 100.2 to 100.9 does not run at all, and the
		// label ends on the truncated target.
		while ((int)target != (int)start)
		{
			if ((float)sign * (target - start) > 0f)
			{
				start += (target - initialStart) * (Time.realtimeSinceStartup - startTime) / duration;
				startTime = Time.realtimeSinceStartup;
			}
			else
			{
				start = target;
			}
			scoretext.text = string.Format("{0:N0}", (int)start);
			yield return 0;
			// The tick restarts whenever it has stopped, but only during the first 50 frames of
			// the count.
			if (SettingsLanlerio.isSound && this.animaudio && !this.animaudio.isPlaying && issound && this.animSoundCount < 50)
			{
				this.animaudio.Play();
			}
			this.animSoundCount++;
		}
		yield break;
	}
	/// <summary>
	/// Writes currentcash padded with leading zeros to maxdigit digits, grouped in threes. It then
	/// turns every character grey and colours the real digits and their separators cream. maxdigit
	/// grows to the number's own length when that is longer.
	/// </summary>
	public void setdigits(UITextInstance number, int currentcash, int maxdigit = 7)
	{
		string digits = string.Empty + currentcash;
		if (maxdigit < digits.Length)
		{
			maxdigit = digits.Length;
		}
		int remaining = currentcash;
		string formatted = string.Empty;
		int digitsLeft = maxdigit;
		int groupSize = 0;
		bool hasGroup = false;
		// Builds groups from the right: full groups of three while at least three digits remain,
		// then a last group of two or one. For 12345 with maxdigit 7, the passes give "345",
		// "012,345" and "0,012,345".
		while (digitsLeft > 0)
		{
			groupSize = digitsLeft % 3;
			digitsLeft -= 3;
			if (digitsLeft >= 0)
			{
				int group = remaining % 1000;
				if (!hasGroup)
				{
					formatted = string.Format("{0:000}", group) + formatted;
				}
				else
				{
					formatted = string.Format("{0:000}", group) + "," + formatted;
				}
				remaining /= 1000;
				hasGroup = true;
			}
			else if (groupSize > 1)
			{
				int group = remaining % 100;
				if (!hasGroup)
				{
					formatted = string.Format("{0:00}", group) + formatted;
				}
				else
				{
					formatted = string.Format("{0:00}", group) + "," + formatted;
				}
				remaining /= 1000;
				hasGroup = true;
			}
			else if (groupSize > 0)
			{
				int group = remaining % 10;
				if (!hasGroup)
				{
					formatted = string.Format("{0:0}", group) + formatted;
				}
				else
				{
					formatted = string.Format("{0:0}", group) + "," + formatted;
				}
				remaining /= 1000;
				hasGroup = true;
			}
		}
		number.text = formatted;
		// Walks the sprites leftwards from the last one, colouring one per significant digit and a
		// comma after every third. For "0,012,345", sprites 8 to 3 ("12,345") turn cream and "0,0"
		// stays grey. For 0 the loop never runs and only the last "0" is cream.
		int spriteIndex = number.textSprites.Count - 1;
		int digitCount = 0;
		int remainingDigits = currentcash;
		number.setColorForAllLetters(new Color(0.15f, 0.15f, 0.15f));
		number.textSpriteAtIndex(spriteIndex).color = GlobalScript.creamColor;
		while (remainingDigits > 0)
		{
			number.textSpriteAtIndex(spriteIndex--).color = GlobalScript.creamColor;
			digitCount++;
			remainingDigits /= 10;
			if (digitCount % 3 == 0 && remainingDigits > 0)
			{
				number.textSpriteAtIndex(spriteIndex--).color = GlobalScript.creamColor;
			}
		}
	}
	/// <summary>
	/// Saves both totals under keys built from the player id; for example, id "p1" gives "p1Cash"
	/// and "p1Coin".
	/// </summary>
	public void savedata()
	{
		AppPrefsNew.SetInt(GlobalScript.playerId + "Cash", GlobalScript.Cash);
		AppPrefsNew.SetInt(GlobalScript.playerId + "Coin", GlobalScript.Coin);
	}
	/// <summary>
	/// Close path: writes the recorded toolkit flags back unless the SpeedUp screen is showing,
	/// brings the header back, clears the weapon flag on OffersPopUp, records the close in
	/// inappFalse, hides the loader and runs the hide animation. A sender named "cancel" goes to
	/// backPressed instead.
	/// </summary>
	private void buttonPressed(UIButton sender)
	{
		if (sender.Name == "backbutton")
		{
			if (!(SpeedUp.instance != null && SpeedUp.instance.gameObject.activeInHierarchy))
			{
				this.enableToolkitTouches();
			}
			if (UpperHeader.instance != null)
			{
				UpperHeader.instance.glowType.SetActive(true);
				UpperHeader.instance.gameObject.SetActive(true);
			}
			if (OffersPopUp.instance != null)
			{
				OffersPopUp.instance.weaponbutton = false;
			}
			this.inappFalse = true;
			if (LoaderIndicator.instance != null)
			{
				LoaderIndicator.HideLoader();
			}
			this.hideGameObject(true);
			return;
		}
		if (sender.Name == "cancel")
		{
			this.backPressed();
		}
	}
	/// <summary>
	/// Buys the coin pack whose tier (0–5) is in userData. It shows the loader and sets both
	/// toolkits' flags to true before passing the matching cashids entry to InApp.
	/// </summary>
	public void buttonPressedBuy(UIButton sender)
	{
		int index = (int)sender.userData;
		Debug.Log("value see  :" + index);
		LoaderIndicator.ShowLoader(0);
		this.Toolkit1.useOutsideTouchControl = true;
		this.commonToolkit.useOutsideTouchControl = true;
		InApp.instance.PurchaseProduct(this.cashids[index]);
	}
	/// <summary>
	/// Buys the gem pack whose tier (0–5) is in userData, using coinids, with the same loader and
	/// toolkit flag steps as buttonPressedBuy.
	/// </summary>
	public void buttonPressedBuy1(UIButton sender)
	{
		int index = (int)sender.userData;
		this.Toolkit1.useOutsideTouchControl = true;
		Debug.Log("value see  :" + index);
		LoaderIndicator.ShowLoader(0);
		this.Toolkit1.useOutsideTouchControl = true;
		this.commonToolkit.useOutsideTouchControl = true;
		InApp.instance.PurchaseProduct(this.coinids[index]);
	}
	/// <summary>
	/// Bundle purchase, where userData is the packIds index chosen by getOfferDetails. It marks
	/// OffersPopUp as clicked and sets the flags of its toolkits. It does the same for
	/// SalesIconClick when that object is active, and sets GlobalScript.purchasedFromInapp before
	/// the purchase call.
	/// </summary>
	public void buttonPressedBuyPack(UIButton sender)
	{
		int index = (int)sender.userData;
		Debug.Log(">> Pack value see  :" + index);
		Debug.Log(">> Pack to buy :" + index);
		if (OffersPopUp.instance != null)
		{
			Debug.Log("offerspop up click disabled****");
			OffersPopUp.instance.buttonClicked = true;
			OffersPopUp.instance.Toolkit1.useOutsideTouchControl = true;
			OffersPopUp.instance.commonToolkit.useOutsideTouchControl = true;
		}
		if (SalesIconClick.instance != null && SalesIconClick.instance.gameObject.activeSelf)
		{
			SalesIconClick.instance.Toolkit1.useOutsideTouchControl = true;
			SalesIconClick.instance.commonToolkit.useOutsideTouchControl = true;
		}
		GlobalScript.purchasedFromInapp = true;
		LoaderIndicator.ShowLoader(0);
		this.Toolkit1.useOutsideTouchControl = true;
		this.commonToolkit.useOutsideTouchControl = true;
		InApp.instance.PurchaseProduct(this.packIds[index]);
	}
	/// <summary>
	/// Finds the first row whose product id equals productId and reports that row's price and
	/// currency to FacebookManager, plus an "InAppPurchased" event to PBFireBaseAnalytics. An id
	/// that matches no row logs nothing. Column 2 of the matched row must parse as a float.
	/// </summary>
	public void logPurchaseEvent(string productId)
	{
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		int productIndex = -1;
		for (int i = 0; i < this.inAppDataList.Count; i++)
		{
			if (productId.Equals(this.inAppDataList[i][0]))
			{
				productIndex = i;
				break;
			}
		}
		dictionary["ProductId"] = productId;
		if (productIndex != -1)
		{
			FacebookManager.instance.LogPurchaseEvent(float.Parse(this.inAppDataList[productIndex][2]), this.inAppDataList[productIndex][4], dictionary);
			PBFireBaseAnalytics.Instance.LogEvent("InAppPurchased", "ProductId", productId);
		}
		dictionary = null;
	}
	/// <summary>
	/// Static, so it can be called without an instance; it spawns the Notification prefab from
	/// Resources and shows a failure popup.
	/// </summary>
	public static void purchaseFailed()
	{
		GameObject notification = UnityEngine.Object.Instantiate(Resources.Load("Notification")) as GameObject;
		notification.GetComponent<NotificationScreenScript>().infoPopup("FAILURE", "Server Denied Transaction: Transaction ID Incorrect!", null);
	}
	/// <summary>
	/// Static counterpart for a cancelled purchase, showing a popup with the "CANCELLED" title.
	/// </summary>
	public static void purchaseCancelled()
	{
		GameObject notification = UnityEngine.Object.Instantiate(Resources.Load("Notification")) as GameObject;
		notification.GetComponent<NotificationScreenScript>().infoPopup("CANCELLED", "Server Denied Transaction: Verification Failed!", null);
	}
	/// <summary>
	/// Entry point for both showing (false) and hiding (true). It always sets the scale to 0.4 and
	/// activates the object before starting Animate, so the show path grows from 0.4 and the hide
	/// path, which resets to 1, shrinks back down. When the SpeedUp screen is active, it first sets
	/// inappCalled on the current instance.
	/// </summary>
	public void hideGameObject(bool hide)
	{
		if (SpeedUp.instance != null && SpeedUp.instance.gameObject.activeSelf)
		{
			InAppPurchases.instance.inappCalled = true;
		}
		base.gameObject.transform.localScale = Vector3.one * 0.4f;
		base.gameObject.SetActive(true);
		base.StartCoroutine(this.Animate(hide));
	}
	/// <summary>
	/// Coroutine behind hideGameObject. It sets header and SpeedUp toolkit flags, animates the
	/// scale, refreshes the counters when showing, and finally sets the object's active state and
	/// this screen's two toolkit flags from hide.
	/// </summary>
	private IEnumerator Animate(bool hide)
	{
		float scale = base.gameObject.transform.localScale.x;
		if (hide)
		{
			if (UpperHeader.instance != null)
			{
				UpperHeader.instance.buttonToolkit.useOutsideTouchControl = false;
			}
			if (SpeedUp.instance != null && SpeedUp.instance.gameObject.activeInHierarchy)
			{
				UpperHeader.instance.buttonToolkit.useOutsideTouchControl = true;
				SpeedUp.instance.buttonToolkit.useOutsideTouchControl = false;
			}
			scale = 1f;
			// Shrinks by 5 units per second until the scale is within four frames' steps of 0.4.
			// At 0.02 seconds per frame, it drops 0.1 per step from 1 and stops at 0.4 after six
			// steps.
			while (scale > 0.4f + Time.deltaTime * 4f)
			{
				scale -= Time.deltaTime * 5f;
				base.gameObject.transform.localScale = Vector3.one * scale;
				yield return new WaitForSeconds(Time.deltaTime);
			}
		}
		if (!hide)
		{
			if (UpperHeader.instance != null)
			{
				UpperHeader.instance.buttonToolkit.useOutsideTouchControl = true;
			}
			// Records UpperHeader.menuFlowScreen when the screen opens.
			this.prevScreen = UpperHeader.menuFlowScreen;
			yield return new WaitForSeconds(Time.deltaTime / 5f);
			// Grows by 4 units per second from 0.4. At 0.02 seconds per frame it takes seven steps
			// to reach 0.96, then the scale is set to exactly 1.
			while (scale < 1f - Time.deltaTime * 4f)
			{
				scale += Time.deltaTime * 4f;
				base.gameObject.transform.localScale = Vector3.one * scale;
				yield return new WaitForSeconds(Time.deltaTime);
			}
			base.gameObject.transform.localScale = Vector3.one;
			// Shows the stored totals without animation once fully open.
			this.cashPackName.text = string.Format("{0:N0}", this.cash);
			this.goldPackName.text = string.Format("{0:N0}", this.coins);
			if (UpperHeader.instance != null)
			{
				UpperHeader.instance.glowType.SetActive(false);
			}
			// Records and sets every toolkit's flag to true; the lines after this block set
			// Toolkit1 and commonToolkit back to false, because hide is false, so only this
			// screen's two toolkits end false.
			this.disableToolkitTouches();
		}
		// Final state: hidden means inactive with both flags true; shown means active with both
		// flags false.
		base.gameObject.SetActive(!hide);
		this.Toolkit1.useOutsideTouchControl = hide;
		this.commonToolkit.useOutsideTouchControl = hide;
		yield break;
	}
	/// <summary>
	/// Same close steps as the close button, without touching OffersPopUp or the loader.
	/// </summary>
	public void backPressed()
	{
		if (!(SpeedUp.instance != null && SpeedUp.instance.gameObject.activeInHierarchy))
		{
			this.enableToolkitTouches();
		}
		if (UpperHeader.instance != null)
		{
			UpperHeader.instance.glowType.SetActive(true);
			UpperHeader.instance.gameObject.SetActive(true);
		}
		this.inappFalse = true;
		this.hideGameObject(true);
	}
	/// <summary>
	/// Drops the rows and the static reference, and gives back the depth slot Start took from
	/// popupcount, never letting it go below 0.
	/// </summary>
	private void OnDestroy()
	{
		this.inAppDataList = null;
		InAppPurchases.instance = null;
		if (NotificationScreenScript.popupcount > 0)
		{
			NotificationScreenScript.popupcount--;
		}
	}
	/// <summary>
	/// Keeps only the digits and parses them; "INR 1,500" gives 1500. A string with no digits makes
	/// int.Parse throw FormatException, and more digits than an int can hold throw
	/// OverflowException.
	/// </summary>
	private int RemoveTextFromString(string text)
	{
		string input = Regex.Replace(text, "[^0-9]", string.Empty);
		return int.Parse(input);
	}
}
