/// <summary>
/// Push categories by the number of their row in PushManageView (render_N), which each row's
/// slider passes to PushManageSlider.valueChange.
/// </summary>
public enum PushMessageType
{
	PUSH_SWITCH_BATTLE = 1,
	PUSH_SWITCH_RELIC = 3,
	PUSH_SWITCH_MAIL = 4,
	PUSH_SWITCH_PRIZE = 6,
	PUSH_SWITCH_BUFF = 7,
	PUSH_SWITCH_TROOP = 8,
	PUSH_SWITCH_PRODUCTION = 9,
	PUSH_SWITCH_SWEAPON = 10,
	PUSH_SWITCH_MISSION = 11,
	PUSH_SWITCH_FORGE = 12,
	PUSH_SWITCH_REPAIR = 13
}
