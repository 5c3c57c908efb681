/*
 * Runs the in-app purchase flow that the store-specific subclasses share. Purchase asks the server
 * for a trade sequence. The server's reply in OnSeverMsg passes the store product ID and order
 * serial to the overridable OnPurchase. The subclass later sends the store receipt through
 * ReqGetBuyResult, and the buy-result reply grants awards and dispatches ON_PURCHASE_SUCCESS or
 * ON_PURCHASE_FAIL. m_bIsPurchasing blocks overlapping purchases, m_pLastProductVO carries the
 * product from request to reply, and the pending order lives in the login data's pay info; server
 * messages arrive only after OnInitializeComplete(true) subscribes to the socket.
 */
using UnityEngine;

public class AInAppPurchaseManager : TInstanceWithEventDispatcher<AInAppPurchaseManager>
{
    public const string ON_INIT_COMPLETE = "ON_INIT_COMPLETE";
    public const string ON_INIT_FAIL = "ON_INIT_FAIL";
    public const string ON_PURCHASE_SUCCESS = "ON_PURCHASE_SUCCESS";
    public const string ON_PURCHASE_FAIL = "ON_PURCHASE_FAIL";
    /// <summary>
    /// Builds the shared instance lazily with double-checked locking on g_pInstanceLock. The object
    /// created here is a GoogleInAPPPurchaseManager unless g_pInstance has already been assigned.
    /// </summary>
    public static AInAppPurchaseManager GetInstance
    {
        get
        {
            if(g_pInstance == null)
            {
                lock(g_pInstanceLock)
                {
                    if(g_pInstance == null)
                    {
                        g_pInstance = new GoogleInAPPPurchaseManager();
                    }
                }
            }
            return g_pInstance;
        }
    }
    
    /// <summary>
    /// Product of the purchase in progress; it is read when the trade-sequence reply arrives and is
    /// attached to the success event.
    /// </summary>
    protected ProductVO m_pLastProductVO;
    protected bool m_bIsPurchasing;
    /// <summary>
    /// Sent as pay_type in both server requests; it stays 0 unless a subclass sets it, as the Apple
    /// subclass does with 1.
    /// </summary>
    protected int m_nPlatformType;
    /// <summary>
    /// Channel label passed to TalkingData with each charge request.
    /// </summary>
    protected string m_strLable = "UNITY_EDITOR";
    
    
    public bool bIsPurchasing
    {
        get{ return m_bIsPurchasing; }
    }
    
    public int nPlatformType
    {
        get{ return m_nPlatformType; }
    }
    
    /// <summary>
    /// Reads and writes the pending order stored in the login data; Purchase checks its
    /// orderserial, and assigning a new PayInfo clears it.
    /// </summary>
    public data.PayInfo pPayInfo
    {
        get{ return LoginService.Instance.loginInfo.home_user_data.pay.google_pay_info_list; }
        set{ LoginService.Instance.loginInfo.home_user_data.pay.google_pay_info_list = value; }
    }

    /// <summary>
    /// Only a successful init subscribes to server messages and sets m_bIsInit; in either case
    /// listeners receive the matching init event.
    /// </summary>
    protected void OnInitializeComplete(bool IsSuccess)
    {
        if(IsSuccess)
        {
            SocketWrapper.Instance.OnSeverMsg += OnSeverMsg;
            m_bIsInit = true;
            DispatchEvent(ON_INIT_COMPLETE);
        }
        else
        {
            m_bIsInit = false;
            DispatchEvent(ON_INIT_FAIL);
        }
    }

    private void OnSeverMsg(data.CsInfo pCsInfo)
    {
        // Trade-sequence reply: result 0 means the server created an order, and its pay info is
        // stored before the store purchase starts.
        if(pCsInfo.cmd == data.CmdID.RspCreatTradeSeq)
        {
            if(pCsInfo.result == 0)
            {
                pPayInfo = pCsInfo.ext_info1.rsp_create_trade_seq.pay_info;
                
                // The server's product ID wins; if it differs from the requested product, the
                // product is looked up again, so the store, analytics and success event use the
                // product actually ordered.
                if(pPayInfo.product_id != m_pLastProductVO.nID)
                {
                    m_pLastProductVO = ProductConfProxy.GetInstance.GetProductVOByID(pPayInfo.product_id);
                }
                
                PurchaseIDVO pPurchaseIDVO = m_pLastProductVO.pPurchaseIDVO;
                
                // Products without a store purchase ID are not sent to the store.
                if(pPurchaseIDVO != null)
                {
                    // The server's orderserial is passed as the developer payload that accompanies
                    // the store purchase ID.
                    OnPurchase(pPurchaseIDVO.strPurchaseID, pPayInfo.orderserial);
                    TalkingDataManager.GetInstance.OnChargeRequest(pPayInfo.orderserial, m_pLastProductVO, m_strLable);
                }
            }
            else
            {
                // A non-zero result means no order was created, so the purchase lock and pending
                // order are cleared.
                m_bIsPurchasing = false;
                pPayInfo = new data.PayInfo();
            }
        }else if(pCsInfo.cmd == data.CmdID.RspGetBuyResult)
        {
            if(pCsInfo.result == 0)
            {
                data.CmdRspGetBuyResult pCmdRspGetBuyResult = pCsInfo.ext_info1.rsp_get_buy_result;
                // The reply's pay block replaces the user's pay data, including the pending order,
                // before the awards are applied.
                LoginService.Instance.loginInfo.home_user_data.pay = pCmdRspGetBuyResult.pay;
                
                // Both the regular and the extra award lists are applied.
                new HandleAwardListCommand().excute(pCmdRspGetBuyResult.award_list);
                new HandleAwardListCommand().excute(pCmdRspGetBuyResult.ext_award_list);
                
                TalkingDataManager.GetInstance.OnChargeSuccess(pCmdRspGetBuyResult.orderserial);
                InAPPPurchaseEvent pInAPPPurchaseEvent = new InAPPPurchaseEvent();
                pInAPPPurchaseEvent.data = pCmdRspGetBuyResult;
                pInAPPPurchaseEvent.name = ON_PURCHASE_SUCCESS;
                pInAPPPurchaseEvent.pProductVO = m_pLastProductVO;
                DispatchEvent(pInAPPPurchaseEvent);
                // The lock is released only after listeners have handled the success event.
                m_bIsPurchasing = false;
            }
            else
            {
                pPayInfo = new data.PayInfo();
                DispatchEvent(ON_PURCHASE_FAIL);
            }
        }
    }
    
