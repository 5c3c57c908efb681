/*
 * Loads the equipment rarity-ratio XML table into a dictionary keyed by row ID and answers lookups
 * against it. The singleton is built on first access to GetInstance, and its constructor runs
 * SetSource, so the table is read before any lookup can happen.
 * GetBluePrintVOByForgeMaterialVOList turns a set of forge materials into a key by counting the
 * materials of each level, so each mix of levels maps to one row of the table.
 */
using UnityEngine;
using System.Collections.Generic;
using data;
using XmlParser;

public class BluePrintConfProxy  
{
    /// <summary>
    /// Created lazily by GetInstance and never reset by this class.
    /// </summary>
    private static BluePrintConfProxy m_pInstance;
    private Dictionary<int, BluePrintVO> m_pDictionary;
    
    public BluePrintConfProxy()
    {
        SetSource();
    }

	public static BluePrintConfProxy GetInstance
	{
		get
		{
			if (m_pInstance == null)
			{
				m_pInstance = new BluePrintConfProxy();
			}
			return m_pInstance;
		}
	}
	
	/**
	 * 检查单例是否已经被创建
	 * @return 是否已经创建
	 */
	public static bool HasInstance
	{
		get
		{
			return m_pInstance == null ? false : true;
		}
	} // end method HasInstance

	public void SetSource()
	{
		// Each call starts from a fresh dictionary, so a reload drops rows that are no longer in
		// the XML.
		m_pDictionary = new Dictionary<int, BluePrintVO>();
		
		string tForgeTemporaryDataXML = TResources.loadText("conf/equiprareratio_c", "xml");
		
		XMLParser tXMLParser = new XMLParser();
		
		XMLNode tXMLNode = tXMLParser.Parse(tForgeTemporaryDataXML);
		
		XMLNodeList tXMLNodeList = tXMLNode.GetNodeList("EquipRareRatio_Tab>0>EquipRareRatio");

		for(int i = 0, len = tXMLNodeList.Count; i < len; i ++)
		{
			XMLNode tMyNode = tXMLNodeList[i] as XMLNode;

			
			BluePrintVO tForgeMetarialVO = new BluePrintVO();
			
			// int.Parse throws on text that is not an integer, which aborts the rest of the load.
			tForgeMetarialVO.nID = int.Parse(tMyNode.GetValue("equiprareratio_id>0>_text"));
			tForgeMetarialVO.nlevel1 = int.Parse(tMyNode.GetValue("equiprareratio_rare1>0>_text"));
			tForgeMetarialVO.nlevel2 = int.Parse(tMyNode.GetValue("equiprareratio_rare2>0>_text"));
			tForgeMetarialVO.nlevel3 = int.Parse(tMyNode.GetValue("equiprareratio_rare3>0>_text"));
			tForgeMetarialVO.nlevel4 = int.Parse(tMyNode.GetValue("equiprareratio_rare4>0>_text"));
			tForgeMetarialVO.nlevel5 = int.Parse(tMyNode.GetValue("equiprareratio_rare5>0>_text"));
			tForgeMetarialVO.nlevel6 = int.Parse(tMyNode.GetValue("equiprareratio_rare6>0>_text"));

			// Indexer assignment rather than Add: a repeated ID overwrites the earlier row instead
			// of throwing.
			m_pDictionary[tForgeMetarialVO.nID] = tForgeMetarialVO;
		}
	}

	public Dictionary<int, BluePrintVO> pDictionary
	{
		get
		{
			// Falls back to an empty dictionary instead of returning null.
			if(m_pDictionary == null)
			{
				m_pDictionary = new Dictionary<int, BluePrintVO>();
			}
	
			return m_pDictionary;
		}
	}

	public BluePrintVO GetForgeCoreVOByID(int nID)
	{
		// An unknown ID gives null rather than an exception.
		if (m_pDictionary.ContainsKey(nID))
		{
			return m_pDictionary[nID];
		}
		
		return null;
	}

	public BluePrintVO GetBluePrintVOByForgeMaterialVOList(List<ForgeMaterialVO> pForgeMaterialVOList)
	{
        // Slot i-1 holds how many materials have level i, for levels 1 through 6.
        int[] intArr = new int[6];
        for (int i = 1;i < 7;i++)
        {
            List<ForgeMaterialVO> simpleVolist = pForgeMaterialVOList.FindAll((ForgeMaterialVO pVO) =>
            {
                return pVO.nLevel == i;
            });
            if (simpleVolist != null)
            {
                intArr[i - 1] = simpleVolist.Count;
            }
            else
            {
                intArr[i - 1] = 0;
            }

        }
        // Reversed so the count for level 6 becomes the leading digit and the count for level 1
        // the last.
        System.Array.Reverse(intArr);
        string ss = string.Empty;
        // Example: two level-1 materials and one level-3 material give counts 2,0,1,0,0,0,
        // reversed to 0,0,0,1,0,2, then the string "000102" and the key 102, because the parse
        // drops leading zeros.
        for(int i = 0;i < intArr.Length;i++)
        {
            ss = ss + intArr[i];
        }

        if (m_pDictionary.ContainsKey(int.Parse(ss))) {
            return m_pDictionary[int.Parse(ss)];

		}
		return null;
	}
}
