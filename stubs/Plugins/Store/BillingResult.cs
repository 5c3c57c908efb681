// Stand-in for the Android native plug-in's Google Play billing: BillingResult, the answer to a billing call.
public class BillingResult {
	internal BillingResult(int response, string message, GooglePurchaseTemplate purchase = null) {
		this.response = response;
		this.message = message;
		this.purchase = purchase;
	}

	// 0 is Google Play's BILLING_RESPONSE_RESULT_OK.
	public bool isSuccess { get { return response == 0; } }
	public int response { get; private set; }
	public string message { get; private set; }
	public GooglePurchaseTemplate purchase { get; private set; }
}
