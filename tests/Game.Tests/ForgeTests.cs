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
	// A hero of startherodata_c, and the first blueprint of the first equipment place (equipdesign_c).
	const int HERO = 2;
	const int DESIGN = 5111;
	// A first-grade gem (equipgem_c), whose next grade is GEM + 1.
	const int GEM = 2011;
	// Cores (equipcore_c).
	const int CORE = 3011;
	const int CORE2 = 3021;
	// A part that goes with CORE (equippart_c).
	const int PART = 4111;
	// Materials of the two kinds the first blueprints take (equipmaterial_c); MATERIAL's next grade
	// is MATERIAL + 1.
	const int MATERIAL = 1011;
	const int MATERIAL2 = 1021;
	// The chest of cores and parts (items_c, func equip_coreandpart_chest_func) and its price.
	const int CHEST = 611;
	const int CHEST_PRICE = 300;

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
		BluePrintSelectView blueprints;
		ForgeEquipView view = FirstBlueprint(forge, out blueprints);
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

	// With one of each grade of the kind the blueprint takes twice, it takes the higher grade, then
	// the lower.
	[Fact]
	public void Job46_BlueprintTakesTwoGradesOfAKind()
	{
		ForgeMainView forge = OpenForge(p =>
		{
			p.AddForgeItem(4, MATERIAL, 1);
			p.AddForgeItem(4, MATERIAL + 1, 1);
			p.AddForgeItem(4, MATERIAL2, 1);
		});
		BluePrintSelectView blueprints;
		ForgeEquipView view = FirstBlueprint(forge, out blueprints);
		Assert.Equal(new[] { MATERIAL + 1, MATERIAL, MATERIAL2 }, ForgeEquipSession.GetInstance.pForgeMaterialVOList.ConvertAll(m => m.nID));
		Assert.True(ForgeEquipSession.GetInstance.bCanForge);
		Close(view.gameObject, blueprints.gameObject, forge.gameObject);
	}

	// A piece of equipment is put on the hero's first place, then taken off again.
	[Fact]
	public void Job36_EquipAndUnequip()
	{
		ArticleInfo piece = null;
		Setup(p =>
		{
			p.RecruitHero(HERO, "Hero" + p.Uin);
			piece = Equipment(p, DESIGN);
		});
		HeroPropertyView hero = OpenHero();
		GameObject empty = hero.transform.Find("Panel/equipmentPanel/left/eq_1/emptyImg").gameObject;
		Assert.True(empty.activeSelf);
		ChooseEquipmentView choose = ChoosePlace1(hero);
		Assert.Equal(EquipmentProxy.GetInstance.GetEquipmentVOByID(DESIGN).strName + "( " + LM.getText("com@LvTxt") + ":1 )", choose.GetTText("Panel/detailsPanel/namePanel/Text").text);
		Assert.Equal(LM.getText("ForgeEquipTypeView@Equip"), choose.GetTText("Panel/detailsPanel/BtnPanel/equipBtn/Text").text);
		choose.equipORTakeDownBtn();
		Game.Until(() => choose == null && !empty.activeSelf);
		Assert.Equal(piece.art_tab, Game.Me.Hero.equip_list_.Find(e => e.pos == 1).art_tab);

		choose = ChoosePlace1(hero);
		Assert.Equal(LM.getText("com@unload"), choose.GetTText("Panel/detailsPanel/BtnPanel/equipBtn/Text").text);
		choose.equipORTakeDownBtn();
		Game.Until(() => choose == null);
		Assert.Empty(Game.Me.Hero.equip_list_);
		Assert.Empty(LoginService.Instance.loginInfo.home_user_data.hero_info.equip_list_);
		Close(hero.gameObject);
	}

	// A gem is set in the first socket of a piece of equipment, then taken out again.
	[Fact]
	public void Job37_SocketAndRemoveAGem()
	{
		ArticleInfo piece = null;
		Setup(p =>
		{
			p.RecruitHero(HERO, "Hero" + p.Uin);
			piece = Equipment(p, DESIGN);
			p.AddForgeItem(3, GEM, 2);
		});
		HeroPropertyView hero = OpenHero();
		ChooseEquipmentView choose = ChoosePlace1(hero);
		choose.inlayBtn();
		EquipmentInlayView inlay = Game.View<EquipmentInlayView>("EquipmentInlayView(Clone)");
		Text socket = inlay.GetTText("Panel/gemPanel/Panel_1/Button/Text");
		Game.Until(() => socket.text == LM.getText("com@inlay"));
		inlay.gemBtn(1);
		EquipmentInlayAlertView gems = Game.View<EquipmentInlayAlertView>("EquipmentInlayAlertView(Clone)");
		SimpleVList list = gems.transform.Find("Panel/Panel/maskPanel/list").GetComponent<SimpleVList>();
		Game.Until(() => list.getRenderNum() == 1);
		list.getRender(0).GetComponent<ARender>().onClickRender();
		Game.Frames(0.1);
		Assert.StartsWith(ForgeJewelConfProxy.GetInstance.GetForgeJewelVOByID(GEM).strName, gems.GetTText("Panel/TxtPanel/Text").text);
		gems.okBtn();
		Assert.Equal(LM.getText("com@inlaySuccess"), Game.Ok());
		Game.Until(() => socket.text == LM.getText("com@remove"));
		Assert.Equal(GEM, piece.embed_gem_info.Find(g => g.gem_pos == 1).gem_id);
		Assert.Equal(1, Game.Me.ForgeCount(3, GEM));

		inlay.gemBtn(1);
		RemoveGemItemView remove = Game.View<RemoveGemItemView>("RemoveGemItemView(Clone)");
		Game.Frames(0.1);
		Assert.Equal(LM.getText("com@freeToRemoveGemDetail"), remove.GetTText("mask/lsit/freeRender/Text_Desc").text);
		remove.freeToRemoveGem();
		Assert.Equal(LM.getText("com@removeGemSuccess"), Game.Ok());
		Game.Until(() => socket.text == LM.getText("com@inlay"));
		Assert.Empty(piece.embed_gem_info);
		Assert.Equal(2, Game.Me.ForgeCount(3, GEM));
		Assert.Equal(2, ForgeService.GetInstance.GetJewelNumByID(GEM));
		Close(inlay.gameObject, choose.gameObject, hero.gameObject);
	}

	// A piece of equipment the hero wears is broken into the material it was forged from.
	[Fact]
	public void Job38_DismantleEquipment()
	{
		Setup(p =>
		{
			p.RecruitHero(HERO, "Hero" + p.Uin);
			ArticleInfo worn = Equipment(p, DESIGN);
			p.Hero.equip_list_.Add(new DBHeroEquipItem { pos = 1, art_tab = worn.art_tab, type = worn.art_type, id = worn.art_uid });
			Equipment(p, DESIGN);
		});
		HeroPropertyView hero = OpenHero();
		ChooseEquipmentView choose = ChoosePlace1(hero);
		Assert.True(choose.data.isEquiped);
		choose.inlayBtn();
		EquipmentInlayView inlay = Game.View<EquipmentInlayView>("EquipmentInlayView(Clone)");
		inlay.resolveEequipment();
		Assert.Equal(LM.getText("com@resolveEquipment"), Game.Ok());
		LeftImg3TxtAlertView done = Game.View<LeftImg3TxtAlertView>("LeftImg3TxtAlertView(Clone)");
		Game.Frames(0.1);
		Assert.Equal(LM.getText("com@receiveMaterial"), done.GetTText("Panel/txtPanel/Text").text);
		ForgeMaterialVO material = ForgeMaterialConfProxy.GetInstance.GetForgeMaterialVOByID(MATERIAL);
		Assert.Equal(material.strName + "\n" + material.strDesc, done.GetTText("Panel/ImgAndDetailPanel/TxtPanel/Text").text);
		Assert.Single(Game.Me.UserData.forge_info.article);
		Assert.Empty(Game.Me.Hero.equip_list_);
		Assert.Equal(1, Game.Me.ForgeCount(4, MATERIAL));
		Assert.Equal(1, ForgeService.GetInstance.GetMaterialNumByID(MATERIAL));
		Assert.Single(EquipmentProxy.GetInstance.getOwnEquipmentAdvancedVOList());
		Assert.Empty(LoginService.Instance.loginInfo.home_user_data.hero_info.equip_list_);
		Game.Until(() => hero.transform.Find("Panel/equipmentPanel/left/eq_1/emptyImg").gameObject.activeSelf);
		Close(done.gameObject, inlay.gameObject, choose.gameObject, hero.gameObject);
	}

	// A chest of a core and a part, bought and opened from the forge's offer.
	[Fact]
	public void Job50_MaterialsFromAChest()
	{
		ForgeMainView forge = OpenForge();
		Gems(CHEST_PRICE);
		forge.OnForgeCoreEquipBtnClick();
		ForgeCoreEquipView view = Game.View<ForgeCoreEquipView>("ForgeCoreEquipView(Clone)");
		view.OnGetCoreBtnClick();
		ForgeQuickBuyView offer = Game.View<ForgeQuickBuyView>("ForgeQuickBuyView(Clone)");
		SimpleVList chests = offer.transform.Find("LayOut/Mask/List").GetComponent<QuickBuyItemVList>();
		Game.Until(() => chests.getRenderNum() > 0);
		Game.Frames(0.1);
		Assert.Equal(CHEST, ((ShopItemVO)chests.getRender(0).GetComponent<ARender>().data).pItemVO.nID);
		chests.getRender(0).GetComponent<QuickBuyItemRender>().OnBtnClick();
		Game.Until(() => ForgeService.GetInstance.GetCoreNumByID(CORE) == 1 && ForgeService.GetInstance.GetPartNumByID(PART) == 1);
		Assert.Equal(1, Game.Me.ForgeCount(1, CORE));
		Assert.Equal(1, Game.Me.ForgeCount(2, PART));
		Assert.Equal(0, Game.Me.ItemCount(CHEST));
		Assert.Equal(0, Game.Me.BaseInfo.cash);
		string hint = Game.Hint();
		Assert.StartsWith(LM.getText("com@GetUnionGiftSuccess"), hint);
		Assert.Contains(ForgeCoreConfProxy.GetInstance.GetForgeCoreVOByID(CORE).strName, hint);
		Assert.Contains(ForgePartConfProxy.GetInstance.GetForgePartVOByID(PART).strName, hint);
		Close(offer.gameObject, view.gameObject, forge.gameObject);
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
		Gems(Player.SWAP_CASH);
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
		Assert.Equal(0, Game.Me.BaseInfo.cash);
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
			p.BaseInfo.source5 = 1000;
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

	// From the forge, equipment, then core module: the first blueprint of the list is chosen, and its
	// forge view opens.
	static ForgeEquipView FirstBlueprint(ForgeMainView forge, out BluePrintSelectView blueprints)
	{
		forge.OnForgeEquipBtnClick();
		Game.View<ForgeEquipTypeView>("ForgeEquipTypeView(Clone)").OnEquipBtnClick();
		Game.View<ForgeEquipSelectEquipView>("ForgeEquipSelectEquipView(Clone)").OnCoreModuleClick();
		blueprints = Game.View<BluePrintSelectView>("BluePrintSelectView(Clone)");
		SimpleVList list = blueprints.transform.Find("Panel/Mask/List").GetComponent<SimpleVList>();
		Game.Until(() => list.getRenderNum() > 0);
		Game.Frames(0.1);
		list.getRender(0).GetComponent<BluePrintSelectRender>().OnSelectBtnClick();
		ForgeEquipView view = Game.View<ForgeEquipView>("ForgeEquipView(Clone)");
		Game.Frames(0.1);
		return view;
	}

	// The workshop on its plot and the forge bag changed by give, given through the world and learned
	// as the game learns them when it starts; then a tap on the workshop opens the forge.
	static ForgeMainView OpenForge(Action<Player> give = null)
	{
		Setup(give);
		return TapWorkshop();
	}

	// The forge bag emptied, the hero bare, then changed by give; the game starts again to learn it.
	static void Setup(Action<Player> give)
	{
		Game.Boot();
		lock (Game.Server.World)
		{
			// The account the game logs in to when it starts (the one it saved).
			Player me = Game.Server.World.FindPlayer(Game.User.name);
			DBBuilding city = me.UserData.building_info;
			if (!city.building_list.Exists(b => b.type == WORKSHOP))
			{
				city.building_list.Add(new BuildingBaseInfo { inst = ++city.base_inst, type = WORKSHOP, level = 1, pos = WORKSHOP_PLOT });
			}
			// The forge bag starts empty and the hero bare.
			ForgeInfo bag = me.UserData.forge_info;
			foreach (System.Collections.IList list in new System.Collections.IList[] { bag.article, bag.core_part, bag.core_part_lock, bag.spare_part, bag.spare_part_lock, bag.gem, bag.material, me.UserData.hero_info.equip_list_ })
			{
				list.Clear();
			}
			bag.forging_art = null;
			if (give != null)
			{
				give(me);
			}
		}
		Restart();
		Game.Exceptions.Clear();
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
		Game.Until(() => Application.loadedLevelName != "BuildingScene");
		Game.Until(() => Application.loadedLevelName == "BuildingScene" && Game.CityBuilt() && Game.Plot(WORKSHOP_PLOT).building != null, 30);
		Game.Frames(0.3);
	}

	// Opens the hero's screen from the top bar, as the player does.
	static HeroPropertyView OpenHero()
	{
		GameObject.Find("TopMenuView").GetComponent<TopMenuView>().OnHeroBtnClick();
		HeroPropertyView view = Game.View<HeroPropertyView>("HeroPropertyView(Clone)");
		Game.Frames(0.1);
		return view;
	}

	// A tap on the hero's first equipment place opens the equipment for it.
	static ChooseEquipmentView ChoosePlace1(HeroPropertyView hero)
	{
		hero.transform.Find("Panel/equipmentPanel/left/eq_1").GetComponent<HeroViewEquipmentRender>().onClickRender();
		ChooseEquipmentView choose = Game.View<ChooseEquipmentView>("ChooseEquipmentView(Clone)");
		Game.Frames(0.1);
		return choose;
	}

	// A piece of equipment from the blueprint design, with the bonuses it gives, in the bag.
	static ArticleInfo Equipment(Player p, int design)
	{
		ArticleInfo piece = new ArticleInfo { art_type = 2, art_uid = design, art_level = 1, art_tab = ++p.UserData.forge_info.article_tab };
		piece.buf_status_info.Add(new BufStatusInfo { func = 1, value = 150 });
		piece.forge_item_info.Add(new ForgeItemInfo { item_type = 4, item_info = new DBItemInfo { item_id = MATERIAL, item_num = 1 } });
		p.UserData.forge_info.article.Add(piece);
		return piece;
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
