using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The prefab parts of the academy, the military factory, the hospital and the defence system.
/// </summary>
public static partial class Prefabs
{
	static partial void research()
	{
		Cells("ui/building/academy/AcademyView", "mask/list", typeof(TecTypeRender));
		// Each branch's tree marks where the node of each of its lines (research class) stands.
		TecTree(1, 199, 101);
		TecTree(2, 201, 202);
		Cells("ui/militaryfactories/MilitaryFactoriesView", "LayOut/Mask/List", typeof(MilitaryFactoriesRender), typeof(MilitaryFactoriesVList));
		Cells("ui/militaryfactories/BattleUnitAttributeView", "MainPanel/Maks/List", typeof(BattleUnitAttributeRender));
		Cells("ui/repaircenter/RepairCenterView", "LayOut/Mask/List", typeof(RepairCenterRender), typeof(RepairCenterVList));
		Cells("ui/defencesystem/DefenceSystemView", "LayOut/Build_Panel/Panel/Mask/List", typeof(DefenceSystemBuildRender));
		Cells("ui/defencesystem/DefenceSystemView", "LayOut/Repair_Panel/Mask/List", typeof(DefenceSystemRepairRender));
		ResourceButtons("ui/militaryfactories/BattleUnitSelectView", "MainPanel/ResourcePanel");
		ResourceButtons("ui/repaircenter/BattleUnitRepairSelectView", "MainPanel/ResourcePanel");
		ResourceButtons("ui/repaircenter/RepairCenterView", "LayOut/CostPanel/ResourcePanel");
	}

	// The nodes of a research tree: markers carrying TecTreeRender with their line, which the view
	// replaces by its renderPrefab.
	static void TecTree(int kind, params int[] lines)
	{
		EngineLoop.AddPrefab("ui/building/academy/TecTreeView" + kind, prefab =>
		{
			prefab.GetComponent<TecTreeView>().renderPrefab = Resources.Load<GameObject>("cells/TecTreeRender");
			for (int i = 0; i < lines.Length; i++)
			{
				prefab.transform.Find("mask/list/renders/node" + lines[i]).GetComponent<TecTreeRender>().type = lines[i];
			}
		});
	}

	// A ResourcePanel's five buttons (resources 1 to 5, in order), each with its Text.
	static void ResourceButtons(string path, string panelPath)
	{
		EngineLoop.AddPrefab(path, prefab =>
		{
			Transform panel = prefab.transform.Find(panelPath);
			for (int i = 1; i <= 5; i++)
			{
				panel.Find("Button_Res" + i + "/Text").GetComponent<Text>();
				panel.Find("Button_Res" + i).GetComponent<Button>();
			}
		});
	}
}
