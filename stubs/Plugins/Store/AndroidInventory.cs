// Stand-in for the Android native plug-in's Google Play billing: AndroidInventory, the products and the
// unconsumed purchases.
using System.Collections.Generic;

public class AndroidInventory {
	public readonly List<GoogleProductTemplate> products = new List<GoogleProductTemplate>();
	public readonly List<GooglePurchaseTemplate> purchases = new List<GooglePurchaseTemplate>();
}
