using System;
using System.Collections.Generic;
using data;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// The alliance rally jobs (#87-#90 of notes/JOBS.md), done as the player does them. Each test sets
/// up the logged-in player on the server (alliance, Command Center, troops) and starts the game again,
/// so the client reads it as a login does.
/// </summary>
public class RallyTests
{
	// The Command Center (build_c type 27) on its own plot (host/Scenes.cs); a soldier type of unit_c.
	const int CDC = 27;
	const int CDC_PLOT = 47;
	const int SOLDIER = 1;
	// The item that opens one more place in a rally (items_c 43).
	const int SLOT_ITEM = 43;
	// A march speed-up of 50% (items_c 112).
	const int SPEED_ITEM = 112;
	// A tactical missile (unit_c).
	const int MISSILE = 111;

	// A rally is started from an enemy city's panel: first without an alliance, then without a
	// Command Center (both refused by the client), then with both, gathering for the second time
	// offered (15 min); the alliance sees its countdown.
	[Fact]
	public void Job87_StartARallyAgainstACity()
	{
		Player me = Setup(false);
		Player enemy = Enemy("rally-enemy87");
		OpenCity(enemy).mass();
		Assert.Equal(LM.getText("com@youNeedAllianceFirst"), Game.Ok());
		Setup(true, p => p.UserData.building_info.building_list.RemoveAll(b => b.type == CDC));
		OpenCity(enemy).mass();
		Assert.Equal(LM.getText("com@youNeedCDC"), Game.Ok());

		me = Setup(true);
		UnionAttack rally = StartRally(me, enemy, 2);
		Assert.Equal(enemy.Uin, rally.attack_user);
		Assert.Equal(900, rally.duration);
		Assert.Equal(150, rally.main_army.army_list[0].soldier_num);
		Assert.Empty(rally.add_army);
		Assert.Equal(50, me.UserData.army_info.army[0].soldier_num);
		// Its places and the Command Center's cap, which the troop choice kept to.
		Assert.Equal(3, rally.max_user);
		Assert.Equal(BattleTroopSession.instance.reinforceMaxNum, rally.max_army);
		UnionAttack seen = LoginService.Instance.loginInfo.union_data.union_attack_list[0];
		Assert.Equal(me.Uin, seen.create_user);
		// The countdown stands among the alliance's rallies.
		Assert.Equal(900u, Assert.Single(MassService.instance.getMassCDProgresses(true)).totaltime);
		Assert.Empty(Game.Exceptions);
		Tidy(me);
	}

