/// <summary>
/// Building statuses (BuildingBaseInfo.status) that do not count toward a requirement: 1 being
/// upgraded, 2 not standing.
/// </summary>
public enum BuildStatusType
{
	UPGRADE = 1,
	UNBUILD = 2
}
