/*
 * Downloads the recharge-goods XML from a remote URL, turns each entry into a ProductVO keyed by
 * its ID, and reports the result through the ON_COMPLETE and ON_FAIL events. RetrieveProductList
 * reuses the cached dictionary if it was parsed recently and is non-empty; otherwise it starts a
 * single load. OnError counts failures and retries through OnDelay every five seconds; the fifth
 * failure sets the fail flag and dispatches ON_FAIL. OnSuccess passes the text to SetSource, which
 * rebuilds the dictionary and stamps the retrieve time. The lookups start a new retrieve while the
 * data is uninitialized or failed, and GetALLAvailableProductVO filters and sorts the products for
 * display.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using XmlParser;

public class ProductConfProxy : TInstanceWithEventDispatcher<ProductConfProxy>
{
	public const string ON_COMPLETE = "ON_COMPLETE";
	public const string ON_FAIL = "ON_FAIL";
	
	/// <summary>
	/// Keyed by ProductVO.nID and null until the first SetSource; each parse replaces it with a new
	/// instance.
	/// </summary>
	private Dictionary<int ,ProductVO> m_pProductDictionary;
	
	private bool m_bLoadFail;
	private bool m_bLoading;	
	/// <summary>
	/// Counts failed downloads; OnError compares it against m_nMaxTryTimes to decide between
	/// retrying and giving up.
	/// </summary>
	private int  m_nTryTimes;
	private int  m_nMaxTryTimes = 5;
	
	/// <summary>
	/// Set only after a full parse, and compared against a window of 5 * 60 * 1000
	/// TimeUtil.GetTimeStamp units; while it is still 0 the unsigned difference is large, so
	/// nothing counts as cached.
	/// </summary>
	private uint m_uLastRetrieveTime;
	
	public ProductConfProxy()
	{
	}
	
	public bool bLoadFail
	{
		get
		{
			return m_bLoadFail;
		}
	}
	
	public bool bLoading
	{
		get
		{
			return m_bLoading;
		}
	}
	
	protected override void OnInitialize ()
	{
		RetrieveProductList();
	}
	
	public void RetrieveProductList()
	{
		// Example: last parse at 1,000,000 and now 1,200,000 gives 200,000, which is below
		// 300,000, so with a non-empty dictionary ON_COMPLETE is dispatched synchronously and
		// nothing is downloaded.
		if(TimeUtil.GetTimeStamp( ) - m_uLastRetrieveTime < (5 * 60 * 1000) && m_pProductDictionary != null && m_pProductDictionary.Count > 0)
		{
			DispatchEvent(ON_COMPLETE);
			return;
		}
		
		// A call made while a download is running returns without an event; the caller gets
		// ON_COMPLETE or ON_FAIL when that download finishes.
		if(m_bLoading)
		{
			return;			
		}
		
        m_bLoading = true;
        TInstance < LoadManager >.GetInstance.Load(GameConfig.PURCHASE_CONF_URL + "conf_rechargegoods_s.xml", OnSuccess, null, LoadFileType.TXT, 2, OnError, null, false);
	}
	
	private void OnError(LoadRequest pLoadRequest)
    {		
        DebugUtil.Log("PurchaseIDConfProxy - LoadFail URL : " + pLoadRequest.strRequestURL);
		
        // With m_nMaxTryTimes at 5, failures one to four schedule a retry and the fifth stops
        // retrying.
        m_nTryTimes++;
		
        if(m_nTryTimes >= m_nMaxTryTimes)
		{
			m_bLoadFail = true;       			
			m_bLoading  = false;
			
			DispatchEvent(ON_FAIL);
		}
		else
		{
        	DelayCall.call(OnDelay, 5.0f);
		}
    }
    
    private void OnDelay(object pObject)
    {
    	// A retry that fires after failure has already been declared does nothing.
    	if(m_bLoadFail)
    	{
    		return;
    	}
    	
    	// The loading flag must be cleared first, or the guard in RetrieveProductList would return
    	// without loading.
    	m_bLoading = false;
    	RetrieveProductList();
    }
	
	private void OnSuccess(LoadParam pLoadParam)
    {				
        m_bIsInit   = true;
        m_bLoading  = false;
		
        DebugUtil.Log("ProductConfProxy - LoadSuccess URL : " + pLoadParam.strURL);
		
        SetSource(pLoadParam.strText);
    }
	
	public void SetSource(string strXml)
	{        
		// A new dictionary is built on each parse; a duplicate nID overwrites the earlier entry,
		// so the last one in the XML wins.
		m_pProductDictionary        		   	  = new Dictionary<int ,ProductVO>();
			
		XMLParser pXMLParser                      = new XmlParser.XMLParser();			
		XMLNode   pXmlNode                        = pXMLParser.Parse(strXml);			
		XMLNodeList pXmlNodeList                  = pXmlNode.GetNodeList("Conf_RichargeGoods_Tab>0>Conf_RichargeGoods");			
		foreach(XMLNode pItemXmlNode in pXmlNodeList) 
        {
        	ProductVO pProductVO      	       	  = new ProductVO();
        	// int.Parse throws on missing or non-numeric text, which aborts the parse before the
        	// timestamp is set and ON_COMPLETE is dispatched.
        	pProductVO.nID               	   	  = int.Parse(pItemXmlNode.GetValue("richargegoods_id>0>_text"));
        	pProductVO.nResID            	   	  = int.Parse(pItemXmlNode.GetValue("richargegoods_resid>0>_text"));
			pProductVO.nDetalResID       		  = int.Parse(pItemXmlNode.GetValue("richargegoods_inforesid>0>_text"));
			pProductVO.nBannerresID      		  = int.Parse(pItemXmlNode.GetValue("richargegoods_bannerresid>0>_text"));
        	pProductVO.nRank             	   	  = int.Parse(pItemXmlNode.GetValue("richargegoods_rank>0>_text"));
        	// The isunique column is stored as nCanBuyTimes; a nonzero value hides the product
        	// once its ID appears in the player's pay.product_id.
        	pProductVO.nCanBuyTimes      	   	  = int.Parse(pItemXmlNode.GetValue("richargegoods_isunique>0>_text"));
        	pProductVO.uBeginTime        	   	  = uint.Parse(pItemXmlNode.GetValue("richargegoods_begintime>0>_text"));
        	pProductVO.uEndTime          	   	  = uint.Parse(pItemXmlNode.GetValue("richargegoods_endtime>0>_text"));
        	pProductVO.nGiftID           	   	  = int.Parse(pItemXmlNode.GetValue("richargegoods_richargegift>0>_text"));
        	pProductVO.strTitle          	   	  = LMForConf.combinLang(pItemXmlNode.GetValue("richargegoods_title>0>_text"), pItemXmlNode);
			pProductVO.strSubTitle       		  = LMForConf.combinLang(pItemXmlNode.GetValue("richargegoods_subtitle>0>_text"), pItemXmlNode);
        	pProductVO.nCash             	   	  = int.Parse(pItemXmlNode.GetValue("richargegoods_getcash>0>_text"));
        	pProductVO.nPurchaseID       	   	  = int.Parse(pItemXmlNode.GetValue("richargegoods_richargeid>0>_text"));
        	// Pipe-separated IDs, so "3|7" becomes the list [3, 7].
        	pProductVO.pShowRelyonList   	   	  = SplitToList.Split<int>(pItemXmlNode.GetValue("richargegoods_showgoods>0>_text"), '|');
        	pProductVO.pHideRelyonList   	   	  = SplitToList.Split<int>(pItemXmlNode.GetValue("richargegoods_hidegoods>0>_text"), '|');
        	pProductVO.nAnimatorID       	   	  = int.Parse(pItemXmlNode.GetValue("richargegoods_showimages>0>_text"));

        	m_pProductDictionary[pProductVO.nID] = pProductVO;
        }
		
		m_uLastRetrieveTime     = TimeUtil.GetTimeStamp();
		
		DispatchEvent(ON_COMPLETE);
	}
	
	public Dictionary<int ,ProductVO> pDictionary
	{
		get
		{			
			// Any retrieve this starts is asynchronous, so the getter returns the current
			// contents, or a new empty dictionary but never null.
			if(m_bIsInit == false || m_bLoadFail == true)
			{
				RetrieveProductList();
			}
			
			if(m_pProductDictionary == null)
			{
				m_pProductDictionary = new Dictionary<int ,ProductVO>();				
			}
			
			return m_pProductDictionary;
		}
	}
	
	public ProductVO GetProductVOByID(int nID)
	{
		// The lookup uses whatever is loaded now and returns null while the ID is absent.
		if(m_bIsInit == false || m_bLoadFail == true)
		{
			RetrieveProductList();
		}
		
		if(m_pProductDictionary != null && m_pProductDictionary.ContainsKey(nID))
		{
			return m_pProductDictionary[nID];
		}
		
		return null;
	}
	
	public List<ProductVO> GetALLAvailableProductVO()
	{
		if(m_bIsInit == false || m_bLoadFail == true)
		{
			RetrieveProductList();
		}
		
		List<ProductVO> pProductVOList = new List<ProductVO>();
		
		if(m_pProductDictionary == null)
		{
			return pProductVOList;
		}
		
		// The values are copied into a list to run ForEach; each return inside the delegate skips
		// only that product.
		new List<ProductVO>(m_pProductDictionary.Values).ForEach(delegate(ProductVO pProductVO)
		{
			int nLevel 		     = LoginService.Instance.loginInfo.home_user_data.base_info.level;
			data.DBPay pPayData  = LoginService.Instance.loginInfo.home_user_data.pay;
			
			if(pProductVO.nCanBuyTimes != 0 && pPayData != null && pPayData.product_id.IndexOf(pProductVO.nID) != -1)
			{
				return;
			}
			
			// Players below the show_pay_unlimited_level parameter see only products whose
			// dependencies pass; at or above it, only the time check applies.
			if(nLevel < ParamConfProxy.instance.GetIntParam("show_pay_unlimited_level"))
			{
				bool bIsShow = false;
				
				// The product is shown if any show-list ID is in pay.product_level, or if the show
				// list is empty; with [3, 7] and product_level containing 7, it is shown.
				if(pProductVO.pShowRelyonList.Count > 0)
				{
					foreach(int nDependProductID in pProductVO.pShowRelyonList)
					{
						if(pPayData != null && pPayData.product_level.IndexOf(nDependProductID) != -1)
						{
							bIsShow = true;
						}
					}
				}
				else
				{
					bIsShow = true;
				}
				
				if(bIsShow)
				{
					// Even a shown product is dropped if any of its hide-list IDs is in
					// pay.product_level.
					if(pProductVO.pHideRelyonList.Count > 0)
					{
						foreach(int nDependProductID in pProductVO.pHideRelyonList)
						{
							if(pPayData != null && pPayData.product_level.IndexOf(nDependProductID) != -1)
							{
								return;
							}
						}	
					}
				}
				else
				{
					return;
				}
			}
			
			// Zero begin and end times mean the product has no time window.
			if(pProductVO.uBeginTime == 0 && pProductVO.uEndTime == 0)
			{					
				pProductVOList.Add(pProductVO);
			}
			else
			{
				uint uCurrentTime     		 = (uint)LoginService.Instance.serverTime;
				
				// Both bounds are strict: with begin 100 and end 200, the product is listed only
				// at server times 101 through 199.
				if(pProductVO.uBeginTime < uCurrentTime && pProductVO.uEndTime > uCurrentTime)
				{
					pProductVOList.Add(pProductVO);
				}
			}
		});
		
		// Sorting uses ProductVO.CompareTo: higher nRank first, and equal ranks by ascending
		// nCash.
		pProductVOList.Sort();
		
		return pProductVOList;
	}
}
