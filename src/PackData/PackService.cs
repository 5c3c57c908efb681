/*
 * Keeps the player's inventory in step with the server; the inventory is the DBItemInfo list
 * inside LoginService's login data. UseItem sends a use request and remembers the hint flag. The
 * RspUseItem handler then writes the new count, applies resource changes and awards, and
 * dispatches a PackEvent carrying that flag. Every count change goes through SetUserItemCount,
 * which adds, updates or removes the entry and fires ON_USER_PACK_CHANGE.
 */
using UnityEngine;
using data;
using System.Collections.Generic;
using System;
using ArabicSupport;

public class PackService : TInstanceWithEventDispatcher<PackService>
{
    public const string ON_USER_PACK_CHANGE = "ON_USER_PACK_CHANGE";
    public const string ON_USE_ITEM_SUCCESS = "ON_USE_ITEM_SUCCESS";
    public const string ON_USE_ITEM_FAIL = "ON_USE_ITEM_FAIL";
    /// <summary>
    /// Set by the latest UseItem call and read when a reply arrives; if two uses overlap, both
    /// replies carry the later flag.
    /// </summary>
    private bool m_bShowGameHint;
    public PackService()
    {
        Initialize();
    }

    override protected void OnInitialize()
    {
        // Registered at initialization and removed in OnDispose, so the handler lives as long as
        // this instance.
        SocketWrapper.Instance.OnSeverMsg += this.OnSeverMsg;
		m_bIsInit = true;
    }

    override protected void OnDispose()
    {
        SocketWrapper.Instance.OnSeverMsg -= this.OnSeverMsg;
        base.OnDispose();
    }

    private void OnSeverMsg(CsInfo pCsInfo)
    {
        if (pCsInfo.cmd == CmdID.RspUseItem)
        {
            if(pCsInfo.result == 0)
            {
                // The count is written before resources and awards are applied and before the
                // success event, so listeners see the new state.
                SetUserItemCount(pCsInfo.rsp_use_item.item_id, pCsInfo.rsp_use_item.item_num);
                new HandleSourceChangeInfoCommand().excute(pCsInfo.rsp_use_item.source_change_info);
                new HandleAwardListCommand().excute(pCsInfo.rsp_use_item.award_list);

                // The event carries a new DBItemInfo built from the reply values, not the pack's
                // own entry.
                DBItemInfo pDBVO = new DBItemInfo();
                pDBVO.item_id = pCsInfo.rsp_use_item.item_id;
                pDBVO.item_num = pCsInfo.rsp_use_item.item_num;
				PackData.PackEvent pEvent = new PackData.PackEvent();
				pEvent.target = this;
				pEvent.name = ON_USE_ITEM_SUCCESS;
                pEvent.data = pDBVO;
                pEvent.pAwardList = pCsInfo.rsp_use_item.award_list;
                pEvent.bShowGameHint = m_bShowGameHint;
                DispatchEvent(pEvent);
            }
            else
            {
                DispatchEvent(ON_USE_ITEM_FAIL);
            }
        }
    }

    public List<PackItemVO> GetUserPackList()
    {
        List < PackItemVO > pList= new List<PackItemVO>();
        foreach(DBItemInfo pDBItemInfo in LoginService.Instance.loginInfo.home_user_data.pack_info.item_list)
        {
            pList.Add(new PackItemVO(pDBItemInfo));
        }
        return pList;
    }

    public List<DBItemInfo> GetUserPackDBItemList()
    {
        return LoginService.Instance.getPackItemList();
    }

    public int GetUserItemCountByID(int nID)
    {
        // An item absent from the pack counts as 0.
        DBItemInfo pDBItemInfo = LoginService.Instance.loginInfo.home_user_data.pack_info.item_list.Find(pVO => (pVO.item_id == nID) ? true : false);
        return (pDBItemInfo != null) ? pDBItemInfo.item_num : 0;
    }

    public List<PackItemVO> GetUserItemVOsByType(int nType)
    {
        List<PackItemVO> pListSource = GetUserPackList();
        List < PackItemVO > pList = new List<PackItemVO>();
        if (pListSource != null)
        {
            // Building PackItemVOs looks up each item in ItemConfProxy, so a pack id missing from
            // the item table throws here.
            pList = pListSource.FindAll(pVO => (pVO.pItemVO.nType == nType) ? true : false);
        }
        pList.Sort(SortObject);
        return pList;
    }

    public List<PackItemVO> GetUserItemVOByResID(int nID)
    {
        if (1 > nID && nID > 5)
        {
            throw new System.Exception("资源ID错误,ID : " + nID);
        }
        // The resource id picks a config key; e.g. 2 reads func_add_res2, whose value must parse
        // as an int.
        int nFuncID = int.Parse(ParamConfProxy.instance.getParam("func_add_res" + nID));
        return GetUserItemVOsByFuncID(nFuncID);
    }

