/// <summary>
/// Forge constants.
/// </summary>
public class ForgeConfProxy
{
	/// <summary>
	/// Item function ids whose goods ForgeQuickBuyView lists.
	/// </summary>
	public enum ForgeGoodsType
	{
		Jewel = 1
	}
}
