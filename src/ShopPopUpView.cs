/*
 * A shop pop-up that shows one product in a rank-3 renderer and closes itself when a purchase
 * succeeds. Create returns null unless the in-app purchase manager is initialised and neither the
 * purchase-id config nor the product config has failed to load. InitView with a product shows it
 * directly. Without a product, it hides the renderer and requests the product list. It then shows
 * the first available product, or destroys the pop-up on a failed request or an empty list.
 */
using System.Linq;
using UnityEngine;

public class ShopPopUpView : MonoBehaviour
{
    private ShopRank3Rander m_pShopRank3Rander;

    public static ShopPopUpView Create()
    {
        if (!AInAppPurchaseManager.GetInstance.IsInit)
        {
            return null;
        }

        // A load failure in either config blocks the pop-up, even when the other config loaded.
        if (TInstanceWithEventDispatcher<PurchaseIDConfProxy>.GetInstance.bLoadFail
            || TInstanceWithEventDispatcher<ProductConfProxy>.GetInstance.bLoadFail)
        {
            return null;
        }

        var pGameObject = Resources.Load<GameObject>("ui/shop/ShopPopUpView");

        var pClone = Instantiate(pGameObject) as GameObject;

        return pClone.GetComponent<ShopPopUpView>();
    }

    private void Awake()
    {        
        this.m_pShopRank3Rander = this.GetTUI<ShopRank3Rander>("Panel/ShopRank3Rander");

        AInAppPurchaseManager.GetInstance.AddEventListener("ON_PURCHASE_SUCCESS", OnPurchaseResult);
    }

    private void OnPurchaseResult(TEvent pTEvent)
    {
        GameObject.Destroy(this.gameObject);
    }

    public void InitView(ProductVO pProductVO = null)
    {
        if (pProductVO == null)
        {
            // The renderer stays hidden until a product arrives.
            this.m_pShopRank3Rander.gameObject.SetActive(false);

            var pProductConfProxy = TInstanceWithEventDispatcher<ProductConfProxy>.GetInstance;

            pProductConfProxy.AddEventListener("ON_COMPLETE", this.OnResult);
            pProductConfProxy.AddEventListener("ON_FAIL", this.OnResult);
            pProductConfProxy.RetrieveProductList();

            return;
        }

        this.m_pShopRank3Rander.data = pProductVO;
    }

    private void OnResult(TEvent pTEvent)
    {
        var pProductConfProxy = TInstanceWithEventDispatcher<ProductConfProxy>.GetInstance;

        // The listeners are one-shot: they are removed on the first answer, whether success or
        // failure.
        pProductConfProxy.RemoveEventListener("ON_COMPLETE", this.OnResult);
        pProductConfProxy.RemoveEventListener("ON_FAIL", this.OnResult);

        if (pTEvent.name == "ON_COMPLETE" && pProductConfProxy.GetALLAvailableProductVO().Count > 0)
        {
            this.m_pShopRank3Rander.gameObject.SetActive(true);
            this.m_pShopRank3Rander.data = pProductConfProxy.GetALLAvailableProductVO().First();            
        }
        else
        {
            GameObject.Destroy(this.gameObject);
        }
    }

    public void OnCloseBtnClick()
    {
        GameObject.Destroy(this.gameObject);
    }

    /// <summary>
    /// Also removes the request listeners, in case the pop-up closes before the product list
    /// answers.
    /// </summary>
    private void OnDestroy()
    {
        var pProductConfProxy = TInstanceWithEventDispatcher<ProductConfProxy>.GetInstance;

        pProductConfProxy.RemoveEventListener("ON_COMPLETE", this.OnResult);
        pProductConfProxy.RemoveEventListener("ON_FAIL", this.OnResult);

        AInAppPurchaseManager.GetInstance.RemoveEventListener("ON_PURCHASE_SUCCESS", OnPurchaseResult);
    }
}
