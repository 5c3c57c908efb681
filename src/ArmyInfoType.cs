/// <summary>
/// Army action types sent by BattleService's missile and spy requests; the same numbers as
/// ArmyActionType.
/// </summary>
public enum ArmyInfoType
{
	spy = ArmyActionType.SPY,
	missile = ArmyActionType.MISSILE
}
