/*
 * Singleton cache of brief user and union info fetched from the server. Callers queue IDs through
 * ReqUserSimpleInfo or ReqUnionSimpleInfo. IDs that are already cached and fresh only trigger an
 * immediate success event, while the rest go into pending queues, and a SimpleInfoCheckQueue
 * object is created and handed CheckQueue, which sends one batched request per kind when none is
 * in flight. OnSeverMsg stores each returned entry with its arrival time, removes it from the
 * pending queue, may chain a union request for a user, and dispatches success or fail. The getters
 * treat entries older than uInvaliDateTime seconds as absent.
 */
using System.Collections.Generic;
using data;

public class SimpleInfoService : TInstanceWithEventDispatcher<SimpleInfoService>
{
    public const string ON_GET_USER_SIMPLE_INFO_SUCCESS = "ON_GET_USER_SIMPLE_INFO_SUCCESS";
    public const string ON_GET_USER_SIMPLE_INFO_FAIL = "ON_GET_USER_SIMPLE_INFO_FAIL";

    public const string ON_GET_UNION_SIMPLE_INFO_SUCCESS = "ON_GET_UNION_SIMPLE_INFO_SUCCESS";
    public const string ON_GET_UNION_SIMPLE_INFO_FAIL = "ON_GET_UNION_SIMPLE_INFO_FAIL";

    /// <summary>
    /// Caches keyed by union ID and by user ID, each entry holding its storage time.
    /// </summary>
    private Dictionary<int, SimpleInfoServiceData.UnionSimpleInfoWithDate> m_pUnionSimpleInfoCache = null;
    private Dictionary<int, SimpleInfoServiceData.UserSimpleInfoWithDate> m_pUserSimpleInfoCache = null;

    /// <summary>
    /// Pending user IDs. The value says whether to request that user's union when the reply
    /// arrives.
    /// </summary>
    private Dictionary<int, bool> m_pUserIDPriorityList = null;
    /// <summary>
    /// Pending union IDs in insertion order, kept free of duplicates by the IndexOf checks.
    /// </summary>
    private List<int> m_pAllianceIDPriorityList = null;
    /// <summary>
    /// In-flight flags, set when a batch is sent and cleared on the matching reply, success or
    /// fail, so at most one batch of each kind is outstanding.
    /// </summary>
    private bool m_bIsRequestUnionSimpleInfo = false;
    private bool m_bIsRequestUserSimpleInfo = false;
    /// <summary>
    /// Time of the latest queueing for each kind, compared in CheckQueue.
    /// </summary>
    private uint m_uLastUnionReqTimeStamp;
    private uint m_uLastUserReqTimeStamp;

    /// <summary>
    /// 无效的数据的时间戳
    /// </summary>
    public static uint uInvaliDateTime = 120;

    /// <summary>
    /// 数据请求队列数
    /// </summary>
    public int nQueueCount
    {
        get
        {
            // Before initialization the queues may be null, so 0 is returned.
            if (m_bIsInit)
                return m_pUserIDPriorityList.Count + m_pAllianceIDPriorityList.Count;

            return 0;
        }
    }

    /// <summary>
    /// Reinitializing reuses and clears existing collections, resets both in-flight flags, and
    /// subscribes to server messages.
    /// </summary>
    protected override void OnInitialize()
    {
        if (m_pUserSimpleInfoCache == null) m_pUserSimpleInfoCache = new Dictionary<int, SimpleInfoServiceData.UserSimpleInfoWithDate>();
        else m_pUserSimpleInfoCache.Clear();

        if (m_pUnionSimpleInfoCache == null) m_pUnionSimpleInfoCache = new Dictionary<int, SimpleInfoServiceData.UnionSimpleInfoWithDate>();
        else m_pUnionSimpleInfoCache.Clear();

        if (m_pUserIDPriorityList == null) m_pUserIDPriorityList = new Dictionary<int, bool>();
        else m_pUserIDPriorityList.Clear();

        if (m_pAllianceIDPriorityList == null) m_pAllianceIDPriorityList = new List<int>();
        else m_pAllianceIDPriorityList.Clear();

        m_bIsRequestUnionSimpleInfo = false;
        m_bIsRequestUserSimpleInfo = false;

        SocketWrapper.Instance.OnSeverMsg += OnSeverMsg;

        m_bIsInit = true;
    }

