/*
 * Reads the reward-box table from a bundled text resource and builds a dictionary of
 * PurchaseGiftBoxVO keyed by ID. The constructor calls Initialize, which runs OnInitialize and
 * then SetSource, so the dictionary is filled synchronously before any lookup. Lookups by ID throw
 * on a missing entry, and lookups by type also apply each box's time window against the server
 * time.
 */
using System;
using System.Collections.Generic;
using XmlParser;

public class PurchaseGiftBoxConfProxy : TInstance<PurchaseGiftBoxConfProxy>
{
	private Dictionary<int ,PurchaseGiftBoxVO> m_pDictionary;
	
	public PurchaseGiftBoxConfProxy()
	{	
		Initialize();	
	}
	
	protected override void OnInitialize ()
	{
		SetSource();
		
		m_bIsInit = true;
	}
	
	public void SetSource()
	{		
		// Each call rebuilds the dictionary from scratch; a duplicate ID keeps the last entry, and
		// a malformed number throws out of int.Parse or uint.Parse.
		m_pDictionary                 		  		   = new Dictionary<int ,PurchaseGiftBoxVO>();
		
		string strXml                         		   = TResources.loadText("conf/conf_richargerewardbox_c", "xml");

		XMLParser pXMLParser                  		   = new XmlParser.XMLParser();			
		XMLNode   pXmlNode                    		   = pXMLParser.Parse(strXml);			
		XMLNodeList pXmlNodeList              		   = pXmlNode.GetNodeList("Conf_RichargeRewardBox_Tab>0>Conf_RichargeRewardBox");			
		foreach(XMLNode pItemXmlNode in pXmlNodeList) 
        {
        	PurchaseGiftBoxVO pPurchaseGiftBoxVO   	   = new PurchaseGiftBoxVO();
        	pPurchaseGiftBoxVO.nID      		  	   = int.Parse(pItemXmlNode.GetValue("richargerewardbox_id>0>_text"));
			pPurchaseGiftBoxVO.nType     		  	   = int.Parse(pItemXmlNode.GetValue("richargerewardbox_type>0>_text"));
        	// The rank column is stored as nLevel.
        	pPurchaseGiftBoxVO.nLevel    		  	   = int.Parse(pItemXmlNode.GetValue("richargerewardbox_rank>0>_text"));
        	pPurchaseGiftBoxVO.uBeginTime  		  	   = uint.Parse(pItemXmlNode.GetValue("richargerewardbox_begintime>0>_text"));
        	pPurchaseGiftBoxVO.uEndTime   		  	   = uint.Parse(pItemXmlNode.GetValue("richargerewardbox_endtime>0>_text"));
        	pPurchaseGiftBoxVO.uNeedCash   		  	   = uint.Parse(pItemXmlNode.GetValue("richargerewardbox_upgradecash>0>_text"));
			pPurchaseGiftBoxVO.nGiftID     		  	   = int.Parse(pItemXmlNode.GetValue("richargerewardbox_giftid>0>_text"));
        
        	m_pDictionary[pPurchaseGiftBoxVO.nID]      = pPurchaseGiftBoxVO;
		}
	}
	
	public Dictionary<int ,PurchaseGiftBoxVO> pDictionary
	{
		get
		{
			if(m_pDictionary == null)
			{
				m_pDictionary = new Dictionary<int ,PurchaseGiftBoxVO>();
			}
		
			return m_pDictionary;
		}
	}
	
	public PurchaseGiftBoxVO GetPurchaseGiftBoxVOByID(int nID)
	{
		// A missing ID throws rather than returning null.
		if(m_pDictionary.ContainsKey(nID))
		{
			return m_pDictionary[nID];
		}
		
		throw new Exception("无法找到充值宝箱,ID : " + nID);
	}
	
	public List<PurchaseGiftBoxVO> GetPurchaseGiftBoxVOListByType(int nType)
	{
		return new List<PurchaseGiftBoxVO>(m_pDictionary.Values).FindAll(delegate(PurchaseGiftBoxVO pPurchaseGiftBoxVO)
		{	
			// The server time is read again for each box while the list is filtered.
			uint uCurrentTime = (uint)LoginService.Instance.serverTime;
			
			// Zero begin and end times mean the box is always active, so only the type is matched.
			// A box with begin 100, end 200 and type 1 matches type 1 only while 100 < server time
			// < 200.
			if(pPurchaseGiftBoxVO.uBeginTime == 0 && pPurchaseGiftBoxVO.uEndTime == 0)
			{
				return pPurchaseGiftBoxVO.nType == nType;
			}
			else
			{
				return pPurchaseGiftBoxVO.uBeginTime < uCurrentTime &&
				       pPurchaseGiftBoxVO.uEndTime   > uCurrentTime &&
				       pPurchaseGiftBoxVO.nType      == nType;
			}
		});
	}
}
