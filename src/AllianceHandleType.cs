/// <summary>
/// What an alliance row in a list is for, and so which buttons it shows (AllianceSearchRender).
/// </summary>
public enum AllianceHandleType
{
	INVITE,
	SEARCH,
	SENT,
	ApplicantJoin,
	UserSent
}
