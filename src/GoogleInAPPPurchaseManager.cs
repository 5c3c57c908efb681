/*
 * Android in-app purchase manager. Its setup is a callback chain: it checks the purchase config,
 * registers each configured product ID, connects billing, then retrieves product details. When
 * retrieval succeeds, it marks initialization complete, copies store prices into the config
 * entries and re-sends any purchases still in the inventory for server verification. Each
 * purchase, new or restored, gets a fresh GUID shared by a GoogleVerifyPayControler and the
 * ReqGetBuyResult request. When the server answers, VerifyComplete either consumes the SKU or
 * builds a report that the user can email.
 */
using UnityEngine;

public class GoogleInAPPPurchaseManager : AInAppPurchaseManager
{
    /// <summary>
    /// Report text written by VerifyComplete and read by OnDialogResult; each failed verification
    /// overwrites the previous one.
    /// </summary>
    private string m_strMessage;
    private System.Collections.Generic.List<string> m_pLockedPurchaseID = new System.Collections.Generic.List<string>();

    protected override void OnInitialize()
    {
        base.OnInitialize();
        // If the config is not initialized, failed to load or has no entries, ON_INIT_FAIL is
        // dispatched and no billing connection is attempted.
        if (!PurchaseIDConfProxy.GetInstance.IsInit || PurchaseIDConfProxy.GetInstance.bLoadFail || PurchaseIDConfProxy.GetInstance.pDictionary.Count < 1)
        {
            DispatchEvent(ON_INIT_FAIL);
            return;
        }
        // While a connection or a config load is in progress, this returns without dispatching an
        // event or attaching any handler.
        if (AndroidInAppPurchaseManager.instance.IsConnectingToServiceInProcess || PurchaseIDConfProxy.GetInstance.bLoading)
            return;

        // Every configured purchase ID is added as a product before loadStore, so product
        // retrieval covers them.
        foreach(var pKeyValuePair in PurchaseIDConfProxy.GetInstance.pDictionary)
            AndroidInAppPurchaseManager.instance.addProduct(pKeyValuePair.Value.strPurchaseID);

        AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;
        AndroidInAppPurchaseManager.ActionProductConsumed += OnProductConsumed;

        // All handlers are attached before loadStore starts the connection, so its setup callback
        // is not missed.
        AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;
        AndroidInAppPurchaseManager.instance.loadStore();
        m_nPlatformType = PF_Option.UNITY_ANDROID;
        m_strLable = "UNITY_ANDROID";
        PlatformConfig.GetInstance.TalkingData_ChannelID = m_strLable;
    }

    private void OnBillingConnected(BillingResult pBillingResult)
    {
        // One-shot: the setup handler detaches itself before looking at the result.
        AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;

        if (pBillingResult.isSuccess)
        {
            // Product details are requested only after a successful setup, with their own one-shot
            // handler.
            AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetriveProductsFinised;
            AndroidInAppPurchaseManager.instance.retrieveProducDetails();
        }
        else
        {
            // A setup failure is reported to the base class and also shown in a dialog with the
            // response code and message.
            OnInitializeComplete(false);
            AndroidMessage.Create("Connection Responce", pBillingResult.response + " " + pBillingResult.message, LM.getText("com@OK"));
        }

        DebugUtil.Log("BillingConnected Responce: " + pBillingResult.response + " " + pBillingResult.message);
    }

