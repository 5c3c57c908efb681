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
public class AllianceTests
{
	[Fact]
	public void Job63_CreateAnAlliance()
	{
		Guildless();
		bool first = !LoginService.Instance.haveUnionBefore;
		OpenAlliance();
		if (first)
		{
			Game.View<JoinUnionHintView>("JoinUnionHintView(Clone)").onJoin();
		}
		AllianceCreateView create = Game.View<AllianceCreateView>("AllianceCreateAndJoinView(Clone)/AllianceCreateView");
		string name = "Wolves" + Game.Me.Uin;
		string tag = "W" + (Game.Me.Uin % 100).ToString("00");
		InputField nameInput = create.GetTInputField("mask/Panel/list/namePanel/InputField");
		nameInput.text = "Wol";
		create.onNameEnter();
		Assert.True(create.transform.Find("mask/Panel/list/namePanel/status").gameObject.activeSelf);
		Assert.Equal(create.badImg, create.GetTImage("mask/Panel/list/namePanel/status").sprite);
		nameInput.text = "Wolves pack";
		create.onNameEnter();
		Assert.Equal(LM.getText("com@nameInvalideHint"), Game.Ok());
		nameInput.text = name;
		create.onNameEnter();
		create.GetTInputField("mask/Panel/list/nickPanel/InputField").text = tag;
		create.onNickEnter();
		Button finish = create.GetTButton("mask/Panel/list/finishPanel/Button");
		Game.Until(() => finish.interactable);
		Assert.Equal(create.goodImg, create.GetTImage("mask/Panel/list/namePanel/status").sprite);

		create.onChooseIcon();
		ChooseAllianceIconView icons = Rows<ChooseAllianceIconView, SimpleVList>("ChooseAllianceIconView(Clone)", "mask/list", "AllianceIconRender");
		Pick(icons, "mask/list", 3);
		icons.onClose();
		create.onChooseLang();
		ChooseLangView langs = Rows<ChooseLangView, SimpleVList>("ChooseLangView(Clone)", "mask/list", "LangRender");
		Pick(langs, "mask/list", 2);
		langs.onClose();
		Assert.Equal(LM.getText("com@langName2"), create.GetTText("mask/Panel/list/langPanel/Text").text);
		create.done();

		if (first)
		{
			Assert.StartsWith(LM.getText("com@awardCash:", ParamConfProxy.instance.GetIntParam("add_alliance_cash")), Game.Hint());
		}
		Assert.Equal(LM.getText("com@createdAlliance", name), Game.Ok());
		DBUnionData union = Game.Server.World.FindAlliance(Game.Me.UnionId);
		Assert.Equal(name, union.union_name);
		Assert.Equal(tag, union.union_nick);
		Assert.Equal(3, union.union_pic);
		Assert.Equal(2, union.word);
		Assert.Equal(Game.Me.Uin, union.union_boss);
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
		DBUnionData falcons = Alliance("Falcons", "F");
		Player member = world.CreatePlayer("falcon" + falcons.union_id, "", 0);
		world.AddMember(falcons, member);
		while (world.Alliances.Count <= 10)
		{
			Alliance("Crows", "C");
		}
		int count = world.Alliances.FindAll(u => u.union_k == StartingCity.KINGDOM).Count;

		AllianceJoinView find = OpenCreateAndJoin<AllianceJoinView>();
		SimpleVListForAlliance list = Rows<SimpleVListForAlliance>(find, "mask/Panel/list", "AllianceSearchRender");
		list.type = AllianceHandleType.SEARCH;
		Game.Until(() => list.getRender(9) != null && ((AllianceSearchRender)Row(list, 0)).data != null);
		ChangePageView pages = find.transform.Find("ChangePageView").GetComponent<ChangePageView>();
		Assert.Equal((count + 9) / 10, pages.maxPage);
		pages.onChange(pages.maxPage - 1);
		Game.Until(() => list.getRender(count % 10 == 0 ? 9 : count % 10 - 1) != null && list.getRender(count % 10) == null);

		find.GetTInputField("search/InputField").text = falcons.union_name.ToLower();
		find.onInput();
		Game.Until(() => list.getRender(0) != null && list.getRender(1) == null);
		AllianceSearchRender row = (AllianceSearchRender)Row(list, 0);
		Game.Frames(0.1);
		Assert.Equal("(" + falcons.union_nick + ")" + falcons.union_name, row.GetTText("nameTxt").text);
		Assert.Equal("2/100", row.GetTText("info/numInfo/txt").text);
		Assert.Equal(LM.getText("com@join"), row.GetTText("btns/joinBtn/Text").text);

		row.check();
		ALDetailsView details = Game.View<ALDetailsView>("ALDetailsView(Clone)");
		Game.Until(() => details.GetTText("Panel/headPanel/txtPanel/Panel_1/Text").text != "");
		Assert.Equal("(" + falcons.union_nick + ")" + falcons.union_name, details.GetTText("Panel/headPanel/txtPanel/Panel_1/Text").text);
		Assert.Equal(world.FindPlayer(falcons.union_boss).BaseInfo.user_name, details.GetTText("Panel/powerPanel/Panel_2/Text_1").text);
		Assert.Equal("2", details.GetTText("Panel/powerPanel/Panel_2/Text_3").text);

		details.fourBtn(2);
		GameObject members = GameObject.Find("ALDetailsMenberListView(Clone)");
		SimpleVList leaders = Rows<SimpleVList>(members.GetComponent<ALDetailsMenberListView>(), "mask/totalList/Lv.5List", "ALDetailsMenberListRender");
		SimpleVList ones = Rows<SimpleVList>(members.GetComponent<ALDetailsMenberListView>(), "mask/totalList/Lv.1List", "ALDetailsMenberListRender");
		Game.Until(() => ones.getRender(0) != null);
		Game.Frames(0.1);
		Assert.Equal(world.FindPlayer(falcons.union_boss).BaseInfo.user_name, Row(leaders, 0).GetTText("Panel_1/txtPanel/nameTxt").text);
		Assert.Equal(member.BaseInfo.user_name, Row(ones, 0).GetTText("Panel_1/txtPanel/nameTxt").text);

		details.fourBtn(3);
		ALSummaryStatsView stats = GameObject.Find("ALSummaryStatsView(Clone)").GetComponent<ALSummaryStatsView>();
		SimpleVList statsList = Rows<SimpleVList>(stats, "mask/totalList/statsList", "SummaryStatsRender");
		Game.Until(() => statsList.getRender(1) != null);
		Game.Frames(0.1);
		Assert.Equal(LM.getText("com@statsName02"), Row(statsList, 1).GetTText("left/leftTxt").text);
		Assert.Equal("0", Row(statsList, 1).GetTText("right/rightTxt").text);
		Assert.Empty(Game.Exceptions);
	}

