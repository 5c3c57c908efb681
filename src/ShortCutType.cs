/// <summary>
/// Where a notice's button leads (HandleShortCutCommand). The notice table's loginevent_shortcut
/// column holds these numbers; NONE shows no button.
/// </summary>
public enum ShortCutType
{
	NONE,
	SHOP_VIEW,
	BUFF_VIEW,
	EVENT_VIEW,
	PACK_VIEW,
	ALLIANCE_VIEW,
	QUEST_VIEW,
	BATTLE_SCENE
}
