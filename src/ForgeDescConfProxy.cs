/*
 * Loads name and description text from the conf/equipdesc_c XML resource into a dictionary keyed
 * by description ID. The table is served from a lazily created shared instance whose constructor
 * runs SetSource. GetForgeDescVOByID throws for an unknown ID instead of returning null.
 */
using XmlParser;
using System;
using System.Collections.Generic;

public class ForgeDescConfProxy
{
    /* 单实例 */
    private static ForgeDescConfProxy m_pInstance = null;

    /* Dictionary */
    private Dictionary<int, ForgeDescVO> m_pDictionary = null;
	
    public ForgeDescConfProxy()
    {
        SetSource();
    }

    public static ForgeDescConfProxy GetInstance
    {
        get
        {
            if (m_pInstance == null)
            {
                m_pInstance = new ForgeDescConfProxy();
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
        // The dictionary is installed before parsing, so a failing row leaves only the rows
        // already read.
        m_pDictionary = new Dictionary<int, ForgeDescVO>();

        String strXML = TResources.loadText("conf/equipdesc_c", "xml");

        XmlParser.XMLParser xmlParser = new XmlParser.XMLParser();

        XmlParser.XMLNode xml = xmlParser.Parse(strXML);

        XMLNodeList nodeList = xml.GetNodeList("EquipDesc_Tab>0>EquipDesc");

        for (int i = 0, count = nodeList.Count; i < count; i++)
        {
            XmlParser.XMLNode node = nodeList[i] as XmlParser.XMLNode;

            ForgeDescVO vo = new ForgeDescVO();

            vo.nID = int.Parse(node.GetValue("equipdesc_id>0>_text"));
            // Text fields are not parsed as numbers; each raw value is passed with its row node to
            // LMForConf.combinLang, and the result is stored.
            vo.strName = LMForConf.combinLang(node.GetValue("equipdesc_name>0>_text"), node);
            vo.strDesc = LMForConf.combinLang(node.GetValue("equipdesc_desc>0>_text"), node);

            // A repeated ID replaces the earlier entry rather than throwing.
            m_pDictionary[vo.nID] = vo;
        }
    }

    public Dictionary<int, ForgeDescVO> pDictionary
    {
        get
        {
            if (m_pDictionary == null)
            {
                m_pDictionary = new Dictionary<int, ForgeDescVO>();
            }
            return m_pDictionary;
        }
    }

    public ForgeDescVO GetForgeDescVOByID(int nID)
    {
        if (m_pDictionary.ContainsKey(nID))
        {
            return m_pDictionary[nID];
        }
        throw (new Exception("无法找到锻造描述,ID : " + nID));
    }
}
