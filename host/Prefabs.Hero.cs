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
	}
}
