/*
 * The client side of the alliance store. It sends buy, add, collect and history requests through
 * SocketWrapper, and applies the server's item-change pushes to the store list held in
 * LoginService's login info. OnInitialize subscribes to server messages. Item changes that arrive
 * before bSceneLoad is set true are queued in m_pItemInfoList and replayed in arrival order by
 * OnLoadScene. Every successful item change is also rebroadcast as ON_ITEM_CHANGE, which the shop
 * views use to redraw. History replies become ON_GET_SHOP_HISTORY_SUCCESS or
 * ON_GET_SHOP_HISTORY_FAIL events.
 */
using UnityEngine;
using System.Collections.Generic;
using data;

public class AllianceShopService : TInstanceWithEventDispatcher<AllianceShopService> {
    /**
     * @brief 物品改变通知
     * */
    public const string ON_ITEM_CHANGE = "ON_ITEM_CHANGE";



    /**
     * @brief 获取联盟商店收集道具记录成功
     * */
    public const string ON_GET_SHOP_HISTORY_SUCCESS = "ON_GET_SHOP_HISTORY_SUCCESS";


    /**
     * @brief 获取联盟商店收集道具记录失败
     * */
    public const string ON_GET_SHOP_HISTORY_FAIL = "ON_GET_SHOP_HISTORY_FAIL";


    /// <summary>
    /// 等待加载地图完成期间的物品改变信息
    /// </summary>
    List<CmdRspUnionItemChange> m_pItemInfoList;

    /// <summary>
    /// 库区模块是否加载完成
    /// </summary>
    private static bool m_bSceneLoad;
    /// <summary>
    /// 构造函数
    /// </summary>
    public AllianceShopService()
    {
        
    }

    /// <summary>
    /// A write-only switch. Setting it stores the flag and immediately runs OnLoadScene, so setting
    /// true flushes any queued item changes, while setting false makes later changes queue again.
    /// </summary>
    public bool bSceneLoad
    {
        set
        {
            m_bSceneLoad = value;
            OnLoadScene();
        }
    }
    #region override
    protected override void OnInitialize() {
        // The queue must exist before the handler is attached, because OnSeverMsg may append to it
        // on the first message.
        m_pItemInfoList = new List<CmdRspUnionItemChange>();
        SocketWrapper.Instance.OnSeverMsg += OnSeverMsg;

        m_bIsInit = true;
    }

    protected override void OnDispose() {
        if(m_pItemInfoList != null)
        {
            m_pItemInfoList.Clear();
            m_pItemInfoList = null;
        }
        // Detaching stops further server pushes from reaching a service whose queue has just been
        // set to null.
        SocketWrapper.Instance.OnSeverMsg -= OnSeverMsg;
        base.OnDispose();
    }

    #endregion


    /// <summary>
    /// 服务器消息返回被调用的方法
    /// </summary>
    /// <param name="pCsInfo">消息内容</param>
    private void OnSeverMsg(CsInfo pCsInfo)
    {
        // Without alliance data or the user's alliance info, every message is ignored, including
        // history replies, and no event is dispatched.
        if(LoginService.Instance.loginInfo.union_data == null || LoginService.Instance.loginInfo.home_user_data.union_user_info == null)
        {
            return;
        }

        //同盟物品改变
        if (pCsInfo.cmd == CmdID.RspUnionItemChange)
        {
            // Failed item-change replies are dropped with no event. Only a zero result updates
            // state and notifies listeners.
            if(pCsInfo.result == 0)
            {
                if(m_bSceneLoad)
                {
                    HandleItemChange(pCsInfo.ext_info.rsp_union_item_change);
                }
                else
                {
                    //地图加载未完成 缓存起来
                    m_pItemInfoList.Add(pCsInfo.ext_info.rsp_union_item_change);
                }


                // The event fires whether the change was applied or only queued. Listeners may
                // therefore redraw before a queued change has reached the store list.
                DispatchEvent(ON_ITEM_CHANGE, pCsInfo.ext_info.rsp_union_item_change);
            }
        }       
        else if(pCsInfo.cmd == CmdID.RspGetUnionstoreHistory)
        {
            if (pCsInfo.result == 0)
            {
                DispatchEvent(ON_GET_SHOP_HISTORY_SUCCESS, pCsInfo.ext_info.rsp_get_union_store_history.hitory_list);
            }
            else
            {
                DispatchEvent(ON_GET_SHOP_HISTORY_FAIL);
            }
        }

    }
    /// <summary>
    /// 购买物品
    /// </summary>
    /// <param name="nID">ID</param>
    /// <param name="nCount">数量</param>
    public uint BuyItem(int nID,int nCount = 1)
    {
        // A zero count throws before anything is sent, and other counts go to the server
        // unchanged. The returned value comes straight from SocketWrapper.SendData.
        if(nCount == 0)
        {
            throw new System.Exception("AllianceShopService.BuyItem 数量传入错误!");
        }

        CsInfo pSendInfo = new CsInfo();

        pSendInfo.ext_info = new CsExtInfo();
        pSendInfo.cmd = CmdID.ReqBuyUnionItem;
        CmdReqBuyUnionItem pCmdReqBuyUnionItem = new CmdReqBuyUnionItem();
        pCmdReqBuyUnionItem.item_id = nID;
        pCmdReqBuyUnionItem.item_num = nCount;
        pSendInfo.ext_info.req_buy_union_item = pCmdReqBuyUnionItem;

        return SocketWrapper.Instance.SendData(pSendInfo);
    }


