/// <summary>
/// Outcome of a translation or access-token request, as reported to TalkingDataManager.
/// </summary>
public enum RequestResult
{
	Success,
	Fail,
	TimeOut
}