    /// <summary>
    /// 开始检查队列
    /// </summary>
    private void BeginCheckQueue()
    { 
        // Only one queue object is kept; an existing one is reused with the callback it already
        // has.
        SimpleInfoCheckQueue pQueue = UnityEngine.Object.FindObjectOfType<SimpleInfoCheckQueue>();
        if (pQueue == null)
        {
            UnityEngine.GameObject pGameObject = new UnityEngine.GameObject{ name = "SimpleInfoCheckQueue" };
            pQueue = pGameObject.AddComponent<SimpleInfoCheckQueue>();
            pQueue.hCallAction = this.CheckQueue;
        }        
    }

    /// <summary>
    /// 检查队列
    /// </summary>
    private void CheckQueue()
    {
        // Each Force call sends nothing while a batch of that kind is in flight or its queue is
        // empty.
        if (m_uLastUnionReqTimeStamp - TimeUtil.GetTimeStamp() > 1)
        {
            ForceReqUnionSimpleInfo();
        }
        if (m_uLastUserReqTimeStamp - TimeUtil.GetTimeStamp() > 1)
        {
            ForceReqUserSimpleInfo();
        }
    }

    /// <summary>
    /// Destroys the check-queue object and releases all collections before unsubscribing from the
    /// socket.
    /// </summary>
    protected override void OnDispose()
    {
        SimpleInfoCheckQueue pQueue = UnityEngine.Object.FindObjectOfType<SimpleInfoCheckQueue>();
        if (pQueue != null)
        {
            UnityEngine.Object.Destroy(pQueue.gameObject);
        }

        if (m_pUserSimpleInfoCache != null)
        {
            m_pUserSimpleInfoCache.Clear();
            m_pUserSimpleInfoCache = null;
        }

        if (m_pUnionSimpleInfoCache != null)
        {
            m_pUnionSimpleInfoCache.Clear();
            m_pUnionSimpleInfoCache = null;
        }

        if (m_pUserIDPriorityList != null)
        {
            m_pUserIDPriorityList.Clear();
            m_pUserIDPriorityList = null;
        }

        if (m_pAllianceIDPriorityList != null)
        {
            m_pAllianceIDPriorityList.Clear();
            m_pAllianceIDPriorityList = null;
        }

        SocketWrapper.Instance.OnSeverMsg -= OnSeverMsg;

        base.OnDispose();
    }

