/*
 * Keeps the client's copy of the alliance's gifts. This is a map from instance id to either an
 * unopened DBUnionGift or an opened DBUnionUserGift, plus counts of all gifts and of unopened
 * ones. InitializeNum seeds this state from the login data. OnSeverMsg then updates it from the
 * history, new-gift, open and clear replies, and dispatches the event constants that
 * AllianceGiftView listens to. The request methods only build and send messages, and local state
 * changes only when the matching reply arrives. The gift level and progress are derived from
 * union_data.gift_score and the points table.
 */
using UnityEngine;
using data;
using System.Collections.Generic;
using System;

/// <summary>
/// 联盟礼物
/// </summary>
public class AllianceGiftService : TInstanceWithEventDispatcher<AllianceGiftService>
{
    //事件
    public const string ON_RECEIVE_ALLIANCE_GIFT = "ON_RECEIVE_ALLIANCE_GIFT";
    public const string ON_GET_USER_GIFT_SUCCESS = "ON_GET_USER_GIFT_SUCCESS";
    public const string ON_GET_USER_GIFT_FAIL = "ON_GET_USER_GIFT_FAIL";
    public const string ON_OPEN_GIFT_SUCCESS = "ON_OPEN_GIFT_SUCCESS";
    public const string ON_OPEN_GIFT_FAIL = "ON_OPEN_GIFT_FAIL";
    public const string ON_CLEAN_GIFT_SUCCESS = "ON_CLEAN_GIFT_SUCCESS";
    public const string ON_CLEAN_GIFT_FAIL = "ON_CLEAN_GIFT_FAIL";

    //礼物词典
    private Dictionary<int, object> m_pGiftDictionary;

    /// <summary>
    /// Returns a new list on each call, so callers such as AllianceGiftView can sort it without
    /// touching the map. The order of Dictionary.Values is not guaranteed.
    /// </summary>
    public List<object> pALLGiftList
    {
        get
        {
            return new List<object>(m_pGiftDictionary.Values);
        }
    }

    //历史数量
    private int m_nGiftNum;
    //未打开数量
    private int m_nUnOPenGiftNum;
    //计入未打开数量的礼物
    private HashSet<int> m_pUnOpenGiftSet = new HashSet<int>();

    protected override void OnInitialize()
    {
        // Subscribes to server messages before seeding. The count seeding is repeated whenever
        // ON_CREATE_ALLIANCE fires.
        SocketWrapper.Instance.OnSeverMsg += OnSeverMsg;

        m_pGiftDictionary = new Dictionary<int, object>();

        AllianceCreateAndJoinService.instance.addEventListener("ON_CREATE_ALLIANCE", InitializeNum);
        InitializeNum(null);

        m_bIsInit = true;
    }

    /// <summary>
    /// 数量初始化
    /// </summary>
    private void InitializeNum(object pObject)
    {
        // Without union data nothing is reset, so the map and counts keep their previous values.
        if (LoginService.Instance.loginInfo.union_data != null)
        {
            m_pGiftDictionary.Clear();
            m_nGiftNum = 0;
            m_nUnOPenGiftNum = 0;
            m_pUnOpenGiftSet.Clear();
            // Only gifts created at or after the user's gift_clear_time are counted or stored.
            // With a clear time of 1000, a gift created at 999 is skipped and one created at 1000
            // is kept.
            int nCleanTime = LoginService.Instance.loginInfo.home_user_data.union_user_info.gift_clear_time;
            LoginService.Instance.loginInfo.union_data.union_gift_list.ForEach((DBUnionGift pDBUnionGift) =>
            {
                //创建时间大于清理时间
                if ((long)pDBUnionGift.create_time >= nCleanTime)
                {
                    m_nGiftNum++;

                    //如果不是打开的
                    if (LoginService.Instance.loginInfo.home_user_data.union_user_info.union_gift.IndexOf(pDBUnionGift.inst_id) == -1 && !IsGiftInvalidate(pDBUnionGift))
                    {
                        // A gift counts as unopened only if its id is absent from union_gift, the
                        // opened list that the RspGetUnionGift branch appends to, and it has not
                        // expired.
                        m_nUnOPenGiftNum++;
                        m_pUnOpenGiftSet.Add(pDBUnionGift.inst_id);
                    }

                    // Opened and expired gifts are still stored, as DBUnionGift, so the list can
                    // show them.
                    m_pGiftDictionary[pDBUnionGift.inst_id] = pDBUnionGift;
                }
            });
        }
    }