	[Fact]
	public void Job65_JoinAnAlliance()
	{
		Guildless();
		Player me = Game.Me;
		DBUnionData closed = Alliance("Owls", "O");
		DBUnionData hawks = Alliance("Hawks", "H");
		DBUnionData eagles = Alliance("Eagles", "E");

		AllianceJoinView find = OpenCreateAndJoin<AllianceJoinView>();
		SimpleVListForAlliance list = Rows<SimpleVListForAlliance>(find, "mask/Panel/list", "AllianceSearchRender");
		list.type = AllianceHandleType.SEARCH;
		find.GetTInputField("search/InputField").text = closed.union_name;
		find.onInput();
		Game.Until(() => list.getRender(0) != null && ((UnionSimpleInfo)Row(list, 0).data).union_id == closed.union_id);
		((AllianceSearchRender)Row(list, 0)).join();
		Game.Until(() => closed.join_id_list.Contains(me.Uin));
		Game.Until(() => Row(list, 0).GetTText("btns/joinBtn/Text").text == LM.getText("com@haveSentApplicant"));
		Assert.False(Row(list, 0).GetTButton("btns/joinBtn").interactable);

		AllianceInviteView mine = Game.View<AllianceInviteView>("AllianceCreateAndJoinView(Clone)/AllianceInviteView");
		SimpleVListForAlliance sent = Rows<SimpleVListForAlliance>(mine, "mask/Panel/list", "AllianceSearchRender");
		Game.Until(() => sent.getRender(0) != null);
		Game.Frames(0.1);
		Assert.Equal(LM.getText("com@revoke"), Row(sent, 0).GetTText("btns/joinBtn/Text").text);
		((AllianceSearchRender)Row(sent, 0)).join();
		Game.Until(() => mine.transform.Find("noRecord").gameObject.activeSelf);
		Assert.Empty(closed.join_id_list);
		Assert.Empty(me.UserData.union_user_info.join_union);

		As(hawks.union_boss, new CsInfo { cmd = CmdID.ReqInviteUnion, req_invite_union = new CmdReqInviteUnion { invite_uin = me.Uin } });
		As(eagles.union_boss, new CsInfo { cmd = CmdID.ReqInviteUnion, req_invite_union = new CmdReqInviteUnion { invite_uin = me.Uin } });
		mine.GetTUI<SimpleTab>("SimpleTab").onBtnClick(1);
		Game.Until(() => sent.getRender(1) != null);
		Game.Frames(0.1);
		AllianceSearchRender eagle = (AllianceSearchRender)Row(sent, ((UnionSimpleInfo)Row(sent, 0).data).union_id == eagles.union_id ? 0 : 1);
		Assert.Equal(LM.getText("com@decline"), eagle.GetTText("btns/declineBtn/Text").text);
		eagle.cancel();
		Game.Until(() => sent.getRender(1) == null);
		Assert.Empty(eagles.invite_id_list);
		((AllianceSearchRender)Row(sent, 0)).join();
		Assert.Equal(LM.getText("com@joinedAlliance", hawks.union_name), Game.Ok());
		Assert.Equal(hawks.union_id, me.UnionId);
		Assert.NotNull(Game.Server.World.FindMember(hawks, me.Uin));
		Assert.Null(GameObject.Find("AllianceCreateAndJoinView(Clone)"));
		Game.View<AllianceMainView>("AllianceMainView(Clone)");
		Assert.Equal(hawks.union_id, LoginService.Instance.loginInfo.union_data.union_id);
		Assert.Empty(Game.Exceptions);
	}

