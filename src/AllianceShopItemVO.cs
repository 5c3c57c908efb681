using UnityEngine;

/*
* @Description: 同盟商品信息
*/
public class AllianceShopItemVO  {
    /// <summary>
    /// 构造函数
    /// </summary>
    public AllianceShopItemVO(int nItemID)
    {
        // Item details are resolved once, when the entry is built.
        pItemVO = ItemConfProxy.GetInstance.GetItemVOByID(nItemID);
    }
    /// <summary>
    /// 商品的信息
    /// </summary>
    public ItemVO pItemVO;
    /// <summary>
    /// 价格
    /// </summary>
    public int nPrice;

    /// <summary>
    /// 商品ID
    /// </summary>
    public int nProductID;

    /// <summary>
    /// 商品类型
    /// </summary>
    public int nType;
}
