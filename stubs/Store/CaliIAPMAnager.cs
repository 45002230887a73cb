// Stand-in for the in-app billing plug-in: CaliIAPMAnager, the store. It answers unpaid: every purchase comes
// back to its delegate as failed and a restore restores nothing. The products it hands back are the ones the
// host registered in Products (none by default). Only a test's own call to AnswerPaid marks a product paid.
using System.Collections.Generic;
using UnityEngine;

public static class CaliIAPMAnager
{
	public delegate void RequestProductsDelegate(List<IAPProduct> productList);
	public delegate void PurchaseDelegate(string productId, bool success, string error);
	public delegate void RestoreCompletedDelegate(string productId);

	// 0 not started, 1 started, 2 products received, -1 no products (the game sets 2 and -1).
	public static int isInit = 0;
	public static RequestProductsDelegate mRequestProductsDelegate;
	public static PurchaseDelegate mPurchaseConsumibleDelegate;
	public static PurchaseDelegate mPurchaseNonConsumibleDelegate;
	public static RestoreCompletedDelegate mRestoreCompleted;

	// The store's catalogue, filled by the host or a test.
	public static List<IAPProduct> Products = new List<IAPProduct>();

	public static void Init()
	{
		Debug.Log("Store: Init");
		isInit = 1;
	}

	public static void RequestProducts()
	{
		Debug.Log("Store: RequestProducts (" + Products.Count + " registered)");
		if (mRequestProductsDelegate != null) mRequestProductsDelegate(new List<IAPProduct>(Products));
	}

	public static void PurchaseConsumible(string productId)
	{
		Debug.Log("Store: PurchaseConsumible " + productId + " (not paid)");
		if (mPurchaseConsumibleDelegate != null) mPurchaseConsumibleDelegate(productId, false, "not paid");
	}

	public static void PurchaseNonConsumible(string productId)
	{
		Debug.Log("Store: PurchaseNonConsumible " + productId + " (not paid)");
		if (mPurchaseNonConsumibleDelegate != null) mPurchaseNonConsumibleDelegate(productId, false, "not paid");
	}

	public static void RestorePurchases()
	{
		Debug.Log("Store: RestorePurchases (nothing to restore)");
	}

	// For tests only: the store answering a purchase of productId as paid. Nothing in the game calls it.
	public static void AnswerPaid(string productId, bool consumible)
	{
		Debug.Log("Store: " + productId + " answered as paid by a test");
		PurchaseDelegate answer = consumible ? mPurchaseConsumibleDelegate : mPurchaseNonConsumibleDelegate;
		if (answer != null) answer(productId, true, string.Empty);
	}
}
