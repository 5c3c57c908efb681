/*
 * Fetches past event results as XML files, one per day or per hour, and gathers them into a list
 * sorted by end time. GetHistoryInfo builds the request URLs from the server time and the event
 * type, then starts one load per URL through LoadManager. Every success or failure callback goes
 * to OnLoadResult, which parses non-empty text with SetSource and counts the answers. Once all
 * answers are in, listeners get ON_GET_HISTORY_SUCCESS with the list. If loading stops first, they
 * get ON_GET_HISTORY_FAIL. A request ID captured by the callbacks keeps answers from an older
 * request out of a newer one.
 */
using data;
using System;
using System.Collections.Generic;
using XmlParser;
using UnityEngine;

public class EventHistoryService : TInstanceWithEventDispatcher<EventHistoryService>
{
    public const string ON_GET_HISTORY_FAIL = "ON_GET_HISTORY_FAIL";
    public const string ON_GET_HISTORY_SUCCESS = "ON_GET_HISTORY_SUCCESS";

    /// <summary>
    /// Parsed results of the current request. It is cleared when a request starts and sorted once
    /// every answer has arrived.
    /// </summary>
    private List<EventHistoryVO> m_pEventHistoryVOList;
    /// <summary>
    /// URLs of the current request. Its count is the number of answers OnLoadResult waits for.
    /// </summary>
    private List<string> m_pRequestList;
    /// <summary>
    /// Answers received for the current request, failures included.
    /// </summary>
    private int m_nLoadCount;
    /// <summary>
    /// Raised by one for each request. Each callback compares its captured copy with this value and
    /// drops the answer if they differ.
    /// </summary>
    private int m_nRequestId;

    public EventHistoryService()
	{
        Initialize();
    }
    
    /// <summary>
    /// 初始化
    /// </summary>
    protected override void OnInitialize()
    {
        m_pEventHistoryVOList = new List<EventHistoryVO>();
        m_pRequestList = new List<string>();
        m_bIsInit = true;
    }

    /// <summary>
    /// 销毁
    /// </summary>
    protected override void OnDispose()
    {
        if(m_pEventHistoryVOList != null)
        {
            m_pEventHistoryVOList.Clear();
            m_pEventHistoryVOList = null;
        }
        if(m_pRequestList != null)
        {
            m_pRequestList.Clear();
            m_pRequestList = null;
        }
        base.OnDispose();
    }

