// Stand-in for the Android native plug-in's Google Play billing: AndroidInAppPurchaseManager. The store
// answers unpaid: billing setup does not connect, the inventory is empty and a purchase ends as cancelled
// (-1005). Only a test sets TestBillingAvailable (nothing in the program does): then setup and product
// retrieval succeed, a purchase succeeds with a purchase made from its SKU and payload, and consume
// removes it from the inventory. Answers come at once, from inside the call.
using System;
using System.Collections.Generic;

public class AndroidInAppPurchaseManager : SA_Singleton<AndroidInAppPurchaseManager> {
	public static bool TestBillingAvailable;

	public static event Action<BillingResult> ActionProductPurchased;
	public static event Action<BillingResult> ActionProductConsumed;
	public static event Action<BillingResult> ActionBillingSetupFinished;
	public static event Action<BillingResult> ActionRetrieveProducsFinished;

	readonly AndroidInventory _inventory = new AndroidInventory();

	public AndroidInventory inventory { get { return _inventory; } }
	public bool IsConnectingToServiceInProcess { get { return false; } }

	public void addProduct(string SKU) {
	}

	public void loadStore() {
		Raise(ActionBillingSetupFinished, TestBillingAvailable ? Ok() : Unavailable());
	}

	public void retrieveProducDetails() {
		Raise(ActionRetrieveProducsFinished, TestBillingAvailable ? Ok() : Unavailable());
	}

	public void purchase(string SKU, string developerPayload) {
		if (!TestBillingAvailable) {
			Raise(ActionProductPurchased, new BillingResult(-1005, "User canceled."));
			return;
		}
		GooglePurchaseTemplate p = new GooglePurchaseTemplate();
		p.orderId = "TEST." + Guid.NewGuid().ToString("N");
		p.packageName = string.Empty;
		p.SKU = SKU;
		p.developerPayload = developerPayload;
		p.signature = string.Empty;
		p.token = Guid.NewGuid().ToString("N");
		p.time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		p.state = 0;
		p.originalJson = System.Text.Json.JsonSerializer.Serialize(new Dictionary<string, object> {
			{ "orderId", p.orderId },
			{ "packageName", p.packageName },
			{ "productId", p.SKU },
			{ "purchaseTime", p.time },
			{ "purchaseState", p.state },
			{ "developerPayload", p.developerPayload },
			{ "purchaseToken", p.token }
		});
		_inventory.purchases.Add(p);
		Raise(ActionProductPurchased, new BillingResult(0, "OK", p));
	}

	public void consume(string SKU) {
		GooglePurchaseTemplate p = _inventory.purchases.Find(x => x.SKU == SKU);
		if (p == null) {
			Raise(ActionProductConsumed, new BillingResult(8, "Item not owned."));
			return;
		}
		_inventory.purchases.Remove(p);
		Raise(ActionProductConsumed, new BillingResult(0, "OK", p));
	}

	static BillingResult Ok() {
		return new BillingResult(0, "OK");
	}

	// Google Play's BILLING_RESPONSE_RESULT_BILLING_UNAVAILABLE.
	static BillingResult Unavailable() {
		return new BillingResult(3, "Billing service unavailable on device.");
	}

	static void Raise(Action<BillingResult> action, BillingResult result) {
		if (action != null) {
			action(result);
		}
	}
}