    public List<PackItemVO> GetUserItemVOsByFuncID(int nFuncID)
    {
        List<PackItemVO> pListSource = GetUserPackList();
        List<PackItemVO> pList = new List<PackItemVO>();
        if (pListSource != null)
        {
            pList = pListSource.FindAll(pVO => (pVO.pItemVO.nItemFunc == nFuncID) ? true : false);
        }
        return pList;
    }

    public uint UseItem(int nID,bool bShowGameHint = true)
    {
        // Kept locally for the reply handler rather than sent to the server.
        m_bShowGameHint = bShowGameHint;
        CsInfo pCsInfo = new CsInfo();
        pCsInfo.cmd = CmdID.ReqUseItem;

        CmdReqUseItem pUseItem = new CmdReqUseItem();
        pUseItem.item_id = nID;
        pCsInfo.req_use_item = pUseItem;
        return SocketWrapper.Instance.SendData(pCsInfo);
    }

    public DBItemInfo GetDBItemInfoFromItemVO(ItemVO pItemVO)
    {
        return LoginService.Instance.loginInfo.home_user_data.pack_info.item_list.Find(pVO => (pVO.item_id == pItemVO.nID) ? true : false);
    }

    public void AddUserItem(int nID, int nCount = 1)
    {
        // Read-modify-write on the local pack; e.g. holding 3 and adding 2 sets the count to 5.
        this.SetUserItemCount(nID, nCount + GetUserItemCountByID(nID));
    }

    public void SubUserItem(int nID, int nCount = 1)
    {
        // Taking 5 from 3 stores -2; only an exact 0 removes the entry.
        this.SetUserItemCount(nID, GetUserItemCountByID(nID) - nCount);
    }

    public void SetUserItemCount(DBItemInfo pDBItemInfo)
    {
        SetUserItemCount(pDBItemInfo.item_id, pDBItemInfo.item_num);
    }

    public void SetUserItemCount(int nID, int nCount)
    {
        // Only the first entry with this id is touched.
        DBItemInfo pDBItemInfo = LoginService.Instance.loginInfo.home_user_data.pack_info.item_list.Find(pVO => (pVO.item_id == nID) ? true : false);
        if (pDBItemInfo == null)
        {
            // Setting 0 on an absent item adds nothing, but the event below still fires, with a
            // null payload.
            if (nCount != 0)
            {
                pDBItemInfo = new DBItemInfo();
                pDBItemInfo.item_id = nID;
                pDBItemInfo.item_num = nCount;

                LoginService.Instance.loginInfo.home_user_data.pack_info.item_list.Add(pDBItemInfo);
            }
        }
        else
        {
            if (nCount == 0)
            {
                // The removed entry is still sent as the event payload, with its old count
                // unchanged.
                LoginService.Instance.loginInfo.home_user_data.pack_info.item_list.Remove(pDBItemInfo);
            }
            else
            {
                pDBItemInfo.item_num = nCount;
            }

        }

        DispatchEvent(ON_USER_PACK_CHANGE, pDBItemInfo);

    }

    /// <summary>
    /// Orders by one key: minus nItemFunc times 10000, plus nParam times 0.0001. E.g. func 3 with
    /// param 500 gives -29999.95 and func 2 with param 500 gives -19999.95. Higher function codes
    /// therefore sort first and, within one code, smaller nParam sorts first. Objects of other
    /// types get key 0.
    /// </summary>
    private int SortObject(object x, object y)
    {
        double nOrder1 = 0;
        double nOrder2 = 0;
        if (x is ShopItemVO)
        {
            ShopItemVO pItemVO = x as ShopItemVO;
            nOrder1 -= (pItemVO.pItemVO.nItemFunc * 10000);
            nOrder1 += (pItemVO.pItemVO.nParam *0.0001);
        }
        else if (x is PackItemVO)
        {
            PackItemVO pItemVO = x as PackItemVO;
            nOrder1 -= (pItemVO.pItemVO.nItemFunc * 10000);
            nOrder1 += (pItemVO.pItemVO.nParam * 0.0001);
        }

        if (y is ShopItemVO)
        {
            ShopItemVO pItemVO = y as ShopItemVO;
            nOrder2 -= (pItemVO.pItemVO.nItemFunc * 10000);
            nOrder2 += (pItemVO.pItemVO.nParam * 0.0001);
        }
        else if (y is PackItemVO)
        {
            PackItemVO pItemVO = y as PackItemVO;
            nOrder2 -= (pItemVO.pItemVO.nItemFunc * 10000);
            nOrder2 += (pItemVO.pItemVO.nParam * 0.0001);
        }

        return nOrder1.CompareTo(nOrder2);
    } 
}


namespace PackData
{
    /// <summary>
    /// Event for ON_USE_ITEM_SUCCESS, adding the reply's award list and the hint flag from the
    /// triggering UseItem call.
    /// </summary>
    public class PackEvent : TEvent
    {
        public List<AwardInfo> pAwardList;
        public bool bShowGameHint;
    }


}
