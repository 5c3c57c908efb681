using UnityEngine;

/// <summary>
/// The city's views: the super weapon building's card of each weapon type, the embassy's list of
/// stationed alliance troops, and the list of what killing a city monster won.
/// </summary>
public static partial class Prefabs
{
	static partial void city()
	{
		EngineLoop.AddPrefab("ui/superweapon/SuperWeaponView", prefab =>
		{
			for (int type = 1; type <= 3; type++)
			{
				prefab.transform.Find("mask0/list/card" + type).gameObject.AddComponent<SuperWeaponRender>().type = type;
			}
		});
		Cells("ui/building/alliance/EmbassyView", "mask/list", typeof(FreindArmyDescRender));
		// The city monster's award list; its second cell, for army, defence and missile awards, shows
		// them as any other award.
		EngineLoop.AddPrefab("ui/battle/ShowMonsterAwardListView", prefab => prefab.transform.Find("Panel/Mask/List").gameObject.AddComponent<ShowMonsterAwardVList>().RenderPrefabs = new[]
		{
			Resources.Load<GameObject>("cells/AwardInfoRender"), Resources.Load<GameObject>("cells/AwardInfoRender")
		});
	}
}
