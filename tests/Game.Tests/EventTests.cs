/*
 * Drives the game client through the event, ranking, gift and tutorial screens against the
 * in-process server world, checking both what the views show and the player's data on the server
 * and client. Most tests first take the saved login's player with NextLogin, change that player's
 * data in Game.Server.World, and only then call StartAgain, so the client reads the changes when
 * it logs in again on the reloaded InitScene. Views are reached by calling their click handlers
 * directly and found by clone name through Game.View. Many checks wait with Game.Until because
 * list renders fill in over later frames. Job112 ends the events it starts and Job116 marks
 * tutorial step 5 done on the server, so later starts of the same account don't meet them.
 */
using System.Collections.Generic;
using System.Linq;
using data;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The events, rankings and daily reward jobs (#112-#115 of notes/JOBS.md) and the tutorial (#116).
/// </summary>
public class EventTests
{
	/// <summary>
	/// Job 114: with today's gift unclaimed on login day 2, the notice view's gift button claims it
	/// once, a second claim is refused, and the "more" view lists two days of gifts.
	/// </summary>
	[Fact]
	public void Job114_LoginNoticesAndTheDailyGift()
	{
		Game.Boot();
		Player me = NextLogin();
		// Flag 0 lets the claim below succeed; after it the server's flag is expected to be 1.
		// Both values are set before StartAgain so the restarted client logs in with them.
		me.BaseInfo.login_gift_flag = 0;
		me.BaseInfo.login_day = 2;
		StartAgain();
		// Baselines are read after the restart, so the gains checked below are measured against
		// the new session: 2 more of item 102 and 5000 more source3.
		ulong stone = me.BaseInfo.source3;
		int items = me.ItemCount(102);
		GameObject.Find("QuickHintView/pShortcutPanel/NoticeBtn").GetComponent<NoticeBtn>().OnBtnClick();
		NoticePopUpView notice = Game.View<NoticePopUpView>("NoticePopUpView(Clone)");
		// The notice list fills only after its data arrive, so the gift button's text is read once
		// at least one render exists.
		Game.Until(() => notice.GetTUI<SimpleVList>("Panel/Mask/List").getRenderNum() > 0);
		Assert.Equal(LM.getText("com@receive"), notice.GetTText("Panel/Panel_Gift/Button_Get/Text").text);

		notice.OnGetBtnClick();
		ShowAwardListView awards = Game.View<ShowAwardListView>("ShowAwardListView(Clone)");
		Assert.Equal(LM.getText("LoginGift@Success"), awards.GetTText("Panel/Panel_Title/Text").text);
		// The claim is expected to produce three award rows.
		Assert.Equal(3, awards.GetTUI<SimpleVList>("Panel/Mask/List").getRenderNum());
		Assert.Equal(LM.getText("com@Received"), notice.GetTText("Panel/Panel_Gift/Button_Get/Text").text);
		Assert.Equal(items + 2, me.ItemCount(102));
		Assert.Equal(items + 2, PackService.GetInstance.GetUserItemCountByID(102));
		Assert.Equal(stone + 5000, me.BaseInfo.source3);
		// The game adds what the city's quarries made since its last reading.
		Game.Until(() => LoginService.Instance.getSourceNum(3) >= stone + 5000);
		Assert.Equal(1, me.BaseInfo.login_gift_flag);

		// A second claim the same day: the server's refusal, then the gift's own message.
		notice.OnGetBtnClick();
		Assert.Equal(ServerErrorProxy.instance.getErrMsg(ResultCode.INVALID_REQUEST), Game.Ok());
		Assert.Equal(LM.getText("LoginGift@Fail"), Game.Ok());
		// Waits until the LoadManager reports no load in progress before the next tap.
		Game.Until(() => !TInstance<LoadManager>.GetInstance.bIsLoading);

		// The "more" view lists today's and tomorrow's gifts, each with its awards.
		notice.OnMoreBtnClick();
		LoginGiftInfoView more = Game.View<LoginGiftInfoView>("LoginGiftInfoView(Clone)");
		SimpleVList days = more.GetTUI<SimpleVList>("Mask/List");
		LoginGiftVO[] gifts = { LoginGiftConfProxy.GetInstance.GetTodayLoginGiftVO(), LoginGiftConfProxy.GetInstance.GetTomorrowLoginGiftVO() };
		// Both day rows must exist and the second day's inner list must hold one render per award
		// of tomorrow's gift before the names are compared.
		Game.Until(() => days.getRenderNum() == 2 && days.getRender(1).GetComponent<SimpleVList>().getRenderNum() == gifts[1].pAwardInfoList.Count);
		Game.Frames(0.1);
		Assert.Equal(LM.getText("LoginGift@Today"), days.getRender(0).GetComponent<LoginGiftInfoRender>().GetTText("Panel/Text").text);
		for (int day = 0; day < 2; day++)
		{
			SimpleVList list = days.getRender(day).GetComponent<SimpleVList>();
			// A sequence comparison, so both the order and the count of award names must match the
			// config.
			Assert.Equal(gifts[day].pAwardInfoList.Select(award => new AwardVO(award).name), Enumerable.Range(0, list.getRenderNum()).Select(i => list.getRender(i).GetComponent<AwardInfoRender>().NameText.text));
		}
		// The gift info view is removed by destroying its object, then the notice view closes
		// through its own handler.
		UnityEngine.Object.Destroy(more.gameObject);
		notice.OnCloseBtnClick();
	}

	// The prize box gives its item once its wait is over; a server gift given by the world shows on the
	// next start and gives its awards.
	[Fact]
	public void Job115_PrizeBoxAndServerGift()
	{
		Game.Boot();
		Player me = NextLogin();
		// The prize box's last claim is put 100 seconds in the past with gift 2; the checks below
		// expect item 2's name on the dialog and one more item 2 after the claim.
		me.UserData.reward_info.last_get_time = World.Now - 100;
		me.UserData.reward_info.gift_id = 2;
		// Server gift 1 carries 50 cash and 2 of item 3. The later checks expect cash + 50, item 3
		// + 2, two award rows and an emptied sys_reward list.
		Game.Server.World.GiveServerGift(me, 1, new AwardInfo { type = AwardType.AWARD_CASH, param = 50 }, new AwardInfo { type = AwardType.AWARD_ITEM, id = 3, param = 2 });
		StartAgain();
		int boxItems = me.ItemCount(2);
		int giftItems = me.ItemCount(3);
		int cash = me.BaseInfo.cash;

		GameObject.Find("QuickHintView/pShortcutPanel/PrizeBox").GetComponent<PrizeBox>().OnClick();
		PrizeDialogView prize = Game.View<PrizeDialogView>("PrizeDialogView(Clone)");
		Game.Frames(0.1);
		// With the wait over, the countdown text is expected to hold the item's name rather than a
		// time.
		Assert.Equal(ItemConfProxy.GetInstance.GetItemVOByID(2).strName, prize.transform.Find("Dialog/countdown/Text").GetComponent<Text>().text);
		prize.okBtnOnClick();
		Assert.Equal(LM.getText("com@GetUnionGiftSuccess") + ItemConfProxy.GetInstance.GetItemVOByID(2).strName, Game.Hint());
		Assert.Equal(boxItems + 1, me.ItemCount(2));
		Assert.Equal(boxItems + 1, PackService.GetInstance.GetUserItemCountByID(2));
		Assert.Equal(1, me.UserData.reward_info.get_times);

		QuickHintView hints = GameObject.Find("QuickHintView").GetComponent<QuickHintView>();
		hints.pGiftPanel.GetComponent<GiftBtn>().onClick();
		GiftDialogView gift = Game.View<GiftDialogView>("GiftDialogView(Clone)");
		Assert.Equal(ServerGiftProxy.instance.getDescVOByID(1).name, gift.GetTText("Dialog/titleTxt").text);
		gift.okBtnOnClick();
		ShowAwardListView awards = Game.View<ShowAwardListView>("ShowAwardListView(Clone)");
		Assert.Equal(2, awards.GetTUI<SimpleVList>("Panel/Mask/List").getRenderNum());
		Assert.Equal(cash + 50, me.BaseInfo.cash);
		Assert.Equal(cash + 50, LoginService.Instance.loginInfo.home_user_data.base_info.cash);
		Assert.Equal(giftItems + 2, PackService.GetInstance.GetUserItemCountByID(3));
		// After the claim, the server keeps no pending reward and the gift button holds no data.
		Assert.Empty(me.UserData.sys_reward.reward_list);
		Assert.Null(hints.pGiftPanel.GetComponent<GiftBtn>().data);
	}

	// A personal and an alliance event the world runs show in the event list. The personal one's view
	// shows my points, the point tiers' rewards and the ways to score; once it has ended, its history
	// shows the players' ranks. The alliance one shows the alliance's points and its members ranked.
	[Fact]
	public void Job112_FollowAnEvent()
	{
		Game.Boot();
		World world = Game.Server.World;
		Player me = NextLogin();
		// A personal event with two scoring types (ratios 10 and 20) and three point tiers (500,
		// 1000, 2000), each with a prize, plus one rank section 1~10 with one rank gift.
		EventInfo info = new EventInfo { event_id = 7, type = (int)EventConst.EventTypePersional, diff_type = 1, person_event_info = new PersonEventInfo() };
		info.point_type.AddRange(new[] { 1, 2 });
		info.point_ratio.AddRange(new[] { 10, 20 });
		info.person_event_info.point_section.AddRange(new[] { 500, 1000, 2000 });
		info.person_event_info.prize.AddRange(new[] { 1, 2, 3 });
		info.person_event_info.rank_section.Add(new RankSection { min = 1, max = 10 });
		info.person_event_info.rank_gift.Add(6);
		world.StartEvent(info, 7200, World.Now - 3600);
		// The rival's 900 beats my 750, so the history after the event ends lists the rival first
		// and me second.
		world.SetEventPoints(me, info.type, 750);
		Player rival = world.CreatePlayer("rival112", "", 0);
		world.SetEventPoints(rival, info.type, 900);
		// An alliance the player is already in is reused; otherwise one is created with the player
		// in it.
		DBUnionData alliance = world.FindAlliance(me.UnionId) ?? world.CreateAlliance(me, "Eventers", "EVT");
		Player mate = world.CreatePlayer("mate112", "", 0);
		world.AddMember(alliance, mate);
		EventInfo allianceEvent = new EventInfo { event_id = 8, type = (int)EventConst.EventTypeAlliance, diff_type = 1, union_event_info = new UnionEventInfo() };
		allianceEvent.union_event_info.union_point_section.AddRange(new[] { 500, 1000, 2000 });
		allianceEvent.union_event_info.union_prize.AddRange(new[] { 1, 2, 3 });
		world.StartEvent(allianceEvent, 3600);
		// Alliance points add up to 300 + 600 = 900, the total the alliance panel shows; the
		// member ranking lists 600 before 300.
		world.SetEventPoints(me, allianceEvent.type, 300);
		world.SetEventPoints(mate, allianceEvent.type, 600);
		StartAgain();

		EventMainRender row = OpenEvents(info.type);
		Game.Frames(0.1);
		Assert.Equal(LM.getText("com@PersionEvent"), row.GetTText("LayOut/Text_Name").text);
		Assert.Equal(LM.getText("com@Active"), row.GetTText("LayOut/Text_Status").text);

		row.OnPointerClick(null);
		SimpleVList panels = Game.View<EventView>("EventView(Clone)").GetTUI<SimpleVList>("Mask/List");
		Game.Until(() => panels.getRenderNum() == 1);
		Game.Frames(0.1);
		PersonEventInfoPanel panel = panels.getRender(0).GetComponent<PersonEventInfoPanel>();
		Assert.Equal("750", panel.GetTText("Panel_1/EventInfoPanel/Text_Point").text);
		Assert.Equal(3, panel.GetTUI<SimpleVList>("EventAwardPanel/List").getRenderNum());
		Assert.Equal(2, panel.GetTUI<SimpleVList>("Panel_1/EventFuncPanel").getRenderNum());
		// The slider text is expected to be the top tier, 2000, formatted with a thousands
		// separator.
		Assert.Equal("2,000", panel.GetTText("RankAwardPanel/Panel_RankSlider/Text").text);
		panel.GetTUI<RankInfoPanel>("RankAwardPanel").OnShowAwardBtnClick();
		SimpleVList rewards = Game.View<EventAwardInfoView>("EventAwardInfoView(Clone)").GetTUI<SimpleVList>("Panel/Mask/List");
		// One rank section gives one reward row, and that row is expected to hold four award
		// renders.
		Game.Until(() => rewards.getRenderNum() == 1 && rewards.getRender(0).GetComponent<SimpleVList>().getRenderNum() == 4);
		Assert.Equal(LM.getText("RankAwardRender@Text_Title", "1~10"), rewards.getRender(0).GetComponent<RankAwardRender>().GetTText("Text_Title").text);

		// Ending the event on the server, then switching the event view to tab 1, makes the
		// history list load the final ranking. parent.parent climbs from the list to the
		// EventView.
		world.EndEvent(info.type);
		panels.transform.parent.parent.GetComponent<EventView>().GetTUI<SimpleTab>("Panel_Tab").onBtnClick(1);
		SimpleVList ranks = null;
		// ranks is assigned inside the wait so it holds the history's person list once that list
		// has two rows.
		Game.Until(() => panels.getRenderNum() == 1 && panels.getRender(0).GetComponent<EventHistoryRender>() != null
			&& (ranks = panels.getRender(0).GetComponent<EventHistoryRender>().GetTUI<SimpleVList>("Panel_Person")).getRenderNum() == 2);
		Game.Frames(0.1);
		Assert.Equal(rival.BaseInfo.user_name, ranks.getRender(0).GetComponent<EventHistorySubRender>().GetTText("Panel/Text1").text);
		// Only the last space-separated word of my row is compared with my name.
		Assert.Equal(me.BaseInfo.user_name, ranks.getRender(1).GetComponent<EventHistorySubRender>().GetTText("Panel/Text1").text.Split(' ').Last());

		// Object.Destroy takes effect at the end of the frame, so one frame runs before OpenEvents
		// searches for fresh clones of these views.
		UnityEngine.Object.Destroy(GameObject.Find("EventView(Clone)"));
		UnityEngine.Object.Destroy(GameObject.Find("EventMainView(Clone)"));
		EngineLoop.Frame();
		OpenEvents(allianceEvent.type).OnPointerClick(null);
		panels = Game.View<EventView>("EventView(Clone)").GetTUI<SimpleVList>("Mask/List");
		Game.Until(() => panels.getRenderNum() == 1 && panels.getRender(0).GetComponent<AllianceEventInfoPanel>() != null);
		Game.Frames(0.1);
		AllianceEventInfoPanel alliancePanel = panels.getRender(0).GetComponent<AllianceEventInfoPanel>();
		Assert.Equal("900", alliancePanel.GetTText("Panel_1/EventInfoPanel/Text_Point").text);
		alliancePanel.GetTUI<EventAllianceRankPanel>("EventAllianceRankPanel").OnShowRankBtnClick();
		SimpleVList members = Game.View<EventAllianceRankView>("EventAllianceRankView(Clone)").GetTUI<SimpleVList>("Mask/List");
		Game.Until(() => members.getRenderNum() == alliance.user_list.Count);
		Game.Frames(0.1);
		Assert.Equal("600", members.getRender(0).GetComponent<EventAllianceRankRender>().GetTText("Text_Num").text);
		Assert.Equal("300", members.getRender(1).GetComponent<EventAllianceRankRender>().GetTText("Text_Num").text);
		// Ended here so the alliance event does not stay running for later tests.
		world.EndEvent(allianceEvent.type);
	}

	// Opens the event list from the city's event button; returns the row of the event of type.
	static EventMainRender OpenEvents(int type)
	{
		// Opens the list from the QuickHintView's event panel and polls the renders until one's
		// event type matches. The row is assigned inside the lambda so the matching render is
		// returned.
		GameObject.Find("QuickHintView").GetComponent<QuickHintView>().pEventPanel.GetComponent<EventPanel>().OnPanelClick();
		SimpleVList events = Game.View<EventMainView>("EventMainView(Clone)").GetTUI<SimpleVList>("Mask/List");
		EventMainRender row = null;
		Game.Until(() => (row = Enumerable.Range(0, events.getRenderNum()).Select(i => events.getRender(i).GetComponent<EventMainRender>())
			.FirstOrDefault(r => ((EventAdvancedVO)r.data).pEventBaseInfo.type == type)) != null);
		return row;
	}

	// A stronger player of the kingdom, in an alliance, leads the power rankings of players and of
	// alliances; the detail shows the whole ranking and my own place.
	[Fact]
	public void Job113_Leaderboards()
	{
		Game.Boot();
		World world = Game.Server.World;
		// The rival gets 1000 more city score than the player and an alliance tagged RIV. No
		// restart is needed because the rankings are fetched when the views open.
		Player rival = world.CreatePlayer("rival113", "", 0);
		rival.UserData.city_count.city_score = Game.Me.UserData.city_count.city_score + 1000;
		world.CreateAlliance(rival, "Rivals", "RIV");

		BasicSettingView.create().onRank();
		RankingListMainView main = Game.View<RankingListMainView>("RankingListMainView(Clone)");
		SimpleVList list = main.GetTUI<SimpleVList>("Panel/Panel/Mask/List");
		// The player tab is expected to show five rankings, the power ranking first, led by the
		// rival with the alliance tag in brackets.
		Game.Until(() => list.getRenderNum() == 5 && list.getRender(0).GetComponent<RankingListMainRender>().GetTText("Text_Desc").text == "[RIV] " + rival.BaseInfo.user_name);
		RankingListMainRender power = list.getRender(0).GetComponent<RankingListMainRender>();
		Assert.Equal(RankingListConfProxy.GetInstance.GetRankingListVOByID(1).strName, power.GetTText("Text_Name").text);
		Assert.Equal(rival.UserData.city_count.city_score.ToString("N0"), power.GetTText("Text_Point").text);

		power.OnPointerClick(null);
		RankingDetalView detail = Game.View<RankingDetalView>("RankingDetalView(Clone)");
		SimpleVList rows = detail.GetTUI<SimpleVList>("Panel/Panel/Mask/List");
		Game.Until(() => rows.getRenderNum() >= 2 && rows.getRender(0).GetComponent<RankingDetalRender>().GetTText("Text_Name").text == "[RIV] " + rival.BaseInfo.user_name);
		// My expected rank is 1 plus the players of my kingdom (same base_k) with a strictly
		// higher city score. If only the rival is higher, that gives 2; equal scores don't push me
		// down.
		int mine = 1 + world.Players.Values.Count(p => p.BaseInfo.base_k == Game.Me.BaseInfo.base_k && p.UserData.city_count.city_score > Game.Me.UserData.city_count.city_score);
		Assert.Equal(LM.getText("com@MyRank", mine.ToString("N0")), detail.GetTText("Panel/Panel_MyInfo/Text").text);

		main.GetTUI<SimpleTab>("Panel/TabPanel").onBtnClick(1);
		// The alliance tab is expected to show three rankings, the first led by the rival's
		// alliance.
		Game.Until(() => list.getRenderNum() == 3 && list.getRender(0).GetComponent<RankingListMainRender>().GetTText("Text_Desc").text == "[RIV] Rivals");
		Assert.Equal(RankingListConfProxy.GetInstance.GetRankingListVOByID(101).strName, list.getRender(0).GetComponent<RankingListMainRender>().GetTText("Text_Name").text);
	}

	// A new player (level 1, no hero yet) recruits the hero; the first tutorial then runs its steps as
	// they exist: three text steps, each closed by tapping its panel, until the chain ends at the
	// first step with no class (TutoManager), after which the menus are free again.
	[Fact]
	public void Job116_TheFirstTutorial()
	{
		Game.Boot();
		Player me = NextLogin();
		lock (Game.Server.World)
		{
			// An empty hero record, level 1 and no finished steps make the restarted client open
			// ChooseHeroView.
			me.UserData.hero_info = new DBHeroInfo { prision_pos = new Position() };
			me.BaseInfo.level = 1;
			me.BaseInfo.step_list.Clear();
		}
		StartAgain();
		ChooseHeroView hero = Game.View<ChooseHeroView>("ChooseHeroView(Clone)");
		// Render 2 is picked, and after okBtn the server's hero_id is expected to be 2.
		hero.clickHeroRender(2);
		hero.okBtn();
		Game.Until(() => TutoManager.currentTutoID == 1);
		// Steps 1 to 4 each show a TutoInfoView whose text must match that step's conf entry.
		for (int step = 1; step <= 4; step++)
		{
			Game.Until(() => TutoManager.currentTutoID == step);
			TutoInfoView info = Game.View<TutoInfoView>("TutoInfoView(Clone)");
			Assert.Equal(ConfText("newguide_messagecontent_" + step), info.transform.Find("Panel/info/Text").GetComponent<Text>().text);
			info.onClick();
			// The wait needs both the tutorial ID to move on and the view to be destroyed. Unity's
			// overloaded == reports a destroyed object as null.
			Game.Until(() => TutoManager.currentTutoID != step && info == null);
		}
		// ID 0 means the chain ended; the client lists step 5 as finished and the TutoManager
		// component is gone.
		Game.Until(() => TutoManager.currentTutoID == 0);
		Assert.Contains(5, LoginService.Instance.finishedTutoSteps);
		Assert.Null(GameObject.Find("StartTutoChecker").GetComponent<TutoManager>());
		Assert.Equal(2, me.UserData.hero_info.hero_id);
		// No step of this chain reaches the server, so it is marked done there for the next starts.
		lock (Game.Server.World)
		{
			me.BaseInfo.step_list.Add(5);
		}
	}

	// A conf table's text in English (lang/conf_en.xml).
	static string ConfText(string id)
	{
		// Reads the XML from the test output folder on every call. First throws if no entry has
		// the id.
		string file = System.IO.Path.Combine(System.AppContext.BaseDirectory, "Resources", "lang", "conf_en.xml");
		return System.Xml.Linq.XDocument.Load(file).Root.Descendants("lang").First(l => (string)l.Element("id") == id).Element("str").Value;
	}

	// The player the next start logs in as (the saved account).
	static Player NextLogin()
	{
		return Game.Server.World.FindPlayer(Game.User.name);
	}

	// The game quit; it is started again on the same saved settings.
	static void StartAgain()
	{
		// Reloads InitScene and waits until the scene is no longer BuildingScene, so the old city
		// isn't mistaken for the new one, then waits up to 30 for the city to be built again.
		Application.LoadLevel("InitScene");
		Game.Until(() => Application.loadedLevelName != "BuildingScene");
		Game.Until(Game.CityBuilt, 30);
	}
}