    /// <summary>
    /// 添加物品
    /// </summary>
    /// <param name="nID">物品ID</param>
    /// <param name="nCount">数量</param>
    public uint AddItem(int nID,int nCount)
    {
        if (nCount == 0)
        {
            throw new System.Exception("AllianceShopService.AddItem 数量传入错误!");
        }

        CsInfo pSendInfo = new CsInfo();

        pSendInfo.ext_info = new CsExtInfo();
        pSendInfo.cmd = CmdID.ReqUpUnionItem;
        CmdReqUpUnionItem pCmdReqUpUnionItem = new CmdReqUpUnionItem();
        pCmdReqUpUnionItem.item_id = nID;
        pCmdReqUpUnionItem.item_num = nCount;
        pSendInfo.ext_info.req_up_union_item = pCmdReqUpUnionItem;

        return SocketWrapper.Instance.SendData(pSendInfo);
    }


    /// <summary>
    /// 收集物品
    /// </summary>
    /// <param name="nID">物品ID</param>
    public uint CollectItem(int nID)
    {
        CsInfo pSendInfo = new CsInfo();

        pSendInfo.ext_info = new CsExtInfo();
        pSendInfo.cmd = CmdID.ReqMarkUnionItem;
        CmdReqMarkUnionItem pCmdReqMarkUnionItem = new CmdReqMarkUnionItem();
        pCmdReqMarkUnionItem.item_id = nID;
        pSendInfo.ext_info.req_mark_union_item = pCmdReqMarkUnionItem;

        return SocketWrapper.Instance.SendData(pSendInfo);
    }

    /// <summary>
    /// 获取同盟商店历史记录
    /// </summary>
    public uint GetAllianceShopHistory()
    {
        CsInfo pSendInfo = new CsInfo();

        pSendInfo.ext_info = new CsExtInfo();
        pSendInfo.cmd = CmdID.ReqGetUnionstoreHistory;
        CmdReqGetUnionstoreHistory pCmdGetUnionstoreHistory = new CmdReqGetUnionstoreHistory();
        // Asks for the player's own alliance history, using the union ID from
        // AllianceMemberService. The overload below takes any alliance ID. The result arrives
        // later as a history event.
        pCmdGetUnionstoreHistory.union_id = AllianceMemberService.GetInstance.GetMyAllianceUserData().union_id;
        pSendInfo.ext_info.req_get_union_store_history = pCmdGetUnionstoreHistory;

        return SocketWrapper.Instance.SendData(pSendInfo);
    }

    /// <summary>
    /// 获取同盟商店历史记录
    /// </summary>
    /// <param name="nAllianceID"></param>
    /// <returns></returns>
    public uint GetAllianceShopHistory(int nAllianceID)
    {
        CsInfo pSendInfo = new CsInfo();

        pSendInfo.ext_info = new CsExtInfo();
        pSendInfo.cmd = CmdID.ReqGetUnionstoreHistory;
        CmdReqGetUnionstoreHistory pCmdGetUnionstoreHistory = new CmdReqGetUnionstoreHistory();
        pCmdGetUnionstoreHistory.union_id = nAllianceID;
        pSendInfo.ext_info.req_get_union_store_history = pCmdGetUnionstoreHistory;

        return SocketWrapper.Instance.SendData(pSendInfo);
    }

    /// <summary>
    /// 获取指定目录项
    /// </summary>
    /// <returns></returns>
    public int GetAllianceShopItemCountByID(int nID)
    {
        int nCount = 0;
        // Linear search of the store list by item ID; an absent entry counts as 0. union_data must
        // already be loaded, because it is read without a check here.
        DBUnionStoreInfo pDBUnionStoreInfo = LoginService.Instance.loginInfo.union_data.store_info.Find((DBUnionStoreInfo pInfo) => {
            return pInfo.item_info.item_id == nID;
        });

        if(pDBUnionStoreInfo != null)
        {
            nCount = pDBUnionStoreInfo.item_info.item_num;
        }

        return nCount;

    }

