/// <summary>
/// Building statuses (BuildingBaseInfo.status) of a building that is gone or being taken down, as
/// the other views skip statuses 2 and 3 and SCProgressRender labels 3 as deconstruction.
/// </summary>
public enum BuildingStatusEnum
{
	DESTROYED = 2,
	DESTROYING = 3
}