    /// <summary>
    /// Starting a new request resets the counters and results; callbacks from an earlier request
    /// that arrive late are ignored.
    /// </summary>
    public void GetHistoryInfo(int nType)
    {
        m_nRequestId++;
        int nRequestId = m_nRequestId;
        m_nLoadCount = 0;
        m_pEventHistoryVOList.Clear();
        m_pRequestList.Clear();
        // Converting the epoch to local time and adding the server's seconds gives the server
        // moment as local clock time.
        System.DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        // Appending seven zeros turns seconds into 100-nanosecond ticks. A server time of 100
        // becomes 1000000000 ticks, which is 100 seconds.
        long nServerTicks = long.Parse(LoginService.Instance.serverTime.ToString() + "0000000");
        TimeSpan toNow = new TimeSpan(nServerTicks);
        startTime = startTime.Add(toNow);
        // Types 1 and 2 ask for 30 daily files, and types 3 and 4 ask for hourly files back to
        // hour 0. Any other type leaves the list empty, so no load starts and no event is
        // dispatched.
        switch (nType)
        {
            case 1:
                // On the first day of a month the walk begins with the previous day.
                if (startTime.Day == 1)
                {
                    startTime = startTime.AddDays(-1);
                }
                // Builds exactly 30 URLs, newest first, stepping back one day each time. Type 1
                // file names also carry the player's base_k.
                while (m_pRequestList.Count < 30)
                {
                    string pRequestUrl = GameConfig.EVENT_HISTORY_URL;
                    pRequestUrl += nType.ToString() + "_";
                    pRequestUrl += LoginService.Instance.loginInfo.home_user_data.base_info.base_k.ToString() + "_";
                    pRequestUrl += startTime.ToString("yyyMMdd");
                    pRequestUrl += ".xml";
                    m_pRequestList.Add(pRequestUrl);
                    startTime = startTime.AddDays(-1);
                }
                break;
            case 2:
                // Same daily walk as type 1, but the file name has no base_k part.
                if (startTime.Day == 1)
                {
                    startTime = startTime.AddDays(-1);
                }
                while (m_pRequestList.Count < 30)
                {
                    string pRequestUrl = GameConfig.EVENT_HISTORY_URL;
                    pRequestUrl += nType.ToString() + "_";
                    pRequestUrl += startTime.ToString("yyyMMdd");
                    pRequestUrl += ".xml";
                    m_pRequestList.Add(pRequestUrl);
                    startTime = startTime.AddDays(-1);
                }
                break;
            case 3:
                // At hour 0 the walk starts at hour 23 of the previous day, which gives 24 files.
                if (startTime.Hour == 0)
                {
                    startTime = startTime.AddHours(-1);
                }
                // One URL per hour from the current hour down to hour 0. At hour 5 that is hours
                // 5, 4, 3, 2, 1 and 0, six files.
                int i = startTime.Hour;
                while (i >= 0)
                {
                    string pRequestUrl = GameConfig.EVENT_HISTORY_URL;
                    pRequestUrl += nType.ToString() + "_";
                    pRequestUrl += startTime.ToString("yyyMMddHH");
                    pRequestUrl += ".xml";
                    m_pRequestList.Add(pRequestUrl);
                    startTime = startTime.AddHours(-1);
                    --i;
                }
                break;
            case 4:
                // Same hourly walk as type 3, with type 4 in the file name.
                if (startTime.Hour == 0)
                {
                    startTime = startTime.AddHours(-1);
                }
                int j = startTime.Hour;
                while (j >= 0)
                {
                    string pRequestUrl = GameConfig.EVENT_HISTORY_URL;
                    pRequestUrl += nType.ToString() + "_";
                    pRequestUrl += startTime.ToString("yyyMMddHH");
                    pRequestUrl += ".xml";
                    m_pRequestList.Add(pRequestUrl);
                    startTime = startTime.AddHours(-1);
                    --j;
                }
                break;
        }
        foreach(string strUrl in m_pRequestList)
        {
            // Success and failure both go to OnLoadResult, so every URL is counted. The captured
            // nRequestId drops callbacks that belong to an earlier request.
            TInstance<LoadManager>.GetInstance.Load(strUrl, p => { if (nRequestId == m_nRequestId) OnLoadResult(p); }, null, LoadFileType.TXT, LoadPriority.Two, p => { if (nRequestId == m_nRequestId) OnLoadResult(p); });
        }
    }

    /// <summary>
    /// Counts an answer whether or not it carried text. Empty or missing text adds no entry.
    /// </summary>
    private void OnLoadResult(object pObject)
    {
        if (pObject is LoadParam)
        {
            LoadParam pLoadParam = pObject as LoadParam;
            if (!string.IsNullOrEmpty(pLoadParam.strText))
            {
                SetSource(pLoadParam.strText);
            }
        }

        m_nLoadCount++;
        // When all answers are in, the list is sorted newest end time first and reported. The list
        // is empty if no file had text.
        if (m_nLoadCount == m_pRequestList.Count)
        {
            m_pEventHistoryVOList.Sort(delegate (EventHistoryVO pVO1, EventHistoryVO pVO2)
            {
                return -pVO1.uEndTime.CompareTo(pVO2.uEndTime);
            });
            DispatchEvent(EventHistoryService.ON_GET_HISTORY_SUCCESS, m_pEventHistoryVOList);
        }
        else if (!TInstance<LoadManager>.GetInstance.bIsLoading)
        {
            // Loads are still outstanding, but LoadManager reports it is no longer loading, so the
            // request is reported as failed.
            DispatchEvent(EventHistoryService.ON_GET_HISTORY_FAIL);
        }
    }