    private void OnSeverMsg(CsInfo pCsInfo)
    {
        if (pCsInfo.cmd == CmdID.RspGetUserSimpleInfo)
        {
            if (pCsInfo.result == 0)
            {
                // A reply holding a single entry with uin 0 clears the whole pending user queue.
                // The loop below still caches that entry under key 0.
                if (pCsInfo.ext_info.rsp_get_user_simple_info.user_simplet_info_list.Count == 1 && pCsInfo.ext_info.rsp_get_user_simple_info.user_simplet_info_list[0].uin == 0)
                {
                    m_pUserIDPriorityList.Clear();
                }

                foreach (UserSimpleInfo pUserSimpleInfo in pCsInfo.ext_info.rsp_get_user_simple_info.user_simplet_info_list)
                {
                    if (m_pUserIDPriorityList.ContainsKey(pUserSimpleInfo.uin))
                    {
                        // A true flag from the request chains a union request for this user's
                        // union_id; that request skips a union_id of 0.
                        if (m_pUserIDPriorityList[pUserSimpleInfo.uin])
                            ReqUnionSimpleInfo(pUserSimpleInfo.union_id);

                        m_pUserIDPriorityList.Remove(pUserSimpleInfo.uin);
                    }

                    // An existing holder is updated in place, with a fresh timestamp, rather than
                    // replaced.
                    if (m_pUserSimpleInfoCache.ContainsKey(pUserSimpleInfo.uin))
                    {
                        m_pUserSimpleInfoCache[pUserSimpleInfo.uin].pUserSimpleInfo = pUserSimpleInfo;
                        m_pUserSimpleInfoCache[pUserSimpleInfo.uin].uStorageTimeStamp = TimeUtil.GetTimeStamp();
                    }
                    else
                    {
                        SimpleInfoServiceData.UserSimpleInfoWithDate pUserSimpleInfoWithDate = new SimpleInfoServiceData.UserSimpleInfoWithDate();
                        pUserSimpleInfoWithDate.pUserSimpleInfo = pUserSimpleInfo;
                        pUserSimpleInfoWithDate.uStorageTimeStamp = TimeUtil.GetTimeStamp();
                        m_pUserSimpleInfoCache.Add(pUserSimpleInfo.uin, pUserSimpleInfoWithDate);
                    }
                }

                // Success is dispatched once per reply, not once per user.
                DispatchEvent(ON_GET_USER_SIMPLE_INFO_SUCCESS);
            }
            else
            {
                // On failure every pending user ID is dropped rather than retried, so callers must
                // request them again.
                m_pUserIDPriorityList.Clear();
                DispatchEvent(ON_GET_USER_SIMPLE_INFO_FAIL);
            }

            // Cleared in both branches so the next batch can go out.
            m_bIsRequestUserSimpleInfo = false;
        }
        else if (pCsInfo.cmd == CmdID.RspGetUnionSimpleInfo)
        {
            if (pCsInfo.result == 0)
            {
                // Same rule as for users: a single entry with union_id 0 clears every pending
                // union ID.
                if (pCsInfo.ext_info.rsp_get_union_simple_info.union_simple_info_list.Count == 1 && pCsInfo.ext_info.rsp_get_union_simple_info.union_simple_info_list[0].union_id == 0)
                {
                    m_pAllianceIDPriorityList.Clear();
                }

                foreach (UnionSimpleInfo pUnionSimpleInfo in pCsInfo.ext_info.rsp_get_union_simple_info.union_simple_info_list)
                {
                    // Only IDs named in the reply leave the queue; any others stay pending for a
                    // later batch.
                    if (m_pAllianceIDPriorityList.IndexOf(pUnionSimpleInfo.union_id) != -1)
                    {
                        m_pAllianceIDPriorityList.Remove(pUnionSimpleInfo.union_id);
                    }

                    if (m_pUnionSimpleInfoCache.ContainsKey(pUnionSimpleInfo.union_id))
                    {
                        m_pUnionSimpleInfoCache[pUnionSimpleInfo.union_id].pUnionSimpleInfo = pUnionSimpleInfo;
                        m_pUnionSimpleInfoCache[pUnionSimpleInfo.union_id].uStorageTimeStamp = TimeUtil.GetTimeStamp();
                    }
                    else
                    {
                        SimpleInfoServiceData.UnionSimpleInfoWithDate pUnionSimpleInfoWithDate = new SimpleInfoServiceData.UnionSimpleInfoWithDate();
                        pUnionSimpleInfoWithDate.pUnionSimpleInfo = pUnionSimpleInfo;
                        pUnionSimpleInfoWithDate.uStorageTimeStamp = TimeUtil.GetTimeStamp();
                        m_pUnionSimpleInfoCache.Add(pUnionSimpleInfo.union_id, pUnionSimpleInfoWithDate);
                    }
                }

                DispatchEvent(ON_GET_UNION_SIMPLE_INFO_SUCCESS);
            }
            else
            {
                // A failed reply drops every pending union ID.
                m_pAllianceIDPriorityList.Clear();
                DispatchEvent(ON_GET_UNION_SIMPLE_INFO_FAIL);
            }

            m_bIsRequestUnionSimpleInfo = false;
        }
    }

