/*
 * Loads the title table from the conf_honor_c XML text into a dictionary keyed by title ID, and
 * answers lookups by ID or by type. The shared instance is created lazily and runs the load in its
 * constructor, so the dictionary is already filled when GetInstance returns. Each row's function
 * and parameter fields are split on '|' into integer lists, which KnightedVO later pairs up by
 * index.
 */
using System;
using System.Collections.Generic;
using XmlParser;

public class KnightedConfProxy
{
    static private KnightedConfProxy m_pInstance;
    private Dictionary<int, KnightedVO> m_pDictionary;

    public KnightedConfProxy()
    {
        SetSource();
    }

    /// <summary>
    /// The first access creates the instance, which loads the whole table at that moment.
    /// </summary>
    static public KnightedConfProxy GetInstance
    {
        get
        {
            if (m_pInstance == null)
            {
                m_pInstance = new KnightedConfProxy();
            }
            return m_pInstance;
        }
    }

    static public bool HasInstance
    {
        get
        {
            return m_pInstance != null;
        }
    }

    /// <summary>
    /// Each call replaces the dictionary with a fresh one, so a reload drops entries that are no
    /// longer in the text. A later row with the same ID overwrites an earlier one. int.Parse throws
    /// if the ID, type or resource field is not a whole number, which aborts the load partway.
    /// </summary>
    public void SetSource()
    {
        m_pDictionary = new Dictionary<int, KnightedVO>();

        string strText = TResources.loadText("conf/conf_honor_c");
        XMLParser pParser = new XMLParser();
        XMLNode pRoot = pParser.Parse(strText);
        XMLNodeList pList = pRoot.GetNodeList("Conf_Honor_Tab>0>Conf_Honor");
        int nLen = pList.Count;

        for (int i = 0; i < nLen; i++)
        {
            XMLNode pSubNode = pList[i] as XMLNode;

            KnightedVO pKnightedVO = new KnightedVO();
            pKnightedVO.nID = int.Parse(pSubNode.GetValue("honor_id>0>_text"));
            pKnightedVO.nType = int.Parse(pSubNode.GetValue("honor_type>0>_text"));
            pKnightedVO.strName = LMForConf.combinLang(pSubNode.GetValue("honor_name>0>_text"), pSubNode);
            pKnightedVO.pFuncList = SplitToIntList.split(pSubNode.GetValue("honor_func>0>_text"), '|');
            pKnightedVO.pParamList1 = SplitToIntList.split(pSubNode.GetValue("honor_param1>0>_text"), '|');
            pKnightedVO.pParamList2 = SplitToIntList.split(pSubNode.GetValue("honor_param2>0>_text"), '|');
            pKnightedVO.nResID = int.Parse(pSubNode.GetValue("honor_resid>0>_text"));

            m_pDictionary[pKnightedVO.nID] = pKnightedVO;
        }
    }

    public Dictionary<int, KnightedVO> pDictionary
    {
        get
        {
            if (m_pDictionary == null)
            {
                m_pDictionary = new Dictionary<int, KnightedVO>();
            }
            return m_pDictionary;
        }
    }

    public KnightedVO GetKnightedVOByID(int nID)
    {
        if (m_pDictionary.ContainsKey(nID))
        {
            return m_pDictionary[nID];
        }
        // An unknown ID throws rather than returning null, so callers must pass an ID that exists
        // in the table.
        throw new Exception("无法查找到留言,ID : " + nID);
    }

    public List<KnightedVO> GetKnightedVOListByType(int nType)
    {
        // Scans every entry on each call and returns a new list, which is empty when no entry
        // matches. The list follows the dictionary's enumeration order.
        return new List<KnightedVO>(m_pDictionary.Values).FindAll(pKnightedVO => pKnightedVO.nType == nType);
    }
}