	// From the alliance's rally list and a rally's details, the player joins an ally's gathering
	// rally in its free place: the troops march to the rally point (a march of the player's) and
	// wait in the rally. Another ally's rally is full: the player opens one more place with the slot
	// item and joins that one too. The details list the creator and every joiner.
	[Fact]
	public void Job88_JoinARally()
	{
		Player enemy = Enemy("rally-enemy88");
		Player ally = Enemy("rally-ally88");
		Player other = Enemy("rally-other88");
		UnionAttack open = null;
		UnionAttack full = null;
		Player me = Setup(true, p =>
		{
			DBUnionData union = Game.Server.World.FindAlliance(p.UnionId);
			other.BaseInfo.city_position.y = StartingCity.CITY_Y + 5;
			open = AllyRally(ally, enemy, 3);
			full = AllyRally(other, enemy, 2);
			full.add_army.Add(new UnionArmy { uin = ally.Uin, progress_info = new ProgressInfo { begin = World.Now } });
			Game.Server.World.AddMember(union, ally);
			Game.Server.World.AddMember(union, other);
			union.union_attack_list.Add(open);
			union.union_attack_list.Add(full);
			p.AddItem(SLOT_ITEM, 1 - p.ItemCount(SLOT_ITEM));
		});

		MassListView.create();
		SimpleVList places = Places(ally);
		places.getRender(1).GetComponent<MassedRender>().onJoin();
		BattleTroopView troops = Game.View<BattleTroopView>("BattleTroopView(Clone)");
		Choose(troops);
		troops.go();
		Game.Until(() => open.add_army.Count == 1);
		Assert.Equal(me.Uin, open.add_army[0].uin);
		Assert.Equal(150, open.add_army[0].army_list[0].soldier_num);
		Assert.Equal(6, me.UserData.army_info.out_army[0].show_info.type);
		Game.Until(() => places.getRender(1).GetTText("top/supportTxt").text == LM.getText("com@haveSupport", 150));
		Assert.Equal(LM.getText("com@haveSupport", 100), places.getRender(0).GetTText("top/supportTxt").text);
		Game.Until(() => me.UserData.army_info.out_army.Count == 0, 10);
		Game.Until(() => LoginService.Instance.loginInfo.home_user_data.army_info.out_army.Count == 0);
		Assert.Equal(50, me.UserData.army_info.army[0].soldier_num);
		Close("MassDetailView(Clone)");

		places = Places(other);
		places.getRender(2).GetComponent<MassedRender>().onUnlock();
		Game.View<UnlockMassFieldView>("UnlockMassFieldView(Clone)").unlockForSelf();
		troops = Game.View<BattleTroopView>("BattleTroopView(Clone)");
		Choose(troops, 50);
		troops.go();
		Game.Until(() => full.add_army.Count == 2);
		Assert.Equal(3, full.max_user);
		Assert.Equal(50, full.add_army[1].army_list[0].soldier_num);
		Assert.Equal(0, me.ItemCount(SLOT_ITEM));
		Game.Until(() => places.getRenderNum() == 4);
		Game.Until(() => places.getRender(2).GetTText("top/supportTxt").text == LM.getText("com@haveSupport", 50));
		Assert.Equal(LM.getText("com@haveSupport", 100), places.getRender(0).GetTText("top/supportTxt").text);
		Assert.Equal(LM.getText("com@haveSupport", 0), places.getRender(1).GetTText("top/supportTxt").text);
		Close("MassDetailView(Clone)");
		Close("MassListView(Clone)");
		Assert.Empty(Game.Exceptions);
		Tidy(me);
	}

	// The details of the rally creator started, opened from the open rally list, with its places
	// filled.
	static SimpleVList Places(Player creator)
	{
		SimpleVList list = Game.View<SimpleVList>("MassListView(Clone)/mask/list");
		// The row opens its details once the creator's and the target's names have come.
		Game.Until(() =>
		{
			for (int i = 0; i < list.getRenderNum(); i++)
			{
				MassListRender row = list.getRender(i).GetComponent<MassListRender>();
				if (((UnionAttack)row.data).create_user == creator.Uin)
				{
					row.onClickRender();
				}
			}
			return GameObject.Find("MassDetailView(Clone)") != null;
		});
		SimpleVList places = Game.View<SimpleVList>("MassDetailView(Clone)/mask/list");
		Game.Until(() => places.getRenderNum() == 3 || places.getRenderNum() == 4);
		Game.Frames(0.1);
		return places;
	}

