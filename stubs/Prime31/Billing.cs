// Stands in for Prime31's billing plugins (IAP, GoogleIAB, GoogleIABManager, GooglePurchase,
// IAPProduct). No store is reached: billing is supported, the product query lists the asked products
// with no price (the store's catalogue is not here), and a purchase stays unpaid, each answered on the
// next frame as a store would. Only a test's own call (IAP.testPurchase) makes one paid.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
	public class IAPProduct
	{
		public string productId;
		public string title;
		public string price;
		public string description;
		public string currencyCode;
	}

	public class GooglePurchase
	{
		public enum GooglePurchaseState
		{
			Purchased,
			Canceled,
			Refunded
		}

		public string productId;
		public string originalJson;
		public string signature;
		public GooglePurchaseState purchaseState;
	}

	public class GoogleSkuInfo
	{
	}

	public static class GoogleIABManager
	{
		public static event Action billingSupportedEvent;
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;
		public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<GooglePurchase> consumePurchaseSucceededEvent;

		internal static void BillingSupported()
		{
			if (billingSupportedEvent != null)
			{
				billingSupportedEvent();
			}
		}

		internal static void PurchaseSucceeded(GooglePurchase purchase)
		{
			if (purchaseCompleteAwaitingVerificationEvent != null)
			{
				purchaseCompleteAwaitingVerificationEvent(purchase.originalJson, purchase.signature);
			}
			if (purchaseSucceededEvent != null)
			{
				purchaseSucceededEvent(purchase);
			}
		}

		internal static void ConsumeSucceeded(GooglePurchase purchase)
		{
			if (consumePurchaseSucceededEvent != null)
			{
				consumePurchaseSucceededEvent(purchase);
			}
		}
	}

	public static class GoogleIAB
	{
		static bool autoVerifySignatures = true;
		internal static readonly List<GooglePurchase> owned = new List<GooglePurchase>();

		public static void setAutoVerifySignatures(bool shouldVerify)
		{
			autoVerifySignatures = shouldVerify;
		}

		public static void consumeProduct(string sku)
		{
			GooglePurchase purchase = owned.Find(p => p.productId == sku);
			if (purchase != null)
			{
				owned.Remove(purchase);
				IAP.Later(() => GoogleIABManager.ConsumeSucceeded(purchase));
			}
		}
	}

	public static class IAP
	{
		// The products a test has paid for; nothing else is ever paid.
		static readonly HashSet<string> paid = new HashSet<string>();

		public static void testPurchase(string productId)
		{
			paid.Add(productId);
		}

		public static void init(string androidPublicKey)
		{
			Later(GoogleIABManager.BillingSupported);
		}

		// each price in the store's form, a two-letter symbol before the amount
		public static void requestProductData(string[] iosProductIdentifiers, string[] androidSkus, Action<List<IAPProduct>> completionHandler)
		{
			Later(() => completionHandler(Array.ConvertAll(androidSkus, sku => new IAPProduct { productId = sku, title = sku, description = sku, price = "Rs0.00", currencyCode = "INR" }).ToList()));
		}

		public static void purchaseConsumableProduct(string productId, Action<bool, string> completion)
		{
			bool didSucceed = paid.Remove(productId);
			Later(() =>
			{
				if (didSucceed)
				{
					GooglePurchase purchase = new GooglePurchase { productId = productId, purchaseState = GooglePurchase.GooglePurchaseState.Purchased, originalJson = "{\"productId\":\"" + productId + "\"}", signature = string.Empty };
					GoogleIAB.owned.Add(purchase);
					GoogleIABManager.PurchaseSucceeded(purchase);
					completion(true, null);
				}
				else
				{
					completion(false, "Billing service unavailable");
				}
			});
		}

		internal static void Later(Action action)
		{
			Action<int> once = null;
			once = frame =>
			{
				Host.FrameStarting -= once;
				action();
			};
			Host.FrameStarting += once;
		}
	}
}
