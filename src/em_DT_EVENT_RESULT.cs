/// <summary>
/// Purchase check results (the reply's CsInfo.result): 0 success, as every reply reads it.
/// </summary>
public enum em_DT_EVENT_RESULT
{
	SUCCESS = 0,
	HOLD_ON
}
