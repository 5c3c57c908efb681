/// <summary>
/// Event names used through ToString(): each matches the string constant of the service that
/// raises it (BuildingService.ON_BUILD_UPDATE, AcademyService.ON_TEC_CHANGE).
/// </summary>
public enum TEventType
{
	ON_BUILD_UPDATE,
	ON_TEC_CHANGE
}
