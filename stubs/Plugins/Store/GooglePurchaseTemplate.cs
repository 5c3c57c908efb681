// Stand-in for the Android native plug-in's Google Play billing: GooglePurchaseTemplate, one purchase.
public class GooglePurchaseTemplate {
	public string orderId;
	public string packageName;
	public string SKU;
	public string developerPayload;
	public string signature;
	public string token;
	public long time;
	public string originalJson;
	// Google Play's purchaseState: 0 is purchased.
	public int state;
}
