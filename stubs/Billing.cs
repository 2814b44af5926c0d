// Stand-ins for the Google Play billing plug-in (namespace Prime31) and the store's SKU list
// (IntegerInApps): billing is not rebuilt. Every purchase fails as unpaid; an inventory query finds no
// purchases, unless a test's own call to GoogleIAB.ownForTest has given it some.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
	public class GooglePurchase
	{
		public string productId;
		public override string ToString() => productId;
	}

	public class GoogleSkuInfo
	{
		public string productId;
		public override string ToString() => productId;
	}

	public static class GoogleIABManager
	{
		public static event Action<string, int> purchaseFailedEvent;
#pragma warning disable CS0067 // never raised: a query here always succeeds
		public static event Action<string> queryInventoryFailedEvent;
#pragma warning restore CS0067
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;

		internal static void PurchaseFailed(string error, int response) => purchaseFailedEvent?.Invoke(error, response);
		internal static void QuerySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) =>
			queryInventorySucceededEvent?.Invoke(purchases, skus);
	}

	public static class GoogleIAB
	{
		/// <summary>The response code of a purchase that nobody paid for.</summary>
		public const int BillingUnavailable = 3;
		static List<string> owned = new List<string>();

		/// <summary>For tests only: the products that the next queries find owned.</summary>
		public static void ownForTest(params string[] skus) { owned = skus.ToList(); }

		public static void init(string publicKey) { }

		public static void queryInventory(string[] skus) =>
			GoogleIABManager.QuerySucceeded(
				skus.Where(owned.Contains).Select(s => new GooglePurchase { productId = s }).ToList(),
				skus.Select(s => new GoogleSkuInfo { productId = s }).ToList());

		public static void purchaseProduct(string sku)
		{
			Debug.Log("billing " + sku + " refused: unpaid");
			GoogleIABManager.PurchaseFailed("unpaid", BillingUnavailable);
		}
	}

	public static class Utils
	{
		public static void logObject(object obj) =>
			Debug.Log(obj is System.Collections.IEnumerable items && !(obj is string)
				? "[" + string.Join(", ", items.Cast<object>()) + "]" : obj);
	}
}

/// <summary>The SKUs of the store's five products, in the order of its buttons.</summary>
public class IntegerInApps
{
	public static IntegerInApps Instance = new IntegerInApps();
	public string[] allSkus = {
		"com.norvatec.texastruckdrive.noads",
		"com.norvatec.texastruckdrive.minibox",
		"com.norvatec.texastruckdrive.toolbox",
		"com.norvatec.texastruckdrive.bagofcoins",
		"com.norvatec.texastruckdrive.heavybox" };
}