	// The player's troops are on their way to an ally's rally. From the march list, a march
	// speed-up item (50%) from the bag halves their time left, and they reach the rally that much
	// sooner.
	[Fact]
	public void Job90_SpeedUpARallyMarch()
	{
		Player enemy = Enemy("rally-enemy90");
		Player ally = Enemy("rally-ally90");
		UnionAttack rally = AllyRally(ally, enemy, 3);
		ArmyInfo march = new ArmyInfo();
		Player me = Setup(true, p =>
		{
			DBUnionData union = Game.Server.World.FindAlliance(p.UnionId);
			Game.Server.World.AddMember(union, ally);
			union.union_attack_list.Add(rally);
			// The march a join sends (GameRequests.Rally.cs), on a longer way.
			UnionArmy joined = new UnionArmy { uin = p.Uin, army_inst_id = ++p.UserData.army_info.army_inst };
			joined.army_list.Add(new ArmyDesc { soldier_type = SOLDIER, soldier_num = 150 });
			joined.progress_info = new ProgressInfo { type = ProgressType.ArmyProgress, param = p.Uin + "_" + joined.army_inst_id, begin = World.Now, totaltime = 30 };
			rally.add_army.Add(joined);
			march.army_desc.AddRange(joined.army_list);
			march.show_info = new ArmyShowInfo { type = 6, status = 1, id = p.Uin, inst_id = joined.army_inst_id, index = joined.progress_info.param, from = p.BaseInfo.city_position, target = rally.move_pos, begin_time = (int)World.Now, total_time = 30 };
			p.UserData.army_info.out_army.Add(march);
			p.TakeTroops(joined.army_list);
			p.AddItem(SPEED_ITEM, 2 - p.ItemCount(SPEED_ITEM));
		});
		int begin = march.show_info.begin_time;

		SCBattleView.create();
		SCBattleArmyRender row = MarchRow();
		row.onAcc();
		QuickBuyItemView quickBuy = Game.View<QuickBuyItemView>("QuickBuyItemView(Clone)");
		QuickBuyItemRender offer = null;
		Game.Until(() => (offer = Array.Find(quickBuy.GetComponentsInChildren<QuickBuyItemRender>(), r => r.data is ShopItemVO && ((ShopItemVO)r.data).pItemVO.nID == SPEED_ITEM)) != null);
		Assert.Equal(LM.getText("com@use"), offer.GetTText("Button/Text").text);
		offer.OnBtnClick();
		Game.Until(() => me.ItemCount(SPEED_ITEM) == 1);
		int end = march.show_info.begin_time + march.show_info.total_time;
		Assert.True(march.show_info.total_time < 30);
		Assert.Equal((uint)march.show_info.total_time, rally.add_army[0].progress_info.totaltime);
		Game.Until(() => PackService.GetInstance.GetUserItemCountByID(SPEED_ITEM) == 1);
		Game.Until(() => MarchRow().GetTText("Panel/Slider/txt").text == MartchNameUtil.getName(march.show_info) + "   " + DateUtil.getTimeStr(end - LoginService.Instance.serverTime));
		Game.Until(() => me.UserData.army_info.out_army.Count == 0, 30);
		Assert.True(World.Now < begin + 30);
		Assert.Equal(me.Uin, rally.add_army[0].uin);
		Game.Until(() => LoginService.Instance.loginInfo.home_user_data.army_info.out_army.Count == 0);
		Close("QuickBuyItemView(Clone)");
		Close("SCBattleView(Clone)");
		Assert.Empty(Game.Exceptions);
		Tidy(me);
	}

	// The player's march in the open march list.
	static SCBattleArmyRender MarchRow()
	{
		SimpleVList list = Game.View<SimpleVList>("SCBattleView(Clone)/mask/list");
		SCBattleArmyRender row = null;
		Game.Until(() => (row = list.GetComponentInChildren<SCBattleArmyRender>()) != null);
		Game.Frames(0.1);
		return row;
	}

	// An ally's rally against enemy gathering at the ally's city with the ally's 100 soldiers, with
	// places for players in all.
	static UnionAttack AllyRally(Player ally, Player enemy, int places)
	{
		UnionAttack rally = new UnionAttack { create_user = ally.Uin, attack_user = enemy.Uin, attack_pos = enemy.BaseInfo.city_position, move_pos = ally.BaseInfo.city_position, start_time = World.Now, duration = 600, max_user = places, max_army = 1000 };
		rally.main_army = new UnionArmy { uin = ally.Uin, progress_info = new ProgressInfo() };
		rally.main_army.army_list.Add(new ArmyDesc { soldier_type = SOLDIER, soldier_num = 100 });
		return rally;
	}

	// Closes a window if it is still open.
	static void Close(string name)
	{
		GameObject view = GameObject.Find(name);
		if (view != null)
		{
			view.name = "closed";
			Object.Destroy(view);
		}
	}

