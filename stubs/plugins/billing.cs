// Stand-in for the Android plug-in's billing (Google Play in-app purchases), which is not here and
// is not rebuilt: the store is set up and lists the products added, and every purchase answers
// unpaid. Nothing in this file can make a purchase succeed.
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchaseTemplate
{
	public string SKU;
}

public class GoogleProductTemplate
{
	public string SKU;
	public string title;
}

/// <summary>
/// A store answer: response 0 is success, anything else a refusal with its message.
/// </summary>
public class BillingResult
{
	public int response;
	public string message;
	public GooglePurchaseTemplate purchase;

	public BillingResult(int response, string message, GooglePurchaseTemplate purchase)
	{
		this.response = response;
		this.message = message;
		this.purchase = purchase;
	}

	public bool isSuccess { get { return response == 0; } }
}

public class AndroidInventory
{
	public List<GoogleProductTemplate> products = new List<GoogleProductTemplate>();
	List<string> purchased = new List<string>();

	public bool IsProductPurchased(string sku) { return purchased.Contains(sku); }
}

public class AndroidInAppPurchaseManager : SA_Singleton<AndroidInAppPurchaseManager>
{
	public AndroidInventory inventory = new AndroidInventory();
	List<string> skus = new List<string>();

	public void addProduct(string sku) { skus.Add(sku); }

	public void loadStore()
	{
		Debug.Log("Billing: store set up");
		dispatch("on_billing_setup_finished", new BillingResult(0, "Setup successful", null));
	}

	public void retrieveProducDetails()
	{
		inventory.products.Clear();
		foreach(string sku in skus) inventory.products.Add(new GoogleProductTemplate { SKU = sku, title = sku });
		dispatch("on_retrieve_produc_finished", new BillingResult(0, "Products loaded", null));
	}

	/// <summary>
	/// Always unpaid: the purchase comes back refused.
	/// </summary>
	public void purchase(string sku)
	{
		Debug.Log("Billing: purchase of " + sku + " asked, not paid");
		dispatch("on_product_purchased", new BillingResult(1, "User canceled", new GooglePurchaseTemplate { SKU = sku }));
	}

	public void consume(string sku)
	{
		GooglePurchaseTemplate p = new GooglePurchaseTemplate { SKU = sku };
		dispatch("on_product_consumed", inventory.IsProductPurchased(sku) ? new BillingResult(0, "Consumed", p) : new BillingResult(8, "Item not owned", p));
	}
}

public static class AndroidMessage
{
	public static void Create(string title, string message) { Debug.Log("[message] " + title + ": " + message); }
}
