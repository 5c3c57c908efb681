/// <summary>
/// Building status (BuildingBaseInfo.status) of a standing building with no work going on.
/// </summary>
public enum Status
{
	STATUS_COMPLITED = 0
}
