// Stand-in for the TalkingData game analytics SDK: TDGAVirtualCurrency records nothing.
public static class TDGAVirtualCurrency {
	public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType) {
	}

	public static void OnChargeSuccess(string orderId) {
	}
}
