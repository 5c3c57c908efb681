using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Prefabs
{
	// The lists of the rally, Miracle, title and missile screens. The march list (SCBattleView) makes a cell
	// of its own kind for each entry; a rally's is an SCMassRender (the other kinds are the world
	// map's to give). The list's SimpleVListForSCBattle is taken, or added if none is there yet.
	static partial void rally()
	{
		EngineLoop.AddPrefab("ui/battle/SCBattleView", prefab =>
		{
			prefab.transform.Find("mask/list").GetComponent<SimpleVListForSCBattle>().massRenderPrefab = Resources.Load<GameObject>("cells/SCMassRender");
		});
		// The gathering times, one toggle each in MassSession.massTime's order (5 min, 15 min, 30 min,
		// 1 h, 8 h), joined by the view's toggle group into one choice; the first is on.
		EngineLoop.AddPrefab("ui/mass/ChooseMassTimeView", prefab =>
		{
			ToggleGroup group = prefab.GetComponent<ToggleGroup>();
			for (int i = 1; i <= 5; i++)
			{
				Toggle toggle = prefab.transform.Find("Toggle" + i).GetComponent<Toggle>();
				toggle.group = group;
				toggle.isOn = i == 1;
			}
		});
		Cells("ui/mass/MassListView", "mask/list", typeof(MassListRender));
		Cells("ui/mass/MassDetailView", "mask/list", typeof(MassedRender));
		Cells("ui/alliance/ReinforceTroopView", "Panel/mask/list/list", typeof(ReinforceTroopRender));
		Cells("ui/knighted/KnightedSelectView", "Panel/Mask/List", typeof(KnightedRender));
		Cells("ui/battle/LanuchMissileView", "mask/list", typeof(LanuchMissileRender));
	}
}
