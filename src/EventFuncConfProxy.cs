/*
 * Loads the event-func configuration table once into a dictionary keyed by ID and serves lookups
 * from it. GetInstance creates the single instance on first access. Its constructor calls
 * SetSource, so the table is parsed before any lookup can run. HasInstance checks whether that has
 * happened without creating the instance.
 */
using UnityEngine;
using System.Collections.Generic;
using XmlParser;
using System;

public class EventFuncConfProxy
{
    private static EventFuncConfProxy m_pInstance = null;
    /// <summary>
    /// Filled by SetSource. A later row with the same ID replaces an earlier one.
    /// </summary>
    private Dictionary<int, EventFuncVO> m_pDictionary;

    public EventFuncConfProxy ()
	{
        SetSource();
    }
	
	public static EventFuncConfProxy GetInstance
	{
        get
        {
            if(m_pInstance == null)
            {
                m_pInstance = new EventFuncConfProxy();
            }
            return m_pInstance;
        }
    }

    public static bool HasInstance
    {
        get
        {
            return m_pInstance != null;
        }
    }

    /// <summary>
    /// Builds a new dictionary on every call, dropping the old contents. int.Parse throws on a
    /// non-numeric ID, which stops the load partway.
    /// </summary>
    public void SetSource()
    {
        m_pDictionary = new Dictionary<int, EventFuncVO>();

        string strXmlText = TResources.loadText("conf/conf_eventfunc_c");
        XMLParser pParser = new XMLParser();
        XMLNode pRootNode = pParser.Parse(strXmlText);
        XMLNodeList pNodeList = pRootNode.GetNodeList("Conf_EventFunc_Tab>0>Conf_EventFunc");

        int nCount = pNodeList.Count;
        for(int i = 0; i < nCount; i++)
        {
            XMLNode pNode = pNodeList[i] as XMLNode;
            EventFuncVO pEventFuncVO = new EventFuncVO();
            pEventFuncVO.nID = int.Parse(pNode.GetValue("eventfunc_id>0>_text"));
            // The display name is passed through LMForConf.combinLang together with the node.
            pEventFuncVO.strName = LMForConf.combinLang(pNode.GetValue("eventgift_func>0>_text"), pNode);
            m_pDictionary[pEventFuncVO.nID] = pEventFuncVO;
        }
    }

    public Dictionary<int, EventFuncVO> pDictionary
    {
        get
        {
            if(m_pDictionary == null)
            {
                m_pDictionary = new Dictionary<int, EventFuncVO>();
            }
            return m_pDictionary;
        }
    }

    /// <summary>
    /// Throws instead of returning null for an ID not in the table, so callers must pass IDs from
    /// the loaded configuration.
    /// </summary>
    public EventFuncVO GetEventFuncVOByID(int nID)
    {
        if (m_pDictionary.ContainsKey(nID))
        {
            return m_pDictionary[nID];
        }
        throw new Exception("无法查找到活动Func,ID : " + nID);
    }
}