    protected override void OnDispose()
    {
        SocketWrapper.Instance.OnSeverMsg -= OnSeverMsg;
        AllianceCreateAndJoinService.instance.removeEventListener("ON_CREATE_ALLIANCE", InitializeNum);

        base.OnDispose();
    }

    private void OnSeverMsg(CsInfo pCsInfo)
    {
        // Every gift message is ignored while the user has no union data or union_user_info.
        if (LoginService.Instance.loginInfo.union_data == null || LoginService.Instance.loginInfo.home_user_data.union_user_info == null)
        {
            return;
        }

        if (pCsInfo.cmd == CmdID.RspGetUnionGiftHistory)
        {
            //请求联盟礼包回包
            if (pCsInfo.result == 0)
            {
                // Entries with clear_flag 1 are removed. All others replace or add the entry as a
                // DBUnionUserGift, overwriting a DBUnionGift with the same id. The counts are left
                // unchanged here.
                pCsInfo.ext_info1.rsp_union_gift_history.gift_history.ForEach((DBUnionUserGift pDBUnionUserGift) =>
                {
                    if (pDBUnionUserGift.clear_flag == 1)
                    {
                        m_pGiftDictionary.Remove(pDBUnionUserGift.inst);
                    }
                    else if (m_pGiftDictionary.ContainsKey(pDBUnionUserGift.inst))
                    {
                        m_pGiftDictionary[pDBUnionUserGift.inst] = pDBUnionUserGift;
                    }
                    else
                    {
                        m_pGiftDictionary.Add(pDBUnionUserGift.inst, pDBUnionUserGift);
                    }
                });

                DispatchEvent(ON_GET_USER_GIFT_SUCCESS, new List<object>(m_pGiftDictionary.Values));
            }
            else
            {
                DispatchEvent(ON_GET_USER_GIFT_FAIL);
            }
        }
        else if (pCsInfo.cmd == CmdID.RspNoticeAddUnionGift)
        {
            //通知添加联盟礼包
            if (pCsInfo.result == 0)
            {
                // A new gift raises both counts. It is also appended to the login gift list, so a
                // later InitializeNum re-seed still sees it.
                m_nGiftNum++;

                DBUnionGift pDBUnionGift = pCsInfo.ext_info.rsp_notice_add_union_gift.union_gift;
                LoginService.Instance.loginInfo.union_data.union_gift_list.Add(pDBUnionGift);
                m_nUnOPenGiftNum++;
                m_pUnOpenGiftSet.Add(pDBUnionGift.inst_id);

                Sprite pIcon;
                //提示添加联盟礼包
                string strText = LM.getText("com@AddUnionGift");
                // Throws if the gift type is not in the config table. In that case the map update
                // and ON_RECEIVE_ALLIANCE_GIFT below do not happen.
                AllianceGiftVO pAllianceGiftVO = AllianceGiftConfProxy.GetInstance.GetAllianceGiftVOByID(pDBUnionGift.type);
                pIcon = TResources.loadSprite(pAllianceGiftVO.strIcon, "png");
                strText += pAllianceGiftVO.strName;
                GameHint.show(strText, pIcon, 0f, true);

                if (m_pGiftDictionary.ContainsKey(pDBUnionGift.inst_id))
                {
                    m_pGiftDictionary[pDBUnionGift.inst_id] = pDBUnionGift;
                }
                else
                {
                    m_pGiftDictionary.Add(pDBUnionGift.inst_id, pDBUnionGift);
                }

                DispatchEvent(ON_RECEIVE_ALLIANCE_GIFT, pCsInfo.ext_info.rsp_notice_add_union_gift.union_gift);
            }
        }
        else if (pCsInfo.cmd == CmdID.RspGetUnionGift)
        {
            //领取联盟礼包
            if (pCsInfo.result == 0)
            {
                DBUnionUserGift pDBUnionUserGift = pCsInfo.ext_info.rsp_get_union_gift.gift_award;
                // Opening lowers only the unopened count and records the id in the user's opened
                // list. The entry becomes a DBUnionUserGift, so a later clear lowers only the
                // total.
                m_nUnOPenGiftNum--;

                LoginService.Instance.loginInfo.home_user_data.union_user_info.union_gift.Add(pDBUnionUserGift.inst);

                if (m_pGiftDictionary.ContainsKey(pDBUnionUserGift.inst))
                {
                    m_pGiftDictionary[pDBUnionUserGift.inst] = pDBUnionUserGift;
                }
                else
                {
                    m_pGiftDictionary.Add(pDBUnionUserGift.inst, pDBUnionUserGift);
                }

                //领取奖励
                new HandleAwardListCommand().excute(pDBUnionUserGift.award_list);
                //处理扣除
                new HandleSourceChangeInfoCommand().excute(pCsInfo.ext_info.rsp_get_union_gift.source_change_info);

                //显示文字用的奖励配置
                string strAward = LM.getText("com@GetUnionGiftSuccess");
                Sprite pIcon;

                // The icon path here comes from the gift type, not the config resid. Type 3 loads
                // icon/alliance/gift/3, and any type outside 1 to 9 loads the
                // icon/alliance/gift/10 path.
                if (1 <= pDBUnionUserGift.type && pDBUnionUserGift.type <= 9)
                {
                    pIcon = TResources.loadSprite("icon/alliance/gift/" + pDBUnionUserGift.type, "png");
                }
                else
                {
                    pIcon = TResources.loadSprite("icon/alliance/gift/10", "png");
                }
                for (int i = 0; i < pDBUnionUserGift.award_list.Count; i++)
                {
                    AwardVO pAwardVO = new AwardVO(pDBUnionUserGift.award_list[i]);
                    strAward += pAwardVO.awardDesc;

                    if (i < pDBUnionUserGift.award_list.Count - 1)
                    {
                        strAward += ",";
                    }
                }

                GameHint.show(strAward, pIcon, 0f, true);

                DispatchEvent(ON_OPEN_GIFT_SUCCESS, pDBUnionUserGift);
            }
            else
            {
                // On failure an alert is shown before ON_OPEN_GIFT_FAIL is dispatched.
                Alert.Show(null, LM.getText("com@GetUnionGiftFail"));
                DispatchEvent(ON_OPEN_GIFT_FAIL);
            }
        }
        else if (pCsInfo.cmd == CmdID.RspClearUnionGiftHistory)
        {
            //清空联盟礼包回包
            if (pCsInfo.result == 0)
            {
                // An unopened entry that was counted lowers both counters, any other only the total. Ids not
                // held locally are skipped so the counts never go down twice.
                foreach (int nInstID in pCsInfo.ext_info.rsp_clear_union_gift_history.inst_id_list)
                {
                    if (m_pGiftDictionary.ContainsKey(nInstID))
                    {
                        if (m_pGiftDictionary[nInstID] is DBUnionGift)
                        {
                            if (m_pUnOpenGiftSet.Remove(nInstID))
                            {
                                m_nUnOPenGiftNum--;
                            }
                            m_nGiftNum--;
                        }
                        else if (m_pGiftDictionary[nInstID] is DBUnionUserGift)
                        {
                            m_nGiftNum--;
                        }
                        m_pGiftDictionary.Remove(nInstID);
                    }
                }

                // Dispatched on success even when none of the listed ids were held locally.
                DispatchEvent(ON_CLEAN_GIFT_SUCCESS);
            }
            else
            {
                DispatchEvent(ON_CLEAN_GIFT_FAIL);
            }
        }
    }

