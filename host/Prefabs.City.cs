using UnityEngine;

/// <summary>
/// The city's views: the super weapon building's card of each weapon type, and the embassy's list of
/// stationed alliance troops.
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
	}
}
