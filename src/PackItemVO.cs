/*
 * Pairs a pack entry with its item config; construction throws for an unknown item id.
 */
using UnityEngine;

public class PackItemVO
{
    public data.DBItemInfo pServerVO;
    public ItemVO pItemVO;

    public PackItemVO(data.DBItemInfo pServerInfo)
    {
        pServerVO = pServerInfo;
        pItemVO = ItemConfProxy.GetInstance.GetItemVOByID(pServerVO.item_id);
    }
}
