using System;
using UnityEngine;

public static partial class Prefabs
{
	// The lists of the hero and player-profile screens.
	static partial void hero()
	{
		Cells("ui/heroAndEquipment/PlayerCommentView", "Panel/mask/list", typeof(PlayerCommentRender));
		Cells("ui/heroAndEquipment/PlayerCommentReplyView", "Panel/mask/list", typeof(PlayerCommentRender));
		Cells("ui/ChoosePlayerIconView", "mask/list", typeof(PlayerIconRender));
		Cells("ui/building/HackBaseFirstView", "mask/list", typeof(HackBaseRender));
		Cells("ui/hero/AddHeroEnergyOrExpView", "mask/list", typeof(QuickBuyItemRender));
		Cells("ui/building/ArchivesView", "ArchivesInterface/ContentListMask/ContentList/List1", typeof(ArchivesHeroRender));
		Cells("ui/building/ArchivesView", "ArchivesInterface/ContentListMask/ContentList/List2", typeof(ArchivesHeroRender));
		Cells("ui/heroAndEquipment/PlayerDetailsArchivesView", "mask/list/List1", typeof(ArchivesHeroRender));
		Cells("ui/heroAndEquipment/PlayerDetailsArchivesView", "mask/list/List2", typeof(ArchivesHeroRender));
		// Each kind's skill tree (1 fight, 2 work) marks where the node of each of its trees (skill_c's
		// skill_class) stands, for the own hero and for another's.
		HeroTree(false, 1, 1, 2);
		HeroTree(false, 2, 3, 4);
		HeroTree(true, 1, 1, 2);
		HeroTree(true, 2, 3, 4);
	}

	// The nodes of a hero skill tree: markers carrying HeroTreeRender with their tree, which the list
	// (HeroTreeListView, or HeroTreeListViewForOther for another's hero) replaces by its renderPrefab.
	static void HeroTree(bool forOther, int kind, params int[] trees)
	{
		EngineLoop.AddPrefab(forOther ? "ui/hero/HeroSkillTreeViewForOther" : "ui/hero/HeroSkillTreeView", prefab =>
		{
			Transform list = prefab.transform.Find("mask" + kind + "/list");
			GameObject render = Resources.Load<GameObject>("cells/HeroTreeRender");
			if (forOther)
			{
				list.GetComponent<HeroTreeListViewForOther>().renderPrefab = render;
			}
			else
			{
				list.GetComponent<HeroTreeListView>().renderPrefab = render;
			}
			for (int i = 0; i < trees.Length; i++)
			{
				list.Find("renders/node" + trees[i]).GetComponent<HeroTreeRender>().type = trees[i];
			}
		});
	}
}
