using UnityEngine;

/// <summary>
/// The alliance shop windows' prefab parts: the cell of each list (the shop and the directory, whose
/// cells are each a list of one kind of goods; the history's two tabs; the members wanting an item), and the windows that go back to its main window.
/// </summary>
public static partial class Prefabs
{
	static partial void allianceShop()
	{
		Cells("ui/alliance/allianceshop/AllianceShopView", "Panel/Mask/List", typeof(AllianceShopViewRender));
		Cells("ui/alliance/allianceshop/AllianceShopDirectoryView", "Panel/Mask/List", typeof(AllianceShopDirectoryViewRender));
		EngineLoop.AddPrefab("cells/AllianceShopViewRender", prefab =>
		{
			prefab.GetComponent<SimpleVList>().renderPrefab = Resources.Load<GameObject>("cells/AllianceShopViewSubRender");
		});
		EngineLoop.AddPrefab("cells/AllianceShopDirectoryViewRender", prefab =>
		{
			prefab.GetComponent<SimpleVList>().renderPrefab = Resources.Load<GameObject>("cells/AllianceShopDirectoryViewSubRender");
		});
		Cells("ui/alliance/allianceshop/AllianceShopHistoryView", "Panel/Panel_History/Mask/List", typeof(AllianceShopHistoryViewRender));
		Cells("ui/alliance/allianceshop/AllianceShopHistoryView", "Panel/Panel_ToTal/Mask/List", typeof(AllianceShopHistoryViewRender));
		Cells("ui/alliance/allianceshop/AllianceShopDirectoryInfoView", "Panel/Mask/List", typeof(AllianceShopDirectoryInfoViewRender));
		// The shop's windows go back to its main window when closed.
		foreach (string view in new[] { "AllianceShopView", "AllianceShopDirectoryView", "AllianceShopHistoryView" })
		{
			EngineLoop.AddPrefab("ui/alliance/allianceshop/" + view, prefab => prefab.GetComponent<PreView>().isBack = true);
		}
	}
}
