using UnityEngine;

/// <summary>
/// The forge's and the equipment's lists and the cells they make.
/// </summary>
public static partial class Prefabs
{
	static partial void forge()
	{
		// These lists add the render to each cell themselves: their cell prefab is a plain one.
		PlainCells<ComposeVList>("ui/forge/compose/ComposeView", "Panel/Mask/List");
		PlainCells<PartVList>("ui/forge/part/PartView", "Panel/Panel/Mask/List");
		PlainCells<ForgeCoreEquipVList>("ui/forge/forgecoreequip/ForgeCoreEquipView", "Panel/Mask/List");
		PlainCells<PartExchangeVList>("ui/forge/part/PartExchangeView", "Mask/List");
		PlainCells<ForgeEquipVList>("ui/forge/forgeequip/ForgeEquipView", "Panel/Mask/List");
		Cells("ui/forge/forgeequip/BluePrintSelectView", "Panel/Mask/List", typeof(BluePrintSelectRender));
		Cells("ui/heroAndEquipment/ChooseEquipmentView", "Panel/mask/list", typeof(EquipmentRender));
		Cells("ui/heroAndEquipment/EquipmentInlayAlertView", "Panel/Panel/maskPanel/list", typeof(ChooseGemRender));
		Cells("ui/heroAndEquipment/RemoveGemItemView", "mask/lsit", typeof(RemoveGemItemViewRender));
		Cells("ui/forge/base/ForgeQuickBuyView", "LayOut/Mask/List", typeof(QuickBuyItemRender), typeof(QuickBuyItemVList));
		forgeBag();
		// The hero's eight equipment places, four on each side; each knows its place.
		EngineLoop.AddPrefab("ui/heroAndEquipment/HeroPropertyView", prefab =>
		{
			for (int place = 1; place <= 8; place++)
			{
				string side = place < 5 ? "left" : "right";
				prefab.transform.Find("Panel/equipmentPanel/" + side + "/eq_" + place).GetComponent<HeroViewEquipmentRender>().position = place;
			}
		});
	}

	// The forge's equipment bag fills 48 places: its equipment, then empty places.
	static void forgeBag()
	{
		EngineLoop.AddPrefab("ui/forge/item/ForgeItemView", prefab =>
		{
			ForgeItemVList list = prefab.transform.Find("Mask/List/LayOut").GetComponent<ForgeItemVList>();
			GameObject empty = Resources.Load<GameObject>("cells/ForgeItemEmpty");
			empty.AddComponent<EmptyPlace>();
			list.RenderPrefabs = new GameObject[] { Resources.Load<GameObject>("cells/EquipmentRender"), empty };
		});
	}

	/// <summary>
	/// The cell of an empty place in a list: it shows nothing and does nothing when touched.
	/// </summary>
	public class EmptyPlace : ARender
	{
	}

	static void PlainCells<T>(string path, string listPath) where T : SimpleVList
	{
		EngineLoop.AddPrefab(path, prefab =>
		{
			T list = prefab.transform.Find(listPath).gameObject.AddComponent<T>();
			list.renderPrefab = Resources.Load<GameObject>("cells/ForgeCell");
		});
	}
}
