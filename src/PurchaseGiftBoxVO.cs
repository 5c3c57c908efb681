/// <summary>
/// One reward box entry; zero begin and end times mean no time window.
/// </summary>
public class PurchaseGiftBoxVO
{
	public int nID;
	public int nType;
	public int nLevel;
	
	public uint uBeginTime;
	public uint uEndTime;
	public uint uNeedCash;
	
	public int nGiftID;
	
	public PurchaseGiftBoxVO()
	{
	}
}
