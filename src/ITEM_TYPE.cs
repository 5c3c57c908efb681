/// <summary>
/// Forge item kinds (ForgeItemInfo.item_type), the numbers ForgeService.SetItem switches on.
/// </summary>
public enum ITEM_TYPE
{
	COREPARTS = 1,
	PARTS = 2,
	JEWEL = 3,
	MATIRIAL = 4
}
