/*
 * Loads the equip-core table from the conf/equipcore_c XML resource into a dictionary keyed by
 * core ID. Lookups are answered from one lazily created shared instance. The first read of
 * GetInstance runs the constructor, which calls SetSource, so the XML is parsed on first use. A
 * later SetSource call rebuilds the table from the resource.
 */
using System;
using System.Collections.Generic;
using XmlParser;

public class ForgeCoreConfProxy
{

    /* 单实例 */
    private static ForgeCoreConfProxy m_pInstance = null;

    /* Dictionary */
    private Dictionary<int, ForgeCoreVO> m_pDictionary = null;
	
    public ForgeCoreConfProxy()
    {
        SetSource();
    }

    public static ForgeCoreConfProxy GetInstance
    {
        get
        {
            if (m_pInstance == null)
            {
                m_pInstance = new ForgeCoreConfProxy();
            }
            return m_pInstance;
        }
    }

    public static bool HasInstance
    {
        get
        {
            // Reports whether the table is loaded without triggering the load that GetInstance
            // would cause.
            return m_pInstance == null ? false : true;
        }
    }

    public void SetSource()
    {
        // The new dictionary is installed before parsing, so if a row fails to parse, the proxy
        // keeps only the rows read before it.
        m_pDictionary = new Dictionary<int, ForgeCoreVO>();

        String strXML = TResources.loadText("conf/equipcore_c", "xml");

        XmlParser.XMLParser xmlParser = new XmlParser.XMLParser();

        XmlParser.XMLNode xml = xmlParser.Parse(strXML);

        XMLNodeList nodeList = xml.GetNodeList("EquipCore_Tab>0>EquipCore");

        for (int i = 0, count = nodeList.Count; i < count; i++)
        {
            XmlParser.XMLNode node = nodeList[i] as XmlParser.XMLNode;

            ForgeCoreVO vo = new ForgeCoreVO();
            
            // Each numeric field goes through int.Parse, so a missing or non-numeric value throws
            // and ends the load.
            vo.nBuildtime = int.Parse(node.GetValue("equipcore_buildtime>0>_text"));
            vo.nComposeTargetID = int.Parse(node.GetValue("equipcore_upgradeid>0>_text"));
            vo.nCost = int.Parse(node.GetValue("equipcore_res5cost>0>_text"));
            vo.nDescID = int.Parse(node.GetValue("equipcore_descid>0>_text"));
            vo.nDuration = int.Parse(node.GetValue("equipcore_duration>0>_text"));
            vo.nID = int.Parse(node.GetValue("equipcore_id>0>_text"));
            vo.nLevel = int.Parse(node.GetValue("equipcore_rank>0>_text"));
            vo.nResID = int.Parse(node.GetValue("equipcore_resid>0>_text"));
            vo.nShowType = int.Parse(node.GetValue("equipcore_equiptype>0>_text"));
            vo.nType = int.Parse(node.GetValue("equipcore_class>0>_text"));
            // Pipe-separated values become int lists via SplitToIntList.
            vo.pFuncList = SplitToIntList.split(node.GetValue("equipcore_func>0>_text"), '|');
            vo.pFuncParamList = SplitToIntList.split(node.GetValue("equipcore_param2>0>_text"), '|');
            vo.pLowerLimit = SplitToIntList.split(node.GetValue("equipcore_param1min>0>_text"), '|');
            vo.pUpperLimit = SplitToIntList.split(node.GetValue("equipcore_param1max>0>_text"), '|');

            // Indexer assignment lets a repeated ID overwrite the earlier row instead of throwing.
            m_pDictionary[vo.nID] = vo;
        }
    }

    public Dictionary<int, ForgeCoreVO> pDictionary
    {
        get
        {
            if (m_pDictionary == null)
            {
                m_pDictionary = new Dictionary<int, ForgeCoreVO>();
            }
            return m_pDictionary;
        }
    }

    public ForgeCoreVO GetForgeCoreVOByID(int nID)
    {
        if (m_pDictionary.ContainsKey(nID))
        {
            return m_pDictionary[nID];
        }
        throw (new Exception("无法找到核心,ID : " + nID));
    }
}
