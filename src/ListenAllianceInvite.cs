/*
 * Alliance badge that subscribes to seven events on four services, collapses bursts of them into
 * one delayed recount, and shows the total of pending alliance items, hiding when the total is
 * zero.
 */
using UnityEngine;

public class ListenAllianceInvite : MonoBehaviour
{
	void Start ()
	{
		AllianceCreateAndJoinService.instance.addEventListener ("ON_ALLIANCE_APPLY_LIST_CHANGE", onChange);
		AllianceCreateAndJoinService.instance.addEventListener ("ON_CREATE_ALLIANCE", onChange);
		AllianceCreateAndJoinService.instance.addEventListener ("ON_LEAVE_ALLIANCE", onChange);
		AllianceCreateAndJoinService.instance.addEventListener ("ON_USER_INVITE_LIST_CHANGE", onChange);
		AllianceHelpService.instance.addEventListener ("ON_HELP_LIST_CHANGE", onChange);
		AllianceReviewService.GetInstance.addEventListener ("ON_REVIEW_NUM_CHANGE", onChange);
		MassService.instance.addEventListener ("ON_MASS_ADD_OR_REMOVE", onChange);
		// Starts a count right away rather than waiting for the first event.
		onChange (null);
	}

	void OnDestroy ()
	{
		// Each removal is guarded by that service's instance check, so only services that exist
		// are touched.
		if (AllianceCreateAndJoinService.hasIntance ()) {
			AllianceCreateAndJoinService.instance.removeEventListener ("ON_USER_INVITE_LIST_CHANGE", onChange);
			AllianceCreateAndJoinService.instance.removeEventListener ("ON_ALLIANCE_APPLY_LIST_CHANGE", onChange);
			AllianceCreateAndJoinService.instance.removeEventListener ("ON_CREATE_ALLIANCE", onChange);
			AllianceCreateAndJoinService.instance.removeEventListener ("ON_LEAVE_ALLIANCE", onChange);
		}
		if (AllianceHelpService.hasInstance ()) {
			AllianceHelpService.instance.removeEventListener ("ON_HELP_LIST_CHANGE", onChange);
		}
		if (MassService.hasInstance ()) {
			MassService.instance.removeEventListener ("ON_MASS_ADD_OR_REMOVE", onChange);
		}
		if (AllianceReviewService.HasInstance) {
			AllianceReviewService.GetInstance.removeEventListener ("ON_REVIEW_NUM_CHANGE", onChange);
		}
	}

	private void onChange (TEvent e)
	{
		// Cancel then invoke means several events within 0.06 seconds lead to a single setValue.
		CancelInvoke ("setValue");
		Invoke ("setValue", 0.06f);
	}

	private void setValue ()
	{
		int num = msgNum;
		this.GetTText ("Text").text = num.ToString ();
		if (num > 0) {
			GetComponent<CanvasGroup> ().alpha = 1;
		} else {
			GetComponent<CanvasGroup> ().alpha = 0;
		}
	}

	/// <summary>
	/// Example: 2 join requests, 1 attack, 0 defences, 1 unread review, 3 invites and 0 help
	/// requests give 7.
	/// </summary>
	private int msgNum {
		get {
			int num = 0;
			if (LoginService.hasInstance && LoginService.Instance.loginInfo != null && LoginService.Instance.loginInfo.union_data != null) {
				num += LoginService.Instance.loginInfo.union_data.join_id_list.Count;
				num += LoginService.Instance.loginInfo.union_data.union_attack_list.Count;
				num += LoginService.Instance.loginInfo.union_data.union_defence_list.Count;
				if (AllianceReviewService.HasInstance) {
					num += AllianceReviewService.GetInstance.GetUneadReviewNum ();
				}
			}
			// Invites and help requests are counted even when the user has no union.
			if (LoginService.hasInstance && LoginService.Instance.loginInfo != null) {
				num += LoginService.Instance.loginInfo.home_user_data.union_user_info.invite_union.Count;
				num += AllianceHelpService.instance.needHelpNumWithoutSelf;
			}
			return num;
		}
	}
}
