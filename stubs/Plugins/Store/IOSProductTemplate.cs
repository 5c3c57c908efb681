// Stand-in for the iOS native plug-in's StoreKit: IOSProductTemplate, a product's store details.
public class IOSProductTemplate {
	public string id;
	public string currencyCode;
	public string localizedPrice;
}
