/*
 * Drives the alliance windows of the booted game client against the in-process game server, the
 * way a player does it. Each test starts from Guildless, which leaves any alliance and closes the
 * alliance windows. It then sets up other players and alliances directly in Game.Server.World, or
 * has them send requests through their own socket sessions with As. Next it calls the handler
 * methods that the windows' buttons call, and waits with Game.Until for server replies to reach
 * the views. Finally it checks the client's LoginService copy, the server's DBUnionData, each
 * popup read with Game.Ok or Game.Hint in the order the game shows them, and that Game.Exceptions
 * stayed empty.
 */
using System.Collections.Generic;
using data;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The alliance jobs (#63-#73 of notes/JOBS.md), done as the player does them. Each test first brings
/// the guest out of any alliance through the game's own leave job; other players and their
/// alliances are made through the server's world.
/// </summary>
public class AllianceTests : System.IDisposable
{
	// After each test the guest is out of any alliance again and the alliance windows are closed,
	// as the other areas' tests expect to find it.
	public void Dispose()
	{
		Guildless();
	}

	[Fact]
	public void Job63_CreateAnAlliance()
	{
		Guildless();
		// Read before creating, because only a guest who never had an alliance sees
		// JoinUnionHintView first and gets the 200 cash award checked further down.
		bool first = !LoginService.Instance.haveUnionBefore;
		// Snapshot of the server-side cash, so the award can be awaited on the client as cash +
		// 200.
		int cash = Game.Me.BaseInfo.cash;
		OpenAlliance();
		if (first)
		{
			Game.View<JoinUnionHintView>("JoinUnionHintView(Clone)").onJoin();
		}
		AllianceCreateView create = Game.View<AllianceCreateView>("AllianceCreateAndJoinView(Clone)/AllianceCreateView");
		// Name and tag come from the guest's Uin so they differ between guests; Uin 1234 gives
		// "Wolves1234" and tag "W34".
		string name = "Wolves" + Game.Me.Uin;
		string tag = "W" + (Game.Me.Uin % 100).ToString("00");
		InputField nameInput = create.GetTInputField("mask/Panel/list/namePanel/InputField");
		// A three-letter name must be rejected at once: the name status mark is shown with badImg.
		nameInput.text = "Wol";
		create.onNameEnter();
		Assert.True(create.transform.Find("mask/Panel/list/namePanel/status").gameObject.activeSelf);
		Assert.Equal(create.badImg, create.GetTImage("mask/Panel/list/namePanel/status").sprite);
		// A name containing a space gives the invalid-name popup instead of a status mark.
		nameInput.text = "Wolves pack";
		create.onNameEnter();
		Assert.Equal(LM.getText("com@nameInvalideHint"), Game.Ok());
		nameInput.text = name;
		create.onNameEnter();
		InputField tagInput = create.GetTInputField("mask/Panel/list/nickPanel/InputField");
		// A two-letter tag is rejected with badImg, and the finish button stays disabled while any
		// check fails.
		tagInput.text = "WO";
		create.onNickEnter();
		Assert.Equal(create.badImg, create.GetTImage("mask/Panel/list/nickPanel/status").sprite);
		Assert.False(create.GetTButton("mask/Panel/list/finishPanel/Button").interactable);
		tagInput.text = tag;
		create.onNickEnter();
		Button finish = create.GetTButton("mask/Panel/list/finishPanel/Button");
		// The finish button turns interactable only after both name and tag checks have come back,
		// so the test waits for it rather than asserting it.
		Game.Until(() => finish.interactable);
		Assert.Equal(create.goodImg, create.GetTImage("mask/Panel/list/namePanel/status").sprite);

		create.onChooseIcon();
		ChooseAllianceIconView icons = Game.View<ChooseAllianceIconView>("ChooseAllianceIconView(Clone)");
		// The short wait lets the icon list fill its rows before Pick searches them.
		Game.Frames(0.1);
		// Icon 3 is picked here and is checked later as union_pic 3 on the server record.
		Pick(icons, "mask/list", 3);
		icons.onClose();
		create.onChooseLang();
		ChooseLangView langs = Game.View<ChooseLangView>("ChooseLangView(Clone)");
		Game.Frames(0.1);
		// Language 2 must show the langName2 label in the create window and end up as word 2 on
		// the server.
		Pick(langs, "mask/list", 2);
		langs.onClose();
		Assert.Equal(LM.getText("com@langName2"), create.GetTText("mask/Panel/list/langPanel/Text").text);
		create.done();

		// On a first alliance the award hint comes before the created popup, so it is read first;
		// the client cash then rises by exactly 200.
		if (first)
		{
			Assert.StartsWith(LM.getText("com@awardCash:", 200), Game.Hint());
			Game.Until(() => LoginService.Instance.loginInfo.home_user_data.base_info.cash == cash + 200);
		}
		Assert.Equal(LM.getText("com@createdAlliance", name), Game.Ok());
		// The server record is looked up through the guest's new UnionId, which proves the guest
		// is now tied to the created alliance.
		DBUnionData union = Game.Server.World.FindAlliance(Game.Me.UnionId);
		Assert.Equal(name, union.union_name);
		Assert.Equal(tag, union.union_nick);
		Assert.Equal(3, union.union_pic);
		Assert.Equal(2, union.word);
		Assert.Equal(Game.Me.Uin, union.union_boss);
		// A successful creation closes the create window and opens the main window, whose title is
		// "(tag)name".
		Assert.Null(GameObject.Find("AllianceCreateAndJoinView(Clone)"));
		AllianceMainView main = Game.View<AllianceMainView>("AllianceMainView(Clone)");
		Assert.Equal("(" + tag + ")" + name, main.GetTText("Panel/Panel_Top/Text_Name").text);
		Assert.Empty(Game.Exceptions);
	}

	[Fact]
	public void Job64_FindAlliancesAndViewThem()
	{
		Guildless();
		World world = Game.Server.World;
		// Falcons gets its leader plus one added member, so its row must read "2/100" and its
		// member lists hold one leader and one level-1 member.
		DBUnionData falcons = Alliance("Falcons", "F");
		Player member = world.CreatePlayer("falcon" + falcons.union_id, "", 0);
		world.AddMember(falcons, member);
		// Crows alliances are added until the world holds more than ten alliances, so the search
		// list has more than one page of ten.
		while (world.Alliances.Count <= 10)
		{
			Alliance("Crows", "C");
		}
		// Only alliances of StartingCity.KINGDOM are counted, as those are what the list pages
		// through; 23 of them give (23 + 9) / 10 = 3 pages.
		int count = world.Alliances.FindAll(u => u.union_k == StartingCity.KINGDOM).Count;

		AllianceJoinView find = OpenCreateAndJoin<AllianceJoinView>();
		SimpleVList list = find.GetTUI<SimpleVList>("mask/Panel/list");
		// Waits for a full first page (row 9 present) with its data bound before paging.
		Game.Until(() => list.getRender(9) != null && ((AllianceSearchRender)Row(list, 0)).data != null);
		ChangePageView pages = find.transform.Find("ChangePageView").GetComponent<ChangePageView>();
		Assert.Equal((count + 9) / 10, pages.maxPage);
		// onChange takes the page index from 0, so maxPage - 1 is the last page; with 23 alliances
		// it holds rows 0 to 2 and row 3 is absent.
		pages.onChange(pages.maxPage - 1);
		Game.Until(() => list.getRender(count % 10 == 0 ? 9 : count % 10 - 1) != null && list.getRender(count % 10) == null);

		// The name is lower-cased to check that the search still finds it, and only it.
		find.GetTInputField("search/InputField").text = falcons.union_name.ToLower();
		find.onInput();
		Game.Until(() => list.getRender(0) != null && list.getRender(1) == null);
		AllianceSearchRender row = (AllianceSearchRender)Row(list, 0);
		Game.Frames(0.1);
		Assert.Equal("(" + falcons.union_nick + ")" + falcons.union_name, row.GetTText("nameTxt").text);
		Assert.Equal("2/100", row.GetTText("info/numInfo/txt").text);
		Assert.Equal(LM.getText("com@join"), row.GetTText("btns/joinBtn/Text").text);

		// check opens the details window, whose texts fill in once the server reply arrives, hence
		// the wait for a non-empty title.
		row.check();
		ALDetailsView details = Game.View<ALDetailsView>("ALDetailsView(Clone)");
		Game.Until(() => details.GetTText("Panel/headPanel/txtPanel/Panel_1/Text").text != "");
		Assert.Equal("(" + falcons.union_nick + ")" + falcons.union_name, details.GetTText("Panel/headPanel/txtPanel/Panel_1/Text").text);
		Assert.Equal(world.FindPlayer(falcons.union_boss).BaseInfo.user_name, details.GetTText("Panel/powerPanel/Panel_2/Text_1").text);
		Assert.Equal("2", details.GetTText("Panel/powerPanel/Panel_2/Text_3").text);

		// Tab 2 of the details shows the member list, split into lists by level: the leader in
		// Lv.5List and the added member in Lv.1List.
		details.fourBtn(2);
		GameObject members = GameObject.Find("ALDetailsMenberListView(Clone)");
		SimpleVList leaders = members.transform.Find("mask/totalList/Lv.5List").GetComponent<SimpleVList>();
		SimpleVList ones = members.transform.Find("mask/totalList/Lv.1List").GetComponent<SimpleVList>();
		Game.Until(() => ones.getRender(0) != null);
		Game.Frames(0.1);
		Assert.Equal(world.FindPlayer(falcons.union_boss).BaseInfo.user_name, Row(leaders, 0).GetTText("Panel_1/txtPanel/nameTxt").text);
		Assert.Equal(member.BaseInfo.user_name, Row(ones, 0).GetTText("Panel_1/txtPanel/nameTxt").text);

		// Tab 3 shows the statistics; the second stat of a fresh alliance is 0, and its rank row
		// must parse as a positive number.
		details.fourBtn(3);
		ALSummaryStatsView stats = GameObject.Find("ALSummaryStatsView(Clone)").GetComponent<ALSummaryStatsView>();
		SimpleVList statsList = stats.GetTUI<SimpleVList>("mask/totalList/statsList");
		Game.Until(() => statsList.getRender(1) != null);
		Game.Frames(0.1);
		Assert.Equal(LM.getText("com@statsName02"), Row(statsList, 1).GetTText("left/leftTxt").text);
		Assert.Equal("0", Row(statsList, 1).GetTText("right/rightTxt").text);
		SimpleVList ranks = stats.GetTUI<SimpleVList>("mask/totalList/rankList");
		Game.Until(() => ranks.getRender(0) != null);
		Game.Frames(0.1);
		int rank;
		Assert.True(int.TryParse(Row(ranks, 0).GetTText("right/rightTxt").text, out rank) && rank > 0);
		Assert.Empty(Game.Exceptions);
	}

	[Fact]
	public void Job65_JoinAnAlliance()
	{
		Guildless();
		Player me = Game.Me;
		// These alliances are not made free to join, so a join from the guest becomes an
		// application recorded in join_id_list.
		DBUnionData closed = Alliance("Owls", "O");
		DBUnionData hawks = Alliance("Hawks", "H");
		DBUnionData eagles = Alliance("Eagles", "E");

		AllianceJoinView find = OpenCreateAndJoin<AllianceJoinView>();
		SimpleVList list = find.GetTUI<SimpleVList>("mask/Panel/list");
		find.GetTInputField("search/InputField").text = closed.union_name;
		find.onInput();
		// Waits until the single search row is bound to the Owls alliance before pressing its
		// button.
		Game.Until(() => list.getRender(0) != null && ((UnionSimpleInfo)Row(list, 0).data).union_id == closed.union_id);
		((AllianceSearchRender)Row(list, 0)).join();
		Game.Until(() => closed.join_id_list.Contains(me.Uin));
		Game.Until(() => Row(list, 0).GetTText("btns/joinBtn/Text").text == LM.getText("com@haveSentApplicant"));
		Assert.False(Row(list, 0).GetTButton("btns/joinBtn").interactable);

		// The guest's own page first lists sent applications, where the row's join button acts as
		// revoke; revoking empties both server lists.
		AllianceInviteView mine = Game.View<AllianceInviteView>("AllianceCreateAndJoinView(Clone)/AllianceInviteView");
		SimpleVList sent = mine.GetTUI<SimpleVList>("mask/Panel/list");
		Game.Until(() => sent.getRender(0) != null);
		Game.Frames(0.1);
		Assert.Equal(LM.getText("com@revoke"), Row(sent, 0).GetTText("btns/joinBtn/Text").text);
		((AllianceSearchRender)Row(sent, 0)).join();
		Game.Until(() => mine.transform.Find("noRecord").gameObject.activeSelf);
		Assert.Empty(closed.join_id_list);
		Assert.Empty(me.UserData.union_user_info.join_union);

		// Both leaders invite the guest from their own sessions; the invited tab count and the
		// bottom menu badge must both reach 2.
		As(hawks.union_boss, new CsInfo { cmd = CmdID.ReqInviteUnion, req_invite_union = new CmdReqInviteUnion { invite_uin = me.Uin } });
		As(eagles.union_boss, new CsInfo { cmd = CmdID.ReqInviteUnion, req_invite_union = new CmdReqInviteUnion { invite_uin = me.Uin } });
		mine.GetTUI<SimpleTab>("SimpleTab").onBtnClick(1);
		Game.Until(() => mine.GetTText("SimpleTab/Button_Invited/Panel_Num/Text").text == "2" && BottomMenuView.instance.GetTText("bottomView/btns/unionBtn/aviableNum/Text").text == "2");
		Game.Until(() => sent.getRender(1) != null);
		Game.Frames(0.1);
		// The order of the two invitation rows is not fixed, so the Eagles row is chosen by its
		// data.
		AllianceSearchRender eagle = (AllianceSearchRender)Row(sent, ((UnionSimpleInfo)Row(sent, 0).data).union_id == eagles.union_id ? 0 : 1);
		Assert.Equal(LM.getText("com@decline"), eagle.GetTText("btns/declineBtn/Text").text);
		// Declining removes the guest from the Eagles invite list and leaves one row, the Hawks
		// invitation.
		eagle.cancel();
		Game.Until(() => sent.getRender(1) == null);
		Assert.Empty(eagles.invite_id_list);
		// Read just before accepting, since the extra first-alliance hint follows the joined popup
		// only then.
		bool first = !LoginService.Instance.haveUnionBefore;
		((AllianceSearchRender)Row(sent, 0)).join();
		Assert.Equal(LM.getText("com@joinedAlliance", hawks.union_name), Game.Ok());
		if (first)
		{
			Game.Hint();
		}
		Assert.Equal(hawks.union_id, me.UnionId);
		Assert.NotNull(Game.Server.World.FindMember(hawks, me.Uin));
		Assert.Null(GameObject.Find("AllianceCreateAndJoinView(Clone)"));
		Game.View<AllianceMainView>("AllianceMainView(Clone)");
		// The client's own copy of the alliance must switch to Hawks as well as the server record.
		Assert.Equal(hawks.union_id, LoginService.Instance.loginInfo.union_data.union_id);
		Assert.Empty(Game.Exceptions);
	}

	[Fact]
	public void Job66_RecruitMembers()
	{
		DBUnionData mine = Lead();
		World world = Game.Server.World;
		// Players.Count grows with each created player, so each name gets a different suffix.
		Player invitee = world.CreatePlayer("invitee" + world.Players.Count, "", 0);
		Player applicant = world.CreatePlayer("applicant" + world.Players.Count, "", 0);
		Player refused = world.CreatePlayer("refused" + world.Players.Count, "", 0);
		// Two applications reach the guest's alliance from their own sessions; the wait ensures
		// the client's copy lists both before the windows open.
		As(applicant.Uin, new CsInfo { cmd = CmdID.ReqJoinUnion, req_join_union = new CmdReqJoinUnion { union_id = mine.union_id } });
		As(refused.Uin, new CsInfo { cmd = CmdID.ReqJoinUnion, req_join_union = new CmdReqJoinUnion { union_id = mine.union_id } });
		Game.Until(() => LoginService.Instance.loginInfo.union_data.join_id_list.Count == 2);

		OpenAlliance();
		AllianceMainView main = Game.View<AllianceMainView>("AllianceMainView(Clone)");
		// The applicant count must show on the main window's proposer button and on the bottom
		// menu badge.
		Game.Until(() => main.GetTText("Panel/Panel_Center/Button_Proposer/Panel/Text").text == "2" && BottomMenuView.instance.GetTText("bottomView/btns/unionBtn/aviableNum/Text").text == "2");
		main.OnProposerBtnClick();
		// The search, invited and applicant pages are children of one AllianceManageInviteView
		// window.
		const string WINDOW = "AllianceManageInviteView(Clone)/";
		AllianceSearchUserView search = Game.View<AllianceSearchUserView>(WINDOW + "AllianceSearchUserView");
		SimpleVList found = search.GetTUI<SimpleVList>("mask/list");
		search.GetTInputField("search/InputField").text = invitee.BaseInfo.user_name;
		// checkInput enables the search button once the field holds text.
		search.checkInput();
		Assert.True(search.GetTButton("search/Button").interactable);
		search.search();
		Game.Until(() => found.getRender(0) != null);
		AllianceSearchUserRender row = (AllianceSearchUserRender)Row(found, 0);
		Game.Frames(0.1);
		Assert.Equal(invitee.BaseInfo.user_name, row.GetTText("nameTxt").text);
		// The invitation is kept on both sides on the server: the alliance's invite_id_list and
		// the invitee's invite_union.
		row.onOk();
		Game.Until(() => row.GetTText("btns/okBtn/Text").text == LM.getText("com@haveBennInvited"));
		Assert.Contains(invitee.Uin, mine.invite_id_list);
		Assert.Contains(mine.union_id, invitee.UserData.union_user_info.invite_union);

		AllianceInvitedUserView invited = Game.View<AllianceInvitedUserView>(WINDOW + "AllianceInvitedUserView");
		SimpleVList sent = invited.GetTUI<SimpleVList>("mask/list");
		Game.Until(() => sent.getRender(0) != null);
		((AllianceSearchUserRender)Row(sent, 0)).onOk();
		Game.Until(() => invited.transform.Find("noRecord").gameObject.activeSelf);
		Assert.Empty(mine.invite_id_list);

		AllianceApplicantView applicants = Game.View<AllianceApplicantView>(WINDOW + "AllianceApplicantView");
		SimpleVList asked = applicants.GetTUI<SimpleVList>("mask/list");
		Game.Until(() => asked.getRender(1) != null);
		Game.Frames(0.1);
		// The applicant rows come in no fixed order, so the refused player's row is found by uin.
		AllianceSearchUserRender no = (AllianceSearchUserRender)Row(asked, ((UserSimpleInfo)Row(asked, 0).data).uin == refused.Uin ? 0 : 1);
		Assert.Equal(LM.getText("com@decline"), no.GetTText("btns/cancelBtn/Text").text);
		no.onCancel();
		Game.Until(() => asked.getRender(1) == null);
		Assert.DoesNotContain(refused.Uin, mine.join_id_list);
		((AllianceSearchUserRender)Row(asked, 0)).onOk();
		Game.Until(() => applicants.transform.Find("noRecord").gameObject.activeSelf);
		Assert.Equal(mine.union_id, applicant.UnionId);
		Assert.Equal(0, refused.UnionId);
		Assert.NotNull(AllianceCreateAndJoinService.instance.getAllianceMemberByID(applicant.Uin));
		Assert.Empty(Game.Exceptions);
	}

	[Fact]
	public void Job67_LeaveOrDisbandTheAlliance()
	{
		Guildless();
		DBUnionData pack = Alliance("Deer", "D");
		// Join makes Deer free to join, so the guest is a plain member and the bottom button reads
		// leave.
		Join(pack);
		OpenAlliance();
		AllianceMainView main = Game.View<AllianceMainView>("AllianceMainView(Clone)");
		Assert.Equal(LM.getText("com@AllianceLeave"), main.GetTText("Panel/Panel_Bottom/List/Button_Leave/Text").text);
		main.OnLeaveBtnClick();
		// Leaving needs the confirm window's quit; the client's union_data then becomes null.
		Game.View<ConfirmQuitAllianceView>("ConfirmQuitAllianceView(Clone)").quit();
		Game.Until(() => LoginService.Instance.loginInfo.union_data == null);
		Assert.Equal(0, Game.Me.UnionId);
		Assert.Null(Game.Server.World.FindMember(pack, Game.Me.Uin));

		DBUnionData mine = Lead();
		Player member = Game.Server.World.CreatePlayer("deer" + Game.Server.World.Players.Count, "", 0);
		Game.Server.World.AddMember(mine, member);
		OpenAlliance();
		main = Game.View<AllianceMainView>("AllianceMainView(Clone)");
		// For a leader the same button reads Authority_11 and opens the dissolve flow of three
		// warnings, the third shown only after the second is confirmed.
		Assert.Equal(LM.getText("com@Authority_11"), main.GetTText("Panel/Panel_Bottom/List/Button_Leave/Text").text);
		main.OnLeaveBtnClick();
		ALDissolveView dissolve = Game.View<ALDissolveView>("ALDissolveView(Clone)");
		dissolve.warning1Btn();
		dissolve.warning2OKBtn();
		Assert.True(dissolve.transform.Find("warning_3").gameObject.activeSelf);
		dissolve.warning3OKBtn();
		Game.Until(() => LoginService.Instance.loginInfo.union_data == null);
		Game.Frames(0.1);
		// Compares through the engine's destroyed-object equality: the main window must have been
		// destroyed once the alliance is gone.
		Assert.True(main == null);
		Assert.Null(Game.Server.World.FindAlliance(mine.union_id));
		// Disbanding also frees the other member on the server.
		Assert.Equal(0, member.UnionId);

		DBUnionData rallying = Alliance("Boars", "B");
		// A rally created by the guest, started now and lasting 300, is put on Boars before
		// joining it, so the guest is in a running rally.
		UnionArmy army = new UnionArmy { uin = Game.Me.Uin, progress_info = new ProgressInfo() };
		rallying.union_attack_list.Add(new UnionAttack { create_user = Game.Me.Uin, main_army = army, start_time = World.Now, duration = 300 });
		Join(rallying);
		OpenAlliance();
		Game.View<AllianceMainView>("AllianceMainView(Clone)").OnLeaveBtnClick();
		// Leaving is refused with noLeaveWhenInMass, the confirm window never opens, and the guest
		// stays in Boars.
		Assert.Equal(LM.getText("com@noLeaveWhenInMass"), Game.Ok());
		Assert.Null(GameObject.Find("ConfirmQuitAllianceView(Clone)"));
		Assert.Equal(rallying.union_id, Game.Me.UnionId);
		Assert.Empty(Game.Exceptions);
	}

	[Fact]
	public void Job68_EditTheAnnouncement()
	{
		DBUnionData mine = Lead();
		OpenAlliance();
		AllianceMainView main = Game.View<AllianceMainView>("AllianceMainView(Clone)");
		InputField notice = main.GetTInputField("Panel/Panel_Top/TextMask/InputField");
		Assert.True(notice.interactable);
		notice.text = "Gather at dawn";
		main.inputFieldEditEnd();
		Assert.Equal(LM.getText("com@changeSuccess"), Game.Ok());
		Assert.Equal("Gather at dawn", mine.notice);
		Assert.Equal("Gather at dawn", LoginService.Instance.loginInfo.union_data.notice);
		// After a successful change the field is emptied but stays editable.
		Assert.Equal(string.Empty, notice.text);
		Assert.True(notice.interactable);
		// Ending an edit with the empty field must change nothing; the half-second wait lets any
		// request go through before the notice is checked again.
		main.inputFieldEditEnd();
		Game.Frames(0.5);
		Assert.Equal("Gather at dawn", mine.notice);
		Assert.Equal("Gather at dawn", LoginService.Instance.loginInfo.union_data.notice);
		Assert.Empty(Game.Exceptions);
	}

	[Fact]
	public void Job69_EditNameDescriptionBannerAndLanguage()
	{
		DBUnionData mine = Lead();
		// The rename later uses up item 8 (count checked as 0) and the banner change costs 100
		// cash, so the grant is made before the snapshot below.
		Game.Server.Grant(Game.Me.Uin, new Cost { cash = 100 }, 8, 1);
		int cash = Game.Me.BaseInfo.cash;
		// Waits until the client shows the granted cash, so cash is the value the banner change
		// starts from.
		Game.Until(() => LoginService.Instance.loginInfo.home_user_data.base_info.cash == cash);
		ALManageView manage = Manage();
		Assert.True(manage.transform.Find("mask/list/changeNameBtn").gameObject.activeSelf);

		manage.OnChangeUnionNameBtn();
		ALChangeNameView rename = Game.View<ALChangeNameView>("ALChangeNameView(Clone)");
		string name = "Tigers" + mine.union_id;
		// The tag uses the alliance number's last two digits; union_id 42 gives "T42" and name
		// "Tigers42".
		string tag = "T" + (mine.union_id % 100).ToString("00");
		Game.Frames(0.1);
		rename.GetTInputField("mask/totalList/panel_2/content_2/Panel_1/InputField").text = name;
		rename.panel2InputValueEnd();
		rename.GetTInputField("mask/totalList/panel_3/content_3/Panel_1/InputField").text = tag;
		rename.panel3InputValueEnd();
		// The okay mark on the tag field appears only after the server check, so the test waits
		// before confirming.
		Game.Until(() => rename.transform.Find("mask/totalList/panel_3/content_3/Panel_1/InputField/trueImg").gameObject.activeSelf);
		rename.okBtn();
		// The rename asks to use the item; confirming it sends the change.
		Game.View<UseSingleItemView>("UseSingleItemView(Clone)").onClick();
		Assert.Equal(LM.getText("com@changeSuccess"), Game.Ok());
		Assert.Equal(name, mine.union_name);
		Assert.Equal(tag, mine.union_nick);
		Assert.Equal(0, Game.Me.ItemCount(8));
		Assert.Equal("(" + tag + ")" + name, rename.GetTText("mask/totalList/panel_1/content_1/Panel_1/Text").text);
		// The rename window is destroyed by hand because the manage window, used again below,
		// stays open.
		Object.Destroy(rename.gameObject);

		manage.OnChangeDetailsBtn();
		ALChangeDetailsView details = Game.View<ALChangeDetailsView>("ALChangeDetailsView(Clone)");
		Game.Frames(0.1);
		details.GetTInputField("panel/Panel_2/InputField").text = "We hold the river.";
		details.okBtn();
		Assert.Equal(LM.getText("com@changeSuccess"), Game.Ok());
		Assert.Equal("We hold the river.", mine.desc);

		manage.OnChangeUnionPicBtn();
		Game.View<ALChangeImg1stView>("ALChangeImg1stView(Clone)").scanBtn();
		ALChangeImg2ndView banners = Game.View<ALChangeImg2ndView>("ALChangeImg2ndView(Clone)");
		// Waits until at least twelve banners (rows 0 to 11) are shown before picking banner 7.
		Game.Until(() => banners.transform.Find("mask/list").GetComponent<SimpleVList>().getRender(11) != null);
		Pick(banners, "mask/list", 7);
		banners.ONBtn();
		Game.View<ALChangeImg3rdView>("ALChangeImg3rdView(Clone)").okBtn();
		Assert.Equal(LM.getText("com@changeSuccess"), Game.Ok());
		Assert.Equal(7, mine.union_pic);
		Assert.Equal(cash - 100, Game.Me.BaseInfo.cash);
		Game.Until(() => LoginService.Instance.loginInfo.home_user_data.base_info.cash == cash - 100);

		manage.OnChangeLangBtn();
		ChooseLangView langs = Game.View<ChooseLangView>("ChooseLangView(Clone)");
		Game.Frames(0.1);
		Pick(langs, "mask/list", 1);
		langs.onClose();
		// Changing the language first asks for confirmation, then reports success, so the two
		// popups are read in that order.
		Assert.Equal(LM.getText("com@confirmChangeUnionLang"), Game.Ok());
		Assert.Equal(LM.getText("com@changeSuccess"), Game.Ok());
		Assert.Equal(1, mine.word);
		Assert.Equal(1, LoginService.Instance.loginInfo.union_data.word);
		Assert.Empty(Game.Exceptions);
	}

	[Fact]
	public void Job70_OpenOrCloseFreeRecruitment()
	{
		DBUnionData mine = Lead();
		ALManageView manage = Manage();
		manage.OnChangeAutoJoinBtn();
		ALChangeAutoJoinView free = Game.View<ALChangeAutoJoinView>("ALChangeAutoJoinView(Clone)");
		Slider slider = free.GetTUI<Slider>("Panel/content/Slider");
		// A fresh alliance starts with free recruitment off, shown as slider value 0.
		Assert.Equal(0f, slider.value);
		// clickSlider flips the slider and whenValueChange sends it; each pair toggles open_flag,
		// 0 to 1 here and back to 0 below.
		free.clickSlider();
		free.whenValueChange();
		Assert.Equal(LM.getText("com@changeSuccess"), Game.Ok());
		Assert.Equal(1, mine.open_flag);
		Assert.Equal(1, LoginService.Instance.loginInfo.union_data.open_flag);

		Player newcomer = Game.Server.World.CreatePlayer("newcomer" + Game.Server.World.Players.Count, "", 0);
		// With free recruitment on, the join is granted at once and the server answers it with
		// RspCreateUnion rather than an application.
		CsInfo joined = As(newcomer.Uin, new CsInfo { cmd = CmdID.ReqJoinUnion, req_join_union = new CmdReqJoinUnion { union_id = mine.union_id } });
		Assert.Equal(CmdID.RspCreateUnion, joined.cmd);
		Assert.Equal(mine.union_id, newcomer.UnionId);
		Game.Until(() => AllianceCreateAndJoinService.instance.getIsAllianceMember(newcomer.Uin));

		free.clickSlider();
		free.whenValueChange();
		Assert.Equal(LM.getText("com@changeSuccess"), Game.Ok());
		Assert.Equal(0, mine.open_flag);
		Assert.Equal(0, LoginService.Instance.loginInfo.union_data.open_flag);
		Assert.Empty(Game.Exceptions);
	}

	[Fact]
	public void Job71_TransferLeadership()
	{
		DBUnionData mine = Lead();
		// The recruit is the only other member, so it is row 0 of the candidate list.
		Player next = Recruit(mine);
		ALManageView manage = Manage();
		manage.OnChangeLeaderBtn();
		SimpleVList members = Game.View<ALChangeLeaderView>("ALChangeLeaderView(Clone)").GetTUI<SimpleVList>("Panel/mask/menberList");
		Game.Until(() => members.getRender(0) != null);
		Game.Frames(0.1);
		Assert.Equal(next.BaseInfo.user_name, Row(members, 0).GetTText("txtPanel/Text_1").text);
		Row(members, 0).onClickRender();
		ALChangeLeaderAlertView confirm = Game.View<ALChangeLeaderAlertView>("ALChangeLeaderAlertView(Clone)");
		// The transfer is confirmed by typing the new leader's name.
		confirm.GetTInputField("alert/content/Panel_3/InputField").text = next.BaseInfo.user_name;
		confirm.onBtn();
		Assert.Equal(LM.getText("com@changeSuccess"), Game.Ok());
		Assert.Equal(next.Uin, mine.union_boss);
		Assert.Equal(World.LEADER_LEVEL, Game.Server.World.FindMember(mine, next.Uin).user_level);
		Assert.Equal(World.MEMBER_LEVEL, Game.Server.World.FindMember(mine, Game.Me.Uin).user_level);
		Assert.Equal(next.Uin, LoginService.Instance.loginInfo.union_data.union_boss);
		// The manage window must be destroyed once the guest is no longer leader.
		Assert.True(manage == null);
		Assert.Empty(Game.Exceptions);
	}

	[Fact]
	public void Job72_PromoteOrDemoteAMember()
	{
		DBUnionData mine = Lead();
		Player member = Recruit(mine);
		AllianceMemberSelectView select = SelectMember(member);
		Assert.True(select.GetTButton("Panel/Button_Level").interactable);
		select.OnLevelBtnClick();
		AllianceAuthorityChangeView change = Game.View<AllianceAuthorityChangeView>("AllianceAuthorityChangeView(Clone)");
		// The chosen index is one below the stored level: index 2 gives user_level 3, and index 1
		// below gives 2.
		change.SetAllianceAuthorityLevel(2);
		change.OnChangeBtnClick();
		// The hint names the member and the rank label of level 3 (Text_3).
		Assert.Equal(LM.getText("com@AllianceAuthorityChange", member.BaseInfo.user_name, LM.getText("AllianceAuthorityChangeView@Text_3")), Game.Hint());
		Game.Until(() => AllianceMemberService.GetInstance.GetAllianceUserDataByID(member.Uin).user_level == 3);
		Assert.Equal(3, Game.Server.World.FindMember(mine, member.Uin).user_level);

		select = SelectMember(member);
		select.OnLevelBtnClick();
		change = Game.View<AllianceAuthorityChangeView>("AllianceAuthorityChangeView(Clone)");
		change.SetAllianceAuthorityLevel(1);
		change.OnChangeBtnClick();
		Game.Hint();
		Game.Until(() => AllianceMemberService.GetInstance.GetAllianceUserDataByID(member.Uin).user_level == 2);
		Assert.Equal(2, Game.Server.World.FindMember(mine, member.Uin).user_level);
		Assert.Empty(Game.Exceptions);
	}

	[Fact]
	public void Job73_KickAMember()
	{
		DBUnionData mine = Lead();
		Player member = Recruit(mine);
		AllianceMemberSelectView select = SelectMember(member);
		Assert.True(select.GetTButton("Panel/Button_Banish").interactable);
		select.OnBanishBtnClick();
		AllianceBanishView banish = Game.View<AllianceBanishView>("AllianceBanishView(Clone)");
		banish.GetTInputField("Panel/InputField").text = "Never helps";
		banish.OnBanishBtnClick();
		Game.Until(() => AllianceMemberService.GetInstance.GetAllianceUserDataByID(member.Uin) == null);
		Assert.Equal(0, member.UnionId);
		Assert.Null(Game.Server.World.FindMember(mine, member.Uin));
		Assert.Empty(Game.Exceptions);
	}

	// Brings the guest out of any alliance through the game's own leave job (#67), then closes
	// every view.
	internal static void Guildless()
	{
		Game.Boot();
		// Cleared so that each test's final Assert.Empty(Game.Exceptions) sees only its own
		// exceptions.
		Game.Exceptions.Clear();
		if (LoginService.Instance.loginInfo.union_data != null)
		{
			// A leader cannot just quit, so a leader's alliance is disbanded and any other member
			// quits.
			if (LoginService.Instance.loginInfo.union_data.union_boss == LoginService.Instance.userID)
			{
				ALManageService.instance.reqCancelUnion();
			}
			else
			{
				ALManageService.instance.reqQuitUnion();
			}
			Game.Until(() => LoginService.Instance.loginInfo.union_data == null);
		}
		Assert.Equal(0, Game.Me.UnionId);
		CloseAll();
	}

	// Makes the guest the leader of a new alliance of its own through the game's create request
	// (#63) and returns it as the world holds it.
	static DBUnionData Lead()
	{
		Guildless();
		int n = Game.Server.World.Players.Count;
		bool first = !LoginService.Instance.haveUnionBefore;
		// n gives each created alliance its own name and tag; 7 players give "Lions7" tagged
		// "L07".
		AllianceCreateAndJoinService.instance.reqCreateAlliance("Lions" + n, "L" + (n % 100).ToString("00"), 0, 1, "");
		// The created popup, and on a first alliance the award hint, are read so they do not stay
		// in front of the next test's popups.
		Game.Ok();
		if (first)
		{
			Game.Hint();
		}
		CloseAll();
		return Game.Server.World.FindAlliance(Game.Me.UnionId);
	}

	// The guest joins the alliance, made free to join, through the game's join request (#65).
	static void Join(DBUnionData union)
	{
		// Set on the server record directly, so the join is granted at once instead of becoming an
		// application.
		union.open_flag = 1;
		bool first = !LoginService.Instance.haveUnionBefore;
		AllianceCreateAndJoinService.instance.reqJoinAlliance(union.union_id);
		Game.Ok();
		if (first)
		{
			Game.Hint();
		}
		CloseAll();
	}

	// Opens the alliance's manage window from its main window.
	static ALManageView Manage()
	{
		OpenAlliance();
		Game.View<AllianceMainView>("AllianceMainView(Clone)").OnManageBtnClick();
		ALManageView manage = Game.View<ALManageView>("ALManageView(Clone)");
		Game.Frames(0.1);
		return manage;
	}

	// A new player joins the alliance through its own session (the alliance made free to join for
	// it); the guest hears of it as the game does.
	static Player Recruit(DBUnionData union)
	{
		Player p = Game.Server.World.CreatePlayer("recruit" + Game.Server.World.Players.Count, "", 0);
		// The old flag is restored right after the request, so the alliance's free-recruitment
		// setting is the same afterwards.
		int open = union.open_flag;
		union.open_flag = 1;
		As(p.Uin, new CsInfo { cmd = CmdID.ReqJoinUnion, req_join_union = new CmdReqJoinUnion { union_id = union.union_id } });
		union.open_flag = open;
		// Returns only once the guest's client lists the recruit as a member.
		Game.Until(() => AllianceCreateAndJoinService.instance.getIsAllianceMember(p.Uin));
		return p;
	}

	// Opens the member list from the alliance's main window and the window of the given member's
	// row.
	static AllianceMemberSelectView SelectMember(Player member)
	{
		// Closing first makes the member list and the select window fresh ones, not windows left
		// from an earlier call.
		CloseAll();
		OpenAlliance();
		Game.View<AllianceMainView>("AllianceMainView(Clone)").OnMemberBtnClick();
		SimpleVList levels = Game.View<AllianceMemberView>("AllianceMemberView(Clone)").GetTUI<SimpleVList>("Panel/Mask/List");
		AllianceMemberViewSubRender row = null;
		// Rows of every level list are scanned on each try until one bound to the member appears.
		Game.Until(() =>
		{
			foreach (AllianceMemberViewSubRender r in levels.GetComponentsInChildren<AllianceMemberViewSubRender>())
			{
				if (r.data != null && ((DBUnionUser)r.data).user_id == member.Uin)
				{
					row = r;
				}
			}
			return row != null;
		});
		row.OnBtnClick();
		AllianceMemberSelectView select = Game.View<AllianceMemberSelectView>("AllianceMemberSelectView(Clone)");
		Game.Frames(0.1);
		return select;
	}

	// The alliance windows, closed one by one before a test opens its own (the placeholder prefabs
	// lack the back-key part by which DestroyAllPopupViewsCommand finds them).
	static readonly string[] WINDOWS = { "JoinUnionHintView", "AllianceCreateAndJoinView", "AllianceMainView", "ALDetailsView",
		"ALDetailsMenberListView", "ALSummaryStatsView", "ChooseAllianceIconView", "ChooseLangView", "AllianceManageInviteView",
		"ALManageView", "ConfirmQuitAllianceView", "ALDissolveView", "AllianceMemberView", "AllianceMemberSelectView",
		"AllianceAuthorityChangeView", "AllianceBanishView", "ALChangeNameView", "ALChangeDetailsView", "ALChangeImg1stView",
		"ALChangeImg2ndView", "ALChangeImg3rdView", "ALChangeAutoJoinView", "ALChangeLeaderView", "ALChangeLeaderAlertView", "Alert" };

	static void CloseAll()
	{
		CloseAll(WINDOWS);
	}

	// Closes the windows named, one by one, until none is open.
	internal static void CloseAll(string[] windows)
	{
		// Repeated inside Until because Destroy takes effect only at the end of a frame, so a
		// window may still be found on the next try.
		Game.Until(() =>
		{
			bool none = true;
			foreach (string name in windows)
			{
				GameObject go = GameObject.Find(name + "(Clone)");
				if (go != null)
				{
					Object.Destroy(go);
					none = false;
				}
			}
			return none;
		});
	}

	// The alliance button of the bottom menu.
	static void OpenAlliance()
	{
		// Runs one engine frame after the tap, before callers look up the window it opened.
		GameObject.Find("BottomMenuView").GetComponent<BottomMenuView>().onAlliance();
		EngineLoop.Frame();
	}

	// A new player of the world leading a new alliance named name and its number, tagged with
	// letter and the number's last two digits.
	static DBUnionData Alliance(string name, string letter)
	{
		World world = Game.Server.World;
		Player leader = world.CreatePlayer(name.ToLower() + "-leader-" + world.Players.Count, "", 0);
		// n is read after the leader is created; if Players.Count becomes 5, the alliance is
		// "Falcons5" tagged "F05".
		int n = world.Players.Count;
		return world.CreateAlliance(leader, name + n, letter + (n % 100).ToString("00"));
	}

	// Opens the create-and-join window from the alliance button (through the first-time hint) and
	// returns its part T.
	static T OpenCreateAndJoin<T>() where T : Component
	{
		OpenAlliance();
		// A guest who never had an alliance first sees the hint window, whose join leads on to the
		// create-and-join window.
		if (!LoginService.Instance.haveUnionBefore)
		{
			Game.View<JoinUnionHintView>("JoinUnionHintView(Clone)").onJoin();
		}
		return Game.View<T>("AllianceCreateAndJoinView(Clone)/" + typeof(T).Name);
	}

	static ARender Row(SimpleVList list, int index)
	{
		// getRender gives null for a row not shown, so callers wait for the row before calling
		// this.
		return list.getRender(index).GetComponent<ARender>();
	}

	// Another player's own session (a second login on the game port) sends req; returns the first
	// message it then gets.
	internal static CsInfo As(int uin, CsInfo req)
	{
		Player p = Game.Server.World.FindPlayer(uin);
		JFSocket<CsInfo> socket = new JFSocket<CsInfo>();
		List<CsInfo> got = new List<CsInfo>();
		// Replies arrive on the socket's own thread, so the list is shared under a lock.
		socket.OnSeverMsg += (info, head) => { lock (got) { got.Add(info); } };
		socket.Connect("127.0.0.1", GameConfig.PORT);
		Game.Until(() => socket.isConnected);
		// The login reply is the first message; req is sent only after it, stamped with the
		// player's uin, and the reply to req is the second message, which is returned.
		Send(socket, new CsInfo { cmd = CmdID.ReqNewLogin, req_login = new CmdReqLogin { user_name = p.LoginName, password = p.Password } });
		Game.Until(() => { lock (got) { return got.Count >= 1; } });
		req.id = uin;
		Send(socket, req);
		Game.Until(() => { lock (got) { return got.Count >= 2; } });
		socket.Closed();
		return got[1];
	}

	static void Send(JFSocket<CsInfo> socket, CsInfo req)
	{
		System.IO.MemoryStream stream = new System.IO.MemoryStream();
		ProtoBuf.Serializer.Serialize(stream, req);
		// The message goes as a protobuf body with the command number in the frame header.
		socket.SendMessage(stream, new HeadStruct { frame_command = (uint)req.cmd });
	}

	// Clicks the row of the list at path that holds data (as the player taps it).
	static void Pick(Component view, string path, object data)
	{
		foreach (ARender row in view.transform.Find(path).GetComponentsInChildren<ARender>())
		{
			// A row matches when its data equals data, or, in language lists, when its
			// LangRenderVO id does.
			if (row.data.Equals(data) || (row.data is LangRenderVO && ((LangRenderVO)row.data).id.Equals(data)))
			{
				row.OnPointerClick(null);
				return;
			}
		}
		// Fails the test when no row holds the value, instead of going on with nothing picked.
		Assert.Fail("no row for " + data);
	}
}
