using System;
using System.Xml.Linq;
using data;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The forge and equipment jobs (#36-#38, #45-#49 of notes/JOBS.md), each from the handler its button
/// calls. The equipment workshop stands on plot WORKSHOP_PLOT; it, the hero and the forge bag are
/// given through the server's world and learned by the client as the game learns them.
/// </summary>
public class ForgeTests
{
	const int WORKSHOP = 24;
	const int WORKSHOP_PLOT = 38;
	// A first-grade gem (equipgem_c), whose next grade is GEM + 1.
	const int GEM = 2011;
	// Cores (equipcore_c).
	const int CORE = 3011;
	const int CORE2 = 3021;
	// A part that goes with CORE (equippart_c).
	const int PART = 4111;
	// Materials of the two kinds the first blueprints take (equipmaterial_c).
	const int MATERIAL = 1011;
	const int MATERIAL2 = 1021;

	[Fact]
	public void Job49_UnlockForgeSlot()
	{
		ForgeMainView forge = OpenForge();
		Gems(1000);
		int level = Game.Me.UserData.forge_info.art_tabs_info.inventory_level;
		int cash = Game.Me.BaseInfo.cash;
		forge.OnItemBtnClick();
		ForgeItemView items = Game.View<ForgeItemView>("ForgeItemView(Clone)");
		GameObject unlock = items.transform.Find("Mask/List/Button_Unlock" + level).gameObject;
		Assert.True(unlock.activeSelf);
		int price = ForgeService.GetInstance.GetUnLockPackPrice();
		items.OnUnlockBtnClick();
		Assert.Equal(LM.getText("ForgeItemView@Alert", price), Game.Ok());
		Game.Until(() => !unlock.activeSelf);
		Assert.Equal(level + 1, Game.Me.UserData.forge_info.art_tabs_info.inventory_level);
		Assert.Equal(cash - price, Game.Me.BaseInfo.cash);
		Assert.Equal(cash - price, LoginService.Instance.loginInfo.home_user_data.base_info.cash);
		Close(items.gameObject, forge.gameObject);
	}

	// The blueprint of a first module takes two materials of one kind and one of another.
	[Fact]
	public void Job46_ForgeFromABlueprint()
	{
		ForgeMainView forge = OpenForge(p =>
		{
			p.AddForgeItem(4, MATERIAL, 2);
			p.AddForgeItem(4, MATERIAL2, 1);
		});
		forge.OnForgeEquipBtnClick();
		Game.View<ForgeEquipTypeView>("ForgeEquipTypeView(Clone)").OnEquipBtnClick();
		Game.View<ForgeEquipSelectEquipView>("ForgeEquipSelectEquipView(Clone)").OnCoreModuleClick();
		BluePrintSelectView blueprints = Game.View<BluePrintSelectView>("BluePrintSelectView(Clone)");
		SimpleVList list = blueprints.transform.Find("Panel/Mask/List").GetComponent<SimpleVList>();
		Game.Until(() => list.getRenderNum() > 0);
		Game.Frames(0.1);
		list.getRender(0).GetComponent<BluePrintSelectRender>().OnSelectBtnClick();
		ForgeEquipView view = Game.View<ForgeEquipView>("ForgeEquipView(Clone)");
		Game.Frames(0.1);
		Assert.True(ForgeEquipSession.GetInstance.bCanForge);
		EquipmentVO made = ForgeEquipSession.GetInstance.pEquipmentVO;
		Gems(ForgeEquipSession.GetInstance.nCash);
		view.OnForgeInstantBtnClick();
		Assert.Equal(LM.getText("com@GetEquipmentSuccess") + made.strName, Game.Hint());
		ArticleInfo art = Game.Me.UserData.forge_info.article[0];
		Assert.Equal(made.nID, art.art_uid);
		Assert.Equal(0, Game.Me.ForgeCount(4, MATERIAL));
		Assert.Equal(0, Game.Me.BaseInfo.cash);
		Game.Until(() => EquipmentProxy.GetInstance.getOwnEquipmentAdvancedVOList().Count == 1);
		Close(view.gameObject, blueprints.gameObject, forge.gameObject);
	}

	// Eight gems make two of the next grade with "combine all", four make one.
	[Fact]
	public void Job47_CombineGems()
	{
		ForgeMainView forge = OpenForge(p => p.AddForgeItem(3, GEM, 9));
		forge.OnComposeBtnClick();
		ComposeView compose = Game.View<ComposeView>("ComposeView(Clone)");
		compose.transform.Find("Panel/Panel_TypeTab").GetComponent<SimpleTab>().onBtnClick(2);
		SimpleVList gems = compose.transform.Find("Panel/Mask/List").GetComponent<ComposeVList>();
		Game.Until(() => gems.getRenderNum() == 1);
		gems.getRender(0).GetComponent<ARender>().onClickRender();
		Game.Frames(0.1);
		string target = ForgeJewelConfProxy.GetInstance.GetForgeJewelVOByID(GEM + 1).strName;
		Assert.Equal(LM.getText("ComposeView@Info", 2, target), compose.GetTText("Panel/Panel_Info/Text_Target").text);
		compose.OnComposeBtnClick();
		Assert.Equal(LM.getText("ForgeMainView@ComposeInfo"), Game.Ok());
		ForgeAlert alert = Game.View<ForgeAlert>("ForgeAlert(Clone)");
		Assert.Contains(target, alert.GetTText("Panel/Text_Name").text);
		Assert.Equal(1, Game.Me.ForgeCount(3, GEM));
		Assert.Equal(2, Game.Me.ForgeCount(3, GEM + 1));
		Assert.Equal(2, ForgeService.GetInstance.GetJewelNumByID(GEM + 1));
		Close(alert.gameObject, compose.gameObject, forge.gameObject);
	}

	// A locked core is exchanged for an unlocked one, then thrown away.
	[Fact]
	public void Job48_ExchangeAndDiscardCores()
	{
		ForgeMainView forge = OpenForge(p =>
		{
			p.AddForgeItem(1, CORE, 3);
			p.UserData.forge_info.core_part_lock.Add(new CorePartsInfo { cp_uid = CORE2, cp_num = 2 });
		});
		int cash = Game.Me.BaseInfo.cash;
		forge.OnPartBtnClick();
		PartView parts = Game.View<PartView>("PartView(Clone)");
		SimpleVList list = parts.transform.Find("Panel/Panel/Mask/List").GetComponent<PartVList>();
		Game.Until(() => list.getRenderNum() == 2);
		list.getRender(1).GetComponent<ARender>().onClickRender();
		PartSelectView select = Game.View<PartSelectView>("PartSelectView(Clone)");
		Assert.True(select.transform.Find("Panel/Panel_Exchange").gameObject.activeSelf);
		select.OnExchangeBtnClick();
		PartExchangeView exchange = Game.View<PartExchangeView>("PartExchangeView(Clone)");
		SimpleVList unlocked = exchange.transform.Find("Mask/List").GetComponent<PartExchangeVList>();
		Game.Until(() => unlocked.getRenderNum() == 1);
		unlocked.getRender(0).GetComponent<ARender>().onClickRender();
		Game.View<PartExchangeSelectView>("PartExchangeSelectView(Clone)").OnExchangeBtnClick();
		ForgeAlert alert = Game.View<ForgeAlert>("ForgeAlert(Clone)");
		Assert.Contains(ForgeCoreConfProxy.GetInstance.GetForgeCoreVOByID(CORE2).strName, alert.GetTText("Panel/Text_Name").text);
		Assert.Equal(CORE2, Game.Me.UserData.forge_info.core_part.Find(c => c.cp_uid == CORE2).cp_uid);
		Assert.Equal(cash - Player.SWAP_CASH, Game.Me.BaseInfo.cash);
		Close(alert.gameObject);

		// The exchange closed the views it came from.
		Assert.True(parts == null && forge == null);
		forge = TapWorkshop();
		forge.OnPartBtnClick();
		parts = Game.View<PartView>("PartView(Clone)");
		list = parts.transform.Find("Panel/Panel/Mask/List").GetComponent<PartVList>();
		Game.Until(() => list.getRenderNum() == 2);
		Assert.Equal(CORE, ((ForgeCoreAdvancedVO)list.getRender(1).GetComponent<ARender>().data).pForgeCoreVO.nID);
		list.getRender(1).GetComponent<ARender>().onClickRender();
		select = Game.View<PartSelectView>("PartSelectView(Clone)");
		SliderInputBindUtil count = select.GetTUI<SliderInputBindUtil>("Panel/Panel_Bottom");
		for (int i = 0; i < 3; i++)
		{
			count.OnAddBtnClick();
		}
		select.OnDiscardBtnClick();
		Game.Until(() => list.getRenderNum() == 1);
		Assert.Equal(0, Game.Me.ForgeCount(1, CORE));
		Assert.Empty(ForgeService.GetInstance.GetLockedForgeCoreAdvancedVOList());
		Close(parts.gameObject, forge.gameObject);
	}

	// With too few gems the instant forge opens the shop's offer instead of forging; with enough it
	// forges at once. The timed forge starts a timer that a cancel ends, giving the resource back.
	[Fact]
	public void Job45_ForgeCoreEquipment()
	{
		ForgeMainView forge = OpenForge(p =>
		{
			p.AddForgeItem(1, CORE, 2);
			p.AddForgeItem(2, PART, 2);
		});
		Gems(0);
		forge.OnForgeCoreEquipBtnClick();
		ForgeCoreEquipView view = Game.View<ForgeCoreEquipView>("ForgeCoreEquipView(Clone)");
		ChooseCoreAndPart(view);
		int cash = ForgeCoreEquipSession.GetInstance.nCash;
		Assert.Equal(cash.ToString(), view.GetTText("Panel/Panel_Bottom/Button_ForgeInstant/Panel/Text_Num").text);
		view.OnForgeInstantBtnClick();
		Assert.Equal(LM.getText("com@CashNotEnough"), Game.View<Alert>("Alert(Clone)").GetTText("Panel/Text").text);
		Game.View<Alert>("Alert(Clone)").onCancel();
		Assert.Empty(Game.Me.UserData.forge_info.article);

		Gems(cash);
		view.OnForgeInstantBtnClick();
		string hint = Game.Hint();
		Assert.Equal(LM.getText("com@GetEquipmentSuccess") + new EquipmentAdvancedVO(Game.Me.UserData.forge_info.article[0]).pEquipmentVO.strName, hint);
		Assert.Equal(0, Game.Me.BaseInfo.cash);
		Assert.Equal(1, Game.Me.ForgeCount(1, CORE));
		Assert.Equal(CORE, Game.Me.UserData.forge_info.article[0].art_uid);
		Game.Until(() => EquipmentProxy.GetInstance.getOwnEquipmentAdvancedVOList().Count == 1);

		ulong resource = Game.Me.BaseInfo.source5;
		ChooseCoreAndPart(view);
		int cost = ForgeCoreEquipSession.GetInstance.nResource;
		int time = ForgeCoreEquipSession.GetInstance.nBuildTime;
		view.OnForgeBtnClick();
		ForgeEquipProgressPanel progress = view.GetTUI<ForgeEquipProgressPanel>("Panel/Panel_Top/ProgressPanel");
		Game.Until(() => progress.gameObject.activeSelf && progress.GetTText("Slider/Text_Time").text != string.Empty);
		Assert.Equal(resource - (ulong)cost, Game.Me.BaseInfo.source5);
		Assert.Equal((uint)time, Game.Me.ForgingTimer().totaltime);
		Assert.Equal(2, Game.Me.UserData.forge_info.forging_art.forge_item_info.Count);

		// When the game starts after the timer has run out, it fetches the bag with the new equipment.
		lock (Game.Server.World)
		{
			Game.Me.ForgingTimer().begin -= (uint)time;
		}
		Restart();
		Game.Until(() => EquipmentProxy.GetInstance.getOwnEquipmentAdvancedVOList().Count == 2);
		Assert.Null(Game.Me.ForgingTimer());
		Assert.Equal(2, Game.Me.UserData.forge_info.article.Count);
		Assert.Empty(Game.Exceptions);
	}

	// Picks the first core of the first tab, then the first part.
	static void ChooseCoreAndPart(ForgeCoreEquipView view)
	{
		SimpleVList list = view.transform.Find("Panel/Mask/List").GetComponent<ForgeCoreEquipVList>();
		view.transform.Find("Panel/Panel_TypeTab").GetComponent<SimpleTab>().onBtnClick(0);
		Game.Until(() => list.getRenderNum() == 1 && list.getRender(0).GetComponent<ARender>().data is ForgeCoreAdvancedVO);
		list.getRender(0).GetComponent<ARender>().onClickRender();
		view.transform.Find("Panel/Panel_TypeTab").GetComponent<SimpleTab>().onBtnClick(1);
		Game.Until(() => list.getRenderNum() == 1 && list.getRender(0).GetComponent<ARender>().data is ForgePartAdvancedVO);
		list.getRender(0).GetComponent<ARender>().onClickRender();
		Game.Frames(0.1);
	}

	// The workshop on its plot and the forge bag changed by give, given through the world and learned
	// as the game learns them when it starts; then a tap on the workshop opens the forge.
	static ForgeMainView OpenForge(Action<Player> give = null)
	{
		Game.Boot();
		lock (Game.Server.World)
		{
			DBBuilding city = Game.Me.UserData.building_info;
			if (!city.building_list.Exists(b => b.type == WORKSHOP))
			{
				city.building_list.Add(new BuildingBaseInfo { inst = ++city.base_inst, type = WORKSHOP, level = 1, pos = WORKSHOP_PLOT });
			}
			// The forge bag starts empty and the hero bare.
			ForgeInfo bag = Game.Me.UserData.forge_info;
			foreach (System.Collections.IList list in new System.Collections.IList[] { bag.article, bag.core_part, bag.core_part_lock, bag.spare_part, bag.spare_part_lock, bag.gem, bag.material, Game.Me.UserData.hero_info.equip_list_ })
			{
				list.Clear();
			}
			bag.forging_art = null;
			if (give != null)
			{
				give(Game.Me);
			}
		}
		Restart();
		Game.Exceptions.Clear();
		return TapWorkshop();
	}

	static ForgeMainView TapWorkshop()
	{
		Game.Plot(WORKSHOP_PLOT).building.onClick();
		return Game.View<ForgeMainView>("ForgeMainView(Clone)");
	}

	// The game started again (as the player does) on the same account, with the server's data of
	// it; the new-player tutorials are marked done so that they leave the menus open.
	static void Restart()
	{
		lock (Game.Server.World)
		{
			string guide = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", "conf", "conf_newguide_c.xml");
			foreach (XElement step in XDocument.Load(guide).Root.Elements())
			{
				int id = (int)step.Element("newguide_id");
				if ((int)step.Element("newguide_islaststep") == 1 && !Game.Me.BaseInfo.step_list.Contains(id))
				{
					Game.Me.BaseInfo.step_list.Add(id);
				}
			}
		}
		Application.LoadLevel("InitScene");
		Game.Until(() => Application.loadedLevelName == "BuildingScene" && Game.CityBuilt() && Game.Plot(WORKSHOP_PLOT).building != null, 30);
		Game.Frames(0.3);
	}

	// Sets the player's gems through the world, and waits for the client to learn them.
	static void Gems(int cash)
	{
		Game.Server.Grant(Game.Me.Uin, new Cost { cash = cash - Game.Me.BaseInfo.cash });
		Game.Until(() => LoginService.Instance.loginInfo.home_user_data.base_info.cash == cash);
	}

	static void Close(params GameObject[] views)
	{
		foreach (GameObject view in views)
		{
			UnityEngine.Object.Destroy(view);
		}
		Game.Frames(0.1);
		Assert.True(Game.Exceptions.Count == 0, string.Join("\n", Game.Exceptions));
	}
}
