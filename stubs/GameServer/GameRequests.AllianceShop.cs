// Stand-in for the game's server: the answers of the alliance shop jobs (buy, stock, mark wanted
// items, purchase history).
using System.Collections.Generic;
using data;

namespace GameServer
{
	internal partial class GameRequests
	{
		/// <summary>
		/// RspUnionItemChange types as AllianceShopService reads them: stock added, stock bought,
		/// the members wanting an item changed.
		/// </summary>
		private const int SHOP_STOCKED = 1;
		private const int SHOP_BOUGHT = 2;
		private const int SHOP_MARKED = 3;
		/// <summary>
		/// conf_alligoods_c's class of the goods sold without stock.
		/// </summary>
		private const string SHOP_UNSTOCKED_CLASS = "0";

		partial void addAllianceShopAnswers()
		{
			_answers[CmdID.ReqBuyUnionItem] = buyUnionItem;
			_answers[CmdID.ReqUpUnionItem] = upUnionItem;
			_answers[CmdID.ReqMarkUnionItem] = markUnionItem;
			_answers[CmdID.ReqGetUnionstoreHistory] = getUnionstoreHistory;
		}

		/// <summary>
		/// The conf_alligoods_c row of product id, or null.
		/// </summary>
		private static Dictionary<string, string> allianceGoods(int id)
		{
			return Conf.Row("conf_alligoods_c", "Conf_AlliGoods", "alligoods_id", id);
		}

		/// <summary>
		/// The member buys n of a product for its price in its alliance points (union_score); the
		/// goods go into its bag and the purchase into the shop's history. Every member hears of it:
		/// of the stock left for stocked goods (class other than 0), of the count bought for the
		/// others. Refused when the member lacks the points or the shop the stock.
		/// </summary>
		private CsInfo buyUnionItem(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqBuyUnionItem r = req.ext_info != null ? req.ext_info.req_buy_union_item : null;
			DBUnionData u = allianceOf(p);
			Dictionary<string, string> goods = r == null ? null : allianceGoods(r.item_id);
			if (u == null || goods == null || r.item_num <= 0)
			{
				return reply(CmdID.RspUnionItemChange, ResultCode.INVALID_REQUEST);
			}
			int cost = int.Parse(goods["alligoods_price"]) * r.item_num;
			bool stocked = goods["alligoods_class"] != SHOP_UNSTOCKED_CLASS;
			DBUnionStoreInfo entry = stocked ? _world.ShopEntry(u, r.item_id) : new DBUnionStoreInfo { item_info = new DBItemInfo { item_id = r.item_id } };
			if (p.UserData.union_user_info.union_score < cost || (stocked && entry.item_info.item_num < r.item_num))
			{
				return reply(CmdID.RspUnionItemChange, ResultCode.INVALID_REQUEST);
			}
			p.UserData.union_user_info.union_score -= cost;
			_world.FindMember(u, p.Uin).used_union_score += cost;
			entry.item_info.item_num += stocked ? -r.item_num : r.item_num;
			p.AddItem(int.Parse(goods["alligoods_itemid"]), r.item_num);
			_world.ShopHistory(u).Add(new UnionStoreHistory { user_id = p.Uin, item_id = r.item_id, item_num = r.item_num, buy_time = World.Now });
			noticeMembers(u, () => shopChange(entry, SHOP_BOUGHT, p));
			return null;
		}

		/// <summary>
		/// A member puts n of a product into the shop for its price in the alliance's funds
		/// (union_cash); every member hears of the new stock. Refused when the funds fall short.
		/// </summary>
		private CsInfo upUnionItem(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqUpUnionItem r = req.ext_info != null ? req.ext_info.req_up_union_item : null;
			DBUnionData u = allianceOf(p);
			Dictionary<string, string> goods = r == null ? null : allianceGoods(r.item_id);
			if (u == null || goods == null || r.item_num <= 0 || u.union_cash < int.Parse(goods["alligoods_price"]) * r.item_num)
			{
				return reply(CmdID.RspUnionItemChange, ResultCode.INVALID_REQUEST);
			}
			u.union_cash -= int.Parse(goods["alligoods_price"]) * r.item_num;
			DBUnionStoreInfo entry = _world.ShopEntry(u, r.item_id);
			entry.item_info.item_num += r.item_num;
			noticeMembers(u, () => shopChange(entry, SHOP_STOCKED, p));
			return null;
		}

		/// <summary>
		/// Marks a product as wanted by the member, or unmarks it if marked; every member hears of
		/// the members now wanting it.
		/// </summary>
		private CsInfo markUnionItem(FrameConnection c, CsInfo req)
		{
			Player p = me(c, req);
			CmdReqMarkUnionItem r = req.ext_info != null ? req.ext_info.req_mark_union_item : null;
			DBUnionData u = allianceOf(p);
			if (u == null || r == null || allianceGoods(r.item_id) == null)
			{
				return reply(CmdID.RspUnionItemChange, ResultCode.INVALID_REQUEST);
			}
			DBUnionStoreInfo entry = _world.ShopEntry(u, r.item_id);
			if (!entry.request_uin_list.Remove(p.Uin))
			{
				entry.request_uin_list.Add(p.Uin);
			}
			noticeMembers(u, () => shopChange(entry, SHOP_MARKED, p));
			return null;
		}

		/// <summary>
		/// A RspUnionItemChange of one shop entry, made by the player p.
		/// </summary>
		private static CsInfo shopChange(DBUnionStoreInfo entry, int type, Player p)
		{
			CsInfo info = reply(CmdID.RspUnionItemChange);
			info.ext_info = new CsExtInfo();
			info.ext_info.rsp_union_item_change = new CmdRspUnionItemChange();
			info.ext_info.rsp_union_item_change.store_info = ProtoBuf.Serializer.DeepClone(entry);
			info.ext_info.rsp_union_item_change.type = type;
			info.ext_info.rsp_union_item_change.user = p.Uin;
			return info;
		}

		/// <summary>
		/// The purchases made in an alliance's shop.
		/// </summary>
		private CsInfo getUnionstoreHistory(FrameConnection c, CsInfo req)
		{
			CmdReqGetUnionstoreHistory r = req.ext_info != null ? req.ext_info.req_get_union_store_history : null;
			DBUnionData u = r == null ? null : _world.FindAlliance(r.union_id);
			if (u == null)
			{
				return reply(CmdID.RspGetUnionstoreHistory, ResultCode.INVALID_REQUEST);
			}
			CsInfo rsp = reply(CmdID.RspGetUnionstoreHistory);
			rsp.ext_info = new CsExtInfo();
			rsp.ext_info.rsp_get_union_store_history = new CmdRspGetUnionstoreHistory();
			rsp.ext_info.rsp_get_union_store_history.union_id = u.union_id;
			rsp.ext_info.rsp_get_union_store_history.hitory_list.AddRange(_world.ShopHistory(u));
			return rsp;
		}
	}
}