    private void OnRetriveProductsFinised(BillingResult pBillingResult)
    {
        AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetriveProductsFinised;
       
        if (pBillingResult.isSuccess)
        {
            OnInitializeComplete(true);
            DebugUtil.Log("Success ,Billing Init Complete Inventory Contains: " + AndroidInAppPurchaseManager.instance.inventory.products.Count + " Products");
            DebugUtil.Log("Success ,Billing Init Complete Inventory Contains: " + AndroidInAppPurchaseManager.instance.inventory.purchases.Count + " Purchases");
            PurchaseIDVO pPurchaseIDVO = null;
            foreach (GoogleProductTemplate googleProductTemplate in AndroidInAppPurchaseManager.instance.inventory.products)
            {
                // Store products are matched back to config entries by SKU; products with no
                // config entry are skipped.
                pPurchaseIDVO = PurchaseIDConfProxy.GetInstance.GetPurchaseIDVOByPurchaseID(googleProductTemplate.SKU);
                if (pPurchaseIDVO != null)
                {
                    DebugUtil.Log("PriceCurrencyCode: " + googleProductTemplate.priceCurrencyCode.ToUpper() + " " + googleProductTemplate.price);
                    // priceAmountMicros is in millionths of the currency unit. For example,
                    // "4990000" / 1000000.0 gives 4.99. The currency code is upper-cased first.
                    pPurchaseIDVO.SetPriceData(googleProductTemplate.priceCurrencyCode.ToUpper(), (long.Parse(googleProductTemplate.priceAmountMicros) / 1000000.0));
                }
            }

            string strGUID = null;
            // Purchases still present in the inventory are verified again on the server, each with
            // its own GUID.
            foreach (GooglePurchaseTemplate googlePurchaseTemplate in AndroidInAppPurchaseManager.instance.inventory.purchases)
            {
                // The verifier matches the server reply by GUID, so the same string goes to Verify
                // and to ReqGetBuyResult.
                strGUID = System.Guid.NewGuid().ToString();
                GoogleVerifyPayControler.Create().Verify(googlePurchaseTemplate, strGUID);
                ReqGetBuyResult(googlePurchaseTemplate.originalJson, strGUID);
            }
        }
        else
        {
            // A retrieval failure only shows a dialog with the response code and message.
            AndroidMessage.Create("Connection Responce", pBillingResult.response + " " + pBillingResult.message, LM.getText("com@OK"));
        }

        DebugUtil.Log("RetriveProductsFinised Responce: " + pBillingResult.response + " " + pBillingResult.message);
    }

    protected override void OnDispose()
    {
        if (m_pLockedPurchaseID != null)
            m_pLockedPurchaseID.Clear();

        // All four billing handlers are detached; removing one that was never attached has no
        // effect.
        AndroidInAppPurchaseManager.ActionProductPurchased -= OnProductPurchased;
        AndroidInAppPurchaseManager.ActionProductConsumed -= OnProductConsumed;
        AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;
        AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetriveProductsFinised;
        base.OnDispose();
    }

    protected override void OnPurchase(string strID, string strDeveloperPayload)
    {
        // The developer payload is passed through unchanged to the store purchase call.
        AndroidInAppPurchaseManager.instance.purchase(strID, strDeveloperPayload);
    }

    private void OnProductPurchased(BillingResult pBillingResult)
    {
        if (pBillingResult.isSuccess)
        {
            // Same verification path as for restored inventory purchases: a new GUID links the
            // verifier object to the server request.
            string strGUID = System.Guid.NewGuid().ToString();
            GoogleVerifyPayControler.Create().Verify(pBillingResult.purchase, strGUID);
            ReqGetBuyResult(pBillingResult.purchase.originalJson, strGUID);
        }
        else
        {
            // On failure, the pay info is replaced with an empty instance and the purchasing flag
            // is cleared.
            AInAppPurchaseManager.GetInstance.pPayInfo = new data.PayInfo();
            // Apart from that response code, every failure shows the code and message in a dialog.
            if (pBillingResult.response != -1005) //取消
                AndroidMessage.Create("Product Purchase Failed", pBillingResult.response + " " + pBillingResult.message, LM.getText("com@OK"));
            m_bIsPurchasing = false;
        }

        DebugUtil.Log("Purchased Responce: " + pBillingResult.response + " " + pBillingResult.message);
    }

