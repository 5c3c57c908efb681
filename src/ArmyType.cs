/// <summary>
/// Kinds of march (ArmyShowInfo.type), under the names the status views use; the numbers are
/// ArmyActionType's, as MartchNameUtil and SCBattleArmyRender read them (12 and 13 are the hero's
/// own marches, 11 the released hero coming back). DefenceWall is the alliance help type for a
/// defence repair (UnionHelpInfo.type 6, as HandleDefenceSystemAccCommand asks for it).
/// </summary>
public enum ArmyType
{
	SPY = ArmyActionType.SPY,
	Expedition = ArmyActionType.ATTACK,
	Gather = ArmyActionType.CONNECT,
	RESOURCE_COLLECT = ArmyActionType.CONNECT,
	World = ArmyActionType.OCCUPY,
	UnionAttack = ArmyActionType.MASS_MARCH,
	ResourceCount = ArmyActionType.SOURCE_HELP,
	RESOURCE_HELP = ArmyActionType.SOURCE_HELP,
	MISSILE = ArmyActionType.MISSILE,
	NUKE = ArmyActionType.NUKE,
	SPIRIT_BACK = ArmyActionType.RELEASE_HERO,
	Monster = ArmyActionType.NORMAL_MF,
	HERO_MARCH_ACTION = ArmyActionType.NORMAL_MF,
	HERO_ESPIONAGE = ArmyActionType.STRONG_MF,
	DefenceWall = 6
}
