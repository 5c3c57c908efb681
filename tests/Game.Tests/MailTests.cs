using System.Linq;
using System.Collections.Generic;
using data;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The mail jobs (#108-#111 of notes/JOBS.md): browse the mailbox, open mails and reports, write
/// and reply, mark read, save and delete. Mails from other players and reports are filed by the
/// server's world, as its fights and players do.
/// </summary>
public class MailTests
{
	// Each box lists its newest mails first, 5 at a time; load more shows the older ones.
	[Fact]
	public void Job108_BrowseTheMailboxByCategory()
	{
		Game.Boot();
		Player friend = Friend("mailfriend108");
		Clear();
		for (int i = 1; i <= 7; i++)
		{
			Game.Server.World.FileReport(Game.Me.Uin, 11, new MailDesc { type = 1 }, "Camp " + i).Info.create_time -= (uint)(10 - i);
		}
		Game.Server.World.SendMail(friend.Uin, Game.Me.Uin, "hello", "see you at the camp");

		MailView view = OpenMail();
		Assert.Equal(new[] { "hello" }, Titles(view));
		Assert.Equal(friend.BaseInfo.user_name, Row(view, 0).GetTText("Text_Form").text);
		Assert.Equal("see you at the camp", Row(view, 0).GetTText("Text_Desc").text);

		view.GetTUI<SimpleTab>("Panel/Panel_Read/Panel_Tab").onBtnClick(1);
		Game.Until(() => Titles(view).Count == 5);
		Assert.Equal("Attack on Camp 7 suc...", Titles(view)[0]);
		Assert.Equal("Attack on Camp 3 suc...", Titles(view)[4]);
		Button more = view.GetTButton("Panel/Panel_Read/Panel/Mask/List/Button");
		Assert.True(more.gameObject.activeSelf);
		view.OnLoadMoreBtnClick();
		Game.Until(() => Titles(view).Count == 7);
		Assert.Equal("Attack on Camp 1 suc...", Titles(view)[6]);
		Assert.False(more.gameObject.activeSelf);
		Close(view);
	}

	// Spy, gathering and monster reports open with their parts (a spy report counts a rally in the
	// city the way the rally's own part says). A missile report opens from the
	// reports box with both sides' places; its next button steps to the older battle report, where
	// a tap on the defender's card goes to that place on the world map, as the missile report's
	// go-to does to the attacker's.
	[Fact]
	public void Job109_OpenReportsAndGoToTheirCoordinates()
	{
		Game.Boot();
		Clear();
		Position home = Game.Me.BaseInfo.city_position;
		Position camp = new Position { k = home.k, x = 120, y = 80 };
		FightData fight = new FightData { win_flag = 3, fight_pos = camp };
		fight.attack_result = new FightResult { pos = home, name = Game.Me.BaseInfo.user_name };
		fight.attack_result.user_result.Add(new UserArmyResult { uin = Game.Me.Uin });
		fight.defence_result = new FightResult { pos = camp, name = "Camp" };
		Game.Server.World.FileReport(Game.Me.Uin, 11, new MailDesc { type = 1, fight_data = fight }, "Camp").Info.create_time -= 5;
		MissileFightData missile = new MissileFightData { fight_pos = camp };
		missile.attack_result = new MissileResult { id = Game.Me.Uin, pos = home, name = Game.Me.BaseInfo.user_name, union_nick = string.Empty };
		missile.defence_result = new MissileResult { pos = camp, name = "Camp", union_nick = string.Empty };
		Game.Server.World.FileReport(Game.Me.Uin, 43, new MailDesc { type = 2, missile_fight_result = missile });
		ScoutInfo scout = new ScoutInfo { type = 1, sourceinfo = new ScoutSourceInfo { source1 = 1200 }, army_info = new ScoutArmyInfo(), coll_army_info = new ScoutReinforceUserInfo { total = 250, dis_type = 4 },
			user_info = new ScoutReinforceUserInfo(), building_info = new ScoutBuildingInfo(), hero_info = new ScoutHeroInfo(), defence_info = new ScoutDefenceInfo() };
		// The city has a rally of 250 troops in it and no reinforcements; the rally's counts are exact (dis_type 4).
		ScoutReinforceArmyInfo rally = new ScoutReinforceArmyInfo { user_id = 1, army_total = 250 };
		rally.army_info.Add(new ScoutArmy { army_type = 1, army_desc = new ArmyDesc { soldier_type = 1, soldier_num = 250 } });
		scout.coll_army_info.rein_army_info.Add(rally);
		// The scout saw a buff of the city (funclist_c 1) and none of its buildings.
		scout.func_info.Add(new ScoutArmyFuncInfo { func_id = 1 });
		Game.Server.World.FileReport(Game.Me.Uin, 22, new MailDesc { type = 3, scout_info = scout }, "Camp").Info.create_time -= 8;
		Game.Server.World.FileReport(Game.Me.Uin, 42, new MailDesc { type = 3, gather_info = new GatherInfo { source = 1000, param = 1 } }, "1000", "1:120:80").Info.create_time -= 7;
		Game.Server.World.FileReport(Game.Me.Uin, 50, new MailDesc { type = 3 }, "1", "Bandit Camp").Info.create_time -= 6;

		MailView view = OpenMail();
		view.GetTUI<SimpleTab>("Panel/Panel_Read/Panel_Tab").onBtnClick(1);
		Game.Until(() => Titles(view).Count == 5);
		CommonReportView spy = Report(view, 4);
		Game.Until(() => spy.GetTText("mask/list/imgContentPanel/titlePanel/Text").text == LM.getText("com@spyonSuccess"));
		Game.Until(() => Amount(spy) == "1200");
		Assert.Equal("250", spy.GetTText("mask/list/battlePanel/rallyList/title/rightTxt").text);
		Assert.Equal(new[] { LM.getText("com@BattleUnitType1"), "250" }, (string[])spy.GetTUI<SimpleVList>("mask/list/battlePanel/rallyList").dataProvider[0]);
		Assert.Equal(new[] { "Troop attack +", string.Empty }, (string[])spy.GetTUI<SimpleVList>("mask/list/battlePanel/buffList").dataProvider.Single());
		Assert.Equal("Gathered at 1:120:80...", Row(view, 3).GetTText("Text_Desc").text);
		CommonReportView gather = Report(view, 3);
		Game.Until(() => gather.GetTText("mask/list/imgContentPanel/titlePanel/Text").text == "Gathered at 1:120:80.");
		Game.Until(() => Amount(gather) == "1000");
		Assert.Equal("Monster slain: Bandi...", Titles(view)[2]);
		CommonReportView monster = Report(view, 2);
		Game.Until(() => monster.GetTText("titlePanel/Text_2").text == "Monster slain: Bandit Camp");
		Assert.Equal("Your troops slew Bandit Camp.", monster.GetTText("mask/list/imgContentPanel/txtPanel/Text").text);
		monster.onBack();
		Row(view, 0).onClickRender();
		MissileReportView strike = Game.View<MissileReportView>("MissileReportView(Clone)");
		Game.Until(() => strike.GetTText("titlePanel/Text_2").text == "Missile strike succeeded");
		Assert.Equal("<K: " + camp.k + " ; X: 120 ; Y: 80>", strike.GetTText("mask/list/players/defenceer/player/posTxt").text);

		strike.OnNextBtnClick();
		BattleResultView report = Game.View<BattleResultView>("BattleResultView(Clone)");
		Game.Until(() => report.GetTText("titlePanel/Text_2").text == "Attack on Camp succeeded");
		Game.Until(() => strike == null);
		BattleReportView battle = report.GetTUI<BattleReportView>("BattleReportView");
		Game.Until(() => battle.gameObject.activeSelf);
		Game.Frames(0.1);
		battle.onClickCity(new GameObject("p2"));
		OnTheMapAt(camp);

		view = OpenMail();
		view.GetTUI<SimpleTab>("Panel/Panel_Read/Panel_Tab").onBtnClick(1);
		Game.Until(() => Titles(view).Count == 5);
		Row(view, 0).onClickRender();
		Game.View<MissileReportView>("MissileReportView(Clone)").goToPos(1);
		OnTheMapAt(home);
		// The world map's ground tiles have no sprites yet (the world area's part): their
		// exceptions are not this job's.
		Game.Exceptions.RemoveAll(e => e.Contains("BattleObjectBg.refreshView"));
	}

	// A mail is opened from the inbox and answered; a mail with nobody to send to, or with no
	// words, is not sent. The place the mail carries takes the player there on the world map.
	[Fact]
	public void Job110_WriteAndReply()
	{
		Game.Boot();
		Player friend = Friend("mailfriend110");
		Clear();
		MailView view = OpenMail();
		view.GetTUI<SimpleTab>("Panel/Panel_Type").onBtnClick(1);
		Game.Frames(0.1);
		SendMailPanel blank = view.GetTUI<SendMailPanel>("Panel/Panel_Send");
		Game.Fill(blank, "Panel_Message/Panel_Message/InputField", "to nobody");
		blank.OnSendBtnClick();
		Assert.Equal(LM.getText("com@MailInvalidateUser"), Game.Ok());
		Close(view);

		// A place the player has bookmarked goes with the reply: the game learns its bookmarks at login.
		Position camp = new Position { k = 1, x = 120, y = 130 };
		lock (Game.Server.World)
		{
			Game.Me.UserData.bookmark_info.bookmark_info_list.RemoveAll(b => b.position.x == camp.x && b.position.y == camp.y);
			Game.Me.UserData.bookmark_info.bookmark_info_list.Add(new BookmarkInfo { intst_id = 110, position = camp, title = "camp" });
		}
		Game.Until(() => GameObject.Find("SocketWrapperChat") != null && GameObject.Find("SocketWrapperChat").GetComponent<SocketWrapper>().isConnected);
		Game.Server.Drop(LoginService.Instance.userID);
		Game.Until(() => Application.loadedLevelName == "ReconnectingScene");
		Game.Until(() => Application.loadedLevelName == "BuildingScene" && Game.CityBuilt(), 30);
		Game.Frames(0.5);
		Game.Server.World.SendMail(friend.Uin, Game.Me.Uin, "hello", "see you at the camp").Info.bookmark_info.Add(new BookmarkInfo { position = camp, title = "camp" });
		view = OpenMail();
		Row(view, 0).onClickRender();
		MailMessageView mail = Game.View<MailMessageView>("MailMessageView(Clone)");
		mail.OnReplyBtnClick();
		SendMailView reply = Game.View<SendMailView>("SendMailView(Clone)");
		SendMailPanel panel = reply.GetTUI<SendMailPanel>("SendMailPanel");
		Assert.Equal(friend.BaseInfo.user_name, panel.GetTText("Panel_To/Panel_ShowName/MailNameRender/Text").text);
		panel.OnSendBtnClick();
		Assert.Equal(LM.getText("com@MailInvalidateMessage"), Game.Ok());
		Game.Fill(panel, "Panel_Message/Panel_Message/InputField", "on my way");
		panel.OnSendPositionBtnClick();
		SimpleVList places = Game.View<MailPositionSelectView>("MailPositionSelectView(Clone)").GetTUI<SimpleVList>("Mask/List");
		MailPositionSelectRender place = null;
		Game.Until(() => (place = places.GetComponentsInChildren<MailPositionSelectRender>().FirstOrDefault(r => ((MapMarkVO)r.data).id == 110)) != null);
		place.OnToggleChanged();
		Object.Destroy(places.transform.root.gameObject);
		panel.OnSendBtnClick();
		Game.Until(() => reply == null);
		Mail sent = friend.Mails[friend.Mails.Count - 1];
		Assert.Equal(Game.Me.Uin, sent.Info.from_uin);
		Assert.Equal(new[] { LM.getText("com@ReplyTitle") + "hello", "on my way" }, sent.Info.param);
		Assert.Equal(camp.x, sent.Info.bookmark_info.Single().position.x);
		mail.GetTUI<SimpleVList>("Panel/Mask/List/Panel_Position").getRender(0).GetComponent<MailPositionRender>().OnPositionClick();
		OnTheMapAt(camp);
		Game.Exceptions.RemoveAll(e => e.Contains("BattleObjectBg.refreshView"));
	}

	// Two mails chosen are marked read (the inbox badge counts the one left), one is saved (the
	// saved box lists it), one opened is deleted.
	[Fact]
	public void Job111_MarkReadSaveDelete()
	{
		Game.Boot();
		Player friend = Friend("mailfriend111");
		Clear();
		for (int i = 1; i <= 3; i++)
		{
			Game.Server.World.SendMail(friend.Uin, Game.Me.Uin, "news " + i, "words " + i).Info.create_time -= (uint)(10 - i);
		}
		MailView view = OpenMail();
		Assert.Equal(new[] { "news 3", "news 2", "news 1" }, Titles(view));
		Row(view, 0).OnToggleChanged();
		Row(view, 1).OnToggleChanged();
		Game.Frames(0.1);
		Assert.True(view.GetTGameObject("Panel/Panel_Read/Panel/Panel_Bottom").activeSelf);
		Assert.Equal("(2)", view.GetTText("Panel/Panel_Read/Panel/Panel_Bottom/Button_Read/Text").text);
		view.OnReadBtnClick();
		NumPanel unread = view.GetTUI<NumPanel>("Panel/Panel_Read/Panel_Tab/Button_InBox/Panel_Num");
		Game.Until(() => unread.gameObject.activeSelf && unread.GetTText("Text").text == "1");
		Assert.Equal(new[] { 0, 1, 1 }, Game.Me.Mails.ConvertAll(m => m.Info.read_flag));
		Assert.True(((MailVO)Row(view, 1).data).bIsReaded);
		Assert.False(((MailVO)Row(view, 2).data).bIsReaded);

		Row(view, 2).OnSaveBtnClick();
		Game.Until(() => ((MailVO)Row(view, 2).data).bIsSaved);
		Assert.Equal(1, Game.Me.Mails[0].Info.save_flag);
		view.GetTUI<SimpleTab>("Panel/Panel_Read/Panel_Tab").onBtnClick(2);
		Game.Until(() => Titles(view).Count == 1 && Titles(view)[0] == "news 1");

		view.GetTUI<SimpleTab>("Panel/Panel_Read/Panel_Tab").onBtnClick(0);
		Game.Until(() => Titles(view).Count == 3);
		Row(view, 0).onClickRender();
		Game.View<MailMessageView>("MailMessageView(Clone)").OnDeleteBtnClick();
		Game.Until(() => Titles(view).Count == 2);
		Assert.Equal(new[] { "news 2", "news 1" }, Titles(view));
		Assert.Equal(new[] { "news 1", "news 2" }, Game.Me.Mails.ConvertAll(m => m.Info.param[0]));
		Close(view);
	}

	// All the mails of the inbox, chosen with the choose-all toggle, are marked read.
	[Fact]
	public void Job111_MarkAllRead()
	{
		Game.Boot();
		Player friend = Friend("mailfriend111");
		Clear();
		for (int i = 1; i <= 3; i++)
		{
			Game.Server.World.SendMail(friend.Uin, Game.Me.Uin, "news " + i, "words " + i);
		}
		MailView view = OpenMail();
		Row(view, 0).OnToggleChanged();
		Game.Frames(0.1);
		view.OnToggleChange();
		Game.Frames(0.1);
		Assert.Equal("(3)", view.GetTText("Panel/Panel_Read/Panel/Panel_Bottom/Button_Read/Text").text);
		Button read = view.GetTButton("Panel/Panel_Read/Panel/Panel_Bottom/Button_Read");
		view.OnReadBtnClick();
		Game.Until(() => read.interactable);
		Assert.Equal(new[] { 1, 1, 1 }, Game.Me.Mails.ConvertAll(m => m.Info.read_flag));
		Close(view);
	}

	// A player of the world other than the one logged in, made by the world.
	internal static Player Friend(string name)
	{
		return Game.Server.World.FindPlayer(name) ?? Game.Server.World.CreatePlayer(name, string.Empty, 0);
	}

	// Empties the player's mailbox on the server, as if every mail had been deleted.
	static void Clear()
	{
		lock (Game.Server.World)
		{
			Game.Me.Mails.Clear();
			Game.Me.CountMail();
		}
	}

	// Opens the mailbox from the bottom menu's mail button, on its inbox, once the list has come.
	static MailView OpenMail()
	{
		Game.Until(() => GameObject.Find("MailView(Clone)") == null);
		BottomMenuView.instance.OnMail();
		MailView view = Game.View<MailView>("MailView(Clone)");
		Game.Until(() => !view.GetTGameObject("Panel/Panel_Read/Panel/Mask/LoadingPanel").activeSelf);
		Game.Frames(0.1);
		return view;
	}

	static void Close(MailView view)
	{
		Object.Destroy(view.gameObject);
		Game.Frames(0.1);
	}

	static List<MailRender> Rows(MailView view)
	{
		SimpleVList list = view.GetTUI<SimpleVList>("Panel/Panel_Read/Panel/Mask/List");
		List<MailRender> rows = new List<MailRender>();
		for (int i = 0; i < list.getRenderNum(); i++)
		{
			rows.Add(list.getRender(i).GetComponent<MailRender>());
		}
		return rows;
	}

	static MailRender Row(MailView view, int i)
	{
		return Rows(view)[i];
	}

	// The world map opens on the place a go-to names; the player then goes home.
	static void OnTheMapAt(Position at)
	{
		Game.Until(() => Application.loadedLevelName == "BattleScene", 30);
		Assert.Equal(at.x, MoveToTile.pos.x);
		Assert.Equal(at.y, MoveToTile.pos.y);
		Game.Frames(0.5);
		BottomMenuView.instance.onHome();
		Game.Until(() => Application.loadedLevelName == "BuildingScene" && Game.CityBuilt(), 30);
	}

	// The amount a report's first resource row shows; null before its cell is made.
	static string Amount(CommonReportView report)
	{
		ResourcePanelRender[] rows = report.GetTUI<SimpleVList>("mask/list/resourcePanel").GetComponentsInChildren<ResourcePanelRender>();
		return rows.Length == 0 ? null : rows[0].GetTText("valueTxt").text;
	}

	// Opens the common report of the row i and closes the report open before it.
	static CommonReportView Report(MailView view, int i)
	{
		CommonReportView open = Object.FindObjectOfType<CommonReportView>();
		if (open != null)
		{
			open.onBack();
			Game.Until(() => open == null);
		}
		Row(view, i).onClickRender();
		return Game.View<CommonReportView>("CommonReportView(Clone)");
	}

	// The titles the mailbox rows show, top first.
	static List<string> Titles(MailView view)
	{
		return Rows(view).ConvertAll(r => r.GetTText("Text_Title").text);
	}

	// A mail to an alliance by its id names that alliance, though the id is set again while the
	// first one's lookup is out.
	[Fact]
	public void Job110_WriteToAnAllianceById()
	{
		Game.Boot();
		World world = Game.Server.World;
		Player a = world.CreatePlayer("mail-alliance-a" + world.Players.Count, "", 0);
		DBUnionData first = world.CreateAlliance(a, "Ravens" + a.Uin, "R" + (a.Uin % 100).ToString("00"));
		Player b = world.CreatePlayer("mail-alliance-b" + world.Players.Count, "", 0);
		DBUnionData second = world.CreateAlliance(b, "Hawks" + b.Uin, "H" + (b.Uin % 100).ToString("00"));
		SendMailView view = SendMailView.Create();
		view.InitViewWithAllianceID(first.union_id);
		view.InitViewWithAllianceID(second.union_id);
		Text name = view.GetTText("SendMailPanel/Panel_To/Panel_ShowName/MailNameRender/Text");
		Game.Until(() => name.text == "(" + second.union_nick + ") " + second.union_name);
		Assert.True(view.GetTUI<MailNameRender>("SendMailPanel/Panel_To/Panel_ShowName/MailNameRender").bIsSatisfy);
		Object.Destroy(view.gameObject);

		// So does a name typed again while the check of the first one is out.
		SendMailView typed = SendMailView.Create();
		typed.InitView();
		SendMailPanel panel = typed.GetTUI<SendMailPanel>("SendMailPanel");
		Game.Fill(panel, "Panel_To/Panel_InPutName/InputField_Name", "nobody" + b.Uin);
		panel.OnNameInputEnd();
		panel.OnEditNameBtnClick();
		Game.Fill(panel, "Panel_To/Panel_InPutName/InputField_Name", b.BaseInfo.user_name);
		panel.OnNameInputEnd();
		MailNameRender to = panel.GetTUI<MailNameRender>("Panel_To/Panel_ShowName/MailNameRender");
		Game.Until(() => to.bIsSatisfy);
		Object.Destroy(typed.gameObject);
		Assert.Empty(Game.Exceptions);
	}
}