    private void OnProductConsumed(BillingResult pBillingResult)
    {
        if (pBillingResult.isSuccess)
        {
            // The success dialog appears only when debug logging is enabled; the log line below is
            // written either way.
            if(DebugUtil.EnableLog)
                AndroidMessage.Create("Product Consumed", pBillingResult.purchase.SKU + "\n Full Response: " + pBillingResult.purchase.originalJson, LM.getText("com@OK"));
        }
        else
        {
            AndroidMessage.Create("Product Cousume Failed", pBillingResult.response + " " + pBillingResult.message, LM.getText("com@OK"));
        }

        DebugUtil.Log("ProductConsumed Responce: " + pBillingResult.response + " " + pBillingResult.message);
    }

    public override void VerifyComplete(object pObject, int nResult)
    {
        GooglePurchaseTemplate pPurchase = pObject as GooglePurchaseTemplate;
        if (pPurchase != null)
        {
            DebugUtil.Log("VerifyComplete | " + pPurchase.originalJson + " | " + nResult);    
            // Both SUCCESS and HOLD_ON consume the SKU; any other result leaves the purchase
            // unconsumed and offers to email a report.
            if (nResult == (int)em_DT_EVENT_RESULT.SUCCESS || nResult == (int)em_DT_EVENT_RESULT.HOLD_ON)
            {
                AndroidInAppPurchaseManager.instance.consume(pPurchase.SKU);
            }
            else
            {
                //回音验证失败：进行邮件发送
                System.Text.Encoding iEncoding = System.Text.Encoding.ASCII;
                // Order fields are gathered into one block, which is later stored as Base64 of its
                // ASCII bytes; Encoding.ASCII turns non-ASCII characters into '?'.
                string strMessage = "Order Information\n";
                                strMessage += "OrderId : " + pPurchase.orderId + "\n";
                                strMessage += "PackageName : " + pPurchase.packageName + "\n";
                                strMessage += "SKU : " + pPurchase.SKU + "\n";
                                strMessage += "DeveloperPayload : " + pPurchase.developerPayload + "\n";
                                strMessage += "Signature : " + pPurchase.signature + "\n";
                                strMessage += "Token : " + pPurchase.token + "\n";
                                strMessage += "Time : " + pPurchase.time + "\n";
                                strMessage += "OriginalJson : " + pPurchase.originalJson + "\n";
                                strMessage += "State : " + pPurchase.state.ToString();
                // The report is reset, then filled with account and time fields, with the order
                // block embedded in the Data line.
                m_strMessage = string.Empty;
                m_strMessage += "LoginName : " + LoginService.Instance.loginInfo.login_name +"\n";
                m_strMessage += "ID : " + LoginService.Instance.loginInfo.home_user_data.base_info.uin + "\n";
                m_strMessage += "ServerTime : " + LoginService.Instance.serverTime + "\n";
                m_strMessage += "SystemTime : " + TimeUtil.GetTimeStamp() + "\n";
                m_strMessage += "Data : " + System.Convert.ToBase64String(iEncoding.GetBytes(strMessage));
                // The dialog result goes to OnDialogResult, which reads m_strMessage as it stands
                // at that moment.
                AndroidDialog.Create(LM.getText("com@GooglePlayPay"), LM.getText("com@GoogleVerifyFail") + pPurchase.originalJson, LM.getText("com@sendMail"), LM.getText("com@cancelLabel")).OnComplete += OnDialogResult;
            }
        }
    }

    private void OnDialogResult(AndroidDialogResult pAndroidDialogResult)
    {
        DebugUtil.Log("OnDialogResult " + pAndroidDialogResult.ToString());
        if (pAndroidDialogResult == AndroidDialogResult.YES)
        {
            System.Text.Encoding iEncoding = System.Text.Encoding.ASCII;
            // The whole report is Base64-encoded again as the mail body, so the order block inside
            // it is encoded twice.
            AndroidSocialGate.SendMail(LM.getText("com@GooglePlayPay"), System.Convert.ToBase64String(iEncoding.GetBytes(m_strMessage)), LM.getText("com@ReportProblem"), GameConfig.support_email, null);
        }
    }
}
