/*
 * Tracks whether the remove-ads product has been bought and drives the Android in-app purchase
 * manager to sell it. The flag is kept in PlayerPrefs under "purchaseads" and cached in static
 * fields, so every instance shares it. Awake sets up billing only while the stored flag is 0. init
 * registers the product and its listeners and loads the store; the setup-finished event then
 * requests product details, and a successful reply sets _isInited and runs UpdateStoreData. A
 * click on the object starts a purchase, a successful purchase event stores 1, and Update then
 * hides the object.
 */
using UnionAssets.FLE;
using UnityEngine;

public class GooglePurchase : MonoBehaviour {
	public const string REMOVE_AD = "adsremove";
	/// <summary>
	/// Cached copy of the stored flag: 0 means not bought, and purchase_ads writes 1 on a
	/// successful purchase.
	/// </summary>
	public static int remove_ads=0;
	/// <summary>
	/// Keeps init to a single run per process, even when several instances reach Awake.
	/// </summary>
	private static bool ListnersAdded = false;
	private static bool _isInited = false;
	
	void OnMouseDown(){
		purchase (REMOVE_AD);
	}
	
	/// <summary>
	/// Saves the preference to disk before updating the cache, so the flag survives a restart.
	/// </summary>
	private static void purchase_ads(int num){
		PlayerPrefs.SetInt("purchaseads",num);
		PlayerPrefs.Save();
		remove_ads=num;
	}
	
	/// <summary>
	/// Missing key reads as 0; refreshes remove_ads as a side effect.
	/// </summary>
	public static int purchase_get(){
		remove_ads=PlayerPrefs.GetInt ("purchaseads",0);
		return remove_ads;
	}
	
	void Awake(){
		// When the flag is already set, billing is never started and Update hides the object on
		// its first frame.
		if(purchase_get()==0){
			init ();
		}
	}
	
	void Update(){
		if(remove_ads>0){
            gameObject.SetActive(false);
		}
	}

	public static void init() {
		if(ListnersAdded) {
			return;
		}
		
		// The product and all listeners are registered before loadStore, so the events it raises
		// find their handlers.
		AndroidInAppPurchaseManager.instance.addProduct(REMOVE_AD);
		AndroidInAppPurchaseManager.instance.addEventListener("on_product_purchased", OnProductPurchased);
		AndroidInAppPurchaseManager.instance.addEventListener("on_product_consumed", OnProductConsumed);
		AndroidInAppPurchaseManager.instance.addEventListener("on_billing_setup_finished", OnBillingConnected);
		
		AndroidInAppPurchaseManager.instance.loadStore();
		ListnersAdded = true;
	}
	
	public static void purchase(string SKU) {
		AndroidInAppPurchaseManager.instance.purchase(SKU);
	}
	
	public static void consume(string SKU) {
		AndroidInAppPurchaseManager.instance.consume(SKU);
	}
	
	public static bool isInited {
		get {
			return _isInited;
		}
	}
	
	
	
	
	/// <summary>
	/// Only the REMOVE_AD SKU changes state; any other SKU is ignored.
	/// </summary>
	private static void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase) {
		
		switch (purchase.SKU) {
		case REMOVE_AD:
			purchase_ads(1);
			break;
		}
	}
	
	private static void OnProcessingConsumeProduct(GooglePurchaseTemplate purchase) {
		switch (purchase.SKU) {
		case REMOVE_AD:
			break;
		}
	}
	
	private static void OnProductPurchased(CEvent e) {
		BillingResult result = e.data as BillingResult;
		
		
		if(result.isSuccess) {
			OnProcessingPurchasedProduct(result.purchase);
		} else {
			// On failure the player sees the response code and message; both outcomes are logged
			// below.
			AndroidMessage.Create("Product Purchase Failed", result.response.ToString() + " " + result.message);
		}
		
		Debug.Log("Purchased Responce: " + result.response.ToString() + " " + result.message);
	}
	
	private static void OnProductConsumed(CEvent e) {
		BillingResult result = e.data as BillingResult;
		
		
		if(result.isSuccess) {
			OnProcessingConsumeProduct(result.purchase);
		} else {
			AndroidMessage.Create("Product Cousume Failed", result.response.ToString() + " " + result.message);
		}
		
		Debug.Log("Cousume Responce: " + result.response.ToString() + " " + result.message);
		
	}
	
	
	private static void OnBillingConnected(CEvent e) { 
		
		BillingResult result = e.data as BillingResult;
		// Unsubscribes first, so a repeated setup event does not request product details a second
		// time.
		AndroidInAppPurchaseManager.instance.removeEventListener("on_billing_setup_finished", OnBillingConnected);
		
		
		// On failure the chain stops here and _isInited stays false.
		if(result.isSuccess) {
			//Store connection is Successful. Next we loading product and customer purchasing details
			AndroidInAppPurchaseManager.instance.addEventListener("on_retrieve_produc_finished", OnRetrieveProductsFinised);
			AndroidInAppPurchaseManager.instance.retrieveProducDetails();
		}
		
	}
	/// <summary>
	/// Runs once per request because it removes itself; only success sets _isInited.
	/// </summary>
	private static void OnRetrieveProductsFinised(CEvent e) {
		BillingResult result = e.data as BillingResult;
		AndroidInAppPurchaseManager.instance.removeEventListener("on_retrieve_produc_finished", OnRetrieveProductsFinised);
		
		if (result.isSuccess) {

			UpdateStoreData();
			_isInited = true;
			
		} else {
		}
	}
	
	
	private static void UpdateStoreData() {
		foreach (GoogleProductTemplate p in AndroidInAppPurchaseManager.instance.inventory.products)  {
			Debug.Log("Loaded product: " + p.title);
		}

		// When the inventory reports REMOVE_AD as owned, a consume is requested; the consumed
		// handler does not change the stored flag.
		if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased(REMOVE_AD)) {
			consume(REMOVE_AD);
		}
	}
}
