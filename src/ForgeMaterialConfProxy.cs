/*
 * Loads the equip-material table from the conf/equipmaterial_c XML resource into a dictionary
 * keyed by material ID. The table is held by a lazily created shared instance whose constructor
 * runs SetSource. Lookups go either by ID, which throws when the ID is absent, or by type, which
 * filters all loaded rows.
 */
using XmlParser;
using System;
using System.Collections.Generic;

public class ForgeMaterialConfProxy
{
    /* 单实例 */
    private static ForgeMaterialConfProxy m_pInstance = null;

    /* Dictionary */
    private Dictionary<int, ForgeMaterialVO> m_pDictionary = null;
	
    public ForgeMaterialConfProxy()
    {
        SetSource();
    }

    public static ForgeMaterialConfProxy GetInstance
    {
        get
        {
            if (m_pInstance == null)
            {
                m_pInstance = new ForgeMaterialConfProxy();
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
        m_pDictionary = new Dictionary<int, ForgeMaterialVO>();

        String strXML = TResources.loadText("conf/equipmaterial_c", "xml");

        XmlParser.XMLParser xmlParser = new XmlParser.XMLParser();

        XmlParser.XMLNode xml = xmlParser.Parse(strXML);

        XMLNodeList nodeList = xml.GetNodeList("EquipMaterial_Tab>0>EquipMaterial");

        for (int i = 0, count = nodeList.Count; i < count; i++)
        {
            XmlParser.XMLNode node = nodeList[i] as XmlParser.XMLNode;

            ForgeMaterialVO vo = new ForgeMaterialVO();

            // Only scalar fields are read; int.Parse throws on a missing or non-numeric value and
            // ends the load.
            vo.nComposeTargetID = int.Parse(node.GetValue("equipmaterial_upgradeid>0>_text"));
            vo.nDescID = int.Parse(node.GetValue("equipmaterial_descid>0>_text"));
            vo.nID = int.Parse(node.GetValue("equipmaterial_id>0>_text"));
            vo.nLevel = int.Parse(node.GetValue("equipmaterial_rank>0>_text"));
            vo.nResID = int.Parse(node.GetValue("equipmaterial_resid>0>_text"));
            vo.nType = int.Parse(node.GetValue("equipmaterial_class>0>_text"));

            // A repeated ID overwrites the earlier row.
            m_pDictionary[vo.nID] = vo;
        }
    }

    public Dictionary<int, ForgeMaterialVO> pDictionary
    {
        get
        {
            if (m_pDictionary == null)
            {
                m_pDictionary = new Dictionary<int, ForgeMaterialVO>();
            }
            return m_pDictionary;
        }
    }

    public ForgeMaterialVO GetForgeMaterialVOByID(int nID)
    {
        if (m_pDictionary.ContainsKey(nID))
        {
            return m_pDictionary[nID];
        }
        // Unknown IDs throw rather than returning null.
        throw (new Exception("无法找到材料,ID : " + nID));
    }

    public List<ForgeMaterialVO> GetForgeMaterialVOByType(int nType)
    {
        List<ForgeMaterialVO> pResult = new List<ForgeMaterialVO>();

        // Scans every loaded row for an exact nType match. FindAll returns a new list whose items
        // are copied into pResult, so an unknown type yields an empty list, never null.
        pResult.AddRange(new List<ForgeMaterialVO>(m_pDictionary.Values).FindAll(delegate(ForgeMaterialVO pForgeMaterialVO)
        {
            return pForgeMaterialVO.nType == nType;
        }));

        return pResult;
    }
}
