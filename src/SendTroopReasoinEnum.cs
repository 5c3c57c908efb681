/// <summary>
/// Why the troop screen was opened, and so which request sending the troops makes
/// (BattleTroopSession.reason).
/// </summary>
public enum SendTroopReasoinEnum
{
	NONE,
	// A plain march (attack, scout, gather, camp) is the default reason, which the troop screen reads as NONE.
	ARMY_ACTION = NONE,
	REINFORCE,
	REINFORCE_MIRACLE,
	MASS_SUPPORT,
	CREATE_MASS,
	UNLOCK_AND_MASS,
	CITY_MF,
	MF,
	// Joining a rally, for an attack or a defence, sends the troops as rally support.
	MassAtk = MASS_SUPPORT,
	MassDefend = MASS_SUPPORT
}
