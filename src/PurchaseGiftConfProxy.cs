/*
 * Reads the recharge-gift table from a bundled text resource when the instance is constructed,
 * through Initialize, OnInitialize and SetSource. Each entry becomes a PurchaseGiftVO whose reward
 * list is built from three pipe-separated columns read in parallel. The result is keyed by gift
 * ID, and a duplicate ID keeps the last entry. GetPurchaseGiftVOByID throws when an ID is missing.
 */
using System;
using System.Collections.Generic;
using XmlParser;

public class PurchaseGiftConfProxy : TInstance<PurchaseGiftConfProxy>
{
	private Dictionary<int ,PurchaseGiftVO> m_pDictionary;
	
	public PurchaseGiftConfProxy()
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
		m_pDictionary                 = new Dictionary<int ,PurchaseGiftVO>();
		
		string strXml                 = TResources.loadText("conf/conf_richargegift_c", "xml");

		XMLParser pXMLParser          = new XmlParser.XMLParser();			
		XMLNode   pXmlNode            = pXMLParser.Parse(strXml);			
		XMLNodeList pXmlNodeList      = pXmlNode.GetNodeList("Conf_RichargeGift_Tab>0>Conf_RichargeGift");			
		foreach(XMLNode pItemXmlNode in pXmlNodeList) 
        {
        	PurchaseGiftVO pPurchaseGiftVO 				    = new PurchaseGiftVO();
        	pPurchaseGiftVO.nID      		               = int.Parse(pItemXmlNode.GetValue("richargegift_id>0>_text"));
        	pPurchaseGiftVO.nShowPrice    				    = int.Parse(pItemXmlNode.GetValue("richargegift_cashshow>0>_text"));
        	
        	// The type, ID and count columns are parallel lists matched by index.
        	List<int> pGiftTypeList                         = SplitToList.Split<int>(pItemXmlNode.GetValue("richargegift_gifttype>0>_text"), '|');
        	List<int> pGiftIDList                           = SplitToList.Split<int>(pItemXmlNode.GetValue("richargegift_giftid>0>_text"), '|');
        	List<int> pGiftCountList                        = SplitToList.Split<int>(pItemXmlNode.GetValue("richargegift_giftcount>0>_text"), '|');
        	
        	// Unequal lengths would pair rewards wrongly, so the whole load stops with the gift's
        	// ID in the message.
        	if(pGiftTypeList.Count != pGiftIDList.Count || pGiftIDList.Count != pGiftCountList.Count)
        	{
        		throw new Exception("conf_richargegift_c配置表错误,ID : " + pPurchaseGiftVO.nID);
        	}
        	
        	// Example: types "1|2", IDs "10|20" and counts "5|1" produce GiftVO (1, 10, 5) and (2,
        	// 20, 1).
        	for(int i = 0; i < pGiftTypeList.Count; i++)
        	{
        		GiftVO pGiftVO 					 = new GiftVO();
        		pGiftVO.nType              	     = pGiftTypeList[i];
        		pGiftVO.nID       			     = pGiftIDList[i];
        		pGiftVO.nCount     			     = pGiftCountList[i];
        		
        		pPurchaseGiftVO.pGiftVOList.Add(pGiftVO);
        	}
        	
        	m_pDictionary[pPurchaseGiftVO.nID] = pPurchaseGiftVO;
		}
	}
	
	public Dictionary<int ,PurchaseGiftVO> pDictionary
	{
		get
		{
			if(m_pDictionary == null)
			{
				m_pDictionary = new Dictionary<int ,PurchaseGiftVO>();
			}
		
			return m_pDictionary;
		}
	}
	
	public PurchaseGiftVO GetPurchaseGiftVOByID(int nID)
	{
		// A missing ID throws rather than returning null.
		if(m_pDictionary.ContainsKey(nID))
		{
			return m_pDictionary[nID];
		}
		
		throw new Exception("无法找到充值礼包,ID : " + nID);
	}
}
