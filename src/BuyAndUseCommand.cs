/*
 * Buys one unit of a shop item and, when the item is flagged for use after purchase, uses it as
 * soon as the purchase succeeds. Excute first checks through HandleOpenShopCommand that the price
 * can be paid, then asks ShopService to buy. It subscribes OnBuyResult to the success and failure
 * events only in the buy-and-use case. OnBuyResult hands a matching success to
 * HandleUseItemCommand along with the quick-buy session's progress.
 */
using System.Collections.Generic;

using data;
/// <summary>
/// 购买并使用命令
/// </summary>
public class BuyAndUseCommand
{
	private BuyAndUseData m_pBuyAndUseData;
	/// <summary>
	/// Maps an event name to a switch index. It is built lazily on the first result and shared by
	/// every instance.
	/// </summary>
	private static Dictionary<string, int> s_pEventIndexMap;

	public uint Excute(object param = null)
	{
		if (param != null && param is BuyAndUseData)
		{
			m_pBuyAndUseData = param as BuyAndUseData;

			if (HandleOpenShopCommand.CheckCashAndGoShop(m_pBuyAndUseData.pShopItemVO.nPrice, m_pBuyAndUseData.pGameObject))
			{
                // The third BuyItem argument is the inverse of bInventoryUse, so a plain purchase
                // passes true.
                bool bNotUse = !m_pBuyAndUseData.bInventoryUse;
				if (m_pBuyAndUseData.bInventoryUse)
				{
					// 购后使用
					ShopService.GetInstance.AddEventListener("ON_BUY_ITEM_SUCCESS", OnBuyResult);
					ShopService.GetInstance.AddEventListener("ON_BUY_ITEM_FAIL", OnBuyResult);
				}
				return ShopService.GetInstance.BuyItem(m_pBuyAndUseData.pShopItemVO, 1, bNotUse);
			}
		}
		// Returns zero when param is not a BuyAndUseData or the cash check fails; otherwise
		// returns the serial that BuyItem gives back.
		return 0;
	}

	/// <summary>
	/// 对购买结果的监听
	/// </summary>
	/// <param name="pTEvent"></param>
	private void OnBuyResult(TEvent pTEvent)
	{
		string name = pTEvent.name;
		if (name != null)
		{
			Dictionary<string, int> dict;
			if (BuyAndUseCommand.s_pEventIndexMap == null)
			{
				dict = new Dictionary<string, int>(2);
				dict.Add("ON_BUY_ITEM_SUCCESS", 0);
				dict.Add("ON_BUY_ITEM_FAIL", 1);
				BuyAndUseCommand.s_pEventIndexMap = dict;
			}
			int num;
			if (BuyAndUseCommand.s_pEventIndexMap.TryGetValue(name, out num))
			{
				switch (num)
				{
				case 0:
					{
						ItemVO pItemVO = TInstance<ItemConfProxy>.GetInstance.GetItemVOByID((pTEvent.data as DBItemInfo).item_id);
						// A success for a different item keeps both listeners attached, so the
						// command goes on waiting for its own item.
						if (pItemVO.nID == m_pBuyAndUseData.pShopItemVO.pItemVO.nID)
						{
							ShopService.GetInstance.RemoveEventListener("ON_BUY_ITEM_SUCCESS", OnBuyResult);
							ShopService.GetInstance.RemoveEventListener("ON_BUY_ITEM_FAIL", OnBuyResult);

							UseItemData data1 = new UseItemData();
							data1.pItemVO = pItemVO;
							data1.pPreView = this.m_pBuyAndUseData.pGameObject;
							data1.pProgressInfo = TInstance<QuickBuySession>.GetInstance.pProgressInfo;
							HandleUseItemCommand command = new HandleUseItemCommand();
							command.Excute(data1);
						}
						return;
					}
				case 1:
					break;
				default:
					return;
				}
				ShopService.GetInstance.RemoveEventListener("ON_BUY_ITEM_SUCCESS", OnBuyResult);
				ShopService.GetInstance.RemoveEventListener("ON_BUY_ITEM_FAIL", OnBuyResult);
			}
		}
	}
}