	// On the world map, the creator's march list shows the gathering rally: cancelled (after a
	// confirm) it disbands and the troops are home; started again and launched early with its attack
	// button, it marches and comes home.
	[Fact]
	public void Job89_CancelOrLaunchARally()
	{
		Player me = Setup(true);
		Player enemy = Enemy("rally-enemy89");
		BottomMenuView.instance.onHome();
		Game.Until(() => Application.loadedLevelName == "BattleScene", 30);
		Game.Frames(0.5);
		DBUnionData union = Game.Server.World.FindAlliance(me.UnionId);
		StartRally(me, enemy);
		SCMassRender cell = RallyCell();
		Assert.Equal(LM.getText("com@warmass"), cell.GetTText("info/txts/massLabel").text);
		Assert.True(cell.transform.Find("btns/cancelBtn").gameObject.activeSelf);
		cell.cancel();
		Assert.Equal(LM.getText("com@cancelMassConfirm"), Game.Ok());
		Game.Until(() => LoginService.Instance.loginInfo.union_data.union_attack_list.Count == 0);
		Assert.Empty(union.union_attack_list);
		Assert.Equal(200, me.UserData.army_info.army[0].soldier_num);

		UnionAttack rally = StartRally(me, enemy);
		cell = RallyCell();
		Assert.True(cell.transform.Find("btns/atkBtn").gameObject.activeSelf);
		cell.attack();
		Game.Until(() => rally.main_army.progress_info.begin != 0);
		Game.Until(() => LoginService.Instance.loginInfo.union_data.union_attack_list[0].main_army.progress_info.begin != 0);
		Assert.Equal(200, rally.main_army.army_list[0].soldier_num + me.UserData.army_info.army[0].soldier_num);
		Game.Until(() => LoginService.Instance.loginInfo.union_data.union_attack_list.Count == 0, 15);
		Assert.Equal(200, me.UserData.army_info.army[0].soldier_num);
		BottomMenuView.instance.onHome();
		Game.Until(() => Application.loadedLevelName == "BuildingScene" && Game.CityBuilt(), 30);
		// The world map's ground tiles and cities (the world area's part) still throw while drawn
		// without their art: those exceptions are not this job's.
		Game.Exceptions.RemoveAll(e => e.Contains("at BattleObject"));
		Assert.Empty(Game.Exceptions);
		Tidy(me);
	}

	// The rally's cell in the march list, opened as its button opens it (SCBattleHint).
	static SCMassRender RallyCell()
	{
		GameObject old = GameObject.Find("SCBattleView(Clone)");
		if (old != null)
		{
			old.name = "closed";
			UnityEngine.Object.Destroy(old);
		}
		SCBattleView.create();
		SimpleVList list = Game.View<SimpleVList>("SCBattleView(Clone)/mask/list");
		Game.Until(() => list.getRenderNum() == 1);
		Game.Frames(0.1);
		return list.getRender(0).GetComponent<SCMassRender>();
	}

	// The city's one super weapon, a finished nuke, is fired from the enemy city's panel, after its
	// confirm, and is used up; then two of its three tactical missiles are launched at the city: they
	// fly there as a march and are spent.
	[Fact]
	public void Job98_FireANukeAtACity()
	{
		Player enemy = Enemy("rally-enemy98");
		Player me = Setup(false, p =>
		{
			p.UserData.super_weapon_info.super_weapon_list.Clear();
			p.UserData.super_weapon_info.super_weapon_list.Add(new SuperWeaponInfo { type = 1, inst_id = 98, status = 2 });
			p.UserData.tactics_missile.defence_list.Clear();
			p.UserData.tactics_missile.defence_list.Add(new DefenceInfo { id = MISSILE, num = 3 });
		});
		Assert.Single(Weapons());
		BattleCityView city = OpenCity(enemy);
		// The owner's details have come (the spinner is gone).
		Game.Until(() => city.transform.Find("Panel/loadingHolder").childCount == 0);
		city.useNuke();
		ConfirmUseNukeView confirm = Game.View<ConfirmUseNukeView>("ConfirmUseNukeView(Clone)");
		Assert.Equal(LM.getText("com@confirmUseNuke", enemy.BaseInfo.user_name, PositionUtil.getStr(enemy.BaseInfo.city_position)), confirm.GetTText("Panel/descTxt").text);
		confirm.confrimUse();
		Game.Until(() => Weapons().Count == 0);
		Assert.Empty(me.UserData.super_weapon_info.super_weapon_list);

		OpenCity(enemy).useMissile();
		LanuchMissileView launch = Game.View<LanuchMissileView>("LanuchMissileView(Clone)");
		SimpleVList list = Game.View<SimpleVList>("LanuchMissileView(Clone)/mask/list");
		Game.Until(() => list.getRenderNum() == 1);
		Game.Frames(0.1);
		LanuchMissileRender cell = list.getRender(0).GetComponent<LanuchMissileRender>();
		// The slider moved to 2, which calls its change handler.
		cell.GetTSlider("Slider").value = 2;
		cell.onSliderChange();
		Assert.Equal(LM.getText("com@count:", "2/3"), launch.GetTText("infoPanel/armyTxt").text);
		launch.go();
		Game.Until(() => me.UserData.army_info.out_army.Count == 1);
		Assert.Equal(9, me.UserData.army_info.out_army[0].show_info.type);
		Assert.Equal(1, me.UserData.tactics_missile.defence_list[0].num);
		Game.Until(() => DefenceSystemService.GetInstance.GetTacticsUnitList()[0].num == 1);
		Game.Until(() => me.UserData.army_info.out_army.Count == 0, 30);
		Assert.Equal(200, me.UserData.army_info.army[0].soldier_num);
		Assert.Single(me.UserData.army_info.army);
		Assert.Empty(Game.Exceptions);
	}

