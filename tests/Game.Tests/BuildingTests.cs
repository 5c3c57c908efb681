using System;
using System.Collections.Generic;
using data;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The city's building jobs (#10-#15, #17 of notes/JOBS.md), done as the player does them from the
/// plots, the building views and their panels. Each test builds the buildings it works on.
/// </summary>
public class BuildingTests
{
	const int FARM = 12;
	const int MINE = 15;
	const int VILLA = 16;
	const int TRAINING_ROOM = 25;
	const int PRISON = 30;
	const int DATA_CENTRE = 31;

	[Fact]
	public void Job10_BuildOnAnEmptyPlot()
	{
		Boot();
		Player me = Game.Me;
		Game.Server.Grant(me.Uin, new Cost { source1 = 1000, source2 = 1000, cash = 1000 });
		BuildingArea plot = EmptyPlot();
		ulong wood = me.BaseInfo.source1;
		BuildingDetailView detail = Detail(plot, FARM);
		Assert.Equal(LM.getText("com@build"), detail.GetTText("topPanel/buildBtn2/Text").text);
		detail.build();
		Game.Until(() => plot.building != null);
		Assert.True(detail == null);
		Assert.Equal((int)BuildingStatus.build, plot.building.data.baseInfo.status);
		Assert.NotNull(plot.building.data.progressInfo);
		Assert.Equal(wood - 100, me.BaseInfo.source1);
		SeeHint(Conf(FARM).name + LM.getText("com@complete"), 20);
		Game.Until(() => plot.building.data.baseInfo.status == 0);
		Assert.Equal(0, ServerBuilding(plot).status);

		// Too few gems for an instant build: the shop is offered and nothing is sent.
		BuildingArea plot2 = EmptyPlot();
		detail = Detail(plot2, MINE);
		int cost = Conf(MINE).noSourceCost;
		Game.Server.Grant(me.Uin, new Cost { cash = cost - 1 - me.BaseInfo.cash });
		Game.Until(() => LoginService.Instance.loginInfo.home_user_data.base_info.cash == cost - 1);
		detail.instantBuild();
		Assert.Equal(LM.getText("com@CashNotEnough"), Game.Ok());
		Assert.Equal(LM.getText("com@IAPInitFail"), Game.Ok());
		Game.Frames(0.3);
		Assert.Null(ServerBuilding(plot2));
		UnityEngine.Object.Destroy(detail.gameObject);

		Game.Server.Grant(me.Uin, new Cost { cash = 1000 });
		Game.Until(() => LoginService.Instance.loginInfo.home_user_data.base_info.cash == cost - 1 + 1000);
		detail = Detail(plot2, MINE);
		detail.instantBuild();
		SeeHint(Conf(MINE).name + LM.getText("com@complete"));
		Assert.Equal(0, plot2.building.data.baseInfo.status);
		Assert.Equal(MINE, ServerBuilding(plot2).type);
		Assert.Equal(cost - 1 + 1000 - cost, me.BaseInfo.cash);
	}

