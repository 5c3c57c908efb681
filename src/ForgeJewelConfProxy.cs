/*
 * Loads the equip-gem table from the conf/equipgem_c XML resource into a dictionary keyed by gem
 * ID. The table is held by a lazily created shared instance whose constructor runs SetSource.
 * Unlike the core and part tables, it reads one parameter list instead of lower and upper limits,
 * and it has no build or cost values.
 */
using System;
using System.Collections.Generic;
using XmlParser;

public class ForgeJewelConfProxy
{
    /* 单实例 */
    private static ForgeJewelConfProxy m_pInstance = null;

    /* Dictionary */
    private Dictionary<int, ForgeJewelVO> m_pDictionary = null;
	
    public ForgeJewelConfProxy()
    {
        SetSource();
    }

    public static ForgeJewelConfProxy GetInstance
    {
        get
        {
            if (m_pInstance == null)
            {
                m_pInstance = new ForgeJewelConfProxy();
            }
            return m_pInstance;
        }
    }

    public static bool HasInstance
    {
        get
        {
            return m_pInstance == null ? false : true;
        }
    }

    public void SetSource()
    {
        // The dictionary is set before parsing, so a failing row leaves the rows read so far in
        // place.
        m_pDictionary = new Dictionary<int, ForgeJewelVO>();

        String strXML = TResources.loadText("conf/equipgem_c", "xml");

        XmlParser.XMLParser xmlParser = new XmlParser.XMLParser();

        XmlParser.XMLNode xml = xmlParser.Parse(strXML);

        XMLNodeList nodeList = xml.GetNodeList("EquipGem_Tab>0>EquipGem");

        for (int i = 0, count = nodeList.Count; i < count; i++)
        {
            XmlParser.XMLNode node = nodeList[i] as XmlParser.XMLNode;

            ForgeJewelVO vo = new ForgeJewelVO();

            // int.Parse throws on a missing or non-numeric field, ending the load at that row.
            vo.nComposeTargetID = int.Parse(node.GetValue("equipgem_upgradeid>0>_text"));
            vo.nDescID = int.Parse(node.GetValue("equipgem_descid>0>_text"));
            vo.nID = int.Parse(node.GetValue("equipgem_id>0>_text"));
            vo.nLevel = int.Parse(node.GetValue("equipgem_rank>0>_text"));
            vo.nResID = int.Parse(node.GetValue("equipgem_resid>0>_text"));
            vo.nType = int.Parse(node.GetValue("equipgem_class>0>_text"));
            vo.pFuncList = SplitToIntList.split(node.GetValue("equipgem_func>0>_text"), '|');
            vo.pFuncParamList = SplitToIntList.split(node.GetValue("equipgem_param2>0>_text"), '|');
            // Pipe-separated values become int lists via SplitToIntList.
            vo.pParamList = SplitToIntList.split(node.GetValue("equipgem_param1>0>_text"), '|');

            // A repeated ID overwrites the earlier row instead of throwing.
            m_pDictionary[vo.nID] = vo;
        }
    }

    public Dictionary<int, ForgeJewelVO> pDictionary
    {
        get
        {
            if (m_pDictionary == null)
            {
                m_pDictionary = new Dictionary<int, ForgeJewelVO>();
            }
            return m_pDictionary;
        }
    }

    public ForgeJewelVO GetForgeJewelVOByID(int nID)
    {
        if (m_pDictionary.ContainsKey(nID))
        {
            return m_pDictionary[nID];
        }
        // Unknown IDs throw rather than returning null.
        throw (new Exception("无法找到宝石,ID : " + nID));
    }
}