    /// <summary>
    /// 根据用户ID获取用户的简要信息
    /// </summary>
    /// <param name="nID">用户ID</param>
    /// <returns>用户的简要信息</returns>
    public UserSimpleInfo GetUserSimpleInfoByID(int nID)
    {
        // Returns null both for unknown IDs and for stale entries. Stale entries stay in the cache
        // until a reply overwrites them.
        if (m_pUserSimpleInfoCache.ContainsKey(nID) && !m_pUserSimpleInfoCache[nID].bIsInvaliDate)
        {
            return m_pUserSimpleInfoCache[nID].pUserSimpleInfo;
        }

        return null;
    }

    /// <summary>
    /// 根据用户联盟ID获取用户联盟的简要信息
    /// </summary>
    /// <param name="nID">用户联盟ID</param>
    /// <returns>用户联盟的简要信息</returns>
    public UnionSimpleInfo GetUnionSimpleInfoByID(int nID)
    {
        if (m_pUnionSimpleInfoCache.ContainsKey(nID) && !m_pUnionSimpleInfoCache[nID].bIsInvaliDate)
        {
            return m_pUnionSimpleInfoCache[nID].pUnionSimpleInfo;
        }

        return null;
    }

    /// <summary>
    /// Wraps one ID in a list; the list overload's rules apply.
    /// </summary>
    public void ReqUserSimpleInfo(int nID, bool bReqAlliance = true)
    {
        List<int> pIDList = new List<int>();
        pIDList.Add(nID);
        ReqUserSimpleInfo(pIDList, bReqAlliance);
    }

    public void ReqUserSimpleInfo(List<int> pIDList, bool bReqAlliance = true)
    {
        bool bHaveSuccess = false;

        foreach (int nUserID in pIDList)
        {
            // ID 0 is skipped.
            if (nUserID == 0)
                continue;

            // A fresh cache hit needs no request, and a single hit is enough to dispatch success
            // for the whole call.
            if (m_pUserSimpleInfoCache.ContainsKey(nUserID) && !m_pUserSimpleInfoCache[nUserID].bIsInvaliDate)
            {
                bHaveSuccess = true;
                continue;
            }
            
            // An ID that is already queued keeps the bReqAlliance flag it was first queued with.
            if (!m_pUserIDPriorityList.ContainsKey(nUserID))
            {
                m_pUserIDPriorityList.Add(nUserID, bReqAlliance);
            }

            // Updated for every uncached ID, whether or not it was already queued.
            m_uLastUserReqTimeStamp = TimeUtil.GetTimeStamp();
        }

        if (bHaveSuccess)
            DispatchEvent(ON_GET_USER_SIMPLE_INFO_SUCCESS);

        // Runs even when nothing was queued; it only makes sure the queue object exists.
        BeginCheckQueue();
    }

    /// <summary>
    /// 发送用户请求
    /// </summary>
    private uint ReqUserSimpleInfo()
    {
        m_bIsRequestUserSimpleInfo = true;
        CsInfo pCsInfo = new CsInfo();
        pCsInfo.ext_info = new CsExtInfo();

        pCsInfo.cmd = CmdID.ReqGetUserSimpleInfo;
        CmdReqGetUserSimpleInfo pCmdReqGetUserSimpleInfo = new CmdReqGetUserSimpleInfo();
        // Sends every pending ID. IDs leave the queue only when a reply names them or a failure
        // clears it.
        pCmdReqGetUserSimpleInfo.uin_list.AddRange(new List<int>(m_pUserIDPriorityList.Keys));
        pCsInfo.ext_info.req_get_user_simple_info = pCmdReqGetUserSimpleInfo;

        // Returns SendData's result unchanged.
        return SocketWrapper.Instance.SendData(pCsInfo);
    }

    public void ReqUnionSimpleInfo(int nID)
    {
        List<int> pIDList = new List<int>();
        pIDList.Add(nID);
        ReqUnionSimpleInfo(pIDList);
    }

