/// <summary>
/// Which building's unit screen the unit attribute views serve.
/// </summary>
public enum BattleUnitAttributeSessionType
{
	MILITARY_FACTORIES,
	DEFENCE_SYSTEM_BUILD,
	DEFENCE_SYSTEM_REPAIR,
	REPAIR_CENTER
}
