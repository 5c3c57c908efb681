/// <summary>
/// Reply results (CsInfo.result) HandleSpecialServerMsg handles itself: the player is taken back
/// to the reconnecting scene. 0 is success.
/// </summary>
public enum ServerErrorCode
{
	ERR_USER_IN_BATTLE = 1,
	ERR_PARAM_FIELD_USE
}
