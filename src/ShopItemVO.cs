/*
 * One goods row; its item config is looked up at construction, which throws for an unknown item
 * id.
 */
using UnityEngine;

public class ShopItemVO
{
    public ItemVO pItemVO;
    public int nPrice;
    public int nProductID;

    public ShopItemVO(int nItemID)
    {
        pItemVO = ItemConfProxy.GetInstance.GetItemVOByID(nItemID);
    }
}
