/// <summary>
/// Building statuses (BuildingBaseInfo.status): 0 standing, 1 being upgraded, 2 not standing.
/// </summary>
public enum BuildingStatus
{
	none = 0,
	update = 1,
	build = 2
}
