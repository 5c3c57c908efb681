using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The lists and sliders of the settings, event, ranking and notice views.
/// </summary>
public static partial class Prefabs
{
	static partial void events()
	{
		Cells("ui/alliance/ChooseLangView", "mask/list", typeof(LangRender));
		Cells("ui/notice/ShowAwardListView", "Panel/Mask/List", typeof(AwardInfoRender));
		Cells("ui/notice/NoticePopUpView", "Panel/Mask/List", typeof(NoticePopUpRender));
		Cells("ui/setting/rankinglist/RankingListMainView", "Panel/Panel/Mask/List", typeof(RankingListMainRender));
		Cells("ui/setting/rankinglist/RankingDetalView", "Panel/Panel/Mask/List", typeof(RankingDetalRender));
		Cells("ui/event/EventMainView", "Mask/List", typeof(EventMainRender));
		// The event view's rows: the panel of each kind of event (types 1-4), then a history row.
		EngineLoop.AddPrefab("ui/event/EventView", prefab => prefab.transform.Find("Mask/List").gameObject.AddComponent<EventVList>().RenderPrefabs = new[]
		{
			Resources.Load<GameObject>("cells/KingdomEventInfoPanel"), Resources.Load<GameObject>("cells/AllianceEventInfoPanel"),
			Resources.Load<GameObject>("cells/PersonEventInfoPanel"), Resources.Load<GameObject>("cells/ChallengeEventInfoPanel"),
			Resources.Load<GameObject>("cells/EventHistoryRender")
		});
		foreach (string panel in new[] { "cells/PersonEventInfoPanel", "cells/AllianceEventInfoPanel" })
		{
			Cells(panel, "Panel_1/EventFuncPanel", typeof(EventFuncRender));
			Cells(panel, "EventAwardPanel/List", typeof(EventAwardRender));
			Cells(panel, "RankAwardPanel/RankAwardRender", typeof(RankAwardSubRender));
			// The colours of the time left before and after an event's start.
			EngineLoop.AddPrefab(panel, cell => cell.transform.Find("Panel_1/EventInfoPanel").gameObject.AddComponent<EventInfoPanel>().StatusColor = new[] { Color.green, Color.red });
		}
		Cells("cells/AllianceEventInfoPanel", "EventAllianceRankPanel/List", typeof(EventAllianceRankRender));
		Cells("ui/event/EventAllianceRankView", "Mask/List", typeof(EventAllianceRankRender));
		Cells("cells/EventHistoryRender", "Panel_Person", typeof(EventHistorySubRender));
		Cells("cells/EventHistoryRender", "Panel_Alliance", typeof(EventHistorySubRender));
		Cells("cells/EventHistoryRender", "Panel_Kingdom", typeof(EventHistorySubRender));
		Cells("ui/event/EventAwardInfoView", "Panel/Mask/List", typeof(RankAwardRender));
		// A rank's reward row lists the reward's items itself.
		EngineLoop.AddPrefab("cells/RankAwardRender", cell => cell.GetComponent<SimpleVList>().renderPrefab = Resources.Load<GameObject>("cells/RankAwardSubRender"));
		// The login gift's "more" view: a row for each day, which lists the day's awards itself.
		Cells("ui/notice/LoginGiftInfoView", "Mask/List", typeof(LoginGiftInfoRender));
		EngineLoop.AddPrefab("cells/LoginGiftInfoRender", cell => cell.GetComponent<SimpleVList>().renderPrefab = Resources.Load<GameObject>("cells/AwardInfoRender"));
		// The login gift's three award slots.
		EngineLoop.AddPrefab("ui/notice/NoticePopUpView", prefab =>
		{
			Transform slots = prefab.transform.Find("Panel/Panel_Gift/Panel");
			for (int i = 1; i <= 3; i++)
			{
				slots.Find("Award" + i).gameObject.AddComponent<AwardInfoRender>();
			}
		});
		// A push category's slider runs from 1 (off) to 3 (sound and vibration), as LocalNotificationVO reads it.
		EngineLoop.AddPrefab("ui/setting/PushManageView", prefab =>
		{
			foreach (int row in System.Enum.GetValues(typeof(PushMessageType)))
			{
				Slider slider = prefab.transform.Find("Panel/Panel_2/mask/list/render_" + row + "/Slider").GetComponent<Slider>();
				slider.minValue = 1;
				slider.maxValue = 3;
			}
		});
	}
}
