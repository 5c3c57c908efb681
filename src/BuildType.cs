/// <summary>
/// Building types (BuildAdvancedVO.type) whose privilege texts take numbers: the stronghold (troop
/// limits) and the storehouse, the numbers ShowSpecifiedBuildingViewCommand switches on.
/// </summary>
public enum BuildType
{
	TROOP = 1,
	STORSHOUSE = 23
}
