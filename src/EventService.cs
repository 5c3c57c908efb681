/*
 * Keeps the server's current event list, keyed by event type, and updates the player's and
 * alliance's event points held in the login data. OnInitialize subscribes to socket messages and
 * sends the event-list request. OnSeverMsg then stores list answers, asks for kingdom event
 * details, records the opposing servers and merges point updates, raising an event for each kind
 * of reply. The query methods read that shared state and LoginService data. The two Get methods at
 * the end build and send requests. The dictionary is created in OnInitialize, so that step has to
 * run before the queries.
 */
using System;
using System.Collections.Generic;
using data;

public class EventService : TInstanceWithEventDispatcher<EventService>
{
    public const string ON_EVENT_CHANGE = "ON_EVENT_CHANGE";
    public const string ON_GET_EVENT_INFO_SUCCESS = "ON_GET_EVENT_INFO_SUCCESS";
    public const string ON_GET_EVENT_INFO_FAIL = "ON_GET_EVENT_INFO_FAIL";                      //获取活动数据失败
    public const string ON_NOTICE_EVENT_POINT_CHANGE = "ON_NOTICE_EVENT_POINT_CHANGE";          //活动数据发生变化

    /// <summary>
    /// One entry per event type. A newer list answer replaces the entry for the same type.
    /// </summary>
    private Dictionary<int, EventAdvancedVO> m_pEventAdvancedVODictionary;

    /// <summary>
    /// Servers taking part in the kingdom event, taken from the last type 1 event-info answer.
    /// </summary>
    private List<int> m_pVSServerList = new List<int>();

