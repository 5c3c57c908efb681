/*
 * Single-use MonoBehaviour that waits for the server's buy-result reply to one purchase. It
 * listens to every server message, acts only on a RspGetBuyResult whose guid equals the one passed
 * to Verify, forwards the result to VerifyComplete, then unsubscribes and destroys its GameObject.
 */
using UnityEngine;

public class GoogleVerifyPayControler : MonoBehaviour
{
    GooglePurchaseTemplate m_pGooglePurchaseTemplate;
    private string m_strGUID;
    public static GoogleVerifyPayControler Create()
    {
        GameObject pGameObject = new GameObject();
        pGameObject.name = "GoogleVerifyPayControler";
        return pGameObject.AddComponent<GoogleVerifyPayControler>();
    }

    void Awake()
    {
        // The subscription starts in Awake, before Verify sets the GUID. DontDestroyOnLoad keeps
        // the object alive across scene loads while it waits.
        SocketWrapper.Instance.OnSeverMsg += new SocketWrapper.SeverMsgDelegate(OnSeverMsg);
        DontDestroyOnLoad(this);
    }

    public void Verify(GooglePurchaseTemplate pGooglePurchaseTemplate, string strGUID)
    {
        m_pGooglePurchaseTemplate = pGooglePurchaseTemplate;
        m_strGUID = strGUID;
        Transform pTransform = transform;
        // Appends the GUID to the object name, so each pending verifier can be told apart.
        pTransform.name = pTransform.name + " - " + m_strGUID;
    }

    void OnSeverMsg(data.CsInfo pCsInfo)
    {
        if (pCsInfo.cmd == data.CmdID.RspGetBuyResult && pCsInfo.ext_info1 != null && pCsInfo.ext_info1.rsp_get_buy_result != null && pCsInfo.ext_info1.rsp_get_buy_result.guid == m_strGUID)
        {
            AInAppPurchaseManager.GetInstance.VerifyComplete(m_pGooglePurchaseTemplate, pCsInfo.result);
            // A new delegate with the same target and method compares equal, so this removes the
            // subscription added in Awake.
            SocketWrapper.Instance.OnSeverMsg -= new SocketWrapper.SeverMsgDelegate(OnSeverMsg);
            Destroy(gameObject);
        }
    }
}
