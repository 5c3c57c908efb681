/*
 * Loads the alliance points table from conf/alliancepoints_c into a map from level to the point
 * threshold of that level. It answers threshold lookups by level and returns the rows ordered by
 * threshold. Like the gift table, the shared instance parses the XML in its constructor on first
 * GetInstance access. AllianceGiftService combines the sorted list with per-level lookups to
 * derive the current level and the progress bar range.
 */
using System;
using System.Collections.Generic;
using XmlParser;
using UnityEngine;

/// <summary>
/// 联盟等级配置
/// </summary>
public class AllianceGiftLevelConfProxy
{
    private static AllianceGiftLevelConfProxy m_pInstance;

    private Dictionary<int, AllianceGiftLevelVO> m_pLevelDictionary;

    public AllianceGiftLevelConfProxy()
    {
        SetLevelSource();
    }

    public static AllianceGiftLevelConfProxy GetInstance
    {
        get
        {
            if (m_pInstance == null)
            {
                m_pInstance = new AllianceGiftLevelConfProxy();
            }
            return m_pInstance;
        }
    }

    public static bool HasInstance
    {
        get { return m_pInstance != null; }
    }

    public void SetLevelSource()
    {
        m_pLevelDictionary = new Dictionary<int, AllianceGiftLevelVO>();

        string pText = TResources.loadText("conf/alliancepoints_c", "xml");
        XMLParser pXmlParser = new XMLParser();
        XMLNode pNode = pXmlParser.Parse(pText);

        XMLNodeList pXMLNodeList = pNode.GetNodeList("AlliancePoints_Tab>0>AlliancePoints");
        int nLength = pXMLNodeList.Count;
        for (int i = 0; i < nLength; i++)
        {
            XMLNode pXMLNode = pXMLNodeList[i] as XMLNode;

            AllianceGiftLevelVO pAllianceGiftLevelVO = new AllianceGiftLevelVO();
            // The level comes from the id column and the threshold from paramtype1. A repeated
            // level keeps the last row, because the indexer overwrites it.
            pAllianceGiftLevelVO.nLevel = int.Parse(pXMLNode.GetValue("alliancepoints_id>0>_text"));
            pAllianceGiftLevelVO.nPoint = int.Parse(pXMLNode.GetValue("alliancepoints_paramtype1>0>_text"));

            m_pLevelDictionary[pAllianceGiftLevelVO.nLevel] = pAllianceGiftLevelVO;
        }
    }

    public Dictionary<int, AllianceGiftLevelVO> pLevelDictionary
    {
        get
        {
            if (m_pLevelDictionary == null)
            {
                m_pLevelDictionary = new Dictionary<int, AllianceGiftLevelVO>();
            }
            return m_pLevelDictionary;
        }
    }

    /// <summary>
    /// 通过财富点数据
    /// </summary>
    /// <param name="nLevel"></param>
    /// <returns></returns>
    public int GetAllianceGiftPointByLevel(int nLevel)
    {
        // Level 0 needs no table row and maps to 0 points, so GetAllianceGiftNowPoint subtracts
        // nothing before the first level is reached. Any other level missing from the table
        // throws, including the level after the highest one when GetAllianceGiftNowTopLimit asks
        // for it.
        if (nLevel == 0)
        {
            return 0;
        }

        if (m_pLevelDictionary.ContainsKey(nLevel))
        {
            return m_pLevelDictionary[nLevel].nPoint;

        }

        throw new Exception("无法找到联盟等级,Level : " + nLevel);
    }

    public List<AllianceGiftLevelVO> GetALLAllianceGiftLevelVOList()
    {
        // Copies the values so sorting leaves the map untouched, then orders them by ascending
        // nPoint. List.Sort is not stable, so rows with equal points have no fixed order.
        List<AllianceGiftLevelVO> pList = new List<AllianceGiftLevelVO>(m_pLevelDictionary.Values);
        pList.Sort((AllianceGiftLevelVO pAllianceGiftLevelVO1, AllianceGiftLevelVO pAllianceGiftLevelVO2) =>
        {
            if (pAllianceGiftLevelVO1.nPoint > pAllianceGiftLevelVO2.nPoint)
            {
                return 1;
            }
            else if (pAllianceGiftLevelVO1.nPoint < pAllianceGiftLevelVO2.nPoint)
            {
                return -1;
            }
            return 0;
        });

        return pList;
    }

     /// <summary>
     /// Walks the ascending list and returns the level of the first row whose threshold is above
     /// points, or the last row's level if none is. An empty table gives 0. With rows (1,100) and
     /// (2,300): 50 gives 1, 150 gives 2, and 400 gives 2. For the same input
     /// GetAllianceGiftLevelByPoint returns 1 for 150.
     /// </summary>
     public int getLevelByPoints(int points) {
        List<AllianceGiftLevelVO> levelList = GetALLAllianceGiftLevelVOList();
        if(levelList.Count == 0) return 0;
        for(int i = 0 ; i < levelList.Count; i++) {
            if(levelList[i].nPoint > points) {
                return levelList[i].nLevel;
            }
        }

        return levelList[levelList.Count - 1].nLevel;
    }
}
