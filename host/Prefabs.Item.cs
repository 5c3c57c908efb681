using UnityEngine;

/// <summary>
/// The items area's lists: the bag's list makes a plain cell, a cell with the item's contents, or a
/// locked cell (PackVList.RenderPrefabs 0, 1, 2); the boosts, VIP and quick-buy views make theirs.
/// </summary>
public static partial class Prefabs
{
	static partial void item()
	{
		// A cell with the item's contents lists them (item_show) in its own list.
		EngineLoop.AddPrefab("cells/ShowItemRender", prefab => prefab.transform.Find("List").GetComponent<SimpleVList>().renderPrefab = Resources.Load<GameObject>("cells/ShowItemSubRender"));
		EngineLoop.AddPrefab("ui/pack/PackView", prefab =>
		{
			PackVList list = prefab.transform.Find("Panel/Panel/Mask/List").gameObject.AddComponent<PackVList>();
			list.RenderPrefabs = new GameObject[] { Resources.Load<GameObject>("cells/ItemRender"), Resources.Load<GameObject>("cells/ShowItemRender"), Resources.Load<GameObject>("cells/ItemLockRender") };
		});
		// The boosts view lists a BuffRender for each kind, itself a list of BuffSubRender.
		EngineLoop.AddPrefab("cells/BuffRender", prefab => prefab.GetComponent<SimpleVList>().renderPrefab = Resources.Load<GameObject>("cells/BuffSubRender"));
		Cells("ui/buff/BuffView", "Panel/Mask/List", typeof(BuffRender));
		Cells("ui/buff/BuffQuickBuyView", "LayOut/Panel/Mask/List", typeof(QuickBuyItemRender), typeof(QuickBuyItemVList));
		Cells("ui/vip/VIPQuickView", "Panel/mask/list", typeof(QuickBuyItemRender));
		Cells("ui/quickbuy/QuickBuyResourceView", "Panel/Mask/List", typeof(QuickBuyItemRender));
		Cells("ui/quickbuy/QuickBuyItemView", "LayOut/Panel/Mask/List", typeof(QuickBuyItemRender), typeof(QuickBuyItemVList));
	}
}
