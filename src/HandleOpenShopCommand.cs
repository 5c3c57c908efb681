/*
 * Opens the shop view after checking in-app purchase setup and the two product configuration
 * proxies. CheckCashAndGoShop compares the player's cash with a cost; when cash is short, the
 * alert's confirm callback runs excute with the preview object. excute stops with an alert if
 * purchase setup is not ready, offers a retry when either proxy failed to load, and asks the
 * player to wait while either is loading. Only when all checks pass does it create ShopView.
 */
using UnityEngine;
using UnityEngine.UI;

public class HandleOpenShopCommand : ACommand
{
    public static bool CheckCash(int nNeedCash)
    {
        // Equal cash is enough: with cash 100 and nNeedCash 100 this returns true.
        if (LoginService.Instance.loginInfo.home_user_data.base_info.cash < nNeedCash)
        {
            return false;
        }
        return true;
    }

    public static bool CheckCashAndGoShop(int nNeedCash, GameObject pPreView = null)
    {
        bool bHaveEnoughCash = CheckCash(nNeedCash);
        if (!bHaveEnoughCash)
        {
            // The callback casts its parameter to GameObject, matching the pPreView handed to
            // Alert, so the shop opens with that preview.
            Alert.Show(LM.getText("com@CashNotEnough"), (object pParam) =>
            {
                new HandleOpenShopCommand().excute(pParam as GameObject);
            }, null, pPreView, LM.getText("com@yes"), LM.getText("com@no"));
        }
        // The result is returned at once; the alert only offers the shop and never changes this
        // value.
        return bHaveEnoughCash;
    }

    public override void excute(object param = null)
    {
        if (!AInAppPurchaseManager.GetInstance.IsInit)
        {
            Alert.Show(null, LM.getText("com@IAPInitFail"), null, string.Empty);
            return;
        }
        if (TInstanceWithEventDispatcher<PurchaseIDConfProxy>.GetInstance.bLoadFail || TInstanceWithEventDispatcher<ProductConfProxy>.GetInstance.bLoadFail)
        {
            Alert.Show(LM.getText("com@ProductLoadFailRe"), (object pParam) =>
            {
                // Only a proxy whose load failed is retried. A successful retry does not open the
                // shop, so the player must open it again.
                if (TInstanceWithEventDispatcher<PurchaseIDConfProxy>.GetInstance.bLoadFail)
                {
                    TInstanceWithEventDispatcher<PurchaseIDConfProxy>.GetInstance.AddEventListener("ON_COMPLETE", OnIDResult);
                    TInstanceWithEventDispatcher<PurchaseIDConfProxy>.GetInstance.AddEventListener("ON_FAIL", OnIDResult);
                    TInstanceWithEventDispatcher<PurchaseIDConfProxy>.GetInstance.RetrieveProductList();
                }
                if (TInstanceWithEventDispatcher<ProductConfProxy>.GetInstance.bLoadFail)
                {
                    TInstanceWithEventDispatcher<ProductConfProxy>.GetInstance.AddEventListener("ON_COMPLETE", OnResult);
                    TInstanceWithEventDispatcher<ProductConfProxy>.GetInstance.AddEventListener("ON_FAIL", OnResult);
                    TInstanceWithEventDispatcher<ProductConfProxy>.GetInstance.RetrieveProductList();
                }
            }, null, null, LM.getText("com@retry"), LM.getText("com@cancelLabel"));
            return;
        }
        // A load still in progress blocks opening, so the view never starts with half-loaded
        // product data.
        if (TInstanceWithEventDispatcher<PurchaseIDConfProxy>.GetInstance.bLoading || TInstanceWithEventDispatcher<ProductConfProxy>.GetInstance.bLoading)
        {
            Alert.Show(null, LM.getText("com@NowLoadingWait"), null, string.Empty);
            return;
        }
        ShopView.Create().InitView(param as GameObject);
    }

    /// <summary>
    /// The listener removes itself before it checks the event, so each retry handles a single
    /// result. A fail event shows an alert and a complete event does nothing more.
    /// </summary>
    private void OnIDResult(TEvent pTEvent)
    {
        TInstanceWithEventDispatcher<PurchaseIDConfProxy>.GetInstance.RemoveEventListener("ON_COMPLETE", OnIDResult);
        TInstanceWithEventDispatcher<PurchaseIDConfProxy>.GetInstance.RemoveEventListener("ON_FAIL", OnIDResult);
        if (pTEvent.name == "ON_FAIL")
        {
            Alert.Show(null, LM.getText("com@APurchaseIDConfProxyFail"), null, string.Empty);
        }
    }

    private void OnResult(TEvent pTEvent)
    {
        TInstanceWithEventDispatcher<ProductConfProxy>.GetInstance.RemoveEventListener("ON_COMPLETE", OnResult);
        TInstanceWithEventDispatcher<ProductConfProxy>.GetInstance.RemoveEventListener("ON_FAIL", OnResult);
        if (pTEvent.name == "ON_FAIL")
        {
            Alert.Show(null, LM.getText("com@ProductConfProxyFail"), null, string.Empty);
        }
    }
}
