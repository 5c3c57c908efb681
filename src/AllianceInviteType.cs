/// <summary>
/// What a player row in an alliance invite list is for, and so which buttons it shows
/// (AllianceSearchUserRender).
/// </summary>
public enum AllianceInviteType
{
	APPLICANT,
	SEARCH,
	SENT,
	INVITE
}