    /// <summary>
    /// 获取指定目录项
    /// </summary>
    /// <returns></returns>
    public DBUnionStoreInfo GetDBUnionStoreInfoByID(int nID)
    {
        
        // Returns null when no entry has the ID.
        return LoginService.Instance.loginInfo.union_data.store_info.Find((DBUnionStoreInfo pInfo) => {
            return pInfo.item_info.item_id == nID ;
        });
        
    }


    /// <summary>
    /// 获取同盟商店物品列表
    /// </summary>
    /// <returns></returns>
    public List<AllianceShopItemVO> GetAllianceShopItemVOsList()
    {
        List<AllianceShopItemVO> pDataList = new List<AllianceShopItemVO>();

        if(LoginService.Instance.loginInfo.union_data != null)
        {
            foreach(DBUnionStoreInfo pDBUnionStoreInfo in LoginService.Instance.loginInfo.union_data.store_info)
            {
                // Entries with a count of zero are skipped, so sold-out items do not appear. Each
                // kept entry's item_id is looked up as a product ID in AllianceShopConfProxy,
                // which throws if it is not in the catalogue.
                if(pDBUnionStoreInfo.item_info.item_num != 0)
                {
                    pDataList.Add(AllianceShopConfProxy.GetInstance.GetAllianceShopItemVOByID(pDBUnionStoreInfo.item_info.item_id));
                }
            }
        }
        return pDataList;
    }

    /// <summary>
    /// 获取同盟收集数量
    /// </summary>
    /// <param name="nID">物品ID</param>
    /// <returns></returns>
    public int GetAllianceShopDirectoryItemCollectionCountByID(int nID)
    {
        int nCount = 0;
        DBUnionStoreInfo pDBUnionStoreInfo = LoginService.Instance.loginInfo.union_data.store_info.Find((DBUnionStoreInfo pInfo) => {
            return pInfo.item_info.item_id == nID;
        });

        if (pDBUnionStoreInfo != null)
        {
            // The collection count is the number of user IDs in the entry's request list, not an
            // item quantity.
            nCount = pDBUnionStoreInfo.request_uin_list.Count;
        }


        return nCount;
    }

    /// <summary>
    /// 获取同盟收集列表
    /// </summary>
    /// <param name="nID">物品ID</param>
    /// <returns></returns>
    public List<int> GetAllianceShopDirectoryItemCollectionListByID(int nID)
    {
        DBUnionStoreInfo pDBUnionStoreInfo = LoginService.Instance.loginInfo.union_data.store_info.Find((DBUnionStoreInfo pInfo) => {
            return pInfo.item_info.item_id == nID;
        });

        if (pDBUnionStoreInfo != null)
        {
            // Returns the entry's own list, so later in-place updates show through it. An unknown
            // ID gets a new empty list.
            return pDBUnionStoreInfo.request_uin_list;
        }

        return new List<int>();
    }

