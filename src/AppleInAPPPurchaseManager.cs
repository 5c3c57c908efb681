/*
 * Implements the purchase manager for Apple StoreKit through the iOS store plugin. OnInitialize
 * registers every configured purchase ID and loads the store. OnStoreKitInitComplete reports the
 * result to the base class and copies store prices into the purchase-ID config. OnPurchase buys
 * the store product, and OnTransactionComplete turns a purchased or restored transaction into a
 * server verification request; an AppleVerifyPayControler waits for the matching reply. When that
 * reply carries a non-zero result, VerifyComplete offers the user a mail report of the order.
 */
using System;
using System.Collections.Generic;

public class AppleInAPPPurchaseManager : AInAppPurchaseManager
{
    protected override void OnInitialize()
    {
        base.OnInitialize();

        // Without a loaded, non-empty purchase-ID config there is nothing to sell, so init fails
        // at once.
        if (!PurchaseIDConfProxy.GetInstance.IsInit || PurchaseIDConfProxy.GetInstance.bLoadFail || PurchaseIDConfProxy.GetInstance.pDictionary.Count < 1)
        {
            DispatchEvent(AInAppPurchaseManager.ON_INIT_FAIL);
            return;
        }
        // If the store is still waiting for a load result or the config is still loading, it
        // returns without dispatching an event or subscribing.
        if (ISN_Singleton<IOSInAppPurchaseManager>.instance.IsWaitingLoadResult == true ||
            PurchaseIDConfProxy.GetInstance.bLoading)
        {
            return;
        }
        
        // Each configured store ID is registered before loadStore, so the store requests all of
        // them.
        foreach(KeyValuePair<int, PurchaseIDVO> kv in PurchaseIDConfProxy.GetInstance.pDictionary)
        {
            ISN_Singleton<IOSInAppPurchaseManager>.instance.addProductId(kv.Value.strPurchaseID);
        }
        
        // The handlers are attached before loadStore, so a callback raised during loading finds
        // them.
        ISN_Singleton<IOSInAppPurchaseManager>.instance.OnStoreKitInitComplete += OnStoreKitInitComplete;
        ISN_Singleton<IOSInAppPurchaseManager>.instance.OnTransactionComplete += OnTransactionComplete;
        ISN_Singleton<IOSInAppPurchaseManager>.instance.loadStore();
        // Platform type 1 is sent to the server as pay_type, and the label also becomes the
        // TalkingData channel ID.
        m_nPlatformType = 1;
        m_strLable = "UNITY_IOS";
        TInstance<PlatformConfig>.GetInstance.TalkingData_ChannelID = m_strLable;
    }
    
    private void OnStoreKitInitComplete(ISN_Result pISN_Result)
    {
        // Unsubscribes first, so each subscription runs this handler only once.
        ISN_Singleton<IOSInAppPurchaseManager>.instance.OnStoreKitInitComplete -= OnStoreKitInitComplete;
        OnInitializeComplete(pISN_Result.IsSucceeded);
        
        if(pISN_Result.IsSucceeded)
        {
            DebugUtil.Log("Inited Successfully. Avaliable Products Count: " + ISN_Singleton<IOSInAppPurchaseManager>.instance.products.Count);

            foreach (IOSProductTemplate p in ISN_Singleton<IOSInAppPurchaseManager>.instance.products)
            {
                // Store products without a matching config entry are skipped.
                PurchaseIDVO pPurchaseIDVO = PurchaseIDConfProxy.GetInstance.GetPurchaseIDVOByPurchaseID(p.id);

                if(pPurchaseIDVO != null)
                {
                    // Stores the upper-cased currency code and the parsed price; for example, code
                    // "usd" with price "0.99" becomes "USD" and 0.99. double.Parse throws if the
                    // price text is not a number.
                    pPurchaseIDVO.SetPriceData(p.currencyCode.ToUpper(), double.Parse(p.localizedPrice));
                }
            }
        }else
        {
            IOSMessage.Create("StoreKit Init Failed", "Error Code: " + pISN_Result.error.code + "\nError Description:" + pISN_Result.error.description, LM.getText("com@OK"));
            DebugUtil.Log("StoreKit Init Failed.  Error Code: " + pISN_Result.error.code + "\nError Description:" + pISN_Result.error.description);
        }
    }
    
    protected override void OnDispose()
    {
        ISN_Singleton<IOSInAppPurchaseManager>.instance.OnStoreKitInitComplete -= OnStoreKitInitComplete;
        ISN_Singleton<IOSInAppPurchaseManager>.instance.OnTransactionComplete -= OnTransactionComplete;
        base.OnDispose();
    }
    
    protected override void OnPurchase(string strID, string strDeveloperPayload)
    {
       // Only the store ID is passed to the plugin; the developer payload is not used here.
       ISN_Singleton<IOSInAppPurchaseManager>.instance.buyProduct (strID);
    }
    
