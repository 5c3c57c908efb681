using UnityEngine;

/// <summary>
/// The alliance activity windows' prefab parts: the cell of each list (gift shop, message board, help,
/// members to send resources to, players and alliances to mute, gift boxes, the status centre), and
/// the windows that go back to the one under them.
/// </summary>
public static partial class Prefabs
{
	static partial void allianceActivity()
	{
		Cells("ui/alliance/alliancemember/AllianceMemberGiftView", "LayOut/Panel/Mask/List", typeof(AllianceMemberGiftRender));
		Cells("ui/alliance/alliancereview/AllianceReviewView", "Panel/Mask/List", typeof(AllianceReviewViewRender));
		Cells("ui/alliance/AllianceHelpView", "mask/list", typeof(AllianceHelpRender));
		Cells("ui/alliance/alliancegift/AllianceGiftView", "Mask/List", typeof(AllianceGiftRender));
		// Each rank's cell of the resource window is itself a list of that rank's members.
		Cells("ui/alliance/allianceresourcehelp/AllianceResourceHelpView", "Panel/Mask/List", typeof(AllianceResourceHelpViewRender));
		EngineLoop.AddPrefab("cells/AllianceResourceHelpViewRender", prefab =>
		{
			prefab.GetComponent<SimpleVList>().renderPrefab = Resources.Load<GameObject>("cells/AllianceResourceHelpViewSubRender");
		});
		// The mute window's list makes a player's or an alliance's row by what it shows.
		EngineLoop.AddPrefab("ui/alliance/AllianceBanView", prefab =>
		{
			SimpleVListForAllianceBan list = prefab.transform.Find("mask/list").gameObject.AddComponent<SimpleVListForAllianceBan>();
			list.banUserRender = Resources.Load<GameObject>("cells/BanUserRender");
			list.banAllianceRender = Resources.Load<GameObject>("cells/BanAllianceRender");
		});
		// The status centre's list makes a march's, a gathering's, a reinforcement's or a rally's row by
		// what it shows.
		EngineLoop.AddPrefab("ui/battle/SCBattleView", prefab =>
		{
			SimpleVListForSCBattle list = prefab.transform.Find("mask/list").gameObject.AddComponent<SimpleVListForSCBattle>();
			list.armyRenderPrefab = Resources.Load<GameObject>("cells/SCBattleArmyRender");
			list.sourceRenderPrefab = Resources.Load<GameObject>("cells/SCBattleSourceRender");
			list.reinforceRenderPrefab = Resources.Load<GameObject>("cells/SCBattleReinforceRender");
			list.massRenderPrefab = Resources.Load<GameObject>("cells/SCMassRender");
		});
		ResourceButtons("ui/alliance/allianceresourcehelp/AllianceResourceHelpSelectView", "Panel/Panel_Res");
		// Windows that go back to the one under them when closed.
		foreach (string view in new[] { "ui/alliance/alliancereview/AllianceReviewSendView", "ui/alliance/allianceresourcehelp/AllianceResourceHelpSelectView" })
		{
			EngineLoop.AddPrefab(view, prefab => prefab.GetComponent<PreView>().isBack = true);
		}
	}
}
