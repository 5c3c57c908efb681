/*
 * Loads the ranking definitions from the conf_ranklist_c XML into a dictionary keyed by ranking
 * ID. The lazy singleton does this on first use. It answers lookups by ID or by type.
 */
using System;
using System.Collections.Generic;
using XmlParser;

public class RankingListConfProxy
{
	private static RankingListConfProxy m_pInstance;
	private Dictionary<int, RankingListVO> m_pDictionary;

	public static RankingListConfProxy GetInstance {
		get {
			if (m_pInstance == null) {
				m_pInstance = new RankingListConfProxy ();
			}
			return m_pInstance;
		}
	}

	public static bool HasInstance {
		get {
			// Reports whether the singleton exists, without creating it.
			return m_pInstance == null ? false : true;
		}
	}

	public RankingListConfProxy ()
	{
		SetSource ();
	}

	public void SetSource ()
	{
		// Replaces the dictionary, so a second call reloads the file from scratch.
		m_pDictionary = new Dictionary<int, RankingListVO> ();
		string strText = TResources.loadText ("conf/conf_ranklist_c", "xml");
		XMLParser pParser = new XMLParser ();
		XMLNode pRoot = pParser.Parse (strText);
		XMLNodeList pList = pRoot.GetNodeList ("Conf_RankList_Tab>0>Conf_RankList");
		int nCount = pList.Count;
		for (int i = 0; i < nCount; i++) {
			XMLNode pNode = pList [i] as XMLNode;
			RankingListVO self = new RankingListVO ();
			// int.Parse throws on a non-numeric field, which aborts the whole load.
			self.nID = int.Parse (pNode.GetValue ("ranklist_id>0>_text"));
			self.nType = int.Parse (pNode.GetValue ("ranklist_type>0>_text"));
			self.strName = LMForConf.combinLang (pNode.GetValue ("ranklist_desc>0>_text"),pNode);
			// Only the value 1 marks a percent ranking; 0, 2 or any other number reads as false.
			self.bIsPercent = (int.Parse (pNode.GetValue ("ranklist_ispercent>0>_text")) == 1);
			// A repeated ID keeps the last row read.
			m_pDictionary [self.nID] = self;
		}
	}

	public Dictionary<int, RankingListVO> pDictionary {
		get {
			if (m_pDictionary == null) {
				m_pDictionary = new Dictionary<int, RankingListVO> ();
			}
			return m_pDictionary;
		}
	}

	public RankingListVO GetRankingListVOByID (int nID)
	{
		if (m_pDictionary.ContainsKey (nID)) {
			return m_pDictionary [nID];
		}
		// An unknown ID throws instead of returning null, so callers such as the service's reply
		// handler stop here.
		throw new Exception ("无法查找到排行榜,ID : " + nID);
	}

	public List<RankingListVO> GetRankingListVOListByType (int nType)
	{
		List<RankingListVO> conList = new List<RankingListVO> ();
		// Result order follows dictionary enumeration, not file order or ID order.
		conList = new List<RankingListVO> (m_pDictionary.Values).FindAll ((RankingListVO pRankingListVO) => {
			return pRankingListVO.nType == nType;
		});
		return conList;
	}

	public List<int> GetRankingListIDListByType (int nType)
	{
		List<int> conList = new List<int> ();
		List<RankingListVO> pRankingListVOList = GetRankingListVOListByType (nType);
		foreach (RankingListVO pRankingListVO in pRankingListVOList) {
			conList.Add (pRankingListVO.nID);
		}
		return conList;
	}
}
