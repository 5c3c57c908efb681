using System;
using System.Collections.Generic;
using System.Xml.Linq;
using data;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The hero and player-profile jobs (#31-#35, #39-#44 of notes/JOBS.md), done as the player does
/// them. Each test sets up the logged-in player's hero on the server and starts the game again, so
/// the client reads it as a login does.
/// </summary>
public class HeroTests
{
	// Hero 2 of startherodata_c; skill 101 (fight, tree 1) and 201 (work) of skill_c; item 24
	// resets fight skills and item 5 opens the head pictures (items_c).
	const int HERO = 2;
	const int FIGHT_SKILL = 101;
	const int FIGHT_TREE = 1;
	const int RESET_FIGHT_ITEM = 24;
	const int AVATAR_ITEM = 5;
	// 1000 hero experience (level 5 of herodata_c), 10 hero energy.
	const int EXP_ITEM = 501;
	const int ENERGY_ITEM = 511;
	// The Hack Base (prison, build_c type 30) on its own plot (host/Scenes.cs); executing needs base
	// level 15.
	const int HACK_BASE = 30;
	const int HACK_BASE_PLOT = 48;
	const int KILL_LEVEL = 15;
	// The Archives (build_c type 35) on its own plot.
	const int ARCHIVES = 35;
	const int ARCHIVES_PLOT = 53;
	// A soldier type of unit_c.
	const int SOLDIER = 1;

	[Fact]
	public void Job31_RecruitTheHero()
	{
		Game.Boot();
		Player me = Account;
		lock (Game.Server.World)
		{
			me.UserData.hero_info = new DBHeroInfo { prision_pos = new Position() };
		}
		Restart();
		ChooseHeroView view = Game.View<ChooseHeroView>("ChooseHeroView(Clone)");
		view.clickHeroRender(HERO);
		Assert.Equal(HeroDataProxy.instance.getHeroVOByid(HERO).name, view.GetTText("alert/Panel/namePanel/Text").text);
		view.okBtn();
		Game.Until(() => view == null);
		Assert.Equal(HERO, me.Hero.hero_id);
		Assert.Equal(HeroDataProxy.instance.getHeroVOByid(HERO).name, me.Hero.hero_name);
		Assert.Equal("1", GameObject.Find("TopMenuView/Panel/head/lvTxt").GetComponent<Text>().text);
		Assert.True(HeroService.GetInstance.hasEnbaleHero);
		Assert.Empty(Game.Exceptions);
	}

	[Fact]
	public void Job32_ReviveTheDeadHero()
	{
		Player me = WithHero(p =>
		{
			p.SetHeroStatus(Player.HERO_DEAD, null);
			p.Hero.hero_exp = 4200;
			p.BaseInfo.cash += 10;
		});
		int cash = me.BaseInfo.cash;
		HeroPropertyView view = OpenHero();
		Assert.True(view.transform.Find("Panel/bottomPanel/noHeroPanel").gameObject.activeSelf);
		view.reviveHero();
		Assert.Equal(LM.getText("com@reviveHeroNeedCash") + 10, Game.Ok());
		Game.Until(() => me.Hero.status == Player.HERO_FREE);
		Assert.Equal(cash - 10, me.BaseInfo.cash);
		Game.Frames(0.2);
		Assert.True(view.transform.Find("Panel/bottomPanel/haveHeroPanel").gameObject.activeSelf);
		Assert.False(view.transform.Find("Panel/bottomPanel/noHeroPanel").gameObject.activeSelf);
		Assert.Equal(cash - 10, LoginService.Instance.loginInfo.home_user_data.base_info.cash);
		Assert.Empty(Game.Exceptions);
	}

	// An experience item from the hero's screen raises the hero four levels; an energy item refills.
	[Fact]
	public void Job33_AddHeroExperienceOrEnergyWithItems()
	{
		Player me = WithHero(p =>
		{
			p.Hero.energy = 50;
			p.UserData.hero_change_info.hero_energy = 50;
		});
		Game.Server.Grant(me.Uin, new Cost(), EXP_ITEM, 1, ENERGY_ITEM, 1);
		HeroPropertyView hero = OpenHero();
		// Equipment places 7 and 8 stay shut below Workshop levels 16 and 21.
		hero.transform.Find("Panel/equipmentPanel/right/eq_7").GetComponent<HeroViewEquipmentRender>().onClickRender();
		Assert.Equal(LM.getText("com@forgeUnlock16"), Game.Ok());
		hero.transform.Find("Panel/equipmentPanel/right/eq_8").GetComponent<HeroViewEquipmentRender>().onClickRender();
		Assert.Equal(LM.getText("com@forgeUnlock21"), Game.Ok());
		hero.addEXPorENG(1);
		Use(EXP_ITEM);
		Game.Until(() => me.Hero.hero_level == 5);
		Assert.Equal(1000, me.Hero.hero_exp);
		Game.View<HeroLevelUpView>("HeroLevelUpView(Clone)");
		Assert.Equal(5, HeroService.GetInstance.heroInfo.hero_level);
		Assert.Equal(5, HeroService.GetInstance.heroInfo.fight_total_skill);
		Assert.Equal(0, me.ItemCount(EXP_ITEM));

		UnityEngine.Object.Destroy(GameObject.Find("AddHeroEnergyOrExpView(Clone)"));
		Game.Frames(0.1);
		if (hero == null)
		{
			hero = OpenHero();
		}
		hero.addEXPorENG(2);
		Use(ENERGY_ITEM);
		Game.Until(() => me.Hero.energy == 60);
		Game.Until(() => HeroService.GetInstance.heroInfo.energy >= 60);
		Assert.Equal(0, me.ItemCount(ENERGY_ITEM));
		Assert.Empty(Game.Exceptions);
	}

	// Presses the use button of item's row in the open hero item window.
	static void Use(int item)
	{
		AddHeroEnergyOrExpView view = Game.View<AddHeroEnergyOrExpView>("AddHeroEnergyOrExpView(Clone)");
		SimpleVList list = view.transform.Find("mask/list").GetComponent<SimpleVList>();
		Game.Until(() => list.getRenderNum() > 0);
		Game.Frames(0.1);
		for (int i = 0; i < list.getRenderNum(); i++)
		{
			QuickBuyItemRender row = list.getRender(i).GetComponent<QuickBuyItemRender>();
			if (((ShopItemVO)row.data).pItemVO.nID == item)
			{
				row.OnBtnClick();
				return;
			}
		}
		Assert.Fail("no row for item " + item);
	}

	// The skill tree's node opens the learn dialog of its tree (HeroTreeRender.onClickRender).
	[Fact]
	public void Job34_LearnAHeroSkill()
	{
		Player me = WithHero();
		OpenHero().heroSkillBtn();
		HeroSkillTreeView tree = Game.View<HeroSkillTreeView>("HeroSkillTreeView(Clone)");
		Assert.Equal(LM.getText("com@heroSkill_fight:", 1), tree.GetTText("top/pointTxt").text);
		Game.Frames(0.1);
		HeroTreeRender node = Array.Find(tree.GetComponentsInChildren<HeroTreeRender>(), r => r.type == FIGHT_TREE);
		Assert.Equal("0/3", node.GetTText("lvTxt").text);
		node.onClickRender();
		ConfirmLearnView learn = Game.View<ConfirmLearnView>("ConfirmLearnView(Clone)");
		learn.research();
		Game.Until(() => me.Hero.fight_use_skill == 1);
		Game.Frames(0.1);
		Assert.Equal(FIGHT_SKILL, me.Hero.id_list[0].id);
		Assert.Equal("1/3", node.GetTText("lvTxt").text);
		Assert.True(HeroSkillTreeService.instance.getTecFinished(FIGHT_SKILL));
		Assert.Equal(LM.getText("com@heroSkill_fight:", 0), tree.GetTText("top/pointTxt").text);
		learn.research();
		Assert.Equal(LM.getText("com@NoHeroFightPoint"), Game.Ok());
		Assert.Single(me.Hero.id_list);
		Assert.Empty(Game.Exceptions);
	}

	[Fact]
	public void Job35_ResetHeroSkillPoints()
	{
		Player me = WithHero(p => p.LearnSkill(FIGHT_SKILL));
		Game.Server.Grant(me.Uin, new Cost(), RESET_FIGHT_ITEM, 1);
		OpenHero().heroSkillBtn();
		HeroSkillTreeView tree = Game.View<HeroSkillTreeView>("HeroSkillTreeView(Clone)");
		tree.resetSkills(2);
		Assert.Equal(LM.getText("com@noSkillToReset"), Game.Ok());
		tree.resetSkills(1);
		Game.View<UseSingleItemView>("UseSingleItemView(Clone)").onClick();
		Game.Until(() => me.Hero.fight_use_skill == 0);
		Game.Frames(0.1);
		Assert.Empty(me.Hero.id_list);
		Assert.Equal(0, me.ItemCount(RESET_FIGHT_ITEM));
		Assert.False(HeroSkillTreeService.instance.getTecFinished(FIGHT_SKILL));
		Assert.Equal(LM.getText("com@heroSkill_fight:", 1), tree.GetTText("top/pointTxt").text);
		Assert.Empty(Game.Exceptions);
	}

	// The other player writes on my board; from its comment I open their profile and hero.
	[Fact]
	public void Job42_ViewOwnAndAnotherPlayersProfile()
	{
		Player me = WithHero();
		using (SecondPlayer other = new SecondPlayer("heroes-profile"))
		{
			other.Comment(me.Uin, "Hello");
			other.Comment(other.Player.Uin, "My own board");
			PlayerDetailsView mine = OpenProfile();
			Assert.EndsWith(me.BaseInfo.user_name, mine.GetTText("Panel/headPanel/Panel_1/Panel/namePanel/Text").text);
			Assert.Equal(me.UserData.city_count.city_score.ToString("N0"), mine.GetTText("Panel/headPanel/Panel_2/powerPanel/Panel/Text").text);
			Assert.True(mine.transform.Find("Panel/dataMask/totalList/powerList").gameObject.activeSelf);
			Assert.False(mine.transform.Find("Panel/BtnPanel/Button_5").gameObject.activeSelf);
			mine.BtnPanelBtn(4);
			PlayerCommentRender comment = Comments()[0];
			UnityEngine.Object.Destroy(mine.gameObject);
			EngineLoop.Frame();
			comment.goToProFile();
			PlayerDetailsView theirs = Game.View<PlayerDetailsView>("PlayerDetailsView(Clone)");
			Game.Until(() => theirs.GetTText("Panel/headPanel/Panel_1/Panel/namePanel/Text").text == other.Player.BaseInfo.user_name);
			Assert.Equal("0", theirs.GetTText("Panel/headPanel/Panel_2/killPanel/Panel/Text").text);
			Assert.True(theirs.transform.Find("Panel/BtnPanel/Button_5").gameObject.activeSelf);
			theirs.Btn2HeroBtn();
			HeroPropertyView hero = Game.View<HeroPropertyView>("HeroPropertyView(Clone)");
			Game.Until(() => hero.GetTText("Panel/namePanel/Text").text == other.Player.Hero.hero_name);
			Assert.False(hero.transform.Find("Panel/bottomPanel/haveHeroPanel").gameObject.activeSelf);
			Assert.Equal(HERO, HeroService.GetInstance.heroInfo.hero_id);

			// My own profile, opened over theirs, leaves their ranks as they are.
			Func<PlayerDetailsView, string> ranks = v => string.Join(",", v.transform.Find("Panel/dataMask/totalList/rankList").GetComponent<SimpleVList>().dataProvider.ConvertAll(r => ((string[])r)[1]));
			Game.Until(() => ranks(theirs) != string.Empty);
			string theirRanks = ranks(theirs);
			theirs.name = "theirs";
			PlayerDetailsView again = OpenProfile();
			Game.Until(() => ranks(again) != string.Empty);
			Game.Frames(0.1);
			Assert.NotEqual(theirRanks, ranks(again));
			Assert.Equal(theirRanks, ranks(theirs));
			// My signature, changed there, stays off their profile, whose field stays locked.
			Game.Fill(again, "Panel/headPanel/Panel_1/Panel/rollingPanel/InputField", "Hi all");
			again.inputFieldEditEnd();
			Assert.Equal(LM.getText("com@changeSuccess"), Game.Ok());
			Assert.False(theirs.GetTUI<InputField>("Panel/headPanel/Panel_1/Panel/rollingPanel/InputField").interactable);
			// Their board, opened from their profile, leaves mine beneath as it is.
			comment.GetComponentInParent<PlayerCommentView>().name = "my board";
			Func<string, string> texts = view => string.Join(",", Array.ConvertAll(Comments(view), c => c.GetTText("TxtPanel/Panel_2/Text").text));
			string myComments = texts("my board");
			theirs.BtnPanelBtn(4);
			Assert.Equal("My own board", texts("PlayerCommentView(Clone)"));
			Assert.Equal(myComments, texts("my board"));
		}
		Assert.Empty(Game.Exceptions);
	}

	// The signature is edited on the own profile; the head picture through its item from the bag.
	[Fact]
	public void Job43_EditOwnSignatureAndAvatar()
	{
		Player me = WithHero(p =>
		{
			p.BaseInfo.notice = string.Empty;
			p.BaseInfo.user_pic = 1;
		});
		Game.Server.Grant(me.Uin, new Cost(), AVATAR_ITEM, 1);
		PlayerDetailsView profile = OpenProfile();
		Game.Fill(profile, "Panel/headPanel/Panel_1/Panel/rollingPanel/InputField", "Ready for battle");
		profile.inputFieldEditEnd();
		Assert.Equal(LM.getText("com@changeSuccess"), Game.Ok());
		Assert.Equal("Ready for battle", me.BaseInfo.notice);
		Assert.Equal("Ready for battle", LoginService.Instance.loginInfo.home_user_data.base_info.notice);
		Assert.True(profile.GetTUI<InputField>("Panel/headPanel/Panel_1/Panel/rollingPanel/InputField").interactable);

		new HandleUseItemCommand().Excute(new UseItemData { pItemVO = TInstance<ItemConfProxy>.GetInstance.GetItemVOByID(AVATAR_ITEM) });
		ChoosePlayerIconView icons = Game.View<ChoosePlayerIconView>("ChoosePlayerIconView(Clone)");
		SimpleVList list = icons.transform.Find("mask/list").GetComponent<SimpleVList>();
		Game.Until(() => list.getRenderNum() == 4);
		Game.Frames(0.1);
		Assert.Equal(1, (int)list.getSelectedRender().GetComponent<ARender>().data);
		list.getRender(2).GetComponent<PlayerIconRender>().OnPointerClick(null);
		icons.onOk();
		Assert.Equal(LM.getText("com@changeSuccess"), Game.Hint());
		Assert.Equal(3, me.BaseInfo.user_pic);
		Assert.Equal(3, LoginService.Instance.loginInfo.home_user_data.base_info.user_pic);
		Assert.True(icons == null);
		Assert.Empty(Game.Exceptions);
	}

	// Read my board, answer a comment on its writer's board, delete it from mine.
	[Fact]
	public void Job44_UseAMessageBoard()
	{
		Player me = WithHero(p => p.Comments.Clear());
		using (SecondPlayer other = new SecondPlayer("heroes-board"))
		{
			other.Comment(me.Uin, "Hello");
			other.Comment(me.Uin, "Are you there?");
			OpenProfile().BtnPanelBtn(4);
			PlayerCommentRender[] board = Comments();
			string[] texts = Array.ConvertAll(board, c => c.GetTText("TxtPanel/Panel_2/Text").text);
			Assert.Equal(new[] { "Are you there?", "Hello" }, new SortedSet<string>(texts));
			Assert.Equal(other.Player.BaseInfo.user_name, board[0].GetTText("TxtPanel/Panel_1/Text").text);

			board[0].Reply();
			PlayerCommentReplyView reply = Game.View<PlayerCommentReplyView>("PlayerCommentReplyView(Clone)");
			Game.Fill(reply, "Panel/inputAndSendBtn/InputField", "Yes, hello");
			reply.sendComment();
			Game.Until(() => other.Player.Comments.Count == 1);
			Assert.Equal(me.Uin, other.Player.Comments[0].user_id);
			Assert.Equal("Yes, hello", Comments("PlayerCommentReplyView(Clone)")[0].GetTText("TxtPanel/Panel_2/Text").text);

			board[Array.IndexOf(texts, "Hello")].deleteComment();
			Game.Until(() => me.Comments.Count == 1);
			Assert.Equal("Are you there?", me.Comments[0].desc);
			Game.Frames(0.1);
			board = Comments();
			Assert.Single(board);
			Assert.Equal("Are you there?", board[0].GetTText("TxtPanel/Panel_2/Text").text);

			// A comment written from the board's own button shows on the board.
			reply.name = "replied";
			Game.View<PlayerCommentView>("PlayerCommentView(Clone)").sendComment();
			PlayerCommentReplyView write = Game.View<PlayerCommentReplyView>("PlayerCommentReplyView(Clone)");
			Game.Fill(write, "Panel/inputAndSendBtn/InputField", "Welcome");
			write.sendComment();
			Game.Until(() => me.Comments.Count == 2);
			Game.Frames(0.1);
			Assert.Equal(2, Comments().Length);
		}
		Assert.Empty(Game.Exceptions);
	}

	// Older comments load past the ones deleted from the board, and a board with fewer than ten left
	// still shows them.
	[Fact]
	public void Job44_LoadOlderCommentsPastDeletedOnes()
	{
		Player me = WithHero(p =>
		{
			p.Comments.Clear();
			p.LastCommentInst = 0;
		});
		using (SecondPlayer other = new SecondPlayer("heroes-board"))
		{
			for (int i = 0; i < 25; i++)
			{
				other.Comment(me.Uin, "Note " + i);
			}
			lock (Game.Server.World)
			{
				me.Comments.RemoveAll(c => c.inst_id >= 10 && c.inst_id <= 15);
			}
			OpenProfile().BtnPanelBtn(4);
			Assert.Equal(10, Comments().Length);
			Game.View<PlayerCommentView>("PlayerCommentView(Clone)").addMoreComment();
			Game.Frames(1);
			Assert.Equal(19, Comments().Length);

			lock (Game.Server.World)
			{
				me.Comments.RemoveAll(c => c.inst_id != 25 && c.inst_id != 20);
			}
			UnityEngine.Object.Destroy(GameObject.Find("PlayerCommentView(Clone)"));
			Game.Until(() => GameObject.Find("PlayerDetailsView(Clone)") == null);
			OpenProfile().BtnPanelBtn(4);
			Assert.Equal(2, Comments().Length);
		}
		Assert.Empty(Game.Exceptions);
	}

	// Three heroes are held in the Hack Base: the first leaves it while its list is open, one is set
	// free; the other's skills are looked at, and it is executed once the base has the level for it.
	// (Today's login gift is taken, so that its window, shown above base level 2, stays shut.)
	[Fact]
	public void Job39_ReleaseOrExecuteACapturedHero()
	{
		Player first = null;
		Player freed = null;
		Player executed = null;
		Player me = WithHero(p =>
		{
			p.BaseInfo.level = KILL_LEVEL - 1;
			p.BaseInfo.login_gift_flag = 1;
			Build(p, HACK_BASE, HACK_BASE_PLOT);
			p.UserData.prision.hero_list_.Clear();
			first = Captured("heroes-prisoner-0", p);
			freed = Captured("heroes-prisoner-1", p);
			executed = Captured("heroes-prisoner-2", p);
		});
		HackBaseRender[] cells = Prisoners();
		Assert.Equal(first.Hero.hero_name, cells[0].GetTText("leftPanel/upTxt").text);
		// Set free (as from another device) while the list is open: its rows now show the others.
		HackBaseService.GetInstance.reqReleaseHero(first.Uin);
		Game.Until(() => first.Hero.status == Player.HERO_FREE);
		Game.Frames(0.2);
		Assert.Equal(freed.Hero.hero_name, cells[0].GetTText("leftPanel/upTxt").text);
		cells[0].onClickRender();
		Game.View<HackBaseSecondView>("HackBaseSecondView(Clone)").releaseBtn();
		Assert.Equal(LM.getText("com@confirmRelease"), Game.Ok());
		Game.Until(() => freed.Hero.status == Player.HERO_FREE);
		Assert.Single(me.UserData.prision.hero_list_);

		cells = Prisoners();
		Assert.Single(cells);
		Assert.Equal(executed.Hero.hero_name, cells[0].GetTText("leftPanel/upTxt").text);
		cells[0].onClickRender();
		HackBaseSecondView second = Game.View<HackBaseSecondView>("HackBaseSecondView(Clone)");
		second.killBtn();
		Assert.Equal(LM.getText("com@killNeedLevel"), Game.Ok());
		second.skillBtn();
		HeroSkillTreeViewForOther skills = Game.View<HeroSkillTreeViewForOther>("HeroSkillTreeViewForOther(Clone)");
		Game.Frames(0.1);
		Assert.Equal(4, skills.GetComponentsInChildren<HeroTreeRender>().Length);
		HeroTreeRender node = skills.GetComponentsInChildren<HeroTreeRender>()[0];
		Assert.Equal("0/3", node.GetTText("lvTxt").text);
		// The player's own tree reads the same table row, which keeps its level.
		Assert.Equal(1, HeroSkillTreeConfProxy.instance.getTecAdvacedVOListByType(node.type).Find(p => p.level <= 1).level);
		lock (Game.Server.World)
		{
			me.BaseInfo.level = KILL_LEVEL;
		}
		Restart();
		Prisoners()[0].onClickRender();
		Game.View<HackBaseSecondView>("HackBaseSecondView(Clone)").killBtn();
		Assert.Equal(LM.getText("com@confirmKill"), Game.Ok());
		Assert.Equal(LM.getText("com@KillSuccess"), Game.Ok());
		Assert.Equal(Player.HERO_DEAD, executed.Hero.status);
		Assert.Empty(me.UserData.prision.hero_list_);
		Assert.Contains(Game.Server.World.FallenHeroes, d => d.show_info.uin == executed.Uin);
		Game.Frames(0.1);
		Assert.Empty(LoginService.Instance.loginInfo.home_user_data.prision.hero_list_);
		Assert.Empty(Game.Exceptions);
		Tidy(me);
	}

	// My captured hero's screen sends troops to the prison city; the march goes, turns and comes home
	// (seen on the world map), then the player goes back to the city, where the jailer (a second
	// login) sets the hero free.
	[Fact]
	public void Job40_RescueMyCapturedHero()
	{
		using (SecondPlayer jailer = new SecondPlayer("heroes-jailer"))
		{
			Player me = WithHero(p =>
			{
				p.UserData.army_info.army.Clear();
				p.UserData.army_info.out_army.Clear();
				p.AddTroops(SOLDIER, 200);
				jailer.Player.BaseInfo.city_position.x = StartingCity.CITY_X + 10;
				jailer.Player.BaseInfo.city_position.y = StartingCity.CITY_Y;
				Game.Server.World.Imprison(jailer.Player, p);
			});
			GameObject.Find("TopMenuView").GetComponent<TopMenuView>().OnHeroBtnClick();
			Game.View<HeroBeArrestedView>("HeroBeArrestedView(Clone)").goToSave();
			BattleTroopView troops = Game.View<BattleTroopView>("BattleTroopView(Clone)");
			troops.autoChoose();
			troops.go();
			Game.Until(() => me.UserData.army_info.out_army.Count == 1);
			ArmyInfo march = me.UserData.army_info.out_army[0];
			Assert.Equal(2, march.show_info.type);
			Assert.Equal(jailer.Player.BaseInfo.city_position.x, march.show_info.target.x);
			Assert.Equal(200, march.army_desc[0].soldier_num + me.UserData.army_info.army[0].soldier_num);
			Game.Until(() => Application.loadedLevelName == "BattleScene" && Marches().Count == 1);
			Assert.Equal(1, Marches()[0].show_info.status);
			Game.Until(() => Marches().Count == 1 && Marches()[0].show_info.status == 2, 10);
			Game.Until(() => Marches().Count == 0, 10);
			Assert.Empty(me.UserData.army_info.out_army);
			Assert.Equal(200, me.UserData.army_info.army[0].soldier_num);
			GameObject.Find("BottomMenuView").GetComponent<BottomMenuView>().onHome();
			Game.Until(() => Application.loadedLevelName == "BuildingScene" && Game.CityBuilt(), 30);

			// The jailer sets the hero free (#39 seen by the hero's owner).
			jailer.Post(new CsInfo { cmd = CmdID.ReqHeroRealease, ext_info = new CsExtInfo { req_hero_realease = new CmdReqHeroRealease { user = me.Uin } } });
			Assert.Equal(LM.getText("com@heroBeReleas"), Game.Ok());
			Assert.Equal(Player.HERO_FREE, me.Hero.status);
			Assert.False(HeroService.GetInstance.isKilledOrSlaved);
			// The world map's tiles and cities (another area's) still throw while drawn without
			// their art lists; nothing else may.
			Assert.All(Game.Exceptions, e => Assert.Contains("at BattleObject", e));
			Game.Exceptions.Clear();
			Tidy(me);
		}
	}

	// Leaves the account on the server as the other areas' tests (which log in again) may expect a
	// starting city: base level 1, the hero free, no Hack Base or Archives.
	static void Tidy(Player me)
	{
		lock (Game.Server.World)
		{
			me.BaseInfo.level = 1;
			me.SetHeroStatus(Player.HERO_FREE, null);
			me.UserData.building_info.building_list.RemoveAll(b => b.type == HACK_BASE || b.type == ARCHIVES);
		}
	}

	// The marches of the player's city as the client holds them.
	static List<ArmyInfo> Marches()
	{
		return LoginService.Instance.loginInfo.home_user_data.army_info.out_army;
	}

	// The archives, from the profile and from their building, before and after a hero falls.
	[Fact]
	public void Job41_ViewFallenHeroArchives()
	{
		Player me = WithHero(p => Build(p, ARCHIVES, ARCHIVES_PLOT));
		Game.Server.World.FallenHeroes.Clear();
		PlayerDetailsView profile = OpenProfile();
		profile.BtnPanelBtn(1);
		Assert.Equal(LM.getText("com@archivesNoRecord"), Game.Ok());

		Player fallen = Captured("heroes-fallen", me);
		Game.Server.World.Execute(me, fallen);
		profile.BtnPanelBtn(1);
		PlayerDetailsArchivesView archives = Game.View<PlayerDetailsArchivesView>("PlayerDetailsArchivesView(Clone)");
		Game.Frames(0.1);
		Assert.Equal(1, archives.transform.Find("mask/list/List1").GetComponent<SimpleVList>().getRenderNum());
		Assert.Equal(0, archives.transform.Find("mask/list/List2").GetComponent<SimpleVList>().getRenderNum());

		Game.Plot(ARCHIVES_PLOT).building.onClick();
		ArchivesView view = Game.View<ArchivesView>("ArchivesView(Clone)");
		SimpleVList others = view.transform.Find("ArchivesInterface/ContentListMask/ContentList/List2").GetComponent<SimpleVList>();
		Game.Until(() => others.getRenderNum() == 1);
		Game.Frames(0.1);
		Assert.False(view.transform.Find("ArchivesInterface/ContentListMask/ContentList/NoHero").gameObject.activeSelf);
		Assert.Equal(LM.getText("com@theOwner") + fallen.BaseInfo.user_name, others.getRender(0).transform.Find("TxtPanel/Txt_3").GetComponent<Text>().text);
		Assert.Equal(0, view.transform.Find("ArchivesInterface/ContentListMask/ContentList/List1").GetComponent<SimpleVList>().getRenderNum());
		Assert.Empty(Game.Exceptions);
		Tidy(me);
	}

	// Opens the Hack Base by tapping it in the city (once the last one has closed), and returns the cells of its prisoners.
	static HackBaseRender[] Prisoners()
	{
		Game.Frames(0.1);
		Game.Until(() => GameObject.Find("HackBaseFirstView(Clone)") == null);
		Game.Plot(HACK_BASE_PLOT).building.onClick();
		SimpleVList list = Game.View<SimpleVList>("HackBaseFirstView(Clone)/mask/list");
		Game.Frames(0.2);
		List<HackBaseRender> cells = new List<HackBaseRender>();
		for (int i = 0; i < list.getRenderNum(); i++)
		{
			cells.Add(list.getRender(i).GetComponent<HackBaseRender>());
		}
		return cells.ToArray();
	}

	// A player (made as a login does) whose hero jailer holds.
	static Player Captured(string name, Player jailer)
	{
		Player p = Game.Server.World.FindPlayer(name) ?? Game.Server.World.CreatePlayer(name, string.Empty, 0);
		p.RecruitHero(1, "Hero" + p.Uin);
		Game.Server.World.Imprison(jailer, p);
		return p;
	}

	// Puts a level 1 building of type on plot placeID of p's city unless one stands there.
	static void Build(Player p, int type, int placeID)
	{
		DBBuilding city = p.UserData.building_info;
		if (!city.building_list.Exists(b => b.pos == placeID))
		{
			city.building_list.Add(new BuildingBaseInfo { inst = ++city.base_inst, type = type, level = 1, pos = placeID });
		}
	}

	// The cells of the open message board, once its list is filled.
	static PlayerCommentRender[] Comments(string view = "PlayerCommentView(Clone)")
	{
		SimpleVList list = Game.View<SimpleVList>(view + "/Panel/mask/list");
		Game.Until(() => list.getRenderNum() > 0);
		Game.Frames(0.1);
		PlayerCommentRender[] cells = new PlayerCommentRender[list.getRenderNum()];
		for (int i = 0; i < cells.Length; i++)
		{
			cells[i] = list.getRender(i).GetComponent<PlayerCommentRender>();
		}
		return cells;
	}

	// Opens the player's own profile from the top bar's power button, as the player does.
	static PlayerDetailsView OpenProfile()
	{
		GameObject.Find("TopMenuView").GetComponent<TopMenuView>().OnPowerBtnClick();
		PlayerDetailsView view = Game.View<PlayerDetailsView>("PlayerDetailsView(Clone)");
		// The name, after the alliance's short name if the player is in one.
		Game.Until(() => view.GetTText("Panel/headPanel/Panel_1/Panel/namePanel/Text").text.EndsWith(LoginService.Instance.loginInfo.home_user_data.base_info.user_name));
		return view;
	}

	// Opens the hero's screen from the top bar, as the player does.
	static HeroPropertyView OpenHero()
	{
		GameObject.Find("TopMenuView").GetComponent<TopMenuView>().OnHeroBtnClick();
		HeroPropertyView view = Game.View<HeroPropertyView>("HeroPropertyView(Clone)");
		Game.Frames(0.1);
		return view;
	}

	// Gives the logged-in player a free level 1 hero, changed by setup, and starts again.
	static Player WithHero(Action<Player> setup = null)
	{
		Game.Boot();
		Player me = Account;
		lock (Game.Server.World)
		{
			me.RecruitHero(HERO, "Hero" + me.Uin);
			if (setup != null)
			{
				setup(me);
			}
		}
		Restart();
		return me;
	}

	// The game started again (as the player does) on the account it logs in as, with the server's
	// data of it (the exceptions logged before are dropped); the new-player tutorials are marked done so that they leave the menus open. It
	// starts only once the chat socket is up, as a connect still under way would be cut off.
	internal static void Restart()
	{
		Game.Exceptions.Clear();
		Game.Until(ChatConnected);
		lock (Game.Server.World)
		{
			string guide = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", "conf", "conf_newguide_c.xml");
			foreach (XElement step in XDocument.Load(guide).Root.Elements())
			{
				int id = (int)step.Element("newguide_id");
				if ((int)step.Element("newguide_islaststep") == 1 && !Account.BaseInfo.step_list.Contains(id))
				{
					Account.BaseInfo.step_list.Add(id);
				}
			}
		}
		Application.LoadLevel("InitScene");
		Game.Until(() => Application.loadedLevelName != "BuildingScene");
		Game.Until(() => Application.loadedLevelName == "BuildingScene" && Game.CityBuilt() && ChatConnected(), 30);
		Game.Frames(0.3);
	}

	static bool ChatConnected()
	{
		GameObject chat = GameObject.Find("SocketWrapperChat");
		return chat != null && chat.GetComponent<SocketWrapper>().isConnected;
	}

	// The server's record of the account the game logs in as when started.
	static Player Account
	{
		get { return Game.Server.World.FindPlayer(Game.User.name); }
	}

	/// <summary>
	/// Another player with a hero, logged in on a game socket of its own as another device would
	/// be; it sends requests as that player does.
	/// </summary>
	sealed class SecondPlayer : IDisposable
	{
		readonly JFSocket<CsInfo> _socket = new JFSocket<CsInfo>();
		readonly Dictionary<uint, CsInfo> _replies = new Dictionary<uint, CsInfo>();
		uint _trans = 1000;
		public readonly Player Player;

		public SecondPlayer(string name)
		{
			Game.Boot();
			_socket.OnSeverMsg += (info, head) =>
			{
				lock (_replies)
				{
					_replies[head.transaction_id] = info;
				}
			};
			_socket.Connect("127.0.0.1", GameConfig.PORT);
			Game.Until(() => _socket.isConnected);
			Send(new CsInfo { cmd = CmdID.ReqNewLogin, req_login = new CmdReqLogin { user_name = name, password = "" } });
			Player = Game.Server.World.FindPlayer(name);
			if (Player.Hero.hero_id == 0)
			{
				Send(new CsInfo { cmd = CmdID.ReqHeroBuy, ext_info = new CsExtInfo { req_hero_buy = new CmdReqHeroBuy { hero_id = 1, hero_name = "Hero" + Player.Uin } } });
			}
		}

		// Posts a comment on the board of player uin.
		public void Comment(int uin, string text)
		{
			Send(new CsInfo { cmd = CmdID.ReqSendUserComment, ext_info = new CsExtInfo { req_send_user_comment = new CmdReqSendUserComment { to_uin = uin, from_uin = Player.Uin, content = text } } });
		}

		// Sends req and waits for its reply.
		public CsInfo Send(CsInfo req)
		{
			uint trans = Post(req);
			CsInfo reply = null;
			Game.Until(() =>
			{
				lock (_replies)
				{
					return _replies.TryGetValue(trans, out reply);
				}
			});
			Assert.Equal(0, reply.result);
			return reply;
		}

		// Sends req (one the client has no reply for) and returns its transaction id.
		public uint Post(CsInfo req)
		{
			uint trans = ++_trans;
			System.IO.MemoryStream stream = new System.IO.MemoryStream();
			ProtoBuf.Serializer.Serialize(stream, req);
			_socket.SendMessage(stream, new HeadStruct { frame_command = (uint)req.cmd, transaction_id = trans });
			return trans;
		}

		public void Dispose()
		{
			_socket.Closed();
		}
	}
}
