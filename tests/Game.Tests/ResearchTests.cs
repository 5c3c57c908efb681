/*
 * These tests play research, troop training, healing and defence building through the game's own
 * view scripts, while a server in the same process holds the player's data. Each test first calls
 * Building, which boots the game and may reload its scene, then seeds resources, troops or
 * defences into the server's player under a lock on the world. It drives views by clicking renders
 * and typing counts, and waits for results with Game.Until. It checks both the server's lists and
 * the client's loginInfo copy. Row, Made and Node poll until objects appear. The lowercase count
 * overloads read list totals, treating a missing entry as zero.
 */
using System;
using data;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Research, troops and defences (#24-#30 of notes/JOBS.md), done as the player does them from the
/// academy, the military factory, the hospital and the defence system. Each test puts the building it
/// needs into the server's world; the client learns it at a fresh start, as after a login.
/// </summary>
public class ResearchTests
{
	/// <summary>
	/// Building classes, matched in Building against the type field of each building's config. When
	/// a building is added, the class is stored directly as its type.
	/// </summary>
	const int ACADEMY = 21;
	const int BARRACKS = 28;
	const int HOSPITAL = 29;
	const int DEFENCE = 22;
	// Defences 101-103 and tactical missile 111 (unit_c).
	const int TRAP = 101;
	const int MISSILE = 111;
	/// <summary>
	/// Paths of the defence system's build and repair lists. Count&lt;T&gt; picks between them by
	/// render type, while Select&lt;T&gt; always uses the build list.
	/// </summary>
	const string BUILD_LIST = "LayOut/Build_Panel/Panel/Mask/List";
	const string REPAIR_LIST = "LayOut/Repair_Panel/Mask/List";
	// A unit the factory trains that needs no research and that no other test trains.
	const int UNIT = 21;

	/// <summary>
	/// First, branch 199 is researched by waiting out its timer. Then branch 101, masked while 199
	/// is at level 0, is unlocked and bought at once for its noSourceCost in gems.
	/// </summary>
	[Fact]
	public void Job24_ResearchATechnology()
	{
		BaseBuilding academy = Building(ACADEMY);
		GameServer.Player me = Game.Me;
		Funds();
		TecTreeView tree = OpenTree(academy);
		TecTreeRender line199 = Node(tree, 199);
		// "0/3" is the current level over the level count of the branch.
		Assert.Equal("0/3", line199.transform.Find("lvTxt").GetComponent<Text>().text);
		Assert.True(Node(tree, 101).transform.Find("mask").gameObject.activeSelf);

		ulong food = me.BaseInfo.source1;
		line199.onClickRender();
		Made<ConfirmResearchView>("ConfirmResearchView(Clone)").research();
		AcademyDetailView detail = Made<AcademyDetailView>("AcademyDetailView(Clone)");
		detail.build();
		// Both are Unity objects, so == null turns true once the research closes and destroys
		// them.
		Game.Until(() => detail == null && tree == null);
		Assert.Equal(food - 200, me.BaseInfo.source1);
		// The research runs on a server timer keyed by the progress info's base_inst.
		Assert.NotNull(me.FindTimer(me.UserData.progress_info.base_inst));
		string tec = TecConfProxy.instance.getTecAdvancedVOByID(1990).name;
		// The completion hint can take up to 20 seconds, the length of the research timer plus
		// delivery.
		Assert.Equal(tec + LM.getText("com@complete"), Hint(20));
		Assert.Equal(1990, me.UserData.building_info.reseach_info.id_list.Find(i => i.class_type == 199).id);

		// The academy is reopened so the tree is rebuilt from the updated login data.
		tree = OpenTree(academy);
		Assert.Equal("1/3", Node(tree, 199).transform.Find("lvTxt").GetComponent<Text>().text);
		TecTreeRender line101 = Node(tree, 101);
		Assert.False(line101.transform.Find("mask").gameObject.activeSelf);
		int gems = me.BaseInfo.cash;
		int price = TecConfProxy.instance.getTecAdvancedVOByID(1010).noSourceCost;
		line101.onClickRender();
		Made<ConfirmResearchView>("ConfirmResearchView(Clone)").research();
		detail = Made<AcademyDetailView>("AcademyDetailView(Clone)");
		// An instant research finishes without a timer, so the hint is read at once with Game.Hint
		// rather than waited for.
		detail.instantBuild();
		Assert.Equal(TecConfProxy.instance.getTecAdvancedVOByID(1010).name + LM.getText("com@complete"), Game.Hint());
		Assert.Equal(gems - price, me.BaseInfo.cash);
		Assert.Equal(1010, me.UserData.building_info.reseach_info.id_list.Find(i => i.class_type == 101).id);
		// The tree stays open after the detail view closes, and its row 101 is checked for the new
		// level.
		Game.Until(() => detail == null);
		Assert.Equal("1/3", Node(tree, 101).transform.Find("lvTxt").GetComponent<Text>().text);
		UnityEngine.Object.Destroy(tree.gameObject);
		Assert.Empty(Game.Exceptions);
	}

	// Unit 2 waits for research 2010 (the second branch); unit 1 needs none. The count chosen is
	// the one trained, though the resources change while the count is chosen.
	[Fact]
	public void Job25_TrainTroops()
	{
		BaseBuilding barracks = Building(BARRACKS);
		GameServer.Player me = Game.Me;
		Funds();
		MilitaryFactoriesView factory = Open<MilitaryFactoriesView>(barracks);
		// Unit 2's row shows its ImageMask while research 2010 is missing. Clicking it opens the
		// lock view instead of the select view.
		MilitaryFactoriesRender locked = Row<MilitaryFactoriesRender>(factory, "LayOut/Mask/List", r => ((BattleUnitVO)r.data).id == 2);
		Assert.True(locked.transform.Find("ImageMask").gameObject.activeSelf);
		locked.onClickRender();
		BattleUnitLockView lockView = Made<BattleUnitLockView>("BattleUnitLockView(Clone)");
		Game.Frames(0.1);
		Assert.Contains(TecConfProxy.instance.getTecAdvancedVOByID(2010).name, lockView.GetTText("MainPanel/SubPanel/Text_LockInfo").text);
		// The research button closes the factory and the lock view and opens the second branch's
		// tree, which the test destroys unseen.
		lockView.OnResearchBtnClick();
		Game.Until(() => factory == null && lockView == null);
		UnityEngine.Object.Destroy(Made<TecTreeView>("TecTreeView2(Clone)").gameObject);

		// The server's count before training is the baseline, so earlier tests' soldiers don't
		// matter.
		int before = count(me.UserData.army_info.army, 1);
		factory = Open<MilitaryFactoriesView>(barracks);
		BattleUnitSelectView select = Select(factory, 1, 3);
		// Funds runs after the count is typed, so resources change while the select view is open.
		// The checks below show that 3 are still trained and 30 of source1 taken, 10 per soldier.
		Funds();
		ulong food = me.BaseInfo.source1;
		select.OnTrainingBtnClick();
		Game.Until(() => select == null);
		Assert.Equal(3, me.UserData.army_info.training_info.army_desc.soldier_num);
		Assert.Equal(food - 30, me.BaseInfo.source1);
		// The training panel appears only once the factory learns a training is running.
		Game.Until(() => factory.transform.Find("LayOut/TrainingPanel").gameObject.activeSelf);
		// A second training while one runs offers to speed it up instead.
		select = Select(factory, 1, 1);
		select.OnTrainingBtnClick();
		Alert busy = Made<Alert>("Alert(Clone)");
		Game.Frames(0.1);
		Assert.Equal(LM.getText("com@MilitaryFactoriesAlert"), busy.transform.Find("Panel/Text").GetComponent<Text>().text);
		busy.onCancel();
		UnityEngine.Object.Destroy(select.gameObject);
		// Training of 3 must end within 10 seconds, hiding the panel, before the count reaches
		// before + 3.
		Game.Until(() => !factory.transform.Find("LayOut/TrainingPanel").gameObject.activeSelf, 10);
		Game.Until(() => UnitCount(factory, 1) == (before + 3).ToString());
		Assert.Equal(before + 3, count(me.UserData.army_info.army, 1));

		int gems = me.BaseInfo.cash;
		select = Select(factory, 1, 2);
		// The instant price is read from the build session after the count is typed and before the
		// click. The gem drop must equal it.
		int price = BattleUnitBuildSession.GetInstance.nInstantPrice;
		select.OnTrainingInstantBtnClick();
		Game.Until(() => UnitCount(factory, 1) == (before + 5).ToString());
		Assert.Equal(gems - price, me.BaseInfo.cash);
		Assert.Equal(before + 5, count(me.UserData.army_info.army, 1));
		UnityEngine.Object.Destroy(factory.gameObject);
		Assert.Empty(Game.Exceptions);
	}

	[Fact]
	public void Job26_DismissTroopsAndDiscardWounded()
	{
		BaseBuilding barracks = Building(BARRACKS);
		BaseBuilding hospital = Building(HOSPITAL);
		GameServer.Player me = Game.Me;
		Troops(10, 6);
		// 4 more of UNIT are out on a march.
		ArmyInfo march = new ArmyInfo { show_info = new ArmyShowInfo { id = me.Uin, type = 2, status = 1, begin_time = (int)GameServer.World.Now, total_time = 3600 } };
		march.army_desc.Add(new ArmyDesc { soldier_type = UNIT, soldier_num = 4 });
		// inst_id comes from the army_inst counter under the lock, so it won't collide with other
		// marches.
		lock (Game.Server.World)
		{
			march.show_info.inst_id = ++me.UserData.army_info.army_inst;
			me.UserData.army_info.out_army.Add(march);
		}
		MilitaryFactoriesView factory = Open<MilitaryFactoriesView>(barracks);
		// The march is removed in finally so a failed assertion doesn't leave it in the server's
		// world for later tests.
		try
		{
			// The factory row counts only soldiers at home: 10, not 14.
			Game.Until(() => UnitCount(factory, UNIT) == "10");
			// The factory's information counts the soldiers at home and out, each time it opens.
			string unitName = BattleUnitProxy.instance.getUnitVOByID(UNIT).name;
			// The second opening must show 14 again (10 home + 4 out), not a figure grown from the
			// first count.
			for (int i = 0; i < 2; i++)
			{
				factory.OnMoreInfoBtnClick();
				CommonInfoView info = Made<CommonInfoView>("CommonInfoView(Clone)");
				Game.Frames(0.1);
				MilitaryFactoriesInfoSubRender row = Array.Find(info.GetComponentsInChildren<MilitaryFactoriesInfoSubRender>(), r => r.GetTText("Column1/Text").text.StartsWith(unitName + " :"));
				Assert.Equal(unitName + " : (14)", row.GetTText("Column1/Text").text);
				UnityEngine.Object.Destroy(info.gameObject);
				// Destroy takes effect at the end of a frame. Without this frame, the next Made
				// could find the old info view.
				EngineLoop.Frame();
			}
			// Opening the info view does not add the marching soldiers into the client's home army
			// list.
			Assert.Equal(10, count(LoginService.Instance.loginInfo.home_user_data.army_info.army, UNIT));
		}
		finally
		{
			lock (Game.Server.World)
			{
				me.UserData.army_info.out_army.Remove(march);
			}
		}
		// Troop info is asked for again so the client drops the removed march. The wait below
		// confirms it is gone.
		MilitaryTroopService.GetInstance.UpdateTroopInfo();
		Game.Until(() => !LoginService.Instance.loginInfo.home_user_data.army_info.out_army.Exists(a => a.show_info.inst_id == march.show_info.inst_id));
		Select(factory, UNIT, 1).OnAttributeBtnClick();
		// Dismissing 4 of the 10 healthy soldiers leaves 6 on the row and on the server.
		BattleUnitAttributeView attribute = Attribute(4);
		Assert.Equal(LM.getText("com@ownNumber", 10), attribute.GetTText("MainPanel/Text_Num").text);
		attribute.OnDismissBtnClick();
		Game.Until(() => UnitCount(factory, UNIT) == "6");
		Assert.Equal(6, count(me.UserData.army_info.army, UNIT));
		UnityEngine.Object.Destroy(factory.gameObject);

		RepairCenterView center = Open<RepairCenterView>(hospital);
		// The hospital shows the 6 wounded that Troops(10, 6) put in.
		Game.Until(() => Wounded(center) == "6");
		Row<RepairCenterRender>(center, "LayOut/Mask/List", r => ((RepairUnitVO)r.data).id == UNIT).onClickRender();
		Made<BattleUnitRepairSelectView>("BattleUnitRepairSelectView(Clone)").OnAttributeBtnClick();
		// Discarding 2 of the 6 wounded leaves 4.
		attribute = Attribute(2);
		Assert.Equal(LM.getText("com@repairNumber", 6), attribute.GetTText("MainPanel/Text_Num").text);
		attribute.OnDismissBtnClick();
		Game.Until(() => Wounded(center) == "4");
		Assert.Equal(4, count(me.UserData.building_info.hospital_info.hurt_army, UNIT));
		UnityEngine.Object.Destroy(center.gameObject);
		Assert.Empty(Game.Exceptions);
	}

	[Fact]
	public void Job27_HealWoundedTroops()
	{
		BaseBuilding hospital = Building(HOSPITAL);
		GameServer.Player me = Game.Me;
		Funds();
		// No healthy soldiers and 5 wounded, so every healthy soldier counted later comes from
		// healing.
		Troops(0, 5);
		RepairCenterView center = Open<RepairCenterView>(hospital);
		Game.Until(() => Wounded(center) == "5");
		Row<RepairCenterRender>(center, "LayOut/Mask/List", r => ((RepairUnitVO)r.data).id == UNIT).onClickRender();
		BattleUnitRepairSelectView select = Made<BattleUnitRepairSelectView>("BattleUnitRepairSelectView(Clone)");
		Game.Frames(0.1);
		// Choosing 2 for healing leaves 3 not yet chosen on the row.
		Count(select, 2);
		select.OnRepairingBtnClick();
		Game.Until(() => Wounded(center) == "3");
		ulong food = me.BaseInfo.source1;
		center.OnRepairBtnClick();
		Game.Until(() => center.transform.Find("MaskBG").gameObject.activeSelf);
		// While the 2 heal, the server's hurt list already holds only the other 3, and source1 has
		// been spent.
		Assert.Equal(3, count(me.UserData.building_info.hospital_info.hurt_army, UNIT));
		Assert.True(me.BaseInfo.source1 < food);
		Game.Until(() => !center.transform.Find("MaskBG").gameObject.activeSelf, 10);
		// After up to 10 seconds the 2 healed soldiers join the army: 0 + 2.
		Assert.Equal(2, count(me.UserData.army_info.army, UNIT));

		int gems = me.BaseInfo.cash;
		// Heal-all selects the remaining 3 and sets the session's total instant price, which is
		// read before the instant click.
		center.OnRepairALLBtnClick();
		int price = TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.nTotalInstantPrice;
		center.OnRepairInstantBtnClick();
		Game.Until(() => center.transform.Find("LayOut/Mask/List/Text_NoNeedRepair").gameObject.activeSelf);
		// All 5 are now healthy (2 + 3) and the hurt list is empty.
		Assert.Equal(5, count(me.UserData.army_info.army, UNIT));
		Assert.Empty(me.UserData.building_info.hospital_info.hurt_army);
		Assert.Equal(gems - price, me.BaseInfo.cash);
		UnityEngine.Object.Destroy(center.gameObject);
		Assert.Empty(Game.Exceptions);
	}

	[Fact]
	public void Job28_BuildDefencesAndMissiles()
	{
		BaseBuilding defence = Building(DEFENCE);
		GameServer.Player me = Game.Me;
		Funds();
		// All defence lists are emptied, so the trap row starts at "0".
		Defences(0, 0, 0);
		DefenceSystemView view = Open<DefenceSystemView>(defence);
		Assert.Equal("0", Count<DefenceSystemBuildRender>(view, TRAP));
		ulong food = me.BaseInfo.source1;
		BattleUnitSelectView select = Select<DefenceSystemBuildRender>(view, TRAP, 3);
		select.OnTrainingBtnClick();
		Game.Until(() => select == null);
		// Three traps cost 30 of source1, 10 each.
		Assert.Equal(food - 30, me.BaseInfo.source1);
		// The progress panel shows once the build is running. A second build is only tried after
		// this.
		Game.Until(() => view.transform.Find("LayOut/ProgressPanel").GetComponent<DefenceSystemProgressPanel>().gameObject.activeSelf);
		// A second build while one runs offers to speed it up instead.
		select = Select<DefenceSystemBuildRender>(view, TRAP, 1);
		select.OnTrainingBtnClick();
		Alert busy = Made<Alert>("Alert(Clone)");
		Game.Frames(0.1);
		Assert.Equal(LM.getText("com@DefenceSystemAlert1"), busy.transform.Find("Panel/Text").GetComponent<Text>().text);
		busy.onCancel();
		UnityEngine.Object.Destroy(select.gameObject);
		// The build of 3 must end within 10 seconds.
		Game.Until(() => Count<DefenceSystemBuildRender>(view, TRAP) == "3", 10);
		Assert.Equal(3, count(me.UserData.defence_info.defence_list, TRAP));

		// Tab 1 of the build panel lists missiles, which the server keeps in tactics_missile
		// rather than defence_info.
		view.transform.Find("LayOut/Build_Panel/Panel_TypeTab").GetComponent<SimpleTab>().onBtnClick(1);
		int gems = me.BaseInfo.cash;
		select = Select<DefenceSystemBuildRender>(view, MISSILE, 2);
		int price = BattleUnitBuildSession.GetInstance.nInstantPrice;
		select.OnTrainingInstantBtnClick();
		Game.Until(() => Count<DefenceSystemBuildRender>(view, MISSILE) == "2");
		Assert.Equal(2, count(me.UserData.tactics_missile.defence_list, MISSILE));
		Assert.Equal(gems - price, me.BaseInfo.cash);
		UnityEngine.Object.Destroy(view.gameObject);
		Assert.Empty(Game.Exceptions);
	}

	[Fact]
	public void Job29_RepairDamagedDefences()
	{
		BaseBuilding defence = Building(DEFENCE);
		GameServer.Player me = Game.Me;
		Funds();
		// Only 4 damaged defences of type TRAP + 1, which appear on the repair tab (ItemTab index
		// 1).
		Defences(0, 0, 4);
		DefenceSystemView view = Open<DefenceSystemView>(defence);
		view.transform.Find("LayOut/ItemTab").GetComponent<SimpleTab>().onBtnClick(1);
		Game.Until(() => Count<DefenceSystemRepairRender>(view, TRAP + 1) == "4");
		Row<DefenceSystemRepairRender>(view, REPAIR_LIST, r => ((BattleUnitVO)r.data).id == TRAP + 1).onClickRender();
		BattleUnitRepairSelectView select = Made<BattleUnitRepairSelectView>("BattleUnitRepairSelectView(Clone)");
		Game.Frames(0.1);
		// Choosing 3 for repair leaves 1 unchosen on the row.
		Count(select, 3);
		select.OnRepairingBtnClick();
		Game.Until(() => Count<DefenceSystemRepairRender>(view, TRAP + 1) == "1");
		// The hospital's news (as when a heal ends) leaves the defences chosen as they are.
		bool hospital = false;
		Action<TEvent> told = e => hospital = true;
		// The listener is added before the request so the reply's event can't be missed. It is
		// removed after.
		MilitaryTroopService.GetInstance.AddEventListener(MilitaryTroopService.ON_UPDATE_REPAIR, told);
		MilitaryTroopService.GetInstance.UpdateRepairInfo();
		Game.Until(() => hospital);
		MilitaryTroopService.GetInstance.RemoveEventListener(MilitaryTroopService.ON_UPDATE_REPAIR, told);
		Game.Frames(0.1);
		Assert.Equal("1", Count<DefenceSystemRepairRender>(view, TRAP + 1));
		view.OnRepairBtnClick();
		Game.Until(() => view.transform.Find("LayOut/MaskBG").gameObject.activeSelf);
		Assert.Equal(1, count(me.UserData.defence_info.destory_list, TRAP + 1));
		// The repair of 3 must end within 20 seconds. The destroy list keeps only the 1 unchosen
		// meanwhile.
		Game.Until(() => !view.transform.Find("LayOut/MaskBG").gameObject.activeSelf, 20);
		Assert.Equal(3, count(me.UserData.defence_info.defence_list, TRAP + 1));
		// The client's copy must also reach 3 before repair-all, so the all-repair counts only the
		// last one.
		Game.Until(() => count(LoginService.Instance.loginInfo.home_user_data.defence_info.defence_list, TRAP + 1) == 3);

		int gems = me.BaseInfo.cash;
		view.OnRepairALLBtnClick();
		int price = TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.nTotalInstantPrice;
		// Repair-all of the remaining 1 brings the whole defences to 4 and empties the destroy
		// list.
		view.OnRepairInstantBtnClick();
		Game.Until(() => view.transform.Find("LayOut/Repair_Panel/Text_NoNeedRepair").gameObject.activeSelf);
		Assert.Equal(4, count(me.UserData.defence_info.defence_list, TRAP + 1));
		Assert.Empty(me.UserData.defence_info.destory_list);
		Assert.Equal(gems - price, me.BaseInfo.cash);
		UnityEngine.Object.Destroy(view.gameObject);
		Assert.Empty(Game.Exceptions);
	}

	[Fact]
	public void Job30_DismissDefencesAndDestroyDamaged()
	{
		BaseBuilding defence = Building(DEFENCE);
		GameServer.Player me = Game.Me;
		// 5 traps, 3 missiles and 4 damaged defences.
		Defences(5, 3, 4);
		DefenceSystemView view = Open<DefenceSystemView>(defence);
		Game.Until(() => Count<DefenceSystemBuildRender>(view, TRAP) == "5");
		Select<DefenceSystemBuildRender>(view, TRAP, 1).OnAttributeBtnClick();
		// Dismissing 2 of the 5 traps leaves 3.
		BattleUnitAttributeView attribute = Attribute(2);
		Assert.Equal(LM.getText("com@ownNumber", 5), attribute.GetTText("MainPanel/Text_Num").text);
		attribute.OnDismissBtnClick();
		Game.Until(() => Count<DefenceSystemBuildRender>(view, TRAP) == "3");

		view.transform.Find("LayOut/Build_Panel/Panel_TypeTab").GetComponent<SimpleTab>().onBtnClick(1);
		Game.Until(() => Count<DefenceSystemBuildRender>(view, MISSILE) == "3");
		Select<DefenceSystemBuildRender>(view, MISSILE, 1).OnAttributeBtnClick();
		// Dismissing 1 of the 3 missiles leaves 2.
		Attribute(1).OnDismissBtnClick();
		Game.Until(() => Count<DefenceSystemBuildRender>(view, MISSILE) == "2");

		view.transform.Find("LayOut/ItemTab").GetComponent<SimpleTab>().onBtnClick(1);
		Game.Until(() => Count<DefenceSystemRepairRender>(view, TRAP + 1) == "4");
		Row<DefenceSystemRepairRender>(view, REPAIR_LIST, r => ((BattleUnitVO)r.data).id == TRAP + 1).onClickRender();
		Made<BattleUnitRepairSelectView>("BattleUnitRepairSelectView(Clone)").OnAttributeBtnClick();
		// Destroying all 4 damaged defences leaves the repair list showing its empty-list text.
		attribute = Attribute(4);
		Assert.Equal(LM.getText("com@repairNumber", 4), attribute.GetTText("MainPanel/Text_Num").text);
		attribute.OnDismissBtnClick();
		Game.Until(() => view.transform.Find("LayOut/Repair_Panel/Text_NoNeedRepair").gameObject.activeSelf);
		// The earlier dismissals still hold after the damaged ones are destroyed.
		Assert.Equal(3, count(me.UserData.defence_info.defence_list, TRAP));
		Assert.Equal(2, count(me.UserData.tactics_missile.defence_list, MISSILE));
		Assert.Empty(me.UserData.defence_info.destory_list);
		UnityEngine.Object.Destroy(view.gameObject);
		Assert.Empty(Game.Exceptions);
	}

	// Gives the player, through the server, resources and gems enough for what a test pays.
	static void Funds()
	{
		// The grant goes through the server, so the client learns it as it would any server
		// change.
		Game.Server.Grant(Game.Me.Uin, new GameServer.Cost { source1 = 5000, source2 = 5000, source3 = 5000, source4 = 5000, source5 = 500, cash = 2000 });
		Game.Frames(0.2);
	}

	// Puts healthy and wounded troops of UNIT into the player's city in the server's world.
	static void Troops(int healthy, int wounded)
	{
		GameServer.Player me = Game.Me;
		lock (Game.Server.World)
		{
			// Old entries of UNIT are cleared first, so the counts set here are exact and not
			// added to earlier tests'.
			me.UserData.army_info.army.RemoveAll(a => a.soldier_type == UNIT);
			me.UserData.building_info.hospital_info.hurt_army.RemoveAll(a => a.soldier_type == UNIT);
			if (healthy > 0)
			{
				me.UserData.army_info.army.Add(new ArmyDesc { soldier_type = UNIT, soldier_num = healthy });
			}
			// Unlike the healthy entry, the wounded entry is added even when wounded is 0.
			me.UserData.building_info.hospital_info.hurt_army.Add(new ArmyDesc { soldier_type = UNIT, soldier_num = wounded });
		}
	}

	// The wounded of UNIT not yet chosen for healing, as the hospital's row shows them.
	static string Wounded(RepairCenterView center)
	{
		RepairCenterRender row = Row<RepairCenterRender>(center, "LayOut/Mask/List", r => ((RepairUnitVO)r.data).id == UNIT);
		return row.transform.Find("InfoPanel/Text_All").GetComponent<Text>().text;
	}

	// The attribute view just opened, with count typed in.
	static BattleUnitAttributeView Attribute(int count)
	{
		// Frames run before typing so the view has set up its number field.
		BattleUnitAttributeView attribute = Made<BattleUnitAttributeView>("BattleUnitAttributeView(Clone)");
		Game.Frames(0.1);
		Count(attribute, count);
		return attribute;
	}

	// Puts whole defences (TRAP), missiles (MISSILE) and damaged defences (TRAP + 1) into the
	// player's city in the server's world.
	static void Defences(int traps, int missiles, int damaged)
	{
		GameServer.Player me = Game.Me;
		lock (Game.Server.World)
		{
			me.UserData.defence_info.defence_list.Clear();
			me.UserData.defence_info.destory_list.Clear();
			me.UserData.tactics_missile.defence_list.Clear();
			me.UserData.defence_info.defence_list.Add(new DefenceInfo { id = TRAP, num = traps });
			me.UserData.tactics_missile.defence_list.Add(new DefenceInfo { id = MISSILE, num = missiles });
			me.UserData.defence_info.destory_list.Add(new DefenceInfo { id = TRAP + 1, num = damaged });
			// Zero counts are dropped, so Defences(0, 0, 4) leaves only the destroy list's entry.
			me.UserData.defence_info.defence_list.RemoveAll(d => d.num == 0);
			me.UserData.tactics_missile.defence_list.RemoveAll(d => d.num == 0);
			me.UserData.defence_info.destory_list.RemoveAll(d => d.num == 0);
		}
	}

	static string Count<T>(DefenceSystemView view, int unit) where T : ARender
	{
		// Build renders are looked up in the build list and any other render type in the repair
		// list. Either way, the row's Text_All text is returned.
		string list = typeof(T) == typeof(DefenceSystemBuildRender) ? BUILD_LIST : REPAIR_LIST;
		return Row<T>(view, list, r => ((BattleUnitVO)r.data).id == unit).transform.Find("InfoPanel/Text_All").GetComponent<Text>().text;
	}

	static BattleUnitSelectView Select<T>(DefenceSystemView view, int unit, int count) where T : ARender
	{
		// The row is always looked for in the build list, whatever T is.
		Row<T>(view, BUILD_LIST, r => ((BattleUnitVO)r.data).id == unit).onClickRender();
		BattleUnitSelectView select = Made<BattleUnitSelectView>("BattleUnitSelectView(Clone)");
		Game.Frames(0.1);
		Count(select, count);
		return select;
	}

	// Types a count into a view's number field.
	static void Count(Component view, int count)
	{
		// The typed text takes effect only through the end-of-edit handler. Setting the text and
		// calling the handler is how the field gets its count.
		SliderInputBindUtil number = view.GetTUI<SliderInputBindUtil>("MainPanel");
		number.NumberInput.text = count.ToString();
		number.OnNumInPutEditEnd();
	}

	// Opens the select view of a unit from the factory's list and types the count to train.
	static BattleUnitSelectView Select(Component factory, int unit, int count)
	{
		Row<MilitaryFactoriesRender>(factory, "LayOut/Mask/List", r => ((BattleUnitVO)r.data).id == unit).onClickRender();
		BattleUnitSelectView select = Made<BattleUnitSelectView>("BattleUnitSelectView(Clone)");
		Game.Frames(0.1);
		Count(select, count);
		return select;
	}

	/// <summary>
	/// The count shown on a factory row, which holds soldiers at home only, as Job26 shows.
	/// </summary>
	static string UnitCount(Component factory, int unit)
	{
		MilitaryFactoriesRender row = Row<MilitaryFactoriesRender>(factory, "LayOut/Mask/List", r => ((BattleUnitVO)r.data).id == unit);
		return row.transform.Find("Panel/InfoPanel/Text_All").GetComponent<Text>().text;
	}

	static int count(System.Collections.Generic.List<ArmyDesc> list, int type)
	{
		// Only the first entry of the type is read. A missing entry counts as 0.
		ArmyDesc a = list.Find(i => i.soldier_type == type);
		return a == null ? 0 : a.soldier_num;
	}

	static int count(System.Collections.Generic.List<DefenceInfo> list, int id)
	{
		DefenceInfo d = list.Find(i => i.id == id);
		return d == null ? 0 : d.num;
	}

	// Clicks a building and returns the view it opens (after a frame that takes away views closed
	// before).
	static T Open<T>(BaseBuilding building) where T : Component
	{
		EngineLoop.Frame();
		building.onClick();
		// A view made from a prefab is found by its type name plus "(Clone)".
		T view = Made<T>(typeof(T).Name + "(Clone)");
		Game.Frames(0.1);
		return view;
	}

	// The row of the list at listPath whose data matches.
	static T Row<T>(Component view, string listPath, Predicate<T> match) where T : ARender
	{
		T row = null;
		// GetComponentsInChildren skips inactive objects, so only active rows whose data is
		// already set can match. The poll repeats until one does.
		Game.Until(() => (row = Array.Find(view.transform.Find(listPath).GetComponentsInChildren<T>(), r => r.data != null && match(r))) != null);
		return row;
	}

	// Opens the academy and, in it, the first branch of research.
	static TecTreeView OpenTree(BaseBuilding academy)
	{
		AcademyView view = Open<AcademyView>(academy);
		TecTypeRender kind1 = Row<TecTypeRender>(view, "mask/list", r => ((TecKindVO)r.data).kind == 1);
		Game.Frames(0.1);
		// The first branch's row must show the name from the kind config.
		Assert.Equal(TecKindProxy.instance.getVOByKind(1).name, kind1.transform.Find("Text").GetComponent<Text>().text);
		kind1.onClickRender();
		// The first branch opens TecTreeView1. Job25's research button opened TecTreeView2 for the
		// second.
		return Made<TecTreeView>("TecTreeView1(Clone)");
	}

	// The building of class buildClass in the city of the player the game logs in. If the city has
	// none, one is put into the server's world on a free plot inside the walls and the game starts
	// again to learn it at login.
	static BaseBuilding Building(int buildClass)
	{
		Game.Boot();
		Game.Exceptions.Clear();
		GameServer.Player me = Game.Server.World.FindPlayer(Game.User.name);
		BuildingBaseInfo b;
		lock (Game.Server.World)
		{
			DBBuilding city = me.UserData.building_info;
			// A building is found by the class in its config, so any level or variant of that
			// class matches.
			b = city.building_list.Find(i => BuildConfProxy.instance.getBuildAdvancedVOByID(i.type).type == buildClass);
			if (b == null)
			{
				b = new BuildingBaseInfo();
				b.inst = ++city.base_inst;
				b.type = buildClass;
				b.level = 1;
				// The search for a free plot starts at 26 and steps upward past occupied plots.
				b.pos = 26;
				while (city.building_list.Exists(i => i.pos == b.pos))
				{
					b.pos++;
				}
				city.building_list.Add(b);
			}
		}
		// The scene reloads if the client is logged in as another user or the plot shows no
		// building with data yet. This is how a just-added building reaches the client.
		if (me.Uin != LoginService.Instance.userID || Game.Plot(b.pos).building == null || Game.Plot(b.pos).building.data == null)
		{
			Application.LoadLevel("InitScene");
			// The wait allows up to 60 seconds for the reload, login and city build.
			Game.Until(() => Application.loadedLevelName == "BuildingScene" && Game.CityBuilt() && Game.Plot(b.pos).building != null && Game.Plot(b.pos).building.data != null, 60);
			Game.Frames(0.5);
		}
		return Game.Plot(b.pos).building;
	}

	// The view script on a root object just made.
	static T Made<T>(string name) where T : Component
	{
		GameObject go = null;
		// Game.Until polls, so the view can be made some frames after the click.
		Game.Until(() => (go = GameObject.Find(name)) != null);
		return go.GetComponent<T>();
	}

	static TecTreeRender Node(TecTreeView tree, int type)
	{
		TecTreeRender node = null;
		// The node must have both the branch type and its data set. The extra frame after lets its
		// texts update.
		Game.Until(() => (node = Array.Find(tree.GetComponentsInChildren<TecTreeRender>(), r => r.type == type && r.data != null)) != null);
		EngineLoop.Frame();
		return node;
	}

	// The text of the next game hint, waiting up to seconds for it.
	static string Hint(double seconds)
	{
		// The wait ends when the hint object exists, then its text is read.
		Game.Until(() => GameObject.Find("GameHint(Clone)") != null, seconds);
		return Game.Hint();
	}
}
