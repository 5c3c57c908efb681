/*
 * A shop entry icon that shows only the animation image matching the first available product. It
 * hides every icon, then requests the product list in Awake and again after each purchase success.
 * A failed request, an empty list or an id with no matching icon destroys the panel. Clicking
 * opens the shop pop-up, or runs the full shop command when the pop-up cannot be created.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class ShopPanel : MonoBehaviour
{
    public Image[] pIcon;

    private Image m_pImage;

    private void Awake()
    {
        foreach(var vImage in pIcon)
        {
            vImage.gameObject.SetActive(false);
        }

        AInAppPurchaseManager.GetInstance.AddEventListener("ON_PURCHASE_SUCCESS", this.LoadProduct);

        this.LoadProduct(null);
    }

    private void LoadProduct(TEvent pTEvent)
    {
        var pProductConfProxy = TInstanceWithEventDispatcher<ProductConfProxy>.GetInstance;

        // The listeners are added for each request and removed in OnResult, so they are dropped
        // again once the request answers.
        pProductConfProxy.AddEventListener("ON_COMPLETE", this.OnResult);
        pProductConfProxy.AddEventListener("ON_FAIL", this.OnResult);
        pProductConfProxy.RetrieveProductList();
    }

    private void OnResult(TEvent pTEvent)
    {
        var pProductConfProxy = TInstanceWithEventDispatcher<ProductConfProxy>.GetInstance;

        pProductConfProxy.RemoveEventListener("ON_COMPLETE", this.OnResult);
        pProductConfProxy.RemoveEventListener("ON_FAIL", this.OnResult);

        if (pTEvent.name == "ON_COMPLETE" && pProductConfProxy.GetALLAvailableProductVO().Count > 0)
        {
            var pProductVO = pProductConfProxy.GetALLAvailableProductVO().First();

            try
            {
                if (this.m_pImage != null)
                {
                    this.m_pImage.gameObject.SetActive(false);
                }

                // nAnimatorID is 1-based, so 1 selects pIcon[0]. An id outside the array throws,
                // and the catch turns that into a warning and removes the panel.
                this.m_pImage = this.pIcon[pProductVO.nAnimatorID -1];

                this.m_pImage.gameObject.SetActive(true);
            }
            catch (System.Exception ex)
            {
                DebugUtil.LogWarning(ex);

                GameObject.Destroy(this.gameObject);
            }
        }
        else
        {
            GameObject.Destroy(this.gameObject);
        }
    }

    private void OnDestroy()
    {
        // Removes the request listeners too, in case the panel is destroyed while a request is
        // still pending.
        var pProductConfProxy = TInstanceWithEventDispatcher<ProductConfProxy>.GetInstance;

        pProductConfProxy.RemoveEventListener("ON_COMPLETE", this.OnResult);
        pProductConfProxy.RemoveEventListener("ON_FAIL", this.OnResult);

        AInAppPurchaseManager.GetInstance.RemoveEventListener("ON_PURCHASE_SUCCESS", this.LoadProduct);
    }

    public void OnClick()
    {
        var pShopPopUpView = ShopPopUpView.Create();

        if (pShopPopUpView != null)
        {
            pShopPopUpView.InitView();
        }
        else
        {
            // Create returns null when purchasing is not initialised or a product config failed to
            // load, so this falls back to the shop command.
            var pHandleOpenShopCommand = new HandleOpenShopCommand();

            pHandleOpenShopCommand.excute(null);
        }        
    }
}