	// A timed upgrade shows its timer in the building's header until the free speed-up ends it; an
	// instant stronghold upgrade raises the city's level, gives the level's gift and opens the
	// reward window, which names what the level unlocks.
	[Fact]
	public void Job11_UpgradeABuilding()
	{
		Boot();
		Player me = Game.Me;
		Game.Server.Grant(me.Uin, new Cost { source1 = 1000, source2 = 1000, source3 = 1000, cash = 5000 });
		BuildingArea stronghold = Game.Plot(25);
		int level = stronghold.building.data.advancedVO.level;
		int type = stronghold.building.data.baseInfo.type;
		ulong stone = me.BaseInfo.source1;
		BuildingHeadView head = Head(stronghold);
		head.onUpgradeBuild();
		BuildingDetailView detail = Game.View<BuildingDetailView>("BuildingDetailView(Clone)");
		Assert.Equal(LM.getText("com@instantUpgrade"), detail.GetTText("topPanel/buildBtn1/Text").text);
		detail.instantBuild();
		StrongHoldAlertView reward = null;
		Game.Until(() => (reward = StrongHoldAlertView.instance) != null);
		Game.Frames(0.1);
		Assert.Equal(LM.getText("com@StrongholdAlertTitle", level + 1), reward.transform.Find("Panel/Text").GetComponent<Text>().text);
		Assert.Equal(level + 1, me.BaseInfo.level);
		Assert.Equal(level + 1, LoginService.Instance.loginInfo.home_user_data.base_info.level);
		Assert.Equal(level + 1, ServerBuilding(stronghold).level);
		StrongHoldVO gift = StrongHoldProxy.instance.getStrongHoldVOByID(ServerBuilding(stronghold).type);
		ulong given = stone + ulong.Parse(gift.upgradegiftRecList[0]);
		Assert.Equal(given, me.BaseInfo.source1);
		Assert.True(LoginService.Instance.getSourceNum(1) >= given);
		Assert.Equal(gift.upgradegiftFunStr, reward.GetTText("Panel/mask/list/Panel_2/Text").text);
		Assert.False(reward.transform.Find("Panel/mask/list/Panel_3").gameObject.activeSelf);
		reward.closeBtn();
		Close(head);
		// The stronghold goes back to where it was for the tests that read the starting city; the
		// client reads the plot again as at a timer's end.
		lock (Game.Server.World)
		{
			ServerBuilding(stronghold).type = type;
			ServerBuilding(stronghold).level = level;
			me.BaseInfo.level = level;
		}
		BuildingService.instance.reqGetBuilding(stronghold.placeID);
		Game.Until(() => stronghold.building.data.baseInfo.type == type);

		BuildingArea plot = EmptyPlot();
		Detail(plot, FARM).instantBuild();
		SeeHint(Conf(FARM).name + LM.getText("com@complete"));
		head = Head(plot);
		ulong wood = me.BaseInfo.source1;
		head.onUpgradeBuild();
		Game.View<BuildingDetailView>("BuildingDetailView(Clone)").build();
		Game.Until(() => plot.building.data.baseInfo.status == (int)BuildingStatus.update);
		head = Head(plot);
		Assert.True(head.transform.Find("ProBar").gameObject.activeSelf);
		Assert.Equal(LM.getText("com@cancelLabel"), head.GetTText("HeadPortrait/DeconstructBtn/Text").text);
		Assert.Equal(wood - 500, me.BaseInfo.source1);
		Assert.Equal((int)BuildingStatus.update, ServerBuilding(plot).status);
		Game.Frames(1.1);
		Assert.Equal(LM.getText("com@free"), head.GetTText("HeadPortrait/UpgradeBtn/Text").text);
		head.onUpgradeBuild();
		SeeHint(Conf(FARM + 100).name + LM.getText("com@complete"));
		Game.Until(() => plot.building.data.advancedVO.level == 2);
		Assert.Equal(FARM + 100, ServerBuilding(plot).type);
		Close(head);
	}

	// Stopping a building's work gives back what it cost and leaves the plot as it was; any other
	// timer (here training, as its area starts it) is stopped through ReqProgressStop likewise.
	[Fact]
	public void Job12_CancelARunningTimer()
	{
		Boot();
		Player me = Game.Me;
		Game.Server.Grant(me.Uin, new Cost { source1 = 1000, source2 = 1000 });
		BuildingArea plot = EmptyPlot();
		ulong wood = me.BaseInfo.source1;
		Detail(plot, VILLA).build();
		Game.Until(() => plot.building != null);
		Assert.Equal(wood - 100, me.BaseInfo.source1);
		BuildingHeadView head = Head(plot);
		head.onCancelBuild();
		Assert.Equal(LM.getText("com@sureToCancel"), Game.Ok());
		Game.Until(() => plot.building == null);
		Assert.Null(ServerBuilding(plot));
		Assert.Equal(wood, me.BaseInfo.source1);
		// The game adds what the city's camps made since its last reading.
		Game.Until(() => LoginService.Instance.getSourceNum(1) >= wood);
		Assert.Null(BuildingService.instance.getBuildingBaseInfoByPos(plot.placeID));
		Assert.DoesNotContain(ProgressService.instance.getProgressList(), p => p.type == ProgressType.BuildProgress && p.param == plot.placeID.ToString());

		ProgressInfo training;
		Cost cost = new Cost { source2 = 300, source3 = 200 };
		ulong food = me.BaseInfo.source2;
		lock (Game.Server.World)
		{
			me.Pay(cost);
			training = me.StartTimer(ProgressType.TraningProgrss, 600, string.Empty, cost);
		}
		MilitaryTroopService.GetInstance.CancelTrainingProgress(new ProgressInfo { progress_inst = training.progress_inst });
		Game.Until(() => me.FindTimer(training.progress_inst) == null);
		Game.Frames(0.2);
		Assert.Equal(food, me.BaseInfo.source2);
		Game.Until(() => LoginService.Instance.getSourceNum(2) >= food);
		Assert.Null(ProgressService.instance.getProgressInfoByInstID(training.progress_inst));
	}

