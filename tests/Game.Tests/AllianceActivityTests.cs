using System.Collections.Generic;
using data;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The alliance activity jobs (#74-#86 of notes/JOBS.md), done as the player does them. Each test
/// puts the guest in an alliance of its own if it is in none (through the game's create request)
/// and has new members join it through their own sessions.
/// </summary>
public class AllianceActivityTests : System.IDisposable
{
	// Whether the test made the guest's alliance (Mine).
	bool _made;

	// The windows a test opened are closed after it, and an alliance it made is disbanded, as the
	// tests of other areas don't expect them.
	public void Dispose()
	{
		CloseAll();
		if (_made && LoginService.Instance.loginInfo.union_data != null)
		{
			ALManageService.instance.reqCancelUnion();
			Game.Until(() => LoginService.Instance.loginInfo.union_data == null);
			CloseAll();
		}
	}

	[Fact]
	public void Job74_SendAGiftItemToAMember()
	{
		DBUnionData mine = Mine();
		Player member = Member(mine);
		Game.Server.Grant(Game.Me.Uin, new Cost { cash = 5000 });
		int cash = Game.Me.BaseInfo.cash;
		Game.Until(() => LoginService.Instance.loginInfo.home_user_data.base_info.cash == cash);

		Row(member).GetComponent<AllianceMemberViewSubRender>().OnBtnClick();
		Game.View<AllianceMemberSelectView>("AllianceMemberSelectView(Clone)").OnGiftBtnClick();
		AllianceMemberGiftView gifts = Game.View<AllianceMemberGiftView>("AllianceMemberGiftView(Clone)");
		SimpleVList list = gifts.GetTUI<SimpleVList>("LayOut/Panel/Mask/List");
		Game.Until(() => list.getRender(1) != null);
		Game.Frames(0.1);
		Assert.Equal(LM.getText("AllianceMemberGiftView@Text_Info", member.BaseInfo.user_name), gifts.GetTText("LayOut/Panel_Info/Text_Info").text);
		AllianceMemberGiftRender row = list.getRender(1).GetComponent<AllianceMemberGiftRender>();
		ShopItemVO gift = (ShopItemVO)row.data;
		Assert.Equal(gift.pItemVO.strName, row.GetTText("Text_Name").text);
		row.OnBuyBtnClick();

		Assert.Equal(LM.getText("com@AllianceSendGiftSuccess"), Game.Hint());
		Assert.Equal(1, member.ItemCount(gift.pItemVO.nID));
		Assert.Equal(cash - gift.nPrice, Game.Me.BaseInfo.cash);
		Game.Until(() => LoginService.Instance.loginInfo.home_user_data.base_info.cash == cash - gift.nPrice);
		Assert.Empty(Game.Exceptions);
	}

	[Fact]
	public void Job75_SendResourcesToAMember()
	{
		// The game logs in again below, as its saved account: the test starts on that one.
		Game.Boot();
		CityTests.Reconnect();
		DBUnionData mine = Mine();
		Player member = Member(mine);
		Player me = Game.Me;
		Game.Server.Grant(me.Uin, new Cost { source1 = 5000, source2 = 5000 });
		ulong food = me.BaseInfo.source1, wood = me.BaseInfo.source2;
		ulong theirFood = member.BaseInfo.source1, theirWood = member.BaseInfo.source2;
		int marketClass = ParamConfProxy.instance.GetIntParam("market_class");

		Main().OnResourceHelpBtnClick();
		AllianceResourceHelpViewSubRender row = null;
		AllianceResourceHelpView members = Game.View<AllianceResourceHelpView>("AllianceResourceHelpView(Clone)");
		Game.Until(() => (row = System.Array.Find(members.GetComponentsInChildren<AllianceResourceHelpViewSubRender>(), r => r.data != null && ((DBUnionUser)r.data).user_id == member.Uin)) != null);
		if (BuildingService.instance.getBuildingListByType(marketClass).Count == 0)
		{
			// With no market built nothing can be sent; a market is then put in the city and the game
			// reads its plot again.
			row.OnHelpBtnClick();
			Assert.Equal(LM.getText("com@youNeedBuild:", LM.getText("MarketView@nameTxt")), Game.Ok());
			Assert.Null(GameObject.Find("AllianceResourceHelpSelectView(Clone)"));
			int pos = Build(me, marketClass);
			BuildingService.instance.reqGetBuilding(pos);
			Game.Until(() => BuildingService.instance.getBuildingListByType(marketClass).Count == 1);
			Game.Hint();
		}
		// With every march slot taken by armies out (as the world holds them when the game logs in
		// again) nothing can be sent.
		List<ArmyInfo> armies = me.UserData.army_info.out_army, added = new List<ArmyInfo>();
		while (armies.Count + added.Count < CalBuffUtil.getMaxCorpsNum())
		{
			added.Add(new ArmyInfo { show_info = new ArmyShowInfo { id = me.Uin, inst_id = ++me.UserData.army_info.army_inst, from = me.BaseInfo.city_position, target = member.BaseInfo.city_position } });
		}
		armies.AddRange(added);
		CityTests.Reconnect();
		AllianceResourceHelpSelectView send = Send(member);
		send.OnHelpBtnClick();
		Assert.Equal(LM.getText("com@tooMuchCrops"), Game.Ok());
		armies.RemoveAll(added.Contains);
		CityTests.Reconnect();
		send = Send(member);
		Button go = send.GetTButton("Panel/Panel/Button");
		Assert.False(go.interactable);
		Slide(send, 0, 3000);
		Slide(send, 1, 2000);
		Assert.True(go.interactable);
		Assert.Equal("2000", send.GetTInputField("Panel/Panel_ResSelect2/InputField").text);
		send.OnHelpBtnClick();

		Assert.Equal(LM.getText("com@AllianceResourceHelpSuccess"), Game.Hint());
		Assert.Equal(food - 3000, me.BaseInfo.source1);
		Assert.Equal(wood - 2000, me.BaseInfo.source2);
		Assert.Equal(theirFood + 3000, member.BaseInfo.source1);
		Assert.Equal(theirWood + 2000, member.BaseInfo.source2);
		InputField woodInput = send.GetTInputField("Panel/Panel_ResSelect2/InputField");
		Game.Until(() => UserResourceUtil.GetResourceValue(1) == food - 3000 && woodInput.text == "0");
		Assert.Empty(Game.Exceptions);
	}

	// The market lists the members by their names' first letters, a Chinese name by its pinyin's,
	// after the names in Latin letters.
	[Fact]
	public void Job75_TheMarketListsMembersByInitial()
	{
		DBUnionData mine = Mine();
		Member(mine);
		foreach (string name in new[] { "张三", "王五", "李四" })
		{
			Member(mine, name);
		}
		int marketClass = ParamConfProxy.instance.GetIntParam("market_class");
		if (BuildingService.instance.getBuildingListByType(marketClass).Count == 0)
		{
			BuildingService.instance.reqGetBuilding(Build(Game.Me, marketClass));
			Game.Until(() => BuildingService.instance.getBuildingListByType(marketClass).Count == 1);
			Game.Hint();
		}
		Game.Plot(BuildingService.instance.getBuildingListByType(marketClass)[0].baseInfo.pos).building.onClick();
		SimpleVList list = Game.View<SimpleVList>("MarketView(Clone)/Mask/List");
		List<string> names = null;
		Game.Until(() => list.dataProvider != null && (names = list.dataProvider.ConvertAll(d => AllianceCreateAndJoinService.instance.getUserSimpleInfoByID(((DBUnionUser)d).user_id).name)).Contains("李四") && !names.Contains("???"));
		Assert.StartsWith("Player", names[0]);
		Assert.Equal(new[] { "李四", "王五", "张三" }, names.GetRange(names.Count - 3, 3));
		Object.Destroy(list.transform.root.gameObject);
		Assert.Empty(Game.Exceptions);
	}

	[Fact]
	public void Job76_AskTheAllianceToHelpATimer()
	{
		DBUnionData mine = Mine();
		Player me = Game.Me;
		const int ACADEMY = 21, TEC = 6030;
		if (BuildingService.instance.getBuildingListByType(ACADEMY).Count == 0)
		{
			BuildingService.instance.reqGetBuilding(Build(me, ACADEMY));
			Game.Until(() => BuildingService.instance.getBuildingListByType(ACADEMY).Count == 1);
			Game.Hint();
		}
		Game.Server.Grant(me.Uin, new Cost { source1 = 5000, source2 = 5000, source3 = 5000, source4 = 5000 });
		// A level-2 stronghold's upgrade, longer than the free speed-up, runs beside the research.
		BuildingArea stronghold = Game.Plot(25);
		BuildingBaseInfo keep = BuildingTests.ServerBuilding(stronghold);
		int keepType = keep.type, keepLevel = keep.level;
		lock (Game.Server.World)
		{
			keep.type = 101;
			keep.level = 2;
		}
		BuildingService.instance.reqGetBuilding(stronghold.placeID);
		Game.Until(() => stronghold.building.data.baseInfo.type == 101);
		Game.Hint();
		Game.Server.Grant(me.Uin, new Cost { source1 = 2000, source2 = 2000, source3 = 500, source4 = 200 });
		BuildingService.instance.reqUpdateBuilding(keep.inst, false);
		Game.Until(() => stronghold.building.data.baseInfo.status == (int)BuildingStatus.update);
		// A short research, unless one is on, started as the academy's research button starts it.
		if (!ProgressService.instance.getProgressList().Exists(p => p.type == ProgressType.ReseacheProgress))
		{
			lock (Game.Server.World)
			{
				// A research the game no longer shows (its time up) leaves the world's timers.
				foreach (ProgressInfo old in me.UserData.progress_info.progress_info.FindAll(p => p.type == ProgressType.ReseacheProgress))
				{
					me.EndTimer(old.progress_inst);
				}
			}
			SocketWrapper.Instance.SendData(new CsInfo { cmd = CmdID.ReqReseach, req_reseach = new CmdReqReseach { id = TEC, use_time = 8 } });
		}
		ProgressInfo research = null;
		Game.Until(() => (research = ProgressService.instance.getProgressList().Find(p => p.type == ProgressType.ReseacheProgress)) != null);

		Game.Frames(0.1);
		Game.Plot(BuildingService.instance.getBuildingListByType(ACADEMY)[0].baseInfo.pos).building.onClick();
		AcademyView academy = Game.View<AcademyView>("AcademyView(Clone)");
		Game.Frames(0.1);
		academy.acc();
		Assert.Equal(LM.getText("com@sentHelpRequire"), Game.Hint());
		UnionHelpInfo help = mine.help_list.Find(h => h.uin == me.Uin && h.type == 2);
		Assert.Equal(research.param, help.id.ToString());
		Assert.True(new TecVO(TecConfProxy.instance.getTecAdvancedVOByID(help.id)).haveSendHelp);
		// While the research's request stands, the stronghold's speed-up asks for its own help.
		BuildingTests.Close(academy.GetComponentInChildren<BuildingHeadView>());
		BuildingHeadView head = BuildingTests.Head(stronghold);
		head.onUpgradeBuild();
		Assert.Equal(LM.getText("com@sentHelpRequire"), Game.Hint());
		Assert.Contains(mine.help_list, h => h.uin == me.Uin && h.type == 3 && h.id == keep.inst);
		// A member's help takes time off the research, which so ends at once.
		ProgressInfo timer = me.FindTimer(research.progress_inst);
		AllianceTests.As(Member(mine).Uin, new CsInfo { cmd = CmdID.ReqUnionSpeed, req_union_speed = new CmdReqUnionSpeed { union_help_inst_list = { new CSUnionSpeedInfo { help_inst = help.inst } } } });
		Assert.True(timer.speedtime > 0);
		Game.Until(() => !ProgressService.instance.getProgressList().Exists(p => p.type == ProgressType.ReseacheProgress), 3);
		// The research ended, its request leaves the list, and the next research may ask again.
		Game.Until(() => !new TecVO(TecConfProxy.instance.getTecAdvancedVOByID(help.id)).haveSendHelp, 3);
		Assert.DoesNotContain(help, mine.help_list);
		// The stronghold's upgrade is stopped and the stronghold goes back to what it was.
		head.onCancelBuild();
		Assert.Equal(LM.getText("com@sureToCancel"), Game.Ok());
		Game.Until(() => stronghold.building.data.baseInfo.status == 0);
		BuildingTests.Close(head);
		lock (Game.Server.World)
		{
			keep.type = keepType;
			keep.level = keepLevel;
		}
		BuildingService.instance.reqGetBuilding(stronghold.placeID);
		Game.Until(() => stronghold.building.data.baseInfo.type == keepType);
		Assert.Empty(Game.Exceptions);
	}

	[Fact]
	public void Job77_HelpMembersTimers()
	{
		DBUnionData mine = Mine();
		Player builder = Member(mine);
		Player scholar = Member(mine);
		int waiting = AllianceHelpService.instance.needHelpNumWithoutSelf;
		// The builder upgrades its logging camp (inst 2, on plot 1) and the scholar researches.
		ProgressInfo upgrade, research;
		lock (Game.Server.World)
		{
			upgrade = builder.StartTimer(ProgressType.BuildProgress, 3600, "1", null);
			research = scholar.StartTimer(ProgressType.ReseacheProgress, 3600, "1990", null);
		}
		AllianceTests.As(builder.Uin, new CsInfo { cmd = CmdID.ReqUnionNeedSpeed, req_union_need_speed = new CmdReqUnionNeedSpeed { type = 3, id = 2 } });
		AllianceTests.As(scholar.Uin, new CsInfo { cmd = CmdID.ReqUnionNeedSpeed, req_union_need_speed = new CmdReqUnionNeedSpeed { type = 2, id = 1990 } });
		Game.Until(() => AllianceHelpService.instance.needHelpNumWithoutSelf == waiting + 2);

		Main().OnHelpBtnClick();
		AllianceHelpView help = Game.View<AllianceHelpView>("AllianceHelpView(Clone)");
		Game.Until(() => HelpRow(help, builder) != null && HelpRow(help, scholar) != null);
		AllianceHelpRender first = HelpRow(help, builder);
		Game.Until(() => first.GetTText("nameTxt").text == builder.BaseInfo.user_name);
		Assert.Equal("0/5", first.GetTText("numTxt").text);
		first.help();
		Assert.Equal(LM.getText("com@helpSucess"), Game.Hint());
		Game.Until(() => HelpRow(help, builder) == null && HelpRow(help, scholar) != null);
		Assert.Contains(Game.Me.Uin, mine.help_list.Find(h => h.uin == builder.Uin).uin_list);
		Assert.Equal(60, upgrade.speedtime);

		help.helpAll();
		Assert.Equal(LM.getText("com@helpSucess"), Game.Hint());
		Game.Until(() => HelpRow(help, scholar) == null);
		Assert.Contains(Game.Me.Uin, mine.help_list.Find(h => h.uin == scholar.Uin).uin_list);
		Assert.Equal(60, research.speedtime);
		Assert.False(help.GetTButton("bottom/helpAllBtn").interactable);
		Assert.Empty(Game.Exceptions);
	}

	[Fact]
	public void Job81_PostOnAndReadTheMessageBoard()
	{
		DBUnionData mine = Mine();
		Player visitor = Game.Server.World.CreatePlayer("visitor" + Game.Server.World.Players.Count, "", 0);
		Game.Server.World.AddComment(mine, visitor, null, "Hello neighbours");
		int count = Game.Server.World.Comments(mine).Count;

		Main().OnReviewBtnClick();
		AllianceReviewView board = Game.View<AllianceReviewView>("AllianceReviewView(Clone)");
		SimpleVList list = board.GetTUI<SimpleVList>("Panel/Mask/List");
		Game.Until(() => list.getRender(count - 1) != null);
		Game.Frames(0.1);
		ARender last = list.getRender(count - 1).GetComponent<ARender>();
		Assert.Equal(visitor.BaseInfo.user_name, last.GetTText("Text_Name").text);
		Assert.Equal("Hello neighbours", last.GetTText("Text_Desc").text);

		board.OnReviewBtnClick();
		AllianceReviewSendView send = Game.View<AllianceReviewSendView>("AllianceReviewSendView(Clone)");
		Game.Fill(send, "Panel/InputField", "Welcome, all");
		send.OnTextChange();
		Assert.Equal("12/150", send.GetTText("Panel/Text").text);
		send.OnReviewBtnClick();
		Game.Until(() => list.getRender(count) != null);
		Game.Frames(0.1);
		ARender mineRow = list.getRender(0).GetComponent<ARender>();
		Assert.Equal("(" + mine.union_nick + ")" + mine.union_name, mineRow.GetTText("Text_Name").text);
		Assert.Equal("Welcome, all", mineRow.GetTText("Text_Desc").text);
		UnionSpeakInfo said = Game.Server.World.Comments(mine)[count];
		Assert.Equal(Game.Me.Uin, said.user_id);
		Assert.Equal("Welcome, all", said.desc);
		Assert.Empty(Game.Exceptions);
	}

	[Fact]
	public void Job83_MuteAPlayerAndAnAllianceInChat()
	{
		DBUnionData mine = Mine();
		Player loud = Game.Server.World.CreatePlayer("loud" + Game.Server.World.Players.Count, "", 0);
		DBUnionData rowdy = Game.Server.World.CreateAlliance(loud, "Rowdy" + loud.Uin, "R" + (loud.Uin % 100).ToString("00"));

		// Nothing in the game opens this window: it is made the way its own create() makes it.
		AllianceBanView ban = AllianceBanView.create();
		Game.Frames(0.1);
		InputField input = ban.GetTInputField("search/InputField");
		input.text = "ab";
		ban.checkInput();
		Assert.False(ban.GetTButton("search/Button").interactable);
		input.text = loud.BaseInfo.user_name;
		ban.checkInput();
		Assert.True(ban.GetTButton("search/Button").interactable);
		ban.search();
		SimpleVList list = ban.GetTUI<SimpleVList>("mask/list");
		Game.Until(() => list.getRender(0) != null);
		Game.Frames(0.1);
		BanUserRender row = list.getRender(0).GetComponent<BanUserRender>();
		Assert.Equal(loud.BaseInfo.user_name, row.GetTText("nameTxt").text);
		Assert.Equal(LM.getText("com@ban"), row.GetTText("banBtn/Text").text);
		row.ban();

		Game.Until(() => LoginService.Instance.loginInfo.union_data.refuse_member.Contains(loud.Uin));
		Assert.Contains(loud.Uin, mine.refuse_member);
		Game.Until(() => list.getRender(0) == null);

		ban.transform.Find("SimpleTab").GetComponent<SimpleTab>().onBtnClick(1);
		Game.Frames(0.1);
		input.text = rowdy.union_name;
		ban.search();
		Game.Until(() => list.getRender(0) != null);
		Game.Frames(0.1);
		BanAllianceRender alliance = list.getRender(0).GetComponent<BanAllianceRender>();
		Assert.Equal(rowdy.union_name, alliance.GetTText("nameTxt").text);
		alliance.ban();
		Game.Until(() => LoginService.Instance.loginInfo.union_data.refuse_union.Contains(rowdy.union_id));
		Assert.Contains(rowdy.union_id, mine.refuse_union);
		Game.Until(() => list.getRender(0) == null);
		Assert.Empty(Game.Exceptions);
	}

	[Fact]
	public void Job84_MailAllMembers()
	{
		DBUnionData mine = Mine();
		Player member = Member(mine);
		int mails = member.Mails.Count;

		Main().OnSendALLBtnClick();
		SendMailView view = Game.View<SendMailView>("SendMailView(Clone)");
		SendMailPanel panel = view.GetTUI<SendMailPanel>("SendMailPanel");
		Game.Frames(0.1);
		Game.Fill(panel, "Panel_Title/InputField", "Rally");
		Game.Fill(panel, "Panel_Message/Panel_Message/InputField", "Meet at the gate");
		panel.OnSendBtnClick();
		Game.Until(() => view == null);
		Assert.Equal(mails + 1, member.Mails.Count);
		Mail got = member.Mails[mails];
		Assert.Equal(Game.Me.Uin, got.Info.from_uin);
		Assert.Equal(new[] { "Rally", "Meet at the gate" }, got.Info.param);
		Assert.Empty(Game.Exceptions);
	}

	[Fact]
	public void Job85_ReadTheMemberList()
	{
		DBUnionData mine = Mine();
		Player member = Member(mine);
		AllianceMainView main = Main();
		Game.Frames(0.1);
		Assert.Equal(mine.user_list.Count.ToString(), main.GetTText("Panel/Panel_Info/Text_MemberNum").text);

		main.OnMemberBtnClick();
		Text name = Row(member).GetTText("Text_Name");
		Game.Until(() => name.text == member.BaseInfo.user_name);
		ARender rank = Row(member).transform.parent.GetComponentInParent<AllianceMemberViewRender>();
		Assert.Equal(LM.getText("AllianceAuthorityChangeView@Text_" + World.MEMBER_LEVEL), rank.GetTText("Panel_Head/Text").text);
		Assert.False(Row(Game.Server.World.FindPlayer(LoginService.Instance.userID)).transform.Find("Button").gameObject.activeSelf);
		Assert.True(Row(member).transform.Find("Button").gameObject.activeSelf);
		Assert.Empty(Game.Exceptions);
	}

	// The row of the help window that asks for the player's help, null if none.
	static AllianceHelpRender HelpRow(AllianceHelpView help, Player p)
	{
		return System.Array.Find(help.transform.Find("mask/list").GetComponentsInChildren<AllianceHelpRender>(), r => r.data != null && ((UnionHelpInfo)r.data).uin == p.Uin);
	}

	// Moves resource slider i of the send window to value, as the player drags it.
	static void Slide(AllianceResourceHelpSelectView send, int i, float value)
	{
		send.GetTUI<Slider>("Panel/Panel_ResSelect" + (i + 1) + "/Slider").value = value;
		send.OnResourceSliderChange(i);
	}

	// Puts a building of class buildClass (level 1) into the player's city in the server's world
	// on a free plot inside the walls; returns the plot.
	static int Build(Player p, int buildClass)
	{
		lock (Game.Server.World)
		{
			DBBuilding city = p.UserData.building_info;
			BuildingBaseInfo b = new BuildingBaseInfo();
			b.inst = ++city.base_inst;
			b.type = buildClass;
			b.level = 1;
			b.pos = 26;
			while (city.building_list.Exists(i => i.pos == b.pos))
			{
				b.pos++;
			}
			city.building_list.Add(b);
			return b.pos;
		}
	}

	[Fact]
	public void Job78_OpenOrClearAllianceGiftBoxes()
	{
		DBUnionData mine = Mine();
		Player me = Game.Me;
		ulong food = me.BaseInfo.source1;
		ulong wood = me.BaseInfo.source2;
		DBUnionGift box = Game.Server.World.GiveAllianceGift(mine, 2,
			new AwardInfo { type = AwardType.AWARD_SOURCE, id = 1, param = 1000 }, new AwardInfo { type = AwardType.AWARD_SOURCE, id = 2, param = 500 });
		AllianceGiftVO kind = AllianceGiftConfProxy.GetInstance.GetAllianceGiftVOByID(2);
		Assert.Equal(LM.getText("com@AddUnionGift") + kind.strName, Game.Hint());

		Main().OnGiftBtnClick();
		AllianceGiftView gifts = Game.View<AllianceGiftView>("AllianceGiftView(Clone)");
		SimpleVList list = gifts.GetTUI<SimpleVList>("Mask/List");
		Game.Until(() => list.getRender(0) != null && list.getRender(0).GetComponent<AllianceGiftRender>().GetTText("Text_Name").text != "");
		AllianceGiftRender row = list.getRender(0).GetComponent<AllianceGiftRender>();
		Assert.False(gifts.GetTGameObject("Mask/Panel_Load").activeSelf);
		Assert.Equal(LM.getText(kind.strName), row.GetTText("Text_Name").text);
		Assert.True(row.GetTGameObject("Button_Open").activeSelf);
		row.OnButtonClick();

		string awards = new AwardVO(new AwardInfo { type = AwardType.AWARD_SOURCE, id = 1, param = 1000 }).awardDesc + "," + new AwardVO(new AwardInfo { type = AwardType.AWARD_SOURCE, id = 2, param = 500 }).awardDesc;
		Assert.Equal(LM.getText("com@GetUnionGiftSuccess") + awards, Game.Hint());
		Assert.Equal(food + 1000, me.BaseInfo.source1);
		Assert.Equal(wood + 500, me.BaseInfo.source2);
		Assert.Contains(box.inst_id, me.UserData.union_user_info.union_gift);
		Game.Until(() => row.GetTGameObject("Button_Clean").activeSelf && !row.GetTGameObject("Button_Open").activeSelf);
		Assert.Equal(awards, row.GetTText("Text_Desc").text);

		gifts.OnCleanALLBtnClick();
		Game.Until(() => list.dataProvider.Count == 0);
		Assert.Equal(1, Game.Server.World.GiftHistory(me).Find(h => h.inst == box.inst_id).clear_flag);
		Assert.Empty(Game.Exceptions);
	}

	// The saved account (the one that logs in again) has a march out and an army gathering; the
	// status centre shows a row of each kind.
	[Fact]
	public void Job86_ViewMyArmiesInTheStatusCentre()
	{
		Game.Boot();
		CloseAll();
		Player me = Game.Server.World.FindPlayer(Game.User.name);
		ArmyInfo march = new ArmyInfo { show_info = new ArmyShowInfo { id = me.Uin, type = 2, status = 1, begin_time = (int)World.Now, total_time = 3600 } };
		OutArmySourceInfo gather = new OutArmySourceInfo { army_info = new ArmyInfo { show_info = new ArmyShowInfo { id = me.Uin, type = 3, status = 1, begin_time = (int)World.Now, total_time = 3600 } } };
		lock (Game.Server.World)
		{
			march.show_info.inst_id = ++me.UserData.army_info.army_inst;
			gather.army_info.show_info.inst_id = ++me.UserData.army_info.army_inst;
			march.show_info.from = gather.army_info.show_info.from = me.BaseInfo.city_position;
			march.show_info.target = gather.army_info.show_info.target = new Position { x = 5, y = 7 };
			me.UserData.army_info.out_army.Add(march);
			me.UserData.army_info.source_army.Add(gather);
		}
		try
		{
			Reconnect();
			Game.Exceptions.Clear();
			// The status hint (a part of the city's hint column) counts them and opens the centre.
			GameObject hint = (GameObject)Object.Instantiate(Resources.Load<GameObject>("SCBattleHint"));
			hint.SetActive(true);
			Game.Until(() => hint.GetTText("SCBattleArmyBtn/Text").text == "2");
			hint.GetComponent<SCBattleHint>().goSCBattleArmyView();
			Object.Destroy(hint);
			SCBattleView view = Game.View<SCBattleView>("SCBattleView(Clone)");
			Game.Until(() => view.GetComponentsInChildren<SCBattleArmyRender>().Length == 1 && view.GetComponentsInChildren<SCBattleSourceRender>().Length == 1);
			Game.Frames(0.1);
			Assert.Equal(LM.getText("com@posNameTxt", PositionUtil.getStr(gather.army_info.show_info.target)), view.GetComponentInChildren<SCBattleSourceRender>().GetTText("txt").text);
			Assert.Empty(Game.Exceptions);
			Object.Destroy(view.gameObject);
		}
		finally
		{
			lock (Game.Server.World)
			{
				me.UserData.army_info.out_army.Remove(march);
				me.UserData.army_info.source_army.Remove(gather);
			}
			Reconnect();
		}
	}

	// The game's connection dropped: it logs in again (as the saved account) and reads its city anew.
	static void Reconnect()
	{
		CloseAll();
		Game.Until(ChatConnected);
		Game.Server.Drop(LoginService.Instance.userID);
		Game.Until(() => Application.loadedLevelName == "ReconnectingScene");
		Game.Until(() => Application.loadedLevelName == "BuildingScene" && Game.CityBuilt() && ChatConnected(), 30);
		Game.Frames(0.5);
	}

	static bool ChatConnected()
	{
		GameObject chat = GameObject.Find("SocketWrapperChat");
		return chat != null && chat.GetComponent<SocketWrapper>().isConnected;
	}

	// The guest's alliance as the world holds it: the one it is in, else a new one of its own made
	// through the game's create request (#63). Closes the windows of earlier tests.
	DBUnionData Mine()
	{
		Game.Boot();
		Game.Exceptions.Clear();
		CloseAll();
		if (LoginService.Instance.loginInfo.union_data == null)
		{
			int n = Game.Server.World.Players.Count;
			bool first = !LoginService.Instance.haveUnionBefore;
			_made = true;
			AllianceCreateAndJoinService.instance.reqCreateAlliance("Bears" + n, "B" + (n % 100).ToString("00"), 0, 1, "");
			Game.Ok();
			if (first)
			{
				Game.Hint();
			}
			CloseAll();
		}
		return Game.Server.World.FindAlliance(Game.Me.UnionId);
	}

	// A new player joins the alliance through its own session (the alliance made free to join for
	// it); the guest hears of it as the game does.
	static Player Member(DBUnionData union, string name = null)
	{
		Player p = Game.Server.World.CreatePlayer("ally" + Game.Server.World.Players.Count, "", 0);
		p.BaseInfo.user_name = name ?? p.BaseInfo.user_name;
		int open = union.open_flag;
		union.open_flag = 1;
		AllianceTests.As(p.Uin, new CsInfo { cmd = CmdID.ReqJoinUnion, req_join_union = new CmdReqJoinUnion { union_id = union.union_id } });
		union.open_flag = open;
		Game.Until(() => AllianceCreateAndJoinService.instance.getIsAllianceMember(p.Uin));
		return p;
	}

	// The alliance's main window, opened by the alliance button of the bottom menu.
	static AllianceMainView Main()
	{
		GameObject.Find("BottomMenuView").GetComponent<BottomMenuView>().onAlliance();
		return Game.View<AllianceMainView>("AllianceMainView(Clone)");
	}

	// The window sending resources to the member, opened from the main window's member list.
	static AllianceResourceHelpSelectView Send(Player member)
	{
		Main().OnResourceHelpBtnClick();
		AllianceResourceHelpViewSubRender row = null;
		AllianceResourceHelpView members = Game.View<AllianceResourceHelpView>("AllianceResourceHelpView(Clone)");
		Game.Until(() => (row = System.Array.Find(members.GetComponentsInChildren<AllianceResourceHelpViewSubRender>(), r => r.data != null && ((DBUnionUser)r.data).user_id == member.Uin)) != null);
		row.OnHelpBtnClick();
		AllianceResourceHelpSelectView send = Game.View<AllianceResourceHelpSelectView>("AllianceResourceHelpSelectView(Clone)");
		Game.Frames(0.1);
		return send;
	}

	// The player's row in the member window (opened from the main window if not open).
	static ARender Row(Player p)
	{
		if (GameObject.Find("AllianceMemberView(Clone)") == null)
		{
			Main().OnMemberBtnClick();
		}
		SimpleVList levels = Game.View<AllianceMemberView>("AllianceMemberView(Clone)").GetTUI<SimpleVList>("Panel/Mask/List");
		AllianceMemberViewSubRender row = null;
		Game.Until(() => (row = System.Array.Find(levels.GetComponentsInChildren<AllianceMemberViewSubRender>(), r => r.data != null && ((DBUnionUser)r.data).user_id == p.Uin)) != null);
		return row;
	}

	// The windows of these jobs, closed one by one before a test opens its own.
	static readonly string[] WINDOWS = { "AllianceMainView", "AllianceMemberView", "AllianceMemberSelectView",
		"AllianceMemberGiftView", "AllianceResourceHelpView", "AllianceResourceHelpSelectView", "AllianceHelpView",
		"AllianceReviewView", "AllianceReviewSendView", "AllianceGiftView", "AllianceBanView", "SendMailView", "AcademyView", "Alert", "GameHint" };

	static void CloseAll()
	{
		AllianceTests.CloseAll(WINDOWS);
	}
}
