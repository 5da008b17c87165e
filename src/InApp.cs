/*
 * Runs in-app purchases as a single persistent object. Start wires the Prime31 Google billing and
 * Play Games events, and billing support or sign-in leads to RequestProductData, which stores the
 * sorted catalog in Constant.productList. PurchaseProduct records the chosen id in actualProductID
 * and starts a consumable purchase. When Google reports a purchase awaiting verification,
 * OnAwaitingVerification posts it to the game server through the SendReceiptToServer coroutine. A
 * "yes" reply consumes the product and grants the reward that IncrementCoins derives from
 * actualProductID, so that field must still hold the bought id when the reply arrives.
 */
using UnityEngine;
using System.Collections;
using Prime31;
using System;
using System.Collections.Generic;
using Firebase.Analytics;
using Firebase;

public class InApp : MonoBehaviour
{
	/// <summary>
	/// Set by the first Start to run; any later copy of this component destroys its own GameObject.
	/// </summary>
	public static InApp instance;

	/// <summary>
	/// Becomes true once a product list has come back, so a later sign-in asks for the list again.
	/// </summary>
	public bool inappDataRecieved;

	string[] androidSkus;
	string[] iosProductIds;

	/// <summary>
	/// Filled by the inventory query callback and read on Play Games sign-in to replay purchases
	/// that were never consumed.
	/// </summary>
	private List<GooglePurchase> androidPurchases;

	/// <summary>
	/// Zero-based index taken from the id's last character, for example "arrowforce_coins3" gives 3
	/// - 1 = 2; it is reset to -1 after every server reply.
	/// </summary>
	public int purchasedProductId=-1;
	/// <summary>
	/// The store id passed to PurchaseProduct; read after verification to consume and reward that
	/// product.
	/// </summary>
	private string actualProductID;

	// Use this for initialization
	void Start ()
	{
		// Stops at the first check so a duplicate never overwrites the instance or registers its
		// event handlers a second time.
		if (instance != null) {
			Destroy (this.gameObject);
			return; 
		}
		instance = this;
		inappDataRecieved = false;
		DontDestroyOnLoad (this.gameObject);

		// The same ids are sent for both platforms; IncrementCoins reads the last character of an
		// id as a digit and looks for "coins" or "gems" in it.
		androidSkus = new string[] { "arrowforce_coins1", "arrowforce_coins2", "arrowforce_coins3", "arrowforce_coins4", "arrowforce_coins5","arrowforce_coins6", "arrowforce_gems1", "arrowforce_gems2","arrowforce_gems3","arrowforce_gems4","arrowforce_gems5","arrowforce_gems6","arrowforce_packs1_1","arrowforce_packs1_2","arrowforce_packs1_3","arrowforce_packs2_1","arrowforce_packs2_2","arrowforce_packs2_3","arrowforce_packs3_1","arrowforce_packs3_2","arrowforce_packs3_3","arrowforce_packs4_1","arrowforce_packs4_2","arrowforce_packs4_3","arrowforce_packs5_1"};

		iosProductIds = new string[] { "arrowforce_coins1", "arrowforce_coins2", "arrowforce_coins3", "arrowforce_coins4", "arrowforce_coins5","arrowforce_coins6", "arrowforce_gems1", "arrowforce_gems2","arrowforce_gems3","arrowforce_gems4","arrowforce_gems5","arrowforce_gems6","arrowforce_packs1_1","arrowforce_packs1_2","arrowforce_packs1_3","arrowforce_packs2_1","arrowforce_packs2_2","arrowforce_packs2_3","arrowforce_packs3_1","arrowforce_packs3_2","arrowforce_packs3_3","arrowforce_packs4_1","arrowforce_packs4_2","arrowforce_packs4_3","arrowforce_packs5_1"};

		androidPurchases = new List<GooglePurchase>();
 
		IAP.init( "YOUR_GOOGLE_PLAY_PUBLIC_KEY" );
		GoogleIAB.setAutoVerifySignatures (false);

		// Purchases awaiting verification go to the server rather than being checked on the
		// device.
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += OnAwaitingVerification;
		GoogleIABManager.purchaseSucceededEvent += ((purchase)=>{
			Debug.Log("Purchase Succeeded ? "+purchase.purchaseState);
		});
		GoogleIABManager.consumePurchaseSucceededEvent += OnFinishPurchaseAndConsumption;
		GoogleIABManager.billingSupportedEvent += OnBillingSupported;
		// Keeps only the latest inventory; the sku list from the query is ignored.
		GoogleIABManager.queryInventorySucceededEvent += ((purchases, skus) => {
			androidPurchases = purchases;
		});
		GPGManager.authenticationSucceededEvent += OnGooglePlayLogInSucceed;
	}

