using UnityEngine;

/// <summary>
/// QuickBuy 购买项列表
/// </summary>
public class QuickBuyItemVList : SimpleVList
{
}
