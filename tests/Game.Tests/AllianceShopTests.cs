using data;
using GameServer;
using UnityEngine;
using Xunit;

/// <summary>
/// The alliance shop jobs (#79-#80 of notes/JOBS.md), done as the player does them. Each test has
/// the guest join, as a plain member, a new alliance of another player; that leader stocks, buys
/// and promotes through its own session.
/// </summary>
public class AllianceShopTests : System.IDisposable
{
	// The guest leaves the alliance and the shop windows are closed after each test.
	public void Dispose()
	{
		Guildless();
	}

	[Fact]
	public void Job79_BuyAnItemFromTheAllianceShop()
	{
		DBUnionData shop = Join(5000, 3000);
		AllianceShopItemVO goods = AllianceShopConfProxy.GetInstance.GetAllianceShopItemVOByID(103);
		AllianceTests.As(shop.union_boss, new CsInfo { cmd = CmdID.ReqUpUnionItem, ext_info = new CsExtInfo { req_up_union_item = new CmdReqUpUnionItem { item_id = 103, item_num = 3 } } });
		Game.Until(() => AllianceShopService.GetInstance.GetAllianceShopItemCountByID(103) == 3);
		int bag = Game.Me.ItemCount(103);

		AllianceShopMainView main = Main();
		Assert.Equal(3000.ToString("N0"), main.GetTText("Panel/Panel_Point/Text").text);
		main.OnShopBtnClick();
		AllianceShopView view = Game.View<AllianceShopView>("AllianceShopView(Clone)");
		AllianceShopViewSubRender row = null;
		Game.Until(() => (row = System.Array.Find(view.GetComponentsInChildren<AllianceShopViewSubRender>(), r => r.data == goods)) != null);
		Game.Frames(0.1);
		Assert.Equal(goods.pItemVO.strName, row.GetTText("Text").text);
		Assert.Equal("3", row.GetTText("Panel_Num/Text").text);
		row.onClickRender();
		AllianceShopSelectView select = Game.View<AllianceShopSelectView>("AllianceShopSelectView(Clone)");
		select.GetTUI<SliderInputBindUtil>("Panel").OnAddBtnClick();
		Assert.Equal((2 * goods.nPrice).ToString("N0"), select.GetTText("Panel/Button_Buy/Panel/Text").text);
		select.OnBuyBtnClick();

		Assert.Equal(LM.getText("com@AllianceItemChange1", goods.pItemVO.strName, 2), Game.Hint());
		Game.Until(() => view.GetTText("Panel/Panel_Point/Text").text == (3000 - 2 * goods.nPrice).ToString("N0"));
		Assert.Equal(3000 - 2 * goods.nPrice, Game.Me.UserData.union_user_info.union_score);
		Assert.Equal(bag + 2, Game.Me.ItemCount(103));
		Assert.Equal(1, Game.Server.World.ShopEntry(shop, 103).item_info.item_num);
		UnionStoreHistory bought = Game.Server.World.ShopHistory(shop)[0];
		Assert.Equal(Game.Me.Uin, bought.user_id);
		Assert.Equal(2, bought.item_num);
		Assert.Empty(Game.Exceptions);
	}