	void OnGooglePlayLogInSucceed (string data)
	{
		// Each receipt still in the Purchased state is sent for server verification again.
		foreach(GooglePurchase receipt in androidPurchases) {
			if(receipt.purchaseState==GooglePurchase.GooglePurchaseState.Purchased) {
				purchasedProductId = int.Parse (receipt.productId.Substring (receipt.productId.Length - 1))-1;  
				OnAwaitingVerification (receipt.originalJson, receipt.signature);
			}
		}
		if (inappDataRecieved) {
			RequestProductData ();
		}

	}
	void OnBillingSupported()
	{
		RequestProductData();
	}
	public void RequestProductData()
	{
		GoogleIABManager.queryInventoryFailedEvent += ((erro) => Debug.Log ("Product List Request Failed " + erro));

		// The callback replaces Constant.productList with the list returned for this request.
		IAP.requestProductData( iosProductIds, androidSkus, productList =>
                                 {
                                 	Debug.Log ("Product list received size" + productList.Count);
									inappDataRecieved = true;
									Constant.productList = productList;
									// Sorts by productId with ordinal string order, null ids
									// first. Because "arrowforce_coins" sorts before
									// "arrowforce_gems", which sorts before "arrowforce_packs",
									// the list keeps the group order of the arrays.
									Constant.productList.Sort(delegate(IAPProduct x, IAPProduct y) {
										if (x.productId == null && y.productId == null) return 0;
										else if (x.productId == null) return -1;
										else if (y.productId == null) return 1;
										else return x.productId.CompareTo(y.productId);
									});
									Debug.Log (">> after sorting <<");
									for (int i = 0; i < Constant.productList.Count; i++) {
										Debug.Log ("ID :: "+Constant.productList[i].productId);
										Debug.Log ("Title :: "+Constant.productList[i].title);
										Debug.Log ("Desc :: "+Constant.productList[i].description);
									}
								} );
	}

	public void PurchaseProduct(string productId)
	{
		Debug.Log(">>> Requesting to BUY: "+productId);

		actualProductID = productId;
		// For "arrowforce_packs2_3" this takes '3' and stores 2.
		purchasedProductId = int.Parse (productId.Substring (productId.Length - 1))-1;
		// Both outcomes hide the loader and turn off outside-touch control on the store panels.
		// OffersPopUp and SalesIconClick are touched only when their instances exist, and the
		// latter only while active.
		IAP.purchaseConsumableProduct( productId, (didSucceed, error ) => {
			Debug.Log(">>> Requesting IAP.purchaseConsumableProduct: "+didSucceed);
			if (didSucceed) {
				Debug.Log (">>> purchase succeeded ");
				LoaderIndicator.HideLoader ();
				InAppPurchases.instance.Toolkit1.useOutsideTouchControl = false; 
				InAppPurchases.instance.commonToolkit.useOutsideTouchControl = false;  
				if (OffersPopUp.instance != null) {
					OffersPopUp.instance.buttonClicked = false;
					OffersPopUp.instance.Toolkit1.useOutsideTouchControl = false; 
					OffersPopUp.instance.commonToolkit.useOutsideTouchControl = false; 
				} 
				if (SalesIconClick.instance != null && SalesIconClick.instance.gameObject.activeSelf) {
					SalesIconClick.instance.Toolkit1.useOutsideTouchControl = false; 
					SalesIconClick.instance.commonToolkit.useOutsideTouchControl = false;  
				} 
			}
			if (!didSucceed) {
				Debug.Log (">>> purchase error: "+error);
				LoaderIndicator.HideLoader ();
				InAppPurchases.instance.Toolkit1.useOutsideTouchControl = false;
				InAppPurchases.instance.commonToolkit.useOutsideTouchControl = false;  
				if (OffersPopUp.instance != null) {
					OffersPopUp.instance.buttonClicked = false;
					OffersPopUp.instance.Toolkit1.useOutsideTouchControl = false; 
					OffersPopUp.instance.commonToolkit.useOutsideTouchControl = false;
				}
				if (SalesIconClick.instance != null && SalesIconClick.instance.gameObject.activeSelf) {
					SalesIconClick.instance.Toolkit1.useOutsideTouchControl = false; 
					SalesIconClick.instance.commonToolkit.useOutsideTouchControl = false;
				}
			} 
		});	
		// Shows the loader while the store flow is pending; the purchase callback hides it.
		LoaderIndicator.ShowLoader (0);
	}
	void OnPurchaseCancelled(string str)
	{
		LoaderIndicator.HideLoader ();
		InAppPurchases.instance.Toolkit1.useOutsideTouchControl = false;
		InAppPurchases.instance.commonToolkit.useOutsideTouchControl = false;
	}
	void OnAwaitingVerification( string purchaseData, string signature )
	{
		WWWForm form = new WWWForm();
		form.AddField("purchaseData", purchaseData);
		Debug.Log (">> purchaseData: "+ purchaseData);
		form.AddField("signature", signature);
		Debug.Log (">> signature: "+ signature);
		// The device id is read from stored preferences, or is empty when none is saved.
		form.AddField(SDF.deviceId,AppPrefsNew.GetString("UID",string.Empty));
		// The order id is built from a fixed prefix and the current short time, not from the
		// receipt.
		form.AddField ("orderId", "defaultOrderID" + System.DateTime.Now.ToShortTimeString ());
		form.AddField(SDF.isAndroid,1);

		StartCoroutine (SendReceiptToServer (form));
	}