    /// <summary>
    /// Turns one history file into an EventHistoryVO and appends it to the current list. A
    /// non-numeric type or time field makes the parse throw.
    /// </summary>
    private void SetSource(string strXml)
    {
        EventHistoryVO pEventHistoryVO = new EventHistoryVO();
        XMLParser pParser = new XMLParser();
        XMLNode pNode = pParser.Parse(strXml);
        int i = 0;

        XMLNode pEventInfoNode = pNode.GetNode("EventHistory>0>EventInfo>0"),
            pEntryNode;

        pEventHistoryVO.nType = int.Parse(pEventInfoNode.GetValue("Type>0>_text"));
        pEventHistoryVO.uBeginTime = uint.Parse(pEventInfoNode.GetValue("BeginTime>0>_text"));
        pEventHistoryVO.uEndTime = uint.Parse(pEventInfoNode.GetValue("EndTime>0>_text"));

        XMLNodeList pNodeList;
        int nCount;
        // Only type 1 files carry the kingdom ranking as a list of IDs.
        if(pEventHistoryVO.nType == 1)
        {
            pNodeList = pNode.GetNodeList("EventHistory>0>KingdomData>0>KingdomID");

            if(pNodeList != null)
            {
                nCount = pNodeList.Count;
                for(i = 0; i < nCount; i++)
                {
                    pEntryNode = pNodeList[i] as XMLNode;
                    pEventHistoryVO.pKindomRankList.Add(int.Parse(pEntryNode.GetValue("_text")));
                }
            }
        }

        pNodeList = pNode.GetNodeList("EventHistory>0>PersonData");
       if(pNodeList != null)
        {
            for(int j = 0; j < pNodeList.Count; j++)
            {
                XMLNode pPersonNode = pNodeList[j] as XMLNode;
                // A section such as "10_20" splits into [10, 20], and the player's level must lie
                // within it inclusively. Level 15 matches and level 21 does not. Sections that do
                // not split into two parts are skipped.
                List<int> pSectionRange = SplitToList.Split<int>(pPersonNode.GetValue("section>0>_text"), '_');
                int nLevel = LoginService.Instance.loginInfo.home_user_data.base_info.level;
                if(pSectionRange.Count == 2 && pSectionRange[0] <= nLevel && pSectionRange[1] >= nLevel)
                {
                    XMLNodeList pTempNodeList = pPersonNode.GetNodeList("Person");
                    for(i = 0; i < pTempNodeList.Count; i++)
                    {
                        pEntryNode = pTempNodeList[i] as XMLNode;
                        EventHistoryPersonVO pPersonVO = new EventHistoryPersonVO();
                        pPersonVO.nGiftID = int.Parse(pEntryNode.GetValue("GiftID>0>_text"));
                        pPersonVO.nKingdomID = int.Parse(pEntryNode.GetValue("KingdomID>0>_text"));
                        pPersonVO.strUnionNick = pEntryNode.GetValue("UnionNick>0>_text");
                        pPersonVO.strUserName = pEntryNode.GetValue("UserName>0>_text");
                        pEventHistoryVO.pPersonRankList.Add(pPersonVO);
                    }
                }
            }
        }

        pNodeList = pNode.GetNodeList("EventHistory>0>UnionData");
        // Alliance rankings are read only when the player has union data. Their sections are
        // matched against the alliance gift level, not the player level.
        if(pNodeList != null && LoginService.Instance.loginInfo.union_data != null)
        {
            for(int j = 0; j < pNodeList.Count; j++)
            {
                XMLNode pUnionNode = pNodeList[j] as XMLNode;
                List<int> pSectionRange = SplitToList.Split<int>(pUnionNode.GetValue("section>0>_text"), '_');
                int nLevel = TInstanceWithEventDispatcher<AllianceGiftService>.GetInstance.GetAllianceGiftLevel();
                if(pSectionRange.Count == 2 && pSectionRange[0] <= nLevel && pSectionRange[1] >= nLevel)
                {
                    XMLNodeList pTempNodeList = pUnionNode.GetNodeList("Union");
                    for (i = 0; i < pTempNodeList.Count; i++)
                    {
                        pEntryNode = pTempNodeList[i] as XMLNode;
                        EventHistoryAllianceVO pAllianceVO = new EventHistoryAllianceVO();
                        pAllianceVO.nGiftID = int.Parse(pEntryNode.GetValue("GiftID>0>_text"));
                        pAllianceVO.nKingdomID = int.Parse(pEntryNode.GetValue("KingdomID>0>_text"));
                        pAllianceVO.strUnionName = pEntryNode.GetValue("UnionName>0>_text");
                        pAllianceVO.strUnionNick = pEntryNode.GetValue("UnionNick>0>_text");
                        pEventHistoryVO.pAllianceRankList.Add(pAllianceVO);
                    }
                }
            }
        }
        // Added even when no section matched, so the event still appears with empty ranking lists.
        m_pEventHistoryVOList.Add(pEventHistoryVO);
    }
}
