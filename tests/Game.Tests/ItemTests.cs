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
	// Store products (conf_goods_c, product id = item id): 10,000 food for 80 gems, 10,000 wood for 80.
	const int FOOD = 202;
	const int WOOD = 212;

	[Fact]
	public void Job51_BuyAnItemInTheStore()
	{
		Game.Boot();
		Player me = Game.Me;
		SetGems(100);
		int had = me.ItemCount(FOOD);
		PackView pack = OpenBag(0, 2);
		ItemRender food = Cell<ItemRender>(List(pack), FOOD);
		string name = food.GetTText("Text_Name").text;
		food.OnBtnClick();
		Assert.Equal(LM.getText("com@BuySuccess", name), Game.Hint());
		Assert.Equal(20, me.BaseInfo.cash);
		Assert.Equal(had + 1, me.ItemCount(FOOD));
		Assert.Equal(LM.getText("com@ownNumber", had + 1), Cell<ItemRender>(List(pack), FOOD).GetTText("Text_Num").text);

		// 20 gems are too few for the wood: the game offers the gem shop and sends nothing.
		Cell<ItemRender>(List(pack), WOOD).OnBtnClick();
		Assert.Equal(LM.getText("com@CashNotEnough"), Game.Ok());
		Assert.Equal(LM.getText("com@IAPInitFail"), Game.Ok());
		Assert.Equal(20, me.BaseInfo.cash);
		Assert.Equal(0, me.ItemCount(WOOD));
		Close(pack);
	}

	[Fact]
	public void Job52_UseAnItemFromTheBag()
	{
		Game.Boot();
		Player me = Game.Me;
		Game.Server.Grant(me.Uin, new Cost(), FOOD, 2, WOOD, 1);
		Game.Frames(0.3);
		int foods = me.ItemCount(FOOD);
		int woods = me.ItemCount(WOOD);
		ulong food = me.BaseInfo.source1;
		ulong wood = me.BaseInfo.source2;
		PackView pack = OpenBag(1, 2);
		ItemRender render = Cell<ItemRender>(List(pack), FOOD);
		string name = render.GetTText("Text_Name").text;
		render.OnBtnClick();
		Assert.Equal(LM.getText("com@UseSuccess", name), Game.Hint());
		Cell<ItemRender>(List(pack), WOOD).OnBtnClick();
		Game.Hint();
		Assert.Equal(foods - 1, me.ItemCount(FOOD));
		Assert.Equal(woods - 1, me.ItemCount(WOOD));
		Assert.Equal(food + 10000, me.BaseInfo.source1);
		Assert.Equal(wood + 10000, me.BaseInfo.source2);
		Assert.Equal(LM.getText("com@ownNumber", foods - 1), Cell<ItemRender>(List(pack), FOOD).GetTText("Text_Num").text);
		Game.Frames(1.2);
		Assert.Equal(UserResourceUtil.GetResourceValueForShort(1), GameObject.Find("TopMenuView/Panel/sourcePanel/Button_Resource1/Text").GetComponent<Text>().text);
		Assert.Equal(food + 10000, LoginService.Instance.loginInfo.home_user_data.base_info.source1);
		Close(pack);
	}

	// Sets the player's gems through the server.
	static void SetGems(int cash)
	{
		Cost cost = new Cost();
		cost.cash = cash - Game.Me.BaseInfo.cash;
		Game.Server.Grant(Game.Me.Uin, cost);
		Game.Until(() => LoginService.Instance.loginInfo.home_user_data.base_info.cash == cash);
	}

	// The bag as the bottom menu's item button opens it, on tab 0 (store) or 1 (my items) and a type tab.
	static PackView OpenBag(int tab, int type)
	{
		GameObject.Find("BottomMenuView").GetComponent<BottomMenuView>().onItem();
		PackView pack = Game.View<PackView>("PackView(Clone)");
		pack.transform.Find("Panel/Panel/StoreOrmyItemTab").GetComponent<SimpleTab>().onBtnClick(tab);
		pack.transform.Find("Panel/Panel/TypeTab").GetComponent<SimpleTab>().onBtnClick(type - 1);
		Game.Frames(0.2);
		return pack;
	}

	static SimpleVList List(PackView pack)
	{
		return pack.transform.Find("Panel/Panel/Mask/List").GetComponent<PackVList>();
	}

	static void Close(Component view)
	{
		view.transform.Find("ViewTopUI").GetComponent<ViewTopView>().onBack();
		Game.Frames(0.2);
	}

	// The cell a view's list shows for an item (after the frame that makes it).
	static T Cell<T>(SimpleVList list, int itemID) where T : ARender
	{
		T cell = null;
		Game.Until(() => (cell = System.Array.Find(list.GetComponentsInChildren<T>(), r => ItemOf(r.data) == itemID)) != null);
		return cell;
	}

	static int ItemOf(object data)
	{
		return data is ShopItemVO ? (data as ShopItemVO).pItemVO.nID : data is PackItemVO ? (data as PackItemVO).pItemVO.nID : 0;
	}
}
