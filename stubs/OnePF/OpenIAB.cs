// Stand-in for the OpenIAB billing plugin: billing answers unpaid (no purchase succeeds unless a test grants it)
using System;
using System.Collections.Generic;

#pragma warning disable CS0067 // events the game subscribes to that billing here never raises

namespace OnePF
{
	public enum OptionsVerifyMode { VERIFY_EVERYTHING = 0, VERIFY_SKIP = 1, VERIFY_ONLY_KNOWN = 2 }
	public enum SearchStrategy { INSTALLER = 0, BEST_FIT = 1, INSTALLER_THEN_BEST_FIT = 2 }

	public class Options
	{
		public OptionsVerifyMode verifyMode;
		public Dictionary<string, string> storeKeys;
		public SearchStrategy storeSearchStrategy;
	}

	public static class OpenIAB_Android
	{
		public const string STORE_GOOGLE = "com.google.play";
	}

	public class Purchase
	{
		public string Sku { get; internal set; }
		public override string ToString() { return "Purchase " + Sku; }
	}

	public class SkuDetails
	{
		public string Price { get; internal set; }
	}

	/// <summary>What the store reports: purchases granted and not yet consumed; no product details (no store).</summary>
	public class Inventory
	{
		readonly List<Purchase> mPurchases;
		internal Inventory(List<Purchase> purchases) { mPurchases = new List<Purchase>(purchases); }
		public Purchase GetPurchase(string sku) { return mPurchases.Find(p => p.Sku == sku); }
		public SkuDetails GetSkuDetails(string sku) { return null; }
		public override string ToString() { return "Inventory: " + mPurchases.Count + " purchases"; }
	}

	public static class OpenIABEventManager
	{
		public static event Action billingSupportedEvent;
		public static event Action<string> billingNotSupportedEvent;
		public static event Action<Inventory> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;
		public static event Action<Purchase> purchaseSucceededEvent;
		public static event Action<int, string> purchaseFailedEvent;
		public static event Action<Purchase> consumePurchaseSucceededEvent;
		public static event Action<string> consumePurchaseFailedEvent;
		public static event Action<string> transactionRestoredEvent;
		public static event Action restoreSucceededEvent;
		public static event Action<string> restoreFailedEvent;

		// The store answers from its own side, after the game has run a frame, as the plugin's messages arrive.
		static void Later(Action answer) { UnityEngine.Engine.NextFrame(() => UnityEngine.Engine.NextFrame(answer)); }
		internal static void BillingSupported() { Later(() => billingSupportedEvent?.Invoke()); }
		internal static void QueryInventorySucceeded(Inventory i) { Later(() => queryInventorySucceededEvent?.Invoke(i)); }
		internal static void PurchaseSucceeded(Purchase p) { Later(() => purchaseSucceededEvent?.Invoke(p)); }
		internal static void PurchaseFailed(int code, string message) { Later(() => purchaseFailedEvent?.Invoke(code, message)); }
		internal static void ConsumeSucceeded(Purchase p) { Later(() => consumePurchaseSucceededEvent?.Invoke(p)); }
		internal static void ConsumeFailed(string error) { Later(() => consumePurchaseFailedEvent?.Invoke(error)); }
		internal static void TransactionRestored(string sku) { Later(() => transactionRestoredEvent?.Invoke(sku)); }
		internal static void RestoreSucceeded() { Later(() => restoreSucceededEvent?.Invoke()); }
	}

	public static class OpenIAB
	{
		/// <summary>Result code of a purchase the user could not pay for.</summary>
		public const int BILLING_RESPONSE_RESULT_BILLING_UNAVAILABLE = 3;

		/// <summary>Test hook: when set to a sku, the next purchase of that sku succeeds, then it resets to null.</summary>
		public static string TestGrantSku;

		static readonly List<Purchase> sGranted = new List<Purchase>();

		public static void init(Options options) { OpenIABEventManager.BillingSupported(); }

		public static void queryInventory() { OpenIABEventManager.QueryInventorySucceeded(new Inventory(sGranted)); }
		public static void queryInventory(string[] skus) { OpenIABEventManager.QueryInventorySucceeded(new Inventory(sGranted.FindAll(p => Array.IndexOf(skus, p.Sku) >= 0))); }

		public static void purchaseProduct(string sku)
		{
			if (sku != null && sku == TestGrantSku)
			{
				TestGrantSku = null;
				var purchase = new Purchase { Sku = sku };
				sGranted.Add(purchase);
				OpenIABEventManager.PurchaseSucceeded(purchase);
				return;
			}
			OpenIABEventManager.PurchaseFailed(BILLING_RESPONSE_RESULT_BILLING_UNAVAILABLE, "Billing unavailable: no store on this device");
		}

		public static void consumeProduct(Purchase purchase)
		{
			if (sGranted.Remove(purchase)) OpenIABEventManager.ConsumeSucceeded(purchase);
			else OpenIABEventManager.ConsumeFailed("Consume failed: " + purchase + " was not purchased");
		}

		/// <summary>As a store holding the inventory: each owned purchase again (none unless a test granted one), then success.</summary>
		public static void restoreTransactions()
		{
			foreach (Purchase purchase in sGranted) OpenIABEventManager.TransactionRestored(purchase.Sku);
			OpenIABEventManager.RestoreSucceeded();
		}
	}
}