	// The super weapons of the player's city as the client holds them.
	static List<SuperWeaponInfo> Weapons()
	{
		return LoginService.Instance.loginInfo.home_user_data.super_weapon_info.super_weapon_list;
	}

	// The Miracle's panel, opened from the Miracle on the battle map in the state the server keeps
	// for it, explains it, lists its garrison by soldier type, and sends an attack
	// march there, which reaches it, turns and comes home (seen on the world map); troops sent to
	// reinforce it join its garrison.
	[Fact]
	public void Job99_InspectAndAttackTheMiracle()
	{
		Player me = Setup(true);
		int k = me.BaseInfo.city_position.k;
		List<ArmyInfo> garrison = Game.Server.World.MiracleGarrison(k);
		garrison.Clear();
		ArmyInfo ally = new ArmyInfo();
		ally.army_desc.Add(new ArmyDesc { soldier_type = SOLDIER, soldier_num = 30 });
		garrison.Add(ally);
		MapCenterNode miracle = Game.Server.World.Miracle(k);
		miracle.status = 1;
		miracle.status_end_time = World.Now + 3600;

		BattleMiracleView view = OpenMiracle(miracle);
		Assert.True(view.GetTButton("Panel/btnsPanel/list/comBtns/atkBtn").interactable);
		view.onInfo();
		Assert.Equal(LM.getText("com@miracleExplian"), Game.Ok());
		view.onTroopForce();
		SimpleVList troops = Game.View<SimpleVList>("ReinforceTroopView(Clone)/Panel/mask/list/list");
		Game.Until(() => troops.getRenderNum() == 1);
		Game.Frames(0.1);
		Assert.Equal("30", troops.getRender(0).GetTText("numTxt").text);
		Object.Destroy(GameObject.Find("ReinforceTroopView(Clone)"));

		OpenMiracle(miracle).onAtk();
		BattleTroopView send = Game.View<BattleTroopView>("BattleTroopView(Clone)");
		Choose(send);
		send.go();
		Game.Until(() => me.UserData.army_info.out_army.Count == 1);
		Assert.Equal(2, me.UserData.army_info.out_army[0].show_info.type);
		Assert.Equal(256, me.UserData.army_info.out_army[0].show_info.target.x);
		Game.Until(() => Application.loadedLevelName == "BattleScene" && me.UserData.army_info.out_army.Count == 0, 30);
		Assert.Equal(200, me.UserData.army_info.army[0].soldier_num);

		OpenMiracle(miracle).onReinforce();
		ReinforceConfirmView reinforce = Game.View<ReinforceConfirmView>("ReinforceConfirmView(Clone)");
		Text held = reinforce.GetTText("Panel/numTxt");
		Game.Until(() => held.text == "30/" + ParamConfProxy.instance.GetIntParam("core_area_defence_limit"));
		reinforce.confirmReinforce();
		send = Game.View<BattleTroopView>("BattleTroopView(Clone)");
		Choose(send);
		send.go();
		Game.Until(() => garrison.Count == 2, 15);
		Assert.Equal(150, garrison[1].army_desc[0].soldier_num);
		Assert.Equal(50, me.UserData.army_info.army[0].soldier_num);
		Assert.Empty(me.UserData.army_info.out_army);
		BottomMenuView.instance.onHome();
		Game.Until(() => Application.loadedLevelName == "BuildingScene" && Game.CityBuilt(), 30);
		Game.Exceptions.RemoveAll(e => e.Contains("at BattleObject"));
		Assert.Empty(Game.Exceptions);
		Tidy(me);
	}