    private void OnTransactionComplete(IOSStoreKitResponse pIOSStoreKitResponse)
    {
        DebugUtil.Log("OnTransactionComplete: " + pIOSStoreKitResponse.productIdentifier);
        DebugUtil.Log("OnTransactionComplete: state: " + pIOSStoreKitResponse.state);
        
        // Purchased and Restored take the same path: a new GUID links a verify controller to the
        // server reply for this receipt.
        switch (pIOSStoreKitResponse.state)
        {
            case InAppPurchaseState.Purchased:
                {
                    string strGUID = System.Guid.NewGuid().ToString();
                    // The controller subscribes in Awake, which runs during Create, so it is
                    // already listening before the request below is sent.
                    AppleVerifyPayControler.Create().Verify(pIOSStoreKitResponse, strGUID);
                    ReqGetBuyResult(pIOSStoreKitResponse.receipt, strGUID);
                    break;
                }
            
            case InAppPurchaseState.Restored:
                {
                    string strGUID = System.Guid.NewGuid().ToString();
                    AppleVerifyPayControler.Create().Verify(pIOSStoreKitResponse, strGUID);
                    ReqGetBuyResult(pIOSStoreKitResponse.receipt, strGUID);
                    break;
                }
            
            // A deferred transaction changes no state until the store reports again.
            case InAppPurchaseState.Deferred:
                break;
            
            case InAppPurchaseState.Failed:
                DebugUtil.Log("Transaction Failed With Error, Code: " + pIOSStoreKitResponse.error.code);
                DebugUtil.Log("Transaction Failed With Error, Description: " + pIOSStoreKitResponse.error.description);
                IOSMessage.Create("Transaction Failed", "Error Code: " + pIOSStoreKitResponse.error.code + "\nError Description:" + pIOSStoreKitResponse.error.description, LM.getText("com@OK"));
                // A failed transaction clears the pending order and the purchase lock, so the user
                // can buy again.
                pPayInfo = new data.PayInfo();
                m_bIsPurchasing = false;
                break;
        }

        // When logging is enabled, every store response is also shown in a dialog.
        if(DebugUtil.EnableLog)
        {
            IOSMessage.Create("Store Kit Response", "Product " + pIOSStoreKitResponse.productIdentifier + " State: " + pIOSStoreKitResponse.state.ToString());
        }
    }
    
    public override void VerifyComplete(object pObject, int nResult)
    {
        IOSStoreKitResponse pIOSStoreKitResponse = pObject as IOSStoreKitResponse;
        
        // Acts only on a StoreKit response whose server verification returned a non-zero result.
        if(pIOSStoreKitResponse != null && nResult != 0)
        {
            System.Text.Encoding pEncoding = System.Text.Encoding.ASCII;
            // strMsg collects the store-side order details. It is Base64-encoded as ASCII and
            // embedded in strMessage alongside the account and time fields.
            String strMsg = "Order Information\n";
            strMsg += "ProductIdentifier : " + pIOSStoreKitResponse.productIdentifier + "\n";
            strMsg += "TransactionIdentifier : " + pIOSStoreKitResponse.transactionIdentifier + "\n";
            strMsg += "Error : " + pIOSStoreKitResponse.error + "\n";
            strMsg += "State : " + pIOSStoreKitResponse.state + "\n";
            strMsg += "Receipt : " + pIOSStoreKitResponse.receipt + "\n";
            
            String strMessage = string.Empty;
            strMessage += "LoginName : " + LoginService.Instance.loginInfo.login_name + "\n";
            strMessage += "ID : " + LoginService.Instance.loginInfo.home_user_data.base_info.uin + "\n";
            strMessage += "ServerTime : " + LoginService.Instance.serverTime + "\n";
            strMessage += "SystemTime : " + TimeUtil.GetTimeStamp() + "\n";
            strMessage += "Data : " + Convert.ToBase64String(pEncoding.GetBytes(strMsg));

            IOSDialog pIOSDialog = IOSDialog.Create(LM.getText("com@ApplePay"), LM.getText("com@AppleVerifyFail") + pIOSStoreKitResponse.receipt, LM.getText("com@sendMail"), LM.getText("com@cancelLabel"));
            pIOSDialog.OnComplete = delegate(IOSDialogResult pIOSDialogResult)
            {
                if (pIOSDialogResult == IOSDialogResult.YES)
                {
                    // Choosing YES opens a mail to the support address, with strMessage
                    // Base64-encoded again as the body.
                    IOSSocialManager.instance.SendMail(LM.getText("com@ReportProblem"), Convert.ToBase64String(pEncoding.GetBytes(strMessage)), GameConfig.support_email);
                }
            };
        }
    }
}