    /// <summary>
    /// 获取联盟等级
    /// </summary>
    /// <returns></returns>
    public int GetAllianceGiftLevel()
    {
        return GetAllianceGiftLevelByPoint(GetAllianceGiftALLPoint());
    }

    /// <summary>
    /// 通过联盟财富值获取当前级别
    /// </summary>
    /// <param name="nPoint"></param>
    /// <returns></returns>
    public int GetAllianceGiftLevelByPoint(int nPoint)
    {
        // The list is ascending and later matches overwrite earlier ones, so this yields the
        // highest level whose threshold is strictly below nPoint. With thresholds (1,100) and
        // (2,300): 100 gives 0, 101 gives 1, 300 gives 1, and 301 gives 2. An empty table gives 0.
        int nLevel = 0;

        List<AllianceGiftLevelVO> pAllianceGiftLevelVOList = AllianceGiftLevelConfProxy.GetInstance.GetALLAllianceGiftLevelVOList();

        foreach (AllianceGiftLevelVO pAllianceGiftLevelVO in pAllianceGiftLevelVOList)
        {
            if (pAllianceGiftLevelVO.nPoint < nPoint)
            {
                nLevel = pAllianceGiftLevelVO.nLevel;
            }
        }

        return nLevel;
    }

    /// <summary>
    /// 现在所在区间的增加的点
    /// </summary>
    public int GetAllianceGiftNowPoint()
    {
        // Points earned inside the current level. With a total of 350 and level 2 at threshold
        // 300, this is 50. At level 0 the whole total is returned.
        return GetAllianceGiftALLPoint() - AllianceGiftLevelConfProxy.GetInstance.GetAllianceGiftPointByLevel(GetAllianceGiftLevel());
    }

