/*
 * Buys shop items from the server and announces the outcome. BuyItem sends a ReqBuyItem and
 * records whether a hint should be shown. OnSeverMsg is hooked up during initialization and
 * removed on dispose. For a successful reply it updates cash and pack counts, reports the purchase
 * and dispatches a ShopEvent; for a failed one it dispatches ON_BUY_ITEM_FAIL.
 */
using UnityEngine;
using data;

public class ShopService : TInstanceWithEventDispatcher<ShopService>
{
    public const string ON_BUY_ITEM_SUCCESS = "ON_BUY_ITEM_SUCCESS";
    public const string ON_BUY_ITEM_FAIL = "ON_BUY_ITEM_FAIL";
    /// <summary>
    /// Set by the latest BuyItem call and read when a reply arrives, so when purchases overlap
    /// every reply carries the flag of the last call.
    /// </summary>
    private bool m_bShowGameHint = false;

    public ShopService()
    {
        Initialize();
    }

    protected override void OnInitialize()
    {
        SocketWrapper.Instance.OnSeverMsg += OnSeverMsg;
        m_bIsInit = true;
    }

    protected override void OnDispose()
    {
        SocketWrapper.Instance.OnSeverMsg -= OnSeverMsg;
        base.OnDispose();
    }


    private void OnSeverMsg(data.CsInfo pCsInfo)
    {
        //购买物品
        if (pCsInfo.cmd == CmdID.RspBuyItem)
        {
            if (pCsInfo.result == 0)
            {
                //刷新现金信息
                LoginService.Instance.updateCash(pCsInfo.rsp_buyitem.cash);

                //刷新客服端道具信息
                PackService.GetInstance.SetUserItemCount(pCsInfo.rsp_buyitem.item_id, pCsInfo.rsp_buyitem.item_num);

                //缓存购买的道具信息
                DBItemInfo pDBItemInfo = new DBItemInfo();
                // The item id and resulting count from the reply go into a DBItemInfo, which is
                // used both for the report and as the data of the success event.
                pDBItemInfo.item_id = pCsInfo.rsp_buyitem.item_id;
                pDBItemInfo.item_num = pCsInfo.rsp_buyitem.item_num;

                //上报talkingData
                TalkingDataManager.GetInstance.OnBuyItem(pDBItemInfo);

                ShopData.ShopEvent pShopEvent = new ShopData.ShopEvent();
                pShopEvent.target = this;
                pShopEvent.name = ON_BUY_ITEM_SUCCESS;
                pShopEvent.data = pDBItemInfo;
                pShopEvent.bShowGameHint = m_bShowGameHint;

                DispatchEvent(pShopEvent);
            }
            else
            {
                // Failure sends a plain named event without any item data.
                DispatchEvent(ON_BUY_ITEM_FAIL);
            }
        }
    }

    /// <summary>
    /// 购买道具
    /// </summary>
    public uint BuyItem(int nID, int nCount = 1, bool bShowGameHint = true)
    {
        // Stored for the reply handler, which copies it into ShopEvent.bShowGameHint.
        m_bShowGameHint = bShowGameHint;

        data.CsInfo pCsInfo = new data.CsInfo();
        pCsInfo.cmd = data.CmdID.ReqBuyItem;
        data.CmdReqBuyItem pCmdReqBuyItem = new data.CmdReqBuyItem();
        pCmdReqBuyItem.item_id = nID;
        pCmdReqBuyItem.item_num = nCount;

        pCsInfo.req_buyitem = pCmdReqBuyItem;
        return SocketWrapper.Instance.SendData(pCsInfo);
    }

    public uint BuyItem(ShopItemVO pShopItemVO, int nCount = 1, bool bShowGameHint = true)
    {
        // Buys the item by the VO's nProductID.
        return BuyItem(pShopItemVO.nProductID, nCount, bShowGameHint);
    }
}




namespace ShopData
{
    public class ShopEvent : TEvent
    {
        /// <summary>
        /// Tells listeners whether to show a hint; the value is copied from the matching BuyItem
        /// flag.
        /// </summary>
        public bool bShowGameHint = false;

        public ShopEvent()
        {
            
        }
    }
}
