/// <summary>
/// What an alliance row in a list is for, and so which buttons it shows (AllianceSearchRender).
/// </summary>
public enum AllianceHandleType
{
	INVITE,
	SEARCH,
	SENT,
	/// <summary>
	/// AllianceInviteView's names for its two tabs: the player's own applications (shown as SENT)
	/// and the invitations it got (shown as INVITE).
	/// </summary>
	ApplicantJoin = SENT,
	UserSent = INVITE
}