    /// <summary>
    /// 获取现在区间的上限
    /// </summary>
    /// <returns></returns>
    public int GetAllianceGiftNowTopLimit()
    {
        // Returns the absolute threshold of the next level, not the width of the current range.
        // With thresholds (1,100), (2,300) and (3,600), level 2 gives 600. At the highest level
        // the next lookup throws.
        return AllianceGiftLevelConfProxy.GetInstance.GetAllianceGiftPointByLevel(GetAllianceGiftLevel() + 1);
    }

    /// <summary>
    /// 获取联盟财富总点数
    /// </summary>
    /// <returns></returns>
    public int GetAllianceGiftALLPoint()
    {
        // Returns 0 when LoginService has not been created or the user has no union data.
        if (!LoginService.hasInstance || LoginService.Instance.loginInfo.union_data == null)
        {
            return 0;
        }

        return LoginService.Instance.loginInfo.union_data.gift_score;
    }

    /// <summary>
    /// 获取礼物总数
    /// </summary>
    /// <returns></returns>
    public int GetGiftNum()
    {
        return m_nGiftNum;
    }

    /// <summary>
    /// 获取未打开的礼物数量
    /// </summary>
    /// <returns></returns>
    public int GetUnOpenGiftNum()
    {
        return m_nUnOPenGiftNum;
    }

    /// <summary>
    /// 是否失效
    /// </summary>
    /// <param name="pDBUnionGift"></param>
    /// <returns></returns>
    public bool IsGiftInvalidate(DBUnionGift pDBUnionGift)
    {
        // Elapsed server seconds since creation, turned into a TimeSpan. Days is at least 1 from
        // 86400 seconds, so 86399 gives false and 86400 gives true. A create_time ahead of server
        // time gives negative days, which gives false.
        TimeSpan pTimeSpan = new TimeSpan(0, 0, (LoginService.Instance.serverTime - (int)pDBUnionGift.create_time));
        if (pTimeSpan.Days >= 1)
        {
            return true;
        }

        return false;
    }