	void OnFinishPurchaseAndConsumption(GooglePurchase purchase)
	{

	}

	IEnumerator SendReceiptToServer(WWWForm form)
	{
		// Posts the form and waits for the reply; a transport error only logs and skips every
		// status branch below.
		WWW data =  new WWW(ServerUrls.url_inAppPurchaseURL, form);
		yield return data; 
		if(!string.IsNullOrEmpty(data.error))
		{
			errorVerifyReceipt(data);
		}
		else
		{
			LoaderIndicator.HideLoader ();
			// Outside-touch control on Toolkit1 is cleared only while the InAppPurchases object is
			// active.
			if(InAppPurchases.instance.Toolkit1.useOutsideTouchControl)
			{
				if(InAppPurchases.instance.gameObject.activeSelf)
					InAppPurchases.instance.Toolkit1.useOutsideTouchControl = false;
			} 
			// The reply must hold a "data" object with a "status" string.
			Dictionary<string,object> jsonResp = data.text.dictionaryFromJson ();
			Dictionary<string,object> dictResp = jsonResp["data"] as Dictionary<string,object>;
			// Only "yes" consumes the product and grants the reward. "no" and
			// "transactionIdNotCorrect" call the cancel and fail handlers, and "alreadyPurchased"
			// only logs.
			if(dictResp["status"].Equals("yes")) {				  
				Prime31.GoogleIAB.consumeProduct(actualProductID);
				IncrementCoins();
				InAppPurchases.instance.logPurchaseEvent(actualProductID);  
			} else if(dictResp["status"].Equals("no")) {
				Debug.Log (">>> Server Denied Transaction: Verification Failed");
				InAppPurchases.purchaseCancelled ();
			}else if (dictResp ["status"].Equals ("transactionIdNotCorrect")) {
				Debug.Log (">>> Server Denied Transaction: Transaction ID incorrect");
				InAppPurchases.purchaseFailed ();
			}else if(dictResp["status"].Equals("alreadyPurchased"))
			{
				Debug.Log(">>> Transaction: alreadyPurchased, iOS...");
			} 
			purchasedProductId = -1;
		} 
		data.Dispose ();
		data = null;
	}
	void errorVerifyReceipt(WWW data)
	{
		Debug.Log ("ERROR!!!!!" + data.error);
	}

	void IncrementCoins()
	{	
		Debug.Log("purchased done!! give some credits...");
		string mId = actualProductID;
		// Reads one digit, so "arrowforce_gems4" gives 4 and index 3 into coinvalue.
		int rewardValue = int.Parse( mId.Substring (mId.Length - 1, 1));

		Debug.Log ("Index purchased: " + rewardValue);
		// The gems branch adds to Coin, while the coins branch adds to Cash.
		if (mId.Contains ("coins")) {
			GlobalScript.Cash += InAppPurchases.cashvalue [rewardValue-1];
		} else if (mId.Contains ("gems")) {
			GlobalScript.Coin += InAppPurchases.coinvalue [rewardValue-1];
		} else {
			// Pack ids add the amounts held in GlobalScript.c and GlobalScript.g and use no index.
			GlobalScript.Cash += GlobalScript.c;
			GlobalScript.Coin += GlobalScript.g;

			// When pkId is 4 or lower, the pack purchase also applies the upgrade that the buy
			// button triggers.
			if (GlobalScript.pkId <= 4) {
				StoreItemsLanlerio.instance.upgradeButtonPressed (InAppPurchases.instance.buyButton);
			}
		}
		// Saves at once so the granted amounts persist before the success flag is set.
		GlobalScript.savedata(false);
		GlobalScript.purchaseSuccessful = true;
	}
	void Update()
	{
	}

}
