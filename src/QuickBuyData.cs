using UnityEngine;

/// <summary>
/// QuickBuy 购买命令 数据
/// </summary>
public class QuickBuyData
{
	public data.DBItemInfo pItemInfo;
	public GameObject pPreView;
	public data.ProgressInfo pProgressInfo;
	public int nResourceID;
}
