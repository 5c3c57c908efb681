/*
 * Drives the running game through its own UI handlers to check item features: buying from the
 * bag's store, using bag items and chests, item uses that open views, quick-buying a resource,
 * activating boosts, raising VIP, relocating the city, and gem and package purchases. Each test
 * begins with Start, which boots the game and clears leftover hints and alerts. Tests then change
 * server state with Game.Server.Grant, wait for the client with Game.Until or Game.Frames, and
 * reach list cells by item id through Cell and ItemOf. Tests that change gems record the count
 * first and put it back through SetGems at the end.
 */
using System.Collections.Generic;
using data;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The items jobs (#16, #51-#57 of notes/JOBS.md): store, bag, buffs, VIP, relocation and purchases,
/// done as the player does them.
/// </summary>
public class ItemTests
{
	// Store products (conf_goods_c, product id = item id): 10,000 stone for 80 gems, 10,000 wood for 80.
	const int STONE = 202;
	const int WOOD = 212;
	// A chest (item_show 12_3011_1|13_4111_1): a forge core and a forge part.
	const int CORE_AND_PART_CHEST = 611;
	const int CORE = 3011;
	const int PART = 4111;
	// Items whose use opens a view of its own: city rename, hero rename, portrait change.
	const int CITY_RENAME = 6;
	const int HERO_RENAME = 77;
	const int PORTRAIT = 5;
	// Boosts (buffset_c): an attack boost (buff 3) and the peace shield (buff 1), which replaces it.
	const int ATTACK_BOOST = 321;
	const int PEACE_SHIELD = 301;
	// VIP items: 1,000 VIP points (enough for level 2) and one day of VIP.
	const int VIP_POINTS = 403;
	const int VIP_DAY = 411;
	// Relocation items: teleport (2,000 gems), random teleport, new player's teleport.
	const int TELEPORT = 1;
	const int RANDOM_TELEPORT = 2;
	const int NEW_PLAYER_TELEPORT = 3;

	[Fact]
	public void Job51_BuyAnItemInTheStore()
	{
		Player me = Start();
		// Recorded so the last line can restore the player's gems, whatever the store purchases
		// below did to them.
		int gems = Game.Me.BaseInfo.cash;
		// 100 gems pays for one stone at 80 and leaves 20, which is below the wood's 80, so the
		// second purchase must fail.
		SetGems(100);
		// Counts are checked relative to this, because the bag may already hold stone.
		int had = me.ItemCount(STONE);
		// Tab 0 is the store; type 2 selects the type tab at index 1.
		PackView pack = OpenBag(0, 2);
		ItemRender stone = Cell<ItemRender>(List(pack), STONE);
		string name = stone.GetTText("Text_Name").text;
		stone.OnBtnClick();
		Assert.Equal(LM.getText("com@BuySuccess", name), Game.Hint());
		Assert.Equal(20, me.BaseInfo.cash);
		Assert.Equal(had + 1, me.ItemCount(STONE));
		// The owned-count label follows the purchase: with 3 held before, it reads the "own
		// number" text for 4.
		Assert.Equal(LM.getText("com@ownNumber", had + 1), Cell<ItemRender>(List(pack), STONE).GetTText("Text_Num").text);

		// 20 gems are too few for the wood: the game offers the gem shop and sends nothing.
		Cell<ItemRender>(List(pack), WOOD).OnBtnClick();
		// Game.Ok answers the alerts in the order they appear: first the not-enough-gems alert,
		// then the failed gem-shop start.
		Assert.Equal(LM.getText("com@CashNotEnough"), Game.Ok());
		Assert.Equal(LM.getText("com@IAPInitFail"), Game.Ok());
		Assert.Equal(20, me.BaseInfo.cash);
		Assert.Equal(0, me.ItemCount(WOOD));
		Close(pack);
		SetGems(gems);
	}

	[Fact]
	public void Job52_UseAnItemFromTheBag()
	{
		Player me = Start();
		// Grant takes a Cost, then pairs of item id and count; Frames(0.3) lets the client receive
		// the items before they are counted.
		Game.Server.Grant(me.Uin, new Cost(), STONE, 2, WOOD, 1);
		Game.Frames(0.3);
		int stones = me.ItemCount(STONE);
		int woods = me.ItemCount(WOOD);
		// source1 and source2 are read before use; each product adds 10,000 to its resource.
		ulong stone = me.BaseInfo.source1;
		ulong wood = me.BaseInfo.source2;
		PackView pack = OpenBag(1, 2);
		ItemRender render = Cell<ItemRender>(List(pack), STONE);
		string name = render.GetTText("Text_Name").text;
		render.OnBtnClick();
		Assert.Equal(LM.getText("com@UseSuccess", name), Game.Hint());
		Cell<ItemRender>(List(pack), WOOD).OnBtnClick();
		// The wood's hint is read only to consume it, so it is not left unread.
		Game.Hint();
		Assert.Equal(stones - 1, me.ItemCount(STONE));
		Assert.Equal(woods - 1, me.ItemCount(WOOD));
		Assert.Equal(stone + 10000, me.BaseInfo.source1);
		Assert.Equal(wood + 10000, me.BaseInfo.source2);
		Assert.Equal(LM.getText("com@ownNumber", stones - 1), Cell<ItemRender>(List(pack), STONE).GetTText("Text_Num").text);
		// After 1.2 seconds the top bar shows resource 1 in the short form UserResourceUtil makes,
		// and the login cache holds the new total.
		Game.Frames(1.2);
		Assert.Equal(UserResourceUtil.GetResourceValueForShort(1), GameObject.Find("TopMenuView/Panel/sourcePanel/Button_Resource1/Text").GetComponent<Text>().text);
		Assert.Equal(stone + 10000, LoginService.Instance.loginInfo.home_user_data.base_info.source1);

		// A chest gives what it shows.
		Game.Server.Grant(me.Uin, new Cost(), CORE_AND_PART_CHEST, 1);
		int cores = me.ForgeCount(1, CORE);
		int parts = me.ForgeCount(2, PART);
		// Switches to the type tab at index 3, where the chest is listed.
		pack.transform.Find("Panel/Panel/TypeTab").GetComponent<SimpleTab>().onBtnClick(3);
		ShowItemRender chest = Cell<ShowItemRender>(List(pack), CORE_AND_PART_CHEST);
		string core = ForgeCoreConfProxy.GetInstance.GetForgeCoreVOByID(CORE).strName;
		string part = ForgePartConfProxy.GetInstance.GetForgePartVOByID(PART).strName;
		// Waits until the chest cell has made both sub-renders, one per entry the chest shows,
		// with the core first.
		Game.Until(() => chest.GetComponentsInChildren<ShowItemSubRender>().Length == 2);
		Assert.Equal(core, chest.GetComponentsInChildren<ShowItemSubRender>()[0].GetTText("Text_ShowName").text);
		chest.OnBtnClick();
		// The hint joins the gift-success text with the item names, separated by a comma, core
		// first.
		Assert.Equal(LM.getText("com@GetUnionGiftSuccess") + core + "," + part, Game.Hint());
		Assert.Equal(cores + 1, me.ForgeCount(1, CORE));
		Assert.Equal(parts + 1, me.ForgeCount(2, PART));
		// The forge service's client-side count must agree with the server's.
		Assert.Equal(cores + 1, ForgeService.GetInstance.GetCoreNumByID(CORE));
		Close(pack);
	}

	[Fact]
	public void Job52_UseRoutesOpenTheirViews()
	{
		Player me = Start();
		Game.Server.Grant(me.Uin, new Cost(), CITY_RENAME, 1, HERO_RENAME, 1, PORTRAIT, 1);
		int renames = me.ItemCount(CITY_RENAME);
		int portraits = me.ItemCount(PORTRAIT);
		// Tab 1 is "my items"; type 4 selects the type tab at index 3.
		PackView pack = OpenBag(1, 4);
		Cell<ItemRender>(List(pack), CITY_RENAME).OnBtnClick();
		ChangeCityNameView rename = Game.View<ChangeCityNameView>("ChangeCityNameView(Clone)");
		Assert.Equal(LM.getText("com@changeCityName"), rename.GetTText("CCNameInterface/nameTxt").text);
		// Unity destroys objects at the end of a frame, so the frame lets the first rename view go
		// before a view of the same name is looked up again.
		Object.Destroy(rename.gameObject);
		EngineLoop.Frame();
		Cell<ItemRender>(List(pack), HERO_RENAME).OnBtnClick();
		rename = Game.View<ChangeCityNameView>("ChangeCityNameView(Clone)");
		Assert.Equal(LM.getText("com@changeHeroName"), rename.GetTText("CCNameInterface/nameTxt").text);
		// No frame is needed here: the next view has a different name.
		Object.Destroy(rename.gameObject);
		Cell<ItemRender>(List(pack), PORTRAIT).OnBtnClick();
		Object.Destroy(Game.View<ChoosePlayerIconView>("ChoosePlayerIconView(Clone)").gameObject);
		// Opening a view uses nothing yet.
		Assert.Equal(renames, me.ItemCount(CITY_RENAME));
		Assert.Equal(portraits, me.ItemCount(PORTRAIT));
		Close(pack);
		// Negative counts take back the three granted items.
		Game.Server.Grant(me.Uin, new Cost(), CITY_RENAME, -1, HERO_RENAME, -1, PORTRAIT, -1);
	}

	[Fact]
	public void Job16_QuickBuyAMissingResource()
	{
		Player me = Start();
		// Removes every stone so the quick-buy has to buy as well as use, leaving the count at 0
		// afterwards.
		Game.Server.Grant(me.Uin, new Cost(), STONE, -me.ItemCount(STONE));
		int gems = Game.Me.BaseInfo.cash;
		SetGems(100);
		ulong stone = me.BaseInfo.source1;
		// Resource button 1 is the one whose total is source1.
		GameObject.Find("TopMenuView").GetComponent<TopMenuView>().OnResourceBtnClick(1);
		QuickBuyResourceView view = Game.View<QuickBuyResourceView>("QuickBuyResourceView(Clone)");
		QuickBuyItemRender cell = Cell<QuickBuyItemRender>(view.transform.Find("Panel/Mask/List").GetComponent<SimpleVList>(), STONE);
		Assert.Equal(LM.getText("com@buyAndUse"), cell.GetTText("Button/Text").text);
		string name = cell.GetTText("Panel_2/Text_Name").text;
		cell.OnBtnClick();
		Assert.Equal(LM.getText("com@UseSuccess", name), Game.Hint());
		// 100 gems minus the stone's 80 leaves 20.
		Assert.Equal(20, me.BaseInfo.cash);
		Assert.Equal(0, me.ItemCount(STONE));
		Assert.Equal(stone + 10000, me.BaseInfo.source1);
		Game.Frames(1.2);
		Assert.Equal(UserResourceUtil.GetResourceValueForShort(1), GameObject.Find("TopMenuView/Panel/sourcePanel/Button_Resource1/Text").GetComponent<Text>().text);
		Assert.Equal(stone + 10000, LoginService.Instance.loginInfo.home_user_data.base_info.source1);
		Object.Destroy(view.gameObject);
		SetGems(gems);
	}

	[Fact]
	public void Job53_ActivateABuff()
	{
		Player me = Start();
		Game.Server.Grant(me.Uin, new Cost(), ATTACK_BOOST, 1, PEACE_SHIELD, 1);
		Game.Frames(0.3);
		// The boost column sits on the quick-hint view's buff panel.
		BuffPanel panel = GameObject.Find("QuickHintView").GetComponent<QuickHintView>().pBuffPanel.GetComponent<BuffPanel>();
		// Buff 3 is the one the attack boost grants.
		BuffQuickBuyView quick = ActivateBuff(panel, 3, ATTACK_BOOST);
		Assert.Equal(LM.getText("com@GetBuff") + ItemConfProxy.GetInstance.GetItemVOByID(ATTACK_BOOST).strName, Game.Hint());
		Object.Destroy(quick.gameObject);
		Assert.True(panel.transform.Find("Button_Buff3").gameObject.activeSelf);

		// The shield ends the attack boost: the game asks first.
		quick = ActivateBuff(panel, 1, PEACE_SHIELD);
		// The conflict alert names the new buff 1 and the replaced buff 3 (with a trailing space);
		// Game.Ok confirms it.
		Assert.Equal(LM.getText("Buff@Conflict", BuffConfProxy.GetInstance.GetBuffVOByID(1).strName, BuffConfProxy.GetInstance.GetBuffVOByID(3).strName + " "), Game.Ok());
		Assert.Equal(LM.getText("com@GetBuff") + ItemConfProxy.GetInstance.GetItemVOByID(PEACE_SHIELD).strName, Game.Hint());
		Object.Destroy(quick.gameObject);
		Assert.Equal(0, me.ItemCount(PEACE_SHIELD));
		// The shield's end time is checked against the current time plus 28800, with 5 seconds of
		// slack.
		Assert.True(me.UserData.buff_info.item_buff.Find(b => b.buff_id == 1).end_time >= World.Now + 28800 - 5);
		Assert.Null(me.UserData.buff_info.item_buff.Find(b => b.buff_id == 3));
		// The panel drops the ended boost's button on a later frame, so this waits for it.
		Game.Until(() => !panel.transform.Find("Button_Buff3").gameObject.activeSelf);
		Assert.True(panel.transform.Find("Button_Buff1").gameObject.activeSelf);
		Assert.False(panel.transform.Find("Button_Buff").gameObject.activeSelf);
	}

	[Fact]
	public void Job54_RaiseVIP()
	{
		Player me = Start();
		Game.Server.Grant(me.Uin, new Cost(), VIP_POINTS, 1, VIP_DAY, 1);
		Game.Frames(0.3);
		// Read after the grant's frames so the point gain below is measured from the current
		// value.
		uint points = me.UserData.vip_info.points;
		GameObject.Find("TopMenuView").GetComponent<TopMenuView>().OnVIPBtnClick();
		VIPView vip = Game.View<VIPView>("VIPView(Clone)");
		Game.Frames(0.2);
		// Before the day item is used, the VIP time row reads "not active".
		Assert.Equal(LM.getText("com@notActive"), vip.GetTText("mask/list/Panel/Panel_5/render_1/Text_2").text);

		vip.addVIPPoint();
		VIPQuickView quick = Game.View<VIPQuickView>("VIPQuickView(Clone)");
		Cell<QuickBuyItemRender>(quick.transform.Find("Panel/mask/list").GetComponent<SimpleVList>(), VIP_POINTS).OnBtnClick();
		Assert.Equal(LM.getText("com@VipPointAddSuccess"), Game.Hint());
		// 1,000 points are added, enough for level 2, which shows a level-up alert.
		Assert.Equal(points + 1000, me.UserData.vip_info.points);
		Assert.Equal(2, me.UserData.vip_info.vip_level);
		StrongHoldAlertView levelUp = Game.View<StrongHoldAlertView>("StrongHoldAlertView(Clone)");
		Game.Frames(0.1);
		Assert.Equal(LM.getText("com@VIPLevelUp", "2"), levelUp.GetTText("Panel/Text").text);
		Object.Destroy(levelUp.gameObject);
		Object.Destroy(quick.gameObject);
		Game.Frames(0.2);
		// "N0" groups thousands, so 1,000 points show as "1,000" followed by the points label.
		Assert.Equal((points + 1000).ToString("N0") + LM.getText("com@vippoint"), vip.GetTText("mask/list/Panel/Panel_5/render_3/Text_2").text);
		Assert.Equal(me.UserData.vip_info.vip_level.ToString(), vip.GetTText("mask/list/Panel/Panel_5/render_2/Text_2").text);

		vip.addVIPTime();
		quick = Game.View<VIPQuickView>("VIPQuickView(Clone)");
		Cell<QuickBuyItemRender>(quick.transform.Find("Panel/mask/list").GetComponent<SimpleVList>(), VIP_DAY).OnBtnClick();
		Assert.Equal(LM.getText("com@VipTimeAddSuccess"), Game.Hint());
		// The day item sets total_time to 86400.
		Assert.Equal(86400u, me.UserData.vip_info.total_time);
		Object.Destroy(quick.gameObject);
		Game.Frames(1.2);
		// The countdown may tick once or twice during the 1.2 seconds, so any of three values is
		// accepted.
		Assert.Contains(vip.GetTText("mask/list/Panel/Panel_5/render_1/Text_2").text, new[] { DateUtil.getTimeStr(86400), DateUtil.getTimeStr(86399), DateUtil.getTimeStr(86398) });
		Object.Destroy(vip.gameObject);
	}

	[Fact]
	public void Job55_RelocateTheCity()
	{
		Player me = Start();
		// A new player's teleport asks that the player is in no alliance.
		Guildless();
		int k = me.BaseInfo.city_position.k;
		// Picks another kingdom: 2 when home is 1, otherwise 1.
		int other = k == 1 ? 2 : 1;
		// Takes back every relocation item so the first teleport must be paid for in gems.
		Game.Server.Grant(me.Uin, new Cost(), TELEPORT, -me.ItemCount(TELEPORT), RANDOM_TELEPORT, -me.ItemCount(RANDOM_TELEPORT), NEW_PLAYER_TELEPORT, -me.ItemCount(NEW_PLAYER_TELEPORT));

		// A tapped free tile of the own kingdom, for the teleport's price in gems.
		int gems = Game.Me.BaseInfo.cash;
		// Exactly the teleport's price, so 0 gems remain after it.
		SetGems(2000);
		UseSingleItemView use = Teleport(Tile(k, 120, 130));
		Assert.Equal(LM.getText("com@telport"), use.GetTText("Panel/titleTxt").text);
		Assert.Equal(LM.getText("com@getAndUse"), use.GetTText("Panel/Button/Text").text);
		use.onClick();
		// Waits for the client's position; the server record and both gem counts are then checked.
		Game.Until(() => LoginService.Instance.userPosition.x == 120);
		Assert.Equal(130, me.BaseInfo.city_position.y);
		Assert.Equal(0, me.BaseInfo.cash);
		Assert.Equal(0, LoginService.Instance.loginInfo.home_user_data.base_info.cash);

		// A new player's teleport to another kingdom, with the item in the bag, makes it the home kingdom.
		Game.Server.Grant(me.Uin, new Cost(), NEW_PLAYER_TELEPORT, 1);
		Game.Frames(0.3);
		use = Teleport(Tile(other, 200, 210));
		Assert.Equal(LM.getText("com@telportForNewBee"), use.GetTText("Panel/titleTxt").text);
		use.onClick();
		// The home kingdom is changed once the client's base_k shows the other kingdom.
		Game.Until(() => LoginService.Instance.loginInfo.home_user_data.base_info.base_k == other);
		Assert.Equal(other, me.BaseInfo.base_k);
		Assert.Equal(0, me.ItemCount(NEW_PLAYER_TELEPORT));

		// A random teleport from the bag moves it within that kingdom.
		Game.Server.Grant(me.Uin, new Cost(), RANDOM_TELEPORT, 1);
		// Type 3 selects the type tab at index 2, where the random teleport is listed.
		PackView pack = OpenBag(1, 3);
		Cell<ItemRender>(List(pack), RANDOM_TELEPORT).OnBtnClick();
		// The random spot is unknown, so this waits for any move away from 200,210.
		Game.Until(() => LoginService.Instance.userPosition.x != 200 || LoginService.Instance.userPosition.y != 210);
		Assert.Equal(other, LoginService.Instance.userPosition.k);
		Assert.Equal(me.BaseInfo.city_position.x, LoginService.Instance.userPosition.x);
		Assert.Equal(me.BaseInfo.city_position.y, LoginService.Instance.userPosition.y);
		Assert.Equal(0, me.ItemCount(RANDOM_TELEPORT));
		// The cell goes once the last random teleport is used; this waits for the list to drop it.
		Game.Until(() => System.Array.Find(List(pack).GetComponentsInChildren<ItemRender>(), r => ItemOf(r.data) == RANDOM_TELEPORT) == null);
		Close(pack);

		// Home again the same way.
		Game.Server.Grant(me.Uin, new Cost(), NEW_PLAYER_TELEPORT, 1);
		Game.Frames(0.3);
		// A new player's teleport into kingdom k moves the city home.
		Teleport(Tile(k, 140, 150)).onClick();
		Game.Until(() => LoginService.Instance.loginInfo.home_user_data.base_info.base_k == k);
		Assert.Equal(k, me.BaseInfo.city_position.k);
		SetGems(gems);
	}

	// Out of any alliance (a new player's teleport asks for that) through the game's own leave requests.
	static void Guildless()
	{
		// Nothing is done when the player has no alliance.
		if (LoginService.Instance.loginInfo.union_data != null)
		{
			// The alliance's leader disbands it; any other member leaves it.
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
	}

	// A world-map tile as the map's background layer makes it (tiles are numbered x + y * 512).
	static ISOBgVO Tile(int k, int x, int y)
	{
		ISOBgVO tile = new ISOBgVO();
		tile.k = k;
		tile.x = x;
		tile.y = y;
		// Tile (120, 130) gets index 120 + 130 * 512 = 66,680.
		tile.tileIndex = x + y * 512;
		// Fails here, on the tile, rather than later in the teleport dialog.
		Assert.True(tile.canBuildOn);
		return tile;
	}

	// The tapped tile's panel (as BattleObjectBg.onTouchClick opens it), its teleport button, and the
	// use-item dialog that follows.
	static UseSingleItemView Teleport(ISOBgVO tile)
	{
		// The view is created and given the tile as its data, then found by its clone name.
		BattleBgView.create().data = tile;
		BattleBgView bg = Game.View<BattleBgView>("BattleBgView(Clone)");
		// The teleport button must be usable before it is pressed.
		Assert.True(bg.GetTButton("Panel/btns/telportBtn").interactable);
		bg.onTelport();
		return Game.View<UseSingleItemView>("UseSingleItemView(Clone)");
	}

	// The store stand-in answers unpaid: the store does not open and no gems come.
	[Fact]
	public void Job56_BuyGemsWithRealMoney()
	{
		Start();
		int gems = Game.Me.BaseInfo.cash;
		SetGems(100);
		// The purchase button's handler, called by its name as it stands.
		GameObject.Find("TopMenuView").GetComponent<TopMenuView>().OnPruchaseBtnClick();
		Assert.Equal(LM.getText("com@IAPInitFail"), Game.Ok());
		// The store view never opens, and after a few frames the gems are still 100 on the server
		// and in the login cache.
		Assert.Null(GameObject.Find("ShopView(Clone)"));
		Game.Frames(0.3);
		Assert.Equal(100, Game.Me.BaseInfo.cash);
		Assert.Equal(100, LoginService.Instance.loginInfo.home_user_data.base_info.cash);
		SetGems(gems);
	}

	[Fact]
	public void Job57_BuyASpecialOfferPackage()
	{
		Start();
		int gems = Game.Me.BaseInfo.cash;
		SetGems(100);
		GameObject shop = GameObject.Find("QuickHintView").GetComponent<QuickHintView>().pShopPanel;
		// The package icon must be showing before the shop panel is tapped.
		Assert.True(shop.transform.Find("pIcon0").gameObject.activeSelf);
		shop.GetComponent<ShopPanel>().OnClick();
		Assert.Equal(LM.getText("com@IAPInitFail"), Game.Ok());
		Assert.Null(GameObject.Find("ShopPopUpView(Clone)"));
		Game.Frames(0.3);
		Assert.Equal(100, Game.Me.BaseInfo.cash);
		Assert.Equal(100, LoginService.Instance.loginInfo.home_user_data.base_info.cash);
		SetGems(gems);
	}

	// From the boosts column: the boosts view, the boost's row, its quick-buy view, the item's use button.
	static BuffQuickBuyView ActivateBuff(BuffPanel panel, int buffID, int itemID)
	{
		// Button 0 opens the boosts view.
		panel.OnBuffBtnClick(0);
		BuffView buffs = Game.View<BuffView>("BuffView(Clone)");
		BuffSubRender row = null;
		// The row is caught inside the wait, which polls until the view has made the row for
		// buffID.
		Game.Until(() => (row = System.Array.Find(buffs.GetComponentsInChildren<BuffSubRender>(), r => (r.data as BuffAdvancedVO).pBuffVO.nID == buffID)) != null);
		row.onClickRender();
		BuffQuickBuyView quick = Game.View<BuffQuickBuyView>("BuffQuickBuyView(Clone)");
		// Taps the given item's use button in the boost's quick-buy list.
		Cell<QuickBuyItemRender>(quick.transform.Find("LayOut/Panel/Mask/List").GetComponent<SimpleVList>(), itemID).OnBtnClick();
		return quick;
	}

	// The booted game with no hint or alert that another test left unread; the player's world record.
	static Player Start()
	{
		Game.Boot();
		// Each pass destroys one leftover and runs a frame so the destroy takes effect; the wait
		// ends once neither is found.
		Game.Until(() =>
		{
			GameObject left = GameObject.Find("GameHint(Clone)") ?? GameObject.Find("Alert(Clone)");
			if (left != null)
			{
				Object.Destroy(left);
				EngineLoop.Frame();
			}
			return left == null;
		});
		return Game.Me;
	}

	// Sets the player's gems through the server.
	static void SetGems(int cash)
	{
		Cost cost = new Cost();
		// The grant adds the difference: with 350 held and 100 wanted it is -250.
		cost.cash = cash - Game.Me.BaseInfo.cash;
		Game.Server.Grant(Game.Me.Uin, cost);
		// Waits until the client's login cache shows the new amount.
		Game.Until(() => LoginService.Instance.loginInfo.home_user_data.base_info.cash == cash);
	}

	// The bag as the bottom menu's item button opens it, on tab 0 (store) or 1 (my items) and a type tab.
	static PackView OpenBag(int tab, int type)
	{
		GameObject.Find("BottomMenuView").GetComponent<BottomMenuView>().onItem();
		PackView pack = Game.View<PackView>("PackView(Clone)");
		pack.transform.Find("Panel/Panel/StoreOrmyItemTab").GetComponent<SimpleTab>().onBtnClick(tab);
		// Type tabs are numbered from 0, so type 2 clicks index 1.
		pack.transform.Find("Panel/Panel/TypeTab").GetComponent<SimpleTab>().onBtnClick(type - 1);
		Game.Frames(0.2);
		return pack;
	}

	static SimpleVList List(PackView pack)
	{
		// The bag's list is a PackVList, returned as the SimpleVList that Cell searches.
		return pack.transform.Find("Panel/Panel/Mask/List").GetComponent<PackVList>();
	}

	static void Close(Component view)
	{
		// Goes back through the view's top-bar back button, then lets 0.2 seconds pass.
		view.transform.Find("ViewTopUI").GetComponent<ViewTopView>().onBack();
		Game.Frames(0.2);
	}

	// The cell a view's list shows for an item (after the frame that makes it).
	static T Cell<T>(SimpleVList list, int itemID) where T : ARender
	{
		T cell = null;
		// Polls, assigning inside the wait, until the list has made a cell whose data names
		// itemID.
		Game.Until(() => (cell = System.Array.Find(list.GetComponentsInChildren<T>(), r => ItemOf(r.data) == itemID)) != null);
		return cell;
	}

	static int ItemOf(object data)
	{
		// Store cells carry ShopItemVO and bag cells PackItemVO; any other data gives 0, which
		// matches no item id used here.
		return data is ShopItemVO ? (data as ShopItemVO).pItemVO.nID : data is PackItemVO ? (data as PackItemVO).pItemVO.nID : 0;
	}
}