	// Opens the Miracle's panel by tapping the Miracle on the battle map, as the player does.
	static BattleMiracleView OpenMiracle(MapCenterNode miracle)
	{
		if (Application.loadedLevelName != "BattleScene")
		{
			BottomMenuView.instance.onHome();
			Game.Until(() => Application.loadedLevelName == "BattleScene", 30);
		}
		WorldTests.Search(miracle.position.k, miracle.position.x, miracle.position.y);
		BattleObjectMiracle tapped = null;
		Game.Until(() => (tapped = Array.Find(GameObject.FindGameObjectWithTag("GlobalWorld").GetComponentsInChildren<BattleObjectMiracle>(),
			m => m.data != null && m.gameObject.activeInHierarchy)) != null);
		tapped.onTouchClick(null);
		return Game.View<BattleMiracleView>("BattleMiracleView(Clone)");
	}

	// From a city's panel, a title of the kingdom is granted to its owner (everyone concerned sees
	// the notice, the list names the holder), then taken back after a confirm.
	[Fact]
	public void Job100_GrantAndRevokeATitle()
	{
		Game.Boot();
		Game.Exceptions.Clear();
		Player enemy = Enemy("rally-enemy100");
		int k = enemy.BaseInfo.city_position.k;
		Game.Server.World.KingdomTitles(k).Clear();
		OpenCity(enemy).onAssign1();
		KnightedRender title = Title();
		string name = title.GetTText("Panel/Text_Title").text;
		Assert.False(title.transform.Find("Panel/Text_Name").gameObject.activeSelf);
		title.onClickRender();
		Game.Until(() => enemy.BaseInfo.title_id != 0);
		Assert.Equal(new[] { enemy.Uin }, Game.Server.World.KingdomTitles(k).ConvertAll(t => t.own));
		Assert.Equal(LM.getText("com@KnightedNotice1", name, enemy.BaseInfo.user_name), Notice());
		title = Title();
		Game.Until(() => title.GetTText("Panel/Text_Name").text == enemy.BaseInfo.user_name);

		title.onClickRender();
		Assert.Equal(LM.getText("com@KnightedCancleInfo", enemy.BaseInfo.user_name, name), Game.Ok());
		Game.Until(() => enemy.BaseInfo.title_id == 0);
		Assert.Empty(Game.Server.World.KingdomTitles(k));
		Assert.Equal(LM.getText("com@UnKnightedNotice1", enemy.BaseInfo.user_name, name), Notice());
		Object.Destroy(GameObject.Find("KnightedSelectView(Clone)"));

		// A kingdom's title (type 3) taken from kingdom k with no new holder, as KnightedService
		// shows the server's notice: the kingdom no longer holds it.
		KnightedVO kingdomTitle = KnightedConfProxy.GetInstance.GetKnightedVOListByType(3)[0];
		KnightedAlertView.Show(kingdomTitle.nID, 0, k);
		Assert.Equal(LM.getText("com@UnKnightedNotice1", KingdomProxy.instance.getKingdomNameByID(k), kingdomTitle.strName), Notice());
		Assert.Empty(Game.Exceptions);
	}

	// The first title of the open title list, once it is filled.
	static KnightedRender Title()
	{
		SimpleVList list = Game.View<SimpleVList>("KnightedSelectView(Clone)/Panel/Mask/List");
		Game.Until(() => list.getRenderNum() > 0);
		Game.Frames(0.1);
		return list.getRender(0).GetComponent<KnightedRender>();
	}

	// The text of the title notice shown; it is then closed.
	static string Notice()
	{
		NoticeView notice = Game.View<NoticeView>("NoticeView(Clone)");
		string text = notice.GetTText("Panel/descTxt").text;
		notice.name = "closed";
		Object.Destroy(notice.gameObject);
		return text;
	}