	// Demolishing waits while another build runs; the fast-demolish item clears the plot at once, a
	// timed demolish when its timer is over.
	[Fact]
	public void Job13_DemolishABuilding()
	{
		Boot();
		Player me = Game.Me;
		Game.Server.Grant(me.Uin, new Cost { source1 = 1000, source2 = 1000, cash = 1000 }, 9, 1);
		BuildingArea first = EmptyPlot();
		Detail(first, FARM).instantBuild();
		SeeHint(Conf(FARM).name + LM.getText("com@complete"));
		BuildingArea second = EmptyPlot();
		Detail(second, FARM).build();
		Game.Until(() => second.building != null);

		Head(first).onCancelBuild();
		ConfirmDestructView confirm = Game.View<ConfirmDestructView>("ConfirmDestructView(Clone)");
		Assert.Equal(LM.getText("com@use"), confirm.GetTText("Panel/btn1/Text").text);
		confirm.destuct();
		Assert.Equal(LM.getText("com@buildingFull"), Game.Ok());
		Assert.Equal(0, ServerBuilding(first).status);
		confirm.fastDestruct();
		Game.Until(() => first.building == null);
		Assert.Null(ServerBuilding(first));
		Assert.Equal(0, me.ItemCount(9));
		Assert.Equal(0, PackService.GetInstance.GetUserItemCountByID(9));

		Game.Until(() => second.building.data.baseInfo.status == 0, 20);
		Head(second).onCancelBuild();
		Game.View<ConfirmDestructView>("ConfirmDestructView(Clone)").destuct();
		Game.Until(() => second.building != null && second.building.data.baseInfo.status == (int)BuildingStatusEnum.DESTROYING);
		Assert.Equal((int)BuildingStatusEnum.DESTROYING, ServerBuilding(second).status);
		Game.Until(() => second.building == null, 15);
		Assert.Null(ServerBuilding(second));
	}

	// A building moves to an empty plot with a move item, then swaps places with another building
	// for the item's price in gems.
	[Fact]
	public void Job14_MoveAndSwapBuildings()
	{
		Boot();
		Player me = Game.Me;
		Game.Server.Grant(me.Uin, new Cost { cash = 1000 }, 4, 1);
		BuildingArea farmPlot = EmptyPlot();
		Detail(farmPlot, FARM).instantBuild();
		Game.Until(() => farmPlot.building != null);
		BuildingArea minePlot = EmptyPlot();
		Detail(minePlot, MINE).instantBuild();
		Game.Until(() => minePlot.building != null);
		int farm = farmPlot.building.data.baseInfo.inst;
		int mine = minePlot.building.data.baseInfo.inst;

		Head(farmPlot).onMoveBuild();
		BuildingArea empty = EmptyPlot();
		empty.onClick();
		Game.View<UseSingleItemView>("UseSingleItemView(Clone)").onClick();
		Game.Until(() => empty.building != null && farmPlot.building == null);
		Assert.Equal(farm, empty.building.data.baseInfo.inst);
		Assert.Equal(farm, ServerBuilding(empty).inst);
		Assert.Null(ServerBuilding(farmPlot));
		Assert.Equal(0, me.ItemCount(4));
		Game.Until(() => PackService.GetInstance.GetUserItemCountByID(4) == 0);

		int gems = me.BaseInfo.cash;
		Head(empty).onMoveBuild();
		minePlot.building.onClick();
		UseSingleItemView use = Game.View<UseSingleItemView>("UseSingleItemView(Clone)");
		Assert.Equal(ItemConfProxy.GetInstance.GetItemVOByID(4).nPrice.ToString(), use.GetTText("Panel/Button/costTxt").text);
		use.onClick();
		Game.Until(() => empty.building != null && empty.building.data.baseInfo.inst == mine && minePlot.building != null);
		Assert.Equal(farm, minePlot.building.data.baseInfo.inst);
		Assert.Equal(mine, ServerBuilding(empty).inst);
		Assert.Equal(farm, ServerBuilding(minePlot).inst);
		Assert.Equal(gems - ItemConfProxy.GetInstance.GetItemVOByID(4).nPrice, me.BaseInfo.cash);
		Game.Until(() => LoginService.Instance.loginInfo.home_user_data.base_info.cash == me.BaseInfo.cash);
	}

