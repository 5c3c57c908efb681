using UnityEngine;

/// <summary>
/// The items area's lists: the bag's list makes a plain cell, a cell with the item's contents, or a
/// locked cell (PackVList.RenderPrefabs 0, 1, 2).
/// </summary>
public static partial class Prefabs
{
	static partial void item()
	{
		EngineLoop.AddPrefab("ui/pack/PackView", prefab =>
		{
			PackVList list = prefab.transform.Find("Panel/Panel/Mask/List").gameObject.AddComponent<PackVList>();
			list.RenderPrefabs = new GameObject[] { Resources.Load<GameObject>("cells/ItemRender"), Resources.Load<GameObject>("cells/ShowItemRender"), Resources.Load<GameObject>("cells/ItemLockRender") };
		});
	}
}
