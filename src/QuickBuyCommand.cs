/*
 * Opens a quick-buy popup chosen from the QuickBuyData fields. A progress comes first, then a
 * nonzero resource id, then an item requirement. Each branch loads a prefab from Resources,
 * instantiates it, hands the data to its view and stores the caller in the PreView component. The
 * session progress is cleared first, because the item view treats a null session progress as item
 * mode.
 */
using UnityEngine;

/// <summary>
/// QuickBuy 购买命令
/// </summary>
public class QuickBuyCommand : ACommand
{
	public override void excute(object pParam = null)
	{
        if (pParam == null || !(pParam is QuickBuyData))
        {
            return;
        }
        QuickBuyData quickBuyData = pParam as QuickBuyData;
        TInstance<QuickBuySession>.GetInstance.pProgressInfo = null;
        if (quickBuyData.pProgressInfo != null)
        {
            GameObject prefab = Resources.Load<GameObject>("ui/quickbuy/QuickBuyItemView");
            GameObject _alertView = Object.Instantiate(prefab) as GameObject;
            // This overload puts the progress back into the session and starts the popup's
            // countdown.
            _alertView.GetComponent<QuickBuyItemView>().SetQuickBuyInfo(quickBuyData.pProgressInfo);
            _alertView.GetComponent<PreView>().preView = quickBuyData.pPreView;
        }
        else if (quickBuyData.nResourceID != 0)
        {
            GameObject prefab2 = Resources.Load<GameObject>("ui/quickbuy/QuickBuyResourceView");
            GameObject _alertView2 = Object.Instantiate(prefab2) as GameObject;
            _alertView2.GetComponent<QuickBuyResourceView>().SetQuickBuyResourceID(quickBuyData.nResourceID);
            _alertView2.GetComponent<PreView>().preView = quickBuyData.pPreView;
        }
        else
        {
            // When there is no progress, no resource id and no item, no popup opens.
            if (quickBuyData.pItemInfo != null)
            {
                GameObject prefab3 = Resources.Load<GameObject>("ui/quickbuy/QuickBuyItemView");
                GameObject _alertView3 = Object.Instantiate(prefab3) as GameObject;
                // Looks up the item config by id and passes the required count, which the view
                // checks against the player's stock.
                _alertView3.GetComponent<QuickBuyItemView>().SetQuickBuyInfo(ItemConfProxy.GetInstance.GetItemVOByID(quickBuyData.pItemInfo.item_id), quickBuyData.pItemInfo.item_num);
                _alertView3.GetComponent<PreView>().preView = quickBuyData.pPreView;
            }
        }
	}
}