	[Fact]
	public void Job80_StockTheShopMarkWantedItemsAndReadItsHistory()
	{
		DBUnionData shop = Join(5000, 3000);
		Player leader = Game.Server.World.FindPlayer(shop.union_boss);
		AllianceShopItemVO goods = AllianceShopConfProxy.GetInstance.GetAllianceShopItemVOByID(202);
		AllianceShopMainView main = Main();
		main.OnDirectoryBtnClick();
		AllianceShopDirectoryView directory = Game.View<AllianceShopDirectoryView>("AllianceShopDirectoryView(Clone)");
		Assert.Equal(5000.ToString("N0"), directory.GetTText("Panel/Panel_Point/Text").text);

		// A plain member marks the item as wanted.
		DirectoryRow(directory, goods).onClickRender();
		AllianceShopDirectoryStarView star = Game.View<AllianceShopDirectoryStarView>("AllianceShopDirectoryStarView(Clone)");
		Assert.Equal(LM.getText("AllianceShopDirectoryStarView@Text_Info", 0, 0), star.GetTText("Panel/Text_Info").text);
		Assert.True(star.GetTGameObject("Panel/Button_Star/Image_UnCollected").activeSelf);
		star.OnStarBtnClick();
		Assert.Equal(LM.getText("com@AllianceItemChange2"), Game.Ok());
		Assert.Equal(new[] { Game.Me.Uin }, Game.Server.World.ShopEntry(shop, 202).request_uin_list);
		Game.Until(() => DirectoryRow(directory, goods).GetTText("Panel_Star/Text").text == "1");

		// Promoted to rank 4, the guest stocks two of it from the alliance's funds.
		AllianceTests.As(leader.Uin, new CsInfo { cmd = CmdID.ReqUnionChangeLevel, req_union_change_level = new CmdReqUnionChangeLevel { user = Game.Me.Uin, level = 4 } });
		Game.Until(() => AllianceMemberService.GetInstance.GetMyAllianceUser().user_level == 4);
		DirectoryRow(directory, goods).onClickRender();
		AllianceShopDirectorySelectView select = Game.View<AllianceShopDirectorySelectView>("AllianceShopDirectorySelectView(Clone)");
		Assert.Equal("1", select.GetTText("Panel/Button_Star/Text").text);
		Assert.Equal(LM.getText("AllianceShopDirectorySelectView@Text_Num", 0), select.GetTText("Panel/Text_Num").text);
		select.GetTUI<SliderInputBindUtil>("Panel").OnAddBtnClick();
		select.OnBuyBtnClick();
		Assert.Equal(LM.getText("com@AllianceItemChange1", goods.pItemVO.strName, 2), Game.Hint());
		Game.Until(() => directory.GetTText("Panel/Panel_Point/Text").text == (5000 - 2 * goods.nPrice).ToString("N0"));
		Assert.Equal(5000 - 2 * goods.nPrice, shop.union_cash);
		Assert.Equal(2, Game.Server.World.ShopEntry(shop, 202).item_info.item_num);

		// The leader buys one; the history shows it.
		AllianceTests.As(leader.Uin, new CsInfo { cmd = CmdID.ReqBuyUnionItem, ext_info = new CsExtInfo { req_buy_union_item = new CmdReqBuyUnionItem { item_id = 202, item_num = 1 } } });
		Game.Until(() => AllianceShopService.GetInstance.GetAllianceShopItemCountByID(202) == 1);
		Object.Destroy(directory.gameObject);
		Game.Frames(0.1);
		main.OnHistoryBtnClick();
		AllianceShopHistoryView history = Game.View<AllianceShopHistoryView>("AllianceShopHistoryView(Clone)");
		history.transform.Find("Panel/Panel_Table").GetComponent<SimpleTab>().onBtnClick(1);
		SimpleVList list = history.GetTUI<SimpleVList>("Panel/Panel_History/Mask/List");
		Game.Until(() => list.getRender(0) != null && list.getRender(0).GetTText("Text_Column1").text == leader.BaseInfo.user_name);
		Assert.Equal(goods.pItemVO.strName + "(1)", list.getRender(0).GetTText("Text_Column2").text);
		Assert.False(history.GetTGameObject("Panel/Panel_History/Mask/List/Text").activeSelf);
		Assert.Empty(Game.Exceptions);
	}

	// The directory's cell of the goods.
	static AllianceShopDirectoryViewSubRender DirectoryRow(AllianceShopDirectoryView directory, AllianceShopItemVO goods)
	{
		AllianceShopDirectoryViewSubRender row = null;
		Game.Until(() => (row = System.Array.Find(directory.GetComponentsInChildren<AllianceShopDirectoryViewSubRender>(), r => r.data == goods)) != null);
		Game.Frames(0.1);
		return row;
	}

	// The guest, out of any alliance, joins through the game's join request (#65) a new alliance
	// of a new player holding funds; the guest and the leader each hold points.
	static DBUnionData Join(int funds, int points)
	{
		Guildless();
		World world = Game.Server.World;
		Player leader = world.CreatePlayer("shopkeeper" + world.Players.Count, "", 0);
		DBUnionData shop = world.CreateAlliance(leader, "Traders" + leader.Uin, "T" + (leader.Uin % 100).ToString("00"));
		lock (world)
		{
			shop.open_flag = 1;
			shop.union_cash = funds;
			leader.UserData.union_user_info.union_score = points;
			Game.Me.UserData.union_user_info.union_score = points;
		}
		bool first = !LoginService.Instance.haveUnionBefore;
		AllianceCreateAndJoinService.instance.reqJoinAlliance(shop.union_id);
		Game.Ok();
		if (first)
		{
			Game.Hint();
		}
		CloseAll();
		return shop;
	}

	// The alliance shop's main window, opened from the alliance's main window.
	static AllianceShopMainView Main()
	{
		GameObject.Find("BottomMenuView").GetComponent<BottomMenuView>().onAlliance();
		Game.View<AllianceMainView>("AllianceMainView(Clone)").OnShopBtnClick();
		return Game.View<AllianceShopMainView>("AllianceShopMainView(Clone)");
	}

	// Brings the guest out of any alliance through the game's own leave job (#67), then closes
	// the windows.
	static void Guildless()
	{
		Game.Boot();
		CloseAll();
		AllianceTests.Guildless();
		CloseAll();
	}

	static readonly string[] WINDOWS = { "AllianceMainView", "AllianceShopMainView", "AllianceShopView", "AllianceShopSelectView",
		"AllianceShopDirectoryView", "AllianceShopDirectorySelectView", "AllianceShopDirectoryStarView", "AllianceShopHistoryView", "Alert", "GameHint" };

	static void CloseAll()
	{
		AllianceTests.CloseAll(WINDOWS);
	}
}