	// Opens the enemy city's panel as the world map's city does when tapped.
	static BattleCityView OpenCity(Player enemy)
	{
		MapCityNode node = new MapCityNode();
		node.id = enemy.Uin;
		node.name = enemy.BaseInfo.user_name;
		node.level = 20;
		node.position = enemy.BaseInfo.city_position;
		BattleCityView view = BattleCityView.create();
		view.data = node;
		return Game.View<BattleCityView>("BattleCityView(Clone)");
	}

	// Starts a rally against enemy from its city panel: the gathering time (the time-th toggle, as
	// the player taps it; the toggles' group turns the first off), then the troops.
	static UnionAttack StartRally(Player me, Player enemy, int time = 1)
	{
		OpenCity(enemy).mass();
		ChooseMassTimeView choose = Game.View<ChooseMassTimeView>("ChooseMassTimeView(Clone)");
		Toggle[] times = choose.GetComponentsInChildren<Toggle>();
		times[time - 1].isOn = true;
		choose.onConfirm();
		BattleTroopView troops = Game.View<BattleTroopView>("BattleTroopView(Clone)");
		Choose(troops);
		troops.go();
		GameObject a = GameObject.Find("Alert(Clone)");
		Assert.Equal("", a == null ? "" : a.transform.Find("Panel/Text").GetComponent<UnityEngine.UI.Text>().text);
		DBUnionData union = Game.Server.World.FindAlliance(me.UnionId);
		Game.Until(() => union.union_attack_list.Count == 1);
		Game.Until(() => LoginService.Instance.loginInfo.union_data.union_attack_list.Count == 1);
		return union.union_attack_list[0];
	}

	// Fills the march as the player does (auto), then sets its first troop (the hero's, if the
	// player has one) to 150 (or soldiers) of the soldiers, as its slider does: the hero's capacity
	// counts in the auto choice.
	static void Choose(BattleTroopView troops, int soldiers = 150)
	{
		troops.autoChoose();
		BattleTroopSession.instance.updateTroop(0, SOLDIER, soldiers);
		EngineLoop.Frame();
	}

	// Another player's city, a little way off.
	static Player Enemy(string name)
	{
		Game.Boot();
		lock (Game.Server.World)
		{
			Player enemy = Game.Server.World.FindPlayer(name) ?? Game.Server.World.CreatePlayer(name, string.Empty, 0);
			enemy.BaseInfo.city_position.x = StartingCity.CITY_X + 5;
			enemy.BaseInfo.city_position.y = StartingCity.CITY_Y;
			return enemy;
		}
	}

	// The account with a Command Center and 200 soldiers at home, unshielded, in an alliance of its own or in
	// none, started again.
	static Player Setup(bool inAlliance, Action<Player> more = null)
	{
		Game.Boot();
		Player me = Account;
		lock (Game.Server.World)
		{
			DBUnionData old = Game.Server.World.FindAlliance(me.UnionId);
			if (old != null)
			{
				Game.Server.World.RemoveMember(old, me);
			}
			if (inAlliance)
			{
				Game.Server.World.CreateAlliance(me, "Rally" + me.Uin, "R" + me.Uin % 100);
			}
			DBBuilding city = me.UserData.building_info;
			if (!city.building_list.Exists(b => b.type == CDC))
			{
				city.building_list.Add(new BuildingBaseInfo { inst = ++city.base_inst, type = CDC, level = 1, pos = CDC_PLOT });
			}
			me.UserData.army_info.army.Clear();
			me.UserData.army_info.out_army.Clear();
			me.AddTroops(SOLDIER, 200);
			// No peace shield (buff 1), which a rally would end after a question.
			me.UserData.buff_info.item_buff.RemoveAll(b => b.buff_id == 1);
			if (more != null)
			{
				more(me);
			}
		}
		HeroTests.Restart();
		return me;
	}

	// Leaves the account as the other tests expect: no alliance of its own, no rally.
	static void Tidy(Player me)
	{
		lock (Game.Server.World)
		{
			DBUnionData union = Game.Server.World.FindAlliance(me.UnionId);
			if (union != null)
			{
				Game.Server.World.DisbandAlliance(union);
			}
		}
	}

	// The server's record of the account the game logs in as when started.
	static Player Account
	{
		get { return Game.Server.World.FindPlayer(Game.User.name); }
	}
}
