using System;
using System.Collections.Generic;
using System.Linq;
using data;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The world-map and battle jobs (#91-#97, #101-#103 of notes/JOBS.md), done as the player does them
/// on the battle map (BattleScene) and the world map (WorldScene).
/// </summary>
public class WorldTests : IDisposable
{
	// What the account had before the test changed it (troops, research, bookmarks, buildings,
	// buffs, city place),
	// given back when the test ends so that other tests find it as they left it.
	static Player s_saved;
	static CUserData s_before;

	// The starting city's place (StartingCity); the tests' map objects stand around it.
	const int KINGDOM = 1;
	const int HOME_X = 100;
	const int HOME_Y = 100;
	// The scouting research (research_c, func 11 = scout_effect_func) and its class.
	const int SCOUT_RESEARCH = 1990;
	const int SCOUT_RESEARCH_CLASS = 199;
	// Soldiers of each type my city has for a test: more than a troop and the hero it may lead
	// (herodata_c cost) take.
	const int SOLDIERS = 5000;
	// The radar building at level 3 (build_c 236, class 36 = radar_class) and the inside plot it is put on.
	const int RADAR = 236;
	const int RADAR_PLOT = 27;
	// The radar level (the highest of build_c) from which its detail tells what the march comes for.
	const int RADAR_LEVEL = 3;
	// The item that raises the bookmark list's capacity (items_c 42).
	const int BOOKMARK_ITEM = 42;
	// A scout's march action (ArmyActionType.SPY).
	const int SPY_ACTION = 1;
	// A kingdom so far from mine (the world grid's row 10, column 10) that no march reaches it
	// within the longest march time (WorldDistance).
	const int FAR_KINGDOM = 170;
	// Hero 2 of startherodata_c.
	const int HERO = 2;
	// The item a march on its way out is recalled with (items_c 352).
	const int RECALL_ITEM = 352;

	// From the city to the battle map; a search for a bad, then a good coordinate shows the city
	// standing there; the world map shows my kingdom, whose tile takes me back to the battle map at
	// its middle (256, 256), and home goes back to the city.
	[Fact]
	public void Job91_BrowseTheMapsAndJumpToCoordinates()
	{
		Player other = Neighbour("world-browse", 260, 260);
		Restart();
		ToBattleMap();
		Game.Until(() => Cities().Exists(c => c.data.position.x == HOME_X && c.data.position.y == HOME_Y));
		GameObject.Find("BattleUI").GetComponent<BattleUI>().onSearch();
		SearchKingdomByPosPanel search = Game.View<SearchKingdomByPosPanel>("SearchKingdomByPosPanel(Clone)");
		Game.Fill(search, "Panel/txts/xTxt", "");
		search.search();
		Assert.Equal(LM.getText("com@inputGoodPos"), Game.Ok());
		Game.Fill(search, "Panel/txts/xTxt", "260");
		Game.Fill(search, "Panel/txts/yTxt", "260");
		search.search();
		Game.Until(() => Cities().Exists(c => c.data.id == other.Uin));
		Assert.True(search == null);

		GameObject.Find("BattleUI").GetComponent<BattleUI>().onWorldMap();
		Game.Until(() => Application.loadedLevelName == "WorldScene", 30);
		GameObject kingdom = null;
		Game.Until(() => (kingdom = GameObject.Find("World").GetComponent<RefreshKingdomManager>().getISOObjectInTile(KINGDOM)) != null);
		kingdom.GetComponent<WorldKingdom>().onTouchClick(new TileVOWithK(KINGDOM, GameObject.Find("World").GetComponent<TileManager>().getTileByIndex(KINGDOM)));
		Game.View<EnterKingdomView>("EnterKingdomView(Clone)").onClick();
		Game.Until(() => Application.loadedLevelName == "BattleScene", 30);
		Game.Until(() => Cities().Exists(c => c.data.id == other.Uin));

		Home();
		Assert.Empty(Game.Exceptions);
	}

	// A neighbour's city is tapped and attacked: a city kingdoms away (found by the search) is
	// refused as too far to march to; without troops chosen the march is refused; with
	// the chosen ones it leaves, is seen on the road, and comes home with a report for both sides.
	// The neighbour's camp is attacked from its view, and its city, holding my hero, from the
	// hero button's rescue.
	[Fact]
	public void Job92_AttackACity()
	{
		Player other = Neighbour("world-attack", 104, 104);
		WithTroops(p =>
		{
			other.UserData.prision.hero_list_.Clear();
			if (p.Hero.hero_id == 0)
			{
				p.RecruitHero(HERO, "Hero" + p.Uin);
			}
			Game.Server.World.Imprison(other, p);
			Game.Server.World.Camps.RemoveAll(c => c.id == other.Uin);
			Game.Server.World.Camps.Add(new MapCampNode { position = new Position { k = KINGDOM, x = 102, y = 104 }, id = other.Uin, name = other.BaseInfo.user_name });
		});
		Player me = Game.Me;
		int reports = Reports(other);
		Player far = Neighbour("world-far", 500, 500, FAR_KINGDOM);
		ToBattleMap();
		Search(FAR_KINGDOM, 500, 500);
		BattleObjectCity city = null;
		Game.Until(() => (city = Cities().Find(c => c.data.id == far.Uin)) != null);
		city.onTouchClick(null);
		Game.View<BattleCityView>("BattleCityView(Clone)").attack();
		BattleTroopView troops = Game.View<BattleTroopView>("BattleTroopView(Clone)");
		troops.autoChoose();
		troops.go();
		Assert.Equal(LM.getText("com@toFarToMarch"), Game.Ok());
		UnityEngine.Object.Destroy(troops.gameObject);
		Search(KINGDOM, 104, 104);
		Game.Until(() => (city = Cities().Find(c => c.data.id == other.Uin)) != null);
		city.onTouchClick(null);
		Game.View<BattleCityView>("BattleCityView(Clone)").attack();
		troops = Game.View<BattleTroopView>("BattleTroopView(Clone)");
		troops.go();
		Assert.Equal(LM.getText("com@needAtleastOneArmy"), Game.Ok());
		troops.autoChoose();
		troops.go();
		Game.Until(() => me.UserData.army_info.out_army.Count == 1);
		Assert.True(Soldiers(me) < 2 * SOLDIERS);
		Game.Until(() => GameObject.FindGameObjectWithTag("GlobalWorld").GetComponentsInChildren<BattleObjectArmy>().Length > 0);
		Game.Until(() => Reports(me) == 1 && Reports(other) == reports + 1, 10);
		Game.Until(() => me.UserData.army_info.out_army.Count == 0, 10);
		Assert.Equal(2 * SOLDIERS, Soldiers(me));
		Game.Until(() => LoginService.Instance.loginInfo.home_user_data.army_info.out_army.Count == 0);

		BattleObjectCamp camp = null;
		Game.Until(() => (camp = Array.Find(GameObject.FindGameObjectWithTag("GlobalWorld").GetComponentsInChildren<BattleObjectCamp>(),
			c => c.data != null && c.data.id == other.Uin && c.gameObject.activeInHierarchy)) != null);
		camp.onTouchClick(null);
		Game.View<BattleCampView>("BattleCampView(Clone)").attack();
		Assert.Equal(102, March(reports + 2).x);
		Home();

		GameObject.Find("TopMenuView").GetComponent<TopMenuView>().OnHeroBtnClick();
		Game.View<HeroBeArrestedView>("HeroBeArrestedView(Clone)").goToSave();
		Assert.Equal(104, March(reports + 3).x);
		lock (Game.Server.World)
		{
			Game.Server.World.Camps.RemoveAll(c => c.id == other.Uin);
			other.UserData.prision.hero_list_.Clear();
			me.SetHeroStatus(Player.HERO_FREE, null);
		}
		Assert.Empty(Game.Exceptions);
	}

	// Sends the chosen troops from the open troop view and waits until the neighbour at (104, 104)
	// has reports reports and my march is home; returns where the march went.
	static Position March(int reports)
	{
		BattleTroopView troops = Game.View<BattleTroopView>("BattleTroopView(Clone)");
		troops.autoChoose();
		troops.go();
		Position target = null;
		Game.Until(() => Game.Me.UserData.army_info.out_army.Count == 1 && (target = Game.Me.UserData.army_info.out_army[0].show_info.target) != null);
		Game.Until(() => Reports(Game.Server.World.CityAt(new Position { k = KINGDOM, x = 104, y = 104 })) == reports, 10);
		Game.Until(() => Game.Me.UserData.army_info.out_army.Count == 0, 10);
		Game.Until(() => LoginService.Instance.loginInfo.home_user_data.army_info.out_army.Count == 0);
		return target;
	}

	// The wood tile (conf_commonres_c type 1) the world placed beside my new city is gathered: the
	// army camps on it, comes home with its load after a while, and the gathering report is filed.
	[Fact]
	public void Job94_GatherResourcesFromATile()
	{
		WithTroops();
		MapSouceNode tile = Game.Server.World.Sources.Find(t => t.type == 1 && Beside(t.position));
		Position at = tile.position;
		int left = tile.leftnum;
		Player me = Game.Me;
		ulong wood = me.BaseInfo.source1;
		BattleSourceView view = OpenTile(at);
		Assert.True(view.transform.Find("Panel/btns/infoAndOccupy").gameObject.activeSelf);
		view.onOccupy();
		BattleTroopView troops = Game.View<BattleTroopView>("BattleTroopView(Clone)");
		troops.autoChoose();
		troops.go();
		Game.Until(() => LoginService.Instance.loginInfo.home_user_data.army_info.source_army.Count == 1, 10);
		Assert.Equal(me.Uin, tile.id);
		Game.Until(() => me.UserData.army_info.out_army.Count == 1 && tile.id == 0, 10);
		Game.Until(() => me.UserData.army_info.out_army.Count == 0, 10);
		Assert.True(me.BaseInfo.source1 > wood);
		Assert.Equal(left - (int)(me.BaseInfo.source1 - wood), tile.leftnum);
		Assert.Equal(1, Reports(me));
		Game.Until(() => LoginService.Instance.loginInfo.home_user_data.army_info.out_army.Count == 0);
		Game.Until(() => LoginService.Instance.getSourceNum(1) >= me.BaseInfo.source1);
		Home();
		Assert.Empty(Game.Exceptions);
	}

	// An army gathering on my tile is recalled from the tile's view: it leaves the tile at once. A
	// march on its way there is recalled from its panel on the map for the recall item, then, with
	// none left, for the item's price in gems.
	[Fact]
	public void Job97_RecallAnArmy()
	{
		Position at = new Position { k = KINGDOM, x = 98, y = 102 };
		WithTroops(p => p.AddItem(RECALL_ITEM, 1 - p.ItemCount(RECALL_ITEM)));
		MapSouceNode tile = Game.Server.World.PlaceSource(at, 2, 1, 50000);
		Player me = Game.Me;
		OpenTile(at).onOccupy();
		BattleTroopView troops = Game.View<BattleTroopView>("BattleTroopView(Clone)");
		troops.autoChoose();
		troops.go();
		Game.Until(() => tile.id == me.Uin, 10);
		BattleSourceView view = OpenTile(at);
		Assert.True(view.transform.Find("Panel/btns/spyAndCallback").gameObject.activeSelf);
		view.onBack();
		Game.Until(() => me.UserData.army_info.source_army.Count == 0 && me.UserData.army_info.out_army.Count == 1, 2);
		Assert.Equal(0, tile.id);
		Game.Until(() => me.UserData.army_info.out_army.Count == 0, 10);
		Assert.Equal(2 * SOLDIERS, Soldiers(me));
		Game.Until(() => LoginService.Instance.loginInfo.home_user_data.army_info.source_army.Count == 0);
		int gems = me.BaseInfo.cash;
		RecallOnTheWay(at);
		Assert.Equal(0, me.ItemCount(RECALL_ITEM));
		Assert.Equal(gems, me.BaseInfo.cash);
		RecallOnTheWay(at);
		Assert.Equal(gems - TInstance<ItemConfProxy>.GetInstance.GetItemVOByID(RECALL_ITEM).nPrice, me.BaseInfo.cash);
		Game.Until(() => LoginService.Instance.loginInfo.home_user_data.base_info.cash == me.BaseInfo.cash);
		Home();
		Assert.Empty(Game.Exceptions);
	}

	// Sends the chosen troops to the tile at pos and, on their way, recalls them from the march's
	// panel on the map (tapping the march), confirming the recall item's use; waits until they are home.
	static void RecallOnTheWay(Position pos)
	{
		OpenTile(pos).onOccupy();
		BattleTroopView troops = Game.View<BattleTroopView>("BattleTroopView(Clone)");
		troops.autoChoose();
		troops.go();
		BattleObjectArmy army = null;
		Game.Until(() => (army = Array.Find(GameObject.FindGameObjectWithTag("GlobalWorld").GetComponentsInChildren<BattleObjectArmy>(),
			a => a.data != null && a.data.id == Game.Me.Uin && a.gameObject.activeInHierarchy)) != null);
		army.onTouchClick(null);
		Game.View<BattleArmyInfoView>("BattleArmyInfoView(Clone)").callBack();
		Game.View<UseSingleItemView>("UseSingleItemView(Clone)").onClick();
		Game.Until(() => Game.Me.UserData.army_info.out_army.Count == 0, 10);
		Game.Until(() => LoginService.Instance.loginInfo.home_user_data.army_info.out_army.Count == 0);
	}

	// An empty tile is occupied: my camp stands on it; from the camp's view it is recalled and the
	// army goes home.
	[Fact]
	public void Job95_OccupyAnEmptyTile()
	{
		WithTroops();
		Player me = Game.Me;
		ToBattleMap();
		BattleObjectBg bg = null;
		Game.Until(() => (bg = Array.Find(GameObject.FindGameObjectWithTag("GlobalWorld").GetComponentsInChildren<BattleObjectBg>(),
			b => b.data != null && b.data.k == KINGDOM && b.data.x == 96 && b.data.y == 98)) != null);
		bg.onTouchClick(null);
		Game.View<BattleBgView>("BattleBgView(Clone)").onOccupy();
		BattleTroopView troops = Game.View<BattleTroopView>("BattleTroopView(Clone)");
		troops.autoChoose();
		troops.go();
		BattleObjectCamp camp = null;
		Game.Until(() => (camp = Array.Find(GameObject.FindGameObjectWithTag("GlobalWorld").GetComponentsInChildren<BattleObjectCamp>(),
			c => c.data != null && c.data.id == me.Uin && c.gameObject.activeInHierarchy)) != null, 10);
		Assert.Single(me.UserData.army_info.source_army);
		Assert.Single(LoginService.Instance.loginInfo.home_user_data.army_info.source_army);
		camp.onTouchClick(null);
		BattleCampView view = Game.View<BattleCampView>("BattleCampView(Clone)");
		Assert.True(view.transform.Find("Panel/btnsPanel/list/selfBtns").gameObject.activeSelf);
		view.callBack();
		Game.Until(() => me.UserData.army_info.source_army.Count == 0 && Game.Server.World.CampAt(new Position { k = KINGDOM, x = 96, y = 98 }) == null, 2);
		Game.Until(() => me.UserData.army_info.out_army.Count == 0, 10);
		Assert.Equal(2 * SOLDIERS, Soldiers(me));
		Home();
		Assert.Empty(Game.Exceptions);
	}

	// A new player's city, on a tile of its own, is scouted once my research (1990, scout_effect_func)
	// is done: the scout leaves with no troops for its cost in resource 5 (detected_cost) and comes
	// home; each side gets its report. Then the neighbour's resource tile, its camp and the kingdom's
	// Miracle are scouted from their views.
	[Fact]
	public void Job93_ScoutACity()
	{
		Game.Boot();
		Player other = Game.Server.World.FindPlayer("world-scout") ?? Game.Server.World.CreatePlayer("world-scout", string.Empty, 0);
		Position home = other.BaseInfo.city_position;
		Position at = new Position { k = KINGDOM, x = 98, y = 104 };
		WithTroops(p =>
		{
			p.UserData.building_info.reseach_info.id_list.RemoveAll(r => r.class_type == SCOUT_RESEARCH_CLASS);
			p.UserData.building_info.reseach_info.id_list.Add(new ReaeachClassInfo { id = SCOUT_RESEARCH, class_type = SCOUT_RESEARCH_CLASS });
			Game.Server.World.PlaceSource(at, 1, 1, 50000).id = other.Uin;
			Game.Server.World.Camps.RemoveAll(c => c.id == other.Uin);
			Game.Server.World.Camps.Add(new MapCampNode { position = new Position { k = KINGDOM, x = 102, y = 98 }, id = other.Uin, name = other.BaseInfo.user_name });
		});
		Player me = Game.Me;
		Assert.False(World.SamePlace(home, me.BaseInfo.city_position));
		ulong silver = me.BaseInfo.source5;
		int reports = Reports(other);
		ToBattleMap();
		Search(home.k, home.x, home.y);
		BattleObjectCity city = null;
		Game.Until(() => (city = Cities().Find(c => c.data.id == other.Uin)) != null);
		city.onTouchClick(null);
		Game.View<BattleCityView>("BattleCityView(Clone)").spy();
		BattleSpyView spy = null;
		Game.Until(() => (spy = UnityEngine.Object.FindObjectOfType<BattleSpyView>()) != null);
		EngineLoop.Frame();
		spy.spy();
		Game.Until(() => me.UserData.army_info.out_army.Count == 1);
		Assert.Equal(SPY_ACTION, me.UserData.army_info.out_army[0].show_info.type);
		Assert.Equal(silver - (ulong)ParamConfProxy.instance.GetIntParam("detected_cost"), me.BaseInfo.source5);
		Game.Until(() => Reports(me) == 1 && Reports(other) == reports + 1, 10);
		Game.Until(() => me.UserData.army_info.out_army.Count == 0, 10);

		Search(KINGDOM, HOME_X, HOME_Y);
		OpenTile(at).onSpy();
		Assert.Equal(98, Scout(2).x);
		BattleObjectCamp camp = null;
		Game.Until(() => (camp = Array.Find(GameObject.FindGameObjectWithTag("GlobalWorld").GetComponentsInChildren<BattleObjectCamp>(),
			c => c.data != null && c.data.id == other.Uin && c.gameObject.activeInHierarchy)) != null);
		camp.onTouchClick(null);
		Game.View<BattleCampView>("BattleCampView(Clone)").spy();
		Assert.Equal(102, Scout(3).x);
		BattleMiracleView.create().data = new MapCenterNode { position = new Position { k = KINGDOM, x = 256, y = 256 }, status = 1, status_end_time = World.Now + 3600 };
		Game.View<BattleMiracleView>("BattleMiracleView(Clone)").onSpy();
		Assert.Equal(256, Scout(4).x);
		lock (Game.Server.World)
		{
			Game.Server.World.Sources.RemoveAll(t => t.id == other.Uin);
			Game.Server.World.Camps.RemoveAll(c => c.id == other.Uin);
		}
		Home();
		Assert.Empty(Game.Exceptions);
	}

	// Sends the scout from the open scout view and waits until I have reports reports and it is
	// home; returns where it went.
	static Position Scout(int reports)
	{
		BattleSpyView spy = null;
		Game.Until(() => (spy = UnityEngine.Object.FindObjectOfType<BattleSpyView>()) != null);
		EngineLoop.Frame();
		spy.spy();
		Position target = null;
		Game.Until(() => Game.Me.UserData.army_info.out_army.Count == 1 && (target = Game.Me.UserData.army_info.out_army[0].show_info.target) != null);
		Game.Until(() => Reports(Game.Me) == reports, 10);
		Game.Until(() => Game.Me.UserData.army_info.out_army.Count == 0, 10);
		Game.Until(() => LoginService.Instance.loginInfo.home_user_data.army_info.out_army.Count == 0);
		return target;
	}

	// The monster (conf_commonmonster_c row 1) the world placed beside my new city is hunted with the
	// hero: the march leaves with it, the monster is gone from the map when it is slain, and the
	// report is filed.
	[Fact]
	public void Job96_HuntAMonster()
	{
		WithTroops(p =>
		{
			if (p.Hero.hero_id == 0)
			{
				p.RecruitHero(HERO, "Hero" + p.Uin);
			}
			p.SetHeroStatus(Player.HERO_FREE, null);
		});
		Player me = Game.Me;
		Position at = Game.Server.World.Monsters.Find(m => m.res_id == 1 && Beside(m.position)).position;
		ToBattleMap();
		BattleObjectMonster monster = null;
		Game.Until(() => (monster = Array.Find(GameObject.FindGameObjectWithTag("GlobalWorld").GetComponentsInChildren<BattleObjectMonster>(),
			m => m.data != null && m.data.position.x == at.x && m.data.position.y == at.y && m.gameObject.activeInHierarchy)) != null);
		Game.Frames(0.2);
		monster.onTouchClick(null);
		Game.View<HeroTroopView>("HeroTroopView(Clone)").atk1();
		BattleTroopView troops = Game.View<BattleTroopView>("BattleTroopView(Clone)");
		troops.autoChoose();
		Assert.True(BattleTroopSession.instance.hasHero);
		troops.go();
		Game.Until(() => me.UserData.army_info.out_army.Count == 1);
		Assert.Equal(HERO, me.UserData.army_info.out_army[0].hero_id);
		Game.Until(() => Reports(me) == 1, 10);
		Assert.Null(Game.Server.World.MonsterAt(at));
		Game.Until(() => BattleService.Instance.getBattleMapInfo(at.k, at.x, at.y).monsterNode == null);
		Game.Until(() => me.UserData.army_info.out_army.Count == 0, 10);
		Home();
		Assert.Empty(Game.Exceptions);
	}

	// Bookmarks: the list's capacity is raised with its item from the bag, a position sent in a mail
	// is saved (twice: the second is refused), one bookmark is renamed, one deleted, and the last
	// one takes me to its place.
	[Fact]
	public void Job101_ManageMapBookmarks()
	{
		Game.Boot();
		Player friend = MailTests.Friend("world-bookmarks");
		Restart(p =>
		{
			p.UserData.bookmark_info.max_num = 1;
			p.UserData.bookmark_info.bookmark_info_list.Clear();
			p.UserData.bookmark_info.bookmark_info_list.Add(new BookmarkInfo { intst_id = 1, position = new Position { k = KINGDOM, x = 256, y = 256 }, title = "Rally", type = 2 });
		});
		Player me = Game.Me;
		DBBookmarkInfo marks = me.UserData.bookmark_info;
		Game.Server.Grant(me.Uin, new Cost(), BOOKMARK_ITEM, 1);
		Game.Frames(0.2);
		new HandleUseItemCommand().Excute(new UseItemData { pItemVO = TInstance<ItemConfProxy>.GetInstance.GetItemVOByID(BOOKMARK_ITEM) });
		Assert.Equal(LM.getText("com@MapMarkAlertView_addS"), Game.Ok());
		Assert.Equal(marks.max_num, LoginService.Instance.loginInfo.home_user_data.bookmark_info.max_num);
		Assert.True(marks.max_num > 1);
		Assert.Equal(0, me.ItemCount(BOOKMARK_ITEM));

		lock (Game.Server.World)
		{
			Game.Server.World.SendMail(friend.Uin, me.Uin, "meet", "here").Info.bookmark_info.Add(new BookmarkInfo { position = new Position { k = KINGDOM, x = 300, y = 310 }, title = "Gate", type = 1 });
		}
		Game.Until(() => GameObject.Find("MailView(Clone)") == null);
		BottomMenuView.instance.OnMail();
		MailView mails = Game.View<MailView>("MailView(Clone)");
		SimpleVList rows = mails.GetTUI<SimpleVList>("Panel/Panel_Read/Panel/Mask/List");
		Game.Until(() => rows.getRenderNum() > 0);
		Game.Frames(0.1);
		rows.getRender(0).GetComponent<MailRender>().onClickRender();
		MailMessageView mail = Game.View<MailMessageView>("MailMessageView(Clone)");
		SimpleVList places = mail.GetTUI<SimpleVList>("Panel/Mask/List/Panel_Position");
		Game.Until(() => places.getRenderNum() == 1);
		MailPositionRender place = places.getRender(0).GetComponent<MailPositionRender>();
		place.OnSaveBtnClick();
		Game.Until(() => marks.bookmark_info_list.Count == 2 && LoginService.Instance.loginInfo.home_user_data.bookmark_info.bookmark_info_list.Count == 2);
		place.OnSaveBtnClick();
		Assert.Equal(LM.getText("com@mapMarkHave"), Game.Ok());
		UnityEngine.Object.Destroy(mail.gameObject);
		UnityEngine.Object.Destroy(mails.gameObject);

		ToBattleMap();
		GameObject.Find("BattleUI").GetComponent<BattleUI>().onConnect();
		MapMarkView view = Game.View<MapMarkView>("MapMarkView(Clone)");
		SimpleVList list = view.GetTUI<SimpleVList>("Panel/mask0/list");
		Game.Until(() => list.getRenderNum() == 2);
		Game.Frames(0.1);
		Assert.Equal("2 / " + marks.max_num, view.GetTText("Panel/tab/Button_1/maxTxt").text);
		MapMarkRender gate = Mark(list, "Gate");
		gate.changeBtn();
		MapMarkAlertView edit = Game.View<MapMarkAlertView>("MapMarkAlertView(Clone)");
		edit.clickToChooseType(3);
		Game.Fill(edit, "Panel/inputTitle/InputField", "Old gate");
		edit.okBtn();
		Assert.Equal(LM.getText("com@changeSuccess"), Game.Hint());
		BookmarkInfo renamed = marks.bookmark_info_list.Find(m => m.position.x == 300);
		Assert.Equal("Old gate", renamed.title);
		Assert.Equal(3, renamed.type);
		Game.Until(() => gate.GetTText("Panel_1/Text_1").text == "Old gate");
		Mark(list, "Rally").delBtn();
		Game.Until(() => marks.bookmark_info_list.Count == 1);
		Game.Until(() => view.GetTText("Panel/tab/Button_1/maxTxt").text == "1 / " + marks.max_num);
		Player there = Neighbour("world-bookmarks-gate", 300, 310);
		Mark(list, "Old gate").goToBtn();
		Game.Until(() => view == null);
		Game.Until(() => Cities().Exists(c => c.data.id == there.Uin));
		Home();
		Assert.Empty(Game.Exceptions);
	}

	// A neighbour holds my hero: its city on the map shows the heroes in its prison.
	[Fact]
	public void Job103_ViewHeroesHeldByAnotherCity()
	{
		Player jailer = Neighbour("world-jailer", 102, 96);
		Restart(p =>
		{
			jailer.UserData.prision.hero_list_.Clear();
			if (p.Hero.hero_id == 0)
			{
				p.RecruitHero(HERO, "Hero" + p.Uin);
			}
			Game.Server.World.Imprison(jailer, p);
		});
		Player me = Game.Me;
		ToBattleMap();
		BattleObjectCity city = null;
		Game.Until(() => (city = Cities().Find(c => c.data.id == jailer.Uin)) != null);
		Assert.Equal(new[] { me.Uin }, city.data.prison_hero);
		city.onTouchClick(null);
		BattleCityView view = Game.View<BattleCityView>("BattleCityView(Clone)");
		Game.Frames(0.3);
		view.showSlavedHero();
		SimpleVList list = Game.View<SimpleVList>("BattleSlavedHerosView(Clone)/Panel/mask/list");
		Game.Until(() => list.getRenderNum() == 1);
		Game.Frames(0.1);
		BattleSlavedHeroRender hero = list.getRender(0).GetComponent<BattleSlavedHeroRender>();
		Assert.Equal(me.Hero.hero_name, hero.GetTText("nameTxt").text);
		Assert.Equal(me.BaseInfo.user_name, hero.GetTText("ownTxt").text);
		lock (Game.Server.World)
		{
			jailer.UserData.prision.hero_list_.Clear();
			me.SetHeroStatus(Player.HERO_FREE, null);
		}
		Home();
		Assert.Empty(Game.Exceptions);
	}

	// Another player attacks my city: my radar (a level 3 radar building in the city) lists the coming march,
	// its detail tells it is a strike, and the warning goes once the march has arrived.
	[Fact]
	public void Job102_RadarWarnsOfAComingMarch()
	{
		Restart(p =>
		{
			DBBuilding city = p.UserData.building_info;
			city.building_list.RemoveAll(b => b.pos == RADAR_PLOT);
			city.building_list.Add(new BuildingBaseInfo { inst = ++city.base_inst, type = RADAR, level = RADAR_LEVEL, pos = RADAR_PLOT });
			p.UserData.db_radar.rader_list.Clear();
		});
		Player me = Game.Me;
		Player enemy = Neighbour("world-radar", 110, 110);
		lock (Game.Server.World)
		{
			enemy.UserData.army_info.army.Clear();
			enemy.UserData.army_info.out_army.Clear();
			enemy.AddTroops(1, 10);
		}
		JFSocket<CsInfo> socket = new JFSocket<CsInfo>();
		socket.Connect("127.0.0.1", GameConfig.PORT);
		Game.Until(() => socket.isConnected);
		Send(socket, new CsInfo { cmd = CmdID.ReqNewLogin, req_login = new CmdReqLogin { user_name = enemy.LoginName, password = "" } });
		Game.Frames(0.3);
		ArmyInfo attack = new ArmyInfo { show_info = new ArmyShowInfo { type = 2, from = enemy.BaseInfo.city_position, target = me.BaseInfo.city_position } };
		attack.army_desc.Add(new ArmyDesc { soldier_type = 1, soldier_num = 10 });
		Send(socket, new CsInfo { cmd = CmdID.ReqArmyAction, req_armyaction = new CmdReqArmyAction { army_info = attack } });
		Game.Until(() => LoginService.Instance.loginInfo.home_user_data.db_radar.rader_list.Exists(r => r.uin == enemy.Uin));

		Game.Plot(RADAR_PLOT).building.onClick();
		SimpleVList list = Game.View<SimpleVList>("RadarView(Clone)/Mask/List");
		Game.Until(() => list.getRenderNum() == 1);
		Game.Frames(0.1);
		list.getRender(0).GetComponent<RadarRender>().OnBtnClick();
		RadarDetalView detail = Game.View<RadarDetalView>("RadarDetalView(Clone)");
		Game.Until(() => detail.GetTText("Panel/Mask/List/Panel_Base/Panel_Type/Text").text == LM.getText("com@ArmyType", LM.getText("com@ttack")));
		Game.Until(() => !LoginService.Instance.loginInfo.home_user_data.db_radar.rader_list.Exists(r => r.uin == enemy.Uin), 10);
		Assert.Empty(me.UserData.db_radar.rader_list);
		socket.Closed();
		UnityEngine.Object.Destroy(GameObject.Find("RadarView(Clone)"));
		Assert.Empty(Game.Exceptions);
	}

	// Sends req on another player's game socket.
	static void Send(JFSocket<CsInfo> socket, CsInfo req)
	{
		System.IO.MemoryStream stream = new System.IO.MemoryStream();
		ProtoBuf.Serializer.Serialize(stream, req);
		socket.SendMessage(stream, new HeadStruct { frame_command = (uint)req.cmd, transaction_id = 1 });
	}

	// The bookmark cell showing title.
	static MapMarkRender Mark(SimpleVList list, string title)
	{
		MapMarkRender mark = null;
		Game.Until(() =>
		{
			for (int i = 0; i < list.getRenderNum(); i++)
			{
				MapMarkRender r = list.getRender(i).GetComponent<MapMarkRender>();
				if (r.gameObject.activeInHierarchy && r.GetTText("Panel_1/Text_1").text == title)
				{
					mark = r;
					return true;
				}
			}
			return false;
		});
		return mark;
	}

	// Taps the resource tile at pos on the battle map (going there first) and returns its view.
	static BattleSourceView OpenTile(Position pos)
	{
		ToBattleMap();
		BattleObjectSource tile = null;
		Game.Until(() => (tile = Array.Find(GameObject.FindGameObjectWithTag("GlobalWorld").GetComponentsInChildren<BattleObjectSource>(),
			s => s.data != null && s.data.position.x == pos.x && s.data.position.y == pos.y)) != null);
		Game.Frames(0.2);
		tile.onTouchClick(null);
		return Game.View<BattleSourceView>("BattleSourceView(Clone)");
	}

	// Goes from the city to the battle map by the bottom menu's home button, as the player does.
	static void ToBattleMap()
	{
		Game.Boot();
		Game.Exceptions.Clear();
		if (Application.loadedLevelName != "BattleScene")
		{
			GameObject.Find("BottomMenuView").GetComponent<BottomMenuView>().onHome();
			Game.Until(() => Application.loadedLevelName == "BattleScene", 30);
		}
		Game.Frames(0.5);
	}

	// Gives the account back what the test changed and starts again, so that the client reads it.
	public void Dispose()
	{
		if (s_saved == null)
		{
			return;
		}
		Player p = s_saved;
		CUserData before = s_before;
		s_saved = null;
		lock (Game.Server.World)
		{
			CUserData now = p.UserData;
			now.army_info.army.Clear();
			now.army_info.army.AddRange(before.army_info.army);
			now.army_info.out_army.Clear();
			now.army_info.source_army.Clear();
			now.building_info.reseach_info.id_list.Clear();
			now.building_info.reseach_info.id_list.AddRange(before.building_info.reseach_info.id_list);
			now.bookmark_info = before.bookmark_info;
			now.building_info.building_list.Clear();
			now.building_info.building_list.AddRange(before.building_info.building_list);
			now.base_info.city_position = before.base_info.city_position;
			now.base_info.base_k = before.base_info.base_k;
			now.buff_info.item_buff.Clear();
			now.buff_info.item_buff.AddRange(before.buff_info.item_buff);
		}
		Game.Until(() => Application.loadedLevelName == "BuildingScene" || Application.loadedLevelName == "BattleScene", 30);
		Restart();
		s_saved = null;
	}

	// Goes back from the battle map to the city by the bottom menu's home button.
	static void Home()
	{
		GameObject.Find("BottomMenuView").GetComponent<BottomMenuView>().onHome();
		Game.Until(() => Application.loadedLevelName == "BuildingScene", 30);
		Game.Until(Game.CityBuilt, 30);
	}

	// The soldiers in p's city.
	static int Soldiers(Player p)
	{
		lock (Game.Server.World)
		{
			return p.UserData.army_info.army.ConvertAll(a => a.soldier_num).Sum();
		}
	}

	// Whether pos is a few steps from my city's starting place, where the world put what it placed
	// beside my new city.
	static bool Beside(Position pos)
	{
		return pos.k == KINGDOM && Math.Abs(pos.x - HOME_X) <= 3 && Math.Abs(pos.y - HOME_Y) <= 3;
	}

	// The reports in p's report box.
	static int Reports(Player p)
	{
		lock (Game.Server.World)
		{
			return p.MailBox(Player.REPORTS).Count;
		}
	}

	// The cities drawn on the battle map.
	static List<BattleObjectCity> Cities()
	{
		List<BattleObjectCity> cities = new List<BattleObjectCity>();
		foreach (BattleObjectCity c in GameObject.FindGameObjectWithTag("GlobalWorld").GetComponentsInChildren<BattleObjectCity>())
		{
			if (c.data != null && c.gameObject.activeInHierarchy)
			{
				cities.Add(c);
			}
		}
		return cities;
	}

	// Centres the battle map on x, y of kingdom k by the map's search, as the player does.
	public static void Search(int k, int x, int y)
	{
		GameObject.Find("BattleUI").GetComponent<BattleUI>().onSearch();
		SearchKingdomByPosPanel search = Game.View<SearchKingdomByPosPanel>("SearchKingdomByPosPanel(Clone)");
		Game.Fill(search, "Panel/txts/kTxt", k.ToString());
		Game.Fill(search, "Panel/txts/xTxt", x.ToString());
		Game.Fill(search, "Panel/txts/yTxt", y.ToString());
		search.search();
		Game.Until(() => search == null);
	}

	// Another player (made as a login does), whose city stands at x, y of kingdom k (mine unless told).
	static Player Neighbour(string name, int x, int y, int k = KINGDOM)
	{
		Game.Boot();
		Player p = Game.Server.World.FindPlayer(name) ?? Game.Server.World.CreatePlayer(name, string.Empty, 0);
		lock (Game.Server.World)
		{
			p.BaseInfo.city_position = new Position { k = k, x = x, y = y };
		}
		return p;
	}

	// Gives my city SOLDIERS soldiers of type 1 and 2 (unit_c), changed by setup, and starts again so that
	// the client reads them.
	static void WithTroops(Action<Player> setup = null)
	{
		Restart(me =>
		{
			me.UserData.army_info.army.Clear();
			me.UserData.army_info.out_army.Clear();
			me.UserData.army_info.source_army.Clear();
			me.Mails.Clear();
			me.CountMail();
			me.AddTroops(1, SOLDIERS);
			me.AddTroops(2, SOLDIERS);
			if (setup != null)
			{
				setup(me);
			}
		});
	}

	// The game started again (as the player does) on the account it logs in as, with the server's
	// data of it (its city back at its starting place, no buff such as a peace shield asking first,
	// changed by setup); the new-player tutorials are marked done so that they leave the menus open.
	static void Restart(Action<Player> setup = null)
	{
		Game.Boot();
		Game.Exceptions.Clear();
		Game.Until(ChatConnected);
		lock (Game.Server.World)
		{
			if (s_saved == null)
			{
				s_saved = Account;
				s_before = ProtoBuf.Serializer.DeepClone(Account.UserData);
			}
			Account.BaseInfo.city_position = new Position { k = KINGDOM, x = HOME_X, y = HOME_Y };
			Account.BaseInfo.base_k = KINGDOM;
			Account.UserData.buff_info.item_buff.Clear();
			if (setup != null)
			{
				setup(Account);
			}
			string guide = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", "conf", "conf_newguide_c.xml");
			foreach (System.Xml.Linq.XElement step in System.Xml.Linq.XDocument.Load(guide).Root.Elements())
			{
				int id = (int)step.Element("newguide_id");
				if ((int)step.Element("newguide_islaststep") == 1 && !Account.BaseInfo.step_list.Contains(id))
				{
					Account.BaseInfo.step_list.Add(id);
				}
			}
		}
		Application.LoadLevel("InitScene");
		Game.Until(() => Application.loadedLevelName != "BuildingScene" && Application.loadedLevelName != "BattleScene");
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
}