	// A running build is sped up from the timer row of a building panel: an owned speed-up item
	// takes its seconds off (here the rest of the timer) and the building stands; one not owned is
	// bought with gems and used. (The free speed-up is in Job11.)
	[Fact]
	public void Job15_SpeedUpATimerWithAnItemOrGems()
	{
		Boot();
		Player me = Game.Me;
		Game.Server.Grant(me.Uin, new Cost { source1 = 1000, source2 = 1000, cash = 1000 }, 101, 1);
		int owned = me.ItemCount(101);
		BuildingArea plot = SpeedUp(101, LM.getText("com@use"));
		Assert.Equal(owned - 1, me.ItemCount(101));
		Assert.Equal(owned - 1, PackService.GetInstance.GetUserItemCountByID(101));
		Assert.Equal(0, ServerBuilding(plot).status);

		int gems = me.BaseInfo.cash;
		int item = Array.Find(new[] { 102, 103, 104, 105, 106, 107 }, i => me.ItemCount(i) == 0 && PackService.GetInstance.GetUserItemCountByID(i) == 0);
		int price = ItemConfProxy.GetInstance.GetItemVOByID(item).nPrice;
		plot = SpeedUp(item, LM.getText("com@buyAndUse"));
		Assert.Equal(gems - price, me.BaseInfo.cash);
		Assert.Equal(0, me.ItemCount(item));
		Assert.Equal(0, ServerBuilding(plot).status);
	}

	// Starts a timed build of a mine, speeds it up with item from the quick-buy panel that the timer
	// row of another plot's building panel opens (its button reads label), and waits for the mine.
	static BuildingArea SpeedUp(int item, string label)
	{
		BuildingArea plot = EmptyPlot();
		Detail(plot, MINE).build();
		Game.Until(() => plot.building != null);
		ProgressInfo timer = plot.building.data.progressInfo;
		BuildingDetailView detail = Detail(EmptyPlot(), FARM);
		BuildingRequireRender row = null;
		Game.Until(() => (row = Array.Find(detail.GetComponentsInChildren<BuildingRequireRender>(), r => ((BuildingRequirementVO)r.data).progressInfo != null)) != null);
		row.getStuff();
		QuickBuyItemView quickBuy = Game.View<QuickBuyItemView>("QuickBuyItemView(Clone)");
		QuickBuyItemRender offer = null;
		Game.Until(() => (offer = Array.Find(quickBuy.GetComponentsInChildren<QuickBuyItemRender>(), r => r.data is ShopItemVO && ((ShopItemVO)r.data).pItemVO.nID == item)) != null);
		Assert.Equal(label, offer.GetTText("Button/Text").text);
		offer.OnBtnClick();
		SeeHint(Conf(MINE).name + LM.getText("com@complete"));
		Assert.Null(Game.Me.FindTimer(timer.progress_inst));
		if (quickBuy != null)
		{
			UnityEngine.Object.Destroy(quickBuy.gameObject);
		}
		UnityEngine.Object.Destroy(detail.gameObject);
		EngineLoop.Frame();
		return plot;
	}

