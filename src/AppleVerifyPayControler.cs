/*
 * Creates one GameObject per store transaction, which waits for the server's buy-result reply that
 * carries its GUID. When that reply arrives, it passes the result to the purchase manager's
 * VerifyComplete, then unsubscribes and destroys itself. Awake subscribes during AddComponent, so
 * the object listens before Verify stores the transaction, and DontDestroyOnLoad keeps it alive
 * across scene loads.
 */
using UnityEngine;

public class AppleVerifyPayControler : MonoBehaviour
{
    public static AppleVerifyPayControler Create()
    {
        GameObject plovdevGO = new GameObject();
        plovdevGO.name = "AppleVerifyPayControler";
        
        AppleVerifyPayControler pAppleVerifyPayControler = plovdevGO.AddComponent<AppleVerifyPayControler>();
        return pAppleVerifyPayControler;
    }
    
    
    private IOSStoreKitResponse m_pIOSStoreKitResponse;
    private string m_strGUID;
    
    void Awake()
    {
        SocketWrapper.Instance.OnSeverMsg += OnSeverMsg;
        DontDestroyOnLoad(this);
    }
    
    public void Verify(IOSStoreKitResponse pIOSStoreKitResponse, string strGUID)
    {
        m_pIOSStoreKitResponse = pIOSStoreKitResponse;
        m_strGUID = strGUID;
        // Appends the GUID to the object name, for example "AppleVerifyPayControler - " followed
        // by the GUID.
        transform.name += " - " + m_strGUID;
    }
    
    private void OnSeverMsg(data.CsInfo pCsInfo)
    {
        // The null checks skip replies that lack the buy-result block, and replies carrying any
        // other GUID are ignored.
        if(pCsInfo.cmd == data.CmdID.RspGetBuyResult && pCsInfo.ext_info1 != null && pCsInfo.ext_info1.rsp_get_buy_result != null && pCsInfo.ext_info1.rsp_get_buy_result.guid == m_strGUID)
        {
            AInAppPurchaseManager.GetInstance.VerifyComplete(m_pIOSStoreKitResponse, pCsInfo.result);
            SocketWrapper.Instance.OnSeverMsg -= OnSeverMsg;
            Destroy(gameObject);
        }
    }
}