	// Brings the guest out of any alliance through the game's own leave job (#67), then closes
	// every view.
	static void Guildless()
	{
		Game.Boot();
		Game.Exceptions.Clear();
		if (LoginService.Instance.loginInfo.union_data != null)
		{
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
		new DestroyAllPopupViewsCommand().excute(null);
		Game.Frames(0.2);
	}

	// The alliance button of the bottom menu.
	static void OpenAlliance()
	{
		GameObject.Find("BottomMenuView").GetComponent<BottomMenuView>().onAlliance();
		EngineLoop.Frame();
	}

	// A new player of the world leading a new alliance named name and its number, tagged with
	// letter and the number's last two digits.
	static DBUnionData Alliance(string name, string letter)
	{
		World world = Game.Server.World;
		Player leader = world.CreatePlayer(name.ToLower() + "-leader-" + world.Players.Count, "", 0);
		int n = world.Players.Count;
		return world.CreateAlliance(leader, name + n, letter + (n % 100).ToString("00"));
	}

	// Opens the create-and-join window from the alliance button (through the first-time hint) and
	// returns its part T.
	static T OpenCreateAndJoin<T>() where T : Component
	{
		OpenAlliance();
		if (!LoginService.Instance.haveUnionBefore)
		{
			Game.View<JoinUnionHintView>("JoinUnionHintView(Clone)").onJoin();
		}
		return Game.View<T>("AllianceCreateAndJoinView(Clone)/" + typeof(T).Name);
	}

	// The list at path of the view, given its list script and its row prefab (what the view's
	// prefab holds in Unity) before it is filled.
	static TList Rows<TList>(Component view, string path, string render) where TList : SimpleVList
	{
		Transform list = view.transform.Find(path);
		TList rows = list.GetComponent<TList>();
		rows.renderPrefab = Resources.Load<GameObject>("ui/alliance/" + render);
		return rows;
	}

	static ARender Row(SimpleVList list, int index)
	{
		return list.getRender(index).GetComponent<ARender>();
	}

	// Another player's own session (a second login on the game port) sends req; returns the first
	// message it then gets.
	static CsInfo As(int uin, CsInfo req)
	{
		Player p = Game.Server.World.FindPlayer(uin);
		JFSocket<CsInfo> socket = new JFSocket<CsInfo>();
		List<CsInfo> got = new List<CsInfo>();
		socket.OnSeverMsg += (info, head) => { lock (got) { got.Add(info); } };
		socket.Connect("127.0.0.1", GameConfig.PORT);
		Game.Until(() => socket.isConnected);
		Send(socket, new CsInfo { cmd = CmdID.ReqNewLogin, req_login = new CmdReqLogin { user_name = p.LoginName, password = p.Password } });
		Game.Until(() => { lock (got) { return got.Count == 1; } });
		req.id = uin;
		Send(socket, req);
		Game.Until(() => { lock (got) { return got.Count == 2; } });
		socket.Closed();
		return got[1];
	}

	static void Send(JFSocket<CsInfo> socket, CsInfo req)
	{
		System.IO.MemoryStream stream = new System.IO.MemoryStream();
		ProtoBuf.Serializer.Serialize(stream, req);
		socket.SendMessage(stream, new HeadStruct { frame_command = (uint)req.cmd });
	}

	// Opens a view whose list rows come from a prefab: the list at path gets its list script and
	// the row prefab (what the view's prefab holds in Unity) before the view's Start fills it.
	static T Rows<T, TList>(string view, string path, string render) where T : Component where TList : SimpleVList
	{
		GameObject go = GameObject.Find(view);
		Transform list = go.transform.Find(path);
		TList rows = list.GetComponent<TList>() ?? list.gameObject.AddComponent<TList>();
		rows.renderPrefab = Resources.Load<GameObject>("ui/alliance/" + render);
		T t = go.GetComponent<T>();
		Game.Frames(0.1);
		return t;
	}

	// Clicks the row of the list at path that holds data (as the player taps it).
	static void Pick(Component view, string path, object data)
	{
		foreach (ARender row in view.transform.Find(path).GetComponentsInChildren<ARender>())
		{
			if (row.data.Equals(data) || (row.data is LangRenderVO && ((LangRenderVO)row.data).id.Equals(data)))
			{
				row.OnPointerClick(null);
				return;
			}
		}
		Assert.Fail("no row for " + data);
	}
}
