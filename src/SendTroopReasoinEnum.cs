/// <summary>
/// Why the troop screen was opened, and so which request sending the troops makes
/// (BattleTroopSession.reason).
/// </summary>
public enum SendTroopReasoinEnum
{
	NONE,
	// The views that send a plain army action set ARMY_ACTION; BattleTroopView.confirmGo reads it as NONE.
	ARMY_ACTION = NONE,
	REINFORCE,
	REINFORCE_MIRACLE,
	MASS_SUPPORT,
	CREATE_MASS,
	UNLOCK_AND_MASS,
	CITY_MF,
	MF,
	MassAtk,
	MassDefend
}
