// Stand-in for the iOS native plug-in's StoreKit: InAppPurchaseState, how a transaction ended.
public enum InAppPurchaseState {
	Purchased,
	Restored,
	Deferred,
	Failed
}