    #region 发送和领取
    /// <summary>
    /// Unlike the other requests, this one fills ext_info1. The reply is read from ext_info1 in the
    /// RspGetUnionGiftHistory branch.
    /// </summary>
    public uint ReqGiftInfo()
    {
        CsInfo pCsInfo = new CsInfo();
        pCsInfo.ext_info1 = new CsExtInfo1();
        pCsInfo.cmd = CmdID.ReqGetUnionGiftHistory;

        CmdReqGetUnionGiftHistory pCmdReqGetUnionGiftHistory = new CmdReqGetUnionGiftHistory();
        pCsInfo.ext_info1.req_union_gift_history = pCmdReqGetUnionGiftHistory;

        return SocketWrapper.Instance.SendData(pCsInfo);
    }

    /// <summary>
    /// Only sends the request. The map, counts and rewards change in the RspGetUnionGift branch
    /// when the server replies.
    /// </summary>
    public uint OpenGift(int nInstID)
    {
        CsInfo pCsInfo = new CsInfo();
        pCsInfo.ext_info = new CsExtInfo();
        pCsInfo.cmd = CmdID.ReqGetUnionGift;

        CmdReqGetUnionGift pCmdReqGetUnionGift = new CmdReqGetUnionGift();
        pCmdReqGetUnionGift.gift_inst_id = nInstID;
        pCsInfo.ext_info.req_get_union_gift = pCmdReqGetUnionGift;

        return SocketWrapper.Instance.SendData(pCsInfo);
    }

    /// <summary>
    /// 清除历史（全部）
    /// </summary>
    /// <returns></returns>
    public uint CleanGift()
    {
        // Collects expired unopened gifts and opened gifts not yet flagged as cleared. Unopened
        // gifts that are still valid are kept.
        List<int> pInstIDList = new List<int>();

        foreach (var pValue in m_pGiftDictionary)
        {
            if (pValue.Value is DBUnionGift)
            {
                DBUnionGift pDBUnionGift = pValue.Value as DBUnionGift;
                if (IsGiftInvalidate(pDBUnionGift))
                {
                    pInstIDList.Add(pDBUnionGift.inst_id);
                }
            }
            else if (pValue.Value is DBUnionUserGift)
            {
                DBUnionUserGift pDBUnionUserGift = pValue.Value as DBUnionUserGift;
                if (pDBUnionUserGift.clear_flag != 1)
                {
                    pInstIDList.Add(pDBUnionUserGift.inst);
                }
            }
        }

        if (pInstIDList.Count > 0)
        {
            CsInfo pCsInfo = new CsInfo();
            pCsInfo.ext_info = new CsExtInfo();
            pCsInfo.cmd = CmdID.ReqClearUnionGiftHistory;

            CmdReqClearUnionGiftHistory pCmdReqClearUnionGiftHistory = new CmdReqClearUnionGiftHistory();
            pCmdReqClearUnionGiftHistory.inst_id_list.AddRange(pInstIDList);
            pCsInfo.ext_info.req_clear_union_gift_history = pCmdReqClearUnionGiftHistory;

            return SocketWrapper.Instance.SendData(pCsInfo);
        }

        // When nothing qualifies, no request is sent and 0 is returned in place of a send id.
        return 0;
    }

    public uint CleanGift(int nInstID)
    {
        CsInfo pCsInfo = new CsInfo();
        pCsInfo.ext_info = new CsExtInfo();
        pCsInfo.cmd = CmdID.ReqClearUnionGiftHistory;

        CmdReqClearUnionGiftHistory pCmdReqClearUnionGiftHistory = new CmdReqClearUnionGiftHistory();
        // Sends the single id whatever its state. The reply goes through the same clear branch as
        // the bulk version.
        pCmdReqClearUnionGiftHistory.inst_id_list.Add(nInstID);
        pCsInfo.ext_info.req_clear_union_gift_history = pCmdReqClearUnionGiftHistory;

        return SocketWrapper.Instance.SendData(pCsInfo);
    }
    #endregion
}
