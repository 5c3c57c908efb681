using System;
using System.Collections.Generic;
using System.Linq;
using data;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The quest jobs (#58-#62 of notes/JOBS.md), from the quest button of the bottom menu
/// and the suggested quest over the city.
/// </summary>
public class QuestTests
{
	const int SPEED_UP = 101;
	const int REFRESH_DAILY = 21;

	// Job 58: the suggested main quest (build a Barracks) is followed and its building bought at
	// once, which completes it and the quest of 5000 of resource 4 stored (the city is given that
	// and the gems); the "quest complete" hint shows. Both are claimed, the featured one and the
	// other from the list; each gives its conf_basemission_c reward.
	[Fact]
	public void Job58_ClaimMainQuestRewards()
	{
		Game.Boot();
		Player me = Reload(city =>
		{
			city.mission_info.base_got_mission.Clear();
			city.mission_info.base_complete_mission.Clear();
		});
		Game.Server.Grant(me.Uin, new Cost { source4 = 5000, cash = 1000 });
		BaseQuestVO quest = BaseQuestConfProxy.GetInstance.pDictionary[1];
		SuggestBaseQuestView suggest = GameObject.Find("SuggestBaseQuestView").GetComponent<SuggestBaseQuestView>();
		Game.Until(() => suggest.GetTText("Panel/Panel_Text/Text").text == quest.strDesc);
		suggest.jumpToBuild();
		GameObject arrow = null;
		Game.Until(() => (arrow = GameObject.Find("BuildIndicator(Clone)")) != null, 10);
		BuildingTests.Detail(arrow.transform.parent.GetComponent<BuildingArea>(), quest.newBuildID).instantBuild();
		BuildingTests.SeeHint(LM.getText("com@missionFinish", LM.getText("com@baseMission")));
		// Quests whose targets the city met already complete with them.
		Assert.Equal(new[] { 1, 5 }, me.UserData.mission_info.base_complete_mission.Intersect(new[] { 1, 5 }));
		ulong food = me.BaseInfo.source1;
		int items = me.ItemCount(SPEED_UP);

		Kind(OpenQuests(), MissionKind.BASE_MISSION).onClickRender();
		BaseQuestView main = Game.View<BaseQuestView>("BaseQuestView(Clone)");
		Game.Until(() => main.transform.Find("Mask/List/Panel_Top/Panel/Button").gameObject.activeSelf);
		BaseQuestSubRender row = null;
		Game.Until(() => (row = main.GetComponentsInChildren<BaseQuestSubRender>().FirstOrDefault(r => ((BaseQuestVO)r.data).nID == 5)) != null);
		row.OnGetBtnClick();
		Game.Hint();
		main.OnGetBtnClick();
		Assert.Equal(AwardHint(new[] { Source(1, 500), Source(2, 500), Source(4, 500), Item(SPEED_UP, 2) }), Game.Hint());
		Game.Until(() => main.transform.Find("Mask/List/Panel_Top/Panel/Image_Info").gameObject.activeSelf);
		Assert.Equal(new[] { 5, 1 }, me.UserData.mission_info.base_got_mission);
		Assert.Empty(me.UserData.mission_info.base_complete_mission.Intersect(new[] { 1, 5 }));
		Assert.Equal(food + 500, me.BaseInfo.source1);
		Assert.Equal(items + 2, me.ItemCount(SPEED_UP));
		Assert.Equal(items + 2, PackService.GetInstance.GetUserItemCountByID(SPEED_UP));
	}

	// Job 59: without an alliance the alliance quests refuse to open; a daily quest is started and
	// runs, and no other daily quest can start meanwhile.
	[Fact]
	public void Job59_StartADailyQuest()
	{
		Game.Boot();
		Player me = Reload(city =>
		{
			LeaveAlliance(Game.Server.World.FindPlayer(city.base_info.uin));
			NoQuests(city);
		});

		QuestTypeView types = OpenQuests();
		Kind(types, MissionKind.UNION_MISSION).onClickRender();
		Assert.Equal(LM.getText("com@YouNeedUnionForUnionMission"), Game.Ok());
		Game.Until(() => GameObject.Find("QuestView(Clone)") == null);

		QuestView daily = OpenKind(types, MissionKind.DAY_MISSION);
		QuestRender first = Row(daily, 1);
		first.start();
		Game.Until(() => Row(daily, 1).transform.Find("title/doing").gameObject.activeSelf);
		Assert.False(Row(daily, 2).transform.Find("title/startBtn").GetComponent<Button>().interactable);
		DBSpecialMission started = me.UserData.mission_info.single_mission.union_mission_list.Single(q => q.level == 1);
		Assert.Equal(1, started.status);
		Assert.Contains(me.UserData.progress_info.progress_info, p => p.type == ProgressType.DayMissionProgress && p.param == started.inst_id.ToString());
		// The quest is dropped again, as its end would show a hint in a later test.
		Reload(NoQuests);
	}

	// Job 60: a daily and an alliance quest, each started and sped up to its end with a speed-up
	// item, give their rewards.
	[Fact]
	public void Job60_ClaimDailyAndAllianceQuestRewards()
	{
		Game.Boot();
		Player me = Reload(city =>
		{
			Player player = Game.Server.World.FindPlayer(city.base_info.uin);
			if (Game.Server.World.FindAlliance(player.UnionId) == null)
			{
				Game.Server.World.CreateAlliance(player, "Quest" + player.Uin, "Q" + player.Uin % 100);
			}
			NoQuests(city);
		});
		Game.Server.Grant(me.Uin, new Cost(), SPEED_UP, 2);
		Game.Until(() => PackService.GetInstance.GetUserItemCountByID(SPEED_UP) >= 2);
		ulong food = me.BaseInfo.source1;

		QuestTypeView types = OpenQuests();
		foreach (MissionKind kind in new[] { MissionKind.DAY_MISSION, MissionKind.UNION_MISSION })
		{
			QuestView quests = OpenKind(types, kind);
			Row(quests, 1).start();
			Game.Until(() => Row(quests, 1).transform.Find("title/doing").gameObject.activeSelf);
			quests.acc();
			QuickBuyItemView quickBuy = Game.View<QuickBuyItemView>("QuickBuyItemView(Clone)");
			QuickBuyItemRender offer = null;
			Game.Until(() => (offer = quickBuy.GetComponentsInChildren<QuickBuyItemRender>().FirstOrDefault(r => r.data is ShopItemVO && ((ShopItemVO)r.data).pItemVO.nID == SPEED_UP)) != null);
			offer.OnBtnClick();
			Assert.Equal(LM.getText("com@missionFinish", LM.getText(kind == MissionKind.DAY_MISSION ? "com@dayMission" : "com@unionMission")), Game.Hint());
			Game.Until(() => Row(quests, 1).transform.Find("title/awardBtn").gameObject.activeSelf, 10);
			Row(quests, 1).getAward();
			Assert.Equal(AwardHint(new[] { Source(1, 500), Source(2, 500) }), Game.Hint());
			Game.Until(() => Rows(quests).Length == 4);
			quests.GetComponent<PreView>().isBack = true;
			UnityEngine.Object.Destroy(quests.gameObject);
			Game.Frames(0.1);
		}
		Assert.Equal(food + 1000, me.BaseInfo.source1);
		Assert.Equal(4, me.UserData.mission_info.single_mission.union_mission_list.Count);
		Assert.Equal(4, me.UserData.mission_info.union_mission.union_mission_list.Count);
		Reload(city => LeaveAlliance(Game.Server.World.FindPlayer(city.base_info.uin)));
	}

	// Job 61: the daily list is refreshed once with the refresh item and once, with none left, for
	// its gem price; each time the list is new.
	[Fact]
	public void Job61_RefreshTheQuestListWithAnItemOrGems()
	{
		Game.Boot();
		Player me = Reload(NoQuests);
		lock (Game.Server.World)
		{
			me.AddItem(REFRESH_DAILY, -me.ItemCount(REFRESH_DAILY));
		}
		Game.Server.Grant(me.Uin, new Cost { cash = 1000 }, REFRESH_DAILY, 1);
		Game.Until(() => PackService.GetInstance.GetUserItemCountByID(REFRESH_DAILY) == 1);
		int price = ItemConfProxy.GetInstance.GetItemVOByID(REFRESH_DAILY).nPrice;

		QuestView daily = OpenKind(OpenQuests(), MissionKind.DAY_MISSION);
		foreach (string label in new[] { LM.getText("com@use"), LM.getText("com@getAndUse") })
		{
			int[] before = Rows(daily).Select(r => ((QuestVO)r.data).data.inst_id).ToArray();
			int cash = me.BaseInfo.cash;
			daily.refresh();
			UseSingleItemView use = Game.View<UseSingleItemView>("UseSingleItemView(Clone)");
			Game.Frames(0.1);
			Assert.Equal(label, use.GetTText(label == LM.getText("com@use") ? "Panel/Button/useTxt" : "Panel/Button/Text").text);
			use.onClick();
			Game.Until(() => Rows(daily).Length == 5 && !Rows(daily).Any(r => before.Contains(((QuestVO)r.data).data.inst_id)));
			Assert.Equal(label == LM.getText("com@use") ? cash : cash - price, me.BaseInfo.cash);
		}
		Assert.Equal(0, me.ItemCount(REFRESH_DAILY));
		Assert.Equal(0, PackService.GetInstance.GetUserItemCountByID(REFRESH_DAILY));
	}

	// Job 62: the suggested main quest (build a building on plot 30) leads to its plot, which the
	// arrow marks; tapping the plot opens the building list at that building, the one row framed.
	[Fact]
	public void Job62_FollowTheSuggestedQuestToItsPlot()
	{
		Game.Boot();
		Reload(city =>
		{
			city.mission_info.base_got_mission.Clear();
			city.mission_info.base_got_mission.Add(1);
			city.mission_info.base_complete_mission.Clear();
		});
		BaseQuestVO quest = BaseQuestConfProxy.GetInstance.pDictionary[2];
		BuildingArea plot = Game.Plot(quest.targetBuildArea);
		Assert.Null(plot.building);

		SuggestBaseQuestView suggest = GameObject.Find("SuggestBaseQuestView").GetComponent<SuggestBaseQuestView>();
		Game.Until(() => suggest.GetTText("Panel/Panel_Text/Text").text == quest.strDesc);
		suggest.jumpToBuild();
		GameObject arrow = null;
		Game.Until(() => (arrow = GameObject.Find("BuildIndicator(Clone)")) != null && arrow.transform.parent == plot.transform, 10);
		plot.onClick();
		ChooseBuildingView choose = Game.View<ChooseBuildingView>("ChooseBuildingView(Clone)");
		ChooseBuildingRender row = null;
		Game.Until(() => (row = choose.GetComponentsInChildren<ChooseBuildingRender>().FirstOrDefault(r => r.data is BuildingVO && ((BuildingVO)r.data).advancedVO.id == quest.newBuildID)) != null
			&& row.transform.Find("frame").gameObject.activeSelf);
		Assert.Equal(new[] { row }, choose.GetComponentsInChildren<ChooseBuildingRender>().Where(r => r.transform.Find("frame").gameObject.activeSelf));
		UnityEngine.Object.Destroy(choose.gameObject);
		Game.Frames(0.1);
	}

	// The player leaves its alliance in the server's world, as the other areas' tests expect a player
	// of no alliance.
	static void LeaveAlliance(Player player)
	{
		lock (Game.Server.World)
		{
			DBUnionData alliance = Game.Server.World.FindAlliance(player.UnionId);
			if (alliance != null)
			{
				Game.Server.World.RemoveMember(alliance, player);
			}
		}
	}

	// The city of the player the game logs in as (its saved login), changed in the server's world;
	// the game learns it when it logs in again after the server drops its connection.
	static Player Reload(Action<CUserData> change)
	{
		Player player = Game.Server.World.FindPlayer(Game.User.name);
		lock (Game.Server.World)
		{
			change(player.UserData);
		}
		Game.Until(ChatConnected);
		Game.Server.Drop(LoginService.Instance.userID);
		Game.Until(() => Application.loadedLevelName == "ReconnectingScene");
		Game.Until(() => Application.loadedLevelName == "BuildingScene" && Game.CityBuilt() && ChatConnected(), 30);
		Game.Frames(0.5);
		Assert.Equal(player.Uin, LoginService.Instance.userID);
		return player;
	}

	static bool ChatConnected()
	{
		GameObject chat = GameObject.Find("SocketWrapperChat");
		return chat != null && chat.GetComponent<SocketWrapper>().isConnected;
	}

	// No daily, alliance or VIP quest given or running yet.
	static void NoQuests(CUserData city)
	{
		city.mission_info.single_mission = new DBSpecialMissionData();
		city.mission_info.union_mission = new DBSpecialMissionData();
		city.mission_info.vip_mission = new DBVipMissionData();
		city.progress_info.progress_info.RemoveAll(p => p.type == ProgressType.DayMissionProgress || p.type == ProgressType.UnionMissionProgress || p.type == ProgressType.VipMissionProgress);
	}

	// The quest menu from the bottom menu's quest button.
	static QuestTypeView OpenQuests()
	{
		GameObject.Find("BottomMenuView").GetComponent<BottomMenuView>().onQuest();
		return Game.View<QuestTypeView>("QuestTypeView(Clone)");
	}

	// The menu's entry of a kind of quest, once it has its data.
	static QuestTypeRender Kind(QuestTypeView types, MissionKind kind)
	{
		QuestTypeRender render = types.transform.Find("mask/list/QuestTypeRender" + (int)kind).GetComponent<QuestTypeRender>();
		Game.Until(() => render.data != null);
		return render;
	}

	// The quests of a kind, opened from the menu once the server has sent them.
	static QuestView OpenKind(QuestTypeView types, MissionKind kind)
	{
		Game.Until(() => QuestService.instance.getQuestsByKind(kind).Count > 0);
		Kind(types, kind).onClickRender();
		QuestView view = Game.View<QuestView>("QuestView(Clone)");
		Game.Until(() => Rows(view).Length > 0);
		return view;
	}

	static QuestRender[] Rows(QuestView view)
	{
		return view.GetComponentsInChildren<QuestRender>().Where(r => r.data != null).ToArray();
	}

	// The row of the quest of level.
	static QuestRender Row(QuestView view, int level)
	{
		QuestRender row = null;
		Game.Until(() => (row = Rows(view).FirstOrDefault(r => ((QuestVO)r.data).data.level == level)) != null);
		Game.Frames(0.1);
		return Rows(view).First(r => ((QuestVO)r.data).data.level == level);
	}

	static AwardInfo Source(int id, int num)
	{
		return new AwardInfo { type = AwardType.AWARD_SOURCE, id = id, param = num };
	}

	static AwardInfo Item(int id, int num)
	{
		return new AwardInfo { type = AwardType.AWARD_ITEM, id = id, param = num };
	}

	// The hint a quest's awards show (ListenEvent): each award's text followed by " | ".
	static string AwardHint(AwardInfo[] awards)
	{
		return LM.getText("com@youGetAwardByQuest", string.Concat(awards.Select(a => new AwardVO(a).awardDesc + " | ")));
	}
}
