using System.Collections.Generic;
using System.Linq;
using data;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The city jobs (#18-#23 of notes/JOBS.md): renames, a city monster, the fund, super
/// weapons and alliance reinforcements, each from the building or item the player taps.
/// </summary>
public class CityTests
{
	const int CITY_RENAME = 6;
	const int HERO_RENAME = 77;
	const string NAME_FIELD = "CCNameInterface/InputAndTxt/InputField";
	// The last step of the tutorial that starts with the hero (conf_newguide_c, steps 1-5).
	const int TUTORIAL_END = 5;
	const int MONSTER_PLOT = 14;
	const int SOLDIER = 1;
	// The buildings that can't be moved stand on plots of their own (host/Scenes.cs).
	const int EMBASSY = 26;
	const int EMBASSY_PLOT = 46;
	const int FUND = 33;
	const int SUPER_WEAPON = 32;
	const int FUND_PLOT = 51;
	const int SUPER_WEAPON_PLOT = 50;

	// Job 18: the city is renamed from the stronghold and the hero with a rename item from the bag,
	// each taking one owned item, then the city again with a rename item bought for gems; a name of
	// under 3 characters is refused first.
	[Fact]
	public void Job18_RenameTheCityAndTheHero()
	{
		Game.Boot();
		Reload(city => HasHero(city));
		Game.Server.Grant(Game.Me.Uin, new Cost { cash = 1000 }, CITY_RENAME, 1, HERO_RENAME, 1);
		Game.Until(() => PackService.GetInstance.GetUserItemCountByID(HERO_RENAME) > 0);
		string cityName = "Harbor" + Game.Me.Uin;
		string heroName = "Ironside" + Game.Me.Uin;

		StrongholdView stronghold = Open<StrongholdView>(StartingCity.STRONGHOLD_PLACE, "StrongholdView(Clone)");
		stronghold.changeName();
		ChangeCityNameView rename = Game.View<ChangeCityNameView>("ChangeCityNameView(Clone)");
		Game.Fill(rename, NAME_FIELD, "ab");
		rename.okBtnOnClick();
		Assert.Equal(LM.getText("com@emptyNameAlert"), Game.Ok());
		Game.Fill(rename, NAME_FIELD, cityName);
		rename.okBtnOnClick();
		Assert.Equal(LM.getText("com@changeSuccess"), Game.Ok());
		Assert.True(rename == null);
		Assert.Equal(LM.getText("com@cityNameTxt") + cityName, stronghold.GetTText("StrongholdInterface/mask0/list/nameInfo/nameTxt/cityNameTxt").text);
		Assert.Equal(cityName, Game.Me.BaseInfo.city_name);
		Assert.Equal(0, Game.Me.ItemCount(CITY_RENAME));

		// With no rename item left, OK offers to buy one; once bought, the rename goes out.
		int cash = Game.Me.BaseInfo.cash;
		stronghold.changeName();
		rename = Game.View<ChangeCityNameView>("ChangeCityNameView(Clone)");
		Game.Fill(rename, NAME_FIELD, "Port" + cityName);
		rename.okBtnOnClick();
		Game.View<UseSingleItemView>("UseSingleItemView(Clone)").onClick();
		Assert.Equal(LM.getText("com@changeSuccess"), Game.Ok());
		Assert.Equal("Port" + cityName, Game.Me.BaseInfo.city_name);
		Assert.Equal(cash - ItemConfProxy.GetInstance.GetItemVOByID(CITY_RENAME).nPrice, Game.Me.BaseInfo.cash);
		Assert.Equal(0, Game.Me.ItemCount(CITY_RENAME));

		new HandleUseItemCommand().Excute(new UseItemData { pItemVO = ItemConfProxy.GetInstance.GetItemVOByID(HERO_RENAME) });
		rename = Game.View<ChangeCityNameView>("ChangeCityNameView(Clone)");
		Game.Fill(rename, NAME_FIELD, heroName);
		rename.okBtnOnClick();
		Assert.Equal(LM.getText("com@changeSuccess"), Game.Ok());
		Assert.Equal(heroName, Game.Me.UserData.hero_info.hero_name);
		Assert.Equal(heroName, HeroService.GetInstance.heroInfo.hero_name);
		Assert.Equal(0, Game.Me.ItemCount(HERO_RENAME));
		Assert.Equal(0, PackService.GetInstance.GetUserItemCountByID(HERO_RENAME));
	}

	// Job 19: the hero leads the city's soldiers (the troop view's own choice) against the monster
	// on its plot, which falls; the plot is then clear, and the kill wins each resource the monster's
	// row shows, told in a hint and then in the award list, and the top bar's amounts grow by it.
	[Fact]
	public void Job19_FightAMonsterInsideTheCity()
	{
		Game.Boot();
		Reload(city =>
		{
			HasHero(city);
			city.army_info.army.RemoveAll(a => a.soldier_type == SOLDIER);
			city.army_info.army.Add(new ArmyDesc { soldier_type = SOLDIER, soldier_num = 500 });
			city.building_info.inside_monster_info = new InsideMosterData();
		});

		Game.Until(() => Game.Plot(MONSTER_PLOT).haveMonster && !Game.Plot(MONSTER_PLOT).isPlayingMonsterAni);
		ulong stone = Game.Me.BaseInfo.source1;
		Game.Plot(MONSTER_PLOT).onClick();
		CityMonsterView monster = Game.View<CityMonsterView>("CityMonsterView(Clone)");
		Assert.Equal(LM.getText("com@hp:", "100%"), monster.GetTText("Panel/mask/content/infoPanel/TProgressBar/lifeTxt").text);
		monster.atk();
		BattleTroopView troops = Game.View<BattleTroopView>("BattleTroopView(Clone)");
		troops.autoChoose();
		TroopVO troop = Assert.Single(BattleTroopSession.instance.list);
		Assert.True(troop.hasHero);
		Assert.Equal(500, troop.num);
		troops.go();
		Game.Until(() => GameObject.Find("BattleTroopView(Clone)") == null);
		Game.Until(() => CityMonsterService.instance.getIsDone(MONSTER_PLOT));
		InsideMosterData monsters = Game.Me.UserData.building_info.inside_monster_info;
		Assert.Empty(monsters.inside_monster_list);
		Assert.Contains(MONSTER_PLOT, monsters.clear_pos);
		Game.Until(() => !Game.Plot(MONSTER_PLOT).haveMonster, 10);
		MonsterVO conf = MonsterProxy.instance.getMonsterVOByID(CityMonsterProxy.instance.getMonsterVOByPos(MONSTER_PLOT).monsterID);
		Assert.Equal(stone + (ulong)conf.hp, Game.Me.BaseInfo.source1);
		Game.Until(() => LoginService.Instance.getSourceNum(1) >= stone + (ulong)conf.hp);
		string won = string.Join(" | ", Enumerable.Range(1, 4).Select(i => new AwardVO(new AwardInfo { type = AwardType.AWARD_SOURCE, id = i, param = conf.hp }).awardDesc));
		Game.Until(() => Game.Hint() == LM.getText("com@youGetAwardByMF", won));
		ShowMonsterAwardListView awards = Game.View<ShowMonsterAwardListView>("ShowMonsterAwardListView(Clone)");
		Game.Frames(0.1);
		Assert.Equal(LM.getText("com@chargeMonsterWin"), awards.GetTText("Panel/Panel_Title/Text").text);
		Assert.Equal(4, awards.GetComponentsInChildren<AwardInfoRender>().Length);
		awards.OnCloseBtnClick();
	}

	// Job 20: 10,000 gems go into the 7-day plan, then come back early (without interest) after the
	// player confirms.
	[Fact]
	public void Job20_DepositGemsInTheFundAndWithdrawThem()
	{
		Game.Boot();
		Reload(city => CityHas(city, FUND, FUND_PLOT));
		Game.Server.Grant(Game.Me.Uin, new Cost { cash = 20000 });
		Game.Until(() => LoginService.Instance.loginInfo.home_user_data.base_info.cash >= 20000);
		int cash = Game.Me.BaseInfo.cash;

		FundBuildingView fund = Open<FundBuildingView>(FUND_PLOT, "FundBuildingView(Clone)");
		fund.renderBtn(1);
		FundInfoView plan = Game.View<FundInfoView>("FundInfoView(Clone)");
		Game.Frames(0.1);
		Game.Fill(plan, "Panel/Panel_3/Panel_1/Panel_2/InputField", "10000");
		plan.getFundBtn();
		Assert.Equal(LM.getText("com@saveCashSuccess"), Game.Ok());
		Assert.Equal(10000, Game.Me.UserData.bank_info.capital);
		Assert.Equal(cash - 10000, Game.Me.BaseInfo.cash);
		Assert.Equal(cash - 10000, LoginService.Instance.loginInfo.home_user_data.base_info.cash);

		fund.renderBtn(1);
		plan = Game.View<FundInfoView>("FundInfoView(Clone)");
		Game.Frames(0.1);
		Assert.True(plan.transform.Find("Panel/Panel_3/Button").gameObject.activeSelf);
		plan.noInterestGetCashBtn();
		Assert.Equal(LM.getText("com@confirmToNoInterestGetFund"), Game.Ok());
		Assert.Equal(LM.getText("com@ReceiveSuccess"), Game.Ok());
		Assert.Equal(0, Game.Me.UserData.bank_info.capital);
		Assert.Equal(cash, Game.Me.BaseInfo.cash);
		Assert.Equal(cash, LoginService.Instance.loginInfo.home_user_data.base_info.cash);
	}

	// Job 21: the shield is built for resources with a timer; the iron dome can't start meanwhile.
	[Fact]
	public void Job21_BuildASuperWeapon()
	{
		Game.Boot();
		Reload(city => SuperWeaponsResearched(city));
		Game.Server.Grant(Game.Me.Uin, new Cost { source1 = 5000, source2 = 5000, source3 = 5000, source4 = 5000, source5 = 500 });
		ulong wood = Game.Me.BaseInfo.source1;

		SuperWeaponView view = Open<SuperWeaponView>(SUPER_WEAPON_PLOT, "SuperWeaponView(Clone)");
		SuperWeaponRender shield = Card(view, 2);
		SuperWeaponRender iron = Card(view, 3);
		shield.OnPointerClick(null);
		Game.View<SuperWeaponDetailView>("SuperWeaponDetailView(Clone)").build();
		Game.Until(() => GameObject.Find("SuperWeaponDetailView(Clone)") == null);
		Game.Frames(0.1);
		Assert.Equal(LM.getText("com@buildBuilding"), shield.GetTText("baseInfo/statusTxt").text);
		Assert.Equal(string.Empty, iron.GetTText("baseInfo/statusTxt").text);
		Assert.True(view.transform.Find("mask1/list/pPanel").GetComponent<CanvasGroup>().interactable);
		SuperWeaponInfo weapon = Assert.Single(Game.Me.UserData.super_weapon_info.super_weapon_list);
		Assert.Equal(1, weapon.status);
		Assert.Contains(Game.Me.UserData.progress_info.progress_info, p => p.type == ProgressType.BuildingSuperWeapon && p.param == weapon.inst_id.ToString());
		Assert.Equal(wood - 1000, Game.Me.BaseInfo.source1);

		iron.OnPointerClick(null);
		SuperWeaponDetailView detail = Game.View<SuperWeaponDetailView>("SuperWeaponDetailView(Clone)");
		Assert.True(detail.transform.Find("Panel/hintTxt").gameObject.activeSelf);
		Assert.False(detail.GetTButton("Panel/btn2").interactable);
		detail.close();
	}

	// Job 22: a shield and an iron dome, each built at once for gems, are put to use one after the
	// other and both show among the weapons in use; a second iron dome, used while the first runs,
	// says so and adds its time.
	[Fact]
	public void Job22_ActivateFinishedSuperWeapons()
	{
		Game.Boot();
		Reload(city => SuperWeaponsResearched(city));
		Game.Server.Grant(Game.Me.Uin, new Cost { cash = 20000 });
		Game.Until(() => LoginService.Instance.loginInfo.home_user_data.base_info.cash >= 20000);

		SuperWeaponView view = Open<SuperWeaponView>(SUPER_WEAPON_PLOT, "SuperWeaponView(Clone)");
		Assert.True(view.transform.Find("mask2/noRecord").gameObject.activeSelf);
		foreach (int type in new[] { 2, 3 })
		{
			SuperWeaponRender card = Card(view, type);
			card.OnPointerClick(null);
			Game.View<SuperWeaponDetailView>("SuperWeaponDetailView(Clone)").quickBuild();
			Game.Until(() => GameObject.Find("SuperWeaponDetailView(Clone)") == null);
			Game.Frames(0.1);
			Assert.Equal(LM.getText("com@finished"), card.GetTText("baseInfo/statusTxt").text);
			card.OnPointerClick(null);
			Game.View<UseSuperWeaponView>("UseSuperWeaponView(Clone)").use();
			Game.Until(() => Game.Me.UserData.super_weapon_info.super_weapon_list.Exists(w => w.type == type && w.status == 3));
			Game.Frames(0.1);
			Assert.Equal(string.Empty, card.GetTText("baseInfo/statusTxt").text);
		}
		DBSuperWeaponInfo weapons = Game.Me.UserData.super_weapon_info;
		Assert.Equal(28800, weapons.energy_circle.energy);
		Assert.Equal(3600, weapons.protect_circle.last_time);
		Assert.Equal(3600, LoginService.Instance.loginInfo.home_user_data.super_weapon_info.protect_circle.last_time);
		Assert.False(view.transform.Find("mask2/noRecord").gameObject.activeSelf);
		Assert.Equal("2", view.GetTText("SimpleTab/Button_ItemType2/numTxt/Text").text);

		SuperWeaponRender iron = Card(view, 3);
		iron.OnPointerClick(null);
		Game.View<SuperWeaponDetailView>("SuperWeaponDetailView(Clone)").quickBuild();
		Game.Until(() => GameObject.Find("SuperWeaponDetailView(Clone)") == null);
		Game.Frames(0.1);
		iron.OnPointerClick(null);
		UseSuperWeaponView use = Game.View<UseSuperWeaponView>("UseSuperWeaponView(Clone)");
		Assert.Equal("An iron dome is already up. Using this will add to its time.", use.GetTText("Panel/hintTxt").text);
		use.use();
		Game.Until(() => LoginService.Instance.loginInfo.home_user_data.super_weapon_info.protect_circle.last_time == 7200);
		Assert.Equal(7200, weapons.protect_circle.last_time);
	}

	// The super weapon building on its plot, its three researches done, no weapon built or in use.
	static void SuperWeaponsResearched(CUserData city)
	{
		CityHas(city, SUPER_WEAPON, SUPER_WEAPON_PLOT);
		foreach (int id in new[] { 6010, 6020, 6030 })
		{
			if (!city.building_info.reseach_info.id_list.Exists(t => t.id == id))
			{
				city.building_info.reseach_info.id_list.Add(new ReaeachClassInfo { id = id, class_type = id / 10 });
			}
		}
		city.super_weapon_info = new DBSuperWeaponInfo();
		city.progress_info.progress_info.RemoveAll(p => p.type == ProgressType.BuildingSuperWeapon);
	}

	// Job 23: two alliance members' troops stand in the city's embassy; one row's send-back sends
	// that row's member home, and the embassy's own sends the other, after which it shows none.
	[Fact]
	public void Job23_SendBackAllianceReinforcements()
	{
		Game.Boot();
		World world = Game.Server.World;
		Player[] helpers = { world.FindPlayer("helper23a") ?? world.CreatePlayer("helper23a", "", 0), world.FindPlayer("helper23b") ?? world.CreatePlayer("helper23b", "", 0) };
		Reload(city =>
		{
			CityHas(city, EMBASSY, EMBASSY_PLOT);
			Player me = world.FindPlayer(city.base_info.uin);
			DBUnionData alliance = world.FindAlliance(me.UnionId) ?? world.CreateAlliance(me, "Embassy" + me.Uin, "E" + me.Uin % 100);
			city.friend_army.friend_army.Clear();
			foreach (Player helper in helpers)
			{
				if (world.FindMember(alliance, helper.Uin) == null)
				{
					world.AddMember(alliance, helper);
				}
				helper.UserData.army_info.army.Clear();
				DBFriendArmyInfo help = new DBFriendArmyInfo();
				help.uin = helper.Uin;
				help.army_list.Add(new ArmyDesc { soldier_type = 1, soldier_num = 100 });
				help.army_list.Add(new ArmyDesc { soldier_type = 2, soldier_num = 50 });
				city.friend_army.friend_army.Add(help);
			}
		});

		EmbassyView embassy = Open<EmbassyView>(EMBASSY_PLOT, "EmbassyView(Clone)");
		Assert.Equal(LM.getText("CommonInfoView@Text_TroopALLNum", "300"), embassy.GetTText("total/numTxt").text);
		Assert.False(embassy.transform.Find("noReinforce").gameObject.activeSelf);
		FreindArmyDescRender row = embassy.transform.Find("mask/list").GetComponentInChildren<FreindArmyDescRender>();
		int sent = ((FriendArmyDescVO)row.data).uin;
		row.sendBack();
		Game.Until(() => embassy.GetTText("total/numTxt").text == LM.getText("CommonInfoView@Text_TroopALLNum", "150"));
		Assert.NotEqual(sent, Assert.Single(Game.Me.UserData.friend_army.friend_army).uin);
		Assert.Equal(150, world.FindPlayer(sent).UserData.army_info.army.Sum(a => a.soldier_num));
		embassy.sendBack();
		Game.Until(() => embassy.transform.Find("noReinforce").gameObject.activeSelf);
		Assert.Equal(LM.getText("CommonInfoView@Text_TroopALLNum", "0"), embassy.GetTText("total/numTxt").text);
		Assert.Empty(Game.Me.UserData.friend_army.friend_army);
		foreach (Player helper in helpers)
		{
			Assert.Equal(150, helper.UserData.army_info.army.Sum(a => a.soldier_num));
		}
		Reload(city => LeaveAlliance(Game.Server.World.FindPlayer(city.base_info.uin)));
	}

	// The view's card of a weapon type.
	static SuperWeaponRender Card(SuperWeaponView view, int type)
	{
		return view.transform.Find("mask0/list/card" + type).GetComponent<SuperWeaponRender>();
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

	// The player has a hero, standing in the city, and is done with the tutorial that starts with
	// the hero.
	static void HasHero(CUserData city)
	{
		if (!city.base_info.step_list.Contains(TUTORIAL_END))
		{
			city.base_info.step_list.Add(TUTORIAL_END);
		}
		if (city.hero_info.hero_id == 0)
		{
			Game.Server.World.FindPlayer(city.base_info.uin).RecruitHero(1, "Hero" + city.base_info.uin);
		}
	}

	// The city's world gets a level 1 building of type on plot placeID (if none stands there).
	static void CityHas(CUserData city, int type, int placeID)
	{
		DBBuilding buildings = city.building_info;
		if (buildings.building_list.Exists(b => b.pos == placeID))
		{
			return;
		}
		BuildingBaseInfo building = new BuildingBaseInfo();
		building.inst = ++buildings.base_inst;
		building.type = type;
		building.level = 1;
		building.pos = placeID;
		buildings.building_list.Add(building);
	}

	// Changes the city, in the server's world, of the player the game logs in as (its saved login);
	// the client learns it when it logs in again after a dropped connection.
	static void Reload(System.Action<CUserData> change)
	{
		Player player = Game.Server.World.FindPlayer(Game.User.name);
		lock (Game.Server.World)
		{
			change(player.UserData);
		}
		Reconnect();
		Assert.Equal(player.Uin, LoginService.Instance.userID);
	}

	// The connection drops (once the chat socket is up too, as a connect under way would be cut off);
	// the game logs in again on its own and comes back to the city with the world's data, chat and all.
	internal static void Reconnect()
	{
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

	// Taps the building on plot placeID and returns the view it opens.
	static T Open<T>(int placeID, string path) where T : Component
	{
		Game.Until(() => Game.Plot(placeID).building != null);
		Game.Plot(placeID).building.onClick();
		return Game.View<T>(path);
	}
}