    /// <summary>
    /// True only when a kingdom event is stored, its status is BEING and its pvp_mode is 1.
    /// </summary>
    public bool IsKingdomEventPvPMode
    {
        get
        {
            if(m_pEventAdvancedVODictionary.ContainsKey((int)EventType.KINGDOM))
            {
                EventBaseInfo pInfo = m_pEventAdvancedVODictionary[(int)EventType.KINGDOM].pEventBaseInfo;
                if(pInfo != null && pInfo.status == (int)EventStatus.BEING && pInfo.pvp_mode == 1)
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Builds a new list on every read, sorted by event type ascending, so changes to the list do
    /// not touch the stored events.
    /// </summary>
    public List<EventAdvancedVO> pEventAdvancedVOList
    {
        get
        {
            List<EventAdvancedVO> pList = new List<EventAdvancedVO>(m_pEventAdvancedVODictionary.Values);
            pList.Sort(delegate(EventAdvancedVO pVOa, EventAdvancedVO pVOb)
            {
                return pVOa.pEventBaseInfo.type.CompareTo(pVOb.pEventBaseInfo.type);
            });
            return pList;
        }
    }

    public EventService()
	{
        
    }

    protected override void OnInitialize()
    {
        m_pEventAdvancedVODictionary = new Dictionary<int, EventAdvancedVO>();
        m_pVSServerList = new List<int>();
        // Subscribing before the request is sent lets the reply to GetBaseEventInfo reach
        // OnSeverMsg.
        SocketWrapper.Instance.OnSeverMsg += OnSeverMsg;
        m_bIsInit = true;
        GetBaseEventInfo();
    }

    protected override void OnDispose()
    {
        if(m_pEventAdvancedVODictionary != null)
        {
            m_pEventAdvancedVODictionary.Clear();
            m_pEventAdvancedVODictionary = null;
        }
        if(m_pVSServerList != null)
        {
            m_pVSServerList.Clear();
            m_pVSServerList = null;
        }
        SocketWrapper.Instance.OnSeverMsg -= OnSeverMsg;
        base.OnDispose();
    }

    /// <summary>
    /// Handles three reply commands and ignores any other.
    /// </summary>
    private void OnSeverMsg(CsInfo pCsInfo)
    {
        if(pCsInfo.cmd == CmdID.RspGetEventList)
        {
            if(pCsInfo.result == 0)
            {
                // Each listed event replaces any stored event of the same type. Types missing from
                // the answer keep their old entry.
                List<EventBaseInfo> pList = pCsInfo.ext_info1.rsp_get_event_list.event_base_info;

                pList.ForEach((EventBaseInfo pEventBaseInfo) =>
                {
                    EventAdvancedVO pEventAdvancedVO = new EventAdvancedVO(pEventBaseInfo);
                    if (m_pEventAdvancedVODictionary.ContainsKey(pEventBaseInfo.type))
                    {
                        m_pEventAdvancedVODictionary[pEventBaseInfo.type] = pEventAdvancedVO;
                    }
                    else
                    {
                        m_pEventAdvancedVODictionary.Add(pEventBaseInfo.type, pEventAdvancedVO);
                    }
                    // A kingdom event in DISPLAY state triggers a detail request, whose reply
                    // arrives later as RspGetEventInfo.
                    if((pEventBaseInfo.type == (int)EventType.KINGDOM && pEventBaseInfo.status == (int)EventStatus.DISPLAY))       //请求国战活动详细信息
                    {
                        GetEventInfo(pEventBaseInfo);
                    }
                });

                DispatchEvent(ON_EVENT_CHANGE, pList);
            }
            else if (m_pEventAdvancedVODictionary.Count == 0)
            {
                // A failed list reply shows an alert only when nothing is stored yet. Otherwise
                // earlier data stays in place without a message.
                Alert.Show(null, LM.getText("com@GetEventError", pCsInfo.cmd), null);
            }
        }
        else if(pCsInfo.cmd == CmdID.RspGetEventInfo)
        {
            if(pCsInfo.result == 0)
            {
                // Only type 1 details carry the server list that GetKingdomEventEnemyServer reads.
                if(pCsInfo.ext_info1.rsp_get_event_info.event_info.type == 1)
                {
                    m_pVSServerList = pCsInfo.ext_info1.rsp_get_event_info.event_info.VSServer;
                }
                DispatchEvent(ON_GET_EVENT_INFO_SUCCESS, pCsInfo.ext_info1.rsp_get_event_info.event_info);
            }
            else
            {
                // A failure shows an alert and also notifies listeners, so that they stop waiting.
                Alert.Show(null, LM.getText("com@GetEventError", pCsInfo.cmd), null);
                DispatchEvent(ON_GET_EVENT_INFO_FAIL);
            }
        }
        else if(pCsInfo.cmd == CmdID.RspNoticeEventPoints)
        {
            if(pCsInfo.result == 0)
            {
                foreach(OnceEventInfo pOnceEventInfo in pCsInfo.ext_info1.rsp_notice_event_points.event_info)
                {
                    // save_flag 1 marks the player's own record and 2 the alliance's. Records with
                    // other flags are not stored, but they still go out in the dispatched list.
                    if(pOnceEventInfo.save_flag == 1)
                    {
                        //玩家自己参与的活动数据
                        if(LoginService.hasInstance && LoginService.Instance.loginInfo.home_user_data.event_info != null)
                        {
                            // A stored record of the same event type is removed before the new one
                            // is appended, so the new record takes its place.
                            OnceEventInfo pHaveInfo = LoginService.Instance.loginInfo.home_user_data.event_info.event_info.Find(delegate (OnceEventInfo pInfo)          //查询玩家是否已有此数据
                            {
                                return pInfo.event_type == pOnceEventInfo.event_type;
                            });
                            if (pHaveInfo != null)
                            {
                                LoginService.Instance.loginInfo.home_user_data.event_info.event_info.Remove(pHaveInfo);
                            }
                            LoginService.Instance.loginInfo.home_user_data.event_info.event_info.Add(pOnceEventInfo);
                        }
                    }
                    else if(pOnceEventInfo.save_flag == 2)
                    {
                        //玩家所在联盟正在参与的活动数据
                        if(LoginService.Instance.loginInfo.union_data != null && LoginService.Instance.loginInfo.union_data.event_info != null)
                        {
                            // Same replace-by-type step for the alliance's records. It is skipped
                            // when the player has no alliance or the alliance has no event data.
                            OnceEventInfo pHaveInfo = LoginService.Instance.loginInfo.union_data.event_info.event_info.Find(delegate (OnceEventInfo pInfo)          //查询玩家是否已有此数据
                            {
                                return pInfo.event_type == pOnceEventInfo.event_type;
                            });
                            if (pHaveInfo != null)
                            {
                                LoginService.Instance.loginInfo.union_data.event_info.event_info.Remove(pHaveInfo);
                            }
                            LoginService.Instance.loginInfo.union_data.event_info.event_info.Add(pOnceEventInfo);
                        }
                    }
                }
                // Dispatched even when no record was stored.
                DispatchEvent(ON_NOTICE_EVENT_POINT_CHANGE, pCsInfo.ext_info1.rsp_notice_event_points.event_info);
            }
        }
    }

    /// <summary>
    /// Returns the first server in the VS list that is not the player's own. With [5, 7] and base_k
    /// 5 it gives 7. An empty list, or one holding only the player's server, gives -1.
    /// </summary>
    public int GetKingdomEventEnemyServer()
    {
        for(int i = 0; i < m_pVSServerList.Count; i++)
        {
            if(m_pVSServerList[i] != LoginService.Instance.loginInfo.home_user_data.base_info.base_k)
            {
                return m_pVSServerList[i];
            }
        }
        return -1;
    }

    /// <summary>
    /// Returns null for a type that was not in the list replies.
    /// </summary>
    public EventAdvancedVO GetEventAdvancedVOByType(int nType)
    {
        if(m_pEventAdvancedVODictionary.ContainsKey(nType))
        {
            return m_pEventAdvancedVODictionary[nType];
        }
        return null;
    }

    /// <summary>
    /// Searches the player's records, or the alliance's when bAlliance is true. Returns null when
    /// the login service, the record set or a record of that type is absent.
    /// </summary>
    public OnceEventInfo GetOnceEventInfoByType(int nType, bool bAlliance)
    {
        if(LoginService.hasInstance)
        {
            if(!bAlliance)
            {
                if(LoginService.Instance.loginInfo.home_user_data.event_info != null)
                {
                    return LoginService.Instance.loginInfo.home_user_data.event_info.event_info.Find(delegate (OnceEventInfo pInfo)          //查询玩家是否已有此数据
                    {
                        return pInfo.event_type == nType;
                    });
                }
            }
            else
            {
                if(LoginService.Instance.loginInfo.union_data != null && LoginService.Instance.loginInfo.union_data.event_info != null)
                {
                    return LoginService.Instance.loginInfo.union_data.event_info.event_info.Find(delegate (OnceEventInfo pInfo)          //查询玩家是否已有此数据
                    {
                        return pInfo.event_type == nType;
                    });
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Points count only when the stored record is for this event ID and has not ended by server
    /// time; otherwise the result is 0. For example, an ended record with 500 points gives 0.
    /// </summary>
    public int GetEventPointByID(int nID, int nType, bool bAlliance = false)
    {
        OnceEventInfo pInfo = GetOnceEventInfoByType(nType, bAlliance);

        if(pInfo != null && pInfo.event_id == nID && pInfo.end_time > LoginService.Instance.serverTime)
        {
            return pInfo.point;
        }
        return 0;
    }

    /// <summary>
    /// Takes at most the first five entries of the full sorted ranking.
    /// </summary>
    public List<AllianceEventRankInfo> GetTop5AllianceEventRankInfoByEventType(int nType)
    {
        List<AllianceEventRankInfo> pList = GetALLAllianceEventRankInfoByEventType(nType);
        if(pList.Count > 5)
        {
            return pList.GetRange(0, 5);
        }
        return pList;
    }

    /// <summary>
    /// Builds one entry per alliance member. A missing or expired record counts as 0 points. The
    /// list is empty when the player has no alliance.
    /// </summary>
    public List<AllianceEventRankInfo> GetALLAllianceEventRankInfoByEventType(int nType)
    {
        List<AllianceEventRankInfo> pList = new List<AllianceEventRankInfo>();
        if(LoginService.Instance.loginInfo.union_data != null)
        {
            List<DBUnionUser> pUnionList = LoginService.Instance.loginInfo.union_data.user_list;
            foreach(DBUnionUser pInfo in pUnionList)
            {
                AllianceEventRankInfo pRankInfo = new AllianceEventRankInfo();
                pRankInfo.pDBUnionUser = pInfo;
                DBUserEventInfo pEventInfo = pInfo.event_info.Find(delegate (DBUserEventInfo pEventInfoPre)
                {
                    return pEventInfoPre.event_type == nType;
                });
                if(pEventInfo != null && pEventInfo.end_time > LoginService.Instance.serverTime)
                {
                    pRankInfo.nPoint = pEventInfo.point;
                }
                else
                {
                    pRankInfo.nPoint = 0;
                }
                pList.Add(pRankInfo);
            }
            pList.Sort(
                delegate(AllianceEventRankInfo pUsera, AllianceEventRankInfo pUserb)
                {
                    // Two members with no points are ordered by user_level ascending. Otherwise
                    // higher points come first, so points 300, 0 and 120 sort as 300, 120, 0.
                    if(pUsera.nPoint == 0 && pUserb.nPoint == 0)
                    {
                        return pUsera.pDBUnionUser.user_level.CompareTo(pUserb.pDBUnionUser.user_level);
                    }
                    return -pUsera.nPoint.CompareTo(pUserb.nPoint);
                });
        }
        return pList;
    }

    /// <summary>
    /// 请求活动状态
    /// </summary>
    public uint GetBaseEventInfo()
    {
        // Returns 0 without sending when there is no login data. Otherwise it returns what
        // SendData returns.
        if(!LoginService.hasInstance || LoginService.Instance.loginInfo.home_user_data.base_info == null)
        {
            return 0;
        }

        CsInfo pCsInfo = new CsInfo();

        pCsInfo.ext_info1 = new CsExtInfo1();

        pCsInfo.cmd = CmdID.ReqGetEventList;

        CmdReqGetEventList pInfo = new CmdReqGetEventList();
        pInfo.server_id = LoginService.Instance.loginInfo.home_user_data.base_info.base_k;
        pCsInfo.ext_info1.req_get_event_list = pInfo;

        return SocketWrapper.Instance.SendData(pCsInfo);
    }

    /// <summary>
    /// Returns 0 without sending when login data is missing. The reply is handled in OnSeverMsg as
    /// RspGetEventInfo.
    /// </summary>
    public uint GetEventInfo(EventBaseInfo pEventBaseInfo)
    {
        if(!LoginService.hasInstance || LoginService.Instance.loginInfo == null)
        {
            return 0;
        }

        // The player's own record is preferred, and the alliance's record is used if the player
        // has none.
        OnceEventInfo pOnceEventInfo = GetOnceEventInfoByType(pEventBaseInfo.type, false);
        if (pOnceEventInfo == null)
        {
            pOnceEventInfo = GetOnceEventInfoByType(pEventBaseInfo.type, true);
        }

        CsInfo pCsInfo = new CsInfo();

        pCsInfo.ext_info1 = new CsExtInfo1();

        pCsInfo.cmd = CmdID.ReqGetEventInfo;

        CmdReqGetEventInfo pInfo = new CmdReqGetEventInfo();
        // Fields from a missing record are sent as 0. Union fields are also 0 when the player has
        // no alliance.
        pInfo.event_id = pOnceEventInfo != null ? pOnceEventInfo.event_id : 0;
        pInfo.event_type = pEventBaseInfo.type;
        pInfo.person_sec = pOnceEventInfo != null ? pOnceEventInfo.person_sec : 0;
        pInfo.union_id = LoginService.Instance.loginInfo.union_data != null ? LoginService.Instance.loginInfo.union_data.union_id : 0;
        pInfo.union_level = LoginService.Instance.loginInfo.union_data != null ? TInstanceWithEventDispatcher<AllianceGiftService>.GetInstance.GetAllianceGiftLevel() : 0;
        pInfo.union_sec = pOnceEventInfo != null ? pOnceEventInfo.union_sec : 0;
        pInfo.user_level = LoginService.Instance.loginInfo.home_user_data.base_info.level;
        pCsInfo.ext_info1.req_get_event_info = pInfo;

        return SocketWrapper.Instance.SendData(pCsInfo);
    }
}

/// <summary>
/// Pairs an alliance member with its points for one event type, as built by
/// GetALLAllianceEventRankInfoByEventType.
/// </summary>
public class AllianceEventRankInfo
{
    public DBUnionUser pDBUnionUser;
    public int nPoint;
}