    protected override void OnDispose()
    {
        // Removes the socket handler that a successful init added.
        SocketWrapper.Instance.OnSeverMsg -= OnSeverMsg;
        base.OnDispose();
    }

    public void Purchase(ProductVO pProductVO)
    {
        // While a purchase is in flight, a new request only shows a notice and sends nothing.
        if(m_bIsPurchasing)
        {
             Alert.Show(null, LM.getText("com@ProductPurchasing"), null, string.Empty);
        }
        else
        {
            // A leftover order serial means an earlier order is unfinished; the new trade sequence
            // is requested only if the user confirms, and cancelling changes no state.
            if(!string.IsNullOrEmpty(pPayInfo.orderserial))
            {
                Alert.Show(LM.getText("com@PayAlert"), pParam =>
                {
                    m_pLastProductVO = pProductVO;
                    m_bIsPurchasing = true;
                    ReqCreatTradeSeq();
                }, null, null,  LM.getText("com@confirmed"), LM.getText("com@cancelLabel"));
            }
            else
            {
                m_bIsPurchasing = true;
                m_pLastProductVO = pProductVO;
                ReqCreatTradeSeq();
            }
        }
    }
    
    /// <summary>
    /// Requests a server order for m_pLastProductVO with this platform's pay_type; the reply is
    /// handled by OnSeverMsg.
    /// </summary>
    private void ReqCreatTradeSeq()
    {
        data.CsInfo pCsInfo = new data.CsInfo();
        pCsInfo.ext_info1 = new data.CsExtInfo1();
        
        pCsInfo.cmd = data.CmdID.ReqCreatTradeSeq;
        
        data.CmdReqCreatTradeSeq pCmdReqCreatTradeSeq = new data.CmdReqCreatTradeSeq();
        pCmdReqCreatTradeSeq.pay_type = nPlatformType;
        pCmdReqCreatTradeSeq.product_id = m_pLastProductVO.nID;
        
        pCsInfo.ext_info1.req_create_trade_seq = pCmdReqCreatTradeSeq;
        SocketWrapper.Instance.SendData(pCsInfo);
    }
    
    /// <summary>
    /// Asks the server to verify a store receipt. strGUID is echoed in the reply so that a
    /// per-transaction listener can match it. Returns the SendData result.
    /// </summary>
    protected uint ReqGetBuyResult(string strReceipt, string strGUID)
    {
        DebugUtil.Log("ReqGetBuyResult | " + strGUID);
        data.CsInfo pCsInfo = new data.CsInfo();
        pCsInfo.ext_info1 = new data.CsExtInfo1();
        pCsInfo.cmd = data.CmdID.ReqGetBuyResult;
        
        data.CmdReqGetBuyResult pCmdReqGetBuyResult = new data.CmdReqGetBuyResult();
        pCmdReqGetBuyResult.guid = strGUID;
        pCmdReqGetBuyResult.pay_type = nPlatformType;
        pCmdReqGetBuyResult.session = strReceipt;
        pCsInfo.ext_info1.req_get_buy_result = pCmdReqGetBuyResult;
        return SocketWrapper.Instance.SendData(pCsInfo);
    }
    
    /// <summary>
    /// Store hook that subclasses override to start the platform purchase; the base version does
    /// nothing.
    /// </summary>
    protected virtual void OnPurchase(string strID, string strDeveloperPayload)
    {
    }
    
    /// <summary>
    /// Called when the server verification for a transaction has answered; the base version ignores
    /// it.
    /// </summary>
    public virtual void VerifyComplete(object pObject, int nResult)
    {
    
    }
}