	// The information popup of a building to build, and of the stronghold from its view.
	[Fact]
	public void Job17_ReadBuildingInformation()
	{
		Boot();
		BuildingDetailView detail = Detail(EmptyPlot(), FARM);
		detail.moreInfo();
		CommonInfoView info = Game.View<CommonInfoView>("CommonInfoView(Clone)");
		Game.Frames(0.1);
		Assert.Equal(Conf(FARM).name, info.GetTText("MoreInformation/Head/Text").text);
		Assert.Equal(BuildingDescProxy.instance.getBuildingDescVOByID(FARM).funcdesc, info.GetTText("MoreInformation/Description/Text").text);
		Assert.NotEmpty(info.GetComponentsInChildren<CommonInfoSubRender>());
		UnityEngine.Object.Destroy(info.gameObject);
		UnityEngine.Object.Destroy(detail.gameObject);

		BuildingHeadView head = Head(Game.Plot(25));
		head.transform.root.GetComponent<StrongholdView>().moreInformationOnClick();
		info = Game.View<CommonInfoView>("CommonInfoView(Clone)");
		Game.Frames(0.1);
		Assert.Equal(Game.Plot(25).building.data.advancedVO.name, info.GetTText("MoreInformation/Head/Text").text);
		Assert.NotEmpty(info.GetComponentsInChildren<CommonInfoSubRender>());
		UnityEngine.Object.Destroy(info.gameObject);
		Close(head);

		// The Training Room, the Data Centre and the Prison, offered on their reserved plots, have
		// tables of their own.
		detail = Reserved(TRAINING_ROOM);
		detail.moreInfo();
		InfoCenterInfoView training = Game.View<InfoCenterInfoView>("InfoCenterInfoView(Clone)");
		Game.Frames(0.1);
		Assert.Equal(InfoCenterProxy.instance.getInfoCenterVOList().Count, training.GetComponentsInChildren<InfoCenterInfoRender>().Length);
		UnityEngine.Object.Destroy(training.gameObject);
		UnityEngine.Object.Destroy(detail.gameObject);
		EngineLoop.Frame();
		detail = Reserved(DATA_CENTRE);
		detail.moreInfo();
		DataCenterInfoView dataCentre = Game.View<DataCenterInfoView>("DataCenterInfoView(Clone)");
		Game.Frames(0.1);
		DataCenterInfoRender[] levels = dataCentre.GetComponentsInChildren<DataCenterInfoRender>();
		Assert.Equal(DataCenterProxy.instance.getDataCenterVOList().Count, levels.Length);
		Assert.Equal("1", levels[0].GetTText("LvPanel/Text").text);
		UnityEngine.Object.Destroy(dataCentre.gameObject);
		UnityEngine.Object.Destroy(detail.gameObject);
		EngineLoop.Frame();
		detail = Reserved(PRISON);
		detail.moreInfo();
		HackBaseInfoView prison = Game.View<HackBaseInfoView>("HackBaseInfoView(Clone)");
		Game.Frames(0.1);
		Assert.Equal(BuildPrivilegeProxy.instance.getBPVOByBuildID(PRISON).desc(), prison.GetTText("MoreInformation/mask/totalList/AdditionalList/DescriptionTxt").text);
		Assert.Equal(HackBaseProxy.instance.getHackBaseVOList().Count + HackBaseProxy.instance.getHackBaseBenefitsList().Count, prison.GetComponentsInChildren<BenefitsRender>().Length);
		UnityEngine.Object.Destroy(prison.gameObject);
		UnityEngine.Object.Destroy(detail.gameObject);
	}