    /// <summary>
    /// 处理物品改变
    /// </summary>
    private void HandleItemChange(CmdRspUnionItemChange pItemInfo)
    {
        DBUnionStoreInfo pOldDBUnionStoreInfo = null;
        // pOldDBUnionStoreInfo stays null when the message lacks item info or when the store has
        // no entry for that ID.
        if (pItemInfo != null && pItemInfo.store_info != null && pItemInfo.store_info.item_info != null)
        {
            pOldDBUnionStoreInfo = LoginService.Instance.loginInfo.union_data.store_info.Find((DBUnionStoreInfo pInfo) => {
                return pInfo.item_info.item_id == pItemInfo.store_info.item_info.item_id;
            });
        }

        int nItemNum = 0;
        // Type 1 adds stock to the store, type 2 removes stock for a user's exchange, and type 3
        // updates which users have requested the item. Any other type changes nothing.
        switch (pItemInfo.type)
        {
            case 1:
                //商店物品数量添加
                if (pOldDBUnionStoreInfo != null)
                {
                    // The server sends the new total, so the added amount is derived. For example,
                    // old 3 and new 5 gives nItemNum 2. The new item info object then replaces the
                    // old one.
                    nItemNum = pItemInfo.store_info.item_info.item_num - pOldDBUnionStoreInfo.item_info.item_num;
                    pOldDBUnionStoreInfo.item_info = pItemInfo.store_info.item_info;
                }
                else
                {
                    // For an item not yet in the list, the whole quantity counts as added and the
                    // received entry is stored as is.
                    nItemNum = pItemInfo.store_info.item_info.item_num ;
                    LoginService.Instance.loginInfo.union_data.store_info.Add(pItemInfo.store_info);
                }


                AllianceShopItemVO pAllianceShopItemVO = AllianceShopConfProxy.GetInstance.GetAllianceShopItemVOByID(pItemInfo.store_info.item_info.item_id);
                if (pItemInfo.user == LoginService.Instance.loginInfo.home_user_data.base_info.uin)
                {
                    GameHint.show(LM.getText("com@AllianceItemChange1", pAllianceShopItemVO.pItemVO.strName, nItemNum), TResources.loadSprite(pAllianceShopItemVO.pItemVO.strIcon));
                }

                // Every client lowers the alliance cash by the cost of the added units; 2 units at
                // price 60 subtracts 120. Only the hint above is limited to the acting user.
                LoginService.Instance.loginInfo.union_data.union_cash -= pAllianceShopItemVO.nPrice * nItemNum;
                break;
            case 2:
                //我要兑换物品数量减少
                if (pOldDBUnionStoreInfo != null)
                {
                    // The amount taken is again derived from totals: old 5 and new 2 gives 3. A
                    // new total of 0 removes the entry, so the list and count queries no longer
                    // find it.
                    nItemNum = pOldDBUnionStoreInfo.item_info.item_num - pItemInfo.store_info.item_info.item_num;
                    if (pItemInfo.store_info.item_info.item_num == 0)
                    {
                        LoginService.Instance.loginInfo.union_data.store_info.Remove(pOldDBUnionStoreInfo);
                    }
                    else
                    {
                        pOldDBUnionStoreInfo.item_info = pItemInfo.store_info.item_info;
                    }
                }
                else
                {
                    // With no prior entry, the whole reported count is treated as taken, and
                    // nothing is added to the store list.
                    nItemNum = pItemInfo.store_info.item_info.item_num;
                }

                if (pItemInfo.user == LoginService.Instance.loginInfo.home_user_data.base_info.uin)
                {
                    // Only the acting user's client adds the items to the pack and lowers that
                    // user's union_score by price times count. For example, 3 units at price 60
                    // lowers it by 180.
                    PackService.GetInstance.AddUserItem(pItemInfo.store_info.item_info.item_id, nItemNum);
                    AllianceShopItemVO pAllianceShopItemVO2 = AllianceShopConfProxy.GetInstance.GetAllianceShopItemVOByID(pItemInfo.store_info.item_info.item_id);

                    GameHint.show(LM.getText("com@AllianceItemChange1", pAllianceShopItemVO2.pItemVO.strName, nItemNum), TResources.loadSprite(pAllianceShopItemVO2.pItemVO.strIcon));

                    //扣除同盟贡献度
                    LoginService.Instance.loginInfo.home_user_data.union_user_info.union_score -= pAllianceShopItemVO2.nPrice * nItemNum;
                }
                break;
            case 3:
                //收集物品状态改变
                if (pOldDBUnionStoreInfo != null)
                {
                    // The request list is replaced in place rather than swapped for a new object.
                    // Lists already returned by GetAllianceShopDirectoryItemCollectionListByID
                    // therefore see the update.
                    pOldDBUnionStoreInfo.request_uin_list.Clear();
                    pOldDBUnionStoreInfo.request_uin_list.AddRange(pItemInfo.store_info.request_uin_list);
                }
                else
                {
                    LoginService.Instance.loginInfo.union_data.store_info.Add(pItemInfo.store_info);
                }

                if (pItemInfo.user == LoginService.Instance.loginInfo.home_user_data.base_info.uin)
                {
                    // For the acting user, success is judged by whether their uin appears in the
                    // new request list.
                    if (pItemInfo.store_info.request_uin_list.IndexOf(pItemInfo.user) != -1)
                    {
                        //收集成功
                        Alert.Show(null, LM.getText("com@AllianceItemChange2"));
                    }
                    else
                    {
                        //收集失败
                        Alert.Show(null, LM.getText("com@AllianceItemChange3"));
                    }
                }
                break;
            default:
                break;

        }
    }


    /// <summary>
    /// 屏幕加载完成时
    /// </summary>
    private void OnLoadScene()
    {
        // Nothing happens unless the flag is now true and the queue has entries.
        if(m_bSceneLoad && m_pItemInfoList != null && m_pItemInfoList.Count > 0)
        {
            for(int i = 0; i < m_pItemInfoList.Count;i++)
            {
                CmdRspUnionItemChange pCmdRspUnionItemChange = m_pItemInfoList[i];
                HandleItemChange(pCmdRspUnionItemChange);
                // Each replayed change is removed and i is stepped back. The loop therefore always
                // reads index 0 and drains the queue in arrival order.
                m_pItemInfoList.Remove(pCmdRspUnionItemChange);
                i--;
            }

        }
    }
}
