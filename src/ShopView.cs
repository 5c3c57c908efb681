/*
 * The shop window. Create loads it from a prefab and InitView gives it a preview object. It shows
 * the player's cash, kept current through a cash update event, and marks itself invalid when it
 * starts and after each purchase success or failure. Update then reloads the product list from the
 * product proxy once per invalidation. When loading completes the list shows all available
 * products or a no-product message; when it fails, an alert destroys the window. OnDestroy removes
 * every listener added here.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopView : MonoBehaviour
{
    private ShopVList m_pShopVList;
    private Text m_pCashText;
    private Text m_pMessageText;
    private bool m_bInvalidate;

    public static ShopView Create()
    {
        GameObject prefab = Resources.Load<GameObject>("ui/shop/ShopView");
        var f_item = Instantiate(prefab) as GameObject;
        var t_com = f_item.GetComponent<ShopView>();
        return t_com;
    }

    public void InitView(GameObject pPreView = null)
    {
        transform.GetComponent<PreView>().preView = pPreView;
        // The load does not run here; it waits for the next Update, which sees this flag.
        m_bInvalidate = true;
    }

    private void Awake()
    {
        m_pCashText = this.GetTText("ViewTopUI/chargeBtn/Text");
        m_pMessageText = this.GetTText("Panel/Text_Message");
        m_pShopVList = this.GetTUI<ShopVList>("Panel/Mask/List");
        // Cash display is set up only when login data exists; otherwise the text keeps its prefab
        // value.
        if (LoginService.hasInstance && LoginService.Instance.loginInfo != null)
        {
            LoginService.Instance.addEventListener("ON_CASH_UPDATE", OnCashChange);
            // Calling the handler once with null shows the current cash right away.
            OnCashChange(null);
        }
        AInAppPurchaseManager.GetInstance.AddEventListener("ON_PURCHASE_SUCCESS", OnPurchaseResult);
        AInAppPurchaseManager.GetInstance.AddEventListener("ON_PURCHASE_FAIL", OnPurchaseResult);
    }

    private void OnPurchaseResult(TEvent pTEvent)
    {
        m_bInvalidate = true;
    }

    private void OnCashChange(TEvent pTEvent)
    {
        m_pCashText.text = LoginService.Instance.loginInfo.home_user_data.base_info.cash.ToString();
    }

    private void Update()
    {
        if (m_bInvalidate)
        {
            RefreshView();
        }
    }

    private void RefreshView()
    {
        // The flag is cleared first, so a purchase event that arrives during the load triggers
        // another reload on a later frame.
        m_bInvalidate = false;
        m_pMessageText.gameObject.SetActive(true);
        LM.setText(m_pMessageText, "com@Loading");
        TInstanceWithEventDispatcher<ProductConfProxy>.GetInstance.AddEventListener("ON_COMPLETE", OnComplete);
        TInstanceWithEventDispatcher<ProductConfProxy>.GetInstance.AddEventListener("ON_FAIL", OnFail);
        TInstanceWithEventDispatcher<ProductConfProxy>.GetInstance.RetrieveProductList();
    }

    private void OnFail(TEvent pTEvent)
    {
        TInstanceWithEventDispatcher<ProductConfProxy>.GetInstance.RemoveEventListener("ON_COMPLETE", OnComplete);
        TInstanceWithEventDispatcher<ProductConfProxy>.GetInstance.RemoveEventListener("ON_FAIL", OnFail);
        // The callback destroys the GameObject it receives, and this window is handed to Alert as
        // that parameter, so closing the alert closes the shop.
        Alert.Show((object pParam) =>
        {
            Destroy(pParam as GameObject);
        }, LM.getText("com@ProductLoadFail"), gameObject, string.Empty);
    }

    private void OnComplete(TEvent pTEvent)
    {
        TInstanceWithEventDispatcher<ProductConfProxy>.GetInstance.RemoveEventListener("ON_COMPLETE", OnComplete);
        TInstanceWithEventDispatcher<ProductConfProxy>.GetInstance.RemoveEventListener("ON_FAIL", OnFail);
        m_pShopVList.dataProvider = DataProviderUtil.getDataProvier(TInstanceWithEventDispatcher<ProductConfProxy>.GetInstance.GetALLAvailableProductVO());
        // A null provider and an empty one both count as no products.
        if (m_pShopVList.dataProvider == null || m_pShopVList.dataProvider.Count <= 0)
        {
            m_pMessageText.gameObject.SetActive(true);
            LM.setText(m_pMessageText, "com@NoProduct");
        }
        else
        {
            m_pMessageText.gameObject.SetActive(false);
        }
    }

    public void OnCloseBtnClick()
    {
        Destroy(gameObject);
    }

    private void OnDestroy()
    {
        if (LoginService.hasInstance)
        {
            LoginService.Instance.removeEventListener("ON_CASH_UPDATE", OnCashChange);
        }
        AInAppPurchaseManager.GetInstance.RemoveEventListener("ON_PURCHASE_SUCCESS", OnPurchaseResult);
        AInAppPurchaseManager.GetInstance.RemoveEventListener("ON_PURCHASE_FAIL", OnPurchaseResult);
        // Removing the proxy listeners here covers a window closed while a load is still pending,
        // so no handler runs on a destroyed view.
        TInstanceWithEventDispatcher<ProductConfProxy>.GetInstance.RemoveEventListener("ON_COMPLETE", OnComplete);
        TInstanceWithEventDispatcher<ProductConfProxy>.GetInstance.RemoveEventListener("ON_FAIL", OnFail);
    }
}
