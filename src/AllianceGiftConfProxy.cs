/*
 * Loads the alliance gift table from the conf/alliancegifts_c XML resource into a dictionary keyed
 * by gift ID and answers lookups from it. The shared instance is created lazily and parses the
 * file in its constructor. The first GetInstance access therefore pays the load cost, and later
 * accesses reuse the cached entries.
 */
using System;
using System.Collections.Generic;
using XmlParser;

/// <summary>
/// 联盟礼物配置
/// </summary>
public class AllianceGiftConfProxy
{
    private static AllianceGiftConfProxy m_pInstance;

    /// <summary>
    /// Map from gift ID to its row. SetLevelSource fills it, and GetAllianceGiftVOByID and
    /// pLevelDictionary read it.
    /// </summary>
    private Dictionary<int, AllianceGiftVO> m_pDictionary;

    public AllianceGiftConfProxy()
    {
        SetLevelSource();
    }

    public static AllianceGiftConfProxy GetInstance
    {
        get
        {
            if (m_pInstance == null)
            {
                m_pInstance = new AllianceGiftConfProxy();
            }
            return m_pInstance;
        }
    }

    public static bool HasInstance
    {
        get { return m_pInstance != null; }
    }

    /// <summary>
    /// Builds a new map each call, so calling it again drops earlier entries. The map is assigned
    /// before parsing, so if int.Parse throws on a non-numeric id or resid, the rows read before
    /// that row stay in it.
    /// </summary>
    public void SetLevelSource()
    {
        m_pDictionary = new Dictionary<int, AllianceGiftVO>();

        string pText = TResources.loadText("conf/alliancegifts_c", "xml");
        XMLParser pXmlParser = new XMLParser();
        XMLNode pNode = pXmlParser.Parse(pText);

        XMLNodeList pXMLNodeList = pNode.GetNodeList("AllianceGifts_C_Tab>0>AllianceGifts_C");
        int nLength = pXMLNodeList.Count;
        for (int i = 0; i < nLength; i++)
        {
            XMLNode pXMLNode = pXMLNodeList[i] as XMLNode;

            AllianceGiftVO pAllianceGiftVO = new AllianceGiftVO();
            pAllianceGiftVO.nID = int.Parse(pXMLNode.GetValue("alliancegifts_id>0>_text"));
            pAllianceGiftVO.nResID = int.Parse(pXMLNode.GetValue("alliancegifts_resid>0>_text"));
            pAllianceGiftVO.strName = LMForConf.combinLang(pXMLNode.GetValue("alliancegifts_name>0>_text"), pXMLNode);


            // Indexer assignment rather than Add, so a repeated ID keeps the last row instead of
            // throwing.
            m_pDictionary[pAllianceGiftVO.nID] = pAllianceGiftVO;
        }
    }

    public Dictionary<int, AllianceGiftVO> pLevelDictionary
    {
        get
        {
            if (m_pDictionary == null)
            {
                m_pDictionary = new Dictionary<int, AllianceGiftVO>();
            }
            return m_pDictionary;
        }
    }

    /// <summary>
    /// 根据ID返回联盟礼物
    /// </summary>
    /// <param name="nID"></param>
    /// <returns></returns>
    public AllianceGiftVO GetAllianceGiftVOByID(int nID)
    {
        // An unknown ID throws instead of returning null. The render and the new-gift handler call
        // this without a catch, so a gift type missing from the table surfaces as an exception
        // there.
        if (m_pDictionary.ContainsKey(nID))
        {
            return m_pDictionary[nID];

        }

        throw new Exception("无法找到联盟礼物,ID : " + nID);
    }
}
