// Stand-in for the Prime31 Google in-app billing plug-in (GoogleIAB, GoogleIABManager, GooglePurchase, GoogleSkuInfo).
// No store is reached and nothing is paid: a purchase fails unless a test's own call to
// GoogleIAB.simulatePaidPurchases(true) has set it to pay. Events are raised at once, on the caller's thread.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
#pragma warning disable 67 // no signature check is waited for here, so this one is never raised
	public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
#pragma warning restore 67
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	internal static void BillingSupported() { if (billingSupportedEvent != null) billingSupportedEvent(); }
	internal static void BillingNotSupported(string error) { if (billingNotSupportedEvent != null) billingNotSupportedEvent(error); }
	internal static void QueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) { if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(purchases, skus); }
	internal static void QueryInventoryFailed(string error) { if (queryInventoryFailedEvent != null) queryInventoryFailedEvent(error); }
	internal static void PurchaseSucceeded(GooglePurchase purchase) { if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase); }
	internal static void PurchaseFailed(string error, int response) { if (purchaseFailedEvent != null) purchaseFailedEvent(error, response); }
	internal static void ConsumePurchaseSucceeded(GooglePurchase purchase) { if (consumePurchaseSucceededEvent != null) consumePurchaseSucceededEvent(purchase); }
	internal static void ConsumePurchaseFailed(string error) { if (consumePurchaseFailedEvent != null) consumePurchaseFailedEvent(error); }
}

public class GooglePurchase
{
	public enum GooglePurchaseState
	{
		Purchased,
		Canceled,
		Refunded
	}

	/// <summary>
	/// Only three of the plug-in's purchase fields are kept here; Prime31's GooglePurchase also
	/// carries the order id, purchase token, signature, purchase time and original JSON.
	/// </summary>
	public string productId;
	public string developerPayload;
	public GooglePurchaseState purchaseState;

	public override string ToString()
	{
		return "<GooglePurchase> productId: " + productId + ", purchaseState: " + purchaseState + ", developerPayload: " + developerPayload;
	}
}

public class GoogleSkuInfo
{
	public string productId;
	public string price;

	public override string ToString()
	{
		return "<GoogleSkuInfo> productId: " + productId + ", price: " + price;
	}
}

public static class GoogleIAB
{
	// Google Play billing response codes.
	const int RESPONSE_USER_CANCELED = 1;
	const int RESPONSE_BILLING_UNAVAILABLE = 3;
	const int RESPONSE_ITEM_UNAVAILABLE = 4;
	const int RESPONSE_ITEM_ALREADY_OWNED = 7;

	// The store's catalogue: sku -> price as the store shows it. A test may change it.
	public static Dictionary<string, string> prices = new Dictionary<string, string>
	{
		{ "mdcoinpack1", "$0.99" }, { "mdcoinpack2", "$1.99" }, { "mdcoinpack3", "$4.99" }, { "mdcoinpack4", "$9.99" }, { "mdcoinpack5", "$19.99" },
		{ "mdsponsorpack1", "$0.99" }, { "mdsponsorpack2", "$2.99" }, { "mdlifemember", "$9.99" },
		{ "mbcoinpack1", "$0.99" }, { "mbcoinpack2", "$1.99" }, { "mbcoinpack3", "$4.99" }, { "mbcoinpack4", "$9.99" }, { "mbcoinpack5", "$19.99" },
		{ "mbsponsorpack1", "$0.99" }, { "mbsponsorpack2", "$2.99" }, { "mblifemember", "$9.99" }
	};

	// Purchases owned and not yet consumed. A test may clear it.
	public static List<GooglePurchase> ownedPurchases = new List<GooglePurchase>();

	public static bool autoVerifySignatures;
	static string publicKey;
	static bool paidPurchases;

	// Only a test's own call sets purchases to be paid.
	public static void simulatePaidPurchases(bool paid)
	{
		paidPurchases = paid;
	}

	public static void setAutoVerifySignatures(bool verify)
	{
		// In this stub the flag is only stored and no purchase signature is ever checked, while
		// the Prime31 plug-in uses it to decide whether to verify purchase signatures against the
		// public key.
		autoVerifySignatures = verify;
	}

	public static void init(string key)
	{
		publicKey = key;
		if (string.IsNullOrEmpty(key))
		{
			GoogleIABManager.BillingNotSupported("no public key given");
		}
		else
		{
			GoogleIABManager.BillingSupported();
		}
	}

	public static void queryInventory(string[] skus)
	{
		if (publicKey == null)
		{
			GoogleIABManager.QueryInventoryFailed("billing is not initialised");
			return;
		}
		List<GooglePurchase> purchases = new List<GooglePurchase>();
		List<GoogleSkuInfo> infos = new List<GoogleSkuInfo>();
		foreach (string sku in skus)
		{
			string price;
			if (prices.TryGetValue(sku, out price))
			{
				infos.Add(new GoogleSkuInfo { productId = sku, price = price });
			}
			GooglePurchase owned = FindOwned(sku);
			if (owned != null)
			{
				purchases.Add(owned);
			}
		}
		GoogleIABManager.QueryInventorySucceeded(purchases, infos);
	}

	public static void purchaseProduct(string sku)
	{
		purchaseProduct(sku, "");
	}

	public static void purchaseProduct(string sku, string developerPayload)
	{
		if (publicKey == null)
		{
			GoogleIABManager.PurchaseFailed("billing is not initialised", RESPONSE_BILLING_UNAVAILABLE);
		}
		else if (sku == null || !prices.ContainsKey(sku))
		{
			GoogleIABManager.PurchaseFailed("item unavailable: " + sku, RESPONSE_ITEM_UNAVAILABLE);
		}
		else if (FindOwned(sku) != null)
		{
			GoogleIABManager.PurchaseFailed("item already owned: " + sku, RESPONSE_ITEM_ALREADY_OWNED);
		}
		else if (!paidPurchases)
		{
			GoogleIABManager.PurchaseFailed("purchase not paid: " + sku, RESPONSE_USER_CANCELED);
		}
		else
		{
			GooglePurchase purchase = new GooglePurchase { productId = sku, developerPayload = developerPayload, purchaseState = GooglePurchase.GooglePurchaseState.Purchased };
			ownedPurchases.Add(purchase);
			GoogleIABManager.PurchaseSucceeded(purchase);
		}
	}

	public static void consumeProduct(string sku)
	{
		GooglePurchase owned = FindOwned(sku);
		if (owned == null)
		{
			GoogleIABManager.ConsumePurchaseFailed("item not owned: " + sku);
			return;
		}
		ownedPurchases.Remove(owned);
		GoogleIABManager.ConsumePurchaseSucceeded(owned);
	}

	static GooglePurchase FindOwned(string sku)
	{
		return ownedPurchases.Find(p => p.productId == sku);
	}
}
