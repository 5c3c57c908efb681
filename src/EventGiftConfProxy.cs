/*
 * Loads the event-gift configuration table once into a dictionary keyed by gift ID, with a price
 * and an item list in each entry. GetInstance lazily creates the single instance. Its constructor
 * parses the table through SetSource, so lookups always see a loaded table. HasInstance reports
 * whether that has happened without triggering it.
 */
using UnityEngine;
using System.Collections.Generic;
using XmlParser;
using System;

public class EventGiftConfProxy
{
    private static EventGiftConfProxy m_pInstance = null;
    /// <summary>
    /// A later row with a repeated ID overwrites the earlier one.
    /// </summary>
    private Dictionary<int, EventGiftVO> m_pDictionary;

    public EventGiftConfProxy ()
	{
        SetSource();
    }
	
	public static EventGiftConfProxy GetInstance
	{
        get
        {
            if(m_pInstance == null)
            {
                m_pInstance = new EventGiftConfProxy();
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

    public void SetSource()
    {
        // Starting from an empty dictionary means a second call drops rows that are no longer in
        // the file.
        m_pDictionary = new Dictionary<int, EventGiftVO>();

        string strXmlText = TResources.loadText("conf/conf_eventgift_c");
        XMLParser pParser = new XMLParser();
        XMLNode pRootNode = pParser.Parse(strXmlText);
        XMLNodeList pNodeList = pRootNode.GetNodeList("Conf_EventGift_Tab>0>Conf_EventGift");

        int nCount = pNodeList.Count;
        for(int i = 0; i < nCount; i++)
        {
            XMLNode pNode = pNodeList[i] as XMLNode;
            EventGiftVO pEventGiftVO = new EventGiftVO();
            pEventGiftVO.nID = int.Parse(pNode.GetValue("eventgift_id>0>_text"));
            pEventGiftVO.nPrice = int.Parse(pNode.GetValue("eventgift_value>0>_text"));
            // The item field is split on '|', so "a|b|c" gives three entries. The entries stay as
            // unparsed strings.
            pEventGiftVO.pItemInfoList = SplitToList.Split<string>(pNode.GetValue("eventgift_item>0>_text"), '|');
            m_pDictionary[pEventGiftVO.nID] = pEventGiftVO;
        }
    }

    public Dictionary<int, EventGiftVO> pDictionary
    {
        get
        {
            if(m_pDictionary == null)
            {
                m_pDictionary = new Dictionary<int, EventGiftVO>();
            }
            return m_pDictionary;
        }
    }

    /// <summary>
    /// Unknown IDs throw rather than return null, so callers must pass IDs from the table.
    /// </summary>
    public EventGiftVO GetEventGiftVOByID(int nID)
    {
        if (m_pDictionary.ContainsKey(nID))
        {
            return m_pDictionary[nID];
        }
        throw new Exception("无法查找到活动礼包,ID : " + nID);
    }
}
