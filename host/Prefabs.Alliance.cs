using System;
using UnityEngine;

/// <summary>
/// The alliance windows' prefab parts: the screens a window holds (create, find, invitations;
/// search, invited, applicants), the cell of each list, the kind of row a list makes, the badges
/// counting applicants and invitations, and the main window closing when the player leaves.
/// </summary>
public static partial class Prefabs
{
	static partial void alliance()
	{
		Screens("ui/alliance/AllianceCreateAndJoinView", typeof(AllianceCreateView), typeof(AllianceJoinView), typeof(AllianceInviteView));
		Cells("ui/alliance/AllianceCreateAndJoinView", "AllianceJoinView/mask/Panel/list", typeof(AllianceSearchRender), typeof(SimpleVListForAlliance));
		Cells("ui/alliance/AllianceCreateAndJoinView", "AllianceInviteView/mask/Panel/list", typeof(AllianceSearchRender), typeof(SimpleVListForAlliance));
		EngineLoop.AddPrefab("ui/alliance/AllianceCreateAndJoinView", prefab =>
		{
			prefab.transform.Find("AllianceJoinView/mask/Panel/list").GetComponent<SimpleVListForAlliance>().type = AllianceHandleType.SEARCH;
			// The invitations' screen has two tabs, the alliances applied to and the invitations; the
			// second carries the invitations' badge.
			Transform tabs = prefab.transform.Find("AllianceInviteView/SimpleTab");
			tabs.Find("Button_Applied");
			tabs.Find("Button_Invited/Panel_Num").gameObject.AddComponent<InviteInfoNum>();
		});
		Cells("ui/alliance/ChooseAllianceIconView", "mask/list", typeof(AllianceIconRender));
		Cells("ui/alliance/ChooseLangView", "mask/list", typeof(LangRender));

		for (int level = 1; level <= 5; level++)
		{
			Cells("ui/alliance/ALDetailsMenberListView", "mask/totalList/Lv." + level + "List", typeof(ALDetailsMenberListRender));
		}
		foreach (string list in new[] { "powerList", "statsList", "rankList" })
		{
			Cells("ui/alliance/ALSummaryStatsView", "mask/totalList/" + list, typeof(SummaryStatsRender));
		}

		Screens("ui/alliance/AllianceManageInviteView", typeof(AllianceSearchUserView), typeof(AllianceInvitedUserView), typeof(AllianceApplicantView));
		Cells("ui/alliance/AllianceManageInviteView", "AllianceSearchUserView/mask/list", typeof(AllianceSearchUserRender), typeof(SimpleVListForAllianceInvite));
		Cells("ui/alliance/AllianceManageInviteView", "AllianceInvitedUserView/mask/list", typeof(AllianceSearchUserRender), typeof(SimpleVListForAllianceInvite));
		Cells("ui/alliance/AllianceManageInviteView", "AllianceApplicantView/mask/list", typeof(AllianceSearchUserRender), typeof(SimpleVListForAllianceInvite));
		EngineLoop.AddPrefab("ui/alliance/AllianceManageInviteView", prefab =>
		{
			prefab.transform.Find("AllianceSearchUserView/mask/list").GetComponent<SimpleVListForAllianceInvite>().type = AllianceInviteType.SEARCH;
			prefab.transform.Find("AllianceInvitedUserView/mask/list").GetComponent<SimpleVListForAllianceInvite>().type = AllianceInviteType.SENT;
			prefab.transform.Find("AllianceApplicantView/mask/list").GetComponent<SimpleVListForAllianceInvite>().type = AllianceInviteType.APPLICANT;
		});

		EngineLoop.AddPrefab("ui/alliance/AllianceMainView", prefab => prefab.AddComponent<DestroyWhenLeaveAlliance>());
		// The recruit button's badge counts the applicants.
		EngineLoop.AddPrefab("ui/alliance/AllianceMainView", prefab => prefab.transform.Find("Panel/Panel_Center/Button_Proposer/Panel").gameObject.AddComponent<ApplicantNum>());
		Cells("ui/alliance/alliancemanage/ALChangeImg2ndView", "mask/list", typeof(ALChangeImg2ndRender));
		Cells("ui/alliance/alliancemanage/ALChangeLeaderView", "Panel/mask/menberList", typeof(ALChangeLeaderRender));
		// Each rank's cell of the member window is itself a list of that rank's members.
		Cells("ui/alliance/alliancemember/AllianceMemberView", "Panel/Mask/List", typeof(AllianceMemberViewRender));
		EngineLoop.AddPrefab("cells/AllianceMemberViewRender", prefab =>
		{
			prefab.GetComponent<SimpleVList>().renderPrefab = Resources.Load<GameObject>("cells/AllianceMemberViewSubRender");
		});
	}

	// The window at path holds a screen of each view type, a child named after it.
	static void Screens(string path, params Type[] views)
	{
		EngineLoop.AddPrefab(path, prefab =>
		{
			foreach (Type view in views)
			{
				prefab.transform.Find(view.Name).gameObject.AddComponent(view);
			}
		});
	}
}
