/// <summary>
/// Building status (BuildingBaseInfo.status) of a building being upgraded, as SCProgressRender
/// reads status 1.
/// </summary>
public enum BUILD_STATUS
{
	BUILD_STATUS_UPGRADE = 1
}
