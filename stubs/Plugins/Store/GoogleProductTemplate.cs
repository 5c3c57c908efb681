// Stand-in for the Android native plug-in's Google Play billing: GoogleProductTemplate, a product's store details.
public class GoogleProductTemplate {
	public string SKU;
	public string price;
	public string priceCurrencyCode;
	// The price in millionths of the currency unit.
	public string priceAmountMicros;
}
