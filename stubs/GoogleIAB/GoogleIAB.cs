// Plain stand-in for the Prime31 Google Play In-App Billing plug-in: a store that lists only what a test lists and takes payment only where a test marked it paid; events come on a later frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GoogleIAB
{
	public static readonly List<string> Calls = new List<string>();
	static readonly List<GoogleSkuInfo> listed = new List<GoogleSkuInfo>();
	static readonly List<string> payments = new List<string>();
	static readonly List<GooglePurchase> owned = new List<GooglePurchase>();
	const int PurchaseFrames = 30;

	static GoogleIAB()
	{
		Host.Resetting += delegate {
			Calls.Clear();
			listed.Clear();
			payments.Clear();
			owned.Clear();
		};
	}

	public static void ListProduct(string productId, string price)
	{
		listed.Add(new GoogleSkuInfo(productId, price));
	}

	public static void MarkPaid(string productId)
	{
		payments.Add(productId);
	}

	public static void enableLogging(bool shouldEnable)
	{
		Calls.Add("enableLogging " + shouldEnable);
	}

	/// <summary>
	/// Always reports billing as supported and ignores the key. The real plug-in binds to the Play
	/// billing service and can raise billingNotSupportedEvent.
	/// </summary>
	public static void init(string publicKey)
	{
		Calls.Add("init");
		Host.Later(delegate { GoogleIABManager.billingSupportedEvent?.Invoke(); });
	}

	public static void queryInventory(string[] skus)
	{
		Calls.Add("queryInventory " + string.Join(",", skus));
		bool online = Host.Online;
		Host.Later(delegate {
			if (!online)
				GoogleIABManager.queryInventoryFailedEvent?.Invoke("Error refreshing inventory: no connection");
			else
				GoogleIABManager.queryInventorySucceededEvent?.Invoke(owned.FindAll(p => Array.IndexOf(skus, p.productId) >= 0), listed.FindAll(s => Array.IndexOf(skus, s.productId) >= 0));
		});
	}

	/// <summary>
	/// Settles the purchase from the paid marks a test has set. The real plug-in opens the Google
	/// Play purchase dialog.
	/// </summary>
	public static void purchaseProduct(string sku)
	{
		Calls.Add("purchaseProduct " + sku);
		Host.Later(delegate {
			if (Owned(sku) != null)
				GoogleIABManager.purchaseFailedEvent?.Invoke("Item already owned: " + sku, 1);
			else if (!payments.Remove(sku))
				GoogleIABManager.purchaseFailedEvent?.Invoke("Purchase failed: unpaid", 1);
			else
			{
				GooglePurchase purchase = new GooglePurchase(sku);
				owned.Add(purchase);
				GoogleIABManager.purchaseCompleteAwaitingVerificationEvent?.Invoke(string.Empty, string.Empty);
				GoogleIABManager.purchaseSucceededEvent?.Invoke(purchase);
			}
		}, PurchaseFrames);
	}

	public static void consumeProduct(string sku)
	{
		Calls.Add("consumeProduct " + sku);
		bool online = Host.Online;
		Host.Later(delegate {
			GooglePurchase purchase = Owned(sku);
			if (!online)
				GoogleIABManager.consumePurchaseFailedEvent?.Invoke("Consume failed: no connection");
			else if (purchase == null)
				GoogleIABManager.consumePurchaseFailedEvent?.Invoke("Consume failed: item not owned: " + sku);
			else
			{
				owned.Remove(purchase);
				GoogleIABManager.consumePurchaseSucceededEvent?.Invoke(purchase);
			}
		});
	}

	static GooglePurchase Owned(string productId)
	{
		return owned.Find(purchase => purchase.productId == productId);
	}
}