	// Boots the game and takes away the hints earlier tests left.
	// A building that can't be moved has a plot of its own, reserved by a FakeBuilding: tapping the
	// reservation offers that building, and once built there the reservation hides.
	[Fact]
	public void Job10_BuildAFixedBuildingOnItsReservedPlot()
	{
		Boot();
		Player me = Game.Me;
		Game.Server.Grant(me.Uin, new Cost { source1 = 1000, source2 = 1000 });
		FakeBuilding fake = null;
		for (int placeID = 41; fake == null; placeID++)
		{
			FakeBuilding f = Game.Plot(placeID).transform.Find("FakeBuilding").GetComponent<FakeBuilding>();
			if (f.gameObject.activeSelf && BuildingService.instance.getBuildingBaseInfoByID(f.data.id) == null)
			{
				fake = f;
			}
		}
		BuildingArea plot = fake.buildingArea;
		fake.onClick();
		BuildingDetailView detail = Game.View<BuildingDetailView>("BuildingDetailView(Clone)");
		Assert.Equal(fake.data.id, detail.data.advancedVO.id);
		detail.build();
		Game.Until(() => plot.building != null);
		Assert.Equal(fake.buildingID, ServerBuilding(plot).type);
		Game.Until(() => !fake.gameObject.activeSelf);
		SeeHint(fake.data.name + LM.getText("com@complete"), 20);
	}

	static void Boot()
	{
		Game.Boot();
		GameObject hint;
		while ((hint = GameObject.Find("GameHint(Clone)")) != null)
		{
			hint.name = "read";
			UnityEngine.Object.Destroy(hint);
		}
	}

	static BuildAdvancedVO Conf(int id)
	{
		return BuildConfProxy.instance.getBuildAdvancedVOByID(id);
	}

	// What the server's world holds on the plot.
	internal static BuildingBaseInfo ServerBuilding(BuildingArea plot)
	{
		lock (Game.Server.World)
		{
			return Game.Me.UserData.building_info.building_list.Find(b => b.pos == plot.placeID);
		}
	}

	// An empty plot outside the walls.
	static BuildingArea EmptyPlot()
	{
		for (int placeID = 1; placeID <= 40; placeID++)
		{
			BuildingArea plot = Game.Plot(placeID);
			if (plot.isOutside && !plot.haveMonster && plot.building == null && BuildingService.instance.getBuildingBaseInfoByPos(placeID) == null)
			{
				return plot;
			}
		}
		throw new InvalidOperationException("no empty plot");
	}

	// Taps the plot, picks building id in the building list and returns its detail panel.
	internal static BuildingDetailView Detail(BuildingArea plot, int id)
	{
		plot.onClick();
		ChooseBuildingView choose = Game.View<ChooseBuildingView>("ChooseBuildingView(Clone)");
		ChooseBuildingRender row = null;
		Game.Until(() => (row = Array.Find(choose.GetComponentsInChildren<ChooseBuildingRender>(), r => ((BuildingVO)r.data).advancedVO.id == id)) != null);
		row.onClickRender();
		UnityEngine.Object.Destroy(choose.gameObject);
		return Game.View<BuildingDetailView>("BuildingDetailView(Clone)");
	}

	// Taps the reservation of the building id that can't be moved and returns its detail panel.
	static BuildingDetailView Reserved(int id)
	{
		for (int placeID = 41; ; placeID++)
		{
			FakeBuilding fake = Game.Plot(placeID).transform.Find("FakeBuilding").GetComponent<FakeBuilding>();
			if (fake.buildingID == id)
			{
				fake.onClick();
				return Game.View<BuildingDetailView>("BuildingDetailView(Clone)");
			}
		}
	}

	// Taps the building on the plot and returns the header of the view it opens.
	internal static BuildingHeadView Head(BuildingArea plot)
	{
		Game.Frames(0.1);
		plot.building.onClick();
		BuildingHeadView head = null;
		Game.Until(() => (head = UnityEngine.Object.FindObjectOfType<BuildingHeadView>()) != null);
		Game.Frames(0.1);
		return head;
	}

	internal static void Close(BuildingHeadView head)
	{
		if (head != null)
		{
			UnityEngine.Object.Destroy(head.transform.root.gameObject);
		}
		EngineLoop.Frame();
	}

	// Waits for a game hint with this text and takes it away, with any other hint shown before it
	// (other timers may end meanwhile).
	internal static void SeeHint(string text, double seconds = 15)
	{
		Game.Until(() =>
		{
			GameObject hint = GameObject.Find("GameHint(Clone)");
			if (hint == null)
			{
				return false;
			}
			hint.name = "read";
			UnityEngine.Object.Destroy(hint);
			return hint.transform.Find("Panel/Text").GetComponent<Text>().text == text;
		}, seconds);
	}
}
