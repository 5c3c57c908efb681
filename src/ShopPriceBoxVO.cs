/*
 * Holds one reward box row. nLeftTime subtracts server time from uEndTime, so it turns negative
 * once the end passes.
 */
using System.Collections.Generic;

public class ShopPriceBoxVO
{
    public int nID;
    public List<int> pLevelSubsectionList = new List<int>();
    public uint uBeginTime;
    public uint uEndTime;

    public int nLeftTime
    {
        get
        {
            return (int)uEndTime - LoginService.Instance.serverTime;
        }
    }
}
