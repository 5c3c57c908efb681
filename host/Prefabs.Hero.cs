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
	}
}
