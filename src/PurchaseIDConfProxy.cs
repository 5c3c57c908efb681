/*
 * Downloads the recharge-ID XML, maps each entry to a PurchaseIDVO keyed by ID, and once a player
 * is logged in initializes AInAppPurchaseManager. The manager's init result then sets the fail
 * flag and dispatches ON_COMPLETE or ON_FAIL. RetrieveProductList downloads only while the
 * instance is uninitialized; once loaded but failed, it reruns OnLoaded to retry the in-app init.
 * Download errors retry after five seconds until five failures, which clears the init flag so a
 * later retrieve downloads again. OnDispose removes the manager and login listeners that
 * initialization may have added.
 */
using UnityEngine;
using System.Collections.Generic;
using XmlParser;

public class PurchaseIDConfProxy : TInstanceWithEventDispatcher<PurchaseIDConfProxy>
{
	public const string ON_COMPLETE = "ON_COMPLETE";
	public const string ON_FAIL = "ON_FAIL";
	
	protected Dictionary<int ,PurchaseIDVO> m_pVODictionary;
    protected bool m_bLoadFail;
	protected bool m_bLoading;
	protected int  m_nTryTimes;
	protected int  m_nMaxTryTimes = 5;
	
	public PurchaseIDConfProxy()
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
		
		// One handler serves both init events and tells them apart by event name.
		AInAppPurchaseManager.GetInstance.AddEventListener(AInAppPurchaseManager.ON_INIT_COMPLETE, OnInitResult);
		AInAppPurchaseManager.GetInstance.AddEventListener(AInAppPurchaseManager.ON_INIT_FAIL, OnInitResult);
	}
	
	protected override void OnDispose ()
	{
		AInAppPurchaseManager.GetInstance.RemoveEventListener(AInAppPurchaseManager.ON_INIT_COMPLETE, OnInitResult);
		AInAppPurchaseManager.GetInstance.RemoveEventListener(AInAppPurchaseManager.ON_INIT_FAIL, OnInitResult);		
		
		// OnLoaded may have left a login listener waiting if no login happened.
		LoginService.Instance.removeEventListener(LoginService.ON_LOGIN_SUCCESS, OnLogin);
		
		base.OnDispose ();
	}
	
	public void RetrieveProductList()
	{		
		if(m_bLoading)
		{
			return;			
		}
		
        m_bLoading = true;
        
        // A first load downloads the file; once initialized and failed, only the in-app purchase
        // init is retried.
        if(m_bIsInit == false)
        {
	        TInstance < LoadManager >.GetInstance.Load(GameConfig.PURCHASE_CONF_URL + "conf_recharge_s.xml", OnSuccess, null, LoadFileType.TXT, 2, OnError, null, false);
	    }
	    else if(m_bLoadFail)
	    {
	    	OnLoaded();
	    }
	}
	
	private void OnError(LoadRequest pLoadRequest)
    {		
        DebugUtil.Log("PurchaseIDConfProxy - LoadFail URL : " + pLoadRequest.strRequestURL);
		
        m_nTryTimes++;
		
        if(m_nTryTimes >= m_nMaxTryTimes)
		{
			// Clearing the init flag makes the next RetrieveProductList download the file again
			// instead of reusing it.
			m_bIsInit 	= false;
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
    	if(m_bLoadFail)
    	{
    		return;
    	}
    	
    	RetrieveProductList();
    }
	
	private void OnSuccess(LoadParam pLoadParam)
    {			
        // The init flag is set before parsing, so a parse exception still leaves the instance
        // marked initialized.
        m_bIsInit   = true;
        m_bLoading  = false;
		
        DebugUtil.Log("PurchaseIDConfProxy - LoadSuccess URL : " + pLoadParam.strURL);
		
        SetSource(pLoadParam.strText);
    }
	
	public void SetSource(string strXml)
	{        
		// Rebuilt on each parse; a duplicate ID keeps the last entry.
		m_pVODictionary					   = new Dictionary<int ,PurchaseIDVO>();
			
		XMLParser pXMLParser               = new XmlParser.XMLParser();			
		XMLNode   pXmlNode                 = pXMLParser.Parse(strXml);			
		XMLNodeList pXmlNodeList           = pXmlNode.GetNodeList("Conf_Richarge_Tab>0>Conf_Richarge");			
		foreach(XMLNode pItemXmlNode in pXmlNodeList) 
        {
        	PurchaseIDVO pPurchaseIDVO         = new PurchaseIDVO();
			
        	pPurchaseIDVO.nID      		       = int.Parse(pItemXmlNode.GetValue("richarge_id>0>_text"));
			// Both platform IDs are stored, but PurchaseIDVO.strPurchaseID returns only the
			// Android one.
			pPurchaseIDVO.strIOSPurchaseID     = pItemXmlNode.GetValue("richarge_goodsapple>0>_text");
			pPurchaseIDVO.strAndroidPurchaseID = pItemXmlNode.GetValue("richarge_goodsandroid>0>_text");
			
			pPurchaseIDVO.nTier   			   = int.Parse(pItemXmlNode.GetValue("richarge_tier>0>_text"));
        	
        	m_pVODictionary[pPurchaseIDVO.nID] = pPurchaseIDVO;
        }
		
		OnLoaded();
	}
	
	protected virtual void OnLoaded()
	{
		// With no login yet, the in-app init waits for ON_LOGIN_SUCCESS; otherwise it starts at
		// once.
		if(LoginService.hasInstance == false || LoginService.Instance.loginInfo == null)
		{
			LoginService.Instance.addEventListener(LoginService.ON_LOGIN_SUCCESS, OnLogin);
		}
		else
		{			
			AInAppPurchaseManager.GetInstance.Initialize();			
		}
    }
	
	private void OnLogin(TEvent pTEvent)
	{
		// The listener removes itself so the init runs once per wait.
		LoginService.Instance.removeEventListener(LoginService.ON_LOGIN_SUCCESS, OnLogin);
		
		AInAppPurchaseManager.GetInstance.Initialize();	
	}
	
	private void OnInitResult(TEvent pTEvent)
	{
		switch(pTEvent.name)
		{
			case AInAppPurchaseManager.ON_INIT_COMPLETE:
			
				// Success clears the fail flag, so later lookups stop triggering retrieves.
				m_bLoadFail = false;
				
				DispatchEvent(ON_COMPLETE);
			
			break;
			
			case AInAppPurchaseManager.ON_INIT_FAIL:
			
				m_bLoadFail = true;       			
				// Clearing the loading flag lets the next RetrieveProductList pass its guard and
				// reach OnLoaded again.
				m_bLoading  = false;
				
				DispatchEvent(ON_FAIL);
			
			break;
		}
	}
	
	public Dictionary<int ,PurchaseIDVO> pDictionary
	{
		get
		{			
			if(m_bIsInit == false || m_bLoadFail == true)
			{
				RetrieveProductList();
			}
			
			if(m_pDictionary == null)
			{
				m_pVODictionary = new Dictionary<int ,PurchaseIDVO>();				
			}
			
			return m_pVODictionary;
		}
	}
	
	public PurchaseIDVO GetPurchaseIDVOByID(int nID)
	{
		if(m_bIsInit == false || m_bLoadFail == true)
		{
			RetrieveProductList();
		}
		
		if(m_pVODictionary.ContainsKey(nID))
		{
			return m_pVODictionary[nID];		
		}
		
		// Null when the ID is absent from the loaded entries.
		return null;
	}
	
	public PurchaseIDVO GetPurchaseIDVOByPurchaseID(string strPurchaseID)
	{
		if(m_bIsInit == false || m_bLoadFail == true)
		{
			RetrieveProductList();
		}
		
		// Linear scan comparing the Android ID through strPurchaseID; it returns the first match,
		// or null.
		foreach(KeyValuePair<int ,PurchaseIDVO> pItemKeyValuePair in m_pVODictionary)
		{
            if(pItemKeyValuePair.Value.strPurchaseID == strPurchaseID)
            {
				return pItemKeyValuePair.Value;
			}
		}
		
		return null;
	}
}
