using UnityEngine;

/// <summary>
/// The lists of the city's building views: the building picker, a building's requirements and
/// rewards, a building's information table, and the speed-up offers for a timer.
/// </summary>
public static partial class Prefabs
{
	static partial void building()
	{
		Cells("ui/building/ChooseBuildingView", "mask/list", typeof(ChooseBuildingRender));
		Cells("ui/building/ChooseBuildingView", "mask/list/fixedBuildings", typeof(ChooseBuildingRender));
		// A row's frame shows only on the quest's target building (ChooseBuildingView.scrollToTargetRender).
		EngineLoop.AddPrefab("cells/ChooseBuildingRender", prefab => prefab.transform.Find("frame").gameObject.SetActive(false));
		Cells("ui/building/BuildingDetailView", "mask/content/requireList", typeof(BuildingRequireRender));
		Cells("ui/building/BuildingDetailView", "mask/content/rewardList", typeof(BuildingRewardRender));
		Cells("ui/building/information/CommonInfoView", "MoreInformation/Mask/List", typeof(CommonInfoRender));
		// A table's cell is itself the list of its rows.
		EngineLoop.AddPrefab("cells/CommonInfoRender", prefab =>
		{
			prefab.GetComponent<SimpleVList>().renderPrefab = Resources.Load<GameObject>("cells/CommonInfoSubRender");
		});
		// The Training Room's, the Data Centre's and the Prison's own information tables.
		Cells("ui/building/InfoCenterInfoView", "MoreInformation/mask/totalList/prisonDetailList", typeof(InfoCenterInfoRender));
		Cells("ui/building/information/DataCenterInfoView", "MoreInformation/Mask/list", typeof(DataCenterInfoRender));
		Cells("ui/building/HackBaseInfoView", "MoreInformation/mask/totalList/prisonDetailList", typeof(BenefitsRender));
		Cells("ui/building/HackBaseInfoView", "MoreInformation/mask/totalList/AdditionalList", typeof(BenefitsRender));
		Cells("ui/quickbuy/QuickBuyItemView", "LayOut/Panel/Mask/List", typeof(QuickBuyItemRender), typeof(QuickBuyItemVList));
	}
}
