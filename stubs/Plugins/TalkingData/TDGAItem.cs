// Stand-in for the TalkingData game analytics SDK: TDGAItem records nothing.
public static class TDGAItem {
	public static void OnPurchase(string item, int itemNumber, double priceInVirtualCurrency) {
	}

	public static void OnUse(string item, int itemNumber) {
	}
}
