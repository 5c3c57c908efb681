/// <summary>
/// Building types (BuildAdvancedVO.type); the repair centre is 29, as RepairCenterView looks for it.
/// </summary>
public enum BuildingTypeEnum
{
	SOLDIER_NEST = 29
}
