/// <summary>
/// Building statuses (BuildingBaseInfo.status) of a building that is gone or being taken down, and
/// building types (BuildAdvancedVO.type) CalBuffUtil looks up, the numbers
/// ShowSpecifiedBuildingViewCommand switches on.
/// </summary>
public enum BuildingConst
{
	BUILDING_STATUS_REMOVE = 2,
	BUILDING_STATUS_CUT = 3,
	BUILD_FUNC_CODE_STRONG_HOLD = 1,
	BUILD_FUNC_CODE_DATA_CENTER = 31
}