    public void ReqUnionSimpleInfo(List<int> pIDList)
    {
        bool bHaveSuccess = false;
        
        foreach (int nAllianceId in pIDList)
        {
            if (nAllianceId == 0)
                continue;

            if (m_pUnionSimpleInfoCache.ContainsKey(nAllianceId) && !m_pUnionSimpleInfoCache[nAllianceId].bIsInvaliDate)
            {
                bHaveSuccess = true;
                continue;
            }
            
            if (m_pAllianceIDPriorityList.IndexOf(nAllianceId) == -1)
            {
                m_pAllianceIDPriorityList.Add(nAllianceId);
                // Unlike the user path, the timestamp moves only when a new ID is queued.
                m_uLastUnionReqTimeStamp = TimeUtil.GetTimeStamp();
            }
        }

        if (bHaveSuccess)
            DispatchEvent(ON_GET_UNION_SIMPLE_INFO_SUCCESS);

        BeginCheckQueue();
    }

    /// <summary>
    /// 发送联盟请求
    /// </summary>
    private uint ReqUnionSimpleInfo()
    {
        m_bIsRequestUnionSimpleInfo = true;
        CsInfo pCsInfo = new CsInfo();
        pCsInfo.ext_info = new CsExtInfo();

        pCsInfo.cmd = CmdID.ReqGetUnionSimpleInfo;
        CmdReqGetUnionSimpleInfo pCmdReqGetUnionSimpleInfo = new CmdReqGetUnionSimpleInfo();
        pCmdReqGetUnionSimpleInfo.union_id_list.AddRange(m_pAllianceIDPriorityList);
        pCsInfo.ext_info.req_get_union_simple_info = pCmdReqGetUnionSimpleInfo;

        return SocketWrapper.Instance.SendData(pCsInfo);
    }

    /// <summary>
    /// 强制发送用户列表请求
    /// </summary>
    public void ForceReqUserSimpleInfo()
    {
        // Skipped while a batch is in flight or when nothing is pending.
        if (!m_bIsRequestUserSimpleInfo && m_pUserIDPriorityList.Count > 0)
        {
            ReqUserSimpleInfo();
        }
    }

    /// <summary>
    /// 强制发送联盟列表请求
    /// </summary>
    public void ForceReqUnionSimpleInfo()
    {
        // Same guard as for users: no send while a union batch is outstanding or the queue is
        // empty.
        if (!m_bIsRequestUnionSimpleInfo && m_pAllianceIDPriorityList.Count > 0)
        {
            ReqUnionSimpleInfo();
        }        
    }
}

namespace SimpleInfoServiceData
{
    /// <summary>
    /// 带时间的用户简要信息
    /// </summary>
    public class UserSimpleInfoWithDate
    {
        /// <summary>
        /// 用户简要信息
        /// </summary>
        public data.UserSimpleInfo pUserSimpleInfo;

        /// <summary>
        /// 缓存时间戳
        /// </summary>
        public uint uStorageTimeStamp;

        /// <summary>
        /// 数据是否过期
        /// </summary>
        public bool bIsInvaliDate
        {
            // Unsigned seconds. For example, an entry stored at 1000 is still fresh at 1120 (120
            // is not > 120) and stale at 1121.
            get { return TimeUtil.GetTimeStamp() - uStorageTimeStamp > SimpleInfoService.uInvaliDateTime; }
        }
    }

    /// <summary>
    /// 带时间的用户联盟简要信息
    /// </summary>
    public class UnionSimpleInfoWithDate
    {
        /// <summary>
        /// 用户联盟简要信息
        /// </summary>
        public data.UnionSimpleInfo pUnionSimpleInfo;

        /// <summary>
        /// 缓存时间戳
        /// </summary>
        public uint uStorageTimeStamp;

        /// <summary>
        /// 数据是否过期
        /// </summary>
        public bool bIsInvaliDate
        {
            // Same freshness rule as the user holder, using the shared uInvaliDateTime.
            get { return TimeUtil.GetTimeStamp() - uStorageTimeStamp > SimpleInfoService.uInvaliDateTime; }
        }
    }
}
