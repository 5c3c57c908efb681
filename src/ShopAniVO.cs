/// <summary>
/// Holds one row parsed by ShopAniConfProxy, stored in its dictionary under nID.
/// </summary>
public class ShopAniVO
{
    public int nID;
    public int nNumW;
    public int nNumH;
    public int nDuration;
    public int nTotalNum;
}
