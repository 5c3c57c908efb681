// Stand-in for the iOS native plug-in's StoreKit: IOSInAppPurchaseManager. The store answers unpaid:
// StoreKit does not start, there are no products, and a purchase fails as cancelled by the user.
// Answers come at once, from inside the call.
using System;
using System.Collections.Generic;

public class IOSInAppPurchaseManager : ISN_Singleton<IOSInAppPurchaseManager> {
	readonly List<IOSProductTemplate> _products = new List<IOSProductTemplate>();

	public event Action<ISN_Result> OnStoreKitInitComplete;
	public event Action<IOSStoreKitResponse> OnTransactionComplete;

	public bool IsWaitingLoadResult { get { return false; } }
	public List<IOSProductTemplate> products { get { return _products; } }

	public void addProductId(string productId) {
	}

	public void loadStore() {
		if (OnStoreKitInitComplete != null) {
			OnStoreKitInitComplete(new ISN_Result(new ISN_Error(0, "The store is not available.")));
		}
	}

	// StoreKit's SKErrorPaymentCancelled is 2.
	public void buyProduct(string productId) {
		IOSStoreKitResponse response = new IOSStoreKitResponse();
		response.productIdentifier = productId;
		response.state = InAppPurchaseState.Failed;
		response.receipt = string.Empty;
		response.transactionIdentifier = string.Empty;
		response.error = new ISN_Error(2, "Payment cancelled.");
		if (OnTransactionComplete != null) {
			OnTransactionComplete(response);
		}
	}
}
