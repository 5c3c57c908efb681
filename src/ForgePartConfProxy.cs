/*
 * Loads the equip-part table from the conf/equippart_c XML resource into a dictionary keyed by
 * part ID. The table is held by a lazily created shared instance whose constructor runs SetSource.
 * Its rows carry the same fields as the core table plus nPrefixID. GetForgePartVOByID throws for
 * an unknown ID.
 */
using System;
using System.Collections.Generic;
using XmlParser;

public class ForgePartConfProxy
{
    /* 单实例 */
    private static ForgePartConfProxy m_pInstance = null;

    /* Dictionary */
    private Dictionary<int, ForgePartVO> m_pDictionary = null;
	
    public ForgePartConfProxy()
    {
        SetSource();
    }

    public static ForgePartConfProxy GetInstance
    {
        get
        {
            if (m_pInstance == null)
            {
                // First access builds the instance and parses the XML; later reads reuse it.
                m_pInstance = new ForgePartConfProxy();
            }
            return m_pInstance;
        }
    }

    public static bool HasInstance
    {
        get
        {
            // Lets callers test for a loaded table without causing the load.
            return m_pInstance == null ? false : true;
        }
    }

    public void SetSource()
    {
        // The dictionary is set before parsing, so a failing row leaves the rows read so far in
        // place.
        m_pDictionary = new Dictionary<int, ForgePartVO>();

        String strXML = TResources.loadText("conf/equippart_c", "xml");

        XmlParser.XMLParser xmlParser = new XmlParser.XMLParser();

        XmlParser.XMLNode xml = xmlParser.Parse(strXML);

        XMLNodeList nodeList = xml.GetNodeList("EquipPart_Tab>0>EquipPart");

        for (int i = 0, count = nodeList.Count; i < count; i++)
        {
            XmlParser.XMLNode node = nodeList[i] as XmlParser.XMLNode;

            ForgePartVO vo = new ForgePartVO();

            // int.Parse throws on a missing or non-numeric field, ending the load at that row.
            vo.nBuildtime = int.Parse(node.GetValue("equippart_buildtime>0>_text"));
            vo.nComposeTargetID = int.Parse(node.GetValue("equippart_upgradeid>0>_text"));
            vo.nCost = int.Parse(node.GetValue("equippart_res5cost>0>_text"));
            vo.nDescID = int.Parse(node.GetValue("equippart_descid>0>_text"));
            vo.nDuration = int.Parse(node.GetValue("equippart_duration>0>_text"));
            vo.nID = int.Parse(node.GetValue("equippart_id>0>_text"));
            vo.nLevel = int.Parse(node.GetValue("equippart_rank>0>_text"));
            vo.nPrefixID = int.Parse(node.GetValue("equippart_adjunct>0>_text"));
            vo.nResID = int.Parse(node.GetValue("equippart_resid>0>_text"));
            vo.nShowType = int.Parse(node.GetValue("equippart_equiptype>0>_text"));
            vo.nType = int.Parse(node.GetValue("equippart_class>0>_text"));
            // Pipe-separated values become int lists via SplitToIntList.
            vo.pFuncList = SplitToIntList.split(node.GetValue("equippart_func>0>_text"), '|');
            vo.pFuncParamList = SplitToIntList.split(node.GetValue("equippart_param2>0>_text"), '|');
            vo.pLowerLimit = SplitToIntList.split(node.GetValue("equippart_param1min>0>_text"), '|');
            vo.pUpperLimit = SplitToIntList.split(node.GetValue("equippart_param1max>0>_text"), '|');

            // A repeated ID overwrites the earlier row.
            m_pDictionary[vo.nID] = vo;
        }
    }

    public Dictionary<int, ForgePartVO> pDictionary
    {
        get
        {
            if (m_pDictionary == null)
            {
                m_pDictionary = new Dictionary<int, ForgePartVO>();
            }
            // Returns the live dictionary, so callers that change it also change what lookups
            // return.
            return m_pDictionary;
        }
    }

    public ForgePartVO GetForgePartVOByID(int nID)
    {
        if (m_pDictionary.ContainsKey(nID))
        {
            return m_pDictionary[nID];
        }
        throw (new Exception("无法找到散件,ID : " + nID));
    }
}
