/*
 * Carries the shop item, use-after-buy flag and calling view to BuyAndUseCommand.
 */
using UnityEngine;

/// <summary>
/// 购买并使用命令数据
/// </summary>
public class BuyAndUseData
{
	public ShopItemVO pShopItemVO;
	public bool bInventoryUse;
	public GameObject pGameObject;
}
