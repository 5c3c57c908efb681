// Stand-in for the iOS native plug-in's StoreKit: IOSStoreKitResponse, the end of one transaction.
public class IOSStoreKitResponse {
	public string productIdentifier;
	public InAppPurchaseState state;
	public string receipt;
	public string transactionIdentifier;
	public ISN_Error error;
}
